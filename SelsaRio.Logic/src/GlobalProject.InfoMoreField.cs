/*
 * Reads one KeyProject row by its ID and maps it into a joborder_joborder, turning stored codes
 * into display text through GlobalView lookups and pulling in related data through
 * GlobalCompany.GetKeyConnectEmail, GetProjectGroup, GetCustomerInfoByID and
 * GlobalCandidate.GetTagsList. Both methods run the same query and the same mapping; they differ
 * only in the education code, which the second passes through GlobalView.GetEducationEnglish.
 * UserID is used only for the follow flag. Each row is mapped inside its own try block, so a
 * failing parse stops that row part way and the partly filled object is still returned; with no
 * matching row the result is a fresh, unfilled object.
 */
using System;
using System.Linq;
using System.Data;
using LsDataAccess;
using SelsaRio.Core;
using SelsaRio.Entity.Basic;
using SelsaRio.Entity;

namespace SelsaRio.Logic
{
    partial class GlobalProject
    {
        /// <summary>
        /// 根据职位ID获取职位信息
        /// </summary>
        public static joborder_joborder GetProjectInfoByIDMoreField(int PID, int UserID)
        {
            // A new data access object is created for each call; nothing is kept between calls.
            TDataAccess da = new TDataAccess();
            string strSql = "";
            // The isnull wrappers give each nullable column a default, such as 0 for counts and ''
            // for text, so the int.Parse calls below see "0" instead of empty text. Columns
            // without a wrapper, such as PEnd, PMoney, PStatus, PCreater, PCustomer, A0204, Tags
            // and COpenTime, can still arrive as DBNull. PID is an int, so the text added to the
            // WHERE clause holds only an optional minus sign and digits.
            strSql = "select isnull(AttentionedList,'') AttentionedList,isnull(OpenNet,0) OpenNet,isnull(TCCnt,0) TCCnt,isnull(PResponse,'') PResponse,isnull(share,0) share,isnull(RecommendSP,0) RecommendSP,isnull(Rate,0) Rate,isnull(RateType,0) RateType,isnull(RateMoney,0) RateMoney,isnull(priorityagent,0) priorityagent,isnull(F3,'0') F3,isnull(F1,'0') F1,PEnd,PMoney,ID,PCustomer,PName,isnull(PNumber,0) PNumber,isnull(PBegin,getdate()) PBegin,PStatus,PCreater,PCreateTime,isnull(POrder,0) POrder,A0204,Status1,isnull(CCCnt,0) CCCnt,isnull(CVCnt,0) CVCnt,isnull(IV1Cnt,0) IV1Cnt,isnull(ReCnt,0) ReCnt,isnull(IV3Cnt,0) IV3Cnt,isnull(LYCnt,0) LYCnt,isnull(AnnexCount,0) AnnexCount,Tags,LastUpdateDate,isnull(PCManagerID,0) PCManagerID,isnull(PCManager,'') PCManager,isnull(F2,'') F2,isnull(F2BMList,'') F2BMList,isnull(RemarkCnt,0) RemarkCnt,isnull(todocnt,0) todocnt,isnull(FT1,'') FT1,isnull(FT2,'') FT2,isnull(FT3,'') FT3,isnull(FT4,'') FT4,isnull(FT5,'') FT5,isnull(HLYPID,0) HLYPID,isnull(salaryFrom,0) salaryFrom,isnull(salaryEnd,0) salaryEnd,isnull(basicsalaryFrom,0) basicsalaryFrom,isnull(basicsalaryEnd,0) basicsalaryEnd,isnull(bestBG,0) bestBG,isnull(education,'') education,isnull(A0205,'1') A0205,isnull(F4,'0') F4,isnull(annualSalaryFrom,0) annualSalaryFrom,isnull(annualSalaryEnd,0) annualSalaryEnd,isnull(nationality,'') nationality,isnull(PCManagerID,0) PCManagerID,isnull(PCManager,'') PCManager,isnull(MatchCnt,0) MatchCnt,isnull(huntReason,0) huntReason,isnull(payType,'') payType,isnull(trialPeriod,'') trialPeriod,isnull(PayCnt,0) PayCnt,isnull(onlyI,0) onlyI,isnull(addOrReplaceI,0) addOrReplaceI,isnull(secretI,0) secretI,isnull(FT6,'') FT6,isnull(FT7,'') FT7,COpenTime,isnull(MoreF1,'') MoreF1,isnull(MoreF2,'') MoreF2,isnull(MoreF3,'') MoreF3,isnull(MoreF4,'') MoreF4,isnull(MoreF5,'') MoreF5,isnull(MoreF6,'') MoreF6,isnull(MoreF7,'') MoreF7,isnull(MoreF8,'') MoreF8,isnull(MoreF9,'') MoreF9,isnull(MoreF10,'') MoreF10,isnull(MoreF11,'') MoreF11,isnull(MoreF12,'') MoreF12,isnull(MoreF13,'') MoreF13,isnull(MoreF14,'') MoreF14,isnull(MoreF15,'') MoreF15 from KeyProject where ID=" + PID.ToString();
            // Only the first result table is read; its default view is walked row by row below.
            DataView dv = da.ExecuteWithQuery(strSql).Tables[0].DefaultView;

            // The object is created before the loop so it is returned even when the query finds no
            // row or a row fails. If more than one row matched, each later row would write over
            // the fields of this same object.
            joborder_joborder info = new joborder_joborder();
            foreach (DataRowView drv in dv)
            {
                // The whole row mapping sits in one try, so the first exception skips every
                // assignment after it. Fields set before the failing line keep their values.
                try
                {
                    info.attachment_count = drv["AnnexCount"].TryInt();//附件数量
                    // Whole days since PBegin, truncated toward zero: a start 10 days and 5 hours
                    // ago gives 10. The query swaps a null PBegin for the server's current time,
                    // so a missing start gives 0, and a start in the future gives 0 or a negative
                    // count.
                    info.livedays = int.Parse((DateTime.Now - Convert.ToDateTime(drv["PBegin"].ToString())).Days.ToString());//职位生存周期
                    info.id = int.Parse(drv["ID"].ToString());//职位ID
                    // currentCount is taken from CVCnt, which the query defaults to 0.
                    info.currentCount = int.Parse(drv["CVCnt"].ToString());//当前状态下的职位被关联人选的数量   
                    // The city id comes from GlobalView.GetGlobalCityBM applied to the F2 text,
                    // while the name is that F2 text unchanged. F2 is defaulted to '' in the
                    // query.
                    info.city = new joborder_city() { id = GlobalView.GetGlobalCityBM(drv["F2"].ToString()), name = drv["F2"].ToString() };//职位所属城市
                    // PCManagerID is defaulted to 0 by the query, so "0" stands for no contact
                    // person and contact is then left unset.
                    if (drv["PCManagerID"].ToString() != "0")
                    {
                        BaseUser user = new BaseUser();
                        user.id = int.Parse(drv["PCManagerID"].ToString());//联系人员
                        user.chineseName = drv["PCManager"].ToString();//联系人员姓名
                        // GlobalCompany.GetKeyConnectEmail takes the contact's ID as text, not as
                        // the parsed int.
                        user.email = GlobalCompany.GetKeyConnectEmail(drv["PCManagerID"].ToString());
                        info.contact = user;
                    }
                    // PStatus has no isnull wrapper; a null value becomes empty text and falls to
                    // the default. Codes 0, 3, 5 and any code not listed all give "Live"; for
                    // example 8 gives "Successful" and 93 gives "NewPHLY".
                    switch (drv["PStatus"].ToString())
                    {
                        case "0": info.jobStatus = "Live"; break;
                        case "8": info.jobStatus = "Successful"; break;
                        case "3": info.jobStatus = "Live"; break;
                        case "9": info.jobStatus = "Pending"; break;
                        case "7": info.jobStatus = "Failed"; break;
                        case "93": info.jobStatus = "NewPHLY"; break;
                        case "97": info.jobStatus = "NoGetPHLY"; break;
                        case "6": info.jobStatus = "Cancel"; break;
                        case "5": info.jobStatus = "Live"; break;
                        default: info.jobStatus = "Live"; break;
                    }
                    // Codes 1 and 2 give low priority with one star, 3 gives medium with three, 4
                    // and 5 give high with five. The query's default 0 and any other value give
                    // low priority with one star.
                    switch (drv["POrder"].ToString())
                    {
                        case "2": info.priority = "Low priority"; info.priorityText = "★"; break;
                        case "1": info.priority = "Low priority"; info.priorityText = "★"; break;
                        case "5": info.priority = "High priority"; info.priorityText = "★★★★★"; break;
                        case "3": info.priority = "Medium priority"; info.priorityText = "★★★"; break;
                        case "4": info.priority = "High priority"; info.priorityText = "★★★★★"; break;
                        default: info.priority = "Low priority"; info.priorityText = "★"; break;
                    }
                    info.targetcompany_count = int.Parse(drv["TCCnt"].ToString());//当前职位被关联的目标公司数量
                    // The function block runs only for a non-null, non-empty A0204. In each inner
                    // branch the id is the stored A0204 text as it stands, and the name is looked
                    // up with GlobalView.GetGlobalFunctionMC.
                    if (!Convert.IsDBNull(drv["A0204"]) && drv["A0204"] != null && drv["A0204"].ToString() != "")
                    {
                        joborder_function function = new joborder_function();
                        if (drv["A0204"].ToString().Trim() != "")
                        {
                            if (drv["A0204"].ToString().Length > 8)
                            {
                                function.id = drv["A0204"].ToString();
                            }
                            else
                            {
                                function.id = drv["A0204"].ToString();
                            }
                        }
                        else
                        {
                            function.id = drv["A0204"].ToString();
                        }
                        function.name = GlobalView.GetGlobalFunctionMC(drv["A0204"].ToString());
                        info.function = function;
                    }
                    // LastUpdateDate and PCreateTime are copied as the text of their ToString
                    // form, not reformatted; the same LastUpdateDate text is copied again into
                    // lastUpdateDate further down.
                    info.lastUpdate = drv["LastUpdateDate"].ToString();//职位最近更新时间      
                    info.dateAdded = drv["PCreateTime"].ToString();//职位发布时间
                    // The ID is read back from the row, not from PID, before GetProjectGroup is
                    // called.
                    info.users = GetProjectGroup(int.Parse(drv["ID"].ToString()));//当前职位的协助人和授权顾问用户组信息
                    info.jobTitle = drv["PName"].ToString();//职位名称 
                    info.note_count = int.Parse(drv["RemarkCnt"].ToString());//职位notes备注数量
                    //添加人            
                    DataView dvUser = GlobalView.GetGlobalA01();
                    joborder_addedBy addedby = new joborder_addedBy();
                    // PCreater has no isnull wrapper, so a null creator becomes empty text,
                    // int.Parse throws here, and the rest of the row is skipped.
                    addedby.id = int.Parse(drv["PCreater"].ToString());//添加人ID
                    dvUser.RowFilter = "A0188=" + drv["PCreater"].ToString();
                    // When no user row matches, addedBy still carries the creator ID but its names
                    // stay unset. When one matches, the same A0101 value fills both the Chinese
                    // and the English name.
                    if (dvUser.Count > 0)
                    {
                        addedby.chineseName = dvUser[0]["A0101"].ToString();//添加人名称
                        addedby.englishName = dvUser[0]["A0101"].ToString();//添加人名称
                    }
                    info.addedBy = addedby;
                    // PNumber is defaulted to 0 by the query. When TWebShareData.IsNum accepts the
                    // text it is parsed, so "3" gives 3; any other text gives a total of 1.
                    if (TWebShareData.IsNum(drv["PNumber"].ToString()))
                    {
                        info.totalCount = int.Parse(drv["PNumber"].ToString());
                    }
                    else
                    {
                        info.totalCount = 1;
                    }
                    info.tags = GlobalCandidate.GetTagsList(drv["Tags"].ToString());//职位标签列表
                    info.todo_count = int.Parse(drv["todocnt"].ToString());//职位提醒数量
                    info.PayCnt = int.Parse(drv["PayCnt"].ToString());//支付明细数量
                    info.lastUpdateDate = drv["LastUpdateDate"].ToString();//职位最新操作时间
                    // PCustomer has no isnull wrapper, so a null customer makes int.Parse throw
                    // and ends the mapping for this row.
                    info.client = GetCustomerInfoByID(int.Parse(drv["PCustomer"].ToString()));//当前职位所属的客户公司
                    info.cvsent_count = int.Parse(drv["ReCnt"].ToString());//当前职位简历推荐数量
                    info.clientinterview_count = int.Parse(drv["IV3Cnt"].ToString());//当前职位客户面试数量
                    info.offersign_count = int.Parse(drv["LYCnt"].ToString());//当前职位合约签订数量
                    // PMoney is copied as text only when it is not DBNull; otherwise projectSalary
                    // keeps the value the object was created with.
                    if (!Convert.IsDBNull(drv["PMoney"]) && drv["PMoney"] != null)
                    {
                        info.projectSalary = drv["PMoney"].ToString();
                    }
                    info.PResponse = drv["PResponse"].ToString();//职责或要求
                    // The query never returns PBegin as null, so this branch runs for every row
                    // that gets this far. A start that was missing shows as today's date in
                    // yyyy-MM-dd form.
                    if (!Convert.IsDBNull(drv["PBegin"]) && drv["PBegin"] != null)
                    {
                        info.startDate = Convert.ToDateTime(drv["PBegin"].ToString()).ToString("yyyy-MM-dd");
                    }
                    if (!Convert.IsDBNull(drv["PEnd"]) && drv["PEnd"] != null)
                    {
                        // PEnd is copied as the text of its ToString form. The two Replace calls
                        // remove the text of 1900-1-1 midnight, SQL Server's base datetime, when
                        // it is printed in either form, so such a stored value yields an empty
                        // endDate; dates printed any other way pass through unchanged.
                        info.endDate = drv["PEnd"].ToString().Replace("1900-1-1 0:00:00", "").Replace("1900-1-1 00:00:00", "");
                    }
                    // The FT1 to FT5 texts, defaulted to '' by the query, go into the value of the
                    // ext1 to ext5 objects already held by info.
                    info.ext1.value = drv["FT1"].ToString();
                    info.ext2.value = drv["FT2"].ToString();
                    info.ext3.value = drv["FT3"].ToString();
                    info.ext4.value = drv["FT4"].ToString();
                    info.ext5.value = drv["FT5"].ToString();
                    // A salary bound is parsed only when its text is not "0", so a zero or
                    // defaulted bound leaves the field as it was. Text that int.Parse cannot read
                    // throws and ends the row.
                    if (drv["salaryFrom"].ToString() != "0")
                    {
                        info.salaryFrom = int.Parse(drv["salaryFrom"].ToString());
                    }
                    if (drv["salaryEnd"].ToString() != "0")
                    {
                        info.salaryEnd = int.Parse(drv["salaryEnd"].ToString());
                    }
                    // The row is indexed as basicSalaryFrom while the query names the column
                    // basicsalaryFrom; DataTable column lookup falls back to a case-insensitive
                    // match, so the column is still found.
                    if (drv["basicSalaryFrom"].ToString() != "0")
                    {
                        info.basicSalaryFrom = int.Parse(drv["basicSalaryFrom"].ToString());
                    }
                    if (drv["basicSalaryEnd"].ToString() != "0")
                    {
                        info.basicSalaryEnd = int.Parse(drv["basicSalaryEnd"].ToString());
                    }
                    // bestBG and industry (F1) keep the stored code as id and take the display
                    // name from their GlobalView lookups; the query defaults both to 0 when null.
                    info.bestBG = new joborder_function() { id = drv["bestBG"].ToString(), name = GlobalView.GetbestBGMC(drv["bestBG"].ToString()) };
                    info.industry = new joborder_function() { id = drv["F1"].ToString(), name = GlobalView.GetGlobalIndustryIntMC(drv["F1"].ToString()) };
                    // Here the education code is the stored value as it is, with the Chinese text
                    // from GlobalView.GetEducationChineseMoreField.
                    info.education = new Option() { code = drv["education"].ToString(), zh_CN = GlobalView.GetEducationChineseMoreField(drv["education"].ToString()) };
                    // English level (F3) and nationality carry only a code; no display text is
                    // looked up for them.
                    info.englishlevel = new Option() { code = drv["F3"].ToString(), };
                    // Unlike the salary ranges above, the annual salary bounds are parsed and
                    // assigned even when they are 0.
                    info.annualSalaryFrom = int.Parse(drv["annualSalaryFrom"].ToString());
                    info.annualSalaryEnd = int.Parse(drv["annualSalaryEnd"].ToString());
                    info.nationality = new Option() { code = drv["nationality"].ToString(), };
                    info.genderText = "";
                    // Gender comes from F4, which the query defaults to '0'. Values 1, 2 and 3
                    // give 男, 女 and 不限; any other number is still stored in gender but leaves
                    // genderText empty.
                    if (TWebShareData.IsNum(drv["F4"].ToString()) && TWebShareData.IsNum(drv["F4"].ToString()))
                    {
                        info.gender = int.Parse(drv["F4"].ToString());
                        if (info.gender == 1)
                        {
                            info.genderText = "男";
                        }
                        else if (info.gender == 2)
                        {
                            info.genderText = "女";
                        }
                        else if (info.gender == 3)
                        {
                            info.genderText = "不限";
                        }
                    }
                    // onlyI, addOrReplaceI and secretI each map 1 and 2 to a label. For 0, the
                    // query's default, or any other value the number is stored and its text field
                    // is left unassigned.
                    info.only = int.Parse(drv["onlyI"].ToString());
                    if (info.only == 1)
                    {
                        info.onlyText = "独家";
                    }
                    else if (info.only == 2)
                    {
                        info.onlyText = "非独家";
                    }
                    info.addOrReplace = int.Parse(drv["addOrReplaceI"].ToString());
                    if (info.addOrReplace == 1)
                    {
                        info.addOrReplaceText = "新增";
                    }
                    else if (info.addOrReplace == 2)
                    {
                        info.addOrReplaceText = "替代";
                    }
                    info.secret = int.Parse(drv["secretI"].ToString());
                    if (info.secret == 1)
                    {
                        info.secretText = "正常进行";
                    }
                    else if (info.secret == 2)
                    {
                        info.secretText = "保密进行";
                    }
                    info.ext6.value = drv["FT6"].ToString();
                    info.ext7.value = drv["FT7"].ToString();

                    // COpenTime has no isnull wrapper, so openTime is set only for a non-null
                    // value and is formatted as yyyy-MM-dd.
                    if (!Convert.IsDBNull(drv["COpenTime"]) && drv["COpenTime"] != null)
                    {
                        info.openTime = Convert.ToDateTime(drv["COpenTime"].ToString()).ToString("yyyy-MM-dd");
                    }
                    // Any HLYPID other than the query's default 0 marks the job as a platform job;
                    // with 0, isPlatform is left unassigned.
                    if (drv["HLYPID"].ToString() != "0")
                    {
                        info.isPlatform = true;
                    }
                    // Codes 1 to 4 each have their own label; 0, the query default, and any other
                    // code all give "无".
                    info.priorityagent = int.Parse(drv["priorityagent"].ToString());
                    if (info.priorityagent == 1)
                    {
                        info.priorityagentText = "24小时";
                    }
                    else if (info.priorityagent == 2)
                    {
                        info.priorityagentText = "48小时";
                    }
                    else if (info.priorityagent == 3)
                    {
                        info.priorityagentText = "独家代理";
                    }
                    else if (info.priorityagent == 4)
                    {
                        info.priorityagentText = "无优先代理";
                    }
                    else
                    {
                        info.priorityagentText = "无";
                    }
                    info.match_candidate_count = int.Parse(drv["MatchCnt"].ToString());

                    // RateType, RateMoney and Rate are all defaulted to 0 by the query and parsed
                    // as whole numbers, so a value with a fractional part throws and ends the row.
                    info.feeType = int.Parse(drv["RateType"].ToString());
                    info.staticMoney = int.Parse(drv["RateMoney"].ToString());
                    info.staticRate = int.Parse(drv["Rate"].ToString());
                    // Only RecommendSP equal to "2" sets the PM check flag; every other value,
                    // including the default 0, clears it.
                    if (drv["RecommendSP"].ToString() == "2")
                    {
                        info.neekPMCheck = true;
                    }
                    else
                    {
                        info.neekPMCheck = false;
                    }
                    // The text starts as 新增 and only huntReason 2 changes it to 替补, so the default
                    // 0 and any other value read as 新增.
                    info.huntReason = int.Parse(drv["huntReason"].ToString());
                    info.huntReasonText = "新增";
                    if (info.huntReason == 2)
                    {
                        info.huntReasonText = "替补";
                    }
                    info.payType = new joborder_function() { id = drv["payType"].ToString(), name = GlobalView.GetpayTypeMC(drv["payType"].ToString()) };
                    // trialPeriod fills both the trialPeriod object, with its name from
                    // GlobalView.GettrialPeriodMC, and the raw guaranteePeriod text.
                    info.trialPeriod = new joborder_function() { id = drv["trialPeriod"].ToString(), name = GlobalView.GettrialPeriodMC(drv["trialPeriod"].ToString()) };
                    info.guaranteePeriod = drv["trialPeriod"].ToString();
                    info.share = int.Parse(drv["share"].ToString());
                    // OpenNet is kept as text, not parsed; the city code F2 and the code list
                    // F2BMList are copied alongside the city object built above.
                    info.opennet = drv["OpenNet"].ToString();
                    info.citybm = drv["F2"].ToString();
                    info.citymc = drv["F2BMList"].ToString();
                    info.isattentioned = 0;
                    // The ';'-separated list is split and checked for an entry that equals the ID
                    // exactly, so user 5 does not match "15", and a last entry without a trailing
                    // ';' is still found.
                    if (drv["AttentionedList"].ToString().Split(';').Contains(UserID.ToString()))
                    {
                        info.isattentioned = 1;
                    }
                    // MoreF1 to MoreF15 are copied as text; the query turns nulls into empty
                    // strings.
                    info.moref1 = drv["MoreF1"].ToString();
                    info.moref2 = drv["MoreF2"].ToString();
                    info.moref3 = drv["MoreF3"].ToString();
                    info.moref4 = drv["MoreF4"].ToString();
                    info.moref5 = drv["MoreF5"].ToString();
                    info.moref6 = drv["MoreF6"].ToString();
                    info.moref7 = drv["MoreF7"].ToString();
                    info.moref8 = drv["MoreF8"].ToString();
                    info.moref9 = drv["MoreF9"].ToString();
                    info.moref10 = drv["MoreF10"].ToString();
                    info.moref11 = drv["MoreF11"].ToString();
                    info.moref12 = drv["MoreF12"].ToString();
                    info.moref13 = drv["MoreF13"].ToString();
                    info.moref14 = drv["MoreF14"].ToString();
                    info.moref15 = drv["MoreF15"].ToString();
                }
                catch (Exception)
                {
                    // Skipping to the next row keeps the fields already set for this one; with a
                    // single matching row the method then returns a partly filled object.
                    continue;
                }
            }
            // Returns the filled object, or a newly created one with no fields set when the ID
            // matched no row.
            return info;
        }

