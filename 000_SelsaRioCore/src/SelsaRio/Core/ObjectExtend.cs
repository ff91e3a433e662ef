using System;
using Newtonsoft.Json.Linq;

namespace SelsaRio.Core
{
    /// <summary>
    /// Lenient conversions of loosely typed values (JSON tokens, DataRow cells, strings).
    /// </summary>
    public static class ObjectExtend
    {
        /// <summary>
        /// The value as text; null and DBNull give "".
        /// </summary>
        public static string TryString(this object value)
        {
            if (value == null || value is DBNull) return "";
            return value.ToString();
        }

        /// <summary>
        /// The value as a whole number; 0 when it is not one.
        /// </summary>
        public static int TryInt(this object value)
        {
            int result;
            return int.TryParse(value.TryString().Trim(), out result) ? result : 0;
        }

        /// <summary>
        /// true/false text, or a number (non-zero is true); anything else is false.
        /// </summary>
        public static bool TryBoolean(this object value)
        {
            string text = value.TryString().Trim();
            bool result;
            if (bool.TryParse(text, out result)) return result;
            decimal number;
            return decimal.TryParse(text, out number) && number != 0;
        }

        /// <summary>
        /// Whether the value is a JSON object (a parsed one, or text holding one).
        /// </summary>
        public static bool CheckJosnObject(this object value)
        {
            if (value is JObject) return true;
            if (value is JToken) return false;
            string text = value.TryString().Trim();
            if (!text.StartsWith("{")) return false;
            try
            {
                JObject.Parse(text);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
