using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using SelsaRio.Entity;

namespace SelsaRio.Logic
{
    /// <summary>Panel data API (dataController.PanelData) over clients, and a client's invoice titles.</summary>
    public partial class CompanyLogic : BaseLogic
    {
        /// <summary>
        /// Clients matching search (JSON of column = value, KeyCustomer columns only; ct "count" gives the count only);
        /// rowCount in: rows wanted (-1 all), out: total; recordCount: rows to skip. A signed-in user sees the clients
        /// GetCustomerAssign gives him.
        /// </summary>
        public List<Dictionary<string, object>> GetCompany(object search, ref int rowCount, string ct, string fields, string ip, string panel, int recordCount)
        {
            return PanelCompanies(search, ref rowCount, ct, recordCount, "", null);
        }

        /// <summary>As GetCompany, for the clients whose relationship status (cusstatus) is logo.</summary>
        public List<Dictionary<string, object>> GetCompanyDataByLogo(object search, ref int rowCount, string ct, string fields, string ip, string panel, int recordCount, string logo)
        {
            return PanelCompanies(search, ref rowCount, ct, recordCount, " and isnull(cusstatus,'')=@logo", logo ?? "");
        }

        private List<Dictionary<string, object>> PanelCompanies(object search, ref int rowCount, string ct, int recordCount, string more, string logo)
        {
            SqlCommand cmd = new SqlCommand();
            if (logo != null) cmd.Parameters.AddWithValue("@logo", logo);
            string where = "(isnull(FolderID,'')<>'-1' or CustomerType is not null)" + more + ParamSql.SearchWhere(cmd, search, "KeyCustomer");
            if (user != null) where += " and " + GetCustomerAssign();
            cmd.CommandText = "select count(1) from KeyCustomer where " + where;
            int total = Convert.ToInt32(ParamSql.Scalar(cmd));
            int take = rowCount;
            rowCount = total;
            if (ct == "count") return new List<Dictionary<string, object>>();
            cmd.CommandText = "select * from KeyCustomer where " + where + " order by ID desc";
            return ParamSql.Rows(ParamSql.Table(cmd), recordCount, take);
        }

        /// <summary>Merges client oldValue into client value (MergeCompany: jobs, contacts, contracts, invoices move over).</summary>
        public bool GetCompanyCombining(string value, string oldValue)
        {
            dynamic data = new Newtonsoft.Json.Linq.JObject(new Newtonsoft.Json.Linq.JProperty("mainid", Convert.ToInt32(value)),
                new Newtonsoft.Json.Linq.JProperty("otherid", new Newtonsoft.Json.Linq.JArray(Convert.ToInt32(oldValue))));
            return MergeCompany(data).status;
        }

        /// <summary>Subsidiaries of group client value (KeyCustomerCompany, filled when target companies are added to its jobs).</summary>
        public List<object> GetCompanyToSub(string value)
        {
            List<object> list = new List<object>();
            foreach (DataRow r in ParamSql.Table(ParamSql.Cmd("select ID,CName from KeyCustomer where ID in (select CompanyID from KeyCustomerCompany where CustomerID=@id) order by CName",
                "@id", Convert.ToInt32(value))).Rows)
                list.Add(new { id = Convert.ToInt32(r["ID"]), name = r["CName"].ToString() });
            return list;
        }

        /// <summary>
        /// Invoice titles (KeyCusHT_Pay.PayTitle) used before on invoices of the given type for client id, most recent
        /// first, and the client's own invoice title (KeyCustomer.PayTitle) when not among them.
        /// </summary>
        public object GetTicket(int id, int type)
        {
            List<string> titles = new List<string>();
            foreach (DataRow r in ParamSql.Table(ParamSql.Cmd("select PayTitle,max(UpTime) t from KeyCusHT_Pay where CustomerID=@id and isnull(type,'')=@type and isnull(PayTitle,'')<>'' group by PayTitle order by max(UpTime) desc",
                "@id", id, "@type", type.ToString())).Rows)
                titles.Add(r["PayTitle"].ToString());
            object own = ParamSql.Scalar(ParamSql.Cmd("select PayTitle from KeyCustomer where ID=@id", "@id", id));
            if (own != null && !Convert.IsDBNull(own) && own.ToString().Trim() != "" && !titles.Contains(own.ToString()))
                titles.Add(own.ToString());
            return new { status = true, data = titles };
        }
    }
}
