/*
 * Resolves company names and encoded ids to rows in KeyCustomer, inserting a new KeyCustomer row
 * when no name matches, and writes the resolved id back into the resume tables (ZPResumeInfo.F4ID,
 * ZPResumeWork.CompanyID). Ids above 33333333 or 55555555 carry a row id of ZPResumeInfo or
 * ZPResumeWork after the offset is subtracted, and negative ids carry a ZPResumeWork row id. The
 * detail methods then apply demo and permission checks driven by GlobalView flags before handing
 * the final id to GlobalCompany, which builds the returned data. Each method opens its own
 * TDataAccess and uses the inherited user for creator ids and access filters; contracts of a
 * company are listed with a per-user visibility filter.
 */
using System;
using System.Data;
using LsDataAccess;
using SelsaRio.Entity;
using System.Collections.Generic;
using System.Web;
using SelsaRio.Core;
using System.Web.Services;
using System.Runtime.Caching;
using Newtonsoft.Json;
using SelsaRio.KeyWinControl;
using System.Data.SqlClient;
using System.Net.Mail;
using System.Security.AccessControl;

namespace SelsaRio.Logic
{
    public partial class CompanyLogic: BaseLogic
    {

        /// <summary>
        /// Resolves a name to a KeyCustomer id, then uses the incoming id to decide which resume
        /// rows get relinked to it. Lookup order is: a row whose trimmed cname matches and whose
        /// folderid is not '-1', then any row with that name, and only then a new row. The result
        /// is wrapped in an anonymous object whose data is the resolved id.
        /// </summary>
        public object GetIDByName(string name, int id)
        {

            TDataAccess da = new TDataAccess();
            string sql = "";
            int v = 0;
            
            
            // The name is trimmed and single quotes are doubled before being placed in the
            // literal; a null name throws a NullReferenceException at Trim.
            sql = "select ID from KeyCustomer where ltrim(rtrim(cname))='" + name.Trim().Replace("'", "''") + "' and isnull(folderid,'')<>'-1'";
            object oid = da.ExecuteScalar(sql);
            // The scalar is rejected both as DBNull and as null, so a missing row and a NULL ID
            // both fall through to the next lookup.
            if (!Convert.IsDBNull(oid) && oid !=null)
            {
                v = int.Parse(oid.ToString());
            }
            else
            {
                sql = "select ID from KeyCustomer where ltrim(rtrim(cname))='" + name.Trim().Replace("'", "''") + "'";
                oid = da.ExecuteScalar(sql);
                if (!Convert.IsDBNull(oid) && oid != null)
                {
                    v = int.Parse(oid.ToString());
                }
                else
                {
                    // New rows get FolderID '-1', CustomerType 4 and the current user as both
                    // BDUser and CCreater; the same batch ends with SELECT @@IDENTITY so
                    // ExecuteScalar returns the new id.
                    sql = "insert into KeyCustomer (share,BDUser,CCreater,CTime,CustomerType,FolderID,CName,CustomerCity,CustomerCityBM,CScope,CScopeBM,CVCnt) values (1," + user.UserID.ToString() + "," + user.UserID.ToString() + ",getdate(),4,'-1','" + name.ToString().Trim().Replace("'", "''") + "','','','','',1) ; SELECT @@IDENTITY ";
                    v = int.Parse(da.ExecuteScalar(sql).ToString());
                }
            }



