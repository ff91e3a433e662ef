/*
 * Tests OA actions on oaController, invoiceController and newsController. These cover attendance
 * clock-ins and filters, travel, leave, invoices, revenue shares, refunds, key contacts and news.
 * Most tests seed Key* rows directly through Sql or ClientJobTests.Seed, call one action and check
 * the serialized JSON or a stored column. The rows the default controller must see are seeded for
 * user -99, and one test signs in as 9301 instead.
 */
using LsDataAccess;
using SelsaRio.Entity.OA;
using SelsaRio.UI.Controllers.rest;
using Xunit;

namespace SelsaRio.Tests
{
    /// <summary>OA jobs: attendance, travel, leave, invoices, key contacts, news.</summary>
    [Collection("Database")]
    public class OAJobTests
    {
        /// <summary>
        /// Returns ExecuteNonQuery's bool; the callers ignore it.
        /// </summary>
        static bool Sql(string sql) => new TDataAccess().ExecuteNonQuery(sql);

        [Fact] // J49
        public void ArrivalIsInTheAttendanceList()
        {
            var c = Signed.As<oaController>();
            // An empty JSON object is enough to clock in.
            Assert.Contains("\"status\":true", Signed.Json(c.addArrival("{}")));
            string json = Signed.Json(c.attencelist(new AttenceQuery { page = 1, paginate_by = 20 }));
            // The arrival time must come back as two-digit hours and minutes.
            Assert.Matches("\"arrival\":\"\\d\\d:\\d\\d\"", json);
        }

        [Fact] // J50
        public void ATravelAddedIsListed()
        {
            // The travel row is seeded directly, so only the list action is exercised.
            Sql("insert into KeyTravel (Type,TRY,TA0188,TargetCompany,TargetAdd,BeginTime,Remark,CreUser,CreDate) values ('出差','Administrator','-99','远方客户','成都',getdate(),'拜访',-99,getdate())");
            Assert.Contains("远方客户", Signed.Json(Signed.As<oaController>().travellist(new TravelQuery { page = 1, paginate_by = 20 })));
        }

        [Fact] // J51
        public void ALeaveAskedForIsListedAsNotYetApproved()
        {
            // SPStatus is stored as literal text, and the list must echo it.
            Sql("insert into KeyLeave (A0188,Type,BeginTime,EndTime,Remark,CreUser,CreDate,SPStatus,LeaveHour) values (-99,'事假',getdate(),getdate(),'搬家',-99,getdate(),'尚未批准',16)");
            string json = Signed.Json(Signed.As<oaController>().absencelist(new AbsenceQuery { page = 1, paginate_by = 20 }));
            Assert.Contains("搬家", json);
            Assert.Contains("尚未批准", json);
        }

        [Fact] // J51: a leave edited by another user stays on its owner's attendance
        public void ALeaveEditedByAnotherUserMarksItsOwnersAttendance()
        {
            // An attendance row for 9302 must already exist on the leave day for the edit to mark.
            Sql("insert into KeyKQ (A0188,KQDate) values (9302,'2023-04-10')");
            // The leave belongs to 9302 and was created by 9302, but the edit below comes from the
            // default controller.
            int id = ClientJobTests.Seed("insert into KeyLeave (A0188,Type,BeginTime,EndTime,CreUser,CreDate,SPStatus) values (9302,'事假','2023-04-10','2023-04-10',9302,getdate(),'尚未批准')");
            // An edit sending absencetype sick must write the sick-leave name into HaveLeave on
            // the owner's attendance row.
            Signed.As<oaController>().addabsence("{\"id\":" + id + ",\"absencetype\":\"sick\",\"startDate\":\"2023-04-10\",\"endDate\":\"2023-04-10\",\"reason\":\"看病\"}");
            Assert.Equal("病假", new TDataAccess().ExecuteScalar("select HaveLeave from KeyKQ where A0188=9302 and KQDate='2023-04-10'"));
        }

        [Fact] // J52
        public void AnInvoiceRequestedForAPlacementIsListedAsApplying()
        {
            // Chains the rows by id: the contract belongs to the client, while the note and the
            // fee row belong to the job order and résumé 52.
            int cid = ClientJobTests.Client("Invoice Client J52"), pid = ClientJobTests.Seed("insert into KeyProject (PCustomer) values ('" + cid + "')");
            int note = ClientJobTests.Seed("insert into KeyProjectPRNote (PID,RID) values (" + pid + ",52)");
            int ht = ClientJobTests.Seed("insert into keycustomer_ht (CustomerID,invoiceTitle) values (" + cid + ",'发票抬头公司')");
            Sql("insert into KeyProject_LY (PID,ResumeID,ProjectMoney) values (" + pid + ",52,36000)");
            // sendinvoice takes the request and the KeyProjectPRNote id; clientContract points at
            // the contract whose invoiceTitle the list must show.
            Signed.As<invoiceController>().sendinvoice("{\"clientContract\":" + ht + ",\"estimatepaymentReceivedDate\":\"2025-01-31\",\"note\":\"首款\",\"finance\":0,\"customReceiver\":\"王会计\"}", note);
            string json = Signed.Json(Signed.As<oaController>().invoicelist(new InvoiceQuery { page = 1, paginate_by = 20, status = "applying" }));
            Assert.Contains("\"title\":\"发票抬头公司\"", json);
            // The 36000 fee must serialize as 36000.0, the form Json.NET gives a double.
            Assert.Contains("\"money\":36000.0", json);
            // The applying filter must return the invoice with status text 02.
            Assert.Contains("\"status\":{\"text\":\"02\",\"value\":\"applying\"}", json);
        }

