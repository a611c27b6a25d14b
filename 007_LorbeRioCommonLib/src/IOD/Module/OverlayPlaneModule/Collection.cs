/*
 * Keeps an ordered list of overlay plane modules, one per overlay group. Read builds an item for
 * each group numbered 0x6000 through 0x60EE in the input. Write has every item write itself into
 * the output in list order, and Validate, Dump and CopyTo visit the items in that same order.
 */
using System;
using System.Text;
using System.Collections;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.OverlayPlaneModule
{
    /// <summary>
    /// A collection of OverlayPlaneModule.COverlayPlaneModule
    /// </summary>
    public class Collection
    {
        /// <summary>
        /// Untyped ArrayList: every insert path adds a COverlayPlaneModule, and the indexer casts
        /// items back to that type.
        /// </summary>
        private ArrayList m_Items = new ArrayList();

        /// <summary>
        /// Get and set both reject any index outside 0 to Count-1 with ArgumentOutOfRangeException.
        /// The setter replaces an item but cannot grow the list; only the Append methods and Read
        /// add items.
        /// </summary>
        public COverlayPlaneModule this[int index]
        {
            get
            {
                if (index < 0 || index >= m_Items.Count)
                {
                    string msg = String.Format("Repeating Group COverlayPlaneModule element #{0} does not exist", index.ToString());
                    throw new System.ArgumentOutOfRangeException("index", index, msg);
                }
                return (COverlayPlaneModule)m_Items[index];
            }
            set
            {
                if (index < 0 || index >= m_Items.Count)
                {
                    string msg = String.Format("Repeating Group COverlayPlaneModule element #{0} does not exist", index.ToString());
                    throw new System.ArgumentOutOfRangeException("index", index, msg);
                }
                m_Items[index] = value;
            }
        }

        /// <summary>
        /// Creates an item for the given overlay group number, adds it at the end and returns it so
        /// the caller can fill it in.
        /// </summary>
        public COverlayPlaneModule Append(ushort groupNum)
        {
            COverlayPlaneModule item = new COverlayPlaneModule(groupNum);
            Append(item);
            return item;
        }

        public COverlayPlaneModule Append(COverlayPlaneModule value)
        {
            m_Items.Add(value);
            return value;
        }

        /// <summary>
        /// Gets the number of items in this collection.
        /// </summary>
        /// <value>The count.</value>
        public int Count
        {
            get
            {
                return m_Items.Count;
            }
        }

        /// <summary>
        /// Heads each item with "Item n", counting from 0, and dumps its body at margin plus four
        /// spaces; an exception is logged and replaced by a fixed marker.
        /// </summary>
        public string Dump(string margin)
        {
            try
            {
                StringBuilder sb = new StringBuilder();

                sb.Append(margin + "COverlayPlaneModule\r\n");
                int i = 0;
                foreach (COverlayPlaneModule item in m_Items)
                {
                    sb.Append(margin + "  Item " + i.ToString() + "\r\n");
                    i++;
                    sb.Append(margin + "  " + item.Dump(margin + "    "));
                }
                return sb.ToString();
            }
            catch (Exception ex)
            {
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                    LogMsg.Error(LogInfo.Subsystem, ex);
                return "*** Dump Error ***";
            }

        }
        public void Validate()
        {
            int cnt = m_Items.Count;
            for (int i = 0; i < cnt; i++)
            {
                this[i].Validate();
            }
        }

        /// <summary>
        /// Keeps existing items and adds a new one after them for each matching group. For example,
        /// groups 0x6000 and 0x6002 yield two items with those group numbers, while 0x0028 and
        /// 0x6100 are passed over.
        /// </summary>
        public void Read(Sequence inputSq)
        {
            COverlayPlaneModule item;

            foreach (Group group in inputSq)
            {
                if (group.GroupNumber >= 0x6000 && group.GroupNumber <= 0x60EE)
                {
                    item = new COverlayPlaneModule(group.GroupNumber);
                    item.Read(group);
                    m_Items.Add(item);
                }
            }

        }
        public void Write(Sequence outputSq)
        {
            foreach (COverlayPlaneModule item in m_Items)
            {
                item.Write(outputSq);
            }

        }
        /// <summary>
        /// Appends a Copy of each item after any items the target already holds, then returns the
        /// target.
        /// </summary>
        public Collection CopyTo(Collection to)
        {
            foreach (COverlayPlaneModule item in m_Items)
            {
                to.m_Items.Add(item.Copy());
            }
            return to;
        }

        public Collection Copy()
        {
            return CopyTo(new Collection());
        }
        public void Clear()
        {
            m_Items.Clear();
        }
    }
}
