/*
 * Resolves company records in the KeyCustomer table from several kinds of ID or from a name, and
 * creates a customer row when no name matches. The final ID is passed to
 * GlobalCompany.GetCustomerInfoByID for the current user. GetCompanyDetailsByID decodes its
 * argument by range. Values above 55555555 point at a ZPResumeWork row, values above 33333333 at a
 * ZPResumeInfo row, and negatives at a ZPResumeWork row. The first two branches also write the
 * resolved ID back into the resume tables by company name. The other methods read an invoice title
 * through a project, list a customer's contracts, and update one system parameter when the demo
 * flag is "0".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using SelsaRio.Entity;
using Newtonsoft.Json;
using SelsaRio;
using SelsaRio.Entity.Basic;
using Newtonsoft.Json.Linq;
namespace SelsaRio.Logic
{
    /// <summary>
    /// 公司信息相关
    /// </summary>
    public partial class CompanyMapLogic : BaseLogic
    {
        /// <summary>
        /// 根据公司ID读取公司信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public object GetCompanyDetailsByID(int id)
        {
            // Ranges are tested from the largest offset down, so an ID above 55555555 never
            // reaches the 33333333 branch, and IDs from 0 to 33333333 pass through unchanged. For
            // example, 55555600 gives realid 45, which is a ZPResumeWork row ID.
            if (id>55555555)
            {
                //公司信息。从猎头中导入的。
                 int realid=id-55555555;
                 LsDataAccess.TDataAccess tad=new LsDataAccess.TDataAccess();
                string sql="";
                sql = "select isnull(Company,'') from ZPResumeWork where ID=" + realid.ToString();
                object ob = tad.ExecuteScalar(sql);

                // A missing company becomes '' through isnull and fails the length test. Names of
                // 1 character, or of 30 or more, are also not matched or created. In those cases
                // id becomes 0, and 0 is what GetCustomerInfoByID receives.
                if((!Convert.IsDBNull(ob))&&(ob!=null)&&(ob.ToString().Length>=2)&&(ob.ToString().Length<30))
                {
                    // Both sides are trimmed before comparing, so stray spaces in the stored cname
                    // or in the resume value do not stop a match.
                    sql = "select ID from KeyCustomer where ltrim(rtrim(cname))='" + ob.ToString().Trim().Replace("'", "''") + "'";
                    object obid=tad.ExecuteScalar(sql);
                    if ((!Convert.IsDBNull(obid) ) && (obid!=null))
                    { 
                        //存在客户。
                        id=int.Parse(obid.ToString());
                    }
                    else
                    {
                        //新建客户。
                        sql = "insert into KeyCustomer (share,BDUser,CCreater,CTime,CustomerType,FolderID,CName,CustomerCity,CustomerCityBM,CScope,CScopeBM,CVCnt) values (1," + user.UserID.ToString() + "," + user.UserID.ToString() + ",getdate(),4,'-1','" + ob.ToString().Trim().Replace("'", "''") + "','','','','',1) ; SELECT @@IDENTITY ";
                        // The insert and SELECT @@IDENTITY run as one batch, so ExecuteScalar
                        // returns the new row's identity, which becomes the resolved id.
                        id = int.Parse(tad.ExecuteScalar(sql).ToString());
                    }

                    //更新
                    sql = "update ZPResumeWork set CompanyID="+id.ToString()+" where id="+realid.ToString()+" or Company='"+ob.ToString().Trim().Replace("'", "''")+"'";
                    // This statement is appended so that both updates run in one ExecuteNonQuery
                    // call. Every ZPResumeWork row with the same trimmed company name gets the
                    // resolved CompanyID. ZPResumeInfo rows whose F4 equals that name have F4ID
                    // cleared.
                    sql=sql+" update zpresumeinfo set f4id=null where f4='"+ob.ToString().Trim().Replace("'", "''")+"'";
                    tad.ExecuteNonQuery(sql);
                    

                }
                else
                {
                    id = 0;
                }
            }
            else if (id > 33333333)
            {
                //公司信息。从猎头中导入的。
                int realid = id - 33333333;
                LsDataAccess.TDataAccess tad = new LsDataAccess.TDataAccess();
                string sql = "";
                // This branch reads F4 from ZPResumeInfo instead. For example, 33333345 gives
                // realid 12.
                sql = "select isnull(F4,'') from ZPResumeInfo where ID=" + realid.ToString();
                object ob = tad.ExecuteScalar(sql);

                if ((!Convert.IsDBNull(ob)) && (ob != null) && (ob.ToString().Length >= 2) && (ob.ToString().Length < 30))
                {
                    //检查是否存在该关联
                    sql = "select ID from KeyCustomer where ltrim(rtrim(cname))='" + ob.ToString().Trim().Replace("'", "''") + "'";
                    object obid = tad.ExecuteScalar(sql);
                    if ((!Convert.IsDBNull(obid)) && (obid != null))
                    {
                        //存在客户。
                        id = int.Parse(obid.ToString());
                    }
                    else
                    {
                        //新建客户。
                        sql = "insert into KeyCustomer (share,BDUser,CCreater,CTime,CustomerType,FolderID,CName,CustomerCity,CustomerCityBM,CScope,CScopeBM,CVCnt) values (1," + user.UserID.ToString() + "," + user.UserID.ToString() + ",getdate(),4,'-1','" + ob.ToString().Trim().Replace("'", "''") + "','','','','',1) ; SELECT @@IDENTITY ";
                        id = int.Parse(tad.ExecuteScalar(sql).ToString());
                    }
                    //更新人才
                    sql = "update zpresumeinfo set F4ID=" + id.ToString() + " where id=" + realid.ToString() + " or F4='" + ob.ToString().Replace("'", "''") + "'";
                    //更新项目。
                    sql=sql+" update ZPResumeWork set CompanyID=" + id.ToString() + " where Company='" + ob.ToString().Trim().Replace("'", "''") + "'";
                    // Unlike the branch above, F4ID is set to the resolved id rather than cleared.
                    // The F4 match uses the untrimmed name, while the Company match uses the
                    // trimmed one.
                    tad.ExecuteNonQuery(sql);
                }
                else
                {
                    id = 0;
                }
            }
            else if (id < 0)
            {
                //以前从ZPResumeWork读取id的，后来修改为从简历中读取id后，对应的WorkId是负数。
                LsDataAccess.TDataAccess tad = new LsDataAccess.TDataAccess();
                string sql = "";
                // The sign is flipped so that id becomes the ZPResumeWork row ID, so -45 reads row
                // 45. This branch has no length check and writes nothing back to the resume
                // tables.
                id = -id;
                sql = "select company from zpresumework where id=" + id.ToString();
                object ob = tad.ExecuteScalar(sql);

                if ((!Convert.IsDBNull(ob)) && (ob != null))
                {
                    // The cname match here is exact and untrimmed, but a created row stores the
                    // trimmed name. A name with surrounding spaces therefore inserts a new row
                    // each time.
                    sql = "select id from keycustomer where cname='" + ob.ToString().Replace("'", "''") + "'";
                    object obid = tad.ExecuteScalar(sql);
                    if (Convert.IsDBNull(obid) || (obid==null))
                    {
                        //未找到对应的公司，自动积压 一个公司。
                        sql = "insert into KeyCustomer (share,BDUser,CCreater,CTime,CustomerType,FolderID,CName,CustomerCity,CustomerCityBM,CScope,CScopeBM,CVCnt) values  (1," + user.UserID.ToString() + "," + user.UserID.ToString() + ",getdate(),4,'-1','" + ob.ToString().Trim().Replace("'", "''") + "','','','','',1) ; SELECT @@IDENTITY ";
                        id = int.Parse(tad.ExecuteScalar(sql).ToString());
                    }
                    else
                    {
                        id = int.Parse(obid.ToString());
                    }
                    
                    
                }
                else
                {
                    // When the work row is missing or its company is null, id 0 is passed on.
                    id = 0;
                }
            }
            // IDs that fall in no branch reach this call unchanged.
            return SelsaRio.Logic.GlobalCompany.GetCustomerInfoByID(id, user.UserID, true);
        }

        public object GetCompanyDetailsByName(string name)
        {
            LsDataAccess.TDataAccess tad = new LsDataAccess.TDataAccess();
            string sql = "";
            int id = 0;
            // A null name is looked up as an empty string. The match is exact against the
            // untrimmed cname.
            sql = "select id from keycustomer where cname='"+(name ?? "").Replace("'", "''")+"'";
            object obid = tad.ExecuteScalar(sql);
            if (Convert.IsDBNull(obid) || (obid == null))
            {
                //未找到对应的公司，自动积压 一个公司。
                sql = "insert into KeyCustomer (share,BDUser,CCreater,CTime,CustomerType,FolderID,CName,CustomerCity,CustomerCityBM,CScope,CScopeBM,CVCnt) values  (1," + user.UserID.ToString() + "," + user.UserID.ToString() + ",getdate(),4,'-1','" + name.ToString().Trim().Replace("'", "''") + "','','','','',1) ; SELECT @@IDENTITY ";
                // The identity of the inserted row is parsed as the customer ID, as in the
                // branches of GetCompanyDetailsByID.
                id = int.Parse(tad.ExecuteScalar(sql).ToString());
            }
            else
            {
                id = int.Parse(obid.ToString());
            }

            return SelsaRio.Logic.GlobalCompany.GetCustomerInfoByID(id, user.UserID, true);
        }
        /// <summary>
        /// 读取开票抬头
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public object GetPayTitle(int id)
        {
            LsDataAccess.TDataAccess tad = new LsDataAccess.TDataAccess();
            string sql = "";
            // The project's PCustomer column selects the KeyCustomer row. A missing project, or a
            // null PayTitle, yields the empty string set below.
            sql = "select PayTitle from KeyCustomer where id in (select PCustomer from KeyProject where ID=" + id.ToString() + ")";
            object ob = tad.ExecuteScalar(sql);
            if (Convert.IsDBNull(ob) || (ob == null))
            {
                ob = "";

            }
            // The flag is true even when the title is empty.
            return new SelsaRio.Entity.an<bool,string>(true,ob.ToString());
        }
        #region "合同信息相关"

        /// <summary>
        /// 读取公司对应的合同信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>

        public object GetContractsByCompanyID(int id)
        {
            LsDataAccess.TDataAccess tad = new LsDataAccess.TDataAccess();
            string sql = "";
            List<contract_contract> datas = new List<contract_contract>();
            // Contracts are returned newest first, by descending ID.
            sql = "select ID,HTBegin,HTEnd,invoiceTitle,F1,HTPay,HTName,HTRemark from keycustomer_ht where CustomerID=" + id.ToString()+" order by ID desc";
            System.Data.DataView dv = tad.ExecuteWithQuery(sql).Tables[0].DefaultView;
            foreach (System.Data.DataRowView row in dv)
            {
                contract_contract cc = new contract_contract();
                cc.startDate = row["HTBegin"].ToString();
                cc.expireDate = row["HTEnd"].ToString();
                cc.invoiceTitle = row["invoiceTitle"].ToString();
                // client is taken from the argument rather than the row, and the query already
                // filters rows by CustomerID.
                cc.client = id;
                cc.probation = row["F1"].ToString();
                cc.feeStructure= row["HTPay"].ToString();
                cc.id = int.Parse(row["ID"].ToString());
                cc.contractName = row["HTName"].ToString();
                // DBNull columns above become empty strings through ToString. HTRemark alone keeps
                // the default value of contract_contract when it is null.
                if ((!Convert.IsDBNull(row["HTRemark"])) && (row["HTRemark"] != null))
                {
                    cc.HTRemark = row["HTRemark"].ToString();
                }
                datas.Add(cc);
            }
            return datas;
        }
        #endregion
        public object SetySysParams(object data)
        {
            LsDataAccess.TDataAccess tad = new LsDataAccess.TDataAccess();
            string sql = "";
            // The update runs only when the demo flag parameter is "0".
            if (GlobalView.GetDemoSystemFlagParam() == "0")
            {
                // data is read dynamically and must expose value and paramname members. Quotes in
                // both are doubled before they go into the SQL.
                sql = "update ysysparams set paramvalue='" + Convert.ToString((object)((dynamic)data).value).Replace("'", "''") + "' where paramname='" + Convert.ToString((object)((dynamic)data).paramname).Replace("'", "''") + "'";
                if (tad.ExecuteNonQuery(sql))
                {
                    return new bl<bool, string>(true, "配置成功。");
                }
            }
            // This result is returned both when the flag is not "0" and when ExecuteNonQuery
            // reports false.
            return new bl<bool,string>(false,"试用系统不能配置。");
        }
    }
}
