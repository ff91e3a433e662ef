using System;
using System.Collections.Generic;
using System.Data;
using SelsaRio.Entity.Basic;

namespace SelsaRio.Logic
{
    /// <summary>
    /// 变更日志 (KeyUpdateLog: Type, ExternalID, Field, OldValue, NewValue, A0188, LogDate) and the numbers a call can
    /// go to for a record.
    /// </summary>
    public class UpdateLogLogic : BaseLogic
    {
        /// <summary>
        /// Changes of record external_id of the given type, newest first; external_id 0 is the user's own (type Sysuser);
        /// top limits the rows (0 = all).
        /// </summary>
        public List<basicUpdateLog> getChangeLogs(string type, int external_id, int top)
        {
            if (external_id == 0) external_id = user.UserID;
            DataView dv = ParamSql.Table(ParamSql.Cmd("select L.ID,L.Type,L.ExternalID,isnull(L.Field,'') Field,isnull(L.OldValue,'') OldValue,isnull(L.NewValue,'') NewValue,"
                + "isnull(L.A0188,0) A0188,isnull(A01.A0101,'') UserName,L.LogDate from KeyUpdateLog L left join A01 on A01.A0188=L.A0188"
                + " where L.Type=@type and L.ExternalID=@id order by L.LogDate desc,L.ID desc", "@type", type ?? "", "@id", external_id)).DefaultView;
            List<basicUpdateLog> list = new List<basicUpdateLog>();
            foreach (DataRowView r in dv)
            {
                if (top > 0 && list.Count >= top) break;
                list.Add(new basicUpdateLog
                {
                    id = Convert.ToInt32(r["ID"]),
                    type = r["Type"].ToString(),
                    external_id = Convert.ToInt32(r["ExternalID"]),
                    field = r["Field"].ToString(),
                    old_value = r["OldValue"].ToString(),
                    new_value = r["NewValue"].ToString(),
                    user_id = Convert.ToInt32(r["A0188"]),
                    user_name = r["UserName"].ToString(),
                    date = r["LogDate"].ToString()
                });
            }
            return list;
        }

        /// <summary>
        /// Name and numbers of a candidate (zpresumeinfo A0118), a client contact (keyconnect CMobile, CPhone) or every
        /// contact of a client (keyconnect.FID); a field holding several numbers gives one row each.
        /// </summary>
        public List<onephonelist> GetPhoneList(string type, int external_id)
        {
            DataView dv;
            if (type == "candidate")
                dv = ParamSql.Table(ParamSql.Cmd("select ID,isnull(A0101,'') Name,isnull(A0118,'') Mobile,'' Phone from zpresumeinfo where ID=@id", "@id", external_id)).DefaultView;
            else if (type == "client" || type == "company")
                dv = ParamSql.Table(ParamSql.Cmd("select ID,isnull(CName,'') Name,isnull(CMobile,'') Mobile,isnull(CPhone,'') Phone from keyconnect where FID=@id", "@id", external_id)).DefaultView;
            else
                dv = ParamSql.Table(ParamSql.Cmd("select ID,isnull(CName,'') Name,isnull(CMobile,'') Mobile,isnull(CPhone,'') Phone from keyconnect where ID=@id", "@id", external_id)).DefaultView;
            List<onephonelist> list = new List<onephonelist>();
            foreach (DataRowView r in dv)
            {
                foreach (string kind in new[] { "Mobile", "Phone" })
                {
                    foreach (string n in r[kind].ToString().Split(new[] { ',', ';', '，', '/', ' ' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        list.Add(new onephonelist { id = Convert.ToInt32(r["ID"]), name = r["Name"].ToString(), phone = n, type = kind.ToLower() });
                    }
                }
            }
            return list;
        }
    }
}
