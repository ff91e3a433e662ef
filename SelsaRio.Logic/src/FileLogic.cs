/*
 * Writes text to new files under the application's "file" folder and stores their bytes as annex
 * records. It also builds signed configuration for WeChat JS-SDK pages. For signing, a jsapi
 * ticket is fetched with an access token, and its "ticket" field is read from the JSON reply. That
 * ticket is then hashed with SHA-1 together with a fresh nonce, a timestamp and the page URL. The
 * signed values are returned so a page can present them to WeChat.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using SelsaRio.Core;
using SelsaRio.Entity;
using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ThoughtWorks.QRCode.Codec;

namespace SelsaRio.Logic
{
    /// <summary>
    /// 文件 处理
    /// </summary>
    public partial class FileLogic : BaseLogic
    {

        #region write file

        /// <summary>
        /// Writes strClearTxt in GB2312 to a file named by a new GUID plus strFileType, so "txt"
        /// gives "&lt;guid&gt;.txt". It then reads the file back and saves the bytes as a resume
        /// annex. iNewAnnexID is reset to 0 and then receives the saved annex's ID, or stays 0 if
        /// the bytes cannot be read.
        /// </summary>
        private void ExeWriteResumeAnnexOther(string ResumeInfoID, string strClearTxt, string strFileType, ref Int32 iNewAnnexID)
        {
            string strFilePath = System.AppDomain.CurrentDomain.BaseDirectory + "file\\";
            string strFileName = Guid.NewGuid().ToString() + "." + strFileType;

            string strFullPath = strFilePath + strFileName;

            // 文件存储
            FileStream fs = new FileStream(strFullPath, System.IO.FileMode.CreateNew);
            StreamWriter sw = new StreamWriter(fs, Encoding.GetEncoding("GB2312"));
            try
            {
                sw.WriteLine(strClearTxt);
                sw.Flush();
            }
            finally //使用finally保证将StreamWriter和FileStream对象关闭
            {
                // Closing the StreamWriter also closes the stream beneath it, so the later
                // fs.Close has nothing left to release.
                if (sw != null)
                {
                    sw.Close();
                    sw = null;
                }
                if (fs != null)
                {
                    fs.Close();
                    fs = null;
                }

                // The read-back runs in finally, after both handles are closed, so the file can be
                // opened again. It runs even if the write threw, and that exception still
                // propagates afterwards.
                byte[] FileBuffer = null;
                if (SelsaRio.KeyWinControl.KeyShareData.GetFileBuffer(strFullPath, ref FileBuffer))
                {
                    iNewAnnexID = 0;
                    this.SaveZPResumeInfoAnnexOther(ResumeInfoID, strFileName, FileBuffer, null, ref iNewAnnexID, "");
                }
                else
                {
                    iNewAnnexID = 0;
                }
            }
        }

        /// <summary>
        /// Same write and read-back steps as ExeWriteResumeAnnexOther, but saves through
        /// SaveZPListInfoAnnexOther2. The new annex ID is not passed back to the caller.
        /// </summary>
        private void ExeWriteListAnnexOther2(string ResumeInfoID, string strClearTxt, string strFileType)
        {
            string strFilePath = System.AppDomain.CurrentDomain.BaseDirectory + "file\\";
            string strFileName = Guid.NewGuid().ToString() + "." + strFileType;

            string strFullPath = strFilePath + strFileName;

            // 文件存储
            FileStream fs = new FileStream(strFullPath, System.IO.FileMode.CreateNew);
            StreamWriter sw = new StreamWriter(fs, Encoding.GetEncoding("GB2312"));
            try
            {
                sw.WriteLine(strClearTxt);
                sw.Flush();
            }
            finally //使用finally保证将StreamWriter和FileStream对象关闭
            {
                if (sw != null)
                {
                    sw.Close();
                    sw = null;
                }
                if (fs != null)
                {
                    fs.Close();
                    fs = null;
                }

                byte[] FileBuffer = null;
                if (SelsaRio.KeyWinControl.KeyShareData.GetFileBuffer(strFullPath, ref FileBuffer))
                {
                    Int32 iNewAnnexID = 0;
                    this.SaveZPListInfoAnnexOther2(ResumeInfoID, strFileName, FileBuffer, null, ref iNewAnnexID, "");
                }
            }

        }

        #endregion

        /**获取jsapi_ticket,必须每次重新获取不然会出签名错误问题**/
        public string getJsToken()
        {
            // The ACCESS_TOKEN marker in the query is replaced with a token from WXLogic.getToken
            // before the GET request is sent.
            String url = "https://api.weixin.qq.com/cgi-bin/ticket/getticket?access_token=ACCESS_TOKEN&type=jsapi";
            Encoding encode = Encoding.GetEncoding("utf-8");

            // 获取token
            url = url.Replace("ACCESS_TOKEN", WXLogic.getToken());
            string strMethod = "GET";

            // 执行请求
            string ret = WeixinHttps.PostHttpResponse(url, null, encode, strMethod);

            // Raw JSON text from the ticket endpoint, returned unparsed; callers pull "ticket" out
            // of it.
            return ret;
        }

        public object GetWXHtmlPageOtherParams(dynamic data)
        {

            string ret = this.getJsToken();

            //将ret转换成对象格式用jsapi_ticket
            dynamic config = JsonParser.FormatJson(ret);
            string jsapi_ticket = "";
            if (config != null)
            {
                jsapi_ticket = config.ticket.ToString();
            }

            string url = "";
            // A missing url leaves an empty string, and the signature is then computed over an
            // empty url.
            if (data.url != null)
            {
                url = data.url;
            }

            return this.makeWXTicket(jsapi_ticket, url);
        }

        public object GetWXHtmlPageOtherParams20230210()
        {
            string ret = this.getJsToken();

            //将ret转换成对象格式用jsapi_ticket
            dynamic config = JsonParser.FormatJson(ret);
            string jsapi_ticket = "";
            if (config != null)
            {
                jsapi_ticket = config.ticket.ToString();
            }

            // The signed url is this fixed string rather than one supplied by the caller.
            string url = "http://app.example/webApp/wechatIndex.html#/apply_for?id=103166&openid=OPENID_PLACEHOLDER&salaryType=annual&jobTitle=CTO";

            return this.makeWXTicket(jsapi_ticket, url);
        }

        /**获取jsapi_ticket,必须每次重新获取不然会出签名错误问题**/
        public string getJsToken1()
        {
            // Same request as getJsToken, but the access token comes from WXLogic.getToken1.
            String url = "https://api.weixin.qq.com/cgi-bin/ticket/getticket?access_token=ACCESS_TOKEN&type=jsapi";
            Encoding encode = Encoding.GetEncoding("utf-8");

            // 获取token
            url = url.Replace("ACCESS_TOKEN", WXLogic.getToken1());
            string strMethod = "GET";

            // 执行请求
            string ret = WeixinHttps.PostHttpResponse(url, null, encode, strMethod);

            return ret;
        }

        /// <summary>
        /// Same steps as GetWXHtmlPageOtherParams, but the ticket comes from getJsToken1 and
        /// signing goes through makeWXTicket1.
        /// </summary>
        public object GetWXHtmlPageOtherParams1(dynamic data)
        {

            string ret = this.getJsToken1();

            //将ret转换成对象格式用jsapi_ticket
            dynamic config = JsonParser.FormatJson(ret);
            string jsapi_ticket = "";
            if (config != null)
            {
                jsapi_ticket = config.ticket.ToString();
            }

            string url = "";
            if (data.url != null)
            {
                url = data.url;
            }

            return this.makeWXTicket1(jsapi_ticket, url);
        }

        /// <summary>
        /// Keys are joined in alphabetical order, and the hash covers this exact string. With
        /// ticket "t", nonce "n", timestamp "1" and url "u", the string is
        /// "jsapi_ticket=t&amp;noncestr=n&amp;timestamp=1&amp;url=u".
        /// </summary>
        public Dictionary<string, string> makeWXTicket(string jsApiTicket, string url)
        {
            Dictionary<string, string> ret = new Dictionary<string, string>();

            String noncestr = NewNonceStr();
            String timestamp = GetTimeStamp();
            String signature = "";

            String string1 = "";
            string1 = "jsapi_ticket=" + jsApiTicket + "&noncestr="
                    + noncestr + "&timestamp=" + timestamp + "&url=" + url;

            //sha1算法获得signature
            SHA1 sha;
            ASCIIEncoding enc;
            string hash = "";
            sha = new SHA1CryptoServiceProvider();
            enc = new ASCIIEncoding();
            // ASCII encoding turns any non-ASCII character in the url into '?' before hashing.
            byte[] dataToHash = enc.GetBytes(string1);
            byte[] dataHashed = sha.ComputeHash(dataToHash);
            // BitConverter gives pairs joined by dashes, such as "AB-CD-…". Removing the dashes
            // and lowercasing yields 40 lowercase hex characters.
            hash = BitConverter.ToString(dataHashed).Replace("-", "");
            hash = hash.ToLower();

            signature = hash;

            // The nonce and timestamp returned here are the same values that went into the
            // signature, so the page can reproduce the signed string.
            ret.Add("url", url);
            ret.Add("nonceStr", noncestr);
            ret.Add("timestamp", timestamp);
            ret.Add("signature", signature);
            ret.Add("appid", "WECHAT_APP_ID_PLACEHOLDER");

            return ret;
        }

        /// <summary>
        /// Fills 16 bytes from a cryptographic random generator and renders them as 32 lowercase
        /// hex characters.
        /// </summary>
        private static string NewNonceStr()
        {
            byte[] bytes = new byte[16];
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(bytes);
            }
            return BitConverter.ToString(bytes).Replace("-", "").ToLower();
        }
    }
}
