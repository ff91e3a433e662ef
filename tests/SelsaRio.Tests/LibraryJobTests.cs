/*
 * Tests the document library, the knowledge base and the folder tree through documentController,
 * knowledgeController and folderController. Rows go straight into ZPListInfo, ZPZSInfo and the
 * folder and assignment tables. List, note, mapping and folder actions are then called as given
 * user ids, and their JSON is searched. Some tests send the text "null" as a filter and expect it
 * to filter nothing. Others check that folder rights and paging follow the current user and the
 * current query, not whatever ran before.
 */
using LsDataAccess;
using SelsaRio.Core;
using SelsaRio.UI.Controllers.rest;
using Xunit;

namespace SelsaRio.Tests
{
    /// <summary>J35 documents library, J36 knowledge base, J37 folders.</summary>
    [Collection("Database")]
    public class LibraryJobTests
    {
        static int Row(string sql) => System.Convert.ToInt32(new TDataAccess().ExecuteScalar(sql + "; select @@IDENTITY"));

        [Fact]
        public void DocumentNoteIsCountedInTheList()
        {
            // The N prefix keeps the Chinese title as Unicode; the document is active and owned by
            // a0188 -99.
            int id = Row("insert into ZPListInfo (Title,CreDate,active,a0188) values (N'行业报告',getdate(),1,-99)");
            var c = Signed.As<documentController>();
            c.addnote("{\"ids\":[" + id + "],\"note\":\"已读\"}");
            string json = Signed.Json(c.list(new DocumentQuery { page = 1, paginate_by = 10 }));
            // The expected text pins the field order and values: originname, external_id 0, the
            // id, then note_count 1 after the single note.
            Assert.Contains("\"originname\":\"行业报告\",\"external_id\":0,\"id\":" + id + ",\"note_count\":1", json);
        }

        [Fact]
        public void AMappingIsChangedOnlyByItsMaintainers()
        {
            // MapMaintenanceUser is a comma-ended id list. With "15,", user 5 must get the refusal
            // message while user 15 gets status true.
            int id = Row("insert into ZPListInfo (Title,CreDate,active,a0188,Mapping,MapMaintenanceUser) values (N'组织架构',getdate(),1,15,1,'15,')");
            Assert.Contains("只有维护人才能修改", Signed.Json(Signed.As<documentController>(5).addmapping("{\"id\":" + id + ",\"title\":\"改过的架构\"}")));
            Assert.Contains("\"status\":true", Signed.Json(Signed.As<documentController>(15).addmapping("{\"id\":" + id + ",\"title\":\"改过的架构\"}")));
        }

        [Fact]
        public void KnowledgeDocumentNoteIsCountedInTheList()
        {
            int id = Row("insert into ZPZSInfo (Title,CreDate,Active,A0188) values (N'面试技巧',getdate(),1,-99)");
            var c = Signed.As<knowledgeController>();
            // The note is added through knowledgeController, the same controller whose list must
            // then count it.
            c.addnote("{\"ids\":[" + id + "],\"note\":\"有用\"}");
            string json = Signed.Json(c.list(new DocumentQuery { page = 1, paginate_by = 10 }));
            Assert.Contains("\"originname\":\"面试技巧\"", json);
            // The id and note_count are checked as adjacent fields, apart from the title check.
            Assert.Contains("\"id\":" + id + ",\"note_count\":1", json);
        }

        [Fact] // each user's knowledge list keeps to the folders assigned to him, whoever listed before him
        public void KnowledgeListKeepsToEachUsersAssignedFolders()
        {
            // Two inserts run in one batch: folder 0701 is assigned to user 16 and folder 0702 to
            // user 17.
            new TDataAccess().ExecuteNonQuery("insert into KeyZSFolderAssign (BM0000,A0188) values ('0701',16) insert into KeyZSFolderAssign (BM0000,A0188) values ('0702',17)");
            Row("insert into ZPZSInfo (Title,CreDate,Active,A0188,FolderID) values (N'十七的知识',getdate(),1,-99,'0702')");
            // User 16 lists first and must not see the 0702 document; user 17 then lists and must
            // see it.
            Assert.DoesNotContain("十七的知识", Signed.Json(Signed.As<knowledgeController>(16).list(new DocumentQuery { page = 1, paginate_by = 10 })));
            Assert.Contains("十七的知识", Signed.Json(Signed.As<knowledgeController>(17).list(new DocumentQuery { page = 1, paginate_by = 10 })));
        }

