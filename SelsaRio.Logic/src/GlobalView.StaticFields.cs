/*
 * Holds the shared state of the GlobalView partial class as static fields, plus two helpers that
 * turn Chinese city and education labels into English. Most settings are strings that start as
 * "-1", a few filter strings start as the text "(1=1)", and counters and limits are ints with
 * small defaults. No field is readonly or const, so any code that can see a public field may
 * change it, and every later reader in the process sees that write. The DataView fields start null
 * and hold nothing until assigned. GetCityEnglish and GetEducationEnglish read none of these
 * fields and depend only on their argument.
 */
using System;
using System.Data;

namespace SelsaRio.Logic
{
    partial class GlobalView
    {
        /// <summary>
        /// These are public, mutable, static strings. Nothing in this class interprets their
        /// contents, and any code that can reach GlobalView may overwrite them.
        /// </summary>
        public static string strValid="EBWGVSAVCAPHZDLXPOTXIUQRKZOENS";
        public static string strNotValid = "AHZCXQPIWDIQXZUDMFERTVYUBOKDJL";
        public static string strAllowModule = "000000000000000000000000000000";
        /// <summary>
        /// MaxOnlineUsers, bIsLimited and iRemainDays start at zero or false, while iLimiteDays
        /// alone starts at 90. Nothing here derives one of these from another, so each keeps its
        /// default until something assigns it.
        /// </summary>
        public static int MaxOnlineUsers=0;
        public static bool bIsLimited=false;
        public static int iLimiteDays=90;
        public static int iRemainDays=0;
        /// <summary>
        /// This is a plain int counter starting at 0, kept apart from the per-area counters below.
        /// </summary>
        public static int GlobalTotalResumeCount = 0;

        /// <summary>
        /// These counters are grouped by area and numbered from F1 upward within each group. For
        /// example, invoices run from F1 to F11 and projects from F1 to F8. All are plain ints
        /// starting at 0. In C#'s default unchecked context, adding past int.MaxValue wraps to a
        /// negative number instead of throwing.
        /// </summary>
        public static int Flag8888CVCount = 0;
        public static int Flag8889CVCount = 0;
        public static int GlobalContactCount = 0;
        /// <summary>
        /// GlobalColdCallCount has no suffix and is a separate field from GlobalColdCallCountF1
        /// through F4. Setting one leaves the others unchanged.
        /// </summary>
        public static int GlobalColdCallCount = 0;
        public static int GlobalCustomerCountF1 = 0;
        public static int GlobalCustomerCountF2 = 0;
        public static int GlobalCustomerCountF3 = 0;
        public static int GlobalCustomerCountF4 = 0;
        public static int GlobalCustomerCountF5 = 0;
        public static int GlobalCompanyMapCountF1 = 0;
        public static int GlobalCompanyMapCountF2 = 0;
        public static int GlobalCompanyMapCountF3 = 0;
        public static int GlobalCompanyMapCountF4 = 0;
        public static int GlobalCompanyMapCountF5 = 0;
        public static int GlobalOANoticeCountF1 = 0;
        public static int GlobalOANoticeCountF2 = 0;
        public static int GlobalColdCallCountF1 = 0;
        public static int GlobalColdCallCountF2 = 0;
        public static int GlobalColdCallCountF3 = 0;
        public static int GlobalColdCallCountF4 = 0;
        public static int GlobalUserCountF1 = 0;
        public static int GlobalUserCountF2 = 0;
        public static int GlobalUserCountF3 = 0;
        public static int GlobalUserCountF4 = 0;
        public static int GlobalUserCountF5 = 0;
        public static int GlobalInvoiceCountF1 = 0;
        public static int GlobalInvoiceCountF2 = 0;
        public static int GlobalInvoiceCountF3 = 0;
        public static int GlobalInvoiceCountF4 = 0;
        public static int GlobalInvoiceCountF5 = 0;
        public static int GlobalInvoiceCountF6 = 0;
        public static int GlobalInvoiceCountF7 = 0;
        public static int GlobalInvoiceCountF8 = 0;
        public static int GlobalInvoiceCountF9 = 0;
        public static int GlobalInvoiceCountF10 = 0;
        public static int GlobalInvoiceCountF11 = 0;
        public static int GlobalConnectCountF1 = 0;
        public static int GlobalConnectCountF2 = 0;
        public static int GlobalProjectCountF1 = 0;
        public static int GlobalProjectCountF2 = 0;
        public static int GlobalProjectCountF3 = 0;
        public static int GlobalProjectCountF4 = 0;
        public static int GlobalProjectCountF5 = 0;
        public static int GlobalProjectCountF6 = 0;
        public static int GlobalProjectCountF7 = 0;
        public static int GlobalProjectCountF8 = 0;
        public static int GlobalListCountF1 = 0;
        public static int GlobalListCountF2 = 0;
        public static int GlobalListCountF3 = 0;
        public static int GlobalListCountF4 = 0;
        public static int GlobalListCountF5 = 0;
        public static int GlobalTSCountF1 = 0;
        public static int GlobalTSCountF2 = 0;
        public static int GlobalTSCountF3 = 0;

