/*
 * Signs in staff, client HR contacts and candidates against their own tables, and issues the SMS
 * codes some of those sign-ins need. Staff paths find exactly one A01 row by name, mobile or
 * WeChat id through FindUser, then pass it to CheckUser (password paths) or Trusted (SMS or WeChat
 * paths), which apply the lock, on-the-job, role and licence rules. HR contacts go through
 * CheckHR. SendCode writes each code to KeyRegisterSMS before posting it to the gateway, and
 * SmsCodeValid later accepts any stored row for that phone and code under 30 minutes old, so a
 * code must be requested before the sign-in that uses it. App and URL sign-ins also return a
 * per-user guid, created on the first success.
 */
using System;
using System.Configuration;
using System.Data;
using SelsaRio.Core;

namespace SelsaRio.Logic
{
    /// <summary>
    /// Sign-in of staff (A01), client HR contacts (keyconnect: CEmail/CMobile, pw) and candidates (zpresumeinfo), and the SMS codes
    /// they use (KeyRegisterSMS, valid 30 minutes). Staff sign-in returns A0188 (-99 is the built-in
    /// Administrator) or: -1 unknown user or wrong password, -2 user not on the job (A0191 not 1), -3 wrong SMS
    /// code, -4 locked (LoginErrCnt of 90 or more), -6 password shorter than 6 while PassWordFlag is on,
    /// -7 another machine (A01.computerport bound and not the given fingerprint), -10 no role (ySysActorAssign),
    /// -11 the licence check (UserLogic.GetInitInfo) refuses; it comes last, so wrong credentials read as such and
    /// no sign-in succeeds without a licence. Passwords are kept as entered, like
    /// zpresumeinfo.password and keyconnect.pw: A01.Password.
    /// </summary>
    public class LoginClass
    {
        /// <summary>
        /// Every row index below depends on this column order: 0 A0188, 1 full name, 2 password, 3
        /// error count, 4 on-job flag (null reads '1'), 5 machine binding, 6 mobile, 7 guid, 8
        /// A0190 user name. The text ends in "and " so callers append only a condition, and deleted
        /// users never match.
        /// </summary>
        private const string UserColumns = "select A0188, isnull(A0101,''), isnull(Password,''), isnull(LoginErrCnt,0), isnull(A0191,'1'), isnull(computerport,''), isnull(A01108,''), isnull(guid,''), isnull(A0190,'') from A01 where isnull(Deleted,0)=0 and ";

        private static DataTable Query(string sql, params object[] nameValues)
        {
            return ParamSql.Table(ParamSql.Cmd(sql, nameValues));
        }

        private static void Execute(string sql, params object[] nameValues)
        {
            ParamSql.On(ParamSql.Cmd(sql, nameValues), c => c.ExecuteNonQuery());
        }

        private static bool SmsCodeValid(string phone, string code)
        {
            // An empty phone or code fails without a query, and rows 30 or more minutes old by
            // datediff are ignored.
            return !string.IsNullOrEmpty(phone) && !string.IsNullOrEmpty(code)
                && Query("select 1 from KeyRegisterSMS where phone=@p and Code=@c and datediff(minute,SMSTime,getdate())<30", "@p", phone, "@c", code).Rows.Count > 0;
        }

