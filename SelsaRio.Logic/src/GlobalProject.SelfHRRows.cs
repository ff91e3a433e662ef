/*
 * Builds joborder_joborder models from project rows in DataRowView objects, one row per call, and
 * maps PStatus codes to Chinese labels. Three builders take the caller's folder view,
 * project-resume view and a user id. Each filters those views to the row's ID, then copies and
 * converts the row's columns, calling GlobalView, GlobalCandidate, GetProjectGroup and
 * GetCustomerInfoByIDOpen for lookups. The MoreField variants add the moref columns, and the HR
 * one also adds FT1/FT2. GetProjectInfoByDataRowViewOpen takes only the row and fills a different
 * set of fields. Each RowFilter set on a view stays in place after the call.
 */
using SelsaRio.Core;
using SelsaRio.Entity;
using SelsaRio.Entity.Basic;
using SelsaRio.UI.Model;
using LsDataAccess;
using System;
using System.Data;
using System.Drawing.Drawing2D;
using System.Web;
using System.Xml.XPath;
using ThoughtWorks.QRCode.Codec;

namespace SelsaRio.Logic
{
    partial class GlobalProject
    {

        #region 招聘项目
        /// <summary>
        /// 初始化招聘项目
        /// </summary>
        public static joborder_joborder GetProjectInfoByDataRowViewBySelf(DataRowView drv, int UserID, DataView dvSC, DataView dvProjectResume)
        {
            TDataAccess tda = new TDataAccess();
            // ID is parsed here, outside the try, so a missing or non-numeric ID throws to the
            // caller. Every later step is inside the try. A failure there stops filling at that
            // step: fields already set keep their values, the rest keep their defaults, and the
            // partly filled model is still returned.
            joborder_joborder model = new joborder_joborder() { id = int.Parse(drv["ID"].ToString()) };
            try
            {
                // The caller's view has its RowFilter replaced by this project's ID and keeps it
                // after return. Every matching row with a non-blank FolderID is added, and rows
                // are not deduplicated. For example, two rows with FolderID 4 add "4" twice, and a
                // row whose FolderID is "  " adds nothing.
                if (dvSC != null)
                {
                    dvSC.RowFilter = "ProjectID=" + drv["ID"].ToString();
                    foreach (DataRowView drvSC in dvSC)
                    {
                        if (drvSC["FolderID"].ToString().Trim() != "")
                        {
                            model.folders.Add(drvSC["FolderID"].ToString());
                        }

                    }
                }
                // prid is reset to 0 and then takes the ID of only the first resume row whose pid
                // matches this project. When the view is null, prid is left as the model's default
                // and is not reset.
                if (dvProjectResume != null)
                {
                    dvProjectResume.RowFilter = "pid=" + drv["ID"].ToString();
                    model.prid = 0;
                    if (dvProjectResume.Count > 0)
                    {
                        model.prid = int.Parse(dvProjectResume[0]["ID"].ToString());
                    }
                }
                // AnnexCount goes through ObjectExtend.TryInt, while MatchCnt and the later count
                // columns use int.Parse. int.Parse throws on DBNull (whose text is "") or on
                // non-numeric text, which ends filling at that column.
                model.attachment_count = ObjectExtend.TryInt(drv["AnnexCount"]);
                model.match_candidate_count = int.Parse(drv["MatchCnt"].ToString());
                // startDate is filled only when PBegin holds a value. The value's text is parsed
                // again by Convert.ToDateTime under the current culture and rewritten as a
                // four-digit year, then month and day with dashes. Text that does not parse throws
                // and ends filling.
                if (!Convert.IsDBNull(drv["PBegin"]) && drv["PBegin"] != null)
                {
                    model.startDate = Convert.ToDateTime(drv["PBegin"].ToString()).ToString("yyyy-MM-dd");
                }
                model.id = int.Parse(drv["ID"].ToString());
                model.currentCount = int.Parse(drv["CVCnt"].ToString());
                // The city name is the raw F2 text, and its id is whatever
                // GlobalView.GetGlobalCityBM returns for that same text.
                model.city = new joborder_city() { id = GlobalView.GetGlobalCityBM(drv["F2"].ToString()), name = drv["F2"].ToString() };
                // POrder maps by its text. "1", "2" and any unlisted value, including "" from
                // DBNull, give Low, "3" gives Medium, and "4" or "5" give High. For example, "6"
                // falls to the default and gives Low.
                switch (drv["POrder"].ToString())
                {
                    case "1":
                        model.priority = "Low priority";
                        break;
                    case "2":
                        model.priority = "Low priority";
                        break;
                    case "3":
                        model.priority = "Medium priority";
                        break;
                    case "4":
                    case "5":
                        model.priority = "High priority";
                        break;
                    default:
                        model.priority = "Low priority";
                        break;
                }
                // contact is set only when PCManagerID's text is not exactly "0". DBNull yields
                // "", which passes this test, reaches int.Parse("") and throws, so filling stops
                // before jobStatus.
                if (drv["PCManagerID"].ToString() != "0")
                {
                    BaseUser user = new BaseUser();
                    user.id = int.Parse(drv["PCManagerID"].ToString());
                    user.chineseName = drv["PCManager"].ToString();
                    model.contact = user;
                }
                // PStatus "0", "3", "5" and any unlisted code give Live. "93" and "97" give label
                // strings that are not English words, and GetPStatusBMToMC uses the same two
                // labels.
                switch (drv["PStatus"].ToString())
                {
                    case "0":
                    case "3":
                    case "5":
                        model.jobStatus = "Live";
                        break;
                    case "8":
                        model.jobStatus = "Successful";
                        break;
                    case "9":
                        model.jobStatus = "Pending";
                        break;
                    case "7":
                        model.jobStatus = "Failed";
                        break;
                    case "93":
                        model.jobStatus = "NewPHLY";
                        break;
                    case "97":
                        model.jobStatus = "NoGetPHLY";
                        break;
                    case "6":
                        model.jobStatus = "Cancel";
                        break;
                    default:
                        model.jobStatus = "Live";
                        break;
                }
                // The function block runs only for a non-empty A0204. A whitespace-only value such
                // as " " gets in, fails both branches below and leaves function.id unset, yet
                // still gets a name from GetGlobalFunctionMC.
                if (!Convert.IsDBNull(drv["A0204"]) && drv["A0204"] != null && drv["A0204"].ToString() != "")
                {


                    joborder_function function = new joborder_function();
                    // A numeric A0204 such as "1203" is used as the id as is. Non-numeric text is
                    // first passed through GlobalView.GetGlobalIndustryBM, and the result becomes
                    // the id.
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
                    model.function = function;
                }
                // lastUpdate holds the text formatted by GlobalCandidate.FormatA0117, or "" when
                // the column is DBNull. lastUpdateDate, set further down, keeps the unformatted
                // text of the same column.
                if (!Convert.IsDBNull(drv["LastUpdateDate"]) && drv["LastUpdateDate"] != null)
                {
                    model.lastUpdate = GlobalCandidate.FormatA0117(drv["LastUpdateDate"].ToString());
                }
                else
                {
                    model.lastUpdate = "";
                }
                model.dateAdded = drv["PCreateTime"].ToString();
                model.users = GetProjectGroup(int.Parse(drv["ID"].ToString()));
                model.jobTitle = drv["PName"].ToString();
                model.note_count = int.Parse(drv["RemarkCnt"].ToString());
                // addedBy.id always comes from PCreater. The names are filled only when a row of
                // the view returned by GetGlobalA01 matches A0188, and both names take the same
                // A0101 value. That view keeps this RowFilter after the call.
                DataView dvA01Addedby = GlobalView.GetGlobalA01();
                joborder_addedBy addedby = new joborder_addedBy();
                addedby.id = int.Parse(drv["PCreater"].ToString());
                dvA01Addedby.RowFilter = "A0188=" + drv["PCreater"].ToString();
                if (dvA01Addedby.Count > 0)
                {
                    addedby.chineseName = dvA01Addedby[0]["A0101"].ToString();
                    addedby.englishName = dvA01Addedby[0]["A0101"].ToString();
                }
                model.addedBy = addedby;
                // totalCount is PNumber when PNumber is numeric, otherwise 1. For example, "3"
                // gives 3, while DBNull, "" or "abc" give 1.
                if (!Convert.IsDBNull(drv["PNumber"]) && drv["PNumber"] != null && drv["PNumber"].ToString() != "" && TWebShareData.IsNum(drv["PNumber"].ToString()))
                {
                    model.totalCount = int.Parse(drv["PNumber"].ToString());
                }
                else
                {
                    model.totalCount = 1;
                }
                model.tags = GlobalCandidate.GetTagsList(drv["Tags"].ToString());
                model.todo_count = int.Parse(drv["todocnt"].ToString());
                model.lastUpdateDate = drv["LastUpdateDate"].ToString();
                // PCustomer must parse as an integer. The client model is whatever
                // GetCustomerInfoByIDOpen returns for that id.
                model.client = GetCustomerInfoByIDOpen(int.Parse(drv["PCustomer"].ToString()));
                model.cvsent_count = int.Parse(drv["ReCnt"].ToString());
                model.clientinterview_count = int.Parse(drv["IV3Cnt"].ToString());
                model.offersign_count = int.Parse(drv["LYCnt"].ToString());
                // Example: with AttentionedList "12;5;" and UserID 5, the searched text is
                // ";12;5;", which contains ";5;", so the result is 1. A list "12;5" without a
                // final ";" gives ";12;5", so the result stays 0.
                model.isattentioned = 0;
                // AttentionedList is searched for the user id as a whole ";"-separated entry.
                // isattentioned is 1 only when that entry is found.
                if ((";" + drv["AttentionedList"].ToString()).IndexOf(";" + UserID + ";") >= 0)
                {
                    model.isattentioned = 1;
                }
                // A basic salary of "0" leaves the model's default in place, while the annual
                // salaries are parsed unconditionally. An annual value of "0" therefore stores 0,
                // and DBNull or "" there throws and stops before education.
                if (drv["basicSalaryFrom"].ToString() != "0")
                {
                    model.basicSalaryFrom = int.Parse(drv["basicSalaryFrom"].ToString());
                }
                if (drv["basicSalaryEnd"].ToString() != "0")
                {
                    model.basicSalaryEnd = int.Parse(drv["basicSalaryEnd"].ToString());
                }
                model.annualSalaryFrom = int.Parse(drv["annualSalaryFrom"].ToString());
                model.annualSalaryEnd = int.Parse(drv["annualSalaryEnd"].ToString());
                // The education code is kept raw, and its Chinese text comes from
                // GlobalView.GetEducationChinese. The Open builder copies the raw code into zh_CN
                // instead.
                model.education = new Option() { code = drv["education"].ToString(), zh_CN = GlobalView.GetEducationChinese(drv["education"].ToString()) };
            }
            catch (System.Exception ex)
            {

            }


            return model;
        }

