/*
 * Exposes UIButtonColor instances to Lua through xLua. __Register installs method, getter and
 * setter callbacks on the instance side and a constructor on the class side. Each callback looks
 * up the ObjectTranslator for the calling Lua state, reads the instance from stack slot 1,
 * converts the remaining Lua arguments, calls the C# member and pushes any result. The int it
 * returns is the number of values left on the Lua stack. C# exceptions are turned into Lua errors
 * that carry the exception text, and optional trailing arguments are resolved by counting stack
 * slots and checking their Lua types.
 */
namespace XLua.CSObjectWrap
{
    using System;
    using DG.Tweening;
    using UnityEngine;
    using XLua;

    /// <summary>
    /// Holds only static callbacks and no state of its own; the translator is looked up from L on
    /// every call, so the same callbacks serve whichever Lua state invokes them.
    /// </summary>
    public class UIButtonColorWrap
    {
        /// <summary>
        /// Takes the Lua state to register into. The calls must stay paired: every instance-side
        /// RegisterFunc sits between BeginObjectRegister and EndObjectRegister for UIButtonColor,
        /// and the class-side registration follows in its own Begin/End pair. Adding or removing a
        /// member here means adding or removing its callback below as well.
        /// </summary>
        public static void __Register(IntPtr L)
        {
            ObjectTranslator objTranslator = ObjectTranslatorPool.Instance.Find(L);
            // 0x11 is 17, equal to the number of METHOD_IDX registrations that follow, and the two
            // 8s equal the GETTER_IDX and SETTER_IDX counts, so these figures must change together
            // with the registrations.
            Utils.BeginObjectRegister(typeof(UIButtonColor), L, objTranslator, 0, 0x11, 8, 8);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "ResetDefaultColor", _m_ResetDefaultColor);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "CacheDefaultColor", _m_CacheDefaultColor);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetState", _m_SetState);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "UpdateColor", _m_UpdateColor);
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
            // Getters and setters are registered under the same Lua names, so reading obj.state
            // from Lua runs _g_get_state and assigning obj.state = x runs _s_set_state.
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "state", _g_get_state);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "defaultColor", _g_get_defaultColor);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "isEnabled", _g_get_isEnabled);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "tweenTarget", _g_get_tweenTarget);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "hover", _g_get_hover);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "pressed", _g_get_pressed);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "disabledColor", _g_get_disabledColor);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "duration", _g_get_duration);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "state", _s_set_state);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "defaultColor", _s_set_defaultColor);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "isEnabled", _s_set_isEnabled);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "tweenTarget", _s_set_tweenTarget);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "hover", _s_set_hover);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "pressed", _s_set_pressed);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "disabledColor", _s_set_disabledColor);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "duration", _s_set_duration);
            Utils.EndObjectRegister(typeof(UIButtonColor), L, objTranslator, null, null, null, null, null);
            // __CreateInstance becomes the callable constructor for the class table; the 1 matches
            // the single CLS_IDX entry registered on the next line.
            Utils.BeginClassRegister(typeof(UIButtonColor), L, __CreateInstance, 1, 0, 0);
            // Publishes the System.Type of UIButtonColor on the class table, so Lua can fetch the
            // C# type object itself.
            Utils.RegisterObject(L, objTranslator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(UIButtonColor));
            Utils.EndClassRegister(typeof(UIButtonColor), L, objTranslator);
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int __CreateInstance(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                if (LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    UIButtonColor obj = new UIButtonColor();
                    // Push wraps the new C# object for Lua, and the 1 returned tells Lua one
                    // result is on the stack.
                    translator.Push(L, obj);
                    return 1;
                }
            }
            catch (Exception exception)
            {
                // The whole exception, converted to a string, is appended to the message, so the
                // Lua error shows its type, message and stack trace.
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to UIButtonColor constructor!");
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get_defaultColor(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                UIButtonColor obj = (UIButtonColor)translator.FastGetCSObj(L, 1);
                // Color is pushed through the translator's dedicated Color path rather than the
                // generic Push used for other types.
                translator.PushUnityEngineColor(L, obj.defaultColor);
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            // Reached only when the push succeeded, leaving exactly one value for Lua.
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get_disabledColor(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                UIButtonColor obj = (UIButtonColor)translator.FastGetCSObj(L, 1);
                translator.PushUnityEngineColor(L, obj.disabledColor);
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get_duration(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                UIButtonColor obj = (UIButtonColor)translator.FastGetCSObj(L, 1);
                // The float field widens to a Lua number, so 0.2f reads back in Lua as the double
                // nearest to that float rather than exactly 0.2.
                LuaDLL.Lua.lua_pushnumber(L, obj.duration);
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get_hover(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                UIButtonColor obj = (UIButtonColor)translator.FastGetCSObj(L, 1);
                translator.PushUnityEngineColor(L, obj.hover);
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get_isEnabled(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                UIButtonColor obj = (UIButtonColor)translator.FastGetCSObj(L, 1);
                // The C# bool maps directly onto a Lua boolean.
                LuaDLL.Lua.lua_pushboolean(L, obj.isEnabled);
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get_pressed(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                UIButtonColor obj = (UIButtonColor)translator.FastGetCSObj(L, 1);
                translator.PushUnityEngineColor(L, obj.pressed);
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get_state(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                UIButtonColor obj = (UIButtonColor)translator.FastGetCSObj(L, 1);
                // The State enum goes through the generic Push, so Lua receives the translator's
                // enum representation rather than a plain number.
                translator.Push(L, obj.state);
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get_tweenTarget(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                UIButtonColor obj = (UIButtonColor)translator.FastGetCSObj(L, 1);
                // tweenTarget is pushed as an object reference, so Lua code that changes the
                // GameObject acts on the same object the component holds.
                translator.Push(L, obj.tweenTarget);
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_CacheDefaultColor(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIButtonColor obj = (UIButtonColor)translator.FastGetCSObj(L, 1);
            try
            {
                obj.CacheDefaultColor();
                return 0;
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_DOComplete(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIButtonColor obj = (UIButtonColor)translator.FastGetCSObj(L, 1);
            // The count includes the instance in slot 1, so 1 means no extra arguments and 2 means
            // one.
            int num = LuaDLL.Lua.lua_gettop(L);
            try
            {
                // The type check is strict: obj:DOComplete(1) gives top 2, but a number is not
                // LUA_TBOOLEAN, and a top of 2 does not equal 1 either, so neither branch runs and
                // the call reaches the invalid-arguments error.
                if (((num == 2) && (LuaDLL.Lua.lua_type(L, 2) == LuaTypes.LUA_TBOOLEAN)))
                {
                    bool arg = LuaDLL.Lua.lua_toboolean(L, 2);
                    int num3 = obj.DOComplete(arg);
                    LuaDLL.Lua.xlua_pushinteger(L, num3);
                    return 1;
                }
                if (num == 1)
                {
                    // The wrapper supplies false itself when the argument is omitted; changing
                    // this literal changes what an argument-less Lua call does.
                    int num4 = obj.DOComplete(false);
                    LuaDLL.Lua.xlua_pushinteger(L, num4);
                    return 1;
                }
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            // Reached when the argument count or types match neither form, for example three
            // arguments or a non-boolean second argument.
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to UIButtonColor.DOComplete!");
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_DOFlip(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIButtonColor obj = (UIButtonColor)translator.FastGetCSObj(L, 1);
            try
            {
                int num = obj.DOFlip();
                LuaDLL.Lua.xlua_pushinteger(L, num);
                return 1;
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_DOGoto(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIButtonColor obj = (UIButtonColor)translator.FastGetCSObj(L, 1);
            int num = LuaDLL.Lua.lua_gettop(L);
            try
            {
                // The three-argument form is tested first. Its checks demand exact Lua types, so
                // obj:DOGoto("0.5", true) fails the LUA_TNUMBER test even though Lua could convert
                // the string.
                if ((((num == 3) && (LuaDLL.Lua.lua_type(L, 2) == LuaTypes.LUA_TNUMBER)) && (LuaDLL.Lua.lua_type(L, 3) == LuaTypes.LUA_TBOOLEAN)))
                {
                    // lua_tonumber yields a double, and the cast narrows it to float, so a Lua
                    // value like 0.1 becomes the nearest float.
                    float to = (float)LuaDLL.Lua.lua_tonumber(L, 2);
                    bool andPlay = LuaDLL.Lua.lua_toboolean(L, 3);
                    int num3 = obj.DOGoto(to, andPlay);
                    LuaDLL.Lua.xlua_pushinteger(L, num3);
                    return 1;
                }
                if (((num == 2) && (LuaDLL.Lua.lua_type(L, 2) == LuaTypes.LUA_TNUMBER)))
                {
                    float to = (float)LuaDLL.Lua.lua_tonumber(L, 2);
                    int num4 = obj.DOGoto(to, false);
                    LuaDLL.Lua.xlua_pushinteger(L, num4);
                    return 1;
                }
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to UIButtonColor.DOGoto!");
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_DOKill(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIButtonColor obj = (UIButtonColor)translator.FastGetCSObj(L, 1);
            int num = LuaDLL.Lua.lua_gettop(L);
            try
            {
                if (((num == 2) && (LuaDLL.Lua.lua_type(L, 2) == LuaTypes.LUA_TBOOLEAN)))
                {
                    bool complete = LuaDLL.Lua.lua_toboolean(L, 2);
                    int num3 = obj.DOKill(complete);
                    LuaDLL.Lua.xlua_pushinteger(L, num3);
                    return 1;
                }
                if (num == 1)
                {
                    int num4 = obj.DOKill(false);
                    LuaDLL.Lua.xlua_pushinteger(L, num4);
                    return 1;
                }
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to UIButtonColor.DOKill!");
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_DOPause(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIButtonColor obj = (UIButtonColor)translator.FastGetCSObj(L, 1);
            try
            {
                int num = obj.DOPause();
                LuaDLL.Lua.xlua_pushinteger(L, num);
                return 1;
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_DOPlay(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIButtonColor obj = (UIButtonColor)translator.FastGetCSObj(L, 1);
            try
            {
                int num = obj.DOPlay();
                LuaDLL.Lua.xlua_pushinteger(L, num);
                return 1;
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_DOPlayBackwards(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIButtonColor obj = (UIButtonColor)translator.FastGetCSObj(L, 1);
            try
            {
                int num = obj.DOPlayBackwards();
                LuaDLL.Lua.xlua_pushinteger(L, num);
                return 1;
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_DOPlayForward(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIButtonColor obj = (UIButtonColor)translator.FastGetCSObj(L, 1);
            try
            {
                int num = obj.DOPlayForward();
                LuaDLL.Lua.xlua_pushinteger(L, num);
                return 1;
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_DORestart(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIButtonColor obj = (UIButtonColor)translator.FastGetCSObj(L, 1);
            int num = LuaDLL.Lua.lua_gettop(L);
            try
            {
                if (((num == 2) && (LuaDLL.Lua.lua_type(L, 2) == LuaTypes.LUA_TBOOLEAN)))
                {
                    bool includeDelay = LuaDLL.Lua.lua_toboolean(L, 2);
                    int num3 = obj.DORestart(includeDelay);
                    LuaDLL.Lua.xlua_pushinteger(L, num3);
                    return 1;
                }
                if (num == 1)
                {
                    // true is the wrapper's own default for the argument-less form; it must stay
                    // in step with the C# default if that default ever changes.
                    int num4 = obj.DORestart(true);
                    LuaDLL.Lua.xlua_pushinteger(L, num4);
                    return 1;
                }
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to UIButtonColor.DORestart!");
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_DORewind(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIButtonColor obj = (UIButtonColor)translator.FastGetCSObj(L, 1);
            int num = LuaDLL.Lua.lua_gettop(L);
            try
            {
                if (((num == 2) && (LuaDLL.Lua.lua_type(L, 2) == LuaTypes.LUA_TBOOLEAN)))
                {
                    bool includeDelay = LuaDLL.Lua.lua_toboolean(L, 2);
                    int num3 = obj.DORewind(includeDelay);
                    LuaDLL.Lua.xlua_pushinteger(L, num3);
                    return 1;
                }
                if (num == 1)
                {
                    int num4 = obj.DORewind(true);
                    LuaDLL.Lua.xlua_pushinteger(L, num4);
                    return 1;
                }
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to UIButtonColor.DORewind!");
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_DOSmoothRewind(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIButtonColor obj = (UIButtonColor)translator.FastGetCSObj(L, 1);
            try
            {
                int num = obj.DOSmoothRewind();
                LuaDLL.Lua.xlua_pushinteger(L, num);
                return 1;
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_DOTogglePause(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIButtonColor obj = (UIButtonColor)translator.FastGetCSObj(L, 1);
            try
            {
                int num = obj.DOTogglePause();
                LuaDLL.Lua.xlua_pushinteger(L, num);
                return 1;
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_IsNull(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIButtonColor self = (UIButtonColor)translator.FastGetCSObj(L, 1);
            try
            {
                bool b = UnityExt.IsNull(self);
                LuaDLL.Lua.lua_pushboolean(L, b);
                return 1;
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_ResetDefaultColor(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIButtonColor obj = (UIButtonColor)translator.FastGetCSObj(L, 1);
            try
            {
                obj.ResetDefaultColor();
                return 0;
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_SetState(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIButtonColor obj = (UIButtonColor)translator.FastGetCSObj(L, 1);
            try
            {
                UIButtonColor.State arg;
                translator.Get<UIButtonColor.State>(L, 2, out arg);
                bool immediate = LuaDLL.Lua.lua_toboolean(L, 3);
                obj.SetState(arg, immediate);
                return 0;
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_UpdateColor(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            UIButtonColor obj = (UIButtonColor)translator.FastGetCSObj(L, 1);
            try
            {
                bool immediate = LuaDLL.Lua.lua_toboolean(L, 2);
                obj.UpdateColor(immediate);
                return 0;
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _s_set_defaultColor(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                UIButtonColor obj = (UIButtonColor)translator.FastGetCSObj(L, 1);
                Color color;
                translator.Get(L, 2, out color);
                obj.defaultColor = color;
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _s_set_disabledColor(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                UIButtonColor obj = (UIButtonColor)translator.FastGetCSObj(L, 1);
                Color color;
                translator.Get(L, 2, out color);
                obj.disabledColor = color;
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _s_set_duration(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                UIButtonColor obj = (UIButtonColor)translator.FastGetCSObj(L, 1);
                obj.duration = (float)LuaDLL.Lua.lua_tonumber(L, 2);
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _s_set_hover(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                UIButtonColor obj = (UIButtonColor)translator.FastGetCSObj(L, 1);
                Color color;
                translator.Get(L, 2, out color);
                obj.hover = color;
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _s_set_isEnabled(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                UIButtonColor obj = (UIButtonColor)translator.FastGetCSObj(L, 1);
                obj.isEnabled = LuaDLL.Lua.lua_toboolean(L, 2);
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _s_set_pressed(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                UIButtonColor obj = (UIButtonColor)translator.FastGetCSObj(L, 1);
                Color color;
                translator.Get(L, 2, out color);
                obj.pressed = color;
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _s_set_state(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                UIButtonColor obj = (UIButtonColor)translator.FastGetCSObj(L, 1);
                UIButtonColor.State state;
                translator.Get<UIButtonColor.State>(L, 2, out state);
                obj.state = state;
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _s_set_tweenTarget(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                UIButtonColor obj = (UIButtonColor)translator.FastGetCSObj(L, 1);
                obj.tweenTarget = (GameObject)translator.GetObject(L, 2, typeof(GameObject));
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 0;
        }
    }
}
