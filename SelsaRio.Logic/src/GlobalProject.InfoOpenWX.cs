/*
 * Loads one recruitment project row from the KeyProject table by its ID and maps it onto a
 * joborder_joborder object, with separate variants for the open-network view, the WX view, a
 * counters-only refresh and a quick-search view. Each loader builds a SELECT that uses isnull to
 * supply defaults, runs it through TDataAccess, and copies columns onto a fresh object inside a
 * per-row try block. Status, priority, gender, agent and hunt-reason codes are turned into display
 * text in the method itself, while city, function, industry, education, pay type and trial period
 * names come from GlobalView lookups. A separate routine recounts a project's notes into its
 * RemarkCnt column, and a small formatter turns English interview-status keys into Chinese labels.
 */
using System;
using System.Linq;
using LsDataAccess;
using System.Data;
using SelsaRio.Core;
using Newtonsoft.Json;
using SelsaRio.Entity;
using SelsaRio.Entity.Basic;
using SelsaRio.UI.Model;

namespace SelsaRio.Logic
{
    /// <summary>
    /// 项目模块的逻辑处理
    /// </summary>
    partial class GlobalProject
    {
        /// <summary>
        /// Returns the project only when its OpenNet column matches the value chosen from the
        /// open-network parameter; otherwise the object comes back with default values. Unlike the
        /// WX variant, it adds no contact, group users or client, reads the creator's guid and
        /// title, and shows the education code as stored.
        /// </summary>
        public static joborder_joborder GetProjectInfoByIDOpen(int PID)
        {
            TDataAccess db = new TDataAccess();
            string strSQL = "";

            // The query only accepts OpenNet equal to 1, or 2 when the parameter is "1"; isnull
            // maps a missing OpenNet to 0, so such a project is never found here.
            int iOpenNet = 1;//是否开放之前默认查询
            if (GlobalView.GetProjectOpenNetFlagParam() == "1")
            {
                //开放网搜索
                iOpenNet = 2;
            }

            // The isnull wrappers mean most counters arrive as 0 and most text fields as '' rather
            // than DBNull, which the int.Parse and string checks below rely on; PBegin falls back
            // to the database's current time.
            strSQL = "select isnull(TCCnt,0) TCCnt,isnull(PResponse,'') PResponse,isnull(share,0) share,isnull(RecommendSP,0) RecommendSP,isnull(Rate,0) Rate,isnull(RateType,0) RateType,isnull(RateMoney,0) RateMoney,isnull(priorityagent,0) priorityagent,isnull(F3,'0') F3,isnull(F1,'0') F1," +

                       "PEnd,PMoney,ID,PCustomer,PName,isnull(PNumber,0) PNumber,isnull(PBegin,getdate()) PBegin,PStatus,PCreater,PCreateTime,isnull(POrder,0) POrder,A0204,Status1,isnull(CCCnt,0) CCCnt,isnull(CVCnt,0) CVCnt,isnull(IV1Cnt,0) IV1Cnt,isnull(ReCnt,0) ReCnt,isnull(IV3Cnt,0) IV3Cnt,isnull(LYCnt,0) LYCnt,isnull(AnnexCount,0) AnnexCount,Tags,LastUpdateDate,isnull(PCManagerID,0) PCManagerID,isnull(PCManager,'') PCManager,F2,isnull(RemarkCnt,0) RemarkCnt,isnull(todocnt,0) todocnt,isnull(FT1,'') FT1,isnull(FT2,'') FT2,isnull(FT3,'') FT3,isnull(FT4,'') FT4,isnull(FT5,'') FT5,isnull(HLYPID,0) HLYPID"
                       + ",isnull(salaryFrom,0) salaryFrom,isnull(salaryEnd,0) salaryEnd,isnull(basicsalaryFrom,0) basicsalaryFrom,isnull(basicsalaryEnd,0) basicsalaryEnd,isnull(bestBG,0) bestBG,isnull(education,'') education"
                        + ",isnull(A0205,'1') A0205,isnull(F4,'0') F4"
                        + ",isnull(annualSalaryFrom,0) annualSalaryFrom,isnull(annualSalaryEnd,0) annualSalaryEnd"
                        + ",isnull(nationality,'') nationality"
                      + ",isnull(PCManagerID,0) PCManagerID,isnull(PCManager,'') PCManager,isnull(MatchCnt,0) MatchCnt"
                      + ",isnull(huntReason,0) huntReason,isnull(payType,'') payType,isnull(trialPeriod,'') trialPeriod"
                      + ",isnull(PayCnt,0) PayCnt"
                       + " from KeyProject where isnull(OpenNet,0)=" + iOpenNet.ToString() + " and ID=" + PID.ToString();

            // Only the first table of the result is read; an ID with no matching row gives an
            // empty view and the loop below never runs.
            DataView dv = db.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
            // A single object is filled for all rows, so if more than one row came back, later
            // rows would overwrite fields set by earlier ones.
            joborder_joborder jb = new joborder_joborder();
            foreach (DataRowView drv in dv)
            {
                // Any parse or lookup failure jumps to the catch, so fields assigned before the
                // failing line keep their values and every later field stays at its default.
                try
                {
                    jb.attachment_count = drv["AnnexCount"].TryInt();
                    // Whole days between PBegin and now, truncated: a start 10 days and 5 hours
                    // ago gives 10; because of the isnull fallback, a missing PBegin gives 0.
                    jb.livedays = int.Parse((System.DateTime.Now - System.Convert.ToDateTime(drv["PBegin"].ToString())).Days.ToString());
                    jb.id = int.Parse(drv["ID"].ToString());
                    jb.currentCount = int.Parse(drv["CVCnt"].ToString());
                    // The city name is the raw F2 text, and its id is looked up from that same
                    // text.
                    jb.city = new joborder_city
                    {
                        id = GlobalView.GetGlobalCityBM(drv["F2"].ToString()),
                        name = drv["F2"].ToString()
                    };

                    // PStatus is not wrapped in isnull, so a NULL becomes "" and, like any
                    // unlisted code, falls to the default "Live".
                    switch (drv["PStatus"].ToString())
                    {
                        case "0":
                        case "3":
                        case "5"://5:持续-紧急
                            jb.jobStatus = "Live";
                            break;
                        case "8":
                            jb.jobStatus = "Successful";
                            break;
                        case "9"://9:暂停，维持暂停
                            jb.jobStatus = "Pending";
                            break;
                        case "7":
                            jb.jobStatus = "Failed";
                            break;
                        case "93"://93:新焊线
                            jb.jobStatus = "NewPHLY";
                            break;
                        case "97"://97:焊线未接单 
                            jb.jobStatus = "NoGetPHLY";
                            break;
                        case "6":
                            jb.jobStatus = "Cancel";
                            break;
                        default:
                            jb.jobStatus = "Live";
                            break;
                    }
                    // POrder is 0 when NULL; for example 3 gives "Medium priority", 5 gives "High
                    // priority", and 0 or any unlisted value gives "Low priority".
                    switch (drv["POrder"].ToString())
                    {
                        case "1":
                        case "2":
                            jb.priority = "Low priority";
                            break;
                        case "3":
                            jb.priority = "Medium priority";
                            break;
                        case "4":
                        case "5":
                            jb.priority = "High priority";
                            break;
                        default:
                            jb.priority = "Low priority";
                            break;
                    }
                    jb.targetcompany_count = int.Parse(drv["TCCnt"].ToString());

                    // The function is only set when A0204 holds non-empty text; otherwise
                    // jb.function keeps its default.
                    if (!Convert.IsDBNull(drv["A0204"]) && drv["A0204"] != null && drv["A0204"].ToString() != "")
                    {
                        // Whichever branch runs, the function id is the raw A0204 text, and the
                        // name is looked up from that same text.
                        joborder_function funs = new joborder_function();
                        if (drv["A0204"].ToString().Trim() != "")
                        {
                            if (drv["A0204"].ToString().Length > 8)
                            {
                                funs.id = drv["A0204"].ToString();
                            }
                            else
                            {
                                funs.id = drv["A0204"].ToString();
                            }
                        }
                        else
                        {
                            funs.id = drv["A0204"].ToString();
                        }

                        funs.name = GlobalView.GetGlobalFunctionMC(drv["A0204"].ToString());
                        jb.function = funs;
                    }

                    jb.lastUpdate = drv["LastUpdateDate"].ToString();
                    jb.dateAdded = drv["PCreateTime"].ToString();

                    jb.jobTitle = drv["PName"].ToString();
                    jb.note_count = int.Parse(drv["RemarkCnt"].ToString());
                    // The creator's details come from the user view GetGlobalA01Open returns,
                    // matched on A0188.
                    DataView dvview = GlobalView.GetGlobalA01Open();
                    joborder_addedBy suser = new joborder_addedBy();
                    suser.id = int.Parse(drv["PCreater"].ToString());
                    // The filter joins the creator id as a bare number; when no user matches,
                    // addedBy keeps only its id and the name, guid and title stay unset.
                    dvview.RowFilter = "A0188=" + drv["PCreater"].ToString();
                    if (dvview.Count > 0)
                    {
                        // Both the Chinese and English names are filled from the same A0101
                        // column.
                        suser.chineseName = dvview[0]["A0101"].ToString();
                        suser.englishName = dvview[0]["A0101"].ToString();

                        suser.guid = dvview[0]["guid"].ToString();
                        suser.title = dvview[0]["a0148"].ToString();
                    }
                    jb.addedBy = suser;

                    // Because of the isnull in the query, a NULL PNumber arrives as 0 and is
                    // parsed as 0; the fallback of 1 only applies when the text is not numeric.
                    if (TWebShareData.IsNum(drv["PNumber"].ToString()))
                    {
                        jb.totalCount = int.Parse(drv["PNumber"].ToString());
                    }
                    else
                    {
                        jb.totalCount = 1;
                    }

                    jb.tags = GlobalCandidate.GetTagsList(drv["Tags"].ToString());
                    jb.todo_count = int.Parse(drv["todocnt"].ToString());

                    jb.PayCnt = int.Parse(drv["PayCnt"].ToString());

                    jb.lastUpdateDate = drv["LastUpdateDate"].ToString();
                    jb.cvsent_count = int.Parse(drv["ReCnt"].ToString());
                    jb.clientinterview_count = int.Parse(drv["IV3Cnt"].ToString());
                    jb.offersign_count = int.Parse(drv["LYCnt"].ToString());
                    // PMoney is not wrapped in isnull, so projectSalary is left unset when the
                    // column is NULL.
                    if (!Convert.IsDBNull(drv["PMoney"]) && drv["PMoney"] != null)
                    {
                        jb.projectSalary = drv["PMoney"].ToString();
                    }
                    jb.PResponse = drv["PResponse"].ToString();
                    if (!Convert.IsDBNull(drv["PBegin"]) && drv["PBegin"] != null)
                    {
                        // The start date is normalised to yyyy-MM-dd, for example 2 March becomes
                        // the text with month and day padded to two digits.
                        jb.startDate = Convert.ToDateTime(drv["PBegin"].ToString()).ToString("yyyy-MM-dd");
                    }
                    if (!Convert.IsDBNull(drv["PEnd"]) && drv["PEnd"] != null)
                    {
                        // Removes the literal text "1900-1-1 0:00:00" so this placeholder date
                        // shows as empty; the match depends on the current culture rendering the
                        // value in exactly that form, and any other date is kept whole.
                        jb.endDate = drv["PEnd"].ToString().Replace("1900-1-1 0:00:00", "");
                    }
                    // The five free-text fields FT1 to FT5 are copied as-is and are '' when NULL.
                    jb.ext1.value = drv["FT1"].ToString();
                    jb.ext2.value = drv["FT2"].ToString();
                    jb.ext3.value = drv["FT3"].ToString();
                    jb.ext4.value = drv["FT4"].ToString();
                    jb.ext5.value = drv["FT5"].ToString();
                    // A value of 0 (including NULL via isnull) leaves the salary field at its
                    // default instead of setting it; a non-integer text such as a decimal makes
                    // int.Parse throw and ends the mapping for this row.
                    if (drv["salaryFrom"].ToString() != "0")
                    {
                        jb.salaryFrom = int.Parse(drv["salaryFrom"].ToString());
                    }
                    if (drv["salaryEnd"].ToString() != "0")
                    {
                        jb.salaryEnd = int.Parse(drv["salaryEnd"].ToString());
                    }
                    // The query aliases this column as basicsalaryFrom; DataTable column lookup
                    // ignores case when the name is unique, so basicSalaryFrom finds it.
                    if (drv["basicSalaryFrom"].ToString() != "0")
                    {
                        jb.basicSalaryFrom = int.Parse(drv["basicSalaryFrom"].ToString());
                    }
                    if (drv["basicSalaryEnd"].ToString() != "0")
                    {
                        jb.basicSalaryEnd = int.Parse(drv["basicSalaryEnd"].ToString());
                    }
                    // Best background, industry, pay type and trial period each keep the stored
                    // code as id and take their display name from a GlobalView lookup on that
                    // code.
                    jb.bestBG = new joborder_function
                    {
                        id = drv["bestBG"].ToString(),
                        name = GlobalView.GetbestBGMC(drv["bestBG"].ToString())
                    };
                    jb.industry = new joborder_function
                    {
                        id = drv["F1"].ToString(),
                        name = GlobalView.GetGlobalIndustryIntMC(drv["F1"].ToString())
                    };
                    // The education option carries the raw stored code here, whereas the WX
                    // variant passes it through GetEducationChineseMoreField first.
                    jb.education = new Option
                    {
                        code = drv["education"].ToString()
                    };
                    jb.englishlevel = new Option
                    {
                        code = drv["F3"].ToString()
                    };
                    // Annual salary bounds are always assigned, so a NULL stored as 0 becomes 0
                    // rather than leaving the field untouched.
                    jb.annualSalaryFrom = int.Parse(drv["annualSalaryFrom"].ToString());
                    jb.annualSalaryEnd = int.Parse(drv["annualSalaryEnd"].ToString());
                    jb.nationality = new Option { code = drv["nationality"].ToString() };
                    jb.genderText = "";
                    //性别
                    if (TWebShareData.IsNum(drv["F4"].ToString()) && TWebShareData.IsNum(drv["F4"].ToString()))
                    {
                        // gender takes any numeric F4 value, but only 1, 2 and 3 get text (male,
                        // female, no preference); other numbers leave genderText as "".
                        jb.gender = int.Parse(drv["F4"].ToString());
                        if (jb.gender == 1)
                        {
                            jb.genderText = "男";
                        }
                        else if (jb.gender == 2)
                        {
                            jb.genderText = "女";
                        }
                        else if (jb.gender == 3)
                        {
                            jb.genderText = "不限";
                        }
                    }
                    // isPlatform is only ever set to true here; a HLYPID of 0 leaves it at its
                    // default.
                    if (drv["HLYPID"].ToString() != "0")
                    {
                        jb.isPlatform = true;
                    }
                    // Codes 1 to 4 map to 24 hours, 48 hours, exclusive agent and no priority
                    // agent; 0 and any other value give "无".
                    jb.priorityagent = int.Parse(drv["priorityagent"].ToString());
                    if (jb.priorityagent == 1)
                    {
                        jb.priorityagentText = "24小时";
                    }
                    else if (jb.priorityagent == 2)
                    {
                        jb.priorityagentText = "48小时";
                    }
                    else if (jb.priorityagent == 3)
                    {
                        jb.priorityagentText = "独家代理";
                    }
                    else if (jb.priorityagent == 4)
                    {
                        jb.priorityagentText = "无优先代理";
                    }
                    else
                    {
                        jb.priorityagentText = "无";
                    }
                    // The fee fields copy RateType, RateMoney and Rate as integers; a fractional
                    // stored rate would make int.Parse throw.
                    jb.match_candidate_count = int.Parse(drv["MatchCnt"].ToString());
                    jb.feeType = int.Parse(drv["RateType"].ToString());
                    jb.staticMoney = int.Parse(drv["RateMoney"].ToString());
                    jb.staticRate = int.Parse(drv["Rate"].ToString());
                    // PM check is required only when RecommendSP is exactly "2"; 0, 1 or any other
                    // value sets it false.
                    if (drv["RecommendSP"].ToString() == "2")
                    {
                        jb.neekPMCheck = true;
                    }
                    else
                    {
                        jb.neekPMCheck = false;
                    }
                    // Only code 2 gives "替补"; every other value, including 0 from a NULL, keeps
                    // the "新增" label.
                    jb.huntReason = int.Parse(drv["huntReason"].ToString());
                    jb.huntReasonText = "新增";
                    if (jb.huntReason == 2)
                    {
                        jb.huntReasonText = "替补";
                    }
                    jb.payType = new joborder_function
                    {
                        id = drv["payType"].ToString(),
                        name = GlobalView.GetpayTypeMC(drv["payType"].ToString())
                    };
                    jb.trialPeriod = new joborder_function
                    {
                        id = drv["trialPeriod"].ToString(),
                        name = GlobalView.GettrialPeriodMC(drv["trialPeriod"].ToString())
                    };
                    jb.share = int.Parse(drv["share"].ToString());

                }
                catch (Exception)
                {
                    // The failing row is skipped without logging, and the object keeps whatever
                    // was assigned before the exception.
                    continue;
                }
            }
            // The caller always receives an object, never null, even when no row matched or every
            // row failed.
            return jb;
        }

