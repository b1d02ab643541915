/*
 * Exposes the result field of ApolloShareEventData to Lua through xLua as an integer. __Register
 * runs once for a Lua state and fills two tables. The instance metatable gets a getter and a
 * setter for result. The class table gets __CreateInstance as its constructor and an
 * UnderlyingSystemType field. Every callback looks up the ObjectTranslator for the state it was
 * called on and reads or writes Lua stack slots. It turns any C# exception into a Lua error
 * carrying the exception text, so the exception does not escape the callback.
 */
using System;
using XLua;

namespace XLua.CSObjectWrap
{
    public class ApolloShareEventDataWrap 
    {
        public ApolloShareEventDataWrap()
        {
        }
        
        public static void __Register(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            // The last counts reserve room for no metamethods, no methods, one getter and one
            // setter. Adding a field means raising the getter and setter counts along with the new
            // RegisterFunc calls.
            Utils.BeginObjectRegister(typeof(ApolloShareEventData), L, translator, 0, 0, 1, 1, -1);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "result", _g_get_result);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "result", _s_set_result);
			
            
			Utils.EndObjectRegister(typeof(ApolloShareEventData), L, translator, null, null, 
			    null, null, null);

            // The 1 is the single class field, UnderlyingSystemType; the type has no static
            // getters or setters.
            Utils.BeginClassRegister(typeof(ApolloShareEventData), L, __CreateInstance, 1, 0, 0);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(ApolloShareEventData));
            
            
			Utils.EndClassRegister(typeof(ApolloShareEventData), L, translator);
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                // Only the no-argument form is accepted: the one slot on the stack is the class
                // table being called. Any other count falls through to the invalid-arguments error
                // below.
                if(LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    
                    ApolloShareEventData gen_ret = new ApolloShareEventData();
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to ApolloShareEventData constructor!");
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_result(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                // Slot 1 holds the instance the property was read on; a failed cast here is caught
                // like any other exception.
                ApolloShareEventData gen_to_be_invoked = (ApolloShareEventData)translator.FastGetCSObj(L, 1);
                LuaDLL.Lua.xlua_pushinteger(L, gen_to_be_invoked.result);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_result(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                ApolloShareEventData gen_to_be_invoked = (ApolloShareEventData)translator.FastGetCSObj(L, 1);
                    // Slot 2 holds the value Lua is assigning; nothing is pushed back, which is
                    // why the setter returns 0.
                    gen_to_be_invoked.result = LuaDLL.Lua.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
    }
}
