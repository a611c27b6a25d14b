/*
 * Models the Person Identification Code Sequence (0040,1101) as a list of items, each holding ten
 * code-description data elements from group 0008. Item creates all ten elements in its
 * constructor. It fills them from a parsed Sequence through Read and ReadGroup0008, and emits them
 * into an output Sequence through DoWrite. Collection keeps the Items in insertion order. Its Read
 * builds one Item per entry of an SQ element, and Write(Sequence) wraps every Item into a new SQ
 * tagged 0x00401101 that it adds to the caller's message. Copy on either class duplicates each
 * element through its own Copy rather than sharing instances.
 */
using System;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;
using SCS=LorbeRio.Common.Lib.DataElement.CS;
using SDT=LorbeRio.Common.Lib.DataElement.DT;
using SLO=LorbeRio.Common.Lib.DataElement.LO;
using SSH=LorbeRio.Common.Lib.DataElement.SH;
using SSQ=LorbeRio.Common.Lib.DataElement.SQ;
using SUI=LorbeRio.Common.Lib.DataElement.UI;
namespace LorbeRio.Common.Lib.IOD.Module.ImageAcquisitionResultsModule.PerformedSeriesSequence.PerformingPhysicianIdentificationSequence.PersonIdentificationCodeSequence
{
	/// <summary>
	/// One sequence item. Callers reach each element either through its getter, which returns the
	/// live element object, or through the Set_/GetFirst_ helpers, which work on value index 0
	/// only.
	/// </summary>
	public class Item : ItemBase
	{
		/// <summary>
		/// Each field is built in Create with its tag and Optional status, so none is null after
		/// construction. Read and CopyTo may later replace the field objects themselves, which
		/// detaches any reference a caller took earlier from a getter.
		/// </summary>
		private SSH m_CodeValue; //(0008,0100) T1 ShortString
		private SSH m_CodingSchemeDesignator; //(0008,0102) T1 ShortString
		private SSH m_CodingSchemeVersion; //(0008,0103) T2C ShortString
		private SLO m_CodeMeaning; //(0008,0104) T1 LongString
		private SCS m_ContextIdentifier; //(0008,010F) T3 CodeString
		private SCS m_MappingResource; //(0008,0105) T1 CodeString
		private SDT m_ContextGroupVersion; //(0008,0106) T1 DateTime
		private SCS m_ContextGroupExtensionFlag; //(0008,010B) T3 CodeString
		private SDT m_ContextGroupLocalVersion; //(0008,0107) T1 DateTime
		private SUI m_ContextGroupExtensionCreatorUID; //(0008,010D) T2C UniqueIdentifier
		public SSH CodeValue
		{
			get
			{
				return m_CodeValue;
			}
		}
		/// <summary>
		/// Leaves exactly one value: Empty drops any earlier values and Count = 1 sizes the element
		/// so index 0 can be assigned. Calling it on an element holding three values leaves one.
		/// Every other Set_ method follows the same three steps.
		/// </summary>
		public void Set_CodeValue(string value)
		{
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}
		/// <summary>
		/// Returns defaultValue instead of failing when the element holds no values; only index 0
		/// is read even if several values are present.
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
		/// Strict counterpart of the overload above: an element with Count 0 raises
		/// ApplicationException naming the attribute. Use it where absence is an error.
		/// </summary>
		public string GetFirst_CodeValue()
		{
			if (m_CodeValue.Count == 0)
			{
				throw new System.ApplicationException("CodeValue is empty");
			}
			return m_CodeValue[0];
		}
		public SSH CodingSchemeDesignator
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
		public SSH CodingSchemeVersion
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
		public SLO CodeMeaning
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
		public SCS ContextIdentifier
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
		public SCS MappingResource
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
		public SDT ContextGroupVersion
		{
			get
			{
				return m_ContextGroupVersion;
			}
		}
		/// <summary>
		/// The two DateTime attributes take and return DicomDateTime rather than string, matching
		/// the value type of the DT element; otherwise they behave like the string setters.
		/// </summary>
		public void Set_ContextGroupVersion(DicomDateTime value)
		{
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
		{
			if (m_ContextGroupVersion.Count == 0)
			{
				return defaultValue;
			}
			return m_ContextGroupVersion[0];
		}
		public DicomDateTime GetFirst_ContextGroupVersion()
		{
			if (m_ContextGroupVersion.Count == 0)
			{
				throw new System.ApplicationException("ContextGroupVersion is empty");
			}
			return m_ContextGroupVersion[0];
		}
		public SCS ContextGroupExtensionFlag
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
		public SDT ContextGroupLocalVersion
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
			if (m_ContextGroupLocalVersion.Count == 0)
			{
				return defaultValue;
			}
			return m_ContextGroupLocalVersion[0];
		}
		public DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if (m_ContextGroupLocalVersion.Count == 0)
			{
				throw new System.ApplicationException("ContextGroupLocalVersion is empty");
			}
			return m_ContextGroupLocalVersion[0];
		}
		public SUI ContextGroupExtensionCreatorUID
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
		/// <summary>
		/// Construction always runs Create, so a new Item starts with ten empty elements, each
		/// marked Optional.
		/// </summary>
		public Item()
		{
			Create();
		}
		/// <summary>
		/// Each element is bound to its full tag here, as group and element packed into one uint,
		/// e.g. 0x00080100 is (0008,0100). Every element starts as Optional, which means DoWrite
		/// skips it until it gets a value or its Mandatory is changed.
		/// </summary>
		private void Create()
		{
			m_CodeValue = new LorbeRio.Common.Lib.DataElement.SH((DicomTag)0x00080100u);
			m_CodeValue.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_CodingSchemeDesignator = new LorbeRio.Common.Lib.DataElement.SH((DicomTag)0x00080102u);
			m_CodingSchemeDesignator.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_CodingSchemeVersion = new LorbeRio.Common.Lib.DataElement.SH((DicomTag)0x00080103u);
			m_CodingSchemeVersion.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_CodeMeaning = new LorbeRio.Common.Lib.DataElement.LO((DicomTag)0x00080104u);
			m_CodeMeaning.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_ContextIdentifier = new LorbeRio.Common.Lib.DataElement.CS((DicomTag)0x0008010Fu);
			m_ContextIdentifier.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_MappingResource = new LorbeRio.Common.Lib.DataElement.CS((DicomTag)0x00080105u);
			m_MappingResource.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_ContextGroupVersion = new LorbeRio.Common.Lib.DataElement.DT((DicomTag)0x00080106u);
			m_ContextGroupVersion.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_ContextGroupExtensionFlag = new LorbeRio.Common.Lib.DataElement.CS((DicomTag)0x0008010Bu);
			m_ContextGroupExtensionFlag.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_ContextGroupLocalVersion = new LorbeRio.Common.Lib.DataElement.DT((DicomTag)0x00080107u);
			m_ContextGroupLocalVersion.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_ContextGroupExtensionCreatorUID = new LorbeRio.Common.Lib.DataElement.UI((DicomTag)0x0008010Du);
			m_ContextGroupExtensionCreatorUID.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
		}
		/// <summary>
		/// Appends a fresh item to the given SQ and writes this Item's elements into it. Calling it
		/// twice adds two items with the same content.
		/// </summary>
		public void Write(SSQ outputSq)
		{
			//(0040,1101) PersonIdentificationCodeSequence Sequence
			Sequence dico0 = outputSq.AddItem();
			DoWrite(dico0);
		}
		public string Dump(string margin)
		{
			return "Unimplemented";
		}
		/// <summary>
		/// Overwrites every element field of the target with a copy of this Item's element and
		/// returns the target, so the two Items share no element objects afterwards. The casts rely
		/// on Copy returning an object of the same element class.
		/// </summary>
		public Item CopyTo(Item to)
		{
			to.m_CodeValue = (SSH) this.m_CodeValue.Copy();
			to.m_CodingSchemeDesignator = (SSH) this.m_CodingSchemeDesignator.Copy();
			to.m_CodingSchemeVersion = (SSH) this.m_CodingSchemeVersion.Copy();
			to.m_CodeMeaning = (SLO) this.m_CodeMeaning.Copy();
			to.m_ContextIdentifier = (SCS) this.m_ContextIdentifier.Copy();
			to.m_MappingResource = (SCS) this.m_MappingResource.Copy();
			to.m_ContextGroupVersion = (SDT) this.m_ContextGroupVersion.Copy();
			to.m_ContextGroupExtensionFlag = (SCS) this.m_ContextGroupExtensionFlag.Copy();
			to.m_ContextGroupLocalVersion = (SDT) this.m_ContextGroupLocalVersion.Copy();
			to.m_ContextGroupExtensionCreatorUID = (SUI) this.m_ContextGroupExtensionCreatorUID.Copy();
			return to;
		}
		/// <summary>
		/// Returns object rather than Item; Collection.CopyTo adds the result to its untyped list
		/// as is.
		/// </summary>
		public object Copy()
		{
			return CopyTo(new Item());
		}