            // Ids in (33333333, 55555555] address ZPResumeInfo. Example: id 33333340 gives zp 7,
            // so row 7 and every row with F4 equal to the name get F4ID = v, and ZPResumeWork rows
            // with that Company get CompanyID = v.
            if(id>33333333 && id<=55555555)
            {
                int zp = id - 33333333;
                sql = "update zpresumeinfo set F4ID=" + v.ToString() + " where id=" + zp.ToString() + " or F4='" + name.ToString().Trim().Replace("'", "''") + "'";
                sql = sql + " update ZPResumeWork set CompanyID=" + v.ToString() + " where Company='" + name.ToString().Trim().Replace("'", "''") + "'";
                da.ExecuteNonQuery(sql);
            }
            else if(id>55555555)
            {
                // Ids above 55555555 address ZPResumeWork instead. Example: id 55555560 gives row
                // 5 there; that row and every row with the same Company are relinked, then
                // ZPResumeInfo rows with matching f4.
                int sql0 = id - 55555555;
                sql = "update ZPResumeWork set CompanyID=" + v.ToString() + " where id=" + sql0.ToString() + " or Company='" + name.ToString().Trim().Replace("'", "''") + "'";
                sql = sql + " update zpresumeinfo set f4id=" + v.ToString() + " where f4='" + name.ToString().Trim().Replace("'", "''") + "'";
                da.ExecuteNonQuery(sql);
            }
            else if (id.ToString() != v.ToString())
            {
                sql = "select count(1) from keycustomer where  id="+id.ToString()+" and cname='"+name.Replace("'", "''")+"' and isnull(folderid,'')<>'-1'";
                if(da.ExecuteScalar(sql).ToString()=="0")
                {
                    sql = "update zpresumeinfo set F4ID=" + v.ToString() + " where F4='" + name.ToString().Trim().Replace("'", "''") + "'";
                    sql = sql + " update ZPResumeWork set CompanyID=" + v.ToString() + " where Company='" + name.ToString().Trim().Replace("'", "''") + "'";
                    da.ExecuteNonQuery(sql);
                }
            }


            // The status is true on every path that returns; failures surface as exceptions from
            // the data access or int.Parse.
            return new
            {
                status = true,
                message = "",
                error = "",
                data = v
            };
        }

