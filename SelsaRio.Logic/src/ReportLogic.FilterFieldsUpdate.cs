/*
 * Saves a user's KPI field selection for a report table by replacing that user's KPIFieldSet row;
 * for users holding right 25020315 who ask to apply it to all, it also replaces the shared
 * KPIFieldSetApplyAll row and removes other users' rows.
 */
using System;
using System.Linq;
using LsDataAccess;
using SelsaRio.Entity;
using SelsaRio.Core;
namespace SelsaRio.Logic {
    public partial class ReportLogic : BaseLogic {
        public BaseEntity<String, String> UpdateFilterFields(dynamic data) {
            TDataAccess dataAccess = new TDataAccess();
            String sqlStr = "";
            // In demo mode nothing is written and status is false, though data still reads
            // "success".
            if (GlobalView.GetDemoSystemFlagParam() == "1") {
                return new BaseEntity<string, string>() { status = false, data ="success"};
            }
            // A selection whose text contains no "true" is rejected without writing.
            if (data.kpiFields.ToString().IndexOf("true") < 0) {
                return new BaseEntity<string, string>() { status = false, data ="success"};
            }
            string tableName = data.table_type.ToString();
            // Only the part before the first "|" names the table, so "Sales|2" becomes "Sales"; a
            // leading "|" leaves the value whole.
            int fIndex = tableName.IndexOf("|");
            if (fIndex >0) {
                tableName = tableName.Substring(0, fIndex);
            }
            object userId = user.UserID;
            // Delete then insert in one batch keeps a single row per table and user.
            sqlStr = " delete from KPIFieldSet where TableName='" + SqlText(tableName) + "' and CreUser='" + SqlText(userId) + "'";
            sqlStr += " insert into KPIFieldSet (Fields,TableName,CreUser) values ('" + SqlText((object)data.kpiFields) + "','" + SqlText(tableName) + "','" + SqlText(userId) + "')";
            dataAccess.ExecuteNonQuery(sqlStr);            
            if(TWebUser.HaveRight("25020315",user.UserID)){
                // A missing applyAll counts as false.
                if ((data.applyAll != null? data.applyAll : false)) {
                    sqlStr = " delete from KPIFieldSetApplyAll where TableName='" + SqlText(tableName) + "'";
                    sqlStr += " insert into KPIFieldSetApplyAll (Fields,TableName,CreUser) values ('" + SqlText((object)data.kpiFields) + "','" + SqlText(tableName) + "','" + SqlText(userId) + "')";
                    sqlStr += " delete from KPIFieldSet where TableName='" + SqlText(tableName) + "' and CreUser<>'" + SqlText(userId) + "'";
                    dataAccess.ExecuteNonQuery(sqlStr);
                }
            }

            return new BaseEntity<string, string>() { status = true, data = "success" };            
        }

        /// <summary>
        /// Null becomes an empty string, and each single quote is doubled to fit inside a quoted
        /// SQL literal.
        /// </summary>
        private static string SqlText(object value) {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }
    }
}
