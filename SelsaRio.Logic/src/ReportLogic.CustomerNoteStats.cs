/*
 * Builds per-user statistics tables and a column list for reports. CURemarkTJ and ExeAirReport
 * follow one pattern. Each reads the RYWorkResultLookArea parameter and deletes the calling user's
 * rows. It then inserts one row per A01 employee that user may see. Finally it runs UPDATE
 * statements that copy grouped counts into F columns for whole days from query.start to query.end.
 * The insert must finish before the updates, because each update only touches rows whose CreUser
 * is the current UserID. ExeTJColumnString returns a semicolon-separated list of enabled COLUMNn
 * names, first from the user's KPIFieldSet row, then from KPIFieldSetApplyAll, then from a fixed
 * default set.
 */
namespace SelsaRio.Logic
{
    using SelsaRio.Core;
    using SelsaRio.Entity;
    using SelsaRio.Entity.Query;
    using System;
    using System.Data;
    using System.Text;
    using System.Web;

    public partial class ReportLogic : BaseLogic
    {
        /// <summary>
        /// Rebuilds the current user's rows in KeyCVRemarkTJ, one per visible employee, then fills
        /// count columns with follow-up notes whose LastDate falls in the query range. Rows are
        /// keyed by CreUser, so each user's run replaces only that user's rows. Any exception is
        /// passed on to the caller.
        /// </summary>
        private void CURemarkTJ(ReportQuery query)
        {
            try
            {
                LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                string selectStr = "";
                selectStr = "select isnull(paramvalue,'0') from ysysparams where paramname='RYWorkResultLookArea'";
                object lookArea = dataAccess.ExecuteScalar(selectStr);
                // Both null and DBNull are mapped to "0", so lookArea is never null when ToString
                // is called below.
                if ((Convert.IsDBNull(lookArea) || (lookArea == null)))
                {
                    lookArea = "0";
                }
                // The delete and the chosen insert are joined into one SQL batch and sent by the
                // single ExecuteNonQuery call further down, so old rows go before new ones are
                // added.
                selectStr = ("delete from KeyCVRemarkTJ where CreUser=" + this.user.UserID.ToString());
                // With lookArea "1", every A01 row with Deleted=0 and A0191='1' is inserted and
                // the user's table filter is not consulted.
                if ((lookArea.ToString() == "1"))
                {
                    selectStr = ((selectStr + " insert into KeyCVRemarkTJ (CreUser,A0188,Dept_Code) select ")
                                + (this.user.UserID.ToString() + ",A0188,Dept_Code from A01 where Deleted=0 and A0191='1'"));
                }
                else
                {
                    // Otherwise visibility comes from the user's A01 filter string, which is
                    // pasted into the WHERE clause as it is.
                    string tableFilter = TWebUser.GetTableFilter("", "A01", this.user.UserID);
                    // A filter containing "1=2" or " AND (1=0)" is taken to match nothing. IndexOf
                    // > 0 means a match at position 0 is not counted.
                    bool flag = ((tableFilter.IndexOf("1=2") > 0)
                                || (tableFilter.IndexOf(" AND (1=0)") > 0));
                    // In that case, unless UserID is -99, only the row whose A0188 equals UserID
                    // is inserted.
                    if ((flag && (this.user.UserID != -99)))
                    {
                        selectStr = ((selectStr + " insert into KeyCVRemarkTJ (CreUser,A0188,Dept_Code) select ")
                                    + (this.user.UserID.ToString() + ",A0188,Dept_Code from A01 where A0188=" + this.user.UserID.ToString()));
                    }
                    else if ((GlobalView.GetKeyStatisticsCustomrParam() == "1"))
                    {
                        // When the customer statistics parameter is "1", the
                        // KeyStatisticsCustomrAssign condition is ANDed with the filter. In this
                        // branch and the next, the user's own row is still added through the OR,
                        // even if the filter excludes it.
                        selectStr = (selectStr + " insert into KeyCVRemarkTJ (CreUser,A0188,Dept_Code) select " + this.user.UserID.ToString() + ",A0188,Dept_Code from A01 where A0188=" + this.user.UserID.ToString() + " or (Deleted=0 and A0191='1' and " + GlobalView.KeyStatisticsCustomrAssign(this.user.UserID) + " and " + tableFilter + ")");
                    }
                    else
                    {
                        selectStr = (selectStr + " insert into KeyCVRemarkTJ (CreUser,A0188,Dept_Code) select " + this.user.UserID.ToString() + ",A0188,Dept_Code from A01 where A0188=" + this.user.UserID.ToString() + " or (Deleted=0 and A0191='1' and " + tableFilter + ")");
                    }
                }
                // Runs the delete and insert batch. The updates below only fill rows that this
                // batch created.
                dataAccess.ExecuteNonQuery(selectStr);
                string startStr = "";
                string endStr = "";
                // The time suffix lets date-only input parse. Reformatting then gives whole-day
                // bounds, for example "2024-03-01" becomes "2024-03-01 00:00:00" and the end
                // becomes "... 23:59:59". An unparsable date throws to the caller.
                DateTime time = Convert.ToDateTime((query.start + " 00:00:00"));
                startStr = time.ToString("yyyy-MM-dd 00:00:00");
                DateTime time2 = Convert.ToDateTime((query.end + " 23:59:59"));
                endStr = time2.ToString("yyyy-MM-dd 23:59:59");
                // When GetRemarkItemSelfFlagParam is "1", counts come per custom note category
                // instead of per fixed note type.
                if ((GlobalView.GetRemarkItemSelfFlagParam() == "1"))
                {
                    // ModuleType NULL counts as 1 through isnull, so only categories explicitly
                    // set to 2 get a column.
                    selectStr = "select ID from KeyNoteCategory where isnull(ModuleType,1)=2";
                    DataView defaultView = dataAccess.ExecuteWithQuery(selectStr).Tables[0].DefaultView;
                    int index = 0;
                    foreach (DataRowView row in defaultView)
                    {
                        index++;
                        // Only the first 20 rows get columns, F1 to F20, and later rows stop the
                        // loop. The query has no ORDER BY, so which categories land in which
                        // column follows the returned row order.
                        if ((index > 20))
                        {
                            break;
                        }
                        // Category IDs are offset by 100 to form the note type. For example, ID 7
                        // is counted as type 107. A non-numeric id makes int.Parse throw.
                        int noteType = 100 + int.Parse(row["id"].ToString());
                        // Counts notes of that type per LastUser within the day range and writes
                        // the count to F{index} of the matching A0188 row. Employees with no such
                        // notes are not touched by the update.
                        selectStr = (("update KeyCVRemarkTJ set F" + index.ToString() + "=T1.F1 from KeyCVRemarkTJ,( select count(*) F1,LastUser from keycustomer_r_n where isnull(type,1)=" + noteType.ToString() + " and  LastDate is not null and LastDate Between '" + startStr + "' and '" + endStr + "' group by LastUser) T1 where KeyCVRemarkTJ.A0188=T1.LastUser and KeyCVRemarkTJ.CreUser=") + this.user.UserID.ToString());
                        dataAccess.ExecuteNonQuery(selectStr);
                    }
                }
                else
                {
                    // Fixed mode fills F1 to F6 from note types 1, 2, 5, 10, 15 and 20, in that
                    // order. A NULL type is counted as type 1 because of isnull.
                    selectStr = (("update KeyCVRemarkTJ set F1=T1.F1 from KeyCVRemarkTJ,( select count(*) F1,LastUser from keycustomer_r_n where isnull(type,1)=1 and  LastDate is not null and LastDate Between '" + startStr + "' and '" + endStr + "' group by LastUser) T1 where KeyCVRemarkTJ.A0188=T1.LastUser and KeyCVRemarkTJ.CreUser=") + this.user.UserID.ToString());
                    dataAccess.ExecuteNonQuery(selectStr);
                    selectStr = (("update KeyCVRemarkTJ set F2=T1.F1 from KeyCVRemarkTJ,( select count(*) F1,LastUser from keycustomer_r_n where isnull(type,1)=2 and  LastDate is not null and LastDate Between '" + startStr + "' and '" + endStr + "' group by LastUser) T1 where KeyCVRemarkTJ.A0188=T1.LastUser and KeyCVRemarkTJ.CreUser=") + this.user.UserID.ToString());
                    dataAccess.ExecuteNonQuery(selectStr);
                    selectStr = (("update KeyCVRemarkTJ set F3=T1.F1 from KeyCVRemarkTJ,( select count(*) F1,LastUser from keycustomer_r_n where isnull(type,1)=5 and  LastDate is not null and LastDate Between '" + startStr + "' and '" + endStr + "' group by LastUser) T1 where KeyCVRemarkTJ.A0188=T1.LastUser and KeyCVRemarkTJ.CreUser=") + this.user.UserID.ToString());
                    dataAccess.ExecuteNonQuery(selectStr);
                    selectStr = (("update KeyCVRemarkTJ set F4=T1.F1 from KeyCVRemarkTJ,( select count(*) F1,LastUser from keycustomer_r_n where isnull(type,1)=10 and  LastDate is not null and LastDate Between '" + startStr + "' and '" + endStr + "' group by LastUser) T1 where KeyCVRemarkTJ.A0188=T1.LastUser and KeyCVRemarkTJ.CreUser=") + this.user.UserID.ToString());
                    dataAccess.ExecuteNonQuery(selectStr);
                    selectStr = (("update KeyCVRemarkTJ set F5=T1.F1 from KeyCVRemarkTJ,( select count(*) F1,LastUser from keycustomer_r_n where isnull(type,1)=15 and  LastDate is not null and LastDate Between '" + startStr + "' and '" + endStr + "' group by LastUser) T1 where KeyCVRemarkTJ.A0188=T1.LastUser and KeyCVRemarkTJ.CreUser=") + this.user.UserID.ToString());
                    dataAccess.ExecuteNonQuery(selectStr);
                    selectStr = (("update KeyCVRemarkTJ set F6=T1.F1 from KeyCVRemarkTJ,( select count(*) F1,LastUser from keycustomer_r_n where isnull(type,1)=20 and  LastDate is not null and LastDate Between '" + startStr + "' and '" + endStr + "' group by LastUser) T1 where KeyCVRemarkTJ.A0188=T1.LastUser and KeyCVRemarkTJ.CreUser=") + this.user.UserID.ToString());
                    dataAccess.ExecuteNonQuery(selectStr);
                }
            }
            catch (Exception)
            {
                // Rethrows with the original stack trace. The catch adds no handling.
                throw;
            }
        }

