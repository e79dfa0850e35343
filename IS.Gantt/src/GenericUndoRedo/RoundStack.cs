using System.Collections.Generic;

namespace GenericUndoRedo
{
    /// <summary>
    /// A stack of fixed capacity: pushing onto a full stack drops the oldest entry. The entries
    /// live in a ring buffer; items is that buffer (free slots are null).
    /// </summary>
    [System.Serializable]
    public class RoundStack<T>
    {
        internal readonly T[] items;
        private int top;
        private int count;

        public RoundStack(int capacity)
        {
            items = new T[capacity];
        }

        public int Count
        {
            get { return count; }
        }

        public void Push(T item)
        {
            items[top] = item;
            top = (top + 1) % items.Length;
            if (count < items.Length)
                count++;
        }

        /// <summary>
        /// Precondition: Count is not 0.
        /// </summary>
        public T Pop()
        {
            top = (top + items.Length - 1) % items.Length;
            T item = items[top];
            items[top] = default(T);
            count--;
            return item;
        }

        /// <summary>
        /// Precondition: Count is not 0.
        /// </summary>
        public T Peek()
        {
            return items[(top + items.Length - 1) % items.Length];
        }

        public void Clear()
        {
            for (int i = 0; i < items.Length; i++)
                items[i] = default(T);
            top = 0;
            count = 0;
        }
    }
}
