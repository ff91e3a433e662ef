/*
 * Reads and writes attendance rows in the KeyKQ table for the current user, building SQL text by
 * concatenation and running it through TDataAccess. GetAttenceList builds a select over KeyKQ
 * joined to A01 and B01, adds a user-scope clause and the WHERE text from GetQuickFilter, and runs
 * it into a DataView that the caller keeps by ref; it then cuts one page out of that view. The
 * four punch methods each read the database server's current time, then update today's KeyKQ row
 * for user.UserID or insert one, with WeekDayOfCN supplying KQWeek. Text values go into SQL
 * literals after their single quotes are doubled, inline or through QuoteLiteral.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Data;
using LsDataAccess;
using Newtonsoft.Json;
using SelsaRio.Entity;
using SelsaRio.Entity.OA;
using SelsaRio.Core;

namespace SelsaRio.Logic.OA
{
    public class AttenceLogic:BaseLogic
    {
       /// <summary>
       /// Writes the remark text onto one KeyKQ row chosen by data.id and always returns a success
       /// entity; the data argument is read dynamically, so a missing remark or id member fails
       /// only at run time.
       /// </summary>
       public BaseEntity<string, string> AddAttenceRemark(dynamic data)
       {
            TDataAccess td = new TDataAccess();

            string strSQL = "";

            // Doubling single quotes keeps the remark inside its SQL string literal; the id goes
            // through Convert.ToInt64, so a non-numeric id throws before any SQL is run.
            strSQL = "update keykq set remark='" + data.remark.ToString().Replace("'", "''") + "' where ID=" + Convert.ToInt64(data.id.ToString());

            td.ExecuteNonQuery(strSQL);

            return new SelsaRio.Entity.BaseEntity<string, string>{ status=true,data="",message="操作成功"};

       }

        /// <summary>
        /// 得到考勤列表
        /// </summary>
        /// <param name="query"></param>
        /// <param name="dv"></param>
        /// <returns></returns>
        public object GetAttenceList(AttenceQuery query, ref System.Data.DataView dv)
        {
            List<Attence> data = new List<Attence>();

            TDataAccess td = new TDataAccess();

            string strSQL = "";

            // Page 0 is treated as page 1, which also forces the query below to run again.
            if (query.page == 0) { query.page = 1; }

            #region page=1则初始化dataview

            //page==1 初始化dataview
            if (dv == null || query.page == 1)
            {
                // The select and its filters run only when no view is cached yet or page 1 is
                // asked for; for later pages the cached dv is reused as it is, so filter or
                // ordering changes take effect only when the caller asks for page 1 again.
                strSQL = "select isnull(keykq.IP,'') IP,keykq.id,keykq.A0188,keykq.KQDate,keykq.KQWeek,keykq.MorningBegin,KeyKQ.MorningEnd,KeyKQ.AfternoonBegin,keykq.AfternoonEnd,keykq.Remark,B01.Content,A01.A0148,isnull(KeyKQ.HaveTravel,'') HaveTravel,isnull(KeyKQ.HaveLeave,'') HaveLeave "
                    + "from keykq inner join a01 on keykq.a0188=a01.a0188 "
                    + "inner join b01 on b01.dept_code=a01.dept_code "
                    + "where a01.A0191='1' ";

                // When user.UserID is -99 this scope clause is left out; otherwise rows are kept
                // when they belong to the user or match the A01 filter text returned by
                // TWebUser.GetTableFilter.
                if (user.UserID != -99)
                {
                    strSQL += " and (KeyKq.A0188=" + user.UserID.ToString() + " or ("+TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ";
                }

                string strWhere = "";

                strWhere = GetQuickFilter(query);

                // The "1=1" fallback keeps the " and (...)" clause below valid SQL if the filter
                // text comes back empty.
                if (strWhere.Trim() == "") { strWhere = "1=1"; }

                strSQL = strSQL + " and (" + strWhere + ") ";
                
                //排序控制
                if (query.ordering != null && query.ordering == "-name")
                {
                    // Ordering keys compare exactly; any null or unknown value falls through to
                    // ascending KQDate.
                    strSQL += " order by KeyKQ.A0188 ";
                }
                else if (query.ordering != null && query.ordering == "-date")
                {
                    strSQL += " order by KeyKQ.KQDate desc";
                }
                else if (query.ordering != null && query.ordering == "date")
                {
                    strSQL += " order by KeyKQ.KQDate  ";
                }
                else if (query.ordering != null && query.ordering == "-arrival")
                {
                    strSQL += " order by KeyKQ.MorningBegin desc ";
                }
                else if (query.ordering != null && query.ordering == "arrival")
                {
                    strSQL += " order by KeyKQ.MorningBegin ";
                }
                else if (query.ordering != null && query.ordering == "-closing")
                {
                    strSQL += " order by KeyKQ.AfternoonEnd desc ";
                }
                else if (query.ordering != null && query.ordering == "closing")
                {
                    strSQL += " order by KeyKQ.AfternoonEnd ";
                }
                else
                {
                    strSQL += " order by KeyKQ.KQDate";
                }  

                // The whole matching result is loaded into memory, and its DefaultView goes back
                // to the caller through the ref parameter for reuse on later pages.
                dv = td.ExecuteWithQuery(strSQL).Tables[0].DefaultView;                   
                
            }

            #endregion

            #region 拿到总记录条数及页数

            // The total counts every row in the cached view, not just the page being returned.
            int iTotal = dv.Count;

            #endregion

            #region 显示一页数据

            //paginate_by==0 设置为10
            if (query.paginate_by == 0) { query.paginate_by = 10; }

            int fromLine = 0;
            int iCount = 0;
            int fromTo = 0;         

            // Rows are numbered from 1, so with page 2 and paginate_by 10, fromTo is 20 and
            // fromLine is 11, and rows 11 through 20 are taken.
            fromTo = query.page * query.paginate_by;
            fromLine = fromTo - query.paginate_by + 1;

            iCount = 0;
            // The loop counts rows from the start of the view and stops at the first row past
            // fromTo, so a page past the end yields an empty results list.
            foreach (System.Data.DataRowView item in dv)
            {
                iCount++;
                if (iCount >= fromLine)
                {
                    if (iCount > fromTo) { break; }
                    //获取考勤记录
                    data.Add(GlobalOA.GetKQByDataRowView(item));
                   
                }
            }
            #endregion

            // total_pages rounds up: 25 rows at 10 per page gives 2.5, which becomes 3; an empty
            // view gives 0.
            return new
            {
                current_page = query.page,
                total_count = iTotal,
                results = data,
                total_pages = int.Parse(Math.Ceiling(Convert.ToDouble(iTotal) / Convert.ToDouble(query.paginate_by)).ToString())
            };            
        }

	    
        //得到检索字符串
        private string GetQuickFilter(AttenceQuery query)
        {
            // Every clause added below starts with " and ", and the leading " and" is cut off at
            // the end, so the result can be wrapped in parentheses by GetAttenceList.
            string strWhere = "";


            //7日内打卡次数最多
            if (query.byfilter == -8888)
            {
                // Each negative byfilter code returns a complete clause at once and skips every
                // other filter below, including arrival, closing, name, team and user filters.
                return " (KeyKQ.A0188=" + user.UserID.ToString() + " and KeyKQ.KQDate between '"+QuoteLiteral(query.lastDate__gt)+"' and '"+QuoteLiteral(query.lastDate__lt)+"') ";
            }

            //7日内无故矿工人数最多            
            if (query.byfilter == -8887)
            {
                return " ( (KeyKQ.MorningBegin is null or KeyKQ.MorningBegin>'09:00' or KeyKQ.AfternoonEnd is null or KeyKQ.AfternoonEnd<'18:00'  ) and KeyKQ.KQDate between '" + QuoteLiteral(query.lastDate__gt) + "' and '" + QuoteLiteral(query.lastDate__lt) + "') ";
            }
            //7日内加班人数最多
            if (query.byfilter == -8886)
            {
                return " ( KeyKQ.AfternoonEnd>'18:00' and KeyKQ.KQDate between '" + QuoteLiteral(query.lastDate__gt) + "' and '" + QuoteLiteral(query.lastDate__lt) + "') ";
            }

            //今日打卡情况
            if (query.byfilter == -8885)
            {
                // This branch uses today's date from the web server clock as both bounds, unlike
                // the punch methods, which take the date from the database server.
                return " (KeyKQ.A0188 in (select A0188 from A01 where "+TWebUser.GetTableFilter("", "A01", user.UserID)+") or KeyKQ.A0188=" + user.UserID.ToString() + ") and KeyKQ.KQDate between '" + System.DateTime.Now.ToString("yyyy-MM-dd") + "' and '" + System.DateTime.Now.ToString("yyyy-MM-dd") + "'";
            }

            //判断传进来的开始日期和结束日期
            if (query.lastDate__gt != null && query.lastDate__lt!=null)
            {
                // Exactly one of these four branches runs, so the date clause is always present; a
                // missing bound is filled from today or from one month before the given end date.
                strWhere = strWhere + " and KeyKQ.KQDate between '" + QuoteLiteral(query.lastDate__gt) + "' and '" + QuoteLiteral(query.lastDate__lt) + "'";
            }
            else if (query.lastDate__gt != null && query.lastDate__lt == null)
            {
                strWhere = strWhere + " and KeyKQ.KQDate between '" + QuoteLiteral(query.lastDate__gt) + "' and '" + System.DateTime.Now.ToString("yyyy-MM-dd") + "'";
            }
            else if (query.lastDate__gt == null && query.lastDate__lt!=null)
            {
                // The end date is parsed with Convert.ToDateTime here, so text that cannot be
                // parsed as a date throws instead of being quoted.
                strWhere = strWhere + " and KeyKQ.KQDate between '" +Convert.ToDateTime(query.lastDate__lt).AddMonths(-1).ToString("yyyy-MM-dd") + "' and '" + QuoteLiteral(query.lastDate__lt) + "'";
            }
            //如果没传开始和结束日期，则设置为从当前日期到上个月当前日期
            else if (query.lastDate__gt==null && query.lastDate__lt==null)
            {
                strWhere = strWhere + " and KeyKQ.KQDate between '" + System.DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd") + "' and '" + System.DateTime.Now.ToString("yyyy-MM-dd") + "'";
            }
	
             
            //查询上班打卡时间
            if (query.arrivaltime != null)
            {
                if (query.arrivaltime == "normal")
                {
                    // Times are stored as zero-padded HH:mm text, so comparing them as strings
                    // against '09:00' and '18:00' orders them the same way as clock times; a null
                    // MorningBegin counts as late.
                    strWhere += " and KeyKQ.MorningBegin<='09:00'";
                }
                else if (query.arrivaltime == "late")
                {
                    strWhere += " and (KeyKQ.MorningBegin>'09:00' or KeyKQ.MorningBegin is null)";
                }
            }

            //查询下班打卡时间
            if (query.closingtime != null)
            {
                if (query.closingtime == "before")
                {
                    strWhere += " and (KeyKQ.AfternoonEnd<'18:00' or KeyKQ.AfternoonEnd is null)";
                }
                else if (query.closingtime == "normal")
                {
                    strWhere += " and KeyKQ.AfternoonEnd>='18:00'";
                }
            }

          
            // Both other_type and other_value must be non-empty; an other_type other than 姓名 or 日志
            // adds nothing.
            if ((query.other_type != "" && query.other_type != null) && (query.other_value != "" && query.other_value != null))
            {
                if (query.other_type == "姓名")
                {
                    // The value is trimmed and quote-doubled and then matched as a substring of
                    // A0101 through LIKE with % on both sides.
                    strWhere = strWhere + " and KeyKQ.A0188 in (select A0188 from A01 where A0101 like '%" + query.other_value.Trim().Replace("'", "''") + "%')";
                }
                else if (query.other_type == "日志")
                {
                    strWhere = strWhere + " and KeyKQ.Remark like '%" + query.other_value.Trim().Replace("'", "''") + "%'";
                }
            }

            //查询科室或中心
            //team_id=1010020601
            if (query.team_id != 0)
            {
                // The trailing % makes this a prefix match, so a team_id also selects every
                // Dept_Code that begins with its digits.
                strWhere = strWhere + " and KeyKQ.A0188 in (select A0188 from A01 where Dept_Code like '" + query.team_id + "%')";
            }

            //查询用户
            if (query.user_id != 0)
            {
                strWhere = strWhere + " and KeyKQ.A0188=" + query.user_id.ToString();
            }

            if (strWhere.Trim() != "")
            {
                // Cutting the first four characters removes " and" and leaves the leading space,
                // so " and KeyKQ.KQDate ..." becomes " KeyKQ.KQDate ...".
                strWhere = strWhere.Substring(4, strWhere.Length - 4);
            }

            return strWhere;
        }

        private static string QuoteLiteral(object value)
        {
            // Convert.ToString turns a null object into an empty string, so a missing date bound
            // becomes '' in the SQL rather than throwing; doubling single quotes keeps the value
            // inside its literal.
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// 到岗，添加考勤
        /// </summary>
        /// <param name="data"></param>
        public BaseEntity<string, string> AddArrival(dynamic data,string strIP)
        {
            // Records the morning arrival punch for user.UserID: an existing row for today with no
            // MorningBegin is filled in, a missing row is inserted, and a row that already has
            // MorningBegin is left as it is, so the first punch of the day is kept.
            TDataAccess myData = new TDataAccess();

            string strSQL = "";

            //获取当前系统时间
            strSQL = "select getdate() ";
                
            // The time comes from the database server's getdate(), so KQDate and the HH:mm punch
            // follow the database clock, not the web server clock.
            object dt= myData.ExecuteScalar(strSQL);

            strSQL = "  select count(*) from KeyKQ where A0188=" + user.UserID.ToString() + " and KQDate='" + Convert.ToDateTime(dt).ToString("yyyy-MM-dd") + "' and MorningBegin is null";

            if (int.Parse(myData.ExecuteScalar(strSQL).ToString()) > 0)
            {
                //更新考勤记录
                strSQL = "update KeyKQ set IP='"+(strIP ?? "").Replace("'", "''")+"',MorningBegin='" + Convert.ToDateTime(dt).ToString("HH:mm") + "' where A0188=" + user.UserID.ToString() + " and KQDate='" + Convert.ToDateTime(dt).ToString("yyyy-MM-dd") + "'";

                myData.ExecuteNonQuery(strSQL);
            }
            else
            {
                strSQL = "  select count(*) from KeyKQ where A0188=" + user.UserID.ToString() + " and KQDate='" + Convert.ToDateTime(dt).ToString("yyyy-MM-dd") + "'";

                // The row is inserted only when none exists for today; the insert selects from
                // A01, so a user with no A01 row gets no record while the method still reports
                // success.
                if (int.Parse(myData.ExecuteScalar(strSQL).ToString()) == 0)
                {
                    //获取系统星期几
                    string strWeek=WeekDayOfCN(Convert.ToDateTime(dt));

                    //添加考勤记录
                    strSQL = " insert into KeyKQ (A0188,KQDate,KQWeek,IP,MorningBegin) select A0188,'" + Convert.ToDateTime(dt).ToString("yyyy-MM-dd") + "','" + strWeek + "','" + (strIP ?? "").Replace("'", "''") + "','" + Convert.ToDateTime(dt).ToString("HH:mm") + "' from A01 where A0188 in (" + user.UserID + ")";

                    myData.ExecuteNonQuery(strSQL);
                }
            }
            return new SelsaRio.Entity.BaseEntity<string, string>{ status=true,data="",message=""};
        }

        /// <summary>
        /// 得到星期几
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public string WeekDayOfCN(DateTime dt)
        {
          
            //定义一个用来放中文简写星期的数组
            string[] cnArr = new string[7] { "日", "一", "二", "三", "四", "五", "六" };
            // DayOfWeek counts Sunday as 0, which matches the first entry of the array, so the
            // index always falls within its seven entries.
            return "星期" + cnArr[(int)dt.DayOfWeek];
        }

        /// <summary>
        /// 到岗，添加考勤
        /// </summary>
        /// <param name="data"></param>
        public BaseEntity<string, string> AddArrival1(dynamic data, string strIP)
        {
            // Works like AddArrival but fills MorningEnd and MorningEndIP, keeping the first such
            // punch of the day.
            TDataAccess myData = new TDataAccess();

            string strSQL = "";

            //获取当前系统时间
            strSQL = "select getdate() ";

            object dt = myData.ExecuteScalar(strSQL);

            strSQL = "  select count(*) from KeyKQ where A0188=" + user.UserID.ToString() + " and KQDate='" + Convert.ToDateTime(dt).ToString("yyyy-MM-dd") + "' and MorningEnd is null";

            if (int.Parse(myData.ExecuteScalar(strSQL).ToString()) > 0)
            {
                //更新考勤记录
                strSQL = "update KeyKQ set MorningEndIP='" + (strIP ?? "").Replace("'", "''") + "',MorningEnd='" + Convert.ToDateTime(dt).ToString("HH:mm") + "' where A0188=" + user.UserID.ToString() + " and KQDate='" + Convert.ToDateTime(dt).ToString("yyyy-MM-dd") + "'";

                myData.ExecuteNonQuery(strSQL);
            }
            else
            {
                strSQL = "  select count(*) from KeyKQ where A0188=" + user.UserID.ToString() + " and KQDate='" + Convert.ToDateTime(dt).ToString("yyyy-MM-dd") + "'";

                if (int.Parse(myData.ExecuteScalar(strSQL).ToString()) == 0)
                {
                    //获取系统星期几
                    string strWeek = WeekDayOfCN(Convert.ToDateTime(dt));

                    //添加考勤记录
                    strSQL = " insert into KeyKQ (A0188,KQDate,KQWeek,MorningEndIP,MorningEnd) select A0188,'" + Convert.ToDateTime(dt).ToString("yyyy-MM-dd") + "','" + strWeek + "','" + (strIP ?? "").Replace("'", "''") + "','" + Convert.ToDateTime(dt).ToString("HH:mm") + "' from A01 where A0188 in (" + user.UserID + ")";

                    myData.ExecuteNonQuery(strSQL);
                }
            }
            return new SelsaRio.Entity.BaseEntity<string, string> { status=true,data="",message=""};

        }

        /// <summary>
        /// 收工，添加考勤
        /// </summary>
        /// <param name="data"></param>
        public BaseEntity<string, string> AddClosing1(dynamic data,string strIP)
        {
            // Works like AddArrival but fills AfternoonBegin and AfternoonBeginIP, keeping the
            // first such punch of the day.
            TDataAccess myData = new TDataAccess();

            string strSQL = "";

            //获取当前系统时间
            strSQL = "select getdate() ";

            object dt = myData.ExecuteScalar(strSQL);

            strSQL = "  select count(*) from KeyKQ where A0188=" + user.UserID.ToString() + " and KQDate='" + Convert.ToDateTime(dt).ToString("yyyy-MM-dd") + "' and AfternoonBegin is null";

            if (int.Parse(myData.ExecuteScalar(strSQL).ToString()) > 0)
            {
                //更新考勤记录
                strSQL = "update KeyKQ set AfternoonBeginIP='" + (strIP ?? "").Replace("'", "''") + "',AfternoonBegin='" + Convert.ToDateTime(dt).ToString("HH:mm") + "' where A0188=" + user.UserID.ToString() + " and KQDate='" + Convert.ToDateTime(dt).ToString("yyyy-MM-dd") + "'";

                myData.ExecuteNonQuery(strSQL);

            }
            else
            {
                strSQL = "  select count(*) from KeyKQ where A0188=" + user.UserID.ToString() + " and KQDate='" + Convert.ToDateTime(dt).ToString("yyyy-MM-dd") + "'";

                if (int.Parse(myData.ExecuteScalar(strSQL).ToString()) == 0)
                {
                    //获取系统星期几
                    string strWeek = WeekDayOfCN(Convert.ToDateTime(dt));

                    //添加考勤记录
                    strSQL = " insert into KeyKQ (A0188,KQDate,KQWeek,AfternoonBeginIP,AfternoonBegin) select A0188,'" + Convert.ToDateTime(dt).ToString("yyyy-MM-dd") + "','" + strWeek + "','" + (strIP ?? "").Replace("'", "''") + "','" + Convert.ToDateTime(dt).ToString("HH:mm") + "' from A01 where A0188 in (" + user.UserID + ")";

                    myData.ExecuteNonQuery(strSQL);
                }
            }
            return new SelsaRio.Entity.BaseEntity<string, string>{ status=true,data="",message=""};
        }

        /// <summary>
        /// 收工，添加考勤
        /// </summary>
        /// <param name="data"></param>
        public BaseEntity<string, string> AddClosing(dynamic data, string strIP)
        {
            // Records the closing punch; unlike the other punch methods it does not check for an
            // empty AfternoonEnd, so each call overwrites the time and IP and the last punch of
            // the day wins.
            TDataAccess myData = new TDataAccess();

            string strSQL = "";

            //获取当前系统时间
            strSQL = "select getdate() ";

            object dt = myData.ExecuteScalar(strSQL);

            strSQL = "  select count(*) from KeyKQ where A0188=" + user.UserID.ToString() + " and KQDate='" + Convert.ToDateTime(dt).ToString("yyyy-MM-dd") + "'";

            // Any existing row for today is updated, whatever its other columns hold; with no row,
            // a new one is inserted with only the closing fields and the weekday set.
            if (int.Parse(myData.ExecuteScalar(strSQL).ToString()) > 0)
            {
                //更新考勤记录
                strSQL = "update KeyKQ set AfternoonEnd='" + Convert.ToDateTime(dt).ToString("HH:mm") + "',AfternoonEndIP='" + (strIP ?? "").Replace("'", "''") + "' where A0188=" + user.UserID.ToString() + " and KQDate='" + Convert.ToDateTime(dt).ToString("yyyy-MM-dd") + "'";

                myData.ExecuteNonQuery(strSQL);

            }
            else
            {
                //获取系统星期几
                string strWeek = WeekDayOfCN(Convert.ToDateTime(dt));

                //添加考勤记录
                strSQL = " insert into KeyKQ (A0188,KQDate,KQWeek,AfternoonEndIP,AfternoonEnd) select A0188,'" + Convert.ToDateTime(dt).ToString("yyyy-MM-dd") + "','" + strWeek + "','" + (strIP ?? "").Replace("'", "''") + "','" + Convert.ToDateTime(dt).ToString("HH:mm") + "' from A01 where A0188 in (" + user.UserID + ")";

                myData.ExecuteNonQuery(strSQL);
            }

            // Success is returned whether or not a row was updated or inserted.
            return new SelsaRio.Entity.BaseEntity<string, string>{ status=true,data="",message=""};
        }
       
    }
}
