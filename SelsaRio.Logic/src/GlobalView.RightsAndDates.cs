/*
 * Provides process-wide settings and small lookups as static methods of GlobalView. Most getters
 * load one ySysParams row by ParamName into a static string field the first time that field still
 * holds "-1". They store "0" for a null or DBNull result and return the cached string on every
 * later call without querying again. Three getters send the SystemGUID parameter to the Service1
 * web service instead, and GetPartTimeRightFlagParam also reports usage details to it and sets the
 * value GetGlobalSystemLock returns. The remaining methods map code strings to display labels or
 * format start and end strings for the current, next or previous week and month.
 */
using System;
using System.Linq;
using SelsaRio.Core;
using LsDataAccess;
using System.Net;
using System.Net.Sockets;
using System.Data.SqlClient;
using System.Data;
using SelsaRio.Logic.WebReference;
namespace SelsaRio.Logic
{
   internal partial class GlobalView
    {
        #region 系统参数设置


      /// <summary>
      /// Lazy-loaded setting read by ParamName 'SubSMSRightFlag'. Like every cached getter below,
      /// the database is touched at most once while the field is loaded, so a later change to the
      /// ySysParams row is not seen by this method.
      /// </summary>
      public static string GetSubSMSRightFlagParam()
      {
          // "-1" marks the field as not yet loaded. If the stored ParamValue is itself "-1" after
          // trimming, the field stays at the marker and every call queries again.
          if (_SubSMSRightFlag == "-1")
          {
              // A new data-access object is made for each load. Two callers that hit the first
              // load at the same moment may both query, but both store the same trimmed value.
              TDataAccess LSADABase = new TDataAccess();
              string strSql = "";

              // The parameter name is a fixed literal with no user input in the statement.
              strSql = "select ParamValue from ySysParams where ParamName='SubSMSRightFlag'";
              object strGetSubSMSRightFlag = LSADABase.ExecuteScalar(strSql);
              // Both checks are needed because a scalar query can come back as DBNull for a NULL
              // column, or as null when nothing is returned. Either case falls to the "0" default.
              if (!Convert.IsDBNull(strGetSubSMSRightFlag) && strGetSubSMSRightFlag != null)
              {
                  // Surrounding spaces are trimmed, so a stored " 1 " is cached and compared by
                  // callers as "1".
                  _SubSMSRightFlag = strGetSubSMSRightFlag.ToString().Trim();
              }
              else
              {
                  // "0" is the default for a missing or NULL value and replaces the "-1" marker,
                  // so the query is not repeated.
                  _SubSMSRightFlag = "0";
              }
          }

          // After the first load this return is the only work done on each call.
          return _SubSMSRightFlag;
      }
        /// <summary>
        /// 费用MC
        /// </summary>
        /// <param name="strBM"></param>
        /// <returns></returns>
      public static string GetpayTypeMC(string strBM)
      {
          // Maps a fixed code to a Chinese label for a payment arrangement. The match is exact and
          // case-sensitive, so "1010 " with a trailing space does not match.
          if (strBM == "1010")
          {
              return "入职50%（不退）,过保证期50%";
          }
          else if (strBM == "1014")
          {
              return "入职100%(不过保证期退50%)";
          }
          else if (strBM == "1018")
          {
              return "过保证期付款";
          }             
          // Any unmatched code, null included, is returned as given, so callers show the raw code
          // when no label exists.
          return strBM;
      }
        /// <summary>
        /// 试用期MC
        /// </summary>
        /// <param name="strBM"></param>
        /// <returns></returns>
      public static string GettrialPeriodMC(string strBM)
      {
          // Works the same way as GetpayTypeMC. For example, "1214" returns the three-month label
          // and "1215" is returned unchanged.
          if (strBM == "1210")
          {
              return "1个月";
          }
          else if (strBM == "1214")
          {
              return "3个月";
          }
          else if (strBM == "1218")
          {
              return "6个月";
          }
          return strBM;
      }
        /// <summary>
        /// 获取本周周一、周日日期
        /// </summary>
        /// <param name="strSunday"></param>
        /// <param name="strSaturday"></param>
      public static void GetSundayAndSaturday(ref string strSunday, ref string strSaturday)
      { 
            //获取当前时间
            System.DateTime currentTime = System.DateTime.Now;
            // The initial values are always overwritten by one of the two branches below.
            System.DateTime firstDayOfWeek = new System.DateTime();
            System.DateTime lastDayOfWeek = new System.DateTime();
            // DayOfWeek numbers Sunday as 0, which would make the general formula land on the next
            // Monday. Sunday is therefore treated as the last day of a Monday-to-Sunday week:
            // Monday is six days back and Sunday is today.
            if (currentTime.DayOfWeek == System.DayOfWeek.Sunday)
            {
                firstDayOfWeek = currentTime.AddDays(-6); //周一
                lastDayOfWeek = currentTime;//周日
            }
            else
            {
                // For Monday (1) to Saturday (6), adding 1 - n days reaches Monday and 7 - n
                // reaches Sunday. On a Wednesday (3) that is -2 and +4 days.
                firstDayOfWeek = currentTime.AddDays(-(int)currentTime.DayOfWeek + 1); //周一
                lastDayOfWeek = currentTime.AddDays(7 - (int)currentTime.DayOfWeek);//周日
            }

            // Despite the parameter names, strSunday receives the Monday start and strSaturday
            // receives the Sunday end. The format keeps only the date from Now and appends literal
            // 00:00:00 or 23:59:59 to give an inclusive whole-day range. The ':' is replaced by
            // the current culture's time separator.
            strSunday = firstDayOfWeek.ToString("yyyy-MM-dd 00:00:00");
            strSaturday = lastDayOfWeek.ToString("yyyy-MM-dd 23:59:59");      
      }
      /// <summary>
      /// Finds the current Monday-to-Sunday week exactly as GetSundayAndSaturday does, then moves
      /// both ends one week forward. strSunday receives next Monday at 00:00:00 and strSaturday
      /// next Sunday at 23:59:59.
      /// </summary>
      public static void GetNextSundayAndSaturday(ref string strSunday, ref string strSaturday)
      {
          //获取当前时间
          System.DateTime currentTime = System.DateTime.Now;
          System.DateTime firstDayOfWeek = new System.DateTime();
          System.DateTime lastDayOfWeek = new System.DateTime();
          // Sunday (DayOfWeek 0) again counts as the end of the current week. Called on a Sunday,
          // this method returns the week that starts tomorrow.
          if (currentTime.DayOfWeek == System.DayOfWeek.Sunday)
          {
              firstDayOfWeek = currentTime.AddDays(-6); //周一
              lastDayOfWeek = currentTime;//周日
          }
          else
          {
              firstDayOfWeek = currentTime.AddDays(-(int)currentTime.DayOfWeek + 1); //周一
              lastDayOfWeek = currentTime.AddDays(7 - (int)currentTime.DayOfWeek);//周日
          }

          // Shifting the computed bounds by 7 days, rather than recomputing from a future date,
          // keeps both ends in step. On a Wednesday the start is 5 days ahead (-2 + 7) and the end
          // is 11 days ahead (+4 + 7).
          strSunday = firstDayOfWeek.AddDays(7).ToString("yyyy-MM-dd 00:00:00");
          strSaturday = lastDayOfWeek.AddDays(7).ToString("yyyy-MM-dd 23:59:59");      
      }
        /// <summary>
        /// 上周周一至周日
        /// </summary>
        /// <param name="strSunday"></param>
        /// <param name="strSaturday"></param>
      public static void GetPreSundayAndSaturday(ref string strSunday, ref string strSaturday)
      {
          //获取当前时间
          System.DateTime currentTime = System.DateTime.Now;
          // Same current-week calculation as the two methods above. Only the final shift differs.
          System.DateTime firstDayOfWeek = new System.DateTime();
          System.DateTime lastDayOfWeek = new System.DateTime();
          // On a Sunday the current week runs from six days ago to today, so the previous week
          // ends exactly one week ago.
          if (currentTime.DayOfWeek == System.DayOfWeek.Sunday)
          {
              firstDayOfWeek = currentTime.AddDays(-6); //周一
              lastDayOfWeek = currentTime;//周日
          }
          else
          {
              firstDayOfWeek = currentTime.AddDays(-(int)currentTime.DayOfWeek + 1); //周一
              lastDayOfWeek = currentTime.AddDays(7 - (int)currentTime.DayOfWeek);//周日
          }

          // Moving both bounds back 7 days gives the previous Monday-to-Sunday week. On a
          // Wednesday that is 9 days back (-2 - 7) for the start and 3 days back (+4 - 7) for the
          // end.
          strSunday = firstDayOfWeek.AddDays(-7).ToString("yyyy-MM-dd 00:00:00");
          strSaturday = lastDayOfWeek.AddDays(-7).ToString("yyyy-MM-dd 23:59:59");      
      }
        /// <summary>
        /// 获取本月的头一天与最后一天
        /// </summary>
        /// <param name="strBegin"></param>
        /// <param name="strEnd"></param>
      public static void GetMonthBeginEndDate(ref string strBegin, ref string strEnd)
      { 
          // Now's time of day is carried through the arithmetic, but the output format drops it.
          System.DateTime CurrentDateTime = System.DateTime.Now;
          // Subtracting Day - 1 days moves to day 1 of the same month. On the 17th this adds 1 -
          // 17 = -16 days.
          CurrentDateTime = CurrentDateTime.AddDays(1 - CurrentDateTime.Day);
          System.DateTime dtBegin = CurrentDateTime;
          // One month after day 1 is day 1 of the next month, and one day before that is this
          // month's last day. This handles 28, 29, 30 and 31-day months without a table; for a
          // 30-day month the result is day 30.
          System.DateTime dtEnd = CurrentDateTime.AddMonths(1).AddDays(-1);
          // strBegin gets 00:00:00 on the first day and strEnd gets 23:59:59 on the last day, so a
          // caller can use the pair as an inclusive range for the whole month.
          strBegin =dtBegin.ToString("yyyy-MM-dd 00:00:00");
          strEnd = dtEnd.ToString("yyyy-MM-dd 23:59:59");
      }
        /// <summary>
        /// 获取上个月的头一天与最后一天
        /// </summary>
        /// <param name="strBegin"></param>
        /// <param name="strEnd"></param>
      public static void GetPreMonthBeginEndDate(ref string strBegin, ref string strEnd)
      {
          System.DateTime CurrentDateTime = System.DateTime.Now;
          // CurBeginDateTime is day 1 of the current month, found the same way as in
          // GetMonthBeginEndDate.
          System.DateTime CurBeginDateTime = CurrentDateTime.AddDays(1 - CurrentDateTime.Day);
          // One day before the current month's first day is always the previous month's last day,
          // whatever its length. For a January call this rolls back into the previous year's
          // December.
          CurrentDateTime = CurBeginDateTime.AddDays(-1);
          strEnd = CurrentDateTime.ToString("yyyy-MM-dd 23:59:59");
          // The start takes only year and month from Now.AddMonths(-1) and prints a literal 01 as
          // the day. If AddMonths clamps the 31st of a month to the 28th, 29th or 30th of the
          // previous month, only the month is used, so clamping does not change the result.
          strBegin = System.DateTime.Now.AddMonths(-1).ToString("yyyy-MM-01 00:00:00");
      }
      /// <summary>
      /// Turns a numeric status code stored as a string into an English status label for display.
      /// </summary>
      public static string Getjobsubmission_statusValueBMToMC(string strCode)
      {
          string strJobSubmissionStatus = strCode;
          // Each case compares exact strings, so "01" or " 1" do not match "1". An unmatched code,
          // and a null input, keep the starting value and come back unchanged.
          switch (strCode)
          {
              case "1": strJobSubmissionStatus = "Contacting"; break;
              case "91": strJobSubmissionStatus = "Not Suitable"; break;
              case "90": strJobSubmissionStatus = "Not Consider"; break;
              case "3": strJobSubmissionStatus = "Shortlisting"; break;
              case "93": strJobSubmissionStatus = "Rejected by Client"; break;
              case "92": strJobSubmissionStatus = "Rejected by Consultant"; break;
              case "53": strJobSubmissionStatus = "Pass"; break;
              case "94": strJobSubmissionStatus = "Pass2"; break;
              case "56": strJobSubmissionStatus = "Pass3"; break;
              case "96": strJobSubmissionStatus = "Pass4"; break;
              case "63": strJobSubmissionStatus = "Offering"; break;
              case "7": strJobSubmissionStatus = "Offer"; break;
              case "77": strJobSubmissionStatus = "Warranty Period"; break;
              case "78": strJobSubmissionStatus = "Successful"; break;
              case "99": strJobSubmissionStatus = "Not Successful"; break;
          }      
          // The starting assignment of strCode is the fallback returned when no case matches.
          return strJobSubmissionStatus;
      }
      /// <summary>
      /// Turns an English note category key into a Chinese label. Matching is exact and
      /// case-sensitive: "Screening" maps to its label but "screening" is returned as given. The
      /// result depends only on strCode.
      /// </summary>
      public static string Getjobsubmission_note_categoryValue(string strCode, string strCandidateType)
      {
          string strjobsubmission_note_category = strCode;
          // Keys mix spaced phrases such as "Recommend BD" with camel-case ones such as
          // "getPhone", so any change to a key must match the stored text exactly.
          switch (strCode)
          {
              case "Screening": strjobsubmission_note_category = "人才筛选"; break;
              case "Recommend Consultant": strjobsubmission_note_category = "推荐顾问"; break;
              case "Recommend BD": strjobsubmission_note_category = "推荐BD"; break;
              case "Interview Feedback": strjobsubmission_note_category = "面试反馈"; break;
              case "Reference Check": strjobsubmission_note_category = "背景调查"; break;
              case "Consultant Interview": strjobsubmission_note_category = "顾问电话面试"; break;
              case "Consultant F2F": strjobsubmission_note_category = "顾问见面面试"; break;
              case "CVSent Feedback": strjobsubmission_note_category = "推荐客户反馈"; break;
              case "Other": strjobsubmission_note_category = "其他"; break;
              case "getPhone": strjobsubmission_note_category = "获得联系方式"; break;
              case "getInterview": strjobsubmission_note_category = "安排面试"; break;
              case "Remark": strjobsubmission_note_category = "备注"; break;
          }
          // An unmatched key or null is returned unchanged, the same fallback as the status
          // mapping above.
          return strjobsubmission_note_category;
      }
        /// <summary>
        /// 获取简历分配功能参数
        /// </summary>
        /// <returns></returns>
      public static string GetCVAssignFlagParam()
      {        
          // This setting is a constant: it always returns "1" and never reads ySysParams or a
          // cached field.
          return "1";
      }
/// <summary>
/// 获取面试记录创建人是否变更参数
/// </summary>
/// <returns></returns>
      public static string GetLSRCreUserChangeFlagParam()
      {
          // Same lazy load as GetSubSMSRightFlagParam, using ParamName 'LSRCreUserChangeFlag' and
          // the static _LSRCreUserChangeFlag field.
          if (_LSRCreUserChangeFlag == "-1")
          {
              TDataAccess LSADABase = new TDataAccess();
              string strSql = "";

              strSql = "select ParamValue from ySysParams where ParamName='LSRCreUserChangeFlag'";
              object strGetLSRCreUserChangeFlag = LSADABase.ExecuteScalar(strSql);
              if (!Convert.IsDBNull(strGetLSRCreUserChangeFlag) && strGetLSRCreUserChangeFlag != null)
              {
                  // The trimmed value becomes the cached answer for the life of the process.
                  _LSRCreUserChangeFlag = strGetLSRCreUserChangeFlag.ToString().Trim();
              }
              else
              {
                  _LSRCreUserChangeFlag = "0";
              }
          }

          return _LSRCreUserChangeFlag;
 
      }
/// <summary>
/// 获取简历禁止变更参数
/// </summary>
/// <returns></returns>
      public static string GetCVModifyRightFlagParam()
      {          
          // Lazy load of 'CVModifyRightFlag' into _CVModifyRightFlag. A null or DBNull result
          // caches "0".
          if (_CVModifyRightFlag == "-1")
          {
              TDataAccess LSADABase = new TDataAccess();
              string strSql = "";

              strSql = "select ParamValue from ySysParams where ParamName='CVModifyRightFlag'";
              object strGetCVModifyRightFlag = LSADABase.ExecuteScalar(strSql);
              if (!Convert.IsDBNull(strGetCVModifyRightFlag) && strGetCVModifyRightFlag != null)
              {
                  _CVModifyRightFlag = strGetCVModifyRightFlag.ToString().Trim();
              }
              else
              {
                  _CVModifyRightFlag = "0";
              }
          }

          return _CVModifyRightFlag;
      }
/// <summary>
/// 获取A0204查询参数
/// </summary>
/// <returns></returns>
      public static string GetCVA0204SearchFlagParam()
      {
          // Lazy load of 'CVA0204SearchFlag'. The ParamName literal matches the field name, so a
          // search for the name finds both.
          if (_CVA0204SearchFlag == "-1")
          {
              TDataAccess LSADABase = new TDataAccess();
              string strSql = "";

              strSql = "select ParamValue from ySysParams where ParamName='CVA0204SearchFlag'";
              object strGetCVA0204SearchFlag = LSADABase.ExecuteScalar(strSql);
              if (!Convert.IsDBNull(strGetCVA0204SearchFlag) && strGetCVA0204SearchFlag != null)
              {
                  _CVA0204SearchFlag = strGetCVA0204SearchFlag.ToString().Trim();
              }
              else
              {
                  _CVA0204SearchFlag = "0";
              }
          }

          return _CVA0204SearchFlag;
      }
      /// <summary>
      /// The row read is 'CustomerStatusSelf', without the "Flag" suffix used by the method and
      /// field names. Renaming the method must not change the SQL literal.
      /// </summary>
      public static string GetCustomerStatusSelfFlagParam()
      {
          // Until a first call sets it, _CustomerStatusSelfFlag holds the "-1" marker checked
          // here.
          if (_CustomerStatusSelfFlag == "-1")
          {
              TDataAccess LSADABase = new TDataAccess();
              string strSql = "";

              strSql = "select ParamValue from ySysParams where ParamName='CustomerStatusSelf'";
              object strGetCustomerStatusSelfFlag = LSADABase.ExecuteScalar(strSql);
              if (!Convert.IsDBNull(strGetCustomerStatusSelfFlag) && strGetCustomerStatusSelfFlag != null)
              {
                  _CustomerStatusSelfFlag = strGetCustomerStatusSelfFlag.ToString().Trim();
              }
              else
              {
                  _CustomerStatusSelfFlag = "0";
              }
          }

          return _CustomerStatusSelfFlag;        
      }
      /// <summary>
      /// Lazy load of 'CusAnnexRightFlag' with the shared pattern: query once, trim, or "0" for a
      /// null or DBNull result.
      /// </summary>
      public static string GetCusAnnexRightFlagParam()
      {
          if (_CusAnnexRightFlag == "-1")
          {
              TDataAccess LSADABase = new TDataAccess();
              string strSql = "";

              strSql = "select ParamValue from ySysParams where ParamName='CusAnnexRightFlag'";
              object strGetCusAnnexRightFlag = LSADABase.ExecuteScalar(strSql);
              if (!Convert.IsDBNull(strGetCusAnnexRightFlag) && strGetCusAnnexRightFlag != null)
              {
                  _CusAnnexRightFlag = strGetCusAnnexRightFlag.ToString().Trim();
              }
              else
              {
                  _CusAnnexRightFlag = "0";
              }
          }

          return _CusAnnexRightFlag;
      }
      /// <summary>
      /// Lazy load of 'SCFolderDeleteFlag' into _SCFolderDeleteFlag.
      /// </summary>
      public static string GetSCFolderDeleteFlagParam()
      {
          if (_SCFolderDeleteFlag == "-1")
          {
              TDataAccess LSADABase = new TDataAccess();
              string strSql = "";

              strSql = "select ParamValue from ySysParams where ParamName='SCFolderDeleteFlag'";
              object strGetSCFolderDeleteFlag = LSADABase.ExecuteScalar(strSql);
              if (!Convert.IsDBNull(strGetSCFolderDeleteFlag) && strGetSCFolderDeleteFlag != null)
              {
                  _SCFolderDeleteFlag = strGetSCFolderDeleteFlag.ToString().Trim();
              }
              else
              {
                  _SCFolderDeleteFlag = "0";
              }
          }

          return _SCFolderDeleteFlag;
      }
      /// <summary>
      /// Reads the row named 'LSRecordLookRight', not 'LSRecordLookRightFlag'. The field name
      /// carries a suffix the database name does not.
      /// </summary>
      public static string GetLSRecordLookRightFlagParam()
      {
          // The value is cached in _LSRecordLookRightFlag, so the query runs only while the field
          // still holds "-1".
          if (_LSRecordLookRightFlag == "-1")
          {
              TDataAccess LSADABase = new TDataAccess();
              string strSql = "";

              strSql = "select ParamValue from ySysParams where ParamName='LSRecordLookRight'";
              object strGetLSRecordLookRightFlag = LSADABase.ExecuteScalar(strSql);
              if (!Convert.IsDBNull(strGetLSRecordLookRightFlag) && strGetLSRecordLookRightFlag != null)
              {
                  _LSRecordLookRightFlag = strGetLSRecordLookRightFlag.ToString().Trim();
              }
              else
              {
                  _LSRecordLookRightFlag = "0";
              }
          }

          return _LSRecordLookRightFlag;
      }
      /// <summary>
      /// Lazy load of 'CustomerBDRightFlag'. Callers receive the trimmed string, or "0" when the
      /// value is null or DBNull.
      /// </summary>
      public static string GetCustomerBDRightFlagParam()
      {
          if (_CustomerBDRightFlag == "-1")
          {
              TDataAccess LSADABase = new TDataAccess();
              string strSql = "";

              strSql = "select ParamValue from ySysParams where ParamName='CustomerBDRightFlag'";
              object strGetCustomerBDRightFlag = LSADABase.ExecuteScalar(strSql);
              if (!Convert.IsDBNull(strGetCustomerBDRightFlag) && strGetCustomerBDRightFlag != null)
              {
                  _CustomerBDRightFlag = strGetCustomerBDRightFlag.ToString().Trim();
              }
              else
              {
                  _CustomerBDRightFlag = "0";
              }
          }

          return _CustomerBDRightFlag;
      }
/// <summary>
/// 获取职能分配功能参数
/// </summary>
/// <returns></returns>
      public static string GetListAssignFlagParam()
      {
          // A constant like GetCVAssignFlagParam: always "1", with no database read.
          return "1";
      }
      /// <summary>
      /// Lazy load of 'LSRMaintenanceFlag' into _LSRMaintenanceFlag.
      /// </summary>
      public static string GetLSRMaintenanceFlagParam()
      {
          if (_LSRMaintenanceFlag == "-1")
          {
              TDataAccess LSADABase = new TDataAccess();
              string strSql = "";

              strSql = "select ParamValue from ySysParams where ParamName='LSRMaintenanceFlag'";
              object strGetLSRMaintenanceFlag = LSADABase.ExecuteScalar(strSql);
              if (!Convert.IsDBNull(strGetLSRMaintenanceFlag) && strGetLSRMaintenanceFlag != null)
              {
                  _LSRMaintenanceFlag = strGetLSRMaintenanceFlag.ToString().Trim();
              }
              else
              {
                  _LSRMaintenanceFlag = "0";
              }
          }

          return _LSRMaintenanceFlag;
      }
      /// <summary>
      /// Lazy load of 'NewWebCVFolderShow'. Unlike most names here it has no "Flag" suffix in
      /// either the row name or the field.
      /// </summary>
      public static string GetNewWebCVFolderShowParam()
      {
          if (_NewWebCVFolderShow == "-1")
          {
              TDataAccess LSADABase = new TDataAccess();
              string strSql = "";

              strSql = "select ParamValue from ySysParams where ParamName='NewWebCVFolderShow'";
              object strGetNewWebCVFolderShowFlag = LSADABase.ExecuteScalar(strSql);
              if (!Convert.IsDBNull(strGetNewWebCVFolderShowFlag) && strGetNewWebCVFolderShowFlag != null)
              {
                  _NewWebCVFolderShow = strGetNewWebCVFolderShowFlag.ToString().Trim();
              }
              else
              {
                  _NewWebCVFolderShow = "0";
              }
          }

          return _NewWebCVFolderShow;
      }
      /// <summary>
      /// Lazy load of 'ProjectOpenNetFlag'. This is a separate row and field from
      /// 'ProjectOpenFlag', read by GetProjectOpenFlagParam further down.
      /// </summary>
      public static string GetProjectOpenNetFlagParam()
      {
          if (_ProjectOpenNetFlag == "-1")
          {
              TDataAccess LSADABase = new TDataAccess();
              string strSql = "";

              strSql = "select ParamValue from ySysParams where ParamName='ProjectOpenNetFlag'";
              object strGetProjectOpenNetFlag = LSADABase.ExecuteScalar(strSql);
              if (!Convert.IsDBNull(strGetProjectOpenNetFlag) && strGetProjectOpenNetFlag != null)
              {
                  _ProjectOpenNetFlag = strGetProjectOpenNetFlag.ToString().Trim();
              }
              else
              {
                  _ProjectOpenNetFlag = "0";
              }
          }

          return _ProjectOpenNetFlag;
      }
      /// <summary>
      /// Lazy load of 'MyProjectAreaFlag' into _MyProjectAreaFlag.
      /// </summary>
      public static string GetMyProjectAreaFlagParam()
      {
          if (_MyProjectAreaFlag == "-1")
          {
              TDataAccess LSADABase = new TDataAccess();
              string strSql = "";

              strSql = "select ParamValue from ySysParams where ParamName='MyProjectAreaFlag'";
              object strGetMyProjectAreaFlag = LSADABase.ExecuteScalar(strSql);
              if (!Convert.IsDBNull(strGetMyProjectAreaFlag) && strGetMyProjectAreaFlag != null)
              {
                  _MyProjectAreaFlag = strGetMyProjectAreaFlag.ToString().Trim();
              }
              else
              {
                  _MyProjectAreaFlag = "0";
              }
          }

          return _MyProjectAreaFlag;        
      }
      /// <summary>
      /// Lazy load of 'HomeProjectFlag' into _HomeProjectFlag.
      /// </summary>
      public static string GetHomeProjectFlagParam()
      {
          if (_HomeProjectFlag == "-1")
          {
              TDataAccess LSADABase = new TDataAccess();
              string strSql = "";

              strSql = "select ParamValue from ySysParams where ParamName='HomeProjectFlag'";
              object strGetHomeProjectFlag = LSADABase.ExecuteScalar(strSql);
              if (!Convert.IsDBNull(strGetHomeProjectFlag) && strGetHomeProjectFlag != null)
              {
                  _HomeProjectFlag = strGetHomeProjectFlag.ToString().Trim();
              }
              else
              {
                  _HomeProjectFlag = "0";
              }
          }

          return _HomeProjectFlag;       
      }
      /// <summary>
      /// Lazy load of 'SCFolderOrderFlag' into _SCFolderOrderFlag.
      /// </summary>
      public static string GetSCFolderOrderFlagParam()
      {
          if (_SCFolderOrderFlag == "-1")
          {
              TDataAccess LSADABase = new TDataAccess();
              string strSql = "";

              strSql = "select ParamValue from ySysParams where ParamName='SCFolderOrderFlag'";
              object strGetSCFolderOrderFlag = LSADABase.ExecuteScalar(strSql);
              if (!Convert.IsDBNull(strGetSCFolderOrderFlag) && strGetSCFolderOrderFlag != null)
              {
                  _SCFolderOrderFlag = strGetSCFolderOrderFlag.ToString().Trim();
              }
              else
              {
                  _SCFolderOrderFlag = "0";
              }
          }

          return _SCFolderOrderFlag;      
      }
      /// <summary>
      /// Reads the row 'CVOrderNotAllowLT', which has no "Flag" suffix, into
      /// _CVOrderNotAllowLTFlag.
      /// </summary>
      public static string GetCVOrderNotAllowLTFlagParam()
      {
          if (_CVOrderNotAllowLTFlag == "-1")
          {
              TDataAccess LSADABase = new TDataAccess();
              string strSql = "";

              strSql = "select ParamValue from ySysParams where ParamName='CVOrderNotAllowLT'";
              object strGetCVOrderNotAllowLTFlag = LSADABase.ExecuteScalar(strSql);
              if (!Convert.IsDBNull(strGetCVOrderNotAllowLTFlag) && strGetCVOrderNotAllowLTFlag != null)
              {
                  _CVOrderNotAllowLTFlag = strGetCVOrderNotAllowLTFlag.ToString().Trim();
              }
              else
              {
                  _CVOrderNotAllowLTFlag = "0";
              }
          }

          return _CVOrderNotAllowLTFlag;        
      }
      /// <summary>
      /// Lazy load of 'AITypeFlag' from ySysParams. It is a plain database setting, unlike
      /// GetAIRightFlagParam below, which asks the web service.
      /// </summary>
      public static string GetAITypeFlagParam()
      {
          if (_AITypeFlag == "-1")
          {
              TDataAccess LSADABase = new TDataAccess();
              string strSql = "";

              strSql = "select ParamValue from ySysParams where ParamName='AITypeFlag'";
              object strGetAITypeFlag = LSADABase.ExecuteScalar(strSql);
              if (!Convert.IsDBNull(strGetAITypeFlag) && strGetAITypeFlag != null)
              {
                  _AITypeFlag = strGetAITypeFlag.ToString().Trim();
              }
              else
              {
                  _AITypeFlag = "0";
              }
          }

          return _AITypeFlag;        
      }
      /// <summary>
      /// Gets this value from the Service1 web service rather than from ySysParams. It sends the
      /// stored SystemGUID parameter and caches the string that GetAIRight returns.
      /// </summary>
      public static string GetAIRightFlagParam()
      {
          // The try covers both the database read and the remote call. Any exception from either
          // leaves the cache at "0".
          try
          {
              if (_GetAIRightFlag == "-1")
              {
                  TDataAccess LSADABase = new TDataAccess();
                  string strSql = "";

                  strSql = "select paramvalue from ysysparams where paramname='SystemGUID'";
                  object strGetSystemGUIDFlag = LSADABase.ExecuteScalar(strSql);
                  // Unlike the plain settings, an empty GUID string is also rejected here. The
                  // service is called only with a non-null, non-empty value.
                  if (!Convert.IsDBNull(strGetSystemGUIDFlag) && strGetSystemGUIDFlag != null && strGetSystemGUIDFlag.ToString() != "")
                  {
                      Service1 myService = new Service1();
                      // Whatever the service returns is cached without trimming or checking. A
                      // returned "-1" would leave the marker in place and cause a new remote call
                      // next time.
                      _GetAIRightFlag = myService.GetAIRight(strGetSystemGUIDFlag.ToString());
                  }
                  else
                  {
                      _GetAIRightFlag = "0";
                  }
              }
              return _GetAIRightFlag;
          }
          catch (Exception exp)
          {
              // Caching "0" on failure means a service outage at first call is not retried by this
              // method for the rest of the process.
              _GetAIRightFlag = "0";
              return "0";
          }
      }
      /// <summary>
      /// Same GUID-to-service flow as GetAIRightFlagParam, but it calls GetTGRight and caches the
      /// result in _GetTGRightFlag.
      /// </summary>
      public static string GetTGRightFlagParam()
      {
          try
          {
              if (_GetTGRightFlag == "-1")
              {
                  TDataAccess LSADABase = new TDataAccess();
                  string strSql = "";

                  strSql = "select paramvalue from ysysparams where paramname='SystemGUID'";
                  object strGetSystemGUIDFlag = LSADABase.ExecuteScalar(strSql);
                  if (!Convert.IsDBNull(strGetSystemGUIDFlag) && strGetSystemGUIDFlag != null && strGetSystemGUIDFlag.ToString() != "")
                  {
                      Service1 myService = new Service1();
                      _GetTGRightFlag = myService.GetTGRight(strGetSystemGUIDFlag.ToString());
                  }
                  else
                  {
                      _GetTGRightFlag = "0";
                  }
              }
              return _GetTGRightFlag;
          }
          catch (Exception exp)
          {
              // As in the AI variant, an exception stores "0" so later calls return it without
              // contacting the service again.
              _GetTGRightFlag = "0";
              return "0";
          }
      }
      /// <summary>
      /// Same flow again, using GetAppRight and _GetAppRightFlag. Each of the three service-backed
      /// getters reads SystemGUID and calls the service on its own first load.
      /// </summary>
      public static string GetAppRightFlagParam()
      {
          try
          {
              if (_GetAppRightFlag == "-1")
              {
                  TDataAccess LSADABase = new TDataAccess();
                  string strSql = "";

                  strSql = "select paramvalue from ysysparams where paramname='SystemGUID'";
                  object strGetSystemGUIDFlag = LSADABase.ExecuteScalar(strSql);
                  // A missing, NULL or empty SystemGUID caches "0" without any network call.
                  if (!Convert.IsDBNull(strGetSystemGUIDFlag) && strGetSystemGUIDFlag != null && strGetSystemGUIDFlag.ToString() != "")
                  {
                      Service1 myService = new Service1();
                      _GetAppRightFlag = myService.GetAppRight(strGetSystemGUIDFlag.ToString());
                  }
                  else
                  {
                      _GetAppRightFlag = "0";
                  }
              }
              return _GetAppRightFlag;
          }
          catch (Exception exp)
          {
              // Failure handling matches the other service getters: cache "0" and return "0".
              _GetAppRightFlag = "0";
              return "0";
          }
      }
      /// <summary>
      /// Lazy load of 'UserInfoRightFlag' into _UserInfoRightFlag.
      /// </summary>
      public static string GetUserInfoRightFlagParam()
      {
          if (_UserInfoRightFlag == "-1")
          {
              TDataAccess LSADABase = new TDataAccess();
              string strSql = "";

              strSql = "select ParamValue from ySysParams where ParamName='UserInfoRightFlag'";
              object strGetUserInfoFlag = LSADABase.ExecuteScalar(strSql);
              if (!Convert.IsDBNull(strGetUserInfoFlag) && strGetUserInfoFlag != null)
              {
                  _UserInfoRightFlag = strGetUserInfoFlag.ToString().Trim();
              }
              else
              {
                  _UserInfoRightFlag = "0";
              }
          }

          return _UserInfoRightFlag;
      }
      /// <summary>
      /// Lazy load of 'WXTSFlag' into _WXTSFlag.
      /// </summary>
      public static string GetWXTSFlagParam()
      {
          if (_WXTSFlag == "-1")
          {
              TDataAccess LSADABase = new TDataAccess();
              string strSql = "";

              strSql = "select ParamValue from ySysParams where ParamName='WXTSFlag'";
              object strGetWXTSFlag = LSADABase.ExecuteScalar(strSql);
              if (!Convert.IsDBNull(strGetWXTSFlag) && strGetWXTSFlag != null)
              {
                  _WXTSFlag = strGetWXTSFlag.ToString().Trim();
              }
              else
              {
                  _WXTSFlag = "0";
              }
          }

          return _WXTSFlag;       
      }
      /// <summary>
      /// Lazy load of 'OfferReportFlag' into _OfferReportFlag.
      /// </summary>
      public static string GetOfferReportFlagParam()
      {
          if (_OfferReportFlag == "-1")
          {
              TDataAccess LSADABase = new TDataAccess();
              string strSql = "";

              strSql = "select ParamValue from ySysParams where ParamName='OfferReportFlag'";
              object strGetOfferReportFlag = LSADABase.ExecuteScalar(strSql);
              if (!Convert.IsDBNull(strGetOfferReportFlag) && strGetOfferReportFlag != null)
              {
                  _OfferReportFlag = strGetOfferReportFlag.ToString().Trim();
              }
              else
              {
                  _OfferReportFlag = "0";
              }
          }

          return _OfferReportFlag;
      }
      /// <summary>
      /// Lazy load of 'LoginSMSCodeFlag'. It is distinct from 'APPLoginSMSFlag', which
      /// GetAPPLoginSMSFlagParam reads into a separate field.
      /// </summary>
      public static string GetLoginSMSCodeFlagParam()
      {
          if (_LoginSMSCodeFlag == "-1")
          {
              TDataAccess LSADABase = new TDataAccess();
              string strSql = "";

              strSql = "select ParamValue from ySysParams where ParamName='LoginSMSCodeFlag'";
              object strGetLoginSMSCodeFlag = LSADABase.ExecuteScalar(strSql);
              if (!Convert.IsDBNull(strGetLoginSMSCodeFlag) && strGetLoginSMSCodeFlag != null)
              {
                  _LoginSMSCodeFlag = strGetLoginSMSCodeFlag.ToString().Trim();
              }
              else
              {
                  _LoginSMSCodeFlag = "0";
              }
          }
          return _LoginSMSCodeFlag; 
      }
      /// <summary>
      /// Lazy load of 'CompanyFullTextFlag' into _CompanyFullTextFlag.
      /// </summary>
      public static string GetCompanyFullTextFlagParam()
      {
          if (_CompanyFullTextFlag == "-1")
          {
              TDataAccess LSADABase = new TDataAccess();
              string strSql = "";

              strSql = "select ParamValue from ySysParams where ParamName='CompanyFullTextFlag'";
              object strGetCompanyFullTextFlag = LSADABase.ExecuteScalar(strSql);
              if (!Convert.IsDBNull(strGetCompanyFullTextFlag) && strGetCompanyFullTextFlag != null)
              {
                  _CompanyFullTextFlag = strGetCompanyFullTextFlag.ToString().Trim();
              }
              else
              {
                  _CompanyFullTextFlag = "0";
              }
          }
          return _CompanyFullTextFlag; 
      }
      /// <summary>
      /// Lazy load of 'APPLoginSMSFlag' into _APPLoginSMSFlag.
      /// </summary>
      public static string GetAPPLoginSMSFlagParam()
      {
          if (_APPLoginSMSFlag == "-1")
          {
              TDataAccess LSADABase = new TDataAccess();
              string strSql = "";

              strSql = "select ParamValue from ySysParams where ParamName='APPLoginSMSFlag'";
              object strGetAPPLoginSMSFlag = LSADABase.ExecuteScalar(strSql);
              if (!Convert.IsDBNull(strGetAPPLoginSMSFlag) && strGetAPPLoginSMSFlag != null)
              {
                  _APPLoginSMSFlag = strGetAPPLoginSMSFlag.ToString().Trim();
              }
              else
              {
                  _APPLoginSMSFlag = "0";
              }
          }

          return _APPLoginSMSFlag;
      }

