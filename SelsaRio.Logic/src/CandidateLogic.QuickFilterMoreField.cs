/*
 * Turns a QueryParamsMoreField search request into the text of a SQL WHERE condition over
 * ZPResumeInfo résumé rows, for the user held in this.user. A fixed set of byfilter codes returns
 * a ready condition at once and ignores every other field. Otherwise each filled-in field appends
 * its own clause, pieces built by TZPShareData helpers are appended as they come, and settings
 * read from GlobalView switch between matching modes. At the end the leading " and" is cut off,
 * and an empty result becomes " 1=2 " when the all-candidates setting is on and the user lacks
 * right 11050286. ToSqlNumber turns the salary bounds into plain numeric literals, and request
 * text placed directly inside a quoted literal has its single quotes doubled first, so a'b becomes
 * a''b.
 */
using SelsaRio.Entity;
using SelsaRio.UI.Model;
using BelteRix;
using log4net;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.Linq;
using System.Web.UI.WebControls;
using SelsaRio.Core;

namespace SelsaRio.Logic
{
	public partial class CandidateLogic : BaseLogic
	{
		/// <summary>
		/// Makes a salary bound safe to put into the SQL as a bare number. Text that parses as a
		/// decimal in the invariant culture is written back with "." as the decimal point and no
		/// group separators, so "12,000" becomes "12000". Anything else becomes the SQL word NULL.
		/// Any comparison with NULL is unknown, so the clause using that bound then matches no row,
		/// and the statement still parses.
		/// </summary>
		private static string ToSqlNumber(string value)
		{
			decimal number;
			// NumberStyles.Number accepts surrounding spaces, a leading or trailing sign,
			// thousands commas and one decimal point. The invariant culture makes the result
			// independent of the server's regional settings.
			if (decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out number))
			{
				return number.ToString(CultureInfo.InvariantCulture);
			}
			return "NULL";
		}

