/*
 * Exposes the fields of PanelConfig to Lua through xLua. __Register installs one getter and one
 * setter per field on the type's object metatable, and builds a class table whose call creates a
 * new instance. Every accessor looks up the ObjectTranslator for the calling Lua state and takes
 * the PanelConfig from stack slot 1. A getter then pushes one field value and returns 1, while a
 * setter converts slot 2 into the field and returns 0. Strings, booleans and numbers cross through
 * direct LuaAPI calls, while arrays go through the translator. Any C# exception inside a callback
 * is caught and raised in Lua as an error carrying the exception text.
 */
using System;
using XLua;
namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    using LuaAPI = XLua.LuaDLL.Lua;
    /// <summary>
    /// Holds only static callbacks and keeps no state between calls, since each callback looks up
    /// the translator for the Lua state it is handed.
    /// </summary>
    public class PanelConfigWrap 
    {
        /// <summary>
        /// Two registrations are made on the same type: the object side (field accessors) opened by
        /// BeginObjectRegister and closed by EndObjectRegister, then the class side opened by
        /// BeginClassRegister and closed by EndClassRegister, kept in that order.
        /// </summary>
        public static void __Register(IntPtr L)
        {
			// The translator tied to L maps Lua values to C# objects; every callback below repeats
			// this same lookup instead of caching it.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(PanelConfig);
			// The two 19s match the nineteen getter registrations and the nineteen setter
			// registrations below, so adding or removing a field means changing both the
			// RegisterFunc lists and these numbers together.
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 19, 19, -1);
			
			// Lua code reading obj.panelID dispatches on this key to _g_get_panelID; the keys are
			// plain string literals, so a typo leaves that field unreachable from Lua without any
			// compile-time error.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "panelID", _g_get_panelID);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "panelPrefab", _g_get_panelPrefab);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "asyncLoad", _g_get_asyncLoad);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "enableCache", _g_get_enableCache);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "singleInstance", _g_get_singleInstance);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "singleInstanceID", _g_get_singleInstanceID);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "singleInstanceQueue", _g_get_singleInstanceQueue);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "openCallbackID", _g_get_openCallbackID);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "closeCallbackID", _g_get_closeCallbackID);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "closeTime", _g_get_closeTime);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "showList", _g_get_showList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "hideList", _g_get_hideList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "colorCodeList", _g_get_colorCodeList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "colorList", _g_get_colorList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "widgetConfig", _g_get_widgetConfig);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "itemConfig", _g_get_itemConfig);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "eventCallbackList", _g_get_eventCallbackList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "webURL", _g_get_webURL);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "webRect", _g_get_webRect);
            
			// Setters are keyed by the same nineteen names; a Lua assignment such as obj.closeTime
			// = 2 reaches _s_set_closeTime, which finds the object in slot 1 and the new value in
			// slot 2.
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "panelID", _s_set_panelID);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "panelPrefab", _s_set_panelPrefab);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "asyncLoad", _s_set_asyncLoad);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "enableCache", _s_set_enableCache);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "singleInstance", _s_set_singleInstance);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "singleInstanceID", _s_set_singleInstanceID);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "singleInstanceQueue", _s_set_singleInstanceQueue);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "openCallbackID", _s_set_openCallbackID);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "closeCallbackID", _s_set_closeCallbackID);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "closeTime", _s_set_closeTime);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "showList", _s_set_showList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "hideList", _s_set_hideList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "colorCodeList", _s_set_colorCodeList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "colorList", _s_set_colorList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "widgetConfig", _s_set_widgetConfig);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "itemConfig", _s_set_itemConfig);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "eventCallbackList", _s_set_eventCallbackList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "webURL", _s_set_webURL);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "webRect", _s_set_webRect);
            
			
			// All five trailing arguments are null, so nothing beyond the getters and setters
			// registered above is added on the object side.
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

			// __CreateInstance becomes the constructor for the class table, and the count of 1
			// matches the single UnderlyingSystemType entry registered on the next line.
			Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			// Lets Lua code reach the System.Type of PanelConfig from the class table under this
			// key.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(PanelConfig));
			
			
			Utils.EndClassRegister(type, L, translator);
        }

		/// <summary>
		/// Runs when Lua calls the PanelConfig class table as a function. Under Lua's rule for
		/// calling a table, the table itself is passed as the first argument, so a stack top of
		/// exactly 1 means the caller gave no constructor arguments.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
				// Only the argument-free form builds an object: PanelConfig() gives a top of 1,
				// while PanelConfig(x) gives a top of 2, skips this block and ends at the
				// invalid-arguments error below.
				if(LuaAPI.lua_gettop(L) == 1)
				{				
					PanelConfig obj = new PanelConfig();
					// The translator pushes the new object onto the Lua stack, and returning 1
					// tells Lua that exactly one result is waiting there.
					translator.Push(L, obj);
					
					return 1;
				}
				
			} catch(System.Exception e) {
				// An exception from the constructor or the push becomes a Lua error whose message
				// includes the exception text, so a Lua caller using pcall receives it as an
				// ordinary error value instead of letting it escape the callback.
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			} 
			// Reached only when the argument count was not 1, since the successful path has
			// already returned.
			return LuaAPI.luaL_error(L, "invalid arguments to PanelConfig constructor!");
        }
										
		
        /// <summary>
        /// This is the pattern shared by every _g_get_ method. Slot 1 holds the Lua value for the
        /// PanelConfig, FastGetCSObj returns the C# object behind it, the cast checks its type, and
        /// one field value is pushed. A wrong object type makes the cast throw, and the catch
        /// reports that as a Lua error. panelID goes out through lua_pushstring, so Lua receives a
        /// string value.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_panelID(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try 
            {
                PanelConfig gen_to_be_invoked = (PanelConfig)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.panelID);
            }
            catch(System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            // One return value: the field just pushed.
            return 1;
        }

        
        /// <summary>
        /// panelPrefab crosses the boundary as a Lua string, exactly like panelID.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_panelPrefab(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try 
            {
                PanelConfig gen_to_be_invoked = (PanelConfig)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.panelPrefab);
            }
            catch(System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        
        /// <summary>
        /// A C# bool maps directly to a Lua boolean, so Lua sees true or false and never a number.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_asyncLoad(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try 
            {
                PanelConfig gen_to_be_invoked = (PanelConfig)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.asyncLoad);
            }
            catch(System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        
        /// <summary>
        /// Pushed as a Lua boolean in the same way as asyncLoad; Lua code should test it as a
        /// boolean, because in Lua the number 0 counts as true.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_enableCache(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try 
            {
                PanelConfig gen_to_be_invoked = (PanelConfig)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.enableCache);
            }
            catch(System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        
        /// <summary>
        /// singleInstance is another bool field, pushed as a Lua boolean.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_singleInstance(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try 
            {
                PanelConfig gen_to_be_invoked = (PanelConfig)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.singleInstance);
            }
            catch(System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        
        /// <summary>
        /// xlua_pushinteger shows singleInstanceID is an integer field; Lua receives a whole
        /// number, and the matching setter reads it back with xlua_tointeger.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_singleInstanceID(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try 
            {
                PanelConfig gen_to_be_invoked = (PanelConfig)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.singleInstanceID);
            }
            catch(System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        
        /// <summary>
        /// singleInstanceQueue is pushed as a Lua boolean like the other flags.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_singleInstanceQueue(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try 
            {
                PanelConfig gen_to_be_invoked = (PanelConfig)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.singleInstanceQueue);
            }
            catch(System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        
        /// <summary>
        /// The open and close callback IDs are strings at the Lua boundary, not numbers; Lua code
        /// comparing them must compare against strings, since in Lua "1" == 1 is false.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_openCallbackID(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try 
            {
                PanelConfig gen_to_be_invoked = (PanelConfig)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.openCallbackID);
            }
            catch(System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        
        /// <summary>
        /// closeCallbackID follows the same string route as openCallbackID.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_closeCallbackID(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try 
            {
                PanelConfig gen_to_be_invoked = (PanelConfig)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.closeCallbackID);
            }
            catch(System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        
        /// <summary>
        /// The float field is widened to a Lua number, which is a double; widening is exact, so a
        /// stored 0.5 reads back as 0.5, and a stored 0.1f reads back as the float's exact value,
        /// slightly above 0.1.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_closeTime(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try 
            {
                PanelConfig gen_to_be_invoked = (PanelConfig)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.closeTime);
            }
            catch(System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        
        /// <summary>
        /// Arrays go through translator.Push instead of a LuaAPI push, so Lua receives whatever
        /// form the translator gives a string[]; this getter builds no Lua table itself.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_showList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try 
            {
                PanelConfig gen_to_be_invoked = (PanelConfig)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.showList);
            }
            catch(System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        
        /// <summary>
        /// hideList takes the same translator route as showList for another string array.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_hideList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try 
            {
                PanelConfig gen_to_be_invoked = (PanelConfig)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.hideList);
            }
            catch(System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        
        /// <summary>
        /// colorCodeList is a third string array, pushed through the translator like showList.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_colorCodeList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try 
            {
                PanelConfig gen_to_be_invoked = (PanelConfig)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.colorCodeList);
            }
            catch(System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        
        /// <summary>
        /// Its setter shows colorList is an array of UnityEngine.Color, the only engine type among
        /// these fields; the getter hands it to the translator as is.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_colorList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try 
            {
                PanelConfig gen_to_be_invoked = (PanelConfig)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.colorList);
            }
            catch(System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        
        /// <summary>
        /// Its setter shows widgetConfig is a PanelWidgetConfig array; the getter passes the field
        /// to the translator without touching its elements.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_widgetConfig(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try 
            {
                PanelConfig gen_to_be_invoked = (PanelConfig)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.widgetConfig);
            }
            catch(System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        
        /// <summary>
        /// itemConfig is a PanelItemConfig array, pushed through the translator like the other
        /// array fields.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_itemConfig(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try 
            {
                PanelConfig gen_to_be_invoked = (PanelConfig)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.itemConfig);
            }
            catch(System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        
        /// <summary>
        /// eventCallbackList is a PanelEventCallbackConfig array, pushed through the translator in
        /// the same way.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_eventCallbackList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try 
            {
                PanelConfig gen_to_be_invoked = (PanelConfig)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.eventCallbackList);
            }
            catch(System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        
        /// <summary>
        /// webURL is pushed as a Lua string through lua_pushstring.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_webURL(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try 
            {
                PanelConfig gen_to_be_invoked = (PanelConfig)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.webURL);
            }
            catch(System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        
        /// <summary>
        /// According to its setter, webRect is an int array, so it goes through the translator like
        /// the other arrays instead of being pushed as separate numbers.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_webRect(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try 
            {
                PanelConfig gen_to_be_invoked = (PanelConfig)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.webRect);
            }
            catch(System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        
        /// <summary>
        /// This is the pattern shared by every _s_set_ method. Slot 1 is the target object and slot
        /// 2 is the new value, which is converted and written straight into the field. The method
        /// returns 0 because it pushes nothing. The conversion is evaluated before the assignment,
        /// so if the cast or the conversion throws, the field keeps its old value and Lua gets an
        /// error.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_panelID(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try 
            {
                PanelConfig gen_to_be_invoked = (PanelConfig)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.panelID = LuaAPI.lua_tostring(L, 2);
            }
            catch(System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            // Zero results: an assignment hands no value back to Lua.
            return 0;
        }

        
        /// <summary>
        /// The text from slot 2 is stored as lua_tostring returns it; this wrapper does no
        /// validation, so any check on the value belongs to the code that later reads PanelConfig.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_panelPrefab(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try 
            {
                PanelConfig gen_to_be_invoked = (PanelConfig)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.panelPrefab = LuaAPI.lua_tostring(L, 2);
            }
            catch(System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        
        /// <summary>
        /// lua_toboolean follows Lua truth rules: only nil and false give false, so obj.asyncLoad =
        /// 0 or obj.asyncLoad = "false" both store true.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_asyncLoad(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try 
            {
                PanelConfig gen_to_be_invoked = (PanelConfig)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.asyncLoad = LuaAPI.lua_toboolean(L, 2);
            }
            catch(System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        
        /// <summary>
        /// The same truth rule as asyncLoad applies, so assigning nil from Lua clears the flag to
        /// false.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_enableCache(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try 
            {
                PanelConfig gen_to_be_invoked = (PanelConfig)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.enableCache = LuaAPI.lua_toboolean(L, 2);
            }
            catch(System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        
        /// <summary>
        /// Any Lua value other than nil or false sets singleInstance to true.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_singleInstance(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try 
            {
                PanelConfig gen_to_be_invoked = (PanelConfig)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.singleInstance = LuaAPI.lua_toboolean(L, 2);
            }
            catch(System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        
        /// <summary>
        /// Reads slot 2 with xlua_tointeger, the counterpart of the integer push in the getter, so
        /// whole-number IDs survive a round trip through Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_singleInstanceID(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try 
            {
                PanelConfig gen_to_be_invoked = (PanelConfig)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.singleInstanceID = LuaAPI.xlua_tointeger(L, 2);
            }
            catch(System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        
        /// <summary>
        /// Lua truthiness applies again: an empty string or an empty table assigned from Lua still
        /// stores true.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_singleInstanceQueue(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try 
            {
                PanelConfig gen_to_be_invoked = (PanelConfig)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.singleInstanceQueue = LuaAPI.lua_toboolean(L, 2);
            }
            catch(System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        
        /// <summary>
        /// The value in slot 2 is written as a string through lua_tostring, the counterpart of the
        /// lua_pushstring in the getter, so the ID round-trips as text.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_openCallbackID(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try 
            {
                PanelConfig gen_to_be_invoked = (PanelConfig)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.openCallbackID = LuaAPI.lua_tostring(L, 2);
            }
            catch(System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        
        /// <summary>
        /// closeCallbackID is set through lua_tostring in the same way as openCallbackID.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_closeCallbackID(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try 
            {
                PanelConfig gen_to_be_invoked = (PanelConfig)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.closeCallbackID = LuaAPI.lua_tostring(L, 2);
            }
            catch(System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        
        /// <summary>
        /// The Lua number is a double, and the cast narrows it to float: 2.5 is kept exactly, 0.1
        /// becomes the nearest float, and a value beyond float range such as 1e39 becomes positive
        /// infinity rather than throwing.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_closeTime(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try 
            {
                PanelConfig gen_to_be_invoked = (PanelConfig)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.closeTime = (float)LuaAPI.lua_tonumber(L, 2);
            }
            catch(System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        
        /// <summary>
        /// GetObject asks the translator for a string[] built from slot 2; if it returns some other
        /// non-null type, the cast throws, which is reported as a Lua error.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_showList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try 
            {
                PanelConfig gen_to_be_invoked = (PanelConfig)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.showList = (string[])translator.GetObject(L, 2, typeof(string[]));
            }
            catch(System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        
        /// <summary>
        /// Replaces the whole hideList reference; this path never edits single elements of the
        /// existing array.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_hideList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try 
            {
                PanelConfig gen_to_be_invoked = (PanelConfig)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.hideList = (string[])translator.GetObject(L, 2, typeof(string[]));
            }
            catch(System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        
        /// <summary>
        /// colorCodeList is replaced as a whole by the string[] the translator builds from slot 2,
        /// the same way as showList.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_colorCodeList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try 
            {
                PanelConfig gen_to_be_invoked = (PanelConfig)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.colorCodeList = (string[])translator.GetObject(L, 2, typeof(string[]));
            }
            catch(System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        
        /// <summary>
        /// The conversion target is UnityEngine.Color[], so slot 2 must hold something the
        /// translator can turn into an array of Color values.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_colorList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try 
            {
                PanelConfig gen_to_be_invoked = (PanelConfig)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.colorList = (UnityEngine.Color[])translator.GetObject(L, 2, typeof(UnityEngine.Color[]));
            }
            catch(System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        
        /// <summary>
        /// Needs a PanelWidgetConfig[] from slot 2; the field's old array reference is dropped and
        /// replaced with the converted one.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_widgetConfig(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try 
            {
                PanelConfig gen_to_be_invoked = (PanelConfig)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.widgetConfig = (PanelWidgetConfig[])translator.GetObject(L, 2, typeof(PanelWidgetConfig[]));
            }
            catch(System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        
        /// <summary>
        /// Converts slot 2 to PanelItemConfig[] and stores it, with the same cast check as the
        /// other array setters.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_itemConfig(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try 
            {
                PanelConfig gen_to_be_invoked = (PanelConfig)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.itemConfig = (PanelItemConfig[])translator.GetObject(L, 2, typeof(PanelItemConfig[]));
            }
            catch(System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        
        /// <summary>
        /// Converts slot 2 to PanelEventCallbackConfig[] and replaces the whole list in one
        /// assignment.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_eventCallbackList(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try 
            {
                PanelConfig gen_to_be_invoked = (PanelConfig)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.eventCallbackList = (PanelEventCallbackConfig[])translator.GetObject(L, 2, typeof(PanelEventCallbackConfig[]));
            }
            catch(System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        
        /// <summary>
        /// The text is stored as given, and this wrapper neither parses nor checks the URL.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_webURL(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try 
            {
                PanelConfig gen_to_be_invoked = (PanelConfig)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.webURL = LuaAPI.lua_tostring(L, 2);
            }
            catch(System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        
        /// <summary>
        /// Expects an int array in slot 2. The element count is not checked here, so code that
        /// reads webRect must cope with any length, including an empty array.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_webRect(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try 
            {
                PanelConfig gen_to_be_invoked = (PanelConfig)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.webRect = (int[])translator.GetObject(L, 2, typeof(int[]));
            }
            catch(System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
    }
}
