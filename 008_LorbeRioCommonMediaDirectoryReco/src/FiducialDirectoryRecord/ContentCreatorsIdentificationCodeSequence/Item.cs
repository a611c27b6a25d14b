using System;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
using DataElement = LorbeRio.Common.Lib.DataElement;
using PersonIdentificationCodes = LorbeRio.Common.Media.DirectoryRecords.FiducialDirectoryRecord.ContentCreatorsIdentificationCodeSequence.PersonIdentificationCodeSequence;
using InstitutionCodes = LorbeRio.Common.Media.DirectoryRecords.FiducialDirectoryRecord.ContentCreatorsIdentificationCodeSequence.InstitutionCodeSequence;


namespace LorbeRio.Common.Media.DirectoryRecords.FiducialDirectoryRecord.ContentCreatorsIdentificationCodeSequence
{
	/// <summary>
	/// One entry of the content creator identification list. It holds the person and institution
	/// details as data elements and two nested code lists, all created by the constructor, so none
	/// of these fields is null.
	/// </summary>
	public class Item : ItemBase
	{
		#region private members

		PersonIdentificationCodes.Collection	m_PersonIdentificationCodeSequence = null;


		DataElement.ST m_PersonsAddress = null;


		DataElement.LO m_PersonsTelephoneNumbers = null;


		DataElement.LO m_InstitutionName = null;


		DataElement.ST m_InstitutionAddress = null;


		InstitutionCodes.Collection	m_InstitutionCodeSequence = null;


		#endregion
		#region Property accessor methods
		public PersonIdentificationCodes.Collection PersonIdentificationCodeSequence { get { return m_PersonIdentificationCodeSequence; } }
		public PersonIdentificationCodes.Item GetAppend_PersonIdentificationCodeSequence () 
		{
			// When the list is empty, one new item is appended and returned. Otherwise the
			// existing first item is returned and nothing is added, so repeated calls never grow
			// the list past one.
			if (m_PersonIdentificationCodeSequence.Count == 0)
				m_PersonIdentificationCodeSequence.Append ();
			return m_PersonIdentificationCodeSequence[0];
		}
		public PersonIdentificationCodes.Item GetFirst_PersonIdentificationCodeSequence ()
		{
			// Unlike the overload that takes a default, this one throws on an empty list.
			if (m_PersonIdentificationCodeSequence.Count == 0)
				throw new System.ApplicationException ("PersonIdentificationCodeSequence is empty");
			return m_PersonIdentificationCodeSequence[0];
		}
		public PersonIdentificationCodes.Item GetFirst_PersonIdentificationCodeSequence (PersonIdentificationCodes.Item defaultValue)
		{
			if (m_PersonIdentificationCodeSequence.Count == 0)
				return defaultValue;
			return m_PersonIdentificationCodeSequence[0];
		}

		public DataElement.ST PersonsAddress { get { return m_PersonsAddress; } }
		/// <summary>
		/// Set the first element
		/// </summary>
		/// <param name="value">New element value(s)</param>
		public void Set_PersonsAddress (string value)
		{
			// Any earlier values are cleared first, so after this call the element holds exactly
			// one value.
			m_PersonsAddress.Empty ();
			m_PersonsAddress.Count = 1;
			m_PersonsAddress[0] = value;
		}

		/// <summary>
		/// Get the first element, with default
		/// </summary>
		/// <returns>Element value</returns>
		public string GetFirst_PersonsAddress (string defaultValue)
		{
			if (m_PersonsAddress.Count == 0)
				return defaultValue;
			return m_PersonsAddress[0];
		}

		/// <summary>
		/// Get the first element
		/// </summary>
		/// <returns>Element value</returns>
		public string GetFirst_PersonsAddress ()
		{
			if (m_PersonsAddress.Count == 0)
				throw new System.ApplicationException ("PersonsAddress is empty");
			return m_PersonsAddress[0];
		}

