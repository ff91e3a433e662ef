/*
 * Tests client department maps, document map moves and the city tree through dataController and
 * BasicLogic. Each test seeds its own KeyCustomer or tree rows with SQL. It then calls the action
 * or logic method with a JSON request and checks the serialized reply or the rows left behind. Two
 * tests fill parent 10 with children so that adding or moving one more department must fail. They
 * then check that the existing child rows kept their place.
 */
using System.Linq;
using LsDataAccess;
using SelsaRio.Core;
using SelsaRio.Logic;
using SelsaRio.UI.Controllers.rest;
using Xunit;

namespace SelsaRio.Tests
{
    /// <summary>J38 org trees (a client's department map), J39 lookup lists and the UI locale file.</summary>
    [Collection("Database")]
    public class LookupJobTests
    {
        [Fact]
        public void ClientDepartmentsTakeTheNextFreeCode()
        {
            // @@IDENTITY in the same batch returns the new KeyCustomer ID.
            int id = System.Convert.ToInt32(new TDataAccess().ExecuteScalar("insert into KeyCustomer (CName) values (N'星辰科技'); select @@IDENTITY"));
            var c = Signed.As<dataController>();
            // The JSON stops after the opening quote of mc, so each call appends a department name
            // and the closing brace.
            string add = "{\"tablename\":\"BM_DEPTCompany\",\"flag\":1,\"companyid\":" + id + ",\"parentbm\":\"0\",\"mc\":\"";
            // The first top-level department (parentbm 0) must get code 10 and the second 11;
            // after that MapCnt must read 2.
            Assert.Contains("\"data\":\"10\"", Signed.Json(c.modifydeptcompany(add + "研发部\"}")));
            Assert.Contains("\"data\":\"11\"", Signed.Json(c.modifydeptcompany(add + "销售部\"}")));
            // The scalar is compared as text, so the column's numeric type does not matter.
            Assert.Equal("2", new TDataAccess().ExecuteScalar("select MapCnt from KeyCustomer where ID=" + id).ToString());
        }

        [Fact]
        public void OnlyAListedMaintainerAddsDepartmentsWhenMaintainersEditTheMap()
        {
            // With EditFrameworkRight set to 1, edits are limited to the ids in the customer's
            // MaintenancePerson, stored as comma-terminated text.
            new TDataAccess().ExecuteNonQuery("insert into ySysParams (ParamName,ParamValue) values ('EditFrameworkRight','1')");
            int id = System.Convert.ToInt32(new TDataAccess().ExecuteScalar("insert into KeyCustomer (CName,MaintenancePerson) values (N'维护科技','15,'); select @@IDENTITY"));
            string add = "{\"tablename\":\"BM_DEPTCompany\",\"flag\":1,\"companyid\":" + id + ",\"parentbm\":\"0\",\"mc\":\"研发部\"}";
            // User 5 is not in the list and must get the refusal text. User 15 is listed and must
            // get code 10.
            Assert.Contains("只有维护者才能新增修改", Signed.Json(Signed.As<dataController>(5).modifydeptcompany(add)));
            Assert.Contains("\"data\":\"10\"", Signed.Json(Signed.As<dataController>(15).modifydeptcompany(add)));
        }

        [Fact]
        public void AddingADepartmentUnderAFullParentFailsAndMovesNoChild()
        {
            int id = System.Convert.ToInt32(new TDataAccess().ExecuteScalar("insert into KeyCustomer (CName) values (N'满员科技'); select @@IDENTITY"));
            // Appends 89 child rows coded 1010 to 1098 under parent 10 to one multi-row VALUES
            // list.
            string full = string.Concat(Enumerable.Range(10, 89).Select(i => ",(" + id + ",'10" + i + "','10')"));
            // Departments 10 and 11 sit at the top level with an empty ParentBM.
            new TDataAccess().ExecuteNonQuery("insert into BM_DEPTCompanyAll (CompanyID,BM0000,ParentBM) values (" + id + ",'10',''),(" + id + ",'11','')" + full);
            // The new department would go under 10 and take 11 as its child.
            string add = "{\"tablename\":\"BM_DEPTCompany\",\"flag\":1,\"companyid\":" + id + ",\"parentbm\":\"10\",\"childbm\":\"11\",\"mc\":\"新部门\"}";
            Assert.Contains("\"status\":false", Signed.Json(Signed.As<dataController>().modifydeptcompany(add)));
            // Exactly one row coded 11 must remain, so the failed add neither moved nor duplicated
            // it.
            Assert.Equal(1, new TDataAccess().ExecuteScalar("select count(1) from BM_DEPTCompanyAll where BM0000='11' and CompanyID=" + id));
        }

