using System;
using System.Data;
using System.Xml;
using LsDataAccess;
using SelsaRio.Core;
using SelsaRio.Entity;
using SelsaRio.Entity.Basic;

namespace SelsaRio.Logic
{
    /// <summary>
    /// The signed-in user's context (user/context, contexttscount), his tags, rights and WeChat binding.
    /// </summary>
    public partial class UserLogic : BaseLogic
    {
        /// <summary>Runs a query whose values are given as name/value pairs (SqlParameter).</summary>
        private static DataTable QueryTable(string sql, params object[] nameValues)
        {
            return ParamSql.Table(ParamSql.Cmd(sql, nameValues));
        }

        private static bool ExecuteSql(string sql, params object[] nameValues)
        {
            return ParamSql.Run(ParamSql.Cmd(sql, nameValues));
        }

        /// <summary>
        /// The signed-in user as the user list shows him (GlobalUser.GetUserInfoByDataRowView), plus his list view
        /// setting (A01.CandidateListViewFlag) and his role names (ySysActorAssign).
        /// </summary>
        public object GetCurrentUser()
        {
            DataTable table = QueryTable("select * from A01 where A0188=@id", "@id", user.UserID);
            if (table.Rows.Count == 0)
            {
                return new Basic_Contact { id = user.UserID, uid = user.UserID, chineseName = user.UserName, CName = user.UserName };
            }
            Basic_Contact contact = GlobalUser.GetUserInfoByDataRowView(table.DefaultView[0]);
            contact.uid = contact.id;
            contact.listview = table.Columns.Contains("CandidateListViewFlag") ? table.Rows[0]["CandidateListViewFlag"].ToString() : "";
            string roles = "";
            foreach (DataRow row in QueryTable("select isnull(ActorName,'') from ySysActor where ActorID in (select ActorID from ySysActorAssign where A0188=@id)", "@id", user.UserID).Rows)
            {
                roles += (roles == "" ? "" : ",") + row[0];
            }
            contact.role = user.UserID == -99 ? "Administrator" : roles;
            return contact;
        }

        /// <summary>The user's reminder counts (KeyTSCount F1..F5: mine, others', all ...); zeros without a row.</summary>
        public object GetCurrentUserTSCount()
        {
            DataTable table = QueryTable("select isnull(F1,0) F1,isnull(F2,0) F2,isnull(F3,0) F3,isnull(F4,0) F4,isnull(F5,0) F5 from KeyTSCount where A0188=@id", "@id", user.UserID);
            int[] counts = new int[5];
            if (table.Rows.Count > 0)
            {
                for (int i = 0; i < 5; i++)
                {
                    int.TryParse(table.Rows[0][i].ToString(), out counts[i]);
                }
            }
            GlobalView.GlobalTSCountF1 = counts[0];
            GlobalView.GlobalTSCountF2 = counts[1];
            GlobalView.GlobalTSCountF3 = counts[2];
            return new { F1 = counts[0], F2 = counts[1], F3 = counts[2], F4 = counts[3], F5 = counts[4] };
        }

        /// <summary>The user's own tags (A01.Tags, comma separated), as SetTagList keeps them.</summary>
        public object GetTagList()
        {
            DataTable table = QueryTable("select isnull(Tags,'') from A01 where A0188=@id", "@id", user.UserID);
            string tags = table.Rows.Count > 0 ? table.Rows[0][0].ToString() : "";
            return new { isOk = true, taglist = tags, list = tags.Split(new[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries) };
        }

        /// <summary>
        /// Work-plan (OKR) right: whether the user sees his team's plans beside his own, i.e. the data range
        /// GetPlanForDesktopAll applies (TWebUser.GetTableFilter) reaches other staff.
        /// </summary>
        public object GetOKRRight()
        {
            bool team = user.UserID == -99 || TWebUser.GetTableFilter("", "A01", user.UserID).IndexOf("1=2") < 0;
            return new BaseEntity<string, string>() { status = team, data = "", message = team ? "" : "没有权限操作，请联系系统管理员授权" };
        }