        /// <summary>
        /// The shared staff rules. smsFlag: whether the SMS code is required; fingerPrint null skips the machine binding.
        /// </summary>
        private int CheckUser(DataRow row, string password, ref string fullName, string ip, bool smsFlag, string smscode, string fingerPrint)
        {
            if (row == null)
            {
                return -1;
            }
            int id = Convert.ToInt32(row[0]);
            // The lock is tested before the password, so a locked account returns -4 even with the
            // right password and its count stops growing.
            if (Convert.ToInt32(row[3]) >= 90)
            {
                return -4;
            }
            // A null password never matches. Each mismatch adds one to LoginErrCnt, and the 90th
            // failure locks the account until a successful sign-in resets the count.
            if (password == null || password != row[2].ToString())
            {
                Execute("update A01 set LoginErrCnt=isnull(LoginErrCnt,0)+1 where A0188=@id", "@id", id);
                return -1;
            }
            if (row[4].ToString().Trim() != "1")
            {
                return -2;
            }
            // This runs only after the password matched, so -6 means the stored password itself is
            // shorter than 6.
            if (GlobalView.GetPassWordFlagParam() == "1" && password.Length < 6)
            {
                return -6;
            }
            // The code is checked against the user's own mobile (row[6]), not against a phone the
            // caller supplies.
            if (smsFlag && !SmsCodeValid(row[6].ToString(), smscode))
            {
                return -3;
            }
            // An empty binding accepts any machine. A bound user signing in with an empty
            // fingerprint gets -7.
            if (fingerPrint != null && row[5].ToString() != "" && row[5].ToString() != fingerPrint)
            {
                return -7;
            }
            // The built-in Administrator (-99) needs no role row.
            if (id != -99 && Query("select 1 from ySysActorAssign where A0188=@id", "@id", id).Rows.Count == 0)
            {
                return -10;
            }
            if (!new UserLogic().GetInitInfo(false))
            {
                return -11;
            }
            // This runs only on success: it clears the failure count and records the ip, using ""
            // for null.
            Execute("update A01 set LoginErrCnt=0, ip=@ip where A0188=@id", "@ip", ip ?? "", "@id", id);
            fullName = row[1].ToString();
            return id;
        }

        private static DataRow FindUser(string condition, string value)
        {
            DataTable table = Query(UserColumns + condition, "@v", value ?? "");
            // Zero matches and several matches both give null, so a name shared by two users reads
            // as -1 in CheckUser.
            return table.Rows.Count == 1 ? table.Rows[0] : null;
        }

        private static DataRow FindByName(string email)
        {
            // One value is matched against either the email or the A0190 user name.
            return FindUser("(email=@v or A0190=@v)", email);
        }

        /// <summary>The user's guid (made and kept on first use), for the app and URL sign-ins.</summary>
        private static string UserGuid(int id)
        {
            DataTable table = Query("select isnull(guid,'') from A01 where A0188=@id", "@id", id);
            string guid = table.Rows.Count > 0 ? table.Rows[0][0].ToString() : "";
            // A missing row also yields "", so a new guid is made, and then the update changes
            // nothing.
            if (guid == "")
            {
                guid = Guid.NewGuid().ToString();
                Execute("update A01 set guid=@g where A0188=@id", "@g", guid, "@id", id);
            }
            return guid;
        }

        public int Login(string email, string password, ref string fullName, string ip, string smscode, string fingerPrint)
        {
            // The SMS code is required only when LoginSMSFlag is 1. A null fingerprint becomes "",
            // so this path always applies the machine binding.
            return CheckUser(FindByName(email), password, ref fullName, ip, new UserLogic().LoginSMSFlag() == 1, smscode, fingerPrint ?? "");
        }

        public int Login(string email, string password, ref string fullName, string ip)
        {
            // This overload skips both the SMS code and the machine binding.
            return CheckUser(FindByName(email), password, ref fullName, ip, false, null, null);
        }

        public int LoginMiniApp(string email, string password, ref string fullName, string ip, string smscode, string fingerPrint)
        {
            return Login(email, password, ref fullName, ip, smscode, fingerPrint);
        }

        public int LoginURL(string email, string password, ref string fullName, string ip, string smscode, ref string userGuid, string fingerPrint)
        {
            int result = Login(email, password, ref fullName, ip, smscode, fingerPrint);
            // Error codes are negative, so success is any id of 0 or more, plus -99 for the
            // Administrator, which ">= 0" alone would miss.
            if (result >= 0 || result == -99)
            {
                userGuid = UserGuid(result);
            }
            return result;
        }

        public int LoginApp(string email, string password, ref string fullName, string ip, ref string userGuid, string smscode)
        {
            // This path uses the app's own SMS flag and passes a null fingerprint, so app sign-ins
            // never check the machine binding.
            int result = CheckUser(FindByName(email), password, ref fullName, ip, new UserLogic().LoginAppSMSFlag() == 1, smscode, null);
            if (result >= 0 || result == -99)
            {
                userGuid = UserGuid(result);
            }
            return result;
        }

        public int LoginSimulation(string email, string password, ref string fullName, string ip)
        {
            return Login(email, password, ref fullName, ip);
        }

