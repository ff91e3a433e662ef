using System.Web.Mvc;
using SelsaRio.Entity.Query;
using SelsaRio.Logic;
using SelsaRio.Core;

namespace SelsaRio.UI.Controllers.rest
{
    public class todoController : baseController
    {
        /// <summary>
        /// Forwards unchanged to list, so this route gives exactly the same JSON as list.
        /// </summary>
        public JsonResult listapp(TodoQuery query)
        {
            return list(query);
        }

        public JsonResult list(TodoQuery query)
        {
            var logic = new TodoLogic() { user = GetCurrentUser() };
            object data = new { }; 
            // The "client", "joborder" and "candidate" cases all call GetCandidateTodoList with
            // external_id and differ only in the code string passed. "meet" passes the whole query
            // to GetMeetList instead.
            switch (query.external_type)
            {
                case "client":
                    data = logic.GetCandidateTodoList(query.external_id, "26");
                    break;
                case "joborder":
                    data = logic.GetCandidateTodoList(query.external_id, "25");
                    break;
                case "candidate":
                    data = logic.GetCandidateTodoList(query.external_id, "5");
                    break;
                case "meet":
                    data = logic.GetMeetList(query);
                    break;
                default:
                    // Reached for any other external_type, including null, because a switch on a
                    // null string falls to default. A nonzero candidate_id wins first. Otherwise,
                    // for example, user_id=7 with unlimited=1 goes to GetTodoList1, while
                    // user_id=7 with unlimited=0 falls through to GetTodoList.
                    if (query.candidate_id != 0)
                        data = logic.GetCandidateTodoList(query.candidate_id, "5");
                    else if (query.user_id != 0 && query.unlimited == 1)
                    {
                        data = logic.GetTodoList1(query);
                    }
                    else
                        data = logic.GetTodoList(query);
                    break;
            }
            // Without AllowGet, MVC refuses to return JSON to a GET request and throws
            // InvalidOperationException.
            return Json(data, JsonRequestBehavior.AllowGet);
        }

        public JsonResult listbyself()
        {
            var logic = new TodoLogic() { user = GetCurrentUser() };
            object data = logic.GetTodoListBySelf();
            return Json(data, JsonRequestBehavior.AllowGet);
        }

        public JsonResult getsimilartalents(int id, int type)
        {
            var logic = new TodoLogic() { user = GetCurrentUser() };
            var data = logic.GetSimilarTalents(id, type);
            return Json(data, JsonRequestBehavior.AllowGet);
        }

        public JsonResult addapp(string data)
        {
            return add(data);
        }

