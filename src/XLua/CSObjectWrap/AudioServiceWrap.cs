/*
 * Exposes the C# AudioService to Lua through xLua. __Register fills the instance metatable with
 * ten method callbacks and two read-only field getters, and the class table with the static Get
 * and SetGlobalVolume plus UnderlyingSystemType; calling the class as a constructor raises a Lua
 * error, so scripts get the service through Get. Each instance callback looks up the
 * ObjectTranslator for the Lua state, takes the AudioService receiver from stack slot 1 and its
 * arguments from the following slots, calls the C# member, pushes any result and returns how many
 * values it pushed. A C# exception raised inside the try blocks becomes a Lua error whose message
 * carries the exception text. Only CreateAudioInstance checks the argument count and types before
 * converting; the other callbacks convert whatever sits in the expected slots.
 */
using System;
using XLua;
using XLua.LuaDLL;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;

namespace XLua.CSObjectWrap
{
    public class AudioServiceWrap
    {

        public AudioServiceWrap()
        {
        }

        public static void __Register(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // The counts 10 and 2 match the ten METHOD_IDX and two GETTER_IDX registrations below,
            // and the zero matches the absence of setters, so these numbers must change together
            // with the list when a member is added or removed.
            Utils.BeginObjectRegister(typeof(AudioService), L, translator, 0, 10, 2, 0, -1);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Initialize", (lua_CSFunction)_m_Initialize);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Destroy", (lua_CSFunction)_m_Destroy);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddAutoRelease", (lua_CSFunction)_m_AddAutoRelease);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "RemoveAutoRelease", (lua_CSFunction)_m_RemoveAutoRelease);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Update", (lua_CSFunction)_m_Update);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "CreateAudioInstance", (lua_CSFunction)_m_CreateAudioInstance);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "DestroyAudioInstance", (lua_CSFunction)_m_DestroyAudioInstance);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "DestroyAudioAsset", (lua_CSFunction)_m_DestroyAudioAsset);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetChannelVolume", (lua_CSFunction)_m_SetChannelVolume);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetEnable", (lua_CSFunction)_m_SetEnable);
            // Only getters are registered for m_AudioRoot and m_AudioEnable, so Lua can read these
            // fields but this binding offers no path to write them.
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_AudioRoot", (lua_CSFunction)_g_get_m_AudioRoot);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_AudioEnable", (lua_CSFunction)_g_get_m_AudioEnable);
            Utils.EndObjectRegister(typeof(AudioService), L, translator, null, null, null, null, null);

            // The 3 matches the three CLS_IDX entries that follow: Get, SetGlobalVolume and
            // UnderlyingSystemType.
            Utils.BeginClassRegister(typeof(AudioService), L, __CreateInstance, 3, 0, 0);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Get", _m_Get_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "SetGlobalVolume", _m_SetGlobalVolume_xlua_st_);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(AudioService));
            Utils.EndClassRegister(typeof(AudioService), L, translator);
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int __CreateInstance(RealStatePtr L)
        {
            // Every attempt to construct AudioService from Lua ends here with an error; luaL_error
            // raises the error, and its return value only satisfies the callback signature.
            return LuaAPI.luaL_error(L, "AudioService does not have a constructor!");
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Get_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                
                {
                    // Static call with no receiver, so Lua calls it with a dot, as
                    // AudioService.Get(), and nothing is read from the stack.
                    AudioService __cl_gen_ret = AudioService.Get();
                    translator.Push(L, __cl_gen_ret);
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                // The message joins a fixed prefix with the exception's ToString, so the Lua side
                // sees the exception type, message and C# stack trace.
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Initialize(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    // Slot 1 is the object before the colon in a call such as svc:Initialize(name,
		    // assets); this read happens before the try block, so the catch below does not cover
		    // it.
		    AudioService __cl_gen_to_be_invoked = (AudioService)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    // Slot 2 is read as a string; a Lua number is converted to its text form,
                    // while nil yields a null name.
                    string _name = LuaAPI.lua_tostring(L, 2);
                    // The asset service is fetched by type from slot 3; a nil argument reaches
                    // Initialize as null.
                    AssetService _assetServ = (AssetService)translator.GetObject(L, 3, typeof(AssetService));
                    
                    bool __cl_gen_ret = __cl_gen_to_be_invoked.Initialize( _name, _assetServ );
                    // The bool result is pushed as a Lua boolean, and returning 1 tells Lua that
                    // one value was returned.
                    LuaAPI.lua_pushboolean(L, __cl_gen_ret);
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Destroy(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    AudioService __cl_gen_to_be_invoked = (AudioService)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    __cl_gen_to_be_invoked.Destroy(  );
                    
                    // Returning 0 means the Lua call yields no values.
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_AddAutoRelease(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    AudioService __cl_gen_to_be_invoked = (AudioService)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    // The AudioInstance in slot 2 is handed to the service unchanged; nil arrives
                    // as null.
                    AudioInstance instance = (AudioInstance)translator.GetObject(L, 2, typeof(AudioInstance));
                    
                    __cl_gen_to_be_invoked.AddAutoRelease( instance );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_RemoveAutoRelease(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    AudioService __cl_gen_to_be_invoked = (AudioService)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    // Same argument layout as AddAutoRelease: receiver in slot 1, instance in slot
                    // 2.
                    AudioInstance instance = (AudioInstance)translator.GetObject(L, 2, typeof(AudioInstance));
                    
                    __cl_gen_to_be_invoked.RemoveAutoRelease( instance );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Update(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    AudioService __cl_gen_to_be_invoked = (AudioService)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    __cl_gen_to_be_invoked.Update(  );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_CreateAudioInstance(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    AudioService __cl_gen_to_be_invoked = (AudioService)translator.FastGetCSObj(L, 1);
            
            // The count includes the receiver, so svc:CreateAudioInstance(asset, channel) gives 3
            // and svc:CreateAudioInstance(asset) gives 2.
            int __gen_param_count = LuaAPI.lua_gettop(L);
            
            try {
                // The three-value branch is tried first and also requires slot 3 to be assignable
                // to AudioChannelType; if it is not, the two-value test below fails as well,
                // because the count is 3.
                if(__gen_param_count == 3&& translator.Assignable<AssetData>(L, 2)&& translator.Assignable<AudioChannelType>(L, 3)) 
                {
                    AssetData asset = (AssetData)translator.GetObject(L, 2, typeof(AssetData));
                    AudioChannelType channelType;translator.Get(L, 3, out channelType);
                    
                    AudioInstance __cl_gen_ret = __cl_gen_to_be_invoked.CreateAudioInstance( asset, channelType );
                    translator.Push(L, __cl_gen_ret);
                    
                    return 1;
                }
                // With exactly two values the single-argument overload is called; a call with an
                // extra trailing argument, say a count of 4, matches neither branch.
                if(__gen_param_count == 2&& translator.Assignable<AssetData>(L, 2)) 
                {
                    AssetData asset = (AssetData)translator.GetObject(L, 2, typeof(AssetData));
                    
                    AudioInstance __cl_gen_ret = __cl_gen_to_be_invoked.CreateAudioInstance( asset );
                    translator.Push(L, __cl_gen_ret);
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            // Reached only when neither branch matched the count and types; exceptions raised
            // inside a matched branch are reported by the catch above instead.
            return LuaAPI.luaL_error(L, "invalid arguments to AudioService.CreateAudioInstance!");
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_DestroyAudioInstance(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    AudioService __cl_gen_to_be_invoked = (AudioService)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    // Slot 2 holds the instance to destroy; it is passed through without any type
                    // check beyond the GetObject conversion.
                    AudioInstance _instance = (AudioInstance)translator.GetObject(L, 2, typeof(AudioInstance));
                    
                    __cl_gen_to_be_invoked.DestroyAudioInstance( _instance );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_DestroyAudioAsset(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    AudioService __cl_gen_to_be_invoked = (AudioService)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    // The AssetData comes from slot 2 the same way the CreateAudioInstance
                    // branches read it.
                    AssetData _asset = (AssetData)translator.GetObject(L, 2, typeof(AssetData));
                    
                    __cl_gen_to_be_invoked.DestroyAudioAsset( _asset );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetChannelVolume(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    AudioService __cl_gen_to_be_invoked = (AudioService)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    // Here the channel is passed as a plain integer from slot 2, unlike
                    // CreateAudioInstance, which takes an AudioChannelType.
                    int _type = LuaAPI.xlua_tointeger(L, 2);
                    // lua_tonumber yields a double that is narrowed to float; a value that is not
                    // a number converts to 0.
                    float _volume = (float)LuaAPI.lua_tonumber(L, 3);
                    
                    __cl_gen_to_be_invoked.SetChannelVolume( _type, _volume );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetEnable(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    AudioService __cl_gen_to_be_invoked = (AudioService)translator.FastGetCSObj(L, 1);
            
            try {
                
                {
                    // Lua truthiness applies: only nil and false give false, so passing 0 or an
                    // empty string enables the service.
                    bool _active = LuaAPI.lua_toboolean(L, 2);
                    
                    __cl_gen_to_be_invoked.SetEnable( _active );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetGlobalVolume_xlua_st_(RealStatePtr L)
        {
            try {
                
                {
                    // As a static member it has no receiver, so the volume is in slot 1 and the
                    // call is written with a dot, for example AudioService.SetGlobalVolume(0.5),
                    // which passes 0.5f.
                    float _volume = (float)LuaAPI.lua_tonumber(L, 1);
                    
                    AudioService.SetGlobalVolume( _volume );
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_m_AudioRoot(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                // In the getters the receiver is read inside the try block, so a failure here is
                // reported as a Lua error.
                AudioService gen_to_be_invoked = (AudioService)translator.FastGetCSObj(L, 1);
                // The field value goes through the translator, which chooses how the object is
                // represented in Lua.
                translator.Push(L, gen_to_be_invoked.m_AudioRoot);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // One value, the field, is left on the stack for Lua.
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_m_AudioEnable(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                AudioService gen_to_be_invoked = (AudioService)translator.FastGetCSObj(L, 1);
                // The bool field is pushed directly as a Lua boolean, so no translator lookup is
                // needed for the value itself.
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.m_AudioEnable);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
    }
}
