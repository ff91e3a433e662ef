/*
 * Builds candidate lists for a recruiting project. Resumes go into KeyMatching, where rows with
 * IsIn 0 or null are the replaceable, unconfirmed matches, and related projects go into
 * KeySameProject. Three public matchers fill KeyMatching by different rules: criteria read from
 * the KeyProject row and handed to the private ExeProjectMatch, tags matched against resume text,
 * and a walk over KeyProjectPRNote stages that ranks resumes which advanced in projects sharing
 * candidates with this one. Three more fill KeySameProject by equal title, equal customer, or
 * equal industry and department with an overlapping location. On normal completion each public
 * method returns the resulting row count as a string in a BaseEntity, and any caught exception
 * becomes status false with data "0".
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.Web;
using System.Windows.Forms;
using SelsaRio.Core;
using SelsaRio.Entity;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ReturnEntity = SelsaRio.Entity.BaseEntity<bool, string, string>;

namespace SelsaRio.Logic
{
    /// <summary>
    ///岗位匹配类
    /// </summary>
    public partial class JobOrderLogic : BaseLogic
    {
        #region 岗位匹配业务逻辑

        #region 岗位匹配方法1（工资和基本匹配）
        /// <summary>
        /// 岗位匹配方法1（工资和基本匹配）
        /// </summary>
        /// <param name="id">项目ID</param>
        /// <returns>object</returns>
        public Object ExeProjectMatchByProjectID(int id)
        {
            // Loads the matching criteria of project id, runs the criteria matcher, then returns
            // how many unconfirmed KeyMatching rows the project now has. ExeProjectMatch catches
            // its own exceptions, so a failure inside it still ends here with status true and
            // whatever count remains.
            try
            {
                LsDataAccess.TDataAccess mj = new LsDataAccess.TDataAccess();
                string mysql = "";
                int salaryFrom = 0;  //岗位匹配-月薪-低
                int salaryEnd = 0;  //岗位匹配-月薪-高
                string gender = "";  //岗位匹配-对方性别
                int basicSalaryFrom = 0;  //岗位匹配-基本-低
                int basicSalaryEnd = 0;  //岗位匹配-基本-高
                int bestBG = 0;  //岗位匹配-简历必须评分X分
                string nationality = "";  //岗位匹配-国籍
                string education = "";  //岗位匹配-学历
                string industry = "";  //岗位匹配-行业
                string department = "";  //岗位匹配-部门
                string location = "";  //岗位匹配-地点
                // Every column is wrapped in isnull so the int.Parse calls below see 0 instead of
                // failing on a null. F4, F1, A0204 and F2 feed the gender, industry, department
                // and location filters.
                mysql = "select isnull(salaryFrom,0) salaryFrom,isnull(salaryEnd,0) salaryEnd,isnull(F4,'') F4,isnull(basicSalaryFrom,0) basicSalaryFrom,isnull(basicSalaryEnd,0) basicSalaryEnd,isnull(bestBG,0) bestBG,isnull(nationality,'') nationality,isnull(education,'') education,isnull(F1,'') F1,isnull(A0204,'') A0204,isnull(F2,'') F2 from KeyProject where ID=" + id.ToString();
                SqlDataReader ss = mj.ExecuteReader(mysql);
                // If no project has this ID the loop never runs, and every criterion keeps its
                // zero or empty default, which ExeProjectMatch treats as no filter at all.
                while (ss.Read())
                {
                    salaryFrom = int.Parse(ss["salaryFrom"].ToString());
                    salaryEnd = int.Parse(ss["salaryEnd"].ToString());
                    gender = ss["F4"].ToString();  //岗位匹配-性别
                    basicSalaryFrom = int.Parse(ss["basicSalaryFrom"].ToString());
                    basicSalaryEnd = int.Parse(ss["basicSalaryEnd"].ToString());
                    bestBG = int.Parse(ss["bestBG"].ToString());
                    nationality = ss["nationality"].ToString();
                    education = ss["education"].ToString();
                    industry = ss["F1"].ToString();
                    department = ss["A0204"].ToString();
                    location = ss["F2"].ToString();
                }
                // The reader is closed before ExeProjectMatch runs, and that method creates its
                // own TDataAccess for its work.
                ss.Close();
                mj.Close();

                // The KeyProject MatchCnt update happens inside ExeProjectMatch, so this method
                // only reads the count back afterwards.
                ExeProjectMatch(salaryFrom, salaryEnd, gender, basicSalaryFrom, basicSalaryEnd, bestBG, nationality, education, industry, department, location, id.ToString(), true);

                // Counts rows where IsIn is 0 or null, the same set ExeProjectMatch deleted and
                // refilled, so confirmed matches are left out of the returned number.
                mysql = "select count(1) from KeyMatching where PID=" + id.ToString() + " and isnull(IsIn,0)=0";
                string result = mj.ExecuteScalar(mysql).ToString();
                return new BaseEntity<string, string>() { status = true, data = result, message = "操作成功" };
            }
            catch (Exception)
            {
                return new BaseEntity<string, string>() { status = false, data = "0", message = "操作失败" };
            }
        }
        #endregion

        /// <summary>
        /// 岗位匹配方法2（标签匹配）
        /// </summary>
        /// <param name="pid">项目ID</param>
        /// <returns>object</returns>
        public Object ExeProjectMatchTagByProjectID(int pid)
        {
            // Replaces the project's unconfirmed matches with up to 50 active resumes whose a9901
            // text contains any of the project's tags, then stores the new count in MatchCnt and
            // returns it.
            try
            {
                LsDataAccess.TDataAccess mj = new LsDataAccess.TDataAccess();
                string mysql = "";

                //清空以前的匹配结果
                mj.ExecuteNonQuery("delete from KeyMatching where PID=" + pid.ToString() + " and isnull(IsIn,0)=0");

                string tags = "";
                mysql = "select isnull(tags,'') from keyproject where ID=" + pid.ToString();
                tags = mj.ExecuteScalar(mysql).ToString().Trim();

                // The delete above has already run, so when the project has no tags nothing is
                // inserted and the project ends with zero unconfirmed matches.
                if (tags.Trim() != "")
                {
                    string ss = "";
                    // Tags are separated by semicolons, and each non-empty piece becomes a
                    // contains test with quotes doubled; for example "java;sql" yields " a9901
                    // like '%java%' or a9901 like '%sql%' or".
                    foreach (string t in tags.Split(';'))
                    {
                        if (t.Trim() != "")
                        {
                            ss = ss + " a9901 like '%" + t.Replace("'", "''") + "%' or";
                        }
                    }
                    if (ss != "")
                    {
                        // Drops the last two characters, the trailing "or", leaving a clause that
                        // ends in a space.
                        ss = ss.Substring(0, ss.Length - 2);
                        // Takes the 50 highest resume ids among the matches, all with Val 0, IsIn
                        // 0 and the current user as creator.
                        mysql = "insert into KeyMatching (Val,RID,PID,IsIn,MatchDate,CreUser) select top 50 0,id," + pid.ToString() + ",0,getdate()," + user.UserID.ToString() + " from zpresumeinfo where active =1 and " + ss + " order by id desc";
                        mj.ExecuteNonQuery(mysql);
                    }
                }  //if (tags.Trim() != "")

                // The same count is written to KeyProject.MatchCnt and returned, so the stored and
                // returned numbers agree.
                mysql = "select count(1) from KeyMatching where PID=" + pid.ToString() + " and isnull(IsIn,0)=0";
                int num = int.Parse(mj.ExecuteScalar(mysql).ToString());
                mysql = "update KeyProject set MatchCnt=" + num.ToString() + " where ID=" + pid.ToString();
                mj.ExecuteNonQuery(mysql);

                return new BaseEntity<string, string>() { status = true, data = num.ToString(), message = "操作成功" };

            }
            catch (Exception)
            {
                return new BaseEntity<string, string>() { status = false, data = "0", message = "操作失败" };
            }
        }

        /// <summary>
        /// 岗位匹配方法3（AI岗位匹配）
        /// </summary>
        /// <param name="pid">项目ID</param>
        /// <returns>object</returns>
        public Object ExeProjectMatchBYAI(int pid)
        {
            // Builds an ordered list of resumes from placement history. Resumes this project has
            // moved forward point to other projects they also reached, and resumes that advanced
            // in those projects become candidates ranked by discovery order in Val. Nothing is
            // written until every pass finishes; then the old unconfirmed matches are replaced in
            // one batch and the count is stored and returned.
            try
            {
                // When the AI flag parameter is "0" the method stops before touching any table and
                // returns a ReturnEntity rather than the BaseEntity<string, string> of the other
                // paths, so callers receive two different shapes.
                if (GlobalView.GetAIRightFlagParam() == "0")
                {
                    return new ReturnEntity(false, "", "系统没有开通AI功能，请联系供应商。");
                }

                LsDataAccess.TDataAccess mj = new LsDataAccess.TDataAccess();
                string mysql = "";
                string fid = "";
                string rid = "";
                string rids = "";
                // Collects one insert statement per candidate. They run only after the final
                // delete, so an exception while reading leaves the previous matches in place.
                System.Text.StringBuilder insertsql = new System.Text.StringBuilder("");
                // Running rank shared by every pass: it becomes each row's Val, stops collection
                // at 200, and, compared with 50, decides whether the fallback passes run.
                int vals = 0;

                //提取当前订单的Onboard,offer,面试,已推荐的简历
                mysql = "select distinct RID from KeyProjectPRNote where PID=" + pid.ToString() + " and type in ('Onboard','OfferSign','EndInterview','ClientInterview','CVSent')";
                SqlDataReader ss = mj.ExecuteReader(mysql);
                while (ss.Read())
                {
                    // Each RID is appended with a trailing comma, which is trimmed later; fid is
                    // built the same way.
                    rid = rid + ss["RID"].ToString() + ",";
                }
                ss.Close();
                mj.Close();

                //没有时提取当前订单Shortlist的简历
                if (rid.Trim() == "")
                {
                    // Shortlist seeds are used only when no resume of this project has reached any
                    // of the later stages queried above.
                    mysql = "select distinct RID from KeyProjectPRNote where PID=" + pid.ToString() + " and type in ('Shortlist')";
                    ss = mj.ExecuteReader(mysql);
                    while (ss.Read())
                    {
                        rid = rid + ss["RID"].ToString() + ",";
                    }
                    ss.Close();
                    mj.Close();
                }

                if (rid.Trim() != "")
                {
                    // Removes the trailing comma so the list can sit in an IN clause; for example
                    // "12,34," becomes "12,34".
                    rid = rid.Substring(0, rid.Length - 1);

                    //提取与这些简历相关的Onboard、offer、面试订单
                    mysql = "select distinct PID from KeyProjectPRNote where PID<>" + pid.ToString() + " and RID in (" + rid + ") and type in ('Onboard','OfferSign','EndInterview') order by PID desc";
                    // Other projects are sought in three tiers, and each lower tier runs only when
                    // the higher ones found no project at all: Onboard, OfferSign or EndInterview
                    // first, then ClientInterview or CVSent, then Shortlist.
                    ss = mj.ExecuteReader(mysql);
                    while (ss.Read())
                    {
                        fid = fid + ss["PID"].ToString() + ",";
                    }
                    ss.Close();
                    mj.Close();

                    //没有时提取客户面试、已推荐订单
                    if (fid.Trim() == "")
                    {
                        mysql = "select distinct PID from KeyProjectPRNote where PID<>" + pid.ToString() + " and RID in (" + rid + ") and type in ('ClientInterview','CVSent') order by PID desc";
                        ss = mj.ExecuteReader(mysql);
                        while (ss.Read())
                        {
                            fid = fid + ss["PID"].ToString() + ",";
                        }
                        ss.Close();
                        mj.Close();
                    }

                    //仍然没有时提取Shortlist订单
                    if (fid.Trim() == "")
                    {
                        mysql = "select distinct PID from KeyProjectPRNote where PID<>" + pid.ToString() + " and RID in (" + rid + ") and type in ('Shortlist') order by PID desc";
                        ss = mj.ExecuteReader(mysql);
                        while (ss.Read())
                        {
                            fid = fid + ss["PID"].ToString() + ",";
                        }
                        ss.Close();
                        mj.Close();
                    }

                    if (fid.Trim() != "")
                    {
                        fid = fid.Substring(0, fid.Length - 1);

                        // Whichever tier picked the projects, candidates here are only resumes
                        // that reached Onboard, OfferSign or EndInterview in them, excluding the
                        // seed resumes. Ordering by RID desc gives higher IDs the lower Val ranks.
                        mysql = "select distinct RID from KeyProjectPRNote where RID not in (" + rid.ToString() + ") and PID in (" + fid + ") and type in ('Onboard','OfferSign','EndInterview') order by RID desc";
                        ss = mj.ExecuteReader(mysql);
                        // rids is searched wrapped in commas so IDs only match whole: with rids
                        // "12,345", RID 34 is looked for as ",34," in ",12,345," and is not found.
                        // rids is kept across all later passes, so no resume is queued twice.
                        while (ss.Read())
                        {
                            //排除当前订单已经匹配的简历
                            if (("," + rids + ",").IndexOf("," + ss["RID"].ToString() + ",") < 0)
                            {
                                vals++;
                                // vals is raised before the check, so the 200th candidate breaks
                                // without being queued. At most 199 rows are inserted across all
                                // passes, and vals stays at 200, which also skips every fallback
                                // pass.
                                if (vals >= 200)
                                    break;

                                // Each statement is a standalone insert ended by a semicolon so
                                // the whole builder can run as one batch. Val is the rank, IsIn 0
                                // marks the row as unconfirmed, and the current user is the
                                // creator.
                                insertsql.Append("insert into KeyMatching (Val,RID,PID,IsIn,MatchDate,CreUser) select " + vals.ToString() + "," + ss["RID"].ToString() + "," + pid.ToString() + ",0,getdate()," + user.UserID.ToString() + ";");
                                if (rids == "")
                                    rids = ss["RID"].ToString();
                                else
                                    rids += "," + ss["RID"].ToString();
                            }
                        }
                        ss.Close();
                        mj.Close();
                    }
                }

                //匹配数量不足50时，按客户面试继续匹配
                if (vals < 50)
                {
                    // Fallback passes start from this project's resumes at a single stage and look
                    // only at that same stage in other projects. fid and rid are cleared, but rids
                    // and vals carry over so ranks continue; for example, 30 rows from earlier
                    // passes make the next candidate Val 31.
                    fid = "";
                    rid = "";
                    mysql = "select distinct RID from KeyProjectPRNote where PID=" + pid.ToString() + " and type in ('ClientInterview')";
                    ss = mj.ExecuteReader(mysql);
                    while (ss.Read())
                    {
                        rid = rid + ss["RID"].ToString() + ",";
                    }
                    ss.Close();
                    mj.Close();

                    if (rid.Trim() != "")
                    {
                        rid = rid.Substring(0, rid.Length - 1);
                        mysql = "select distinct PID from KeyProjectPRNote where PID<>" + pid.ToString() + " and RID in (" + rid + ") and type in ('ClientInterview') order by PID desc";
                        ss = mj.ExecuteReader(mysql);
                        while (ss.Read())
                        {
                            fid = fid + ss["PID"].ToString() + ",";
                        }
                        ss.Close();
                        mj.Close();

                        if (fid.Trim() != "")
                        {
                            fid = fid.Substring(0, fid.Length - 1);
                            mysql = "select distinct RID from KeyProjectPRNote where RID not in (" + rid.ToString() + ") and PID in (" + fid + ") and type in ('ClientInterview') order by RID desc";
                            ss = mj.ExecuteReader(mysql);
                            while (ss.Read())
                            {
                                if (("," + rids + ",").IndexOf("," + ss["RID"].ToString() + ",") < 0)
                                {
                                    vals++;
                                    if (vals >= 200)
                                        break;

                                    insertsql.Append("insert into KeyMatching (Val,RID,PID,IsIn,MatchDate,CreUser) select " + vals.ToString() + "," + ss["RID"].ToString() + "," + pid.ToString() + ",0,getdate()," + user.UserID.ToString() + ";");
                                    if (rids == "")
                                        rids = ss["RID"].ToString();
                                    else
                                        rids += "," + ss["RID"].ToString();
                                }
                            }
                            ss.Close();
                            mj.Close();
                        }
                    }
                }

                //匹配数量不足50时，按已推荐继续匹配
                if (vals < 50)
                {
                    // Runs only if the earlier passes together still queued fewer than 50, using
                    // CVSent as the single stage.
                    fid = "";
                    rid = "";
                    mysql = "select distinct RID from KeyProjectPRNote where PID=" + pid.ToString() + " and type in ('CVSent')";
                    ss = mj.ExecuteReader(mysql);
                    while (ss.Read())
                    {
                        rid = rid + ss["RID"].ToString() + ",";
                    }
                    ss.Close();
                    mj.Close();

                    if (rid.Trim() != "")
                    {
                        rid = rid.Substring(0, rid.Length - 1);
                        mysql = "select distinct PID from KeyProjectPRNote where PID<>" + pid.ToString() + " and RID in (" + rid + ") and type in ('CVSent') order by PID desc";
                        ss = mj.ExecuteReader(mysql);
                        while (ss.Read())
                        {
                            fid = fid + ss["PID"].ToString() + ",";
                        }
                        ss.Close();
                        mj.Close();

                        if (fid.Trim() != "")
                        {
                            fid = fid.Substring(0, fid.Length - 1);
                            mysql = "select distinct RID from KeyProjectPRNote where RID not in (" + rid.ToString() + ") and PID in (" + fid + ") and type in ('CVSent') order by RID desc";
                            ss = mj.ExecuteReader(mysql);
                            while (ss.Read())
                            {
                                if (("," + rids + ",").IndexOf("," + ss["RID"].ToString() + ",") < 0)
                                {
                                    vals++;
                                    if (vals >= 200)
                                        break;

                                    insertsql.Append("insert into KeyMatching (Val,RID,PID,IsIn,MatchDate,CreUser) select " + vals.ToString() + "," + ss["RID"].ToString() + "," + pid.ToString() + ",0,getdate()," + user.UserID.ToString() + ";");
                                    if (rids == "")
                                        rids = ss["RID"].ToString();
                                    else
                                        rids += "," + ss["RID"].ToString();
                                }
                            }
                            ss.Close();
                            mj.Close();
                        }
                    }
                }

                //匹配数量不足50时，按Shortlist继续匹配
                if (vals < 50)
                {
                    // Last fallback, using Shortlist; after it the total may still be below 50.
                    fid = "";
                    rid = "";
                    mysql = "select distinct RID from KeyProjectPRNote where PID=" + pid.ToString() + " and type in ('Shortlist')";
                    ss = mj.ExecuteReader(mysql);
                    while (ss.Read())
                    {
                        rid = rid + ss["RID"].ToString() + ",";
                    }
                    ss.Close();
                    mj.Close();

                    if (rid.Trim() != "")
                    {
                        rid = rid.Substring(0, rid.Length - 1);
                        mysql = "select distinct PID from KeyProjectPRNote where PID<>" + pid.ToString() + " and RID in (" + rid + ") and type in ('Shortlist') order by PID desc";
                        ss = mj.ExecuteReader(mysql);
                        while (ss.Read())
                        {
                            fid = fid + ss["PID"].ToString() + ",";
                        }
                        ss.Close();
                        mj.Close();

                        if (fid.Trim() != "")
                        {
                            fid = fid.Substring(0, fid.Length - 1);
                            mysql = "select distinct RID from KeyProjectPRNote where RID not in (" + rid.ToString() + ") and PID in (" + fid + ") and type in ('Shortlist') order by RID desc";
                            ss = mj.ExecuteReader(mysql);
                            while (ss.Read())
                            {
                                if (("," + rids + ",").IndexOf("," + ss["RID"].ToString() + ",") < 0)
                                {
                                    vals++;
                                    if (vals >= 200)
                                        break;

                                    insertsql.Append("insert into KeyMatching (Val,RID,PID,IsIn,MatchDate,CreUser) select " + vals.ToString() + "," + ss["RID"].ToString() + "," + pid.ToString() + ",0,getdate()," + user.UserID.ToString() + ";");
                                    if (rids == "")
                                        rids = ss["RID"].ToString();
                                    else
                                        rids += "," + ss["RID"].ToString();
                                }
                            }
                            ss.Close();
                            mj.Close();
                        }
                    }
                }

                //清空以前的匹配结果
                mj.ExecuteNonQuery("delete from KeyMatching where PID=" + pid.ToString() + " and isnull(IsIn,0)=0");
                // The delete runs even when nothing was queued, so an empty result still clears
                // the old unconfirmed matches.
                if (insertsql.ToString().Trim() != "")
                    mj.ExecuteNonQuery(insertsql.ToString());

                // Counts after the batch, so confirmed rows are excluded and the stored MatchCnt
                // equals the returned number.
                mysql = "select count(1) from KeyMatching where PID=" + pid.ToString() + " and isnull(IsIn,0)=0";
                int number = int.Parse(mj.ExecuteScalar(mysql).ToString());
                mysql = "update KeyProject set MatchCnt=" + number.ToString() + " where ID=" + pid.ToString();
                mj.ExecuteNonQuery(mysql);

                return new BaseEntity<string, string>() { status = true, data = number.ToString(), message = "操作成功" };

            }
            catch (Exception)
            {
                return new BaseEntity<string, string>() { status = false, data = "0", message = "操作失败" };
            }
        }

        /// <summary>
        /// 岗位标题相同的匹配
        /// </summary>
        /// <param name="id">项目ID</param>
        /// <returns>object</returns>
        public Object ExeProjectMatchSamePName(int id)
        {
            // Replaces the automatically added similar-project rows of project id with every other
            // project that has the same PName, each scored 50. Rows marked IsDel or carrying a
            // SelectInsertPID survive the delete, and the not exists test then keeps those
            // projects from being added again, so a removed project stays removed.
            try
            {
                LsDataAccess.TDataAccess mj = new LsDataAccess.TDataAccess();
                string mysql = "";

                mysql = "delete from KeySameProject where MPID=" + id.ToString() + " and isnull(IsDel,0)=0 and SelectInsertPID is null";
                mj.ExecuteNonQuery(mysql);

                mysql = "insert into KeySameProject (Val,MPID,SPID,MatchDate,CreUser) ";
                mysql += "select 50," + id.ToString() + ",id,getdate()," + user.UserID.ToString();
                // IN over the subquery compares by value; a null PName equals nothing, so such a
                // project gets no similar rows from this step.
                mysql += " from KeyProject where id<>" + id.ToString() + " and PName in (select PName from KeyProject where ID=" + id.ToString() + ")";
                mysql += " and not exists (select id from KeySameProject where mpid=" + id.ToString() + " and spid=keyproject.id) ";
                mj.ExecuteNonQuery(mysql);

                // The count includes rows kept through SelectInsertPID but leaves out deleted
                // ones. All three same-project matchers share KeySameProject under MPID, so
                // running one replaces the removable rows the others created.
                mysql = "select count(1) from KeySameProject where MPID=" + id.ToString() + " and isnull(IsDel,0)=0";
                string result = mj.ExecuteScalar(mysql).ToString();
                return new BaseEntity<string, string>() { status = true, data = result, message = "操作成功" };
            }
            catch (Exception)
            {
                return new BaseEntity<string, string>() { status = false, data = "0", message = "操作失败" };
            }
        }

        /// <summary>
        /// 岗位客户相同的匹配
        /// </summary>
        /// <param name="id">项目ID</param>
        /// <returns>object</returns>
        public Object ExeProjectMatchSameCName(int id)
        {
            // Same procedure as the title match, but related projects are those with the same
            // PCustomer value.
            try
            {
                LsDataAccess.TDataAccess mj = new LsDataAccess.TDataAccess();
                string mysql = "";

                mysql = "delete from KeySameProject where MPID=" + id.ToString() + " and isnull(IsDel,0)=0 and SelectInsertPID is null";
                mj.ExecuteNonQuery(mysql);

                mysql = "insert into KeySameProject (Val,MPID,SPID,MatchDate,CreUser) ";
                mysql += "select 50," + id.ToString() + ",id,getdate()," + user.UserID.ToString();
                mysql += " from KeyProject where id<>" + id.ToString() + " and PCustomer in (select PCustomer from KeyProject where ID=" + id.ToString() + ")";
                mysql += " and not exists (select id from KeySameProject where mpid=" + id.ToString() + " and spid=keyproject.id) ";
                mj.ExecuteNonQuery(mysql);

                mysql = "select count(1) from KeySameProject where MPID=" + id.ToString() + " and isnull(IsDel,0)=0";
                string result = mj.ExecuteScalar(mysql).ToString();
                return new BaseEntity<string, string>() { status = true, data = result, message = "操作成功" };
            }
            catch (Exception)
            {
                return new BaseEntity<string, string>() { status = false, data = "0", message = "操作失败" };
            }
        }

        /// <summary>
        /// 岗位相同相同的匹配
        /// </summary>
        /// <param name="id">项目ID</param>
        /// <returns>object</returns>
        public Object ExeProjectMatchSameType(int id)
        {
            // Related projects must equal this one in F1 and A0204 and, when this project lists
            // locations, contain at least one of them in F2.
            try
            {
                LsDataAccess.TDataAccess mj = new LsDataAccess.TDataAccess();
                string mysql = "";

                mysql = "delete from KeySameProject where MPID=" + id.ToString() + " and isnull(IsDel,0)=0 and SelectInsertPID is null";
                mj.ExecuteNonQuery(mysql);

                string strF1 = "";//行业
                string strA0204 = "";//部门
                string strF2 = "";//工作地点
                // These columns are read without isnull; a null reads as an empty string through
                // DBNull.ToString, and a missing project leaves all three empty, so the insert
                // then looks for projects with empty F1 and A0204.
                mysql = "select F1,A0204,F2 from keyproject where ID=" + id.ToString();
                SqlDataReader thisData = mj.ExecuteReader(mysql);
                while (thisData.Read())
                {
                    strF1 = thisData["F1"].ToString();
                    strA0204 = thisData["A0204"].ToString();
                    strF2 = thisData["F2"].ToString();
                }
                thisData.Close();
                mj.Close();

                string vf2 = "";
                // F2 is comma separated; each piece is tested trimmed but used untrimmed as a
                // contains test, e.g. "A,B" gives " F2 like '%A%' or F2 like '%B%'". With no
                // pieces the clause becomes 1=1, so location does not restrict.
                foreach (string ss in strF2.Split(','))
                {
                    if (ss.Trim() != "")
                    {
                        vf2 = vf2 + " F2 like '%" + ss.Replace("'", "''") + "%' or";
                    }
                }
                if (vf2.Trim() != "")
                    vf2 = vf2.Substring(0, vf2.Length - 2);
                else
                    vf2 = "1=1";

                mysql = "insert into KeySameProject (Val,MPID,SPID,MatchDate,CreUser) ";
                mysql += "select 50," + id.ToString() + ",id,getdate()," + user.UserID.ToString();
                mysql += " from KeyProject where id<>" + id.ToString() + " and  F1='" + strF1.Replace("'", "''") + "' and A0204='" + strA0204.Replace("'", "''") + "' and (" + vf2 + ")";
                mysql += " and not exists (select id from KeySameProject where mpid=" + id.ToString() + " and spid=keyproject.id) ";
                mj.ExecuteNonQuery(mysql);

                mysql = "select count(1) from KeySameProject where MPID=" + id.ToString() + " and isnull(IsDel,0)=0";
                string result = mj.ExecuteScalar(mysql).ToString();
                return new BaseEntity<string, string>() { status = true, data = result, message = "操作成功" };
            }
            catch (Exception)
            {
                return new BaseEntity<string, string>() { status = false, data = "0", message = "操作失败" };
            }
        }
        #endregion

        #region 岗位匹配业务逻辑处理方法
        //strF2--城市
        //salaryFrom--月薪-低
        //salaryEnd--月薪-高
        //F4--性别
        //basicSalaryFrom--基本-低
        //basicSalaryEnd--基本-高
        //nationality--国籍
        //education--学历
        //F1--行业1
        //A0204--部门
        //bestBG--简历评分必须
        private void ExeProjectMatch(int isalaryFrom, int isalaryEnd, string strF4, int ibasicSalaryFrom, int ibasicSalaryEnd, int ibestBG, string strnationality, string streducation, string strF1, string strA0204, string strF2, string strPID, bool newFlag)
        {
            // Turns the criteria into a WHERE clause over zpresumeinfo, replaces the project's
            // unconfirmed KeyMatching rows with every resume that passes it, and stores the new
            // count in KeyProject.MatchCnt. A zero or empty criterion adds no condition.
            // Exceptions are swallowed, so callers cannot tell whether the refresh happened.
            try
            {
                LsDataAccess.TDataAccess mj = new LsDataAccess.TDataAccess();
                string sql = "";
                // Starting with 1=1 lets every later filter be appended with a leading "and".
                sql = " where 1=1 ";
                // Both bounds must be non-zero. They are subtracted as years from today and A0103
                // is compared as a four-digit year string, the higher bound giving the earlier
                // year: in year Y, 25 and 35 give between 'Y-35' and 'Y-25'.
                if (isalaryFrom != 0 && isalaryEnd != 0)
                {
                    sql = sql + " and (A0103 between '" + DateTime.Now.AddYears(-isalaryEnd).ToString("yyyy") + "' and '" + DateTime.Now.AddYears(-isalaryFrom).ToString("yyyy") + "') ";
                }
                // Only "1" and "2" map to a fixed A0102 value; any other non-empty value adds no
                // condition.
                if (strF4 != "")
                {
                    if (strF4 == "1")
                        sql = sql + " and A0102='男' ";
                    else if (strF4 == "2")
                        sql = sql + " and A0102='女' ";

                }
                if (strnationality != "")
                {
                    sql = sql + " and nationality='" + strnationality.ToString().Replace("'", "''") + "'";
                }
                // Each of the three recognised values admits itself plus the higher levels listed
                // for it; any other value adds no education filter.
                if (streducation != "")
                {
                    if (streducation == "本科")
                    {
                        sql = sql + " and (ZPResumeInfo.A0124='本科' or ZPResumeInfo.A0124='硕士' or ZPResumeInfo.A0124='博士' or ZPResumeInfo.A0124='博士后') ";
                    }
                    else if (streducation == "硕士")
                    {
                        sql = sql + " and (ZPResumeInfo.A0124='硕士' or ZPResumeInfo.A0124='博士' or ZPResumeInfo.A0124='博士后') ";
                    }
                    else if (streducation == "大专")
                    {
                        sql = sql + " and (ZPResumeInfo.A0124='大专' or ZPResumeInfo.A0124='本科' or ZPResumeInfo.A0124='硕士' or ZPResumeInfo.A0124='博士' or ZPResumeInfo.A0124='博士后') ";
                    }
                }
                // Industry and department are contains tests on A02031 and A0204BM, with single
                // quotes doubled.
                if (strF1 != "")
                {
                    sql = sql + " and ZPResumeInfo.A02031 like '%" + strF1.ToString().Replace("'", "''") + "%'";
                }
                if (strA0204 != "")
                {
                    sql = sql + " and ZPResumeInfo.A0204BM like '%" + strA0204.ToString().Replace("'", "''") + "%'";
                }
                // Locations are comma separated, trimmed and matched as prefixes of A0112: "A, B"
                // gives (ZPResumeInfo.A0112 like 'A%' or ZPResumeInfo.A0112 like 'B%'), the
                // three-character cut removing the final "or ".
                if (strF2 != "")
                {
                    string vf2 = "";
                    foreach (string ss in strF2.Split(','))
                    {
                        if (ss.Trim() != "")
                        {
                            vf2 = vf2 + "ZPResumeInfo.A0112 like '" + ss.Trim().Replace("'", "''") + "%' or ";
                        }
                    }
                    if (vf2.Trim() != "")
                    {
                        vf2 = vf2.Substring(0, vf2.Length - 3);
                        sql = sql + " and (" + vf2 + ")";
                    }
                }

                //删除原来的匹配数据
                mj.ExecuteNonQuery("delete from KeyMatching where PID=" + strPID + " and isnull(IsIn,0)=0");
                // Val is fixed at 50 and the creator is copied from each resume's own CreUser, not
                // from the current user. Resumes linked through keyprojectresume are excluded, as
                // are those already in KeyMatching for this project, which after the delete are
                // only the confirmed ones.
                sql = "insert into KeyMatching (Val,RID,PID,IsIn,MatchDate,CreUser) select 50,ID," + strPID.ToString() + ",0,getdate(),CreUser from zpresumeinfo " + sql + " and zpresumeinfo.id not in (select isnull(rid,0) from keyprojectresume where pid=" + strPID + ") and zpresumeinfo.id not in (select rid from KeyMatching where pid=" + strPID + ") order by ZPResumeInfo.A0117 desc";

                mj.ExecuteNonQuery(sql);
                // The scalar count is concatenated straight into the update, so MatchCnt equals
                // the number of unconfirmed rows now held for this project.
                sql = "update KeyProject set MatchCnt=" + mj.ExecuteScalar("select count(1) from KeyMatching where PID=" + strPID + " and isnull(IsIn,0)=0") + " where ID=" + strPID;
                mj.ExecuteNonQuery(sql);


            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