		public DataElement.LO PersonsTelephoneNumbers { get { return m_PersonsTelephoneNumbers; } }
		/// <summary>
		/// Set the first element
		/// </summary>
		/// <param name="value">New element value(s)</param>
		public void Set_PersonsTelephoneNumbers (string value)
		{
			m_PersonsTelephoneNumbers.Empty ();
			m_PersonsTelephoneNumbers.Count = 1;
			m_PersonsTelephoneNumbers[0] = value;
		}

		/// <summary>
		/// Get the first element, with default
		/// </summary>
		/// <returns>Element value</returns>
		public string GetFirst_PersonsTelephoneNumbers (string defaultValue)
		{
			if (m_PersonsTelephoneNumbers.Count == 0)
				return defaultValue;
			return m_PersonsTelephoneNumbers[0];
		}

		/// <summary>
		/// Get the first element
		/// </summary>
		/// <returns>Element value</returns>
		public string GetFirst_PersonsTelephoneNumbers ()
		{
			if (m_PersonsTelephoneNumbers.Count == 0)
				throw new System.ApplicationException ("PersonsTelephoneNumbers is empty");
			return m_PersonsTelephoneNumbers[0];
		}

		public DataElement.LO InstitutionName { get { return m_InstitutionName; } }
		/// <summary>
		/// Set the first element
		/// </summary>
		/// <param name="value">New element value(s)</param>
		public void Set_InstitutionName (string value)
		{
			m_InstitutionName.Empty ();
			m_InstitutionName.Count = 1;
			m_InstitutionName[0] = value;
		}

		/// <summary>
		/// Get the first element, with default
		/// </summary>
		/// <returns>Element value</returns>
		public string GetFirst_InstitutionName (string defaultValue)
		{
			if (m_InstitutionName.Count == 0)
				return defaultValue;
			return m_InstitutionName[0];
		}

		/// <summary>
		/// Get the first element
		/// </summary>
		/// <returns>Element value</returns>
		public string GetFirst_InstitutionName ()
		{
			if (m_InstitutionName.Count == 0)
				throw new System.ApplicationException ("InstitutionName is empty");
			return m_InstitutionName[0];
		}

		public DataElement.ST InstitutionAddress { get { return m_InstitutionAddress; } }
		/// <summary>
		/// Set the first element
		/// </summary>
		/// <param name="value">New element value(s)</param>
		public void Set_InstitutionAddress (string value)
		{
			m_InstitutionAddress.Empty ();
			m_InstitutionAddress.Count = 1;
			m_InstitutionAddress[0] = value;
		}

		/// <summary>
		/// Get the first element, with default
		/// </summary>
		/// <returns>Element value</returns>
		public string GetFirst_InstitutionAddress (string defaultValue)
		{
			if (m_InstitutionAddress.Count == 0)
				return defaultValue;
			return m_InstitutionAddress[0];
		}

		/// <summary>
		/// Get the first element
		/// </summary>
		/// <returns>Element value</returns>
		public string GetFirst_InstitutionAddress ()
		{
			if (m_InstitutionAddress.Count == 0)
				throw new System.ApplicationException ("InstitutionAddress is empty");
			return m_InstitutionAddress[0];
		}

		public InstitutionCodes.Collection InstitutionCodeSequence { get { return m_InstitutionCodeSequence; } }
		public InstitutionCodes.Item GetAppend_InstitutionCodeSequence () 
		{
			// When the list is empty, one new item is appended and returned. Otherwise the
			// existing first item is returned, so repeated calls never add a second item.
			if (m_InstitutionCodeSequence.Count == 0)
				m_InstitutionCodeSequence.Append ();
			return m_InstitutionCodeSequence[0];
		}
		public InstitutionCodes.Item GetFirst_InstitutionCodeSequence ()
		{
			if (m_InstitutionCodeSequence.Count == 0)
				throw new System.ApplicationException ("InstitutionCodeSequence is empty");
			return m_InstitutionCodeSequence[0];
		}
		public InstitutionCodes.Item GetFirst_InstitutionCodeSequence (InstitutionCodes.Item defaultValue)
		{
			if (m_InstitutionCodeSequence.Count == 0)
				return defaultValue;
			return m_InstitutionCodeSequence[0];
		}

