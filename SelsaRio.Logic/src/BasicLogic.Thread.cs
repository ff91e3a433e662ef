/*
 * Handles a resume-right request from a dynamic payload by building a role from its actor id. A
 * code of "0" replaces that actor's folder assignment through direct SQL; any other code goes to
 * the role's permission method. On success, the shared folder filter in GlobalView becomes the
 * always-true condition "(1=1)".
 */
namespace SelsaRio.Logic
{
    using LsDataAccess;
    using System;
    using System.Runtime.CompilerServices;
    using System.Timers;
    using System.Web;
    using System.Windows.Forms;

    public partial class BasicLogic : BaseLogic
    {
        private void bnResumeRight_Click(dynamic data)
        {
            try
            {
                LsHrBusiness.LsPermission.Role role = new LsHrBusiness.LsPermission.Role {
                    RoleID = Convert.ToInt32(data.actorid.ToString())
                };
                // An image value of 1 ends the handler before any database work, so no assignment
                // changes.
                if (data.image == 1)
                {
                    return;
                }
                if (data.code.ToString() == "0")
                {
                    TDataAccess access = new TDataAccess();
                    string cmdString = "";
                    // The delete comes before the insert in the same command, leaving only the
                    // inserted row for this actor.
                    cmdString = " delete from ySysResumeFolderAssign1 where ActorID=" + role.RoleID;
                    cmdString += " insert into ySysResumeFolderAssign1 values (" + role.RoleID + ",'0',1,0)";
                    if (access.ExecuteNonQuery(cmdString))
                    {
                        GlobalView._ResumeFolderAssign1 = "(1=1)";
                    }
                }
                else if (role.AddResumeFolderPermission(data.code.ToString(), 1, 0))
                {
                    GlobalView._ResumeFolderAssign1 = "(1=1)";
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
