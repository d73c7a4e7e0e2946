// Stand-in for UnityEngine.JsonUtility: JSON of an object's public and [SerializeField] fields, as Unity's serializer picks them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
    public static class JsonUtility
    {
        public static string ToJson(object obj) => ToJson(obj, false);

        /// <summary>Pretty output is indented by four spaces. Null strings and lists are written empty, as Unity does.</summary>
        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null) return "";
            var stream = new MemoryStream();
            var options = new JsonWriterOptions { Indented = prettyPrint, IndentSize = 4, NewLine = "\n", Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
            using (var writer = new Utf8JsonWriter(stream, options))
            {
                WriteObject(writer, obj);
            }
            return Encoding.UTF8.GetString(stream.ToArray());
        }

        /// <summary>A new T with the fields the JSON names set; the others keep their initial values.</summary>
        public static T FromJson<T>(string json)
        {
            if (string.IsNullOrEmpty(json)) return default;
            // T is created through its constructor whatever it is, whereas Unity's FromJson throws
            // an ArgumentException for MonoBehaviour and ScriptableObject types.
            object obj = Activator.CreateInstance(typeof(T), true);
            using (JsonDocument doc = JsonDocument.Parse(json))
            {
                ReadObject(doc.RootElement, obj);
            }
            return (T)obj;
        }

        static List<FieldInfo> Fields(Type type)
        {
            var fields = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                var own = new List<FieldInfo>();
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && CanSerialize(f.FieldType))
                        own.Add(f);
                }
                fields.InsertRange(0, own);
            }
            return fields;
        }

        static bool CanSerialize(Type t)
        {
            Type element = ElementType(t);
            if (element != null) return ElementType(element) == null && CanSerialize(element);
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsDefined(typeof(SerializableAttribute), false);
        }

        static Type ElementType(Type t)
        {
            if (t.IsArray) return t.GetElementType();
            return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;
        }

        static void WriteObject(Utf8JsonWriter w, object obj)
        {
            w.WriteStartObject();
            // Fields come from the runtime type, so a nested derived instance also writes its own
            // fields; Unity writes a nested value as the field's declared type.
            foreach (FieldInfo f in Fields(obj.GetType()))
            {
                w.WritePropertyName(f.Name);
                WriteValue(w, f.FieldType, f.GetValue(obj));
            }
            w.WriteEndObject();
        }

        static void WriteValue(Utf8JsonWriter w, Type t, object v)
        {
            Type element = ElementType(t);
            if (t == typeof(string)) w.WriteStringValue((string)v ?? "");
            else if (t == typeof(bool)) w.WriteBooleanValue((bool)v);
            else if (t == typeof(float)) w.WriteNumberValue((float)v);
            else if (t == typeof(double)) w.WriteNumberValue((double)v);
            else if (t.IsPrimitive || t.IsEnum) w.WriteNumberValue(Convert.ToInt64(v));
            else if (element != null)
            {
                w.WriteStartArray();
                if (v != null)
                {
                    foreach (object item in (IEnumerable)v) WriteValue(w, element, item);
                }
                w.WriteEndArray();
            }
            else WriteObject(w, v ?? Activator.CreateInstance(t, true));
        }

        static void ReadObject(JsonElement json, object obj)
        {
            if (json.ValueKind != JsonValueKind.Object) throw new ArgumentException("JSON must represent an object type.");
            foreach (FieldInfo f in Fields(obj.GetType()))
            {
                if (json.TryGetProperty(f.Name, out JsonElement value)) f.SetValue(obj, ReadValue(value, f.FieldType, f.GetValue(obj)));
            }
        }

        static object ReadValue(JsonElement json, Type t, object old)
        {
            Type element = ElementType(t);
            if (t == typeof(string)) return json.ValueKind == JsonValueKind.String ? json.GetString() : old;
            if (t == typeof(bool)) return json.ValueKind == JsonValueKind.True;
            if (t.IsEnum) return Enum.ToObject(t, json.GetInt64());
            if (t.IsPrimitive) return Convert.ChangeType(json.GetDouble(), t);
            if (element != null)
            {
                var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(element));
                if (json.ValueKind == JsonValueKind.Array)
                {
                    foreach (JsonElement item in json.EnumerateArray()) list.Add(ReadValue(item, element, null));
                }
                if (!t.IsArray) return list;
                Array array = Array.CreateInstance(element, list.Count);
                list.CopyTo(array, 0);
                return array;
            }
            object obj = old ?? Activator.CreateInstance(t, true);
            ReadObject(json, obj);
            return obj;
        }
    }
}
