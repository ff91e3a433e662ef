/*
 * Reads and writes staff accounts in A01, mostly through name/value parameter pairs given to
 * QueryTable and ExecuteSql. The reads select the same A01Columns and pass each row to GlobalUser
 * for the list and detail shapes. GetFullList keeps its result set in the caller's DataView, so
 * later pages reuse one query. Add maps JSON form fields to A01 columns: it creates the row first
 * for a new user, updates only the fields sent, and then clears the shared GlobalView staff views.
 * The password and target changes each act on one row, and the target is also spread into
 * KeyKPIMoney.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json.Linq;
using SelsaRio.Core;
using SelsaRio.Entity;
using SelsaRio.Entity.Basic;

namespace SelsaRio.Logic
{
    /// <summary>
    /// Staff accounts (A01): the user list and details, adding/editing a user, passwords (A01.Password,
    /// zpresumeinfo.password for candidates), copying a user's job orders, his yearly target.
    /// </summary>
    public partial class UserLogic : BaseLogic
    {
        /// <summary>
        /// Shared select list for the A01 reads in this file; the rows built from it are passed to
        /// GlobalUser.GetUserInfoByDataRowView, so these are the only columns those calls can read.
        /// AnnexCount and RemarkCnt come back as 0 instead of null.
        /// </summary>
        private const string A01Columns = "select A0188,A0101,A0190,A01108,A0107,A01115,EMAIL,A0148,A0191,A0141,A0134,isnull(AnnexCount,0) AnnexCount,isnull(RemarkCnt,0) RemarkCnt,UserYearTotal,A0111,phoneport,KPIType,Dept_Code,URL,IndustryIDList,IndustryMCList,FunctionIDList,FunctionMCList,ip,phoneclass,computerport from A01 ";

        /// <summary>The staff list the user may see (his data range), by name, team, status, mobile or role; paged as ListEasemobUser.</summary>
        public BaseList<Basic_Contact> GetFullList(Entity.Query.UserQuery queryParams, ref DataView dv)
        {
            // Page 0 and page size 0 count as unset, so the defaults are page 1 with 10 rows.
            if (queryParams.page == 0)
            {
                queryParams.page = 1;
            }
            if (queryParams.paginate_by == 0)
            {
                queryParams.paginate_by = 10;
            }
            // The query runs only on page 1 or when the caller passes no view; later pages slice
            // the DataView kept from an earlier call, so changed filters take effect only when
            // page 1 is asked for again.
            if (dv == null || queryParams.page == 1)
            {
                // Deleted staff are left out, and the A0188 -99 row passes whatever data range
                // TWebUser.GetTableFilter gives the current user.
                string sql = A01Columns + "where isnull(Deleted,0)=0 and (A0188=-99 or " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")";
                List<object> values = new List<object>();
                if (!string.IsNullOrEmpty(queryParams.name))
                {
                    sql += " and (A0101 like @name or A0190 like @name or EMAIL like @name)";
                    values.AddRange(new object[] { "@name", "%" + queryParams.name + "%" });
                }
                if (!string.IsNullOrEmpty(queryParams.team_id))
                {
                    // This is a prefix match, so team '01' also finds Dept_Code '0102' and
                    // sub-teams are included.
                    sql += " and Dept_Code like @team";
                    values.AddRange(new object[] { "@team", queryParams.team_id + "%" });
                }
                if (!string.IsNullOrEmpty(queryParams.status__eq))
                {
                    sql += " and A0191=@status";
                    values.AddRange(new object[] { "@status", queryParams.status__eq });
                }
                if (!string.IsNullOrEmpty(queryParams.mobile))
                {
                    sql += " and A01108 like @mobile";
                    values.AddRange(new object[] { "@mobile", "%" + queryParams.mobile + "%" });
                }
                if (queryParams.actorid != 0)
                {
                    // Keeps only staff assigned to the role in ySysActorAssign.
                    sql += " and A0188 in (select A0188 from ySysActorAssign where ActorID=@actor)";
                    values.AddRange(new object[] { "@actor", queryParams.actorid });
                }
                // A fixed order keeps the page slices consistent while later calls reuse this
                // view.
                dv = QueryTable(sql + " order by Dept_Code,A0188", values.ToArray()).DefaultView;
            }

            List<Basic_Contact> list = new List<Basic_Contact>();
            // Rows of one page: page 3 of 10 gives maxrow 30 and rows 20 to 29. With 25 rows the
            // loop stops at 24 and pages is ceil(25/10) = 3. A page past the end yields an empty
            // list.
            int maxrow = queryParams.page * queryParams.paginate_by;
            for (int i = maxrow - queryParams.paginate_by; i < maxrow && i < dv.Count; i++)
            {
                list.Add(GlobalUser.GetUserInfoByDataRowView(dv[i]));
            }
            return new BaseList<Basic_Contact>()
            {
                count = dv.Count,
                current = queryParams.page,
                pages = (int)Math.Ceiling(Convert.ToDouble(dv.Count) / queryParams.paginate_by),
                list = list
            };
        }

        /// <summary>Where clause over KeyEasemobUser (IM contacts) from the query: name, mobile, company.</summary>
        private string GetEasemobFilter(Entity.Query.UserQuery queryParams)
        {
            string where = "";
            if (!string.IsNullOrEmpty(queryParams.name))
            {
                where += " and CName like '%" + SqlText(queryParams.name) + "%'";
            }
            if (!string.IsNullOrEmpty(queryParams.mobile))
            {
                where += " and CMobile like '%" + SqlText(queryParams.mobile) + "%'";
            }
            if (!string.IsNullOrEmpty(queryParams.company))
            {
                where += " and CCompany like '%" + SqlText(queryParams.company) + "%'";
            }
            // Each condition starts with ' and ', and Substring(5) drops the first one: name 'li'
            // alone gives CName like '%li%', and no filter gives an empty string.
            return where == "" ? "" : where.Substring(5);
        }

        private DataView OneUser(int id)
        {
            // The single-user reads below use this; an unknown id gives an empty view.
            return QueryTable(A01Columns + "where A0188=@id", "@id", id).DefaultView;
        }

        /// <summary>One user as the user list shows him; an empty contact when there is no such user.</summary>
        public object GetOneDetail(int id)
        {
            DataView dv = OneUser(id);
            return dv.Count == 0 ? new Basic_Contact() : GlobalUser.GetUserInfoByDataRowView(dv[0]);
        }

        /// <summary>One user's contact data only (name, mobile, phone, email).</summary>
        public object GetOneDetailSimple(int id)
        {
            DataView dv = OneUser(id);
            return dv.Count == 0 ? new Basic_Contact() : GlobalUser.GetUserInfoByDataRowViewSimple(dv[0]);
        }

        /// <summary>One user for the edit form: the list data plus his role names.</summary>
        public object GetUserDetailNew(int id)
        {
            DataView dv = OneUser(id);
            if (dv.Count == 0)
            {
                return new Basic_Contact();
            }
            Basic_Contact contact = GlobalUser.GetUserInfoByDataRowView(dv[0]);
            string roles = "";
            // Role names are joined with commas, for example 'HR,Sales'; a user with no roles gets
            // an empty string.
            foreach (DataRow row in QueryTable("select isnull(ActorName,'') from ySysActor where ActorID in (select ActorID from ySysActorAssign where A0188=@id)", "@id", id).Rows)
            {
                roles += (roles == "" ? "" : ",") + row[0];
            }
            contact.role = roles;
            return contact;
        }

        /// <summary>
        /// Reads a form field as text. An object value gives its id for team, and otherwise its
        /// name, or its id when it has no name. A missing field or JSON null gives null, which Add
        /// stores as DBNull.
        /// </summary>
        private static string Field(JObject data, string name)
        {
            JToken token = data[name];
            if (token is JObject)
            {
                token = name == "team" ? token["id"] : token["name"] ?? token["id"];
            }
            return token == null || token.Type == JTokenType.Null ? null : token.ToString();
        }

        /// <summary>
        /// Adds (no id) or edits a staff user from the edit form's fields (the names GetUserInfoByDataRowView
        /// gives); a new user gets his attendance calendar and KPI row, a target refreshes this year's KPI.
        /// </summary>
        public object Add(dynamic data)
        {
            JObject o = data as JObject;
            // A name is the only required field; input that is not a JObject is rejected the same
            // way.
            if (o == null || string.IsNullOrEmpty(Field(o, "chineseName")))
            {
                return new BaseEntity<string, string>() { status = false, data = "", message = "姓名不能为空" };
            }
            // Each row pairs a form field with an A01 column, and its row index i also names the
            // parameter @p{i}.
            string[,] map = {
                { "chineseName", "A0101" }, { "CQQ", "A0190" }, { "mobile", "A01108" }, { "gender", "A0107" }, { "officeTel", "A01115" },
                { "email", "EMAIL" }, { "title", "A0148" }, { "type", "A0191" }, { "team", "Dept_Code" }, { "onboardDate", "A0141" },
                { "leaveDate", "A0134" }, { "phoneport", "phoneport" }, { "estimatePerson", "KPIType" }, { "url", "URL" },
                { "industrybm", "IndustryIDList" }, { "industrymc", "IndustryMCList" }, { "functionbm", "FunctionIDList" },
                { "functionmc", "FunctionMCList" }, { "ip", "ip" }, { "phoneclass", "phoneclass" } };
            int id;
            // A missing, non-numeric or zero id means a new user.
            bool isNew = !int.TryParse(Field(o, "id"), out id) || id == 0;
            if (isNew)
            {
                // The new id is the highest positive A0188 plus one, or 1 on an empty table, so
                // rows with ids of 0 or below, such as -99, play no part. The insert fixes
                // A0191=1, Deleted 0 and LoginErrCnt 0 before the form values are applied.
                id = Convert.ToInt32(QueryTable("select isnull(max(A0188),0)+1 from A01 where A0188>0").Rows[0][0]);
                if (!ExecuteSql("insert into A01 (A0188,A0191,Deleted,LoginErrCnt,Password) values (@id,1,0,0,@pw)", "@id", id, "@pw", Field(o, "password") ?? ""))
                {
                    return new BaseEntity<string, string>() { status = false, data = "", message = "操作失败" };
                }
            }
            string set = "";
            List<object> values = new List<object> { "@id", id };
            for (int i = 0; i < map.GetLength(0); i++)
            {
                // Only fields present in the JSON are written, so absent ones keep their stored
                // value while present empty ones are cleared to DBNull. Sending just mobile and
                // email gives 'A01108=@p2,EMAIL=@p5'.
                if (o[map[i, 0]] != null)
                {
                    string value = Field(o, map[i, 0]);
                    set += "," + map[i, 1] + "=@p" + i;
                    values.AddRange(new object[] { "@p" + i, string.IsNullOrEmpty(value) ? DBNull.Value : value });
                }
            }
            if (set != "")
            {
                ExecuteSql("update A01 set " + set.Substring(1) + " where A0188=@id", values.ToArray());
            }
            if (o["computerport"] != null)
            {
                // computerport goes outside the map: the whole input and the id are handed to
                // CheckComputePort.
                CheckComputePort(data, id);
            }
            int target;
            // A target that is not an integer is skipped. An integer one is saved as UserYearTotal
            // and spread with RefreshKeyKPIMoney, as SetMoneyKPIRY does.
            if (int.TryParse(Field(o, "target"), out target))
            {
                ExecuteSql("update A01 set UserYearTotal=@t where A0188=@id", "@t", target, "@id", id);
                RefreshKeyKPIMoney(id, target);
            }
            if (isNew)
            {
                // The KPI row and attendance calendar are created only for a new user, after his
                // fields and target are saved.
                InsertKeyKPIMoney(id);
                CreRYKQ(id);
            }
            // Cleared on every successful save, so these shared staff views no longer hold the
            // data from before the change.
            GlobalView.GlobaldvA01 = null;
            GlobalView.GlobaldvA01Open = null;
            GlobalView.GlobaldvA01OnWork = null;
            GlobalView.GlobaldvInA01 = null;
            GlobalView.GlobaldvInA01Tags = null;
            return new BaseEntity<string, string>() { status = true, data = id.ToString(), message = "操作成功" };
        }

        /// <summary>Puts the current user on every job order (keyprojectgroup) of userid that he is not on yet, as HandOver does for the jobs.</summary>
        public object CopyJobOrder(int userid)
        {
            // Copies each keyprojectgroup row of userid with the current user as A0188, keeping
            // Flag and Type. The not exists check skips job orders he is already on, so a repeated
            // call adds nothing.
            ExecuteSql("insert into keyprojectgroup (PID,A0188,Flag,Type) select pid,@me,flag,type from keyprojectgroup g where a0188=@from"
                + " and not exists (select 1 from keyprojectgroup m where m.pid=g.pid and m.a0188=@me)", "@me", user.UserID, "@from", userid);
            return new BaseEntity<string, string>() { status = true, data = "", message = "操作成功" };
        }

        /// <summary>The user's own password (A01.Password): the old one must match; with PassWordFlag on, the new one needs 6 characters, as sign-in does.</summary>
        public object ChangePassword(dynamic data)
        {
            string oldpw = Convert.ToString((object)data.oldpw) ?? "";
            string newpw = Convert.ToString((object)data.newpw) ?? "";
            // The length rule applies only when the PassWordFlag parameter is '1'. It is checked
            // before the old password, so a short new password fails even when the old one is
            // wrong.
            if (GlobalView.GetPassWordFlagParam() == "1" && newpw.Length < 6)
            {
                return new BaseEntity<bool, string>() { status = false, data = false, message = "密码少于6位或是太简单" };
            }
            // The old password is compared against isnull(Password,''), so for a user with no
            // password an empty old password matches.
            if (QueryTable("select 1 from A01 where A0188=@id and isnull(Password,'')=@old", "@id", user.UserID, "@old", oldpw).Rows.Count == 0)
            {
                return new BaseEntity<bool, string>() { status = false, data = false, message = "原密码错误" };
            }
            ExecuteSql("update A01 set Password=@new where A0188=@id", "@new", newpw, "@id", user.UserID);
            return new BaseEntity<bool, string>() { status = true, data = true, message = "修改成功" };
        }

        /// <summary>A signed-in candidate's own password (zpresumeinfo.password; his user id is the resume id).</summary>
        public object ChangeCandidatePassword(dynamic data)
        {
            string oldpw = Convert.ToString((object)data.oldpw) ?? "";
            // There is no length rule here, and user.UserID is used as the zpresumeinfo ID.
            if (QueryTable("select 1 from zpresumeinfo where ID=@id and isnull(password,'')=@old", "@id", user.UserID, "@old", oldpw).Rows.Count == 0)
            {
                return new BaseEntity<bool, string>() { status = false, data = false, message = "原密码错误" };
            }
            ExecuteSql("update zpresumeinfo set password=@new where ID=@id", "@new", Convert.ToString((object)data.newpw) ?? "", "@id", user.UserID);
            return new BaseEntity<bool, string>() { status = true, data = true, message = "修改成功" };
        }

        /// <summary>A user's yearly revenue target (A01.UserYearTotal), spread over this year's KeyKPIMoney months and seasons.</summary>
        public object SetMoneyKPIRY(dynamic data)
        {
            int id, total;
            // Both values must parse as integers, otherwise nothing is written.
            if (!int.TryParse(Convert.ToString((object)data.userid), out id) || !int.TryParse(Convert.ToString((object)data.yeartotal), out total))
            {
                return new bl<bool, string>(false, "参数错误");
            }
            ExecuteSql("update A01 set UserYearTotal=@t where A0188=@id", "@t", total, "@id", id);
            RefreshKeyKPIMoney(id, total);
            return new bl<bool, string>(true, "操作成功");
        }
    }
}
