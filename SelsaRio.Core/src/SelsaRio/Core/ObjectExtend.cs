using System;
using Newtonsoft.Json.Linq;

namespace SelsaRio.Core
{
    /// <summary>
    /// Lenient conversions of loosely typed values (DataRow cells, JSON tokens, request text).
    /// </summary>
    public static class ObjectExtend
    {
        /// <summary>The value as text; null and DBNull give "".</summary>
        public static string TryString(this object value)
        {
            if (value == null || value is DBNull)
            {
                return "";
            }
            return value.ToString();
        }

        /// <summary>The value as a whole number; anything that is not one gives 0.</summary>
        public static int TryInt(this object value)
        {
            string text = value.TryString().Trim();
            int result;
            if (int.TryParse(text, out result))
            {
                return result;
            }
            decimal number;
            if (decimal.TryParse(text, out number) && number >= int.MinValue && number <= int.MaxValue)
            {
                return (int)number;
            }
            return 0;
        }

        /// <summary>true for true/"true" and for a non-zero number; anything else gives false.</summary>
        public static bool TryBoolean(this object value)
        {
            string text = value.TryString().Trim();
            bool result;
            if (bool.TryParse(text, out result))
            {
                return result;
            }
            decimal number;
            return decimal.TryParse(text, out number) && number != 0;
        }

        /// <summary>Whether the value is a JSON object (a JObject, or text that parses as one).</summary>
        public static bool CheckJosnObject(this object value)
        {
            if (value is JObject)
            {
                return true;
            }
            string text = value.TryString().Trim();
            if (!text.StartsWith("{") || !text.EndsWith("}"))
            {
                return false;
            }
            try
            {
                JObject.Parse(text);
                return true;
            }
            catch (Newtonsoft.Json.JsonReaderException)
            {
                return false;
            }
        }
    }
}
