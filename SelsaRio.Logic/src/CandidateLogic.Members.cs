using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using SelsaRio.Entity;
using SelsaRio.KeyWinControl;

namespace SelsaRio.Logic
{
    public partial class CandidateLogic : BaseLogic
    {
        /// <summary>Standard résumé (template fill) for one candidate, as ColdCallLogic builds it.</summary>
        public void CreA(string ResumeID)
        {
            new ColdCallLogic() { user = user }.CreA(ResumeID);
        }

        /// <summary>
        /// Quick filter of the plain candidate list: the same clauses as the more-field list (the fields both query
        /// types share), plus the criteria only the plain query carries.
        /// </summary>
        private string GetQuickFilter(QueryParams queryParams)
        {
            QueryParamsMoreField more = new QueryParamsMoreField();
            foreach (PropertyInfo p in typeof(QueryParams).GetProperties())
            {
                PropertyInfo q = typeof(QueryParamsMoreField).GetProperty(p.Name);
                if (q != null && q.CanWrite && q.PropertyType == p.PropertyType) q.SetValue(more, p.GetValue(queryParams, null), null);
            }
            string filter = GetQuickFilterMoreField(more);
            string extra = "";
            if (queryParams.lastUpdateDate__yesterday == 1)
                extra += " and (ZPResumeInfo.A0117 between '" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd 00:00:00") + "' and '" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd 23:59:59") + "')";
            if (!string.IsNullOrEmpty(queryParams.marrysituation))
                extra += " and isnull(ZPResumeInfo.A0105,'')='" + queryParams.marrysituation.Replace("'", "''") + "'";
            if (extra == "") return filter;
            return filter.Trim() == "" ? extra.Substring(4) : filter + extra;
        }

        /// <summary>
        /// The structured criteria of an AI search (gender, degree, city, birth years) as " and ..." clauses on
        /// ZPResumeInfo; iFilterCnt counts them.
        /// </summary>
        private string GetAIOtherQuickFilter(dynamic cd, ref int iFilterCnt)
        {
            string f = "";
            string gender = ParamSql.Str(cd.gender);
            if (gender == "1" || gender == "0") { f += " and ZPResumeInfo.A0102='" + (gender == "1" ? "男" : "女") + "'"; iFilterCnt++; }
            string edu = ParamSql.Str(cd.education__eq);
            if (edu != "") { f += " and ZPResumeInfo.A0124='" + edu.Replace("'", "''") + "'"; iFilterCnt++; }
            string city = ParamSql.Str(cd.location_text);
            if (city != "") { f += " and ZPResumeInfo.A0112 like '%" + city.Replace("'", "''").Replace("%", "") + "%'"; iFilterCnt++; }
            int y1 = 0, y2 = 0;
            bool years = int.TryParse(ParamSql.Str(cd.dateOfBirth__year_gt), out y1);
            if (years && int.TryParse(ParamSql.Str(cd.dateOfBirth__year_lt), out y2))
            { f += " and (ZPResumeInfo.A0103 between '" + y1 + "' and '" + (y2 + 1) + "')"; iFilterCnt++; }
            return f;
        }

        /// <summary>
        /// Vector search of the AI text (cd.aijson, else cd.keyword); the hits (id, score) go to rids and the result
        /// is the ZPResumeInfo id condition ("1=2" when nothing was found).
        /// </summary>
        private string GetQuickFilterByAISearch(dynamic cd, ref ArrayList rids, int iPageSize)
        {
            string text = ParamSql.Str(cd.aijson);
            if (text.Trim() == "") text = ParamSql.Str(cd.keyword);
            ArrayList hits = text.Trim() == "" ? null : new Qdrant.GlobalQdrant().QdrantSearch(text, ParamSql.Str(cd.keyword), cd, iPageSize);
            rids = hits ?? new ArrayList();
            string ids = "";
            foreach (ListItemClass li in rids)
            {
                long n;
                if (long.TryParse(li.Text, out n)) ids += n + ",";
            }
            return ids == "" ? " 1=2" : " ZPResumeInfo.ID in (" + ids.TrimEnd(',') + ")";
        }

        /// <summary>Saves a candidate's web address (data.id, data.url).</summary>
        public object PostUrl(dynamic data)
        {
            bool ok = new LsDataAccess.TDataAccess().ExecuteNonQuery(ParamSql.Cmd("update ZPResumeInfo set url=@url,ModifyUser=@u where ID=@id",
                "@url", ParamSql.Str(data.url), "@u", user.UserID, "@id", Convert.ToInt32(ParamSql.Str(data.id))));
            return new BaseEntity<string, string>() { status = ok, data = "", message = ok ? "操作成功" : "操作失败" };
        }

