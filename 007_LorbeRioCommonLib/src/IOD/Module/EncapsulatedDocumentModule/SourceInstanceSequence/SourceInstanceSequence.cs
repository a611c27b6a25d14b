//-------------------------------------------------------------
// <summary>
// Module:  EncapsulatedDocumentModule
// Source File Name:  SourceInstanceSequenceClass.cs
// </summary>
//-------------------------------------------------------------

namespace LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentModule.SourceInstanceSequence
{
	using System;
	using System.Collections;
	using System.Text;
	using System.Reflection;

	using LorbeRio.Common.Lib;
	using LorbeRio.Common.Lib.DataElement;
	using LorbeRio.Logger;
	using LogInfo = LorbeRio.Common.Lib.LogInfo;
	

	/// <summary>
	/// Sequence item
	/// </summary>	
	public class Item:
		ItemBase
	{
		#region Private Instance Attributes

		private LorbeRio.Common.Lib.DataElement.UI m_ReferencedSOPClassUID;
		private LorbeRio.Common.Lib.DataElement.UI m_ReferencedSOPInstanceUID;
		#endregion

		#region Public interface

		public LorbeRio.Common.Lib.DataElement.UI ReferencedSOPClassUID
		{
			get
			{
				return m_ReferencedSOPClassUID;
			}
			
		}
				
		/// <param name="value">value to set</param>
		public void Set_ReferencedSOPClassUID(String value)
		{
			// Any earlier values are dropped first, so after this call the element holds exactly
			// one value.
			m_ReferencedSOPClassUID.Empty();
			m_ReferencedSOPClassUID.Count = 1;
			m_ReferencedSOPClassUID[0] = value;
			return;
		}

		/// <param name="defaultValue">value to be returned if value is not found</param>
		public String GetFirst_ReferencedSOPClassUID(String defaultValue)
		{
			// An empty element gives back the caller's default rather than throwing, so use this
			// overload where the attribute may be absent.
			if (m_ReferencedSOPClassUID.Count == 0)
			{
				return defaultValue;
			}

			return (String)m_ReferencedSOPClassUID[0];
		}

		public String GetFirst_ReferencedSOPClassUID()
		{
			// This overload treats an empty element as an error. Callers that can meet a record
			// without this attribute should pass a default instead.
			if (m_ReferencedSOPClassUID.Count == 0)
			{
				throw new ApplicationException("ReferencedSOPClassUID is empty");
			}

			return (String)m_ReferencedSOPClassUID[0];
		}
		public LorbeRio.Common.Lib.DataElement.UI ReferencedSOPInstanceUID
		{
			get
			{
				return m_ReferencedSOPInstanceUID;
			}
			
		}
				
		/// <param name="value">value to set</param>
		public void Set_ReferencedSOPInstanceUID(String value)
		{
			m_ReferencedSOPInstanceUID.Empty();
			m_ReferencedSOPInstanceUID.Count = 1;
			m_ReferencedSOPInstanceUID[0] = value;
			return;
		}

		/// <param name="defaultValue">value to be returned if value is not found</param>
		public String GetFirst_ReferencedSOPInstanceUID(String defaultValue)
		{
			if (m_ReferencedSOPInstanceUID.Count == 0)
			{
				return defaultValue;
			}

			return (String)m_ReferencedSOPInstanceUID[0];
		}

		public String GetFirst_ReferencedSOPInstanceUID()
		{
			if (m_ReferencedSOPInstanceUID.Count == 0)
			{
				throw new ApplicationException("ReferencedSOPInstanceUID is empty");
			}

			return (String)m_ReferencedSOPInstanceUID[0];
		}
		#endregion

		/// <summary>
		/// Ctor
		/// </summary>
		public Item():
			base()
		{
			Create();
		}

		/// <summary>
		/// Initializes data-members as necessary.
		/// </summary>
		private void Create()
		{
			// Both references are created as required. Validate checks their value counts, but
			// DoWrite still leaves out either one when it holds no value.
			this.m_ReferencedSOPClassUID = new LorbeRio.Common.Lib.DataElement.UI(0x00081150 /* Referenced SOP Class UID */);
			this.m_ReferencedSOPClassUID.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Req;
			this.m_ReferencedSOPInstanceUID = new LorbeRio.Common.Lib.DataElement.UI(0x00081155 /* Referenced SOP Instance UID */);
			this.m_ReferencedSOPInstanceUID.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Req;
		} 

		/// <summary>
		/// Writes to an output stream.
		/// </summary>
		/// <param name="outputSq">The output sequence</param>
		public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
		{
			// Each call appends a new item to the output sequence, so writing the same item twice
			// yields two items, not one.
			LorbeRio.Common.Lib.DataElement.Sequence ds = outputSq.AddItem();
			DoWrite(ds);
		}

		/// <summary>
		/// Dump.
		/// </summary>
		/// <param name="margin">used for text indentation</param>
		/// <returns>dumped text </returns>
		public String Dump(String margin)
		{
			// This returns a fixed placeholder for every item, so the collection's Dump shows item
			// headers but no element values.
			return "Unimplemented";
		}

		/// <summary>
		/// Copy item contents 
		/// </summary>
		/// <param name="to">The item to copy to. It may not be null</param>
		/// <returns>to</returns>
		public Item CopyTo(Item to)
		{
			// The elements are copied rather than shared, so later changes to either item do not
			// reach the other. Anything already in the target is overwritten.
			to.m_ReferencedSOPClassUID = (UI)this.m_ReferencedSOPClassUID.Copy();
			to.m_ReferencedSOPInstanceUID = (UI)this.m_ReferencedSOPInstanceUID.Copy();

			return to;
		}

		/// <summary>
		/// Copy item
		/// </summary>
		/// <returns>a copy of the item</returns>
		public object Copy()
		{
			return CopyTo(new Item());
		}

		/// <summary>
		/// Worker for the Write method
		/// </summary>
		/// <param name="outputMsg">The output message</param>
		public void DoWrite(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
		{
			// An element marked DontSend is never written. Otherwise it is written only when it
			// holds at least one value, or when it is ReqEmpty, which is written even if empty.
			if (m_ReferencedSOPClassUID.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if (m_ReferencedSOPClassUID.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty ||
					m_ReferencedSOPClassUID.Count > 0)
				{
					// Replace means an element already in the output with the same tag is
					// overwritten rather than duplicated.
					outputMsg.Add(m_ReferencedSOPClassUID, Sequence.DupFlag.Replace);
				}
			}
			if (m_ReferencedSOPInstanceUID.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if (m_ReferencedSOPInstanceUID.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty ||
					m_ReferencedSOPInstanceUID.Count > 0)
				{
					outputMsg.Add(m_ReferencedSOPInstanceUID, Sequence.DupFlag.Replace);
				}
			}
		}

		/// <summary>
		/// Worker for the Read method, parses the Group0008 dataset
		/// </summary>
		/// <param name="group">The group</param>
		private void ReadGroup0008(LorbeRio.Common.Lib.DataElement.Group group)
		{
			Type[] allowedVRs0, allowedVRs1;

			foreach (LorbeRio.Common.Lib.DataElement.DataElementBase dataElement in group)
			{
				// Despite the variable name, this is the element number within group 0008. The
				// group itself was already chosen by Read.
				ushort groupNumber = dataElement.Tag.Element;

				switch (groupNumber)
				{
					case 0x1150: // Referenced SOP Class UID
						// Only the UI value representation is accepted for this tag. An element
						// read with any other type is handled by SetDataElement.
						allowedVRs0 = new Type[] {typeof(LorbeRio.Common.Lib.DataElement.UI)};
						SetDataElement(ref m_ReferencedSOPClassUID, dataElement, allowedVRs0);
						break;

					case 0x1155: // Referenced SOP Instance UID
						allowedVRs1 = new Type[] {typeof(LorbeRio.Common.Lib.DataElement.UI)};
						SetDataElement(ref m_ReferencedSOPInstanceUID, dataElement, allowedVRs1);
						break;

				}
			}
		}

		/// <summary>
		/// Reads and parses the input message.
		/// </summary>
		/// <param name="inputMsg">The input message</param>
		public void Read(LorbeRio.Common.Lib.DataElement.Sequence inputMsg)
		{
			// Only group 0008 is parsed. Elements in every other group are skipped without error,
			// so reading a record and writing it back drops them.
			foreach (LorbeRio.Common.Lib.DataElement.Group g in inputMsg)
			{
				ushort groupNumber = g.GroupNumber;

				switch (groupNumber)
				{
					case 0x0008: ReadGroup0008(g); break;
				}
			}
		}

		/// <summary>
		/// Validates the dataset IAW the DICOM standard.
		/// </summary>
		public void Validate()
		{
			m_ReferencedSOPClassUID.ValidateCount();
			m_ReferencedSOPInstanceUID.ValidateCount();
		}
	}

	/// <summary>
	/// Collection of items.
	/// </summary>
	public class Collection
	{
		/// <summary>
		/// indexer
		/// </summary>
		public Item this[int index]
		{
			get
			{
				// A negative index or one past the end throws ArgumentOutOfRangeException rather
				// than returning null. The setter cannot be used to grow the list; use Append
				// instead.
				if ((index < 0) || (index >= m_Items.Count))
				{
					String message = String.Format("Sequence SourceInstanceSequence element #{0} does not exist", ((int)index).ToString());
					throw new ArgumentOutOfRangeException("index",  (object)index, message);
				}
				return (Item)m_Items[index];
			}
			set
			{
				if ((index < 0) || (index >= m_Items.Count))
				{
					String message = String.Format("Sequence SourceInstanceSequence element #{0} does not exist", ((int)index).ToString());
					throw new ArgumentOutOfRangeException("index",  (object)index, message);
				}

				m_Items[index] = value; 
			}
		}

		private ArrayList m_Items = new ArrayList();
		/// <summary>
		/// Nothing shown in this class reads this setting. Write emits the sequence whatever its
		/// value.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.Mandatories m_Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Unspecified;

		public LorbeRio.Common.Lib.DataElement.Mandatories Mandatory
		{
			get
			{
				return m_Mandatory;
			}
			set
			{
				m_Mandatory = value;
			}
		}

		/// <returns>the newly added item</returns>
		public Item Append()
		{
			Item item = new Item();
			return Append(item);
		}

		/// <param name="value">item to be added</param>
		/// <returns>The input item </returns>
		public Item Append(Item value)
		{
			// The same instance is stored, not a copy, so later changes to the item show up in the
			// collection. Null is not rejected here.
			m_Items.Add(value);
			return value;
		}

		public Int32 Count
		{
			get
			{
				return m_Items.Count;
			}
		}

		public String Dump(String margin)
		{
			try
			{
				StringBuilder sb = new StringBuilder();
				int i = 0;

				sb.Append(margin + "SourceInstanceSequence\r\n");
				// Items are numbered from 0 in list order.
				foreach (Item item in m_Items)
				{
					sb.Append(margin + "  " + "Item " + i.ToString() + "\r\n");
					++i;
					sb.Append(margin + "  " + item.Dump(margin + "    "));
				}

				return sb.ToString();
			}
			catch (Exception exception)
			{
				// Any exception while building the text is logged, if critical logging is on, and
				// replaced by a marker string, so Dump never throws.
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				{
					LogMsg.Error(LogInfo.Subsystem, exception);
				}

				return "*** Dump Error ***";
			}
		}
		
		/// <summary>
		/// validates the object according to the DICOM standard
		/// </summary>
		public void Validate()
		{
			Int32 itemCount = m_Items.Count;
			// The count is taken once before the loop, so the items must not be added or removed
			// during validation.
			for (int i=0;i<itemCount;++i)
			{
				this[i].Validate();
			}
		}

		public void Read(LorbeRio.Common.Lib.DataElement.SQ inputSq)
		{
			// Each item in the input sequence becomes one new Item appended after any already
			// held. Call Clear first to replace the contents rather than add to them.
			foreach (LorbeRio.Common.Lib.DataElement.Sequence sq in inputSq)
			{
				Item item = new Item();
				item.Read(sq);
				m_Items.Add(item);
			}
		}
		
		public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
		{
			foreach (Item item in m_Items)
			{
				item.Write(outputSq);
			}
		}
		
		public void Write(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
		{
			// This tag is the one for this sequence. An empty collection still adds the sequence
			// with no items, replacing any sequence already there with the same tag.
			SQ sq = new SQ(0x00420013);           
			this.Write(sq);
   
            outputMsg.Add(sq, Sequence.DupFlag.Replace);
		}
        
		/// <summary>
		/// Copy item contents 
		/// </summary>
		/// <param name="to">The item to copy to. It may not be null</param>
		/// <returns>to</returns>
		public Collection CopyTo(Collection to)
		{
			foreach (Item item in this.m_Items)
			{
				// Each item is deep-copied through Item.Copy and appended after the target's
				// existing items, so copying into a non-empty collection adds to it.
				to.m_Items.Add(item.Copy());
			}

			return to;
		}

		/// <summary>
		/// Copy the collection
		/// </summary>
		/// <returns>a copy of the collection object</returns>

		public Collection Copy()
		{
			return CopyTo(new Collection());
		}

		/// <summary>
		/// Clears the collection
		/// </summary>
		public void Clear()
		{
			m_Items.Clear();
		}
		
		/// <summary>
		/// Enumerator
		/// </summary>
		/// <returns>Enumerator</returns>
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}
		
		/// <summary>
		/// Collection enumerator
		/// </summary>
		public class Enumerator
		{
			private int nIndex;
		
			private Collection m_Collection;
		
			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				// The start index is -1, so MoveNext must be called before Current is read.
				// Reading Current first throws through the indexer's range check.
				nIndex = -1;
			}

			/// <returns>True if the enumerator was successfully advanced to the next element, false if the enumerator has passed the end of the collection</returns>
			public Boolean MoveNext()
			{
				nIndex++;
				// The count is read again on every step, so items appended during enumeration are
				// visited too.
				return (nIndex < m_Collection.Count);
			}

			public Item Current
			{
				get
				{
					return m_Collection[nIndex];
				}
			}
		}
		
	}
}