        /// <summary>
        /// Returns customer details for an id that may be encoded. Encoded ids are first turned
        /// into a KeyCustomer id, creating the customer and relinking resume rows if needed, then
        /// demo and permission checks run, and finally GlobalCompany builds the result.
        /// </summary>
        public object GetCompanyDetailsByID(int id)
        {
            // This test must stay before the > 33333333 test, because every id above 55555555 also
            // satisfies that one.
            if(id>55555555)
            {
                int zpw = id - 55555555;
                TDataAccess da = new TDataAccess();
                string sql = "";


                sql = "select isnull(Company,'') from ZPResumeWork where ID=" + zpw.ToString();
                object o0 = da.ExecuteScalar(sql);
                // Only company names of 2 to 29 characters are resolved; anything else, including
                // an empty name, sets id to 0, and the checks below then run against id 0.
                if(!Convert.IsDBNull(o0) && o0!=null && o0.ToString().Length>=2 && o0.ToString().Length < 30)
                {
                    sql = "select ID from KeyCustomer where ltrim(rtrim(cname))='" + o0.ToString().Trim().Replace("'", "''") + "'";
                    object oid = da.ExecuteScalar(sql);
                    if (!Convert.IsDBNull(oid) && oid != null)
                    {
                        id = int.Parse(oid.ToString());
                    }
                    else
                    {
                        sql = "insert into KeyCustomer (share,BDUser,CCreater,CTime,CustomerType,FolderID,CName,CustomerCity,CustomerCityBM,CScope,CScopeBM,CVCnt) values (1," + user.UserID.ToString() + "," + user.UserID.ToString() + ",getdate(),4,'-1','" + o0.ToString().Trim().Replace("'", "''") + "','','','','',1) ; SELECT @@IDENTITY ";

                        id = int.Parse(da.ExecuteScalar(sql).ToString());
                    }

                    // The given ZPResumeWork row plus all rows with the same Company text, and
                    // ZPResumeInfo rows with that f4, are all pointed at the resolved id.
                    sql = "update ZPResumeWork set CompanyID=" + id.ToString() + " where id=" + zpw.ToString() + " or Company='" + o0.ToString().Trim().Replace("'", "''") + "'";
                    sql = sql + " update zpresumeinfo set f4id=" + id.ToString() + " where f4='" + o0.ToString().Trim().Replace("'", "''") + "'";
                    da.ExecuteNonQuery(sql);
                }
                else
                {
                    id = 0;
                }
            }
            else if(id>33333333)
            {
                // Example: id 33333350 reads F4 from ZPResumeInfo row 17.
                int zpid = id - 33333333;
                TDataAccess da = new TDataAccess();
                string sql = "";


                sql = "select isnull(F4,'') from ZPResumeInfo where ID=" + zpid.ToString();
                object o0 = da.ExecuteScalar(sql);
                if (!Convert.IsDBNull(o0) && o0 != null && o0.ToString().Length >= 2 && o0.ToString().Length < 30)
                {
                    sql = "select ID from KeyCustomer where ltrim(rtrim(cname))='" + o0.ToString().Trim().Replace("'", "''") + "'";
                    object oid = da.ExecuteScalar(sql);
                    if (!Convert.IsDBNull(oid) && oid != null)
                    {
                        id = int.Parse(oid.ToString());
                    }
                    else
                    {
                        sql = "insert into KeyCustomer (share,BDUser,CCreater,CTime,CustomerType,FolderID,CName,CustomerCity,CustomerCityBM,CScope,CScopeBM,CVCnt) values (1," + user.UserID.ToString() + "," + user.UserID.ToString() + ",getdate(),4,'-1','" + o0.ToString().Trim().Replace("'", "''") + "','','','','',1) ; SELECT @@IDENTITY ";

                        id = int.Parse(da.ExecuteScalar(sql).ToString());
                    }

                    // Mirrors the ZPResumeWork branch with the tables swapped: the given
                    // ZPResumeInfo row and name matches first, then ZPResumeWork rows by Company.
                    sql = "update zpresumeinfo set F4ID=" + id.ToString() + " where id=" + zpid.ToString() + " or F4='" + o0.ToString().Trim().Replace("'", "''") + "'";
                    sql = sql + " update ZPResumeWork set CompanyID=" + id.ToString() + " where Company='" + o0.ToString().Trim().Replace("'", "''") + "'";
                    da.ExecuteNonQuery(sql);
                }
                else
                {
                    id = 0;
                }
            }
            else if(id<0)
            {
                TDataAccess da = new TDataAccess();
                string sql = "";


                // The sign is dropped to get a ZPResumeWork row id; galiasn keeps it because id is
                // overwritten by the customer lookup below.
                id = -id;
                int galiasn = id;
                sql = "select company from zpresumework where id=" + id.ToString();
                object o0 = da.ExecuteScalar(sql);
                if(!Convert.IsDBNull(o0) && o0 != null)
                {
                    // Here the cname match is exact, without the ltrim/rtrim used in the other
                    // branches.
                    sql = "select id from keycustomer where cname='" + o0.ToString().Replace("'", "''") + "'";
                    object o1 = da.ExecuteScalar(sql);
                    if (Convert.IsDBNull(o1) || o1 == null)
                    {
                        sql = "insert into KeyCustomer (share,BDUser,CCreater,CTime,CustomerType,FolderID,CName,CustomerCity,CustomerCityBM,CScope,CScopeBM,CVCnt) values  (1," + user.UserID.ToString() + "," + user.UserID.ToString() + ",getdate(),4,'-1','" + o0.ToString().Trim().Replace("'", "''") + "','','','','',1) ; SELECT @@IDENTITY ";

                        id = int.Parse(da.ExecuteScalar(sql).ToString());
                    }
                    else
                    {
                        id = int.Parse(o1.ToString());
                    }



                    // Only ZPResumeWork is relinked in this branch; ZPResumeInfo is left
                    // unchanged.
                    sql = "update ZPResumeWork set CompanyID=" + id.ToString() + " where id=" + galiasn.ToString() + " or Company='" + o0.ToString().Replace("'", "''") + "'";
                    da.ExecuteNonQuery(sql);
                }
                else
                {
                    id = 0;
                }
            }

