/*
 * Binds NSDKService into xLua so Lua scripts can call it. __Register fills an object table with
 * five instance methods and a class table with thirty-three static functions, an
 * UnderlyingSystemType entry and one static boolean property. Every callback follows the same
 * path: it reads its arguments from the Lua stack by index, converts them to C# values, calls the
 * matching NSDKService member, pushes any result and returns how many values it pushed. Callbacks
 * that front several overloads read the stack size first and test each slot's Lua type, trying the
 * longest signature first; when no shape matches, they raise an argument error. Exceptions thrown
 * inside a callback's try block become Lua errors whose text starts with "c# exception:".
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua.CSObjectWrap {
    using Utils = XLua.Utils;
    /// <summary>
    /// Keeps no state of its own: the empty constructor does nothing, and all behaviour lives in
    /// the static callbacks that __Register installs into a Lua state.
    /// </summary>
    public class NSDKServiceWrap 
    {
        
        public NSDKServiceWrap()
        {
        }
        
        /// <summary>
        /// Runs once per Lua state before scripts touch NSDKService. Object members are registered
        /// between BeginObjectRegister and EndObjectRegister, then class members between
        /// BeginClassRegister and EndClassRegister. Entries placed outside their begin/end pair
        /// would not belong to the table being built.
        /// </summary>
        public static void __Register(System.IntPtr L) 
        {
            // Finds the translator tied to this Lua state. Both registration phases receive it, so
            // the object and class tables are built against the same state.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // The counts 0, 5, 0, 0 match this object table: no meta entries, the five METHOD_IDX
            // methods below, and no instance getters or setters. The counts must change with the
            // list if a method is added or removed.
            Utils.BeginObjectRegister(typeof(NSDKService), L, translator, 0, 5, 0, 0, -1);
            
            // Each METHOD_IDX entry becomes a method on NSDKService objects in Lua. The quoted
            // string is the exact name scripts call, so editing it changes the Lua-facing API.
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Initalize", _m_Initalize);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitPlugin", _m_InitPlugin);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Destroy", _m_Destroy);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "FormatEventString", _m_FormatEventString);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitAdapterAfterLogin", _m_InitAdapterAfterLogin);
            
			
			// Closes the object table. Every extra handler argument is null, so the five
			// registered methods are the only instance members offered.
			Utils.EndObjectRegister(typeof(NSDKService), L, translator, null, null,
			    null, null, null);

			// Opens the class table with __CreateInstance as the constructor callback. The 34 is
			// the class-field count: the 33 CLS_IDX functions registered below plus the
			// UnderlyingSystemType object. The trailing 1, 1 are the single static getter and
			// single static setter for m_IsSetLogin.
			Utils.BeginClassRegister(typeof(NSDKService), L, __CreateInstance, 34, 1, 1);
			// Get hands back an NSDKService object. Every other CLS_IDX entry below wraps a static
			// NSDKService member and is called without an object.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "Get", _m_Get_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "InitHallAdapter", _m_InitHallAdapter_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "FinalHallAdapter", _m_FinalHallAdapter_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SetLoginOutState", _m_SetLoginOutState_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SendGameMessage", _m_SendGameMessage_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetAppScenes", _m_GetAppScenes_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "QuickEnter", _m_QuickEnter_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "EnterNormalTable", _m_EnterNormalTable_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "EnterUnusualTable", _m_EnterUnusualTable_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "LeaveTable", _m_LeaveTable_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ApplyTable", _m_ApplyTable_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "EnterApplyTable", _m_EnterApplyTable_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetTableInfo", _m_GetTableInfo_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "QueryPlayerInfo", _m_QueryPlayerInfo_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SendFriendGameMessage", _m_SendFriendGameMessage_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "QuerySignup", _m_QuerySignup_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "Signup", _m_Signup_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "TableReady", _m_TableReady_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SetNSDKDir", _m_SetNSDKDir_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SetLoginInfo", _m_SetLoginInfo_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "QueryNoticeInfo", _m_QueryNoticeInfo_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "TransmitServerMessage", _m_TransmitServerMessage_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetLastScene", _m_GetLastScene_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SetNSDKConfig", _m_SetNSDKConfig_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "Reconnect", _m_Reconnect_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SetOpenLoginInfo", _m_SetOpenLoginInfo_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ClickTlogReport", _m_ClickTlogReport_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "CheckPointTlogReport", _m_CheckPointTlogReport_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ServerRequestFailedReport", _m_ServerRequestFailedReport_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetTableInfoWrap", _m_GetTableInfoWrap_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetTableInfoWrapV2", _m_GetTableInfoWrapV2_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "OnGetGameMessage", _m_OnGetGameMessage_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetNSDKUin", _m_GetNSDKUin_xlua_st_);
            
			// Puts the System.Type for NSDKService itself into the class table, alongside the
			// functions, under the name UnderlyingSystemType.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(NSDKService));
			
			
			// The getter and setter share the name m_IsSetLogin, so a Lua read and a Lua
			// assignment on the class both reach the same static field.
			Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "m_IsSetLogin", _g_get_m_IsSetLogin);
            
			Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "m_IsSetLogin", _s_set_m_IsSetLogin);
            
			
			// Completes the class table. It comes after all CLS_IDX, getter and setter
			// registrations so they are counted in the table it finishes.
			Utils.EndClassRegister(typeof(NSDKService), L, translator);
        }
        
        /// <summary>
        /// Constructor callback run when Lua calls the NSDKService class. Only a stack holding
        /// exactly one value leads to construction; any other count skips the branch and ends at
        /// the argument error. The new object is pushed through the translator, and 1 tells Lua one
        /// result is returned.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int __CreateInstance(System.IntPtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                if(XLua.LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    
                    NSDKService __cl_gen_ret = new NSDKService();
                    // The translator wraps the C# object so Lua receives a handle to it rather
                    // than a copy of its fields.
                    translator.Push(L, __cl_gen_ret);
                    
                    return 1;
                }
                
            }
            catch(System.Exception __gen_e) {
                // An exception thrown by the NSDKService constructor is reported to Lua with the
                // "c# exception:" prefix followed by the exception's text.
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
            // Reached only when the stack size differs from one, because the branch above returns
            // on every successful path.
            return XLua.LuaDLL.Lua.luaL_error(L, "invalid arguments to NSDKService constructor!");
        }
        
        /// <summary>
        /// Returns the object from NSDKService.Get() to Lua through the translator. No stack slots
        /// are read, so any arguments a script passes are ignored.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_Get_xlua_st_(System.IntPtr L)
        {
            
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
                
                    
                        NSDKService __cl_gen_ret = NSDKService.Get(  );
                        translator.Push(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                
            } catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Passes stack slot 1 to InitHallAdapter as a raw pointer. In the Lua C API,
        /// lua_touserdata yields the block address for a full userdata, the pointer for a light
        /// userdata and null for any other value. The int status comes back as a Lua integer.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_InitHallAdapter_xlua_st_(System.IntPtr L)
        {
            try {
                
            
                {
                    System.IntPtr _param = (System.IntPtr)XLua.LuaDLL.Lua.lua_touserdata( L, 1 );
                    
                    // This callback neither allocates nor frees the memory behind the pointer; it
                    // only forwards the address.
                    int __cl_gen_ret = NSDKService.InitHallAdapter( _param );
                    XLua.LuaDLL.Lua.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Takes no arguments and returns FinalHallAdapter's int result to Lua as an integer.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_FinalHallAdapter_xlua_st_(System.IntPtr L)
        {
            try {
                
            
                {
                    
                    int __cl_gen_ret = NSDKService.FinalHallAdapter(  );
                    XLua.LuaDLL.Lua.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Returns 0 because SetLoginOutState produces no value, so the Lua call yields nothing.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_SetLoginOutState_xlua_st_(System.IntPtr L)
        {
            try {
                
            
                {
                    
                    NSDKService.SetLoginOutState(  );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Chooses among three SendGameMessage overloads by argument count: 4, 3 or 2. Slots 1 and
        /// 4 must be a string or nil, and slots 2 and 3 must be Lua numbers. For example,
        /// SendGameMessage("payload", 7, 2) has three values. It fails the count-4 test, matches
        /// the second branch and calls the three-argument overload.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_SendGameMessage_xlua_st_(System.IntPtr L)
        {
            try {
                // The stack size is read once and compared in each branch, so the branch order
                // decides which overload wins when a shape could fit.
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                // lua_type reports the stored type. A number in slot 1 therefore fails the string
                // test even though Lua could convert it. Nil is accepted in the message and
                // trace-id slots.
                if(__gen_param_count == 4&& (XLua.LuaDLL.Lua.lua_isnil(L, 1) || XLua.LuaDLL.Lua.lua_type(L, 1) == LuaTypes.LUA_TSTRING)&& XLua.LuaDLL.Lua.lua_type(L, 2) == LuaTypes.LUA_TNUMBER&& XLua.LuaDLL.Lua.lua_type(L, 3) == LuaTypes.LUA_TNUMBER&& (XLua.LuaDLL.Lua.lua_isnil(L, 4) || XLua.LuaDLL.Lua.lua_type(L, 4) == LuaTypes.LUA_TSTRING)) 
                {
                    // Message and trace id are read as byte arrays rather than C# strings, so
                    // their bytes are passed on without text decoding.
                    byte[] _msg = LuaAPI.lua_tobytes(L, 1);
                    // xlua_tointeger narrows the Lua numbers in slots 2 and 3 to C# ints for cmd
                    // and gametype.
                    int _cmd = LuaAPI.xlua_tointeger(L, 2);
                    int _gametype = LuaAPI.xlua_tointeger(L, 3);
                    byte[] _traceid = LuaAPI.lua_tobytes(L, 4);
                    int __cl_gen_ret = NSDKService.SendGameMessage( _msg, _cmd, _gametype, _traceid );
                    XLua.LuaDLL.Lua.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                // Same checks as the four-value branch without the trace slot. It is reached only
                // when the count is not 4 or a four-value check failed.
                if(__gen_param_count == 3&& (XLua.LuaDLL.Lua.lua_isnil(L, 1) || XLua.LuaDLL.Lua.lua_type(L, 1) == LuaTypes.LUA_TSTRING)&& XLua.LuaDLL.Lua.lua_type(L, 2) == LuaTypes.LUA_TNUMBER&& XLua.LuaDLL.Lua.lua_type(L, 3) == LuaTypes.LUA_TNUMBER) 
                {
                    byte[] _msg = LuaAPI.lua_tobytes(L, 1);
                    int _cmd = LuaAPI.xlua_tointeger(L, 2);
                    int _gametype = LuaAPI.xlua_tointeger(L, 3);
                    
                    int __cl_gen_ret = NSDKService.SendGameMessage( _msg, _cmd, _gametype );
                    XLua.LuaDLL.Lua.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                // Two-value form: message bytes and cmd only. It calls the shortest
                // SendGameMessage overload.
                if(__gen_param_count == 2&& (XLua.LuaDLL.Lua.lua_isnil(L, 1) || XLua.LuaDLL.Lua.lua_type(L, 1) == LuaTypes.LUA_TSTRING)&& XLua.LuaDLL.Lua.lua_type(L, 2) == LuaTypes.LUA_TNUMBER) 
                {
                    byte[] _msg = LuaAPI.lua_tobytes(L, 1);
                    int _cmd = LuaAPI.xlua_tointeger(L, 2);
                    
                    int __cl_gen_ret = NSDKService.SendGameMessage( _msg, _cmd );
                    XLua.LuaDLL.Lua.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
            // Reached when the count is not 2, 3 or 4, or when a slot has the wrong type. For
            // example, a table in slot 1 or a string in slot 2 fails every branch.
            return XLua.LuaDLL.Lua.luaL_error(L, "invalid arguments to NSDKService.SendGameMessage!");
            
        }
        
        /// <summary>
        /// Reads nothing from the stack and pushes GetAppScenes' int result as a Lua integer.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GetAppScenes_xlua_st_(System.IntPtr L)
        {
            try {
                
            
                {
                    
                    int __cl_gen_ret = NSDKService.GetAppScenes(  );
                    XLua.LuaDLL.Lua.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// QuickEnter has one overload, so no count or type test is made. Slot 1 is converted
        /// straight to an int game type, and the int result is pushed.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_QuickEnter_xlua_st_(System.IntPtr L)
        {
            try {
                
            
                {
                    int _gameType = LuaAPI.xlua_tointeger( L, 1 );
                    
                    int __cl_gen_ret = NSDKService.QuickEnter( _gameType );
                    XLua.LuaDLL.Lua.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// The order of the stack reads fixes the Lua argument order: game type in slot 1, then
        /// commonInfo and enterInfo as byte arrays in slots 2 and 3. The int result is pushed back.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_EnterNormalTable_xlua_st_(System.IntPtr L)
        {
            try {
                
            
                {
                    int _gameType = LuaAPI.xlua_tointeger( L, 1 );
                    byte[] _commonInfo = LuaAPI.lua_tobytes( L, 2 );
                    byte[] _enterInfo = LuaAPI.lua_tobytes( L, 3 );
                    
                    int __cl_gen_ret = NSDKService.EnterNormalTable( _gameType, _commonInfo, _enterInfo );
                    XLua.LuaDLL.Lua.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Same layout as EnterNormalTable, plus a fourth slot read as bytes for specificEnterInfo.
        /// All four values go to EnterUnusualTable in stack order.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_EnterUnusualTable_xlua_st_(System.IntPtr L)
        {
            try {
                
            
                {
                    int _gameType = LuaAPI.xlua_tointeger( L, 1 );
                    byte[] _commonInfo = LuaAPI.lua_tobytes( L, 2 );
                    byte[] _enterInfo = LuaAPI.lua_tobytes( L, 3 );
                    byte[] _specificEnterInfo = LuaAPI.lua_tobytes( L, 4 );
                    
                    int __cl_gen_ret = NSDKService.EnterUnusualTable( _gameType, _commonInfo, _enterInfo, _specificEnterInfo );
                    XLua.LuaDLL.Lua.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Takes no arguments and returns LeaveTable's int result as a Lua integer.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_LeaveTable_xlua_st_(System.IntPtr L)
        {
            try {
                
            
                {
                    
                    int __cl_gen_ret = NSDKService.LeaveTable(  );
                    XLua.LuaDLL.Lua.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Reads slot 1 as the enterInfo byte array and returns ApplyTable's int result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_ApplyTable_xlua_st_(System.IntPtr L)
        {
            try {
                
            
                {
                    byte[] _enterInfo = LuaAPI.lua_tobytes( L, 1 );
                    
                    int __cl_gen_ret = NSDKService.ApplyTable( _enterInfo );
                    XLua.LuaDLL.Lua.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Same single byte-array argument as ApplyTable, but forwarded to EnterApplyTable. Its int
        /// result is pushed.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_EnterApplyTable_xlua_st_(System.IntPtr L)
        {
            try {
                
            
                {
                    byte[] _enterInfo = LuaAPI.lua_tobytes( L, 1 );
                    
                    int __cl_gen_ret = NSDKService.EnterApplyTable( _enterInfo );
                    XLua.LuaDLL.Lua.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Mixes three conversions in one call: slot 1 as table-id bytes, slot 2 as a raw pointer
        /// taken from a userdata (null for any non-userdata value) and slot 3 as an int table
        /// state. GetTableInfo receives them in that order, and its int result is pushed.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GetTableInfo_xlua_st_(System.IntPtr L)
        {
            try {
                
            
                {
                    byte[] _tableId = LuaAPI.lua_tobytes( L, 1 );
                    // The pointer is forwarded as is. Whatever GetTableInfo does with the memory
                    // it points to happens inside NSDKService, not here.
                    System.IntPtr _tableInfo = (System.IntPtr)XLua.LuaDLL.Lua.lua_touserdata( L, 2 );
                    int _tableState = LuaAPI.xlua_tointeger( L, 3 );
                    
                    int __cl_gen_ret = NSDKService.GetTableInfo( _tableId, _tableInfo, _tableState );
                    XLua.LuaDLL.Lua.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Two QueryPlayerInfo overloads are chosen by count: three values (message, cmd, trace id)
        /// or two (message, cmd). With three values and a number in slot 3, the first branch fails
        /// its string-or-nil test. The second branch needs a count of 2, so the call ends in the
        /// argument error.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_QueryPlayerInfo_xlua_st_(System.IntPtr L)
        {
            try {
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                if(__gen_param_count == 3&& (XLua.LuaDLL.Lua.lua_isnil(L, 1) || XLua.LuaDLL.Lua.lua_type(L, 1) == LuaTypes.LUA_TSTRING)&& XLua.LuaDLL.Lua.lua_type(L, 2) == LuaTypes.LUA_TNUMBER&& (XLua.LuaDLL.Lua.lua_isnil(L, 3) || XLua.LuaDLL.Lua.lua_type(L, 3) == LuaTypes.LUA_TSTRING)) 
                {
                    // Both the message and the trace id are read as byte arrays, matching the byte
                    // overload the three-value form calls.
                    byte[] _msg = LuaAPI.lua_tobytes(L, 1);
                    int _cmd = LuaAPI.xlua_tointeger(L, 2);
                    byte[] _traceid = LuaAPI.lua_tobytes(L, 3);
                    int __cl_gen_ret = NSDKService.QueryPlayerInfo( _msg, _cmd, _traceid );
                    XLua.LuaDLL.Lua.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                if(__gen_param_count == 2&& (XLua.LuaDLL.Lua.lua_isnil(L, 1) || XLua.LuaDLL.Lua.lua_type(L, 1) == LuaTypes.LUA_TSTRING)&& XLua.LuaDLL.Lua.lua_type(L, 2) == LuaTypes.LUA_TNUMBER) 
                {
                    byte[] _msg = LuaAPI.lua_tobytes(L, 1);
                    int _cmd = LuaAPI.xlua_tointeger(L, 2);
                    
                    int __cl_gen_ret = NSDKService.QueryPlayerInfo( _msg, _cmd );
                    XLua.LuaDLL.Lua.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
            // Reached for any count other than 2 or 3, or when a slot fails its type test.
            return XLua.LuaDLL.Lua.luaL_error(L, "invalid arguments to NSDKService.QueryPlayerInfo!");
            
        }
        
        /// <summary>
        /// Single shape: message bytes in slot 1 and an int cmd in slot 2. Unlike SendGameMessage,
        /// there is no trace id or game type, and no count check.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_SendFriendGameMessage_xlua_st_(System.IntPtr L)
        {
            try {
                
            
                {
                    byte[] _msg = LuaAPI.lua_tobytes( L, 1 );
                    int _cmd = LuaAPI.xlua_tointeger( L, 2 );
                    
                    int __cl_gen_ret = NSDKService.SendFriendGameMessage( _msg, _cmd );
                    XLua.LuaDLL.Lua.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Same dispatch as QueryPlayerInfo. Three values call the overload with a trace id; two
        /// values call message and cmd only. Anything else raises the QuerySignup argument error.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_QuerySignup_xlua_st_(System.IntPtr L)
        {
            try {
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                if(__gen_param_count == 3&& (XLua.LuaDLL.Lua.lua_isnil(L, 1) || XLua.LuaDLL.Lua.lua_type(L, 1) == LuaTypes.LUA_TSTRING)&& XLua.LuaDLL.Lua.lua_type(L, 2) == LuaTypes.LUA_TNUMBER&& (XLua.LuaDLL.Lua.lua_isnil(L, 3) || XLua.LuaDLL.Lua.lua_type(L, 3) == LuaTypes.LUA_TSTRING)) 
                {
                    byte[] _msg = LuaAPI.lua_tobytes(L, 1);
                    int _cmd = LuaAPI.xlua_tointeger(L, 2);
                    byte[] _traceid = LuaAPI.lua_tobytes(L, 3);
                    int __cl_gen_ret = NSDKService.QuerySignup( _msg, _cmd, _traceid );
                    XLua.LuaDLL.Lua.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                if(__gen_param_count == 2&& (XLua.LuaDLL.Lua.lua_isnil(L, 1) || XLua.LuaDLL.Lua.lua_type(L, 1) == LuaTypes.LUA_TSTRING)&& XLua.LuaDLL.Lua.lua_type(L, 2) == LuaTypes.LUA_TNUMBER) 
                {
                    byte[] _msg = LuaAPI.lua_tobytes(L, 1);
                    int _cmd = LuaAPI.xlua_tointeger(L, 2);
                    
                    int __cl_gen_ret = NSDKService.QuerySignup( _msg, _cmd );
                    XLua.LuaDLL.Lua.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
            // Reached when neither the three-value nor the two-value shape matched.
            return XLua.LuaDLL.Lua.luaL_error(L, "invalid arguments to NSDKService.QuerySignup!");
            
        }
        
        /// <summary>
        /// Reads message bytes and an int cmd from slots 1 and 2 with no overload test, and returns
        /// Signup's int result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_Signup_xlua_st_(System.IntPtr L)
        {
            try {
                
            
                {
                    byte[] _msg = LuaAPI.lua_tobytes( L, 1 );
                    int _cmd = LuaAPI.xlua_tointeger( L, 2 );
                    
                    int __cl_gen_ret = NSDKService.Signup( _msg, _cmd );
                    XLua.LuaDLL.Lua.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Reads slot 1 as an int table state, forwards it to TableReady and pushes the int result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_TableReady_xlua_st_(System.IntPtr L)
        {
            try {
                
            
                {
                    int _tableState = LuaAPI.xlua_tointeger( L, 1 );
                    
                    int __cl_gen_ret = NSDKService.TableReady( _tableState );
                    XLua.LuaDLL.Lua.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// The size in slot 2 comes from the caller as given; it is not computed from the byte
        /// array. Lua passes both the directory bytes and a length, for example a three-byte string
        /// with 3. This callback does not compare the two before calling SetNSDKDir.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_SetNSDKDir_xlua_st_(System.IntPtr L)
        {
            try {
                
            
                {
                    byte[] _nsdkDir = LuaAPI.lua_tobytes( L, 1 );
                    int _nsdkDirSize = LuaAPI.xlua_tointeger( L, 2 );
                    
                    int __cl_gen_ret = NSDKService.SetNSDKDir( _nsdkDir, _nsdkDirSize );
                    XLua.LuaDLL.Lua.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Same pairing as SetNSDKDir: login-info bytes in slot 1 and a caller-supplied size in
        /// slot 2, both forwarded unchanged to SetLoginInfo.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_SetLoginInfo_xlua_st_(System.IntPtr L)
        {
            try {
                
            
                {
                    byte[] _loginInfo = LuaAPI.lua_tobytes( L, 1 );
                    int _loginInfoSize = LuaAPI.xlua_tointeger( L, 2 );
                    
                    int __cl_gen_ret = NSDKService.SetLoginInfo( _loginInfo, _loginInfoSize );
                    XLua.LuaDLL.Lua.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Accepts one value (a trace id that is a string or nil) or no values at all. Any count
        /// above one, or a single value of another type such as a number, gives the QueryNoticeInfo
        /// argument error.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_QueryNoticeInfo_xlua_st_(System.IntPtr L)
        {
            try {
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                if(__gen_param_count == 1&& (XLua.LuaDLL.Lua.lua_isnil(L, 1) || XLua.LuaDLL.Lua.lua_type(L, 1) == LuaTypes.LUA_TSTRING)) 
                {
                    // The trace id is read as bytes, like the trace slots of the other query
                    // callbacks.
                    byte[] _traceid = LuaAPI.lua_tobytes(L, 1);
                    int __cl_gen_ret = NSDKService.QueryNoticeInfo( _traceid );
                    XLua.LuaDLL.Lua.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                if(__gen_param_count == 0) 
                {
                    
                    // With an empty stack, null is passed explicitly, so the same one-parameter
                    // QueryNoticeInfo serves both shapes.
                    int __cl_gen_ret = NSDKService.QueryNoticeInfo( null );
                    XLua.LuaDLL.Lua.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
            return XLua.LuaDLL.Lua.luaL_error(L, "invalid arguments to NSDKService.QueryNoticeInfo!");
            
        }
        
        /// <summary>
        /// Five-value or four-value form. Here the ip and the trace id are read as C# strings
        /// through lua_tostring, while the message stays a byte array. Slot 4 must be a genuine Lua
        /// boolean: passing 1 there fails the LUA_TBOOLEAN test, and the call ends in the argument
        /// error.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_TransmitServerMessage_xlua_st_(System.IntPtr L)
        {
            try {
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                if(__gen_param_count == 5&& (XLua.LuaDLL.Lua.lua_isnil(L, 1) || XLua.LuaDLL.Lua.lua_type(L, 1) == LuaTypes.LUA_TSTRING)&& XLua.LuaDLL.Lua.lua_type(L, 2) == LuaTypes.LUA_TNUMBER&& (XLua.LuaDLL.Lua.lua_isnil(L, 3) || XLua.LuaDLL.Lua.lua_type(L, 3) == LuaTypes.LUA_TSTRING)&& XLua.LuaDLL.Lua.lua_type(L, 4) == LuaTypes.LUA_TBOOLEAN&& (XLua.LuaDLL.Lua.lua_isnil(L, 5) || XLua.LuaDLL.Lua.lua_type(L, 5) == LuaTypes.LUA_TSTRING)) 
                {
                    byte[] _msg = LuaAPI.lua_tobytes(L, 1);
                    int _cmd = LuaAPI.xlua_tointeger(L, 2);
                    string _ip = LuaAPI.lua_tostring(L, 3);
                    // lua_toboolean is reached only after the LUA_TBOOLEAN check, so here it
                    // always sees an actual true or false.
                    bool _isTcp = LuaAPI.lua_toboolean(L, 4);
                    string _traceid = LuaAPI.lua_tostring(L, 5);
                    int __cl_gen_ret = NSDKService.TransmitServerMessage( _msg, _cmd, _ip, _isTcp, _traceid );
                    XLua.LuaDLL.Lua.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                // Four-value form without a trace id. The slot checks are otherwise identical to
                // the five-value branch above.
                if(__gen_param_count == 4&& (XLua.LuaDLL.Lua.lua_isnil(L, 1) || XLua.LuaDLL.Lua.lua_type(L, 1) == LuaTypes.LUA_TSTRING)&& XLua.LuaDLL.Lua.lua_type(L, 2) == LuaTypes.LUA_TNUMBER&& (XLua.LuaDLL.Lua.lua_isnil(L, 3) || XLua.LuaDLL.Lua.lua_type(L, 3) == LuaTypes.LUA_TSTRING)&& XLua.LuaDLL.Lua.lua_type(L, 4) == LuaTypes.LUA_TBOOLEAN) 
                {
                    byte[] _msg = LuaAPI.lua_tobytes(L, 1);
                    int _cmd = LuaAPI.xlua_tointeger(L, 2);
                    string _ip = LuaAPI.lua_tostring(L, 3);
                    bool _isTcp = LuaAPI.lua_toboolean(L, 4);
                    
                    int __cl_gen_ret = NSDKService.TransmitServerMessage( _msg, _cmd, _ip, _isTcp );
                    XLua.LuaDLL.Lua.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
            return XLua.LuaDLL.Lua.luaL_error(L, "invalid arguments to NSDKService.TransmitServerMessage!");
            
        }
        
        /// <summary>
        /// Takes no arguments and returns GetLastScene's int result to Lua as an integer.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GetLastScene_xlua_st_(System.IntPtr L)
        {
            try {
                
			    int __cl_gen_ret = NSDKService.GetLastScene(  );
                    XLua.LuaDLL.Lua.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                
            } catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Called with no arguments. The int that SetNSDKConfig returns is pushed as the single
        /// result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_SetNSDKConfig_xlua_st_(System.IntPtr L)
        {
            try {
                
			    int __cl_gen_ret = NSDKService.SetNSDKConfig(  );
                    XLua.LuaDLL.Lua.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                
            } catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Takes no arguments and returns Reconnect's int result as a Lua integer.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_Reconnect_xlua_st_(System.IntPtr L)
        {
            try {
                
			    int __cl_gen_ret = NSDKService.Reconnect(  );
                    XLua.LuaDLL.Lua.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                
            } catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Same layout as SetLoginInfo, with bytes in slot 1 and a caller-supplied size in slot 2,
        /// but forwarded to SetOpenLoginInfo. No overload or type test is made.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_SetOpenLoginInfo_xlua_st_(System.IntPtr L)
        {
            try {
                
			    byte[] _loginInfo = LuaAPI.lua_tobytes( L, 1 );
			    int _loginInfoSize = LuaAPI.xlua_tointeger( L, 2 );
                
                int __cl_gen_ret = NSDKService.SetOpenLoginInfo( _loginInfo, _loginInfoSize );
                XLua.LuaDLL.Lua.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                return 1;
                
            } catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Seven-value or six-value ClickTlogReport. Slot 1 must be a number. Slot 2 accepts a
        /// plain Lua number or an xLua unsigned 64-bit value (checked with lua_isuint64). Slots 3
        /// to 6 must be strings or nil. In the seven-value form, slot 7 is read as bytes.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_ClickTlogReport_xlua_st_(System.IntPtr L)
        {
            try {
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                if(__gen_param_count == 7&& XLua.LuaDLL.Lua.lua_type(L, 1) == LuaTypes.LUA_TNUMBER&& (XLua.LuaDLL.Lua.lua_type(L, 2) == LuaTypes.LUA_TNUMBER || LuaAPI.lua_isuint64(L, 2))&& (XLua.LuaDLL.Lua.lua_isnil(L, 3) || XLua.LuaDLL.Lua.lua_type(L, 3) == LuaTypes.LUA_TSTRING)&& (XLua.LuaDLL.Lua.lua_isnil(L, 4) || XLua.LuaDLL.Lua.lua_type(L, 4) == LuaTypes.LUA_TSTRING)&& (XLua.LuaDLL.Lua.lua_isnil(L, 5) || XLua.LuaDLL.Lua.lua_type(L, 5) == LuaTypes.LUA_TSTRING)&& (XLua.LuaDLL.Lua.lua_isnil(L, 6) || XLua.LuaDLL.Lua.lua_type(L, 6) == LuaTypes.LUA_TSTRING)&& (XLua.LuaDLL.Lua.lua_isnil(L, 7) || XLua.LuaDLL.Lua.lua_type(L, 7) == LuaTypes.LUA_TSTRING)) 
                {
                    int _gameType = LuaAPI.xlua_tointeger(L, 1);
                    // Reading the tick as ulong keeps values beyond the int range. For example,
                    // 5000000000 would overflow an int but fits here.
                    ulong _tickTime = LuaAPI.lua_touint64(L, 2);
                    string _eventType = LuaAPI.lua_tostring(L, 3);
                    string _eventDataType = LuaAPI.lua_tostring(L, 4);
                    string _ip = LuaAPI.lua_tostring(L, 5);
                    string _port = LuaAPI.lua_tostring(L, 6);
                    // Only this trailing structure slot is read as bytes; the event, ip and port
                    // slots before it become C# strings.
                    byte[] _strStruct = LuaAPI.lua_tobytes(L, 7);
                    int __cl_gen_ret = NSDKService.ClickTlogReport( _gameType, _tickTime, _eventType, _eventDataType, _ip, _port, _strStruct );
                    XLua.LuaDLL.Lua.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                // Six-value form: the same checks without the structure slot. It calls the
                // overload that takes no strStruct.
                if(__gen_param_count == 6&& XLua.LuaDLL.Lua.lua_type(L, 1) == LuaTypes.LUA_TNUMBER&& (XLua.LuaDLL.Lua.lua_type(L, 2) == LuaTypes.LUA_TNUMBER || LuaAPI.lua_isuint64(L, 2))&& (XLua.LuaDLL.Lua.lua_isnil(L, 3) || XLua.LuaDLL.Lua.lua_type(L, 3) == LuaTypes.LUA_TSTRING)&& (XLua.LuaDLL.Lua.lua_isnil(L, 4) || XLua.LuaDLL.Lua.lua_type(L, 4) == LuaTypes.LUA_TSTRING)&& (XLua.LuaDLL.Lua.lua_isnil(L, 5) || XLua.LuaDLL.Lua.lua_type(L, 5) == LuaTypes.LUA_TSTRING)&& (XLua.LuaDLL.Lua.lua_isnil(L, 6) || XLua.LuaDLL.Lua.lua_type(L, 6) == LuaTypes.LUA_TSTRING)) 
                {
                    int _gameType = LuaAPI.xlua_tointeger(L, 1);
                    ulong _tickTime = LuaAPI.lua_touint64(L, 2);
                    string _eventType = LuaAPI.lua_tostring(L, 3);
                    string _eventDataType = LuaAPI.lua_tostring(L, 4);
                    string _ip = LuaAPI.lua_tostring(L, 5);
                    string _port = LuaAPI.lua_tostring(L, 6);
                    
                    int __cl_gen_ret = NSDKService.ClickTlogReport( _gameType, _tickTime, _eventType, _eventDataType, _ip, _port );
                    XLua.LuaDLL.Lua.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
            // Reached when the count is not 6 or 7, or when a slot's type does not match. For
            // example, a string in slot 1 fails both branches.
            return XLua.LuaDLL.Lua.luaL_error(L, "invalid arguments to NSDKService.ClickTlogReport!");
            
        }
        
        /// <summary>
        /// Five-value or four-value CheckPointTlogReport: game type, tick (number or uint64), event
        /// type (string or nil), and cost (a Lua number narrowed to int). The five-value form adds
        /// a byte-array structure in slot 5.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_CheckPointTlogReport_xlua_st_(System.IntPtr L)
        {
            try {
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                if(__gen_param_count == 5&& XLua.LuaDLL.Lua.lua_type(L, 1) == LuaTypes.LUA_TNUMBER&& (XLua.LuaDLL.Lua.lua_type(L, 2) == LuaTypes.LUA_TNUMBER || LuaAPI.lua_isuint64(L, 2))&& (XLua.LuaDLL.Lua.lua_isnil(L, 3) || XLua.LuaDLL.Lua.lua_type(L, 3) == LuaTypes.LUA_TSTRING)&& XLua.LuaDLL.Lua.lua_type(L, 4) == LuaTypes.LUA_TNUMBER&& (XLua.LuaDLL.Lua.lua_isnil(L, 5) || XLua.LuaDLL.Lua.lua_type(L, 5) == LuaTypes.LUA_TSTRING)) 
                {
                    int _gameType = LuaAPI.xlua_tointeger(L, 1);
                    ulong _tickTime = LuaAPI.lua_touint64(L, 2);
                    string _eventType = LuaAPI.lua_tostring(L, 3);
                    // Cost must pass the LUA_TNUMBER test before xlua_tointeger narrows it to an
                    // int.
                    int _cost = LuaAPI.xlua_tointeger(L, 4);
                    byte[] _strStruct = LuaAPI.lua_tobytes(L, 5);
                    int __cl_gen_ret = NSDKService.CheckPointTlogReport( _gameType, _tickTime, _eventType, _cost, _strStruct );
                    XLua.LuaDLL.Lua.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                if(__gen_param_count == 4&& XLua.LuaDLL.Lua.lua_type(L, 1) == LuaTypes.LUA_TNUMBER&& (XLua.LuaDLL.Lua.lua_type(L, 2) == LuaTypes.LUA_TNUMBER || LuaAPI.lua_isuint64(L, 2))&& (XLua.LuaDLL.Lua.lua_isnil(L, 3) || XLua.LuaDLL.Lua.lua_type(L, 3) == LuaTypes.LUA_TSTRING)&& XLua.LuaDLL.Lua.lua_type(L, 4) == LuaTypes.LUA_TNUMBER) 
                {
                    int _gameType = LuaAPI.xlua_tointeger(L, 1);
                    ulong _tickTime = LuaAPI.lua_touint64(L, 2);
                    string _eventType = LuaAPI.lua_tostring(L, 3);
                    int _cost = LuaAPI.xlua_tointeger(L, 4);
                    
                    int __cl_gen_ret = NSDKService.CheckPointTlogReport( _gameType, _tickTime, _eventType, _cost );
                    XLua.LuaDLL.Lua.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
            return XLua.LuaDLL.Lua.luaL_error(L, "invalid arguments to NSDKService.CheckPointTlogReport!");
            
        }
        
        /// <summary>
        /// Six-value or five-value ServerRequestFailedReport. The slot order differs from
        /// CheckPointTlogReport: the ip string sits in slot 4 and cost in slot 5. A call shaped
        /// like CheckPointTlogReport, with a number in slot 4, therefore fails the string-or-nil
        /// test here.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_ServerRequestFailedReport_xlua_st_(System.IntPtr L)
        {
            try {
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                if(__gen_param_count == 6&& XLua.LuaDLL.Lua.lua_type(L, 1) == LuaTypes.LUA_TNUMBER&& (XLua.LuaDLL.Lua.lua_type(L, 2) == LuaTypes.LUA_TNUMBER || LuaAPI.lua_isuint64(L, 2))&& (XLua.LuaDLL.Lua.lua_isnil(L, 3) || XLua.LuaDLL.Lua.lua_type(L, 3) == LuaTypes.LUA_TSTRING)&& (XLua.LuaDLL.Lua.lua_isnil(L, 4) || XLua.LuaDLL.Lua.lua_type(L, 4) == LuaTypes.LUA_TSTRING)&& XLua.LuaDLL.Lua.lua_type(L, 5) == LuaTypes.LUA_TNUMBER&& (XLua.LuaDLL.Lua.lua_isnil(L, 6) || XLua.LuaDLL.Lua.lua_type(L, 6) == LuaTypes.LUA_TSTRING)) 
                {
                    int _gameType = LuaAPI.xlua_tointeger(L, 1);
                    ulong _tickTime = LuaAPI.lua_touint64(L, 2);
                    string _eventType = LuaAPI.lua_tostring(L, 3);
                    string _ip = LuaAPI.lua_tostring(L, 4);
                    // Cost is read from slot 5 in both branches, after the ip string in slot 4.
                    int _cost = LuaAPI.xlua_tointeger(L, 5);
                    byte[] _strStruct = LuaAPI.lua_tobytes(L, 6);
                    int __cl_gen_ret = NSDKService.ServerRequestFailedReport( _gameType, _tickTime, _eventType, _ip, _cost, _strStruct );
                    XLua.LuaDLL.Lua.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                if(__gen_param_count == 5&& XLua.LuaDLL.Lua.lua_type(L, 1) == LuaTypes.LUA_TNUMBER&& (XLua.LuaDLL.Lua.lua_type(L, 2) == LuaTypes.LUA_TNUMBER || LuaAPI.lua_isuint64(L, 2))&& (XLua.LuaDLL.Lua.lua_isnil(L, 3) || XLua.LuaDLL.Lua.lua_type(L, 3) == LuaTypes.LUA_TSTRING)&& (XLua.LuaDLL.Lua.lua_isnil(L, 4) || XLua.LuaDLL.Lua.lua_type(L, 4) == LuaTypes.LUA_TSTRING)&& XLua.LuaDLL.Lua.lua_type(L, 5) == LuaTypes.LUA_TNUMBER) 
                {
                    int _gameType = LuaAPI.xlua_tointeger(L, 1);
                    ulong _tickTime = LuaAPI.lua_touint64(L, 2);
                    string _eventType = LuaAPI.lua_tostring(L, 3);
                    string _ip = LuaAPI.lua_tostring(L, 4);
                    int _cost = LuaAPI.xlua_tointeger(L, 5);
                    
                    int __cl_gen_ret = NSDKService.ServerRequestFailedReport( _gameType, _tickTime, _eventType, _ip, _cost );
                    XLua.LuaDLL.Lua.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
            // Reached when the count is not 5 or 6, or when a slot fails its type test.
            return XLua.LuaDLL.Lua.luaL_error(L, "invalid arguments to NSDKService.ServerRequestFailedReport!");
            
        }
        
        /// <summary>
        /// Takes table-id bytes from slot 1 and returns a C# string pushed with lua_pushstring. It
        /// is the one table-info lookup here that yields text rather than an int.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GetTableInfoWrap_xlua_st_(System.IntPtr L)
        {
            try {
                
            
                {
                    byte[] _tableId = LuaAPI.lua_tobytes( L, 1 );
                    
                    string __cl_gen_ret = NSDKService.GetTableInfoWrap( _tableId );
                    LuaAPI.lua_pushstring(L, __cl_gen_ret);
                        
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Same table-id bytes as GetTableInfoWrap, but GetTableInfoWrapV2 returns an int, which is
        /// pushed as a Lua integer.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GetTableInfoWrapV2_xlua_st_(System.IntPtr L)
        {
            try {
                
            
                {
                    byte[] _tableId = LuaAPI.lua_tobytes( L, 1 );
                    
                    int __cl_gen_ret = NSDKService.GetTableInfoWrapV2( _tableId );
                    XLua.LuaDLL.Lua.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Slot 1 is read as a raw pointer from a userdata (null for other values) and slot 2 as an
        /// int state. OnGetGameMessage's bool result is pushed as a Lua boolean.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_OnGetGameMessage_xlua_st_(System.IntPtr L)
        {
            try {
                
            
                {
                    System.IntPtr _tableInfo = (System.IntPtr)XLua.LuaDLL.Lua.lua_touserdata( L, 1 );
                    int _state = LuaAPI.xlua_tointeger( L, 2 );
                    
                    bool __cl_gen_ret = NSDKService.OnGetGameMessage( _tableInfo, _state );
                    LuaAPI.lua_pushboolean(L, __cl_gen_ret);
                        
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Instance callback. Scripts call it with colon syntax, so slot 1 holds the NSDKService
        /// object and slot 2 the LuaService argument. It returns 0, so the Lua call yields nothing.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_Initalize(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
				// The self lookup sits before the try, so the catch below does not cover anything
				// raised while fetching it.
				NSDKService __cl_gen_to_be_invoked = (NSDKService)translator.FastGetCSObj(L, 1);
            try {
                
                
                {
                    // The translator converts slot 2 to a LuaService before the cast, so a Lua
                    // value of another kind is handled by GetObject rather than by the cast alone.
                    LuaService _service = (LuaService)translator.GetObject(L, 2, typeof(LuaService));
                    
                    __cl_gen_to_be_invoked.Initalize( _service );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        /// <summary>
        /// Instance callback that reads only self from slot 1, calls InitPlugin and returns no
        /// values.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_InitPlugin(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
				NSDKService __cl_gen_to_be_invoked = (NSDKService)translator.FastGetCSObj(L, 1);
            try {
                
                    
                    
                    __cl_gen_to_be_invoked.InitPlugin(  );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        /// <summary>
        /// Instance callback that reads only self from slot 1, calls Destroy and returns no values
        /// to Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_Destroy(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				NSDKService __cl_gen_to_be_invoked = (NSDKService)translator.FastGetCSObj(L, 1);
            try {
                
                
                    
                    
                    __cl_gen_to_be_invoked.Destroy(  );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        /// <summary>
        /// Instance callback with self in slot 1 and the event name and custom object as C# strings
        /// in slots 2 and 3. FormatEventString's string result is pushed, so the call yields one
        /// value.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_FormatEventString(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
			
				NSDKService __cl_gen_to_be_invoked = (NSDKService)translator.FastGetCSObj(L, 1);
            try {
                
                
                {
                    // Both arguments go through lua_tostring, so Lua number arguments arrive as
                    // their string form rather than failing a type check.
                    string _eventName = LuaAPI.lua_tostring( L, 2 );
                    string _customObj = LuaAPI.lua_tostring( L, 3 );
                    
                    string __cl_gen_ret = __cl_gen_to_be_invoked.FormatEventString( _eventName, _customObj );
                    LuaAPI.lua_pushstring(L, __cl_gen_ret);
                        
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        /// <summary>
        /// Instance callback with self in slot 1 and slot 2 read as a C# string. It forwards the
        /// string to InitAdapterAfterLogin and returns no values.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_InitAdapterAfterLogin(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
				NSDKService __cl_gen_to_be_invoked = (NSDKService)translator.FastGetCSObj(L, 1);
            try {
                
                
                {
                    string _backIP = LuaAPI.lua_tostring( L, 2 );
                    
                    __cl_gen_to_be_invoked.InitAdapterAfterLogin( _backIP );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        /// <summary>
        /// Static callback that takes no arguments and returns NSDKService.GetNSDKUin() to Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GetNSDKUin_xlua_st_(System.IntPtr L)
        {
            try {
                
            
                {
                    
                    ulong __cl_gen_ret = NSDKService.GetNSDKUin(  );
                    // Pushed with the 64-bit unsigned push rather than xlua_pushinteger, so the
                    // full ulong range reaches Lua.
                    LuaAPI.lua_pushuint64(L, __cl_gen_ret);
                        
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        
        
        /// <summary>
        /// Static getter for m_IsSetLogin. It reads the field on every call, so Lua always sees the
        /// current value rather than one captured at registration.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_m_IsSetLogin(System.IntPtr L)
        {
			try {
                
			    XLua.LuaDLL.Lua.lua_pushboolean(L, NSDKService.m_IsSetLogin);
			} catch(System.Exception __gen_e) {
				return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
			}
            // The return of 1 sits after the try, so it applies only when the push completed
            // without throwing.
            return 1;
        }
        
        /// <summary>
        /// Static setter: a Lua assignment to m_IsSetLogin arrives with the new value in slot 1. It
        /// returns 0 because an assignment yields nothing.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_m_IsSetLogin(System.IntPtr L)
        {
		    try {
                
			    // lua_toboolean gives false only for nil and false, so assigning 0 or an empty
			    // string from Lua stores true.
			    NSDKService.m_IsSetLogin = XLua.LuaDLL.Lua.lua_toboolean(L, 1);
            } catch(System.Exception __gen_e) {
			    return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        
	}
}
