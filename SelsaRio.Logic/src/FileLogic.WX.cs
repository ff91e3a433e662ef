using System;
using SelsaRio.Entity;

namespace SelsaRio.Logic
{
    /// <summary>WeChat binding links (self, contact, candidate), a message to oneself, withdrawing a job from WeChat; call events.</summary>
    public partial class FileLogic : BaseLogic
    {
        // The WeChat web app's page: appSettings "WXWebApp".
        private static string WXBindPage => System.Configuration.ConfigurationManager.AppSettings["WXWebApp"] + "#/bind?type=";

        public dynamic GetSelfWX()
        {
            return new { status = true, openid = GlobalView.GetWXOpenID(user.UserID), url = WXBindPage + "user&id=" + user.UserID };
        }

        public dynamic GetConnectWX(int id)
        {
            return new { status = true, url = WXBindPage + "connect&id=" + id };
        }

        public dynamic GetResumeWX(int id)
        {
            return new { status = true, url = WXBindPage + "resume&id=" + id };
        }

        /// <summary>Sends a test text message to the user's own bound WeChat account.</summary>
        public dynamic SendMSGSelfWX()
        {
            string openid = GlobalView.GetWXOpenID(user.UserID);
            if (string.IsNullOrEmpty(openid)) return new BaseEntity<string, string>() { status = false, data = "", message = "未绑定微信" };
            string ret = WXLogic.SendMSGSelfWX(openid, user.UserName + "：微信消息测试");
            return new BaseEntity<string, string>() { status = ret != null && ret.IndexOf("\"errcode\":0") >= 0, data = ret ?? "", message = "" };
        }

        /// <summary>Withdraws a job order from WeChat (its WeChat job id is cleared, see GetProjectWXFileByID).</summary>
        public dynamic CancelWXProject(int pid)
        {
            bool ok = new LsDataAccess.TDataAccess().ExecuteNonQuery(ParamSql.Cmd("update KeyProject set WXPID=null where ID=@id", "@id", pid));
            return new BaseEntity<string, string>() { status = ok, data = "", message = ok ? "操作成功" : "操作失败" };
        }

        /// <summary>Call event from the network phone: noted on the candidate whose mobile was called.</summary>
        public void NetCallInfo(string calleePhone, string callerPhone)
        {
            new LsDataAccess.TDataAccess().ExecuteNonQuery(ParamSql.Cmd("insert into ZPResumeInfo_R_N (ResumeID,LastUser,LastDate,Type,NewContent) select ID,@u,getdate(),0,@c from ZPResumeInfo where A0118=@to and active=1",
                "@u", user.UserID, "@c", "网络电话：" + callerPhone + " 呼叫 " + calleePhone, "@to", calleePhone));
        }
    }
}
