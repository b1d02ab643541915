// Stand-in for the xLua runtime's code-generation attributes. They only mark types and methods;
// the stand-in runtime reads none of them.
using System;

namespace XLua
{
    public enum GenFlag
    {
        No = 0,
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public class LuaCallCSharpAttribute : Attribute
    {
        public LuaCallCSharpAttribute()
        {
        }

        public LuaCallCSharpAttribute(GenFlag flag)
        {
        }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public class CSharpCallLuaAttribute : Attribute
    {
    }
}

// Marks a static method that native code calls back (the generated wrappers, the pre-downloader).
[AttributeUsage(AttributeTargets.Method)]
public class MonoPInvokeCallbackAttribute : Attribute
{
    public MonoPInvokeCallbackAttribute(Type type)
    {
    }
}
