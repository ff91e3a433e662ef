/*
 * Static helpers read project, project-team and customer rows with inline SQL through
 * LsDataAccess.TDataAccess, and return plain strings, ints or SelsaRio.Entity.Basic objects. Each
 * method creates its own TDataAccess, builds a query, reads it as a scalar, a DataView or a
 * reader, and falls back to a default ("0", "", 0 or a pre-seeded object) when nothing matches.
 * Project ids that arrive as strings pass through ToSqlID before they are spliced into a query,
 * while int ids are concatenated as they are. The customer readers first create an object holding
 * the requested id and type "client", then overwrite its fields from the matching row, and some of
 * them call GlobalView helpers for each row. The methods share no state, so they can be called in
 * any order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SelsaRio.Logic
{
    /// <summary>
    /// 这里主要是提供给业务层使用的方法起到一个桥梁作用
    /// </summary>
    partial class GlobalProject
    {
        /// <summary>
        /// 将编号转为可安全拼接到SQL中的整数文本
        /// </summary>
        /// <param name="strID">编号</param>
        /// <returns>整数文本，无法识别时为0</returns>
        private static string ToSqlID(string strID)
        {
            // long.TryParse with default styles accepts an optional sign and surrounding
            // whitespace, so " 42" becomes "42" and "-5" stays "-5".
            long lID;
            if (long.TryParse(strID, out lID))
            {
                // Only the re-formatted number reaches the query text, never the caller's raw
                // string.
                return lID.ToString();
            }
            // Empty, null, non-numeric and out-of-range input all land here, for example "abc" or
            // twenty nines, so the query looks up ID=0 instead of failing.
            return "0";
        }
        /// <summary>
        /// 通过项目编号获取人才库编号
        /// </summary>
        /// <param name="strPID">项目编号</param>
        /// <returns>人才唯一标识</returns>
        public static int GetHLYPID(string strPID)
        {
            // Stays 0 when the project row is missing or its HLYPID is NULL.
            int iReturn = 0;
            LsDataAccess.TDataAccess _db = new LsDataAccess.TDataAccess();
            string strSql = "";
            strSql = "select HLYPID from KeyProject where ID=" + ToSqlID(strPID);
            object o = _db.ExecuteScalar(strSql);
            // ExecuteScalar yields null when no row comes back and DBNull when the column is NULL,
            // so both cases are tested before parsing.
            if (!Convert.IsDBNull(o) && o != null)
            {
                // int.Parse requires the stored value to be an integer that fits in int, otherwise
                // this throws.
                iReturn = int.Parse(o.ToString());
            }
            return iReturn;
        }
        /// <summary>
        /// 获取项目状态
        /// </summary>
        public static string GetCurrentStatus(string strStatus)
        {
            string strReturn = "";
            // Matching is exact and case-sensitive on the raw code text, so " 4" or "04" do not
            // match "4" and fall to the default; for example "45" gives "CVSent", "7" gives
            // "OfferSign" and "999" gives "Match".
            switch (strStatus)
            {
                case "0":
                case "1":
                case "10":
                case "12":
                case "13":
                case "14":
                case "15":
                case "18":
                    strReturn = "Shortlist";
                    break;
                case "4":
                case "45":
                    strReturn = "CVSent";
                    break;
                case "5":
                case "51":
                case "52":
                case "53":
                case "56":
                case "58":
                case "60":
                case "63":
                case "65":
                case "66":
                case "94":
                case "96":
                    strReturn = "ClientInterview";
                    break;
                case "68":
                case "7":
                case "75":
                case "76":
                case "87":
                    strReturn = "OfferSign";
                    break;
                case "78":
                case "99":
                case "77":
                    strReturn = "Onboard";
                    break;
                case "74":
                case "79":
                    strReturn = "Invoice";
                    break;
                case "8":
                case "88":
                case "90":
                case "92":
                case "62":
                case "84":
                case "9":
                case "89":
                case "91":
                    strReturn = "Reject";
                    break;
                case "999":
                    strReturn = "Match";
                    break;
                // Any unlisted code, and a null argument, is reported as "Shortlist", the same as
                // the explicit Shortlist codes.
                default:
                    strReturn = "Shortlist";
                    break;
            }
            return strReturn;
        }
        /// <summary>
        /// 获取项目协作组
        /// </summary>
        /// <param name="iPID">项目编号</param>
        public static List<SelsaRio.Entity.Basic.joborder_users> GetProjectGroup(int iPID)
        {
            // Stays empty, and is still returned, when the project has no team rows.
            List<SelsaRio.Entity.Basic.joborder_users> lsUser = new List<SelsaRio.Entity.Basic.joborder_users>();
            LsDataAccess.TDataAccess _db = new LsDataAccess.TDataAccess();
            string strSql = "";
            // isnull turns a missing a0188 into 0 and a missing Type into 'Consultant', so the
            // parses below always see a number and every member carries a role.
            strSql = "select ID,isnull(a0188,0) a0188,isnull(Type,'Consultant') Type from keyprojectgroup where pid=" + iPID;
            DataView dv = _db.ExecuteWithQuery(strSql).Tables[0].DefaultView;

            // Rows come back in whatever order the database returns them, because the query has no
            // ORDER BY.
            foreach (DataRowView myRow in dv)
            {
                SelsaRio.Entity.Basic.joborder_users user = new SelsaRio.Entity.Basic.joborder_users();
                SelsaRio.Entity.Basic.joborder_users_user userInfo = new SelsaRio.Entity.Basic.joborder_users_user();
                // The DataRow name lookup falls back to a case-insensitive match, so "A0188" and
                // "type" find the lowercase and mixed-case aliases from the query.
                userInfo.id = int.Parse(myRow["A0188"].ToString());
                // GlobalView is called once for each member, so a large team means one extra
                // lookup per row.
                userInfo.chineseName = GlobalView.GetChineseA0101byA0188(myRow["A0188"].ToString());
                user.user = userInfo;
                user.type = myRow["type"].ToString();
                // user.id is the team-row ID, while user.user.id is the A0188 value; the two are
                // separate keys.
                user.id = int.Parse(myRow["ID"].ToString());
                lsUser.Add(user);
            }
            return lsUser;
        }
        /// <summary>
        /// 获取项目协作组，只返回项目BD以及项目主顾问
        /// </summary>
        /// <param name="iPID">项目编号</param>
        public static List<SelsaRio.Entity.Basic.joborder_users> GetProjectGroupBDAndMain(int iPID)
        {
            List<SelsaRio.Entity.Basic.joborder_users> lsUser = new List<SelsaRio.Entity.Basic.joborder_users>();
            LsDataAccess.TDataAccess _db = new LsDataAccess.TDataAccess();
            string strSql = "";
            // Same mapping as GetProjectGroup, narrowed to the 'BD' and 'Main Consultant' roles; a
            // row whose Type is NULL is defaulted to 'Consultant' only after the filter has run,
            // so it is never returned here.
            strSql = "select ID,isnull(a0188,0) a0188,isnull(Type,'Consultant') Type from keyprojectgroup where pid=" + iPID+ " and Type in ('BD','Main Consultant')";
            DataView dv = _db.ExecuteWithQuery(strSql).Tables[0].DefaultView;

            foreach (DataRowView myRow in dv)
            {
                SelsaRio.Entity.Basic.joborder_users user = new SelsaRio.Entity.Basic.joborder_users();
                SelsaRio.Entity.Basic.joborder_users_user userInfo = new SelsaRio.Entity.Basic.joborder_users_user();
                userInfo.id = int.Parse(myRow["A0188"].ToString());
                userInfo.chineseName = GlobalView.GetChineseA0101byA0188(myRow["A0188"].ToString());
                user.user = userInfo;
                user.type = myRow["type"].ToString();
                user.id = int.Parse(myRow["ID"].ToString());
                lsUser.Add(user);
            }
            return lsUser;
        }
        /// <summary>
        /// 获取猎头项目协作组
        /// </summary>
        /// <param name="iPID">项目编号</param>
        public static List<SelsaRio.Entity.Basic.joborder_users> GetProjectGroupLT(int iPID)
        {
            List<SelsaRio.Entity.Basic.joborder_users> lsUser = new List<SelsaRio.Entity.Basic.joborder_users>();
            LsDataAccess.TDataAccess _db = new LsDataAccess.TDataAccess();
            string strSql = "";
            // Reads keyprojectgroupLT rather than keyprojectgroup, and a0188 is selected without
            // isnull, so every row is expected to hold a value; an empty one would make int.Parse
            // below throw.
            strSql = "select ID,a0188,isnull(Type,'Consultant') Type from keyprojectgroupLT where pid=" + iPID;
            DataView dv = _db.ExecuteWithQuery(strSql).Tables[0].DefaultView;

            foreach (DataRowView myRow in dv)
            {
                SelsaRio.Entity.Basic.joborder_users user = new SelsaRio.Entity.Basic.joborder_users();
                SelsaRio.Entity.Basic.joborder_users_user userInfo = new SelsaRio.Entity.Basic.joborder_users_user();
                userInfo.id = int.Parse(myRow["A0188"].ToString());
                userInfo.chineseName = GlobalView.GetChineseA0101byA0188(myRow["A0188"].ToString());
                user.user = userInfo;
                user.type = myRow["type"].ToString();
                user.id = int.Parse(myRow["ID"].ToString());
                lsUser.Add(user);
            }
            return lsUser;
        }
        /// <summary>
        /// 获取企业名称
        /// </summary>
        /// <param name="iPID"></param>
        public static void GetCustomerNameByProjectID(int iPID,ref int iCustomerID, ref string strCustomerName)
        {            
            // Both ref arguments are left as the caller passed them when the project or its
            // customer is not found.
            LsDataAccess.TDataAccess _db = new LsDataAccess.TDataAccess();
            string strSql = "";
            // The customer is reached through the project's PCustomer value; the project's own ID
            // is an int, so it is concatenated directly.
            strSql = "select isnull(CName,'') CName,ID from KeyCustomer where ID in (select PCustomer from KeyProject where ID=" + iPID + ")";
            System.Data.SqlClient.SqlDataReader sdr = _db.ExecuteReader(strSql);
            // If several customer rows matched, each pass overwrites the outputs and the last row
            // read wins.
            while (sdr.Read())
            {
                iCustomerID = int.Parse(sdr["ID"].ToString());
                strCustomerName = sdr["CName"].ToString();
            }
            // The reader is closed before the connection wrapper, and both are closed only after
            // the loop has finished.
            sdr.Close();
            _db.Close();
        }
        /// <summary>
        /// 通过客户ID获取客户信息
        /// </summary>
        /// <param name="iID">企业ID</param>
        /// <returns>客户信息</returns>
        public static SelsaRio.Entity.Basic.joborder_client GetCustomerInfoByID(int iID)
        {
            LsDataAccess.TDataAccess _db = new LsDataAccess.TDataAccess();
            string strSql = "";
            // These seeded values are what the caller gets when no customer has this ID, because
            // the loop then never runs.
            SelsaRio.Entity.Basic.joborder_client client = new SelsaRio.Entity.Basic.joborder_client() { id = iID, type = "client" };
            strSql = "select isnull(cvpasscnt,0) cvpasscnt,isnull(HTCnt,0) HTCnt,isnull(ProCnt,0) ProCnt,isnull(BDUser,0) BDUser,isnull(CNet,'') CNet,CPhone,ID,CName,CAllName,CDress,isnull(AnnexCount,0) AnnexCount,CScope,isnull(CustomerType,0) CustomerType,isnull(CCreater,0) CCreater,CustomerCity,CTime,LastDate,isnull(RemarkCount,0) RemarkCount,isnull(CVCnt,0) CVCnt from keycustomer where ID=" + iID;

            DataView dv = _db.ExecuteWithQuery(strSql).Tables[0].DefaultView;
            foreach (DataRowView myRow in dv)
            {
                client.name = myRow["CName"].ToString();
                client.name1 = myRow["CAllName"].ToString();
                // Each ext entry puts the same text into both field and value; a NULL CPhone or
                // CDress becomes "" through DBNull.ToString().
                client.ext1 = new SelsaRio.Entity.Basic.joborder_ext() { field = myRow["CPhone"].ToString(), value = myRow["CPhone"].ToString() };
                client.ext2 = new SelsaRio.Entity.Basic.joborder_ext() { field = myRow["CDress"].ToString(), value = myRow["CDress"].ToString() };
                client.ext3 = new SelsaRio.Entity.Basic.joborder_ext() { field = myRow["CNet"].ToString(), value = myRow["CNet"].ToString() };
                client.industry1 = "";
                // CCreater is defaulted to 0 by isnull, so this parse does not meet a NULL.
                client.addedBy = int.Parse(myRow["CCreater"].ToString());
                // The seeded "client" type is replaced with "generated" for any matched row, then
                // refined by CustomerType: 1 gives "client", 2 gives "bding", 3 gives "normal",
                // and anything else, including a NULL that isnull turns into 0, stays "generated".
                client.type = "generated";
                if (myRow["CustomerType"].ToString() == "1")
                {
                    client.type = "client";
                }
                else if (myRow["CustomerType"].ToString() == "2")
                {
                    client.type = "bding";
                }
                else if (myRow["CustomerType"].ToString() == "3")
                {
                    client.type = "normal";
                }
                client.bd = myRow["BDUser"].ToString();
                client.dateAdded = myRow["CTime"].ToString();
                client.verifystatus = "Verified";
                // The industry id comes from GlobalView using the CScope text, and the same text
                // is kept as the name.
                client.industry = new SelsaRio.Entity.Basic.joborder_industry() { id = GlobalView.GetGlobalIndustryIntBM(myRow["CScope"].ToString()), name = myRow["CScope"].ToString() };
                client.lastUpdateDate = myRow["LastDate"].ToString();
            }
            return client;
        }
        /// <summary>
        /// 通过客户ID获取客户信息用于准入问题
        /// </summary>
        /// <param name="iID">企业ID</param>
        /// <returns>客户信息</returns>
        public static SelsaRio.Entity.Basic.joborder_client GetCustomerInfoByIDSimple(int iID)
        {
            LsDataAccess.TDataAccess _db = new LsDataAccess.TDataAccess();
            string strSql = "";
            SelsaRio.Entity.Basic.joborder_client client = new SelsaRio.Entity.Basic.joborder_client() { id = iID, type = "client" };
            // A narrower column list than GetCustomerInfoByID; phone, address and industry are not
            // read here.
            strSql = "select isnull(BDUser,0) BDUser,isnull(CNet,'') CNet,ID,CName,CAllName,isnull(CustomerType,0) CustomerType,isnull(CCreater,0) CCreater,CustomerCity,CTime,LastDate from keycustomer where ID=" + iID;

            DataView dv = _db.ExecuteWithQuery(strSql).Tables[0].DefaultView;
            foreach (DataRowView myRow in dv)
            {
                client.name = myRow["CName"].ToString() ;
                client.name1 = myRow["CAllName"].ToString();                
                // The flag is read again on every row; unless it returns "1", ext3 keeps whatever
                // the new object was given at construction.
                if (GlobalView.GetProShowCusCNetFlagParam() == "1")
                {
                    client.ext3 = new SelsaRio.Entity.Basic.joborder_ext() { field = myRow["CNet"].ToString(), value = myRow["CNet"].ToString() };
                }
                client.industry1 = "";
                client.addedBy = int.Parse(myRow["CCreater"].ToString());
                client.type = "generated";
                if (myRow["CustomerType"].ToString() == "1")
                {
                    client.type = "client";
                }
                else if (myRow["CustomerType"].ToString() == "2")
                {
                    client.type = "bding";
                }
                else if (myRow["CustomerType"].ToString() == "3")
                {
                    client.type = "normal";
                }
                client.bd = myRow["BDUser"].ToString();
                client.dateAdded = myRow["CTime"].ToString();
                client.verifystatus = "Verified";                
            }
            return client;
        }
        /// <summary>
        /// 通过客户ID获取客户信息用于准入问题
        /// </summary>
        /// <param name="iID">企业ID</param>
        /// <returns>客户信息</returns>
        public static SelsaRio.Entity.Basic.joborder_client GetCustomerInfoByIDSimpleNew(int iID)
        {
            LsDataAccess.TDataAccess _db = new LsDataAccess.TDataAccess();
            string strSql = "";
            SelsaRio.Entity.Basic.joborder_client client = new SelsaRio.Entity.Basic.joborder_client() { id = iID, type = "client" };
            // cusstatus is defaulted to '' so the empty-string test below also covers NULL.
            strSql = "select isnull(cusstatus,'') cusstatus,ID,CName,isnull(CustomerType,0) CustomerType from keycustomer where ID=" + iID;

            DataView dv = _db.ExecuteWithQuery(strSql).Tables[0].DefaultView;
            foreach (DataRowView myRow in dv)
            {
                // A non-empty status is shown in front of the name in 【】 brackets, for example
                // status "X" and CName "ABC" give "【X】ABC".
                if (myRow["cusstatus"].ToString() != "")
                {
                    client.name = "【" + myRow["cusstatus"].ToString() + "】" + myRow["CName"].ToString();
                }
                else
                {
                    // Unlike the other customer readers, this one does not set name1, addedBy or
                    // bd.
                    client.name = myRow["CName"].ToString() ;
                }
                client.industry1 = "";
                client.type = "generated";
                if (myRow["CustomerType"].ToString() == "1")
                {
                    client.type = "client";
                }
                else if (myRow["CustomerType"].ToString() == "2")
                {
                    client.type = "bding";
                }
                else if (myRow["CustomerType"].ToString() == "3")
                {
                    client.type = "normal";
                }                
                client.verifystatus = "Verified";
            }
            return client;
        }
        /// <summary>
        /// 通过客户ID获取客户信息,没有企业个性信息
        /// </summary>
        /// <param name="iID">企业ID</param>
        /// <returns>客户信息</returns>
        public static SelsaRio.Entity.Basic.joborder_client GetCustomerInfoByIDOpen(int iID)
        {
            LsDataAccess.TDataAccess _db = new LsDataAccess.TDataAccess();
            string strSql = "";
            SelsaRio.Entity.Basic.joborder_client client = new SelsaRio.Entity.Basic.joborder_client() { id = iID, type = "client" };
            // Only CAllName is selected, and isnull makes it '' rather than NULL.
            strSql = "select isnull(CAllName,'') CAllName  from keycustomer where ID=" + iID;

            DataView dv = _db.ExecuteWithQuery(strSql).Tables[0].DefaultView;
            foreach (DataRowView myRow in dv)
            {
                // When the flag is not "1" a found customer gets empty names, while a missing
                // customer leaves the names at their construction defaults.
                if (GlobalView.GetWebsiteShowCOMNameFlagParam() == "1")
                {
                    client.name = myRow["CAllName"].ToString();
                    client.name1 = myRow["CAllName"].ToString();
                }
                else
                {
                    client.name = "";
                    client.name1 = "";
                }                
                client.industry1 = "";
            }
            return client;
        }
        /// <summary>
        /// 通过项目id获取bd
        /// </summary>
        /// <param name="strPID">项目编号</param>
        /// <returns>BD编号</returns>
        public static string GetBDUser(string strPID)
        {
            LsDataAccess.TDataAccess _db = new LsDataAccess.TDataAccess();
            string strSql = "";            
            // isnull covers a project whose BDUser is NULL, and the null check below covers a
            // project that does not exist; both return "0".
            strSql = "select isnull(BDUser,0) from keyproject where ID="+ToSqlID(strPID);
            object o = _db.ExecuteScalar(strSql);
            if (Convert.IsDBNull(o) || o == null)
            {
                o = 0;
            }
            return o.ToString();
        }
        /// <summary>
        /// 通过项目id获取bd
        /// </summary>
        /// <param name="strPID">项目编号</param>
        /// <returns>BD姓名</returns>
        public static string GetBDUserName(string strPID)
        {
            LsDataAccess.TDataAccess _db = new LsDataAccess.TDataAccess();
            string strSql = "";
            // The BD id from keyproject is matched against A01.A0188 and A01.A0101 is returned; if
            // no person matches, the result is "".
            strSql = "select A0101 from A01 where A0188 in (select isnull(BDUser,0) from keyproject where ID=" + ToSqlID(strPID) + ")";
            object o = _db.ExecuteScalar(strSql);
            if (Convert.IsDBNull(o) || o == null)
            {
                o = "";
            }
            return o.ToString();
        }
        /// <summary>
        /// 通过项目id获取职能
        /// </summary>
        /// <param name="strPID">项目编号</param>
        /// <returns>职能名称</returns>
        public static string GetFunctionName(string strPID)
        {
            LsDataAccess.TDataAccess _db = new LsDataAccess.TDataAccess();
            string strSql = "";
            
            // The project's A0204 code is looked up in bm_worktype, and its mc0000 text is
            // returned, or "" when either row is missing.
            strSql = "select mc0000 from bm_worktype  where bm0000 in (select A0204 from keyproject where id=" + ToSqlID(strPID) + ")";

            object o = _db.ExecuteScalar(strSql);
            if (Convert.IsDBNull(o) || o == null)
            {
                o = "";
            }
            return o.ToString();
        }
        /// <summary>
        /// 获取项目组中BD
        /// </summary>
        /// <param name="strPID">项目Pid</param>
        public static string GetBDUserByProjectGroup(string strPID)
        {
            LsDataAccess.TDataAccess _db = new LsDataAccess.TDataAccess();
            string strSql = "";
            // Reads the BD from the project team table rather than from keyproject.BDUser, so the
            // two sources can disagree; when there are several BD rows the query fixes no order
            // among them.
            strSql = "select A0188 from keyprojectgroup where PID="+ToSqlID(strPID)+" and Type='BD'";
            object o = _db.ExecuteScalar(strSql);
            if (Convert.IsDBNull(o) || o == null)
            {
                // A project with no BD team row, or with a NULL A0188, gives "0".
                o = 0;
            }
            return o.ToString();
        }
        /// <summary>
        /// 获取项目主负责顾问
        /// </summary>
        /// <param name="strPID">项目Pid</param>
        public static string GetMainConsultant(string strPID)
        {
            LsDataAccess.TDataAccess _db = new LsDataAccess.TDataAccess();
            string strSql = "";
            // Returns "0" both for a NULL MainConsultant and for a project ID that matches no row.
            strSql = "select isnull(MainConsultant,0) from keyproject where ID="+ToSqlID(strPID);
            object o = _db.ExecuteScalar(strSql);
            if (Convert.IsDBNull(o) || o == null)
            {
                o = 0;
            }
            return o.ToString();
        }
        /// <summary>
        /// 通过客户ID获取客户信息(调价更多字段) 主要用于项目详情页展示
        /// </summary>
        /// <param name="iID">企业ID</param>
        /// <returns>客户信息</returns>
        public static SelsaRio.Entity.Basic.joborder_clientmorefield GetCustomerInfoByIDOpenMoreField(int iID)
        {
            LsDataAccess.TDataAccess _db = new LsDataAccess.TDataAccess();
            string strSql = "";
            
            // id and type stay at these seeded values, since the loop below never changes them.
            SelsaRio.Entity.Basic.joborder_clientmorefield client = new SelsaRio.Entity.Basic.joborder_clientmorefield() { id = iID, type = "client" };
            // Every selected column is wrapped in isnull, so the ToString calls below produce ""
            // rather than DBNull text.
            strSql = "select isnull(CName,'') CName,isnull(moref7,'') moref7,isnull(CScale,'') CScale from keycustomer where ID=" + iID;

            DataView dv = _db.ExecuteWithQuery(strSql).Tables[0].DefaultView;
            foreach (DataRowView myRow in dv)
            {
                client.name = myRow["CName"].ToString();
                // name and name1 both take CName here, unlike the other readers, which use
                // CAllName for name1.
                client.name1 = myRow["CName"].ToString();
                client.moref7 = myRow["moref7"].ToString();
                // "cscale" finds the CScale alias through the case-insensitive column lookup.
                client.cscale = myRow["cscale"].ToString();
                client.industry1 = "";
            }
            return client;
        }
    }
}
