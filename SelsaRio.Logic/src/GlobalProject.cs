/*
 * Turns one row of a project query into a joborder_joborder object, in four variants that differ
 * in which columns they read and which lookups they call, and keeps a project's MapCnt value in
 * step with the projects copied from it. Each converter parses the ID before its try block, so a
 * bad ID reaches the caller. It then fills fields one by one inside a single try block, so a
 * missing column or a value that fails to parse stops the filling where it happens, and the object
 * is returned with only the earlier fields set. The optional dvSC view is refiltered on every
 * call, and the filter stays on it. UpdateMapCnt pushes a recount from a project to its copies
 * through BM_DEPTProjectAllCopy, and GetProjectMannpginCopyPID follows the same table the other
 * way, from a copy back to its source.
 */
using System;
using System.Data;
using LsDataAccess;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using SelsaRio.Entity;
using SelsaRio.Entity.Basic;
using System.Web.UI.HtmlControls;
using SelsaRio.Core;
namespace SelsaRio.Logic
{
    partial class GlobalProject
    {
        #region  

        /// <summary>
        /// 通过项目表的一行，得到projectinfo
        /// </summary>
        public static joborder_joborder GetProjectInfoByDataRowView(DataRowView drv,int UserID,DataView dvSC,int iCusStatusShowFlag,bool blPGListShow)
        {
            TDataAccess dal = new TDataAccess();
            // The id is parsed outside the try block, so a row whose ID is DBNull or not numeric
            // throws to the caller. Every later failure is caught instead, and the object comes
            // back filled only up to the failing step.
            joborder_joborder joborder = new joborder_joborder() { id = int.Parse(drv["ID"].ToString()) };
            try
            {
                if (dvSC != null)
                {
                    // dvSC holds folder links for many projects, and this filter narrows it to the
                    // current project. The filter is still on the caller's view after return, so
                    // each call replaces the previous call's filter. A null dvSC skips the loop
                    // and leaves folders as the object was created.
                    dvSC.RowFilter = "ProjectID=" + drv["ID"].ToString();

                    foreach (DataRowView item in dvSC)
                    {
                        // FolderID values that are empty or only whitespace are skipped, and the
                        // rest are added untrimmed.
                        if (item["FolderID"].ToString().Trim() != "")
                        {
                            joborder.folders.Add(item["FolderID"].ToString());
                        }
                    }

                }
                //判断是否有附件
                joborder.attachment_count = drv["AnnexCount"].TryInt();

                //redmine#6269 岗位库-> 匹配的人才条数 
                joborder.match_candidate_count = int.Parse(drv["MatchCnt"].ToString());


                // The DBNull test has to come first: DBNull.ToString() gives an empty string, and
                // Convert.ToDateTime would reject it with an exception that ends the whole fill.
                // When PBegin is DBNull, startDate keeps its default.
                if (!Convert.IsDBNull(drv["PBegin"]) && drv["PBegin"] != null)
                {
                    // The value is parsed from its string form using the current culture and
                    // written back as yyyy-MM-dd, which drops any time of day.
                    joborder.startDate = Convert.ToDateTime(drv["PBegin"].ToString()).ToString("yyyy-MM-dd");
                }
                //id
                joborder.id = int.Parse(drv["ID"].ToString());

                //projectCandidateList
                joborder.currentCount = int.Parse(drv["CVCnt"].ToString());

                //工作地点
                joborder.city = new joborder_city() { id = GlobalView.GetGlobalCityBM(drv["F2"].ToString()), name = drv["F2"].ToString() };

                //优先级

                switch (drv["POrder"].ToString())
                {
                    // POrder is compared as text. 5 or 4 gives High, 3 gives Medium, and
                    // everything else falls to Low, including 1, 2, a padded value such as " 4",
                    // or the empty string produced by DBNull.
                    case "5":
                    case "4":
                        joborder.priority = "High priority";
                        break;
                    case "3":
                        joborder.priority = "Medium priority";
                        break;
                    default:
                        joborder.priority = "Low priority";
                        break;
                }
               
                // A manager ID of "0" attaches no contact, and joborder.contact keeps its default.
                // A DBNull manager ID becomes "", which is not "0", so the int.Parse below throws
                // and the fill stops there.
                if (drv["PCManagerID"].ToString() != "0")
                {
                    //项目负责人
                    BaseUser contact = new BaseUser();
                    contact.id = int.Parse(drv["PCManagerID"].ToString());
                    contact.chineseName = drv["PCManager"].ToString();
                    joborder.contact = contact;
                }
                
                //jobstatus
                switch (drv["PStatus"].ToString())
                {
                    // Status codes are matched as text. 0, 3, 5 and every code not listed,
                    // including the empty text from DBNull, all map to Live, so Live alone does
                    // not show which code was stored.
                    case "0":
                    case "3":
                    case "5":
                        joborder.jobStatus = "Live";
                        break;
                    case "8":
                        joborder.jobStatus = "Successful";
                        break;
                    case "9":
                        joborder.jobStatus = "Pending";
                        break;
                    case "7":
                        joborder.jobStatus = "Failed";
                        break;
                    case "93":
                        joborder.jobStatus = "NewPHLY";
                        break;
                    case "97":
                        joborder.jobStatus = "NoGetPHLY";
                        break;
                    case "6":
                        joborder.jobStatus = "Cancel";
                        break;

                    default:
                        joborder.jobStatus = "Live";
                        break;
                }

                // The function block runs only for a value that is not DBNull and not empty. When
                // it is skipped, joborder.function keeps its default.
                if (!Convert.IsDBNull(drv["A0204"]) && drv["A0204"] != null && drv["A0204"].ToString() != "")
                {
                    //行业
                    joborder_function function = new joborder_function();
                    // Text made only of whitespace passes the outer test but fails both inner
                    // ones, so function.id stays unset while a name is still looked up for it.
                    if (drv["A0204"].ToString().Trim() != "" && TWebShareData.IsNum(drv["A0204"].ToString()))
                    {
                        // Numeric codes of more than eight characters and shorter ones take the
                        // same step here: the raw text becomes the id.
                        if (drv["A0204"].ToString().Length > 8)
                        {

                            function.id = drv["A0204"].ToString();
                        }
                        else
                        {

                            function.id = drv["A0204"].ToString();
                        }
                    }
                    else if (drv["A0204"].ToString().Trim() != "")
                    {
                        // Text that is not numeric is turned into an id through
                        // GlobalView.GetGlobalIndustryBM.
                        function.id =GlobalView.GetGlobalIndustryBM(drv["A0204"].ToString());
                    }

                    // The name always comes from GetGlobalFunctionMC with the raw column text,
                    // whichever way the id was found.
                    function.name = GlobalView.GetGlobalFunctionMC(drv["A0204"].ToString());
                    joborder.function = function;
                }
                
                

                //lastupdate
                if (!Convert.IsDBNull(drv["LastUpdateDate"]) && drv["LastUpdateDate"] != null)
                {
                    // lastUpdate holds the value formatted by GlobalCandidate.FormatA0117.
                    // lastUpdateDate, set further down, keeps the raw text of the same column. For
                    // DBNull, both end up as empty strings.
                    joborder.lastUpdate = GlobalCandidate.FormatA0117(drv["LastUpdateDate"].ToString());
                }
                else
                {
                    joborder.lastUpdate = "";
                }


                // blPGListShow chooses the team lookup: true calls GetProjectGroup, false calls
                // GetProjectGroupBDAndMain. Both take the project ID parsed again from the row.
                if(blPGListShow)
                {
                    //项目团队成员
                    joborder.users = GetProjectGroup(int.Parse(drv["ID"].ToString()));
                }
                else{
                    //项目团队成员
                    joborder.users = GetProjectGroupBDAndMain(int.Parse(drv["ID"].ToString()));
                }

                //Titile
                joborder.jobTitle = drv["PName"].ToString();

                //Notecount
                joborder.note_count = int.Parse(drv["RemarkCnt"].ToString());

                //AddedBy
                DataView dvA01 = GlobalView.GetGlobalA01();
                joborder_addedBy addedby = new joborder_addedBy();
                // PCreater must be an integer, because it is parsed before the lookup. A DBNull
                // creator ends the fill here and leaves addedBy unset.
                addedby.id = int.Parse(drv["PCreater"].ToString());
                // The creator's name is found by filtering the view returned by
                // GlobalView.GetGlobalA01 on A0188, and that filter stays on the view after
                // return.
                dvA01.RowFilter = "A0188=" + drv["PCreater"].ToString();

                // If no row matches, addedBy carries only the id and its names stay unset. When
                // several rows match, only the first one is read.
                if (dvA01.Count > 0)
                {
                    // chineseName and englishName both take the same A0101 value.
                    addedby.chineseName = dvA01[0]["A0101"].ToString();
                    addedby.englishName = dvA01[0]["A0101"].ToString();
                }
                joborder.addedBy = addedby;


                //TotalCount
                if (!Convert.IsDBNull(drv["PNumber"]) && drv["PNumber"] != null && drv["PNumber"].ToString() != "" && TWebShareData.IsNum(drv["PNumber"].ToString()))
                {
                    // Only a PNumber that is not DBNull, not empty and accepted by
                    // TWebShareData.IsNum is parsed. For example, a stored 3 gives 3.
                    joborder.totalCount = int.Parse(drv["PNumber"].ToString());
                }
                else
                {
                    // A PNumber that is DBNull, empty or not numeric falls back to 1, so
                    // totalCount is never left at its default once this step is reached.
                    joborder.totalCount = 1;
                }




                //项目标签
                joborder.tags = GlobalCandidate.GetTagsList(drv["Tags"].ToString());


                //tododcount
                joborder.todo_count = int.Parse(drv["todocnt"].ToString());

                //lastupdatedate
                joborder.lastUpdateDate = drv["LastUpdateDate"].ToString();

                //client
                if (iCusStatusShowFlag == 1)
                {
                    // An iCusStatusShowFlag of exactly 1 selects GetCustomerInfoByIDSimpleNew. Any
                    // other value, such as 0 or 2, uses GetCustomerInfoByIDSimple.
                    joborder.client = GetCustomerInfoByIDSimpleNew(int.Parse(drv["PCustomer"].ToString()));
                }
                else
                {
                    joborder.client = GetCustomerInfoByIDSimple(int.Parse(drv["PCustomer"].ToString()));
                }

                // cvsent_count is set before the ratio further down because that step tests it to
                // avoid dividing by zero.
                joborder.cvsent_count = int.Parse(drv["ReCnt"].ToString());

                joborder.clientinterview_count = int.Parse(drv["IV3Cnt"].ToString());

                joborder.offersign_count = int.Parse(drv["LYCnt"].ToString());
                // isattentioned starts at 0 and changes to 1 only on a match. The stored list must
                // end each id with ';' for that id to match. With "12;345;" and UserID 345,
                // ";345;" is found in ";12;345;", but UserID 45 is not matched. With "12;345",
                // user 345 would not be found.
                joborder.isattentioned = 0;
                // This looks for the whole user id, bounded by ";", in AttentionedList.
                if ((";" + drv["AttentionedList"].ToString()).IndexOf(";" + UserID.ToString() + ";") >= 0)
                {
                    joborder.isattentioned = 1;
                }

                // IsTop must be numeric. DBNull or empty text throws and leaves every field from
                // dateAdded onward unset.
                joborder.istop = int.Parse(drv["IsTop"].ToString());

                //dateAdd

                if (!Convert.IsDBNull(drv["PCreateTime"]) && drv["PCreateTime"] != null)
                {
                    // dateAdded uses the same DBNull-first test and yyyy-MM-dd output as
                    // startDate.
                    joborder.dateAdded = Convert.ToDateTime(drv["PCreateTime"].ToString()).ToString("yyyy-MM-dd");
                }


                //howdays
                if(!Convert.IsDBNull(drv["howdays"]) && drv["howdays"] != null)
                {
                    // howdays is only checked for DBNull. Empty or non-integer text still reaches
                    // int.Parse, which throws and ends the fill.
                    joborder.howdays = int.Parse(drv["howdays"].ToString());
                }

                //dateEdit

                if (!Convert.IsDBNull(drv["PEditTime"]) && drv["PEditTime"] != null)
                {
                    // dateedit is formatted like dateAdded, and it stays at its default when
                    // PEditTime is DBNull.
                    joborder.dateedit = Convert.ToDateTime(drv["PEditTime"].ToString()).ToString("yyyy-MM-dd");
                }


                //salarycnt
                joborder.salary_count = int.Parse(drv["SalaryCnt"].ToString());


                //projectSalary
                if (!Convert.IsDBNull(drv["PMoney"]) && drv["PMoney"] != null)
                {
                    // PMoney is copied as raw text, with no number parsing or formatting.
                    joborder.projectSalary = drv["PMoney"].ToString();
                }

                joborder.icoflag = 0;
                // A newflag value at or below 168 sets icoflag to 1. For example, 100 or a
                // negative value gives 1, and 169 gives 0. The column is required, because DBNull
                // makes int.Parse throw.
                if (int.Parse(drv["newflag"].ToString()) <= 168)
                {
                    joborder.icoflag = 1;
                }



                // A DBNull address becomes an empty string here instead of throwing.
                joborder.address = drv["address"].ToString();
                //CVPMCount
                joborder.cvpm_count = int.Parse(drv["PMCnt"].ToString());

                //背景
                joborder.background = drv["background"].ToString();

                //最后人才发送日期
                if (!Convert.IsDBNull(drv["ReTime"]) && drv["ReTime"] != null)
                {
                    // lastcvsent is formatted with FormatA0117 like lastUpdate, and it is set to
                    // an empty string when ReTime is DBNull.
                    joborder.lastcvsent = GlobalCandidate.FormatA0117(drv["ReTime"].ToString());
                }
                else
                {
                    joborder.lastcvsent = "";
                }

                string strSentToIV = "";
                if (joborder.cvsent_count != 0)
                {
                    // The counts are parsed again as float so that the division keeps its
                    // fraction. ReCnt is the column already parsed into cvsent_count, so this
                    // branch runs only when it is non-zero.
                    float fA = float.Parse(drv["ReCnt"].ToString());
                    float fB = float.Parse(drv["IV3Cnt"].ToString());

                    // The result is truncated, not rounded. For example, 3 interviews from 8 sent
                    // gives 37.5, shown as "37%". No upper bound is applied, so an IV3Cnt larger
                    // than ReCnt gives more than 100%.
                    float fC = fB / fA * 100;
                    int ic = (int)fC;
                    strSentToIV = ic.ToString() + "%";
                }
                // When nothing was sent, sentiv is the empty string, not "0%".
                joborder.sentiv = strSentToIV;

                // OnboardCnt is the last field set, so it is filled only when every earlier step
                // succeeded.
                joborder.onboard_count = int.Parse(drv["OnboardCnt"].ToString());
            }
            catch (Exception)
            {
            }

            return joborder;
        }

