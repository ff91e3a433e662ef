/*
 * Builds one user's KPI progress list. It loads the KPI item definitions that apply to the user.
 * For each recognised item it then counts or sums that user's records in today's, this week's and
 * this month's date windows. Each kept item carries a fixed label, the actual values as strings
 * and, when the show-value setting is "1", a label suffix pairing actual and target per period.
 * One TDataAccess instance and one set of window strings, computed once at the start, serve every
 * query, so all items are measured against the same windows. Items with an unknown column name,
 * items whose feature is switched off and items that throw while being built are left out of the
 * result.
 */
using SelsaRio.Core;
using SelsaRio.Entity;
using SelsaRio.Entity.Basic;
using SelsaRio.Entity.Common;
using SelsaRio.KeyWinControl;
using SelsaRio.UI.Model;
using LsDataAccess;
using Microsoft.VisualBasic;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Mail;
using System.Net.Mime;
using System.Security.Cryptography;
using System.Web;
using System.Windows.Forms;
using ThoughtWorks.QRCode.Codec;
using Tesseract;

namespace SelsaRio.Logic
{
    public partial class BasicLogic : BaseLogic
    {
        /// <summary>
        /// Returns either null or a tzkpitypeitem_details object whose details list holds the built
        /// items and whose type is iUserID. iUserID is matched against a different creator, owner
        /// or modifier column in each query, and is spliced into the SQL through int.ToString. The
        /// special value -99 also changes which item definitions are loaded.
        /// </summary>
        public object GetUserKPIItem(int iUserID)
        {
            // The target-result setting turns the whole feature off. "0" returns before any
            // database work, so callers must expect null here and not an empty details object.
            if (GlobalView.GetTargetResultFlagParam() == "0")
            {
                return null;
            }
            // One data-access object serves the definition lookup and every per-item query. The
            // sql variable is overwritten before each ExecuteWithQuery or ExecuteScalar call, so
            // at any point it holds only the last statement built.
            TDataAccess idb = new TDataAccess();
            string sql = "";
            string sBeginDate = "";
            string sEndDate = "";
            string sWeek1 = "";
            string sWeek2 = "";
            string sMonthBegin = "";
            string sMonthEnd = "";
            DataView idv;
            // The day window covers the whole calendar date, from 00:00:00 to 23:59:59, as text
            // compared with SQL BETWEEN, which includes both ends. For example, a call at 14:30
            // still measures from midnight to the last second of today, not the 24 hours up to
            // now.
            sBeginDate = DateTime.Now.ToString("yyyy-MM-dd 00:00:00");
            sEndDate = DateTime.Now.ToString("yyyy-MM-dd 23:59:59");
            // The week and month windows are filled through ref parameters. Their text goes into
            // every query unchanged, so it must be in a form the database can compare with the
            // date columns used below.
            GlobalView.GetSundayAndSaturday(ref sWeek1, ref sWeek2);
            GlobalView.GetMonthBeginEndDate(ref sMonthBegin, ref sMonthEnd);
            // -99 loads the definitions stored directly under ItemType -99. Any other id loads
            // them through the kpitype on the user's A01 row (A0188 = id). A user with no matching
            // row, or with a kpitype that has no definitions, gets an empty details list, not
            // null.
            if (iUserID == -99)
            {
                sql = "select * from KeyKPIItem where ItemType=-99";
            }
            else
            {
                sql = "select * from KeyKPIItem where ItemType in (select kpitype from A01 where A0188=" + iUserID.ToString() + ")";
            }
            // Only the first result table is read. Each row is one KPI item definition, and the
            // row order of this view is the order of the returned details list.
            idv = idb.ExecuteWithQuery(sql).Tables[0].DefaultView;
            List<SelsaRio.Entity.Basic.tzkpiitem> list = new List<SelsaRio.Entity.Basic.tzkpiitem>();
            // Each definition row is handled on its own. An exception anywhere in the body, from a
            // parse or from a query, is caught below and drops only that row's item; the loop goes
            // on with the next row.
            foreach (DataRowView idr in idv)
            {
                try
                {
                    tzkpiitem item = new tzkpiitem();
                    // The id column must hold an integer. A null or non-numeric id makes int.Parse
                    // throw, and the catch leaves the item out.
                    item.id = int.Parse(idr["id"].ToString());
                    item.colname = idr["itemname"].ToString();
                    item.displaylabel = GlobalView.GetDisplayLabel("KeyRYResultTZ", idr["itemname"].ToString());
                    // The numeric limits are copied only when the column holds a value. A DBNull
                    // column leaves the field at whatever tzkpiitem initialises it to. The value
                    // goes through its string form into float.Parse.
                    if (!Convert.IsDBNull(idr["onevalue"]) && idr["onevalue"] != null)
                    {
                        item.onevalue = float.Parse(idr["onevalue"].ToString());
                    }
                    if (!Convert.IsDBNull(idr["maxvalue"]) && idr["maxvalue"] != null)
                    {
                        item.maxvalue = float.Parse(idr["maxvalue"].ToString());
                    }
                    // The targets stay as strings and act as gates for the queries below. In every
                    // branch an empty string or "0" means no target for that period: its query is
                    // skipped, and its value field and label part are left untouched.
                    if (!Convert.IsDBNull(idr["dayTarget"]) && idr["dayTarget"] != null)
                    {
                        item.dayTarget = idr["dayTarget"].ToString();
                    }
                    if (!Convert.IsDBNull(idr["weekTarget"]) && idr["weekTarget"] != null)
                    {
                        item.weekTarget = idr["weekTarget"].ToString();
                    }
                    if (!Convert.IsDBNull(idr["monthTarget"]) && idr["monthTarget"] != null)
                    {
                        item.monthTarget = idr["monthTarget"].ToString();
                    }
                    // Dispatches on the item's column name. Each recognised name has its own fixed
                    // label and its own table, date column and user column. Any name not listed
                    // falls to the final else and is never added to the list.
                    if (item.colname.ToString() == "F1")
                    {
                        // Every branch replaces the label with a fixed base text. The same literal
                        // reappears in the branch's final trim check, so if the base text is
                        // changed, both places must change together.
                        item.displaylabel = "新增人才";
                        // The day count runs only for a real day target. For example, dayTarget
                        // "5" runs the query, while "0" or "" leaves dayValue unset and adds
                        // nothing to the label.
                        if (item.dayTarget != "" && item.dayTarget != "0")
                        {
                            // Counts resumes that are active (a null active counts as 1), whose
                            // RDate falls in today's window and that this user created. count(*)
                            // always returns a number, so dayValue is a digit string here.
                            sql = "" + "select count(*) F1 from ZPResumeInfo where isnull(active,1)=1 and RDate Between '" + sBeginDate + "' and '" + sEndDate + "' and CreUser=" + iUserID.ToString() + "";
                            item.dayValue = Convert.ToString(idb.ExecuteScalar(sql));
                            // With the show-value setting "1", a part of the form day-mark,
                            // actual, slash, target and separator is appended. For example, 3
                            // against a target of 5 gives "新增人才日3/5、".
                            if (GlobalView.GetUserKPIShowValueFlagParam() == "1")
                                item.displaylabel = item.displaylabel + "日" + item.dayValue + "/" + item.dayTarget + "、";
                        }
                        // Same resume count as the day query but over the week window, so a weekly
                        // figure is at least the daily one whenever today lies inside the week
                        // window.
                        if (item.weekTarget != "" && item.weekTarget != "0")
                        {
                            sql = "select count(*) F1 from ZPResumeInfo where isnull(active,1)=1 and RDate Between '" + sWeek1 + "' and '" + sWeek2 + "' and CreUser=" + iUserID.ToString() + "";
                            item.weekValue = Convert.ToString(idb.ExecuteScalar(sql));
                            if (GlobalView.GetUserKPIShowValueFlagParam() == "1")
                                item.displaylabel = item.displaylabel + "周" + item.weekValue + "/" + item.weekTarget + "、";
                        }
                        // Month figure for the same count, using the month window from
                        // GetMonthBeginEndDate.
                        if (item.monthTarget != "" && item.monthTarget != "0")
                        {
                            sql = "select count(*) F1 from ZPResumeInfo where isnull(active,1)=1 and RDate Between '" + sMonthBegin + "' and '" + sMonthEnd + "' and CreUser=" + iUserID.ToString() + "";
                            item.monthValue = Convert.ToString(idb.ExecuteScalar(sql));
                            if (GlobalView.GetUserKPIShowValueFlagParam() == "1")
                                item.displaylabel = item.displaylabel + "月" + item.monthValue + "/" + item.monthTarget + "、";
                        }
                        // Cuts the trailing separator only when at least one part was appended.
                        // For example, "新增人才日3/5、周10/20、" becomes "新增人才日3/5、周10/20". When no
                        // target is set, the label equals the base text and nothing is cut, so the
                        // base text never loses a character.
                        if (GlobalView.GetUserKPIShowValueFlagParam() == "1" && item.displaylabel != "新增人才")
                            item.displaylabel = item.displaylabel.Substring(0, item.displaylabel.Length - 1);
                    }
                    else if (item.colname.ToString() == "F10")
                    {
                        // The meaning of F10 depends on the list-statistics setting. With "1" it
                        // counts resume attachments; with anything else it counts ZPListInfo rows.
                        // The label changes with the mode, and so does the literal used in that
                        // mode's trim check.
                        if (GlobalView.GetListTJTypeFlagParam() == "1")
                        {
                            item.displaylabel = "新增简历原件";
                            if (item.dayTarget != "" && item.dayTarget != "0")
                            {
                                // Counts attachment rows of type 1 (a null type counts as 0 and is
                                // excluded) that have a creation date, that belong to a resume id
                                // below the fixed threshold, and that this user created within
                                // today's window.
                                sql = "" + "select count(*) F1 from zpresumeinfo_annex_other where isnull(zpresumeinfo_annex_other.type,0)=1 and zpresumeinfo_annex_other.credate is not null and ZPResumeInfo_Annex_Other.ZPResumeInfo_ID<60000000 and zpresumeinfo_annex_other.credate Between '" + sBeginDate + "' and '" + sEndDate + "' and zpresumeinfo_annex_other.creuser=" + iUserID.ToString() + "";
                                item.dayValue = Convert.ToString(idb.ExecuteScalar(sql));
                                if (GlobalView.GetUserKPIShowValueFlagParam() == "1")
                                    item.displaylabel = item.displaylabel + "日" + item.dayValue + "/" + item.dayTarget + "、";
                            }
                            if (item.weekTarget != "" && item.weekTarget != "0")
                            {
                                // Week version of the attachment count. Its filters are the same
                                // as the day query's; only the window bounds differ.
                                sql = "" + "select count(*) F1 from zpresumeinfo_annex_other where isnull(zpresumeinfo_annex_other.type,0)=1 and zpresumeinfo_annex_other.credate is not null and ZPResumeInfo_Annex_Other.ZPResumeInfo_ID<60000000 and zpresumeinfo_annex_other.credate Between '" + sWeek1 + "' and '" + sWeek2 + "' and zpresumeinfo_annex_other.creuser=" + iUserID.ToString() + "";
                                item.weekValue = Convert.ToString(idb.ExecuteScalar(sql));
                                if (GlobalView.GetUserKPIShowValueFlagParam() == "1")
                                    item.displaylabel = item.displaylabel + "周" + item.weekValue + "/" + item.weekTarget + "、";
                            }
                            if (item.monthTarget != "" && item.monthTarget != "0")
                            {
                                // Month version of the attachment count, over the month window.
                                sql = "" + "select count(*) F1 from zpresumeinfo_annex_other where isnull(zpresumeinfo_annex_other.type,0)=1 and zpresumeinfo_annex_other.credate is not null and ZPResumeInfo_Annex_Other.ZPResumeInfo_ID<60000000 and zpresumeinfo_annex_other.credate Between '" + sMonthBegin + "' and '" + sMonthEnd + "' and zpresumeinfo_annex_other.creuser=" + iUserID.ToString() + "";
                                item.monthValue = Convert.ToString(idb.ExecuteScalar(sql));
                                if (GlobalView.GetUserKPIShowValueFlagParam() == "1")
                                    item.displaylabel = item.displaylabel + "月" + item.monthValue + "/" + item.monthTarget + "、";
                            }
                            // Trim check against the attachment-mode base text. It removes the
                            // separator left by the last appended period.
                            if (GlobalView.GetUserKPIShowValueFlagParam() == "1" && item.displaylabel != "新增简历原件")
                                item.displaylabel = item.displaylabel.Substring(0, item.displaylabel.Length - 1);
                        }
                        else
                        {
                            item.displaylabel = "新增List";
                            if (item.dayTarget != "" && item.dayTarget != "0")
                            {
                                // In list mode the user is matched on A0188 and the date on
                                // CreDate, not on a creator column as in the attachment mode.
                                sql = "" + "select count(*) F1 from ZPListInfo where CreDate Between '" + sBeginDate + "' and '" + sEndDate + "' and A0188=" + iUserID.ToString() + "";
                                item.dayValue = Convert.ToString(idb.ExecuteScalar(sql));
                                if (GlobalView.GetUserKPIShowValueFlagParam() == "1")
                                    item.displaylabel = item.displaylabel + "日" + item.dayValue + "/" + item.dayTarget + "、";
                            }
                            if (item.weekTarget != "" && item.weekTarget != "0")
                            {
                                // Week count of list rows for the user.
                                sql = "" + "select count(*) F1 from ZPListInfo where CreDate Between '" + sWeek1 + "' and '" + sWeek2 + "' and A0188=" + iUserID.ToString() + "";
                                item.weekValue = Convert.ToString(idb.ExecuteScalar(sql));
                                if (GlobalView.GetUserKPIShowValueFlagParam() == "1")
                                    item.displaylabel = item.displaylabel + "周" + item.weekValue + "/" + item.weekTarget + "、";
                            }
                            if (item.monthTarget != "" && item.monthTarget != "0")
                            {
                                // Month count of list rows for the user.
                                sql = "" + "select count(*) F1 from ZPListInfo where CreDate Between '" + sMonthBegin + "' and '" + sMonthEnd + "' and A0188=" + iUserID.ToString() + "";
                                item.monthValue = Convert.ToString(idb.ExecuteScalar(sql));
                                if (GlobalView.GetUserKPIShowValueFlagParam() == "1")
                                    item.displaylabel = item.displaylabel + "月" + item.monthValue + "/" + item.monthTarget + "、";
                            }
                            // Trim check against the list-mode base text.
                            if (GlobalView.GetUserKPIShowValueFlagParam() == "1" && item.displaylabel != "新增List")
                                item.displaylabel = item.displaylabel.Substring(0, item.displaylabel.Length - 1);
                        }
                    }
                    else if (item.colname.ToString() == "F6")
                    {
                        item.displaylabel = "新增客户";
                        if (item.dayTarget != "" && item.dayTarget != "0")
                        {
                            // Counts customers whose CustomerType is 1 or 2 (a null type becomes 0
                            // and is excluded), that sit in a folder other than '-1', that were
                            // created at CTime within the window and that have this user as
                            // CCreater.
                            sql = "" + "select count(*) F1 from KeyCustomer where isnull(CustomerType,0) in (1,2) and FolderID is not null and FolderID<>'-1' and CTime Between '" + sBeginDate + "' and '" + sEndDate + "' and CCreater=" + iUserID.ToString() + "";
                            item.dayValue = Convert.ToString(idb.ExecuteScalar(sql));
                            if (GlobalView.GetUserKPIShowValueFlagParam() == "1")
                                item.displaylabel = item.displaylabel + "日" + item.dayValue + "/" + item.dayTarget + "、";
                        }
                        if (item.weekTarget != "" && item.weekTarget != "0")
                        {
                            // Week count of customers with the same folder and type filters.
                            sql = "" + "select count(*) F1 from KeyCustomer where isnull(CustomerType,0) in (1,2) and FolderID is not null and FolderID<>'-1' and CTime Between '" + sWeek1 + "' and '" + sWeek2 + "' and CCreater=" + iUserID.ToString() + "";
                            item.weekValue = Convert.ToString(idb.ExecuteScalar(sql));
                            if (GlobalView.GetUserKPIShowValueFlagParam() == "1")
                                item.displaylabel = item.displaylabel + "周" + item.weekValue + "/" + item.weekTarget + "、";
                        }
                        if (item.monthTarget != "" && item.monthTarget != "0")
                        {
                            // Month count of customers with the same folder and type filters.
                            sql = "" + "select count(*) F1 from KeyCustomer where isnull(CustomerType,0) in (1,2) and FolderID is not null and FolderID<>'-1' and CTime Between '" + sMonthBegin + "' and '" + sMonthEnd + "' and CCreater=" + iUserID.ToString() + "";
                            item.monthValue = Convert.ToString(idb.ExecuteScalar(sql));
                            if (GlobalView.GetUserKPIShowValueFlagParam() == "1")
                                item.displaylabel = item.displaylabel + "月" + item.monthValue + "/" + item.monthTarget + "、";
                        }
                        // Trims the separator when at least one customer period was appended.
                        if (GlobalView.GetUserKPIShowValueFlagParam() == "1" && item.displaylabel != "新增客户")
                            item.displaylabel = item.displaylabel.Substring(0, item.displaylabel.Length - 1);
                    }
                    else if (item.colname.ToString() == "F5")
                    {
                        item.displaylabel = "新增项目";
                        if (item.dayTarget != "" && item.dayTarget != "0")
                        {
                            // Counts projects whose pstatus is not '-1' (a null status becomes '0'
                            // and is kept), created at PCreateTime within the window, where this
                            // user is BDUser.
                            sql = "" + "select count(*) F1 from KeyProject where isnull(pstatus,'0')<>'-1' and PCreateTime Between '" + sBeginDate + "' and '" + sEndDate + "' and BDUser=" + iUserID.ToString() + "";
                            item.dayValue = Convert.ToString(idb.ExecuteScalar(sql));
                            if (GlobalView.GetUserKPIShowValueFlagParam() == "1")
                                item.displaylabel = item.displaylabel + "日" + item.dayValue + "/" + item.dayTarget + "、";
                        }
                        if (item.weekTarget != "" && item.weekTarget != "0")
                        {
                            // Week count of projects for the user.
                            sql = "" + "select count(*) F1 from KeyProject where isnull(pstatus,'0')<>'-1' and PCreateTime Between '" + sWeek1 + "' and '" + sWeek2 + "' and BDUser=" + iUserID.ToString() + "";
                            item.weekValue = Convert.ToString(idb.ExecuteScalar(sql));
                            if (GlobalView.GetUserKPIShowValueFlagParam() == "1")
                                item.displaylabel = item.displaylabel + "周" + item.weekValue + "/" + item.weekTarget + "、";
                        }
                        if (item.monthTarget != "" && item.monthTarget != "0")
                        {
                            // Month count of projects for the user.
                            sql = "" + "select count(*) F1 from KeyProject where isnull(pstatus,'0')<>'-1' and PCreateTime Between '" + sMonthBegin + "' and '" + sMonthEnd + "' and BDUser=" + iUserID.ToString() + "";
                            item.monthValue = Convert.ToString(idb.ExecuteScalar(sql));
                            if (GlobalView.GetUserKPIShowValueFlagParam() == "1")
                                item.displaylabel = item.displaylabel + "月" + item.monthValue + "/" + item.monthTarget + "、";
                        }
                        // Trims the separator when at least one project period was appended.
                        if (GlobalView.GetUserKPIShowValueFlagParam() == "1" && item.displaylabel != "新增项目")
                            item.displaylabel = item.displaylabel.Substring(0, item.displaylabel.Length - 1);
                    }
                    else if (item.colname.ToString() == "F8")
                    {
                        item.displaylabel = "项目人选";
                        if (item.dayTarget != "" && item.dayTarget != "0")
                        {
                            // Counts project candidates by their last change, LastDate and
                            // LastA0188. A row is credited only to whoever touched it last and
                            // only in the window of that last touch, so a later edit moves it out
                            // of earlier windows and to a different user.
                            sql = "" + "select count(*) F1 from KeyProjectResume where LastDate Between '" + sBeginDate + "' and '" + sEndDate + "' and LastA0188=" + iUserID.ToString() + "";
                            item.dayValue = Convert.ToString(idb.ExecuteScalar(sql));
                            if (GlobalView.GetUserKPIShowValueFlagParam() == "1")
                                item.displaylabel = item.displaylabel + "日" + item.dayValue + "/" + item.dayTarget + "、";
                        }
                        if (item.weekTarget != "" && item.weekTarget != "0")
                        {
                            // Week count of project candidates by last change.
                            sql = "" + "select count(*) F1 from KeyProjectResume where LastDate Between '" + sWeek1 + "' and '" + sWeek2 + "' and LastA0188=" + iUserID.ToString() + "";
                            item.weekValue = Convert.ToString(idb.ExecuteScalar(sql));
                            if (GlobalView.GetUserKPIShowValueFlagParam() == "1")
                                item.displaylabel = item.displaylabel + "周" + item.weekValue + "/" + item.weekTarget + "、";
                        }
                        if (item.monthTarget != "" && item.monthTarget != "0")
                        {
                            // Month count of project candidates by last change.
                            sql = "" + "select count(*) F1 from KeyProjectResume where LastDate Between '" + sMonthBegin + "' and '" + sMonthEnd + "' and LastA0188=" + iUserID.ToString() + "";
                            item.monthValue = Convert.ToString(idb.ExecuteScalar(sql));
                            if (GlobalView.GetUserKPIShowValueFlagParam() == "1")
                                item.displaylabel = item.displaylabel + "月" + item.monthValue + "/" + item.monthTarget + "、";
                        }
                        if (GlobalView.GetUserKPIShowValueFlagParam() == "1" && item.displaylabel != "项目人选")
                            item.displaylabel = item.displaylabel.Substring(0, item.displaylabel.Length - 1);
                    }
                    else if (item.colname.ToString() == "F3")
                    {
                        item.displaylabel = "推荐客户";
                        if (item.dayTarget != "" && item.dayTarget != "0")
                        {
                            // Counts recommendation rows dated within the window by RDate whose
                            // RA0188 is this user.
                            sql = "" + "select count(*) F1 from KeyPR_Recommend where RDate Between '" + sBeginDate + "' and '" + sEndDate + "' and RA0188=" + iUserID.ToString() + "";
                            item.dayValue = Convert.ToString(idb.ExecuteScalar(sql));
                            if (GlobalView.GetUserKPIShowValueFlagParam() == "1")
                                item.displaylabel = item.displaylabel + "日" + item.dayValue + "/" + item.dayTarget + "、";
                        }
                        if (item.weekTarget != "" && item.weekTarget != "0")
                        {
                            // Week count of recommendations.
                            sql = "" + "select count(*) F1 from KeyPR_Recommend where RDate Between '" + sWeek1 + "' and '" + sWeek2 + "' and RA0188=" + iUserID.ToString() + "";
                            item.weekValue = Convert.ToString(idb.ExecuteScalar(sql));
                            if (GlobalView.GetUserKPIShowValueFlagParam() == "1")
                                item.displaylabel = item.displaylabel + "周" + item.weekValue + "/" + item.weekTarget + "、";
                        }
                        if (item.monthTarget != "" && item.monthTarget != "0")
                        {
                            // Month count of recommendations.
                            sql = "" + "select count(*) F1 from KeyPR_Recommend where RDate Between '" + sMonthBegin + "' and '" + sMonthEnd + "' and RA0188=" + iUserID.ToString() + "";
                            item.monthValue = Convert.ToString(idb.ExecuteScalar(sql));
                            if (GlobalView.GetUserKPIShowValueFlagParam() == "1")
                                item.displaylabel = item.displaylabel + "月" + item.monthValue + "/" + item.monthTarget + "、";
                        }
                        // Trims the separator when at least one recommendation period was
                        // appended.
                        if (GlobalView.GetUserKPIShowValueFlagParam() == "1" && item.displaylabel != "推荐客户")
                            item.displaylabel = item.displaylabel.Substring(0, item.displaylabel.Length - 1);
                    }
                    else if (item.colname.ToString() == "F14")
                    {
                        //客户初试就是  type='ClientInterview' and Interviewround=1
                        item.displaylabel = "客户初试";
                        // These are the strictest of the three client-interview counts. This
                        // branch requires round 1 (a null round becomes 0 and is excluded); F23
                        // drops the round filter, and F20 adds a final-status filter. For the same
                        // user and window, this count therefore never exceeds the F23 count.
                        if (item.dayTarget != "" && item.dayTarget != "0")
                        {
                            // Counts active client-interview notes (a null active counts as 1) by
                            // Interviewdate. The credit goes to ModifyUser, the last modifier of
                            // the note, not to its creator.
                            sql = "" + "select count(*) F1 from KeyProjectPRNote where KeyProjectPRNote.Type='ClientInterview' and isnull(KeyProjectPRNote.Interviewround,0)=1 and isnull(KeyProjectPRNote.active,1)=1 and KeyProjectPRNote.Interviewdate Between '" + sBeginDate + "' and '" + sEndDate + "' and ModifyUser=" + iUserID.ToString() + "";
                            item.dayValue = Convert.ToString(idb.ExecuteScalar(sql));
                            if (GlobalView.GetUserKPIShowValueFlagParam() == "1")
                                item.displaylabel = item.displaylabel + "日" + item.dayValue + "/" + item.dayTarget + "、";
                        }
                        if (item.weekTarget != "" && item.weekTarget != "0")
                        {
                            // Week count of first-round client interviews.
                            sql = "" + "select count(*) F1 from KeyProjectPRNote where KeyProjectPRNote.Type='ClientInterview' and isnull(KeyProjectPRNote.Interviewround,0)=1 and isnull(KeyProjectPRNote.active,1)=1 and KeyProjectPRNote.Interviewdate Between '" + sWeek1 + "' and '" + sWeek2 + "' and ModifyUser=" + iUserID.ToString() + "";
                            item.weekValue = Convert.ToString(idb.ExecuteScalar(sql));
                            if (GlobalView.GetUserKPIShowValueFlagParam() == "1")
                                item.displaylabel = item.displaylabel + "周" + item.weekValue + "/" + item.weekTarget + "、";
                        }
                        if (item.monthTarget != "" && item.monthTarget != "0")
                        {
                            // Month count of first-round client interviews.
                            sql = "" + "select count(*) F1 from KeyProjectPRNote where KeyProjectPRNote.Type='ClientInterview' and isnull(KeyProjectPRNote.Interviewround,0)=1 and isnull(KeyProjectPRNote.active,1)=1 and KeyProjectPRNote.Interviewdate Between '" + sMonthBegin + "' and '" + sMonthEnd + "' and ModifyUser=" + iUserID.ToString() + "";
                            item.monthValue = Convert.ToString(idb.ExecuteScalar(sql));
                            if (GlobalView.GetUserKPIShowValueFlagParam() == "1")
                                item.displaylabel = item.displaylabel + "月" + item.monthValue + "/" + item.monthTarget + "、";
                        }
                        // Trims the separator when at least one first-round interview period was
                        // appended.
                        if (GlobalView.GetUserKPIShowValueFlagParam() == "1" && item.displaylabel != "客户初试")
                            item.displaylabel = item.displaylabel.Substring(0, item.displaylabel.Length - 1);
                    }
                    else if (item.colname.ToString() == "F23")
                    {//客户面试
                        item.displaylabel = "客户面试";
                        if (item.dayTarget != "" && item.dayTarget != "0")
                        {
                            // Counts every active client-interview note in the window, whatever
                            // its round. Null Type is mapped to '' and so never matches. The
                            // leading spaces in the SQL text have no effect.
                            sql = "" + "  select count(*) F1 from KeyProjectPRNote where isnull(Type,'')='ClientInterview' and isnull(active,1)=1 and Interviewdate Between '" + sBeginDate + "' and '" + sEndDate + "' and ModifyUser=" + iUserID.ToString() + "";
                            item.dayValue = Convert.ToString(idb.ExecuteScalar(sql));
                            if (GlobalView.GetUserKPIShowValueFlagParam() == "1")
                                item.displaylabel = item.displaylabel + "日" + item.dayValue + "/" + item.dayTarget + "、";
                        }
                        if (item.weekTarget != "" && item.weekTarget != "0")
                        {
                            // Week count of all client interviews.
                            sql = "" + "  select count(*) F1 from KeyProjectPRNote where isnull(Type,'')='ClientInterview' and isnull(active,1)=1 and Interviewdate Between '" + sWeek1 + "' and '" + sWeek2 + "' and ModifyUser=" + iUserID.ToString() + "";
                            item.weekValue = Convert.ToString(idb.ExecuteScalar(sql));
                            if (GlobalView.GetUserKPIShowValueFlagParam() == "1")
                                item.displaylabel = item.displaylabel + "周" + item.weekValue + "/" + item.weekTarget + "、";
                        }
                        if (item.monthTarget != "" && item.monthTarget != "0")
                        {
                            // Month count of all client interviews.
                            sql = "" + "  select count(*) F1 from KeyProjectPRNote where isnull(Type,'')='ClientInterview' and isnull(active,1)=1 and Interviewdate Between '" + sMonthBegin + "' and '" + sMonthEnd + "' and ModifyUser=" + iUserID.ToString() + "";
                            item.monthValue = Convert.ToString(idb.ExecuteScalar(sql));
                            if (GlobalView.GetUserKPIShowValueFlagParam() == "1")
                                item.displaylabel = item.displaylabel + "月" + item.monthValue + "/" + item.monthTarget + "、";
                        }
                        // Trims the separator when at least one client-interview period was
                        // appended.
                        if (GlobalView.GetUserKPIShowValueFlagParam() == "1" && item.displaylabel != "客户面试")
                            item.displaylabel = item.displaylabel.Substring(0, item.displaylabel.Length - 1);
                    }
                    else if (item.colname.ToString() == "F20")
                    {//客户终试状态和终始类型的Type相同，为简单方便起见就以Type来跑业绩
                        item.displaylabel = "客户终试";
                        if (item.dayTarget != "" && item.dayTarget != "0")
                        {
                            // Same filter as F23 plus NoteStatus 'Final' (a null status becomes ''
                            // and is excluded). For the same user and window, this count therefore
                            // never exceeds the F23 count.
                            sql = "" + "  select count(*) F1 from KeyProjectPRNote where  isnull(Type,'')='ClientInterview' and isnull(active,1)=1 and isnull(KeyProjectPRNote.NoteStatus,'')='Final' and Interviewdate Between '" + sBeginDate + "' and '" + sEndDate + "' and ModifyUser=" + iUserID.ToString() + "";
                            item.dayValue = Convert.ToString(idb.ExecuteScalar(sql));
                            if (GlobalView.GetUserKPIShowValueFlagParam() == "1")
                                item.displaylabel = item.displaylabel + "日" + item.dayValue + "/" + item.dayTarget + "、";
                        }
                        if (item.weekTarget != "" && item.weekTarget != "0")
                        {
                            // Week count of final client interviews.
                            sql = "" + "  select count(*) F1 from KeyProjectPRNote where  isnull(Type,'')='ClientInterview' and isnull(active,1)=1 and isnull(KeyProjectPRNote.NoteStatus,'')='Final' and Interviewdate Between '" + sWeek1 + "' and '" + sWeek2 + "' and ModifyUser=" + iUserID.ToString() + "";
                            item.weekValue = Convert.ToString(idb.ExecuteScalar(sql));
                            if (GlobalView.GetUserKPIShowValueFlagParam() == "1")
                                item.displaylabel = item.displaylabel + "周" + item.weekValue + "/" + item.weekTarget + "、";
                        }
                        if (item.monthTarget != "" && item.monthTarget != "0")
                        {
                            // Month count of final client interviews.
                            sql = "" + "  select count(*) F1 from KeyProjectPRNote where  isnull(Type,'')='ClientInterview' and isnull(active,1)=1 and isnull(KeyProjectPRNote.NoteStatus,'')='Final' and Interviewdate Between '" + sMonthBegin + "' and '" + sMonthEnd + "' and ModifyUser=" + iUserID.ToString() + "";
                            item.monthValue = Convert.ToString(idb.ExecuteScalar(sql));
                            if (GlobalView.GetUserKPIShowValueFlagParam() == "1")
                                item.displaylabel = item.displaylabel + "月" + item.monthValue + "/" + item.monthTarget + "、";
                        }
                        // Trims the separator when at least one final-interview period was
                        // appended.
                        if (GlobalView.GetUserKPIShowValueFlagParam() == "1" && item.displaylabel != "客户终试")
                            item.displaylabel = item.displaylabel.Substring(0, item.displaylabel.Length - 1);
                    }
                    else if (item.colname.ToString() == "F4")
                    {
                        item.displaylabel = "Offer人数";
                        if (item.dayTarget != "" && item.dayTarget != "0")
                        {
                            // Counts KeyProject_LY rows by LYDate whose LYStatus is in the fixed
                            // code list and whose LastUser is this user. The codes are compared as
                            // strings.
                            sql = "" + " select count(*) F1 from KeyProject_LY where LYDate Between '" + sBeginDate + "' and '" + sEndDate + "' and LYStatus in ('68','7','74','77','78','79') and LastUser=" + iUserID.ToString() + "";
                            item.dayValue = Convert.ToString(idb.ExecuteScalar(sql));
                            if (GlobalView.GetUserKPIShowValueFlagParam() == "1")
                                item.displaylabel = item.displaylabel + "日" + item.dayValue + "/" + item.dayTarget + "、";
                        }
                        if (item.weekTarget != "" && item.weekTarget != "0")
                        {
                            // Week count of offers with the same status list.
                            sql = "" + " select count(*) F1 from KeyProject_LY where LYDate Between '" + sWeek1 + "' and '" + sWeek2 + "' and LYStatus in ('68','7','74','77','78','79') and LastUser=" + iUserID.ToString() + "";
                            item.weekValue = Convert.ToString(idb.ExecuteScalar(sql));
                            if (GlobalView.GetUserKPIShowValueFlagParam() == "1")
                                item.displaylabel = item.displaylabel + "周" + item.weekValue + "/" + item.weekTarget + "、";
                        }
                        if (item.monthTarget != "" && item.monthTarget != "0")
                        {
                            // Month count of offers with the same status list.
                            sql = "" + " select count(*) F1 from KeyProject_LY where LYDate Between '" + sMonthBegin + "' and '" + sMonthEnd + "' and LYStatus in ('68','7','74','77','78','79') and LastUser=" + iUserID.ToString() + "";
                            item.monthValue = Convert.ToString(idb.ExecuteScalar(sql));
                            if (GlobalView.GetUserKPIShowValueFlagParam() == "1")
                                item.displaylabel = item.displaylabel + "月" + item.monthValue + "/" + item.monthTarget + "、";
                        }
                        // Trims the separator when at least one offer period was appended.
                        if (GlobalView.GetUserKPIShowValueFlagParam() == "1" && item.displaylabel != "Offer人数")
                            item.displaylabel = item.displaylabel.Substring(0, item.displaylabel.Length - 1);
                    }
                    else if (item.colname.ToString() == "F16_1")
                    {
                        item.displaylabel = "入职人数";
                        if (item.dayTarget != "" && item.dayTarget != "0")
                        {
                            // Uses the same table as the offer count but dates rows by WorkDate2
                            // and leaves '68' out of the status list. A row with status '68'
                            // therefore counts toward F4 but never here.
                            sql = "" + " select count(*) F1 from KeyProject_LY where WorkDate2 Between '" + sBeginDate + "' and '" + sEndDate + "' and  LYStatus in ('7','74','77','78','79') and LastUser=" + iUserID.ToString() + "";
                            item.dayValue = Convert.ToString(idb.ExecuteScalar(sql));
                            if (GlobalView.GetUserKPIShowValueFlagParam() == "1")
                                item.displaylabel = item.displaylabel + "日" + item.dayValue + "/" + item.dayTarget + "、";
                        }
                        if (item.weekTarget != "" && item.weekTarget != "0")
                        {
                            // Week count of onboardings by WorkDate2.
                            sql = "" + " select count(*) F1 from KeyProject_LY where WorkDate2 Between '" + sWeek1 + "' and '" + sWeek2 + "' and  LYStatus in ('7','74','77','78','79') and LastUser=" + iUserID.ToString() + "";
                            item.weekValue = Convert.ToString(idb.ExecuteScalar(sql));
                            if (GlobalView.GetUserKPIShowValueFlagParam() == "1")
                                item.displaylabel = item.displaylabel + "周" + item.weekValue + "/" + item.weekTarget + "、";
                        }
                        if (item.monthTarget != "" && item.monthTarget != "0")
                        {
                            // Month count of onboardings by WorkDate2.
                            sql = "" + " select count(*) F1 from KeyProject_LY where WorkDate2 Between '" + sMonthBegin + "' and '" + sMonthEnd + "' and  LYStatus in ('7','74','77','78','79') and LastUser=" + iUserID.ToString() + "";
                            item.monthValue = Convert.ToString(idb.ExecuteScalar(sql));
                            if (GlobalView.GetUserKPIShowValueFlagParam() == "1")
                                item.displaylabel = item.displaylabel + "月" + item.monthValue + "/" + item.monthTarget + "、";
                        }
                        // Trims the separator when at least one onboarding period was appended.
                        if (GlobalView.GetUserKPIShowValueFlagParam() == "1" && item.displaylabel != "入职人数")
                            item.displaylabel = item.displaylabel.Substring(0, item.displaylabel.Length - 1);
                    }
                    else if (item.colname.ToString() == "F7")
                    {
                        item.displaylabel = "简历备注";
                        if (item.dayTarget != "" && item.dayTarget != "0")
                        {
                            // Counts resume-note rows by LastDate whose LastUser is this user, so
                            // each note is credited to its last editor.
                            sql = "" + " select count(*) F1 from ZPResumeInfo_R_N where LastDate Between '" + sBeginDate + "' and '" + sEndDate + "' and LastUser=" + iUserID.ToString() + "";
                            item.dayValue = Convert.ToString(idb.ExecuteScalar(sql));
                            if (GlobalView.GetUserKPIShowValueFlagParam() == "1")
                                item.displaylabel = item.displaylabel + "日" + item.dayValue + "/" + item.dayTarget + "、";
                        }
                        if (item.weekTarget != "" && item.weekTarget != "0")
                        {
                            // Week count of resume notes.
                            sql = "" + " select count(*) F1 from ZPResumeInfo_R_N where LastDate Between '" + sWeek1 + "' and '" + sWeek2 + "' and LastUser=" + iUserID.ToString() + "";
                            item.weekValue = Convert.ToString(idb.ExecuteScalar(sql));
                            if (GlobalView.GetUserKPIShowValueFlagParam() == "1")
                                item.displaylabel = item.displaylabel + "周" + item.weekValue + "/" + item.weekTarget + "、";
                        }
                        if (item.monthTarget != "" && item.monthTarget != "0")
                        {
                            // Month count of resume notes.
                            sql = "" + " select count(*) F1 from ZPResumeInfo_R_N where LastDate Between '" + sMonthBegin + "' and '" + sMonthEnd + "' and LastUser=" + iUserID.ToString() + "";
                            item.monthValue = Convert.ToString(idb.ExecuteScalar(sql));
                            if (GlobalView.GetUserKPIShowValueFlagParam() == "1")
                                item.displaylabel = item.displaylabel + "月" + item.monthValue + "/" + item.monthTarget + "、";
                        }
                        // Trims the separator when at least one resume-note period was appended.
                        if (GlobalView.GetUserKPIShowValueFlagParam() == "1" && item.displaylabel != "简历备注")
                            item.displaylabel = item.displaylabel.Substring(0, item.displaylabel.Length - 1);
                    }
                    else if (item.colname.ToString() == "F17")
                    {
                        item.displaylabel = "推荐对接人";
                        if (item.dayTarget != "" && item.dayTarget != "0")
                        {
                            // Counts KeyPR_ToPM rows by ToTime where this user is ToUser, which is
                            // the receiving side of the hand-over.
                            sql = "" + " select count(*) F1 from KeyPR_ToPM where ToTime Between '" + sBeginDate + "' and '" + sEndDate + "' and ToUser=" + iUserID.ToString() + "";
                            item.dayValue = Convert.ToString(idb.ExecuteScalar(sql));
                            if (GlobalView.GetUserKPIShowValueFlagParam() == "1")
                                item.displaylabel = item.displaylabel + "日" + item.dayValue + "/" + item.dayTarget + "、";
                        }
                        if (item.weekTarget != "" && item.weekTarget != "0")
                        {
                            // Week count of hand-overs received.
                            sql = "" + " select count(*) F1 from KeyPR_ToPM where ToTime Between '" + sWeek1 + "' and '" + sWeek2 + "' and ToUser=" + iUserID.ToString() + "";
                            item.weekValue = Convert.ToString(idb.ExecuteScalar(sql));
                            if (GlobalView.GetUserKPIShowValueFlagParam() == "1")
                                item.displaylabel = item.displaylabel + "周" + item.weekValue + "/" + item.weekTarget + "、";
                        }
                        if (item.monthTarget != "" && item.monthTarget != "0")
                        {
                            // Month count of hand-overs received.
                            sql = "" + " select count(*) F1 from KeyPR_ToPM where ToTime Between '" + sMonthBegin + "' and '" + sMonthEnd + "' and ToUser=" + iUserID.ToString() + "";
                            item.monthValue = Convert.ToString(idb.ExecuteScalar(sql));
                            if (GlobalView.GetUserKPIShowValueFlagParam() == "1")
                                item.displaylabel = item.displaylabel + "月" + item.monthValue + "/" + item.monthTarget + "、";
                        }
                        // Trims the separator when at least one hand-over period was appended.
                        if (GlobalView.GetUserKPIShowValueFlagParam() == "1" && item.displaylabel != "推荐对接人")
                            item.displaylabel = item.displaylabel.Substring(0, item.displaylabel.Length - 1);
                    }
                    else if (item.colname.ToString() == "F76")
                    {
                        // With the look setting "1", the revenue item is kept only while the
                        // session user (user.UserID) is -99. This check uses the logged-in user,
                        // not iUserID. Otherwise continue skips list.Add, so the item is absent
                        // from the result.
                        if (GlobalView.GetrylytzLookFlagParam() == "1")
                            if (user.UserID != -99) continue;
                        //业绩考核用哪个日期   0-AllotDate 1-OfferDate 2-WorkDate 3-PayStep2Date    4-onboardDate    5-PayStep3Date
                        string sDateName = "AllotDate";
                        // Maps the compute-date setting to a column name. "1" to "5" choose the
                        // columns listed in the comment above; any other value, including "0" or
                        // an empty value, keeps AllotDate. The name is spliced into the SQL text,
                        // so it must be a real column of KeyLYMoneyCash1.
                        if (GlobalView.GetAssignComputeDateFlagParam() == "1")
                        {
                            sDateName = "OfferDate";
                        }
                        else if (GlobalView.GetAssignComputeDateFlagParam() == "2")
                        {
                            sDateName = "WorkDate";
                        }
                        else if (GlobalView.GetAssignComputeDateFlagParam() == "3")
                        {
                            sDateName = "PayStep2Date";
                        }
                        else if (GlobalView.GetAssignComputeDateFlagParam() == "4")
                        {
                            sDateName = "onboardDate";
                        }
                        else if (GlobalView.GetAssignComputeDateFlagParam() == "5")
                        {
                            sDateName = "PayStep3Date";
                        }

                        // Unlike the other branches, this one sums money instead of counting rows,
                        // and a sum over no rows can come back empty. The week and month parts
                        // below handle that case.
                        item.displaylabel = "业绩金额";
                        if (item.dayTarget != "" && item.dayTarget != "0")
                        {
                            // Sums Revenue (null counts as 0) over active rows whose PayStep is 0
                            // to 5 (a null PayStep becomes 1 and is included) and whose chosen
                            // date is set and falls in today's window, for A0188 = this user.
                            sql = "" + " select sum(isnull(Revenue,0)) F1 from KeyLYMoneyCash1 where isnull(active,1)=1 and isnull(PayStep,1) in (0,1,2,3,4,5) and " + sDateName + " is not null and " + sDateName + " Between '" + sBeginDate + "' and '" + sEndDate + "' and A0188=" + iUserID.ToString() + "";
                            item.dayValue = Convert.ToString(idb.ExecuteScalar(sql));
                            if (GlobalView.GetUserKPIShowValueFlagParam() == "1")
                                item.displaylabel = item.displaylabel + "日" + item.dayValue + "/" + item.dayTarget + "、";
                        }
                        if (item.weekTarget != "" && item.weekTarget != "0")
                        {
                            // Week revenue sum with the same filters. When no rows match,
                            // weekValue can hold an empty string instead of a number.
                            sql = "" + " select sum(isnull(Revenue,0)) F1 from KeyLYMoneyCash1 where isnull(active,1)=1 and isnull(PayStep,1) in (0,1,2,3,4,5) and " + sDateName + " is not null and " + sDateName + " Between '" + sWeek1 + "' and '" + sWeek2 + "' and A0188=" + iUserID.ToString() + "";
                            item.weekValue = Convert.ToString(idb.ExecuteScalar(sql));
                            if (GlobalView.GetUserKPIShowValueFlagParam() == "1")
                            {
                                // An empty week sum is shown as 0 in the label. For example, with
                                // no matching rows and a target of 10000, "周0/10000、" is appended,
                                // while weekValue itself stays "".
                                if (item.weekValue == "")
                                {
                                    item.displaylabel = item.displaylabel + "周0/" + item.weekTarget + "、";
                                }
                                else
                                {
                                    item.displaylabel = item.displaylabel + "周" + item.weekValue + "/" + item.weekTarget + "、";
                                }
                            }
                        }
                        if (item.monthTarget != "" && item.monthTarget != "0")
                        {
                            // Month revenue sum with the same filters over the month window.
                            sql = "" + " select sum(isnull(Revenue,0)) F1 from KeyLYMoneyCash1 where isnull(active,1)=1 and isnull(PayStep,1) in (0,1,2,3,4,5) and " + sDateName + " is not null and " + sDateName + " Between '" + sMonthBegin + "' and '" + sMonthEnd + "' and A0188=" + iUserID.ToString() + "";
                            item.monthValue = Convert.ToString(idb.ExecuteScalar(sql));
                            if (GlobalView.GetUserKPIShowValueFlagParam() == "1")
                            {
                                // An empty month sum is shown as 0 in the label, in the same way
                                // as the week sum; monthValue keeps the empty string.
                                if (item.monthValue == "")
                                {
                                    item.displaylabel = item.displaylabel + "月0/" + item.monthTarget + "、";
                                }
                                else
                                {
                                    item.displaylabel = item.displaylabel + "月" + item.monthValue + "/" + item.monthTarget + "、";
                                }
                            }
                        }
                        // Trims the separator when at least one revenue period was appended.
                        if (GlobalView.GetUserKPIShowValueFlagParam() == "1" && item.displaylabel != "业绩金额")
                            item.displaylabel = item.displaylabel.Substring(0, item.displaylabel.Length - 1);
                    }
                    else if (item.colname.ToString() == "F7_1")
                    {
                        //云电话判断
                        if (GlobalView.GetNetPhoneTypeFlagParam() == "4" || GlobalView.GetCVShowPhoneAnnexFlagParam() == "1" || GlobalView.GetYinPhoneTypeFlagParam(user.UserID) == "1" || GlobalView.GetYinPhoneTypeFlagParam(user.UserID) == "2" || GlobalView.GetYinPhoneTypeFlagParam(user.UserID) == "3" || GlobalView.GetYinPhoneTypeFlagParam(user.UserID) == "33")
                        {
                            //华为云电话
                            if (GlobalView.GetYinPhoneTJFlagParam() == "1")
                            {
                                // Reached only when one of the phone conditions above holds:
                                // network-phone type "4", show-phone-annex "1", or the session
                                // user's phone type "1", "2", "3" or "33". With the
                                // phone-statistics setting "1", only longer calls count.
                                item.displaylabel = "云电话";
                                if (item.dayTarget != "" && item.dayTarget != "0")
                                {
                                    // Counts call records that were answered (fwdAnswerTime is
                                    // set) within the window and whose duration is at least 60 (a
                                    // null duration becomes 0 and is excluded), for UserID = this
                                    // user.
                                    sql = "" + " select count(*) F1 from huaweirecord where isnull(duration,0)>=60 and fwdAnswerTime is not null and fwdAnswerTime Between '" + sBeginDate + "' and '" + sEndDate + "' and UserID=" + iUserID.ToString() + "";
                                    item.dayValue = Convert.ToString(idb.ExecuteScalar(sql));
                                    if (GlobalView.GetUserKPIShowValueFlagParam() == "1")
                                        item.displaylabel = item.displaylabel + "日" + item.dayValue + "/" + item.dayTarget + "、";
                                }
                                if (item.weekTarget != "" && item.weekTarget != "0")
                                {
                                    // Week count of answered calls with the duration floor.
                                    sql = "" + " select count(*) F1 from huaweirecord where isnull(duration,0)>=60 and fwdAnswerTime is not null and fwdAnswerTime Between '" + sWeek1 + "' and '" + sWeek2 + "' and UserID=" + iUserID.ToString() + "";
                                    item.weekValue = Convert.ToString(idb.ExecuteScalar(sql));
                                    if (GlobalView.GetUserKPIShowValueFlagParam() == "1")
                                        item.displaylabel = item.displaylabel + "周" + item.weekValue + "/" + item.weekTarget + "、";
                                }
                                if (item.monthTarget != "" && item.monthTarget != "0")
                                {
                                    // Month count of answered calls with the duration floor.
                                    sql = "" + " select count(*) F1 from huaweirecord where isnull(duration,0)>=60 and fwdAnswerTime is not null and fwdAnswerTime Between '" + sMonthBegin + "' and '" + sMonthEnd + "' and UserID=" + iUserID.ToString() + "";
                                    item.monthValue = Convert.ToString(idb.ExecuteScalar(sql));
                                    if (GlobalView.GetUserKPIShowValueFlagParam() == "1")
                                        item.displaylabel = item.displaylabel + "月" + item.monthValue + "/" + item.monthTarget + "、";
                                }
                                // Trims the separator when at least one call period was appended.
                                if (GlobalView.GetUserKPIShowValueFlagParam() == "1" && item.displaylabel != "云电话")
                                    item.displaylabel = item.displaylabel.Substring(0, item.displaylabel.Length - 1);
                            }
                            else
                            {
                                // Without the phone-statistics setting, every answered call
                                // counts, whatever its duration. The label is the same as in the
                                // duration-filtered mode, so the label alone does not show which
                                // rule was used.
                                item.displaylabel = "云电话";
                                if (item.dayTarget != "" && item.dayTarget != "0")
                                {
                                    // Day count of answered calls with no duration filter.
                                    sql = "" + " select count(*) F1 from huaweirecord where fwdAnswerTime is not null and fwdAnswerTime Between '" + sBeginDate + "' and '" + sEndDate + "' and UserID=" + iUserID.ToString() + "";
                                    item.dayValue = Convert.ToString(idb.ExecuteScalar(sql));
                                    if (GlobalView.GetUserKPIShowValueFlagParam() == "1")
                                        item.displaylabel = item.displaylabel + "日" + item.dayValue + "/" + item.dayTarget + "、";
                                }
                                if (item.weekTarget != "" && item.weekTarget != "0")
                                {
                                    // Week count of answered calls with no duration filter.
                                    sql = "" + " select count(*) F1 from huaweirecord where fwdAnswerTime is not null and fwdAnswerTime Between '" + sWeek1 + "' and '" + sWeek2 + "' and UserID=" + iUserID.ToString() + "";
                                    item.weekValue = Convert.ToString(idb.ExecuteScalar(sql));
                                    if (GlobalView.GetUserKPIShowValueFlagParam() == "1")
                                        item.displaylabel = item.displaylabel + "周" + item.weekValue + "/" + item.weekTarget + "、";
                                }
                                if (item.monthTarget != "" && item.monthTarget != "0")
                                {
                                    // Month count of answered calls with no duration filter.
                                    sql = "" + " select count(*) F1 from huaweirecord where fwdAnswerTime is not null and fwdAnswerTime Between '" + sMonthBegin + "' and '" + sMonthEnd + "' and UserID=" + iUserID.ToString() + "";
                                    item.monthValue = Convert.ToString(idb.ExecuteScalar(sql));
                                    if (GlobalView.GetUserKPIShowValueFlagParam() == "1")
                                        item.displaylabel = item.displaylabel + "月" + item.monthValue + "/" + item.monthTarget + "、";
                                }
                                // Trims the separator when at least one call period was appended.
                                if (GlobalView.GetUserKPIShowValueFlagParam() == "1" && item.displaylabel != "云电话")
                                    item.displaylabel = item.displaylabel.Substring(0, item.displaylabel.Length - 1);
                            }
                        }
                        else
                        {
                            // When none of the phone conditions hold, the phone item is dropped
                            // entirely instead of being shown with zero values.
                            continue;
                        }
                    }
                    else if (item.colname.ToString() == "F9_2")
                    {
                        //顾问见面KPI
                        item.displaylabel = "顾问见面面试";
                        // The consultant-meeting count uses the same day, week and month gating as
                        // the other items; its date column is modifydate.
                        if (item.dayTarget != "" && item.dayTarget != "0")
                        {
                            // Counts notes with NoteType 'Consultant F2F' and Type 'Note', dated
                            // by modifydate and credited to ModifyUser. The comparisons are plain
                            // equality, so rows with a null NoteType or Type never match.
                            sql = "" + " select count(*) F1 from KeyProjectPRNote where NoteType='Consultant F2F' and Type='Note' and modifydate Between '" + sBeginDate + "' and '" + sEndDate + "' and ModifyUser=" + iUserID.ToString() + "";
                            item.dayValue = Convert.ToString(idb.ExecuteScalar(sql));
                            if (GlobalView.GetUserKPIShowValueFlagParam() == "1")
                                item.displaylabel = item.displaylabel + "日" + item.dayValue + "/" + item.dayTarget + "、";
                        }
                        if (item.weekTarget != "" && item.weekTarget != "0")
                        {
                            // Week count of consultant meetings.
                            sql = "" + " select count(*) F1 from KeyProjectPRNote where NoteType='Consultant F2F' and Type='Note' and modifydate Between '" + sWeek1 + "' and '" + sWeek2 + "' and ModifyUser=" + iUserID.ToString() + "";
                            item.weekValue = Convert.ToString(idb.ExecuteScalar(sql));
                            if (GlobalView.GetUserKPIShowValueFlagParam() == "1")
                                item.displaylabel = item.displaylabel + "周" + item.weekValue + "/" + item.weekTarget + "、";
                        }
                        if (item.monthTarget != "" && item.monthTarget != "0")
                        {
                            // Month count of consultant meetings.
                            sql = "" + " select count(*) F1 from KeyProjectPRNote where NoteType='Consultant F2F' and Type='Note' and modifydate Between '" + sMonthBegin + "' and '" + sMonthEnd + "' and ModifyUser=" + iUserID.ToString() + "";
                            item.monthValue = Convert.ToString(idb.ExecuteScalar(sql));
                            if (GlobalView.GetUserKPIShowValueFlagParam() == "1")
                                item.displaylabel = item.displaylabel + "月" + item.monthValue + "/" + item.monthTarget + "、";
                        }
                        // Trims the separator when at least one meeting period was appended.
                        if (GlobalView.GetUserKPIShowValueFlagParam() == "1" && item.displaylabel != "顾问见面面试")
                            item.displaylabel = item.displaylabel.Substring(0, item.displaylabel.Length - 1);
                    }
                    else
                    {
                        // Definitions whose column name has no branch here are skipped and never
                        // reach the result, so a configured item needs its own branch above to
                        // appear.
                        continue;
                    }
                    // Reached only when a branch ran to its end without continue or an exception,
                    // so each item in the list has its fixed label and, for each period with a
                    // target, its queried value.
                    list.Add(item);
                }
                catch (Exception)
                {
                }
            }
            // Wraps the built items. The details list may be empty but is never null on this path,
            // and type carries the id that was passed in, not the kpitype used to pick the
            // definitions.
            tzkpitypeitem_details result = new tzkpitypeitem_details();
            result.details = list;
            result.type = iUserID;
            return result;
        }

    }
}
