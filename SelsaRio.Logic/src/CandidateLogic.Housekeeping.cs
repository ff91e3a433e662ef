/*
 * Housekeeping actions on the resume table zpresumeinfo and the tables tied to it by resume ID.
 * Every method writes its SQL as plain text, runs it through a new TDataAccess instance and wraps
 * the outcome in a BaseEntity with a status flag and a Chinese message. CancelLock and Delete
 * first check a numeric right code for the current user with TWebUser.HaveRight and stop before
 * any SQL if it fails. The two configuration methods count active resumes and set ySysParams flags
 * once that count passes fixed thresholds. No state is kept between calls.
 */
using SelsaRio.Core;
using SelsaRio.Entity;
using SelsaRio.UI.Model;
using Newtonsoft.Json;
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ThoughtWorks.QRCode.Codec;

namespace SelsaRio.Logic
{
    public partial class CandidateLogic : BaseLogic
    {
        /// <summary>
        /// 清空简历F4ID
        /// </summary>
        /// <returns></returns>
        public BaseEntity<string, string> RefreshF4ID()
        {
            // The update has no WHERE clause, so f4id is set to null on every row of zpresumeinfo.
            // The returned status is simply the boolean that ExecuteNonQuery gives back.
            LsDataAccess.TDataAccess tDataAccess = new LsDataAccess.TDataAccess();
            string str = "";
            str = "update zpresumeinfo set f4id=null";
            if (tDataAccess.ExecuteNonQuery(str))
            {
                return new BaseEntity<string, string>()
                {
                    status = true,
                    data = "",
                    message = "操作成功"
                };
            }
            return new BaseEntity<string, string>()
            {
                status = false,
                data = "",
                message = "操作失败"
            };
        }

        /// <summary>
        /// 优化配置
        /// </summary>
        /// <returns></returns>
        public BaseEntity<string, string> SearchOne()
        {
            LsDataAccess.TDataAccess tDataAccess = new LsDataAccess.TDataAccess();
            string str = "";
            // A null active value counts as active here, so only rows with active explicitly 0 are
            // left out of the count.
            str = "select count(1) from zpresumeinfo where isnull(active,1) = 1";
            if (int.Parse(tDataAccess.ExecuteScalar(str).ToString()) > 500000)
            {
                // The result of this update is ignored. The method's outcome depends only on the
                // batch further down.
                str = " update ySysParams set ParamValue='1' where ParamName='CloseAutoCheckFlag'";
                tDataAccess.ExecuteNonQuery(str);
            }
            str = "select count(1) from zpresumeinfo where isnull(active,1) = 1";
            if (int.Parse(tDataAccess.ExecuteScalar(str).ToString()) > 1000000)
            {
                // Four updates go to the server as one batch in a single call. With 750,000 active
                // rows only CloseAutoCheckFlag is set, while 1,200,000 rows sets both groups.
                // Every path returns status true, and only a successful batch changes the message
                // to 配置成功.
                str = " update ysysparams set paramvalue='1' where paramname='ZPResumeInfo4FRFlag' update ysysparams set paramvalue='0' where paramname='CVIsExistsFlag' update ySysParams set ParamValue='1'  where ParamName in ('ResumeListOrderFlag','CVOrderNotAllowLT') update ySysParams set ParamValue='1' where ParamName='AutoJudgeheavyFlag'";
                if (tDataAccess.ExecuteNonQuery(str))
                {
                    return new BaseEntity<string, string>()
                    {
                        status = true,
                        data = "",
                        message = "配置成功"
                    };
                }
            }
            return new BaseEntity<string, string>()
            {
                status = true,
                data = "",
                message = "操作成功"
            };
        }

        /// <summary>
        /// 优化配置2
        /// </summary>
        /// <returns></returns>
        public BaseEntity<string, string> SearchTwo()
        {
            LsDataAccess.TDataAccess tDataAccess = new LsDataAccess.TDataAccess();
            string str = "";
            str = "select count(1) from zpresumeinfo where isnull(active,1) = 1";
            // The logic matches SearchOne, but the batch threshold is 300,000 and so sits below
            // the 500,000 one. For example, 400,000 active rows runs the four-flag batch but
            // leaves CloseAutoCheckFlag untouched.
            if (int.Parse(tDataAccess.ExecuteScalar(str).ToString()) > 500000)
            {
                str = " update ySysParams set ParamValue='1' where ParamName='CloseAutoCheckFlag'";
                tDataAccess.ExecuteNonQuery(str);
            }
            str = "select count(1) from zpresumeinfo where isnull(active,1) = 1";
            if (int.Parse(tDataAccess.ExecuteScalar(str).ToString()) > 300000)
            {
                str = " update ysysparams set paramvalue='1' where paramname='ZPResumeInfo4FRFlag' update ysysparams set paramvalue='0' where paramname='CVIsExistsFlag' update ySysParams set ParamValue='1'  where ParamName in ('ResumeListOrderFlag','CVOrderNotAllowLT') update ySysParams set ParamValue='1' where ParamName='AutoJudgeheavyFlag'";
                if (tDataAccess.ExecuteNonQuery(str))
                {
                    return new BaseEntity<string, string>()
                    {
                        status = true,
                        data = "",
                        message = "配置成功"
                    };
                }
            }
            return new BaseEntity<string, string>()
            {
                status = true,
                data = "",
                message = "操作成功"
            };
        }

