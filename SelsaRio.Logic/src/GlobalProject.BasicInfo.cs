/*
 * Loads one KeyProject row by its numeric ID and maps its columns onto a joborder_joborder entity,
 * in two variants. GetProjectInfoByIDSimple copies a smaller set of fields. Then, when a flag
 * condition holds, it records the view in ZPSS1_Pro and KeyProjectClick. GetProjectInfoByIDBySelf
 * fills the full record: status and priority labels, the creator, the team from GetProjectGroup,
 * the client from GetCustomerInfoByIDOpen, and whether the caller follows the job. Both select
 * most columns through isnull, so numeric fields can go straight to int.Parse, and both return the
 * entity as filled so far if a row is missing or a mapping step throws.
 */
using SelsaRio.Entity;
using SelsaRio.Entity.Basic;
using System.Data;

namespace SelsaRio.Logic
{
    /// <summary>
    /// 项目
    /// </summary>
    internal partial class GlobalProject
    {
        #region 领域

        #region 服务.客户端博可接口 - 查询对象 A.项目基本信息

        /// <summary>
        /// 项目基本信息 - 简要信息
        /// </summary>
        public static joborder_joborder GetProjectInfoByIDSimple(int PID, int UserID)
        {
            // Each call creates its own TDataAccess and uses it for the select and for the later
            // view-logging batch.
            LsDataAccess.TDataAccess TDataAccess1 = new LsDataAccess.TDataAccess();

            string SqlString = "";
            // The isnull wrappers set the values the mapping below relies on: counts and money
            // fields become 0, text becomes '', SPFlag becomes 1, F1 and F3 become '0', and PBegin
            // becomes the current server time. PEnd, PMoney, A0204, Tags, LastUpdateDate and
            // COpenTime are not wrapped and can arrive as DBNull.
            SqlString = "select isnull(OnboardCnt,0) OnboardCnt,isnull(MapCnt,0) MapCnt,isnull(hireReason,'') hireReason,isnull(coreProblem,'') coreProblem,isnull(preferences,'') preferences,isnull(requirement,'') requirement,isnull(priorityCondition,'') priorityCondition,isnull(developmentphase,'') developmentphase,isnull(PlanCnt,0) PlanCnt,isnull(SPFlag,1) SPFlag,isnull(F9,'') F9,isnull(AttentionedList,'') AttentionedList,isnull(OpenNet,0) OpenNet,isnull(IsToPMStep,0) IsToPMStep,isnull(TCCnt,0) TCCnt,isnull(PResponse,'') PResponse,isnull(share,0) share,isnull(RecommendSP,0) RecommendSP,isnull(Rate,0) Rate,isnull(RateType,0) RateType,isnull(RateMoney,0) RateMoney,isnull(priorityagent,0) priorityagent,isnull(F3,'0') F3,isnull(F1,'0') F1,PEnd,PMoney,ID,PCustomer,PName,isnull(PNumber,0) PNumber,isnull(PBegin,getdate()) PBegin,PStatus,PCreater,PCreateTime,PEditTime,isnull(POrder,0) POrder,A0204,Status1,isnull(CCCnt,0) CCCnt,isnull(CVCnt,0) CVCnt,isnull(IV1Cnt,0) IV1Cnt,isnull(ReCnt,0) ReCnt,isnull(IV3Cnt,0) IV3Cnt,isnull(LYCnt,0) LYCnt,isnull(AnnexCount,0) AnnexCount,Tags,LastUpdateDate,isnull(PCManagerID,0) PCManagerID,isnull(PCManager,'') PCManager,isnull(F2,'') F2,isnull(F2BMList,'') F2BMList,isnull(RemarkCnt,0) RemarkCnt,isnull(todocnt,0) todocnt,isnull(FT1,'') FT1,isnull(FT2,'') FT2,isnull(FT3,'') FT3,isnull(FT4,'') FT4,isnull(FT5,'') FT5,isnull(HLYPID,0) HLYPID,isnull(salaryFrom,0) salaryFrom,isnull(salaryEnd,0) salaryEnd,isnull(basicsalaryFrom,0) basicsalaryFrom,isnull(basicsalaryEnd,0) basicsalaryEnd,isnull(bestBG,0) bestBG,isnull(education,'') education,isnull(A0205,'1') A0205,isnull(F4,'0') F4,isnull(annualSalaryFrom,0) annualSalaryFrom,isnull(annualSalaryEnd,0) annualSalaryEnd,isnull(nationality,'') nationality,isnull(PCManagerID,0) PCManagerID,isnull(PCManager,'') PCManager,isnull(MatchCnt,0) MatchCnt,isnull(huntReason,0) huntReason,isnull(payType,'') payType,isnull(trialPeriod,'') trialPeriod,isnull(PayCnt,0) PayCnt,isnull(onlyI,0) onlyI,isnull(addOrReplaceI,0) addOrReplaceI,isnull(secretI,0) secretI,isnull(FT6,'') FT6,isnull(FT7,'') FT7,COpenTime,isnull(listcnt,0) listcnt,isnull(closereason,'') closereason,isnull(address,'') address from KeyProject where ID=" + PID.ToString();
            // Only the first result table is read, through its default view, so no sort or filter
            // is applied.
            DataView TDataView1 = TDataAccess1.ExecuteWithQuery(SqlString).Tables[0].DefaultView;


            // The entity is created before the loop, so when no row matches PID the caller gets an
            // object with every field at its default.
            joborder_joborder joborder1 = new joborder_joborder();
            // If more than one row came back, each later row overwrites the fields the earlier one
            // set.
            foreach (DataRowView TDataRowView1 in TDataView1)
            {
                // An exception on any line, such as int.Parse on non-numeric text, jumps to the
                // empty catch. Fields assigned before that line keep their values and the rest
                // stay at their defaults. For example, a failure on annualSalaryFrom leaves
                // nationality, gender and every later field unset.
                try
                {
                    joborder1.id = int.Parse(TDataRowView1["ID"].ToString());
                    // The raw F2 text becomes the city name, and the same text is passed to
                    // GlobalView.GetGlobalCityBM to produce the city id.
                    joborder1.city = new joborder_city { id = GlobalView.GetGlobalCityBM(TDataRowView1["F2"].ToString()), name = TDataRowView1["F2"].ToString() };
                    // Because PCManagerID is selected as isnull(...,0), the text "0" means no
                    // manager, and contact is then left unset.
                    if (TDataRowView1["PCManagerID"].ToString() != "0")
                    {
                        BaseUser BaseUser1 = new BaseUser();
                        BaseUser1.id = int.Parse(TDataRowView1["PCManagerID"].ToString());
                        BaseUser1.chineseName = TDataRowView1["PCManager"].ToString();
                        // The manager's email is looked up only when the parameter returns "0".
                        // For any other value the email is blank but the id and name are still
                        // filled.
                        if (GlobalView.GetProLSREmailShowFlagParam() == "0")
                        {
                            BaseUser1.email = GlobalCompany.GetKeyConnectEmail(TDataRowView1["PCManagerID"].ToString());
                        }
                        else
                        {
                            BaseUser1.email = "";
                        }
                        joborder1.contact = BaseUser1;

                    }

                    joborder1.targetcompany_count = int.Parse(TDataRowView1["TCCnt"].ToString());
                    // A0204 is not isnull-wrapped, so DBNull and empty text are both excluded
                    // here, and function stays unset for them.
                    if (!System.Convert.IsDBNull(TDataRowView1["A0204"]) && TDataRowView1["A0204"] != null && TDataRowView1["A0204"].ToString() != "")
                    {
                        // Every branch below assigns the raw A0204 text as the id. The name is
                        // then resolved separately through GlobalView.GetGlobalFunctionMC.
                        joborder_function joborder_function1 = new joborder_function();
                        if (TDataRowView1["A0204"].ToString().Trim() != "")
                        {
                            if (TDataRowView1["A0204"].ToString().Length > 8)
                            {
                                joborder_function1.id = TDataRowView1["A0204"].ToString();
                            }
                            else
                            {
                                joborder_function1.id = TDataRowView1["A0204"].ToString();
                            }
                        }
                        else
                        {
                            joborder_function1.id = TDataRowView1["A0204"].ToString();
                        }
                        joborder_function1.name = GlobalView.GetGlobalFunctionMC(TDataRowView1["A0204"].ToString());
                        joborder1.function = joborder_function1;
                    }
                    joborder1.jobTitle = TDataRowView1["PName"].ToString();
                    // totalCount falls back to 1 whenever TWebShareData.IsNum rejects the PNumber
                    // text.
                    if (TWebShareData.IsNum(TDataRowView1["PNumber"].ToString()))
                    {
                        joborder1.totalCount = int.Parse(TDataRowView1["PNumber"].ToString());
                    }
                    else
                    {
                        joborder1.totalCount = 1;
                    }
                    // Tags is not isnull-wrapped. DBNull.ToString() yields an empty string, so
                    // GlobalCandidate.GetTagsList receives "" for a missing value.
                    joborder1.tags = GlobalCandidate.GetTagsList(TDataRowView1["Tags"].ToString());
                    // projectSalary is left unset when PMoney is DBNull. Otherwise its text is
                    // copied as is.
                    if (!System.Convert.IsDBNull(TDataRowView1["PMoney"]) && TDataRowView1["PMoney"] != null)
                    {
                        joborder1.projectSalary = TDataRowView1["PMoney"].ToString();
                    }
                    joborder1.PResponse = TDataRowView1["PResponse"].ToString();

                    // A stored 0, which includes a database null turned into 0 by isnull, is
                    // treated as "not given", and the salary field keeps its default.
                    if (TDataRowView1["salaryFrom"].ToString() != "0")
                    {
                        joborder1.salaryFrom = int.Parse(TDataRowView1["salaryFrom"].ToString());
                    }
                    if (TDataRowView1["salaryEnd"].ToString() != "0")
                    {
                        joborder1.salaryEnd = int.Parse(TDataRowView1["salaryEnd"].ToString());
                    }
                    // The query aliases the column as basicsalaryFrom. The lookup by
                    // basicSalaryFrom still finds it because the DataColumnCollection name lookup
                    // falls back to a case-insensitive match.
                    if (TDataRowView1["basicSalaryFrom"].ToString() != "0")
                    {
                        joborder1.basicSalaryFrom = int.Parse(TDataRowView1["basicSalaryFrom"].ToString());
                    }
                    if (TDataRowView1["basicSalaryEnd"].ToString() != "0")
                    {
                        joborder1.basicSalaryEnd = int.Parse(TDataRowView1["basicSalaryEnd"].ToString());
                    }
                    // bestBG and F1 are stored as ids, each paired with a display name from its
                    // own GlobalView lookup. When the column was null the id is "0".
                    joborder1.bestBG = new joborder_function { id = TDataRowView1["bestBG"].ToString(), name = GlobalView.GetbestBGMC(TDataRowView1["bestBG"].ToString()) };
                    joborder1.industry = new joborder_function { id = TDataRowView1["F1"].ToString(), name = GlobalView.GetGlobalIndustryIntMC(TDataRowView1["F1"].ToString()) };

                    // The same education text feeds two lookups: one gives the English code and
                    // the other gives the zh_CN text.
                    joborder1.education = new SelsaRio.Entity.Option { code = GlobalView.GetEducationEnglish(TDataRowView1["education"].ToString()), zh_CN = GlobalView.GetEducationChineseMoreField(TDataRowView1["education"].ToString()) };
                    // F3 defaults to '0', so englishlevel is created only for a real value. The
                    // BySelf variant sets it unconditionally instead.
                    if (TDataRowView1["F3"].ToString().Trim() != "0")
                    {
                        joborder1.englishlevel = new SelsaRio.Entity.Option { code = TDataRowView1["F3"].ToString() };
                    }

                    // Unlike salaryFrom and salaryEnd, the annual salary bounds are parsed even
                    // when they are 0.
                    joborder1.annualSalaryFrom = int.Parse(TDataRowView1["annualSalaryFrom"].ToString());
                    joborder1.annualSalaryEnd = int.Parse(TDataRowView1["annualSalaryEnd"].ToString());
                    joborder1.nationality = new SelsaRio.Entity.Option { code = TDataRowView1["nationality"].ToString() };

                    joborder1.genderText = "";
                    // F4 maps 1 to male, 2 to female and 3 to unrestricted. Any other number,
                    // including the isnull default 0, is stored in gender but leaves genderText
                    // empty.
                    if (TWebShareData.IsNum(TDataRowView1["F4"].ToString()) && TWebShareData.IsNum(TDataRowView1["F4"].ToString()))
                    {
                        joborder1.gender = int.Parse(TDataRowView1["F4"].ToString());
                        if (joborder1.gender == 1)
                        {
                            joborder1.genderText = "男";
                        }
                        else if (joborder1.gender == 2)
                        {
                            joborder1.genderText = "女";
                        }
                        else if (joborder1.gender == 3)
                        {
                            joborder1.genderText = "不限";
                        }
                    }


                    // A non-zero HLYPID marks the job as a platform job. Otherwise isPlatform
                    // keeps its default.
                    if (TDataRowView1["HLYPID"].ToString() != "0")
                    {
                        joborder1.isPlatform = true;
                    }
                    // Codes 1 to 4 get the labels 24 hours, 48 hours, exclusive agency and no
                    // priority agency. Everything else, including the null default 0, is labelled
                    // "无".
                    joborder1.priorityagent = int.Parse(TDataRowView1["priorityagent"].ToString());
                    if (joborder1.priorityagent == 1)
                    {
                        joborder1.priorityagentText = "24小时";

                    }
                    else if (joborder1.priorityagent == 2)
                    {
                        joborder1.priorityagentText = "48小时";
                    }
                    else if (joborder1.priorityagent == 3)
                    {
                        joborder1.priorityagentText = "独家代理";
                    }
                    else if (joborder1.priorityagent == 4)
                    {
                        joborder1.priorityagentText = "无优先代理";
                    }
                    else
                    {
                        joborder1.priorityagentText = "无";
                    }
                    joborder1.match_candidate_count = int.Parse(TDataRowView1["MatchCnt"].ToString());

                    // RateType, RateMoney and Rate are copied into feeType, staticMoney and
                    // staticRate through int.Parse, so they must hold whole-number text.
                    joborder1.feeType = int.Parse(TDataRowView1["RateType"].ToString());
                    joborder1.staticMoney = int.Parse(TDataRowView1["RateMoney"].ToString());
                    joborder1.staticRate = int.Parse(TDataRowView1["Rate"].ToString());

                    joborder1.huntReason = int.Parse(TDataRowView1["huntReason"].ToString());

                    // payType and trialPeriod each keep the raw text as id, with a name resolved
                    // by its own GlobalView lookup.
                    joborder1.payType = new joborder_function { id = TDataRowView1["payType"].ToString(), name = GlobalView.GetpayTypeMC(TDataRowView1["payType"].ToString()) };
                    joborder1.trialPeriod = new joborder_function { id = TDataRowView1["trialPeriod"].ToString(), name = GlobalView.GettrialPeriodMC(TDataRowView1["trialPeriod"].ToString()) };

                    // guaranteePeriod takes the raw trialPeriod text, the same value used as
                    // trialPeriod.id above.
                    joborder1.guaranteePeriod = TDataRowView1["trialPeriod"].ToString();

                    // citybm holds the raw F2 text, alongside the looked-up city id set earlier.
                    joborder1.citybm = TDataRowView1["F2"].ToString();
                    // F2BMList is selected through isnull, so the DBNull branch is not taken here
                    // and an absent list arrives as "".
                    if (!System.Convert.IsDBNull(TDataRowView1["F2BMList"]) && TDataRowView1["F2BMList"] != null)
                    {
                        string citymc1 = TDataRowView1["F2BMList"].ToString().Trim();
                        // One trailing comma is removed after trimming. "A,B," becomes "A,B",
                        // "A,," becomes "A,", and an empty string is left alone, which keeps
                        // Substring from running on length 0.
                        if (citymc1.Trim() != "" && citymc1.Substring(citymc1.Length - 1, 1).Trim() == ",")
                        {
                            citymc1 = citymc1.Substring(0, citymc1.Length - 1);
                        }
                        joborder1.citymc = citymc1;
                    }

                    // listcnt, SPFlag and address are the last fields mapped. SPFlag was selected
                    // with a default of 1, so spflag is 1 when the column is null.
                    joborder1.listcnt = int.Parse(TDataRowView1["listcnt"].ToString());
                    joborder1.spflag = int.Parse(TDataRowView1["SPFlag"].ToString());
                    joborder1.address = TDataRowView1["address"].ToString();
                }
                catch (System.Exception es)
                {
                }
            }
            // The view is recorded only when the caller is not -99, or the demo flag is "1", or
            // GlobalDorneRenZhaoPin is 0. It runs even when no row was found for PID, so a view can
            // be logged for a job order that returned empty.
            if (UserID != -99 || GlobalView.GetDemoSystemFlagParam() == "1" || GlobalView.GlobalDorneRenZhaoPin==0)
            {
                // Deleting before inserting keeps a single ZPSS1_Pro row per ProjectID and A0188
                // pair, carrying the latest ClickTime.
                SqlString = "delete from ZPSS1_Pro where ProjectID=" + PID.ToString() + " and A0188=" + UserID.ToString();
                SqlString = SqlString + " insert into ZPSS1_Pro (ProjectID,A0188,ClickTime) values (" + PID.ToString() + "," + UserID.ToString() + ",getdate())";
                // KeyProjectClick gets a new row on every qualifying call, so it builds up a
                // history, while ZPSS1_Pro keeps only the latest view.
                SqlString = SqlString + " insert into KeyProjectClick (PID,A0188,ClickTime) values (" + PID.ToString() + "," + UserID.ToString() + ",getdate())";
                // All three statements are sent as one batch in a single ExecuteNonQuery call.
                TDataAccess1.ExecuteNonQuery(SqlString);
            }
            
            // The entity is returned whether or not a row was found or mapping completed.
            return joborder1;
        }
        #endregion

