/*
 * Reads employee details from table A01 and copies data row views into Basic_Contact objects for
 * the user lists and the IM contact data. The scalar getters each build a query keyed on a0188
 * from the given user id, run it through a new TDataAccess, and turn a DBNull or null result into
 * an empty string. The row-view mappers copy columns field by field. The full mapper also masks
 * phone values when GlobalView.GetDemoSystemFlagParam returns "1", and looks up department and KPI
 * names through GlobalView. No state is shared between calls, and each query method creates its
 * own data access object.
 */
using SelsaRio.Core;
using SelsaRio.Entity.Basic;
using SelsaRio.Logic;
using LsDataAccess;
using System;
using System.Data;
using System.Linq;

namespace SelsaRio.Logic
{
    /// <summary>
    /// 登录用户相关的方法 
    /// </summary>
    class GlobalUser
    {
        /// <summary>
        /// 根据UserID获取所属公司
        /// </summary>
        public static string GetDeptCode(int iUserID)
        {
            // Returns the Dept_Code column for the user, or an empty string when the scalar result
            // is DBNull or null.
            TDataAccess da = new TDataAccess();
            String strSQL = "";
            strSQL = "select Dept_Code from A01 where A0188=" + iUserID;
            object obj = da.ExecuteScalar(strSQL);
            // Both DBNull and null collapse to an empty string, so a caller cannot tell a user
            // with no row from a user whose column is empty.
            if (Convert.IsDBNull(obj) || obj == null)
            {
                obj = "";
            }
            return obj.ToString();
        }

        /// <summary>
        /// 获取环信IM用户信息
        /// </summary>
        public static Basic_Contact GetEasemobUserInfoByDataRowView(DataRowView drv)
        {
            Basic_Contact contact = new Basic_Contact();
            // int.Parse runs with no guard, so an empty or non-numeric id throws straight to the
            // caller.
            contact.id = int.Parse(drv["id"].ToString());
            contact.CMobile = drv["CMobile"].ToString();
            contact.cpw = drv["PW"].ToString();
            contact.CName = drv["CName"].ToString();
            contact.company = drv["CCompany"].ToString();
            contact.CDuty = drv["CDuty"].ToString();
            return contact;
        }

        /// <summary>
        /// 获取员工的手机号
        /// </summary>
        public static string GetUserMobile(int iUserID)
        {
            TDataAccess da = new TDataAccess();
            String strSQL = "";
            // Column A01108 is also what the row-view mappers copy into mobile and CMobile.
            strSQL = "select A01108 from a01 where a0188=" + iUserID;
            object obj = da.ExecuteScalar(strSQL);
            if (Convert.IsDBNull(obj) || obj == null)
            {
                obj = "";
            }
            return obj.ToString();
        }

        /// <summary>
        /// 获取员工办公电话
        /// </summary>
        public static string GetUserA01115(int iUserID)
        {
            TDataAccess da = new TDataAccess();
            String strSQL = "";
            // isnull makes the server return '' for a null column. The C# check below still covers
            // a null result from ExecuteScalar.
            strSQL = "select isnull(A01115,'') from a01 where a0188=" + iUserID;
            object obj = da.ExecuteScalar(strSQL);
            if (Convert.IsDBNull(obj) || obj == null)
            {
                obj = "";
            }
            return obj.ToString();
        }


        /// <summary>
        /// 获取员工手机设备的硬件设备串号
        /// </summary>
        public static string GetUserPhoneClass(int iUserID)
        {
            TDataAccess da = new TDataAccess();
            String strSQL = "";
            // Same pattern as the office phone query, but it reads PhoneClass.
            strSQL = "select isnull(PhoneClass,'') from a01 where a0188=" + iUserID;
            object obj = da.ExecuteScalar(strSQL);
            if (Convert.IsDBNull(obj) || obj == null)
            {
                obj = "";
            }
            return obj.ToString();
        }

