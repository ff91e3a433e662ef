/*
 * Keeps User objects in the process-wide default MemoryCache under string keys, each with an
 * absolute expiry. One shared instance comes from GetEntity. Set replaces any entry for the key,
 * Get returns null once the key is gone, and ContainsValue finds a key by matching UserID.
 */
namespace SelsaRio.Core.Cache
{
    using SelsaRio.Core;
    using SelsaRio.Entity;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Caching;

    public class AuthLogic : ICache<string, User>
    {
        private static AuthLogic authCache = null;
        private static object locker = new object();

        /// <summary>
        /// The outer null test skips locking once the instance exists, and the inner test stops two
        /// threads that both saw null from each creating one.
        /// </summary>
        public static AuthLogic GetEntity()
        {
            if (authCache == null)
            {
                lock (locker)
                {
                    if (authCache == null)
                    {
                        authCache = new AuthLogic();
                    }
                }
            }
            return authCache;
        }

        public User Get(string key)
        {
            if (this.ContainsKey(key))
            {
                return (User) MemoryCache.Default.Get(key, null);
            }
            return null;
        }

        public bool ContainsKey(string key)
        {
            return MemoryCache.Default.Contains(key, null);
        }

        public string ContainsValue(User value)
        {
            IEnumerable<KeyValuePair<string, object>> source = MemoryCache.Default.AsEnumerable<KeyValuePair<string, object>>();
            // Returns the first key whose entry has the same UserID, or null when none match.
            foreach (KeyValuePair<string, object> pair in source)
            {
                if (((User) pair.Value).UserID == value.UserID)
                {
                    return pair.Key;
                }
            }
            return null;
        }

        public bool Remove(string key)
        {
            object obj2 = MemoryCache.Default.Remove(key, null);
            if (obj2 != null)
            {
                return true;
            }
            return false;
        }

        public void Set(string key, User value)
        {
            this.Set(key, value, ConfigurationHelper.ActiveTime);
        }

        public void Set(string key, User value, long ativeTime)
        {
            // MemoryCache.Add leaves an existing entry in place, so removing first makes this a
            // replace. With ativeTime 600, the entry expires ten minutes after this call.
            this.Remove(key);
            MemoryCache.Default.Add(key, value, DateTime.Now.AddSeconds(ativeTime), null);
        }
    }
}
