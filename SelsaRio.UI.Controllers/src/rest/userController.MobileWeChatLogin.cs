/*
 * Handles several login routes (simulated username and password, mobile plus SMS code, WeChat
 * code, mobile plus password, and a WeChat openid handoff) plus three small lookups run as the
 * current user. The four login actions that take a data string first run two gate checks on a
 * fresh UserLogic, GetInitInfoGuid then GetInitInfo(true), and return a failure JSON with a
 * vendor-contact message if either is false. They then parse data as a JSON object, pass its
 * fields to the loginLogic member, and on success store a User holding the returned id and name
 * under Session["user_id"]. The three mobile and WeChat routes also clear a set of Global* session
 * entries before logging in. Every action returns JSON with AllowGet so clients can call it by
 * GET.
 */
using System;
using System.Web;
using System.Web.Mvc;
using SelsaRio.Logic;
using Newtonsoft.Json.Linq;
using SelsaRio.Entity;

namespace SelsaRio.UI.Controllers.rest
{
    public partial class userController : baseController
    {
        /// <summary>
        /// 验证登陆
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public JsonResult Loginsimulation1(string data)
        {
            UserLogic userlogic;
            try
            {
                userlogic = new UserLogic();


                // A flag value of "1" makes this action fail at once, with no Msg field, before
                // the init checks or any parsing run.
                if (userlogic.Loginsimulation1Flag() == "1")
                {
                    return Json(new { Success = false, Url = "" }, JsonRequestBehavior.AllowGet);
                }






                //判断是否过期或是版本更新:
                //只经过第一节点验证:

                bool firstgetinit;

                // The GUID check runs first and has its own failure message, distinct from the
                // GetInitInfo(true) failure, so a client can tell which gate stopped the login.
                firstgetinit = userlogic.GetInitInfoGuid();


                if (firstgetinit == false)
                {

                    return Json(new { Success = false, Url = "", Msg = "请联系软件供应商，重新验证V16" }, JsonRequestBehavior.AllowGet);
                }

                bool getinit;

                getinit = userlogic.GetInitInfo(true);


                if (getinit == false)
                {

                    return Json(new { Success = false, Url = "", Msg = "软件需要更新，请联系软件供应商" }, JsonRequestBehavior.AllowGet);
                }




                string username = "", password = "", ip = Request.UserHostAddress;
                // data must be a JSON object string; a malformed string makes JObject.Parse throw,
                // and the catch below turns that into an empty-message failure.
                dynamic jd = JObject.Parse(data);

                // Assigning an indexed dynamic value to a string converts the token, so a missing
                // key gives null here; a missing remember key cannot convert to bool and lands in
                // the catch.
                username = jd["email"];
                password = jd["password"];


                // 记住用户名和密码
                bool remember = jd["remember"];

                // 渠道id
                var channelid = jd["channelid"];


                //姓名采用引用才可以将具体登陆后姓名重新传回来

                string name = "";


                // name is passed by ref so LoginSimulation can return the display name; ip is the
                // client address taken from Request.UserHostAddress.
                int user_id = loginLogic.LoginSimulation(username, password, ref name, ip);



                // Any id from 0 upward counts as success, as does the code -99; for example a
                // result of -99 still stores a User with UserID -99 in the session and returns
                // UserID -99 to the client.
                if (user_id > -1 || user_id == -99)
                {

                    // The submitted login name is replaced by the name returned through ref, so
                    // both the session User and the response carry that returned name.
                    username = name;
                    User userLogin = new User { UserID = user_id, UserName = username };

                    // The user_id session key holds a whole User object, not a number.
                    Session["user_id"] = userLogin;

                    //取得经过个性化设置后系统给定的用户名:

                    return Json(new { Success = true, Url = "/dashboard", UserID = user_id, UserName = name }, JsonRequestBehavior.AllowGet);
                }
                else if (user_id == -2)
                {
                    // Only -2 gets the no-web-permission message; every other negative code except
                    // -99 falls through to the wrong-credentials reply.
                    return Json(new { Success = false, Url = "", Msg = "该用户没有权限登陆Web，请联系系统管理员授权。" }, JsonRequestBehavior.AllowGet);
                }
                else
                {
                    return Json(new { Success = false, Url = "", Msg = "用户名或密码错误。" }, JsonRequestBehavior.AllowGet);
                }

            }
            catch (Exception)
            {
                // Any exception, including bad JSON or a failing login call, yields a failure
                // whose Msg is empty.
                return Json(new { Success = false, Url = "", Msg = "" }, JsonRequestBehavior.AllowGet);
            }
        }

        /// <summary>
        /// Unlike the other login routes, this one runs no init checks and writes no session entry
        /// itself; it hands the WeChat parameters and the current user to LoginByWX and serializes
        /// whatever that returns.
        /// </summary>
        public JsonResult loginbywx(string openid, string template_id, string action, string scene, string reserved)
        {
            UserLogic userlogic = new UserLogic() { user = GetCurrentUser() };
            dynamic result = userlogic.LoginByWX(openid, template_id, action, scene, reserved);
            
            return Json( result, JsonRequestBehavior.AllowGet);
        }