        /// <summary>
        /// 根据绑定的数据视图 返回用户对象信息
        /// 用于页面中用户列表对应
        /// </summary>
        public static Basic_Contact GetUserInfoByDataRowView(DataRowView drv)
        {
            Basic_Contact user = new Basic_Contact();
            // The id is parsed outside the try, so a bad A0188 value reaches the caller. A failure
            // anywhere inside the try is caught, and the contact comes back with every field after
            // that point left at its default.
            user.id = int.Parse((drv["A0188"].ToString()));

            try
            {
                user.chineseName = drv["A0101"].ToString();
                // In demo mode the mobile is replaced by a fixed mask. The flag is read again for
                // CMobile and phoneport, so all three follow the same setting.
                if (GlobalView.GetDemoSystemFlagParam() == "1")
                {
                    user.mobile = "***********";
                }
                else
                {
                    user.mobile = drv["A01108"].ToString();
                }
                
                user.gender = drv["A0107"].ToString();
                user.officeTel = drv["A01115"].ToString();
                user.email = drv["EMAIL"].ToString();
                user.title = new Basic_Contact_Entity() { id = 1, name = drv["A0148"].ToString() };
                // A0191 is trimmed before comparing. "1" gives Active, "2" gives Lietou, and "4"
                // gives Leave. Any other code leaves status unset, though the trimmed code is
                // still stored in type further down.
                if (drv["A0191"].ToString().Trim() == "1")
                { user.status = "Active"; }
                else if (drv["A0191"].ToString().Trim() == "2")
                {
                    user.status = "Lietou";
                }
                else if (drv["A0191"].ToString().Trim() == "4")
                {
                    user.status = "Leave";
                    // A row with A0188 "-99" stays Active even when its code is "4".
                    if (drv["A0188"].ToString().Trim() == "-99")
                    {
                        user.status = "Active";
                    }
                }
                user.CQQ = drv["A0190"].ToString();
                user.type = drv["A0191"].ToString().Trim();
                user.CName = drv["A0101"].ToString();
                user.CDuty = drv["A0148"].ToString();
                if (GlobalView.GetDemoSystemFlagParam() == "1")
                {
                    user.CMobile = "***********";
                }
                else
                {
                    user.CMobile = drv["A01108"].ToString();
                }
                user.CEmail = drv["EMAIL"].ToString();
                user.CPhone = drv["A01115"].ToString();
                user.CSex = drv["A0107"].ToString().Trim();

                if (!Convert.IsDBNull(drv["A0141"]) && drv["A0141"] != null && drv["A0141"].ToString() != "")
                {
                    // Removes a midnight time part in either the " 00:00:00" or the " 0:00:00"
                    // form. Any other time of day stays in the string.
                    user.onboardDate = drv["A0141"].ToString().Replace(" 00:00:00", "").Replace(" 0:00:00", "");
                }
                if (!Convert.IsDBNull(drv["A0134"]) && drv["A0134"] != null && drv["A0134"].ToString() != "")
                {
                    user.leaveDate = drv["A0134"].ToString().Replace(" 00:00:00", "").Replace(" 0:00:00", "");
                }


                // Int32.Parse throws on an empty string. That would jump to the outer catch and
                // leave every later field unset.
                if (!Convert.IsDBNull(drv["AnnexCount"]) && drv["AnnexCount"] != null)
                {
                    user.attachment_count = Int32.Parse(drv["AnnexCount"].ToString());
                }
                else
                {
                    user.attachment_count = 0;
                }
                if (!Convert.IsDBNull(drv["RemarkCnt"]) && drv["RemarkCnt"] != null)
                {
                    user.note_count = Int32.Parse(drv["RemarkCnt"].ToString());
                }
                else
                {
                    user.note_count = 0;
                }
                // There is no else branch, so target keeps its default when UserYearTotal is null.
                if (!Convert.IsDBNull(drv["UserYearTotal"]) && drv["UserYearTotal"] != null)
                {
                    user.target = Int32.Parse(drv["UserYearTotal"].ToString());
                }
                
                // A value that cannot convert to a date is caught here. Only dateOfBirth stays
                // unset, and mapping goes on with phoneport.
                try
                {
                    if (!Convert.IsDBNull(drv["A0111"]) && drv["A0111"] != null)
                    {
                        user.dateOfBirth = Convert.ToDateTime(drv["A0111"]).ToString("yyyy-MM-dd");
                    }
                    else
                    {
                        user.dateOfBirth = "";
                    }
                }
                catch (Exception ex) { }
                if (GlobalView.GetDemoSystemFlagParam() == "1")
                {
                    // In demo mode an empty phoneport stays empty, so the mask only replaces a
                    // value that exists.
                    if (drv["phoneport"].ToString().Trim() == "")
                    {
                        user.phoneport = "";
                    }
                    else
                    {
                        user.phoneport = "***********";
                    }
                    
                }
                else
                {
                    user.phoneport = drv["phoneport"].ToString();
                }
                
                if (!Convert.IsDBNull(drv["KPIType"]) && drv["KPIType"] != null)
                {
                    user.estimatePerson = drv["KPIType"].ToString();
                    // The KPI type name is looked up only for a non-empty code, which avoids a
                    // GlobalView call for blank values.
                    if (user.estimatePerson != "")
                    {
                        user.estimatePersonText = GlobalView.GetKPIItemTypeName(drv["KPIType"].ToString());
                    }
                }

                // team1 and DeptName use the trimmed dept_code. team.id keeps the Dept_Code value
                // as read, without trimming.
                user.team1 = drv["dept_code"].ToString().Trim();
                user.DeptName = GlobalView.GetB01ContentByDeptCode(drv["dept_code"].ToString().Trim());
                user.team = new Basic_Contact_EntityString() { id = drv["Dept_Code"].ToString(), name = GlobalView.GetB01ContentByDeptCode(drv["Dept_Code"].ToString()) };
               
                user.url = drv["URL"].ToString();
                // Each of these four list fields is set only when its column is not null.
                // Otherwise it keeps its default.
                if (!Convert.IsDBNull(drv["IndustryIDList"]) && drv["IndustryIDList"] != null)
                {
                    user.industrybm = drv["IndustryIDList"].ToString();
                }
                if (!Convert.IsDBNull(drv["IndustryMCList"]) && drv["IndustryMCList"] != null)
                {
                    user.industrymc = drv["IndustryMCList"].ToString();
                }
                if (!Convert.IsDBNull(drv["FunctionIDList"]) && drv["FunctionIDList"] != null)
                {
                    user.functionbm = drv["FunctionIDList"].ToString();
                }
                if (!Convert.IsDBNull(drv["FunctionMCList"]) && drv["FunctionMCList"] != null)
                {
                    user.functionmc = drv["FunctionMCList"].ToString();
                }
                // These three columns have no null checks. DBNull.ToString gives an empty string,
                // so a null column maps to "".
                user.ip = drv["ip"].ToString();
                user.phoneclass = drv["phoneclass"].ToString();
                user.computerport = drv["computerport"].ToString();
            }
            catch (Exception ex) { }
            return user;
        }

