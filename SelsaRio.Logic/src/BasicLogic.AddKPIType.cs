/*
 * Creates or renames a KPI type row in KeyKPIItemType from a dynamic request. A null id means
 * insert, and any other id means update. Each path first checks a user right, then rejects a
 * trimmed name that another row already uses, then runs the write. Every outcome returns a
 * BaseEntity with a status and a message, and data is always empty.
 */
using System;
using System.Data.OleDb;
using System.Security.Cryptography;
using SelsaRio.Entity;
using SelsaRio.Core;
using Newtonsoft.Json; 





namespace SelsaRio.Logic
{
    public partial class BasicLogic : BaseLogic
    {
        #region 添加考核类型  
        public BaseEntity<string, string> AddTZKPIType(dynamic data)
        {
            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
            string strsql = "";
            // A null id takes the insert path. The update path is guarded by a different right
            // code.
            if (data.id == null)
            {
                if (!TWebUser.HaveRight("00020201", this.user.UserID))
                {
                    return new BaseEntity<string, string>
                    {
                        status = false,
                        data = "",
                        message = "没有权限操作，请联系系统管理员授权"
                    };
                }
                if (data.name != null && data.name != "")
                {
                    // The name is trimmed and single quotes are doubled to fit inside the SQL
                    // string literal, so O'Neil becomes 'O''Neil'. The duplicate check and the
                    // write use the same trimmed form, so names are compared after trimming.
                    strsql = "select count(1) from KeyKPIItemType where TypeName='" + data.name.Trim().Replace("'", "''") + "'";
                    if (da.ExecuteScalar(strsql).ToString() != "0")
                    {
                        return new BaseEntity<string, string>
                        {
                            status = false,
                            data = "",
                            message = "名称重复"
                        };
                    }
                    strsql = "insert into KeyKPIItemType (TypeName) values ('" + data.name.Trim().Replace("'", "''") + "')";
                    // If ExecuteNonQuery returns false, control leaves the branches and reaches
                    // the generic failure result.
                    if (da.ExecuteNonQuery(strsql))
                    {
                        return new BaseEntity<string, string>
                        {
                            status = true,
                            data = "",
                            message = "操作成功"
                        };
                    }
                }
            }
            else
            {
                if (!TWebUser.HaveRight("00020203", this.user.UserID))
                {
                    return new BaseEntity<string, string>
                    {
                        status = false,
                        data = "",
                        message = "没有权限操作，请联系系统管理员授权"
                    };
                }
                string idText = Convert.ToString(data.id);
                long id;
                // The id is parsed to a long before it is spliced into SQL without quotes. For
                // example, "12" parses, while "12a" sets validId to false and skips the update.
                bool validId = long.TryParse(idText, out id);
                if (data.name != null && data.name != "" && validId)
                {
                    // ID<> leaves out the row being edited, so saving a row under its current name
                    // is not reported as a duplicate.
                    strsql = "select count(1) from KeyKPIItemType where ID<>" + id + " and TypeName='" + data.name.Trim().Replace("'", "''") + "'";
                    if (da.ExecuteScalar(strsql).ToString() != "0")
                    {
                        return new BaseEntity<string, string>
                        {
                            status = false,
                            data = "",
                            message = "名称重复"
                        };
                    }
                    strsql = "update KeyKPIItemType set TypeName='" + data.name.Trim().Replace("'", "''") + "' where ID=" + id;
                    if (da.ExecuteNonQuery(strsql))
                    {
                        return new BaseEntity<string, string>
                        {
                            status = true,
                            data = "",
                            message = "操作成功"
                        };
                    }
                }
            }
            // Reached when the name is null or empty, the id does not parse, or the write does not
            // succeed.
            return new BaseEntity<string, string>
            {
                status = false,
                data = "",
                message = "操作失败"
            };
        }

        #endregion
    }  
}
