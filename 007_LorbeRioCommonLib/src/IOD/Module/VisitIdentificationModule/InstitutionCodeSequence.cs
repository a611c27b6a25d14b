/*
 * Supplies the item and collection types for the institution code sequence of
 * CVisitIdentificationModule. The Collection builds one Item per nested Sequence of an SQ and
 * writes all items back under a single SQ. It offers a bounds-checked indexer and a pattern-based
 * enumerator for foreach. The Item type declares no data fields of its own, so the Collection
 * mainly tracks how many items there are and their order.
 */
using System;
using System.Collections;
using System.Text;

using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.VisitIdentificationModule
{
    namespace InstitutionCodeSequence
    {
        public class Item : ItemBase
        {
            /// <summary>
            /// Adds a new nested item to the SQ on every call, so writing a collection of three
            /// items yields an SQ with three nested items.
            /// </summary>
            public void Write(SQ outputSq)
            {
                Sequence sq = outputSq.AddItem();
                DoWrite(sq);
            }
            public string Dump(string margin)
            {
                return "Unimplemented";
            }
            public Item CopyTo(Item to)
            {
                return to;
            }
            /// <summary>
            /// The new modifier hides ItemBase's Copy, so a call made through an ItemBase reference
            /// does not reach this method.
            /// </summary>
            public new object Copy()
            {
                return CopyTo(new Item());
            }
            public void DoWrite(Sequence outputMsg)
            {
            }

            private void ReadGroup0008(Group group)
            {
                foreach (DataElementBase de in group)
                {
                    ushort et = de.Tag.Element;
                    switch (et)
                    {
                    } /* switch et */
                }
            }

            /// <summary>
            /// Only group 0x0008 is passed on, and other groups are skipped.
            /// </summary>
            public void Read(Sequence inputMsg)
            {
                foreach (Group grp in inputMsg)
                {
                    switch (grp.GroupNumber)
                    {
                        case 0x0008:
                            ReadGroup0008(grp);
                            break;
                    }
                } /* foreach grp */
            }
            public void Validate()
            {
            }

        } /* Item */

        public class Collection
        {
            public Item this[int index]
            {
                get
                {
                    // Indices from 0 to Count - 1 are valid; for an empty collection every index
                    // throws ArgumentOutOfRangeException.
                    if ((index < 0) || (index >= m_Items.Count))
                    {
                        string emsg = string.Format("Sequence InstitutionCodeSequence element #{0} does not exist", index.ToString());
                        throw new System.ArgumentOutOfRangeException("index", index, emsg);
                    }

                    return (Item)m_Items[index];
                }
                set
                {
                    if ((index < 0) || (index >= m_Items.Count))
                    {
                        string emsg = string.Format("Sequence InstitutionCodeSequence element #{0} does not exist", index.ToString());
                        throw new ArgumentOutOfRangeException("index", index, emsg);
                    }
                    m_Items[index] = value;
                }
            }
            /// <summary>
            /// Left at Unspecified unless set. The module never writes the sequence when this is
            /// DontSend, and otherwise writes it only when it is ReqEmpty or the collection has
            /// items.
            /// </summary>
            public Mandatories Mandatory
            {
                get { return m_Mandatory; }
                set { m_Mandatory = value; }
            }
            /// <summary>
            /// Creates a fresh Item, adds it at the end of the list and returns it for the caller
            /// to use.
            /// </summary>
            public Item Append()
            {
                Item item = new Item();
                return Append(item);
            }
            public Item Append(Item value)
            {
                m_Items.Add(value);

                return value;
            }
            public int Count
            {
                get
                {
                    return m_Items.Count;
                }
            }
            public string Dump(string margin)
            {
                try
                {
                    StringBuilder sb1 = new StringBuilder();
                    sb1.Append(margin + "InstitutionCodeSequence" + "\r\n");
                    // Item numbers start at 0 and follow list order, matching the indexer.
                    int inx = 0;
                    foreach (Item item in m_Items)
                    {
                        sb1.Append(margin + "  Item " + inx.ToString() + "\r\n");
                        inx++;
                        sb1.Append(margin + "  " + item.Dump(margin + "    "));
                    }
                    return sb1.ToString();
                }
                catch(Exception e)
                {                   
                    if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.ERROR))
                    {
                        LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, e);
                    }
                    return "*** Dump Error ***";
                }

            }

            public void Validate()
            {
                // The count is taken once before the loop, and each item is reached through the
                // checked indexer.
                int n = m_Items.Count;
                for (int inx = 0; inx < n; inx++)
                {
                    this[inx].Validate();
                }
            }
            /// <summary>
            /// Appends an Item for each nested Sequence without clearing first, so call Clear
            /// before rereading into the same collection to avoid duplicates.
            /// </summary>
            public void Read(SQ inputSq)
            {
                Item e;
                foreach (Sequence sq in inputSq)
                {

                    e = new Item();
                    e.Read(sq);
                    m_Items.Add(e);
                }
            }


            public void Write(SQ outputSq)
            {
                foreach (Item item in m_Items)
                {
                    item.Write(outputSq);
                }
            }
            public void Write(Sequence outputMsg)
            {
                // Tag 0x00080082 holds group 0x0008 and element 0x0082, the pair the module's
                // ReadGroup0008 reads back as this sequence.
                SQ outputSq = new SQ(0x00080082);
                Write(outputSq);
                outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
            }
            /// <summary>
            /// Copies go onto the end of the target's list, and the target's own Mandatory stays as
            /// it was.
            /// </summary>
            public Collection CopyTo(Collection to)
            {
                foreach (Item item in m_Items)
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
            public class Enumerator
            {
                public Enumerator(Collection collection)
                {
                    m_Collection = collection;
                    nIndex = -1;

                }
                /// <summary>
                /// Pre-increments from -1 and compares against the live Count, so the loop ends
                /// once the index reaches the current number of items.
                /// </summary>
                public bool MoveNext()
                {
                     nIndex++;

                    return nIndex < m_Collection.Count;
                }
                public Item Current
                {
                    get
                    {
                         return m_Collection[nIndex];
                    }

                }
                int nIndex;
                Collection m_Collection;
            }

            public Enumerator GetEnumerator()
            {
                return new Enumerator(this);
            }

            ArrayList m_Items = new ArrayList();
            Mandatories m_Mandatory = Mandatories.Unspecified;
        } /* Collection */
    }
}
