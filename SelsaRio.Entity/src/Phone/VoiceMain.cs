/*
 * Places outbound two-party calls over several voice lines, and also asks a management service for
 * whitelists, balances and number permissions. Each Call method normalizes the numbers and fills a
 * VoiceCallParam. It then hands the param to a matching doVoiceCall helper that picks that line's
 * URL and credentials, and on a success code it writes the returned session or call id with the
 * user id into the huaweirecord table. Most lines sign requests with a WSSE header from
 * CreateInfo; others append app_key and access_token to the URL, and Call1012 and Call1017 talk to
 * separate services with their own bodies. The URL and token fields are static and shared by every
 * instance, so the methods that use them rebuild their URL before the helper reads it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Security.Cryptography;

using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Key.JL.Connect;

namespace SelsaRio.Entity.Phone
{  
    /// <summary>
    /// Every field in this class is static, so instances carry no state of their own and all
    /// callers share the URL and token fields.
    /// </summary>
    public class VoiceMain
    {
        #region 华为10126字段
        /// <summary>
        /// Key and secret for the main node: doVoiceCall hashes app_secret into its WSSE header,
        /// refresh sends both in its JSON body, and fastlogin puts APP_KEY in its query string.
        /// </summary>
        private static string APP_KEY = "<app-key>";
        private static string app_secret = "<app-secret>";
        /// <summary>
        /// Handed by GetVoiceAccess_Token to fastlogin, which turns each '+' into %2B and passes it
        /// as the last argument of the login request.
        /// </summary>
        private static string Authorization = "<password>";
        /// <summary>
        /// Rebuilt before each use by Call, Call010, Call1013, GetVoiceAccess_Token and refresh, and
        /// extended by fastlogin. Being static, it is shared by all instances.
        /// </summary>
        public static string urlLogin;
        /// <summary>
        /// Root for urlLogin in Call, Call010, Call1013, GetVoiceAccess_Token and refresh; the
        /// three Call methods post to the same path even though their helpers sign with different
        /// key pairs.
        /// </summary>
        public static string BASE_URL = "https://rtccall.cn-north-1.myhuaweicloud.cn:443";
        #endregion
        #region 10201010字段
        /// <summary>
        /// Read only by doVoiceCall010 for CreateInfo; that request still goes to urlLogin built
        /// from BASE_URL.
        /// </summary>
        private static string APP_KEY010 = "<app-key>";
        private static string app_secret010 = "<app-secret>";
        #endregion
        #region 10201013新节点字段
        /// <summary>
        /// Read only by doVoiceCall1013 for CreateInfo, likewise posting to the shared urlLogin.
        /// </summary>
        private static string APP_KEY1013 = "<app-key>";
        private static string app_secret1013 = "<app-secret>";
        #endregion
        #region 10201011华为10201006节点
        /// <summary>
        /// Key pair that doVoiceCall0971 feeds to CreateInfo.
        /// </summary>
        private static string APP_KEY0971 = "<app-key>";
        private static string app_secret0971 = "<app-secret>";
        private static string Authorization0971 = "<password>";
        /// <summary>
        /// Set by Call0971 to the click-to-call path under BASE_URL0971 and read by
        /// doVoiceCall0971, so that line never touches urlLogin.
        /// </summary>
        public static string urlLogin0971;
        public static string BASE_URL0971 = "https://rtccall.cn-north-1.myhuaweicloud.cn:443";

        #endregion
        #region 709节点
        /// <summary>
        /// Root of urlLogin715, which Call715 rebuilds on every call; the key pair below signs
        /// doVoiceCall715.
        /// </summary>
        public static string BASE_URL715 = "https://rtccall.cn-north-1.myhuaweicloud.cn:443";
        private static string APP_KEY715 = "<app-key>";
        private static string app_secret715 = "<app-secret>";
        public static string urlLogin715;
        #endregion
        #region 华为1017
        /// <summary>
        /// Account values for the Call1017 service: sid goes into the URL, the MD5 signature and
        /// the Authorization value, token only into the signature, and appid into the request body.
        /// </summary>
        private static string sid = "<account-sid>";
        private static string token = "<auth-token>";
        private static string appid = "<app-id>";
        #endregion
        #region 10201012
        /// <summary>
        /// APP_KEY0971KP goes into the query string of doVoiceCall0971KP, and Authorization0971KP
        /// is passed as that request's last argument; these requests are not signed with
        /// CreateInfo.
        /// </summary>
        private static string APP_KEY0971KP = "<app-key>";
        private static string app_secret0971KP = "<app-secret>";
        private static string Authorization0971KP = "<password>";
        public static string urlLogin0971KP;
        /// <summary>
        /// Uses a different host and port from the other click-to-call roots; Call0971KP builds
        /// urlLogin0971KP from it.
        /// </summary>
        public static string BASE_URL0971KP = "https://rtcvc.cn-north-1.myhuaweicloud.com:10643";
        #endregion
        #region 10201014
        /// <summary>
        /// Query-string key and last-argument value for doVoiceCall0971TempNew, in the same token
        /// style as the KP line.
        /// </summary>
        private static string APP_KEY0971TempNew = "<app-key>";
        private static string app_secret0971TempNew = "<app-secret>";
        private static string Authorization0971TempNew = "<password>";
        /// <summary>
        /// Holds the bare path only between Call0971TempNew setting it and doVoiceCall0971TempNew
        /// appending the query to it in place.
        /// </summary>
        public static string urlLogin0971TempNew;
        public static string BASE_URL0971TempNew = "https://rtccall.cn-north-1.myhuaweicloud.cn:443";
        #endregion
        #region 10201015_20240815
        /// <summary>
        /// Query-string key and last-argument value for doVoiceCall0971TempNew0815.
        /// </summary>
        private static string APP_KEY0971TempNew0815 = "<app-key>";
        private static string app_secret0971TempNew0815 = "<app-secret>";
        private static string Authorization0971TempNew0815 = "<password>";
        /// <summary>
        /// Reset by Call0971TempNew0815 before doVoiceCall0971TempNew0815 appends the query to it
        /// in place.
        /// </summary>
        public static string urlLogin0971TempNew0815;
        public static string BASE_URL0971TempNew0815 = "https://rtccall.cn-north-1.myhuaweicloud.cn:443";
        #endregion
        #region 华为10201011中继新开节点新加字段20161118
        /// <summary>
        /// APP_KEY0571 serves two styles: with app_secret0571 it signs doVoiceCall0571New through
        /// CreateInfo, and with Authorization0571 it forms the token-style request of
        /// doVoiceCall0571.
        /// </summary>
        private static string APP_KEY0571 = "<app-key>";
        private static string app_secret0571 = "<app-secret>";
        private static string Authorization0571 = "<password>";
        /// <summary>
        /// Shared by Call0571New and Call0571, which both reset it to the bare path; only
        /// doVoiceCall0571 appends a query to it.
        /// </summary>
        public static string urlLogin0571;
        public static string BASE_URL0571 = "https://rtccall.cn-north-1.myhuaweicloud.cn:443";
        #endregion

        /// <summary>
        /// Turns a domestic number into +86 form after removing spaces at the ends and every '+',
        /// '-', '(' and ')'; inner spaces stay. A null argument throws at Trim, and an empty string
        /// falls to the last branch and becomes "+86".
        /// </summary>
        public string FormatPhone(string strPhone)
        {
            strPhone = strPhone.Trim().Replace("+", "").Replace("-", "").Replace("(", "").Replace(")", "").Trim();

            // An 11-digit number starting with 1 keeps every digit: "138-1234-5678" becomes
            // "13812345678" and then "+8613812345678".
            if (strPhone.Trim().Length == 11 && strPhone.Substring(0, 1) == "1")
            {
                strPhone = "+86" + strPhone;
            }
            else if (strPhone.Trim().Length == 11 || strPhone.Trim().Length == 12)
            {
                // An 11- or 12-digit number with a leading 0 loses that zero: "01012345678" gives
                // "+861012345678" and "057112345678" gives "+8657112345678"; without a leading 0
                // the digits are kept as they are.
                if (strPhone.Substring(0, 1) == "0")
                {
                    strPhone = "+86" + strPhone.Substring(1, strPhone.Length - 1);
                }
                else
                {
                    strPhone = "+86" + strPhone;
                }
            }
            else
            {
                // Any other length is prefixed unchanged, so "12345" becomes "+8612345".
                strPhone = "+86" + strPhone;
            }
            return strPhone;
        }

        //国际线路使用
        public string FormatPhoneHK(string strPhone)
        {
            // Accepts only numbers that, once '+', '-', '(' and ')' are removed, start with 852,
            // 886 or 65, and returns them with a leading '+': "(852)9123-4567" becomes
            // "+85291234567" and "6591234567" becomes "+6591234567".
            strPhone = strPhone.Trim().Replace("+", "").Replace("-", "").Replace("(", "").Replace(")", "").Trim();
            if (strPhone.IndexOf("+852") == 0)
            {
                //不做操作 直接返回
            }
            else if (strPhone.IndexOf("852") == 0)
            {
                strPhone = "+" + strPhone;
            }
            else if (strPhone.IndexOf("+886") == 0)
            { 
                //不做操作 直接返回
            }
            else if (strPhone.IndexOf("886") == 0)
            {
                strPhone = "+" + strPhone;
            }
            else if (strPhone.IndexOf("+65") == 0)
            {
                //不做操作 直接返回
            }
            else if (strPhone.IndexOf("65") == 0)
            {
                strPhone = "+" + strPhone;
            }
            else
            {
                // An unsupported prefix gives "", which Call715 treats as a refusal before any
                // request is sent.
                return "";
            }
            return strPhone;
        }

        /// <summary>
        /// Set to the local time of each successful login in GetVoiceAccess_Token;
        /// RefreshVoiceAccess_Token leaves it unchanged.
        /// </summary>
        public static DateTime access_tokenTime;
        /// <summary>
        /// Written by GetVoiceAccess_Token and RefreshVoiceAccess_Token and stays "" until one of
        /// them succeeds; the Call methods here take their token as strHWToken rather than reading
        /// this field.
        /// </summary>
        public static string _access_token = "";
        /// <summary>
        /// Seeded by GetVoiceAccess_Token and replaced by each successful refresh, since that reply
        /// carries a new refresh token.
        /// </summary>
        public static string refresh_token = "";
        /// <summary>
        /// Only RefreshVoiceAccess_Token sets it, from the reply's expires_in; a login leaves it at
        /// its last value.
        /// </summary>
        public static int expires_in = 0;

        /// <summary>
        /// Base64加密，采用指定的编码方式加密
        /// </summary>
        /// <param name="source">待加密的明文</param>
        /// <returns>加密后的字符串</returns>
        public static string Base64Encode(string source, Encoding encodeType)
        {
            string encode = string.Empty;
            byte[] bytes = encodeType.GetBytes(source);
            try
            {
                encode = Convert.ToBase64String(bytes);
            }
            catch
            {
                encode = source;
            }
            return encode;

        }
        
        /// <summary>
        /// Lists the registered phones in the whitelist of customer strGUID whose status is "0",
        /// each followed by a comma: entries A with status 0, B with 1 and C with 0 give "A,C,". A
        /// false meta.success, an empty data array or any exception, including a parse failure,
        /// yields "".
        /// </summary>
        public string PhoneCallSet(string strGUID)
        {
            try
            {              
                string StrMessage = "";
                string cGUID = strGUID;
                string url = "http://203.0.113.10:8087/management/list/WhiteList/" + cGUID;
                string results = HttpsConnect.CreatePostHttpResponse(url, null, System.Text.Encoding.UTF8, "GET", null);
                JObject jsonData = JObject.Parse(results);
                // Newtonsoft renders a JSON true as "True", so this string test matches a boolean
                // success flag; the other management calls below rely on the same test.
                if ("True".Equals(jsonData["meta"]["success"].ToString()))
                {
                    JArray jsinfo = JArray.Parse(jsonData["data"].ToString());
                    if (jsinfo != null && jsinfo.Count > 0)
                    {
                        foreach (JToken jt in jsinfo)
                        {
                            JObject jtf = (JObject)jt;
                            // Only userRegisterPhone and status are taken from each entry; the
                            // anonymous template ignores other properties.
                            var setingNumber = JsonConvert.DeserializeAnonymousType(jtf.ToString(), new { userRegisterPhone = "", status = "" });
                            if (setingNumber.status.Equals("0"))
                            {
                                StrMessage += setingNumber.userRegisterPhone + ",";
                            }
                        }
                    }
                    return StrMessage;
                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                return "";
            }
        }

        //获取余额（手机业务）
        public bool GetMobileMoney(string strGUID,ref string strMoney) {
            // Posts {"cGUID": strGUID} and, on success, writes data as text into strMoney and
            // returns true; on failure strMoney keeps the caller's value. There is no try here, so
            // network or parse exceptions reach the caller.
            string url = "http://203.0.113.10:8087/management/customer/isallow";
            string cGUID = strGUID;
            Dictionary<string, string> _dic = new Dictionary<string, string>();
            _dic.Add("cGUID", cGUID);
            string jsonPost = JsonConvert.SerializeObject(_dic);
            string results = HttpsConnect.CreatePostHttpResponse(url, jsonPost, System.Text.Encoding.UTF8, "POST", null);
            JObject jsonData = JObject.Parse(results);
            if ("True".Equals(jsonData["meta"]["success"].ToString()))
            {
                strMoney = jsonData["data"].ToString();
                return true;
            }
            else
            {
                return false;
            }
        }

        //获取余额（国际业务）
        public bool GetMoneyInternational(string strGUID,ref string strMoney) {
            // Same exchange as GetMobileMoney against the international balance endpoint; strMoney
            // is written only on success.
            string url = "http://203.0.113.10:8087/management/yhb/blance";
            string cGUID = strGUID;
            Dictionary<string, string> _dic = new Dictionary<string, string>();
            _dic.Add("cGUID", cGUID);
            string jsonPost = JsonConvert.SerializeObject(_dic);
            string results = HttpsConnect.CreatePostHttpResponse(url, jsonPost, System.Text.Encoding.UTF8, "POST", null);
            JObject jsonData = JObject.Parse(results);
            if ("True".Equals(jsonData["meta"]["success"].ToString()))
            {
                strMoney = jsonData["data"].ToString();
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Asks whether the service accepts the trimmed registered number strPhonePort together
        /// with userPhone for customer strGUID. The last argument to CreatePostHttpResponse is the
        /// Base64 of the trimmed GUID, so "abc" is sent as "YWJj". userPhone goes out untrimmed.
        /// </summary>
        public bool userRegisterPhone(string strGUID, string strPhonePort, string userPhone)
        {
            string url = "http://203.0.113.10:8087/management/number/isallow";
            string cGUID = strGUID.Trim();
            string userRegisterPhone = strPhonePort.Trim();
            Dictionary<string, string> _dic = new Dictionary<string, string>();
            _dic.Add("cGUID", cGUID);
            _dic.Add("userRegisterPhone", userRegisterPhone);
            _dic.Add("userPhone", userPhone);
            string jsonPost = JsonConvert.SerializeObject(_dic);
            string results = HttpsConnect.CreatePostHttpResponse(url, jsonPost, System.Text.Encoding.UTF8, "POST", Convert.ToBase64String(Encoding.UTF8.GetBytes(cGUID)));
            JObject jsonData = JObject.Parse(results);
            if ("True".Equals(jsonData["meta"]["success"].ToString()))
            {
                return true;
            }
            else{
                return false;
            }
        }

        /// <summary>
        /// Same request shape as userRegisterPhone against the customer endpoint, but on refusal
        /// meta.message is copied into strMessage; on success strMessage stays as passed in.
        /// </summary>
        public bool PhonePortIsAllow(string strGUID, string strPhone,ref string strMessage,string userPhone)
        {
            string url = "http://203.0.113.10:8087/management/customer/number/isallow";
            string cGUID = strGUID.Trim();
            string userRegisterPhone = strPhone.Trim();
            Dictionary<string, string> _dic = new Dictionary<string, string>();
            _dic.Add("cGUID", cGUID);
            _dic.Add("userRegisterPhone", userRegisterPhone);
            _dic.Add("userPhone", userPhone);
            string jsonPost = JsonConvert.SerializeObject(_dic);
            string results = HttpsConnect.CreatePostHttpResponse(url, jsonPost, System.Text.Encoding.UTF8, "POST", Convert.ToBase64String(Encoding.UTF8.GetBytes(cGUID)));
            JObject jsonData = JObject.Parse(results);
            if ("True".Equals(jsonData["meta"]["success"].ToString()))
            {
                return true;
            }
            else
            {
                strMessage = jsonData["meta"]["message"].ToString();
                return false;
            }
        }

        /// <summary>
        /// Same request and reply handling as PhonePortIsAllow, sent to the isallowdx endpoint.
        /// </summary>
        public bool PhonePortIsAllowFor1017(string strGUID, string strPhone, ref string strMessage, string userPhone)
        {
            string url = "http://203.0.113.10:8087/management/customer/number/isallowdx";
            string cGUID = strGUID.Trim();
            string userRegisterPhone = strPhone.Trim();
            Dictionary<string, string> _dic = new Dictionary<string, string>();
            _dic.Add("cGUID", cGUID);
            _dic.Add("userRegisterPhone", userRegisterPhone);
            _dic.Add("userPhone", userPhone);
            string jsonPost = JsonConvert.SerializeObject(_dic);
            string results = HttpsConnect.CreatePostHttpResponse(url, jsonPost, System.Text.Encoding.UTF8, "POST", Convert.ToBase64String(Encoding.UTF8.GetBytes(cGUID)));
            JObject jsonData = JObject.Parse(results);
            if ("True".Equals(jsonData["meta"]["success"].ToString()))
            {
                return true;
            }
            else
            {
                strMessage = jsonData["meta"]["message"].ToString();
                return false;
            }
        }

        /// <summary>
        /// Posts only cGUID and userPhone, neither trimmed, with the Base64 GUID as the last
        /// argument, and reports meta.success without any message.
        /// </summary>
        public bool PhoneIsYDWhite(string strGUID, string strPhone)
        {
            string url = "http://203.0.113.10:8087/management/yd/number/isallow";
            string cGUID = strGUID;
            string userPhone = strPhone;

            Dictionary<string, string> _dic = new Dictionary<string, string>();
            _dic.Add("cGUID", cGUID);
            _dic.Add("userPhone", userPhone);
            string jsonPost = JsonConvert.SerializeObject(_dic);
            string results = HttpsConnect.CreatePostHttpResponse(url, jsonPost, System.Text.Encoding.UTF8, "POST", Convert.ToBase64String(Encoding.UTF8.GetBytes(cGUID)));
            JObject jsonData = JObject.Parse(results);
            if ("True".Equals(jsonData["meta"]["success"].ToString()))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Same flow as PhonePortIsAllow for the isallowhk endpoint; the numbers are sent as given
        /// and do not pass through FormatPhoneHK.
        /// </summary>
        public bool PhonePortIsAllowForHK(string strGUID,string strPhone, ref string strMessage,string userPhone)
        {
            string url = "http://203.0.113.10:8087/management/customer/number/isallowhk";
            string cGUID = strGUID.Trim();
            string userRegisterPhone = strPhone.Trim();
            Dictionary<string, string> _dic = new Dictionary<string, string>();
            _dic.Add("cGUID", cGUID);
            _dic.Add("userRegisterPhone", userRegisterPhone);
            _dic.Add("userPhone", userPhone);
            string jsonPost = JsonConvert.SerializeObject(_dic);
            string results = HttpsConnect.CreatePostHttpResponse(url, jsonPost, System.Text.Encoding.UTF8, "POST", Convert.ToBase64String(Encoding.UTF8.GetBytes(cGUID)));
            JObject jsonData = JObject.Parse(results);
            if ("True".Equals(jsonData["meta"]["success"].ToString()))
            {
                return true;
            }
            else
            {
                strMessage = jsonData["meta"]["message"].ToString();
                return false;
            }
        }


        /// <summary>
        /// Places a click-to-call through the main node. A null reply returns false with
        /// strMessages unchanged, resultcode "0" stores the session and returns true, and any other
        /// code returns false with "code||desc". strHWToken is accepted but not read here.
        /// </summary>
        public bool Call(string strCallerNbr, string strCalleeNbr, string strBindNbr, ref string strMessages,
            int iUserID, string strHWToken, string strGUID, string strRecordFlag,string strIP)
        {
            // Must be set before doVoiceCall, which reads this static field; refresh and
            // GetVoiceAccess_Token overwrite it with other paths.
            urlLogin = BASE_URL + "/rest/httpsessions/click2Call/v2.0";
            strCallerNbr = strCallerNbr.Trim();
            // One leading zero is dropped only when the caller has at least 11 characters:
            // "01012345678" becomes "1012345678" and then "+861012345678", while "0123456789" has
            // 10 characters and keeps its zero, giving "+860123456789".
            if (strCallerNbr.Length >= 11 && strCallerNbr.Substring(0, 1) == "0")
            {
                strCallerNbr = strCallerNbr.Substring(1, strCallerNbr.Length - 1);
            }
            VoiceCallParam param = new VoiceCallParam();
            param.CallerNbr = "+86" + strCallerNbr;
            //企业员工的手机的号码
            param.CalleeNbr = FormatPhone(strCalleeNbr);
            //选取的号码池的任意号码，企业号码列表外呼有效

            if (strBindNbr.Trim() != "")
            {
                // BindNbr stays unset when strBindNbr is blank; a non-blank value is sent exactly
                // as given, spaces included.
                param.BindNbr = strBindNbr;
            }
            param.RecordFlag = strRecordFlag;
            param.UserData = strGUID+"appIp="+strIP;
            param.RecordHintTone = "mute.wav";
            // The status URL travels Base64-encoded in UTF-8 rather than as plain text.
            param.FeeUrl = Base64Encode("http://203.0.113.10:8087/call/status", Encoding.UTF8);
            string results = doVoiceCall(param);
            if (results != null)
            {
                // Parse exceptions are not caught in this method and reach the caller.
                JObject jsonData = JObject.Parse(results);
                if (jsonData == null)
                {
                    strMessages = results;
                    return false;
                }
                else
                {
                    //外呼发起成功
                    //0
                    if ("0".Equals(jsonData["resultcode"].ToString()))
                    {
                        LsDataAccess.TDataAccess recordAccess = new LsDataAccess.TDataAccess();
                        string strRecord = "";
                        // The row keeps the sessionId from the reply and the callee as the caller
                        // passed it, not the +86 form; single quotes are doubled so the text stays
                        // inside its SQL literals.
                        strRecord = "insert into huaweirecord (sessionID,UserID,InsertDate,calleeNum) values ('" + (jsonData["sessionId"].ToString()).Replace("'", "''") + "'," + iUserID.ToString() + ",getdate(),'"+(strCalleeNbr ?? "").Replace("'", "''")+"')";
                        recordAccess.ExecuteNonQuery(strRecord);
                        return true;
                    }
                    else
                    {
                        // A reply with resultcode 7 and resultdesc "busy" yields "7||busy".
                        strMessages = jsonData["resultcode"].ToString() + "||" + jsonData["resultdesc"].ToString();
                        return false;
                    }                    
                }
            }
            else
            {
                return false;
            }            
        }


        /// <summary>
        /// Same as Call, but the request also sets waitVoice and calleeMedia and is signed with the
        /// 010 key pair by doVoiceCall010, while still posting to urlLogin under BASE_URL.
        /// </summary>
        public bool Call010(string strCallerNbr, string strCalleeNbr, string strBindNbr, ref string strMessages,
            int iUserID, string strHWToken, string strGUID, string strRecordFlag, string strIP)
        {
            urlLogin = BASE_URL + "/rest/httpsessions/click2Call/v2.0";
            strCallerNbr = strCallerNbr.Trim();
            if (strCallerNbr.Length >= 11 && strCallerNbr.Substring(0, 1) == "0")
            {
                strCallerNbr = strCallerNbr.Substring(1, strCallerNbr.Length - 1);
            }
            VoiceCallParam param = new VoiceCallParam();
            param.CallerNbr = "+86" + strCallerNbr;
            //企业员工的手机的号码
            param.CalleeNbr = FormatPhone(strCalleeNbr);
            //选取的号码池的任意号码，企业号码列表外呼有效

            if (strBindNbr.Trim() != "")
            {
                param.BindNbr = strBindNbr;
            }
            param.RecordFlag = strRecordFlag;
            param.UserData = strGUID + "appIp=" + strIP;
            param.RecordHintTone = "mute.wav";
            param.FeeUrl = Base64Encode("http://203.0.113.10:8087/call/status", Encoding.UTF8);

            // Among the Call methods shown, only Call010 and Call1013 set waitVoice and
            // calleeMedia.
            param.waitVoice = "dudu30s.wav";
            param.calleeMedia = "none";
            string results = doVoiceCall010(param);
            if (results != null)
            {
                JObject jsonData = JObject.Parse(results);
                if (jsonData == null)
                {
                    strMessages = results;
                    return false;
                }
                else
                {
                    //外呼发起成功
                    //0
                    if ("0".Equals(jsonData["resultcode"].ToString()))
                    {
                        LsDataAccess.TDataAccess recordAccess = new LsDataAccess.TDataAccess();
                        string strRecord = "";
                        strRecord = "insert into huaweirecord (sessionID,UserID,InsertDate,calleeNum) values ('" + (jsonData["sessionId"].ToString()).Replace("'", "''") + "'," + iUserID.ToString() + ",getdate(),'" + (strCalleeNbr ?? "").Replace("'", "''") + "')";
                        recordAccess.ExecuteNonQuery(strRecord);
                        return true;
                    }
                    else
                    {
                        strMessages = jsonData["resultcode"].ToString() + "||" + jsonData["resultdesc"].ToString();
                        return false;
                    }
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Identical to Call010 except that doVoiceCall1013 signs with the 1013 key pair.
        /// </summary>
        public bool Call1013(string strCallerNbr, string strCalleeNbr, string strBindNbr, ref string strMessages,
            int iUserID, string strHWToken, string strGUID, string strRecordFlag, string strIP)
        {
            urlLogin = BASE_URL + "/rest/httpsessions/click2Call/v2.0";
            strCallerNbr = strCallerNbr.Trim();
            if (strCallerNbr.Length >= 11 && strCallerNbr.Substring(0, 1) == "0")
            {
                strCallerNbr = strCallerNbr.Substring(1, strCallerNbr.Length - 1);
            }
            VoiceCallParam param = new VoiceCallParam();
            param.CallerNbr = "+86" + strCallerNbr;
            //企业员工的手机的号码
            param.CalleeNbr = FormatPhone(strCalleeNbr);
            //选取的号码池的任意号码，企业号码列表外呼有效

            if (strBindNbr.Trim() != "")
            {
                param.BindNbr = strBindNbr;
            }
            param.RecordFlag = strRecordFlag;
            param.UserData = strGUID + "appIp=" + strIP;
            param.RecordHintTone = "mute.wav";
            param.FeeUrl = Base64Encode("http://203.0.113.10:8087/call/status", Encoding.UTF8);

            param.waitVoice = "dudu30s.wav";
            param.calleeMedia = "none";
            string results = doVoiceCall1013(param);
            if (results != null)
            {
                JObject jsonData = JObject.Parse(results);
                if (jsonData == null)
                {
                    strMessages = results;
                    return false;
                }
                else
                {
                    //外呼发起成功
                    //0
                    if ("0".Equals(jsonData["resultcode"].ToString()))
                    {
                        LsDataAccess.TDataAccess recordAccess = new LsDataAccess.TDataAccess();
                        string strRecord = "";
                        strRecord = "insert into huaweirecord (sessionID,UserID,InsertDate,calleeNum) values ('" + (jsonData["sessionId"].ToString()).Replace("'", "''") + "'," + iUserID.ToString() + ",getdate(),'" + (strCalleeNbr ?? "").Replace("'", "''") + "')";
                        recordAccess.ExecuteNonQuery(strRecord);
                        return true;
                    }
                    else
                    {
                        strMessages = jsonData["resultcode"].ToString() + "||" + jsonData["resultdesc"].ToString();
                        return false;
                    }
                }
            }
            else
            {
                return false;
            }
        }

        //应标行业1011线路
        public bool Call0971(string strCallerNbr, string strCalleeNbr, string strBindNbr, ref string strMessages,
            int iUserID, string strHWToken, string strGUID, string strRecordFlag, string strIP)
        {
            // Follows Call but builds its own static urlLogin0971 from BASE_URL0971 and signs with
            // the 0971 key pair, leaving urlLogin alone.
            urlLogin0971 = BASE_URL0971 + "/rest/httpsessions/click2Call/v2.0";
            strCallerNbr = strCallerNbr.Trim();
            if (strCallerNbr.Length >= 11 && strCallerNbr.Substring(0, 1) == "0")
            {
                strCallerNbr = strCallerNbr.Substring(1, strCallerNbr.Length - 1);
            }
            VoiceCallParam param = new VoiceCallParam();
            param.CallerNbr = "+86" + strCallerNbr;
            //企业员工的手机的号码
            param.CalleeNbr = FormatPhone(strCalleeNbr);
            //选取的号码池的任意号码，企业号码列表外呼有效

            if (strBindNbr.Trim() != "")
            {
                param.BindNbr = strBindNbr;
            }
            param.RecordFlag = strRecordFlag;
            param.UserData = strGUID + "appIp=" + strIP;
            param.RecordHintTone = "mute.wav";
            param.FeeUrl = Base64Encode("http://203.0.113.10:8087/call/status", Encoding.UTF8);
            string results = doVoiceCall0971(param);
            if (results != null)
            {
                JObject jsonData = JObject.Parse(results);
                if (jsonData == null)
                {
                    strMessages = results;
                    return false;
                }
                else
                {
                    //外呼发起成功
                    //0
                    if ("0".Equals(jsonData["resultcode"].ToString()))
                    {
                        LsDataAccess.TDataAccess recordAccess = new LsDataAccess.TDataAccess();
                        string strRecord = "";
                        strRecord = "insert into huaweirecord (sessionID,UserID,InsertDate,calleeNum) values ('" + (jsonData["sessionId"].ToString()).Replace("'", "''") + "'," + iUserID.ToString() + ",getdate(),'" + (strCalleeNbr ?? "").Replace("'", "''") + "')";
                        recordAccess.ExecuteNonQuery(strRecord);
                        return true;
                    }
                    else
                    {
                        strMessages = jsonData["resultcode"].ToString() + "||" + jsonData["resultdesc"].ToString();
                        return false;
                    }
                }
            }
            else
            {
                return false;
            }
        }

        //对讲机外呼
        public bool Call1012(string strCallerNbr, string strCalleeNbr, string strBindNbr, ref string strMessages,
            int iUserID, string strHWToken, string strGUID, string strRecordFlag, string strIP)
        {
            // Starts a callback through a separate service: the numbers go out exactly as given,
            // with a fixed companyId, a millisecond timestamp and strGUID as userData. strBindNbr,
            // strHWToken, strRecordFlag and strIP are not read, and this local string hides the
            // static field of the same name, which stays untouched.
            string urlLogin0971KP = " http://203.0.113.20:8087/call/yhb/callApi/startCallBack";

            Dictionary<string, object> _dic = new Dictionary<string, object>();
            _dic.Add("companyId", "<company-id>");
            _dic.Add("caller", strCallerNbr);
            _dic.Add("called", strCalleeNbr);

            string timestamp;
            DateTime noew = DateTime.Now;
            // Milliseconds since the Unix epoch in UTC, rounded to a whole number by "F0" and
            // parsed back so it serializes as a JSON number; 1.5 seconds after the epoch gives
            // 1500.
            timestamp = noew.ToUniversalTime().Subtract(new DateTime(1970, 1, 1)).TotalMilliseconds.ToString("F0");
            _dic.Add("timestamp", long.Parse(timestamp));
            _dic.Add("userData", strGUID);

            string jsonData1 = JsonConvert.SerializeObject(_dic);

            string jsonPost = HttpsConnect.CreatePostHttpResponse(urlLogin0971KP,
                                jsonData1, System.Text.Encoding.UTF8, "POST", null);
            
            if (jsonPost != null)
            {
                JObject jsonData = JObject.Parse(jsonPost);
                // Success here is meta.success, the stored id is data.cdrId rather than a
                // sessionId, and on failure meta.message becomes strMessages; a null reply returns
                // false without a message.
                if ("True".Equals(jsonData["meta"]["success"].ToString()))
                {
                    //外呼发起成功
                    string str_cdrId = jsonData["data"]["cdrId"].ToString();
                    LsDataAccess.TDataAccess recordAccess = new LsDataAccess.TDataAccess();
                    string strRecord = "";
                    strRecord = "insert into huaweirecord (sessionID,UserID,InsertDate,calleeNum) values ('" + (str_cdrId).Replace("'", "''") + "'," + iUserID.ToString() + ",getdate(),'" + (strCalleeNbr ?? "").Replace("'", "''") + "')";
                    recordAccess.ExecuteNonQuery(strRecord);
                    return true;
                }
                else
                {
                    strMessages = jsonData["meta"]["message"].ToString();
                    return false;
                }                
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Calls a separate service whose URL carries a version segment, the account sid and an MD5
        /// signature. Numbers are sent unformatted, both serial numbers are fixed, recording is
        /// always "1" and requestId carries strGUID. Any exception yields false.
        /// </summary>
        public bool Call1017(string strCallerNbr, string strCalleeNbr, string strBindNbr, ref string strMessages,
            int iUserID, string strHWToken, string strGUID, string strRecordFlag, string strIP)
        {
            string urlLogin0971KP = "http://203.0.113.30:9001/{0}/Accounts/{1}/vpCalls/callRequest?sig={2}";
            string caller = strCallerNbr;
            string callee = strCalleeNbr;
            string fromSerNum = "010000000000";
            string toSerNum = "010000000000";
            // Taken once and reused for both the signature and the Authorization value; a second
            // reading could cross a second boundary and make the two disagree.
            string _requestId = GetTimeStamp2();
            string sig = createDongxinMD5(_requestId);

            string strDxAuthorization = Base64EncodeFor1017(_requestId, Encoding.UTF8);

            // Fills {0} with the fixed version string, {1} with sid and {2} with the uppercase hex
            // signature.
            urlLogin0971KP = string.Format(urlLogin0971KP, "2014-06-31", sid, sig);

            var jsonData1 = JsonConvert.SerializeObject(new Dictionary<string, object>()
            {
                {"appId", appid },
                {"caller", caller },
                {"callee", callee },
                {"fromSerNum",fromSerNum },
                {"toSerNum",toSerNum },
                {"record","1" },
                {"requestId",strGUID }
            });

            try
            {
                string jsonPost = HttpsConnect.CreatePostHttpResponse(urlLogin0971KP, jsonData1, System.Text.Encoding.UTF8, "POST", strDxAuthorization);

                if (jsonPost != null)
                {
                    JObject jsonData = JObject.Parse(jsonPost);
                    // Only respCode "000000" counts as success; callId from the reply is stored as
                    // the session id, with the raw callee.
                    if (jsonData["respCode"] != null && jsonData["respCode"].ToString() != "" && jsonData["respCode"].ToString() == "000000")
                    {
                        //外呼发起成功
                        string str_cdrId = jsonData["callId"].ToString();
                        LsDataAccess.TDataAccess recordAccess = new LsDataAccess.TDataAccess();
                        string strRecord = "";
                        strRecord = "insert into huaweirecord (sessionID,UserID,InsertDate,calleeNum) values ('" + (str_cdrId).Replace("'", "''") + "'," + iUserID.ToString() + ",getdate(),'" + (strCalleeNbr ?? "").Replace("'", "''") + "')";
                        recordAccess.ExecuteNonQuery(strRecord);
                        return true;
                    }
                    else
                    {
                        // Only the code is reported; no description is appended.
                        strMessages = jsonData["respCode"].ToString();
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                return false;
            }
        }

        //715华为线路
        public bool Call715(string strCallerNbr, string strCalleeNbr, string strBindNbr, ref string strMessages,
            int iUserID, string strHWToken, string strGUID, string strRecordFlag, string strIP)
        {
            // International variant: the callee must pass FormatPhoneHK, otherwise false comes
            // back before any request and strMessages is untouched. The caller still gets +86, fee
            // status goes to the Int/status URL, and the stored callee is the raw input rather
            // than the + form.
            urlLogin715 = BASE_URL715 + "/rest/httpsessions/click2Call/v2.0";
            strCallerNbr = strCallerNbr.Trim();
            if (strCallerNbr.Length >= 11 && strCallerNbr.Substring(0, 1) == "0")
            {
                strCallerNbr = strCallerNbr.Substring(1, strCallerNbr.Length - 1);
            }
            VoiceCallParam param = new VoiceCallParam();
            param.CallerNbr = "+86" + strCallerNbr;
            //企业员工的手机的号码
            param.CalleeNbr = FormatPhoneHK(strCalleeNbr);
            if (param.CalleeNbr == "")
            {
                return false;
            }
            //选取的号码池的任意号码，企业号码列表外呼有效

            if (strBindNbr.Trim() != "")
            {
                param.BindNbr = strBindNbr;
            }
            param.RecordFlag = strRecordFlag;
            param.UserData = strGUID + "appIp=" + strIP;
            param.RecordHintTone = "mute.wav";
            param.FeeUrl = Base64Encode("http://203.0.113.10:8087/call/Int/status", Encoding.UTF8);
            string results = doVoiceCall715(param);
            if (results != null)
            {
                JObject jsonData = JObject.Parse(results);
                if (jsonData == null)
                {
                    strMessages = results;
                    return false;
                }
                else
                {
                    //外呼发起成功
                    //0
                    if ("0".Equals(jsonData["resultcode"].ToString()))
                    {
                        LsDataAccess.TDataAccess recordAccess = new LsDataAccess.TDataAccess();
                        string strRecord = "";
                        strRecord = "insert into huaweirecord (sessionID,UserID,InsertDate,calleeNum) values ('" + (jsonData["sessionId"].ToString()).Replace("'", "''") + "'," + iUserID.ToString() + ",getdate(),'" + (strCalleeNbr ?? "").Replace("'", "''") + "')";
                        recordAccess.ExecuteNonQuery(strRecord);
                        return true;
                    }
                    else
                    {
                        strMessages = jsonData["resultcode"].ToString() + "||" + jsonData["resultdesc"].ToString();
                        return false;
                    }
                }
            }
            else
            {
                return false;
            }
        }

        //0571网域新节点号码线路
        public bool Call0571New(string strCallerNbr, string strCalleeNbr, string strBindNbr, ref string strMessages,
            int iUserID, string strHWToken, string strGUID, string strRecordFlag, string strIP)
        {
            // Like Call but ignores strBindNbr, uses the /v2 status URL, and is signed with
            // APP_KEY0571 and app_secret0571 by doVoiceCall0571New against urlLogin0571.
            urlLogin0571 = BASE_URL0571 + "/rest/httpsessions/click2Call/v2.0";
            strCallerNbr = strCallerNbr.Trim();
            if (strCallerNbr.Length >= 11 && strCallerNbr.Substring(0, 1) == "0")
            {
                strCallerNbr = strCallerNbr.Substring(1, strCallerNbr.Length - 1);
            }
            VoiceCallParam param = new VoiceCallParam();
            param.CallerNbr = "+86" + strCallerNbr;
            //企业员工的手机的号码
            param.CalleeNbr = FormatPhone(strCalleeNbr);

            param.RecordFlag = strRecordFlag;
            param.UserData = strGUID + "appIp=" + strIP;
            param.RecordHintTone = "mute.wav";
            param.FeeUrl = Base64Encode("http://203.0.113.10:8087/call/status/v2", Encoding.UTF8);
            string results = doVoiceCall0571New(param);
            if (results != null)
            {
                JObject jsonData = JObject.Parse(results);
                if (jsonData == null)
                {
                    strMessages = results;
                    return false;
                }
                else
                {
                    //外呼发起成功
                    //0
                    if ("0".Equals(jsonData["resultcode"].ToString()))
                    {
                        LsDataAccess.TDataAccess recordAccess = new LsDataAccess.TDataAccess();
                        string strRecord = "";
                        strRecord = "insert into huaweirecord (sessionID,UserID,InsertDate,calleeNum) values ('" + (jsonData["sessionId"].ToString()).Replace("'", "''") + "'," + iUserID.ToString() + ",getdate(),'" + (strCalleeNbr ?? "").Replace("'", "''") + "')";
                        recordAccess.ExecuteNonQuery(strRecord);
                        return true;
                    }
                    else
                    {
                        strMessages = jsonData["resultcode"].ToString() + "||" + jsonData["resultdesc"].ToString();
                        return false;
                    }
                }
            }
            else
            {
                return false;
            }
        }


        //0971新节点号码线路
        public bool Call0971KP(string strCallerNbr, string strCalleeNbr, string strBindNbr, ref string strMessages,
            int iUserID, string strHWToken, string strGUID, string strRecordFlag, string strIP)
        {
            // Set to the bare path here because doVoiceCall0971KP appends its query to a copy of
            // this static field.
            urlLogin0971KP = BASE_URL0971KP + "/rest/httpsessions/click2Call/v2.0";
            // Token-style line: strHWToken is forwarded as access_token in place of a WSSE
            // signature, strBindNbr is ignored, and the stored row has no calleeNum.
            strCallerNbr = strCallerNbr.Trim();
            if (strCallerNbr.Length >= 11 && strCallerNbr.Substring(0, 1) == "0")
            {
                strCallerNbr = strCallerNbr.Substring(1, strCallerNbr.Length - 1);
            }
            VoiceCallParam param = new VoiceCallParam();
            param.CallerNbr = "+86" + strCallerNbr;
            //企业员工的手机的号码
            param.CalleeNbr = FormatPhone(strCalleeNbr);

            param.RecordFlag = strRecordFlag;
            param.UserData = strGUID + "appIp=" + strIP;
            param.RecordHintTone = "mute.wav";
            param.FeeUrl = Base64Encode("http://203.0.113.10:8087/call/status", Encoding.UTF8);
            string results = doVoiceCall0971KP(param,strHWToken);
            if (results != null)
            {
                JObject jsonData = JObject.Parse(results);
                if (jsonData == null)
                {
                    strMessages = results;
                    return false;
                }
                else
                {
                    //外呼发起成功
                    //0
                    if ("0".Equals(jsonData["resultcode"].ToString()))
                    {
                        LsDataAccess.TDataAccess recordAccess = new LsDataAccess.TDataAccess();
                        string strRecord = "";
                        strRecord = "insert into huaweirecord (sessionID,UserID,InsertDate) values ('" + (jsonData["sessionId"].ToString()).Replace("'", "''") + "'," + iUserID.ToString() + ",getdate())";
                        recordAccess.ExecuteNonQuery(strRecord);
                        return true;
                    }
                    else
                    {
                        strMessages = jsonData["resultcode"].ToString() + "||" + jsonData["resultdesc"].ToString();
                        return false;
                    }
                }
            }
            else
            {
                return false;
            }
        }

        //0971新节点号码线路
        public bool Call0971TempNew(string strCallerNbr, string strCalleeNbr, string strBindNbr, ref string strMessages,
            int iUserID, string strHWToken, string strGUID, string strRecordFlag, string strIP)
        {
            // Resetting urlLogin0971TempNew here is required on every call, because
            // doVoiceCall0971TempNew appends the query to this static field itself; without the
            // reset a second call would carry two query strings. Otherwise the flow matches
            // Call0971KP, with the TempNew key and Authorization value.
            urlLogin0971TempNew = BASE_URL0971TempNew + "/rest/httpsessions/click2Call/v2.0";
            strCallerNbr = strCallerNbr.Trim();
            if (strCallerNbr.Length >= 11 && strCallerNbr.Substring(0, 1) == "0")
            {
                strCallerNbr = strCallerNbr.Substring(1, strCallerNbr.Length - 1);
            }
            VoiceCallParam param = new VoiceCallParam();
            param.CallerNbr = "+86" + strCallerNbr;
            //企业员工的手机的号码
            param.CalleeNbr = FormatPhone(strCalleeNbr);

            param.RecordFlag = strRecordFlag;
            param.UserData = strGUID + "appIp=" + strIP;
            param.RecordHintTone = "mute.wav";
            param.FeeUrl = Base64Encode("http://203.0.113.10:8087/call/status", Encoding.UTF8);
            string results = doVoiceCall0971TempNew(param, strHWToken);
            if (results != null)
            {
                JObject jsonData = JObject.Parse(results);
                if (jsonData == null)
                {
                    strMessages = results;
                    return false;
                }
                else
                {
                    //外呼发起成功
                    //0
                    if ("0".Equals(jsonData["resultcode"].ToString()))
                    {
                        LsDataAccess.TDataAccess recordAccess = new LsDataAccess.TDataAccess();
                        string strRecord = "";
                        strRecord = "insert into huaweirecord (sessionID,UserID,InsertDate) values ('" + (jsonData["sessionId"].ToString()).Replace("'", "''") + "'," + iUserID.ToString() + ",getdate())";
                        recordAccess.ExecuteNonQuery(strRecord);
                        return true;
                    }
                    else
                    {
                        strMessages = jsonData["resultcode"].ToString() + "||" + jsonData["resultdesc"].ToString();
                        return false;
                    }
                }
            }
            else
            {
                return false;
            }
        }

        //0971新节点号码线路_20240815
        public bool Call0971TempNew0815(string strCallerNbr, string strCalleeNbr, string strBindNbr, ref string strMessages,
            int iUserID, string strHWToken, string strGUID, string strRecordFlag, string strIP)
        {
            // Same pattern as Call0971TempNew for the 0815 fields; this reset is what keeps
            // doVoiceCall0971TempNew0815 from stacking queries across calls.
            urlLogin0971TempNew0815 = BASE_URL0971TempNew0815 + "/rest/httpsessions/click2Call/v2.0";
            strCallerNbr = strCallerNbr.Trim();
            if (strCallerNbr.Length >= 11 && strCallerNbr.Substring(0, 1) == "0")
            {
                strCallerNbr = strCallerNbr.Substring(1, strCallerNbr.Length - 1);
            }
            VoiceCallParam param = new VoiceCallParam();
            param.CallerNbr = "+86" + strCallerNbr;
            //企业员工的手机的号码
            param.CalleeNbr = FormatPhone(strCalleeNbr);

            param.RecordFlag = strRecordFlag;
            param.UserData = strGUID + "appIp=" + strIP;
            param.RecordHintTone = "mute.wav";
            param.FeeUrl = Base64Encode("http://203.0.113.10:8087/call/status", Encoding.UTF8);
            string results = doVoiceCall0971TempNew0815(param, strHWToken);
            if (results != null)
            {
                JObject jsonData = JObject.Parse(results);
                if (jsonData == null)
                {
                    strMessages = results;
                    return false;
                }
                else
                {
                    //外呼发起成功
                    //0
                    if ("0".Equals(jsonData["resultcode"].ToString()))
                    {
                        LsDataAccess.TDataAccess recordAccess = new LsDataAccess.TDataAccess();
                        string strRecord = "";
                        strRecord = "insert into huaweirecord (sessionID,UserID,InsertDate) values ('" + (jsonData["sessionId"].ToString()).Replace("'", "''") + "'," + iUserID.ToString() + ",getdate())";
                        recordAccess.ExecuteNonQuery(strRecord);
                        return true;
                    }
                    else
                    {
                        strMessages = jsonData["resultcode"].ToString() + "||" + jsonData["resultdesc"].ToString();
                        return false;
                    }
                }
            }
            else
            {
                return false;
            }
        }



        /// <summary>
        /// 0571中继线节点点呼
        /// </summary>
        /// <param name="strCallerNbr"></param>
        /// <param name="strCalleeNbr"></param>
        /// <param name="strBindNbr"></param>
        /// <param name="strMessages"></param>
        /// <param name="iUserID"></param>
        /// <param name="strHWToken"></param>
        /// <param name="strGUID"></param>
        /// <param name="strRecordFlag"></param>
        /// <param name="strDisplayNbr"></param>
        /// <returns></returns>
        public bool Call0571(string strCallerNbr, string strCalleeNbr, string strBindNbr, ref string strMessages,
            int iUserID, string strHWToken, string strGUID, string strRecordFlag,string strDisplayNbr)
        {
            // Token-style call on the 0571 line that always records, since RecordFlag is "true"
            // whatever strRecordFlag says. It sends strGUID alone as UserData and shows
            // strDisplayNbr to both parties. The reset is needed because doVoiceCall0571 appends
            // its query to urlLogin0571 in place.
            urlLogin0571 = BASE_URL0571 + "/rest/httpsessions/click2Call/v2.0";
            strCallerNbr = strCallerNbr.Trim();
            if (strCallerNbr.Length >= 11 && strCallerNbr.Substring(0, 1) == "0")
            {
                strCallerNbr = strCallerNbr.Substring(1, strCallerNbr.Length - 1);
            }
            VoiceCallParam param = new VoiceCallParam();
            param.CallerNbr = "+86" + strCallerNbr;
            //企业员工的手机的号码
            param.CalleeNbr = FormatPhone(strCalleeNbr);

            param.RecordFlag = "true";
            param.UserData = strGUID;
            //主叫和被叫显示同一号码
            param.displayNbr = strDisplayNbr;
            param.displayCalleeNbr = strDisplayNbr;
            param.RecordHintTone = "mute.wav";
            param.FeeUrl = Base64Encode("http://203.0.113.10:8087/call/status/v2", Encoding.UTF8);

            string results = doVoiceCall0571(param, strHWToken);
            if (results != null)
            {
                JObject jsonData = JObject.Parse(results);
                if (jsonData == null)
                {
                    strMessages = results;
                    return false;
                }
                else
                {
                    //外呼发起成功
                    //0
                    if ("0".Equals(jsonData["resultcode"].ToString()))
                    {
                        LsDataAccess.TDataAccess recordAccess = new LsDataAccess.TDataAccess();
                        string strRecord = "";
                        strRecord = "insert into huaweirecord (sessionID,UserID,InsertDate) values ('" + (jsonData["sessionId"].ToString()).Replace("'", "''") + "'," + iUserID.ToString() + ",getdate())";
                        recordAccess.ExecuteNonQuery(strRecord);
                        return true;
                    }
                    else
                    {
                        strMessages = jsonData["resultcode"].ToString() + "||" + jsonData["resultdesc"].ToString();
                        return false;
                    }
                }
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Signs one request to urlLogin: a nonce of the GUID's 32 hex digits plus a 14-digit local
        /// timestamp, 46 characters in all, goes into CreateInfo with the main key pair. The
        /// serialized param is posted with that header value, and the raw reply text is returned
        /// for the Call method to parse.
        /// </summary>
        private string doVoiceCall(VoiceCallParam param)
        {
            // The new GUID makes the nonce differ between requests even when the timestamp part is
            // the same.
            string Nonce = Guid.NewGuid().ToString().Replace("-", "") + DateTime.Now.ToString("yyyyMMddHHmmss");
            string X_WSSE = CreateInfo(APP_KEY, app_secret, Nonce);
            //获取呼叫参数
            string jsonPost = JsonConvert.SerializeObject(param);
            // Call requests go through CreatePostHttpResponseNew, while the management queries,
            // fastlogin and refresh use CreatePostHttpResponse.
            string jsonPost1 = HttpsConnect.CreatePostHttpResponseNew(urlLogin, jsonPost,
                                System.Text.Encoding.UTF8, "POST", X_WSSE);
            return jsonPost1;
        }

        /// <summary>
        /// Same as doVoiceCall with the 010 key pair; it posts to the shared urlLogin, so Call010
        /// must set that field first.
        /// </summary>
        private string doVoiceCall010(VoiceCallParam param)
        {
            string Nonce = Guid.NewGuid().ToString().Replace("-", "") + DateTime.Now.ToString("yyyyMMddHHmmss");
            string X_WSSE = CreateInfo(APP_KEY010, app_secret010, Nonce);
            //获取呼叫参数
            string jsonPost = JsonConvert.SerializeObject(param);
            string jsonPost1 = HttpsConnect.CreatePostHttpResponseNew(urlLogin, jsonPost,
                                System.Text.Encoding.UTF8, "POST", X_WSSE);
            return jsonPost1;
        }

        /// <summary>
        /// Same as doVoiceCall with the 1013 key pair, relying on Call1013 to set urlLogin first.
        /// </summary>
        private string doVoiceCall1013(VoiceCallParam param)
        {
            string Nonce = Guid.NewGuid().ToString().Replace("-", "") + DateTime.Now.ToString("yyyyMMddHHmmss");
            string X_WSSE = CreateInfo(APP_KEY1013, app_secret1013, Nonce);
            //获取呼叫参数
            string jsonPost = JsonConvert.SerializeObject(param);
            string jsonPost1 = HttpsConnect.CreatePostHttpResponseNew(urlLogin, jsonPost,
                                System.Text.Encoding.UTF8, "POST", X_WSSE);
            return jsonPost1;
        }

        /// <summary>
        /// Signs with the 0971 pair and posts to urlLogin0971, which Call0971 sets just before.
        /// </summary>
        private string doVoiceCall0971(VoiceCallParam param)
        {
            string Nonce = Guid.NewGuid().ToString().Replace("-", "") + DateTime.Now.ToString("yyyyMMddHHmmss");
            string X_WSSE = CreateInfo(APP_KEY0971, app_secret0971, Nonce);
            //获取呼叫参数
            string jsonPost = JsonConvert.SerializeObject(param);
            string jsonPost1 = HttpsConnect.CreatePostHttpResponseNew(urlLogin0971, jsonPost,
                                System.Text.Encoding.UTF8, "POST", X_WSSE);
            return jsonPost1;
        }

        /// <summary>
        /// Signs with the 715 pair and posts to urlLogin715, which Call715 sets just before.
        /// </summary>
        private string doVoiceCall715(VoiceCallParam param)
        {
            string Nonce = Guid.NewGuid().ToString().Replace("-", "") + DateTime.Now.ToString("yyyyMMddHHmmss");
            string X_WSSE = CreateInfo(APP_KEY715, app_secret715, Nonce);
            //获取呼叫参数
            string jsonPost = JsonConvert.SerializeObject(param);
            string jsonPost1 = HttpsConnect.CreatePostHttpResponseNew(urlLogin715, jsonPost,
                                System.Text.Encoding.UTF8, "POST", X_WSSE);
            return jsonPost1;
        }

        //华为1017
        private string createDongxinMD5(string timeStamp)
        {
            // Signature for Call1017: MD5 over the UTF-8 bytes of sid + token + timeStamp, written
            // as 32 uppercase hex characters, two per byte, so a byte 0x0A becomes "0A". result
            // starts as null, which string concatenation treats as empty.
            string md5Str = sid + token + timeStamp;
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] strBye = System.Text.Encoding.UTF8.GetBytes(md5Str);
            byte[] md5Bye = md5.ComputeHash(strBye);
            string result = null;
            for (int i = 0; i < md5Bye.Length; i++)
            {
                result += md5Bye[i].ToString("X2");
            }
            return result;
        }

        /// <summary>
        /// Builds the Call1017 Authorization value as Base64 of "sid:timeStamp", falling back to
        /// the plain text if conversion throws; Call1017 passes the same timestamp it signed, which
        /// keeps the two values in step.
        /// </summary>
        public static string Base64EncodeFor1017(string timeStamp, Encoding encodeType)
        {
            string str = sid + ":" + timeStamp;
            string encode = string.Empty;
            byte[] bytes = encodeType.GetBytes(str);
            try
            {
                encode = Convert.ToBase64String(bytes);
            }
            catch
            {
                encode = str;
            }
            return encode;

        }

        //0571网域新节点号码线路
        private string doVoiceCall0571New(VoiceCallParam param)
        {
            // Signs with APP_KEY0571 and app_secret0571 and posts to urlLogin0571 as Call0571New
            // left it, with no query appended.
            string Nonce = Guid.NewGuid().ToString().Replace("-", "") + DateTime.Now.ToString("yyyyMMddHHmmss");
            string X_WSSE = CreateInfo(APP_KEY0571, app_secret0571, Nonce);
            //获取呼叫参数
            string jsonPost = JsonConvert.SerializeObject(param);
            string jsonPost1 = HttpsConnect.CreatePostHttpResponseNew(urlLogin0571, jsonPost,
                                System.Text.Encoding.UTF8, "POST", X_WSSE);
            return jsonPost1;
        }


        //0971新节点号码线路
        private string doVoiceCall0971KP(VoiceCallParam param,string access_token)
        {
            // The query string is appended to a local copy, so the static urlLogin0971KP keeps the
            // bare path that Call0971KP sets.
            string requestUrl0971KP = urlLogin0971KP + "?app_key=" + APP_KEY0971KP + "&access_token=" + access_token;
            //获取呼叫参数
            string jsonPost = JsonConvert.SerializeObject(param);
            string jsonPost1 = HttpsConnect.CreatePostHttpResponseNew(requestUrl0971KP, jsonPost,
                                System.Text.Encoding.UTF8, "POST", Authorization0971KP);
            return jsonPost1;
        }

        //0971新节点号码线路
        private string doVoiceCall0971TempNew(VoiceCallParam param, string access_token)
        {
            // Appends the query to the static field itself, so the URL is correct only because
            // Call0971TempNew resets the field just before this call.
            urlLogin0971TempNew = urlLogin0971TempNew + "?app_key=" + APP_KEY0971TempNew + "&access_token=" + access_token;
            //获取呼叫参数
            string jsonPost = JsonConvert.SerializeObject(param);
            string jsonPost1 = HttpsConnect.CreatePostHttpResponseNew(urlLogin0971TempNew, jsonPost,
                                System.Text.Encoding.UTF8, "POST", Authorization0971TempNew);
            return jsonPost1;
        }

        //0971新节点号码线路
        private string doVoiceCall0971TempNew0815(VoiceCallParam param, string access_token)
        {
            // Appends to the static field in place, relying on Call0971TempNew0815 to reset it
            // first.
            urlLogin0971TempNew0815 = urlLogin0971TempNew0815 + "?app_key=" + APP_KEY0971TempNew0815 + "&access_token=" + access_token;
            //获取呼叫参数
            string jsonPost = JsonConvert.SerializeObject(param);
            string jsonPost1 = HttpsConnect.CreatePostHttpResponseNew(urlLogin0971TempNew0815, jsonPost,
                                System.Text.Encoding.UTF8, "POST", Authorization0971TempNew0815);
            return jsonPost1;
        }

        /// <summary>
        /// Appends app_key and access_token to urlLogin0571 in place and passes Authorization0571
        /// as the last argument; Call0571 resets the field first, and Call0571New uses the same
        /// field without this query.
        /// </summary>
        private string doVoiceCall0571(VoiceCallParam param, string access_token)
        {
            urlLogin0571 = urlLogin0571 + "?app_key=" + APP_KEY0571 + "&access_token=" + access_token;
            //获取呼叫参数
            string jsonPost = JsonConvert.SerializeObject(param);
            string jsonPost1 = HttpsConnect.CreatePostHttpResponseNew(urlLogin0571, jsonPost,
                                System.Text.Encoding.UTF8, "POST", Authorization0571);
            return jsonPost1;
        }



        /// <summary>
        /// 第一次调用获取Access_token接口
        /// </summary>
        /// <returns></returns>
        public static string GetVoiceAccess_Token()
        {
            // Logs in until the reply carries resultcode "0", then stores the access and refresh
            // tokens and the login time in the static fields and returns the access token. A null
            // reply leaves blnFlag as it was, so it ends the loop on the first pass but not after
            // a refused attempt.
            urlLogin = BASE_URL + "/rest/fastlogin/v1.0";
            // Fixed login name; fastlogin turns any '+' in it into %2B.
            String username = "demo_user";
            bool blnFlag = false;
            do
            {
                // Rebuilt at the top of every pass because fastlogin appends its query to urlLogin
                // in place; a retry without this would send two query strings.
                urlLogin = BASE_URL + "/rest/fastlogin/v1.0";
                string results = fastlogin(username, Authorization);
                if (results != null)
                {
                    JObject jsonData = JObject.Parse(results);
                    if ("0".Equals(jsonData["resultcode"].ToString()))
                    {
                        access_tokenTime = System.DateTime.Now;
                        blnFlag = false;
                        _access_token = jsonData["access_token"].ToString();
                        refresh_token = jsonData["refresh_token"].ToString();
                    }
                    else
                    {
                        blnFlag = true;
                    }
                }

            } while (blnFlag);
            // If no pass succeeded, this is the earlier token, or "" if none was ever stored.
            return _access_token;
        }

        /// <summary>
        ///刷新access_token
        /// </summary>
        public void RefreshVoiceAccess_Token()
        {
            // Exchanges the stored refresh token for new tokens through refresh, retrying while
            // the reply is null. On resultcode "0" it replaces _access_token and refresh_token and
            // sets expires_in; any other non-null reply ends the loop without changing the fields,
            // and access_tokenTime is never updated here.
            bool blnFlag = false;
            string refreshtoken = refresh_token;
            do
            {
                string results = refresh(refreshtoken);
                if (results != null)
                {
                    JObject jsonData = JObject.Parse(results);
                    if (jsonData != null && "0".Equals(jsonData["resultcode"].ToString()))
                    {
                        blnFlag = false;
                        _access_token = jsonData["access_token"].ToString();
                        // The reply carries a new refresh token, so both the local copy and the
                        // static field take it, and a later refresh sends the new one.
                        refreshtoken = refresh_token = jsonData["refresh_token"].ToString();
                        // Convert.ToInt32 throws on a non-numeric value, and nothing here catches
                        // it.
                        expires_in = Convert.ToInt32(jsonData["expires_in"].ToString());
                    }
                }
                else
                {
                    blnFlag = true;
                }
            } while (blnFlag);
        }
        /// <summary>
        /// 第一次调用获取Access_token接口
        /// </summary>
        /// <param name="username">企业登录名</param>
        /// <param name="authorization">企业登录密码</param>
        /// <returns></returns>
        public static String fastlogin(String username, String authorization)
        {
            // Requires urlLogin to hold the bare fastlogin path on entry, because it appends
            // app_key and username and leaves the result in the static field. Each '+' in username
            // and authorization becomes %2B, so "+86a" goes out as "%2B86a". No body is sent, and
            // the raw reply is returned.
            username = username.Replace("+", "%2B");
            authorization = authorization.Replace("+", "%2B");
            String jsonPost1 = null;
            urlLogin = urlLogin + "?app_key=" + APP_KEY + "&username=" + username;
            jsonPost1 = HttpsConnect.CreatePostHttpResponse(urlLogin, null, System.Text.Encoding.UTF8, "POST", authorization);
            return jsonPost1;
        }

        /// <summary>
        /// access_token过期刷新
        /// </summary>
        /// <param name="refresh_token"></param>
        /// <returns></returns>
        public string refresh(String refresh_token)
        {
            // Posts app_key, app_secret, grant_type "refresh_token" and the given token as JSON,
            // with null as the last argument, and returns the raw reply. The parameter hides the
            // static refresh_token field, so the value sent is always the argument.
            Dictionary<string, Object> dic = new Dictionary<string, object>();
            dic.Add("app_key", APP_KEY);
            dic.Add("app_secret", app_secret);
            dic.Add("grant_type", "refresh_token");
            dic.Add("refresh_token", refresh_token);
            string jsonString = JsonConvert.SerializeObject(dic);
            // The refresh path is appended to BASE_URL.
            urlLogin = BASE_URL + "/omp/oauth/refresh";
            string jsonPost1 = HttpsConnect.CreatePostHttpResponse(urlLogin, jsonString, System.Text.Encoding.UTF8, "POST", null);
            return jsonPost1;
        }

        /// <summary>
        /// Local time as 14 digits in yyyyMMddHHmmss form; a time of 14:05:09 ends in "140509".
        /// Call1017 uses it as its request timestamp.
        /// </summary>
        public static string GetTimeStamp2()
        {
            string DateTimestamp = System.DateTime.Now.ToString("yyyyMMddHHmmss");
            return DateTimestamp;
        }

        #region 后期鉴权接口新增的部分
        /// <summary>
        /// 计算sha256，之后再计算Base64则为WSSE
        /// </summary>
        /// <param name="appkey"></param>
        /// <param name="appSecret"></param>
        /// <param name="Nonce"></param>
        /// <returns></returns>
        public string CreateInfo(string appkey, string appSecret, string Nonce)
        {
            // Builds the WSSE header value: PasswordDigest is Base64 of the SHA-256 of Nonce +
            // Created + appSecret, 44 characters for the 32-byte hash. Nonce and Created also
            // appear in the header so the receiver can recompute the digest, and changing the
            // concatenation order changes the digest.
            string X_WSSE = "";
            DateTime currentTime = DateTime.UtcNow;
            // The quoted 'T' and 'Z' are written literally; because the time comes from UtcNow,
            // the Z suffix matches the value.
            string Created = currentTime.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'");
            X_WSSE = "UsernameToken Username=" + "\"" + appkey + "\",PasswordDigest=" + "\"" + Base64Encode(SHA256(Nonce + Created + appSecret)) + "\", Nonce=" + "\"" + Nonce + "\", Created=" + "\"" + Created + "\"";
            return X_WSSE;
        }
        /// <summary>
        /// Byte-array overload used for the digest; if conversion throws, the array's ToString text
        /// is returned instead.
        /// </summary>
        public static string Base64Encode(byte[] source)
        {
            string encode = string.Empty;
            try
            {
                encode = Convert.ToBase64String(source);
            }
            catch
            {
                encode = source.ToString();
            }
            return encode;
        }
        /// <summary>
        /// Hashes the UTF-8 bytes of param with SHA-256 into 32 bytes; inside VoiceMain the name
        /// SHA256 refers to this method rather than the framework class.
        /// </summary>
        public static byte[] SHA256(string param)
        {
            byte[] SHA256Data = Encoding.UTF8.GetBytes(param);
            SHA256Managed Sha256 = new SHA256Managed();
            byte[] Result = Sha256.ComputeHash(SHA256Data);

            return Result;
        }
        #endregion
    }
}