        [Fact] // a later page of a knowledge list comes from its own query, whatever list ran a page 1 since
        public void KnowledgePageTwoKeepsToItsOwnQuery()
        {
            // Folder 0731 gets two documents with different CreDate values, and the older one is
            // expected on page 2 at one item per page.
            Row("insert into ZPZSInfo (Title,CreDate,Active,A0188,FolderID) values (N'翻页甲一','2021-01-02',1,-99,'0731')");
            Row("insert into ZPZSInfo (Title,CreDate,Active,A0188,FolderID) values (N'翻页甲二','2021-01-01',1,-99,'0731')");
            Row("insert into ZPZSInfo (Title,CreDate,Active,A0188,FolderID) values (N'翻页乙一','2021-01-01',1,-99,'0732')");
            var k = Signed.As<knowledgeController>();
            var d = new documentController();
            // The document controller shares the knowledge controller's HttpContext, so anything
            // either one keeps there is visible to the other.
            d.ControllerContext = new System.Web.Mvc.ControllerContext(k.ControllerContext.HttpContext, new System.Web.Routing.RouteData(), d);
            // Page 1 of another folder runs in between, and page 2 of F0731 must still return that
            // folder's second document.
            k.list(new DocumentQuery { page = 1, paginate_by = 1, folder_id = "F0731" });
            k.list(new DocumentQuery { page = 1, paginate_by = 1, folder_id = "F0732" });
            Assert.Contains("翻页甲二", Signed.Json(k.list(new DocumentQuery { page = 2, paginate_by = 1, folder_id = "F0731" })));
            k.list(new DocumentQuery { page = 1, paginate_by = 1, folder_id = "F0731" });
            // The second round puts the document list's page 1 for the same folder between the two
            // knowledge pages.
            d.list(new DocumentQuery { page = 1, paginate_by = 1, folder_id = "F0731" });
            Assert.Contains("翻页甲二", Signed.Json(k.list(new DocumentQuery { page = 2, paginate_by = 1, folder_id = "F0731" })));
        }

        [Fact]
        public void FolderAddedIsInTheUsersTree()
        {
            var c = Signed.As<folderController>();
            // A folder added under parent "0" is expected to get the id "0001", which holds only
            // while this user has no candidate folders yet.
            Assert.Contains("\"id\":\"0001\"", Signed.Json(c.add("{\"external_type\":\"candidate\",\"name\":\"热门人选\",\"parent_id\":\"0\"}")));
            Assert.Contains("\"name\":\"热门人选\"", Signed.Json((System.Web.Mvc.ActionResult)c.list("candidate")));
        }

        [Fact] // the task folders listed after a delete leave the deleted folder out
        public void TaskFolderDeletedLeavesTheList()
        {
            var c = Signed.As<folderController>(9301, "U9301");
            // User 9301 is used only here, and the new folder's id is read from the reply so the
            // delete can name it.
            string id = Newtonsoft.Json.Linq.JObject.Parse(Signed.Json(c.add("{\"external_type\":\"tasks\",\"name\":\"待删任务夹\",\"parent_id\":\"0\"}")))["id"].ToString();
            Assert.Contains("待删任务夹", Signed.Json((System.Web.Mvc.ActionResult)c.list("tasks")));
            c.delete("{\"external_type\":\"tasks\",\"id\":\"" + id + "\"}");
            Assert.DoesNotContain("待删任务夹", Signed.Json((System.Web.Mvc.ActionResult)c.list("tasks")));
        }

        [Fact] // a user with rights on a subfolder only sees it under its parent
        public void ASubfolderGrantedAloneStaysUnderItsParent()
        {
            // Parent 0801 has child 08010001, and only the child is assigned to user 18.
            new TDataAccess().ExecuteNonQuery("insert into KeyCustomerFolder (BM0000,MC0000,ParentBM) values ('0801',N'华东客户','') insert into KeyCustomerFolder (BM0000,MC0000,ParentBM) values ('08010001',N'上海客户','0801') insert into ySysCustomerFolderAssign (BM0000,A0188) values ('08010001',18)");
            var tree = Newtonsoft.Json.Linq.JArray.Parse(Signed.Json((System.Web.Mvc.ActionResult)Signed.As<folderController>(18).list("custom_client_folder")));
            // In the tree, ids are the folder code with a leading "1", so the child 08010001 must
            // appear as the first child of node 10801.
            Assert.Equal("108010001", (string)tree.SelectToken("[?(@.id=='10801')].children[0].id"));
        }

