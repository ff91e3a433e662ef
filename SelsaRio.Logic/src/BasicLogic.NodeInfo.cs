/*
 * Builds single tree nodes from two department-style tables and toggles one node's highlight flag.
 * GetOneNode and GetOneNodeForDocumentMap each query one row by its numeric ID and copy its
 * columns into a TreeMore. They differ only in the table they read, BM_DEPTProjectAll or
 * BM_DocumentMapAll. HighDeptProjectTable resolves the project ID and flips HighFlag for a code
 * within that project. It then reads back the row's numeric id and returns the refreshed node from
 * GetOneNode, wrapped in a c<bool, object, string> result.
 */
using SelsaRio.Core;
using SelsaRio.Entity;
using SelsaRio.KeyWinControl;
using SelsaRio.UI.Model;
using BelteRix;
using log4net;
using LsDataAccess;
using MailBee.Mime;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Web;
using System.Web.Configuration;
using System.Web.Security;
using System.Web.Services;
using System.Web.UI.WebControls;
using System.Xml.Serialization;
using System.Runtime.Caching;
using System.Timers;
using System.Web.SessionState;

namespace SelsaRio.Logic
{
    #region BasicLogic : 基础业务逻辑类
    /// <summary>
    /// 企业把控-基础业务逻辑类
    /// </summary>
    public partial class BasicLogic : BaseLogic
    {

        #region 获取节点的信息
        /// <summary>
        /// 获取节点的信息[单个]
        /// </summary> 
        private object GetOneNode(string strID, int iPID)
        {
            Hashtable HashTableNodeAll = new Hashtable();
            TDataAccess TDataAccessObj = new TDataAccess();

            // The query trims the code columns and replaces nulls with defaults: 0 for counts,
            // flags and BossID, empty text for strings, and 1 for expanded. This lets the
            // int.Parse calls below read numbers. strID is parsed to int before concatenation, so
            // a non-numeric ID throws FormatException before any query runs.
            string strSQL = "select rtrim(ltrim(BM0000)) ID,rtrim(ltrim(MC0000)) Caption ,rtrim(ltrim(ParentBM)) ParentCode,isnull(ResumeCnt,0) ResumeCnt,isnull(BossName,'') BossName,isnull(BossID,0) BossID,id id1,isnull(Remark,'') Remark,isnull(Tags,'') Tags,isnull(Titles,'') Titles,isnull(HighFlag,0) HighFlag,isnull(expanded,1) expanded from BM_DEPTProjectAll where ID=" + int.Parse(strID).ToString();
            DataView dataViewNodeAll = TDataAccessObj.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
            string parcode = "  ";

            foreach (DataRowView temp in dataViewNodeAll)
            {
                try
                {
                    // Column 2 is ParentCode, which later becomes parent_id through TryInt.
                    string PCode = temp[2].ToString().Trim();

                    if (parcode != PCode)
                    {
                        if (HashTableNodeAll[PCode] != null)
                        {
                            TreeMore pTree = (TreeMore)HashTableNodeAll[PCode];
                        }
                        parcode = PCode;
                    }

                    TreeMore cTree = new TreeMore();
                    // IDENTITY takes the numeric row id (aliased id1), while id below keeps the
                    // trimmed BM0000 code string.
                    cTree.IDENTITY = int.Parse(temp["id1"].ToString());
                    string IDCode = temp[0].ToString();
                    cTree.id = IDCode;
                    cTree.label = temp[1].ToString();
                    cTree.parent_id = PCode.TryInt();
                    // companyid is the project ID passed in by the caller, not a column of the
                    // row.
                    cTree.companyid = iPID;
                    cTree.resumecnt = int.Parse(temp["ResumeCnt"].ToString());
                    cTree.bossname = temp["BossName"].ToString();
                    cTree.bossid = int.Parse(temp["BossID"].ToString());
                    // genderText receives the same boss name as bossname.
                    cTree.genderText = temp["BossName"].ToString();
                    cTree.note = temp["Remark"].ToString();
                    cTree.expanded = int.Parse(temp["expanded"].ToString());
                    // Tags and Titles are stored comma-separated, and commas become semicolons
                    // before GetTagsList splits them. An empty column leaves tags or exclude
                    // unset. Titles fill exclude, not a titles field.
                    if (temp["Tags"].ToString() != "")
                        cTree.tags = GlobalCandidate.GetTagsList(temp["Tags"].ToString().Replace(",", ";"));
                    if (temp["Titles"].ToString() != "")
                        cTree.exclude = GlobalCandidate.GetTagsList(temp["Titles"].ToString().Replace(",", ";"));

                    cTree.highflag = int.Parse(temp["HighFlag"].ToString());
                    // The node is returned from inside the loop, so only the first row that
                    // converts without an exception is used.
                    return cTree;
                }
                catch (Exception ex)
                {
                }

            }

            // Reached when the query returns no rows or every row throws during conversion.
            return null;
        }

