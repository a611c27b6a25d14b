using System;
using System.Text;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;
namespace LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ReferencedStudySequence
{
	/// <summary>
	/// This object represents Item of the ReferencedStudySequence sequence.
	/// </summary>
	/// <remarks>
	///<para>
	/// This item is used in sequence :<see cref="RequestAttributesSequence.ReferencedStudySequence"/>.
	/// </para>
	/// <para>
	/// This file is generated from tables in standards part 3. 
	/// The information dump method is mentioned here to allow for a full mapping
	/// of that document.
	/// </para>
	/// </remarks>
	public class Item: ItemBase
	{
		//	Private data
		private UI m_ReferencedSOPClassUID;
		private UI m_ReferencedSOPInstanceUID;

		#region Public Properties
		///<summary>(0008,1150)&nbsp;</summary>
		public UI ReferencedSOPClassUID
		{
			get
			{
				return m_ReferencedSOPClassUID;
			}
		}
		/// <summary>Helper Method to set ReferencedSOPClassUID to a value</summary>
		public void Set_ReferencedSOPClassUID (string value)
		{
			// Empty first, then one slot: any earlier values are dropped and exactly one value
			// remains.
			m_ReferencedSOPClassUID.Empty ();
			m_ReferencedSOPClassUID.Count = 1;
			m_ReferencedSOPClassUID[0] = value;
		}
		/// <summary>Helper Method to return a default if no data</summary>
		public string GetFirst_ReferencedSOPClassUID (string defaultValue) 
		{
			// A default is returned only when no value is present; a stored empty or null string
			// is returned as it stands.
			if (m_ReferencedSOPClassUID.Count == 0)
			{
				return defaultValue;
			}
			return m_ReferencedSOPClassUID[0];
		}
		/// <summary>Helper Method to return a value </summary>
		/// <exception cref="ApplicationException">Thrown if no data in attribute</exception>
		public string GetFirst_ReferencedSOPClassUID () 
		{
			// This overload is for callers that treat a missing value as an error rather than
			// substituting a default.
			if (m_ReferencedSOPClassUID.Count == 0)
			{
				throw new System.ApplicationException ("ReferencedSOPClassUID is empty");
			}
			return m_ReferencedSOPClassUID[0];
		}
		///<summary>(0008,1155)&nbsp;</summary>
		public UI ReferencedSOPInstanceUID
		{
			get
			{
				return m_ReferencedSOPInstanceUID;
			}
		}
		/// <summary>Helper Method to set ReferencedSOPInstanceUID to a value</summary>
		public void Set_ReferencedSOPInstanceUID (string value)
		{
			m_ReferencedSOPInstanceUID.Empty ();
			m_ReferencedSOPInstanceUID.Count = 1;
			m_ReferencedSOPInstanceUID[0] = value;
		}
		/// <summary>Helper Method to return a default if no data</summary>
		public string GetFirst_ReferencedSOPInstanceUID (string defaultValue) 
		{
			if (m_ReferencedSOPInstanceUID.Count == 0)
			{
				return defaultValue;
			}
			return m_ReferencedSOPInstanceUID[0];
		}
		/// <summary>Helper Method to return a value </summary>
		/// <exception cref="ApplicationException">Thrown if no data in attribute</exception>
		public string GetFirst_ReferencedSOPInstanceUID () 
		{
			if (m_ReferencedSOPInstanceUID.Count == 0)
			{
				throw new System.ApplicationException ("ReferencedSOPInstanceUID is empty");
			}
			return m_ReferencedSOPInstanceUID[0];
		}
		#endregion


		/// <summary>
		/// This contructor creates a new instance with no mandatory set.
		/// </summary>
		public Item ()
		{
			Create ();
		}

