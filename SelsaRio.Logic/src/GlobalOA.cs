/*
 * Converts attendance, travel and leave query rows into OA entity objects and translates type and
 * status values between stored Chinese labels and English codes. It also writes resume-related
 * records with hand-built SQL. The travel and leave mappers read columns by name from a
 * DataRowView, format dates as strings, and lower the caller's action flags from the row's state
 * before storing them. The SQL writers run their statements in order through one TDataAccess,
 * passing text through SqlText and id lists through SqlIdList.
 */
using System;
using System.Data;
using System.Collections.Generic; //排序List用 
using LsDataAccess;
using System.Data.SqlClient;
using SelsaRio.Entity.OA;
using Newtonsoft.Json;
using SelsaRio.Entity;

namespace SelsaRio.Logic
{
  internal class GlobalOA
  {

    /// <summary>
    /// Builds one attendance record. status and ipAddress both come from the IP column, date joins
    /// KQDate and KQWeek with no separator, and the user name is looked up through
    /// GlobalView.GetChineseA0101byA0188 for each row. A non-numeric id makes int.Parse throw to
    /// the caller.
    /// </summary>
    public static Attence GetKQByDataRowView(DataRowView drv)
    {

      return new Attence
      {
        id = int.Parse(drv["id"].ToString()),
        user = new user { name = GlobalView.GetChineseA0101byA0188(drv["A0188"].ToString()) },
        status = drv["IP"].ToString(),
        date = drv["KQDate"].ToString() + drv["KQWeek"].ToString(),
        arrival = drv["MorningBegin"].ToString(),
        arrival1 = drv["MorningEnd"].ToString(),
        closing1 = drv["AfternoonBegin"].ToString(),
        closing = drv["AfternoonEnd"].ToString(),
        team = new team { name = drv["Content"].ToString() },
        function = new function { name = drv["A0148"].ToString() },
        absence = drv["HaveLeave"].ToString(),
        travel = drv["HaveTravel"].ToString(),
        ipAddress = drv["IP"].ToString(),
        remark = drv["Remark"].ToString()
      };
    }

    /// <summary>
    /// Maps the nine stored Chinese travel types to English codes, and FormatTravelTypeVToT maps
    /// the same nine back, so each listed value survives a round trip. Anything unmatched,
    /// including null, is returned unchanged.
    /// </summary>
    public static string FormatTravelType(string strType)
    {
      //拜访客户,面试人选,上门收款,异地出差,外出培训,外出参会,工商税务,办公采购,其他
      if (strType == "拜访客户")
      {
        strType = "visit customer";
      }
      else if (strType == "面试人选")
      {
        strType = "interview";
      }
      else if (strType == "上门收款")
      {
        strType = "charge";
      }
      else if (strType == "异地出差")
      {
        strType = "travel";
      }
      else if (strType == "外出培训")
      {
        strType = "training";
      }
      else if (strType == "外出参会")
      {
        strType = "meeting";
      }
      else if (strType == "工商税务")
      {
        strType = "corporate";
      }
      else if (strType == "办公采购")
      {
        strType = "purchase";
      }
      else if (strType == "其他")
      {
        strType = "other";
      }

      return strType;
    }

    /// <summary>
    /// Reverse of FormatTravelType for the same nine values; unknown codes pass through unchanged.
    /// </summary>
    public static string FormatTravelTypeVToT(string strType)
    {
      //拜访客户,面试人选,上门收款,异地出差,外出培训,外出参会,工商税务,办公采购,其他
      if (strType == "visit customer")
      {
        strType = "拜访客户";

      }
      else if (strType == "interview")
      {
        strType = "面试人选";
      }
      else if (strType == "charge")
      {
        strType = "上门收款";
      }
      else if (strType == "travel")
      {
        strType = "异地出差";
      }
      else if (strType == "training")
      {
        strType = "外出培训";
      }
      else if (strType == "meeting")
      {
        strType = "外出参会";
      }
      else if (strType == "corporate")
      {
        strType = "工商税务";
      }
      else if (strType == "purchase")
      {
        strType = "办公采购";
      }
      else if (strType == "other")
      {
        strType = "其他";
      }
      return strType;
    }

