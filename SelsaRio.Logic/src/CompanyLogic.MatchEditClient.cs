/*
 * Batch-edits the key-customer records whose IDs arrive in data.otherid, after a permission check
 * that returns a failure entity without touching the database. Each optional field present in the
 * dynamic payload appends a "column=value," fragment to one UPDATE on keycustomer. A second
 * UPDATE, built the same way, changes the keyconnect rows whose FID points at those customers.
 * Each statement runs only if at least one fragment was appended. String values pass through
 * SqlEscape, which doubles single quotes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SelsaRio.Entity;
using SelsaRio.Core;

namespace SelsaRio.Logic
{
    /// <summary>
    /// 客户信息模块
    /// </summary>
    public partial class CompanyLogic : BaseLogic
    {

        /// <summary>
        /// KeyList客户列表模块》》编辑匹配 批量后台处理
        /// </summary>
        public BaseEntity<string, string> MatchEditClient(dynamic data)
        {
            // One data-access instance runs both UPDATE statements in turn.
            LsDataAccess.TDataAccess DA = new LsDataAccess.TDataAccess();

            // Without the right, the method returns at once and neither table is changed.
            if (!TWebUser.HaveRight("24010140", user.UserID))
            {
                return new BaseEntity<string, string>
                {
                    status = false,
                    data = "",
                    message = "没有权限操作，请联系系统管理员授权。"
                };
            }
            string ids = "";
            // Each element is cast to int by the foreach, so ids holds only numbers and commas;
            // for example [3,7] becomes "3,7," and is trimmed to "3,7" below. An empty list leaves
            // ids empty, which skips both updates but still reports success.
            foreach (int id in data.otherid)
            {
                ids += id + ",";
            }
            if (ids != "")
            {
                ids = ids.Substring(0, ids.Length - 1);
                //客户sql
                string sql = "";
                sql = "update keycustomer set ";

                //客户类型
                int CustomerType = 0;
                // A type string outside the five known values leaves CustomerType at 0, so no
                // CustomerType column is written.
                if (data.type != null)
                {
                    //客户类型
                    //1：一般客户
                    //2：约拜客户
                    //3：普通客户
                    //4：自动取号客户
                    //5：将停用客户
                    if (data.type == "client")
                    {
                        CustomerType = 1;
                    }
                    else if (data.type == "bding")
                    {
                        CustomerType = 2;
                    }
                    else if (data.type == "normal")
                    {
                        CustomerType = 3;
                    }
                    else if (data.type == "generated")
                    {
                        CustomerType = 4;
                    }
                    else if (data.type == "abort")
                    {
                        CustomerType = 5;
                    }
                    if (CustomerType != 0)
                    {
                        sql += "CustomerType=" + CustomerType + ",";
                    }
                }
                //城市
                if (data.city != null)
                {
                    string CityBM = "";
                    string City = "";
                    // City codes and their names from GlobalView.GetGlobalCityMC are joined in
                    // parallel; for example codes ["a","b"] give CityBM "a,b" after the trailing
                    // comma is cut.
                    foreach (string c in data.city)
                    {
                        string cc = c;
                        CityBM += cc + ",";
                        City += GlobalView.GetGlobalCityMC(cc) + ",";
                    }

                    if (CityBM.Trim() != "" && City.Trim() != ""
                        )
                    {
                        CityBM = CityBM.Substring(0, CityBM.Length - 1);
                        City = City.Substring(0, City.Length - 1);
                        sql += "CustomerCity='" + SqlEscape(City) + "',CustomerCityBM='" + SqlEscape(CityBM) + "',";
                    }
                }
                //标签
                if (data.tags != null)
                {
                    string tags = "";
                    foreach (string v in data.tags)
                    {
                        string vv = v;
                        // Tags are joined with semicolons and keep the trailing one; for example
                        // ["x","y"] gives "x;y;".
                        tags += vv + ";";
                    }
                    if (tags.Trim() != ""
                            )
                    {
                        sql += "Tags='" + SqlEscape(tags) + "',";
                    }
                }
                //客户维护人

                if (data.CreUser != null)
                {
                    string ren = "";
                    foreach (string h in data.CreUser)
                    {

                        ren += h + ",";
                    }
                    if (ren.Trim() != ""
                        )
                    {
                        // The names are appended to the stored value rather than replacing it,
                        // with isnull treating NULL as empty; the trailing comma is kept, so
                        // "u1,u2," is added.
                        sql += "MaintenancePerson=isnull(MaintenancePerson,'')+'" + SqlEscape(ren) + "',";
                    }

                }

                //服务内容
                if (data.industry != null)
                {
                    try
                    {
                        // This skips the case where ToString yields only the type name of a
                        // List<object>, which happens when industry arrives as a list. Any
                        // exception here just leaves CScope unchanged.
                        if (data.industry.ToString().Trim() != "" && data.industry.ToString().Trim() != "System.Collections.Generic.List`1[System.Object]")
                        {
                            sql += "CScope='" + SqlEscape(GlobalView.GetGlobalIndustryMC(data.industry)) + "',CScopeBM='" + SqlEscape(data.industry.ToString().Trim()) + "',";
                        }
                    }
                    catch (Exception) { }
                }

                //所在卡夹 
                try
                {
                    if (data.customFolder != null && data.customFolder != "")
                    {
                        string idss = data.customFolder;
                        // A value longer than 4 characters loses its first character ("F1234"
                        // becomes "1234"), one shorter than 4 becomes empty, and exactly 4 is kept
                        // as is.
                        if (idss.Length > 4)
                        {
                            idss = idss.Substring(1, idss.Length - 1);
                        }
                        else if (idss.Length < 4)
                        {
                            idss = "";
                        }
                        sql += "FolderID='" + SqlEscape(idss) + "',";
                    }
                }
                catch (Exception) { }
                //客户状态
                if (data.status != null && data.status != "")
                {
                    // The incoming status is converted to its Chinese text by GlobalView before it
                    // is stored.
                    sql += "cusstatus='" + SqlEscape(GlobalView.GetGlobalCustomerStatusChinese(data.status.ToString())) + "',";
                }
                if (data.bd != null)
                {
                    // Only null is checked here, so an empty bd still overwrites bduser with an
                    // empty string.
                    sql += "bduser='" + SqlEscape(data.bd.ToString()) + "',";
                }
                //创建人员
                if (user.UserID == -99 && data.creator != null)
                {
                    // The creator is only written when the current user's ID is -99 and the value
                    // is non-empty.
                    if (data.creator.ToString() != "")
                    {
                        sql += "CCreater='" + SqlEscape(data.creator.ToString()) + "',";
                    }
                }
                //曾用名
                if (data.otherName != null && data.otherName != "")
                {
                    sql += "AnotherNames='" + SqlEscape(data.otherName.ToString()) + "',";
                }

                //分享不分享
                if (data.ishare != null && data.ishare != "")
                {
                    // Values other than these two leave share unchanged.
                    if (data.ishare == "共享")
                    {
                        sql += "share=1,";
                    }
                    else if (data.ishare == "不共享")
                    {
                        sql += "share=0,";
                    }
                }

                // If the SQL still equals the bare prefix, no column was added and the statement
                // would be invalid, so it is skipped.
                if (sql != "update keycustomer set ")
                {
                    // The trailing comma is removed before the WHERE clause is attached.
                    sql = sql.Substring(0, sql.Length - 1) + " where ID in (" + ids + ")";
                    DA.ExecuteNonQuery(sql);
                }
                //联系人sql
                sql = "update keyconnect set ";
                //负责人


                if (data.CreUser2 != null)
                {
                    // Names are appended to keyconnect.MaintenanceUser in the same way as
                    // MaintenancePerson above.
                    string ren = "";
                    foreach (string k in data.CreUser2)
                    {
                        ren += k + ",";
                    }

                    if (ren.Trim() != ""
                        )
                    {
                        sql += "MaintenanceUser=isnull(MaintenanceUser,'')+'" + SqlEscape(ren) + "',";
                    }
                }
                if (sql != "update keyconnect set ")
                {
                    // The subquery limits the update to contacts whose FID matches one of the
                    // selected customer IDs.
                    sql = sql.Substring(0, sql.Length - 1) + " where FID in (select ID from KeyCustomer where ID in (" + ids + "))";
                    DA.ExecuteNonQuery(sql);
                }
            }
            // Success is returned whether or not either statement ran.
            return new BaseEntity<string, string>
            {
                status = true,
                data = "",
                message = "操作成功"
            };
        }

        /// <summary>
        /// Returns "" for null; otherwise returns the value's text with each single quote doubled,
        /// so O'Neil becomes O''Neil.
        /// </summary>
        private static string SqlEscape(object value)
        {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }
    }
}