        /// <summary>
        /// Same rebuild pattern as CURemarkTJ, but for KeyRYAirTZ and saved resume entries in
        /// zpresumeinfoautosave, counted by CreUser and dated by a0117. Exceptions are passed on.
        /// </summary>
        private void ExeAirReport(ReportQuery query)
        {
            try
            {
                LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                string selectStr = "";
                selectStr = "select isnull(paramvalue,'0') from ysysparams where paramname='RYWorkResultLookArea'";
                object lookArea = dataAccess.ExecuteScalar(selectStr);
                if ((Convert.IsDBNull(lookArea) || (lookArea == null)))
                {
                    lookArea = "0";
                }
                selectStr = ("delete from KeyRYAirTZ where CreUser=" + this.user.UserID.ToString());
                if ((lookArea.ToString() == "1"))
                {
                    // Unlike CURemarkTJ, a UserID of -99 here also gets the A01 row whose A0188 is
                    // -99, even if that row is deleted or has another A0191.
                    if ((this.user.UserID == -99))
                    {
                        selectStr = ((selectStr + " insert into KeyRYAirTZ (CreUser,A0188,Dept_Code) select ")
                                    + (this.user.UserID.ToString() + ",A0188,Dept_Code from A01 where (Deleted=0 and A0191='1') or A0188=-99"));
                    }
                    else
                    {
                        selectStr = ((selectStr + " insert into KeyRYAirTZ (CreUser,A0188,Dept_Code) select ")
                                    + (this.user.UserID.ToString() + ",A0188,Dept_Code from A01 where Deleted=0 and A0191='1'"));
                    }
                }
                else
                {
                    string tableFilter = TWebUser.GetTableFilter("", "A01", this.user.UserID);
                    bool flag = ((tableFilter.IndexOf("1=2") > 0)
                                || (tableFilter.IndexOf(" AND (1=0)") > 0));
                    if ((flag && (this.user.UserID != -99)))
                    {
                        selectStr = ((selectStr + " insert into KeyRYAirTZ (CreUser,A0188,Dept_Code) select ")
                                    + (this.user.UserID.ToString() + ",A0188,Dept_Code from A01 where A0188=" + this.user.UserID.ToString()));
                    }
                    else if ((GlobalView.GetKeyStatisticsCustomrParam() == "1"))
                    {
                        selectStr = (selectStr + " insert into KeyRYAirTZ (CreUser,A0188,Dept_Code) select " + this.user.UserID.ToString() + ",A0188,Dept_Code from A01 where A0188=" + this.user.UserID.ToString() + " or (Deleted=0 and A0191='1' and " + GlobalView.KeyStatisticsCustomrAssign(this.user.UserID) + " and " + tableFilter + ")");
                    }
                    else
                    {
                        // Only in this last branch, GetRYTZAreaFlagParam "1" widens the set to
                        // employees with A0191 '2' as well as '1'.
                        if ((GlobalView.GetRYTZAreaFlagParam() == "1"))
                        {
                            selectStr = (selectStr + " insert into KeyRYAirTZ (CreUser,A0188,Dept_Code) select " + this.user.UserID.ToString() + ",A0188,Dept_Code from A01 where A0188=" + this.user.UserID.ToString() + " or (Deleted=0 and (A0191='1' or A0191='2') and " + tableFilter + ")");
                        }
                        else
                        {
                            selectStr = (selectStr + " insert into KeyRYAirTZ (CreUser,A0188,Dept_Code) select " + this.user.UserID.ToString() + ",A0188,Dept_Code from A01 where A0188=" + this.user.UserID.ToString() + " or (Deleted=0 and A0191='1' and " + tableFilter + ")");
                        }
                    }
                }
                dataAccess.ExecuteNonQuery(selectStr);
                string startStr = "";
                string endStr = "";
                DateTime time = Convert.ToDateTime((query.start + " 00:00:00"));
                startStr = time.ToString("yyyy-MM-dd 00:00:00");
                DateTime time2 = Convert.ToDateTime((query.end + " 23:59:59"));
                endStr = time2.ToString("yyyy-MM-dd 23:59:59");
                // F1 counts entries with a non-empty a0117 in range, grouped by the entry's
                // CreUser and matched to A0188. The KeyRYAirTZ.CreUser condition leaves other
                // users' rows untouched.
                selectStr = (("update KeyRYAirTZ set F1=T1.F1 from KeyRYAirTZ,( select count(*) F1,CreUser from zpresumeinfoautosave where  a0117 is not null and a0117<>'' and a0117 Between '" + startStr + "' and '" + endStr + "' group by CreUser) T1 where KeyRYAirTZ.A0188=T1.CreUser and KeyRYAirTZ.CreUser=") + this.user.UserID.ToString());
                dataAccess.ExecuteNonQuery(selectStr);
                // F2 and F3 split the F1 entries by a0118. F2 takes those with a0118 filled, and
                // F3 those with a0118 NULL or empty. So for each updated row, F2 + F3 equals F1,
                // for example 5 entries with 3 filled give F2=3 and F3=2.
                selectStr = (("update KeyRYAirTZ set F2=T1.F1 from KeyRYAirTZ,( select count(*) F1,CreUser from zpresumeinfoautosave where a0118 is not null and a0118<>'' and a0117 is not null and a0117<>'' and a0117 Between '" + startStr + "' and '" + endStr + "' group by CreUser) T1 where KeyRYAirTZ.A0188=T1.CreUser and KeyRYAirTZ.CreUser=") + this.user.UserID.ToString());
                dataAccess.ExecuteNonQuery(selectStr);
                selectStr = (("update KeyRYAirTZ set F3=T1.F1 from KeyRYAirTZ,( select count(*) F1,CreUser from zpresumeinfoautosave where (a0118 is null or a0118='') and a0117 is not null and a0117<>'' and a0117 Between '" + startStr + "' and '" + endStr + "' group by CreUser) T1 where KeyRYAirTZ.A0188=T1.CreUser and KeyRYAirTZ.CreUser=") + this.user.UserID.ToString());
                dataAccess.ExecuteNonQuery(selectStr);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the enabled report columns for table_type as text such as "COLUMN0;COLUMN13;".
        /// The user's own setting wins over the apply-all setting, which wins over the built-in
        /// defaults.
        /// </summary>
        private string ExeTJColumnString(string table_type)
        {
            LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
            string selectStr = "";
            string fields = "";
            StringBuilder builder = new StringBuilder("");
            // Doubling single quotes keeps table_type inside the SQL string literal. A null
            // table_type concatenates as nothing, giving TableName=''.
            string safeTableType = (table_type == null) ? null : table_type.Replace("'", "''");
            selectStr = (("select Fields from KPIFieldSet where TableName='" + safeTableType + "' and CreUser=") + this.user.UserID.ToString());
            object value = dataAccess.ExecuteScalar(selectStr);
            // A missing or NULL Fields value leaves fields empty, so the apply-all lookup runs
            // next.
            if ((!Convert.IsDBNull(value) && (value != null)))
            {
                fields = value.ToString().Trim();
            }
            if ((fields == ""))
            {
                // The apply-all setting is read only when the user has no non-blank setting of
                // their own.
                selectStr = ("select Fields from KPIFieldSetApplyAll where TableName='" + safeTableType + "'");
                value = dataAccess.ExecuteScalar(selectStr);
                if ((!Convert.IsDBNull(value) && (value != null)))
                {
                    fields = value.ToString().Trim();
                }
            }
            if ((fields.Trim() != ""))
            {
                // 0x2f is 47, so COLUMN0 through COLUMN46 are checked, in ascending order.
                for (int i = 0; (i < 0x2f); i++)
                {
                    // A column counts as enabled only when the text contains "COLUMNi":true
                    // exactly, with no spaces. The closing quote in the pattern stops "COLUMN1"
                    // from matching "COLUMN10". A match at position 0 is not counted.
                    if ((fields.IndexOf(("\"COLUMN" + i.ToString() + "\":true")) > 0))
                    {
                        builder.Append(("COLUMN" + i.ToString() + ";"));
                    }
                }
            }
            else
            {
                // With no stored setting at all, a fixed list of 13 columns is returned, plus
                // COLUMN46 when the demo system parameter is "1".
                builder.Append("COLUMN0;");
                builder.Append("COLUMN1;");
                builder.Append("COLUMN2;");
                builder.Append("COLUMN13;");
                builder.Append("COLUMN15;");
                builder.Append("COLUMN22;");
                builder.Append("COLUMN29;");
                builder.Append("COLUMN30;");
                builder.Append("COLUMN31;");
                builder.Append("COLUMN33;");
                builder.Append("COLUMN36;");
                builder.Append("COLUMN38;");
                builder.Append("COLUMN40;");
                if ((GlobalView.GetDemoSystemFlagParam() == "1"))
                {
                    builder.Append("COLUMN46;");
                }
            }
            // Every name carries a trailing ";". If a stored setting enables no column, the result
            // is an empty string rather than the defaults.
            return builder.ToString();
        }
    }
}
