/*
 * Models a DICOM code sequence: Item holds ten group-0008 coded-entry elements, and Collection
 * holds the ordered list of items. Reading starts at Collection.Read, which creates one Item for
 * each nested sequence in an SQ. Item.Read then passes only group 0x0008 to ReadGroup0008, which
 * routes each element to its field by element number. Writing goes the other way: Collection.Write
 * builds an SQ tagged InstitutionCodeSequence, each Item appends one nested sequence, and DoWrite
 * adds each element that its Mandatory setting and value count allow. The Item constructor creates
 * every element marked Optional before any accessor, Read, Write or Validate call can reach it.
 */
namespace LorbeRio.Common.Lib.IOD.Module.PresentationStateIdentificationModule.ContentCreatorsIdentificationCodeSequence.InstitutionCodeSequence
{
	/// <summary>
	/// Sequence item
	/// </summary>
	public class Item : ItemBase
	{
		#region Contained elements
		// m_CodeValue: Code Value (0008,0100) Type 1C
		private DataElement.SH m_CodeValue;
		/// <summary>
		/// The same accessor set repeats for all ten elements below: the property exposes the
		/// element, Set_ replaces its values with one value, and the two GetFirst_ overloads return
		/// value 0 and differ only in what happens when the element is empty.
		/// </summary>
		public DataElement.SH CodeValue
		{
			get { return m_CodeValue; }
		}
		/// <summary>
		/// Empties the element and sizes it to one value before storing at index 0, so any values
		/// it held before are dropped; after this call CodeValue.Count is 1.
		/// </summary>
		public void Set_CodeValue(string value)
		{
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}
		/// <summary>
		/// Returns defaultValue when the element holds no values, e.g. on a freshly constructed
		/// item or one read from a message without tag (0008,0100); otherwise it returns value 0
		/// only, and any further values are ignored.
		/// </summary>
		public string GetFirst_CodeValue(string defaultValue)
		{
			if (m_CodeValue.Count == 0)
			{
				return defaultValue;
			}
			return m_CodeValue[0];
		}
		/// <summary>
		/// Throwing variant for callers that treat an absent value as an error; check
		/// CodeValue.Count first, or use the overload with a default, to avoid the
		/// ApplicationException.
		/// </summary>
		public string GetFirst_CodeValue()
		{
			if (m_CodeValue.Count == 0)
			{
				throw new System.ApplicationException("CodeValue is empty");
			}
			return m_CodeValue[0];
		}
		// m_CodingSchemeDesignator: Coding Scheme Designator (0008,0102) Type 1C
		private DataElement.SH m_CodingSchemeDesignator;
		public DataElement.SH CodingSchemeDesignator
		{
			get { return m_CodingSchemeDesignator; }
		}
		public void Set_CodingSchemeDesignator(string value)
		{
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}
		public string GetFirst_CodingSchemeDesignator(string defaultValue)
		{
			if (m_CodingSchemeDesignator.Count == 0)
			{
				return defaultValue;
			}
			return m_CodingSchemeDesignator[0];
		}
		public string GetFirst_CodingSchemeDesignator()
		{
			if (m_CodingSchemeDesignator.Count == 0)
			{
				throw new System.ApplicationException("CodingSchemeDesignator is empty");
			}
			return m_CodingSchemeDesignator[0];
		}
		// m_CodingSchemeVersion: Coding Scheme Version (0008,0103) Type 3
		private DataElement.SH m_CodingSchemeVersion;
		public DataElement.SH CodingSchemeVersion
		{
			get { return m_CodingSchemeVersion; }
		}
		public void Set_CodingSchemeVersion(string value)
		{
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}
		public string GetFirst_CodingSchemeVersion(string defaultValue)
		{
			if (m_CodingSchemeVersion.Count == 0)
			{
				return defaultValue;
			}
			return m_CodingSchemeVersion[0];
		}
		public string GetFirst_CodingSchemeVersion()
		{
			if (m_CodingSchemeVersion.Count == 0)
			{
				throw new System.ApplicationException("CodingSchemeVersion is empty");
			}
			return m_CodingSchemeVersion[0];
		}
		// m_CodeMeaning: Code Meaning (0008,0104) Type 1C
		private DataElement.LO m_CodeMeaning;
		public DataElement.LO CodeMeaning
		{
			get { return m_CodeMeaning; }
		}
		public void Set_CodeMeaning(string value)
		{
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}
		public string GetFirst_CodeMeaning(string defaultValue)
		{
			if (m_CodeMeaning.Count == 0)
			{
				return defaultValue;
			}
			return m_CodeMeaning[0];
		}
		public string GetFirst_CodeMeaning()
		{
			if (m_CodeMeaning.Count == 0)
			{
				throw new System.ApplicationException("CodeMeaning is empty");
			}
			return m_CodeMeaning[0];
		}
		// m_ContextIdentifier: Context Identifier (0008,010F) Type 3
		private DataElement.CS m_ContextIdentifier;
		public DataElement.CS ContextIdentifier
		{
			get { return m_ContextIdentifier; }
		}
		public void Set_ContextIdentifier(string value)
		{
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}
		public string GetFirst_ContextIdentifier(string defaultValue)
		{
			if (m_ContextIdentifier.Count == 0)
			{
				return defaultValue;
			}
			return m_ContextIdentifier[0];
		}
		public string GetFirst_ContextIdentifier()
		{
			if (m_ContextIdentifier.Count == 0)
			{
				throw new System.ApplicationException("ContextIdentifier is empty");
			}
			return m_ContextIdentifier[0];
		}
		// m_MappingResource: Mapping Resource (0008,0105) Type 1C
		private DataElement.CS m_MappingResource;
		public DataElement.CS MappingResource
		{
			get { return m_MappingResource; }
		}
		public void Set_MappingResource(string value)
		{
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}
		public string GetFirst_MappingResource(string defaultValue)
		{
			if (m_MappingResource.Count == 0)
			{
				return defaultValue;
			}
			return m_MappingResource[0];
		}
		public string GetFirst_MappingResource()
		{
			if (m_MappingResource.Count == 0)
			{
				throw new System.ApplicationException("MappingResource is empty");
			}
			return m_MappingResource[0];
		}
		// m_ContextGroupVersion: Context Group Version (0008,0106) Type 1C
		private DataElement.DT m_ContextGroupVersion;
		/// <summary>
		/// Unlike the string-valued elements, the two DT elements take and return
		/// DataElement.DicomDateTime values in their Set_ and GetFirst_ methods.
		/// </summary>
		public DataElement.DT ContextGroupVersion
		{
			get { return m_ContextGroupVersion; }
		}
		public void Set_ContextGroupVersion(DataElement.DicomDateTime value)
		{
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}
		public DataElement.DicomDateTime GetFirst_ContextGroupVersion(DataElement.DicomDateTime defaultValue)
		{
			if (m_ContextGroupVersion.Count == 0)
			{
				return defaultValue;
			}
			return m_ContextGroupVersion[0];
		}
		public DataElement.DicomDateTime GetFirst_ContextGroupVersion()
		{
			if (m_ContextGroupVersion.Count == 0)
			{
				throw new System.ApplicationException("ContextGroupVersion is empty");
			}
			return m_ContextGroupVersion[0];
		}
		// m_ContextGroupExtensionFlag: Context Group Extension Flag (0008,010B) Type 1C
		private DataElement.CS m_ContextGroupExtensionFlag;
		public DataElement.CS ContextGroupExtensionFlag
		{
			get { return m_ContextGroupExtensionFlag; }
		}
		public void Set_ContextGroupExtensionFlag(string value)
		{
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
		{
			if (m_ContextGroupExtensionFlag.Count == 0)
			{
				return defaultValue;
			}
			return m_ContextGroupExtensionFlag[0];
		}
		public string GetFirst_ContextGroupExtensionFlag()
		{
			if (m_ContextGroupExtensionFlag.Count == 0)
			{
				throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
			}
			return m_ContextGroupExtensionFlag[0];
		}
		// m_ContextGroupLocalVersion: Context Group Local Version (0008,0107) Type 1C
		private DataElement.DT m_ContextGroupLocalVersion;
		public DataElement.DT ContextGroupLocalVersion
		{
			get { return m_ContextGroupLocalVersion; }
		}
		public void Set_ContextGroupLocalVersion(DataElement.DicomDateTime value)
		{
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}
		public DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion(DataElement.DicomDateTime defaultValue)
		{
			if (m_ContextGroupLocalVersion.Count == 0)
			{
				return defaultValue;
			}
			return m_ContextGroupLocalVersion[0];
		}
		public DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if (m_ContextGroupLocalVersion.Count == 0)
			{
				throw new System.ApplicationException("ContextGroupLocalVersion is empty");
			}
			return m_ContextGroupLocalVersion[0];
		}
		// m_ContextGroupExtensionCreatorUID: Context Group Extension Creator UID (0008,010D) Type 1C
		private DataElement.UI m_ContextGroupExtensionCreatorUID;
		public DataElement.UI ContextGroupExtensionCreatorUID
		{
			get { return m_ContextGroupExtensionCreatorUID; }
		}
		public void Set_ContextGroupExtensionCreatorUID(string value)
		{
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
			{
				return defaultValue;
			}
			return m_ContextGroupExtensionCreatorUID[0];
		}
		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
			{
				throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
			}
			return m_ContextGroupExtensionCreatorUID[0];
		}
		#endregion // Contained elements