        [Fact]
        public void DocumentsAreListedWhenNoPageSizeIsGiven()
        {
            Row("insert into ZPListInfo (Title,CreDate,active,a0188) values (N'默认页长文档',getdate(),1,-99)");
            // paginate_by is left unset, and the document must still be listed.
            Assert.Contains("默认页长文档", Signed.Json(Signed.As<documentController>().list(new DocumentQuery { page = 1 })));
        }

        [Fact] // a title sent as the text null filters nothing
        public void DocumentsAreListedWhenTheTitleIsSentAsNull()
        {
            Row("insert into ZPListInfo (Title,CreDate,active,a0188) values (N'无题名文档',getdate(),1,-99)");
            Assert.Contains("无题名文档", Signed.Json(Signed.As<documentController>().list(new DocumentQuery { page = 1, paginate_by = 10, originname = "null" })));
        }

        [Fact] // a keyword sent as the text null filters nothing
        public void DocumentsAreListedWhenTheKeywordIsSentAsNull()
        {
            Row("insert into ZPListInfo (Title,CreDate,active,a0188) values (N'无关键词文档',getdate(),1,-99)");
            Assert.Contains("无关键词文档", Signed.Json(Signed.As<documentController>().list(new DocumentQuery { page = 1, paginate_by = 10, content = "null" })));
        }

        [Fact] // a folder sent as the text null filters nothing
        public void DocumentsAreListedWhenTheFolderIsSentAsNull()
        {
            Row("insert into ZPListInfo (Title,CreDate,active,a0188) values (N'无文件夹文档',getdate(),1,-99)");
            // Elsewhere folder_id is sent with an F before the folder code, as in the next test.
            Assert.Contains("无文件夹文档", Signed.Json(Signed.As<documentController>().list(new DocumentQuery { page = 1, paginate_by = 10, folder_id = "null" })));
        }

        [Fact] // dates sent as the text null filter nothing
        public void DocumentsAreListedWhenTheDatesAreSentAsNull()
        {
            Row("insert into ZPListInfo (Title,CreDate,active,a0188) values (N'无日期文档',getdate(),1,-99)");
            Assert.Contains("无日期文档", Signed.Json(Signed.As<documentController>().list(new DocumentQuery { page = 1, paginate_by = 10, dateAdded__gt = "null", dateAdded__lt = "null" })));
        }

        [Fact]
        public void AFoldersDocumentsAreListed()
        {
            // FolderID is stored as the bare code, while the query names the folder as "F0077".
            Row("insert into ZPListInfo (Title,CreDate,active,a0188,FolderID) values (N'文件夹文档',getdate(),1,-99,'0077')");
            Assert.Contains("文件夹文档", Signed.Json(Signed.As<documentController>().list(new DocumentQuery { page = 1, paginate_by = 10, folder_id = "F0077" })));
        }

        [Fact]
        public void KnowledgeDocumentFiledInAFavouritesFolderIsListedThere()
        {
            int id = Row("insert into ZPZSInfo (Title,CreDate,Active,A0188) values (N'谈判要点',getdate(),1,-99)");
            var f = Signed.As<folderController>();
            // The knowledge folder id comes from the add reply and is used as is, with no F added,
            // both for addto and for the list.
            string folder = Newtonsoft.Json.Linq.JObject.Parse(Signed.Json(f.add("{\"external_type\":\"knowledge\",\"name\":\"收藏知识\",\"parent_id\":\"0\"}")))["id"].ToString();
            Assert.Contains("\"result\":true", Signed.Json(f.addto("{\"external_type\":\"knowledge\",\"id\":\"" + folder + "\",\"ids\":[" + id + "]}")));
            Assert.Contains("谈判要点", Signed.Json(Signed.As<knowledgeController>().list(new DocumentQuery { folder_id = folder, page = 1, paginate_by = 10 })));
        }

        [Fact]
        public void AFolderSharedWithOneUserIsInTheirTreeOnly()
        {
            // Folder 0501 was created by user 7 and is shared through the comma-ended list '15,'.
            new TDataAccess().ExecuteNonQuery("insert into ZPListInfoSCFolder (BM0000,MC0000,ParentBM,CreUser,SPeople) values ('0501',N'共享给十五','',7,'15,')");
            string json = Signed.Json((System.Web.Mvc.ActionResult)Signed.As<folderController>(15).list("document"));
            Assert.Contains("\"name\":\"共享给十五\"", json);
            // The owner shows as user 7 with empty English and Chinese names.
            Assert.Contains("\"user\":{\"englishName\":\"\",\"chineseName\":\"\",\"id\":7}", json);
            Assert.DoesNotContain("共享给十五", Signed.Json((System.Web.Mvc.ActionResult)Signed.As<folderController>(5).list("document")));
        }
    }
}
