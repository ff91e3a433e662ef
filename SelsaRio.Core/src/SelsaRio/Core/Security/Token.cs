using System;

namespace SelsaRio.Core.Security
{
    public static class Token
    {
        /// <summary>
        /// A new random token id (32 hex digits) for the service token cache.
        /// </summary>
        public static string GetTokenId()
        {
            return Guid.NewGuid().ToString("N");
        }
    }
}