		/// <summary>
		/// Calls Create so that every element field is non-null before any other member of the new
		/// item runs.
		/// </summary>
		public Item()
		{
			Create();
		}

		/// <summary>
		/// Create sequence item
		/// </summary>
		private void Create()
		{
			// Each element is built with its own tag and marked Optional; under DoWrite's rules
			// this means a new item writes no element until a value is set.
			m_CodeValue = new DataElement.SH(DataElement.DicomTag.CodeValue);
			m_CodeValue.Mandatory = DataElement.Mandatories.Optional;
			m_CodingSchemeDesignator = new DataElement.SH(DataElement.DicomTag.CodingSchemeDesignator);
			m_CodingSchemeDesignator.Mandatory = DataElement.Mandatories.Optional;
			m_CodingSchemeVersion = new DataElement.SH(DataElement.DicomTag.CodingSchemeVersion);
			m_CodingSchemeVersion.Mandatory = DataElement.Mandatories.Optional;
			m_CodeMeaning = new DataElement.LO(DataElement.DicomTag.CodeMeaning);
			m_CodeMeaning.Mandatory = DataElement.Mandatories.Optional;
			m_ContextIdentifier = new DataElement.CS(DataElement.DicomTag.ContextIdentifier);
			m_ContextIdentifier.Mandatory = DataElement.Mandatories.Optional;
			m_MappingResource = new DataElement.CS(DataElement.DicomTag.MappingResource);
			m_MappingResource.Mandatory = DataElement.Mandatories.Optional;
			m_ContextGroupVersion = new DataElement.DT(DataElement.DicomTag.ContextGroupVersion);
			m_ContextGroupVersion.Mandatory = DataElement.Mandatories.Optional;
			m_ContextGroupExtensionFlag = new DataElement.CS(DataElement.DicomTag.ContextGroupExtensionFlag);
			m_ContextGroupExtensionFlag.Mandatory = DataElement.Mandatories.Optional;
			m_ContextGroupLocalVersion = new DataElement.DT(DataElement.DicomTag.ContextGroupLocalVersion);
			m_ContextGroupLocalVersion.Mandatory = DataElement.Mandatories.Optional;
			m_ContextGroupExtensionCreatorUID = new DataElement.UI(DataElement.DicomTag.ContextGroupExtensionCreatorUID);
			m_ContextGroupExtensionCreatorUID.Mandatory = DataElement.Mandatories.Optional;
		}

