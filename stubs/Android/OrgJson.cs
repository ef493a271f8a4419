// Stand-in for Org.Json (Android's org.json): JSONObject / JSONArray over Newtonsoft.Json.
using System;
using Newtonsoft.Json.Linq;

namespace Org.Json
{
    public partial class JSONException : Java.Lang.Exception
    {
        public JSONException(string message) : base(message) { }
    }

    public partial class JSONObject : Java.Lang.Object
    {
        private readonly JObject _json;

        public JSONObject() { _json = new JObject(); }
        internal JSONObject(JObject o) { _json = o; }
        public JSONObject(string json)
        {
            try { _json = JObject.Parse(json); }
            catch (Exception e) { throw new JSONException(e.Message); }
        }

        private JToken Need(string name) => _json.TryGetValue(name, out var t) ? t : throw new JSONException($"No value for {name}");

        public bool Has(string name) => _json.ContainsKey(name);
        public bool IsNull(string name) => !_json.TryGetValue(name, out var t) || t.Type == JTokenType.Null;
        public string GetString(string name) => Need(name).Type == JTokenType.String ? (string)Need(name) : Need(name).ToString(Newtonsoft.Json.Formatting.None);
        /// <summary>
        /// A value of the wrong type throws a Newtonsoft or .NET exception here, not the
        /// JSONException that Android's org.json throws.
        /// </summary>
        public int GetInt(string name) => (int)Need(name);
        public long GetLong(string name) => (long)Need(name);
        public double GetDouble(string name) => (double)Need(name);
        public bool GetBoolean(string name) => (bool)Need(name);
        public JSONObject GetJSONObject(string name) => Need(name) is JObject o ? new JSONObject(o) : throw new JSONException($"{name} is not a JSONObject");
        public JSONArray GetJSONArray(string name) => Need(name) is JArray a ? new JSONArray(a) : throw new JSONException($"{name} is not a JSONArray");
        /// <summary>
        /// An explicit JSON null gives the fallback here, whereas Android's optString gives the
        /// text "null".
        /// </summary>
        public string OptString(string name, string fallback = "") => Has(name) && !IsNull(name) ? GetString(name) : fallback;
        /// <summary>
        /// A value that cannot be converted throws here, whereas Android's optInt returns the
        /// fallback.
        /// </summary>
        public int OptInt(string name, int fallback = 0) => Has(name) && !IsNull(name) ? GetInt(name) : fallback;
        public bool OptBoolean(string name, bool fallback = false) => Has(name) && !IsNull(name) ? GetBoolean(name) : fallback;
        public JSONObject Put(string name, string value) { _json[name] = value; return this; }
        public JSONObject Put(string name, int value) { _json[name] = value; return this; }
        public JSONObject Put(string name, long value) { _json[name] = value; return this; }
        public JSONObject Put(string name, bool value) { _json[name] = value; return this; }
        public JSONObject Put(string name, double value) { _json[name] = value; return this; }
        public JSONObject Put(string name, JSONObject value) { _json[name] = value?._json; return this; }
        public JSONObject Put(string name, JSONArray value) { _json[name] = value?.Token; return this; }
        public int Length() => _json.Count;
        public override string ToString() => _json.ToString(Newtonsoft.Json.Formatting.None);
    }

    public partial class JSONArray : Java.Lang.Object
    {
        internal readonly JArray Token;

        public JSONArray() { Token = new JArray(); }
        internal JSONArray(JArray a) { Token = a; }
        public JSONArray(string json)
        {
            try { Token = JArray.Parse(json); }
            catch (Exception e) { throw new JSONException(e.Message); }
        }

        public int Length() => Token.Count;
        public string GetString(int index) => Token[index].Type == JTokenType.String ? (string)Token[index] : Token[index].ToString(Newtonsoft.Json.Formatting.None);
        public int GetInt(int index) => (int)Token[index];
        public JSONObject GetJSONObject(int index) => Token[index] is JObject o ? new JSONObject(o) : throw new JSONException($"[{index}] is not a JSONObject");
        public JSONArray Put(string value) { Token.Add(value); return this; }
        public JSONArray Put(int value) { Token.Add(value); return this; }
        /// <summary>
        /// This stores a copy, so later changes to value don't show in the array, unlike Android,
        /// which keeps the object itself.
        /// </summary>
        public JSONArray Put(JSONObject value) { Token.Add(JToken.Parse(value.ToString())); return this; }
        public override string ToString() => Token.ToString(Newtonsoft.Json.Formatting.None);
    }
}
