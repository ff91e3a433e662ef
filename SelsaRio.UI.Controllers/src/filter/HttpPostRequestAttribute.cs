/*
 * Lets MVC choose the marked action only for POST requests, with the verb compared ignoring case;
 * for any other verb the action is left out of selection.
 */
using System;
using System.Reflection;
using System.Web.Mvc;

namespace SelsaRio.Core.Security
{
    /// <summary>
    /// The action answers POST requests only.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public class HttpPostRequestAttribute : ActionMethodSelectorAttribute
    {
        public override bool IsValidForRequest(ControllerContext controllerContext, MethodInfo methodInfo)
        {
            // Only the raw verb counts, so an X-HTTP-Method-Override is not honoured.
            return string.Equals(controllerContext.HttpContext.Request.HttpMethod, "POST", StringComparison.OrdinalIgnoreCase);
        }
    }
}
