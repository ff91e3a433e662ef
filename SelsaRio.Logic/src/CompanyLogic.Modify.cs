/*
 * Saves clients in KeyCustomer from the client forms and reads a client's contacts. Every entry
 * point funnels into SaveCustomer, which maps form keys to KeyCustomer columns in a dictionary and
 * then builds a numbered-parameter update or insert from it. SaveCustomerByName and the
 * contact-based entry points only work out data.id first, which decides whether SaveCustomer
 * updates or inserts. GetContactsHaveRight adds a visibility filter for every user except UserID
 * -99.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SelsaRio.Core;
using SelsaRio.Entity;
using SelsaRio.Entity.Query;

namespace SelsaRio.Logic
{
    /// <summary>
    /// Add or edit a client (KeyCustomer) from the client form; the fields are those GlobalCompany.GetCustomerInfoBy…
    /// returns (name, name1, city, industry, ext1..ext4 …, moref1.. for the MoreField forms); data.id &gt; 0 edits it.
    /// </summary>
    public partial class CompanyLogic : BaseLogic
    {
        /// <summary>
        /// Form key (left) to KeyCustomer column (right); SaveCustomer copies each key that is
        /// present as a string, and absent keys leave the column untouched on update.
        /// </summary>
        private static readonly string[,] CustomerTextFields =
        {
            { "name", "CName" }, { "name1", "CAllName" }, { "nature", "CType" }, { "scale", "CScale" }, { "source", "CF1" },
            { "customerprofile", "cremark" }, { "unnamed", "cremark1" }, { "fax", "cfax" }, { "paytitle", "PayTitle" },
            { "established_time", "establishedtime" }, { "culture", "culture" }, { "interviewprocess", "interviewprocess" },
            { "developmentphase", "developmentphase" }, { "organization", "organization" }, { "strategy", "strategy" },
            { "domain1", "domain1" }, { "bg", "bg" }, { "product", "product" }, { "production", "production" },
            { "opponent", "opponent" }, { "workday", "workday" }, { "welfare1", "welfare1" }, { "welfare2", "welfare2" },
            { "salaryStructure", "salaryStructure" }
        };

        public object ModifyCompany(dynamic data)
        {
            // Plain form: moreField false, so moref1..30 are ignored; type 1 applies only when a
            // new client is inserted.
            return SaveCustomer(data, user, false, 1);
        }

        public object ModifyCompanyMoreField(dynamic data)
        {
            // Same save as ModifyCompany, except that moref1..30 are also written to
            // MoreF1..MoreF30.
            return SaveCustomer(data, user, true, 1);
        }

        /// <summary>A client contact edits his own company (KeyConnect.FID of the signed-in contact).</summary>
        public object ModifyCompanyMoreFieldByConnectID(dynamic data)
        {
            // The signed-in user's id is looked up as a KeyConnect ID, so this only finds a
            // company for a contact login.
            object fid = ParamSql.Scalar("select FID from KeyConnect where ID=@p0", user.UserID);
            if (fid == null || Convert.IsDBNull(fid))
            {
                return new BaseEntity<string, string> { status = false, data = "", message = "没有找到所属公司" };
            }
            // Overwrites any id the client sent, so a contact can only edit the company he belongs
            // to.
            data.id = Convert.ToInt32(fid);
            return SaveCustomer(data, user, true, 1);
        }

        /// <summary>Open import form: a client of the same name is updated rather than added twice.</summary>
        public object ModifyCompanyForElroRenOpen(dynamic data)
        {
            return SaveCustomerByName(data, user, 1);
        }

        internal static BaseEntity<string, string> SaveCustomerByName(dynamic data, User u, int customerType)
        {
            // The lookup runs only for a new record; an explicit positive id is kept as is.
            if (data.name != null && (data.id == null || Convert.ToInt32(data.id) <= 0))
            {
                // Compares trimmed names on both sides, so " Foo " matches a stored "Foo".
                object id = ParamSql.Scalar("select ID from KeyCustomer where ltrim(rtrim(CName))=@p0", data.name.ToString().Trim());
                if (id != null && !Convert.IsDBNull(id))
                {
                    // With an id set, SaveCustomer takes its update branch and skips the
                    // duplicate-name refusal.
                    data.id = Convert.ToInt32(id);
                }
            }
            return SaveCustomer(data, u, true, customerType);
        }

        internal static BaseEntity<string, string> SaveCustomer(dynamic data, User u, bool moreField, int customerType)
        {
            // Column to value; order matters because vals and the @pN numbering both follow this
            // dictionary's enumeration.
            Dictionary<string, object> cols = new Dictionary<string, object>();
            for (int i = 0; i < CustomerTextFields.GetLength(0); i++)
            {
                var v = data[CustomerTextFields[i, 0]];
                if (v != null) cols[CustomerTextFields[i, 1]] = v.ToString();
            }
            string[] ext = { "CPhone", "CDress", "CNet", "CMail" };
            for (int i = 0; i < 4; i++)
            {
                var v = data["ext" + (i + 1)];
                // Only the "value" part of each ext entry is stored: ext1 CPhone, ext2 CDress,
                // ext3 CNet, ext4 CMail.
                if (v != null) cols[ext[i]] = JsonParser.Part(v, "value").ToString();
            }
            if (data.city != null)
            {
                string bm = JsonParser.Part(data.city, "id").ToString();
                cols["CustomerCityBM"] = bm;
                // Stores both the city code and its display name as resolved by GlobalView.
                cols["CustomerCity"] = GlobalView.GetGlobalCityMC(bm);
            }
            if (data.industry != null)
            {
                string bm = JsonParser.Part(data.industry, "id").ToString();
                cols["CScopeBM"] = bm;
                // Uses the industry object's name if it has one, otherwise falls back to the code
                // itself.
                cols["CScope"] = data.industry is Newtonsoft.Json.Linq.JObject && data.industry.name != null ? data.industry.name.ToString() : bm;
            }
            if (data.status != null) cols["cusstatus"] = JsonParser.Part(data.status, "code").ToString();
            if (data.ishare != null) cols["share"] = Convert.ToInt32(data.ishare.ToString());
            if (data.tags != null)
            {
                string tags = "";
                // Every tag gets a trailing separator, e.g. ["a","b"] becomes "a;b;".
                foreach (var t in data.tags) tags += t.ToString() + ";";
                cols["Tags"] = tags;
            }
            if (moreField)
            {
                for (int i = 1; i <= 30; i++)
                {
                    var v = data["moref" + i];
                    if (v != null) cols["MoreF" + i] = v.ToString();
                }
            }
            // A missing id means 0, which takes the insert branch.
            int id = data.id == null ? 0 : Convert.ToInt32(data.id.ToString());
            // Values enumerate in the same order as Keys, so vals[k] lines up with the k-th column
            // and @pk.
            List<object> vals = new List<object>(cols.Values);
            int n = 0;
            if (id > 0)
            {
                string sql = "update KeyCustomer set LastDate=getdate()";
                // Example: cols {CName, CType} gives "…,CName=@p0,CType=@p1" and leaves n at 2.
                foreach (string c in cols.Keys) sql += "," + c + "=@p" + n++;
                vals.Add(id);
                // The id is the last value, so it binds to @p2 in that example; an update neither
                // requires CName nor checks it for duplicates.
                ParamSql.Exec(sql + " where ID=@p" + n, vals.ToArray());
                return new BaseEntity<string, string> { status = true, data = id.ToString(), message = "操作成功" };
            }
            // Only inserts need a non-blank name.
            if (!cols.ContainsKey("CName") || cols["CName"].ToString().Trim() == "")
            {
                return new BaseEntity<string, string> { status = false, data = "", message = "公司名称不能为空" };
            }
            // Same trimmed-name comparison as SaveCustomerByName; an existing name is refused
            // rather than merged.
            if (ParamSql.Scalar("select count(1) from KeyCustomer where ltrim(rtrim(CName))=@p0", cols["CName"].ToString().Trim()).ToString() != "0")
            {
                return new BaseEntity<string, string> { status = false, data = "", message = "公司已经存在" };
            }
            string names = "", ps = "";
            foreach (string c in cols.Keys)
            {
                names += c + ",";
                // n continues from 0, so with two columns the placeholders are @p0,@p1 and n ends
                // at 2.
                ps += "@p" + n++ + ",";
            }
            vals.Add(u.UserID);
            vals.Add(customerType);
            // @pn (the user) fills both CCreater and BDUser, and @p(n+1) is customerType; the
            // counters start at 0 and @@IDENTITY returns the new ID.
            object newId = ParamSql.Scalar("insert into KeyCustomer (" + names + "CCreater,BDUser,CustomerType,CTime,LastDate,CVCnt,ProCnt,HTCnt,RemarkCount,AnnexCount,todocnt) values ("
                + ps + "@p" + n + ",@p" + n + ",@p" + (n + 1) + ",getdate(),getdate(),0,0,0,0,0,0); SELECT @@IDENTITY", vals.ToArray());
            return new BaseEntity<string, string> { status = true, data = Convert.ToInt32(newId).ToString(), message = "操作成功" };
        }

        public object GetCompanyDetailsByConnectIDMoreField(int id)
        {
            object o = ParamSql.Scalar("select FID from KeyConnect where ID=@p0", id);
            if (o == null || Convert.IsDBNull(o))
            {
                // Null when the id is not a contact or the contact has no FID.
                return null;
            }
            return GetCompanyDetailsByIDMoreField(Convert.ToInt32(o));
        }

        /// <summary>Contacts (KeyConnect) of a client that the user may see: shared, his own, maintained by him or
        /// created within his A01 filter.</summary>
        public List<BaseUser> GetContractsHaveRight(int client_id)
        {
            return GetContactsHaveRight(client_id, user);
        }

        public List<BaseUser> GetContractsHaveRightMoreField(int client_id)
        {
            // Identical to GetContractsHaveRight; both use the same rights filter.
            return GetContactsHaveRight(client_id, user);
        }

        internal static List<BaseUser> GetContactsHaveRight(int client_id, User u)
        {
            string sql = "select ID,isnull(CName,'') CName,isnull(CEmail,'') CEmail,isnull(CMobile,'') CMobile from KeyConnect where FID=@p0";
            // User -99 skips the filter and sees every contact of the client.
            if (u.UserID != -99)
            {
                // Visible when created by the user, shared (a null share counts as 1), listing him
                // in MaintenanceUser, or created by someone within his A01 table filter.
                sql += " and (CreUser=@p1 or isnull(share,1) in (1,2) or isnull(MaintenanceUser,'') like @p2 or CreUser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", u.UserID) + "))";
            }
            List<BaseUser> list = new List<BaseUser>();
            // @p2 is "%"+id+",%", so user 12 matches a MaintenanceUser of "5,12,".
            foreach (DataRowView drv in ParamSql.Query(sql + " order by ID", client_id, u.UserID, "%" + u.UserID + ",%"))
            {
                list.Add(new BaseUser { id = Convert.ToInt32(drv["ID"]), chineseName = drv["CName"].ToString(), email = drv["CEmail"].ToString(), mobile = drv["CMobile"].ToString() });
            }
            return list;
        }

        /// <summary>Function tree of a company; the company map builds it (same KeyCustomer ids). type is not used.</summary>
        public object GetCompanyFunction(int company_id, out int NewCompanyID, string generateType, string type = "")
        {
            // An out parameter must be assigned before it can be passed on by ref.
            NewCompanyID = 0;
            return new CompanyMapLogic { user = user }.GetCompanyFunction(company_id, ref NewCompanyID, generateType);
        }

        /// <summary>Quick filter of the open client list: keyword (name/all name/another names), city, industry.</summary>
        private string GetQuickFilterMoreFieldOpen(ClientQuery queryParams)
        {
            string sql = "";
            if (!string.IsNullOrEmpty(queryParams.keyword))
            {
                // Doubles quotes and brackets the LIKE wildcards [ and %, so a keyword such as
                // "50%" matches literally.
                string k = queryParams.keyword.Trim().Replace("'", "''").Replace("[", "[[]").Replace("%", "[%]");
                sql += " and (KeyCustomer.CName like '%" + k + "%' or KeyCustomer.CAllName like '%" + k + "%' or KeyCustomer.AnotherNames like '%" + k + "%')";
            }
            if (!string.IsNullOrEmpty(queryParams.city_id))
            {
                // Prefix match, so a parent city code also matches codes that begin with it.
                sql += " and KeyCustomer.CustomerCityBM like '" + queryParams.city_id.Trim().Replace("'", "''") + "%'";
            }
            if (!string.IsNullOrEmpty(queryParams.industry_name))
            {
                sql += " and KeyCustomer.CScope like '%" + queryParams.industry_name.Trim().Replace("'", "''") + "%'";
            }
            // Every clause starts with " and"; removing the first four characters leaves " (…"
            // ready for a WHERE, and empty filters return "".
            return sql.Length > 0 ? sql.Substring(4) : "";
        }
    }
}
