// Stands in for Unity's JsonUtility: public and [SerializeField] fields of [Serializable] types.
using System;
using System.Collections;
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
        public static string ToJson(object obj, bool prettyPrint = false)
        {
            return Write(obj, obj.GetType()).ToJsonString(new JsonSerializerOptions { WriteIndented = prettyPrint, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping });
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
            if (type.IsEnum)
            {
                return Convert.ToInt64(value);
            }
            if (type.IsPrimitive)
            {
                return JsonSerializer.SerializeToNode(value, type);
            }
            Type element = Element(type);
            if (element != null)
            {
                JsonArray array = new JsonArray();
                foreach (object item in (IEnumerable)value ?? Array.Empty<object>())
                {
                    array.Add(Write(item, element));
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
            if (type.IsEnum)
            {
                return Enum.ToObject(type, node.GetValue<long>());
            }
            if (type.IsPrimitive || type == typeof(string))
            {
                return node.Deserialize(type);
            }
            Type element = Element(type);
            if (element != null)
            {
                JsonArray array = node.AsArray();
                IList list = type.IsArray ? Array.CreateInstance(element, array.Count) : (IList)Activator.CreateInstance(type);
                for (int i = 0; i < array.Count; i++)
                {
                    object item = Read(array[i], element);
                    if (type.IsArray)
                    {
                        list[i] = item;
                    }
                    else
                    {
                        list.Add(item);
                    }
                }
                return list;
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

        private static Type Element(Type type)
        {
            return type.IsArray ? type.GetElementType()
                : type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) ? type.GetGenericArguments()[0] : null;
        }

        private static bool Supported(Type type)
        {
            Type element = Element(type);
            return element != null ? Element(element) == null && Supported(element)
                : type.IsPrimitive || type.IsEnum || type == typeof(string)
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
