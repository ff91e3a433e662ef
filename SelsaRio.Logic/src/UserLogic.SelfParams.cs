/*
 * Saves two per-user settings on the a01 row whose A0188 equals the logged-in user's ID: a tag
 * list and the OpenNameShowFlag value. Each method builds an SQL update string, runs it through a
 * new TDataAccess, and returns an anonymous object with isOk and a message.
 */
using SelsaRio.Core;
using SelsaRio.Entity;
using ThoughtWorks.QRCode.Codec;
using System;
using System.Drawing.Imaging;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace SelsaRio.Logic
{
    public partial class UserLogic : BaseLogic
    {
        public object SetTagList(dynamic data)
        {
            LsDataAccess.TDataAccess lsdal = new LsDataAccess.TDataAccess();
            string strsql = "";
            // Doubling single quotes keeps the tags inside the quoted SQL literal, e.g. O'Neil
            // becomes O''Neil.
            string tags = Convert.ToString((object)data.taglist).Replace("'", "''");
            strsql = "update a01 set tags='" + tags + "' where A0188=" + this.user.UserID.ToString() + "";
            bool b = lsdal.ExecuteNonQuery(strsql);
            if (b == true)
            {
                // The shared tag cache is cleared only when the update reports success.
                GlobalView.GlobaldvInA01Tags = null;
            }
            // isOk is true even when the update fails.
            return new { isOk = true, msg = "保存成功" };
        }

        public object SetSelfParams(dynamic data)
        {
            LsDataAccess.TDataAccess lsdal = new LsDataAccess.TDataAccess();
            string strsql = "";
            if (data.paramname == "OpenNameShowFlag")
            {
                // On the demo system only the value "1" is refused; other values continue to the
                // update.
                if (GlobalView.GetDemoSystemFlagParam() == "1" && data.value.ToString() == "1")//试用地址不能修改这个配置
                {
                    return new { isOk = true, msg = "试用地址不能修改这个配置" };
                }

                int flagValue;
                // A non-numeric value skips the update, and the method still reports success.
                if (int.TryParse((string)data.value.ToString(), out flagValue))
                {
                    strsql = "update a01 set OpenNameShowFlag=" + flagValue.ToString() + " where A0188=" + this.user.UserID.ToString() + "";
                    bool b = lsdal.ExecuteNonQuery(strsql);
                }
            }
            return new { isOk = true, msg = "配置成功，请退出软件重新登陆。" };
        }
    }
}
