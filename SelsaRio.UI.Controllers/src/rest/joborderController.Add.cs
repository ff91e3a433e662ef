/*
 * Exposes JSON endpoints for job orders: each action builds a JobOrderLogic carrying the current
 * user, parses the data string with JsonParser.FormatJson, passes the parsed value to one logic
 * method and returns that method's result through Json. When an id is given, add, addbyhr,
 * addmorefield and addmorefieldbyhr pick a shortlist or target-company addition for that job order
 * by the value of type. Without an id, each of those four creates a job order through its own
 * logic method. addmatchresumetoprojectapp makes a single logic call with the id, and delapp
 * forwards to del, which picks a removal by type in the same way.
 */
using System.Web;
using System.Web.Mvc;
using Newtonsoft.Json;

using SelsaRio.Logic;
using SelsaRio.Entity;
using SelsaRio.Core;
using SelsaRio.UI.Model;
using System.Dynamic;

namespace SelsaRio.UI.Controllers.rest
{
    public partial class joborderController : baseController
    {
        /// <summary>
        /// With an id, data is added to the existing job order that the id names; without one, data
        /// describes a new job order and goes to AddJobOrder.
        /// </summary>
        public JsonResult add(string data, int? id, string type)
        {
            object obj = new object();
            if (id != null)
            {
                // The logic object is given the current user at construction, before any of its
                // methods run.
                JobOrderLogic log = new JobOrderLogic
                {
                    user = this.GetCurrentUser()
                };
                dynamic inputdata = JsonParser.FormatJson(data);
                obj = new object();
                // Matching is exact and case-sensitive, so "Shortlist" matches nothing; any other
                // type leaves obj as the bare object created above, and the client receives that
                // instead of a logic result.
                switch (type)
                {
                    case "shortlist":
                        obj= log.AddShortList(inputdata, id.Value);
                        break;
                    case "targetcompany":
                        obj = log.AddTargetCompany(inputdata, id.Value);
                        break;
                }
            }
            else
            {
                JobOrderLogic LOG = new JobOrderLogic
                {
                    user = this.GetCurrentUser()
                };
                dynamic INPUTDATA = JsonParser.FormatJson(data);
                obj = new object();
                obj = LOG.AddJobOrder(INPUTDATA);
            }
            // AllowGet lets the result be returned to GET requests; without it MVC refuses to send
            // JSON in answer to a GET.
            return Json(obj, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Follows the same path as add, except that a new job order is created through
        /// AddJobOrderByHr; the id branch is identical.
        /// </summary>
        public JsonResult addbyhr(string data, int? id, string type)
        {
            object obj = new object();
            if (id != null)
            {
                JobOrderLogic log = new JobOrderLogic
                {
                    user = this.GetCurrentUser()
                };
                dynamic inputdata = JsonParser.FormatJson(data);
                obj = new object();
                switch (type)
                {
                    case "shortlist":
                        obj = log.AddShortList(inputdata, id.Value);
                        break;
                    case "targetcompany":
                        obj = log.AddTargetCompany(inputdata, id.Value);
                        break;
                }
            }
            else
            {
                JobOrderLogic LOG = new JobOrderLogic
                {
                    user = this.GetCurrentUser()
                };
                dynamic INPUTDATA = JsonParser.FormatJson(data);
                obj = new object();
                obj = LOG.AddJobOrderByHr(INPUTDATA);
            }
            return Json(obj, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Follows the same path as add, except that a new job order is created through
        /// AddJobOrderMoreField.
        /// </summary>
        public JsonResult addmorefield(string data, int? id, string type)
        {
            object obj = new object();
            if (id != null)
            {
                JobOrderLogic log = new JobOrderLogic
                {
                    user = this.GetCurrentUser()
                };
                dynamic inputdata = JsonParser.FormatJson(data);
                obj = new object();
                switch (type)
                {
                    case "shortlist":
                        obj = log.AddShortList(inputdata, id.Value);
                        break;
                    case "targetcompany":
                        obj = log.AddTargetCompany(inputdata, id.Value);
                        break;
                }
            }
            else
            {
                JobOrderLogic LOG = new JobOrderLogic
                {
                    user = this.GetCurrentUser()
                };
                dynamic INPUTDATA = JsonParser.FormatJson(data);
                obj = new object();
                obj = LOG.AddJobOrderMoreField(INPUTDATA);
            }
            return Json(obj, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Follows the same path as add, except that a new job order is created through
        /// AddJobOrderMoreFieldByHR.
        /// </summary>
        public JsonResult addmorefieldbyhr(string data, int? id, string type)
        {
            object obj = new object();
            if (id != null)
            {
                JobOrderLogic log = new JobOrderLogic
                {
                    user = this.GetCurrentUser()
                };
                dynamic inputdata = JsonParser.FormatJson(data);
                obj = new object();
                switch (type)
                {
                    case "shortlist":
                        obj = log.AddShortList(inputdata, id.Value);
                        break;
                    case "targetcompany":
                        obj = log.AddTargetCompany(inputdata, id.Value);
                        break;
                }
            }
            else
            {
                JobOrderLogic LOG = new JobOrderLogic
                {
                    user = this.GetCurrentUser()
                };
                dynamic INPUTDATA = JsonParser.FormatJson(data);
                obj = new object();
                obj = LOG.AddJobOrderMoreFieldByHR(INPUTDATA);
            }
            return Json(obj, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// type is never read here, and there is no branch on id.
        /// </summary>
        public JsonResult addmatchresumetoprojectapp(string data, int? id, string type)
        {
            
            object obj = new object();
            JobOrderLogic log = new JobOrderLogic
            {
                user = this.GetCurrentUser()
            };
            dynamic inputdata = JsonParser.FormatJson(data);
            obj = new object();
            
            // id must be supplied, because .Value on a null id throws InvalidOperationException
            // before AddMatchResumeToProjectApp is reached.
            obj = log.AddMatchResumeToProjectApp(inputdata,id.Value);
            return Json(obj, JsonRequestBehavior.AllowGet);
            
        }
        /// <summary>
        /// Passes all three arguments to del unchanged, so the same removal is reachable under a
        /// second action name.
        /// </summary>
        public JsonResult delapp(string data, int id, string type)
        {
            return del(data, id, type);
        }
        /// <summary>
        /// id is a non-nullable int here, so MVC model binding cannot run this action unless the
        /// request carries an id value.
        /// </summary>
        public JsonResult del(string data, int id, string type)
        {
            JobOrderLogic log = new JobOrderLogic
            {
                user = this.GetCurrentUser()
            };
            dynamic inputdata = JsonParser.FormatJson(data);
            object obj = new object();
            // As in the add actions, a type other than the two cases returns the bare object
            // created above, and nothing is removed by this method.
            switch (type)
            {
                case "shortlist":
                    obj = log.DelShortList(inputdata, id);
                    break;
                case "targetcompany":
                    obj = log.DelTargetCompany(inputdata, id);
                    break;
            }
            return Json(obj, JsonRequestBehavior.AllowGet);
        }


    }
}
