/*
 * Exposes the C# AudioInstance type to Lua through xLua's stack-based calling convention.
 * __Register builds the instance metatable with 18 methods and 2 field getters, and the class
 * table with a constructor and one class field. Every _m_ and _g_ callback gets the translator
 * bound to the Lua state, reads the C# instance from stack slot 1 (the receiver of a colon call),
 * converts the later slots to C# arguments, and calls the matching AudioInstance member. Each
 * callback returns how many values it pushed. Any C# exception is turned into a Lua error whose
 * message carries the exception text.
 */
namespace XLua.CSObjectWrap
{
    using System;
    using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

    public class AudioInstanceWrap 
    {
        /// <summary>
        /// Must run against the Lua state before Lua code can use AudioInstance objects. It fills
        /// the object side first (methods and getters), then the class side (constructor and class
        /// fields). Each Begin call is closed by its matching End call.
        /// </summary>
        public static void __Register(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // The arguments 0, 18, 2, 0 are the counts of meta functions, methods, getters and
            // setters that follow. 18 matches the METHOD_IDX registrations and 2 matches the
            // GETTER_IDX registrations below, so adding or removing a registration means changing
            // these numbers with it. -1 is passed as the last argument.
            Utils.BeginObjectRegister(typeof(AudioInstance), L, translator, 0, 18, 2, 0, -1);
            
            // The string is the name Lua code uses, so obj:PoolCreate(service) arrives in
            // _m_PoolCreate with obj in slot 1 and service in slot 2.
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "PoolCreate", _m_PoolCreate);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "PoolDestroy", _m_PoolDestroy);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "PoolFree", _m_PoolFree);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "PoolGet", _m_PoolGet);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Play", _m_Play);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Stop", _m_Stop);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Pause", _m_Pause);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetVolume", _m_SetVolume);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetVolumeFactor", _m_SetVolumeFactor);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetCursorTime", _m_SetCursorTime);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetEnable", _m_SetEnable);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetUser", _m_SetUser);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsValid", _m_IsValid);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsPlaying", _m_IsPlaying);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsAutoRelease", _m_IsAutoRelease);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetLength", _m_GetLength);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Release", _m_Release);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "AutoRelease", _m_AutoRelease);
            
			
			// Only getters are registered for these two fields and the setter count above is 0, so
			// no setter callback is registered for m_AudioChannelData or m_AudioAssetData.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_AudioChannelData", _g_get_m_AudioChannelData);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_AudioAssetData", _g_get_m_AudioAssetData);
            
			
			// Passes null for every extra hook argument, so the object side gets nothing beyond
			// the methods and getters registered above.
			Utils.EndObjectRegister(typeof(AudioInstance), L, translator, null, null, 
			    null, null, null);

            // __CreateInstance becomes the constructor Lua reaches by calling the class table. The
            // counts 1, 0, 0 cover the single UnderlyingSystemType class field and no static
            // getters or setters.
            Utils.BeginClassRegister(typeof(AudioInstance), L, __CreateInstance, 1, 0, 0);
			// Lets Lua code read AudioInstance.UnderlyingSystemType and get the System.Type object
			// for the class.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(AudioInstance));
			
			
            
			Utils.EndClassRegister(typeof(AudioInstance), L, translator);
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                // When Lua calls the class table as AudioInstance(), the __call mechanism passes
                // the table itself as the only argument, so a stack top of 1 means no constructor
                // arguments. Any extra argument skips this branch and reaches the error below.
                if(LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    AudioInstance gen_ret = new AudioInstance();
                    // Pushes the new object as userdata and returns 1, the single value Lua
                    // receives from the constructor call.
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                // Turns the exception into a Lua error, so the failure reaches the Lua caller as
                // an error rather than leaving the C# frame as an exception.
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached only when the argument count is not 1.
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to AudioInstance constructor!");
            
        }
        
		
        
		
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_PoolCreate(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // Slot 1 holds the object the method was called on with colon syntax. This cast runs
            // before the try block.
            AudioInstance gen_to_be_invoked = (AudioInstance)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                
                // Converts the Lua value in slot 2 to an AudioService through the translator
                // before the call.
                AudioService _service = (AudioService)translator.GetObject(L, 2, typeof(AudioService));
                
                gen_to_be_invoked.PoolCreate( _service );
                
                
                
                
                // PoolCreate returns nothing, so no values are pushed and 0 is returned.
                return 0;
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_PoolDestroy(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            AudioInstance gen_to_be_invoked = (AudioInstance)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                
                
                
                // Takes no arguments beyond the receiver. Any values Lua passes after slot 1 are
                // not read.
                gen_to_be_invoked.PoolDestroy(  );
                
                
                
                
                return 0;
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_PoolFree(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            AudioInstance gen_to_be_invoked = (AudioInstance)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                
                
                
                // Like PoolDestroy, it takes only the receiver and pushes no result.
                gen_to_be_invoked.PoolFree(  );
                
                
                
                
                return 0;
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_PoolGet(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            AudioInstance gen_to_be_invoked = (AudioInstance)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                
                // Slots 2 and 3 are converted in order to the channel data and the asset data, so
                // Lua must pass them as obj:PoolGet(channel, asset).
                AudioChannelData _channelData = (AudioChannelData)translator.GetObject(L, 2, typeof(AudioChannelData));
                AudioAssetData _assetData = (AudioAssetData)translator.GetObject(L, 3, typeof(AudioAssetData));
                
                var gen_ret = gen_to_be_invoked.PoolGet( _channelData, _assetData );
                // The bool result of PoolGet is pushed as a Lua boolean, and the single pushed
                // value is reported by returning 1.
                LuaDLL.Lua.lua_pushboolean(L, gen_ret);
                
                
                
                return 1;
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_Play(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            AudioInstance gen_to_be_invoked = (AudioInstance)translator.FastGetCSObj(L, 1);
            
            
            
            
            try {
                // The count includes the receiver in slot 1, so obj:Play(true) gives 2 and
                // obj:Play() gives 1.
                var gen_param_count = LuaDLL.Lua.lua_gettop(L);
                
                // The overloads are tried from the most arguments to the fewest, and each branch
                // checks argument types as well as count. For example, obj:Play(true, false)
                // matches here and calls Play(true, false).
                if(gen_param_count == 3 && LuaTypes.LUA_TBOOLEAN == LuaDLL.Lua.lua_type(L, 2)&& LuaTypes.LUA_TBOOLEAN == LuaDLL.Lua.lua_type(L, 3))
                {
                    bool _isLoop = LuaDLL.Lua.lua_toboolean(L, 2);
                    bool _ignore3D = LuaDLL.Lua.lua_toboolean(L, 3);
                    
                    gen_to_be_invoked.Play( _isLoop, _ignore3D );
                    
                    
                    
                    return 0;
                }
                // Fills the missing ignore3D argument with true. For example, obj:Play(true) calls
                // Play(true, true).
                if(gen_param_count == 2 && LuaTypes.LUA_TBOOLEAN == LuaDLL.Lua.lua_type(L, 2))
                {
                    bool _isLoop = LuaDLL.Lua.lua_toboolean(L, 2);
                    
                    gen_to_be_invoked.Play( _isLoop, true );
                    
                    
                    
                    return 0;
                }
                // With no arguments this calls Play(false, true), a non-looping play with ignore3D
                // set to true.
                if(gen_param_count == 1)
                {
                    
                    gen_to_be_invoked.Play( false, true );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when no branch matched, such as obj:Play(1), where slot 2 is a number and
            // not a boolean, or a call with four or more arguments.
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to AudioInstance.Play!");
            
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_Stop(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            AudioInstance gen_to_be_invoked = (AudioInstance)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                
                
                
                // Stop takes only the receiver and pushes no result.
                gen_to_be_invoked.Stop(  );
                
                
                
                
                return 0;
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_Pause(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            AudioInstance gen_to_be_invoked = (AudioInstance)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                
                
                
                // Pause takes only the receiver and pushes no result.
                gen_to_be_invoked.Pause(  );
                
                
                
                
                return 0;
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_SetVolume(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            AudioInstance gen_to_be_invoked = (AudioInstance)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                
                // lua_tonumber returns a double, which is narrowed to float here. A slot that is
                // not a number and cannot be converted yields 0, so obj:SetVolume() calls
                // SetVolume(0).
                float _value = (float)LuaDLL.Lua.lua_tonumber(L, 2);
                
                gen_to_be_invoked.SetVolume( _value );
                
                
                
                
                return 0;
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_SetVolumeFactor(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            AudioInstance gen_to_be_invoked = (AudioInstance)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                
                // Uses the same conversion as SetVolume: the double is cast to float, and a
                // missing or non-numeric argument becomes 0.
                float _value = (float)LuaDLL.Lua.lua_tonumber(L, 2);
                
                gen_to_be_invoked.SetVolumeFactor( _value );
                
                
                
                
                return 0;
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_SetCursorTime(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            AudioInstance gen_to_be_invoked = (AudioInstance)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                
                // The time arrives as a Lua number and is narrowed to float. A missing argument
                // yields 0.
                float _time = (float)LuaDLL.Lua.lua_tonumber(L, 2);
                
                gen_to_be_invoked.SetCursorTime( _time );
                
                
                
                
                return 0;
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_SetEnable(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            AudioInstance gen_to_be_invoked = (AudioInstance)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                
                // lua_toboolean yields false only for nil and false. Any other value, including
                // the number 0 or an empty string, yields true, so obj:SetEnable() is the same as
                // SetEnable(false).
                bool _bEnable = LuaDLL.Lua.lua_toboolean(L, 2);
                
                gen_to_be_invoked.SetEnable( _bEnable );
                
                
                
                
                return 0;
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_SetUser(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            AudioInstance gen_to_be_invoked = (AudioInstance)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                
                // Asks the translator for typeof(object), so the Lua value in slot 2 is passed
                // through as whatever C# object the translator produces for it.
                object _user = translator.GetObject(L, 2, typeof(object));
                
                gen_to_be_invoked.SetUser( _user );
                
                
                
                
                return 0;
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_IsValid(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            AudioInstance gen_to_be_invoked = (AudioInstance)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                
                object _user = translator.GetObject(L, 2, typeof(object));
                
                // Slot 2 is converted the same way as in SetUser. The bool result is pushed as a
                // Lua boolean.
                var gen_ret = gen_to_be_invoked.IsValid( _user );
                LuaDLL.Lua.lua_pushboolean(L, gen_ret);
                
                
                
                return 1;
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_IsPlaying(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            AudioInstance gen_to_be_invoked = (AudioInstance)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                
                
                // Takes only the receiver and returns its bool result to Lua as a boolean.
                var gen_ret = gen_to_be_invoked.IsPlaying(  );
                LuaDLL.Lua.lua_pushboolean(L, gen_ret);
                
                
                
                return 1;
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_IsAutoRelease(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            AudioInstance gen_to_be_invoked = (AudioInstance)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                
                
                // Takes only the receiver and returns its bool result to Lua as a boolean.
                var gen_ret = gen_to_be_invoked.IsAutoRelease(  );
                LuaDLL.Lua.lua_pushboolean(L, gen_ret);
                
                
                
                return 1;
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_GetLength(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            AudioInstance gen_to_be_invoked = (AudioInstance)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                
                
                var gen_ret = gen_to_be_invoked.GetLength(  );
                // The result is pushed with lua_pushnumber, so Lua receives it as a plain number.
                LuaDLL.Lua.lua_pushnumber(L, gen_ret);
                
                
                
                return 1;
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_Release(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            AudioInstance gen_to_be_invoked = (AudioInstance)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                
                
                
                // Release takes only the receiver and pushes no result.
                gen_to_be_invoked.Release(  );
                
                
                
                
                return 0;
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_AutoRelease(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            AudioInstance gen_to_be_invoked = (AudioInstance)translator.FastGetCSObj(L, 1);
            
            
            
            try {
                
                
                
                // Unlike Release, this call returns a bool, which is pushed as a Lua boolean and
                // reported with a return of 1.
                var gen_ret = gen_to_be_invoked.AutoRelease(  );
                LuaDLL.Lua.lua_pushboolean(L, gen_ret);
                
                
                
                return 1;
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_m_AudioChannelData(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
                // Here the receiver is fetched inside the try block, so a failed cast becomes a
                // Lua error through the catch below.
                AudioInstance gen_to_be_invoked = (AudioInstance)translator.FastGetCSObj(L, 1);
                // Pushes the field's current value through the translator, so Lua gets whatever
                // object m_AudioChannelData holds at the time of the read.
                translator.Push(L, gen_to_be_invoked.m_AudioChannelData);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // Returns 1 only after a successful push, because the catch path has already returned.
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_m_AudioAssetData(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
                AudioInstance gen_to_be_invoked = (AudioInstance)translator.FastGetCSObj(L, 1);
                // Same pattern as the m_AudioChannelData getter, reading m_AudioAssetData at the
                // moment Lua indexes the field.
                translator.Push(L, gen_to_be_invoked.m_AudioAssetData);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
    }
}
