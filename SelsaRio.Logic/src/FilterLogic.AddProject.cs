/*
 * Turns a project-search query string into a saved quick-filter row and returns the new row's
 * identity. The query is split on '&'. Each known key fills a column pair F1 to F18 with its value
 * and a flag of 1. Other pairs that are not on an exclusion list are joined into F19. If findtype
 * and userid are present, the user's single QuickFilterMasterUser row is replaced. Otherwise a
 * named QuickFilterMaster row is inserted for user.UserID.
 */
using System;
using System.Linq;
using LsDataAccess;

using SelsaRio.Entity;
using Newtonsoft.Json;
using SelsaRio.Core;
using System.Net.Mail;

namespace SelsaRio.Logic
{
    public partial class FilterLogic : BaseLogic
    {
       
         /// <summary>
        /// 新增项目查询过滤器
        /// </summary>
        /// <returns></returns>
        public object AddProjectQueryFilter(dynamic data)
        {
            TDataAccess da = new TDataAccess();
            string sql = "";


            // Comma-terminated column list, built in step with j so that the nth column lines up
            // with the nth value.
            string i = "";//字段
            string j = "";//字段值

            // Collects the original text of unrecognised pairs, each followed by '&', for storage
            // in F19.
            string syf = "";//剩余字符

            // Any exception in this early branch is swallowed, and execution continues with the
            // query parsing below.
            try
            {
                // An empty query with findtype and userid clears the user's saved filter instead
                // of saving one.
                if (data.query == null || data.query == "")
                {
                    if (data.findtype != null && data.userid != null)
                    {
                        sql = "delete from QuickFilterMasterUser where UserID=" + long.Parse(data.userid.ToString());
                        da.ExecuteNonQuery(sql);//为了更新
                        // Message 0 here means deleted, not a new identity.
                        return new { result = true, message = 0 };
                    }
                }
            }
            catch (Exception)
            {
            }

            string tempq = data.query.ToString();


            if (tempq != "")
            {
                string[] ss = tempq.Split('&');

                foreach (string s in ss)
                {
                    // Only the first '=' splits the pair. A pair with no '=' or an empty key (k <=
                    // 0) is ignored.
                    int k = s.IndexOf("=");
                    if (k > 0)
                    {
                        // Everything after the first '=' is the value, so "a=b=c" gives key "a"
                        // and value "b=c".
                        string v = s.Substring(k + 1, s.Length - 1 - k);
                        string c = s.Substring(0, k);
                        // Known keys with a blank value are not saved. They also do not reach the
                        // F19 branch, because that branch is only an else.
                        if (c == "jobTitle__icontains" && v.Trim() != "")
                        {
                            // Each match adds a value column and its companion C column; j adds
                            // the quoted value passed through SqlText plus the literal 1.
                            i += "F1,F1C,";
                            j += "'" + SqlText(v) + "',1,";
                        }
                        else if (c == "jobStatus" && v.Trim() != "")
                        {
                            i += "F2,F2C,";
                            j += "'" + SqlText(v) + "',1,";
                        }
                        else if (c == "client__id__eq" && v.Trim() != "")
                        {
                            i += "F3,F3C,";
                            j += "'" + SqlText(v) + "',1,";
                        }
                        else if (c == "tags" && v.Trim() != "")
                        {
                            i += "F4,F4C,";
                            j += "'" + SqlText(v) + "',1,";
                        }
                        else if (c == "client__industry__id__eq" && v.Trim() != "")
                        {
                            i += "F5,F5C,";
                            j += "'" + SqlText(v) + "',1,";
                        }
                        else if (c == "function_id" && v.Trim() != "")
                        {
                            i += "F6,F6C,";
                            j += "'" + SqlText(v) + "',1,";
                        }
                        else if (c == "user_id" && v.Trim() != "")
                        {
                            i += "F7,F7C,";
                            j += "'" + SqlText(v) + "',1,";
                        }
                        else if (c == "bd_id" && v.Trim() != "")
                        {
                            i += "F8,F8C,";
                            j += "'" + SqlText(v) + "',1,";
                        }
                        else if (c == "team_id" && v.Trim() != "")
                        {
                            i += "F9,F9C,";
                            j += "'" + SqlText(v) + "',1,";
                        }
                        else if (c == "client__name__icontains" && v.Trim() != "")
                        {
                            i += "F10,F10C,";
                            j += "'" + SqlText(v) + "',1,";
                        }
                        else if (c == "team_text" && v.Trim() != "")
                        {
                            i += "F11,F11C,";
                            j += "'" + SqlText(v) + "',1,";
                        }
                        else if (c == "PResponse" && v.Trim() != "")
                        {
                            i += "F12,F12C,";
                            j += "'" + SqlText(v) + "',1,";
                        }
                        else if (c == "function_name" && v.Trim() != "")
                        {
                            i += "F13,F13C,";
                            j += "'" + SqlText(v) + "',1,";
                        }
                        else if (c == "client__industry_text" && v.Trim() != "")
                        {
                            i += "F14,F14C,";
                            j += "'" + SqlText(v) + "',1,";
                        }
                        else if (c == "status" && v.Trim() != "")
                        {
                            i += "F15,F15C,";
                            j += "'" + SqlText(v) + "',1,";
                        }
                        else if (c == "main_consultant_id" && v.Trim() != "")
                        {
                            i += "F16,F16C,";
                            j += "'" + SqlText(v) + "',1,";
                        }
                        else if (c == "pcreater_id" && v.Trim() != "")
                        {
                            i += "F17,F17C,";
                            j += "'" + SqlText(v) + "',1,";
                        }
                        else if (c == "location" && v.Trim() != "")
                        {
                            i += "F18,F18C,";
                            j += "'" + SqlText(v) + "',1,";
                        }
                        else if (c.Trim() != "" && v.Trim() != "" && c.Trim() != "ordering" && c.Trim() != "team_type" && c.Trim() != "paginate_by" && c.Trim() != "QuickFilterMasterID" && c.Trim() != "location_text" && c.Trim() != "page")
                        {
                            syf += s + "&";
                        }

                    }

                }

                // Example: "jobTitle__icontains=abc&page=2&foo=bar" gives i "F1,F1C,", syf
                // "foo=bar&", and then F19 holds "foo=bar&".
                if (syf.Trim() != "")
                {
                    i += "F19,F19C,";
                    // Trim removes only whitespace, so the trailing '&' stays in the stored value.
                    j += "'" + SqlText(syf.Trim()) + "',1,";
                }
            }

