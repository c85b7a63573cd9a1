// Stand-in for MiniJSON's Json: reading hands on to System.Text.Json and gives the plain shapes
// MiniJSON gives; writing walks dictionaries, lists and values the way MiniJSON writes them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.Json;

namespace MiniJSON
{
    public static class Json
    {
        /// <summary>
        /// Objects become Dictionary&lt;string, object&gt;, arrays List&lt;object&gt;, integral numbers
        /// long, other numbers double; null or invalid JSON gives null.
        /// </summary>
        public static object Deserialize(string json)
        {
            if (json == null)
            {
                return null;
            }
            try
            {
                using (JsonDocument document = JsonDocument.Parse(json))
                {
                    return Read(document.RootElement);
                }
            }
            catch (JsonException)
            {
                return null;
            }
        }

        static object Read(JsonElement element)
        {
            switch (element.ValueKind)
            {
                case JsonValueKind.Object:
                    Dictionary<string, object> table = new Dictionary<string, object>();
                    foreach (JsonProperty property in element.EnumerateObject())
                    {
                        table[property.Name] = Read(property.Value);
                    }
                    return table;
                case JsonValueKind.Array:
                    List<object> array = new List<object>();
                    foreach (JsonElement item in element.EnumerateArray())
                    {
                        array.Add(Read(item));
                    }
                    return array;
                case JsonValueKind.String:
                    return element.GetString();
                case JsonValueKind.Number:
                    long integral;
                    if (element.TryGetInt64(out integral))
                    {
                        return integral;
                    }
                    return element.GetDouble();
                case JsonValueKind.True:
                    return true;
                case JsonValueKind.False:
                    return false;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Dictionaries (keys by ToString), lists and other enumerables, strings, numbers, bools,
        /// enums (as numbers) and null; anything else is written as its ToString() string.
        /// </summary>
        public static string Serialize(object obj)
        {
            StringBuilder builder = new StringBuilder();
            Write(obj, builder);
            return builder.ToString();
        }

        static void Write(object value, StringBuilder builder)
        {
            if (value == null)
            {
                builder.Append("null");
            }
            else if (value is string)
            {
                WriteString((string)value, builder);
            }
            else if (value is char)
            {
                WriteString(value.ToString(), builder);
            }
            else if (value is bool)
            {
                builder.Append((bool)value ? "true" : "false");
            }
            else if (value is Enum)
            {
                // MiniJSON has no enum case and writes an enum as its quoted ToString() name; this
                // stub writes the underlying number instead.
                builder.Append(Convert.ToInt64(value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture));
            }
            else if (value is float)
            {
                builder.Append(((float)value).ToString("R", CultureInfo.InvariantCulture));
            }
            else if (value is double)
            {
                builder.Append(((double)value).ToString("R", CultureInfo.InvariantCulture));
            }
            else if (value is sbyte || value is byte || value is short || value is ushort || value is int
                || value is uint || value is long || value is ulong || value is decimal)
            {
                // This stub writes a decimal with all its digits, while MiniJSON converts it to
                // double and writes it with "R", which can drop digits.
                builder.Append(((IFormattable)value).ToString(null, CultureInfo.InvariantCulture));
            }
            else if (value is IDictionary)
            {
                WriteObject((IDictionary)value, builder);
            }
            else if (value is IEnumerable)
            {
                // MiniJSON writes only IList values as arrays, and other enumerables fall through
                // to a quoted ToString(); this stub writes every enumerable that is not a
                // dictionary as an array.
                WriteArray((IEnumerable)value, builder);
            }
            else
            {
                WriteString(value.ToString(), builder);
            }
        }

        static void WriteObject(IDictionary table, StringBuilder builder)
        {
            builder.Append('{');
            bool first = true;
            foreach (DictionaryEntry entry in table)
            {
                if (!first)
                {
                    builder.Append(',');
                }
                WriteString(entry.Key.ToString(), builder);
                builder.Append(':');
                Write(entry.Value, builder);
                first = false;
            }
            builder.Append('}');
        }

        static void WriteArray(IEnumerable array, StringBuilder builder)
        {
            builder.Append('[');
            bool first = true;
            foreach (object item in array)
            {
                if (!first)
                {
                    builder.Append(',');
                }
                Write(item, builder);
                first = false;
            }
            builder.Append(']');
        }

        static void WriteString(string text, StringBuilder builder)
        {
            builder.Append('"');
            foreach (char c in text)
            {
                switch (c)
                {
                    case '"':
                        builder.Append("\\\"");
                        break;
                    case '\\':
                        builder.Append("\\\\");
                        break;
                    case '\b':
                        builder.Append("\\b");
                        break;
                    case '\f':
                        builder.Append("\\f");
                        break;
                    case '\n':
                        builder.Append("\\n");
                        break;
                    case '\r':
                        builder.Append("\\r");
                        break;
                    case '\t':
                        builder.Append("\\t");
                        break;
                    default:
                        if (c < ' ')
                        {
                            builder.Append("\\u").Append(((int)c).ToString("x4", CultureInfo.InvariantCulture));
                        }
                        else
                        {
                            builder.Append(c);
                        }
                        break;
                }
            }
            builder.Append('"');
        }
    }
}