        /// <summary>
        /// 获取节点的信息[单个]
        /// </summary> 
        private object GetOneNodeForDocumentMap(string strID, int iListID)
        {
            // Same steps as GetOneNode, except it reads BM_DocumentMapAll instead of the project
            // table.
            Hashtable HashTableNodeAll = new Hashtable();
            TDataAccess TDataAccessObj = new TDataAccess();

            string strSQL = "select rtrim(ltrim(BM0000)) ID,rtrim(ltrim(MC0000)) Caption ,rtrim(ltrim(ParentBM)) ParentCode,isnull(ResumeCnt,0) ResumeCnt,isnull(BossName,'') BossName,isnull(BossID,0) BossID,id id1,isnull(Remark,'') Remark,isnull(Tags,'') Tags,isnull(Titles,'') Titles,isnull(HighFlag,0) HighFlag,isnull(expanded,1) expanded from BM_DocumentMapAll where ID=" + int.Parse(strID).ToString();
            DataView dataViewNodeAll = TDataAccessObj.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
            string parcode = "  ";

            foreach (DataRowView temp in dataViewNodeAll)
            {
                try
                {
                    string PCode = temp[2].ToString().Trim();

                    if (parcode != PCode)
                    {
                        if (HashTableNodeAll[PCode] != null)
                        {
                            TreeMore pTree = (TreeMore)HashTableNodeAll[PCode];
                        }
                        parcode = PCode;
                    }

                    TreeMore cTree = new TreeMore();
                    cTree.IDENTITY = int.Parse(temp["id1"].ToString());
                    string IDCode = temp[0].ToString();
                    cTree.id = IDCode;
                    cTree.label = temp[1].ToString();
                    cTree.parent_id = PCode.TryInt();
                    // Here companyid holds the list ID given by the caller.
                    cTree.companyid = iListID;
                    cTree.resumecnt = int.Parse(temp["ResumeCnt"].ToString());
                    cTree.bossname = temp["BossName"].ToString();
                    cTree.bossid = int.Parse(temp["BossID"].ToString());
                    cTree.genderText = temp["BossName"].ToString();
                    cTree.note = temp["Remark"].ToString();
                    cTree.expanded = int.Parse(temp["expanded"].ToString());
                    if (temp["Tags"].ToString() != "")
                        cTree.tags = GlobalCandidate.GetTagsList(temp["Tags"].ToString().Replace(",", ";"));
                    if (temp["Titles"].ToString() != "")
                        cTree.exclude = GlobalCandidate.GetTagsList(temp["Titles"].ToString().Replace(",", ";"));

                    cTree.highflag = int.Parse(temp["HighFlag"].ToString());
                    return cTree;
                }
                catch (Exception ex)
                {
                }

            }

            return null;
        }
        #endregion


        /// <summary>
        /// Flips HighFlag between 0 and 1 for the row whose bm0000 equals data.bm within the
        /// resolved project. ProjectID is passed by ref, so the caller gets back the ID that
        /// GlobalProject.GetProjectMannpginCopyPID produced, not data.projectid.
        /// </summary>
        public object HighDeptProjectTable(dynamic data, ref int ProjectID)
        {

            TDataAccess das = new TDataAccess();
            string strSQL = "";
            ProjectID = data.projectid;
            // Every statement below uses this resolved ID instead of the incoming data.projectid.
            ProjectID = GlobalProject.GetProjectMannpginCopyPID(ProjectID);

            int highflag = 1;
            // Single quotes are doubled so the code stays inside the quoted SQL literal. For
            // example, A'B becomes A''B.
            string bm = Convert.ToString((object)data.bm).Replace("'", "''");


            strSQL = "select isnull(HighFlag,0) from BM_DEPTProjectAll where ProjectID=" + ProjectID.ToString() + " and bm0000='" + bm + "'";

            object o = das.ExecuteScalar(strSQL);

            // Toggle rule: a stored 0 gives 1, and any other stored value gives 0. When the select
            // yields no value, highflag keeps its default of 1.
            if (!Convert.IsDBNull(o) && o != null)
            {
                if (o.ToString() == "0")
                {
                    highflag = 1;

                }
                else
                {
                    highflag = 0;
                }
            }



            // The update applies to every row that matches both the project and the code.
            strSQL = "update BM_DEPTProjectAll set HighFlag=" + highflag.ToString() + " where ProjectID=" + ProjectID.ToString() + " and bm0000='" + bm + "'";

            das.ExecuteNonQuery(strSQL);


            // The row's numeric id is read back because GetOneNode looks rows up by ID, not by
            // code.
            strSQL = "select id from BM_DEPTProjectAll where ProjectID=" + ProjectID.ToString() + " and bm0000='" + bm + "'";

            o = das.ExecuteScalar(strSQL);

            // The result pairs true and the rebuilt node with a fixed message. The node's
            // companyid is the resolved ProjectID.
            return new c<bool, object, string>(true, GetOneNode(o.ToString(), ProjectID), "操作成功");




        }
    }
    #endregion
}
