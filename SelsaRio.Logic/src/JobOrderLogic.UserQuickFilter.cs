/*
 * Turns a user's saved quick-filter rows of type 3 into a WHERE-clause fragment over KeyProject
 * job orders. Rows are read from QuickFilterMasterUser, and every enabled field adds its own " and
 * ..." condition to one shared string. All rows' conditions are joined, and the leading "and" is
 * removed so the caller can embed the result. If no condition is added, the result is an empty
 * string.
 */
namespace SelsaRio.Logic
{
    #region Using

    using System;
    using System.Data.SqlClient;
    using System.Data;

    using SelsaRio;
    using SelsaRio.Logic;
    using SelsaRio.Entity;    
    #endregion
    
    public partial class JobOrderLogic : BaseLogic
    { 
        /// <summary>
        /// iUserID selects which user's saved filter rows are read. Each field flag is compared as
        /// text, so a null or "0" flag adds nothing.
        /// </summary>
        public string GetJobOrderQueryFilterGetQuickFilter(int iUserID)
        {
             
            LsDataAccess.TDataAccess DA = new LsDataAccess.TDataAccess();
            string sql = "";
               
            string Filter="";
            // isnull gives F18–F20 and their flags empty or zero defaults, but those columns are
            // not read below.
            sql = "select ID,QName,isnull(CVCount,0) CVCount,F1,F1C,F2,F2C,F3,F3C,F4,F4C,F5,F5C,F6,F6C,F7,F7C,F8,F8C,F9,F9C,F10,F10C,F11,F11C,F12,F12C,F13,F13C,F14,F14C,F15,F15C,F16,F16C,F17,F17C,isnull(F18,'') F18,isnull(F18C,0) F18C,isnull(F19,'') F19,isnull(F19C,0) F19C,isnull(F20,'') F20,isnull(F20C,0) F20C from QuickFilterMasterUser where QType=3 and UserID=" + iUserID.ToString(); 
            System.Data.DataView dv = DA.ExecuteWithQuery(sql).Tables[0].DefaultView ;
            // Each returned row adds its conditions to the same Filter, so two saved rows are
            // combined with AND rather than OR.
            foreach (System.Data.DataRowView DR in dv)
            {
                try
                {
                    #region F1-F7
                    // A field pair works as value plus switch: F1 is applied only when F1C reads
                    // exactly "1".
                    if (DR["F1C"].ToString() == "1")
                    { 
                            Filter = Filter + " and " + TZPShareData.FormatQuickFilterItemForAndOr("KeyProject.PName", DR["F1"].ToString().Replace("'", "''"));
                    }
                    if (DR["F3C"].ToString() == "1")
                    { 
                            long customerId;
                            // F3 is used only if, once trimmed, it parses as a long, such as " 42
                            // " becoming "(PCustomer=42)". Text that does not parse is skipped
                            // without adding anything.
                            if (long.TryParse(DR["F3"].ToString().Trim(), out customerId))
                            {
                                Filter = Filter + " and (PCustomer=" + customerId.ToString() + ") ";
                            }
                    }
                    if (DR["F4C"].ToString() == "1")
                    {
                        Filter = Filter + " and " + TZPShareData.FormatQuickFilterItemForAndOr("KeyProject.Tags", DR["F4"].ToString().Trim().Replace("'", "''"));
                    }
                    if (DR["F5C"].ToString() == "1")
                    {
                        int i = 0;
                        // The list is comma-separated, and blank entries are skipped. Kept entries
                        // are not trimmed, so "a, b" gives "(KeyProject.F1='a' or KeyProject.F1='
                        // b' )". If every entry is blank, neither the opening nor the closing
                        // parenthesis is written.
                        foreach (string s in DR["F5"].ToString().Split(','))
                        {
                            if (s.Trim() != "")
                            {
                                i = i + 1;
                                if (i == 1)
                                {
                                    Filter = Filter + " and (KeyProject.F1='" + s.Replace("'", "''") + "' ";
                                }
                                else
                                {
                                    Filter = Filter + " or KeyProject.F1='" + s.Replace("'", "''") + "' ";
                                }
                            }
                        }
                        if (i > 0)
                        {
                            Filter = Filter + " )";
                        }
                    }
                    if (DR["F6C"].ToString() == "1")
                    {
                        int i = 0;
                        foreach (string s in DR["F6"].ToString().Split(','))
                        {
                            if (s.Trim() != "")
                            {
                                i = i + 1;
                                if (i == 1)
                                {
                                    // Each entry is a prefix match, so "12" also matches "123".
                                    Filter = Filter + " and (KeyProject.A0204 like '" + s.Replace("'", "''") + "%' ";
                                }
                                else
                                {
                                    Filter = Filter + " or KeyProject.A0204 like '" + s.Replace("'", "''") + "%' ";
                                }
                            }
                        }
                        if (i > 0)
                        {
                            Filter = Filter + ") ";
                        }
                    }
                    #endregion
                    #region F8-F12
                    if (DR["F9C"].ToString() == "1")
                    {
                        // The F9 value is matched as a prefix of Dept_Code. A job order qualifies
                        // through either route: a member in KeyProjectGroup or its creator in
                        // PCreater.
                        Filter = Filter + " and (ID in (select PID from KeyProjectGroup where A0188 in (select A0188 from A01 where Dept_Code like '" + DR["F9"].ToString().Replace("'", "''") + "%')) or PCreater in (select A0188 from A01 where Dept_Code like '" + DR["F9"].ToString().Replace("'", "''") + "%') )";
                    }
                    if (DR["F10C"].ToString() == "1")
                    {
                        // The value may match anywhere within the customer name.
                        Filter = Filter + " and KeyProject.PCustomerName like '%" + DR["F10"].ToString().Replace("'", "''") + "%'";
                    }
                    if (DR["F12C"].ToString() == "1")
                    {
                        // The trimmed value may match anywhere in an A01.A0101 value, and any
                        // matching A0188 selects the main consultant.
                        Filter = Filter + " and (KeyProject.MainConsultant in (select A0188 from A01 where A0101 like '%" + DR["F12"].ToString().Trim().Replace("'", "''") + "%')) ";
                    }
                    #endregion
                    #region F13-F17
                    if (DR["F15C"].ToString() == "1")
                    {
                        // Text that is none of the six recognised values adds no condition.
                        if (!Convert.IsDBNull(DR["F15"])
                            && DR["F15"] != null
                            && DR["F15"].ToString().Trim()!= "")
                        {
                            if (DR["F15"].ToString() == "Live")
                            {
                                Filter = Filter + " and KeyProject.PStatus in ('0')";
                            }
                            else if (DR["F15"].ToString() == "Successful")
                            {
                                Filter = Filter + " and KeyProject.PStatus in ('8','5','3')";
                            }
                            else if (DR["F15"].ToString() == "Failed")
                            {
                                Filter = Filter + " and KeyProject.PStatus in ('7')";
                            }
                            else if (DR["F15"].ToString() == "Pending")
                            {
                                Filter = Filter + " and KeyProject.PStatus in ('9')";
                            }
                            else if (DR["F15"].ToString() == "Cancelled")
                            {
                                Filter = Filter + " and KeyProject.PStatus in ('6')";
                            }
                            else if (DR["F15"].ToString() == "1")
                            {
                                // The list is prefixed with ';' so the first ID can match as well.
                                // For example, "12;34;" becomes ";12;34;", which matches "%;34;%"
                                // when user.UserID is 34.
                                Filter = Filter + " and ((';' + isnull(KeyProject.AttentionedList,'')) like '%;" + user.UserID.ToString() + ";%') ";
                            }
                        }
                    }
                    #endregion
                }
                catch (Exception)
                {
                    //防止出错，比如一个字符串无法转为INT等等，就不用这个快速过滤了
                }
            }
            // If an exception stops a row partway, the conditions already added from that row stay
            // in Filter.
            if (Filter.Trim() != "")
            {
                // Every clause begins with " and", so cutting 4 characters turns " and
                // (PCustomer=42) " into " (PCustomer=42) ".
                Filter = Filter.Substring(4, Filter.Length - 4);
            }
            return Filter;
        }
    }
}