		#endregion
		#region Constructors

		/// <summary>
		/// Every element and list is created here, so the accessors and the read and write methods
		/// can use them without null checks.
		/// </summary>
		public Item () {	Create (); }
		
		private void Create ()
		{
			m_PersonIdentificationCodeSequence = new PersonIdentificationCodes.Collection ();
			m_PersonsAddress = new DataElement.ST (DicomTag.PersonAddress);
			// Cond makes DoWrite skip this element while it is empty.
			m_PersonsAddress.Mandatory = Mandatories.Optional;
			m_PersonsTelephoneNumbers = new DataElement.LO (DicomTag.PersonTelephoneNumbers);
			m_PersonsTelephoneNumbers.Mandatory = Mandatories.Optional;
			m_InstitutionName = new DataElement.LO (DicomTag.InstitutionName);
			m_InstitutionName.Mandatory = Mandatories.Optional;
			m_InstitutionAddress = new DataElement.ST (DicomTag.InstitutionAddress);
			m_InstitutionAddress.Mandatory = Mandatories.Optional;
			m_InstitutionCodeSequence = new InstitutionCodes.Collection ();

		}


		#endregion
		#region IO methods

		/// <summary>
		/// Write this Item to a sequence element.
		/// Called by the collection's Write methods
		/// </summary>
		/// <param name="outputSq">Sequence element to write to</param>
		public void Write (SQ outputSq)
		{
			// Each call adds a new item to the output sequence element, so writing the same Item
			// twice produces two items.
			Sequence	msg = outputSq.AddItem ();
			DoWrite (msg);
		}

		public string Dump (string margin)
		{		
			return "Unimplemented";
		}




		/// <summary>
		/// Make a copy of this Item object.
		/// </summary>
		public Item CopyTo (Item to)
		{
			// This replaces the target's elements and lists instead of merging into them, so
			// anything the target held before is dropped.
			to.m_PersonIdentificationCodeSequence = m_PersonIdentificationCodeSequence.Copy ();
			to.m_PersonsAddress =  (DataElement.ST)m_PersonsAddress.Copy ();
			to.m_PersonsTelephoneNumbers =  (DataElement.LO)m_PersonsTelephoneNumbers.Copy ();
			to.m_InstitutionName =  (DataElement.LO)m_InstitutionName.Copy ();
			to.m_InstitutionAddress =  (DataElement.ST)m_InstitutionAddress.Copy ();
			to.m_InstitutionCodeSequence = m_InstitutionCodeSequence.Copy ();

			return to;
		}

		/// <summary>
		/// Make a copy of this Item object.
		/// </summary>
		public object Copy ()
		{
			return CopyTo (new Item ());
		}

