using System;
using System.Collections;
using System.Text;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.AuthorObserverSequence.PersonIdentificationCodeSequence
{
	#region Class Item
	public class Item : ItemBase
	{
		#region DICOM Attributes
		/// <summary>
		/// Code Value
		/// VR = SH, Optional
		/// </summary>
		private SH m_CodeValue;
		public SH CodeValue { get { return m_CodeValue; } }
		public void Set_CodeValue(string value)
		{
			// Empty then Count = 1 leaves exactly one value, so any earlier values are dropped.
			// The same pattern is used by every Set_ method below.
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}	// Set_CodeValue
		/// <summary>
		/// Returns the default when no value is present, so callers can read optional elements
		/// without catching. Only the first value is returned, even if a read brought in several.
		/// </summary>
		public string GetFirst_CodeValue(string defaultValue)
		{
			if (m_CodeValue.Count == 0)
				return defaultValue;
			return m_CodeValue[0];
		}	// GetFirst_CodeValue
		/// <summary>
		/// Throws ApplicationException when the element holds no value. Use the overload with a
		/// default value for optional data.
		/// </summary>
		public string GetFirst_CodeValue()
		{
			if (m_CodeValue.Count == 0)
				throw new ApplicationException("CodeValue is empty");
			return m_CodeValue[0];
		}	// GetFirst_CodeValue

		/// <summary>
		/// Coding Scheme Designator
		/// VR = SH, Optional
		/// </summary>
		private SH m_CodingSchemeDesignator;
		public SH CodingSchemeDesignator { get { return m_CodingSchemeDesignator; } }
		public void Set_CodingSchemeDesignator(string value)
		{
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}	// Set_CodingSchemeDesignator
		public string GetFirst_CodingSchemeDesignator(string defaultValue)
		{
			if (m_CodingSchemeDesignator.Count == 0)
				return defaultValue;
			return m_CodingSchemeDesignator[0];
		}	// GetFirst_CodingSchemeDesignator
		public string GetFirst_CodingSchemeDesignator()
		{
			if (m_CodingSchemeDesignator.Count == 0)
				throw new ApplicationException("CodingSchemeDesignator is empty");
			return m_CodingSchemeDesignator[0];
		}	// GetFirst_CodingSchemeDesignator

		/// <summary>
		/// Coding Scheme Version
		/// VR = SH, Optional
		/// </summary>
		private SH m_CodingSchemeVersion;
		public SH CodingSchemeVersion { get { return m_CodingSchemeVersion; } }
		public void Set_CodingSchemeVersion(string value)
		{
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}	// Set_CodingSchemeVersion
		public string GetFirst_CodingSchemeVersion(string defaultValue)
		{
			if (m_CodingSchemeVersion.Count == 0)
				return defaultValue;
			return m_CodingSchemeVersion[0];
		}	// GetFirst_CodingSchemeVersion
		public string GetFirst_CodingSchemeVersion()
		{
			if (m_CodingSchemeVersion.Count == 0)
				throw new ApplicationException("CodingSchemeVersion is empty");
			return m_CodingSchemeVersion[0];
		}	// GetFirst_CodingSchemeVersion

		/// <summary>
		/// Code Meaning
		/// VR = LO, Optional
		/// </summary>
		private LO m_CodeMeaning;
		public LO CodeMeaning { get { return m_CodeMeaning; } }
		public void Set_CodeMeaning(string value)
		{
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}	// Set_CodeMeaning
		public string GetFirst_CodeMeaning(string defaultValue)
		{
			if (m_CodeMeaning.Count == 0)
				return defaultValue;
			return m_CodeMeaning[0];
		}	// GetFirst_CodeMeaning
		public string GetFirst_CodeMeaning()
		{
			if (m_CodeMeaning.Count == 0)
				throw new ApplicationException("CodeMeaning is empty");
			return m_CodeMeaning[0];
		}	// GetFirst_CodeMeaning

		/// <summary>
		/// Context Identifier
		/// VR = CS, Optional
		/// </summary>
		private CS m_ContextIdentifier;
		public CS ContextIdentifier { get { return m_ContextIdentifier; } }
		public void Set_ContextIdentifier(string value)
		{
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}	// Set_ContextIdentifier
		public string GetFirst_ContextIdentifier(string defaultValue)
		{
			if (m_ContextIdentifier.Count == 0)
				return defaultValue;
			return m_ContextIdentifier[0];
		}	// GetFirst_ContextIdentifier
		public string GetFirst_ContextIdentifier()
		{
			if (m_ContextIdentifier.Count == 0)
				throw new ApplicationException("ContextIdentifier is empty");
			return m_ContextIdentifier[0];
		}	// GetFirst_ContextIdentifier

		/// <summary>
		/// Mapping Resource
		/// VR = CS, Optional
		/// </summary>
		private CS m_MappingResource;
		public CS MappingResource { get { return m_MappingResource; } }
		public void Set_MappingResource(string value)
		{
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}	// Set_MappingResource
		public string GetFirst_MappingResource(string defaultValue)
		{
			if (m_MappingResource.Count == 0)
				return defaultValue;
			return m_MappingResource[0];
		}	// GetFirst_MappingResource
		public string GetFirst_MappingResource()
		{
			if (m_MappingResource.Count == 0)
				throw new ApplicationException("MappingResource is empty");
			return m_MappingResource[0];
		}	// GetFirst_MappingResource

		/// <summary>
		/// Context Group Version
		/// VR = DT, Optional
		/// </summary>
		private DT m_ContextGroupVersion;
		public DT ContextGroupVersion { get { return m_ContextGroupVersion; } }
		/// <summary>
		/// The date-time elements take a DicomDateTime rather than a string. Their GetFirst_
		/// methods follow the same empty rules as the string ones.
		/// </summary>
		public void Set_ContextGroupVersion(DicomDateTime value)
		{
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}	// Set_ContextGroupVersion
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
		{
			if (m_ContextGroupVersion.Count == 0)
				return defaultValue;
			return m_ContextGroupVersion[0];
		}	// GetFirst_ContextGroupVersion
		public DicomDateTime GetFirst_ContextGroupVersion()
		{
			if (m_ContextGroupVersion.Count == 0)
				throw new ApplicationException("ContextGroupVersion is empty");
			return m_ContextGroupVersion[0];
		}	// GetFirst_ContextGroupVersion

		/// <summary>
		/// Context Group Extension Flag
		/// VR = CS, Optional
		/// </summary>
		private CS m_ContextGroupExtensionFlag;
		public CS ContextGroupExtensionFlag { get { return m_ContextGroupExtensionFlag; } }
		public void Set_ContextGroupExtensionFlag(string value)
		{
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}	// Set_ContextGroupExtensionFlag
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
		{
			if (m_ContextGroupExtensionFlag.Count == 0)
				return defaultValue;
			return m_ContextGroupExtensionFlag[0];
		}	// GetFirst_ContextGroupExtensionFlag
		public string GetFirst_ContextGroupExtensionFlag()
		{
			if (m_ContextGroupExtensionFlag.Count == 0)
				throw new ApplicationException("ContextGroupExtensionFlag is empty");
			return m_ContextGroupExtensionFlag[0];
		}	// GetFirst_ContextGroupExtensionFlag

		/// <summary>
		/// Context Group Local Version
		/// VR = DT, Optional
		/// </summary>
		private DT m_ContextGroupLocalVersion;
		public DT ContextGroupLocalVersion { get { return m_ContextGroupLocalVersion; } }
		public void Set_ContextGroupLocalVersion(DicomDateTime value)
		{
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}	// Set_ContextGroupLocalVersion
		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
		{
			if (m_ContextGroupLocalVersion.Count == 0)
				return defaultValue;
			return m_ContextGroupLocalVersion[0];
		}	// GetFirst_ContextGroupLocalVersion
		public DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if (m_ContextGroupLocalVersion.Count == 0)
				throw new ApplicationException("ContextGroupLocalVersion is empty");
			return m_ContextGroupLocalVersion[0];
		}	// GetFirst_ContextGroupLocalVersion

		/// <summary>
		/// Context Group Extension Creator UID
		/// VR = UI, Optional
		/// </summary>
		private UI m_ContextGroupExtensionCreatorUID;
		public UI ContextGroupExtensionCreatorUID { get { return m_ContextGroupExtensionCreatorUID; } }
		public void Set_ContextGroupExtensionCreatorUID(string value)
		{
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}	// Set_ContextGroupExtensionCreatorUID
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
				return defaultValue;
			return m_ContextGroupExtensionCreatorUID[0];
		}	// GetFirst_ContextGroupExtensionCreatorUID
		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
				throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");
			return m_ContextGroupExtensionCreatorUID[0];
		}	// GetFirst_ContextGroupExtensionCreatorUID
		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		public Item()
		{
			// Every element exists from construction onward, so the accessors and DoWrite never
			// see a null field. The exception is after CopyTo, if the source's Copy returns null.
			Create();
		}	// Item (constructor)

		/// <summary>
		/// Initializes the data in this object
		/// </summary>
		private void Create()
		{
			// Each field is built with its own tag and marked Optional. Under the DoWrite rule, an
			// Optional element with no value is therefore left out of the output.
			m_CodeValue = new SH(0x00080100);
			m_CodeValue.Mandatory = Mandatories.Optional;

			m_CodingSchemeDesignator = new SH(0x00080102);
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;

			m_CodingSchemeVersion = new SH(0x00080103);
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;

			m_CodeMeaning = new LO(0x00080104);
			m_CodeMeaning.Mandatory = Mandatories.Optional;

			m_ContextIdentifier = new CS(0x0008010F);
			m_ContextIdentifier.Mandatory = Mandatories.Optional;

			m_MappingResource = new CS(0x00080105);
			m_MappingResource.Mandatory = Mandatories.Optional;

			m_ContextGroupVersion = new DT(0x00080106);
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;

			m_ContextGroupExtensionFlag = new CS(0x0008010B);
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;

			m_ContextGroupLocalVersion = new DT(0x00080107);
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;

			m_ContextGroupExtensionCreatorUID = new UI(0x0008010D);
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
		}	// Create

		/// <summary>
		/// Writes the data in this object to an output data element
		/// </summary>
		/// <param name="outputSq">The data element to which the data are written</param>
		public void Write(SQ outputSq)
		{
			// Each call adds a new item to the sequence, so writing the same Item twice gives two
			// entries.
			Sequence outputMsg = outputSq.AddItem();
			DoWrite(outputMsg);
		}	// Write

		/// <summary>
		/// Dump the contents of this module as a text string
		/// </summary>
		/// <param name="margin">Leading white space padding</param>
		/// <returns>String containing the dump data</returns>
		public string Dump(string margin)
		{
			return "Unimplemented";
		}	// Dump

        /// <summary>
        /// Copies the contents of this module to the specified module
        /// </summary>
        /// <param name="to">The module to which to copy the contents of this one</param>
        /// <returns>The module to which the data were copied</returns>
        public Item CopyTo(Item to)
        {
			// Each element is copied, not shared, so later Set_ calls on either item do not show
			// through to the other. Any value already in "to" is overwritten.
			to.m_CodeValue = (SH)m_CodeValue.Copy();
			to.m_CodingSchemeDesignator = (SH)m_CodingSchemeDesignator.Copy();
			to.m_CodingSchemeVersion = (SH)m_CodingSchemeVersion.Copy();
			to.m_CodeMeaning = (LO)m_CodeMeaning.Copy();
			to.m_ContextIdentifier = (CS)m_ContextIdentifier.Copy();
			to.m_MappingResource = (CS)m_MappingResource.Copy();
			to.m_ContextGroupVersion = (DT)m_ContextGroupVersion.Copy();
			to.m_ContextGroupExtensionFlag = (CS)m_ContextGroupExtensionFlag.Copy();
			to.m_ContextGroupLocalVersion = (DT)m_ContextGroupLocalVersion.Copy();
			to.m_ContextGroupExtensionCreatorUID = (UI)m_ContextGroupExtensionCreatorUID.Copy();
            return to;
	    }   // CopyTo

        /// <summary>
        /// Copies the contents of this module to a new module
        /// </summary>
        /// <returns>The module containing a copy of the data in this module</returns>
        public object Copy()
        {
            // A fresh Item is built first so the copy starts from the same tags and Optional flags
            // before CopyTo overwrites every field.
            return CopyTo(new Item());
        }   // Copy

        /// <summary>
        /// Writes the data in this object to an output message
        /// </summary>
        /// <param name="outputMsg">The message to which the data are written</param>
        public void DoWrite(Sequence outputMsg)
        {
			// An element is skipped only when flagged DontSend. Otherwise it is written when it
			// holds at least one value, or when it is flagged ReqEmpty, in which case it goes out
			// even with no value. Every element below follows the same rule.
			if (m_CodeValue.Mandatory != Mandatories.DontSend)
			{
				if (m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0)
				{
					// Replace means a second write of this item into the same message overwrites
					// the element rather than adding a duplicate.
					outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
				} // if
			} // if

			if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
			{
				if (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0)
				{
					outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
				} // if
			} // if

			if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
			{
				if (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0)
				{
					outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
				} // if
			} // if

			if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
			{
				if (m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0)
				{
					outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
				} // if
			} // if

			if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0)
				{
					outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
				} // if
			} // if

			if (m_MappingResource.Mandatory != Mandatories.DontSend)
			{
				if (m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0)
				{
					outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
				} // if
			} // if

			if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0)
				{
					outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
				} // if
			} // if

			if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0)
				{
					outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
				} // if
			} // if

			if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0)
				{
					outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
				} // if
			} // if

			if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0)
				{
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
				} // if
			} // if
		}   // DoWrite

		/// <summary>
        /// Read the contents of group 0008 from the input message
        /// </summary>
        /// <param name="group">The message from which to read the group 0008 information</param>
        private void ReadGroup0008(Group group)
        {
			#region For Each Data Element
			// Elements whose element number is not listed below are ignored, so unknown or private
			// elements in group 0008 are dropped silently.
			foreach (DataElementBase currDataElement in group)
			{
				ushort uiCurrDataElement = currDataElement.Tag.Element;
				switch (uiCurrDataElement)
				{
					// Element numbers match the tags given to the fields in Create, all in group
					// 0008. Changing one here without the other makes the field unreadable.
					case 0x0100:
						Type[] m_CodeValueClasses = {typeof(SH)};
						// The allowed-type array limits which value representation is accepted for
						// this field. What happens on a mismatch is decided by SetDataElement in
						// the base class.
						SetDataElement(ref m_CodeValue, currDataElement, m_CodeValueClasses);
						break;
					case 0x0102:
						Type[] m_CodingSchemeDesignatorClasses = {typeof(SH)};
						SetDataElement(ref m_CodingSchemeDesignator, currDataElement, m_CodingSchemeDesignatorClasses);
						break;
					case 0x0103:
						Type[] m_CodingSchemeVersionClasses = {typeof(SH)};
						SetDataElement(ref m_CodingSchemeVersion, currDataElement, m_CodingSchemeVersionClasses);
						break;
					case 0x0104:
						Type[] m_CodeMeaningClasses = {typeof(LO)};
						SetDataElement(ref m_CodeMeaning, currDataElement, m_CodeMeaningClasses);
						break;
					// 0x010F sits out of numeric order here, as it does in Create. Order does not
					// matter, because each case is matched by value.
					case 0x010F:
						Type[] m_ContextIdentifierClasses = {typeof(CS)};
						SetDataElement(ref m_ContextIdentifier, currDataElement, m_ContextIdentifierClasses);
						break;
					case 0x0105:
						Type[] m_MappingResourceClasses = {typeof(CS)};
						SetDataElement(ref m_MappingResource, currDataElement, m_MappingResourceClasses);
						break;
					case 0x0106:
						Type[] m_ContextGroupVersionClasses = {typeof(DT)};
						SetDataElement(ref m_ContextGroupVersion, currDataElement, m_ContextGroupVersionClasses);
						break;
					case 0x010B:
						Type[] m_ContextGroupExtensionFlagClasses = {typeof(CS)};
						SetDataElement(ref m_ContextGroupExtensionFlag, currDataElement, m_ContextGroupExtensionFlagClasses);
						break;
					case 0x0107:
						Type[] m_ContextGroupLocalVersionClasses = {typeof(DT)};
						SetDataElement(ref m_ContextGroupLocalVersion, currDataElement, m_ContextGroupLocalVersionClasses);
						break;
					case 0x010D:
						Type[] m_ContextGroupExtensionCreatorUIDClasses = {typeof(UI)};
						SetDataElement(ref m_ContextGroupExtensionCreatorUID, currDataElement, m_ContextGroupExtensionCreatorUIDClasses);
						break;
				}	// switch
			}	// foreach
			#endregion
        }   // ReadGroup0008

        /// <summary>
        /// Reads the data in this object from an input message
        /// </summary>
        /// <param name="inputMsg">The message from which the data are read</param>
        public void Read(Sequence inputMsg)
        {
            #region For Each Group
			// Only group 0008 is read. Elements in other groups of the item are ignored.
			foreach (Group currGroup in inputMsg)
			{
				ushort uiCurrGroup = currGroup.GroupNumber;
				switch (uiCurrGroup)
				{
					case 0x0008:
						ReadGroup0008(currGroup);
						break;
				}	// switch
			}	// foreach
            #endregion
        }   // Read

        /// <summary>
        /// Validates the content of this object, dishing up an exception if the value count is not OK.
        /// </summary>
        public void Validate()
        {
			m_CodeValue.ValidateCount();
			m_CodingSchemeDesignator.ValidateCount();
			m_CodingSchemeVersion.ValidateCount();
			m_CodeMeaning.ValidateCount();
			m_ContextIdentifier.ValidateCount();
			m_MappingResource.ValidateCount();
			m_ContextGroupVersion.ValidateCount();
			m_ContextGroupExtensionFlag.ValidateCount();
			m_ContextGroupLocalVersion.ValidateCount();
			m_ContextGroupExtensionCreatorUID.ValidateCount();
		}	// Validate
	}	// Item
	#endregion

	#region Class Collection
	/// <summary>
	/// Keeps the items in insertion order. Read, Write, Dump and the enumerator all walk them in
	/// that order.
	/// </summary>
	public class Collection
	{
		/// <summary>
		/// The list is untyped. Only the Append methods and the indexer setter enforce that entries
		/// are Items.
		/// </summary>
		private ArrayList m_Items = new ArrayList();

		//
		// Properties
		//

		/// <summary>
		/// An enumerator to the items in this sequence
		/// </summary>
		public class Enumerator
		{
			/// <summary>
			/// Starts at -1 so that the first MoveNext moves onto index 0. Reading Current before
			/// MoveNext, or after it returns false, goes through the indexer and throws
			/// ArgumentOutOfRangeException.
			/// </summary>
			private int nIndex;
			private Collection m_Collection;

			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				nIndex = -1;
			}	// Enumerator

			public bool MoveNext()
			{
				nIndex++;
				// The count is read on every step, so items appended during enumeration are
				// visited as well.
				return (nIndex < m_Collection.Count);
			}	// MoveNext

			public Item Current
			{
				get
				{
					return m_Collection[nIndex];
				}	// Get
			}	// Current
		}	// Enumerator

		/// <summary>
		/// Both get and set accept only existing positions 0 to Count-1. The setter replaces an
		/// item and cannot grow the list; use Append for that.
		/// </summary>
		public Item this[int index]
		{
			get
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string err = string.Format("Sequence PersonIdentificationCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, err);
				} // if
				return (Item)m_Items[index];
			}	// Get
			set
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string err = string.Format("Sequence PersonIdentificationCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, err);
				} // if
				m_Items[index] = value;
			}	// Set
		}	// Indexer

		/// <summary>
		/// Stored for callers only. No method of this collection reads it.
		/// </summary>
		private Mandatories m_Mandatory = Mandatories.Unspecified;
		public Mandatories Mandatory
		{
			get { return m_Mandatory; }
			set { m_Mandatory = value; }
		}	// Mandatory

		//
		// Methods
		//

		/// <summary>
		/// Appends a new default item at the end of the sequence
		/// </summary>
		/// <returns>The item appended</returns>
		public Item Append()
		{
			Item newValue = new Item();
			return Append(newValue);
		}	// Append

		/// <summary>
		/// Appends an item at the end of the sequence
		/// </summary>
		/// <param name="value">The item appended</param>
		/// <returns>The item appended</returns>
		public Item Append(Item value)
		{
			// The same Item instance is stored, not a copy, so later changes to it by the caller
			// show up in the collection. Appending the same instance twice lists it twice.
			m_Items.Add(value);
			return value;
		}	// Append

		/// <summary>
		/// The number of items in this sequence
		/// </summary>
		public int Count
		{
			get { return m_Items.Count; }
		}	// Count

		/// <summary>
		/// Dump the contents of this module as a text string
		/// </summary>
		/// <param name="margin">Leading white space padding</param>
		/// <returns>String containing the dump data</returns>
		public string Dump(string margin)
		{
			// Any exception while building the text is logged at ERROR level, and a fixed marker
			// string is returned instead of the exception being thrown.
			try
			{
				StringBuilder sb = new StringBuilder();
				sb.Append(margin + "PersonIdentificationCodeSequence" + "\r\n");
				int i = 0;
				foreach (Item scanObj in m_Items)
				{
					// The item index is printed before it is incremented, so numbering starts at
					// 0.
					sb.Append(margin + "  Item " + i.ToString() + "\r\n");
					i++;
					sb.Append(margin + "  " + scanObj.Dump(margin + "    "));
				}	// foreach

				// Return the string
				return sb.ToString();
			}
			catch (Exception ex)
			{
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				{
					LogMsg.Error(LogInfo.Subsystem, ex);
				}	// if
				return "*** Dump Error ***";
			}	// catch
		}	// Dump

		public void Validate()
		{
			// Stops at the first item whose Validate throws, so later items are not checked.
			int count = m_Items.Count;
			for (int i = 0; i < count; i++)
				this[i].Validate();
		}	// Validate

		/// <summary>
		/// Reads in the sequence from the specified data element
		/// </summary>
		/// <param name="inputSq">The data element from which to read the sequence</param>
		public void Read(SQ inputSq)
		{
			// Items are appended to any already present. Call Clear first to replace the contents
			// rather than extend them.
			foreach (Sequence scanObj in inputSq)
			{
				Item currItem = new Item();
				currItem.Read(scanObj);
				m_Items.Add(currItem);
			}	// foreach
		}   // Read

		/// <summary>
		/// Writes the sequence to the specified data element
		/// </summary>
		/// <param name="outputSq">The data element to which to write the sequence</param>
		public void Write(SQ outputSq)
		{
			// Each Item.Write adds a new entry to outputSq, so an empty collection writes an empty
			// sequence element.
			foreach (Item currItem in m_Items)
			{
				currItem.Write(outputSq);
			}	// foreach
		}	// Write

		/// <summary>
		/// Writes the sequence to the specified message
		/// </summary>
		/// <param name="outputMsg">The message to which to write the sequence</param>
		public void Write(Sequence outputMsg)
		{
			// Builds the sequence element under its own tag. Because of Replace, any sequence with
			// that tag already in outputMsg is overwritten, even if this collection is empty.
			SQ sq = new SQ(0x00401101);
			Write(sq);
			outputMsg.Add(sq, Sequence.DupFlag.Replace);
		}	// Write

		/// <summary>
		/// Copies the contents of this module to the specified module
		/// </summary>
		/// <param name="to">The module to which to copy the contents of this one</param>
		/// <returns>The module to which the data were copied</returns>
		public Collection CopyTo(Collection to)
		{
			// Items are deep-copied one by one and added after whatever "to" already holds.
			foreach (Item currItem in m_Items)
			{
				to.m_Items.Add(currItem.Copy());
			}	// foreach
			return to;
		}	// CopyTo

		/// <summary>
		/// Copies the contents of this module to a new module
		/// </summary>
		/// <returns>The module containing a copy of the data in this module</returns>
		public Collection Copy()
		{
			return CopyTo(new Collection());
		}	// Copy

		public void Clear()
		{
			m_Items.Clear();
		}	// Clear

		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}	// GetEnumerator
	}	// Collection
	#endregion
}	// LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.AuthorObserverSequence.PersonIdentificationCodeSequence
