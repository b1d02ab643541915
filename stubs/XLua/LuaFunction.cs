// Stand-in for the xLua runtime on KeraLua: a Lua function seen from C#, callable directly or
// through delegates of any type made from it (one delegate per type, so equal ones come back).
using System;
using System.Collections.Generic;

namespace XLua
{
    public class LuaFunction : LuaBase
    {
        private Dictionary<Type, Delegate> delegates;

        public LuaFunction(int reference, LuaEnv luaenv) : base(reference, luaenv)
        {
        }

        // A Lua error becomes a LuaException.
        public object[] Call(params object[] args)
        {
            return luaEnv.translator.CallLua(this, args, null);
        }

        internal Delegate GetDelegate(Type type)
        {
            if (delegates == null)
            {
                delegates = new Dictionary<Type, Delegate>();
            }
            Delegate d;
            if (!delegates.TryGetValue(type, out d))
            {
                d = ObjectTranslator.MakeDelegate(type, this);
                delegates[type] = d;
            }
            return d;
        }

        // Called by the delegates; returnType is null for a void delegate.
        internal object InvokeDelegate(object[] args, Type returnType)
        {
            object[] results = luaEnv.translator.CallLua(this, args, returnType);
            return returnType == null ? null : results[0];
        }
    }
}
