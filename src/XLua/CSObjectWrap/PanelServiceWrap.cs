/*
 * Exposes PanelService to Lua through xLua. __Register builds the instance method table with
 * twenty-one callbacks. It also builds a class table holding the static Get and
 * UnderlyingSystemType. Each instance callback looks up the ObjectTranslator for the Lua state and
 * reads the receiver from stack slot 1. It converts the later slots into C# arguments, calls the
 * matching PanelService method and pushes any result. The returned integer is the count of values
 * left for Lua: 0 for void methods and 1 for methods with a result. Exceptions thrown inside each
 * try block are turned into Lua errors carrying the exception text.
 */
namespace XLua.CSObjectWrap
{
    using System;
    using XLua;

    /// <summary>
    /// Holds no state; every member is static except the empty constructor, and the only shared
    /// lookup is the translator found per call from the Lua state pointer.
    /// </summary>
    public class PanelServiceWrap
    {
        public PanelServiceWrap()
        {
        }

        /// <summary>
        /// Must run before Lua code touches PanelService. The Begin, Register and End calls for the
        /// object table have to stay in that order, and so do those for the class table, because
        /// each End call closes off the table its Begin call opened.
        /// </summary>
        public static void __Register(IntPtr L)
        {
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            // The 0x15 passed here is 21, the same as the number of RegisterFunc calls up to
            // EndObjectRegister. Adding or removing an instance method below means keeping this
            // count in step.
            Utils.BeginObjectRegister(typeof(PanelService), L, objectTranslator, 0, 0x15, 0, 0, -1);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Initialize", _m_Initialize);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Destroy", _m_Destroy);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Update", _m_Update);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetUIRoot", _m_SetUIRoot);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetDisable", _m_SetDisable);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "ClearPanelGroup", _m_ClearPanelGroup);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "ParsePanelConfig", _m_ParsePanelConfig);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddPanelConfig", _m_AddPanelConfig);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "LoadPanelExtraAsset", _m_LoadPanelExtraAsset);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetPanelAtlas", _m_GetPanelAtlas);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetPanelUIFont", _m_GetPanelUIFont);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetPanelTexture", _m_GetPanelTexture);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "CreatePanelInstance", _m_CreatePanelInstance);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "CreatePanelInstanceWithAttach", _m_CreatePanelInstanceWithAttach);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "PopSingleInstance", _m_PopSingleInstance);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "DestroyPanelInstance", _m_DestroyPanelInstance);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddEventCallback", _m_AddEventCallback);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "RemoveEventCallback", _m_RemoveEventCallback);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetOpenCallback", _m_SetOpenCallback);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetCloseCallback", _m_SetCloseCallback);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetAssetService", _m_GetAssetService);
            // The trailing nulls mean no extra getters, setters or metamethods are supplied for
            // instances beyond the methods registered above.
            Utils.EndObjectRegister(typeof(PanelService), L, objectTranslator, null, null, null, null, null);
            // __CreateInstance becomes the constructor Lua calls on the class table. The 2 matches
            // the two class entries registered next, Get and UnderlyingSystemType.
            Utils.BeginClassRegister(typeof(PanelService), L, __CreateInstance, 2, 0, 0);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Get", _m_Get_xlua_st_);
            // Lets Lua code read the System.Type of PanelService from the class table, for example
            // to pass it to reflection-style APIs.
            Utils.RegisterObject(L, objectTranslator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(PanelService));
            Utils.EndClassRegister(typeof(PanelService), L, objectTranslator);
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int __CreateInstance(IntPtr L)
        {
            // Calling PanelService(...) from Lua always raises this error; Lua code obtains an
            // instance through the static Get instead.
            return LuaDLL.Lua.luaL_error(L, "PanelService does not have a constructor!");
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_AddEventCallback(IntPtr L)
        {
            int num;
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            // Slot 1 is the receiver supplied by a colon call such as
            // service:AddEventCallback(...), so the explicit arguments start at slot 2.
            PanelService o = (PanelService) objectTranslator.FastGetCSObj(L, 1);
            try
            {
                // A nil argument in slot 2 or 3 reads as null here rather than raising, and the
                // null is passed straight on to PanelService.
                string panelName = LuaDLL.Lua.lua_tostring(L, 2);
                string eventType = LuaDLL.Lua.lua_tostring(L, 3);
                // The Lua function in slot 4 is wrapped by the translator as a C# delegate, so
                // PanelService can invoke Lua code when the panel event fires.
                PanelEventCallbackData.EventDelegate eventCallback = objectTranslator.GetDelegate<PanelEventCallbackData.EventDelegate>(L, 4);
                bool flag = o.AddEventCallback(panelName, eventType, eventCallback);
                LuaDLL.Lua.lua_pushboolean(L, flag);
                num = 1;
            }
            catch (Exception exception)
            {
                // luaL_error raises a Lua error and does not return to this point normally. The
                // assignment only satisfies the C# return type.
                num = LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return num;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_AddPanelConfig(IntPtr L)
        {
            int num;
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            PanelService o = (PanelService) objectTranslator.FastGetCSObj(L, 1);
            try
            {
                // The translator converts slot 2, a Lua table or a pushed C# array, into a
                // PanelConfig[]; a value it cannot convert ends in the catch block.
                PanelConfig[] configs = (PanelConfig[]) objectTranslator.GetObject(L, 2, typeof(PanelConfig[]));
                // xlua_tointeger follows Lua integer conversion, so a nil or non-numeric offset
                // reads as 0 instead of failing.
                int panelOffset = LuaDLL.Lua.xlua_tointeger(L, 3);
                o.AddPanelConfig(configs, panelOffset);
                num = 0;
            }
            catch (Exception exception)
            {
                num = LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return num;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_ClearPanelGroup(IntPtr L)
        {
            int num;
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            PanelService o = (PanelService) objectTranslator.FastGetCSObj(L, 1);
            // The stack count includes the receiver. A call service:ClearPanelGroup(3, true) gives
            // 3, and service:ClearPanelGroup(3) gives 2.
            int num2 = LuaDLL.Lua.lua_gettop(L);
            try
            {
                // The two-argument form is chosen only when slot 2 is a number and slot 3 is a
                // real boolean. Passing nil as the flag leaves the count at 3 with a nil type, so
                // neither branch matches.
                if ((num2 == 3) && ((LuaDLL.Lua.lua_type(L, 2) == LuaTypes.LUA_TNUMBER) && (LuaDLL.Lua.lua_type(L, 3) == LuaTypes.LUA_TBOOLEAN)))
                {
                    int panelIndex = LuaDLL.Lua.xlua_tointeger(L, 2);
                    bool destroy = LuaDLL.Lua.lua_toboolean(L, 3);
                    o.ClearPanelGroup(panelIndex, destroy);
                    return 0;
                }
                if ((num2 == 2) && (LuaDLL.Lua.lua_type(L, 2) == LuaTypes.LUA_TNUMBER))
                {
                    int num4 = LuaDLL.Lua.xlua_tointeger(L, 2);
                    // The one-argument form calls the same method with destroy fixed to false.
                    o.ClearPanelGroup(num4, false);
                    return 0;
                }
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            // Reached when neither argument shape matches. For example,
            // service:ClearPanelGroup("main") has a count of 2, but slot 2 is a string, so it
            // falls through to this error.
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to PanelService.ClearPanelGroup!");
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_CreatePanelInstance(IntPtr L)
        {
            int num;
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            PanelService o = (PanelService) objectTranslator.FastGetCSObj(L, 1);
            try
            {
                string name = LuaDLL.Lua.lua_tostring(L, 2);
                bool visible = LuaDLL.Lua.lua_toboolean(L, 3);
                // Lua numbers are doubles; the cast narrows depthSplit to float, so very precise
                // values lose digits.
                float depthSplit = (float) LuaDLL.Lua.lua_tonumber(L, 4);
                // Slot 5 becomes the creation callback delegate handed to PanelService along with
                // the other arguments.
                PanelService.PanelCreateCallback callback = objectTranslator.GetDelegate<PanelService.PanelCreateCallback>(L, 5);
                // Every value from slot 6 to the top of the stack is gathered into args. A call
                // with only five explicit arguments yields an empty array.
                object[] args = objectTranslator.GetParams<object>(L, 6);
                PanelInstance instance = o.CreatePanelInstance(name, visible, depthSplit, callback, args);
                // The PanelInstance returned by PanelService is pushed as the single Lua result,
                // matching the 1 returned below.
                objectTranslator.Push(L, instance);
                num = 1;
            }
            catch (Exception exception)
            {
                num = LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return num;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_CreatePanelInstanceWithAttach(IntPtr L)
        {
            int num;
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            PanelService o = (PanelService) objectTranslator.FastGetCSObj(L, 1);
            try
            {
                string name = LuaDLL.Lua.lua_tostring(L, 2);
                UnityEngine.Vector3 pos;
                // The position in slot 3 goes through the translator's Vector3 path and is written
                // into pos through the out parameter.
                objectTranslator.Get(L, 3, out pos);
                // Slot 4 must be a GameObject or convertible to one; it is the parent the new
                // panel is attached under.
                UnityEngine.GameObject parent = (UnityEngine.GameObject) objectTranslator.GetObject(L, 4, typeof(UnityEngine.GameObject));
                string parentHandleName = LuaDLL.Lua.lua_tostring(L, 5);
                // Lua truthiness applies to slots 6 and 7: only nil and false read as false, so
                // passing 0 sets the flag to true.
                bool isPhysicalPanel = LuaDLL.Lua.lua_toboolean(L, 6);
                bool visible = LuaDLL.Lua.lua_toboolean(L, 7);
                float depthSplit = (float) LuaDLL.Lua.lua_tonumber(L, 8);
                PanelService.PanelCreateCallback callback = objectTranslator.GetDelegate<PanelService.PanelCreateCallback>(L, 9);
                // The variable-argument list starts at slot 10 here because this overload has
                // eight fixed arguments after the receiver.
                object[] args = objectTranslator.GetParams<object>(L, 10);
                PanelInstance instance = o.CreatePanelInstanceWithAttach(name, pos, parent, parentHandleName, isPhysicalPanel, visible, depthSplit, callback, args);
                objectTranslator.Push(L, instance);
                num = 1;
            }
            catch (Exception exception)
            {
                num = LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return num;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_DestroyPanelInstance(IntPtr L)
        {
            int num;
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            PanelService o = (PanelService) objectTranslator.FastGetCSObj(L, 1);
            try
            {
                PanelInstance instance = (PanelInstance) objectTranslator.GetObject(L, 2, typeof(PanelInstance));
                // The boolean from PanelService is pushed back so Lua code can tell whether the
                // instance was destroyed.
                bool flag = o.DestroyPanelInstance(instance);
                LuaDLL.Lua.lua_pushboolean(L, flag);
                num = 1;
            }
            catch (Exception exception)
            {
                num = LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return num;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_Destroy(IntPtr L)
        {
            int num;
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            PanelService o = (PanelService) objectTranslator.FastGetCSObj(L, 1);
            try
            {
                // Destroy takes no arguments and returns nothing, so no stack slots beyond the
                // receiver are read and 0 results are reported.
                o.Destroy();
                num = 0;
            }
            catch (Exception exception)
            {
                num = LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return num;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_Get_xlua_st_(IntPtr L)
        {
            int num;
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            // The static call reads no receiver, so nothing is taken from slot 1.
            try
            {
                // The PanelService returned by the static Get is pushed so Lua can make instance
                // calls on it.
                PanelService instance = PanelService.Get();
                objectTranslator.Push(L, instance);
                num = 1;
            }
            catch (Exception exception)
            {
                num = LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return num;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_GetAssetService(IntPtr L)
        {
            int num;
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            PanelService o = (PanelService) objectTranslator.FastGetCSObj(L, 1);
            try
            {
                // Returns the AssetService held by this PanelService; Lua receives it as a
                // userdata for further calls.
                AssetService assetService = o.GetAssetService();
                objectTranslator.Push(L, assetService);
                num = 1;
            }
            catch (Exception exception)
            {
                num = LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return num;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_GetPanelAtlas(IntPtr L)
        {
            int num;
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            PanelService o = (PanelService) objectTranslator.FastGetCSObj(L, 1);
            try
            {
                // The lookup name comes from slot 2. GetPanelAtlas, GetPanelTexture and
                // GetPanelUIFont all share this one-string shape and differ only in the asset type
                // pushed back.
                string name = LuaDLL.Lua.lua_tostring(L, 2);
                UIAtlas panelAtlas = o.GetPanelAtlas(name);
                objectTranslator.Push(L, panelAtlas);
                num = 1;
            }
            catch (Exception exception)
            {
                num = LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return num;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_GetPanelTexture(IntPtr L)
        {
            int num;
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            PanelService o = (PanelService) objectTranslator.FastGetCSObj(L, 1);
            try
            {
                string name = LuaDLL.Lua.lua_tostring(L, 2);
                // The Texture2D result is pushed as a Unity object, so Lua receives whatever
                // PanelService returns for this name.
                UnityEngine.Texture2D panelTexture = o.GetPanelTexture(name);
                objectTranslator.Push(L, panelTexture);
                num = 1;
            }
            catch (Exception exception)
            {
                num = LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return num;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_GetPanelUIFont(IntPtr L)
        {
            int num;
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            PanelService o = (PanelService) objectTranslator.FastGetCSObj(L, 1);
            try
            {
                string name = LuaDLL.Lua.lua_tostring(L, 2);
                // Same pattern as GetPanelAtlas, but the result is a UIFont.
                UIFont panelUIFont = o.GetPanelUIFont(name);
                objectTranslator.Push(L, panelUIFont);
                num = 1;
            }
            catch (Exception exception)
            {
                num = LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return num;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_Initialize(IntPtr L)
        {
            int num;
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            PanelService o = (PanelService) objectTranslator.FastGetCSObj(L, 1);
            try
            {
                // Slot 2 must hold an AssetService for the service to initialize against. The
                // success flag from Initialize is returned to Lua.
                AssetService info = (AssetService) objectTranslator.GetObject(L, 2, typeof(AssetService));
                bool flag = o.Initialize(info);
                LuaDLL.Lua.lua_pushboolean(L, flag);
                num = 1;
            }
            catch (Exception exception)
            {
                num = LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return num;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_LoadPanelExtraAsset(IntPtr L)
        {
            int num;
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            PanelService o = (PanelService) objectTranslator.FastGetCSObj(L, 1);
            try
            {
                // All three arguments are read in order before the call. For example, a nil index
                // reads as 0 and a nil path or extension reads as null.
                int panelIndex = LuaDLL.Lua.xlua_tointeger(L, 2);
                string assetPath = LuaDLL.Lua.lua_tostring(L, 3);
                string assetExt = LuaDLL.Lua.lua_tostring(L, 4);
                // LoadPanelExtraAsset returns nothing, so 0 results are reported to Lua.
                o.LoadPanelExtraAsset(panelIndex, assetPath, assetExt);
                num = 0;
            }
            catch (Exception exception)
            {
                num = LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return num;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_ParsePanelConfig(IntPtr L)
        {
            int num;
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            PanelService o = (PanelService) objectTranslator.FastGetCSObj(L, 1);
            try
            {
                // The whole configuration text arrives as one Lua string in slot 2. The integer in
                // slot 3 is passed through as the panel offset.
                string content = LuaDLL.Lua.lua_tostring(L, 2);
                int panelOffset = LuaDLL.Lua.xlua_tointeger(L, 3);
                // The parse result is returned as a boolean, giving Lua a direct success check.
                bool flag = o.ParsePanelConfig(content, panelOffset);
                LuaDLL.Lua.lua_pushboolean(L, flag);
                num = 1;
            }
            catch (Exception exception)
            {
                num = LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return num;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_PopSingleInstance(IntPtr L)
        {
            int num;
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            PanelService o = (PanelService) objectTranslator.FastGetCSObj(L, 1);
            try
            {
                // The panel index in slot 2 goes through the same integer conversion, so a
                // fractional or non-numeric value does not raise here.
                int panelIndex = LuaDLL.Lua.xlua_tointeger(L, 2);
                bool flag = o.PopSingleInstance(panelIndex);
                LuaDLL.Lua.lua_pushboolean(L, flag);
                num = 1;
            }
            catch (Exception exception)
            {
                num = LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return num;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_RemoveEventCallback(IntPtr L)
        {
            int num;
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            PanelService o = (PanelService) objectTranslator.FastGetCSObj(L, 1);
            try
            {
                string panelName = LuaDLL.Lua.lua_tostring(L, 2);
                string eventType = LuaDLL.Lua.lua_tostring(L, 3);
                PanelEventCallbackData.EventDelegate eventCallback = objectTranslator.GetDelegate<PanelEventCallbackData.EventDelegate>(L, 4);
                // Takes the same three arguments as AddEventCallback and returns PanelService's
                // boolean result to Lua.
                bool flag = o.RemoveEventCallback(panelName, eventType, eventCallback);
                LuaDLL.Lua.lua_pushboolean(L, flag);
                num = 1;
            }
            catch (Exception exception)
            {
                num = LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return num;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_SetCloseCallback(IntPtr L)
        {
            int num;
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            PanelService o = (PanelService) objectTranslator.FastGetCSObj(L, 1);
            try
            {
                string panelName = LuaDLL.Lua.lua_tostring(L, 2);
                // Slot 3 becomes the close callback stored for the panel named in slot 2. The call
                // returns nothing to Lua.
                PanelService.PanelCloseCallback callback = objectTranslator.GetDelegate<PanelService.PanelCloseCallback>(L, 3);
                o.SetCloseCallback(panelName, callback);
                num = 0;
            }
            catch (Exception exception)
            {
                num = LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return num;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_SetDisable(IntPtr L)
        {
            int num;
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            PanelService o = (PanelService) objectTranslator.FastGetCSObj(L, 1);
            try
            {
                // Only nil and false disable. service:SetDisable(0) passes true because 0 is
                // truthy in Lua.
                bool disable = LuaDLL.Lua.lua_toboolean(L, 2);
                o.SetDisable(disable);
                num = 0;
            }
            catch (Exception exception)
            {
                num = LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return num;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_SetOpenCallback(IntPtr L)
        {
            int num;
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            PanelService o = (PanelService) objectTranslator.FastGetCSObj(L, 1);
            try
            {
                string panelName = LuaDLL.Lua.lua_tostring(L, 2);
                // Mirrors SetCloseCallback, converting slot 3 into the open-callback delegate type
                // instead.
                PanelService.PanelOpenCallback callback = objectTranslator.GetDelegate<PanelService.PanelOpenCallback>(L, 3);
                o.SetOpenCallback(panelName, callback);
                num = 0;
            }
            catch (Exception exception)
            {
                num = LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return num;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_SetUIRoot(IntPtr L)
        {
            int num;
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            PanelService o = (PanelService) objectTranslator.FastGetCSObj(L, 1);
            try
            {
                // The UI root GameObject comes from slot 2 and is handed to PanelService with
                // nothing returned.
                UnityEngine.GameObject uiRoot = (UnityEngine.GameObject) objectTranslator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                o.SetUIRoot(uiRoot);
                num = 0;
            }
            catch (Exception exception)
            {
                num = LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return num;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_Update(IntPtr L)
        {
            int num;
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            PanelService o = (PanelService) objectTranslator.FastGetCSObj(L, 1);
            try
            {
                // Update takes no arguments, so each call from Lua runs PanelService.Update once
                // and returns no values.
                o.Update();
                num = 0;
            }
            catch (Exception exception)
            {
                num = LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return num;
        }
    }
}
