/*
 * Routes file uploads, chunked uploads, previews, downloads, report exports and browser-extension
 * capture requests to FileLogic, and one request to GlobalAI. Most actions parse their JSON string
 * argument with JsonParser.FormatJson, create a new FileLogic, call one logic method and wrap its
 * result as Json, File or plain text. The logic's user comes either from GetCurrentUser or, for
 * the open variants and a few others, from a fixed User with UserID -99 and UserName admin. Many
 * app actions just forward to their web counterparts. preview and download call each other:
 * download with as_attachment 0 goes to preview, and preview goes to download for some id prefixes
 * when the stored file is missing. The controller keeps no fields; the only session value it reads
 * is SearchKeyWord.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using SelsaRio.Entity;
using SelsaRio.Logic;
using SelsaRio.Core;
using System.IO;
using SelsaRio.Entity.Common;
using SelsaRio.Entity.PageModels;

namespace SelsaRio.UI.Controllers.rest
{
    /// <summary>
    /// Gets GetCurrentUser from baseController. Each action creates its own FileLogic, so no logic
    /// state carries from one request to the next.
    /// </summary>
    public class fileController : baseController
    {
        /// <summary>
        /// 上传文件
        /// </summary>
        public JsonResult uploadapp(string data)
        {
            // Forwards the data unchanged, so the app route and the web route share one code path
            // and one result shape.
            return upload(data);
        }
        /// <summary>
        /// 上传文件
        /// </summary>
        public JsonResult upload(string data)
        {
            // Parses the JSON text into a dynamic object that goes unchanged to InsertFile;
            // members are resolved only at runtime inside the logic.
            dynamic para = JsonParser.FormatJson(data);
            // If the request holds no files, this empty object is what gets serialized, so the
            // client gets an empty JSON object rather than an error.
            object result = new object();

            // Request.Files holds the multipart file parts; the logic runs only when at least one
            // part is present.
            if (Request.Files.Count > 0)
            {
                FileLogic logic = new FileLogic() { user = GetCurrentUser() };
                // Passes the whole collection, so several files sent in one request reach
                // InsertFile together.
                result = logic.InsertFile(Request.Files, para);
            }
            // AllowGet lets the same action answer GET requests as well as POST with a JSON body.
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// 上传文件(Open)
        /// </summary>
        public JsonResult uploadopen(string data)
        {
            // Uses a fixed User (UserID -99, UserName admin) instead of GetCurrentUser, so the
            // action does not need a signed-in user.
            User user = new User() { UserID = -99, UserName = "admin" };
            dynamic para = JsonParser.FormatJson(data);
            object result = new object();

            if (Request.Files.Count > 0)
            {
                FileLogic logic = new FileLogic() { user = user };
                // Same steps as upload, but with the fixed user and InsertFileOpen.
                result = logic.InsertFileOpen(Request.Files, para);
            }
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// 上传文件(邮件Open)
        /// </summary>
        public JsonResult uploademailopen(string data)
        {
            User user = new User() { UserID = -99, UserName = "admin" };
            dynamic para = JsonParser.FormatJson(data);
            object result = new object();

            if (Request.Files.Count > 0)
            {
                FileLogic logic = new FileLogic() { user = user };
                // Same steps as uploadopen, but with InsertFileEmailOpen.
                result = logic.InsertFileEmailOpen(Request.Files, para);
            }
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// 上传文件
        /// </summary>
        public JsonResult uploadProcess(string id,string guid,string name,string type,string size,string chunks,string chunk,string externalType, string externalId)
        {
            // All chunk details arrive as strings and are passed through unchanged; any parsing or
            // checking happens inside fileProcess, together with the posted files.
            FileLogic logic = new FileLogic() { user = GetCurrentUser() };
            dynamic result = logic.fileProcess(Request.Files, id, guid, name, type, size, chunks, chunk, externalType, externalId);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 合并上传 文件
        /// </summary>
        public JsonResult MergeFiles(string guid, string filename, string externalId, string externalType, string size,
            string folder)
        {
            FileLogic logic = new FileLogic() { user = GetCurrentUser() };
            // Hands the guid, file name, size and target folder straight to MergeFilesProcess; the
            // controller does no checks of its own.
            dynamic result = logic.MergeFilesProcess(guid, filename, externalId, externalType, size,
             folder);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 语音来电时主叫号码、被叫号码
        /// </summary>
        /// <returns></returns>
        public string netcallinfo()
        {
            // QueryString returns null for a missing key, so both calleePhone and callerPhone must
            // be present, or the ToString calls below throw.
            var calleePhone = Request.QueryString["calleePhone"];
            var callerPhone = Request.QueryString["callerPhone"];
            User user = new User() { UserID = -99, UserName = "admin" };
            FileLogic logic = new FileLogic() { user = user };
            logic.NetCallInfo(calleePhone.ToString(), callerPhone.ToString());
            // Returns the literal text success once NetCallInfo returns; the text does not depend
            // on anything NetCallInfo produced.
            return "success";
        }

        /// <summary>
        ///获得开发中的公众号中的动态数据
        /// </summary>
        public JsonResult getwxhtmlpageotherparams(string data)
        {
            User user = new User() { UserID = -99, UserName = "admin" };
            dynamic para = JsonParser.FormatJson(data);
            FileLogic logic = new FileLogic() { user = user };
            // The dynamic result is serialized as it is, whatever shape GetWXHtmlPageOtherParams
            // gives it.
            dynamic result = logic.GetWXHtmlPageOtherParams(para);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        ///获得开发中的公众号中的动态数据1
        /// </summary>
        public JsonResult getwxhtmlpageotherparams1(string data)
        {
            User user = new User() { UserID = -99, UserName = "admin" };
            dynamic para = JsonParser.FormatJson(data);
            FileLogic logic = new FileLogic() { user = user };
            dynamic result = logic.GetWXHtmlPageOtherParams1(para);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        ///获得开发中的公众号中的动态数据1
        /// </summary>
        public JsonResult getwxhtmlpageotherparams1test()
        {
            User user = new User() { UserID = -99, UserName = "admin" };
            // Passes an empty object instead of parsed JSON, so GetWXHtmlPageOtherParams1 runs
            // without reading anything from the request.
            object para = new object();
            FileLogic logic = new FileLogic() { user = user };
            object result = logic.GetWXHtmlPageOtherParams1(para);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// 文件预览
        /// </summary>
        public object previewapp(string id, string keywords, int? full_screen)
        {
            // Forwards all three arguments unchanged to preview.
            return preview(id, keywords, full_screen);
            
        }
        /// <summary>
        /// 文件预览
        /// </summary>
        public object previewpp(string id)
        {
            FileLogic logic = new FileLogic() { user = GetCurrentUser() };
            CommonFile file = logic.GetFileByID(id);
            // A path that is empty or only whitespace gives a fixed text message; otherwise the
            // path text itself is returned, not the file contents.
            if (file.path.Trim() == "")
            {
                return "录音正在下载，1分钟后再点一次就可以听到";
            }
            else
            {
                return file.path;
            }
        }
        /// <summary>
        /// 文件预览
        /// </summary>
        public object preview(string id, string keywords, int? full_screen)
        {
            //文件整屏显示
            FileLogic logic = new FileLogic() { user = GetCurrentUser() };
            // The record is loaded before any branch, because every path below reads file.path or
            // file.type.
            CommonFile file = logic.GetFileByID(id);
            // The full-screen view needs full_screen equal to 1 and an id that starts with RC and
            // is longer than two characters. For example, id RC123 with full_screen=1 returns the
            // frameset HTML, while RC123 without full_screen falls through to streaming the file.
            if (full_screen.HasValue && full_screen.Value == 1 && id.ToString().Length>2 && id.ToString().Substring(0,2)=="RC")
            {
                // FileInfo is used only to take the file name from the stored path; reading Name
                // does not need the file to exist.
                FileInfo fi = new FileInfo(file.path);
                // The frameset shows the file in the left 70% column and the note page, with the
                // id after the hash, in the right 30%. The <file_path> placeholder is filled in
                // below.
                string html = @"<html>
                    <head><title>候选人</title></head>
                    <frameset cols='70%,30%'>
                      <frame src='/file/<file_path>' />
                      <frame src='/Candidate/AddNote#andidate_id=" + id + @"' />
                    </frameset>
                </html>";
                // Both branches put in the same file name, so xls and xlsx records give the same
                // HTML as any other type.
                if (file.type == "xls" || file.type== "xlsx")
                {
                    html = html.Replace("<file_path>", fi.Name);
                }else
                {
                    html = html.Replace("<file_path>", fi.Name);
                }

                // A string returned from an object action is written as the response body, so the
                // browser renders the frameset.
                return html;
            }
            //是否音频文件,视频文件
            if (id.IndexOf("LS") == 0 || id.IndexOf("PJ") == 0 || id.IndexOf("NJ") == 0 || id.IndexOf("CU") == 0 || id.IndexOf("HT") == 0)
            {
                if (file.path == "" || !System.IO.File.Exists(file.path))
                {
                   return download(id, null);
                }
            }

            // For PH ids, the Accept-Ranges bytes header tells the client it may ask for byte
            // ranges, which media players use to seek.
            if (id.IndexOf("PH") == 0)
            {
                Response.AppendHeader("Accept-Ranges", "bytes");
            }

            // Streams the file from its stored path with its stored mime type; no download name is
            // given, so the browser shows it inline when it can.
            return File(file.path, file.mime);
        }
        /// <summary>
        /// 文件预览(Open)
        /// </summary>
        public object previewopen(string id, string keywords, int? full_screen)
        {
            User user = new User() { UserID = -99, UserName = "admin" };
            //文件整屏显示
            FileLogic logic = new FileLogic() { user = user };
            // Same flow as preview, but the record comes from GetFileByIDOpen with the fixed user.
            CommonFile file = logic.GetFileByIDOpen(id);
            if (full_screen.HasValue && full_screen.Value == 1 && id.ToString().Length > 2 && id.ToString().Substring(0, 2) == "RC")
            {
                FileInfo fi = new FileInfo(file.path);
                string html = @"<html>
                    <head><title>候选人</title></head>
                    <frameset cols='70%,30%'>
                      <frame src='/file/<file_path>' />
                      <frame src='/Candidate/AddNote#andidate_id=" + id + @"' />
                    </frameset>
                </html>";
                if (file.type == "xls" || file.type == "xlsx")
                {
                    html = html.Replace("<file_path>", fi.Name);
                }
                else
                {
                    html = html.Replace("<file_path>", fi.Name);
                }

                return html;
            }
            //是否音频文件
            if (id.IndexOf("LS") == 0 || id.IndexOf("PJ") == 0 || id.IndexOf("NJ") == 0 || id.IndexOf("CU") == 0)
            {
                if (file.path == "" || !System.IO.File.Exists(file.path))
                {
                    return downloadopen(id, null);
                }
            }

            // Unlike preview, this path adds no Accept-Ranges header for PH ids.
            return File(file.path, file.mime);
        }
        /// <summary>
        /// 项目微信中展示文件
        /// </summary>
        public object previewprojectwx(string id, string keywords, int? full_screen)
        {
            FileLogic logic = new FileLogic() { user = GetCurrentUser() };
            CommonFile file = logic.GetProjectWXFileByID(id);

            // Streams whatever path and mime GetProjectWXFileByID returns, with no branching on
            // the id.
            return File(file.path, file.mime);
        }

        /// <summary>
        /// 个人微信二维码
        /// </summary>
        public object previewuserwx(string username)
        {
            FileLogic logic = new FileLogic() { user = GetCurrentUser() };
            // Looks the file up by user name instead of by id.
            CommonFile file = logic.GetUserWXFileByID(username);

            return File(file.path, file.mime);
        }

        /// <summary>
        /// 项目微信中展示文件 By App
        /// </summary>
        public object previewprojectwxforapp(string id, string keywords, int? full_screen)
        {
            FileLogic logic = new FileLogic() { user = GetCurrentUser() };
            CommonFile file = logic.GetProjectWXFileByID(id);
            // Returns only the file's id inside a success envelope, not its contents; success is
            // always true here.
            return Json(new { success = true, data = file.id, msg = "" }, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// 查看 自己的微信号的信息
        /// </summary>
        public JsonResult previewselfwx()
        {
            FileLogic logic = new FileLogic() { user = GetCurrentUser() };
            dynamic result = logic.GetSelfWX();
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// 查看 微信连接的信息
        /// </summary>
        public JsonResult previewconnectwx(int id)
        {
            FileLogic logic = new FileLogic() { user = GetCurrentUser() };
            // The int id comes from model binding, so a value that cannot be parsed as a number
            // fails binding before this code runs.
            dynamic result = logic.GetConnectWX(id);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 查看 微信候选人地址的信息
        /// </summary>
        public JsonResult previewresumewx(int id)
        {
            FileLogic logic = new FileLogic() { user = GetCurrentUser() };
            dynamic result = logic.GetResumeWX(id);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 查看 微信候选人地址二维码
        /// </summary>
        public object previewresumeqr(int id)
        {
            FileLogic logic = new FileLogic() { user = GetCurrentUser() };
            CommonFile file = logic.GetQRInfo(id);
            // GetQRInfo supplies a CommonFile whose path and mime are streamed directly.
            return File(file.path, file.mime);
        }
        /// <summary>
        /// 查看 微信连接二维码
        /// </summary>
        public object previewconnectqr(int id)
        {
            FileLogic logic = new FileLogic() { user = GetCurrentUser() };
            CommonFile file = logic.GetConnectQRInfo(id);
            // Same as previewresumeqr, but the file comes from GetConnectQRInfo.
            return File(file.path, file.mime);
        }

        /// <summary>
        /// 给自已发微信消息
        /// </summary>
        public JsonResult sendmsgselfwx()
        {
            FileLogic logic = new FileLogic() { user = GetCurrentUser() };
            // Takes no input; the logic works only from the current user.
            dynamic result = logic.SendMSGSelfWX();
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// 取消项目微信发布
        /// </summary>
        public JsonResult cancelwxproject(int pid)
        {
            FileLogic logic = new FileLogic() { user = GetCurrentUser() };
            // Passes the project id as it is; the outcome is whatever CancelWXProject returns.
            dynamic result = logic.CancelWXProject(pid);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 删除文件
        /// </summary>
        public JsonResult delapp(string data)
        {
            return del(data);
        }
        /// <summary>
        /// 删除文件
        /// </summary>
        public JsonResult del(string data)
        {
            FileLogic logic = new FileLogic() { user = GetCurrentUser() };
            dynamic para = JsonParser.FormatJson(data);
            // Only the first entry of uuidnames is used, and any others are ignored. An empty or
            // missing array fails at runtime, because the member is resolved dynamically.
            dynamic result = logic.DeleteFile(para.uuidnames[0]);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 设置 候选人或职位 的内容更新标记
        /// </summary>
        public JsonResult setcontentflagapp(string data)
        {
            return setcontentflag(data);
        }
        /// <summary>
        /// 设置 候选人或职位 的内容更新标记
        /// </summary>
        public JsonResult setcontentflag(string data)
        {
            FileLogic logic = new FileLogic() { user = GetCurrentUser() };
            dynamic para = JsonParser.FormatJson(data);
            // As in del, only the first uuidnames entry is passed on.
            dynamic result = logic.SetContentFlagFile(para.uuidnames[0]);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 获得简历文件列表
        /// </summary>
        public JsonResult Listapp(int id, string type)
        {
            return List(id, type);
        }
        /// <summary>
        /// 获得简历文件列表
        /// </summary>
        public JsonResult List(int id, string type)
        {
            FileLogic logic = new FileLogic() { user = GetCurrentUser() };
            // type is passed with id so GetFileList can choose which owner's files to list.
            dynamic result = logic.GetFileList(id, type);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        public object downloadapp(string id, int? as_attachment)
        {
            return download(id, as_attachment);
        }
        /// <summary>
        /// 下载文件
        /// </summary>
        public object download(string id, int? as_attachment)
        {
            //是否直接预览文件
            if (as_attachment != null && as_attachment == 0)
            {
                return preview(id, "", 0);
            }

            FileLogic logic = new FileLogic() { user = GetCurrentUser() };
            string name = "";
            string mime = "";
            // The rights check runs before the bytes are read; if it fails, the action returns
            // null, which MVC sends as an empty response.
            bool have_right=logic.GetOriginFileByIDHaveRight(id);
            if(!have_right)
            {
                return null;
            }
            // name and mime are filled through the out parameters of GetOriginFileByID.
            byte[] content = logic.GetOriginFileByID(id, out name, out mime);
            if (content == null)
            {
                return null;
            }

            return File(content, name, mime);
        }

        /// <summary>
        /// 下载文件(Open)
        /// </summary>
        public string downloadfilenameopen(string id)
        {
            User user = new User() { UserID = -99, UserName = "admin" };
            FileLogic logic = new FileLogic() { user = user };
            // Returns only the original file name as plain text.
            string filename = logic.GetOriginFileNameByIDOpen(id);
            return filename;
        }

        /// <summary>
        /// 下载文件(Open)
        /// </summary>
        public object downloadopen(string id, int? as_attachment)
        {
            User user = new User() { UserID = -99, UserName = "admin" };
            FileLogic logic = new FileLogic() { user = user };
            string name = "";
            string mime = "";
            // Reads the bytes as the fixed user; null content gives an empty response, as in
            // download.
            byte[] content = logic.GetOriginFileByIDOpen(id, out name, out mime);
            if (content == null)
            {
                return null;
            }

            return File(content, name, mime);
        }


        /// <summary>
        /// 下载广告文件
        /// </summary>
        public object downloadAD(string id, int? as_attachment)
        {
            //是否直接预览文件
            if (as_attachment != null && as_attachment == 0)
            {
                // Follows the same steps as download: the inline shortcut, then the rights check,
                // then the bytes.
                return preview(id, "", 0);
            }

            FileLogic logic = new FileLogic() { user = GetCurrentUser() };
            string name = "";
            string mime = "";
            bool have_right=logic.GetOriginFileByIDHaveRight(id);
            if(!have_right)
            {
                return null;
            }
            byte[] content = logic.GetOriginFileByID(id, out name, out mime);
            if (content == null)
            {
                return null;
            }

            return File(content, name, mime);
        }


        /// <summary>
        /// 导出 项目推荐报告
        /// </summary>
        public FileResult exportRecommendationapp(string data)
        {
            return exportRecommendation(data);
        }

        /// <summary>
        /// 导出 项目推荐报告
        /// </summary>
        public FileResult exportRecommendation(string data)
        {
            FileLogic logic = new FileLogic() { user = GetCurrentUser() };

            dynamic para = JsonParser.FormatJson(data);
            dynamic result = logic.exportRecommendation(para);
            // result must expose buffer, mime and filedownloadname. These are bound at runtime, so
            // a missing member throws while the response is being built.
            return File(result.buffer, result.mime, result.filedownloadname);
        }

        /// <summary>
        /// 导出 项目推荐报告 AI
        /// </summary>
        public JsonResult exportRecommendationaipre(string data)
        {
            GlobalAI logic = new GlobalAI() { user = GetCurrentUser() };

            dynamic para = JsonParser.FormatJson(data);
            // Uses GlobalAI and returns JSON; it is a separate step from exportRecommendationai,
            // which returns the finished file.
            dynamic result = logic.AIServiceKIMIForReportPre(para);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// 导出 项目推荐报告 AI
        /// </summary>
        public FileResult exportRecommendationai(string data)
        {
            FileLogic logic = new FileLogic() { user = GetCurrentUser() };

            dynamic para = JsonParser.FormatJson(data);
            dynamic result = logic.exportRecommendationAI(para);
            // Same response shape as exportRecommendation, built from exportRecommendationAI.
            return File(result.buffer, result.mime, result.filedownloadname);
        }

        /// <summary>
        /// 绑定候选人简历文档
        /// </summary>
        public JsonResult bind_candidateapp(string data)
        {
            return bind_candidate(data);
        }
        /// <summary>
        /// 绑定候选人简历文档
        /// </summary>
        public JsonResult bind_candidate(string data)
        {
            FileLogic logic = new FileLogic() { user = GetCurrentUser() };
            dynamic para = JsonParser.FormatJson(data);
            // The parsed payload goes whole to bind_candidate, and its result is returned as it
            // is.
            dynamic result = logic.bind_candidate(para);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 绑定候选人简历文档 from Crx
        /// </summary>
        public JsonResult bind_candidatecrx(string data)
        {
            FileLogic logic = new FileLogic() { user = GetCurrentUser() };
            dynamic para = JsonParser.FormatJson(data);
            // Same call as bind_candidate; only the action name differs.
            dynamic result = logic.bind_candidate(para);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 绑定候选人简历文档 from Crx 2
        /// </summary>
        public JsonResult bind_candidatecrx2(string data)
        {
            FileLogic logic = new FileLogic() { user = GetCurrentUser() };
            dynamic para = JsonParser.FormatJson(data);
            // Same call as bind_candidate; only the action name differs.
            dynamic result = logic.bind_candidate(para);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 文件预览
        /// </summary>
        public JsonResult tempapp(string filename)
        {
            return temp(filename);
        }
        /// <summary>
        /// 文件预览
        /// </summary>
        public JsonResult temp(string filename)
        {
            FileLogic logic = new FileLogic() { user = GetCurrentUser() };

            // The list of GusseCandidate items from GetGuessCandidate is serialized as a JSON
            // array.
            List<GusseCandidate> result = logic.GetGuessCandidate(filename);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 文件预览
        /// </summary>
        public JsonResult temp2(string filename)
        {
            FileLogic logic = new FileLogic() { user = GetCurrentUser() };

            // Same as temp, but uses GetGuessCandidate2.
            List<GusseCandidate> result = logic.GetGuessCandidate2(filename);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 上传媒体文件 from Chrome扩展
        /// </summary>
        [HttpPost]
        [ValidateInput(false)]
        public JsonResult htmlfile(string data)
        {
            // ValidateInput(false) above lets data carry raw HTML without ASP.NET request
            // validation rejecting it. id is passed by ref, so AddCandidate may set it, but this
            // action does not read it afterwards.
            string id = "";
            dynamic para = JsonParser.FormatJson(data);
            FileLogic logic = new FileLogic() { user = GetCurrentUser() };
            dynamic result = logic.AddCandidate(para, ref id, 0);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 上传媒体文件 from Chrome扩展(Open)
        /// </summary>
        [HttpPost]
        [ValidateInput(false)]
        public JsonResult htmlfileopen(string data)
        {
            User user = new User() { UserID = -99, UserName = "admin" };
            string id = "";
            dynamic para = JsonParser.FormatJson(data);
            FileLogic logic = new FileLogic() { user = user };
            // Same as htmlfile, but with the fixed user and AddCandidateOpen.
            dynamic result = logic.AddCandidateOpen(para, ref id);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 文件预览
        /// </summary>
        public JsonResult tempopen(string filename)
        {
            User user = new User() { UserID = -99, UserName = "admin" };
            FileLogic logic = new FileLogic() { user = user };

            // Same lookup as temp, but through GetGuessCandidateOpen with the fixed user.
            List<GusseCandidate> result = logic.GetGuessCandidateOpen(filename);
            return Json(result, JsonRequestBehavior.AllowGet);
        }


        /// <summary>
        /// 上传媒体文件 from Chrome扩展 (自动)
        /// </summary>
        [ValidateInput(false)]
        [HttpPost]
        public JsonResult htmlfileauto(string data)
        {
            dynamic para = JsonParser.FormatJson(data);
            FileLogic logic = new FileLogic() { user = GetCurrentUser() };
            // Only the parsed payload is passed; unlike the later variants, no session keyword is
            // added.
            dynamic result = logic.HtmlFileAuto(para);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 上传媒体文件 from Chrome扩展,不再从文件中抽取简历,直接使用传入的简历内容(自动)
        /// </summary>
        [ValidateInput(false)]
        [HttpPost]
        public JsonResult htmlfileauto2(string data)
        {
            // mediaId stays an empty string and is passed by value, so HtmlFileAuto2 always gets
            // an empty string here.
            string mediaId = "";
            dynamic para = JsonParser.FormatJson(data);
            FileLogic logic = new FileLogic() { user = GetCurrentUser() };
            dynamic result = logic.HtmlFileAuto2(para, mediaId);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 上传媒体文件 from Chrome扩展,不再从文件中抽取简历,直接使用传入的简历内容(自动)
        /// </summary>
        [ValidateInput(false)]
        [HttpPost]
        public JsonResult crxuploadopen(string data)
        {
            User user = new User() { UserID = -99, UserName = "admin" };
            string mediaId = "";
            dynamic para = JsonParser.FormatJson(data);
            FileLogic logic = new FileLogic() { user = user };
            // Same shape as htmlfileauto2, but with the fixed user and CrxUploadOpen.
            dynamic result = logic.CrxUploadOpen(para, mediaId);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 上传媒体文件 from Chrome扩展,不再从文件中抽取简历,直接使用传入的简历内容(自动)
        /// </summary>
        [HttpPost]
        [ValidateInput(false)]
        public JsonResult htmlfileauto2bee(string data)
        {
            string searchKeyWord = "";
            // The session keyword is optional; if it is missing, an empty string is passed on, so
            // the logic always gets a non-null string.
            if (Session["SearchKeyWord"] != null)
            {
                searchKeyWord = Session["SearchKeyWord"].ToString();
            }

            dynamic para = JsonParser.FormatJson(data);
            FileLogic logic = new FileLogic() { user = GetCurrentUser() };
            dynamic result = logic.HtmlFileAuto2Bee(para, searchKeyWord);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 采集 from Chrome扩展,直接使用 当前窗口中人选信息(自动)
        /// </summary>
        [ValidateInput(false)]
        [HttpPost]
        public JsonResult htmlfileauto3(string data)
        {
            string searchKeyWord = "";
            // Same optional session keyword as htmlfileauto2bee, defaulting to an empty string.
            if (Session["SearchKeyWord"] != null)
            {
                searchKeyWord = Session["SearchKeyWord"].ToString();
            }

            dynamic para = JsonParser.FormatJson(data);
            FileLogic logic = new FileLogic() { user = GetCurrentUser() };
            dynamic result = logic.HtmlFileAuto3(para, searchKeyWord);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// 绑定候选人简历文档 from Crx
        /// </summary>
        [ValidateInput(false)]
        [HttpPost]
        public JsonResult bind_candidatecrxnew(string data)
        {
            FileLogic logic = new FileLogic() { user = GetCurrentUser() };
            dynamic para = JsonParser.FormatJson(data);
            // Uses bind_candidatenew instead of bind_candidate; the rest matches
            // bind_candidatecrx.
            dynamic result = logic.bind_candidatenew(para);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// 上传媒体文件 from Chrome扩展,searchKeyWord (自动)
        /// </summary>
        [ValidateInput(false)]
        [HttpPost]
        public JsonResult htmlfileauto4(string data)
        {
            string searchKeyWord = "";
            // Same optional session keyword handling, then HtmlFileAuto4.
            if (Session["SearchKeyWord"] != null)
            {
                searchKeyWord = Session["SearchKeyWord"].ToString();
            }

            dynamic para = JsonParser.FormatJson(data);
            FileLogic logic = new FileLogic() { user = GetCurrentUser() };
            dynamic result = logic.HtmlFileAuto4(para, searchKeyWord);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 上传媒体文件 from Chrome扩展 (自动)
        /// </summary>
        [ValidateInput(false)]
        [HttpPost]
        public JsonResult assignauto(string data)
        {
            User user = new User() { UserID = -99, UserName = "admin" };
            dynamic para = JsonParser.FormatJson(data);
            FileLogic logic = new FileLogic() { user = user };
            // Runs AssignAuto as the fixed user, whoever sent the request.
            dynamic result = logic.AssignAuto(para);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 上传媒体文件 from Chrome扩展,只抽取简历内容返回 (自动)
        /// </summary>
        [ValidateInput(false)]
        [HttpPost]
        public JsonResult htmlfilefortj(string data)
        {
            User user = new User() { UserID = -99, UserName = "admin" };
            string id = "";
            dynamic para = JsonParser.FormatJson(data);
            FileLogic logic = new FileLogic() { user = user };
            dynamic result = logic.AddCandidate(para, ref id, 0);
            // result.data is turned into text, and the part after the last equals sign is kept.
            // For example, x=AB12 gives start 1 and Substring(2, 4), so AB12 is kept. Text with no
            // equals sign, or one only at index 0, is kept whole.
            string mediaId =result.data.ToString();
            //再查一下候选人姓名
            int start = mediaId.LastIndexOf("=");
            if (start > 0)
            {
                mediaId = mediaId.Substring(start+1, mediaId.Length-start-1);
            }
            // The return value of GetGuessCandidate is discarded, so the response is still the
            // AddCandidate result.
            logic.GetGuessCandidate(mediaId);

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 替换
        /// </summary>
        public JsonResult replaceapp(string data)
        {
            // Forwards unchanged to replace.
            return replace(data);
        }
        /// <summary>
        /// 替换
        /// </summary>
        public JsonResult replace(string data)
        {
            dynamic para = JsonParser.FormatJson(data);
            FileLogic logic = new FileLogic() { user = GetCurrentUser() };
            // The whole parsed payload goes to replace; the controller adds nothing but the
            // current user.
            dynamic result = logic.replace(para);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
    }
}