        /// <summary>
        /// These two int fields start at 0. They are separate from the string _DemoSystemFlag
        /// further down, which starts at "-1", so the two have different types and defaults.
        /// </summary>
        public static int GlobalDemoSystem = 0;
        public static int GlobalDorneRenZhaoPin = 0;

        /// <summary>
        /// This field is private, so only members of GlobalView, in any of its partial files, can
        /// read it. Its text is fixed here, and nothing in this file reassigns it.
        /// </summary>
        private static string GlobalVers = "20251214VersLT";

        /// <summary>
        /// These cached DataView references start null. Until something assigns them, any member
        /// access through them throws NullReferenceException. The three A01 views are independent
        /// references, so replacing one does not refresh the other two.
        /// </summary>
        public static DataView GlobaldvA01=null;
        public static DataView GlobaldvA01Open = null;
        public static DataView GlobaldvA01OnWork = null;

        /// <summary>
        /// This DataView also starts null and is not tied to the A01 views above. It must be
        /// assigned on its own.
        /// </summary>
        public static DataView GlobaldvProjectResumeStatus = null;

        public static DataView GlobaldvB01=null;

        /// <summary>
        /// _HHGuid is public, but _Guid is private, so only GlobalView's own members can read or
        /// write _Guid.
        /// </summary>
        public static string _HHGuid = "";
        private static string _Guid = "";

        /// <summary>
        /// Each feature flag is a string, not an int or bool, and starts as "-1". Checks against it
        /// are exact string comparisons, so "1", "01" and " 1" count as different values. Reading a
        /// flag as a number means parsing it first.
        /// </summary>
        public static string _SMSRightFlag = "-1";
        public static string _SubSMSRightFlag = "-1";
        public static string _CVAssignFlag = "-1";
        public static string _LSRCreUserChangeFlag = "-1";
        public static string _CVModifyRightFlag = "-1";
        public static string _CVA0204SearchFlag = "-1";
        public static string _CustomerStatusSelfFlag = "-1";
        public static string _CusAnnexRightFlag = "-1";
        public static string _SCFolderDeleteFlag = "-1";
        public static string _LSRecordLookRightFlag = "-1";
        public static string _CustomerBDRightFlag = "-1";
        public static string _ListAssignFlag = "-1";
        public static string _LSRMaintenanceFlag = "-1";
        public static string _NewWebCVFolderShow = "-1";
        public static string _ProjectOpenNetFlag = "-1";
        public static string _MyProjectAreaFlag = "-1";
        public static string _HomeProjectFlag = "-1";
        public static string _SCFolderOrderFlag = "-1";
        public static string _CVOrderNotAllowLTFlag = "-1";
        public static string _AITypeFlag = "-1";

        /// <summary>
        /// Unlike the public flags around them, these three are private and can be reached only
        /// through GlobalView's own members.
        /// </summary>
        private static string _GetAIRightFlag = "-1";
        private static string _GetTGRightFlag = "-1";
        private static string _GetAppRightFlag = "-1";
        public static string _UserInfoRightFlag = "-1";
        public static string _WXTSFlag = "-1";
        public static string _OfferReportFlag = "-1";
        public static string _LoginSMSCodeFlag = "-1";
        public static string _CompanyFullTextFlag = "-1";
        public static string _APPLoginSMSFlag = "-1";
        public static string _LSRModifyRightFlag = "-1";
        public static string _HRAndSelfLoginFlag = "-1";
        public static string _ProjectOpenFlag = "-1";
        public static string _KPIToPMFlag = "-1";
        public static string _PlugInIFNullFlag = "-1";
        public static string _WebsiteShowCOMNameFlag = "-1";
        public static string _CancelLYRevenueFlag = "-1";
        public static string _ModifyCVHtmlFlag = "-1";

        /// <summary>
        /// This field starts at "0" instead of the "-1" used by the flags around it, and it is
        /// private to GlobalView.
        /// </summary>
        private static string _GetGlobalSystemLock = "0";

