/*
 * Rebuilds the current user's rows in the KeyCustomerTZ table with per-customer figures for the
 * period from query.start to query.end. ExeCustomerTJ first fills in missing LastUpdateDate
 * values. It then deletes and re-inserts this user's customer rows, filtered by the user's
 * customer assignment, and copies each customer's BDUser. Next it runs one UPDATE per statistic
 * column (F1 through F19, with F11 and F61–F6E among them). All statements are scoped by CreUser
 * equal to the current user's UserID, so rows belonging to other users are left alone. Statement
 * order matters: the rows must exist before any UPDATE can match them, and F7 is derived from F1
 * and F3, so it runs after both.
 */
using System;
using System.Linq;

namespace SelsaRio.Logic
{
    /// <summary>
    /// 报表的相关操作
    /// </summary>
    public partial class ReportLogic:BaseLogic
    {
        /// <summary>
        /// 冠军团队
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public object GetTeamTop(SelsaRio.Entity.Query.ReportQuery query)
        {
            SelsaRio.Logic.Report.ReportTop top = new SelsaRio.Logic.Report.ReportTop();
            return top;
        }
        /// <summary>
        /// 冠军专员
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public object GetCompanyTop(SelsaRio.Entity.Query.ReportQuery query)
        {
            SelsaRio.Logic.Report.ReportTop top = new SelsaRio.Logic.Report.ReportTop();
            return top;
        }
        #region 客户统计数据处理
         /// <summary>
        /// 客户统计数据处理，将数据统计到KeyCustomerTZ中
        /// </summary>
        /// <param name="query"></param>
        private void ExeCustomerTJ(SelsaRio.Entity.Query.ReportQuery query)
        {
            // Every statement below goes through this one data-access object, one ExecuteNonQuery
            // per SQL string, with no surrounding transaction in this method.
            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
            string strSql = "";
            // Runs over the whole KeyProject table, not only the current user's customers. It
            // copies PCreateTime into any null LastUpdateDate before the statistics are built.
            strSql = "update Keyproject set LastUpdateDate=PCreateTime where LastUpdateDate is null";
            da.ExecuteNonQuery(strSql);

            string g_beginday = "";
            string g_endday = "";

            // The bounds cover whole days, inclusive at both ends. A start value D becomes "D
            // 00:00:00" and an end value E becomes "E 23:59:59". Because the format string
            // hard-codes the time part, every BETWEEN below spans the full first and last day. If
            // the combined text cannot be parsed, Convert.ToDateTime throws a FormatException and
            // nothing after this point runs.
            g_beginday = System.Convert.ToDateTime(query.start+" 00:00:00").ToString("yyyy-MM-dd 00:00:00");
            g_endday = System.Convert.ToDateTime(query.end+" 23:59:59").ToString("yyyy-MM-dd 23:59:59");

            string assign = "";
            // A customerid of 0 selects every customer with project activity in the period; any
            // other value builds the table for that single customer.
            if (query.customerid==0)
            {
                // The delete and the insert are sent as one batch, so the user's old rows are
                // cleared before the new ones are added. A customer qualifies if one of its
                // projects was created in the period, or has a KeyProjectPRNote modified in the
                // period. DISTINCT keeps it to one row per customer, even when several of its
                // projects qualify.
                strSql = " delete from KeyCustomerTZ where CreUser=" + user.UserID.ToString()+" insert into KeyCustomerTZ (CreUser,CustomerID) "+
                    " select distinct "+user.UserID.ToString()+", PCustomer from KeyProject where ((ID in (select distinct PID from KeyProjectPRNote where ModifyDate between '" + g_beginday + "' and '" + g_endday + "')) or (PCreateTime between '" + g_beginday + "' and '" + g_endday + "')) ";
                // Keeps customers whose FolderID is not '-1' or whose CustomerType is set, and
                // drops CustomerType 4. A null CustomerType counts as 0, so such customers are
                // kept.
                string strSql2 = "select id from KeyCustomer where (isnull(FolderID,'')<>'-1' or CustomerType is not null) ";
                    strSql2 += " and (isnull(KeyCustomer.CustomerType,0)<>4) ";
                assign = "";
                // The assignment condition from GlobalCompany is pasted into the WHERE clause as
                // raw SQL. An empty or blank result is replaced with "1=1", which leaves the
                // customer set unrestricted.
                assign = GlobalCompany.GetCustomerAssign(user.UserID);
                if (assign.Trim() == "")
                {
                    assign = "1=1";
                }
                strSql2 = strSql2 + " and (" + assign + ") ";
                // The earlier WHERE ends in one parenthesised OR group, so this AND applies to
                // both the creation branch and the note branch.
                strSql = strSql + " and PCustomer in (" + strSql2 + ")";
                da.ExecuteNonQuery(strSql);
            }
            else
            {
                // Inserts the requested customer whether or not it had any activity in the period,
                // but only if it passes the same type and assignment filter. Otherwise the user's
                // table is left empty after the delete.
                strSql = " delete from KeyCustomerTZ where CreUser=" + user.UserID.ToString()+" insert into KeyCustomerTZ (CreUser,CustomerID) "+
                    " select "+user.UserID.ToString()+", ID from KeyCustomer where ID=" + query.customerid.ToString() + " ";
                string strSql2 = "select id from KeyCustomer where (isnull(FolderID,'')<>'-1' or CustomerType is not null) ";
                    strSql2 += " and (isnull(KeyCustomer.CustomerType,0)<>4) ";
                assign = "";
                assign = GlobalCompany.GetCustomerAssign(user.UserID);
                if (assign.Trim() == "")
                {
                    assign = "1=1";
                }
                strSql2 = strSql2 + " and (" + assign + ") ";
                strSql = strSql + " and ID in (" + strSql2 + ")";
                da.ExecuteNonQuery(strSql);
            }


            // Copies BDUser from KeyCustomer onto every row just inserted for this user.
            strSql = "update KeyCustomerTZ set BDUser=t2.BDUser from KeyCustomer t2 where t2.ID=KeyCustomerTZ.CustomerID and KeyCustomerTZ.CreUser=" + user.UserID.ToString();
            da.ExecuteNonQuery(strSql);


            //新建职位数
            strSql = " update KeyCustomerTZ set F1=T1.F1 from (select count(*) F1,PCustomer from KeyProject where PCreateTime between '" + g_beginday + "' and '" + g_endday + "' group by KeyProject.PCustomer) T1 "+
                "where T1.PCustomer=KeyCustomerTZ.CustomerID and CreUser="+user.UserID.ToString();
            // F1 counts the projects created in the period, per customer. Customers with no such
            // project are not matched by this UPDATE, so their F1 keeps whatever value the insert
            // left. The same holds for every later column.
            da.ExecuteNonQuery(strSql);

            // F11 sums PNumber over the same projects, with a null PNumber counted as 1. For
            // example, projects with PNumber 2, null and 5 give F11 = 8, while F1 = 3.
            strSql = " update KeyCustomerTZ set F11=T1.F1 from (select sum(cast(isnull(keyproject.PNumber,1) as int)) F1,PCustomer from KeyProject where PCreateTime between '" + g_beginday + "' and '" + g_endday + "' group by KeyProject.PCustomer) T1 " +
               "where T1.PCustomer=KeyCustomerTZ.CustomerID and CreUser=" + user.UserID.ToString();
            da.ExecuteNonQuery(strSql);

            //客户预览职位数
            strSql = " update KeyCustomerTZ set F2=T1.F1 from KeyCustomerTZ,(select count(*) F1,KeyProject.PCustomer from KeyPR_Recommend inner join KeyProject on KeyPR_Recommend.PID=KeyProject.ID " +
                " where KeyPR_Recommend.RDate is not null and KeyPR_Recommend.RDate between '" + g_beginday + "' and '" + g_endday + "' group by KeyProject.PCustomer) T1 " +
               "where T1.PCustomer=KeyCustomerTZ.CustomerID and CreUser=" + user.UserID.ToString();
            // F2 counts KeyPR_Recommend rows with an RDate in the period, attributed to the
            // customer of the recommended project.
            da.ExecuteNonQuery(strSql);

            //安排面谈数
            if (GlobalView.GetRYTJF14FlagParam() == "1")//考虑判断候选人状态
            {
                // F61 counts first-round ClientInterview notes with an interview date in the
                // period. A null active value counts as active. When the RYTJF14 flag is "1",
                // notes whose InterviewStatus is 'not present' are also excluded. The flag is read
                // again before each interview column.
                strSql = " update KeyCustomerTZ set F61=T1.F1 from KeyCustomerTZ,(select KeyProject.PCustomer,count(1) F1 from KeyProjectPRNote inner join KeyProject on KeyProjectPRNote.PID=KeyProject.ID where isnull(KeyProjectPRNote.type,'')='ClientInterview' and isnull(KeyProjectPRNote.Interviewround,0)=1 and isnull(KeyProjectPRNote.active,1)=1 and isnull(KeyProjectPRNote.InterviewStatus,'')<>'not present' and KeyProjectPRNote.Interviewdate between '" + g_beginday + "' and '" + g_endday + "' group by PCustomer) T1 "+
                    "where T1.PCustomer=KeyCustomerTZ.CustomerID and KeyCustomerTZ.CreUser=" + user.UserID.ToString();
                da.ExecuteNonQuery(strSql);
            }
            else
            {
                // Same first-round count as the flag branch above, but without the InterviewStatus
                // filter.
                strSql = " update KeyCustomerTZ set F61=T1.F1 from KeyCustomerTZ,(select KeyProject.PCustomer,count(1) F1 from KeyProjectPRNote inner join KeyProject on KeyProjectPRNote.PID=KeyProject.ID where isnull(KeyProjectPRNote.type,'')='ClientInterview' and isnull(KeyProjectPRNote.Interviewround,0)=1 and isnull(KeyProjectPRNote.active,1)=1 and KeyProjectPRNote.Interviewdate between '" + g_beginday + "' and '" + g_endday + "' group by PCustomer) T1 " +
                    "where T1.PCustomer=KeyCustomerTZ.CustomerID and KeyCustomerTZ.CreUser=" + user.UserID.ToString();
                da.ExecuteNonQuery(strSql);
            }
            if (GlobalView.GetRYTJF14FlagParam() == "1")//考虑判断候选人状态
            {
                // F62 is the second-round counterpart of F61, with the same flag-dependent
                // InterviewStatus filter.
                strSql = " update KeyCustomerTZ set F62=T1.F1 from KeyCustomerTZ,(select KeyProject.PCustomer,count(1) F1 from KeyProjectPRNote inner join KeyProject on KeyProjectPRNote.PID=KeyProject.ID where isnull(KeyProjectPRNote.type,'')='ClientInterview' and isnull(KeyProjectPRNote.Interviewround,0)=2 and isnull(KeyProjectPRNote.active,1)=1 and isnull(KeyProjectPRNote.InterviewStatus,'')<>'not present' and KeyProjectPRNote.Interviewdate between '" + g_beginday + "' and '" + g_endday + "' group by PCustomer) T1 " +
                    "where T1.PCustomer=KeyCustomerTZ.CustomerID and KeyCustomerTZ.CreUser=" + user.UserID.ToString();
                da.ExecuteNonQuery(strSql);
            }
            else
            {
                strSql = " update KeyCustomerTZ set F62=T1.F1 from KeyCustomerTZ,(select KeyProject.PCustomer,count(1) F1 from KeyProjectPRNote inner join KeyProject on KeyProjectPRNote.PID=KeyProject.ID where isnull(KeyProjectPRNote.type,'')='ClientInterview' and isnull(KeyProjectPRNote.Interviewround,0)=2 and isnull(KeyProjectPRNote.active,1)=1 and KeyProjectPRNote.Interviewdate between '" + g_beginday + "' and '" + g_endday + "' group by PCustomer) T1 " +
                   "where T1.PCustomer=KeyCustomerTZ.CustomerID and KeyCustomerTZ.CreUser=" + user.UserID.ToString();
                da.ExecuteNonQuery(strSql);
            }
            if (GlobalView.GetRYTJF14FlagParam() == "1")//考虑判断候选人状态
            {
                // F63 is the third-round counterpart, built the same way.
                strSql = " update KeyCustomerTZ set F63=T1.F1 from KeyCustomerTZ,(select KeyProject.PCustomer,count(1) F1 from KeyProjectPRNote inner join KeyProject on KeyProjectPRNote.PID=KeyProject.ID where isnull(KeyProjectPRNote.type,'')='ClientInterview' and isnull(KeyProjectPRNote.Interviewround,0)=3 and isnull(KeyProjectPRNote.active,1)=1 and isnull(KeyProjectPRNote.InterviewStatus,'')<>'not present' and KeyProjectPRNote.Interviewdate between '" + g_beginday + "' and '" + g_endday + "' group by PCustomer) T1 "+
                    "where T1.PCustomer=KeyCustomerTZ.CustomerID and KeyCustomerTZ.CreUser=" + user.UserID.ToString();
                da.ExecuteNonQuery(strSql);
            }
            else
            {
                strSql = " update KeyCustomerTZ set F63=T1.F1 from KeyCustomerTZ,(select KeyProject.PCustomer,count(1) F1 from KeyProjectPRNote inner join KeyProject on KeyProjectPRNote.PID=KeyProject.ID where isnull(KeyProjectPRNote.type,'')='ClientInterview' and isnull(KeyProjectPRNote.Interviewround,0)=3 and isnull(KeyProjectPRNote.active,1)=1 and KeyProjectPRNote.Interviewdate between '" + g_beginday + "' and '" + g_endday + "' group by PCustomer) T1 " +
                  "where T1.PCustomer=KeyCustomerTZ.CustomerID and KeyCustomerTZ.CreUser=" + user.UserID.ToString();
                da.ExecuteNonQuery(strSql);
            }

            //终面
            if (GlobalView.GetRYTJF14FlagParam() == "1")//考虑判断候选人状态
            {
                // F6E counts ClientInterview notes whose NoteStatus is 'Final', in any round. The
                // other filters are the same as for the round counts.
                strSql = " update KeyCustomerTZ set F6E=T1.F1 from KeyCustomerTZ,(select KeyProject.PCustomer,count(1) F1 from KeyProjectPRNote inner join KeyProject on KeyProjectPRNote.PID=KeyProject.ID where isnull(KeyProjectPRNote.type,'')='ClientInterview' and isnull(NoteStatus,'')='Final' and isnull(KeyProjectPRNote.active,1)=1 and isnull(KeyProjectPRNote.InterviewStatus,'')<>'not present' and KeyProjectPRNote.Interviewdate between '" + g_beginday + "' and '" + g_endday + "' group by PCustomer) T1 " +
                    "where T1.PCustomer=KeyCustomerTZ.CustomerID and KeyCustomerTZ.CreUser=" + user.UserID.ToString();
                da.ExecuteNonQuery(strSql);
            }
            else
            {
                strSql = " update KeyCustomerTZ set F6E=T1.F1 from KeyCustomerTZ,(select KeyProject.PCustomer,count(1) F1 from KeyProjectPRNote inner join KeyProject on KeyProjectPRNote.PID=KeyProject.ID where isnull(KeyProjectPRNote.type,'')='ClientInterview' and isnull(NoteStatus,'')='Final' and isnull(KeyProjectPRNote.active,1)=1 and KeyProjectPRNote.Interviewdate between '" + g_beginday + "' and '" + g_endday + "' group by PCustomer) T1 " +
                    "where T1.PCustomer=KeyCustomerTZ.CustomerID and KeyCustomerTZ.CreUser=" + user.UserID.ToString();
                da.ExecuteNonQuery(strSql);
            }
            if (GlobalView.GetRYTJF14FlagParam() == "1")//考虑判断候选人状态
            {
                // F6 counts all active ClientInterview notes in the period with no round or status
                // condition. Under the same flag setting, every note counted in F61, F62, F63 or
                // F6E is therefore also counted here.
                strSql = " update KeyCustomerTZ set F6=T1.F1 from KeyCustomerTZ,(select KeyProject.PCustomer,count(1) F1 from KeyProjectPRNote inner join KeyProject on KeyProjectPRNote.PID=KeyProject.ID where isnull(KeyProjectPRNote.type,'')='ClientInterview' and isnull(KeyProjectPRNote.active,1)=1 and isnull(KeyProjectPRNote.InterviewStatus,'')<>'not present' and KeyProjectPRNote.Interviewdate between '" + g_beginday + "' and '" + g_endday + "' group by PCustomer) T1 " +
                    "where T1.PCustomer=KeyCustomerTZ.CustomerID and KeyCustomerTZ.CreUser=" + user.UserID.ToString();
                da.ExecuteNonQuery(strSql);
            }
            else
            {
                strSql = " update KeyCustomerTZ set F6=T1.F1 from KeyCustomerTZ,(select KeyProject.PCustomer,count(1) F1 from KeyProjectPRNote inner join KeyProject on KeyProjectPRNote.PID=KeyProject.ID where isnull(KeyProjectPRNote.type,'')='ClientInterview' and isnull(KeyProjectPRNote.active,1)=1 and KeyProjectPRNote.Interviewdate between '" + g_beginday + "' and '" + g_endday + "' group by PCustomer) T1 " +
                    "where T1.PCustomer=KeyCustomerTZ.CustomerID and KeyCustomerTZ.CreUser=" + user.UserID.ToString();
                da.ExecuteNonQuery(strSql);
            }

            


            // F3 counts KeyProject_LY rows with an LYDate in the period and an LYStatus in the
            // listed set, grouped by the project's customer.
            strSql = " update KeyCustomerTZ set F3=T1.F1 from KeyCustomerTZ,(select count(*) F1,KeyProject.PCustomer from KeyProject_LY inner join KeyProject on KeyProject_LY.PID=KeyProject.ID " +
                "where KeyProject_LY.LYDate is not null and KeyProject_LY.LYDate between '" + g_beginday + "' and '" + g_endday + "'  "+
                " and KeyProject_LY.LYStatus in ('68','7','74','77','78','79') group by KeyProject.PCustomer) T1 " +
               "where T1.PCustomer=KeyCustomerTZ.CustomerID and CreUser=" + user.UserID.ToString();
            da.ExecuteNonQuery(strSql);

            // F8 filters on WorkDate2 instead of LYDate, and its status set is F3's set without
            // '68'.
            strSql = " update KeyCustomerTZ set F8=T1.F1 from KeyCustomerTZ,(select count(*) F1,KeyProject.PCustomer from KeyProject_LY inner join KeyProject on KeyProject_LY.PID=KeyProject.ID " +
                "where KeyProject_LY.WorkDate2 is not null and KeyProject_LY.WorkDate2 between '" + g_beginday + "' and '" + g_endday + "'  "+
                " and KeyProject_LY.LYStatus in ('7','74','77','78','79') group by KeyProject.PCustomer) T1 " +
               "where T1.PCustomer=KeyCustomerTZ.CustomerID and CreUser=" + user.UserID.ToString();
            da.ExecuteNonQuery(strSql);

            // F4 sums PayMoney from KeyCusHT_Pay, which carries CustomerID directly, so no project
            // join is needed. The date tested is lastdate, and a null PayMoney adds 0.
            strSql = " update KeyCustomerTZ set F4=T1.F1 from (select sum(cast(isnull(PayMoney,0) as float)) F1,CustomerID from KeyCusHT_Pay where PayStatus in ('04',"+
                "'10','22','32') and KeyCusHT_Pay.lastdate between '" + g_beginday + "' and '" + g_endday + "' group by KeyCusHT_Pay.CustomerID) T1 " +
               "where T1.CustomerID=KeyCustomerTZ.CustomerID and CreUser=" + user.UserID.ToString();
            da.ExecuteNonQuery(strSql);

            // F5 tests moneytime instead of lastdate, and drops '04' from F4's status set.
            strSql = " update KeyCustomerTZ set F5=T1.F1 from (select sum(cast(isnull(PayMoney,0) as float)) F1,CustomerID from KeyCusHT_Pay where PayStatus in ('10','22','32') and KeyCusHT_Pay.moneytime between '" + g_beginday + "' and '" + g_endday + "' group by KeyCusHT_Pay.CustomerID) T1 " +
               "where T1.CustomerID=KeyCustomerTZ.CustomerID and CreUser=" + user.UserID.ToString();
            da.ExecuteNonQuery(strSql);

            //成功率
            strSql = " update KeyCustomerTZ set F7=cast(F3 as float)/cast(F1 as float)*100 where CreUser=" + user.UserID.ToString();
            // Must run after F1 and F3 are filled. Both are cast to float so the result is not
            // truncated by integer division. For example, F3 = 3 and F1 = 12 give 0.25 × 100 = 25.
            // If either column is null, the result is null.
            da.ExecuteNonQuery(strSql);


            //暂停职位数
            if (GlobalView.GetCustomerTJF12FlagParam() == "1")
            {
                // When the CustomerTJF12 flag is "1", F12 counts every project with PStatus '0',
                // whatever its edit time. Otherwise it counts only those whose PEditTime falls in
                // the period.
                strSql = " update KeyCustomerTZ set F12=T1.F1 from (select count(*) F1,PCustomer from KeyProject where isnull(PStatus,'')='0' group by KeyProject.PCustomer) T1 " +
                 "where T1.PCustomer=KeyCustomerTZ.CustomerID and CreUser=" + user.UserID.ToString();
                da.ExecuteNonQuery(strSql);
            }
            else
            {
                strSql = " update KeyCustomerTZ set F12=T1.F1 from (select count(*) F1,PCustomer from KeyProject where isnull(PStatus,'')='0' and PEditTime is not null and PEditTime between '" + g_beginday + "' and '" + g_endday + "' group by KeyProject.PCustomer) T1 " +
                 "where T1.PCustomer=KeyCustomerTZ.CustomerID and CreUser=" + user.UserID.ToString();
                da.ExecuteNonQuery(strSql);
            }

            // F13, F14 and F15 count projects whose PStatus is '7', '6' and '9' respectively, with
            // a PEditTime in the period.
            strSql = " update KeyCustomerTZ set F13=T1.F1 from (select count(*) F1,PCustomer from KeyProject where isnull(PStatus,'')='7' and PEditTime is not null and PEditTime between '" + g_beginday + "' and '" + g_endday + "' group by KeyProject.PCustomer) T1 " +
                 "where T1.PCustomer=KeyCustomerTZ.CustomerID and CreUser=" + user.UserID.ToString();
            da.ExecuteNonQuery(strSql);

            strSql = " update KeyCustomerTZ set F14=T1.F1 from (select count(*) F1,PCustomer from KeyProject where isnull(PStatus,'')='6' and PEditTime is not null and PEditTime between '" + g_beginday + "' and '" + g_endday + "' group by KeyProject.PCustomer) T1 " +
                 "where T1.PCustomer=KeyCustomerTZ.CustomerID and CreUser=" + user.UserID.ToString();
            da.ExecuteNonQuery(strSql);

            strSql = " update KeyCustomerTZ set F15=T1.F1 from (select count(*) F1,PCustomer from KeyProject where isnull(PStatus,'')='9' and PEditTime is not null and PEditTime between '" + g_beginday + "' and '" + g_endday + "' group by KeyProject.PCustomer) T1 " +
                 "where T1.PCustomer=KeyCustomerTZ.CustomerID and CreUser=" + user.UserID.ToString();
            da.ExecuteNonQuery(strSql);

            // F16 counts active OfferSign notes with NoteStatus '87' that were modified in the
            // period.
            strSql = " update KeyCustomerTZ set F16=T1.F1 from KeyCustomerTZ,(select KeyProject.PCustomer,count(1) F1 from KeyProjectPRNote inner join KeyProject on KeyProjectPRNote.PID=KeyProject.ID where isnull(KeyProjectPRNote.type,'')='OfferSign' and isnull(KeyProjectPRNote.active,1)=1 and isnull(KeyProjectPRNote.NoteStatus,'')='87' and KeyProjectPRNote.ModifyDate between '" + g_beginday + "' and '" + g_endday + "' group by PCustomer) T1 " +
                    "where T1.PCustomer=KeyCustomerTZ.CustomerID and KeyCustomerTZ.CreUser=" + user.UserID.ToString();
            da.ExecuteNonQuery(strSql);

            // F17 is the same count as F16, for NoteStatus '75'.
            strSql = " update KeyCustomerTZ set F17=T1.F1 from KeyCustomerTZ,(select KeyProject.PCustomer,count(1) F1 from KeyProjectPRNote inner join KeyProject on KeyProjectPRNote.PID=KeyProject.ID where isnull(KeyProjectPRNote.type,'')='OfferSign' and isnull(KeyProjectPRNote.active,1)=1 and isnull(KeyProjectPRNote.NoteStatus,'')='75' and KeyProjectPRNote.ModifyDate between '" + g_beginday + "' and '" + g_endday + "' group by PCustomer) T1 " +
                    "where T1.PCustomer=KeyCustomerTZ.CustomerID and KeyCustomerTZ.CreUser=" + user.UserID.ToString();
            da.ExecuteNonQuery(strSql);

            // F18 sums projectmoney over the same KeyProject_LY rows that F3 counts, with a null
            // projectmoney adding 0.
            strSql = " update KeyCustomerTZ set F18=T1.F1 from KeyCustomerTZ,(select sum(isnull(projectmoney,0)) F1,KeyProject.PCustomer from KeyProject_LY inner join KeyProject on KeyProject_LY.PID=KeyProject.ID " +
                "where KeyProject_LY.LYDate is not null and KeyProject_LY.LYDate between '" + g_beginday + "' and '" + g_endday + "'  "+
              " and KeyProject_LY.LYStatus in ('68','7','74','77','78','79') group by KeyProject.PCustomer) T1 " +
              "where T1.PCustomer=KeyCustomerTZ.CustomerID and CreUser=" + user.UserID.ToString();
            da.ExecuteNonQuery(strSql);

            //职位结束数
            strSql = " update KeyCustomerTZ set F19=T1.F1 from (select count(*) F1,PCustomer from KeyProject where isnull(PStatus,'') in ('7','6','9') and PEditTime is not null and PEditTime between '" + g_beginday + "' and '" + g_endday + "' group by KeyProject.PCustomer) T1 " +
                 "where T1.PCustomer=KeyCustomerTZ.CustomerID and CreUser=" + user.UserID.ToString();
            // F19 counts projects in any of the statuses '7', '6' or '9' under the same PEditTime
            // filter. Each project has a single status, so F19 equals F13 + F14 + F15 whenever all
            // three were matched.
            da.ExecuteNonQuery(strSql);
        }
        #endregion
    }
}
