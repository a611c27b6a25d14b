using System;
namespace LorbeRio.Common.Lib.IOD.Module.GraphicAnnotationModule.GraphicAnnotationSequence.ReferencedImageSequence
{

	/// <summary>Contains a list of Module objects.</summary>
	public class Collection
	{
		/// <summary> gets Item </summary>
		public Item this[int index]
		{
			get 
			{
				// Valid indexes are 0..Count-1; an out-of-range index throws
				// ArgumentOutOfRangeException instead of the ArrayList's own error.
				if (index < 0 || index >= m_Items.Count)
				{
					string temp;
					temp = String.Format("Sequence ReferencedImageSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, temp);
				}
				return (Item)m_Items[index];
			}
			set 
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string temp;
					temp = String.Format("Sequence ReferencedImageSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, temp);
				}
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
			    newLogText.Append(margin + "ReferencedImageSequence\r\n");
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
                // A failed dump is logged only at FATAL level, and a fixed marker string is
                // returned to the caller.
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

		/// <summary> Reads the message and loads the <b>Image</b>s into the collection.</summary>
		public void Read(DataElement.SQ inputSq)
		{
			// Read adds to what is already held; it does not clear the collection first.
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
			// Always writes the SQ element, even with zero items; the parent's DoWrite skips this
			// call for an empty collection unless it is ReqEmpty.
			DataElement.SQ s = new DataElement.SQ(DataElement.DicomTag.ReferencedImageSequence);
			Write(s);
			outputMsg.Add(s, DataElement.Sequence.DupFlag.Replace);
		}

		/// <summary> Copies contents of this instance into <cref=to/> copying down.</summary>
		public Collection CopyTo(Collection to)
		{
			foreach(Item item in m_Items)
			{
				// Copy returns object, and ArrayList stores it without a cast, so each element is
				// a separate deep copy of one item.
				to.m_Items.Add(item.Copy());
			}
			return to;
		}


		/// <summary> Copy from this instance and return it.</summary>
		public Collection Copy()
		{
			return CopyTo(new Collection());
		}


		public class Enumerator
		{
			private int nIndex;
			private Collection m_Collection;
			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				nIndex = -1;
			}
			public bool MoveNext()
			{
				nIndex++;
				// Count is read on each step, so the loop follows changes made to the collection
				// while enumerating.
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

	} // of ReferencedImageSequence.Collection
} // of namespace