    /// <summary>
    /// Private; GetLeaveByDataRowView uses it to fill the select value for leave types.
    /// FormatLeaveTypeVToT reverses the same five values, and others pass through.
    /// </summary>
    static string FormatLeaveType(string strType)
    {
      //compassionate,sick,annual,maternity,other
      if (strType == "事假")
      {
        strType = "compassionate";
      }
      else if (strType == "病假")
      {
        strType = "sick";
      }
      else if (strType == "年假")
      {
        strType = "annual";
      }
      else if (strType == "产假")
      {
        strType = "maternity";
      }
      else if (strType == "其他")
      {
        strType = "other";
      }

      return strType;
    }

    public static string FormatLeaveTypeVToT(string strType)
    {
      //compassionate,sick,annual,maternity,other
      if (strType == "compassionate")
      {
        strType = "事假";

      }
      else if (strType == "sick")
      {
        strType = "病假";
      }
      else if (strType == "annual")
      {
        strType = "年假";
      }
      else if (strType == "maternity")
      {
        strType = "产假";
      }
      else if (strType == "other")
      {
        strType = "其他";
      }
      return strType;
    }

    /// <summary>
    /// Only the English-to-Chinese direction exists here for the four approval statuses.
    /// GetLeaveByDataRowView puts SPStatus into its select untranslated, and unknown values come
    /// back unchanged.
    /// </summary>
    public static string FormatLeaveSPStatusVToT(string strType)
    {
      //尚未批准,同意请假,驳回重写,此假不批
      if (strType == "waiting")
      {
        strType = "尚未批准";

      }
      else if (strType == "agree")
      {
        strType = "同意请假";
      }
      else if (strType == "rewrite")
      {
        strType = "驳回重写";
      }
      else if (strType == "refuse")
      {
        strType = "此假不批";
      }
      return strType;
    }

