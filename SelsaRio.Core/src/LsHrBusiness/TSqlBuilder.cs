using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using LsHrBusiness.DBStruct;

namespace LsHrBusiness.LsPublic
{
    /// <summary>
    /// Builds the column list of a statement ("select ... from T1,T2 where ...") from the column definitions
    /// (ySysColumns rows, in their display order) and the user's column rights; ResultSql then selects each
    /// column as Table_Column with the statement's own FROM/WHERE part.
    /// </summary>
    public class TSqlBuilder
    {
        private readonly DataSet m_Columns;
        private readonly int m_UserID;
        private readonly string m_ConnectString;

        public string ResultSql = "";

        public TSqlBuilder(DataSet SysColumns, int UserID, string ConnectString)
        {
            m_Columns = SysColumns;
            m_UserID = UserID;
            m_ConnectString = ConnectString;
        }

        public ArrayList GetColumnsInfo(string CommandText)
        {
            return GetColumnsInfo(CommandText, false);
        }

        /// <summary>CustomOrder keeps the order of the definitions, which already hold the customised order (ColGroup, ColOrder).</summary>
        public ArrayList GetColumnsInfo(string CommandText, bool CustomOrder)
        {
            Match from = Regex.Match(CommandText, @"\bfrom\s+(.+?)(\s+where\b|\s+order\b|\s+group\b|$)", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            List<string> tables = new List<string>();
            foreach (string t in from.Groups[1].Value.Split(','))
            {
                tables.Add(t.Trim().Split(' ')[0].ToUpper());
            }
            List<string> withheld = GetWithheldColumns();

            ArrayList fields = new ArrayList();
            string select = "";
            foreach (DataRow row in m_Columns.Tables[0].Rows)
            {
                string table = row["TableName"].ToString().Trim();
                if (!tables.Contains(table.ToUpper())) continue;
                TDBField f = new TDBField();
                f.TableName = table;
                f.ColName = row["ColName"].ToString().Trim();
                f.ColType = row["ColType"].ToString();
                int.TryParse(row["ColNull"].ToString(), out f.ColNull);
                f.ColDefault = row["ColDefault"].ToString();
                f.EditFormat = row["EditFormat"].ToString();
                int.TryParse(row["ColVisible"].ToString(), out f.ColVisible);
                f.ColRight = withheld.Contains(row["ColumnID"].ToString()) ? 0 : 1;
                fields.Add(f);
                select += (select == "" ? "select " : ",") + table + "." + f.ColName + " as " + table + "_" + f.ColName;
            }
            ResultSql = from.Success && select != "" ? select + " " + CommandText.Substring(from.Index) : "";
            return fields;
        }

        /// <summary>ColumnIDs assigned to the user's roles in ySysColumnAssign (none for the Administrator -99).</summary>
        private List<string> GetWithheldColumns()
        {
            List<string> ids = new List<string>();
            if (m_UserID == -99) return ids;
            using (SqlConnection conn = new SqlConnection(m_ConnectString))
            {
                SqlCommand cmd = new SqlCommand("select distinct ColumnID from ySysColumnAssign where ActorID in (select ActorID from ySysActorAssign where A0188=@UserID)", conn);
                cmd.Parameters.AddWithValue("@UserID", m_UserID);
                conn.Open();
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read()) ids.Add(dr["ColumnID"].ToString());
                }
            }
            return ids;
        }
    }
}
