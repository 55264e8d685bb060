/*
 * Recycles HashSet<T> instances through one static stack per element type T. Get pops a stored set
 * or allocates a new one. Release clears a set and pushes it back, so a popped set is always
 * empty. Get(out) also returns a PooledHashSet struct, which lets a using block release the set
 * when it ends.
 */
using System;
using System.Collections.Generic;

namespace UIMod.Utilities
{
    public static class HashSetPool<T>
    {
        private static readonly Stack<HashSet<T>> Cache = new Stack<HashSet<T>>();

        public static HashSet<T> Get()
        {
            return Cache.Count > 0 ? Cache.Pop() : new HashSet<T>();
        }

        public static PooledHashSet Get(out HashSet<T> collection)
        {
            return new PooledHashSet(collection = Get());
        }

        public static void Release(HashSet<T> collection)
        {
            collection.Clear();
            Cache.Push(collection);
        }

        public struct PooledHashSet : IDisposable
        {
            private readonly HashSet<T> collection;

            public PooledHashSet(HashSet<T> instance)
            {
                collection = instance;
            }

            public void Dispose()
            {
                Release(collection);
            }
        }
    }
}