        /// <summary>
        /// 取面试安排简单修改权限
        /// </summary>
        /// <returns></returns>
      public static string GetLSRModifyRightFlagParam()
      {
          // Lazy load of 'LSRModifyRightFlag' into _LSRModifyRightFlag.
          if (_LSRModifyRightFlag == "-1")
          {
              TDataAccess LSADABase = new TDataAccess();
              string strSql = "";

              strSql = "select ParamValue from ySysParams where ParamName='LSRModifyRightFlag'";
              object strGetLSRModifyRightFlag = LSADABase.ExecuteScalar(strSql);
              if (!Convert.IsDBNull(strGetLSRModifyRightFlag) && strGetLSRModifyRightFlag != null)
              {
                  _LSRModifyRightFlag = strGetLSRModifyRightFlag.ToString().Trim();
              }
              else
              {
                  _LSRModifyRightFlag = "0";
              }
          }

          return _LSRModifyRightFlag;
      }
        /// <summary>
        /// 人事与自己同时登陆
        /// </summary>
        /// <returns></returns>
      public static string GetHRAndSelfLoginFlagParam()
      {
          // Lazy load of 'HRAndSelfLoginFlag' into _HRAndSelfLoginFlag.
          if (_HRAndSelfLoginFlag == "-1")
          {
              TDataAccess LSADABase = new TDataAccess();
              string strSql = "";

              strSql = "select ParamValue from ySysParams where ParamName='HRAndSelfLoginFlag'";
              object strGetHRAndSelfLoginFlag = LSADABase.ExecuteScalar(strSql);
              if (!Convert.IsDBNull(strGetHRAndSelfLoginFlag) && strGetHRAndSelfLoginFlag != null)
              {
                  _HRAndSelfLoginFlag = strGetHRAndSelfLoginFlag.ToString().Trim();
              }
              else
              {
                  _HRAndSelfLoginFlag = "0";
              }
          }

          return _HRAndSelfLoginFlag;
      }
      /// <summary>
      /// Lazy load of 'ProjectOpenFlag', kept apart from the 'ProjectOpenNetFlag' row and its
      /// field.
      /// </summary>
      public static string GetProjectOpenFlagParam()
      {
          if (_ProjectOpenFlag == "-1")
          {
              TDataAccess LSADABase = new TDataAccess();
              string strSql = "";

              strSql = "select ParamValue from ySysParams where ParamName='ProjectOpenFlag'";
              object strGetProjectOpenFlag = LSADABase.ExecuteScalar(strSql);
              if (!Convert.IsDBNull(strGetProjectOpenFlag) && strGetProjectOpenFlag != null)
              {
                  _ProjectOpenFlag = strGetProjectOpenFlag.ToString().Trim();
              }
              else
              {
                  _ProjectOpenFlag = "0";
              }
          }

          return _ProjectOpenFlag;
      }

