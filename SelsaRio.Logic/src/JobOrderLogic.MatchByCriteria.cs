/*
 * Builds a SQL filter over zpresumeinfo from the optional criteria in a dynamic object and uses it
 * to fill or refresh the KeyMatching rows tied to one project ID. The filter text is assembled
 * first, then appended either to an insert-select for a new project or to a KeyMatchingTemp
 * rebuild for an existing one. Both paths then adjust each matched resume's match_count and
 * MatchTime and store the project's KeyMatching row count in KeyProject.MatchCnt.
 */
using System;
using System.Linq;
using System.Web;
using SelsaRio.Entity;

namespace SelsaRio.Logic
{
    public partial class JobOrderLogic : BaseLogic
    {
        private void ExeProjectMatch(dynamic data,string strPID,bool newFlag)
        {
            try
            {
                LsDataAccess.TDataAccess t = new LsDataAccess.TDataAccess();
                string sql = "";

                // The always-true condition lets every filter below be appended with a leading
                // and, whichever of them apply.
                sql = " where 1=1 ";
                // Parsing as long throws on non-numeric input and normalizes the text, so "007"
                // becomes "7" before it is concatenated into the statements below.
                strPID = long.Parse(strPID).ToString();

                dynamic dt;
                if (data.salaryFrom != null && data.salaryEnd != null)
                {
                    if (TWebShareData.IsNum(data.salaryFrom) && TWebShareData.IsNum(data.salaryEnd))
                    {
                        int salaryF = int.Parse(data.salaryFrom);
                        int salaryT = int.Parse(data.salaryEnd);

                        // Both values count years back from the current year: with salaryFrom 25
                        // and salaryEnd 30 the range runs from the year thirty years ago to the
                        // year twenty-five years ago, so the larger value gives the lower bound.
                        sql += " and (A0103 between '" + (DateTime.Now.AddYears(-salaryT)).ToString("yyyy") + "' and '" + (DateTime.Now.AddYears(-salaryF)).ToString("yyyy") + "') ";
                    }
                }
                if (data.gender != null)
                {
                    if (data.gender == "1")     //男
                        sql += " and A0102='男' ";
                    else if (data.gender == "2")     //女
                        sql += " and A0102='女' ";
                }
                if (data.basicSalaryFrom != null && data.basicSalaryEnd != null && data.basicSalaryFrom != "" && data.basicSalaryEnd != "")
                {
                    sql += " and (A0104 between " + double.Parse((string)data.basicSalaryFrom.ToString()) + " and " + double.Parse((string)data.basicSalaryEnd.ToString()) + ") ";
                }

                // A value of "5000" is treated like an empty one and adds no bound.
                if (data.bestBG != null && data.bestBG.ToString() != "" && data.bestBG != "5000")
                {
                    sql += " and bestBG<=" + double.Parse((string)data.bestBG.ToString());
                }
                if (data.nationality != null && data.nationality.ToString() != "")
                {
                    sql += " and nationality='" + ((string)data.nationality.ToString()).Replace("'", "''") + "'";
                }

                // Each level matches itself and the levels listed after it; any other value adds
                // no condition.
                if (data.education != null)
                {
                    if (data.education == "本科")
                        sql += " and (ZPResumeInfo.A0124='本科' or ZPResumeInfo.A0124='硕士' or ZPResumeInfo.A0124='博士' or ZPResumeInfo.A0124='博士后') ";
                    else if (data.education == "硕士")
                        sql += " and (ZPResumeInfo.A0124='硕士' or ZPResumeInfo.A0124='博士' or ZPResumeInfo.A0124='博士后') ";
                    else if (data.education == "大专")
                        sql += " and (ZPResumeInfo.A0124='大专' or ZPResumeInfo.A0124='本科' or ZPResumeInfo.A0124='硕士' or ZPResumeInfo.A0124='博士' or ZPResumeInfo.A0124='博士后') ";
                }
                if (data.industry != null)
                {
                    sql += " and ZPResumeInfo.A02031='" + ((string)data.industry.ToString()).Replace("'", "''") + "'";
                }
                if (data.function != null)
                {
                    sql += " and ZPResumeInfo.A0204BM like '" + ((string)data.function.ToString()).Replace("'", "''") + "%'";
                }
                dt = data.city;
                if (dt != null && dt != "")
                {
                    // A null lookup result becomes an empty string, so the city condition is still
                    // added and compares against empty text.
                    string cityMC = GlobalView.GetGlobalCityMC(data.city.ToString());
                    sql += " and ZPResumeInfo.A0112='" + (cityMC ?? "").Replace("'", "''") + "'";
                }

                if (newFlag)
                {
                    // Every resume passing the filter gets a KeyMatching row with Val 50 and IsIn
                    // 0.
                    sql = "insert into KeyMatching (Val,RID,PID,IsIn,MatchDate,CreUser) select 50,ID," + strPID + ",0,getdate(),CreUser from zpresumeinfo " + sql;
                    t.ExecuteNonQuery(sql);

                    //20150430修改
                    //更新匹配个数
                    sql = "update KeyProject set MatchCnt=" + t.ExecuteScalar("select count(1) from KeyMatching where PID=" + strPID) + " where ID=" + strPID;

                    t.ExecuteNonQuery(sql);

                    // Every resume linked to the project gets its counter raised by one and its
                    // MatchTime refreshed.
                    string sqlU2 = "update zpresumeinfo set match_count=isnull(match_count,0)+1,MatchTime=getdate() where ID in (select RID from KeyMatching where PID=" + strPID + ")";
                    t.ExecuteNonQuery(sqlU2);
                }
                else
                {
                    //重算匹配信息
                    string sqlU1 = "update zpresumeinfo set match_count=isnull(match_count,0)-1 where ID in (select RID from KeyMatching where IsIn=0 and PID=" + strPID + ")";
                    // Decrementing all unconfirmed matches before the delete below means removed
                    // rows lose one, while rows that survive get it back from the later increment,
                    // leaving their count unchanged.
                    t.ExecuteNonQuery(sqlU1);

                    // The temp table is cleared for this project first so it holds only the
                    // current filter result.
                    sql = "delete from KeyMatchingTemp where PID=" + strPID + " insert into KeyMatchingTemp (RID,PID) select ID," + strPID.ToString() + " from zpresumeinfo " + sql;
                    t.ExecuteNonQuery(sql);

                    //删除系统筛选中不存在的简历
                    sql = "delete from KeyMatching where PID=" + strPID + " and RID not in ( select RID from KeyMatchingTemp where PID=" + strPID + " )";         //重算匹配信息
                    t.ExecuteNonQuery(sql);

                    // Only resumes not already linked to the project are added, marked with Val
                    // 51; existing rows keep their values.
                    sql = "insert into KeyMatching (Val,RID,PID,IsIn,MatchDate,CreUser) select 51,RID," + strPID.ToString() + ",0,getdate(),CreUser from KeyMatchingTemp where PID=" + strPID + " and RID not in (select RID from KeyMatching where PID=" + strPID + ")";
                    t.ExecuteNonQuery(sql);

                    string sqlU2 = "update zpresumeinfo set match_count=isnull(match_count,0)+1,MatchTime=getdate() where ID in (select RID from KeyMatching where IsIn=0 and PID=" + strPID + ")";
                    t.ExecuteNonQuery(sqlU2);

                    //20150430修改
                    //更新匹配个数
                    sql = "update KeyProject set MatchCnt=" + t.ExecuteScalar("select count(1) from KeyMatching where PID=" + strPID) + " where ID=" + strPID;

                    // The count is read after the delete and insert, so it reflects the refreshed
                    // set.
                    t.ExecuteNonQuery(sql);
                }

            }
            catch (Exception ee)
            {
                // The exception is rethrown unchanged, keeping its stack trace.
                throw;
            }
        }
    }
}
