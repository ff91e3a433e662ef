-- SelsaRio database schema (T-SQL): the tables and columns the code uses, and the rows the program itself needs.
CREATE TABLE [A01] (
  [A0190] nvarchar(100) NULL,
  [A0188] int PRIMARY KEY,
  [Dept_Code] nvarchar(500) NULL,
  [A0191] int NULL,
  [Deleted] int NULL,
  [A0148] nvarchar(500) NULL,
  [A0134] datetime NULL,
  [KPIType] int NULL,
  [phoneport] nvarchar(500) NULL,
  [A0101] nvarchar(500) NULL,
  [PhoneLastTiem] datetime NULL,
  [A0141] datetime NULL,
  [email] nvarchar(500) NULL,
  [LoginErrCnt] int NULL,
  [A01108] nvarchar(500) NULL,
  [PhoneClassNew] int NULL,
  [computerport] nvarchar(500) NULL,
  [LastGetPhoneClassTime] datetime NULL,
  [phoneline] nvarchar(500) NULL,
  [Tags] nvarchar(500) NULL,
  [WXOpenID] nvarchar(500) NULL,
  [MoneyVal] nvarchar(500) NULL,
  [CandidateListViewFlag] int NULL,
  [ShortlistViewFlag] int NULL,
  [channelid] nvarchar(500) NULL,
  [ip] nvarchar(500) NULL,
  [guid] nvarchar(500) NULL,
  [PhoneIP] nvarchar(500) NULL,
  [UserYearTotal] float NULL,
  [IsIOS] nvarchar(500) NULL,
  [A01115] nvarchar(500) NULL,
  [PhoneClass] nvarchar(500) NULL,
  [industrymclist] nvarchar(500) NULL,
  [industryIDlist] nvarchar(500) NULL,
  [FunctionMCList] nvarchar(500) NULL,
  [FunctionIDList] nvarchar(500) NULL,
  [OpenNameShowFlag] int NULL,
  [Password] nvarchar(500) NULL,
  [A0107] nvarchar(500) NULL,
  [A0111] datetime NULL,
  [URL] nvarchar(500) NULL,
  [AnnexCount] int NULL,
  [RemarkCnt] int NULL
);
CREATE TABLE [zpresumeinfo] (
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [active] int NULL DEFAULT 1,
  [A0101] nvarchar(500) NULL,
  [CreUser] int NULL,
  [A0118] nvarchar(500) NULL,
  [A0122] nvarchar(500) NULL,
  [F4] nvarchar(500) NULL,
  [RDate] datetime NULL,
  [A0103] nvarchar(500) NULL,
  [A0102] nvarchar(500) NULL,
  [A0206] nvarchar(500) NULL,
  [A0112] nvarchar(500) NULL,
  [A0117] datetime NULL,
  [A0204] nvarchar(500) NULL,
  [A0203] nvarchar(500) NULL,
  [A0124] nvarchar(500) NULL,
  [F4ID] int NULL,
  [A0110] nvarchar(500) NULL,
  [LastRemark] nvarchar(500) NULL,
  [A9901] nvarchar(500) NULL,
  [CVType] int NULL,
  [subject] ntext NULL,
  [F2] nvarchar(500) NULL,
  [A0116] nvarchar(500) NULL,
  [A01099] int NULL,
  [A0202] nvarchar(500) NULL,
  [A0125] nvarchar(500) NULL,
  [RemarkCount] int NULL,
  [A0201] nvarchar(500) NULL,
  [ProCnt] int NULL,
  [A0204BM] nvarchar(500) NULL,
  [AnnexCount] int NULL,
  [CVSource] nvarchar(500) NULL,
  [FolderID] nvarchar(500) NULL,
  [A0209] nvarchar(500) NULL,
  [School] nvarchar(500) NULL,
  [CVStatus] nvarchar(500) NULL,
  [A0111] nvarchar(500) NULL,
  [A0104] nvarchar(500) NULL,
  [F1] nvarchar(500) NULL,
  [Nationality] nvarchar(500) NULL,
  [WorkCount] int NULL,
  [A0105] nvarchar(500) NULL,
  [ToDoCnt] int NULL,
  [A0205] nvarchar(500) NULL,
  [email1] nvarchar(500) NULL,
  [emailcnt] int NULL,
  [Address] nvarchar(500) NULL,
  [A0109] nvarchar(500) NULL,
  [PX1] nvarchar(500) NULL,
  [A02031] nvarchar(500) NULL,
  [LastCVSentTime] datetime NULL,
  [LastCVSentUser] nvarchar(500) NULL,
  [MPC] int NULL,
  [AttentionedList] nvarchar(500) NULL,
  [MessageID] nvarchar(500) NULL,
  [A0123] nvarchar(500) NULL,
  [CVQQ] nvarchar(500) NULL,
  [advantage] ntext NULL,
  [Major] nvarchar(500) NULL,
  [share] int NULL,
  [YearMonth] nvarchar(500) NULL,
  [recommend] nvarchar(500) NULL,
  [SPFlag] int NULL,
  [WeiXin] nvarchar(500) NULL,
  [Status] int NULL,
  [CustomerLSR] nvarchar(500) NULL,
  [linkedinurl] nvarchar(500) NULL,
  [match_count] int NULL,
  [phoneother] nvarchar(500) NULL,
  [MapCnt] int NULL,
  [flag110] int NULL,
  [RCTitle] nvarchar(500) NULL,
  [FCnt] int NULL,
  [F4Type] nvarchar(500) NULL,
  [A0202BMList] nvarchar(500) NULL,
  [IsValid] int NULL,
  [tjname] nvarchar(500) NULL,
  [tjphone] nvarchar(500) NULL,
  [SCCount] int NULL,
  [url] nvarchar(500) NULL,
  [MoreF1] nvarchar(500) NULL,
  [MoreF2] nvarchar(500) NULL,
  [MoreF3] nvarchar(500) NULL,
  [MoreF4] nvarchar(500) NULL,
  [MoreF5] nvarchar(500) NULL,
  [MoreF6] nvarchar(500) NULL,
  [MoreF7] nvarchar(500) NULL,
  [MoreF8] nvarchar(500) NULL,
  [MoreF9] nvarchar(500) NULL,
  [MoreF10] nvarchar(500) NULL,
  [MoreF11] nvarchar(500) NULL,
  [MoreF12] nvarchar(500) NULL,
  [MoreF13] nvarchar(500) NULL,
  [MoreF14] nvarchar(500) NULL,
  [MoreF15] nvarchar(500) NULL,
  [ResumeFlag] nvarchar(500) NULL,
  [ModifyUser] int NULL,
  [AIScore] nvarchar(500) NULL,
  [maimaiUrl] nvarchar(500) NULL,
  [zhihuUrl] nvarchar(500) NULL,
  [bilibiliUrl] nvarchar(500) NULL,
  [weiboUrl] nvarchar(500) NULL,
  [personalUrl] nvarchar(500) NULL,
  [MoreF16] nvarchar(500) NULL,
  [MatchTime] datetime NULL,
  [A0112bm] nvarchar(500) NULL,
  [password] nvarchar(500) NULL,
  [qdupload] int NULL,
  [guid] nvarchar(500) NULL,
  [similarresumes] nvarchar(500) NULL,
  [bilibiliUser] nvarchar(500) NULL,
  [expectA01099] nvarchar(500) NULL,
  [keyprojectresume] nvarchar(500) NULL,
  [pid] int NULL,
  [F3] nvarchar(500) NULL,
  [IsTop] int NULL,
  [channelid] nvarchar(500) NULL
);
CREATE TABLE [ySysParams] (
  [ParamName] nvarchar(100) NOT NULL PRIMARY KEY,
  [ParamValue] nvarchar(500) NULL,
  [EditFormat] nvarchar(500) NULL,
  [ParamLabel] nvarchar(500) NULL,
  [ParamType] nvarchar(500) NULL
);
CREATE TABLE [KeyProject] (
  [jobDept] nvarchar(500) NULL,
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [PCreater] nvarchar(500) NULL,
  [PCustomer] nvarchar(500) NULL,
  [POrder] int NULL,
  [PStatus] nvarchar(500) NULL,
  [PCreateTime] datetime NULL,
  [PName] nvarchar(500) NULL,
  [lastUpdateDate] datetime NULL,
  [A0204] nvarchar(500) NULL,
  [MainConsultant] nvarchar(500) NULL,
  [CVCnt] int NULL,
  [ReCnt] int NULL,
  [IV3Cnt] int NULL,
  [Share] int NULL,
  [F2] nvarchar(500) NULL,
  [BDUser] nvarchar(500) NULL,
  [LYCnt] int NULL,
  [PCManager] nvarchar(500) NULL,
  [PNumber] nvarchar(500) NULL,
  [PCManagerID] int NULL,
  [PBegin] datetime NULL,
  [PEditTime] datetime NULL,
  [PCustomerName] nvarchar(500) NULL,
  [annualSalaryFrom] nvarchar(500) NULL,
  [annualSalaryEnd] nvarchar(500) NULL,
  [MatchCnt] int NULL,
  [todocnt] int NULL,
  [F1] nvarchar(500) NULL,
  [Status1] int NULL,
  [Tags] nvarchar(500) NULL,
  [basicsalaryFrom] nvarchar(500) NULL,
  [basicsalaryEnd] nvarchar(500) NULL,
  [education] nvarchar(500) NULL,
  [CCCnt] int NULL,
  [IV1Cnt] int NULL,
  [AnnexCount] int NULL,
  [RemarkCnt] int NULL,
  [PMoney] float NULL,
  [OpenNet] nvarchar(500) NULL,
  [AttentionedList] nvarchar(500) NULL,
  [FT1] nvarchar(500) NULL,
  [PResponse] nvarchar(500) NULL,
  [lyworkdate1] datetime NULL,
  [IsToPMStep] int NULL,
  [F3] nvarchar(500) NULL,
  [SalaryCnt] int NULL,
  [PEnd] datetime NULL,
  [FT2] nvarchar(500) NULL,
  [enddate1] datetime NULL,
  [HLYPID] int NULL,
  [FT4] nvarchar(500) NULL,
  [salaryFrom] nvarchar(500) NULL,
  [salaryEnd] nvarchar(500) NULL,
  [bestBG] nvarchar(500) NULL,
  [F4] nvarchar(500) NULL,
  [nationality] nvarchar(500) NULL,
  [PayCnt] int NULL,
  [lylastuser] nvarchar(500) NULL,
  [RecommendSP] nvarchar(500) NULL,
  [Rate] float NULL,
  [RateType] nvarchar(500) NULL,
  [RateMoney] float NULL,
  [priorityagent] nvarchar(500) NULL,
  [FT3] nvarchar(500) NULL,
  [FT5] nvarchar(500) NULL,
  [A0205] nvarchar(500) NULL,
  [huntReason] nvarchar(500) NULL,
  [payType] nvarchar(500) NULL,
  [trialPeriod] nvarchar(500) NULL,
  [howdays] nvarchar(500) NULL,
  [F2BMList] nvarchar(500) NULL,
  [IsTop] int NULL,
  [TCCnt] int NULL,
  [secretI] nvarchar(500) NULL,
  [MoreF1] nvarchar(500) NULL,
  [background] ntext NULL,
  [onlyI] nvarchar(500) NULL,
  [addOrReplaceI] nvarchar(500) NULL,
  [FT6] nvarchar(500) NULL,
  [FT7] nvarchar(500) NULL,
  [COpenTime] datetime NULL,
  [OnboardCnt] int NULL,
  [MapCnt] int NULL,
  [MoreF2] nvarchar(500) NULL,
  [MoreF3] nvarchar(500) NULL,
  [MoreF4] nvarchar(500) NULL,
  [MoreF5] nvarchar(500) NULL,
  [MoreF6] nvarchar(500) NULL,
  [MoreF7] nvarchar(500) NULL,
  [MoreF8] nvarchar(500) NULL,
  [ClientGUID] nvarchar(500) NULL,
  [RA0188] int NULL,
  [EmailCnt] int NULL,
  [porderval] nvarchar(500) NULL,
  [WXPID] int NULL,
  [SPFlag] int NULL,
  [listcnt] int NULL,
  [closereason] nvarchar(500) NULL,
  [address] nvarchar(500) NULL,
  [F1MC] nvarchar(500) NULL,
  [A0204MC] nvarchar(500) NULL,
  [ReTime] datetime NULL,
  [PID] int NULL,
  [PGA0101] nvarchar(500) NULL,
  [hireReason] nvarchar(500) NULL,
  [coreProblem] nvarchar(500) NULL,
  [preferences] nvarchar(500) NULL,
  [requirement] ntext NULL,
  [priorityCondition] nvarchar(500) NULL,
  [developmentphase] nvarchar(500) NULL,
  [PlanCnt] int NULL,
  [F9] nvarchar(500) NULL,
  [MoreF9] nvarchar(500) NULL,
  [MoreF10] nvarchar(500) NULL,
  [MoreF11] nvarchar(500) NULL,
  [MoreF12] nvarchar(500) NULL,
  [MoreF13] nvarchar(500) NULL,
  [MoreF14] nvarchar(500) NULL,
  [MoreF15] nvarchar(500) NULL,
  [CVSentDate] datetime NULL,
  [OfferDate] datetime NULL,
  [FristOnboardDate] datetime NULL,
  [FristPayDate] datetime NULL,
  [IsHaoLieYou] nvarchar(500) NULL,
  [clientPID] int NULL,
  [A0188] int NULL,
  [PMCnt] int NULL,
  [FullText] AS (isnull([PName],'') + ' ' + isnull([PCustomerName],'') + ' ' + isnull([F2],'') + ' ' + isnull([A0204MC],'') + ' ' + isnull([F1MC],'') + ' ' + isnull([PResponse],'') + ' ' + isnull([Tags],''))
);
CREATE TABLE [keyprojectgroup] (
  [A0188] int NULL,
  [PID] int NULL,
  [Type] nvarchar(500) NULL,
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [Flag] int NULL
);
CREATE TABLE [KeyProjectPRNote] (
  [Type] nvarchar(500) NULL,
  [ModifyUser] int NULL,
  [PID] int NULL,
  [RID] int NULL,
  [active] int NULL,
  [Interviewdate] datetime NULL,
  [NoteStatus] nvarchar(500) NULL,
  [ModifyDate] datetime NULL,
  [Interviewround] nvarchar(500) NULL,
  [InterviewStatus] nvarchar(500) NULL,
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [FID] int NULL,
  [NoteType] nvarchar(500) NULL,
  [Flag] int NULL,
  [NoteContent] ntext NULL,
  [Remark] ntext NULL,
  [customInterviewer] nvarchar(500) NULL,
  [NoteDate] datetime NULL,
  [InterviewRemark] nvarchar(500) NULL,
  [interviewer] nvarchar(500) NULL,
  [interviewer1] nvarchar(500) NULL,
  [interviewer2] nvarchar(500) NULL,
  [interviewdelta] nvarchar(500) NULL,
  [a9901] nvarchar(500) NULL,
  [oldprstatus] nvarchar(500) NULL,
  [ProjectResumeID] int NULL,
  [F1] nvarchar(500) NULL
);
CREATE TABLE [KeyProject_LY] (
  [LastUser] int NULL,
  [LYStatus] int NULL,
  [ResumeID] int NULL,
  [WorkDate2] datetime NULL,
  [LYDate] datetime NULL,
  [PID] int NULL,
  [WorkDate1] datetime NULL,
  [ProjectMoney] float NULL,
  [id] int IDENTITY(1,1) PRIMARY KEY,
  [YearMoney] float NULL,
  [A0101] nvarchar(500) NULL,
  [YearMonth] nvarchar(500) NULL,
  [PayFlag] int NULL,
  [TSDate2] datetime NULL,
  [Remark] ntext NULL,
  [YearMonthOnboard] nvarchar(500) NULL,
  [tax] float NULL,
  [invoice] float NULL,
  [CVSource] nvarchar(500) NULL,
  [CustomerID] int NULL,
  [LastTime] datetime NULL,
  [F1] nvarchar(500) NULL,
  [TSInterval] nvarchar(500) NULL,
  [ltmoney] float NULL,
  [CVSentA0188] int NULL,
  [POrderVal] nvarchar(500) NULL,
  [IsPayment] nvarchar(500) NULL,
  [DeduMoney] float NULL,
  [onborndnotpassDate] datetime NULL,
  [TSA01882] int NULL,
  [TSA01012] nvarchar(500) NULL,
  [TSRemark2] nvarchar(500) NULL,
  [IsInvoice] float NULL
);
CREATE TABLE [KeyCustomer] (
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [LastLs] datetime NULL,
  [CName] nvarchar(500) NULL,
  [CustomerType] int NULL,
  [FolderID] nvarchar(500) NULL,
  [CCreater] nvarchar(500) NULL,
  [CTime] datetime NULL,
  [lasta0101] nvarchar(500) NULL,
  [name1] nvarchar(500) NULL,
  [ext1] nvarchar(500) NULL,
  [ext4] nvarchar(500) NULL,
  [LastDate] datetime NULL,
  [CScope] nvarchar(500) NULL,
  [CVCnt] int NULL,
  [CustomerCity] nvarchar(500) NULL,
  [BDUser] nvarchar(500) NULL,
  [CScopeBM] nvarchar(500) NULL,
  [CStatus] nvarchar(500) NULL,
  [share] int NULL,
  [ProCnt] int NULL,
  [CustomerCityBM] nvarchar(500) NULL,
  [cusstatus] nvarchar(500) NULL,
  [LSRCnt] int NULL,
  [CAllName] nvarchar(500) NULL,
  [CScale] nvarchar(500) NULL,
  [MaintenancePerson] nvarchar(500) NULL,
  [cvpasscnt] int NULL,
  [AnotherNames] nvarchar(500) NULL,
  [LiveProCnt] int NULL,
  [cusstatusChangeUser] nvarchar(500) NULL,
  [CDress] nvarchar(500) NULL,
  [HTCnt] int NULL,
  [cremark] ntext NULL,
  [CNet] nvarchar(500) NULL,
  [AttentionedList] nvarchar(500) NULL,
  [PayTitle] nvarchar(500) NULL,
  [CPhone] nvarchar(500) NULL,
  [AnnexCount] int NULL,
  [RemarkCount] int NULL,
  [MoreF2] nvarchar(500) NULL,
  [MoreF7] nvarchar(500) NULL,
  [InvoiceCnt] int NULL,
  [todocnt] int NULL,
  [cfax] nvarchar(500) NULL,
  [cremark1] nvarchar(500) NULL,
  [CMail] nvarchar(500) NULL,
  [salaryStructure] nvarchar(500) NULL,
  [product] nvarchar(500) NULL,
  [production] nvarchar(500) NULL,
  [opponent] nvarchar(500) NULL,
  [workday] nvarchar(500) NULL,
  [welfare1] nvarchar(500) NULL,
  [welfare2] nvarchar(500) NULL,
  [MapMaintenanceUser] nvarchar(500) NULL,
  [MoreF13] nvarchar(500) NULL,
  [MapCnt] int NULL,
  [CScope1] nvarchar(500) NULL,
  [CScope2] nvarchar(500) NULL,
  [CScopeBM1] nvarchar(500) NULL,
  [CScopeBM2] nvarchar(500) NULL,
  [MoreF1] nvarchar(500) NULL,
  [MoreF3] nvarchar(500) NULL,
  [MoreF4] nvarchar(500) NULL,
  [MoreF5] nvarchar(500) NULL,
  [MoreF6] nvarchar(500) NULL,
  [MoreF8] nvarchar(500) NULL,
  [MoreF9] nvarchar(500) NULL,
  [MoreF10] nvarchar(500) NULL,
  [MoreF11] nvarchar(500) NULL,
  [MoreF12] nvarchar(500) NULL,
  [MoreF14] nvarchar(500) NULL,
  [MoreF15] nvarchar(500) NULL,
  [Tags] nvarchar(500) NULL,
  [cno] nvarchar(500) NULL,
  [F12] nvarchar(500) NULL,
  [F13] nvarchar(500) NULL,
  [F14] nvarchar(500) NULL,
  [MapFlag] int NULL,
  [OpenNet] nvarchar(500) NULL,
  [F10] nvarchar(500) NULL,
  [F11] nvarchar(500) NULL,
  [channeltype] nvarchar(500) NULL,
  [httype] nvarchar(500) NULL,
  [organization] nvarchar(500) NULL,
  [strategy] nvarchar(500) NULL,
  [domain1] nvarchar(500) NULL,
  [bg] nvarchar(500) NULL,
  [TargetCnt] int NULL,
  [developmentphase] nvarchar(500) NULL,
  [culture] nvarchar(500) NULL,
  [interviewprocess] nvarchar(500) NULL,
  [CType] nvarchar(500) NULL,
  [CF1] nvarchar(500) NULL,
  [establishedtime] datetime NULL,
  [listcnt] int NULL,
  [OutCVCnt] int NULL,
  [MoreF16] nvarchar(500) NULL,
  [MoreF17] nvarchar(500) NULL,
  [MoreF18] nvarchar(500) NULL,
  [MoreF19] nvarchar(500) NULL,
  [MoreF20] nvarchar(500) NULL,
  [MoreF21] nvarchar(500) NULL,
  [MoreF22] nvarchar(500) NULL,
  [MoreF23] nvarchar(500) NULL,
  [MoreF24] nvarchar(500) NULL,
  [MoreF25] nvarchar(500) NULL,
  [MoreF26] nvarchar(500) NULL,
  [MoreF27] nvarchar(500) NULL,
  [MoreF28] nvarchar(500) NULL,
  [MoreF29] nvarchar(500) NULL,
  [MoreF30] nvarchar(500) NULL,
  [IsTop] int NULL,
  [F1] nvarchar(500) NULL,
  [MapShareList] nvarchar(500) NULL,
  [MapShare] nvarchar(500) NULL,
  [FullText] AS (isnull([CName],'') + ' ' + isnull([CAllName],'') + ' ' + isnull([AnotherNames],'') + ' ' + isnull([CustomerCity],'') + ' ' + isnull([CScope],'') + ' ' + isnull([CDress],'') + ' ' + isnull([Tags],'') + ' ' + isnull(CAST([cremark] AS nvarchar(max)),''))
);
CREATE TABLE [KeyRYResultTZ] (
  [CreUser] int NULL,
  [A0188] int NULL,
  [Dept_Code] nvarchar(500) NULL,
  [A0148] nvarchar(500) NULL,
  [KPIType] int NULL,
  [F1] nvarchar(500) NULL,
  [F9_1] nvarchar(500) NULL,
  [F13] nvarchar(500) NULL,
  [F23] nvarchar(500) NULL,
  [F10] nvarchar(500) NULL,
  [F2] nvarchar(500) NULL,
  [F14] nvarchar(500) NULL,
  [F16_2] nvarchar(500) NULL,
  [F5_1] nvarchar(500) NULL,
  [F7_1] nvarchar(500) NULL,
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [F8] nvarchar(500) NULL,
  [F3] nvarchar(500) NULL,
  [F22] nvarchar(500) NULL,
  [F4] nvarchar(500) NULL,
  [F5] nvarchar(500) NULL,
  [F162] nvarchar(500) NULL,
  [F76] nvarchar(500) NULL,
  [F0] nvarchar(500) NULL,
  [F14_2] nvarchar(500) NULL,
  [F16] nvarchar(500) NULL,
  [F16_1] nvarchar(500) NULL,
  [F161] nvarchar(500) NULL,
  [F20] nvarchar(500) NULL,
  [F21] nvarchar(500) NULL,
  [F16_6] nvarchar(500) NULL,
  [F16_7] nvarchar(500) NULL,
  [F26] nvarchar(500) NULL,
  [F5_0] nvarchar(500) NULL,
  [F6_3] nvarchar(500) NULL,
  [F11] nvarchar(500) NULL,
  [F9_2] nvarchar(500) NULL,
  [F9] nvarchar(500) NULL,
  [F17] nvarchar(500) NULL,
  [F161_1] nvarchar(500) NULL,
  [F16_5] nvarchar(500) NULL,
  [F6] nvarchar(500) NULL,
  [F6_0] nvarchar(500) NULL,
  [F6_1] nvarchar(500) NULL,
  [F7] nvarchar(500) NULL,
  [KPIValue] float NULL,
  [F2_1] nvarchar(500) NULL,
  [F12] nvarchar(500) NULL,
  [F3_1] nvarchar(500) NULL,
  [F14_1] nvarchar(500) NULL,
  [F28] nvarchar(500) NULL,
  [F17_1] nvarchar(500) NULL,
  [FOKR1] nvarchar(500) NULL,
  [FOKR2] nvarchar(500) NULL,
  [FOKR4] nvarchar(500) NULL,
  [FOKR11] nvarchar(500) NULL,
  [KPIValueText] nvarchar(500) NULL,
  [F55] nvarchar(500) NULL,
  [F56] nvarchar(500) NULL,
  [F17_2] nvarchar(500) NULL,
  [F995] nvarchar(500) NULL
);
CREATE TABLE [KeyProjectResume] (
  [PID] int NULL,
  [RID] int NULL,
  [Status] int NULL,
  [LastA0188] int NULL,
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [lastUpdateDate] datetime NULL,
  [LastDate] datetime NULL,
  [background] ntext NULL,
  [MatchFlag] int NULL,
  [LYUser] nvarchar(500) NULL,
  [RejectStatus] nvarchar(500) NULL,
  [ProjectStatus] int NULL,
  [CVSentUser] nvarchar(500) NULL,
  [InterviewUser] nvarchar(500) NULL,
  [workdate1] datetime NULL,
  [workdate2] datetime NULL,
  [InterviewCnt] int NULL,
  [HighLightString] nvarchar(500) NULL
);
CREATE TABLE [zpresumeinfo_3] (
  [ResumeID] int NULL,
  [Content] nvarchar(500) NULL,
  [TempFlag] int NULL
);
CREATE TABLE [KeyKPIMoney] (
  [YearID] int NULL,
  [A0188] int NULL,
  [Month1R] int NULL,
  [Month2R] int NULL,
  [Month3R] int NULL,
  [Month4R] int NULL,
  [Month5R] int NULL,
  [Month6R] int NULL,
  [Month7R] int NULL,
  [Month8R] int NULL,
  [Month9R] int NULL,
  [Month10R] int NULL,
  [Month11R] int NULL,
  [Month12R] int NULL,
  [Month1] float NULL,
  [Month2] float NULL,
  [Month3] float NULL,
  [Month4] float NULL,
  [Month5] float NULL,
  [Month6] float NULL,
  [Month7] float NULL,
  [Month8] float NULL,
  [Month9] float NULL,
  [Month10] float NULL,
  [Month11] float NULL,
  [Month12] float NULL,
  [Season1] float NULL,
  [Season2] float NULL,
  [Season3] float NULL,
  [Season4] float NULL,
  [YearTotal] float NULL,
  [Month1V] float NULL,
  [Month2V] float NULL,
  [Month3V] float NULL,
  [Month4V] float NULL,
  [Month5V] float NULL,
  [Month6V] float NULL,
  [Month7V] float NULL,
  [Month8V] float NULL,
  [Month9V] float NULL,
  [Month10V] float NULL,
  [Month11V] float NULL,
  [Month12V] float NULL,
  [Dept_Code] nvarchar(500) NULL
);
CREATE TABLE [ZPResumeInfo_R_N] (
  [LastUser] int NULL,
  [LastDate] datetime NULL,
  [ResumeID] int NULL,
  [Type] int NULL,
  [NewContent] ntext NULL,
  [F1] nvarchar(500) NULL,
  [CVStatus] nvarchar(500) NULL,
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [PID] int NULL,
  [OldContent] ntext NULL,
  [F2] nvarchar(500) NULL,
  [F3] nvarchar(500) NULL,
  [F4] nvarchar(500) NULL,
  [F5] nvarchar(500) NULL,
  [F6] nvarchar(500) NULL,
  [F7] nvarchar(500) NULL,
  [F8] nvarchar(500) NULL,
  [PName] nvarchar(500) NULL,
  [BDFlag] int NULL,
  [RMFlag] int NULL,
  [fid] int NULL
);
CREATE TABLE [zpresumeinfo_annex_other] (
  [zpresumeinfo_id1] int NULL,
  [zpresumeinfo_id] int NULL,
  [id] int IDENTITY(1,1) PRIMARY KEY,
  [CreUser] int NULL,
  [CreDate] datetime NULL,
  [FileType] nvarchar(500) NULL,
  [ResumeContentFlag] int NULL,
  [Annex] image NULL,
  [FileName] nvarchar(500) NULL,
  [type] int NULL,
  [Share] int NULL,
  [Annex1] image NULL,
  [EncodingType] nvarchar(500) NULL,
  [FileSize] nvarchar(500) NULL,
  [AnnexType] nvarchar(500) NULL,
  [oldid1] nvarchar(500) NULL,
  [filePath] nvarchar(500) NULL,
  [fileway] int NULL
);
CREATE TABLE [KeyCusHT_Pay] (
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [PayStatus] nvarchar(500) NULL,
  [PID] int NULL,
  [AssignID] int NULL,
  [CustomerID] int NULL,
  [ResumeID] int NULL,
  [PayMoney] float NULL,
  [MoneyTime] datetime NULL,
  [UpA0188] int NULL,
  [PayTitle] nvarchar(500) NULL,
  [PayNo] nvarchar(500) NULL,
  [MoneyRev] nvarchar(500) NULL,
  [HTID] int NULL,
  [EstimateDate] datetime NULL,
  [finance] nvarchar(500) NULL,
  [PayLSR] nvarchar(500) NULL,
  [PRNoteID] int NULL,
  [UpTime] datetime NULL,
  [LastDate] datetime NULL,
  [LastRemark] ntext NULL,
  [ReturnMoney] float NULL,
  [collectionDate] datetime NULL,
  [oldid] int NULL,
  [SPFlag] int NULL,
  [SPRemark] nvarchar(500) NULL,
  [SPA0188] int NULL,
  [SPDate] datetime NULL,
  [MoneyA0188] int NULL,
  [IssueDate] datetime NULL,
  [IssueA0188] int NULL,
  [IssueRemark] nvarchar(500) NULL,
  [ReturnMDate] datetime NULL,
  [ReturnMA0188] int NULL,
  [ReturnMRemark] nvarchar(500) NULL,
  [RevenueAllocation] nvarchar(500) NULL,
  [PayRemark] nvarchar(500) NULL,
  [type] nvarchar(500) NULL,
  [LastA0188] int NULL,
  [AssignIDList] nvarchar(500) NULL,
  [RevenueAllocation1] nvarchar(500) NULL,
  [AllotDate] datetime NULL,
  [AllotA0188] int NULL,
  [ReturnIDate] datetime NULL,
  [ReturnIA0188] int NULL,
  [ReturnIRemark] nvarchar(500) NULL,
  [A0101] nvarchar(500) NULL,
  [MoneyRemark] nvarchar(500) NULL,
  [PlanMoney] float NULL
);
CREATE TABLE [zpresumework] (
  [ResumeID] int NULL,
  [Company] nvarchar(500) NULL,
  [YearB] nvarchar(50) NULL,
  [IsCur] int NULL,
  [YearE] nvarchar(500) NULL,
  [F1] nvarchar(500) NULL,
  [CompanyID] int NULL DEFAULT 0,
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [F5] nvarchar(500) NULL,
  [F4] nvarchar(500) NULL,
  [dept] nvarchar(500) NULL,
  [F4BM] nvarchar(500) NULL,
  [Industry] nvarchar(500) NULL,
  [IndustryBM] nvarchar(500) NULL,
  [A0204] nvarchar(500) NULL,
  [A0204BM] nvarchar(500) NULL,
  [F6] nvarchar(500) NULL,
  [F2] nvarchar(500) NULL,
  [F3] nvarchar(500) NULL,
  [F22] nvarchar(500) NULL,
  [F7] nvarchar(500) NULL,
  [F8] nvarchar(500) NULL,
  [F9] nvarchar(500) NULL,
  [F10] nvarchar(500) NULL,
  [F11] nvarchar(500) NULL,
  [F12] nvarchar(500) NULL,
  [F13] nvarchar(500) NULL,
  [F14] nvarchar(500) NULL,
  [F15] nvarchar(500) NULL,
  [CRemark] ntext NULL,
  [CompanyType] nvarchar(500) NULL
);
CREATE TABLE [KeyPR_Recommend] (
  [PID] int NULL,
  [RA0188] int NULL,
  [RID] int NULL,
  [RDate] datetime NULL,
  [YearMonth] nvarchar(500) NULL,
  [Status] int NULL,
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [RTC] nvarchar(500) NULL,
  [A0101] nvarchar(500) NULL,
  [OldStatus] nvarchar(500) NULL,
  [RTCDate] datetime NULL,
  [FeedBackDate] datetime NULL,
  [Type] int NULL,
  [F1] nvarchar(500) NULL,
  [SType] nvarchar(500) NULL,
  [Remark] ntext NULL,
  [RNo] nvarchar(500) NULL,
  [ClientRemark] nvarchar(500) NULL,
  [CF1] nvarchar(500) NULL,
  [CVCreUser] nvarchar(500) NULL,
  [FeedBackStatus] nvarchar(500) NULL,
  [FeedBackContent] nvarchar(500) NULL
);
CREATE TABLE [KeyLYMoneyCash1] (
  [A0188] int NULL,
  [PayStep3Date] datetime NULL,
  [PayStep] int NULL,
  [active] int NULL,
  [Revenue] float NULL,
  [PayStep2Date] datetime NULL,
  [PayID] int NULL,
  [AllotDate] datetime NULL,
  [CustomerID] int NULL,
  [PID] int NULL,
  [RID] int NULL,
  [AssignValue] float NULL,
  [LYID] int NULL,
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [Cash] float NULL,
  [AssignName] nvarchar(500) NULL,
  [iInvoiceID] int NULL,
  [WorkDate] datetime NULL,
  [OfferDate] datetime NULL,
  [onboardDate] datetime NULL,
  [F1] nvarchar(500) NULL,
  [IssueDate] datetime NULL
);
CREATE TABLE [KeyNewDeptResultTZ] (
  [CreUser] int NULL,
  [Dept_Code] nvarchar(500) NULL,
  [F1] nvarchar(500) NULL,
  [F5_1] nvarchar(500) NULL,
  [F162] nvarchar(500) NULL,
  [F9_1] nvarchar(500) NULL,
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [F76] nvarchar(500) NULL,
  [F2] nvarchar(500) NULL,
  [F8] nvarchar(500) NULL,
  [F17] nvarchar(500) NULL,
  [F3] nvarchar(500) NULL,
  [F20] nvarchar(500) NULL,
  [F21] nvarchar(500) NULL,
  [F22] nvarchar(500) NULL,
  [F16_5] nvarchar(500) NULL,
  [F16_6] nvarchar(500) NULL,
  [F4] nvarchar(500) NULL,
  [F16_1] nvarchar(500) NULL,
  [F161_1] nvarchar(500) NULL,
  [F5] nvarchar(500) NULL,
  [F6] nvarchar(500) NULL,
  [F5_0] nvarchar(500) NULL,
  [F6_1] nvarchar(500) NULL,
  [F6_3] nvarchar(500) NULL,
  [F7] nvarchar(500) NULL,
  [F7_1] nvarchar(500) NULL,
  [F9_2] nvarchar(500) NULL,
  [F9] nvarchar(500) NULL,
  [F14] nvarchar(500) NULL,
  [F14_2] nvarchar(500) NULL,
  [F16] nvarchar(500) NULL,
  [F16_2] nvarchar(500) NULL,
  [F161] nvarchar(500) NULL,
  [F10] nvarchar(500) NULL,
  [F11] nvarchar(500) NULL,
  [F13] nvarchar(500) NULL,
  [F17_2] nvarchar(500) NULL,
  [A0188] int NULL,
  [F995] nvarchar(500) NULL,
  [F0] nvarchar(500) NULL,
  [F23] nvarchar(500) NULL,
  [F26] nvarchar(500) NULL,
  [F6_0] nvarchar(500) NULL,
  [F55] nvarchar(500) NULL,
  [F56] nvarchar(500) NULL
);
CREATE TABLE [huaweirecord] (
  [UserID] int NULL,
  [fwdAnswerTime] datetime NULL,
  [isdownload] int NULL,
  [InsertDate] datetime NULL,
  [id] int IDENTITY(1,1) PRIMARY KEY,
  [sessionID] nvarchar(500) NULL,
  [duration] nvarchar(500) NULL,
  [recordfiledownloadurl] nvarchar(500) NULL,
  [calleeNum] nvarchar(500) NULL,
  [createtime] datetime NULL,
  [callEndTime] datetime NULL,
  [callmin] nvarchar(500) NULL,
  [ResumeID] int NULL,
  [direction] nvarchar(500) NULL,
  [callerNum] nvarchar(500) NULL,
  [callOutAnswerTime] datetime NULL,
  [recordFlag] int NULL,
  [ConnectID] int NULL,
  [F1] nvarchar(500) NULL
);
CREATE TABLE [keyconnect] (
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [CreUser] int NULL,
  [FID] int NULL,
  [MaintenanceUser] nvarchar(500) NULL,
  [CName] nvarchar(500) NULL,
  [CMobile] nvarchar(500) NULL,
  [CEmail] nvarchar(500) NULL,
  [CreDate] datetime NULL,
  [CDuty] nvarchar(500) NULL,
  [LastDate] datetime NULL,
  [ShareList] nvarchar(500) NULL,
  [share] int NULL,
  [CSex] nvarchar(500) NULL,
  [CPhone] nvarchar(500) NULL,
  [Cnote] nvarchar(500) NULL,
  [CQQ] nvarchar(500) NULL,
  [CF3] nvarchar(500) NULL,
  [PW] nvarchar(500) NULL,
  [resumeid] int NULL,
  [Account] int NULL,
  [Birthday] nvarchar(500) NULL,
  [Register] nvarchar(500) NULL,
  [weixin] nvarchar(500) NULL,
  [moref1] nvarchar(500) NULL,
  [moref2] nvarchar(500) NULL,
  [lsrstatus] nvarchar(500) NULL,
  [AnnexCnt] int NULL,
  [creator1] nvarchar(500) NULL,
  [moref3] nvarchar(500) NULL,
  [moref4] nvarchar(500) NULL,
  [moref5] nvarchar(500) NULL,
  [moref6] nvarchar(500) NULL,
  [address] nvarchar(500) NULL,
  [F1] nvarchar(500) NULL
);
CREATE TABLE [KeyCVCount8889] (
  [A0188] int NULL,
  [CVCount] int NULL,
  [ContactCount] int NULL,
  [ColdCallCount] int NULL,
  [CV8888] nvarchar(500) NULL,
  [CV8885] nvarchar(500) NULL,
  [F11] nvarchar(500) NULL,
  [F12] nvarchar(500) NULL,
  [CV88881] nvarchar(500) NULL,
  [CV8812] nvarchar(500) NULL,
  [CV8813] nvarchar(500) NULL,
  [F13] nvarchar(500) NULL,
  [F14] nvarchar(500) NULL
);
CREATE TABLE [KeyRYPhoneTZ] (
  [CreUser] int NULL,
  [A0188] int NULL,
  [Dept_Code] nvarchar(500) NULL,
  [phoneport] nvarchar(500) NULL,
  [F11] nvarchar(500) NULL,
  [F12] nvarchar(500) NULL,
  [F14] nvarchar(500) NULL,
  [F13] nvarchar(500) NULL,
  [F16] nvarchar(500) NULL,
  [F17] nvarchar(500) NULL,
  [F18] nvarchar(500) NULL,
  [F19] nvarchar(500) NULL,
  [F20] nvarchar(500) NULL,
  [F22] nvarchar(500) NULL,
  [F24] nvarchar(500) NULL,
  [F25] nvarchar(500) NULL,
  [F28] nvarchar(500) NULL,
  [F15] nvarchar(500) NULL,
  [F21] nvarchar(500) NULL,
  [F23] nvarchar(500) NULL
);
CREATE TABLE [KeyCVRemarkTJ] (
  [CreUser] int NULL,
  [A0188] int NULL,
  [Dept_Code] nvarchar(500) NULL,
  [F] nvarchar(500) NULL,
  [F1] nvarchar(500) NULL,
  [F2] nvarchar(500) NULL,
  [F3] nvarchar(500) NULL,
  [F4] nvarchar(500) NULL,
  [F5] nvarchar(500) NULL,
  [F6] nvarchar(500) NULL,
  [F97] nvarchar(500) NULL,
  [F98] nvarchar(500) NULL,
  [F99] nvarchar(500) NULL
);
CREATE TABLE [KeyProjectCount] (
  [A0188] int NULL,
  [F3] nvarchar(500) NULL,
  [F4] nvarchar(500) NULL,
  [F5] nvarchar(500) NULL,
  [F6] nvarchar(500) NULL,
  [F7] nvarchar(500) NULL,
  [F8] nvarchar(500) NULL,
  [F2] nvarchar(500) NULL,
  [F9] nvarchar(500) NULL,
  [F1] nvarchar(500) NULL,
  [F11] nvarchar(500) NULL,
  [F12] nvarchar(500) NULL,
  [F10] nvarchar(500) NULL
);
CREATE TABLE [KeyCustomerTZ] (
  [CreUser] int NULL,
  [CustomerID] int NULL,
  [F1] nvarchar(500) NULL,
  [F3] nvarchar(500) NULL,
  [F6] nvarchar(500) NULL,
  [F2] nvarchar(500) NULL,
  [F61] nvarchar(500) NULL,
  [F62] nvarchar(500) NULL,
  [F63] nvarchar(500) NULL,
  [F6E] nvarchar(500) NULL,
  [F4] nvarchar(500) NULL,
  [F7] nvarchar(500) NULL,
  [F12] nvarchar(500) NULL,
  [BDUser] nvarchar(500) NULL,
  [F11] nvarchar(500) NULL,
  [F8] nvarchar(500) NULL,
  [F5] nvarchar(500) NULL,
  [F13] nvarchar(500) NULL,
  [F14] nvarchar(500) NULL,
  [F15] nvarchar(500) NULL,
  [F16] nvarchar(500) NULL,
  [F17] nvarchar(500) NULL,
  [F18] nvarchar(500) NULL,
  [F19] nvarchar(500) NULL
);
CREATE TABLE [KeyProjectTZ] (
  [CreUser] int NULL,
  [ProjectID] int NULL,
  [CustomerID] int NULL,
  [PGA0101] nvarchar(500) NULL,
  [PResponse] nvarchar(500) NULL,
  [CTime] datetime NULL,
  [PStatus] nvarchar(500) NULL,
  [F8] nvarchar(500) NULL,
  [F14] nvarchar(500) NULL,
  [PBegin] datetime NULL,
  [annualSalaryFrom] nvarchar(500) NULL,
  [annualSalaryEnd] nvarchar(500) NULL,
  [PMoney] float NULL,
  [CVOfferDay] nvarchar(500) NULL,
  [OnboardPayDay] nvarchar(500) NULL,
  [F9] nvarchar(500) NULL,
  [F4] nvarchar(500) NULL,
  [F5] nvarchar(500) NULL,
  [F1] nvarchar(500) NULL,
  [F6] nvarchar(500) NULL,
  [F141] nvarchar(500) NULL,
  [F51] nvarchar(500) NULL,
  [KPC] nvarchar(500) NULL,
  [F2] nvarchar(500) NULL,
  [F12] nvarchar(500) NULL,
  [F13] nvarchar(500) NULL,
  [F3] nvarchar(500) NULL,
  [F15] nvarchar(500) NULL,
  [FDeduMoney] float NULL,
  [F7] nvarchar(500) NULL
);
CREATE TABLE [zpresumeinfo_4] (
  [ResumeID] int NULL,
  [content] ntext NULL,
  [TempFlag] int NULL
);
CREATE TABLE [KeyDesktopPlan] (
  [A0188] int NULL,
  [PID] int NULL,
  [DateBegin] datetime NULL,
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [DateEnd] datetime NULL,
  [PlanType] nvarchar(500) NULL,
  [PlanValue] float NULL,
  [LockFlag] int NULL,
  [PName] nvarchar(500) NULL,
  [Dept_Code] nvarchar(500) NULL,
  [ResultValue] float NULL,
  [F3] nvarchar(500) NULL,
  [F4] nvarchar(500) NULL,
  [F5] nvarchar(500) NULL,
  [F6] nvarchar(500) NULL,
  [Remark] ntext NULL,
  [F7] nvarchar(500) NULL,
  [F10] nvarchar(500) NULL,
  [CID] int NULL,
  [F1] nvarchar(500) NULL,
  [F2] nvarchar(500) NULL,
  [F8] nvarchar(500) NULL,
  [F9] nvarchar(500) NULL,
  [DateType] nvarchar(500) NULL
);
CREATE TABLE [KeyRYRejectResultTZ] (
  [CreUser] int NULL,
  [A0188] int NULL,
  [Dept_Code] nvarchar(500) NULL,
  [A0148] nvarchar(500) NULL,
  [F1] nvarchar(500) NULL,
  [F2] nvarchar(500) NULL,
  [F3] nvarchar(500) NULL,
  [F4] nvarchar(500) NULL,
  [F5] nvarchar(500) NULL,
  [F6] nvarchar(500) NULL,
  [F7] nvarchar(500) NULL,
  [F8] nvarchar(500) NULL,
  [F9] nvarchar(500) NULL,
  [F10] nvarchar(500) NULL,
  [F11] nvarchar(500) NULL,
  [F12] nvarchar(500) NULL,
  [F13] nvarchar(500) NULL
);
CREATE TABLE [ZPResumeEdu] (
  [ResumeID] int NULL,
  [YearB] nvarchar(50) NULL,
  [F2] nvarchar(500) NULL,
  [YearE] nvarchar(500) NULL,
  [School] nvarchar(500) NULL,
  [F1] nvarchar(500) NULL,
  [Detail] nvarchar(500) NULL,
  [F10] nvarchar(500) NULL,
  [F11] nvarchar(500) NULL,
  [GeneralFlag] nvarchar(500) NULL,
  [F2BM] nvarchar(500) NULL,
  [IsCur] int NULL,
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [FQS] nvarchar(500) NULL
);
CREATE TABLE [KeyDeptLYTZ] (
  [CreUser] int NULL,
  [Dept_Code] nvarchar(500) NULL,
  [F4] nvarchar(500) NULL,
  [F5] nvarchar(500) NULL,
  [F3] nvarchar(500) NULL,
  [F7] nvarchar(500) NULL,
  [F2] nvarchar(500) NULL,
  [F1] nvarchar(500) NULL,
  [F6] nvarchar(500) NULL,
  [F8] nvarchar(500) NULL,
  [F10] nvarchar(500) NULL,
  [F11] nvarchar(500) NULL,
  [F12] nvarchar(500) NULL,
  [F13] nvarchar(500) NULL
);
CREATE TABLE [KeyRYResultPipelineTZ] (
  [CreUser] int NULL,
  [A0188] int NULL,
  [Dept_Code] nvarchar(500) NULL,
  [KPIType] int NULL,
  [A0148] nvarchar(500) NULL,
  [F1] nvarchar(500) NULL,
  [F2] nvarchar(500) NULL,
  [F3] nvarchar(500) NULL,
  [F4] nvarchar(500) NULL,
  [F5] nvarchar(500) NULL,
  [F6] nvarchar(500) NULL,
  [F7] nvarchar(500) NULL,
  [F8] nvarchar(500) NULL,
  [F9] nvarchar(500) NULL,
  [F10] nvarchar(500) NULL,
  [F11] nvarchar(500) NULL,
  [F12] nvarchar(500) NULL
);
CREATE TABLE [ZPResumeInfo_Annex] (
  [ZPResumeInfo_ID] int NULL,
  [Annex] image NULL,
  [EncodingType] nvarchar(500) NULL,
  [AnnexType] nvarchar(500) NULL
);
CREATE TABLE [ZPResumeInfo_5] (
  [ResumeID] int NULL,
  [content] nvarchar(500) NULL,
  [AnnexOtherID] int NULL,
  [ResumeAnnexOtherID] int NULL
);
CREATE TABLE [QuickFilterMaster] (
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [QType] int NULL,
  [CVCount] int NULL,
  [QCreUser] nvarchar(500) NULL,
  [QName] nvarchar(500) NULL,
  [ParentBM] nvarchar(500) NULL,
  [F1] nvarchar(500) NULL,
  [F1C] nvarchar(500) NULL,
  [F2] nvarchar(500) NULL,
  [F2C] nvarchar(500) NULL,
  [F3] nvarchar(500) NULL,
  [F3C] nvarchar(500) NULL,
  [F4] nvarchar(500) NULL,
  [F4C] nvarchar(500) NULL,
  [F5] nvarchar(500) NULL,
  [F5C] nvarchar(500) NULL,
  [F6] nvarchar(500) NULL,
  [F6C] nvarchar(500) NULL,
  [F7] nvarchar(500) NULL,
  [F7C] nvarchar(500) NULL,
  [F8] nvarchar(500) NULL,
  [F8C] nvarchar(500) NULL,
  [F19] nvarchar(500) NULL,
  [F19C] nvarchar(500) NULL,
  [F9] nvarchar(500) NULL,
  [F9C] nvarchar(500) NULL,
  [F10] nvarchar(500) NULL,
  [F10C] nvarchar(500) NULL,
  [F11] nvarchar(500) NULL,
  [F11C] nvarchar(500) NULL,
  [F12] nvarchar(500) NULL,
  [F12C] nvarchar(500) NULL,
  [F13] nvarchar(500) NULL,
  [F13C] nvarchar(500) NULL,
  [F14] nvarchar(500) NULL,
  [F14C] nvarchar(500) NULL,
  [F15] nvarchar(500) NULL,
  [F15C] nvarchar(500) NULL,
  [F16] nvarchar(500) NULL,
  [F16C] nvarchar(500) NULL,
  [F17] nvarchar(500) NULL,
  [F17C] nvarchar(500) NULL,
  [F18] nvarchar(500) NULL,
  [F18C] nvarchar(500) NULL,
  [F20] nvarchar(500) NULL,
  [F20C] nvarchar(500) NULL,
  [QVisible] nvarchar(500) NULL,
  [QCreDate] datetime NULL,
  [colorder] int NULL
);
CREATE TABLE [OACalendar_TS] (
  [A0188] int NULL,
  [ReadFlag] int NULL,
  [TSType] int NULL,
  [TaskID] int NULL,
  [FID] int NULL,
  [TSTime] datetime NULL,
  [TSFlag] int NULL,
  [Title] nvarchar(500) NULL,
  [CreUser] int NULL,
  [category] nvarchar(500) NULL,
  [ID] int IDENTITY(1,1) PRIMARY KEY
);
CREATE TABLE [KeyLY_Pay1] (
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [PayStep] int NULL,
  [AssignMoney] float NULL,
  [PID] int NULL,
  [active] int NULL,
  [PayStep3Date] datetime NULL,
  [RID] int NULL,
  [PayStep1Date] datetime NULL,
  [PayStep2Date] datetime NULL,
  [oldid] int NULL,
  [LYID] int NULL,
  [FF1] nvarchar(500) NULL,
  [FF11] nvarchar(500) NULL,
  [FF2] nvarchar(500) NULL,
  [FF21] nvarchar(500) NULL,
  [FF3] nvarchar(500) NULL,
  [FF31] nvarchar(500) NULL,
  [FF4] nvarchar(500) NULL,
  [FF41] nvarchar(500) NULL,
  [FF5] nvarchar(500) NULL,
  [FF51] nvarchar(500) NULL,
  [FF6] nvarchar(500) NULL,
  [FF61] nvarchar(500) NULL,
  [CreDate] datetime NULL,
  [Note] nvarchar(500) NULL,
  [expectTime] datetime NULL
);
CREATE TABLE [KeyPipelineCount] (
  [A0188] int NULL,
  [F1] nvarchar(500) NULL,
  [F2] nvarchar(500) NULL,
  [F3] nvarchar(500) NULL,
  [F4] nvarchar(500) NULL,
  [F5] nvarchar(500) NULL,
  [F6] nvarchar(500) NULL,
  [F7] nvarchar(500) NULL,
  [F71] nvarchar(500) NULL,
  [F72] nvarchar(500) NULL,
  [F47] nvarchar(500) NULL,
  [F9] nvarchar(500) NULL,
  [F10] nvarchar(500) NULL,
  [F8] nvarchar(500) NULL
);
CREATE TABLE [KPIFieldSet] (
  [tablename] nvarchar(500) NULL,
  [CreUser] int NULL,
  [Fields] nvarchar(500) NULL
);
CREATE TABLE [KeyLastSql] (
  [ModuleID] int NULL,
  [A0188] int NULL,
  [sql] nvarchar(500) NULL
);
CREATE TABLE [KeyMatching] (
  [PID] int NULL,
  [IsIn] int NULL,
  [RID] int NULL,
  [Val] nvarchar(500) NULL,
  [MatchDate] datetime NULL,
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [CreUser] int NULL,
  [score] nvarchar(500) NULL,
  [Note] nvarchar(500) NULL,
  [ItemID] int NULL
);
CREATE TABLE [OACalendar_Task] (
  [TSType] int NULL,
  [category] nvarchar(500) NULL,
  [TaskDate] datetime NULL,
  [FID] int NULL,
  [Remark] nvarchar(500) NULL,
  [IsAllDay] int NULL,
  [delta] int NULL,
  [ToUsers] nvarchar(500) NULL,
  [CreUser] int NULL,
  [CreTime] datetime NULL,
  [id] int IDENTITY(1,1) PRIMARY KEY,
  [Title] nvarchar(500) NULL
);
CREATE TABLE [KeyLYMoneyCash] (
  [A0188] int NULL,
  [Revenue] float NULL,
  [OfferDate] datetime NULL,
  [WorkDate] datetime NULL,
  [PID] int NULL,
  [RID] int NULL,
  [CustomerID] int NULL,
  [PayID] int NULL,
  [LYID] int NULL,
  [Status] nvarchar(500) NULL,
  [Cash] float NULL,
  [IssueDate] datetime NULL,
  [AllotDate] datetime NULL,
  [Revenue2] nvarchar(500) NULL,
  [ID] int IDENTITY(1,1) PRIMARY KEY
);
CREATE TABLE [KeyInvoiceCount] (
  [A0188] int NULL,
  [F1] nvarchar(500) NULL,
  [F2] nvarchar(500) NULL,
  [F3] nvarchar(500) NULL,
  [F4] nvarchar(500) NULL,
  [F5] nvarchar(500) NULL,
  [F6] nvarchar(500) NULL,
  [F7] nvarchar(500) NULL,
  [F8] nvarchar(500) NULL,
  [F9] nvarchar(500) NULL,
  [F10] nvarchar(500) NULL,
  [F11] nvarchar(500) NULL
);
CREATE TABLE [KeyBDResultTZ] (
  [A0188] int NULL,
  [CreUser] int NULL,
  [F6] nvarchar(500) NULL,
  [F7] nvarchar(500) NULL,
  [F8] nvarchar(500) NULL,
  [F9] nvarchar(500) NULL,
  [F13] nvarchar(500) NULL,
  [F1] nvarchar(500) NULL,
  [F2] nvarchar(500) NULL,
  [F3] nvarchar(500) NULL,
  [F4] nvarchar(500) NULL,
  [F5] nvarchar(500) NULL
);
CREATE TABLE [keycustomercount] (
  [A0188] int NULL,
  [F3] nvarchar(500) NULL,
  [F2] nvarchar(500) NULL,
  [F4] nvarchar(500) NULL,
  [F1] nvarchar(500) NULL,
  [F5] nvarchar(500) NULL,
  [F6] nvarchar(500) NULL
);
CREATE TABLE [KeyInterviewNew] (
  [PID] int NULL,
  [YearMonth3] nvarchar(500) NULL,
  [RID] int NULL,
  [creuser3] nvarchar(500) NULL,
  [IVDate3] datetime NULL,
  [creuser4] nvarchar(500) NULL,
  [creuser5] nvarchar(500) NULL,
  [IVDate1] datetime NULL,
  [creuser7] nvarchar(500) NULL,
  [creuser8] nvarchar(500) NULL,
  [Type] int NULL,
  [IVA01881] nvarchar(500) NULL,
  [A0101] nvarchar(500) NULL,
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [CreTime3] datetime NULL,
  [Check3] nvarchar(500) NULL,
  [IVDate2] datetime NULL,
  [IVDate4] datetime NULL,
  [IVDate5] datetime NULL,
  [IVDate7] datetime NULL,
  [IVDate8] datetime NULL,
  [FF1] nvarchar(500) NULL
);
CREATE TABLE [KeyCVSourceTZ] (
  [CreUser] int NULL,
  [A0188] int NULL,
  [F1] nvarchar(500) NULL,
  [F2] nvarchar(500) NULL,
  [F3] nvarchar(500) NULL,
  [F4] nvarchar(500) NULL,
  [F5] nvarchar(500) NULL,
  [F6] nvarchar(500) NULL,
  [F7] nvarchar(500) NULL,
  [F8] nvarchar(500) NULL,
  [F9] nvarchar(500) NULL,
  [F10] nvarchar(500) NULL,
  [F11] nvarchar(500) NULL,
  [F12] nvarchar(500) NULL,
  [F13] nvarchar(500) NULL
);
CREATE TABLE [ZPListInfo] (
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [Title] nvarchar(500) NULL,
  [CreDate] datetime NULL,
  [A0188] int NULL,
  [FolderID] nvarchar(500) NULL,
  [Active] int NULL,
  [MapMaintenanceUser] nvarchar(500) NULL,
  [LastDate] datetime NULL,
  [Status] int NULL,
  [FolderName] nvarchar(500) NULL,
  [Content] ntext NULL,
  [nocopyright] int NULL,
  [MapStyle] int NULL,
  [MapShareList] nvarchar(500) NULL,
  [MapShare] nvarchar(500) NULL,
  [filesize] nvarchar(500) NULL,
  [CVCnt] int NULL,
  [filePath] nvarchar(500) NULL,
  [RemarkCount] int NULL,
  [Mapping] int NULL,
  [sccnt] int NULL,
  [liststatus] nvarchar(500) NULL,
  [IndustryIDList] nvarchar(500) NULL,
  [IndustryMCList] nvarchar(500) NULL,
  [FunctionIDList] nvarchar(500) NULL,
  [FunctionMCList] nvarchar(500) NULL,
  [CreUser] int NULL,
  [fileway] int NULL
);
CREATE TABLE [QuickResumeFilterMaster] (
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [CVCount] int NULL,
  [QName] nvarchar(500) NULL,
  [F2] nvarchar(500) NULL,
  [F2C] nvarchar(500) NULL,
  [F5] nvarchar(500) NULL,
  [F5C] nvarchar(500) NULL,
  [F6] nvarchar(500) NULL,
  [F6C] nvarchar(500) NULL,
  [F7] nvarchar(500) NULL,
  [F7C] nvarchar(500) NULL,
  [F8] nvarchar(500) NULL,
  [F8C] nvarchar(500) NULL,
  [F9] nvarchar(500) NULL,
  [F9C] nvarchar(500) NULL,
  [F12] nvarchar(500) NULL,
  [F12C] nvarchar(500) NULL,
  [F13] nvarchar(500) NULL,
  [F13C] nvarchar(500) NULL,
  [F14] nvarchar(500) NULL,
  [F14C] nvarchar(500) NULL,
  [F15] nvarchar(500) NULL,
  [F15C] nvarchar(500) NULL,
  [F16] nvarchar(500) NULL,
  [F16C] nvarchar(500) NULL,
  [F17] nvarchar(500) NULL,
  [F17C] nvarchar(500) NULL,
  [F19] nvarchar(500) NULL,
  [F19C] nvarchar(500) NULL,
  [F20] nvarchar(500) NULL,
  [F20C] nvarchar(500) NULL,
  [QCreUser] nvarchar(500) NULL,
  [ParentBM] nvarchar(500) NULL,
  [F1] nvarchar(500) NULL,
  [F1C] nvarchar(500) NULL,
  [F3] nvarchar(500) NULL,
  [F3C] nvarchar(500) NULL,
  [F4] nvarchar(500) NULL,
  [F4C] nvarchar(500) NULL,
  [F10] nvarchar(500) NULL,
  [F10C] nvarchar(500) NULL,
  [F11] nvarchar(500) NULL,
  [F11C] nvarchar(500) NULL,
  [F18] nvarchar(500) NULL,
  [F18C] nvarchar(500) NULL,
  [F26] nvarchar(500) NULL,
  [F26C] nvarchar(500) NULL,
  [QVisible] nvarchar(500) NULL,
  [QCreDate] datetime NULL,
  [QType] nvarchar(500) NULL,
  [F21] nvarchar(500) NULL,
  [F21C] nvarchar(500) NULL,
  [F22] nvarchar(500) NULL,
  [F22C] nvarchar(500) NULL,
  [F23] nvarchar(500) NULL,
  [F23C] nvarchar(500) NULL,
  [F24] nvarchar(500) NULL,
  [F24C] nvarchar(500) NULL,
  [F25] nvarchar(500) NULL,
  [F25C] nvarchar(500) NULL,
  [F27] nvarchar(500) NULL,
  [F27C] nvarchar(500) NULL,
  [F28] nvarchar(500) NULL,
  [F28C] nvarchar(500) NULL,
  [F29] nvarchar(500) NULL,
  [F29C] nvarchar(500) NULL,
  [F30] nvarchar(500) NULL,
  [F30C] nvarchar(500) NULL,
  [F31] nvarchar(500) NULL,
  [F31C] nvarchar(500) NULL,
  [F32] nvarchar(500) NULL,
  [F32C] nvarchar(500) NULL,
  [F33] nvarchar(500) NULL,
  [F33C] nvarchar(500) NULL,
  [F34] nvarchar(500) NULL,
  [F34C] nvarchar(500) NULL,
  [colorder] int NULL
);
CREATE TABLE [KeyRYLYTZ] (
  [CreUser] int NULL,
  [A0188] int NULL,
  [F4] nvarchar(500) NULL,
  [F7] nvarchar(500) NULL,
  [F3] nvarchar(500) NULL,
  [Dept_Code] nvarchar(500) NULL,
  [F2] nvarchar(500) NULL,
  [F5] nvarchar(500) NULL,
  [F1] nvarchar(500) NULL,
  [F6] nvarchar(500) NULL,
  [F8] nvarchar(500) NULL,
  [F10] nvarchar(500) NULL,
  [F11] nvarchar(500) NULL,
  [F12] nvarchar(500) NULL,
  [F13] nvarchar(500) NULL
);
CREATE TABLE [KeyRYEfficiencyTZ] (
  [CreUser] int NULL,
  [A0188] int NULL,
  [Dept_Code] nvarchar(500) NULL,
  [KPIType] int NULL,
  [A0148] nvarchar(500) NULL,
  [F3] nvarchar(500) NULL,
  [F10] nvarchar(500) NULL,
  [F1] nvarchar(500) NULL,
  [F2] nvarchar(500) NULL,
  [F4] nvarchar(500) NULL,
  [F5] nvarchar(500) NULL,
  [F6] nvarchar(500) NULL,
  [F7] nvarchar(500) NULL,
  [F8] nvarchar(500) NULL,
  [F9] nvarchar(500) NULL
);
CREATE TABLE [ZPResumeInfoAutoSave] (
  [subject] ntext NULL,
  [id] int IDENTITY(1,1) PRIMARY KEY,
  [A0118] nvarchar(500) NULL,
  [a0117] datetime NULL,
  [A0122] nvarchar(500) NULL,
  [CreUser] int NULL,
  [active] int NULL,
  [FolderID] nvarchar(500) NULL,
  [RDate] datetime NULL,
  [A0203] nvarchar(500) NULL,
  [A0204] nvarchar(500) NULL,
  [A0209] nvarchar(500) NULL,
  [advantage] ntext NULL,
  [PX1] nvarchar(500) NULL,
  [CVSource] nvarchar(500) NULL,
  [A0101] nvarchar(500) NULL,
  [A0103] datetime NULL,
  [A0112] nvarchar(500) NULL,
  [A0124] nvarchar(500) NULL,
  [A01099] nvarchar(500) NULL,
  [A0206] nvarchar(500) NULL,
  [F4] nvarchar(500) NULL,
  [WorkCount] int NULL,
  [A9901] nvarchar(500) NULL,
  [F4ID] nvarchar(500) NULL,
  [A0102] nvarchar(500) NULL,
  [CVType] int NULL,
  [MPC] nvarchar(500) NULL,
  [url] nvarchar(500) NULL,
  [A0105] nvarchar(500) NULL,
  [A0111] nvarchar(500) NULL,
  [share] int NULL,
  [a0104] nvarchar(500) NULL,
  [AttentionedList] nvarchar(500) NULL,
  [CVQQ] nvarchar(500) NULL,
  [WeiXin] nvarchar(500) NULL,
  [recommend] nvarchar(500) NULL,
  [A02031] nvarchar(500) NULL,
  [A0116] nvarchar(500) NULL,
  [email1] nvarchar(500) NULL,
  [A0110] nvarchar(500) NULL,
  [A0202] nvarchar(500) NULL,
  [A0202BMList] nvarchar(500) NULL,
  [F2] nvarchar(500) NULL,
  [CVStatus] nvarchar(500) NULL,
  [A0204BM] nvarchar(500) NULL,
  [AnnexCount] int NULL,
  [RemarkCount] int NULL,
  [Nationality] nvarchar(500) NULL,
  [School] nvarchar(500) NULL,
  [Address] nvarchar(500) NULL,
  [ToDoCnt] int NULL,
  [ProCnt] int NULL,
  [emailcnt] int NULL,
  [LastRemark] ntext NULL,
  [Status] nvarchar(500) NULL,
  [SCCount] int NULL
);
CREATE TABLE [keyly_pay] (
  [id] int IDENTITY(1,1) PRIMARY KEY,
  [lyid] int NULL,
  [FF] int NULL,
  [RID] int NULL,
  [PID] int NULL,
  [FF1] int NULL,
  [FF11] int NULL,
  [FF1111] int NULL,
  [FF2] int NULL,
  [FF21] int NULL,
  [FF2111] int NULL,
  [FF3] int NULL,
  [FF31] int NULL,
  [FF3111] int NULL,
  [FF4] int NULL,
  [FF41] int NULL,
  [FF4111] int NULL,
  [FF5] int NULL,
  [FF51] int NULL,
  [FF5111] int NULL,
  [FF6] int NULL,
  [FF61] int NULL,
  [FF6111] int NULL,
  [FF7] int NULL,
  [FF71] int NULL,
  [FF7111] int NULL,
  [PayID] int NULL
);
CREATE TABLE [KeyRYComplianceTZ] (
  [CreUser] int NULL,
  [A0188] int NULL,
  [Dept_Code] nvarchar(500) NULL,
  [KPIType] int NULL,
  [A0148] nvarchar(500) NULL,
  [F1] nvarchar(500) NULL,
  [F2] nvarchar(500) NULL,
  [F3] nvarchar(500) NULL,
  [F4] nvarchar(500) NULL,
  [F5] nvarchar(500) NULL,
  [F6] nvarchar(500) NULL,
  [F7] nvarchar(500) NULL,
  [F8] nvarchar(500) NULL,
  [F9] nvarchar(500) NULL,
  [F10] nvarchar(500) NULL,
  [F11] nvarchar(500) NULL
);
CREATE TABLE [BM_DEPTProjectAll] (
  [bm0000] nvarchar(500) NULL,
  [ProjectID] int NULL,
  [id] int IDENTITY(1,1) PRIMARY KEY,
  [ParentBM] nvarchar(500) NULL,
  [Remark] ntext NULL,
  [Tags] nvarchar(500) NULL,
  [Titles] nvarchar(500) NULL,
  [MC0000] nvarchar(500) NULL,
  [BossID] int NULL,
  [BossName] nvarchar(500) NULL,
  [HighFlag] int NULL,
  [expanded] nvarchar(500) NULL,
  [ResumeCnt] int NULL
);
CREATE TABLE [zpresumeinfo_sc] (
  [Resumeid] int NULL,
  [folderid] nvarchar(500) NULL,
  [SCUser] nvarchar(500) NULL,
  [SCDate] datetime NULL
);
CREATE TABLE [KeyCustomer_LS] (
  [CustomerCID] int NULL,
  [LsA0188] int NULL,
  [LsDate] datetime NULL,
  [remark] ntext NULL,
  [id] int IDENTITY(1,1) PRIMARY KEY,
  [CustomerID] int NULL,
  [Type1] nvarchar(500) NULL,
  [purpose] nvarchar(500) NULL,
  [iSecret] nvarchar(500) NULL,
  [ProjectID] int NULL,
  [NLSDate] datetime NULL
);
CREATE TABLE [BM_DocumentMapAll] (
  [BM0000] nvarchar(500) NULL,
  [ListID] int NULL,
  [ParentBM] nvarchar(500) NULL,
  [id] int IDENTITY(1,1) PRIMARY KEY,
  [MC0000] nvarchar(500) NULL,
  [Remark] ntext NULL,
  [Tags] nvarchar(500) NULL,
  [Titles] nvarchar(500) NULL,
  [BossID] int NULL,
  [BossName] nvarchar(500) NULL,
  [expanded] nvarchar(500) NULL,
  [EndMark] int NULL,
  [CreUser] int NULL,
  [ResumeCnt] int NULL,
  [HighFlag] int NULL,
  [Grade] nvarchar(500) NULL,
  [PYDM] nvarchar(500) NULL,
  [enus] nvarchar(500) NULL,
  [zhtw] nvarchar(500) NULL,
  [ColOrder] int NULL,
  [Style] int NULL
);
CREATE TABLE [ySysActorAssign] (
  [A0188] int NULL,
  [ActorID] int NULL,
  [Origin] nvarchar(500) NULL,
  [ValidLife] nvarchar(500) NULL
);
CREATE TABLE [KeyDeptBDResultTZ] (
  [CreUser] int NULL,
  [Dept_Code] nvarchar(500) NULL,
  [F1] nvarchar(500) NULL,
  [F2] nvarchar(500) NULL,
  [F3] nvarchar(500) NULL,
  [F4] nvarchar(500) NULL,
  [F5] nvarchar(500) NULL,
  [F6] nvarchar(500) NULL,
  [F7] nvarchar(500) NULL,
  [F8] nvarchar(500) NULL,
  [F9] nvarchar(500) NULL,
  [F13] nvarchar(500) NULL
);
CREATE TABLE [ZPResumeInfo_Annex_Other_HtmlRead] (
  [AnnexOtherID] int NULL,
  [FileName] nvarchar(500) NULL,
  [A0188] int NULL
);
CREATE TABLE [temptable] (
  [f1] nvarchar(500) NULL
);
CREATE TABLE [KeyPipelineTeamCount] (
  [A0188] int NULL,
  [F1] nvarchar(500) NULL,
  [F2] nvarchar(500) NULL,
  [F3] nvarchar(500) NULL,
  [F4] nvarchar(500) NULL,
  [F47] nvarchar(500) NULL,
  [F5] nvarchar(500) NULL,
  [F6] nvarchar(500) NULL,
  [F7] nvarchar(500) NULL,
  [F71] nvarchar(500) NULL,
  [F72] nvarchar(500) NULL,
  [F9] nvarchar(500) NULL,
  [F10] nvarchar(500) NULL,
  [F8] nvarchar(500) NULL
);
CREATE TABLE [ProjectTS] (
  [PID] int NULL,
  [RID] int NULL,
  [TSFlag] int NULL,
  [StepFlag] int NULL,
  [TSA0188] int NULL,
  [TSDate] datetime NULL,
  [FID] int NULL,
  [RA0101] nvarchar(500) NULL,
  [CreUser] int NULL,
  [CreTime] datetime NULL,
  [ID] int IDENTITY(1,1) PRIMARY KEY
);
CREATE TABLE [KeyCVUpdateTZ] (
  [CreUser] int NULL,
  [A0188] int NULL,
  [Dept_Code] nvarchar(500) NULL,
  [A0148] nvarchar(500) NULL,
  [F1] nvarchar(500) NULL
);
CREATE TABLE [KeyCVPRCUCnt] (
  [CVDetailCnt] int NULL,
  [A0188] int NULL,
  [YyyyMmDd] nvarchar(500) NULL,
  [PreviewCVCnt] int NULL,
  [DownloadCVCnt] int NULL
);
CREATE TABLE [KeyCustomer_SC] (
  [Customerid] int NULL,
  [folderid] nvarchar(500) NULL,
  [SCUser] nvarchar(500) NULL
);
CREATE TABLE [keycustomer_ht] (
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [CustomerID] int NULL,
  [HTBegin] datetime NULL,
  [invoiceTitle] nvarchar(500) NULL,
  [CreUser] int NULL,
  [HTEnd] datetime NULL,
  [F1] nvarchar(500) NULL,
  [HTPay] nvarchar(500) NULL,
  [HTName] nvarchar(500) NULL,
  [HTRemark] nvarchar(500) NULL,
  [CreTime] datetime NULL,
  [MaintenanceUser] nvarchar(500) NULL,
  [share] int NULL,
  [HTCode] nvarchar(500) NULL,
  [Status] nvarchar(500) NULL,
  [AnnexCnt] int NULL
);
CREATE TABLE [KeyKPIMoney1] (
  [Month1V] float NULL,
  [Month2V] float NULL,
  [Month3V] float NULL,
  [Month4V] float NULL,
  [Month5V] float NULL,
  [Month6V] float NULL,
  [Month7V] float NULL,
  [Month8V] float NULL,
  [Month9V] float NULL,
  [Month10V] float NULL,
  [Month11V] float NULL,
  [Month12V] float NULL,
  [A0188] int NULL,
  [YearID] int NULL,
  [YearTotal] float NULL,
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [YearTotalVFloat] nvarchar(500) NULL,
  [YearTotalR] nvarchar(500) NULL,
  [YearOrder] int NULL,
  [Season1] float NULL,
  [Season2] float NULL,
  [Season3] float NULL,
  [Season4] float NULL,
  [Month1] float NULL,
  [Month2] float NULL,
  [Month3] float NULL,
  [Month4] float NULL,
  [Month5] float NULL,
  [Month6] float NULL,
  [Month7] float NULL,
  [Month8] float NULL,
  [Month9] float NULL,
  [Month10] float NULL,
  [Month11] float NULL,
  [Month12] float NULL,
  [YearTotalV] nvarchar(500) NULL,
  [Season1Order] int NULL,
  [Season2Order] int NULL,
  [Season3Order] int NULL,
  [Season4Order] int NULL,
  [V] nvarchar(500) NULL
);
CREATE TABLE [KeyKQ] (
  [KQDate] datetime NULL,
  [A0188] int NULL,
  [KQWeek] nvarchar(500) NULL,
  [MorningBegin] nvarchar(500) NULL,
  [AfternoonEnd] nvarchar(500) NULL,
  [HaveLeave] nvarchar(500) NULL,
  [MorningEnd] nvarchar(500) NULL,
  [AfternoonBegin] nvarchar(500) NULL,
  [HaveTravel] nvarchar(500) NULL,
  [IP] nvarchar(500) NULL,
  [MorningEndIP] nvarchar(500) NULL,
  [AfternoonBeginIP] nvarchar(500) NULL,
  [AfternoonEndIP] nvarchar(500) NULL,
  [remark] ntext NULL,
  [ID] int IDENTITY(1,1) PRIMARY KEY
);
CREATE TABLE [KeyDeptResume] (
  [DeptID] int NULL,
  [RID] int NULL,
  [CreUser] int NULL,
  [CreDate] datetime NULL
);
CREATE TABLE [Saas_CDR] (
  [UserID] int NULL,
  [BillsecI] nvarchar(500) NULL,
  [start_stamp] datetime NULL,
  [context] nvarchar(500) NULL,
  [CallMin] nvarchar(500) NULL,
  [Caller_ID_Number] nvarchar(500) NULL,
  [end_stamp] datetime NULL
);
CREATE TABLE [ySysColumns] (
  [colname] nvarchar(500) NULL,
  [tablename] nvarchar(500) NULL,
  [ColVisible] int NULL,
  [DisplayLabel] nvarchar(500) NULL,
  [colorder] int NULL,
  [EditFormat] nvarchar(500) NULL,
  [columnid] int NULL,
  [ColNull] nvarchar(500) NULL,
  [OtherLanguage] nvarchar(500) NULL,
  [ColType] nvarchar(500) NULL,
  [ColDefault] nvarchar(500) NULL,
  [ColGroup] nvarchar(500) NULL
);
CREATE TABLE [ZPSS1_0] (
  [A0188] int NULL,
  [ClickTime] datetime NULL,
  [ResumeID] int NULL,
  [HighLightString] nvarchar(500) NULL
);
CREATE TABLE [KeyQueryFilterOrder] (
  [type] nvarchar(500) NULL,
  [A0188] int NULL,
  [idlist] nvarchar(500) NULL,
  [LastDate] datetime NULL
);
CREATE TABLE [ZPResumeClearTxt] (
  [Content] ntext NULL,
  [id] int IDENTITY(1,1) PRIMARY KEY
);
CREATE TABLE [KeyProject_SC] (
  [ProjectID] int NULL,
  [folderid] nvarchar(500) NULL,
  [SCUser] nvarchar(500) NULL
);
CREATE TABLE [keyproject_annex] (
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [FileType] nvarchar(500) NULL,
  [Annex] image NULL,
  [PID] int NULL,
  [FileName] nvarchar(500) NULL,
  [Annex1] image NULL,
  [EncodingType] nvarchar(500) NULL,
  [filePath] nvarchar(500) NULL,
  [fileway] int NULL,
  [CreDate] datetime NULL,
  [Filesize] nvarchar(500) NULL,
  [CreUser] int NULL,
  [Share] int NULL
);
CREATE TABLE [KeySameProject] (
  [MPID] int NULL,
  [SPID] int NULL,
  [IsDel] nvarchar(500) NULL,
  [SelectInsertPID] int NULL,
  [Val] nvarchar(500) NULL,
  [MatchDate] datetime NULL,
  [CreUser] int NULL,
  [id] int IDENTITY(1,1) PRIMARY KEY
);
CREATE TABLE [KeyPR_ToPM] (
  [ToUser] nvarchar(500) NULL,
  [ToTime] datetime NULL,
  [PID] int NULL,
  [RID] int NULL,
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [Remark] ntext NULL,
  [A0101] nvarchar(500) NULL,
  [F1] nvarchar(500) NULL
);
CREATE TABLE [ysysActor] (
  [actorid] int NULL,
  [ActorName] nvarchar(500) NULL,
  [GroupID] int NULL,
  [CreUser] int NULL,
  [AssignCount] int NULL,
  [GroupFlag] int NULL,
  [UpdateFlag] int NULL,
  [ColOrder] int NULL
);
CREATE TABLE [ZPResumeInfoAutoSave_R_N] (
  [lastuser] int NULL,
  [ResumeID] int NULL,
  [lastdate] datetime NULL
);
CREATE TABLE [BM_DEPTCompanyAll] (
  [CompanyID] int NULL,
  [BM0000] nvarchar(500) NULL,
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [ParentBM] nvarchar(500) NULL,
  [Tags] nvarchar(500) NULL,
  [Titles] nvarchar(500) NULL,
  [MC0000] nvarchar(500) NULL,
  [CreUser] int NULL,
  [ResumeCnt] int NULL,
  [BossName] nvarchar(500) NULL,
  [BossID] int NULL,
  [Remark] ntext NULL,
  [ColOrder] int NULL,
  [Grade] nvarchar(500) NULL,
  [PYDM] nvarchar(500) NULL,
  [EndMark] nvarchar(500) NULL,
  [enus] nvarchar(500) NULL,
  [zhtw] nvarchar(500) NULL
);
CREATE TABLE [KeyMailNote] (
  [A0188] int NULL,
  [BoxType] int NULL,
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [ToEmail] nvarchar(500) NULL,
  [CcEMail] nvarchar(500) NULL,
  [BccEmail] nvarchar(500) NULL,
  [ReadFlag] int NULL,
  [ResumeID] int NULL,
  [Subject] ntext NULL,
  [FromEmail] nvarchar(500) NULL,
  [AnnexCnt] int NULL,
  [PID] int NULL,
  [Body] ntext NULL,
  [Type] nvarchar(500) NULL,
  [PRID] int NULL,
  [ConnectID] int NULL,
  [FID] int NULL,
  [Flag] int NULL,
  [Date] datetime NULL,
  [Floating] nvarchar(500) NULL,
  [MessageID] nvarchar(500) NULL
);
CREATE TABLE [KeyCustomerEfficiencyTZ] (
  [CreUser] int NULL,
  [CustomerID] int NULL,
  [F3] nvarchar(500) NULL,
  [F2] nvarchar(500) NULL,
  [F4] nvarchar(500) NULL,
  [F5] nvarchar(500) NULL,
  [F6] nvarchar(500) NULL,
  [F7] nvarchar(500) NULL
);
CREATE TABLE [KeyFunctionEfficiencyTZ] (
  [CreUser] int NULL,
  [FunctionID] nvarchar(500) NULL,
  [F3] nvarchar(500) NULL,
  [F1] nvarchar(500) NULL,
  [F2] nvarchar(500) NULL,
  [F4] nvarchar(500) NULL,
  [F5] nvarchar(500) NULL,
  [F6] nvarchar(500) NULL,
  [F7] nvarchar(500) NULL
);
CREATE TABLE [KeyRYKPITZ] (
  [CreUser] int NULL,
  [A0188] int NULL,
  [A0101] nvarchar(500) NULL,
  [Dept_Code] nvarchar(500) NULL,
  [A0148] nvarchar(500) NULL,
  [F1] nvarchar(500) NULL,
  [f5] nvarchar(500) NULL,
  [f6] nvarchar(500) NULL,
  [f7] nvarchar(500) NULL,
  [f2] nvarchar(500) NULL,
  [f3] nvarchar(500) NULL,
  [f4] nvarchar(500) NULL
);
CREATE TABLE [ZPResumeProject] (
  [ResumeID] int NULL,
  [YearB] nvarchar(50) NULL,
  [YearE] nvarchar(500) NULL,
  [Project] nvarchar(500) NULL,
  [Title] nvarchar(500) NULL,
  [detail] nvarchar(500) NULL,
  [IsCur] int NULL,
  [ID] int IDENTITY(1,1) PRIMARY KEY
);
CREATE TABLE [ZPResumeInfo_3AutoSave] (
  [Content] nvarchar(500) NULL,
  [ResumeID] int NULL,
  [TempFlag] int NULL
);
CREATE TABLE [ZPZSInfo_Annex_Other_HtmlRead] (
  [AnnexOtherID] int NULL,
  [FileName] nvarchar(500) NULL,
  [A0188] int NULL,
  [FID] int NULL
);
CREATE TABLE [KPIFieldSetApplyAll] (
  [TableName] nvarchar(500) NULL,
  [Fields] nvarchar(500) NULL,
  [CreUser] int NULL
);
CREATE TABLE [KeyCustomerLYTZ] (
  [CreUser] int NULL,
  [CustomerID] int NULL,
  [F1] nvarchar(500) NULL,
  [F3] nvarchar(500) NULL,
  [F4] nvarchar(500) NULL,
  [F5] nvarchar(500) NULL,
  [F2] nvarchar(500) NULL,
  [F6] nvarchar(500) NULL,
  [F8] nvarchar(500) NULL,
  [F13] nvarchar(500) NULL
);
CREATE TABLE [ySysTableAssign] (
  [TableName] nvarchar(500) NULL,
  [ActorID] int NULL,
  [Inherited] nvarchar(500) NULL,
  [AllowEdit] int NULL,
  [AllowInsert] int NULL,
  [AllowDelete] int NULL
);
CREATE TABLE [KeyNoteCategory] (
  [id] int IDENTITY(1,1) PRIMARY KEY,
  [ModuleType] int NULL,
  [code] nvarchar(500) NULL
);
CREATE TABLE [keycustomer_r_n] (
  [LastUser] int NULL,
  [LastDate] datetime NULL,
  [CustomerID] int NULL,
  [type] nvarchar(500) NULL,
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [NewContent] ntext NULL,
  [F1] nvarchar(500) NULL,
  [F2] nvarchar(500) NULL,
  [F3] nvarchar(500) NULL,
  [CVStatus] nvarchar(500) NULL,
  [F4] nvarchar(500) NULL,
  [F5] nvarchar(500) NULL,
  [F6] nvarchar(500) NULL,
  [F7] nvarchar(500) NULL,
  [F8] nvarchar(500) NULL
);
CREATE TABLE [keycustomer_annex] (
  [id] int IDENTITY(1,1) PRIMARY KEY,
  [FileType] nvarchar(500) NULL,
  [Annex] image NULL,
  [CID] int NULL,
  [FileName] nvarchar(500) NULL,
  [Annex1] image NULL,
  [filePath] nvarchar(500) NULL,
  [fileway] int NULL,
  [CreDate] datetime NULL,
  [Filesize] nvarchar(500) NULL,
  [CreUser] int NULL,
  [Share] int NULL,
  [EncodingType] nvarchar(500) NULL
);
CREATE TABLE [ZPZSInfo_Annex_Other] (
  [ZPZSInfo_ID] int NULL,
  [Annex] image NULL,
  [FileType] nvarchar(500) NULL,
  [FileName] nvarchar(500) NULL,
  [Annex1] image NULL,
  [Share] int NULL,
  [CreUser] int NULL,
  [EncodingType] nvarchar(500) NULL
);
CREATE TABLE [KeyProject_Annex_HtmlRead] (
  [FileName] nvarchar(500) NULL,
  [AnnexOtherID] int NULL
);
CREATE TABLE [KeyRYMonitorTZ] (
  [CreUser] int NULL,
  [A0188] int NULL,
  [Dept_Code] nvarchar(500) NULL,
  [KPIType] int NULL,
  [A0148] nvarchar(500) NULL,
  [F1] nvarchar(500) NULL,
  [F2] nvarchar(500) NULL,
  [F3] nvarchar(500) NULL,
  [F4] nvarchar(500) NULL
);
CREATE TABLE [ZPResumeInfo_Block] (
  [ResumeID] int NULL,
  [BlockDate] datetime NULL,
  [BlockUser] nvarchar(500) NULL,
  [BlockProject] nvarchar(500) NULL,
  [ID] int IDENTITY(1,1) PRIMARY KEY
);
CREATE TABLE [LockTiemParams] (
  [Flag] int NULL,
  [LockTime] datetime NULL
);
CREATE TABLE [KeyProjectLYItem] (
  [LYID] int NULL,
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [Item] nvarchar(500) NULL,
  [amount] nvarchar(500) NULL,
  [num] int NULL,
  [total] float NULL,
  [note] nvarchar(500) NULL
);
CREATE TABLE [ZPResumeRDModule] (
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [FileType] nvarchar(500) NULL,
  [Annex] image NULL,
  [Annex1] image NULL,
  [LastDate] datetime NULL,
  [FileName] nvarchar(500) NULL
);
CREATE TABLE [ZPResume_M_Note] (
  [LastUser] int NULL,
  [LastDate] datetime NULL,
  [ResumeID] int NULL,
  [NewF4] nvarchar(500) NULL,
  [OldF4] nvarchar(500) NULL,
  [NewA0206] nvarchar(500) NULL,
  [OldA0206] nvarchar(500) NULL,
  [NewA0118] nvarchar(500) NULL,
  [oldA0118] nvarchar(500) NULL,
  [NewA0122] nvarchar(500) NULL,
  [OldA0122] nvarchar(500) NULL,
  [OldA9901] nvarchar(500) NULL,
  [NewA9901] nvarchar(500) NULL,
  [MergeIDList] nvarchar(500) NULL,
  [Remark] ntext NULL
);
CREATE TABLE [KeyCustomer_OtherFolder] (
  [CID] int NULL,
  [FolderID] nvarchar(500) NULL
);
CREATE TABLE [KeyRYAirTZ] (
  [CreUser] int NULL,
  [A0188] int NULL,
  [Dept_Code] nvarchar(500) NULL,
  [F1] nvarchar(500) NULL,
  [F2] nvarchar(500) NULL,
  [F3] nvarchar(500) NULL
);
CREATE TABLE [B01] (
  [dept_code] nvarchar(500) NULL,
  [Content] ntext NULL,
  [parentcode] nvarchar(500) NULL,
  [endmark] nvarchar(500) NULL
);
CREATE TABLE [ZPResumeInfo_Annex_Read] (
  [ZPResumeInfo_ID] int NULL,
  [A0188] int NULL,
  [FileName] nvarchar(500) NULL,
  [EncodingType] nvarchar(500) NULL
);
CREATE TABLE [bm_worktype] (
  [bm0000] nvarchar(500) NULL,
  [MC0000] nvarchar(500) NULL,
  [parentbm] nvarchar(500) NULL,
  [ColOrder] int NULL
);
CREATE TABLE [ZPResumeInfo_5AutoSave] (
  [Content] nvarchar(500) NULL,
  [ResumeID] int NULL,
  [AnnexOtherID] int NULL,
  [ResumeAnnexOtherID] int NULL
);
CREATE TABLE [KeyCustomerFolder] (
  [BM0000] nvarchar(500) NULL,
  [CVCount] int NULL,
  [MC0000] nvarchar(500) NULL,
  [ColOrder] int NULL,
  [ParentBM] nvarchar(500) NULL,
  [CreUser] int NULL,
  [id] int IDENTITY(1,1) PRIMARY KEY,
  [Share] int NULL
);
CREATE TABLE [KeySPTS] (
  [StepFlag] int NULL,
  [RID] int NULL,
  [TSFlag] int NULL,
  [TSA0188] int NULL,
  [TSDate] datetime NULL,
  [CreUser] int NULL,
  [SPResult] nvarchar(500) NULL,
  [RA0101] nvarchar(500) NULL,
  [CreTime] datetime NULL,
  [FID] int NULL,
  [id] int IDENTITY(1,1) PRIMARY KEY,
  [SPUser] nvarchar(500) NULL,
  [SPTime] datetime NULL,
  [PID] int NULL
);
CREATE TABLE [ZPListInfo_Annex] (
  [ZPListInfo_ID] int NULL,
  [Annex] image NULL,
  [AnnexType] nvarchar(500) NULL,
  [EncodingType] nvarchar(500) NULL
);
CREATE TABLE [ZPSS1_Pro] (
  [ProjectID] int NULL,
  [A0188] int NULL,
  [id] int IDENTITY(1,1) PRIMARY KEY,
  [ClickTime] datetime NULL
);
CREATE TABLE [OANotice] (
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [CreDate] datetime NULL,
  [Title] nvarchar(500) NULL,
  [IsTop] int NULL,
  [depts] nvarchar(500) NULL,
  [body] ntext NULL,
  [CreUser] int NULL,
  [AnnexCnt] int NULL
);
CREATE TABLE [bm_a0203_Find] (
  [bm0000] nvarchar(500) NULL,
  [mc0000] nvarchar(500) NULL
);
CREATE TABLE [ySysTables] (
  [tablename] nvarchar(500) NULL,
  [TABLETYPEID] int NULL
);
CREATE TABLE [keyproject_r_n] (
  [LastUser] int NULL,
  [LastDate] datetime NULL,
  [PID] int NULL,
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [type] int NULL,
  [NewContent] ntext NULL,
  [F1] nvarchar(500) NULL,
  [F2] nvarchar(500) NULL,
  [F3] nvarchar(500) NULL,
  [F4] nvarchar(500) NULL,
  [F5] nvarchar(500) NULL,
  [F6] nvarchar(500) NULL,
  [F7] nvarchar(500) NULL,
  [F8] nvarchar(500) NULL,
  [F9] nvarchar(500) NULL,
  [F10] nvarchar(500) NULL,
  [F11] nvarchar(500) NULL,
  [F12] nvarchar(500) NULL
);
CREATE TABLE [zplistinfofolder] (
  [BM0000] nvarchar(500) NULL,
  [MC0000] nvarchar(500) NULL,
  [CVCount] int NULL,
  [ColOrder] int NULL,
  [ParentBM] nvarchar(500) NULL,
  [CreUser] int NULL,
  [EndMark] nvarchar(500) NULL,
  [Share] int NULL
);
CREATE TABLE [zpresumeworkReport] (
  [YearB] nvarchar(50) NULL,
  [YearE] nvarchar(500) NULL,
  [ReportID] int NULL,
  [Company] nvarchar(500) NULL,
  [F22] nvarchar(500) NULL,
  [F1] nvarchar(500) NULL,
  [F5] nvarchar(500) NULL,
  [IsCur] int NULL,
  [CompanyNote] nvarchar(500) NULL,
  [F2] nvarchar(500) NULL,
  [F3] nvarchar(500) NULL,
  [Dept] nvarchar(500) NULL,
  [F6] nvarchar(500) NULL,
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [CRemark] ntext NULL,
  [F7] nvarchar(500) NULL,
  [F8] nvarchar(500) NULL,
  [F9] nvarchar(500) NULL
);
CREATE TABLE [ZPListInfo_Annex_Other] (
  [ZPListInfo_ID] int NULL,
  [Annex] image NULL,
  [FileType] nvarchar(500) NULL,
  [Annex1] image NULL,
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [FileName] nvarchar(500) NULL,
  [Share] int NULL,
  [CreUser] int NULL
);
CREATE TABLE [KeyCusHT_Pay_Annex] (
  [FileType] nvarchar(500) NULL,
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [Annex] image NULL,
  [Annex1] image NULL,
  [PayID] int NULL,
  [FileName] nvarchar(500) NULL,
  [EncodingType] nvarchar(500) NULL
);
CREATE TABLE [KeyTasksCount] (
  [A0188] int NULL,
  [F1] nvarchar(500) NULL,
  [F2] nvarchar(500) NULL,
  [F3] nvarchar(500) NULL,
  [F4] nvarchar(500) NULL,
  [F5] nvarchar(500) NULL,
  [F6] nvarchar(500) NULL,
  [F7] nvarchar(500) NULL,
  [F71] nvarchar(500) NULL,
  [F72] nvarchar(500) NULL,
  [F8] nvarchar(500) NULL
);
CREATE TABLE [ZPSS1] (
  [YJCopyCount] int NULL,
  [A0188] int NULL,
  [CopyCount] int NULL,
  [Date] datetime NULL,
  [PhoneCount] int NULL,
  [LookCount] int NULL
);
CREATE TABLE [ZPResumeInfo_Annex_OtherAutoSave] (
  [ZPResumeInfo_ID] int NULL,
  [FileName] nvarchar(500) NULL,
  [FileType] nvarchar(500) NULL,
  [Annex] image NULL,
  [CreUser] int NULL,
  [Annex1] image NULL,
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [Share] int NULL,
  [CreDate] datetime NULL,
  [EncodingType] nvarchar(500) NULL,
  [type] int NULL,
  [ResumeContentFlag] int NULL,
  [FileSize] nvarchar(500) NULL,
  [AnnexType] nvarchar(500) NULL
);
CREATE TABLE [KeyNoteCategoryItem] (
  [FID] int NULL,
  [Field] nvarchar(500) NULL,
  [Required] nvarchar(500) NULL,
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [Prompt] nvarchar(500) NULL
);
CREATE TABLE [KeyMailNote_File] (
  [FID] int NULL,
  [FileName] nvarchar(500) NULL,
  [FilePath] nvarchar(500) NULL,
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [CreUser] int NULL,
  [CreDate] datetime NULL
);
CREATE TABLE [keycustomer_ht_annex] (
  [id] int IDENTITY(1,1) PRIMARY KEY,
  [FileType] nvarchar(500) NULL,
  [Annex] image NULL,
  [FileName] nvarchar(500) NULL,
  [Annex1] image NULL,
  [HTID] int NULL,
  [filePath] nvarchar(500) NULL,
  [fileway] int NULL,
  [CreDate] datetime NULL,
  [Filesize] nvarchar(500) NULL,
  [CreUser] int NULL,
  [Share] int NULL,
  [EncodingType] nvarchar(500) NULL
);
CREATE TABLE [KeyHYS_YD] (
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [YDBeginTime] datetime NULL,
  [HYSID] int NULL,
  [A0188] int NULL,
  [YDEndTime] datetime NULL,
  [TSRYList] nvarchar(500) NULL,
  [YDRemark] nvarchar(500) NULL,
  [FID] int NULL,
  [Title] nvarchar(500) NULL,
  [Type] int NULL,
  [Status] int NULL,
  [CreTime] datetime NULL
);
CREATE TABLE [KeyMailMode] (
  [Share] int NULL,
  [Subject] ntext NULL,
  [Content] ntext NULL,
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [Title] nvarchar(500) NULL,
  [EOrder] int NULL,
  [A0188] int NULL,
  [Flag] int NULL
);
CREATE TABLE [KeyCustomerStatusChangeLog] (
  [UserID] int NULL,
  [cusstatus] nvarchar(500) NULL,
  [ChangeDate] datetime NULL
);
CREATE TABLE [AICallAssignJobTask] (
  [referenceId] nvarchar(500) NULL,
  [DownCnt] int NULL,
  [pid] int NULL,
  [rid] int NULL,
  [AICallScriptInfoID] int NULL,
  [statusName] nvarchar(500) NULL,
  [scriptId] nvarchar(500) NULL,
  [jobGroupId] int NULL,
  [createUserid] int NULL,
  [updateTime] datetime NULL,
  [instanceId] nvarchar(500) NULL,
  [AICallScriptInfoName] nvarchar(500) NULL,
  [id] int IDENTITY(1,1) PRIMARY KEY,
  [resumeName] nvarchar(500) NULL,
  [phoneNumber] nvarchar(500) NULL,
  [createTime] datetime NULL,
  [refstatusName] nvarchar(500) NULL,
  [callTime] datetime NULL,
  [callDuration] nvarchar(500) NULL,
  [extras] nvarchar(500) NULL
);
CREATE TABLE [ZPResumeInfo_3_Err] (
  [ResumeID] int NULL,
  [Errmsg] nvarchar(500) NULL
);
CREATE TABLE [zpresumeinfofolder] (
  [bm0000] nvarchar(500) NULL,
  [mc0000] nvarchar(500) NULL,
  [ParentBM] nvarchar(500) NULL
);
CREATE TABLE [ZPResumeInfo_Note] (
  [ResumeID] int NULL,
  [Flag] nvarchar(500) NULL,
  [LastUser] int NULL,
  [LastDate] datetime NULL
);
CREATE TABLE [zplistinfo_3] (
  [Content] nvarchar(500) NULL,
  [ListID] int NULL
);
CREATE TABLE [KeyListCount] (
  [A0188] int NULL,
  [F5] nvarchar(500) NULL,
  [F1] nvarchar(500) NULL,
  [F2] nvarchar(500) NULL,
  [F3] nvarchar(500) NULL,
  [F4] nvarchar(500) NULL,
  [F6] nvarchar(500) NULL
);
CREATE TABLE [zplistinfo_r_n] (
  [ListID] int NULL,
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [NewContent] ntext NULL,
  [LastUser] int NULL,
  [LastDate] datetime NULL,
  [F1] nvarchar(500) NULL,
  [Type] nvarchar(500) NULL,
  [OldContent] ntext NULL
);
CREATE TABLE [KeyCustomer_Annex_HtmlRead] (
  [FileName] nvarchar(500) NULL,
  [AnnexOtherID] int NULL
);
CREATE TABLE [KeyTodoDetails] (
  [Todoid] int NULL,
  [FID] int NULL,
  [type] nvarchar(500) NULL,
  [fname] nvarchar(500) NULL,
  [creuser] int NULL,
  [credate] datetime NULL,
  [CompanyName] nvarchar(500) NULL,
  [Title] nvarchar(500) NULL,
  [City] nvarchar(500) NULL,
  [Phone] nvarchar(500) NULL
);
CREATE TABLE [AICallScriptInfo] (
  [scriptName] nvarchar(500) NULL,
  [scriptId] nvarchar(500) NULL,
  [id] int IDENTITY(1,1) PRIMARY KEY,
  [instanceID] nvarchar(500) NULL,
  [scriptType] nvarchar(500) NULL,
  [InnerID] int NULL
);
CREATE TABLE [KeyKPIItem] (
  [ItemType] nvarchar(500) NULL,
  [OneValue] float NULL,
  [ItemName] nvarchar(500) NULL,
  [MaxValue] float NULL,
  [ItemV1] nvarchar(500) NULL,
  [ItemV2] nvarchar(500) NULL,
  [dayTarget] nvarchar(500) NULL,
  [weekTarget] nvarchar(500) NULL,
  [monthTarget] nvarchar(500) NULL,
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [ModifyUser] int NULL,
  [ModifyDate] datetime NULL
);
CREATE TABLE [ZPActorResumeAssign] (
  [ActorID] int NULL,
  [CopyEnabledWeb] nvarchar(500) NULL,
  [CopyCountWeb] nvarchar(500) NULL,
  [CopyEnabled] nvarchar(500) NULL
);
CREATE TABLE [zplistinfoscfolder] (
  [BM0000] nvarchar(500) NULL,
  [CreUser] int NULL,
  [MC0000] nvarchar(500) NULL,
  [ParentBM] nvarchar(500) NULL,
  [ListCnt] int NULL,
  [ColOrder] int NULL,
  [SEveryone] nvarchar(500) NULL,
  [SPeople] nvarchar(500) NULL,
  [STeam] nvarchar(500) NULL,
  [EndMark] int NULL,
  [Share] int NULL
);
CREATE TABLE [ZPZSInfo_3] (
  [Content] nvarchar(500) NULL,
  [ZSID] int NULL,
  [ListID] int NULL
);
CREATE TABLE [OANotice_Annex] (
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [FileType] nvarchar(500) NULL,
  [PID] int NULL,
  [Annex] image NULL,
  [FileName] nvarchar(500) NULL,
  [Annex1] image NULL,
  [EncodingType] nvarchar(500) NULL,
  [CreUser] int NULL,
  [credate] datetime NULL
);
CREATE TABLE [KeyCusHT_Pay_Annex_HtmlRead] (
  [FileName] nvarchar(500) NULL,
  [AnnexOtherID] int NULL
);
CREATE TABLE [CcaiTaskInfo] (
  [taskid] int NULL,
  [taskType] nvarchar(500) NULL,
  [caiTaskStatus] int NULL,
  [callid] int NULL,
  [userid] int NULL,
  [createTime] datetime NULL,
  [resumeid] int NULL,
  [Flag] int NULL,
  [updateTime] datetime NULL,
  [id] int IDENTITY(1,1) PRIMARY KEY
);
CREATE TABLE [KeyRYRemarkTZ] (
  [CreUser] int NULL,
  [A0188] int NULL,
  [Dept_Code] nvarchar(500) NULL,
  [KPIType] int NULL,
  [KPIValue] float NULL,
  [F1] nvarchar(500) NULL,
  [F2] nvarchar(500) NULL,
  [F3] nvarchar(500) NULL,
  [F4] nvarchar(500) NULL,
  [F5] nvarchar(500) NULL,
  [F6] nvarchar(500) NULL,
  [F7] nvarchar(500) NULL,
  [F8] nvarchar(500) NULL,
  [F9] nvarchar(500) NULL,
  [F10] nvarchar(500) NULL,
  [F] nvarchar(500) NULL
);
CREATE TABLE [KeyTravel] (
  [BeginTime] datetime NULL,
  [Type] nvarchar(500) NULL,
  [TRY] nvarchar(500) NULL,
  [TargetCompany] nvarchar(500) NULL,
  [TargetAdd] nvarchar(500) NULL,
  [Remark] ntext NULL,
  [Dept_Content] nvarchar(500) NULL,
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [SPRY] nvarchar(500) NULL,
  [EndTime] datetime NULL,
  [TA0188] nvarchar(500) NULL,
  [IsAllDay] nvarchar(500) NULL,
  [SPResult] nvarchar(500) NULL,
  [CreUser] int NULL,
  [CreDate] datetime NULL,
  [SPTime] datetime NULL,
  [SPRemark] nvarchar(500) NULL,
  [MoreF1] nvarchar(500) NULL,
  [MoreF2] nvarchar(500) NULL,
  [MoreF3] nvarchar(500) NULL,
  [MoreF4] nvarchar(500) NULL,
  [MoreF5] nvarchar(500) NULL,
  [MoreF6] nvarchar(500) NULL,
  [MoreF7] nvarchar(500) NULL,
  [MoreF8] nvarchar(500) NULL
);
CREATE TABLE [KeyKPIItemType] (
  [TypeName] nvarchar(500) NULL,
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [bm0000] nvarchar(500) NULL
);
CREATE TABLE [TSA0188Params] (
  [A0188_2] nvarchar(500) NULL,
  [A0188] int NULL,
  [A0188_3] nvarchar(500) NULL,
  [A0188_4] nvarchar(500) NULL,
  [A0188_5] nvarchar(500) NULL,
  [A0188_1] nvarchar(500) NULL
);
CREATE TABLE [ZPResumeInfoAutoSave_annex_other] (
  [FileName] nvarchar(500) NULL,
  [ZPResumeInfoAutoSave_ID] int NULL,
  [CreDate] datetime NULL,
  [CreUser] int NULL,
  [type] nvarchar(500) NULL
);
CREATE TABLE [ZPSS1_Cus] (
  [CustomerID] int NULL,
  [A0188] int NULL,
  [CustomerType] nvarchar(500) NULL,
  [ClickTime] datetime NULL,
  [id] int IDENTITY(1,1) PRIMARY KEY
);
CREATE TABLE [KeyConnect_Annex] (
  [id] int IDENTITY(1,1) PRIMARY KEY,
  [FileType] nvarchar(500) NULL,
  [Annex] image NULL,
  [Annex1] image NULL,
  [FileName] nvarchar(500) NULL,
  [CID] int NULL,
  [EncodingType] nvarchar(500) NULL
);
CREATE TABLE [KeyA01_Annex] (
  [id] int IDENTITY(1,1) PRIMARY KEY,
  [FileType] nvarchar(500) NULL,
  [Annex] image NULL,
  [Annex1] image NULL,
  [FileName] nvarchar(500) NULL,
  [A0188] int NULL,
  [EncodingType] nvarchar(500) NULL
);
CREATE TABLE [ZPListInfo_Annex_HtmlRead] (
  [FileName] nvarchar(500) NULL,
  [AnnexOtherID] int NULL,
  [ZPListInfo_ID] int NULL
);
CREATE TABLE [QuickInvoiceFilterMaster] (
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [CVCount] int NULL,
  [QName] nvarchar(500) NULL,
  [F1] nvarchar(500) NULL,
  [F1C] nvarchar(500) NULL,
  [F2] nvarchar(500) NULL,
  [F2C] nvarchar(500) NULL,
  [F3] nvarchar(500) NULL,
  [F3C] nvarchar(500) NULL,
  [F4] nvarchar(500) NULL,
  [F4C] nvarchar(500) NULL,
  [F5] nvarchar(500) NULL,
  [F5C] nvarchar(500) NULL,
  [F6] nvarchar(500) NULL,
  [F6C] nvarchar(500) NULL,
  [F7] nvarchar(500) NULL,
  [F7C] nvarchar(500) NULL,
  [F8] nvarchar(500) NULL,
  [F8C] nvarchar(500) NULL,
  [F9] nvarchar(500) NULL,
  [F9C] nvarchar(500) NULL,
  [F10] nvarchar(500) NULL,
  [F10C] nvarchar(500) NULL,
  [F11] nvarchar(500) NULL,
  [F11C] nvarchar(500) NULL,
  [F19] nvarchar(500) NULL,
  [F19C] nvarchar(500) NULL,
  [QType] int NULL,
  [QCreUser] nvarchar(500) NULL,
  [ParentBM] nvarchar(500) NULL,
  [F12] nvarchar(500) NULL,
  [F12C] nvarchar(500) NULL,
  [F13] nvarchar(500) NULL,
  [F13C] nvarchar(500) NULL,
  [F14] nvarchar(500) NULL,
  [F14C] nvarchar(500) NULL,
  [F15] nvarchar(500) NULL,
  [F15C] nvarchar(500) NULL,
  [F16] nvarchar(500) NULL,
  [F16C] nvarchar(500) NULL,
  [F17] nvarchar(500) NULL,
  [F17C] nvarchar(500) NULL,
  [QVisible] nvarchar(500) NULL,
  [QCreDate] datetime NULL
);
CREATE TABLE [zpzsinfo_r_n] (
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [ZSID] int NULL,
  [F1] nvarchar(500) NULL,
  [NewContent] ntext NULL,
  [LastUser] int NULL,
  [LastDate] datetime NULL,
  [Type] nvarchar(500) NULL,
  [OldContent] ntext NULL
);
CREATE TABLE [KeyLeave] (
  [BeginTime] datetime NULL,
  [A0188] int NULL,
  [EndTime] datetime NULL,
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [Type] nvarchar(500) NULL,
  [Remark] ntext NULL,
  [SPStatus] nvarchar(500) NULL,
  [Dept_Content] nvarchar(500) NULL,
  [SPRY] nvarchar(500) NULL,
  [LeaveHour] decimal(18,1) NULL,
  [CreUser] int NULL,
  [CreDate] datetime NULL,
  [SPTime] datetime NULL,
  [SPRemark] nvarchar(500) NULL,
  [ResultTime] datetime NULL,
  [ResultRemark] nvarchar(500) NULL
);
CREATE TABLE [KeyAllNetCnt] (
  [A0188] int NULL,
  [YyyyMmDd] nvarchar(500) NULL,
  [CVDetailCnt] int NULL,
  [SearchCVCnt] int NULL
);
CREATE TABLE [KeyAICandidate] (
  [ResumeID] int NULL,
  [ask] nvarchar(500) NULL,
  [content] ntext NULL,
  [credate] datetime NULL,
  [userid] int NULL,
  [completion_tokens] nvarchar(500) NULL,
  [prompt_tokens] nvarchar(500) NULL,
  [total_tokens] nvarchar(500) NULL,
  [iBuy] nvarchar(500) NULL,
  [id] int IDENTITY(1,1) PRIMARY KEY
);
CREATE TABLE [BM_ResumeAll] (
  [ResumeID] int NULL,
  [BM0000] nvarchar(500) NULL,
  [Titles] nvarchar(500) NULL,
  [OtherResumeID] int NULL,
  [ParentBM] nvarchar(500) NULL,
  [BossName] nvarchar(500) NULL,
  [MC0000] nvarchar(500) NULL,
  [EndMark] nvarchar(500) NULL,
  [CreUser] int NULL,
  [Remark] ntext NULL,
  [Tags] nvarchar(500) NULL
);
CREATE TABLE [BM_AB] (
  [MC0000] nvarchar(500) NULL,
  [parentbm] nvarchar(500) NULL,
  [BM0000] nvarchar(500) NULL,
  [ColOrder] int NULL
);
CREATE TABLE [QuickResumeFilterMasterUser] (
  [UserID] int NULL,
  [QName] nvarchar(500) NULL,
  [F26] nvarchar(500) NULL,
  [F26C] nvarchar(500) NULL,
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [CVCount] int NULL,
  [F1] nvarchar(500) NULL,
  [F1C] nvarchar(500) NULL,
  [F2] nvarchar(500) NULL,
  [F2C] nvarchar(500) NULL,
  [F3] nvarchar(500) NULL,
  [F3C] nvarchar(500) NULL,
  [F4] nvarchar(500) NULL,
  [F4C] nvarchar(500) NULL,
  [F5] nvarchar(500) NULL,
  [F5C] nvarchar(500) NULL,
  [F6] nvarchar(500) NULL,
  [F6C] nvarchar(500) NULL,
  [F7] nvarchar(500) NULL,
  [F7C] nvarchar(500) NULL,
  [F8] nvarchar(500) NULL,
  [F8C] nvarchar(500) NULL,
  [F9] nvarchar(500) NULL,
  [F9C] nvarchar(500) NULL,
  [F10] nvarchar(500) NULL,
  [F10C] nvarchar(500) NULL,
  [F11] nvarchar(500) NULL,
  [F11C] nvarchar(500) NULL,
  [F12] nvarchar(500) NULL,
  [F12C] nvarchar(500) NULL,
  [F13] nvarchar(500) NULL,
  [F13C] nvarchar(500) NULL,
  [F14] nvarchar(500) NULL,
  [F14C] nvarchar(500) NULL,
  [F15] nvarchar(500) NULL,
  [F15C] nvarchar(500) NULL,
  [F16] nvarchar(500) NULL,
  [F16C] nvarchar(500) NULL,
  [F17] nvarchar(500) NULL,
  [F17C] nvarchar(500) NULL,
  [F18] nvarchar(500) NULL,
  [F18C] nvarchar(500) NULL,
  [F19] nvarchar(500) NULL,
  [F19C] nvarchar(500) NULL,
  [F20] nvarchar(500) NULL,
  [F20C] nvarchar(500) NULL,
  [F21] nvarchar(500) NULL,
  [F21C] nvarchar(500) NULL,
  [F22] nvarchar(500) NULL,
  [F22C] nvarchar(500) NULL,
  [F23] nvarchar(500) NULL,
  [F23C] nvarchar(500) NULL,
  [F24] nvarchar(500) NULL,
  [F24C] nvarchar(500) NULL,
  [F25] nvarchar(500) NULL,
  [F25C] nvarchar(500) NULL,
  [F27] nvarchar(500) NULL,
  [F27C] nvarchar(500) NULL,
  [F28] nvarchar(500) NULL,
  [F28C] nvarchar(500) NULL,
  [F29] nvarchar(500) NULL,
  [F29C] nvarchar(500) NULL,
  [F30] nvarchar(500) NULL,
  [F30C] nvarchar(500) NULL,
  [F31] nvarchar(500) NULL,
  [F31C] nvarchar(500) NULL,
  [F32] nvarchar(500) NULL,
  [F32C] nvarchar(500) NULL,
  [F33] nvarchar(500) NULL,
  [F33C] nvarchar(500) NULL,
  [F34] nvarchar(500) NULL,
  [F34C] nvarchar(500) NULL,
  [QVisible] nvarchar(500) NULL,
  [QCreDate] datetime NULL,
  [QType] nvarchar(500) NULL,
  [ParentBM] nvarchar(500) NULL
);
CREATE TABLE [zpresumeinfo_remark] (
  [ResumeID] int NULL,
  [remark] ntext NULL
);
CREATE TABLE [ZPResumeEduAutoSave] (
  [ResumeID] int NULL,
  [YearB] nvarchar(50) NULL,
  [YearE] nvarchar(500) NULL,
  [School] nvarchar(500) NULL,
  [F1] nvarchar(500) NULL,
  [F2] nvarchar(500) NULL,
  [F2BM] nvarchar(500) NULL,
  [GeneralFlag] int NULL,
  [detail] nvarchar(500) NULL,
  [F10] nvarchar(500) NULL,
  [F11] nvarchar(500) NULL,
  [IsCur] int NULL
);
CREATE TABLE [ZPResumeInfoSCFolder] (
  [CVCount] int NULL,
  [BM0000] nvarchar(500) NULL,
  [MC0000] nvarchar(500) NULL,
  [ParentBM] nvarchar(500) NULL,
  [CreUser] int NULL,
  [ColOrder] int NULL
);
CREATE TABLE [KeyDelCustomerOldID] (
  [CName] nvarchar(500) NULL,
  [OldID] int NULL,
  [NewID] int NULL
);
CREATE TABLE [ZPResumeInfoAutoSave_sc] (
  [Resumeid] int NULL,
  [folderid] nvarchar(500) NULL,
  [SCUser] nvarchar(500) NULL
);
CREATE TABLE [KeyCCCount8889] (
  [A0188] int NULL,
  [F1] int NULL,
  [F2] int NULL,
  [F3] int NULL,
  [F4] int NULL
);
CREATE TABLE [KeyTodo_Annex] (
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [FileType] nvarchar(500) NULL,
  [Annex] image NULL,
  [Annex1] image NULL,
  [FileName] nvarchar(500) NULL,
  [FID] int NULL,
  [EncodingType] nvarchar(500) NULL
);
CREATE TABLE [ZPZSInfoSCFolder] (
  [BM0000] nvarchar(500) NULL,
  [CreUser] int NULL,
  [MC0000] nvarchar(500) NULL,
  [ParentBM] nvarchar(500) NULL,
  [ColOrder] int NULL,
  [SEveryone] nvarchar(500) NULL,
  [SPeople] nvarchar(500) NULL,
  [STeam] nvarchar(500) NULL,
  [EndMark] int NULL,
  [Share] int NULL,
  [ListCnt] int NULL
);
CREATE TABLE [BM_DEPTProjectAllCopy] (
  [CopyToPID] int NULL,
  [PID] int NULL,
  [CreUser] int NULL,
  [CreDate] datetime NULL
);
CREATE TABLE [BM_A0203] (
  [BM0000] nvarchar(500) NULL,
  [MC0000] nvarchar(500) NULL,
  [ParentBM] nvarchar(500) NULL,
  [ColOrder] int NULL
);
CREATE TABLE [KeyProjectCompany] (
  [PID] int NULL,
  [CID] int NULL,
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [POrder] int NULL,
  [CreDate] datetime NULL,
  [CreUser] int NULL,
  [Remark] ntext NULL
);
CREATE TABLE [KeySetEmailCheck] (
  [A0188] int NULL,
  [CheckFlag] int NULL,
  [CehckDate] datetime NULL,
  [MessageID] nvarchar(500) NULL,
  [ID] int IDENTITY(1,1) PRIMARY KEY
);
CREATE TABLE [KeyKPIItemRY] (
  [CreUser] int NULL,
  [A0188] int NULL,
  [ItemType] nvarchar(500) NULL,
  [ItemName] nvarchar(500) NULL,
  [ItemV1] nvarchar(500) NULL,
  [ItemV2] nvarchar(500) NULL,
  [ResultV1] nvarchar(500) NULL,
  [ResultV2] nvarchar(500) NULL,
  [ResultV3] nvarchar(500) NULL
);
CREATE TABLE [KeyJK_1] (
  [A0188] int NULL,
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [KeyWord] nvarchar(500) NULL,
  [Flag] int NULL,
  [Date] datetime NULL
);
CREATE TABLE [ZPResumeInfoOther] (
  [resumeid] int NULL,
  [expectSalary] float NULL,
  [interviewTime] datetime NULL,
  [onboardTime] datetime NULL,
  [salary] float NULL,
  [marrySituation] nvarchar(500) NULL,
  [reason] nvarchar(500) NULL,
  [others] nvarchar(500) NULL,
  [advantage] ntext NULL,
  [creuser] int NULL,
  [credate] datetime NULL
);
CREATE TABLE [ZPSS1_2] (
  [A0188] int NULL,
  [CopyTime] datetime NULL,
  [ResumeID] int NULL,
  [HighLightString] nvarchar(500) NULL
);
CREATE TABLE [ZPResumeEducation] (
  [ResumeID] int NULL,
  [YearB] nvarchar(50) NULL,
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [IsCur] int NULL,
  [YearE] nvarchar(500) NULL,
  [Company] nvarchar(500) NULL,
  [CompanyID] int NULL,
  [F1] nvarchar(500) NULL,
  [F4] nvarchar(500) NULL,
  [F4BM] nvarchar(500) NULL,
  [Industry] nvarchar(500) NULL,
  [IndustryBM] nvarchar(500) NULL,
  [A0204] nvarchar(500) NULL,
  [A0204BM] nvarchar(500) NULL,
  [F5] nvarchar(500) NULL,
  [dept] nvarchar(500) NULL,
  [F6] nvarchar(500) NULL,
  [F7] nvarchar(500) NULL,
  [F8] nvarchar(500) NULL,
  [F9] nvarchar(500) NULL,
  [F10] nvarchar(500) NULL,
  [F11] nvarchar(500) NULL,
  [F12] nvarchar(500) NULL,
  [F13] nvarchar(500) NULL,
  [F14] nvarchar(500) NULL,
  [F15] nvarchar(500) NULL
);
CREATE TABLE [KeyCompanyTarget] (
  [CompanyID] int NULL,
  [ResumeID] int NULL,
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [Title] nvarchar(500) NULL,
  [Remark] ntext NULL,
  [CreUser] int NULL,
  [CreDate] datetime NULL
);
CREATE TABLE [KeyListResume] (
  [ListID] int NULL,
  [RID] int NULL,
  [CreUser] int NULL,
  [CreDate] datetime NULL
);
CREATE TABLE [KeyLinkedin] (
  [content] ntext NULL,
  [Type] nvarchar(500) NULL,
  [id] int IDENTITY(1,1) PRIMARY KEY
);
CREATE TABLE [zpresumeeduReport] (
  [yearb] nvarchar(50) NULL,
  [yeare] nvarchar(500) NULL,
  [ReportID] int NULL,
  [School] nvarchar(500) NULL,
  [F1] nvarchar(500) NULL,
  [F2] nvarchar(500) NULL,
  [GeneralFlag] int NULL,
  [F10] nvarchar(500) NULL,
  [F11] nvarchar(500) NULL,
  [FQS] nvarchar(500) NULL,
  [detail] nvarchar(500) NULL
);
CREATE TABLE [ZPZSInfo] (
  [Title] nvarchar(500) NULL,
  [Active] int NULL,
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [Content] ntext NULL,
  [A0188] int NULL,
  [CreDate] datetime NULL,
  [LastDate] datetime NULL,
  [Status] int NULL,
  [FolderID] nvarchar(500) NULL,
  [RemarkCount] int NULL,
  [FileSize] int NULL,
  [NoCopyRight] int NULL
);
CREATE TABLE [ZPZSInfo_SC] (
  [ZSID] int NULL,
  [FolderID] nvarchar(500) NULL,
  [SCUser] int NULL
);
CREATE TABLE [KeyFloating] (
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [ResumeID] int NULL,
  [CustomerID] int NULL,
  [ConnectID] int NULL,
  [Feedback] nvarchar(500) NULL,
  [Remark] ntext NULL,
  [A0188] int NULL,
  [CreDate] datetime NULL,
  [LastDate] datetime NULL
);
CREATE TABLE [KeyUpdateLog] (
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [Type] nvarchar(500) NULL,
  [ExternalID] int NULL,
  [Field] nvarchar(500) NULL,
  [OldValue] ntext NULL,
  [NewValue] ntext NULL,
  [A0188] int NULL,
  [LogDate] datetime NULL
);
CREATE TABLE [KeyMailNote_Annex] (
  [FID] int NULL,
  [FileType] nvarchar(500) NULL,
  [Annex] image NULL,
  [Annex1] image NULL,
  [FileName] nvarchar(500) NULL,
  [ServerFilePath] nvarchar(500) NULL
);
CREATE TABLE [QuickFilterMasterUser] (
  [UserID] int NULL,
  [QName] nvarchar(500) NULL,
  [F1] nvarchar(500) NULL,
  [F1C] nvarchar(500) NULL,
  [F2] nvarchar(500) NULL,
  [F2C] nvarchar(500) NULL,
  [F3] nvarchar(500) NULL,
  [F3C] nvarchar(500) NULL,
  [F4] nvarchar(500) NULL,
  [F4C] nvarchar(500) NULL,
  [F5] nvarchar(500) NULL,
  [F5C] nvarchar(500) NULL,
  [F6] nvarchar(500) NULL,
  [F6C] nvarchar(500) NULL,
  [F7] nvarchar(500) NULL,
  [F7C] nvarchar(500) NULL,
  [F8] nvarchar(500) NULL,
  [F8C] nvarchar(500) NULL,
  [F9] nvarchar(500) NULL,
  [F9C] nvarchar(500) NULL,
  [F10] nvarchar(500) NULL,
  [F10C] nvarchar(500) NULL,
  [F11] nvarchar(500) NULL,
  [F11C] nvarchar(500) NULL,
  [F12] nvarchar(500) NULL,
  [F12C] nvarchar(500) NULL,
  [F13] nvarchar(500) NULL,
  [F13C] nvarchar(500) NULL,
  [F14] nvarchar(500) NULL,
  [F14C] nvarchar(500) NULL,
  [F15] nvarchar(500) NULL,
  [F15C] nvarchar(500) NULL,
  [F16] nvarchar(500) NULL,
  [F16C] nvarchar(500) NULL,
  [F17] nvarchar(500) NULL,
  [F17C] nvarchar(500) NULL,
  [F18] nvarchar(500) NULL,
  [F18C] nvarchar(500) NULL,
  [F19] nvarchar(500) NULL,
  [F19C] nvarchar(500) NULL,
  [QType] int NULL,
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [CVCount] int NULL,
  [F20] nvarchar(500) NULL,
  [F20C] nvarchar(500) NULL,
  [QVisible] nvarchar(500) NULL,
  [QCreDate] datetime NULL,
  [ParentBM] nvarchar(500) NULL
);
CREATE TABLE [KeyTGDown] (
  [ResumeID] int NULL,
  [ResumeName] nvarchar(500) NULL,
  [Mobile] nvarchar(500) NULL,
  [Email] nvarchar(500) NULL,
  [DownUser] nvarchar(500) NULL,
  [DownTime] datetime NULL
);
CREATE TABLE [TSTiemParams] (
  [Flag] int NULL,
  [TSTime1] int NULL,
  [TSTime2] int NULL,
  [TSTime3] int NULL,
  [TSTime4] int NULL,
  [TSTime5] int NULL
);
CREATE TABLE [KeyJK_2] (
  [A0188] int NULL,
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [KeyWord] nvarchar(500) NULL,
  [Flag] int NULL,
  [Date] datetime NULL
);
CREATE TABLE [KeyJK_3] (
  [A0188] int NULL,
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [KeyWord] nvarchar(500) NULL,
  [Flag] int NULL,
  [Date] datetime NULL
);
CREATE TABLE [KeyJK_4] (
  [A0188] int NULL,
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [KeyWord] nvarchar(500) NULL,
  [Flag] int NULL,
  [Date] datetime NULL
);
CREATE TABLE [KeyAIProject] (
  [ask] nvarchar(500) NULL,
  [content] ntext NULL,
  [ProjectID] int NULL,
  [credate] datetime NULL,
  [ResumeID] int NULL,
  [userid] int NULL,
  [completion_tokens] nvarchar(500) NULL,
  [prompt_tokens] nvarchar(500) NULL,
  [total_tokens] nvarchar(500) NULL,
  [iBuy] nvarchar(500) NULL,
  [id] int IDENTITY(1,1) PRIMARY KEY
);
CREATE TABLE [MSGLoginCenter] (
  [URL] nvarchar(500) NULL,
  [CreUser] int NULL,
  [LastDate] datetime NULL,
  [userid] int NULL,
  [account] nvarchar(500) NULL,
  [pw] nvarchar(500) NULL,
  [autograph] nvarchar(500) NULL,
  [MSGName] nvarchar(500) NULL,
  [MSGPW] nvarchar(500) NULL
);
CREATE TABLE [BM_DEPT] (
  [MC0000] nvarchar(500) NULL,
  [BM0000] nvarchar(500) NULL,
  [ColOrder] int NULL,
  [ParentBM] nvarchar(500) NULL
);
CREATE TABLE [ZPResumeWorkAutoSave] (
  [IsCur] int NULL,
  [YearB] nvarchar(50) NULL,
  [ResumeID] int NULL,
  [YearE] nvarchar(500) NULL,
  [Company] nvarchar(500) NULL,
  [CompanyID] int NULL,
  [F1] nvarchar(500) NULL,
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [F4] nvarchar(500) NULL,
  [F4BM] nvarchar(500) NULL,
  [Industry] nvarchar(500) NULL,
  [IndustryBM] nvarchar(500) NULL,
  [F5] nvarchar(500) NULL,
  [Dept] nvarchar(500) NULL,
  [A0204] nvarchar(500) NULL,
  [A0204BM] nvarchar(500) NULL,
  [F2] nvarchar(500) NULL,
  [F3] nvarchar(500) NULL
);
CREATE TABLE [KeyCustomerDel] (
  [CustomerID] int NULL,
  [DelA0188] int NULL,
  [DelDate] datetime NULL,
  [CustomerType] nvarchar(500) NULL
);
CREATE TABLE [zplistinfo_sc] (
  [Listid] int NULL,
  [FolderID] nvarchar(500) NULL,
  [SCUser] nvarchar(500) NULL
);
CREATE TABLE [ZPListInfo_Annex_Other2] (
  [id] int IDENTITY(1,1) PRIMARY KEY,
  [ListID] int NULL,
  [Annex] image NULL,
  [Annex1] image NULL,
  [FileName] nvarchar(500) NULL,
  [FileType] nvarchar(500) NULL,
  [EncodingType] nvarchar(500) NULL
);
CREATE TABLE [zpresumeprojectReport] (
  [yearb] nvarchar(50) NULL,
  [yeare] nvarchar(500) NULL,
  [ReportID] int NULL,
  [Project] nvarchar(500) NULL,
  [Title] nvarchar(500) NULL,
  [Detail] nvarchar(500) NULL
);
CREATE TABLE [KeyLeave_Annex] (
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [FileType] nvarchar(500) NULL,
  [Annex] image NULL,
  [Annex1] image NULL,
  [FID] int NULL,
  [FileName] nvarchar(500) NULL,
  [EncodingType] nvarchar(500) NULL
);
CREATE TABLE [ZPResumeInfo_4AutoSave] (
  [ResumeID] int NULL,
  [content] ntext NULL,
  [TempFlag] int NULL
);
CREATE TABLE [keyproject_cc_annex_other] (
  [ZPResumeInfo_ID] int NULL,
  [CreUser] int NULL,
  [FileName] nvarchar(500) NULL,
  [FileType] nvarchar(500) NULL,
  [Annex] image NULL,
  [Share] int NULL,
  [CreDate] datetime NULL,
  [FileSize] nvarchar(500) NULL,
  [EncodingType] nvarchar(500) NULL,
  [Type] nvarchar(500) NULL,
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [Annex1] image NULL
);
CREATE TABLE [KeyA01_Annex_HtmlRead] (
  [FileName] nvarchar(500) NULL,
  [AnnexOtherID] int NULL
);
CREATE TABLE [KeyConnect_Annex_HtmlRead] (
  [FileName] nvarchar(500) NULL,
  [AnnexOtherID] int NULL
);
CREATE TABLE [KeyPipelineProjectCount] (
  [A0188] int NULL,
  [F1] nvarchar(500) NULL,
  [F2] nvarchar(500) NULL,
  [F3] nvarchar(500) NULL,
  [F4] nvarchar(500) NULL,
  [F47] nvarchar(500) NULL,
  [F5] nvarchar(500) NULL,
  [F6] nvarchar(500) NULL,
  [F7] nvarchar(500) NULL,
  [F71] nvarchar(500) NULL,
  [F72] nvarchar(500) NULL,
  [F8] nvarchar(500) NULL
);
CREATE TABLE [KeyOANoticeCount] (
  [A0188] int NULL,
  [F1] nvarchar(500) NULL,
  [F2] nvarchar(500) NULL,
  [F3] nvarchar(500) NULL,
  [F4] nvarchar(500) NULL
);
CREATE TABLE [huaweirecord_R_N] (
  [HRid] int NULL,
  [F1] nvarchar(500) NULL,
  [lastUser] int NULL,
  [LastDate] datetime NULL,
  [NewContent] ntext NULL,
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [Type] int NULL
);
CREATE TABLE [KeyMatchingTemp] (
  [PID] int NULL,
  [RID] int NULL,
  [CreUser] int NULL
);
CREATE TABLE [KeySmtpList] (
  [A0188] int NULL,
  [SmtpUserEmail] nvarchar(500) NULL,
  [SmtpUserName] nvarchar(500) NULL,
  [SmtpPassword] nvarchar(500) NULL,
  [SmtpPort] nvarchar(500) NULL,
  [PopServer] nvarchar(500) NULL,
  [PopPort] nvarchar(500) NULL,
  [SmptServer] nvarchar(500) NULL
);
CREATE TABLE [KeyMsgMode] (
  [share] int NULL,
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [Title] nvarchar(500) NULL,
  [Content] ntext NULL,
  [A0188] int NULL,
  [EOrder] int NULL
);
CREATE TABLE [DayWorkDetail] (
  [A0188] int NULL,
  [WeekFlag] nvarchar(10) NULL,
  [D1] nvarchar(500) NULL,
  [D2] nvarchar(500) NULL,
  [D3] nvarchar(500) NULL,
  [D4] nvarchar(500) NULL,
  [D5] nvarchar(500) NULL,
  [D6] nvarchar(500) NULL
);
CREATE TABLE [KeyAISearch] (
  [CreUser] int NULL,
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [Content] ntext NULL,
  [CreDate] datetime NULL,
  [completion_tokens] nvarchar(500) NULL,
  [prompt_tokens] nvarchar(500) NULL,
  [total_tokens] nvarchar(500) NULL,
  [iBuy] nvarchar(500) NULL
);
CREATE TABLE [KeyAICustomer] (
  [ask] nvarchar(500) NULL,
  [content] ntext NULL,
  [CustomerID] int NULL,
  [credate] datetime NULL,
  [id] int IDENTITY(1,1) PRIMARY KEY,
  [userid] int NULL,
  [completion_tokens] nvarchar(500) NULL,
  [prompt_tokens] nvarchar(500) NULL,
  [total_tokens] nvarchar(500) NULL,
  [iBuy] nvarchar(500) NULL
);
CREATE TABLE [KeyLastPhone] (
  [A0188] int NULL,
  [Phone] nvarchar(500) NULL,
  [LDate] datetime NULL
);
CREATE TABLE [KeyCheckNet] (
  [A0188] int NULL,
  [job] nvarchar(500) NULL,
  [liepin] nvarchar(500) NULL,
  [liepinhr] nvarchar(500) NULL,
  [highpin] nvarchar(500) NULL,
  [lagou] nvarchar(500) NULL,
  [linkedin] nvarchar(500) NULL,
  [jingying] nvarchar(500) NULL,
  [boss] nvarchar(500) NULL,
  [maimai] nvarchar(500) NULL,
  [zhaopin] nvarchar(500) NULL,
  [inrc] nvarchar(500) NULL,
  [linkedin2] nvarchar(500) NULL
);
CREATE TABLE [KeyCVStatusActive] (
  [ResumeID] int NULL,
  [A0188] int NULL
);
CREATE TABLE [KeyCVStatusInactive] (
  [ResumeID] int NULL,
  [A0188] int NULL
);
CREATE TABLE [KeyCVStatusNeedContact] (
  [ResumeID] int NULL,
  [A0188] int NULL
);
CREATE TABLE [KeyCVAttentioned] (
  [CreUser] int NULL,
  [ResumeID] int NULL,
  [CreDate] datetime NULL
);
CREATE TABLE [KeyCVPRCUCntAutoSave] (
  [CVDetailCnt] int NULL,
  [A0188] int NULL,
  [YyyyMmDd] nvarchar(500) NULL
);
CREATE TABLE [KeyBD] (
  [LastDate] datetime NULL,
  [id] int IDENTITY(1,1) PRIMARY KEY,
  [CStatus] nvarchar(500) NULL,
  [CScope] nvarchar(500) NULL,
  [CName] nvarchar(500) NULL,
  [CustomerCity] nvarchar(500) NULL,
  [ProCnt] int NULL,
  [ccreater] nvarchar(500) NULL,
  [CustomerType] nvarchar(500) NULL,
  [cusstatus] nvarchar(500) NULL,
  [LSRCnt] int NULL,
  [LiveProCnt] int NULL,
  [ResumeID] int NULL,
  [BDName] nvarchar(500) NULL,
  [BDCompany] nvarchar(500) NULL,
  [BDSource] nvarchar(500) NULL,
  [BDStatus] nvarchar(500) NULL,
  [BDContent] nvarchar(500) NULL,
  [CreUser] int NULL,
  [CreDate] datetime NULL,
  [active] int NULL DEFAULT 1
);
CREATE TABLE [KeyCustomerList] (
  [CustomerID] int NULL,
  [ListID] int NULL
);
CREATE TABLE [KeyProjectList] (
  [ProjectID] int NULL,
  [ListID] int NULL
);
CREATE TABLE [Key58ComTemp] (
  [Phone] nvarchar(500) NULL,
  [Content] ntext NULL,
  [id] int IDENTITY(1,1) PRIMARY KEY
);
CREATE TABLE [zpresumeinfo_annex_htmlread] (
  [ZPResumeInfo_ID] int NULL,
  [A0188] int NULL
);
CREATE TABLE [KeyTodo_Annex_HtmlRead] (
  [FileName] nvarchar(500) NULL,
  [AnnexOtherID] int NULL
);
CREATE TABLE [ZPResumeInfo_Annex_Other_HtmlReadAutoSave] (
  [FileName] nvarchar(500) NULL,
  [AnnexOtherID] int NULL,
  [A0188] int NULL
);
CREATE TABLE [KeyCompanyFolder] (
  [BM0000] nvarchar(500) NULL,
  [ColOrder] int NULL,
  [CreUser] int NULL,
  [MC0000] nvarchar(500) NULL,
  [ParentBM] nvarchar(500) NULL,
  [CVCount] int NULL,
  [id] int IDENTITY(1,1) PRIMARY KEY,
  [Share] int NULL
);
CREATE TABLE [ZPZSInfoFolder] (
  [BM0000] nvarchar(500) NULL,
  [MC0000] nvarchar(500) NULL,
  [ParentBM] nvarchar(500) NULL,
  [CVCount] int NULL,
  [Share] int NULL,
  [CreUser] int NULL
);
CREATE TABLE [KeyCRXUpdateCV] (
  [A0188] int NULL,
  [flag] int NULL,
  [ModifyDate] datetime NULL,
  [ResumeID] int NULL
);
CREATE TABLE [keyprojectgroupLT] (
  [a0188] int NULL,
  [pid] int NULL,
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [Type] nvarchar(500) NULL
);
CREATE TABLE [KeyProjectClick] (
  [A0188] int NULL,
  [ClickTime] datetime NULL,
  [PID] int NULL
);
CREATE TABLE [KeyEmailSignature] (
  [A0188] int NULL,
  [Content] ntext NULL
);
CREATE TABLE [OANoticeLook] (
  [FID] int NULL,
  [A0188] int NULL,
  [LastDate] datetime NULL,
  [ID] int IDENTITY(1,1) PRIMARY KEY
);
CREATE TABLE [KeyCVPhoneCnt] (
  [A0188] int NULL,
  [CreDate] datetime NULL
);
CREATE TABLE [zpresumeinfoNH] (
  [ResumeID] int NULL,
  [CreDate] datetime NULL,
  [CreUser] int NULL
);
CREATE TABLE [KeyKPIMoney1Temp] (
  [Month51] float NULL,
  [Month121] float NULL,
  [YearTotal1] float NULL,
  [A0188] int NULL,
  [Month1] float NULL,
  [Month2] float NULL,
  [Month3] float NULL,
  [Month4] float NULL,
  [Month5] float NULL,
  [Month6] float NULL,
  [Month7] float NULL,
  [Month8] float NULL,
  [Month9] float NULL,
  [Month10] float NULL,
  [Month11] float NULL,
  [Month12] float NULL,
  [Season1] float NULL,
  [Season2] float NULL,
  [Season3] float NULL,
  [Season4] float NULL,
  [YearTotal] float NULL,
  [YearID] int NULL
);
CREATE TABLE [DocumentMapAllLog] (
  [ListID] int NULL,
  [Content] ntext NULL,
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [ModifyUser] int NULL,
  [ModifyDate] datetime NULL
);
CREATE TABLE [DEPTCompanyAllLog] (
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [Content] ntext NULL,
  [CompanyID] int NULL,
  [ModifyUser] int NULL,
  [ModifyDate] datetime NULL
);
CREATE TABLE [KeyCompanyInfo] (
  [Flag] int NULL,
  [CreUser] int NULL,
  [CreDate] datetime NULL,
  [Content] ntext NULL
);
CREATE TABLE [ySysResumeFolderAssign1] (
  [ActorID] int NULL,
  [BM0000] nvarchar(100) NULL,
  [AllowView] int NULL,
  [AllowEdit] int NULL
);
CREATE TABLE [ZPSCShare] (
  [SA0188] int NULL,
  [A0188] int NULL
);
CREATE TABLE [ZPResumeInfo_Annex_Backup] (
  [ZPResumeInfo_ID] int NULL,
  [Annex] image NULL,
  [EncodingType] nvarchar(500) NULL,
  [AnnexType] nvarchar(500) NULL
);
CREATE TABLE [LoginWebRY] (
  [A0188] int NULL,
  [LastUser] int NULL,
  [LastDate] datetime NULL,
  [IP] nvarchar(500) NULL
);
CREATE TABLE [KeyCVStatusUnconnected] (
  [ResumeID] int NULL,
  [A0188] int NULL
);
CREATE TABLE [ZPResumeInfoAutoSaveSCFolder] (
  [CVCount] int NULL,
  [BM0000] nvarchar(500) NULL
);
CREATE TABLE [KeyCustomerCusStatusSelf] (
  [CustomerID] int NULL,
  [CusStatus] nvarchar(500) NULL,
  [A0188] int NULL
);
CREATE TABLE [KeyHRWriteCVRemark] (
  [HRID] int NULL,
  [CVID] int NULL,
  [Content] ntext NULL,
  [CreDate] datetime NULL,
  [id] int IDENTITY(1,1) PRIMARY KEY
);
CREATE TABLE [keyCustomer_ZU] (
  [CustomerID] int NULL
);
CREATE TABLE [keyCustomer_TS] (
  [CustomerID] int NULL
);
CREATE TABLE [keyconnect1] (
  [FID] int NULL
);
CREATE TABLE [KeyRYMoneyCash] (
  [CustomerID] int NULL
);
CREATE TABLE [KeyProjectTZ1] (
  [CustomerID] int NULL
);
CREATE TABLE [KeyCustomer_QA] (
  [CustomerID] int NULL
);
CREATE TABLE [KeyMPC_TP] (
  [CustomerID] int NULL
);
CREATE TABLE [KeyMPC_Recommend] (
  [CustomerID] int NULL
);
CREATE TABLE [KeyMPCInterview] (
  [CustomerID] int NULL
);
CREATE TABLE [KeyMPC_LY] (
  [CustomerID] int NULL
);
CREATE TABLE [KeyPhoneRemark] (
  [Phone] nvarchar(500) NULL,
  [ListID] int NULL,
  [remark] ntext NULL
);
CREATE TABLE [KeyBD_SC] (
  [folderid] nvarchar(500) NULL,
  [BDid] int NULL,
  [Customerid] int NULL,
  [SCUser] nvarchar(500) NULL
);
CREATE TABLE [ZPSS2_1] (
  [ListID] int NULL,
  [A0188] int NULL,
  [LookTime] datetime NULL,
  [HighLightString] nvarchar(500) NULL
);
CREATE TABLE [KeyListStatusSelf] (
  [ListID] int NULL,
  [ListStatus] nvarchar(500) NULL,
  [A0188] int NULL
);
CREATE TABLE [KeyRFileName] (
  [FName] nvarchar(500) NULL,
  [ID] int IDENTITY(1,1) PRIMARY KEY
);
CREATE TABLE [ZPResumeInfoReport] (
  [id] int IDENTITY(1,1) PRIMARY KEY,
  [ResumeID] int NULL,
  [ResumeAnnexOtherID] int NULL,
  [A0101] nvarchar(500) NULL,
  [A0102] nvarchar(500) NULL,
  [A0103] nvarchar(500) NULL,
  [A0112] nvarchar(500) NULL,
  [A0118] nvarchar(500) NULL,
  [A0122] nvarchar(500) NULL,
  [A0124] nvarchar(500) NULL,
  [A0110] nvarchar(500) NULL,
  [A0111] nvarchar(500) NULL,
  [height] nvarchar(500) NULL,
  [marrySituation] nvarchar(500) NULL,
  [managerialstyle] ntext NULL,
  [character] ntext NULL,
  [salary] nvarchar(500) NULL,
  [expectSalary] nvarchar(500) NULL,
  [RCTitle] nvarchar(500) NULL,
  [evaluate] ntext NULL
);
CREATE TABLE [ZPZSInfo_Annex] (
  [ZPZSInfo_ID] int NULL,
  [Annex] image NULL,
  [EncodingType] nvarchar(500) NULL,
  [AnnexType] nvarchar(500) NULL
);
CREATE TABLE [ZPResumeInfo_Annex_TempFile] (
  [ZPResumeInfo_ID] int NULL,
  [tempfile] nvarchar(500) NULL
);
CREATE TABLE [KeyMailNote_Annex_HtmlRead] (
  [FileName] nvarchar(500) NULL,
  [AnnexOtherID] int NULL
);
CREATE TABLE [OANotice_Annex_HtmlRead] (
  [FileName] nvarchar(500) NULL,
  [AnnexOtherID] int NULL
);
CREATE TABLE [ZPResumeRDModule_HtmlRead] (
  [FileName] nvarchar(500) NULL,
  [AnnexOtherID] int NULL
);
CREATE TABLE [KeyCustomer_HT_Annex_HtmlRead] (
  [FileName] nvarchar(500) NULL,
  [AnnexOtherID] int NULL
);
CREATE TABLE [KeyCompanyCount] (
  [A0188] int NULL,
  [F1] nvarchar(500) NULL,
  [F2] nvarchar(500) NULL,
  [F3] nvarchar(500) NULL,
  [F4] nvarchar(500) NULL,
  [F5] nvarchar(500) NULL
);
CREATE TABLE [KeyTSCount] (
  [A0188] int NULL,
  [F1] nvarchar(500) NULL,
  [F2] nvarchar(500) NULL,
  [F3] nvarchar(500) NULL,
  [F4] nvarchar(500) NULL,
  [F5] nvarchar(500) NULL
);
CREATE TABLE [KeyUserCount] (
  [A0188] int NULL,
  [F1] nvarchar(500) NULL,
  [F2] nvarchar(500) NULL,
  [F3] nvarchar(500) NULL,
  [F4] nvarchar(500) NULL,
  [F5] nvarchar(500) NULL
);
CREATE TABLE [KeyConnectCount] (
  [A0188] int NULL,
  [F1] nvarchar(500) NULL,
  [F2] nvarchar(500) NULL,
  [F3] nvarchar(500) NULL,
  [F4] nvarchar(500) NULL,
  [F5] nvarchar(500) NULL,
  [F6] nvarchar(500) NULL,
  [F7] nvarchar(500) NULL,
  [F8] nvarchar(500) NULL
);
CREATE TABLE [BM_A9901] (
  [BM0000] nvarchar(500) NULL,
  [MC0000] nvarchar(500) NULL,
  [ColOrder] int NULL,
  [ParentBM] nvarchar(500) NULL
);
CREATE TABLE [KeyMatchingItem] (
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [ItemName] nvarchar(500) NULL,
  [PID] int NULL,
  [CreUser] int NULL,
  [CreDate] datetime NULL,
  [completion_tokens] nvarchar(500) NULL,
  [prompt_tokens] nvarchar(500) NULL,
  [total_tokens] nvarchar(500) NULL,
  [iBuy] nvarchar(500) NULL
);
CREATE TABLE [KeyCustomerClick] (
  [A0188] int NULL,
  [ClickTime] datetime NULL,
  [CID] int NULL
);
CREATE TABLE [KeyZSFolderAssign] (
  [BM0000] nvarchar(500) NULL,
  [A0188] int NULL
);
CREATE TABLE [KeyCustomerCompany] (
  [CustomerID] int NULL,
  [CompanyID] int NULL
);
CREATE TABLE [KeyProjectMCRecord] (
  [PID] int NULL,
  [OldMC] nvarchar(500) NULL
);
CREATE TABLE [KeyProjectLink] (
  [PRID] int NULL
);
CREATE TABLE [KeyRecommendC] (
  [PID] int NULL,
  [RID] int NULL,
  [RecA0188] int NULL,
  [RecDate] datetime NULL,
  [RecRemark] nvarchar(500) NULL
);
CREATE TABLE [KeyPipeline_SC] (
  [ProjectResumeID] int NULL,
  [FolderID] nvarchar(500) NULL
);
CREATE TABLE [keyproject_cc_r_n] (
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [CCID] int NULL,
  [LastDate] datetime NULL,
  [PID] int NULL,
  [NewContent] ntext NULL,
  [LastUser] int NULL,
  [Type] nvarchar(500) NULL,
  [F1] nvarchar(500) NULL,
  [F2] nvarchar(500) NULL,
  [F3] nvarchar(500) NULL,
  [CCStatus] nvarchar(500) NULL,
  [F4] nvarchar(500) NULL,
  [F5] nvarchar(500) NULL,
  [F6] nvarchar(500) NULL,
  [F7] nvarchar(500) NULL,
  [F8] nvarchar(500) NULL
);
CREATE TABLE [KeyDeptResultTZ1] (
  [CreUser] int NULL
);
CREATE TABLE [KeyTodo] (
  [ModifyTime] datetime NULL,
  [ExpireTime] datetime NULL,
  [id] int IDENTITY(1,1) PRIMARY KEY,
  [MainUser] nvarchar(500) NULL,
  [UrgencyLevel] nvarchar(500) NULL,
  [CreTime] datetime NULL,
  [title] nvarchar(500) NULL,
  [starttime] datetime NULL,
  [OverFlag] int NULL,
  [Progress] nvarchar(500) NULL,
  [FollowUser] nvarchar(500) NULL,
  [CreUser] int NULL,
  [OtherUser] nvarchar(500) NULL,
  [ShareUser] nvarchar(500) NULL,
  [ReadUser] nvarchar(500) NULL,
  [DelFlag] int NULL,
  [Remark] nvarchar(500) NULL
);
CREATE TABLE [KeyEasemobUser] (
  [id] int IDENTITY(1,1) PRIMARY KEY,
  [CMobile] nvarchar(500) NULL,
  [CName] nvarchar(500) NULL,
  [CCompany] nvarchar(500) NULL,
  [CDuty] nvarchar(500) NULL,
  [PW] nvarchar(500) NULL
);
CREATE TABLE [BM_DocumentMapAllLog] (
  [NodeID] int NULL,
  [NodeName] nvarchar(500) NULL,
  [OPerateName] nvarchar(500) NULL,
  [OperateUser] nvarchar(500) NULL,
  [OperateDate] datetime NULL
);
CREATE TABLE [BM_DocumentMapAllHistory] (
  [LogID] int NULL,
  [ListID] int NULL,
  [ResumeCnt] int NULL,
  [BossName] nvarchar(500) NULL,
  [BossID] int NULL,
  [BM0000] nvarchar(500) NULL,
  [MC0000] nvarchar(500) NULL,
  [ParentBM] nvarchar(500) NULL,
  [Grade] nvarchar(500) NULL,
  [PYDM] nvarchar(500) NULL,
  [EndMark] nvarchar(500) NULL,
  [enus] nvarchar(500) NULL,
  [zhtw] nvarchar(500) NULL,
  [ColOrder] int NULL,
  [CreUser] int NULL,
  [Remark] ntext NULL,
  [Tags] nvarchar(500) NULL,
  [Titles] nvarchar(500) NULL,
  [HighFlag] int NULL,
  [Expanded] nvarchar(500) NULL
);
CREATE TABLE [KeyJK_5] (
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [KeyWord] nvarchar(500) NULL,
  [Flag] int NULL,
  [A0188] int NULL
);
CREATE TABLE [ySysFuncframe] (
  [Func_Code] nvarchar(500) NULL,
  [moduleid] nvarchar(500) NULL,
  [func_name] nvarchar(500) NULL,
  [func_parent] nvarchar(500) NULL
);
-- Functions given to a role (TWebUser.HaveRight, Role.GetFunctionPermission).
CREATE TABLE [ySysFuncAssign] (
  [ActorID] int NULL,
  [Func_Code] nvarchar(500) NULL
);
CREATE TABLE [ySysmoduleinfo] (
  [moduleId] nvarchar(500) NULL,
  [moduleName] nvarchar(500) NULL
);
-- Modules and functions LoadFuncFrameTree (BasicLogic.LoadTrees.cs) lists, and the rights the code checks (TWebUser.HaveRight,
-- HavePageRight) under them: a function's parent is its code less the last two digits; names as the code gives them, else the code.
INSERT INTO [ySysmoduleinfo] ([moduleId], [moduleName]) VALUES ('00', '00'), ('03', '03'), ('04', '04'), ('11', '11'), ('12', '12'), ('19', '19'), ('23', '23'), ('24', '24'), ('25', '25'), ('26', '26');
INSERT INTO [ySysFuncframe] ([Func_Code], [moduleid], [func_name], [func_parent]) VALUES
  ('0001', '00', '0001', '00'),
  ('000102', '00', N'角色定义', '0001'),
  ('000103', '00', N'权限管理', '0001'),
  ('0002', '00', '0002', '00'),
  ('000202', '00', '000202', '0002'),
  ('00020201', '00', '00020201', '000202'),
  ('00020202', '00', '00020202', '000202'),
  ('00020203', '00', '00020203', '000202'),
  ('000206', '00', '000206', '0002'),
  ('0004', '00', '0004', '00'),
  ('000401', '00', '000401', '0004'),
  ('0301', '03', '0301', '03'),
  ('030101', '03', '030101', '0301'),
  ('0401', '04', '0401', '04'),
  ('040101', '04', '040101', '0401'),
  ('1105', '11', '1105', '11'),
  ('110502', '11', '110502', '1105'),
  ('11050205', '11', '11050205', '110502'),
  ('11050230', '11', N'修改呈现资料', '110502'),
  ('11050233', '11', N'生成报告文件', '110502'),
  ('11050282', '11', '11050282', '110502'),
  ('11050286', '11', N'所有人才', '110502'),
  ('11050289', '11', '11050289', '110502'),
  ('11050290', '11', '11050290', '110502'),
  ('11050291', '11', N'行业搜索过滤', '110502'),
  ('110503', '11', '110503', '1105'),
  ('11050307', '11', '11050307', '110503'),
  ('11050323', '11', '11050323', '110503'),
  ('11050325', '11', '11050325', '110503'),
  ('110505', '11', '110505', '1105'),
  ('1120', '11', '1120', '11'),
  ('112002', '11', '112002', '1120'),
  ('112003', '11', '112003', '1120'),
  ('112006', '11', '112006', '1120'),
  ('1220', '12', '1220', '12'),
  ('1222', '12', '1222', '12'),
  ('1224', '12', '1224', '12'),
  ('1226', '12', '1226', '12'),
  ('1228', '12', '1228', '12'),
  ('1230', '12', '1230', '12'),
  ('1232', '12', '1232', '12'),
  ('1250', '12', '1250', '12'),
  ('1280', '12', '1280', '12'),
  ('1901', '19', '1901', '19'),
  ('190102', '19', '190102', '1901'),
  ('2310', '23', '2310', '23'),
  ('231001', '23', '231001', '2310'),
  ('23100101', '23', '23100101', '231001'),
  ('23100103', '23', '23100103', '231001'),
  ('23100104', '23', N'退票', '231001'),
  ('23100108', '23', '23100108', '231001'),
  ('23100110', '23', '23100110', '231001'),
  ('23100197', '23', '23100197', '231001'),
  ('23100198', '23', '23100198', '231001'),
  ('23100199', '23', '23100199', '231001'),
  ('2401', '24', '2401', '24'),
  ('240101', '24', '240101', '2401'),
  ('24010103', '24', '24010103', '240101'),
  ('24010106', '24', '24010106', '240101'),
  ('2401010606', '24', N'删除客户联系人', '24010106'),
  ('2401010608', '24', '2401010608', '24010106'),
  ('24010108', '24', '24010108', '240101'),
  ('2401010806', '24', '2401010806', '24010108'),
  ('24010112', '24', '24010112', '240101'),
  ('2401011203', '24', N'删除合同', '24010112'),
  ('24010132', '24', '24010132', '240101'),
  ('24010140', '24', '24010140', '240101'),
  ('24010150', '24', '24010150', '240101'),
  ('24010155', '24', N'修改节点记录', '240101'),
  ('24010156', '24', N'删除节点记录', '240101'),
  ('24010157', '24', '24010157', '240101'),
  ('24010160', '24', '24010160', '240101'),
  ('240102', '24', '240102', '2401'),
  ('24010202', '24', N'编辑项目', '240102'),
  ('24010203', '24', '24010203', '240102'),
  ('24010208', '24', '24010208', '240102'),
  ('24010209', '24', '24010209', '240102'),
  ('24010212', '24', '24010212', '240102'),
  ('2401021202', '24', '2401021202', '24010212'),
  ('2401021204', '24', '2401021204', '24010212'),
  ('2401021206', '24', '2401021206', '24010212'),
  ('2401021208', '24', '2401021208', '24010212'),
  ('24010215', '24', '24010215', '240102'),
  ('2401021506', '24', '2401021506', '24010215'),
  ('24010229', '24', '24010229', '240102'),
  ('24010230', '24', '24010230', '240102'),
  ('24010240', '24', '24010240', '240102'),
  ('24010251', '24', '24010251', '240102'),
  ('24010260', '24', '24010260', '240102'),
  ('24010264', '24', '24010264', '240102'),
  ('24010275', '24', '24010275', '240102'),
  ('24010278', '24', '24010278', '240102'),
  ('24010282', '24', '24010282', '240102'),
  ('24010285', '24', N'操作高亮', '240102'),
  ('2501', '25', '2501', '25'),
  ('2502', '25', '2502', '25'),
  ('250202', '25', '250202', '2502'),
  ('25020205', '25', '25020205', '250202'),
  ('250203', '25', '250203', '2502'),
  ('25020315', '25', '25020315', '250203'),
  ('2601', '26', '2601', '26'),
  ('260107', '26', '260107', '2601'),
  ('26010701', '26', '26010701', '260107'),
  ('26010702', '26', '26010702', '260107'),
  ('26010703', '26', N'删除公告', '260107'),
  ('260108', '26', '260108', '2601'),
  ('26010805', '26', '26010805', '260108'),
  ('260114', '26', '260114', '2601'),
  ('26011402', '26', '26011402', '260114'),
  ('26011404', '26', '26011404', '260114'),
  ('260116', '26', '260116', '2601'),
  ('26011602', '26', N'审批请假', '260116'),
  ('26011604', '26', '26011604', '260116'),
  ('260130', '26', '260130', '2601'),
  ('260155', '26', '260155', '2601'),
  ('26015502', '26', '26015502', '260155'),
  ('26015503', '26', '26015503', '260155'),
  ('260159', '26', N'导出候选人信息', '2601'),
  ('260161', '26', '260161', '2601'),
  ('260170', '26', '260170', '2601'),
  ('260179', '26', '260179', '2601');
