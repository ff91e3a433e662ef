using System.Configuration;

namespace SelsaRio.Core
{
    /// <summary>
    /// Settings read from appSettings.
    /// </summary>
    public static class ConfigurationHelper
    {
        /// <summary>
        /// Lifetime of a service token in seconds: appSettings "ActiveTime", 1800 when unset or not a number.
        /// </summary>
        public static long ActiveTime
        {
            get
            {
                long seconds;
                return long.TryParse(ConfigurationManager.AppSettings["ActiveTime"], out seconds) && seconds > 0 ? seconds : 1800;
            }
        }
    }
}
