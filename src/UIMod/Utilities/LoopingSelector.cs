/*
 * Walks a non-empty list cyclically from a current index that Next and Prev advance with
 * wrap-around. The constructor rejects a null list, an empty list or a start index outside
 * 0..Count-1. Setting Current jumps to the first position where IndexOf finds the value. The
 * implicit conversion lets a selector stand where a T is expected.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace UIMod.Utilities
{
    public sealed class LoopingSelector<T>
    {
        private readonly IList<T> list;
        private int index;

        public LoopingSelector(IList<T> list, int startIndex = 0)
        {
            this.list = list ?? throw new ArgumentNullException(nameof(list));
            if (this.list.Count == 0)
                throw new ArgumentException("List cannot be empty.", nameof(list));

            if (startIndex < 0 || startIndex >= this.list.Count)
                throw new ArgumentOutOfRangeException(nameof(startIndex));

            index = startIndex;
        }

        public T Current
        {
            get => list[index];
            set
            {
                // With duplicate values, IndexOf returns the first match, so the index moves to
                // that earliest position.
                var i = list.IndexOf(value);
                if (i == -1)
                    throw new ArgumentOutOfRangeException(nameof(value), "Value is not present in the list.");

                index = i;
            }
        }

        public T Next()
        {
            // For Count 3 and index 2, (2+1)%3 gives 0, so Next wraps to the first element.
            index = (index + 1) % list.Count;
            return Current;
        }

        public T Prev()
        {
            // Adding Count keeps the operand non-negative: for Count 3 and index 0, (0-1+3)%3
            // gives 2, the last element.
            index = (index - 1 + list.Count) % list.Count;
            return Current;
        }

        public static implicit operator T(LoopingSelector<T> selector)
        {
            if (selector == null)
                throw new ArgumentNullException(nameof(selector));

            return selector.Current;
        }
    }
}
