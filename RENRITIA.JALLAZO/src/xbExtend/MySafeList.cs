using System.Collections.Generic;

namespace RENRITIA.JALLAZO.xbExtend
{
    /// <summary>
    /// A list that several threads may use at once: every access takes the list's lock.
    /// </summary>
    public class MySafeList<T>
    {
        private readonly List<T> m_List = new List<T>();

        public void Add(T item) { lock (m_List) m_List.Add(item); }
        public void RemoveAt(int index) { lock (m_List) m_List.RemoveAt(index); }
        public int Count() { lock (m_List) return m_List.Count; }
        public T this[int index] { get { lock (m_List) return m_List[index]; } }
    }
}
