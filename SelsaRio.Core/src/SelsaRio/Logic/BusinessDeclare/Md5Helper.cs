/*
 * Turns any text, null included, into a fixed-length MD5 hex digest.
 */
using System.Security.Cryptography;
using System.Text;

namespace SelsaRio.Logic.BusinessDeclare
{
    public static class Md5Helper
    {
        /// <summary>MD5 of the text's UTF-8 bytes as 32 lower-case hex digits.</summary>
        public static string Md5Hex(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                StringBuilder hex = new StringBuilder(32);
                // Null is hashed as the empty string, so null and "" give the same digest.
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? "")))
                {
                    // "x2" pads each byte to two digits (10 becomes 0a), so 16 bytes give exactly
                    // 32 characters.
                    hex.Append(b.ToString("x2"));
                }
                return hex.ToString();
            }
        }
    }
}
