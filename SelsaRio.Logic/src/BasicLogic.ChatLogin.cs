/*
 * Signs the current user in to an external chat service and returns either its login data or a
 * failure message. It reads the SystemGUID parameter from ySysParams and the user's A0101 and
 * A01108 columns from the A01 row matching the user ID with A0191=1. These values and the user ID
 * are serialised to JSON and posted as the single form field "data" through PhoneLogic.PostForm,
 * with 20000 passed as the last argument. A successful reply yields an an<bool, Dictionary<string,
 * object>> holding "user" and "authtoken", while every other path yields an an<bool, string> with
 * false and a message. Callers must therefore check the runtime type, not just the flag.
 */
using SelsaRio.Entity.Basic;
using SelsaRio.UI.Model;
using BelteRix;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Imaging;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Net.NetworkInformation;
using SelsaRio.Entity;

namespace SelsaRio.Logic
{
    public partial class BasicLogic : BaseLogic
    {

        public object loginchat()
        {
            int k_Uint = user.UserID;
            LsDataAccess.TDataAccess LS_TDA = new LsDataAccess.TDataAccess();
            Dictionary<string, string> dt = new Dictionary<string, string>();

            string sql = "select ParamValue from ySysParams where ParamName = 'SystemGUID'";
            string cguid = LS_TDA.ExecuteScalar(sql).ToString();
            sql = "select A0101,A01108 from A01 where A0191=1 and A0188=" + k_Uint;
            DataView dv = LS_TDA.ExecuteWithQuery(sql).Tables[0].DefaultView;
            // If no row matches, the request is never sent and the method falls through to the
            // generic failure at the end.
            if (dv != null && dv.Count > 0)
            {
                // A missing A01108 value (DBNull, null or empty string) stops the login before any
                // request is made, returning a message that asks the user to fill in the bound
                // mobile number.
                if (!Convert.IsDBNull(dv[0]["A01108"]) && dv[0]["A01108"] != null && dv[0]["A01108"].ToString() != "")
                {
                    dt.Add("mobile", dv[0]["A01108"].ToString());
                }
                else
                {
                    return new an<bool, string>(false, "请先在用户信息部分填写绑定手机号");
                }
                dt.Add("userid", k_Uint.ToString());
                dt.Add("username", dv[0]["A0101"].ToString());
                dt.Add("cguid", cguid);
                string url = "https://chatservice.example:32145/GPT/V16aouthlogin";
                string content = JsonConvert.SerializeObject(dt);

                List<FormItemModel> fl = new List<FormItemModel>();
                fl.Add(new FormItemModel { Key = "data", Value = content });

                string ret;
                try
                {
                    // Any exception from the post, the deserialisation or the token parsing below
                    // is caught here and turned into the generic failure.
                    ret = PhoneLogic.PostForm(url, fl, null, null, null, 20000);
                    if (ret != null)
                    {
                        ChatResponse t = JsonConvert.DeserializeAnonymousType(ret, new ChatResponse());
                        // A null reply or one whose status is false is not caught above, so it
                        // reaches the same failure return at the end.
                        if (t != null && t.status)
                        {

                            Dictionary<string, object> dict = new Dictionary<string, object>();
                            JObject jsons = JObject.Parse(t.data.ToString());
                            // The "user" value must parse as an int; a missing key or non-numeric
                            // text throws and is handled by the catch.
                            dict.Add("user", int.Parse(jsons["user"].ToString()));
                            dict.Add("authtoken", jsons["authtoken"].ToString());
                            return new an<bool, Dictionary<string, object>>(t.status, dict);
                        }
                    }
                }
                catch (Exception)
                {
                    return new an<bool, string>(false, "登录失败，请稍后重试");
                }
            }
            return new an<bool, string>(false, "登录失败，请稍后重试");
        }
    }
}
