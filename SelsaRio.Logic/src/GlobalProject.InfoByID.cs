/*
 * Builds job-order objects from KeyProject data, runs the project quick search, reads single
 * project fields and recomputes a customer's total headcount. The two DataRowView builders work on
 * a row their caller already has. GetProjectInfoByID runs its own query, turns stored codes into
 * display text, then logs the view. That view log keeps one ZPSS1_Pro row per project and user
 * with the latest ClickTime, and the "$$$$" mode of quick_search reads those rows back as the
 * user's recent projects. Every other search term is matched against KeyProject under a permission
 * filter, and each hit is expanded through GetProjectInfoByIDForQuickSearch.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Data.SqlClient;
using System.Security.Cryptography;
using SelsaRio.Entity;

using SelsaRio.Entity.Basic;
using LsDataAccess;
using SelsaRio.Core;

namespace SelsaRio.Logic
{
    /// <summary>
    /// 企业版-职位
    /// </summary>
    partial class GlobalProject
    {
        /// <summary>
        /// 根据数据行返回项目详情-扩展更多字段
        /// </summary>
        /// <param name="drv"></param>
        /// <returns></returns>
        public static joborder_jobordermorefield GetProjectInfoByDataRowViewOpenMoreField(DataRowView drv)
        {
            TDataAccess DA = new TDataAccess();

            joborder_jobordermorefield jom = new joborder_jobordermorefield();
            // The id is parsed before the try block, so a missing or non-numeric ID throws to the
            // caller instead of returning an object without an id.
            jom.id = int.Parse(drv["ID"].ToString());

            // Any exception in this block stops the filling at that step. The fields set so far
            // stay, the rest keep their defaults, and jom is still returned.
            try
            {
                jom.attachment_count = drv["AnnexCount"].TryInt();
                // int.Parse throws on an empty or non-numeric value, such as a NULL column from
                // the caller's query. That ends the try block here, so the row must carry a
                // number.
                jom.match_candidate_count = int.Parse(drv["MatchCnt"].ToString());
                
                // The DataRowView indexer gives DBNull for a NULL column, so the IsDBNull test
                // does the real work. The date comes out as year-month-day, for example in the
                // yyyy-MM-dd pattern.
                if (!Convert.IsDBNull(drv["PBegin"]) && drv["PBegin"] != null) //任职日期=项目开始日期
                {
                    jom.startDate = Convert.ToDateTime(drv["PBegin"].ToString()).ToString("yyyy-MM-dd");
                }
                jom.id = int.Parse(drv["ID"].ToString()); //id

                jom.currentCount = int.Parse(drv["CVCnt"].ToString()); //未评价简历数量
                // The city id is looked up from the F2 text through GlobalView.GetGlobalCityBM,
                // and the display name is the raw F2 text itself.
                jom.city = new joborder_city() { id = GlobalView.GetGlobalCityBM(drv["F2"].ToString()), name = drv["F2"].ToString() };
                // POrder is compared as text. "4" and "5" give High, "3" gives Medium, and every
                // other value ("0", "1", "2", empty, or "05") falls to Low.
                switch (drv["POrder"].ToString())
                {
                    case "4":
                    case "5":
                        jom.priority = "High priority"; //优先级
                        break;
                    case "3":
                        jom.priority = "Medium priority"; //优先级
                        break;
                    default:
                        jom.priority = "Low priority"; //优先级                           
                        break;
                }

                // Any code not listed shows as "Live".
                switch (drv["PStatus"].ToString())
                {
                    case "0":
                    case "3":
                    case "5":
                        jom.jobStatus = "Live"; //项目状态
                        break;
                    case "8":
                        jom.jobStatus = "Successful"; //项目状态
                        break;
                    case "9":
                        jom.jobStatus = "Pending"; //项目状态
                        break;
                    case "7":
                        jom.jobStatus = "Failed"; //项目状态
                        break;
                    // Status codes are matched as whole strings, so "9" (Pending) and "93"
                    // (NewPHLY) are different cases.
                    case "93":
                        jom.jobStatus = "NewPHLY"; //项目状态
                        break;
                    case "97":
                        jom.jobStatus = "NoGetPHLY"; //项目状态
                        break;
                    case "6":
                        jom.jobStatus = "Cancel"; //项目状态
                        break;
                    default:
                        jom.jobStatus = "Live"; //项目状态
                        break;
                }
                // A whitespace-only A0204 passes this check but fails both Trim tests below. jf.id
                // then stays unset while jf.name is still looked up from the raw value.
                if (!Convert.IsDBNull(drv["A0204"]) && drv["A0204"] != null && drv["A0204"].ToString() != "")
                {
                    joborder_function jf = new joborder_function();
                    // A numeric A0204, as judged by TWebShareData.IsNum, becomes the id unchanged
                    // whatever its length. Non-numeric text is resolved through
                    // GetGlobalIndustryBM instead.
                    if (drv["A0204"].ToString().Trim() != "" && TWebShareData.IsNum(drv["A0204"].ToString()))
                    {
                        if (drv["A0204"].ToString().Length > 8)
                        {
                            jf.id = drv["A0204"].ToString();
                        }
                        else
                        {
                            jf.id = drv["A0204"].ToString();
                        }
                    }
                    else if (drv["A0204"].ToString().Trim() != "")
                    {
                        jf.id = GlobalView.GetGlobalIndustryBM(drv["A0204"].ToString());
                    }
                    // The name is always looked up from the raw A0204 value, whichever way the id
                    // was chosen.
                    jf.name = GlobalView.GetGlobalFunctionMC(drv["A0204"].ToString());
                    jom.function = jf;
                }

                // lastUpdate holds the value formatted by GlobalCandidate.FormatA0117, or "" when
                // the column is NULL. lastUpdateDate further down keeps the raw text.
                if (!Convert.IsDBNull(drv["LastUpdateDate"]) && drv["LastUpdateDate"] != null)
                {
                    jom.lastUpdate = GlobalCandidate.FormatA0117(drv["LastUpdateDate"].ToString());
                }
                else
                {
                    jom.lastUpdate = "";
                }
                // This is the raw ToString of the column, so a DateTime value comes out in the
                // current culture's format.
                jom.dateAdded = drv["PCreateTime"].ToString();
                jom.industry = new joborder_function() { id = drv["F1"].ToString(), name = GlobalView.GetGlobalIndustryIntMC(drv["F1"].ToString()) };
                // The team list comes from GetProjectGroup, a separate lookup made once for each
                // row built.
                jom.users = GetProjectGroup(int.Parse(drv["ID"].ToString()));
                jom.jobTitle = drv["PName"].ToString(); //项目名称
                jom.note_count = int.Parse(drv["RemarkCnt"].ToString()); //备注数量

                // The filter narrows the view returned by GetGlobalA01Open to rows whose A0188
                // equals the creator. When nothing matches, a01 keeps only its id.
                DataView dv = GlobalView.GetGlobalA01Open();
                joborder_addedBy a01 = new joborder_addedBy();
                // PCreater is parsed before the filter is built. A non-numeric creator therefore
                // throws here and ends the filling before addedBy is set.
                a01.id = int.Parse(drv["PCreater"].ToString());
                dv.RowFilter = "A0188=" + drv["PCreater"].ToString();
                if (dv.Count > 0)
                {
                    a01.chineseName = dv[0]["A0101"].ToString();
                    // Both name fields take A0101; no separate English name is read.
                    a01.englishName = dv[0]["A0101"].ToString();
                    a01.guid = dv[0]["guid"].ToString();
                    a01.title = dv[0]["a0148"].ToString();
                }
                jom.addedBy = a01;

                // The headcount falls back to 1 when PNumber is NULL, empty or not numeric. For
                // example, "3" gives 3 and "" gives 1.
                if (!Convert.IsDBNull(drv["PNumber"]) && drv["PNumber"] != null && drv["PNumber"].ToString() != "" && TWebShareData.IsNum(drv["PNumber"].ToString()))
                {
                    jom.totalCount = int.Parse(drv["PNumber"].ToString()); //总体数量，需要数量
                }
                else
                {
                    jom.totalCount = 1;
                }
                jom.tags = GlobalCandidate.GetTagsList(drv["Tags"].ToString());
                jom.todo_count = int.Parse(drv["todocnt"].ToString());
                jom.lastUpdateDate = drv["LastUpdateDate"].ToString();

                // The client block is built by GetCustomerInfoByIDOpenMoreField from the PCustomer
                // id, a further lookup for each row.
                jom.client = GetCustomerInfoByIDOpenMoreField(int.Parse(drv["PCustomer"].ToString())); //PCustomer

                // These salary columns are read with int.Parse. The caller's row must contain them
                // with numeric values, or the remaining fields are left unset.
                jom.annualSalaryFrom = int.Parse(drv["annualSalaryFrom"].ToString());
                jom.annualSalaryEnd = int.Parse(drv["annualSalaryEnd"].ToString());
                // The education code is stored raw, and zh_CN is filled from
                // GetEducationChineseMoreField. Unlike GetProjectInfoByID, the code is not turned
                // into English here.
                jom.education = new Option() { code = drv["education"].ToString(), zh_CN = GlobalView.GetEducationChineseMoreField(drv["education"].ToString()) };
                jom.englishlevel = new Option() { code = drv["F3"].ToString() };
                jom.ext1.value = drv["FT1"].ToString();
                jom.basicSalaryFrom = int.Parse(drv["basicSalaryFrom"].ToString());
                jom.basicSalaryEnd = int.Parse(drv["basicSalaryEnd"].ToString());

                jom.moref1 = drv["moref1"].ToString();
                // moref10 holds the mobile number that GlobalUser.GetUserMobile returns for the
                // MainConsultant user id.
                jom.moref10 = GlobalUser.GetUserMobile(int.Parse(drv["MainConsultant"].ToString()));
            }
            catch (Exception ex)
            {

            }
            return jom;
        }
        /// <summary>
        /// 快速搜索项目
        /// </summary>
        /// <param name="content"></param>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public static List<joborder_joborder> quick_search(string content, int UserID)
        {
            TDataAccess DA = new TDataAccess();
            string strSql = "";

            // A null content throws here, before any query is built.
            content = content.Trim();

            List<joborder_joborder> lst = new List<joborder_joborder>();
            // An empty or one-character term returns the empty list unless TWebShareData.IsV
            // accepts it. Longer terms always go on to the query.
            if (!TWebShareData.IsV(content) && content.Trim().Length < 2)
            {
                return lst;
            }


            // "$$$$" reads the caller's ten most recently clicked projects from ZPSS1_Pro, which
            // GetProjectInfoByID maintains. This branch skips the status and permission filters
            // below.
            if (content == "$$$$") //最近联系人2
            {
                strSql = "select top 10 ProjectID ID from ZPSS1_Pro where A0188=" + UserID + " order by ClickTime desc";
            }
            else
            {
                // An all-digit term matches one exact project ID. Any other term is a substring
                // match on PName, with each single quote doubled so the term stays inside the SQL
                // string literal.
                if (TWebShareData.IsNum(content))
                {
                    strSql = "select top 10 ID from KeyProject where ID=" + content.Trim();
                }
                else
                {
                    strSql = "select top 10 ID from KeyProject where PName like '%" + content.Trim().Replace("'", "''") + "%' ";
                }
                // The status filter is appended after either WHERE clause, so it is combined with
                // AND and drops projects whose PStatus is '-1'.
                strSql += " and PStatus<>'-1' ";
                // A non-admin user sees a project in four cases: they are in its group; a group
                // member is among the users allowed by TWebUser.GetTableFilter; they created it;
                // or its creator is among those allowed users.
                if (UserID != -99) //管理员查看所有
                {
                    strSql += " and (ID in (select PID from KeyProjectGroup where A0188=" + UserID + ")" +
                                    " or ID in (select PID from KeyProjectGroup  where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", UserID) + ") )" +
                                    " or PCreater=" + UserID + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", UserID) + "))";
                }
                // Newest updates come first, and ties are broken by higher POrder.
                strSql += " order by lastUpdateDate desc,POrder desc ";
            }

            DataView dv = DA.ExecuteWithQuery(strSql).Tables[0].DefaultView;

            // Mailstr and iMailstr apply only in "$$$$" mode. An ID whose text plus a comma
            // already appears in Mailstr is skipped, and at most five IDs are kept out of the ten
            // read.
            string Mailstr = "";
            int iMailstr = 0;
            foreach (DataRowView drv in dv)
            {
                if (content == "$$$$")
                {
                    if (Mailstr.IndexOf(drv["ID"].ToString() + ",") >= 0 || iMailstr >= 5)
                    {
                        continue;
                    }
                    iMailstr++;
                    Mailstr += drv["ID"].ToString() + ",";
                }
                // Each hit is expanded by GetProjectInfoByIDForQuickSearch, one further lookup per
                // ID, in the order the query returned them.
                lst.Add(GetProjectInfoByIDForQuickSearch(int.Parse(drv["ID"].ToString())));
            }
            return lst;
        }

        /// <summary>
        /// 更新客户的PNumberAll字段
        /// </summary>
        /// <param name="strPCustomer"></param>
        public static void UpdateKeyCustomerPNumberAll(string strPCustomer)
        {
            try
            {
                TDataAccess DA = new TDataAccess();
                string strSql = "";
                // The id is parsed and printed back, so only a plain integer reaches the SQL. For
                // example, " 42" becomes "42". A non-numeric value throws and is caught, and no
                // update runs.
                string strCustomerID = int.Parse(strPCustomer).ToString();
                // NULL PNumber values count as 0 in the sum. strSql first holds this SELECT, and
                // its result is read into the UPDATE text on the next line before strSql is
                // replaced.
                strSql = "select sum(cast(isnull(PNumber,0) as int)) from keyproject where pcustomer=" + strCustomerID;
                strSql = "update keycustomer set PNumberAll=" + DA.ExecuteScalar(strSql).ToString() + " where id=" + strCustomerID;
                DA.ExecuteNonQuery(strSql);
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// 根据数据行返回项目详情
        /// </summary>
        /// <param name="drv"></param>
        /// <returns></returns>
        public static joborder_joborder GetProjectInfoByDataRowViewForDesktop(DataRowView drv)
        {
            TDataAccess DA = new TDataAccess();

            joborder_joborder jom = new joborder_joborder();
            // The desktop view fills only the id and a title. For example, PName "Engineer" and
            // CName "X" give "Engineer X".
            jom.id = int.Parse(drv["ID"].ToString());

            jom.id = int.Parse(drv["ID"].ToString()); //id
            jom.jobTitle = drv["PName"].ToString() + " " + drv["CName"].ToString(); //项目名称
            return jom;
        }
        /// <summary>
        /// 获取职位式名称
        /// </summary>
        /// <param name="strPID"></param>
        /// <returns></returns>
        public static string GetPNameByID(string strPID)
        {
            TDataAccess DA = new TDataAccess();
            string strSql = "";
            // Parsing strPID as int keeps the query limited to a number. A non-numeric argument
            // throws to the caller.
            strSql = "select PName from keyproject where id=" + int.Parse(strPID).ToString();
            object o = DA.ExecuteScalar(strSql);
            // No matching row gives null and a NULL PName gives DBNull; both come back as "".
            if (Convert.IsDBNull(o) || o == null)
            {
                o = "";
            }
            return o.ToString();
        }
        /// <summary>
        /// 获取职位式保密模式
        /// </summary>
        /// <param name="strPID"></param>
        /// <returns></returns>
        public static string GetSecretIByID(string strPID)
        {
            TDataAccess DA = new TDataAccess();
            string strSql = "";
            // Parsing strPID as int keeps the query limited to a number. A non-numeric argument
            // throws to the caller.
            strSql = "select secretI from keyproject where id=" + int.Parse(strPID).ToString();
            object o = DA.ExecuteScalar(strSql);
            // No matching row gives null and a NULL secretI gives DBNull; both come back as "".
            if (Convert.IsDBNull(o) || o == null)
            {
                o = "";
            }
            return o.ToString();
        }
        /// <summary>
        /// 获取职位的项目名称和客户
        /// </summary>
        /// <param name="strPID"></param>
        /// <param name="strPName"></param>
        /// <param name="iCustomerID"></param>
        /// <param name="strCustomerName"></param>
        public static void GetPNameAndCustomerIDAndCustomerNameByID(string strPID, ref string strPName, ref int iCustomerID, ref string strCustomerName)
        {
            TDataAccess DA = new TDataAccess();
            string strSql = "";
            // The isnull defaults mean the reader never sees DBNull, so int.Parse on PCustomer
            // gets at least "0".
            strSql = "select isnull(PName,'') PName,isnull(PCustomer,0) PCustomer,isnull(PCustomerName,'') PCustomerName from keyproject where id=" + int.Parse(strPID).ToString();
            SqlDataReader sdr = DA.ExecuteReader(strSql);
            // The ref values change only when a row is read. With no matching project they keep
            // whatever the caller passed in, and if several rows came back the last one would win.
            while (sdr.Read())
            {
                strPName = sdr["PName"].ToString();
                iCustomerID = int.Parse(sdr["PCustomer"].ToString());
                strCustomerName = sdr["PCustomerName"].ToString();
            }
            // The reader is closed before DA.Close, so the connection is released only after the
            // reader is done with it.
            sdr.Close();
            DA.Close();
        }

        /// <summary>
        /// 根据项目ID获取项目详情（专业版和企业版科用本函数）
        /// </summary>
        /// <param name="PID">职位ID</param>
        /// <param name="UserID">当前登录用户</param>
        /// <returns></returns>
        public static joborder_joborder GetProjectInfoByID(int PID, int UserID)
        {
            TDataAccess DA = new TDataAccess();
            string strSql = "";
            // Most columns are wrapped in isnull, so the int.Parse calls below see "0" rather than
            // "". PEnd, PMoney, PStatus, PCreater, A0204, Tags, LastUpdateDate and COpenTime are
            // not wrapped, which is why some of them get DBNull checks.
            strSql = "select isnull(OnboardCnt,0) OnboardCnt" +
                    ",isnull(MapCnt,0) MapCnt" +
                    ",isnull(hireReason,'') hireReason" +
                    ",isnull(coreProblem,'') coreProblem" +
                    ",isnull(preferences,'') preferences" +
                    ",isnull(requirement,'') requirement" +
                    ",isnull(priorityCondition,'') priorityCondition" +
                    ",isnull(developmentphase,'') developmentphase" +
                    ",isnull(PlanCnt,0) PlanCnt" +
                    ",isnull(SPFlag,1) SPFlag" +
                    ",isnull(F9,'') F9" +
                    ",isnull(AttentionedList,'') AttentionedList" +
                    ",isnull(OpenNet,0) OpenNet" +
                    ",isnull(IsToPMStep,0) IsToPMStep" +
                    ",isnull(TCCnt,0) TCCnt" +
                    ",isnull(PResponse,'') PResponse" +
                    ",isnull(share,0) share" +
                    ",isnull(RecommendSP,0) RecommendSP" +
                    ",isnull(Rate,0) Rate" +
                    ",isnull(RateType,0) RateType" +
                    ",isnull(RateMoney,0) RateMoney" +
                    ",isnull(priorityagent,0) priorityagent" +
                    ",isnull(F3,'0') F3" +
                    ",isnull(F1,'0') F1" +
                    ",PEnd,PMoney,ID,PCustomer,PName,isnull(PNumber,0) PNumber,isnull(PBegin,getdate()) PBegin,PStatus,PCreater,PCreateTime,PEditTime,isnull(POrder,0) POrder,A0204,Status1,isnull(CCCnt,0) CCCnt,isnull(CVCnt,0) CVCnt,isnull(IV1Cnt,0) IV1Cnt,isnull(ReCnt,0) ReCnt,isnull(IV3Cnt,0) IV3Cnt,isnull(LYCnt,0) LYCnt,isnull(AnnexCount,0) AnnexCount,Tags,LastUpdateDate,isnull(PCManagerID,0) PCManagerID,isnull(PCManager,'') PCManager,isnull(F2,'') F2,isnull(F2BMList,'') F2BMList,isnull(RemarkCnt,0) RemarkCnt,isnull(todocnt,0) todocnt,isnull(FT1,'') FT1,isnull(FT2,'') FT2,isnull(FT3,'') FT3,isnull(FT4,'') FT4,isnull(FT5,'') FT5,isnull(HLYPID,0) HLYPID,isnull(salaryFrom,0) salaryFrom,isnull(salaryEnd,0) salaryEnd,isnull(basicsalaryFrom,0) basicsalaryFrom,isnull(basicsalaryEnd,0) basicsalaryEnd,isnull(bestBG,0) bestBG,isnull(education,'') education,isnull(A0205,'1') A0205,isnull(F4,'0') F4,isnull(annualSalaryFrom,0) annualSalaryFrom,isnull(annualSalaryEnd,0) annualSalaryEnd,isnull(nationality,'') nationality,isnull(PCManagerID,0) PCManagerID,isnull(PCManager,'') PCManager,isnull(MatchCnt,0) MatchCnt,isnull(huntReason,0) huntReason,isnull(payType,'') payType,isnull(trialPeriod,'') trialPeriod,isnull(PayCnt,0) PayCnt,isnull(onlyI,0) onlyI,isnull(addOrReplaceI,0) addOrReplaceI,isnull(secretI,0) secretI,isnull(FT6,'') FT6,isnull(FT7,'') FT7,COpenTime,isnull(listcnt,0) listcnt,isnull(closereason,'') closereason,isnull(address,'') address from KeyProject where ID=" + PID.ToString();
            // The query filters on one ID, so the loop runs for each matching row, usually one.
            // With no row, jom stays empty but the view is still logged below.
            DataView dv = DA.ExecuteWithQuery(strSql).Tables[0].DefaultView;

            joborder_joborder jom = new joborder_joborder();

            foreach (DataRowView drv in dv)
            {
                // An exception in this block stops filling the current row and is caught, leaving
                // the fields already set in place.
                try
                {
                    jom.attachment_count = drv["AnnexCount"].TryInt();
                    // TimeSpan.Days counts whole days only, so a PBegin 10 days and 5 hours ago
                    // gives 10. A NULL PBegin defaults to getdate() in the query and gives 0.
                    jom.livedays = int.Parse((DateTime.Now - Convert.ToDateTime(drv["PBegin"].ToString())).Days.ToString());

                    jom.id = int.Parse(drv["ID"].ToString());

                    jom.currentCount = int.Parse(drv["CVCnt"].ToString()); //未评价简历数量
                    jom.city = new joborder_city() { id = GlobalView.GetGlobalCityBM(drv["F2"].ToString()), name = drv["F2"].ToString() };

                    // A contact is set only when there is a manager id other than "0". The email
                    // is filled only when GetProLSREmailShowFlagParam returns "0"; any other value
                    // leaves it "".
                    if (drv["PCManagerID"].ToString() != "0")
                    {
                        BaseUser a01 = new BaseUser();
                        a01.id = int.Parse(drv["PCManagerID"].ToString());
                        a01.chineseName = drv["PCManager"].ToString();
                        if (GlobalView.GetProLSREmailShowFlagParam() == "0")
                        {
                            a01.email = GlobalCompany.GetKeyConnectEmail(drv["PCManagerID"].ToString());
                        }
                        else
                        {
                            a01.email = "";
                        }
                        jom.contact = a01;
                    }
                    switch (drv["PStatus"].ToString())
                    {
                        case "0":
                        case "3":
                        case "5":
                            jom.jobStatus = "Live"; //项目状态
                            break;
                        case "8":
                            jom.jobStatus = "Successful"; //项目状态
                            break;
                        case "9":
                            jom.jobStatus = "Pending"; //项目状态
                            break;
                        case "7":
                            jom.jobStatus = "Failed"; //项目状态
                            break;
                        case "93":
                            jom.jobStatus = "NewPHLY"; //项目状态
                            break;
                        case "97":
                            jom.jobStatus = "NoGetPHLY"; //项目状态
                            break;
                        case "6":
                            jom.jobStatus = "Cancel"; //项目状态
                            break;
                        default:
                            jom.jobStatus = "Live"; //项目状态
                            break;
                    }
                    // The tiers match the other builder: "4" and "5" give five stars, "3" gives
                    // three, and anything else gives one.
                    switch (drv["POrder"].ToString())
                    {
                        case "4":
                        case "5":
                            jom.priority = "High priority"; //优先级
                            jom.priorityText = "★★★★★";
                            break;
                        case "3":
                            jom.priority = "Medium priority"; //优先级
                            jom.priorityText = "★★★";
                            break;
                        default:
                            jom.priority = "Low priority"; //优先级                           
                            jom.priorityText = "★";
                            break;
                    }
                    jom.targetcompany_count = int.Parse(drv["TCCnt"].ToString()); //目标公司数量
                    // Here a non-empty A0204 always becomes the id unchanged, with no industry
                    // lookup. A whitespace-only value therefore still gets a raw id.
                    if (!Convert.IsDBNull(drv["A0204"]) && drv["A0204"] != null && drv["A0204"].ToString() != "")
                    {
                        joborder_function jf = new joborder_function();
                        if (drv["A0204"].ToString().Trim() != "")
                        {
                            if (drv["A0204"].ToString().Length > 8)
                            {
                                jf.id = drv["A0204"].ToString();
                            }
                            else
                            {
                                jf.id = drv["A0204"].ToString();
                            }
                        }
                        else
                        {
                            jf.id = drv["A0204"].ToString();
                        }
                        jf.name = GlobalView.GetGlobalFunctionMC(drv["A0204"].ToString());
                        jom.function = jf;
                    }
                    // Unlike the more-field builder, lastUpdate here is the raw column text, not
                    // the FormatA0117 result.
                    jom.lastUpdate = drv["LastUpdateDate"].ToString();
                    jom.dateAdded = drv["PCreateTime"].ToString();
                    jom.users = GetProjectGroup(int.Parse(drv["ID"].ToString()));
                    jom.ltusers = GetProjectGroupLT(int.Parse(drv["ID"].ToString()));
                    jom.jobTitle = drv["PName"].ToString(); //项目名称
                    jom.note_count = int.Parse(drv["RemarkCnt"].ToString()); //备注数量

                    // This uses GetGlobalA01, not the Open variant, and copies only the names.
                    // guid and title stay unset.
                    DataView dv1 = GlobalView.GetGlobalA01();
                    joborder_addedBy a01local = new joborder_addedBy();
                    a01local.id = int.Parse(drv["PCreater"].ToString());
                    dv1.RowFilter = "A0188=" + drv["PCreater"].ToString();
                    if (dv1.Count > 0)
                    {
                        a01local.chineseName = dv1[0]["A0101"].ToString();
                        a01local.englishName = dv1[0]["A0101"].ToString();
                    }
                    jom.addedBy = a01local;

                    // Because the query defaults PNumber to 0, a NULL headcount gives 0 here, not
                    // 1. Only a non-numeric stored value falls back to 1.
                    if (TWebShareData.IsNum(drv["PNumber"].ToString()))
                    {
                        jom.totalCount = int.Parse(drv["PNumber"].ToString()); //总体数量，需要数量
                    }
                    else
                    {
                        jom.totalCount = 1;
                    }
                    jom.tags = GlobalCandidate.GetTagsList(drv["Tags"].ToString());
                    jom.todo_count = int.Parse(drv["todocnt"].ToString());
                    jom.PayCnt = int.Parse(drv["PayCnt"].ToString());
                    jom.lastUpdateDate = drv["LastUpdateDate"].ToString();

                    // The client here comes from GetCustomerInfoByIDSimple, not the more-field
                    // variant used by the DataRowView builder.
                    jom.client = GetCustomerInfoByIDSimple(int.Parse(drv["PCustomer"].ToString())); //PCustomer
                    jom.cvsent_count = int.Parse(drv["ReCnt"].ToString());
                    jom.clientinterview_count = int.Parse(drv["IV3Cnt"].ToString());
                    jom.offersign_count = int.Parse(drv["LYCnt"].ToString());

                    if (!Convert.IsDBNull(drv["PMoney"]) && drv["PMoney"] != null)
                    {
                        jom.projectSalary = drv["PMoney"].ToString();
                    }

                    jom.PResponse = drv["PResponse"].ToString();
                    if (!Convert.IsDBNull(drv["PBegin"]) && drv["PBegin"] != null) //任职日期=项目开始日期
                    {
                        jom.startDate = Convert.ToDateTime(drv["PBegin"].ToString()).ToString("yyyy-MM-dd");
                    }
                    // Midnight times and the 1900-1-1 placeholder are stripped from the text. The
                    // full "1900-1-1 0:00:00" forms are removed before the bare time suffixes, so
                    // the placeholder date does not survive as "1900-1-1". The slash form is
                    // removed after the time is gone.
                    if (!Convert.IsDBNull(drv["PEnd"]) && drv["PEnd"] != null) //任职日期=项目截至日期
                    {
                        jom.endDate = drv["PEnd"].ToString().Replace("1900-1-1 0:00:00", "").Replace("1900-1-1 00:00:00", "").Replace(" 00:00:00", "").Replace(" 0:00:00", "").Replace("1900/1/1", "");
                    }
                    jom.ext1.value = drv["FT1"].ToString();
                    jom.ext2.value = drv["FT2"].ToString();
                    jom.ext3.value = drv["FT3"].ToString();
                    jom.ext4.value = drv["FT4"].ToString();
                    jom.ext5.value = drv["FT5"].ToString();

                    // A zero salary is skipped and the field keeps its default, so only non-zero
                    // stored values are copied.
                    if (drv["salaryFrom"].ToString() != "0")
                    {
                        jom.salaryFrom = int.Parse(drv["salaryFrom"].ToString());
                    }
                    if (drv["salaryEnd"].ToString() != "0")
                    {
                        jom.salaryEnd = int.Parse(drv["salaryEnd"].ToString());
                    }

                    if (drv["basicSalaryFrom"].ToString() != "0")
                    {
                        jom.basicSalaryFrom = int.Parse(drv["basicSalaryFrom"].ToString());
                    }
                    if (drv["basicSalaryEnd"].ToString() != "0")
                    {
                        jom.basicSalaryEnd = int.Parse(drv["basicSalaryEnd"].ToString());
                    }

                    jom.bestBG = new joborder_function() { id = drv["bestBG"].ToString(), name = GlobalView.GetbestBGMC(drv["bestBG"].ToString()) };
                    jom.industry = new joborder_function() { id = drv["F1"].ToString(), name = GlobalView.GetGlobalIndustryIntMC(drv["F1"].ToString()) };
                    jom.education = new Option() { code = GlobalView.GetEducationEnglish(drv["education"].ToString()), zh_CN = GlobalView.GetEducationChineseMoreField(drv["education"].ToString()) };
                    jom.englishlevel = new Option() { code = drv["F3"].ToString() };
                    jom.annualSalaryFrom = int.Parse(drv["annualSalaryFrom"].ToString());
                    jom.annualSalaryEnd = int.Parse(drv["annualSalaryEnd"].ToString());
                    jom.nationality = new Option() { code = drv["nationality"].ToString() };

                    jom.genderText = "";
                    // F4 defaults to '0' in the query. Codes 1, 2 and 3 get text, and 0 or any
                    // other number leaves genderText as "".
                    if (TWebShareData.IsNum(drv["F4"].ToString()) && TWebShareData.IsNum(drv["F4"].ToString()))
                    {
                        jom.gender = int.Parse(drv["F4"].ToString());

                        if (jom.gender == 1)
                        {
                            jom.genderText = "男";
                        }
                        else if (jom.gender == 2)
                        {
                            jom.genderText = "女";
                        }
                        else if (jom.gender == 3)
                        {
                            jom.genderText = "不限";
                        }
                    }

                    //专业版职位中的 是否 必须是独家 需求 下拉框 新增、替补 保密 
                    jom.only = int.Parse(drv["onlyI"].ToString());
                    // Only codes 1 and 2 set a text. Any other value, including the default 0,
                    // leaves onlyText unset; the same holds for addOrReplace and secret below.
                    if (jom.only == 1)
                    {
                        jom.onlyText = "独家";
                    }
                    else if (jom.only == 2)
                    {
                        jom.onlyText = "非独家";
                    }
                    jom.addOrReplace = int.Parse(drv["addOrReplaceI"].ToString());
                    if (jom.addOrReplace == 1)
                    {
                        jom.addOrReplaceText = "新增";
                    }
                    else if (jom.addOrReplace == 2)
                    {
                        jom.addOrReplaceText = "替代";
                    }
                    jom.secret = int.Parse(drv["secretI"].ToString());
                    if (jom.secret == 1)
                    {
                        jom.secretText = "正常进行";
                    }
                    else if (jom.secret == 2)
                    {
                        jom.secretText = "保密进行";
                    }

                    jom.ext6.value = drv["FT6"].ToString();
                    jom.ext7.value = drv["FT7"].ToString();


                    if (!Convert.IsDBNull(drv["COpenTime"]) && drv["COpenTime"] != null) //创建时间
                    {
                        jom.openTime = Convert.ToDateTime(drv["COpenTime"].ToString()).ToString("yyyy-MM-dd");
                    }


                    //代理0   平台的 的判断
                    if (drv["HLYPID"].ToString() != "0")
                    {
                        // isPlatform is only ever set to true here. When HLYPID is "0" it keeps
                        // its default.
                        jom.isPlatform = true;
                    }


                    // Codes 1 to 4 each have a label, and every other value, including the default
                    // 0, shows "无".
                    jom.priorityagent = int.Parse(drv["priorityagent"].ToString());
                    if (jom.priorityagent == 1)
                    {
                        jom.priorityagentText = "24小时";
                    }
                    else if (jom.priorityagent == 2)
                    {
                        jom.priorityagentText = "48小时";
                    }
                    else if (jom.priorityagent == 3)
                    {
                        jom.priorityagentText = "独家代理";
                    }
                    else if (jom.priorityagent == 4)
                    {
                        jom.priorityagentText = "无优先代理";
                    }
                    else
                    {
                        jom.priorityagentText = "无";
                    }
                    jom.match_candidate_count = int.Parse(drv["MatchCnt"].ToString()); //匹配数量

                    jom.feeType = int.Parse(drv["RateType"].ToString()); //收费模式
                    jom.staticMoney = int.Parse(drv["RateMoney"].ToString()); //固定金额
                    jom.staticRate = int.Parse(drv["Rate"].ToString()); //固定比例
                    //需要预检
                    if (drv["RecommendSP"].ToString() == "2")
                    {
                        // Only RecommendSP "2" turns the check on. The default 1 and every other
                        // value leave it off.
                        jom.neekPMCheck = true;
                    }
                    else
                    {
                        jom.neekPMCheck = false;
                    }

                    // The text starts as 新增 and only the value 2 changes it, so 0, 1 and any
                    // unknown code all show 新增.
                    jom.huntReason = int.Parse(drv["huntReason"].ToString()); //1新增2补充
                    jom.huntReasonText = "新增";
                    if (jom.huntReason == 2)
                    {
                        jom.huntReasonText = "替补";
                    }

                    jom.payType = new joborder_function() { id = drv["payType"].ToString(), name = GlobalView.GetpayTypeMC(drv["payType"].ToString()) };

                    jom.trialPeriod = new joborder_function() { id = drv["trialPeriod"].ToString(), name = GlobalView.GettrialPeriodMC(drv["trialPeriod"].ToString()) };

                    // guaranteePeriod takes the raw trialPeriod code, the same value used as
                    // trialPeriod.id above.
                    jom.guaranteePeriod = drv["trialPeriod"].ToString();

                    jom.share = int.Parse(drv["share"].ToString());
                    jom.opennet = drv["OpenNet"].ToString();
                    jom.ispm = drv["IsToPMStep"].ToString();


                    jom.citybm = drv["F2"].ToString();

                    // F2BMList is wrapped in isnull in the query, so this check always passes. The
                    // value is trimmed, then one trailing comma is dropped; for example "a,b, "
                    // becomes "a,b".
                    if (!Convert.IsDBNull(drv["F2BMList"]) && drv["F2BMList"] != null)
                    {
                        string strF2BMList = drv["F2BMList"].ToString().Trim();
                        if (strF2BMList.Trim() != "" && strF2BMList.Substring(strF2BMList.Length - 1, 1).Trim() == ",")
                        {
                            strF2BMList = strF2BMList.Substring(0, strF2BMList.Length - 1);
                        }
                        jom.citymc = strF2BMList;
                    }

                    jom.isattentioned = 0;
                    // The user id has to be a whole ";"-separated entry to count as a match.
                    if ((";" + drv["AttentionedList"].ToString()).IndexOf(";" + UserID + ";") >= 0)
                    {
                        // For AttentionedList "5;12;" and user 12, ";5;12;" contains ";12;" and
                        // the flag is 1. For user 2 there is no ";2;", and for a list "5;12" with
                        // no final ";" user 12 is not found either.
                        jom.isattentioned = 1;
                    }

                    jom.listcnt = int.Parse(drv["listcnt"].ToString());
                    jom.dateedit = drv["PEditTime"].ToString();
                    jom.reportTo = drv["F9"].ToString();
                    // SPFlag defaults to 1 in the query when the column is NULL.
                    jom.spflag = int.Parse(drv["SPFlag"].ToString());
                    jom.plancnt = int.Parse(drv["PlanCnt"].ToString());
                    jom.developmentphase = drv["developmentphase"].ToString();
                    jom.closereason = drv["closereason"].ToString();
                    jom.address = drv["address"].ToString();
                    jom.hireReason = drv["hireReason"].ToString();
                    jom.coreProblem = drv["coreProblem"].ToString();
                    jom.preferences = drv["preferences"].ToString();
                    jom.requirement = drv["requirement"].ToString();
                    jom.priorityCondition = drv["priorityCondition"].ToString();
                    jom.mapcnt = int.Parse(drv["MapCnt"].ToString());
                    jom.onboard_count = int.Parse(drv["OnboardCnt"].ToString());
                }
                catch (Exception ex)
                {

                }
            }
            // The view log runs after the row loop, whether or not any row was found. For a
            // non-admin user it always runs; for user -99 it runs only when the demo flag is "1"
            // or GlobalDorneRenZhaoPin is 0.
            if (UserID != -99 || GlobalView.GetDemoSystemFlagParam() == "1" || GlobalView.GlobalDorneRenZhaoPin == 0)
            {
                // The delete before the insert keeps one ZPSS1_Pro row per project and user,
                // carrying the latest ClickTime that the quick_search "$$$$" mode sorts on.
                // KeyProjectClick gets a new row on every view. All three statements go to the
                // database as one batch.
                strSql = "delete from ZPSS1_Pro where ProjectID=" + PID.ToString() + " and A0188=" + UserID.ToString();
                strSql += " insert into ZPSS1_Pro (ProjectID,A0188,ClickTime) values (" + PID.ToString() + "," + UserID.ToString() + ",getdate())";
                strSql += " insert into KeyProjectClick (PID,A0188,ClickTime) values (" + PID.ToString() + "," + UserID.ToString() + ",getdate())"; //加入统计职位被浏览量
                DA.ExecuteNonQuery(strSql);
            }
            // The object is returned even when no row matched, in which case only its defaults are
            // set.
            return jom;
        }
    }
}
