/*
 * Binds ApolloUpdateData to Lua through xLua, exposing three fields. msg and url travel as
 * strings, and size travels as an unsigned 64-bit integer. __Register has to run for a Lua state
 * before scripts use the type. It puts three getters and three setters on the instance metatable,
 * and a constructor plus an UnderlyingSystemType field on the class table. Each getter reads the
 * instance from slot 1 and pushes one value. Each setter reads the instance from slot 1 and the
 * new value from slot 2, and pushes nothing. Any exception in a callback is caught and re-raised
 * in Lua with its text.
 */
using System;
using XLua;

namespace XLua.CSObjectWrap
{
    public class ApolloUpdateDataWrap 
    {
        public ApolloUpdateDataWrap()
        {
        }
        
        public static void __Register(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            // Three getters and three setters are reserved, one pair per field registered below.
            // Keep these counts equal to the registrations when adding or removing a field.
            Utils.BeginObjectRegister(typeof(ApolloUpdateData), L, translator, 0, 0, 3, 3, -1);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "msg", _g_get_msg);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "url", _g_get_url);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "size", _g_get_size);
            // Setters are registered under the same names as the getters, so reading obj.msg and
            // assigning obj.msg in Lua reach different callbacks.
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "msg", _s_set_msg);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "url", _s_set_url);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "size", _s_set_size);
			
            
			Utils.EndObjectRegister(typeof(ApolloUpdateData), L, translator, null, null, 
			    null, null, null);

            Utils.BeginClassRegister(typeof(ApolloUpdateData), L, __CreateInstance, 1, 0, 0);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(ApolloUpdateData));
            
            
			Utils.EndClassRegister(typeof(ApolloUpdateData), L, translator);
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                // Zero constructor arguments only: the called class table is the sole stack entry.
                // Anything else ends at the invalid-arguments error below.
                if(LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    
                    ApolloUpdateData gen_ret = new ApolloUpdateData();
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when arguments were passed, since no other constructor form is wrapped.
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to ApolloUpdateData constructor!");
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_msg(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                ApolloUpdateData gen_to_be_invoked = (ApolloUpdateData)translator.FastGetCSObj(L, 1);
                // The instance's msg string is pushed as the single result; the url getter follows
                // the same pattern.
                LuaDLL.Lua.lua_pushstring(L, gen_to_be_invoked.msg);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_url(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                ApolloUpdateData gen_to_be_invoked = (ApolloUpdateData)translator.FastGetCSObj(L, 1);
                LuaDLL.Lua.lua_pushstring(L, gen_to_be_invoked.url);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_size(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                ApolloUpdateData gen_to_be_invoked = (ApolloUpdateData)translator.FastGetCSObj(L, 1);
                // size uses the unsigned 64-bit push, paired with lua_touint64 in _s_set_size, so
                // reads and writes of this field go through the same integer conversion.
                LuaDLL.Lua.lua_pushuint64(L, gen_to_be_invoked.size);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_msg(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                ApolloUpdateData gen_to_be_invoked = (ApolloUpdateData)translator.FastGetCSObj(L, 1);
                    // Slot 2 is the value Lua assigns, read as a string and stored on the instance
                    // from slot 1.
                    gen_to_be_invoked.msg = LuaDLL.Lua.lua_tostring(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_url(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                ApolloUpdateData gen_to_be_invoked = (ApolloUpdateData)translator.FastGetCSObj(L, 1);
                    gen_to_be_invoked.url = LuaDLL.Lua.lua_tostring(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_size(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                ApolloUpdateData gen_to_be_invoked = (ApolloUpdateData)translator.FastGetCSObj(L, 1);
                    // The unsigned 64-bit read mirrors the push in _g_get_size.
                    gen_to_be_invoked.size = LuaDLL.Lua.lua_touint64(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // Setters return 0 because they leave no results for Lua.
            return 0;
        }
        
    }
}
