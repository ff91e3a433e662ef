using System;
using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json;
using SelsaRio.Core;

namespace SelsaRio.Logic
{
    /// <summary>Note category names (KeyNoteCategory) and the saved searches of a panel (KeyFavorSearch).</summary>
    public partial class DataPanel : BaseLogic
    {
        /// <summary>
        /// Adds (cd.id absent) or renames (cd.id) note category cd.code of module cd.type: candidate 1, client 2,
        /// joborder 3. A name may stand once per module.
        /// </summary>
        public dynamic ModifyNoteClass(dynamic cd)
        {
            string type = Convert.ToString((object)cd.type);
            int module = type == "client" ? 2 : type == "joborder" ? 3 : 1;
            string code = Convert.ToString((object)cd.code);
            if (string.IsNullOrWhiteSpace(code)) return new bl<bool, string>(false, "名称不能为空");
            int id = cd.id == null ? 0 : Convert.ToInt32(cd.id);
            if (Convert.ToInt32(ParamSql.Scalar("select count(1) from KeyNoteCategory where isnull(ModuleType,1)=@p0 and code=@p1 and id<>@p2", module, code, id)) > 0)
                return new bl<bool, string>(false, "已经存在同名项");
            if (id == 0)
                ParamSql.Exec("insert into KeyNoteCategory (ModuleType,code) values (@p0,@p1)", module, code);
            else
                ParamSql.Exec("update KeyNoteCategory set code=@p0 where id=@p1", code, id);
            return new bl<bool, string>(true, "");
        }

        /// <summary>Saves the search favorOption of panel under favorName for the user, replacing one of the same name.</summary>
        public void UserCollection(int userId, string favorName, object favorOption, object panel)
        {
            string p = Convert.ToString(panel);
            ParamSql.Exec("delete from KeyFavorSearch where A0188=@p0 and Panel=@p1 and FavorName=@p2 insert into KeyFavorSearch (A0188,Panel,FavorName,FavorOption,CreTime) values (@p0,@p1,@p2,@p3,getdate())",
                userId, p, favorName, Convert.ToString(favorOption));
        }

        /// <summary>The user's saved searches of panel, newest first.</summary>
        public object GetUserCollection(int userId, object panel)
        {
            List<object> list = new List<object>();
            foreach (DataRowView row in ParamSql.Query("select ID,FavorName,FavorOption,CreTime from KeyFavorSearch where A0188=@p0 and Panel=@p1 order by ID desc", userId, Convert.ToString(panel)))
            {
                string option = row["FavorOption"].ToString();
                object parsed;
                try { parsed = JsonConvert.DeserializeObject(option); } catch (JsonException) { parsed = option; }
                list.Add(new { id = row["ID"], name = row["FavorName"].ToString(), option = parsed, date = row["CreTime"].ToString() });
            }
            return list;
        }
    }
}
