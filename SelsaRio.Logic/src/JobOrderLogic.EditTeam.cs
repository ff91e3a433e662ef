/*
 * Rewrites a job's team: one batch deletes the job's keyprojectgroup rows and inserts a row per
 * user, then KeyProject gets the main consultant and a reset status, and the sync service is
 * notified.
 */
namespace SelsaRio.Logic
{
    public partial class JobOrderLogic : BaseLogic
    {
        #region
        public Entity.BaseEntity<string, string> editTeam(dynamic data)
        {

            LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();

            string updateSql = "";
            string insertSql = "";
            // Stays "0" if no user is "Main Consultant"; with several, the last wins.
            string mainConsultant = "0";
            foreach (dynamic user in data.users)
            {
                insertSql += (" insert into keyprojectgroup (PID,A0188,Type) values (@PID," + ToSqlNumber((object)user.user_id) + ",'" + ToSqlText((object)user.type) + "')");//修改团队

                if (user.type == "Main Consultant")
                {
                    mainConsultant = ToSqlNumber((object)user.user_id);
                }
            }

            // An empty users list skips the delete, so the old team stays while the update still
            // runs.
            if (insertSql.Trim() != "")
            {             
                insertSql = "delete from keyprojectgroup where PID=@PID" + insertSql;
                // The job id replaces @PID as text throughout the batch.
                insertSql = insertSql.Replace("@PID", ToSqlNumber((object)data.jobid.ToString()));

                dataAccess.ExecuteNonQuery(insertSql);
            }
            updateSql = ("update KeyProject set lastupdatedate=getdate(),MainConsultant=" + mainConsultant) + ",PStatus='0' where ID=" + ToSqlNumber((object)data.jobid.ToString());

            dataAccess.ExecuteNonQuery(updateSql);

            HaoLieYou.SynchService synchService = new HaoLieYou.SynchService();
            synchService.UpdateKeyProjectGroupPStatus(GlobalView.GetHHGuid(), GlobalProject.GetHLYPID(data.jobid.ToString()), 1);

            return new Entity.BaseEntity<string, string> { status = true, data = "", message = "操作成功" };
        }

        private static string ToSqlText(object value)
        {
            // Doubling single quotes keeps the value inside a SQL literal; null becomes empty.
            return value == null ? "" : value.ToString().Replace("'", "''");
        }
        #endregion
    }
}
