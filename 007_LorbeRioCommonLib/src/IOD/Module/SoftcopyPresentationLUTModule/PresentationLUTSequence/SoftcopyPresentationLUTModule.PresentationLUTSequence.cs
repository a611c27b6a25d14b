/*
 * Defines the item and collection types for the LUT sequence held by
 * CSoftcopyPresentationLUTModule. An Item holds a descriptor, an explanation and the LUT data. It
 * reads them from group 0x0028 of one nested Sequence and writes them back into a new nested item
 * of an SQ. The Collection keeps Items in an ArrayList: it builds one Item per nested Sequence
 * when reading and writes them all under a single SQ when writing. It also offers a bounds-checked
 * indexer and an enumerator so foreach works over it. Reading appends and never clears, so items
 * pile up until Clear is called.
 */
using System;
using System.Collections;
using System.Text;

using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.SoftcopyPresentationLUTModule.PresentationLUTSequence
{

        public class Item : ItemBase
        {
            /// <summary>
            /// Typed as DataElementBase because the descriptor may be a US or an SS element; Create
            /// starts it as US, and a read or a setter may replace it.
            /// </summary>
            private DataElementBase m_LUTDescriptor;
            private LO m_LUTExplanation;
            /// <summary>
            /// May hold a US, SS or OW element; like the descriptor, it starts as a US.
            /// </summary>
            private DataElementBase m_LUTData;

            public DataElementBase LUTDescriptor { get { return m_LUTDescriptor; } }
            /// <summary>
            /// Stores the caller's element object itself, with its own tag and Mandatory setting,
            /// instead of copying values into the existing field. Later changes the caller makes to
            /// that object show up in this Item.
            /// </summary>
            public void Set_LUTDescriptor(US value) { m_LUTDescriptor = value; }
            public void Set_LUTDescriptor(SS value) { m_LUTDescriptor = value; }
            public LO LUTExplanation { get { return m_LUTExplanation; } }
            public void Set_LUTExplanation(string value) { m_LUTExplanation.Empty(); m_LUTExplanation.Count = 1; m_LUTExplanation[0] = value; }
            public string GetFirst_LUTExplanation(string defaultValue) { if (m_LUTExplanation.Count == 0) return defaultValue; else return m_LUTExplanation[0]; }
            public string GetFirst_LUTExplanation() { if (m_LUTExplanation.Count == 0) throw new System.ApplicationException("LUTExplanation is empty"); else return m_LUTExplanation[0]; }
            public DataElementBase LUTData { get { return m_LUTData; } }
            /// <summary>
            /// The passed element replaces the field outright, so its Mandatory setting, not the
            /// Optional set in Create, decides whether DoWrite emits it.
            /// </summary>
            public void Set_LUTData(US value) { m_LUTData = value; }
            public void Set_LUTData(SS value) { m_LUTData = value; }
            public void Set_LUTData(OW value) { m_LUTData = value; }

            public Item()
            {
                Create();
            }
            /// <summary>
            /// All three fields start Optional, so a field is written only once it holds values.
            /// </summary>
            private void Create()
            {
                m_LUTDescriptor = new US(0x00283002);
                m_LUTDescriptor.Mandatory = Mandatories.Optional;
                m_LUTExplanation = new LO(0x00283003);
                m_LUTExplanation.Mandatory = Mandatories.Optional;
                m_LUTData = new US(0x00283006);
                m_LUTData.Mandatory = Mandatories.Optional;
            }
            /// <summary>
            /// Asks the SQ for a new nested item and writes this Item's fields into it, so each
            /// call adds one more item to the SQ.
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
                to.m_LUTDescriptor = m_LUTDescriptor.Copy();
                to.m_LUTExplanation = (LO)m_LUTExplanation.Copy();
                to.m_LUTData = m_LUTData.Copy();

                return to;
            }
            public object Copy()
            {
                return CopyTo(new Item());
            }
            /// <summary>
            /// Same gate as the module: DontSend skips, ReqEmpty writes even when empty, and
            /// otherwise a field needs Count above zero. Fields go out in descriptor, explanation,
            /// data order.
            /// </summary>
            public void DoWrite(Sequence outputMsg)
            {
                if (m_LUTDescriptor.Mandatory != Mandatories.DontSend)
                {
                    if (   (m_LUTDescriptor.Mandatory == Mandatories.ReqEmpty)
                        || (m_LUTDescriptor.Count > 0))
                    {
                        outputMsg.Add(m_LUTDescriptor, Sequence.DupFlag.Replace);
                    }
                }
                if (m_LUTExplanation.Mandatory != Mandatories.DontSend)
                {
                    if (   (m_LUTExplanation.Mandatory == Mandatories.ReqEmpty)
                        || (m_LUTExplanation.Count > 0))
                    {
                        outputMsg.Add(m_LUTExplanation, Sequence.DupFlag.Replace);
                    }
                }
                if (m_LUTData.Mandatory != Mandatories.DontSend)
                {
                    if (   (m_LUTData.Mandatory == Mandatories.ReqEmpty)
                        || (m_LUTData.Count > 0))
                    {
                        outputMsg.Add(m_LUTData, Sequence.DupFlag.Replace);
                    }
                }
            }

            private void ReadGroup0028(Group group)
            {
                foreach (DataElementBase de in group)
                {
                    ushort et = de.Tag.Element;
                    switch (et)
                    {
                        case (ushort)(ushort)0x3002:
                            {
                                // The descriptor accepts US or SS and the data below also accepts
                                // OW; these arrays tell SetDataElement which element types may
                                // take the field's place.
                                Type[] t = {typeof(US), typeof(SS) };
                                SetDataElement(ref m_LUTDescriptor, de, t);
                            }
                            break;
                        case (ushort)(ushort)0x3003:
                            {
                                Type[] t = {typeof(LO) };
                                SetDataElement(ref m_LUTExplanation, de, t);
                            }
                            break;
                        case (ushort)(ushort)0x3006:
                            {
                                Type[] t = {typeof(US), typeof(SS), typeof(OW) };
                                SetDataElement(ref m_LUTData, de, t);
                            }
                            break;

                    } /* switch et */
                }
            } /* ReadGroup0028 */

            /// <summary>
            /// Only group 0x0028 is used, and every other group in the nested Sequence is ignored.
            /// </summary>
            public void Read(Sequence inputMsg)
            {

                foreach (Group grp in inputMsg)
                {
                    switch (grp.GroupNumber)
                    {
                        case 0x0028:
                            ReadGroup0028(grp);
                            break;
                    }
                } /* foreach grp */
            }
            public void Validate()
            {
                m_LUTDescriptor.ValidateCount();
                m_LUTExplanation.ValidateCount();
                m_LUTData.ValidateCount();
            }

        } /* Item */

        public class Collection
        {
            /// <summary>
            /// Valid indices run from 0 to Count - 1; with two items, index 2 or -1 throws
            /// ArgumentOutOfRangeException with a message naming the index.
            /// </summary>
            public Item this[int index]
            {
                get
                {
                    if ((index < 0) || (index >= m_Items.Count))
                    {
                        string emsg = string.Format("Sequence PresentationLUTSequence element #{0} does not exist", index.ToString());
                        throw new System.ArgumentOutOfRangeException("index", index, emsg);
                    }

                    return (Item)m_Items[index];
                }
                // The setter only replaces an existing item and cannot grow the list, so new items
                // must go through Append.
                set
                {
                    if ((index < 0) || (index >= m_Items.Count))
                    {
                        string emsg = string.Format("Sequence PresentationLUTSequence element #{0} does not exist", index.ToString());
                        throw new ArgumentOutOfRangeException("index", index, emsg);
                    }
                    m_Items[index] = value;
                }
            }
            /// <summary>
            /// Defaults to Unspecified; the owning module checks it in DoWrite to decide whether an
            /// empty sequence is still written.
            /// </summary>
            public Mandatories Mandatory
            {
                get { return m_Mandatory; }
                set { m_Mandatory = value; }
            }
            public Item Append()
            {
                Item item = new Item();
                return Append(item);
            }
            /// <summary>
            /// Adds the given instance itself and returns it, so the caller can keep filling it
            /// after appending.
            /// </summary>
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
            /// <summary>
            /// Prints the sequence name, then an Item line numbered from 0 for each entry, with
            /// item output indented four spaces past margin.
            /// </summary>
            public string Dump(string margin)
            {
                try
                {
                    StringBuilder sb1 = new StringBuilder();
                    sb1.Append(margin + "PresentationLUTSequence" + "\r\n");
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
                    if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
                    {
                        LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, e);
                    }
                    return "*** Dump Error ***";
                }

            }

            public void Validate()
            {
                // Walks the items through the checked indexer in list order and validates each
                // one.
                int n = m_Items.Count;
                for (int inx = 0; inx < n; inx++)
                {
                    this[inx].Validate();
                }
            }
            /// <summary>
            /// Each nested Sequence in the SQ becomes a new Item that is read from it and added
            /// after the existing ones; an empty SQ adds nothing.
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
                // Tag 0x20500010 holds group 0x2050 and element 0x0010, the pair the module's
                // reader treats as this sequence. With no items, an empty SQ is still added.
                SQ outputSq = new SQ(0x20500010);
                Write(outputSq);
                outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
            }
            /// <summary>
            /// Appends a copy of each item after any items the target already has. Mandatory is not
            /// carried over, so a fresh target keeps Unspecified.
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
            /// <summary>
            /// Lets foreach iterate a Collection by pattern: C# only needs GetEnumerator, MoveNext
            /// and Current, not an interface.
            /// </summary>
            public class Enumerator
            {
                public Enumerator(Collection collection)
                {
                    m_Collection = collection;
                    nIndex = -1;

                }
                /// <summary>
                /// Starts at -1 so the first MoveNext lands on item 0. Count is read again on each
                /// call, so items appended during the loop are also visited.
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
                         // Reading Current before the first MoveNext, or after MoveNext has
                         // returned false, goes through the indexer and throws
                         // ArgumentOutOfRangeException.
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

            /// <summary>
            /// Untyped list: every read casts back to Item.
            /// </summary>
            ArrayList m_Items = new ArrayList();
            Mandatories m_Mandatory = Mandatories.Unspecified;
        } /* Collection */
}