    //通过DataRowView得到travel实例
    public static Travel GetTravelByDataRowView(DataRowView drv, bool hasCommitReturn, bool hasEdit, bool hasApproval)
    {

      // The three flags arrive as the caller's starting permissions, and this method only ever
      // clears them. A recorded approver (SPRY) turns off edit and approval, and a recorded return
      // (EndTime) turns off commit-return and edit. All three must be settled before the
      // TravelAction is built at the end.
      Travel oTravel = new Travel();
      oTravel.id = int.Parse(drv["id"].ToString());

      oTravel.type = new select { text = drv["Type"].ToString(), value = FormatTravelType(drv["Type"].ToString()) };

      // TA0188 holds ids and TRY the matching names, paired by position. j advances even for empty
      // names, so ids "3,,7" with names "a,,b" give a/3 and b/7. A DBNull TA0188 leaves users
      // unset, and more names than ids pushes the index past tempArr1 and throws.
      string[] tempArr1 = drv["TA0188"].ToString().Split(',');
      //无值返回null 判断
      if (!Convert.IsDBNull(drv["TA0188"]) && drv["TA0188"] != null)
      {
        List<user> myusers = new List<user>() { };
        string tempval = drv["TRY"].ToString();
        int j = 0;
        foreach (string tempstr in tempval.Split(','))
        {
          if (tempstr != "")
          {
            myusers.Add(new user { name = tempstr, id = int.Parse(tempArr1[j].ToString()) });
          }
          j++;
        }
        oTravel.users = myusers;
      }
      if (!Convert.IsDBNull(drv["SPRY"]) && drv["SPRY"] != null)
      {
        hasEdit = false;
        hasApproval = false;
        oTravel.approver = new user { name = GlobalView.GetChineseA0101byA0188(drv["SPRY"].ToString()) };
      }
      oTravel.approvenote = drv["SPRemark"].ToString();

      oTravel.campany = drv["TargetCompany"].ToString();
      oTravel.address = drv["TargetAdd"].ToString();
      if (!Convert.IsDBNull(drv["EndTime"]) && drv["EndTime"] != null)
      {
        hasCommitReturn = false;
        hasEdit = false;
        oTravel.returntime = Convert.ToDateTime(drv["EndTime"]).ToString("yyyy-MM-dd HH:mm");
      }

      oTravel.reason = drv["Remark"].ToString();

      oTravel.team = new team { name=drv["Dept_Content"].ToString()};
      // An IsAllDay of "1" drops the time of day from the start; any other value, DBNull included,
      // keeps hours and minutes. BeginTime and CreDate are converted without a null check, so a
      // DBNull in either throws to the caller.
      if (!Convert.IsDBNull(drv["IsAllDay"]) && drv["IsAllDay"] != null && drv["IsAllDay"].ToString() == "1")
      {
        oTravel.starttime = Convert.ToDateTime(drv["BeginTime"]).ToString("yyyy-MM-dd");
        oTravel.allday = true;
      }
      else
      {
        oTravel.starttime = Convert.ToDateTime(drv["BeginTime"]).ToString("yyyy-MM-dd HH:mm");
        oTravel.allday = false;
      }
      oTravel.credate = Convert.ToDateTime(drv["CreDate"]).ToString("yyyy-MM-dd HH:mm");

      oTravel.returntimenote = drv["SPResult"].ToString();

      oTravel.action = new TravelAction
      {
        hasCommitReturn = hasCommitReturn,
        hasEdit = hasEdit,
        hasApproval = hasApproval
      };
      return oTravel;
    }
    //通过DataRowView得到travel实例
    public static TravelMoreField GetTravelByDataRowViewMoreField(DataRowView drv, bool hasCommitReturn, bool hasEdit, bool hasApproval)
    {

      // Same mapping as GetTravelByDataRowView plus the eight MoreF columns, but without credate.
      // Only the id parse sits outside the try, so a bad id throws, while any later failure is
      // swallowed and the object comes back filled up to that point. action is set before the
      // MoreF fields, so it survives a failure there.
      TravelMoreField oTravel = new TravelMoreField();
      oTravel.id = int.Parse(drv["id"].ToString());
      try
      {

        oTravel.type = new select { text = drv["Type"].ToString(), value = FormatTravelType(drv["Type"].ToString()) };

        string[] tempArr1 = drv["TA0188"].ToString().Split(',');
        //无值返回null 判断
        if (!Convert.IsDBNull(drv["TA0188"]) && drv["TA0188"] != null)
        {
          List<user> myusers = new List<user>() { };
          string tempval = drv["TRY"].ToString();
          int j = 0;
          foreach (string tempstr in tempval.Split(','))
          {
            if (tempstr != "")
            {
              myusers.Add(new user { name = tempstr, id = int.Parse(tempArr1[j].ToString()) });
            }
            j++;
          }
          oTravel.users = myusers;
        }
        if (!Convert.IsDBNull(drv["SPRY"]) && drv["SPRY"] != null)
        {
          hasEdit = false;
          hasApproval = false;
          oTravel.approver = new user { name = GlobalView.GetChineseA0101byA0188(drv["SPRY"].ToString()) };
        }
        oTravel.approvenote = drv["SPRemark"].ToString();

        oTravel.campany = drv["TargetCompany"].ToString();
        oTravel.address = drv["TargetAdd"].ToString();
        if (!Convert.IsDBNull(drv["EndTime"]) && drv["EndTime"] != null)
        {
          hasCommitReturn = false;
          hasEdit = false;
          oTravel.returntime = Convert.ToDateTime(drv["EndTime"]).ToString("yyyy-MM-dd HH:mm");
        }

        oTravel.reason = drv["Remark"].ToString();

        oTravel.team = new team { name = drv["Dept_Content"].ToString() };
        if (!Convert.IsDBNull(drv["IsAllDay"]) && drv["IsAllDay"] != null && drv["IsAllDay"].ToString() == "1")
        {
          oTravel.starttime = Convert.ToDateTime(drv["BeginTime"]).ToString("yyyy-MM-dd");
          oTravel.allday = true;
        }
        else
        {
          oTravel.starttime = Convert.ToDateTime(drv["BeginTime"]).ToString("yyyy-MM-dd HH:mm");
          oTravel.allday = false;
        }

        oTravel.returntimenote = drv["SPResult"].ToString();

        oTravel.action = new TravelAction
        {
          hasCommitReturn = hasCommitReturn,
          hasEdit = hasEdit,
          hasApproval = hasApproval
        };
        // A DBNull MoreF column leaves the property at its default instead of an empty string.
        if (!Convert.IsDBNull(drv["MoreF1"]) && drv["MoreF1"] != null)
        {
          oTravel.MoreF1 = drv["MoreF1"].ToString();
        }
        if (!Convert.IsDBNull(drv["MoreF2"]) && drv["MoreF2"] != null)
        {
          oTravel.MoreF2 = drv["MoreF2"].ToString();
        }
        if (!Convert.IsDBNull(drv["MoreF3"]) && drv["MoreF3"] != null)
        {
          oTravel.MoreF3 = drv["MoreF3"].ToString();
        }
        if (!Convert.IsDBNull(drv["MoreF4"]) && drv["MoreF4"] != null)
        {
          oTravel.MoreF4 = drv["MoreF4"].ToString();
        }
        if (!Convert.IsDBNull(drv["MoreF5"]) && drv["MoreF5"] != null)
        {
          oTravel.MoreF5 = drv["MoreF5"].ToString();
        }
        if (!Convert.IsDBNull(drv["MoreF6"]) && drv["MoreF6"] != null)
        {
          oTravel.MoreF6 = drv["MoreF6"].ToString();
        }
        if (!Convert.IsDBNull(drv["MoreF7"]) && drv["MoreF7"] != null)
        {
          oTravel.MoreF7 = drv["MoreF7"].ToString();
        }
        if (!Convert.IsDBNull(drv["MoreF8"]) && drv["MoreF8"] != null)
        {
          oTravel.MoreF8 = drv["MoreF8"].ToString();
        }
      }
      catch (Exception)
      {

      }
      return oTravel;
    }

