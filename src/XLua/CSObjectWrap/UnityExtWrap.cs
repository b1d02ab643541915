#if USE_UNI_LUA
using LuaAPI = UniLua.Lua;
using RealStatePtr = UniLua.ILuaState;
using LuaCSFunction = UniLua.CSharpFunctionDelegate;
#else
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;
#endif

using System;
using XLua;


namespace XLua.CSObjectWrap
{
    public class UnityExtWrap
    {
		public UnityExtWrap() {
			
		}
			
        public static void __Register(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Utils.BeginObjectRegister(typeof(UnityExt), L, translator, 0, 0, 0, 0, -1);
			
			Utils.EndObjectRegister(typeof(UnityExt), L, translator, null, null, null, null, null);

            Utils.BeginClassRegister(typeof(UnityExt), L, __CreateInstance, 3, 1, 1);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "FindChild", _m_FindChild_xlua_st_); 
            Utils.RegisterFunc(L, Utils.CLS_IDX, "FindChildByName", _m_FindChildByName_xlua_st_); 
			
			
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(UnityExt));
			
			
			Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "s_EnableShock", _g_get_s_EnableShock);
            
			Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "s_EnableShock", _s_set_s_EnableShock);
            
			Utils.EndClassRegister(typeof(UnityExt), L, translator);
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            return LuaAPI.luaL_error(L, "UnityExt does not have a constructor!");
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_FindChild_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                                        
                    UnityEngine.Transform _parent = (UnityEngine.Transform)translator.GetObject(L, 1, typeof(UnityEngine.Transform));
                    string _name = LuaAPI.lua_tostring(L, 2);
                    
                        var gen_ret = UnityExt.FindChild( _parent, _name );
                        translator.Push(L, gen_ret);
                        
					return 1;
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_FindChildByName_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                                        
                    UnityEngine.Transform _parent = (UnityEngine.Transform)translator.GetObject(L, 1, typeof(UnityEngine.Transform));
                    string _name = LuaAPI.lua_tostring(L, 2);
                    
                        var gen_ret = UnityExt.FindChildByName( _parent, _name );
                        translator.Push(L, gen_ret);
                        
					return 1;
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_s_EnableShock(RealStatePtr L)
        {
            try {
			
			    LuaAPI.lua_pushboolean(L, UnityExt.s_EnableShock);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_s_EnableShock(RealStatePtr L)
        {
		    try {
                
			    UnityExt.s_EnableShock = LuaAPI.lua_toboolean(L, 1);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
    }
}