        /// <summary>
        /// This flag is private, while the flags that follow it are public again.
        /// </summary>
        private static string _GetPartTimeRightFlag = "-1";
        public static string _CVShareFlag = "-1";
        public static string _AddRemarkFlag = "-1";
        public static string _FrameworkRightFlag = "-1";
        public static string _NewCCIsNotNullFlag = "-1";

        public static string _CandidateChangeTS = "-1";
        public static string _KPIShowDeptFlag = "-1";
        public static string _PNameShowNewFlag = "-1";
        public static string _OpenCVShowRemarkAllFlag = "-1";
        public static string _NewProNotNullFlag = "-1";
        public static string _AIAssistantFlag = "-1";
        public static string _ChatGPTFlag = "-1";
        public static string _AllNetFlag = "-1";
        public static string _NewProMoneyNotNullFlag = "-1";
        public static string _ProjectWXFlag = "-1";
        public static string _AssignDetailFlag = "-1";
        public static string _AllXiaoxiznFlag = "-1";
        public static string _XiaoxiznFlag = "-1";
        public static string _AIBigRightFlag = "-1";
        public static string _NoteListRightFlag = "-1";
        public static string _AIReportRightFlag = "-1";
        public static string _AIRobotRightFlag = "-1";
        public static string _AISoundRightFlag = "-1";
        public static string _CVAnalysisFlag = "-1";
        public static string _DemoSystemFlag = "-1";
        public static string _AutoSaveSJFlag = "-1";
        public static string _AIMoreFlag = "-1";
        public static string _KPITypeShowFlag = "-1";
        public static string _CompanyAllFindFlag = "-1";
        public static string _InvoiceAdminFlag = "-1";
        public static string _ClientFTAreaFlag = "-1";
        public static string _HighAssignFlag = "-1";
        /// <summary>
        /// _HighAssignFlag1 is its own field with its own "-1" default. Changing _HighAssignFlag
        /// does not change it.
        /// </summary>
        public static string _HighAssignFlag1 = "-1";
        public static string _KeyRFMFlag = "-1";

        public static string _CompanyTipFlag = "-1";

        public static string _AutoEmailFlag = "-1";
        public static string _CVSentF4Flag = "-1";
        public static string _PhoneLengthFlag = "-1";
        public static string _NewProject3Flag = "-1";
        public static string _KeyCFMFlag = "-1";
        public static string _CustomerFolderFlag = "-1";
        public static string _RCOfferOnboardFlag = "-1";
        public static string _InputCVRepeatFlag = "-1";
        public static string _TrainingShhowFlag = "-1";
        public static string _DestopInvoiceFlag = "-1";
        public static string _PPCRMFlag = "-1";
        public static string _HYSYDReamrkFlag = "-1";
        public static string _LanguageIsNotNullFlag = "-1";
        public static string _NewWebListFolderShow = "-1";
        public static string _MCRecordFlag = "-1";
        public static string _CRXSaveUrlFlag = "-1";
        public static string _LinkedinAutoFlag = "-1";

        //20220530 简历是否已关注
        public static string _CVAttentionedFlag = "-1";

        //20220620 客户进度会签
        public static string _ChangePStatusFlag = "-1";
        //20220620 联系电话香讯是否开启
        public static string _CallCheckFlag = "-1";

        //20220620 招聘管理导出增加字段
        public static string _ExportProExcelFlag = "-1";

        //20220627 20220627 增加对应方法权限  7-13月结 日结
        public static string _FunctionBMFlag = "-1";

        //20220627 招聘资源表格样式
        public static string _RYTZF16_2Flag = "-1";

        //20220627 移动端查看在招项目联系电话右键添加电话标签
        public static string _InProjectPhoneFlag = "-1";

        //20220627 展示HR过往业绩
        public static string _TargetResultFlag="-1";

        //20220627 是否隐藏
        public static string _ReCVFlag = "-1";

        //20220627 一键下载附件
        public static string _DownFlag = "-1";

        /// <summary>
        /// Like the views above, these DataView caches start null and are assigned independently of
        /// each other.
        /// </summary>
        public static DataView GlobaldvInA01 = null;
        public static DataView GlobaldvInA01Tags = null;
        public static DataView GlobaldvTag = null;

        /// <summary>
        /// The school and major views also start null, so a lookup made before assignment has no
        /// data to read.
        /// </summary>
        public static DataView GlobaldvSchool = null;
        public static DataView GlobaldvMajor = null;

        
        /// <summary>
        /// This flag starts at "-1", like its neighbours, and is a string, so any numeric meaning
        /// must be parsed out of it.
        /// </summary>
        public static string _DataBaseFlag = "-1";
        
