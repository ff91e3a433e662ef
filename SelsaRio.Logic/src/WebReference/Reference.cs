// Client proxy of the vendor's licence/rights and WeChat service (Service1.svc); its address is the setting
// SelsaRio_Logic_WebReference_Service1.
namespace SelsaRio.Logic.WebReference {
    using System.Web.Services;
    using System.Web.Services.Protocols;

    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [WebServiceBinding(Name = "BasicHttpBinding_IService1", Namespace = Ns)]
    public partial class Service1 : SoapHttpClientProtocol {
        private const string Ns = "http://tempuri.org/", A = Ns + "IService1/";

        public Service1() {
            // The address is set once here, after passing through OutsideHttp.Resolve; assigning
            // Url later overrides it for that instance only.
            this.Url = global::SelsaRio.Core.OutsideHttp.Resolve(global::SelsaRio.Logic.Properties.Settings.Default.SelsaRio_Logic_WebReference_Service1);
        }

        /// <summary>
        /// Every operation has this shape: Invoke finds this class's method by the name string,
        /// sends the array's values in order as its parameters and puts the return value first in
        /// the result array. A C# method renamed without its string, or arguments reordered,
        /// therefore breaks the call. A SOAP fault surfaces as a SoapException.
        /// </summary>
        [SoapDocumentMethod(A + "GetWXColdCall", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public string GetWXColdCall(string systemGuid) => (string)Invoke("GetWXColdCall", new object[] { systemGuid })[0];

        [SoapDocumentMethod(A + "GetWXColdCall1", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public string GetWXColdCall1(string systemGuid) => (string)Invoke("GetWXColdCall1", new object[] { systemGuid })[0];

        [SoapDocumentMethod(A + "GetWXColdCallNew", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public string GetWXColdCallNew(string systemGuid) => (string)Invoke("GetWXColdCallNew", new object[] { systemGuid })[0];

        /// <summary>
        /// From here to GetAppRight, each query sends only systemGuid and returns the service's
        /// string as received, with no parsing here.
        /// </summary>
        [SoapDocumentMethod(A + "GetBlueRight", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public string GetBlueRight(string systemGuid) => (string)Invoke("GetBlueRight", new object[] { systemGuid })[0];

        [SoapDocumentMethod(A + "GetAIQdrantRight", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public string GetAIQdrantRight(string systemGuid) => (string)Invoke("GetAIQdrantRight", new object[] { systemGuid })[0];

        [SoapDocumentMethod(A + "GetAllNetRight", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public string GetAllNetRight(string systemGuid) => (string)Invoke("GetAllNetRight", new object[] { systemGuid })[0];

        [SoapDocumentMethod(A + "GetCVAnalysisType", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public string GetCVAnalysisType(string systemGuid) => (string)Invoke("GetCVAnalysisType", new object[] { systemGuid })[0];

        [SoapDocumentMethod(A + "GetAIBigRight", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public string GetAIBigRight(string systemGuid) => (string)Invoke("GetAIBigRight", new object[] { systemGuid })[0];

        [SoapDocumentMethod(A + "GetNoteListRight", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public string GetNoteListRight(string systemGuid) => (string)Invoke("GetNoteListRight", new object[] { systemGuid })[0];

        [SoapDocumentMethod(A + "GetAIReportRight", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public string GetAIReportRight(string systemGuid) => (string)Invoke("GetAIReportRight", new object[] { systemGuid })[0];

        [SoapDocumentMethod(A + "GetAIRobotRight", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public string GetAIRobotRight(string systemGuid) => (string)Invoke("GetAIRobotRight", new object[] { systemGuid })[0];

        [SoapDocumentMethod(A + "GetAISoundRight", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public string GetAISoundRight(string systemGuid) => (string)Invoke("GetAISoundRight", new object[] { systemGuid })[0];

        [SoapDocumentMethod(A + "GetYinPhoneType", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public string GetYinPhoneType(string systemGuid) => (string)Invoke("GetYinPhoneType", new object[] { systemGuid })[0];

        [SoapDocumentMethod(A + "GetPhoneNumberRight", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public string GetPhoneNumberRight(string systemGuid) => (string)Invoke("GetPhoneNumberRight", new object[] { systemGuid })[0];

        [SoapDocumentMethod(A + "GetProjectIDRight", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public string GetProjectIDRight(string systemGuid) => (string)Invoke("GetProjectIDRight", new object[] { systemGuid })[0];

        [SoapDocumentMethod(A + "GetAIRight", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public string GetAIRight(string systemGuid) => (string)Invoke("GetAIRight", new object[] { systemGuid })[0];

        [SoapDocumentMethod(A + "GetTGRight", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public string GetTGRight(string systemGuid) => (string)Invoke("GetTGRight", new object[] { systemGuid })[0];

        [SoapDocumentMethod(A + "GetAppRight", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public string GetAppRight(string systemGuid) => (string)Invoke("GetAppRight", new object[] { systemGuid })[0];

        /// <summary>
        /// The seven strings are sent by position, so swapping two of them compiles but sends each
        /// value under the other's name.
        /// </summary>
        [SoapDocumentMethod(A + "LoginDetailAndDBNameAndLocalIP", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public string LoginDetailAndDBNameAndLocalIP(string systemGuid, string vers, string flag, string customNum, string userAndIp, string dbName, string localIp) =>
            (string)Invoke("LoginDetailAndDBNameAndLocalIP", new object[] { systemGuid, vers, flag, customNum, userAndIp, dbName, localIp })[0];

        /// <summary>
        /// A null reply reaches the caller as null, because casting null to string does not throw;
        /// the same holds for every string operation here.
        /// </summary>
        [SoapDocumentMethod(A + "GetOpenID", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public string GetOpenID(string systemGuid, string userId, string type) => (string)Invoke("GetOpenID", new object[] { systemGuid, userId, type })[0];

        [SoapDocumentMethod(A + "PhonePortIsAllow", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public string PhonePortIsAllow(string systemGuid, string port, string mobile) => (string)Invoke("PhonePortIsAllow", new object[] { systemGuid, port, mobile })[0];

        /// <summary>
        /// With no return value, Invoke's result array holds only the two out values, in their
        /// declared order.
        /// </summary>
        [SoapDocumentMethod(A + "CreWXProject", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public void CreWXProject(string systemGuid, string ID, string PName, string PCustomerName, string PIndustryName, string A0206Name, string annualsalaryFrom, string annualSalaryEnd, string PNumber, string Education, string basicsalaryFrom, string basicSalaryEnd, string FT1, string FT4, out int WXID, out bool wxFlag) {
            object[] results = Invoke("CreWXProject", new object[] { systemGuid, ID, PName, PCustomerName, PIndustryName, A0206Name, annualsalaryFrom, annualSalaryEnd, PNumber, Education, basicsalaryFrom, basicSalaryEnd, FT1, FT4 });
            // Unboxing needs an exact int: a null in the reply throws NullReferenceException and
            // any other type throws InvalidCastException, before wxFlag is set.
            WXID = (int)results[0];
            wxFlag = (bool)results[1];
        }
    }
}
