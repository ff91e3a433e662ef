/*
 * Role table permissions, resume relationships and per-user check flags are handled by BasicLogic
 * methods that build SQL text by concatenation and run it through TDataAccess. AddTablePermission
 * turns a role id and a mode into one batch of update, insert and, for the edit modes, delete
 * statements, and runs that batch in a single transaction. CreResumeRelationship adds a top-level
 * relationship row under the first free code, then calls ComputeResumeFCnt, which stores the
 * resume's row count in FCnt. GetCheckNet reads the current user's flag row and returns it as an
 * anonymous object.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using System.Security.Cryptography;
using SelsaRio.Core;
using Newtonsoft.Json;
using LsDataAccess;

namespace SelsaRio.Logic
{
    public partial class BasicLogic : BaseLogic
    {

        /// <summary>
        /// mode  0：新增，1：增删改，2：有限增删改，3：删除
        /// CurrentRole
        /// </summary>
        /// <returns></returns>
        public bool AddTablePermission(int mode, int inherited, string CurrentRole)
        {
            string sql1 = "";
            string sql2 = "";
            string sql3 = "";

            int roleID;
            // The role id is parsed to an int and written back as its own text, so only digits
            // reach the SQL built below; a value such as "5a" returns false before any database
            // work.
            if (!int.TryParse(CurrentRole, out roleID))
            {
                return false;
            }
            CurrentRole = roleID.ToString();

            LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
            string TableTypeID = "(";
            // Builds an IN list of every table type id above 1. Example: ids 2 and 5 give "(2,5,"
            // and the Substring below turns it into "(2,5)".
            SqlDataReader dataReader = myData.ExecuteReader("select TableTypeID from ySysTableType where TableTypeID>1");
            while (dataReader.Read())
            {
                TableTypeID = TableTypeID + dataReader["TableTypeID"].ToString() + ",";
            }
            dataReader.Close();
            TableTypeID = TableTypeID.Substring(0, TableTypeID.Length - 1) + ")";
            myData.Close();
            // The mode picks which flag column the update sets and the inserts fill: 0 sets
            // AllowInsert, 1 sets AllowEdit to 1, 2 sets AllowEdit to 2 and 3 sets AllowDelete;
            // the inserted Inherited value is 1 in sql3 and 0 in sql2.
            if (mode == 0)
            {
                sql1 = "update ySysTableAssign set AllowInsert=1 ";
                sql2 = "insert into ySysTableAssign(TableName,AllowInsert,Inherited,ActorID) ";
                sql3 = sql2 + "select distinct B.tablename," + 1 + ",1,A.actorid  from ySysTables B,ysysActor A";
                sql2 = sql2 + "select distinct B.tablename," + 1 + ",0,A.actorid  from ySysTables B,ysysActor A";
            }
            else if (mode == 1)
            {
                sql1 = "update ySysTableAssign set AllowEdit=1";
                sql2 = "insert into ySysTableAssign(TableName,AllowEdit,Inherited,ActorID) ";
                sql3 = sql2 + "select distinct B.tablename," + 1 + ",1,A.actorid  from ySysTables B,ysysActor A";
                sql2 = sql2 + "select distinct B.tablename," + 1 + ",0,A.actorid  from ySysTables B,ysysActor A";
            }
            else if (mode == 2)
            {
                sql1 = "update ySysTableAssign set AllowEdit=2";
                sql2 = "insert into ySysTableAssign(TableName,AllowEdit,Inherited,ActorID) ";
                sql3 = sql2 + "select distinct B.tablename," + 2 + ",1,A.actorid  from ySysTables B,ysysActor A";
                // In limited mode the role's own new rows and sub-role rows get AllowEdit=2, as in
                // the update in sql1, where every row gets 2.
                sql2 = sql2 + "select distinct B.tablename," + 2 + ",0,A.actorid  from ySysTables B,ysysActor A";
            }
            else if (mode == 3)
            {
                sql1 = "update ySysTableAssign set AllowDelete=1";
                sql2 = "insert into ySysTableAssign(TableName,AllowDelete,Inherited,ActorID) ";
                sql3 = sql2 + "select distinct B.tablename," + 1 + ",1,A.actorid  from ySysTables B,ysysActor A";
                sql2 = sql2 + "select distinct B.tablename," + 1 + ",0,A.actorid  from ySysTables B,ysysActor A";
            }
            // sql1 updates rows that already exist for the role itself and for sub-roles whose
            // GroupId is the role and whose UpdateFlag is 1, limited to tables whose type is in
            // the list.
            sql1 = sql1 + " from ySysTables B,ySysTableAssign C,ysysActor A";

            sql1 = sql1 + " WHERE B.TABLETYPEID in " + TableTypeID + " and ( A.ActorId =" + CurrentRole +
                   " or (A.GroupId = " + CurrentRole + " and A.UpdateFlag=1)) and C.ActorId = A.ActorId and B.Tablename = C.TableName ";

            // sql2 inserts one row per listed table for the role itself, with Inherited 0; the not
            // exists test skips tables that already have a row for that actor, so no duplicate is
            // added and those rows are left to the update.
            sql2 = sql2 + " WHERE A.ActorId = " + CurrentRole + " and  B.TABLETYPEID in " + TableTypeID;
            sql2 = sql2 + " and not exists(select * from ySysTableAssign C where C.TableName=B.TableName and C.ActorId=A.ActorID)";
            // sql3 does the same for each sub-role with UpdateFlag 1, marking its new rows
            // Inherited 1. Example: with role 5, sub-role 7 and a table already assigned to 7,
            // only 5 gets a new row for that table, while 7's row is changed by sql1.
            sql3 = sql3 + " WHERE A.GroupId = " + CurrentRole + " and  B.TABLETYPEID in " + TableTypeID + " and A.UpdateFlag=1";
            sql3 = sql3 + " and not exists(select * from ySysTableAssign C where C.TableName=B.TableName and C.ActorId=A.ActorID)";
            // Granting edit rights also deletes column-level assignments for the role and its
            // sub-roles that have UpdateFlag=1, on every table whose type is in the
            // list.
            if (mode == 1 || mode == 2)
            {
                sql3 = sql3 + "   delete from ySysColumnAssign where (ActorID in (select ActorID from ySysActor where ";
                sql3 = sql3 + " ActorID=" + CurrentRole + " or (GroupID=" + CurrentRole + " and UpdateFlag=1)))";
                sql3 = sql3 + " and ColumnID in(select a.ColumnID from ySysColumns a,ySysTables b where b.tabletypeid in ";
                sql3 = sql3 + TableTypeID + " and a.tablename=b.tablename)";
            }
            sql1 = sql1 + "  " + sql2 + "  " + sql3;
            // The whole batch runs inside one transaction: when ExecuteNonQuery returns false it
            // is rolled back and false is returned, otherwise it is committed and true is
            // returned.
            myData.BeginTransaction();
            if (!myData.ExecuteNonQuery(sql1))
            {
                myData.RollBack();
                myData.Close();
                return false;
            }
            myData.Commit();
            myData.Close();
            return true;
        }
        /// <summary>
        /// 简历之间的关联
        /// </summary>
        /// <param name="strResumeID"></param>
        /// <param name="strOtherResumeID"></param>
        /// <param name="strTitle"></param>
        /// <param name="iUserID"></param>
        public static void CreResumeRelationship(string strResumeID, string strOtherResumeID, string strTitle, int iUserID)
        {
            TDataAccess da = new TDataAccess();

            // int.Parse throws on text that is not a whole number, so a bad id stops the method
            // before any SQL is built.
            strResumeID = int.Parse(strResumeID).ToString();
            string sql = "";
            string parentBM = "";
            // The title is swapped between the two labels; any other title is stored as given.
            if (strTitle == "上级")
            {
                strTitle = "下级";
            }
            else if (strTitle == "下级")
            {
                strTitle = "上级";
            }
            // parentBM stays empty, so this loads the codes of the resume's top-level rows only,
            // those whose ParentBM is null or empty.
            sql = "select isnull(BM0000,'') BM0000 from BM_ResumeAll where ResumeID=" + strResumeID.ToString() + " and isnull(ParentBM,'')='" + parentBM + "'";
            DataView tempView = da.ExecuteWithQuery(sql).Tables[0].DefaultView;
            // Codes are two digits, 10 to 98, or three digits, 100 to 998, when the framework flag
            // returns "1"; the loop stops before lastBM, so 99 or 999 is never used.
            int firstBM = 10;
            int lastBM = 99;
            if (GlobalView.GetFrameworkRightFlagParam() == "1")
            {
                firstBM = 100;
                lastBM = 999;
            }
            // The first code with no matching row is taken: with 10 and 11 in use, 12 is chosen.
            // If every code is taken, no row is inserted but the count below still runs.
            for (int i = firstBM; i < lastBM; i++)
            {
                tempView.RowFilter = "BM0000='" + parentBM + i.ToString() + "'";
                if (tempView.Count == 0)
                {
                    int otherResumeID;
                    // A non-numeric other id ends the loop without inserting anything.
                    if (!int.TryParse(strOtherResumeID, out otherResumeID))
                    {
                        break;
                    }
                    strOtherResumeID = otherResumeID.ToString();
                    string strRemark = "";
                    string strTags = "";
                    string strBossName = "";
                    sql = "select A0101,A0102,F4,A0206 from zpresumeinfo where id=" + strOtherResumeID.ToString();
                    SqlDataReader dr = da.ExecuteReader(sql);
                    // If several rows match, the last one's values win; with none, the remark and
                    // boss name stay empty.
                    while (dr.Read())
                    {
                        strRemark = dr["A0206"].ToString() + "·" + dr["F4"].ToString();
                        strBossName = dr["A0102"].ToString();
                    }
                    dr.Close();
                    da.Close();
                    // The insert takes MC0000 from A0101 and OtherResumeID from the other resume's
                    // ID, so it adds nothing when that resume does not exist; Tags is always empty
                    // here.
                    sql = "insert into BM_ResumeAll (BossName,BM0000,MC0000,ParentBM,EndMark,ResumeID,CreUser,Remark,Tags,Titles,OtherResumeID) select ";
                    sql = sql + " '" + strBossName.Replace("'", "''") + "','" + parentBM + i.ToString() + "',A0101,'" + parentBM + "',1," + strResumeID.ToString() + "," + iUserID.ToString() + ",'" + strRemark.Replace("'", "''") + "','" + strTags.Replace("'", "''") + "','" + strTitle.Replace("'", "''") + "',ID from zpresumeinfo where id=" + strOtherResumeID.ToString();
                    da.ExecuteNonQuery(sql);
                    // Breaking after the first free code means at most one row is added per call.
                    break;
                }
            }
            //人才库数量调整
            ComputeResumeFCnt(int.Parse(strResumeID));
        }
        /// <summary>
        /// 计算简历关联数量人才库数量调整
        /// </summary>
        /// <param name="iResumeID"></param>
        public static void ComputeResumeFCnt(int iResumeID)
        {
            TDataAccess da = new TDataAccess();

            string sql = "";
            // The count covers every row for the resume, top-level or not, and FCnt is overwritten
            // with it rather than adjusted, so calling this again gives the same result.
            sql = "select count(1) from BM_ResumeAll where ResumeID=" + iResumeID.ToString();
            object oRelationCount = da.ExecuteScalar(sql);
            sql = "update zpresumeinfo set FCnt=" + oRelationCount.ToString() + " where ID=" + iResumeID.ToString();
            da.ExecuteNonQuery(sql);
        }
        public object GetCheckNet()
        {
            TDataAccess da = new TDataAccess();

            string strSql = "";
            // Each flag defaults to "1", which is what is returned when the current user has no
            // KeyCheckNet row.
            string job = "1";
            string liepin = "1";
            string liepinhr = "1";
            string highpin = "1";
            string lagou = "1";
            string linkedin = "1";
            string jingying = "1";
            string boss = "1";
            string maimai = "1";
            string zhaopin = "1";
            string inrc = "1";
            string linkedin2 = "1";
            // isnull turns a null column into 0, so an existing row with an unset flag returns
            // "0", not the default "1".
            strSql = "select isnull(job,0) job,isnull(liepin,0) liepin,isnull(liepinhr,0) liepinhr,isnull(highpin,0) highpin,isnull(lagou,0) lagou,isnull(linkedin,0) linkedin,isnull(jingying,0) jingying,isnull(boss,0) boss,isnull(maimai,0) maimai,isnull(zhaopin,0) zhaopin,isnull(inrc,0) inrc,isnull(linkedin2,0) linkedin2 from KeyCheckNet where A0188=" + user.UserID.ToString();
            SqlDataReader dr = da.ExecuteReader(strSql);
            while (dr.Read())
            {
                job = dr["job"].ToString();
                liepin = dr["liepin"].ToString();
                liepinhr = dr["liepinhr"].ToString();
                highpin = dr["highpin"].ToString();
                lagou = dr["lagou"].ToString();
                linkedin = dr["linkedin"].ToString();
                jingying = dr["jingying"].ToString();
                boss = dr["boss"].ToString();
                maimai = dr["maimai"].ToString();
                zhaopin = dr["zhaopin"].ToString();
                inrc = dr["inrc"].ToString();
                // linkedin2 is set to "0" whenever a row is read, whatever its column holds.
                linkedin2 =  "0";
            }
            dr.Close();
            da.Close();
            // status is always true and message always empty; each flag is returned as a string.
            return new
                        {
                        status = true,
                        job, liepin, liepinhr, highpin, lagou, linkedin, jingying, boss, maimai, zhaopin, inrc, linkedin2, message = ""
                        };
        }
    }
}
