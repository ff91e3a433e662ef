/*
 * Exposes per-user phone, system, folder and candidate data as JSON endpoints, all returned with
 * GET allowed. Most actions build a logic object with the current user assigned, call one method
 * on it, and serialize the result straight back. Candidate actions first turn the raw `data`
 * string into a dynamic object with JsonParser.FormatJson and pass that on. The folder list is
 * cached in the session, so it is queried at most once per session unless the stored result is
 * null.
 */
using System.Web;
using System.Web.Mvc;
using SelsaRio.UI.Model;
using SelsaRio.Entity;
using SelsaRio.Logic;
using Newtonsoft.Json;
using SelsaRio.Core;


namespace SelsaRio.UI.Controllers.rest
{
    public partial class dataController : baseController
    {
        #region Phone
        public JsonResult getmoneyinternational()
        {
            // The user is set through the initializer, so it is in place before the logic method
            // runs.
            var m_Logic = new PhoneLogic { user = GetCurrentUser() };
            return Json(m_Logic.GetMoneyInternational(), JsonRequestBehavior.AllowGet);
        }
        public JsonResult getphonemoney()
        {
            var m_Logic = new PhoneLogic { user = GetCurrentUser() };
            return Json(m_Logic.GetPhoneMoney(), JsonRequestBehavior.AllowGet);
        }
        #endregion

        #region system
        public JsonResult getguid()
        {
            var m_Logic = new BasicLogic { user = GetCurrentUser() };
            return Json(m_Logic.GetGUID(), JsonRequestBehavior.AllowGet);
        }
        public JsonResult getphoneinfo()
        {
            var m_Logic = new PhoneLogic { user = GetCurrentUser() };
            return Json(m_Logic.GetPhoneInfo(), JsonRequestBehavior.AllowGet);
        }
        #endregion

        #region Folder
        public JsonResult documentFolderListapp()
        {
            // Delegating here means both routes share the same session cache below.
            return this.documentFolderList();
        }

        public JsonResult documentFolderList()
        {
            // Once set, this session entry is returned as is; nothing in these actions refreshes
            // it, so folder changes show only after the session entry is cleared.
            if (Session["Globalcustom_list_folder"] != null)
            {
                return Json(Session["Globalcustom_list_folder"], JsonRequestBehavior.AllowGet);
            }
            else
            {
                var m_Logic = new FolderLogic { user = GetCurrentUser() };
                // The string argument matches the suffix of the session key used to cache this
                // result.
                dynamic result = m_Logic.GetFolderListByUserId(GetCurrentUser().UserID, "custom_list_folder");
                // If the query returns null, null is stored, so the check above fails again and
                // the next request queries again.
                Session["Globalcustom_list_folder"] = result;
                return Json(result, JsonRequestBehavior.AllowGet);
            }
        }
        #endregion

        #region Candidate
        public JsonResult addattentioned(string data)
        {
            var m_Logic = new CandidateLogic { user = GetCurrentUser() };
            // The shape of `data` is not checked here; whatever FormatJson produces goes straight
            // to CandidateLogic.
            dynamic jsonObj = JsonParser.FormatJson(data);
            return Json(m_Logic.AddAttentioned(jsonObj), JsonRequestBehavior.AllowGet);
        }

        public JsonResult bindphoneport(string data)
        {
            var m_Logic = new CandidateLogic { user = GetCurrentUser() };
            dynamic jsonObj = JsonParser.FormatJson(data);
            return Json(m_Logic.BindPhonePort(jsonObj), JsonRequestBehavior.AllowGet);
        }

        public JsonResult setlockip(string data)
        {
            var m_Logic = new CandidateLogic { user = GetCurrentUser() };
            dynamic jsonObj = JsonParser.FormatJson(data);
            return Json(m_Logic.SetLockIP(jsonObj), JsonRequestBehavior.AllowGet);
        }

        public JsonResult addattentionedbyself(string data)
        {
            var m_Logic = new CandidateLogic { user = GetCurrentUser() };
            dynamic jsonObj = JsonParser.FormatJson(data);
            return Json(m_Logic.AddAttentionedBySelf(jsonObj), JsonRequestBehavior.AllowGet);
        }

        public JsonResult delattentioned(string data)
        {
            var m_Logic = new CandidateLogic { user = GetCurrentUser() };
            dynamic jsonObj = JsonParser.FormatJson(data);
            return Json(m_Logic.DelAttentioned(jsonObj), JsonRequestBehavior.AllowGet);
        }

        public JsonResult delattentionedbyself(string data)
        {
            var m_Logic = new CandidateLogic { user = GetCurrentUser() };
            dynamic jsonObj = JsonParser.FormatJson(data);
            return Json(m_Logic.DelAttentionedBySelf(jsonObj), JsonRequestBehavior.AllowGet);
        }
        #endregion
    }
}
