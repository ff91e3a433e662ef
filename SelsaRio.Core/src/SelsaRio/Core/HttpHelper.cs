using System.Web;

namespace SelsaRio.Core
{
    public static class HttpHelper
    {
        /// <summary>
        /// Value of the current request's cookie of that name, or null when there is no such cookie
        /// or no request.
        /// </summary>
        public static string GetCookieCookie(string name)
        {
            HttpContext context = HttpContext.Current;
            if (context == null)
            {
                return null;
            }
            HttpCookie cookie = context.Request.Cookies[name];
            return cookie == null ? null : cookie.Value;
        }
    }
}
