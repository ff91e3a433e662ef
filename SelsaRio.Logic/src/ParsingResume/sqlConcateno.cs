/*
 * Loads one resume and its education and work history from the database, turning each DataRow into
 * a ZPResumeInfo, Education or Work object. getResume reads the resume row and then calls
 * getEducation and getJob with that row's ID; both query their table by ResumeID, sorted by YearB.
 * Every read goes through sqlView, which makes a new TDataAccess for each query, so the class
 * holds no shared state between calls. Two private helpers wrap ExecuteNonQuery for writes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using LsDataAccess;

namespace SelsaRio.Logic.ParsingResume
{
    public class sqlConcateno
    {
        /// <summary>
        /// Runs a query and returns only the first table of the result set.
        /// </summary>
        private DataTable sqlView(string strSql)
        {
            TDataAccess sql = new TDataAccess();
            DataTable dt = sql.ExecuteWithQuery(strSql).Tables[0];
            return dt;
        }
        private bool updateInfo(string sql)
        {
            TDataAccess  sqlcon=new TDataAccess ();
            bool sqlbool = sqlcon.ExecuteNonQuery(sql);
            return sqlbool;
        }
        /// <summary>
        /// Unlike updateInfo, any exception from the write is caught here and reported as false.
        /// </summary>
        private bool insertInfo(string sql)
        {
            TDataAccess sqlcon = new TDataAccess();
            try
            {
                bool sqlbool = sqlcon.ExecuteNonQuery(sql);
                return sqlbool;
            }
            catch (Exception)
            {
                
            }
            return false;
        }

        /// <summary>
        /// With no matching row this returns a new ZPResumeInfo with default fields and edu and
        /// work left unset. With several rows, each pass overwrites the same object, so the last
        /// row wins.
        /// </summary>
        public ZPResumeInfo getResume(int id)
        {
            string sql = "SELECT z.ID,z.A0103,z.A0124 FROM ZPResumeInfo z where id="+ id;
            DataTable dt = sqlView(sql);
            ZPResumeInfo resume =new ZPResumeInfo();
            foreach (DataRow dr in dt.Rows)
            {
                resume.ID =Convert.ToInt32 (dr["ID"]);
                if (dr["A0103"] != null)
                {
                    resume.A0103 = dr["A0103"].ToString();
                }
                else
                {
                    resume.A0103 = "";
                }
                if (dr["A0124"] != null)
                {
                    // Appending "" turns the value into a string, so a DBNull value becomes an
                    // empty string.
                    resume.A0124 = dr["A0124"] + "";
                }
                // The child lists are loaded with the ID read from the row, not the id argument.
                resume.edu=getEducation(resume.ID);
                resume.work = getJob(resume.ID);
            }
            return resume;
        }
        public List<Education> getEducation(int resumeId)
        {
        string sql = "";
        // Rows come back sorted by YearB as stored, so the list order follows that column.
        sql = "select ID,YearB,YearE,School,F1,F2,detail from ZPResumeEdu where ResumeID=" + resumeId+" order by YearB";
            DataTable dt = sqlView (sql);
            List<Education> edu = new List<Education>();
           Education e;
            foreach (DataRow dr in dt.Rows)
            {
              e = new Education();
                if (dr["ID"] != null)
                {
                    e.ID = Convert.ToInt32(dr["ID"]);
                }
                // A row whose YearB is DBNull or empty is skipped entirely and is never added to
                // the list.
                if (!dr["YearB"].Equals(DBNull.Value) && !"".Equals(dr["YearB"].ToString()))
                {
                    if (!dr["YearB"].Equals(DBNull.Value))
                    {
                        // The value is cut to its first 50 characters; a 60-character YearB keeps
                        // characters 0 to 49.
                        e.YearB = dr["YearB"] + "";
                        if (e.YearB.Length > 50)
                        {
                            e.YearB = e.YearB.Substring(0, 50);
                        }
                    }
                    
                    if (!dr["YearE"].Equals(DBNull.Value))
                    {
                        e.YearE = dr["YearE"] + "";
                        // If YearE contains this marker text, the whole value is replaced by the
                        // current year, e.g. "2019-至今" becomes the current year as four digits.
                        if (e.YearE.Contains("至今"))
                        {
                            e.YearE = DateTime.Now.Year.ToString();
                        }
                        // The truncation runs after the marker check, so a replaced year is never
                        // cut.
                        if (e.YearE.Length > 50)
                        {
                            e.YearE = e.YearE.Substring(0, 50);
                        }
                    }

                    if (!dr["F2"].Equals(DBNull.Value))
                    {
                        e.F2 = dr["F2"] + "";
                    }
                    if (!dr["F1"].Equals(DBNull.Value))
                    {
                        e.F1 = dr["F1"] + "";
                    }
                    if (!dr["School"].Equals(DBNull.Value))
                    {
                        e.School = dr["School"] + "";
                    }
                    if (!dr["detail"].Equals(DBNull.Value))
                    {
                        e.detail = dr["detail"].ToString();
                    }
                    edu.Add(e);
                }
            }
            return edu;
        }
        /// <summary>
        /// jobId is compared with the ResumeID column, so callers pass a resume ID, as getResume
        /// does.
        /// </summary>
        public List<Work> getJob(int jobId)
        {
        string sql = "";
            sql = "select ID,YearB,YearE,Company,F1,F5 from ZPResumeWork where ResumeID=" + jobId+" order by YearB";
            DataTable dt = sqlView(sql);
            List<Work> w = new List<Work>();
            Work ww;
            foreach (DataRow dr in dt.Rows)
            {
            ww=new Work();
            if (dr["ID"] != null)
            {
                ww.ID = Convert.ToInt32(dr["ID"]);
            }
            // As in getEducation, rows with a missing or empty YearB are left out of the result.
            if (!dr["YearB"].Equals(DBNull.Value) && !"".Equals(dr["YearB"].ToString()))
            {
                if (!dr["YearB"].Equals(DBNull.Value))
                { 
                    ww.YearB = dr["YearB"] + "";
                    if (ww.YearB.Length > 50)
                    {
                        ww.YearB = ww.YearB.Substring(0, 50); 
                    }
                }
                
                    if (!dr["YearE"].Equals(DBNull.Value))
                    {
                        // Unlike getEducation, YearE here is not cut to 50 characters; only the
                        // marker replacement below applies.
                        ww.YearE = dr["YearE"] + "";

                        if (ww.YearE.Contains("至今"))
                        {
                            ww.YearE = DateTime.Now.Year.ToString();
                        }
                    }
                    if (!dr["Company"].Equals(DBNull.Value))
                    {
                        ww.Company = dr["Company"] + "";
                    }

                    if (!dr["F1"].Equals(DBNull.Value))
                    {
                        ww.F1 = dr["F1"] + "";
                    }
                    if (!dr["F5"].Equals(DBNull.Value))
                    {
                        ww.F5 = dr["F5"].ToString();
                    }
                    w.Add(ww);
                }
                
            }
            return w;
        }
    }

}