            // When the demo flag is "1", a customer whose cno is '99999999' is refused with a
            // no-permission message instead of details.
            if(GlobalView.GetDemoSystemFlagParam()=="1")
            {
                LsDataAccess.TDataAccess da0 = new LsDataAccess.TDataAccess();
                string sql = "";


                sql = "select count(1) from KeyCustomer where id=" + id.ToString() + " and cno='99999999' ";
                if(da0.ExecuteScalar(sql).ToString()=="1")
                {
                    return new BaseEntity<string, string> { status = false, data = "", message = "没有权限打开这家公司信息,请联系管理员." };
                }
            }

            // The permission check is skipped for UserID -99 and when the details flag is not "1".
            if(user.UserID!=-99)
            {
                if(GlobalView.GetDetailsFlagParam()== "1")
                {
                    LsDataAccess.TDataAccess da0 = new LsDataAccess.TDataAccess();
                    string sql = "";


                    // The row must be outside folder '-1' or have a CustomerType; with the second
                    // flag set, CustomerType 4 (NULL treated as 0) is excluded as well.
                    sql = "select count(1) from KeyCustomer where (isnull(FolderID,'')<>'-1' or CustomerType is not null) and ID=" + id.ToString() + " ";
                    if (GlobalView.GetCustomerCompanyTowTFlagParam() == "1")
                    {
                        sql = sql + " and (isnull(KeyCustomer.CustomerType,0)<>4) ";
                    }

                    string strAssign = "";
                    // GetCustomerAssign supplies an extra SQL condition; an empty one becomes 1=1
                    // so it restricts nothing.
                    strAssign = GetCustomerAssign();
                    if(strAssign.Trim()=="")
                    {
                        strAssign = "1=1";
                    }
                    sql = sql + " and (" + strAssign + ") ";
                    if(da0.ExecuteScalar(sql).ToString()=="0")
                    {
                        // A row that failed the filter is still allowed when it has FolderID -1
                        // and CustomerType 4, which is exactly the shape of the rows inserted
                        // above, so freshly created companies stay openable.
                        sql = "select count(1) from keycustomer where ID=" + id.ToString() + " and FolderID=-1 and CustomerType=4";
                        if(da0.ExecuteScalar(sql).ToString()=="0")
                        {
                            return new BaseEntity<string, string> { status = false, data = "", message = "没有权限打开这家公司信息,请联系管理员." };
                        }
                    }
                }
            }

