/*
 * Places an outbound call for the signed-in user and returns an anonymous object with result,
 * JsonProtocolErr and Message. PhoneCall first turns a PHONE<id> or LSR<id> token into a number,
 * strips formatting and checks the digits. It then works out a line from strLine, from per-user
 * columns in table a01 and from GlobalView flag parameters. One dial path runs: an HTTP dial-out
 * for soft-phone seats, one of several VoiceMain carrier calls guarded by seat, balance and
 * daily-volume checks, a GET request for SS seats, or, when no path matched, a JPush notification
 * to the user's app. Along the way it writes a01 columns and the fields appid, apptoken,
 * companyName, phoneportisallowTimeErr and phoneportisallowTimeErrHK, while iErr records the stage
 * reached so the catch block can report it.
 */
using System;
using System.Text;
using System.IO;
using System.Web.Services;
using System.Net;
using LsDataAccess;
using System.IO.Compression;
using System.Security.Cryptography;
using SelsaRio.Core;
using SelsaRio.Logic;


using System.Data.SqlClient;
using SelsaRio.Entity;
using SelsaRio.Logic.WebReference;

using Tesseract;

using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;
using System.Reflection.Emit;
using SelsaRio.UI.Model;
using Key.JL.Connect;

namespace SelsaRio.Logic
{
    public partial class PhoneLogic : BaseLogic
    {
        /// <summary>
        /// phone may be a plain number or a token of the form PHONE&lt;id&gt; or LSR&lt;id&gt;.
        /// strIP is handed unchanged to each VoiceMain dial call. strLine picks the carrier line
        /// ("028", "010", "1031", "1012", "715" or a region label, "0971", "1111") and may be null
        /// or empty, in which case the line is chosen from the user's record. Each return is an
        /// object with result, JsonProtocolErr (empty in every return here) and a Message for
        /// display. Exceptions are turned into a failure object by the catch block rather than
        /// propagating.
        /// </summary>
        public object PhoneCall(string phone, string strIP, string strLine)
        {