		#region Public Methods
		private void Create ()
		{
		    // Both UIDs start as Req, so DoWrite emits each only once it holds at least one value.
		    m_ReferencedSOPClassUID = new UI(DicomTag.ReferencedSOPClassUID);
			m_ReferencedSOPClassUID.Mandatory=DataElement.Mandatories.Req;

		    m_ReferencedSOPInstanceUID = new UI(DicomTag.ReferencedSOPInstanceUID);
			m_ReferencedSOPInstanceUID.Mandatory=DataElement.Mandatories.Req;

		}

		/// <summary>
		/// Write the contents of this Item into an existing SQ
		/// </summary>
		public void Write (SQ outputSq)
		{
			// Every call adds a new item to the SQ, even if this item writes no elements, so an
			// item with both UIDs empty still shows up as an empty sequence item.
			Sequence outputMsg = outputSq.AddItem ();
			DoWrite (outputMsg);
		}
		/// <summary>
		/// Prepares a formatted dump of the contents.
		/// </summary>
		public String Dump(String margin)
		{
			// Collection.Dump prints this text for every item, so the listing shows item numbers
			// but no UID values.
			return "Unimplemented";
		}
		///<summary>Internal method used during copy: copies from to.</summary>
        public Item CopyTo(Item to)
        {
            // Element values are copied, so the copy and the source can be changed on their own;
            // Copy returns object, so callers must cast back to Item.
            to.m_ReferencedSOPClassUID = (UI)m_ReferencedSOPClassUID.Copy();
            to.m_ReferencedSOPInstanceUID = (UI)m_ReferencedSOPInstanceUID.Copy();
            return to;
        }
		/// <summary>
        /// Copies the contents of this instance to a new instance.
		/// </summary>
        /// <returns>An identical copy of this instance.</returns>
        public Object Copy()
        {
            return CopyTo(new Item());
        }

		/// <summary>
		/// Perform the actual data element writing for this item.
		/// </summary>
		public void DoWrite(Sequence outputMsg)
		{
			// DontSend always suppresses the element; otherwise it is written when it has a value,
			// or when ReqEmpty asks for it even if empty. For example, Req with a Count of 0
			// writes nothing.
			if (m_ReferencedSOPClassUID.Mandatory != DataElement.Mandatories.DontSend)
			{
				if ((m_ReferencedSOPClassUID.Mandatory == DataElement.Mandatories.ReqEmpty) || (m_ReferencedSOPClassUID.Count > 0))
				{
					// Replace keeps a single copy of the tag if this item is written into the same
					// message more than once.
					outputMsg.Add(m_ReferencedSOPClassUID,Sequence.DupFlag.Replace);
				}
			}
			if (m_ReferencedSOPInstanceUID.Mandatory != DataElement.Mandatories.DontSend)
			{
				if ((m_ReferencedSOPInstanceUID.Mandatory == DataElement.Mandatories.ReqEmpty) || (m_ReferencedSOPInstanceUID.Count > 0))
				{
					outputMsg.Add(m_ReferencedSOPInstanceUID,Sequence.DupFlag.Replace);
				}
			}
		}

