/*
 * Exposes PanelWidgetConfig objects to Lua through xLua. __Register builds an instance table with
 * one getter and one setter per field, plus a class table whose call creates new instances. Each
 * accessor is a native callback that finds the ObjectTranslator for the calling Lua state and
 * reads the target object from stack slot 1; setters also read the new value from slot 2. Strings,
 * integers and booleans move through direct LuaAPI push and read calls, while the enum and the
 * string array go through the translator. A C# exception inside any callback is reported to the
 * script as a Lua error carrying the exception text.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Holds only static callbacks and the registration routine; it keeps no state of its own
    /// between calls.
    /// </summary>
    public class PanelWidgetConfigWrap 
    {
        
        /// <summary>
        /// Fills the Lua-side tables for PanelWidgetConfig in two paired phases.
        /// BeginObjectRegister/EndObjectRegister covers per-instance members, and
        /// BeginClassRegister/EndClassRegister covers the class table.
        /// </summary>
        public static void __Register(System.IntPtr L)
        {
        	// The translator is looked up from the state pointer, so registration binds to
        	// whichever Lua state passed in L.
        	ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(PanelWidgetConfig);
			// The counts after translator size the tables for metamethods, methods, getters and
			// setters. The 11 and 11 match the eleven getter and eleven setter registrations
			// below, so adding a field means raising both counts along with a new RegisterFunc
			// pair.
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 11, 11, -1);
			
			// Each string is the key a Lua script indexes with, such as obj.widgetName. Lookup
			// goes through this string, so renaming the C# field alone leaves the Lua name
			// unchanged.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "widgetTypeValue", _g_get_widgetTypeValue);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "widgetType", _g_get_widgetType);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "widgetName", _g_get_widgetName);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "valueFormat", _g_get_valueFormat);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "valueTarget", _g_get_valueTarget);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "valueList", _g_get_valueList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "textPivot", _g_get_textPivot);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "textInitHeight", _g_get_textInitHeight);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "textFitWidth", _g_get_textFitWidth);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "spriteWidth", _g_get_spriteWidth);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "spriteHeight", _g_get_spriteHeight);
            // Setters reuse the getter names, which makes each field both readable and writable
            // from Lua. Removing a line here leaves that field without a Lua setter while its
            // getter still works.
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "widgetTypeValue", _s_set_widgetTypeValue);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "widgetType", _s_set_widgetType);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "widgetName", _s_set_widgetName);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "valueFormat", _s_set_valueFormat);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "valueTarget", _s_set_valueTarget);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "valueList", _s_set_valueList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "textPivot", _s_set_textPivot);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "textInitHeight", _s_set_textInitHeight);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "textFitWidth", _s_set_textFitWidth);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "spriteWidth", _s_set_spriteWidth);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "spriteHeight", _s_set_spriteHeight);
			
			
			// The nulls supply no custom index or newindex handler, no base type and no array
			// indexers, so member lookup relies on the tables filled above.
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    // __CreateInstance becomes the callable constructor. The counts reserve one class
		    // field, UnderlyingSystemType, and no static getters or setters.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			// Lets a script reach the System.Type of PanelWidgetConfig from the class table.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(PanelWidgetConfig));
			
			
			
			Utils.EndClassRegister(type, L, translator);
        }
        
        /// <summary>
        /// Lua-side constructor that accepts only one form. With exactly one value on the stack, it
        /// builds a default PanelWidgetConfig, pushes it and reports one result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
        	ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
            try {
                // Any other stack size skips this branch and ends in the invalid-arguments error
                // below. For example, a call that leaves two values on the stack has a top of 2
                // and falls through.
                if(XLua.LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    
                    PanelWidgetConfig gen_ret = new PanelWidgetConfig();
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                // An exception from the constructor reaches the script as a Lua error whose
                // message starts with "c# exception:" followed by the exception text.
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached only when the argument count did not match. luaL_error raises the Lua error,
            // and its return value is handed back to satisfy the callback signature.
            return XLua.LuaDLL.Lua.luaL_error(L, "invalid arguments to PanelWidgetConfig constructor!");
            
        }
        
        
        /// <summary>
        /// Getter pattern shared by every _g_get_ callback: slot 1 holds the PanelWidgetConfig
        /// being indexed, the field value is pushed, and returning 1 tells Lua one result is on the
        /// stack. If slot 1 holds another type, the cast throws, and the catch turns that into a
        /// Lua error.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_widgetTypeValue(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                
			    PanelWidgetConfig gen_to_be_invoked = (PanelWidgetConfig)translator.FastGetCSObj(L, 1);
                // The enum goes through translator.Push rather than a raw LuaAPI push, so its Lua
                // form is whatever the translator produces for PanelWidgetType.
                translator.Push(L, gen_to_be_invoked.widgetTypeValue);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_widgetType(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                
			    PanelWidgetConfig gen_to_be_invoked = (PanelWidgetConfig)translator.FastGetCSObj(L, 1);
                // widgetType is a string field separate from widgetTypeValue. These callbacks read
                // and write the two independently, so nothing here keeps them in agreement.
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.widgetType);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_widgetName(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                
			    PanelWidgetConfig gen_to_be_invoked = (PanelWidgetConfig)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.widgetName);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_valueFormat(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                
			    PanelWidgetConfig gen_to_be_invoked = (PanelWidgetConfig)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.valueFormat);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_valueTarget(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                
			    PanelWidgetConfig gen_to_be_invoked = (PanelWidgetConfig)translator.FastGetCSObj(L, 1);
                // Like the other string getters, this pushes the field straight onto the Lua stack
                // without going through the translator.
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.valueTarget);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_valueList(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                
			    PanelWidgetConfig gen_to_be_invoked = (PanelWidgetConfig)translator.FastGetCSObj(L, 1);
                // valueList travels through translator.Push, matching the GetObject call its
                // setter uses, rather than a typed LuaAPI push.
                translator.Push(L, gen_to_be_invoked.valueList);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_textPivot(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                
			    PanelWidgetConfig gen_to_be_invoked = (PanelWidgetConfig)translator.FastGetCSObj(L, 1);
                // textPivot crosses to Lua as a plain integer, the same way as the height and the
                // two sprite sizes below.
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.textPivot);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_textInitHeight(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                
			    PanelWidgetConfig gen_to_be_invoked = (PanelWidgetConfig)translator.FastGetCSObj(L, 1);
                // The integer is pushed as stored; no scaling or clamping happens on the way out.
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.textInitHeight);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_textFitWidth(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                
			    PanelWidgetConfig gen_to_be_invoked = (PanelWidgetConfig)translator.FastGetCSObj(L, 1);
                // Pushed as a Lua boolean, so scripts see true or false.
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.textFitWidth);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_spriteWidth(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                
			    PanelWidgetConfig gen_to_be_invoked = (PanelWidgetConfig)translator.FastGetCSObj(L, 1);
                // Width and height are exposed as two separate integer fields; this getter reads
                // only the width.
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.spriteWidth);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_spriteHeight(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                
			    PanelWidgetConfig gen_to_be_invoked = (PanelWidgetConfig)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.spriteHeight);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Setter pattern shared by every _s_set_ callback: slot 1 holds the target object and slot
        /// 2 the new value, and returning 0 means no results. A wrong target type or a failing
        /// conversion throws before the assignment, so the field keeps its old value and Lua gets
        /// an error.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_widgetTypeValue(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                
			    PanelWidgetConfig gen_to_be_invoked = (PanelWidgetConfig)translator.FastGetCSObj(L, 1);
                // translator.Get converts slot 2 to PanelWidgetType before the field is touched,
                // so a failed conversion never writes a partial value.
                PanelWidgetType gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.widgetTypeValue = gen_value;
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_widgetType(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                
			    PanelWidgetConfig gen_to_be_invoked = (PanelWidgetConfig)translator.FastGetCSObj(L, 1);
                // lua_tostring follows Lua's conversion rules, so a number in slot 2 is stored as
                // its string form; for example, 12 becomes "12".
                gen_to_be_invoked.widgetType = LuaAPI.lua_tostring(L, 2);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_widgetName(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                
			    PanelWidgetConfig gen_to_be_invoked = (PanelWidgetConfig)translator.FastGetCSObj(L, 1);
                // Same string read as widgetType; both fields accept numbers in converted form.
                gen_to_be_invoked.widgetName = LuaAPI.lua_tostring(L, 2);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_valueFormat(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                
			    PanelWidgetConfig gen_to_be_invoked = (PanelWidgetConfig)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.valueFormat = LuaAPI.lua_tostring(L, 2);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_valueTarget(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                
			    PanelWidgetConfig gen_to_be_invoked = (PanelWidgetConfig)translator.FastGetCSObj(L, 1);
                // The value is taken from slot 2 as is; nothing here checks it against valueList
                // or valueFormat.
                gen_to_be_invoked.valueTarget = LuaAPI.lua_tostring(L, 2);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_valueList(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                
			    PanelWidgetConfig gen_to_be_invoked = (PanelWidgetConfig)translator.FastGetCSObj(L, 1);
                // GetObject converts slot 2 to string[], and the cast then applies. A value that
                // cannot become string[] throws and is reported as a Lua error without changing
                // the field.
                gen_to_be_invoked.valueList = (string[])translator.GetObject(L, 2, typeof(string[]));
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_textPivot(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                
			    PanelWidgetConfig gen_to_be_invoked = (PanelWidgetConfig)translator.FastGetCSObj(L, 1);
                // xlua_tointeger reads slot 2 as an int; this callback makes no type check of its
                // own first.
                gen_to_be_invoked.textPivot = LuaAPI.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_textInitHeight(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                
			    PanelWidgetConfig gen_to_be_invoked = (PanelWidgetConfig)translator.FastGetCSObj(L, 1);
  // Same read as the other integer setters, done through a local; the stored result is identical.
  int gen_value = LuaAPI.xlua_tointeger(L, 2);
	gen_to_be_invoked.textInitHeight = gen_value;
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_textFitWidth(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                
			    PanelWidgetConfig gen_to_be_invoked = (PanelWidgetConfig)translator.FastGetCSObj(L, 1);
                // lua_toboolean uses Lua truthiness: only nil and false store false, so a script
                // passing 0 or an empty string stores true.
                gen_to_be_invoked.textFitWidth = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_spriteWidth(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                
			    PanelWidgetConfig gen_to_be_invoked = (PanelWidgetConfig)translator.FastGetCSObj(L, 1);
                // No range check runs here, so a negative value such as -5 is stored exactly as
                // given.
                gen_to_be_invoked.spriteWidth = LuaAPI.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_spriteHeight(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                
			    PanelWidgetConfig gen_to_be_invoked = (PanelWidgetConfig)translator.FastGetCSObj(L, 1);
                // spriteHeight mirrors spriteWidth, with the same conversion and no bounds check.
                gen_to_be_invoked.spriteHeight = LuaAPI.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		
		
		
		
    }
}