        /// <summary>Sign-in by mobile number (A01.A01108) and the SMS code sent to it.</summary>
        public int LoginByMobile(string mobile, string smscode, ref string fullName, ref string userName)
        {
            DataRow row = FindUser("A01108=@v", mobile);
            // The code must have been sent to this same mobile. An unknown mobile and a wrong code
            // both give -1.
            if (row == null || string.IsNullOrEmpty(mobile) || !SmsCodeValid(mobile, smscode))
            {
                return -1;
            }
            return Trusted(row, ref fullName, ref userName);
        }

        /// <summary>Sign-in by the WeChat id bound to the user (A01.WXOpenID).</summary>
        public int LoginByWXCode(string wxcode, ref string fullName, ref string userName)
        {
            DataRow row = FindUser("WXOpenID=@v", wxcode);
            // An empty wxcode returns -1 even if a row matched.
            if (row == null || string.IsNullOrEmpty(wxcode))
            {
                return -1;
            }
            return Trusted(row, ref fullName, ref userName);
        }

        /// <summary>
        /// Used where the SMS code or WeChat binding stands in for the password. It checks only the
        /// lock, the on-job flag and the licence, does not reset LoginErrCnt or record the ip, and
        /// also returns the A0190 user name.
        /// </summary>
        private int Trusted(DataRow row, ref string fullName, ref string userName)
        {
            if (Convert.ToInt32(row[3]) >= 90)
            {
                return -4;
            }
            if (row[4].ToString().Trim() != "1")
            {
                return -2;
            }
            if (!new UserLogic().GetInitInfo(false))
            {
                return -11;
            }
            fullName = row[1].ToString();
            userName = row[8].ToString();
            return Convert.ToInt32(row[0]);
        }

        public int LoginByMobilePassword(string mobile, string password, ref string fullName, ref string userName, string wxcode)
        {
            // An empty mobile gives a null row, which CheckUser turns into -1.
            DataRow row = string.IsNullOrEmpty(mobile) ? null : FindUser("A01108=@v", mobile);
            int result = CheckUser(row, password, ref fullName, "", false, null, null);
            // On success row is the matched user. A given wxcode is stored as WXOpenID, so later
            // LoginByWXCode calls find this user.
            if (result > 0 || result == -99)
            {
                userName = row[8].ToString();
                if (!string.IsNullOrEmpty(wxcode))
                {
                    Execute("update A01 set WXOpenID=@w where A0188=@id", "@w", wxcode, "@id", result);
                }
            }
            return result;
        }

        /// <summary>Candidate self-service: phone (zpresumeinfo.A0118) and SMS code; token is the candidate's guid.</summary>
        public int LoginByMobileSMSForSelf(string mobile, string smscode, ref string msg, ref string token, string wxcode)
        {
            if (!SmsCodeValid(mobile, smscode))
            {
                return -1;
            }
            // If several candidates share the phone, the one with the highest ID is used.
            DataTable table = Query("select top 1 ID, isnull(A0101,''), isnull(guid,'') from zpresumeinfo where A0118=@m order by ID desc", "@m", mobile);
            if (table.Rows.Count == 0)
            {
                return -1;
            }
            if (!new UserLogic().GetInitInfo(false))
            {
                return -11;
            }
            int id = Convert.ToInt32(table.Rows[0][0]);
            msg = table.Rows[0][1].ToString();
            token = table.Rows[0][2].ToString();
            // A candidate without a guid gets one made and stored here, so later calls return the
            // same token.
            if (token == "")
            {
                token = Guid.NewGuid().ToString();
                Execute("update zpresumeinfo set guid=@g where ID=@id", "@g", token, "@id", id);
            }
            return id;
        }

        /// <summary>Client HR contact (keyconnect: CEmail, pw).</summary>
        public int LoginByHR(string email, string password, ref string userName, ref string message)
        {
            DataTable table = Query("select ID, isnull(CName,''), isnull(pw,'') from keyconnect where CEmail=@e", "@e", email ?? "");
            return CheckHR(table, password, ref userName, ref message);
        }

        public int LoginByHRSMS(string mobile, string smscode, ref string userName, ref string msg)
        {
            if (!SmsCodeValid(mobile, smscode))
            {
                return -1;
            }
            DataTable table = Query("select ID, isnull(CName,''), isnull(pw,'') from keyconnect where CMobile=@m", "@m", mobile);
            // A null password makes CheckHR skip the password comparison; the SMS code is the
            // proof here.
            return CheckHR(table, null, ref userName, ref msg);
        }