        /// <summary>
        /// KPI设置只控制项目经理
        /// </summary>
        /// <returns></returns>
      public static string GetKPIToPMFlagParam()
      {
          // Lazy load of 'KPIToPMFlag' into _KPIToPMFlag.
          if (_KPIToPMFlag == "-1")
          {
              TDataAccess LSADABase = new TDataAccess();
              string strSql = "";

              strSql = "select ParamValue from ySysParams where ParamName='KPIToPMFlag'";
              object strGetKPIToPMFlag = LSADABase.ExecuteScalar(strSql);
              if (!Convert.IsDBNull(strGetKPIToPMFlag) && strGetKPIToPMFlag != null)
              {
                  _KPIToPMFlag = strGetKPIToPMFlag.ToString().Trim();
              }
              else
              {
                  _KPIToPMFlag = "0";
              }
          }

          return _KPIToPMFlag;
      }
      /// <summary>
      /// Lazy load of 'PlugInIFNullFlag'. The local variable name drops the "Get" prefix used
      /// elsewhere, but the logic is the same.
      /// </summary>
      public static string GetPlugInIFNullFlagParam()
      {
          if (_PlugInIFNullFlag == "-1")
          {
              TDataAccess LSADABase = new TDataAccess();
              string strSql = "";

              strSql = "select ParamValue from ySysParams where ParamName='PlugInIFNullFlag'";
              object strPlugInIFNullFlag = LSADABase.ExecuteScalar(strSql);
              if (!Convert.IsDBNull(strPlugInIFNullFlag) && strPlugInIFNullFlag != null)
              {
                  _PlugInIFNullFlag = strPlugInIFNullFlag.ToString().Trim();
              }
              else
              {
                  _PlugInIFNullFlag = "0";
              }
          }

          return _PlugInIFNullFlag;
      }
        /// <summary>
        /// 网站显示公司名称有效性参数
        /// </summary>
        /// <returns></returns>
      public static string GetWebsiteShowCOMNameFlagParam()
      {
          if (_WebsiteShowCOMNameFlag == "-1")
          {
              TDataAccess LSADABase = new TDataAccess();
              string strSql = "";

              strSql = "select ParamValue from ySysParams where ParamName='WebsiteShowCOMName'";
              object strWebsiteShowCOMNameFlag = LSADABase.ExecuteScalar(strSql);
              if (!Convert.IsDBNull(strWebsiteShowCOMNameFlag) && strWebsiteShowCOMNameFlag != null)
              {
                  _WebsiteShowCOMNameFlag = strWebsiteShowCOMNameFlag.ToString().Trim();
              }
              else
              {
                  _WebsiteShowCOMNameFlag = "0";
              }
          }

          return _WebsiteShowCOMNameFlag;
      }

