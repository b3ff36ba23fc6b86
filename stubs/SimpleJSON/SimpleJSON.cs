// Stand-in for the SimpleJSON library (and the MiniJSON namespace): a read-only view handed on to System.Text.Json.
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.Json;

namespace SimpleJSON
{
    public static class JSON
    {
        public static JSONNode Parse(string aJSON)
        {
            // Reads the first value only and ignores any text after it, as the library does
            // (CrossPromotion parses the reply with "?p=NN" appended).
            var reader = new Utf8JsonReader(Encoding.UTF8.GetBytes(aJSON),
                new JsonReaderOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip });
            using (JsonDocument doc = JsonDocument.ParseValue(ref reader))
                return new JSONNode(doc.RootElement.Clone());
        }
    }

    // A missing key or index gives a node of kind Undefined: Value "", Count 0, string null.
    public class JSONNode
    {
        readonly JsonElement e;

        internal JSONNode(JsonElement element) { e = element; }

        public JSONNode this[int aIndex]
        {
            get
            {
                if (aIndex < 0 || aIndex >= Count) return new JSONNode(default);
                return new JSONNode(e.ValueKind == JsonValueKind.Array ? e[aIndex] : e.EnumerateObject().ElementAt(aIndex).Value);
            }
        }

        public JSONNode this[string aKey]
        {
            get
            {
                JsonElement v;
                return new JSONNode(e.ValueKind == JsonValueKind.Object && e.TryGetProperty(aKey, out v) ? v : default);
            }
        }

        public int Count
        {
            get
            {
                if (e.ValueKind == JsonValueKind.Array) return e.GetArrayLength();
                return e.ValueKind == JsonValueKind.Object ? e.EnumerateObject().Count() : 0;
            }
        }

        public string Value
        {
            get
            {
                switch (e.ValueKind)
                {
                    case JsonValueKind.String: return e.GetString();
                    case JsonValueKind.Number: return e.GetRawText();
                    case JsonValueKind.True: return "true";
                    case JsonValueKind.False: return "false";
                    case JsonValueKind.Null: return "null";
                    default: return "";
                }
            }
        }

        public int AsInt
        {
            get
            {
                double v;
                return double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? (int)v : 0;
            }
        }

        public bool AsBool
        {
            get
            {
                bool v;
                return bool.TryParse(Value, out v) ? v : !string.IsNullOrEmpty(Value);
            }
        }

        public static implicit operator string(JSONNode d)
        {
            return d == null || d.e.ValueKind == JsonValueKind.Undefined || d.e.ValueKind == JsonValueKind.Null ? null : d.Value;
        }

        // JSON text: a string value keeps its quotes.
        public override string ToString()
        {
            return e.ValueKind == JsonValueKind.Undefined ? "" : e.GetRawText();
        }
    }
}

namespace MiniJSON
{
    internal static class Json { }
}