		/// <summary>
		/// Write to a message
		/// </summary>
		/// <param name="outputSq">To write to</param>
		public void Write(DataElement.SQ outputSq)
		{
			// Each call gets a new nested sequence from outputSq.AddItem and fills it through
			// DoWrite, so the item's elements go into that sequence rather than into outputSq
			// directly.
			DataElement.Sequence outputMsg = outputSq.AddItem();
			DoWrite(outputMsg);
		}

		/// <summary>
		/// Dump to output stream (log)
		/// </summary>
		/// <param name="margin">Left margin (indentation)</param>
		public string Dump(string margin)
		{
			return "Unimplemented";
		}

		/// <summary>
		/// Copies this sequence item
		/// </summary>
		public Item CopyTo(Item to)
		{
			// Copy data values
			to.m_CodeValue = (DataElement.SH)m_CodeValue.Copy();
			// Like the CodeValue line above, each element field of the target is reassigned rather
			// than merged, so the target loses the element objects it held before; the target is
			// returned so that Copy can chain the call.
			to.m_CodingSchemeDesignator = (DataElement.SH)m_CodingSchemeDesignator.Copy();
			to.m_CodingSchemeVersion = (DataElement.SH)m_CodingSchemeVersion.Copy();
			to.m_CodeMeaning = (DataElement.LO)m_CodeMeaning.Copy();
			to.m_ContextIdentifier = (DataElement.CS)m_ContextIdentifier.Copy();
			to.m_MappingResource = (DataElement.CS)m_MappingResource.Copy();
			to.m_ContextGroupVersion = (DataElement.DT)m_ContextGroupVersion.Copy();
			to.m_ContextGroupExtensionFlag = (DataElement.CS)m_ContextGroupExtensionFlag.Copy();
			to.m_ContextGroupLocalVersion = (DataElement.DT)m_ContextGroupLocalVersion.Copy();
			to.m_ContextGroupExtensionCreatorUID = (DataElement.UI)m_ContextGroupExtensionCreatorUID.Copy();
			return to;
		}

