// Stand-in for the xLua runtime on KeraLua: the object translator, which moves values between C#
// and a real Lua 5.4 state (objects as userdata with their type's metatable, Lua tables to arrays
// and objects, Lua functions to delegates), and the pool that finds it from a Lua state.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua
{
    /// <summary>
    /// Finds the translator for a Lua state and turns values between the two runtimes. The pool
    /// maps each main state's handle to its translator; a coroutine's handle is looked up through
    /// its main thread. Init must run before anything is pushed, since it creates the helper table,
    /// the weak cache of object userdata and the shared metamethods. A pushed object takes a slot
    /// in an object list, and its userdata holds only that slot number; the type's metatable is
    /// built once from the members the wrappers registered, with reflection for the rest, and __gc
    /// frees the slot again. Lua values come back as C# values by their type tag: tables become
    /// arrays, lists or field-filled objects, and functions become LuaFunction handles or
    /// delegates.
    /// </summary>
    public class ObjectTranslatorPool
    {
        public static readonly ObjectTranslatorPool Instance = new ObjectTranslatorPool();

        private readonly Dictionary<IntPtr, ObjectTranslator> translators = new Dictionary<IntPtr, ObjectTranslator>();

        internal void Add(IntPtr L, ObjectTranslator translator)
        {
            lock (translators)
            {
                translators[L] = translator;
            }
        }

        internal void Remove(IntPtr L)
        {
            lock (translators)
            {
                translators.Remove(L);
            }
        }

        // L may be the main state or one of its coroutines.
        public ObjectTranslator Find(IntPtr L)
        {
            ObjectTranslator translator;
            lock (translators)
            {
                if (translators.TryGetValue(L, out translator))
                {
                    return translator;
                }
            }
            IntPtr main = KeraLua.Lua.FromIntPtr(L).MainThread.Handle;
            lock (translators)
            {
                translators.TryGetValue(main, out translator);
            }
            return translator;
        }
    }

    public partial class ObjectTranslator
    {
        // Helper functions kept in the registry. wrap() turns a raw C# function, which answers
        // (true, results...) or (false, message), into a Lua function that raises the message with
        // error(); so errors are raised in Lua and no long jump crosses C# frames.
        private const string HelperChunk = @"
local error, select, tostring, type, concat, traceback = error, select, tostring, type, table.concat, debug.traceback
local h = {}
-- xLua's typeof(CS.Some.Class): the System.Type of a class table.
function typeof(cls)
    return cls.UnderlyingSystemType
end
local function check(ok, ...)
    if ok then
        return ...
    end
    error((...), 0)
end
function h.wrap(raw)
    return function(...)
        return check(raw(...))
    end
end
function h.make_index(methods, getters, reflect)
    local n = #methods
    return function(obj, key)
        for i = 1, n do
            local m = methods[i][key]
            if m ~= nil then
                return m
            end
            local g = getters[i][key]
            if g ~= nil then
                return g(obj)
            end
        end
        return reflect(obj, key)
    end
end
function h.make_newindex(setters, reflect)
    local n = #setters
    return function(obj, key, value)
        for i = 1, n do
            local s = setters[i][key]
            if s ~= nil then
                s(obj, value)
                return
            end
        end
        reflect(obj, key, value)
    end
end
function h.make_cls_index(getters, reflect)
    return function(cls, key)
        local g = getters[key]
        if g ~= nil then
            return g()
        end
        return reflect(cls, key)
    end
end
function h.make_cls_newindex(setters, reflect)
    return function(cls, key, value)
        local s = setters[key]
        if s ~= nil then
            s(value)
            return
        end
        reflect(cls, key, value)
    end
end
function h.traceback(msg)
    if type(msg) == 'string' then
        return traceback(msg, 2)
    end
    return msg
end
print = function(...)
    local parts = {}
    for i = 1, select('#', ...) do
        parts[i] = tostring((select(i, ...)))
    end
    h.write(concat(parts, '\t'))
end
return h
";

        private const KeraLua.LuaRegistry Registry = KeraLua.LuaRegistry.Index;

        private static readonly KeraLua.LuaFunction trampoline = Trampoline;
        private static readonly ConcurrentDictionary<Type, Func<LuaFunction, Delegate>> delegateFactories = new ConcurrentDictionary<Type, Func<LuaFunction, Delegate>>();

        internal readonly LuaEnv luaEnv;
        // Set by luaL_error, read by the trampoline when the C# function returns.
        internal string pendingError;

        private readonly List<LuaDLL.lua_CSFunction> functions = new List<LuaDLL.lua_CSFunction>();
        private int helpersRef;
        private int cacheRef;
        private int gcRef;
        private int eqRef;
        private int tostringRef;

        // Pushed objects: the userdata holds the slot number.
        private readonly List<object> objects = new List<object>();
        private readonly Stack<int> freeSlots = new Stack<int>();
        private readonly Dictionary<object, int> objectSlots = new Dictionary<object, int>(new SlotComparer());

        private readonly Dictionary<Type, Action<IntPtr>> loaders = new Dictionary<Type, Action<IntPtr>>();
        private readonly HashSet<Type> loaded = new HashSet<Type>();
        private readonly Dictionary<Type, int[]> wraps = new Dictionary<Type, int[]>();
        private readonly Dictionary<Type, int> metatables = new Dictionary<Type, int>();
        private readonly Dictionary<Type, int> classTables = new Dictionary<Type, int>();

        private readonly Dictionary<IntPtr, WeakReference<LuaFunction>> delegateFunctions = new Dictionary<IntPtr, WeakReference<LuaFunction>>();
        private int pruneAt = 64;
        private readonly ConcurrentQueue<int> releaseQueue = new ConcurrentQueue<int>();

        internal ObjectTranslator(LuaEnv env)
        {
            luaEnv = env;
        }

        // Registers the loader that runs the wrapper's __Register(L) the first time the type's
        // metatable or class table is needed.
        public void DelayWrapLoader(Type type, Action<IntPtr> loader)
        {
            loaders[type] = loader;
        }

        internal void Init(IntPtr L)
        {
            KeraLua.Lua s = LuaAPI.State(L);
            if (s.LoadBuffer(Encoding.UTF8.GetBytes(HelperChunk), "xlua_helpers") != KeraLua.LuaStatus.OK
                || s.PCall(0, 1, 0) != KeraLua.LuaStatus.OK)
            {
                throw new LuaException(LuaAPI.ToString(s, -1));
            }
            helpersRef = s.Ref(Registry);

            s.NewTable();
            s.NewTable();
            s.PushString("v");
            s.SetField(-2, "__mode");
            s.SetMetaTable(-2);
            cacheRef = s.Ref(Registry);

            PushCSFunction(L, Collect);
            gcRef = s.Ref(Registry);
            PushCSFunction(L, Equal);
            eqRef = s.Ref(Registry);
            PushCSFunction(L, ObjectToString);
            tostringRef = s.Ref(Registry);

            s.RawGetInteger(Registry, helpersRef);
            PushCSFunction(L, Write);
            s.SetField(-2, "write");
            s.Pop(1);

            s.NewTable();
            s.NewTable();
            PushCSFunction(L, l => NamespaceIndex(l, ""));
            s.SetField(-2, "__index");
            s.SetMetaTable(-2);
            s.SetGlobal("CS");
        }

        internal void PushHelper(KeraLua.Lua s, string name)
        {
            s.RawGetInteger(Registry, helpersRef);
            s.GetField(-1, name);
            s.Remove(-2);
        }

        // Pushes a C# function as a Lua function (see HelperChunk).
        internal void PushCSFunction(IntPtr L, LuaDLL.lua_CSFunction fn)
        {
            KeraLua.Lua s = LuaAPI.State(L);
            int id = functions.Count;
            functions.Add(fn);
            PushHelper(s, "wrap");
            s.PushInteger(id);
            s.PushCClosure(trampoline, 1);
            s.PCall(1, 1, 0);
        }

        /// <summary>
        /// Every C# function that PushCSFunction pushes runs through this one native closure, which
        /// picks the delegate by the index held in its upvalue; xLua instead pushes each C#
        /// function as a C function of its own.
        /// </summary>
        private static int Trampoline(IntPtr L)
        {
            KeraLua.Lua s = LuaAPI.State(L);
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            int n;
            try
            {
                n = translator.functions[(int)s.ToInteger(KeraLua.Lua.UpValueIndex(1))](L);
            }
            catch (Exception e)
            {
                if (e is TargetInvocationException && e.InnerException != null)
                {
                    e = e.InnerException;
                }
                translator.pendingError = "c# exception:" + e;
                n = 0;
            }
            s.CheckStack(2);
            if (translator.pendingError != null)
            {
                string message = translator.pendingError;
                translator.pendingError = null;
                s.PushBoolean(false);
                LuaAPI.PushString(s, message);
                return 2;
            }
            n = Math.Max(0, Math.Min(n, s.GetTop()));
            s.PushBoolean(true);
            s.Insert(s.GetTop() - n);
            return n + 1;
        }

        /// <summary>
        /// The text is written to standard output with Console.WriteLine; xLua's own print sends it
        /// to the Unity log.
        /// </summary>
        private int Write(IntPtr L)
        {
            Console.WriteLine(LuaAPI.lua_tostring(L, 1));
            return 0;
        }

        internal void ReleasePending(KeraLua.Lua s)
        {
            int reference;
            while (releaseQueue.TryDequeue(out reference))
            {
                s.Unref(Registry, reference);
            }
        }

        // Called by a LuaTable or LuaFunction that the GC finalizes (on another thread).
        internal void QueueRelease(int reference)
        {
            releaseQueue.Enqueue(reference);
        }

        private static int RefValue(KeraLua.Lua s, int idx)
        {
            s.PushCopy(idx);
            return s.Ref(Registry);
        }

        // ---- C# to Lua ----

        public void Push(IntPtr L, object o)
        {
            KeraLua.Lua s = LuaAPI.State(L);
            if (o == null)
            {
                s.PushNil();
                return;
            }
            Type type = o.GetType();
            if (!type.IsEnum)
            {
                switch (Type.GetTypeCode(type))
                {
                    case TypeCode.Boolean:
                        s.PushBoolean((bool)o);
                        return;
                    case TypeCode.String:
                        LuaAPI.PushString(s, (string)o);
                        return;
                    case TypeCode.Char:
                    case TypeCode.SByte:
                    case TypeCode.Byte:
                    case TypeCode.Int16:
                    case TypeCode.UInt16:
                    case TypeCode.Int32:
                    case TypeCode.UInt32:
                    case TypeCode.Int64:
                        s.PushInteger(Convert.ToInt64(o));
                        return;
                    case TypeCode.UInt64:
                        s.PushInteger(unchecked((long)(ulong)o));
                        return;
                    case TypeCode.Single:
                    case TypeCode.Double:
                    case TypeCode.Decimal:
                        s.PushNumber(Convert.ToDouble(o));
                        return;
                }
            }
            if (o is IntPtr)
            {
                s.PushLightUserData((IntPtr)o);
            }
            else if (o is byte[])
            {
                s.PushBuffer((byte[])o);
            }
            else if (o is LuaBase)
            {
                ((LuaBase)o).Push(L);
            }
            else
            {
                PushObject(L, s, o, type);
            }
        }

        // Reference objects and enum values keep one userdata while Lua holds it; other structs get
        // a new userdata (holding a boxed copy) each time.
        private void PushObject(IntPtr L, KeraLua.Lua s, object o, Type type)
        {
            bool cached = !type.IsValueType || type.IsEnum;
            if (cached && PushCached(s, o))
            {
                return;
            }
            PushMetatable(L, type);
            // The type's loader may have pushed this very value (an enum registering its values).
            if (cached && PushCached(s, o))
            {
                s.Remove(-2);
                return;
            }
            int slot;
            if (freeSlots.Count > 0)
            {
                slot = freeSlots.Pop();
                objects[slot] = o;
            }
            else
            {
                slot = objects.Count;
                objects.Add(o);
            }
            IntPtr mem = s.NewUserData(4);
            Marshal.WriteInt32(mem, slot);
            s.PushCopy(-2);
            s.SetMetaTable(-2);
            s.Remove(-2);
            if (cached)
            {
                objectSlots[o] = slot;
                s.RawGetInteger(Registry, cacheRef);
                s.PushCopy(-2);
                s.RawSetInteger(-2, slot);
                s.Pop(1);
            }
        }

        private bool PushCached(KeraLua.Lua s, object o)
        {
            int slot;
            if (!objectSlots.TryGetValue(o, out slot))
            {
                return false;
            }
            s.RawGetInteger(Registry, cacheRef);
            s.RawGetInteger(-1, slot);
            s.Remove(-2);
            if (s.Type(-1) == KeraLua.LuaType.UserData)
            {
                return true;
            }
            s.Pop(1);
            return false;
        }

        // __gc of every object userdata: frees the slot.
        private int Collect(IntPtr L)
        {
            KeraLua.Lua s = LuaAPI.State(L);
            IntPtr mem = s.ToUserData(1);
            if (mem == IntPtr.Zero)
            {
                return 0;
            }
            int slot = Marshal.ReadInt32(mem);
            object o = objects[slot];
            if (o == null)
            {
                return 0;
            }
            objects[slot] = null;
            freeSlots.Push(slot);
            int current;
            if (objectSlots.TryGetValue(o, out current) && current == slot)
            {
                objectSlots.Remove(o);
            }
            return 0;
        }

        private int Equal(IntPtr L)
        {
            object a = FastGetCSObj(L, 1);
            object b = FastGetCSObj(L, 2);
            LuaAPI.lua_pushboolean(L, a != null && a.Equals(b));
            return 1;
        }

        private int ObjectToString(IntPtr L)
        {
            object o = FastGetCSObj(L, 1);
            LuaAPI.lua_pushstring(L, o == null ? "null" : o.ToString());
            return 1;
        }

        // Runs the loaders of the type and of its base types (bases first), once each.
        private void EnsureLoaded(IntPtr L, Type type)
        {
            List<Type> chain = new List<Type>();
            for (Type t = type; t != null; t = t.BaseType)
            {
                chain.Add(t);
            }
            for (int i = chain.Count - 1; i >= 0; i--)
            {
                Action<IntPtr> loader;
                if (loaders.TryGetValue(chain[i], out loader) && loaded.Add(chain[i]))
                {
                    loader(L);
                }
            }
        }

        // Pushes the type's table from the given cache, running the type's wrapper loader first if
        // it has not run; false when the type has none there.
        private bool PushLoaded(IntPtr L, Dictionary<Type, int> cache, Type type)
        {
            int reference;
            if (!cache.ContainsKey(type))
            {
                EnsureLoaded(L, type);
            }
            if (!cache.TryGetValue(type, out reference))
            {
                return false;
            }
            LuaAPI.State(L).RawGetInteger(Registry, reference);
            return true;
        }

        // The metatable of a type's objects: the members registered by the wrappers of the type and
        // of its base types (nearest first), then its public members by reflection.
        private void PushMetatable(IntPtr L, Type type)
        {
            if (PushLoaded(L, metatables, type))
            {
                return;
            }
            KeraLua.Lua s = LuaAPI.State(L);
            s.NewTable();
            int mt = s.GetTop();
            s.PushBoolean(true);
            s.RawSetInteger(mt, 1);
            s.NewTable();
            s.NewTable();
            s.NewTable();
            int levels = 0;
            for (Type t = type; t != null; t = t.BaseType)
            {
                int[] refs;
                if (wraps.TryGetValue(t, out refs))
                {
                    levels++;
                    for (int k = 0; k < 3; k++)
                    {
                        s.RawGetInteger(Registry, refs[k]);
                        s.RawSetInteger(mt + 1 + k, levels);
                    }
                }
            }
            PushHelper(s, "make_index");
            s.PushCopy(mt + 1);
            s.PushCopy(mt + 2);
            PushCSFunction(L, l => ReflectIndex(l, type));
            s.PCall(3, 1, 0);
            s.SetField(mt, "__index");
            PushHelper(s, "make_newindex");
            s.PushCopy(mt + 3);
            PushCSFunction(L, l => ReflectNewIndex(l, type));
            s.PCall(2, 1, 0);
            s.SetField(mt, "__newindex");
            s.RawGetInteger(Registry, gcRef);
            s.SetField(mt, "__gc");
            s.RawGetInteger(Registry, eqRef);
            s.SetField(mt, "__eq");
            s.RawGetInteger(Registry, tostringRef);
            s.SetField(mt, "__tostring");
            s.SetTop(mt);
            metatables[type] = RefValue(s, mt);
        }

        // Utils.EndObjectRegister: keeps the methods, getters and setters tables on the stack.
        internal void EndObject(IntPtr L, Type type)
        {
            KeraLua.Lua s = LuaAPI.State(L);
            int setters = s.Ref(Registry);
            int getters = s.Ref(Registry);
            int methods = s.Ref(Registry);
            wraps[type] = new int[] { methods, getters, setters };
        }

        // Stack: creator (or nil), class table, getters, setters; leaves the class table, which
        // gets static getters/setters, then static members by reflection, and is callable as the
        // constructor (class table at 1, arguments from 2).
        internal void EndClass(IntPtr L, Type type)
        {
            KeraLua.Lua s = LuaAPI.State(L);
            int cls = s.GetTop() - 2;
            s.NewTable();
            int meta = s.GetTop();
            PushHelper(s, "make_cls_index");
            s.PushCopy(cls + 1);
            PushCSFunction(L, l => ReflectStaticIndex(l, type));
            s.PCall(2, 1, 0);
            s.SetField(meta, "__index");
            PushHelper(s, "make_cls_newindex");
            s.PushCopy(cls + 2);
            PushCSFunction(L, l => ReflectStaticNewIndex(l, type));
            s.PCall(2, 1, 0);
            s.SetField(meta, "__newindex");
            if (s.Type(cls - 1) == KeraLua.LuaType.Nil)
            {
                PushCSFunction(L, l => ReflectConstruct(l, type));
            }
            else
            {
                s.PushCopy(cls - 1);
            }
            s.SetField(meta, "__call");
            s.SetMetaTable(cls);
            s.SetTop(cls);
            s.Remove(cls - 1);
            classTables[type] = RefValue(s, -1);
        }

        internal void PushClassTable(IntPtr L, Type type)
        {
            if (PushLoaded(L, classTables, type))
            {
                return;
            }
            KeraLua.Lua s = LuaAPI.State(L);
            s.PushNil();
            s.NewTable();
            s.NewTable();
            s.NewTable();
            EndClass(L, type);
        }

        // ---- Lua to C# ----

        public object FastGetCSObj(IntPtr L, int idx)
        {
            KeraLua.Lua s = LuaAPI.State(L);
            if (s.Type(idx) != KeraLua.LuaType.UserData || !s.GetMetaTable(idx))
            {
                return null;
            }
            bool ours = s.RawGetInteger(-1, 1) == KeraLua.LuaType.Boolean;
            s.Pop(2);
            return ours ? objects[Marshal.ReadInt32(s.ToUserData(idx))] : null;
        }

        public bool Assignable<T>(IntPtr L, int idx)
        {
            return Assignable(L, idx, typeof(T));
        }

        public void Get<T>(IntPtr L, int idx, out T value)
        {
            object o = GetObject(L, idx, typeof(T));
            value = o == null ? default(T) : (T)o;
        }

        public T[] GetParams<T>(IntPtr L, int startIdx)
        {
            int count = Math.Max(0, LuaAPI.lua_gettop(L) - startIdx + 1);
            T[] result = new T[count];
            for (int i = 0; i < count; i++)
            {
                Get(L, startIdx + i, out result[i]);
            }
            return result;
        }

        public T GetDelegate<T>(IntPtr L, int idx) where T : class
        {
            return GetDelegate(L, idx, typeof(T)) as T;
        }

        internal bool Assignable(IntPtr L, int idx, Type type)
        {
            KeraLua.Lua s = LuaAPI.State(L);
            if (type == typeof(object))
            {
                return true;
            }
            Type underlying = Nullable.GetUnderlyingType(type) ?? type;
            switch (s.Type(idx))
            {
                case KeraLua.LuaType.None:
                case KeraLua.LuaType.Nil:
                    return !type.IsValueType || underlying != type;
                case KeraLua.LuaType.Number:
                    return underlying.IsEnum || IsNumeric(underlying);
                case KeraLua.LuaType.String:
                    return type == typeof(string) || type == typeof(byte[]);
                case KeraLua.LuaType.Boolean:
                    return underlying == typeof(bool);
                case KeraLua.LuaType.Table:
                    return type == typeof(LuaTable) || type.IsArray || IsList(type) || CanFill(type);
                case KeraLua.LuaType.Function:
                    return type == typeof(LuaFunction) || IsDelegate(type);
                case KeraLua.LuaType.UserData:
                    object o = FastGetCSObj(L, idx);
                    return o != null && type.IsInstanceOfType(o);
                case KeraLua.LuaType.LightUserData:
                    return type == typeof(IntPtr);
                default:
                    return false;
            }
        }

        public object GetObject(IntPtr L, int idx, Type type)
        {
            KeraLua.Lua s = LuaAPI.State(L);
            idx = s.AbsIndex(idx);
            KeraLua.LuaType luaType = s.Type(idx);
            if (luaType == KeraLua.LuaType.None || luaType == KeraLua.LuaType.Nil)
            {
                return null;
            }
            type = Nullable.GetUnderlyingType(type) ?? type;
            switch (luaType)
            {
                case KeraLua.LuaType.Number:
                    if (type == typeof(object))
                    {
                        return s.ToNumber(idx);
                    }
                    if (type == typeof(string))
                    {
                        return LuaAPI.ToString(s, idx);
                    }
                    return ToNumber(s, idx, type);
                case KeraLua.LuaType.String:
                    if (type == typeof(byte[]))
                    {
                        return LuaAPI.ToBytes(s, idx);
                    }
                    return type == typeof(string) || type == typeof(object) ? LuaAPI.ToString(s, idx) : null;
                case KeraLua.LuaType.Boolean:
                    return type == typeof(bool) || type == typeof(object) ? (object)s.ToBoolean(idx) : null;
                case KeraLua.LuaType.Table:
                    return TableToObject(L, s, idx, type);
                case KeraLua.LuaType.Function:
                    if (type == typeof(LuaFunction) || type == typeof(object))
                    {
                        ReleasePending(s);
                        return new LuaFunction(RefValue(s, idx), luaEnv);
                    }
                    return IsDelegate(type) ? GetDelegate(L, idx, type) : null;
                case KeraLua.LuaType.UserData:
                    object o = FastGetCSObj(L, idx);
                    if (o != null && type.IsInstanceOfType(o))
                    {
                        return o;
                    }
                    return type == typeof(IntPtr) ? (object)s.ToUserData(idx) : null;
                case KeraLua.LuaType.LightUserData:
                    return type == typeof(IntPtr) || type == typeof(object) ? (object)s.ToUserData(idx) : null;
                default:
                    return null;
            }
        }

        private static bool IsNumeric(Type type)
        {
            TypeCode code = Type.GetTypeCode(type);
            return !type.IsEnum && code >= TypeCode.Char && code <= TypeCode.Decimal;
        }

        private static bool IsDelegate(Type type)
        {
            return typeof(Delegate).IsAssignableFrom(type) && type != typeof(Delegate) && type != typeof(MulticastDelegate);
        }

        private static bool IsList(Type type)
        {
            return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>);
        }

        // A class with a parameterless constructor, or a struct, filled from a table's fields.
        private static bool CanFill(Type type)
        {
            if (type.IsAbstract || type.IsInterface || type.IsPrimitive || type.IsEnum || type == typeof(string) || IsDelegate(type))
            {
                return false;
            }
            return type.IsValueType || type.GetConstructor(Type.EmptyTypes) != null;
        }

        private static object ToNumber(KeraLua.Lua s, int idx, Type type)
        {
            if (type.IsEnum)
            {
                return Enum.ToObject(type, LuaAPI.ToLong(s, idx));
            }
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return Convert.ChangeType(s.ToNumber(idx), type);
                case TypeCode.UInt64:
                    return unchecked((ulong)LuaAPI.ToLong(s, idx));
                case TypeCode.Char:
                case TypeCode.SByte:
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                    return Convert.ChangeType(LuaAPI.ToLong(s, idx), type);
                default:
                    return null;
            }
        }

        private object TableToObject(IntPtr L, KeraLua.Lua s, int idx, Type type)
        {
            if (type == typeof(LuaTable) || type == typeof(object))
            {
                ReleasePending(s);
                return new LuaTable(RefValue(s, idx), luaEnv);
            }
            if (type.IsArray || IsList(type))
            {
                Type elementType = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                int length = s.RawLen(idx);
                IList list = type.IsArray ? Array.CreateInstance(elementType, length) : (IList)Activator.CreateInstance(type);
                for (int i = 0; i < length; i++)
                {
                    s.RawGetInteger(idx, i + 1);
                    object element = GetObject(L, -1, elementType);
                    s.Pop(1);
                    if (type.IsArray)
                    {
                        list[i] = element;
                    }
                    else
                    {
                        list.Add(element);
                    }
                }
                return list;
            }
            if (!CanFill(type))
            {
                return null;
            }
            object o = Activator.CreateInstance(type);
            foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!field.IsInitOnly)
                {
                    if (PushField(s, idx, field.Name))
                    {
                        field.SetValue(o, GetObject(L, -1, field.FieldType));
                    }
                    s.Pop(1);
                }
            }
            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.GetSetMethod() != null && property.GetIndexParameters().Length == 0)
                {
                    if (PushField(s, idx, property.Name))
                    {
                        property.SetValue(o, GetObject(L, -1, property.PropertyType));
                    }
                    s.Pop(1);
                }
            }
            return o;
        }

        // Pushes table[name] (raw); true when it is not nil.
        private static bool PushField(KeraLua.Lua s, int idx, string name)
        {
            LuaAPI.PushString(s, name);
            return s.RawGet(idx) != KeraLua.LuaType.Nil;
        }

        // ---- Lua functions as delegates ----

        // The same Lua function gives the same delegate for a type, so `-=` removes it.
        internal object GetDelegate(IntPtr L, int idx, Type type)
        {
            KeraLua.Lua s = LuaAPI.State(L);
            switch (s.Type(idx))
            {
                case KeraLua.LuaType.Function:
                    ReleasePending(s);
                    IntPtr key = s.ToPointer(idx);
                    WeakReference<LuaFunction> weak;
                    LuaFunction fn = null;
                    if (!delegateFunctions.TryGetValue(key, out weak) || !weak.TryGetTarget(out fn) || fn.IsDisposed)
                    {
                        PruneDelegateFunctions();
                        fn = new LuaFunction(RefValue(s, idx), luaEnv);
                        delegateFunctions[key] = new WeakReference<LuaFunction>(fn);
                    }
                    return fn.GetDelegate(type);
                case KeraLua.LuaType.UserData:
                    object o = FastGetCSObj(L, idx);
                    return type.IsInstanceOfType(o) ? o : null;
                default:
                    return null;
            }
        }

        private void PruneDelegateFunctions()
        {
            if (delegateFunctions.Count < pruneAt)
            {
                return;
            }
            List<IntPtr> dead = new List<IntPtr>();
            foreach (KeyValuePair<IntPtr, WeakReference<LuaFunction>> pair in delegateFunctions)
            {
                LuaFunction fn;
                if (!pair.Value.TryGetTarget(out fn))
                {
                    dead.Add(pair.Key);
                }
            }
            foreach (IntPtr key in dead)
            {
                delegateFunctions.Remove(key);
            }
            pruneAt = Math.Max(64, delegateFunctions.Count * 2);
        }

        // Builds, once per delegate type, a factory of delegates that call LuaFunction.InvokeDelegate.
        internal static Delegate MakeDelegate(Type type, LuaFunction fn)
        {
            return delegateFactories.GetOrAdd(type, MakeDelegateFactory)(fn);
        }

        private static Func<LuaFunction, Delegate> MakeDelegateFactory(Type type)
        {
            MethodInfo invoke = type.GetMethod("Invoke");
            ParameterInfo[] parameters = invoke.GetParameters();
            ParameterExpression fn = Expression.Parameter(typeof(LuaFunction), "fn");
            ParameterExpression[] arguments = new ParameterExpression[parameters.Length];
            Expression[] boxed = new Expression[parameters.Length];
            for (int i = 0; i < parameters.Length; i++)
            {
                arguments[i] = Expression.Parameter(parameters[i].ParameterType, parameters[i].Name);
                boxed[i] = Expression.Convert(arguments[i], typeof(object));
            }
            Type returnType = invoke.ReturnType == typeof(void) ? null : invoke.ReturnType;
            Expression body = Expression.Call(fn,
                typeof(LuaFunction).GetMethod("InvokeDelegate", BindingFlags.NonPublic | BindingFlags.Instance),
                Expression.NewArrayInit(typeof(object), boxed),
                Expression.Constant(returnType, typeof(Type)));
            if (returnType != null)
            {
                body = Expression.Convert(body, returnType);
            }
            LambdaExpression inner = Expression.Lambda(type, body, arguments);
            return Expression.Lambda<Func<LuaFunction, Delegate>>(inner, fn).Compile();
        }

        // ---- C# calling Lua ----

        // Calls fn with args on the main state; a Lua error becomes a LuaException. With a
        // returnType, gives its first result converted to that type.
        internal object[] CallLua(LuaFunction fn, object[] args, Type returnType)
        {
            IntPtr L = luaEnv.L;
            if (L == IntPtr.Zero)
            {
                throw new ObjectDisposedException("LuaEnv");
            }
            KeraLua.Lua s = LuaAPI.State(L);
            ReleasePending(s);
            int oldTop = s.GetTop();
            args = args ?? new object[0];
            try
            {
                s.CheckStack(args.Length + 3);
                PushHelper(s, "traceback");
                fn.Push(L);
                foreach (object arg in args)
                {
                    Push(L, arg);
                }
            }
            catch
            {
                s.SetTop(oldTop);
                throw;
            }
            return CallFunction(L, oldTop, args.Length, returnType);
        }

        // Stack: (oldTop values) traceback, function, nargs arguments.
        internal object[] CallFunction(IntPtr L, int oldTop, int nargs, Type returnType)
        {
            KeraLua.Lua s = LuaAPI.State(L);
            KeraLua.LuaStatus status = s.PCall(nargs, returnType == null ? -1 : 1, oldTop + 1);
            try
            {
                if (status != KeraLua.LuaStatus.OK)
                {
                    string message = LuaAPI.ToString(s, -1) ?? ("(error object is a " + s.TypeName(-1) + " value)");
                    throw new LuaException(message);
                }
                if (returnType != null)
                {
                    object value = GetObject(L, -1, returnType);
                    if (value == null && returnType.IsValueType)
                    {
                        value = Activator.CreateInstance(returnType);
                    }
                    return new object[] { value };
                }
                object[] results = new object[s.GetTop() - oldTop - 1];
                for (int i = 0; i < results.Length; i++)
                {
                    results[i] = GetObject(L, oldTop + 2 + i, typeof(object));
                }
                return results;
            }
            finally
            {
                s.SetTop(oldTop);
            }
        }

        // Same slot for the same object (by reference) or the same enum value.
        private class SlotComparer : IEqualityComparer<object>
        {
            public new bool Equals(object a, object b)
            {
                return a is Enum ? a.Equals(b) : ReferenceEquals(a, b);
            }

            public int GetHashCode(object o)
            {
                return o is Enum ? o.GetHashCode() : RuntimeHelpers.GetHashCode(o);
            }
        }
    }
}