        public static string _InputSameCVFlag = "-1";
        public static string _LSRAddressFlag = "-1";
        public static string _AccountLoginFlag = "-1";
        public static string _NoteOrderFlag = "-1";
        public static string _ProjectRefreshFlag = "-1";
        public static string _LYTableFlag = "-1";
        public static string _YunSoundDownFlag = "-1";
        public static string _CSearchFlag = "-1";
        public static string _CVToProjectFlag = "-1";
        public static string _KeywordHaveNote1Flag = "-1";
        public static string _DeskTopTJFlag = "-1";
        public static string _NotContainsFlag = "-1";
        public static string _FullTextF4A0206Flag = "-1";
        public static string _BlackCVInProFlag = "-1";
        public static string _CancelRejectFlag = "-1";
        public static string _QuitReportFlag = "-1";
        public static string _CCToCVChangeCreUserFlag = "-1";
        public static string _ProjectShareFlag = "-1";
        public static string _MergeCompanyFlag = "-1";
        public static string _CVQRRightFlag = "-1";
        public static string _RYWorkResultLookArea = "-1";
        public static string _CRXResizeImageFlag = "-1";
        public static string _CRXResizeImageFlag1 = "-1";
        public static string _NoteEditTimeFlag = "-1";
        public static string _CloseAutoCheckFlag = "-1";
        /// <summary>
        /// These two flags are private, so they cannot be read or set from outside GlobalView,
        /// unlike the public flags on either side.
        /// </summary>
        private static string _OnboardChangeProFlag = "-1";
        private static string _FolderAndKeyWordFlag = "-1";
        public static string _EducationSearchFlag = "-1";
        public static string _RankingShowFlag = "-1";
        public static string _RankingShow1Flag = "-1";
        public static string _RankingAccountFlag = "-1";
        public static string _AIQdrantRightFlag = "-1";
        public static string _RCListShowRemarkFlag = "-1";
        public static string _PaySPIsNotNullFlag = "-1";
        public static string _LPEmailAntoFlag = "-1";
        public static string _RecommendReportFlag = "-1";
        public static string _UserKPIShowValueFlag = "-1";
        public static string _DeskTopStep1Show = "-1";
        public static string _NewPro58HTSFlag = "-1";
        /// <summary>
        /// This starts as the text "(1=1)", a condition that is true for every row when read as
        /// SQL. A filter built from it therefore restricts nothing until a narrower condition
        /// replaces it.
        /// </summary>
        public static string _ResumeFolderAssign1 = "(1=1)";
        public static string _ProjectTSFlag = "-1";
        public static string _ProLSREmailShowFlag = "-1";
        public static string _AutoSaveCVFlag = "-1";
        public static string _CRXAddF4Flag = "-1";
        public static string _UpBigFileFlag = "-1";
        public static string _BDTJFlag = "-1";
        public static string _NewProCntFlag = "-1";
        public static string _CustomerModifyRightFlag = "-1";
        public static string _BDModifyClientFlag = "-1";
        public static string _EmbeddingFlag = "-1";
        public static string _BDCreatProFlag = "-1";
        public static string _InvoiceListFlag = "-1";
        public static string _InvalidCVFlag = "-1";
        public static string _InportPDFFlag = "-1";
        public static string _RYTZAreaFlag = "-1";
        public static string _BackPayDelFlag = "-1";
        public static string _PTCNameShowFlag = "-1";
        public static string _rylytzLookFlag = "-1";
        public static string _OneCVAddToProFlag = "-1";
        public static string _ReportMoreFlag = "-1";
        public static string _NewProjectSPFlag = "-1";
        public static string _ZPResumeInfo4FRFlag = "-1";
        public static string _TagsSearchFlag = "-1";
        public static string _ListPhoneMailShowFlag = "-1";
        public static string _CusStatusShowFlag = "-1";
        public static string _PGListShowFlag = "-1";
        public static string _ProjectShareTJFlag = "-1";
        public static string _CityFindFlag = "-1";
        public static string _DelProLastCtroleFlag = "-1";
        public static string _ParsingResumeFlag = "-1";
        public static string _FileAutoShowMFlag = "-1";
        public static string _AutoTagsFlag = "-1";
        public static string _ORKShowBDFlag = "-1";
        public static string _CVAnanlyRightFlag = "-1";
        public static string _ListTJTypeFlag = "-1";
        public static string _ActorManageFlag = "-1";
        public static string _NewPayAutoFlag = "-1";
        public static string _KPIValueFlag = "-1";
        public static string _CVSentRemarkFlag = "-1";
        public static string _ProjAutoShareFlag = "-1";
        public static string _LyPayShowFlag = "-1";
        public static string _EstimatePayFlag = "-1";
        public static string _AnnexSizeFlag = "-1";
        public static string _RYTZF91Flag = "-1";
        public static string _PartTimePhoneTJFlag = "-1";
        public static string _UserQuickFilterFlag = "-1";
        public static string _AIOtherFilterFlag = "-1";
        public static string _IndustryFilterFlag = "-1";
        public static string _NewCustomerNotNull1Flag = "-1";
        public static string _RankingDisplayFlag = "-1";
        public static string _LSRLSNoteFlag = "-1";
        public static string _RemarkItemSelfFlag = "-1";
        public static string _AutoSaveNotAnnexFlag = "-1";
        public static string _OSVersionFlag = "-1";
        public static string _CheckOperationFlag = "-1";
        public static string _LiepinPhoneFlag = "-1";
        public static string _ProjectEditTSFlag = "-1";
        public static string _PRStatusSelfFlag = "-1";
        public static string _InputExcelPEFlag = "-1";
        public static string _NewCVAgeBirEduFlag = "-1";





