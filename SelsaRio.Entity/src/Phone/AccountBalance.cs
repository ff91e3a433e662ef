/*
 * Holds a company name and a sub-account sid, each a plain string behind a get/set property, with
 * no JSON attributes.
 */
namespace SelsaRio.Entity.Phone
{
    public class AccountBalance
    {

        private string companyName;

        public string CompanyName
        {
            get { return companyName; }
            set { companyName = value; }
        }

        private string subAccountSid;

        public string SubAccountSid
        {
            get { return subAccountSid; }
            set { subAccountSid = value; }
        }


    }
}