		/// <summary>
		/// This method reads the group of (0008,...) elements for this object from an existing group.
		/// </summary>
		private void ReadGroup0008(Group group)
		{
			// Only elements 0x1150 and 0x1155 of group 0008 are taken; any other element in the
			// group is skipped.
			foreach(DataElementBase element in group)
			{
				ushort nEltNum = element.Tag.Element;
				switch(nEltNum)
				{
					case 0x1150: // (0008,1150) type=1 card=1..1
						// SetDataElement receives the field by ref, so it may swap in a new
						// element object, and references held from the property getter before Read
						// can go stale.
						SetDataElement(ref m_ReferencedSOPClassUID,element,new Type[]{typeof(UI)});
						break;
					case 0x1155: // (0008,1155) type=1 card=1..1
						SetDataElement(ref m_ReferencedSOPInstanceUID,element,new Type[]{typeof(UI)});
						break;
				}
			}
		}
		/// <summary>
		/// Read a DICOM message and unload it into this item.
		/// </summary>
		public void Read(Sequence inputMsg)
		{
			// Groups other than 0008 are skipped, so anything else in the item is lost on a read
			// and write round trip.
			foreach(Group group in inputMsg)
			{
				int nGrpNum = group.GroupNumber;
				switch(nGrpNum)
				{
					case 8:
						ReadGroup0008(group);
						break;
				}
			}
		}
		/// <summary>
		/// The Validate method checks all data element members for validity.
		/// </summary>
		/// <remarks>
		/// Check the data set to determine if whether or not the mandatory 
		/// elements are present.
		/// This method may be useful for derived classes in deciding what additional 
		/// elements to include if any.
		/// </remarks>
		public void Validate()
		{
			// Only the value counts are checked, not the UID text; what ValidateCount does with
			// Req on an empty element is up to its implementation.
			m_ReferencedSOPClassUID.ValidateCount();
			m_ReferencedSOPInstanceUID.ValidateCount();
		}
		#endregion
	}
	/// <summary>
	/// This object represents a sequence encapsulation of ReferencedStudySequence datasets.
	/// </summary>
	/// <remarks>
	/// It will very likely be replaced in future releases
	/// by an equivalent from <see cref="System.Collections"/>.
	/// </remarks>
	public class Collection
	{
		#region Private Collection
		private System.Collections.ArrayList m_Items=new System.Collections.ArrayList();
		#endregion

		#region Public Properties
		/// <summary>
		/// Sequence indexer property
		/// </summary>
			public Item this[int index]
		{
			get
			{
				if ((index<0) || (index>=m_Items.Count))
				{
					string msg=String.Format("Sequence ReferencedStudySequence element #{0} does not exist",index.ToString());
					throw new System.ArgumentOutOfRangeException("index",index,msg);
				}
				return ((Item)m_Items[index]);
			}
			set
			{
				if ((index<0) || (index>=m_Items.Count))
				{
					string msg=String.Format("Sequence ReferencedStudySequence element #{0} does not exist",index.ToString());
					throw new System.ArgumentOutOfRangeException("index",index,msg);
				}
				m_Items[index]=value;
			}
		}
		/// <summary>
		/// Nothing in this class reads this setting: Write emits the sequence whatever it holds, so
		/// the caller decides whether DontSend or Req applies.
		/// </summary>
		private DataElement.Mandatories m_Mandatory=DataElement.Mandatories.Unspecified;
		/// <summary>
		/// Sequence mandatory property
		/// </summary>
		///<remarks>Valid values :
		///<list type="bullet">
		/// <item><see cref="DataElement.Mandatories.Unspecified"/> (Default) ==> the programmer did not specify anything,
		/// 				whatever</item>
		/// <item><see cref="DataElement.Mandatories.DontSend"/> ==> This object is optional and the programmer
		/// 				does not want to send it,</item>
		/// <item><see cref="DataElement.Mandatories.Req"/> ==> The Sequence will go out if there is at least one item
		/// 				in it (or one of its sub-sequences),</item>
		/// <item><see cref="DataElement.Mandatories.ReqEmpty"/> ==> The Sequence, be it empty or not, will be embodied
		/// 				in the message (this is the way we send out an empty
		/// 				sequence).</item>
		///</list>
		///</remarks>
		public DataElement.Mandatories Mandatory
		{
			get
			{
				return m_Mandatory;
			}
			set
			{
				m_Mandatory=value;
			}
		}

		/// <summary>
		/// The Count property gets the Collection item count.
		/// </summary>
		public int Count
		{
			get
			{
				return m_Items.Count;
			}
		}

		#endregion

		#region Public Methods
		/// <summary>
		/// The Append method appends an empty item to the Collection
		/// </summary>
		public Item Append()
		{
			Item x = new Item();
			return Append(x);
		}

		/// <summary>
		/// The Append method appends a item to the Collection
		/// </summary>
		public Item Append(Item value)
		{
			m_Items.Add(value);
			return value;
		}