            // The final id, which may be 0 after a failed decode, goes to GlobalCompany together
            // with the user id.
            return GlobalCompany.GetCustomerInfoByID(id, user.UserID, true);
        }
        /// <summary>
        /// Variant for the extended field set. Every id above 33333333 is treated as a ZPResumeInfo
        /// offset (no ZPResumeWork branch), only ZPResumeInfo is relinked, and the negative branch
        /// relinks nothing. Only the demo check applies, not the details permission check.
        /// </summary>
        public object GetCompanyDetailsByIDMoreField(int id)
        {
            if (id > 33333333)
            {
                // Example: id 55555560 becomes zpid 22222227 here, not ZPResumeWork row 5 as in
                // GetCompanyDetailsByID.
                int zpid = id - 33333333;
                TDataAccess da = new TDataAccess();
                string sql = "";


                sql = "select isnull(F4,'') from ZPResumeInfo where ID=" + zpid.ToString();
                object o0 = da.ExecuteScalar(sql);
                if (!Convert.IsDBNull(o0) && o0 != null && o0.ToString().Length >= 2 && o0.ToString().Length < 30)
                {
                    sql = "select ID from KeyCustomer where ltrim(rtrim(cname))='" + o0.ToString().Trim().Replace("'", "''") + "'";
                    object oid = da.ExecuteScalar(sql);
                    if (!Convert.IsDBNull(oid) && oid != null)
                    {
                        id = int.Parse(oid.ToString());
                    }
                    else
                    {
                        sql = "insert into KeyCustomer (share,BDUser,CCreater,CTime,CustomerType,FolderID,CName,CustomerCity,CustomerCityBM,CScope,CScopeBM,CVCnt) values (1," + user.UserID.ToString() + "," + user.UserID.ToString() + ",getdate(),4,'-1','" + o0.ToString().Trim().Replace("'", "''") + "','','','','',1) ; SELECT @@IDENTITY ";

                        id = int.Parse(da.ExecuteScalar(sql).ToString());
                    }

                    // Unlike the other branches, the F4 comparison uses the untrimmed name while
                    // the lookup above used the trimmed one.
                    sql = "update zpresumeinfo set F4ID=" + id.ToString() + " where id=" + zpid.ToString() + " or F4='" + o0.ToString().Replace("'", "''") + "'";
                    da.ExecuteNonQuery(sql);
                }
                else
                {
                    id = 0;
                }
            }
            else if (id < 0)
            {
                TDataAccess da = new TDataAccess();
                string sql = "";


                id = -id;
                sql = "select company from zpresumework where id=" + id.ToString();
                object o0 = da.ExecuteScalar(sql);
                if (!Convert.IsDBNull(o0) && o0 != null)
                {
                    sql = "select id from keycustomer where cname='" + o0.ToString().Replace("'", "''") + "'";
                    object o1 = da.ExecuteScalar(sql);
                    if (Convert.IsDBNull(o1) || o1 == null)
                    {
                        sql = "insert into KeyCustomer (share,BDUser,CCreater,CTime,CustomerType,FolderID,CName,CustomerCity,CustomerCityBM,CScope,CScopeBM,CVCnt) values  (1," + user.UserID.ToString() + "," + user.UserID.ToString() + ",getdate(),4,'-1','" + o0.ToString().Trim().Replace("'", "''") + "','','','','',1) ; SELECT @@IDENTITY ";

                        id = int.Parse(da.ExecuteScalar(sql).ToString());
                    }
                    else
                    {
                        id = int.Parse(o1.ToString());
                    }
                }
                else
                {
                    id = 0;
                }
            }


            if (GlobalView.GetDemoSystemFlagParam() == "1")
            {
                LsDataAccess.TDataAccess da0 = new LsDataAccess.TDataAccess();
                string sql = "";


                sql = "select count(1) from KeyCustomer where id=" + id.ToString() + " and cno='99999999' ";
                if (da0.ExecuteScalar(sql).ToString() == "1")
                {
                    return new BaseEntity<string, string> { status = false, data = "", message = "没有权限打开这家公司信息,请联系管理员." };
                }
            }

            return GlobalCompany.GetCustomerInfoByIDMoreField(id, user.UserID, true);
        }
        /// <summary>
        /// Extended details for the open view: the id is used as given with no offset decoding, and
        /// only customers with opennet = 1 are returned.
        /// </summary>
        public object GetCompanyDetailsByIDMoreFieldOpen(int id)
        {
            // When the HR-and-self-login flag is "0" the method returns the integer 0 rather than
            // a status entity.
            if (GlobalView.GetHRAndSelfLoginFlagParam() == "0")
            {
                return 0;
            }

            LsDataAccess.TDataAccess da0 = new LsDataAccess.TDataAccess();
            string sql = "";

            sql = "select count(1) from keycustomer where isnull(opennet,0)=1 and id=" + id.ToString();
            // A customer that is not marked open gets status false with an empty message, distinct
            // from the demo refusal below.
            if (da0.ExecuteScalar(sql).ToString() == "0")
            {
                return new BaseEntity<string, string> { status = false, data = "", message = "" };
            }

