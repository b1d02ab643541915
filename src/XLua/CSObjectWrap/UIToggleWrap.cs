/*
 * Exposes the UIToggle component to Lua through xLua. __Register fills the instance tables with
 * fifteen methods, thirteen property getters and twelve property setters, then fills the class
 * table with a constructor, one static method, the UnderlyingSystemType object and the static list
 * and current accessors. Every callback works the same way: find the ObjectTranslator for the Lua
 * state, take the receiver from stack slot 1 for instance members, convert the remaining slots,
 * call into UIToggle or the DG.Tweening ShortcutExtensions, push any result and return the number
 * of pushed values. Overloads are chosen by argument count and Lua type. Managed exceptions come
 * back to Lua as errors carrying the exception text.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua.CSObjectWrap
{
    /// <summary>
    /// A static holder for the callbacks. No callback reads a field: each one gets its UIToggle
    /// from the Lua stack on every call.
    /// </summary>
    public class UIToggleWrap 
    {
		private static XLua.LuaDLL.lua_CSFunction cachedCallback01;
		private static XLua.LuaDLL.lua_CSFunction cachedCallback02;
		private static XLua.LuaDLL.lua_CSFunction cachedCallback03;
		private static XLua.LuaDLL.lua_CSFunction cachedCallback04;
		private static XLua.LuaDLL.lua_CSFunction cachedCallback05;
		private static XLua.LuaDLL.lua_CSFunction cachedCallback06;
		private static XLua.LuaDLL.lua_CSFunction cachedCallback07;
		private static XLua.LuaDLL.lua_CSFunction cachedCallback08;
		private static XLua.LuaDLL.lua_CSFunction cachedCallback09;
		private static XLua.LuaDLL.lua_CSFunction cachedCallback10;
		private static XLua.LuaDLL.lua_CSFunction cachedCallback11;
		private static XLua.LuaDLL.lua_CSFunction cachedCallback12;
		private static XLua.LuaDLL.lua_CSFunction cachedCallback13;
		private static XLua.LuaDLL.lua_CSFunction cachedCallback14;
		private static XLua.LuaDLL.lua_CSFunction cachedCallback15;
		private static XLua.LuaDLL.lua_CSFunction cachedCallback16;
		private static XLua.LuaDLL.lua_CSFunction cachedCallback17;
		private static XLua.LuaDLL.lua_CSFunction cachedCallback18;
		private static XLua.LuaDLL.lua_CSFunction cachedCallback19;
		private static XLua.LuaDLL.lua_CSFunction cachedCallback20;
		private static XLua.LuaDLL.lua_CSFunction cachedCallback21;
		private static XLua.LuaDLL.lua_CSFunction cachedCallback22;
		private static XLua.LuaDLL.lua_CSFunction cachedCallback23;
		private static XLua.LuaDLL.lua_CSFunction cachedCallback24;
		private static XLua.LuaDLL.lua_CSFunction cachedCallback25;
		private static XLua.LuaDLL.lua_CSFunction cachedCallback26;
		private static XLua.LuaDLL.lua_CSFunction cachedCallback27;
		private static XLua.LuaDLL.lua_CSFunction cachedCallback28;
		private static XLua.LuaDLL.lua_CSFunction cachedCallback29;
		private static XLua.LuaDLL.lua_CSFunction cachedCallback30;
		private static XLua.LuaDLL.lua_CSFunction cachedCallback31;
		private static XLua.LuaDLL.lua_CSFunction cachedCallback32;
		private static XLua.LuaDLL.lua_CSFunction cachedCallback33;
		private static XLua.LuaDLL.lua_CSFunction cachedCallback34;
		private static XLua.LuaDLL.lua_CSFunction cachedCallback35;
		private static XLua.LuaDLL.lua_CSFunction cachedCallback36;
		private static XLua.LuaDLL.lua_CSFunction cachedCallback37;
		private static XLua.LuaDLL.lua_CSFunction cachedCallback38;
		private static XLua.LuaDLL.lua_CSFunction cachedCallback39;
		private static XLua.LuaDLL.lua_CSFunction cachedCallback40;
		private static XLua.LuaDLL.lua_CSFunction cachedCallback41;
		private static XLua.LuaDLL.lua_CSFunction cachedCallback42;
		private static XLua.LuaDLL.lua_CSFunction cachedCallback43;
		private static XLua.LuaDLL.lua_CSFunction cachedCallback44;
		private static XLua.LuaDLL.lua_CSFunction cachedCallback45;
		private static XLua.LuaDLL.lua_CSFunction cachedCallback46;
		
		
        
		/// <summary>
		/// Called with the Lua state that should see UIToggle. The callbacks below can only be
		/// reached from Lua through the names this method binds, so it must run before Lua code
		/// uses the type.
		/// </summary>
		public static void __Register(IntPtr L)
		{
			// Each Lua state has its own translator. It is looked up once here and shared by every
			// registration call in this method.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// 15, 13 and 12 equal the method, getter and setter registrations that follow. There
			// is one fewer setter than getter because isColliderEnabled has no setter. Adding or
			// removing a registration means changing the matching count here.
			Utils.BeginObjectRegister(typeof(UIToggle), L, translator, 0, 15, 13, 12, -1);
			// Each name is the key Lua uses after a colon, as in toggle:Set(true). Every entry
			// maps to exactly one callback, and that callback resolves overloads by itself.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Start", _m_Start);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Set", _m_Set);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsNull", _m_IsNull);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DOComplete", _m_DOComplete);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DOKill", _m_DOKill);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DOFlip", _m_DOFlip);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DOGoto", _m_DOGoto);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DOPause", _m_DOPause);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DOPlay", _m_DOPlay);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DOPlayBackwards", _m_DOPlayBackwards);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DOPlayForward", _m_DOPlayForward);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DORestart", _m_DORestart);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DORewind", _m_DORewind);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DOSmoothRewind", _m_DOSmoothRewind);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DOTogglePause", _m_DOTogglePause);
			
			// Getters and setters are registered by name in separate tables. A name with only a
			// getter, such as isColliderEnabled, can be read from Lua but has no assignment entry.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "value", _g_get_value);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "isColliderEnabled", _g_get_isColliderEnabled);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "group", _g_get_group);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "activeSprite", _g_get_activeSprite);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "invertSpriteState", _g_get_invertSpriteState);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "activeAnimation", _g_get_activeAnimation);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "animator", _g_get_animator);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "tween", _g_get_tween);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "startsActive", _g_get_startsActive);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "instantTween", _g_get_instantTween);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "optionCanBeNone", _g_get_optionCanBeNone);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "onChange", _g_get_onChange);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "validator", _g_get_validator);
            
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "value", _s_set_value);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "group", _s_set_group);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "activeSprite", _s_set_activeSprite);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "invertSpriteState", _s_set_invertSpriteState);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "activeAnimation", _s_set_activeAnimation);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "animator", _s_set_animator);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "tween", _s_set_tween);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "startsActive", _s_set_startsActive);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "instantTween", _s_set_instantTween);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "optionCanBeNone", _s_set_optionCanBeNone);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "onChange", _s_set_onChange);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "validator", _s_set_validator);
            
			// Pairs with BeginObjectRegister above and closes the instance-level block before the
			// class-level block is opened.
			Utils.EndObjectRegister(typeof(UIToggle), L, translator, null, null,
			    null, null, null);

		    // The three 2s match the two class fields (GetActiveToggle and UnderlyingSystemType),
		    // the two static getters and the two static setters registered below. __CreateInstance
		    // is handed over as the constructor used when Lua calls the class table.
		    Utils.BeginClassRegister(typeof(UIToggle), L, __CreateInstance, 2, 2, 2);
			// Static members go under CLS_IDX, so Lua calls this as UIToggle.GetActiveToggle(n),
			// without a receiver.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetActiveToggle", _m_GetActiveToggle_xlua_st_);
            // Registers typeof(UIToggle) itself as a class field, so UIToggle.UnderlyingSystemType
            // gives Lua the System.Type object.
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(UIToggle));
			
			
			
			// Static getters and setters use the CLS tables. Their callbacks read no receiver from
			// the stack.
			Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "list", _g_get_list);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "current", _g_get_current);
            
			Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "list", _s_set_list);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "current", _s_set_current);
            
			// Pairs with BeginClassRegister and ends the registration sequence.
			Utils.EndClassRegister(typeof(UIToggle), L, translator);
		}

		/// <summary>
		/// The attribute marks the method as a native-callable lua_CSFunction. Ahead-of-time builds
		/// such as IL2CPP need it to emit a native entry point. Every callback below carries it for
		/// the same reason.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                // When Lua calls the class table, the table itself arrives as the first stack
                // value. A count of exactly 1 therefore means no constructor arguments were given.
                // UIToggle() reaches the construction below, while UIToggle(5) gives a count of 2
                // and falls through to the invalid-arguments error.
                if (LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    
                    UIToggle gen_ret = new UIToggle();
					translator.Push(L, gen_ret);
                    
                    // One value, the new object, was pushed, so one result is reported.
                    return 1;
                }
                
            }
            catch (Exception gen_e) {
                // Exception.ToString puts the exception type, message and stack trace after the
                // prefix. The Lua caller therefore sees the full managed failure as the error
                // text.
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached only when the argument count was not 1 and nothing threw.
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to UIToggle constructor!");
            
        }
        
		
        
		
        
        
        
		/// <summary>
		/// Static method binding. Unlike the instance callbacks, it never calls FastGetCSObj,
		/// because there is no receiver on the stack.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetActiveToggle_xlua_st_(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                // Slot 1 holds the first real argument here, not a receiver. The value is passed
                // through xlua_tointeger with no type check first, so UIToggle.GetActiveToggle(3)
                // asks for group 3.
                int _group = LuaAPI.xlua_tointeger(L, 1);
                
                    // Whatever UIToggle the lookup returns is pushed through the translator as the
                    // single Lua result.
                    UIToggle gen_ret = UIToggle.GetActiveToggle( _group );
                    translator.Push(L, gen_ret);
                    
                
                
                
                return 1;
            }
            catch (Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Binds toggle:Start(). No argument count is checked, so any extra arguments are left
        /// unread.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Start(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // Slot 1 is the receiver passed by the colon call. FastGetCSObj reads the C# object
            // bound to it, and the cast gives a typed UIToggle.
            UIToggle gen_to_be_invoked = (UIToggle)translator.FastGetCSObj(L, 1);
            try {
                
                
                
                    gen_to_be_invoked.Start(  );
                    
                    
                    
                // Start returns nothing, so zero results are reported to Lua.
                return 0;
            }
            catch (Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Binds both Set overloads and picks one from the stack shape.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Set(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIToggle gen_to_be_invoked = (UIToggle)translator.FastGetCSObj(L, 1);
            try {
            
            
                // The count includes the receiver, so toggle:Set(true, false) gives 3 and
                // toggle:Set(true) gives 2.
                int gen_param_count = LuaDLL.Lua.lua_gettop(L);
            
                // The two-argument form is tested first, and both slots must be real booleans.
                // toggle:Set(true, false) therefore calls Set(true, false). toggle:Set(true, 1)
                // fails this test and the next one, because the count is 3, not 2.
                if(gen_param_count == 3&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 2)&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 3)) 
                {
                    bool _state = LuaAPI.lua_toboolean(L, 2);
                    bool _notify = LuaAPI.lua_toboolean(L, 3);
                    
                    gen_to_be_invoked.Set( _state, _notify );
                    
                    
                    
                    return 0;
                }
                // The one-argument form also needs a real boolean. toggle:Set(nil) or
                // toggle:Set(0) matches neither branch and ends at the invalid-arguments error,
                // even though lua_toboolean could convert those values.
                if(gen_param_count == 2&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 2)) 
                {
                    bool _state = LuaAPI.lua_toboolean(L, 2);
                    
                    gen_to_be_invoked.Set( _state );
                    
                    
                    
                    return 0;
                }
                
            }
            catch (Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            // Reached only when no branch matched and nothing threw. The message names
            // UIToggle.Set so the Lua caller can see which binding rejected the arguments.
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to UIToggle.Set!");
            
        }
        
        /// <summary>
        /// Binds toggle:IsNull(). The receiver is read from slot 1 before the call, as in the other
        /// instance methods.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_IsNull(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIToggle gen_to_be_invoked = (UIToggle)translator.FastGetCSObj(L, 1);
            try {
                
                
                
                    // The bool result is pushed directly as a Lua boolean, so the Lua call returns
                    // true or false.
                    bool gen_ret = gen_to_be_invoked.IsNull(  );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                        
                    
                    
                    
                    return 1;
                
            }
            catch (Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Binds DG.Tweening's DOComplete extension with the toggle as its target, offering the
        /// optional boolean form.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_DOComplete(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIToggle gen_to_be_invoked = (UIToggle)translator.FastGetCSObj(L, 1);
            try {
            
            
            
                int gen_param_count = LuaDLL.Lua.lua_gettop(L);
            
                // toggle:DOComplete(true) gives a count of 2 with a boolean in slot 2, so
                // withCallbacks is passed on. A number or nil in slot 2 matches neither this test
                // nor the count-1 test below.
                if(gen_param_count == 2&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 2)) 
                {
                    bool _withCallbacks = LuaAPI.lua_toboolean(L, 2);
                    
                        // The extension's integer result is pushed with xlua_pushinteger and
                        // becomes the single Lua return value.
                        int gen_ret = DG.Tweening.ShortcutExtensions.DOComplete( gen_to_be_invoked, _withCallbacks );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // With only the receiver on the stack, toggle:DOComplete() uses the extension
                // overload without the flag.
                if(gen_param_count == 1) 
                {
                    
                        int gen_ret = DG.Tweening.ShortcutExtensions.DOComplete( gen_to_be_invoked );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch (Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            // Reached for counts other than 1 or 2, or for a non-boolean second argument.
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to UIToggle.DOComplete!");
            
        }
        
        /// <summary>
        /// Binds DOKill the same way as DOComplete: an optional boolean complete flag, with the
        /// two-value form checked before the receiver-only form.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_DOKill(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIToggle gen_to_be_invoked = (UIToggle)translator.FastGetCSObj(L, 1);
            try {
            
            
            
                int gen_param_count = LuaDLL.Lua.lua_gettop(L);
            
                // toggle:DOKill(true) passes complete = true. toggle:DOKill() takes the branch
                // below. toggle:DOKill(1) matches neither branch and ends at the error.
                if(gen_param_count == 2&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 2)) 
                {
                    bool _complete = LuaAPI.lua_toboolean(L, 2);
                    
                        // The integer returned by the extension is handed back to Lua as one
                        // result.
                        int gen_ret = DG.Tweening.ShortcutExtensions.DOKill( gen_to_be_invoked, _complete );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if(gen_param_count == 1) 
                {
                    
                        int gen_ret = DG.Tweening.ShortcutExtensions.DOKill( gen_to_be_invoked );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch (Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            // Reached when neither overload shape matched the stack.
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to UIToggle.DOKill!");
            
        }
        
        /// <summary>
        /// Binds DOFlip, which takes only the target. No argument count is checked, so
        /// toggle:DOFlip(true) still runs the one-argument extension and ignores the extra value.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_DOFlip(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIToggle gen_to_be_invoked = (UIToggle)translator.FastGetCSObj(L, 1);
            try {
                
                
                
                    // The integer result of the extension is pushed as the single return value.
                    int gen_ret = DG.Tweening.ShortcutExtensions.DOFlip( gen_to_be_invoked );
                    LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                
            }
            catch (Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Binds DOGoto with a required numeric position and an optional boolean andPlay flag.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_DOGoto(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIToggle gen_to_be_invoked = (UIToggle)translator.FastGetCSObj(L, 1);
            try {
            
            
            
                int gen_param_count = LuaDLL.Lua.lua_gettop(L);
            
                // LUA_TNUMBER covers both integer and float Lua numbers, so toggle:DOGoto(2, true)
                // matches with a count of 3, just as toggle:DOGoto(2.5, true) does. A string such
                // as '2' is not a number type and fails the test.
                if(gen_param_count == 3&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2)&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 3)) 
                {
                    // lua_tonumber returns a double, and the cast narrows it to float. A position
                    // such as 0.1 is therefore passed as the nearest float, not the exact double.
                    float _to = (float)LuaAPI.lua_tonumber(L, 2);
                    bool _andPlay = LuaAPI.lua_toboolean(L, 3);
                    
                        int gen_ret = DG.Tweening.ShortcutExtensions.DOGoto( gen_to_be_invoked, _to, _andPlay );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // With only a position, as in toggle:DOGoto(1.5), the extension overload without
                // andPlay is used.
                if(gen_param_count == 2&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2)) 
                {
                    float _to = (float)LuaAPI.lua_tonumber(L, 2);
                    
                        int gen_ret = DG.Tweening.ShortcutExtensions.DOGoto( gen_to_be_invoked, _to );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch (Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            // Reached when the position is missing or not a number, or when the argument count is
            // not 2 or 3.
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to UIToggle.DOGoto!");
            
        }
        
        /// <summary>
        /// Binds DOPause with the toggle as target. Like DOFlip, it takes no extra arguments and
        /// does not check the count.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_DOPause(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIToggle gen_to_be_invoked = (UIToggle)translator.FastGetCSObj(L, 1);
            try {
                
                
                
                    // The extension's integer result goes back to Lua as one value.
                    int gen_ret = DG.Tweening.ShortcutExtensions.DOPause( gen_to_be_invoked );
                    LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                
            }
            catch (Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Binds DOPlay. Only the receiver is read, so any trailing Lua arguments have no effect.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_DOPlay(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIToggle gen_to_be_invoked = (UIToggle)translator.FastGetCSObj(L, 1);
            try {
                
                
                
                    int gen_ret = DG.Tweening.ShortcutExtensions.DOPlay( gen_to_be_invoked );
                    LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                
            }
            catch (Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Binds DOPlayBackwards with the same receiver-only pattern and a single integer result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_DOPlayBackwards(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIToggle gen_to_be_invoked = (UIToggle)translator.FastGetCSObj(L, 1);
            try {
                
                
                
                    int gen_ret = DG.Tweening.ShortcutExtensions.DOPlayBackwards( gen_to_be_invoked );
                    LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                
            }
            catch (Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Binds DOPlayForward with the same receiver-only pattern and a single integer result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_DOPlayForward(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIToggle gen_to_be_invoked = (UIToggle)translator.FastGetCSObj(L, 1);
            try {
                
                
                
                    int gen_ret = DG.Tweening.ShortcutExtensions.DOPlayForward( gen_to_be_invoked );
                    LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                
            }
            catch (Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Binds DORestart with an optional boolean includeDelay, checked before the receiver-only
        /// form.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_DORestart(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIToggle gen_to_be_invoked = (UIToggle)translator.FastGetCSObj(L, 1);
            try {
            
            
            
                int gen_param_count = LuaDLL.Lua.lua_gettop(L);
            
                // toggle:DORestart(false) passes includeDelay = false. Any non-boolean second
                // value matches no branch and reaches the error below.
                if(gen_param_count == 2&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 2)) 
                {
                    bool _includeDelay = LuaAPI.lua_toboolean(L, 2);
                    
                        int gen_ret = DG.Tweening.ShortcutExtensions.DORestart( gen_to_be_invoked, _includeDelay );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if(gen_param_count == 1) 
                {
                    
                        // Receiver-only call, as in toggle:DORestart(). The extension's own
                        // overload supplies the remaining behaviour.
                        int gen_ret = DG.Tweening.ShortcutExtensions.DORestart( gen_to_be_invoked );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch (Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to UIToggle.DORestart!");
            
        }
        
        /// <summary>
        /// Binds DORewind with the same optional includeDelay shape as DORestart.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_DORewind(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIToggle gen_to_be_invoked = (UIToggle)translator.FastGetCSObj(L, 1);
            try {
            
            
            
                int gen_param_count = LuaDLL.Lua.lua_gettop(L);
            
                // A count of 2 with a boolean in slot 2 selects the flagged overload. A count of 1
                // selects the plain one below.
                if(gen_param_count == 2&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 2)) 
                {
                    bool _includeDelay = LuaAPI.lua_toboolean(L, 2);
                    
                        int gen_ret = DG.Tweening.ShortcutExtensions.DORewind( gen_to_be_invoked, _includeDelay );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if(gen_param_count == 1) 
                {
                    
                        int gen_ret = DG.Tweening.ShortcutExtensions.DORewind( gen_to_be_invoked );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch (Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            // Reached for any other count, or for a non-boolean flag.
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to UIToggle.DORewind!");
            
        }
        
        /// <summary>
        /// Binds DOSmoothRewind. It reads only the receiver and does not check the argument count.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_DOSmoothRewind(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIToggle gen_to_be_invoked = (UIToggle)translator.FastGetCSObj(L, 1);
            try {
                
                
                
                    int gen_ret = DG.Tweening.ShortcutExtensions.DOSmoothRewind( gen_to_be_invoked );
                    LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                
            }
            catch (Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Binds DOTogglePause. It reads only the receiver and pushes the extension's integer
        /// result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_DOTogglePause(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIToggle gen_to_be_invoked = (UIToggle)translator.FastGetCSObj(L, 1);
            try {
                
                
                
                    int gen_ret = DG.Tweening.ShortcutExtensions.DOTogglePause( gen_to_be_invoked );
                    LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                
            }
            catch (Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Instance getter for value. Lua reads toggle.value, and the receiver is in slot 1.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_value(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                // In the getters, the receiver is fetched inside the try. A failed cast on slot 1
                // therefore becomes the same 'c# exception:' Lua error as a failure in the
                // property itself.
                UIToggle gen_to_be_invoked = (UIToggle)translator.FastGetCSObj(L, 1);
                // The bool property is pushed as a Lua boolean.
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.value);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // A getter that did not throw has pushed exactly one value.
            return 1;
        }
        
        /// <summary>
        /// Read-only from Lua: it has a getter but no matching setter among the registrations.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_isColliderEnabled(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                UIToggle gen_to_be_invoked = (UIToggle)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.isColliderEnabled);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Static getter: no receiver is read. The BetterList is pushed through the translator as a
        /// C# object, so Lua indexes it through its own binding.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_list(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                translator.Push(L, UIToggle.list);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Static getter for current. It is pushed through the translator like any other UIToggle
        /// reference.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_current(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                translator.Push(L, UIToggle.current);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Instance getter for the integer group field.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_group(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                UIToggle gen_to_be_invoked = (UIToggle)translator.FastGetCSObj(L, 1);
                // group is an int and goes back as a Lua integer through xlua_pushinteger.
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.group);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// activeSprite is a UIWidget reference and is pushed through the translator, not as a
        /// primitive.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_activeSprite(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                UIToggle gen_to_be_invoked = (UIToggle)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.activeSprite);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// invertSpriteState is a plain bool and is pushed as a Lua boolean.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_invertSpriteState(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                UIToggle gen_to_be_invoked = (UIToggle)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.invertSpriteState);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// activeAnimation is pushed as an Animation object through the translator.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_activeAnimation(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                UIToggle gen_to_be_invoked = (UIToggle)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.activeAnimation);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// animator is pushed as an Animator object through the translator.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_animator(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                UIToggle gen_to_be_invoked = (UIToggle)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.animator);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// tween is pushed as a UITweener object through the translator.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_tween(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                UIToggle gen_to_be_invoked = (UIToggle)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.tween);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// startsActive is a bool field and is pushed as a Lua boolean.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_startsActive(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                UIToggle gen_to_be_invoked = (UIToggle)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.startsActive);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// instantTween is a bool field and is pushed as a Lua boolean.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_instantTween(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                UIToggle gen_to_be_invoked = (UIToggle)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.instantTween);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// optionCanBeNone is a bool field and is pushed as a Lua boolean.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_optionCanBeNone(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                UIToggle gen_to_be_invoked = (UIToggle)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.optionCanBeNone);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// onChange is a List&lt;EventDelegate&gt; and is pushed through the translator as a C#
        /// object.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_onChange(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                UIToggle gen_to_be_invoked = (UIToggle)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.onChange);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// validator is a UIToggle.Validate delegate and is pushed through the translator.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_validator(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                UIToggle gen_to_be_invoked = (UIToggle)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.validator);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        /// <summary>
        /// Instance setter for value. For toggle.value = x, the receiver is in slot 1 and x is in
        /// slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_value(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                UIToggle gen_to_be_invoked = (UIToggle)translator.FastGetCSObj(L, 1);
                // lua_toboolean follows Lua truthiness, and no type check comes before it. Only
                // nil and false become false, so toggle.value = 0 sets the property to true.
                gen_to_be_invoked.value = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // Setters push nothing, so they report zero results.
            return 0;
        }
        
        /// <summary>
        /// Static setter for list. With no receiver, the assigned value is in slot 1, not slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_list(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                // GetObject converts slot 1 toward BetterList<UIToggle>. If it returns an object
                // of another type, the explicit cast throws, and the catch turns that into a Lua
                // error.
                UIToggle.list = (BetterList<UIToggle>)translator.GetObject(L, 1, typeof(BetterList<UIToggle>));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Static setter for current. As with list, the new value comes from slot 1.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_current(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                // The cast to UIToggle runs inside the try, so a wrong type surfaces as a 'c#
                // exception:' Lua error.
                UIToggle.current = (UIToggle)translator.GetObject(L, 1, typeof(UIToggle));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Instance setter for group.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_group(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                UIToggle gen_to_be_invoked = (UIToggle)translator.FastGetCSObj(L, 1);
                // There is no type check before xlua_tointeger converts slot 2. toggle.group = 4
                // stores 4 as the toggle's group number.
                gen_to_be_invoked.group = LuaAPI.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Instance setter for activeSprite.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_activeSprite(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                UIToggle gen_to_be_invoked = (UIToggle)translator.FastGetCSObj(L, 1);
                // GetObject converts slot 2 toward UIWidget. If it returns an object of another
                // type, the explicit cast throws InvalidCastException, which the catch reports to
                // Lua.
                gen_to_be_invoked.activeSprite = (UIWidget)translator.GetObject(L, 2, typeof(UIWidget));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Instance setter for invertSpriteState. It follows the same truthiness rule as value: any
        /// value other than nil or false becomes true.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_invertSpriteState(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                UIToggle gen_to_be_invoked = (UIToggle)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.invertSpriteState = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Instance setter for activeAnimation. The value in slot 2 is converted toward Animation
        /// and cast.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_activeAnimation(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                UIToggle gen_to_be_invoked = (UIToggle)translator.FastGetCSObj(L, 1);
                // A cast failure on the converted value is caught below and raised as a Lua error.
                gen_to_be_invoked.activeAnimation = (Animation)translator.GetObject(L, 2, typeof(Animation));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Instance setter for animator. It converts slot 2 toward Animator with the same
        /// cast-and-catch pattern.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_animator(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                UIToggle gen_to_be_invoked = (UIToggle)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.animator = (Animator)translator.GetObject(L, 2, typeof(Animator));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Instance setter for tween. It converts slot 2 toward UITweener.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_tween(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                UIToggle gen_to_be_invoked = (UIToggle)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.tween = (UITweener)translator.GetObject(L, 2, typeof(UITweener));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Instance setter for startsActive. lua_toboolean makes every value except nil and false
        /// true.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_startsActive(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                UIToggle gen_to_be_invoked = (UIToggle)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.startsActive = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Instance setter for instantTween. It uses the same truthiness conversion as the other
        /// bool setters.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_instantTween(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                UIToggle gen_to_be_invoked = (UIToggle)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.instantTween = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Instance setter for optionCanBeNone. It uses the same truthiness conversion as the other
        /// bool setters.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_optionCanBeNone(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                UIToggle gen_to_be_invoked = (UIToggle)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.optionCanBeNone = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Instance setter for onChange.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_onChange(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                UIToggle gen_to_be_invoked = (UIToggle)translator.FastGetCSObj(L, 1);
                // The whole List<EventDelegate> from slot 2 is assigned, replacing the toggle's
                // handler list rather than adding to it.
                gen_to_be_invoked.onChange = (System.Collections.Generic.List<EventDelegate>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<EventDelegate>));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Instance setter for validator.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_validator(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                UIToggle gen_to_be_invoked = (UIToggle)translator.FastGetCSObj(L, 1);
                // GetDelegate builds a UIToggle.Validate from the Lua value in slot 2, so a Lua
                // function can act as the toggle's validator.
                gen_to_be_invoked.validator = translator.GetDelegate<UIToggle.Validate>(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
		
		
		
		
		
    }
}
