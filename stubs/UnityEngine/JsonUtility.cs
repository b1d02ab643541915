// Stand-in for the engine's JsonUtility: like the engine's, it reads and writes the public fields of
// a class (not its properties); fields missing from the text keep their initial values.
using System;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
    public static class JsonUtility
    {
        static JsonSerializerOptions Options(bool pretty)
        {
            DefaultJsonTypeInfoResolver resolver = new DefaultJsonTypeInfoResolver();
            resolver.Modifiers.Add(info =>
            {
                for (int i = info.Properties.Count - 1; i >= 0; i--)
                {
                    if (info.Properties[i].AttributeProvider is PropertyInfo)
                    {
                        info.Properties.RemoveAt(i);
                    }
                }
            });
            // Only public fields are read and written here, whereas the engine's JsonUtility also
            // handles private fields marked SerializeField.
            return new JsonSerializerOptions
            {
                IncludeFields = true,
                WriteIndented = pretty,
                TypeInfoResolver = resolver,
            };
        }

        static readonly JsonSerializerOptions s_Compact = Options(false);
        static readonly JsonSerializerOptions s_Pretty = Options(true);

        public static T FromJson<T>(string json)
        {
            return (T)FromJson(json, typeof(T));
        }

        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json))
            {
                return null;
            }
            try
            {
                // Top-level JSON arrays parse here; the engine's FromJson rejects them.
                return JsonSerializer.Deserialize(json, type, s_Compact);
            }
            catch (JsonException e)
            {
                throw new ArgumentException("JSON parse error: " + e.Message, e);
            }
        }

        public static string ToJson(object obj, bool prettyPrint = false)
        {
            if (obj == null)
            {
                return "";
            }
            return JsonSerializer.Serialize(obj, obj.GetType(), prettyPrint ? s_Pretty : s_Compact);
        }
    }
}