        /// <summary>
        /// Builds the fuller project view: on top of the shared field mapping it adds the contact
        /// manager with email, the project group users and the client record, and prefers stored
        /// display names in A0204MC and F1MC over lookups. Outside the demo system only projects
        /// with both clientPID and ClientGUID set are returned.
        /// </summary>
        public static joborder_joborder GetProjectInfoByIDForWX(int PID)
        {
            TDataAccess db = new TDataAccess();
            string strSQL = "";

            // When the demo-system parameter is "1", the project is read by ID alone with no
            // client-link filter.
            if (GlobalView.GetDemoSystemFlagParam() == "1")
            {
                strSQL = "select isnull(PResponse,'') PResponse,isnull(share,0) share,isnull(RecommendSP,0) RecommendSP,isnull(Rate,0) Rate,isnull(RateType,0) RateType,isnull(RateMoney,0) RateMoney,isnull(priorityagent,0) priorityagent,isnull(F3,'0') F3,isnull(F1,'0') F1,isnull(F1MC,'') F1MC," +
                       "PEnd,PMoney,ID,PCustomer,PName,isnull(PNumber,0) PNumber,isnull(PBegin,getdate()) PBegin,PStatus,PCreater,PCreateTime,isnull(POrder,0) POrder,A0204,isnull(A0204MC,'') A0204MC,Status1,isnull(CCCnt,0) CCCnt,isnull(CVCnt,0) CVCnt,isnull(IV1Cnt,0) IV1Cnt,isnull(ReCnt,0) ReCnt,isnull(IV3Cnt,0) IV3Cnt,isnull(LYCnt,0) LYCnt,isnull(AnnexCount,0) AnnexCount,Tags,LastUpdateDate,isnull(PCManagerID,0) PCManagerID,isnull(PCManager,'') PCManager,F2,isnull(RemarkCnt,0) RemarkCnt,isnull(todocnt,0) todocnt,isnull(FT1,'') FT1,isnull(FT2,'') FT2,isnull(FT3,'') FT3,isnull(FT4,'') FT4,isnull(FT5,'') FT5,isnull(HLYPID,0) HLYPID"
                       + ",isnull(salaryFrom,0) salaryFrom,isnull(salaryEnd,0) salaryEnd,isnull(basicsalaryFrom,0) basicsalaryFrom,isnull(basicsalaryEnd,0) basicsalaryEnd,isnull(bestBG,0) bestBG,isnull(education,'') education"
                        + ",isnull(A0205,'1') A0205,isnull(F4,'0') F4"
                        + ",isnull(annualSalaryFrom,0) annualSalaryFrom,isnull(annualSalaryEnd,0) annualSalaryEnd"
                        + ",isnull(nationality,'') nationality"
                      + ",isnull(PCManagerID,0) PCManagerID,isnull(PCManager,'') PCManager,isnull(MatchCnt,0) MatchCnt"
                      + ",isnull(huntReason,0) huntReason,isnull(payType,'') payType,isnull(trialPeriod,'') trialPeriod"
                      + ",isnull(PayCnt,0) PayCnt"
                       + " from KeyProject where ID=" + PID.ToString();
            }
            else
            {
                // Projects missing either clientPID or ClientGUID give an empty result, so the
                // caller gets a default object.
                strSQL = "select isnull(PResponse,'') PResponse,isnull(share,0) share,isnull(RecommendSP,0) RecommendSP,isnull(Rate,0) Rate,isnull(RateType,0) RateType,isnull(RateMoney,0) RateMoney,isnull(priorityagent,0) priorityagent,isnull(F3,'0') F3,isnull(F1,'0') F1,isnull(F1MC,'') F1MC," +
                       "PEnd,PMoney,ID,PCustomer,PName,isnull(PNumber,0) PNumber,isnull(PBegin,getdate()) PBegin,PStatus,PCreater,PCreateTime,isnull(POrder,0) POrder,A0204,isnull(A0204MC,'') A0204MC,Status1,isnull(CCCnt,0) CCCnt,isnull(CVCnt,0) CVCnt,isnull(IV1Cnt,0) IV1Cnt,isnull(ReCnt,0) ReCnt,isnull(IV3Cnt,0) IV3Cnt,isnull(LYCnt,0) LYCnt,isnull(AnnexCount,0) AnnexCount,Tags,LastUpdateDate,isnull(PCManagerID,0) PCManagerID,isnull(PCManager,'') PCManager,F2,isnull(RemarkCnt,0) RemarkCnt,isnull(todocnt,0) todocnt,isnull(FT1,'') FT1,isnull(FT2,'') FT2,isnull(FT3,'') FT3,isnull(FT4,'') FT4,isnull(FT5,'') FT5,isnull(HLYPID,0) HLYPID"
                       + ",isnull(salaryFrom,0) salaryFrom,isnull(salaryEnd,0) salaryEnd,isnull(basicsalaryFrom,0) basicsalaryFrom,isnull(basicsalaryEnd,0) basicsalaryEnd,isnull(bestBG,0) bestBG,isnull(education,'') education"
                        + ",isnull(A0205,'1') A0205,isnull(F4,'0') F4"
                        + ",isnull(annualSalaryFrom,0) annualSalaryFrom,isnull(annualSalaryEnd,0) annualSalaryEnd"
                        + ",isnull(nationality,'') nationality"
                      + ",isnull(PCManagerID,0) PCManagerID,isnull(PCManager,'') PCManager,isnull(MatchCnt,0) MatchCnt"
                      + ",isnull(huntReason,0) huntReason,isnull(payType,'') payType,isnull(trialPeriod,'') trialPeriod"
                      + ",isnull(PayCnt,0) PayCnt"
                       + " from KeyProject where clientPID is not null and ClientGUID is not null and ID=" + PID.ToString();
            }



            // The result is read from the first table only; no rows means the loop is skipped and
            // defaults are returned.
            DataView dv = db.ExecuteWithQuery(strSQL).Tables[0].DefaultView;

            joborder_joborder jb = new joborder_joborder();
            foreach (DataRowView drv in dv)
            {
                try
                {
                    jb.attachment_count = drv["AnnexCount"].TryInt();
                    jb.livedays = int.Parse((System.DateTime.Now - System.Convert.ToDateTime(drv["PBegin"].ToString())).Days.ToString());
                    jb.id = int.Parse(drv["ID"].ToString());
                    jb.currentCount = int.Parse(drv["CVCnt"].ToString());
                    jb.city = new joborder_city
                    {
                        id = GlobalView.GetGlobalCityBM(drv["F2"].ToString()),
                        name = drv["F2"].ToString()
                    };

                    // A contact is attached only when a manager id is stored; its email needs a
                    // further lookup, and a failure there ends the mapping of this row.
                    if (drv["PCManagerID"].ToString() != "0")
                    {
                        BaseUser contact = new BaseUser() { id = int.Parse(drv["PCManagerID"].ToString()), chineseName = drv["PCManager"].ToString(), email = GlobalCompany.GetKeyConnectEmail(drv["PCManagerID"].ToString()) };
                        jb.contact = contact;
                    }

                    switch (drv["PStatus"].ToString())
                    {
                        case "0":
                        case "3":
                        case "5"://5:持续-紧急
                            jb.jobStatus = "Live";
                            break;
                        case "8":
                            jb.jobStatus = "Successful";
                            break;
                        case "9"://9:暂停，维持暂停
                            jb.jobStatus = "Pending";
                            break;
                        case "7":
                            jb.jobStatus = "Failed";
                            break;
                        case "93"://93:新焊线
                            jb.jobStatus = "NewPHLY";
                            break;
                        case "97"://97:焊线未接单 
                            jb.jobStatus = "NoGetPHLY";
                            break;
                        case "6":
                            jb.jobStatus = "Cancel";
                            break;
                        default:
                            jb.jobStatus = "Live";
                            break;
                    }
                    switch (drv["POrder"].ToString())
                    {
                        case "1":
                        case "2":
                            jb.priority = "Low priority";
                            break;
                        case "3":
                            jb.priority = "Medium priority";
                            break;
                        case "4":
                        case "5":
                            jb.priority = "High priority";
                            break;
                        default:
                            jb.priority = "Low priority";
                            break;
                    }
                    // The function name comes from the stored A0204MC text rather than a lookup,
                    // and stays unset when that column is NULL or empty.
                    joborder_function funs = new joborder_function();
                    funs.id = "0";//系统未用到此ID

                    if (!Convert.IsDBNull(drv["A0204MC"]) && drv["A0204MC"] != null && drv["A0204MC"].ToString() != "")
                    {
                        funs.name = drv["A0204MC"].ToString();
                    }
                    jb.function = funs;

                    jb.lastUpdate = drv["LastUpdateDate"].ToString();
                    jb.dateAdded = drv["PCreateTime"].ToString();

                    // Group users and, further down, the client record are fetched with separate
                    // calls keyed by the project's ID and PCustomer, so each row costs extra
                    // queries.
                    jb.users = GetProjectGroup(int.Parse(drv["ID"].ToString()));
                    jb.jobTitle = drv["PName"].ToString();
                    jb.note_count = int.Parse(drv["RemarkCnt"].ToString());
                    // Unlike the open variant, this uses GetGlobalA01 and fills only the creator's
                    // names, not guid or title.
                    DataView dvview = GlobalView.GetGlobalA01();
                    joborder_addedBy suser = new joborder_addedBy();
                    suser.id = int.Parse(drv["PCreater"].ToString());
                    dvview.RowFilter = "A0188=" + drv["PCreater"].ToString();
                    if (dvview.Count > 0)
                    {
                        suser.chineseName = dvview[0]["A0101"].ToString();
                        suser.englishName = dvview[0]["A0101"].ToString();
                    }
                    jb.addedBy = suser;

                    // A NULL PNumber arrives as 0 through isnull; 1 is used only when the text is
                    // not numeric.
                    if (TWebShareData.IsNum(drv["PNumber"].ToString()))
                    {
                        jb.totalCount = int.Parse(drv["PNumber"].ToString());
                    }
                    else
                    {
                        jb.totalCount = 1;
                    }

                    jb.tags = GlobalCandidate.GetTagsList(drv["Tags"].ToString());
                    jb.todo_count = int.Parse(drv["todocnt"].ToString());

                    jb.PayCnt = int.Parse(drv["PayCnt"].ToString());

                    // The client is loaded from PCustomer on the next line; a non-numeric or NULL
                    // PCustomer makes int.Parse throw and the rest of the row is skipped.
                    jb.lastUpdateDate = drv["LastUpdateDate"].ToString();
                    //client
                    jb.client = GetCustomerInfoByID(int.Parse(drv["PCustomer"].ToString()));
                    jb.cvsent_count = int.Parse(drv["ReCnt"].ToString());
                    jb.clientinterview_count = int.Parse(drv["IV3Cnt"].ToString());
                    jb.offersign_count = int.Parse(drv["LYCnt"].ToString());
                    if (!Convert.IsDBNull(drv["PMoney"]) && drv["PMoney"] != null)
                    {
                        jb.projectSalary = drv["PMoney"].ToString();
                    }
                    jb.PResponse = drv["PResponse"].ToString();
                    if (!Convert.IsDBNull(drv["PBegin"]) && drv["PBegin"] != null)
                    {
                        jb.startDate = Convert.ToDateTime(drv["PBegin"].ToString()).ToString("yyyy-MM-dd");
                    }
                    // The same placeholder-date removal as in the open variant: only the exact
                    // text "1900-1-1 0:00:00" is blanked.
                    if (!Convert.IsDBNull(drv["PEnd"]) && drv["PEnd"] != null)
                    {
                        jb.endDate = drv["PEnd"].ToString().Replace("1900-1-1 0:00:00", "");
                    }
                    jb.ext1.value = drv["FT1"].ToString();
                    jb.ext2.value = drv["FT2"].ToString();
                    jb.ext3.value = drv["FT3"].ToString();
                    jb.ext4.value = drv["FT4"].ToString();
                    jb.ext5.value = drv["FT5"].ToString();
                    // Zero salaries leave the fields at their defaults; the basicSalary names
                    // below reach the basicsalary aliases through case-insensitive column lookup.
                    if (drv["salaryFrom"].ToString() != "0")
                    {
                        jb.salaryFrom = int.Parse(drv["salaryFrom"].ToString());
                    }
                    if (drv["salaryEnd"].ToString() != "0")
                    {
                        jb.salaryEnd = int.Parse(drv["salaryEnd"].ToString());
                    }
                    if (drv["basicSalaryFrom"].ToString() != "0")
                    {
                        jb.basicSalaryFrom = int.Parse(drv["basicSalaryFrom"].ToString());
                    }
                    if (drv["basicSalaryEnd"].ToString() != "0")
                    {
                        jb.basicSalaryEnd = int.Parse(drv["basicSalaryEnd"].ToString());
                    }
                    jb.bestBG = new joborder_function
                    {
                        id = drv["bestBG"].ToString(),
                        name = GlobalView.GetbestBGMC(drv["bestBG"].ToString())
                    };
                    // A stored industry name in F1MC wins; only when it is empty is the name
                    // looked up from the F1 code, which defaults to '0'.
                    string strindustry = "";
                    if (drv["F1MC"].ToString() != "")
                    {
                        strindustry = drv["F1MC"].ToString();
                    }
                    else
                    {
                        strindustry = GlobalView.GetGlobalIndustryIntMC(drv["F1"].ToString());
                    }
                    jb.industry = new joborder_function
                    {
                        id = drv["F1"].ToString(),
                        name = strindustry
                    };
                    // The education code is converted through GetEducationChineseMoreField before
                    // being stored in the option.
                    jb.education = new Option
                    {
                        code = GlobalView.GetEducationChineseMoreField(drv["education"].ToString())
                    };
                    jb.englishlevel = new Option
                    {
                        code = drv["F3"].ToString()
                    };
                    jb.annualSalaryFrom = int.Parse(drv["annualSalaryFrom"].ToString());
                    jb.annualSalaryEnd = int.Parse(drv["annualSalaryEnd"].ToString());
                    jb.nationality = new Option { code = drv["nationality"].ToString() };
                    jb.genderText = "";
                    //性别
                    if (TWebShareData.IsNum(drv["F4"].ToString()) && TWebShareData.IsNum(drv["F4"].ToString()))
                    {
                        // Only numeric F4 values set gender; 1, 2 and 3 are given text and
                        // anything else leaves genderText empty.
                        jb.gender = int.Parse(drv["F4"].ToString());
                        if (jb.gender == 1)
                        {
                            jb.genderText = "男";
                        }
                        else if (jb.gender == 2)
                        {
                            jb.genderText = "女";
                        }
                        else if (jb.gender == 3)
                        {
                            jb.genderText = "不限";
                        }
                    }
                    if (drv["HLYPID"].ToString() != "0")
                    {
                        jb.isPlatform = true;
                    }
                    // Same agent mapping as the open variant: 1 to 4 have labels, everything else
                    // shows "无".
                    jb.priorityagent = int.Parse(drv["priorityagent"].ToString());
                    if (jb.priorityagent == 1)
                    {
                        jb.priorityagentText = "24小时";
                    }
                    else if (jb.priorityagent == 2)
                    {
                        jb.priorityagentText = "48小时";
                    }
                    else if (jb.priorityagent == 3)
                    {
                        jb.priorityagentText = "独家代理";
                    }
                    else if (jb.priorityagent == 4)
                    {
                        jb.priorityagentText = "无优先代理";
                    }
                    else
                    {
                        jb.priorityagentText = "无";
                    }
                    jb.match_candidate_count = int.Parse(drv["MatchCnt"].ToString());
                    jb.feeType = int.Parse(drv["RateType"].ToString());
                    jb.staticMoney = int.Parse(drv["RateMoney"].ToString());
                    jb.staticRate = int.Parse(drv["Rate"].ToString());
                    if (drv["RecommendSP"].ToString() == "2")
                    {
                        jb.neekPMCheck = true;
                    }
                    else
                    {
                        jb.neekPMCheck = false;
                    }
                    // Only code 2 switches the label to "替补".
                    jb.huntReason = int.Parse(drv["huntReason"].ToString());
                    jb.huntReasonText = "新增";
                    if (jb.huntReason == 2)
                    {
                        jb.huntReasonText = "替补";
                    }
                    jb.payType = new joborder_function
                    {
                        id = drv["payType"].ToString(),
                        name = GlobalView.GetpayTypeMC(drv["payType"].ToString())
                    };
                    jb.trialPeriod = new joborder_function
                    {
                        id = drv["trialPeriod"].ToString(),
                        name = GlobalView.GettrialPeriodMC(drv["trialPeriod"].ToString())
                    };
                    jb.share = int.Parse(drv["share"].ToString());

                }
                catch (Exception)
                {
                    // A failure anywhere in the row, including in the client or group lookups,
                    // skips the rest of that row.
                    continue;
                }
            }
            return jb;
        }