        /// <summary>
        /// 根据绑定的数据视图 返回用户对象信息 - 简单讯息。用于获取用户联系方式
        /// </summary>
        public static Basic_Contact GetUserInfoByDataRowViewSimple(DataRowView drv)
        {
            Basic_Contact user = new Basic_Contact();
            // The lighter mapper for contact details. Like the full mapper, it parses the id
            // outside the try, so a bad A0188 reaches the caller.
            user.id = int.Parse((drv["A0188"].ToString()));

            try
            {
                user.chineseName = drv["A0101"].ToString();
                // This mapper never applies demo masking, so the mobile is copied as stored
                // whatever the demo flag says.
                user.mobile = drv["A01108"].ToString();
                user.gender = drv["A0107"].ToString();
                user.officeTel = drv["A01115"].ToString();
                user.email = drv["EMAIL"].ToString();
                
                // A0191 is compared here without Trim and only against "1" and "4". A padded or
                // other code leaves status unset.
                if (drv["A0191"].ToString() == "1")
                {   user.status = "Active";   }
                else if (drv["A0191"].ToString() == "4")
                {
                    user.status = "Leave";
                }
                user.CName = drv["A0101"].ToString();               
                user.CMobile = drv["A01108"].ToString();
                user.CEmail = drv["EMAIL"].ToString();
                user.CPhone = drv["A01115"].ToString();
                user.CSex = drv["A0107"].ToString().Trim();
            }
            catch (Exception ex) { }
            return user;
        }
    }
}