        /// <summary>
        /// These two ints start at 8 and 19, so Begin is below End by default. No code here checks
        /// that ordering after either value is changed.
        /// </summary>
        public static int GlobalLoginTimeBegin = 8;
        public static int GlobalLoginTimeEnd = 19;
        public static string _FileAutoNameFlag = "-1";
        public static string _CheckShowIDFlag = "-1";
        public static string _AddA01Flag = "-1";
        public static string _CVIsExistsFlag1 = "-1";
        public static string _SimAndTraFlag = "-1";
        public static string _TagIsNotNullFlag = "-1";
        public static string _NewProDefaultShareFlag = "-1";
        public static string _A01A01115Flag = "-1";
        public static string _NathanV16Flag = "-1";
        public static string _ResumeFolderInCntFlag = "-1";
        public static string _CVFolderFlag = "-1";
        public static string _AttachmentFindFlag = "-1";
        public static string _MobileCheckFlag = "-1";
        public static string _ResumeA0204Flag = "-1";
        public static string _AssignAutoFlag = "-1";
        public static string _InvoiceAssignFlag = "-1";
        public static string _NewWebAddCCFlag = "-1";
        public static string _NetPhoneTypeFlag = "-1";
        public static string _WXProjectFlag = "-1";
        public static string _ChangeCustomerType1Flag = "-1";
        public static string _ChangeCustomerType2Flag = "-1";
        public static string _CVPhoneLookRightFlag = "-1";
        public static string _CityFlag = "-1";
        public static string _MobileEmailIsNotNullFlag = "-1";
        public static string _RecommendFileNotNullFlag = "-1";
        public static string _CreTJReportRightFlag = "-1";
        public static string _DetailsFlag = "-1";
        public static string _NewProAITSFlag = "-1";
        public static string _CreLoginsimulation1Flag = "-1";
        public static string _OneWKOneEduFlag = "-1";

        /// <summary>
        /// This string flag, the SqlServerVersion text below and the int SqlServerVer further down
        /// are three independent fields. Assigning one does not update the other two.
        /// </summary>
        public static string _SqlServerVerFlag = "-1";

        public static string SqlServerVersion = "";

