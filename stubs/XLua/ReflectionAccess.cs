// Stand-in for the xLua runtime on KeraLua: reflection access (xLua's fallback) to the public
// members of types that no wrapper covers, and the CS global that finds types by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua
{
    public partial class ObjectTranslator
    {
        // FieldInfo, PropertyInfo, MethodBase[] (a method group), Type (a nested type) or null.
        private readonly Dictionary<(Type, string, bool), object> members = new Dictionary<(Type, string, bool), object>();
        private readonly Dictionary<(Type, string, bool), int> methodGroups = new Dictionary<(Type, string, bool), int>();
        private readonly Dictionary<string, Type> typesByName = new Dictionary<string, Type>();
        private HashSet<string> namespaces;
        private int namespacesAssemblyCount;

        private object FindMember(Type type, string name, bool isStatic)
        {
            (Type, string, bool) key = (type, name, isStatic);
            object found;
            if (members.TryGetValue(key, out found))
            {
                return found;
            }
            BindingFlags flags = BindingFlags.Public | (isStatic ? BindingFlags.Static : BindingFlags.Instance);
            List<MethodBase> methods = new List<MethodBase>();
            foreach (MemberInfo member in type.GetMember(name, MemberTypes.Method, flags | BindingFlags.FlattenHierarchy))
            {
                MethodInfo method = (MethodInfo)member;
                if (!method.ContainsGenericParameters)
                {
                    methods.Add(method);
                }
            }
            if (methods.Count > 0)
            {
                found = methods.ToArray();
            }
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                found = t.GetField(name, flags | BindingFlags.DeclaredOnly);
                if (found == null)
                {
                    foreach (PropertyInfo property in t.GetProperties(flags | BindingFlags.DeclaredOnly))
                    {
                        if (property.Name == name && property.GetIndexParameters().Length == 0)
                        {
                            found = property;
                            break;
                        }
                    }
                }
                if (found == null && isStatic)
                {
                    found = t.GetNestedType(name, BindingFlags.Public);
                }
            }
            members[key] = found;
            return found;
        }

        private void PushMethodGroup(IntPtr L, Type type, string name, bool isStatic)
        {
            KeraLua.Lua s = LuaAPI.State(L);
            (Type, string, bool) key = (type, name, isStatic);
            int reference;
            if (methodGroups.TryGetValue(key, out reference))
            {
                s.RawGetInteger(Registry, reference);
                return;
            }
            MethodBase[] group = (MethodBase[])FindMember(type, name, isStatic);
            string what = type.Name + "." + name;
            PushCSFunction(L, l => CallMethods(l, group, isStatic ? 1 : 2, !isStatic, what));
            methodGroups[key] = RefValue(s, -1);
        }

        // __index of objects: obj at 1, key at 2. A number key indexes a list or array (from 0).
        private int ReflectIndex(IntPtr L, Type type)
        {
            KeraLua.Lua s = LuaAPI.State(L);
            object obj = FastGetCSObj(L, 1);
            if (s.Type(2) == KeraLua.LuaType.Number)
            {
                IList list = obj as IList;
                Push(L, list == null ? null : list[(int)LuaAPI.ToLong(s, 2)]);
                return 1;
            }
            string name = LuaAPI.ToString(s, 2);
            object member = name == null ? null : FindMember(type, name, false);
            if (member is FieldInfo)
            {
                Push(L, ((FieldInfo)member).GetValue(obj));
            }
            else if (member is PropertyInfo && ((PropertyInfo)member).GetGetMethod() != null)
            {
                Push(L, ((PropertyInfo)member).GetValue(obj));
            }
            else if (member is MethodBase[])
            {
                PushMethodGroup(L, type, name, false);
            }
            else
            {
                s.PushNil();
            }
            return 1;
        }

        // __newindex of objects: obj at 1, key at 2, value at 3.
        private int ReflectNewIndex(IntPtr L, Type type)
        {
            KeraLua.Lua s = LuaAPI.State(L);
            object obj = FastGetCSObj(L, 1);
            IList list = obj as IList;
            if (s.Type(2) == KeraLua.LuaType.Number && list != null)
            {
                Type elementType = type.IsArray ? type.GetElementType() : (type.IsGenericType ? type.GetGenericArguments()[0] : typeof(object));
                list[(int)LuaAPI.ToLong(s, 2)] = GetObject(L, 3, elementType);
                return 0;
            }
            string name = LuaAPI.ToString(s, 2);
            object member = name == null ? null : FindMember(type, name, false);
            if (member is FieldInfo)
            {
                FieldInfo field = (FieldInfo)member;
                field.SetValue(obj, GetObject(L, 3, field.FieldType));
                return 0;
            }
            if (member is PropertyInfo && ((PropertyInfo)member).GetSetMethod() != null)
            {
                PropertyInfo property = (PropertyInfo)member;
                property.SetValue(obj, GetObject(L, 3, property.PropertyType));
                return 0;
            }
            return LuaAPI.luaL_error(L, "no writable field or property " + name + " in " + type.FullName);
        }

        // __index of class tables: class table at 1, key at 2.
        private int ReflectStaticIndex(IntPtr L, Type type)
        {
            KeraLua.Lua s = LuaAPI.State(L);
            string name = LuaAPI.ToString(s, 2);
            object member = name == null ? null : FindMember(type, name, true);
            if (name == "UnderlyingSystemType")
            {
                Push(L, type);
            }
            else if (member is FieldInfo)
            {
                Push(L, ((FieldInfo)member).GetValue(null));
            }
            else if (member is PropertyInfo && ((PropertyInfo)member).GetGetMethod() != null)
            {
                Push(L, ((PropertyInfo)member).GetValue(null));
            }
            else if (member is MethodBase[])
            {
                PushMethodGroup(L, type, name, true);
            }
            else if (member is Type)
            {
                PushClassTable(L, (Type)member);
            }
            else
            {
                s.PushNil();
            }
            return 1;
        }

        // __newindex of class tables: class table at 1, key at 2, value at 3.
        private int ReflectStaticNewIndex(IntPtr L, Type type)
        {
            KeraLua.Lua s = LuaAPI.State(L);
            string name = LuaAPI.ToString(s, 2);
            object member = name == null ? null : FindMember(type, name, true);
            if (member is FieldInfo && !((FieldInfo)member).IsLiteral && !((FieldInfo)member).IsInitOnly)
            {
                FieldInfo field = (FieldInfo)member;
                field.SetValue(null, GetObject(L, 3, field.FieldType));
                return 0;
            }
            if (member is PropertyInfo && ((PropertyInfo)member).GetSetMethod() != null)
            {
                PropertyInfo property = (PropertyInfo)member;
                property.SetValue(null, GetObject(L, 3, property.PropertyType));
                return 0;
            }
            return LuaAPI.luaL_error(L, "no writable static field or property " + name + " in " + type.FullName);
        }

        // __call of class tables: class table at 1, arguments from 2.
        private int ReflectConstruct(IntPtr L, Type type)
        {
            if (type.IsValueType && LuaAPI.lua_gettop(L) == 1)
            {
                Push(L, Activator.CreateInstance(type));
                return 1;
            }
            ConstructorInfo[] constructors = type.GetConstructors();
            if (type.IsAbstract || constructors.Length == 0)
            {
                return LuaAPI.luaL_error(L, type.Name + " does not have a constructor!");
            }
            return CallMethods(L, constructors, 2, false, type.Name + " constructor");
        }

        // Calls the first overload whose parameters take the Lua arguments from argStart on (the
        // object is at 1 for an instance method). Pushes the result, then ref/out values.
        private int CallMethods(IntPtr L, MethodBase[] group, int argStart, bool instance, string what)
        {
            KeraLua.Lua s = LuaAPI.State(L);
            object target = null;
            if (instance)
            {
                target = FastGetCSObj(L, 1);
                if (target == null)
                {
                    return LuaAPI.luaL_error(L, "invalid object for " + what + " (call it with ':')");
                }
            }
            int top = s.GetTop();
            foreach (MethodBase method in group)
            {
                ParameterInfo[] parameters = method.GetParameters();
                object[] args = BindArguments(L, parameters, argStart, top);
                if (args == null)
                {
                    continue;
                }
                object result;
                try
                {
                    result = method is ConstructorInfo ? ((ConstructorInfo)method).Invoke(args) : method.Invoke(target, args);
                }
                catch (TargetInvocationException e)
                {
                    return LuaAPI.luaL_error(L, "c# exception:" + (e.InnerException ?? e));
                }
                s.CheckStack(parameters.Length + 1);
                int n = 0;
                if (method is ConstructorInfo || ((MethodInfo)method).ReturnType != typeof(void))
                {
                    Push(L, result);
                    n++;
                }
                for (int i = 0; i < parameters.Length; i++)
                {
                    if (parameters[i].ParameterType.IsByRef)
                    {
                        Push(L, args[i]);
                        n++;
                    }
                }
                return n;
            }
            return LuaAPI.luaL_error(L, "invalid arguments to " + what + "!");
        }

        // The arguments converted to the parameters, or null when they do not fit. Out parameters
        // take no Lua argument; a params array takes the rest; missing optional ones get their
        // default.
        private object[] BindArguments(IntPtr L, ParameterInfo[] parameters, int argStart, int top)
        {
            object[] args = new object[parameters.Length];
            int next = argStart;
            for (int i = 0; i < parameters.Length; i++)
            {
                ParameterInfo parameter = parameters[i];
                Type type = parameter.ParameterType;
                if (type.IsByRef)
                {
                    type = type.GetElementType();
                    if (parameter.IsOut)
                    {
                        args[i] = type.IsValueType ? Activator.CreateInstance(type) : null;
                        continue;
                    }
                }
                if (i == parameters.Length - 1 && type.IsArray && parameter.IsDefined(typeof(ParamArrayAttribute), false))
                {
                    Type elementType = type.GetElementType();
                    Array rest = Array.CreateInstance(elementType, Math.Max(0, top - next + 1));
                    for (int k = 0; k < rest.Length; k++)
                    {
                        if (!Assignable(L, next + k, elementType))
                        {
                            return null;
                        }
                        rest.SetValue(GetObject(L, next + k, elementType), k);
                    }
                    args[i] = rest;
                    next = top + 1;
                    continue;
                }
                if (next > top)
                {
                    if (!parameter.HasDefaultValue)
                    {
                        return null;
                    }
                    args[i] = parameter.DefaultValue;
                    continue;
                }
                if (!Assignable(L, next, type))
                {
                    return null;
                }
                args[i] = GetObject(L, next, type);
                next++;
            }
            return next > top ? args : null;
        }

        // __index of CS and of its namespace tables: a type gives its class table, a namespace a
        // table of its own; both are kept in the table.
        private int NamespaceIndex(IntPtr L, string path)
        {
            KeraLua.Lua s = LuaAPI.State(L);
            string key = LuaAPI.ToString(s, 2);
            if (key == null)
            {
                s.PushNil();
                return 1;
            }
            string fullName = path.Length == 0 ? key : path + "." + key;
            Type type = FindType(fullName);
            if (type != null)
            {
                PushClassTable(L, type);
            }
            else if (IsNamespace(fullName))
            {
                s.NewTable();
                s.NewTable();
                PushCSFunction(L, l => NamespaceIndex(l, fullName));
                s.SetField(-2, "__index");
                s.SetMetaTable(-2);
            }
            else
            {
                // Unlike xLua, whose CS lookup makes a namespace table for any name that is not a
                // type, this stub gives nil for a name that is neither a type nor a known
                // namespace, so a misspelt CS path fails here at the nil and not at a later member
                // access.
                s.PushNil();
                return 1;
            }
            s.PushCopy(2);
            s.PushCopy(-2);
            s.RawSet(1);
            return 1;
        }

        private Type FindType(string fullName)
        {
            Type type;
            if (typesByName.TryGetValue(fullName, out type))
            {
                return type;
            }
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                type = assembly.GetType(fullName, false);
                if (type != null && type.IsPublic)
                {
                    typesByName[fullName] = type;
                    return type;
                }
            }
            return null;
        }

        private bool IsNamespace(string name)
        {
            Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
            if (namespaces == null || namespacesAssemblyCount != assemblies.Length)
            {
                namespaces = new HashSet<string>();
                namespacesAssemblyCount = assemblies.Length;
                foreach (Assembly assembly in assemblies)
                {
                    Type[] types;
                    try
                    {
                        types = assembly.GetTypes();
                    }
                    catch (ReflectionTypeLoadException e)
                    {
                        types = e.Types;
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                    foreach (Type t in types)
                    {
                        for (string ns = t == null ? null : t.Namespace; !string.IsNullOrEmpty(ns); ns = ns.Substring(0, Math.Max(0, ns.LastIndexOf('.'))))
                        {
                            if (!namespaces.Add(ns))
                            {
                                break;
                            }
                        }
                    }
                }
            }
            return namespaces.Contains(name);
        }
    }
}