		/// <summary>
		/// Write the elements of this item that are mandatory or hold values
		///		to the output message.
		/// </summary>
		/// <param name="outputMsg">Sequence to write content to</param>
		public void DoWrite (Sequence outputMsg)
		{
			if (m_PersonIdentificationCodeSequence.Mandatory != Mandatories.DontSend)
			{
				// The person code list keeps its default mandatory setting, which is neither U nor
				// M, so it is written only when it holds at least one item; an empty list adds
				// nothing to the output.
				if (m_PersonIdentificationCodeSequence.Mandatory == Mandatories.ReqEmpty || m_PersonIdentificationCodeSequence.Count > 0)
				{
					m_PersonIdentificationCodeSequence.Write (outputMsg);
				}
			}

			if (m_PersonsAddress.Mandatory != Mandatories.DontSend)
			{
				// This element is created with Mandatory set to Cond, so it is written only when
				// it holds a value. Replace means a second write into the same message overwrites
				// the earlier element instead of adding a duplicate.
				if (m_PersonsAddress.Mandatory == Mandatories.ReqEmpty || m_PersonsAddress.Count > 0)
				{
					outputMsg.Add (m_PersonsAddress, Sequence.DupFlag.Replace);
				}
			}

			if (m_PersonsTelephoneNumbers.Mandatory != Mandatories.DontSend)
			{
				if (m_PersonsTelephoneNumbers.Mandatory == Mandatories.ReqEmpty || m_PersonsTelephoneNumbers.Count > 0)
				{
					outputMsg.Add (m_PersonsTelephoneNumbers, Sequence.DupFlag.Replace);
				}
			}

			if (m_InstitutionName.Mandatory != Mandatories.DontSend)
			{
				if (m_InstitutionName.Mandatory == Mandatories.ReqEmpty || m_InstitutionName.Count > 0)
				{
					outputMsg.Add (m_InstitutionName, Sequence.DupFlag.Replace);
				}
			}

			if (m_InstitutionAddress.Mandatory != Mandatories.DontSend)
			{
				if (m_InstitutionAddress.Mandatory == Mandatories.ReqEmpty || m_InstitutionAddress.Count > 0)
				{
					outputMsg.Add (m_InstitutionAddress, Sequence.DupFlag.Replace);
				}
			}

			if (m_InstitutionCodeSequence.Mandatory != Mandatories.DontSend)
			{
				// The institution code list works the same way as the person code list: with its
				// default setting it is written only when it has items.
				if (m_InstitutionCodeSequence.Mandatory == Mandatories.ReqEmpty || m_InstitutionCodeSequence.Count > 0)
				{
					m_InstitutionCodeSequence.Write (outputMsg);
				}
			}

		}


		/// <summary>
		/// Read Group-specific DataElements from Group read from DICOM data stream
		/// </summary>
		/// <param name="group">DICOM group containing elements</param>
		void ReadGroup0040 (Group group)
		{
 			foreach (DataElementBase el in group)
			{
 				switch (el.Tag.Element)
				{

					case 0x1101: // ---PersonIdentificationCodeSequence---
						// A 0x1101 element that was not read as a sequence is ignored, and the
						// list keeps whatever it already held.
						if (el is SQ)
							m_PersonIdentificationCodeSequence.Read ((SQ) el);
					break;

					case 0x1102: // ---PersonsAddress---
								{
									Type[] types = new Type[] { typeof (ST)};
									// Only an ST element is accepted as this value. The reference
									// is passed by ref so the helper can replace the field with
									// the element that was read.
									SetDataElement (ref m_PersonsAddress, (DataElement.DataElementBase) el, types);
								}
					break;

					case 0x1103: // ---PersonsTelephoneNumbers---
								{
									Type[] types = new Type[] { typeof (LO)};
									SetDataElement (ref m_PersonsTelephoneNumbers, (DataElement.DataElementBase) el, types);
								}
					break;
				}

 			}
		}


		/// <summary>
		/// Read Group-specific DataElements from Group read from DICOM data stream
		/// </summary>
		/// <param name="group">DICOM group containing elements</param>
		void ReadGroup0008 (Group group)
		{
 			foreach (DataElementBase el in group)
			{
 				switch (el.Tag.Element)
				{

					case 0x0080: // ---InstitutionName---
								{
									Type[] types = new Type[] { typeof (LO)};
									SetDataElement (ref m_InstitutionName, (DataElement.DataElementBase) el, types);
								}
					break;

					case 0x0081: // ---InstitutionAddress---
								{
									Type[] types = new Type[] { typeof (ST)};
									SetDataElement (ref m_InstitutionAddress, (DataElement.DataElementBase) el, types);
								}
					break;

					case 0x0082: // ---InstitutionCodeSequence---
						// A 0x0082 element that was not read as a sequence is ignored.
						if (el is SQ)
							m_InstitutionCodeSequence.Read ((SQ) el);
					break;
				}

 			}
		}

