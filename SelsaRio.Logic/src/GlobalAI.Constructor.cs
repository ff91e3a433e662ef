/*
 * Gives GlobalAI, a BaseLogic subclass, its public parameterless constructor.
 */
using SelsaRio.Entity;
using System.Data.SqlClient;
using System.Data.Common;
using SelsaRio.Core;
using SelsaRio.UI.Model;
using System.Security.Cryptography;


namespace SelsaRio.Logic
{
    public partial class GlobalAI : BaseLogic
    {
        /// <summary>
        /// The body is empty, so only the base constructor's work runs.
        /// </summary>
        public GlobalAI()
        {

		}
    }
}
