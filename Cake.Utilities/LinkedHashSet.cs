using System.Collections;
using System.Collections.Generic;

namespace Cake.Utilities
{
    /// <summary>
    /// A set that keeps its elements in the order they were added.
    /// </summary>
    public class LinkedHashSet<T> : ICollection<T>
    {
        private readonly Dictionary<T, LinkedListNode<T>> nodes = new Dictionary<T, LinkedListNode<T>>();
        private readonly LinkedList<T> order = new LinkedList<T>();

        public LinkedHashSet()
        {
        }

        public LinkedHashSet(IEnumerable<T> elements)
        {
            if (elements != null)
            {
                foreach (T element in elements)
                {
                    Add(element);
                }
            }
        }

        public int Count
        {
            get { return nodes.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Adds the element at the end; false when the set already holds it (it keeps its place).
        /// </summary>
        public bool Add(T element)
        {
            if (nodes.ContainsKey(element))
            {
                return false;
            }
            nodes.Add(element, order.AddLast(element));
            return true;
        }

        void ICollection<T>.Add(T element)
        {
            Add(element);
        }

        public bool Remove(T element)
        {
            LinkedListNode<T> node;
            if (!nodes.TryGetValue(element, out node))
            {
                return false;
            }
            nodes.Remove(element);
            order.Remove(node);
            return true;
        }

        public bool Contains(T element)
        {
            return nodes.ContainsKey(element);
        }

        public void Clear()
        {
            nodes.Clear();
            order.Clear();
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            order.CopyTo(array, arrayIndex);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return order.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
