/*
 * Caches one value per key, produced on demand by a creator function. Reads take no lock, and
 * writes happen under a lock. Get looks in the current dictionary and falls back to AddValue,
 * which builds the value and publishes it in a new dictionary.
 */
using System;
using System.Collections.Generic;

namespace Newtonsoft.Json.Utilities
{
    internal class ThreadSafeStore<TKey, TValue>
    {
        private Dictionary<TKey, TValue> _store;
        private readonly Func<TKey, TValue> _creator;
        private readonly object _lock = new object();

        public ThreadSafeStore(Func<TKey, TValue> creator)
        {
            if (creator == null)
                throw new ArgumentNullException("creator");

            _creator = creator;
        }

        public TValue Get(TKey key)
        {
            if (_store == null)
                return AddValue(key);

            TValue cached;
            if (!_store.TryGetValue(key, out cached))
                return AddValue(key);

            return cached;
        }

        private TValue AddValue(TKey key)
        {
            // The creator runs outside the lock, so two threads can both create a value for one
            // key. Only the first one stored is kept and returned.
            TValue created = _creator(key);

            lock (_lock)
            {
                if (_store == null)
                {
                    _store = new Dictionary<TKey, TValue> { [key] = created };
                }
                else
                {
                    // another thread may have added the key meanwhile
                    TValue existing;
                    if (_store.TryGetValue(key, out existing))
                        return existing;

                    // The published dictionary is never mutated, so unlocked readers in Get only
                    // ever see a complete one. The cost is a full copy on each add.
                    Dictionary<TKey, TValue> copy = new Dictionary<TKey, TValue>(_store);
                    copy[key] = created;
                    _store = copy;
                }

                return created;
            }
        }
    }
}