		public object Copy()
		{
			// Returns object rather than Item, so callers need a cast; Collection.CopyTo stores
			// the result in its untyped list, and the indexer casts it back later.
			return CopyTo(new Item());
		}

		/// <summary>
		/// Each element goes through the same two tests in field order: it is skipped when its
		/// Mandatory is DontSend, and otherwise it is added only when it is ReqEmpty or has at
		/// least one value.
		/// </summary>
		public void DoWrite(DataElement.Sequence outputMsg)
		{
			if (m_CodeValue.Mandatory != DataElement.Mandatories.DontSend)
			{
				// Example: with the default Optional and Count 0, CodeValue is not added; with
				// Count 1 it is added; with Mandatory set to ReqEmpty it is added even with no
				// values; with DontSend it is never added, whatever its Count.
				if (m_CodeValue.Mandatory == DataElement.Mandatories.ReqEmpty || m_CodeValue.Count > 0)
					outputMsg.Add(m_CodeValue, DataElement.Sequence.DupFlag.Replace);
			}
			// The same pattern repeats for each remaining element, and every Add passes
			// DupFlag.Replace, as it does for CodeValue.
			if (m_CodingSchemeDesignator.Mandatory != DataElement.Mandatories.DontSend)
			{
				if (m_CodingSchemeDesignator.Mandatory == DataElement.Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0)
					outputMsg.Add(m_CodingSchemeDesignator, DataElement.Sequence.DupFlag.Replace);
			}
			if (m_CodingSchemeVersion.Mandatory != DataElement.Mandatories.DontSend)
			{
				if (m_CodingSchemeVersion.Mandatory == DataElement.Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0)
					outputMsg.Add(m_CodingSchemeVersion, DataElement.Sequence.DupFlag.Replace);
			}
			if (m_CodeMeaning.Mandatory != DataElement.Mandatories.DontSend)
			{
				if (m_CodeMeaning.Mandatory == DataElement.Mandatories.ReqEmpty || m_CodeMeaning.Count > 0)
					outputMsg.Add(m_CodeMeaning, DataElement.Sequence.DupFlag.Replace);
			}
			if (m_ContextIdentifier.Mandatory != DataElement.Mandatories.DontSend)
			{
				if (m_ContextIdentifier.Mandatory == DataElement.Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0)
					outputMsg.Add(m_ContextIdentifier, DataElement.Sequence.DupFlag.Replace);
			}
			if (m_MappingResource.Mandatory != DataElement.Mandatories.DontSend)
			{
				if (m_MappingResource.Mandatory == DataElement.Mandatories.ReqEmpty || m_MappingResource.Count > 0)
					outputMsg.Add(m_MappingResource, DataElement.Sequence.DupFlag.Replace);
			}
			if (m_ContextGroupVersion.Mandatory != DataElement.Mandatories.DontSend)
			{
				if (m_ContextGroupVersion.Mandatory == DataElement.Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0)
					outputMsg.Add(m_ContextGroupVersion, DataElement.Sequence.DupFlag.Replace);
			}
			if (m_ContextGroupExtensionFlag.Mandatory != DataElement.Mandatories.DontSend)
			{
				if (m_ContextGroupExtensionFlag.Mandatory == DataElement.Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0)
					outputMsg.Add(m_ContextGroupExtensionFlag, DataElement.Sequence.DupFlag.Replace);
			}
			if (m_ContextGroupLocalVersion.Mandatory != DataElement.Mandatories.DontSend)
			{
				if (m_ContextGroupLocalVersion.Mandatory == DataElement.Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0)
					outputMsg.Add(m_ContextGroupLocalVersion, DataElement.Sequence.DupFlag.Replace);
			}
			if (m_ContextGroupExtensionCreatorUID.Mandatory != DataElement.Mandatories.DontSend)
			{
				if (m_ContextGroupExtensionCreatorUID.Mandatory == DataElement.Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0)
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, DataElement.Sequence.DupFlag.Replace);
			}
		}

		/// <summary>
		/// Read from group
		/// </summary>
		/// <param name="group">Group to read from</param>
		private void ReadGroup0008(DataElement.Group group)
		{
			// Elements are matched by element number alone because Read calls this only for group
			// 0x0008; any element number not listed below falls through the switch and is ignored.
			foreach (DataElement.DataElementBase element in group)
			{
				switch (element.Tag.Element)
				{
					case 0x0100: // CodeValue
						// The field is passed by ref so that SetDataElement can place a new
						// instance in it; the Type array names the element class expected for this
						// tag.
						SetDataElement(ref m_CodeValue, element, new System.Type[] { typeof(DataElement.SH) });
						break;
					case 0x0102: // CodingSchemeDesignator
						SetDataElement(ref m_CodingSchemeDesignator, element, new System.Type[] { typeof(DataElement.SH) });
						break;
					case 0x0103: // CodingSchemeVersion
						SetDataElement(ref m_CodingSchemeVersion, element, new System.Type[] { typeof(DataElement.SH) });
						break;
					case 0x0104: // CodeMeaning
						SetDataElement(ref m_CodeMeaning, element, new System.Type[] { typeof(DataElement.LO) });
						break;
					// The case labels are not in numeric order; a switch matches by value, so
					// their order has no effect.
					case 0x010F: // ContextIdentifier
						SetDataElement(ref m_ContextIdentifier, element, new System.Type[] { typeof(DataElement.CS) });
						break;
					case 0x0105: // MappingResource
						SetDataElement(ref m_MappingResource, element, new System.Type[] { typeof(DataElement.CS) });
						break;
					case 0x0106: // ContextGroupVersion
						SetDataElement(ref m_ContextGroupVersion, element, new System.Type[] { typeof(DataElement.DT) });
						break;
					case 0x010B: // ContextGroupExtensionFlag
						SetDataElement(ref m_ContextGroupExtensionFlag, element, new System.Type[] { typeof(DataElement.CS) });
						break;
					case 0x0107: // ContextGroupLocalVersion
						SetDataElement(ref m_ContextGroupLocalVersion, element, new System.Type[] { typeof(DataElement.DT) });
						break;
					case 0x010D: // ContextGroupExtensionCreatorUID
						SetDataElement(ref m_ContextGroupExtensionCreatorUID, element, new System.Type[] { typeof(DataElement.UI) });
						break;
				}
			}
		}
		/// <summary>
		/// Only group 0x0008 is processed. Fields whose tags are absent from the input keep their
		/// current values, so reading into an item that already holds data merges into it instead
		/// of resetting it.
		/// </summary>
		public void Read(DataElement.Sequence inputMsg)
		{
			foreach (DataElement.Group group in inputMsg)
			{
				switch (group.GroupNumber)
				{
					case 0x0008:
						ReadGroup0008(group);
						break;
				}
			}
		}

		/// <summary>
		/// Validate all elements
		/// </summary>
		public void Validate()
		{
			// Mandatory or Optional               VM
			m_CodeValue.ValidateCount(); // OPTIONAL
			// ValidateCount runs on every element in field order; the trailing marks record that
			// each element was created as Optional in Create.
			m_CodingSchemeDesignator.ValidateCount(); // OPTIONAL
			m_CodingSchemeVersion.ValidateCount(); // OPTIONAL
			m_CodeMeaning.ValidateCount(); // OPTIONAL
			m_ContextIdentifier.ValidateCount(); // OPTIONAL
			m_MappingResource.ValidateCount(); // OPTIONAL
			m_ContextGroupVersion.ValidateCount(); // OPTIONAL
			m_ContextGroupExtensionFlag.ValidateCount(); // OPTIONAL
			m_ContextGroupLocalVersion.ValidateCount(); // OPTIONAL
			m_ContextGroupExtensionCreatorUID.ValidateCount(); // OPTIONAL
		}
	}

	/// <summary>
	/// Sequence items
	/// </summary>
	public class Collection
	{
		/// <summary>
		/// Both accessors accept only indexes 0 to Count-1. For example, with two items index 2
		/// throws ArgumentOutOfRangeException, so new items have to be added with Append, not with
		/// the setter.
		/// </summary>
		public Item this[int index]
		{
			get
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string msg = System.String.Format("Sequence InstitutionCodeSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, msg);
				}
				// The cast holds because only Item objects reach m_Items: the setter, Append, Read
				// and CopyTo add nothing else.
				return (Item)m_Items[index];
			}
			set
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string msg = System.String.Format("Sequence InstitutionCodeSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, msg);
				}
				// Stores the given reference in place of the old item; Count stays the same.
				m_Items[index] = value;
			}
		}

		#region Private
		/// <summary>
		/// Untyped list of items in insertion order; the indexer, Count and the Enumerator all read
		/// this one list.
		/// </summary>
		private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
		/// <summary>
		/// Starts as Unspecified until a caller sets the Mandatory property.
		/// </summary>
		private DataElement.Mandatories m_Mandatory = DataElement.Mandatories.Unspecified;
		#endregion // Private

		/// <summary>
		/// Mandatoriness (attribute)
		/// </summary>
		public DataElement.Mandatories Mandatory
		{
			get { return m_Mandatory; }
			set { m_Mandatory = value; }
		}
		/// <summary>
		/// Appends new empty sequence item
		/// </summary>
		/// <returns>Added sequence item</returns>
		public Item Append()
		{
			// The new item already has all its elements constructed; it is returned so the caller
			// can fill it in place after it has been added.
			Item item = new Item();
			return Append(item);
		}

		/// <summary>
		/// Append specified sequence item
		/// </summary>
		/// <param name="value">Item to append</param>
		/// <returns>Added item</returns>
		public Item Append(Item value)
		{
			// The list accepts any reference, so appending the same Item twice makes it appear,
			// and be written, twice.
			m_Items.Add(value);
			return value;
		}

		/// <summary>
		/// Number of items in collection
		/// </summary>
		public int Count
		{
			get { return m_Items.Count; }
		}

		/// <summary>
		/// Dump to output stream (log)
		/// </summary>
		/// <param name="margin">Left margin (indentation)</param>
		public string Dump(string margin)
		{
			string result;
			try
			{
				System.Text.StringBuilder dump = new System.Text.StringBuilder();
				// Every line ends in "\r\n"; with margin "" the output starts with the bare header
				// line.
				dump.Append(margin + "InstitutionCodeSequence" + "\r\n");
				int i = 0;
				foreach (Item item in m_Items)
				{
					// Example with margin "" and two items: "  Item 0", then that item's text
					// prefixed by two spaces, with the item given four spaces as its own margin,
					// and then the same for "  Item 1".
					dump.Append(margin + "  Item " + i.ToString() + "\r\n");
					i++;
					dump.Append(margin + "  " + item.Dump(margin + "    "));
				}
				result = dump.ToString();
			}
			catch (System.Exception e)
			{
				// Any exception raised while building the text is logged when the Error level is
				// enabled and replaced by a marker string, so callers get a string back instead of
				// an exception.
				if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
					LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, e);
				result = "*** Dump Error ***";
			}
			return result;
		}

		/// <summary>
		/// Validate all elements
		/// </summary>
		public void Validate()
		{
			// Goes through the indexer, so each entry is cast to Item before its Validate runs; an
			// empty collection validates nothing.
			int count = m_Items.Count;
			for (int i = 0; i < count; i++)
			{
				this[i].Validate();
			}
		}

		/// <summary>
		/// Read from message
		/// </summary>
		/// <param name="inputSq">Message sequence to read from</param>
		public void Read(DataElement.SQ inputSq)
		{
			// Appends to the existing items instead of replacing them, so call Clear first to load
			// a fresh list; each nested sequence in inputSq becomes one new Item.
			Item item;
			foreach (DataElement.Sequence element in inputSq)
			{
				item = new Item();
				item.Read(element);
				m_Items.Add(item);
			}
		}

		/// <summary>
		/// Write sequence
		/// </summary>
		/// <param name="outputSq">Message sequence to write to</param>
		public void Write(DataElement.SQ outputSq)
		{
			// Items are written in list order, and each one becomes one nested sequence of
			// outputSq.
			foreach (Item item in m_Items)
			{
				item.Write(outputSq);
			}
		}
		/// <summary>
		/// Write SQ
		/// </summary>
		/// <param name="outputMsg">Message to write to</param>
		public void Write(DataElement.Sequence outputMsg)
		{
			// The SQ is created and added even when the collection is empty, so an
			// InstitutionCodeSequence with zero items is written in that case.
			DataElement.SQ sq = new DataElement.SQ(DataElement.DicomTag.InstitutionCodeSequence);
			Write(sq);
			outputMsg.Add(sq, DataElement.Sequence.DupFlag.Replace);
		}

		/// <summary>
		/// Copies this sequence item
		/// </summary>
		public Collection CopyTo(Collection to)
		{
			// Copy sequence items
			foreach (Item item in m_Items)
			{
				// Item.Copy builds a new Item for each entry, so the target does not share Item
				// objects with this collection; the target's existing items are kept, and the
				// copies are appended after them.
				to.m_Items.Add(item.Copy());
			}
			return to;
		}

		public Collection Copy()
		{
			return CopyTo(new Collection());
		}

		/// <summary>
		/// Removes all items; use it before Read when the collection should hold only what is read.
		/// </summary>
		public void Clear()
		{
			m_Items.Clear();
		}

		/// <summary>
		/// A public GetEnumerator returning a type with MoveNext and Current is enough for foreach
		/// to work over the collection, even though it implements no enumeration interface.
		/// </summary>
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

		public class Enumerator
		{
			Collection m_Collection;
			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				// Starts at -1 so that the first MoveNext moves to index 0; reading Current before
				// that call, or after MoveNext has returned false, hits the indexer's range check
				// and throws.
				nIndex = -1;
			}
			private int nIndex;
			public bool MoveNext()
			{
				nIndex++;
				// Count is read again on every call, so items appended during enumeration are
				// visited, and a Clear makes the next call return false.
				return nIndex < m_Collection.Count;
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
