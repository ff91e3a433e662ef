/*
 * Records an approval decision on a KeySPTS row and then carries out the follow-up it implies. The
 * row is first updated with result 1 or 2, the approver and the time. Its StepFlag then picks the
 * follow-up. Flag 77 updates the linked zpresumeinfo record's SPFlag and name tags. Any other flag
 * reads PID, RID and CreUser from the row and notifies the creator through a new OACalendar_Task
 * row and OACalendar_TS rows keyed to that task's ID.
 */
using System;
using System.Linq;
using System.Web;
using System.Data.SqlClient;
using LsDataAccess;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SelsaRio.Core;


namespace SelsaRio.Logic
{
    public partial class DataPanel : BaseLogic
    {
        public object SPResult(dynamic cd)
        {
            if (!TWebUser.HaveRight("", user.UserID))
                return new c<bool, int, string>(false, 0, "没有审批权限,请联系管理员.");

            TDataAccess da = new TDataAccess();
            string sql = "";
            int fg = 0;
            string bt = "";
            if (cd.spresult == "yes")
            {
                fg = 1;
                bt = "审批通过";
            }
            else
            {
                fg = 2;
                bt = "审批驳回";
            }

            // Converting through Int64 turns the incoming id into digits only before it is joined
            // into SQL, e.g. "42" becomes 42; a non-numeric id throws here.
            string spid = Convert.ToInt64(cd.id).ToString();

            sql = "update KeySPTS set SPResult=" + fg.ToString() + ",SPUser=" + user.UserID.ToString() + ",SPTime=getdate() where id=" + spid;
            da.ExecuteNonQuery(sql);


            //一键举荐简历审核
            sql = "select StepFlag from KeySPTS where id=" + spid;
            object fs = da.ExecuteScalar(sql);
            // The decision is already stored above, so this branch only decides the follow-up
            // work.
            if (fs.ToString() == "77")
            {
                sql = "select RID from KeySPTS where id=" + spid;
                object rids = da.ExecuteScalar(sql);
                if (cd.spresult == "yes")
                {
                    // Both branches strip the under-review and rejected tags from A0101, and
                    // rejection then adds the rejected tag once, so repeated decisions never stack
                    // tags.
                    sql = "update zpresumeinfo set A0101=replace(replace(A0101,'[审核中]',''),'[驳回]',''),SPFlag=1 where ID=" + rids.ToString();
                    da.ExecuteNonQuery(sql);
                }
                else
                {
                    sql = "update zpresumeinfo set A0101='[驳回]'+replace(replace(A0101,'[审核中]',''),'[驳回]',''),SPFlag=2 where ID=" + rids.ToString();
                    da.ExecuteNonQuery(sql);
                }
            }
            else
            {
                string pid = "0";
                string rid = "0";
                string boss = "0";
                sql = "select * from KeySPTS where ID=" + spid;
                SqlDataReader dr = da.ExecuteReader(sql);
                // If no row matches, the defaults of "0" remain; if several match, the last one
                // read wins.
                while (dr.Read())
                {
                    pid = dr["PID"].ToString();
                    rid = dr["RID"].ToString();
                    boss = dr["CreUser"].ToString();
                }
                dr.Close();
                da.Close();

                string daibanmsg = GlobalProject.GetPNameByID(pid) + " 推荐的人选 " + GlobalCandidate.GetResumeA0101ByID(rid) + " " + bt;

                // SELECT @@IDENTITY returns the new task's ID, which the next insert stores as
                // TaskID; doubling single quotes keeps the message a valid SQL literal.
                sql = "insert into OACalendar_Task (FID,TSType,TaskDate,IsAllDay,category,Remark,delta,ToUsers,CreUser,CreTime)  values (" + rid + ",5,getdate(),0,'" + bt + "','" + daibanmsg.Replace("'", "''") + "',0,'" + boss + "'," + user.UserID + ",getdate()); SELECT @@IDENTITY ";
                object r_oid = da.ExecuteScalar(sql);

                // One OACalendar_TS row is inserted for each a01 row whose A0188 equals the
                // creator's ID.
                sql = "insert into OACalendar_TS (TaskID,category,FID,A0188,Title,TSTime,TSType,TSFlag,CreUser,ReadFlag)  select " + r_oid.ToString() + ",'" + bt + "'," + rid + ",A0188,'" + daibanmsg.Replace("'", "''") + "',getdate(),5,0" + "," + user.UserID.ToString() + ",0 from a01 where A0188 in (" + boss + ")";

                da.ExecuteNonQuery(sql);
            }


            // The caller gets success with an empty message whichever branch ran.
            c<bool, int, string> res = new c<bool, int, string>(true, 0, "");
            return res;
        }

    }
}
