/*
 * Handles phone-related data for the logged-in user: the user's phone settings, a remark stored
 * per phone number, and batch downloads of call records and recordings. DownLoadMobileList checks
 * a right, resets stale download flags in HuaWeiRecord, and calls getRecordList until it returns
 * false, capped at 10000 calls. When recordings are requested, it then passes each recent URL to
 * downoladRecord and writes the returned file name back to the row. NewMoreLine starts
 * DownLoadMobileListNewForMoreLine on a new thread and refuses a new start within three minutes of
 * the last one, using static timestamps shared by all instances. MD5 signature, timestamp and
 * Base64 helpers build request values, and native libLPCC.dll entry points are declared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using LsDataAccess;
using System.Data;
using SelsaRio.Entity;
using System.Data.SqlClient;

using System.Data.OleDb;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using MailBee;
using ThoughtWorks.QRCode.Codec;
using System.Threading;
using Aspose.Cells;
using System.Web;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Aspose.Words;
using SelsaRio.Core;


namespace SelsaRio.Logic
{
    public partial class PhoneLogic : BaseLogic
    {
        #region 外呼相关

        /// <summary>
        /// These fields are static, so one value is shared by every PhoneLogic instance and thread.
        /// NewMoreLine reads and sets DownLoadMobileListTime as its three-minute throttle mark.
        /// </summary>
        public static DateTime DownLoadMobileListTime;
        public static DateTime EliminateHardSpaceTime;
        public static DateTime phoneportisallowTime;
        public static DateTime phoneportisallowTime1017;
        public static DateTime phoneportisallowTimeHK;

        public static DateTime access_tokenTime;
        public static DateTime access_tokenTime0971;
        public static DateTime access_tokenTime0571;
        public static DateTime access_tokenTime021;

        public static DateTime alPhoneListTime;
        public static DateTime alPhoneListTime021;

        /// <summary>
        /// Calls into the native libLPCC.dll. Each StringBuilder argument is marshalled as a buffer
        /// the native side writes into, so callers must give it enough capacity.
        /// </summary>
        [DllImport("libLPCC.dll", EntryPoint = "DisConnect")]
        private static extern int DisConnect();

        [DllImport("libLPCC.dll", EntryPoint = "NWConnect")]
        private static extern int NWConnect(string ip, short port);

        [DllImport("libLPCC.dll", EntryPoint = "GetExtInfo")]
        private static extern int GetExtInfo(string ext_number,StringBuilder staffid, StringBuilder mobile, StringBuilder record, StringBuilder voicefile, StringBuilder call_direction, StringBuilder state, StringBuilder trunk_number, StringBuilder other_leg_number, StringBuilder call_state, StringBuilder disturb);

        [DllImport("libLPCC.dll", EntryPoint = "CallDial")]
        private static extern int CallDial(short call_type, string ext_number, string call_to_number, StringBuilder res_text);

        [DllImport("libLPCC.dll", EntryPoint = "GetCalls")]
        private static extern int GetCalls(string filename);
        [DllImport("libLPCC.dll", EntryPoint = "GetDevice")]
        private static extern int GetDevice(StringBuilder res_text, StringBuilder model, string filename);
        [DllImport("libLPCC.dll", EntryPoint = "SetDisturb")]
        private static extern int SetDisturb(string ext_id, string disturb, string lineid, StringBuilder res_text);

        /// <summary>
        /// Native code holds the delegate passed here. The managed side must keep a reference to it
        /// for as long as callbacks can arrive, or the garbage collector may reclaim it.
        /// </summary>
        [DllImport("libLPCC.dll", EntryPoint = "SetEventCallBack")]
        private static extern int SetEventCallBack(CallBackEvent eventcb);
        [DllImport("libLPCC.dll", EntryPoint = "SetCdrCallBack")]
        private static extern int SetCdrCallBack(CallBackCdr cdrcb);

        private static void RecvEvent(string call_event, string ext_id, string visitor_id, string from, string to, string caller_id, int duration)
        {
        }

        private static void RecvCdr(int callid, string call_type, int flag_id, string route, string time_start, string time_end, string cpn, string cdpn, int duration, string trunk_number,  string record_file, string cdr_id)
        {
        }
        #endregion

        /// <summary>
        /// If several KeyPhoneOwner rows match the user, the last one read wins. If none match,
        /// both values stay empty and success is still returned.
        /// </summary>
        public object GetPhoneInfo()
        {
            TDataAccess da = new TDataAccess();
            string sql = "";
            string result = "";
            string result1 = "";
            string tmp_value = "";

            sql = "select isnull(PhoneN,'') PhoneN,isnull(PhoneUrl,'') PhoneUrl from KeyPhoneOwner where Owner=" + this.user.UserID.ToString();
            SqlDataReader dr = da.ExecuteReader(sql);
            while (dr.Read())
            {
                result = dr["PhoneN"].ToString();
                result1 = dr["PhoneUrl"].ToString();
            }
            dr.Close();
            da.Close();
            return new { success = true, result = result, result1 = result1, msg = "自动拨号成功" };
        }

        /// <summary>
        /// Hashes the UTF-8 bytes and writes each byte as two uppercase hex digits, so the result
        /// is always 32 characters; "abc" gives 900150983CD24FB0D6963F7D28E17F72.
        /// </summary>
        private static string UserMd5(string str)
        {
            string cl = str;
            string pwd = "";
            MD5 md5 = MD5.Create();//实例化一个md5对像
            byte[] s = md5.ComputeHash(Encoding.UTF8.GetBytes(cl));
            for (int i = 0; i < s.Length; i++)
            {
                pwd = pwd + s[i].ToString("X2");

            }
            return pwd;
        }

        /// <summary>
        /// Joins appid, companyName and the timestamp with colons before hashing, so the same
        /// inputs always give the same signature.
        /// </summary>
        private string getSigParam(string timeStamp) //获取所有接口的验证字段内容
        {
            timeStamp = UserMd5(this.appid + ":" + this.companyName + ":" + timeStamp);//账号密码验证字段生成

            return timeStamp;
        }

        /// <summary>
        /// Unlike getSigParam, the three parts are concatenated with no separator, so the two
        /// signatures differ for the same inputs.
        /// </summary>
        private string getSigParamFor7Moor(string timeStamp) //7moor api鉴权
        {
            timeStamp = UserMd5(this.appid + this.apptoken + timeStamp);//客户的 API鉴权
            return timeStamp;
        }


        public static string GetTimeStamp()
        {
            // DateTime.Now is the server's local clock, so the value matches the zone named in the
            // comment only if the server runs in that zone. It is 14 digits; at 14:05:09 it ends
            // in 140509.
            string bjTime = DateTime.Now.ToString("yyyyMMddHHmmss"); //北京时间 华为软件要的参数
            return bjTime;
        }

        public static string Base64Encode(Encoding encodeType, string source)
        {
            string encode = string.Empty;
            // GetBytes runs outside the try, so a null source throws to the caller. The catch only
            // returns the raw source text in place of an encoding.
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


        public string selcetCDRTime()
        {
            TDataAccess da = new TDataAccess();
            string sql = "select Max(Start_Stamp) datime from Saas_CDR";
            // MAX over an empty Saas_CDR yields one row holding NULL, which selects the fixed
            // starting value below. Otherwise ToString formats the value using the current
            // culture.
            DataTable dt = da.ExecuteWithQuery(sql).Tables[0];
            string datetime = "";
            if (dt.Rows[0]["datime"].Equals(DBNull.Value))
            {
                datetime = "2018-02-23 00:00:00";
            }
            else {
                datetime = dt.Rows[0]["datime"].ToString();
            }          
            //最后一条最晚的时间。
            return datetime;
        }

        /// <summary>
        /// 获取未下载记录的sessionId，并将这些记录标记为已处理
        /// </summary>
        /// <returns></returns>
        public List<string> callsidInfo()
        {
            // Takes at most 50 pending rows per call. Each row read is marked isdownload=2 even
            // when its sessionId is blank, so blank rows are not fetched again. A row that throws
            // is skipped and left unmarked.
            TDataAccess da = new TDataAccess();
            string sql = "";
            StringBuilder updSQL = new StringBuilder("");
            sql = "select top 50 id,sessionId from HuaWeiRecord t1 where  t1.isdownload is null";

            DataView dataView = da.ExecuteWithQuery(sql).Tables[0].DefaultView;
            List<String> list = new List<String>();
            foreach (DataRowView drv in dataView)
            {
                try
                {
                    if (!Convert.IsDBNull(drv["sessionId"]) && drv["sessionId"] != null && drv["sessionId"].ToString().Trim() != "")
                    {
                        list.Add(drv["sessionId"].ToString());
                    }
                    updSQL.Append(" update HuaWeiRecord set isdownload=2 where id=" + drv["id"].ToString());
                }
                catch (Exception ex) { }
            }
            // The updates are batched into one statement string and sent only when at least one
            // row was read.
            if (updSQL.ToString() != "")
            {
                da.ExecuteNonQuery(updSQL.ToString());
            }
            return list;
        }

        public object GetPhoneRemark(string phone)
        {
            TDataAccess da = new TDataAccess();
            string sql = "";

            int id = 0;
            string A0101 = "";
            // Single quotes are doubled before the value is placed inside SQL literals, and a null
            // phone becomes an empty string.
            string safePhone = (phone ?? "").Replace("'", "''");
            sql = "select remark from KeyPhoneRemark where phone='" + safePhone + "'";
            object obj = da.ExecuteScalar(sql);
            // A missing remark or a NULL column both become an empty string.
            if (Convert.IsDBNull(obj) || obj == null) { obj = ""; }

            sql = "select ID,A0101 from ZPResumeInfo where A0118='" + safePhone + "' and Active=1";
            SqlDataReader dr = da.ExecuteReader(sql);
            // If several active resumes share the phone, the last row read wins. If none match, id
            // stays 0 and A0101 stays empty.
            while (dr.Read())
            {
                id = int.Parse(dr["ID"].ToString());
                A0101 = dr["A0101"].ToString();
            }
            dr.Close();
            da.Close();
            return new { success = true, data = "", result = obj.ToString(), id = id, A0101 = A0101 };
        }

        public object SavePhoneRemark(dynamic cd)
        {
            TDataAccess da = new TDataAccess();
            string sql = "";

            // Convert.ToString of a null member gives an empty string, and Convert.ToInt64 of null
            // gives 0.
            string safePhone = Convert.ToString((object)cd.phone).Replace("'", "''");
            string safeRemark = Convert.ToString((object)cd.remark).Replace("'", "''");
            long listId = Convert.ToInt64((object)cd.id);
            // The delete and the insert are sent as one batch, so each phone is left with a single
            // remark row holding the new text, with A0188 set to -99.
            sql = ("delete from KeyPhoneRemark where  phone='" + safePhone) + "'";
            sql = (sql + (" insert into KeyPhoneRemark (A0188,CreDate,Phone,Remark,ListID) values (-99,getdate(),'" + safePhone)) + "','" + safeRemark + "'," + listId.ToString() + ")";
            da.ExecuteNonQuery(sql);

            return new
            {
                success = true,
                data = "",
                result = "保存成功"
            };
        }


        public object DownLoadMobileList(bool blDownSound)
        {
            try
            {
                // Downloading recordings needs right 26015503, and downloading only the list needs
                // 26015502.
                if (blDownSound)
                {
                    if (!TWebUser.HaveRight("26015503", this.user.UserID))
                    { return new { success = false, data = "", msg = "没有权限操作，请联系系统管理员授权。" }; }
                }
                else
                {
                    if (!TWebUser.HaveRight("26015502", this.user.UserID))
                    { return new { success = false, data = "", msg = "没有权限操作，请联系系统管理员授权。" }; }
                }

                TDataAccess da = new TDataAccess();
                string sql = "";

                // Stamps rows with no InsertDate so that the date filter in the next statement can
                // match them.
                sql = "update huaweirecord set InsertDate=getdate() where InsertDate is null";
                da.ExecuteNonQuery(sql);
                // Rows already marked 2 by callsidInfo and inserted after 01:01:01 two days ago
                // become pending again. A run on any day resets rows back to 01:01:01 two days
                // earlier.
                sql = "update huaweirecord set isdownload=null where isnull(isdownload,0)=2 and insertdate>'"+DateTime.Now.AddDays(-2).ToString("yyyy-MM-dd 01:01:01")+"'";
                da.ExecuteNonQuery(sql);

                int iu = 0;
                bool bl = false;

                // Repeats while getRecordList reports more work. The iu counter stops the loop
                // after 10000 calls even if it keeps returning true.
                do
                {
                    iu = iu + 1;
                    if (iu > 10000) { break; }
                    
                    bl = getRecordList(blDownSound);
                    
                } while (bl);


                try
                {
                    if (blDownSound)
                    {
                        // Selects rows from the last three days whose stored value still starts
                        // with http, meaning it has not yet been replaced by a file name.
                        sql = "select id,isnull(recordfiledownloadurl,'') recordfiledownloadurl from HuaWeiRecord where isnull(recordfiledownloadurl,'') like 'http%' and createtime is not null and createtime>'" + DateTime.Now.AddDays(-3).ToString("yyyy-MM-dd 01:01:01") + "'";
                        DataView dataView = da.ExecuteWithQuery(sql).Tables[0].DefaultView;
                        foreach (DataRowView drv in dataView)
                        {
                            try
                            { 
                                if (drv["recordfiledownloadurl"].ToString() != "")
                                {
                                    string filename = "";
                                    filename = downoladRecord(drv["recordfiledownloadurl"].ToString());
                                    // downoladRecord returns "false" to signal failure, and the
                                    // URL is then left in place for a later run. Otherwise the
                                    // returned name replaces the URL, so the row stops matching
                                    // 'http%' unless that name also starts with http.
                                    if (!"false".Equals(filename))
                                    {
                                        sql = "update HuaWeiRecord set recordfiledownloadurl='" + (filename ?? "").Replace("'", "''") + "' where ID=" + drv["id"].ToString();
                                        da.ExecuteNonQuery(sql);
                                    }
                                }
                            } catch (Exception ex) { }
                        }
                    }
                }
                catch(Exception ex){}
            }
            catch (Exception e)
            {
                // Only errors outside the per-row and download try blocks reach this catch, and
                // their message is returned to the caller.
                return new { success = false, data = "", msg = e.Message };
            }
            return new { success = true, data = "", msg = "" };
        }

        public object ResetReportCVName()
        {
            TDataAccess da = new TDataAccess();
            string sql = "";

            // Copies the current name from zpresumeinfo into three tables by joining on the resume
            // id. It touches every matching row in one batch.
            sql = "update keypr_recommend set a0101=t2.a0101 from zpresumeinfo t2 where t2.id=keypr_recommend.rid ";
            sql += " update keyproject_ly set a0101=t2.a0101 from zpresumeinfo t2 where t2.id=keyproject_ly.resumeid ";
            sql += " update KeyInterviewNew set a0101=t2.a0101 from zpresumeinfo t2 where t2.id=KeyInterviewNew.rid ";
            da.ExecuteNonQuery(sql);

            return new
            {
                success = true,
                data = "",
                msg = "操作成功"
            };
        }

        public object NewMoreLine(int iL)
        {
            try
            {
                // The value is stored before the rights check, so it changes even when the call is
                // refused.
                iLongTimeMoreline = iL;
                if (!TWebUser.HaveRight("26015502", this.user.UserID))
                { return new { success = false, data = "", msg = "没有权限操作，请联系系统管理员授权。" }; }

                // The first call in the process skips the throttle check and only records the
                // start time.
                if (FirstDownLoadMobileListTime == 0)
                {
                    FirstDownLoadMobileListTime = 1;
                    DownLoadMobileListTime = DateTime.Now;
                }
                else
                {
                    // Compare returns 1 when the last start is later than three minutes ago. If
                    // the last start was 10:00, a call at 10:02 has a cutoff of 9:59 and is
                    // refused, while a call at 10:04 has a cutoff of 10:01 and proceeds.
                    if (DateTime.Compare(DownLoadMobileListTime, DateTime.Now.AddMinutes(-3)) == 1)
                    {
                        return new { success = false, data = "", msg = "数据正在下载中或等待三分钟后再点下载" };
                    }
                }
                // The mark is set before the thread starts, so further calls in the next three
                // minutes are refused even if the download fails.
                DownLoadMobileListTime = DateTime.Now;

                ThreadStart threadStart = DownLoadMobileListNewForMoreLine;
                // A new Thread is a foreground thread by default. This method reports success as
                // soon as the thread starts, not when the download finishes.
                new Thread(threadStart) { Name = "button40" }.Start();
            }

            catch (Exception e)
            {
                return new { success = false, data = "", msg = e.Message };
            }
            return new { success = true, data = "", msg = "" };
        }
    }
}
