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
    }
}
