/*
 * Exposes the mailbox as JSON and file endpoints for the signed-in user. Each action builds a
 * MailLogic or FileLogic, sets its user from GetCurrentUser, forwards the request arguments and
 * returns the result. Actions ending in "app" forward straight to the matching action without the
 * suffix, so both routes behave the same. The only state kept between calls is a DataView cached
 * in the session under "MailLogic", which list fills on page 1 and reuses on later pages. check
 * may start a background thread that runs a mailbox check for the user.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using System.Data;
using SelsaRio.Entity;
using SelsaRio.Core;
using SelsaRio.Entity.Basic;
using SelsaRio.Entity.Query;
using SelsaRio.Entity.PageModels;
using SelsaRio.Logic;
using System.IO;
using System.Data.OleDb;
using SelsaRio.UI.Model;
using log4net;
using System.Threading;
namespace SelsaRio.UI.Controllers.rest
{
    public class mailController : baseController
    {
        /// <summary>
        /// Forwards to list, so page caching and the session entry removal apply here as well.
        /// </summary>
        public JsonResult listapp(MailQuery query)
        {
            return list(query);
        }

        /// <summary>
        /// 邮件列表
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public JsonResult list(MailQuery query)
        {
            // Drops the "userControllercontext" session entry before reading mail; view and check
            // drop it too.
            this.Session.Remove("userControllercontext");
            // Stays null unless a later page is requested and a view is already cached, in which
            // case GetMailList gets the cached view through ref.
            DataView dataview = null;
            // For page 3 with a cached view, the cached view is reused. For page 3 with nothing
            // cached, null is passed. A page of 0 or below neither reads nor writes the cache.
            if (query.page > 1 && Session["MailLogic"] != null)
            {
                dataview = (DataView)Session["MailLogic"];
            }
            MailLogic logic = new MailLogic();
            logic.user = this.GetCurrentUser();
            BaseList<mail_mail<List<int>,int>> items = logic.GetMailList(query, ref dataview);
            // Only page 1 stores the view, so the cache always belongs to the last query that
            // asked for page 1.
            if (query.page == 1)
            {
                Session["MailLogic"] = dataview;
            }
            // Without AllowGet, MVC throws when a JSON result is returned for a GET request; every
            // JSON action here passes it.
            return Json(items, JsonRequestBehavior.AllowGet);
        }

        public JsonResult group_countapp()
        {
            return group_count();
        }

        /// <summary>
        /// Returns whatever mail_group_count GetBaseMailInfo builds for the current user,
        /// serialized unchanged.
        /// </summary>
        public JsonResult group_count()
        {
            MailLogic logic = new MailLogic();
            logic.user = this.GetCurrentUser();
            mail_group_count view_mail_count = logic.GetBaseMailInfo();
            return Json(view_mail_count, JsonRequestBehavior.AllowGet);
        }


        public JsonResult checkapp()
        {
            return check();
        }

        public JsonResult check()
        {
            // A mailbox check starts only when the user's check flag is zero or below. The
            // response below is the same either way and is sent at once, without waiting for the
            // thread.
            if (MailLogic.GetEMailCehckFlag(GetCurrentUser().UserID) <= 0)
            {
                this.Session.Remove("userControllercontext");
                ParameterizedThreadStart pm = new ParameterizedThreadStart(check1);
                Thread t = new Thread(pm);
                t.Name = "button99";
                // The user is read on the request thread and passed as the thread argument,
                // because check1 receives it only through its object parameter.
                t.Start(GetCurrentUser());
            }

            return Json(new { checkflag = true, editflag = true }, JsonRequestBehavior.AllowGet);


        }

        /// <summary>
        /// Runs on the background thread that check starts. The cast assumes the argument is a
        /// User.
        /// </summary>
        public void check1(object ob)
        {
            // An exception that escapes a thread's start method ends the .NET process, so every
            // failure of the check is caught and discarded here. The caller is never told that the
            // check failed.
            try
            {
                MailLogic logic = new MailLogic();
                logic.user = (User)ob;
                logic.check();
            }
            catch (Exception)
            {
            }
        }


        public JsonResult deleteapp(string data)
        {
            return delete(data);
        }

        /// <summary>
        /// data is a JSON string. FormatJson turns it into a dynamic object, and its fields are
        /// read only inside DeleteMails; changeemailpassword, enablepop, mark, send and save_draft
        /// follow the same pattern.
        /// </summary>
        public JsonResult delete(string data)
        {
            dynamic json_data = JsonParser.FormatJson(data);
            MailLogic logic = new MailLogic();
            logic.user = this.GetCurrentUser();
            return Json(logic.DeleteMails(json_data), JsonRequestBehavior.AllowGet);
        }

        public JsonResult changeemailpasswordapp(string data)
        {
            return changeemailpassword(data);
        }

        /// <summary>
        /// 更改邮箱密码
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public JsonResult changeemailpassword(string data)
        {
            dynamic json_data = JsonParser.FormatJson(data);
            MailLogic logic = new MailLogic();
            logic.user = this.GetCurrentUser();
            return Json(logic.ChangePassword(json_data), JsonRequestBehavior.AllowGet);
        }


        public JsonResult enablepopapp(string data)
        {
            return enablepop(data);
        }

        /// <summary>
        /// pop启用开关
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public JsonResult enablepop(string data)
        {
            dynamic json_data = JsonParser.FormatJson(data);
            MailLogic logic = new MailLogic();
            logic.user = this.GetCurrentUser();
            return Json(logic.EnablePop(json_data), JsonRequestBehavior.AllowGet);
        }

        public JsonResult testmailapp()
        {
            return testmail();
        }

        /// <summary>
        /// Returns fixed flags without calling any logic and without using the request.
        /// </summary>
        public JsonResult testmail()
        {
            return Json(new { checkflag = true, editflag = true }, JsonRequestBehavior.AllowGet);
        }

        public JsonResult markapp(string data)
        {
            return mark(data);
        }

        /// <summary>
        /// 标记邮件
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public JsonResult mark(string data)
        {
            dynamic json_data = JsonParser.FormatJson(data);
            MailLogic logic = new MailLogic();
            logic.user = this.GetCurrentUser();
            return Json(logic.MarkMail(json_data), JsonRequestBehavior.AllowGet);
        }

        public JsonResult viewapp(int id)
        {
            return view(id);
        }

        /// <summary>
        /// 查看邮件
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public JsonResult view(int id)
        {
            this.Session.Remove("userControllercontext");
            MailLogic logic = new MailLogic();
            logic.user = this.GetCurrentUser();
            // The result carries the mail together with its attachment list and a basic_candidate
            // value, as its type arguments show.
            mail_mail<List<mail_attachment>, basic_candidate> itmes = logic.ViewMail(id);
            return Json(itmes, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// ValidateInput(false) turns off ASP.NET request validation, so a posted body that
        /// contains HTML markup reaches send. HttpPost limits the action to POST.
        /// </summary>
        [ValidateInput(false)]
        [HttpPost]
        public JsonResult sendapp(string data)
        {
        	return send(data);
        }

        /// <summary>
        /// 邮件撰写 data {type:"new/forward/replay",id:0}
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        [ValidateInput(false)]
        [HttpPost]
        public JsonResult send(string data)
        {
            dynamic json_data = JsonParser.FormatJson(data);
            MailLogic logic = new MailLogic();
            logic.user = this.GetCurrentUser();
            return Json(logic.SendMail(json_data), JsonRequestBehavior.AllowGet);
        }


        /// <summary>
        /// 获取邮件附件
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public JsonResult get_attachmentsapp(int id)
        {
            return get_attachments(id);
        }

        /// <summary>
        /// 获取邮件附件
        /// </summary>
        /// <param name="id">邮件ID</param>
        /// <returns></returns>
        public JsonResult get_attachments(int id)
        {
            MailLogic logic = new MailLogic();
            logic.user = this.GetCurrentUser();
            // GetMailAttachment takes the mail id as a string, so the integer route value is
            // converted here.
            List<mail_attachment> itmes = logic.GetMailAttachment(id.ToString());
            return Json(itmes, JsonRequestBehavior.AllowGet);
        }

        public FileResult embed_imgapp(string type,string id)
        {
        	return embed_img(type,id);
        }

        /// <summary>
        /// 获取邮件图片
        /// </summary>
        /// <param name="type"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public FileResult embed_img(string type, string id)
        {
            FileLogic logic = new FileLogic();
            logic.user = this.GetCurrentUser();
            PageFileReturn itmes = logic.GetFile(type, id);
            // Because a download name is given, File sends the bytes with a Content-Disposition
            // attachment header using itmes.filedownloadname and itmes.mime.
            return File(itmes.buffer, itmes.mime, itmes.filedownloadname);
        }

        public FileResult downloadapp(int id,int attachment_id)
        {
        	return download(id,attachment_id);
        }

        /// <summary>
        /// 获取附件
        /// </summary>
        /// <param name="id">邮件ID</param>
        /// <param name="attachment_id">附件ID</param>
        /// <returns></returns>
        public FileResult download(int id, int attachment_id)
        {
            FileLogic logic = new FileLogic();
            logic.user = this.GetCurrentUser();
            // The mail id and the attachment id are both passed on to GetAttachmentFile, which
            // looks up the attachment file.
            PageFileReturn itmes = logic.GetAttachmentFile(id, attachment_id);
            return File(itmes.buffer, itmes.mime, itmes.filedownloadname);
        }

        //将候选人添加到人才库
        public JsonResult to_fileapp(int id,string ids)
        {
            return to_file(id, ids);
        }

        public JsonResult to_file(int id, string ids)
        {
            FileLogic logic = new FileLogic();
            logic.user = this.GetCurrentUser();
            // id and the ids string are passed unchanged to AddCandidate, and its BaseEntity
            // result is returned as JSON.
            BaseEntity<string, string> itmes = logic.AddCandidate(id, ids);
            return Json(itmes, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Same request validation and POST rules as sendapp, because draft bodies are posted in
        /// the same shape as sent mail.
        /// </summary>
        [ValidateInput(false)]
        [HttpPost]
        public JsonResult save_draftapp(string data)
        {
            return save_draft(data);
        }

        /// <summary>
        /// 保存草稿
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        [ValidateInput(false)]
        [HttpPost]
        public JsonResult save_draft(string data)
        {
            dynamic json_data = JsonParser.FormatJson(data);
            MailLogic logic = new MailLogic();
            logic.user = this.GetCurrentUser();
            return Json(logic.SaveDraft(json_data), JsonRequestBehavior.AllowGet);
        }
    }
}