            if (GlobalView.GetDemoSystemFlagParam() == "1")
            {
                sql = "select count(1) from KeyCustomer where id=" + id.ToString() + " and cno='99999999' ";
                if (da0.ExecuteScalar(sql).ToString() == "1")
                {
                    return new BaseEntity<string, string> { status = false, data = "", message = "没有权限打开这家公司信息,请联系管理员." };
                }
            }

            return GlobalCompany.GetCustomerInfoByIDMoreFieldOpen(id, user.UserID, true);
        }
        /// <summary>
        /// Same open view but reached through a KeyProject id: the project must have opennet = 1,
        /// and its pcustomer becomes the customer id. No demo check runs on this path.
        /// </summary>
        public object GetCompanyDetailsByProjectIDMoreFieldOpen(int pid)
        {
            if (GlobalView.GetHRAndSelfLoginFlagParam() == "0")
            {
                return 0;
            }

            LsDataAccess.TDataAccess da0 = new LsDataAccess.TDataAccess();
            string sql = "";

            sql = "select pcustomer from keyproject where isnull(opennet,0)=1 and id=" + pid.ToString();
            object o0 = da0.ExecuteScalar(sql);
            if (Convert.IsDBNull(o0) || o0==null)
            {
                return new BaseEntity<string, string> { status = false, data = "", message = "" };
            }

            // int.Parse assumes pcustomer holds an integer; a non-numeric value throws.
            return GlobalCompany.GetCustomerInfoByIDMoreFieldOpen(int.Parse(o0.ToString()), user.UserID, true);
        }

        /// <summary>
        /// Looks up a customer by exact cname and creates one with the same defaults as the other
        /// inserts when none exists. No demo or permission check runs before the details are
        /// fetched.
        /// </summary>
        public object GetCompanyDetailsByName(string name)
        {
            int id = 0;
            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
            string sql = "";


            sql = "select id from keycustomer where cname='" + name.Replace("'", "''") + "'";
            object o0 = da.ExecuteScalar(sql);
            if (Convert.IsDBNull(o0) || o0 == null)
            {
                sql = "insert into KeyCustomer (share,BDUser,CCreater,CTime,CustomerType,FolderID,CName,CustomerCity,CustomerCityBM,CScope,CScopeBM,CVCnt) values  (1," + user.UserID.ToString() + "," + user.UserID.ToString() + ",getdate(),4,'-1','" + name.ToString().Trim().Replace("'", "''") + "','','','','',1) ; SELECT @@IDENTITY ";

                id = int.Parse(da.ExecuteScalar(sql).ToString());
            }
            else
            {
                id = int.Parse(o0.ToString());
            }

            return GlobalCompany.GetCustomerInfoByID(id, user.UserID, true);
        }

        /// <summary>
        /// The id here is a KeyProject id; the pay title comes from that project's customer.
        /// </summary>
        public object GetPayTitle(int id)
        {
            // The title is read only when the new-pay-auto flag is "0"; otherwise an empty title
            // is returned with status true.
            if (GlobalView.GetNewPayAutoFlagParam() == "0")
            {
                LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
                string sql = "";
                sql = "select PayTitle from KeyCustomer where id in (select PCustomer from KeyProject where ID=" + id.ToString() + ")";
                object o0 = da.ExecuteScalar(sql);
                // A missing project, customer or NULL PayTitle all yield an empty string.
                if (Convert.IsDBNull(o0) || o0 == null)
                {
                    o0 = "";
                }

                return new
                {
                    status = true,
                    data = o0.ToString()
                };
            }

