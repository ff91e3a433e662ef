/*
 * Collects who acted, where and what they did, then Start writes it as a single Info line on the
 * log4net logger "Audit", which all instances share.
 */
using log4net;
using SelsaRio.Entity;

namespace SelsaRio.Core.Security
{
    /// <summary>
    /// One audit line (who, where, what) written to the log "Audit" by Start().
    /// </summary>
    public class LogPermissionClass
    {
        private static readonly ILog log = LogManager.GetLogger("Audit");

        public User UserInfo { get; set; }
        public string currentPage { get; set; }
        public pType pageTyep { get; set; }
        public actionType actionType { get; set; }
        public string actionName { get; set; }

        public void Start()
        {
            // A null user shows as an empty name and ID 0, e.g. "user=(0)"; other null values
            // print as empty text.
            log.InfoFormat("user={0}({1}) page={2}({3}) action={4}: {5}",
                UserInfo == null ? "" : UserInfo.UserName, UserInfo == null ? 0 : UserInfo.UserID,
                currentPage, pageTyep, actionType, actionName);
        }
    }
}