		/// <summary>
		/// Builds the WHERE text for one request. The result either comes from one of the byfilter
		/// shortcuts below, or is the clauses from all the filled-in fields joined by "and". It can
		/// also be " 1=2 " or an empty string, meaning no restriction. The caller puts the result
		/// after WHERE, or after WHERE ... and, as it stands.
		/// </summary>
		private string GetQuickFilterMoreField(QueryParamsMoreField queryParams)
		{
			string filter = "";
			// The byfilter shortcuts return before any other field is read, so keyword, status and
			// the rest have no effect with them. Most of them also skip the rights check at the
			// end of the method. This one selects résumés the current user opened (ZPSS1_0 rows
			// with A0188 equal to the user) from midnight seven days ago up to today's date at the
			// end time in the string. On a Wednesday the window therefore starts at 00:00 on the
			// previous Wednesday.
			if (queryParams.byfilter == -8885)
			{
				return " (ZPResumeInfo.ID in (select distinct ResumeID from ZPSS1_0 where A0188=" + this.user.UserID + " and ClickTime between '" + DateTime.Now.AddDays(-7.0).ToString("yyyy-MM-dd 00:00:00") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:01:01") + "')) ";
			}
			if (queryParams.byfilter == -8884)
			{
				// AttentionedList holds user IDs each followed by ";". A ";" is put in front of
				// the list and ";ID;" is matched, so ID 12 does not match an entry "112;".
				return " ((';' + isnull(ZPResumeInfo.AttentionedList,'')) like '%;" + this.user.UserID + ";%') ";
			}
			// Selects résumés on which the current user is LastUser of a ZPResumeInfo_R_N note row
			// whose LastDate lies from midnight of the same day three months ago up to today's end
			// time.
			if (queryParams.byfilter == -8811)
			{
				return " (ZPResumeInfo.ID in (select distinct ResumeID from ZPResumeInfo_R_N where LastUser=" + this.user.UserID + " and LastDate between '" + DateTime.Now.AddMonths(-3).ToString("yyyy-MM-dd 00:00:00") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:01:01") + "')) ";
			}
			// Selects résumés whose creating user (CreUser) is the current user.
			if (queryParams.byfilter == -8888)
			{
				return " (ZPResumeInfo.CreUser=" + this.user.UserID + ") ";
			}
			// isnull(...,0) counts a résumé with no CVType as type 0, so it never matches type 2
			// here or type 3 below.
			if (queryParams.byfilter == -8887)
			{
				return " isnull(ZPResumeInfo.CVType,0)=2";
			}
			if (queryParams.byfilter == -8886)
			{
				return " isnull(ZPResumeInfo.CVType,0)=3";
			}
			// Selects résumés recommended (KeyPR_Recommend) in projects whose customer is found
			// through keyconnect rows with the current user's id. With a keyword, "+" becomes a
			// space and the full-text piece from TZPShareData is appended after the closing
			// parenthesis, in whatever form the helper returns it.
			if (queryParams.byfilter == -88861)
			{
				if (queryParams.keyword != null)
				{
					string fullText = "";
					string keyword = queryParams.keyword.Replace("+", " ");
					filter += TZPShareData.GetQuickFilterFullText(keyword, ref fullText);
					return " (ZPResumeInfo.id IN (select RID from KeyPR_Recommend where pid in (select id from keyproject where pcustomer in (select fid from keyconnect where id=" + this.user.UserID + ")))) " + filter;
				}
				return " ZPResumeInfo.id IN (select RID from KeyPR_Recommend where pid in (select id from keyproject where pcustomer in (select fid from keyconnect where id=" + this.user.UserID + "))) ";
			}
			// -8889 means no restriction: it returns an empty filter, subject to the same rights
			// check as an empty filter at the end.
			if (queryParams.byfilter == -8889)
			{
				// The right is checked only when the GlobalView setting is "1". 1=2 is never true,
				// so the query then returns no rows instead of every résumé.
				if (GlobalView.GetAllCandidateShowFlagParam() == "1" && !TWebUser.HaveRight("11050286", this.user.UserID))
				{
					return " 1=2 ";
				}
				return "";
			}
			// type__eq adds one clause picked by exact value, and unknown values add nothing. "简历"
			// uses isnull(...,1), so a résumé with no CVType counts as type 1 and is included. The
			// others default to 0. Values "1" to "4" repeat the byfilter shortcuts as extra
			// clauses, except that "1" has no date window.
			if (queryParams.type__eq != null)
			{
				if (queryParams.type__eq == "contact")
				{
					filter += " and isnull(ZPResumeInfo.CVType,0)=2";
				}
				else if (queryParams.type__eq == "coldcall")
				{
					filter += " and isnull(ZPResumeInfo.CVType,0)=3";
				}
				else if (queryParams.type__eq == "简历")
				{
					filter += " and isnull(ZPResumeInfo.CVType,1)=1";
				}
				else if (queryParams.type__eq == "1")
				{
					filter = filter + " and ((ZPResumeInfo.ID in (select distinct ResumeID from ZPResumeInfo_R_N where LastUser=" + this.user.UserID + " ))) ";
				}
				else if (queryParams.type__eq == "2")
				{
					filter = filter + " and ( ((';' + isnull(ZPResumeInfo.AttentionedList,'')) like '%;" + this.user.UserID + ";%')) ";
				}
				else if (queryParams.type__eq == "3")
				{
					// Same seven-day click window as the byfilter shortcut above, but here it is
					// combined with the other fields instead of replacing them.
					filter = filter + " and ((ZPResumeInfo.ID in (select distinct ResumeID from ZPSS1_0 where A0188=" + this.user.UserID + " and ClickTime between '" + DateTime.Now.AddDays(-7.0).ToString("yyyy-MM-dd 00:00:00") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:01:01") + "'))) ";
				}
				else if (queryParams.type__eq == "4")
				{
					filter = filter + " and (ZPResumeInfo.CreUser=" + this.user.UserID + ") ";
				}
				else if (queryParams.type__eq == "self")
				{
					filter += " and isnull(ZPResumeInfo.CVType,0)=4";
				}
			}
			// The keyword is handed to TZPShareData.GetQuickFilterFullText, and its result is
			// appended unchanged. Plus signs are normally turned into spaces, so "java+spring"
			// becomes "java spring". A keyword containing "c++" in any letter case keeps its plus
			// signs instead, so the term is not split into "c" and two spaces.
			if (queryParams.keyword != null)
			{
				string fullText = "";
				string keyword = queryParams.keyword;
				if (queryParams.keyword.ToLower().IndexOf("c++") >= 0)
				{
					// With the C search setting "1", the exact forms "c++" and "C++" are rewritten
					// to "CCC" before the search. Mixed forms such as "C+" followed by "+" in
					// another case still reach the check above but are left as typed.
					if (GlobalView.GetCSearchFlagParam() == "1")
					{
						keyword = keyword.Replace("c++", "CCC").Replace("C++", "CCC");
					}
				}
				else
				{
					keyword = queryParams.keyword.Replace("+", " ");
				}
				filter += TZPShareData.GetQuickFilterFullText(keyword, ref fullText);
			}
			// exclude drops résumés the current user opened since the start of a day a given
			// number of days back. The count includes today: "last_one_day" starts at today's
			// midnight, and "last_one_week" uses -6, giving seven calendar days. "last_two_weeks"
			// (-13) gives 14 days and "last_one_month" (-29) gives 30. An unknown value leaves
			// excludeFrom empty, so nothing is added.
			if (queryParams.exclude != null)
			{
				string excludeFrom = "";
				if (queryParams.exclude == "last_one_day")
				{
					// DateTime.Now.Date is midnight, so the HH:mm:ss part always prints as
					// 00:00:00.
					excludeFrom = DateTime.Now.Date.AddDays(0.0).ToString("yyyy-MM-dd HH:mm:ss");
				}
				else if (queryParams.exclude == "last_two_days")
				{
					excludeFrom = DateTime.Now.Date.AddDays(-1.0).ToString("yyyy-MM-dd HH:mm:ss");
				}
				else if (queryParams.exclude == "last_three_days")
				{
					excludeFrom = DateTime.Now.Date.AddDays(-2.0).ToString("yyyy-MM-dd HH:mm:ss");
				}
				else if (queryParams.exclude == "last_four_days")
				{
					excludeFrom = DateTime.Now.Date.AddDays(-3.0).ToString("yyyy-MM-dd HH:mm:ss");
				}
				else if (queryParams.exclude == "last_five_days")
				{
					excludeFrom = DateTime.Now.Date.AddDays(-4.0).ToString("yyyy-MM-dd HH:mm:ss");
				}
				else if (queryParams.exclude == "last_one_week")
				{
					excludeFrom = DateTime.Now.Date.AddDays(-6.0).ToString("yyyy-MM-dd HH:mm:ss");
				}
				else if (queryParams.exclude == "last_two_weeks")
				{
					excludeFrom = DateTime.Now.Date.AddDays(-13.0).ToString("yyyy-MM-dd HH:mm:ss");
				}
				else if (queryParams.exclude == "last_one_month")
				{
					excludeFrom = DateTime.Now.Date.AddDays(-29.0).ToString("yyyy-MM-dd HH:mm:ss");
				}
				if (excludeFrom.Trim() != "")
				{
					filter = filter + " and ZPResumeInfo.ID not in (select ResumeID from ZPSS1_0 where ZPSS1_0.A0188=" + this.user.UserID + " and ZPSS1_0.ClickTime>='" + excludeFrom + "') ";
				}
			}
			// The id is appended without quotes, so it is added only when TWebShareData.IsNum
			// accepts it. Empty and null ids are skipped first.
			if (!Convert.IsDBNull(queryParams.id) && queryParams.id != null && queryParams.id != "" && TWebShareData.IsNum(queryParams.id))
			{
				filter = filter + " and ZPResumeInfo.ID=" + queryParams.id;
			}
			// Drops résumés already attached to project chooseFor. isnull(RID,0) matters here: a
			// single NULL in a NOT IN list makes the test unknown for every row, and the whole
			// filter would then return nothing.
			if (queryParams.chooseFor != 0)
			{
				filter = filter + " and ZPResumeInfo.ID not in (select isnull(RID,0) from KeyProjectResume where PID=" + queryParams.chooseFor + ")";
			}
			// Keeps résumés that have an attachment row of the requested type. A stored NULL type
			// counts as 0, but 0 is the "not set" value here, so those rows are never asked for.
			if (queryParams.attachment_relate != 0)
			{
				filter = filter + " and ZPResumeInfo.ID in ( select zpresumeinfo_id from zpresumeinfo_annex_other where isnull(type,0)=" + queryParams.attachment_relate + ")";
			}
			// Searches the note text (NewContent) of zpresumeinfo_r_n. A "自己" marker anywhere in
			// the input limits the search to notes whose lastuser is the current user. Without it,
			// a "所有" marker is removed and notes by any user count. For example, "自己 abc" searches
			// the user's own notes for "abc".
			if (queryParams.note != null && queryParams.note != "")
			{
				// With the full-text setting "1", the SQL Server CONTAINS predicate is used, so
				// the text must be a valid full-text search condition. Otherwise the AND/OR LIKE
				// expression from FormatQuickFilterItemForAndOr is used.
				if (GlobalView.GetResumeRNFTFlagParam() == "1")
				{
					if (queryParams.note.IndexOf("自己") >= 0)
					{
						string noteText = queryParams.note.Replace("自己", "").Trim();
						filter = filter + " and (ZPResumeInfo.ID in (select ResumeID from zpresumeinfo_r_n where lastuser=" + this.user.UserID + " and contains (NewContent,'" + noteText.Replace("'", "''") + "') ) )";
					}
					else
					{
						string noteText = queryParams.note.Replace("所有", "").Trim();
						filter = filter + " and (ZPResumeInfo.ID in (select ResumeID from zpresumeinfo_r_n where  contains (NewContent,'" + noteText.Replace("'", "''") + "') ) )";
					}
				}
				else if (queryParams.note.IndexOf("自己") >= 0)
				{
					string noteText = queryParams.note.Replace("自己", "").Trim();
					filter = filter + " and (ZPResumeInfo.ID in (select ResumeID from zpresumeinfo_r_n where lastuser=" + this.user.UserID + " and (" + TZPShareData.FormatQuickFilterItemForAndOr("zpresumeinfo_r_n.NewContent", noteText) + ")) )";
				}
				else
				{
					string noteText = queryParams.note.Replace("所有", "").Trim();
					filter = filter + " and (ZPResumeInfo.ID in (select ResumeID from zpresumeinfo_r_n where  " + TZPShareData.FormatQuickFilterItemForAndOr("zpresumeinfo_r_n.NewContent", noteText) + ") )";
				}
			}
			// The four client fields match résumés whose F4 value equals the cname of a
			// keycustomer row whose named column contains the trimmed input. F4 is thus matched
			// against customer names, not against the customer columns directly.
			if (queryParams.clientmoref2 != null && queryParams.clientmoref2.Trim() != "")
			{
				filter = filter + " and zpresumeinfo.f4 in (select cname from keycustomer where keycustomer.moref2 like '%" + queryParams.clientmoref2.Trim().Replace("'", "''") + "%') ";
			}
			if (queryParams.clientscale != null && queryParams.clientscale.Trim() != "")
			{
				filter = filter + " and zpresumeinfo.f4 in (select cname from keycustomer where keycustomer.cscale like '%" + queryParams.clientscale.Trim().Replace("'", "''") + "%') ";
			}
			if (queryParams.clientmoref7 != null && queryParams.clientmoref7.Trim() != "")
			{
				filter = filter + " and zpresumeinfo.f4 in (select cname from keycustomer where keycustomer.moref7 like '%" + queryParams.clientmoref7.Trim().Replace("'", "''") + "%') ";
			}
			if (queryParams.clientmoref13 != null && queryParams.clientmoref13.Trim() != "")
			{
				filter = filter + " and zpresumeinfo.f4 in (select cname from keycustomer where keycustomer.moref13 like '%" + queryParams.clientmoref13.Trim().Replace("'", "''") + "%') ";
			}
			// Each MoreF column from 1 to 15 gets its own contains test from the trimmed input.
			// Blank or whitespace-only input adds nothing. Filled fields are combined with "and".
			if (queryParams.moref1 != null && queryParams.moref1.Trim() != "")
			{
				filter = filter + " and ZPResumeInfo.MoreF1 like '%" + queryParams.moref1.Trim().Replace("'", "''") + "%' ";
			}
			if (queryParams.moref2 != null && queryParams.moref2.Trim() != "")
			{
				filter = filter + " and ZPResumeInfo.MoreF2 like '%" + queryParams.moref2.Trim().Replace("'", "''") + "%' ";
			}
			if (queryParams.moref3 != null && queryParams.moref3.Trim() != "")
			{
				filter = filter + " and ZPResumeInfo.MoreF3 like '%" + queryParams.moref3.Trim().Replace("'", "''") + "%' ";
			}
			if (queryParams.moref4 != null && queryParams.moref4.Trim() != "")
			{
				filter = filter + " and ZPResumeInfo.MoreF4 like '%" + queryParams.moref4.Trim().Replace("'", "''") + "%' ";
			}
			if (queryParams.moref5 != null && queryParams.moref5.Trim() != "")
			{
				filter = filter + " and ZPResumeInfo.MoreF5 like '%" + queryParams.moref5.Trim().Replace("'", "''") + "%' ";
			}
			if (queryParams.moref6 != null && queryParams.moref6.Trim() != "")
			{
				filter = filter + " and ZPResumeInfo.MoreF6 like '%" + queryParams.moref6.Trim().Replace("'", "''") + "%' ";
			}
			if (queryParams.moref7 != null && queryParams.moref7.Trim() != "")
			{
				filter = filter + " and ZPResumeInfo.MoreF7 like '%" + queryParams.moref7.Trim().Replace("'", "''") + "%' ";
			}
			if (queryParams.moref8 != null && queryParams.moref8.Trim() != "")
			{
				filter = filter + " and ZPResumeInfo.MoreF8 like '%" + queryParams.moref8.Trim().Replace("'", "''") + "%' ";
			}
			if (queryParams.moref9 != null && queryParams.moref9.Trim() != "")
			{
				filter = filter + " and ZPResumeInfo.MoreF9 like '%" + queryParams.moref9.Trim().Replace("'", "''") + "%' ";
			}
			if (queryParams.moref10 != null && queryParams.moref10.Trim() != "")
			{
				filter = filter + " and ZPResumeInfo.MoreF10 like '%" + queryParams.moref10.Trim().Replace("'", "''") + "%' ";
			}
			if (queryParams.moref11 != null && queryParams.moref11.Trim() != "")
			{
				filter = filter + " and ZPResumeInfo.MoreF11 like '%" + queryParams.moref11.Trim().Replace("'", "''") + "%' ";
			}
			if (queryParams.moref12 != null && queryParams.moref12.Trim() != "")
			{
				filter = filter + " and ZPResumeInfo.MoreF12 like '%" + queryParams.moref12.Trim().Replace("'", "''") + "%' ";
			}
			if (queryParams.moref13 != null && queryParams.moref13.Trim() != "")
			{
				filter = filter + " and ZPResumeInfo.MoreF13 like '%" + queryParams.moref13.Trim().Replace("'", "''") + "%' ";
			}
			if (queryParams.moref14 != null && queryParams.moref14.Trim() != "")
			{
				filter = filter + " and ZPResumeInfo.MoreF14 like '%" + queryParams.moref14.Trim().Replace("'", "''") + "%' ";
			}
			if (queryParams.moref15 != null && queryParams.moref15.Trim() != "")
			{
				filter = filter + " and ZPResumeInfo.MoreF15 like '%" + queryParams.moref15.Trim().Replace("'", "''") + "%' ";
			}
			// Job words are split on single spaces, blank pieces are skipped, and each word
			// becomes a PName contains test joined by "or". "java sales" gives PName like '%java%'
			// or PName like '%sales%'. The résumés kept are those attached to any matching
			// project.
			if (queryParams.job != null && queryParams.job.Trim() != "")
			{
				string jobFilter = "";
				string[] parts = queryParams.job.Split(new char[1]
				{
					' '
				});
				string[] items = parts;
				foreach (string jobName in items)
				{
					if (jobName.Trim() != "")
					{
						jobFilter = jobFilter + " KeyProject.PName like '%" + jobName.Replace("'", "''") + "%' or";
					}
				}
				if (jobFilter.Trim() != "")
				{
					// Every piece ends with " or", so cutting the last two characters removes the
					// final "or" and leaves a trailing space, which SQL ignores. The same trim is
					// used by the other comma and space lists below.
					jobFilter = jobFilter.Substring(0, jobFilter.Length - 2);
					filter = filter + " and ZPResumeInfo.ID in (select RID from KeyProjectResume where PID in (select ID from KeyProject where " + jobFilter + "))";
				}
			}
			if (queryParams.tags != null && queryParams.tags != null)
			{
				// The helper's output is placed after the literal " and " written here, so it is
				// expected to be a bare condition and not one that starts with "and".
				filter = filter + " and " + TZPShareData.FormatQuickFilterItemForAndOr("ZPResumeInfo.A9901", queryParams.tags.Trim());
			}
			// Needs both a note category name and a user id. The category name is mapped to its
			// numeric type by GetNoteCategoryTypeID, and résumés are kept if that user wrote a
			// note of that type. A NULL note type counts as 0.
			if (queryParams.note_relate != null && queryParams.note_relate != "" && queryParams.note_added_id != 0)
			{
				filter = filter + " and ZPResumeInfo.ID in (select ResumeID from zpresumeinfo_R_n where isnull(Type,0)=" + GetNoteCategoryTypeID(queryParams.note_relate) + " and LastUser=" + queryParams.note_added_id + ")";
			}
			// English levels come as a comma list. A résumé is kept if F2 contains any of them.
			if (queryParams.english_level__eq_text != null && queryParams.english_level__eq_text != "")
			{
				string levelFilter = "";
				string[] parts = queryParams.english_level__eq_text.Split(new char[1]
				{
					','
				});
				string[] items = parts;
				foreach (string level in items)
				{
					if (level.Trim() != "")
					{
						levelFilter = levelFilter + " ZPResumeInfo.F2 like '%" + level.Replace("'", "''") + "%' or";
					}
				}
				if (levelFilter.Trim() != "")
				{
					levelFilter = levelFilter.Substring(0, levelFilter.Length - 2);
					filter = filter + " and (" + levelFilter + ")";
				}
			}
			// status__eq is read in one of three modes picked by status_type. "所有" tests the
			// stored CVStatus text, or, for the four pipeline stages, whether the résumé appears
			// in the stage's table at all. "自己操作" uses per-user tables filtered on the current
			// user where they exist. Any other status_type maps every status to CVStatus text.
			// "无状态" always means an empty or NULL CVStatus. "Need Contract" and "Need Contact" are
			// treated alike.
			if (queryParams.status__eq != null)
			{
				if (queryParams.status_type != null && queryParams.status_type != "" && queryParams.status_type == "所有")
				{
					if (queryParams.status__eq == "无状态")
					{
						filter += " and ( CVStatus is null or CVStatus = '' )";
					}
					else
					{
						string status = "";
						if (queryParams.status__eq == "Active")
						{
							status = "想看机会";
						}
						else if (queryParams.status__eq == "Inactive")
						{
							status = "现状稳定";
						}
						else if (queryParams.status__eq == "Need Contract" || queryParams.status__eq == "Need Contact")
						{
							status = "需要联系";
						}
						else if (queryParams.status__eq == "Block")
						{
							status = "黑名单";
						}
						else if (queryParams.status__eq == "Shortlist")
						{
							// Pipeline stages are tested by row existence in KeyProjectResume,
							// KeyPR_Recommend, KeyInterviewNew or KeyProject_LY, whoever created
							// the row. status is cleared, so no CVStatus clause is added as well.
							filter += " and ZPResumeInfo.ID in (select RID from KeyProjectResume) ";
							status = "";
						}
						else if (queryParams.status__eq == "Recommend")
						{
							filter += " and ZPResumeInfo.ID in (select RID from KeyPR_Recommend) ";
							status = "";
						}
						else if (queryParams.status__eq == "Interview")
						{
							filter += " and ZPResumeInfo.ID in (select RID from KeyInterviewNew) ";
							status = "";
						}
						else if (queryParams.status__eq == "Successful")
						{
							filter += " and ZPResumeInfo.ID in (select ResumeID from KeyProject_LY) ";
							status = "";
						}
						else if (queryParams.status__eq == "Onboard")
						{
							status = "保证期中";
						}
						else if (queryParams.status__eq == "Formal")
						{
							status = "过保证期";
						}
						else if (queryParams.status__eq == "Eliminate")
						{
							status = "项目淘汰";
						}
						else if (queryParams.status__eq == "Not consider")
						{
							status = "人选不考虑";
						}
						// Only a mapped status adds a CVStatus test, so an unrecognised status__eq
						// adds nothing in this mode.
						if (status.Trim() != "")
						{
							filter = filter + " and ( CVStatus = '" + status + "' )";
						}
					}
				}
				else if (queryParams.status_type != null && queryParams.status_type != "" && queryParams.status_type == "自己操作")
				{
					if (queryParams.status__eq == "无状态")
					{
						filter += " and ( CVStatus is null or CVStatus = '' )";
					}
					else
					{
						string status = "";
						if (queryParams.status__eq == "Active")
						{
							// In this mode Active, Inactive and Need Contact use their own tables
							// keyed by A0188 equal to the current user. Block and the post-offer
							// states still fall back to the shared CVStatus text.
							filter = filter + " and ZPResumeInfo.ID in (select ResumeID from KeyCVStatusActive where A0188=" + this.user.UserID + ") ";
							status = "";
						}
						else if (queryParams.status__eq == "Inactive")
						{
							filter = filter + " and ZPResumeInfo.ID in (select ResumeID from KeyCVStatusInactive where A0188=" + this.user.UserID + ") ";
							status = "";
						}
						else if (queryParams.status__eq == "Need Contract" || queryParams.status__eq == "Need Contact")
						{
							filter = filter + " and ZPResumeInfo.ID in (select ResumeID from KeyCVStatusNeedContact where A0188=" + this.user.UserID + ") ";
							status = "";
						}
						else if (queryParams.status__eq == "Block")
						{
							status = "黑名单";
						}
						else if (queryParams.status__eq == "Shortlist")
						{
							filter = filter + " and ZPResumeInfo.ID in (select RID from KeyProjectResume where LastA0188=" + this.user.UserID + ") ";
							status = "";
						}
						else if (queryParams.status__eq == "Recommend")
						{
							filter = filter + " and ZPResumeInfo.ID in (select RID from KeyPR_Recommend where RA0188=" + this.user.UserID + ") ";
							status = "";
						}
						else if (queryParams.status__eq == "Interview")
						{
							// An interview counts as the user's own when a KeyProjectPRNote row of
							// type 'ClientInterview' was last modified by that user.
							filter = filter + " and ZPResumeInfo.ID in (select RID from KeyProjectPRNote where ModifyUser=" + this.user.UserID + " and isnull(Type,'')='ClientInterview') ";
							status = "";
						}
						else if (queryParams.status__eq == "Successful")
						{
							filter = filter + " and ZPResumeInfo.ID in (select ResumeID from KeyProject_LY where LastUser=" + this.user.UserID + ") ";
							status = "";
						}
						else if (queryParams.status__eq == "Onboard")
						{
							status = "保证期中";
						}
						else if (queryParams.status__eq == "Formal")
						{
							status = "过保证期";
						}
						else if (queryParams.status__eq == "Eliminate")
						{
							status = "项目淘汰";
						}
						else if (queryParams.status__eq == "Not consider")
						{
							status = "人选不考虑";
						}
						if (status.Trim() != "")
						{
							filter = filter + " and ( CVStatus = '" + status + "' )";
						}
					}
				}
				else if (queryParams.status__eq == "无状态")
				{
					filter += " and ( CVStatus is null or CVStatus = '' )";
				}
				else
				{
					string status = "";
					// In this mode the pipeline stages are also plain CVStatus values, for example
					// Shortlist becomes "加入项目", so only the résumé's stored status is tested.
					if (queryParams.status__eq == "Active")
					{
						status = "想看机会";
					}
					else if (queryParams.status__eq == "Inactive")
					{
						status = "现状稳定";
					}
					else if (queryParams.status__eq == "Need Contract" || queryParams.status__eq == "Need Contact")
					{
						status = "需要联系";
					}
					else if (queryParams.status__eq == "Block")
					{
						status = "黑名单";
					}
					else if (queryParams.status__eq == "Shortlist")
					{
						status = "加入项目";
					}
					else if (queryParams.status__eq == "Recommend")
					{
						status = "推荐客户";
					}
					else if (queryParams.status__eq == "Interview")
					{
						status = "客户面试";
					}
					else if (queryParams.status__eq == "Successful")
					{
						status = "成功Offer";
					}
					else if (queryParams.status__eq == "Onboard")
					{
						status = "保证期中";
					}
					else if (queryParams.status__eq == "Formal")
					{
						status = "过保证期";
					}
					else if (queryParams.status__eq == "Eliminate")
					{
						status = "项目淘汰";
					}
					else if (queryParams.status__eq == "Not consider")
					{
						status = "人选不考虑";
					}
					filter = filter + " and ( CVStatus = '" + status + "' )";
				}
			}
			// Only "1" and "0" add a clause, and a NULL MPC counts as 0. Any other value leaves
			// MPC unfiltered.
			if (queryParams.mpc != null)
			{
				if (queryParams.mpc == "1")
				{
					filter += " and ( isnull(ZPResumeInfo.MPC,0)=1 ) ";
				}
				else if (queryParams.mpc == "0")
				{
					filter += " and ( isnull(ZPResumeInfo.MPC,0)=0 ) ";
				}
			}
			// "1" selects A0102 = '男' and "0" selects '女'. Any other value adds nothing.
			if (queryParams.gender != null)
			{
				if (queryParams.gender == "1")
				{
					filter += " and ZPResumeInfo.A0102='男' ";
				}
				else if (queryParams.gender == "0")
				{
					filter += " and ZPResumeInfo.A0102='女' ";
				}
			}
			if (queryParams.school__icontains != null)
			{
				filter = filter + " and ZPResumeInfo.school like '%" + queryParams.school__icontains.Replace("'", "''") + "%' ";
			}
			// Nationalities come as a comma list joined by "or". Seven known English names also
			// match their Chinese spelling, so "USA,China" gives Nationality in ('USA','美国') or
			// Nationality in ('China','中国'). Other items need an exact match. Items are compared
			// untrimmed, so "China, Japan" sends " Japan" with its space to the exact-match
			// branch.
			if (queryParams.nationality != null)
			{
				string nationalityFilter = "";
				string[] parts = queryParams.nationality.Split(new char[1]
				{
					','
				});
				string[] items = parts;
				foreach (string country in items)
				{
					if (country.Trim() != "")
					{
						if (country == "Hong Kong")
						{
							nationalityFilter += " ZPResumeInfo.Nationality in ('Hong Kong','香港') or";
						}
						else if (country == "Taiwan")
						{
							nationalityFilter += " ZPResumeInfo.Nationality in ('Taiwan','台湾') or";
						}
						else if (country == "Macao")
						{
							nationalityFilter += " ZPResumeInfo.Nationality in ('Macao','澳门') or";
						}
						else if (country == "Japan")
						{
							nationalityFilter += " ZPResumeInfo.Nationality in ('Japan','日本') or";
						}
						else if (country == "USA")
						{
							nationalityFilter += " ZPResumeInfo.Nationality in ('USA','美国') or";
						}
						else if (country == "Germany")
						{
							nationalityFilter += " ZPResumeInfo.Nationality in ('Germany','德国') or";
						}
						else if (country == "China")
						{
							nationalityFilter += " ZPResumeInfo.Nationality in ('China','中国') or";
						}
						else
						{
							nationalityFilter = nationalityFilter + " ZPResumeInfo.Nationality='" + country.Replace("'", "''") + "' or";
						}
					}
				}
				if (nationalityFilter.Trim() != "")
				{
					nationalityFilter = nationalityFilter.Substring(0, nationalityFilter.Length - 2);
					filter = filter + " and (" + nationalityFilter + ")";
				}
			}
			// Exact match on the source, with a NULL CVSource treated as an empty string.
			if (queryParams.sourceFrom != null && queryParams.sourceFrom != "")
			{
				filter = filter + " and isnull(ZPResumeInfo.CVSource,'')='" + queryParams.sourceFrom.Replace("'", "''") + "'";
			}
			// entry_time filters on the record date RDate. "今天" is today, "本周" and "本月" take their
			// bounds from GlobalView, "本年" and "去年" span a calendar year, and "1年内" starts at
			// midnight of the same date a year ago. The "大于" options keep records older than
			// midnight of the date 1, 3, 6 or 12 months back. Unknown values add nothing.
			if (queryParams.entry_time != null && queryParams.entry_time != "")
			{
				if (queryParams.entry_time == "今天")
				{
					filter = filter + " and ( ZPResumeInfo.RDate between '" + DateTime.Now.ToString("yyyy-MM-dd 00:00:00") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "')";
				}
				else if (queryParams.entry_time == "本周")
				{
					string beginDate = "";
					string endDate = "";
					GlobalView.GetSundayAndSaturday(ref beginDate, ref endDate);
					filter = filter + " and ( ZPResumeInfo.RDate between '" + beginDate + "' and '" + endDate + "')";
				}
				else if (queryParams.entry_time == "本月")
				{
					string beginDate = "";
					string endDate = "";
					GlobalView.GetMonthBeginEndDate(ref beginDate, ref endDate);
					filter = filter + " and ( ZPResumeInfo.RDate between '" + beginDate + "' and '" + endDate + "')";
				}
				else if (queryParams.entry_time == "本年")
				{
					string beginDate = DateTime.Now.Year + "-01-01 00:00:00";
					string endDate = DateTime.Now.Year + "-12-31 00:00:00";
					filter = filter + " and ( ZPResumeInfo.RDate between '" + beginDate + "' and '" + endDate + "')";
				}
				else if (queryParams.entry_time == "去年")
				{
					string beginDate = Convert.ToString(DateTime.Now.Year - 1) + "-01-01 00:00:00";
					string endDate = Convert.ToString(DateTime.Now.Year - 1) + "-12-31 00:00:00";
					filter = filter + " and ( ZPResumeInfo.RDate between '" + beginDate + "' and '" + endDate + "')";
				}
				else if (queryParams.entry_time == "1年内")
				{
					string beginDate = DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd 00:00:00");
					string endDate = DateTime.Now.ToString("yyyy-MM-dd 23:59:59");
					filter = filter + " and ( ZPResumeInfo.RDate between '" + beginDate + "' and '" + endDate + "')";
				}
				else if (queryParams.entry_time == "大于1个月")
				{
					filter = filter + " and ( ZPResumeInfo.RDate< '" + DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd 00:00:00") + "')";
				}
				else if (queryParams.entry_time == "大于3个月")
				{
					filter = filter + " and ( ZPResumeInfo.RDate< '" + DateTime.Now.AddMonths(-3).ToString("yyyy-MM-dd 00:00:00") + "')";
				}
				else if (queryParams.entry_time == "大于6个月")
				{
					filter = filter + " and ( ZPResumeInfo.RDate< '" + DateTime.Now.AddMonths(-6).ToString("yyyy-MM-dd 00:00:00") + "')";
				}
				else if (queryParams.entry_time == "大于1年")
				{
					filter = filter + " and ( ZPResumeInfo.RDate< '" + DateTime.Now.AddMonths(-12).ToString("yyyy-MM-dd 00:00:00") + "')";
				}
			}
			// Explicit gt/lt bounds win over the preset flags. Without them, only the first flag
			// equal to 1 is used, in the order today, this week, this month, then three days, one
			// week, one month, three months, six months and one year ago. lastUpdate_Self = 1
			// switches the test from the résumé's A0117 column to the lastdate of notes the
			// current user wrote.
			if (queryParams.lastUpdateDate__gt != null || queryParams.lastUpdateDate__lt != null)
			{
				if (queryParams.lastUpdate_Self == 1)
				{
					if (queryParams.lastUpdateDate__gt != null && queryParams.lastUpdateDate__lt != null)
					{
						// The bounds are inserted as quoted text, so their date format is whatever
						// the request sent and the database must be able to convert it.
						filter = filter + " and (ZPResumeInfo.ID in  ( select ResumeID from zpresumeinfo_r_n where lastuser=" + this.user.UserID + " and lastdate between '" + queryParams.lastUpdateDate__gt.Replace("'", "''") + "' and '" + queryParams.lastUpdateDate__lt.Replace("'", "''") + "')) ";
					}
					else if (queryParams.lastUpdateDate__gt != null)
					{
						filter = filter + " and (ZPResumeInfo.ID in  ( select ResumeID from zpresumeinfo_r_n where lastuser=" + this.user.UserID + " and lastdate>='" + queryParams.lastUpdateDate__gt.Replace("'", "''") + "' )) ";
					}
					else if (queryParams.lastUpdateDate__lt != null)
					{
						filter = filter + " and (ZPResumeInfo.ID in  ( select ResumeID from zpresumeinfo_r_n where lastuser=" + this.user.UserID + " and lastdate<='" + queryParams.lastUpdateDate__lt.Replace("'", "''") + "' )) ";
					}
				}
				else if (queryParams.lastUpdateDate__gt != null && queryParams.lastUpdateDate__lt != null)
				{
					filter += " and ( ZPResumeInfo.A0117 between '" + queryParams.lastUpdateDate__gt.Replace("'", "''") + "' and '" + queryParams.lastUpdateDate__lt.Replace("'", "''") + "') ";
				}
				else if (queryParams.lastUpdateDate__gt != null)
				{
					filter = filter + " and ( ZPResumeInfo.A0117>='" + queryParams.lastUpdateDate__gt.Replace("'", "''") + "' ) ";
				}
				else if (queryParams.lastUpdateDate__lt != null)
				{
					filter = filter + " and ( ZPResumeInfo.A0117<='" + queryParams.lastUpdateDate__lt.Replace("'", "''") + "' ) ";
				}
			}
			else if (queryParams.lastUpdateDate__today == 1)
			{
				if (queryParams.lastUpdate_Self == 1)
				{
					filter = filter + " and (ZPResumeInfo.ID in  ( select ResumeID from zpresumeinfo_r_n where lastuser=" + this.user.UserID + " and lastdate between '" + DateTime.Now.ToString("yyyy-MM-dd 00:00:00") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "')) ";
				}
				else
				{
					filter = filter + " and ( ZPResumeInfo.A0117 between '" + DateTime.Now.ToString("yyyy-MM-dd 00:00:00") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "')";
				}
			}
			else if (queryParams.lastUpdateDate__this_week == 1)
			{
				if (queryParams.lastUpdate_Self == 1)
				{
					string beginDate = "";
					string endDate = "";
					GlobalView.GetSundayAndSaturday(ref beginDate, ref endDate);
					filter = filter + " and ( ZPResumeInfo.ID in  ( select ResumeID from zpresumeinfo_r_n where lastuser=" + this.user.UserID + " and lastdate between '" + beginDate + "' and '" + endDate + "'))";
				}
				else
				{
					string beginDate = "";
					string endDate = "";
					GlobalView.GetSundayAndSaturday(ref beginDate, ref endDate);
					filter = filter + " and ( ZPResumeInfo.A0117 between '" + beginDate + "' and '" + endDate + "')";
				}
			}
			else if (queryParams.lastUpdateDate__this_month == 1)
			{
				if (queryParams.lastUpdate_Self == 1)
				{
					string beginDate = "";
					string endDate = "";
					GlobalView.GetMonthBeginEndDate(ref beginDate, ref endDate);
					filter = filter + " and ( ZPResumeInfo.ID in  ( select ResumeID from zpresumeinfo_r_n where lastuser=" + this.user.UserID + " and lastdate between '" + beginDate + "' and '" + endDate + "'))";
				}
				else
				{
					string beginDate = "";
					string endDate = "";
					GlobalView.GetMonthBeginEndDate(ref beginDate, ref endDate);
					filter = filter + " and ( ZPResumeInfo.A0117 between '" + beginDate + "' and '" + endDate + "')";
				}
			}
			else if (queryParams.lastUpdateDate__three_days_ago == 1)
			{
				if (queryParams.lastUpdate_Self == 1)
				{
					// The "ago" presets compare against the exact moment N days back, including
					// the time of day, not against midnight. one month is 30 days, three months
					// 90, six months 180 and one year 365.
					filter = filter + " and ( ZPResumeInfo.ID in  ( select ResumeID from zpresumeinfo_r_n where lastuser=" + this.user.UserID + " and lastdate<'" + DateTime.Now.AddDays(-3.0).ToString("yyyy-MM-dd HH:mm:ss") + "'))";
				}
				else
				{
					filter = filter + " and ( ZPResumeInfo.A0117<'" + DateTime.Now.AddDays(-3.0).ToString("yyyy-MM-dd HH:mm:ss") + "')";
				}
			}
			else if (queryParams.lastUpdateDate__one_week_ago == 1)
			{
				if (queryParams.lastUpdate_Self == 1)
				{
					filter = filter + " and ( ZPResumeInfo.ID in  ( select ResumeID from zpresumeinfo_r_n where lastuser=" + this.user.UserID + " and lastdate<'" + DateTime.Now.AddDays(-7.0).ToString("yyyy-MM-dd HH:mm:ss") + "'))";
				}
				else
				{
					filter = filter + " and ( ZPResumeInfo.A0117<'" + DateTime.Now.AddDays(-7.0).ToString("yyyy-MM-dd HH:mm:ss") + "')";
				}
			}
			else if (queryParams.lastUpdateDate__one_month_ago == 1)
			{
				if (queryParams.lastUpdate_Self == 1)
				{
					filter = filter + " and ( ZPResumeInfo.ID in  ( select ResumeID from zpresumeinfo_r_n where lastuser=" + this.user.UserID + " and lastdate<'" + DateTime.Now.AddDays(-30.0).ToString("yyyy-MM-dd HH:mm:ss") + "'))";
				}
				else
				{
					filter = filter + " and ( ZPResumeInfo.A0117<'" + DateTime.Now.AddDays(-30.0).ToString("yyyy-MM-dd HH:mm:ss") + "')";
				}
			}
			else if (queryParams.lastUpdateDate__three_months_ago == 1)
			{
				if (queryParams.lastUpdate_Self == 1)
				{
					filter = filter + " and ( ZPResumeInfo.ID in  ( select ResumeID from zpresumeinfo_r_n where lastuser=" + this.user.UserID + " and lastdate<'" + DateTime.Now.AddDays(-90.0).ToString("yyyy-MM-dd HH:mm:ss") + "'))";
				}
				else
				{
					filter = filter + " and ( ZPResumeInfo.A0117<'" + DateTime.Now.AddDays(-90.0).ToString("yyyy-MM-dd HH:mm:ss") + "')";
				}
			}
			else if (queryParams.lastUpdateDate__six_months_ago == 1)
			{
				if (queryParams.lastUpdate_Self == 1)
				{
					filter = filter + " and ( ZPResumeInfo.ID in  ( select ResumeID from zpresumeinfo_r_n where lastuser=" + this.user.UserID + " and lastdate<'" + DateTime.Now.AddDays(-180.0).ToString("yyyy-MM-dd HH:mm:ss") + "'))";
				}
				else
				{
					filter = filter + " and ( ZPResumeInfo.A0117<'" + DateTime.Now.AddDays(-180.0).ToString("yyyy-MM-dd HH:mm:ss") + "')";
				}
			}
			else if (queryParams.lastUpdateDate__one_year_ago == 1)
			{
				if (queryParams.lastUpdate_Self == 1)
				{
					filter = filter + " and ( ZPResumeInfo.ID in  ( select ResumeID from zpresumeinfo_r_n where lastuser=" + this.user.UserID + " and lastdate<'" + DateTime.Now.AddDays(-365.0).ToString("yyyy-MM-dd HH:mm:ss") + "'))";
				}
				else
				{
					filter = filter + " and ( ZPResumeInfo.A0117<'" + DateTime.Now.AddDays(-365.0).ToString("yyyy-MM-dd HH:mm:ss") + "')";
				}
			}
			// The search mode comes from current, or from a marker word inside company_name;
			// current is checked first in each test. "all" or "所有" searches every work-history
			// row, "latest" or "最近" tests the résumé's F4, and "past" or "过往" searches work rows
			// whose IsCur is 0 or NULL. Only the chosen marker is removed, so "所有 abc" searches
			// for "abc". With no mode, F4 is tested and "+" becomes a space.
			if (queryParams.company_name != null)
			{
				if (queryParams.current == "all" || queryParams.company_name.IndexOf("所有") >= 0)
				{
					string companyName = queryParams.company_name.Replace("所有", "").Trim();
					filter = filter + " and (ZPResumeInfo.ID in (select ResumeID from zpresumework where Company like '%" + companyName.Replace("'", "''") + "%'))";
				}
				else if (queryParams.current == "latest" || queryParams.company_name.IndexOf("最近") >= 0)
				{
					string companyName = queryParams.company_name.Replace("最近", "").Trim();
					filter = filter + " and (ZPResumeInfo.F4 like '%" + companyName.Replace("+", " ").Trim().Replace("'", "''") + "%') ";
				}
				else if (queryParams.current == "past" || queryParams.company_name.IndexOf("过往") >= 0)
				{
					string companyName = queryParams.company_name.Replace("过往", "").Trim();
					filter = filter + " and (ZPResumeInfo.ID in (select ResumeID from zpresumework where isnull(IsCur,0)=0 and Company like '%" + companyName.Replace("'", "''") + "%'))";
				}
				else
				{
					filter = filter + " and (ZPResumeInfo.F4 like '%" + queryParams.company_name.Replace("+", " ").Trim().Replace("'", "''") + "%') ";
				}
			}
			// A department id, when given, decides alone through KeyDeptResume. Otherwise, with a
			// department name too, work-history rows must match company and department exactly.
			// With only a company, résumés linked to any department that BM_DEPTCompanyAll lists
			// under a keycustomer of exactly that name are kept. A department id alone is used
			// only when dept1 is also filled.
			if (queryParams.company_name1 != null && queryParams.company_name1 != "")
			{
				if (queryParams.deptid != 0)
				{
					filter = filter + " and ZPResumeInfo.ID in (select RID from KeyDeptResume where DeptID=" + queryParams.deptid + ") ";
				}
				else if (queryParams.company_name1 != null && queryParams.company_name1 != "" && queryParams.dept1 != null && queryParams.dept1 != "")
				{
					filter = filter + " and ZPResumeInfo.ID in (select ResumeID from zpresumework where isnull(Company,'')='" + queryParams.company_name1.Replace("'", "''") + "' and isnull(Dept,'')='" + queryParams.dept1.Replace("'", "''") + "') ";
				}
				else if (queryParams.company_name1 != null && queryParams.company_name1 != "")
				{
					filter = filter + " and ZPResumeInfo.ID in (select rid from KeyDeptResume where deptid in (select id from BM_DEPTCompanyAll  where companyid in (select id from keycustomer where cname='" + queryParams.company_name1.Replace("'", "''") + "'))) ";
				}
			}
			else if (queryParams.dept1 != null && queryParams.dept1 != "" && queryParams.deptid != 0)
			{
				filter = filter + " and ZPResumeInfo.ID in (select RID from KeyDeptResume where DeptID=" + queryParams.deptid + ") ";
			}
			if (queryParams.industry_name != null)
			{
				// Industry and the later dept, mobile and email fields are appended exactly as
				// TZPShareData.FormatQuickFilterItem returns them, so that helper's output must
				// carry its own leading " and" for the final trim to work.
				filter += TZPShareData.FormatQuickFilterItem("A0203", queryParams.industry_name);
			}
			// With the A0204 search setting "1", functions are matched by code: each
			// comma-separated function_id is a prefix of A0204BM, and the names serve only to spot
			// the blank-function choice. function_id "01,0203" gives A0204BM like '01%' or A0204BM
			// like '0203%'.
			if (queryParams.function_name != null)
			{
				if (GlobalView.GetCVA0204SearchFlagParam() == "1")
				{
					string functionFilter = "";
					string[] parts = queryParams.function_name.Split(new char[1]
					{
						','
					});
					string[] items = parts;
					foreach (string functionName in items)
					{
						// For the "未填写职能" choice with id 9999, only blank-function résumés are
						// selected. The ID loop that follows then adds no prefix match.
						if (functionName.Trim() != "" && queryParams.function_id != null && queryParams.function_id.ToString() == "9999" && queryParams.function_name != null && queryParams.function_name == "未填写职能")
						{
							filter += " and (ZPResumeInfo.A0204 is null or ZPResumeInfo.A0204='')";
							functionFilter = "";
							break;
						}
					}
					// The ?? "" keeps Split from being called on a null function_id.
					string functionIds = (queryParams.function_id == "9999" && queryParams.function_name == "未填写职能") ? "" : (queryParams.function_id ?? "");
					parts = functionIds.Split(new char[1]
					{
						','
					});
					items = parts;
					foreach (string functionId in items)
					{
						if (functionId.Trim() != "")
						{
							functionFilter = functionFilter + " ZPResumeInfo.A0204BM like '" + functionId.Replace("'", "''") + "%' or";
						}
					}
					if (functionFilter.Trim() != "")
					{
						functionFilter = functionFilter.Substring(0, functionFilter.Length - 2);
						filter = filter + " and (" + functionFilter + ")";
					}
				}
				else
				{
					// Without the setting, each function name is a contains test on A0204. The
					// code prefixes are added to the same "or" group only when at least one name
					// clause exists and function_id is neither empty nor "0". Name and code tests
					// therefore widen the match, not narrow it.
					string functionFilter = "";
					string[] parts = queryParams.function_name.Split(new char[1]
					{
						','
					});
					string[] items = parts;
					foreach (string functionName in items)
					{
						if (functionName.Trim() != "")
						{
							// The blank-function choice ends the loop with an empty list, so
							// neither name nor code tests follow and only the blank test from this
							// line remains.
							if (queryParams.function_id != null && queryParams.function_id.ToString() == "9999" && queryParams.function_name != null && queryParams.function_name == "未填写职能")
							{
								filter += " and (ZPResumeInfo.A0204 is null or ZPResumeInfo.A0204='')";
								functionFilter = "";
								break;
							}
							functionFilter = functionFilter + " ZPResumeInfo.A0204 like '%" + functionName.Replace("'", "''") + "%' or";
						}
					}
					if (queryParams.function_id != null && queryParams.function_id != "" && queryParams.function_id != "0" && functionFilter.Trim() != "")
					{
						string functionIds = queryParams.function_id;
						parts = functionIds.Split(new char[1]
						{
							','
						});
						items = parts;
						foreach (string functionId in items)
						{
							if (functionId.Trim() != "")
							{
								functionFilter = functionFilter + " ZPResumeInfo.A0204BM like '" + functionId.Replace("'", "''") + "%' or";
							}
						}
					}
					if (functionFilter.Trim() != "")
					{
						functionFilter = functionFilter.Substring(0, functionFilter.Length - 2);
						filter = filter + " and (" + functionFilter + ")";
					}
				}
			}
			// title__icontains and Title both search A0206, and if both are sent both clauses are
			// combined with "and". A "+" becomes a space unless the text contains "++", so
			// "sales+manager" turns into "sales manager" while "c++" stays as typed.
			if (queryParams.title__icontains != null)
			{
				string title = queryParams.title__icontains.Trim();
				if (title.IndexOf("++") < 0)
				{
					title = title.Replace("+", " ");
				}
				filter += TZPShareData.FormatQuickFilterItemSpaceIsOr("A0206", title);
			}
			if (queryParams.Title != null)
			{
				string title = queryParams.Title.Trim();
				if (title.IndexOf("++") < 0)
				{
					title = title.Replace("+", " ");
				}
				filter += TZPShareData.FormatQuickFilterItemSpaceIsOr("A0206", title);
			}
			// Cities come as a comma list joined by "or" on A0202. The six province names listed
			// here also match rows starting with any of their listed cities. For example "浙江"
			// keeps rows containing 浙江 or starting with 杭州, 宁波 and so on. Other items are a
			// contains test. Province names are compared untrimmed.
			if (queryParams.city_text != null && queryParams.city_text.Trim() != "")
			{
				string cityFilter = "";
				string[] parts = queryParams.city_text.Split(new char[1]
				{
					','
				});
				string[] items = parts;
				foreach (string city in items)
				{
					if (city.Trim() != "")
					{
						if (city == "广东")
						{
							cityFilter = cityFilter + " (ZPResumeInfo.A0202 like '%" + city + "%' or ZPResumeInfo.A0202 like '广州%' or ZPResumeInfo.A0202 like '深圳%' or ZPResumeInfo.A0202 like '东莞%' or ZPResumeInfo.A0202 like '中山%' or ZPResumeInfo.A0202 like '佛山%' or ZPResumeInfo.A0202 like '珠海%') or";
						}
						else if (city == "浙江")
						{
							cityFilter = cityFilter + " (ZPResumeInfo.A0202 like '%" + city + "%' or ZPResumeInfo.A0202 like '杭州%' or ZPResumeInfo.A0202 like '宁波%' or ZPResumeInfo.A0202 like '温州%' or ZPResumeInfo.A0202 like '金华%' or ZPResumeInfo.A0202 like '绍兴%' or ZPResumeInfo.A0202 like '台州%') or";
						}
						else if (city == "江苏")
						{
							cityFilter = cityFilter + " (ZPResumeInfo.A0202 like '%" + city + "%' or ZPResumeInfo.A0202 like '南京%' or ZPResumeInfo.A0202 like '苏州%' or ZPResumeInfo.A0202 like '无锡%' or ZPResumeInfo.A0202 like '常州%' or ZPResumeInfo.A0202 like '连云港%' or ZPResumeInfo.A0202 like '徐州%') or";
						}
						else if (city == "山东")
						{
							cityFilter = cityFilter + " (ZPResumeInfo.A0202 like '%" + city + "%' or ZPResumeInfo.A0202 like '济南%' or ZPResumeInfo.A0202 like '青岛%' or ZPResumeInfo.A0202 like '淄博%' or ZPResumeInfo.A0202 like '烟台%' or ZPResumeInfo.A0202 like '枣庄%' or ZPResumeInfo.A0202 like '东营%' or ZPResumeInfo.A0202 like '潍坊%' or ZPResumeInfo.A0202 like '济宁%' or ZPResumeInfo.A0202 like '泰安%' or ZPResumeInfo.A0202 like '威海%' or ZPResumeInfo.A0202 like '日照%' or ZPResumeInfo.A0202 like '莱芜%' or ZPResumeInfo.A0202 like '临沂%' or ZPResumeInfo.A0202 like '德州%' or ZPResumeInfo.A0202 like '聊城%' or ZPResumeInfo.A0202 like '滨州%' or ZPResumeInfo.A0202 like '菏泽%') or";
						}
						else if (city == "福建")
						{
							cityFilter = cityFilter + " (ZPResumeInfo.A0202 like '%" + city + "%' or ZPResumeInfo.A0202 like '福州%' or ZPResumeInfo.A0202 like '厦门%' or ZPResumeInfo.A0202 like '泉州%' or ZPResumeInfo.A0202 like '龙岩%' or ZPResumeInfo.A0202 like '宁德%' or ZPResumeInfo.A0202 like '三明%' or ZPResumeInfo.A0202 like '南平%' or ZPResumeInfo.A0202 like '莆田%' or ZPResumeInfo.A0202 like '漳州%') or";
						}
						else if (city == "辽宁")
						{
							cityFilter = cityFilter + " (ZPResumeInfo.A0202 like '%" + city + "%' or ZPResumeInfo.A0202 like '沈阳%' or ZPResumeInfo.A0202 like '大连%' or ZPResumeInfo.A0202 like '鞍山%' or ZPResumeInfo.A0202 like '抚顺%' or ZPResumeInfo.A0202 like '丹东%' or ZPResumeInfo.A0202 like '锦州%' or ZPResumeInfo.A0202 like '营口%' or ZPResumeInfo.A0202 like '阜新%' or ZPResumeInfo.A0202 like '辽阳%' or ZPResumeInfo.A0202 like '盘锦%' or ZPResumeInfo.A0202 like '铁岭%' or ZPResumeInfo.A0202 like '葫芦岛%') or";
						}
						else
						{
							cityFilter = cityFilter + " A0202 like '%" + city.Trim().Replace("'", "''") + "%' or";
						}
					}
				}
				if (cityFilter.Trim() != "")
				{
					cityFilter = cityFilter.Substring(0, cityFilter.Length - 2);
					filter = filter + " and (" + cityFilter + ")";
				}
			}
			// A value that is longer than two characters once trimmed and starts with "F" is one
			// folder prefix on the résumé's own FolderID, with the F dropped: "F0102" gives
			// FolderID like '0102%'. Any other value is a comma list of prefixes tested against
			// the folder assignments in zpresumeinfo_sc.
			if (queryParams.folder_id != null && queryParams.folder_id != "")
			{
				if (queryParams.folder_id.Trim().Length > 2 && queryParams.folder_id.Substring(0, 1) == "F")
				{
					filter = filter + " and ZPResumeInfo.FolderID like '" + queryParams.folder_id.Substring(1, queryParams.folder_id.Length - 1).Replace("'", "''") + "%'";
				}
				else
				{
					string folderFilter = "";
					string[] parts = queryParams.folder_id.Split(new char[1]
					{
						','
					});
					string[] items = parts;
					foreach (string folderId in items)
					{
						if (folderId.Trim() != "")
						{
							folderFilter = folderFilter + " FolderID like '" + folderId.Replace("'", "''") + "%' or";
						}
					}
					if (folderFilter.Trim() != "")
					{
						folderFilter = folderFilter.Substring(0, folderFilter.Length - 2);
						filter = filter + " and (ZPResumeInfo.ID in (select ResumeID from zpresumeinfo_sc where " + folderFilter + "))";
					}
				}
			}
			// Salary bounds on A01099 pass through ToSqlNumber. gte "200000" and lte "300,000"
			// give A01099 between 200000 and 300000. One bound alone gives a single >= or <= test.
			if (queryParams.annualSalary__gte != null || queryParams.annualSalary__lte != null)
			{
				if (queryParams.annualSalary__gte != null && queryParams.annualSalary__lte != null)
				{
					filter = filter + " and ( ZPResumeInfo.A01099 between " + ToSqlNumber(queryParams.annualSalary__gte) + " and " + ToSqlNumber(queryParams.annualSalary__lte) + ") ";
				}
				else if (queryParams.annualSalary__gte != null)
				{
					filter = filter + " and ( ZPResumeInfo.A01099>=" + ToSqlNumber(queryParams.annualSalary__gte) + " ) ";
				}
				else if (queryParams.annualSalary__lte != null)
				{
					filter = filter + " and ( ZPResumeInfo.A01099<=" + ToSqlNumber(queryParams.annualSalary__lte) + " ) ";
				}
			}
			if (queryParams.dept != null)
			{
				filter += TZPShareData.FormatQuickFilterItem("A0209", queryParams.dept);
			}
			if (queryParams.name != null)
			{
				// Plus signs become spaces before the name is handed to the space-as-AND helper,
				// so "a+b" is sent as "a b".
				filter += TZPShareData.FormatQuickFilterItemSpaceIsAnd("A0101", queryParams.name.Trim().Replace("+", " "));
			}
			if (queryParams.mobile != null)
			{
				filter += TZPShareData.FormatQuickFilterItem("A0118", queryParams.mobile);
			}
			if (queryParams.email != null)
			{
				filter += TZPShareData.FormatQuickFilterItem("A0122", queryParams.email);
			}
			if (queryParams.birthday != null)
			{
				if (queryParams.birthday == "today")
				{
					// Assumes A0103 is stored as text ending in "-MM-dd", and "-MM-" matches the
					// month part. Both are plain LIKE patterns, not date arithmetic.
					filter = filter + " and ZPResumeInfo.A0103 like '%-" + DateTime.Now.ToString("MM-dd") + "'";
				}
				else if (queryParams.birthday == "month")
				{
					// In March this builds A0103 like '%-03-%'.
					filter = filter + " and ZPResumeInfo.A0103 like '%-" + DateTime.Now.ToString("MM") + "-%'";
				}
			}
			// Both bounds are needed. A gt within 20 years of now is a work-start year, compared as
			// years of work on A0104. Two-digit bounds are ages: A0103 matches them as text or as the
			// birth years they give (ages 25–35 in 2024: 1989–1999). Otherwise they are birth years on A0103.
			if (queryParams.dateOfBirth__year_gt != 0 && queryParams.dateOfBirth__year_lt != 0)
			{
				if (DateTime.Now.Year - queryParams.dateOfBirth__year_gt < 20)
				{
					filter = filter + " and ( ZPResumeInfo.A0104 between '" + Convert.ToString(DateTime.Now.Year - queryParams.dateOfBirth__year_lt) + "' and '" + Convert.ToString(DateTime.Now.Year - queryParams.dateOfBirth__year_gt) + "') ";
				}
				else if (queryParams.dateOfBirth__year_gt.ToString().Length == 2)
				{
					filter = filter + " and ( ZPResumeInfo.A0103 between '" + queryParams.dateOfBirth__year_gt + "' and '" + queryParams.dateOfBirth__year_lt + "' or ZPResumeInfo.A0103 between '" + Convert.ToString(DateTime.Now.Year - queryParams.dateOfBirth__year_lt) + "' and '" + Convert.ToString(DateTime.Now.Year - queryParams.dateOfBirth__year_gt) + "') ";
				}
				else
				{
					filter = filter + " and ( ZPResumeInfo.A0103 between '" + queryParams.dateOfBirth__year_gt + "' and '" + queryParams.dateOfBirth__year_lt + "') ";
				}
			}
			// owner__eq and addedBy__eq both test CreUser. If both are set to different users, no
			// row can match.
			if (queryParams.owner__eq != 0)
			{
				filter = filter + " and ZPResumeInfo.CreUser=" + queryParams.owner__eq;
			}
			if (queryParams.addedBy__eq != 0)
			{
				filter = filter + " and ZPResumeInfo.CreUser=" + queryParams.addedBy__eq;
			}
			// Keeps résumés created by that user whose CVSource is exactly '转推荐'.
			if (queryParams.to_recommend != 0)
			{
				filter = filter + " and ZPResumeInfo.CreUser=" + queryParams.to_recommend + " and CVSource='转推荐'";
			}
			// Keeps résumés on which the given user is lastuser of any note.
			if (queryParams.noted != 0)
			{
				filter = filter + " and ZPResumeInfo.ID in (select resumeid from zpresumeinfo_r_n where lastuser=" + queryParams.noted + ")";
			}
			if (queryParams.type != null)
			{
				if (queryParams.type == "contact")
				{
					filter += " and isnull(ZPResumeInfo.CVType,0)=2";
				}
				else if (queryParams.type == "coldcall")
				{
					filter += " and isnull(ZPResumeInfo.CVType,0)=3";
				}
			}
			// A company id alone adds nothing. current must be "past", which keeps work rows whose
			// IsCur is not 1 with NULL counting as 0, or "latest", which needs IsCur = 1.
			if (queryParams.company_id != 0)
			{
				if (queryParams.current == "past")
				{
					filter = filter + " and (ID in (select ResumeID from ZPResumeWork where isnull(IsCur,0)<>1 and CompanyID=" + queryParams.company_id + "))";
				}
				else if (queryParams.current == "latest")
				{
					filter = filter + " and (ID in (select ResumeID from ZPResumeWork where isnull(IsCur,0)=1 and CompanyID=" + queryParams.company_id + "))";
				}
			}
			// Locations are comma-separated keys, each turned into a place name by
			// GlobalView.GetGlobalCityMC and tested on A0112. Keys that map to an empty name are
			// skipped. The six provinces expand to their cities as for city_text, and "0" as the
			// whole value means no filter.
			if (queryParams.location != null && queryParams.location != "0" && queryParams.location != "")
			{
				string locationFilter = "";
				string[] parts = queryParams.location.Split(new char[1]
				{
					','
				});
				string[] items = parts;
				foreach (string location in items)
				{
					if (location.Trim() != "")
					{
						string globalCityMC = GlobalView.GetGlobalCityMC(location.ToString());
						if (globalCityMC != "")
						{
							if (globalCityMC == "广东")
							{
								locationFilter = locationFilter + " (ZPResumeInfo.A0112 like '%" + globalCityMC + "%' or ZPResumeInfo.A0112 like '广州%' or ZPResumeInfo.A0112 like '深圳%' or ZPResumeInfo.A0112 like '东莞%' or ZPResumeInfo.A0112 like '中山%' or ZPResumeInfo.A0112 like '佛山%' or ZPResumeInfo.A0112 like '珠海%') or";
							}
							else if (globalCityMC == "浙江")
							{
								locationFilter = locationFilter + " (ZPResumeInfo.A0112 like '%" + globalCityMC + "%' or ZPResumeInfo.A0112 like '杭州%' or ZPResumeInfo.A0112 like '宁波%' or ZPResumeInfo.A0112 like '温州%' or ZPResumeInfo.A0112 like '金华%' or ZPResumeInfo.A0112 like '绍兴%' or ZPResumeInfo.A0112 like '台州%') or";
							}
							else if (globalCityMC == "江苏")
							{
								locationFilter = locationFilter + " (ZPResumeInfo.A0112 like '%" + globalCityMC + "%' or ZPResumeInfo.A0112 like '南京%' or ZPResumeInfo.A0112 like '苏州%' or ZPResumeInfo.A0112 like '无锡%' or ZPResumeInfo.A0112 like '常州%' or ZPResumeInfo.A0112 like '连云港%' or ZPResumeInfo.A0112 like '徐州%') or";
							}
							else if (globalCityMC == "山东")
							{
								locationFilter = locationFilter + " (ZPResumeInfo.A0112 like '%" + globalCityMC + "%' or ZPResumeInfo.A0112 like '济南%' or ZPResumeInfo.A0112 like '青岛%' or ZPResumeInfo.A0112 like '淄博%' or ZPResumeInfo.A0112 like '烟台%' or ZPResumeInfo.A0112 like '枣庄%' or ZPResumeInfo.A0112 like '东营%' or ZPResumeInfo.A0112 like '潍坊%' or ZPResumeInfo.A0112 like '济宁%' or ZPResumeInfo.A0112 like '泰安%' or ZPResumeInfo.A0112 like '威海%' or ZPResumeInfo.A0112 like '日照%' or ZPResumeInfo.A0112 like '莱芜%' or ZPResumeInfo.A0112 like '临沂%' or ZPResumeInfo.A0112 like '德州%' or ZPResumeInfo.A0112 like '聊城%' or ZPResumeInfo.A0112 like '滨州%' or ZPResumeInfo.A0112 like '菏泽%') or";
							}
							else if (globalCityMC == "福建")
							{
								locationFilter = locationFilter + " (ZPResumeInfo.A0112 like '%" + globalCityMC + "%' or ZPResumeInfo.A0112 like '福州%' or ZPResumeInfo.A0112 like '厦门%' or ZPResumeInfo.A0112 like '泉州%' or ZPResumeInfo.A0112 like '龙岩%' or ZPResumeInfo.A0112 like '宁德%' or ZPResumeInfo.A0112 like '三明%' or ZPResumeInfo.A0112 like '南平%' or ZPResumeInfo.A0112 like '莆田%' or ZPResumeInfo.A0112 like '漳州%') or";
							}
							else if (globalCityMC == "辽宁")
							{
								locationFilter = locationFilter + " (ZPResumeInfo.A0112 like '%" + globalCityMC + "%' or ZPResumeInfo.A0112 like '沈阳%' or ZPResumeInfo.A0112 like '大连%' or ZPResumeInfo.A0112 like '鞍山%' or ZPResumeInfo.A0112 like '抚顺%' or ZPResumeInfo.A0112 like '丹东%' or ZPResumeInfo.A0112 like '锦州%' or ZPResumeInfo.A0112 like '营口%' or ZPResumeInfo.A0112 like '阜新%' or ZPResumeInfo.A0112 like '辽阳%' or ZPResumeInfo.A0112 like '盘锦%' or ZPResumeInfo.A0112 like '铁岭%' or ZPResumeInfo.A0112 like '葫芦岛%') or";
							}
							else
							{
								locationFilter = locationFilter + " ZPResumeInfo.A0112 like '%" + globalCityMC + "%' or";
							}
						}
					}
				}
				if (locationFilter.Trim() != "")
				{
					locationFilter = locationFilter.Substring(0, locationFilter.Length - 2);
					filter = filter + " and (" + locationFilter + ") ";
				}
			}
			// Industries are a comma list, each a contains test on A0203 joined by "or". Company
			// industry code "9999" with the name "未填写行业" instead keeps only résumés with a blank
			// A0203, and the loop stops so no contains test is added.
			if (queryParams.company_industry_name != null && queryParams.company_industry_name != "")
			{
				string industryFilter = "";
				string[] parts = queryParams.company_industry_name.Split(new char[1]
				{
					','
				});
				string[] items = parts;
				foreach (string industry in items)
				{
					if (industry != "")
					{
						if (queryParams.company_industry != null && queryParams.company_industry == "9999" && queryParams.company_industry_name != null && queryParams.company_industry_name == "未填写行业")
						{
							filter += " and (ZPResumeInfo.A0203 is null or ZPResumeInfo.A0203='')";
							industryFilter = "";
							break;
						}
						industryFilter = industryFilter + " ZPResumeInfo.A0203 like '%" + industry.Replace("'", "''") + "%' or";
					}
				}
				if (industryFilter.Trim() != "")
				{
					industryFilter = industryFilter.Substring(0, industryFilter.Length - 2);
					filter = filter + " and (" + industryFilter + ") ";
				}
			}
			if (queryParams.education__eq != null && queryParams.education__eq != "")
			{
				// With the education setting "1", one education key is turned into its Chinese
				// name by GlobalView. 本科, 硕士 and 大专 mean "at least this level", so 硕士 also accepts
				// 博士 and MBA. Any other name is a contains test on A0124. Without the setting, a
				// comma list of keys is matched level by level with "or".
				if (GlobalView.GetEducationSearchFlagParam() == "1")
				{
					string educationChinese = GlobalView.GetEducationChinese(queryParams.education__eq);
					if (educationChinese != "")
					{
						if (educationChinese == "本科")
						{
							filter += " and (ZPResumeInfo.A0124='本科' or ZPResumeInfo.A0124='硕士' or ZPResumeInfo.A0124='博士' or ZPResumeInfo.A0124='MBA') ";
						}
						else if (educationChinese == "硕士")
						{
							filter += " and (ZPResumeInfo.A0124='硕士' or ZPResumeInfo.A0124='博士' or ZPResumeInfo.A0124='MBA') ";
						}
						else if (educationChinese == "大专")
						{
							filter += " and (ZPResumeInfo.A0124='大专' or ZPResumeInfo.A0124='本科' or ZPResumeInfo.A0124='硕士' or ZPResumeInfo.A0124='博士' or ZPResumeInfo.A0124='MBA') ";
						}
						else
						{
							filter = filter + " and ZPResumeInfo.A0124 like '%" + educationChinese + "%' ";
						}
					}
				}
				else
				{
					string educationFilter = "";
					string[] parts = queryParams.education__eq.Trim().Split(new char[1]
					{
						','
					});
					string[] items = parts;
					foreach (string education in items)
					{
						if (education.Trim() != "")
						{
							string educationChinese2 = GlobalView.GetEducationChinese(education.Trim());
							if (educationChinese2 != "")
							{
								if (educationChinese2 == "本科")
								{
									educationFilter += " isnull(ZPResumeInfo.A0124,'')='本科' or ";
								}
								else if (educationChinese2 == "硕士")
								{
									educationFilter += " isnull(ZPResumeInfo.A0124,'')='硕士' or ";
								}
								else if (educationChinese2 == "大专")
								{
									educationFilter += " isnull(ZPResumeInfo.A0124,'')='大专' or ";
								}
								else if (educationChinese2 == "博士")
								{
									educationFilter += " isnull(ZPResumeInfo.A0124,'')='博士' or ";
								}
								else if (educationChinese2 == "博士后")
								{
									educationFilter += " isnull(ZPResumeInfo.A0124,'')='博士后' or ";
								}
								else if (educationChinese2 == "MBA")
								{
									educationFilter += " isnull(ZPResumeInfo.A0124,'')='MBA' or ";
								}
								else
								{
									educationFilter = educationFilter + " isnull(ZPResumeInfo.A0124,'') like '%" + educationChinese2 + "%' or ";
								}
							}
						}
					}
					if (educationFilter.Trim() != "")
					{
						// Each piece here ends with "or " including a trailing space, so three
						// characters are cut instead of two.
						educationFilter = educationFilter.Substring(0, educationFilter.Length - 3);
						filter = filter + " and (" + educationFilter + ")";
					}
				}
			}
			// The clauses built in this method each start with " and", so dropping the first four
			// characters turns " and ZPResumeInfo.A0102='男' " into " ZPResumeInfo.A0102='男' ".
			// This relies on the first piece added having that form.
			if (filter.Trim() != "")
			{
				filter = filter.Substring(4, filter.Length - 4);
			}
			// Runs only for an empty filter. Any filled-in field skips the rights check, and " 1=2
			// " then makes the search return nothing for a user without right 11050286 when the
			// all-candidates setting is "1".
			if (filter.Trim() == "" && GlobalView.GetAllCandidateShowFlagParam() == "1" && !TWebUser.HaveRight("11050286", this.user.UserID))
			{
				filter = " 1=2 ";
			}
			return filter;
		}
	}
}
