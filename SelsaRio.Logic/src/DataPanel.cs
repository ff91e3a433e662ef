/*
 * Builds edit-form models for one record. Each public method checks the table name, loads the row
 * with the given ID, reads that table's column metadata from ysyscolumns in column order, and
 * turns each metadata row into a TDBField whose Text holds the record's value for that column.
 * InitDataPanel covers visible columns, and InitDataPanelForMoreField covers extra-field columns
 * and can include hidden ones. Both return the field list, the ID and the table name together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Text.RegularExpressions;
using LsDataAccess;
using System.Data;

namespace SelsaRio.Logic
{
    public partial class DataPanel : BaseLogic
    {
        /// <summary>
        /// Accepts only letters, digits, underscores, dots and square brackets, so a name like
        /// dbo.[Orders] passes but spaces, quotes and semicolons do not.
        /// </summary>
        private static readonly Regex TableNamePattern = new Regex(@"^[\w\.\[\]]+$");

        /// <summary>
        /// Throws ArgumentException for a null or non-matching name. Callers ignore the return
        /// value and rely on the throw to stop before any SQL is built.
        /// </summary>
        private static string CheckTableName(string strTable)
        {
            if (strTable == null || !TableNamePattern.IsMatch(strTable))
                throw new ArgumentException("Invalid table name.", "strTable");
            return strTable;
        }

        public object InitDataPanel(string strTable, int iID)
        {
            CheckTableName(strTable);
            TDataAccess oData = new TDataAccess();
            string sql = "";
            List<TDBField> list = new List<TDBField>();
            sql = "select * from " + strTable + " where ID=" + iID.ToString();
            System.Data.DataView dv = oData.ExecuteWithQuery(sql).Tables[0].DefaultView;
            sql = "select ColName,ColType,ColNull,ColDefault,DisplayLabel,EditFormat,ColVisible from ysyscolumns where tablename='" + strTable + "' and ColVisible=1 order by colorder";
            System.Data.DataView view = oData.ExecuteWithQuery(sql).Tables[0].DefaultView;

            foreach (System.Data.DataRowView item in view)
            {
                TDBField field = new TDBField();
                field.ColName = item["ColName"].ToString();
                field.ColType = item["ColType"].ToString();
                field.ColNull = item["ColNull"].ToString();
                field.DisplayLabel = item["DisplayLabel"].ToString();
                field.EditFormat = item["EditFormat"].ToString();
                // An ID of 0 means a new record, so Text stays unset and the loaded view is not
                // read. Any other ID needs a matching row, because dv[0] is read directly.
                if (iID != 0)
                {
                    field.Text = dv[0][item["ColName"].ToString()].ToString();
                }

                list.Add(field);
            }

            return new { Model = list, ID = iID, StrTable = strTable };
        }

        public object InitDataPanelForMoreField(string strTable, int iID,int flag)
        {
            CheckTableName(strTable);
            TDataAccess oData = new TDataAccess();
            string sql = "";
            List<TDBField> list = new List<TDBField>();
            sql = "select * from " + strTable + " where ID=" + iID.ToString();
            System.Data.DataView dv = oData.ExecuteWithQuery(sql).Tables[0].DefaultView;
            if(flag==1)
            {
                //flag=1：全部隐藏字段
                sql = "select OtherLanguage ColName,ColType,ColNull,ColDefault,DisplayLabel,EditFormat,ColVisible from ysyscolumns where tablename='" + strTable + "' and (ColName like 'MoreF%' or isnull(OtherLanguage,'')<>'') order by colorder";
            }
            else
            {
                // Without flag 1, only visible columns are kept. Both queries keep rows whose
                // ColName starts with MoreF or whose OtherLanguage is non-empty, and return
                // OtherLanguage under the ColName alias.
                sql = "select OtherLanguage ColName,ColType,ColNull,ColDefault,DisplayLabel,EditFormat,ColVisible from ysyscolumns where tablename='" + strTable + "' and ColVisible=1 and (ColName like 'MoreF%' or isnull(OtherLanguage,'')<>'') order by colorder";
            }
            
            System.Data.DataView view = oData.ExecuteWithQuery(sql).Tables[0].DefaultView;

            foreach (System.Data.DataRowView item in view)
            {
                TDBField field = new TDBField();
                field.ColName = item["ColName"].ToString();
                field.ColType = item["ColType"].ToString();
                field.ColNull = item["ColNull"].ToString();
                field.DisplayLabel = item["DisplayLabel"].ToString();
                field.EditFormat = item["EditFormat"].ToString();
                // ColVisible is copied so the caller can tell hidden fields from visible ones when
                // flag 1 returns both.
                field.ColVisible= item["ColVisible"].ToString();
                if (iID != 0)
                {
                    // Looks up the value by the aliased name, so it reads the record column named
                    // in OtherLanguage.
                    field.Text = dv[0][item["ColName"].ToString()].ToString();
                }

                list.Add(field);
            }

            return new { Model = list, ID = iID, StrTable = strTable };
        }
    
    }
}
