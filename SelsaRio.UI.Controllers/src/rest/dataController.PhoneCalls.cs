/*
 * Exposes the data controller's JSON endpoints. Each action builds a new BasicLogic or PhoneLogic
 * object bound to the current user, passes the request values to it, and returns the result as
 * JSON with GET allowed. The fields action builds its list here instead of calling a logic class.
 * Four of the phone-call actions repeat one routine that works out a public IPv4 address for the
 * caller, using the forwarding header, the remote address or an external page. That address is
 * cached in Session["PhoneIP"], so only the first call in a session does this work and every later
 * call reuses the stored string.
 */
using System;
using System.Collections.Generic;
using System.Web.Mvc;
using SelsaRio.Core;

namespace SelsaRio.UI.Controllers.rest
{
    public partial class dataController : baseController
    {
        #region 数据操作
        /// <summary>
        /// 数据重新排序
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public JsonResult reorder(string data)
        {
            // JsonParser.FormatJson turns the raw request string into a dynamic object, and it is
            // passed on unchecked. Its shape is whatever BasicLogic.reorder reads from it.
            dynamic jsonObj = JsonParser.FormatJson(data);
            // The object initializer sets user before reorder runs, so the call works with the
            // current user's context.
            var result = new Logic.BasicLogic { user = GetCurrentUser() }.reorder(jsonObj);
            // ASP.NET MVC refuses to return a JSON result to a GET request unless
            // JsonRequestBehavior.AllowGet is passed, and every action in this class passes it.
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 设置消息信息
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public JsonResult setmsginfo(string data)
        {
            // Same pattern as reorder, except the logic object is created before the data is
            // parsed. SetMsgInfo receives the parsed dynamic object as it is.
            var basic = new Logic.BasicLogic() { user = GetCurrentUser() };
            dynamic jsonObj = JsonParser.FormatJson(data);
            dynamic result = basic.SetMsgInfo(jsonObj);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 修改新增简历及相应工作经历时检查全文是否有重复的简历或者工作经历
        /// </summary>
        /// <returns></returns>
        public JsonResult checkzpresumework()
        {
            // Takes nothing from the request. CheckZPResumeWorkFullText gets only the user set
            // here.
            dynamic result = new Logic.BasicLogic() { user = GetCurrentUser() }.CheckZPResumeWorkFullText();
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Passes no arguments and returns whatever BasicLogic.GetHardSpace produces for the
        /// current user.
        /// </summary>
        public JsonResult gethardspace()
        {
            dynamic result = new Logic.BasicLogic() { user = GetCurrentUser() }.GetHardSpace();
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Unlike gethardspace, this goes through PhoneLogic rather than BasicLogic.
        /// </summary>
        public JsonResult eliminatehardspace()
        {
            dynamic result = new Logic.PhoneLogic() { user = GetCurrentUser() }.EliminateHardSpace();
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Passes no arguments and returns the result of BasicLogic.CheckFullText for the current
        /// user.
        /// </summary>
        public JsonResult checkfulltext()
        {
            dynamic result = new Logic.BasicLogic() { user = GetCurrentUser() }.CheckFullText();
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        #endregion

        #region--扩展信息--
        /// <summary>
        /// 新增时的动态扩展列表（APP）
        /// </summary>
        /// <param name="table">表KEY（比如职位joborder，）</param>
        /// <returns></returns>
        public JsonResult fieldsapp(string table)
        {
            // Delegates to fields, so any change to that list applies to both the app route and
            // the normal route.
            return fields(table);
        }
        /// <summary>
        /// 增加或者修改界面的动态额外字段
        /// key string 映射关系 例如 （客户）EmployerContact_Comments
        /// value string 本身传老的value bool  默认true
        /// type string 类型 例如输入框"text" 或 时间框"datepicker" 或 下拉框"dropdown" 或 多行"multiline"
        /// text string 文字显示内容 例如客户表的Tel字段值 "client.Telephone Line(Main)"
        /// options List<KeyValue<int, string>> 下拉框时候 类型，把代码表翻译出来 例如 当选择生日的时候，下拉框选项 id 选项
        /// match   string
        /// table   string    那个表的字段
        /// order  int     显示顺序号 20表示职位表：joborder
        /// controltype string   未知
        /// rows    int    编辑框的大小
        /// <returns></returns>
        public JsonResult fields(string table)
        {
            // The list starts empty, so any table other than "joborder", including null, returns
            // an empty JSON array.
            List<dynamic> jsons = new List<dynamic>();
            // submatch stays null and fills the dynamic argument of every entry below.
            dynamic submatch = null;
            // The comparison is exact and case-sensitive, so "JobOrder" also returns the empty
            // list.
            if (table == "joborder")
            {
                // The five entries differ only in their third, fourth and tenth arguments (ext1 to
                // ext5, the label text, and 13 to 17). All other arguments are the same. The
                // verbatim literal @"""""" holds two quote characters, not an empty string.
                var json = new fl<string, bool, string, string, dynamic, string, string, int, string, int, string>("", false, "ext1", "职位基本情况", submatch, @"""""", "joborder", 1, "multiline", 13, "input-xxlarge");
                jsons.Add(json);
                json = new fl<string, bool, string, string, dynamic, string, string, int, string, int, string>("", false, "ext2", "职位亮点及优势", submatch, @"""""", "joborder", 1, "multiline", 14, "input-xxlarge");
                jsons.Add(json);
                json = new fl<string, bool, string, string, dynamic, string, string, int, string, int, string>("", false, "ext3", "面试流程及领导介绍", submatch, @"""""", "joborder", 1, "multiline", 15, "input-xxlarge");
                jsons.Add(json);
                json = new fl<string, bool, string, string, dynamic, string, string, int, string, int, string>("", false, "ext4", "薪资架构", submatch, @"""""", "joborder", 1, "multiline", 16, "input-xxlarge");
                jsons.Add(json);
                json = new fl<string, bool, string, string, dynamic, string, string, int, string, int, string>("", false, "ext5", "寻访方向", submatch, @"""""", "joborder", 1, "multiline", 17, "input-xxlarge");
                jsons.Add(json);
            }
            // Entries are serialized in the order they were added, ext1 through ext5.
            return Json(jsons, JsonRequestBehavior.AllowGet);
        }
        #endregion

        #region 全文查询(右上角搜索)
        /// <summary>
        /// Delegates to quick_search, so the app route gets the same search.
        /// </summary>
        public JsonResult quick_searchapp(string name)
        {
            return quick_search(name);
        }

        /// <summary>
        /// 查询顶部模块
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public JsonResult quick_search(string name)
        {
            // name goes to GetTotalSearch unchanged, with no trimming or null check here.
            dynamic result = new Logic.BasicLogic() { user = GetCurrentUser() }.GetTotalSearch(name);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 查询简历中的顶部模块
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public JsonResult quick_searchcv(string name, int rid)
        {
            // Passes the search text together with rid to GetTotalSearchCV.
            dynamic result = new Logic.BasicLogic() { user = GetCurrentUser() }.GetTotalSearchCV(name, rid);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 另一个接口，简历中offer模块
        /// </summary>
        /// <returns></returns>
        public JsonResult getofferassign(int id, int pid, int rid)
        {
            // The three ids go to GetOfferAssign in this order. They are non-nullable ints, so MVC
            // model binding fails if any one is missing from the request.
            dynamic result = new Logic.BasicLogic() { user = GetCurrentUser() }.GetOfferAssign(id, pid, rid);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 获取最近的电话
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public JsonResult getlastphone(string name)
        {
            // Passes name straight to GetLastPhone.
            dynamic result = new Logic.BasicLogic() { user = GetCurrentUser() }.GetLastPhone(name);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        #endregion

        #region 电话
        /// <summary>
        /// Reuses phoneCall, so the app route gets the same IP resolution and an empty line.
        /// </summary>
        public JsonResult phoneCallapp(string phone) {
            return phoneCall(phone);
        }

        public JsonResult phoneCallSet() {
            // Does no IP or session work. PhoneCallSet receives only the user.
            dynamic result = new Logic.PhoneLogic() { user = GetCurrentUser() }.PhoneCallSet();
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        public static bool IsIPAddress(string str1)
        {
            if (str1 == null || str1 == string.Empty || str1.Length < 7 || str1.Length > 15) return false;

            string regformat = @"^\d{1,3}[\.]\d{1,3}[\.]\d{1,3}[\.]\d{1,3}$";

            // A new Regex is built on every call.
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(regformat, System.Text.RegularExpressions.RegexOptions.IgnoreCase);

            return regex.IsMatch(str1);
        }

        /// <summary>
        /// Uses the same IP resolution as phoneCall, and also passes the chosen outgoing line to
        /// PhoneLogic.PhoneCall.
        /// </summary>
        public JsonResult phoneCallLine(string phone, string phoneline)
        {
            string ip = "";
            // When the session already holds an address, the whole lookup is skipped and the
            // cached string is used.
            if (Session["PhoneIP"] == null)
            {
                try {
                    // The header may hold one address or a list separated by commas.
                    ip = System.Web.HttpContext.Current.Request.ServerVariables["HTTP_X_FORWARDED_FOR"];//返回客户端请求服务器时声明的真实IP地址。如果客户端所提供的真实IP地址不是一个合法的地址，那么系统将把IP解释为“Unknown”。
                    if (!Convert.IsDBNull(ip) && ip != null && ip != "")
                    {
                        // A value with no dot cannot be an IPv4 address, so the header is dropped.
                        if (ip.IndexOf(".") == -1) ip = null;
                        else if (ip.IndexOf(",") != -1)
                        {
                            ip = ip.Replace(" ", "").Replace("\"", "");
                            string[] ips = ip.Split(",;".ToCharArray());
                            // ip is reset so that, if no candidate passes the loop, it stays null
                            // and the fallbacks below take over.
                            ip = null;
                            //弹出第一个正常的IP地址
                            for (int i = 0; i < ips.Length; i++)
                            {
                                if (IsIPAddress(ips[i]) && ips[i].Substring(0, 3) != "10." && ips[i].Substring(0, 7) != "192.168" && ips[i].Substring(0, 7) != "172.16.")
                                {
                                    ip = ips[i];
                                    break;
                                }
                            }
                        }
                        else if (!IsIPAddress(ip)) ip = null;
                    }
                    // Fallback order is REMOTE_ADDR first, then Request.UserHostAddress. Each is
                    // tried only while ip is still null or empty.
                    if (Convert.IsDBNull(ip) || ip == null || ip == "")
                    {
                        if (Convert.IsDBNull(ip) || ip == null || ip == "")
                            ip = System.Web.HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
                        if (Convert.IsDBNull(ip) || ip == null || ip == "")
                            ip = System.Web.HttpContext.Current.Request.UserHostAddress;
                    }
                    if (!Convert.IsDBNull(ip) && ip != null && ip != "")
                    {
                        // Loopback, or an address starting with "192.168" or "172.", is replaced
                        // by the address getExternalIp reports. This test matches any "172."
                        // prefix, which is wider than the header loop's "172.16.".
                        if (ip == "127.0.0.1" || ip.IndexOf("192.168") == 0 || ip.IndexOf("172.") == 0)
                        {
                            // getExternalIp can return "", and that case falls through to the
                            // fixed address below.
                            ip = getExternalIp();
                        }
                    }
                    // On every path through this try block the session ends up holding an address:
                    // the resolved one here, or the fixed one in the next branch.
                    if (!Convert.IsDBNull(ip) && ip != null && ip != "")
                        Session["PhoneIP"] = ip;
                    if (Convert.IsDBNull(ip) || ip == null || ip == "")
                    {
                        // Fixed address used when no lookup gave a value. Because it is cached,
                        // the session keeps it for all later calls.
                        ip = "203.0.113.10";
                        Session["PhoneIP"] = ip;
                    }
                }
                catch (Exception)
                {
                    // An exception thrown while reading the request lands here, and the fixed
                    // address is cached just as for an empty result.
                    ip = "203.0.113.10";
                    Session["PhoneIP"] = ip;
                }
            }
            else
            {
                // The cached value is reused, so a later change in the client's address is not
                // picked up while the session lasts.
                ip = Session["PhoneIP"].ToString();
            }
            string line = "";
            // A null phoneline becomes "", so PhoneCall never receives null for the line.
            if (!Convert.IsDBNull(phoneline) && phoneline != null) { line = phoneline; }
            // The number, the resolved address and the line go to PhoneLogic.PhoneCall in that
            // order.
            dynamic result = new Logic.PhoneLogic() { user = GetCurrentUser() }.PhoneCall(phone, ip,line);
            return Json(result, JsonRequestBehavior.AllowGet);
        }


        /// <summary>
        /// Does no IP lookup. The number goes straight to PhoneCallDetails.
        /// </summary>
        public JsonResult phoneCallDetails(string phone)
        {
            dynamic result = new Logic.PhoneLogic() { user = GetCurrentUser() }.PhoneCallDetails(phone);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Runs the same address resolution and session caching as phoneCallLine, step for step.
        /// </summary>
        public JsonResult phoneCall(string phone) {
            string ip = "";
            if (Session["PhoneIP"] == null)
            {
                try
                {
                    ip = System.Web.HttpContext.Current.Request.ServerVariables["HTTP_X_FORWARDED_FOR"];//返回客户端请求服务器时声明的真实IP地址。如果客户端所提供的真实IP地址不是一个合法的地址，那么系统将把IP解释为“Unknown”。
                    if (!Convert.IsDBNull(ip) && ip != null && ip != "")
                    {
                        // A header value with no dot is dropped, as in phoneCallLine.
                        if (ip.IndexOf(".") == -1) ip = null;
                        else if (ip.IndexOf(",") != -1)
                        {
                            ip = ip.Replace(" ", "").Replace("\"", "");
                            string[] ips = ip.Split(",;".ToCharArray());
                            ip = null;
                            //弹出第一个正常的IP地址
                            for (int i = 0; i < ips.Length; i++)
                            {
                                // Same candidate filter as phoneCallLine: the first well-formed
                                // address without a 10., 192.168 or 172.16. prefix wins.
                                if (IsIPAddress(ips[i]) && ips[i].Substring(0, 3) != "10." && ips[i].Substring(0, 7) != "192.168" && ips[i].Substring(0, 7) != "172.16.")
                                {
                                    ip = ips[i];
                                    break;
                                }
                            }
                        }
                        else if (!IsIPAddress(ip)) ip = null;
                    }
                    if (Convert.IsDBNull(ip) || ip == null || ip == "")
                    {
                        if (Convert.IsDBNull(ip) || ip == null || ip == "")
                            ip = System.Web.HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
                        if (Convert.IsDBNull(ip) || ip == null || ip == "")
                            ip = System.Web.HttpContext.Current.Request.UserHostAddress;
                    }
                    if (!Convert.IsDBNull(ip) && ip != null && ip != "")
                    {
                        // Same local-address test, so getExternalIp is called only for loopback,
                        // 192.168 or 172. addresses.
                        if (ip == "127.0.0.1" || ip.IndexOf("192.168") == 0 || ip.IndexOf("172.") == 0)
                        {
                            ip = getExternalIp();
                        }
                    }
                    if (!Convert.IsDBNull(ip) && ip != null && ip != "")
                        Session["PhoneIP"] = ip;
                    if (Convert.IsDBNull(ip) || ip == null || ip == "")
                    {
                        ip =  "203.0.113.10";
                        Session["PhoneIP"] = ip;
                    }   
                }
                catch (Exception)
                {
                    ip = "203.0.113.10";
                    Session["PhoneIP"] = ip;
                }
            }
            else
            {
                ip = Session["PhoneIP"].ToString();
            }
            // Passes "" as the line, so PhoneCall gets the same call as phoneCallLine with no line
            // chosen.
            dynamic result = new Logic.PhoneLogic() { user = GetCurrentUser() }.PhoneCall(phone, ip,"");
            return Json(result, JsonRequestBehavior.AllowGet);
        }


        /// <summary>
        /// Repeats phoneCall's resolution and calls the same PhoneCall with an empty line.
        /// </summary>
        public JsonResult phoneCallOther(string phone)
        {
            string ip = "";
            if (Session["PhoneIP"] == null)
            {
                try
                {
                    ip = System.Web.HttpContext.Current.Request.ServerVariables["HTTP_X_FORWARDED_FOR"];//返回客户端请求服务器时声明的真实IP地址。如果客户端所提供的真实IP地址不是一个合法的地址，那么系统将把IP解释为“Unknown”。
                    if (!Convert.IsDBNull(ip) && ip != null && ip != "")
                    {
                        if (ip.IndexOf(".") == -1) ip = null;
                        else if (ip.IndexOf(",") != -1)
                        {
                            ip = ip.Replace(" ", "").Replace("\"", "");
                            string[] ips = ip.Split(",;".ToCharArray());
                            ip = null;
                            //弹出第一个正常的IP地址
                            for (int i = 0; i < ips.Length; i++)
                            {
                                // Same candidate filter as phoneCallLine and phoneCall.
                                if (IsIPAddress(ips[i]) && ips[i].Substring(0, 3) != "10." && ips[i].Substring(0, 7) != "192.168" && ips[i].Substring(0, 7) != "172.16.")
                                {
                                    ip = ips[i];
                                    break;
                                }
                            }
                        }
                        else if (!IsIPAddress(ip)) ip = null;
                    }
                    if (Convert.IsDBNull(ip) || ip == null || ip == "")
                    {
                        if (Convert.IsDBNull(ip) || ip == null || ip == "")
                            ip = System.Web.HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
                        if (Convert.IsDBNull(ip) || ip == null || ip == "")
                            ip = System.Web.HttpContext.Current.Request.UserHostAddress;
                    }
                    if (!Convert.IsDBNull(ip) && ip != null && ip != "")
                    {
                        if (ip == "127.0.0.1" || ip.IndexOf("192.168") == 0 || ip.IndexOf("172.") == 0)
                        {
                            ip = getExternalIp();
                        }
                    }
                    if (!Convert.IsDBNull(ip) && ip != null && ip != "")
                        Session["PhoneIP"] = ip;
                    if (Convert.IsDBNull(ip) || ip == null || ip == "")
                    {
                        ip = "203.0.113.10";
                        Session["PhoneIP"] = ip;
                    }
                }
                catch (Exception)
                {
                    ip = "203.0.113.10";
                    Session["PhoneIP"] = ip;
                }
            }
            else
            {
                ip = Session["PhoneIP"].ToString();
            }
            // Same call as phoneCall: number, address and an empty line.
            dynamic result = new Logic.PhoneLogic() { user = GetCurrentUser() }.PhoneCall(phone, ip,"");
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Asks external pages for this server's public address. It tries up to three ways in turn
        /// and returns "" when none works or anything throws.
        /// </summary>
        public static string getExternalIp()
        {
            try
            {
                System.Net.WebClient wd = new System.Net.WebClient();
                // On .NET Framework, Encoding.Default is the system ANSI code page, so the page
                // text is decoded with it.
                wd.Encoding = System.Text.Encoding.Default;
                // The URL is passed through OutsideHttp.Resolve before the download.
                string html = wd.DownloadString(SelsaRio.Core.OutsideHttp.Resolve("http://ip.chinaz.com/"));
                // Lazily captures the content of the first dd element with class fz24. [\s\S] lets
                // the capture span line breaks.
                string strReg2 = "<dd class=\"fz24\">([\\s\\S]+?)<\\/dd>";
                System.Text.RegularExpressions.Match match = System.Text.RegularExpressions.Regex.Match(html, strReg2, System.Text.RegularExpressions.RegexOptions.Singleline);
                if (match.Success && match.Groups.Count > 1)
                {
                    // The captured text is returned as it is, with no trimming or address check,
                    // and the caller caches it in the session.
                    html = match.Groups[1].Value;
                    return html;
                }
                else
                {
                    System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(@"\>[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\<");
                    System.Text.RegularExpressions.Match result = reg.Match(html);
                    System.Text.RegularExpressions.GroupCollection gc = result.Groups;
                    // Group 0 of a failed match has the value "", which is what the check below
                    // relies on.
                    string ip = gc[0].Value;
                    if (ip != "")
                    {
                        ip = ip.Replace(">", "").Replace("<", "");
                        return ip;
                    }
                    else {
                        // Third attempt: a second page is fetched with a new WebClient and
                        // searched with the same pattern.
                        wd = new System.Net.WebClient();
                        wd.Encoding = System.Text.Encoding.Default;
                        html = wd.DownloadString(SelsaRio.Core.OutsideHttp.Resolve("http://ip.chacha.cn/"));
                        reg = new System.Text.RegularExpressions.Regex(@"\>[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\<");
                        result = reg.Match(html);
                        gc = result.Groups;
                        ip = gc[0].Value;
                        if (ip != "")
                        {
                            ip = ip.Replace(">", "").Replace("<", "");
                            return ip;
                        }
                    }
                    // Reached only when the second page also has no match.
                    return "";
                }
            }
            catch (Exception)
            {
                // A download or parse exception gives "", which callers treat as no address found.
                return "";
            }
        }

        public JsonResult phoneCallMore(string phone)
        {
            // Does no IP lookup. The number goes straight to PhoneCallMore.
            dynamic result = new Logic.PhoneLogic() { user = GetCurrentUser() }.PhoneCallMore(phone);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        public JsonResult phoneCall1(string phone)
        {
            //采用新的接口
            string ip = "";
            // Same session-cached address resolution as phoneCall, feeding a different logic
            // method.
            if (Session["PhoneIP"] == null)
            {
                try
                {
                    ip = System.Web.HttpContext.Current.Request.ServerVariables["HTTP_X_FORWARDED_FOR"];//返回客户端请求服务器时声明的真实IP地址。如果客户端所提供的真实IP地址不是一个合法的地址，那么系统将把IP解释为“Unknown”。
                    if (!Convert.IsDBNull(ip) && ip != null && ip != "")
                    {
                        if (ip.IndexOf(".") == -1) ip = null;
                        else if (ip.IndexOf(",") != -1)
                        {
                            ip = ip.Replace(" ", "").Replace("\"", "");
                            string[] ips = ip.Split(",;".ToCharArray());
                            ip = null;
                            //弹出第一个正常的IP地址
                            for (int i = 0; i < ips.Length; i++)
                            {
                                // Same candidate filter as the other phone-call actions.
                                if (IsIPAddress(ips[i]) && ips[i].Substring(0, 3) != "10." && ips[i].Substring(0, 7) != "192.168" && ips[i].Substring(0, 7) != "172.16.")
                                {
                                    ip = ips[i];
                                    break;
                                }
                            }
                        }
                        else if (!IsIPAddress(ip)) ip = null;
                    }
                    if (Convert.IsDBNull(ip) || ip == null || ip == "")
                    {
                        if (Convert.IsDBNull(ip) || ip == null || ip == "")
                            ip = System.Web.HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
                        if (Convert.IsDBNull(ip) || ip == null || ip == "")
                            ip = System.Web.HttpContext.Current.Request.UserHostAddress;
                    }
                    if (!Convert.IsDBNull(ip) && ip != null && ip != "")
                    {
                        // Same local-address test, which replaces loopback and private prefixes
                        // with the external lookup result.
                        if (ip == "127.0.0.1" || ip.IndexOf("192.168") == 0 || ip.IndexOf("172.") == 0)
                        {
                            ip = getExternalIp();
                        }
                    }
                    if (!Convert.IsDBNull(ip) && ip != null && ip != "")
                        Session["PhoneIP"] = ip;
                    if (Convert.IsDBNull(ip) || ip == null || ip == "")
                    {
                        ip = "203.0.113.10";
                        Session["PhoneIP"] = ip;
                    }
                }
                catch (Exception)
                {
                    ip = "203.0.113.10";
                    Session["PhoneIP"] = ip;
                }
            }
            else
            {
                ip = Session["PhoneIP"].ToString();
            }
            // PhoneCall1 takes only the number and the address, with no line argument.
            dynamic result = new Logic.PhoneLogic() { user = GetCurrentUser() }.PhoneCall1(phone, ip);
            return Json(result, JsonRequestBehavior.AllowGet);
        }


        /// <summary>
        /// 获取手机通话费用
        /// </summary>
        /// <returns></returns>
        public JsonResult getmobilemoney()
        {
            // Takes no request input. GetMobileMoney receives only the user set here.
            dynamic result = new Logic.PhoneLogic() { user = GetCurrentUser() }.GetMobileMoney();
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        #endregion
    }
}