        #region 服务.客户端博可接口 - 查询对象 A.项目情况说明（自己的查看）

        /// <summary>
        /// 项目基本信息 - 获取项目信息
        /// </summary>
        public static joborder_joborder GetProjectInfoByIDBySelf(int PID, int UserID)
        {
            // The BySelf variant has no logging step, so this access object is used only for the
            // select.
            LsDataAccess.TDataAccess TDataAccess1 = new LsDataAccess.TDataAccess();

            string SqlString = "";

            // The column list matches the Simple query except that SPFlag, PEditTime and address
            // are not selected, and the mapping below does not read them.
            SqlString = "select isnull(AttentionedList,'') AttentionedList,isnull(OpenNet,0) OpenNet,isnull(TCCnt,0) TCCnt,isnull(PResponse,'') PResponse,isnull(share,0) share,isnull(RecommendSP,0) RecommendSP,isnull(Rate,0) Rate,isnull(RateType,0) RateType,isnull(RateMoney,0) RateMoney,isnull(priorityagent,0) priorityagent,isnull(F3,'0') F3,isnull(F1,'0') F1,PEnd,PMoney,ID,PCustomer,PName,isnull(PNumber,0) PNumber,isnull(PBegin,getdate()) PBegin,PStatus,PCreater,PCreateTime,isnull(POrder,0) POrder,A0204,Status1,isnull(CCCnt,0) CCCnt,isnull(CVCnt,0) CVCnt,isnull(IV1Cnt,0) IV1Cnt,isnull(ReCnt,0) ReCnt,isnull(IV3Cnt,0) IV3Cnt,isnull(LYCnt,0) LYCnt,isnull(AnnexCount,0) AnnexCount,Tags,LastUpdateDate,isnull(PCManagerID,0) PCManagerID,isnull(PCManager,'') PCManager,isnull(F2,'') F2,isnull(F2BMList,'') F2BMList,isnull(RemarkCnt,0) RemarkCnt,isnull(todocnt,0) todocnt,isnull(FT1,'') FT1,isnull(FT2,'') FT2,isnull(FT3,'') FT3,isnull(FT4,'') FT4,isnull(FT5,'') FT5,isnull(HLYPID,0) HLYPID,isnull(salaryFrom,0) salaryFrom,isnull(salaryEnd,0) salaryEnd,isnull(basicsalaryFrom,0) basicsalaryFrom,isnull(basicsalaryEnd,0) basicsalaryEnd,isnull(bestBG,0) bestBG,isnull(education,'') education,isnull(A0205,'1') A0205,isnull(F4,'0') F4,isnull(annualSalaryFrom,0) annualSalaryFrom,isnull(annualSalaryEnd,0) annualSalaryEnd,isnull(nationality,'') nationality,isnull(PCManagerID,0) PCManagerID,isnull(PCManager,'') PCManager,isnull(MatchCnt,0) MatchCnt,isnull(huntReason,0) huntReason,isnull(payType,'') payType,isnull(trialPeriod,'') trialPeriod,isnull(PayCnt,0) PayCnt,isnull(onlyI,0) onlyI,isnull(addOrReplaceI,0) addOrReplaceI,isnull(secretI,0) secretI,isnull(FT6,'') FT6,isnull(FT7,'') FT7,COpenTime,isnull(listcnt,0) listcnt from KeyProject where ID=" + PID.ToString();
            // As in the Simple variant, only the first table's default view is iterated.
            DataView TDataView1 = TDataAccess1.ExecuteWithQuery(SqlString).Tables[0].DefaultView;


            // With no matching row, the returned entity keeps every default, and isattentioned is
            // never set.
            joborder_joborder joborder1 = new joborder_joborder();
            foreach (DataRowView TDataRowView1 in TDataView1)
            {
                // As in the Simple variant, an exception stops the mapping and leaves the later
                // fields at their defaults.
                try
                {
                    // AnnexCount goes through Core.ObjectExtend.TryInt rather than int.Parse,
                    // unlike the other counts here.
                    joborder1.attachment_count = Core.ObjectExtend.TryInt(TDataRowView1["AnnexCount"]);
                    // livedays is the whole number of days from PBegin to now. TimeSpan.Days
                    // truncates, so 10 days and 5 hours gives 10. A null PBegin defaults to the
                    // server time and gives about 0. The value is round-tripped through text, so
                    // it depends on Convert.ToDateTime parsing the current culture's date format.
                    joborder1.livedays = int.Parse((System.DateTime.Now - System.Convert.ToDateTime((TDataRowView1["PBegin"].ToString()))).Days.ToString());
                    joborder1.id = int.Parse(TDataRowView1["ID"].ToString());
                    // currentCount is taken from CVCnt.
                    joborder1.currentCount = int.Parse(TDataRowView1["CVCnt"].ToString());
                    joborder1.city = new joborder_city{ id = GlobalView.GetGlobalCityBM(TDataRowView1["F2"].ToString()), name = TDataRowView1["F2"].ToString() };
                    if (TDataRowView1["PCManagerID"].ToString() != "0")
                    {
                        BaseUser BaseUser1 = new BaseUser();
                        BaseUser1.id = int.Parse(TDataRowView1["PCManagerID"].ToString());
                        BaseUser1.chineseName = TDataRowView1["PCManager"].ToString();
                        // Here the manager's email is always looked up, with no check of the
                        // display parameter used in the Simple variant.
                        BaseUser1.email = GlobalCompany.GetKeyConnectEmail(TDataRowView1["PCManagerID"].ToString());
                        joborder1.contact = BaseUser1;

                    }
                    // PStatus codes 0, 3 and 5 map to Live, 8 to Successful, 9 to Pending, 7 to
                    // Failed, 93 to NewPHLY, 97 to NoGetPHLY and 6 to Cancel. Any other text,
                    // including empty, also maps to Live.
                    switch (TDataRowView1["PStatus"].ToString())
                    {
                        case "0":
                        case "3":
                        case "5":
                            //进行
                            joborder1.jobStatus = "Live";
                            break;
                        case "8":
                            //成功
                            joborder1.jobStatus = "Successful";
                            break;
                        case "9":
                            //暂停
                            joborder1.jobStatus = "Pending";
                            break;
                        case "7":
                            //失败
                            joborder1.jobStatus = "Failed";
                            break;
                        case "93":
                            //寻访
                            joborder1.jobStatus = "NewPHLY";
                            break;
                        case "97":
                            //无猎寻
                            joborder1.jobStatus = "NoGetPHLY";
                            break;
                        case "6":
                            joborder1.jobStatus = "Cancel";
                            break;
                        default:
                            joborder1.jobStatus = "Live";
                            break;

                    }
                    // POrder defaults to 0 through isnull. Empty, 0, 1, 2 and any unlisted code
                    // give Low with one star, 3 gives Medium with three stars, and 4 or 5 give
                    // High with five stars. The position of the default label does not affect
                    // matching.
                    switch (TDataRowView1["POrder"].ToString())
                    {
                        case "":
                        case "0":
                        default:
                            //低
                            joborder1.priority = "Low priority";
                            joborder1.priorityText = "★";
                            break;
                        case "1":
                        case "2":
                            //低
                            joborder1.priority = "Low priority";
                            joborder1.priorityText = "★";
                            break;
                        case "4":
                        case "5":
                            //高
                            joborder1.priority = "High priority";
                            joborder1.priorityText = "★★★★★";
                            break;
                        case "3":
                            //中
                            joborder1.priority = "Medium priority";
                            joborder1.priorityText = "★★★";
                            break;
                    }
                    joborder1.targetcompany_count = int.Parse(TDataRowView1["TCCnt"].ToString());
                    // A0204 gets the same DBNull and empty check and the same raw-id mapping as in
                    // the Simple variant.
                    if (!System.Convert.IsDBNull(TDataRowView1["A0204"]) && TDataRowView1["A0204"] != null && TDataRowView1["A0204"].ToString() != "")
                    {
                        joborder_function joborder_function1 = new joborder_function();
                        if (TDataRowView1["A0204"].ToString().Trim() != "")
                        {
                            if (TDataRowView1["A0204"].ToString().Length > 8)
                            {
                                joborder_function1.id = TDataRowView1["A0204"].ToString();
                            }
                            else
                            {
                                joborder_function1.id = TDataRowView1["A0204"].ToString();
                            }
                        }
                        else
                        {
                            joborder_function1.id = TDataRowView1["A0204"].ToString();
                        }
                        joborder_function1.name = GlobalView.GetGlobalFunctionMC(TDataRowView1["A0204"].ToString());
                        joborder1.function = joborder_function1;
                    }

                    // LastUpdateDate and PCreateTime are copied with ToString, so their format
                    // follows the current culture, and a DBNull LastUpdateDate becomes "".
                    joborder1.lastUpdate = TDataRowView1["LastUpdateDate"].ToString();
                    joborder1.dateAdded = TDataRowView1["PCreateTime"].ToString();
                    // The team members are loaded by GetProjectGroup using this row's ID.
                    joborder1.users = GetProjectGroup(int.Parse(TDataRowView1["ID"].ToString()));
                    joborder1.jobTitle = TDataRowView1["PName"].ToString();
                    joborder1.note_count = int.Parse(TDataRowView1["RemarkCnt"].ToString());
                    // The creator's display name is found by setting RowFilter on the view
                    // returned by GlobalView.GetGlobalA01, matching A0188 to PCreater.
                    DataView temp_dv = GlobalView.GetGlobalA01();
                    joborder_addedBy joborder_addedBy1 = new joborder_addedBy();
                    // PCreater is not isnull-wrapped. A null value gives "", int.Parse throws, and
                    // the catch ends the mapping from this point.
                    joborder_addedBy1.id = int.Parse(TDataRowView1["PCreater"].ToString());
                    temp_dv.RowFilter = "A0188=" + TDataRowView1["PCreater"].ToString();
                    // When no row matches, addedBy keeps its id but both names stay unset. When a
                    // row matches, both the Chinese and English names are filled from A0101.
                    if (temp_dv.Count > 0)
                    {
                        joborder_addedBy1.chineseName = temp_dv[0]["A0101"].ToString();
                        joborder_addedBy1.englishName = temp_dv[0]["A0101"].ToString();
                    }
                    joborder1.addedBy = joborder_addedBy1;
                    // totalCount uses the same IsNum check and fallback of 1 as the Simple
                    // variant.
                    if (TWebShareData.IsNum(TDataRowView1["PNumber"].ToString()))
                    {
                        joborder1.totalCount = int.Parse(TDataRowView1["PNumber"].ToString());
                    }
                    else
                    {
                        joborder1.totalCount = 1;
                    }
                    joborder1.tags = GlobalCandidate.GetTagsList(TDataRowView1["Tags"].ToString());
                    joborder1.todo_count = int.Parse(TDataRowView1["todocnt"].ToString());
                    joborder1.PayCnt = int.Parse(TDataRowView1["PayCnt"].ToString());

                    joborder1.lastUpdateDate = TDataRowView1["LastUpdateDate"].ToString();
                    // The client is loaded by a separate call with the PCustomer id. A null
                    // PCustomer makes int.Parse throw and ends the mapping.
                    joborder1.client = GetCustomerInfoByIDOpen(int.Parse(TDataRowView1["PCustomer"].ToString()));
                    // ReCnt, IV3Cnt and LYCnt feed cvsent_count, clientinterview_count and
                    // offersign_count.
                    joborder1.cvsent_count = int.Parse(TDataRowView1["ReCnt"].ToString());
                    joborder1.clientinterview_count = int.Parse(TDataRowView1["IV3Cnt"].ToString());
                    joborder1.offersign_count = int.Parse(TDataRowView1["LYCnt"].ToString());
                    if (!System.Convert.IsDBNull(TDataRowView1["PMoney"]) && TDataRowView1["PMoney"] != null)
                    {
                        joborder1.projectSalary = TDataRowView1["PMoney"].ToString();
                    }
                    joborder1.PResponse = TDataRowView1["PResponse"].ToString();

                    // PBegin is isnull-wrapped in the select, so this check always passes and
                    // startDate is formatted as yyyy-MM-dd.
                    if (!System.Convert.IsDBNull(TDataRowView1["PBegin"]) && TDataRowView1["PBegin"] != null)
                    {
                        joborder1.startDate = System.Convert.ToDateTime(TDataRowView1["PBegin"].ToString()).ToString("yyyy-MM-dd");
                    }
                    if (!System.Convert.IsDBNull(TDataRowView1["PEnd"]) && TDataRowView1["PEnd"] != null)
                    {
                        // The full placeholder forms are replaced before the bare time suffixes,
                        // so the placeholder becomes empty instead of leaving its date part
                        // behind. Real values drop a midnight time and keep only the date. Any
                        // other time of day is kept in full.
                        joborder1.endDate = TDataRowView1["PEnd"].ToString().Replace("1900-1-1 0:00:00", "").Replace("1900-1-1 00:00:00", "").Replace(" 00:00:00", "").Replace(" 0:00:00", "");
                    }
                    // FT1 to FT5 are copied into the value of ext1 to ext5. They are
                    // isnull-wrapped, so they are "" when the columns are null.
                    joborder1.ext1.value = TDataRowView1["FT1"].ToString();
                    joborder1.ext2.value = TDataRowView1["FT2"].ToString();
                    joborder1.ext3.value = TDataRowView1["FT3"].ToString();
                    joborder1.ext4.value = TDataRowView1["FT4"].ToString();
                    joborder1.ext5.value = TDataRowView1["FT5"].ToString();



                    // As in the Simple variant, 0 means not given, and the basicSalary lookups
                    // rely on the case-insensitive column name match.
                    if (TDataRowView1["salaryFrom"].ToString() != "0")
                    {
                        joborder1.salaryFrom = int.Parse(TDataRowView1["salaryFrom"].ToString());
                    }
                    if (TDataRowView1["salaryEnd"].ToString() != "0")
                    {
                        joborder1.salaryEnd = int.Parse(TDataRowView1["salaryEnd"].ToString());
                    }
                    if (TDataRowView1["basicSalaryFrom"].ToString() != "0")
                    {
                        joborder1.basicSalaryFrom = int.Parse(TDataRowView1["basicSalaryFrom"].ToString());
                    }
                    if (TDataRowView1["basicSalaryEnd"].ToString() != "0")
                    {
                        joborder1.basicSalaryEnd = int.Parse(TDataRowView1["basicSalaryEnd"].ToString());
                    }
                    joborder1.bestBG = new joborder_function { id = TDataRowView1["bestBG"].ToString(), name = GlobalView.GetbestBGMC(TDataRowView1["bestBG"].ToString()) };
                    joborder1.industry = new joborder_function { id = TDataRowView1["F1"].ToString(), name = GlobalView.GetGlobalIndustryIntMC(TDataRowView1["F1"].ToString()) };
                    joborder1.education = new SelsaRio.Entity.Option { code = GlobalView.GetEducationEnglish(TDataRowView1["education"].ToString()), zh_CN = GlobalView.GetEducationChineseMoreField(TDataRowView1["education"].ToString()) };
                    // Here englishlevel is always created, and its code is "0" when F3 is null.
                    joborder1.englishlevel = new SelsaRio.Entity.Option { code = TDataRowView1["F3"].ToString() };
                    joborder1.annualSalaryFrom = int.Parse(TDataRowView1["annualSalaryFrom"].ToString());
                    joborder1.annualSalaryEnd = int.Parse(TDataRowView1["annualSalaryEnd"].ToString());
                    joborder1.nationality = new SelsaRio.Entity.Option { code = TDataRowView1["nationality"].ToString() };

                    // The gender mapping matches the Simple variant: 1 male, 2 female, 3
                    // unrestricted, and any other value leaves genderText empty.
                    joborder1.genderText = "";
                    if (TWebShareData.IsNum(TDataRowView1["F4"].ToString()) && TWebShareData.IsNum(TDataRowView1["F4"].ToString()))
                    {
                        joborder1.gender = int.Parse(TDataRowView1["F4"].ToString());
                        if (joborder1.gender == 1)
                        {
                            joborder1.genderText = "男";
                        }
                        else if (joborder1.gender == 2)
                        {
                            joborder1.genderText = "女";
                        }
                        else if (joborder1.gender == 3)
                        {
                            joborder1.genderText = "不限";
                        }
                    }

                    // onlyI 1 means exclusive and 2 means non-exclusive. Any other value,
                    // including the default 0, leaves onlyText unset.
                    joborder1.only = int.Parse(TDataRowView1["onlyI"].ToString());
                    if (joborder1.only == 1)
                    {
                        joborder1.onlyText = "独家";
                    }
                    else if (joborder1.only == 2)
                    {
                        joborder1.onlyText = "非独家";
                    }

                    // addOrReplaceI 1 means new and 2 means replacement. Other values leave the
                    // text unset.
                    joborder1.addOrReplace = int.Parse(TDataRowView1["addOrReplaceI"].ToString());
                    if (joborder1.addOrReplace == 1)
                    {
                        joborder1.addOrReplaceText = "新增";
                    }
                    else if (joborder1.addOrReplace == 2)
                    {
                        joborder1.addOrReplaceText = "替代";
                    }

                    // secretI 1 means proceeding normally and 2 means proceeding confidentially.
                    // Other values leave the text unset.
                    joborder1.secret = int.Parse(TDataRowView1["secretI"].ToString());
                    if (joborder1.secret == 1)
                    {
                        joborder1.secretText = "正常进行";
                    }
                    else if (joborder1.secret == 2)
                    {
                        joborder1.secretText = "保密进行";
                    }
                    joborder1.ext6.value = TDataRowView1["FT6"].ToString();
                    joborder1.ext7.value = TDataRowView1["FT7"].ToString();
                    // COpenTime is not isnull-wrapped, so openTime is set only for a real value
                    // and is formatted as yyyy-MM-dd.
                    if (!System.Convert.IsDBNull(TDataRowView1["COpenTime"]) && TDataRowView1["COpenTime"] != null)
                    {
                        joborder1.openTime = System.Convert.ToDateTime(TDataRowView1["COpenTime"].ToString()).ToString("yyyy-MM-dd");
                    }
                    if (TDataRowView1["HLYPID"].ToString() != "0")
                    {
                        joborder1.isPlatform = true;
                    }
                    // The priorityagent labels follow the same 1 to 4 mapping as the Simple
                    // variant, with "无" for any other value.
                    joborder1.priorityagent = int.Parse(TDataRowView1["priorityagent"].ToString());
                    if (joborder1.priorityagent == 1)
                    {
                        joborder1.priorityagentText = "24小时";

                    }
                    else if (joborder1.priorityagent == 2)
                    {
                        joborder1.priorityagentText = "48小时";
                    }
                    else if (joborder1.priorityagent == 3)
                    {
                        joborder1.priorityagentText = "独家代理";
                    }
                    else if (joborder1.priorityagent == 4)
                    {
                        joborder1.priorityagentText = "无优先代理";
                    }
                    else
                    {
                        joborder1.priorityagentText = "无";
                    }
                    joborder1.match_candidate_count = int.Parse(TDataRowView1["MatchCnt"].ToString());

                    joborder1.feeType = int.Parse(TDataRowView1["RateType"].ToString());
                    joborder1.staticMoney = int.Parse(TDataRowView1["RateMoney"].ToString());
                    joborder1.staticRate = int.Parse(TDataRowView1["Rate"].ToString());
                    // Only RecommendSP "2" sets neekPMCheck. The isnull default 0 and every other
                    // value clear it.
                    if (TDataRowView1["RecommendSP"].ToString() == "2")
                    {
                        joborder1.neekPMCheck = true;
                    }
                    else
                    {
                        joborder1.neekPMCheck = false;
                    }
                    joborder1.huntReason = int.Parse(TDataRowView1["huntReason"].ToString());
                    // huntReasonText starts as "新增" and is switched to "替补" only for code 2, so 0,
                    // 1 and any other value read as new.
                    joborder1.huntReasonText = "新增";
                    if (joborder1.huntReason == 2)
                    {
                        joborder1.huntReasonText = "替补";
                    }
                    joborder1.payType = new joborder_function { id = TDataRowView1["payType"].ToString(), name = GlobalView.GetpayTypeMC(TDataRowView1["payType"].ToString()) };
                    joborder1.trialPeriod = new joborder_function { id = TDataRowView1["trialPeriod"].ToString(), name = GlobalView.GettrialPeriodMC(TDataRowView1["trialPeriod"].ToString()) };

                    joborder1.guaranteePeriod = TDataRowView1["trialPeriod"].ToString();
                    // share is parsed as an integer, while OpenNet is kept as text in opennet.
                    joborder1.share = int.Parse(TDataRowView1["share"].ToString());
                    joborder1.opennet = TDataRowView1["OpenNet"].ToString();

                    joborder1.citybm = TDataRowView1["F2"].ToString();
                    // Unlike the Simple variant, F2BMList is copied as stored, trailing comma
                    // included.
                    joborder1.citymc = TDataRowView1["F2BMList"].ToString();
                    // isattentioned is reset to 0 for each row, so only the membership test below
                    // can set it.
                    joborder1.isattentioned = 0;

                    // AttentionedList is read as user ids, each followed by ";". The caller is
                    // marked as following the job when its id appears as a whole entry in the
                    // list.
                    if ((";" + TDataRowView1["AttentionedList"].ToString()).IndexOf(";" + UserID.ToString() + ";") >= 0)
                    {
                        // For example, with AttentionedList "12;34;" the search text is ";12;34;".
                        // UserID 34 finds ";34;" and sets 1, while UserID 3 looks for ";3;" and
                        // stays 0.
                        joborder1.isattentioned = 1;
                    }
                    // listcnt is isnull-wrapped and parsed last, so it is set only when every
                    // earlier step succeeded.
                    joborder1.listcnt = int.Parse(TDataRowView1["listcnt"].ToString());
                }
                catch (System.Exception es)
                {
                }
            }

            // The entity is returned as filled, even when no row matched or a step threw part way
            // through.
            return joborder1;
        }
        #endregion

        #endregion
    }
}
