/*
 * Declares part of InvoiceLogic, a BaseLogic subclass, with an empty public constructor.
 */
using SelsaRio.Core;
using BelteRix;
using SelsaRio.Entity;

namespace SelsaRio.Logic.OA
{
    public partial class InvoiceLogic : BaseLogic
    {
        /// <summary>
        /// The empty body only runs BaseLogic's parameterless constructor.
        /// </summary>
        public InvoiceLogic()
        { }
    }
}
