namespace SelsaRio.Logic
{
    public partial class CompanyLogic
    {
        /// <summary>Columns of KeyCustomer that the client list reads (GlobalCompany.GetCustomerInfoByDataRowView).</summary>
        private string ShowFields
        {
            get { return new CompanyMapLogic().ShowFields; }
        }

        /// <summary>The list's columns plus those the more-field readers add: contact name, phone, e-mail and MoreF1..5.</summary>
        private string ShowFieldsMoreField
        {
            get
            {
                return ShowFields + ",isnull(name1,'') name1,isnull(ext1,'') ext1,isnull(ext4,'') ext4,isnull(CRemark,'') CRemark,isnull(cscale,'') cscale"
                    + ",isnull(MoreF1,'') MoreF1,isnull(MoreF2,'') MoreF2,isnull(MoreF3,'') MoreF3,isnull(MoreF4,'') MoreF4,isnull(MoreF5,'') MoreF5 ";
            }
        }
    }
}
