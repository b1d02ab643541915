/*
 * Gives Lua read and write access to the string fields action and password of
 * ApolloWakeUpFriendRoomData through xLua. __Register must run for a Lua state before scripts use
 * the type. It adds a getter and a setter for each field to the instance metatable. It also gives
 * the class table a constructor callback and an UnderlyingSystemType field. Getters push one
 * string from the instance in slot 1. Setters store the string in slot 2 onto that instance.
 * Exceptions inside any callback are caught and re-raised in Lua with their text.
 */
using System;
using XLua;

namespace XLua.CSObjectWrap
{
    public class ApolloWakeUpFriendRoomDataWrap 
    {
        public ApolloWakeUpFriendRoomDataWrap()
        {
        }
        
        public static void __Register(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            // Two getters and two setters are reserved, one pair each for action and password;
            // keep these counts equal to the registrations below.
            Utils.BeginObjectRegister(typeof(ApolloWakeUpFriendRoomData), L, translator, 0, 0, 2, 2, -1);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "action", _g_get_action);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "password", _g_get_password);
            // Setters share the getters' names, so obj.action on the right of an assignment and on
            // the left reach different callbacks.
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "action", _s_set_action);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "password", _s_set_password);
			
            
			Utils.EndObjectRegister(typeof(ApolloWakeUpFriendRoomData), L, translator, null, null, 
			    null, null, null);

            // The class table's constructor is __CreateInstance, and its one field is
            // UnderlyingSystemType.
            Utils.BeginClassRegister(typeof(ApolloWakeUpFriendRoomData), L, __CreateInstance, 1, 0, 0);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(ApolloWakeUpFriendRoomData));
            
            
			Utils.EndClassRegister(typeof(ApolloWakeUpFriendRoomData), L, translator);
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                // Construction takes no arguments: the class table being called is the only thing
                // on the stack. Passing arguments reaches the invalid-arguments error.
                if(LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    
                    ApolloWakeUpFriendRoomData gen_ret = new ApolloWakeUpFriendRoomData();
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to ApolloWakeUpFriendRoomData constructor!");
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_action(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                ApolloWakeUpFriendRoomData gen_to_be_invoked = (ApolloWakeUpFriendRoomData)translator.FastGetCSObj(L, 1);
                // The action string is the single return value, matching the return 1 below.
                LuaDLL.Lua.lua_pushstring(L, gen_to_be_invoked.action);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_password(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                ApolloWakeUpFriendRoomData gen_to_be_invoked = (ApolloWakeUpFriendRoomData)translator.FastGetCSObj(L, 1);
                // password is returned the same way as action, as one string.
                LuaDLL.Lua.lua_pushstring(L, gen_to_be_invoked.password);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_action(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                ApolloWakeUpFriendRoomData gen_to_be_invoked = (ApolloWakeUpFriendRoomData)translator.FastGetCSObj(L, 1);
                    // Slot 2 holds the assigned value, read as a string onto the instance from
                    // slot 1.
                    gen_to_be_invoked.action = LuaDLL.Lua.lua_tostring(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_password(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                ApolloWakeUpFriendRoomData gen_to_be_invoked = (ApolloWakeUpFriendRoomData)translator.FastGetCSObj(L, 1);
                    // Same pattern as the action setter, writing password instead.
                    gen_to_be_invoked.password = LuaDLL.Lua.lua_tostring(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // Nothing is pushed for Lua, so the setter reports zero results.
            return 0;
        }
        
    }
}
