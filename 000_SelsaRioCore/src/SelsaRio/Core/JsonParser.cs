using System;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SelsaRio.Core
{
    /// <summary>
    /// Turns the JSON text a request sends (the "data" field) into a dynamic object: an object
    /// gives a JObject whose members read as para.name (a missing key reads as null), an array a
    /// JArray. Blank text gives null. Each value is a JsonValue, so that it can be passed where
    /// the code takes a string and be tested with if/&amp;&amp;/||, as the callers do.
    /// </summary>
    public static class JsonParser
    {
        public static dynamic FormatJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return null;
            }
            object result = JsonConvert.DeserializeObject(json);
            if (result is JContainer root)
            {
                foreach (JValue v in root.Descendants().OfType<JValue>().ToList())
                {
                    // Through a placeholder: Replace keeps a value that equals the new one.
                    JToken placeholder = new JArray();
                    v.Replace(placeholder);
                    placeholder.Replace(new JsonValue(v));
                }
            }
            return result;
        }

        /// <summary>A form field sent either as an object ({id: …}, {code: …}, {value: …}) or as the plain value: the member
        /// <paramref name="name"/> of an object, else the value itself.</summary>
        public static object Part(object field, string name)
        {
            JObject o = field as JObject;
            return o != null ? o[name] ?? field : field;
        }
    }

    /// <summary>A JSON value that reads as its text where a string is expected and as true/false in a condition.</summary>
    public class JsonValue : JValue
    {
        public JsonValue(JValue other) : base(other) { }

        public static implicit operator string(JsonValue v) => (string)(JValue)v;

        public static bool operator true(JsonValue v) => Convert.ToBoolean(v.Value);

        public static bool operator false(JsonValue v) => !Convert.ToBoolean(v.Value);
    }
}
