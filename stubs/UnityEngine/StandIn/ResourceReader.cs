// Stand-in for the Unity engine: fills an asset's serialized fields from a JSON document (internal),
// for Resources.Load. Lists, arrays, nested [Serializable] classes and structs, enums (name or number),
// numbers, strings, bools, Color {"r","g","b","a"} (a missing "a" is 1) and Vector2/3 {"x","y","z"}.
// A field absent from the JSON keeps its initial value; an engine-object field (Sprite...) is left
// as it is (null).
using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine.StandIn
{
    /// <summary>
    /// Populate walks the type's serialized fields and hands each JSON property with a matching
    /// name to TryRead, which picks a reader by the field's type; a false result leaves the field
    /// untouched. A nested serializable object that is already present is filled in place through
    /// Populate rather than replaced. A JSON null sets a non-engine reference field to null and
    /// leaves a value-type field unchanged. An array or list item that cannot be read becomes its
    /// element type's default.
    /// </summary>
    internal static class ResourceReader
    {
        internal static void Populate(object target, JsonElement json)
        {
            foreach (FieldInfo field in SerializedFields.Get(target.GetType()))
            {
                if (json.TryGetProperty(field.Name, out JsonElement value)
                    && TryRead(field.FieldType, value, field.GetValue(target), out object result))
                {
                    field.SetValue(target, result);
                }
            }
        }

        private static bool TryRead(Type type, JsonElement json, object current, out object result)
        {
            result = null;
            if (typeof(Object).IsAssignableFrom(type) || typeof(IPersistentListenerHolder).IsAssignableFrom(type))
            {
                return false;
            }

            if (json.ValueKind == JsonValueKind.Null)
            {
                return !type.IsValueType;
            }

            if (type == typeof(string))
            {
                result = json.GetString();
                return true;
            }

            if (type == typeof(bool))
            {
                result = json.GetBoolean();
                return true;
            }

            if (type.IsEnum)
            {
                result = ReadEnum(type, json);
                return true;
            }

            if (type.IsPrimitive || type == typeof(decimal))
            {
                result = ReadNumber(type, json);
                return true;
            }

            if (type == typeof(Color))
            {
                result = new Color(
                    Channel(json, "r", 0f),
                    Channel(json, "g", 0f),
                    Channel(json, "b", 0f),
                    Channel(json, "a", 1f));
                return true;
            }

            if (type.IsArray)
            {
                Type element = type.GetElementType();
                Array array = Array.CreateInstance(element, json.GetArrayLength());
                int index = 0;
                foreach (JsonElement item in json.EnumerateArray())
                {
                    array.SetValue(ReadElement(element, item), index);
                    index++;
                }

                result = array;
                return true;
            }

            if (SerializedFields.IsList(type))
            {
                Type element = type.GetGenericArguments()[0];
                IList list = (IList)Activator.CreateInstance(type);
                foreach (JsonElement item in json.EnumerateArray())
                {
                    list.Add(ReadElement(element, item));
                }

                result = list;
                return true;
            }

            if (SerializedFields.IsSerializableType(type))
            {
                object instance = current ?? ObjectCloner.CreateInstance(type);
                Populate(instance, json);
                result = instance;
                return true;
            }

            return false;
        }

        private static object ReadElement(Type element, JsonElement item)
        {
            if (TryRead(element, item, null, out object value))
            {
                return value;
            }

            return element.IsValueType ? Activator.CreateInstance(element) : null;
        }

        private static float Channel(JsonElement json, string name, float missing)
        {
            if (!json.TryGetProperty(name, out JsonElement channel))
            {
                return missing;
            }

            return (float)ReadNumber(typeof(float), channel);
        }

        private static object ReadEnum(Type type, JsonElement json)
        {
            if (json.ValueKind == JsonValueKind.String)
            {
                return Enum.Parse(type, json.GetString(), false);
            }

            return Enum.ToObject(type, json.GetInt64());
        }

        private static object ReadNumber(Type type, JsonElement json)
        {
            if (type == typeof(float) || type == typeof(double))
            {
                return Convert.ChangeType(json.GetDouble(), type, CultureInfo.InvariantCulture);
            }

            if (type == typeof(decimal))
            {
                return json.GetDecimal();
            }

            if (type == typeof(ulong) && json.TryGetUInt64(out ulong unsigned))
            {
                return unsigned;
            }

            if (json.TryGetInt64(out long whole))
            {
                return Convert.ChangeType(whole, type, CultureInfo.InvariantCulture);
            }

            return Convert.ChangeType(json.GetDouble(), type, CultureInfo.InvariantCulture);
        }
    }
}