        private int CheckHR(DataTable table, string password, ref string userName, ref string message)
        {
            // && binds tighter than ||, so this fails when the row count is not exactly one, or
            // when a given password differs from pw.
            if (table.Rows.Count != 1 || password != null && password != table.Rows[0][2].ToString())
            {
                return -1;
            }
            if (!new UserLogic().GetInitInfo(false))
            {
                return -11;
            }
            userName = table.Rows[0][1].ToString();
            message = "";
            return Convert.ToInt32(table.Rows[0][0]);
        }

        public void SaveAppchannelid(int id, string channelid)
        {
            Execute("update A01 set channelid=@c where A0188=@id", "@c", channelid ?? "", "@id", id);
        }

        public void SaveAppchannelidBySelf(int id, string channelid)
        {
            Execute("update zpresumeinfo set channelid=@c where ID=@id", "@c", channelid ?? "", "@id", id);
        }

        /// <summary>
        /// Makes a 6-digit code for the phone, keeps it in KeyRegisterSMS and sends it through the SMS gateway
        /// (appSettings "SmsUrl", posted {phone, code}).
        /// </summary>
        private object SendCode(string phone)
        {
            if (string.IsNullOrEmpty(phone))
            {
                return new { success = false, msg = "手机号不存在。" };
            }
            string url = ConfigurationManager.AppSettings["SmsUrl"];
            if (string.IsNullOrEmpty(url))
            {
                return new { success = false, msg = "短信服务未配置。" };
            }
            // Next(0, 1000000) gives 0 to 999999, padded to six digits, e.g. 4271 becomes
            // "004271".
            string code = new Random().Next(0, 1000000).ToString("000000");
            // The row is stored before the post, and nothing deletes earlier rows, so earlier
            // codes for the phone stay valid until they are 30 minutes old.
            Execute("insert into KeyRegisterSMS(phone, Code, SMSTime) values(@p, @c, getdate())", "@p", phone, "@c", code);
            // The body is JSON with the keys phone and code.
            OutsideHttp.Send(url, Newtonsoft.Json.JsonConvert.SerializeObject(new { phone, code }), System.Text.Encoding.UTF8, "POST", null);
            return new { success = true, msg = "" };
        }

        private static string StaffMobile(string user)
        {
            DataRow row = FindByName(user);
            return row == null ? null : row[6].ToString();
        }

        public object GetRegisterSMS(string phone)
        {
            return SendCode(phone);
        }

        /// <summary>Code for a staff sign-in: the phone must be the user's A01108.</summary>
        public object GetLoginSMS(string user, string phone)
        {
            string mobile = StaffMobile(user);
            // The phone must equal the user's stored mobile exactly. Otherwise null reaches
            // SendCode, which answers "手机号不存在。".
            return SendCode(mobile != null && mobile == phone ? phone : null);
        }

        public object GetLTLoginSMS(string user)
        {
            // The code goes to the user's stored mobile. An unknown user or an empty mobile gets
            // the same failure as a missing phone.
            return SendCode(StaffMobile(user));
        }

        public object GetLoginSMSBySelf(string phone)
        {
            bool known = Query("select 1 from zpresumeinfo where A0118=@m", "@m", phone ?? "").Rows.Count > 0;
            // An unknown phone is turned into null, so it gets the same failure as a missing one.
            return SendCode(known ? phone : null);
        }

        public object GetLoginSMSByHR(string phone)
        {
            bool known = Query("select 1 from keyconnect where CMobile=@m", "@m", phone ?? "").Rows.Count > 0;
            return SendCode(known ? phone : null);
        }

        /// <summary>Keeps an app trial registration (KeyAppRegedit) for the supplier to approve.</summary>
        public bool AppRegedit(string name, string company, string email, string title, string mobile, string guid)
        {
            // Only name and mobile are required. The other fields are stored as given.
            if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(mobile))
            {
                return false;
            }
            Execute("insert into KeyAppRegedit(Name, Company, Email, Title, Mobile, Guid, RegDate) values(@n, @c, @e, @t, @m, @g, getdate())",
                "@n", name, "@c", company, "@e", email, "@t", title, "@m", mobile, "@g", guid);
            return true;
        }
    }
}
