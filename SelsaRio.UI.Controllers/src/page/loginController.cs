/*
 * Renders the login page after UserLogic's two init checks. It shows the Error view only when both
 * checks fail. Because of short-circuiting, GetInitInfo1 runs only when GetInitInfo(false) returns
 * false.
 */
using System;

using System.Web;
using System.Web.Mvc;
using SelsaRio.UI.Controllers.filter;
using SelsaRio.Core;

namespace SelsaRio.UI.Controllers.page
{
    /// <summary>
    /// 登录控制器
    /// </summary>
    public class loginController : baseController
    {
        /// <summary>
        /// 登录
        /// </summary>
        /// <returns></returns>
        public ActionResult Index()
        {
            Logic.UserLogic p = new Logic.UserLogic();
            if (!p.GetInitInfo(false) && !p.GetInitInfo1())
            {
                return View("Error");//返回view错误页
            }
            return View();
        }
    }
}