        /// <summary>
        /// Recounts the notes linked to a project in keyproject_r_n and stores the count in that
        /// project's RemarkCnt column; every exception is swallowed, so a failure leaves RemarkCnt
        /// unchanged and the caller is not told.
        /// </summary>
        public static void UpdateKeyProjectRemarkCnt(int iID)
        {
            try
            {
                TDataAccess db = new TDataAccess();
                string strSQL = "";

                strSQL = "select count(ID) from keyproject_r_n where PID=" + iID;

                // The right-hand side runs first, so ExecuteScalar executes the count query held
                // in strSQL before strSQL is replaced by the update; a project with no notes gets
                // RemarkCnt=0.
                strSQL = "update keyproject set RemarkCnt=" + db.ExecuteScalar(strSQL) + " where ID=" + iID;

                db.ExecuteNonQuery(strSQL);
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Reads only the counter columns, so callers can refresh counts without the full mapping;
        /// every other field of the returned object stays at its default.
        /// </summary>
        public static joborder_joborder GetProjectCntByID(int PID)
        {
            TDataAccess db = new TDataAccess();
            string strSQL = "";

            strSQL = "select ID,isnull(CCCnt,0) CCCnt,isnull(CVCnt,0) CVCnt,isnull(IV1Cnt,0) IV1Cnt,isnull(ReCnt,0) ReCnt,isnull(IV3Cnt,0) IV3Cnt,isnull(LYCnt,0) LYCnt,isnull(AnnexCount,0) AnnexCount,isnull(RemarkCnt,0) RemarkCnt,isnull(todocnt,0) todocnt,isnull(MatchCnt,0) MatchCnt,isnull(PayCnt,0) PayCnt from KeyProject where ID=" + PID.ToString();

            DataView dv = db.ExecuteWithQuery(strSQL).Tables[0].DefaultView;

            joborder_joborder jb = new joborder_joborder();
            foreach (DataRowView drv in dv)
            {
                try
                {
                    // Counters are copied in order, and an exception partway through leaves the
                    // later counters at their defaults.
                    jb.attachment_count = drv["AnnexCount"].TryInt();
                    jb.id = int.Parse(drv["ID"].ToString());
                    jb.currentCount = int.Parse(drv["CVCnt"].ToString());
                    jb.note_count = int.Parse(drv["RemarkCnt"].ToString());
                    jb.todo_count = int.Parse(drv["todocnt"].ToString());
                    jb.PayCnt = int.Parse(drv["PayCnt"].ToString());
                    jb.cvsent_count = int.Parse(drv["ReCnt"].ToString());
                    jb.clientinterview_count = int.Parse(drv["IV3Cnt"].ToString());
                    jb.offersign_count = int.Parse(drv["LYCnt"].ToString());
                    jb.match_candidate_count = int.Parse(drv["MatchCnt"].ToString());
                }
                catch (Exception)
                {
                    continue;
                }
            }
            return jb;
        }

        /// <summary>
        /// Minimal lookup for quick search: ID, CV count, title and client, with all other fields
        /// left at their defaults.
        /// </summary>
        public static joborder_joborder GetProjectInfoByIDForQuickSearch(int PID)
        {
            TDataAccess db = new TDataAccess();
            string strSQL = "";

            strSQL = "select ID,PCustomer,PName,isnull(CVCnt,0) CVCnt from KeyProject where ID=" + PID.ToString();

            DataView dv = db.ExecuteWithQuery(strSQL).Tables[0].DefaultView;

            joborder_joborder jb = new joborder_joborder();
            foreach (DataRowView drv in dv)
            {
                try
                {
                    jb.id = int.Parse(drv["ID"].ToString());
                    jb.currentCount = int.Parse(drv["CVCnt"].ToString());
                    jb.jobTitle = drv["PName"].ToString();
                    // The client is loaded by a further query keyed by PCustomer; if that column
                    // is NULL the parse throws and the client stays unset while id, count and
                    // title are kept.
                    jb.client = GetCustomerInfoByID(int.Parse(drv["PCustomer"].ToString()));
                }
                catch (Exception)
                {
                    continue;
                }
            }
            return jb;
        }

        public static void UpdateKeyProjectAnnexForNewEditProject(int iID,string attachments)
        { 
            
        }

        /// <summary>
        /// Maps English interview-status keys to Chinese labels, for example "pass" to "通过" and
        /// "not present" to "未到场"; matching is exact and case-sensitive.
        /// </summary>
        public static string InterviewStatusFormat(string str)
        {
            if (str == "pass")
            {
                return "通过";
            }
            if (str == "eliminate")
            {
                return "淘汰";
            }
            if (str == "pending")
            {
                return "待定";
            }
            if (str == "reserve")
            {
                return "储备";
            }
            if (str == "refuse")
            {
                return "候选人拒绝";
            }
            if (str == "changeInterviewTime")
            {
                return "更改面试时间";
            }
            if (str == "higgle")
            {
                return "谈薪";
            }
            if (str == "not present")
            {
                return "未到场";
            }
            // Any unknown key, a differently cased key such as "Pass", or null is returned
            // unchanged.
            return str;
        }

    }
}
