/*
 * CopyMapping shares one project's mapping nodes with another project by inserting a link row into
 * BM_DEPTProjectAllCopy, without copying any nodes. Before inserting, it runs a chain of count
 * queries through one TDataAccess instance, and the first failed check returns early with a
 * message. The source id comes from data.pid passed through
 * GlobalProject.GetProjectMannpginCopyPID, and the target id comes from data.copypid.
 */
using System;

using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.Mail;

namespace SelsaRio.Logic
{
    public partial class JobOrderLogic : BaseLogic
    {
        #region 复制Mapping至选择的项目
        /// <summary>
        /// Returns a c triple: success flag, a second flag that is true on every path, and a
        /// user-facing message.
        /// </summary>
        public Object CopyMapping(dynamic data)
        {

            LsDataAccess.TDataAccess clsAccess = new LsDataAccess.TDataAccess();
            string sql = "";

            // Every query below uses this returned id, not data.pid itself; int.Parse throws if
            // pid is not an integer string.
            int fromProjid = GlobalProject.GetProjectMannpginCopyPID(int.Parse(data.pid.ToString()));
                sql = "select count(1) from BM_DEPTProjectAll where ProjectID=" + fromProjid.ToString();

                // The source must already have at least one mapping node, or there would be
                // nothing to share.
                if (clsAccess.ExecuteScalar(sql).ToString() == "0")
                {
                    return new c<bool, bool, string>(false, true, "在共享给别的项目前要先有Mapping节点。");
                }
                int copyToPid = int.Parse(data.copypid.ToString());
                // 检查选择的项目是否已有Mapping
                sql = "select count(1) from BM_DEPTProjectAll where ProjectID=" + copyToPid.ToString();

                if (int.Parse(clsAccess.ExecuteScalar(sql).ToString()) > 0)
                {
                    return new c<bool, bool, string>(false, true, "选择项目的Mapping已经有节点，不能共享。");
                }

                sql = "select count(1) from BM_DEPTProjectAllCopy where PID=" + fromProjid.ToString()
                    + " and CopyToPID=" + copyToPid.ToString();

                // This check and the reverse one at the next query keep a pair from being linked
                // twice, whichever project shared first.
                if (clsAccess.ExecuteScalar(sql).ToString() != "0")
                {
                    return new c<bool, bool, string>(false, true, "两个项目Mapping已经共享。");
                }
                // 检查是否已存在反向共享
                sql = "select count(1) from BM_DEPTProjectAllCopy where PID=" + copyToPid.ToString()
                        + " and CopyToPID=" + fromProjid.ToString();

                if (clsAccess.ExecuteScalar(sql).ToString() != "0")
                {
                    return new c<bool, bool, string>(false, true, "两个项目Mapping已经共享。");
                }
                // 判断被选择的项目是否已被其它项目共享
                sql = "select count(1) from BM_DEPTProjectAllCopy where CopyToPID=" + copyToPid.ToString();

                // A target may receive a mapping from only one source project.
                if (clsAccess.ExecuteScalar(sql).ToString() != "0")
                {
                    return new c<bool, bool, string>(false, true, "选择的项目已经有别的项目共享Mapping。");
                }

                if (fromProjid != copyToPid)
                {
                    // CreDate is taken from the database server clock via getdate().
                    sql = "insert into BM_DEPTProjectAllCopy (PID,CopyToPID,CreUser,CreDate) values ("
                        + fromProjid.ToString() + ","
                        + copyToPid.ToString() + ","
                        + user.UserID.ToString() + ",getdate())";

                    clsAccess.ExecuteNonQuery(sql);
                }

                return new c<bool, bool, string>(true, true, "操作成功");
        }
        #endregion
    }
}
