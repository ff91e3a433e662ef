/*
 * Checks two conversions: ConvertCandidate turning API-style JSON into a Candidate, and
 * KeyDataPanel.CreateControls building field definitions for a new record. In the panel tests the
 * signed-in user's id becomes the creator default, some fields get fixed defaults and some are
 * hidden. Those tests insert ySysColumns rows, clear KeyShareData, build the panel and then look
 * up each TDBField by column name.
 */
using System.Collections;
using System.Linq;
using LsDataAccess;
using LsHrBusiness.DBStruct;
using Newtonsoft.Json;
using SelsaRio.Entity.ConvertModels;
using SelsaRio.Entity.PageModels;
using SelsaRio.KeyWinControl;
using Xunit;

namespace SelsaRio.Tests
{
    public class ConvertCandidateTests
    {
        [Fact]
        public void JsonObjectsAreReadWholeAndBareValuesAsIdOrOptionCode()
        {
            // owner is a bare number read as an id, education is a bare option code, function is a
            // whole object, and status is a code that is expected to map to nothing.
            ConvertCandidate c = JsonConvert.DeserializeObject<ConvertCandidate>(
                "{\"owner\":5,\"education\":\"Master\",\"function\":{\"id\":3,\"name\":\"IT\"},\"status\":\"Active\"}");
            Candidate candidate = c.ConvertToStandarModel(c);
            Assert.Equal(5, candidate.owner.id);
            // The option code Master resolves to the zh_CN label 硕士.
            Assert.Equal("硕士", candidate.education.zh_CN);
            Assert.Equal("IT", candidate.function.name);
            Assert.Null(candidate.status);
        }
    }

    [Collection("Database")]
    public class KeyDataPanelTests
    {
        [Fact]
        public void NewResumeTakesTheUserAsCreatorAndHidesSystemFields()
        {
            new TDataAccess().ExecuteNonQuery("insert into ySysColumns (tablename,colname,ColType,ColNull,ColDefault,EditFormat,ColVisible,columnid,colorder) values "
                + "('ZPResumeInfo','CreUser','INT','1','','',1,9001,1),('ZPResumeInfo','CVStatus','NVARCHAR','1','','',1,9002,2),"
                + "('ZPResumeInfo','A0110','NVARCHAR','1','','',1,9003,3)");
            // Runs between the metadata inserts and CreateControls, and the assertions rely on the
            // new ySysColumns rows being used.
            KeyShareData.ClearSystemData();
            // The query for ID=0 matches no row, so the panel is built for a new record; the first
            // argument 5 is the value expected as the creator default.
            ArrayList fields = new KeyDataPanel().CreateControls(5, "select * from ZPResumeInfo where ID=0",
                new[] { new TUpdateTable("ZPResumeInfo", "ID=0") }, new TDataPanelInterface(true, true), 0);
            TDBField Field(string name) => fields.Cast<TDBField>().First(f => f.ColName == name);
            Assert.Equal("5", Field("CreUser").ColDefault);
            // ColVisible 2 differs from the 1 that was seeded, and A0110 drops from 1 to 0, so
            // CreateControls overrides the stored visibility.
            Assert.Equal(2, Field("CreUser").ColVisible);
            Assert.Equal("想看机会", Field("CVStatus").ColDefault);
            Assert.Equal(0, Field("A0110").ColVisible);
        }

        [Fact]
        public void NewProjectTakesTheUserAsCreatorAndHidesTheCounts()
        {
            new TDataAccess().ExecuteNonQuery("insert into ySysColumns (tablename,colname,ColType,ColNull,ColDefault,EditFormat,ColVisible,columnid,colorder) values "
                + "('KeyProject','PCreater','NVARCHAR','1','','',1,9011,1),('KeyProject','PStatus','NVARCHAR','1','','',1,9012,2),"
                + "('KeyProject','CVCnt','INT','1','','',1,9013,3)");
            KeyShareData.ClearSystemData();
            ArrayList fields = new KeyDataPanel().CreateControls(5, "select * from KeyProject where ID=0",
                new[] { new TUpdateTable("KeyProject", "ID=0") }, new TDataPanelInterface(true, true), 0);
            TDBField Field(string name) => fields.Cast<TDBField>().First(f => f.ColName == name);
            // As for résumés, the creator field takes the user's 5, while PStatus gets the fixed
            // default 0 and the count column CVCnt is hidden.
            Assert.Equal("5", Field("PCreater").ColDefault);
            Assert.Equal("0", Field("PStatus").ColDefault);
            Assert.Equal(0, Field("CVCnt").ColVisible);
        }
    }
}
