namespace SelsaRio.Core
{
    /// <summary>
    /// A key/value store with expiry, as the token cache (SelsaRio.Core.Cache.AuthLogic) offers it.
    /// </summary>
    public interface ICache<TKey, TValue>
    {
        TValue Get(TKey key);
        bool ContainsKey(TKey key);
        TKey ContainsValue(TValue value);
        bool Remove(TKey key);
        void Set(TKey key, TValue value);
    }
}