      /// <summary>
      /// Lazy load of 'CancelLYRevenueFlag' into _CancelLYRevenueFlag.
      /// </summary>
      public static string GetCancelLYRevenueFlagParam()
      {
          if (_CancelLYRevenueFlag == "-1")
          {
              TDataAccess LSADABase = new TDataAccess();
              string strSql = "";

              strSql = "select ParamValue from ySysParams where ParamName='CancelLYRevenueFlag'";
              object strCancelLYRevenueFlag = LSADABase.ExecuteScalar(strSql);
              if (!Convert.IsDBNull(strCancelLYRevenueFlag) && strCancelLYRevenueFlag != null)
              {
                  _CancelLYRevenueFlag = strCancelLYRevenueFlag.ToString().Trim();
              }
              else
              {
                  _CancelLYRevenueFlag = "0";
              }
          }

          return _CancelLYRevenueFlag;
      }
      /// <summary>
      /// Lazy load of 'ModifyCVHtmlFlag' into _ModifyCVHtmlFlag.
      /// </summary>
      public static string GetModifyCVHtmlFlagParam()
      {
          if (_ModifyCVHtmlFlag == "-1")
          {
              TDataAccess LSADABase = new TDataAccess();
              string strSql = "";

              strSql = "select ParamValue from ySysParams where ParamName='ModifyCVHtmlFlag'";
              object strModifyCVHtmlFlag = LSADABase.ExecuteScalar(strSql);
              if (!Convert.IsDBNull(strModifyCVHtmlFlag) && strModifyCVHtmlFlag != null)
              {
                  _ModifyCVHtmlFlag = strModifyCVHtmlFlag.ToString().Trim();
              }
              else
              {
                  _ModifyCVHtmlFlag = "0";
              }
          }

          return _ModifyCVHtmlFlag;
      }
       
