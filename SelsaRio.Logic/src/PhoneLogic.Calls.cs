using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Text;
using LsDataAccess;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Key.JL.Connect;
using SelsaRio.Core;
using SelsaRio.Entity.Phone;

namespace SelsaRio.Logic
{
    /// <summary>
    /// Telephony around the click-to-call (PhoneCall): lines and white list, balances, call records
    /// (huaweirecord) fetched from the call-center service, record files, the voice tokens and the
    /// multipart form post of the call services.
    /// </summary>
    public partial class PhoneLogic : BaseLogic
    {
        private static DataTable QueryTable(string sql, params object[] nameValues)
        {
            return ParamSql.Table(ParamSql.Cmd(sql, nameValues));
        }

        private static List<Dictionary<string, object>> Rows(DataTable table)
        {
            List<Dictionary<string, object>> list = new List<Dictionary<string, object>>();
            foreach (DataRow row in table.Rows)
            {
                Dictionary<string, object> item = new Dictionary<string, object>();
                foreach (DataColumn column in table.Columns)
                {
                    item[column.ColumnName] = row.IsNull(column) ? "" : row[column];
                }
                list.Add(item);
            }
            return list;
        }

        /// <summary>The company's white-listed calling numbers (approved userRegisterPhone), comma separated.</summary>
        public object PhoneCallSet()
        {
            string list = new VoiceMain().PhoneCallSet(GlobalView.GetSystemGuid());
            return new { success = list != "", result = list, msg = list != "" ? "" : "没有已审核的号码" };
        }

        /// <summary>Two-argument click-to-call: PhoneCall on the line the user's settings pick.</summary>
        public object PhoneCall1(string phone, string strIP)
        {
            return PhoneCall(phone, strIP, "");
        }

        /// <summary>
        /// The lines the user may choose for a call to phone (phoneCallLine): the default one, and those
        /// PhoneCall serves when their setting is on (028: Phone028Flag, 0971: YinPhoneType, 1111: PhoneNumber).
        /// </summary>
        public object PhoneCallMore(string phone)
        {
            List<object> lines = new List<object> { new { line = "", name = "默认线路" } };
            if (GlobalView.GetPhone028FlagParam() == "1")
            {
                lines.Add(new { line = "028", name = "028" });
            }
            if (GlobalView.GetYinPhoneTypeFlagParam(user.UserID) == "1")
            {
                lines.Add(new { line = "0971", name = "0971" });
            }
            string number = GlobalView.GetPhoneNumberParam().Trim();
            if (number != "" && number != "0")
            {
                lines.Add(new { line = "1111", name = number });
            }
            return new { success = true, phone = phone, result = lines, msg = "" };
        }

        /// <summary>The user's calls to phone (huaweirecord), newest first; the Administrator sees everyone's.</summary>
        public object PhoneCallDetails(string phone)
        {
            string number = (phone ?? "").Replace("+86", "").Replace(" ", "").Replace("-", "").Trim();
            DataTable table = QueryTable("select id,UserID,InsertDate,createtime,callEndTime,isnull(duration,'') duration,isnull(callmin,'') callmin,isnull(direction,'') direction,isnull(recordfiledownloadurl,'') recordfiledownloadurl"
                + " from huaweirecord where calleeNum=@phone and (UserID=@id or @id=-99) order by InsertDate desc", "@phone", number, "@id", user.UserID);
            return new { success = true, result = Rows(table), msg = "" };
        }

        private object Balance(bool international)
        {
            string money = "";
            VoiceMain voice = new VoiceMain();
            bool ok = international ? voice.GetMoneyInternational(GlobalView.GetSystemGuid(), ref money) : voice.GetMobileMoney(GlobalView.GetSystemGuid(), ref money);
            return new { success = ok, result = money, msg = ok ? "" : "获取余额失败" };
        }

        /// <summary>Balance of the mobile calling service.</summary>
        public object GetMobileMoney()
        {
            return Balance(false);
        }

        /// <summary>Balance of the international calling service.</summary>
        public object GetMoneyInternational()
        {
            return Balance(true);
        }

        /// <summary>Both balances: result the mobile one, result1 the international one.</summary>
        public object GetPhoneMoney()
        {
            string mobile = "", international = "";
            VoiceMain voice = new VoiceMain();
            bool ok = voice.GetMobileMoney(GlobalView.GetSystemGuid(), ref mobile);
            ok = voice.GetMoneyInternational(GlobalView.GetSystemGuid(), ref international) || ok;
            return new { success = ok, result = mobile, result1 = international, msg = ok ? "" : "获取余额失败" };
        }

