/*
 * Builds per-user remark statistics in the KeyCVRemarkTJ work table: one row per staff member
 * (A0188), stored under the caller's CreUser, with count columns filled from remark tables for a
 * date range. Each method first replaces the caller's rows with a staff list. It then runs a
 * series of UPDATE ... FROM statements that count remarks per LastUser within an inclusive
 * whole-day range. Resume remarks come from zpresumeinfo_r_n and project remarks from
 * keyproject_r_n, but all three methods delete and refill the same CreUser rows, so the last one
 * run replaces the others' output. A system parameter decides whether count columns follow the
 * KeyNoteCategory list (F1 to F20) or fixed type codes, and every exception is swallowed, leaving
 * whatever earlier statements already wrote.
 */
using System;
using System.Linq;
using System.Web;

using SelsaRio.Entity.Query;
using LsDataAccess;
using System.Data;
using SelsaRio.Core;

namespace SelsaRio.Logic
{
    public partial class ReportLogic : BaseLogic
    {
        #region 简历统计

        /// <summary>
        /// 简历备注统计
        /// </summary>
        private void CVRemarkTJ(ReportQuery query)
        {
            // The try wraps every step, and the catch is empty. A parse error or SQL error
            // therefore stops the remaining updates without any signal to the caller.
            try
            {
                // One data-access object runs every statement of this method in sequence.
                TDataAccess dataaccess = new TDataAccess();
                string sql="";
                // ISNULL turns a NULL parameter value into '0'. The check below also treats a null
                // or DBNull result as "0", which sends control to the permission-filtered branch.
                sql = "select isnull(paramvalue,'0') from ysysparams where paramname='RYWorkResultLookArea'";

                object isallseeclientflagob = dataaccess.ExecuteScalar(sql);
                if ((Convert.IsDBNull(isallseeclientflagob)) || (isallseeclientflagob==null))
                {
                    isallseeclientflagob = "0";
                }

                 // Removing only rows whose CreUser is the current user clears this user's
                 // previous results before the new staff list is added. The insert is appended to
                 // the same string, so both run in one call.
                 sql = "delete from KeyCVRemarkTJ where CreUser=" + user.UserID + "";

                 // A value of "1" counts every row with Deleted=0 and A0191='1'. Otherwise the
                 // list depends on the user's A01 view filter. If that filter contains "1=2" or "
                 // AND (1=0)" after its first character (IndexOf returns 0 for a match at the
                 // start) and the user is not -99, only the user's own row is inserted. Otherwise
                 // the user's own row is inserted plus every active row the filter admits, and,
                 // when the customer parameter is "1", the row must also pass the assignment
                 // clause.
                 if (isallseeclientflagob.ToString() == "1")
                 {
                     sql += " insert into KeyCVRemarkTJ (CreUser,A0188,Dept_Code) select " + user.UserID + ",A0188,Dept_Code from A01 where Deleted=0 and A0191='1'";
                 }
                 else
                 {
                     //生成员工信息表的视图过滤条件
                     string Filter = TWebUser.GetTableFilter("", "A01", user.UserID);

                     //如果用户ID是-99或者是组管理员 增加自己的信息列表
                     if ((Filter.IndexOf("1=2") > 0 || Filter.IndexOf(" AND (1=0)") > 0) && user.UserID != -99)
                     {
                         //如果权限过滤条件里面包含1=2的，则只统计自己
                         sql += " insert into KeyCVRemarkTJ (CreUser,A0188,Dept_Code) select " + user.UserID + ",A0188,Dept_Code from A01 where A0188=" + user.UserID + "";
                     }
                     //客户列表增加自己范围内的客户 增加了个人私有客户
                     else if (GlobalView.GetKeyStatisticsCustomrParam() == "1")
                     {
                         // Both extra clauses are ANDed with the active-staff condition, so a
                         // staff row must pass the assignment clause and the view filter. The
                         // user's own row is added through the OR regardless of either.
                         sql += " insert into KeyCVRemarkTJ (CreUser,A0188,Dept_Code) select " + user.UserID + ",A0188,Dept_Code from A01 where A0188=" + user.UserID + " or (Deleted=0 and A0191='1' and " + GlobalView.KeyStatisticsCustomrAssign(user.UserID) + " and " + Filter + ")";
                     }
                     else
                     {
                         // The own-row test and the filter sit in one SELECT joined by OR, so the
                         // user's row is inserted once even when the filter also admits it.
                         sql += " insert into KeyCVRemarkTJ (CreUser,A0188,Dept_Code) select " + user.UserID + ",A0188,Dept_Code from A01 where A0188=" + user.UserID + " or (Deleted=0 and A0191='1' and " + Filter + ")";
                     }
                 }
                 // Runs the delete and insert together. From here on the count updates only touch
                 // rows that exist, so staff not inserted here never get counts.
                 dataaccess.ExecuteNonQuery(sql);

                string start="";
                string end="";
                // Appending a time and reformatting makes the range cover whole days: start is
                // pinned to midnight and end to 23:59:59. BETWEEN then includes remarks made at
                // any time on both boundary days. query.start and query.end must hold a date
                // alone, since an existing time part plus the appended one may fail to convert.
                start = Convert.ToDateTime(query.start + " 00:00:00").ToString("yyyy-MM-dd 00:00:00");
                end= Convert.ToDateTime(query.end + " 23:59:59").ToString("yyyy-MM-dd 23:59:59");


                // When the parameter is "1", columns follow the remark categories whose module is
                // 1. Otherwise six fixed type codes fill F1 to F6.
                if (GlobalView.GetRemarkItemSelfFlagParam() == "1")
                {
                    //通过客户备注的业务类型来实现,将项目备注的备注类型对应备注分类id
                    sql="select ID from KeyNoteCategory where isnull(ModuleType,1)=1";


                    // Categories come in whatever order the query returns them, and that order
                    // alone decides which F column each category lands in.
                    System.Data.DataView DataViewOffice = dataaccess.ExecuteWithQuery(sql).Tables[0].DefaultView;
                    int fidnum = 0;
                    foreach (System.Data.DataRowView rowview in DataViewOffice)
                    {
                        // fidnum is the 1-based column index. The 21st and later categories hit
                        // the break, so this branch writes only F1 to F20.
                        fidnum++;

                        //防止出现报表字段不够的问题
                        if (fidnum > 20)
                        {
                            break;
                        }

                        // Remark rows store category types offset by 100. For example, if the
                        // third category row has ID 7, fid is 107 and column F3 receives the count
                        // of remarks whose type is 107. A non-numeric ID throws here, and the
                        // catch ends the method.
                        int fid = int.Parse(rowview["id"].ToString()) + 100;

                

                        // The derived table T1 counts matching remarks per LastUser. The join
                        // copies each count onto the row whose A0188 equals that LastUser, limited
                        // to this user's CreUser rows. Staff with no matching remarks are absent
                        // from T1, so their column is left untouched.
                        sql = "update KeyCVRemarkTJ set " + "F" + fidnum + "=T1.F1 from KeyCVRemarkTJ,"
                            + "( select count(*) F1,LastUser from zpresumeinfo_r_n where isnull(type,1)=" + fid + " and " +
                                " LastDate is not null and LastDate Between '" + start + "' and '" + end + "' group by LastUser) T1" +
                                " where KeyCVRemarkTJ.A0188=T1.LastUser and" +
                                " KeyCVRemarkTJ.CreUser=" + user.UserID + "";

                        dataaccess.ExecuteNonQuery(sql);
                    }

                }
                else 
                {

                //电话跟踪
                sql = "update KeyCVRemarkTJ set F1=T1.F1 from KeyCVRemarkTJ,"
                    + "( select count(*) F1,LastUser from zpresumeinfo_r_n where isnull(type,1)=1 and " +
                        " LastDate is not null and LastDate Between '" + start + "' and '" +end+ "' group by LastUser) T1"+
                        " where KeyCVRemarkTJ.A0188=T1.LastUser and"+
                        " KeyCVRemarkTJ.CreUser=" + user.UserID + "";

                // Fixed mode: F1 counts type 1, and because NULL is treated as 1 here, untyped
                // remarks also land in F1.
                dataaccess.ExecuteNonQuery(sql);




                // F2 to F6 repeat the same count for type codes 5, 6, 10, 15 and 99, in that
                // order, each code feeding exactly one column.
                sql = "update KeyCVRemarkTJ set F2=T1.F1 from KeyCVRemarkTJ,"
                    + "( select count(*) F1,LastUser from zpresumeinfo_r_n where isnull(type,1)=5 and " +
                        " LastDate is not null and LastDate Between '" + start + "' and '" + end + "' group by LastUser) T1" +
                        " where KeyCVRemarkTJ.A0188=T1.LastUser and" +
                        " KeyCVRemarkTJ.CreUser=" + user.UserID + "";

                dataaccess.ExecuteNonQuery(sql);



                sql = "update KeyCVRemarkTJ set F3=T1.F1 from KeyCVRemarkTJ,"
                    + "( select count(*) F1,LastUser from zpresumeinfo_r_n where isnull(type,1)=6 and " +
                        " LastDate is not null and LastDate Between '" + start + "' and '" + end + "' group by LastUser) T1" +
                        " where KeyCVRemarkTJ.A0188=T1.LastUser and" +
                        " KeyCVRemarkTJ.CreUser=" + user.UserID + "";

                dataaccess.ExecuteNonQuery(sql);



                sql = "update KeyCVRemarkTJ set F4=T1.F1 from KeyCVRemarkTJ,"
                    + "( select count(*) F1,LastUser from zpresumeinfo_r_n where isnull(type,1)=10 and " +
                        " LastDate is not null and LastDate Between '" + start + "' and '" + end + "' group by LastUser) T1" +
                        " where KeyCVRemarkTJ.A0188=T1.LastUser and" +
                        " KeyCVRemarkTJ.CreUser=" + user.UserID + "";

                dataaccess.ExecuteNonQuery(sql);



                sql = "update KeyCVRemarkTJ set F5=T1.F1 from KeyCVRemarkTJ,"
                    + "( select count(*) F1,LastUser from zpresumeinfo_r_n where isnull(type,1)=15 and " +
                        " LastDate is not null and LastDate Between '" + start + "' and '" + end + "' group by LastUser) T1" +
                        " where KeyCVRemarkTJ.A0188=T1.LastUser and" +
                        " KeyCVRemarkTJ.CreUser=" + user.UserID + "";

                dataaccess.ExecuteNonQuery(sql);


                sql = "update KeyCVRemarkTJ set F6=T1.F1 from KeyCVRemarkTJ,"
                    + "( select count(*) F1,LastUser from zpresumeinfo_r_n where isnull(type,1)=99 and " +
                        " LastDate is not null and LastDate Between '" + start + "' and '" + end + "' group by LastUser) T1" +
                        " where KeyCVRemarkTJ.A0188=T1.LastUser and" +
                        " KeyCVRemarkTJ.CreUser=" + user.UserID + "";

                // Last of the fixed-type counts. The three updates below run in both modes.
                dataaccess.ExecuteNonQuery(sql);

                }



                //统计65 系统修改备注
                sql = "update KeyCVRemarkTJ set F97=T1.F1 from KeyCVRemarkTJ,"
                    + "( select count(*) F1,LastUser from zpresumeinfo_r_n where isnull(type,0)=1 and " +
                        " LastDate is not null and LastDate Between '" + start + "' and '" + end + "' group by LastUser) T1" +
                        " where KeyCVRemarkTJ.A0188=T1.LastUser and" +
                        " KeyCVRemarkTJ.CreUser=" + user.UserID + "";

                // F97 tests type 1 like F1, but ISNULL defaults to 0 here. A remark with NULL type
                // is therefore counted in fixed-mode F1 but not in F97.
                dataaccess.ExecuteNonQuery(sql);

                //统计65 因推荐被邀请者备注
                sql = "update KeyCVRemarkTJ set F98=T1.F1 from KeyCVRemarkTJ,"
                    + "( select count(*) F1,LastUser from zpresumeinfo_r_n where isnull(BDFlag,0)=1 and " +
                        " LastDate is not null and LastDate Between '" + start + "' and '" + end + "' group by LastUser) T1" +
                        " where KeyCVRemarkTJ.A0188=T1.LastUser and" +
                        " KeyCVRemarkTJ.CreUser=" + user.UserID + "";

                // F98 counts remarks whose BDFlag is 1, whatever their type, so one remark can be
                // counted both here and in a type column.
                dataaccess.ExecuteNonQuery(sql);

                //统计66 APP信息认领备注
                sql = "update KeyCVRemarkTJ set F99=T1.F1 from KeyCVRemarkTJ,"
                    + "( select count(*) F1,LastUser from zpresumeinfo_r_n where isnull(RMFlag,0)=1 and " +
                        " LastDate is not null and LastDate Between '" + start + "' and '" + end + "' group by LastUser) T1" +
                        " where KeyCVRemarkTJ.A0188=T1.LastUser and" +
                        " KeyCVRemarkTJ.CreUser=" + user.UserID + "";

                // F99 counts remarks whose RMFlag is 1, independent of type and of BDFlag.
                dataaccess.ExecuteNonQuery(sql);
                
            }
            catch (Exception e)
            { 
            
            }
        }

