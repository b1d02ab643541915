/*
 * Exposes the integer errorCode field of ApolloUpdateErrorData to Lua through xLua. __Register
 * must be called for a Lua state before use. It registers a getter and setter for errorCode on the
 * instance metatable, and a constructor and UnderlyingSystemType entry on the class table. The
 * callbacks read the instance from slot 1 and, for the setter, the value from slot 2. Any C#
 * exception is turned into a Lua error.
 */
using System;
using XLua;

namespace XLua.CSObjectWrap
{
    public class ApolloUpdateErrorDataWrap 
    {
        public ApolloUpdateErrorDataWrap()
        {
        }
        
        public static void __Register(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            // One getter and one setter are reserved, matching the errorCode pair registered next.
            Utils.BeginObjectRegister(typeof(ApolloUpdateErrorData), L, translator, 0, 0, 1, 1, -1);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "errorCode", _g_get_errorCode);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "errorCode", _s_set_errorCode);
			
            
			Utils.EndObjectRegister(typeof(ApolloUpdateErrorData), L, translator, null, null, 
			    null, null, null);

            // __CreateInstance becomes the class table's constructor; the 1 is the
            // UnderlyingSystemType field.
            Utils.BeginClassRegister(typeof(ApolloUpdateErrorData), L, __CreateInstance, 1, 0, 0);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(ApolloUpdateErrorData));
            
            
			Utils.EndClassRegister(typeof(ApolloUpdateErrorData), L, translator);
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                // Construction takes no arguments, so the called class table is the only stack
                // entry. Any other count reaches the invalid-arguments error.
                if(LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    
                    ApolloUpdateErrorData gen_ret = new ApolloUpdateErrorData();
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to ApolloUpdateErrorData constructor!");
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_errorCode(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                ApolloUpdateErrorData gen_to_be_invoked = (ApolloUpdateErrorData)translator.FastGetCSObj(L, 1);
                // errorCode goes to Lua as an integer, the same kind the setter reads back with
                // xlua_tointeger.
                LuaDLL.Lua.xlua_pushinteger(L, gen_to_be_invoked.errorCode);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_errorCode(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                ApolloUpdateErrorData gen_to_be_invoked = (ApolloUpdateErrorData)translator.FastGetCSObj(L, 1);
                    // Slot 2 is the new value; the setter returns 0 since it pushes nothing.
                    gen_to_be_invoked.errorCode = LuaDLL.Lua.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
    }
}
