/*
 * Binds ApolloUpdateProgressData to Lua through xLua, exposing totalSize and updatedSize as Lua
 * numbers. Both values pass as doubles in both directions. __Register must run for a Lua state
 * first. It installs two getters and two setters on the instance metatable, and a constructor plus
 * UnderlyingSystemType on the class table. Getters take the instance from slot 1 and return one
 * number. Setters take the instance from slot 1 and the value from slot 2, and return nothing.
 * Every callback catches C# exceptions and raises them as Lua errors with the exception text.
 */
using System;
using XLua;

namespace XLua.CSObjectWrap
{
    public class ApolloUpdateProgressDataWrap 
    {
        public ApolloUpdateProgressDataWrap()
        {
        }
        
        public static void __Register(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            // Two getters and two setters are reserved, one per field registered below; the counts
            // must follow any change to that list.
            Utils.BeginObjectRegister(typeof(ApolloUpdateProgressData), L, translator, 0, 0, 2, 2, -1);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "totalSize", _g_get_totalSize);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "updatedSize", _g_get_updatedSize);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "totalSize", _s_set_totalSize);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "updatedSize", _s_set_updatedSize);
			
            
			Utils.EndObjectRegister(typeof(ApolloUpdateProgressData), L, translator, null, null, 
			    null, null, null);

            // The class table gets __CreateInstance as its constructor and one field,
            // UnderlyingSystemType.
            Utils.BeginClassRegister(typeof(ApolloUpdateProgressData), L, __CreateInstance, 1, 0, 0);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(ApolloUpdateProgressData));
            
            
			Utils.EndClassRegister(typeof(ApolloUpdateProgressData), L, translator);
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                // Only a call with no constructor arguments passes; the single slot is the class
                // table being called. Other counts fall through to the error after the try block.
                if(LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    
                    ApolloUpdateProgressData gen_ret = new ApolloUpdateProgressData();
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to ApolloUpdateProgressData constructor!");
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_totalSize(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                ApolloUpdateProgressData gen_to_be_invoked = (ApolloUpdateProgressData)translator.FastGetCSObj(L, 1);
                // totalSize is handed to Lua as a plain number, the same double representation
                // lua_tonumber reads back in the setter.
                LuaDLL.Lua.lua_pushnumber(L, gen_to_be_invoked.totalSize);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_updatedSize(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                ApolloUpdateProgressData gen_to_be_invoked = (ApolloUpdateProgressData)translator.FastGetCSObj(L, 1);
                // updatedSize is pushed the same way as totalSize, so Lua code can compare or
                // divide the two directly.
                LuaDLL.Lua.lua_pushnumber(L, gen_to_be_invoked.updatedSize);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_totalSize(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                ApolloUpdateProgressData gen_to_be_invoked = (ApolloUpdateProgressData)translator.FastGetCSObj(L, 1);
                    // Under standard Lua rules, lua_tonumber yields 0 for a slot 2 value that is
                    // neither a number nor a numeric string. For example, assigning "abc" stores 0
                    // rather than raising an error.
                    gen_to_be_invoked.totalSize = LuaDLL.Lua.lua_tonumber(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_updatedSize(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                ApolloUpdateProgressData gen_to_be_invoked = (ApolloUpdateProgressData)translator.FastGetCSObj(L, 1);
                    // Same conversion as the totalSize setter: slot 2 read as a double, with 0 for
                    // non-numeric input.
                    gen_to_be_invoked.updatedSize = LuaDLL.Lua.lua_tonumber(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
    }
}
