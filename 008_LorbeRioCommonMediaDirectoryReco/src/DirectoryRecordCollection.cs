/*
 * Holds directory records in an untyped ArrayList and exposes them through typed, bounds-checked
 * access, deep copies made with each record's Copy, exact-type filtering and an enumerator that
 * foreach can use.
 */
using System;
using System.Collections;

namespace LorbeRio.Common.Media.DirectoryRecords
{
    public class DirectoryRecordCollection
    {
        /// <summary>
        /// Both accessors reject an index below 0 or at or past Count with
        /// ArgumentOutOfRangeException before touching the list.
        /// </summary>
        public DirectoryRecordBase this[int index] {
            get {

                if (index < 0 || index >= m_Items.Count)
                {
                    // Do not want to change message and upset people, so create our own message.
                    string errorMessge = string.Format("Element #{0} does not exist", index.ToString());
                    throw new ArgumentOutOfRangeException("index", index, errorMessge);
                }

                return (DirectoryRecordBase) m_Items[index];
            }
            set {

                if (index < 0 || index >= m_Items.Count)
                {
                    // Do not want to change message and upset people, so create our own message.
                    string errorMessge = string.Format("Element #{0} does not exist", index.ToString());
                    throw new ArgumentOutOfRangeException("index", index, errorMessge);
                }
                m_Items[index] = value;
            }
        }

        public DirectoryRecordBase Add(DirectoryRecordBase value)
        {
            m_Items.Add(value);
            return value;
        }

        /// <summary>
        /// There is no check here, so an out-of-range index is reported by ArrayList itself; Count
        /// is a valid insert position.
        /// </summary>
        public void Insert(int index, DirectoryRecordBase value)
        {
            m_Items.Insert(index, value);
        }

        public int Count
        {
            get { return m_Items.Count; }
        }

        public void Validate()
        {
            var dirRecordCount = m_Items.Count;
            for (var i = 0; i < dirRecordCount; i++)
            {
                this[i].Validate();
            }
        }

        /// <summary>
        /// Appends a copy of every record to 'to' without clearing it, so items already there stay
        /// ahead of the copies.
        /// </summary>
        public DirectoryRecordCollection CopyTo(DirectoryRecordCollection to)
        {
            foreach (DirectoryRecordBase dirRec in m_Items)
            {
                to.m_Items.Add(dirRec.Copy());
            }

            return to;
        }

        public DirectoryRecordCollection Copy()
        {
            return this.CopyTo(new DirectoryRecordCollection());
        }
        /// <summary>
        /// Matches the exact runtime type only, so subclasses of type are left out; the result
        /// holds the same record objects, not copies.
        /// </summary>
        public DirectoryRecordCollection Select(Type type)
        {
            DirectoryRecordCollection select = new DirectoryRecordCollection();

            foreach (DirectoryRecordBase dirRec in m_Items)
            {
                if (dirRec.GetType() == type)
                    select.Add(dirRec);
            }
            return select;
        }

        public void Clear()
        {
            m_Items.Clear();
        }
        public Enumerator GetEnumerator()
        {
            return new Enumerator(this);
        }

        private ArrayList m_Items = new ArrayList();

        /// <summary>
        /// Lets foreach work on the collection by pattern. It starts before the first item and
        /// reads the live collection on every step. Current throws through the indexer if it is
        /// read before MoveNext or after MoveNext returns false.
        /// </summary>
        public class Enumerator
        {
            private int nIndex;
            private DirectoryRecordCollection m_DataElem;
            public Enumerator(DirectoryRecordCollection dataElem)
            {
                m_DataElem = dataElem;
                nIndex = -1;
            }

            public bool MoveNext()
            {
                nIndex++;
                return (nIndex < m_DataElem.Count);
            }
            public DirectoryRecordBase Current
            {
                get
                {
                    return m_DataElem[nIndex];
                }
            }
        }//End of class

    }  //End of Class
}