		/// <summary>
		/// The Dump method prepares a formatted dump of the Collection contents.
		/// </summary>
		public string Dump(string margin)
		{
            StringBuilder buff;
            string DumpString;
            int nItem;
			try
			{
				buff=new StringBuilder();
				buff.Append(margin + "ReferencedStudySequence\r\n");

				nItem=0;
				foreach(Item item in m_Items)
				{
					buff.Append(margin + "  Item " + nItem + "\r\n");
					nItem++;
					buff.Append(margin + "  " + item.Dump(margin + "    "));
				}

				DumpString=buff.ToString();
			}
			catch(Exception e)
			{
				if(LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
				{
					LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, e);
				}
				DumpString = "*** Dump Error ***";
			}
			return DumpString;
		}
		/// <summary>
		/// The Validate method checks all data element members for validity.
		/// </summary>
		/// <remarks>
		/// Check the data set to determine if whether or not the mandatory 
		/// elements are present.
		/// This method may be useful for derived classes in deciding what additional 
		/// elements to include if any.
		/// </remarks>
		public void Validate()
		{
			// The count is taken once before the loop, so the list must not change while its items
			// are validated.
			int nNumItems=m_Items.Count;

			for(int x = 0; x < nNumItems; x++)
			{
				this[x].Validate();
			}
		}

		/// <summary>
		/// Read a DICOM message and unload it into this Collection.
		/// </summary>
		public void Read(SQ inputSq)
		{
			// Read adds to the current items without clearing them first, so read into a fresh or
			// cleared collection.
			foreach(Sequence inputMsg in inputSq)
			{
				Item thisItem = new Item();
				thisItem.Read(inputMsg);
				m_Items.Add(thisItem);
			}
		}
		/// <summary>
		/// Create a message (a Sq) from the contents of this Collection.
		/// </summary>
		public void Write(SQ outputSq)
		{
			foreach(Item thisItem in m_Items)
			{
				thisItem.Write(outputSq);
			}
		}
		/// <summary>
		/// Write the contents of this Collection (an SQ) into an existing Sequence
		/// (usually a sequence).
		/// </summary>
        public void Write(Sequence outputMsg)
        {
            SQ outputSq = new SQ(DicomTag.ReferencedStudySequence);
			Write(outputSq);
			// Replace overwrites any ReferencedStudySequence already in the target message.
			outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
		}
		///<summary>Internal method used during copy: copies from to.</summary>
        public Collection CopyTo(Collection to)
        {
            foreach(Item item in m_Items)
            {
                to.m_Items.Add(item.Copy());
            }
            return to;
        }
		/// <summary>
        /// Copies the contents of this instance to a new instance.
		/// </summary>
        /// <returns>An identical copy of this instance.</returns>
        public Collection Copy()
        {
            // Only the items are copied; the new collection's Mandatory is back at Unspecified.
            return CopyTo(new Collection());
        }
                 
		/// <summary>
		/// Clear the Collection.
		/// </summary>
		/// <remarks>
		/// This method will empty the Collection back to a like-new (but mandatory
		/// not reinitialized) condition.
		/// </remarks>
		public void Clear()
		{
			m_Items.Clear();
		}
		#endregion

		#region Inner Class
		/// <summary>
		/// This class permits foreach processing over the Collection items list
		/// </summary>
		public class Enumerator
		{
            private int nIndex;
			private Collection m_Collection;
			
			public Enumerator (Collection collection)
			{
				m_Collection = collection;
				nIndex=-1;
			}

			public bool MoveNext ()
			{
				nIndex ++;
				// Count is read on every step, so items appended during a foreach are visited too,
				// and there is no version check against changes.
				return nIndex < m_Collection.Count;
			}

			public Item Current
			{
				get
				{
					return m_Collection [nIndex];
				}
			}
		}
		#endregion

		#region IEnumerable Member
		/// <summary>
		/// This method is required to implement
		/// <see cref="System.Collections.IEnumerable">IEnumerable</see>
		/// </summary>
		public Enumerator GetEnumerator ()
		{
			return new Enumerator (this);
		}
		#endregion
	}
}
