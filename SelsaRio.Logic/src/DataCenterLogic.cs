using System;
using System.Data;
using SelsaRio.Entity;
using SelsaRio.Entity.Query;

namespace SelsaRio.Logic
{
    /// <summary>
    /// 职业圈 (data center): the people in the database with a LinkedIn profile (zpresumeinfo.linkedinurl) and the
    /// companies they work at (F4), with how many of them each.
    /// </summary>
    public class DataCenterLogic : BaseLogic
    {
        private const string People = " from zpresumeinfo where isnull(active,1)=1 and isnull(linkedinurl,'')<>''";

        /// <summary>People matching every given word (keyword in name, company or title), newest first, one page.</summary>
        public BaseList<object> GetPeopleList(LinkedQuery query)
        {
            string sql = "select ID,isnull(A0101,'') A0101,isnull(F4,'') F4,isnull(A0206,'') A0206,linkedinurl" + People;
            if (!string.IsNullOrEmpty(query.keyword)) sql += " and (A0101 like @kw or F4 like @kw or A0206 like @kw)";
            if (!string.IsNullOrEmpty(query.company)) sql += " and F4 like @company";
            if (!string.IsNullOrEmpty(query.title)) sql += " and A0206 like @title";
            DataView dv = ParamSql.Table(ParamSql.Cmd(sql + " order by ID desc", "@kw", "%" + query.keyword + "%", "@company", "%" + query.company + "%", "@title", "%" + query.title + "%")).DefaultView;
            return ParamSql.Page(dv, query.page, query.paginate_by, r => (object)new
            {
                id = Convert.ToInt32(r["ID"]),
                name = r["A0101"].ToString(),
                company = r["F4"].ToString(),
                title = r["A0206"].ToString(),
                url = r["linkedinurl"].ToString()
            });
        }

        /// <summary>Companies of those people (name containing keyword), most people first, one page.</summary>
        public BaseList<object> GetCompanyList(LinkedCompanyQuery query)
        {
            string sql = "select F4,count(*) Cnt" + People + " and isnull(F4,'')<>''";
            if (!string.IsNullOrEmpty(query.keyword)) sql += " and F4 like @kw";
            DataView dv = ParamSql.Table(ParamSql.Cmd(sql + " group by F4 order by count(*) desc,F4", "@kw", "%" + query.keyword + "%")).DefaultView;
            return ParamSql.Page(dv, query.page, query.paginate_by, r => (object)new { name = r["F4"].ToString(), people_count = Convert.ToInt32(r["Cnt"]) });
        }
    }
}
