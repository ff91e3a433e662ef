using SelsaRio.Core;
using SelsaRio.DA;
using BelteRix;
using SelsaRio.Entity;
using SelsaRio.Entity.In;

namespace SelsaRio.Logic.OA
{
    public partial class InvoiceLogic : BaseLogic
    {
        /// <summary>
        /// Empty parameterless constructor; the BaseLogic constructor still runs implicitly first.
        /// </summary>
        public InvoiceLogic()
        { }
    }
}
