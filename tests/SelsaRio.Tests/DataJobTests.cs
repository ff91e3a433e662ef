using System.Linq;
using LsDataAccess;
using SelsaRio.Entity.PageModels;
using SelsaRio.Logic;
using SelsaRio.UI.Controllers.rest;
using Xunit;

namespace SelsaRio.Tests
{
    /// <summary>Jobs of dataController and queryfilter: panels, panel data API, parameters, quick search, KPI types, saved filters.</summary>
    [Collection("Database")]
    public class DataJobTests
    {
        /// <summary>
        /// Runs one SQL batch; several statements can share a call, separated only by spaces.
        /// </summary>
        static bool Sql(string sql) => new TDataAccess().ExecuteNonQuery(sql);

        [Fact] // J40
        public void PanelShowsARecordWithItsFields()
        {
            // The ySysColumns row makes column code visible under its label, so the panel has a
            // field to show for the row inserted in the same batch.
            Sql("insert into ySysColumns (colname,tablename,ColVisible,DisplayLabel,colorder,ColType,ColNull) values ('code','KeyNoteCategory',1,'类别',1,'nvarchar','1')"
                + " insert into KeyNoteCategory (ModuleType,code) values (1,'面板类别')");
            object id = new TDataAccess().ExecuteScalar("select ID from KeyNoteCategory where code='面板类别'");
            // The (int) cast unboxes the scalar, so it throws unless the ID column comes back as
            // an Int32.
            string json = Signed.Json(Signed.As<dataController>().initdatapanelnew("KeyNoteCategory", (int)id));
            Assert.Contains("\"DisplayLabel\":\"类别\"", json);
            Assert.Contains("\"Text\":\"面板类别\"", json);
        }

        [Fact] // J41
        public void PanelDataGivesTheMatchingRowsWithThePanelFields()
        {
            // The table is registered in ySysTables with one visible column, and the two rows
            // differ only in PID, so filtering on PID 41 must return just the first row with just
            // ItemName.
            Sql("insert into ySysTables (tablename) values ('KeyMatchingItem') insert into ySysColumns (colname,tablename,ColVisible,colorder) values ('ItemName','KeyMatchingItem',1,1)"
                + " insert into KeyMatchingItem (ItemName,PID) values ('匹配一',41) insert into KeyMatchingItem (ItemName,PID) values ('匹配二',42)");
            var c = Signed.As<dataController>();
            Assert.Contains("\"data\":[{\"ItemName\":\"匹配一\"}]", Signed.Json(c.GetData("list", "KeyMatchingItem", "{\"PID\":\"41\"}")));
            // A01 is not registered as a panel table here, so the reply is expected to carry the
            // unknown-panel error text instead of data.
            Assert.Contains("未知的面板", Signed.Json(c.GetData("list", "A01", "{}")));
        }

        [Fact] // J41: the tag combotree
        public void ATagMadeUnderAnotherIsAmongItsChildren()
        {
            // A new, empty Tag as the parent makes this a top-level tag.
            Tag top = new BasicLogic().CreateTag("树根", new Tag(), "");
            new BasicLogic().CreateTag("树枝", top, "");
            var children = DataPanel.GetManyByKey(new Tag { id = top.id }, "", 0, false, null);
            // The first child's id is its parent's id with 0001 appended, so a parent id P gives
            // P0001, and only that one child is listed.
            Assert.Equal(top.id + "0001 树枝", string.Join(",", children.Select(t => t.id + " " + t.value)));
        }

        [Fact] // J41: a tag edited with its colour (hex digits with letters)
        public void ATagEditedWithAColourIsRenamed()
        {
            Tag tag = new BasicLogic().CreateTag("改色前", new Tag(), "");
            var c = Signed.As<dataController>();
            // The token cookie goes onto the current HTTP context before the call, and the colour
            // is posted as a form field whose hex digits include letters.
            System.Web.HttpContext.Current.Request.Cookies.Add(new System.Web.HttpCookie("token", "J41"));
            c.Request.Form["properties[color]"] = "#ff9300";
            Assert.Contains("\"status\":true", Signed.Json(c.UpdateCombotree(tag.id, "改色后", "")));
            // The rename lands in BM_A9901, where MC0000 holds the name of the row whose BM0000 is
            // the tag id.
            Assert.Equal("改色后", new TDataAccess().ExecuteScalar("select MC0000 from BM_A9901 where BM0000='" + tag.id + "'"));
        }