        /// <summary>The user's call-service seat (A01.phoneport) and calling mobile (A01108).</summary>
        public object GetHWPhone()
        {
            DataTable table = QueryTable("select isnull(phoneport,'') phoneport,isnull(A01108,'') A01108 from A01 where A0188=@id", "@id", user.UserID);
            if (table.Rows.Count == 0)
            {
                return new { success = false, result = "", result1 = "", msg = "" };
            }
            return new { success = true, result = table.Rows[0][0].ToString(), result1 = table.Rows[0][1].ToString(), msg = "" };
        }

        /// <summary>
        /// Call records for the panel API: search (JSON: phone, userid, start, end) over huaweirecord, newest
        /// first. rowCount gives the page size (-1: all) and returns the number of matching records;
        /// with paged, recordCount is the number of records to skip.
        /// </summary>
        public object GetPhone(object search, ref int rowCount, string ct, string sort, string ip, string panel, bool paged, int recordCount)
        {
            string text = search is string[] ? string.Join("", (string[])search) : Convert.ToString(search);
            JObject filter = string.IsNullOrWhiteSpace(text) ? new JObject() : JObject.Parse(text);
            string where = " where 1=1";
            List<object> values = new List<object>();
            if (filter["phone"] != null)
            {
                where += " and calleeNum=@phone";
                values.AddRange(new object[] { "@phone", filter["phone"].ToString() });
            }
            if (filter["userid"] != null)
            {
                where += " and UserID=@user";
                values.AddRange(new object[] { "@user", (int)filter["userid"] });
            }
            if (filter["start"] != null)
            {
                where += " and InsertDate>=@start";
                values.AddRange(new object[] { "@start", (DateTime)filter["start"] });
            }
            if (filter["end"] != null)
            {
                where += " and InsertDate<=@end";
                values.AddRange(new object[] { "@end", (DateTime)filter["end"] });
            }
            DataTable table = QueryTable("select id,UserID,calleeNum,callerNum,InsertDate,createtime,callEndTime,duration,callmin,direction,ResumeID,ConnectID,recordfiledownloadurl from huaweirecord"
                + where + " order by InsertDate desc", values.ToArray());
            int skip = paged && recordCount > 0 ? recordCount : 0;
            int take = rowCount > 0 ? rowCount : table.Rows.Count;
            rowCount = table.Rows.Count;
            DataTable page = table.Clone();
            for (int i = skip; i < table.Rows.Count && i < skip + take; i++)
            {
                page.ImportRow(table.Rows[i]);
            }
            return Rows(page);
        }

        /// <summary>
        /// Fetches the details of at most 50 pending calls (isdownload null) from the call-center service and
        /// stores them (isdownload 1); those it did not return are set to 2. True while a batch was taken, so
        /// DownLoadMobileList calls again until none is pending. The record files are fetched by the caller.
        /// </summary>
        private bool getRecordList(bool blDownSound)
        {
            TDataAccess da = new TDataAccess();
            DataTable pending = QueryTable("select top 50 id,isnull(sessionId,'') sessionId from HuaWeiRecord where isdownload is null order by id desc");
            if (pending.Rows.Count == 0)
            {
                return false;
            }
            List<string> sessions = new List<string>();
            foreach (DataRow row in pending.Rows)
            {
                if (row["sessionId"].ToString().Trim() != "")
                {
                    sessions.Add(row["sessionId"].ToString());
                }
            }
            try
            {
                string credential = Convert.ToBase64String(Encoding.UTF8.GetBytes("YOUR_RECORD_API_CREDENTIAL"));
                string reply = HttpsConnect.CreatePostHttpResponse("http://203.0.113.10:8087/call/record/voice", JsonConvert.SerializeObject(sessions), Encoding.UTF8, "POST", credential);
                JObject obj = JObject.Parse(reply);
                if ("True".Equals(obj["meta"]["success"].ToString()) && obj["data"] != null)
                {
                    foreach (RecordParam param in JsonConvert.DeserializeAnonymousType(obj["data"].ToString(), new List<RecordParam>()))
                    {
                        if (!sessions.Contains(param.SessionId))
                        {
                            continue;
                        }
                        string strPhone = (param.CalleeNum ?? "").Replace("+86", "").Trim();
                        int resumeId = 0, connectId = 0;
                        if (strPhone.Length == 11)
                        {
                            DataTable ids = QueryTable("select isnull((select top 1 id from zpresumeinfo where active=1 and a0118=@p),0),isnull((select top 1 id from keyconnect where CMobile=@p),0)", "@p", strPhone);
                            resumeId = Convert.ToInt32(ids.Rows[0][0]);
                            connectId = Convert.ToInt32(ids.Rows[0][1]);
                        }
                        ExecuteRecordUpdate(da, param, strPhone, resumeId, connectId);
                    }
                }
            }
            catch (Exception)
            {
            }
            foreach (DataRow row in pending.Rows)
            {
                SqlCommand cmd = new SqlCommand("update HuaWeiRecord set isdownload=2 where id=@id and isnull(isdownload,0)<>1");
                cmd.Parameters.AddWithValue("@id", row["id"]);
                da.ExecuteNonQuery(cmd);
            }
            return true;
        }

