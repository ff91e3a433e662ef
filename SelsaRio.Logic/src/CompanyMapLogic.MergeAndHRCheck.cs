/*
 * Merges duplicate customer records into one main customer and checks whether a contact with a
 * given email or mobile already exists. MergeCompany checks the caller's right, builds a
 * comma-separated list of the other ids, and runs one batch that re-points the linked tables to
 * the main id. Only if that batch succeeds does a second batch mark the merged customers as
 * deleted. CheckHROpen validates the value by type and then looks it up in keyconnect.
 */
using System;
using System.Linq;
using SelsaRio.Entity;
using System.Data;
using System.Web.UI.WebControls;
using System.Web;
using LsDataAccess;
using Newtonsoft.Json;
using SelsaRio.Entity.ConvertModels;
using System.IO.MemoryMappedFiles;
using SelsaRio.Core;

namespace SelsaRio.Logic
{
    public partial class CompanyMapLogic : BaseLogic
    {
        /// <summary>
        /// Expects data to carry mainid and an enumerable otherid whose items cast to int; mainid
        /// goes through Int32.Parse, so a non-numeric value throws.
        /// </summary>
        public BaseEntity<string, string> MergeCompany(dynamic data)
        {


            TDataAccess da = new TDataAccess();
            string sql = "";

            // The right is checked before any database work, so a denied user changes nothing.
            if (!SelsaRio.Core.TWebUser.HaveRight("24010132", user.UserID))
            {
                return new BaseEntity<string, string>()
                {
                    status = false,
                    data = "",
                    message = "没有权限操作，请联系系统管理员授权。"
                };
            }
            int mainid = Int32.Parse(data.mainid.ToString());
            sql = "select CName from KeyCustomer where ID=" + mainid;


            object mainname = da.ExecuteScalar(sql);
            if (Convert.IsDBNull(mainname) || mainname == null)
            {
                mainname = "";
            }
            string otherids = "";

            // The main id is skipped, so a customer is never merged into itself; with mainid 5 and
            // otherid [5,7,9] the list becomes "7,9," and then "7,9" after the trailing comma is
            // cut.
            foreach (var id in data.otherid)
            {
                if ((int)id != mainid)
                {
                    otherids = otherids + ((int)id).ToString() + ",";

                }
            }
            // If otherid is empty or holds only the main id, nothing is updated and success is
            // still returned.
            if (otherids != "")
            {
                otherids = otherids.Substring(0, otherids.Length - 1);

                // The statements are joined with spaces into one batch and sent in a single
                // ExecuteNonQuery call.
                sql = "update KeyProject set PCustomer=" + mainid + " where PCustomer in (" + otherids + ")";
                // isnull turns a null F4ID into 0, so those rows match only if 0 is in the list.
                sql = sql + " update zpresumeinfo set F4ID=null where isnull(F4ID,0) in (" + otherids + ")";
                // Resumes are also matched by the merged customers' names, read from KeyCustomer
                // in the same batch.
                sql = sql + " update ZPResumeInfo set F4ID=null where isnull(F4,'') in (select CName from KeyCustomer where ID in (" + otherids + ") and CName is not null and CName<>'')";

                sql = sql + " update keyconnect set FID=" + mainid + " where FID in (" + otherids + ")";

                sql = sql + " update keyCustomer_HT set CustomerID=" + mainid + " where CustomerID in (" + otherids + ")";
                sql = sql + " update keyCustomer_ZU set CustomerID=" + mainid + " where CustomerID in (" + otherids + ")";
                sql = sql + " update keyCustomer_TS set CustomerID=" + mainid + " where CustomerID in (" + otherids + ")";
                sql = sql + " update keyCustomer_LS set CustomerID=" + mainid + " where CustomerID in (" + otherids + ")";

                sql = sql + " update KeyProjectTZ set CustomerID=" + mainid + " where CustomerID in (" + otherids + ")";
                sql = sql + " update KeyCustomerTZ set CustomerID=" + mainid + " where CustomerID in (" + otherids + ")";

                sql = sql + " update keyconnect1 set FID=" + mainid + " where FID in (" + otherids + ")";

                sql = sql + " update KeyRYMoneyCash set CustomerID=" + mainid + " where CustomerID in (" + otherids + ")";

                sql = sql + " update KeyProjectTZ1 set CustomerID=" + mainid + " where CustomerID in (" + otherids + ")";

                sql = sql + " update KeyCustomer_QA set CustomerID=" + mainid + " where CustomerID in (" + otherids + ")";

                sql = sql + " update KeyMPC_TP set CustomerID=" + mainid + " where CustomerID in (" + otherids + ")";

                sql = sql + " update KeyMPC_Recommend set CustomerID=" + mainid + " where CustomerID in (" + otherids + ")";

                sql = sql + " update KeyMPCInterview set CustomerID=" + mainid + " where CustomerID in (" + otherids + ")";

                sql = sql + " update KeyMPC_LY set CustomerID=" + mainid + " where CustomerID in (" + otherids + ")";

                sql = sql + " update KeyLYMoneyCash set CustomerID=" + mainid + " where CustomerID in (" + otherids + ")";

                // The merged records are marked deleted only after all links have moved. If the
                // batch fails, they stay live and failure is returned.
                if (da.ExecuteNonQuery(sql))
                {
                    // Merged customers are kept, not removed: FolderID becomes '-1', CustomerType
                    // is cleared and each one is logged with the user and time. The result of this
                    // second batch is not checked.
                    sql = "update KeyCustomer set FolderID='-1',CustomerType=null where ID in (" + otherids + ")";
                    sql = sql + " update KeyCustomer_OtherFolder set FolderID='-1' where CID in (" + otherids + ")";
                    sql = sql + " insert into KeyCustomerDel (CustomerID,DelA0188,DelDate) select ID," + user.UserID + ",getdate() from KeyCustomer where ID in (" + otherids + ")";
                    da.ExecuteNonQuery(sql);
                }
                else
                {
                    return new BaseEntity<string, string>() { status = false, data = "", message = "操作失败" };
                }
            }
            return new BaseEntity<string, string>()
            {
                status = true,
                data = "",
                message = "操作成功"
            };

        }


        /// <summary>
        /// Returns an anonymous object whose Success is true only when a keyconnect row matches;
        /// StrNote is always empty.
        /// </summary>
        public dynamic CheckHROpen(Check check)
        {
            TDataAccess da = new TDataAccess();
			string sql = "";

			string str = "";
			// A null value becomes an empty string, so it fails both the email and the mobile
			// checks.
			if (check.value != null)
			{
				str = check.value.ToString();
			}
			switch (check.type)
			{
				case "email":
					if (str.IndexOf("@")<0)
					{
						return new { Success = false, StrNote = new { } };
					}
					// Single quotes are doubled so the value stays inside the SQL string literal.
					sql = "select ID from keyconnect where CEmail='" + str.Replace("'", "''") + "'";
					break;
				case "linkedin":
						// LinkedIn values are never looked up and always report false.
						return new { Success = false, StrNote = new { } };
				case "mobile":
					// The length test uses the trimmed value, but the query uses the untrimmed
					// one.
					if (str.Trim().Length<11)
					{
						return new { Success = false, StrNote = new { } };
					}
					sql = "select ID from keyconnect where CMobile='" + str.Replace("'", "''") + "'";
					break;
			}

			object objResult = da.ExecuteScalar(sql);
			if (!Convert.IsDBNull(objResult) && objResult != null)
			{
				return new { Success = true, StrNote = new { } };
			}
			return new { Success = false, StrNote = new { } };
		}
    }
}