        /// <summary>
        /// 取消锁定
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public BaseEntity<string, string> CancelLock(dynamic data)
        {
            if (!TWebUser.HaveRight("260179", user.UserID))
            {
                return new BaseEntity<string, string>()
                {
                    status = false,
                    data = "",
                    message = "没有权限操作，请联系系统管理员授权"
                };
            }
            LsDataAccess.TDataAccess tDataAccess = new LsDataAccess.TDataAccess();
            string str = "";
            string _str = "";
            // Each element of the dynamic ids collection is converted to int as the loop runs. The
            // ids are joined with trailing commas, so ids 3, 7 and 9 build "3,7,9,".
            foreach (int item in data.ids)
            {
                _str = _str + item.ToString() + ",";
            }
            // An empty ids list leaves _str empty and skips the delete. The method still reports
            // success, and it does so whatever the delete returns.
            if (_str.Trim() != "")
            {
                _str = _str.Substring(0, _str.Length - 1);
                str = " delete from ZPResumeInfo_Block where ResumeID in (" + _str + ")";
                tDataAccess.ExecuteNonQuery(str);
            }
            return new BaseEntity<string, string>()
            {
                status = true,
                data = "",
                message = "操作成功"
            };
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public BaseEntity<string, string> Delete(dynamic data)
        {
            // The request is refused if the right is missing. It is also refused when the
            // demo-system parameter is "1" and the caller's user ID is -99.
            if ((!TWebUser.HaveRight("11050205", user.UserID)) || (GlobalView.GetDemoSystemFlagParam() == "1" && user.UserID == -99))
            {
                return new BaseEntity<string, string>()
                {
                    status = false,
                    data = "",
                    message = "没有权限操作，请联系系统管理员授权"
                };
            }
            LsDataAccess.TDataAccess tDataAccess = new LsDataAccess.TDataAccess();
            string str = "";
            string str1 = "";
            string str2 = "";
            string str3 = "";
            string str4 = "";
            // Five statements share one ID list. Resumes are only marked inactive and are not
            // removed. A row is added to zpresumeinfoDel with the deleting user's ID and the
            // current time. A row with F1 = -1 goes into KeyRYAddResumeTZ under each resume's
            // creator, and TempFlag is set on the _3 and _4 child rows.
            str = " update zpresumeinfo set active = 0 where ID in (";
            str1 = " insert into zpresumeinfoDel(FID,A0188,DelDate) select ID," + user.UserID.ToString() + ",getdate() from ZPResumeInfo where ID in (";
            str2 = " insert into KeyRYAddResumeTZ (A0188,DT,F1) select CreUser,getdate(),-1 from zpresumeinfo where ID in (";
            str3 = "update ZPResumeInfo_3 set TempFlag=1 where ResumeID in (";
            str4 = "update ZPResumeInfo_4 set TempFlag=1 where ResumeID in (";
            foreach (int item in data.ids)
            {
                str = str + item.ToString() + ",";
                str1 = str1 + item.ToString() + ",";
                str2 = str2 + item.ToString() + ",";
                str3 = str3 + item.ToString() + ",";
                str4 = str4 + item.ToString() + ",";
            }
            // Substring drops the final character, which is the trailing comma, before the closing
            // parenthesis is added. Ids 5 and 8 give "... where ID in (5,8)".
            str = str.Substring(0, str.Length - 1) + ")";
            str1 = str1.Substring(0, str1.Length - 1) + ")";
            str2 = str2.Substring(0, str2.Length - 1) + ")";
            // The soft delete and the deletion log run together as one batch. The remaining three
            // statements run as separate calls afterwards.
            tDataAccess.ExecuteNonQuery(str + " " + str1);
            tDataAccess.ExecuteNonQuery(str2);

            str3 = str3.Substring(0, str3.Length - 1) + ")";
            tDataAccess.ExecuteNonQuery(str3);

            str4 = str4.Substring(0, str4.Length - 1) + ")";
            tDataAccess.ExecuteNonQuery(str4);
            // None of the five execution results is checked, so the caller always receives status
            // true.
            return new BaseEntity<string, string>()
            {
                status = true,
                data = "",
                message = "操作成功"
            };
        }

        /// <summary>
        /// 删除单个工作经历
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public BaseEntity<string, string> DeleteOneWork(int id)
        {
            LsDataAccess.TDataAccess tDataAccess = new LsDataAccess.TDataAccess();
            string str = "";
            // The integer id is appended directly to the statement. The row is deleted outright
            // rather than flagged, and success is reported even if no row matched.
            str = " delete from zpresumework where id=" + id;
            tDataAccess.ExecuteNonQuery(str);
            return new BaseEntity<string, string>()
            {
                status = true,
                data = "",
                message = "操作成功"
            };
        }

        /// <summary>
        /// 删除单个教育经历
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public BaseEntity<string, string> DeleteOneEducation(int id)
        {
            LsDataAccess.TDataAccess tDataAccess = new LsDataAccess.TDataAccess();
            string str = "";
            // Works like DeleteOneWork but against ZPResumeEducation. Its result is also ignored.
            str = " delete from ZPResumeEducation where id=" + id;
            tDataAccess.ExecuteNonQuery(str);
            return new BaseEntity<string, string>()
            {
                status = true,
                data = "",
                message = "操作成功"
            };
        }
    }
}