		/// <summary>
		/// Read this item from a sequence item.
		/// Called by the collection's Read method
		/// </summary>
		/// <param name="inputMsg">Sequence item to read from</param>
		public void Read (Sequence inputMsg)
		{
			// ---- Parse the Extracted attributes ----
			foreach (Group gr in inputMsg)
			{
				// Only groups 0008 and 0040 hold this item's attributes. Any other group in the
				// sequence item is skipped without error.
				switch (gr.GroupNumber)
				{

					case 0x0008:
						ReadGroup0008 (gr);
						break;

					case 0x0040:
						ReadGroup0040 (gr);
						break;

				}

			}
		}

		/// <summary>
		/// Verify that all mandatory DataElements are present.  Doesn't return until all
		///		Mandatory module attributes are tested.
		/// </summary>
		public void Validate ()
		{
			// Nested lists validate each of their items, while single elements check only their
			// value count.
			m_PersonIdentificationCodeSequence.Validate ();
			m_PersonsAddress.ValidateCount ();
			m_PersonsTelephoneNumbers.ValidateCount ();
			m_InstitutionName.ValidateCount ();
			m_InstitutionAddress.ValidateCount ();
			m_InstitutionCodeSequence.Validate ();

		}
		#endregion

	}



	/// <summary>
	/// A list of Items with methods to access them.
	/// </summary>
	public class Collection
	{

		#region Private Members

		System.Collections.ArrayList	m_Items = new System.Collections.ArrayList ();
		Mandatories				m_Mandatory = Mandatories.Unspecified;
		#endregion
		#region Constructors

		public Collection () {}

		#endregion
		#region Collection Accessor Methods

		/// <summary>
		/// Set or retrieve the item at the given index
		/// </summary>
		/// <param name="index">Item array index (0-based)</param>
		/// <returns>Item at that index</returns>
		public Item this[int index]
		{
			get
			{
				// Negative indexes and indexes at or past Count both throw. For example, with two
				// items, index 2 fails.
				if (index < 0 || index >= m_Items.Count)
				{
					string msg = string.Format ("Sequence ContentCreatorsIdentificationCodeSequence element #{0} does not exist", index.ToString ());
					throw new System.ArgumentOutOfRangeException ("index", index, msg);
				}

				return (Item)this.m_Items[index];
			}
			set
			{
				// The setter only replaces an existing item and never extends the list; use Append
				// to add an item.
				if (index < 0 || index >= m_Items.Count)
				{
					string msg = string.Format ("Sequence ContentCreatorsIdentificationCodeSequence element #{0} does not exist", index.ToString ());
					throw new System.ArgumentOutOfRangeException ("index", index, msg);
				}

				m_Items[index] = value;
			}
		}

		/// <summary>
		/// The sequence-level optionality.
		///		Unknown by default.
		/// </summary>
		public Mandatories Mandatory { get { return m_Mandatory; } set { m_Mandatory = value; }}

		/// <summary>
		/// Create a new item and append it to this collection.
		/// </summary>
		/// <returns>The new item.</returns>
		public Item Append ()
		{
			Item i = new Item ();
			return Append (i);
		}
		/// <summary>
		/// Add an item to the end of this collection.
		/// </summary>
		/// <param name="value">The item to add.</param>
		/// <returns>The item that was added.</returns>
		public Item Append (Item  value)
		{
			m_Items.Add (value);
			return value;
		}


		/// <summary>
		/// Get the number of elements in this collection.
		///		0 No elements.
		///		1 One element (normal case)
		///		2+ Multiple elements.
		/// </summary>
		public int Count { get { return m_Items.Count; } }

