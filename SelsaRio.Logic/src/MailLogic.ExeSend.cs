/*
 * Sends a prepared SMTP message and, only when the send succeeds, stores it as a KeyMailNote row,
 * then links attachment rows to that note and raises email counters. The column list and value
 * list of the insert are built in step. Optional link columns are added only for ids on the
 * dynamic data that are neither null nor zero. The new row's identity value then becomes the FID
 * used by the attachment updates and the pending insert script.
 */
using System;
using System.Collections.Generic;
using SelsaRio.Core;
using SelsaRio.Entity;
using LsDataAccess;
using MailBee.SmtpMail;

namespace SelsaRio.Logic
{
	public partial class MailLogic : BaseLogic
	{
		private void ExeSend(Smtp mailer, dynamic data, UserInfo smtpuser, int iAnnCnt)
		{
			try
			{
				TDataAccess tDataAccess = new TDataAccess();
				string text = "";
				// Nothing is written to the database when Send returns false.
				if (mailer.Send())
				{
					string text2 = "";
					string text3 = "";
					text2 = "insert into KeyMailNote (AnnexCnt,ReadFlag,BoxType,FromEMail,ToEmail,CcEMail,BccEMail,Subject,Body,Date,A0188 ";
					// Single quotes are doubled in each text value so it stays inside its SQL
					// string literal; the constants 1 and 2 fill ReadFlag and BoxType.
					string text4 = " values (" + iAnnCnt.ToString() + ",1,2,'" + smtpuser.SMTPUserEmail.Replace("'", "''") + "','" + strTo.Replace("'", "''") + "','" + strCc.Replace("'", "''") + "','" + strBCc.Replace("'", "''") + "','" + strSubject.Replace("'", "''") + "','" + strBody.Replace("'", "''") + "',getdate()," + user.UserID.ToString();
					text3 = text4;
					// Each optional column name and its value are appended together, keeping both
					// lists aligned by position.
					if (data.category != null && data.category != "")
					{
						text2 += ",Type";
						text3 = (string)(text3 + ",'" + data.category.ToString().Replace("'", "''") + "'");
					}
					if (data.jobsubmission_id != null && data.jobsubmission_id != 0)
					{
						text2 += ",PRID";
						text3 = (string)(text3 + "," + ToIdText(data.jobsubmission_id));
					}
					if (data.candidate_id != null && data.candidate_id != 0)
					{
						text2 += ",ResumeID";
						text3 = (string)(text3 + "," + ToIdText(data.candidate_id));
					}
					if (data.clientcontact_id != null && data.clientcontact_id != 0)
					{
						text2 += ",ConnectID";
						text3 = (string)(text3 + "," + ToIdText(data.clientcontact_id));
					}
					if (data.job_id != null && data.job_id != 0)
					{
						text2 += ",PID";
						text3 = (string)(text3 + "," + ToIdText(data.job_id));
					}
					// Both lists are closed and SELECT @@IDENTITY returns the new note's id, used
					// below as the FID.
					text = text2 + ")" + text3 + ") ; SELECT @@IDENTITY";
					string text5 = tDataAccess.ExecuteScalar(text).ToString();
					if (strAttachment != "")
					{
						char[] separator = new char[]
						{
							','
						};
						string[] array = strAttachment.Split(separator);
						List<string> fileIds = new List<string>();
						foreach (string item in array)
						{
							long fileId;
							// An item like "NE 42" loses "NE", is trimmed to "42" and parses to
							// 42; items not starting with NE or not parsing are skipped.
							if (item.IndexOf("NE") == 0 && long.TryParse(item.Replace("NE", "").Trim(), out fileId))
							{
								fileIds.Add(fileId.ToString());
							}
						}
						foreach (string text6 in array)
						{
							if (text6.IndexOf("NE") == 0 && fileIds.Count > 0)
							{
								text = " update keymailnote_file Set FID=" + text5 + " where FID in (" + string.Join(",", fileIds) + ")";
								tDataAccess.ExecuteNonQuery(text);
							}
						}
					}
					if (strInsertFile != "")
					{
						// The @FID placeholder is replaced with the new note id before the script
						// runs.
						strInsertFile = strInsertFile.Replace("@FID", text5);
						tDataAccess.ExecuteNonQuery(strInsertFile);
					}
					// Counters start from 0 when EmailCnt is null and rise by one per sent mail.
					if (data.candidate_id != null && data.candidate_id != 0)
					{
						text = " update zpresumeinfo set EmailCnt=isnull(EmailCnt,0)+1 where ID=" + ToIdText(data.candidate_id);
						tDataAccess.ExecuteNonQuery(text);
					}
					if (data.job_id != null && data.job_id != 0)
					{
						text = " update keyproject set EmailCnt=isnull(EmailCnt,0)+1 where ID=" + ToIdText(data.job_id);
						tDataAccess.ExecuteNonQuery(text);
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Converts a boxed id to Int64 text, so the string "15" or the int 15 both become "15".
		/// </summary>
		private static string ToIdText(object value)
		{
			return Convert.ToInt64(value).ToString();
		}
	}
}
