/*
 * Exposes job-order operations as JSON endpoints. Each action builds a new JobOrderLogic, gives it
 * a user, forwards its arguments to one logic method and serializes the result with GET allowed.
 * Most actions take the user from GetCurrentUser on the base controller. detailsmorefieldopen,
 * detailsopen, detailswx and listwx instead build a User in place with UserID -99 and UserName
 * "admin". Actions whose names end in "app" only call their counterpart, so both routes return the
 * same JSON.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using System.Web.Mvc.Ajax;
using SelsaRio.Core;
using SelsaRio.Entity;
using SelsaRio.Entity.Basic;
using System.Data;
using System.Transactions;
using System.Runtime.Serialization.Json;
using Newtonsoft.Json;
using SelsaRio.Entity.Query;
using SelsaRio.Logic;


namespace SelsaRio.UI.Controllers.rest
{
    public partial class joborderController : baseController
    {
        /// <summary>
        /// Adds no logic of its own: it returns exactly what check_job returns for the same jobid.
        /// </summary>
        public JsonResult check_jobapp(int? jobid)
        {
            return check_job(jobid);
        }

       public JsonResult check_job(int? jobid)
       {

           JobOrderLogic jobOrderLogic = new JobOrderLogic()
                {
                    user = GetCurrentUser()
                };

           // jobid is nullable so binding succeeds without it, but .Value then throws
           // InvalidOperationException before CheckJob is reached; the BaseEntity<string, string>
           // it returns is serialized as is.
           BaseEntity<string, string> result = jobOrderLogic.CheckJob(jobid.Value);
           // Json refuses GET requests unless AllowGet is passed, so without this flag a GET call
           // would get an error instead of the body.
           return Json(result, JsonRequestBehavior.AllowGet);
            
       }


        public JsonResult refreshlastupdatetime(int id)
        {

            JobOrderLogic jobOrderLogic = new JobOrderLogic()
            {
                user = GetCurrentUser()
            };

            // id is a non-nullable int, so MVC rejects a request lacking it before the action
            // runs, rather than reaching a .Value call as the int? actions do.
            BaseEntity<string, string> result = jobOrderLogic.RefreshLastUpdateTime(id);
            return Json(result, JsonRequestBehavior.AllowGet);

        }


        public JsonResult isinproject(int pid,int rid)
        {

            JobOrderLogic jobOrderLogic = new JobOrderLogic()
            {
                user = GetCurrentUser()
            };

            // pid and rid are handed to IsInProject in that order, so callers must keep the two
            // parameters distinct.
            BaseEntity<string, string> result = jobOrderLogic.IsInProject(pid, rid);
            return Json(result, JsonRequestBehavior.AllowGet);

        }


        public JsonResult refuse_jobapp(int? jobid)
         {
             return refuse_job(jobid);
         }


       public JsonResult refuse_job(int? jobid)
       {

           JobOrderLogic jobOrderLogic = new JobOrderLogic()
           {
               user = GetCurrentUser()
           };

           // As in check_job, a missing jobid makes .Value throw before RefuseJob runs.
           BaseEntity<string, string> result = jobOrderLogic.RefuseJob(jobid.Value);
           return Json(result, JsonRequestBehavior.AllowGet);
           
       }


        public JsonResult detailsapp(int? id)
        {
            return details(id);
        }


        public JsonResult details(int? id)
        {
            JobOrderLogic jobOrderLogic = new JobOrderLogic()
            {
                user = GetCurrentUser()
            };
            // details, detailsmorefield and detailsbyself share this shape and differ only in
            // which JobOrderLogic lookup receives the unwrapped id.
            var result = jobOrderLogic.GetJobOrderByID(id.Value);

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        public JsonResult detailssimple(int id)
        {
            JobOrderLogic jobOrderLogic = new JobOrderLogic()
            {
                user = GetCurrentUser()
            };
            // The id here is a plain int, so there is no .Value step that could throw.
            var result = jobOrderLogic.GetJobOrderByIDSimple(id);

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        public JsonResult detailsmorefield(int? id)
        {
            JobOrderLogic jobOrderLogic = new JobOrderLogic()
            {
                user = GetCurrentUser()
            };
            var result = jobOrderLogic.GetJobOrderByIDMoreField(id.Value);

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        public JsonResult detailsmorefieldopen(int? id)
        {
            // Rather than the session user, a User with UserID -99 and UserName "admin" is built
            // here, and the lookup runs under that identity without GetCurrentUser being called.
            User u = new User();
            u.UserID = -99;
            u.UserName = "admin";
            JobOrderLogic jobOrderLogic = new JobOrderLogic()
            {
                user = u
            };
            var result = jobOrderLogic.GetJobOrderByIDMoreFieldOpen(id.Value);

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        public JsonResult detailsbyself(int? id)
        {
            JobOrderLogic jobOrderLogic = new JobOrderLogic()
            {
                user = GetCurrentUser()
            };
            var result = jobOrderLogic.GetJobOrderByIDBySelf(id.Value);

            return Json(result, JsonRequestBehavior.AllowGet);
        }
        public JsonResult detailsopen(int? id)
        {
            // Uses the same fixed identity as detailsmorefieldopen; otherwise it matches details
            // except that GetJobOrderByIDOpen is called.
            User u = new User();
            u.UserID = -99;
            u.UserName = "admin";
            JobOrderLogic jobOrderLogic = new JobOrderLogic()
            {
                user = u
            };
            var result = jobOrderLogic.GetJobOrderByIDOpen(id.Value);

            return Json(result, JsonRequestBehavior.AllowGet);
        }
        public JsonResult detailswx(int? id)
        {
            User u = new User();
            u.UserID = -99;
            u.UserName = "admin";
            JobOrderLogic jobOrderLogic = new JobOrderLogic()
            {
                user = u
            };
            // The right check goes through a separate CandidateLogic carrying the same fixed user;
            // when GetDetailRight returns false the response is a JSON null and
            // GetJobOrderByIDForWX is never called.
            if(!new CandidateLogic { user = u }.GetDetailRight())
            {
                return Json(null, JsonRequestBehavior.AllowGet);
            }
            var result = jobOrderLogic.GetJobOrderByIDForWX(id.Value);

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        public JsonResult listwx(JoborderQuery query)
        {
            // dv and sCount, like jstatus and isList below, exist only to fill the ref parameters
            // of GetJobOrderListWX; whatever it writes into them is discarded and only lst is
            // returned.
            DataView dv = null;
            string sCount = "";
            User u = new User();
            u.UserID = -99;
            u.UserName = "admin";
            JobOrderLogic jobOrderLogic = new JobOrderLogic()
            {
                user = u
            };
            // jstatus starts as "0" and isList as false, so those are the values GetJobOrderListWX
            // sees if it reads them before writing.
            string jstatus = "0";
            bool isList = false;
            BaseList<joborder_joborder> lst = jobOrderLogic.GetJobOrderListWX(query, ref dv, ref jstatus,ref sCount,ref isList);
            return Json(lst, JsonRequestBehavior.AllowGet);
        }

        public JsonResult exeprojectmatch(int? id)
        {
            JobOrderLogic jobOrderLogic = new JobOrderLogic()
            {
                user = GetCurrentUser()
            };
            // The exeprojectmatch actions that follow share this shape: the nullable id is
            // unwrapped with .Value and passed to a different JobOrderLogic matching method, whose
            // result is returned unchanged.
            var result = jobOrderLogic.ExeProjectMatchByProjectID(id.Value);

            return Json(result, JsonRequestBehavior.AllowGet);
        }
        public JsonResult exeprojectmatchtag(int? id)
        {
            JobOrderLogic jobOrderLogic = new JobOrderLogic()
            {
                user = GetCurrentUser()
            };
            var result = jobOrderLogic.ExeProjectMatchTagByProjectID(id.Value);

            return Json(result, JsonRequestBehavior.AllowGet);
        }
        public JsonResult exeprojectmatchbyai(int? id)
        {
            JobOrderLogic jobOrderLogic = new JobOrderLogic()
            {
                user = GetCurrentUser()
            };
            var result = jobOrderLogic.ExeProjectMatchBYAI(id.Value);

            return Json(result, JsonRequestBehavior.AllowGet);
        }
        public JsonResult exeprojectmatchsamepname(int? id)
        {
            JobOrderLogic jobOrderLogic = new JobOrderLogic()
            {
                user = GetCurrentUser()
            };
            var result = jobOrderLogic.ExeProjectMatchSamePName(id.Value);

            return Json(result, JsonRequestBehavior.AllowGet);
        }
        public JsonResult exeprojectmatchsamecname(int? id)
        {
            JobOrderLogic jobOrderLogic = new JobOrderLogic()
            {
                user = GetCurrentUser()
            };
            var result = jobOrderLogic.ExeProjectMatchSameCName(id.Value);

            return Json(result, JsonRequestBehavior.AllowGet);
        }
        public JsonResult exeprojectmatchsametype(int? id)
        {
            JobOrderLogic jobOrderLogic = new JobOrderLogic()
            {
                user = GetCurrentUser()
            };
            var result = jobOrderLogic.ExeProjectMatchSameType(id.Value);

            return Json(result, JsonRequestBehavior.AllowGet);
        }
        public JsonResult getprojectcnt(int? id)
        {
            JobOrderLogic jobOrderLogic = new JobOrderLogic()
            {
                user = GetCurrentUser()
            };
            // Follows the same pattern, passing the unwrapped id to GetProjectCntByID.
            var result = jobOrderLogic.GetProjectCntByID(id.Value);

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        public JsonResult deleteapp(string data)
        {
            return delete(data);
        }

        public JsonResult delete(string data)
        {
            JobOrderLogic jobOrderLogic = new JobOrderLogic()
            {
                user = GetCurrentUser()
            };
            // data arrives as a raw string and goes through JsonParser.FormatJson before Delete
            // receives it; deletesc, modifylastremark and modifyresumelastremark apply the same
            // step to their input.
            var result = jobOrderLogic.Delete(JsonParser.FormatJson(data));

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        public JsonResult deletesc(string data)
        {
            JobOrderLogic jobOrderLogic = new JobOrderLogic()
            {
                user = GetCurrentUser()
            };
            var result = jobOrderLogic.DeleteSC(JsonParser.FormatJson(data));

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        public JsonResult modifylastremark(string data)
        {
            JobOrderLogic jobOrderLogic = new JobOrderLogic()
            {
                user = GetCurrentUser()
            };
            var result = jobOrderLogic.ModifyLastRemark(JsonParser.FormatJson(data));

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        public JsonResult modifyresumelastremark(string data)
        {
            JobOrderLogic jobOrderLogic = new JobOrderLogic()
            {
                user = GetCurrentUser()
            };
            var result = jobOrderLogic.ModifyResumeLastRemark(JsonParser.FormatJson(data));

            return Json(result, JsonRequestBehavior.AllowGet);
        }
        public JsonResult livejobsapp(int? candidate_id)
        {
            return livejobs(candidate_id);
        }

        public JsonResult livejobs(int? candidate_id)
        {
            // The new object() is only an initial value; both branches below overwrite it, so it
            // never reaches the response.
            object result = new object();
           JobOrderLogic jobOrderLogic = new JobOrderLogic()
           {
               user = GetCurrentUser()
           };
           // With a candidate_id the job orders are fetched for that candidate; without one they
           // come from GetCurrentUserJobOrder, so omitting the parameter changes the query rather
           // than causing an error.
           if (candidate_id.HasValue)
           {
               result = jobOrderLogic.GetJobOrderByCandidateID(candidate_id.Value);
           }
           else
           {
               result = jobOrderLogic.GetCurrentUserJobOrder();
           }

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        public JsonResult candidate_shortlistapp(int id)
        {
            return candidate_shortlist(id);
        }

        public JsonResult candidate_shortlist(int id)
        {
            JobOrderLogic jobOrderLogic = new JobOrderLogic()
            {
                user = GetCurrentUser()
            };
            // The List<joborder_shortlist> from GetJobOrderList2 for this id is serialized as a
            // JSON array.
            List<joborder_shortlist> result = jobOrderLogic.GetJobOrderList2(id);

            return Json(result, JsonRequestBehavior.AllowGet);
        }

    }
}
