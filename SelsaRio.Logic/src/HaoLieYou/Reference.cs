namespace SelsaRio.Logic.HaoLieYou {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1015")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class KeyProject {
        
        private System.Nullable<int> idField;
        
        private System.Nullable<int> pCustomerField;
        
        private System.Nullable<System.DateTime> pBeginField;
        
        private System.Nullable<System.DateTime> pEndField;
        
        private System.Nullable<System.DateTime> pCreateTimeField;
        
        private System.Nullable<int> pOrderField;
        
        private System.Nullable<int> cCCntField;
        
        private System.Nullable<int> cVCntField;
        
        private System.Nullable<int> iV1CntField;
        
        private System.Nullable<int> iV3CntField;
        
        private System.Nullable<int> iV4CntField;
        
        private System.Nullable<int> reCntField;
        
        private System.Nullable<int> lYCntField;
        
        private System.Nullable<int> annexCountField;
        
        private System.Nullable<System.DateTime> lastUpdateDateField;
        
        private System.Nullable<int> pCManagerIDField;
        
        private System.Nullable<int> remarkCntField;
        
        private string a0204Field;
        
        private string a0205Field;
        
        private System.Nullable<int> isHaoLieYouField;
        
        private System.Nullable<int> mainConsultantField;
        
        private System.Nullable<int> matchCntField;
        
        private string pCManagerField;
        
        private string pCreaterField;
        
        private string pEditerField;
        
        private string pGA0101Field;
        
        private string planTypeField;
        
        private string pMoneyField;
        
        private string pNameField;
        
        private string pNumberField;
        
        private string pPayField;
        
        private string pResponseField;
        
        private System.Nullable<int> priorityagentField;
        
        private string pStatusField;
        
        private System.Nullable<int> rateField;
        
        private string requirementField;
        
        private System.Nullable<int> salaryEndField;
        
        private System.Nullable<int> salaryFromField;
        
        private string status1Field;
        
        private string tagsField;
        
        private System.Nullable<int> tCCntField;
        
        private System.Nullable<int> todocntField;
        
        private System.Nullable<int> annualSalaryEndField;
        
        private System.Nullable<int> annualSalaryFromField;
        
        private System.Nullable<int> basicSalaryEndField;
        
        private System.Nullable<int> basicSalaryFromField;
        
        private System.Nullable<int> bDUserField;
        
        private string educationField;
        
        private System.Nullable<int> eMailCntField;
        
        private string f1Field;
        
        private string f2Field;
        
        private string f3Field;
        
        private string f4Field;
        
        private string f5Field;
        
        private string f6Field;
        
        private string f7Field;
        
        private string f8Field;
        
        private string f9Field;
        
        private string fT1Field;
        
        private string fT2Field;
        
        private string fT3Field;
        
        private string fT4Field;
        
        private string fT5Field;
        
        private System.Nullable<int> hLYPIDField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> PCustomer {
            get {
                return this.pCustomerField;
            }
            set {
                this.pCustomerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> PBegin {
            get {
                return this.pBeginField;
            }
            set {
                this.pBeginField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> PEnd {
            get {
                return this.pEndField;
            }
            set {
                this.pEndField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> PCreateTime {
            get {
                return this.pCreateTimeField;
            }
            set {
                this.pCreateTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> POrder {
            get {
                return this.pOrderField;
            }
            set {
                this.pOrderField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> CCCnt {
            get {
                return this.cCCntField;
            }
            set {
                this.cCCntField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> CVCnt {
            get {
                return this.cVCntField;
            }
            set {
                this.cVCntField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> IV1Cnt {
            get {
                return this.iV1CntField;
            }
            set {
                this.iV1CntField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> IV3Cnt {
            get {
                return this.iV3CntField;
            }
            set {
                this.iV3CntField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> IV4Cnt {
            get {
                return this.iV4CntField;
            }
            set {
                this.iV4CntField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> ReCnt {
            get {
                return this.reCntField;
            }
            set {
                this.reCntField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> LYCnt {
            get {
                return this.lYCntField;
            }
            set {
                this.lYCntField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> AnnexCount {
            get {
                return this.annexCountField;
            }
            set {
                this.annexCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> LastUpdateDate {
            get {
                return this.lastUpdateDateField;
            }
            set {
                this.lastUpdateDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> PCManagerID {
            get {
                return this.pCManagerIDField;
            }
            set {
                this.pCManagerIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> RemarkCnt {
            get {
                return this.remarkCntField;
            }
            set {
                this.remarkCntField = value;
            }
        }
        
        public string A0204 {
            get {
                return this.a0204Field;
            }
            set {
                this.a0204Field = value;
            }
        }
        
        public string A0205 {
            get {
                return this.a0205Field;
            }
            set {
                this.a0205Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> IsHaoLieYou {
            get {
                return this.isHaoLieYouField;
            }
            set {
                this.isHaoLieYouField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> MainConsultant {
            get {
                return this.mainConsultantField;
            }
            set {
                this.mainConsultantField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> MatchCnt {
            get {
                return this.matchCntField;
            }
            set {
                this.matchCntField = value;
            }
        }
        
        public string PCManager {
            get {
                return this.pCManagerField;
            }
            set {
                this.pCManagerField = value;
            }
        }
        
        public string PCreater {
            get {
                return this.pCreaterField;
            }
            set {
                this.pCreaterField = value;
            }
        }
        
        public string PEditer {
            get {
                return this.pEditerField;
            }
            set {
                this.pEditerField = value;
            }
        }
        
        public string PGA0101 {
            get {
                return this.pGA0101Field;
            }
            set {
                this.pGA0101Field = value;
            }
        }
        
        public string PlanType {
            get {
                return this.planTypeField;
            }
            set {
                this.planTypeField = value;
            }
        }
        
        public string PMoney {
            get {
                return this.pMoneyField;
            }
            set {
                this.pMoneyField = value;
            }
        }
        
        public string PName {
            get {
                return this.pNameField;
            }
            set {
                this.pNameField = value;
            }
        }
        
        public string PNumber {
            get {
                return this.pNumberField;
            }
            set {
                this.pNumberField = value;
            }
        }
        
        public string PPay {
            get {
                return this.pPayField;
            }
            set {
                this.pPayField = value;
            }
        }
        
        public string PResponse {
            get {
                return this.pResponseField;
            }
            set {
                this.pResponseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> priorityagent {
            get {
                return this.priorityagentField;
            }
            set {
                this.priorityagentField = value;
            }
        }
        
        public string PStatus {
            get {
                return this.pStatusField;
            }
            set {
                this.pStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> Rate {
            get {
                return this.rateField;
            }
            set {
                this.rateField = value;
            }
        }
        
        public string Requirement {
            get {
                return this.requirementField;
            }
            set {
                this.requirementField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> salaryEnd {
            get {
                return this.salaryEndField;
            }
            set {
                this.salaryEndField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> salaryFrom {
            get {
                return this.salaryFromField;
            }
            set {
                this.salaryFromField = value;
            }
        }
        
        public string Status1 {
            get {
                return this.status1Field;
            }
            set {
                this.status1Field = value;
            }
        }
        
        public string Tags {
            get {
                return this.tagsField;
            }
            set {
                this.tagsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> TCCnt {
            get {
                return this.tCCntField;
            }
            set {
                this.tCCntField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> todocnt {
            get {
                return this.todocntField;
            }
            set {
                this.todocntField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> annualSalaryEnd {
            get {
                return this.annualSalaryEndField;
            }
            set {
                this.annualSalaryEndField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> annualSalaryFrom {
            get {
                return this.annualSalaryFromField;
            }
            set {
                this.annualSalaryFromField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> basicSalaryEnd {
            get {
                return this.basicSalaryEndField;
            }
            set {
                this.basicSalaryEndField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> basicSalaryFrom {
            get {
                return this.basicSalaryFromField;
            }
            set {
                this.basicSalaryFromField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> BDUser {
            get {
                return this.bDUserField;
            }
            set {
                this.bDUserField = value;
            }
        }
        
        public string Education {
            get {
                return this.educationField;
            }
            set {
                this.educationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> EMailCnt {
            get {
                return this.eMailCntField;
            }
            set {
                this.eMailCntField = value;
            }
        }
        
        public string F1 {
            get {
                return this.f1Field;
            }
            set {
                this.f1Field = value;
            }
        }
        
        public string F2 {
            get {
                return this.f2Field;
            }
            set {
                this.f2Field = value;
            }
        }
        
        public string F3 {
            get {
                return this.f3Field;
            }
            set {
                this.f3Field = value;
            }
        }
        
        public string F4 {
            get {
                return this.f4Field;
            }
            set {
                this.f4Field = value;
            }
        }
        
        public string F5 {
            get {
                return this.f5Field;
            }
            set {
                this.f5Field = value;
            }
        }
        
        public string F6 {
            get {
                return this.f6Field;
            }
            set {
                this.f6Field = value;
            }
        }
        
        public string F7 {
            get {
                return this.f7Field;
            }
            set {
                this.f7Field = value;
            }
        }
        
        public string F8 {
            get {
                return this.f8Field;
            }
            set {
                this.f8Field = value;
            }
        }
        
        public string F9 {
            get {
                return this.f9Field;
            }
            set {
                this.f9Field = value;
            }
        }
        
        public string FT1 {
            get {
                return this.fT1Field;
            }
            set {
                this.fT1Field = value;
            }
        }
        
        public string FT2 {
            get {
                return this.fT2Field;
            }
            set {
                this.fT2Field = value;
            }
        }
        
        public string FT3 {
            get {
                return this.fT3Field;
            }
            set {
                this.fT3Field = value;
            }
        }
        
        public string FT4 {
            get {
                return this.fT4Field;
            }
            set {
                this.fT4Field = value;
            }
        }
        
        public string FT5 {
            get {
                return this.fT5Field;
            }
            set {
                this.fT5Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> HLYPID {
            get {
                return this.hLYPIDField;
            }
            set {
                this.hLYPIDField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1015")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class ZPResumeInfo_Annex_Other {
        
        private int idField;
        
        private int zPResumeInfo_IDField;
        
        private string fileNameField;
        
        private string fileTypeField;
        
        private byte[] annexField;
        
        private System.Nullable<int> shareField;
        
        private System.Nullable<int> creUserField;
        
        private string rCD_URLField;
        
        private string annexTypeField;
        
        private System.Nullable<System.DateTime> creDateField;
        
        private System.Nullable<int> fileSizeField;
        
        private byte[] annex1Field;
        
        private string encodingTypeField;
        
        private string fileType1Field;
        
        private System.Nullable<int> resumeContentFlagField;
        
        private System.Nullable<int> typeField;
        
        public int ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        public int ZPResumeInfo_ID {
            get {
                return this.zPResumeInfo_IDField;
            }
            set {
                this.zPResumeInfo_IDField = value;
            }
        }
        
        public string FileName {
            get {
                return this.fileNameField;
            }
            set {
                this.fileNameField = value;
            }
        }
        
        public string FileType {
            get {
                return this.fileTypeField;
            }
            set {
                this.fileTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] Annex {
            get {
                return this.annexField;
            }
            set {
                this.annexField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> Share {
            get {
                return this.shareField;
            }
            set {
                this.shareField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> CreUser {
            get {
                return this.creUserField;
            }
            set {
                this.creUserField = value;
            }
        }
        
        public string RCD_URL {
            get {
                return this.rCD_URLField;
            }
            set {
                this.rCD_URLField = value;
            }
        }
        
        public string AnnexType {
            get {
                return this.annexTypeField;
            }
            set {
                this.annexTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> CreDate {
            get {
                return this.creDateField;
            }
            set {
                this.creDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> FileSize {
            get {
                return this.fileSizeField;
            }
            set {
                this.fileSizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] Annex1 {
            get {
                return this.annex1Field;
            }
            set {
                this.annex1Field = value;
            }
        }
        
        public string EncodingType {
            get {
                return this.encodingTypeField;
            }
            set {
                this.encodingTypeField = value;
            }
        }
        
        public string FileType1 {
            get {
                return this.fileType1Field;
            }
            set {
                this.fileType1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> ResumeContentFlag {
            get {
                return this.resumeContentFlagField;
            }
            set {
                this.resumeContentFlagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1015")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class ZPResumeInfo_Annex {
        
        private int zPResumeInfo_IDField;
        
        private byte[] annexField;
        
        private string encodingTypeField;
        
        private string annexTypeField;
        
        public int ZPResumeInfo_ID {
            get {
                return this.zPResumeInfo_IDField;
            }
            set {
                this.zPResumeInfo_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] Annex {
            get {
                return this.annexField;
            }
            set {
                this.annexField = value;
            }
        }
        
        public string EncodingType {
            get {
                return this.encodingTypeField;
            }
            set {
                this.encodingTypeField = value;
            }
        }
        
        public string AnnexType {
            get {
                return this.annexTypeField;
            }
            set {
                this.annexTypeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1015")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class ZPResumeInfo {
        
        private int idField;
        
        private string a0101Field;
        
        private string a0102Field;
        
        private string a0103Field;
        
        private string a0104Field;
        
        private string a0105Field;
        
        private string a0109Field;
        
        private string a0110Field;
        
        private string a0111Field;
        
        private string a0112Field;
        
        private string a0116Field;
        
        private string a0117Field;
        
        private string a0118Field;
        
        private string a0121Field;
        
        private string a0122Field;
        
        private string a0123Field;
        
        private string a0124Field;
        
        private string a0125Field;
        
        private string a0201Field;
        
        private string a0202Field;
        
        private string a0203Field;
        
        private string a0204Field;
        
        private string a0205Field;
        
        private string a0206Field;
        
        private string a0207Field;
        
        private string a0208Field;
        
        private string a0209Field;
        
        private System.Nullable<short> activeField;
        
        private string statusField;
        
        private string creUserField;
        
        private string messageIDField;
        
        private System.Nullable<int> a0188Field;
        
        private System.Nullable<int> interViewIDField;
        
        private string subjectField;
        
        private string transferResumeField;
        
        private System.Nullable<int> readFlagField;
        
        private string rDateField;
        
        private string messagesHaveSendField;
        
        private string f1Field;
        
        private string f2Field;
        
        private string folderIDField;
        
        private string f3Field;
        
        private string f4Field;
        
        private string resumeFlagField;
        
        private string pX1Field;
        
        private string a0505Field;
        
        private string a02031Field;
        
        private string pYDMField;
        
        private string cVSourceField;
        
        private string a9901Field;
        
        private string cVStatusField;
        
        private System.Nullable<int> a01099Field;
        
        private System.Nullable<int> workCountField;
        
        private System.Nullable<int> modifyUserField;
        
        private System.Nullable<int> recommendAnnexField;
        
        private System.Nullable<int> interviewAnnexField;
        
        private System.Nullable<int> annexCountField;
        
        private System.Nullable<int> f4IDField;
        
        private System.Nullable<int> remarkCountField;
        
        private System.Nullable<int> cVTypeField;
        
        private string a0204BMField;
        
        private System.Nullable<int> sCCountField;
        
        private string nationalityField;
        
        private string schoolField;
        
        private string addressField;
        
        private System.Nullable<int> toDoCntField;
        
        private System.Nullable<int> proCntField;
        
        private System.Nullable<int> eMailCntField;
        
        private string a0117_1Field;
        
        private string lastRemarkField;
        
        private System.Nullable<int> customerLSRField;
        
        private string email1Field;
        
        private System.Nullable<int> match_CountField;
        
        private System.Nullable<System.DateTime> matchTimeField;
        
        public int ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        public string A0101 {
            get {
                return this.a0101Field;
            }
            set {
                this.a0101Field = value;
            }
        }
        
        public string A0102 {
            get {
                return this.a0102Field;
            }
            set {
                this.a0102Field = value;
            }
        }
        
        public string A0103 {
            get {
                return this.a0103Field;
            }
            set {
                this.a0103Field = value;
            }
        }
        
        public string A0104 {
            get {
                return this.a0104Field;
            }
            set {
                this.a0104Field = value;
            }
        }
        
        public string A0105 {
            get {
                return this.a0105Field;
            }
            set {
                this.a0105Field = value;
            }
        }
        
        public string A0109 {
            get {
                return this.a0109Field;
            }
            set {
                this.a0109Field = value;
            }
        }
        
        public string A0110 {
            get {
                return this.a0110Field;
            }
            set {
                this.a0110Field = value;
            }
        }
        
        public string A0111 {
            get {
                return this.a0111Field;
            }
            set {
                this.a0111Field = value;
            }
        }
        
        public string A0112 {
            get {
                return this.a0112Field;
            }
            set {
                this.a0112Field = value;
            }
        }
        
        public string A0116 {
            get {
                return this.a0116Field;
            }
            set {
                this.a0116Field = value;
            }
        }
        
        public string A0117 {
            get {
                return this.a0117Field;
            }
            set {
                this.a0117Field = value;
            }
        }
        
        public string A0118 {
            get {
                return this.a0118Field;
            }
            set {
                this.a0118Field = value;
            }
        }
        
        public string A0121 {
            get {
                return this.a0121Field;
            }
            set {
                this.a0121Field = value;
            }
        }
        
        public string A0122 {
            get {
                return this.a0122Field;
            }
            set {
                this.a0122Field = value;
            }
        }
        
        public string A0123 {
            get {
                return this.a0123Field;
            }
            set {
                this.a0123Field = value;
            }
        }
        
        public string A0124 {
            get {
                return this.a0124Field;
            }
            set {
                this.a0124Field = value;
            }
        }
        
        public string A0125 {
            get {
                return this.a0125Field;
            }
            set {
                this.a0125Field = value;
            }
        }
        
        public string A0201 {
            get {
                return this.a0201Field;
            }
            set {
                this.a0201Field = value;
            }
        }
        
        public string A0202 {
            get {
                return this.a0202Field;
            }
            set {
                this.a0202Field = value;
            }
        }
        
        public string A0203 {
            get {
                return this.a0203Field;
            }
            set {
                this.a0203Field = value;
            }
        }
        
        public string A0204 {
            get {
                return this.a0204Field;
            }
            set {
                this.a0204Field = value;
            }
        }
        
        public string A0205 {
            get {
                return this.a0205Field;
            }
            set {
                this.a0205Field = value;
            }
        }
        
        public string A0206 {
            get {
                return this.a0206Field;
            }
            set {
                this.a0206Field = value;
            }
        }
        
        public string A0207 {
            get {
                return this.a0207Field;
            }
            set {
                this.a0207Field = value;
            }
        }
        
        public string A0208 {
            get {
                return this.a0208Field;
            }
            set {
                this.a0208Field = value;
            }
        }
        
        public string A0209 {
            get {
                return this.a0209Field;
            }
            set {
                this.a0209Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<short> Active {
            get {
                return this.activeField;
            }
            set {
                this.activeField = value;
            }
        }
        
        public string Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        public string CreUser {
            get {
                return this.creUserField;
            }
            set {
                this.creUserField = value;
            }
        }
        
        public string MessageID {
            get {
                return this.messageIDField;
            }
            set {
                this.messageIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> A0188 {
            get {
                return this.a0188Field;
            }
            set {
                this.a0188Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> InterViewID {
            get {
                return this.interViewIDField;
            }
            set {
                this.interViewIDField = value;
            }
        }
        
        public string Subject {
            get {
                return this.subjectField;
            }
            set {
                this.subjectField = value;
            }
        }
        
        public string TransferResume {
            get {
                return this.transferResumeField;
            }
            set {
                this.transferResumeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> ReadFlag {
            get {
                return this.readFlagField;
            }
            set {
                this.readFlagField = value;
            }
        }
        
        public string RDate {
            get {
                return this.rDateField;
            }
            set {
                this.rDateField = value;
            }
        }
        
        public string MessagesHaveSend {
            get {
                return this.messagesHaveSendField;
            }
            set {
                this.messagesHaveSendField = value;
            }
        }
        
        public string F1 {
            get {
                return this.f1Field;
            }
            set {
                this.f1Field = value;
            }
        }
        
        public string F2 {
            get {
                return this.f2Field;
            }
            set {
                this.f2Field = value;
            }
        }
        
        public string FolderID {
            get {
                return this.folderIDField;
            }
            set {
                this.folderIDField = value;
            }
        }
        
        public string F3 {
            get {
                return this.f3Field;
            }
            set {
                this.f3Field = value;
            }
        }
        
        public string F4 {
            get {
                return this.f4Field;
            }
            set {
                this.f4Field = value;
            }
        }
        
        public string ResumeFlag {
            get {
                return this.resumeFlagField;
            }
            set {
                this.resumeFlagField = value;
            }
        }
        
        public string PX1 {
            get {
                return this.pX1Field;
            }
            set {
                this.pX1Field = value;
            }
        }
        
        public string A0505 {
            get {
                return this.a0505Field;
            }
            set {
                this.a0505Field = value;
            }
        }
        
        public string A02031 {
            get {
                return this.a02031Field;
            }
            set {
                this.a02031Field = value;
            }
        }
        
        public string PYDM {
            get {
                return this.pYDMField;
            }
            set {
                this.pYDMField = value;
            }
        }
        
        public string CVSource {
            get {
                return this.cVSourceField;
            }
            set {
                this.cVSourceField = value;
            }
        }
        
        public string A9901 {
            get {
                return this.a9901Field;
            }
            set {
                this.a9901Field = value;
            }
        }
        
        public string CVStatus {
            get {
                return this.cVStatusField;
            }
            set {
                this.cVStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> A01099 {
            get {
                return this.a01099Field;
            }
            set {
                this.a01099Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> WorkCount {
            get {
                return this.workCountField;
            }
            set {
                this.workCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> ModifyUser {
            get {
                return this.modifyUserField;
            }
            set {
                this.modifyUserField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> RecommendAnnex {
            get {
                return this.recommendAnnexField;
            }
            set {
                this.recommendAnnexField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> InterviewAnnex {
            get {
                return this.interviewAnnexField;
            }
            set {
                this.interviewAnnexField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> AnnexCount {
            get {
                return this.annexCountField;
            }
            set {
                this.annexCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> F4ID {
            get {
                return this.f4IDField;
            }
            set {
                this.f4IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> RemarkCount {
            get {
                return this.remarkCountField;
            }
            set {
                this.remarkCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> CVType {
            get {
                return this.cVTypeField;
            }
            set {
                this.cVTypeField = value;
            }
        }
        
        public string A0204BM {
            get {
                return this.a0204BMField;
            }
            set {
                this.a0204BMField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> SCCount {
            get {
                return this.sCCountField;
            }
            set {
                this.sCCountField = value;
            }
        }
        
        public string Nationality {
            get {
                return this.nationalityField;
            }
            set {
                this.nationalityField = value;
            }
        }
        
        public string School {
            get {
                return this.schoolField;
            }
            set {
                this.schoolField = value;
            }
        }
        
        public string Address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> ToDoCnt {
            get {
                return this.toDoCntField;
            }
            set {
                this.toDoCntField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> ProCnt {
            get {
                return this.proCntField;
            }
            set {
                this.proCntField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> EMailCnt {
            get {
                return this.eMailCntField;
            }
            set {
                this.eMailCntField = value;
            }
        }
        
        public string A0117_1 {
            get {
                return this.a0117_1Field;
            }
            set {
                this.a0117_1Field = value;
            }
        }
        
        public string LastRemark {
            get {
                return this.lastRemarkField;
            }
            set {
                this.lastRemarkField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> CustomerLSR {
            get {
                return this.customerLSRField;
            }
            set {
                this.customerLSRField = value;
            }
        }
        
        public string Email1 {
            get {
                return this.email1Field;
            }
            set {
                this.email1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> Match_Count {
            get {
                return this.match_CountField;
            }
            set {
                this.match_CountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> MatchTime {
            get {
                return this.matchTimeField;
            }
            set {
                this.matchTimeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1015")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class ResumeInfo {
        
        private ZPResumeInfo f_ZPResumeInfoField;
        
        private ZPResumeInfo_Annex f_ZPResumeInfo_AnnexField;
        
        private ZPResumeInfo_Annex_Other[] f_ZPResumeInfo_Annex_OtherListField;
        
        public ZPResumeInfo F_ZPResumeInfo {
            get {
                return this.f_ZPResumeInfoField;
            }
            set {
                this.f_ZPResumeInfoField = value;
            }
        }
        
        public ZPResumeInfo_Annex F_ZPResumeInfo_Annex {
            get {
                return this.f_ZPResumeInfo_AnnexField;
            }
            set {
                this.f_ZPResumeInfo_AnnexField = value;
            }
        }
        
        public ZPResumeInfo_Annex_Other[] F_ZPResumeInfo_Annex_OtherList {
            get {
                return this.f_ZPResumeInfo_Annex_OtherListField;
            }
            set {
                this.f_ZPResumeInfo_Annex_OtherListField = value;
            }
        }
    }
}
