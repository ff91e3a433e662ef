using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SelsaRio.Core
{
    /// <summary>
    /// Turns the JSON text a request sends (the "data" field) into a dynamic object: an object
    /// gives a JObject whose members read as para.name (a missing key reads as null), an array a
    /// JArray. Blank text gives null.
    /// </summary>
    public static class JsonParser
    {
        public static dynamic FormatJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return null;
            }
            return JsonConvert.DeserializeObject(json);
        }

        /// <summary>A form field sent either as an object ({id: …}, {code: …}, {value: …}) or as the plain value: the member
        /// <paramref name="name"/> of an object, else the value itself.</summary>
        public static object Part(object field, string name)
        {
            JObject o = field as JObject;
            return o != null ? o[name] ?? field : field;
        }
    }
}