        /// <summary>
        /// 验证mobile号码 登陆
        /// </summary>
        /// <returns></returns>
        public JsonResult LoginbyMobile(string data)
        {



            //判断是否过期或是版本更新:
            //只经过第一节点验证:



            UserLogic userlogic = new UserLogic();

            bool firstgetinit;

            // Same two-step gate as Loginsimulation1, but the GetInitInfo failure message here
            // also mentions exceeding the maximum user count.
            firstgetinit = userlogic.GetInitInfoGuid();


            if (firstgetinit == false)
            {

                return Json(new { Success = false, Url = "", Msg = "请联系软件供应商，重新验证V16" }, JsonRequestBehavior.AllowGet);
            }

            bool getinit;

            getinit = userlogic.GetInitInfo(true);


            if (getinit == false)
            {

                return Json(new { Success = false, Url = "", Msg = "软件需要更新，请联系软件供应商,或是超过最大用户数。" }, JsonRequestBehavior.AllowGet);
            }


            try
            {
                // Clearing these cached entries before login means values left by an earlier login
                // in the same session do not carry into the new one; any error while clearing is
                // swallowed so it cannot stop the login.
                Session["Globalcandidate"] = null;
                Session["Globalclient"] = null;
                Session["Globalproject"] = null;
                Session["Globaldocument"] = null;
                Session["Globaltag"] = null;
                Session["Globalcustom_candidate_folder"] = null;
                Session["userControllercontext"] = null;

            }
            catch (Exception)
            {
            }



            // Parsing happens after the session entries are cleared, so a failed parse still
            // leaves them cleared.
            dynamic jd = JObject.Parse(data);

            //手机号码
            string mobile = jd["mobile"];

            //验证码
            string smscode = jd["smscode"];

            // 渠道id
            object channelid = jd["channelid"];


            //姓名采用引用才可以将具体登陆后姓名重新传回来

            string name = "";
            String username = "";


            // Both name and username come back by ref: name is stored in the session as UserName,
            // while username is returned to the client separately as Username.
            int user_id = loginLogic.LoginByMobile(mobile, smscode, ref name, ref username);



            // Here only positive ids are success, so 0 and -99 get the wrong-credentials reply,
            // unlike Loginsimulation1.
            if (user_id > 0)
            {

                SelsaRio.Entity.User userLogin = new SelsaRio.Entity.User { UserID = user_id, UserName = name };



                Session["user_id"] = userLogin;

                //保存渠道id

                if (channelid != null)
                {
                    // The channel id is saved only after the session is set and only when the JSON
                    // carried the channelid key.
                    loginLogic.SaveAppchannelidBySelf(user_id, channelid.ToString());
                }


               



                //取得经过个性化设置后系统给定的用户名:

                return Json(new { Success = true, Url = "/dashboard", UserID = user_id, UserName = name, Username = username }, JsonRequestBehavior.AllowGet);
            
            }
            else if (user_id == -2)
            {
                return Json(new { Success = false, Url = "", Msg = "该用户没有权限登陆Web，请联系系统管理员授权。" }, JsonRequestBehavior.AllowGet);
            }
            else
            {
                return Json(new { Success = false, Url = "", Msg = "用户名或密码错误。" }, JsonRequestBehavior.AllowGet);
            }


        }


        /// <summary>
        /// 验证微信代码
        /// </summary>
        /// <returns></returns>
        public JsonResult LoginbyWXCode(string data)
        {



            //判断是否过期或是版本更新:
            //只经过第一节点验证:



            UserLogic userlogic = new UserLogic();

            bool firstgetinit;

            firstgetinit = userlogic.GetInitInfoGuid();


            if (firstgetinit == false)
            {

                return Json(new { Success = false, Url = "", Msg = "请联系软件供应商，重新验证V16" }, JsonRequestBehavior.AllowGet);
            }

            bool getinit;

            getinit = userlogic.GetInitInfo(true);


            if (getinit == false)
            {

                return Json(new { Success = false, Url = "", Msg = "软件需要更新，请联系软件供应商,或是超过最大用户数。" }, JsonRequestBehavior.AllowGet);
            }


            try
            {
                Session["Globalcandidate"] = null;
                Session["Globalclient"] = null;
                Session["Globalproject"] = null;
                Session["Globaldocument"] = null;
                Session["Globaltag"] = null;
                Session["Globalcustom_candidate_folder"] = null;
                Session["userControllercontext"] = null;

            }
            catch (Exception)
            {
            }



            dynamic jd = JObject.Parse(data);

            //微信代码
            string wxcode = jd["wxcode"];


            //姓名采用引用才可以将具体登陆后姓名重新传回来

            string name = "";
            String username = "";


            // LoginByWXCode takes only the code; this route reads no channel id, so nothing is
            // saved after login.
            int user_id = loginLogic.LoginByWXCode(wxcode, ref name, ref username);



            // As with the mobile routes, only a positive id logs the user in; -2 gets the
            // permission message and anything else the wrong-credentials message.
            if (user_id > 0)
            {

                SelsaRio.Entity.User userLogin = new SelsaRio.Entity.User { UserID = user_id, UserName = name };



                Session["user_id"] = userLogin;


                //取得经过个性化设置后系统给定的用户名:

                return Json(new { Success = true, Url = "/dashboard", UserID = user_id, UserName = name, Username = username }, JsonRequestBehavior.AllowGet);
            
            }
            else if (user_id == -2)
            {
                return Json(new { Success = false, Url = "", Msg = "该用户没有权限登陆Web，请联系系统管理员授权。" }, JsonRequestBehavior.AllowGet);
            }
            else
            {
                return Json(new { Success = false, Url = "", Msg = "用户名或密码错误。" }, JsonRequestBehavior.AllowGet);
            }


        }

