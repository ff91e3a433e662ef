using System;
using SelsaRio.Core;
using SelsaRio.Entity;
using System.Data;
using System.Web;
using SelsaRio.Entity.Basic;
using SelsaRio.Entity.Query;
using System.Collections.Generic;


namespace SelsaRio.Logic
{
    public partial class TodoLogic: BaseLogic
    {
        /// <summary>
        /// Each of the three branches returns on its own, so no code is shared after them.
        /// query.start and query.end are whole seconds after 1970-01-01, and query.user_id must
        /// convert to a 64-bit integer. The class's user member supplies the UserID for the right
        /// check and the table filter, so it has to be set before the 'spout' branch or an
        /// alluserdata request runs.
        /// </summary>
        public Object GetTodoList1(TodoQuery query)
        {
            LsDataAccess.TDataAccess tda = new LsDataAccess.TDataAccess();
            string sql = "";
            // 'timeout' reads ProjectTS rows addressed to the user; a null type falls through to
            // the else branch.
            if (query.type != null && query.type == "timeout")
            {
                // The epoch is parsed as a DateTime with no time zone, and AddSeconds counts from
                // its midnight. Example: a start of 90000 is one day and one hour past the base;
                // the formatted bound below keeps only the day part, so the hour is dropped and
                // the range opens at that day's midnight.
                DateTime startDate = DateTime.Parse("1970-01-01");
                startDate = startDate.AddSeconds(query.start);
                DateTime endDate = DateTime.Parse("1970-01-01");
                endDate = endDate.AddSeconds(query.end);
                // The range covers whole days, from 00:00:00 of the start day to 23:59:59 of the
                // end day, so a start and end on the same day still select that full day. user_id
                // goes through Convert.ToInt64 and is written as a number; a value that cannot
                // convert throws before the query runs. isnull maps a null TSFlag to 0, so only
                // rows with TSFlag 1 are read.
                sql = "select * from ProjectTS where TSA0188=" + Convert.ToInt64(query.user_id) + " and isnull(TSFlag,0)=1 and TSDate between '" + startDate.ToString("yyyy-MM-dd 00:00:00") + "' and '" + endDate.ToString("yyyy-MM-dd 23:59:59") + "'";
                // Only the first result table is used; its DefaultView gives the rows in table
                // order, since no sort or filter is set here.
                DataView dv = tda.ExecuteWithQuery(sql).Tables[0].DefaultView;
                List<todo_todo> liststd2 = new List<todo_todo>();
                foreach (DataRowView dr in dv)
                {
                    // The try spans the whole row. Any exception while mapping drops only that row
                    // and the loop goes on, for example int.Parse on an empty PID, RID, CreUser or
                    // ID.
                    try
                    {
                        todo_todo todo = new todo_todo();
                        todo_category category = new todo_category();
                        // StepFlag is compared as text. A row gets its own label and color only
                        // when the value prints exactly as '1', '5', '7', '9', '17', '19', '235'
                        // or '238'. Every other value, null included, gets the generic
                        // candidate-process reminder. code, zh_CN and value always carry the same
                        // text in this branch.
                        if (dr["StepFlag"].ToString() == "1")
                        {
                            category.color = "#36648B";
                            category.code = "新项目创建后,长时间项目无人操作";

                            category.zh_CN = "新项目创建后,长时间项目无人操作";

                            category.value = "新项目创建后,长时间项目无人操作";
                        }

                        else if (dr["StepFlag"].ToString() == "5")
                        {
                            category.color = "#8B7355";
                            category.code = "推荐给企业后,长时间没有下一步操作";
                            category.zh_CN = "推荐给企业后,长时间没有下一步操作";
                            category.value = "推荐给企业后,长时间没有下一步操作";
                        }
                        else if (dr["StepFlag"].ToString() == "7")
                        {
                            category.color = "#008B8B";
                            category.code = "企业初试安排时间过后,长时间没有下一步操作";
                            category.zh_CN = "企业初试安排时间过后,长时间没有下一步操作";
                            category.value = "企业初试安排时间过后,长时间没有下一步操作";
                        }
                        else if (dr["StepFlag"].ToString() == "9")
                        {
                            category.color = "#00688B";
                            category.code = "企业复试安排时间过后,长时间没有下一步操作";
                            category.zh_CN = "企业复试安排时间过后,长时间没有下一步操作";
                            category.value = "企业复试安排时间过后,长时间没有下一步操作";
                        }
                        else if (dr["StepFlag"].ToString() == "17")
                        {
                            category.color = "#990033";
                            category.code = "Offer谈判,长时间没有下一步操作";
                            category.zh_CN = "Offer谈判,长时间没有下一步操作";
                            category.value = "Offer谈判,长时间没有下一步操作";
                        }
                        else if (dr["StepFlag"].ToString() == "19")
                        {
                            category.color = "#550033";
                            category.code = "预计上班日期当天,长时间没有下一步操作";
                            category.zh_CN = "预计上班日期当天,长时间没有下一步操作";
                            category.value = "预计上班日期当天,长时间没有下一步操作";
                        }
                        else if (dr["StepFlag"].ToString() == "235")
                        {
                            category.color = "#990033";
                            category.code = "预计开票日期超时";
                            category.zh_CN = "预计开票日期超时";
                            category.value = "预计开票日期超时";
                        }
                        else if (dr["StepFlag"].ToString() == "238")
                        {
                            category.color = "#995033";
                            category.code = "预计到款日期超时";
                            category.zh_CN = "预计到款日期超时";
                            category.value = "预计到款日期超时";
                        }
                        else
                        {
                            category.color = "#990033";
                            category.code = "候选人流程到期提醒";
                            category.zh_CN = "候选人流程到期提醒";
                            category.value = "候选人流程到期提醒";
                        }
                        todo.category = category;
                        todo.allday = false;
                        // external_type starts as '0', but each of the three branches below
                        // overwrites it before it is used.
                        string external_type = "0";
                        if (dr["StepFlag"].ToString() == "1")
                        {

                            todo.target = new todo_target { id = int.Parse(dr["PID"].ToString()), name =GlobalProject.GetPNameByID(dr["PID"].ToString()) };
                            external_type = "25";
                            todo.candidate_id = 0;
                        }
                        else if (dr["StepFlag"].ToString() == "235" || dr["StepFlag"].ToString() == "238")
                        {
                            external_type = dr["StepFlag"].ToString();
                            todo.candidate_id = 0;
                        }
                        else
                        {
                            todo.target = new todo_target { id = int.Parse(dr["RID"].ToString()), name =  GlobalCandidate.GetResumeA0101ByID(dr["RID"].ToString()) };
                            external_type = "5";
                            todo.candidate_id = int.Parse(dr["RID"].ToString());
                        }

                        // The minute offset is fixed at 0 here, so reminder_date is TSDate itself,
                        // printed in the current culture's default DateTime format.
                        int tsminadd = 0;
                        todo.reminder_date = Convert.ToDateTime(dr["TSDate"]).AddMinutes(tsminadd).ToString(); 
                        // Both name fields come from the same lookup on CreUser, so chineseName
                        // and englishName are equal. id needs CreUser to parse as an int, or the
                        // row is dropped by the catch.
                        todo.addedBy = new todo_addedBy { chineseName = GlobalView.GetChineseA0101byA0188(dr["CreUser"].ToString()), englishName = GlobalView.GetChineseA0101byA0188(dr["CreUser"].ToString()), id = int.Parse(dr["CreUser"].ToString()) };
                        // The string code chosen above is mapped by TSTypeToexternal_type, and its
                        // result is stored directly.
                        todo.external_type = GlobalView.TSTypeToexternal_type(external_type);
                        // Content mostly mirrors the category label, but StepFlag 1 and 19 use
                        // different wording. Any flag outside the listed ones leaves content
                        // empty, while its category shows the generic reminder.
                        string ccontent = "";
                        if (dr["StepFlag"].ToString() == "1")
                        {
                            ccontent = "新项目创建后，如果长时间项目无人操作";
                        }
                        else if (dr["StepFlag"].ToString() == "5")
                        {
                            ccontent = "推荐给企业后,长时间没有下一步操作";
                        }
                        else if (dr["StepFlag"].ToString() == "7")
                        {
                            ccontent = "企业初试安排时间过后,长时间没有下一步操作";
                        }
                        else if (dr["StepFlag"].ToString() == "9")
                        {
                            ccontent = "企业复试安排时间过后,长时间没有下一步操作";
                        }
                        else if (dr["StepFlag"].ToString() == "17")
                        {
                            ccontent = "Offer谈判,长时间没有下一步操作";
                        }
                        else if (dr["StepFlag"].ToString() == "19")
                        {
                            ccontent = "预计上班日期当天,如果没有操作(主要指改变状态)";
                        }
                        else if (dr["StepFlag"].ToString() == "235")
                        {
                            ccontent = "预计开票日期超时";
                        }
                        else if (dr["StepFlag"].ToString() == "238")
                        {
                            ccontent = "预计到款日期超时";
                        }

                        todo.content = ccontent;
                        // dateAdded and date take CreTime and TSDate as text, and delta and
                        // external_id are fixed at 0 in this branch.
                        todo.dateAdded = dr["CreTime"].ToString();
                        todo.delta = 0;
                        todo.date = dr["TSDate"].ToString();
                        todo.external_id = 0;
                        todo.id = int.Parse(dr["ID"].ToString());
                        List<todo_users> lustd = new List<todo_users>();
                        todo.users = lustd;
                        liststd2.Add(todo);
                    }
                    catch (Exception ex)
                    {

                    }
                }
                bv<int, int, List<todo_todo>> bjy = new bv<int, int, List<todo_todo>>(1, dv.Count, liststd2);
                return bjy;
            }
            else
            {
                // 'spout' reads KeySPTS rows whose TSFlag is 0 or null.
                if (query.type != null && query.type == "spout")
                    {
                        // This is the same whole-day conversion as the timeout branch: seconds
                        // after 1970-01-01, widened to the start day's midnight and the end day's
                        // 23:59:59.
                        DateTime startDate = DateTime.Parse("1970-01-01");
                        startDate = startDate.AddSeconds(query.start);
                        DateTime endDate = DateTime.Parse("1970-01-01");
                        endDate = endDate.AddSeconds(query.end);
                    // Without the right checked here, the query is 'where 1=2', which returns no
                    // rows. The result is then an empty list with count 0, and the spresult filter
                    // is never appended.
                    if (!TWebUser.HaveRight("260161", user.UserID))
                    {
                        sql = "select * from KeySPTS where 1=2";
                        }
                        else
                        {
                        // A row is read in either of two cases. It may be addressed to the user
                        // through TSA0188. Or its StepFlag is 77, 78, 79, 80 or 88 and its creator
                        // is among the A01 people that GetTableFilter allows the current user. The
                        // outer parentheses keep the TSFlag and date conditions applying to both
                        // cases.
                        sql = "select * from KeySPTS where (TSA0188=" + Convert.ToInt64(query.user_id) +
                         " or ((isnull(StepFlag,0)=88 or isnull(StepFlag,0)=77 or isnull(StepFlag,0)=78 or isnull(StepFlag,0)=79 or isnull(StepFlag,0)=80) and CreUser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + "))) and isnull(TSFlag,0)=0 and TSDate between '" +
                         startDate.ToString("yyyy-MM-dd 00:00:00") + "' and '" + endDate.ToString("yyyy-MM-dd 23:59:59") + "'";
                        // spresult narrows by review state: '审核中' keeps rows whose SPResult is
                        // null, '通过' keeps 1 and '驳回' keeps 2. Any other text adds nothing, and a
                        // null spresult skips this step. The clause is appended last, so it is
                        // ANDed with everything before it.
                        if (query.spresult!=null)
                        {
                            if (query.spresult=="审核中")
                            {
                                sql += " and SPResult is null ";
                            }
                            else if (query.spresult == "通过")
                            {
                                sql += " and isnull(SPResult,0)=1 ";
                            }
                            else if (query.spresult == "驳回")
                            {
                                sql += " and isnull(SPResult,0)=2 ";
                            }
                        }
                        }