        public static string _CVPhoneCntFlag = "-1";
        public static string _LYStatusChangeFlag = "-1";
        public static string _ShowNoRightProjectFlag = "-1";
        public static string _Auto2Flag = "-1";
        public static string _ProjectStateMoreFlag = "-1";
        public static string _NewCVFolderNotNullFlag = "-1";
        public static string _ProjectFilterFlag = "-1";
        public static string _ExcelCheckNameFlag = "-1";
        public static string _ListFolderShowMFlag = "-1";
        public static string _KeyStatisticsCustomr = "-1";
        public static string _YearTotalRFlag = "-1";
        public static string _YearMoneyFlag = "-1";
        public static string _ProjectTJRightFlag = "-1";
        public static string _LyPayRightFlag = "-1";
        public static string _F13TJFlag = "-1";
        public static string _CityShowFlag = "-1";
        public static string _KeyRYResultTZF11Flag = "-1";
        public static string _AssignComputeDateFlag = "-1";
        public static string _RsubjectNullFlag = "-1";
        public static string _ExeKeyKPIMoney1Flag = "-1";
        public static string _CloseSoundRecordFlag = "-1";
        public static string _KPIMoneySetFlag = "-1";
        public static string _CustomerProPageRightFlag = "-1";
        public static string _OfferListLookFlag = "-1";
        /// <summary>
        /// Both folder conditions start as the always-true "(1=1)" and are replaced independently
        /// of _CustomerFolderAssign1 and the other "(1=1)" fields.
        /// </summary>
        public static string _CustomerFolderAssign = "(1=1)";
        public static string _CompanyFolderAssign = "(1=1)";
        public static string _LYPayFlag = "-1";
        public static string _PayLabelSelfFlag = "-1";
        public static string _AllNetOpenAPIFlag = "-1";
        public static string _AssignZPResumeEduFlag = "-1";
        public static string _AnalysisFlag = "-1";
        public static string _PhoneOpenCVFlag = "-1";
        public static string _EditClientChaCreFlag = "-1";
        public static string _ChaClientFlag = "-1";
        public static string _EditFrameworkRightFlag = "-1";
        public static string _LiePinPhoneMailFlag = "-1";
        public static string _CVChangeStatusFlag = "-1";
        public static string _ProjectModifyParam = "-1";
        public static string _NewOfferNewsFlag = "-1";
        public static string _V16DoubleCVReplaceFlag = "-1";
        public static string _V16DoubleCVUpdatePRFlag = "-1";
        public static string _IsWXServiceFlag = "-1";
        public static string _NewCVTJFlag = "-1";
        public static string _AddCVNewCustomerFlag = "-1";
        public static string _NewWebCustomerFolderFlag = "-1";
        public static string _CVInProjectRightFlag = "-1";
        public static string _NewWebCompanyFolderFlag = "-1";
        public static string _CustomerCompanyTowTFlag = "-1";
        public static string _ProjectCustomerRightFlag = "-1";
        public static string _CustomerSecrecyFlag = "-1";
        public static string _BirthdayShowStyle = "-1";
        public static string _HTShowFlag = "-1";
        public static string _WatermarkFlag = "-1";
        /// <summary>
        /// WatermarkText is a separate field from _WatermarkFlag. Switching the flag does not
        /// supply any text.
        /// </summary>
        public static string WatermarkText = "";
        public static string _ProjectsecretIFlag = "-1";
        /// <summary>
        /// ProjectsecretI starts at "0" rather than "-1", and it is a string even though it looks
        /// numeric. Arithmetic on it needs a parse first.
        /// </summary>
        public static string ProjectsecretI = "0";
        public static string _RCMapFlag = "-1";
        public static string _KeyConnnectLookFlag = "-1";
        public static string _ProjectSelectLSRFlag = "-1";
        public static string _LSRShareListFlag = "-1";
        public static string _PMShowFlag = "-1";
        public static string _HideDateFlag = "-1";
        /// <summary>
        /// _HideDateCnt is an int that starts at 2 and sits next to the string _HideDateFlag. Like
        /// CVSentDisplayDay and DesktopShowCnt below, it carries a number apart from its flag.
        /// </summary>
        public static int _HideDateCnt = 2;
        public static string _NewCVHideFlag = "-1";
        public static string _CVStatusShowFlag = "-1";
        public static string _CVSentDisplayFlag = "-1";
        /// <summary>
        /// CVSentDisplayDay starts at 0. It is separate from _CVSentDisplayFlag, which starts at
        /// "-1".
        /// </summary>
        public static int CVSentDisplayDay = 0;
        public static string _DesktopShowCntFlag = "-1";
        /// <summary>
        /// DesktopShowCnt starts at 10, whatever value _DesktopShowCntFlag holds.
        /// </summary>
        public static int DesktopShowCnt = 10;
        public static string _LSRMobileFlag = "-1";
        public static string _LSRPartSecretFlag = "-1";
        public static string _PayChangePSFlag = "-1";
        public static string _LSRRightFlag = "-1";
        public static string _CVSentSPFlag = "-1";
        public static string _RYTJF14Flag = "-1";
        public static string _CustomerRight1Flag = "-1";


        public static string strtbPassWord = "<TB_PASSWORD>";

        


        /// <summary>
        /// The two "(1=1)" strings here are always-true conditions. The int fields between them
        /// start at -1, as ints rather than the string "-1", so tests on them are numeric.
        /// </summary>
        public static string _CustomerFolderAssign1 = "(1=1)";
        public static int _GlobalKeyCustomerFolderAssign = -1;
        public static int _GlobalCustomerTypeFlag = -1;
        public static int _GlobalNewWebAddCVAddCusFlag = -1;
        public static int _GlobalKeyConnectAssign = -1;
        public static string _ListFolderAssign1 = "(1=1)";
        
        /// <summary>
        /// The _LockFlag fields, including _LockFlag1 further down, are ints starting at -1. They
        /// are not numbered in sequence: 7, 19, 5, 3 and 1 are each independent fields.
        /// </summary>
        public static int _LockFlag7 = -1;
        public static int _LockFlag19 = -1;
        public static int _LockFlag5 = -1;
        public static int _LockFlag3 = -1;