        public JsonResult add(string data)
        {
            TodoLogic logic = new TodoLogic() { user = GetCurrentUser() };
            dynamic item = JsonParser.FormatJson(data);
            object result = new { };

            // The "as string" cast turns a missing or non-string value into null, which lands in
            // default. Only "candidateshortlist" reaches AddCandidateTodoForShortList. Every other
            // value, null included, ends in AddCandidateTodo.
            switch (item.external_type as string)
            {
                case "candidate":
                    result = logic.AddCandidateTodo(item);
                    break;
                case "client":
                    result = logic.AddCandidateTodo(item);
                    break;
                case "joborder":
                    result = logic.AddCandidateTodo(item);
                    break;
                case "candidateshortlist":
                    result = logic.AddCandidateTodoForShortList(item);
                    break;
                case "keyconnect":
                    result = logic.AddCandidateTodo(item);
                    break;
                default:
                    result = logic.AddCandidateTodo(item);
                    break;
            }

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        public JsonResult doneapp(string data)
        {
            return done(data);
        }

        public JsonResult done(string data)
        {
            TodoLogic logic = new TodoLogic() { user = GetCurrentUser() };
            dynamic item = JsonParser.FormatJson(data);

            object result = new { };
            // The parsed payload goes straight to FinishTod, and whatever it returns is the
            // response.
            result = logic.FinishTod(item);

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        public JsonResult setalldone()
        {
            TodoLogic logic = new TodoLogic() { user = GetCurrentUser() };
            object result = new { };

            result = logic.SetAllDone();
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        public JsonResult addtodo(string data)
        {
            TodoLogic logic = new TodoLogic() { user = GetCurrentUser() };
            dynamic item = JsonParser.FormatJson(data);

            object result = new { };
            // Although the action is named addtodo, the payload goes to ModifyTodo.
            result = logic.ModifyTodo(item);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        public JsonResult tododelete(string data)
        {
            TodoLogic logic = new TodoLogic() { user = GetCurrentUser() };
            dynamic item = JsonParser.FormatJson(data);
            object result = new { };
            result = logic.DeleteTodo(item);

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        public JsonResult tododetails(int id)
        {
            var logic = new TodoLogic() { user = GetCurrentUser() };
            object data = logic.GetTodoDetail(id);
            return Json(data, JsonRequestBehavior.AllowGet);
        }

        public JsonResult addfidfortodo(string data)
        {
            TodoLogic logic = new TodoLogic() { user = GetCurrentUser() };
            dynamic item = JsonParser.FormatJson(data);

            object result = new { };
            // Passes the parsed payload to AddFIDForTodo. The companion delfidfortodo below has
            // the same shape but calls DelFIDForTodo.
            result = logic.AddFIDForTodo(item);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        public JsonResult delfidfortodo(string data)
        {
            TodoLogic logic = new TodoLogic() { user = GetCurrentUser() };
            dynamic item = JsonParser.FormatJson(data);

            object result = new { };
            result = logic.DelFIDForTodo(item);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        public JsonResult todolist(SelsaRio.Entity.Query.TodoQueryParams queryParam)
        {
            object result = new { };
            System.Data.DataView dataView = null;
            string sqlstr = "";
            // Cached state is loaded for any page above 1, and also on page 1 whenever a SQL
            // string is already in Session. On a user's very first page-1 request, dataView stays
            // null and sqlstr stays empty.
            if (queryParam.page > 1 || Session["TodoLogicSql"] != null)
            {
                if (Session["TodoLogic"] != null)
                    dataView = (System.Data.DataView)Session["TodoLogic"];
                if (Session["TodoLogicSql"] != null)
                    sqlstr = Session["TodoLogicSql"].ToString();
            }

            // Defaults to "0". Only byfilter values -8886 to -8889 read a count string saved under
            // their own Session key, and only if that key is set. Any other nonzero byfilter keeps
            // "0".
            string ecstr = "0";
            if (queryParam.byfilter != 0)
            {
                if (queryParam.byfilter == -8886 && Session["strTodoColdCallCount"] != null)
                    ecstr = Session["strTodoColdCallCount"].ToString();
                else if (queryParam.byfilter == -8887 && Session["strTodoContactCount"] != null)
                    ecstr = Session["strTodoContactCount"].ToString();
                else if (queryParam.byfilter == -8888 && Session["strTodo8888"] != null)
                    ecstr = Session["strTodo8888"].ToString();
                else if (queryParam.byfilter == -8889 && Session["strTodo8889"] != null)
                    ecstr = Session["strTodo8889"].ToString();
            }

            TodoLogic logic = new TodoLogic() { user = GetCurrentUser() };
            // All three values are passed by ref, so GetTodoQueryList may replace the view, the
            // SQL and the count string. The Session writes below store whatever it leaves in them.
            result = logic.GetTodoQueryList(queryParam, ref dataView, ref sqlstr, ref ecstr);

            // Only page 1 stores the view, so pages 2 and later reuse the view saved by the last
            // page-1 request.
            if (queryParam.page == 1)
                Session["TodoLogic"] = dataView;
            // An empty sqlstr leaves any previously stored SQL in place, so later requests keep
            // reading it.
            if (sqlstr != "")
                Session["TodoLogicSql"] = sqlstr;
            if (queryParam.byfilter != 0)
            {
                if (queryParam.byfilter == -8886)
                    Session["strTodoColdCallCount"] = ecstr;
                else if (queryParam.byfilter == -8887)
                    Session["strTodoContactCount"] = ecstr;
                else if (queryParam.byfilter == -8888)
                    Session["strTodo8888"] = ecstr;
                else if (queryParam.byfilter == -8889)
                    Session["strTodo8889"] = ecstr;
            }
            return Json(result, JsonRequestBehavior.AllowGet);
        }
    }
}