        /// <summary>
        /// 简历备注统计(员工个人)
        /// </summary>
        private void CVRemarkTJOne(ReportQuery query)
        {
            // Same counting as CVRemarkTJ, but for one staff member whose ID and dates are carried
            // in query.table_type rather than query.start and query.end.
            try
            {
                TDataAccess dataaccess = new TDataAccess();
                string sql = "";
                string start = "";
                string end = "";
                string personId = "";
                // FormatStringGetParam fills the person ID and the two date strings through the
                // ref arguments. The dates are then widened to whole days exactly as in
                // CVRemarkTJ.
                FormatStringGetParam(query.table_type, ref personId, ref start, ref end);

                start = Convert.ToDateTime(start + " 00:00:00").ToString("yyyy-MM-dd 00:00:00");
                end = Convert.ToDateTime(end + " 23:59:59").ToString("yyyy-MM-dd 23:59:59");

                // TryParse leaves personA0188 at 0 when personId is not a number. The insert then
                // selects rows with A0188 = 0 instead of raising an error.
                int personA0188;
                int.TryParse(personId, out personA0188);

                 // No permission filter or system parameter is consulted here. The caller's rows
                 // are replaced by the A01 rows matching the requested ID, still stored under the
                 // caller's CreUser.
                 sql = "delete from KeyCVRemarkTJ where CreUser=" + user.UserID + "";
                 sql += " insert into KeyCVRemarkTJ (CreUser,A0188,Dept_Code) select " + user.UserID + ",A0188,Dept_Code from A01 where A0188=" + personA0188 + "";                
                 dataaccess.ExecuteNonQuery(sql);

                // From here the method mirrors CVRemarkTJ: category-driven F1 to F20 or fixed
                // types in F1 to F6, then F97 to F99. Because the work table now holds only the
                // requested person, the joins fill only that person's counts.
                if (GlobalView.GetRemarkItemSelfFlagParam() == "1")
                {
                    //通过客户备注的业务类型来实现,将项目备注的备注类型对应备注分类id
                    sql = "select ID from KeyNoteCategory where isnull(ModuleType,1)=1";


                    System.Data.DataView DataViewOffice = dataaccess.ExecuteWithQuery(sql).Tables[0].DefaultView;
                    int fidnum = 0;
                    foreach (System.Data.DataRowView rowview in DataViewOffice)
                    {
                        fidnum++;

                        //防止出现报表字段不够的问题
                        if (fidnum > 20)
                        {
                            break;
                        }

                        // Uses the same +100 offset as the team version. Category IDs and stored
                        // remark types must keep that relationship for both methods to count
                        // anything.
                        int fid = int.Parse(rowview["id"].ToString()) + 100;

                        sql = "update KeyCVRemarkTJ set " + "F" + fidnum + "=T1.F1 from KeyCVRemarkTJ,"
                            + "( select count(*) F1,LastUser from zpresumeinfo_r_n where isnull(type,1)=" + fid + " and " +
                                " LastDate is not null and LastDate Between '" + start + "' and '" + end + "' group by LastUser) T1" +
                                " where KeyCVRemarkTJ.A0188=T1.LastUser and" +
                                " KeyCVRemarkTJ.CreUser=" + user.UserID + "";

                        dataaccess.ExecuteNonQuery(sql);
                    }

                }
                else
                {
                    //电话跟踪
                    sql = "update KeyCVRemarkTJ set F1=T1.F1 from KeyCVRemarkTJ,"
                        + "( select count(*) F1,LastUser from zpresumeinfo_r_n where isnull(type,1)=1 and " +
                            " LastDate is not null and LastDate Between '" + start + "' and '" + end + "' group by LastUser) T1" +
                            " where KeyCVRemarkTJ.A0188=T1.LastUser and" +
                            " KeyCVRemarkTJ.CreUser=" + user.UserID + "";

                    // Fixed-mode F1: type 1 with NULL counted as 1, exactly as in the team report.
                    dataaccess.ExecuteNonQuery(sql);

                    // F2 to F6 use codes 5, 6, 10, 15 and 99 in the same column order as
                    // CVRemarkTJ, so the two reports line up column for column.
                    sql = "update KeyCVRemarkTJ set F2=T1.F1 from KeyCVRemarkTJ,"
                        + "( select count(*) F1,LastUser from zpresumeinfo_r_n where isnull(type,1)=5 and " +
                            " LastDate is not null and LastDate Between '" + start + "' and '" + end + "' group by LastUser) T1" +
                            " where KeyCVRemarkTJ.A0188=T1.LastUser and" +
                            " KeyCVRemarkTJ.CreUser=" + user.UserID + "";

                    dataaccess.ExecuteNonQuery(sql);



                    sql = "update KeyCVRemarkTJ set F3=T1.F1 from KeyCVRemarkTJ,"
                        + "( select count(*) F1,LastUser from zpresumeinfo_r_n where isnull(type,1)=6 and " +
                            " LastDate is not null and LastDate Between '" + start + "' and '" + end + "' group by LastUser) T1" +
                            " where KeyCVRemarkTJ.A0188=T1.LastUser and" +
                            " KeyCVRemarkTJ.CreUser=" + user.UserID + "";

                    dataaccess.ExecuteNonQuery(sql);



                    sql = "update KeyCVRemarkTJ set F4=T1.F1 from KeyCVRemarkTJ,"
                        + "( select count(*) F1,LastUser from zpresumeinfo_r_n where isnull(type,1)=10 and " +
                            " LastDate is not null and LastDate Between '" + start + "' and '" + end + "' group by LastUser) T1" +
                            " where KeyCVRemarkTJ.A0188=T1.LastUser and" +
                            " KeyCVRemarkTJ.CreUser=" + user.UserID + "";

                    dataaccess.ExecuteNonQuery(sql);



                    sql = "update KeyCVRemarkTJ set F5=T1.F1 from KeyCVRemarkTJ,"
                        + "( select count(*) F1,LastUser from zpresumeinfo_r_n where isnull(type,1)=15 and " +
                            " LastDate is not null and LastDate Between '" + start + "' and '" + end + "' group by LastUser) T1" +
                            " where KeyCVRemarkTJ.A0188=T1.LastUser and" +
                            " KeyCVRemarkTJ.CreUser=" + user.UserID + "";

                        dataaccess.ExecuteNonQuery(sql);


                    sql = "update KeyCVRemarkTJ set F6=T1.F1 from KeyCVRemarkTJ,"
                        + "( select count(*) F1,LastUser from zpresumeinfo_r_n where isnull(type,1)=99 and " +
                            " LastDate is not null and LastDate Between '" + start + "' and '" + end + "' group by LastUser) T1" +
                            " where KeyCVRemarkTJ.A0188=T1.LastUser and" +
                            " KeyCVRemarkTJ.CreUser=" + user.UserID + "";

                    dataaccess.ExecuteNonQuery(sql);

                }



                //统计66 系统修改备注
                sql = "update KeyCVRemarkTJ set F97=T1.F1 from KeyCVRemarkTJ,"
                    + "( select count(*) F1,LastUser from zpresumeinfo_r_n where isnull(type,0)=1 and " +
                        " LastDate is not null and LastDate Between '" + start + "' and '" + end + "' group by LastUser) T1" +
                        " where KeyCVRemarkTJ.A0188=T1.LastUser and" +
                        " KeyCVRemarkTJ.CreUser=" + user.UserID + "";

                // As in CVRemarkTJ, a NULL type counts toward fixed-mode F1 but not F97.
                dataaccess.ExecuteNonQuery(sql);

                //统计65 因推荐被邀请者备注
                sql = "update KeyCVRemarkTJ set F98=T1.F1 from KeyCVRemarkTJ,"
                    + "( select count(*) F1,LastUser from zpresumeinfo_r_n where isnull(BDFlag,0)=1 and " +
                        " LastDate is not null and LastDate Between '" + start + "' and '" + end + "' group by LastUser) T1" +
                        " where KeyCVRemarkTJ.A0188=T1.LastUser and" +
                        " KeyCVRemarkTJ.CreUser=" + user.UserID + "";

                // BDFlag remarks are counted regardless of type, so they may also appear in a type
                // column.
                dataaccess.ExecuteNonQuery(sql);

                //统计66 APP信息认领备注
                sql = "update KeyCVRemarkTJ set F99=T1.F1 from KeyCVRemarkTJ,"
                    + "( select count(*) F1,LastUser from zpresumeinfo_r_n where isnull(RMFlag,0)=1 and " +
                        " LastDate is not null and LastDate Between '" + start + "' and '" + end + "' group by LastUser) T1" +
                        " where KeyCVRemarkTJ.A0188=T1.LastUser and" +
                        " KeyCVRemarkTJ.CreUser=" + user.UserID + "";

                // After this, the caller's row set holds every count column the method writes;
                // nothing is returned.
                dataaccess.ExecuteNonQuery(sql);
            }
            catch (Exception e)
            {

            }
        }
        #endregion


