// Stand-in for the xLua runtime on KeraLua: a C# handle on a Lua value, held by a registry
// reference that Dispose releases (a finalized handle is released later on the Lua thread).
using System;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua
{
    public abstract class LuaBase : IDisposable
    {
        protected bool disposed;
        protected readonly int luaReference;
        protected readonly LuaEnv luaEnv;

        protected LuaBase(int reference, LuaEnv luaenv)
        {
            luaReference = reference;
            luaEnv = luaenv;
        }

        ~LuaBase()
        {
            Dispose(false);
        }

        internal bool IsDisposed
        {
            get { return disposed; }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposeManagedResources)
        {
            if (disposed)
            {
                return;
            }
            disposed = true;
            if (luaEnv.L == IntPtr.Zero)
            {
                return;
            }
            if (disposeManagedResources)
            {
                LuaAPI.State(luaEnv.L).Unref(KeraLua.LuaRegistry.Index, luaReference);
            }
            else
            {
                luaEnv.translator.QueueRelease(luaReference);
            }
        }

        // The main state of the env; throws once this handle or the env is disposed.
        protected IntPtr LiveState()
        {
            if (disposed || luaEnv.L == IntPtr.Zero)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
            return luaEnv.L;
        }

        internal void Push(IntPtr L)
        {
            LiveState();
            LuaAPI.State(L).RawGetInteger(KeraLua.LuaRegistry.Index, luaReference);
        }
    }
}