CREATE TABLE [ySysTableType] (
  [TableTypeID] int NULL
);
CREATE TABLE [ySysColumnAssign] (
  [ActorID] int NULL,
  [ColumnID] int NULL
);
CREATE TABLE [deptlog] (
  [logtime] datetime NULL,
  [actions] nvarchar(500) NULL,
  [oldcode] nvarchar(500) NULL,
  [newcode] nvarchar(500) NULL,
  [actors] nvarchar(500) NULL
);
CREATE TABLE [BM_DEPTCompanyAllHistory] (
  [LogID] int NULL,
  [CompanyID] int NULL,
  [ResumeCnt] int NULL,
  [BossName] nvarchar(500) NULL,
  [BossID] int NULL,
  [BM0000] nvarchar(500) NULL,
  [MC0000] nvarchar(500) NULL,
  [ParentBM] nvarchar(500) NULL,
  [Grade] nvarchar(500) NULL,
  [PYDM] nvarchar(500) NULL,
  [EndMark] nvarchar(500) NULL,
  [enus] nvarchar(500) NULL,
  [zhtw] nvarchar(500) NULL,
  [ColOrder] int NULL,
  [CreUser] int NULL,
  [Remark] ntext NULL,
  [Tags] nvarchar(500) NULL,
  [Titles] nvarchar(500) NULL
);
CREATE TABLE [keyphonelist] (
  [userid] int NULL,
  [call_start] nvarchar(500) NULL,
  [call_end] nvarchar(500) NULL,
  [time_span] nvarchar(500) NULL,
  [callFlag] int NULL,
  [ResumeID] int NULL,
  [ResumeName] nvarchar(500) NULL
);
CREATE TABLE [ZPResumeInfo_3_Backup] (
  [ResumeID] int NULL,
  [Content] ntext NULL
);
CREATE TABLE [zpresumeinfoDel] (
  [FID] int NULL,
  [A0188] int NULL,
  [DelDate] datetime NULL
);
CREATE TABLE [KeyRYAddResumeTZ] (
  [A0188] int NULL,
  [DT] nvarchar(500) NULL,
  [F1] nvarchar(500) NULL
);
CREATE TABLE [KeyAttentionedListSelf] (
  [Type] nvarchar(500) NULL,
  [ResumeID] int NULL,
  [FID] int NULL
);
CREATE TABLE [ZPResumeProjectAutoSave] (
  [YearB] nvarchar(50) NULL,
  [YearE] nvarchar(500) NULL,
  [Project] nvarchar(500) NULL,
  [Title] nvarchar(500) NULL,
  [detail] nvarchar(500) NULL,
  [IsCur] int NULL,
  [ResumeID] int NULL
);
CREATE TABLE [KeyLastAddProjectCustomer] (
  [CustomerID] int NULL,
  [A0188] int NULL
);
CREATE TABLE [KeyCustomerSCFolder] (
  [CVCount] int NULL,
  [BM0000] nvarchar(500) NULL,
  [MC0000] nvarchar(500) NULL,
  [ParentBM] nvarchar(500) NULL,
  [CreUser] int NULL,
  [ColOrder] int NULL
);
CREATE TABLE [KeyMappingCandidatNote] (
  [Remark] ntext NULL,
  [MappingID] int NULL,
  [ResumeID] int NULL,
  [MappingType] nvarchar(500) NULL
);
CREATE TABLE [zplistinfodel] (
  [FID] int NULL,
  [A0188] int NULL,
  [DelDate] datetime NULL
);
CREATE TABLE [KeyRYAddListTZ] (
  [A0188] int NULL,
  [DT] nvarchar(500) NULL,
  [F1] nvarchar(500) NULL
);
CREATE TABLE [KeyProjectCC_5] (
  [AnnexOtherID] int NULL,
  [CCID] int NULL,
  [Content] ntext NULL,
  [CCAnnexOtherID] int NULL
);
CREATE TABLE [ZPResumeInfo_AnnexAutoSave] (
  [ZPResumeInfo_ID] int NULL,
  [Annex] image NULL,
  [EncodingType] nvarchar(500) NULL,
  [AnnexType] nvarchar(500) NULL
);
CREATE TABLE [KeyProject_CC_Annex_HtmlRead] (
  [FileName] nvarchar(500) NULL,
  [CCID] int NULL
);
CREATE TABLE [KeyProject_CC_Annex] (
  [Annex] image NULL,
  [FileType] nvarchar(500) NULL,
  [EncodingType] nvarchar(500) NULL,
  [id] int IDENTITY(1,1) PRIMARY KEY
);
CREATE TABLE [ZPSS2_2] (
  [ListID] int NULL,
  [A0188] int NULL,
  [CopyTime] datetime NULL,
  [HighLightString] nvarchar(500) NULL
);
CREATE TABLE [KeyZSCount] (
  [F6] nvarchar(500) NULL,
  [A0188] int NULL
);
CREATE TABLE [caiTaskStatus] (
  [ID] int IDENTITY(1,1) PRIMARY KEY
);
CREATE TABLE [KeyProject_CC] (
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [F3] nvarchar(500) NULL,
  [A0204MC] nvarchar(500) NULL,
  [F4MC] nvarchar(500) NULL,
  [CCName] nvarchar(500) NULL,
  [F1] nvarchar(500) NULL,
  [F13] nvarchar(500) NULL,
  [F2] nvarchar(500) NULL,
  [F6] nvarchar(500) NULL,
  [CVStatus] nvarchar(500) NULL,
  [F4] nvarchar(500) NULL,
  [A0204] nvarchar(500) NULL,
  [CCZW] nvarchar(500) NULL,
  [CCC] nvarchar(500) NULL,
  [F4ID] nvarchar(500) NULL,
  [WorkCount] int NULL,
  [F8] nvarchar(500) NULL,
  [CCEmail] nvarchar(500) NULL,
  [A0188] int NULL,
  [A9901] nvarchar(500) NULL,
  [LastDate] datetime NULL,
  [AnnexCount] int NULL,
  [RemarkCount] int NULL,
  [CCSex] nvarchar(500) NULL,
  [school] nvarchar(500) NULL,
  [ToDoCnt] int NULL,
  [ProCnt] int NULL,
  [EMailCnt] int NULL,
  [SCCount] int NULL
);
CREATE TABLE [KeyProject_CC_SC] (
  [FolderID] nvarchar(500) NULL,
  [CCID] int NULL
);
CREATE TABLE [ySysListFolderAssign] (
  [BM0000] nvarchar(500) NULL,
  [ActorID] int NULL
);
CREATE TABLE [BM_School] (
  [MC0000] nvarchar(500) NULL
);
CREATE TABLE [BM_Major] (
  [MC0000] nvarchar(500) NULL
);
CREATE TABLE [KeyStatisticsCustomrAssign] (
  [Dept_Code] nvarchar(500) NULL,
  [RoleID] int NULL
);
CREATE TABLE [ySysCustomerFolderAssign] (
  [BM0000] nvarchar(500) NULL,
  [A0188] int NULL
);
CREATE TABLE [ySysCompanyFolderAssign] (
  [BM0000] nvarchar(500) NULL,
  [A0188] int NULL
);
CREATE TABLE [BM_AM] (
  [BM0000] nvarchar(500) NULL,
  [MC0000] nvarchar(500) NULL
);
CREATE TABLE [BM_KeyProjectResume_Status] (
  [BM0000] nvarchar(500) NULL,
  [MC0000] nvarchar(500) NULL
);
CREATE TABLE [KeyHHGuid] (
  [GuidID] int NULL
);
CREATE TABLE [keyrpoject_ly] (
  [id] int IDENTITY(1,1) PRIMARY KEY,
  [PID] int NULL,
  [ResumeID] int NULL
);
CREATE TABLE [keyproject_bj] (
  [ID] int IDENTITY(1,1) PRIMARY KEY
);
CREATE TABLE [KeyPR_RecommendEnd] (
  [ID] int IDENTITY(1,1) PRIMARY KEY
);
CREATE TABLE [keyproject_bj1] (
  [ID] int IDENTITY(1,1) PRIMARY KEY
);
CREATE TABLE [KeyProjectDel] (
  [ProjectID] int NULL,
  [DelA0188] int NULL,
  [DelDate] datetime NULL
);
CREATE TABLE [KeyProject_History] (
  [value] float NULL
);
CREATE TABLE [KeyMailNote_SC] (
  [EMailID] int NULL,
  [SCUser] nvarchar(500) NULL,
  [FolderBM] nvarchar(500) NULL
);
CREATE TABLE [KeyPay_R_N] (
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [PayID] int NULL,
  [NewContent] ntext NULL,
  [LastUser] int NULL,
  [LastDate] datetime NULL,
  [Type] nvarchar(500) NULL,
  [F1] nvarchar(500) NULL,
  [F2] nvarchar(500) NULL,
  [F3] nvarchar(500) NULL,
  [F4] nvarchar(500) NULL,
  [F5] nvarchar(500) NULL,
  [F6] nvarchar(500) NULL,
  [F7] nvarchar(500) NULL,
  [F8] nvarchar(500) NULL,
  [F9] nvarchar(500) NULL,
  [F10] nvarchar(500) NULL,
  [F11] nvarchar(500) NULL,
  [F12] nvarchar(500) NULL
);
CREATE TABLE [KeyA01_R_N] (
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [A0188] int NULL,
  [NewContent] ntext NULL,
  [LastUser] int NULL,
  [LastDate] datetime NULL,
  [Type] nvarchar(500) NULL,
  [F1] nvarchar(500) NULL,
  [F2] nvarchar(500) NULL,
  [F3] nvarchar(500) NULL,
  [F4] nvarchar(500) NULL,
  [F5] nvarchar(500) NULL,
  [F6] nvarchar(500) NULL,
  [F7] nvarchar(500) NULL,
  [F8] nvarchar(500) NULL,
  [F9] nvarchar(500) NULL,
  [F10] nvarchar(500) NULL,
  [F11] nvarchar(500) NULL,
  [F12] nvarchar(500) NULL
);
CREATE TABLE [KeyNeedContact] (
  [ResumeID] int NULL,
  [CreUser] int NULL,
  [CreDate] datetime NULL
);
CREATE TABLE [KeyOnlineAccount] (
  [LastTime] datetime NULL,
  [A0188] int NULL
);
CREATE TABLE [KeyPhoneOwner] (
  [PhoneN] nvarchar(500) NULL,
  [PhoneUrl] nvarchar(500) NULL,
  [Owner] nvarchar(500) NULL
);
CREATE TABLE [KeyProjectCustomer] (
  [NewContent] ntext NULL,
  [pid] int NULL,
  [LastDate] datetime NULL
);
CREATE TABLE [KeyProject_CC1] (
  [Date] datetime NULL,
  [PID] int NULL
);
CREATE TABLE [KeyDeptResultPipelineTZ1] (
  [CreUser] int NULL
);
CREATE TABLE [KeyPR_IV_Over] (
  [A0188] int NULL,
  [CreDate] datetime NULL
);
CREATE TABLE [KeyProjectReport1] (
  [ProjectID] int NULL,
  [F1] nvarchar(500) NULL,
  [F3] nvarchar(500) NULL,
  [F5] nvarchar(500) NULL,
  [F7] nvarchar(500) NULL,
  [F9] nvarchar(500) NULL,
  [F11] nvarchar(500) NULL,
  [F13] nvarchar(500) NULL,
  [CreUser] int NULL
);
CREATE TABLE [KeyHYS] (
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [HName] nvarchar(500) NULL
);
CREATE TABLE [KeyKQRY] (
  [A0188] int NULL,
  [KQYM] nvarchar(500) NULL,
  [KQYMD] nvarchar(500) NULL
);
CREATE TABLE [KeyLockComputerRY] (
  [A0188] int NULL
);
CREATE TABLE [KeyRegisterSMS] (
  [phone] nvarchar(500) NULL,
  [Code] nvarchar(500) NULL,
  [SMSTime] datetime NULL
);
CREATE TABLE [AICallJobTaskInfo] (
  [AICallScriptInfoID] int NULL,
  [pid] int NULL,
  [scriptId] nvarchar(500) NULL,
  [jobGroupId] int NULL,
  [createUserid] int NULL,
  [createTime] datetime NULL,
  [updateTime] datetime NULL
);
CREATE TABLE [KeyDeptCustomrAssign] (
  [Dept_Code] nvarchar(500) NULL,
  [RoleID] int NULL
);
CREATE TABLE [ZPResumeInfoRF] (
  [ResumeID] int NULL
);

