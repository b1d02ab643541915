/*
 * Exposes PanelInstance to Lua through xLua: a constructor, 21 instance methods and two static
 * child-lookup helpers. __Register must run for a Lua state before Lua code uses the type. It
 * fills an instance method table and a class table with the static callbacks below. Each instance
 * callback finds the ObjectTranslator for the state and reads the target object from stack slot 1.
 * It then converts the remaining slots to C# arguments, calls the method, pushes any result and
 * returns how many values it pushed. Any C# exception is turned into a Lua error instead of
 * escaping into native Lua frames.
 */
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;

using System;
using XLua;
using System.Collections.Generic;


namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Holds only static callbacks, so it keeps no state of its own; all per-state data lives in
    /// the ObjectTranslator looked up from the Lua state pointer.
    /// </summary>
    public class PanelInstanceWrap 
    {
        /// <summary>
        /// Builds the Lua-side metadata for PanelInstance: instance methods between
        /// BeginObjectRegister and EndObjectRegister, then constructor and static members between
        /// BeginClassRegister and EndClassRegister.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
			// A translator belongs to one Lua state, so it is looked up from L rather than cached
			// in a field.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// The 21 equals the number of METHOD_IDX registrations that follow. Keep it matching
			// when a method is added or removed.
			Utils.BeginObjectRegister(typeof(PanelInstance), L, translator, 0, 21, 0, 0, -1);
			
			
			// Each string is the name Lua code uses after the colon, for example
			// panel:SetupCallback(). The C# function bound to it does the argument conversion.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetupCallback", _m_SetupCallback);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetPanelData", _m_GetPanelData);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetPanelObject", _m_GetPanelObject);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetPanelChildObject", _m_GetPanelChildObject);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetPanelWidgetObject", _m_GetPanelWidgetObject);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetPanelItemList", _m_GetPanelItemList);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ClearPanelItem", _m_ClearPanelItem);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetPanelContent", _m_SetPanelContent);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetPanelWidget", _m_SetPanelWidget);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetPanelPerWidget", _m_SetPanelPerWidget);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetPanelAllWidget", _m_SetPanelAllWidget);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetPanelItem", _m_SetPanelItem);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetPanelURL2", _m_SetPanelURL2);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetPanelURL", _m_SetPanelURL);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddEventCallback", _m_AddEventCallback);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RemoveEventCallback", _m_RemoveEventCallback);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RemoveAllCallback", _m_RemoveAllCallback);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "BeforDetroy", _m_BeforDetroy);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetEventCallbackList", _m_GetEventCallbackList);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsDelayDestroy", _m_IsDelayDestroy);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetDelayDestroy", _m_SetDelayDestroy);
			
			
			// Closes the instance registration and passes no extra handlers in the trailing null
			// arguments.
			Utils.EndObjectRegister(typeof(PanelInstance), L, translator, null, null, null, null, null);

		    // __CreateInstance becomes the function run when Lua calls the class itself. The 3
		    // matches the three class-level entries registered below: two functions and one
		    // object.
		    Utils.BeginClassRegister(typeof(PanelInstance), L, __CreateInstance, 3, 0, 0);
			// Static callbacks carry the _xlua_st_ suffix and read their arguments from slot 1,
			// because no instance occupies that slot.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "FindChild", _m_FindChild_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "FindChildByName", _m_FindChildByName_xlua_st_);
			
			// Lets Lua code read PanelInstance.UnderlyingSystemType to get the System.Type object
			// for this class.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(PanelInstance));
			
			
			
			Utils.EndClassRegister(typeof(PanelInstance), L, translator);
        }

        /// <summary>
        /// Marks the method as a callback that native Lua code may invoke, which ahead-of-time
        /// platforms such as IL2CPP need for reverse calls into managed code.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                
                // When Lua calls the class as PanelInstance(mgr, data, obj), slot 1 holds the
                // class table and the three arguments sit in slots 2 to 4, so the stack top must
                // be exactly 4. Each slot must also be assignable to PanelService, PanelData and
                // GameObject in that order.
                if(LuaAPI.lua_gettop(L) == 4 && translator.Assignable<PanelService>(L, 2) && translator.Assignable<PanelData>(L, 3) && translator.Assignable<UnityEngine.GameObject>(L, 4))
                {
                    PanelService _mgr = (PanelService)translator.GetObject(L, 2, typeof(PanelService));
                    PanelData _data = (PanelData)translator.GetObject(L, 3, typeof(PanelData));
                    UnityEngine.GameObject _obj = (UnityEngine.GameObject)translator.GetObject(L, 4, typeof(UnityEngine.GameObject));
                    
                    // The new object is pushed as userdata and the 1 tells Lua that one value was
                    // returned.
                    var gen_ret = new PanelInstance(_mgr, _data, _obj);
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                // The exception text, including its stack trace from ToString, goes into the Lua
                // error message so the failing C# call can be traced from Lua.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when the count or types do not match. For example, PanelInstance(mgr, data)
            // gives a stack top of 3, so the test above fails and this error is raised.
            return LuaAPI.luaL_error(L, "invalid arguments to PanelInstance constructor!");
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetupCallback(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // Slot 1 must hold the PanelInstance, which is why Lua has to call these methods with
            // colon syntax such as panel:SetupCallback() rather than with a dot.
            PanelInstance gen_to_be_invoked = (PanelInstance)translator.FastGetCSObj(L, 1);
            try {
                
                    {
                        
                        // SetupCallback returns nothing, so the wrapper returns 0 and Lua receives
                        // no values.
                        gen_to_be_invoked.SetupCallback(  );
                        
                        
                        
                        
                        return 0;
                    }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetPanelData(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            PanelInstance gen_to_be_invoked = (PanelInstance)translator.FastGetCSObj(L, 1);
            try {
                
                    {
                        
                        // The PanelData is pushed through the translator, which gives Lua a
                        // userdata for it rather than a copy of its fields.
                        PanelData gen_ret = gen_to_be_invoked.GetPanelData(  );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    // Returning 1 tells Lua that exactly the one value pushed above is the result.
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetPanelObject(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            PanelInstance gen_to_be_invoked = (PanelInstance)translator.FastGetCSObj(L, 1);
            try {
                
                    {
                        
                        // The GameObject result is handed to Lua by the translator in the same way
                        // as any other Unity object.
                        UnityEngine.GameObject gen_ret = gen_to_be_invoked.GetPanelObject(  );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetPanelChildObject(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            PanelInstance gen_to_be_invoked = (PanelInstance)translator.FastGetCSObj(L, 1);
            try {
                
                    {
                        // lua_tostring accepts a string or a number, which it turns into its
                        // string form. Any other value, including a missing argument, yields null,
                        // and that null is passed on to GetPanelChildObject unchanged.
                        string _strPath = LuaAPI.lua_tostring(L, 2);
                        
                        // The path string is passed through untouched; how it is resolved is up to
                        // GetPanelChildObject.
                        UnityEngine.GameObject gen_ret = gen_to_be_invoked.GetPanelChildObject( _strPath );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetPanelWidgetObject(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            PanelInstance gen_to_be_invoked = (PanelInstance)translator.FastGetCSObj(L, 1);
            try {
                
                    {
                        // xlua_tointeger reads slot 2 as an integer without first checking its Lua
                        // type, unlike the overloaded methods further down.
                        int _iIndex = LuaAPI.xlua_tointeger(L, 2);
                        
                        // A Transform, not a GameObject, comes back here, so Lua receives the
                        // component.
                        UnityEngine.Transform gen_ret = gen_to_be_invoked.GetPanelWidgetObject( _iIndex );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetPanelItemList(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            PanelInstance gen_to_be_invoked = (PanelInstance)translator.FastGetCSObj(L, 1);
            // The count includes the instance in slot 1, so one Lua argument gives 2 and no
            // arguments give 1.
            int gen_param_count = LuaAPI.lua_gettop(L);
            try {
                
                // Chooses the index overload only when exactly one extra argument is present and
                // it is a Lua number. For example, panel:GetPanelItemList(3) gives a count of 2
                // with a number in slot 2, so _bgindex becomes 3.
                if(gen_param_count == 2&& (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER))
                {
                    int _bgindex = LuaAPI.xlua_tointeger(L, 2);
                    
                        
                        // The returned List<GameObject> is pushed through the translator as a
                        // single value.
                        List<UnityEngine.GameObject> gen_ret = gen_to_be_invoked.GetPanelItemList( _bgindex );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // A bare panel:GetPanelItemList() leaves only the instance on the stack and
                // selects the parameterless overload.
                if(gen_param_count == 1) 
                {
                    
                        
                        List<UnityEngine.GameObject> gen_ret = gen_to_be_invoked.GetPanelItemList( );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
            // Any other shape ends here, such as panel:GetPanelItemList("3"), where slot 2 holds a
            // string rather than a number, or a call with two arguments.
            return LuaAPI.luaL_error(L, "invalid arguments to PanelInstance.GetPanelItemList!");
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ClearPanelItem(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            PanelInstance gen_to_be_invoked = (PanelInstance)translator.FastGetCSObj(L, 1);
            int gen_param_count = LuaAPI.lua_gettop(L);
            try {
                
                // The three-slot form is tested before the two-slot form. Each branch checks the
                // exact stack top, so the order only affects which test runs first. Slot 2 must be
                // a real boolean and slot 3 a number.
                if(gen_param_count == 3&& (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TBOOLEAN) && (LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER))
                {
                    // The boolean is read only after its type was checked, so nil or a number in
                    // slot 2 never reaches this point.
                    bool _bDestroy = LuaAPI.lua_toboolean(L, 2);
                    int _bindex = LuaAPI.xlua_tointeger(L, 3);
                    
                    // For example, panel:ClearPanelItem(true, 2) calls the two-argument overload
                    // with _bDestroy true and _bindex 2.
                    gen_to_be_invoked.ClearPanelItem( _bDestroy, _bindex );
                    
                    
                    
                    return 0;
                }
                // panel:ClearPanelItem(false) has a stack top of 2 and a boolean in slot 2, so it
                // takes the one-argument overload.
                if(gen_param_count == 2&& (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TBOOLEAN)) 
                {
                    bool _bDestroy = LuaAPI.lua_toboolean(L, 2);
                    
                    gen_to_be_invoked.ClearPanelItem( _bDestroy );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
            // A call such as panel:ClearPanelItem(nil) or panel:ClearPanelItem() fails both tests
            // and raises this error.
            return LuaAPI.luaL_error(L, "invalid arguments to PanelInstance.ClearPanelItem!");
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetPanelContent(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            PanelInstance gen_to_be_invoked = (PanelInstance)translator.FastGetCSObj(L, 1);
            try {
                
                    
                        // GetParams gathers every stack value from slot 2 to the top into one
                        // object array. This lets Lua pass any number of values, and the array is
                        // empty when nothing follows the instance.
                        object[] _tempNums = translator.GetParams<object>(L, 2);
                        
                        // No argument count is checked, so every call shape reaches
                        // SetPanelContent with whatever array was built.
                        gen_to_be_invoked.SetPanelContent( _tempNums );
                        
                        
                        
                        return 0;
                    
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetPanelWidget(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            PanelInstance gen_to_be_invoked = (PanelInstance)translator.FastGetCSObj(L, 1);
            try {
                
                    // Slot 2 is converted to a LuaTable reference. Slot 3 is taken as a plain
                    // object, so any Lua value the translator can convert is accepted there.
                    LuaTable _t = (LuaTable)translator.GetObject(L, 2, typeof(LuaTable));
					object _temp = translator.GetObject(L, 3, typeof(object));
                    
                        
                        // Both converted values go to SetPanelWidget as they are, and nothing is
                        // returned to Lua.
                        gen_to_be_invoked.SetPanelWidget( _t, _temp );
                        
                        
                        
                        return 0;
                    
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetPanelPerWidget(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            PanelInstance gen_to_be_invoked = (PanelInstance)translator.FastGetCSObj(L, 1);
            try {
                
                    // The widget index comes first in slot 2. The variable-length argument list
                    // then starts at slot 3, so panel:SetPanelPerWidget(1, a, b) gives _iIndex 1
                    // and an array holding a and b.
                    int _iIndex = LuaAPI.xlua_tointeger(L, 2);
                    object[] _args = translator.GetParams<object>(L, 3);
                    
                        
                        // No result is pushed, so the Lua call yields nothing.
                        gen_to_be_invoked.SetPanelPerWidget( _iIndex, _args );
                        
                        
                        
                        return 0;
                    
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetPanelAllWidget(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            PanelInstance gen_to_be_invoked = (PanelInstance)translator.FastGetCSObj(L, 1);
            try {
                
                    
                        // All values after the instance become the array, so
                        // panel:SetPanelAllWidget() passes an empty array.
                        object[] _temps = translator.GetParams<object>(L, 2);
                        
                        gen_to_be_invoked.SetPanelAllWidget( _temps );
                        
                        
                        
                        return 0;
                    
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetPanelItem(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            PanelInstance gen_to_be_invoked = (PanelInstance)translator.FastGetCSObj(L, 1);
            try {
                
                    // The fixed arguments occupy slots 2 to 4 and the variable-length tail starts
                    // at slot 5. Slot 3 uses Lua truthiness, so leaving it out reads as false.
                    int _bindex = LuaAPI.xlua_tointeger(L, 2);
                    bool _bClear = LuaAPI.lua_toboolean(L, 3);
                    // Slot 4 must be something the translator can convert to a LuaTable array,
                    // such as a Lua sequence of tables.
                    LuaTable[] _ts = (LuaTable[])translator.GetObject(L, 4, typeof(LuaTable[]));
                    // For example, panel:SetPanelItem(0, true, items, x, y) passes index 0, clear
                    // true, the converted items array and {x, y} as the trailing array.
                    object[] _temp = translator.GetParams<object>(L, 5);
                    
                        
                        gen_to_be_invoked.SetPanelItem( _bindex, _bClear, _ts, _temp );
                        
                        
                        
                        return 0;
                    
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetPanelURL2(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            PanelInstance gen_to_be_invoked = (PanelInstance)translator.FastGetCSObj(L, 1);
            try {
                
                    // The URL string is read from slot 2 and the id array is converted from slot
                    // 3, with the rest of the stack from slot 4 collected as extra arguments.
                    string _url = LuaAPI.lua_tostring(L, 2);
                    int[] _id = (int[])translator.GetObject(L, 3, typeof(int[]));
                    object[] _temp = translator.GetParams<object>(L, 4);
                    
                        
                        // The three values are passed in the same order Lua supplied them.
                        gen_to_be_invoked.SetPanelURL2( _url, _id, _temp );
                        
                        
                        
                        return 0;
                    
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetPanelURL(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            PanelInstance gen_to_be_invoked = (PanelInstance)translator.FastGetCSObj(L, 1);
            try {
                
                    
                        // Every value after the instance is passed as the array, in the same way
                        // as SetPanelContent.
                        object[] _temp = translator.GetParams<object>(L, 2);
                        
                        gen_to_be_invoked.SetPanelURL( _temp );
                        
                        
                        
                        return 0;
                    
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_AddEventCallback(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            PanelInstance gen_to_be_invoked = (PanelInstance)translator.FastGetCSObj(L, 1);
            try {
                
                    // Slot 2 names the event and slot 3 is turned into a
                    // PanelEventCallbackData.EventDelegate by the translator, typically from a Lua
                    // function.
                    string _event = LuaAPI.lua_tostring(L, 2);
                    PanelEventCallbackData.EventDelegate _delegate = translator.GetDelegate<PanelEventCallbackData.EventDelegate>(L, 3);
                    
                        
                        // The boolean result is pushed directly with lua_pushboolean, since a bool
                        // needs no translator object.
                        bool gen_ret = gen_to_be_invoked.AddEventCallback( _event, _delegate );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                        
                        
                        
                        return 1;
                    
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_RemoveEventCallback(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            PanelInstance gen_to_be_invoked = (PanelInstance)translator.FastGetCSObj(L, 1);
            try {
                
                    // Arguments are read the same way as in AddEventCallback, so the event name
                    // and delegate must use the same slots.
                    string _event = LuaAPI.lua_tostring(L, 2);
                    PanelEventCallbackData.EventDelegate _delegate = translator.GetDelegate<PanelEventCallbackData.EventDelegate>(L, 3);
                    
                        
                        // The boolean result reaches Lua as a plain true or false.
                        bool gen_ret = gen_to_be_invoked.RemoveEventCallback( _event, _delegate );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                        
                        
                        
                        return 1;
                    
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_RemoveAllCallback(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            PanelInstance gen_to_be_invoked = (PanelInstance)translator.FastGetCSObj(L, 1);
            try {
                
                    // Takes no arguments beyond the instance and returns nothing to Lua.
                    gen_to_be_invoked.RemoveAllCallback(  );
                    
                    
                    
                    return 0;
                    
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_BeforDetroy(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            PanelInstance gen_to_be_invoked = (PanelInstance)translator.FastGetCSObj(L, 1);
            try {
                
                    // Exposed to Lua under the same spelling, BeforDetroy, so Lua code must use
                    // that exact name.
                    gen_to_be_invoked.BeforDetroy(  );
                    
                    
                    
                    return 0;
                    
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetEventCallbackList(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            PanelInstance gen_to_be_invoked = (PanelInstance)translator.FastGetCSObj(L, 1);
            try {
                
                    {
                        
                        // The List<string> is pushed as one object, not converted into a Lua table
                        // by this wrapper.
                        List<string> gen_ret = gen_to_be_invoked.GetEventCallbackList(  );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_IsDelayDestroy(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            PanelInstance gen_to_be_invoked = (PanelInstance)translator.FastGetCSObj(L, 1);
            try {
                
                    {
                        
                        // Pushed as a native Lua boolean.
                        bool gen_ret = gen_to_be_invoked.IsDelayDestroy(  );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetDelayDestroy(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            PanelInstance gen_to_be_invoked = (PanelInstance)translator.FastGetCSObj(L, 1);
            try {
                
                    // lua_toboolean follows Lua truthiness: nil and false give false and every
                    // other value gives true. So panel:SetDelayDestroy() with no argument passes
                    // false, and panel:SetDelayDestroy(0) passes true.
                    bool _b = LuaAPI.lua_toboolean(L, 2);
                    
                    gen_to_be_invoked.SetDelayDestroy( _b );
                    
                    
                    
                    return 0;
                    
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_FindChild_xlua_st_(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
                // With no instance on the stack, the parent Transform is read from slot 1 and the
                // name from slot 2. A call looks like PanelInstance.FindChild(parent, "name").
                UnityEngine.Transform _parent = (UnityEngine.Transform)translator.GetObject(L, 1, typeof(UnityEngine.Transform));
                string _go = LuaAPI.lua_tostring(L, 2);
                
                    // The Transform result is pushed as one value, whatever FindChild returns.
                    UnityEngine.Transform gen_ret = PanelInstance.FindChild( _parent, _go );
                    translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_FindChildByName_xlua_st_(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
                // Uses the same slot layout as FindChild: the parent Transform in slot 1 and a
                // string, or a number converted to a string, in slot 2.
                UnityEngine.Transform _parent = (UnityEngine.Transform)translator.GetObject(L, 1, typeof(UnityEngine.Transform));
                string _go = LuaAPI.lua_tostring(L, 2);
                
                    // The result of the static FindChildByName is pushed through the translator as
                    // the single return value.
                    UnityEngine.Transform gen_ret = PanelInstance.FindChildByName( _parent, _go );
                    translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
    }
}
