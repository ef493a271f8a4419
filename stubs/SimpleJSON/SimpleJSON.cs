// Stand-in for SimpleJSON (a small dynamic JSON tree): nodes over Newtonsoft.Json's JToken,
// read by key or index, as text or numbers, and written back as JSON.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SimpleJSON
{
    public class JSONNode
    {
        private readonly JToken _token;

        public JSONNode(JToken token)
        {
            _token = token ?? JValue.CreateNull();
        }

        public static JSONNode Parse(string json) => new JSONNode(JToken.Parse(json));

        public JSONNode this[string key]
        {
            get => new JSONNode((_token as JObject)?[key]);
            set => ((JObject)_token)[key] = value?._token;
        }

        public JSONNode this[int index] => new JSONNode(_token is JArray array && index < array.Count ? array[index] : null);

        public int Count => _token is JContainer container ? container.Count : 0;
        public bool IsNull => _token.Type == JTokenType.Null;
        public IEnumerable<string> Keys => (_token as JObject)?.Properties().Select(p => p.Name) ?? Enumerable.Empty<string>();
        public IEnumerable<JSONNode> Children => (_token as JContainer)?.Children().Select(t => t is JProperty p ? new JSONNode(p.Value) : new JSONNode(t)) ?? Enumerable.Empty<JSONNode>();

        /// <summary>
        /// Objects and arrays give their compact JSON text here, where SimpleJSON gives an empty
        /// string.
        /// </summary>
        public string Value => _token is JValue value ? System.Convert.ToString(value.Value, CultureInfo.InvariantCulture) : _token.ToString(Formatting.None);
        /// <summary>
        /// Text that is not a number throws here, where SimpleJSON parses Value and gives 0.
        /// </summary>
        public int AsInt => _token.Type == JTokenType.Null ? 0 : _token.Value<int>();
        public long AsLong => _token.Type == JTokenType.Null ? 0 : _token.Value<long>();
        public double AsDouble => _token.Type == JTokenType.Null ? 0 : _token.Value<double>();
        public float AsFloat => (float)AsDouble;
        public bool AsBool => _token.Type != JTokenType.Null && _token.Value<bool>();

        public T ToObject<T>() => _token.ToObject<T>();

        public static implicit operator string(JSONNode node) => node?.Value;

        public override string ToString() => _token.ToString(Formatting.None);
    }
}
