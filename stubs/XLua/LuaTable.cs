// Stand-in for the xLua runtime on KeraLua: a Lua table seen from C#. Reads and writes are raw
// (no metamethods); a Lua number read as object comes back as double.
using System;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua
{
    public class LuaTable : LuaBase
    {
        public LuaTable(int reference, LuaEnv luaenv) : base(reference, luaenv)
        {
        }

        public TValue Get<TKey, TValue>(TKey key)
        {
            IntPtr L = LiveState();
            KeraLua.Lua s = LuaAPI.State(L);
            int oldTop = s.GetTop();
            try
            {
                Push(L);
                luaEnv.translator.Push(L, key);
                s.RawGet(-2);
                object value = luaEnv.translator.GetObject(L, -1, typeof(TValue));
                return value == null ? default(TValue) : (TValue)value;
            }
            finally
            {
                s.SetTop(oldTop);
            }
        }

        public TValue Get<TValue>(string key)
        {
            return Get<string, TValue>(key);
        }

        public void Set<TKey, TValue>(TKey key, TValue value)
        {
            // Lua raises an error for a nil or NaN key, which must not happen outside a protected call.
            if (key == null || (key is double && double.IsNaN((double)(object)key)))
            {
                throw new ArgumentException("a Lua table key cannot be nil or NaN");
            }
            IntPtr L = LiveState();
            KeraLua.Lua s = LuaAPI.State(L);
            int oldTop = s.GetTop();
            try
            {
                Push(L);
                luaEnv.translator.Push(L, key);
                luaEnv.translator.Push(L, value);
                s.RawSet(-3);
            }
            finally
            {
                s.SetTop(oldTop);
            }
        }
    }
}
