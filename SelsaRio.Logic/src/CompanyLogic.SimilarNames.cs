/*
 * Company maintenance operations built as SQL text and run through LsDataAccess.TDataAccess: they
 * remove folder and list links and recount them, match resumes to a company's departments by
 * full-text and title searches, look up companies by partial name or id, and copy a company's
 * CustomerType onto resumes whose F4 equals its name or one of its alternate names. Each method
 * makes its own TDataAccess, and the recounts run only after the matching delete or insert has
 * been sent. RefreshDeptCompany, WorkNameSetColor, WorkNameCancelColor and GetListSheetRemark read
 * with a SqlDataReader, then close the reader and the connection object before running any further
 * commands.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using SelsaRio.Entity;
using SelsaRio.UI.Model;

namespace SelsaRio.Logic
{
    public partial class CompanyLogic : BaseLogic
    {
        /// <summary>
        /// Removes the given customers from one folder, then writes the folder's new row count into
        /// KeyCustomerSCFolder.CVCount; the result reports success whether or not anything was
        /// deleted.
        /// </summary>
        public BaseEntity<string, string> DeleteSC(dynamic data)
        {
            LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
            string strWhere = "";
            string ids = "";
            // Zero ids are skipped, so ids [5, 0, 7] give "5,7," here and "5,7" once the trailing
            // comma is cut below.
            foreach (int id in data.ids)
            {
                if (id != 0)
                {
                    ids = ids + id.ToString() + ",";
                }
            }
            if (ids.Trim() != "")
            {
                ids = ids.Substring(0, ids.Length - 1);
            }
            // Single quotes are doubled because the folder id sits inside a quoted SQL literal.
            string folder_id = data.folder_id.ToString().Replace("'", "''");

            if (folder_id.Trim() != "")
            {
                strWhere = "delete from KeyCustomer_SC where CustomerID in (" + ids + ") and FolderID='" + folder_id + "'";
                // The count is refreshed only when the delete call reports true, and it counts
                // every row still left in the folder rather than subtracting the deleted ones.
                if (dataAccess.ExecuteNonQuery(strWhere))
                {
                    strWhere = "select count(1) from KeyCustomer_SC where FolderID='" + folder_id + "'";
                    strWhere = "update KeyCustomerSCFolder set CVCount=" + dataAccess.ExecuteScalar(strWhere).ToString() + " where BM0000='" + folder_id + "'";
                    dataAccess.ExecuteNonQuery(strWhere);
                }
            }

            return new BaseEntity<string, string>
            {
                status = true,
                data = "",
                message = "操作成功"
            };
        }

        /// <summary>
        /// Removes one customer from the given lists and stores the customer's remaining list count
        /// in KeyCustomer.ListCnt.
        /// </summary>
        public BaseEntity<string, string> DeleteCustomerList(dynamic data)
        {
            LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
            string strWhere = "";
            string ids = "";
            foreach (int id in data.ids)
            {
                if (id != 0)
                {
                    ids = ids + id.ToString() + ",";
                }
            }
            if (ids.Trim() != "")
            {
                ids = ids.Substring(0, ids.Length - 1);
            }
            string id2 = data.customerid.ToString();
            int customerId;
            // The customer id must parse as an int; if it doesn't, no SQL runs, yet the same
            // success result is still returned.
            if (int.TryParse(id2.Trim(), out customerId))
            {
                id2 = customerId.ToString();
                strWhere = "delete from KeyCustomerList where CustomerID=" + id2 + " and ListID in (" + ids + ") ";
                if (dataAccess.ExecuteNonQuery(strWhere))
                {
                    strWhere = "select count(1) from KeyCustomerList where CustomerID=" + id2;
                    strWhere = "update KeyCustomer set ListCnt=" + dataAccess.ExecuteScalar(strWhere).ToString() + " where ID=" + id2;
                    dataAccess.ExecuteNonQuery(strWhere);
                }
            }
            return new BaseEntity<string, string>
            {
                status = true,
                data = "",
                message = "操作成功"
            };
        }

        /// <summary>
        /// Links resumes to each department of company id in KeyDeptResume, by tag match or by
        /// job-title match, then recomputes each department's ResumeCnt.
        /// </summary>
        public BaseEntity<string, string> RefreshDeptCompany(int id)
        {
            LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
            string strWhere = "";
            string strCName = "";
            strWhere = "select CName,isnull(AnotherNames,'') AnotherNames from KeyCustomer where ID=" + id.ToString();
            SqlDataReader dataReader = dataAccess.ExecuteReader(strWhere);
            // Any alternate names are added to CName, so "Acme" with "A1;A2" becomes "Acme,A1,A2".
            while (dataReader.Read())
            {
                strCName = dataReader["CName"].ToString();
                if (dataReader["AnotherNames"].ToString() != "")
                {
                    strCName = strCName + "," + dataReader["AnotherNames"].ToString().Replace(";", ",");
                }
            }
            dataReader.Close();
            dataAccess.Close();
            // Commas and semicolons become " or " to form a full-text CONTAINS condition, so
            // "Acme,A1,A2" turns into "Acme or A1 or A2".
            strCName = strCName.Replace(",", " or ").Replace(";", " or ").Replace("'", "''");
            // Only departments that have tags or titles are read; departments with neither keep
            // their current ResumeCnt.
            strWhere = "select ID,BM0000,isnull(Tags,'') Tags,isnull(Titles,'') Titles from BM_DEPTCompanyAll where CompanyID=" + id.ToString() + " and (isnull(Tags,'')<>'' or isnull(Titles,'')<>'')";
            DataView dv;
            dv = dataAccess.ExecuteWithQuery(strWhere).Tables[0].DefaultView;
            string strTags, strTitles, strPostTitle;
            foreach (DataRowView row in dv)
            {
                if (row["Tags"].ToString() != "")
                {
                    strTags = row["Tags"].ToString().Replace(",", " or ").Replace(";", " or ").Replace("'", "''");
                    // A resume is added when any of the three content tables matches both the
                    // company names and the tags; the not exists clause stops a resume from being
                    // linked to the same department twice, so reruns add only new matches. The
                    // current user.UserID is stored as CreUser.
                    strWhere = "insert into KeyDeptResume (DeptID,RID,CreUser,CreDate)  select " + row["ID"].ToString() + ",ID," + user.UserID + ",getdate() from ZPResumeInfo where active=1 and (ZPResumeInfo.ID in (select ResumeID from ZPResumeInfo_3 where contains (content,' (" + strCName + ") and  (" + strTags + ")')) or ZPResumeInfo.ID in (select ResumeID from ZPResumeInfo_4 where contains (content,' (" + strCName + ") and  (" + strTags + ")')) or ZPResumeInfo.ID in (select ResumeID from ZPResumeInfo_5 where contains (content,' (" + strCName + ") and  (" + strTags + ")') )  ) and not exists (select * from KeyDeptResume where DeptID=" + row["ID"].ToString() + " and RID=ZPResumeInfo.ID)";
                    dataAccess.ExecuteNonQuery(strWhere);
                }
                if (row["Titles"].ToString() != "")
                {
                    strPostTitle = "";
                    // Commas are turned into semicolons so that either can separate titles.
                    strTitles = row["Titles"].ToString().Replace(",", ";").Trim();
                    foreach (string strTitle in strTitles.Split(';'))
                    {
                        if (strTitle.Trim() != "")
                        {
                            // Each title becomes a LIKE on ZPResumeWork.F1, so "Sales,Manager"
                            // yields " F1 like '%Sales%' or F1 like '%Manager%' or".
                            strPostTitle = strPostTitle + " F1 like '%" + strTitle.Replace("'", "''") + "%' or";

                        }
                    }
                    if (strPostTitle.Trim() != "")
                    {
                        // Removes the trailing "or" left by the loop above.
                        strPostTitle = strPostTitle.Substring(0, strPostTitle.Length - 2);
                        // The title path needs a work record with a matching title and a content
                        // row that mentions the company names; unlike the tag path, the tags are
                        // not part of the content search.
                        strWhere = "insert into KeyDeptResume (DeptID,RID,CreUser,CreDate)  select " + row["ID"].ToString() + ",ID," + user.UserID + ",getdate() from ZPResumeInfo where active=1 and (ZPResumeInfo.ID in (select ResumeID from ZPResumeWork where " + strPostTitle + ")) and (ZPResumeInfo.ID in (select ResumeID from ZPResumeInfo_3 where contains (content,'" + strCName + "')) or ZPResumeInfo.ID in (select ResumeID from ZPResumeInfo_4 where contains (content,'" + strCName + "')) or ZPResumeInfo.ID in (select ResumeID from ZPResumeInfo_5 where contains (content,'" + strCName + "') )  ) and not exists (select * from KeyDeptResume where DeptID=" + row["ID"].ToString() + " and RID=ZPResumeInfo.ID)";
                        dataAccess.ExecuteNonQuery(strWhere);
                    }
                }
                // Runs for every department row read, counting all of its links, both old ones and
                // the ones just added.
                strWhere = "update  BM_DEPTCompanyAll set ResumeCnt=" + dataAccess.ExecuteScalar("select count(1) from KeyDeptResume where DeptID=" + row["ID"].ToString()) + " where ID=" + row["ID"].ToString();
                dataAccess.ExecuteNonQuery(strWhere);
            }
            return new BaseEntity<string, string>
            {
                status = true,
                data = "",
                message = "操作成功"
            };
        }
        /// <summary>
        /// 相似企业
        /// </summary>
        /// <param name="name">公司中文名</param>
        /// <returns>返回公司id,classid,数量，名称</returns>
        public List<object> GetSimilarCompany(string name)
        {
            // Trimmed input shorter than two characters returns an empty list without querying.
            if (name.Trim().Length < 2)
            {
                return new List<object>();
            }
            LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
            string strWhere = "";

            List<object> ls = new List<object>();
            // When TWebShareData.IsNum accepts the trimmed text it is treated as a customer id;
            // otherwise it is matched as a substring of cname, with FolderID '-1' rows left out.
            if (TWebShareData.IsNum(name.Trim()))
            {
                strWhere = "select top 15 ID,CName,CScope F2,isnull(cvcnt,0) cvcnt,isnull(CustomerType,0) CustomerType from keycustomer where id=" + name.Trim() + "";
            }
            else
            {
                strWhere = "select top 15 ID,CName,CScope F2,isnull(cvcnt,0) cvcnt,isnull(CustomerType,0) CustomerType from keycustomer where cname like '%" + name.Replace("'", "''") + "%' and  isnull(FolderID,'')<>'-1'";
            }
            DataView dv;
            dv = dataAccess.ExecuteWithQuery(strWhere).Tables[0].DefaultView;
            foreach (DataRowView row in dv)
            {
                // Each match becomes an anonymous object; id and cnt are parsed from text, which
                // succeeds for cvcnt because the query replaces null with 0.
                ls.Add(new
                        {
                            classid = new { @class = 125, val = "" },
                            id = int.Parse(row["ID"].ToString()),
                            CustomerType =row["CustomerType"].ToString(),
                            cnt = int.Parse(row["cvcnt"].ToString()),
                            cname = row["CName"].ToString(),
                            f2 = new { @class = 3, val = row["F2"].ToString() }
                        });
            }
            return ls;
        }
        /// <summary>
        /// 相似公司中文名
        /// </summary>
        public List<object> GetCompanyAnotherNames(string name)
        {
            // Same two-character minimum as GetSimilarCompany.
            if (name.Trim().Length < 2)
            {
                return new List<object>();
            }
            LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
            string strWhere = "";

            List<object> ls = new List<object>();

            // Unlike GetSimilarCompany, there is no FolderID filter here, and the list holds only
            // names as strings, at most 15.
            strWhere = "select top 15 CName from keycustomer where cname like '%" + name.Replace("'", "''") + "%'";

            DataView dv;
            dv = dataAccess.ExecuteWithQuery(strWhere).Tables[0].DefaultView;
            foreach (DataRowView row in dv)
            {
                ls.Add(row["CName"].ToString());
            }
            return ls;
        }
        /// <summary>
        /// 检查公司是否存在
        /// </summary>
        public object check_exists(string name)
        {
            LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
            string strWhere = "";
            // Both the stored name and the input are trimmed before the exact comparison, so "
            // Acme " matches "Acme".
            strWhere = "select ID from keycustomer where ltrim(rtrim(cname))='" + name.Trim().Replace("'", "''") + "'";
            object ret = dataAccess.ExecuteScalar(strWhere);
            // Both null and DBNull mean no matching row; any ID that comes back gives status true.
            if (!Convert.IsDBNull(ret) && ret != null)
            {
                return new { status = true, data = (object)null };
            }
            else
            {
                return new { status = false, data = (object)null };
            }
        }
        /// <summary>
        /// 修改关联简历的公司类型
        /// </summary>
        public void UpdateResumeCompanyType(string strCName, int iCustomerType, string strAnotherNames)
        {
            // Any exception is caught and discarded, so callers get no sign that an update failed.
            try
            {
                LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                string cmdText = "";
                // First updates resumes whose F4 equals the main company name exactly.
                cmdText = "update ZPResumeInfo set F4Type=" + iCustomerType.ToString() + " where F4='" + strCName.Replace("'", "''") + "'";
                dataAccess.ExecuteNonQuery(cmdText);
                if (strAnotherNames.Trim() != "")
                {
                    string anotherNames = "";
                    foreach (string anotherName in strAnotherNames.Split(';'))
                    {
                        if (anotherName.Trim() != "")
                        {
                            // Blank entries are skipped, so alternate names "A;;B" build the
                            // quoted list "'A','B'".
                            anotherNames = anotherNames + "'" + anotherName.Replace("'", "''") + "',";
                        }
                    }
                    if (anotherNames.Trim() != "")
                    {
                        anotherNames = anotherNames.Substring(0, anotherNames.Length - 1);
                        cmdText = "update ZPResumeInfo set F4Type=" + iCustomerType.ToString() + " where F4 in (" + anotherNames + ")";
                        dataAccess.ExecuteNonQuery(cmdText);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 设置公司的颜色标记
        /// </summary>
        public object WorkNameSetColor(int id)
        {
            // Reads the company's CustomerType and alternate names, then passes them to
            // UpdateResumeCompanyType so that matching resumes take that type.
            LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
            string cmdText = "";
            string strCName = "";
            int iCustomerType = 0;
            string strAnotherNames = "";
            cmdText = "select CName,isnull(CustomerType,0) CustomerType,isnull(AnotherNames,'') AnotherNames from KeyCustomer where ID=" + id.ToString();
            SqlDataReader dataReader = dataAccess.ExecuteReader(cmdText);
            // If no row has this id, the name stays empty and the type stays 0, and those values
            // are passed on unchanged.
            while (dataReader.Read())
            {
                strCName = dataReader["CName"].ToString();
                iCustomerType = int.Parse(dataReader["CustomerType"].ToString());
                strAnotherNames = dataReader["AnotherNames"].ToString();
            }
            dataReader.Close();
            // The connection object is closed before UpdateResumeCompanyType, which makes its own
            // TDataAccess.
            dataAccess.Close();
            UpdateResumeCompanyType(strCName, iCustomerType, strAnotherNames);
            return new { status = true, data = "" };
        }
        /// <summary>
        /// 取消公司的颜色标记
        /// </summary>
        public object WorkNameCancelColor(int id)
        {
            // Same read as WorkNameSetColor, except CustomerType is not taken from the row.
            LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
            string cmdText = "";
            string strCName = "";
            int iCustomerType = 0;
            string strAnotherNames = "";
            cmdText = "select CName,isnull(CustomerType,0) CustomerType,isnull(AnotherNames,'') AnotherNames from KeyCustomer where ID=" + id.ToString();
            SqlDataReader dataReader = dataAccess.ExecuteReader(cmdText);
            while (dataReader.Read())
            {
                strCName = dataReader["CName"].ToString();
                strAnotherNames = dataReader["AnotherNames"].ToString();
            }
            dataReader.Close();
            dataAccess.Close();
            // iCustomerType is still 0 here, so matching resumes get F4Type 0.
            UpdateResumeCompanyType(strCName, iCustomerType, strAnotherNames);
            return new { status = true, data = "" };
        }
        /// <summary>
        /// 取备注内容
        /// </summary>
        public object GetListSheetRemark(int id)
        {
            // Collects the trimmed, non-blank Phone values stored under this list id in
            // KeyPhoneRemark.
            List<string> list = new List<string>();
            LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
            string cmdText = "";
            cmdText = "select isnull(Phone,'') Phone from KeyPhoneRemark where ListID=" + id.ToString();
            SqlDataReader dataReader = dataAccess.ExecuteReader(cmdText);
            while (dataReader.Read())
            {
                if (dataReader["Phone"].ToString().Trim() != "")
                {
                    list.Add(dataReader["Phone"].ToString().Trim());
                }
            }
            dataReader.Close();
            dataAccess.Close();
            // The list is returned directly; it is empty when no rows match.
            return list;
        }
    }
}