        [Fact] // J42
        public void ASystemParameterSetIsReadBack()
        {
            // The parameter is seeded as 0, so reading back 1 proves setysysparams wrote it;
            // getysysparams returns the value under ControlParams.
            Sql("insert into ySysParams (ParamName,ParamValue) values ('J42Flag','0')");
            var c = Signed.As<dataController>();
            c.setysysparams("{\"paramname\":\"J42Flag\",\"value\":\"1\"}");
            Assert.Contains("\"ControlParams\":\"1\"", Signed.Json(c.getysysparams("{\"paramname\":\"J42Flag\"}")));
        }

        [Fact] // J43
        public void QuickSearchFindsACandidateByName()
        {
            // The résumé is active and created by -99, and the search text is only the start of
            // its name, so quick_search must match on part of A0101.
            Sql("insert into ZPResumeInfo (A0101,active,CreUser) values ('快搜候选',1,-99)");
            Assert.Contains("快搜候选", Signed.Json(Signed.As<dataController>().quick_search("快搜")));
        }

        [Fact] // J44
        public void CallSetupListsOnlyTheNumbersTheServiceApproved()
        {
            // Disposing the server at the end of the using block frees the port for the later
            // call-line test.
            using (var s = new OutsideServices.OutsideServer("http://127.0.0.1:19102/"))
            {
                // The whitelist path returns two numbers, one with status 0 and one with status 1.
                s.Replies["/management/list/WhiteList/"] = Newtonsoft.Json.Linq.JObject.Parse("{\"meta\":{\"success\":true},\"data\":[{\"userRegisterPhone\":\"13800000001\",\"status\":\"0\"},{\"userRegisterPhone\":\"13800000002\",\"status\":\"1\"}]}");
                // Only the status 0 number is kept, each followed by a comma, so one approved
                // number gives 13800000001, with an empty msg; the match is on the exact JSON
                // text, key order included.
                Assert.Equal("{\"success\":true,\"result\":\"13800000001,\",\"msg\":\"\"}", Signed.Json(Signed.As<dataController>().phoneCallSet()));
            }
        }

        [Fact] // J47
        public void KpiTypesAreListed()
        {
            Sql("insert into KeyKPIItemType (TypeName) values ('猎头积分')");
            Assert.Contains("猎头积分", Signed.Json(Signed.As<dataController>().tzkpitype()));
        }

        [Fact] // J45
        public void ASavedFilterIsAmongTheUsersFilters()
        {
            var c = Signed.As<queryfilterController>();
            // The filter is stored under the absence category and must show up when that category
            // is listed.
            c.add("absence", "{\"name\":\"本组事假\",\"query\":\"absencetype=事假\"}");
            Assert.Contains("本组事假", Signed.Json(c.list("absence")));
        }

        [Fact] // J45: only its creator deletes a saved filter
        public void AnotherUsersDeleteLeavesASavedFilter()
        {
            var c = Signed.As<queryfilterController>();
            // The new filter's id is read from the add reply and then passed to del on a
            // controller signed with 9452.
            object id = Newtonsoft.Json.Linq.JObject.Parse(Signed.Json(c.add("travel", "{\"name\":\"本组出差\",\"query\":\"traveltype=出差\"}")))["id"];
            Signed.As<queryfilterController>(9452).del("travel", "{\"id\":" + id + "}");
            // Listing through the first controller still finds the filter, so the other
            // controller's delete removed nothing.
            Assert.Contains("本组出差", Signed.Json(c.list("travel")));
        }

        [Fact] // J44: click-to-call
        public void ACallFromARefusedSeatShowsTheServicesReason()
        {
            // User 9441 gets a PhonePort value; the expected message names the isallow path and
            // that port.
            Sql("insert into A01 (A0188,A0101,A01108,PhonePort,A0191,Deleted) values (9441,'座席用户','13900000001','PP9441',1,0)");
            // No reply is set for the isallow path, and phoneCallLine is expected to return the
            // refusal text with the path and port instead of placing the call.
            using (new OutsideServices.OutsideServer("http://127.0.0.1:19102/"))
                Assert.Contains("未开通：/management/customer/number/isallow PP9441", Signed.Json(Signed.As<dataController>(9441).phoneCallLine("13800000009", "010")));
        }

        [Fact]
        public void SmsSettingsRefuseAUserIdThatIsNotANumber()
        {
            // A userid that is not all digits is rejected with the digits-only message.
            Assert.Contains("用户ID只能输入数字", Signed.Json(Signed.As<dataController>().setmsginfo("{\"userid\":\"abc\",\"username\":\"sms\"}")));
        }

