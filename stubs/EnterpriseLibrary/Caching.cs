// Stand-in for Enterprise Library's Caching block (not served by NuGet here): one in-memory cache
// manager for the process.
using System.Collections.Generic;

namespace Microsoft.Practices.EnterpriseLibrary.Caching
{
    public interface ICacheManager
    {
        int Count { get; }

        object this[string key] { get; }

        void Add(string key, object value);

        void Remove(string key);

        void Flush();
    }

    public static class CacheFactory
    {
        private static readonly ICacheManager defaultCacheManager = new MemoryCacheManager();

        public static ICacheManager GetCacheManager()
        {
            return defaultCacheManager;
        }

        /// <summary>
        /// Add replaces the value of an existing key; a missing key reads as null.
        /// </summary>
        private class MemoryCacheManager : ICacheManager
        {
            private readonly Dictionary<string, object> items = new Dictionary<string, object>();

            public int Count
            {
                get { lock (items) return items.Count; }
            }

            public object this[string key]
            {
                get
                {
                    object value;
                    lock (items) return items.TryGetValue(key, out value) ? value : null;
                }
            }

            public void Add(string key, object value)
            {
                lock (items) items[key] = value;
            }

            public void Remove(string key)
            {
                lock (items) items.Remove(key);
            }

            public void Flush()
            {
                lock (items) items.Clear();
            }
        }
    }
}