        /// <summary>
        /// Builds the same core fields as GetProjectInfoByDataRowView but with fixed lookups,
        /// GetProjectGroup for the team and GetCustomerInfoByID for the client. In place of the
        /// ratio, address, background and onboarding fields, it adds salary ranges and an education
        /// option.
        /// </summary>
        public static joborder_joborder GetProjectInfoByDataRowViewWX(DataRowView drv, int UserID, DataView dvSC)
        {
            TDataAccess dal = new TDataAccess();
            joborder_joborder joborder = new joborder_joborder() { id = int.Parse(drv["ID"].ToString()) };
            try
            {
                if (dvSC != null)
                {
                    // As in the other converters, this filter stays on the caller's dvSC after
                    // return.
                    dvSC.RowFilter = "ProjectID=" + drv["ID"].ToString();

                    foreach (DataRowView item in dvSC)
                    {
                        if (item["FolderID"].ToString().Trim() != "")
                        {
                            joborder.folders.Add(item["FolderID"].ToString());
                        }
                    }

                }
                //判断是否有附件
                joborder.attachment_count = drv["AnnexCount"].TryInt();

                //redmine#6269 岗位库-> 匹配的人才条数 
                joborder.match_candidate_count = int.Parse(drv["MatchCnt"].ToString());


                // The date handling here matches GetProjectInfoByDataRowView: DBNull leaves
                // startDate unset, and other values are written as yyyy-MM-dd.
                if (!Convert.IsDBNull(drv["PBegin"]) && drv["PBegin"] != null)
                {
                    joborder.startDate = Convert.ToDateTime(drv["PBegin"].ToString()).ToString("yyyy-MM-dd");
                }
                //id
                joborder.id = int.Parse(drv["ID"].ToString());

                //projectCandidateList
                joborder.currentCount = int.Parse(drv["CVCnt"].ToString());

                //工作地点
                joborder.city = new joborder_city() { id = GlobalView.GetGlobalCityBM(drv["F2"].ToString()), name = drv["F2"].ToString() };

                //优先级

                switch (drv["POrder"].ToString())
                {
                    case "5":
                    case "4":
                        joborder.priority = "High priority";
                        break;
                    case "3":
                        joborder.priority = "Medium priority";
                        break;
                    default:
                        joborder.priority = "Low priority";
                        break;
                }
                if (drv["PCManagerID"].ToString() != "0")
                {
                    //项目负责人
                    BaseUser contact = new BaseUser();
                    contact.id = int.Parse(drv["PCManagerID"].ToString());
                    contact.chineseName = drv["PCManager"].ToString();
                    joborder.contact = contact;
                }

                //jobstatus
                switch (drv["PStatus"].ToString())
                {
                    case "0":
                    case "3":
                    case "5":
                        joborder.jobStatus = "Live";
                        break;
                    case "8":
                        joborder.jobStatus = "Successful";
                        break;
                    case "9":
                        joborder.jobStatus = "Pending";
                        break;
                    case "7":
                        joborder.jobStatus = "Failed";
                        break;
                    case "93":
                        joborder.jobStatus = "NewPHLY";
                        break;
                    case "97":
                        joborder.jobStatus = "NoGetPHLY";
                        break;
                    case "6":
                        joborder.jobStatus = "Cancel";
                        break;

                    default:
                        joborder.jobStatus = "Live";
                        break;
                }

                if (!Convert.IsDBNull(drv["A0204"]) && drv["A0204"] != null && drv["A0204"].ToString() != "")
                {
                    //行业
                    joborder_function function = new joborder_function();
                    if (drv["A0204"].ToString().Trim() != "" && TWebShareData.IsNum(drv["A0204"].ToString()))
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
                    else if (drv["A0204"].ToString().Trim() != "")
                    {
                        function.id = GlobalView.GetGlobalIndustryBM(drv["A0204"].ToString());
                    }

                    // Whitespace-only text gets a name but no id, just as in
                    // GetProjectInfoByDataRowView.
                    function.name = GlobalView.GetGlobalFunctionMC(drv["A0204"].ToString());
                    joborder.function = function;
                }



                //lastupdate
                if (!Convert.IsDBNull(drv["LastUpdateDate"]) && drv["LastUpdateDate"] != null)
                {
                    joborder.lastUpdate = GlobalCandidate.FormatA0117(drv["LastUpdateDate"].ToString());
                }
                else
                {
                    joborder.lastUpdate = "";
                }

                //项目团队成员
                joborder.users = GetProjectGroup(int.Parse(drv["ID"].ToString()));


                //Titile
                joborder.jobTitle = drv["PName"].ToString();

                //Notecount
                joborder.note_count = int.Parse(drv["RemarkCnt"].ToString());

                //AddedBy
                DataView dvA01 = GlobalView.GetGlobalA01();
                joborder_addedBy addedby = new joborder_addedBy();
                addedby.id = int.Parse(drv["PCreater"].ToString());
                dvA01.RowFilter = "A0188=" + drv["PCreater"].ToString();

                if (dvA01.Count > 0)
                {
                    addedby.chineseName = dvA01[0]["A0101"].ToString();
                    addedby.englishName = dvA01[0]["A0101"].ToString();
                }
                joborder.addedBy = addedby;


                //TotalCount
                if (!Convert.IsDBNull(drv["PNumber"]) && drv["PNumber"] != null && drv["PNumber"].ToString() != "" && TWebShareData.IsNum(drv["PNumber"].ToString()))
                {
                    joborder.totalCount = int.Parse(drv["PNumber"].ToString());
                }
                else
                {
                    joborder.totalCount = 1;
                }




                //项目标签
                joborder.tags = GlobalCandidate.GetTagsList(drv["Tags"].ToString());


                //tododcount
                joborder.todo_count = int.Parse(drv["todocnt"].ToString());

                //lastupdatedate
                joborder.lastUpdateDate = drv["LastUpdateDate"].ToString();

                //client
                joborder.client = GetCustomerInfoByID(int.Parse(drv["PCustomer"].ToString()));

                joborder.cvsent_count = int.Parse(drv["ReCnt"].ToString());

                joborder.clientinterview_count = int.Parse(drv["IV3Cnt"].ToString());

                joborder.offersign_count = int.Parse(drv["LYCnt"].ToString());
                joborder.isattentioned = 0;
                // This is the same semicolon-bounded search as in GetProjectInfoByDataRowView, so
                // the stored list must end each id with ';'.
                if ((";" + drv["AttentionedList"].ToString()).IndexOf(";" + UserID.ToString() + ";") >= 0)
                {
                    joborder.isattentioned = 1;
                }

                joborder.istop = int.Parse(drv["IsTop"].ToString());

                //dateAdd

                if (!Convert.IsDBNull(drv["PCreateTime"]) && drv["PCreateTime"] != null)
                {
                    joborder.dateAdded = Convert.ToDateTime(drv["PCreateTime"].ToString()).ToString("yyyy-MM-dd");
                }


                //howdays
                if (!Convert.IsDBNull(drv["howdays"]) && drv["howdays"] != null)
                {
                    joborder.howdays = int.Parse(drv["howdays"].ToString());
                }

                //dateEdit

                if (!Convert.IsDBNull(drv["PEditTime"]) && drv["PEditTime"] != null)
                {
                    joborder.dateedit = Convert.ToDateTime(drv["PEditTime"].ToString()).ToString("yyyy-MM-dd");
                }


                //salarycnt
                joborder.salary_count = int.Parse(drv["SalaryCnt"].ToString());


                //projectSalary
                if (!Convert.IsDBNull(drv["PMoney"]) && drv["PMoney"] != null)
                {
                    joborder.projectSalary = drv["PMoney"].ToString();
                }

                joborder.icoflag = 0;
                // A newflag value of 168 or less sets icoflag to 1. The threshold is the same as
                // in GetProjectInfoByDataRowView.
                if (int.Parse(drv["newflag"].ToString()) <= 168)
                {
                    joborder.icoflag = 1;
                }


                // A basic salary bound of "0" leaves the field at its default, and anything else
                // must parse as an int. DBNull gives "", which is not "0", so int.Parse throws and
                // leaves the annual salaries and education unset.
                if (drv["basicSalaryFrom"].ToString() != "0")
                {
                    joborder.basicSalaryFrom = int.Parse(drv["basicSalaryFrom"].ToString());
                }
                if (drv["basicSalaryEnd"].ToString() != "0")
                {
                    joborder.basicSalaryEnd = int.Parse(drv["basicSalaryEnd"].ToString());
                }
                // The annual bounds are parsed with no zero, empty or DBNull test, so a missing
                // value ends the fill before education is set.
                joborder.annualSalaryFrom = int.Parse(drv["annualSalaryFrom"].ToString());
                joborder.annualSalaryEnd = int.Parse(drv["annualSalaryEnd"].ToString());

                // Both parts of the education option come from the same column: code from
                // GetEducationEnglish and zh_CN from GetEducationChineseMoreField.
                joborder.education = new Option() { code = GlobalView.GetEducationEnglish(drv["education"].ToString()), zh_CN = GlobalView.GetEducationChineseMoreField(drv["education"].ToString()) };
            }
            catch (Exception)
            {
            }

            return joborder;
        }


