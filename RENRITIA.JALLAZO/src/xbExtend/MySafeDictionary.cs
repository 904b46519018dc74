using System.Collections.Generic;

namespace RENRITIA.JALLAZO.xbExtend
{
    /// <summary>
    /// A dictionary that several threads may use at once: every access takes the dictionary's lock.
    /// </summary>
    public class MySafeDictionary<TKey, TValue>
    {
        private readonly Dictionary<TKey, TValue> m_Dict = new Dictionary<TKey, TValue>();

        public bool ContainsKey(TKey key) { lock (m_Dict) return m_Dict.ContainsKey(key); }
        public void Add(TKey key, TValue value) { lock (m_Dict) m_Dict.Add(key, value); }
        public bool Remove(TKey key) { lock (m_Dict) return m_Dict.Remove(key); }
        public TValue this[TKey key] { get { lock (m_Dict) return m_Dict[key]; } }
    }
}