CREATE TABLE [KeyAppRegedit] (
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [Name] nvarchar(500) NULL,
  [Company] nvarchar(500) NULL,
  [Email] nvarchar(500) NULL,
  [Title] nvarchar(500) NULL,
  [Mobile] nvarchar(500) NULL,
  [Guid] nvarchar(500) NULL,
  [RegDate] datetime NULL
);
-- Built-in Administrator (the code treats A0188 = -99 as a user) and its department.
insert into B01 (Dept_Code, Content) values ('01', 'SelsaRio');
insert into A01 (A0188, A0101, A0190, Dept_Code, A0191, Deleted, LoginErrCnt) values (-99, 'Administrator', 'Administrator', '01', 1, 0, 0);
-- Parameter rows read without a missing-row check (CandidateLogic.AddAttentioned.cs).
insert into ySysParams (ParamName, ParamValue, EditFormat) values ('CVAttentionedFlag', '0', '0');
CREATE TABLE [BM_Title] (
  [BM0000] nvarchar(500) NULL,
  [MC0000] nvarchar(500) NULL,
  [ParentBM] nvarchar(500) NULL,
  [ColOrder] int NULL
);
CREATE TABLE [BM_CVF2] (
  [BM0000] nvarchar(500) NULL,
  [MC0000] nvarchar(500) NULL,
  [ParentBM] nvarchar(500) NULL,
  [ColOrder] int NULL
);
CREATE TABLE [BM_Language] (
  [BM0000] nvarchar(500) NULL,
  [MC0000] nvarchar(500) NULL,
  [ParentBM] nvarchar(500) NULL,
  [ColOrder] int NULL
);
CREATE TABLE [BM_Nation] (
  [BM0000] nvarchar(500) NULL,
  [MC0000] nvarchar(500) NULL,
  [ParentBM] nvarchar(500) NULL,
  [ColOrder] int NULL
);
CREATE TABLE [BM_CVStatus] (
  [BM0000] nvarchar(500) NULL,
  [MC0000] nvarchar(500) NULL,
  [ParentBM] nvarchar(500) NULL,
  [ColOrder] int NULL
);
CREATE TABLE [BM_CUStatus] (
  [BM0000] nvarchar(500) NULL,
  [MC0000] nvarchar(500) NULL,
  [ParentBM] nvarchar(500) NULL,
  [ColOrder] int NULL
);
CREATE TABLE [BM_TodoCategory] (
  [BM0000] nvarchar(500) NULL,
  [MC0000] nvarchar(500) NULL,
  [ParentBM] nvarchar(500) NULL,
  [ColOrder] int NULL
);
CREATE TABLE [BM_RecommendReport] (
  [BM0000] nvarchar(500) NULL,
  [MC0000] nvarchar(500) NULL,
  [ParentBM] nvarchar(500) NULL,
  [ColOrder] int NULL
);
CREATE TABLE [BM_JD] (
  [BM0000] nvarchar(500) NULL,
  [MC0000] nvarchar(500) NULL,
  [ParentBM] nvarchar(500) NULL,
  [ColOrder] int NULL
);
CREATE TABLE [BM_RF] (
  [BM0000] nvarchar(500) NULL,
  [MC0000] nvarchar(500) NULL,
  [ParentBM] nvarchar(500) NULL,
  [ColOrder] int NULL
);
CREATE TABLE [KeyToDoSCFolder] (
  [BM0000] nvarchar(500) NULL,
  [MC0000] nvarchar(500) NULL,
  [ParentBM] nvarchar(500) NULL,
  [CreUser] int NULL,
  [ColOrder] int NULL,
  [CVCount] int NULL
);
CREATE TABLE [KeyProjectSCFolder] (
  [BM0000] nvarchar(500) NULL,
  [MC0000] nvarchar(500) NULL,
  [ParentBM] nvarchar(500) NULL,
  [CreUser] int NULL,
  [ColOrder] int NULL,
  [CVCount] int NULL
);
CREATE TABLE [KeyPipelineSCFolder] (
  [BM0000] nvarchar(500) NULL,
  [MC0000] nvarchar(500) NULL,
  [ParentBM] nvarchar(500) NULL,
  [CreUser] int NULL,
  [ColOrder] int NULL,
  [CVCount] int NULL
);
CREATE TABLE [KeyMailNoteSCFolder] (
  [BM0000] nvarchar(500) NULL,
  [MC0000] nvarchar(500) NULL,
  [ParentBM] nvarchar(500) NULL,
  [CreUser] int NULL,
  [ColOrder] int NULL,
  [CVCount] int NULL
);
CREATE TABLE [KeyFavorSearch] (
  [ID] int IDENTITY(1,1) PRIMARY KEY,
  [A0188] int NULL,
  [Panel] nvarchar(500) NULL,
  [FavorName] nvarchar(500) NULL,
  [FavorOption] ntext NULL,
  [CreTime] datetime NULL
);