        [Fact]
        public void MovingADepartmentUnderAFullParentFailsAndKeepsItsChildren()
        {
            int id = System.Convert.ToInt32(new TDataAccess().ExecuteScalar("insert into KeyCustomer (CName) values (N'满编科技'); select @@IDENTITY"));
            // This time parent 10 gets 90 children, coded 1010 to 1099.
            string full = string.Concat(Enumerable.Range(10, 90).Select(i => ",(" + id + ",'10" + i + "','10')"));
            // Department 11 is inserted last in its own statement so that @@IDENTITY returns its
            // row id, which the move request sends as IDENTITY. Row 1110 is its child.
            object moved = new TDataAccess().ExecuteScalar("insert into BM_DEPTCompanyAll (CompanyID,BM0000,ParentBM) values (" + id + ",'10',''),(" + id + ",'1110','11')" + full + "; insert into BM_DEPTCompanyAll (CompanyID,BM0000,ParentBM) values (" + id + ",'11',''); select @@IDENTITY");
            // MoveDeptCompany takes the parsed request and the company id by ref, and it must
            // report status false.
            Assert.False(new BasicLogic().MoveDeptCompany(JsonParser.FormatJson("{\"companyid\":" + id + ",\"IDENTITY\":" + moved + ",\"id\":\"11\",\"parent_id\":\"10\"}"), ref id).status);
            // Row 1110 must still sit under 11, showing that the refused move left the subtree
            // alone.
            Assert.Equal("11", new TDataAccess().ExecuteScalar("select ParentBM from BM_DEPTCompanyAll where BM0000='1110' and CompanyID=" + id));
        }

        [Fact]
        public void MovingADocumentMapNodeUnderAFullParentFailsAndKeepsItsChildren()
        {
            // The layout matches the department move test but uses BM_DocumentMapAll keyed by
            // ListID 7; the request's companyid carries the same 7.
            string full = string.Concat(Enumerable.Range(10, 90).Select(i => ",(7,'10" + i + "','10')"));
            object moved = new TDataAccess().ExecuteScalar("insert into BM_DocumentMapAll (ListID,BM0000,ParentBM) values (7,'10',''),(7,'1110','11')" + full + "; insert into BM_DocumentMapAll (ListID,BM0000,ParentBM) values (7,'11',''); select @@IDENTITY");
            // This is only the ref argument MoveDocumentMap needs, starting at 0.
            int list = 0;
            Assert.False(new BasicLogic().MoveDocumentMap(JsonParser.FormatJson("{\"companyid\":7,\"IDENTITY\":" + moved + ",\"id\":\"11\",\"parent_id\":\"10\"}"), ref list).status);
            Assert.Equal("11", new TDataAccess().ExecuteScalar("select ParentBM from BM_DocumentMapAll where BM0000='1110' and ListID=7"));
        }

        [Fact]
        public void CityTreeNestsDistrictsUnderTheirCity()
        {
            // City 31 sits at the top level and district 3101 sits under it with parentbm 31.
            new TDataAccess().ExecuteNonQuery("insert into BM_AB (BM0000,MC0000,parentbm) values ('31',N'上海',''),('3101',N'浦东新区','31')");
            string json = Signed.Json(Signed.As<dataController>().cityopen());
            // The regex needs the district's name inside the first object of the city's children
            // array, with no closing bracket before it.
            Assert.Matches("\"上海\".*\"children\":\\[\\{[^\\]]*\"浦东新区\"", json);
        }
    }
}
