/*
 * Sends one text message to one or more numbers through the SMS gateway whose settings are the
 * first row of MSGLoginCenter. The recipients are normalised to a comma list and empty input is
 * rejected before any database read. The signature is then prefixed and every value is escaped
 * into a GET query string. The reply text decides success, and every failure comes back as a
 * result with status false.
 */
using System;
using System.Data;
using System.Text;
using SelsaRio.Core;
using SelsaRio.Entity;

namespace SelsaRio.Logic
{
    /// <summary>
    /// Sends an SMS through the gateway kept in MSGLoginCenter (BasicLogic.SetMsgInfo: URL, userid, account, pw,
    /// autograph), in the gateway's sms.aspx form: action=send&amp;userid&amp;account&amp;password&amp;mobile&amp;content.
    /// </summary>
    public class MessageLogic : BaseLogic
    {
        /// <summary>data.mobile (comma list or array) gets data.content, signed 【autograph】 when one is set.</summary>
        public BaseEntity<string, string> SendMessage(dynamic data)
        {
            string mobile = "";
            if (data.mobile is Newtonsoft.Json.Linq.JArray)
            {
                // Each element gets a trailing comma, which the Trim below removes, e.g.
                // ["138","139"] gives "138,139," and then "138,139".
                foreach (dynamic m in data.mobile) mobile += (string)m + ",";
            }
            else
            {
                mobile = Convert.ToString(data.mobile ?? "");
            }
            // Semicolons and full-width commas become commas, and leading or trailing commas and
            // spaces are dropped, e.g. "138;139，" gives "138,139".
            mobile = mobile.Replace(";", ",").Replace("，", ",").Trim(',', ' ');
            string content = Convert.ToString(data.content ?? "");
            // Content made only of whitespace counts as empty.
            if (mobile == "" || content.Trim() == "")
            {
                return new BaseEntity<string, string> { status = false, data = "", message = "手机号和内容不能为空" };
            }
            // The isnull defaults keep DBNull out of the ToString calls below; rows after the
            // first are ignored.
            DataView dv = ParamSql.Query("select isnull(URL,'') URL,isnull(userid,0) userid,isnull(account,'') account,isnull(pw,'') pw,isnull(autograph,'') autograph from MSGLoginCenter");
            if (dv.Count == 0 || dv[0]["URL"].ToString() == "")
            {
                return new BaseEntity<string, string> { status = false, data = "", message = "短信服务未配置" };
            }
            DataRowView gw = dv[0];
            if (gw["autograph"].ToString() != "") content = "【" + gw["autograph"] + "】" + content;
            // Each value is escaped with Uri.EscapeDataString, so the commas in mobile are sent as
            // %2C and the Chinese text as UTF-8 percent codes; the gateway URL itself is not
            // escaped.
            string url = gw["URL"] + "?action=send&userid=" + Uri.EscapeDataString(gw["userid"].ToString())
                + "&account=" + Uri.EscapeDataString(gw["account"].ToString()) + "&password=" + Uri.EscapeDataString(gw["pw"].ToString())
                + "&mobile=" + Uri.EscapeDataString(mobile) + "&content=" + Uri.EscapeDataString(content) + "&sendTime=&extno=";
            string reply;
            try
            {
                // A null reply becomes "" so the IndexOf check below cannot throw.
                reply = OutsideHttp.Send(url, null, Encoding.UTF8, "GET", null) ?? "";
            }
            catch (Exception ex)
            {
                // Transport errors do not propagate: the exception message becomes the failure
                // message.
                return new BaseEntity<string, string> { status = false, data = "", message = ex.Message };
            }
            // The gateway answers <returnstatus>Success</returnstatus> or Faild with a <message>.
            bool ok = reply.IndexOf("<returnstatus>Success", StringComparison.OrdinalIgnoreCase) >= 0;
            // The raw reply goes back in data for both outcomes.
            return new BaseEntity<string, string> { status = ok, data = reply, message = ok ? "发送成功" : "发送失败" };
        }
    }
}