        /// <summary>
        /// 根据职位ID获取职位信息
        /// </summary>
        public static joborder_joborder GetProjectInfoByIDMoreFieldOpen(int PID, int UserID)
        {
            // The query, the per-row try block and the mapping below match
            // GetProjectInfoByIDMoreField; the education code further down is the only difference.
            TDataAccess da = new TDataAccess();
            string strSql = "";
            strSql = "select isnull(AttentionedList,'') AttentionedList,isnull(OpenNet,0) OpenNet,isnull(TCCnt,0) TCCnt,isnull(PResponse,'') PResponse,isnull(share,0) share,isnull(RecommendSP,0) RecommendSP,isnull(Rate,0) Rate,isnull(RateType,0) RateType,isnull(RateMoney,0) RateMoney,isnull(priorityagent,0) priorityagent,isnull(F3,'0') F3,isnull(F1,'0') F1,PEnd,PMoney,ID,PCustomer,PName,isnull(PNumber,0) PNumber,isnull(PBegin,getdate()) PBegin,PStatus,PCreater,PCreateTime,isnull(POrder,0) POrder,A0204,Status1,isnull(CCCnt,0) CCCnt,isnull(CVCnt,0) CVCnt,isnull(IV1Cnt,0) IV1Cnt,isnull(ReCnt,0) ReCnt,isnull(IV3Cnt,0) IV3Cnt,isnull(LYCnt,0) LYCnt,isnull(AnnexCount,0) AnnexCount,Tags,LastUpdateDate,isnull(PCManagerID,0) PCManagerID,isnull(PCManager,'') PCManager,isnull(F2,'') F2,isnull(F2BMList,'') F2BMList,isnull(RemarkCnt,0) RemarkCnt,isnull(todocnt,0) todocnt,isnull(FT1,'') FT1,isnull(FT2,'') FT2,isnull(FT3,'') FT3,isnull(FT4,'') FT4,isnull(FT5,'') FT5,isnull(HLYPID,0) HLYPID,isnull(salaryFrom,0) salaryFrom,isnull(salaryEnd,0) salaryEnd,isnull(basicsalaryFrom,0) basicsalaryFrom,isnull(basicsalaryEnd,0) basicsalaryEnd,isnull(bestBG,0) bestBG,isnull(education,'') education,isnull(A0205,'1') A0205,isnull(F4,'0') F4,isnull(annualSalaryFrom,0) annualSalaryFrom,isnull(annualSalaryEnd,0) annualSalaryEnd,isnull(nationality,'') nationality,isnull(PCManagerID,0) PCManagerID,isnull(PCManager,'') PCManager,isnull(MatchCnt,0) MatchCnt,isnull(huntReason,0) huntReason,isnull(payType,'') payType,isnull(trialPeriod,'') trialPeriod,isnull(PayCnt,0) PayCnt,isnull(onlyI,0) onlyI,isnull(addOrReplaceI,0) addOrReplaceI,isnull(secretI,0) secretI,isnull(FT6,'') FT6,isnull(FT7,'') FT7,COpenTime,isnull(MoreF1,'') MoreF1,isnull(MoreF2,'') MoreF2,isnull(MoreF3,'') MoreF3,isnull(MoreF4,'') MoreF4,isnull(MoreF5,'') MoreF5,isnull(MoreF6,'') MoreF6,isnull(MoreF7,'') MoreF7,isnull(MoreF8,'') MoreF8,isnull(MoreF9,'') MoreF9,isnull(MoreF10,'') MoreF10,isnull(MoreF11,'') MoreF11,isnull(MoreF12,'') MoreF12,isnull(MoreF13,'') MoreF13,isnull(MoreF14,'') MoreF14,isnull(MoreF15,'') MoreF15 from KeyProject where ID=" + PID.ToString();
            DataView dv = da.ExecuteWithQuery(strSql).Tables[0].DefaultView;

            // As in the first method, the object exists before the loop so it is returned even
            // with no matching row.
            joborder_joborder info = new joborder_joborder();
            foreach (DataRowView drv in dv)
            {
                try
                {
                    info.attachment_count = drv["AnnexCount"].TryInt();//附件数量
                    // Same whole-day count as in the first method: a start 3 days and 20 hours ago
                    // gives 3, and a null start, replaced by the current time in the query, gives
                    // 0.
                    info.livedays = int.Parse((DateTime.Now - Convert.ToDateTime(drv["PBegin"].ToString())).Days.ToString());//职位生存周期
                    info.id = int.Parse(drv["ID"].ToString());//职位ID
                    info.currentCount = int.Parse(drv["CVCnt"].ToString());//当前状态下的职位被关联人选的数量   
                    info.city = new joborder_city() { id = GlobalView.GetGlobalCityBM(drv["F2"].ToString()), name = drv["F2"].ToString() };//职位所属城市
                    // "0" is the query's default for a missing contact, in which case contact
                    // stays unset.
                    if (drv["PCManagerID"].ToString() != "0")
                    {
                        BaseUser user = new BaseUser();
                        user.id = int.Parse(drv["PCManagerID"].ToString());//联系人员
                        user.chineseName = drv["PCManager"].ToString();//联系人员姓名
                        user.email = GlobalCompany.GetKeyConnectEmail(drv["PCManagerID"].ToString());
                        info.contact = user;
                    }
                    // Codes 0, 3, 5, unlisted codes and a null status, read as empty text, all map
                    // to "Live".
                    switch (drv["PStatus"].ToString())
                    {
                        case "0": info.jobStatus = "Live"; break;
                        case "8": info.jobStatus = "Successful"; break;
                        case "3": info.jobStatus = "Live"; break;
                        case "9": info.jobStatus = "Pending"; break;
                        case "7": info.jobStatus = "Failed"; break;
                        case "93": info.jobStatus = "NewPHLY"; break;
                        case "97": info.jobStatus = "NoGetPHLY"; break;
                        case "6": info.jobStatus = "Cancel"; break;
                        case "5": info.jobStatus = "Live"; break;
                        default: info.jobStatus = "Live"; break;
                    }
                    // 1, 2 and any unlisted code give one star, 3 gives three, 4 and 5 give five.
                    switch (drv["POrder"].ToString())
                    {
                        case "2": info.priority = "Low priority"; info.priorityText = "★"; break;
                        case "1": info.priority = "Low priority"; info.priorityText = "★"; break;
                        case "5": info.priority = "High priority"; info.priorityText = "★★★★★"; break;
                        case "3": info.priority = "Medium priority"; info.priorityText = "★★★"; break;
                        case "4": info.priority = "High priority"; info.priorityText = "★★★★★"; break;
                        default: info.priority = "Low priority"; info.priorityText = "★"; break;
                    }
                    info.targetcompany_count = int.Parse(drv["TCCnt"].ToString());//当前职位被关联的目标公司数量
                    // The function id is the stored A0204 text in every branch, and the name comes
                    // from GlobalView.GetGlobalFunctionMC.
                    if (!Convert.IsDBNull(drv["A0204"]) && drv["A0204"] != null && drv["A0204"].ToString() != "")
                    {
                        joborder_function function = new joborder_function();
                        if (drv["A0204"].ToString().Trim() != "")
                        {
                            if (drv["A0204"].ToString().Length > 8)
                            {
                                function.id = drv["A0204"].ToString();
                            }
                            else
                            {
                                function.id = drv["A0204"].ToString();
                            }
                        }
                        else
                        {
                            function.id = drv["A0204"].ToString();
                        }
                        function.name = GlobalView.GetGlobalFunctionMC(drv["A0204"].ToString());
                        info.function = function;
                    }
                    info.lastUpdate = drv["LastUpdateDate"].ToString();//职位最近更新时间      
                    info.dateAdded = drv["PCreateTime"].ToString();//职位发布时间
                    info.users = GetProjectGroup(int.Parse(drv["ID"].ToString()));//当前职位的协助人和授权顾问用户组信息
                    info.jobTitle = drv["PName"].ToString();//职位名称 
                    info.note_count = int.Parse(drv["RemarkCnt"].ToString());//职位notes备注数量
                    //添加人            
                    DataView dvUser = GlobalView.GetGlobalA01();
                    joborder_addedBy addedby = new joborder_addedBy();
                    // A null creator becomes empty text and int.Parse throws, skipping the rest of
                    // the row.
                    addedby.id = int.Parse(drv["PCreater"].ToString());//添加人ID
                    dvUser.RowFilter = "A0188=" + drv["PCreater"].ToString();
                    if (dvUser.Count > 0)
                    {
                        addedby.chineseName = dvUser[0]["A0101"].ToString();//添加人名称
                        addedby.englishName = dvUser[0]["A0101"].ToString();//添加人名称
                    }
                    info.addedBy = addedby;
                    // A PNumber that TWebShareData.IsNum rejects gives a total of 1.
                    if (TWebShareData.IsNum(drv["PNumber"].ToString()))
                    {
                        info.totalCount = int.Parse(drv["PNumber"].ToString());
                    }
                    else
                    {
                        info.totalCount = 1;
                    }
                    info.tags = GlobalCandidate.GetTagsList(drv["Tags"].ToString());//职位标签列表
                    info.todo_count = int.Parse(drv["todocnt"].ToString());//职位提醒数量
                    info.PayCnt = int.Parse(drv["PayCnt"].ToString());//支付明细数量
                    info.lastUpdateDate = drv["LastUpdateDate"].ToString();//职位最新操作时间
                    // A null PCustomer makes int.Parse throw and ends this row's mapping.
                    info.client = GetCustomerInfoByID(int.Parse(drv["PCustomer"].ToString()));//当前职位所属的客户公司
                    info.cvsent_count = int.Parse(drv["ReCnt"].ToString());//当前职位简历推荐数量
                    info.clientinterview_count = int.Parse(drv["IV3Cnt"].ToString());//当前职位客户面试数量
                    info.offersign_count = int.Parse(drv["LYCnt"].ToString());//当前职位合约签订数量
                    if (!Convert.IsDBNull(drv["PMoney"]) && drv["PMoney"] != null)
                    {
                        info.projectSalary = drv["PMoney"].ToString();
                    }
                    info.PResponse = drv["PResponse"].ToString();//职责或要求
                    if (!Convert.IsDBNull(drv["PBegin"]) && drv["PBegin"] != null)
                    {
                        info.startDate = Convert.ToDateTime(drv["PBegin"].ToString()).ToString("yyyy-MM-dd");
                    }
                    if (!Convert.IsDBNull(drv["PEnd"]) && drv["PEnd"] != null)
                    {
                        // Removes the printed 1900-1-1 midnight date in either form, so that
                        // stored value yields an empty endDate.
                        info.endDate = drv["PEnd"].ToString().Replace("1900-1-1 0:00:00", "").Replace("1900-1-1 00:00:00", "");
                    }
                    info.ext1.value = drv["FT1"].ToString();
                    info.ext2.value = drv["FT2"].ToString();
                    info.ext3.value = drv["FT3"].ToString();
                    info.ext4.value = drv["FT4"].ToString();
                    info.ext5.value = drv["FT5"].ToString();
                    // Zero salary bounds are skipped, leaving those fields as they were when the
                    // object was made.
                    if (drv["salaryFrom"].ToString() != "0")
                    {
                        info.salaryFrom = int.Parse(drv["salaryFrom"].ToString());
                    }
                    if (drv["salaryEnd"].ToString() != "0")
                    {
                        info.salaryEnd = int.Parse(drv["salaryEnd"].ToString());
                    }
                    if (drv["basicSalaryFrom"].ToString() != "0")
                    {
                        info.basicSalaryFrom = int.Parse(drv["basicSalaryFrom"].ToString());
                    }
                    if (drv["basicSalaryEnd"].ToString() != "0")
                    {
                        info.basicSalaryEnd = int.Parse(drv["basicSalaryEnd"].ToString());
                    }
                    info.bestBG = new joborder_function() { id = drv["bestBG"].ToString(), name = GlobalView.GetbestBGMC(drv["bestBG"].ToString()) };
                    info.industry = new joborder_function() { id = drv["F1"].ToString(), name = GlobalView.GetGlobalIndustryIntMC(drv["F1"].ToString()) };
                    // Unlike the first method, the education code is passed through
                    // GlobalView.GetEducationEnglish, while zh_CN uses the same Chinese lookup as
                    // before.
                    info.education = new Option() { code = GlobalView.GetEducationEnglish(drv["education"].ToString()), zh_CN = GlobalView.GetEducationChineseMoreField(drv["education"].ToString()) };
                    info.englishlevel = new Option() { code = drv["F3"].ToString(), };
                    info.annualSalaryFrom = int.Parse(drv["annualSalaryFrom"].ToString());
                    info.annualSalaryEnd = int.Parse(drv["annualSalaryEnd"].ToString());
                    info.nationality = new Option() { code = drv["nationality"].ToString(), };
                    info.genderText = "";
                    // Gender values 1, 2 and 3 get a label; other numbers leave genderText empty.
                    if (TWebShareData.IsNum(drv["F4"].ToString()) && TWebShareData.IsNum(drv["F4"].ToString()))
                    {
                        info.gender = int.Parse(drv["F4"].ToString());
                        if (info.gender == 1)
                        {
                            info.genderText = "男";
                        }
                        else if (info.gender == 2)
                        {
                            info.genderText = "女";
                        }
                        else if (info.gender == 3)
                        {
                            info.genderText = "不限";
                        }
                    }
                    // For onlyI, addOrReplaceI and secretI, only 1 and 2 get a label; other values
                    // leave the text unassigned.
                    info.only = int.Parse(drv["onlyI"].ToString());
                    if (info.only == 1)
                    {
                        info.onlyText = "独家";
                    }
                    else if (info.only == 2)
                    {
                        info.onlyText = "非独家";
                    }
                    info.addOrReplace = int.Parse(drv["addOrReplaceI"].ToString());
                    if (info.addOrReplace == 1)
                    {
                        info.addOrReplaceText = "新增";
                    }
                    else if (info.addOrReplace == 2)
                    {
                        info.addOrReplaceText = "替代";
                    }
                    info.secret = int.Parse(drv["secretI"].ToString());
                    if (info.secret == 1)
                    {
                        info.secretText = "正常进行";
                    }
                    else if (info.secret == 2)
                    {
                        info.secretText = "保密进行";
                    }
                    info.ext6.value = drv["FT6"].ToString();
                    info.ext7.value = drv["FT7"].ToString();

                    // openTime is set only when COpenTime is not null.
                    if (!Convert.IsDBNull(drv["COpenTime"]) && drv["COpenTime"] != null)
                    {
                        info.openTime = Convert.ToDateTime(drv["COpenTime"].ToString()).ToString("yyyy-MM-dd");
                    }
                    if (drv["HLYPID"].ToString() != "0")
                    {
                        info.isPlatform = true;
                    }
                    // Codes 1 to 4 get their own labels; all other codes, including the default 0,
                    // give "无".
                    info.priorityagent = int.Parse(drv["priorityagent"].ToString());
                    if (info.priorityagent == 1)
                    {
                        info.priorityagentText = "24小时";
                    }
                    else if (info.priorityagent == 2)
                    {
                        info.priorityagentText = "48小时";
                    }
                    else if (info.priorityagent == 3)
                    {
                        info.priorityagentText = "独家代理";
                    }
                    else if (info.priorityagent == 4)
                    {
                        info.priorityagentText = "无优先代理";
                    }
                    else
                    {
                        info.priorityagentText = "无";
                    }
                    info.match_candidate_count = int.Parse(drv["MatchCnt"].ToString());

                    // The fee values are parsed as whole numbers; text int.Parse cannot read ends
                    // the row.
                    info.feeType = int.Parse(drv["RateType"].ToString());
                    info.staticMoney = int.Parse(drv["RateMoney"].ToString());
                    info.staticRate = int.Parse(drv["Rate"].ToString());
                    if (drv["RecommendSP"].ToString() == "2")
                    {
                        info.neekPMCheck = true;
                    }
                    else
                    {
                        info.neekPMCheck = false;
                    }
                    // Only huntReason 2 gives 替补; every other value keeps 新增.
                    info.huntReason = int.Parse(drv["huntReason"].ToString());
                    info.huntReasonText = "新增";
                    if (info.huntReason == 2)
                    {
                        info.huntReasonText = "替补";
                    }
                    info.payType = new joborder_function() { id = drv["payType"].ToString(), name = GlobalView.GetpayTypeMC(drv["payType"].ToString()) };
                    info.trialPeriod = new joborder_function() { id = drv["trialPeriod"].ToString(), name = GlobalView.GettrialPeriodMC(drv["trialPeriod"].ToString()) };
                    // trialPeriod feeds both the looked-up trialPeriod object and the raw
                    // guaranteePeriod text.
                    info.guaranteePeriod = drv["trialPeriod"].ToString();
                    info.share = int.Parse(drv["share"].ToString());
                    info.opennet = drv["OpenNet"].ToString();
                    info.citybm = drv["F2"].ToString();
                    info.citymc = drv["F2BMList"].ToString();
                    info.isattentioned = 0;
                    // The list is split on ';' and must hold an entry equal to the ID, so 5 does
                    // not match "15". A last entry with no trailing ';' is also found.
                    if (drv["AttentionedList"].ToString().Split(';').Contains(UserID.ToString()))
                    {
                        info.isattentioned = 1;
                    }

                    // The fifteen MoreF texts are copied as they are, '' when null.
                    info.moref1 = drv["MoreF1"].ToString();
                    info.moref2 = drv["MoreF2"].ToString();
                    info.moref3 = drv["MoreF3"].ToString();
                    info.moref4 = drv["MoreF4"].ToString();
                    info.moref5 = drv["MoreF5"].ToString();
                    info.moref6 = drv["MoreF6"].ToString();
                    info.moref7 = drv["MoreF7"].ToString();
                    info.moref8 = drv["MoreF8"].ToString();
                    info.moref9 = drv["MoreF9"].ToString();
                    info.moref10 = drv["MoreF10"].ToString();
                    info.moref11 = drv["MoreF11"].ToString();
                    info.moref12 = drv["MoreF12"].ToString();
                    info.moref13 = drv["MoreF13"].ToString();
                    info.moref14 = drv["MoreF14"].ToString();
                    info.moref15 = drv["MoreF15"].ToString();
                }
                catch (Exception)
                {
                    // As in the first method, a failure keeps earlier fields and skips to the next
                    // row.
                    continue;
                }
            }
            // The result is the same shape as the first method's, apart from the education code.
            return info;
        }
    }
}