        /// <summary>Whether the user may see the candidate's mobile: own candidate or one of a user in the user's data range.</summary>
        public object CheckMobileRight(dynamic data)
        {
            int id = Convert.ToInt32(ParamSql.Str(data.id));
            string sql = "select A0118 from ZPResumeInfo where ID=@id";
            if (user.UserID != -99)
                sql += " and (CreUser=@u or CreUser in (select A0188 from A01 where " + SelsaRio.Core.TWebUser.GetTableFilter("", "A01", user.UserID) + "))";
            DataTable dt = ParamSql.Table(ParamSql.Cmd(sql, "@id", id, "@u", user.UserID));
            if (dt.Rows.Count == 0) return new BaseEntity<string, string>() { status = false, data = "", message = "没有权限查看手机号码" };
            return new BaseEntity<string, string>() { status = true, data = dt.Rows[0]["A0118"].ToString(), message = "" };
        }

        /// <summary>Takes the candidates data.ids out of the department talent map data.deptid.</summary>
        public object DeleteDeptResume(dynamic data)
        {
            bool ok = new LsDataAccess.TDataAccess().ExecuteNonQuery(ParamSql.Cmd("delete from KeyDeptResume where DeptID=@d and RID in (" + ParamSql.Ids(data.ids) + ")",
                "@d", Convert.ToInt32(ParamSql.Str(data.deptid))));
            return new BaseEntity<string, string>() { status = ok, data = "", message = ok ? "操作成功" : "操作失败" };
        }

        /// <summary>Removes the candidates data.ids from the user's own attention list of kind data.type (see AddAttentionedBySelf).</summary>
        public object DelAttentionedBySelf(dynamic data)
        {
            bool ok = new LsDataAccess.TDataAccess().ExecuteNonQuery(ParamSql.Cmd("delete from KeyAttentionedListSelf where Type=@t and ResumeID=@u and FID in (" + ParamSql.Ids(data.ids) + ")",
                "@t", Convert.ToInt32(ParamSql.Str(data.type)), "@u", user.UserID));
            return new BaseEntity<string, string>() { status = ok, data = "", message = ok ? "操作成功" : "操作失败" };
        }

        /// <summary>Mobile numbers of the given candidates, as {id, mobile}.</summary>
        public List<object> GetPhone(int[] ids)
        {
            List<object> list = new List<object>();
            if (ids == null || ids.Length == 0) return list;
            foreach (DataRow r in ParamSql.Table(ParamSql.Cmd("select ID,isnull(A0118,'') A0118 from ZPResumeInfo where ID in (" + string.Join(",", ids) + ")")).Rows)
                list.Add(new { id = Convert.ToInt32(r["ID"]), mobile = r["A0118"].ToString() });
            return list;
        }

        /// <summary>Panel data API: merges the candidates pidsList (or pid) into candidateID (else the first of them);
        /// created without a user (dataController.PanelData), it merges as the Administrator, as the session-less actions do.</summary>
        public void mergeCandidate(List<string> pidsList, string pid, int? candidateID)
        {
            List<string> ids = new List<string>(pidsList ?? new List<string>());
            if (!string.IsNullOrEmpty(pid) && !ids.Contains(pid)) ids.Add(pid);
            int main = candidateID ?? Convert.ToInt32(ids[0]);
            if (user == null) user = new User { UserID = -99, UserName = "admin" };
            Newtonsoft.Json.Linq.JArray other = new Newtonsoft.Json.Linq.JArray();
            foreach (string s in ids) if (Convert.ToInt32(s) != main) other.Add(Convert.ToInt32(s));
            dynamic data = new Newtonsoft.Json.Linq.JObject(new Newtonsoft.Json.Linq.JProperty("mainid", main), new Newtonsoft.Json.Linq.JProperty("otherid", other));
            BaseEntity<string, string> r = MergeCandidate(data);
            if (!r.status) throw new Exception(r.message);
        }

        /// <summary>
        /// Panel data API: candidates matching search (JSON of column = value, ZPResumeInfo columns only; ct "count" gives
        /// the count only); rowCount in: rows wanted (-1 all), out: total; recordCount: rows to skip.
        /// </summary>
        public object GetCandidate(object search, ref int rowCount, string ct, string fields, string ip, string panel, int recordCount)
        {
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
            string where = "active=1" + ParamSql.SearchWhere(cmd, search, "ZPResumeInfo");
            if (user != null && user.UserID != -99)
                where += " and (CreUser=" + user.UserID + " or CreUser in (select A0188 from A01 where " + SelsaRio.Core.TWebUser.GetTableFilter("", "A01", user.UserID) + "))";
            cmd.CommandText = "select count(1) from ZPResumeInfo where " + where;
            int total = Convert.ToInt32(ParamSql.Scalar(cmd));
            int take = rowCount;
            rowCount = total;
            if (ct == "count") return total;
            cmd.CommandText = "select " + ShowFields + " from ZPResumeInfo where " + where + " order by ID desc";
            return ParamSql.Rows(ParamSql.Table(cmd), recordCount, take);
        }
    }
}