        /// <summary>
        /// Saves a call's record file under the application folder (8989898989, new GUID name, like
        /// downoladRecordbywgx) and returns the local path, or "false" on any error.
        /// </summary>
        public string downoladRecord(string url)
        {
            try
            {
                string folder = AppDomain.CurrentDomain.BaseDirectory + "8989898989/";
                Directory.CreateDirectory(folder);
                string local = folder + Guid.NewGuid().ToString() + Path.GetExtension(new Uri(url).AbsolutePath);
                using (WebClient client = new WebClient())
                {
                    File.WriteAllBytes(local, client.DownloadData(OutsideHttp.Resolve(url)));
                }
                return local;
            }
            catch (Exception)
            {
                return "false";
            }
        }

        /// <summary>
        /// Whether the seat is to be checked again now (PhonePortIsAllow before a call): after a refused
        /// check, or when the last check is more than 10 minutes old.
        /// </summary>
        private bool PhonePortIsAllowTime()
        {
            if (phoneportisallowTimeErr == 1 || DateTime.Compare(phoneportisallowTime, DateTime.Now.AddMinutes(-10)) < 0)
            {
                phoneportisallowTime = DateTime.Now;
                return true;
            }
            return false;
        }

        /// <summary>The same for the Hong Kong and overseas lines.</summary>
        private bool PhonePortIsAllowTimeHK()
        {
            if (phoneportisallowTimeErrHK == 1 || DateTime.Compare(phoneportisallowTimeHK, DateTime.Now.AddMinutes(-10)) < 0)
            {
                phoneportisallowTimeHK = DateTime.Now;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Voice token after an "Invalid access_token" reply: one another call renewed within the last minute
        /// is reused, else a new sign-in (restaccess_token).
        /// </summary>
        private string refreshaccess_token()
        {
            if (_access_token != "" && DateTime.Compare(access_tokenTime, DateTime.Now.AddMinutes(-1)) > 0)
            {
                return _access_token;
            }
            return restaccess_token();
        }

        /// <summary>Signs in to the voice service again (VoiceMain.GetVoiceAccess_Token) and keeps the token.</summary>
        private string restaccess_token()
        {
            _access_token = VoiceMain.GetVoiceAccess_Token() ?? "";
            access_tokenTime = DateTime.Now;
            return _access_token;
        }

        private string refreshaccess_token0971Temp()
        {
            if (_access_token0971 != "" && DateTime.Compare(access_tokenTime0971, DateTime.Now.AddMinutes(-1)) > 0)
            {
                return _access_token0971;
            }
            return restaccess_token0971Temp();
        }

        private string restaccess_token0971Temp()
        {
            _access_token0971 = VoiceMain.GetVoiceAccess_Token() ?? "";
            access_tokenTime0971 = DateTime.Now;
            return _access_token0971;
        }

        /// <summary>
        /// Posts the fields as multipart/form-data (the call and record services take one "data" field) and
        /// returns the reply text. The address goes through the outside-address settings (OutsideHttp).
        /// </summary>
        public static string PostForm(string url, List<FormItemModel> formItems, CookieContainer cookieContainer, string refererUrl, Encoding encoding, int timeOut)
        {
            encoding = encoding ?? Encoding.UTF8;
            string boundary = "----" + DateTime.Now.Ticks.ToString("x");
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(OutsideHttp.Resolve(url));
            request.Method = "POST";
            request.Timeout = timeOut;
            request.ContentType = "multipart/form-data; boundary=" + boundary;
            request.CookieContainer = cookieContainer;
            if (!string.IsNullOrEmpty(refererUrl))
            {
                request.Referer = refererUrl;
            }
            StringBuilder body = new StringBuilder();
            foreach (FormItemModel item in formItems)
            {
                body.Append("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + item.Key + "\"\r\n\r\n" + item.Value + "\r\n");
            }
            body.Append("--" + boundary + "--\r\n");
            byte[] bytes = encoding.GetBytes(body.ToString());
            request.ContentLength = bytes.Length;
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(bytes, 0, bytes.Length);
            }
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), encoding))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