        /// <summary>
        /// 通过项目表的一行，得到projectinfo
        /// </summary>
        public static joborder_joborder GetProjectInfoByDataRowViewMoreField(DataRowView drv, int UserID, DataView dvSC)
        {
            TDataAccess dal = new TDataAccess();
            // This variant keeps the shared fields through the client and the attention flag, then
            // copies the fifteen moref columns. It does not set the later count, date, salary and
            // ratio fields that GetProjectInfoByDataRowView fills.
            joborder_joborder joborder = new joborder_joborder() { id = int.Parse(drv["ID"].ToString()) };
            try
            {
                if (dvSC != null)
                {
                    // The filter is left on dvSC after return, so a caller that reuses the view
                    // sees this project's rows only.
                    dvSC.RowFilter = "ProjectID=" + drv["ID"].ToString();

                    foreach (DataRowView item in dvSC)
                    {
                        if (item["FolderID"].ToString().Trim() != "")
                        {
                            joborder.folders.Add(item["FolderID"].ToString());
                        }
                    }

                }
                //判断是否有附件
                joborder.attachment_count = drv["AnnexCount"].TryInt();

                //redmine#6269 岗位库-> 匹配的人才条数 
                joborder.match_candidate_count = int.Parse(drv["MatchCnt"].ToString());


                if (!Convert.IsDBNull(drv["PBegin"]) && drv["PBegin"] != null)
                {
                    joborder.startDate = Convert.ToDateTime(drv["PBegin"].ToString()).ToString("yyyy-MM-dd");
                }
                //id
                joborder.id = int.Parse(drv["ID"].ToString());

                //projectCandidateList
                joborder.currentCount = int.Parse(drv["CVCnt"].ToString());

                //工作地点
                joborder.city = new joborder_city() { id = GlobalView.GetGlobalCityBM(drv["F2"].ToString()), name = drv["F2"].ToString() };

                //优先级

                switch (drv["POrder"].ToString())
                {
                    case "5":
                    case "4":
                        joborder.priority = "High priority";
                        break;
                    case "3":
                        joborder.priority = "Medium priority";
                        break;
                    default:
                        joborder.priority = "Low priority";
                        break;
                }
                if (drv["PCManagerID"].ToString() != "0")
                {
                    //项目负责人
                    BaseUser contact = new BaseUser();
                    contact.id = int.Parse(drv["PCManagerID"].ToString());
                    contact.chineseName = drv["PCManager"].ToString();
                    joborder.contact = contact;
                }

                //jobstatus
                switch (drv["PStatus"].ToString())
                {
                    case "0":
                    case "3":
                    case "5":
                        joborder.jobStatus = "Live";
                        break;
                    case "8":
                        joborder.jobStatus = "Successful";
                        break;
                    case "9":
                        joborder.jobStatus = "Pending";
                        break;
                    case "7":
                        joborder.jobStatus = "Failed";
                        break;
                    case "93":
                        joborder.jobStatus = "NewPHLY";
                        break;
                    case "97":
                        joborder.jobStatus = "NoGetPHLY";
                        break;
                    case "6":
                        joborder.jobStatus = "Cancel";
                        break;

                    default:
                        joborder.jobStatus = "Live";
                        break;
                }

                if (!Convert.IsDBNull(drv["A0204"]) && drv["A0204"] != null && drv["A0204"].ToString() != "")
                {
                    //行业
                    joborder_function function = new joborder_function();
                    if (drv["A0204"].ToString().Trim() != "" && TWebShareData.IsNum(drv["A0204"].ToString()))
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
                    else if (drv["A0204"].ToString().Trim() != "")
                    {
                        function.id = GlobalView.GetGlobalIndustryBM(drv["A0204"].ToString());
                    }

                    function.name = GlobalView.GetGlobalFunctionMC(drv["A0204"].ToString());
                    joborder.function = function;
                }



                //lastupdate
                if (!Convert.IsDBNull(drv["LastUpdateDate"]) && drv["LastUpdateDate"] != null)
                {
                    joborder.lastUpdate = GlobalCandidate.FormatA0117(drv["LastUpdateDate"].ToString());
                }
                else
                {
                    joborder.lastUpdate = "";
                }

                // dateAdded is the raw text of PCreateTime, not the yyyy-MM-dd form used by the
                // other converters. A DBNull value gives an empty string instead of leaving the
                // field unset.
                joborder.dateAdded = drv["PCreateTime"].ToString();

                //项目团队成员
                joborder.users = GetProjectGroup(int.Parse(drv["ID"].ToString()));


                //Titile
                joborder.jobTitle = drv["PName"].ToString();

                //Notecount
                joborder.note_count = int.Parse(drv["RemarkCnt"].ToString());

                //AddedBy
                DataView dvA01 = GlobalView.GetGlobalA01();
                joborder_addedBy addedby = new joborder_addedBy();
                addedby.id = int.Parse(drv["PCreater"].ToString());
                // As in the other converters, only the first A01 row matching the creator is read,
                // and the filter stays on that view.
                dvA01.RowFilter = "A0188=" + drv["PCreater"].ToString();

                if (dvA01.Count > 0)
                {
                    addedby.chineseName = dvA01[0]["A0101"].ToString();
                    addedby.englishName = dvA01[0]["A0101"].ToString();
                }
                joborder.addedBy = addedby;


                //TotalCount
                if (!Convert.IsDBNull(drv["PNumber"]) && drv["PNumber"] != null && drv["PNumber"].ToString() != "" && TWebShareData.IsNum(drv["PNumber"].ToString()))
                {
                    joborder.totalCount = int.Parse(drv["PNumber"].ToString());
                }
                else
                {
                    joborder.totalCount = 1;
                }




                //项目标签
                joborder.tags = GlobalCandidate.GetTagsList(drv["Tags"].ToString());


                //tododcount
                joborder.todo_count = int.Parse(drv["todocnt"].ToString());

                //lastupdatedate
                joborder.lastUpdateDate = drv["LastUpdateDate"].ToString();

                //client
                joborder.client = GetCustomerInfoByID(int.Parse(drv["PCustomer"].ToString()));

                joborder.cvsent_count = int.Parse(drv["ReCnt"].ToString());

                joborder.clientinterview_count = int.Parse(drv["IV3Cnt"].ToString());

                joborder.offersign_count = int.Parse(drv["LYCnt"].ToString());
                joborder.isattentioned = 0;
                // The list must end each id with ';' for the search to find that id.
                if ((";" + drv["AttentionedList"].ToString()).IndexOf(";" + UserID.ToString() + ";") >= 0)
                {
                    joborder.isattentioned = 1;
                }

                joborder.istop = int.Parse(drv["IsTop"].ToString());

                // The moref columns are copied as text in numeric order. A column missing from the
                // row throws, leaving that field and every later one unset.
                joborder.moref1 = drv["moref1"].ToString();
                joborder.moref2 = drv["moref2"].ToString();
                joborder.moref3 = drv["moref3"].ToString();
                joborder.moref4 = drv["moref4"].ToString();
                joborder.moref5 = drv["moref5"].ToString();
                joborder.moref6 = drv["moref6"].ToString();
                joborder.moref7 = drv["moref7"].ToString();
                joborder.moref8 = drv["moref8"].ToString();
                joborder.moref9 = drv["moref9"].ToString();
                joborder.moref10 = drv["moref10"].ToString();
                joborder.moref11 = drv["moref11"].ToString();
                joborder.moref12 = drv["moref12"].ToString();
                joborder.moref13 = drv["moref13"].ToString();
                joborder.moref14 = drv["moref14"].ToString();
                joborder.moref15 = drv["moref15"].ToString();
            }
            catch (Exception)
            {
            }

            return joborder;
        }

