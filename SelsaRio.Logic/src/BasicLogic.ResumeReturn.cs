/*
 * Handles a resume-return click by checking the actor's role for resume-folder delete permission
 * on the given code, and on success loosening a shared folder filter.
 */
using System;
using System.Xml.Serialization;
using SelsaRio.UI.Model;
using SelsaRio.KeyWinControl;
using Newtonsoft.Json.Linq;
using LsHrBusiness.LsPermission;
using SelsaRio.Core;
using System.Web;


namespace SelsaRio.Logic
{
    public partial class BasicLogic : BaseLogic
    {
        private void bnResumeReturn_Click(dynamic data)
        {            
            try
            {
                LsHrBusiness.LsPermission.Role rl = new LsHrBusiness.LsPermission.Role();
                rl.RoleID = Convert.ToInt32(data.actorid.ToString());
                // An image value of 2 exits before any permission check.
                if (data.image == 2) return;
                //具备 回收简历权限
                bool valid = false;
                valid = rl.DeleteResumeFolderPermission(data.code.ToString());
                // "(1=1)" is always true, so the filter stops restricting folders.
                if (valid) GlobalView._ResumeFolderAssign1="(1=1)";
            }
            catch (Exception)
            {
                
            }
        }
    }
}