            // Stage marker for the catch block. It is 0 while the number is resolved and
            // validated, 1 while line and seat type are worked out, and 2 through line selection.
            // Inside a carrier branch it runs 3 (number rule), 4 (user mobile), 5 (seat lookup), 6
            // (allow checks), 7 (recording flag), 8 (dial), 9 (success) and 10 (failure mapping).
            // The soft-phone dial-out and the JPush section never move it past 2, so an error
            // there reports "iErr:2".
            int iErr = 0;
            try
            {
                // A single data-access helper serves every query in the method. After each reader
                // loop, Close is called on it, and later queries reuse the same instance.
                LsDataAccess.TDataAccess dbHelperOra = new LsDataAccess.TDataAccess();
                string str = "";

                // With the show-flag parameter at "1", a token such as "PHONE123" is resolved: the
                // prefix must sit at position 0 and the rest must pass TWebShareData.IsNum. The
                // token is then replaced by column A0118 of zpresumeinfo row 123. If no value
                // comes back, phone keeps the token text, and that text goes through the
                // normalization and digit check below like any other input.
                if (GlobalView.GetListPhoneMailShowFlagParam() == "1"
                    && phone.IndexOf("PHONE") == 0
                    && TWebShareData.IsNum(phone.Replace("PHONE", "")))
                {
                    str = "select A0118 from zpresumeinfo where id=" + phone.Replace("PHONE", "");
                    // Both a null result and DBNull are tested, so either one leaves phone as it
                    // was.
                    object ophone = dbHelperOra.ExecuteScalar(str);
                    if (!System.Convert.IsDBNull(ophone))
                    {
                        if (ophone != null)
                        {
                            phone = ophone.ToString();
                        }
                    }
                }

                // LSR<id> tokens are resolved against keyconnect.cmobile without any flag. Unlike
                // the PHONE case, a blank cmobile does not replace the token, so "LSR5" with an
                // empty cmobile stays "LSR5" and meets the digit check as it is.
                if (phone.IndexOf("LSR") == 0 && TWebShareData.IsNum(phone.Replace("LSR", "")))
                {
                    str = "select cmobile from keyconnect where id=" + phone.Replace("LSR", "");
                    object ophone = dbHelperOra.ExecuteScalar(str);
                    if (!System.Convert.IsDBNull(ophone))
                    {
                        if (ophone != null)
                        {
                            if (ophone.ToString().Trim() != "")
                            {
                                phone = ophone.ToString();
                            }
                        }

                    }
                }

                // First normalization pass. It removes "+86", ASCII spaces, ASCII hyphens, two
                // dash variants, the full-width space and one escaped character. Replace removes
                // every occurrence, so "+86" is stripped wherever it appears, not only at the
                // start.
                phone = phone.Replace("+86", "").Replace(" ", "").Replace("-", "").Replace("—", "").Replace("–", "").Replace("　", "").Replace("\uE5E5", "");

                // Second pass: trim, then drop '+', '-' and parentheses. Example: "+86 (010) 1234
                // 5678" becomes "(010)12345678" after the first pass and "01012345678" here, which
                // is 11 digits.
                phone = phone.Trim()
                       .Replace("+", "")
                       .Replace("-", "")
                       .Replace("(", "")
                       .Replace(")", "")
                       .Trim();

                // The cleaned text must pass TWebShareData.IsNum. The error message echoes the
                // cleaned value so the user sees exactly what was rejected.
                if (TWebShareData.IsNum(phone) == false)
                {
                    return new { result = false, JsonProtocolErr = "", Message = "人选号码错误:" + phone };
                }

                // The upper bound is 16 characters: a 17-digit string is refused as too long.
                if (phone.Trim().Length > 16)
                {
                    return new { result = false, JsonProtocolErr = "", Message = "输入号码太长。" };
                }

                // The lower bound is 7, so valid numbers past this point have 7 to 16 digits.
                // "1234567" passes, while "123456" is refused as too short.
                if (phone.Trim().Length < 7)
                {
                    return new { result = false, JsonProtocolErr = "", Message = "输入号码太短。" };
                }

                // The number is validated. An exception from here until line selection ends
                // reports stage 1.
                iErr = 1;

                // isLn chooses the branch that dials through Call0971. It can only become true
                // inside the YinPhoneType "1" block that follows.
                bool isLn = false;

                // YinPhoneType is read per user id. Only value "1" lets the line, the First0971
                // flag or the phoneline column select the 0971 path.
                if (GlobalView.GetYinPhoneTypeFlagParam(user.UserID) == "1")
                {
                    // An explicit "0971" line selects the 0971 path without consulting any other
                    // setting.
                    if (strLine == "0971")
                    {
                        isLn = true;
                    }
                    else
                    {
                        // Errors while reading the First0971 flag, the PhoneLine flag or the
                        // phoneline column are swallowed. isLn then stays false and the call
                        // continues toward the other branches.
                        try
                        {
                            // With First0971 at "1", every line except "028" goes to the 0971
                            // path, including an empty one. A "028" request keeps its own branch.
                            if (GlobalView.GetFirst0971FlagParam() == "1" && strLine != "028")
                            {
                                isLn = true;

                            }
                            else
                            {
                                // Otherwise, with the PhoneLine flag on, the user's a01.phoneline
                                // column decides. Value 1 selects the 0971 path, and a NULL column
                                // reads as 0 through isnull.
                                if (GlobalView.GetPhoneLineFlagParam() == "1")
                                {
                                    str = "select isnull(phoneline,0) from a01 where a0188=" + user.UserID.ToString();

                                    object phonelineType = dbHelperOra.ExecuteScalar(str);
                                    if (!System.Convert.IsDBNull(phonelineType))
                                    {
                                        if (phonelineType != null)
                                        {
                                            if (phonelineType.ToString() == "1")
                                            {
                                                isLn = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {

                        }
                    }

                }

                // Seat type codes used below: 0 means not determined; 1 is a seat without the PP
                // prefix, dialed through the soft-phone branch; 2 is a PP seat for the default
                // carrier branch. Values 3, 33 and 4 are taken from the YinPhoneType flag for PP
                // seats in demo mode, and type 33 routes to the 0971 branch.
                int phonePortType = 0; //判断座席类型
                // In demo modes "1" and "2", the seat column a01.phoneport decides the type. A
                // value starting with "PP" takes 3, 33 or 4 from YinPhoneType and 2 otherwise. Any
                // other non-blank value gives 1, and a blank value gives 2.
                if (GlobalView.GetDemoSystemFlagParam() == "1"
                    || GlobalView.GetDemoSystemFlagParam() == "2"
                    )
                {
                    str = "select isnull(phoneport,'') from a01 where a0188=" + user.UserID.ToString();

                    object phonePort = dbHelperOra.ExecuteScalar(str);
                    if (!System.Convert.IsDBNull(phonePort)
                        && phonePort != null
                        && phonePort.ToString().Trim() != "")
                    {
                        // IndexOf("PP") == 0 means the seat text begins with PP. "PP801" matches,
                        // but "XPP1" does not, and it becomes type 1.
                        if (phonePort.ToString().IndexOf("PP") == 0)
                        {
                            if (GlobalView.GetYinPhoneTypeFlagParam(user.UserID) == "3")
                            {
                                phonePortType = 3;
                            }
                            else if (GlobalView.GetYinPhoneTypeFlagParam(user.UserID) == "33")
                            {
                                phonePortType = 33;
                            }
                            else if (GlobalView.GetYinPhoneTypeFlagParam(user.UserID) == "4")
                            {
                                phonePortType = 4;
                            }
                            else
                            {
                                phonePortType = 2;
                            }
                        }
                        else
                        {
                            // A non-PP seat is type 1, which sends the request to the soft-phone
                            // dial-out that uses this seat as its extension.
                            phonePortType = 1;
                        }
                    }
                    else
                    {
                        // In demo mode a missing seat still falls back to the default carrier
                        // type, not an error.
                        phonePortType = 2;
                    }

                }
                else
                {
                    // Outside demo mode, only YinPhoneType "2" reads the seat: PP seats map to
                    // type 2 and others to type 1. For any other flag value phonePortType stays 0
                    // and routing relies on the flags alone.
                    if (GlobalView.GetYinPhoneTypeFlagParam(user.UserID) == "2")
                    {
                        str = "select isnull(phoneport,'') from a01 where a0188=" + user.UserID.ToString();

                        object phonePort = dbHelperOra.ExecuteScalar(str);
                        if (!System.Convert.IsDBNull(phonePort)
                            && phonePort != null
                            && phonePort.ToString().Trim() != "")
                        {
                            if (phonePort.ToString().IndexOf("PP") == 0)
                            {
                                phonePortType = 2;
                            }
                            else
                            {
                                phonePortType = 1;
                            }
                        }
                        else
                        {
                            // For YinPhoneType "2" users without a seat the call stops here with a
                            // request to configure the seat number in user management. The demo
                            // path above falls back to type 2 instead.
                            return new { result = false, JsonProtocolErr = "", Message = "请在用户管理界面配置用户座席号" };
                        }

                    }
                }
                // Seat type is settled. From here until a branch is chosen, exceptions report
                // stage 2.
                iErr = 2;

                // When noInLnTime is true, the 0971 branch is skipped even if isLn, type 33 or
                // line "1111" would select it, and the default carrier branch is forced instead.
                bool noInLnTime = false;
                DateTime nowTime = DateTime.Now;
                DateTime o100Time = new DateTime(2023, 08, 12);
                // The subtraction is positive while the fixed cutoff date lies ahead. Days
                // truncates toward zero, so the phoneline lookup runs only while at least one
                // whole day remains. After that noInLnTime stays false for everyone.
                TimeSpan date100Ts = o100Time - nowTime;
                if (date100Ts.Days >= 1)
                {
                    str = "select isnull(phoneline,0) from a01 where a0188=" + user.UserID.ToString();

                    object phonelineType = dbHelperOra.ExecuteScalar(str);
                    if (!System.Convert.IsDBNull(phonelineType))
                    {
                        if (phonelineType != null)
                        {
                            // A phoneline value of 2 marks the user for the default branch during
                            // that window; value 1 is the 0971 marker read earlier.
                            if (phonelineType.ToString() == "2")
                            {
                                noInLnTime = true;
                            }
                        }
                    }
                }

                if (System.Convert.IsDBNull(strLine))
                {
                    strLine = "";
                }

                // A null line becomes empty so the Trim calls below cannot throw and the
                // empty-line selection applies.
                if (strLine == null)
                {
                    strLine = "";
                }

                // A "010" request for a number of 11 or more digits starting with 0, such as the
                // landline "01012345678", clears the line. The line is then chosen again below
                // from PhoneClassNew and GetPhoneClass, which may pick "010" once more.
                if (strLine == "010")
                {
                    if (phone.Length >= 11 &&
                        phone.Substring(0, 1) == "0")
                    {
                        strLine = "";
                    }
                }

                if (strLine != null)
                {
                    // For an empty line, a01.PhoneClassNew = 1 picks "010". Any other value,
                    // including 2 and the isnull default 0, leaves the line empty for the
                    // GetPhoneClass step.
                    if (strLine.Trim() == "")
                    {
                        // This column works as a per-user cache of the line choice. A successful
                        // Call010 further down sets it to 1, and two whitelist errors reset it to
                        // NULL, so later empty-line calls either go straight to "010" or fall back
                        // to GetPhoneClass.
                        str = "select isnull(PhoneClassNew,0) from A01 where A0188=" + user.UserID.ToString();
                        object phoneNumberType = dbHelperOra.ExecuteScalar(str);

                        if (!System.Convert.IsDBNull(phoneNumberType) && phoneNumberType != null)
                        {
                            if (phoneNumberType.ToString() != "2")
                            {
                                if (phoneNumberType.ToString() == "1")
                                {
                                    strLine = "010";
                                }
                            }
                        }

                        // GetPhoneClass is called without arguments. Its first recognized label
                        // maps to "010" and its second to "1031". Any other result leaves strLine
                        // empty, so none of the numbered line branches match and routing depends
                        // on the flag-based branches.
                        if (strLine == "")
                        {
                            string phoneClass = GetPhoneClass();
                            if (phoneClass == "移动号码")
                            {
                                strLine = "010";
                            }
                            else if (phoneClass == "电信号码")
                            {
                                strLine = "1031";
                            }
                        }
                    }
                }

                // Soft-phone dial-out for YinPhoneType "0" or seat type 1. Every path in this
                // block returns, so these users never reach the carrier branches. iErr is not
                // advanced here.
                if (GlobalView.GetYinPhoneTypeFlagParam(user.UserID) == "0"
                    || phonePortType == 1
                    )
                {
                    string phonePort = "";
                    string phoneIP = "";

                    // Only the seat value is used from this query. If several rows come back, the
                    // last row read wins.
                    str = "select isnull(PhonePort,'') PhonePort,isnull(PhoneIP,'') PhoneIP from A01 where A0188=" + user.UserID.ToString();

                    SqlDataReader sqlDr = dbHelperOra.ExecuteReader(str);

                    while (sqlDr.Read())
                    {
                        phonePort = sqlDr["PhonePort"].ToString();
                        phoneIP = sqlDr["PhoneIP"].ToString();
                    }
                    // The reader is closed and Close is called on the helper before the helper is
                    // reused for the next query.
                    sqlDr.Close();
                    dbHelperOra.Close();

                    // A blank seat stops the call before any account settings are read, since the
                    // seat becomes FromExten in the request.
                    if (phonePort.Trim() == "")
                    {
                        return new { result = false, JsonProtocolErr = "", Message = "请在用户管理界面配置用户座席号." };
                    }

                    // appid is a class field. Clearing it first means a missing PhoneCompanyName
                    // row shows up as an empty appid below, instead of a value left over from an
                    // earlier call on this instance.
                    appid = "";
                    // The PhoneCompanyName row of ysysparams carries three settings in unrelated
                    // columns: ParamLabel becomes companyName, EditFormat becomes the account id
                    // appid, and paramvalue becomes apptoken.
                    str = "select isnull(ParamLabel,'') ParamLabel,isnull(EditFormat,'') EditFormat,isnull(paramvalue,'') paramvalue from ysysparams where paramname='PhoneCompanyName'";
                    sqlDr = dbHelperOra.ExecuteReader(str);

                    // With several matching rows, the last one read supplies all three values
                    // together.
                    while (sqlDr.Read())
                    {
                        companyName = sqlDr["ParamLabel"].ToString();
                        appid = sqlDr["EditFormat"].ToString();
                        apptoken = sqlDr["paramvalue"].ToString();
                    }
                    sqlDr.Close();
                    dbHelperOra.Close();

                    // An empty appid means the dial-out account is not configured. The message
                    // says the soft-phone feature is not enabled.
                    if (appid == "")
                    {
                        return new { result = false, JsonProtocolErr = "", Message = "未开通软电话功能." };
                    }

                    // A single timestamp feeds both the signature in the query string and the
                    // Authorization header value, so the two always describe the same instant.
                    string timeStamp = GetTimeStamp();

                    // The request path is the versioned dial-out route with appid appended, plus a
                    // sig query parameter computed by getSigParamFor7Moor from the timestamp.
                    // urlParam is prepended as the base address.
                    string httpUrl = "/v20160818/call/dialout/" + appid + "?sig=" + getSigParamFor7Moor(timeStamp);

                    string url = urlParam + httpUrl;

                    // The header value is produced by Base64Encode from the UTF-8 text
                    // "<appid>:<timestamp>". For appid "A1" and timestamp "T", the encoded text is
                    // "A1:T".
                    string headParam = Base64Encode(System.Text.Encoding.UTF8, appid + ":" + timeStamp);

                    // The request body names the user's seat as FromExten and the cleaned number
                    // as Exten, with ExtenType "Sip" and an empty DialoutStrVar.
                    SelsaRio.Entity.Phone.MoorCall entiy = new SelsaRio.Entity.Phone.MoorCall();
                    entiy.FromExten = phonePort;
                    entiy.Exten = phone;
                    entiy.ExtenType = "Sip";
                    entiy.DialoutStrVar = "";

                    string jsonParam = Newtonsoft.Json.JsonConvert.SerializeObject(entiy);

                    // PostHttpResponse sends the JSON body with the header value. Its reply is
                    // parsed as a JSON object, and a reply that is not valid JSON throws and
                    // reaches the catch block with iErr still 2.
                    string result = SelsaRio.Entity.Phone.SaasHttpPost.PostHttpResponse(url, jsonParam, System.Text.Encoding.UTF8, "POST", headParam);

                    Newtonsoft.Json.Linq.JObject o = Newtonsoft.Json.Linq.JObject.Parse(result);

                    // Json.NET renders a boolean true as "True", so a Succeed value of true, or
                    // the string "True", counts as success. A reply without a Succeed key gives a
                    // null token, and ToString on it throws into the catch block.
                    if (("True").Equals(o["Succeed"].ToString()))
                    {
                        return new { result = true, JsonProtocolErr = "", Message = "自动拨号成功" };


                    }
                    else
                    {
                        // On failure the service's own Message text is returned unchanged as the
                        // display message.
                        return new { result = false, JsonProtocolErr = "", Message = o["Message"].ToString() };
                    }
                }

                // The 028 line is honoured only while the Phone028 flag is "1". With the flag off,
                // "028" matches none of the numbered branches and falls through to the flag-based
                // branches further down.
                if (strLine == "028" && GlobalView.GetPhone028FlagParam() == "1")
                {
                    // The stage numbers from 3 onward are set the same way in every carrier
                    // branch, so an iErr value identifies a step but not the branch.
                    iErr = 3;

                    DateTime nowTime1 = DateTime.Now;
                    DateTime o100Time1 = new DateTime(2019, 10, 20);
                    TimeSpan date100Ts1 = o100Time1 - nowTime1;
                    // Short-number rule: a number under 11 digits that does not start with 400 or
                    // 800 is accepted only as a candidate record id, and only with the PhoneID
                    // flag set. Example: "1234567" is looked up as zpresumeinfo id 1234567 and
                    // replaced by its phoneother column if that value has 11 or more characters.
                    // "4008001234" passes unchanged, and with the flag off "1234567" is rejected.
                    if (phone.Trim().Length < 11 &&
                        phone.Trim().IndexOf("400") != 0 &&
                        phone.Trim().IndexOf("800") != 0
                        )
                    {
                        // PhoneID flag "1" is what allows a short numeric input to stand for a
                        // record id. Without it, every short non-400/800 number gets the
                        // correct-number prompt.
                        if (GlobalView.GetPhoneIDFlagParam() == "1")
                        {


                            if (TWebShareData.IsNum(phone.Trim()))
                            {
                                // The trimmed digits become the zpresumeinfo id, and the record's
                                // phoneother column is the replacement number.
                                str = "select phoneother from zpresumeinfo where id=" + phone.Trim();
                                object mobile = dbHelperOra.ExecuteScalar(str);
                                // Each failing step (DBNull, no row, a blank value or fewer than
                                // 11 characters) returns the same prompt to enter a correct mobile
                                // number or add the area code.
                                if (!System.Convert.IsDBNull(mobile))
                                {
                                    if (mobile != null)
                                    {
                                        if (mobile != "")
                                        {
                                            if (mobile.ToString().Length >= 11)
                                            {
                                                phone = mobile.ToString();
                                            }
                                            else
                                            {
                                                return new { result = false, JsonProtocolErr = "", Message = "请输入正确手机号，如果是固定电话请加区号。" };
                                            }
                                        }
                                        else
                                        {
                                            return new { result = false, JsonProtocolErr = "", Message = "请输入正确手机号，如果是固定电话请加区号。" };
                                        }
                                    }
                                    else
                                    {
                                        return new { result = false, JsonProtocolErr = "", Message = "请输入正确手机号，如果是固定电话请加区号。" };
                                    }

                                }
                                else
                                {
                                    return new { result = false, JsonProtocolErr = "", Message = "请输入正确手机号，如果是固定电话请加区号。" };
                                }
                            }
                            else
                            {
                                return new { result = false, JsonProtocolErr = "", Message = "请输入正确手机号，如果是固定电话请加区号。" };
                            }

                        }
                        else
                        {
                            return new { result = false, JsonProtocolErr = "", Message = "请输入正确手机号，如果是固定电话请加区号。" };
                        }

                    }

                    iErr = 4;
                    // The user's own mobile, from GlobalUser.GetUserMobile, is passed as the first
                    // leg of the call, and it is checked before any seat work is done.
                    string userMobile = GlobalUser.GetUserMobile(user.UserID).Trim();
                    // Fewer than 11 characters is rejected, with a hint that a landline entered as
                    // the user's mobile needs its area code.
                    if (userMobile.Trim().Length < 11)
                    {
                        return new { result = false, JsonProtocolErr = "", Message = "当前用户的手机号码有错误或在手机上填写的固定电话没加区号，请修改。" };
                    }

                    // More than 11 characters is allowed only when the text does not start with 1.
                    // "075512345678" (12 characters, a landline with area code) passes, while a
                    // 12-character value starting with 1 is treated as a mobile with one digit too
                    // many.
                    if (userMobile.Trim().Length > 11)
                    {
                        if (userMobile.Substring(0, 1) == "1")
                        {
                            return new { result = false, JsonProtocolErr = "", Message = "当前用户的手机号码有错误多输入一位，请修改。" };
                        }
                    }

                    // phonePort1 is passed by ref to the VoiceMain methods and receives their
                    // status or error text, which later becomes the message. cpn1 starts empty and
                    // carries a fresh access token on retries.
                    string phonePort1 = "";
                    string cpn1 = "";

                    iErr = 5;
                    // The bound seat must start with PP for this line. A missing, DBNull, blank or
                    // non-PP seat asks the user to contact the administrator.
                    str = "select isnull(phoneport,'') from a01 where a0188=" + user.UserID.ToString();
                    object phonePort2 = dbHelperOra.ExecuteScalar(str);
                    if (System.Convert.IsDBNull(phonePort2)
                        || phonePort2 == null
                        || phonePort2.ToString().Trim() == ""
                        || phonePort2.ToString().Trim().IndexOf("PP") != 0
                        )
                    {
                        return new { result = false, JsonProtocolErr = "", Message = "这个帐号没有绑定座席,请联系系统管理员。" };
                    }
                    else
                    {
                        // One VoiceMain instance runs the seat checks and the first dial attempt.
                        // The token retries further down each create a new instance.
                        SelsaRio.Entity.Phone.VoiceMain phoneEtity = new SelsaRio.Entity.Phone.VoiceMain();

                        iErr = 6;

                        // PhoneLastTiem holds a yyyy-MM-dd date written after a passed seat check.
                        // The check runs when that date is not today's and is skipped while it
                        // equals today's, so usually only the first call of the day pays for it.
                        str = "select PhoneLastTiem from a01 where a0188=" + user.UserID.ToString();
                        object phoneLastTiem = dbHelperOra.ExecuteScalar(str);
                        if (!System.Convert.IsDBNull(phoneLastTiem) && phoneLastTiem != null && phoneLastTiem.ToString().Trim() != "")
                        {
                            // The comparison is plain text against today's date in the same
                            // format. A value stored in another format never equals today, and the
                            // check then runs on every call.
                            if (phoneLastTiem.ToString().Trim() != DateTime.Now.ToString("yyyy-MM-dd"))
                            {
                                // A failed seat check unbinds the seat by blanking a01.PhonePort,
                                // unless the returned text is the insufficient-balance message
                                // (用户余额不足). A user who only needs to top up therefore keeps the
                                // seat. Either way the text is returned as the message.
                                if (phoneEtity.PhonePortIsAllow(
                                                                    GlobalView.GetSystemGuid(),
                                                                    phonePort2.ToString(),
                                                                    ref phonePort1,
                                                                    userMobile
                                                                    ) == false)
                                {
                                    if (phonePort1 != "用户余额不足")
                                    {
                                        str = "update a01 set PhonePort='' where A0188=" + user.UserID.ToString();
                                        dbHelperOra.ExecuteNonQuery(str);
                                    }
                                    return new { result = false, JsonProtocolErr = "", Message = phonePort1 };
                                }

                                // Stamping today's date after a passed check lets later calls
                                // today skip it. In this stale-date path the result of the update
                                // is not inspected.
                                str = "update a01 set PhoneLastTiem='" + DateTime.Now.ToString("yyyy-MM-dd") + "'" +
                                      " where A0188=" + user.UserID.ToString();

                                dbHelperOra.ExecuteNonQuery(str);
                            }
                        }
                        else
                        {
                            // When no date is stored yet, the same check and unbinding rule apply.
                            if (phoneEtity.PhonePortIsAllow(
                                                                GlobalView.GetSystemGuid(),
                                                                phonePort2.ToString(),
                                                                ref phonePort1,
                                                                userMobile
                                                                ) == false)
                            {
                                if (phonePort1 != "用户余额不足")
                                {
                                    str = "update a01 set PhonePort='' where A0188=" + user.UserID.ToString();
                                    dbHelperOra.ExecuteNonQuery(str);
                                }
                                return new { result = false, JsonProtocolErr = "", Message = phonePort1 };
                            }

                            str = "update a01 set PhoneLastTiem='" + DateTime.Now.ToString("yyyy-MM-dd") + "'" +
                                  " where A0188=" + user.UserID.ToString();

                            // Here a failed date update stops the call with the seat-invalid
                            // message (座席无效), unlike the stale-date path.
                            if (!dbHelperOra.ExecuteNonQuery(str))
                            {
                                return new { result = false, JsonProtocolErr = "", Message = "座席无效！" };
                            }


                        }

                        // When PhonePortIsAllowTime returns true, the user's rows in huaweirecord
                        // for today are counted, and more than 500 blocks the call. Example: 501
                        // rows returns a failure, while 500 goes on to a fresh PhonePortIsAllow
                        // check.
                        if (PhonePortIsAllowTime())
                        {
                            str = "select count(1) from huaweirecord where UserID=" + user.UserID.ToString() + " and InsertDate between '" + DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:01'" +
                                " and '" + DateTime.Now.ToString("yyyy-MM-dd") + " 23:59:59'";

                            // The count is parsed with int.Parse. The window runs from 00:00:01 to
                            // 23:59:59 of today's date, built from the same yyyy-MM-dd text as the
                            // stamp.
                            if (int.Parse(dbHelperOra.ExecuteScalar(str).ToString()) > 500)
                            {
                                // phoneportisallowTimeErr is a field, so it stays set after this
                                // method returns: 1 after a block, 0 after the repeat check
                                // passes.
                                phoneportisallowTimeErr = 1;
                                // The message is phonePort1. It holds the text of an earlier
                                // PhonePortIsAllow call in this request, or stays empty when that
                                // check was skipped for today.
                                return new { result = false, JsonProtocolErr = "", Message = phonePort1 };
                            }
                            else
                            {
                                // Under the limit, the seat is checked again even if it passed
                                // earlier today. A failure here sets the field and returns without
                                // blanking the seat.
                                if (phoneEtity.PhonePortIsAllow(
                                                                   GlobalView.GetSystemGuid(),
                                                                   phonePort2.ToString(),
                                                                   ref phonePort1,
                                                                   userMobile
                                                                   ) == false)
                                {
                                    phoneportisallowTimeErr = 1;
                                    return new { result = false, JsonProtocolErr = "", Message = phonePort1 };
                                }
                                phoneportisallowTimeErr = 0;
                            }
                        }

                        iErr = 7;

                        // Recording is on by default and turned off by CloseSoundRecord "1". The
                        // choice is passed as the text "true" or "false", not as a bool.
                        string soundRecord = "true";
                        if (GlobalView.GetCloseSoundRecordFlagParam() == "1")
                        {
                            soundRecord = "false";
                        }

                        iErr = 8;
                        // eName goes out empty on the first attempt. The token retries pass a
                        // fixed number string in its place.
                        string eName = "";
                        // Call takes the user's mobile as first leg, the trimmed candidate number,
                        // the user id, the token (empty here), the system guid, the recording text
                        // and strIP. On failure phonePort1 holds the provider text that the
                        // mapping below inspects.
                        if (phoneEtity.Call(userMobile.Trim(), phone.Trim(), eName, ref phonePort1, user.UserID, cpn1, GlobalView.GetSystemGuid(), soundRecord, strIP) == true)
                        {
                            iErr = 9;
                            return new { result = true, JsonProtocolErr = "", Message = "自动拨号成功" };
                        }
                        else
                        {
                            iErr = 10;

                            // Token retry ladder: an "Invalid access_token" reply triggers
                            // refreshaccess_token and a new call with that token. A second such
                            // reply refreshes once more, and a third calls restaccess_token for a
                            // final attempt. The prefixes 出错2, 出错3 and 出错4 show which retry failed
                            // with some other text, and an empty token at any step ends with the
                            // not-enabled message.
                            if (phonePort1.IndexOf("Invalid access_token") > 0)
                            {
                                // The refreshed token goes into cpn1 and is passed to the next
                                // Call as its token argument. A blank result stops the ladder.
                                cpn1 = refreshaccess_token();

                                if (cpn1.Trim() == "")
                                {
                                    return new { result = true, JsonProtocolErr = "", Message = "非开通手机电话功能，请联系供应商。" };
                                }
                                else
                                {

                                    SelsaRio.Entity.Phone.VoiceMain phoneEtity1 = new SelsaRio.Entity.Phone.VoiceMain();
                                    if (phoneEtity1.Call(userMobile, phone, "+862800000000", ref phonePort1, user.UserID, cpn1, GlobalView.GetSystemGuid(), soundRecord, strIP) == true)
                                    {
                                        return new { result = true, JsonProtocolErr = "", Message = "自动拨号成功" };
                                    }
                                    else
                                    {
                                        // The second retry repeats the same pattern on a new
                                        // VoiceMain with another refreshed token.
                                        if (phonePort1.IndexOf("Invalid access_token") > 0)
                                        {
                                            cpn1 = refreshaccess_token();
                                            if (cpn1.Trim() == "")
                                            {
                                                return new { result = true, JsonProtocolErr = "", Message = "非开通手机电话功能，请联系供应商。" };
                                            }
                                            else
                                            {

                                                SelsaRio.Entity.Phone.VoiceMain phoneEtity2 = new SelsaRio.Entity.Phone.VoiceMain();
                                                if (phoneEtity2.Call(userMobile, phone, "+862800000000", ref phonePort1, user.UserID, cpn1, GlobalView.GetSystemGuid(), soundRecord, strIP) == true)
                                                {
                                                    return new { result = true, JsonProtocolErr = "", Message = "自动拨号成功" };
                                                }
                                                else
                                                {
                                                    if (phonePort1.IndexOf("Invalid access_token") > 0)
                                                    {
                                                        // The last step uses restaccess_token instead of
                                                        // refreshaccess_token. Its failure returns the
                                                        // provider text with the 出错4 prefix, ending the
                                                        // ladder.
                                                        cpn1 = restaccess_token();
                                                        if (cpn1.Trim() == "")
                                                        {
                                                            return new { result = true, JsonProtocolErr = "", Message = "非开通手机电话功能，请联系供应商。" };
                                                        }
                                                        else
                                                        {
                                                            SelsaRio.Entity.Phone.VoiceMain phoneEtity3 = new SelsaRio.Entity.Phone.VoiceMain();
                                                            if (phoneEtity3.Call(userMobile, phone, "+862800000000", ref phonePort1, user.UserID, cpn1, GlobalView.GetSystemGuid(), soundRecord, strIP) == true)
                                                            {
                                                                return new { result = true, JsonProtocolErr = "", Message = "自动拨号成功" };
                                                            }
                                                            else
                                                            {
                                                                return new { result = false, JsonProtocolErr = "", Message = "出错4:" + phonePort1 };
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        return new { result = false, JsonProtocolErr = "", Message = "出错3:" + phonePort1 };
                                                    }
                                                }


                                            }

                                        }
                                        else
                                        {
                                            return new { result = false, JsonProtocolErr = "", Message = "出错2:" + phonePort1 };
                                        }
                                    }
                                }

                            }
                            else if (phonePort1.IndexOf("callee in blacklist") >= 0)
                            {
                                // Provider texts are matched by substring in this order, and the
                                // first match wins. English and Chinese variants of the blacklist
                                // reply all map to the candidate-blacklist message. Example: a
                                // reply containing "caller in blacklist" skips the first test and
                                // becomes the consultant-blacklist message.
                                phonePort1 = "人选号码在黑名单中";
                            }
                            else if (phonePort1.IndexOf("caller in blacklist") >= 0)
                            {
                                phonePort1 = "顾问号码在黑名单中";
                            }
                            else if (phonePort1.IndexOf("is included in the blacklist") >= 0)
                            {
                                phonePort1 = "人选号码在黑名单中";
                            }
                            else if (phonePort1.IndexOf("被叫黑名单限制") >= 0)
                            {
                                phonePort1 = "人选号码在黑名单中";
                            }
                            else if (phonePort1.IndexOf("b号码超过拨打限制或在黑名单") >= 0)
                            {
                                // One provider reply maps to the rule that a consultant number may
                                // call the same candidate only once per half hour. A timeout reply
                                // (请求超时) is shown as the after-21:00 calling block.
                                phonePort1 = "半小时间内同一个顾问号码只能给同一个人选打一通电话";
                            }
                            else if (phonePort1.IndexOf("请求超时") >= 0)
                            {
                                phonePort1 = "超过晚上21点，系统就不能打出电话。";
                            }
                            else if (phonePort1.IndexOf("主叫不在白名单") >= 0)
                            {
                                // A caller-not-whitelisted reply in Chinese becomes the prompt to
                                // have the consultant number whitelisted first.
                                phonePort1 = "顾问号码需要先加到白名单";
                            }
                            else
                            {
                                // Any other reply gets a generic message about the candidate
                                // number or a repeat call within half an hour. The raw provider
                                // text is not shown.
                                phonePort1 = "这个人选的号码不能打通，有可能您半小时内已经打过这个号码（超过晚上9点不能再打）";
                            }



                            // Every mapped failure carries the 出错1 prefix, marking a failure on
                            // the first attempt rather than on a retry.
                            return new { result = false, JsonProtocolErr = "", Message = "出错1:" + phonePort1 };
                        }
                    }



                }

                #region 电信线路
                // The 010 line runs for any "010" value, with no extra flag. It applies the same
                // number, mobile, seat, daily and volume checks as the 028 branch, dials through
                // Call010, and has no token retry.
                if (strLine == "010")
                {
                    iErr = 3;

                    DateTime nowTime1 = DateTime.Now;
                    DateTime o100Time1 = new DateTime(2019, 10, 20);
                    TimeSpan date100Ts1 = o100Time1 - nowTime1;
                    // Same short-number rule: under 11 digits and not starting with 400 or 800,
                    // the number is accepted only as a record id with the PhoneID flag on.
                    if (phone.Trim().Length < 11 &&
                        phone.Trim().IndexOf("400") != 0 &&
                        phone.Trim().IndexOf("800") != 0
                        )
                    {
                        if (GlobalView.GetPhoneIDFlagParam() == "1")
                        {


                            if (TWebShareData.IsNum(phone.Trim()))
                            {
                                str = "select phoneother from zpresumeinfo where id=" + phone.Trim();
                                object mobile = dbHelperOra.ExecuteScalar(str);
                                if (!System.Convert.IsDBNull(mobile))
                                {
                                    if (mobile != null)
                                    {
                                        if (mobile != "")
                                        {
                                            if (mobile.ToString().Length >= 11)
                                            {
                                                phone = mobile.ToString();
                                            }
                                            else
                                            {
                                                return new { result = false, JsonProtocolErr = "", Message = "请输入正确手机号，如果是固定电话请加区号。" };
                                            }
                                        }
                                        else
                                        {
                                            return new { result = false, JsonProtocolErr = "", Message = "请输入正确手机号，如果是固定电话请加区号。" };
                                        }
                                    }
                                    else
                                    {
                                        return new { result = false, JsonProtocolErr = "", Message = "请输入正确手机号，如果是固定电话请加区号。" };
                                    }

                                }
                                else
                                {
                                    return new { result = false, JsonProtocolErr = "", Message = "请输入正确手机号，如果是固定电话请加区号。" };
                                }
                            }
                            else
                            {
                                return new { result = false, JsonProtocolErr = "", Message = "请输入正确手机号，如果是固定电话请加区号。" };
                            }

                        }
                        else
                        {
                            return new { result = false, JsonProtocolErr = "", Message = "请输入正确手机号，如果是固定电话请加区号。" };
                        }

                    }

                    iErr = 4;
                    // The user's mobile must pass the same length rules as in the 028 branch
                    // before the seat is looked up.
                    string userMobile = GlobalUser.GetUserMobile(user.UserID).Trim();
                    if (userMobile.Trim().Length < 11)
                    {
                        return new { result = false, JsonProtocolErr = "", Message = "当前用户的手机号码有错误或在手机上填写的固定电话没加区号，请修改。" };
                    }

                    if (userMobile.Trim().Length > 11)
                    {
                        if (userMobile.Substring(0, 1) == "1")
                        {
                            return new { result = false, JsonProtocolErr = "", Message = "当前用户的手机号码有错误多输入一位，请修改。" };
                        }
                    }

                    string phonePort1 = "";
                    string cpn1 = "";

                    iErr = 5;
                    // The seat must begin with PP. The same administrator message covers a missing
                    // or mismatched seat.
                    str = "select isnull(phoneport,'') from a01 where a0188=" + user.UserID.ToString();
                    object phonePort2 = dbHelperOra.ExecuteScalar(str);
                    if (System.Convert.IsDBNull(phonePort2)
                        || phonePort2 == null
                        || phonePort2.ToString().Trim() == ""
                        || phonePort2.ToString().Trim().IndexOf("PP") != 0
                        )
                    {
                        return new { result = false, JsonProtocolErr = "", Message = "这个帐号没有绑定座席,请联系系统管理员。" };
                    }
                    else
                    {
                        SelsaRio.Entity.Phone.VoiceMain phoneEtity = new SelsaRio.Entity.Phone.VoiceMain();

                        iErr = 6;

                        // The daily seat check follows the same date-stamp scheme, including the
                        // exception for the insufficient-balance text when blanking the seat.
                        str = "select PhoneLastTiem from a01 where a0188=" + user.UserID.ToString();
                        object phoneLastTiem = dbHelperOra.ExecuteScalar(str);
                        if (!System.Convert.IsDBNull(phoneLastTiem) && phoneLastTiem != null && phoneLastTiem.ToString().Trim() != "")
                        {
                            if (phoneLastTiem.ToString().Trim() != DateTime.Now.ToString("yyyy-MM-dd"))
                            {
                                if (phoneEtity.PhonePortIsAllow(
                                                                    GlobalView.GetSystemGuid(),
                                                                    phonePort2.ToString(),
                                                                    ref phonePort1,
                                                                    userMobile
                                                                    ) == false)
                                {
                                    if (phonePort1 != "用户余额不足")
                                    {
                                        str = "update a01 set PhonePort='' where A0188=" + user.UserID.ToString();
                                        dbHelperOra.ExecuteNonQuery(str);
                                    }
                                    return new { result = false, JsonProtocolErr = "", Message = phonePort1 };
                                }

                                str = "update a01 set PhoneLastTiem='" + DateTime.Now.ToString("yyyy-MM-dd") + "'" +
                                      " where A0188=" + user.UserID.ToString();

                                dbHelperOra.ExecuteNonQuery(str);
                            }
                        }
                        else
                        {
                            if (phoneEtity.PhonePortIsAllow(
                                                                GlobalView.GetSystemGuid(),
                                                                phonePort2.ToString(),
                                                                ref phonePort1,
                                                                userMobile
                                                                ) == false)
                            {
                                if (phonePort1 != "用户余额不足")
                                {
                                    str = "update a01 set PhonePort='' where A0188=" + user.UserID.ToString();
                                    dbHelperOra.ExecuteNonQuery(str);
                                }
                                return new { result = false, JsonProtocolErr = "", Message = phonePort1 };
                            }

                            str = "update a01 set PhoneLastTiem='" + DateTime.Now.ToString("yyyy-MM-dd") + "'" +
                                  " where A0188=" + user.UserID.ToString();

                            if (!dbHelperOra.ExecuteNonQuery(str))
                            {
                                return new { result = false, JsonProtocolErr = "", Message = "座席无效！" };
                            }


                        }

                        // The volume limit of more than 500 huaweirecord rows today applies here
                        // as well, and phoneportisallowTimeErr is shared with the other branches.
                        if (PhonePortIsAllowTime())
                        {
                            str = "select count(1) from huaweirecord where UserID=" + user.UserID.ToString() + " and InsertDate between '" + DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:01'" +
                                " and '" + DateTime.Now.ToString("yyyy-MM-dd") + " 23:59:59'";

                            if (int.Parse(dbHelperOra.ExecuteScalar(str).ToString()) > 500)
                            {
                                phoneportisallowTimeErr = 1;
                                return new { result = false, JsonProtocolErr = "", Message = phonePort1 };
                            }
                            else
                            {
                                if (phoneEtity.PhonePortIsAllow(
                                                                   GlobalView.GetSystemGuid(),
                                                                   phonePort2.ToString(),
                                                                   ref phonePort1,
                                                                   userMobile
                                                                   ) == false)
                                {
                                    phoneportisallowTimeErr = 1;
                                    return new { result = false, JsonProtocolErr = "", Message = phonePort1 };
                                }
                                phoneportisallowTimeErr = 0;
                            }
                        }

                        iErr = 7;

                        string soundRecord = "true";
                        if (GlobalView.GetCloseSoundRecordFlagParam() == "1")
                        {
                            soundRecord = "false";
                        }

                        iErr = 8;
                        string eName = "";
                        // Call010 receives the same argument list as Call in the 028 branch.
                        if (phoneEtity.Call010(userMobile.Trim(), phone.Trim(), eName, ref phonePort1, user.UserID, cpn1, GlobalView.GetSystemGuid(), soundRecord, strIP) == true)
                        {
                            // On success the user's PhoneClassNew becomes 1 and
                            // LastGetPhoneClassTime gets the server time, so later calls with an
                            // empty line go straight to "010".
                            str = "update A01 set PhoneClassNew=1,LastGetPhoneClassTime=getdate() where A0188=" + user.UserID.ToString();
                            dbHelperOra.ExecuteNonQuery(str);

                            iErr = 9;
                            return new { result = true, JsonProtocolErr = "", Message = "自动拨号成功" };
                        }
                        else
                        {
                            iErr = 10;

                            // Failure mapping for this line. Several tests look for provider text
                            // after the first character, while the blacklist tests accept a match
                            // anywhere.
                            if (phonePort1.IndexOf("callee in blacklist") >= 0)
                            {
                                phonePort1 = "人选号码在黑名单中";
                            }
                            else if (phonePort1.IndexOf("responseCode: 0010002") > 0
                                    && phonePort1.IndexOf("B The interval between the dialed call and the dialed call is too short") > 0
                                    )
                            {
                                if (phoneEtity.Call0971(userMobile.Trim(), phone.Trim(), eName, ref phonePort1, user.UserID, cpn1, GlobalView.GetSystemGuid(), soundRecord, strIP) == true)
                                {
                                    iErr = 9;
                                    return new { result = true, JsonProtocolErr = "", Message = "自动拨号成功" };
                                }
                                else
                                {
                                    // The fallback's own error text is replaced by the 30-minute
                                    // message, so the user never sees why Call0971 failed.
                                    phonePort1 = "人选号码30分钟内有人呼叫过。";
                                }
                            }
                            else if (phonePort1.IndexOf("responseCode: 0010002") > 0
                                   && phonePort1.IndexOf("The bNumber daily call restriction") > 0
                                   )
                            {
                                // A daily-limit reply for the called number, with the same
                                // response code, is shown as the candidate's daily call limit.
                                phonePort1 = "人选号码超过每日通话限制。";
                            }
                            else if (phonePort1.IndexOf("caller number not found") > 0)
                            {
                                // These two whitelist replies reset PhoneClassNew to NULL, so the
                                // next empty-line call goes back to GetPhoneClass instead of the
                                // cached "010".
                                str = "update A01 set PhoneClassNew=null where A0188=" + user.UserID.ToString();
                                dbHelperOra.ExecuteNonQuery(str);
                                phonePort1 = "顾问号码没有加白，请提交加白。";
                            }
                            else if (phonePort1.IndexOf("The ANumber is not in the whitelist or statusAbnormal") > 0)
                            {
                                str = "update A01 set PhoneClassNew=null where A0188=" + user.UserID.ToString();
                                dbHelperOra.ExecuteNonQuery(str);
                                phonePort1 = "顾问号码掉白，需要先联系供应商。";
                            }
                            else if (phonePort1.IndexOf("caller in blacklist") >= 0)
                            {
                                phonePort1 = "顾问号码在黑名单中";
                            }
                            else if (phonePort1.IndexOf("is included in the blacklist") >= 0)
                            {
                                phonePort1 = "人选号码在黑名单中";
                            }
                            else if (phonePort1.IndexOf("被叫黑名单限制") >= 0)
                            {
                                phonePort1 = "人选号码在黑名单中";
                            }
                            else if (phonePort1.IndexOf("主叫不在白名单") >= 0)
                            {
                                phonePort1 = "顾问号码需要先加到白名单";
                            }
                            else if (phonePort1.IndexOf("Caller not in whitelist") >= 0)
                            {
                                phonePort1 = "顾问号码需要先加到白名单";
                            }
                            else if (phonePort1.IndexOf("caller call frequency restricted") >= 0)
                            {
                                phonePort1 = "顾问是电信或联通号码不能用这个线路打，请换一个选项。";
                            }
                            else
                            {
                                // Unmatched replies get a generic message pointing at the
                                // whitelist or the candidate number.
                                phonePort1 = "这个人选的号码不能打通，有可能顾问没在白名单或是人选号码有问题";
                            }

                            return new { result = false, JsonProtocolErr = "", Message = "出错1:" + phonePort1 };
                        }
                    }



                }

                #endregion

                #region 电信的国际
                // The 1031 line is also the one picked by GetPhoneClass's second label. It applies
                // the same checks as the 028 branch, dials through Call1013, and has no token
                // retry.
                if (strLine == "1031")
                {
                    iErr = 3;

                    DateTime nowTime1 = DateTime.Now;
                    DateTime o100Time1 = new DateTime(2019, 10, 20);
                    TimeSpan date100Ts1 = o100Time1 - nowTime1;
                    // Same short-number rule with the 11-digit threshold.
                    if (phone.Trim().Length < 11 &&
                        phone.Trim().IndexOf("400") != 0 &&
                        phone.Trim().IndexOf("800") != 0
                        )
                    {
                        if (GlobalView.GetPhoneIDFlagParam() == "1")
                        {


                            if (TWebShareData.IsNum(phone.Trim()))
                            {
                                str = "select phoneother from zpresumeinfo where id=" + phone.Trim();
                                object mobile = dbHelperOra.ExecuteScalar(str);
                                if (!System.Convert.IsDBNull(mobile))
                                {
                                    if (mobile != null)
                                    {
                                        if (mobile != "")
                                        {
                                            if (mobile.ToString().Length >= 11)
                                            {
                                                phone = mobile.ToString();
                                            }
                                            else
                                            {
                                                return new { result = false, JsonProtocolErr = "", Message = "请输入正确手机号，如果是固定电话请加区号。" };
                                            }
                                        }
                                        else
                                        {
                                            return new { result = false, JsonProtocolErr = "", Message = "请输入正确手机号，如果是固定电话请加区号。" };
                                        }
                                    }
                                    else
                                    {
                                        return new { result = false, JsonProtocolErr = "", Message = "请输入正确手机号，如果是固定电话请加区号。" };
                                    }

                                }
                                else
                                {
                                    return new { result = false, JsonProtocolErr = "", Message = "请输入正确手机号，如果是固定电话请加区号。" };
                                }
                            }
                            else
                            {
                                return new { result = false, JsonProtocolErr = "", Message = "请输入正确手机号，如果是固定电话请加区号。" };
                            }

                        }
                        else
                        {
                            return new { result = false, JsonProtocolErr = "", Message = "请输入正确手机号，如果是固定电话请加区号。" };
                        }

                    }

                    iErr = 4;
                    // The user's mobile is validated with the same two length rules.
                    string userMobile = GlobalUser.GetUserMobile(user.UserID).Trim();
                    if (userMobile.Trim().Length < 11)
                    {
                        return new { result = false, JsonProtocolErr = "", Message = "当前用户的手机号码有错误或在手机上填写的固定电话没加区号，请修改。" };
                    }

                    if (userMobile.Trim().Length > 11)
                    {
                        if (userMobile.Substring(0, 1) == "1")
                        {
                            return new { result = false, JsonProtocolErr = "", Message = "当前用户的手机号码有错误多输入一位，请修改。" };
                        }
                    }

                    string phonePort1 = "";
                    string cpn1 = "";

                    iErr = 5;
                    str = "select isnull(phoneport,'') from a01 where a0188=" + user.UserID.ToString();
                    object phonePort2 = dbHelperOra.ExecuteScalar(str);
                    if (System.Convert.IsDBNull(phonePort2)
                        || phonePort2 == null
                        || phonePort2.ToString().Trim() == ""
                        || phonePort2.ToString().Trim().IndexOf("PP") != 0
                        )
                    {
                        return new { result = false, JsonProtocolErr = "", Message = "这个帐号没有绑定座席,请联系系统管理员。" };
                    }
                    else
                    {
                        SelsaRio.Entity.Phone.VoiceMain phoneEtity = new SelsaRio.Entity.Phone.VoiceMain();

                        iErr = 6;

                        str = "select PhoneLastTiem from a01 where a0188=" + user.UserID.ToString();
                        object phoneLastTiem = dbHelperOra.ExecuteScalar(str);
                        // The daily seat check and stamp work exactly as in the 028 branch.
                        if (!System.Convert.IsDBNull(phoneLastTiem) && phoneLastTiem != null && phoneLastTiem.ToString().Trim() != "")
                        {
                            if (phoneLastTiem.ToString().Trim() != DateTime.Now.ToString("yyyy-MM-dd"))
                            {
                                if (phoneEtity.PhonePortIsAllow(
                                                                    GlobalView.GetSystemGuid(),
                                                                    phonePort2.ToString(),
                                                                    ref phonePort1,
                                                                    userMobile
                                                                    ) == false)
                                {
                                    if (phonePort1 != "用户余额不足")
                                    {
                                        str = "update a01 set PhonePort='' where A0188=" + user.UserID.ToString();
                                        dbHelperOra.ExecuteNonQuery(str);
                                    }
                                    return new { result = false, JsonProtocolErr = "", Message = phonePort1 };
                                }

                                str = "update a01 set PhoneLastTiem='" + DateTime.Now.ToString("yyyy-MM-dd") + "'" +
                                      " where A0188=" + user.UserID.ToString();

                                dbHelperOra.ExecuteNonQuery(str);
                            }
                        }
                        else
                        {
                            if (phoneEtity.PhonePortIsAllow(
                                                                GlobalView.GetSystemGuid(),
                                                                phonePort2.ToString(),
                                                                ref phonePort1,
                                                                userMobile
                                                                ) == false)
                            {
                                if (phonePort1 != "用户余额不足")
                                {
                                    str = "update a01 set PhonePort='' where A0188=" + user.UserID.ToString();
                                    dbHelperOra.ExecuteNonQuery(str);
                                }
                                return new { result = false, JsonProtocolErr = "", Message = phonePort1 };
                            }

                            str = "update a01 set PhoneLastTiem='" + DateTime.Now.ToString("yyyy-MM-dd") + "'" +
                                  " where A0188=" + user.UserID.ToString();

                            if (!dbHelperOra.ExecuteNonQuery(str))
                            {
                                return new { result = false, JsonProtocolErr = "", Message = "座席无效！" };
                            }


                        }

                        // The volume check shares PhonePortIsAllowTime, the 500-row limit and the
                        // phoneportisallowTimeErr field with the 028 and 010 branches.
                        if (PhonePortIsAllowTime())
                        {
                            str = "select count(1) from huaweirecord where UserID=" + user.UserID.ToString() + " and InsertDate between '" + DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:01'" +
                                " and '" + DateTime.Now.ToString("yyyy-MM-dd") + " 23:59:59'";

                            if (int.Parse(dbHelperOra.ExecuteScalar(str).ToString()) > 500)
                            {
                                phoneportisallowTimeErr = 1;
                                return new { result = false, JsonProtocolErr = "", Message = phonePort1 };
                            }
                            else
                            {
                                if (phoneEtity.PhonePortIsAllow(
                                                                   GlobalView.GetSystemGuid(),
                                                                   phonePort2.ToString(),
                                                                   ref phonePort1,
                                                                   userMobile
                                                                   ) == false)
                                {
                                    phoneportisallowTimeErr = 1;
                                    return new { result = false, JsonProtocolErr = "", Message = phonePort1 };
                                }
                                phoneportisallowTimeErr = 0;
                            }
                        }

                        iErr = 7;

                        string soundRecord = "true";
                        if (GlobalView.GetCloseSoundRecordFlagParam() == "1")
                        {
                            soundRecord = "false";
                        }

                        iErr = 8;
                        string eName = "";
                        // Call1013 gets the same arguments as the other dial methods, with an
                        // empty eName and empty token.
                        if (phoneEtity.Call1013(userMobile.Trim(), phone.Trim(), eName, ref phonePort1, user.UserID, cpn1, GlobalView.GetSystemGuid(), soundRecord, strIP) == true)
                        {
                            iErr = 9;
                            return new { result = true, JsonProtocolErr = "", Message = "自动拨号成功" };
                        }
                        else
                        {
                            iErr = 10;

                            // Blacklist and whitelist replies map as in the 010 branch. A caller
                            // frequency restriction again suggests choosing another line.
                            if (phonePort1.IndexOf("callee in blacklist") >= 0)
                            {
                                phonePort1 = "人选号码在黑名单中";
                            }
                            else if (phonePort1.IndexOf("caller in blacklist") >= 0)
                            {
                                phonePort1 = "顾问号码在黑名单中";
                            }
                            else if (phonePort1.IndexOf("is included in the blacklist") >= 0)
                            {
                                phonePort1 = "人选号码在黑名单中";
                            }
                            else if (phonePort1.IndexOf("被叫黑名单限制") >= 0)
                            {
                                phonePort1 = "人选号码在黑名单中";
                            }
                            else if (phonePort1.IndexOf("主叫不在白名单") >= 0)
                            {
                                phonePort1 = "顾问号码需要先加到白名单";
                            }
                            else if (phonePort1.IndexOf("Caller not in whitelist") >= 0)
                            {
                                phonePort1 = "顾问号码需要先加到白名单";
                            }
                            else if (phonePort1.IndexOf("caller call frequency restricted") >= 0)
                            {
                                phonePort1 = "顾问是电信或联通号码不能用这个线路打，请换一个选项。";
                            }
                            else
                            {
                                // The default text here says the consultant needs a number from
                                // the matching carrier for this line, or should check the
                                // whitelist request.
                                phonePort1 = "顾问是电信号码才能选择这个线路，或是确认是否有提交加白。";
                            }

                            return new { result = false, JsonProtocolErr = "", Message = "出错1:" + phonePort1 };
                        }
                    }



                }
                #endregion

                #region 联通715的国际


                // The 715 line and four region labels share one branch. The short-number threshold
                // here is 8 digits instead of 11, so an 8-digit number such as "91234567" is
                // dialed as given, while the other branches would require the record-id lookup.
                if (strLine == "715" || strLine == "中国香港" || strLine == "香港" || strLine == "台湾" || strLine == "新加坡")
                {
                    iErr = 3;

                    DateTime nowTime1 = DateTime.Now;
                    DateTime o100Time1 = new DateTime(2019, 10, 20);
                    TimeSpan date100Ts1 = o100Time1 - nowTime1;
                    // Numbers under 8 digits that do not start with 400 or 800 follow the
                    // record-id rule, and a replacement still needs 11 or more characters.
                    if (phone.Trim().Length < 8 &&
                        phone.Trim().IndexOf("400") != 0 &&
                        phone.Trim().IndexOf("800") != 0
                        )
                    {
                        if (GlobalView.GetPhoneIDFlagParam() == "1")
                        {


                            if (TWebShareData.IsNum(phone.Trim()))
                            {
                                str = "select phoneother from zpresumeinfo where id=" + phone.Trim();
                                object mobile = dbHelperOra.ExecuteScalar(str);
                                if (!System.Convert.IsDBNull(mobile))
                                {
                                    if (mobile != null)
                                    {
                                        if (mobile != "")
                                        {
                                            if (mobile.ToString().Length >= 11)
                                            {
                                                phone = mobile.ToString();
                                            }
                                            else
                                            {
                                                return new { result = false, JsonProtocolErr = "", Message = "请输入正确手机号，如果是固定电话请加区号。" };
                                            }
                                        }
                                        else
                                        {
                                            return new { result = false, JsonProtocolErr = "", Message = "请输入正确手机号，如果是固定电话请加区号。" };
                                        }
                                    }
                                    else
                                    {
                                        return new { result = false, JsonProtocolErr = "", Message = "请输入正确手机号，如果是固定电话请加区号。" };
                                    }

                                }
                                else
                                {
                                    return new { result = false, JsonProtocolErr = "", Message = "请输入正确手机号，如果是固定电话请加区号。" };
                                }
                            }
                            else
                            {
                                return new { result = false, JsonProtocolErr = "", Message = "请输入正确手机号，如果是固定电话请加区号。" };
                            }

                        }
                        else
                        {
                            return new { result = false, JsonProtocolErr = "", Message = "请输入正确手机号，如果是固定电话请加区号。" };
                        }

                    }

                    iErr = 4;
                    // The consultant's own mobile still needs at least 11 characters, even for
                    // regional destinations.
                    string userMobile = GlobalUser.GetUserMobile(user.UserID).Trim();
                    if (userMobile.Trim().Length < 11)
                    {
                        return new { result = false, JsonProtocolErr = "", Message = "当前用户的手机号码有错误或在手机上填写的固定电话没加区号，请修改。" };
                    }

                    if (userMobile.Trim().Length > 11)
                    {
                        if (userMobile.Substring(0, 1) == "1")
                        {
                            return new { result = false, JsonProtocolErr = "", Message = "当前用户的手机号码有错误多输入一位，请修改。" };
                        }
                    }

                    string phonePort1 = "";
                    string cpn1 = "";

                    iErr = 5;
                    str = "select isnull(phoneport,'') from a01 where a0188=" + user.UserID.ToString();
                    object phonePort2 = dbHelperOra.ExecuteScalar(str);
                    if (System.Convert.IsDBNull(phonePort2)
                        || phonePort2 == null
                        || phonePort2.ToString().Trim() == ""
                        || phonePort2.ToString().Trim().IndexOf("PP") != 0
                        )
                    {
                        return new { result = false, JsonProtocolErr = "", Message = "这个帐号没有绑定座席,请联系系统管理员。" };
                    }
                    else
                    {
                        SelsaRio.Entity.Phone.VoiceMain phoneEtity = new SelsaRio.Entity.Phone.VoiceMain();

                        iErr = 6;

                        str = "select PhoneLastTiem from a01 where a0188=" + user.UserID.ToString();
                        object phoneLastTiem = dbHelperOra.ExecuteScalar(str);
                        if (!System.Convert.IsDBNull(phoneLastTiem) && phoneLastTiem != null && phoneLastTiem.ToString().Trim() != "")
                        {
                            if (phoneLastTiem.ToString().Trim() != DateTime.Now.ToString("yyyy-MM-dd"))
                            {
                                // With the CallCheck flag at "1", the seat check goes to the
                                // WebReference.Service1 web service instead of VoiceMain.
                                if (GlobalView.GetCallCheckFlagParam() == "1")
                                {
                                    WebReference.Service1 ws = new WebReference.Service1();

                                    string errCode = ws.PhonePortIsAllow(
                                                                    GlobalView.GetSystemGuid(),
                                                                    phonePort2.ToString(),
                                                                    userMobile
                                                                    );
                                    // errCode "0" blanks the seat and asks the user to rebind it.
                                    // "2" reports no call credit and keeps the seat. Any other
                                    // code counts as allowed and falls through to the date stamp.
                                    if (errCode == "0" || errCode == "2")
                                    {
                                        if (errCode == "0")
                                        {
                                            str = "update a01 set PhonePort='' where A0188=" + user.UserID.ToString();
                                            dbHelperOra.ExecuteNonQuery(str);
                                        }

                                        if (errCode == "0")
                                        {
                                            return new { result = false, JsonProtocolErr = "", Message = "座席无效，重新绑定" };
                                        }
                                        else
                                        {
                                            return new { result = false, JsonProtocolErr = "", Message = "没有话费，请充值" };
                                        }
                                    }
                                }
                                else
                                {
                                    // Without the CallCheck flag, PhonePortIsAllowForHK performs
                                    // the check, with the same insufficient-balance exception when
                                    // blanking the seat.
                                    if (phoneEtity.PhonePortIsAllowForHK(
                                                                    GlobalView.GetSystemGuid(),
                                                                    phonePort2.ToString(),
                                                                    ref phonePort1,
                                                                    userMobile
                                                                    ) == false)
                                    {
                                        if (phonePort1 != "用户余额不足")
                                        {
                                            str = "update a01 set PhonePort='' where A0188=" + user.UserID.ToString();
                                            dbHelperOra.ExecuteNonQuery(str);
                                        }
                                        return new { result = false, JsonProtocolErr = "", Message = phonePort1 };
                                    }
                                }
                                // Reached after any passing code or check, this stamps today's
                                // date so the next call today skips both checks.
                                str = "update a01 set PhoneLastTiem='" + DateTime.Now.ToString("yyyy-MM-dd") + "'" +
                                      " where A0188=" + user.UserID.ToString();

                                dbHelperOra.ExecuteNonQuery(str);
                            }
                        }
                        else
                        {
                            // For a user with no stored date, the same two-way check runs, and a
                            // failed stamp returns the seat-invalid message.
                            if (GlobalView.GetCallCheckFlagParam() == "1")
                            {
                                WebReference.Service1 ws = new WebReference.Service1();

                                string errCode = ws.PhonePortIsAllow(
                                                                    GlobalView.GetSystemGuid(),
                                                                    phonePort2.ToString(),
                                                                    userMobile
                                                                    );
                                if (errCode == "0" || errCode == "2")
                                {
                                    if (errCode == "0")
                                    {
                                        str = "update a01 set PhonePort='' where A0188=" + user.UserID.ToString();
                                        dbHelperOra.ExecuteNonQuery(str);
                                    }

                                    if (errCode == "0")
                                    {
                                        return new { result = false, JsonProtocolErr = "", Message = "座席无效，重新绑定" };
                                    }
                                    else
                                    {
                                        return new { result = false, JsonProtocolErr = "", Message = "没有话费，请充值" };
                                    }
                                }
                            }
                            else
                            {
                                if (phoneEtity.PhonePortIsAllowForHK(
                                                                GlobalView.GetSystemGuid(),
                                                                phonePort2.ToString(),
                                                                ref phonePort1,
                                                                userMobile
                                                                ) == false)
                                {
                                    if (phonePort1 != "用户余额不足")
                                    {
                                        str = "update a01 set PhonePort='' where A0188=" + user.UserID.ToString();
                                        dbHelperOra.ExecuteNonQuery(str);
                                    }
                                    return new { result = false, JsonProtocolErr = "", Message = phonePort1 };
                                }
                            }
                            str = "update a01 set PhoneLastTiem='" + DateTime.Now.ToString("yyyy-MM-dd") + "'" +
                                  " where A0188=" + user.UserID.ToString();

                            if (!dbHelperOra.ExecuteNonQuery(str))
                            {
                                return new { result = false, JsonProtocolErr = "", Message = "座席无效！" };
                            }


                        }

                        // The volume rule here is gated by PhonePortIsAllowTimeHK and recorded in
                        // the separate field phoneportisallowTimeErrHK. It counts the same
                        // huaweirecord rows against the same limit of 500.
                        if (PhonePortIsAllowTimeHK())
                        {
                            str = "select count(1) from huaweirecord where UserID=" + user.UserID.ToString() + " and InsertDate between '" + DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:01'" +
                                " and '" + DateTime.Now.ToString("yyyy-MM-dd") + " 23:59:59'";

                            if (int.Parse(dbHelperOra.ExecuteScalar(str).ToString()) > 500)
                            {
                                phoneportisallowTimeErrHK = 1;
                                return new { result = false, JsonProtocolErr = "", Message = phonePort1 };
                            }
                            else
                            {
                                // The repeat check under the limit uses PhonePortIsAllowForHK,
                                // matching this branch's daily check.
                                if (phoneEtity.PhonePortIsAllowForHK(
                                                                   GlobalView.GetSystemGuid(),
                                                                   phonePort2.ToString(),
                                                                   ref phonePort1,
                                                                   userMobile
                                                                   ) == false)
                                {
                                    phoneportisallowTimeErrHK = 1;
                                    return new { result = false, JsonProtocolErr = "", Message = phonePort1 };
                                }
                                phoneportisallowTimeErrHK = 0;
                            }
                        }

                        iErr = 7;

                        string soundRecord = "true";
                        if (GlobalView.GetCloseSoundRecordFlagParam() == "1")
                        {
                            soundRecord = "false";
                        }



                        iErr = 8;
                        string eName = "";

                        // Dialed through Call715. This branch has no token retry.
                        if (phoneEtity.Call715(userMobile.Trim(), phone.Trim(), eName, ref phonePort1, user.UserID, cpn1, GlobalView.GetSystemGuid(), soundRecord, strIP) == true)
                        {
                            iErr = 9;
                            return new { result = true, JsonProtocolErr = "", Message = "自动拨号成功" };
                        }
                        else
                        {
                            iErr = 10;

                            // Only the two blacklist replies are recognized. Anything else
                            // suggests calling again or dialing from the handset directly.
                            if (phonePort1.IndexOf("callee in blacklist") >= 0)
                            {
                                phonePort1 = "人选号码在黑名单中";
                            }
                            else if (phonePort1.IndexOf("caller in blacklist") >= 0)
                            {
                                phonePort1 = "顾问号码在黑名单中";
                            }
                            else
                            {
                                phonePort1 = "这个人选的号码不能打通，请再点一次呼叫或直接用手机打";
                            }

                            return new { result = false, JsonProtocolErr = "", Message = "出错1:" + phonePort1 };
                        }
                    }



                }
                #endregion

                #region 电信的国际
                // The 1012 line uses the CallCheck web-service alternative of the 715 branch with
                // PhonePortIsAllow instead of the HK variant, the 11-digit short-number threshold,
                // and Call1012 for dialing.
                if (strLine == "1012")
                {
                    iErr = 3;

                    DateTime nowTime1 = DateTime.Now;
                    DateTime o100Time1 = new DateTime(2019, 10, 20);
                    TimeSpan date100Ts1 = o100Time1 - nowTime1;
                    // Same short-number rule as the 028 branch.
                    if (phone.Trim().Length < 11 &&
                        phone.Trim().IndexOf("400") != 0 &&
                        phone.Trim().IndexOf("800") != 0
                        )
                    {
                        if (GlobalView.GetPhoneIDFlagParam() == "1")
                        {


                            if (TWebShareData.IsNum(phone.Trim()))
                            {
                                str = "select phoneother from zpresumeinfo where id=" + phone.Trim();
                                object mobile = dbHelperOra.ExecuteScalar(str);
                                if (!System.Convert.IsDBNull(mobile))
                                {
                                    if (mobile != null)
                                    {
                                        if (mobile != "")
                                        {
                                            if (mobile.ToString().Length >= 11)
                                            {
                                                phone = mobile.ToString();
                                            }
                                            else
                                            {
                                                return new { result = false, JsonProtocolErr = "", Message = "请输入正确手机号，如果是固定电话请加区号。" };
                                            }
                                        }
                                        else
                                        {
                                            return new { result = false, JsonProtocolErr = "", Message = "请输入正确手机号，如果是固定电话请加区号。" };
                                        }
                                    }
                                    else
                                    {
                                        return new { result = false, JsonProtocolErr = "", Message = "请输入正确手机号，如果是固定电话请加区号。" };
                                    }

                                }
                                else
                                {
                                    return new { result = false, JsonProtocolErr = "", Message = "请输入正确手机号，如果是固定电话请加区号。" };
                                }
                            }
                            else
                            {
                                return new { result = false, JsonProtocolErr = "", Message = "请输入正确手机号，如果是固定电话请加区号。" };
                            }

                        }
                        else
                        {
                            return new { result = false, JsonProtocolErr = "", Message = "请输入正确手机号，如果是固定电话请加区号。" };
                        }

                    }

                    iErr = 4;
                    string userMobile = GlobalUser.GetUserMobile(user.UserID).Trim();
                    if (userMobile.Trim().Length < 11)
                    {
                        return new { result = false, JsonProtocolErr = "", Message = "当前用户的手机号码有错误或在手机上填写的固定电话没加区号，请修改。" };
                    }

                    if (userMobile.Trim().Length > 11)
                    {
                        if (userMobile.Substring(0, 1) == "1")
                        {
                            return new { result = false, JsonProtocolErr = "", Message = "当前用户的手机号码有错误多输入一位，请修改。" };
                        }
                    }

                    string phonePort1 = "";
                    string cpn1 = "";

                    iErr = 5;
                    str = "select isnull(phoneport,'') from a01 where a0188=" + user.UserID.ToString();
                    object phonePort2 = dbHelperOra.ExecuteScalar(str);
                    if (System.Convert.IsDBNull(phonePort2)
                        || phonePort2 == null
                        || phonePort2.ToString().Trim() == ""
                        || phonePort2.ToString().Trim().IndexOf("PP") != 0
                        )
                    {
                        return new { result = false, JsonProtocolErr = "", Message = "这个帐号没有绑定座席,请联系系统管理员。" };
                    }
                    else
                    {
                        SelsaRio.Entity.Phone.VoiceMain phoneEtity = new SelsaRio.Entity.Phone.VoiceMain();

                        iErr = 6;

                        str = "select PhoneLastTiem from a01 where a0188=" + user.UserID.ToString();
                        object phoneLastTiem = dbHelperOra.ExecuteScalar(str);
                        if (!System.Convert.IsDBNull(phoneLastTiem) && phoneLastTiem != null && phoneLastTiem.ToString().Trim() != "")
                        {
                            if (phoneLastTiem.ToString().Trim() != DateTime.Now.ToString("yyyy-MM-dd"))
                            {
                                // errCode handling matches the 715 branch: "0" unbinds and asks
                                // for a rebind, "2" reports no credit, and other codes pass.
                                if (GlobalView.GetCallCheckFlagParam() == "1")
                                {
                                    WebReference.Service1 ws = new WebReference.Service1();

                                    string errCode = ws.PhonePortIsAllow(
                                                                    GlobalView.GetSystemGuid(),
                                                                    phonePort2.ToString(),
                                                                    userMobile
                                                                    );
                                    if (errCode == "0" || errCode == "2")
                                    {
                                        if (errCode == "0")
                                        {
                                            str = "update a01 set PhonePort='' where A0188=" + user.UserID.ToString();
                                            dbHelperOra.ExecuteNonQuery(str);
                                        }

                                        if (errCode == "0")
                                        {
                                            return new { result = false, JsonProtocolErr = "", Message = "座席无效，重新绑定" };
                                        }
                                        else
                                        {
                                            return new { result = false, JsonProtocolErr = "", Message = "没有话费，请充值" };
                                        }
                                    }
                                }
                                else
                                {
                                    // Without the CallCheck flag, the ordinary PhonePortIsAllow
                                    // check and its balance exception apply.
                                    if (phoneEtity.PhonePortIsAllow(
                                                                    GlobalView.GetSystemGuid(),
                                                                    phonePort2.ToString(),
                                                                    ref phonePort1,
                                                                    userMobile
                                                                    ) == false)
                                    {
                                        if (phonePort1 != "用户余额不足")
                                        {
                                            str = "update a01 set PhonePort='' where A0188=" + user.UserID.ToString();
                                            dbHelperOra.ExecuteNonQuery(str);
                                        }
                                        return new { result = false, JsonProtocolErr = "", Message = phonePort1 };
                                    }
                                }
                                str = "update a01 set PhoneLastTiem='" + DateTime.Now.ToString("yyyy-MM-dd") + "'" +
                                      " where A0188=" + user.UserID.ToString();

                                dbHelperOra.ExecuteNonQuery(str);
                            }
                        }
                        else
                        {
                            if (GlobalView.GetCallCheckFlagParam() == "1")
                            {
                                WebReference.Service1 ws = new WebReference.Service1();

                                string errCode = ws.PhonePortIsAllow(
                                                                GlobalView.GetSystemGuid(),
                                                                phonePort2.ToString(),
                                                                userMobile
                                                                );
                                if (errCode == "0" || errCode == "2")
                                {
                                    if (errCode == "0")
                                    {
                                        str = "update a01 set PhonePort='' where A0188=" + user.UserID.ToString();
                                        dbHelperOra.ExecuteNonQuery(str);
                                    }

                                    if (errCode == "0")
                                    {
                                        return new { result = false, JsonProtocolErr = "", Message = "座席无效，重新绑定" };
                                    }
                                    else
                                    {
                                        return new { result = false, JsonProtocolErr = "", Message = "没有话费，请充值" };
                                    }
                                }
                            }
                            else
                            {
                                if (phoneEtity.PhonePortIsAllow(
                                                                GlobalView.GetSystemGuid(),
                                                                phonePort2.ToString(),
                                                                ref phonePort1,
                                                                userMobile
                                                                ) == false)
                                {
                                    if (phonePort1 != "用户余额不足")
                                    {
                                        str = "update a01 set PhonePort='' where A0188=" + user.UserID.ToString();
                                        dbHelperOra.ExecuteNonQuery(str);
                                    }
                                    return new { result = false, JsonProtocolErr = "", Message = phonePort1 };
                                }
                            }
                            str = "update a01 set PhoneLastTiem='" + DateTime.Now.ToString("yyyy-MM-dd") + "'" +
                                  " where A0188=" + user.UserID.ToString();

                            if (!dbHelperOra.ExecuteNonQuery(str))
                            {
                                return new { result = false, JsonProtocolErr = "", Message = "座席无效！" };
                            }


                        }

                        // The volume check uses the shared PhonePortIsAllowTime gate and
                        // phoneportisallowTimeErr, not the HK pair.
                        if (PhonePortIsAllowTime())
                        {
                            str = "select count(1) from huaweirecord where UserID=" + user.UserID.ToString() + " and InsertDate between '" + DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:01'" +
                                " and '" + DateTime.Now.ToString("yyyy-MM-dd") + " 23:59:59'";

                            if (int.Parse(dbHelperOra.ExecuteScalar(str).ToString()) > 500)
                            {
                                phoneportisallowTimeErr = 1;
                                return new { result = false, JsonProtocolErr = "", Message = phonePort1 };
                            }
                            else
                            {
                                if (phoneEtity.PhonePortIsAllow(
                                                                   GlobalView.GetSystemGuid(),
                                                                   phonePort2.ToString(),
                                                                   ref phonePort1,
                                                                   userMobile
                                                                   ) == false)
                                {
                                    phoneportisallowTimeErr = 1;
                                    return new { result = false, JsonProtocolErr = "", Message = phonePort1 };
                                }
                                phoneportisallowTimeErr = 0;
                            }
                        }

                        iErr = 7;

                        string soundRecord = "true";
                        if (GlobalView.GetCloseSoundRecordFlagParam() == "1")
                        {
                            soundRecord = "false";
                        }

                        iErr = 8;
                        string eName = "";
                        // Dialed through Call1012 with the usual argument list.
                        if (phoneEtity.Call1012(userMobile.Trim(), phone.Trim(), eName, ref phonePort1, user.UserID, cpn1, GlobalView.GetSystemGuid(), soundRecord, strIP) == true)
                        {
                            iErr = 9;
                            return new { result = true, JsonProtocolErr = "", Message = "自动拨号成功" };
                        }
                        else
                        {
                            iErr = 10;

                            // Only the two blacklist replies are translated. Any other reply is
                            // shown as the provider's own text after the 出错1 prefix.
                            if (phonePort1.IndexOf("callee in blacklist") >= 0)
                            {
                                phonePort1 = "人选号码在黑名单中";
                            }
                            else if (phonePort1.IndexOf("caller in blacklist") >= 0)
                            {
                                phonePort1 = "顾问号码在黑名单中";
                            }

                            return new { result = false, JsonProtocolErr = "", Message = "出错1:" + phonePort1 };
                        }
                    }



                }
                #endregion

                else if (GlobalView.GetYinPhoneTypeFlagParam(user.UserID) == "33"
                    || phonePortType == 33
                    || isLn
                    || strLine == "1111"
                    )
                {
                    // This branch's condition is joined by else to the 1012 test, so it is
                    // evaluated only when strLine is not "1012". It covers YinPhoneType "33", seat
                    // type 33, isLn and line "1111". The body runs only while noInLnTime is false,
                    // which leaves such users to the default branch below.
                    if (noInLnTime == false)
                    {

                        iErr = 3;

                        DateTime nowTime1 = DateTime.Now;
                        DateTime o100Time1 = new DateTime(2019, 10, 20);
                        TimeSpan date100Ts1 = o100Time1 - nowTime1;
                        // Same short-number rule with the 11-digit threshold.
                        if (phone.Trim().Length < 11 &&
                            phone.Trim().IndexOf("400") != 0 &&
                            phone.Trim().IndexOf("800") != 0
                            )
                        {
                            if (GlobalView.GetPhoneIDFlagParam() == "1")
                            {


                                if (TWebShareData.IsNum(phone.Trim()))
                                {
                                    str = "select phoneother from zpresumeinfo where id=" + phone.Trim();
                                    object mobile = dbHelperOra.ExecuteScalar(str);
                                    if (!System.Convert.IsDBNull(mobile))
                                    {
                                        if (mobile != null)
                                        {
                                            if (mobile != "")
                                            {
                                                if (mobile.ToString().Length >= 11)
                                                {
                                                    phone = mobile.ToString();
                                                }
                                                else
                                                {
                                                    return new { result = false, JsonProtocolErr = "", Message = "请输入正确手机号，如果是固定电话请加区号。" };
                                                }
                                            }
                                            else
                                            {
                                                return new { result = false, JsonProtocolErr = "", Message = "请输入正确手机号，如果是固定电话请加区号。" };
                                            }
                                        }
                                        else
                                        {
                                            return new { result = false, JsonProtocolErr = "", Message = "请输入正确手机号，如果是固定电话请加区号。" };
                                        }

                                    }
                                    else
                                    {
                                        return new { result = false, JsonProtocolErr = "", Message = "请输入正确手机号，如果是固定电话请加区号。" };
                                    }
                                }
                                else
                                {
                                    return new { result = false, JsonProtocolErr = "", Message = "请输入正确手机号，如果是固定电话请加区号。" };
                                }

                            }
                            else
                            {
                                return new { result = false, JsonProtocolErr = "", Message = "请输入正确手机号，如果是固定电话请加区号。" };
                            }

                        }

                        iErr = 4;
                        // Same two length rules for the user's mobile.
                        string userMobile = GlobalUser.GetUserMobile(user.UserID).Trim();
                        if (userMobile.Trim().Length < 11)
                        {
                            return new { result = false, JsonProtocolErr = "", Message = "当前用户的手机号码有错误或在手机上填写的固定电话没加区号，请修改。" };
                        }

                        if (userMobile.Trim().Length > 11)
                        {
                            if (userMobile.Substring(0, 1) == "1")
                            {
                                return new { result = false, JsonProtocolErr = "", Message = "当前用户的手机号码有错误多输入一位，请修改。" };
                            }
                        }

                        string phonePort1 = "";
                        string cpn1 = "";

                        iErr = 5;
                        str = "select isnull(phoneport,'') from a01 where a0188=" + user.UserID.ToString();
                        // The seat is read before any prefix check because the SS test that
                        // follows needs the raw value.
                        object phonePort2 = dbHelperOra.ExecuteScalar(str);

                        // With the SSPhone flag on, a seat starting with "SS" is dialed by a GET
                        // request instead of VoiceMain. It bypasses the PP requirement, the daily
                        // check and the volume limit.
                        if (GlobalView.GetSSPhoneFlagParam() == "1"
                            && phonePort2.ToString().IndexOf("SS") == 0
                            )
                        {
                            // A new GUID is sent as the request id for this call.
                            string guid = Guid.NewGuid().ToString();

                            // The URL carries the seat without its "SS105_" prefix as username,
                            // the trimmed number as callee, type 0 and the GUID. Example: seat
                            // "SS105_8001" is sent as username 8001.
                            string urlray = "http://203.0.113.10:8081/call400/api_out_call_105.php?username=" + phonePort2.ToString().Replace("SS105_", "") + "&callee=" + phone.Trim() + "&type=0&id=" + guid;
                            HttpsConnect.CreatePostHttpResponse(urlray, null,
                                System.Text.Encoding.UTF8, "GET", null);
                            // Success is reported without reading the reply of the GET request.
                            return new { result = true, JsonProtocolErr = "", Message = "自动拨号成功" };

                        }
                        else if (System.Convert.IsDBNull(phonePort2)
                                    || phonePort2 == null
                                    || phonePort2.ToString().Trim() == ""
                                    || phonePort2.ToString().Trim().IndexOf("PP") != 0
                            )
                        {
                            // Seats without the SS route must start with PP, as in the other
                            // carrier branches.
                            return new { result = false, JsonProtocolErr = "", Message = "这个帐号没有绑定座席,请联系系统管理员。" };
                        }
                        else
                        {
                            SelsaRio.Entity.Phone.VoiceMain phoneEtity = new SelsaRio.Entity.Phone.VoiceMain();

                            iErr = 6;

                            // The date-stamped daily check here also supports the CallCheck
                            // web-service alternative, with the same error codes as the 715 and
                            // 1012 branches.
                            str = "select PhoneLastTiem from a01 where a0188=" + user.UserID.ToString();
                            object phoneLastTiem = dbHelperOra.ExecuteScalar(str);
                            if (!System.Convert.IsDBNull(phoneLastTiem) && phoneLastTiem != null && phoneLastTiem.ToString().Trim() != "")
                            {
                                if (phoneLastTiem.ToString().Trim() != DateTime.Now.ToString("yyyy-MM-dd"))
                                {
                                    if (GlobalView.GetCallCheckFlagParam() == "1")
                                    {
                                        WebReference.Service1 ws = new WebReference.Service1();

                                        string errCode = ws.PhonePortIsAllow(
                                                                        GlobalView.GetSystemGuid(),
                                                                        phonePort2.ToString(),
                                                                        userMobile
                                                                        );
                                        if (errCode == "0" || errCode == "2")
                                        {
                                            if (errCode == "0")
                                            {
                                                str = "update a01 set PhonePort='' where A0188=" + user.UserID.ToString();
                                                dbHelperOra.ExecuteNonQuery(str);
                                            }

                                            if (errCode == "0")
                                            {
                                                return new { result = false, JsonProtocolErr = "", Message = "座席无效，重新绑定" };
                                            }
                                            else
                                            {
                                                return new { result = false, JsonProtocolErr = "", Message = "没有话费，请充值" };
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Without the CallCheck flag, the ordinary seat check and
                                        // its insufficient-balance exception apply.
                                        if (phoneEtity.PhonePortIsAllow(
                                                                        GlobalView.GetSystemGuid(),
                                                                        phonePort2.ToString(),
                                                                        ref phonePort1,
                                                                        userMobile
                                                                        ) == false)
                                        {
                                            if (phonePort1 != "用户余额不足")
                                            {
                                                str = "update a01 set PhonePort='' where A0188=" + user.UserID.ToString();
                                                dbHelperOra.ExecuteNonQuery(str);
                                            }
                                            return new { result = false, JsonProtocolErr = "", Message = phonePort1 };
                                        }
                                    }
                                    str = "update a01 set PhoneLastTiem='" + DateTime.Now.ToString("yyyy-MM-dd") + "'" +
                                          " where A0188=" + user.UserID.ToString();

                                    dbHelperOra.ExecuteNonQuery(str);
                                }
                            }
                            else
                            {
                                if (GlobalView.GetCallCheckFlagParam() == "1")
                                {
                                    WebReference.Service1 ws = new WebReference.Service1();

                                    string errCode = ws.PhonePortIsAllow(
                                                                    GlobalView.GetSystemGuid(),
                                                                    phonePort2.ToString(),
                                                                    userMobile
                                                                    );
                                    if (errCode == "0" || errCode == "2")
                                    {
                                        if (errCode == "0")
                                        {
                                            str = "update a01 set PhonePort='' where A0188=" + user.UserID.ToString();
                                            dbHelperOra.ExecuteNonQuery(str);
                                        }

                                        if (errCode == "0")
                                        {
                                            return new { result = false, JsonProtocolErr = "", Message = "座席无效，重新绑定" };
                                        }
                                        else
                                        {
                                            return new { result = false, JsonProtocolErr = "", Message = "没有话费，请充值" };
                                        }
                                    }
                                }
                                else
                                {
                                    if (phoneEtity.PhonePortIsAllow(
                                                                    GlobalView.GetSystemGuid(),
                                                                    phonePort2.ToString(),
                                                                    ref phonePort1,
                                                                    userMobile
                                                                    ) == false)
                                    {
                                        if (phonePort1 != "用户余额不足")
                                        {
                                            str = "update a01 set PhonePort='' where A0188=" + user.UserID.ToString();
                                            dbHelperOra.ExecuteNonQuery(str);
                                        }
                                        return new { result = false, JsonProtocolErr = "", Message = phonePort1 };
                                    }
                                }
                                str = "update a01 set PhoneLastTiem='" + DateTime.Now.ToString("yyyy-MM-dd") + "'" +
                                      " where A0188=" + user.UserID.ToString();

                                if (!dbHelperOra.ExecuteNonQuery(str))
                                {
                                    return new { result = false, JsonProtocolErr = "", Message = "座席无效！" };
                                }


                            }

                            // Volume rule shared with the 028 branch: more than 500 huaweirecord
                            // rows today blocks the call.
                            if (PhonePortIsAllowTime())
                            {
                                str = "select count(1) from huaweirecord where UserID=" + user.UserID.ToString() + " and InsertDate between '" + DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:01'" +
                                    " and '" + DateTime.Now.ToString("yyyy-MM-dd") + " 23:59:59'";

                                if (int.Parse(dbHelperOra.ExecuteScalar(str).ToString()) > 500)
                                {
                                    phoneportisallowTimeErr = 1;
                                    return new { result = false, JsonProtocolErr = "", Message = phonePort1 };
                                }
                                else
                                {
                                    if (phoneEtity.PhonePortIsAllow(
                                                                       GlobalView.GetSystemGuid(),
                                                                       phonePort2.ToString(),
                                                                       ref phonePort1,
                                                                       userMobile
                                                                       ) == false)
                                    {
                                        phoneportisallowTimeErr = 1;
                                        return new { result = false, JsonProtocolErr = "", Message = phonePort1 };
                                    }
                                    phoneportisallowTimeErr = 0;
                                }
                            }

                            iErr = 7;

                            string soundRecord = "true";
                            if (GlobalView.GetCloseSoundRecordFlagParam() == "1")
                            {
                                soundRecord = "false";
                            }

                            iErr = 8;
                            string eName = "";

                            // For line "1111", eName carries GetPhoneNumberParam. A blank or "0"
                            // setting means the service is not enabled. Other requests in this
                            // branch send an empty eName.
                            if (strLine == "1111")
                            {
                                eName = GlobalView.GetPhoneNumberParam();

                                if (eName.Trim() == "" || eName.Trim() == "0")
                                {
                                    return new { result = false, JsonProtocolErr = "", Message = "未开通，请联系供应商，获取支持" };
                                }
                            }


                            // Dialed through Call0971 with the same argument list as the other
                            // dial methods.
                            if (phoneEtity.Call0971(userMobile.Trim(), phone.Trim(), eName, ref phonePort1, user.UserID, cpn1, GlobalView.GetSystemGuid(), soundRecord, strIP) == true)
                            {
                                iErr = 9;
                                return new { result = true, JsonProtocolErr = "", Message = "自动拨号成功" };
                            }
                            else
                            {
                                iErr = 10;

                                // Token retry ladder as in the 028 branch, but it uses
                                // refreshaccess_token0971Temp twice and then
                                // restaccess_token0971Temp.
                                if (phonePort1.IndexOf("Invalid access_token") > 0)
                                {
                                    cpn1 = refreshaccess_token0971Temp();

                                    if (cpn1.Trim() == "")
                                    {
                                        return new { result = true, JsonProtocolErr = "", Message = "非开通手机电话功能，请联系供应商。" };
                                    }
                                    else
                                    {
                                        SelsaRio.Entity.Phone.VoiceMain phoneEtity1 = new SelsaRio.Entity.Phone.VoiceMain();

                                        // Retries here send the fixed number string as eName,
                                        // which replaces a "1111" number set earlier.
                                        if (phoneEtity1.Call0971(userMobile, phone, "+862800000000", ref phonePort1, user.UserID, cpn1, GlobalView.GetSystemGuid(), soundRecord, strIP) == true)
                                        {
                                            return new { result = true, JsonProtocolErr = "", Message = "自动拨号成功" };
                                        }
                                        else
                                        {
                                            if (phonePort1.IndexOf("Invalid access_token") > 0)
                                            {
                                                cpn1 = refreshaccess_token0971Temp();
                                                if (cpn1.Trim() == "")
                                                {
                                                    return new { result = true, JsonProtocolErr = "", Message = "非开通手机电话功能，请联系供应商。" };
                                                }
                                                else
                                                {
                                                    SelsaRio.Entity.Phone.VoiceMain phoneEtity2 = new SelsaRio.Entity.Phone.VoiceMain();
                                                    if (phoneEtity2.Call0971(userMobile, phone, "+862800000000", ref phonePort1, user.UserID, cpn1, GlobalView.GetSystemGuid(), soundRecord, strIP) == true)
                                                    {
                                                        return new { result = true, JsonProtocolErr = "", Message = "自动拨号成功" };
                                                    }
                                                    else
                                                    {
                                                        if (phonePort1.IndexOf("Invalid access_token") > 0)
                                                        {
                                                            // The final reset attempt; 出错4 marks its failure and
                                                            // 出错3 a non-token failure on the second retry.
                                                            cpn1 = restaccess_token0971Temp();
                                                            if (cpn1.Trim() == "")
                                                            {
                                                                return new { result = true, JsonProtocolErr = "", Message = "非开通手机电话功能，请联系供应商。" };
                                                            }
                                                            else
                                                            {
                                                                SelsaRio.Entity.Phone.VoiceMain phoneEtity3 = new SelsaRio.Entity.Phone.VoiceMain();
                                                                if (phoneEtity3.Call0971(userMobile, phone, "+862800000000", ref phonePort1, user.UserID, cpn1, GlobalView.GetSystemGuid(), soundRecord, strIP) == true)
                                                                {
                                                                    return new { result = true, JsonProtocolErr = "", Message = "自动拨号成功" };
                                                                }
                                                                else
                                                                {
                                                                    return new { result = false, JsonProtocolErr = "", Message = "出错4:" + phonePort1 };
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            return new { result = false, JsonProtocolErr = "", Message = "出错3:" + phonePort1 };
                                                        }
                                                    }


                                                }

                                            }
                                            else
                                            {
                                                return new { result = false, JsonProtocolErr = "", Message = "出错2:" + phonePort1 };
                                            }
                                        }
                                    }

                                }
                                else if (phonePort1.IndexOf("callee in blacklist") >= 0)
                                {
                                    // The blacklist replies map to the candidate and consultant
                                    // messages as in the other branches.
                                    phonePort1 = "人选号码在黑名单中";
                                }
                                else if (phonePort1.IndexOf("caller in blacklist") >= 0)
                                {
                                    phonePort1 = "顾问号码在黑名单中";
                                }
                                else
                                {
                                    // Other replies suggest calling again or dialing from the
                                    // handset directly.
                                    phonePort1 = "这个人选的号码不能打通，请再点一次呼叫或直接用手机打";
                                }



                                return new { result = false, JsonProtocolErr = "", Message = "出错1:" + phonePort1 };
                            }
                        }

                    }

                }
                // Default carrier branch for YinPhoneType "1", seat type 2 or noInLnTime. It is
                // not joined by else, but it is reached only when every earlier branch was
                // skipped, since each earlier branch returns on all its paths.
                if (GlobalView.GetYinPhoneTypeFlagParam(user.UserID) == "1"
                  || phonePortType == 2
                  || noInLnTime == true
                  )
                {
                    iErr = 3;

                    DateTime nowTime1 = DateTime.Now;
                    DateTime o100Time1 = new DateTime(2019, 10, 20);
                    TimeSpan date100Ts1 = o100Time1 - nowTime1;
                    // Same short-number rule with the 11-digit threshold.
                    if (phone.Trim().Length < 11 &&
                        phone.Trim().IndexOf("400") != 0 &&
                        phone.Trim().IndexOf("800") != 0
                        )
                    {
                        if (GlobalView.GetPhoneIDFlagParam() == "1")
                        {


                            if (TWebShareData.IsNum(phone.Trim()))
                            {
                                str = "select phoneother from zpresumeinfo where id=" + phone.Trim();
                                object mobile = dbHelperOra.ExecuteScalar(str);
                                if (!System.Convert.IsDBNull(mobile))
                                {
                                    if (mobile != null)
                                    {
                                        if (mobile != "")
                                        {
                                            if (mobile.ToString().Length >= 11)
                                            {
                                                phone = mobile.ToString();
                                            }
                                            else
                                            {
                                                return new { result = false, JsonProtocolErr = "", Message = "请输入正确手机号，如果是固定电话请加区号。" };
                                            }
                                        }
                                        else
                                        {
                                            return new { result = false, JsonProtocolErr = "", Message = "请输入正确手机号，如果是固定电话请加区号。" };
                                        }
                                    }
                                    else
                                    {
                                        return new { result = false, JsonProtocolErr = "", Message = "请输入正确手机号，如果是固定电话请加区号。" };
                                    }

                                }
                                else
                                {
                                    return new { result = false, JsonProtocolErr = "", Message = "请输入正确手机号，如果是固定电话请加区号。" };
                                }
                            }
                            else
                            {
                                return new { result = false, JsonProtocolErr = "", Message = "请输入正确手机号，如果是固定电话请加区号。" };
                            }

                        }
                        else
                        {
                            return new { result = false, JsonProtocolErr = "", Message = "请输入正确手机号，如果是固定电话请加区号。" };
                        }

                    }

                    iErr = 4;
                    // The user's mobile must pass both length rules before the seat is read.
                    string userMobile = GlobalUser.GetUserMobile(user.UserID).Trim();
                    if (userMobile.Trim().Length < 11)
                    {
                        return new { result = false, JsonProtocolErr = "", Message = "当前用户的手机号码有错误或在手机上填写的固定电话没加区号，请修改。" };
                    }

                    if (userMobile.Trim().Length > 11)
                    {
                        if (userMobile.Substring(0, 1) == "1")
                        {
                            return new { result = false, JsonProtocolErr = "", Message = "当前用户的手机号码有错误多输入一位，请修改。" };
                        }
                    }

                    string phonePort1 = "";
                    string cpn1 = "";

                    iErr = 5;
                    str = "select isnull(phoneport,'') from a01 where a0188=" + user.UserID.ToString();
                    // A PP seat is required. This branch has no SS route and no CallCheck
                    // web-service alternative.
                    object phonePort2 = dbHelperOra.ExecuteScalar(str);
                    if (System.Convert.IsDBNull(phonePort2)
                        || phonePort2 == null
                        || phonePort2.ToString().Trim() == ""
                        || phonePort2.ToString().Trim().IndexOf("PP") != 0
                        )
                    {
                        return new { result = false, JsonProtocolErr = "", Message = "这个帐号没有绑定座席,请联系系统管理员。" };
                    }
                    else
                    {
                        SelsaRio.Entity.Phone.VoiceMain phoneEtity = new SelsaRio.Entity.Phone.VoiceMain();

                        iErr = 6;

                        // The daily seat check follows the date-stamp scheme of the 028 branch
                        // exactly.
                        str = "select PhoneLastTiem from a01 where a0188=" + user.UserID.ToString();
                        object phoneLastTiem = dbHelperOra.ExecuteScalar(str);
                        if (!System.Convert.IsDBNull(phoneLastTiem) && phoneLastTiem != null && phoneLastTiem.ToString().Trim() != "")
                        {
                            if (phoneLastTiem.ToString().Trim() != DateTime.Now.ToString("yyyy-MM-dd"))
                            {
                                if (phoneEtity.PhonePortIsAllow(
                                                                    GlobalView.GetSystemGuid(),
                                                                    phonePort2.ToString(),
                                                                    ref phonePort1,
                                                                    userMobile
                                                                    ) == false)
                                {
                                    if (phonePort1 != "用户余额不足")
                                    {
                                        str = "update a01 set PhonePort='' where A0188=" + user.UserID.ToString();
                                        dbHelperOra.ExecuteNonQuery(str);
                                    }
                                    return new { result = false, JsonProtocolErr = "", Message = phonePort1 };
                                }

                                str = "update a01 set PhoneLastTiem='" + DateTime.Now.ToString("yyyy-MM-dd") + "'" +
                                      " where A0188=" + user.UserID.ToString();

                                dbHelperOra.ExecuteNonQuery(str);
                            }
                        }
                        else
                        {
                            if (phoneEtity.PhonePortIsAllow(
                                                                GlobalView.GetSystemGuid(),
                                                                phonePort2.ToString(),
                                                                ref phonePort1,
                                                                userMobile
                                                                ) == false)
                            {
                                if (phonePort1 != "用户余额不足")
                                {
                                    str = "update a01 set PhonePort='' where A0188=" + user.UserID.ToString();
                                    dbHelperOra.ExecuteNonQuery(str);
                                }
                                return new { result = false, JsonProtocolErr = "", Message = phonePort1 };
                            }

                            str = "update a01 set PhoneLastTiem='" + DateTime.Now.ToString("yyyy-MM-dd") + "'" +
                                  " where A0188=" + user.UserID.ToString();

                            if (!dbHelperOra.ExecuteNonQuery(str))
                            {
                                return new { result = false, JsonProtocolErr = "", Message = "座席无效！" };
                            }


                        }

                        // Volume rule with the 500-row limit and the phoneportisallowTimeErr
                        // field.
                        if (PhonePortIsAllowTime())
                        {
                            str = "select count(1) from huaweirecord where UserID=" + user.UserID.ToString() + " and InsertDate between '" + DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:01'" +
                                " and '" + DateTime.Now.ToString("yyyy-MM-dd") + " 23:59:59'";

                            if (int.Parse(dbHelperOra.ExecuteScalar(str).ToString()) > 500)
                            {
                                phoneportisallowTimeErr = 1;
                                return new { result = false, JsonProtocolErr = "", Message = phonePort1 };
                            }
                            else
                            {
                                if (phoneEtity.PhonePortIsAllow(
                                                                   GlobalView.GetSystemGuid(),
                                                                   phonePort2.ToString(),
                                                                   ref phonePort1,
                                                                   userMobile
                                                                   ) == false)
                                {
                                    phoneportisallowTimeErr = 1;
                                    return new { result = false, JsonProtocolErr = "", Message = phonePort1 };
                                }
                                phoneportisallowTimeErr = 0;
                            }
                        }

                        iErr = 7;

                        string soundRecord = "true";
                        if (GlobalView.GetCloseSoundRecordFlagParam() == "1")
                        {
                            soundRecord = "false";
                        }

                        iErr = 8;
                        string eName = "";
                        // The dial uses Call, the same method as the 028 branch.
                        if (phoneEtity.Call(userMobile.Trim(), phone.Trim(), eName, ref phonePort1, user.UserID, cpn1, GlobalView.GetSystemGuid(), soundRecord, strIP) == true)
                        {
                            iErr = 9;
                            return new { result = true, JsonProtocolErr = "", Message = "自动拨号成功" };
                        }
                        else
                        {
                            iErr = 10;

                            // Token retry ladder: two refreshaccess_token attempts and then
                            // restaccess_token, with 出错2 to 出错4 marking where it stopped.
                            if (phonePort1.IndexOf("Invalid access_token") > 0)
                            {
                                cpn1 = refreshaccess_token();

                                if (cpn1.Trim() == "")
                                {
                                    return new { result = true, JsonProtocolErr = "", Message = "非开通手机电话功能，请联系供应商。" };
                                }
                                else
                                {

                                    SelsaRio.Entity.Phone.VoiceMain phoneEtity1 = new SelsaRio.Entity.Phone.VoiceMain();
                                    // Each retry builds a new VoiceMain and passes the refreshed
                                    // token in cpn1.
                                    if (phoneEtity1.Call(userMobile, phone, "+862800000000", ref phonePort1, user.UserID, cpn1, GlobalView.GetSystemGuid(), soundRecord, strIP) == true)
                                    {
                                        return new { result = true, JsonProtocolErr = "", Message = "自动拨号成功" };
                                    }
                                    else
                                    {
                                        if (phonePort1.IndexOf("Invalid access_token") > 0)
                                        {
                                            cpn1 = refreshaccess_token();
                                            if (cpn1.Trim() == "")
                                            {
                                                return new { result = true, JsonProtocolErr = "", Message = "非开通手机电话功能，请联系供应商。" };
                                            }
                                            else
                                            {

                                                SelsaRio.Entity.Phone.VoiceMain phoneEtity2 = new SelsaRio.Entity.Phone.VoiceMain();
                                                if (phoneEtity2.Call(userMobile, phone, "+862800000000", ref phonePort1, user.UserID, cpn1, GlobalView.GetSystemGuid(), soundRecord, strIP) == true)
                                                {
                                                    return new { result = true, JsonProtocolErr = "", Message = "自动拨号成功" };
                                                }
                                                else
                                                {
                                                    if (phonePort1.IndexOf("Invalid access_token") > 0)
                                                    {
                                                        // The final attempt uses the reset token. Any
                                                        // failure there ends the ladder.
                                                        cpn1 = restaccess_token();
                                                        if (cpn1.Trim() == "")
                                                        {
                                                            return new { result = true, JsonProtocolErr = "", Message = "非开通手机电话功能，请联系供应商。" };
                                                        }
                                                        else
                                                        {
                                                            SelsaRio.Entity.Phone.VoiceMain phoneEtity3 = new SelsaRio.Entity.Phone.VoiceMain();
                                                            if (phoneEtity3.Call(userMobile, phone, "+862800000000", ref phonePort1, user.UserID, cpn1, GlobalView.GetSystemGuid(), soundRecord, strIP) == true)
                                                            {
                                                                return new { result = true, JsonProtocolErr = "", Message = "自动拨号成功" };
                                                            }
                                                            else
                                                            {
                                                                return new { result = false, JsonProtocolErr = "", Message = "出错4:" + phonePort1 };
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        return new { result = false, JsonProtocolErr = "", Message = "出错3:" + phonePort1 };
                                                    }
                                                }


                                            }

                                        }
                                        else
                                        {
                                            return new { result = false, JsonProtocolErr = "", Message = "出错2:" + phonePort1 };
                                        }
                                    }
                                }

                            }
                            else if (phonePort1.IndexOf("callee in blacklist") >= 0)
                            {
                                // The first match wins among the three blacklist texts. "callee in
                                // blacklist" and "is included in the blacklist" both point at the
                                // candidate.
                                phonePort1 = "人选号码在黑名单中";
                            }
                            else if (phonePort1.IndexOf("caller in blacklist") >= 0)
                            {
                                phonePort1 = "顾问号码在黑名单中";
                            }
                            else if (phonePort1.IndexOf("is included in the blacklist") >= 0)
                            {
                                phonePort1 = "人选号码在黑名单中";
                            }
                            else
                            {
                                // Unmatched replies ask the user to try again or dial from the
                                // handset.
                                phonePort1 = "这个人选的号码不能打通，请再点一次呼叫或直接用手机打";
                            }



                            // First-attempt failures carry the 出错1 prefix, like the other
                            // branches.
                            return new { result = false, JsonProtocolErr = "", Message = "出错1:" + phonePort1 };
                        }
                    }

                }


                // This point is reached only when no dial branch matched. The delete and insert
                // run as one batch, so KeyLastPhone ends up with a single row for the user holding
                // the last number and the server time.
                str = "delete from KeyLastPhone where A0188=" + user.UserID.ToString();
                // Single quotes in the number are doubled inside the SQL literal.
                str = str + " insert into KeyLastPhone (A0188,Phone,LDate) values (" + user.UserID.ToString() + ",'" + phone.Replace("'", "''") + "',getdate())";

                dbHelperOra.ExecuteNonQuery(str);

                #region 打通电话

                if (phone.Trim() == "")
                {
                    return new { result = false, JsonProtocolErr = "", Message = "呼叫的号码格式不对。" };
                }
                str = "select ParamValue from ySysParams where ParamName='CallCenterFlag'";
                dbHelperOra.ExecuteScalar(str);

                // ChannelID in the user's a01 row is sent as the JPush registration id. DBNull,
                // null or empty all return the message asking the user to log in to the app.
                str = "select isnull(ChannelID,'') ChannelID from a01 where A0188=" + user.UserID.ToString();
                object macAddress = dbHelperOra.ExecuteScalar(str);


                if (!System.Convert.IsDBNull(macAddress))
                {
                    if (macAddress != null)
                    {
                        if (macAddress.ToString() != "")
                        {
                            string sname = "";
                            string resumeID = "";
                            // Looks up the candidate whose A0118 equals the number. With several
                            // matches the last row read supplies resumeID and name, and with none
                            // both stay empty in the alert.
                            str = "select ID,isnull(A0101,'') A0101 from ZPResumeInfo where A0118='" + phone.Replace("'", "''") + "'";
                            SqlDataReader sqlDr = dbHelperOra.ExecuteReader(str);
                            while (sqlDr.Read())
                            {
                                resumeID = sqlDr["ID"].ToString();
                                sname = sqlDr["A0101"].ToString();
                            }
                            sqlDr.Close();
                            dbHelperOra.Close();

                            // The JPush push URL is passed through
                            // SelsaRio.Core.OutsideHttp.Resolve, and its result becomes the
                            // request address.
                            HttpWebRequest req2 = (HttpWebRequest)WebRequest.Create(SelsaRio.Core.OutsideHttp.Resolve("https://api.jpush.cn/v3/push"));
                            req2.Method = "POST";
                            req2.ContentType = "application/json";
                            // Basic authorization is built as Base64 of the UTF-8 "key:secret"
                            // pair.
                            req2.Headers.Add("Authorization", "Basic " + System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("YOUR_JPUSH_APP_KEY:YOUR_JPUSH_MASTER_SECRET")));
                            // The alert text is parsed by the app as
                            // "phone#<number>#1#<resumeID>#<name>" with '#' as separator. In the
                            // name, '#' is replaced by a full-width sign and the text is escaped
                            // for JSON.
                            string safeName = Newtonsoft.Json.JsonConvert.ToString(sname.Replace("#", "＃"));
                            // JsonConvert.ToString returns a quoted JSON literal, and dropping the
                            // first and last characters keeps only the escaped text. Example: the
                            // name A"B# becomes A"B＃, ToString gives "A\"B＃" with quotes, and
                            // A\"B＃ goes into the alert.
                            safeName = safeName.Substring(1, safeName.Length - 2);
                            // The body targets all platforms and the single registration id. The
                            // alert text follows the '#' format described above, and the Android
                            // extras, iOS sound, "+1" badge and iOS extras are fixed values.
                            string bodyStr = "{\"platform\":\"all\",\"audience\":{\"registration_id\":[\"" + macAddress.ToString() +
                                "\"]},\"notification\":{\"alert\":\"phone#" + phone + "#1#" + resumeID + "#" + safeName + "\",\"android\":" +
                                "{\"extras\":{\"android-key1\":\"android-value1\"}},\"ios\":" +
                                "{\"sound\":\"sound.caf\",\"badge\":\"+1\",\"extras\":" +
                                "{\"ios-key1\":\"ios-value1\"}}}}";//推送用户标识

                            byte[] data = Encoding.UTF8.GetBytes(bodyStr);

                            // ContentLength is the UTF-8 byte count, not the character count. A
                            // full-width ＃ in a name counts as 3 bytes.
                            req2.ContentLength = data.Length;
                            // The using block disposes the request stream after the body is
                            // written.
                            using (Stream reqStream2 = req2.GetRequestStream())
                            {
                                reqStream2.Write(data, 0, data.Length);
                                reqStream2.Close();
                            }

                            // GetResponse throws WebException for error status codes, which ends
                            // in the catch block with iErr 2. A successful reply is read to the
                            // end and discarded.
                            HttpWebResponse res2 = (HttpWebResponse)req2.GetResponse();
                            Stream myResponseStream = res2.GetResponseStream();
                            using (StreamReader reader = new StreamReader(myResponseStream, Encoding.UTF8))
                            {
                                reader.ReadToEnd();
                            }

                            // Success means the push request was accepted. The app then places the
                            // call from the alert text.
                            return new { result = true, JsonProtocolErr = "", Message = "自动拨号成功" };

                        }
                        else
                        {
                            // An empty ChannelID means no app registration is stored for the user.
                            return new { result = false, JsonProtocolErr = "", Message = "当前登陆的用户没有登陆App,请选择登陆App。" };
                        }
                    }
                    else
                    {
                        return new { result = false, JsonProtocolErr = "", Message = "当前登陆的用户没有登陆App,请选择登陆App。" };
                    }

                }
                else
                {
                    return new { result = false, JsonProtocolErr = "", Message = "当前登陆的用户没有登陆App,请选择登陆App。" };
                }
                #endregion
            }
            catch (Exception tx)
            {
                string errStr = "";
                // Adds a DNS hint when the exception text contains the localized could-not-resolve
                // wording 未能解析, which name-lookup failures raise.
                if (tx.Message.IndexOf("未能解析") >= 0)
                {
                    errStr = "请重启路由器或是服务器的DNS配置错误;";
                }
                // Example: an exception thrown during a carrier dial while iErr is 8 yields a
                // message containing "iErr:8;" followed by the generic auto-dial error text, with
                // the DNS hint in front when it applies.
                return new { result = false, JsonProtocolErr = "", Message = errStr + "iErr:" + iErr.ToString() + ";自动拨号错误,具体原因请联系品聘软件技术人员。" };
            }
        }


    }
}
