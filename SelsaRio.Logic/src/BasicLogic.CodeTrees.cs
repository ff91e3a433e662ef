/*
 * Builds selection data for UI controls. The tree methods each create an empty list, pass it with
 * a fixed or caller-given table name to LoadTree or LoadTreeForSystem, and return that same list.
 * GetTZKPIType instead queries the KPI type table directly, turning each row into a list item, and
 * may append one extra entry depending on two global flags.
 */
using System.Collections.Generic;
using SelsaRio.Entity;
using SelsaRio.Core;
using LsDataAccess;
using System.Data.SqlClient;
using SelsaRio.KeyWinControl;

namespace SelsaRio.Logic
{
    /// <summary>
    /// 基础数据管理业务逻辑类
    /// </summary>
    public partial class BasicLogic : BaseLogic
    {

        /// <summary>
        /// 读取机构树
        /// </summary>
        /// <returns>机构树</returns>
        public List<Tree> GetCityTree()
        {
            List<Tree> trees = new List<Tree>();
            LoadTree("BM_AB", trees);
            return trees;
        }

        /// <summary>
        /// 读取机构树
        /// </summary>
        /// <returns>机构树</returns>
        public List<Tree> GetCityTreeForSystem()
        {
            List<Tree> trees = new List<Tree>();
            LoadTreeForSystem("BM_AB", trees);
            return trees;
        }

        /// <summary>
        /// 读取英文机构树
        /// </summary>
        /// <returns>英文机构树</returns>
        public List<Tree> GetEnglishTreeForSystem()
        {
            List<Tree> trees = new List<Tree>();
            LoadTreeForSystem("BM_CVF2", trees);
            return trees;
        }

        /// <summary>
        /// 读取用为代码树
        /// </summary>
        /// <param name="strTableName">表名：BM_AG,BM_AH,BM_BC 等</param>
        /// <returns>代码树</returns>
        public List<Tree> GetCodeList(string strTableName)
        {
            List<Tree> trees = new List<Tree>();
            LoadTree(strTableName, trees);
            return trees;
        }

        /// <summary>
        /// 读取KPI种类
        /// </summary>
        /// <returns>KPI种类</returns>
        public List<ListItemClass> GetTZKPIType()
        {
            LsDataAccess.TDataAccess Access = new LsDataAccess.TDataAccess();
            string strSql = "";
            // ID and TypeName are aliased to BM0000 and MC0000 so that the reader loop can read
            // them by those names, and the ORDER BY uses the ID alias.
            strSql = @"select ID BM0000,TypeName MC0000 from KeyKPIItemType  order by bm0000";

            List<ListItemClass> dl = new List<ListItemClass>();
            SqlDataReader sdrCaseType = Access.ExecuteReader(strSql);
            while (sdrCaseType.Read())
            {
                // ListItemClass takes the display name first and the ID second.
                dl.Add(new ListItemClass(sdrCaseType["MC0000"].ToString(), sdrCaseType["BM0000"].ToString()));
            }
            sdrCaseType.Close();
            Access.Close();

            // Each flag is compared with the string "1", so either flag being set is enough. The
            // Administrator item with value "-99" is added after all database rows, so it comes
            // last.
            if (GlobalView.GetDemoSystemFlagParam() == "1" || GlobalView.GetKPITypeShowFlagParam() == "1")
            {
                dl.Add(new ListItemClass("Administrator", "-99"));
            }

            return dl;
        }
    }
}
