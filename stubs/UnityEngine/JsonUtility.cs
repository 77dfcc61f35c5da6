// Stands in for Unity's JsonUtility: public and [SerializeField] fields of [Serializable] types.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace UnityEngine
{
    public static class JsonUtility
    {
        public static string ToJson(object obj)
        {
            return Write(obj, obj.GetType()).ToJsonString(new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping });
        }

        public static T FromJson<T>(string json)
        {
            return (T)Read(JsonNode.Parse(json), typeof(T));
        }

        private static JsonNode Write(object value, Type type)
        {
            if (type == typeof(string))
            {
                return (string)value ?? "";
            }
            if (type.IsPrimitive)
            {
                return JsonSerializer.SerializeToNode(value, type);
            }
            if (type.IsArray)
            {
                JsonArray array = new JsonArray();
                foreach (object item in (Array)value ?? Array.Empty<object>())
                {
                    array.Add(Write(item, type.GetElementType()));
                }
                return array;
            }
            JsonObject node = new JsonObject();
            if (value != null)
            {
                foreach (FieldInfo field in Fields(type))
                {
                    node[field.Name] = Write(field.GetValue(value), field.FieldType);
                }
            }
            return node;
        }

        private static object Read(JsonNode node, Type type)
        {
            if (node == null)
            {
                return null;
            }
            if (type.IsPrimitive || type == typeof(string))
            {
                return node.Deserialize(type);
            }
            if (type.IsArray)
            {
                JsonArray array = node.AsArray();
                Array items = Array.CreateInstance(type.GetElementType(), array.Count);
                for (int i = 0; i < array.Count; i++)
                {
                    items.SetValue(Read(array[i], type.GetElementType()), i);
                }
                return items;
            }
            object obj = RuntimeHelpers.GetUninitializedObject(type);
            JsonObject fields = node.AsObject();
            foreach (FieldInfo field in Fields(type))
            {
                if (fields.TryGetPropertyValue(field.Name, out JsonNode value))
                {
                    field.SetValue(obj, Read(value, field.FieldType));
                }
            }
            return obj;
        }

        /// <summary>
        /// List&lt;T&gt; fields, Vector3 fields and enum fields without [Serializable] fail this
        /// test and are skipped here, while Unity's JsonUtility writes and reads all three.
        /// </summary>
        private static bool Supported(Type type)
        {
            return type.IsArray ? Supported(type.GetElementType())
                : type.IsPrimitive || type == typeof(string)
                || !typeof(Object).IsAssignableFrom(type) && type.Assembly != typeof(object).Assembly && type.IsDefined(typeof(SerializableAttribute), false);
        }

        private static List<FieldInfo> Fields(Type type)
        {
            List<FieldInfo> fields = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                FieldInfo[] declared = t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                fields.InsertRange(0, Array.FindAll(declared, f => !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && Supported(f.FieldType)
                    && (f.IsPublic || f.IsDefined(typeof(SerializeField), false))));
            }
            return fields;
        }
    }
}
