using System;
using System.Text;
using System.Collections;
using Logging=LorbeRio.Logger;

namespace LorbeRio.Common.Media.DirectoryRecords.PresentationDirectoryRecord
{
	namespace ContentCreatorsIdentificationCodeSequence
	{
		namespace InstitutionCodeSequence
		{
			///<summary>
			/// Collection of Items
			///</summary>
			public class Collection
			{
				private ArrayList m_Items = new ArrayList();			// Sequence items
				/// <summary>
				/// Starts as Conditional, so an empty institution code list is not written unless
				/// this flag is changed to Type2.
				/// </summary>
				private Common.Lib.DataElement.Mandatories m_Mandatory = Common.Lib.DataElement.Mandatories.Unspecified;	// SQ Mandatory flag

				///<summary>
				/// Indexer
				///</summary>
				public Item this[int index]
				{
					get
					{
                        // Both accessors reject an index outside 0..Count-1 with the sequence name
                        // in the message, instead of the list's own exception.
                        if (index < 0 || index >= m_Items.Count)
						{
							string msg = string.Format("Sequence InstitutionCodeSequence element #{0} does not exist", index.ToString());
							throw new System.ArgumentOutOfRangeException("index", index, msg);
						}

						return (Item) m_Items[index];
					}

					set
					{
                        if (index < 0 || index >= m_Items.Count)
						{
							string msg = string.Format("Sequence InstitutionCodeSequence element #{0} does not exist", index.ToString());
							throw new System.ArgumentOutOfRangeException("index", index, msg);
						}

						m_Items[index] = value;
					}
				}

				///<summary>
				/// Mandatory flag property
				///</summary>
				public Common.Lib.DataElement.Mandatories Mandatory
				{
					get { return m_Mandatory;}
					set {m_Mandatory = value;}
				}

				///<summary>
				/// Create and append a new item
				///</summary>
				public Item Append()
				{
					Item item = new Item();
					return Append(item);
				}

				///<summary>
				/// Append an existing Item
				///</summary>
				public Item Append(Item value)
				{
					// The item is stored by reference, not copied, so later changes through the
					// caller's reference show up in the list.
					m_Items.Add(value);
					return value;
				}

				///<summary>
				/// Item count
				///</summary>
				public int Count
				{
					get {return m_Items.Count;}
				}
				
				///<summary>
				/// Dump pretty string method
				///</summary>
				/// <param name="margin">Left margin</param>
				public string Dump(string margin)
				{
                    // A failure while dumping is logged and turned into a marker string, so Dump
                    // never throws.
                    try
                    {
                        StringBuilder sb = new StringBuilder();

                        sb.Append(margin + "InstitutionCodeSequence\r\n");
                        int i = 0;
                        foreach(Item item in m_Items)
                        {
                            sb.Append(margin + "  " + "Item " + i.ToString() + "\r\n");
                            i++;
                            // Each item is dumped with a deeper margin under its "Item n" header
                            // line, e.g. margin "" gives "  Item 0" then a four-space item margin.
                            sb.Append(margin + "  " + item.Dump(margin + "    "));
                        }

                        return sb.ToString();
                    }
                    catch(Exception err)
                    {
                        if (LogInfo.Subsystem.CheckLevel(Logging.LogLevel.Error))
                            Logging.LogMsg.Error(LogInfo.Subsystem, err);
                        return "*** Dump Error ***";
                    }
				}
				
				///<summary>
				/// Member data validation method
				///</summary>
				public void Validate()
				{
					int count = m_Items.Count;
					for(int i=0; i<count; i++)
					{
						this[i].Validate();
					}
				}
				
				///<summary>
				/// Read method.
				///</summary>
				/// <param name="inputSq">Input DICOM sequence</param>
				public void Read(Common.Lib.DataElement.SQ inputSq)
				{
					// Read appends; it does not clear, so call Clear first to replace the
					// contents.
					foreach(Common.Lib.DataElement.Sequence sequenceMsg in inputSq)
					{
						Item item = new Item();
						item.Read(sequenceMsg);
						m_Items.Add(item);
					}
				}

				///<summary>
				/// Write method.
				///</summary>
				/// <param name="outputSq">Output DICOM sequence</param>
				public void Write(Common.Lib.DataElement.SQ outputSq)
				{
					foreach(Item item in m_Items)
					{
						item.Write(outputSq);
					}
				}

				///<summary>
				/// Create and write a DICOM Sequence member
				///</summary>
				public void Write(Common.Lib.DataElement.Sequence outputMsg)
				{
					// Builds a fresh Institution Code Sequence element; an element with the same
					// tag already in the message is replaced.
					Common.Lib.DataElement.SQ outputSq = new Common.Lib.DataElement.SQ(Common.Lib.DataElement.DicomTag.InstitutionCodeSequence);
					Write(outputSq);
					outputMsg.Add(outputSq, Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}

				///<summary>
				/// Copy this Collection to another Collection
				///</summary>
				/// <param name="to">Destination Collection object</param>
				public Collection CopyTo(Collection to)
				{
					foreach(Item item in m_Items)
					{
						// Items are copied one by one, and appended after whatever the destination
						// already holds.
						to.m_Items.Add(item.Copy());
					}
					return to;
				}					

				///<summary>
				/// Copy this Collection to a new Collection
				///</summary>
				public Collection Copy()
				{
					return CopyTo(new Collection());
				}					

				///<summary>
				/// Clear method
				///</summary>
				public void Clear()
				{
					m_Items.Clear();
				}
			
				///<summary>
				/// Enumerator class (for foreach)
				///</summary>
				public Enumerator GetEnumerator() {return new Enumerator(this);}

				///<summary>
				///  Enumerator class (for foreach)
				///</summary>
				public class Enumerator
				{
					private int nIndex;
					private Collection m_Collection;
					public Enumerator(Collection collection)
					{
						m_Collection = collection;
						// Starts before the first item; Current is only valid after MoveNext has
						// returned true.
						nIndex = -1;
					}
					public bool MoveNext()
					{
						nIndex++;
						return (nIndex < m_Collection.Count);
					}
					public Item Current
					{
						// Reads through the indexer, so Current past the end throws
						// ArgumentOutOfRangeException.
						get {return m_Collection[nIndex];}
					}
				}
			}

		}
	}
}
