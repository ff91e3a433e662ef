// Client proxy of HaoLieYou's SynchService.asmx (its data classes are in Reference.cs); its address is the setting
// SelsaRio_Logic_HaoLieYou_SynchService.
namespace SelsaRio.Logic.HaoLieYou {
    using System.Web.Services;
    using System.Web.Services.Protocols;

    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [WebServiceBinding(Name = "SynchServiceSoap", Namespace = Ns)]
    public partial class SynchService : SoapHttpClientProtocol {
        private const string Ns = "http://tempuri.org/";

        public SynchService() {
            // The address is read from the settings each time a proxy is built, so a changed
            // setting reaches new instances only.
            this.Url = global::SelsaRio.Core.OutsideHttp.Resolve(global::SelsaRio.Logic.Properties.Settings.Default.SelsaRio_Logic_HaoLieYou_SynchService);
        }

        [SoapDocumentMethod(Ns + "TransferResume", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public void TransferResume(string hhGuid, int userId, int hlyPid, ResumeInfo resumeInfo, string note) =>
            Invoke("TransferResume", new object[] { hhGuid, userId, hlyPid, resumeInfo, note });

        [SoapDocumentMethod(Ns + "UpdateKeyProjectGroupPStatus", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public void UpdateKeyProjectGroupPStatus(string hhGuid, int hlyPid, int status) =>
            Invoke("UpdateKeyProjectGroupPStatus", new object[] { hhGuid, hlyPid, status });
    }
}
