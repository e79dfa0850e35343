using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace IS.Gantt
{
    /// <summary>
    /// A work breakdown structure number such as 1.2.3: one part per level. A new number is 0, so
    /// the first Increase gives 1; ExpandGroup opens the next level below a group.
    /// </summary>
    [Serializable]
    [JsonObject(MemberSerialization.OptIn)]
    public class WbsNumber : ICloneable, IComparable
    {
        private readonly List<int> m_Parts = new List<int>();

        public WbsNumber()
        {
            m_Parts.Add(0);
        }

        public WbsNumber(WbsNumber wbs)
        {
            if (wbs == null)
                m_Parts.Add(0);
            else
                m_Parts.AddRange(wbs.m_Parts);
        }

        public WbsNumber(string wbs)
        {
            Number = wbs;
        }

        /// <summary>
        /// The number as text ("1.2.3"); serializers store it in this form. Parts that are not
        /// numbers are left out, and a text without any number gives 0.
        /// </summary>
        [XmlText]
        [JsonProperty]
        public string Number
        {
            get { return string.Join(".", m_Parts); }
            set
            {
                m_Parts.Clear();
                foreach (string part in (value ?? string.Empty).Split('.'))
                {
                    if (int.TryParse(part.Trim(), out int n))
                        m_Parts.Add(n);
                }
                if (m_Parts.Count == 0)
                    m_Parts.Add(0);
            }
        }

        /// <summary>
        /// The next number on the same level: 1.2 gives 1.3.
        /// </summary>
        public WbsNumber Increase()
        {
            var result = new WbsNumber(this);
            result.m_Parts[result.m_Parts.Count - 1]++;
            return result;
        }

        /// <summary>
        /// The number one level below, ready for the first child: 1.2 gives 1.2.0, whose Increase
        /// is 1.2.1.
        /// </summary>
        public WbsNumber ExpandGroup()
        {
            return ExpandGroup(0);
        }

        /// <summary>
        /// The number one level below with the given last part: 1.2 and 1 give 1.2.1.
        /// </summary>
        public WbsNumber ExpandGroup(int number)
        {
            var result = new WbsNumber(this);
            result.m_Parts.Add(number);
            return result;
        }

        /// <summary>
        /// Gives target this number, keeping the target object.
        /// </summary>
        public void CopyTo(WbsNumber target)
        {
            if (target == null || ReferenceEquals(target, this))
                return;
            target.m_Parts.Clear();
            target.m_Parts.AddRange(m_Parts);
        }

        public object Clone()
        {
            return new WbsNumber(this);
        }

        /// <summary>
        /// Orders part by part, so 1.10 comes after 1.9 and 1 before 1.1.
        /// </summary>
        public int CompareTo(object obj)
        {
            var other = obj as WbsNumber;
            if (other == null)
                return 1;
            for (int i = 0; i < Math.Min(m_Parts.Count, other.m_Parts.Count); i++)
            {
                int result = m_Parts[i].CompareTo(other.m_Parts[i]);
                if (result != 0)
                    return result;
            }
            return m_Parts.Count.CompareTo(other.m_Parts.Count);
        }

        public override string ToString()
        {
            return Number;
        }
    }
}