                        DataView dv = tda.ExecuteWithQuery(sql).Tables[0].DefaultView;
                        List<todo_todo> liststd = new List<todo_todo>();
                        foreach (DataRowView dr in dv)
                        {
                            // As in the timeout branch, a row that throws is left out of liststd
                            // and the loop continues.
                            try
                            {
                                todo_todo todo = new todo_todo();
                                todo_category category = new todo_category();
                                // Flags 5 to 19 reuse the timeout labels, while StepFlag 1 reads
                                // as a new-project review here. Flags 77, 78, 79, 80 and 88 build
                                // value from the review outcome and the creator's name instead of
                                // repeating the label.
                                if (dr["StepFlag"].ToString() == "1")
                                {
                                    category.color = "#36648B";
                                    category.code = "新增项目，上级审批";

                                    category.zh_CN = "新增项目，上级审批";

                                    category.value = "新增项目，上级审批";
                                }

                                else if (dr["StepFlag"].ToString() == "5")
                                {
                                    category.color = "#8B7355";
                                    category.code = "推荐给企业后,长时间没有下一步操作";
                                    category.zh_CN = "推荐给企业后,长时间没有下一步操作";
                                    category.value = "推荐给企业后,长时间没有下一步操作";
                                }
                                else if (dr["StepFlag"].ToString() == "7")
                                {
                                    category.color = "#008B8B";
                                    category.code = "企业初试安排时间过后,长时间没有下一步操作";
                                    category.zh_CN = "企业初试安排时间过后,长时间没有下一步操作";
                                    category.value = "企业初试安排时间过后,长时间没有下一步操作";
                                }
                                else if (dr["StepFlag"].ToString() == "9")
                                {
                                    category.color = "#00688B";
                                    category.code = "企业复试安排时间过后,长时间没有下一步操作";
                                    category.zh_CN = "企业复试安排时间过后,长时间没有下一步操作";
                                    category.value = "企业复试安排时间过后,长时间没有下一步操作";
                                }
                                else if (dr["StepFlag"].ToString() == "17")
                                {
                                    category.color = "#990033";
                                    category.code = "Offer谈判,长时间没有下一步操作";
                                    category.zh_CN = "Offer谈判,长时间没有下一步操作";
                                    category.value = "Offer谈判,长时间没有下一步操作";
                                }
                                else if (dr["StepFlag"].ToString() == "19")
                                {
                                    category.color = "#550033";
                                    category.code = "预计上班日期当天,长时间没有下一步操作";
                                    category.zh_CN = "预计上班日期当天,长时间没有下一步操作";
                                    category.value = "预计上班日期当天,长时间没有下一步操作";
                                }
                                else if (dr["StepFlag"].ToString() == "77")
                                {
                                    category.color = "#550033";
                                    category.code = "新增简历审核";
                                    category.zh_CN = "新增简历审核";
                                    // tempsp prefixes value with the review outcome. SPResult 1
                                    // gives '【通过】' and 2 gives '【驳回】'; null or any other value
                                    // gives nothing. Example: SPResult 2 and a creator named X
                                    // produce '【驳回】X新增简历'.
                                    string tempsp = "";
                                    if (!Convert.IsDBNull(dr["SPResult"]) && dr["SPResult"] != null)
                                    {
                                        if (dr["SPResult"].ToString()=="1")
                                        {
                                            tempsp = "【通过】";
                                        }
                                        else if (dr["SPResult"].ToString() == "2")
                                        {
                                            tempsp = "【驳回】";
                                        }
                                    }
                                    category.value = tempsp + GlobalView.GetChineseA0101byA0188(dr["CreUser"].ToString()) + "新增简历";
                                }
                                else if (dr["StepFlag"].ToString() == "78")
                                {
                                    category.color = "#550033";
                                    category.code = "新增Mapping审核";
                                    category.zh_CN = "新增Mapping审核";
                                    // Same outcome prefix as for StepFlag 77, followed by the
                                    // creator's name and the Mapping wording.
                                    string tempsp = "";
                                    if (!Convert.IsDBNull(dr["SPResult"]) && dr["SPResult"] != null)
                                    {
                                        if (dr["SPResult"].ToString() == "1")
                                        {
                                            tempsp = "【通过】";
                                        }
                                        else if (dr["SPResult"].ToString() == "2")
                                        {
                                            tempsp = "【驳回】";
                                        }
                                    }
                                    category.value = tempsp + GlobalView.GetChineseA0101byA0188(dr["CreUser"].ToString()) + "新增Mapping";
                                }
                                else if (dr["StepFlag"].ToString() == "79")
                                {
                                    category.color = "#550033";
                                    category.code = "新增项目Mapping审核";
                                    category.zh_CN = "新增项目Mapping审核";
                                    string tempsp = "";
                                    if (!Convert.IsDBNull(dr["SPResult"]) && dr["SPResult"] != null)
                                    {
                                        if (dr["SPResult"].ToString() == "1")
                                        {
                                            tempsp = "【通过】";
                                        }
                                        else if (dr["SPResult"].ToString() == "2")
                                        {
                                            tempsp = "【驳回】";
                                        }
                                    }
                                    category.value = tempsp + GlobalView.GetChineseA0101byA0188(dr["CreUser"].ToString()) + "新增项目Mapping";
                                }
                                else if (dr["StepFlag"].ToString() == "80")
                                {
                                    category.color = "#550033";
                                    category.code = "公司Mapping审核";
                                    category.zh_CN = "公司Mapping审核";
                                    string tempsp = "";
                                    if (!Convert.IsDBNull(dr["SPResult"]) && dr["SPResult"] != null)
                                    {
                                        if (dr["SPResult"].ToString() == "1")
                                        {
                                            tempsp = "【通过】";
                                        }
                                        else if (dr["SPResult"].ToString() == "2")
                                        {
                                            tempsp = "【驳回】";
                                        }
                                    }
                                    category.value = tempsp + GlobalView.GetChineseA0101byA0188(dr["CreUser"].ToString()) + "公司Mapping";
                                }
                                else if (dr["StepFlag"].ToString() == "88")
                                {
                                    category.color = "#550033";
                                    category.code = "推荐了目前在职是签约客户公司员工";
                                    category.zh_CN = "推荐了目前在职是签约客户公司员工";
                                    // The same outcome prefix starts the value for StepFlag 88.
                                    string tempsp = "";
                                    if (!Convert.IsDBNull(dr["SPResult"]) && dr["SPResult"] != null)
                                    {
                                        if (dr["SPResult"].ToString() == "1")
                                        {
                                            tempsp = "【通过】";
                                        }
                                        else if (dr["SPResult"].ToString() == "2")
                                        {
                                            tempsp = "【驳回】";
                                        }
                                    }
                                    // value joins the creator, the project found by PID and the
                                    // company found from that same PID into one sentence after the
                                    // outcome prefix.
                                    category.value = tempsp + GlobalView.GetChineseA0101byA0188(dr["CreUser"].ToString()) + ":在项目“" + GlobalProject.GetPNameByID(dr["PID"].ToString()) + "”推荐了“" + GlobalCompany.GetCNameByProjectID(dr["PID"].ToString()) + "”公司员工";
                                }
                                else
                                {
                                    // Flags outside the listed ones, null included, get the
                                    // generic reminder label and color.
                                    category.color = "#990033";
                                    category.code = "候选人流程到期提醒";
                                    category.zh_CN = "候选人流程到期提醒";
                                    category.value = "候选人流程到期提醒";
                                }
                                todo.category = category;
                                todo.allday = false;
                                string external_type = "0";
                                // StepFlag 1 targets the project in PID with code '25'. Flags 78,
                                // 79 and 80 take their id from FID: 79 names the project with code
                                // '25', and 80 names the company with code '26'. 78 uses code
                                // '78', with its name from a project lookup on the RA0101 column.
                                // Every other flag, 77 and 88 included, targets the candidate in
                                // RID.
                                if (dr["StepFlag"].ToString() == "1")
                                {

                                    todo.target = new todo_target { id = int.Parse(dr["PID"].ToString()), name = GlobalProject.GetPNameByID(dr["PID"].ToString()) };
                                    external_type = "25";
                                    todo.candidate_id = 0;
                                }
                                else if (dr["StepFlag"].ToString() == "78") 
                                {

                                    todo.target = new todo_target { id = int.Parse(dr["FID"].ToString()), name = GlobalProject.GetPNameByID(dr["RA0101"].ToString()) };
                                    external_type = "78";
                                    todo.candidate_id = 0;
                                }
                                else if (dr["StepFlag"].ToString() == "79")
                                {

                                    todo.target = new todo_target { id = int.Parse(dr["FID"].ToString()), name = GlobalProject.GetPNameByID(dr["FID"].ToString()) };
                                    external_type = "25";
                                    todo.candidate_id = 0;
                                }
                                else if (dr["StepFlag"].ToString() == "80")
                                {
                                    todo.target = new todo_target { id = int.Parse(dr["FID"].ToString()), name = GlobalCompany.GetCNameByID(dr["FID"].ToString()) };
                                    external_type = "26";
                                    todo.candidate_id = 0;
                                }
                                else
                                {
                                    string ccandidatename = GlobalCandidate.GetResumeA0101ByID(dr["RID"].ToString());
                                    if (GlobalView.GetCVSPFlagParam() == "1")
                                    {
                                        ccandidatename = ccandidatename + "【" + GlobalCandidate.GetResumeIndustryByID(dr["RID"].ToString()) + "】【" + GlobalCandidate.GetResumeFunctionByID(dr["RID"].ToString()) + "】";    
                                    }
                                    todo.target = new todo_target { id = int.Parse(dr["RID"].ToString()), name = ccandidatename};
                                    external_type = "5";
                                    todo.candidate_id = int.Parse(dr["RID"].ToString());
                                }

                                // reminder_date again equals TSDate because the offset is 0.
                                int tsminadd = 0;
                                todo.reminder_date = Convert.ToDateTime(dr["TSDate"]).AddMinutes(tsminadd).ToString(); 
                                todo.addedBy = new todo_addedBy { chineseName = GlobalView.GetChineseA0101byA0188(dr["CreUser"].ToString()), englishName = GlobalView.GetChineseA0101byA0188(dr["CreUser"].ToString()), id = int.Parse(dr["CreUser"].ToString()) };
                                todo.external_type = GlobalView.TSTypeToexternal_type(external_type);
                                // Content follows the category wording for flags 1 to 19 and for
                                // 88. Flags 77 through 80 and unlisted flags leave it empty, so
                                // their text is found only in category.value.
                                string ccontent = "";
                                if (dr["StepFlag"].ToString() == "1")
                                {
                                    ccontent = "新增项目，上级审批";
                                }
                                else if (dr["StepFlag"].ToString() == "5")
                                {
                                    ccontent = "推荐给企业后,长时间没有下一步操作";
                                }
                                else if (dr["StepFlag"].ToString() == "7")
                                {
                                    ccontent = "企业初试安排时间过后,长时间没有下一步操作";
                                }
                                else if (dr["StepFlag"].ToString() == "9")
                                {
                                    ccontent = "企业复试安排时间过后,长时间没有下一步操作";
                                }
                                else if (dr["StepFlag"].ToString() == "17")
                                {
                                    ccontent = "Offer谈判,长时间没有下一步操作";
                                }
                                else if (dr["StepFlag"].ToString() == "19")
                                {
                                    ccontent = "预计上班日期当天,如果没有操作(主要指改变状态)";
                                }
                                else if (dr["StepFlag"].ToString() == "88")
                                {
                                    ccontent = "推荐了目前在职是签约客户公司员工";
                                }

                                todo.content = ccontent;
                                // The fixed fields match the timeout branch: delta and external_id
                                // are 0, and the recipient list is empty.
                                todo.dateAdded = dr["CreTime"].ToString();
                                todo.delta = 0;
                                todo.date = dr["TSDate"].ToString();
                                todo.external_id = 0;
                                todo.id = int.Parse(dr["ID"].ToString());
                                List<todo_users> lustd = new List<todo_users>();
                                todo.users = lustd;
                                liststd.Add(todo);
                            }
                            catch (Exception ex)
                            {

                            }
                        }
                        // The count is again the query's row count, rows dropped by the catch
                        // included.
                        bv<int, int, List<todo_todo>> bjyts = new bv<int, int, List<todo_todo>>(1, dv.Count, liststd);
                        return bjyts;
                    }
                    else
                    {
                        // Every other type, null included, reads calendar tasks. OACalendar_Task
                        // is joined to its OACalendar_TS rows by task id, with the same whole-day
                        // range applied to TaskDate.
                        DateTime startDate = DateTime.Parse("1970-01-01");
                        startDate = startDate.AddSeconds(query.start);
                        DateTime endDate = DateTime.Parse("1970-01-01");
                        endDate = endDate.AddSeconds(query.end);
                        // The default scope keeps only TS rows addressed to the user. It excludes
                        // TSType 51 on both the task and the TS row, and the LIKE excludes
                        // categories that start with '项目状态修改提醒'.
                        sql = "select OACalendar_Task.*,OACalendar_TS.ReadFlag,OACalendar_TS.A0188 from OACalendar_TS inner join OACalendar_Task on OACalendar_TS.taskid=OACalendar_Task.id where " +
                            " OACalendar_Task.TaskDate between '" + startDate.ToString("yyyy-MM-dd 00:00:00") + "' and '" + endDate.ToString("yyyy-MM-dd 23:59:59") + "' and OACalendar_Task.category not like '项目状态修改提醒%' and OACalendar_Task.TSType<>51 and OACalendar_TS.TSType<>51 and OACalendar_TS.A0188=" + Convert.ToInt64(query.user_id) + " ";
                        // alluserdataflag records that the query was widened to other users' rows.
                        // The mapping loop reads it to append the owner's name to candidate
                        // targets.
                        bool alluserdataflag = false;
                        // A non-empty alluserdata widens the scope to the user plus every A01
                        // person that GetTableFilter allows. These wider queries exclude the
                        // project-status category by exact match, so categories that only begin
                        // with that text are kept.
                        if (query.alluserdata != null && query.alluserdata != "")
                        {
                            // For these eight types the type clause appended below already limits
                            // the rows, so no extra category list is added.
                            if (query.type == "interview" || query.type == "expiration_of_contract" || query.type == "invoice" || query.type == "expectOnboard"
                                 || query.type == "probationEnd"||query.type=="expectTime" || query.type == "expectApply" || query.type == "onboardFollow")
                            {
                                alluserdataflag = true;
                                sql = "select OACalendar_Task.*,OACalendar_TS.ReadFlag,OACalendar_TS.A0188 from OACalendar_TS inner join OACalendar_Task on OACalendar_TS.taskid=OACalendar_Task.id where (OACalendar_TS.A0188=" +
                                    Convert.ToInt64(query.user_id) + " or (OACalendar_TS.A0188 in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + "))) and OACalendar_Task.TaskDate between '" +
                                startDate.ToString("yyyy-MM-dd 00:00:00") + "' and '" + endDate.ToString("yyyy-MM-dd 23:59:59") + "' and OACalendar_Task.category <> '项目状态修改提醒' and OACalendar_Task.TSType<>51 and OACalendar_TS.TSType<>51 ";
                            }
                            else
                            {
                                // For any other type, including not_handle and a null type, the
                                // widened query keeps only the listed categories or tasks with
                                // TSType 23, 235 or 238. The type clause below is then ANDed on
                                // top.
                                alluserdataflag = true;
                                sql = "select OACalendar_Task.*,OACalendar_TS.ReadFlag,OACalendar_TS.A0188 from OACalendar_TS inner join OACalendar_Task on OACalendar_TS.taskid=OACalendar_Task.id where (OACalendar_TS.A0188=" +
                                  Convert.ToInt64(query.user_id) + " or (OACalendar_TS.A0188 in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + "))) and OACalendar_Task.TaskDate between '" +
                                startDate.ToString("yyyy-MM-dd 00:00:00") + "' and '" + endDate.ToString("yyyy-MM-dd 23:59:59") + "' and OACalendar_Task.category <> '项目状态修改提醒' and OACalendar_Task.TSType<>51 and OACalendar_TS.TSType<>51 " +
                                " and ((OACalendar_Task.Category in ('Client Interview','Candidate Interview','Customer Interview','合同到期提醒','下次联系提醒','预计看机会时间','Recommend BD','开票提醒','Onboard','Probation End','催款提醒','预计上班提醒','预计开票提醒','业绩分配预计申请发票日期')) or (OACalendar_Task.TSType in (23,235,238)) ) ";
                            }
                        }
                        // Each type adds one more condition. A type outside this chain, null
                        // included, adds none and leaves the scope above unchanged. Example:
                        // 'invoice' keeps TSType 23, 235 or 238, while 'expiration_of_contract'
                        // needs TSType 26 and the contract-expiry category together.
                        if (query.type == "interview")
                        {
                            sql += " and OACalendar_Task.Category in ('Client Interview','Candidate Interview','Customer Interview') ";
                        }
                        else if (query.type == "not_handle")
                        {
                            // not_handle keeps TS rows whose ReadFlag is 0 or null, which the loop
                            // below reports as not done.
                            sql += " and isnull(OACalendar_TS.ReadFlag,0)=0 ";
                        }
                        else if (query.type == "candidate")
                        {
                            sql += " and OACalendar_Task.TSType=5 ";
                        }
                        else if (query.type == "job")
                        {
                            sql += " and OACalendar_Task.TSType=25 ";
                        }
                        else if (query.type == "company")
                        {
                            sql += " and OACalendar_Task.TSType=26 ";
                        }
                        else if (query.type == "reject")
                        {
                            sql += " and OACalendar_Task.TSType=85 ";
                        }
                        else if (query.type == "keyconnect_detail")
                        {
                            sql += " and OACalendar_Task.TSType=2 ";
                        }
                        else if (query.type == "expiration_of_contract")
                        {
                            sql += " and OACalendar_Task.TSType=26 and OACalendar_Task.category='合同到期提醒' ";
                        }
                        else if (query.type == "tasks")
                        {
                            sql += " and OACalendar_Task.TSType=81 ";
                        }
                        else if (query.type == "invoice")
                        {
                            sql += " and OACalendar_Task.TSType in (23,235,238) ";
                        }
                        else if (query.type == "next_connect")
                        {
                            sql += " and OACalendar_Task.category='下次联系提醒' ";
                        }
                        else if (query.type == "expect")
                        {
                            sql += " and OACalendar_Task.category='预计看机会时间' ";
                        }
                        else if (query.type == "推荐BD")
                        {
                            // The type key compared here is the Chinese text '推荐BD', while the
                            // category matched is 'Recommend BD'.
                            sql += " and OACalendar_Task.category='Recommend BD' ";
                        }
                        else if (query.type == "expectOnboard")
                        {
                            sql += " and OACalendar_Task.category='预计上班提醒' ";
                        }
                        else if (query.type == "probationEnd")
                        {
                            sql += " and OACalendar_Task.category='Probation End' ";
                        }
                        else if (query.type == "expectTime")
                        {
                            sql += " and OACalendar_Task.category='预计开票提醒' ";
                        }
                        else if (query.type == "expectApply")
                        {
                            sql += " and OACalendar_Task.category='业绩分配预计申请发票日期' ";
                        }
                        else if (query.type == "onboardFollow")
                        {
                            // onboardFollow also changes how the loop names candidate targets,
                            // inserting the task Remark after the name.
                            sql += " and OACalendar_Task.category='人选入职后跟进提醒' ";
                        }
                        
                        
                        
                        DataView dv = tda.ExecuteWithQuery(sql).Tables[0].DefaultView;
                        List<todo_todo> liststd = new List<todo_todo>();
                        foreach (DataRowView dr in dv)
                        {
                            // A row that throws is left out and the loop continues. This happens,
                            // for example, on a non-numeric FID, CreUser, ID or ToUsers entry.
                            try
                            {
                                todo_todo todo = new todo_todo();
                                todo_category category = new todo_category();
                                // Color is chosen by TSType first, and by Category only when
                                // TSType is none of 7, 5, 6, 81, 85, 86 or 77. TSType 7 gets a
                                // separate color when Remark starts with '企业初试：'. TSType 5 picks
                                // its color from Category and has its own fallback.
                                if (dr["TSType"].ToString() == "7")
                                {
                                    if (dr["Remark"].ToString().IndexOf("企业初试：")==0)
                                    {
                                        category.color = "#36628B";//初试另设颜色
                                        }
                                        else
                                        {
                                    category.color = "#36648B";
                                        }
                                }
                                else if (dr["TSType"].ToString() == "5")
                                {
                                if (dr["Category"].ToString() == "Contact Call")
                                {
                                    category.color = "#7B68EE";
                                    }
                                else if (dr["Category"].ToString() == "Candidate Call")
                                {
                                    category.color = "#00BFFF";
                                }
                                else if (dr["Category"].ToString() == "Candidate Interview")
                                {
                                    category.color = "#00688B";
                                }
                                else if (dr["Category"].ToString() == "重点人选")
                                {
                                    category.color = "#DFB900";
                                }
                                else if (dr["Category"].ToString() == "微信聊")
                                {
                                    category.color = "#07C160";
                                }
                                else 
                                {
                                    category.color = "#990033";
                                }
                            }
                            else if (dr["TSType"].ToString() == "6")
                            {
                                category.color = "#550033";
                            }
                            else if (dr["TSType"].ToString() == "81")
                            {
                                category.color = "#EE7621";
                            }
                            else if (dr["TSType"].ToString() == "85")
                            {
                                category.color = "#000000";
                            }
                            else if (dr["TSType"].ToString() == "86")
                            {
                                category.color = "#23C6C8";
                            }
                            else if (dr["TSType"].ToString() == "77")
                            {
                                    category.color = "#E9967A";
                            }
                            else if (dr["Category"].ToString() == "Contact Call")
                            {
                                category.color = "#7B68EE";
                            }
                            else if (dr["Category"].ToString() == "Candidate Call")
                            {
                                category.color = "#00BFFF";
                            }
                            else if (dr["Category"].ToString() == "Candidate Interview")
                            {
                                category.color = "#00688B";
                            }
                            else if (dr["Category"].ToString() == "重点人选")
                            {
                                category.color = "#DFB900";
                            }
                            else if (dr["Category"].ToString() == "微信聊")
                            {
                                category.color = "#07C160";
                            }
                            else if (dr["Category"].ToString() == "客户会议") 
                            {
                                category.color = "#E9967A";
                            }
                            else
                            {
                                category.color = "#990033";
                            }
                            // The column is read as lower-case 'category'. DataTable name lookup
                            // ignores case when only one column matches, so this reads the same
                            // column as 'Category'. code keeps the raw value, while zh_CN and
                            // value both use GetCategoryZHCN.
                            category.code = dr["category"].ToString();
                            category.zh_CN = GlobalTodo.GetCategoryZHCN(dr["category"].ToString());
                            category.value = GlobalTodo.GetCategoryZHCN(dr["category"].ToString());
                            todo.category = category;
                                todo.allday = false;
                                // allday is true only when IsAllDay prints as '1'; any other text
                                // leaves it false.
                                if(dr["IsAllDay"].ToString()=="1"){
                                todo.allday = true;
                            }
                            // externalstr is filled only in the widened queries. It holds the name
                            // of the TS row's A0188 person in parentheses, or stays empty if the
                            // lookup returns empty text. It is appended only to candidate targets
                            // below.
                            string externalstr = "";
                            if(alluserdataflag){
                                externalstr = GlobalView.GetChineseA0101byA0188(dr["A0188"].ToString());
                                if (externalstr != "")
                                {
                                    externalstr = "(" + externalstr + ")";
                                }
                                }
                                // TSType 5 and 7 target the candidate in FID, but only when FID is
                                // not '0'; with FID '0' no target is set. Example for
                                // onboardFollow in a widened query: candidate A, Remark R and
                                // owner B give 'A-R(B)'.
                                if (dr["TSType"].ToString() == "5" || dr["TSType"].ToString() == "7")
                                {
                                    if (dr["FID"].ToString()!="0")
                                    {
                                        string A0188str = "";
                                        if (query.type == "onboardFollow")
                                        {
                                            A0188str = "-" + dr["Remark"].ToString();
                                        }
                                    todo.target = new todo_target { id = int.Parse(dr["FID"].ToString()), name = GlobalCandidate.GetResumeA0101ByID(dr["FID"].ToString()) 
                                        + A0188str + externalstr };
                                }
                                }
                                else if (dr["TSType"].ToString() == "25")
                                {
                                todo.target = new todo_target { id = int.Parse(dr["FID"].ToString()), name = GlobalProject.GetPNameByID(dr["FID"].ToString()) };
                                }
                                else if (dr["TSType"].ToString() == "26")
                                {
                                todo.target = new todo_target { id = int.Parse(dr["FID"].ToString()), name = GlobalCompany.GetCNameByID(dr["FID"].ToString()) };
                                }
                                else if (dr["TSType"].ToString() == "2")
                                {
                                todo.target = new todo_target { id = int.Parse(dr["FID"].ToString()), name = GlobalCompany.GetKeyConnectCNameByID(dr["FID"].ToString()) };
                                }
                                else if (dr["TSType"].ToString() == "6")
                                {
                                // Types 6, 23, 85 and 86 use the task Remark as the target name
                                // instead of a lookup.
                                todo.target = new todo_target { id = int.Parse(dr["FID"].ToString()), name = dr["Remark"].ToString() };
                                }
                                else if (dr["TSType"].ToString() == "23")
                                {
                                todo.target = new todo_target { id = int.Parse(dr["FID"].ToString()), name = dr["Remark"].ToString() };
                                }
                                else if (dr["TSType"].ToString() == "85" || dr["TSType"].ToString() == "86")
                                {
                                todo.target = new todo_target { id = int.Parse(dr["FID"].ToString()), name = dr["Remark"].ToString() };
                                }
                                else
                                {
                                // Any other TSType keeps FID as the target id with an empty name.
                                todo.target = new todo_target { id = int.Parse(dr["FID"].ToString()), name = "" };
                            }
                            int tsminadd = 0;
                                if (!Convert.IsDBNull(dr["delta"])&&dr["delta"]!=null)
                                {
                                    tsminadd = int.Parse(dr["delta"].ToString());
                                }                             
                                todo.reminder_date =Convert.ToDateTime(dr["TaskDate"]).AddMinutes(tsminadd).ToString(); 
                                todo.addedBy = new todo_addedBy { chineseName = GlobalView.GetChineseA0101byA0188(dr["CreUser"].ToString()), englishName = GlobalView.GetChineseA0101byA0188(dr["CreUser"].ToString()), id = int.Parse(dr["CreUser"].ToString()) };
                                // Here the code passed to TSTypeToexternal_type is the row's own
                                // TSType.
                                todo.external_type = GlobalView.TSTypeToexternal_type(dr["TSType"].ToString());
                                todo.content = dr["Remark"].ToString();
                                todo.dateAdded = dr["CreTime"].ToString();
                                // done is true only when ReadFlag prints as '1'; 0 or null leave
                                // it false.
                                if (dr["ReadFlag"].ToString() == "1")
                                {
                                    todo.done = true;
                                }
                                else
                                {
                                    todo.done = false;
                                }
                                // candidate_id and external_id both take FID for every type, so a
                                // project or company id also lands in candidate_id.
                                todo.candidate_id = int.Parse(dr["FID"].ToString());
                                todo.delta = tsminadd;
                                todo.date = dr["TaskDate"].ToString();//任务时间
                                todo.external_id = int.Parse(dr["FID"].ToString());
                                todo.id = int.Parse(dr["ID"].ToString());
                                List<todo_users> lustd = new List<todo_users>();
                                // ToUsers holds comma-separated person ids. Empty pieces are
                                // skipped, and each remaining id is parsed and named with the same
                                // lookup used for the creator. Example: '3,,7' gives two users, 3
                                // and 7. A piece that fails int.Parse drops the whole row through
                                // the catch.
                                string[] touser = dr["ToUsers"].ToString().Split(',');
                                foreach (string toid in touser)
                                {
                                    if (toid.Trim() != "")
                                    {
                                        todo_users tstd = new todo_users();
                                        tstd.id = int.Parse(toid);
                                        tstd.chineseName = GlobalView.GetChineseA0101byA0188(toid);
                                        tstd.englishName = tstd.chineseName;
                                        lustd.Add(tstd);
                                    }
                                }
                                todo.users = lustd;
                                liststd.Add(todo);
                            }
                            catch (Exception ex)
                            {

                            }
                        }
                        // The count is the joined query's row count, one per matching TS row, and
                        // it includes rows dropped by the catch.
                        bv<int, int, List<todo_todo>> bjyt = new bv<int, int, List<todo_todo>>(1, dv.Count, liststd);
                        return bjyt;
                    }
                }
            }
        }
}
