using System;
using System.Linq;
using System.Runtime.Caching;
using System.Drawing.Imaging;
using System.Net.Sockets;
using System.Data.SqlClient;
using SelsaRio.Entity;
using SelsaRio.Core;
using LsDataAccess;
using MailBee.Mime;
using MailBee.SmtpMail;
using BelteRix;
using System.Data;
using System.Web;
using System.Security.Cryptography;
using Newtonsoft.Json;
using SelsaRio.UI.Model;

namespace SelsaRio.Logic
{
   public partial class DocumentLogic:BaseLogic
    {
        //文档关闭版权标识
        public BaseEntity<string, string> NotCopyRight()
        {
            // Any user ID other than -99 gets status false, and the database is not touched.
            if (user.UserID != -99)
            {
                return new BaseEntity<string, string>() { status = false, message = "只有超级管理员才能做这个操作", data = "" };
            }
            TDataAccess da = new TDataAccess();
            string sql = "";
            // There is no WHERE clause, so every zplistinfo row gets nocopyright=1.
            sql = "update zplistinfo set nocopyright=1";
            da.ExecuteNonQuery(sql);
            return new BaseEntity<string, string>() { status = true, message = "操作成功", data = "" };
            

        }
        public BaseEntity<string, string> SubmitSP(int ID, string Type)
        {
            TDataAccess da = new TDataAccess();
            string sql = "";
            //获取审批处理人
            sql = "select isnull(A0188_2,0) from TSA0188Params where A0188=" + user.UserID.ToString();
            object objid = da.ExecuteScalar(sql);
            // No row (null), a DB null and 0 all fall back to approver -99.
            if (Convert.IsDBNull(objid) || objid == null || objid.ToString() == "0")
            {
                objid = "-99";
            }
            // Type picks the StepFlag written: "list" 78, "project" 79, "company" 80. Any
            // unrecognised Type writes nothing but still reports success.
            if (Type == "list")
            {
                // ID fills both RID and FID. A null name becomes an empty string, and single
                // quotes are doubled for the SQL literal. TSFlag starts at 0.
                sql = " insert into KeySPTS (RID,RA0101,TSFlag,TSA0188,TSDate,StepFlag,CreUser,CreTime,FID) values (" + ID.ToString() + ",'" + (GlobalDocument.GetDocumentNameByID(ID.ToString()) ?? "").Replace("'", "''") + "',0," + objid.ToString() + ",getdate(),78," + user.UserID.ToString() + ",getdate()," + ID.ToString() + ") ";
                da.ExecuteNonQuery(sql);
            }
            else if (Type == "project")
            {
                sql = " insert into KeySPTS (RID,RA0101,TSFlag,TSA0188,TSDate,StepFlag,CreUser,CreTime,FID) values (" + ID.ToString() + ",'" + (GlobalProject.GetPNameByID(ID.ToString()) ?? "").Replace("'", "''") + "',0," + objid.ToString() + ",getdate(),79," + user.UserID.ToString() + ",getdate()," + ID.ToString() + ") ";
                da.ExecuteNonQuery(sql);
            }
            else if (Type == "company")//企业提交审批
            {
                sql = " insert into KeySPTS (RID,RA0101,TSFlag,TSA0188,TSDate,StepFlag,CreUser,CreTime,FID) values (" + ID.ToString() + ",'" + (GlobalCompany.GetCNameByID(ID.ToString()) ?? "").Replace("'", "''") + "',0," + objid.ToString() + ",getdate(),80," + user.UserID.ToString() + ",getdate()," + ID.ToString() + ") ";
                da.ExecuteNonQuery(sql);
            }
            else if (Type == "cv")
            {
                // A null SPFlag counts as 1, so only a resume with a set SPFlag other than 1 gives
                // a count of 1.
                sql = "select count(1) from zpresumeinfo where id=" + ID.ToString() + " and isnull(SPFlag,1)<>1";
                if (da.ExecuteScalar(sql).ToString() == "1")
                {
                    // Removes this resume's unanswered StepFlag 77 rows, where SPResult is null or
                    // 0.
                    sql = "delete from KeySPTS where StepFlag=77 and RID=" + ID.ToString() + " and isnull(SPResult,0)=0";
                    da.ExecuteNonQuery(sql);
                    // The approval message is sent only when the CV parameter is "1"; otherwise
                    // the rows are just cleared.
                    if (GlobalView.GetCVSPFlagParam() == "1")
                    {//20190321     提交后 发送审批信息

                        GlobalOA.AddCVSubmitSP(ID, user.UserID);
                    }
                }
            }

            // This is reached for every Type, including a CV whose count was not 1.
            return new BaseEntity<string, string>() { status = true, message = "操作成功", data = "" };
        }

       



    }//end
}