        /// <summary>
        /// 初始化招聘项目
        /// </summary>
        public static joborder_joborder GetProjectInfoByDataRowViewBySelfMoreField(DataRowView drv, int UserID, DataView dvSC, DataView dvProjectResume)
        {
            TDataAccess tda = new TDataAccess();
            // Same steps and mappings as GetProjectInfoByDataRowViewBySelf, with the eight moref
            // columns copied at the end. Because they come last, a parse failure anywhere earlier
            // leaves all eight unset.
            joborder_joborder model = new joborder_joborder() { id = int.Parse(drv["ID"].ToString()) };
            try
            {
                if (dvSC != null)
                {
                    // Replaces the caller's RowFilter for this project and leaves it set after
                    // return, as in the other builders.
                    dvSC.RowFilter = "ProjectID=" + drv["ID"].ToString();
                    foreach (DataRowView drvSC in dvSC)
                    {
                        if (drvSC["FolderID"].ToString().Trim() != "")
                        {
                            model.folders.Add(drvSC["FolderID"].ToString());
                        }

                    }
                }
                if (dvProjectResume != null)
                {
                    // Only the first matching resume row supplies prid. prid is reset to 0 only
                    // when this view is passed.
                    dvProjectResume.RowFilter = "pid=" + drv["ID"].ToString();
                    model.prid = 0;
                    if (dvProjectResume.Count > 0)
                    {
                        model.prid = int.Parse(dvProjectResume[0]["ID"].ToString());
                    }
                }
                model.attachment_count = ObjectExtend.TryInt(drv["AnnexCount"]);
                model.match_candidate_count = int.Parse(drv["MatchCnt"].ToString());
                if (!Convert.IsDBNull(drv["PBegin"]) && drv["PBegin"] != null)
                {
                    model.startDate = Convert.ToDateTime(drv["PBegin"].ToString()).ToString("yyyy-MM-dd");
                }
                model.id = int.Parse(drv["ID"].ToString());
                model.currentCount = int.Parse(drv["CVCnt"].ToString());
                model.city = new joborder_city() { id = GlobalView.GetGlobalCityBM(drv["F2"].ToString()), name = drv["F2"].ToString() };
                switch (drv["POrder"].ToString())
                {
                    case "1":
                        model.priority = "Low priority";
                        break;
                    case "2":
                        model.priority = "Low priority";
                        break;
                    case "3":
                        model.priority = "Medium priority";
                        break;
                    case "4":
                    case "5":
                        model.priority = "High priority";
                        break;
                    default:
                        model.priority = "Low priority";
                        break;
                }
                // contact is filled only for a manager id other than "0". DBNull text "" reaches
                // int.Parse and ends filling.
                if (drv["PCManagerID"].ToString() != "0")
                {
                    BaseUser user = new BaseUser();
                    user.id = int.Parse(drv["PCManagerID"].ToString());
                    user.chineseName = drv["PCManager"].ToString();
                    model.contact = user;
                }
                switch (drv["PStatus"].ToString())
                {
                    case "0":
                    case "3":
                    case "5":
                        model.jobStatus = "Live";
                        break;
                    case "8":
                        model.jobStatus = "Successful";
                        break;
                    case "9":
                        model.jobStatus = "Pending";
                        break;
                    case "7":
                        model.jobStatus = "Failed";
                        break;
                    case "93":
                        model.jobStatus = "NewPHLY";
                        break;
                    case "97":
                        model.jobStatus = "NoGetPHLY";
                        break;
                    case "6":
                        model.jobStatus = "Cancel";
                        break;
                    default:
                        model.jobStatus = "Live";
                        break;
                }
                if (!Convert.IsDBNull(drv["A0204"]) && drv["A0204"] != null && drv["A0204"].ToString() != "")
                {


                    joborder_function function = new joborder_function();
                    // Numeric A0204 text is kept as the id. Other text goes through
                    // GetGlobalIndustryBM first.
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
                    model.function = function;
                }
                if (!Convert.IsDBNull(drv["LastUpdateDate"]) && drv["LastUpdateDate"] != null)
                {
                    model.lastUpdate = GlobalCandidate.FormatA0117(drv["LastUpdateDate"].ToString());
                }
                else
                {
                    model.lastUpdate = "";
                }
                model.dateAdded = drv["PCreateTime"].ToString();
                model.users = GetProjectGroup(int.Parse(drv["ID"].ToString()));
                model.jobTitle = drv["PName"].ToString();
                model.note_count = int.Parse(drv["RemarkCnt"].ToString());
                DataView dvA01Addedby = GlobalView.GetGlobalA01();
                joborder_addedBy addedby = new joborder_addedBy();
                addedby.id = int.Parse(drv["PCreater"].ToString());
                dvA01Addedby.RowFilter = "A0188=" + drv["PCreater"].ToString();
                if (dvA01Addedby.Count > 0)
                {
                    addedby.chineseName = dvA01Addedby[0]["A0101"].ToString();
                    addedby.englishName = dvA01Addedby[0]["A0101"].ToString();
                }
                model.addedBy = addedby;
                // Non-numeric or missing PNumber gives a totalCount of 1.
                if (!Convert.IsDBNull(drv["PNumber"]) && drv["PNumber"] != null && drv["PNumber"].ToString() != "" && TWebShareData.IsNum(drv["PNumber"].ToString()))
                {
                    model.totalCount = int.Parse(drv["PNumber"].ToString());
                }
                else
                {
                    model.totalCount = 1;
                }
                model.tags = GlobalCandidate.GetTagsList(drv["Tags"].ToString());
                model.todo_count = int.Parse(drv["todocnt"].ToString());
                model.lastUpdateDate = drv["LastUpdateDate"].ToString();
                model.client = GetCustomerInfoByIDOpen(int.Parse(drv["PCustomer"].ToString()));
                model.cvsent_count = int.Parse(drv["ReCnt"].ToString());
                model.clientinterview_count = int.Parse(drv["IV3Cnt"].ToString());
                model.offersign_count = int.Parse(drv["LYCnt"].ToString());
                // The id matches only when it is followed by ";". For example, UserID 7 in "17;7;"
                // matches the second entry, not the first.
                model.isattentioned = 0;
                // This searches for the user id as a whole ";"-separated entry.
                if ((";" + drv["AttentionedList"].ToString()).IndexOf(";" + UserID + ";") >= 0)
                {
                    model.isattentioned = 1;
                }
                if (drv["basicSalaryFrom"].ToString() != "0")
                {
                    model.basicSalaryFrom = int.Parse(drv["basicSalaryFrom"].ToString());
                }
                if (drv["basicSalaryEnd"].ToString() != "0")
                {
                    model.basicSalaryEnd = int.Parse(drv["basicSalaryEnd"].ToString());
                }
                model.annualSalaryFrom = int.Parse(drv["annualSalaryFrom"].ToString());
                model.annualSalaryEnd = int.Parse(drv["annualSalaryEnd"].ToString());
                model.education = new Option() { code = drv["education"].ToString(), zh_CN = GlobalView.GetEducationChinese(drv["education"].ToString()) };
                // The moref values are copied as text with no conversion, so DBNull gives "".
                // Reading a column absent from the row's table throws, which is caught, and the
                // remaining morefs stay unset.
                model.moref1 = drv["moref1"].ToString();
                model.moref2 = drv["moref2"].ToString();
                model.moref3 = drv["moref3"].ToString();
                model.moref4 = drv["moref4"].ToString();
                model.moref5 = drv["moref5"].ToString();
                model.moref6 = drv["moref6"].ToString();
                model.moref7 = drv["moref7"].ToString();
                model.moref8 = drv["moref8"].ToString();
            }
            catch (System.Exception ex)
            {

            }

            return model;
        }
        /// <summary>
        /// 初始化招聘项目
        /// </summary>
        public static joborder_joborder GetProjectInfoByDataRowViewByHRMoreField(DataRowView drv, int UserID, DataView dvSC, DataView dvProjectResume)
        {
            TDataAccess tda = new TDataAccess();
            // Same steps as GetProjectInfoByDataRowViewBySelfMoreField, then FT1 and FT2 are
            // copied into ext1 and ext2. Those two are written last, so any earlier failure leaves
            // them unset.
            joborder_joborder model = new joborder_joborder() { id = int.Parse(drv["ID"].ToString()) };
            try
            {
                if (dvSC != null)
                {
                    dvSC.RowFilter = "ProjectID=" + drv["ID"].ToString();
                    foreach (DataRowView drvSC in dvSC)
                    {
                        if (drvSC["FolderID"].ToString().Trim() != "")
                        {
                            model.folders.Add(drvSC["FolderID"].ToString());
                        }

                    }
                }
                if (dvProjectResume != null)
                {
                    // The resume view's filter is left on this project's pid after return. A later
                    // call replaces it.
                    dvProjectResume.RowFilter = "pid=" + drv["ID"].ToString();
                    model.prid = 0;
                    if (dvProjectResume.Count > 0)
                    {
                        model.prid = int.Parse(dvProjectResume[0]["ID"].ToString());
                    }
                }
                model.attachment_count = ObjectExtend.TryInt(drv["AnnexCount"]);
                model.match_candidate_count = int.Parse(drv["MatchCnt"].ToString());
                if (!Convert.IsDBNull(drv["PBegin"]) && drv["PBegin"] != null)
                {
                    model.startDate = Convert.ToDateTime(drv["PBegin"].ToString()).ToString("yyyy-MM-dd");
                }
                model.id = int.Parse(drv["ID"].ToString());
                model.currentCount = int.Parse(drv["CVCnt"].ToString());
                model.city = new joborder_city() { id = GlobalView.GetGlobalCityBM(drv["F2"].ToString()), name = drv["F2"].ToString() };
                switch (drv["POrder"].ToString())
                {
                    case "1":
                        model.priority = "Low priority";
                        break;
                    case "2":
                        model.priority = "Low priority";
                        break;
                    case "3":
                        model.priority = "Medium priority";
                        break;
                    case "4":
                    case "5":
                        model.priority = "High priority";
                        break;
                    default:
                        model.priority = "Low priority";
                        break;
                }
                // A manager id of "0" leaves contact unset.
                if (drv["PCManagerID"].ToString() != "0")
                {
                    BaseUser user = new BaseUser();
                    user.id = int.Parse(drv["PCManagerID"].ToString());
                    user.chineseName = drv["PCManager"].ToString();
                    model.contact = user;
                }
                switch (drv["PStatus"].ToString())
                {
                    case "0":
                    case "3":
                    case "5":
                        model.jobStatus = "Live";
                        break;
                    case "8":
                        model.jobStatus = "Successful";
                        break;
                    case "9":
                        model.jobStatus = "Pending";
                        break;
                    case "7":
                        model.jobStatus = "Failed";
                        break;
                    case "93":
                        model.jobStatus = "NewPHLY";
                        break;
                    case "97":
                        model.jobStatus = "NoGetPHLY";
                        break;
                    case "6":
                        model.jobStatus = "Cancel";
                        break;
                    default:
                        model.jobStatus = "Live";
                        break;
                }
                if (!Convert.IsDBNull(drv["A0204"]) && drv["A0204"] != null && drv["A0204"].ToString() != "")
                {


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
                    model.function = function;
                }
                if (!Convert.IsDBNull(drv["LastUpdateDate"]) && drv["LastUpdateDate"] != null)
                {
                    model.lastUpdate = GlobalCandidate.FormatA0117(drv["LastUpdateDate"].ToString());
                }
                else
                {
                    model.lastUpdate = "";
                }
                model.dateAdded = drv["PCreateTime"].ToString();
                model.users = GetProjectGroup(int.Parse(drv["ID"].ToString()));
                model.jobTitle = drv["PName"].ToString();
                model.note_count = int.Parse(drv["RemarkCnt"].ToString());
                DataView dvA01Addedby = GlobalView.GetGlobalA01();
                joborder_addedBy addedby = new joborder_addedBy();
                addedby.id = int.Parse(drv["PCreater"].ToString());
                dvA01Addedby.RowFilter = "A0188=" + drv["PCreater"].ToString();
                if (dvA01Addedby.Count > 0)
                {
                    addedby.chineseName = dvA01Addedby[0]["A0101"].ToString();
                    addedby.englishName = dvA01Addedby[0]["A0101"].ToString();
                }
                model.addedBy = addedby;
                // PNumber falls back to 1 when it is missing, empty or not numeric.
                if (!Convert.IsDBNull(drv["PNumber"]) && drv["PNumber"] != null && drv["PNumber"].ToString() != "" && TWebShareData.IsNum(drv["PNumber"].ToString()))
                {
                    model.totalCount = int.Parse(drv["PNumber"].ToString());
                }
                else
                {
                    model.totalCount = 1;
                }
                model.tags = GlobalCandidate.GetTagsList(drv["Tags"].ToString());
                model.todo_count = int.Parse(drv["todocnt"].ToString());
                model.lastUpdateDate = drv["LastUpdateDate"].ToString();
                model.client = GetCustomerInfoByIDOpen(int.Parse(drv["PCustomer"].ToString()));
                model.cvsent_count = int.Parse(drv["ReCnt"].ToString());
                model.clientinterview_count = int.Parse(drv["IV3Cnt"].ToString());
                model.offersign_count = int.Parse(drv["LYCnt"].ToString());
                // isattentioned is 1 only when ";" + UserID + ";" occurs in the list after a
                // leading ";" is added.
                model.isattentioned = 0;
                // This searches for the user id as a whole ";"-separated entry.
                if ((";" + drv["AttentionedList"].ToString()).IndexOf(";" + UserID + ";") >= 0)
                {
                    model.isattentioned = 1;
                }
                if (drv["basicSalaryFrom"].ToString() != "0")
                {
                    model.basicSalaryFrom = int.Parse(drv["basicSalaryFrom"].ToString());
                }
                if (drv["basicSalaryEnd"].ToString() != "0")
                {
                    model.basicSalaryEnd = int.Parse(drv["basicSalaryEnd"].ToString());
                }
                model.annualSalaryFrom = int.Parse(drv["annualSalaryFrom"].ToString());
                model.annualSalaryEnd = int.Parse(drv["annualSalaryEnd"].ToString());
                model.education = new Option() { code = drv["education"].ToString(), zh_CN = GlobalView.GetEducationChinese(drv["education"].ToString()) };
                model.moref1 = drv["moref1"].ToString();
                model.moref2 = drv["moref2"].ToString();
                model.moref3 = drv["moref3"].ToString();
                model.moref4 = drv["moref4"].ToString();
                model.moref5 = drv["moref5"].ToString();
                model.moref6 = drv["moref6"].ToString();
                model.moref7 = drv["moref7"].ToString();
                model.moref8 = drv["moref8"].ToString();
                // FT1 and FT2 are written into the value property of the model's existing ext1 and
                // ext2 objects, not into new ones.
                model.ext1.value = drv["FT1"].ToString();
                model.ext2.value = drv["FT2"].ToString();
            }
            catch (System.Exception ex)
            {

            }

            return model;
        }
        /// <summary>
        /// Maps a PStatus code to its Chinese label. Codes 0, 3, 5 and any unknown code, including
        /// null or "", give 进行中. Code 6 gives 取消, Cancel in the English jobStatus switches
        /// above.
        /// </summary>
        public static string GetPStatusBMToMC(string strPStatus)
        {
            // The starting "" is never returned, because the default branch assigns a label to
            // every unlisted input.
            string strMC = "";
            switch (strPStatus)
            {
                case "0":
                case "3":
                case "5":
                    strMC = "进行中";
                    break;
                case "8":
                    strMC = "成功";
                    break;
                case "9":
                    strMC = "暂停";
                    break;
                case "7":
                    strMC = "失败";
                    break;
                // "93" and "97" return the same text that the jobStatus switches use, not a
                // Chinese label.
                case "93":
                    strMC = "NewPHLY";
                    break;
                case "97":
                    strMC = "NoGetPHLY";
                    break;
                case "6":
                    strMC = "取消";
                    break;
                default:
                    strMC = "进行中";
                    break;
            }

            return strMC;
        }

