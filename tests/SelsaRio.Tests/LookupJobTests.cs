using LsDataAccess;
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
            int id = System.Convert.ToInt32(new TDataAccess().ExecuteScalar("insert into KeyCustomer (CName) values (N'星辰科技'); select @@IDENTITY"));
            var c = Signed.As<dataController>();
            string add = "{\"tablename\":\"BM_DEPTCompany\",\"flag\":1,\"companyid\":" + id + ",\"parentbm\":\"0\",\"mc\":\"";
            // Top-level department codes start at "10" and go up by one, so the second department
            // gets "11" and MapCnt becomes 2.
            Assert.Contains("\"data\":\"10\"", Signed.Json(c.modifydeptcompany(add + "研发部\"}")));
            Assert.Contains("\"data\":\"11\"", Signed.Json(c.modifydeptcompany(add + "销售部\"}")));
            Assert.Equal("2", new TDataAccess().ExecuteScalar("select MapCnt from KeyCustomer where ID=" + id).ToString());
        }

        [Fact]
        public void OnlyAListedMaintainerAddsDepartmentsWhenMaintainersEditTheMap()
        {
            // With EditFrameworkRight at 1, only people listed in MaintenancePerson may add
            // departments.
            new TDataAccess().ExecuteNonQuery("insert into ySysParams (ParamName,ParamValue) values ('EditFrameworkRight','1')");
            int id = System.Convert.ToInt32(new TDataAccess().ExecuteScalar("insert into KeyCustomer (CName,MaintenancePerson) values (N'维护科技','15,'); select @@IDENTITY"));
            string add = "{\"tablename\":\"BM_DEPTCompany\",\"flag\":1,\"companyid\":" + id + ",\"parentbm\":\"0\",\"mc\":\"研发部\"}";
            // User 5 is refused although "5," is a substring of the list "15,".
            Assert.Contains("只有维护者才能新增修改", Signed.Json(Signed.As<dataController>(5).modifydeptcompany(add)));
            Assert.Contains("\"data\":\"10\"", Signed.Json(Signed.As<dataController>(15).modifydeptcompany(add)));
        }

        [Fact]
        public void CityTreeNestsDistrictsUnderTheirCity()
        {
            // The district 3101 names 31 as its parentbm, so it must be nested inside Shanghai's
            // children.
            new TDataAccess().ExecuteNonQuery("insert into BM_AB (BM0000,MC0000,parentbm) values ('31',N'上海',''),('3101',N'浦东新区','31')");
            string json = Signed.Json(Signed.As<dataController>().cityopen());
            // [^\]]* keeps the match within Shanghai's children array, so a district listed
            // elsewhere does not satisfy it.
            Assert.Matches("\"上海\".*\"children\":\\[\\{[^\\]]*\"浦东新区\"", json);
        }
    }
}
