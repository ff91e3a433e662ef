/*
 * Moves a document map entry by choosing a list ID, normalizing the parent ID and passing both to
 * ChangeBMAndParentBMForDocumentMap, then wraps the outcome in a status entity.
 */
using System.Data.SqlClient;
using SelsaRio.Logic;
using SelsaRio.Entity;

namespace SelsaRio.Logic
{
  public partial class BasicLogic:BaseLogic
    {
        /// <summary>
        /// 移动导图
        /// </summary>

        public BaseEntity<string, string> MoveDocumentMap(dynamic data,ref int ListID)
        {
            // companyid wins over projectid; with neither set, ListID keeps the caller's value.
            if (data.companyid!=null)
            {
                ListID = (int)data.companyid;

            }
            else if (data.projectid!=null)
            {
                ListID = int.Parse(data.projectid);
            }

           

            string ParentIdentity = "";
            // A parent_id of "0" becomes an empty string.
            ParentIdentity = (data.parent_id!=null && data.parent_id =="0")?"":data.parent_id;

            // A false result is reported as the level's codes being used up.
            if (!ChangeBMAndParentBMForDocumentMap(data.IDENTITY.ToString(),data.id,ParentIdentity,ListID.ToString(), ""))
                return new BaseEntity<string, string>() { status = false, data = "", message = "该级编码已用完" };
            return new BaseEntity<string, string>() { status = true, data = "", message = "操作成功" };
        }
    }
}
