/*
 * Checks TDataAccess on its own: a statement reports success as a bool and keeps its error in
 * LastException, text and binary parameters round-trip, and a transaction can be rolled back.
 * TWebUser's department filter and role rights are then checked against seeded rows.
 */
using System.Data;
using System.Data.SqlClient;
using LsDataAccess;
using Xunit;

namespace SelsaRio.Tests
{
    /// <summary>
    /// xUnit runs the classes in the "Database" collection one after another, never in parallel,
    /// since they share one database.
    /// </summary>
    [Collection("Database")]
    public class TDataAccessTests
    {
        [Fact]
        public void ExecuteNonQueryIsTrueWhenTheStatementRunsEvenWithoutRows()
        {
            TDataAccess da = new TDataAccess();
            // An update that matches no row still counts as success.
            Assert.True(da.ExecuteNonQuery("update ySysParams set ParamValue='1' where ParamName='NoSuchParam'"));
            Assert.Null(da.LastException);
        }

        [Fact]
        public void ExecuteNonQueryReportsAnErrorAsFalseAndKeepsIt()
        {
            TDataAccess da = new TDataAccess();
            // The SqlException is caught and kept, not thrown.
            Assert.False(da.ExecuteNonQuery("update NoSuchTable set x=1"));
            Assert.IsAssignableFrom<SqlException>(da.LastException);
        }

        [Fact]
        public void TextAndImageParametersRoundTrip()
        {
            byte[] annex = { 0, 1, 2, 250, 255 };
            SqlCommand cmd = new SqlCommand("insert into ZPResumeInfo_3 (ResumeID,Content) values (@ResumeID,@Content) "
                + "insert into ZPResumeInfo_Annex (ZPResumeInfo_ID,Annex) values (@ResumeID,@photo)");
            cmd.Parameters.AddWithValue("@ResumeID", 7001);
            // Chinese and accented characters must come back unchanged from the Text parameter's
            // column.
            cmd.Parameters.Add("@Content", SqlDbType.Text).Value = "简历 résumé";
            // The bytes include 0 and 255, so both ends of the byte range must survive.
            cmd.Parameters.Add("@photo", SqlDbType.Image).Value = annex;
            TDataAccess da = new TDataAccess();
            Assert.True(da.ExecuteNonQuery(cmd));
            Assert.Equal("简历 résumé", da.ExecuteScalar("select Content from ZPResumeInfo_3 where ResumeID=7001"));
            Assert.Equal(annex, (byte[])da.ExecuteScalar("select Annex from ZPResumeInfo_Annex where ZPResumeInfo_ID=7001"));
        }

        [Fact]
        public void RollBackUndoesTheTransaction()
        {
            TDataAccess da = new TDataAccess();
            da.BeginTransaction();
            // The insert runs inside the transaction begun on this same instance.
            Assert.True(da.ExecuteNonQuery("insert into ZPResumeInfo_3 (ResumeID,Content) values (7002,'x')"));
            da.RollBack();
            // With the row rolled back, ExecuteScalar yields null.
            Assert.Null(da.ExecuteScalar("select ResumeID from ZPResumeInfo_3 where ResumeID=7002"));
        }
    }

    [Collection("Database")]
    public class TWebUserTests
    {
        [Fact]
        public void TableFilterKeepsTheUsersDepartmentAndBelow()
        {
            TDataAccess da = new TDataAccess();
            Assert.True(da.ExecuteNonQuery("insert into A01 (A0188,Dept_Code) values (9001,'0102') insert into A01 (A0188,Dept_Code) values (9002,'010203') insert into A01 (A0188,Dept_Code) values (9003,'02')"));
            // The fragment is joined straight after "and", so it brings its own leading separator.
            // For user 9001 in 0102 it keeps 0102 and 010203 but not 02.
            string filter = SelsaRio.Core.TWebUser.GetTableFilter("", "A01", 9001);
            DataTable t = da.ExecuteWithQuery("select A0188 from A01 where A0188>9000 and" + filter + " order by A0188").Tables[0];
            Assert.Equal(new[] { 9001, 9002 }, new[] { (int)t.Rows[0][0], (int)t.Rows[1][0] });
            Assert.Equal(2, t.Rows.Count);
        }

        [Fact]
        public void RightsComeFromTheUsersRoles()
        {
            Assert.True(new TDataAccess().ExecuteNonQuery("insert into ySysActorAssign (A0188,ActorID) values (9011,77) insert into ySysFuncAssign (ActorID,Func_Code) values (77,'231001')"));
            Assert.True(SelsaRio.Core.TWebUser.HaveRight("231001", 9011));
            // A right on the child 231001 grants no right on its parent 2310, only the page right
            // checked next.
            Assert.False(SelsaRio.Core.TWebUser.HaveRight("2310", 9011));
            Assert.True(SelsaRio.Core.TWebUser.HavePageRight("2310", 9011));
            Assert.False(SelsaRio.Core.TWebUser.HaveRight("231001", 9012));
            // User -99 has 000103 though no role was seeded for it.
            Assert.True(SelsaRio.Core.TWebUser.HaveRight("000103", -99));
        }
    }

    /// <summary>
    /// This class is outside the "Database" collection, so xUnit may run it alongside those.
    /// </summary>
    public class LicenceTests
    {
        [Fact]
        public void LicenceRefusesWithoutLicence()
        {
            TDataAccess da = new TDataAccess();
            Assert.True(da.Method4(da.Method1()) < 0);
            Assert.Equal("", da.Method2());
        }
    }
}
