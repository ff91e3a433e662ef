/*
 * Builds the text of a SQL WHERE condition for the HR pipeline list from the fields of a
 * JoborderQuery, for use against KeyProjectResume, KeyProject and ZPResumeInfo. Certain byfilter
 * values, and the dashboard flag, return a finished condition at once. Otherwise each matching
 * field appends a clause that starts with " and ", and the leading " and" is cut off at the end.
 * If no clause was added, the result is "1=1". Text values pass through SqlText, which doubles
 * single quotes, before they are placed between quotes.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Security.Cryptography;
using SelsaRio.Core;
using SelsaRio.Entity;
using SelsaRio.Entity.Query;
using SelsaRio.UI.Model;

namespace SelsaRio.Logic
{
    public partial class JobOrderLogic : BaseLogic
    {
        /// <summary>
        /// Turns any value into text for a quoted SQL literal: null becomes an empty string, and
        /// every single quote is doubled, so O'Neil becomes O''Neil.
        /// </summary>
        private static string SqlText(object value)
        {
            if (value == null)
            {
                return "";
            }
            return value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Returns a condition without a leading "and". Most early returns hand back a single
        /// Status clause, and the end of the method hands back the joined clauses or "1=1". Two
        /// early exits can return an empty string: byfilter -8888, and the dashboard branch when
        /// none of its cases matches.
        /// </summary>
        private string GetPipelineQuickFilterByHr(JoborderQuery queryParams)
        {
            string filter = "";
            // The byfilter values below are checked before any other field, so a matching sentinel
            // ignores every other query field.
            if (queryParams.byfilter == -8888)
            {
                return filter;
            }
            if (queryParams.byfilter == -8887)
            {
                filter = " KeyProjectResume.Status in ('4','45') ";
                return filter;
            }
            if (queryParams.byfilter == -8886)
            {
                filter = " KeyProjectResume.Status in ('5','51','52','53','56','58','60','63','65','66','94','96') ";
                return filter;
            }
            // The dashboard branch returns its own condition and never reaches the "and" stripping
            // at the end, so its strings carry no leading "and". The ClientInterview cases are
            // tested first, by value 1, 2 and 3, so they take precedence over OfferSignStart,
            // cStatus "Onboard" and InvoiceStart, in that order.
            if (!Convert.IsDBNull(queryParams.fromDashboard) && queryParams.fromDashboard != null && queryParams.fromDashboard == "true")
            {
                // Cases 1 and 2 need an InterviewCnt of exactly 1 or 2, and case 3 needs more than
                // 2. A null InterviewCnt counts as 0 and so matches none of them.
                if (!Convert.IsDBNull(queryParams.ClientInterview) && queryParams.ClientInterview == 1)
                {
                    filter = " KeyProjectResume.PID in (select id from keyproject where KeyProject.PStatus in ('0')) and KeyProjectResume.Status in ('5','53') and  isnull(KeyProjectResume.InterviewCnt,0)=1 ";
                }
                else if (!Convert.IsDBNull(queryParams.ClientInterview) && queryParams.ClientInterview == 2)
                {
                    filter = " KeyProjectResume.PID in (select id from keyproject where KeyProject.PStatus in ('0')) and KeyProjectResume.Status in ('5','56','58') and  isnull(KeyProjectResume.InterviewCnt,0)=2 ";
                }
                else if (!Convert.IsDBNull(queryParams.ClientInterview) && queryParams.ClientInterview == 3)
                {
                    filter = " KeyProjectResume.PID in (select id from keyproject where KeyProject.PStatus in ('0')) and KeyProjectResume.Status in ('5','56','58','59','60') and  isnull(KeyProjectResume.InterviewCnt,0)>2 ";
                }
                else if (!Convert.IsDBNull(queryParams.OfferSignStart) && queryParams.OfferSignStart != null && queryParams.OfferSignStart != "")
                {
                    filter = " KeyProjectResume.PID in (select id from keyproject where KeyProject.PStatus in ('0')) and KeyProjectResume.Status in ('68','7','71') ";
                }
                else if (!Convert.IsDBNull(queryParams.cStatus) && queryParams.cStatus != null && queryParams.cStatus == "Onboard")
                {
                    filter = " KeyProjectResume.PID in (select id from keyproject where KeyProject.PStatus in ('0')) and KeyProjectResume.Status in ('77') ";
                }
                else if (!Convert.IsDBNull(queryParams.InvoiceStart) && queryParams.InvoiceStart != null && queryParams.InvoiceStart != "")
                {
                    filter = " KeyProjectResume.PID in (select id from keyproject where KeyProject.PStatus in ('0')) and KeyProjectResume.Status in ('68','7') ";
                }
                // Dashboard requests return here even if the result is empty, so fields such as
                // status or name further down are not applied to them.
                return filter;
            }
            // These sentinel checks come after the dashboard test. A dashboard request with
            // byfilter -8885 therefore gets the dashboard condition, not this one.
            if (queryParams.byfilter == -8885)
            {
                filter = "  KeyProjectResume.Status in ('68','7','75','76') ";
                return filter;
            }
            if (queryParams.byfilter == -88851)
            {
                filter = "  KeyProjectResume.Status in ('68','7','75','76','77') ";
                return filter;
            }
            if (queryParams.byfilter == -8889)
            {
                filter = "  KeyProjectResume.Status in ('77') ";
                return filter;
            }
            if (queryParams.byfilter == -88891)
            {
                filter = "  KeyProjectResume.Status in ('78') ";
                return filter;
            }
            if (queryParams.byfilter == -88892)
            {
                filter = " KeyProjectResume.Status in ('99') ";
                return filter;
            }
            if (queryParams.byfilter == -8884)
            {
                filter = "  KeyProjectResume.Status in ('8','88','89','90','91','92','62','84') ";
                return filter;
            }
            if (queryParams.byfilter == -8883)
            {
                filter = "  KeyProjectResume.Status in ('0','1','10','12','13','14','15','18') ";
                return filter;
            }
            // From here on, every appended clause starts with " and ", and the final Substring
            // relies on this. The status word picks a set of KeyProject.PStatus codes, and unknown
            // words add nothing.
            if (queryParams.status != null && queryParams.status != "")
            {
                if (queryParams.status == "Live")
                {
                    filter += " and KeyProject.PStatus in ('0')";
                }
                else if (queryParams.status == "Successful")
                {
                    filter += " and KeyProject.PStatus in ('8','5','3')";
                }
                else if (queryParams.status == "Failed")
                {
                    filter += " and KeyProject.PStatus in ('7')";
                }
                else if (queryParams.status == "Pending")
                {
                    filter += " and KeyProject.PStatus in ('9')";
                }
            }
            // pstep is compared with literal strings and works together with pid. The first
            // literal restricts the job itself. The other three restrict KeyProjectResume.PID and
            // require the resume ID in keypr_recommend, KeyInterviewNew or keyproject_ly for that
            // same pid.
            if (queryParams.pstep != null && queryParams.pstep != "")
            {
                if (queryParams.pstep == "人选")
                {
                    filter = filter + " and KeyProject.ID='" + SqlText(queryParams.pid) + "'";
                }
                else if (queryParams.pstep == "推荐")
                {
                    string prefix = filter;
                    filter = prefix + " and KeyProjectResume.PID='" + SqlText(queryParams.pid) + "' and KeyProjectResume.RID in (select RID from keypr_recommend where PID='" + SqlText(queryParams.pid) + "')";
                }
                else if (queryParams.pstep == "面试")
                {
                    string prefix = filter;
                    filter = prefix + " and KeyProjectResume.PID='" + SqlText(queryParams.pid) + "' and KeyProjectResume.RID in (select RID from KeyInterviewNew where PID='" + SqlText(queryParams.pid) + "')";
                }
                else if (queryParams.pstep == "Offer")
                {
                    string prefix = filter;
                    filter = prefix + " and KeyProjectResume.PID='" + SqlText(queryParams.pid) + "' and KeyProjectResume.RID in (select ResumeID from keyproject_ly where PID='" + SqlText(queryParams.pid) + "')";
                }
            }
            // cStatus and type (below) each append a Status list. If both are set, the two lists
            // are ANDed, so a row must be in both to match.
            if (queryParams.cStatus != null && queryParams.cStatus != "")
            {
                if (queryParams.cStatus == "Shortlist")
                {
                    filter += " and KeyProjectResume.Status in ('0','1','10','12','13','14','15','18')";
                }
                else if (queryParams.cStatus == "CVSent")
                {
                    filter += " and KeyProjectResume.Status in ('4','45')";
                }
                else if (queryParams.cStatus == "ClientInterview")
                {
                    filter += " and KeyProjectResume.Status in ('5','51','52','53','56','58','60','63','65','66','94','96')";
                }
                else if (queryParams.cStatus == "OfferSign")
                {
                    filter += " and KeyProjectResume.Status in ('68','7','75','76')";
                }
                else if (queryParams.cStatus == "Onboard")
                {
                    filter += " and KeyProjectResume.Status in ('78','99','77')";
                }
                else if (queryParams.cStatus == "Reject")
                {
                    filter += " and KeyProjectResume.Status in ('8','88','89','90','91','92','62','84')";
                }
            }
            // A project-resume id restricts the result to a single KeyProjectResume row, on top of
            // any other clauses.
            if (queryParams.projectresumeid != null && queryParams.projectresumeid != "")
            {
                filter = filter + " and KeyProjectResume.id='" + SqlText(queryParams.projectresumeid) + "'";
            }
            // Numeric ids use 0 as "not set" and are concatenated unquoted, so they do not pass
            // through SqlText.
            if (queryParams.job_ID != 0)
            {
                filter = filter + " and KeyProject.id=" + queryParams.job_ID;
            }
            // The type values map to the same status lists as cStatus, except "invoice". The
            // "onboard" list includes 78 and 99 as well as 77.
            if (queryParams.type != null && queryParams.type != "")
            {
                if (queryParams.type == "newShort")
                {
                    filter += " and KeyProjectResume.Status in ('0','1','10','12','13','14','15','18')";
                }
                else if (queryParams.type == "toInterview")
                {
                    filter += " and KeyProjectResume.Status in ('4','45')";
                }
                else if (queryParams.type == "clientInterview")
                {
                    filter += " and KeyProjectResume.Status in ('5','51','52','53','56','58','60','63','65','66','94','96')";
                }
                else if (queryParams.type == "offered")
                {
                    filter += " and KeyProjectResume.Status in ('68','7','75','76')";
                }
                else if (queryParams.type == "invoice")
                {
                    filter += " and KeyProjectResume.Status in ('74','79')";
                }
                else if (queryParams.type == "onboard")
                {
                    filter += " and KeyProjectResume.Status in ('78','99','77')";
                }
                else if (queryParams.type == "rejected")
                {
                    filter += " and KeyProjectResume.Status in ('8','88','89','90','91','92','62','84')";
                }
            }
            // The text filters below wrap the value in % wildcards for a contains-style LIKE match
            // on the named column.
            if (queryParams.jobTitle__icontains != null && queryParams.jobTitle__icontains != "")
            {
                filter = filter + " and (KeyProject.PName like '%" + SqlText(queryParams.jobTitle__icontains) + "%') ";
            }
            // PResponse__icontains takes precedence. PResponse is used only when it is empty, and
            // then it is trimmed and matched against employee names in A01 to find main
            // consultants.
            if (queryParams.PResponse__icontains != null && queryParams.PResponse__icontains != "")
            {
                filter = filter + " and (PResponse like '%" + SqlText(queryParams.PResponse__icontains) + "%') ";
            }
            else if (queryParams.PResponse != null && queryParams.PResponse != "")
            {
                filter = filter + " and (KeyProject.MainConsultant in (select A0188 from A01 where A0101 like '%" + SqlText(queryParams.PResponse.ToString().Trim()) + "%')) ";
            }
            if (queryParams.client__id__eq != 0)
            {
                filter = filter + " and (PCustomer=" + queryParams.client__id__eq + ") ";
            }
            // Client names are trimmed on the database side before matching, so stored leading or
            // trailing spaces do not block a match.
            if (queryParams.client__name__icontains != null && queryParams.client__name__icontains != "")
            {
                filter = filter + " and (KeyProject.PCustomer in (select id from keycustomer where ltrim(rtrim(cname)) like '%" + SqlText(queryParams.client__name__icontains) + "%'))";
            }
            if (queryParams.folder_id != null && queryParams.folder_id != "")
            {
                // The folder id is a prefix match (trailing % only), so a folder also selects rows
                // filed under ids that begin with it.
                filter = filter + " and (KeyProjectResume.ID in (select ProjectResumeID from KeyPipeline_SC where FolderID like '" + SqlText(queryParams.folder_id) + "%'))";
            }
            if (queryParams.name != null && queryParams.name != "")
            {
                filter = filter + " and (ZPResumeInfo.A0101 like '%" + SqlText(queryParams.name) + "%')";
            }
            // A plus sign in keywords becomes a space before the full-text clause is built by
            // TZPShareData. The field name it returns through fullTextField is not used here.
            if (queryParams.keywords != null && queryParams.keywords != "")
            {
                string fullTextField = "";
                string keywords = queryParams.keywords.Replace("+", " ");
                filter += TZPShareData.GetQuickFilterFullText(keywords, ref fullTextField);
            }
            if (queryParams.mobile != null && queryParams.mobile != "")
            {
                filter = filter + " and (ZPResumeInfo.A0118 like '%" + SqlText(queryParams.mobile) + "%')";
            }
            if (queryParams.tags != null && queryParams.tags != "")
            {
                // Commas in tags are replaced with the literal " 并 " before TZPShareData formats
                // the Tags clause.
                string tags = queryParams.tags.Replace(",", " 并 ");
                filter += TZPShareData.FormatQuickFilterItem("Tags", tags);
            }
            // The comma-separated industry ids are ORed together inside one bracket. For example,
            // "3,,5" yields " and (KeyProject.F1='3'  or KeyProject.F1='5'  )". The blank entry is
            // skipped, and "0" alone means no filter.
            if (queryParams.client__industry__id__eq != null && queryParams.client__industry__id__eq != "" && queryParams.client__industry__id__eq != "0")
            {
                int industryIndex = 0;
                string[] industryIds = queryParams.client__industry__id__eq.Split(',');
                foreach (string industryId in industryIds)
                {
                    // The Trim is used only for the blank test. The id is inserted as written, so
                    // " 5" keeps its space inside the quotes.
                    if (!(industryId.Trim() == ""))
                    {
                        industryIndex++;
                        if (industryIndex == 1)
                        {
                            filter = filter + " and (KeyProject.F1='" + SqlText(industryId) + "' ";
                        }
                        else
                        {
                            filter = filter + " or KeyProject.F1='" + SqlText(industryId) + "' ";
                        }
                    }
                }
                // The bracket is closed only if it was opened. An input of only commas and spaces
                // adds nothing at all.
                if (industryIndex > 0)
                {
                    filter += " )";
                }
            }
            // Function ids follow the same OR-group pattern as industries, but each id is a prefix
            // LIKE on KeyProject.A0204. So "12" also matches codes such as "123".
            if (queryParams.function_id != null && queryParams.function_id.ToString() != "" && queryParams.function_id.ToString() != "0")
            {
                int functionIndex = 0;
                string[] functionIds = queryParams.function_id.Split(',');
                foreach (string functionId in functionIds)
                {
                    if (!(functionId.Trim() == ""))
                    {
                        functionIndex++;
                        if (functionIndex == 1)
                        {
                            filter = filter + " and (KeyProject.A0204 like '" + SqlText(functionId) + "%' ";
                        }
                        else
                        {
                            filter = filter + " or KeyProject.A0204 like '" + SqlText(functionId) + "%' ";
                        }
                    }
                }
                if (functionIndex > 0)
                {
                    filter += ") ";
                }
            }
            // A user matches a project either as its creator or as a member of any role in
            // KeyProjectGroup.
            if (queryParams.user_id != 0)
            {
                string prefix = filter;
                filter = prefix + " and ((KeyProject.PCreater=" + queryParams.user_id + " or KeyProject.ID in (select PID from KeyProjectGroup where A0188=" + queryParams.user_id + " ))) ";
            }
            // The BD filter is independent of the role chain below, so it can be combined with any
            // of those filters.
            if (queryParams.bd_id != 0)
            {
                filter = filter + " and (KeyProject.ID in (select PID from KeyProjectGroup where A0188=" + queryParams.bd_id + " and Type='BD')) ";
            }
            // Only the first non-zero id in the order main consultant, creator, consultant,
            // researcher is applied. The later ones are ignored when an earlier one is set.
            if (queryParams.main_consultant_id != 0)
            {
                filter = filter + " and (KeyProject.ID in (select PID from KeyProjectGroup where A0188=" + queryParams.main_consultant_id + " and Type='Main Consultant')) ";
            }
            else if (queryParams.pcreater_id != 0)
            {
                filter = filter + " and (KeyProject.PCreater=" + queryParams.pcreater_id + ") ";
            }
            else if (queryParams.consultant_id != 0)
            {
                filter = filter + " and (KeyProject.ID in (select PID from KeyProjectGroup where A0188=" + queryParams.consultant_id + " and Type='Consultant')) ";
            }
            else if (queryParams.researcher_id != 0)
            {
                filter = filter + " and (KeyProject.ID in (select PID from KeyProjectGroup where A0188=" + queryParams.researcher_id + " and Type='Researcher')) ";
            }
            // A team matches by department code prefix, so a parent department code also covers
            // its sub-departments.
            if (queryParams.team_id != null && queryParams.team_id.ToString() != "" && queryParams.team_id.ToString() != "0")
            {
                // When the global project filter flag is "1", only group membership counts. With
                // any other value, projects created by someone in the department also match.
                if (GlobalView.GetProjectFilterFlagParam() == "1")
                {
                    filter = filter + " and (KeyProject.ID in (select PID from KeyProjectGroup where A0188 in (select A0188 from A01 where Dept_Code like '" + SqlText(queryParams.team_id) + "%'))  )";
                }
                else
                {
                    string prefix = filter;
                    filter = prefix + " and (KeyProject.ID in (select PID from KeyProjectGroup where A0188 in (select A0188 from A01 where Dept_Code like '" + SqlText(queryParams.team_id) + "%')) or PCreater in (select A0188 from A01 where Dept_Code like '" + SqlText(queryParams.team_id) + "%') )";
                }
            }
            // A filter that is empty or only spaces means no field applied, and "1=1" keeps the
            // caller's WHERE clause valid.
            if (filter.Trim() != "")
            {
                // This drops the first four characters, " and", from the first clause. For
                // example, " and KeyProject.PStatus in ('0')" becomes " KeyProject.PStatus in
                // ('0')". It is correct only when the first appended piece starts with those four
                // characters.
                filter = filter.Substring(4, filter.Length - 4);
            }
            else
            {
                return "1=1";
            }
            return filter;
        }
    }
}
