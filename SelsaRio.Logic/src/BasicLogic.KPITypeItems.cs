/*
 * Handles KPI item types and the settings read alongside them: it deletes item types after a
 * rights check, reads per-user management levels and timing parameters, lists the selectable
 * columns of the KeyRYResultTZ result table, and loads the KPI items of one type. Each method
 * opens its own TDataAccess and builds its SQL by concatenation, so calls share no state and need
 * no order. Results are returned either as BaseEntity wrappers or as plain objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using LsDataAccess;
using SelsaRio.Entity.Basic;
using SelsaRio.Entity;
using SelsaRio.Core;

namespace SelsaRio.Logic
{
    public partial class BasicLogic : BaseLogic
    {
        /// <summary>
        /// Deletes the KeyKPIItemType row for each entry in data.ids that parses as a long and
        /// silently skips the rest, so "abc" deletes nothing. The method reports success even when
        /// no row matched.
        /// </summary>
        public BaseEntity<String, String> DelTZKPIType(dynamic data)
        {
            TDataAccess Conn = new TDataAccess();
            string sql = "";
            // The rights check runs before any deletion, so a refused user gets status false and
            // no rows are touched.
            if (!TWebUser.HaveRight("00020202", user.UserID))
            {
                return new BaseEntity<string, string>() { status = false, data = "", message = "没有权限操作，请联系系统管理员授权" };
            }
            foreach (var iID in data.ids)
            {
                string ID = (string)iID;
                long lID;
                if (!long.TryParse(ID, out lID))
                    continue;

                // The statement is built from lID rather than from the raw string, so only the
                // number's normalized form is used, for example "007" becomes 7.
                sql = "delete from KeyKPIItemType where ID=" + lID.ToString();

                Conn.ExecuteNonQuery(sql);

                

            }
            return new BaseEntity<string, string>() { status = true, data = "", message = "操作成功" };
        }

        /// <summary>
        /// Reads the four level columns for one user, and isnull in the query turns NULLs into 0.
        /// With no matching row the levels keep the defaults of a new managementlevel. With several
        /// matching rows, the last one read wins because each pass overwrites the item.
        /// </summary>
        public Object GetManagementLevel(int iUserID)
        {
            TDataAccess Conn = new TDataAccess();

            string sql = "";
            managementlevel item = new managementlevel();
            #region
            sql = "select isnull(A0188_2,0) A0188_2,isnull(A0188_3,0) A0188_3,isnull(A0188_4,0) A0188_4,isnull(A0188_5,0) A0188_5 from TSA0188Params where A0188=" + iUserID;
            SqlDataReader reader = Conn.ExecuteReader(sql);
            while (reader.Read())
            {
                item.level1 = int.Parse(reader["A0188_2"].ToString());
                item.level2 = int.Parse(reader["A0188_3"].ToString());
                item.level3 = int.Parse(reader["A0188_4"].ToString());
                item.level4 = int.Parse(reader["A0188_5"].ToString());
            }
            reader.Close();
            Conn.Close();
            return item;
            #endregion
        }

        /// <summary>
        /// Maps every TSTiemParams row to a projecttsitem, with Flag going to itemflag and TSTime1
        /// through TSTime5 going to level through level4. A NULL column makes ToString return an
        /// empty string, which int.Parse rejects with an exception.
        /// </summary>
        public Object GetProjectTS()
        {
            TDataAccess Conn = new TDataAccess();

            string sql = "";
            List<projecttsitem> list = new List<projecttsitem>();
            #region
            sql = "select * from TSTiemParams";
            DataView dv = Conn.ExecuteWithQuery(sql).Tables[0].DefaultView;
            foreach (DataRowView rowView in dv)
            {
                projecttsitem item = new projecttsitem();
                item.itemflag = int.Parse(rowView["Flag"].ToString());
                item.level = int.Parse(rowView["TSTime1"].ToString());
                item.level1 = int.Parse(rowView["TSTime2"].ToString());
                item.level2 = int.Parse(rowView["TSTime3"].ToString());
                item.level3 = int.Parse(rowView["TSTime4"].ToString());
                item.level4 = int.Parse(rowView["TSTime5"].ToString());
                list.Add(item);
            }
            return new BaseEntity<List<projecttsitem>>(list);
            #endregion
        }

        public List<Option> GetTZKPITypeItemFields(string table_type)
        {
            List<Option> list = new List<Option>();
            TDataAccess Conn = new TDataAccess();
            string sql = "";
            // Only "table1" produces options; any other table_type returns an empty list without
            // running a query.
            if (table_type == "table1")
            {
                // Rows arrive in colorder after the exclusion and visibility filters, so the
                // counter i below is each row's 1-based position in that filtered order.
                sql = "select  ColName,DisplayLabel from ysyscolumns where tablename='KeyRYResultTZ' and colname not in ('f995','f993','f17_2') and ColVisible=1 and EditFormat='' order by colorder";
                SqlDataReader reader = Conn.ExecuteReader(sql);
                int i = 0;
                while (reader.Read())
                {
                    i++;
                    // At most the first 46 rows are considered. Positions 6, 8, 14, 16 and 27 are
                    // dropped, so the 7th row is kept while the 6th is not. A KPIValue column is
                    // skipped at any position but still advances the counter.
                    if (i > 46)
                        break;
                    switch (i)
                    {
                        case 6:
                            break;
                        case 8:
                            break;
                        case 14:
                            break;
                        case 16:
                            break;
                        case 27:
                            break;
                        default:
                            if (reader["ColName"].ToString() != "KPIValue")
                            {
                                string sDisplayLabel = reader["DisplayLabel"].ToString();
                                // Only this one label gets the unit suffix appended; every other
                                // label is passed through unchanged.
                                if (sDisplayLabel == "业绩分配总和")
                                {
                                    sDisplayLabel = "业绩分配总和(单位:万)";
                                }
                                if (reader["ColName"].ToString() == "F9_1")
                                {
                                    // The F9_1 label depends on the global flag: "1" selects the
                                    // first label and any other value selects the second.
                                    if (GlobalView.GetRYTZF91FlagParam() == "1")
                                    {
                                        sDisplayLabel = "推荐BD";
                                    }
                                    else
                                    {
                                        sDisplayLabel = "电话沟通数";
                                    }
                                }
                                // The option's value holds the shown label and its code holds the
                                // column name.
                                list.Add(new Option() { value = sDisplayLabel, code = reader["ColName"].ToString() });
                            }
                            break;
                    }
                }
                reader.Close();
                Conn.Close();
            }

            return list;
        }

        /// <summary>
        /// Loads the KeyKPIItem rows of the given type and looks up each display label from the
        /// KeyRYResultTZ column metadata by item name. DBNull value and target columns leave the
        /// item's defaults in place.
        /// </summary>
        public Object GetTZKPITypeItem(int iType)
        {
            TDataAccess Conn = new TDataAccess();

            string sql = "";
            #region
            sql = "select * from KeyKPIItem where ItemType=" + iType.ToString();
            DataView dv = Conn.ExecuteWithQuery(sql).Tables[0].DefaultView;
            List<tzkpiitem> list = new List<tzkpiitem>();
            foreach (DataRowView rowView in dv)
            {
                // Any row that throws, for example on a non-numeric id or onevalue, is left out by
                // the empty catch, and the remaining rows are still processed.
                try
                {
                    tzkpiitem item = new tzkpiitem();
                    item.id = int.Parse(rowView["id"].ToString());
                    item.colname = rowView["itemname"].ToString();
                    item.displaylabel = GlobalView.GetDisplayLabel("KeyRYResultTZ", rowView["itemname"].ToString());
                    if (!Convert.IsDBNull(rowView["onevalue"]) && rowView["onevalue"] != null)
                    {
                        item.onevalue = float.Parse(rowView["onevalue"].ToString());
                    }
                    if (!Convert.IsDBNull(rowView["maxvalue"]) && rowView["maxvalue"] != null)
                    {
                        item.maxvalue = float.Parse(rowView["maxvalue"].ToString());
                    }
                    if (!Convert.IsDBNull(rowView["dayTarget"]) && rowView["dayTarget"] != null)
                    {
                        item.dayTarget = rowView["dayTarget"].ToString();
                    }
                    if (!Convert.IsDBNull(rowView["weekTarget"]) && rowView["weekTarget"] != null)
                    {
                        item.weekTarget = rowView["weekTarget"].ToString();
                    }
                    if (!Convert.IsDBNull(rowView["monthTarget"]) && rowView["monthTarget"] != null)
                    {
                        item.monthTarget = rowView["monthTarget"].ToString();
                    }
                    list.Add(item);
                }
                catch (Exception ex)
                {
                }
            }
            // The type is echoed back, so callers still receive it when details is empty.
            tzkpitypeitem_details data = new tzkpitypeitem_details() { details = list, type = iType };
            return data;

            #endregion
        }
    }
}