        /// <summary>
        /// Recomputes a project's mapping count and writes it both to the project and to each
        /// project recorded as a copy of it.
        /// </summary>
        public static void UpdateMapCnt(int ProjectID)
        {
            TDataAccess dal = new TDataAccess();
            string strSql = "";
            // count(1) always returns exactly one row, so ExecuteScalar is never null here. A
            // project with no mapping rows gets MapCnt 0.
            strSql = "select count(1) from BM_DEPTProjectAll where ProjectID=" + ProjectID.ToString();

            int cnt = int.Parse(dal.ExecuteScalar(strSql).ToString());

            strSql = "update KeyProject set MapCnt=" + cnt.ToString() + " where ID=" + ProjectID.ToString();


            // The second update is appended to the same batch, so one ExecuteNonQuery call covers
            // the project and its direct copies. For example, project 17 with 5 mapping rows and
            // copies 42 and 43 ends with MapCnt 5 on all three. A copy made from 42 would not be
            // updated.
            strSql += " update KeyProject set MapCnt=" + cnt.ToString() + " where ID in (select CopyToPID from  BM_DEPTProjectAllCopy where PID=" + ProjectID.ToString() + ")";

            dal.ExecuteNonQuery(strSql);
        }

        /// <summary>
        /// Maps a copied project back to the project it was copied from, reading
        /// BM_DEPTProjectAllCopy in the opposite direction to UpdateMapCnt.
        /// </summary>
        public static int GetProjectMannpginCopyPID(int PID)
        {
            TDataAccess dal = new TDataAccess();
            string strSql = "";
            strSql = "select PID from BM_DEPTProjectAllCopy where CopyToPID=" + PID.ToString();

            // ExecuteScalar returns the first column of the first row. If several rows name this
            // copy, only the first row's PID is used. No matching row gives null, and a NULL PID
            // gives DBNull; in both cases the input PID is returned unchanged. For example, 42
            // copied from 17 returns 17, and 17 itself also returns 17.
            object objPID = dal.ExecuteScalar(strSql);
            if (!Convert.IsDBNull(objPID) && objPID != null)
            {
                PID = int.Parse(objPID.ToString());
            }
            return PID;

        }
        #endregion

