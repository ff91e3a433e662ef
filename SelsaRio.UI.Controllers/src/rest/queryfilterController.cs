/*
 * Serves JSON endpoints that list, add and delete saved query filters for each record type, plus a
 * listing by user id for two types and two company sort-order actions. Each working action builds
 * a logic object bound to the current user and uses a switch on the type string to pick one logic
 * method. It returns that method's result as JSON that GET requests may receive. For several
 * types, list also keeps count strings per session: it reads them from Session with "0" as the
 * default, passes them by ref to FilterLogic and writes back whatever values the call leaves. The
 * app-suffixed actions forward unchanged to their counterparts.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;

using SelsaRio.Core;
using SelsaRio.Entity;
using SelsaRio.Logic;
using SelsaRio.UI.Model;

namespace SelsaRio.UI.Controllers.rest
{
    /// <summary>
    /// Holds no fields. The only state carried between requests is what list stores in Session, and
    /// GetCurrentUser comes through baseController.
    /// </summary>
    public class queryfilterController : baseController
    {
        /// <summary>
        /// Forwards type and data to del unchanged, so both routes accept the same type strings and
        /// return the same JSON.
        /// </summary>
        public JsonResult delapp(string type, string data)
        {
            return del(type, data);
        }

        public JsonResult del(string type, string data)
        {
            // A fresh FilterLogic is created per call and given the current user before any of its
            // methods runs, so every call below sees the requesting user.
            FilterLogic flogic = new FilterLogic() { user = GetCurrentUser() };
            // Parsing happens before the switch, so data is parsed even when type matches no
            // branch.
            var v = JsonParser.FormatJson(data);
            // Starts as an empty anonymous object. If no case assigns it, the response body is an
            // empty JSON object rather than null.
            dynamic result = new { };

            // Matching is exact and case-sensitive. "Client", " client" and a null type all fall
            // to default.
            switch (type)
            {
                case "client":
                    result = flogic.DelCompanyQueryFilter(v);
                    break;
                case "company":
                    result = flogic.DelCompanyMapQueryFilter(v);
                    break;
                case "document":
                    result = flogic.DelListQueryFilter(v);
                    break;
                case "todo":
                    result = flogic.DelToDoQueryFilter(v);
                    break;
                case "candidate":
                    result = flogic.DelCandidateQueryFilter(v);
                    break;
                case "joborder":
                    result = flogic.DelJobOrderQueryFilter(v);
                    break;
                case "pipeline":
                    result = flogic.DelPipelineQueryFilter(v);
                    break;
                case "user":
                    result = flogic.DelUserQueryFilter(v);
                    break;
                case "linkedin":
                    result = flogic.DelLinkedinQueryFilter(v);
                    break;
                case "linkedin_company":
                    result = flogic.DelLinkedinCompanyQueryFilter(v);
                    break;
                case "attence":
                    result = flogic.DelOAAttenceQueryFilter(v);
                    break;
                case "travel":
                    result = flogic.DelOATravelQueryFilter(v);
                    break;
                case "absence":
                    result = flogic.DelOAAbsenceQueryFilter(v);
                    break;
                case "invoice":
                    result = flogic.DelOAInvoiceQueryFilter(v);
                    break;
                case "news":
                    result = flogic.DelNewsQueryFilter(v);
                    break;
                // An unknown or null type leaves result as the empty object, and the caller gets
                // no error.
                default:
                    break;
            }
            // AllowGet lets the JSON go back to GET requests. Without it, MVC refuses to return
            // JSON to a GET.
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Forwards to list, so the app route has the same Session reads and writes for the counted
        /// types.
        /// </summary>
        public JsonResult listapp(string type)
        {
            return list(type);
        }

        /// <summary>
        /// 设置客户sortorder
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public JsonResult setorder(string data)
        {
            // Uses CompanyLogic rather than FilterLogic. The parsed data goes straight to
            // SetOrder, and its result is returned unchanged as JSON.
            CompanyLogic logic = new CompanyLogic() { user = GetCurrentUser() };
            var v = JsonParser.FormatJson(data);
            var result = logic.SetOrder(v);

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 回复设置客户sortorder
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public JsonResult restorder(string data)
        {

            // Same steps as setorder, but the parsed data goes to RestOrder instead of SetOrder.
            CompanyLogic logic = new CompanyLogic() { user = GetCurrentUser() };
            var v = JsonParser.FormatJson(data);
            var result = logic.RestOrder(v);

            return Json(result, JsonRequestBehavior.AllowGet);
        }





        /// <summary>
        /// Returns saved filters for a given user id, for candidate or joborder only. Any other
        /// type yields an empty JSON object. Because userid is a non-nullable int, MVC rejects a
        /// request that omits it before this body runs.
        /// </summary>
        public JsonResult listother(string type, int userid)
        {
            // Unlike del and add, nothing is parsed here; the user id is passed straight through
            // to the logic method.
            FilterLogic flogic = new FilterLogic() { user = GetCurrentUser() };
            dynamic result = new { };
            // Only two types are handled, and for any other type userid is never used.
            switch (type)
            {
                case "candidate":
                    result = flogic.GetCandidateQueryFilterUser(userid);
                    break;
                case "joborder":
                    result = flogic.GetJobOrderQueryFilterUser(userid);
                    break;

                default:
                    break;
            }

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Builds the filter menu for a type. For client, companymap, candidate, joborder,
        /// pipeline, pipelineteam and tasks, it also passes count strings through Session and back.
        /// The other types call a parameterless FilterLogic getter. The company-map type is spelled
        /// companymap here but company in add and del, so a client must send different strings per
        /// action.
        /// </summary>
        public JsonResult list(string type)
        {
            FilterLogic flogic = new FilterLogic() { user = GetCurrentUser() };
            dynamic result = new { };

            switch (type)
            {
                //客户必选项菜单
                case "client":
                    // Each count starts as "0". A first request in a session, or one after the
                    // Session entry is removed, therefore passes "0" rather than null to
                    // FilterLogic.
                    string GlobalCustomerCountF3 = "0";
                    string GlobalCustomerCountF1 = "0";
                    string GlobalCustomerCountF2 = "0";
                    string GlobalcustomerCount4 = "0";
                    string GlobalcustomerCount5 = "0";
                    string GlobalcustomerCount6 = "0";

                    // Values this method stores are strings, so ToString gives them back unchanged
                    // on the next request.
                    if (Session["GlobalCustomerCountF3"] != null)
                    {
                        GlobalCustomerCountF3 = Session["GlobalCustomerCountF3"].ToString();
                    }

                    if (Session["GlobalCustomerCountF1"] != null)
                    {
                        GlobalCustomerCountF1 = Session["GlobalCustomerCountF1"].ToString();
                    }

                    if (Session["GlobalCustomerCountF2"] != null)
                    {
                        GlobalCustomerCountF2 = Session["GlobalCustomerCountF2"].ToString();
                    }

                    // The local is named GlobalcustomerCount4 while the key is
                    // GlobalCustomerCountF4. The key string, not the local name, is what links one
                    // request to the next.
                    if (Session["GlobalCustomerCountF4"] != null)
                    {
                        GlobalcustomerCount4 = Session["GlobalCustomerCountF4"].ToString();
                    }
 
                    if (Session["GlobalCustomerCountF5"] != null)
                    {
                        GlobalcustomerCount5 = Session["GlobalCustomerCountF5"].ToString();
                    }

                    if (Session["GlobalCustomerCountF6"] != null)
                    {
                        GlobalcustomerCount6 = Session["GlobalCustomerCountF6"].ToString();
                    }

                    // The arguments are positional ref strings. FilterLogic receives the stored
                    // values and may overwrite them, and the position of each argument decides
                    // which Session key feeds and receives which parameter. Swapping two arguments
                    // would swap the counts stored under their two keys.
                    result = flogic.GetCompanyQueryFilter(ref GlobalCustomerCountF3, ref GlobalCustomerCountF1, ref GlobalCustomerCountF2, ref GlobalcustomerCount4, ref GlobalcustomerCount5, ref GlobalcustomerCount6);

                    // All six keys are written back even if unchanged, so the next client list
                    // starts from these values. The writes come only after GetCompanyQueryFilter
                    // returns, so an exception there leaves the old Session values in place.
                    Session["GlobalCustomerCountF3"] = GlobalCustomerCountF3;   //通讯录
                    Session["GlobalCustomerCountF1"] = GlobalCustomerCountF1;   //黑名单
                    Session["GlobalCustomerCountF2"] = GlobalCustomerCountF2;   //关闭联系
                    Session["GlobalCustomerCountF4"] = GlobalcustomerCount4;    //回收站
                    Session["GlobalCustomerCountF5"] = GlobalcustomerCount5;    //Lead List
                    Session["GlobalCustomerCountF6"] = GlobalcustomerCount6;    //被屏蔽的客户
                    break;


                //客户映射菜单
                case "companymap":
                    // Uses its own GlobalCompanyCountF1 to F5 keys, which share the prefix-free
                    // names F1 to F5 with nothing in the client branch, and has no sixth count.
                    string GlobalCompanyCount3 = "0";
                    string GlobalCompanyCount1 = "0";
                    string GlobalCompanyCount2 = "0";
                    string GlobalCompanyCount4 = "0";
                    string GlobalCompanyCount5 = "0";

                    if (Session["GlobalCompanyCountF3"] != null)
                    {
                        GlobalCompanyCount3 = Session["GlobalCompanyCountF3"].ToString();
                    }
                    if (Session["GlobalCompanyCountF1"] != null)
                    {
                        GlobalCompanyCount1 = Session["GlobalCompanyCountF1"].ToString();
                    }
                    if (Session["GlobalCompanyCountF2"] != null)
                    {
                        GlobalCompanyCount2 = Session["GlobalCompanyCountF2"].ToString();
                    }
                    if (Session["GlobalCompanyCountF4"] != null)
                    {
                        GlobalCompanyCount4 = Session["GlobalCompanyCountF4"].ToString();
                    }
                    if (Session["GlobalCompanyCountF5"] != null)
                    {
                        GlobalCompanyCount5 = Session["GlobalCompanyCountF5"].ToString();
                    }

                    // Same ref round trip as client, with five counts passed in key order F3, F1,
                    // F2, F4, F5.
                    result = flogic.GetCompanyMapQueryFilter(ref GlobalCompanyCount3, ref GlobalCompanyCount1, ref GlobalCompanyCount2, ref GlobalCompanyCount4, ref GlobalCompanyCount5);

                    Session["GlobalCompanyCountF3"] = GlobalCompanyCount3;   //通讯录
                    Session["GlobalCompanyCountF1"] = GlobalCompanyCount1;   //黑名单
                    Session["GlobalCompanyCountF2"] = GlobalCompanyCount2;   //关闭联系
                    Session["GlobalCompanyCountF4"] = GlobalCompanyCount4;    //回收站
                    Session["GlobalCompanyCountF5"] = GlobalCompanyCount5;    //Lead List
                    break;


                //冷呼必选项菜单
                case "coldcall":
                    // Passes nothing in and stores nothing in Session.
                    result = flogic.GetColdCallQueryFilter();
                    break;

                //候选人必选项菜单
                case "candidate":
                    // Twelve counts. The local names, key names and argument order do not line up
                    // with each other, so trace all three before changing any.
                    string GlobalcandidateCount3 = "0";
                    string GlobalcandidateCount1 = "0";
                    string GlobalcandidateCount2 = "0";
                    string GlobalcandidateCount4B = "0";
                    string GlobalcandidateCount7 = "0";
                    string GlobalcandidateCount7A = "0";
                    string GlobalcandidateCount7B = "0";
                    string GlobalcandidateCount6 = "0";
                    string GlobalcandidateCount8 = "0";
                    string GlobalcandidateCount8A = "0";
                    string GlobalcandidateCount8B = "0";
                    string GlobalcandidateCount5 = "0";

                    // Example: Session["strCV8885"] fills GlobalcandidateCount6. That local is the
                    // fifth argument of GetCandidateQueryFilter and is written back to strCV8885
                    // after the call. If the key is missing, "0" goes in that slot.
                    if (Session["strCV8888"] != null)
                    {
                        GlobalcandidateCount3 = Session["strCV8888"].ToString();
                    }
                    if (Session["strCV8885"] != null)
                    {
                        GlobalcandidateCount6 = Session["strCV8885"].ToString();
                    }
                    if (Session["strCV8889"] != null)
                    {
                        GlobalcandidateCount1 = Session["strCV8889"].ToString();
                    }
                    if (Session["strCVContactCount"] != null)
                    {
                        GlobalcandidateCount2 = Session["strCVContactCount"].ToString();
                    }
                    if (Session["strCVColdCallCount"] != null)
                    {
                        GlobalcandidateCount4B = Session["strCVColdCallCount"].ToString();
                    }
                    if (Session["strCV8811"] != null)
                    {
                        GlobalcandidateCount8A = Session["strCV8811"].ToString();
                    }
                    if (Session["strCV8884"] != null)
                    {
                        GlobalcandidateCount8 = Session["strCV8884"].ToString();
                    }
                    if (Session["strCV8812"] != null)
                    {
                        GlobalcandidateCount8B = Session["strCV8812"].ToString();
                    }
                    if (Session["strCV8813"] != null)
                    {
                        GlobalcandidateCount5 = Session["strCV8813"].ToString();
                    }
                    if (Session["strCV88881"] != null)
                    {
                        GlobalcandidateCount7 = Session["strCV88881"].ToString();
                    }
                    if (Session["strCV8814"] != null)
                    {
                        GlobalcandidateCount7A = Session["strCV8814"].ToString();
                    }
                    if (Session["strCV8815"] != null)
                    {
                        GlobalcandidateCount7B = Session["strCV8815"].ToString();
                    }

                    // The keys in argument order are strCV8888, strCV8889, strCVContactCount,
                    // strCVColdCallCount, strCV8885, strCV8811, strCV8884, strCV8812, strCV8813,
                    // strCV88881, strCV8814, strCV8815. FilterLogic sees only position, so this
                    // sequence must match its parameter list.
                    result = flogic.GetCandidateQueryFilter(ref GlobalcandidateCount3, ref GlobalcandidateCount1, ref GlobalcandidateCount2, ref GlobalcandidateCount4B, ref GlobalcandidateCount6, ref GlobalcandidateCount8A, ref GlobalcandidateCount8, ref GlobalcandidateCount8B, ref GlobalcandidateCount5, ref GlobalcandidateCount7, ref GlobalcandidateCount7A, ref GlobalcandidateCount7B);

                    // Each key gets back the same local it was read from, so each value persists
                    // under its key across requests in this session.
                    Session["strCV8888"] = GlobalcandidateCount3;
                    Session["strCV8885"] = GlobalcandidateCount6;
                    Session["strCV8889"] = GlobalcandidateCount1;
                    Session["strCVContactCount"] = GlobalcandidateCount2;
                    Session["strCVColdCallCount"] = GlobalcandidateCount4B;
                    Session["strCV8811"] = GlobalcandidateCount8A;
                    Session["strCV8884"] = GlobalcandidateCount8;
                    Session["strCV8812"] = GlobalcandidateCount8B;
                    Session["strCV8813"] = GlobalcandidateCount5;
                    Session["strCV88881"] = GlobalcandidateCount7;
                    Session["strCV8814"] = GlobalcandidateCount7A;
                    Session["strCV8815"] = GlobalcandidateCount7B;
                    break;


                //职位必选项菜单
                case "joborder":
                    // Eleven job order counts under strPJ keys. GlobaljoborderCount8A reads
                    // strPJ7883, not a key ending in 8.
                    string GlobaljoborderCount3 = "0";
                    string GlobaljoborderCount1 = "0";
                    string GlobaljoborderCount2 = "0";
                    string GlobaljoborderCount6 = "0";
                    string GlobaljoborderCount4 = "0";
                    string GlobaljoborderCount8 = "0";
                    string GlobaljoborderCount7 = "0";
                    string GlobaljoborderCount7A = "0";
                    string GlobaljoborderCount7B = "0";
                    string GlobaljoborderCount5 = "0";
                    string GlobaljoborderCount8A = "0";

                    // Example: strPJ8886 fills GlobaljoborderCount6, which is declared fourth but
                    // passed second to GetJobOrderQueryFilter.
                    if (Session["strPJ8885"] != null)
                    {
                        GlobaljoborderCount3 = Session["strPJ8885"].ToString();
                    }
                    if (Session["strPJ8886"] != null)
                    {
                        GlobaljoborderCount6 = Session["strPJ8886"].ToString();
                    }
                    if (Session["strPJ8887"] != null)
                    {
                        GlobaljoborderCount1 = Session["strPJ8887"].ToString();
                    }
                    if (Session["strPJ8888"] != null)
                    {
                        GlobaljoborderCount2 = Session["strPJ8888"].ToString();
                    }
                    if (Session["strPJ8889"] != null)
                    {
                        GlobaljoborderCount4 = Session["strPJ8889"].ToString();
                    }
                    if (Session["strPJ8884"] != null)
                    {
                        GlobaljoborderCount8 = Session["strPJ8884"].ToString();
                    }
                    if (Session["strPJ8881"] != null)
                    {
                        GlobaljoborderCount7 = Session["strPJ8881"].ToString();
                    }
                    if (Session["strPJ7881"] != null)
                    {
                        GlobaljoborderCount7A = Session["strPJ7881"].ToString();
                    }
                    if (Session["strPJ7882"] != null)
                    {
                        GlobaljoborderCount7B = Session["strPJ7882"].ToString();
                    }
                    if (Session["strPJ7883"] != null)
                    {
                        GlobaljoborderCount8A = Session["strPJ7883"].ToString();
                    }
                    if (Session["strPJ8883"] != null)
                    {
                        GlobaljoborderCount5 = Session["strPJ8883"].ToString();
                    }

                    // The keys in argument order are strPJ8885, strPJ8886, strPJ8887, strPJ8888,
                    // strPJ8889, strPJ7881, strPJ7882, strPJ7883, strPJ8884, strPJ8881, strPJ8883.
                    result = flogic.GetJobOrderQueryFilter(ref GlobaljoborderCount3, ref GlobaljoborderCount6, ref GlobaljoborderCount1, ref GlobaljoborderCount2, ref GlobaljoborderCount4, ref GlobaljoborderCount7A, ref GlobaljoborderCount7B, ref GlobaljoborderCount8A, ref GlobaljoborderCount8, ref GlobaljoborderCount7, ref GlobaljoborderCount5);

                    // Written back after the call, so a second joborder list request passes in
                    // whatever the first one left.
                    Session["strPJ8885"] = GlobaljoborderCount3;
                    Session["strPJ8886"] = GlobaljoborderCount6;
                    Session["strPJ8887"] = GlobaljoborderCount1;
                    Session["strPJ8888"] = GlobaljoborderCount2;
                    Session["strPJ8889"] = GlobaljoborderCount4;
                    Session["strPJ8884"] = GlobaljoborderCount8;
                    Session["strPJ8881"] = GlobaljoborderCount7;
                    Session["strPJ7881"] = GlobaljoborderCount7A;
                    Session["strPJ7882"] = GlobaljoborderCount7B;
                    Session["strPJ7883"] = GlobaljoborderCount8A;
                    Session["strPJ8883"] = GlobaljoborderCount5;
                    break;


                //管道必选项菜单
                case "pipeline":
                    // Twelve pipeline counts under strPL keys. The pipelineteam branch repeats
                    // this with the same keys suffixed T, so the two menus keep separate Session
                    // values.
                    string GlobalpipelineCount3 = "0";
                    string GlobalpipelineCount4 = "0";
                    string GlobalpipelineCount1 = "0";
                    string GlobalpipelineCount6 = "0";
                    string GlobalpipelineCount8 = "0";
                    string GlobalpipelineCount8A = "0";
                    string GlobalpipelineCount8B = "0";
                    string GlobalpipelineCount7 = "0";
                    string GlobalpipelineCount7A = "0";
                    string GlobalpipelineCount2 = "0";
                    string GlobalpipelineCount7B = "0";
                    string GlobalpipelineCount5 = "0";

                    if (Session["strPL8883"] != null)
                    {
                        GlobalpipelineCount3 = Session["strPL8883"].ToString();
                    }
                    if (Session["strPL8884"] != null)
                    {
                        GlobalpipelineCount4 = Session["strPL8884"].ToString();
                    }
                    if (Session["strPL8885"] != null)
                    {
                        GlobalpipelineCount1 = Session["strPL8885"].ToString();
                    }
                    if (Session["strPL88852"] != null)
                    {
                        GlobalpipelineCount6 = Session["strPL88852"].ToString();
                    }
                    if (Session["strPL8886"] != null)
                    {
                        GlobalpipelineCount8 = Session["strPL8886"].ToString();
                    }
                    if (Session["strPL88867"] != null)
                    {
                        // GlobalpipelineCount7B reads strPL88867. It sits among the 8 counts by
                        // key but goes tenth in the call.
                        GlobalpipelineCount7B = Session["strPL88867"].ToString();
                    }
                    if (Session["strPL8887"] != null)
                    {
                        GlobalpipelineCount8A = Session["strPL8887"].ToString();
                    }
                    if (Session["strPL8888"] != null)
                    {
                        GlobalpipelineCount8B = Session["strPL8888"].ToString();
                    }
                    if (Session["strPL8889"] != null)
                    {
                        GlobalpipelineCount2 = Session["strPL8889"].ToString();
                    }
                    if (Session["strPL88891"] != null)
                    {
                        GlobalpipelineCount7 = Session["strPL88891"].ToString();
                    }
                    if (Session["strPL88892"] != null)
                    {
                        GlobalpipelineCount7A = Session["strPL88892"].ToString();
                    }
                    if (Session["strPL88826"] != null)
                    {
                        GlobalpipelineCount5 = Session["strPL88826"].ToString();
                    }

                    // The keys in argument order are strPL8883, strPL8884, strPL8885, strPL8886,
                    // strPL8887, strPL8888, strPL8889, strPL88891, strPL88892, strPL88867,
                    // strPL88852, strPL88826.
                    result = flogic.GetPipelineQueryFilter(ref GlobalpipelineCount3, ref GlobalpipelineCount4, ref GlobalpipelineCount1, ref GlobalpipelineCount8, ref GlobalpipelineCount8A, ref GlobalpipelineCount8B, ref GlobalpipelineCount2, ref GlobalpipelineCount7, ref GlobalpipelineCount7A, ref GlobalpipelineCount7B, ref GlobalpipelineCount6, ref GlobalpipelineCount5);

                    // The write-back uses the same key-to-local pairs as the reads, so each slot
                    // carries over to the next pipeline request.
                    Session["strPL8883"] = GlobalpipelineCount3;
                    Session["strPL8884"] = GlobalpipelineCount4;
                    Session["strPL8885"] = GlobalpipelineCount1;
                    Session["strPL88852"] = GlobalpipelineCount6;
                    Session["strPL8886"] = GlobalpipelineCount8;
                    Session["strPL88867"] = GlobalpipelineCount7B;
                    Session["strPL8887"] = GlobalpipelineCount8A;
                    Session["strPL8888"] = GlobalpipelineCount8B;
                    Session["strPL8889"] = GlobalpipelineCount2;
                    Session["strPL88891"] = GlobalpipelineCount7;
                    Session["strPL88892"] = GlobalpipelineCount7A;
                    Session["strPL88826"] = GlobalpipelineCount5;
                    break;


                //招聘团队必选项菜单
                case "pipelineteam":
                    // Same twelve slots and argument order as pipeline, but every key ends in T
                    // and the call is GetPipelineQueryFilterTeam. The two menus' counts therefore
                    // never overwrite each other in Session.
                    string GlobalpipelineCount3T = "0";
                    string GlobalpipelineCount4T = "0";
                    string GlobalpipelineCount1T = "0";
                    string GlobalpipelineCount6T = "0";
                    string GlobalpipelineCount8T = "0";
                    string GlobalpipelineCount8TA = "0";
                    string GlobalpipelineCount8TB = "0";
                    string GlobalpipelineCount7T = "0";
                    string GlobalpipelineCount7TA = "0";
                    string GlobalpipelineCount2T = "0";
                    string GlobalpipelineCount7TB = "0";
                    string GlobalpipelineCount5T = "0";

                    if (Session["strPL8883T"] != null)
                    {
                        GlobalpipelineCount3T = Session["strPL8883T"].ToString();
                    }
                    if (Session["strPL8884T"] != null)
                    {
                        GlobalpipelineCount4T = Session["strPL8884T"].ToString();
                    }
                    if (Session["strPL8885T"] != null)
                    {
                        GlobalpipelineCount1T = Session["strPL8885T"].ToString();
                    }
                    if (Session["strPL88852T"] != null)
                    {
                        GlobalpipelineCount6T = Session["strPL88852T"].ToString();
                    }
                    if (Session["strPL8886T"] != null)
                    {
                        GlobalpipelineCount8T = Session["strPL8886T"].ToString();
                    }
                    if (Session["strPL88867T"] != null)
                    {
                        GlobalpipelineCount7TB = Session["strPL88867T"].ToString();
                    }
                    if (Session["strPL8887T"] != null)
                    {
                        GlobalpipelineCount8TA = Session["strPL8887T"].ToString();
                    }
                    if (Session["strPL8888T"] != null)
                    {
                        GlobalpipelineCount8TB = Session["strPL8888T"].ToString();
                    }
                    if (Session["strPL8889T"] != null)
                    {
                        GlobalpipelineCount2T = Session["strPL8889T"].ToString();
                    }
                    if (Session["strPL88891T"] != null)
                    {
                        GlobalpipelineCount7T = Session["strPL88891T"].ToString();
                    }
                    if (Session["strPL88892T"] != null)
                    {
                        GlobalpipelineCount7TA = Session["strPL88892T"].ToString();
                    }
                    if (Session["strPL88826T"] != null)
                    {
                        GlobalpipelineCount5T = Session["strPL88826T"].ToString();
                    }

                    // Matches the pipeline call slot for slot: 3T, 4T, 1T, 8T, 8TA, 8TB, 2T, 7T,
                    // 7TA, 7TB, 6T, 5T.
                    result = flogic.GetPipelineQueryFilterTeam(ref GlobalpipelineCount3T, ref GlobalpipelineCount4T, ref GlobalpipelineCount1T, ref GlobalpipelineCount8T, ref GlobalpipelineCount8TA, ref GlobalpipelineCount8TB, ref GlobalpipelineCount2T, ref GlobalpipelineCount7T, ref GlobalpipelineCount7TA, ref GlobalpipelineCount7TB, ref GlobalpipelineCount6T, ref GlobalpipelineCount5T);

                    // Stored back under the T keys only; this branch never touches the plain strPL
                    // keys.
                    Session["strPL8883T"] = GlobalpipelineCount3T;
                    Session["strPL8884T"] = GlobalpipelineCount4T;
                    Session["strPL8885T"] = GlobalpipelineCount1T;
                    Session["strPL88852T"] = GlobalpipelineCount6T;
                    Session["strPL8886T"] = GlobalpipelineCount8T;
                    Session["strPL88867T"] = GlobalpipelineCount7TB;
                    Session["strPL8887T"] = GlobalpipelineCount8TA;
                    Session["strPL8888T"] = GlobalpipelineCount8TB;
                    Session["strPL8889T"] = GlobalpipelineCount2T;
                    Session["strPL88891T"] = GlobalpipelineCount7T;
                    Session["strPL88892T"] = GlobalpipelineCount7TA;
                    Session["strPL88826T"] = GlobalpipelineCount5T;
                    break;


                //任务必选项菜单
                case "tasks":
                    // Seven task counts. Here the local, the key (strTA1 to strTA7) and the
                    // argument position all share one number, so slot n reads and writes strTA n.
                    string Globaltasks1 = "0";
                    string Globaltasks2 = "0";
                    string Globaltasks3 = "0";
                    string Globaltasks4 = "0";
                    string Globaltasks5 = "0";
                    string Globaltasks6 = "0";
                    string Globaltasks7 = "0";
                    if (Session["strTA1"] != null)
                    {
                        Globaltasks1 = Session["strTA1"].ToString();
                    }
                    if (Session["strTA2"] != null)
                    {
                        Globaltasks2 = Session["strTA2"].ToString();
                    }
                    if (Session["strTA3"] != null)
                    {
                        Globaltasks3 = Session["strTA3"].ToString();
                    }
                    if (Session["strTA4"] != null)
                    {
                        Globaltasks4 = Session["strTA4"].ToString();
                    }
                    if (Session["strTA5"] != null)
                    {
                        Globaltasks5 = Session["strTA5"].ToString();
                    }
                    if (Session["strTA6"] != null)
                    {
                        Globaltasks6 = Session["strTA6"].ToString();
                    }
                    if (Session["strTA7"] != null)
                    {
                        Globaltasks7 = Session["strTA7"].ToString();
                    }
                    // Globaltasks1 goes first and Globaltasks7 last. With no stored values, all
                    // seven arrive as "0".
                    result = flogic.GetTasksQueryFilter(ref Globaltasks1, ref Globaltasks2, ref Globaltasks3, ref Globaltasks4, ref Globaltasks5, ref Globaltasks6, ref Globaltasks7);
                    // These writes happen only after GetTasksQueryFilter returns normally.
                    Session["strTA1"] = Globaltasks1;
                    Session["strTA2"] = Globaltasks2;
                    Session["strTA3"] = Globaltasks3;
                    Session["strTA4"] = Globaltasks4;
                    Session["strTA5"] = Globaltasks5;
                    Session["strTA6"] = Globaltasks6;
                    Session["strTA7"] = Globaltasks7;                   
                    break;


                //统计菜单
                case "reportmore":
                    // The report menus take no input and touch no Session keys. Each type string
                    // maps to one getter.
                    result = flogic.GetReportMore();
                    break;
                case "pipelinereportmore":
                    result = flogic.GetPipelineReportMore();
                    break;
                case "projectreportmore":
                    result = flogic.GetProjectReportMore();
                    break;
                case "customerreportmore":
                    result = flogic.GetCustomerReportMore();
                    break;
                case "invoicereportmore":
                    result = flogic.GetInvoiceReportMore();
                    break;
                case "userreportmore":
                    result = flogic.GetUserReportMore();
                    break;


                // The remaining types call parameterless getters and keep no Session state.
                case "document":
                    result = flogic.GetDocumentQueryFilter();
                    break;
                case "keyconnect":
                    result = flogic.GetOAKeyConnectQueryFileter();
                    break;
                case "todo":
                    result = flogic.getTodoQueryFilter();
                    break;
                // keyconnect, message and floating have list branches only; add and del fall to
                // default for them.
                case "message":
                    result = flogic.getMessageQueryFilter();
                    break;
                case "floating":
                    result = flogic.getFloatingQueryFilter();
                    break;

                case "user":
                    result = flogic.GetUserQueryFilter();
                    break;
                case "linkedin":
                    result = flogic.GetLinkedinQueryFilter();
                    break;
                case "linkedin_company":
                    result = flogic.GetLinkedinCompanyQueryFilter();
                    break;
                case "attence":
                    result = flogic.GetOAAttenceQueryFileter();
                    break;
                case "travel":
                    result = flogic.GetOATravelQueryFileter();
                    break;
                case "absence":
                    result = flogic.GetOAAbsenceQueryFileter();
                    break;
                case "invoice":
                    result = flogic.GetOAInvoiceQueryFileter();
                    break;

                case "news":
                    result = flogic.GetNewsQueryFileter();
                    break;

                // An unmatched type returns an empty JSON object and leaves every Session key
                // untouched.
                default:
                    break;
            }

            // All branches share this single exit, so the Session writes for the counted types are
            // done before the JSON is built.
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Forwards to add with the same type and data.
        /// </summary>
        public JsonResult addapp(string type, string data)
        {
            return add(type, data);
        }

        /// <summary>
        /// Creates a saved filter from the parsed data. The branches mostly follow del, with these
        /// differences: joborder calls AddProjectQueryFilter, user calls AddUserFilter, tasks has a
        /// branch that del lacks, and news has none.
        /// </summary>
        public JsonResult add(string type, string data)
        {
            FilterLogic flogic = new FilterLogic() { user = GetCurrentUser() };
            // Parsed before the switch, as in del, so the same parsed value reaches whichever Add
            // method is chosen.
            var v = JsonParser.FormatJson(data);
            dynamic result = new { };

            switch (type)
            {
                case "client":
                    result = flogic.AddCompanyQueryFilter(v);
                    break;
                // Spelled company here and in del, but companymap in list.
                case "company":
                    result = flogic.AddCompanyMapQueryFilter(v);
                    break;
                case "candidate":
                    result = flogic.AddCandidateQueryFilter(v);
                    break;
                case "joborder":
                    result = flogic.AddProjectQueryFilter(v);
                    break;
                case "pipeline":
                    result = flogic.AddPipelineQueryFilter(v);
                    break;
                case "document":
                    result = flogic.AddListQueryFilter(v);
                    break;
                case "todo":
                    result = flogic.AddToDoQueryFilter(v);
                    break;
                case "user":
                    result = flogic.AddUserFilter(v);
                    break;
                case "linkedin":
                    result = flogic.AddLinkedinQueryFilter(v);
                    break;
                case "linkedin_company":
                    result = flogic.AddLinkedinCompanyQueryFilter(v);
                    break;
                case "attence":
                    result = flogic.AddOAAttenceQueryFilter(v);
                    break;
                case "travel":
                    result = flogic.AddOATravelQueryFilter(v);
                    break;
                case "absence":
                    result = flogic.AddOAAbsenceQueryFilter(v);
                    break;
                case "invoice":
                    result = flogic.AddOAInvoiceQueryFilter(v);
                    break;
                // Only add handles tasks. list reads the task counts, but del has no tasks branch.
                case "tasks":
                    result = flogic.AddTasksQueryFilter(v);
                    break;

                // As in del, an unknown type yields an empty JSON object with no error.
                default:
                    break;
            }

            return Json(result, JsonRequestBehavior.AllowGet);
        }
    }
}