    /// <summary>
    /// Doubles each single quote so the value can sit inside a T-SQL string literal; for example,
    /// it's becomes it''s. Null becomes an empty string.
    /// </summary>
    static string SqlText(string value)
    {
      return value == null ? "" : value.Replace("'", "''");
    }

    /// <summary>
    /// Re-emits a comma list as integers only. Blank items are skipped and int.Parse tolerates
    /// surrounding spaces, so " 3, 12," becomes "3,12". A non-numeric item throws FormatException.
    /// </summary>
    static string SqlIdList(string value)
    {
      List<string> ids = new List<string>();
      foreach (string item in (value ?? "").Split(','))
      {
        if (item.Trim() != "") ids.Add(int.Parse(item).ToString());
      }
      return string.Join(",", ids.ToArray());
    }

    //简历相关修改事件
    public static void CVUpdateTS(string strRID,string strOld,string strNew,string strUpdateType,int iUserID)
    {
      // The task insert runs first because its SELECT @@IDENTITY result becomes the TaskID of the
      // notice rows. The second statement then adds one OACalendar_TS row for each a01 record
      // whose A0188 appears in the creator list from GlobalCandidate.GetResumeCreUserByID. strRID
      // must parse as an int, or the method throws before either insert.
      TDataAccess da = new TDataAccess();
      string strSql = "";
      //添加日程记录
      string strCalendarDesc = "【" + GlobalCandidate.GetResumeA0101ByID(strRID) + "】的" + strUpdateType + "从【" + strOld + "】修改成【" + strNew + "】";

      string strInTSUsers = GlobalCandidate.GetResumeCreUserByID(strRID);
      int iRID = int.Parse(strRID);

      strSql = "insert into OACalendar_Task (FID,TSType,TaskDate,IsAllDay,category,Remark,delta,ToUsers,CreUser,CreTime)  values (" + iRID.ToString() + ",5,getdate(),0,'简历" + SqlText(strUpdateType) + "修改成" + SqlText(strNew) + "','',0,'" + SqlText(strInTSUsers) + "'," + iUserID.ToString() + ",getdate()); SELECT @@IDENTITY ";
      object obj = da.ExecuteScalar(strSql);
      strSql = "insert into OACalendar_TS (TaskID,category,FID,A0188,Title,TSTime,TSType,TSFlag,CreUser,ReadFlag)  select " + obj.ToString() + ",'简历" + SqlText(strUpdateType) + "修改" + SqlText(strNew) + "'," + iRID.ToString() + ",A0188,'" + SqlText(strCalendarDesc) + "',getdate(),5,0," + iUserID.ToString() + ",0 from a01 where A0188 in (" + SqlIdList(strInTSUsers) + ") ";
      da.ExecuteNonQuery(strSql);
    }

