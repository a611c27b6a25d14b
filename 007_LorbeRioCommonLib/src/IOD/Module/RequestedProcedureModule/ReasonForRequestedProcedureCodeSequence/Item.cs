/*
 * Models one entry of a coded sequence as ten optional data elements in group 0x0008, each reached
 * through a read-only property, a Set_ method and two GetFirst_ methods. A Collection keeps an
 * ordered list of such entries under the sequence tag 0x0040100A. Collection.Read turns every
 * Sequence inside an SQ into a new Item and has Item.Read fill it from group 0x0008.
 * Collection.Write adds one sequence entry per Item to an SQ, and Item.DoWrite fills each entry.
 * Copy on either type produces new element objects, and Validate passes down to ValidateCount on
 * every element of every Item.
 */
using System;
using System.Text;
using System.Collections;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.RequestedProcedureModule.ReasonForRequestedProcedureCodeSequence
{
	/// <summary>
	/// Each field starts as a new, empty element with its own tag in Create; Read may replace a
	/// field with an incoming element, and CopyTo assigns copies into another Item.
	/// </summary>
	public class Item : ItemBase
	{
		LorbeRio.Common.Lib.DataElement.SH m_CodeValue;
		public LorbeRio.Common.Lib.DataElement.SH CodeValue
		{
			get
			{
				return m_CodeValue;
			}
		}
		/// <summary>
		/// Like every Set_ method below, this drops any existing values and leaves the element
		/// holding only the given one, so calls with "A" and then "B" leave just "B".
		/// </summary>
		public void Set_CodeValue(string value)
		{
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}
		/// <summary>
		/// Falls back to defaultValue when the element is empty, where the argumentless overload
		/// throws ApplicationException; every GetFirst_ pair in this class follows the same rule.
		/// </summary>
		public string GetFirst_CodeValue(string defaultValue)
		{
			if (0 == m_CodeValue.Count)
			{
				return defaultValue;
			}
            return m_CodeValue[0];
		}
		public string GetFirst_CodeValue()
		{
			if (0 == m_CodeValue.Count)
			{
				throw new System.ApplicationException("CodeValue is empty");
			}
            return m_CodeValue[0];
		}
		LorbeRio.Common.Lib.DataElement.SH m_CodingSchemeDesignator;
		public LorbeRio.Common.Lib.DataElement.SH CodingSchemeDesignator
		{
			get
			{
				return m_CodingSchemeDesignator;
			}
		}
		public void Set_CodingSchemeDesignator(string value)
		{
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}
		public string GetFirst_CodingSchemeDesignator(string defaultValue)
		{
			if (0 == m_CodingSchemeDesignator.Count)
			{
				return defaultValue;
			}
            return m_CodingSchemeDesignator[0];
		}
		public string GetFirst_CodingSchemeDesignator()
		{
			if (0 == m_CodingSchemeDesignator.Count)
			{
				throw new System.ApplicationException("CodingSchemeDesignator is empty");
			}
            return m_CodingSchemeDesignator[0];
		}
		LorbeRio.Common.Lib.DataElement.SH m_CodingSchemeVersion;
		public LorbeRio.Common.Lib.DataElement.SH CodingSchemeVersion
		{
			get
			{
				return m_CodingSchemeVersion;
			}
		}
		public void Set_CodingSchemeVersion(string value)
		{
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}
		public string GetFirst_CodingSchemeVersion(string defaultValue)
		{
			if (0 == m_CodingSchemeVersion.Count)
			{
				return defaultValue;
			}
            return m_CodingSchemeVersion[0];
		}
		public string GetFirst_CodingSchemeVersion()
		{
			if (0 == m_CodingSchemeVersion.Count)
			{
				throw new System.ApplicationException("CodingSchemeVersion is empty");
			}
            return m_CodingSchemeVersion[0];
		}
		LorbeRio.Common.Lib.DataElement.LO m_CodeMeaning;
		public LorbeRio.Common.Lib.DataElement.LO CodeMeaning
		{
			get
			{
				return m_CodeMeaning;
			}
		}
		public void Set_CodeMeaning(string value)
		{
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}
		public string GetFirst_CodeMeaning(string defaultValue)
		{
			if (0 == m_CodeMeaning.Count)
			{
				return defaultValue;
			}
            return m_CodeMeaning[0];
		}
		public string GetFirst_CodeMeaning()
		{
			if (0 == m_CodeMeaning.Count)
			{
				throw new System.ApplicationException("CodeMeaning is empty");
			}
            return m_CodeMeaning[0];
		}
		LorbeRio.Common.Lib.DataElement.CS m_ContextIdentifier;
		public LorbeRio.Common.Lib.DataElement.CS ContextIdentifier
		{
			get
			{
				return m_ContextIdentifier;
			}
		}
		public void Set_ContextIdentifier(string value)
		{
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}
		public string GetFirst_ContextIdentifier(string defaultValue)
		{
			if (0 == m_ContextIdentifier.Count)
			{
				return defaultValue;
			}
            return m_ContextIdentifier[0];
		}
		public string GetFirst_ContextIdentifier()
		{
			if (0 == m_ContextIdentifier.Count)
			{
				throw new System.ApplicationException("ContextIdentifier is empty");
			}
            return m_ContextIdentifier[0];
		}
		LorbeRio.Common.Lib.DataElement.CS m_MappingResource;
		public LorbeRio.Common.Lib.DataElement.CS MappingResource
		{
			get
			{
				return m_MappingResource;
			}
		}
		public void Set_MappingResource(string value)
		{
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}
		public string GetFirst_MappingResource(string defaultValue)
		{
			if (0 == m_MappingResource.Count)
			{
				return defaultValue;
			}
            return m_MappingResource[0];
		}
		public string GetFirst_MappingResource()
		{
			if (0 == m_MappingResource.Count)
			{
				throw new System.ApplicationException("MappingResource is empty");
			}
            return m_MappingResource[0];
		}
		LorbeRio.Common.Lib.DataElement.DT m_ContextGroupVersion;
		public LorbeRio.Common.Lib.DataElement.DT ContextGroupVersion
		{
			get
			{
				return m_ContextGroupVersion;
			}
		}
		/// <summary>
		/// DicomDateTime values go into the DT element the same way strings go into the SH, LO, CS
		/// and UI elements.
		/// </summary>
		public void Set_ContextGroupVersion(DicomDateTime value)
		{
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
		{
			if (0 == m_ContextGroupVersion.Count)
			{
				return defaultValue;
			}
            return m_ContextGroupVersion[0];
		}
		public DicomDateTime GetFirst_ContextGroupVersion()
		{
			if (0 == m_ContextGroupVersion.Count)
			{
				throw new System.ApplicationException("ContextGroupVersion is empty");
			}
            return m_ContextGroupVersion[0];
		}
		LorbeRio.Common.Lib.DataElement.CS m_ContextGroupExtensionFlag;
		public LorbeRio.Common.Lib.DataElement.CS ContextGroupExtensionFlag
		{
			get
			{
				return m_ContextGroupExtensionFlag;
			}
		}
		public void Set_ContextGroupExtensionFlag(string value)
		{
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
		{
			if (0 == m_ContextGroupExtensionFlag.Count)
			{
				return defaultValue;
			}
            return m_ContextGroupExtensionFlag[0];
		}
		public string GetFirst_ContextGroupExtensionFlag()
		{
			if (0 == m_ContextGroupExtensionFlag.Count)
			{
				throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
			}
            return m_ContextGroupExtensionFlag[0];
		}
		LorbeRio.Common.Lib.DataElement.DT m_ContextGroupLocalVersion;
		public LorbeRio.Common.Lib.DataElement.DT ContextGroupLocalVersion
		{
			get
			{
				return m_ContextGroupLocalVersion;
			}
		}
		public void Set_ContextGroupLocalVersion(DicomDateTime value)
		{
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}
		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
		{
			if (0 == m_ContextGroupLocalVersion.Count)
			{
				return defaultValue;
			}
            return m_ContextGroupLocalVersion[0];
		}
		public DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if (0 == m_ContextGroupLocalVersion.Count)
			{
				throw new System.ApplicationException("ContextGroupLocalVersion is empty");
			}
            return m_ContextGroupLocalVersion[0];
		}
		LorbeRio.Common.Lib.DataElement.UI m_ContextGroupExtensionCreatorUID;
		public LorbeRio.Common.Lib.DataElement.UI ContextGroupExtensionCreatorUID
		{
			get
			{
				return m_ContextGroupExtensionCreatorUID;
			}
		}
		public void Set_ContextGroupExtensionCreatorUID(string value)
		{
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
		{
			if (0 == m_ContextGroupExtensionCreatorUID.Count)
			{
				return defaultValue;
			}
            return m_ContextGroupExtensionCreatorUID[0];
		}
		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if (0 == m_ContextGroupExtensionCreatorUID.Count)
			{
				throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
			}
            return m_ContextGroupExtensionCreatorUID[0];
		}
		public Item()
		{
			Create();
		}
		/// <summary>
		/// Every element is created as Optional, so unless a caller changes its Mandatory, DoWrite
		/// emits it only when it holds at least one value.
		/// </summary>
		private void Create()
		{
			m_CodeValue = new LorbeRio.Common.Lib.DataElement.SH(0x00080100);
			m_CodeValue.Mandatory = Mandatories.Optional;
			m_CodingSchemeDesignator = new LorbeRio.Common.Lib.DataElement.SH(0x00080102);
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
			m_CodingSchemeVersion = new LorbeRio.Common.Lib.DataElement.SH(0x00080103);
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
			m_CodeMeaning = new LorbeRio.Common.Lib.DataElement.LO(0x00080104);
			m_CodeMeaning.Mandatory = Mandatories.Optional;
			m_ContextIdentifier = new LorbeRio.Common.Lib.DataElement.CS(0x0008010F);
			m_ContextIdentifier.Mandatory = Mandatories.Optional;
			m_MappingResource = new LorbeRio.Common.Lib.DataElement.CS(0x00080105);
			m_MappingResource.Mandatory = Mandatories.Optional;
			m_ContextGroupVersion = new LorbeRio.Common.Lib.DataElement.DT(0x00080106);
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionFlag = new LorbeRio.Common.Lib.DataElement.CS(0x0008010B);
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
			m_ContextGroupLocalVersion = new LorbeRio.Common.Lib.DataElement.DT(0x00080107);
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionCreatorUID = new LorbeRio.Common.Lib.DataElement.UI(0x0008010D);
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
		}
		/// <summary>
		/// Asks the SQ for a new sequence entry and fills it through DoWrite, so each call adds one
		/// more entry; writing the same Item twice yields two entries.
		/// </summary>
		public void Write(SQ outputSq)
		{
			Sequence sequence = outputSq.AddItem();
			DoWrite(sequence);
		}
		public string Dump(string margin)
		{
			return "Unimplemented";
		}
		/// <summary>
		/// The target's ten elements are replaced by separate copies of these, not merged with what
		/// it held.
		/// </summary>
		public Item CopyTo( Item to)
		{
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
		}
		public object Copy()
		{
			// Returns object; Collection.CopyTo adds this result directly to its list.
			return CopyTo(new Item());
		}
		/// <summary>
		/// Elements are added in this fixed order with DupFlag.Replace. Each is skipped when
		/// DontSend; otherwise it is added when marked ReqEmpty or non-empty. For example, a new
		/// Item after only Set_CodeValue and Set_CodeMeaning adds exactly two elements, 0x00080100
		/// and 0x00080104.
		/// </summary>
		public void DoWrite(Sequence outputMsg)
		{
			if (Mandatories.DontSend != m_CodeValue.Mandatory)
			{
				if (Mandatories.ReqEmpty == m_CodeValue.Mandatory || 0 < m_CodeValue.Count)
				{
					outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
				}
			}
			if (Mandatories.DontSend != m_CodingSchemeDesignator.Mandatory)
			{
				if (Mandatories.ReqEmpty == m_CodingSchemeDesignator.Mandatory || 0 < m_CodingSchemeDesignator.Count)
				{
					outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
				}
			}
			if (Mandatories.DontSend != m_CodingSchemeVersion.Mandatory)
			{
				if (Mandatories.ReqEmpty == m_CodingSchemeVersion.Mandatory || 0 < m_CodingSchemeVersion.Count)
				{
					outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
				}
			}
			if (Mandatories.DontSend != m_CodeMeaning.Mandatory)
			{
				if (Mandatories.ReqEmpty == m_CodeMeaning.Mandatory || 0 < m_CodeMeaning.Count)
				{
					outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
				}
			}
			if (Mandatories.DontSend != m_ContextIdentifier.Mandatory)
			{
				if (Mandatories.ReqEmpty == m_ContextIdentifier.Mandatory || 0 < m_ContextIdentifier.Count)
				{
					outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
				}
			}
			if (Mandatories.DontSend != m_MappingResource.Mandatory)
			{
				if (Mandatories.ReqEmpty == m_MappingResource.Mandatory || 0 < m_MappingResource.Count)
				{
					outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
				}
			}
			if (Mandatories.DontSend != m_ContextGroupVersion.Mandatory)
			{
				if (Mandatories.ReqEmpty == m_ContextGroupVersion.Mandatory || 0 < m_ContextGroupVersion.Count)
				{
					outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
				}
			}
			if (Mandatories.DontSend != m_ContextGroupExtensionFlag.Mandatory)
			{
				if (Mandatories.ReqEmpty == m_ContextGroupExtensionFlag.Mandatory || 0 < m_ContextGroupExtensionFlag.Count)
				{
					outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
				}
			}
			if (Mandatories.DontSend != m_ContextGroupLocalVersion.Mandatory)
			{
				if (Mandatories.ReqEmpty == m_ContextGroupLocalVersion.Mandatory || 0 < m_ContextGroupLocalVersion.Count)
				{
					outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
				}
			}
			if (Mandatories.DontSend != m_ContextGroupExtensionCreatorUID.Mandatory)
			{
				if (Mandatories.ReqEmpty == m_ContextGroupExtensionCreatorUID.Mandatory || 0 < m_ContextGroupExtensionCreatorUID.Count)
				{
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
				}
			}
		}
		private void ReadGroup0008(LorbeRio.Common.Lib.DataElement.Group group)
		{
			// The accepted-type arrays are rebuilt on each call, and each lists the single element
			// class its field uses.
			System.Type[] codeValueType = new System.Type[] {typeof(SH)};
			System.Type[] codingSchemeDesignatorType = new System.Type[] {typeof(SH)};
			System.Type[] codingSchemeVersionType = new System.Type[] {typeof(SH)};
			System.Type[] codeMeaningType = new System.Type[] {typeof(LO)};
			System.Type[] contextIdentifierType = new System.Type[] {typeof(CS)};
			System.Type[] mappingResourceType = new System.Type[] {typeof(CS)};
			System.Type[] contextGroupVersionType = new System.Type[] {typeof(DT)};
			System.Type[] contextGroupExtensionFlagType = new System.Type[] {typeof(CS)};
			System.Type[] contextGroupLocalVersionType = new System.Type[] {typeof(DT)};
			System.Type[] contextGroupExtensionCreatorUIDType = new System.Type[] {typeof(UI)};
			// Read only passes group 0x0008 here, so the element number alone selects the field;
			// the case order does not matter, and unlisted numbers leave every field untouched.
			// Each field is passed by ref, so SetDataElement can put a different element object
			// into it.
			foreach (LorbeRio.Common.Lib.DataElement.DataElementBase de in group)
			{
				ushort element = de.Tag.Element;
				switch (element)
				{
					case 0x0100:
						SetDataElement(ref m_CodeValue, de, codeValueType);
						break;
					case 0x0102:
						SetDataElement(ref m_CodingSchemeDesignator, de, codingSchemeDesignatorType);
						break;
					case 0x0103:
						SetDataElement(ref m_CodingSchemeVersion, de, codingSchemeVersionType);
						break;
					case 0x0104:
						SetDataElement(ref m_CodeMeaning, de, codeMeaningType);
						break;
					case 0x010F:
						SetDataElement(ref m_ContextIdentifier, de, contextIdentifierType);
						break;
					case 0x0105:
						SetDataElement(ref m_MappingResource, de, mappingResourceType);
						break;
					case 0x0106:
						SetDataElement(ref m_ContextGroupVersion, de, contextGroupVersionType);
						break;
					case 0x010B:
						SetDataElement(ref m_ContextGroupExtensionFlag, de, contextGroupExtensionFlagType);
						break;
					case 0x0107:
						SetDataElement(ref m_ContextGroupLocalVersion, de, contextGroupLocalVersionType);
						break;
					case 0x010D:
						SetDataElement(ref m_ContextGroupExtensionCreatorUID, de, contextGroupExtensionCreatorUIDType);
						break;
				}
			}
		}
		/// <summary>
		/// Groups other than 0x0008 are skipped. Fields whose elements are absent from the input
		/// keep what they held before, so reading into a reused Item can mix old and new values.
		/// </summary>
		public void Read(Sequence inputMsg)
		{
			foreach (Group group in inputMsg)
			{
				ushort groupNumber = group.GroupNumber;
				switch (groupNumber)
				{
					case 0x0008:
						ReadGroup0008(group);
						break;
				}
			}
		}
		/// <summary>
		/// Calls ValidateCount on each of the ten elements in declaration order.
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
		}
	}
	/// <summary>
	/// Keeps Items in insertion order in an untyped ArrayList, and the indexer casts back to Item
	/// on read.
	/// </summary>
	public class Collection
	{
		ArrayList m_Items = new ArrayList();
		/// <summary>
		/// Starts as Unspecified and changes only through the Mandatory property; CopyTo does not
		/// carry it over and Clear leaves it as it is.
		/// </summary>
		Mandatories m_Mandatory = Mandatories.Unspecified;
		/// <summary>
		/// Get and set both accept only 0 to Count - 1 and throw ArgumentOutOfRangeException
		/// otherwise, so with two items index 2 throws. The setter only replaces an existing entry
		/// and cannot grow the list, so new entries must go through Append.
		/// </summary>
		public Item this[int index]
		{
			get
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string message = string.Format("Sequence ReasonForRequestedProcedureCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, message);
				}
				return (Item)m_Items[index];
			}
			set
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string message = string.Format("Sequence ReasonForRequestedProcedureCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, message);
				}
				m_Items[index] = value;
			}
		}
		public Mandatories Mandatory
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
		/// <summary>
		/// Creates an empty Item, adds it at the end and returns it so the caller can fill it in
		/// place.
		/// </summary>
		public Item Append()
		{
			Item tl = new Item();
			return Append(tl);
		}
		/// <summary>
		/// Adds the given reference without copying, so later changes to value show in the
		/// collection, and the same Item may be added more than once.
		/// </summary>
		public Item Append(Item value)
		{
			m_Items.Add(value);
			return value;
		}
		public Collection()
		{
		}
		public int Count
		{
			get
			{
				return m_Items.Count;
			}
		}
		/// <summary>
		///  Dump contents of object into a string
		/// </summary>
		public string Dump(string margin)
		{
			try
			{
				// Writes a heading line and then, for each item, a line numbered from 0 followed
				// by that item's own dump, indented two and four spaces past margin. A failure is
				// logged at Error level when that level is on, and a marker string is returned
				// instead.
				StringBuilder builder = new StringBuilder();
				builder.Append(margin + "ReasonForRequestedProcedureCodeSequence\r\n");
				int count = 0;
				foreach (Item item in m_Items)
				{
					builder.Append(margin + "  Item " + count + "\r\n");
					count++;
					builder.Append(margin + "  " + item.Dump(margin + "    "));
				}
				return builder.ToString();
			}
			catch (Exception exception)
			{
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				{
					LogMsg.Error(LogInfo.Subsystem, exception);
				}
				return "*** Dump Error ***";
			}
		}
		/// <summary>
		/// Goes through the bounds-checked indexer, visiting every index from 0 to Count - 1 in
		/// order.
		/// </summary>
		public void Validate()
		{
			int count = m_Items.Count;
			for (int i = 0; i < count; ++i)
			{
				this[i].Validate();
			}
		}

		/// <summary>
		/// Each Sequence in the SQ becomes a new Item appended after those already held; nothing is
		/// cleared first, so reading SQs with 2 and then 3 entries leaves 5 items.
		/// </summary>
		public void Read( LorbeRio.Common.Lib.DataElement.SQ inputSq)
		{
			foreach (Sequence ds in inputSq)
			{
				Item item = new Item();
				item.Read(ds);
				m_Items.Add(item);
			}
		}
		/// <summary>
		/// Each Item adds its own new entry to outputSq in list order; an empty collection adds
		/// nothing.
		/// </summary>
		public void Write(SQ outputSq)
		{
			foreach (Item item in m_Items)
			{
				item.Write(outputSq);
			}
		}
		/// <summary>
		/// Builds a fresh SQ with tag 0x0040100A, fills it and adds it to outputMsg with
		/// DupFlag.Replace. The SQ is added even with no items, so an empty collection still
		/// produces the sequence element, just without entries.
		/// </summary>
		public void Write(Sequence outputMsg)
		{
			SQ sq = new SQ(0x0040100A);
			Write(sq);
			outputMsg.Add(sq, Sequence.DupFlag.Replace);
		}
		/// <summary>
		/// Appends copies of this collection's items to the target's list without clearing it
		/// first; only the items are copied.
		/// </summary>
		public Collection CopyTo( Collection to)
		{
			foreach (Item i in m_Items)
			{
				to.m_Items.Add(i.Copy());
			}
			return to;
		}
		public Collection Copy()
		{
			return CopyTo(new Collection());
		}
		/// <summary>
		/// Supplies MoveNext and Current so foreach works through GetEnumerator without
		/// IEnumerable. The position starts at -1, so the first MoveNext lands on 0. Count is
		/// reread on every step, so items appended during a loop are visited, and reading Current
		/// before the first MoveNext or after the end throws through the indexer.
		/// </summary>
		public class Enumerator
		{
			int nIndex;
			Collection m_Collection;
			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				nIndex = -1;
			}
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
		}
		/// <summary>
		///  Remove all items
		/// </summary>
		public void Clear()
		{
			// Only the item list is emptied; Mandatory keeps its value.
			m_Items.Clear();
		}
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}
	}
}