        [Fact] // an offer fee with cents (a float column)
        public void InvoiceDetailsShowAFeeWithCents()
        {
            int pid = ClientJobTests.Seed("insert into KeyProject (PCustomer) values ('" + ClientJobTests.Client("Invoice Client C") + "')");
            int note = ClientJobTests.Seed("insert into KeyProjectPRNote (PID,RID,ModifyUser) values (" + pid + ",53,-99)");
            Sql("insert into KeyProject_LY (PID,ResumeID,ProjectMoney) values (" + pid + ",53,36000.5)");
            // The 36000.5 fee must keep its half unit rather than be rounded.
            Assert.Contains("\"invoiceAmount\":36000.5", Signed.Json(Signed.As<invoiceController>().details(note)));
        }

        [Fact] // revenue assignment: the consultant's share shows in the invoice details
        public void AnAssignedRevenueShowsInTheInvoiceDetails()
        {
            int pid = ClientJobTests.Seed("insert into KeyProject (PCustomer) values ('" + ClientJobTests.Client("Invoice Client A") + "')");
            int note = ClientJobTests.Seed("insert into KeyProjectPRNote (PID,RID,ModifyUser) values (" + pid + ",54,-99)");
            // Three rows tie résumé 54 to the job order: the project résumé, the pay row and the
            // fee row.
            Sql("insert into KeyProjectResume (PID,RID) values (" + pid + ",54) insert into KeyCusHT_Pay (PID,ResumeID) values (" + pid + ",54) insert into KeyProject_LY (PID,ResumeID) values (" + pid + ",54)");
            // Sends 40 percent of a 20000 fee as 8000 of revenue for user -99.
            Signed.As<oaController>().invoiceassign("{\"jobid\":" + pid + ",\"candidateid\":54,\"feeCharge\":20000,\"assignments\":[{\"user_id\":-99,\"percent\":40,\"revenue\":8000}]}");
            Assert.Contains("\"revenue\":8000", Signed.Json(Signed.As<invoiceController>().details(note)));
        }

        [Fact]
        public void APartialRefundSharesTheReducedAssignmentToTheCent()
        {
            // An assignment of 12345679.9 with a share of 30 for user -99.
            int assign = ClientJobTests.Seed("insert into KeyLY_Pay1 (AssignMoney) values (12345679.9)");
            int share = ClientJobTests.Seed("insert into KeyLYMoneyCash1 (PayID,A0188,LYID,AssignValue) values (" + assign + ",-99,0,30)");
            int pay = ClientJobTests.Seed("insert into KeyCusHT_Pay (AssignID,PayMoney,MoneyRev) values (" + assign + ",12345679.9,12345679.9)");
            // A partial refund with fee 1 against the pay row.
            Assert.Contains("\"status\":true", Signed.Json(Signed.As<oaController>().refundmoney("{\"type\":\"partly\",\"id\":" + pay + ",\"fee\":1,\"date\":\"2025-02-01\",\"note\":\"部分退款\"}")));
            // The reduced amount is 12345679.9 - 1 = 12345678.9, and 30 percent of that is
            // 3703703.67. The share would be 3703703.97 if the refund were ignored.
            Assert.Equal(3703703.67, System.Convert.ToDouble(new TDataAccess().ExecuteScalar("select Revenue from KeyLYMoneyCash1 where ID=" + share)));
        }

        [Fact] // J53
        public void AKeyContactAddedIsListed()
        {
            Sql("insert into KeyConnect (FID,CName,CMobile,CreUser,CreDate,LastDate) values (0,'要联系人','13900000053',-99,getdate(),getdate())");
            string json = Signed.Json(Signed.As<oaController>().keyconnectlist(new KeyConnectQuery { page = 1, paginate_by = 20 }));
            // The list keeps the column name CName as the JSON key.
            Assert.Contains("\"CName\":\"要联系人\"", json);
        }

        [Fact] // J53: a key contact shared with a user but with no maintainer still shows its share list
        public void AKeyContactWithoutMaintainerShowsItsShareList()
        {
            // ShareList holds user ids as comma-terminated text, and no maintainer is set.
            int id = System.Convert.ToInt32(new TDataAccess().ExecuteScalar("insert into KeyConnect (FID,CName,CreUser,CreDate,LastDate,ShareList) values (0,'共享联系人',-99,getdate(),getdate(),'15,'); select @@IDENTITY"));
            string json = Signed.Json(Signed.As<oaController>().getKeyConnectById(id));
            // User 15 must appear first in sharelist.
            Assert.Contains("\"sharelist\":[{\"id\":15", json);
        }

