/*
 * Gives Lua read and write access to the string field changeLoginType of ApolloSwitchUserData
 * through xLua. __Register must run for a Lua state before scripts touch the type. It builds the
 * instance metatable with one getter and one setter. It builds the class table with
 * __CreateInstance as the constructor and UnderlyingSystemType as a field. The property callbacks
 * take the instance from stack slot 1. All four callbacks report C# exceptions back to Lua as
 * errors with the exception text.
 */
using System;
using XLua;

namespace XLua.CSObjectWrap
{
    public class ApolloSwitchUserDataWrap 
    {
        public ApolloSwitchUserDataWrap()
        {
        }
        
        public static void __Register(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            // The getter and setter counts of 1 match the single pair registered next and must
            // stay in step with those calls.
            Utils.BeginObjectRegister(typeof(ApolloSwitchUserData), L, translator, 0, 0, 1, 1, -1);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "changeLoginType", _g_get_changeLoginType);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "changeLoginType", _s_set_changeLoginType);
			
            
			Utils.EndObjectRegister(typeof(ApolloSwitchUserData), L, translator, null, null, 
			    null, null, null);

            // One class field is reserved, for the UnderlyingSystemType entry registered on the
            // following line.
            Utils.BeginClassRegister(typeof(ApolloSwitchUserData), L, __CreateInstance, 1, 0, 0);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(ApolloSwitchUserData));
            
            
			Utils.EndClassRegister(typeof(ApolloSwitchUserData), L, translator);
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                // Calling the class table with no arguments leaves only that table on the stack,
                // so a top of 1 is a plain construction request. Passing anything extra lands on
                // the invalid-arguments error.
                if(LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    
                    ApolloSwitchUserData gen_ret = new ApolloSwitchUserData();
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to ApolloSwitchUserData constructor!");
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_changeLoginType(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                ApolloSwitchUserData gen_to_be_invoked = (ApolloSwitchUserData)translator.FastGetCSObj(L, 1);
                // The field's string becomes the getter's one return value, matching the return 1
                // below.
                LuaDLL.Lua.lua_pushstring(L, gen_to_be_invoked.changeLoginType);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_changeLoginType(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                ApolloSwitchUserData gen_to_be_invoked = (ApolloSwitchUserData)translator.FastGetCSObj(L, 1);
                    // Slot 2 is the value assigned from Lua, read as a string; the instance comes
                    // from slot 1 as in the getter.
                    gen_to_be_invoked.changeLoginType = LuaDLL.Lua.lua_tostring(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
    }
}
