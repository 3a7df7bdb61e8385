using System.Collections.Generic;

namespace Mileria.ZALDETIX.Standard.Managed
{
    /// <summary>
    /// A map that holds at most Limit entries: past it, the least recently found or added entry is dropped.
    /// </summary>
    internal class LruMap<TKey, TValue>
    {
        // Most recently used first.
        private readonly LinkedList<KeyValuePair<TKey, TValue>> m_order = new LinkedList<KeyValuePair<TKey, TValue>>();
        private readonly Dictionary<TKey, LinkedListNode<KeyValuePair<TKey, TValue>>> m_map =
            new Dictionary<TKey, LinkedListNode<KeyValuePair<TKey, TValue>>>();
        private int m_limit = int.MaxValue;

        public int Limit
        {
            get { return m_limit; }
            set
            {
                m_limit = value;
                Trim();
            }
        }

        public bool Find(TKey key, ref TValue value)
        {
            LinkedListNode<KeyValuePair<TKey, TValue>> node;
            if (!m_map.TryGetValue(key, out node))
                return false;
            m_order.Remove(node);
            m_order.AddFirst(node);
            value = node.Value.Value;
            return true;
        }

        /// <summary>
        /// True when the entry is stored; a limit of 0 or less stores nothing.
        /// </summary>
        public bool Add(TKey key, TValue value)
        {
            LinkedListNode<KeyValuePair<TKey, TValue>> node;
            if (m_map.TryGetValue(key, out node))
                m_order.Remove(node);
            m_map[key] = m_order.AddFirst(new KeyValuePair<TKey, TValue>(key, value));
            Trim();
            return m_map.ContainsKey(key);
        }

        public void Clear()
        {
            m_map.Clear();
            m_order.Clear();
        }

        private void Trim()
        {
            while (m_order.Count > 0 && m_order.Count > m_limit)
            {
                m_map.Remove(m_order.Last.Value.Key);
                m_order.RemoveLast();
            }
        }
    }
}
