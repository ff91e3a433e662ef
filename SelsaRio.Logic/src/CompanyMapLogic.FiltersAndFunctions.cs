/*
 * Builds SQL for the KeyCustomer company table and shapes the results for the client. It covers a
 * paged company list, WHERE fragments that limit which customers the current user may see, and a
 * per-company count of resumes grouped by work function or department and arranged as a tree.
 * GetQuickFilter calls GetCustomerAssign and joins its result with the other filter clauses.
 * GetCompanyFunction first resolves or creates the KeyCustomer row, then counts resumes, stores
 * the total in CVCnt, and passes the per-code counts to LoadTree or LoadDeptTree. Every query is a
 * concatenated string with single quotes doubled and runs through a fresh TDataAccess, and
 * user.UserID supplies the caller's identity.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SelsaRio.Entity.Basic;
using LsDataAccess;
using System.Data;
using SelsaRio.Entity;
using SelsaRio.Entity.Query;
using SelsaRio.Core;
using log4net;
using System.Data.SqlClient;
using Newtonsoft.Json;
using System.Security.Cryptography;

namespace SelsaRio.Logic
{
    public partial class CompanyMapLogic : BaseLogic
    {
        //查询公司（简单版）
        public object GetCompanyListForNewProjectSimple(ClientQuery queryParams)
        {
            // Returns an anonymous object with page, count, list and totalPages. list holds only
            // the rows of the requested page, taken from the full result set loaded into qx.
            DataView qx = null;
            List<company_company> cL = new List<company_company>();
            TDataAccess TDA = new TDataAccess();

            string strSQL = "";


            // Page 0 is read as the first page. The value is written back into queryParams, so the
            // returned page field matches the page actually served.
            if (queryParams.page == 0)
            {
                queryParams.page = 1;
            }
            if (qx == null || queryParams.page == 1)
            {
                if (GlobalView.GlobalCustomerTypeFlag() == 1)
                {
                    // Selects only customers whose CustomerType is 1 or 2, with a null type read
                    // as 0 and a null cvcnt returned as 0.
                    strSQL = "select ID,CName,isnull(cvcnt,0) cvcnt from KeyCustomer where (isnull(FolderID,'')<>'-1' or CustomerType is not null) and (isnull(CustomerType,0)=1 OR isnull(CustomerType,0)=2 ) ";
                }
                else {
                    strSQL = "select ID,CName,isnull(cvcnt,0) cvcnt from KeyCustomer where (isnull(FolderID,'')<>'-1' or CustomerType is not null) and (isnull(CustomerType,0)=1 OR isnull(CustomerType,0)=2 ) ";
                
                }


                if (queryParams.company_name != null)
                {
                    // The name filter is a substring match on CName, with single quotes doubled to
                    // keep the name inside the SQL literal. A null name adds no filter, while an
                    // empty name matches every row.
                    strSQL = strSQL + " and CName like '%" + queryParams.company_name.ToString().Trim().Replace("'", "''") + "%'";

                }

                strSQL = strSQL + " order by CName";

                // The whole matching set is loaded into memory. Paging below works on this
                // DataView, not in SQL.
                qx = TDA.ExecuteWithQuery(strSQL).Tables[0].DefaultView;

                if (queryParams.id != null && queryParams.id.Value != 0)
                {
                    // RowFilter narrows the view to rows with that ID, so both the page loop and
                    // the reported count see only those rows.
                    qx.RowFilter = "ID=" + queryParams.id.Value.ToString();
                }
   
            }

            int iTotal = qx.Count;

            // A page size of 0 falls back to 10 rows per page.
            if (queryParams.paginate_by == 0)
            {
                queryParams.paginate_by = 10;
            }

            int pfrom = 0;
            int pto = 0;
            int ix = 0;
            // For example, page 3 with 10 rows per page gives pto = 30 and pfrom = 21, so rows 21
            // through 30 of the ordered view are returned, counting from 1.
            pto = queryParams.page * queryParams.paginate_by;
            pfrom = pto - queryParams.paginate_by + 1;
            ix = 0;
            foreach (DataRowView dr in qx)
            {

                ix++;
                // Rows before pfrom are skipped, and the loop stops at the first row past pto
                // instead of walking the rest of the view.
                if (ix >= pfrom)
                {
                    if (ix > pto)
                    {
                        break;
                    }

                    // Each row on the page is turned into a company_company by
                    // GlobalCompany.GetCustomerInfoByDataRowViewForNewProject.
                    cL.Add(GlobalCompany.GetCustomerInfoByDataRowViewForNewProject(dr));
                }


            }

            if (queryParams.paginate_by == 0)
            {
                queryParams.paginate_by = 10;
            }

            if (queryParams.id != null)
            {

                if (queryParams.id.Value != 0)
                {
                    // The id filter is also applied to qx before paging, so count and totalPages
                    // reflect the filtered total.
                    cL = cL.Where(p => p.id == queryParams.id.Value).ToList();
                }
            }

            // totalPages is the ceiling of count divided by page size. For example, 25 rows at 10
            // per page gives 2.5, rounded up to 3, and 0 rows gives 0.
            var h = new
            {
                page = queryParams.page,
                count = qx.Count,
                list = cL,
                totalPages = int.Parse(Math.Ceiling(System.Convert.ToDouble(qx.Count) / System.Convert.ToDouble(queryParams.paginate_by)).ToString())
            };

            return h;
        }

        /// <summary>
        /// Returns a parenthesised SQL condition on KeyCustomer columns that limits rows to those
        /// the current user may see. The caller joins it with "and" to other conditions.
        /// </summary>
        private string GetCustomerAssign()
        {

            // User id -99 gets the condition 1=1, which places no limit on rows.
            if (user.UserID == -99)
            {
                return " (1=1) ";
            }

            // A system setting picks whether folder rights come from CustomerFolderAssign1 or
            // CustomerFolderAssign. In both modes, an empty folder clause means the user has no
            // folder rights, and only the ownership terms are used.
            if (GlobalView.GlobalKeyCustomerFolderAssign() == 1)
            {
                if (GlobalView.CustomerFolderAssign1(user.UserID) != "")
                {
                    // Access is granted to maintainers, the creator, the BD user, shared rows,
                    // rows with no folder, or rows whose main or additional folder is assigned to
                    // the user. MaintenancePerson is matched as a comma-terminated id list with a
                    // leading comma added, so "12," matches only the whole id.
                    return " ( ','+isnull(MaintenancePerson,'') like '%," + user.UserID + ",%' or CCreater=" + user.UserID + " or isnull(BDUser,0)=" + user.UserID.ToString() + " or isnull(share,0)=1 or FolderID='' or FolderID is null or (" + GlobalView.CustomerFolderAssign1(user.UserID) + ") or (ID in (select CID from KeyCustomer_OtherFolder where " + GlobalView.CustomerFolderAssign1(user.UserID) + " )) ) ";
                }
                else
                {
                    // Without folder rights, a row is visible if the user created it, is its BD
                    // user, or is listed in MaintenancePerson, or if the row is shared.
                    return " (  (CCreater=" + user.UserID + " or isnull(BDUser,0)=" + user.UserID.ToString() + " or isnull(share,0)=1 or ','+isnull(MaintenancePerson,'') like '%," + user.UserID + ",%') )";
                }
            }
            else
            {
                if (GlobalView.CustomerFolderAssign(user.UserID) != "")
                {
                    // This has the same shape as the CustomerFolderAssign1 branch above but takes
                    // its folder condition from CustomerFolderAssign. The condition is inserted
                    // twice: once for the main FolderID and once inside the
                    // KeyCustomer_OtherFolder subquery.
                    return "  ( ','+isnull(MaintenancePerson,'') like '%," + user.UserID + ",%' or CCreater=" + user.UserID + " or isnull(BDUser,0)=" + user.UserID.ToString() + " or isnull(share,0)=1 or FolderID='' or FolderID is null or ( " + GlobalView.CustomerFolderAssign(user.UserID) + ") or (ID in (select CID from KeyCustomer_OtherFolder where " + GlobalView.CustomerFolderAssign(user.UserID) + " )) ) ";
                }
                else
                {
                    // In this mode the user also sees customers created by any A01 person that
                    // matches TWebUser.GetTableFilter for this user.
                    return "  (  (CCreater=" + user.UserID.ToString() + " or isnull(BDUser,0)=" + user.UserID.ToString() + " or CCreater in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(share,0)=1 or ','+isnull(MaintenancePerson,'') like '%," + user.UserID + ",%' ) ) ";

                }
            }
        }


        /// <summary>
        /// Turns the client's quick-filter fields into one SQL condition for KeyCustomer, with no
        /// leading "and". Preset byfilter codes return a finished condition at once and ignore
        /// every other field of queryParams.
        /// </summary>
        private string GetQuickFilter(ClientQuery queryParams)
        {

            string strSql = "";

            if (queryParams.byfilter == -8888)
            {

                // Code -8888 gives type-1 customers that the current user created or is BD user
                // of, and -8887 gives the same for type 2. CCreater is compared against the id
                // written as a quoted literal.
                return " (KeyCustomer.CCreater='" + user.UserID.ToString() + "' or isnull(BDUser,0)=" + user.UserID.ToString() + ") and isnull(KeyCustomer.CustomerType,0)=1 ";
            }
            if (queryParams.byfilter == -8887)
            {

                return " (KeyCustomer.CCreater='" + user.UserID.ToString() + "' or isnull(BDUser,0)=" + user.UserID.ToString() + ") and isnull(KeyCustomer.CustomerType,0)=2 ";
            }

            if (queryParams.byfilter == -8886)//All companies
            {

                return " isnull(KeyCustomer.CustomerType,0)=1 and " + GetCustomerAssign() + "";
            }

            if (queryParams.byfilter == -8885)//Recently browsed companies
            {

                // Takes the 50 newest ZPSS1_Cus entries by id for this user, then applies the
                // normal visibility rules from GetCustomerAssign.
                return " (KeyCustomer.ID in (select top 50 CustomerID from ZPSS1_Cus where A0188=" + user.UserID.ToString() + " order by id desc)) and " + GetCustomerAssign();
            }

            if (queryParams.byfilter == -8884)//收藏公司
            {
                // AttentionedList is a semicolon-terminated id list, and a semicolon is added in
                // front so only whole ids match. For user 5, the list "15;5;" becomes ";15;5;" and
                // matches ";5;", while "15;" becomes ";15;" and does not.
                return " (';'+isnull(KeyCustomer.AttentionedList,'') like '%;" + user.UserID + ";%') ";
            }

            if (queryParams.byfilter == -8889)//All my
            {

                return GetCustomerAssign();
            }

            // From here on, every clause starts with " and ". The first one is removed at the end
            // of the method.
            if (queryParams.company_name != null && queryParams.company_name != "")
            {
                // The name text matches as a substring of either the short name CName or the full
                // name CAllName.
                strSql = strSql + " and (KeyCustomer.CName like '%" + queryParams.company_name.ToString().Trim().Replace("'", "''") + "%' or KeyCustomer.CAllName like '%" + queryParams.company_name.ToString().Trim().Replace("'", "''") + "%') ";

            }

            if (queryParams.city_id != null && queryParams.city_id != "")
            {
                string strTemp = "";
                // Each comma-separated city code becomes a prefix match, so a parent code also
                // covers codes beneath it. For example, "01,02" gives "CustomerCityBM like '01%'
                // or CustomerCityBM like '02%'", and blank entries are dropped.
                foreach (string st in queryParams.city_id.Split(','))
                {
                    if (st.Trim() != "")
                    {
                        strTemp = strTemp + " KeyCustomer.CustomerCityBM like '" + st.Replace("'", "''") + "%' or";

                    }
                }

                if (strTemp.Trim() != "")
                {
                    // Removes the trailing "or" left after the last term. Clauses are only added
                    // when at least one code was non-blank.
                    strTemp = strTemp.Substring(0, strTemp.Length - 2);
                    strSql = strSql + " and (" + strTemp + ")";
                }
            }

            if (queryParams.industry_name != null && queryParams.industry_name != "")
            {
                string strTemp = "";
                foreach (string st in queryParams.industry_name.Split(','))
                {
                    if (st.Trim() != "")
                    {
                        // Industry names use exact equality on CScope and are combined with or,
                        // like the city list.
                        strTemp = strTemp + " KeyCustomer.CScope='" + st.Replace("'", "''") + "' or";

                    }
                }
                if (strTemp.Trim() != "")
                {
                    strTemp = strTemp.Substring(0, strTemp.Length - 2);
                    strSql = strSql + " and (" + strTemp + ")";
                }
            }

            if (queryParams.status != null && queryParams.status != "")
            {
                // Maps the client's English status names to the values stored in cusstatus. "无状态"
                // matches a null or empty status, and any other value adds no status filter.
                if (queryParams.status == "Key")
                {
                    strSql = strSql + " and cusstatus='重点客户'";
                }
                else if (queryParams.status == "Trial")
                {
                    strSql = strSql + " and cusstatus='试单客户'";
                }
                else if (queryParams.status == "Ready to sign")
                {
                    strSql = strSql + " and cusstatus='准备签约'";
                }
                else if (queryParams.status == "Telephone")
                {
                    strSql = strSql + " and cusstatus='电话沟通'";
                }
                else if (queryParams.status == "visit")
                {
                    strSql = strSql + " and cusstatus='准备拜访'";
                }
                else if (queryParams.status == "No intention")
                {
                    strSql = strSql + " and cusstatus='无意向'";
                }
                else if (queryParams.status == "Block")
                {
                    strSql = strSql + " and cusstatus='黑名单'";
                }
                else if (queryParams.status == "无状态")
                {
                    strSql = strSql + " and (isnull(cusstatus,'')='')";
                }

            }

            if (queryParams.type__eq != null && queryParams.type__eq != "")
            {

                // Maps type names to CustomerType values 1 to 6, with a null type read as 0. An
                // unrecognised name adds no type filter.
                if (queryParams.type__eq == "client")
                {
                    strSql = strSql + " and isnull(KeyCustomer.CustomerType,0)=1 ";

                }
                else if (queryParams.type__eq == "bding")
                {
                    strSql = strSql + " and isnull(KeyCustomer.CustomerType,0)=2 ";

                }
                else if (queryParams.type__eq == "normal")
                {
                    strSql = strSql + " and isnull(KeyCustomer.CustomerType,0)=3 ";

                }
                else if (queryParams.type__eq == "generated")
                {
                    strSql = strSql + " and isnull(KeyCustomer.CustomerType,0)=4 ";
                }
                else if (queryParams.type__eq == "history")
                {
                    strSql = strSql + " and isnull(KeyCustomer.CustomerType,0)=5 ";
                }
                else if (queryParams.type__eq == "self")
                {
                    strSql = strSql + " and isnull(KeyCustomer.CustomerType,0)=6 ";
                }
            }

            // One of these two clauses is always appended, so the finished condition is never
            // empty. A non-zero user_id limits rows to those the current user created or is BD
            // user of. Otherwise the usual visibility rules from GetCustomerAssign apply.
            if (queryParams.user_id != 0)
            {
                strSql = strSql + " and (KeyCustomer.CCreater=" + user.UserID.ToString() + " or isnull(BDUser,0)=" + user.UserID.ToString() + ")";

            }
            else
            {
                strSql = strSql + " and " + GetCustomerAssign();
            }

            // addedBy__eq and bd__eq filter on the given user ids, and 0 means no filter.
            if (queryParams.addedBy__eq != 0)
            {
                strSql = strSql + " and (KeyCustomer.CCreater=" + queryParams.addedBy__eq.ToString() + ")";
            }

            if (queryParams.team_id != null && queryParams.team_id != "")
            {
                // The team is matched as a prefix of Dept_Code, so choosing a department also
                // includes creators in the departments under it.
                strSql = strSql + " and KeyCustomer.CCreater in (select A0188 from A01 where Dept_Code like '" + queryParams.team_id.Replace("'", "''") + "%')";

            }
            if (queryParams.bd__eq != 0)
            {
                strSql = strSql + " and (isnull(KeyCustomer.BDUser,0)=" + queryParams.bd__eq.ToString() + ")";

            }


            if (queryParams.folder_id != null && queryParams.folder_id != "")
            {
                // When the setting is "1", folder ids are matched against KeyCustomer.FolderID
                // directly. Otherwise they are matched through the customer-to-folder links in
                // KeyCustomer_SC.
                if (GlobalView.GetNewWebCustomerFolderFlagParam() == "1")
                {
                    string strTemp = "";
                    string stTemp;
                    foreach (string st in queryParams.folder_id.Split(','))
                    {
                        
                        stTemp = st;
                        if (stTemp.Trim() != "")
                        {
                            // Short ids are left-padded with zeros to the next multiple of 4, up
                            // to 20. For example, "12" becomes "0012" and "123456" becomes
                            // "00123456". Ids of exactly 4, 8, 12, 16 or 20 characters, or longer
                            // than 20, stay as they are.
                            if (stTemp.Length < 4)
                            {
                                stTemp = "00000" + stTemp;
                                stTemp = stTemp.Substring(stTemp.Length - 4, 4);
                            }
                            else if (stTemp.Length > 4 && stTemp.Length < 8)
                            {
                                stTemp = "00000000" + stTemp;
                                stTemp = stTemp.Substring(stTemp.Length - 8, 8);
                            }
                            else if (stTemp.Length > 8 && stTemp.Length < 12)
                            {
                                stTemp = "00000000" + stTemp;
                                stTemp = stTemp.Substring(stTemp.Length - 12, 12);
                            }
                            else if (stTemp.Length > 12 && stTemp.Length < 16)
                            {
                                stTemp = "00000000" + stTemp;
                                stTemp = stTemp.Substring(stTemp.Length - 16, 16);
                            }
                            else if (stTemp.Length > 16 && stTemp.Length < 20)
                            {
                                stTemp = "00000000" + stTemp;
                                stTemp = stTemp.Substring(stTemp.Length - 20, 20);
                            }
                            // The first term opens a parenthesis, later terms are joined with or,
                            // and the parenthesis is closed below. Each term is a prefix match, so
                            // a folder also selects customers in its subfolders.
                            if (strTemp.Trim() == "")
                            {
                                strTemp = strTemp + " (KeyCustomer.FolderID like '" + stTemp.Replace("'", "''") + "%'";

                            }
                            else {
                                strTemp = strTemp + " or KeyCustomer.FolderID like '" + stTemp.Replace("'", "''") + "%'";
                            }
                            

                        }
                    }
                    // If every folder id was blank, this setting places no folder limit, using
                    // 1=1.
                    if (strTemp == "")
                    {
                        strTemp = " (1=1) ";
                    }
                    else {
                        strTemp = strTemp + ")";
                    }
                    strSql = strSql + " and ( " + strTemp + " ) ";

                }
                else {
                    // Collects the matching customers through KeyCustomer_SC, using the same
                    // zero-padding and prefix matching as the other branch.
                    string strTemp1 = " KeyCustomer.ID in (select CustomerID from KeyCustomer_SC where (";
                    string strTemp;
                    foreach (string st in queryParams.folder_id.Split(','))
                    {
                        
                        strTemp = st;
                        if (strTemp.Trim() != "")
                        {
                            if (strTemp.Length < 4)
                            {
                                strTemp = "00000" + strTemp;
                                strTemp = strTemp.Substring(strTemp.Length - 4, 4);
                            }
                            else if (strTemp.Length > 4 && strTemp.Length < 8)
                            {
                                strTemp = "00000000" + strTemp;
                                strTemp = strTemp.Substring(strTemp.Length - 8, 8);
                            }
                            else if (strTemp.Length > 8 && strTemp.Length < 12)
                            {
                                strTemp = "00000000" + strTemp;
                                strTemp = strTemp.Substring(strTemp.Length - 12, 12);
                            }
                            else if (strTemp.Length > 12 && strTemp.Length < 16)
                            {
                                strTemp = "00000000" + strTemp;
                                strTemp = strTemp.Substring(strTemp.Length - 16, 16);
                            }
                            else if (strTemp.Length > 16 && strTemp.Length < 20)
                            {
                                strTemp = "00000000" + strTemp;
                                strTemp = strTemp.Substring(strTemp.Length - 20, 20);
                            }

                            strTemp1 = strTemp1 + " FolderID like '" + strTemp.Replace("'", "''") + "%' or";

                        }
                    }
                    // Removes the trailing "or" and closes both the inner condition and the IN
                    // subquery.
                    strTemp1 = strTemp1.Substring(0, strTemp1.Length - 2) + ")) ";
                    if (strTemp1 == "")
                    {
                        strTemp1 = " (1=1) ";
                    }
                    strSql = strSql + " and ( " + strTemp1 + " ) ";

                }


            }

            if (queryParams.ext1__icontains != null)
            {
                // ext1, ext2 and ext3 are substring matches on CPhone, CDress and CNet. A null
                // value skips the filter, while an empty string matches every row.
                strSql = strSql + " and KeyCustomer.CPhone like '%" + queryParams.ext1__icontains.ToString().Replace("'", "''") + "%'";

            }
            if (queryParams.ext2__icontains != null)
            {
                strSql = strSql + " and KeyCustomer.CDress like '%" + queryParams.ext2__icontains.ToString().Replace("'", "''") + "%'";

            }
            if (queryParams.ext3__icontains != null)
            {
                strSql = strSql + " and KeyCustomer.CNet like '%" + queryParams.ext3__icontains.ToString().Replace("'", "''") + "%'";

            }

            if (strSql.Trim() != "")
            {

                // Removes the first four characters, the leading " and". For example, " and (x)
                // and (y)" becomes " (x) and (y)".
                strSql = strSql.Substring(4, strSql.Length - 4);
            }

     

            return strSql;

        }
        /// <summary>
        /// The column list for company list queries. isnull turns missing counts into 0, missing
        /// text into an empty string, a missing creator into -99 and a missing CScopeBM into '1',
        /// and each column keeps its name through an alias.
        /// </summary>
        internal string ShowFields
        {
            get
            {
                return " isnull(lasta0101,'') lasta0101,ID,CName,isnull(AnnexCount,0) AnnexCount,CScope,isnull(CustomerType,0) CustomerType,isnull(CCreater,-99) CCreater,BDUser,isnull(RemarkCount,0) RemarkCount,isnull(HTCnt,0) HTCnt,isnull(CVCnt,0) CVCnt,isnull(CVPassCnt,0) CVPassCnt,isnull(ProCnt,0) ProCnt,CustomerCity,isnull(todocnt,0) todocnt,isnull(CScopeBM,'1') CScopeBM,isnull(LSRCnt,0) LSRCnt,isnull(LiveProCnt,0) LiveProCnt,isnull(LastLs,'') LastLs,LastDate,isnull(cusstatus,'') cusstatus,isnull(AttentionedList,'') AttentionedList ";
            }
        }

        //公司职能信息
        public object GetCompanyFunction(int company_id, ref int NewCompanyID, string generateType)
        {
            // Resolves company_id to a KeyCustomer id, counts the resumes linked to that company,
            // and returns those counts as a tree. With generateType "dept" the tree is grouped by
            // department; with any other value it is grouped by work function. The resolved id
            // goes back through NewCompanyID, and CVCnt is overwritten with the total.
            TDataAccess TDA = new TDataAccess();
            string strSQL = "";
            string strSQL1 = "";
            int tempCustomerID = 0;

            // Ids above 55555555 point to a ZPResumeWork row and ids above 33333333 point to a
            // ZPResumeInfo row. The larger offset must be tested first, because any id above
            // 55555555 is also above 33333333.
            if (company_id > 55555555)
            {
                // For example, company_id 55555600 reads ZPResumeWork row 45.
                tempCustomerID = company_id - 55555555;
                strSQL = "select isnull(Company,'') from ZPResumeWork where ID=" + tempCustomerID.ToString();

                object o = TDA.ExecuteScalar(strSQL);
                // Only company names 2 to 29 characters long are used. A missing or out-of-range
                // name sets company_id to 0, and the later queries then look up id 0.
                if (!Convert.IsDBNull(o) && o != null && o.ToString().Length >= 2 && o.ToString().Length < 30)
                {
                    strSQL = "select ID from KeyCustomer where ltrim(rtrim(cname))='" + o.ToString().Trim().Replace("'", "''") + "'";
                    object o1 = TDA.ExecuteScalar(strSQL);
                    if (!Convert.IsDBNull(o1) && o1 != null)
                    {
                        company_id = int.Parse(o1.ToString());
                    }
                    else
                    {
                        // When no customer has this trimmed name, a new one is inserted with
                        // CustomerType 4, FolderID '-1', share 1, and the current user as creator
                        // and BD user. SELECT @@IDENTITY returns its new id.
                        strSQL = "insert into KeyCustomer (share,BDUser,CCreater,CTime,CustomerType,FolderID,CName,CustomerCity,CustomerCityBM,CScope,CScopeBM,CVCnt) values (1," + user.UserID.ToString() + "," + user.UserID.ToString() + ",getdate(),4,'-1','" + o.ToString().Trim().Replace("'","''") + "','','','','',1) ; SELECT @@IDENTITY ";
                        company_id = int.Parse(TDA.ExecuteScalar(strSQL).ToString());
                    }

                    // Links the source row and every work row and resume with the same company
                    // name to the resolved id. Both updates run in one batch.
                    strSQL = "update ZPResumeWork set CompanyID=" + company_id.ToString() + " where id=" + tempCustomerID.ToString() + " or Company='" + o.ToString().Trim().Replace("'", "''") + "'";
                    strSQL = strSQL + " update zpresumeinfo set f4id=" + company_id.ToString() + " where f4='" + o.ToString().Trim().Replace("'", "''") + "'";
                    TDA.ExecuteNonQuery(strSQL);
                }
                else
                {
                    company_id = 0;
                }


            }
            else if (company_id > 33333333)
            {
                tempCustomerID = company_id - 33333333;
                strSQL = "select isnull(F4,'') from ZPResumeInfo where ID=" + tempCustomerID.ToString();

                object o = TDA.ExecuteScalar(strSQL);

                // For example, company_id 33333400 reads ZPResumeInfo row 67. This path accepts
                // names of 2 to 19 characters and inserts the new customer without the share
                // column.
                if (!Convert.IsDBNull(o) && o != null && o.ToString().Length >= 2 && o.ToString().Length < 20)
                {
                    strSQL = "select ID from KeyCustomer where ltrim(rtrim(cname))='" + o.ToString().Trim().Replace("'", "''") + "'";
                    object o1 = TDA.ExecuteScalar(strSQL);
                    if (!Convert.IsDBNull(o1) && o1 != null)
                    {
                        company_id = int.Parse(o1.ToString());
                    }
                    else
                    {
                        strSQL = "insert into KeyCustomer (BDUser,CCreater,CTime,CustomerType,FolderID,CName,CustomerCity,CustomerCityBM,CScope,CScopeBM,CVCnt) values (" + user.UserID.ToString() + "," + user.UserID.ToString() + ",getdate(),4,'-1','" + o.ToString().Trim().Replace("'","''") + "','','','','',1) ; SELECT @@IDENTITY ";
                        company_id = int.Parse(TDA.ExecuteScalar(strSQL).ToString());
                    }

                    // Links this resume and all resumes with the same F4 name to the customer,
                    // then links work rows with the same company name.
                    strSQL = "update zpresumeinfo set F4ID=" + company_id.ToString() + " where id=" + tempCustomerID.ToString() + " or F4='" + o.ToString().Replace("'", "''") + "'";
                    strSQL = strSQL + " update ZPResumeWork set CompanyID=" + company_id.ToString() + " where Company='" + o.ToString().Trim().Replace("'", "''") + "'";
                    TDA.ExecuteNonQuery(strSQL);
                }
                else
                {
                    company_id = 0;
                }


            }

            Hashtable ht = new Hashtable();
            int s1 = 0;

            List<basic_function> fL = new List<basic_function>();

            // The company name comes from KeyCustomer, or from KeyDelCustomerOldID when the id
            // belongs to a deleted customer. It is "" when neither table has it, and then resumes
            // are matched by f4id alone.
            strSQL = "select cname from keycustomer where id=" + company_id.ToString();
            object o2 = TDA.ExecuteScalar(strSQL);
            if (Convert.IsDBNull(o2) || o2 == null)
            {
                strSQL = "select isnull(CName,'') CName from KeyDelCustomerOldID where OldID=" + company_id.ToString(); ;
                o2 = TDA.ExecuteScalar(strSQL);
                if (Convert.IsDBNull(o2) || o2 == null)
                {
                    o2 = "";
                }

            }

            if (generateType == "dept")
            {
                if (o2.ToString() != "")
                {
                    // Grouping by A0209 gives one count per department name. The name condition
                    // also counts resumes whose f4 text matches but whose f4id is not set.
                    strSQL = "select isnull(A0209,'') A0209,count(id) cnt from zpresumeinfo where f4id=" + company_id.ToString() + " or f4='" + o2.ToString().Replace("'","''") + "' group by A0209 order by A0209";
                }
                else
                {

                    strSQL = "select isnull(A0209,'') A0209,count(id) cnt from zpresumeinfo where f4id=" + company_id.ToString() + " group by A0209 order by A0209";
                }

                DataView dv = TDA.ExecuteWithQuery(strSQL).Tables[0].DefaultView;

                foreach (DataRowView dr in dv)
                {
                    // A row whose count fails to parse is skipped completely. ht keeps the first
                    // count seen for each trimmed key.
                    try
                    {
                        s1 = s1 + int.Parse(dr["cnt"].ToString());


                        string strBM = dr["A0209"].ToString().Trim();

                        if (ht[strBM] == null)
                        {
                            ht.Add(strBM, dr["cnt"]);
                        }

                        // strSQL1 collects the keys as a quoted, comma-separated list for the IN
                        // clause in the tree loader. The final comma is removed below.
                        strSQL1 = strSQL1 + "'" + strBM.Replace("'", "''") + "',";

                    }
                    catch (Exception e1)
                    {
                    }
                }

                // CVCnt is replaced with the sum of all grouped counts, and it becomes 0 when the
                // company has no resumes.
                strSQL = "update KeyCustomer set CVCnt=" + s1.ToString() + " where ID=" + company_id.ToString();
                TDA.ExecuteNonQuery(strSQL);

                if (strSQL1 != "")
                {
                    strSQL1 = strSQL1.Substring(0, strSQL1.Length - 1);
                }

                // Department names are matched against BM_DEPT, and the tree nodes take their
                // counts from ht.
                LoadDeptTree("BM_DEPT", fL, ht, strSQL1);

                // Resumes whose key is the code "0000" get their own node with that count, added
                // after the tree.
                if (ht["0000"] != null)
                {
                    basic_function b = new basic_function();
                    b.count = int.Parse(ht["0000"].ToString());
                    b.id = "0000";
                    b.name = "其它部门";
                    fL.Add(b);
                }
                // The caller receives the resolved id, which may be a customer created earlier in
                // this call or 0.
                NewCompanyID = company_id;

            }
            else
            {
                if (o2.ToString() != "")
                {
                    // Work-function codes are counted per a0204bm and ordered by code length, then
                    // built into a tree from BM_WorkType.
                    strSQL = "select isnull(a0204bm,'') a0204bm,count(id) cnt from zpresumeinfo where f4id=" + company_id.ToString() + " or f4='" + o2.ToString().Replace("'","''") + "' group by a0204bm order by len(a0204bm)";
                }
                else
                {
                    strSQL = "select isnull(a0204bm,'') a0204bm,count(id) cnt from zpresumeinfo where f4id=" + company_id.ToString() + " group by a0204bm order by len(a0204bm)";
                }

                DataView dv = TDA.ExecuteWithQuery(strSQL).Tables[0].DefaultView;



                foreach (DataRowView dr in dv)
                {
                    try
                    {
                        s1 = s1 + int.Parse(dr["cnt"].ToString());


                        string strBM = dr["a0204bm"].ToString().Trim();

                        if (ht[strBM] == null)
                        {
                            ht.Add(strBM, dr["cnt"]);
                        }

                        strSQL1 = strSQL1 + "'" + strBM.Replace("'", "''") + "',";

                    }
                    catch (Exception e1)
                    {

                    }
                }

                strSQL = "update KeyCustomer set CVCnt=" + s1.ToString() + " where ID=" + company_id.ToString();
                TDA.ExecuteNonQuery(strSQL);

                if (strSQL1 != "")
                {
                    strSQL1 = strSQL1.Substring(0, strSQL1.Length - 1);
                }

                LoadTree("BM_WorkType", fL, ht, strSQL1);

                if (ht["0000"] != null)
                {
                    basic_function b = new basic_function();
                    b.count = int.Parse(ht["0000"].ToString());
                    b.id = "0000";
                    b.name = "未知职能";
                    fL.Add(b);
                }
                NewCompanyID = company_id;

            }


            return fL;
        }

        /// <summary>
        /// Adds to tv1 a tree of the codes in arrBM from strTableName. Each code becomes a node
        /// with a count taken from hs, keyed by code. A node is nested under its ParentBM node when
        /// that parent appeared earlier; otherwise it becomes a root.
        /// </summary>
        private void LoadTree(string strTableName, List<basic_function> tv1, Hashtable hs, string arrBM)
        {
            // An empty code list becomes '-1' so the IN list is never empty SQL.
            if (arrBM == "")
            {
                arrBM = "'-1'";
            }

            Hashtable h = new Hashtable();

            TDataAccess TDA = new TDataAccess();

            // Ordering by code length places shorter parent codes before their children, which
            // allows children to be attached in a single pass.
            string strSQL = "select replace(BM0000,' ','') ID, replace(MC0000,' ','') as Caption ,ParentBM ParentCode from " +
                strTableName + " where BM0000 in (" + arrBM + ") order by len(BM0000),isnull(ColOrder,999)";

            DataView dv = TDA.ExecuteWithQuery(strSQL).Tables[0].DefaultView;


            // Holds the last parent code that was looked up, so consecutive rows with the same
            // parent reuse bfIfo1. It starts as two spaces, which no trimmed code can equal, so
            // the first row always looks up its parent.
            string strParentCode1 = "  ";
            basic_function bfIfo1 = null;
            foreach (DataRowView dr in dv)
            {
                string strParentCode = dr[2].ToString().Trim();
                if (strParentCode1 != strParentCode)
                {

                    if (h[strParentCode] == null)
                    {
                        bfIfo1 = null;
                    }
                    else
                    {
                        bfIfo1 = (basic_function)h[strParentCode];
                    }
                    strParentCode1 = strParentCode;
                }


                basic_function bfIfo = new basic_function();

                string strBM = dr[0].ToString();
                bfIfo.id = strBM;
                bfIfo.name = dr[1].ToString();
                if (strParentCode.Trim() != "")
                {
                    bfIfo.parent_id = strParentCode.Trim();
                }
                if (hs[strBM] != null)
                {
                    bfIfo.count = int.Parse(hs[strBM].ToString());
                }
                // A row whose parent is not in h, including a row with no parent code, is added as
                // a root of tv1.
                if (bfIfo1 == null)
                {
                    tv1.Add(bfIfo);
                }
                else
                {
                    if (bfIfo1.children == null)
                    {
                        bfIfo1.children = new List<basic_function>();
                    }
                    bfIfo1.children.Add(bfIfo);
                }
                // h maps each code to its node so later rows can find their parent. Codes must be
                // unique after spaces are removed, because Hashtable.Add throws on a repeated key.
                h.Add(strBM, bfIfo);
            }

            // A root node "0000" with count 0 is always appended after the tree.
            bfIfo1 = new basic_function();
            bfIfo1.id = "0000";
            bfIfo1.name = "其它职能";
            bfIfo1.parent_id = "";
            bfIfo1.count = 0;
            tv1.Add(bfIfo1);

        }

        /// <summary>
        /// Works like LoadTree but always reads BM_DEPT and selects rows by department name
        /// (MC0000) rather than by code. arrBM is a quoted list of names, and counts in hs are
        /// keyed by name.
        /// </summary>
        private void LoadDeptTree(string strTableName, List<basic_function> tv1, Hashtable hs, string arrBM)
        {
            if (arrBM == "")
            {
                arrBM = "'-1'";
            }

            Hashtable h = new Hashtable();

            TDataAccess TDA = new TDataAccess();

            // The fourth column returns the raw MC0000, which is used to look up counts by name.
            // The Caption column has its spaces removed.
            string strSQL = "select replace(BM0000,' ','') ID, replace(MC0000,' ','') as Caption ,ParentBM ParentCode,MC0000 DeptName from BM_DEPT where MC0000 in (" +
                 arrBM + ") order by len(BM0000),isnull(ColOrder,999)";

            DataView dv = TDA.ExecuteWithQuery(strSQL).Tables[0].DefaultView;


            string strParentCode1 = "  ";
            basic_function bfIfo1 = null;
            foreach (DataRowView dr in dv)
            {
                string strParentCode = dr[2].ToString().Trim();
                if (strParentCode1 != strParentCode)
                {

                    if (h[strParentCode] == null)
                    {
                        bfIfo1 = null;
                    }
                    else
                    {
                        bfIfo1 = (basic_function)h[strParentCode];
                    }
                    strParentCode1 = strParentCode;
                }


                basic_function bfIfo = new basic_function();

                string strBM = dr[0].ToString();
                bfIfo.id = strBM;
                bfIfo.name = dr[1].ToString();
                if (strParentCode.Trim() != "")
                {
                    bfIfo.parent_id = strParentCode.Trim();
                }
                // Counts are keyed by department name from the resumes, so hs is looked up by
                // the trimmed MC0000 name.
                if (hs[dr[3].ToString().Trim()] != null)
                {
                    bfIfo.count = int.Parse(hs[dr[3].ToString().Trim()].ToString());
                }
                if (bfIfo1 == null)
                {
                    tv1.Add(bfIfo);
                }
                else
                {
                    if (bfIfo1.children == null)
                    {
                        bfIfo1.children = new List<basic_function>();
                    }
                    bfIfo1.children.Add(bfIfo);
                }
                h.Add(strBM, bfIfo);
            }

            // A root node "0000" with count 0 is always appended after the department tree.
            bfIfo1 = new basic_function();
            bfIfo1.id = "0000";
            bfIfo1.name = "其它部门";
            bfIfo1.parent_id = "";
            bfIfo1.count = 0;
            tv1.Add(bfIfo1);

        }

        /// <summary>
        /// Looks up the company id stored in fid of a keyconnect row and returns
        /// GetCompanyDetailsByID for it. Returns null when the row is missing or fid is null.
        /// </summary>
        public object GetCompanyDetailsByConnectID(int id)
        {
            TDataAccess TDA = new TDataAccess();
            string strSQL = "";
            strSQL = "select fid from keyconnect where id=" + id.ToString();
            object o = TDA.ExecuteScalar(strSQL);
            if (!Convert.IsDBNull(o) && o != null)
            {
                return GetCompanyDetailsByID(int.Parse(o.ToString()));
            }
            return null;
        }
    }
}