      /// <summary>
      /// Returns the stored lock value and does no loading itself. GetPartTimeRightFlagParam
      /// assigns it on its first load, so callers that need a current value must call that method
      /// first.
      /// </summary>
      public static string GetGlobalSystemLock()
      {
          return _GetGlobalSystemLock;
      }

        /// <summary>
        /// 取本机IP地址
        /// </summary>
        /// <returns></returns>
      public static string GetLocalIp()
      {
          // Any failure, such as DNS resolution throwing, makes this method return "" instead of
          // passing the exception on.
          try
          {
              string HostName = Dns.GetHostName(); //得到主机名
              // Resolves this machine's own host name to the list of addresses the system reports
              // for it.
              IPAddress[] addressList = Dns.GetHostAddresses(HostName); //得到本机IP设置 
              // The first IPv4 address in list order wins, even when several adapters are present.
              // IPv6 entries are skipped.
              for (int i = 0; i < addressList.Length; i++)
              {
                  //从IP地址列表中筛选出IPv4类型的IP地址
                  //AddressFamily.InterNetwork表示此IP为IPv4,
                  //AddressFamily.InterNetworkV6表示此地址为IPv6类型
                  if (addressList[i].AddressFamily == AddressFamily.InterNetwork)
                      return addressList[i].ToString();
              }
              // An empty string means no IPv4 address was found. GetPartTimeRightFlagParam passes
              // it on as is.
              return "";
          }
          catch (Exception Ex)
          {
              return "";
          }

      }
      /// <summary>
      /// On first load it gathers usage details, records the program version in ySysParams, and
      /// sends them with the SystemGUID to the Service1 method LoginDetailAndDBNameAndLocalIP. The
      /// returned string is cached as this flag and also set as the global system lock. strIP is
      /// used only on that first load; later calls return the cache and ignore it.
      /// </summary>
      public static string GetPartTimeRightFlagParam(string strIP)
        {
            try
            {
                // Everything below, including the database update and the remote call, runs only
                // while the cached field still holds "-1".
                if (_GetPartTimeRightFlag == "-1")
                {
                    TDataAccess LSADABase = new TDataAccess();
                    string strSql = "";

                    strSql = "select paramvalue from ysysparams where paramname='SystemGUID'";
                    object strGetSystemGUIDFlag = LSADABase.ExecuteScalar(strSql);
                    // An empty GUID is rejected here, just as in the other service-backed getters.
                    if (!Convert.IsDBNull(strGetSystemGUIDFlag) && strGetSystemGUIDFlag != null && strGetSystemGUIDFlag.ToString() != "")
                    {
                        string strYH = "";
                        // When TDataAccess.MaxOnlineUsers is positive, the caller's IP sent to the
                        // service gets a "是||" prefix. Otherwise strIP is sent alone.
                        if (TDataAccess.MaxOnlineUsers > 0)
                        {
                            strYH = "是" + "||";

                        }

                        // Counts a01 rows where a0191 is '1' or NULL and deleted is 0 or NULL;
                        // ISNULL makes NULL columns count as those defaults. The count is sent to
                        // the service as a string.
                        strSql = "select count(1) from a01 where isnull(a0191,'1')='1' and isnull(deleted,0)=0";
                        object objCustromNum = LSADABase.ExecuteScalar(strSql);


                        // DB_NAME() gives the name of the current database on the connection. The
                        // name is reported to the service, with "" used when nothing comes back.
                        strSql = "SELECT  DB_NAME()";
                        object objDB_NAME = LSADABase.ExecuteScalar(strSql);
                        if (Convert.IsDBNull(objDB_NAME) || objDB_NAME == null)
                        {
                            objDB_NAME = "";
                        }

                        // The local IPv4 address, or "" when none is found, is sent alongside the
                        // caller-supplied strIP.
                        string strLocalIp = GetLocalIp();

                        // Single quotes in GlobalVers are doubled so the version text fits inside
                        // the SQL string literal. A null version is written as an empty label. The
                        // update runs before the service call, so it has already taken effect if
                        // the call then fails.
                        strSql = "update ysysparams set paramlabel='" + (GlobalView.GlobalVers ?? "").Replace("'", "''") + "'  where ParamName='ServerDay'";
                        LSADABase.ExecuteNonQuery(strSql);

                        Service1 myService = new Service1();
                        // The "0" argument is a fixed value. The service's reply becomes the
                        // cached flag for this process.
                        _GetPartTimeRightFlag = myService.LoginDetailAndDBNameAndLocalIP(strGetSystemGUIDFlag.ToString(), GlobalView.GlobalVers, "0",
                          objCustromNum.ToString(), strYH + strIP, objDB_NAME.ToString(),strLocalIp);
                        // The lock receives the same string as the flag, so GetGlobalSystemLock
                        // and this method agree after a successful first load.
                        _GetGlobalSystemLock = _GetPartTimeRightFlag; //全局系统锁
                    }
                    else
                    {
                        _GetPartTimeRightFlag = "0";
                        // Without a usable SystemGUID the flag is "0" and the lock is set to the
                        // fixed value "119".
                        _GetGlobalSystemLock = "119";
                    }
                }
                return _GetPartTimeRightFlag;

            }
            catch (Exception exp)
            {
                // On an exception the flag becomes "0" and is not retried. _GetGlobalSystemLock is
                // not touched here, so it keeps whatever value it held before.
                _GetPartTimeRightFlag = "0";
                return "0";
            }
        }
      /// <summary>
      /// Lazy load of 'CVShareFlag' into _CVShareFlag.
      /// </summary>
      public static string GetCVShareFlagParam()
      {
          if (_CVShareFlag == "-1")
          {
              TDataAccess LSADABase = new TDataAccess();
              string strSql = "";

              strSql = "select ParamValue from ySysParams where ParamName='CVShareFlag'";
              object strCVShareFlag = LSADABase.ExecuteScalar(strSql);
              if (!Convert.IsDBNull(strCVShareFlag) && strCVShareFlag != null)
              {
                  _CVShareFlag = strCVShareFlag.ToString().Trim();
              }
              else
              {
                  _CVShareFlag = "0";
              }
          }

          return _CVShareFlag;
      }

