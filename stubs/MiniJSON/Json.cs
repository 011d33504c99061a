// Stand-in for Facebook.MiniJSON (the JSON helper that came with the Facebook SDK): hands on to System.Text.Json.
// Deserialize gives what MiniJSON callers expect: Dictionary<string, object> for objects, List<object> for arrays,
// long for whole numbers, double for other numbers, string, bool, or null; invalid text gives null.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace Facebook.MiniJSON {
    public static class Json {
        public static object Deserialize(string json) {
            if (json == null) {
                return null;
            }
            // Parsing here is strict: text with anything after the first value, such as "{}x",
            // makes JsonDocument.Parse throw, so this gives null, while MiniJSON reads the first
            // value and ignores the rest of the text.
            try {
                using (JsonDocument doc = JsonDocument.Parse(json)) {
                    return ToObject(doc.RootElement);
                }
            } catch (JsonException) {
                return null;
            }
        }

        private static object ToObject(JsonElement e) {
            switch (e.ValueKind) {
                case JsonValueKind.Object:
                    var dict = new Dictionary<string, object>();
                    foreach (JsonProperty p in e.EnumerateObject()) {
                        dict[p.Name] = ToObject(p.Value);
                    }
                    return dict;
                case JsonValueKind.Array:
                    var list = new List<object>();
                    foreach (JsonElement item in e.EnumerateArray()) {
                        list.Add(ToObject(item));
                    }
                    return list;
                case JsonValueKind.String:
                    return e.GetString();
                case JsonValueKind.Number:
                    long l;
                    if (e.TryGetInt64(out l)) {
                        return l;
                    }
                    return e.GetDouble();
                case JsonValueKind.True:
                    return true;
                case JsonValueKind.False:
                    return false;
                default:
                    return null;
            }
        }

        // Objects: IDictionary -> object, IList -> array, string/char -> string, bool, numbers; anything else as its
        // ToString() text.
        public static string Serialize(object obj) {
            using (var stream = new MemoryStream()) {
                using (var writer = new Utf8JsonWriter(stream, new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping })) {
                    Write(writer, obj);
                }
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        private static void Write(Utf8JsonWriter w, object obj) {
            if (obj == null) {
                w.WriteNullValue();
            } else if (obj is string s) {
                w.WriteStringValue(s);
            } else if (obj is char c) {
                w.WriteStringValue(c.ToString());
            } else if (obj is bool b) {
                w.WriteBooleanValue(b);
            } else if (obj is IDictionary d) {
                w.WriteStartObject();
                foreach (DictionaryEntry entry in d) {
                    w.WritePropertyName(entry.Key.ToString());
                    Write(w, entry.Value);
                }
                w.WriteEndObject();
            } else if (obj is IList list) {
                w.WriteStartArray();
                foreach (object item in list) {
                    Write(w, item);
                }
                w.WriteEndArray();
            } else if (obj is float f) {
                w.WriteRawValue(f.ToString("R", CultureInfo.InvariantCulture));
            } else if (obj is double || obj is decimal) {
                w.WriteRawValue(Convert.ToDouble(obj).ToString("R", CultureInfo.InvariantCulture));
            } else if (obj is sbyte || obj is byte || obj is short || obj is ushort || obj is int || obj is uint || obj is long) {
                w.WriteNumberValue(Convert.ToInt64(obj));
            } else if (obj is ulong u) {
                w.WriteNumberValue(u);
            } else {
                w.WriteStringValue(obj.ToString());
            }
        }
    }
}
