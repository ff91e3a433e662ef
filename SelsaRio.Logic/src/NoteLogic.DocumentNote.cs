/*
 * Adds a remark note to a list record, or edits an existing one, from a dynamic payload. With no
 * data.id, it counts the notes already stored for external_id, then inserts a new remark row and
 * sets the record's RemarkCount in one SQL batch. With a data.id, it only rewrites that note's F1
 * text.
 */
using LsDataAccess;

namespace SelsaRio.Logic
{
    public partial class NoteLogic : BaseLogic
    {
        public object AddDocumentNote(dynamic data)
        {
            // When this global parameter is "1", only user -99 may edit existing notes; creating
            // new ones is still allowed.
            if (GlobalView.GetNoteModifyFlagParam() == "1" && user.UserID != -99)
            {
                if (data.id != null)
                {
                    return new
                    {
                        success = false,
                        data = "",
                        retinfo = "不允许编辑备注"
                    };
                }
            }
            TDataAccess db = new TDataAccess();
            string SQL = "";
            string cmd = "";
            int id = 0;
            if (data.id == null)
            {
                SQL = "select count(1) from ZPListInfo_R_N where ListID=" + long.Parse(((object)data.external_id).ToString());
                // id is the existing count plus one (3 notes gives 4); it becomes RemarkCount and
                // the returned id, not the inserted row's key.
                id = int.Parse(db.ExecuteScalar(SQL).ToString()) + 1;
                SQL = "";
                string v_oldvalue = "";
                if (data.category == "remark")
                {
                    // NewContent holds the text prefixed with a minute timestamp and user name,
                    // while F1 keeps the raw text.
                    v_oldvalue = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm") + user.UserName + ":" + ((object)data.content[0]).ToString();
                    cmd = " insert into ZPListInfo_R_N (ListID,NewContent,OldContent,LastUser,LastDate,Type,F1) " +
                          "select " + long.Parse(((object)data.external_id).ToString()) + ",'" + v_oldvalue.Replace("'", "''") +
                          "','',"+user.UserID.ToString()+",getdate(),1,'";
                    // Doubling single quotes keeps the text inside its SQL string literal.
                    cmd += ((object)data.content[0]).ToString().Replace("'", "''") + "'";
                }
                // For any category other than "remark", cmd stays empty and only the RemarkCount
                // update runs.
                SQL += cmd;
                
                SQL += " update zplistinfo set RemarkCount=" + id.ToString() + " where ID=" +
                          long.Parse(((object)data.external_id).ToString());
                db.ExecuteNonQuery(SQL);
            }
            else
            {
                if (data.category == "remark")
                {
                    cmd = " update ZPListInfo_R_N set F1='" + ((object)data.content[0]).ToString().Replace("'", "''") + "' where ID=" ;
                    cmd +=  long.Parse(((object)data.id).ToString());
                    SQL = cmd;
                    db.ExecuteNonQuery(SQL);
                }
            }
            // On the edit path id is still 0.
            return new
            {
                success = true,
                data = new { id = id }
            };
        }
    }
}