        public static string _RYResultTZFlag = "-1";

        
        /// <summary>
        /// This int starts at 0 and is not derived from the SqlServerVersion string.
        /// </summary>
        public static int SqlServerVer = 0;

        /// <summary>
        /// _ListFolderAssign and _ZSFolderAssign are separate from _ListFolderAssign1 above. All
        /// three start as the always-true "(1=1)", and each must be narrowed on its own.
        /// </summary>
        public static string _ListFolderAssign = "(1=1)"; //主动合作
        public static string _ZSFolderAssign = "(1=1)"; //主动合作

        /// <summary>
        /// ZPResumeInfoFullText starts at 0, while FullTextAll starts at -1. The two full-text ints
        /// therefore have different defaults.
        /// </summary>
        public static int ZPResumeInfoFullText = 0;
        
        public static int FullTextAll = -1;

        public static string _SearchPhoneFlag = "-1";

        /// <summary>
        /// This flag starts at "-1" and is independent of the int _LockFlag fields, even though the
        /// names overlap.
        /// </summary>
        public static string _LockAddtoProjectFlag = "-1";

        public static string _ProofofflowFlag = "-1";
        
        
        /// <summary>
        /// _LockFlag1 is an int starting at -1, like the other _LockFlag fields declared earlier.
        /// </summary>
        public static int _LockFlag1=-1;

        //2223202022  v15
        public static string _CVAddProjectSendTSFlag="-1";//创建招聘项目时投递简历提示（0:不提示 1：提示显示个人做单）
        public static string _OfferCVLockFlag="-1";//锁定量达到X次后Offer流程简历才会被锁定（ID=22224 显示Offer流程简历锁定权限设置数）
        /// <summary>
        /// The default "-1" is none of the 0, 1 or 2 values listed beside it, so until assigned it
        /// matches none of those settings.
        /// </summary>
        public static string _AllowRCAddToProRightFlag="-1";//现有简历候选人权限开放（关闭=0；开启自己及下属=1；开启全公司=2）
        public static string _ProjectTJAndTTRightFlag="-1";//PPC（招聘项目）团队统计与tt统计权限（0:项目投递、面试、Offer 1：全开 2：全关）
        /// <summary>
        /// The default "-1" is also the value its comment lists as "only display". Leaving this
        /// flag unassigned therefore selects one of the described modes, not an unset state.
        /// </summary>
        public static string _ProjectOperation1Flag="-1";//不操作PPC（招聘项目）客户（简历）/（简历）签到/（简历）签出（有权限）天（0（默认）不显示；-1：只显示，其他天数进行计数并显示警告）
        /// <summary>
        /// As above, the default "-1" is the listed "only display" value. Other values are treated
        /// as a day count.
        /// </summary>
        public static string _AssignOnboardFlag="-1";//不操作PPC（招聘项目）披露在职证明系统提醒（0（默认）不显示；-1：只显示，其他天数进行计数并显示警告）
        /// <summary>
        /// This follows the same scheme as the two flags above. The "-1" default already matches
        /// the listed "only display" setting.
        /// </summary>
        public static string _AssignOfferFlag="-1";//不操作PPC（招聘项目）发Offer系统提醒（0（默认）不显示；-1：只显示，其他天数进行计数并显示警告）

        /// <summary>
        /// The default "-1" lies outside the listed 0, 1 and 2 values.
        /// </summary>
        public static string _InvoiceTipFlag="-1";//开启开票提醒操作权限（0-关闭 1-超级管理员 2-DataRight方式）
        /// <summary>
        /// The default "-1" is the listed value for setting the offer days. The range 6 to 180 and
        /// the value 1 select the other described behaviours.
        /// </summary>
        public static string _OfferInterviewFlag="-1";//PPC（招聘项目）【面试提醒】按钮（0 关闭；-1  设置发offer天数；6-180  设置发offer天数；1  设置是否自动发offer）
        /// <summary>
        /// The listed values are 6 and 7. The default "-1" matches neither.
        /// </summary>
        public static string _InvoiceAnnexFlag="-1";//是否允许下载附表3中涉及候选人个人信息的内容（6 下载全部附件 7 单独下载开票附件）
        public static string _OnboardInvoiceTSFlag="-1";//PPC（招聘项目）入职页是否提醒开票(0  超级管理员 AllRight_PP  所有人)
        public static string _PressMoneyTSFlag="-1";//PPC（招聘项目）回款页是否提醒开票(0  超级管理员 AllRight_PP  所有人)
        public static string _OfferFeeFlag="-1";//PPC_提升回款页条件(2)Offer无费用（实习生等）

