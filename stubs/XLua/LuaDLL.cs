// Stand-in for the xLua runtime on KeraLua: the Lua C API calls that the generated wrappers make
// (XLua.LuaDLL.Lua), handing on to a real Lua 5.4 through the KeraLua package.
using System;
using System.Text;

namespace XLua
{
    // Lua's type numbers (those the wrappers test).
    public enum LuaTypes
    {
        LUA_TBOOLEAN = 1,
        LUA_TNUMBER = 3,
        LUA_TSTRING = 4,
    }
}

namespace XLua.LuaDLL
{
    // A C# function that Lua calls: it reads its arguments from the stack of L, pushes its results
    // and returns how many it pushed.
    public delegate int lua_CSFunction(IntPtr L);

    public static class Lua
    {
        internal static KeraLua.Lua State(IntPtr L)
        {
            return KeraLua.Lua.FromIntPtr(L);
        }

        // The string at idx (a number is given in its string form, on a copy so the stack value
        // stays a number); null for any other type.
        internal static string ToString(KeraLua.Lua state, int idx)
        {
            byte[] bytes = ToBytes(state, idx);
            return bytes == null ? null : Encoding.UTF8.GetString(bytes);
        }

        internal static byte[] ToBytes(KeraLua.Lua state, int idx)
        {
            KeraLua.LuaType type = state.Type(idx);
            if (type == KeraLua.LuaType.String)
            {
                return state.ToBuffer(idx, false);
            }
            if (type == KeraLua.LuaType.Number)
            {
                state.PushCopy(idx);
                byte[] bytes = state.ToBuffer(-1, false);
                state.Pop(1);
                return bytes;
            }
            return null;
        }

        internal static void PushString(KeraLua.Lua state, string str)
        {
            if (str == null)
            {
                state.PushNil();
            }
            else
            {
                state.PushBuffer(Encoding.UTF8.GetBytes(str));
            }
        }

        // An integer, or a float cut toward zero; 0 for what is not a number.
        internal static long ToLong(KeraLua.Lua state, int idx)
        {
            if (state.IsInteger(idx))
            {
                return state.ToInteger(idx);
            }
            double d = state.ToNumber(idx);
            if (double.IsNaN(d) || double.IsInfinity(d))
            {
                return 0;
            }
            return (long)d;
        }

        public static int lua_gettop(IntPtr L)
        {
            return State(L).GetTop();
        }

        public static LuaTypes lua_type(IntPtr L, int idx)
        {
            return (LuaTypes)(int)State(L).Type(idx);
        }

        public static bool lua_isnil(IntPtr L, int idx)
        {
            return State(L).Type(idx) == KeraLua.LuaType.Nil;
        }

        public static bool lua_toboolean(IntPtr L, int idx)
        {
            return State(L).ToBoolean(idx);
        }

        public static double lua_tonumber(IntPtr L, int idx)
        {
            return State(L).ToNumber(idx);
        }

        public static string lua_tostring(IntPtr L, int idx)
        {
            return ToString(State(L), idx);
        }

        public static byte[] lua_tobytes(IntPtr L, int idx)
        {
            return ToBytes(State(L), idx);
        }

        public static IntPtr lua_touserdata(IntPtr L, int idx)
        {
            return State(L).ToUserData(idx);
        }

        public static int xlua_tointeger(IntPtr L, int idx)
        {
            return unchecked((int)ToLong(State(L), idx));
        }

        // Lua 5.4 holds 64-bit integers itself, so a uint64 travels as a Lua integer with the same
        // bits.
        public static ulong lua_touint64(IntPtr L, int idx)
        {
            return unchecked((ulong)ToLong(State(L), idx));
        }

        public static bool lua_isuint64(IntPtr L, int idx)
        {
            return State(L).IsInteger(idx);
        }

        public static bool xlua_is_eq_str(IntPtr L, int idx, string str)
        {
            KeraLua.Lua state = State(L);
            return state.Type(idx) == KeraLua.LuaType.String && ToString(state, idx) == str;
        }

        public static void lua_pushboolean(IntPtr L, bool value)
        {
            State(L).PushBoolean(value);
        }

        public static void lua_pushnumber(IntPtr L, double value)
        {
            State(L).PushNumber(value);
        }

        public static void lua_pushstring(IntPtr L, string str)
        {
            PushString(State(L), str);
        }

        public static void xlua_pushinteger(IntPtr L, int value)
        {
            State(L).PushInteger(value);
        }

        public static void lua_pushuint64(IntPtr L, ulong value)
        {
            State(L).PushInteger(unchecked((long)value));
        }

        // Records the error for the C# function that is running; the function returns the value
        // and the error is raised on the Lua side once it is back there, so no long jump ever
        // crosses C# frames.
        public static int luaL_error(IntPtr L, string message)
        {
            ObjectTranslatorPool.Instance.Find(L).pendingError = message;
            return 0;
        }
    }
}
