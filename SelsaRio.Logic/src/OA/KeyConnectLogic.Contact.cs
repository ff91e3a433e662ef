/*
 * Client contacts are saved, read one by id, and their company's map rights listed. MakeKeyConnect
 * maps payload keys to columns into one dictionary. That dictionary's key order sets both the
 * column list and the @pN numbering of an update or an insert. AddOpen forces the add path.
 * GetContactById loads the row and leaves formatting to GlobalKeyConnect with the caller's approve
 * right. GetMappingRight turns the company's comma lists of user ids into id/name users.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SelsaRio.Core;
using SelsaRio.Entity;

namespace SelsaRio.Logic.OA
{
    /// <summary>Client contacts (keyconnect): add/edit with the fields GlobalKeyConnect.GetKeyConnectByDataRowView returns,
    /// one contact by id, and the company map's rights (the other side of MappingRight).</summary>
    public partial class KeyConnectLogic : BaseLogic
    {
        /// <summary>
        /// Pairs of payload key → keyconnect column, e.g. note → Cnote, place → Register,
        /// dateOfBirth → Birthday.
        /// </summary>
        private static readonly string[,] ContactFields =
        {
            { "CName", "CName" }, { "CDuty", "CDuty" }, { "CMobile", "CMobile" }, { "CPhone", "CPhone" }, { "CEmail", "CEmail" },
            { "CQQ", "CQQ" }, { "note", "Cnote" }, { "weixin", "weixin" }, { "address", "address" }, { "place", "Register" },
            { "dateOfBirth", "Birthday" }, { "lsrstatus", "lsrstatus" }
        };

        /// <summary>修改客户联系: data.id &gt; 0 edits that contact, else adds one to company fid.</summary>
        public BaseEntity<string, string> MakeKeyConnect(dynamic data)
        {
            Dictionary<string, object> cols = new Dictionary<string, object>();
            for (int i = 0; i < ContactFields.GetLength(0); i++)
            {
                // Missing keys read as null and are skipped; present values are stored as text.
                var v = data[ContactFields[i, 0]];
                if (v != null) cols[ContactFields[i, 1]] = v.ToString();
            }
            // CSex and type arrive as objects whose value part is stored; type goes to CF3.
            if (data.CSex != null) cols["CSex"] = JsonParser.Part(data.CSex, "value").ToString();
            if (data.type != null) cols["CF3"] = JsonParser.Part(data.type, "value").ToString();
            // fid and ishare must be numeric, or Convert throws.
            if (data.fid != null) cols["FID"] = Convert.ToInt32(data.fid.ToString());
            if (data.ishare != null) cols["share"] = Convert.ToInt32(data.ishare.ToString());
            int id = data.id == null ? 0 : Convert.ToInt32(data.id.ToString());
            // Values and keys of one dictionary enumerate in the same order, so the Nth column
            // gets @pN. With CName and FID, an edit runs "…,CName=@p0,FID=@p1 where ID=@p2".
            List<object> vals = new List<object>(cols.Values);
            int n = 0;
            if (id > 0)
            {
                string sql = "update keyconnect set LastDate=getdate()";
                foreach (string c in cols.Keys) sql += "," + c + "=@p" + n++;
                vals.Add(id);
                // An edit with no fields still updates LastDate.
                bool ok = ParamSql.Exec(sql + " where ID=@p" + n, vals.ToArray());
                return new BaseEntity<string, string> { status = ok, data = id.ToString(), message = ok ? "保存成功" : "保存失败" };
            }
            // Name and company are required only when adding.
            if (!cols.ContainsKey("CName") || !cols.ContainsKey("FID"))
            {
                return new BaseEntity<string, string> { status = false, data = "", message = "联系人姓名和所属公司不能为空" };
            }
            string names = "", ps = "";
            foreach (string c in cols.Keys)
            {
                names += c + ",";
                ps += "@p" + n++ + ",";
            }
            // The user id is the last parameter and fills CreUser, e.g. with CName and FID: values
            // (@p0,@p1,@p2,getdate(),getdate(),0).
            vals.Add(user.UserID);
            object newId = ParamSql.Scalar("insert into keyconnect (" + names + "CreUser,CreDate,LastDate,AnnexCnt) values (" + ps + "@p" + n + ",getdate(),getdate(),0); SELECT @@IDENTITY", vals.ToArray());
            return new BaseEntity<string, string> { status = true, data = Convert.ToInt32(newId).ToString(), message = "保存成功" };
        }

        /// <summary>Open form (user -99): a contact is added, never edited.</summary>
        public BaseEntity<string, string> AddOpen(dynamic data)
        {
            // Setting id to 0 sends MakeKeyConnect down the add branch even when the payload
            // carried an id.
            data.id = 0;
            return MakeKeyConnect(data);
        }

        public object GetContactById(int id)
        {
            DataView dv = ParamSql.Query("select * from keyconnect where ID=@p0", id);
            if (dv.Count == 0)
            {
                return null;
            }
            // User -99, or a user holding right 26011402, gets the approve flag.
            bool canApprove = user.UserID == -99 || TWebUser.HaveRight("26011402", user.UserID);
            return GlobalKeyConnect.GetKeyConnectByDataRowView(dv[0], true, true, canApprove, 1, user.UserID);
        }

        /// <summary>Maintainers (MapMaintenanceUser), share list and share flag of a company's map.</summary>
        public object GetMappingRight(int companyid)
        {
            // The isnull defaults make missing values read as empty lists and 0.
            DataView dv = ParamSql.Query("select isnull(MapMaintenanceUser,'') MapMaintenanceUser,isnull(MapShareList,'') MapShareList,isnull(MapShare,0) MapShare from KeyCustomer where ID=@p0", companyid);
            // The empty lists stand when the company is not found; ishare stays unset then.
            SelsaRio.Entity.OA.companymapping m = new SelsaRio.Entity.OA.companymapping { CreUser = new List<SelsaRio.Entity.OA.user>(), sharelist = new List<SelsaRio.Entity.OA.user>() };
            if (dv.Count > 0)
            {
                m.CreUser = MapUsers(dv[0]["MapMaintenanceUser"].ToString());
                m.sharelist = MapUsers(dv[0]["MapShareList"].ToString());
                m.ishare = dv[0]["MapShare"].ToString();
            }
            return m;
        }

        private static List<SelsaRio.Entity.OA.user> MapUsers(string ids)
        {
            List<SelsaRio.Entity.OA.user> list = new List<SelsaRio.Entity.OA.user>();
            // Entries that are not integers are skipped, e.g. "12, x,15" gives users 12 and 15.
            foreach (string s in ids.Split(','))
            {
                int a0188;
                if (int.TryParse(s.Trim(), out a0188))
                {
                    list.Add(new SelsaRio.Entity.OA.user { id = a0188, name = GlobalView.GetChineseA0101byA0188(a0188.ToString()) });
                }
            }
            return list;
        }
    }
}