      /// <summary>
      /// Lazy load of 'AddRemarkFlag' into _AddRemarkFlag.
      /// </summary>
      public static string GetAddRemarkFlagParam()
      {
          if (_AddRemarkFlag == "-1")
          {
              TDataAccess LSADABase = new TDataAccess();
              string strSql = "";

              strSql = "select ParamValue from ySysParams where ParamName='AddRemarkFlag'";
              object strAddRemarkFlag = LSADABase.ExecuteScalar(strSql);
              if (!Convert.IsDBNull(strAddRemarkFlag) && strAddRemarkFlag != null)
              {
                  _AddRemarkFlag = strAddRemarkFlag.ToString().Trim();
              }
              else
              {
                  _AddRemarkFlag = "0";
              }
          }

          return _AddRemarkFlag;
      }
        /// <summary>
        /// 工作台权限
        /// </summary>
        /// <returns></returns>
      public static string GetFrameworkRightFlagParam()
      {
          // Lazy load of 'FrameworkRightFlag' into _FrameworkRightFlag.
          if (_FrameworkRightFlag == "-1")
          {
              TDataAccess LSADABase = new TDataAccess();
              string strSql = "";

              strSql = "select ParamValue from ySysParams where ParamName='FrameworkRightFlag'";
              object strFrameworkRightFlag = LSADABase.ExecuteScalar(strSql);
              if (!Convert.IsDBNull(strFrameworkRightFlag) && strFrameworkRightFlag != null)
              {
                  _FrameworkRightFlag = strFrameworkRightFlag.ToString().Trim();
              }
              else
              {
                  _FrameworkRightFlag = "0";
              }
          }

          return _FrameworkRightFlag;
      }
      /// <summary>
      /// Lazy load of 'NewCCIsNotNullFlag' into _NewCCIsNotNullFlag.
      /// </summary>
      public static string GetNewCCIsNotNullFlagParam()
      {
          if (_NewCCIsNotNullFlag == "-1")
          {
              TDataAccess LSADABase = new TDataAccess();
              string strSql = "";

              strSql = "select ParamValue from ySysParams where ParamName='NewCCIsNotNullFlag'";
              object strNewCCIsNotNullFlag = LSADABase.ExecuteScalar(strSql);
              if (!Convert.IsDBNull(strNewCCIsNotNullFlag) && strNewCCIsNotNullFlag != null)
              {
                  _NewCCIsNotNullFlag = strNewCCIsNotNullFlag.ToString().Trim();
              }
              else
              {
                  _NewCCIsNotNullFlag = "0";
              }
          }

          return _NewCCIsNotNullFlag;  
      }
      /// <summary>
      /// Lazy load of 'CandidateChangeTS'. Both the row name and the field drop the "Flag" suffix.
      /// </summary>
      public static string GetCandidateChangeTSParam()
      {
          if (_CandidateChangeTS == "-1")
          {
              TDataAccess LSADABase = new TDataAccess();
              string strSql = "";

              strSql = "select ParamValue from ySysParams where ParamName='CandidateChangeTS'";
              object strCandidateChangeTS = LSADABase.ExecuteScalar(strSql);
              if (!Convert.IsDBNull(strCandidateChangeTS) && strCandidateChangeTS != null)
              {
                  _CandidateChangeTS = strCandidateChangeTS.ToString().Trim();
              }
              else
              {
                  _CandidateChangeTS = "0";
              }
          }

          return _CandidateChangeTS; 
      }
      /// <summary>
      /// Reads the row 'KPIShowDept', without "Flag", into _KPIShowDeptFlag. A null or DBNull
      /// result caches "0".
      /// </summary>
      public static string GetKPIShowDeptFlagParam()
      {
          if (_KPIShowDeptFlag == "-1")
          {
              TDataAccess LSADABase = new TDataAccess();
              string strSql = "";

              strSql = "select ParamValue from ySysParams where ParamName='KPIShowDept'";
              object strKPIShowDeptFlag = LSADABase.ExecuteScalar(strSql);
              if (!Convert.IsDBNull(strKPIShowDeptFlag) && strKPIShowDeptFlag != null)
              {
                  _KPIShowDeptFlag = strKPIShowDeptFlag.ToString().Trim();
              }
              else
              {
                  _KPIShowDeptFlag = "0";
              }
          }

          return _KPIShowDeptFlag; 
      }
        #endregion
    }
}
