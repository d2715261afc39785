/*
 * Wraps the default Enterprise Library cache manager in one process-wide instance, which is
 * created on the first access to Instance. Every member passes straight through to that shared
 * manager.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Caching;

namespace Dual.Framework.Common.Cache
{
    public class CacheResolution : IDisposable
    {
        #region Singleton
        private static CacheResolution _instance;
        private static readonly object _instanceLock = new object();
        #endregion

        private ICacheManager _cache = null;

        /// <summary>
        /// The constructor is private, so Instance is the only way to get an object. The manager
        /// comes from the caching configuration.
        /// </summary>
        private CacheResolution()
        {
            _cache = CacheFactory.GetCacheManager();
        }

        public static CacheResolution Instance
        {
            get
            {
                // Lazy creation under a lock, so concurrent first calls build one instance.
                lock (_instanceLock)
                {
                    if (_instance == null)
                        _instance = new CacheResolution();
                }
                return _instance;
            }
        }

        public int Count
        {
            get
            {
                return _cache.Count;
            }
        }

        public object this[string key]
        {
            get
            {
                return _cache[key];
            }
        }

        public void Add(string key, object value)
        {
            _cache.Add(key, value);
        }

        public void Remove(string key)
        {
            _cache.Remove(key);
        }

        public void Flush()
        {
            _cache.Flush();
        }

        /// <summary>
        /// Dispose only flushes the shared manager, which empties the cache for every caller. It
        /// leaves _instance in place, so Instance keeps returning this same object afterwards.
        /// </summary>
        public void Dispose()
        {
            this.Flush();
        }
    }
}