        [Fact] // a contact added through the form has no résumé id
        public void AKeyContactAddedThroughTheFormShowsItsShareFlag()
        {
            var c = Signed.As<oaController>();
            // The data field of the reply carries the new contact's id as a string.
            string id = (string)Newtonsoft.Json.Linq.JObject.Parse(Signed.Json(c.makekeyconnect("{\"CName\":\"表单联系人\",\"fid\":0,\"ishare\":1}")))["data"];
            // ishare must come back as the string "1", although it was sent as a number.
            Assert.Contains("\"ishare\":\"1\"", Signed.Json(c.getKeyConnectById(int.Parse(id))));
        }

        [Fact]
        public void AKeyContactListFilteredByStatusIsListed()
        {
            Sql("insert into KeyConnect (FID,CName,CMobile,CreUser,CreDate,LastDate) values (0,'筛选联系人','13900000054',-99,getdate(),getdate())");
            // A newly seeded contact must still appear when the status filter is applying.
            string json = Signed.Json(Signed.As<oaController>().keyconnectlistmorefield(new KeyConnectQuery { page = 1, paginate_by = 20, status = "applying" }));
            Assert.Contains("筛选联系人", json);
        }

        [Fact] // J54
        public void NewsAddedIsListed()
        {
            // The news item is added through oaController but read through newsController's list.
            Signed.As<oaController>().addnews("{\"title\":\"年会通知\",\"content\":\"周五年会\"}");
            Assert.Contains("年会通知", Signed.Json(Signed.As<newsController>().list(new SelsaRio.Entity.Query.CommonQuery { page = 1, paginate_by = 20 })));
        }

        [Fact] // a second clock-in and the closing land on the day's row, which today's filter finds
        public void ClockInTwiceThenClosingIsOneRowForToday()
        {
            var c = Signed.As<oaController>();
            // Two arrivals and then one closing, all on the same day.
            c.addArrival("{}"); c.addArrival("{}"); c.addClosing("{}");
            // byfilter -8885 limits the list to today's rows.
            string json = Signed.Json(c.attencelist(new AttenceQuery { page = 1, paginate_by = 20, byfilter = -8885 }));
            // Exactly one entry may carry both an arrival and a closing time.
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(json, "\"arrival\":\"\\d\\d:\\d\\d\"[^}]*\"closing\":\"\\d\\d:\\d\\d\""));
            // KeyKQ must hold a single row for -99, so the second clock-in updated the day's row
            // rather than adding one.
            Assert.Equal("1", new TDataAccess().ExecuteScalar("select count(1) from KeyKQ where A0188=-99").ToString());
        }

        [Fact] // J49: the overtime filter lists those who left after 18:00, not those who came late or left early
        public void TheOvertimeFilterListsLateLeavers()
        {
            Sql("insert into A01 (A0188,A0101,Dept_Code,A0191,Deleted) values (9303,'加班员工','01',1,0)");
            // The first day starts at 09:40 and ends at 17:30, while the second ends at 20:30, so
            // only the second ends after 18:00.
            Sql("insert into KeyKQ (A0188,KQDate,MorningBegin,AfternoonEnd,remark) values (9303,'2023-03-06','09:40','17:30','迟到早退日')");
            Sql("insert into KeyKQ (A0188,KQDate,MorningBegin,AfternoonEnd,remark) values (9303,'2023-03-07','08:50','20:30','加班日')");
            // byfilter -8886 selects overtime, and lastDate__gt and lastDate__lt bound a range
            // that holds both seeded days.
            string json = Signed.Json(Signed.As<oaController>().attencelist(new AttenceQuery { page = 1, paginate_by = 20, byfilter = -8886, lastDate__gt = "2023-03-01", lastDate__lt = "2023-03-10" }));
            Assert.Contains("加班日", json);
            Assert.DoesNotContain("迟到早退日", json);
        }

        [Fact] // J49: a staff member's list keeps his department (A01 and B01 both hold Dept_Code)
        public void AStaffMemberSeesTheAttendanceOfHisDepartment()
        {
            // Employee 9301 is placed in Dept_Code 01, and the -99 row is dated yesterday by the
            // local clock.
            Sql("insert into A01 (A0188,A0101,Dept_Code,A0191,Deleted) values (9301,'考勤员工','01',1,0) insert into KeyKQ (A0188,KQDate,remark) values (-99,'" + System.DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + "','同部门考勤')");
            // Signed in as 9301, with paginate_by 1000 so the seeded row stays on the first page.
            string json = Signed.Json(Signed.As<oaController>(9301, "U9301").attencelist(new AttenceQuery { page = 1, paginate_by = 1000 }));
            Assert.Contains("同部门考勤", json);
        }
    }
}
