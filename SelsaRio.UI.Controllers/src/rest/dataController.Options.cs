/*
 * Returns named option lists as JSON from one cached action, with the list chosen by the type key.
 * Each key is answered in one of three ways. Some keys use a JSON literal that is parsed into a
 * List of Entity.Option and serialized again after the switch. Some keys fetch a list from a new
 * BasicLogic instance after it is given the current user. The rest build a list in code and return
 * it at once. Two keys, candidate_status and client_status, choose their way at run time from flag
 * strings read through GlobalViewOpen, and an unknown key gets an empty array.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using log4net;
using Newtonsoft.Json;
using SelsaRio.Entity;
using SelsaRio.Logic;

namespace SelsaRio.UI.Controllers.rest
{
    public partial class dataController : baseController
    {

        /// <summary>
        /// The output cache keeps each response for 3600 seconds, which is one hour. A cached
        /// request therefore shows edits to the literals, changes to the GlobalViewOpen flags, or
        /// changes to the data BasicLogic reads only after its entry expires.
        /// </summary>
        [OutputCache(Duration = 3600)]
        public JsonResult options(string type)
        {
           

          
            // Holds the literal chosen by cases that break out of the switch. Every such case
            // assigns it before breaking, so the parse after the switch always works on one of the
            // literals and never on this initial value.
            string json = "";
            // Each case either returns directly (the BasicLogic results, the lists built in code,
            // and default) or sets json and breaks. Only the breaking cases reach the shared
            // parse-and-return after the switch, so a new literal case must set json and then
            // break.
            switch (type)
            {

                // candidate_status has three outcomes keyed on the flag string. "1" gives the
                // short literal, "2" reads from BasicLogic, and any other value, including null,
                // gives the long literal in the else branch.
                case "candidate_status":
                    // The getter is called again in the else-if, so the two checks are separate
                    // reads. String == compares by value and treats null as unequal to "1" and "2"
                    // without throwing.
                    if (GlobalViewOpen.GetCVStatusMoreFlagParam() == "1")
                    {
                        // Short candidate list of seven entries: Active (45), Inactive (46),
                        // NeedContact (47), Block (48), then ids 982, 98 and 99. All seven also
                        // appear in the else-branch literal, and the array order here is the order
                        // of the returned list.
                        json = @"[{""code"": ""Active"", ""zh_CN"": ""想看机会"", ""color"": ""#ff9300"", ""is_buildin"": true, ""value"": ""想看机会"", ""order"": null, ""ext"": null, ""en_US"": ""Active"", ""type"": ""candidate_status"", ""id"": 45}, {""code"": ""Inactive"", ""zh_CN"": ""现状稳定"", ""color"": ""#a9a9a9"", ""is_buildin"": true, ""value"": ""现状稳定"", ""order"": null, ""ext"": null, ""en_US"": ""Inactive"", ""type"": ""candidate_status"", ""id"": 46}, {""code"": ""NeedContact"", ""zh_CN"": ""需要联系"", ""color"": ""#0096ff"", ""is_buildin"": true, ""value"": ""需要联系"", ""order"": null, ""ext"": null, ""en_US"": ""NeedContact"", ""type"": ""candidate_status"", ""id"": 47},{""code"": ""Block"", ""zh_CN"": ""黑名单"", ""color"": ""#000000"", ""is_buildin"": true, ""value"": ""黑名单"", ""order"": null, ""ext"": null, ""en_US"": ""Block"", ""type"": ""candidate_status"", ""id"": 48},{""code"": ""关机"", ""zh_CN"": ""关机"", ""color"": ""#0096ff"", ""is_buildin"": true, ""value"": ""关机"", ""order"": null, ""ext"": null, ""en_US"": ""关机"", ""type"": ""candidate_status"", ""id"": 982},{""code"": ""Empty"", ""zh_CN"": ""空号"", ""color"": ""#0096ff"", ""is_buildin"": true, ""value"": ""空号"", ""order"": null, ""ext"": null, ""en_US"": ""Empty"", ""type"": ""candidate_status"", ""id"": 98},{""code"": ""无状态"", ""zh_CN"": ""无状态"", ""color"": ""#000000"", ""is_buildin"": true, ""value"": ""无状态"", ""order"": null, ""ext"": null, ""en_US"": ""Block"", ""type"": ""candidate_status"", ""id"": 99}]";
                        // This break, and the one in the else branch, ends the case on every
                        // non-returning path. C# does not allow a switch section to fall through
                        // into client_status.
                        break;
                    }
                    else if (GlobalViewOpen.GetCVStatusMoreFlagParam() == "2")
                    {
                        // Flag "2" takes candidate statuses from BasicLogic instead of a literal.
                        // The result goes out exactly as CVStatus_SelectItem returns it, without
                        // passing through Entity.Option, so its JSON shape is set by that method
                        // and not by the ten literal keys.
                        BasicLogic bl = new BasicLogic();

                        // user is assigned before the list call. Every BasicLogic case below
                        // follows the same order: create a new instance, assign GetCurrentUser(),
                        // then call one list method.
                        bl.user = GetCurrentUser();

                        List<object> list = bl.CVStatus_SelectItem();

                        // MVC's JsonResult throws on a GET request unless AllowGet is passed, so
                        // every return in this action passes it.
                        return Json(list, JsonRequestBehavior.AllowGet);
                    }
                    else
                    {
                        // Default candidate list for any flag other than "1" and "2". It holds 21
                        // entries: the seven from the short list plus fourteen more, with ids such
                        // as 38, 40, 41, 43, 49, 91 and 3911. Entries are not in id order, and the
                        // output keeps this array order.
                        json = @"[{""code"": ""Active"", ""zh_CN"": ""想看机会"", ""color"": ""#ff9300"", ""is_buildin"": true, ""value"": ""想看机会"", ""order"": null, ""ext"": null, ""en_US"": ""Active"", ""type"": ""candidate_status"", ""id"": 45}, {""code"": ""Inactive"", ""zh_CN"": ""现状稳定"", ""color"": ""#a9a9a9"", ""is_buildin"": true, ""value"": ""现状稳定"", ""order"": null, ""ext"": null, ""en_US"": ""Inactive"", ""type"": ""candidate_status"", ""id"": 46}, {""code"": ""NeedContact"", ""zh_CN"": ""需要联系"", ""color"": ""#0096ff"", ""is_buildin"": true, ""value"": ""需要联系"", ""order"": null, ""ext"": null, ""en_US"": ""NeedContact"", ""type"": ""candidate_status"", ""id"": 47},{""code"": ""Shortlist"", ""zh_CN"": ""加入项目"", ""color"": ""#0096ff"", ""is_buildin"": true, ""value"": ""加入项目"", ""order"": null, ""ext"": null, ""en_US"": ""Shortlist"", ""type"": ""candidate_status"", ""id"": 38}, {""code"": ""推荐对接人"", ""zh_CN"": ""推荐对接人"", ""color"": ""#0096ff"", ""is_buildin"": true, ""value"": ""推荐对接人"", ""order"": null, ""ext"": null, ""en_US"": ""推荐对接人"", ""type"": ""candidate_status"", ""id"": 391}, {""code"": ""Recommend"", ""zh_CN"": ""推荐客户"", ""color"": ""#0096ff"", ""is_buildin"": true, ""value"": ""推荐客户"", ""order"": null, ""ext"": null, ""en_US"": ""Recommend"", ""type"": ""candidate_status"", ""id"": 40}, {""code"": ""Interview"", ""zh_CN"": ""客户面试"", ""color"": ""#0096ff"", ""is_buildin"": true, ""value"": ""客户面试"", ""order"": null, ""ext"": null, ""en_US"": ""Interview"", ""type"": ""candidate_status"", ""id"": 41},{""code"": ""Successful"", ""zh_CN"": ""成功Offer"", ""color"": ""#ff7e79"", ""is_buildin"": true, ""value"": ""成功Offer"", ""order"": null, ""ext"": null, ""en_US"": ""Successful"", ""type"": ""candidate_status"", ""id"": 49},{""code"": ""Onboard"", ""zh_CN"": ""保证期中"", ""color"": ""#0096ff"", ""is_buildin"": true, ""value"": ""保证期中"", ""order"": null, ""ext"": null, ""en_US"": ""Onboard"", ""type"": ""candidate_status"", ""id"": 43},{""code"": ""Formal"", ""zh_CN"": ""过保证期"", ""color"": ""#0096ff"", ""is_buildin"": true, ""value"": ""过保证期"", ""order"": null, ""ext"": null, ""en_US"": ""Formal"", ""type"": ""candidate_status"", ""id"": 91},{""code"": ""Eliminate"", ""zh_CN"": ""项目淘汰"", ""color"": ""#0096ff"", ""is_buildin"": true, ""value"": ""项目淘汰"", ""order"": null, ""ext"": null, ""en_US"": ""Eliminate"", ""type"": ""candidate_status"", ""id"": 39}, {""code"": ""放弃Offer"", ""zh_CN"": ""放弃Offer"", ""color"": ""#0096ff"", ""is_buildin"": true, ""value"": ""放弃Offer"", ""order"": null, ""ext"": null, ""en_US"": ""放弃Offer"", ""type"": ""candidate_status"", ""id"": 3911}, {""code"": ""Not consider"", ""zh_CN"": ""人选不考虑"", ""color"": ""#0096ff"", ""is_buildin"": true, ""value"": ""人选不考虑"", ""order"": null, ""ext"": null, ""en_US"": ""Not consider"", ""type"": ""candidate_status"", ""id"": 42}, {""code"": ""Block"", ""zh_CN"": ""黑名单"", ""color"": ""#000000"", ""is_buildin"": true, ""value"": ""黑名单"", ""order"": null, ""ext"": null, ""en_US"": ""Block"", ""type"": ""candidate_status"", ""id"": 48},{""code"": ""Unconnected"", ""zh_CN"": ""未接通"", ""color"": ""#0096ff"", ""is_buildin"": true, ""value"": ""未接通"", ""order"": null, ""ext"": null, ""en_US"": ""Unconnected"", ""type"": ""candidate_status"", ""id"": 97},{""code"": ""已加微信"", ""zh_CN"": ""已加微信"", ""color"": ""#0096ff"", ""is_buildin"": true, ""value"": ""已加微信"", ""order"": null, ""ext"": null, ""en_US"": ""已加微信"", ""type"": ""candidate_status"", ""id"": 985},{""code"": ""Follow"", ""zh_CN"": ""跟进"", ""color"": ""#0096ff"", ""is_buildin"": true, ""value"": ""跟进"", ""order"": null, ""ext"": null, ""en_US"": ""Follow"", ""type"": ""candidate_status"", ""id"": 981},{""code"": ""拒接"", ""zh_CN"": ""拒接"", ""color"": ""#0096ff"", ""is_buildin"": true, ""value"": ""拒接"", ""order"": null, ""ext"": null, ""en_US"": ""拒接"", ""type"": ""candidate_status"", ""id"": 983},{""code"": ""关机"", ""zh_CN"": ""关机"", ""color"": ""#0096ff"", ""is_buildin"": true, ""value"": ""关机"", ""order"": null, ""ext"": null, ""en_US"": ""关机"", ""type"": ""candidate_status"", ""id"": 982},{""code"": ""Empty"", ""zh_CN"": ""空号"", ""color"": ""#0096ff"", ""is_buildin"": true, ""value"": ""空号"", ""order"": null, ""ext"": null, ""en_US"": ""Empty"", ""type"": ""candidate_status"", ""id"": 98},{""code"": ""无状态"", ""zh_CN"": ""无状态"", ""color"": ""#000000"", ""is_buildin"": true, ""value"": ""无状态"", ""order"": null, ""ext"": null, ""en_US"": ""Block"", ""type"": ""candidate_status"", ""id"": 99}]";
                        break;
                    }

                // client_status has two outcomes. Flag "1" reads from BasicLogic, and any other
                // value, null included, uses the literal in the else branch.
                case "client_status":
                    if (GlobalViewOpen.GetCUStatusMoreFlagParam() == "1")
                    {
                        BasicLogic bl = new BasicLogic();

                        bl.user = GetCurrentUser();

                        // As in the candidate "2" branch, the BasicLogic list is returned
                        // unchanged and skips the Option parse, so its shape comes from
                        // CUStatus_SelectItem.
                        List<object> list = bl.CUStatus_SelectItem();

                        return Json(list, JsonRequestBehavior.AllowGet);
                    }
                    else
                    {
                        // Fallback client list of 19 entries. Ids are not sorted; for example, 101
                        // sits between 53 and 10. Because the returned list keeps this array
                        // order, moving an entry here changes where it appears in the output.
                        json = @"[{""code"": ""Key"", ""zh_CN"": ""重点客户"", ""color"": ""#ff9300"", ""is_buildin"": true, ""value"": ""重点客户"", ""order"": null, ""ext"": null, ""en_US"": ""Key"", ""type"": ""client_status"", ""id"": 5}, {""code"": ""A类"", ""zh_CN"": ""A类"", ""color"": ""#ff9300"", ""is_buildin"": true, ""value"": ""A类"", ""order"": null, ""ext"": null, ""en_US"": ""A类"", ""type"": ""client_status"", ""id"": 51}, {""code"": ""B类"", ""zh_CN"": ""B类"", ""color"": ""#ff9300"", ""is_buildin"": true, ""value"": ""B类"", ""order"": null, ""ext"": null, ""en_US"": ""B类"", ""type"": ""client_status"", ""id"": 52}, {""code"": ""C类"", ""zh_CN"": ""C类"", ""color"": ""#ff9300"", ""is_buildin"": true, ""value"": ""C类"", ""order"": null, ""ext"": null, ""en_US"": ""C类"", ""type"": ""client_status"", ""id"": 53},{""code"": ""HTCustomer"", ""zh_CN"": ""签约客户"", ""color"": ""#a9a9a9"", ""is_buildin"": true, ""value"": ""签约客户"", ""order"": null, ""ext"": null, ""en_US"": ""HTCustomer"", ""type"": ""client_status"", ""id"": 101}, {""code"": ""Trial"", ""zh_CN"": ""试单客户"", ""color"": ""#a9a9a9"", ""is_buildin"": true, ""value"": ""试单客户"", ""order"": null, ""ext"": null, ""en_US"": ""Trial"", ""type"": ""client_status"", ""id"": 10}, {""code"": ""Ready to sign"", ""zh_CN"": ""准备签约"", ""color"": ""#0096ff"", ""is_buildin"": true, ""value"": ""准备签约"", ""order"": null, ""ext"": null, ""en_US"": ""Ready to sign"", ""type"": ""client_status"", ""id"": 15},{""code"": ""visit"", ""zh_CN"": ""准备拜访"", ""color"": ""#0096ff"", ""is_buildin"": true, ""value"": ""准备拜访"", ""order"": null, ""ext"": null, ""en_US"": ""visit"", ""type"": ""client_status"", ""id"": 25},{""code"": ""Intentional"", ""zh_CN"": ""意向客户"", ""color"": ""#0096ff"", ""is_buildin"": true, ""value"": ""意向客户"", ""order"": null, ""ext"": null, ""en_US"": ""Intentional"", ""type"": ""client_status"", ""id"": 27}, {""code"": ""Potential"", ""zh_CN"": ""潜在客户"", ""color"": ""#0096ff"", ""is_buildin"": true, ""value"": ""潜在客户"", ""order"": null, ""ext"": null, ""en_US"": ""Potential"", ""type"": ""client_status"", ""id"": 28}, {""code"": ""Telephone"", ""zh_CN"": ""电话沟通"", ""color"": ""#0096ff"", ""is_buildin"": true, ""value"": ""电话沟通"", ""order"": null, ""ext"": null, ""en_US"": ""Telephone"", ""type"": ""client_status"", ""id"": 20},{""code"": ""待开发"", ""zh_CN"": ""待开发"", ""color"": ""#0096ff"", ""is_buildin"": true, ""value"": ""待开发"", ""order"": null, ""ext"": null, ""en_US"": ""待开发"", ""type"": ""client_status"", ""id"": 308}, {""code"": ""放弃"", ""zh_CN"": ""放弃"", ""color"": ""#0096ff"", ""is_buildin"": true, ""value"": ""放弃"", ""order"": null, ""ext"": null, ""en_US"": ""放弃"", ""type"": ""client_status"", ""id"": 309}, {""code"": ""No intention"", ""zh_CN"": ""无意向"", ""color"": ""#0096ff"", ""is_buildin"": true, ""value"": ""无意向"", ""order"": null, ""ext"": null, ""en_US"": ""No intention"", ""type"": ""client_status"", ""id"": 30}, {""code"": ""合作暂停"", ""zh_CN"": ""合作暂停"", ""color"": ""#0096ff"", ""is_buildin"": true, ""value"": ""合作暂停"", ""order"": null, ""ext"": null, ""en_US"": ""合作暂停"", ""type"": ""client_status"", ""id"": 31},{""code"": ""官网注册"", ""zh_CN"": ""官网注册"", ""color"": ""#0096ff"", ""is_buildin"": true, ""value"": ""官网注册"", ""order"": null, ""ext"": null, ""en_US"": ""官网注册"", ""type"": ""client_status"", ""id"": 311},{""code"": ""禁挖"", ""zh_CN"": ""禁挖"", ""color"": ""#0096ff"", ""is_buildin"": true, ""value"": ""禁挖"", ""order"": null, ""ext"": null, ""en_US"": ""禁挖"", ""type"": ""client_status"", ""id"": 312},{""code"": ""Block"", ""zh_CN"": ""黑名单"", ""color"": ""#000000"", ""is_buildin"": true, ""value"": ""黑名单"", ""order"": null, ""ext"": null, ""en_US"": ""Block"", ""type"": ""client_status"", ""id"": 35},{""code"": ""无状态"", ""zh_CN"": ""无状态"", ""color"": ""#000000"", ""is_buildin"": true, ""value"": ""无状态"", ""order"": null, ""ext"": null, ""en_US"": ""Block"", ""type"": ""candidate_status"", ""id"": 99}]";
                        break;
                    }

                // list_status reads no flag and always answers from its literal.
                case "list_status":
                    // These eight entries reuse the client_status codes and ids (Key/5, Trial/10,
                    // Ready to sign/15, Telephone/20, visit/25, No intention/30, Block/35, and 99)
                    // but carry their own zh_CN and value labels. Only the type field,
                    // list_status, separates them from the client entries with the same code and
                    // id.
                    json = @"[{""code"": ""Key"", ""zh_CN"": ""正在打中"", ""color"": ""#ff9300"", ""is_buildin"": true, ""value"": ""正在打中"", ""order"": null, ""ext"": null, ""en_US"": ""Key"", ""type"": ""list_status"", ""id"": 5}, {""code"": ""Trial"", ""zh_CN"": ""需要联系"", ""color"": ""#a9a9a9"", ""is_buildin"": true, ""value"": ""需要联系"", ""order"": null, ""ext"": null, ""en_US"": ""Trial"", ""type"": ""list_status"", ""id"": 10}, {""code"": ""Ready to sign"", ""zh_CN"": ""重点关注"", ""color"": ""#0096ff"", ""is_buildin"": true, ""value"": ""重点关注"", ""order"": null, ""ext"": null, ""en_US"": ""Ready to sign"", ""type"": ""list_status"", ""id"": 15},{""code"": ""Telephone"", ""zh_CN"": ""★★★★★"", ""color"": ""#0096ff"", ""is_buildin"": true, ""value"": ""★★★★★"", ""order"": null, ""ext"": null, ""en_US"": ""Telephone"", ""type"": ""list_status"", ""id"": 20},{""code"": ""visit"", ""zh_CN"": ""★★★"", ""color"": ""#0096ff"", ""is_buildin"": true, ""value"": ""★★★"", ""order"": null, ""ext"": null, ""en_US"": ""visit"", ""type"": ""list_status"", ""id"": 25},{""code"": ""No intention"", ""zh_CN"": ""★"", ""color"": ""#0096ff"", ""is_buildin"": true, ""value"": ""★"", ""order"": null, ""ext"": null, ""en_US"": ""No intention"", ""type"": ""list_status"", ""id"": 30}, {""code"": ""Block"", ""zh_CN"": ""黑名单"", ""color"": ""#000000"", ""is_buildin"": true, ""value"": ""黑名单"", ""order"": null, ""ext"": null, ""en_US"": ""Block"", ""type"": ""list_status"", ""id"": 35},{""code"": ""无状态"", ""zh_CN"": ""无状态"", ""color"": ""#000000"", ""is_buildin"": true, ""value"": ""无状态"", ""order"": null, ""ext"": null, ""en_US"": ""Block"", ""type"": ""list_status"", ""id"": 99}]";
                    break;
                case "list_type":
                    // Four list_type entries whose ids fall in array order: 44, 43, 42, then 40.
                    // The output follows the array, not id order.
                    json = @"[{""code"": ""list"", ""zh_CN"": ""List"", ""color"": ""#ff9300"", ""is_buildin"": true, ""value"": ""List"", ""order"": null, ""ext"": null, ""en_US"": ""List"", ""type"": ""list_type"", ""id"": 44},{""code"": ""knowledge"", ""zh_CN"": ""知识"", ""color"": ""#ff9300"", ""is_buildin"": true, ""value"": ""知识"", ""order"": null, ""ext"": null, ""en_US"": ""知识"", ""type"": ""list_type"", ""id"": 43},{""code"": ""document"", ""zh_CN"": ""管理文档"", ""color"": ""#ff9300"", ""is_buildin"": true, ""value"": ""管理文档"", ""order"": null, ""ext"": null, ""en_US"": ""管理文档"", ""type"": ""list_type"", ""id"": 42},{""code"": ""phone"", ""zh_CN"": ""相册"", ""color"": ""#ff9300"", ""is_buildin"": true, ""value"": ""相册"", ""order"": null, ""ext"": null, ""en_US"": ""相册"", ""type"": ""list_type"", ""id"": 40}]";
                    break;
                case "coldcall_status":
                    // Five entries reusing the candidate ids 45 to 49 and the candidate_status
                    // type tag. The third code is written "Need Contact" with a space, while the
                    // candidate literals write "NeedContact", so a code comparison across the two
                    // lists sees different strings for id 47.
                    json = @"[{""code"": ""Active"", ""zh_CN"": ""想看机会"", ""color"": ""#ff9300"", ""is_buildin"": true, ""value"": ""想看机会"", ""order"": null, ""ext"": null, ""en_US"": ""Active"", ""type"": ""candidate_status"", ""id"": 45}, {""code"": ""Inactive"", ""zh_CN"": ""现状稳定"", ""color"": ""#a9a9a9"", ""is_buildin"": true, ""value"": ""现状稳定"", ""order"": null, ""ext"": null, ""en_US"": ""Inactive"", ""type"": ""candidate_status"", ""id"": 46}, {""code"": ""Need Contact"", ""zh_CN"": ""需要联系"", ""color"": ""#0096ff"", ""is_buildin"": true, ""value"": ""需要联系"", ""order"": null, ""ext"": null, ""en_US"": ""Need Contact"", ""type"": ""candidate_status"", ""id"": 47}, {""code"": ""Block"", ""zh_CN"": ""黑名单"", ""color"": ""#000000"", ""is_buildin"": true, ""value"": ""黑名单"", ""order"": null, ""ext"": null, ""en_US"": ""Block"", ""type"": ""candidate_status"", ""id"": 48}, {""code"": ""Successful"", ""zh_CN"": ""成功Offer"", ""color"": ""#ff7e79"", ""is_buildin"": true, ""value"": ""成功Offer"", ""order"": null, ""ext"": null, ""en_US"": ""Successful"", ""type"": ""candidate_status"", ""id"": 49}]";
                    break;


                // The editable variants are built in code and returned directly, not through
                // Option, so their JSON shape follows dm and not the ten Option fields. Each entry
                // is built from three strings in the same order, for example "Active", its label
                // and the hex value "#ff9300".
                case "candidate_status_editable":
                    List<dm<string, string, string>> cl1 = new List<dm<string, string, string>>();
                    cl1.Add(new dm<string, string, string>("Active", "想看机会", "#ff9300"));
                    cl1.Add(new dm<string, string, string>("Inactive", "现状稳定", "#a9a9a9"));
                    cl1.Add(new dm<string, string, string>("Recommend", "推荐客户", "#ff9300"));
                    cl1.Add(new dm<string, string, string>("Interview", "客户面试", "#ff9300"));
                    cl1.Add(new dm<string, string, string>("Successful", "成功Offer", "#ff7e79"));
                    cl1.Add(new dm<string, string, string>("Need Contact", "需要联系", "#0096ff"));
                    cl1.Add(new dm<string, string, string>("Block", "黑名单", "#000000"));
                    // Seven entries, which a List returns in insertion order, so the Block entry
                    // is always last.
                    return Json(cl1, JsonRequestBehavior.AllowGet);

                // Five entries. The need-contact entry's first string is "Contact", which differs
                // from both "Need Contact" and "NeedContact" used in the literal lists.
                case "coldcall_status_editable":
                    List<dm<string, string, string>> cl2 = new List<dm<string, string, string>>();
                    cl2.Add(new dm<string, string, string>("Active", "想看机会", "#ff9300"));
                    cl2.Add(new dm<string, string, string>("Inactive", "现状稳定", "#a9a9a9"));
                    cl2.Add(new dm<string, string, string>("Block", "黑名单", "#000000"));
                    cl2.Add(new dm<string, string, string>("Successful", "成功Offer", "#ff7e79"));
                    // This entry comes after Block and Successful, so in this list it is last,
                    // unlike the editable candidate list above.
                    cl2.Add(new dm<string, string, string>("Contact", "需要联系", "#0096ff"));
                    return Json(cl2, JsonRequestBehavior.AllowGet);

                case "todo_category":
                    BasicLogic bl35 = new BasicLogic();

                    bl35.user = GetCurrentUser();

                    List<object> l35 = bl35.todo_categorynew();

                    return Json(l35, JsonRequestBehavior.AllowGet);

                // meet_category is answered by meet_hys, again through a fresh instance given the
                // current user first.
                case "meet_category":
                    BasicLogic bl33 = new BasicLogic();

                    bl33.user = GetCurrentUser();

                    List<object> l33 = bl33.meet_hys();

                    return Json(l33, JsonRequestBehavior.AllowGet);

                // The nationality list comes from BasicLogic.nationality and is returned as that
                // method builds it.
                case "nationality":
                    BasicLogic bl1 = new BasicLogic();

                    bl1.user = GetCurrentUser();

                    List<object> cl3 = bl1.nationality();

                    return Json(cl3, JsonRequestBehavior.AllowGet);

                // The title list comes from BasicLogic.title, with the same create, assign user,
                // call order.
                case "title":
                    BasicLogic bl2 = new BasicLogic();
                    bl2.user = GetCurrentUser();
                    List<object> cl4 = bl2.title();
                    return Json(cl4, JsonRequestBehavior.AllowGet);

                // education_background uses a regular string with backslash escapes instead of a
                // verbatim literal. Both forms produce the same JSON text, and the result goes
                // through the same parse after the switch.
                case "education_background":
                    // Fifteen entries, all with is_buildin false and an empty color. Ids run 1 to
                    // 10, then 101, 102, 103, 105, 104, so the entry with id 105 is returned
                    // before the one with id 104.
                    json = "[{\"code\": \"College\", \"zh_CN\": \"大专\", \"color\": \"\", \"is_buildin\": false, \"value\": \"大专\", \"order\": null, \"ext\": null, \"en_US\": \"College\", \"type\": \"education_background\", \"id\": 1}, {\"code\": \"Bachelor\", \"zh_CN\": \"本科\", \"color\": \"\", \"is_buildin\": false, \"value\": \"本科\", \"order\": null, \"ext\": null, \"en_US\": \"Bachelor\", \"type\": \"education_background\", \"id\": 2}, {\"code\": \"Master\", \"zh_CN\": \"硕士\", \"color\": \"\", \"is_buildin\": false, \"value\": \"硕士\", \"order\": null, \"ext\": null, \"en_US\": \"Master\", \"type\": \"education_background\", \"id\": 3}, {\"code\": \"Doctor\", \"zh_CN\": \"博士\", \"color\": \"\", \"is_buildin\": false, \"value\": \"博士\", \"order\": null, \"ext\": null, \"en_US\": \"Doctor\", \"type\": \"education_background\", \"id\": 4}, {\"code\": \"MBA\", \"zh_CN\": \"MBA\", \"color\": \"\", \"is_buildin\": false, \"value\": \"MBA\", \"order\": null, \"ext\": null, \"en_US\": \"MBA\", \"type\": \"education_background\", \"id\": 5}, {\"code\": \"College+MBA\", \"zh_CN\": \"大专+MBA\", \"color\": \"\", \"is_buildin\": false, \"value\": \"大专+MBA\", \"order\": null, \"ext\": null, \"en_US\": \"College+MBA\", \"type\": \"education_background\", \"id\": 6}, {\"code\": \"Bachelor+MBA\", \"zh_CN\": \"本科+MBA\", \"color\": \"\", \"is_buildin\": false, \"value\": \"本科+MBA\", \"order\": null, \"ext\": null, \"en_US\": \"Bachelor+MBA\", \"type\": \"education_background\", \"id\": 7}, {\"code\": \"Master+MBA\", \"zh_CN\": \"硕士+MBA\", \"color\": \"\", \"is_buildin\": false, \"value\": \"硕士+MBA\", \"order\": null, \"ext\": null, \"en_US\": \"Master+MBA\", \"type\": \"education_background\", \"id\": 8}, {\"code\": \"Doctor+MBA\", \"zh_CN\": \"博士+MBA\", \"color\": \"\", \"is_buildin\": false, \"value\": \"博士+MBA\", \"order\": null, \"ext\": null, \"en_US\": \"Doctor+MBA\", \"type\": \"education_background\", \"id\": 9}, {\"code\": \"Postdoctoral\", \"zh_CN\": \"博士后\", \"color\": \"\", \"is_buildin\": false, \"value\": \"博士后\", \"order\": null, \"ext\": null, \"en_US\": \"Postdoctoral\", \"type\": \"education_background\", \"id\": 10}, {\"code\": \"高中\", \"zh_CN\": \"高中\", \"color\": \"\", \"is_buildin\": false, \"value\": \"高中\", \"order\": null, \"ext\": null, \"en_US\": \"高中\", \"type\": \"education_background\", \"id\": 101}, {\"code\": \"初中\", \"zh_CN\": \"初中\", \"color\": \"\", \"is_buildin\": false, \"value\": \"初中\", \"order\": null, \"ext\": null, \"en_US\": \"初中\", \"type\": \"education_background\", \"id\": 102}, {\"code\": \"职高\", \"zh_CN\": \"职高\", \"color\": \"\", \"is_buildin\": false, \"value\": \"职高\", \"order\": null, \"ext\": null, \"en_US\": \"职高\", \"type\": \"education_background\", \"id\": 103},{\"code\": \"中专\", \"zh_CN\": \"中专\", \"color\": \"\", \"is_buildin\": false, \"value\": \"中专\", \"order\": null, \"ext\": null, \"en_US\": \"中专\", \"type\": \"education_background\", \"id\": 105},{\"code\": \"大学肄业\", \"zh_CN\": \"大学肄业\", \"color\": \"\", \"is_buildin\": false, \"value\": \"大学肄业\", \"order\": null, \"ext\": null, \"en_US\": \"大学肄业\", \"type\": \"education_background\", \"id\": 104}]";
                    break;
                // english_level is served by english_levelNew, not by a method named after the
                // key.
                case "english_level":
                    BasicLogic bl3 = new BasicLogic();
                    bl3.user = GetCurrentUser();
                    List<object> cl5 = bl3.english_levelNew();
                    return Json(cl5, JsonRequestBehavior.AllowGet);

                // Three entries. Only Unknown (61) has is_buildin true, while Interested (62) and
                // Not Interested (63) have false, each with its own hex color.
                case "floating_feedback":
                    json = @"[{""code"": ""Unknown"", ""zh_CN"": ""未知"", ""color"": ""#999999"", ""is_buildin"": true, ""value"": ""未知"", ""order"": null, ""ext"": null, ""en_US"": ""Unknown"", ""type"": ""floating_feedback"", ""id"": 61}, {""code"": ""Interested"", ""zh_CN"": ""感兴趣"", ""color"": ""#f89406"", ""is_buildin"": false, ""value"": ""感兴趣"", ""order"": null, ""ext"": null, ""en_US"": ""Interested"", ""type"": ""floating_feedback"", ""id"": 62}, {""code"": ""Not Interested"", ""zh_CN"": ""不感兴趣"", ""color"": ""#333333"", ""is_buildin"": false, ""value"": ""不感兴趣"", ""order"": null, ""ext"": null, ""en_US"": ""Not Interested"", ""type"": ""floating_feedback"", ""id"": 63}]";
                    break;
                // candidate_note_category and the note-category cases after it each map one key to
                // one BasicLogic method and return the result unchanged.
                case "candidate_note_category":
                    BasicLogic bl4 = new BasicLogic();
                    bl4.user = GetCurrentUser();
                    List<object> cl6 = bl4.candidate_note_category();
                    return Json(cl6, JsonRequestBehavior.AllowGet);

                // candidatephone_note_category calls a method of the same name, separate from
                // candidate_note_category.
                case "candidatephone_note_category":
                    BasicLogic bl5 = new BasicLogic();
                    bl5.user = GetCurrentUser();
                    List<object> cl7 = bl5.candidatephone_note_category();
                    return Json(cl7, JsonRequestBehavior.AllowGet);
                // document_note_category and knowledge_note_category below call their same-named
                // BasicLogic methods.
                case "document_note_category":
                    BasicLogic bl6 = new BasicLogic();
                    bl6.user = GetCurrentUser();
                    List<object> cl8 = bl6.document_note_category();
                    return Json(cl8, JsonRequestBehavior.AllowGet);
                case "knowledge_note_category":
                    BasicLogic bl7 = new BasicLogic();
                    bl7.user = GetCurrentUser();
                    List<object> cl9 = bl7.knowledge_note_category();
                    return Json(cl9, JsonRequestBehavior.AllowGet);

                // coldcall_note_category calls candidate_note_category, so this key returns the
                // same category list the candidate_note_category key produces.
                case "coldcall_note_category":
                    BasicLogic bl9 = new BasicLogic();
                    bl9.user = GetCurrentUser();
                    List<object> cl11 = bl9.candidate_note_category();
                    return Json(cl11, JsonRequestBehavior.AllowGet);
                // client_note_category is served by customer_note_category; the key says client,
                // the method says customer.
                case "client_note_category":
                    BasicLogic bl10 = new BasicLogic();
                    bl10.user = GetCurrentUser();
                    List<object> cl12 = bl10.customer_note_category();
                    return Json(cl12, JsonRequestBehavior.AllowGet);

                // invoice_invalid_reason reads no flag and answers from its literal.
                case "invoice_invalid_reason":
                    // Three entries, ids 79 to 81, and the only literal entries here whose order
                    // is the number 10 instead of null. Codes are long English phrases with
                    // spaces, and one contains a comma.
                    json = @"[{""code"": ""Invoice mistake"", ""zh_CN"": ""发票内容开错"", ""color"": """", ""is_buildin"": false, ""value"": ""发票内容开错"", ""order"": 10, ""ext"": null, ""en_US"": ""Invoice mistake"", ""type"": ""invoice_invalid_reason"", ""id"": 79}, {""code"": ""Leave before probation end"", ""zh_CN"": ""候选人试用期结束前离职"", ""color"": """", ""is_buildin"": false, ""value"": ""候选人试用期结束前离职"", ""order"": 10, ""ext"": null, ""en_US"": ""Leave before probation end"", ""type"": ""invoice_invalid_reason"", ""id"": 80}, {""code"": ""Others, please find in the invoice notes"", ""zh_CN"": ""其他原因，已在发票备注中写明"", ""color"": """", ""is_buildin"": false, ""value"": ""其他原因，已在发票备注中写明"", ""order"": 10, ""ext"": null, ""en_US"": ""Others, please find in the invoice notes"", ""type"": ""invoice_invalid_reason"", ""id"": 81}]";
                    break;
                // The three jobsubmission_status keys call three distinct methods. The key suffix,
                // none, 1 or 2, picks the ProjectResume_jobsubmission_status method with the same
                // suffix.
                case "jobsubmission_status":
                    BasicLogic bl18 = new BasicLogic();
                    bl18.user = GetCurrentUser();
                    List<object> cl20 = bl18.ProjectResume_jobsubmission_status();
                    return Json(cl20, JsonRequestBehavior.AllowGet);

                // Suffix 1 maps to ProjectResume_jobsubmission_status1.
                case "jobsubmission_status1":
                    BasicLogic bl19 = new BasicLogic();
                    bl19.user = GetCurrentUser();
                    List<object> cl21 = bl19.ProjectResume_jobsubmission_status1();
                    return Json(cl21, JsonRequestBehavior.AllowGet);

                // Suffix 2 maps to ProjectResume_jobsubmission_status2.
                case "jobsubmission_status2":
                    BasicLogic bl20 = new BasicLogic();
                    bl20.user = GetCurrentUser();
                    List<object> cl22 = bl20.ProjectResume_jobsubmission_status2();
                    return Json(cl22, JsonRequestBehavior.AllowGet);
                // joborder_note_category, invoice_note_category, user_note_category and
                // jobsubmission_note_category each call their same-named BasicLogic method.
                case "joborder_note_category":
                    BasicLogic bl25 = new BasicLogic();
                    bl25.user = GetCurrentUser();
                    List<object> cl27 = bl25.joborder_note_category();
                    return Json(cl27, JsonRequestBehavior.AllowGet);


                case "invoice_note_category":
                    BasicLogic bl26 = new BasicLogic();
                    bl26.user = GetCurrentUser();
                    List<object> cl28 = bl26.invoice_note_category();
                    return Json(cl28, JsonRequestBehavior.AllowGet);

                case "user_note_category":
                    BasicLogic bl27 = new BasicLogic();
                    bl27.user = GetCurrentUser();
                    List<object> cl29 = bl27.user_note_category();
                    return Json(cl29, JsonRequestBehavior.AllowGet);

                case "jobsubmission_note_category":
                    BasicLogic bl23 = new BasicLogic();
                    bl23.user = GetCurrentUser();
                    List<object> cl25 = bl23.jobsubmission_note_category();
                    return Json(cl25, JsonRequestBehavior.AllowGet);

                // recommendation is served by joborder_RecommendReport, so the key and method
                // names share no word.
                case "recommendation":
                    BasicLogic bl28 = new BasicLogic();
                    bl28.user = GetCurrentUser();
                    List<object> cl30 = bl28.joborder_RecommendReport();
                    return Json(cl30, JsonRequestBehavior.AllowGet);

                // jd and rf call joborder_JD and joborder_RF respectively, each through its own
                // instance given the current user.
                case "jd":
                    BasicLogic bl16 = new BasicLogic();
                    bl16.user = GetCurrentUser();
                    List<object> cl18 = bl16.joborder_JD();
                    return Json(cl18, JsonRequestBehavior.AllowGet);
                case "rf":
                    BasicLogic bl31 = new BasicLogic();
                    bl31.user = GetCurrentUser();
                    List<object> cl32 = bl31.joborder_RF();
                    return Json(cl32, JsonRequestBehavior.AllowGet);

                // best_background builds Option objects in code instead of parsing a literal. It
                // still returns the same ten-field shape as the literal cases, because both paths
                // end with a List of Entity.Option handed to Json.
                case "best_background":
                    List<Entity.Option> cl26 = new List<Entity.Option>();
               

                    
                    // First of nine entries, with ids 2000 to 2008 in insertion order. code holds
                    // a number as text (here "5000"), order is the string "0" rather than null,
                    // and ext holds JSON text: an array with one object whose required is true.
                    // That text is sent as a string, not as nested JSON.
                    cl26.Add(new Entity.Option() { 
                    code = "5000", 
                    zh_CN = "无名企背景", 
                    color = "#86a7ff", 
                    is_buildin = false, 
                    value = "无名企背景", 
                    order = "0", 
                    ext = "[{\"field\":\"\",\"required\":true}]", 
                    en_US = "无名企背景", 
                    type = "best_background", 
                    id = 2000  });

                    // The middle entries share every field except code, label and id. Codes "10",
                    // "20", "30", "50", "100", "200" and "500" map to ids 2001 through 2007.
                    cl26.Add(new Entity.Option()
                    {
                        code = "10",
                        zh_CN = "行业前10强企业经历",
                        color = "#86a7ff",
                        is_buildin = false,
                        value = "行业前10强企业经历",
                        order = "0",
                        ext = "[{\"field\":\"\",\"required\":true}]",
                        en_US = "行业前10强企业经历",
                        type = "best_background",
                        id = 2001
                    });

                    cl26.Add(new Entity.Option()
                    {
                        code = "20",
                        zh_CN = "行业前20强企业经历",
                        color = "#86a7ff",
                        is_buildin = false,
                        value = "行业前20强企业经历",
                        order = "0",
                        ext = "[{\"field\":\"\",\"required\":true}]",
                        en_US = "行业前20强企业经历",
                        type = "best_background",
                        id = 2002
                    });

                    cl26.Add(new Entity.Option()
                    {
                        code = "30",
                        zh_CN = "行业前30强企业经历",
                        color = "#86a7ff",
                        is_buildin = false,
                        value = "行业前30强企业经历",
                        order = "0",
                        ext = "[{\"field\":\"\",\"required\":true}]",
                        en_US = "行业前30强企业经历",
                        type = "best_background",
                        id = 2003
                    });

                    cl26.Add(new Entity.Option()
                    {
                        code = "50",
                        zh_CN = "行业前50强企业经历",
                        color = "#86a7ff",
                        is_buildin = false,
                        value = "行业前50强企业经历",
                        order = "0",
                        ext = "[{\"field\":\"\",\"required\":true}]",
                        en_US = "行业前50强企业经历",
                        type = "best_background",
                        id = 2004
                    });

                    cl26.Add(new Entity.Option()
                    {
                        code = "100",
                        zh_CN = "行业前100强企业经历",
                        color = "#86a7ff",
                        is_buildin = false,
                        value = "行业前100强企业经历",
                        order = "0",
                        ext = "[{\"field\":\"\",\"required\":true}]",
                        en_US = "行业前100强企业经历",
                        type = "best_background",
                        id = 2005
                    });

                    cl26.Add(new Entity.Option()
                    {
                        code = "200",
                        zh_CN = "行业前200强企业经历",
                        color = "#86a7ff",
                        is_buildin = false,
                        value = "行业前200强企业经历",
                        order = "0",
                        ext = "[{\"field\":\"\",\"required\":true}]",
                        en_US = "行业前200强企业经历",
                        type = "best_background",
                        id = 2006
                    });

                    cl26.Add(new Entity.Option()
                    {
                        code = "500",
                        zh_CN = "行业前500强企业经历",
                        color = "#86a7ff",
                        is_buildin = false,
                        value = "行业前500强企业经历",
                        order = "0",
                        ext = "[{\"field\":\"\",\"required\":true}]",
                        en_US = "行业前500强企业经历",
                        type = "best_background",
                        id = 2007
                    });

                    // The last entry has code "1000" and id 2008. Because codes are strings,
                    // sorting them as text puts "1000" before "20"; a numeric order needs the
                    // codes parsed first.
                    cl26.Add(new Entity.Option()
                    {
                        code = "1000",
                        zh_CN = "其他",
                        color = "#86a7ff",
                        is_buildin = false,
                        value = "其他",
                        order = "0",
                        ext = "[{\"field\":\"\",\"required\":true}]",
                        en_US = "其他",
                        type = "best_background",
                        id = 2008
                    });

                    // Returns here, so this list never reaches the deserialization after the
                    // switch.
                    return Json(cl26, JsonRequestBehavior.AllowGet);
                // Reached for any key not listed above and for a null type. The response is the
                // empty JSON array [] rather than null or an error.
                default:
                    List<Entity.Option> cl = new List<Entity.Option>();
                    return Json(cl, JsonRequestBehavior.AllowGet);
            }
            // Parses the chosen literal into a List of Entity.Option, with Json.NET matching the
            // ten keys to the Option members that best_background sets. A literal edit that breaks
            // JSON syntax makes this call throw and fails the request. Under default settings, a
            // key with no matching member is silently ignored.
            object o = JsonConvert.DeserializeObject(json, typeof(List<Entity.Option>));
            // MVC's Json serializes the typed list again, so clients receive Option's serialized
            // form rather than the literal text as written. Whitespace in the literal, for
            // instance, is not carried through.
            return Json(o, JsonRequestBehavior.AllowGet);
           
        }




    }
}