		public string Dump (string margin)
		{
			
			// Any failure while building the text is logged at Error level, and a fixed marker
			// string is returned instead of throwing.
			try
			{
				StringBuilder dest = new StringBuilder ();
				dest.Append (margin + "ContentCreatorsIdentificationCodeSequence\r\n");
				int nItem = 0;
				foreach (Item item in m_Items)
				{
					// Item numbers start at 0, so the first entry is shown as "Item 0".
					dest.Append (margin + "  Item " + nItem.ToString () + "\r\n");
					nItem++;
					dest.Append (margin + "  " + item.Dump (margin + "    "));
				}
				return dest.ToString ();
			}
			catch (System.Exception ex)
			{
				if (LogInfo.Subsystem.CheckLevel (LorbeRio.Logger.LogLevel.Error))
				{
					LorbeRio.Logger.LogMsg.Error (LogInfo.Subsystem, ex);
				}
				return "*** Dump Error ***";
			}
		}
		/// <summary>
		/// Validate every item in this collection.
		/// </summary>
		public void Validate ()
		{
			// The count is read once before the loop, so the loop covers only the items present
			// when validation starts.
			for (int i = m_Items.Count, j = 0; j < i; j++)
			{
				this[j].Validate ();
			}
		}




		#endregion
		#region IO methods

		/// <summary>
		/// Read this collection from an input sequence element
		/// </summary>
		/// <param name="inputSq">Sequence element to read from</param>
		public void Read (SQ inputSq)
		{
			// Items read from the input are added after any items already in the collection;
			// nothing is cleared first.
			foreach (Sequence msg in inputSq)
			{
				Item item = new Item ();
				item.Read (msg);
				m_Items.Add (item);
			}
		}

		/// <summary>
		/// Write this collection to a sequence element
		/// </summary>
		/// <param name="outputSq">Sequence element to write to</param>
		public void Write (SQ outputSq)
		{
			foreach (Item item in m_Items)
			{
				item.Write (outputSq);
			}
		}
		/// <summary>
		/// Write this collection into the output message.
		/// </summary>
		/// <param name="outputMsg">Sequence element to write to</param>
		public void Write (Sequence outputMsg)
		{
			// A fresh sequence element is built on every call. Replace means it overwrites any
			// earlier element with the same tag in the message.
			SQ outputSq = new SQ (DicomTag.ContentCreatorIdentificationCodeSequence);
			Write (outputSq);
			outputMsg.Add (outputSq, Sequence.DupFlag.Replace);
		}
		/// <summary>
		/// Make a copy of this Collection object.
		/// </summary>
		public Collection CopyTo (Collection to)
		{
			foreach (Item item in m_Items)
			{
				// Item.Copy returns object. Each copy is a new Item whose elements and nested
				// lists are filled by their own Copy calls, so changing the copy does not change
				// this collection's items.
				to.m_Items.Add (item.Copy ());
			}
			return to;
		}
		/// <summary>
		/// Make a copy of this Collection object.
		/// </summary>
		public Collection Copy ()
		{
			return CopyTo (new Collection ());
		}


		public void Clear ()
		{
			m_Items.Clear ();
		}

		#endregion
		#region Enumerator methods
		public class Enumerator
		{
			int nIndex;
			Collection m_Collection;
			public Enumerator (Collection collection)
			{
				m_Collection = collection;
				// The enumerator starts before the first item, so MoveNext must be called before
				// Current is read.
				nIndex = -1;
			}
			public bool MoveNext ()
			{
				nIndex++;
				// The count is checked again on each step, so items appended during enumeration
				// are also visited.
				return (nIndex < m_Collection.Count);
			}
			public Item Current
			{
				// Reading Current before MoveNext, or after MoveNext has returned false, goes
				// through the range check in the indexer and throws.
				get { return m_Collection[nIndex]; }
			}
		}
		/// <summary>
		/// Required method for Enumerable class
		/// </summary>
		/// <returns></returns>
		public Enumerator GetEnumerator () 
		{ 
			return new Enumerator (this);
		} 
		#endregion
	}


}
