/*
 * Marks one or more records as privately kept by the current user by appending the user's ID to
 * their semicolon-separated AttentionedList column. The target table is picked from data.type.
 * When the CVAttentionedFlag parameter is "1" and the target is resumes, the call first enforces a
 * one-resume limit, a recent-intake check and a per-user capacity, then logs the resume in
 * KeyCVAttentioned after the update.
 */
using System;
using System.Web;
using SelsaRio.Core;
using SelsaRio.Entity;
using SelsaRio.UI.Model;
using LsDataAccess;
using Newtonsoft.Json;
namespace SelsaRio.Logic
{
    public partial class CandidateLogic : BaseLogic
    {
        public BaseEntity<string, string> AddAttentioned(dynamic data)//加入私藏
        {
            LsDataAccess.TDataAccess check = new LsDataAccess.TDataAccess();
            string sCheckSQL = "";
            //判断解决方案，1-猎聘系统
            string strTableName = "ZPResumeInfo";
            // Any type other than 2 or 3 falls back to the resume table.
            if (data.type == 2)
            {
                strTableName = "KeyProject";
            }
            else if (data.type == 3)
            {
                strTableName = "KeyCustomer";
            }
            string Ids = ""; //将data.ids数组转成字符串，用逗号分隔
            foreach (int d in data.ids)
            {
                Ids = Ids + d.ToString() + ",";
            }

            if (Ids.Trim() != "")
            {
                // Drops the trailing comma, so ids 4 and 9 become "4,9"; with no ids nothing is
                // updated and success is still returned.
                Ids = Ids.Substring(0, Ids.Length - 1);

                if (GlobalView.GetCVAttentionedFlagParam() == "1" && strTableName == "ZPResumeInfo")
                {
                    // A comma at any position past the start means more than one id was sent.
                    if (Ids.IndexOf(",") > 0)
                    {
                        return new BaseEntity<string, string>()
                        {
                            status = false,
                            data = "",
                            message = "一次只能操作一份简历放入私藏箱"
                        };
                    }
                    // The cutoff is midnight two days back, so on the 10th any resume with RDate
                    // after the 8th at 00:00 counts as recent.
                    sCheckSQL = "select count(1) from zpresumeinfo where ID=" + Ids + " and RDate>'" + System.DateTime.Now.AddDays(-2).ToString("yyyy-MM-dd") + "'";
                    if (check.ExecuteScalar(sCheckSQL).ToString() == "0")
                    {
                        return new BaseEntity<string, string>()
                        {
                            status = false,
                            data = "",
                            message = "只能是当天入库的才能放入私藏箱"
                        };
                    }




                    sCheckSQL = "select isnull(EditFormat,'0') from ysysparams where ParamName='CVAttentionedFlag'";
                    object oResult1 = check.ExecuteScalar(sCheckSQL);

                    sCheckSQL = "select count(1) from KeyCVAttentioned where CreUser=" + this.user.UserID.ToString();
                    object oResult = check.ExecuteScalar(sCheckSQL);
                    // Capacity comes from EditFormat, with null read as 0, which makes the box
                    // always full.
                    if (int.Parse(oResult.ToString()) >= int.Parse(oResult1.ToString()))
                    {
                        //私藏箱已满
                        return new BaseEntity<string, string>()
                        {
                            status = false,
                            data = "",
                            message = "私藏箱超过容量的，若想再加入私藏简历，可以把相关简历进行移出，让出空位。"
                        };
                    }
                }

                //更新数据
                sCheckSQL = "update " + strTableName + " set AttentionedList=substring(replace(';'+isnull(AttentionedList,''),';" +
                    this.user.UserID.ToString() + ";',';'),2,len(isnull(AttentionedList,'')))+'" + this.user.UserID.ToString() + ";' where ID in (" + Ids + ")";
                // Removing ";uid;" before appending keeps one entry per user: "5;7;" for user 7
                // becomes ";5;7;", then ";5;", then "5;", then "5;7;".
                check.ExecuteNonQuery(sCheckSQL);


                if (GlobalView.GetCVAttentionedFlagParam() == "1" && strTableName == "ZPResumeInfo")
                {
                    //数据库插入记录
                    sCheckSQL = "insert into KeyCVAttentioned (ResumeID,CreUser,CreDate) values (" + Ids + "," + this.user.UserID + ",getdate())";
                    // Ids holds a single id here because multi-id resume requests were rejected
                    // above.
                    check.ExecuteNonQuery(sCheckSQL);
                }
            }
            return new BaseEntity<string, string>()
            {
                status = true,
                data = "",
                message = "操作成功"
            };
        }

    }
}
