/*
 * Holds one item of the person identification code sequence as ten coded-entry data elements, and
 * a collection of such items that maps to a DICOM SQ element. Item builds every element with its
 * tag in Create. Read fills the elements from group 0008 of an input item, and DoWrite adds them
 * to an output item according to each element's Mandatory setting and value count. Collection
 * keeps Items in an ArrayList. It reads one Item per item of an SQ, writes each back as a new SQ
 * item, and can wrap them in an SQ added to a parent. Both classes copy themselves by calling Copy
 * on every element or item.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using System.Collections;

using LorbeRio.Logger;


namespace LorbeRio.Common.Lib.IOD.Module.ImageAcquisitionResultsModule.PerformedSeriesSequence.OperatorIdentificationSequence.PersonIdentificationCodeSequence
{
	public class Item : ItemBase
	{
		/// <summary>
		/// Created in Create with tag 0008,0100, so it exists from construction on; the public
		/// property returns the live element, not a copy.
		/// </summary>
		LorbeRio.Common.Lib.DataElement.SH m_CodeValue;
		public  LorbeRio.Common.Lib.DataElement.SH CodeValue
		{
			get{ return m_CodeValue;}
		}
		/// <summary>
		/// Empties the element, then sets Count to 1 so that index 0 is in range before assigning.
		/// Calling it twice leaves only the second value, and every Set_ method below follows the
		/// same three steps.
		/// </summary>
		public void Set_CodeValue(string value)
		{
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}
		/// <summary>
		/// Returns defaultValue only when the element has no values; otherwise it returns value 0
		/// and ignores any further values.
		/// </summary>
		public string GetFirst_CodeValue(string defaultValue)
		{
			if(m_CodeValue.Count == 0)
			{
				return defaultValue;
			}
			return m_CodeValue[0];
		}
		/// <summary>
		/// Throws ApplicationException on an empty element instead of returning a default, for
		/// callers that require the value.
		/// </summary>
		public string GetFirst_CodeValue()
		{
			if(m_CodeValue.Count == 0)
			{
				throw new System.ApplicationException("CodeValue is empty");
			}
			return m_CodeValue[0];
		}


		LorbeRio.Common.Lib.DataElement.SH m_CodingSchemeDesignator;
		public  LorbeRio.Common.Lib.DataElement.SH CodingSchemeDesignator
		{
			get{ return m_CodingSchemeDesignator;}
		}
		public void Set_CodingSchemeDesignator(string value)
		{
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}
		public string GetFirst_CodingSchemeDesignator(string defaultValue)
		{
			if(m_CodingSchemeDesignator.Count == 0)
			{
				return defaultValue;
			}
			return m_CodingSchemeDesignator[0];
		}
		public string GetFirst_CodingSchemeDesignator()
		{
			if(m_CodingSchemeDesignator.Count == 0)
			{
				throw new System.ApplicationException("CodingSchemeDesignator is empty");
			}
			return m_CodingSchemeDesignator[0];
		}


		LorbeRio.Common.Lib.DataElement.SH m_CodingSchemeVersion;
		public  LorbeRio.Common.Lib.DataElement.SH CodingSchemeVersion
		{
			get{ return m_CodingSchemeVersion;}
		}
		public void Set_CodingSchemeVersion(string value)
		{
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}
		public string GetFirst_CodingSchemeVersion(string defaultValue)
		{
			if(m_CodingSchemeVersion.Count == 0)
			{
				return defaultValue;
			}
			return m_CodingSchemeVersion[0];
		}
		public string GetFirst_CodingSchemeVersion()
		{
			if(m_CodingSchemeVersion.Count == 0)
			{
				throw new System.ApplicationException("CodingSchemeVersion is empty");
			}
			return m_CodingSchemeVersion[0];
		}


		/// <summary>
		/// CodeMeaning uses the LO element class, while the three code fields above use SH.
		/// </summary>
		LorbeRio.Common.Lib.DataElement.LO m_CodeMeaning;
		public  LorbeRio.Common.Lib.DataElement.LO CodeMeaning
		{
			get{ return m_CodeMeaning;}
		}
		public void Set_CodeMeaning(string value)
		{
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}
		public string GetFirst_CodeMeaning(string defaultValue)
		{
			if(m_CodeMeaning.Count == 0)
			{
				return defaultValue;
			}
			return m_CodeMeaning[0];
		}
		public string GetFirst_CodeMeaning()
		{
			if(m_CodeMeaning.Count == 0)
			{
				throw new System.ApplicationException("CodeMeaning is empty");
			}
			return m_CodeMeaning[0];
		}


		LorbeRio.Common.Lib.DataElement.CS m_ContextIdentifier;
		public  LorbeRio.Common.Lib.DataElement.CS ContextIdentifier
		{
			get{ return m_ContextIdentifier;}
		}
		public void Set_ContextIdentifier(string value)
		{
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}
		public string GetFirst_ContextIdentifier(string defaultValue)
		{
			if(m_ContextIdentifier.Count == 0)
			{
				return defaultValue;
			}
			return m_ContextIdentifier[0];
		}
		public string GetFirst_ContextIdentifier()
		{
			if(m_ContextIdentifier.Count == 0)
			{
				throw new System.ApplicationException("ContextIdentifier is empty");
			}
			return m_ContextIdentifier[0];
		}


		LorbeRio.Common.Lib.DataElement.CS m_MappingResource;
		public  LorbeRio.Common.Lib.DataElement.CS MappingResource
		{
			get{ return m_MappingResource;}
		}
		public void Set_MappingResource(string value)
		{
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}
		public string GetFirst_MappingResource(string defaultValue)
		{
			if(m_MappingResource.Count == 0)
			{
				return defaultValue;
			}
			return m_MappingResource[0];
		}
		public string GetFirst_MappingResource()
		{
			if(m_MappingResource.Count == 0)
			{
				throw new System.ApplicationException("MappingResource is empty");
			}
			return m_MappingResource[0];
		}


		/// <summary>
		/// Both version fields use DT, so their setters and getters take and return DicomDateTime
		/// rather than string.
		/// </summary>
		LorbeRio.Common.Lib.DataElement.DT m_ContextGroupVersion;
		public  LorbeRio.Common.Lib.DataElement.DT ContextGroupVersion
		{
			get{ return m_ContextGroupVersion;}
		}
		public void Set_ContextGroupVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime value)
		{
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue)
		{
			if(m_ContextGroupVersion.Count == 0)
			{
				return defaultValue;
			}
			return m_ContextGroupVersion[0];
		}
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupVersion()
		{
			if(m_ContextGroupVersion.Count == 0)
			{
				throw new System.ApplicationException("ContextGroupVersion is empty");
			}
			return m_ContextGroupVersion[0];
		}


		LorbeRio.Common.Lib.DataElement.CS m_ContextGroupExtensionFlag;
		public  LorbeRio.Common.Lib.DataElement.CS ContextGroupExtensionFlag
		{
			get{ return m_ContextGroupExtensionFlag;}
		}
		public void Set_ContextGroupExtensionFlag(string value)
		{
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
		{
			if(m_ContextGroupExtensionFlag.Count == 0)
			{
				return defaultValue;
			}
			return m_ContextGroupExtensionFlag[0];
		}
		public string GetFirst_ContextGroupExtensionFlag()
		{
			if(m_ContextGroupExtensionFlag.Count == 0)
			{
				throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
			}
			return m_ContextGroupExtensionFlag[0];
		}


		LorbeRio.Common.Lib.DataElement.DT m_ContextGroupLocalVersion;
		public  LorbeRio.Common.Lib.DataElement.DT ContextGroupLocalVersion
		{
			get{ return m_ContextGroupLocalVersion;}
		}
		public void Set_ContextGroupLocalVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime value)
		{
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue)
		{
			if(m_ContextGroupLocalVersion.Count == 0)
			{
				return defaultValue;
			}
			return m_ContextGroupLocalVersion[0];
		}
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if(m_ContextGroupLocalVersion.Count == 0)
			{
				throw new System.ApplicationException("ContextGroupLocalVersion is empty");
			}
			return m_ContextGroupLocalVersion[0];
		}


		LorbeRio.Common.Lib.DataElement.UI m_ContextGroupExtensionCreatorUID;
		public  LorbeRio.Common.Lib.DataElement.UI ContextGroupExtensionCreatorUID
		{
			get{ return m_ContextGroupExtensionCreatorUID;}
		}
		public void Set_ContextGroupExtensionCreatorUID(string value)
		{
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
		{
			if(m_ContextGroupExtensionCreatorUID.Count == 0)
			{
				return defaultValue;
			}
			return m_ContextGroupExtensionCreatorUID[0];
		}
		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if(m_ContextGroupExtensionCreatorUID.Count == 0)
			{
				throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
			}
			return m_ContextGroupExtensionCreatorUID[0];
		}

		/// <summary>
		/// Create must run here because every accessor and DoWrite dereferences the element fields
		/// without a null check.
		/// </summary>
		public Item()
		{
			Create();
		}
		/// <summary>
		/// Each element gets its tag and Mandatories.Optional. Under DoWrite, Optional means an
		/// element is written only once it holds at least one value.
		/// </summary>
		void Create()
		{

			m_CodeValue = new SH(new DicomTag(0x0008, 0x0100));			
			m_CodeValue.Mandatory = Mandatories.Optional;
			m_CodingSchemeDesignator = new SH(new DicomTag(0x0008, 0x0102));			
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
			m_CodingSchemeVersion = new SH(new DicomTag(0x0008, 0x0103));			
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
			m_CodeMeaning = new LO(new DicomTag(0x0008, 0x0104));			
			m_CodeMeaning.Mandatory = Mandatories.Optional;
			m_ContextIdentifier = new CS(new DicomTag(0x0008, 0x010F));			
			m_ContextIdentifier.Mandatory = Mandatories.Optional;
			m_MappingResource = new CS(new DicomTag(0x0008, 0x0105));			
			m_MappingResource.Mandatory = Mandatories.Optional;
			m_ContextGroupVersion = new DT(new DicomTag(0x0008, 0x0106));			
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionFlag = new CS(new DicomTag(0x0008, 0x010B));			
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
			m_ContextGroupLocalVersion = new DT(new DicomTag(0x0008, 0x0107));			
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionCreatorUID = new UI(new DicomTag(0x0008, 0x010D));			
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
		}
		/// <summary>
		/// AddItem appends a new item to the SQ, and DoWrite fills it, so each call adds a separate
		/// item even for the same Item.
		/// </summary>
		public void Write( SQ outputSq )
		{
			Sequence outputMsg = outputSq.AddItem();
			DoWrite(outputMsg);
		}
		/// <summary>
		/// Collection.Dump appends whatever text this returns after each item header.
		/// </summary>
		public string Dump(string margin)
		{
			return "Unimplemented";
		}

		/// <summary>
		/// Replaces each of the ten fields in the target with the Copy result of this item's
		/// element, cast back to its concrete class. It returns the target so that Copy can pass a
		/// new Item straight through.
		/// </summary>
		public Item CopyTo(Item to)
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
		/// <summary>
		/// Returns Object, which Collection.CopyTo stores into its ArrayList without a cast.
		/// </summary>
		public Object Copy()
		{
			return CopyTo(new Item());
		}

		/// <summary>
		/// Each element follows the same rule. DontSend skips it, ReqEmpty writes it even with zero
		/// values, and any other setting writes it only when Count is above 0. For example, an
		/// Optional element with no values is skipped, and one set through Set_CodeValue is
		/// written. Each write passes DupFlag.Replace for an element whose tag is already in
		/// outputMsg.
		/// </summary>
		public void DoWrite(Sequence outputMsg)
		{
			if(m_CodeValue.Mandatory != Mandatories.DontSend)
			{
				if(m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0)
				{
					outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
				}
			}
			if(m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
			{
				if(m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0)
				{
					outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
				}
			}
			if(m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
			{
				if(m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0)
				{
					outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
				}
			}
			if(m_CodeMeaning.Mandatory != Mandatories.DontSend)
			{
				if(m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0)
				{
					outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
				}
			}
			if(m_ContextIdentifier.Mandatory != Mandatories.DontSend)
			{
				if(m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0)
				{
					outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
				}
			}
			if(m_MappingResource.Mandatory != Mandatories.DontSend)
			{
				if(m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0)
				{
					outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
				}
			}
			if(m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
			{
				if(m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0)
				{
					outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
				}
			}
			if(m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
			{
				if(m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0)
				{
					outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
				}
			}
			if(m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
			{
				if(m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0)
				{
					outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
				}
			}
			if(m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
			{
				if(m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0)
				{
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
				}
			}
		}

		private void ReadGroup0008(Group group)
		{
			// Only the element number is examined, because the caller has already selected group
			// 0008.
			foreach(DataElementBase de in group)
			{
				// Elements whose numbers are not listed fall through the switch and are ignored.
				// The case order does not matter, since each case matches one distinct number.
				switch(de.Tag.Element)
				{
					case (ushort)0x0100:
						{
						// The array lists the element classes accepted for this tag. The field is
						// passed by ref so that SetDataElement can replace the element object
						// itself.
						System.Type[] types = { typeof(SH) };
						// 0008 0100 CodeValue
						SetDataElement(ref m_CodeValue, de, types);
						}
						break;
					case (ushort)0x0102:
						{
						System.Type[] types = { typeof(SH) };
						// 0008 0102 CodingSchemeDesignator
						SetDataElement(ref m_CodingSchemeDesignator, de, types);
						}
						break;
					case (ushort)0x0103:
						{
						System.Type[] types = { typeof(SH) };
						// 0008 0103 CodingSchemeVersion
						SetDataElement(ref m_CodingSchemeVersion, de, types);
						}
						break;
					case (ushort)0x0104:
						{
						System.Type[] types = { typeof(LO) };
						// 0008 0104 CodeMeaning
						SetDataElement(ref m_CodeMeaning, de, types);
						}
						break;
					case (ushort)0x010F:
						{
						System.Type[] types = { typeof(CS) };
						// 0008 010F ContextIdentifier
						SetDataElement(ref m_ContextIdentifier, de, types);
						}
						break;
					case (ushort)0x0105:
						{
						System.Type[] types = { typeof(CS) };
						// 0008 0105 MappingResource
						SetDataElement(ref m_MappingResource, de, types);
						}
						break;
					case (ushort)0x0106:
						{
						System.Type[] types = { typeof(DT) };
						// 0008 0106 ContextGroupVersion
						SetDataElement(ref m_ContextGroupVersion, de, types);
						}
						break;
					case (ushort)0x010B:
						{
						System.Type[] types = { typeof(CS) };
						// 0008 010B ContextGroupExtensionFlag
						SetDataElement(ref m_ContextGroupExtensionFlag, de, types);
						}
						break;
					case (ushort)0x0107:
						{
						System.Type[] types = { typeof(DT) };
						// 0008 0107 ContextGroupLocalVersion
						SetDataElement(ref m_ContextGroupLocalVersion, de, types);
						}
						break;
					case (ushort)0x010D:
						{
						System.Type[] types = { typeof(UI) };
						// 0008 010D ContextGroupExtensionCreatorUID
						SetDataElement(ref m_ContextGroupExtensionCreatorUID, de, types);
						}
						break;					
				}
			}
		}

		/// <summary>
		/// Only group 0008 is dispatched, and other groups are skipped. Fields are not reset first,
		/// so an element absent from the input keeps the value it had before Read.
		/// </summary>
		public void Read(Sequence inputMsg)
		{
			foreach(Group group in inputMsg)
			{
				switch(group.GroupNumber)
				{
					case (ushort)0x0008:
						ReadGroup0008(group);
						break;
				}
			}
		}
		
		/// <summary>
		/// Calls ValidateCount on all ten elements in a fixed order; what counts as valid is left
		/// to each element class.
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
	/// The indexer, Count and Enumerator all work on the same ArrayList, so an item appended
	/// mid-loop is seen by later reads.
	/// </summary>
	public class Collection
	{
      /// <summary>
      /// The ArrayList is untyped, and the indexer casts each entry back to Item when read.
      /// </summary>
      ArrayList m_Items = new ArrayList();
		public Item this[int index]
		{
			get
			{
				// Valid indexes run from 0 to Count-1. For example, with Count 3, index 3 or -1
				// throws ArgumentOutOfRangeException with the index in the message.
				if(index < 0 || index >= m_Items.Count)
				{
					string message 
						= string.Format("Sequence PersonIdentificationCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, message);
				}
				return (Item)m_Items[index];
			}
			// The setter only replaces an existing slot; new items must go through Append.
			set
			{
				if(index < 0 || index >= m_Items.Count)
				{
					string message 
						= string.Format("Sequence PersonIdentificationCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, message);
				}
				m_Items[index] = value;
			}
		}


		/// <summary>
		/// Starts as Unspecified and is only stored and returned by the property below.
		/// </summary>
		Mandatories m_Mandatory = Mandatories.Unspecified;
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
		/// Creates an Item with all elements Optional and empty, adds it, and returns it so the
		/// caller can fill it in place.
		/// </summary>
		public Item Append()
		{
			Item item = new Item();
			return Append(item);
		}
		/// <summary>
		/// Stores the given reference without copying it, so later changes to value show through
		/// the collection.
		/// </summary>
		public Item Append(Item value)
		{
			m_Items.Add(value);
			return value;
		}
		public int Count
		{
			get
			{
				return m_Items.Count;
			}
		}
		/// <summary>
		/// Writes a header, then for each item an "Item n" line numbered from 0, followed by that
		/// item's dump one level deeper. Any exception is logged at Error level, if that level is
		/// enabled, and the whole result becomes a fixed error marker.
		/// </summary>
		public string Dump(string margin)
		{
			try
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append(margin + "PersonIdentificationCodeSequence\r\n");
				int i = 0;
				foreach(Item item in m_Items)
				{
					sb.Append(margin + "  Item " + i.ToString() + "\r\n");
					i++;
					sb.Append(margin + "  " + item.Dump(margin + "    "));
				}
				return sb.ToString();
			}
			catch(Exception exception)
			{
				if(LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				{
					LogMsg.Error(LogInfo.Subsystem, exception);
				}
				return "*** Dump Error ***";
			}
		}
		/// <summary>
		/// Goes through the indexer, so each item is validated in index order.
		/// </summary>
		public void Validate()
		{
			int nCount = m_Items.Count;
			for(int i=0; i<nCount; i++)
			{
				this[i].Validate();
			}
		}
		/// <summary>
		/// Adds one new Item per input item after any existing items without clearing, so reading
		/// twice doubles the contents. Call Clear first to replace them.
		/// </summary>
		public void Read( SQ inputSq )
		{
			Item item;
			foreach(Sequence sequence in inputSq)
			{
				item = new Item();
				item.Read(sequence);
				m_Items.Add(item);
			}
		}
		/// <summary>
		/// Writes items in list order, and each becomes a new item appended to outputSq.
		/// </summary>
		public void Write(SQ outputSq)
		{
			foreach(Item value in m_Items)
			{
				value.Write(outputSq);
			}
		}
		/// <summary>
		/// Builds a fresh SQ with the sequence tag and fills it. It then adds the SQ to the parent
		/// with DupFlag.Replace, so an empty collection still adds an SQ with no items.
		/// </summary>
		public void Write(Sequence outputMsg)
		{
			SQ outputSq = new SQ((DicomTag)0x00401101);	// PersonIdentificationCodeSequence
			Write(outputSq);
			outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
		}


		/// <summary>
		/// Appends copies to whatever the target already holds rather than replacing its items.
		/// </summary>
		public Collection CopyTo(Collection to)
		{
			foreach(Item value in m_Items)
			{
				to.m_Items.Add(value.Copy());
			}
			return to;
		}
		public Collection Copy()
		{
			return CopyTo(new Collection());
		}
		public void Clear()
		{
			m_Items.Clear();
		}
		/// <summary>
		/// Returns a pattern-based enumerator, which is enough for foreach because the class
		/// implements no enumeration interface.
		/// </summary>
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}
		public class Enumerator
		{
			int nIndex;
			Collection m_Collection;
			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				// Starting at -1 means the first MoveNext call moves to index 0.
				nIndex = -1;
			}
			public bool MoveNext()
			{
				nIndex++;
				// Count is re-read on every step, so an item appended during the loop is still
				// visited.
				return (nIndex < m_Collection.Count);
			}
			public Item Current
			{
				get
				{
					// Goes through the bounds-checked indexer. Reading Current before the first
					// MoveNext, or after MoveNext has returned false, throws
					// ArgumentOutOfRangeException.
					return m_Collection[nIndex];
				}
			}
		}
	}
}
