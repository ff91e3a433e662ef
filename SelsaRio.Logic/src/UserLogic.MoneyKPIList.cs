/*
 * Runs several database operations for UserLogic, each building SQL text and executing it through
 * a new TDataAccess created per call. The methods do these things: set a candidate's password in
 * zpresumeinfo, page KeyEasemobUser rows using a caller-held DataView as a cache, and fetch an
 * OpenID from a web service and store it on the user's A01 row. Two methods work on yearly KPI
 * money rows in KeyKPIMoney1: one copies the prior year's figures onto a given year through a
 * temporary table, and one reads a year's rows limited by the logged-in user's data scope. The
 * methods share no state beyond the user member and the database tables.
 */
namespace SelsaRio.Logic
{
    using SelsaRio.Core;
    using SelsaRio.Entity;
    using SelsaRio.Entity.Basic;
    using SelsaRio.Entity.Query;
    using SelsaRio.UI.Model;
    using log4net;
    using LsDataAccess;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Transactions;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    public partial class UserLogic : BaseLogic
    {
        /// <summary>
        /// Returns null instead of an entity when the HR/self login flag parameter is "0".
        /// Otherwise it reports success, even when data.id is null and nothing was updated.
        /// </summary>
        public Entity.BaseEntity<bool, string> ChangeCandidatePasswordOpen(dynamic data)
        {
            if (GlobalView.GetHRAndSelfLoginFlagParam() == "0")
            {
                return null;
            }
            TDataAccess objTDataAccess = new TDataAccess();
            string SQL = "";
            if (data.id != null)
            {
                // Single quotes are doubled in both the new password and the id, so each value
                // stays inside its quoted SQL literal. The password is written exactly as given.
                SQL = "update zpresumeinfo set password='" + Convert.ToString((object)data.newpw).Replace("'", "''") + "' where id='" + data.id.ToString().Replace("'", "''") + "'";
                objTDataAccess.ExecuteNonQuery(SQL);
            }
            return new Entity.BaseEntity<bool, string>() { status = true, data = true };
        }
        /// <summary>
        /// dv acts as a cache owned by the caller: the query runs only when dv is null or page 1 is
        /// requested. Later pages slice the same view, so rows added since page 1 stay unseen until
        /// page 1 is requested again.
        /// </summary>
        public Entity.BaseList<Entity.Basic.Basic_Contact> ListEasemobUser(Entity.Query.UserQuery queryParams, ref DataView dv)
        {
            List<Entity.Basic.Basic_Contact> list = new List<Basic_Contact>();
            TDataAccess objTDataAccess = new TDataAccess();

            string SQL = "";

            //记录分页
            if (queryParams.page == 0)
            {
                queryParams.page = 1;
            }
            if (dv == null || queryParams.page == 1)
            {
                SQL = "select * from KeyEasemobUser where 1=1 ";
                string wheresqlwhole = "";
                // An empty or whitespace filter from GetEasemobFilter becomes 1=1, so the wrapping
                // parentheses never enclose nothing.
                wheresqlwhole = GetEasemobFilter(queryParams);
                if (wheresqlwhole.Trim() == "")
                {
                    wheresqlwhole = "1=1";
                }
                SQL = SQL + " and (" + wheresqlwhole + ") ";
                SQL += " order by id desc ";

                //数据结果集
                DataSet resultset = objTDataAccess.ExecuteWithQuery(SQL);

                // Only the first table of the result is used, and its DefaultView is handed back
                // to the caller through dv.
                DataView showdv = resultset.Tables[0].DefaultView;
                dv = showdv;
            }

            int count = dv.Count;
            if (queryParams.paginate_by == 0)
            {
                queryParams.paginate_by = 10;
            }
            int minrow = 0;
            int maxrow = 0;

            int introw = 0;
            // Rows are numbered from 1. With page 3 and paginate_by 10, maxrow is 30 and minrow is
            // 21, so rows 21 through 30 are kept and the loop stops at row 31.
            maxrow = queryParams.page * queryParams.paginate_by;
            minrow = maxrow - queryParams.paginate_by + 1;

            introw = 0;
            foreach (DataRowView rv in dv)
            {
                introw++;
                if (introw < minrow)
                {
                    continue;
                }
                if (introw > maxrow)
                {
                    break;
                }

                list.Add(GlobalUser.GetEasemobUserInfoByDataRowView(rv));

            }
            if (queryParams.paginate_by == 0)
            {
                queryParams.paginate_by = 10;
            }
            // pages is the row count divided by the page size, rounded up: 25 rows at 10 per page
            // gives 3, and an empty view gives 0.
            return new Entity.BaseList<Entity.Basic.Basic_Contact>()
            {
                count = dv.Count,
                current = queryParams.page,
                pages = int.Parse(Math.Ceiling(Convert.ToDouble(dv.Count) / Convert.ToDouble(queryParams.paginate_by)).ToString()),
                list = list
            };
        }

        /// <summary>
        /// Returns a bl of true only when the SystemGUID parameter is non-empty, the web service
        /// returns a non-blank OpenID and the A01 update succeeds. Every other path ends in false.
        /// </summary>
        public object GetOpenID()
        {
            TDataAccess objTDataAccess = new TDataAccess();

            string SQL = "";
            SQL = "select ParamValue from ysysparams where ParamName='SystemGUID'";
            object systemguid = objTDataAccess.ExecuteScalar(SQL);
            if (!Convert.IsDBNull(systemguid) && systemguid != null)
            {
                if (systemguid.ToString() != "")
                {
                    SelsaRio.Logic.WebReference.Service1 ws = new SelsaRio.Logic.WebReference.Service1();
                    string myopenid = ws.GetOpenID(systemguid.ToString(), user.UserID.ToString(), "1");
                    if (myopenid.Trim() != "")
                    {
                        // The OpenID is stored on the current user's A01 row, keyed by a0188 =
                        // user.UserID. Only after that update succeeds is the welcome message sent
                        // to the same OpenID.
                        SQL = "update A01 set WXOpenID='" + myopenid.Replace("'", "''") + "' where a0188=" + user.UserID.ToString();
                        if (objTDataAccess.ExecuteNonQuery(SQL))
                        {
                            WXLogic.SendMSGSelfWX(myopenid, "欢迎您");
                            return new bl<bool, string>(true, "");
                        }

                    }
                }

            }

            return new bl<bool, string>(false, "");


        }
        /// <summary>
        /// Copies the figures of year iYear - 1 onto the existing rows of iYear, matching rows by
        /// A0188. No row is created for an employee without an iYear row, and the method returns
        /// success whatever the statements did.
        /// </summary>
        public object CopyMoneyKPI(int iYear)
        {
            TDataAccess objTDataAccess = new TDataAccess();
            string SQL = "";
            int oldyear = iYear - 1;
            // The temp table is emptied first so that only the prior year's rows take part in the
            // join below. Rows left over from an earlier call would otherwise match the same A0188
            // as well.
            SQL = "delete from KeyKPIMoney1Temp";
            objTDataAccess.ExecuteNonQuery(SQL);

            SQL = "insert into KeyKPIMoney1Temp (A0188,YearID,Month1,Month2,Month3,Month4,Month5,Month6,Month7,";
            SQL = SQL + "Month8,Month9,Month10,Month11,Month12,Season1,Season2,Season3,Season4,YearTotal) ";
            SQL = SQL + "select A0188,YearID,Month1,Month2,Month3,Month4,Month5,Month6,Month7,";
            SQL = SQL + "Month8,Month9,Month10,Month11,Month12,Season1,Season2,Season3,Season4,YearTotal from KeyKPIMoney1 ";
            SQL = SQL + "where YearID=" + oldyear.ToString();
            objTDataAccess.ExecuteNonQuery(SQL);

            // Uses the UPDATE ... FROM form, joining on A0188. Rows of iYear whose A0188 is
            // missing from the temp table keep their current values.
            SQL = "update KeyKPIMoney1 set Month1=t2.Month1,Month2=t2.Month2,Month3=t2.Month3,Month4=t2.Month4,Month5=t2.Month5";
            SQL = SQL + ",Month6=t2.Month6,Month7=t2.Month7,Month8=t2.Month8,Month9=t2.Month9,Month10=t2.Month10,Month11=t2.Month11,Month12=t2.Month12";
            SQL = SQL + ",Season1=t2.Season1,Season2=t2.Season2,Season3=t2.Season3,Season4=t2.Season4,YearTotal=t2.YearTotal";
            SQL = SQL + " from KeyKPIMoney1Temp t2 where KeyKPIMoney1.yearid=" + iYear.ToString() + " and KeyKPIMoney1.A0188=t2.A0188";
            objTDataAccess.ExecuteNonQuery(SQL);
            return new bl<bool, string>(true, "操作成功");
        }
        /// <summary>
        /// Reads one year's KPI money rows joined to A01 and returns them, with strYear passed back
        /// unchanged, sorted by yeartotalvfloat descending.
        /// </summary>
        public object GetMoneyKPI(string strYear)
        {
            TDataAccess objTDataAccess = new TDataAccess();
            string SQL = "";
            SQL = "select KeyKPIMoney1.ID,KeyKPIMoney1.A0188,A01.A0101,A01.Dept_Code,isnull(Month1,'') Month1,isnull(Month2,'') Month2,isnull(Month3,'') Month3,isnull(Season1,'') Season1,";
            SQL = SQL + "isnull(Month4,'') Month4,isnull(Month5,'') Month5,isnull(Month6,'') Month6,isnull(Season2,'') Season2,";
            SQL = SQL + "isnull(Month7,'') Month7,isnull(Month8,'') Month8,isnull(Month9,'') Month9,isnull(Season3,'') Season3,";
            SQL = SQL + "isnull(Month10,'') Month10,isnull(Month11,'') Month11,isnull(Month12,'') Month12,isnull(Season4,'') Season4,";
            SQL = SQL + "isnull(YearTotal,'') YearTotal from KeyKPIMoney1 ";
            SQL = SQL + "inner join A01 on KeyKPIMoney1.A0188=A01.A0188 where YearID='" + (strYear ?? "").Replace("'", "''") + "'";
            string strWhereSQL = "";
            // When user.UserID is -99, neither branch adds a condition, so every row for the year
            // is returned. When the custom statistics parameter is "1", the
            // KeyStatisticsCustomrAssign condition also narrows the set of other employees shown.
            if (GlobalView.GetKeyStatisticsCustomrParam() == "1" && user.UserID != -99)
            {
                if (user.UserID != -99)
                {
                    strWhereSQL = TWebUser.GetTableFilter("", "A01", user.UserID);
                    // A filter containing 1=2 matches no A01 row, so the user sees only their own
                    // row. Otherwise they see their own row plus the rows of employees the A01
                    // filter admits.
                    if (strWhereSQL.IndexOf("1=2") > 0)
                    {
                        SQL = SQL + " and KeyKPIMoney1.A0188=" + user.UserID.ToString();
                    }
                    else
                    {
                        SQL = SQL + " and (KeyKPIMoney1.A0188=" + user.UserID.ToString() + " or (KeyKPIMoney1.A0188 in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + " and " + GlobalView.KeyStatisticsCustomrAssign(user.UserID) + " )) ) ";
                    }
                }
            }
            else
            {
                if (user.UserID != -99)
                {
                    strWhereSQL = TWebUser.GetTableFilter("", "A01", user.UserID);
                    if (strWhereSQL.IndexOf("1=2") > 0)
                    {
                        SQL = SQL + " and KeyKPIMoney1.A0188=" + user.UserID.ToString();
                    }
                    else
                    {
                        SQL = SQL + " and (KeyKPIMoney1.A0188=" + user.UserID.ToString() + " or (KeyKPIMoney1.A0188 in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ) ";
                    }
                }
            }
            
            SQL += " order by yeartotalvfloat desc";

            DataSet resultset = objTDataAccess.ExecuteWithQuery(SQL);
            DataView dv = resultset.Tables[0].DefaultView;

            List<Entity.Basic.kpimoneyitem> list = new List<kpimoneyitem>();

            // Each row is built inside a try block. Any value int.Parse cannot read, such as an
            // empty string that isnull may yield, throws, and the empty catch drops that whole row
            // without notice.
            foreach (DataRowView rv in dv)
            {
                try
                {
                    Entity.Basic.kpimoneyitem item = new Entity.Basic.kpimoneyitem();
                    item.id = int.Parse(rv["id"].ToString());
                    // This local user is a new joborder_users for the row's employee, not the
                    // logged-in user checked above. Its type is fixed to "Consultant" and its id
                    // to 0.
                    Entity.Basic.joborder_users user = new Entity.Basic.joborder_users();
                    Entity.Basic.joborder_users_user userque = new Entity.Basic.joborder_users_user();
                    userque.id = int.Parse(rv["A0188"].ToString());
                    // The employee's name and department name are looked up row by row through
                    // GlobalView calls, keyed by A0188 and Dept_Code.
                    userque.chineseName = GlobalView.GetChineseA0101byA0188(rv["A0188"].ToString());
                    user.user = userque;
                    user.type = "Consultant";
                    user.id = 0;

                    item.User = user;
                    item.deptcode = rv["Dept_Code"].ToString();
                    item.deptname = GlobalView.GetB01ContentByDeptCode(rv["Dept_Code"].ToString());

                    item.Month1 = int.Parse(rv["Month1"].ToString());
                    item.Month2 = int.Parse(rv["Month2"].ToString());
                    item.Month3 = int.Parse(rv["Month3"].ToString());
                    item.Month4 = int.Parse(rv["Month4"].ToString());
                    item.Month5 = int.Parse(rv["Month5"].ToString());
                    item.Month6 = int.Parse(rv["Month6"].ToString());
                    item.Month7 = int.Parse(rv["Month7"].ToString());
                    item.Month8 = int.Parse(rv["Month8"].ToString());
                    item.Month9 = int.Parse(rv["Month9"].ToString());
                    item.Month10 = int.Parse(rv["Month10"].ToString());
                    item.Month11 = int.Parse(rv["Month11"].ToString());
                    item.Month12 = int.Parse(rv["Month12"].ToString());
                    item.Season1 = int.Parse(rv["Season1"].ToString());
                    item.Season2 = int.Parse(rv["Season2"].ToString());
                    item.Season3 = int.Parse(rv["Season3"].ToString());
                    item.Season4 = int.Parse(rv["Season4"].ToString());
                    item.YearTotal = int.Parse(rv["YearTotal"].ToString());
                    list.Add(item);
                }
                catch (Exception)
                {
                }


            }
            // The returned object carries the parsed rows and the year string as received, even
            // when parsing dropped every row.
            Entity.Basic.kpimoneyitem_details kpimoneyitem_details = new Entity.Basic.kpimoneyitem_details()
            {
                details = list,
                year = strYear
            };
            return kpimoneyitem_details;
        }
    }
}