        /// <summary>
        /// 初始化招聘项目
        /// </summary>
        public static joborder_joborder GetProjectInfoByDataRowViewOpen(DataRowView drv)
        {
            TDataAccess tda = new TDataAccess();
            // Without the two views or a user id, folders, prid, contact and isattentioned are not
            // filled. The CV-sent, client-interview and offer-sign counts are not read either.
            joborder_joborder model = new joborder_joborder() { id = int.Parse(drv["ID"].ToString()) };
            try
            {

                model.attachment_count = ObjectExtend.TryInt(drv["AnnexCount"]);
                model.match_candidate_count = int.Parse(drv["MatchCnt"].ToString());
                if (!Convert.IsDBNull(drv["PBegin"]) && drv["PBegin"] != null)
                {
                    model.startDate = Convert.ToDateTime(drv["PBegin"].ToString()).ToString("yyyy-MM-dd");
                }
                model.id = int.Parse(drv["ID"].ToString());
                model.currentCount = int.Parse(drv["CVCnt"].ToString());
                model.city = new joborder_city() { id = GlobalView.GetGlobalCityBM(drv["F2"].ToString()), name = drv["F2"].ToString() };
                // Same POrder mapping as the other builders: "3" is Medium, "4" and "5" are High,
                // and everything else is Low.
                switch (drv["POrder"].ToString())
                {
                    case "1":
                        model.priority = "Low priority";
                        break;
                    case "2":
                        model.priority = "Low priority";
                        break;
                    case "3":
                        model.priority = "Medium priority";
                        break;
                    case "4":
                    case "5":
                        model.priority = "High priority";
                        break;
                    default:
                        model.priority = "Low priority";
                        break;
                }

                // Unlisted PStatus codes give Live, as in the other builders.
                switch (drv["PStatus"].ToString())
                {
                    case "0":
                    case "3":
                    case "5":
                        model.jobStatus = "Live";
                        break;
                    case "8":
                        model.jobStatus = "Successful";
                        break;
                    case "9":
                        model.jobStatus = "Pending";
                        break;
                    case "7":
                        model.jobStatus = "Failed";
                        break;
                    case "93":
                        model.jobStatus = "NewPHLY";
                        break;
                    case "97":
                        model.jobStatus = "NoGetPHLY";
                        break;
                    case "6":
                        model.jobStatus = "Cancel";
                        break;
                    default:
                        model.jobStatus = "Live";
                        break;
                }
                if (!Convert.IsDBNull(drv["A0204"]) && drv["A0204"] != null && drv["A0204"].ToString() != "")
                {


                    joborder_function function = new joborder_function();
                    // Numeric A0204 is used as the id as is. Other non-blank text goes through
                    // GetGlobalIndustryBM.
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
                    model.function = function;
                }
                if (!Convert.IsDBNull(drv["LastUpdateDate"]) && drv["LastUpdateDate"] != null)
                {
                    model.lastUpdate = GlobalCandidate.FormatA0117(drv["LastUpdateDate"].ToString());
                }
                else
                {
                    model.lastUpdate = "";
                }
                model.dateAdded = drv["PCreateTime"].ToString();
                // industry takes F1 raw as its id, and its name comes from
                // GlobalView.GetGlobalIndustryIntMC. The other builders do not set industry.
                model.industry = new joborder_function() { id = drv["F1"].ToString(), name = GlobalView.GetGlobalIndustryIntMC(drv["F1"].ToString()) };
                model.users = GetProjectGroup(int.Parse(drv["ID"].ToString()));
                model.jobTitle = drv["PName"].ToString();
                model.note_count = int.Parse(drv["RemarkCnt"].ToString());
                // The creator lookup uses GetGlobalA01Open and also copies guid and a0148 into
                // addedBy.guid and addedBy.title. The returned view keeps the A0188 filter.
                DataView dvA01Addedby = GlobalView.GetGlobalA01Open();
                joborder_addedBy addedby = new joborder_addedBy();
                addedby.id = int.Parse(drv["PCreater"].ToString());
                dvA01Addedby.RowFilter = "A0188=" + drv["PCreater"].ToString();
                if (dvA01Addedby.Count > 0)
                {
                    addedby.chineseName = dvA01Addedby[0]["A0101"].ToString();
                    addedby.englishName = dvA01Addedby[0]["A0101"].ToString();
                    addedby.guid = dvA01Addedby[0]["guid"].ToString();
                    addedby.title = dvA01Addedby[0]["a0148"].ToString();
                }
                model.addedBy = addedby;
                // A missing or non-numeric PNumber gives 1.
                if (!Convert.IsDBNull(drv["PNumber"]) && drv["PNumber"] != null && drv["PNumber"].ToString() != "" && TWebShareData.IsNum(drv["PNumber"].ToString()))
                {
                    model.totalCount = int.Parse(drv["PNumber"].ToString());
                }
                else
                {
                    model.totalCount = 1;
                }
                model.tags = GlobalCandidate.GetTagsList(drv["Tags"].ToString());
                model.todo_count = int.Parse(drv["todocnt"].ToString());

                model.lastUpdateDate = drv["LastUpdateDate"].ToString();
                model.client = GetCustomerInfoByIDOpen(int.Parse(drv["PCustomer"].ToString()));

                // The annual salaries are parsed unconditionally. A DBNull or empty value throws
                // here and leaves education, englishlevel, ext1 and both basic salaries unset.
                model.annualSalaryFrom = int.Parse(drv["annualSalaryFrom"].ToString());
                model.annualSalaryEnd = int.Parse(drv["annualSalaryEnd"].ToString());
                // zh_CN receives the raw education code, not text from GetEducationChinese as in
                // the other builders.
                model.education = new Option() { code = drv["education"].ToString(), zh_CN = drv["education"].ToString() };
                // englishlevel is filled from F3 with only its code set.
                model.englishlevel = new Option() { code = drv["F3"].ToString() };
                model.ext1.value = drv["FT1"].ToString();
                // The basic salaries are parsed here without the "0" check the other builders use,
                // so "0" stores 0. Because they are the last steps, a failure here affects only
                // these two fields.
                model.basicSalaryFrom = int.Parse(drv["basicSalaryFrom"].ToString());
                model.basicSalaryEnd = int.Parse(drv["basicSalaryEnd"].ToString());
            }
            catch (System.Exception ex)
            {


            }
            // The model is returned even when filling stopped partway through the try.
            return model;
        }
        #endregion


    }
}
