/*
 * Builds two short "top ten" lists for display and maps a configuration flag to a date column
 * name. GetListOther chooses a base SQL query by list type, appends row restrictions based on the
 * current user and several GlobalView flags, runs the query through TDataAccess, and turns each
 * row into an anonymous object of Item cells carrying display text and link targets. GetDataFilter
 * works on its own and reads only a GlobalView flag.
 */
using SelsaRio.Entity.Reoprt;
using LsDataAccess;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SelsaRio.Core;

namespace SelsaRio.Logic
{
    /// <summary>
    /// 报表业务类
    /// </summary>
    public partial class ReportLogic : BaseLogic
    {



        #region 报表查询
        /// <summary>
        /// 报表查询
        /// </summary>
        /// <param name="strType"></param>
        /// <returns></returns>
        public List<Object> GetListOther(string strType)
        {
            TDataAccess db = new TDataAccess();
            string strSQL = "";
            List<Object> tables = new List<object>();

            // Only "LYTable" and "Pay3" produce rows; any other strType falls through and returns
            // an empty list, not null.
            if (strType == "LYTable")
            {



                // When this flag is "1" and the user is not -99 but holds right "260170", the
                // method returns null instead of a list, so callers must handle null as well as
                // empty. User -99 never reaches the right check.
                if (SelsaRio.Logic.GlobalView.GetOfferReportFlagParam() == "1")///高级视角
                {
                  
                        if (user.UserID != -99)
                        {
                           
                            if (TWebUser.HaveRight("260170", user.UserID))
                            {
                              
                                return null;

                            }
                        }
                   

                }
                // The flag picks which LYStatus codes qualify; the set for "1" contains every code
                // of the other set plus more. Because isnull maps a null status to '', which
                // neither set contains, rows with no status are always excluded.
                if (GlobalView.GetLYTableFlagParam() == "1")
                {
                    strSQL = "select top 10 KeyProject_LY.LYStatus,KeyProject_LY.A0101,KeyProject_LY.ResumeID,KeyProject_LY.PID,KeyProject_LY.YearMoney,KeyProject_LY.CVSentA0188,KeyProject.PName from KeyProject_LY inner join KeyProject on KeyProject_LY.PID=KeyProject.ID  where isnull(LYStatus,'') in ('8','76','75','87','68','7','74','77','78','79','99') ";
                }
                else
                {
                    strSQL = "select top 10 KeyProject_LY.LYStatus,KeyProject_LY.A0101,KeyProject_LY.ResumeID,KeyProject_LY.PID,KeyProject_LY.YearMoney,KeyProject_LY.CVSentA0188,KeyProject.PName from KeyProject_LY inner join KeyProject on KeyProject_LY.PID=KeyProject.ID  where isnull(LYStatus,'') in ('68','7','74','77','78','79') ";
                }


                // Rows are narrowed only when the user is not -99 and the flag is "0"; otherwise
                // every row matching the status filter is eligible.
                if (user.UserID.ToString() != "-99" && GlobalView.GetLyPayRightFlagParam() == "0")//否有权限查看
                {
                    if (GlobalView.GetProjectTJRightFlagParam() == "0")//下级是否有查看权限
                    {
                        // Keeps rows whose LastUser is the current user or an A01 employee matched
                        // by the filter expression from TWebUser.GetTableFilter.
                        strSQL = strSQL + " and (keyproject_ly.LastUser=" + user.UserID.ToString() + " or  keyproject_ly.LastUser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ";
                    }
                    else
                    {
                        // Both branches accept rows from the user's project groups, rows last
                        // touched by the user, and projects the user created; flag "1" further
                        // limits the other creators by ANDing the KeyStatisticsCustomrAssign
                        // condition onto the A01 filter.
                        if (GlobalView.GetKeyStatisticsCustomrParam() == "1")
                        {
                            strSQL = strSQL + " and (KeyProject_LY.PID in (select ID from KeyProject where ID in ( select PID from KeyProjectGroup where A0188=" + user.UserID.ToString() + ") or keyproject_ly.LastUser=" + user.UserID.ToString() + " or PCreater=" + user.UserID.ToString() + " or PCreater in (select A0188 from A01 where " + GlobalView.KeyStatisticsCustomrAssign(user.UserID) + " and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")))";
                        }
                        else
                        {
                            strSQL = strSQL + " and (KeyProject_LY.PID in (select ID from KeyProject where ID in ( select PID from KeyProjectGroup where A0188=" + user.UserID.ToString() + ") or keyproject_ly.LastUser=" + user.UserID.ToString() + " or PCreater=" + user.UserID.ToString() + " or PCreater in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")))";
                        }
                    }
                }

            
                // ORDER BY is appended last so the filters above stay inside the WHERE clause;
                // with top 10 this yields the ten most recent LYDate rows, ties broken by the
                // higher ID.
                strSQL = strSQL + " order by keyproject_ly.LYDate desc,keyproject_ly.ID desc";
                DataView View = db.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
                foreach (DataRowView dr in View)
                {
                    // A failure while building one row drops only that row silently, so the list
                    // can hold fewer than ten entries.
                    try
                    {
                        // Each entry carries six cells numbered 1 to 6 with matching COLUMN names;
                        // links are built as fragments such as candidate#detail!id= followed by
                        // the ResumeID.
                        tables.Add(new
                        {
                            id = new Item { id = 1, column = "COLUMN1", text = GlobalView.GetProjectResumeStatusMCBYBMForLY(dr["LYStatus"].ToString()), url = "" },
                            column1 = new Item { id = 2, column = "COLUMN2", text = dr["A0101"].ToString(), url = "candidate#detail!id=" + dr["ResumeID"].ToString() },
                            column2 = new Item { id = 3, column = "COLUMN3", text = dr["PName"].ToString(), url = "job#detail!id=" + dr["PID"].ToString() },
                            column3 = new Item { id = 4, column = "COLUMN4", text = dr["YearMoney"].ToString(), url = "" },
                            column4 = new Item { id = 5, column = "COLUMN5", text = GlobalView.GetChineseA0101byA0188(dr["CVSentA0188"].ToString()), url = "" },
                            column5 = new Item { id = 6, column = "COLUMN6", text = GlobalView.GetUserDeptContentFirstStage(dr["CVSentA0188"].ToString()), url = "" }
                        });

                    }
                    catch (Exception ex)
                    {

                    }

                }



            }

            else if (strType == "Pay3")
            {
                // isnull turns a missing CustomerID into 0, so such rows still link to
                // company#detail!id=0.
                strSQL = "select top 10 MoneyRev,isnull(CustomerID,0) CustomerID,UpA0188 from KeyCusHT_Pay where  PayStatus in ('10','22','32') ";
                if (user.UserID.ToString() != "-99" && GlobalView.GetLyPayRightFlagParam() == "0")//否有权限查看
                {
                    strSQL = strSQL + " and (UpA0188=" + user.UserID.ToString() + " or UpA0188 in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ";
                }

                // Sorting by MoneyTime descending makes top 10 return the latest ten payments.
                strSQL = strSQL + " order by MoneyTime desc ";
                DataView View1 = db.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
                foreach (DataRowView dr in View1)
                {
                    try
                    {
                        string MoneyRev = "";

                        // MoneyRev stays empty for null, DBNull or empty values. Otherwise every
                        // ".00" is removed and "元" appended, e.g. "1500.00" becomes "1500元" while
                        // "1200.50" becomes "1200.50元".
                        if (!Convert.IsDBNull(dr["MoneyRev"]) && dr["MoneyRev"] != null && dr["MoneyRev"].ToString() != "")
                        {
                            MoneyRev = dr["MoneyRev"].ToString().Replace(".00", "") + "元";
                        }


                        tables.Add(new
                        {
                            id = new Item { id = 1, column = "COLUMN1", text = MoneyRev, url = "" },
                            column1 = new Item { id = 2, column = "COLUMN2", text = GlobalCompany.GetCNameByID(dr["CustomerID"].ToString()), url = "company#detail!id=" + dr["CustomerID"].ToString() },
                            column2 = new Item { id = 3, column = "COLUMN3", text = GlobalView.GetChineseA0101byA0188(dr["UpA0188"].ToString()), url = "" },
                            column3 = new Item { id = 4, column = "COLUMN4", text = GlobalView.GetUserDeptContentFirstStage(dr["UpA0188"].ToString()), url = "" }


                        });

                    }
                    catch (Exception ex)
                    {

                    }

                }
            }

            // May hold fewer than ten items, or none, when queries return little or rows fail.
            return tables;
        }

        /// <summary>
        /// Returns the column name for flag values "1" to "5"; any other value, including null,
        /// keeps "AllotDate". For example, "3" gives "PayStep2Date". The flag getter is re-read for
        /// each comparison.
        /// </summary>
        public string GetDataFilter()
        {
            string DateType = "AllotDate";
            if (GlobalView.GetAssignComputeDateFlagParam() == "1")
            {
                DateType = "OfferDate";
            }
            else if (GlobalView.GetAssignComputeDateFlagParam() == "2")
            {
                DateType = "WorkDate";
            }
            else if (GlobalView.GetAssignComputeDateFlagParam() == "3")
            {
                DateType = "PayStep2Date";
            }
            else if (GlobalView.GetAssignComputeDateFlagParam() == "4")
            {
                DateType = "onboardDate";
            }
            else if (GlobalView.GetAssignComputeDateFlagParam() == "5")
            {
                DateType = "PayStep3Date";
            }
            return DateType;
        }

        #endregion
    }
}