        #region 项目统计


        /// <summary>
        /// 项目备注统计
        /// </summary>
        private void PRRemarkTJ(ReportQuery query)
        {
            // Project-remark version. It uses the same staff-population rules as CVRemarkTJ, but
            // counts come from keyproject_r_n, categories use module 3, and F97 to F99 are not
            // written.
            try
            {
                TDataAccess dataaccess = new TDataAccess();
                string sql="";
                // The same parameter that widens the resume report to all active staff also widens
                // this report.
                sql = "select isnull(paramvalue,'0') from ysysparams where paramname='RYWorkResultLookArea'";

                object isallseeclientflagob = dataaccess.ExecuteScalar(sql);
                if ((Convert.IsDBNull(isallseeclientflagob)) || (isallseeclientflagob==null))
                {
                    isallseeclientflagob = "0";
                }
                 // The project statistics share the KeyCVRemarkTJ rows with the resume methods.
                 // This delete therefore wipes any resume statistics the same user built earlier.
                 sql = "delete from KeyCVRemarkTJ where CreUser=" + user.UserID + "";

                 if (isallseeclientflagob.ToString() == "1")
                 {
                     sql += " insert into KeyCVRemarkTJ (CreUser,A0188,Dept_Code) select " + user.UserID + ",A0188,Dept_Code from A01 where Deleted=0 and A0191='1'";
                 }
                 else
                 {
                     //生成员工信息表的视图过滤条件
                     string Filter = TWebUser.GetTableFilter("", "A01", user.UserID);

                     //如果用户ID是-99或者是组管理员 增加自己的信息列表
                     if ((Filter.IndexOf("1=2") > 0 || Filter.IndexOf(" AND (1=0)") > 0) && user.UserID != -99)
                     {
                         //如果权限过滤条件里面包含1=2的，则只统计自己
                         sql += " insert into KeyCVRemarkTJ (CreUser,A0188,Dept_Code) select " + user.UserID + ",A0188,Dept_Code from A01 where A0188=" + user.UserID + "";
                     }
                     //客户列表增加自己范围内的客户 增加了个人私有客户
                     else if (GlobalView.GetKeyStatisticsCustomrParam() == "1")
                     {
                         sql += " insert into KeyCVRemarkTJ (CreUser,A0188,Dept_Code) select " + user.UserID + ",A0188,Dept_Code from A01 where A0188=" + user.UserID + " or (Deleted=0 and A0191='1' and " + GlobalView.KeyStatisticsCustomrAssign(user.UserID) + " and " + Filter + ")";
                     }
                     else
                     {
                         sql += " insert into KeyCVRemarkTJ (CreUser,A0188,Dept_Code) select " + user.UserID + ",A0188,Dept_Code from A01 where A0188=" + user.UserID + " or (Deleted=0 and A0191='1' and " + Filter + ")";
                     }
                 }
                 // The permission branches above match CVRemarkTJ line for line, so both reports
                 // produce the same staff list for the same user and parameters.
                 dataaccess.ExecuteNonQuery(sql);



                string start = "";
                string end = "";
                // Whole-day range, as in CVRemarkTJ: midnight of the start date to 23:59:59 of the
                // end date.
                start = Convert.ToDateTime(query.start + " 00:00:00").ToString("yyyy-MM-dd 00:00:00");
                end = Convert.ToDateTime(query.end + " 23:59:59").ToString("yyyy-MM-dd 23:59:59");

                // ModuleType 3 selects project categories. A category with NULL ModuleType is
                // treated as module 1, so it appears in the resume report and never here.
                if (GlobalView.GetRemarkItemSelfFlagParam() == "1")
                {
                    //通过客户备注的业务类型来实现,将项目备注的备注类型对应备注分类id
                    sql = "select ID from KeyNoteCategory where isnull(ModuleType,1)=3";


                    // As before, query order decides the column, and only the first 20 rows
                    // returned get one.
                    System.Data.DataView DataViewOffice = dataaccess.ExecuteWithQuery(sql).Tables[0].DefaultView;
                    int fidnum = 0;
                    foreach (System.Data.DataRowView rowview in DataViewOffice)
                    {
                        fidnum++;

                        //防止出现报表字段不够的问题
                        if (fidnum > 20)
                        {
                            break;
                        }

                        // Project remark types use the same +100 offset as resume remarks. For
                        // example, a category with ID 12 is matched against type 112.
                        int fid = int.Parse(rowview["id"].ToString()) + 100;

                        // Counts come from keyproject_r_n grouped by LastUser. Rows of this user's
                        // table without matching remarks keep their existing value.
                        sql = "update KeyCVRemarkTJ set " + "F" + fidnum + "=T1.F1 from KeyCVRemarkTJ,"
                            + "( select count(*) F1,LastUser from keyproject_r_n where isnull(type,1)=" + fid + " and " +
                                " LastDate is not null and LastDate Between '" + start + "' and '" + end + "' group by LastUser) T1" +
                                " where KeyCVRemarkTJ.A0188=T1.LastUser and" +
                                " KeyCVRemarkTJ.CreUser=" + user.UserID + "";

                        dataaccess.ExecuteNonQuery(sql);
                    }

                }
                else
                {
                    //电话跟踪
                    sql = "update KeyCVRemarkTJ set F1=T1.F1 from KeyCVRemarkTJ,"
                        + "( select count(*) F1,LastUser from keyproject_r_n where isnull(type,1)=1 and " +
                            " LastDate is not null and LastDate Between '" + start + "' and '" + end + "' group by LastUser) T1" +
                            " where KeyCVRemarkTJ.A0188=T1.LastUser and" +
                            " KeyCVRemarkTJ.CreUser=" + user.UserID + "";

                    // Fixed mode writes only F1 to F3. F1 counts type 1, with NULL counted as 1.
                    dataaccess.ExecuteNonQuery(sql);

                    //邮件跟踪
                    sql = "update KeyCVRemarkTJ set F2=T1.F1 from KeyCVRemarkTJ,"
                        + "( select count(*) F1,LastUser from keyproject_r_n where isnull(type,1)=3 and " +
                            " LastDate is not null and LastDate Between '" + start + "' and '" + end + "' group by LastUser) T1" +
                            " where KeyCVRemarkTJ.A0188=T1.LastUser and" +
                            " KeyCVRemarkTJ.CreUser=" + user.UserID + "";

                    // The column order differs from the codes: F2 counts type 3 and F3 counts type
                    // 2.
                    dataaccess.ExecuteNonQuery(sql);

                    //面谈沟通
                    sql = "update KeyCVRemarkTJ set F3=T1.F1 from KeyCVRemarkTJ,"
                        + "( select count(*) F1,LastUser from keyproject_r_n where isnull(type,1)=2 and " +
                            " LastDate is not null and LastDate Between '" + start + "' and '" + end + "' group by LastUser) T1" +
                            " where KeyCVRemarkTJ.A0188=T1.LastUser and" +
                            " KeyCVRemarkTJ.CreUser=" + user.UserID + "";

                    // No further columns are written, so F4 and higher are never set by this
                    // method.
                    dataaccess.ExecuteNonQuery(sql);




                }


            }
            catch (Exception e)
            {

            }
        }
        #endregion
    }
}
