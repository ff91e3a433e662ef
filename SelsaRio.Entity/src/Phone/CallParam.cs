/*
 * Parameters for a phone call request: company name, phone number and VoIP account.
 */
using Newtonsoft.Json;

namespace SelsaRio.Entity.Phone
{
    public class CallParam
    {
        private string companyName;

        public string CompanyName
        {
            get { return companyName; }
            set { companyName = value; }
        }
        private string phone;

        public string Phone
        {
            get { return phone; }
            set { phone = value; }
        }

        private string voipAccount;
        /// <summary>
        /// Only this property carries a JsonProperty attribute, so it is written as voipAccount
        /// while the other two use Json.NET's default name handling.
        /// </summary>
        [JsonProperty(PropertyName = "voipAccount")]
        public string VoipAccount
        {
            get { return voipAccount; }
            set { voipAccount = value; }
        }

    }
}