        //2223222022
        public static string _ProjectOperation2Flag="-1";//不操作PPC（招聘项目）客户天系统提醒（0（默认）不显示；-1：只显示，其他天数进行计数并显示警告）
        /// <summary>
        /// The default "-1" is none of the listed 0, 1 or 2.
        /// </summary>
        public static string _ProjectRejectedRightFlag="-1";//拒绝反馈原因自定义编辑/新增（0=关闭，1=开启个人，2=开启全员）
        /// <summary>
        /// The listed values run from 0 to 4. The "-1" default matches none of them, so it selects
        /// no listed reminder.
        /// </summary>
        public static string _CVInProjectTSMCFlag="-1";//简历在其他项目进行中是否提醒（0=不提醒，1=提醒项目名称，2=提醒负责人，3=提醒简历状态，4=提醒前三项）
 
        //2223242022  v16
        public static string _AllCandidateShowFlag = "-1";//RC所有人显示及导出全部简历数据（1）
        //2223272022
        public static string _RCClassFlag="-1";//现有简历修改权限（1全公司，2本部门，3自己）
        //2223282022
        public static string _TjTsCVCreUserFlag="-1";//团队统计添加、跟进简历统计归属创建人
        //2223292022
        public static string _NewOfferTSAllFlag="-1";//新建发offer发给TS，新建时是否全部人可见（1全部可见） PPC_FORM

        /// <summary>
        /// 城市中文名转英文名，未知城市原样返回
        /// </summary>
        public static string GetCityEnglish(string strChinese)
        {
            // The switch compares exactly, character by character, against 16 city names. Any
            // other text falls to the default and comes back unchanged. For example, "上海市" does
            // not equal "上海" and is returned as "上海市". A null argument matches no case, reaches
            // the default and returns null.
            switch (strChinese)
            {
                case "上海": return "Shanghai";
                case "苏州": return "Suzhou";
                case "太仓": return "Taicang";
                case "常熟": return "Changshu";
                case "昆山": return "Kunshan";
                case "无锡": return "Wuxi";
                case "常州": return "Changzhou";
                case "南京": return "Nanjing";
                case "北京": return "Beijing";
                case "深圳": return "Shenzhen";
                case "广州": return "Guangzhou";
                case "成都": return "Chengdu";
                case "重庆": return "Chongqing";
                case "天津": return "Tianjin";
                case "杭州": return "Hangzhou";
                case "宁波": return "Ningbo";
                default: return strChinese;
            }
        }

        /// <summary>
        /// 学历中文名转英文名
        /// </summary>
        public static string GetEducationEnglish(string strChinese)
        {
            // The switch has no default branch. An input that matches no case skips it and is
            // handled by the substring checks below. For example, "本科" returns "Bachelor", and
            // both "MBA" and "MBA/EMBA" return "MBA". A null input matches no case and then throws
            // NullReferenceException at the first IndexOf call.
            switch (strChinese)
            {
                case "大专": return "College";
                case "本科": return "Bachelor";
                case "硕士": return "Master";
                case "博士": return "Doctor";
                case "MBA":
                case "MBA/EMBA": return "MBA";
                case "大专+MBA": return "College+MBA";
                case "本科+MBA": return "Bachelor+MBA";
                case "硕士+MBA": return "Master+MBA";
                case "博士+MBA": return "Doctor+MBA";
                case "博士后": return "Postdoctoral";
                // These five labels are returned as given. Handling them in the switch keeps them
                // away from the two-character cut further down. For example, "职高" returns "职高" and
                // never reaches the length test.
                case "高中":
                case "初中":
                case "职高":
                case "大学肄业":
                case "中专": return strChinese;
            }

            // The order of these checks decides mixed text. "Bachelor and Master" returns
            // "Bachelor" because that test runs first. "Master, Doctor" returns "Master". The
            // matches are case-sensitive, so "bachelor" fails every check and, being 8 characters
            // long, is cut to "ba" below. An empty string fails each test and is returned as it
            // is.
            if (strChinese.IndexOf("学土") >= 0 || strChinese.IndexOf("Bachelor") >= 0 || strChinese.IndexOf("Bechelor") >= 0)
                return "Bachelor";
            if (strChinese.IndexOf("Master") >= 0)
                return "Master";
            if (strChinese.IndexOf("Doctor") >= 0)
                return "Doctor";
            // Text longer than four characters that reached this point keeps only its first two
            // characters. For example, "本科在读学历" (6 characters) becomes "本科". Text of exactly four
            // characters, such as "本科学历", is returned whole.
            if (strChinese.Length > 4)
                return strChinese.Substring(0, 2);
            return strChinese;
        }
    }
}