        /// <summary>
        /// A light converter used when adding to a project. It fills folders, status, the two
        /// update fields, dateAdded, the title and a client built directly from the row, with no
        /// team, customer or user lookups.
        /// </summary>
        public static joborder_joborder GetProjectInfoByDataRowViewByAddToProject(DataRowView drv, int UserID, DataView dvSC)
        {
            TDataAccess dal = new TDataAccess();
            joborder_joborder joborder = new joborder_joborder() { id = int.Parse(drv["ID"].ToString()) };
            try
            {
                if (dvSC != null)
                {
                    // The filter stays on dvSC after return, as in the other converters.
                    dvSC.RowFilter = "ProjectID=" + drv["ID"].ToString();

                    foreach (DataRowView item in dvSC)
                    {
                        if (item["FolderID"].ToString().Trim() != "")
                        {
                            joborder.folders.Add(item["FolderID"].ToString());
                        }
                    }

                }


                //id
                joborder.id = int.Parse(drv["ID"].ToString());



                //jobstatus
                switch (drv["PStatus"].ToString())
                {
                    case "0":
                    case "3":
                    case "5":
                        // This uses the same status mapping as the other converters: 0, 3, 5 and
                        // unlisted codes all become Live.
                        joborder.jobStatus = "Live";
                        break;
                    case "8":
                        joborder.jobStatus = "Successful";
                        break;
                    case "9":
                        joborder.jobStatus = "Pending";
                        break;
                    case "7":
                        joborder.jobStatus = "Failed";
                        break;
                    case "93":
                        joborder.jobStatus = "NewPHLY";
                        break;
                    case "97":
                        joborder.jobStatus = "NoGetPHLY";
                        break;
                    case "6":
                        joborder.jobStatus = "Cancel";
                        break;

                    default:
                        joborder.jobStatus = "Live";
                        break;
                }


                //lastupdate
                if (!Convert.IsDBNull(drv["LastUpdateDate"]) && drv["LastUpdateDate"] != null)
                {
                    joborder.lastUpdate = GlobalCandidate.FormatA0117(drv["LastUpdateDate"].ToString());
                }
                else
                {
                    joborder.lastUpdate = "";
                }


                // dateAdded and lastUpdateDate are raw column text, so DBNull gives empty strings
                // here, while lastUpdate above is formatted.
                joborder.dateAdded = drv["PCreateTime"].ToString();


                //Titile
                joborder.jobTitle = drv["PName"].ToString();




                //lastupdatedate
                joborder.lastUpdateDate = drv["LastUpdateDate"].ToString();

                //client
                joborder_client client = new joborder_client() { id = int.Parse(drv["PCustomer"].ToString()), type = "client" };
                // The client's id is parsed in its initializer, so a bad PCustomer throws before
                // the name is read and joborder.client stays unset. The name comes from
                // PCustomerName in the row, not from a customer lookup.
                client.name = drv["PCustomerName"].ToString();
                joborder.client = client;
                // isattentioned is always 0 here, because AttentionedList is not read by this
                // converter.
                joborder.isattentioned = 0;
            }
            catch (Exception)
            {
            }

            return joborder;
        }

    }

}
