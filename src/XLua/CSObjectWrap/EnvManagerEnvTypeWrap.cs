/*
 * Exposes the EnvManager.EnvType enum to Lua through xLua. __Register sets up an empty instance
 * side and a class table holding the four enum values, UnderlyingSystemType and a __CastFrom
 * converter. __CastFrom turns a Lua number or member name into an enum value pushed back onto the
 * Lua stack.
 */
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

using System;
using XLua;
namespace XLua.CSObjectWrap
{
    public class EnvManagerEnvTypeWrap
    {
        static LuaCSFunction su;
        public static void __Register(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(EnvManager.EnvType);
            // The enum has no instance methods, getters or setters, so every instance count is
            // zero.
            Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);
            // The 6 reserves room for the six class entries registered below: four values,
            // UnderlyingSystemType and __CastFrom.
            Utils.BeginClassRegister(type, L, null, 6, 0, 0);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TEST", EnvManager.EnvType.TEST);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "DEV", EnvManager.EnvType.DEV);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "PRE_RELEASE", EnvManager.EnvType.PRE_RELEASE);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "RELEASE", EnvManager.EnvType.RELEASE);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(EnvManager.EnvType));
            Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
            Utils.EndClassRegister(type, L, translator);
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CastFrom(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaTypes lua_type = LuaAPI.lua_type(L, 1);
            if (lua_type == LuaTypes.LUA_TNUMBER)
            {
                // The integer is cast with no membership check, so passing 7 yields an EnvType
                // whose value is 7.
                translator.PushEnvManagerEnvType(L, (EnvManager.EnvType)LuaAPI.xlua_tointeger(L, 1));
            }
            else if (lua_type == LuaTypes.LUA_TSTRING)
            {
                // The string is compared against each member name in turn, and the first match is
                // pushed.
                if (LuaAPI.xlua_is_eq_str(L, 1, "TEST"))
				{
                    translator.PushEnvManagerEnvType(L, EnvManager.EnvType.TEST);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "DEV"))
				{
                    translator.PushEnvManagerEnvType(L, EnvManager.EnvType.DEV);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "PRE_RELEASE"))
				{
                    translator.PushEnvManagerEnvType(L, EnvManager.EnvType.PRE_RELEASE);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "RELEASE"))
				{
                    translator.PushEnvManagerEnvType(L, EnvManager.EnvType.RELEASE);
                }
                else
                {
                    // luaL_error raises a Lua error and does not return normally, so nothing is
                    // pushed.
                    return LuaAPI.luaL_error(L, "invalid string for EnvManager.EnvType!");
                }
            }
			else 
			{
				return LuaAPI.luaL_error(L, "invalid lua type for EnvManager.EnvType! Expect number or string, got + " + lua_type);
			}
			
			// One result is returned: the enum value pushed by whichever branch ran.
			return 1;
        }
    }
}
