using System;
namespace LorbeRio.Common.Lib.IOD.Module.GraphicAnnotationModule.GraphicAnnotationSequence
{

	/// <summary>Contains a list of Module objects.</summary>
	public class Collection
	{
		/// <summary> gets Item </summary>
		public Item this[int index]
		{
			get 
			{
				// Index must be in 0..Count-1; anything else throws ArgumentOutOfRangeException
				// with the index in the message.
				if (index < 0 || index >= m_Items.Count)
				{
					string temp;
					temp = String.Format("Sequence GraphicAnnotationSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, temp);
				}
				return (Item)m_Items[index];
			}
			set 
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string temp;
					temp = String.Format("Sequence GraphicAnnotationSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, temp);
				}
                // The setter only replaces an existing slot; use Append to grow the collection.
                m_Items[index] = value;
			}
		}


		///<summary>The raw data elements.</summary>
		private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();

		/// <summary>Mandatory specification.</summary>
		private DataElement.Mandatories m_Mandatory = DataElement.Mandatories.Unspecified;

		/// <summary>Mandatory specification.  Used during DICOM message encoding.</summary>
		public DataElement.Mandatories Mandatory
		{
			get{return m_Mandatory;}
			set{m_Mandatory = value;}
		}

		/// <summary>Default Constructor</summary>
		public Collection()
		{
		}


		/// <summary>Add an empty  Item to the collection.</summary>
		public Item Append()
		{

			Item newItem = new Item();
			return Append(newItem);
		}

		/// <summary>Append an existing <see cref="Item">Item</see> to the collection.</summary>
		public Item Append(Item value)
		{
			m_Items.Add(value);
			return value;
		}

		/// <summary>The number of Item currently in the collection.</summary>
		public int Count
		{
			get {return m_Items.Count;}
		}

		/// <summary>Textual dump of all Item objects into the log file.</summary>
		public string Dump(string margin)
		{
		    try
		    {
			    System.Text.StringBuilder newLogText = new System.Text.StringBuilder();

			    // Display position of each element
			    newLogText.Append(margin + "GraphicAnnotationSequence\r\n");
			    int n = 0;
                foreach(Item item in m_Items)
			    {
				    newLogText.Append(margin + "  Item " + n.ToString() + "\r\n");
				    n++;
				    newLogText.Append(margin + "  " + item.Dump(margin + "    "));
			    } // of foreach (Item)
                return newLogText.ToString();
            }
            catch (System.Exception err)
            {
                // A failed dump is logged only when the FATAL level is enabled, and the marker
                // string is returned instead of rethrowing.
                if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
                {
                    LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, err);
                }
                return "*** Dump Error ***";
            }
		}

		/// <summary> Validate any child iod's.</summary>
		public void Validate()
		{
			int nNumberOfItems = m_Items.Count;
			for (int nIndex = 0; nIndex < nNumberOfItems; nIndex++)
			{
				this[nIndex].Validate();
			}
		}

		/// <summary> Reads the message and loads the <b>Item</b>s into the collection.</summary>
		public void Read(DataElement.SQ inputSq)
		{
			// Items are appended after any already present; call Clear first to replace the
			// contents.
			foreach(DataElement.Sequence message in inputSq)
			{
				Item newItem = new Item();
				newItem.Read(message);
				m_Items.Add (newItem);
			}
		}

		/// <summary> Write the Sequence to output data stream</summary>
		public void Write(DataElement.SQ outputSq)
		{
			foreach (Item item in m_Items)
			{
				item.Write(outputSq);
			}
		}

		/// <summary> Write the Sequence to output data stream</summary>
		public void Write(DataElement.Sequence outputMsg)
		{
			// The sequence element is always created, so an empty collection writes an SQ with no
			// items; the Item-level DoWrite decides whether this method is called.
			DataElement.SQ s = new DataElement.SQ(DataElement.DicomTag.GraphicAnnotationSequence);
			Write(s);
			// Replace means a GraphicAnnotationSequence already in outputMsg is overwritten, not
			// merged.
			outputMsg.Add(s, DataElement.Sequence.DupFlag.Replace);
		}

		/// <summary> Copies contents of this instance into <cref=to/> copying down.</summary>
		public Collection CopyTo(Collection to)
		{
			foreach(Item item in m_Items)
			{
				// Each item is deep copied, so 'to' keeps its own earlier items and gains
				// independent copies of these.
				to.m_Items.Add(item.Copy());
			}
			return to;
		}


		/// <summary> Copy from this instance and return it.</summary>
		public Collection Copy()
		{
			return CopyTo(new Collection());
		}


		/// <summary>
		/// Supports foreach without IEnumerable; it reads Count on every step, so items appended
		/// during a loop are visited too.
		/// </summary>
		public class Enumerator
		{
			private int nIndex;
			private Collection m_Collection;
			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				// Starts before the first item, so the first MoveNext moves to index 0; an empty
				// collection returns false at once.
				nIndex = -1;
			}
			public bool MoveNext()
			{
				nIndex++;
				return (nIndex < m_Collection.Count);
			}
			public Item Current
			{
				get
				{
					return m_Collection[nIndex];
				}
			} // of Current
		}

		/// <summary>Remove all from collection.</summary>
		public void Clear()
		{
			m_Items.Clear();
		}


		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

	} // of GraphicAnnotationSequence.Collection
} // of namespace
