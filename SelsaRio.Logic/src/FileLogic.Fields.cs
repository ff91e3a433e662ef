/*
 * Holds FileLogic's per-instance encoding setting and a logger shared by all instances.
 */
using SelsaRio.Core;
using SelsaRio.Entity;
using Newtonsoft.Json;

namespace SelsaRio.Logic
{
    /// <summary>
    /// 附件表业务逻辑
    /// </summary>
    public partial class FileLogic : BaseLogic
    {
        /// <summary>
        /// Starts as an empty string, and each instance keeps its own value.
        /// </summary>
        public string EncodingType = "";

        /// <summary>
        /// Because it is static, every FileLogic instance logs through one logger named after this
        /// type.
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(typeof(FileLogic));
    }
}
