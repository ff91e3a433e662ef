/*
 * Turns a string into Base64 text by taking its UTF-8 bytes and encoding them, so the result
 * decodes back to the same string.
 */
using System;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Net.Mail;
using MailBee.Mime;
using MailBee.SmtpMail;
using System.Security.Cryptography;
using SelsaRio.KeyWinControl;
using SelsaRio.UI.Model;
using System.Reflection.Emit;
using System.Web.UI.WebControls;
using Tesseract;
using System.Web.Security;
using Aspose.Cells;
using DataTable = System.Data.DataTable;
using SelsaRio.Core;


namespace SelsaRio.Logic
{
    public class Base64Util
    {
        /// <summary>
        /// Base64加密
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string Base64Encrypt(string str)
        {
            // UTF-8 gives non-ASCII characters several bytes each; for example "é" becomes two
            // bytes and encodes to "w6k=".
            byte[] encbuff = System.Text.Encoding.UTF8.GetBytes(str);
            return Convert.ToBase64String(encbuff);
        }

    }
}