            return new
            {
                status = true,
                data = ""
            };
        }
        /// <summary>
        /// 根据公司ID获取合同
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public object GetContractsByCompanyID(int id)
        {
            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
            string sql = "";
            List<SelsaRio.Entity.Basic.contract_contract> contracts=new List<SelsaRio.Entity.Basic.contract_contract>();
            // isnull gives HTCode, MaintenanceUser and AnnexCnt usable defaults and makes a NULL
            // share count as 1; other columns come through raw, and a DBNull there becomes ""
            // through ToString.
            sql = "select ID,isnull(HTCode,'') HTCode,HTBegin,HTEnd,invoiceTitle,F1,HTPay,HTName,HTRemark,isnull(AnnexCnt,0) AnnexCnt,isnull(MaintenanceUser,'') MaintenanceUser,isnull(share,1) share  from keycustomer_ht where CustomerID=" + id.ToString();
            // For users other than -99 a contract is visible when the user created it, when share
            // is 1 or 2, when its creator is among the A01 rows allowed by
            // TWebUser.GetTableFilter, or when the user is in MaintenanceUser. Both sides of the
            // LIKE are wrapped in commas, so user 5 matches ",3,5,8," but not ",15,".
            if (user.UserID != -99)
            {
                sql = sql + " and (keycustomer_ht.CreUser="+user.UserID.ToString() + " or isnull(keycustomer_ht.share,1) in (1,2) or keycustomer_ht.CreUser in (select A0188 from A01 where "+TWebUser.GetTableFilter("","A01",user.UserID)+ ") or (','+isnull(keycustomer_ht.MaintenanceUser,'')+',') like '%,"+user.UserID.ToString()+ ",%')";
            }
            // Highest ID first.
            sql += " order by ID desc";
            var dv = da.ExecuteWithQuery(sql).Tables[0].DefaultView;
            foreach (DataRowView item in dv)
            {
                // Each row is parsed inside its own try, so a row that fails, for example on
                // int.Parse of ID or AnnexCnt, is dropped and the remaining rows are still
                // returned.
                try
                {
                    SelsaRio.Entity.Basic.contract_contract contract = new SelsaRio.Entity.Basic.contract_contract();
                    contract.startDate = item["HTBegin"].ToString();
                    contract.expireDate = item["HTEnd"].ToString();
                    contract.invoiceTitle = item["invoiceTitle"].ToString();
                    contract.client = id;
                    contract.probation = item["F1"].ToString();
                    contract.feeStructure = item["HTPay"].ToString();
                    contract.id =int.Parse(item["ID"].ToString());
                    contract.contractName = item["HTName"].ToString();
                    // HTRemark is only assigned for non-NULL values and otherwise keeps whatever
                    // the entity was created with.
                    if(!Convert.IsDBNull(item["HTRemark"]) && item["HTRemark"]!=null)
                    {
                        contract.HTRemark = item["HTRemark"].ToString();
                    }
                    contract.invoiceNumber = item["HTCode"].ToString();
                    contract.attachment_count = int.Parse(item["AnnexCnt"].ToString());
                    if (!Convert.IsDBNull(item["MaintenanceUser"]) && item["MaintenanceUser"] != null && item["MaintenanceUser"].ToString()!="")
                    {
                        try
                        {
                            // Blank entries from stray commas are skipped; the inner catch means a
                            // bad id stops adding the remaining maintainers but keeps the contract
                            // itself.
                            foreach (var id0 in item["MaintenanceUser"].ToString().Split(','))
                            {
                                // Each maintainer's display name is looked up separately through
                                // GlobalView.GetChineseA0101byA0188.
                                if (id0.Trim() != "")
                                    contract.MaintenanceUser.Add(new SelsaRio.Entity.OA.user {id=int.Parse(id0.Trim()),name= GlobalView.GetChineseA0101byA0188(id0.Trim()) });
                            }
                        }
                        catch (Exception ex0 )
                        {

                        }
                    }
                    contract.ishare = int.Parse(item["share"].ToString());
                    contracts.Add(contract);
                }
                catch(Exception ex0)
                {

                }
            }

            // The list is returned bare rather than in a status wrapper, and is empty when no
            // contract matches or every row failed.
            return contracts;
        }
    }
}
