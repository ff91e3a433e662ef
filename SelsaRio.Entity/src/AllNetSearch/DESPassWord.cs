/*
 * Converts text to an uppercase hex string of DES ciphertext and back. Both methods build the key
 * the same way and reuse the key bytes as the IV, so a string decrypts only with the same key text
 * that encrypted it. Either method returns null on any failure.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace SelsaRio.Entity.AllNetSearch
{
    class DESPassWord
    {
        /// <summary>
        /// des加密
        /// </summary>
        /// <param name="encryptString"></param>
        /// <param name="encryptKey">null: appSettings AllNetDESKey</param>
        /// <returns></returns>
        public static string EncryptDES(string encryptString, string encryptKey = null)
        {
            try
            {
                // Only the first eight characters of the key are used. A key shorter than eight
                // characters, or a missing AllNetDESKey setting, throws here and the method
                // returns null.
                byte[] rgbKey = Encoding.ASCII.GetBytes((encryptKey ?? ConfigurationManager.AppSettings["AllNetDESKey"]).Substring(0, 8));
                byte[] rgbIV = rgbKey;
                byte[] inputByteArray = Encoding.UTF8.GetBytes(encryptString);
                DESCryptoServiceProvider dCSP = new DESCryptoServiceProvider();
                MemoryStream mStream = new MemoryStream();
                CryptoStream cStream = new CryptoStream(mStream, dCSP.CreateEncryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
                cStream.Write(inputByteArray, 0, inputByteArray.Length);
                // Writes the padded last block; without this call the final bytes would be
                // missing. For example, 5 input bytes become 8 output bytes, which is 16 hex
                // characters.
                cStream.FlushFinalBlock();
                StringBuilder ret = new StringBuilder();
                foreach (byte b in mStream.ToArray())
                {
                    // Each byte becomes two uppercase hex digits, so 10 becomes "0A".
                    ret.AppendFormat("{0:X2}", b);
                }
                return ret.ToString();
            }
            catch
            {
                return null;
            }

        }
        /// <summary>
        /// des 解密
        /// </summary>
        /// <param name="decryptString"></param>
        /// <param name="decryptKey">null: appSettings AllNetDESKey</param>
        /// <returns></returns>
        public static string DecryptDES(string decryptString, string decryptKey = null)
        {
            try
            { 
                byte[] rgbKey = Encoding.ASCII.GetBytes((decryptKey ?? ConfigurationManager.AppSettings["AllNetDESKey"]).Substring(0, 8));
                byte[] rgbIV = rgbKey;
                // With an odd length, the last character is ignored. A non-hex pair throws, and
                // the method returns null.
                byte[] inputByteArray = new byte[decryptString.Length / 2];
                for (int x = 0; x < decryptString.Length / 2; x++)
                {
                    int i = (Convert.ToInt32(decryptString.Substring(x * 2, 2), 16));
                    inputByteArray[x] = (byte)i;
                }
                DESCryptoServiceProvider DCSP = new DESCryptoServiceProvider();
                MemoryStream mStream = new MemoryStream();
                CryptoStream cStream = new CryptoStream(mStream, DCSP.CreateDecryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
                cStream.Write(inputByteArray, 0, inputByteArray.Length);
                // A wrong key or damaged input usually fails the padding check here and ends in
                // the catch.
                cStream.FlushFinalBlock();
                return Encoding.UTF8.GetString(mStream.ToArray());
            }
            catch {
                return null;
            }
            
        }
    }
}
