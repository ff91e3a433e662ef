using System.Data;
using System.Data.SqlClient;
using LsDataAccess;
using Xunit;

namespace SelsaRio.Tests
{
    [Collection("Database")]
    public class TDataAccessTests
    {
        [Fact]
        public void ExecuteNonQueryIsTrueWhenTheStatementRunsEvenWithoutRows()
        {
            TDataAccess da = new TDataAccess();
            Assert.True(da.ExecuteNonQuery("update ySysParams set ParamValue='1' where ParamName='NoSuchParam'"));
            Assert.Null(da.LastException);
        }

        [Fact]
        public void ExecuteNonQueryReportsAnErrorAsFalseAndKeepsIt()
        {
            TDataAccess da = new TDataAccess();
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
            cmd.Parameters.Add("@Content", SqlDbType.Text).Value = "简历 résumé";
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
            Assert.True(da.ExecuteNonQuery("insert into ZPResumeInfo_3 (ResumeID,Content) values (7002,'x')"));
            da.RollBack();
            Assert.Null(da.ExecuteScalar("select ResumeID from ZPResumeInfo_3 where ResumeID=7002"));
        }
    }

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