        /// <summary>
        /// 验证mobile号码+设置的密码  登陆
        /// </summary>
        /// <returns></returns>
        public JsonResult LoginbyMobilePassword(string data)
        {



            //判断是否过期或是版本更新:
            //只经过第一节点验证:



            UserLogic userlogic = new UserLogic();

            bool firstgetinit;

            firstgetinit = userlogic.GetInitInfoGuid();


            if (firstgetinit == false)
            {

                return Json(new { Success = false, Url = "", Msg = "请联系软件供应商，重新验证V16" }, JsonRequestBehavior.AllowGet);
            }

            bool getinit;

            getinit = userlogic.GetInitInfo(true);


            if (getinit == false)
            {

                return Json(new { Success = false, Url = "", Msg = "软件需要更新，请联系软件供应商,或是超过最大用户数。" }, JsonRequestBehavior.AllowGet);
            }


            try
            {
                Session["Globalcandidate"] = null;
                Session["Globalclient"] = null;
                Session["Globalproject"] = null;
                Session["Globaldocument"] = null;
                Session["Globaltag"] = null;
                Session["Globalcustom_candidate_folder"] = null;
                Session["userControllercontext"] = null;
                
            }
            catch (Exception)
            {
            }



            dynamic jd = JObject.Parse(data);

            //手机号码
            string mobile = jd["mobile"];

            //密码
            string password = jd["password"];


            // 渠道id
            object channelid = jd["channelid"];

            // 微信唯一识别号
            object wxcode =jd["wxcode"];


            // A missing wxcode key, or a DBNull value, becomes an empty string so the ToString
            // call in the login below always has a value.
            if (Convert.IsDBNull(wxcode) || wxcode == null)
            {
                
                wxcode = "";
            }


            //姓名采用引用才可以将具体登陆后姓名重新传回来

            string name = "";
            String username = "";


            // wxcode goes to LoginByMobilePassword as a string, empty when the client sent none.
            int user_id = loginLogic.LoginByMobilePassword(mobile, password, ref name, ref username, wxcode.ToString());



            if (user_id > 0)
            {

                SelsaRio.Entity.User userLogin = new SelsaRio.Entity.User { UserID = user_id, UserName = name };



                Session["user_id"] = userLogin;

                //保存渠道id

                if (channelid != null)
                {
                    // Channel saving follows the same rule as LoginbyMobile: after the session is
                    // set, and only when the key was present.
                    loginLogic.SaveAppchannelidBySelf(user_id, channelid.ToString());
                }



                

                //取得经过个性化设置后系统给定的用户名:

                return Json(new { Success = true, Url = "/dashboard", UserID = user_id, UserName = name, Username = username }, JsonRequestBehavior.AllowGet);
            
            }
            else if (user_id == -2)
            {
                return Json(new { Success = false, Url = "", Msg = "该用户没有权限登陆Web，请联系系统管理员授权。" }, JsonRequestBehavior.AllowGet);
            }
            else
            {
                return Json(new { Success = false, Url = "", Msg = "用户名或密码错误。" }, JsonRequestBehavior.AllowGet);
            }


        }



        public JsonResult candidatehaveproject(int candidate_id)
        {

            object result = new object();

            // The logic object is built with the current user, and CandidateHaveProject's result
            // for candidate_id is serialized as-is.
            JobOrderLogic jobOrderLogic = new JobOrderLogic() { user = GetCurrentUser() };
            result = jobOrderLogic.CandidateHaveProject(candidate_id);
            return Json(result, JsonRequestBehavior.AllowGet);




        }


        public JsonResult calcellock(int id)
        {

            // CalcelLock runs under the current user and its BaseEntity<string, string> result is
            // returned to the client without change.
            UserLogic userlogic = new UserLogic() { user = GetCurrentUser() };


            BaseEntity<string, string> result;

            result = userlogic.CalcelLock(id);

            return Json(result, JsonRequestBehavior.AllowGet);

             

        }


        public JsonResult getfuncright(string func)
        {


            UserLogic userlogic = new UserLogic() { user = GetCurrentUser() };


            BaseEntity<string, string> result;

            // The func string is passed straight to GetFuncRight under the current user, and its
            // BaseEntity<string, string> result is serialized as-is.
            result = userlogic.GetFuncRight(func);

            return Json(result, JsonRequestBehavior.AllowGet);

               

        }

    }
}
