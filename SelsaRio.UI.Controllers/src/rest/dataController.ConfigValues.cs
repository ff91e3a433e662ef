/*
 * Serves JSON endpoints for the front end. Panel and option requests go to a DataPanel or
 * BasicLogic instance bound to the current user, while configuration values come from hardcoded
 * literals. Several actions (the "app" and "forbm" variants, and Linksapp) only call another
 * action and return its result unchanged. Every JSON response is written with AllowGet, and the
 * actions marked OutputCache keep their output for 3600 seconds.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using SelsaRio.Entity;
using SelsaRio.Logic;
using System.Data.SqlClient;
using log4net;
using SelsaRio.Core;
using SelsaRio.UI.Model;
using Newtonsoft.Json;

namespace SelsaRio.UI.Controllers.rest {
    public partial class dataController : baseController {

        /// <summary>
        /// Parses the raw data string into a dynamic object with JsonParser.FormatJson and hands
        /// it, together with the current user, to DataPanel.SPResult.
        /// </summary>
        public JsonResult spresult(string data) {
            DataPanel l = new DataPanel() { user = this.GetCurrentUser() };
            dynamic json = SelsaRio.Core.JsonParser.FormatJson(data); ;
            var obj = l.SPResult(json);
            return Json(obj, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 初始化 基础业务
        /// </summary>
        public JsonResult initdatapanel(string tablename, int id) {
            // The table name and record id go straight to DataPanel.InitDataPanel, and its result
            // is serialized as is.
            DataPanel l = new DataPanel() { user = this.GetCurrentUser() };
            dynamic json = l.InitDataPanel(tablename, id);
            return Json(json, JsonRequestBehavior.AllowGet);
        }

        public ActionResult Index() {
            return View();
        }

        /// <summary>
        /// Returns exactly what Links produces.
        /// </summary>
        public JsonResult Linksapp() {
            return Links();
        }

        public JsonResult Links() {
            var list = new List<Object>();
            // The link list is fixed: always one entry with a title and a url.
            list.Add(new { title = "Selsario", url = "http://www.selsario.example" });
            return Json(list, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Shares configvalue's output but is cached under its own action.
        /// </summary>
        [OutputCache(Duration = 3600)]
        public JsonResult configvalueapp(string keys) {
            return configvalue(keys);
        }

        [OutputCache(Duration = 3600)]
        public JsonResult configvalue(string keys) {
            // Each recognised key yields a one-element list whose item has an empty domain_id, a
            // numeric id, the key as name, and a value that is itself a string. An unknown or null
            // key falls to default and returns an empty list. For example, keys "hide_contactinfo"
            // gives [{domain_id:"", id:31, value:"0", name:"hide_contactinfo"}].
            var resuleList = new List<Object>();

            switch (keys) {
                case "candidate_require_fields":
                    // The value is JSON text of boolean flags sent as a string, so clients must
                    // parse it a second time.
                    resuleList.Add(new { domain_id = "", id = 36, value = "{\n    \"englishName\": false,\n    \"chineseName\": false,\n    \"englishName_or_chineseName\": true,\n    \"gender\": false,\n    \"dateOfBirth\": true,\n    \"city\": true,\n    \"mobile\": false,\n    \"email\": false,\n    \"mobile_or_email\": true,\n    \"company\": true,\n    \"title\": true,\n    \"function\": true,\n    \"industry\": true,\n    \"annualSalary\": false\n}", name = "candidate_require_fields" });
                    break;
                case "candidate_field_names":
                    resuleList.Add(new { domain_id = "", id = 44, value = @"{""ext6"": """", ""ext5"": """", ""ext4"": """", ""ext2"": """", ""ext1"": """", ""ext3"": """"}", name = "candidate_field_names" });
                    break;
                case "coldcall_field_names":
                    resuleList.Add(new { domain_id = "", id = 47, value = @"{""ext6"": """", ""ext5"": """", ""ext4"": """", ""ext2"": """", ""ext1"": """", ""ext3"": """"}", name = "coldcall_field_names" });
                    break;

                case "company_field_names":
                    resuleList.Add(new { domain_id = "", id = 43, value = @"{""name"":""公司名称"",""name1"":""公司别名1"",""name2"":""公司别名2"",""ext1"":""电话"",""ext2"":""地址"",""ext3"":""网址"",""ext4"":"""",""ext5"":"""",""ext6"":""""}", name = "company_field_names" });
                    break;

                case "joborder_field_names":
                    // Unlike the other keys, this value is a JSON array whose single element
                    // carries its own value field as a further JSON-encoded string, so the text is
                    // nested two levels deep.
                    resuleList.Add(new { domain_id = "", id = 45, value = "[{\"type\": \"\", \"id\": 45, \"value\": \"{\\\"ext6\\\": \\\"\\\", \\\"ext5\\\": \\\"\\\", \\\"ext4\\\": \\\"\\\", \\\"ext2\\\": \\\"\\\", \\\"ext1\\\": \\\"\\\", \\\"ext3\\\": \\\"\\\"}\", \"name\": \"joborder_field_names\"}]", name = "joborder_field_names" });
                    break;

                case "hide_contactinfo":
                    resuleList.Add(new { domain_id = "", id = 31, value = "0", name = "hide_contactinfo" });
                    break;
                case "client_need_verify":
                    resuleList.Add(new { domain_id = "", id = 29, value = "0", name = "client_need_verify" });
                    break;
                default:
                    break;
            }

            return Json(resuleList, JsonRequestBehavior.AllowGet);
        }

        [OutputCache(Duration = 3600)]
        public JsonResult optionssimple(string type) {
            // Only "candidate_note_category" returns early; any other type deserializes this empty
            // string, which Json.NET turns into null rather than an empty list.
            var result = "";

            switch (type) {
                case "candidate_note_category":
                    {
                        var logic = new BasicLogic() { user = this.GetCurrentUser() };
                        var werR = logic.candidate_note_categorysimple();
                        return Json(werR, JsonRequestBehavior.AllowGet);
                    }

                default:
                    break;
            }

            var ljs = JsonConvert.DeserializeObject(result, typeof(List<Option>));

            return Json(ljs, JsonRequestBehavior.AllowGet);
        }

        [OutputCache(Duration = 3600)]
        public JsonResult optionsapp(string type) {
            return options(type);
        }

        [OutputCache(Duration = 3600)]
        public JsonResult datapanel(string tablename) {
            // The panel comes from BasicLogic.DataPanel for the given table name, created with the
            // current user.
            BasicLogic l = new BasicLogic() { user = this.GetCurrentUser() };
            var obj = l.DataPanel(tablename);
            return Json(obj, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 强制打开
        /// </summary>
        public object onCallEventOpen(string data) {
            // Does not call GetCurrentUser; the logic always runs as a fixed User with UserID -99
            // and UserName "admin".
            var u = new User() { UserID = -99, UserName = "admin" };
            BasicLogic l = new BasicLogic() { user = u };
            var user = l.onCallEvent(data);
            return user;
        }

        /// <summary>
        /// Three note-category types each map to their own BasicLogic "Temp" method, created with
        /// the current user.
        /// </summary>
        public JsonResult optionstemp(string type) {
            switch (type) {
                case "candidate_note_category": {
                        var logic = new BasicLogic() { user = this.GetCurrentUser() };
                        var werR = logic.candidate_note_categoryTemp();
                        return Json(werR, JsonRequestBehavior.AllowGet);
                    }
                case "client_note_category": {
                        var logic = new BasicLogic() { user = this.GetCurrentUser() };
                        var werR = logic.customer_note_categoryTemp();
                        return Json(werR, JsonRequestBehavior.AllowGet);
                    }
                case "joborder_note_category": {
                        var logic = new BasicLogic() { user = this.GetCurrentUser() };
                        var werR = logic.joborder_note_categoryTemp();
                        return Json(werR, JsonRequestBehavior.AllowGet);
                    }
            }

            // Any other type, including null, gets an empty Option list, which serializes as [].
            return Json(new List<Option>(), JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// BM中使用的方法
        /// </summary>
        public JsonResult optionsforbm(string type) {
            // Returns exactly what options produces for the same type.
            return options(type);
        }
    }
}
