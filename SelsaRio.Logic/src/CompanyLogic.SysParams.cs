/*
 * Reads system parameters and per-user resume remarks from the database and stores new remarks
 * there. Each public method creates its own LsDataAccess.TDataAccess, builds SQL text, runs one or
 * two queries, and returns an anonymous object with success and error fields. Missing or NULL
 * values are replaced with "0" or an empty string, so callers always get a string back. The
 * current user's ID from the inherited user member scopes the phone line lookup and the remark
 * reads and writes. CustomerTypeMC is a separate helper that turns a customer type code into a
 * display name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography;
namespace SelsaRio.Logic
{
    public partial class CompanyLogic : BaseLogic
    {
        #region 获取系统参数列表
        /// <summary>
        /// 获取系统参数列表
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public object GetySysParams(dynamic data)
        {
            // The access object is local to this call, so nothing carries over between requests.
            LsDataAccess.TDataAccess TA = new LsDataAccess.TDataAccess();
            string strSQL = "";
            // Single quotes are doubled so the name stays inside the SQL string literal. For
            // example, O'Neil becomes O''Neil.
            string paramname = Convert.ToString((object)data.paramname).Replace("'", "''");
            strSQL = "select paramvalue from ysysparams where paramname='" + paramname + "'";
            var ControlParams = TA.ExecuteScalar(strSQL);
            // A missing row and a NULL paramvalue both give "0", so the result is the same for an
            // unset flag and a flag stored as 0.
            if (Convert.IsDBNull(ControlParams) || ControlParams == null)
                ControlParams = "0";
            return new { success = true, error = "", ControlParams = ControlParams.ToString() };
        }
        #endregion
        #region 查询配置（参数配置）
        /// <summary>
        /// 查询配置（参数配置）
        /// </summary>
        /// <returns></returns>
        public object GetParamsList()
        {
            List<string> paramnamelist = new List<string>();

            string strSQL = "";
            LsDataAccess.TDataAccess TA = new LsDataAccess.TDataAccess();
            // Only the named parameters are fetched. A name with no row in ysysparams is left out
            // of the result rather than being sent with a default.
            strSQL = "select ParamName,ParamValue from ysysparams where ParamName in ('FilterFullFlag','CityFindFlag','LinkedinAutoFlag','AnnexSizeFlag','RYWorkResultLookArea','MobileCheckFlag','ChargeFlag','LyPayRightFlag','CVIsExistsFlag1','FileAutoShowMFlag','MobileSearchFlag','DeskTopTJFlag','LyPayShowFlag','PTCNameShowFlag','RCOfferOnboardFlag','BossCVAutoFlag','YearMoneyFlag','PayMoneySameFlag','UserKPIShowValueFlag','FBShowRNFlag','CompanyTipFlag','CUStatusMoreFlag','CVStatusMoreFlag','Phone028Flag','NoteSearchFlag','AddInvoiceFlag','LSRPartSecretFlag','LSSecretFlag','PhoneClassFlag','InputCVRepeatFlag','ProofofflowFlag','AddProjectFieldFlag','LockAddtoProjectFlag','DesktopShowCntFlag','NoteEditTimeFlag','ToPMRecordFlag','CheckShowIDFlag','ListPhoneMailShow','RYLYTZResultLookArea','ProjectShareTJFlag','TrainingShhowFlag','MappingRightFlag','AttachmentFindFlag','NotContainsFlag','YearTotalRFlag','TagsSearchFlag','FileAutoNameFlag','TargetResultFlag','LoginWebRYSetting','CVLastUpdateFlag','NewCVHideFlag','DestopInvoiceFlag','CustomerFolderFlag','AssignComputeDate','LSRModifyRightFlag','KPIToPMFlag','PMShowFlag','AddPMustHaveConnect','AutoTagsFlag','RemarkItemSelfFlag','estimatepayflag','CVSentRemarkFlag','ProjAutoShareFlag','CVSentF4Flag','NewCustomerNotNull1','ProjectOpenFlag','PhoneLengthFlag','NewProject3Flag','WatermarkFlag','AutoEmailFlag','HTShowFlag','RCMapFlag','RankingDisplayFlag','InportPDFFlag','LYTableFlag','First0971Flag','ReportMoreFlag','LSRShareListFlag','ZPRNSearchFlag','PhoneLineFlag','ProjectWXFlag','CRXResizeImageFlag1','BlackCVInProFlag','QuitReportFlag','InProjectPhoneFlag','ReCVFlag','MCRecordFlag','ChangePStatusFlag','PlugInIFNullFlag','CVProjectFlag','UserSearchFlag','PhoneServerFlag','DelProLastCtrole','PNameShowNewFlag','CloseAutoCheckFlag','CancelLYRevenueFlag','RankingShowFlag','RankingShow1Flag','CVToProjectFlag','IsExistsCompanyFlag','CVIsExistsFlag','YinPhoneTJFlag','RYTJShowOKRFlag','rylytzLookFlag','WXTSFlag','AutoCreLockValueFlag','CVA0204SearchFlag','CityShowFlag','ParsingResumeFlag','PassWordFlag','ProjectOfferHideFlag','OnboardFlag','RecommendRecordFlag','CustomerSourceNull','RCClassFlag','ProjectModifyParam','ProjectTS','NewProDefaultShare','NewOfferNewsFlag','CloseSoundRecordFlag','invoiceassignflag','CVCreUserSearchFlag','ReportNameShowFlag','AdvantageTextFlag','LYStatusChangeFlag','CVCreUserSearchFlag','RCStatusSearchFlag','ProjectStateMore','ReportNameShowFlag','CSearchFlag','DeskTopStep1Show','LPEmailAntoFlag','InputExcelPEFlag','NEWCCComTitleFlag','ChangeProBDFlag','NewProMoneyNotNull','PhoneOpenCVFlag','CVShowPhoneAnnex','YinPhoneType','NewCCIsNotNullFlag','ProjectTJFlag','PipelineListRight','CustomerBDRightFlag','CustomerBDRightFlag','FinanceListFlag','PipelineRightFlag','CusAnnexRightFlag','LSRCreUserChangeFlag','CVModifyRightFlag','LanguageIsNotNull','TagIsNotNullFlag','CVInProjectRightFlag','ProjectEditTSFlag','NewCVAgeBirEduFlag','ProjectCustomerRight','CVChangeStatusFlag','CreTJReportRightFlag','OpenCVShowRemarkAll','OfferCVLockFlag','OfferListLookFlag','ChangeCustomerType1','AllCandidateShowFlag','CVInProjectTSMC','ProjectRejectedRight','ProjectTJAndTTRight','ShowNoRightProject','MyProjectAreaFlag','ProjectOnlyMainCLA','CustomerRight2','CustomerRight1','PREliminateCancelTJ','RecommendFileNotNull','MobileEmailNotNull','CCToCVChangeCreUser','NewOfferTSAll','TjTsCVCreUser','NewCVFolderNotNull','NewWebCVFolderShow','NewWebAddCCFlag','ListAssignFlag','BirthdayShowStyle','NewWebCustomerFolder','KeyConnnectLookFlag','CustomerCompanyTowT','RCProjectSheetRight','ResumeListOrderFlag','CVOrderNotAllowLT','SCFolderOrderFlag','AllowRCAddToProRight','ProjectOrderFlag','NewProNotNullFlag','UserInfoRightFlag','SoundRecordFlag','Loginsimulation1','DetailsFlag')";
            // Holds the packed result in the form name:value; for each row read.
            string allparams = "";
            var res = TA.ExecuteReader(strSQL);
            while (res.Read())
            {
                // If one row's fields fail to read, only that row is dropped and the loop goes on.
                try
                {
                    // For example, rows FilterFullFlag=1 and CityFindFlag=0 produce
                    // "FilterFullFlag:1;CityFindFlag:0;". The order is whatever the reader
                    // returns, so the client has to split on ';' and ':' rather than rely on
                    // position.
                    allparams += res["ParamName"].ToString() + ":" + res["ParamValue"].ToString() + ";";
                }
                catch (Exception) { }
            }
            // The reader is closed before TA is closed, and the same TA is then reused for the
            // scalar query below.
            res.Close();
            TA.Close();
            // isnull turns a NULL phoneline into 0. The C# check below covers the case where no
            // a01 row exists for the current user.
            strSQL = "select isnull(phoneline,0) from a01 where a0188=" + user.UserID.ToString();
            object phoneline = TA.ExecuteScalar(strSQL);
            if (Convert.IsDBNull(phoneline) || phoneline == null)
                phoneline = "0";
            return new { success = true, error = "", allparams = allparams, phoneline = phoneline.ToString() };
        }
        #endregion
        #region HR的简历撰写备注
        /// <summary>
        ///  保存HR的简历撰写备注
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public object HRWriteCVRemark(dynamic data)
        {
            LsDataAccess.TDataAccess TA = new LsDataAccess.TDataAccess();
            string strSQL = "";
            long resumeid;
            // resumeid may arrive as text or as a number, since it is read through
            // Convert.ToString. If it does not parse as a long, the method returns failure before
            // any SQL runs.
            if (!long.TryParse(Convert.ToString((object)data.resumeid), out resumeid))
                return new { success = false, error = "保存失败" };
            // CreDate comes from the database clock through getdate(). Each call inserts a new
            // row, so saving again adds a remark instead of replacing the old one.
            strSQL = "insert into KeyHRWriteCVRemark (HRID,CVID,CreDate,Content) values (" + user.UserID.ToString() + "," + resumeid.ToString() + ",getdate(),'" + ((string)data.note).Replace("'", "''") + "')";
            // Both outcomes put their message in the error field; only success tells them apart.
            if (TA.ExecuteNonQuery(strSQL))
                return new { success = true, error = "保存成功" };
            else
                return new { success = false, error = "保存失败" };
        }
        #endregion
        #region 获取HR的简历撰写备注
        /// <summary>
        ///  获取HR的简历撰写备注
        /// </summary>
        /// <param name="ResumeID"></param>
        /// <returns></returns>
        public object GetHRWriteCVRemark(Int32 ResumeID)
        {
            LsDataAccess.TDataAccess TA = new LsDataAccess.TDataAccess();
            string strSQL = "";
            List<object> remarkdata = new List<object>();
            // Because the rows are sorted newest first and only the first value is read, the
            // result is the latest remark this HR user wrote for the resume.
            strSQL = "select content from KeyHRWriteCVRemark where cvid=" + ResumeID + " and HRID=" + user.UserID.ToString() + " order by id desc";
            object content = TA.ExecuteScalar(strSQL);
            // When there is no remark, note comes back as an empty string, still with success set
            // to true.
            if (Convert.IsDBNull(content) || content == null)
                content = "";
            return new { success = true, error = "保存成功", note = content.ToString() };
        }
        #endregion
        #region 客户类型
        /// <summary>
        /// 客户类型
        /// </summary>
        /// <param name="strBM">客户类型编码</param>
        /// <returns></returns>
        private string CustomerTypeMC(string strBM)
        {
            // Codes "1" to "6" map to fixed names. Any other value, including null, is returned
            // unchanged, so "7" gives "7".
            if (strBM == "1")
                return "已签约的客户";
            else if (strBM == "2")
                return "开发中的客户";
            else if (strBM == "3")
                return "普通公司";
            else if (strBM == "4")
                return "自动生成";
            else if (strBM == "5")
                return "历史客户";
            else if (strBM == "6")
                return "self";
            else
                return strBM;
        }
        #endregion
    }
}
