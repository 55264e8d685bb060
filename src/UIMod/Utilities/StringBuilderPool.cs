/*
 * Recycles StringBuilder instances through one static stack. Get pops a stored builder or
 * allocates one with capacity 1024. Release empties a builder and pushes it back. Get(out) also
 * returns a PooledStringBuilder struct, so a using block releases the builder when it ends.
 */
using System.Collections.Generic;
using System.Text;

namespace UIMod.Utilities
{
    public static class StringBuilderPool
    {
        /// <summary>
        /// 32 is only the stack's starting capacity; Release pushes without any limit, so the pool
        /// can grow past it.
        /// </summary>
        private static readonly Stack<StringBuilder> pool = new Stack<StringBuilder>(32);

        private const int DefaultCapacity = 1024;

        public static StringBuilder Get()
        {
            if (pool.Count > 0)
                return pool.Pop();

            return new StringBuilder(DefaultCapacity);
        }

        public static PooledStringBuilder Get(out StringBuilder result)
        {
            result = Get();
            return new PooledStringBuilder(result);
        }

        public static void Release(StringBuilder sb)
        {
            if (sb == null)
                return;

            // Setting Length to 0 empties the text but keeps the allocated capacity for the next
            // user.
            sb.Length = 0;
            pool.Push(sb);
        }

        public struct PooledStringBuilder : System.IDisposable
        {
            private StringBuilder builder;

            public PooledStringBuilder(StringBuilder sb)
            {
                builder = sb;
            }

            public void Dispose()
            {
                // Clearing builder after release means a second Dispose on the same variable does
                // nothing.
                if (builder != null)
                {
                    Release(builder);
                    builder = null;
                }
            }
        }
    }
}
