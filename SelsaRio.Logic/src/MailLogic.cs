/*
 * Reads and updates mail records in the KeyMailNote tables for the current user, a job order or a
 * candidate. GetMailList builds one SQL query from the MailQuery, runs it once into a DataView the
 * caller keeps through the ref parameter, then slices that view into a page of mail_mail items.
 * GetQuickFilter and GetAttachmentIDList build parts of that list. ViewMail loads one mail with
 * its attachments and marks it read. The other methods do address lookup, box counts, read-flag
 * updates and a check-flag count, each with its own TDataAccess.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using SelsaRio.Entity.Basic;
using SelsaRio.Entity.Query;
using SelsaRio.Entity;
using LsDataAccess;
using System.IO.Compression;
using System.Data.SqlClient;

namespace SelsaRio.Logic
{
    public partial class MailLogic : BaseLogic
    {
        //得到邮件列表
        public BaseList<mail_mail<List<int>, int>> GetMailList(MailQuery query, ref DataView dv)
        {
            // Holds only the rows of the requested page; the total count comes from the whole
            // DataView.
            List<mail_mail<List<int>, int>> list = new List<mail_mail<List<int>, int>>();
            TDataAccess da = new TDataAccess();

            string strSql = "";

            // A page of 0 is treated as the first page, so the query below runs and the slice
            // starts at row 1.
            if (query.page == 0)
            {
                query.page = 1;
            }
            // The caller passes back the DataView from an earlier call through the ref parameter.
            // A new query runs only when there is no view yet or page 1 is asked for. Later pages
            // reuse the cached rows, so filter changes only take effect when the caller asks for
            // page 1 again.
            if (((dv == null) || (query.page == 1)))
            {
                //取得所有数据
                if (query.joborder_id != 0)
                {
                    //取得某职位的所有邮件
                    strSql = "select ID,FID,Type,Flag,ToEmail,CcEMail,Subject,Body,Date,A0188,FromEmail,BccEmail,BoxType,ResumeID,PRID,ConnectID,PID,isnull(ReadFlag,0) ReadFlag,isnull(AnnexCnt,0) AnnexCnt from KeyMailNote where isnull(PID,0)=" + query.joborder_id.ToString() + " order by KeyMailNote.Date desc";
                }
                else
                {
                    // A job order id takes priority. When it is zero, a non-zero candidate id
                    // selects that candidate's mail, and otherwise the current user's mailbox is
                    // queried.
                    if (query.candidate_id != 0)
                    {
                        //取得候选人的邮件，即使不是来自候选人的邮件
                        strSql = "select isnull(A0122,'') from ZPResumeInfo where id=" + query.candidate_id.ToString() + " and isnull(A0122,'')<>''";
                        // Finds the candidate's stored address so that mail sent to it counts as
                        // the candidate's mail even without a ResumeID link.
                        object mailAddress = da.ExecuteScalar(strSql);
                        if ((!Convert.IsDBNull(mailAddress) && mailAddress != null && mailAddress.ToString().Trim() != ""))
                        {
                            // Single quotes are doubled because the address is placed inside a
                            // quoted SQL literal.
                            string safeAddress = mailAddress.ToString().Replace("'", "''");
                            strSql = "select ID,FID,Type,Flag,ToEmail,CcEMail,Subject,Body,Date,A0188,FromEmail,BccEmail,BoxType,ResumeID,PRID,ConnectID,PID,isnull(ReadFlag,0) ReadFlag,isnull(AnnexCnt,0) AnnexCnt from KeyMailNote where isnull(ResumeID,0)=" + query.candidate_id.ToString() + " or ToEmail like '%" + safeAddress + "%' or CCEmail like '%" + safeAddress + "%' or BccEmail like '%" + safeAddress + "%' order by KeyMailNote.Date desc";
                        }
                        else
                        {
                            // No usable address was found, so only mail linked by ResumeID is
                            // returned.
                            strSql = "select ID,FID,Type,Flag,ToEmail,CcEMail,Subject,Body,Date,A0188,FromEmail,BccEmail,BoxType,ResumeID,PRID,ConnectID,PID,isnull(ReadFlag,0) ReadFlag,isnull(AnnexCnt,0) AnnexCnt from KeyMailNote where isnull(ResumeID,0)=" + query.candidate_id.ToString() + " order by KeyMailNote.Date desc";
                        }
                    }
                    else
                    {
                        //取得用户的邮件
                        strSql = "select ID,FID,Type,Flag,ToEmail,CcEMail,Subject,'' Body,Date,A0188,FromEmail,BccEmail,BoxType,ResumeID,PRID,ConnectID,PID,isnull(ReadFlag,0) ReadFlag,isnull(AnnexCnt,0) AnnexCnt from KeyMailNote where A0188=" + user.UserID.ToString();
                        // Mailbox names map to BoxType codes: missing, blank or "inbox" is 1,
                        // "outbox" is 2, "draft" is 3, "trash" is 4 and "sending" is 5. Any other
                        // name adds no box condition, so every box of the user is returned.
                        if (((query.mbox == null) || (string.IsNullOrWhiteSpace(query.mbox) || (query.mbox == "inbox"))))
                        {
                            strSql = (strSql + " and isnull(BoxType,0)=1 ");
                        }
                        else
                        {
                            if ((query.mbox == "outbox"))
                            {
                                strSql = (strSql + " and isnull(BoxType,0)=2 ");
                            }
                            else
                            {
                                if ((query.mbox == "sending"))
                                {
                                    strSql = (strSql + " and isnull(BoxType,0)=5 ");
                                }
                                else
                                {
                                    if ((query.mbox == "draft"))
                                    {
                                        strSql = (strSql + " and isnull(BoxType,0)=3 ");
                                    }
                                    else
                                    {
                                        if ((query.mbox == "trash"))
                                        {
                                            strSql = (strSql + " and isnull(BoxType,0)=4 ");
                                        }
                                    }
                                }
                            }
                        }
                        // The user mailbox query selects an empty Body, so list items built from
                        // it have empty content. Only the job order and candidate queries load the
                        // body text.
                        string quickFilterSql = "";
                        quickFilterSql = GetQuickFilter(query);
                        if (quickFilterSql.Trim() == "")
                        {
                            // With no quick filter, "1=1" keeps the appended " and ( ... )" clause
                            // valid SQL.
                            quickFilterSql = "1=1";
                        }
                        strSql = (strSql + " and (" + quickFilterSql + ") ");
                        strSql = (strSql + " order by KeyMailNote.Date desc ");
                    }
                }

                dv = da.ExecuteWithQuery(strSql).Tables[0].DefaultView;
            }

            // A page size of 0 falls back to 10 rows per page.
            if (query.paginate_by == 0)
            {
                query.paginate_by = 10;
            }
            int intBeginRow = 0;
            int intEndRow = 0;
            int cnt = 0;
            // Rows are counted from 1. For example, page 3 with 10 per page gives an end row of 30
            // and a begin row of 21.
            intEndRow = (query.page * query.paginate_by);
            intBeginRow = ((intEndRow - query.paginate_by) + 1);

            // Stores the candidate's mail total in zpresumeinfo. This runs on every call for a
            // candidate, including pages served from the cached view.
            if (query.candidate_id != 0)
            {
                //更新某候选人邮件数
                strSql = "update zpresumeinfo set EMailCnt=" + dv.Count.ToString() + " where id=" + query.candidate_id.ToString();
                da.ExecuteNonQuery(strSql);
            }

            // Walks the view from the start and counts rows. Rows before the begin row are
            // skipped, and the loop stops after the end row.
            foreach (DataRowView dr in dv)
            {
                cnt = (cnt + 1);
                if ((cnt >= intBeginRow))
                {
                    if ((cnt > intEndRow))
                    {
                        break;
                    }
                    string strType = "candidate";
                    // A Flag of "2" marks the mail as linked to a job order; every other value is
                    // reported as a candidate mail.
                    if ((dr["Flag"].ToString() == "2"))
                    {
                        strType = "joborder";
                    }
                    // A null FID gives an external_id of 0. A non-numeric value makes Int32.Parse
                    // throw.
                    Int32 intFID = 0;
                    if ((!Convert.IsDBNull(dr["FID"]) && dr["FID"] != null))
                    {
                        intFID = Int32.Parse(dr["FID"].ToString());
                    }
                    // BoxType codes 2, 3 and 4 map to outbox, draft and trash. Null, 1, 5 and any
                    // other code are all reported as "inbox".
                    string mailbox = "inbox";
                    if ((!Convert.IsDBNull(dr["BoxType"]) && dr["BoxType"] != null))
                    {
                        if ((dr["BoxType"].ToString() == "2"))
                        {
                            mailbox = "outbox";
                        }
                        else
                        {
                            if ((dr["BoxType"].ToString() == "3"))
                            {
                                mailbox = "draft";
                            }
                            else
                            {
                                if ((dr["BoxType"].ToString() == "4"))
                                {
                                    mailbox = "trash";
                                }
                            }
                        }
                    }

                    Boolean readFlag = false;
                    // Only a ReadFlag of "1" counts as read. The query already turns null into 0.
                    if ((!Convert.IsDBNull(dr["ReadFlag"]) && dr["ReadFlag"] != null && (dr["ReadFlag"].ToString() == "1")))
                    {
                        readFlag = true;
                    }
                    
                    // When AnnexCnt is "0", the attachment property is left unset and the
                    // attachment table is not queried. Otherwise the attachment IDs are loaded for
                    // this mail's ID.
                    if ((dr["AnnexCnt"].ToString() == "0"))
                    {
                        mail_mail<List<int>, int> obj = new mail_mail<List<int>, int>
                        {
                            category = "emailconfirmwithcandidate",
                            status = readFlag,
                            dateAdded = dr["Date"].ToString(),
                            to = dr["ToEmail"].ToString(),
                            cc = dr["CcEmail"].ToString(),
                            mbox = mailbox,
                            external_type = strType,
                            bcc = dr["BccEMail"].ToString(),
                            user = new mail_user
                            {
                                englishName = "",
                                chineseName = GlobalView.GetChineseA0101byA0188(dr["A0188"].ToString()),
                                id = int.Parse(dr["A0188"].ToString()),
                                email = dr["FromEMail"].ToString()
                            },
                            template = 0,
                            content = dr["Body"].ToString(),
                            _from = dr["FromEMail"].ToString(),
                            from_email = dr["FromEMail"].ToString(),
                            external_id = intFID,
                            id = int.Parse(dr["id"].ToString()),
                            subject = dr["Subject"].ToString()
                        };
                        list.Add(obj);
                    }
                    else
                    {
                        mail_mail<List<int>, int> obj = new mail_mail<List<int>, int>
                        {
                            category = "emailconfirmwithcandidate",
                            status = readFlag,
                            dateAdded = dr["Date"].ToString(),
                            attachment = GetAttachmentIDList(dr["ID"].ToString()),
                            to = dr["ToEmail"].ToString(),
                            cc = dr["CcEmail"].ToString(),
                            mbox = mailbox,
                            external_type = strType,
                            bcc = dr["BccEMail"].ToString(),
                            user = new mail_user
                            {
                                englishName = "",
                                chineseName = GlobalView.GetChineseA0101byA0188(dr["A0188"].ToString()),
                                id = int.Parse(dr["A0188"].ToString()),
                                email = dr["FromEMail"].ToString()
                            },
                            template = 0,
                            content = dr["Body"].ToString(),
                            _from = dr["FromEMail"].ToString(),
                            from_email = dr["FromEMail"].ToString(),
                            external_id = intFID,
                            id = int.Parse(dr["id"].ToString()),
                            subject = dr["Subject"].ToString()
                        };
                        list.Add(obj);
                    }
                }
            }

            // This repeats the page-size default from above, so the division below never divides
            // by zero.
            if ((query.paginate_by == 0))
            {
                query.paginate_by = 10;
            }
            // Pages are rounded up. For example, 25 rows at 10 per page gives Ceiling(2.5) = 3.
            BaseList<mail_mail<List<int>, int>> _baseList = new BaseList<mail_mail<List<int>, int>>
            {
                current = query.page,
                count = dv.Count,
                list = list,
                pages = int.Parse(Math.Ceiling((Convert.ToDouble(dv.Count) / Convert.ToDouble(query.paginate_by))).ToString())
            };
            return _baseList;
        }

        //取得邮件附件ID列表
        private List<Int32> GetAttachmentIDList(string strFID)
        {
            // Returns the IDs of attachment rows whose fid equals the given mail ID. The ID string
            // goes through int.Parse before it is put into the SQL, so a non-numeric value throws
            // instead of reaching the query.
            List<Int32> list = new List<Int32>();
            TDataAccess da = new TDataAccess();
            string strSql = "";
            strSql = "select id from KeyMailNote_File where fid=" + int.Parse(strFID).ToString();
            SqlDataReader sqlReader = da.ExecuteReader(strSql);
            while (sqlReader.Read())
            {
                list.Add(Int32.Parse(sqlReader["ID"].ToString()));
            }
            // The reader and the connection are closed before returning. The method opens its own
            // TDataAccess, so nothing is shared with the caller's connection.
            sqlReader.Close();
            da.Close();
            return list;
        }

        //快速查找过滤条件
        private string GetQuickFilter(MailQuery queryParams)
        {
            // Each present field adds a condition that starts with " and ". The leading connector
            // is removed at the end, so the caller can wrap the result as " and (filter)". A null
            // field adds nothing, while an empty string still adds a "like '%%'" condition.
            string filter = "";
            if ((queryParams._from__icontains != null))
            {
                filter = (filter + (" and ( KeyMailNote.FromEMail like '%" + (queryParams._from__icontains.Replace("'", "''") + "%' ) ")));
            }
            if ((queryParams.subject__icontains != null))
            {
                filter = (filter + (" and ( KeyMailNote.subject like '%" + (queryParams.subject__icontains.Replace("'", "''") + "%' ) ")));
            }
            if ((queryParams.category != null))
            {
                filter = (filter + (" and ( KeyMailNote.type='" + (queryParams.category.Replace("'", "''") + "' ) ")));
            }
            // Zero means "no read-state filter", so this field cannot ask for ReadFlag = 0.
            if (queryParams.status__eq != 0)
            {
                filter = (filter + (" and ( KeyMailNote.ReadFlag=" + (queryParams.status__eq + " ) ")));
            }
            if ((queryParams.to__icontains != null))
            {
                filter = (filter + (" and ( KeyMailNote.ToEmail like '%" + (queryParams.to__icontains.Replace("'", "''") + "%' ) ")));
            }
            // The date range is applied only when both bounds are non-empty, and the bounds are
            // compared as quoted strings with BETWEEN, which includes both ends.
            if (queryParams.date__gt != null && queryParams.date__gt != "" && queryParams.date__lt != null && queryParams.date__lt != "")
            {
                filter = filter + " and KeyMailNote.Date between '" + queryParams.date__gt.Replace("'", "''") + "' and '" + queryParams.date__lt.Replace("'", "''") + "' ";
            }
            if ((queryParams.folder_id != null && queryParams.folder_id != ""))
            {
                // Restricts the results to mails the current user has filed in the given folder or
                // in any folder whose FolderBM starts with the same code. The match is a prefix
                // LIKE.
                string sqlFolder = " KeyMailNote.ID in (select EMailID from KeyMailNote_SC where SCUser=" + user.UserID.ToString() + " and FolderBM like '" + (queryParams.folder_id.Replace("'", "''") + "%') ") + "";
                if ((sqlFolder == ""))
                {
                    sqlFolder = " (1=1) ";
                }
                filter = (filter + ((" and ( " + sqlFolder) +" ) "));
            }
            if ((filter.Trim() != ""))
            {
                // Drops the first four characters, " and", of the first condition. For example, "
                // and ( x ) " becomes " ( x ) ".
                filter = filter.Substring(4, filter.Length - 4);
            }
            return filter;
        }

        //获取相似的email地址
        public object GetSimilaryMailAddress(string type, string email)
        {
           
            TDataAccess da = new TDataAccess();
            string strSQL = "";

            List<object> list = new List<object>();
            // A null email stays null. Concatenated into the SQL it becomes an empty string, so
            // the patterns turn into "like '%'" and match every non-null address.
            string safeEmail = (email == null) ? null : email.Replace("'", "''");

            //来自候选人
            switch (type)
            {
                // For contacts, KeyConnect columns are aliased to A0101 and A0122. The result
                // columns of the UNION take the names of the first select, so the loop below can
                // read the same names in both branches.
                case "contact":
                    strSQL = "select top 10 CName A0101,CEmail A0122 from KeyConnect where CEmail like '" + safeEmail + "%'";
                    // The first select is a prefix match limited to 10 rows. The a01 part is a
                    // substring match with no row limit. UNION also removes duplicate name and
                    // address pairs.
                    strSQL = (strSQL + " union select A0101,email from a01 where deleted=0 and A0191='1' and email is not null and email<>'' and email like '%" + safeEmail + "%'");
                    break;
                default:
                    strSQL = "select top 10 A0101,A0122 from zpresumeinfo where A0122 like '" + safeEmail + "%'";
                    strSQL = (strSQL + " union select A0101,email from a01 where deleted=0 and A0191='1' and email is not null and email<>'' and email like '%" + safeEmail + "%'");
                    break;
            }

            DataView dv = da.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
            foreach (DataRowView dr in dv)
            {
                //对象JSON数组
                var item = new { id = dr["A0122"].ToString(), name = dr["A0101"].ToString(), email = dr["A0122"].ToString() };
                list.Add(item);
            }

            return list;
        }

        //获取基本信息
        public mail_group_count GetBaseMailInfo()
        {
            // Counts the current user's mail in BoxType 1 and BoxType 2 only. Rows with a null
            // BoxType are counted in neither box.
            TDataAccess da = new TDataAccess();
            string strSQL = "";
            mail_group_count item = new mail_group_count();
            //inbox
            strSQL = "select count(1) from KeyMailNote where A0188=" + user.UserID.ToString() + " and BoxType=1";
            // count(1) always returns one row, so the scalar is never null here.
            item.inbox = Int32.Parse(da.ExecuteScalar(strSQL).ToString());
            //outbox
            strSQL = "select count(1) from KeyMailNote where A0188=" + user.UserID.ToString() + " and BoxType=2";
            item.outbox = Int32.Parse(da.ExecuteScalar(strSQL).ToString());
            return item;
        }

        //修改邮箱密码
        public object ChangePassword(dynamic data)
        {
            //表里没有记录邮箱密码
            return new object();
        }

        //启用POP
        public object EnablePop(dynamic data)
        {
            //表里没有记录邮箱密码
            return new object();
        }

        //添加邮箱配置
        public object AddMailConfig(dynamic data)
        {
            return new object();
        }

        //标记邮件
        public object MarkMail(dynamic data)
        {
            // An empty id list returns success without touching the database, so no "ID in ()"
            // clause is ever built.
            if ((data.ids.Count == 0))
            {
                return new an<bool, bool>(true, true);
            }

            TDataAccess da = new TDataAccess();
            string strSql = "";
            // data.status goes through Convert.ToInt32, so true becomes 1 and false becomes 0.
            strSql = "update KeyMailNote set ReadFlag=" + Convert.ToInt32(data.status).ToString() + " where ID in (";
            foreach (int _id in data.ids)
            {
                strSql = strSql + _id.ToString() + ",";
            }
            // Removes the trailing comma. For example, the ids 4, 7 and 9 produce "ID in (4,7,9)".
            strSql = strSql.Substring(0, strSql.Length - 1) + ")";
            // The first value of the result reflects the boolean that ExecuteNonQuery returns; the
            // second is always true.
            if (da.ExecuteNonQuery(strSql))
            {
                return new an<bool, bool>(true, true);
            }
            else
            {
                return new an<bool, bool>(false, true);
            }
        }

        //查看指定ID邮件
        public mail_mail<List<mail_attachment>, basic_candidate> ViewMail(int id)
        {
            TDataAccess da = new TDataAccess();
            string strSql = "";
            // If no row matches the id, this empty object is returned as it is, and the update
            // below still runs.
            mail_mail<List<mail_attachment>, basic_candidate> mail = new mail_mail<List<mail_attachment>, basic_candidate>();
            strSql = "select * from KeyMailNote where ID=" + id.ToString();
            SqlDataReader sqlReader = da.ExecuteReader(strSql);
            while (sqlReader.Read())
            {
                string mailbox = "inbox";
                // Here a BoxType of 1 is handled explicitly. Null, 5 and unknown codes still fall
                // back to "inbox", as they do in the list.
                if ((!Convert.IsDBNull(sqlReader["BoxType"]) && sqlReader["BoxType"] != null))
                {
                    if ((sqlReader["BoxType"].ToString() == "1"))
                    {
                        mailbox = "inbox";
                    }
                    else
                    {
                        if ((sqlReader["BoxType"].ToString() == "2"))
                        {
                            mailbox = "outbox";
                        }
                        else
                        {
                            if ((sqlReader["BoxType"].ToString() == "3"))
                            {
                                mailbox = "draft";
                            }
                            else
                            {
                                if ((sqlReader["BoxType"].ToString() == "4"))
                                {
                                    mailbox = "trash";
                                }
                            }
                        }
                    }
                }

                // The body goes into body rather than content, the date into date rather than
                // dateAdded, and status is always true because opening a mail marks it read.
                mail = new SelsaRio.Entity.Basic.mail_mail<List<mail_attachment>, basic_candidate>
                {
                    body = sqlReader["Body"].ToString(),
                    attachment = GetMailAttachment(sqlReader["ID"].ToString()),
                    cc = sqlReader["CcEMail"].ToString(),
                    from_email = sqlReader["FromEmail"].ToString(),
                    to = sqlReader["ToEmail"].ToString(),
                    date = sqlReader["Date"].ToString(),
                    _from = sqlReader["FromEmail"].ToString(),
                    mbox = mailbox,
                    subject = sqlReader["Subject"].ToString(),
                    status = true
                };
            }
            // The reader is closed before the read flag is updated, so the update runs after all
            // reads are done.
            sqlReader.Close();
            da.Close();

            // Marks the mail as read whenever it is viewed, whether or not a row was found.
            strSql = "update KeyMailNote set ReadFlag=1 where ID=" + id.ToString();
            da.ExecuteNonQuery(strSql);
            return mail;
        }

        public List<SelsaRio.Entity.Basic.mail_attachment> GetMailAttachment(string strFID)
        {
            // Attachment rows are matched on FID equal to the mail ID. uuidname takes the form
            // "EM" plus the attachment row ID, for example "EM42".
            List<SelsaRio.Entity.Basic.mail_attachment> files = new List<SelsaRio.Entity.Basic.mail_attachment>();
            TDataAccess da = new TDataAccess();
            string strSql = "";
            strSql = "select ID,FileName from KeyMailNote_File where FID=" + int.Parse(strFID).ToString();
            SqlDataReader sqlReader = da.ExecuteReader(strSql);
            while (sqlReader.Read())
            {
                mail_attachment file = new mail_attachment();
                file.uuidname = "EM" + sqlReader["ID"].ToString();
                file.id = int.Parse(sqlReader["ID"].ToString());
                file.name = sqlReader["FileName"].ToString();
                file.ext = GetExt(file.name);
                files.Add(file);
            }
            sqlReader.Close();
            da.Close();
            return files;
        }

        /// <summary>
        /// Returns the text after the last dot, for example "report.final.pdf" gives "pdf". A name
        /// starting with its only dot, such as ".env", or a name with no dot gives "". A name
        /// ending in a dot, such as "a.", also gives "". A null name throws.
        /// </summary>
        private string GetExt(string strFileName)
        {
            int intDotPostion = strFileName.LastIndexOf(".");
            if ((intDotPostion > 0))
            {
                return strFileName.Substring((intDotPostion + 1), (strFileName.Length - intDotPostion - 1));
            }
            return "";
        }
        /// <summary>
        /// A static method, so it uses the userID argument and not the instance's user. It returns
        /// the number of matching KeySetEmailCheck rows rather than a 0 or 1 flag; callers compare
        /// the result with zero.
        /// </summary>
        public static Int32 GetEMailCehckFlag(Int32 userID)
        {
            TDataAccess da = new TDataAccess();
            string strSql = "";
            strSql = "select count(1) from KeySetEmailCheck where A0188=" + userID.ToString() + " and isnull(CheckFlag,0)=1";
            return Int32.Parse(da.ExecuteScalar(strSql).ToString());
        }
    }
}