            if (i.Length > 0)
            {
                // Both strings always end in a comma when non-empty, so one character is cut from
                // each to make valid SQL lists.
                i = i.Substring(0, i.Length - 1);
                j = j.Substring(0, j.Length - 1);
            }
            // If no column was produced, for example with a query of only "page=1", nothing is
            // written.
            if (i.Trim() != "")
            {
                if (data.findtype != null && data.userid != null)
                {
                    sql = "delete from QuickFilterMasterUser where UserID=" + long.Parse(data.userid.ToString());
                    // A single batch deletes, then inserts, so the user keeps at most one row.
                    // QName is empty, QType is 3 and ParentBM is 'ROOT'. @@IDENTITY returns the
                    // new key.
                    sql += " insert into QuickFilterMasterUser (QName,QVisible,UserID,QCreDate,QType,ParentBM," + i + ") values ('',1," + long.Parse(data.userid.ToString()) + ",getdate(),3,'ROOT'," + j + "); select @@IDENTITY";
                }
                else
                {
                    // The shared filter takes its name from data.name and its owner from the
                    // current user. It uses the same QType and ParentBM as the per-user row.
                    sql = "insert into QuickFilterMaster (QName,QVisible,QCreUser,QCreDate,QType,ParentBM," + i + ") values ('" + SqlText(Convert.ToString(data.name)) + "',1," + user.UserID.ToString() + ",getdate(),3,'ROOT'," + j + "); select @@IDENTITY";
                }

                //搜索出项目的ID
                object o = da.ExecuteScalar(sql);
                if (o != null)
                {
                    // On success, message carries the new filter's identity, parsed from the
                    // scalar's text.
                    return new { result = true, message = int.Parse(o.ToString()) };
                }
                else
                {
                    // A null scalar is reported as failure, with 0 as the message.
                    return new { result = false, message = 0 };
                }
            }
            else
            {
                return new { result = false, message = 0 };
            }

        }

    }
}