        [Fact]
        public void SmsSettingsStayWhenANewUserIdIsNotANumber()
        {
            var c = Signed.As<dataController>();
            c.setmsginfo("{\"userid\":\"102\",\"username\":\"8002\"}");
            c.setmsginfo("{\"userid\":\"abc\",\"username\":\"sms\"}");
            // After a valid save and a rejected one, the account column still holds 8002, the
            // username of the valid save, so the rejected call wrote nothing.
            Assert.Equal("8002", System.Convert.ToString(new TDataAccess().ExecuteScalar("select account from MSGLoginCenter")));
        }

        [Fact] // J47
        public void KpiItemsStayWhenADetailIsNotANumber()
        {
            var c = Signed.As<dataController>();
            // Type 4701 first gets one item with numeric values, then a second save with a
            // non-numeric onevalue fails.
            Assert.Contains("\"success\":true", Signed.Json(c.savetzkpitypeitem("{\"type\":4701,\"details\":[{\"colname\":\"推荐数\",\"onevalue\":\"2\",\"maxvalue\":\"10\"}]}")));
            Assert.Contains("\"success\":false", Signed.Json(c.savetzkpitypeitem("{\"type\":4701,\"details\":[{\"colname\":\"面试数\",\"onevalue\":\"两\",\"maxvalue\":\"10\"}]}")));
            // The first item is still listed, so the failed save left earlier items in place.
            Assert.Contains("推荐数", Signed.Json(c.gettzkpitypeitem(4701)));
        }

        [Fact]
        public void FullTextSearchIsInstalledAndIndexed()
        {
            Assert.Contains("\"status\":true", Signed.Json(Signed.As<dataController>().checkfulltext()));
        }

        [Fact] // J12 through the panel data API, which has no signed-in user
        public void PanelMergeKeepsTheMainCandidate()
        {
            // @@IDENTITY comes back as a numeric value, hence Convert.ToInt32 instead of a cast;
            // the insert and the select share one batch, so the identity belongs to this insert.
            int main = System.Convert.ToInt32(new TDataAccess().ExecuteScalar("insert into ZPResumeInfo (A0101,active) values ('面板合并甲',1) select @@IDENTITY"));
            int other = System.Convert.ToInt32(new TDataAccess().ExecuteScalar("insert into ZPResumeInfo (A0101,active) values ('面板合并乙',1) select @@IDENTITY"));
            // Both ids go into the list, and main is named as the record to keep.
            string json = Signed.Json(Signed.As<dataController>().mergeCandidate(new System.Collections.Generic.List<string> { main.ToString(), other.ToString() }, null, main));
            Assert.Contains("\"status\":true", json);
            // The merged-away row is deleted, so its count is 0 after the merge.
            Assert.Equal("0", new TDataAccess().ExecuteScalar("select count(1) from ZPResumeInfo where ID=" + other).ToString());
        }

        [Fact] // J40: saving a panel record writes each int field's own value
        public void PanelSaveWritesTheIntFieldsValue()
        {
            object id = new TDataAccess().ExecuteScalar("insert into KeyNoteCategory (ModuleType,code) values (1,'面板保存') select @@IDENTITY");
            // The int field's value arrives as the text 7 with coltype int and must be written as
            // 7 to ModuleType.
            Signed.As<dataController>().svaedatapanelnew("{\"tablename\":\"KeyNoteCategory\",\"id\":" + id + ",\"list\":[{\"colname\":\"ModuleType\",\"coltype\":\"int\",\"text\":\"7\"}]}");
            Assert.Equal("7", new TDataAccess().ExecuteScalar("select ModuleType from KeyNoteCategory where code='面板保存'").ToString());
        }

        [Fact] // user 5 follows a résumé that user 15 already follows
        public void FollowingAResumeKeepsTheOtherUsersEntry()
        {
            // AttentionedList is a semicolon-terminated list of user ids, seeded with 15.
            object id = new TDataAccess().ExecuteScalar("insert into ZPResumeInfo (A0101,active,AttentionedList) values ('关注候选',1,'15;') select @@IDENTITY");
            Signed.As<dataController>(5, "user5").addattentioned("{\"type\":1,\"ids\":[" + id + "]}");
            // Following appends 5, and the expected 15;5; shows that the earlier entry is kept and
            // the new one also ends with a semicolon.
            Assert.Equal("15;5;", new TDataAccess().ExecuteScalar("select AttentionedList from ZPResumeInfo where ID=" + id).ToString());
        }
    }
}
