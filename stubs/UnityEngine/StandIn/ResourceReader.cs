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
    internal static class ResourceReader
    {
        internal static void Populate(object target, JsonElement json, string where)
        {
            if (json.ValueKind != JsonValueKind.Object)
            {
                throw new FormatException(where + ": expected a JSON object.");
            }

            foreach (FieldInfo field in SerializedFields.Get(target.GetType()))
            {
                if (json.TryGetProperty(field.Name, out JsonElement value)
                    && TryRead(field.FieldType, value, field.GetValue(target), where + "." + field.Name, out object result))
                {
                    field.SetValue(target, result);
                }
            }
        }

        private static bool TryRead(Type type, JsonElement json, object current, string where, out object result)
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
                result = Expect(json, JsonValueKind.String, where).GetString();
                return true;
            }

            if (type == typeof(bool))
            {
                if (json.ValueKind != JsonValueKind.True && json.ValueKind != JsonValueKind.False)
                {
                    throw new FormatException(where + ": expected true or false, found " + json.ValueKind + ".");
                }

                result = json.GetBoolean();
                return true;
            }

            if (type.IsEnum)
            {
                result = ReadEnum(type, json, where);
                return true;
            }

            if (type.IsPrimitive || type == typeof(decimal))
            {
                result = ReadNumber(type, Expect(json, JsonValueKind.Number, where), where);
                return true;
            }

            if (type == typeof(Color))
            {
                Expect(json, JsonValueKind.Object, where);
                result = new Color(
                    Channel(json, "r", 0f, where),
                    Channel(json, "g", 0f, where),
                    Channel(json, "b", 0f, where),
                    Channel(json, "a", 1f, where));
                return true;
            }

            if (type.IsArray)
            {
                Type element = type.GetElementType();
                Expect(json, JsonValueKind.Array, where);
                Array array = Array.CreateInstance(element, json.GetArrayLength());
                int index = 0;
                foreach (JsonElement item in json.EnumerateArray())
                {
                    array.SetValue(ReadElement(element, item, where + "[" + index + "]"), index);
                    index++;
                }

                result = array;
                return true;
            }

            if (SerializedFields.IsList(type))
            {
                Type element = type.GetGenericArguments()[0];
                Expect(json, JsonValueKind.Array, where);
                IList list = (IList)Activator.CreateInstance(type);
                int index = 0;
                foreach (JsonElement item in json.EnumerateArray())
                {
                    list.Add(ReadElement(element, item, where + "[" + index + "]"));
                    index++;
                }

                result = list;
                return true;
            }

            if (SerializedFields.IsSerializableType(type))
            {
                Expect(json, JsonValueKind.Object, where);
                object instance = current ?? ObjectCloner.CreateInstance(type);
                Populate(instance, json, where);
                result = instance;
                return true;
            }

            return false;
        }

        private static object ReadElement(Type element, JsonElement item, string where)
        {
            if (TryRead(element, item, null, where, out object value))
            {
                return value;
            }

            return element.IsValueType ? Activator.CreateInstance(element) : null;
        }

        private static JsonElement Expect(JsonElement json, JsonValueKind kind, string where)
        {
            if (json.ValueKind != kind)
            {
                throw new FormatException(where + ": expected " + kind + ", found " + json.ValueKind + ".");
            }

            return json;
        }

        private static float Channel(JsonElement json, string name, float missing, string where)
        {
            if (!json.TryGetProperty(name, out JsonElement channel))
            {
                return missing;
            }

            return (float)ReadNumber(typeof(float), Expect(channel, JsonValueKind.Number, where + "." + name), where + "." + name);
        }

        private static object ReadEnum(Type type, JsonElement json, string where)
        {
            if (json.ValueKind == JsonValueKind.String)
            {
                if (Enum.TryParse(type, json.GetString(), false, out object parsed))
                {
                    return parsed;
                }

                throw new FormatException(where + ": '" + json.GetString() + "' is not a " + type.Name + ".");
            }

            if (json.ValueKind == JsonValueKind.Number && json.TryGetInt64(out long number))
            {
                return Enum.ToObject(type, number);
            }

            throw new FormatException(where + ": expected a " + type.Name + " name or number.");
        }

        private static object ReadNumber(Type type, JsonElement json, string where)
        {
            try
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

                double real = json.GetDouble();
                if (real != Math.Floor(real))
                {
                    throw new FormatException(where + ": expected a whole number, found " + json.GetRawText() + ".");
                }

                return Convert.ChangeType(real, type, CultureInfo.InvariantCulture);
            }
            catch (OverflowException)
            {
                throw new FormatException(where + ": " + json.GetRawText() + " does not fit in " + type.Name + ".");
            }
            catch (InvalidCastException)
            {
                throw new FormatException(where + ": a number cannot be stored in " + type.Name + ".");
            }
        }
    }
}
