// Stand-in for the xLua runtime on KeraLua: the registration calls that a wrapper's __Register
// makes. Between Begin*Register and End*Register the tables being filled sit on the Lua stack,
// and the *_IDX constants are their stack positions from the top.
using System;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua
{
    public static class Utils
    {
        // Object side: methods, getters, setters tables.
        public const int METHOD_IDX = -3;
        public const int GETTER_IDX = -2;
        public const int SETTER_IDX = -1;
        // Class side: class table (static functions and values), static getters, static setters.
        public const int CLS_IDX = -3;
        public const int CLS_GETTER_IDX = -2;
        public const int CLS_SETTER_IDX = -1;

        // The counts are the wrapper's estimates; nothing depends on them.
        public static void BeginObjectRegister(Type type, IntPtr L, ObjectTranslator translator, int meta_count, int method_count,
            int getter_count, int setter_count, int type_id = -1)
        {
            KeraLua.Lua s = LuaAPI.State(L);
            s.NewTable();
            s.NewTable();
            s.NewTable();
        }

        public static void EndObjectRegister(Type type, IntPtr L, ObjectTranslator translator, LuaDLL.lua_CSFunction csIndexer,
            LuaDLL.lua_CSFunction csNewIndexer, Type base_type, LuaDLL.lua_CSFunction arrayIndexer, LuaDLL.lua_CSFunction arrayNewIndexer)
        {
            translator.EndObject(L, type);
        }

        // Calling the class table runs creator (class table at 1, arguments from 2); with no
        // creator, a public constructor found by reflection.
        public static void BeginClassRegister(Type type, IntPtr L, LuaDLL.lua_CSFunction creator, int class_field_count,
            int static_getter_count, int static_setter_count)
        {
            KeraLua.Lua s = LuaAPI.State(L);
            if (creator == null)
            {
                s.PushNil();
            }
            else
            {
                ObjectTranslatorPool.Instance.Find(L).PushCSFunction(L, creator);
            }
            s.NewTable();
            s.NewTable();
            s.NewTable();
        }

        public static void EndClassRegister(Type type, IntPtr L, ObjectTranslator translator)
        {
            translator.EndClass(L, type);
            LuaAPI.State(L).Pop(1);
        }

        public static void RegisterFunc(IntPtr L, int idx, string name, LuaDLL.lua_CSFunction func)
        {
            KeraLua.Lua s = LuaAPI.State(L);
            idx = s.AbsIndex(idx);
            LuaAPI.PushString(s, name);
            ObjectTranslatorPool.Instance.Find(L).PushCSFunction(L, func);
            s.RawSet(idx);
        }

        public static void RegisterObject(IntPtr L, ObjectTranslator translator, int idx, string name, object obj)
        {
            KeraLua.Lua s = LuaAPI.State(L);
            idx = s.AbsIndex(idx);
            LuaAPI.PushString(s, name);
            translator.Push(L, obj);
            s.RawSet(idx);
        }
    }
}
