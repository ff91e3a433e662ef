/*
 * Saves edits to data-panel field settings stored in ysyscolumns, one row of cd.list at a time.
 * Rows whose ColName starts with "moref" first get a new nullable nvarchar(100) column on
 * zpresumeinfo and also have their visibility set. All other rows only change their label and
 * ColNull.
 */
using System;
using LsDataAccess;
namespace SelsaRio.Logic
{
    /// <summary>
    /// 数据面板规划
    /// </summary>
    public partial class DataPanel : BaseLogic
    {
        /// <summary>
        /// 保存数据面板字段规划列表
        /// </summary>
        /// <param name="cd"></param>
        /// <returns></returns>
        public object SaveDataPanelForMoreField(dynamic cd)
        {

            TDataAccess tda = new TDataAccess();

            string sql = "";
            //字段余部
            foreach (var row in cd.list)
            {
                string ColName = row.ColName;
                string DisplayLabel = row.DisplayLabel;

                int ColNull = row.ColNull;

                // IndexOf == 0 on the lowered name matches "MoreF1" as well as "moref1".
                if (ColName.ToLower().IndexOf("moref") == 0) //添加
                {
                    int ColVisible = row.ColVisible;

                    // Doubling "]" keeps the name inside the bracketed identifier.
                    sql = "alter table zpresumeinfo add [" + ColName.Replace("]", "]]") + "] nvarchar(100) null";
                    tda.ExecuteNonQuery(sql);



                    sql = "update ysyscolumns set DisplayLabel='" + SqlText(DisplayLabel) + "',ColNull=" + ColNull.ToString() + ",ColVisible=" + ColVisible.ToString() + " where TableName='" + SqlText(cd.tablename) + "' and colname='" + SqlText(ColName) + "'";
                    tda.ExecuteNonQuery(sql);

                }
                else //修改，不修改ColVisible 属性
                {
                    sql = "update ysyscolumns set DisplayLabel='" + SqlText(DisplayLabel) + "',ColNull=" + ColNull.ToString() + " where TableName='" + SqlText(cd.tablename) + "' and colname='" + SqlText(ColName) + "'";
                    tda.ExecuteNonQuery(sql);
                }
            }
            // Reached only if every statement ran without throwing.
            return new { data = true, pid = "" };

        }

        private static string SqlText(object value)
        {
            // Null becomes an empty string; "O'Neil" becomes "O''Neil".
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

    }
}
