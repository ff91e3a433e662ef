/*
 * Base MVC controller whose loginFilter attribute applies to every derived controller. It reads
 * the current user from session and logs any action exception before default handling.
 */
using SelsaRio.Core;
using SelsaRio.Entity;
using SelsaRio.UI.Controllers.filter;
using log4net;
using System.Web.Mvc;

namespace SelsaRio.UI.Controllers {
    [loginFilter]
    public class baseController : Controller {

        private static readonly ILog logger = LogManager.GetLogger(typeof(baseController));

        /// <summary>
        /// NonAction stops MVC from routing requests to this public method.
        /// </summary>
        [NonAction]
        public User GetCurrentUser() {
            // The "as" cast yields null when the key is absent or holds a non-User value.
            User user = Session["user_id"] as User;
            return user;

        }

        protected override void OnException(ExceptionContext filterContext) {
            logger.Error(filterContext.Exception);
            base.OnException(filterContext);
        }
    }
}
