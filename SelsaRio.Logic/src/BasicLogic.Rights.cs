using System.Collections.Generic;
using System.Data;
using SelsaRio.Core;
using SelsaRio.Entity;

namespace SelsaRio.Logic
{
    /// <summary>
    /// Saving a role's rights, as the role screen shows them: functions (LoadFuncFrameTree, ySysFuncAssign) and the other
    /// rights: staff holding the role (GetTeamTreeForAssign: ids "u"+A0188, ySysActorAssign), customer folders
    /// (ySysCustomerFolderAssign, kept per id), resume folders (ySysResumeFolderAssign1) and list folders (ySysListFolderAssign);
    /// folder ids carry the trees' "1" prefix. Like UserLogic.Permission, changes need the role admin right 000103.
    /// </summary>
    public partial class BasicLogic : BaseLogic
    {
        private static readonly Dictionary<string, string[]> OtherRights = new Dictionary<string, string[]>
        {
            // type: table, id column, code column, the prefix of the code in the tree
            { "team", new[] { "ySysActorAssign", "ActorID", "A0188", "u" } },
            { "customer", new[] { "ySysCustomerFolderAssign", "A0188", "BM0000", "1" } },
            { "resume", new[] { "ySysResumeFolderAssign1", "ActorID", "BM0000", "1" } },
            { "list", new[] { "ySysListFolderAssign", "ActorID", "BM0000", "1" } },
        };

        private static BaseEntity<string, string> Refused()
        {
            return new BaseEntity<string, string>() { status = false, data = "", message = "没有权限操作，请联系系统管理员授权" };
        }

        /// <summary>data: {roleid, ids:[function codes]}; the role then holds exactly those of ySysFuncframe.</summary>
        public BaseEntity<string, string> AssignFuncFrame(dynamic data)
        {
            if (!TWebUser.HaveRight("000103", user.UserID)) return Refused();
            int roleid = (int)data.roleid;
            ParamSql.Exec("delete from ySysFuncAssign where ActorID=@p0", roleid);
            if (data.ids != null)
                foreach (dynamic id in data.ids)
                    ParamSql.Exec("insert into ySysFuncAssign (ActorID,Func_Code) select distinct @p0,Func_Code from ySysFuncframe where Func_Code=@p1", roleid, ((string)id.ToString()).Trim());
            return new BaseEntity<string, string>() { status = true, data = "", message = "操作成功" };
        }

        /// <summary>data: {roleid, type: team|customer|resume|list, ids:[tree ids]}; replaces that right of the role.</summary>
        public BaseEntity<string, string> AssignOtherRight(dynamic data)
        {
            if (!TWebUser.HaveRight("000103", user.UserID)) return Refused();
            string[] t;
            string type = data.type == null ? "" : (string)data.type.ToString();
            if (!OtherRights.TryGetValue(type, out t))
                return new BaseEntity<string, string>() { status = false, data = "", message = "参数错误" };
            int roleid = (int)data.roleid;
            ParamSql.Exec("delete from " + t[0] + " where " + t[1] + "=@p0", roleid);
            if (data.ids != null)
                foreach (dynamic id in data.ids)
                {
                    string code = ((string)id.ToString()).Trim();
                    if (!code.StartsWith(t[3]) || code.Length == t[3].Length) continue;
                    code = code.Substring(t[3].Length);
                    string columns = t[1] + "," + t[2] + (t[0] == "ySysResumeFolderAssign1" ? ",AllowView,AllowEdit" : "");
                    ParamSql.Exec("insert into " + t[0] + " (" + columns + ") values (@p0,@p1" + (t[0] == "ySysResumeFolderAssign1" ? ",1,0)" : ")"), roleid, code);
                }
            if (t[0] == "ySysActorAssign")
            {
                ParamSql.Exec("update ySysActor set AssignCount=(select count(*) from ySysActorAssign where ActorID=@p0) where ActorID=@p0", roleid);
                GlobalView.GlobaldvA01OnWork = null;
            }
            if (t[0] == "ySysResumeFolderAssign1") GlobalView._ResumeFolderAssign1 = "(1=1)";
            return new BaseEntity<string, string>() { status = true, data = "", message = "操作成功" };
        }

        /// <summary>The other rights role id holds, per type, as the tree ids AssignOtherRight takes.</summary>
        public object GetAssignOtherRight(int id)
        {
            Dictionary<string, List<string>> result = new Dictionary<string, List<string>>();
            foreach (KeyValuePair<string, string[]> right in OtherRights)
            {
                List<string> codes = new List<string>();
                foreach (DataRowView row in ParamSql.Query("select " + right.Value[2] + " from " + right.Value[0] + " where " + right.Value[1] + "=@p0", id))
                    codes.Add(right.Value[3] + row[0].ToString().Trim());
                result[right.Key] = codes;
            }
            return result;
        }
    }
}
