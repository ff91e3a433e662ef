using System.Collections.Generic;
using SelsaRio.Entity;

namespace SelsaRio.Logic
{
    /// <summary>Company map (target-company library) add/edit: the KeyCustomer form of CompanyLogic, companies added as type 4.</summary>
    public partial class CompanyMapLogic : BaseLogic
    {
        public object ModifyCompany(dynamic data)
        {
            return CompanyLogic.SaveCustomer(data, user, false, 4);
        }

        public object ModifyCompanyForElroRenOpen(dynamic data)
        {
            return CompanyLogic.SaveCustomerByName(data, user, 4);
        }

        public List<BaseUser> GetContractsHaveRight(int client_id)
        {
            return CompanyLogic.GetContactsHaveRight(client_id, user);
        }
    }
}
