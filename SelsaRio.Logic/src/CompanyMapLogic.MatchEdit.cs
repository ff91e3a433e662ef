/*
 * Applies one bulk edit to the keycustomer rows whose ids are in data.otherid. MatchEditClient
 * first checks the current user's right through TWebUser.HaveRight. It then builds a single UPDATE
 * statement, adding one comma-ended assignment for each optional payload field that is present:
 * type, city, tags, CreUser, industry and status. If at least one assignment was added, the last
 * comma is cut, a WHERE ID IN clause is attached and TDataAccess runs the statement.
 */
using SelsaRio.Core;
using SelsaRio.Entity;
using SelsaRio.UI.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Web;

namespace SelsaRio.Logic
{
    /// <summary>
    /// 客户列表样品逻辑
    /// </summary>
    public partial class CompanyMapLogic : BaseLogic

    {
        /// <summary>
        /// 保存数据 20210805
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public BaseEntity<string, string> MatchEditClient(dynamic data)
        {
            LsDataAccess.TDataAccess td = new LsDataAccess.TDataAccess();

            // Without the right, the method returns at once with status false, before any SQL is
            // built.
            if (TWebUser.HaveRight("24010140", user.UserID) == false)
            {
                return new BaseEntity<string, string>()
                {
                    status = false,
                    data = "",
                    message = "没有权限操作，请联系系统管理员授权。"
                };
            }
            string ZIDs = "";
            // Each id is read as an int and joined with commas, so [3, 7] gives "3,7,". An empty
            // list leaves ZIDs empty, so nothing is updated.
            foreach (int s in data.otherid)
            {
                ZIDs = ZIDs + s + ",";
            }
            if (ZIDs != "")
            {
                // Drops the trailing comma, so "3,7," becomes "3,7".
                ZIDs = ZIDs.Substring(0, ZIDs.Length - 1);
                string sql = "";
                sql = "update keycustomer set ";
                if (data.type != null)
                {
                    int aa = 0;
                    // Maps the type text to a code, so "bding" gives 2. Any other text leaves aa
                    // at 0, and CustomerType is not set.
                    if ((data.type) == ("client"))
                    {
                        aa = 1;
                    }
                    else if ((data.type) == ("bding"))
                    {
                        aa = 2;
                    }
                    else if ((data.type) == ("normal"))
                    {
                        aa = 3;
                    }
                    else if ((data.type) == ("generated"))
                    {
                        aa = 4;
                    }
                    else if ((data.type) == ("abort"))
                    {
                        aa = 5;
                    }
                    if (aa != 0)
                    {
                        sql = sql + "CustomerType=" + aa + ",";
                    }
                }
                if (data.city != null)
                {
                    string A = "";
                    string AA = "";

                    // Builds two matching comma lists: the raw codes in AA and the values from
                    // GlobalView.GetGlobalCityMC in A. For example, ["x","y"] gives AA "x,y" once
                    // the last comma is cut.
                    foreach (string ss in data.city)
                    {
                        string a = ss;
                        AA = AA + a + ",";

                        A = A + GlobalView.GetGlobalCityMC(a) + ",";                       
                    }
                    if (AA.Trim() != "" && A.Trim() != "")
                    {
                        AA = AA.Substring(0, AA.Length - 1);
                        A = A.Substring(0, A.Length - 1);
                        // Single quotes are doubled so that values stay inside the SQL string
                        // literals; the later fields do the same.
                        sql = sql + "CustomerCity='" + A.Replace("'", "''") + "',CustomerCityBM='" + AA.Replace("'", "''") + "',";

                    }
                }
                if (data.tags != null)
                {
                    string A = "";
                    foreach (string ss in data.tags)
                    {
                        string a = ss;

                        // Tags are joined with semicolons, and the last semicolon is kept.
                        A = A + a + ";";

                    }
                    if (A.Trim() != "")
                    {
                        sql = sql + "Tags='" + A.Replace("'", "''") + "',";

                    }
                }
                if (data.CreUser != null)
                {
                    string A = "";

                    foreach (string ss in data.CreUser)
                    {
                        string a = ss;
                        A = A + a + ",";

                    }
                    if (A.Trim() != "")
                    {
                        // The new names are appended to the existing MaintenancePerson value, with
                        // null treated as empty, and the trailing comma is kept.
                        sql = sql + "MaintenancePerson=isnull(MaintenancePerson,'')+'" + A.Replace("'", "''") + "',";

                    }
                }
                if (data.industry != null)
                {
                    // Any exception in this block is caught and ignored, so CScope and CScopeBM
                    // stay unchanged while the other fields are still written.
                    try
                    {
                        // Skips blank values and values whose text is the List<object> type name,
                        // which is what ToString returns for such a list.
                        if (data.industry.ToString().Trim() != "" && data.industry.ToString().Trim() != "System.Collections.Generic.List`1[System.Object]")
                        {
                            sql = sql + "CScope='" + Convert.ToString(GlobalView.GetGlobalIndustryMC(data.industry)).Replace("'", "''") + "',CScopeBM='" + data.industry.ToString().Trim().Replace("'", "''") + "',";
                        }
                    }
                    catch (Exception)
                    {


                    }

                }
                if (data.status != null && data.status != "")
                {
                    sql = sql + "cusstatus='" + Convert.ToString(GlobalView.GetGlobalCustomerStatusChinese(data.status.ToString())).Replace("'", "''") + "',";
                }
                // An unchanged prefix means no field was added, so no statement runs.
                if (sql != "update keycustomer set ")
                {
                    // Cuts the comma after the last assignment before the WHERE clause is added.
                    sql = sql.Substring(0, sql.Length - 1) + " where ID in (" + ZIDs + ")";

                    td.ExecuteNonQuery(sql);
                }


            }
            // Success is reported even when no ids or no fields were given and nothing was
            // updated.
            return new BaseEntity<string, string>()
            {
                status = true,
                data = "",
                message = "操作成功"
            };
        }





    }
}