        /// <summary>
        /// Before a candidate's phone is shown: the look is counted in KeyCVPhoneCnt (the reports count these as
        /// phone contacts) and the phone may be shown.
        /// </summary>
        public object HaveRightForShowPhone(dynamic data)
        {
            ExecuteSql("insert into KeyCVPhoneCnt (A0188,CreDate) values (@id,getdate())", "@id", user.UserID);
            return new BaseEntity<string, string>() { status = true, data = "", message = "" };
        }

        /// <summary>Keeps the app push channel of the device (A01.channelid).</summary>
        public void UpdateChannelID(dynamic data)
        {
            string channelid = data == null ? "" : Convert.ToString((object)data.channelid);
            ExecuteSql("update A01 set channelid=@c where A0188=@id", "@c", channelid ?? "", "@id", user.UserID);
        }

        /// <summary>
        /// The WeChat OpenID of a user (type 1, A01.WXOpenID) or a client contact (type 2, keyconnect.weixin),
        /// fetched from the supplier's service like GetOpenID().
        /// </summary>
        public object GetOpenID(int type, int id)
        {
            object systemguid = new TDataAccess().ExecuteScalar("select ParamValue from ysysparams where ParamName='SystemGUID'");
            if (Convert.IsDBNull(systemguid) || systemguid == null || systemguid.ToString() == "")
            {
                return new bl<bool, string>(false, "");
            }
            string openid = new SelsaRio.Logic.WebReference.Service1().GetOpenID(systemguid.ToString(), id.ToString(), type.ToString());
            if (string.IsNullOrEmpty(openid) || openid.Trim() == "")
            {
                return new bl<bool, string>(false, "");
            }
            bool ok = type == 2
                ? ExecuteSql("update keyconnect set weixin=@o where ID=@id", "@o", openid, "@id", id)
                : ExecuteSql("update A01 set WXOpenID=@o where A0188=@id", "@o", openid, "@id", id);
            return new bl<bool, string>(ok, openid);
        }

        /// <summary>
        /// WeChat subscribe-message callback (openid, template_id, action, scene, reserved): on "confirm" the
        /// OpenID is bound to the user whose id came back as scene.
        /// </summary>
        public object LoginByWX(string openid, string template_id, string action, string scene, string reserved)
        {
            int id;
            if (action != "confirm" || string.IsNullOrEmpty(openid) || !int.TryParse(scene, out id))
            {
                return new { success = false, msg = "" };
            }
            bool ok = ExecuteSql("update A01 set WXOpenID=@o where A0188=@id", "@o", openid, "@id", id);
            return new { success = ok, msg = ok ? "绑定成功" : "" };
        }

        /// <summary>
        /// Event pushed by the WeChat server (XML body): a subscribe or SCAN of the user's QR code
        /// (EventKey "qrscene_&lt;A0188&gt;" or "&lt;A0188&gt;") binds the sender's OpenID to that user.
        /// </summary>
        public void checkSignature(string body)
        {
            XmlDocument xml = new XmlDocument();
            try
            {
                xml.LoadXml(body);
            }
            catch (XmlException)
            {
                return;
            }
            XmlNode root = xml.DocumentElement;
            string openid = root.SelectSingleNode("FromUserName")?.InnerText ?? "";
            string evt = (root.SelectSingleNode("Event")?.InnerText ?? "").ToLower();
            string key = (root.SelectSingleNode("EventKey")?.InnerText ?? "").Replace("qrscene_", "");
            int id;
            if ((evt == "subscribe" || evt == "scan") && openid != "" && int.TryParse(key, out id))
            {
                ExecuteSql("update A01 set WXOpenID=@o where A0188=@id", "@o", openid, "@id", id);
            }
        }
    }
}