		/// <summary>
		/// Applies the same two-stage rule to each element in a fixed order. DontSend always
		/// suppresses the element. Otherwise the element is written when it has values, or when it
		/// is ReqEmpty even with no values.
		/// </summary>
		public void DoWrite(Sequence outputMsg)
		{
			// (0008,0100) T1 ShortString
			if (m_CodeValue.Mandatory != Mandatories.DontSend)
			{
				// Worked cases: Optional with Count 0 is skipped; Optional with Count 1 is
				// written; ReqEmpty with Count 0 is written as an empty element; DontSend with
				// Count 2 is skipped.
				if (m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0)				{
					outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
				}
			}

			// (0008,0102) T1 ShortString
			if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
			{
				if (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0)				{
					outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
				}
			}

			// (0008,0103) T2C ShortString
			if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
			{
				if (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0)				{
					outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
				}
			}

			// (0008,0104) T1 LongString
			if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
			{
				if (m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0)				{
					outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
				}
			}

			// (0008,010F) T3 CodeString
			if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0)				{
					outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
				}
			}

			// (0008,0105) T1 CodeString
			if (m_MappingResource.Mandatory != Mandatories.DontSend)
			{
				if (m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0)				{
					outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
				}
			}

			// (0008,0106) T1 DateTime
			if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0)				{
					outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
				}
			}

			// (0008,010B) T3 CodeString
			if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0)				{
					outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
				}
			}

			// (0008,0107) T1 DateTime
			if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0)				{
					outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
				}
			}

			// (0008,010D) T2C UniqueIdentifier
			if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0)				{
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
				}
			}
		}

		/// <summary>
		/// Maps each element of group 0008 to its field by element number alone, since the group is
		/// already known. Elements with other numbers fall through the switch and are ignored.
		/// </summary>
		private void ReadGroup0008(Group group)
		{
			foreach (DataElementBase element in group)
			{
				ushort element_number = element.Tag.Element; ;
				switch (element_number)
				{
					case (ushort)0x0100:
						{ //(0008,0100) T1 ShortString
							System.Type[] valueTypes = new System.Type[] {typeof(SSH)};
							// The field is passed by ref together with the list of accepted
							// element classes, so SetDataElement can replace the field object with
							// one derived from the parsed element.
							SetDataElement(ref m_CodeValue, element, valueTypes);
							break;
						}
					case (ushort)0x0102:
						{ //(0008,0102) T1 ShortString
							System.Type[] valueTypes = new System.Type[] {typeof(SSH)};
							SetDataElement(ref m_CodingSchemeDesignator, element, valueTypes);
							break;
						}
					case (ushort)0x0103:
						{ //(0008,0103) T2C ShortString
							System.Type[] valueTypes = new System.Type[] {typeof(SSH)};
							SetDataElement(ref m_CodingSchemeVersion, element, valueTypes);
							break;
						}
					case (ushort)0x0104:
						{ //(0008,0104) T1 LongString
							System.Type[] valueTypes = new System.Type[] {typeof(SLO)};
							SetDataElement(ref m_CodeMeaning, element, valueTypes);
							break;
						}
					case (ushort)0x010F:
						{ //(0008,010F) T3 CodeString
							System.Type[] valueTypes = new System.Type[] {typeof(SCS)};
							SetDataElement(ref m_ContextIdentifier, element, valueTypes);
							break;
						}
					case (ushort)0x0105:
						{ //(0008,0105) T1 CodeString
							System.Type[] valueTypes = new System.Type[] {typeof(SCS)};
							SetDataElement(ref m_MappingResource, element, valueTypes);
							break;
						}
					case (ushort)0x0106:
						{ //(0008,0106) T1 DateTime
							System.Type[] valueTypes = new System.Type[] {typeof(SDT)};
							SetDataElement(ref m_ContextGroupVersion, element, valueTypes);
							break;
						}
					case (ushort)0x010B:
						{ //(0008,010B) T3 CodeString
							System.Type[] valueTypes = new System.Type[] {typeof(SCS)};
							SetDataElement(ref m_ContextGroupExtensionFlag, element, valueTypes);
							break;
						}
					case (ushort)0x0107:
						{ //(0008,0107) T1 DateTime
							System.Type[] valueTypes = new System.Type[] {typeof(SDT)};
							SetDataElement(ref m_ContextGroupLocalVersion, element, valueTypes);
							break;
						}
					case (ushort)0x010D:
						{ //(0008,010D) T2C UniqueIdentifier
							System.Type[] valueTypes = new System.Type[] {typeof(SUI)};
							SetDataElement(ref m_ContextGroupExtensionCreatorUID, element, valueTypes);
							break;
						}
				}
			}
		}
		public void Read(Sequence inputMsg)
		{
			foreach (Group group in inputMsg)
			{
				ushort group_number = group.GroupNumber; ;
				switch (group_number)
				{
					case (ushort)8:
						{ 
							ReadGroup0008(group);
							break;
						}
				}
			}
		}
		/// <summary>
		/// Asks each element to check its own value count. Any exception a check raises propagates
		/// to the caller and stops the remaining checks.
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
	/// Ordered list of Items for one occurrence of the sequence. It is read from and written to an
	/// SQ element, and it can be enumerated with foreach through the pattern-based Enumerator.
	/// </summary>
	public class Collection
	{
		private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
		private LorbeRio.Common.Lib.DataElement.Mandatories m_Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Unspecified;
		/// <summary>
		/// Both accessors reject indexes outside 0..Count-1 with ArgumentOutOfRangeException. With
		/// Count 2, index 2 throws; the setter can only replace an existing slot, so new Items must
		/// go through Append.
		/// </summary>
		public Item this[int index]
		{
			get
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string message = string.Format("Sequence PersonIdentificationCodeSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, message);
				}
				return (Item) m_Items[index];
			}
			set
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string message = string.Format("Sequence PersonIdentificationCodeSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, message);
				}
				m_Items[index] = value;
			}
		}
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
		/// <summary>
		/// Adds a new empty Item at the end and returns it so the caller can fill it in place.
		/// </summary>
		public Item Append()
		{
			Item item = new Item();
			return Append(item);
		}
		/// <summary>
		/// Stores the given instance itself, not a copy, so later changes to value show in the
		/// collection.
		/// </summary>
		public Item Append(Item value)
		{
			m_Items.Add(value);
			return value;
		}
		public int Count
		{
			get { return m_Items.Count;}
		}
		/// <summary>
		/// Builds an indented text listing, one header line per Item numbered from 0, followed by
		/// that Item's own dump. With margin "" the lines are "PersonIdentificationCodeSequence", "
		/// Item 0", then "  " plus the item dump, which receives a margin of four spaces.
		/// </summary>
		public string Dump(string margin)
		{
			try
			{
				StringBuilder buffer = new StringBuilder();
				buffer.Append(margin + "PersonIdentificationCodeSequence\r\n");
				int count = 0;
				foreach (Item item in m_Items)
				{
					buffer.Append(margin + "  Item " + count.ToString() + "\r\n");
					++count;
					buffer.Append(margin + "  " + item.Dump(margin + "    "));
				}
				return buffer.ToString();
			}
			catch (Exception e)
			{
				// Any failure while building the text is logged only when the subsystem's Error
				// level is enabled. A marker string is then returned, so Dump itself never throws.
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				{
					LogMsg.Error(LogInfo.Subsystem, e);
				}
				return "*** Dump Error ***";
			}
		}
		/// <summary>
		/// Validates Items in index order through the bounds-checked indexer; the first failing
		/// Item stops the loop.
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
		/// Appends one Item per entry of the input SQ after any Items already held. Call Clear
		/// first to replace the contents instead.
		/// </summary>
		public void Read(SSQ inputSq)
		{
			foreach (Sequence sequence in inputSq)
			{
				Item item = new Item();
				item.Read(sequence);
				m_Items.Add(item);
			}
		}

		/// <summary>
		/// Each Item adds its own entry to outputSq, so the SQ receives the Items in list order. An
		/// empty collection adds nothing.
		/// </summary>
		public void Write(SSQ outputSq)
		{
			foreach (Item item in m_Items)
			{
				item.Write(outputSq);
			}
		}
		public void Write(Sequence outputMsg)
		{
			// (0040,1101) PersonIdentificationCodeSequence Sequence
			LorbeRio.Common.Lib.DataElement.SQ dico0 = new LorbeRio.Common.Lib.DataElement.SQ((DicomTag)0x00401101u);
			// The SQ is filled with all Items before being placed in the message.
			Write(dico0);
			// The sequence element is added even when it holds no Items, passing the Replace flag
			// to the target Sequence.
			outputMsg.Add(dico0, Sequence.DupFlag.Replace);
		}
		/// <summary>
		/// Appends deep copies of this collection's Items after any Items already in the target.
		/// The Mandatory setting is not carried over; the target keeps its own value.
		/// </summary>
		public Collection CopyTo(Collection to)
		{
			foreach (Item value in m_Items)
			{
				to.m_Items.Add(value.Copy());
			}
			return to;
		}
		/// <summary>
		/// Fresh collection, so the result holds only copies of this collection's Items and
		/// Mandatory starts as Unspecified.
		/// </summary>
		public Collection Copy()
		{
			return CopyTo(new Collection());
		}
		public void Clear()
		{
			m_Items.Clear();
		}
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}
		/// <summary>
		/// Minimal enumerator that foreach uses through its MoveNext and Current members. It reads
		/// through the collection's indexer on each access, so it sees live contents rather than a
		/// snapshot.
		/// </summary>
		public class Enumerator
		{
			private int nIndex;
			private Collection m_Collection;
			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				// Starts before the first Item; Current is only valid after MoveNext has returned
				// true.
				nIndex = -1;
			}
			public bool MoveNext()
			{
				// Returns false once the index reaches Count. With 2 Items the calls return true,
				// true, false.
				nIndex++;
				return (nIndex < m_Collection.Count);
			}
			public Item Current
			{
				// Goes through the bounds-checked indexer, so reading Current before MoveNext or
				// after it returns false throws ArgumentOutOfRangeException.
				get { return m_Collection[nIndex];}
			}
		}
	}
}
