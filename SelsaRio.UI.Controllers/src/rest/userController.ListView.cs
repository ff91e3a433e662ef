/*
 * Takes a JSON request that sets one value for a list and key, and checks it against a per-session
 * cache of earlier values. It saves the setting through UserLogic only when the cache changed and
 * the payload mentions shortlist or candidate. It always answers with a success JSON.
 */
using SelsaRio.Core;
using SelsaRio.Entity;
using SelsaRio.Logic;
using SelsaRio.UI.Controllers;
using SelsaRio.UI.Model;
using log4net;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;

namespace SelsaRio.UI.Controllers.rest
{
    public partial class userController : baseController
    {
        public JsonResult ListView(string data)
        {
            dynamic dyn = JsonParser.FormatJson(data);
            string key = "listViewSessionKey";
            // Starts empty when nothing is cached yet; the cache maps each list to its
            // key-to-value strings.
            var last = new Dictionary<dynamic, Dictionary<dynamic, string>>(); //info da lista original
            if (Session[key] != null)
            {
                last = (Dictionary<dynamic, Dictionary<dynamic, string>>)Session[key];
            }
            bool haschanges = false;
            // A request missing list, key or value changes nothing and still gets the success
            // response.
            if (dyn.list != null && dyn.key != null && dyn.value != null)
            {
                //adicao
                if (!last.ContainsKey(dyn.list))
                {
                    haschanges = true;
                    last.Add(dyn.list, new Dictionary<dynamic, string>());
                }
                if (!last[dyn.list].ContainsKey(dyn.key))
                {
                    haschanges = true;
                    // The empty placeholder lets the comparison below set the real value text.
                    last[dyn.list].Add(dyn.key, "");
                }
                //edicao
                if (last[dyn.list][dyn.key] != dyn.value.ToString())
                {
                    haschanges = true;
                    last[dyn.list][dyn.key] = dyn.value.ToString();
                }
                if (haschanges)
                {
                    // Matches on the raw JSON text, not the parsed fields; other payloads are
                    // neither saved nor put back into Session.
                    if (data.IndexOf("shortlist") > 0 || data.IndexOf("candidate") > 0)
                    {
                        UserLogic logic = new UserLogic() { user = GetCurrentUser() };
                        logic.SetUserConfig(dyn);
                        Session.Remove("userControllercontext");
                        Session.Add(key, last);
                    }
                }
            }
            //retorna
            return Json(new bq<bool, string, string>(true, "", ""), JsonRequestBehavior.AllowGet);
        }
    }
}
