/*
 * Serves note endpoints as JSON: each action builds a NoteLogic bound to the current user, passes
 * it either the query's external_type and external_id or a note parsed from a JSON string, and
 * serializes what it returns. The list and add actions pick the logic method by external_type, and
 * listapp and addapp forward to them unchanged.
 */
using System.Web;
using System.Web.Mvc;
using SelsaRio.Entity.Query;
using SelsaRio.Core;
using SelsaRio.Logic;
using SelsaRio.Entity;
namespace SelsaRio.UI.Controllers.rest
{
    public class noteController : baseController
    {
        /// <summary>
        /// Forwards the same query to list, so it follows list's choice of method by external_type.
        /// </summary>
        public JsonResult listapp(NoteQuery query)
        {
            return list(query);
        }

        public JsonResult listjoblsrnote(NoteQuery query)
        {
            object result = new object(); 
            var logic = new NoteLogic { user = GetCurrentUser() };
            // Unlike list, there is no branch on external_type here; both values go straight to
            // GetJobLSRNoteList.
            result = logic.GetJobLSRNoteList(query.external_type, query.external_id);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        public JsonResult list(NoteQuery query)
        {
            object result = new object();
            var logic = new NoteLogic { user = GetCurrentUser() };
            // Only "candidatephone" and "desktop" reach their own logic methods. "joborder",
            // "invoice", "user" and any other value, including a null external_type, end in
            // GetNoteList.
            switch (query.external_type)
            {
                case "joborder":
                    result = logic.GetNoteList(query.external_type, query.external_id);
                    break;
                case "candidatephone":
                    result = logic.GetHWPhoneNoteList(query.external_type, query.external_id);
                    break;
                case "invoice":
                    result = logic.GetNoteList(query.external_type, query.external_id);
                    break;
                case "user":
                    result = logic.GetNoteList(query.external_type, query.external_id);
                    break;
                case "desktop":
                    result = logic.GetNoteListForDesktop(query.external_type, query.external_id);
                    break;
                default:
                    result = logic.GetNoteList(query.external_type, query.external_id);
                    break;
            }
            // AllowGet is required for these actions to answer GET requests, since MVC otherwise
            // refuses to return a JsonResult to a GET.
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// Forwards the raw JSON string to add, so the note takes the same route by external_type.
        /// </summary>
        public JsonResult addapp(string data)
        {
            return add(data);
        }
        public JsonResult delete(string data)
        {
            object result = new object();
            var logic = new NoteLogic { user = GetCurrentUser() };
            // The note is dynamic, so its members are resolved at runtime and a missing field only
            // fails when the logic reads it.
            dynamic note = JsonParser.FormatJson(data);
            result = logic.Delete(note);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        public JsonResult addsimple(string data)
        {
            object result = new object();
            var logic = new NoteLogic { user = GetCurrentUser() };
            dynamic note = JsonParser.FormatJson(data);
            result = logic.AddNoteSimple(note);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Calls AddNoteForCandidate directly, the same method add uses for a candidate note with
        /// no job submission.
        /// </summary>
        public JsonResult addsimplenew(string data)
        {
            object result = new object();
            var logic = new NoteLogic { user = GetCurrentUser() };
            dynamic note = JsonParser.FormatJson(data);
            result = logic.AddNoteForCandidate(note);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        public JsonResult add(string data)
        {
            object result = new object();
            var logic = new NoteLogic { user = GetCurrentUser() };
            dynamic note = JsonParser.FormatJson(data);
            // The as cast turns a non-string external_type into null, which matches no case and
            // falls to the default AddNote.
            switch (note.external_type as string)
            {
                case "joborder":
                    result = logic.AddJobOrderNote(note);
                    break;
                case "client":
                    result = logic.AddClientNote(note);
                    break;
                case "invoice":
                    result = logic.AddInvoiceNote(note);
                    break;
                case "document":
                    result = logic.AddDocumentNote(note);
                    break;
                case "knowledge":
                    result = logic.AddKnowledgeNote(note);
                    break;
                case "user":
                    result = logic.AddUserNote(note);
                    break;
                case "candidatephone":
                    result = logic.AddHuaweiRecordNote(note);
                    break;
                case "candidate":
                    // The null test runs first so ToString is never called on a null. For example,
                    // a jobsubmission_id of "42" files the note through AddJobOrderNote, while
                    // null or "" files it through AddNoteForCandidate.
                    if (note.jobsubmission_id != null && note.jobsubmission_id.ToString() != "")
                    {
                        result = logic.AddJobOrderNote(note);
                    }
                    else 
                    {
                        result = logic.AddNoteForCandidate(note);
                    }
                    break;
                default:
                    // Any external_type without its own case, or a null one, is stored through the
                    // generic AddNote.
                    result = logic.AddNote(note);
                    break;
            }
            return Json(result, JsonRequestBehavior.AllowGet);
        }        
    }
}
