// Stand-in for the xLua runtime on KeraLua: a Lua 5.4 state with the standard libraries, the CS
// global and typeof, print to the console, and the translator through which the generated glue
// registers the wrappers (translator.DelayWrapLoader).
using System;
using System.Text;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua
{
    public class LuaException : Exception
    {
        public LuaException(string message) : base(message)
        {
        }
    }

    public class LuaEnv : IDisposable
    {
        public ObjectTranslator translator;

        private KeraLua.Lua state;
        private LuaTable global;

        public LuaEnv()
        {
            state = new KeraLua.Lua(true);
            state.Encoding = Encoding.UTF8;
            L = state.Handle;
            translator = new ObjectTranslator(this);
            ObjectTranslatorPool.Instance.Add(L, translator);
            translator.Init(L);
            state.RawGetInteger(KeraLua.LuaRegistry.Index, (long)KeraLua.LuaRegistryIndex.Globals);
            global = new LuaTable(state.Ref(KeraLua.LuaRegistry.Index), this);
        }

        // The main Lua state; IntPtr.Zero once disposed.
        public IntPtr L { get; private set; }

        public LuaTable Global
        {
            get { return global; }
        }

        // Runs a chunk and gives its results; a Lua error (syntax or run time) becomes a
        // LuaException with the message and a Lua stack traceback.
        public object[] DoString(string chunk, string chunkName = "chunk")
        {
            if (L == IntPtr.Zero)
            {
                throw new ObjectDisposedException("LuaEnv");
            }
            translator.ReleasePending(state);
            int oldTop = state.GetTop();
            translator.PushHelper(state, "traceback");
            if (state.LoadBuffer(Encoding.UTF8.GetBytes(chunk), chunkName) != KeraLua.LuaStatus.OK)
            {
                string message = LuaAPI.ToString(state, -1);
                state.SetTop(oldTop);
                throw new LuaException(message);
            }
            return translator.CallFunction(L, oldTop, 0, null);
        }

        public void Dispose()
        {
            if (L == IntPtr.Zero)
            {
                return;
            }
            IntPtr closing = L;
            state.Close();
            ObjectTranslatorPool.Instance.Remove(closing);
            L = IntPtr.Zero;
        }
    }
}
