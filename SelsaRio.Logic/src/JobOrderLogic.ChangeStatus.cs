/*
 * Changes a project's status in the KeyProject table after checking a reason prompt, the caller's
 * right and project ownership, then mirrors the status into KeyProjectResume and sends a calendar
 * reminder to the project group. Each outcome is returned as a BaseEntityReason whose data is the
 * project id. The reminder steps run only after the main update succeeds. Errors in those steps
 * are discarded, and the result still reports success.
 */
using System;
using System.Linq;
using SelsaRio.Entity;
using SelsaRio.Core;
using System.Data;

using System.Data.SqlClient;
using SelsaRio.Logic;
using System.Web;
using SelsaRio.UI.Model;
using LsDataAccess;
using Aspose.Cells;

namespace SelsaRio.Logic
{
    public partial class JobOrderLogic : BaseLogic
    {
        // 修改项目状态
        public BaseEntityReason<string, string> ChangePStatus(dynamic data)
        {
            // When this setting is "1", moving to Pending, Failed or Cancel changes nothing here.
            // The method returns at once with overreason "yes" and a message asking the caller for
            // a reason.
            if(GlobalView.GetChangePStatusFlagParam()== "1")
            {
                if (data.status == "Pending" || data.status == "Failed" || data.status == "Cancel")
                {
                    BaseEntityReason<string, string> re1 = new BaseEntityReason<string, string>();
                    re1.status = true;
                    re1.data = data.id.ToString();
                    re1.message = "请填写原因";
                    re1.overreason = "yes";
                    return re1;
                }
            }

            TDataAccess da = new TDataAccess();
            String sql;
            String PCreaterID = "";
            String ProjectPMGiD = "";
            string PStatus = "";
            string status;
            string j = "";
            BaseEntityReason<string, string> re;
            BaseEntityReason<string, string> re0;
            // The right check comes before any database read. A caller without it gets status true
            // with a refusal message, so status alone does not mean the change was made.
            if(!TWebUser.HaveRight("24010202",user.UserID)) 
            {
                var re8 = new BaseEntityReason<string, string>();
                re8.status = true;
                re8.data = data.id.ToString();
                re8.message = "无权限编辑项目，请联系系统管理员授权。";
                return re8;
            }

            string projectIdText = Convert.ToString(data.id);
            long projectId;
            // If the id text is not a valid long, TryParse leaves projectId at 0, so every query
            // below targets ID=0.
            long.TryParse(projectIdText, out projectId);

            // User -99 skips the ownership check entirely. Otherwise the caller must be the
            // creator, the Main Consultant, or see the creator or Main Consultant through their
            // table filter.
            if (user.UserID != -99 && GlobalView.GetProjectModifyParam()=="1")
            {
                sql = "" + "select PCreater from KeyProject where ID=" + projectId.ToString();
                object Creater = da.ExecuteScalar(sql);
                // A missing creator becomes "-1". That keeps the quoted IN list below well formed.
                if (Convert.IsDBNull(Creater) || Creater == null)
                    Creater = "-1";
                PCreaterID = Creater.ToString();

                sql = "" + "select A0188 from keyprojectgroup where PID=" + projectId.ToString()+ " and Type='Main Consultant'";

                object PM = da.ExecuteScalar(sql);
                if (Convert.IsDBNull(PM) || PM == null)
                    PM = "-1";
                ProjectPMGiD = PM.ToString();

                // Counts the A01 rows for the creator or Main Consultant that pass the caller's
                // table filter. A count above zero grants access through that filter.
                sql = "select count(1) from a01 where A0188 in ('" + PCreaterID.Replace("'", "''") + "','" + ProjectPMGiD.Replace("'", "''") + "') and (" + TWebUser.GetTableFilter("", "A01", user.UserID) + ")";
                Int32 au = Int32.Parse(da.ExecuteScalar(sql).ToString());

                // The caller is refused only when all three tests fail: not the creator, not the
                // Main Consultant, and no filtered match.
                if (PCreaterID != user.UserID.ToString() && ProjectPMGiD != user.UserID.ToString() && au <= 0)
                {
                    var re9 = new BaseEntityReason<string, string>();
                    re9.status = true;
                    re9.data = data.id.ToString();
                    re9.message = "只有创建者或主项目顾问或有部门权限的人,才能修改项目基本信息。";
                    return re9;
                }
            }


            sql = "" + "select pstatus from keyproject where id=" + projectId.ToString();
            object oPStatus = da.ExecuteScalar(sql);
            if (!Convert.IsDBNull(oPStatus) && oPStatus != null)
            {
                // The stored old status is turned into English and then into its Chinese label.
                // The new status is labelled straight from data.status. Both labels stay empty
                // when the project row has no status.
                PStatus = GetPStatusChinese(GetFormstPStatusToEnglish(oPStatus.ToString()));
                status = GetPStatusChinese(data.status);
            }
            else
                status = "";

            // The English status is turned into its stored form, and single quotes are doubled
            // before it goes into the SQL text.
            string formstPStatus = Convert.ToString(GetFormstPStatus(data.status));
            formstPStatus = formstPStatus.Replace("'", "''");

            sql = "" + "update keyproject set PStatus='" + formstPStatus + "',LastUpdateDate=getdate(),PEditTime=getdate()  where ID=" + projectId.ToString();
            // The follow-up steps run only when the main update reports success. Otherwise the
            // method returns status false.
            if (da.ExecuteNonQuery(sql))
            {

                try
                {
                    sql = "" + "update KeyProjectResume set ProjectStatus='" + formstPStatus + "' where PID=" + projectId.ToString();
                    da.ExecuteNonQuery(sql);


                    if (GlobalView.GetProjAutoShareFlagParam() == "1")
                    {
                        var slt = data.status;
                        // With auto-share on, each of these four statuses marks the project as
                        // shared.
                        if (slt == "Successful" ||
                            slt == "Failed" ||
                            slt == "Cancel" ||
                            slt == "Pending")
                        { 
                            sql = "" + "update keyproject set Share=1  where ID=" + projectId.ToString();
                            da.ExecuteNonQuery(sql);
                        }
                    }

                    sql = "" + "select cname from keycustomer where id in (select pcustomer from keyproject where id=" + projectId.ToString()+")";
                    object Customer = da.ExecuteScalar(sql);
                    if (Convert.IsDBNull(Customer) || Customer == null)
                        Customer = "";


                    sql = "" + "select pname from keyproject where id=" + projectId.ToString();
                    object PName = da.ExecuteScalar(sql);
                    if (Convert.IsDBNull(PName) || PName == null)
                        PName = "";

                    sql = "" + "select A0188 from KeyProjectGroup where PID=" + projectId.ToString();

                    SqlDataReader dr;
                    dr = da.ExecuteReader(sql);
                    while (dr.Read())
                    {
                        // Builds a comma-separated list of group member ids, leaving a trailing
                        // comma that is cut below.
                        j = j + dr["A0188"].ToString() + ",";
                    }
                    dr.Close();
                    da.Close();

                    if (j != "")
                    {
                        j = j.Substring(0, j.Length - 1);
                        // Adds the caller when their id text does not occur in the list. For
                        // example, members 5 and 7 with caller 9 give "5,7,9", and a project with
                        // no members gives just "9".
                        if (j.IndexOf(user.UserID.ToString()) < 0)
                        {
                            j = j + ","+user.UserID.ToString();
                        }
                    }
                    else
                        j = user.UserID.ToString();

                    // The reminder text holds the customer name, the project name, and the old and
                    // new status labels.
                    string str = "[" + Customer.ToString() + "][" + PName.ToString() + "]项目状态从<" + PStatus + ">改成<" + status + ">";

                    // SELECT @@IDENTITY returns the new task's ID. The next insert stores it as
                    // TaskID.
                    sql = "" + "insert into OACalendar_Task (FID,TSType,TaskDate,IsAllDay,category,Remark,delta,ToUsers,CreUser,CreTime)  values (" + projectId.ToString() + ",25,getdate(),0,'项目状态修改提醒','" + str.Replace("'", "''") + "',0,'" + j + "'," + user.UserID.ToString() + ",getdate()); SELECT @@IDENTITY ";
                    object oTaskID = da.ExecuteScalar(sql);

                    // Writes one reminder row for each A01 row whose A0188 is in the recipient
                    // list.
                    sql = "" + "insert into OACalendar_TS (TaskID,category,FID,A0188,Title,TSTime,TSType,TSFlag,CreUser,ReadFlag)  select " + oTaskID.ToString()+",'项目状态修改提醒'," + projectId.ToString() + ",A0188,'" + str.Replace("'", "''") + "',getdate(),25,0," + user.UserID.ToString() + ",0 from a01 where A0188 in (" + j + ")";
                    da.ExecuteNonQuery(sql);

                    // Runs only when the previous status label was 进展中. The customer's LiveProCnt
                    // is then reset to a fresh count of its projects whose pstatus is '0'.
                    if (PStatus == "进展中")
                    {
                        sql = "select pcustomer from keyproject where id=" + projectId.ToString() ;
                        object Customer1 = da.ExecuteScalar(sql);
                        if (!Convert.IsDBNull(Customer1) && Customer1 != null)
                        {
                            sql = "select count(1) from keyproject where pcustomer=" + Customer1.ToString() + " and pstatus='0' ";
                            sql = "update keycustomer set LiveProCnt=" + da.ExecuteScalar(sql) + " where ID=" + Customer1.ToString();
                            da.ExecuteNonQuery(sql);

                        }
                    }


                }
                catch (Exception)
                {

                }

                // This success result is returned even when the try block above stopped early on
                // an exception.
                re = new BaseEntityReason<string, string>();
                re.status = true;
                re.data = data.id.ToString();
                re.message = "操作成功";
                return re;
            }
            else
            {
                re0 = new BaseEntityReason<string, string>();
                re0.status = false;
                re0.data = data.id.ToString();
                re0.message = "操作失败";
                return re0;
            }
        }
    }
}