    //添加简历审批快捷跳转
    public static void AddCVSubmitSP(int iRID,int iUserID)
    {
      // Looks up the user's A0188_2 as approver; null, DBNull or 0 becomes -99 before the KeySPTS
      // insert. The resume update then sets SPFlag=3 and strips any existing [审核中] or [驳回] tag
      // before prefixing [审核中]. So "[驳回]x" becomes "[审核中]x", and repeated calls never stack tags.
      TDataAccess da = new TDataAccess();
      string strSql = "";

      strSql = "select isnull(A0188_2,0) from TSA0188Params where A0188=" + iUserID.ToString();
      object spuser = da.ExecuteScalar(strSql);

      if (Convert.IsDBNull(spuser) || spuser == null || spuser.ToString()=="0")
      {
        spuser = "-99";
      }
      //添加事务
      strSql = " insert into KeySPTS (RID,RA0101,TSFlag,TSA0188,TSDate,StepFlag,CreUser,CreTime,FID) values (" + iRID.ToString() + ",'" + SqlText(GlobalCandidate.GetResumeA0101ByID(iRID.ToString())) + "',0," + spuser.ToString() + ",getdate(),77," + iUserID.ToString() + ",getdate()," + iRID.ToString() + ") ";
      da.ExecuteNonQuery(strSql);

      //更新回性名
      strSql = "update zpresumeinfo set SPFlag=3,A0101='[审核中]'+Replace(Replace(A0101,'[审核中]',''),'[驳回]','') where ID=" + iRID.ToString();
      da.ExecuteNonQuery(strSql);

    }

    //通过DataRowView得到leave实例
    public static Absence GetLeaveByDataRowView(DataRowView drv,bool hasOff,bool hasEdit, bool hasApproval)
    {
      // The whole mapping runs inside a try, so any failure returns the object filled up to that
      // point; examples are a non-numeric id, a LeaveHour not stored as decimal, or a DBNull
      // CreDate. A recorded ResultTime clears hasOff and hasEdit and gives a date-only backDate. A
      // recorded approver clears hasEdit and hasApproval, and both happen before the AbsenceAction
      // is built.
      Absence oLeave = new Absence();
      try
      {
        oLeave.id = int.Parse(drv["id"].ToString());
        oLeave.absencer = new user { name = GlobalView.GetChineseA0101byA0188(drv["A0188"].ToString()) };
        oLeave.type = new select { text = drv["Type"].ToString(), value = FormatLeaveType(drv["Type"].ToString()) };

        if (!Convert.IsDBNull(drv["BeginTime"]) && drv["BeginTime"] != null)
        {
          oLeave.startDate = Convert.ToDateTime(drv["BeginTime"]).ToString("yyyy-MM-dd HH:mm");
        }

        if (!Convert.IsDBNull(drv["EndTime"]) && drv["EndTime"] != null)
        {
          oLeave.endDate = Convert.ToDateTime(drv["EndTime"]).ToString("yyyy-MM-dd HH:mm");
        }
        if (!Convert.IsDBNull(drv["ResultTime"]) && drv["ResultTime"] != null)
        {
          hasOff = false;
          hasEdit = false;
          oLeave.backDate = Convert.ToDateTime(drv["ResultTime"]).ToString("yyyy-MM-dd");
        }
        oLeave.backDateNote = drv["ResultRemark"].ToString();
        oLeave.status = new select { text = drv["SPStatus"].ToString(), value = drv["SPStatus"].ToString() };
        if (!Convert.IsDBNull(drv["SPRY"]) && drv["SPRY"] != null)
        {
          hasEdit = false;
          hasApproval = false;
          oLeave.approver = new user { name=GlobalView.GetChineseA0101byA0188(drv["SPRY"].ToString())};
        }
        oLeave.approverNote = drv["SPRemark"].ToString();
        oLeave.reason = drv["Remark"].ToString();
        oLeave.team = new team { name = drv["Dept_Content"].ToString() };
        oLeave.action = new AbsenceAction()
             {
               hasOff = hasOff,
               hasEdit = hasEdit,
               hasApproval = hasApproval
             };
        if (!Convert.IsDBNull(drv["LeaveHour"]) && drv["LeaveHour"] != null)
        {
          // The unboxing cast needs the column's runtime type to be decimal; an int or double
          // value throws and is swallowed by the catch.
          oLeave.leavehour = (decimal)drv["LeaveHour"];
        }
        if (!Convert.IsDBNull(drv["AnnexCnt"]) && drv["AnnexCnt"] != null)
        {
          oLeave.attachment_count = int.Parse(drv["AnnexCnt"].ToString());
        }
        oLeave.credate = Convert.ToDateTime(drv["CreDate"]).ToString("yyyy-MM-dd HH:mm");
      }
      catch (Exception)
      {

      }
      return oLeave;
    }
  }
}
