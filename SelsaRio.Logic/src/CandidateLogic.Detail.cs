/*
 * Handles resume operations for the candidate detail view: saving tags with a history row,
 * suggesting tag, school and major names from cached global views, reading contact and
 * supplementary fields, running the AI resume parse, and loading the detail record while counting
 * the user's daily views. Each database method creates its own TDataAccess and embeds its values
 * directly in the SQL text. Most methods return anonymous objects carrying ok, data and msg, or a
 * plain entity.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using SelsaRio.Entity.Basic;

namespace SelsaRio.Logic
{
    public partial class CandidateLogic:BaseLogic
    {
        /// <summary>
        /// Tags arrive comma-separated and are stored semicolon-separated, with single quotes
        /// doubled. The history insert must run before the update, because its select reads the
        /// current A9901 as OldA9901; in the other order the log would record the new value as the
        /// old one. cd.id is parsed with int.Parse while the SQL is built, so a non-numeric id
        /// throws before any statement runs.
        /// </summary>
        public object AddTagNew(dynamic cd)
        {
            LsDataAccess.TDataAccess ld=new LsDataAccess.TDataAccess ();
            string sql = "";

            sql = "insert into ZPResume_M_Note (LastUser,LastDate,ResumeID,OldA9901,NewA9901)  select " + user.UserID.ToString() + ",getdate(),ID,A9901,'" + cd.tags.ToString().Replace(",", ";").Replace("'", "''") + "' from ZPResumeInfo where ID=" + int.Parse(cd.id.ToString()).ToString();

            ld.ExecuteNonQuery(sql);

            // A0117 is stamped with the current time to the minute, in yyyy-MM-dd HH:mm form.
            sql = "update ZPResumeInfo set A9901='" + cd.tags.ToString().Replace(",", ";").Replace("'", "''") + "',A0117='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "' where id=" + int.Parse(cd.id.ToString()).ToString();
            ld.ExecuteNonQuery(sql);
            List<Entity.PageModels.Tag> tagL = new List<Entity.PageModels.Tag>();
            var result = new { ok = true, data = tagL };
            return result;
        }

        /// <summary>
        /// Suggests tags by substring, using a LIKE '%text%' row filter on the cached tag view. A
        /// null argument is treated as an empty string. Quotes are doubled so the filter expression
        /// still parses.
        /// </summary>
        public List<object> GetSimilarTag(string tag)
        {
            List<object> l1 = new List<object>();
            DataView dv = GlobalView.GetGlobalTag();
            dv.RowFilter = "MC0000 like '%" + (tag ?? "").Replace("'", "''") + "%'";
            foreach (DataRowView dr in dv)
            {
                l1.Add(dr["MC0000"].ToString());
            }
            return l1;
        }

        /// <summary>
        /// Same substring lookup as GetSimilarTag, run against the cached school view.
        /// </summary>
        public List<object> GetSimilarSchool(string tag)
        {
            List<object> l1 = new List<object>();
            DataView dv = GlobalView.GetGlobalSchool();
            dv.RowFilter = "MC0000 like '%" + (tag ?? "").Replace("'", "''") + "%'";
            foreach (DataRowView dr in dv)
            {
                l1.Add(dr["MC0000"].ToString());
            }
            return l1;
        }

        /// <summary>
        /// Same substring lookup as GetSimilarTag, run against the cached major view.
        /// </summary>
        public List<object> GetSimilarMajor(string tag)
        {
            List<object> l1 = new List<object>();
            DataView dv = GlobalView.GetGlobalMajor();
            dv.RowFilter = "MC0000 like '%" + (tag ?? "").Replace("'", "''") + "%'";
            foreach (DataRowView dr in dv)
            {
                l1.Add(dr["MC0000"].ToString());
            }
            return l1;
        }

        public List<basic_candidate> GetSimilarCandidate(string name)
        {
            List<basic_candidate> l1 = new List<basic_candidate>();
            return l1;
        }

        /// <summary>
        /// Returns true only when the DemoSystem parameter, trimmed, equals "1". A missing row or a
        /// DBNull value gives false.
        /// </summary>
        public bool GetDetailRight(int id)
        {
            LsDataAccess.TDataAccess ld = new LsDataAccess.TDataAccess();
            string sql = "";
            //获得演示系统控制

            sql = "select ParamValue from ysysparams where paramname='DemoSystem'";
            object o = ld.ExecuteScalar(sql);
            // DBNull is tested first and null second, so a row with no value and an absent row
            // both fall through to false.
            if (!Convert.IsDBNull(o) && o != null && o.ToString().Trim() == "1")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same DemoSystem check as the overload above.
        /// </summary>
        public bool GetDetailRight()
        {
            LsDataAccess.TDataAccess ld = new LsDataAccess.TDataAccess();
            string sql = "";
            //获得演示系统控制

            sql = "select ParamValue from ysysparams where paramname='DemoSystem'";
            object o = ld.ExecuteScalar(sql);
            if (!Convert.IsDBNull(o) && o != null && o.ToString().Trim() == "1")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reads the name (a0101) and email (a0122) for one resume. If no row matches, both come
        /// back as empty strings and ok is still true. The reader is closed before the connection
        /// object.
        /// </summary>
        public object GetEMailByID(int id)
        {
            LsDataAccess.TDataAccess ld=new LsDataAccess.TDataAccess ();
            string sql = "";
            string email = "";
            string name = "";

            sql = "select a0101,a0122 from zpresumeinfo where id="+id.ToString ();
            System.Data.SqlClient.SqlDataReader dr = ld.ExecuteReader(sql);
            while (dr.Read())
            {
                email = dr["a0122"].ToString();
                name = dr["a0101"].ToString();
            }
            dr.Close();
            ld.Close();
            var result = new {ok=true,name=name,data=email,msg=""};
            return result;
        }

        /// <summary>
        /// Returns ok=false in two cases: when the AI flag parameter is "0", or when the resume
        /// cannot be loaded. If the parser returns null, ok is still true and both lists stay
        /// empty.
        /// </summary>
        public object ParsingResume(int id)
        {
            if (GlobalView.GetAIRightFlagParam() == "0")
            {
                dynamic result= new { ok = false, data = "", msg = "系统没有开通AI功能，请联系供应商。" };
                return result;
                
            }
            ParsingResume.ResumeBadGood resumeBadGood = new ParsingResume.ResumeBadGood();
            ParsingResume.sqlConcateno sqlConcateno = new ParsingResume.sqlConcateno();
            ParsingResume.ZPResumeInfo resume = sqlConcateno.getResume(id);
            if (resume == null)
            {
                dynamic result = new { ok = false, data = "", msg = "没有获得AI结果" };
                return result;
            }

            ParsingResume.ParsingResumeHighlights resumeHighlights = new ParsingResume.ParsingResumeHighlights();
            ParsingResume.ParseResutle parseResutle = resumeHighlights.parsingResumeMain(resume);
            if (parseResutle != null)
            {
                // Bad and good findings are copied into the separate alBad and alGood lists of the
                // returned object.
                foreach (var item in parseResutle.badInfo) resumeBadGood.alBad.Add(item);
                foreach (var item in parseResutle.goodInfo) resumeBadGood.alGood.Add(item);
            }
            var result1 = new { ok = true, data = resumeBadGood, msg = "操作成功"};
            return result1;
        }

        /// <summary>
        /// ISNULL makes every selected column an empty string instead of DBNull, so each ToString
        /// yields "" for missing data. With no matching row, a default object is returned; if
        /// several rows match, the last one wins.
        /// </summary>
        public object GetCVSentOther(int rid)
        {
            LsDataAccess.TDataAccess ld=new LsDataAccess.TDataAccess ();
            string sql="";
            basic_cvsentother t1=new basic_cvsentother ();
            //2018-3-7 增加“期望薪资”期望薪资expectSalary
            sql = "select isnull(expectSalary,'') expectSalary,ISNULL(interviewTime,'') interviewTime,ISNULL(onboardTime,'') onboardTime,ISNULL(salary,'') salary,ISNULL(marrySituation,'') marrySituation,ISNULL(reason,'') reason,ISNULL(others,'') others,ISNULL(advantage,'') advantage from ZPResumeInfoOther where resumeid=" + rid.ToString();
            DataView q = ld.ExecuteWithQuery(sql).Tables[0].DefaultView;
            foreach (DataRowView z in q)
            {
                t1.interviewTime = z["interviewTime"].ToString();
                t1.onboardTime = z["onboardTime"].ToString();
                t1.salary = z["salary"].ToString();
                t1.marrySituation = z["marrySituation"].ToString();
                t1.reason = z["reason"].ToString();
                t1.others = z["others"].ToString();
                t1.advantage = z["advantage"].ToString();
                //2018-3-7 增加“期望薪资”期望薪资expectSalary
                t1.expectSalary = z["expectSalary"].ToString();
            }
            return t1;

        }




        /// <summary>
        /// An id of -88 is replaced by the highest resume ID created by the current user. That user
        /// must own at least one resume, or int.Parse fails on the empty scalar result.
        /// </summary>
        public new object GetDetail(int id)
        {
            LsDataAccess.TDataAccess ld = new LsDataAccess.TDataAccess();
            string sql = "";
            if (id == -88)
            {
                sql = "select max(ID) from ZPResumeInfo where CreUser="+user.UserID.ToString ();
                id = int.Parse (ld.ExecuteScalar(sql).ToString ());
            }
            // Any exception from the counting queries is swallowed, so a counting failure never
            // stops the detail from loading. Only the limit branch returns null.
            try
            {
                // Daily view counting applies only when GlobalDorneRenZhaoPin is not 1.
                if (GlobalView.GlobalDorneRenZhaoPin != 1)
                {
                    //2017-2-23 关键酷数据看看次数，如果超过1000次将被关闭账户
                    sql = "select isnull(CVDetailCnt,0) from KeyCVPRCUCnt where A0188=" + user.UserID.ToString() + " and YyyyMmDd='" + DateTime.Now.ToString("yyyy-MM-dd") + "'";
                    object cnt1 = ld.ExecuteScalar(sql);
                    // On the first view of the day, a row is inserted with a count of 0 and
                    // nothing is incremented. The second view then raises the count to 1.
                    if (Convert.IsDBNull(cnt1) || cnt1 == null)
                    {
                        sql = "insert into KeyCVPRCUCnt (A0188,YyyyMmDd,CVDetailCnt) values (" + user.UserID.ToString() + ",'" + DateTime.Now.ToString("yyyy-MM-dd") + "',0)";
                        ld.ExecuteNonQuery(sql);
                        cnt1 = 0;
                    }
                    else
                    {
                        // For example, a stored count of 1000 sets LoginErrCnt to 110 for the user
                        // and returns null instead of the detail, so callers must handle a null
                        // result.
                        if (Int32.Parse(cnt1.ToString()) > 999)
                        {
                            sql = "update a01 set LoginErrCnt=110 where a0188=" + user.UserID.ToString();
                            ld.ExecuteNonQuery(sql);
                            return null;
                        }
                        else
                        {
                            sql = "update KeyCVPRCUCnt set CVDetailCnt=isnull(CVDetailCnt,0)+1 where a0188=" + user.UserID.ToString();
                            ld.ExecuteNonQuery(sql);
                        }

                    }
                }
            }
            catch (Exception) { }
            // The detail is loaded for the resolved id, scoped to the current user.
            return GlobalCandidate.GetBasicCandidateByID(id, user.UserID);
           
        }   


    }
}
