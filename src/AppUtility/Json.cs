using System.Collections.Generic;
using System.Text.Json;

namespace AppUtility
{
    /// <summary>
    /// JSON text to and from plain objects: an object is a Dictionary&lt;string, object&gt;, an array a
    /// List&lt;object&gt;, a whole number an int (BassStruct sets int fields with it), any other number a
    /// double. A trailing comma, as csvReader writes, is accepted; text that is not JSON gives null.
    /// </summary>
    public class Json
    {
        public static object Deserialize(string json)
        {
            JsonDocumentOptions options = new JsonDocumentOptions();
            options.AllowTrailingCommas = true;
            try
            {
                using (JsonDocument document = JsonDocument.Parse(json, options))
                {
                    return ToObject(document.RootElement);
                }
            }
            catch (JsonException)
            {
                return null;
            }
        }

        public static string Serialize(object obj)
        {
            return JsonSerializer.Serialize(obj);
        }

        private static object ToObject(JsonElement element)
        {
            switch (element.ValueKind)
            {
                case JsonValueKind.Object:
                    Dictionary<string, object> dic = new Dictionary<string, object>();
                    foreach (JsonProperty property in element.EnumerateObject())
                    {
                        dic[property.Name] = ToObject(property.Value);
                    }
                    return dic;
                case JsonValueKind.Array:
                    List<object> list = new List<object>();
                    foreach (JsonElement item in element.EnumerateArray())
                    {
                        list.Add(ToObject(item));
                    }
                    return list;
                case JsonValueKind.String:
                    return element.GetString();
                case JsonValueKind.Number:
                    int value;
                    if (element.TryGetInt32(out value))
                    {
                        return value;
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
    }
}
