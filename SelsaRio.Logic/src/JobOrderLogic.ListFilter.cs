/*
 * Builds the SQL WHERE condition for the job-order (KeyProject) list from a JoborderQuery and the
 * current user. A set of special byfilter codes and the dashboard flag each return a finished
 * condition at once, and none of the later parameters are applied to those results. Otherwise the
 * method adds a visibility clause for the user and then one " and ..." fragment for each filled
 * parameter. At the end it removes the leading " and" or falls back to "1=1". Global flags read
 * through GlobalView change several branches. When a job title is searched, the method also writes
 * a row to KeyJK_3, so calling it has a database side effect.
 */
using SelsaRio.Entity.Query;
using LsDataAccess;
using System;
using SelsaRio.Core;

namespace SelsaRio.Logic
{
	public partial class JobOrderLogic : BaseLogic
	{
		/// <summary>
		/// Returns a condition fragment without the WHERE keyword. Early-return branches hand back
		/// their own text as built. The general path builds a string in which every piece starts
		/// with " and", and trims that prefix at the end. Most parameters count as absent when they
		/// are null, empty or 0; present parameters are combined with AND.
		/// </summary>
		private string GetQuickFilter(JoborderQuery queryParams)
		{
			// Starts empty. Early branches overwrite it, while the general path only appends to
			// it, so at the end it is either empty or begins with " and".
			string str = "";
			// The dashboard path applies when byfilter is -8888, or when fromDashboard is the
			// string "true" whatever byfilter holds. Every branch inside returns, so client,
			// status, keyword and the other later filters are ignored here.
			if ((queryParams.byfilter == -8888) || (!Convert.IsDBNull(queryParams.fromDashboard) && queryParams.fromDashboard != null && queryParams.fromDashboard == "true"))
			{
				// With the MyProjectArea flag set to "1", visibility is narrowed to projects where
				// the user is in KeyProjectGroup or is PCreater. Team members found through
				// TWebUser.GetTableFilter and shared projects do not count on this path.
				if (GlobalView.GetMyProjectAreaFlagParam() == "1")
				{
					// The HomeProject flag case needs all three conditions: flag "1", byfilter
					// exactly 0 and the dashboard flag. In that case the result is only the
					// PStatus '0' rows with Share = 1, and no membership check is added.
					if (GlobalView.GetHomeProjectFlagParam() == "1" && queryParams.byfilter == 0 && !Convert.IsDBNull(queryParams.fromDashboard) && queryParams.fromDashboard != null && queryParams.fromDashboard == "true")
					{
						string str2 = " KeyProject.PStatus in ('0') and isnull(KeyProject.share,0)=1 ";
						return str2;
					}
					str = " KeyProject.PStatus in ('0') ";
					// Any non-null istop adds the IsTop = 1 condition; the value itself is never
					// compared.
					if (queryParams.istop != null)
					{
						str = str + " and isnull(KeyProject.IsTop,0)=1 ";
					}
					str = str + " and (ID in (select PID from KeyProjectGroup where A0188=" + Convert.ToString(this.user.UserID) + ") " + " or PCreater=" + Convert.ToString(this.user.UserID) + "  )";
					return str;
				}
				str = " KeyProject.PStatus in ('0') ";
				if (queryParams.istop != null)
				{
					str = str + " and isnull(KeyProject.IsTop,0)=1 ";
				}
				// For UserID -99 no visibility clause is appended, so every project that matches
				// the status condition is returned.
				if (this.user.UserID != -99)
				{
					// The standard visibility rule allows five cases, joined by OR: the user is a
					// group member, a user selected by TWebUser.GetTableFilter is a member, the
					// user is the creator, a selected user is the creator, or Share = 1. The same
					// text is repeated in most branches below, so a change to the rule has to be
					// made in every copy.
					str = str + " and (ID in (select PID from KeyProjectGroup where A0188=" + Convert.ToString(this.user.UserID) + ") " + " or ID in (select PID from KeyProjectGroup " + " where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", this.user.UserID) + ") ) " + " or PCreater=" + Convert.ToString(this.user.UserID) + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", this.user.UserID) + ") " + " or isnull(KeyProject.Share,0)=1 )";
				}
				return str;
			}
			// -8881 restricts to the 50 highest-id ZPSS1_Pro rows for this user, ordered by id
			// descending, and then applies the same two visibility variants as the dashboard path.
			if (queryParams.byfilter == -8881)
			{
				if (GlobalView.GetMyProjectAreaFlagParam() == "1")
				{
					str = " (KeyProject.ID in (select top 50 ProjectID from ZPSS1_Pro where A0188=" + this.user.UserID + " order by id desc)) ";
					str = str + " and (ID in (select PID from KeyProjectGroup where A0188=" + Convert.ToString(this.user.UserID) + ") " + " or PCreater=" + Convert.ToString(this.user.UserID) + "  )";
					return str;
				}
				str = " (KeyProject.ID in (select top 50 ProjectID from ZPSS1_Pro where A0188=" + this.user.UserID + " order by id desc)) ";
				if (this.user.UserID != -99)
				{
					str = str + " and (ID in (select PID from KeyProjectGroup where A0188=" + Convert.ToString(this.user.UserID) + ") " + " or ID in (select PID from KeyProjectGroup " + " where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", this.user.UserID) + ") ) " + " or PCreater=" + Convert.ToString(this.user.UserID) + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", this.user.UserID) + ") " + " or isnull(KeyProject.Share,0)=1 )";
				}
				return str;
			}
			// Creator-only view. It has no status condition and no visibility clause, and the
			// check does not depend on UserID being -99.
			if (queryParams.byfilter == -8883)
			{
				return " KeyProject.PCreater=" + Convert.ToString(this.user.UserID) + "";
			}
			// Keeps PStatus '0' projects that have no keyproject_ly row with LYStatus '68', '7' or
			// '77'. A single such row anywhere excludes the project.
			if (queryParams.byfilter == -88881)
			{
				str = " KeyProject.PStatus in ('0') and KeyProject.ID not in (select PID from keyproject_ly where LYStatus in ('68','7','77')) ";
				if (this.user.UserID != -99)
				{
					str = str + " and (ID in (select PID from KeyProjectGroup where A0188=" + Convert.ToString(this.user.UserID) + ") " + " or ID in (select PID from KeyProjectGroup " + " where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", this.user.UserID) + ") ) " + " or PCreater=" + Convert.ToString(this.user.UserID) + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", this.user.UserID) + ") " + " or isnull(KeyProject.Share,0)=1 )";
				}
				return str;
			}
			// The counterpart of -88881 for LYStatus '68' or '7': at least one matching
			// keyproject_ly row is required.
			if (queryParams.byfilter == -88882)
			{
				str = " KeyProject.PStatus in ('0') and KeyProject.ID in (select PID from keyproject_ly where LYStatus in ('68','7')) ";
				if (this.user.UserID != -99)
				{
					str = str + " and (ID in (select PID from KeyProjectGroup where A0188=" + Convert.ToString(this.user.UserID) + ") " + " or ID in (select PID from KeyProjectGroup " + " where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", this.user.UserID) + ") ) " + " or PCreater=" + Convert.ToString(this.user.UserID) + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", this.user.UserID) + ") " + " or isnull(KeyProject.Share,0)=1 )";
				}
				return str;
			}
			// Requires OpenNet 1 or 2 (null is treated as 0, so it fails) and MainConsultant equal
			// to the current user. The visibility clause is still ANDed on for users other than
			// -99.
			if (queryParams.byfilter == -88801)
			{
				str = " KeyProject.PStatus in ('0') and isnull(OpenNet,0) in (1,2) and KeyProject.MainConsultant=" + Convert.ToString(this.user.UserID) + "";
				if (this.user.UserID != -99)
				{
					str = str + " and (ID in (select PID from KeyProjectGroup where A0188=" + Convert.ToString(this.user.UserID) + ") " + " or ID in (select PID from KeyProjectGroup " + " where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", this.user.UserID) + ") ) " + " or PCreater=" + Convert.ToString(this.user.UserID) + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", this.user.UserID) + ") " + " or isnull(KeyProject.Share,0)=1 )";
				}
				return str;
			}
			// OpenNet 1 or 2 with no PStatus condition, so projects in any status are listed.
			if (queryParams.byfilter == -88802)
			{
				str = " isnull(OpenNet,0) in (1,2) ";
				if (this.user.UserID != -99)
				{
					str = str + " and (ID in (select PID from KeyProjectGroup where A0188=" + Convert.ToString(this.user.UserID) + ") " + " or ID in (select PID from KeyProjectGroup " + " where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", this.user.UserID) + ") ) " + " or PCreater=" + Convert.ToString(this.user.UserID) + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", this.user.UserID) + ") " + " or isnull(KeyProject.Share,0)=1 )";
				}
				return str;
			}
			// Same shape as -88882 but matches only LYStatus '77'.
			if (queryParams.byfilter == -88883)
			{
				str = " KeyProject.PStatus in ('0') and KeyProject.ID in (select PID from keyproject_ly where LYStatus in ('77')) ";
				if (this.user.UserID != -99)
				{
					str = str + " and (ID in (select PID from KeyProjectGroup where A0188=" + Convert.ToString(this.user.UserID) + ") " + " or ID in (select PID from KeyProjectGroup " + " where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", this.user.UserID) + ") ) " + " or PCreater=" + Convert.ToString(this.user.UserID) + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", this.user.UserID) + ") " + " or isnull(KeyProject.Share,0)=1 )";
				}
				return str;
			}
			// Complement view: PStatus '0' projects that are outside the set the user can normally
			// see.
			if (queryParams.byfilter == -8880)
			{
				if (GlobalView.GetMyProjectAreaFlagParam() == "1")
				{
					str = " KeyProject.PStatus in ('0')";
					// Excludes the projects where the user is a member or the creator. All other
					// PStatus '0' projects, shared ones included, remain.
					str = str + " and keyproject.id not in ( select id from keyproject where ( (ID in (select PID from KeyProjectGroup where A0188=" + Convert.ToString(this.user.UserID) + ") " + " or PCreater=" + Convert.ToString(this.user.UserID) + "  ))) ";
					return str;
				}
				str = " KeyProject.PStatus in ('0')";
				if (this.user.UserID != -99)
				{
					// The subquery holds the full five-part visibility set, and NOT IN removes it.
					// The result is PStatus '0' projects that are neither the user's nor visible
					// to their team nor shared.
					str = str + " and KeyProject.ID not in (select ID from KeyProject where (ID in (select PID from KeyProjectGroup where A0188=" + Convert.ToString(this.user.UserID) + ") " + " or ID in (select PID from KeyProjectGroup " + " where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", this.user.UserID) + ") ) " + " or PCreater=" + Convert.ToString(this.user.UserID) + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", this.user.UserID) + ") " + " or isnull(KeyProject.Share,0)=1 )) ";
				}
				else
				{
					// User -99 gets no restriction elsewhere, so the set to exclude would be
					// everything. "1=2" makes the result empty to match.
					str = str + " and (1=2)";
				}
				return str;
			}
			// The -8887, -8886 and -8885 branches share one shape and differ only in the PStatus
			// list: '8','5','3'; then '9'; then '7'.
			if (queryParams.byfilter == -8887)
			{
				if (GlobalView.GetMyProjectAreaFlagParam() == "1")
				{
					str = " KeyProject.PStatus in ('8','5','3')";
					str = str + " and (ID in (select PID from KeyProjectGroup where A0188=" + Convert.ToString(this.user.UserID) + ") " + " or PCreater=" + Convert.ToString(this.user.UserID) + "  )";
					return str;
				}
				str = " KeyProject.PStatus in ('8','5','3')";
				if (this.user.UserID != -99)
				{
					str = str + " and (ID in (select PID from KeyProjectGroup where A0188=" + Convert.ToString(this.user.UserID) + ") " + " or ID in (select PID from KeyProjectGroup " + " where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", this.user.UserID) + ") ) " + " or PCreater=" + Convert.ToString(this.user.UserID) + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", this.user.UserID) + ") " + " or isnull(KeyProject.Share,0)=1)";
				}
				return str;
			}
			if (queryParams.byfilter == -8886)
			{
				if (GlobalView.GetMyProjectAreaFlagParam() == "1")
				{
					str = " KeyProject.PStatus in ('9')";
					str = str + " and (ID in (select PID from KeyProjectGroup where A0188=" + Convert.ToString(this.user.UserID) + ") " + " or PCreater=" + Convert.ToString(this.user.UserID) + "  )";
					return str;
				}
				str = " KeyProject.PStatus in ('9')";
				if (this.user.UserID != -99)
				{
					str = str + " and (ID in (select PID from KeyProjectGroup where A0188=" + Convert.ToString(this.user.UserID) + ") " + " or ID in (select PID from KeyProjectGroup " + " where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", this.user.UserID) + ") ) " + " or PCreater=" + Convert.ToString(this.user.UserID) + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", this.user.UserID) + ") " + " or isnull(KeyProject.Share,0)=1)";
				}
				return str;
			}
			if (queryParams.byfilter == -8885)
			{
				if (GlobalView.GetMyProjectAreaFlagParam() == "1")
				{
					str = " KeyProject.PStatus in ('7')";
					str = str + " and (ID in (select PID from KeyProjectGroup where A0188=" + Convert.ToString(this.user.UserID) + ") " + " or PCreater=" + Convert.ToString(this.user.UserID) + "  )";
					return str;
				}
				str = " KeyProject.PStatus in ('7')";
				if (this.user.UserID != -99)
				{
					str = str + " and (ID in (select PID from KeyProjectGroup where A0188=" + Convert.ToString(this.user.UserID) + ") " + " or ID in (select PID from KeyProjectGroup " + " where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", this.user.UserID) + ") ) " + " or PCreater=" + Convert.ToString(this.user.UserID) + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", this.user.UserID) + ") " + " or isnull(KeyProject.Share,0)=1)";
				}
				return str;
			}
			if (queryParams.byfilter == -8884)
			{
				// Matches users listed in the semicolon-separated AttentionedList. The leading ';'
				// lets the first entry match too. For example, "12;34;" becomes ";12;34;", which
				// matches '%;34;%' for user 34 and also for 12. An entry counts only when a ';'
				// follows it.
				return " (';' + isnull(KeyProject.AttentionedList,'')) like '%;" + Convert.ToString(this.user.UserID) + ";%'";
			}
			// Lists every status except the four excluded PStatus values, then adds the usual
			// visibility clause.
			if (queryParams.byfilter == -8889)
			{
				str = " (KeyProject.PStatus<>'-1' and KeyProject.PStatus<>'93' and KeyProject.PStatus<>'95' and KeyProject.PStatus<>'97')";
				if (this.user.UserID != -99)
				{
					str = str + " and (ID in (select PID from KeyProjectGroup where A0188=" + Convert.ToString(this.user.UserID) + ") " + " or ID in (select PID from KeyProjectGroup " + " where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", this.user.UserID) + ") ) " + " or PCreater=" + Convert.ToString(this.user.UserID) + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", this.user.UserID) + ") " + " or isnull(KeyProject.Share,0)=1)";
				}
				return str;
			}
			// The three HLYPID branches need a non-zero HLYPID and add no visibility clause, so
			// every user sees the same rows: -7881 is PStatus '93', -7882 is any status except
			// '93' and '97', and -7883 is PStatus '97'.
			if (queryParams.byfilter == -7881)
			{
				str = " KeyProject.PStatus='93' and isnull(HLYPID,0)<>0 ";
				return str;
			}
			if (queryParams.byfilter == -7882)
			{
				str = " (KeyProject.PStatus<>'93' and KeyProject.PStatus<>'97') and isnull(HLYPID,0)<>0 ";
				return str;
			}
			if (queryParams.byfilter == -7883)
			{
				str = " (KeyProject.PStatus='97') and isnull(HLYPID,0)<>0 ";
				return str;
			}
			// General path. str is still empty here, so this clause (when added) becomes the first
			// " and" fragment. The final Substring strips that prefix.
			if (this.user.UserID != -99)
			{
				str = str + " and (ID in (select PID from KeyProjectGroup where A0188=" + Convert.ToString(this.user.UserID) + ") " + " or ID in (select PID from KeyProjectGroup " + " where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", this.user.UserID) + ") ) " + " or PCreater=" + Convert.ToString(this.user.UserID) + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", this.user.UserID) + ") " + " or isnull(KeyProject.Share,0)=1)";
			}
			// A non-zero client__id__eq first adds the customer condition to the visibility
			// clause. The flag checks below can then replace the whole string.
			if (queryParams.client__id__eq != 0)
			{
				str = str + " and (PCustomer=" + Convert.ToString(queryParams.client__id__eq) + ") ";
				// With the CustomerProPageRight flag at "1", str is reset, so the visibility
				// clause from above is dropped and only the customer condition remains.
				if (GlobalView.GetCustomerProPageRightFlagParam() == "1")
				{
					str = "";
					str = str + " and (PCustomer=" + Convert.ToString(queryParams.client__id__eq) + ") ";
				}
				else if (GlobalView.GetCustomerProPageRightFlagParam() == "2")
				{
					// With the flag at "2", the reset happens only when GetCustomerBDUser for this
					// customer returns the current UserID. Otherwise both the visibility clause
					// and the customer condition are kept.
					if (GlobalCompany.GetCustomerBDUser(Convert.ToString(queryParams.client__id__eq)) == this.user.UserID)
					{
						str = "";
						str = str + " and (PCustomer=" + Convert.ToString(queryParams.client__id__eq) + ") ";
					}
				}
			}
			// Known labels map to PStatus lists. "1" means "followed by me" through the same
			// AttentionedList pattern as -8884. Any other value adds nothing.
			if (queryParams.status != null && queryParams.status != "")
			{
				if (queryParams.status == "Live")
				{
					str = str + " and KeyProject.PStatus in ('0','5','3')";
				}
				else if (queryParams.status == "Successful")
				{
					str = str + " and KeyProject.PStatus in ('8')";
				}
				else if (queryParams.status == "Failed")
				{
					str = str + " and KeyProject.PStatus in ('7')";
				}
				else if (queryParams.status == "Pending")
				{
					str = str + " and KeyProject.PStatus in ('9')";
				}
				else if (queryParams.status == "Cancelled")
				{
					str = str + " and KeyProject.PStatus in ('6')";
				}
				else if (queryParams.status == "1")
				{
					str = str + " and ((';' + isnull(KeyProject.AttentionedList,'')) like '%;" + Convert.ToString(this.user.UserID) + ";%') ";
				}
			}
			// "1" keeps projects with a KeyProjectResume row whose RID is the user id. Any other
			// non-empty value, such as "0", keeps the projects without one.
			if (queryParams.jobsType != null && queryParams.jobsType != "")
			{
				if (queryParams.jobsType == "1")
				{
					str = str + " and KeyProject.ID in (select PID from KeyProjectResume where RID=" + Convert.ToString(this.user.UserID) + ")";
				}
				else
				{
					str = str + " and KeyProject.ID not in (select PID from KeyProjectResume where RID=" + Convert.ToString(this.user.UserID) + ")";
				}
			}
			// A job-title search builds the name condition and then logs the search term.
			if (queryParams.jobTitle__icontains != null && queryParams.jobTitle__icontains != "")
			{
				// When a candidate_id is present, a plain substring match on PName is used. With
				// the CVAddToProSearch flag not "1", customer names from KeyCustomer also match.
				if (!Convert.IsDBNull(queryParams.candidate_id) && queryParams.candidate_id != null && queryParams.candidate_id != "")
				{
					if (GlobalView.GetCVAddToProSearchFlagParam() == "1")
					{
						str = str + " and (PName like '%" + queryParams.jobTitle__icontains.Replace("'", "''") + "%' ) ";
					}
					else
					{
						str = str + " and (PName like '%" + queryParams.jobTitle__icontains.Replace("'", "''") + "%' " + "or PCustomer in (select ID from KeyCustomer where CName like '%" + queryParams.jobTitle__icontains.Replace("'", "''") + "%')) ";
					}
				}
				else
				{
					// Without a candidate, TZPShareData.FormatQuickFilterItemForAndOr builds the
					// condition on KeyProject.PName from the quote-escaped search text.
					str = str + " and " + TZPShareData.FormatQuickFilterItemForAndOr("KeyProject.PName", queryParams.jobTitle__icontains.Replace("'", "''"));
				}
				// Each call with a job title inserts one KeyJK_3 row holding the user id, the
				// server time and the escaped keyword. Building the same filter twice, for example
				// once for a count and once for a page, logs the term twice.
				TDataAccess tDataAccess = new TDataAccess();
				string str3 = "";
				str3 = "insert into KeyJK_3 (A0188,Date,KeyWord) values (" + Convert.ToString(this.user.UserID) + ",getdate(),'" + queryParams.jobTitle__icontains.Replace("'", "''") + "')";
				tDataAccess.ExecuteNonQuery(str3);
			}
			decimal salaryFrom;
			decimal salaryTo;
			// Both salary bounds must be present and parse as decimals, or nothing is added. The
			// parse only validates; the original strings are what go into the SQL.
			if (queryParams.annualSalary__gte != null && queryParams.annualSalary__gte != "" && queryParams.annualSalary__lte != null && queryParams.annualSalary__lte != "" && decimal.TryParse(queryParams.annualSalary__gte, out salaryFrom) && decimal.TryParse(queryParams.annualSalary__lte, out salaryTo))
			{
				str = str + " and annualSalaryFrom>=" + queryParams.annualSalary__gte.ToString() + " and annualSalaryEnd<=" + queryParams.annualSalary__lte + "";
			}
			// Each recognised education label maps to a quoted list of Education values. The "and
			// above" labels expand to several degrees, and the single-degree labels map to
			// themselves.
			if (queryParams.education_bg != null && queryParams.education_bg != "")
			{
				string str4 = "";
				if (queryParams.education_bg == "本科及以上")
				{
					str4 = " '本科','硕士','博士','MBA' ";
				}
				else if (queryParams.education_bg == "硕士及以上")
				{
					str4 = " '硕士','博士','MBA' ";
				}
				else if (queryParams.education_bg == "大专及以上")
				{
					str4 = " '大专','本科','硕士','博士','MBA' ";
				}
				else if (queryParams.education_bg == "博士")
				{
					str4 = " '博士' ";
				}
				else if (queryParams.education_bg == "博士后")
				{
					str4 = " '博士后' ";
				}
				else if (queryParams.education_bg == "高中及以下")
				{
					str4 = " '高中','初中','职高','中专' ";
				}
				else if (queryParams.education_bg == "本科")
				{
					str4 = " '本科' ";
				}
				else if (queryParams.education_bg == "硕士")
				{
					str4 = " '硕士' ";
				}
				str = str + " and Education in (" + str4 + ") ";
			}
			// Both end-date bounds are required, and one bound alone is ignored. BETWEEN includes
			// both ends.
			if (queryParams.endDate__gt != null && queryParams.endDate__gt != "" && queryParams.endDate__lt != null && queryParams.endDate__lt != "")
			{
				str = str + " and KeyProject.pend between '" + queryParams.endDate__gt.Replace("'", "''") + "' and '" + queryParams.endDate__lt.Replace("'", "''") + "' ";
			}
			if (queryParams.id != 0)
			{
				str = str + " and KeyProject.ID=" + Convert.ToString(queryParams.id) + "";
			}
			// A leading '#' is removed, so "#FF0000" is compared as 'FF0000'.
			if (queryParams.backgroundColor != null && queryParams.backgroundColor != "")
			{
				str = str + " and KeyProject.BackGround='" + queryParams.backgroundColor.ToString().Replace("#", "").Replace("'", "''") + "'";
			}
			// GetProjectIDListByMachIn returns a condition for the given id. When it comes back
			// blank, "1=2" makes the list empty instead of ignoring the filter. rid and machin are
			// handled the same way, and when both are set both conditions are ANDed.
			if (queryParams.rid != 0)
			{
				string projectIDListByMachIn = this.GetProjectIDListByMachIn(queryParams.rid);
				if (projectIDListByMachIn.Trim() != "")
				{
					str = str + " and KeyProject.PStatus='0' and (" + projectIDListByMachIn + ") ";
				}
				else
				{
					str += " and 1=2 ";
				}
			}
			if (queryParams.machin != 0)
			{
				string str6 = this.GetProjectIDListByMachIn(queryParams.machin);
				if (str6.Trim() != "")
				{
					str = str + " and KeyProject.PStatus='0' and (" + str6 + ") ";
				}
				else
				{
					str += " and 1=2 ";
				}
			}
			if (queryParams.newfilter != null && queryParams.newfilter != "")
			{
				// "today" and "yestoday" use the application server's date and cover 00:00:01 to
				// 23:59:59. A project created at exactly 00:00:00 falls outside both windows.
				if (queryParams.newfilter == "today")
				{
					str = str + " and keyproject.pcreatetime between '" + DateTime.Now.ToString("yyyy-MM-dd 00:00:01") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "' ";
				}
				else if (queryParams.newfilter == "yestoday")
				{
					str = str + " and keyproject.pcreatetime between '" + DateTime.Now.AddDays(-1.0).ToString("yyyy-MM-dd 00:00:01") + "' and '" + DateTime.Now.AddDays(-1.0).ToString("yyyy-MM-dd 23:59:59") + "' ";
				}
				else if (queryParams.newfilter == "week")
				{
					// SQL Server's datediff(hour, ...) counts hour boundaries crossed. 168 is
					// 7×24, 336 is 14×24 and 720 is 30×24.
					str += " and datediff(hour,keyproject.pcreatetime,getdate())<=168 ";
				}
				else if (queryParams.newfilter == "twoWeeks")
				{
					str += " and datediff(hour,keyproject.pcreatetime,getdate())<=336 ";
				}
				else if (queryParams.newfilter == "month")
				{
					str += " and datediff(hour,keyproject.pcreatetime,getdate())<=720 ";
				}
				else if (queryParams.newfilter == "finalInterview")
				{
					// With the ProjectShare flag at "1", final client interviews with a status of
					// eliminate, refuse or not present are excluded. Otherwise any final client
					// interview counts.
					if (GlobalView.GetProjectShareFlagParam() == "1")
					{
						str += " and keyproject.pstatus='0' and keyproject.id in (select distinct PID from KeyProjectPRNote where type='ClientInterview' and isnull(interviewstatus,'') not in ('eliminate','refuse','not present') and isnull(NoteStatus,'')='Final') ";
					}
					else
					{
						str += " and keyproject.pstatus='0' and keyproject.id in (select distinct PID from KeyProjectPRNote where type='ClientInterview' and isnull(NoteStatus,'')='Final') ";
					}
				}
				else if (queryParams.newfilter == "finalPassInterview")
				{
					str += " and keyproject.pstatus='0' and keyproject.id in (select distinct PID from KeyProjectPRNote where type='ClientInterview' and isnull(NoteStatus,'')='Final' and isnull(InterviewStatus,'')='pass') ";
				}
				else if (queryParams.newfilter == "offer")
				{
					// With the flag at "1", only listed LYStatus values count as an offer.
					// Otherwise any keyproject_ly row does.
					if (GlobalView.GetProjectShareFlagParam() == "1")
					{
						str += " and keyproject.pstatus='0' and keyproject.id in (select distinct PID from keyproject_ly where isnull(lystatus,'') in ('7','68','77','78')) ";
					}
					else
					{
						str += " and keyproject.pstatus='0' and keyproject.id in (select distinct PID from keyproject_ly) ";
					}
				}
				else if (queryParams.newfilter == "threedays")
				{
					// Projects created within the last three calendar months, more than 72 hours
					// old, with CVCnt zero and PStatus 0. "fifteen" and "thirty" follow the same
					// pattern with 360 hours and ReCnt, and 720 hours and IV3Cnt.
					str = str + " and pcreatetime>'" + DateTime.Now.AddMonths(-3).ToString("yyyy-MM-dd") + "' and datediff(hour,KeyProject.pcreatetime,getdate())>72 and isnull(KeyProject.CVCnt,0)=0 and KeyProject.pstatus=0";
				}
				else if (queryParams.newfilter == "fifteen")
				{
					str = str + " and pcreatetime>'" + DateTime.Now.AddMonths(-3).ToString("yyyy-MM-dd") + "' and datediff(hour,KeyProject.pcreatetime,getdate())>360 and isnull(KeyProject.ReCnt,0)=0 and KeyProject.pstatus=0";
				}
				else if (queryParams.newfilter == "thirty")
				{
					str = str + " and pcreatetime>'" + DateTime.Now.AddMonths(-3).ToString("yyyy-MM-dd") + "' and datediff(hour,KeyProject.pcreatetime,getdate())>720 and isnull(KeyProject.IV3Cnt,0)=0 and KeyProject.pstatus=0";
				}
				else if (queryParams.newfilter != null && queryParams.newfilter == "-creationDate")
				{
					str += " and keyproject.pstatus='0' ";
				}
			}
			// others selects a field and others_text holds the search text, and both must be
			// non-empty. "ID" is used only when TWebShareData.IsNum accepts the text; otherwise
			// nothing is added.
			if (queryParams.others != null && queryParams.others_text != null && queryParams.others != "" && queryParams.others_text != "")
			{
				if (queryParams.others == "ID" && TWebShareData.IsNum(queryParams.others_text))
				{
					str = str + " and KeyProject.ID=" + queryParams.others_text;
				}
				else if (queryParams.others == "tags")
				{
					str = str + " and " + TZPShareData.FormatQuickFilterItemForAndOr("KeyProject.Tags", queryParams.others_text.Trim().Replace("'", "''"));
				}
				else if (queryParams.others == "客户联系人")
				{
					str = str + " and KeyProject.PCManagerID in (select ID from KeyConnect where CName like '%" + queryParams.others_text.Trim().Replace("'", "''") + "%')";
				}
				else if (queryParams.others == "address")
				{
					str = str + " and KeyProject.address like '%" + queryParams.others_text.Trim().Replace("'", "''") + "%' ";
				}
				else if (queryParams.others == "招聘原因")
				{
					str = str + " and KeyProject.hireReason like '%" + queryParams.others_text.Trim().Replace("'", "''") + "%' ";
				}
				else if (queryParams.others == "核心问题")
				{
					str = str + " and KeyProject.coreProblem like '%" + queryParams.others_text.Trim().Replace("'", "''") + "%' ";
				}
				else if (queryParams.others == "岗位风格偏好")
				{
					str = str + " and KeyProject.preferences like '%" + queryParams.others_text.Trim().Replace("'", "''") + "%' ";
				}
				else if (queryParams.others == "硬性要求")
				{
					str = str + " and KeyProject.requirement like '%" + queryParams.others_text.Trim().Replace("'", "''") + "%' ";
				}
				else if (queryParams.others == "优先条件")
				{
					str = str + " and KeyProject.priorityCondition like '%" + queryParams.others_text.Trim().Replace("'", "''") + "%' ";
				}
				else if (queryParams.others == "离职顾问项目")
				{
					// Matches projects with a group member in A01 whose a0191 is 4 and whose A0101
					// contains the text.
					str = str + " and KeyProject.ID in (select PID from KeyProjectGroup where A0188 in (select A0188 from A01 where a0191=4 and A0101 like '%" + queryParams.others_text.Trim().Replace("'", "''") + "%')) ";
				}
			}
			// Each timePoint label pairs an hour threshold with a creation-date window. For
			// example, 120 hours is 5 days with a 30-day window, and 24 hours pairs with a 7-day
			// window. Unknown labels add nothing.
			if (queryParams.timePoint != null && queryParams.timePoint != "")
			{
				if (queryParams.timePoint == "新增项目超过48小时无推荐客户")
				{
					str = str + " and datediff(hour,KeyProject.pcreatetime,getdate())>48 and KeyProject.pcreatetime>'" + DateTime.Now.AddDays(-14.0).ToString("yyyy-MM-dd") + "' and isnull(KeyProject.ReCnt,0)=0 and KeyProject.pstatus=0";
				}
				else if (queryParams.timePoint == "新增项目超过48小时无操作")
				{
					// Requires datediff(hour, pcreatetime, lastupdatedate) to be 0, meaning the
					// last update falls within the same clock hour as creation.
					str = str + " and datediff(hour,KeyProject.pcreatetime,getdate())>48 and KeyProject.pcreatetime>'" + DateTime.Now.AddDays(-14.0).ToString("yyyy-MM-dd") + "' and datediff(hour,KeyProject.pcreatetime,KeyProject.lastupdatedate)=0 and KeyProject.pstatus=0";
				}
				else if (queryParams.timePoint == "进行中项目超过一周无推荐客户")
				{
					str = str + " and datediff(hour,KeyProject.ReTime,getdate())>=168 and KeyProject.pcreatetime>'" + DateTime.Now.AddDays(-30.0).ToString("yyyy-MM-dd") + "' and KeyProject.pstatus=0";
				}
				else if (queryParams.timePoint == "24小时无推荐的项目(进展中)")
				{
					str = str + " and datediff(hour,KeyProject.ReTime,getdate())>=24 and KeyProject.pcreatetime>'" + DateTime.Now.AddDays(-7.0).ToString("yyyy-MM-dd") + "' and KeyProject.pstatus=0";
				}
				else if (queryParams.timePoint == "48小时无推荐的项目(进展中)")
				{
					str = str + " and datediff(hour,KeyProject.ReTime,getdate())>=48 and KeyProject.pcreatetime>'" + DateTime.Now.AddDays(-14.0).ToString("yyyy-MM-dd") + "' and KeyProject.pstatus=0";
				}
				else if (queryParams.timePoint == "5天无推荐的项目(进展中)")
				{
					str = str + " and datediff(hour,KeyProject.ReTime,getdate())>=120 and KeyProject.pcreatetime>'" + DateTime.Now.AddDays(-30.0).ToString("yyyy-MM-dd") + "' and KeyProject.pstatus=0";
				}
				else if (queryParams.timePoint == "进行中项目超过一周无操作")
				{
					str = str + " and datediff(hour,KeyProject.lastupdatedate,getdate())>=168 and KeyProject.pcreatetime>'" + DateTime.Now.AddDays(-30.0).ToString("yyyy-MM-dd") + "' and KeyProject.pstatus=0";
				}
				else if (queryParams.timePoint == "正在回款的项目")
				{
					str += " and KeyProject.ID in (select isnull(PID,0) from KeyCusHT_Pay where isnull(PayStatus,'')='04')";
				}
				else if (queryParams.timePoint == "时间超过四周还在进行中的项目")
				{
					str += " and datediff(Day,KeyProject.pcreatetime,getdate())>28 and KeyProject.pstatus=0";
				}
				else if (queryParams.timePoint == "30天内未客户面试")
				{
					str = str + " and keyproject.id not in (select pid from keyprojectprnote where type='ClientInterview' and datediff(Day,interviewdate,getdate())<=30) and KeyProject.pcreatetime>'" + DateTime.Now.AddDays(-90.0).ToString("yyyy-MM-dd") + "' and KeyProject.pstatus=0";
				}
			}
			// customerid is applied in addition to client__id__eq; when both are set with
			// different ids, no row matches.
			if (queryParams.customerid != 0)
			{
				str = str + " and KeyProject.PCustomer=" + queryParams.customerid.ToString();
			}
			if (queryParams.scale != null && queryParams.scale != "")
			{
				str = str + " and KeyProject.PCustomer in (select ID from KeyCustomer where CScale like '%" + queryParams.scale.Replace("'", "''") + "%')";
			}
			// absorbed 1 uses the user's industry list on F1, 2 uses the function list on A0204,
			// and 3 requires both. An empty list, or either empty list for 3, gives "1=2" and so
			// no rows.
			if (queryParams.absorbed != 0)
			{
				if (queryParams.absorbed == 1)
				{
					string userIndustryBMList = GlobalView.GetUserIndustryBMList(this.user.UserID, "keyproject.F1");
					if (userIndustryBMList.Trim() != "")
					{
						str = str + " and (" + userIndustryBMList + ") ";
					}
					else
					{
						str += " and (1=2) ";
					}
				}
				else if (queryParams.absorbed == 2)
				{
					string userFunctionBMList = GlobalView.GetUserFunctionBMList(this.user.UserID, "keyproject.A0204");
					if (userFunctionBMList.Trim() != "")
					{
						str = str + " and (" + userFunctionBMList + ") ";
					}
					else
					{
						str += " and (1=2) ";
					}
				}
				else if (queryParams.absorbed == 3)
				{
					string str13 = GlobalView.GetUserIndustryBMList(this.user.UserID, "keyproject.F1");
					string str14 = GlobalView.GetUserFunctionBMList(this.user.UserID, "keyproject.A0204");
					if (str13.Trim() != "" && str14.Trim() != "")
					{
						str = str + " and ((" + str13 + ") and (" + str14 + ")) ";
					}
					else
					{
						str += " and (1=2) ";
					}
				}
			}
			if (queryParams.lastUpdateDate__gt != null && queryParams.lastUpdateDate__gt != "" && queryParams.lastUpdateDate__lt != null && queryParams.lastUpdateDate__lt != "")
			{
				str = str + " and KeyProject.lastupdatedate between '" + queryParams.lastUpdateDate__gt.Replace("'", "''") + "' and '" + queryParams.lastUpdateDate__lt.Replace("'", "''") + "' ";
			}
			if (queryParams.startDate__gt != null && queryParams.startDate__gt != "" && queryParams.startDate__lt != null && queryParams.startDate__lt != "")
			{
				str = str + " and KeyProject.pbegin between '" + queryParams.startDate__gt.Replace("'", "''") + "' and '" + queryParams.startDate__lt.Replace("'", "''") + "' ";
			}
			if (queryParams.contact != null && queryParams.contact != "")
			{
				str = str + " and KeyProject.PCManagerID in (select ID from KeyConnect where CName like '%" + queryParams.contact.Trim().Replace("'", "''") + "%')";
			}
			// location_text is comma-separated. Each non-blank city matches either F2 as a
			// substring or its city code inside the comma-prefixed F2BMList. Quotes are escaped in
			// the substring match.
			if (queryParams.location_text != null && queryParams.location_text != "")
			{
				string str15 = "";
				char[] separator = new char[] { ',' };
				foreach (string str19 in queryParams.location_text.Split(separator))
				{
					if (str19.Trim() != "")
					{
						int globalCityBM = GlobalView.GetGlobalCityBM(str19);
						string str17 = globalCityBM.ToString().Trim();
						if (str17 == "")
						{
							str17 = "999999";
						}
						if (str15 == "")
						{
							// The first city opens " and (" and every city ends with " or", so the
							// string always needs its tail trimmed.
							str15 = " and ( F2 like '%" + str19.Trim().Replace("'", "''") + "%' or ','+isnull(F2BMList,'') like '%," + str17 + "%' or";
						}
						else
						{
							str15 = str15 + " F2 like '%" + str19.Trim().Replace("'", "''") + "%' or ','+isnull(F2BMList,'') like '%," + str17 + "%' or";
						}
					}
				}
				if (str15 != "")
				{
					// Substring drops the final "or" and ")" closes the group. For one city with
					// code 5 the result is " and ( F2 like '%X%' or ','+isnull(F2BMList,'') like
					// '%,5%' )".
					str15 = str15.Substring(0, str15.Length - 2) + ")";
					str = str + str15;
				}
			}
			// PResponse__icontains wins. PResponse is used only when it is absent, and then
			// matches main-consultant names under either of the two type labels.
			if (queryParams.PResponse__icontains != null && queryParams.PResponse__icontains != "")
			{
				str = str + " and (PResponse like '%" + queryParams.PResponse__icontains.Replace("'", "''") + "%') ";
			}
			else if (queryParams.PResponse != null && queryParams.PResponse != "")
			{
				str = str + " and (KeyProject.ID in (select PID from KeyProjectGroup where isnull(Type,'') in ('Main Consultant','主要顾问') and A0188 in (select A0188 from A01 where A0101 like '%" + queryParams.PResponse.ToString().Trim().Replace("'", "''") + "%'))) ";
			}
			if (queryParams.keyword != null && queryParams.keyword != "")
			{
				str = str + " and " + TZPShareData.FormatQuickFilterItemForAndOr("KeyProject.FullText", queryParams.keyword.Trim().Replace("'", "''"));
			}
			// jobStatus is applied independently of status and ANDed with it. For example, status
			// "Live" with jobStatus "Successful" matches nothing.
			if (queryParams.jobStatus != null)
			{
				if (queryParams.jobStatus == "Live")
				{
					str += " and (KeyProject.PStatus in ('0','3','5')) ";
				}
				else if (queryParams.jobStatus == "Successful")
				{
					str += " and (KeyProject.PStatus in ('8')) ";
				}
				else if (queryParams.jobStatus == "Pending")
				{
					str += " and (KeyProject.PStatus in ('9')) ";
				}
				else if (queryParams.jobStatus == "Failed")
				{
					str += " and (KeyProject.PStatus in ('7')) ";
				}
				else if (queryParams.jobStatus == "NewPHLY")
				{
					str += " and (KeyProject.PStatus='93' and isnull(KeyProject.IsHaoLieYou,0)=1) ";
				}
				else if (queryParams.jobStatus == "GetPHLY")
				{
					str += " and (KeyProject.PStatus<>'93' and KeyProject.PStatus<>'97' and isnull(HLYPID,0)<>0) ";
				}
				else if (queryParams.jobStatus == "NoGetPHLY")
				{
					str += " and (KeyProject.PStatus='97' and isnull(KeyProject.IsHaoLieYou,0)=1) ";
				}
			}
			// Tokens that are blank or fail int.TryParse are dropped, and the remaining ones are
			// joined into an IN list. For example, "12,x, 15" gives "12, 15". When nothing
			// survives, no condition is added.
			if (queryParams.projectidlist != null && queryParams.projectidlist != "")
			{
				string str20 = "";
				if (queryParams.projectidlist != null && queryParams.projectidlist != "")
				{
					string projectidlist = queryParams.projectidlist;
					char[] chArray2 = new char[] { ',' };
					int projectID;
					foreach (string str10 in projectidlist.Split(chArray2))
					{
						if (str10.Trim() != "" && int.TryParse(str10.Trim(), out projectID))
						{
							str20 = str20 + str10 + ",";
						}
					}
					if (str20 != "")
					{
						// Removes the trailing comma left by the loop.
						str20 = str20.Substring(0, str20.Length - 1);
						str = str + " and KeyProject.id in (" + str20 + ") ";
					}
				}
			}
			if (queryParams.samepid != 0)
			{
				str = str + " and (KeyProject.ID in (select SPID from KeySameProject where isnull(IsDel,0)=0 and MPID=" + Convert.ToString(queryParams.samepid) + ")) ";
			}
			if (queryParams.client__name__icontains != null && queryParams.client__name__icontains != "")
			{
				str = str + " and KeyProject.PCustomerName like '%" + queryParams.client__name__icontains.Replace("'", "''") + "%'";
			}
			if (queryParams.folder_id != null && queryParams.folder_id != "")
			{
				// Prefix match on FolderID, so a folder id also selects projects in folders whose
				// ids start with it.
				str = str + " and (KeyProject.ID in (select ProjectID from KeyProject_SC where FolderID like '" + queryParams.folder_id.Replace("'", "''") + "%'))";
			}
			if (queryParams.tags != null && queryParams.tags != "")
			{
				str = str + " and " + TZPShareData.FormatQuickFilterItemForAndOr("KeyProject.Tags", queryParams.tags.Trim().Replace("'", "''"));
			}
			// Comma-separated industry codes become prefix matches joined by OR, opened on the
			// first code and closed once after the loop. For example, "01,02" gives " and (F1 like
			// '01%' or F1 like '02%' )". A value of only blank tokens adds nothing.
			if (queryParams.client__industry__id__eq != null && queryParams.client__industry__id__eq != "" && queryParams.client__industry__id__eq != "0")
			{
				int num3 = 0;
				foreach (string str5 in queryParams.client__industry__id__eq.Split(new char[] { ',' }))
				{
					if (!(str5.Trim() == ""))
					{
						num3++;
						if (num3 == 1)
						{
							str = str + " and (KeyProject.F1 like '" + str5.Replace("'", "''") + "%' ";
						}
						else
						{
							str = str + " or KeyProject.F1 like '" + str5.Replace("'", "''") + "%' ";
						}
					}
				}
				if (num3 > 0)
				{
					str += " )";
				}
			}
			// The function codes work the same way as the industry codes but on A0204.
			if (queryParams.function_id != null && queryParams.function_id.ToString() != "" && queryParams.function_id.ToString() != "0")
			{
				int num4 = 0;
				foreach (string functionID in queryParams.function_id.Split(new char[] { ',' }))
				{
					if (!(functionID.Trim() == ""))
					{
						num4++;
						if (num4 == 1)
						{
							str = str + " and (KeyProject.A0204 like '" + functionID.Replace("'", "''") + "%' ";
						}
						else
						{
							str = str + " or KeyProject.A0204 like '" + functionID.Replace("'", "''") + "%' ";
						}
					}
				}
				if (num4 > 0)
				{
					str += ") ";
				}
			}
			// Matches projects the given user created or belongs to in any group role.
			if (queryParams.user_id != 0)
			{
				str = str + " and ((KeyProject.PCreater=" + Convert.ToString(queryParams.user_id) + " or KeyProject.ID in (select PID from KeyProjectGroup where A0188=" + Convert.ToString(queryParams.user_id) + " ))) ";
			}
			// Both salary numbers must be non-zero. Null columns are treated as 0 in the
			// comparison.
			if ((queryParams.annualsalaryfrom != 0) && (queryParams.annualsalaryend != 0))
			{
				str = str + " and (isnull(annualsalaryfrom,0)>=" + Convert.ToString(queryParams.annualsalaryfrom) + " and  isnull(annualsalaryend,0)<=" + Convert.ToString(queryParams.annualsalaryend) + ") ";
			}
			if (queryParams.priority != null && queryParams.priority != "")
			{
				// Each label is accepted with a space or a '+', so a form-encoded value such as
				// "High+priority" also matches.
				if ((queryParams.priority == "High priority") || (queryParams.priority == "High+priority"))
				{
					str += " and isnull(POrder,0) in (4,5)";
				}
				else if ((queryParams.priority == "Medium priority") || (queryParams.priority == "Medium+priority"))
				{
					str += " and isnull(POrder,0) in (3)";
				}
				else if ((queryParams.priority == "Low priority") || (queryParams.priority == "Low+priority"))
				{
					str += " and isnull(POrder,0) in (2,1)";
				}
			}
			if (queryParams.porder != 0)
			{
				str = str + " and isnull(POrder,0)=" + Convert.ToString(queryParams.porder) + "";
			}
			if (queryParams.bd_id != 0)
			{
				str = str + " and (KeyProject.ID in (select PID from KeyProjectGroup where A0188=" + Convert.ToString(queryParams.bd_id) + " and Type='BD')) ";
			}
			// Only the first non-zero id in this chain is used, checked in the order main
			// consultant, creator, consultant, researcher, account manager, case from. The others
			// are ignored.
			if (queryParams.main_consultant_id != 0)
			{
				// With the MCRecord flag at "1", projects where the user appears as OldMC in
				// KeyProjectMCRecord also match.
				if (GlobalView.GetMCRecordFlagParam() == "1")
				{
					str = str + " and ((KeyProject.ID in (select PID from KeyProjectGroup where A0188=" + Convert.ToString(queryParams.main_consultant_id) + " and Type in ('Main Consultant','主要顾问'))) or KeyProject.ID in (select PID from KeyProjectMCRecord where OldMC=" + Convert.ToString(queryParams.main_consultant_id) + ")) ";
				}
				else
				{
					str = str + " and (KeyProject.ID in (select PID from KeyProjectGroup where A0188=" + Convert.ToString(queryParams.main_consultant_id) + " and Type in ('Main Consultant','主要顾问'))) ";
				}
			}
			else if (queryParams.pcreater_id != 0)
			{
				str = str + " and (KeyProject.PCreater=" + Convert.ToString(queryParams.pcreater_id) + ") ";
			}
			else if (queryParams.consultant_id != 0)
			{
				str = str + " and (KeyProject.ID in (select PID from KeyProjectGroup where A0188=" + Convert.ToString(queryParams.consultant_id) + " and Type='Consultant')) ";
			}
			else if (queryParams.researcher_id != 0)
			{
				str = str + " and (KeyProject.ID in (select PID from KeyProjectGroup where A0188=" + Convert.ToString(queryParams.researcher_id) + " and Type='Researcher')) ";
			}
			else if (queryParams.account_manager != 0)
			{
				str = str + " and (KeyProject.ID in (select PID from KeyProjectGroup where A0188=" + Convert.ToString(queryParams.account_manager) + " and Type='客户经理')) ";
			}
			else if (queryParams.case_from != 0)
			{
				str = str + " and (KeyProject.ID in (select PID from KeyProjectGroup where A0188=" + Convert.ToString(queryParams.case_from) + " and Type='Case from')) ";
			}
			// Each team code becomes a Dept_Code prefix test. The trailing "or" is trimmed and the
			// tests are wrapped in parentheses.
			if (queryParams.team_id != null && queryParams.team_id.ToString() != "" && queryParams.team_id.ToString() != "0")
			{
				string str21 = "";
				foreach (string str7 in queryParams.team_id.Split(new char[] { ',' }))
				{
					if (str7.Trim() != "")
					{
						str21 = str21 + " Dept_Code like '" + str7.Replace("'", "''") + "%' or";
					}
				}
				str21 = "(" + str21.Substring(0, str21.Length - 2) + ")";
				// With the ProjectFilter flag at "1", team_type is ignored and any group
				// membership of a team member counts. Without a recognised team_type, membership
				// or creation by a team member counts.
				if (GlobalView.GetProjectFilterFlagParam() == "1")
				{
					str = str + " and (ID in (select PID from KeyProjectGroup where A0188 in (select A0188 from A01 where " + str21 + "))  )";
				}
				else if (queryParams.team_type != null && queryParams.team_type != "" && queryParams.team_type == "pcreater_id")
				{
					str = str + " and ( PCreater in (select A0188 from A01 where " + str21 + ") )";
				}
				else if (queryParams.team_type != null && queryParams.team_type != "" && queryParams.team_type == "bd_id")
				{
					str = str + " and (ID in (select PID from KeyProjectGroup where isnull(Type,'')='BD' and A0188 in (select A0188 from A01 where " + str21 + ")) )";
				}
				else if (queryParams.team_type != null && queryParams.team_type != "" && queryParams.team_type == "main_consultant_id")
				{
					str = str + " and (ID in (select PID from KeyProjectGroup where isnull(Type,'') in ('主要顾问','Main Consultant') and A0188 in (select A0188 from A01 where " + str21 + ")) )";
				}
				else if (queryParams.team_type != null && queryParams.team_type != "" && queryParams.team_type == "consultant_id")
				{
					str = str + " and (ID in (select PID from KeyProjectGroup where isnull(Type,'')='Consultant' and A0188 in (select A0188 from A01 where " + str21 + ")) )";
				}
				else if (queryParams.team_type != null && queryParams.team_type != "" && queryParams.team_type == "researcher_id")
				{
					str = str + " and (ID in (select PID from KeyProjectGroup where isnull(Type,'')='Researcher' and A0188 in (select A0188 from A01 where " + str21 + ")) )";
				}
				else if (queryParams.team_type != null && queryParams.team_type != "" && queryParams.team_type == "account_manager")
				{
					str = str + " and (ID in (select PID from KeyProjectGroup where isnull(Type,'')='客户经理' and A0188 in (select A0188 from A01 where " + str21 + ")) )";
				}
				else if (queryParams.team_type != null && queryParams.team_type != "" && queryParams.team_type == "case_from")
				{
					str = str + " and (ID in (select PID from KeyProjectGroup where isnull(Type,'')='Case from' and A0188 in (select A0188 from A01 where " + str21 + ")) )";
				}
				else
				{
					str = str + " and (ID in (select PID from KeyProjectGroup where A0188 in (select A0188 from A01 where " + str21 + ")) or PCreater in (select A0188 from A01 where " + str21 + ") )";
				}
			}
			// The general path always starts its fragments with " and", so Substring(4) removes
			// those four characters. For example, " and KeyProject.ID=5" becomes "
			// KeyProject.ID=5".
			if (str.Trim() != "")
			{
				return str.Substring(4, str.Length - 4);
			}
			// When no filter added anything, "1=1" is returned so the result is never an empty
			// condition.
			return "1=1";
		}
	}
}
