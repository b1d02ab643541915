/*
 * Exposes ActorEventConfig to Lua through xLua: __Register builds the type's tables on a Lua
 * state, binding one getter and one setter per public field, plus a constructor and an
 * UnderlyingSystemType class field. Every callback is a static native-callable function that first
 * finds the ObjectTranslator for the state it receives, then reads or writes the C# object at
 * stack index 1 through GetSelf. Getters push one converted value and return 1; setters take the
 * new value from stack index 2 and return 0. Any C# exception inside a callback becomes a Lua
 * error carrying the exception text.
 */
using System;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua.CSObjectWrap
{
    /// <summary>
    /// 把 ActorEventConfig 导出给 Lua 使用
    /// </summary>
    public class ActorEventConfigWrap
    {
        /// <summary>
        /// Registers instance accessors first, then class-level members; the object tables must be
        /// closed with EndObjectRegister before BeginClassRegister starts the class table.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
            // The translator is tied to this Lua state and owns the mapping between Lua userdata
            // and C# objects used by Push and GetObject below.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type type = typeof(ActorEventConfig);
            // The counts 0, 0, 15, 15 match what follows: no metamethods, no methods, 15 getters
            // and 15 setters; adding a field to ActorEventConfig means adding one registration to
            // each group and raising both counts.
            Utils.BeginObjectRegister(type, L, translator, 0, 0, 15, 15, -1);

            // Each name string is the key Lua code uses, so obj.eventID in Lua reaches
            // _g_get_eventID; a misspelled key would leave the field unreadable from Lua.
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "eventID", _g_get_eventID);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "randomEventList", _g_get_randomEventList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "eventAsset", _g_get_eventAsset);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "audioAsset", _g_get_audioAsset);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "dragonAnimation", _g_get_dragonAnimation);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "targetID", _g_get_targetID);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "parentID", _g_get_parentID);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "childID", _g_get_childID);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "lifeTime", _g_get_lifeTime);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "initX", _g_get_initX);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "initY", _g_get_initY);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "initZ", _g_get_initZ);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "initRot", _g_get_initRot);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "renderSortOffset", _g_get_renderSortOffset);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ignoreHideParent", _g_get_ignoreHideParent);

            // Setters use the same 15 keys, so every exposed field is both readable and writable
            // from Lua.
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "eventID", _s_set_eventID);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "randomEventList", _s_set_randomEventList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "eventAsset", _s_set_eventAsset);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "audioAsset", _s_set_audioAsset);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "dragonAnimation", _s_set_dragonAnimation);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "targetID", _s_set_targetID);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "parentID", _s_set_parentID);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "childID", _s_set_childID);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "lifeTime", _s_set_lifeTime);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "initX", _s_set_initX);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "initY", _s_set_initY);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "initZ", _s_set_initZ);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "initRot", _s_set_initRot);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "renderSortOffset", _s_set_renderSortOffset);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "ignoreHideParent", _s_set_ignoreHideParent);

            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            // __CreateInstance becomes the constructor, and the 1 is the single class field
            // registered on the next line; there are no static getters or setters.
            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
            // Lets Lua reach the System.Type of ActorEventConfig through the class table.
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", type);
            Utils.EndClassRegister(type, L, translator);
        }

        /// <summary>
        /// The attribute lets this static method be handed to native Lua code as a callback under
        /// ahead-of-time compilation; every callback below carries it for the same reason.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                // Only a call that leaves exactly one value on the stack builds an object; any
                // extra argument fails this check and falls through to the invalid-arguments
                // error, e.g. ActorEventConfig(5) leaves two values.
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    ActorEventConfig instance = new ActorEventConfig();
                    // The new object starts with the field defaults from ActorEventConfig, and the
                    // 1 returned tells Lua there is one result.
                    translator.Push(L, instance);
                    return 1;
                }
            }
            catch (Exception exception)
            {
                // luaL_error raises the Lua error itself, so this return exists only to satisfy
                // the int signature; the text includes the full exception string.
                return LuaAPI.luaL_error(L, "c# exception:" + exception);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to ActorEventConfig constructor!");
        }

        /// <summary>
        /// Index 1 holds the object a getter or setter was called on; a non-ActorEventConfig value
        /// there makes the cast throw, and a null result throws on the field access, both inside
        /// the callers' try blocks, so Lua sees an error rather than a crash.
        /// </summary>
        static ActorEventConfig GetSelf(ObjectTranslator translator, RealStatePtr L)
        {
            return (ActorEventConfig)translator.FastGetCSObj(L, 1);
        }

        /// <summary>
        /// Getter pattern shared by all 15: resolve the object, push one value, return 1 as the
        /// result count.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_eventID(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                LuaAPI.lua_pushstring(L, GetSelf(translator, L).eventID);
            }
            catch (Exception exception)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + exception);
            }
            return 1;
        }

        /// <summary>
        /// The array goes through translator.Push rather than a string push, so its conversion to a
        /// Lua value is left to the translator.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_randomEventList(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                translator.Push(L, GetSelf(translator, L).randomEventList);
            }
            catch (Exception exception)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + exception);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_eventAsset(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                LuaAPI.lua_pushstring(L, GetSelf(translator, L).eventAsset);
            }
            catch (Exception exception)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + exception);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_audioAsset(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                LuaAPI.lua_pushstring(L, GetSelf(translator, L).audioAsset);
            }
            catch (Exception exception)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + exception);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_dragonAnimation(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                LuaAPI.lua_pushstring(L, GetSelf(translator, L).dragonAnimation);
            }
            catch (Exception exception)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + exception);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_targetID(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                LuaAPI.lua_pushstring(L, GetSelf(translator, L).targetID);
            }
            catch (Exception exception)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + exception);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_parentID(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                LuaAPI.lua_pushstring(L, GetSelf(translator, L).parentID);
            }
            catch (Exception exception)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + exception);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_childID(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                LuaAPI.lua_pushstring(L, GetSelf(translator, L).childID);
            }
            catch (Exception exception)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + exception);
            }
            return 1;
        }

        /// <summary>
        /// Float fields are pushed as Lua numbers, which are doubles; -1 arrives as -1, while a
        /// stored 0.1f arrives as 0.100000001490116 because the float's error is kept.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_lifeTime(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                LuaAPI.lua_pushnumber(L, GetSelf(translator, L).lifeTime);
            }
            catch (Exception exception)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + exception);
            }
            return 1;
        }

        /// <summary>
        /// With no setter call, Lua reads the default -100 here, as for initY and initZ.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_initX(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                LuaAPI.lua_pushnumber(L, GetSelf(translator, L).initX);
            }
            catch (Exception exception)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + exception);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_initY(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                LuaAPI.lua_pushnumber(L, GetSelf(translator, L).initY);
            }
            catch (Exception exception)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + exception);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_initZ(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                LuaAPI.lua_pushnumber(L, GetSelf(translator, L).initZ);
            }
            catch (Exception exception)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + exception);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_initRot(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                LuaAPI.lua_pushnumber(L, GetSelf(translator, L).initRot);
            }
            catch (Exception exception)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + exception);
            }
            return 1;
        }

        /// <summary>
        /// The int is pushed as a Lua integer, not a float number, so Lua sees 3 rather than 3.0.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_renderSortOffset(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                LuaAPI.xlua_pushinteger(L, GetSelf(translator, L).renderSortOffset);
            }
            catch (Exception exception)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + exception);
            }
            return 1;
        }

        /// <summary>
        /// Pushed as a real Lua boolean, so Lua tests on it behave as true and false.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_ignoreHideParent(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                LuaAPI.lua_pushboolean(L, GetSelf(translator, L).ignoreHideParent);
            }
            catch (Exception exception)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + exception);
            }
            return 1;
        }

        /// <summary>
        /// Setter pattern shared by all 15: index 1 is the target object, index 2 the assigned
        /// value; returning 0 means no results.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_eventID(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                // lua_tostring converts a number to its text, so assigning 42 from Lua stores
                // "42".
                GetSelf(translator, L).eventID = LuaAPI.lua_tostring(L, 2);
            }
            catch (Exception exception)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + exception);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_randomEventList(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                // The translator converts the Lua value to string[]; a value it cannot convert
                // throws and is reported as a Lua error, while a null result passes the cast and
                // replaces the empty-array default with null.
                GetSelf(translator, L).randomEventList = (string[])translator.GetObject(L, 2, typeof(string[]));
            }
            catch (Exception exception)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + exception);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_eventAsset(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                GetSelf(translator, L).eventAsset = LuaAPI.lua_tostring(L, 2);
            }
            catch (Exception exception)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + exception);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_audioAsset(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                GetSelf(translator, L).audioAsset = LuaAPI.lua_tostring(L, 2);
            }
            catch (Exception exception)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + exception);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_dragonAnimation(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                GetSelf(translator, L).dragonAnimation = LuaAPI.lua_tostring(L, 2);
            }
            catch (Exception exception)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + exception);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_targetID(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                GetSelf(translator, L).targetID = LuaAPI.lua_tostring(L, 2);
            }
            catch (Exception exception)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + exception);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_parentID(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                GetSelf(translator, L).parentID = LuaAPI.lua_tostring(L, 2);
            }
            catch (Exception exception)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + exception);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_childID(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                GetSelf(translator, L).childID = LuaAPI.lua_tostring(L, 2);
            }
            catch (Exception exception)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + exception);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_lifeTime(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                // lua_tonumber yields a double that is narrowed to float here, so 0.1 is stored as
                // 0.1f and reads back as 0.100000001490116; the same narrowing applies to initX,
                // initY, initZ and initRot.
                GetSelf(translator, L).lifeTime = (float)LuaAPI.lua_tonumber(L, 2);
            }
            catch (Exception exception)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + exception);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_initX(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                // A value that is not a number gives 0 under the Lua rules for lua_tonumber, so a
                // string like "abc" silently moves initX to 0 instead of raising an error.
                GetSelf(translator, L).initX = (float)LuaAPI.lua_tonumber(L, 2);
            }
            catch (Exception exception)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + exception);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_initY(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                GetSelf(translator, L).initY = (float)LuaAPI.lua_tonumber(L, 2);
            }
            catch (Exception exception)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + exception);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_initZ(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                GetSelf(translator, L).initZ = (float)LuaAPI.lua_tonumber(L, 2);
            }
            catch (Exception exception)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + exception);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_initRot(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                // Same narrowing as the other float setters; reading back through _g_get_initRot
                // returns the float value, not the exact double that was assigned.
                GetSelf(translator, L).initRot = (float)LuaAPI.lua_tonumber(L, 2);
            }
            catch (Exception exception)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + exception);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_renderSortOffset(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                // The Lua value is read as an integer and stored in the int field that
                // _g_get_renderSortOffset pushes back as a Lua integer.
                GetSelf(translator, L).renderSortOffset = LuaAPI.xlua_tointeger(L, 2);
            }
            catch (Exception exception)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + exception);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_ignoreHideParent(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                // Uses Lua truth rules: only nil and false give false, so assigning 0 or an empty
                // string from Lua stores true.
                GetSelf(translator, L).ignoreHideParent = LuaAPI.lua_toboolean(L, 2);
            }
            catch (Exception exception)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + exception);
            }
            // Zero results: the assignment has no value to hand back to Lua.
            return 0;
        }
    }
}
