/*
 * Builds report grid rows for four report kinds, chosen by query.table_type, and returns them as a
 * list of anonymous objects whose detN properties are Item cells with a column key, display text
 * and an optional drill-down URL. Three kinds first refresh a per-report result table through a
 * precompute call (ExeKeyKPIMoney1Detail, ExeBDTJ or ExeTJ), but only when a signature built from
 * the query differs from the caller's strOldQuery, which is passed by ref and updated so the
 * caller can carry it between requests. The ryremarktj kind runs its precompute on every call.
 * Each branch then builds a SQL select, narrows it by selected person or department-code prefixes,
 * runs it through TDataAccess and maps every returned row to one list entry. Two branches also
 * read ysyscolumns metadata, so which stored column feeds a given cell follows the configured
 * column order. An unmatched table_type yields an empty list, while the Completeindex branch can
 * return null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using SelsaRio.Entity.Query;

namespace SelsaRio.Logic
{
    /// <summary>
    /// 报表计算公式业务层方法类。
    /// </summary>
    public partial class ReportLogic : BaseLogic
    {

        #region 报表统计获取

        /// <summary>
        /// 报表统计获取
        /// </summary>
        public List<object> GetKPI(ReportQuery query, ref string strOldQuery)
        {
            // One data-access instance serves every query issued during this call, so all branches
            // share it for both the data select and the metadata select.
            LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
            // Reused as the text of each query in turn; every branch overwrites it before
            // executing, so no text leaks between the data query and the metadata query.
            string sql = "";

            // Collects one anonymous row object per result row; when table_type matches no branch,
            // or a branch finds no rows, it is returned empty rather than null.
            List<object> list = new List<object>();

            // Year/quarter amount report read from KeyKPIMoney1 joined to A01; this is the only
            // branch that also applies the current user's visibility filter on top of the person
            // and department filters.
            if (query.table_type == "Completeindex")
            {
                // Returns null instead of an empty list when GetrylytzLookFlagParam returns "1"
                // and the user ID is not -99, so callers of this branch must handle a null result
                // before enumerating.
                if (GlobalView.GetrylytzLookFlagParam() == "1" && base.user.UserID != -99)
                {
                    return null;
                }

                // Signature of the parameters that drive the precompute: table_type, start, end,
                // type and user_id, each followed by "|||". Null strings and a zero user_id are
                // left out entirely, so table_type T, start S, end E, type null and user_id 0 give
                // "T|||S|||E|||".
                string strNewQuery = "";
                if (query.table_type != null)
                {
                    strNewQuery = strNewQuery + query.table_type + "|||";
                }
                if (query.start != null)
                {
                    strNewQuery = strNewQuery + query.start + "|||";
                }
                if (query.end != null)
                {
                    strNewQuery = strNewQuery + query.end + "|||";
                }
                if (query.type != null)
                {
                    strNewQuery = strNewQuery + query.type + "|||";
                }
                if (query.user_id != 0)
                {
                    strNewQuery = strNewQuery + query.user_id + "|||";
                }

                // haveQuery becomes true when any narrowing filter is present: a non-zero seluser,
                // a non-empty seldept, or closeflag equal to "yes".
                bool haveQuery = false;
                if (query.seluser != 0)
                {
                    haveQuery = true;
                }
                if (query.seldept != null && query.seldept !="")
                {
                    haveQuery = true;
                }
                if (query.closeflag != null && query.closeflag == "yes")
                {
                    haveQuery = true;
                }
                // Clearing strOldQuery when no filter is set makes the comparison below always
                // unequal, because strNewQuery here always starts with table_type and so is never
                // empty; an unfiltered request therefore always recomputes.
                if (haveQuery == false)
                {
                    strOldQuery = "";
                }

                // With a filter present, a repeated signature skips the precompute and the stored
                // table is only re-read; after a recompute the new signature is written back
                // through the ref parameter for the caller's next call.
                if (strOldQuery != strNewQuery)
                {
                    // The year argument is the first four characters of query.start, so start must
                    // be non-null and at least four characters long or Substring throws; a start
                    // beginning with a four-digit year passes that year text.
                    GlobalInvoice.ExeKeyKPIMoney1Detail(query.start.Substring(0, 4));
                    strOldQuery = strNewQuery;
                }

                // Keeps a person's row when A01.A0191 is '1' and the year total is non-zero, or
                // when YearTotalR is non-zero whatever A0191 is, for the YearID taken from start's
                // first four characters. isnull turns missing base and R amounts into 0; the V and
                // Order columns come back as stored.
                sql = "select KeyKPIMoney1.ID,KeyKPIMoney1.A0188,A01.Dept_Code,isnull(Season1,0) Season1,isnull(Season1R,0) Season1R,Season1V,Season1Order,isnull(Season2,0) Season2,isnull(Season2R,0) Season2R,Season2V,Season2Order,isnull(Season3,0) Season3,isnull(Season3R,0) Season3R,Season3V,Season3Order,isnull(Season4,0) Season4,isnull(Season4R,0) Season4R,Season4V,Season4Order,isnull(YearTotal,0) YearTotal,isnull(YearTotalR,0) YearTotalR,YearTotalV,YearOrder from KeyKPIMoney1 inner join A01 on KeyKPIMoney1.A0188=A01.A0188 where ( (A01.A0191='1' and isnull(YearTotal,0)<>0) or isnull(YearTotalR,0)<>0) and YearID=" + query.start.Substring(0, 4);
                // A selected person wins over a department selection; seldept is only consulted
                // when seluser is 0.
                if (query.seluser != 0)
                {
                    sql = sql + " and KeyKPIMoney1.A0188=" + query.seluser;
                }
                else if (query.seldept != null && query.seldept != "")
                {
                    // seldept is a comma-separated list of department-code prefixes. Each
                    // non-blank trimmed item adds " Dept_Code like 'item%' or" with single quotes
                    // doubled, and an item equal to "1" clears the condition and stops the loop,
                    // so no department filter is applied. For "01, 02" the text is " Dept_Code
                    // like '01%' or Dept_Code like '02%' or".
                    string strWhere = "";
                    foreach (string item in query.seldept.Split(','))
                    {
                        if (item.Trim() == "1")
                        {
                            strWhere = "";
                            break;
                        }
                        else if (item.Trim() != "")
                        {
                            strWhere = strWhere + " Dept_Code like '" + item.Trim().Replace("'", "''") + "%' or";
                        }
                    }
                    // An empty condition, from all-blank items or a "1" item, adds nothing;
                    // otherwise the last two characters, the trailing "or", are cut, so the
                    // example becomes " Dept_Code like '01%' or Dept_Code like '02%' " inside the
                    // subquery.
                    if (strWhere.Trim() != "")
                    {
                        strWhere = strWhere.Substring(0, strWhere.Length - 2);
                        sql = sql + " and KeyKPIMoney1.A0188 in (select A0188 from A01 where " + strWhere + ")";
                    }
                }
                // Visibility filter on the current user. When GetKeyStatisticsCustomrParam returns
                // "1", the A01 filter is ANDed with the KeyStatisticsCustomrAssign condition;
                // otherwise the A01 filter is used alone. A user ID of -99 adds no restriction in
                // either path.
                if (GlobalView.GetKeyStatisticsCustomrParam() == "1" && base.user.UserID != -99)
                {
                    if (base.user.UserID != -99)
                    {
                        // GetTableFilter supplies a WHERE fragment for A01 for this user. If it
                        // contains "1=2" at any position after the first character, only the
                        // user's own row is kept; a match at index 0 does not take this path,
                        // because IndexOf must be greater than 0.
                        string strWhere = SelsaRio.Core.TWebUser.GetTableFilter("", "A01", base.user.UserID);
                        if (strWhere.IndexOf("1=2") > 0)
                        {
                            sql = sql + " and KeyKPIMoney1.A0188=" + base.user.UserID;
                        }
                        else
                        {
                            // Otherwise a row is kept when it is the user's own or its person
                            // matches both the A01 filter and the assignment condition; the filter
                            // text is requested again here rather than taking strWhere.
                            sql = sql + " and (KeyKPIMoney1.A0188=" + base.user.UserID + " or (KeyKPIMoney1.A0188 in (select A0188 from A01 where " + SelsaRio.Core.TWebUser.GetTableFilter("", "A01", base.user.UserID) + " and " + GlobalView.KeyStatisticsCustomrAssign(base.user.UserID) + ")) ) ";
                        }
                    }
                }
                else
                {
                    // Same visibility logic as above, without the assignment condition, used when
                    // GetKeyStatisticsCustomrParam is not "1".
                    if (base.user.UserID != -99)
                    {
                        string strWhere = SelsaRio.Core.TWebUser.GetTableFilter("", "A01", base.user.UserID);
                        if (strWhere.IndexOf("1=2") > 0)
                        {
                            sql = sql + " and KeyKPIMoney1.A0188=" + base.user.UserID;
                        }
                        else
                        {
                            sql = sql + " and (KeyKPIMoney1.A0188=" + base.user.UserID + " or (KeyKPIMoney1.A0188 in (select A0188 from A01 where " + SelsaRio.Core.TWebUser.GetTableFilter("", "A01", base.user.UserID) + ")) ) ";
                        }
                    }
                }
                // Rows come back sorted by yeartotalvfloat, highest first, and the list keeps that
                // order.
                sql = sql + " order by yeartotalvfloat desc";

                // Only the first table of the result set is read; DefaultView is iterated as
                // DataRowView so columns can be read by name.
                DataView dv = dataAccess.ExecuteWithQuery(sql).Tables[0].DefaultView;

                // Each row becomes det1..det22. det1 is the person cell, whose id is int.Parse of
                // A0188, so a non-integer value throws out of GetKPI, since this branch has no
                // try. det2 is the department text. The remaining cells map Season1..4 and Year
                // values to COLUMN2..COLUMN21, and no COLUMN1 cell is emitted. Each R cell links
                // to SeasonKeyLYMoneyCash1 for A0188 over a range built from start's year with
                // fixed month-day parts: Y-01-01..Y-03-31, Y-04-01..Y-06-30, Y-07-01..Y-09-30,
                // Y-10-01..Y-12-31, and the whole year for YearTotalR. Convert.ToDateTime must be
                // able to parse start.
                foreach (DataRowView model in dv)
                {
                    list.Add(new
                    {
                        det1 = new SelsaRio.Entity.Reoprt.Item { id = int.Parse(model["A0188"].ToString()), column = "USER", text = GlobalView.GetChineseA0101byA0188(model["A0188"].ToString()), url = "/user/preview#" + model["A0188"].ToString(), action = "user/open" }
                        , det2 = new SelsaRio.Entity.Reoprt.Item { id = 1, column = "COLUMN0", text = GlobalView.GetB01ContentByDeptCode(model["Dept_Code"].ToString()), url = "" }
                        , det3 = new SelsaRio.Entity.Reoprt.Item { id = 2, column = "COLUMN2", text = model["Season1"].ToString(), url = "" }
                        , det4 = new SelsaRio.Entity.Reoprt.Item { id = 3, column = "COLUMN3", text = model["Season1R"].ToString(), url = "/table#?type=SeasonKeyLYMoneyCash1|" + model["A0188"].ToString() + "|" + Convert.ToDateTime(query.start).ToString("yyyy-01-01") + "|" + Convert.ToDateTime(query.start).ToString("yyyy-03-31") }
                        , det5 = new SelsaRio.Entity.Reoprt.Item { id = 4, column = "COLUMN4", text = model["Season1V"].ToString(), url = "" }
                        , det6 = new SelsaRio.Entity.Reoprt.Item { id = 5, column = "COLUMN5", text = model["Season1Order"].ToString(), url = "" }
                        , det7 = new SelsaRio.Entity.Reoprt.Item { id = 6, column = "COLUMN6", text = model["Season2"].ToString(), url = "" }
                        , det8 = new SelsaRio.Entity.Reoprt.Item { id = 7, column = "COLUMN7", text = model["Season2R"].ToString(), url = "/table#?type=SeasonKeyLYMoneyCash1|" + model["A0188"].ToString() + "|" + Convert.ToDateTime(query.start).ToString("yyyy-04-01") + "|" + Convert.ToDateTime(query.start).ToString("yyyy-06-30") }
                        , det9 = new SelsaRio.Entity.Reoprt.Item { id = 8, column = "COLUMN8", text = model["Season2V"].ToString(), url = "" }
                        , det10 = new SelsaRio.Entity.Reoprt.Item { id = 9, column = "COLUMN9", text = model["Season2Order"].ToString(), url = "" }
                        , det11 = new SelsaRio.Entity.Reoprt.Item { id = 10, column = "COLUMN10", text = model["Season3"].ToString(), url = "" }
                        , det12 = new SelsaRio.Entity.Reoprt.Item { id = 11, column = "COLUMN11", text = model["Season3R"].ToString(), url = "/table#?type=SeasonKeyLYMoneyCash1|" + model["A0188"].ToString() + "|" + Convert.ToDateTime(query.start).ToString("yyyy-07-01") + "|" + Convert.ToDateTime(query.start).ToString("yyyy-09-30") }
                        , det13 = new SelsaRio.Entity.Reoprt.Item { id = 12, column = "COLUMN12", text = model["Season3V"].ToString(), url = "" }
                        , det14 = new SelsaRio.Entity.Reoprt.Item { id = 13, column = "COLUMN13", text = model["Season3Order"].ToString(), url = "" }
                        , det15 = new SelsaRio.Entity.Reoprt.Item { id = 14, column = "COLUMN14", text = model["Season4"].ToString(), url = "" }
                        , det16 = new SelsaRio.Entity.Reoprt.Item { id = 15, column = "COLUMN15", text = model["Season4R"].ToString(), url = "/table#?type=SeasonKeyLYMoneyCash1|" + model["A0188"].ToString() + "|" + Convert.ToDateTime(query.start).ToString("yyyy-10-01") + "|" + Convert.ToDateTime(query.start).ToString("yyyy-12-31") }
                        , det17 = new SelsaRio.Entity.Reoprt.Item { id = 16, column = "COLUMN16", text = model["Season4V"].ToString(), url = "" }
                        , det18 = new SelsaRio.Entity.Reoprt.Item { id = 17, column = "COLUMN17", text = model["Season4Order"].ToString(), url = "" }
                        , det19 = new SelsaRio.Entity.Reoprt.Item { id = 18, column = "COLUMN18", text = model["YearTotal"].ToString(), url = "" }
                        , det20 = new SelsaRio.Entity.Reoprt.Item { id = 19, column = "COLUMN19", text = model["YearTotalR"].ToString(), url = "/table#?type=SeasonKeyLYMoneyCash1|" + model["A0188"].ToString() + "|" + Convert.ToDateTime(query.start).ToString("yyyy-01-01") + "|" + Convert.ToDateTime(query.start).ToString("yyyy-12-31") }
                        , det21 = new SelsaRio.Entity.Reoprt.Item { id = 20, column = "COLUMN20", text = model["YearTotalV"].ToString(), url = "" }
                        , det22 = new SelsaRio.Entity.Reoprt.Item { id = 21, column = "COLUMN21", text = model["YearOrder"].ToString(), url = "" }
                    });
                }
            }
            else if (query.table_type == "BDTJ")
            {
                // Same signature and reset rules as the Completeindex branch; here ExeBDTJ
                // receives the whole query when a recompute is needed.
                string strNewQuery = "";
                if (query.table_type != null)
                {
                    strNewQuery = strNewQuery + query.table_type + "|||";
                }
                if (query.start != null)
                {
                    strNewQuery = strNewQuery + query.start + "|||";
                }
                if (query.end != null)
                {
                    strNewQuery = strNewQuery + query.end + "|||";
                }
                if (query.type != null)
                {
                    strNewQuery = strNewQuery + query.type + "|||";
                }
                if (query.user_id != 0)
                {
                    strNewQuery = strNewQuery + query.user_id + "|||";
                }
                // Any of the three filters keeps strOldQuery, allowing a repeated filtered request
                // to skip ExeBDTJ.
                bool haveQuery = false;
                if (query.seluser != 0)
                {
                    haveQuery = true;
                }
                if (query.seldept != null && query.seldept != "")
                {
                    haveQuery = true;
                }
                if (query.closeflag != null && query.closeflag == "yes")
                {
                    haveQuery = true;
                }
                if (haveQuery == false)
                {
                    strOldQuery = "";
                }

                // The signature is stored only after ExeBDTJ returns, so if ExeBDTJ throws, the
                // old value stays and the next call tries again.
                if (strOldQuery != strNewQuery)
                {
                    this.ExeBDTJ(query);
                    strOldQuery = strNewQuery;
                }

                // Only KeyBDResultTZ rows tagged with the current user's ID as CreUser are read,
                // so each user sees the rows stored under their own ID; this branch applies no
                // GetTableFilter visibility filter.
                sql = "select A01.Dept_Code,KeyBDResultTZ.A0188,isnull(KeyBDResultTZ.F1,0) F1,isnull(KeyBDResultTZ.F2,0) F2,isnull(KeyBDResultTZ.F3,0) F3,isnull(KeyBDResultTZ.F4,0) F4,isnull(KeyBDResultTZ.F5,0) F5,isnull(KeyBDResultTZ.F6,0) F6,isnull(KeyBDResultTZ.F7,0) F7,isnull(KeyBDResultTZ.F8,0) F8,isnull(KeyBDResultTZ.F9,0) F9,isnull(KeyBDResultTZ.F13,0) F13 from KeyBDResultTZ inner join A01 on KeyBDResultTZ.A0188=A01.A0188  where KeyBDResultTZ.CreUser=" + base.user.UserID;

                // Same person-over-department precedence and prefix LIKE construction as the
                // Completeindex branch, applied to KeyBDResultTZ.A0188.
                if (query.seluser != 0)
                {
                    sql = sql + " and KeyBDResultTZ.A0188=" + query.seluser;
                }
                else if (query.seldept != null && query.seldept != "")
                {
                    string strWhere = "";
                    foreach (string item in query.seldept.Split(','))
                    {
                        if (item.Trim() == "1")
                        {
                            strWhere = "";
                            break;
                        }
                        else if (item.Trim() != "")
                        {
                            strWhere = strWhere + " Dept_Code like '" + item.Trim().Replace("'", "''") + "%' or";
                        }
                    }
                    if (strWhere.Trim() != "")
                    {
                        strWhere = strWhere.Substring(0, strWhere.Length - 2);
                        sql = sql + " and KeyBDResultTZ.A0188 in (select A0188 from A01 where " + strWhere + ")";
                    }
                }
                DataView dv1 = dataAccess.ExecuteWithQuery(sql).Tables[0].DefaultView;

                // Metadata that decides which result column feeds certain cells: visible
                // KeyBDResultTZ columns with an empty EditFormat, in colorder. Rows 0 to 4 are
                // indexed below, so fewer than five rows, or a ColName that is not in the select
                // list above, throws out of GetKPI.
                sql = "select  ColName,DisplayLabel from ysyscolumns where tablename='KeyBDResultTZ' and ColVisible=1 and EditFormat='' order by colorder";
                DataView dvAll = dataAccess.ExecuteWithQuery(sql).Tables[0].DefaultView;

                // det3 and det9..det12 take their values from configured columns
                // dvAll[0]..dvAll[4], while det4..det8 always show F13 and F6..F9. The cells are
                // not in id order: det4 carries id 10 and COLUMN10, so the client must place cells
                // by column key. Every drill-down link passes A0188 together with the raw start
                // and end strings.
                foreach (DataRowView model in dv1)
                {
                    list.Add(new
                    {
                        det1 = new SelsaRio.Entity.Reoprt.Item { id = int.Parse(model["A0188"].ToString()), column = "USER", text = GlobalView.GetChineseA0101byA0188(model["A0188"].ToString()), url = "/user/preview#" + model["A0188"].ToString(), action = "user/open" }
                        , det2 = new SelsaRio.Entity.Reoprt.Item { id = 0, column = "COLUMN0", text = GlobalView.GetB01ContentByDeptCode(model["Dept_Code"].ToString()), url = "/table#?type=NewCustomerDetail|" + model["A0188"].ToString() + "|" + query.start + "|" + query.end }
                        , det3 = new SelsaRio.Entity.Reoprt.Item { id = 1, column = "COLUMN1", text = model[dvAll[0]["ColName"].ToString()].ToString(), url = "/table#?type=NewCustomerDetail|" + model["A0188"].ToString() + "|" + query.start + "|" + query.end }
                        , det4 = new SelsaRio.Entity.Reoprt.Item { id = 10, column = "COLUMN10", text = model["F13"].ToString(), url = "/table#?type=NewCustomerDetailF13|" + model["A0188"].ToString() + "|" + query.start + "|" + query.end }
                        , det5 = new SelsaRio.Entity.Reoprt.Item { id = 2, column = "COLUMN2", text = model["F6"].ToString(), url = "/table#?type=NewCustomerDetailF6|" + model["A0188"].ToString() + "|" + query.start + "|" + query.end }
                        , det6 = new SelsaRio.Entity.Reoprt.Item { id = 3, column = "COLUMN3", text = model["F7"].ToString(), url = "/table#?type=NewCustomerDetailF7|" + model["A0188"].ToString() + "|" + query.start + "|" + query.end }
                        , det7 = new SelsaRio.Entity.Reoprt.Item { id = 4, column = "COLUMN4", text = model["F8"].ToString(), url = "/table#?type=NewCustomerDetailF8|" + model["A0188"].ToString() + "|" + query.start + "|" + query.end }
                        , det8 = new SelsaRio.Entity.Reoprt.Item { id = 5, column = "COLUMN5", text = model["F9"].ToString(), url = "/table#?type=NewCustomerDetailF9|" + model["A0188"].ToString() + "|" + query.start + "|" + query.end }
                        , det9 = new SelsaRio.Entity.Reoprt.Item { id = 6, column = "COLUMN6", text = model[dvAll[1]["ColName"].ToString()].ToString(), url = "/table#?type=NewCustomerHRDetail|" + model["A0188"].ToString() + "|" + query.start + "|" + query.end }
                        , det10 = new SelsaRio.Entity.Reoprt.Item { id = 7, column = "COLUMN7", text = model[dvAll[2]["ColName"].ToString()].ToString(), url = "/table#?type=F6_3Detail|" + model["A0188"].ToString() + "|" + query.start + "|" + query.end }
                        , det11 = new SelsaRio.Entity.Reoprt.Item { id = 8, column = "COLUMN8", text = model[dvAll[3]["ColName"].ToString()].ToString(), url = "/table#?type=BDNewProjectDetail|" + model["A0188"].ToString() + "|" + query.start + "|" + query.end }
                        , det12 = new SelsaRio.Entity.Reoprt.Item { id = 9, column = "COLUMN9", text = model[dvAll[4]["ColName"].ToString()].ToString(), url = "/table#?type=HTReportDetail|" + model["A0188"].ToString() + "|" + query.start + "|" + query.end }
                        }
                    );

                }
            }
            else if (query.table_type == "ryremarktj")
            {
                // Runs on every call with no signature check, and strOldQuery is left untouched in
                // this branch.
                this.ExeRYRemarkTJ(query);

                // Reads the current user's KeyRYRemarkTZ rows with no person or department filter;
                // isnull makes missing values 0.
                sql = "select Dept_Code,A0188,isnull(KPIValue,0) KPIValue,isnull(F1,0) F1,isnull(F2,0) F2,isnull(F3,0) F3,isnull(F4,0) F4,isnull(F5,0) F5,isnull(F6,0) F6,isnull(F7,0) F7,isnull(F8,0) F8,isnull(F9,0) F9,isnull(F10,0) F10 from KeyRYRemarkTZ where CreUser=" + base.user.UserID;
                DataView dv1 = dataAccess.ExecuteWithQuery(sql).Tables[0].DefaultView;

                sql = "select id,code from KeyNoteCategory where moduletype=1";
                DataView dvAll = dataAccess.ExecuteWithQuery(sql).Tables[0].DefaultView;

                // Each row is mapped inside its own try, so a row that fails, such as one with a
                // non-integer A0188, is dropped silently while the rest are still added.
                foreach (DataRowView model in dv1)
                {
                    try
                    {
                        // F1..F7 map in order to COLUMN2..COLUMN8, with ids equal to their column
                        // numbers; det2 carries id -98, and no COLUMN1 cell is produced.
                        list.Add(new
                        {
                            det1 = new SelsaRio.Entity.Reoprt.Item { id = int.Parse(model["A0188"].ToString()), column = "USER", text = GlobalView.GetChineseA0101byA0188(model["A0188"].ToString()), url = "/user/preview#" + model["A0188"].ToString(), action = "user/open" }
                            , det2 = new SelsaRio.Entity.Reoprt.Item { id = -98, column = "COLUMN0", text = GlobalView.GetB01ContentByDeptCode(model["Dept_Code"].ToString()), url = "" }
                            , det3 = new SelsaRio.Entity.Reoprt.Item { id = 2, column = "COLUMN2", text = model["F1"].ToString(), url = "" }
                            , det4 = new SelsaRio.Entity.Reoprt.Item { id = 3, column = "COLUMN3", text = model["F2"].ToString(), url = "" }
                            , det5 = new SelsaRio.Entity.Reoprt.Item { id = 4, column = "COLUMN4", text = model["F3"].ToString(), url = "" }
                            , det6 = new SelsaRio.Entity.Reoprt.Item { id = 5, column = "COLUMN5", text = model["F4"].ToString(), url = "" }
                            , det7 = new SelsaRio.Entity.Reoprt.Item { id = 6, column = "COLUMN6", text = model["F5"].ToString(), url = "" }
                            , det8 = new SelsaRio.Entity.Reoprt.Item { id = 7, column = "COLUMN7", text = model["F6"].ToString(), url = "" }
                            , det9 = new SelsaRio.Entity.Reoprt.Item { id = 8, column = "COLUMN8", text = model["F7"].ToString(), url = "" }
                            });


                    }
                    catch (Exception)
                    {
                    }
                }

            }
            else if (query.table_type == "table1" || query.table_type == "table1parttime")
            {
                // Everything in this branch is wrapped, so any failure in signature handling,
                // precompute, querying or metadata is swallowed and whatever rows were already
                // added are returned.
                try
                {
                    // Same signature rules as the other cached branches; table1 and table1parttime
                    // produce different signatures because table_type leads the string.
                    string strNewQuery = "";
                    if (query.table_type != null)
                    {
                        strNewQuery = strNewQuery + query.table_type + "|||";
                    }
                    if (query.start != null)
                    {
                        strNewQuery = strNewQuery + query.start + "|||";
                    }
                    if (query.end != null)
                    {
                        strNewQuery = strNewQuery + query.end + "|||";
                    }
                    if (query.type != null)
                    {
                        strNewQuery = strNewQuery + query.type + "|||";
                    }
                    if (query.user_id != 0)
                    {
                        strNewQuery = strNewQuery + query.user_id + "|||";
                    }
                    // Same reset rule: without a filter, strOldQuery is cleared and ExeTJ always
                    // runs.
                    bool haveQuery = false;
                    if (query.seluser != 0)
                    {
                        haveQuery = true;
                    }
                    if (query.seldept != null && query.seldept != "")
                    {
                        haveQuery = true;
                    }
                    if (query.closeflag != null && query.closeflag == "yes")
                    {
                        haveQuery = true;
                    }
                    if (haveQuery == false)
                    {
                        strOldQuery = "";
                    }

                    // On recompute, ExeTJ gets true for table1parttime and false for table1.
                    // CalculatedFraction runs only when the column string for "table1" contains
                    // "COLUMN46", the same key the KPIValue cell det48 uses; that string is
                    // requested for "table1" even in part-time mode.
                    if (strOldQuery != strNewQuery)
                    {
                        if (query.table_type == "table1parttime")
                        {
                            ExeTJ(query, true);
                        }
                        else
                        {
                            ExeTJ(query, false);
                        }
                        if (ExeTJColumnString("table1").ToString().IndexOf("COLUMN46") >= 0)
                        {
                            this.CalculatedFraction(query);
                        }
                        // The signature is saved only after ExeTJ and any CalculatedFraction
                        // return; an exception skips this line, so the next call retries the
                        // precompute.
                        strOldQuery = strNewQuery;
                    }
                    #region 表格体组合

                    // Per-person counts from KeyRYResultTZ for the current user's CreUser; isnull
                    // makes missing numbers 0 and a missing A0148 an empty string, so the text
                    // checks below never see DBNull for these columns.
                    sql = "select isnull(A0148,'') A0148,Dept_Code,A0188,isnull(KPIValue,0) KPIValue,isnull(KPIValueText,'') KPIValueText,isnull(F76,0) F76,isnull(F55,0) F55,isnull(F56,0) F56,isnull(F1,0) F1,isnull(F0,0) F0,isnull(F10,0) F10,isnull(F2,0) F2,isnull(F8,0) F8,isnull(F2_1,0) F2_1,isnull(F13,0) F13,isnull(F12,0) F12,isnull(F9_1,0) F9_1,isnull(F9_2,0) F9_2,isnull(F9,0) F9,isnull(F17,0) F17,isnull(F3,0) F3,isnull(F3_1,0) F3_1,isnull(F14,0) F14,isnull(F14_1,0) F14_1,isnull(F14_2,0) F14_2,isnull(F16,0) F16,isnull(F16_1,0) F16_1,isnull(F16_2,0) F16_2,isnull(F161,0) F161,isnull(F161_1,0) F161_1,isnull(F20,0) F20,isnull(F21,0) F21,isnull(F22,0) F22,isnull(F23,0) F23,isnull(F16_5,0) F16_5,isnull(F16_6,0) F16_6,isnull(F16_7,0) F16_7,isnull(F4,0) F4,isnull(F26,0) F26,isnull(F5,0) F5,isnull(F5_1,0) F5_1,isnull(F5_0,0) F5_0,isnull(F6,0) F6,isnull(F6_0,0) F6_0,isnull(F6_1,0) F6_1,isnull(F6_3,0) F6_3,isnull(F7,0) F7,isnull(F7_1,0) F7_1,isnull(F11,0) F11,isnull(F28,0) F28,isnull(F17_1,0) F17_1,isnull(F162,0) F162,isnull(FOKR1,0) FOKR1,isnull(FOKR2,0) FOKR2,isnull(FOKR4,0) FOKR4,isnull(FOKR11,0) FOKR11 from KeyRYResultTZ where CreUser=" + base.user.UserID;
                    // Same person-over-department precedence and prefix LIKE construction as the
                    // other branches, applied to KeyRYResultTZ.A0188.
                    if (query.seluser != 0)
                    {
                        sql = sql + " and KeyRYResultTZ.A0188=" + query.seluser;
                    }
                    else if (query.seldept != null && query.seldept != "")
                    {
                        string strWhere = "";
                        foreach (string item in query.seldept.Split(','))
                        {
                            if (item.Trim() == "1")
                            {
                                strWhere = "";
                                break;
                            }
                            else if (item.Trim() != "")
                            {
                                strWhere = strWhere + " Dept_Code like '" + item.Trim().Replace("'", "''") + "%' or";
                            }
                        }
                        if (strWhere.Trim() != "")
                        {
                            strWhere = strWhere.Substring(0, strWhere.Length - 2);
                            sql = sql + " and KeyRYResultTZ.A0188 in (select A0188 from A01 where " + strWhere + ")";
                        }
                    }
                    DataView dv1 = dataAccess.ExecuteWithQuery(sql).Tables[0].DefaultView;

                    // Ordered visible KeyRYResultTZ columns, excluding f995, f993 and f17_2.
                    // Indices 1 to 44 are read below, so at least 45 rows are needed; with fewer,
                    // every row's mapping throws inside its try and the list ends up empty.
                    // Indices 0, 12, 14 and 28 are not read, because those cells use the composed
                    // strings instead.
                    sql = "select  ColName,DisplayLabel from ysyscolumns where tablename='KeyRYResultTZ' and colname not in ('f995','f993','f17_2') and ColVisible=1 and EditFormat='' order by colorder";
                    DataView dvAll = dataAccess.ExecuteWithQuery(sql).Tables[0].DefaultView;

                    // Drill-down target for COLUMN9, switched to RecommendBDDetail when
                    // GetRYTZF91FlagParam returns "1".
                    string url1 = "PhoneRemark";
                    if (GlobalView.GetRYTZF91FlagParam() == "1")
                    {
                        url1 = "RecommendBDDetail";
                    }

                    // Drill-down target for COLUMN7, switched to F13TJList when GetF13TJFlagParam
                    // returns "1".
                    string url2 = "F13Detail";
                    if (GlobalView.GetF13TJFlagParam() == "1")
                    {
                        url2 = "F13TJList";
                    }

                    // Each row is mapped in its own try, so one failing row, such as one with a
                    // non-integer A0188 or a configured ColName missing from the select, is
                    // skipped without stopping the others.
                    foreach (DataRowView model in dv1)
                    {
                        try
                        {
                            // Display name for the person cell; when GetReportNameShowFlagParam
                            // returns "1" and A0148 is non-blank, it is appended in parentheses,
                            // so name N with A0148 X shows "N(X)".
                            string strUetUser = "";
                            strUetUser = GlobalView.GetChineseA0101byA0188(model["A0188"].ToString());
                            if (GlobalView.GetReportNameShowFlagParam() == "1" && model["A0148"].ToString().Trim() != "")
                            {
                                strUetUser = strUetUser + "(" + model["A0148"].ToString() + ")";
                            }
                            // COLUMN13 text: F3, plus "/FOKR1" when GetRYTJShowOKRFlagParam
                            // returns "1" and FOKR1's text is not "0". F3 12 with FOKR1 20 shows
                            // "12/20"; with FOKR1 0 it shows "12".
                            string str3 = model["F3"].ToString();
                            if (GlobalView.GetRYTJShowOKRFlagParam() == "1" && model["FOKR1"].ToString() != "0")
                            {
                                str3 = str3 + "/" + model["FOKR1"].ToString();
                            }
                            // COLUMN1 text: F1 with FOKR11 appended under the same rule.
                            string str5 = model["F1"].ToString();
                            if (GlobalView.GetRYTJShowOKRFlagParam() == "1" && model["FOKR11"].ToString() != "0")
                            {
                                str5 = str5 + "/" + model["FOKR11"].ToString();
                            }
                            // COLUMN15 text: F14 with FOKR2 appended under the same rule.
                            string str7 = model["F14"].ToString();
                            if (GlobalView.GetRYTJShowOKRFlagParam() == "1" && model["FOKR2"].ToString() != "0")
                            {
                                str7 = str7 + "/" + model["FOKR2"].ToString();
                            }
                            // COLUMN29 text: F4 with FOKR4 appended under the same rule.
                            string str9 = model["F4"].ToString();
                            if (GlobalView.GetRYTJShowOKRFlagParam() == "1" && model["FOKR4"].ToString() != "0")
                            {
                                str9 = str9 + "/" + model["FOKR4"].ToString();
                            }
                            // COLUMN46 text from KPIValue, defaulting to "0". A stored value that
                            // formats as "0.00" is shown as "0", while "12.50" passes unchanged.
                            string strBoss = "0";
                            if (!Convert.IsDBNull(model["KPIValue"]) && model["KPIValue"] != null)
                            {
                                strBoss = model["KPIValue"].ToString();
                                if (strBoss == "0.00")
                                {
                                    strBoss = "0";
                                }
                            }
                            // Drill-down for COLUMN19, with the raw start and end strings appended
                            // after A0188; GetRYTZF16_2FlagParam returning "1" switches the type
                            // to floatingdetail.
                            string strDetails = "/table#?type=PassLineTableDetail|" + model["A0188"].ToString() + "|" + query.start + "|" + query.end;
                            if (GlobalView.GetRYTZF16_2FlagParam() == "1")
                            {
                                strDetails = "/table#?type=floatingdetail|" + model["A0188"].ToString() + "|" + query.start + "|" + query.end;
                            }

                            // Emits det1..det48. For det3 onward, cell detN uses COLUMN(N-2) with
                            // id N-2, while det2 keeps id -98 and COLUMN0, so COLUMN0..COLUMN46
                            // are all present. Most values come from the configured column at
                            // dvAll[N-3]. The COLUMN41..COLUMN45 texts have ".0000" removed, so
                            // "3.0000" shows as "3".
                            list.Add(new
                            {
                                det1 = new SelsaRio.Entity.Reoprt.Item { id = int.Parse(model["A0188"].ToString()), column = "USER", text = strUetUser, url = "/user/preview#" + model["A0188"].ToString(), action = "user/open" }
                                , det2 = new SelsaRio.Entity.Reoprt.Item { id = -98, column = "COLUMN0", text = GlobalView.GetB01ContentByDeptCode(model["Dept_Code"].ToString()), url = "" }
                                , det3 = new SelsaRio.Entity.Reoprt.Item { id = 1, column = "COLUMN1", text = str5, url = "/table#?type=NewCVDetail|" + model["A0188"].ToString() + "|" + query.start + "|" + query.end }
                                , det4 = new SelsaRio.Entity.Reoprt.Item { id = 2, column = "COLUMN2", text = model[dvAll[1]["ColName"].ToString()].ToString(), url = "/table#?type=LookCVDetail|" + model["A0188"].ToString() + "|" + query.start + "|" + query.end }
                                , det5 = new SelsaRio.Entity.Reoprt.Item { id = 3, column = "COLUMN3", text = model[dvAll[2]["ColName"].ToString()].ToString(), url = "/table#?type=NewListDetail|" + model["A0188"].ToString() + "|" + query.start + "|" + query.end }
                                , det6 = new SelsaRio.Entity.Reoprt.Item { id = 4, column = "COLUMN4", text = model[dvAll[3]["ColName"].ToString()].ToString(), url = "/table#?type=NewCCDetail|" + model["A0188"].ToString() + "|" + query.start + "|" + query.end }
                                , det7 = new SelsaRio.Entity.Reoprt.Item { id = 5, column = "COLUMN5", text = model[dvAll[4]["ColName"].ToString()].ToString(), url = "/table#?type=ProjectResumeTableDetail|" + model["A0188"].ToString() + "|" + query.start + "|" + query.end }
                                , det8 = new SelsaRio.Entity.Reoprt.Item { id = 6, column = "COLUMN6", text = model[dvAll[5]["ColName"].ToString()].ToString(), url = "" }
                                , det9 = new SelsaRio.Entity.Reoprt.Item { id = 7, column = "COLUMN7", text = model[dvAll[6]["ColName"].ToString()].ToString(), url = "/table#?type=" + url2 + "|" + model["A0188"].ToString() + "|" + query.start + "|" + query.end }
                                , det10 = new SelsaRio.Entity.Reoprt.Item { id = 8, column = "COLUMN8", text = model[dvAll[7]["ColName"].ToString()].ToString(), url = "" }
                                , det11 = new SelsaRio.Entity.Reoprt.Item { id = 9, column = "COLUMN9", text = model[dvAll[8]["ColName"].ToString()].ToString(), url = "/table#?type=" + url1 + "|" + model["A0188"].ToString() + "|" + query.start + "|" + query.end }
                                , det12 = new SelsaRio.Entity.Reoprt.Item { id = 10, column = "COLUMN10", text = model[dvAll[9]["ColName"].ToString()].ToString(), url = "/table#?type=ConsultantF2FInterviewDetail|" + model["A0188"].ToString() + "|" + query.start + "|" + query.end }
                                , det13 = new SelsaRio.Entity.Reoprt.Item { id = 11, column = "COLUMN11", text = model[dvAll[10]["ColName"].ToString()].ToString(), url = "/table#?type=ConsultantInterviewDetail|" + model["A0188"].ToString() + "|" + query.start + "|" + query.end }
                                , det14 = new SelsaRio.Entity.Reoprt.Item { id = 12, column = "COLUMN12", text = model[dvAll[11]["ColName"].ToString()].ToString(), url = "/table#?type=RecommendPMTableDetail|" + model["A0188"].ToString() + "|" + query.start + "|" + query.end }
                                , det15 = new SelsaRio.Entity.Reoprt.Item { id = 13, column = "COLUMN13", text = str3, url = "/table#?type=RecommendTableDetail|" + model["A0188"].ToString() + "|" + query.start + "|" + query.end }
                                , det16 = new SelsaRio.Entity.Reoprt.Item { id = 14, column = "COLUMN14", text = model[dvAll[13]["ColName"].ToString()].ToString(), url = "" }
                                , det17 = new SelsaRio.Entity.Reoprt.Item { id = 15, column = "COLUMN15", text = str7, url = "/table#?type=InterviewTableDetail|" + model["A0188"].ToString() + "|" + query.start + "|" + query.end }
                                , det18 = new SelsaRio.Entity.Reoprt.Item { id = 16, column = "COLUMN16", text = model[dvAll[15]["ColName"].ToString()].ToString(), url = "" }
                                , det19 = new SelsaRio.Entity.Reoprt.Item { id = 17, column = "COLUMN17", text = model[dvAll[16]["ColName"].ToString()].ToString(), url = "/table#?type=InterviewTableDetailPass|" + model["A0188"].ToString() + "|" + query.start + "|" + query.end }
                                , det20 = new SelsaRio.Entity.Reoprt.Item { id = 18, column = "COLUMN18", text = model[dvAll[17]["ColName"].ToString()].ToString(), url = "/table#?type=InterviewTable2Detail|" + model["A0188"].ToString() + "|" + query.start + "|" + query.end }
                                , det21 = new SelsaRio.Entity.Reoprt.Item { id = 19, column = "COLUMN19", text = model[dvAll[18]["ColName"].ToString()].ToString(), url = strDetails }
                                , det22 = new SelsaRio.Entity.Reoprt.Item { id = 20, column = "COLUMN20", text = model[dvAll[19]["ColName"].ToString()].ToString(), url = "/table#?type=InterviewTable3Detail|" + model["A0188"].ToString() + "|" + query.start + "|" + query.end }
                                , det23 = new SelsaRio.Entity.Reoprt.Item { id = 21, column = "COLUMN21", text = model[dvAll[20]["ColName"].ToString()].ToString(), url = "/table#?type=LiveProjectF162Detail|" + model["A0188"].ToString() + "|" + query.start + "|" + query.end }
                                , det24 = new SelsaRio.Entity.Reoprt.Item { id = 22, column = "COLUMN22", text = model[dvAll[21]["ColName"].ToString()].ToString(), url = "/table#?type=FinalInterviewTableDetail|" + model["A0188"].ToString() + "|" + query.start + "|" + query.end }
                                , det25 = new SelsaRio.Entity.Reoprt.Item { id = 23, column = "COLUMN23", text = model[dvAll[22]["ColName"].ToString()].ToString(), url = "/table#?type=FinalInterviewTableDetailPass|" + model["A0188"].ToString() + "|" + query.start + "|" + query.end }
                                , det26 = new SelsaRio.Entity.Reoprt.Item { id = 24, column = "COLUMN24", text = model[dvAll[23]["ColName"].ToString()].ToString(), url = "/table#?type=FinalInterviewTableDetailEliminate|" + model["A0188"].ToString() + "|" + query.start + "|" + query.end }
                                , det27 = new SelsaRio.Entity.Reoprt.Item { id = 25, column = "COLUMN25", text = model[dvAll[24]["ColName"].ToString()].ToString(), url = "/table#?type=InterviewTotalDetail|" + model["A0188"].ToString() + "|" + query.start + "|" + query.end }
                                , det28 = new SelsaRio.Entity.Reoprt.Item { id = 26, column = "COLUMN26", text = model[dvAll[25]["ColName"].ToString()].ToString(), url = "/table#?type=OfferNegotiation|" + model["A0188"].ToString() + "|" + query.start + "|" + query.end }
                                , det29 = new SelsaRio.Entity.Reoprt.Item { id = 27, column = "COLUMN27", text = model[dvAll[26]["ColName"].ToString()].ToString(), url = "/table#?type=LYTableDetailF166|" + model["A0188"].ToString() + "|" + query.start + "|" + query.end }
                                , det30 = new SelsaRio.Entity.Reoprt.Item { id = 28, column = "COLUMN28", text = model[dvAll[27]["ColName"].ToString()].ToString(), url = "/table#?type=LYTableDetailF167|" + model["A0188"].ToString() + "|" + query.start + "|" + query.end }
                                , det31 = new SelsaRio.Entity.Reoprt.Item { id = 29, column = "COLUMN29", text = str9, url = "/table#?type=LYTableDetail|" + model["A0188"].ToString() + "|" + query.start + "|" + query.end }
                                , det32 = new SelsaRio.Entity.Reoprt.Item { id = 30, column = "COLUMN30", text = model[dvAll[29]["ColName"].ToString()].ToString(), url = "/table#?type=LYOnboardTableDetail|" + model["A0188"].ToString() + "|" + query.start + "|" + query.end }
                                , det33 = new SelsaRio.Entity.Reoprt.Item { id = 31, column = "COLUMN31", text = model[dvAll[30]["ColName"].ToString()].ToString(), url = "/table#?type=LYOnboardMoneyTableDetail|" + model["A0188"].ToString() + "|" + query.start + "|" + query.end }
                                , det34 = new SelsaRio.Entity.Reoprt.Item { id = 32, column = "COLUMN32", text = model[dvAll[31]["ColName"].ToString()].ToString(), url = "/table#?type=ModifyCVDetail|" + model["A0188"].ToString() + "|" + query.start + "|" + query.end }
                                , det35 = new SelsaRio.Entity.Reoprt.Item { id = 33, column = "COLUMN33", text = model[dvAll[32]["ColName"].ToString()].ToString(), url = "/table#?type=NewProjectDetail|" + model["A0188"].ToString() + "|" + query.start + "|" + query.end }
                                , det36 = new SelsaRio.Entity.Reoprt.Item { id = 34, column = "COLUMN34", text = model[dvAll[33]["ColName"].ToString()].ToString(), url = "/table#?type=LiveProjectDetail|" + model["A0188"].ToString() + "|" + query.start + "|" + query.end }
                                , det37 = new SelsaRio.Entity.Reoprt.Item { id = 35, column = "COLUMN35", text = model[dvAll[34]["ColName"].ToString()].ToString(), url = "" }
                                , det38 = new SelsaRio.Entity.Reoprt.Item { id = 36, column = "COLUMN36", text = model[dvAll[35]["ColName"].ToString()].ToString(), url = "/table#?type=NewCustomerDetail|" + model["A0188"].ToString() + "|" + query.start + "|" + query.end }
                                , det39 = new SelsaRio.Entity.Reoprt.Item { id = 37, column = "COLUMN37", text = model[dvAll[36]["ColName"].ToString()].ToString(), url = "/table#?type=HTReportDetail|" + model["A0188"].ToString() + "|" + query.start + "|" + query.end }
                                , det40 = new SelsaRio.Entity.Reoprt.Item { id = 38, column = "COLUMN38", text = model[dvAll[37]["ColName"].ToString()].ToString(), url = "/table#?type=NewCustomerHRDetail|" + model["A0188"].ToString() + "|" + query.start + "|" + query.end }
                                , det41 = new SelsaRio.Entity.Reoprt.Item { id = 39, column = "COLUMN39", text = model[dvAll[38]["ColName"].ToString()].ToString(), url = "/table#?type=F6_3Detail|" + model["A0188"].ToString() + "|" + query.start + "|" + query.end }
                                , det42 = new SelsaRio.Entity.Reoprt.Item { id = 40, column = "COLUMN40", text = model[dvAll[39]["ColName"].ToString()].ToString(), url = "/table#?type=F7Detail|" + model["A0188"].ToString() + "|" + query.start + "|" + query.end }
                                , det43 = new SelsaRio.Entity.Reoprt.Item { id = 41, column = "COLUMN41", text = model[dvAll[40]["ColName"].ToString()].ToString().Replace(".0000", ""), url = "/table#?type=phonetjf122|" + model["A0188"].ToString() + "|" + query.start + "|" + query.end }
                                , det44 = new SelsaRio.Entity.Reoprt.Item { id = 42, column = "COLUMN42", text = model[dvAll[41]["ColName"].ToString()].ToString().Replace(".0000", ""), url = "" }
                                , det45 = new SelsaRio.Entity.Reoprt.Item { id = 43, column = "COLUMN43", text = model[dvAll[42]["ColName"].ToString()].ToString().Replace(".0000", ""), url = "/table#?type=BackgroundAnnexDetail|" + model["A0188"].ToString() + "|" + query.start + "|" + query.end }
                                , det46 = new SelsaRio.Entity.Reoprt.Item { id = 44, column = "COLUMN44", text = model[dvAll[43]["ColName"].ToString()].ToString().Replace(".0000", ""), url = "/table#?type=RecommendAnnexDetail|" + model["A0188"].ToString() + "|" + query.start + "|" + query.end }
                                , det47 = new SelsaRio.Entity.Reoprt.Item { id = 45, column = "COLUMN45", text = model[dvAll[44]["ColName"].ToString()].ToString().Replace(".0000", ""), url = "/table#?type=KeyLYMoneyCash1PayStep4|" + model["A0188"].ToString() + "|" + query.start + "|" + query.end }
                                , det48 = new SelsaRio.Entity.Reoprt.Item { id = 46, column = "COLUMN46", text = strBoss, url = "" }
                                }
                            );

                        }
                        catch (Exception)
                        {
                        }
                    }
                    #endregion
                }
                catch (Exception)
                {
                }
            }
            // Returns the accumulated rows; only the Completeindex flag check returns null, and
            // every other path reaches this line.
            return list;
        }

        #endregion

    }

}
