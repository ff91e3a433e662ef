/*
 * Saves a candidate's "other information" by replacing that resume's row in ZPResumeInfoOther with
 * a new row built only from the non-null fields of a dynamic input. Column names and quoted values
 * are gathered in two parallel lists. A delete followed by an insert then goes out as one SQL
 * batch, stamped with the current user's ID and the server time. A success object is returned
 * whenever no exception is thrown.
 */
using System;
using System.Linq;
using SelsaRio.Entity;
using SelsaRio.UI.Model;

namespace SelsaRio.Logic
{
    public partial class CandidateLogic : BaseLogic
    {
        /// <summary>
        /// 修改其他信息
        /// </summary>
        public object  SaveCVSentOther(dynamic cd)
        {
            LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();


            string sql = "";

            // Both lists grow in step, and every entry ends with a comma so that "creuser,credate"
            // can be appended without trimming.
            string columnList = "";
            string valueList = "";

            if (cd.candidateId != null)
            {
                // Single quotes are doubled, so O'Neil becomes 'O''Neil' inside the SQL literal.
                columnList += "resumeid,"; valueList += "'" + cd.candidateId.ToString().Replace("'", "''") + "'" + ",";
            }
            if (cd.interviewTime != null)
            {
                columnList += "interviewTime,"; valueList += "'" + cd.interviewTime.ToString().Replace("'", "''") + "'" + ",";
            }
            if (cd.onboardTime != null)
            {
                columnList += "onboardTime,"; valueList += "'" + cd.onboardTime.ToString().Replace("'", "''") + "'" + ",";
            }
            if (cd.salary != null)
            {
                columnList += "salary,"; valueList += "'" + cd.salary.ToString().Replace("'", "''") + "'" + ",";
            }
            if (cd.marrySituation != null)
            {
                columnList += "marrySituation,"; valueList += "'" + cd.marrySituation.ToString().Replace("'", "''") + "'" + ",";
            }
            if (cd.reason != null)
            {
                columnList += "reason,"; valueList += "'" + cd.reason.ToString().Replace("'", "''") + "'" + ",";
            }
            if (cd.others != null)
            {
                columnList += "others,"; valueList += "'" + cd.others.ToString().Replace("'", "''") + "'" + ",";
            }
            if (cd.advantage != null)
            {
                columnList += "advantage,"; valueList += "'" + cd.advantage.ToString().Replace("'", "''") + "'" + ",";
            }
            if (cd.expectSalary != null)
            {
                columnList += "expectSalary,"; valueList += "'" + cd.expectSalary.ToString().Replace("'", "''") + "'" + ",";
            }


            // This test only works because resumeid is always appended first.
            if (columnList != "resumeid,") //如果只有主键，则没有更多更新，不新增记录。
            {
                // This replaces the row rather than updating it, so old values for fields sent as
                // null are lost.
                sql = "delete from ZPResumeInfoOther where ResumeID='" + cd.candidateId.ToString().Replace("'", "''") + "'";

                // getdate() gives the database server's time, not this machine's.
                sql += " insert into ZPResumeInfoOther ("+columnList +  "creuser,credate) values (" + valueList + user.UserID.ToString() + ",getdate())";
                dataAccess.ExecuteNonQuery(sql);

            }


            return new { result = true, msg = "", id = "" };
        }
 
    }
}
