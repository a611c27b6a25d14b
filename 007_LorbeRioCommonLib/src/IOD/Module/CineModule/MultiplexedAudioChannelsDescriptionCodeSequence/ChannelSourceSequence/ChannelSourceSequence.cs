using System;
using System.Collections;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.CineModule.MultiplexedAudioChannelsDescriptionCodeSequence.ChannelSourceSequence
{

	/// <summary>
	/// sequence ChannelSourceSequence
	/// </summary>
	public class Item : ItemBase
	{
		/// <summary>
		/// Elements
		/// </summary>
		private SH m_CodeValue;
		/// <summary>
		/// Access CodeValue
		/// </summary>
		public SH CodeValue 
		{
			get { return m_CodeValue; }
		}
		/// <summary>
		/// Set CodeValue to single value
		/// </summary>
		public void Set_CodeValue(string value)
		{
			// Empty clears all values first, and Count = 1 makes room for exactly one. Any earlier
			// values are dropped and the element ends up single-valued. The same three steps are
			// used by every Set_ method below.
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}
		/// <summary>
		/// Get first value of CodeValue
		/// </summary>
		public string GetFirst_CodeValue(string defaultValue)
		{
			// A Count of 0 means the element was never set or was read as empty. The caller's
			// default is returned in that case, while the overload without a default throws.
			if (m_CodeValue.Count == 0)
				return defaultValue;

			return m_CodeValue[0];
		}
		/// <summary>
		/// Get CodeValue[0], throw exception if does not exist
		/// </summary>
		public string GetFirst_CodeValue()
		{
			if (m_CodeValue.Count == 0)
				throw new ApplicationException("CodeValue is empty");

			return m_CodeValue[0];
		}
		private SH m_CodingSchemeDesignator;
		/// <summary>
		/// Access CodingSchemeDesignator
		/// </summary>
		public SH CodingSchemeDesignator 
		{
			get { return m_CodingSchemeDesignator; }
		}
		/// <summary>
		/// Set CodingSchemeDesignator to single value
		/// </summary>
		public void Set_CodingSchemeDesignator(string value)
		{
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}
		/// <summary>
		/// Get first value of CodingSchemeDesignator
		/// </summary>
		public string GetFirst_CodingSchemeDesignator(string defaultValue)
		{
			if (m_CodingSchemeDesignator.Count == 0)
				return defaultValue;

			return m_CodingSchemeDesignator[0];
		}
		/// <summary>
		/// Get CodingSchemeDesignator[0], throw exception if does not exist
		/// </summary>
		public string GetFirst_CodingSchemeDesignator()
		{
			if (m_CodingSchemeDesignator.Count == 0)
				throw new ApplicationException("CodingSchemeDesignator is empty");

			return m_CodingSchemeDesignator[0];
		}
		private SH m_CodingSchemeVersion;
		/// <summary>
		/// Access CodingSchemeVersion
		/// </summary>
		public SH CodingSchemeVersion 
		{
			get { return m_CodingSchemeVersion; }
		}
		/// <summary>
		/// Set CodingSchemeVersion to single value
		/// </summary>
		public void Set_CodingSchemeVersion(string value)
		{
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}
		/// <summary>
		/// Get first value of CodingSchemeVersion
		/// </summary>
		public string GetFirst_CodingSchemeVersion(string defaultValue)
		{
			if (m_CodingSchemeVersion.Count == 0)
				return defaultValue;

			return m_CodingSchemeVersion[0];
		}
		/// <summary>
		/// Get CodingSchemeVersion[0], throw exception if does not exist
		/// </summary>
		public string GetFirst_CodingSchemeVersion()
		{
			if (m_CodingSchemeVersion.Count == 0)
				throw new ApplicationException("CodingSchemeVersion is empty");

			return m_CodingSchemeVersion[0];
		}
		private LO m_CodeMeaning;
		/// <summary>
		/// Access CodeMeaning
		/// </summary>
		public LO CodeMeaning 
		{
			get { return m_CodeMeaning; }
		}
		/// <summary>
		/// Set CodeMeaning to single value
		/// </summary>
		public void Set_CodeMeaning(string value)
		{
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}
		/// <summary>
		/// Get first value of CodeMeaning
		/// </summary>
		public string GetFirst_CodeMeaning(string defaultValue)
		{
			if (m_CodeMeaning.Count == 0)
				return defaultValue;

			return m_CodeMeaning[0];
		}
		/// <summary>
		/// Get CodeMeaning[0], throw exception if does not exist
		/// </summary>
		public string GetFirst_CodeMeaning()
		{
			if (m_CodeMeaning.Count == 0)
				throw new ApplicationException("CodeMeaning is empty");

			return m_CodeMeaning[0];
		}
		private CS m_ContextIdentifier;
		/// <summary>
		/// Access ContextIdentifier
		/// </summary>
		public CS ContextIdentifier 
		{
			get { return m_ContextIdentifier; }
		}
		/// <summary>
		/// Set ContextIdentifier to single value
		/// </summary>
		public void Set_ContextIdentifier(string value)
		{
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}
		/// <summary>
		/// Get first value of ContextIdentifier
		/// </summary>
		public string GetFirst_ContextIdentifier(string defaultValue)
		{
			if (m_ContextIdentifier.Count == 0)
				return defaultValue;

			return m_ContextIdentifier[0];
		}
		/// <summary>
		/// Get ContextIdentifier[0], throw exception if does not exist
		/// </summary>
		public string GetFirst_ContextIdentifier()
		{
			if (m_ContextIdentifier.Count == 0)
				throw new ApplicationException("ContextIdentifier is empty");

			return m_ContextIdentifier[0];
		}
		private CS m_MappingResource;
		/// <summary>
		/// Access MappingResource
		/// </summary>
		public CS MappingResource 
		{
			get { return m_MappingResource; }
		}
		/// <summary>
		/// Set MappingResource to single value
		/// </summary>
		public void Set_MappingResource(string value)
		{
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}
		/// <summary>
		/// Get first value of MappingResource
		/// </summary>
		public string GetFirst_MappingResource(string defaultValue)
		{
			if (m_MappingResource.Count == 0)
				return defaultValue;

			return m_MappingResource[0];
		}
		/// <summary>
		/// Get MappingResource[0], throw exception if does not exist
		/// </summary>
		public string GetFirst_MappingResource()
		{
			if (m_MappingResource.Count == 0)
				throw new ApplicationException("MappingResource is empty");

			return m_MappingResource[0];
		}
		private DT m_ContextGroupVersion;
		/// <summary>
		/// Access ContextGroupVersion
		/// </summary>
		public DT ContextGroupVersion 
		{
			get { return m_ContextGroupVersion; }
		}
		/// <summary>
		/// Set ContextGroupVersion to single value
		/// </summary>
		public void Set_ContextGroupVersion(DicomDateTime value)
		{
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}
		/// <summary>
		/// Get first value of ContextGroupVersion
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
		{
			if (m_ContextGroupVersion.Count == 0)
				return defaultValue;

			return m_ContextGroupVersion[0];
		}
		/// <summary>
		/// Get ContextGroupVersion[0], throw exception if does not exist
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupVersion()
		{
			if (m_ContextGroupVersion.Count == 0)
				throw new ApplicationException("ContextGroupVersion is empty");

			return m_ContextGroupVersion[0];
		}
		private CS m_ContextGroupExtensionFlag;
		/// <summary>
		/// Access ContextGroupExtensionFlag
		/// </summary>
		public CS ContextGroupExtensionFlag 
		{
			get { return m_ContextGroupExtensionFlag; }
		}
		/// <summary>
		/// Set ContextGroupExtensionFlag to single value
		/// </summary>
		public void Set_ContextGroupExtensionFlag(string value)
		{
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}
		/// <summary>
		/// Get first value of ContextGroupExtensionFlag
		/// </summary>
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
		{
			if (m_ContextGroupExtensionFlag.Count == 0)
				return defaultValue;

			return m_ContextGroupExtensionFlag[0];
		}
		/// <summary>
		/// Get ContextGroupExtensionFlag[0], throw exception if does not exist
		/// </summary>
		public string GetFirst_ContextGroupExtensionFlag()
		{
			if (m_ContextGroupExtensionFlag.Count == 0)
				throw new ApplicationException("ContextGroupExtensionFlag is empty");

			return m_ContextGroupExtensionFlag[0];
		}
		private DT m_ContextGroupLocalVersion;
		/// <summary>
		/// Access ContextGroupLocalVersion
		/// </summary>
		public DT ContextGroupLocalVersion 
		{
			get { return m_ContextGroupLocalVersion; }
		}
		/// <summary>
		/// Set ContextGroupLocalVersion to single value
		/// </summary>
		public void Set_ContextGroupLocalVersion(DicomDateTime value)
		{
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}
		/// <summary>
		/// Get first value of ContextGroupLocalVersion
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
		{
			if (m_ContextGroupLocalVersion.Count == 0)
				return defaultValue;

			return m_ContextGroupLocalVersion[0];
		}
		/// <summary>
		/// Get ContextGroupLocalVersion[0], throw exception if does not exist
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if (m_ContextGroupLocalVersion.Count == 0)
				throw new ApplicationException("ContextGroupLocalVersion is empty");

			return m_ContextGroupLocalVersion[0];
		}
		private UI m_ContextGroupExtensionCreatorUID;
		/// <summary>
		/// Access ContextGroupExtensionCreatorUID
		/// </summary>
		public UI ContextGroupExtensionCreatorUID 
		{
			get { return m_ContextGroupExtensionCreatorUID; }
		}
		/// <summary>
		/// Set ContextGroupExtensionCreatorUID to single value
		/// </summary>
		public void Set_ContextGroupExtensionCreatorUID(string value)
		{
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}
		/// <summary>
		/// Get first value of ContextGroupExtensionCreatorUID
		/// </summary>
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
				return defaultValue;

			return m_ContextGroupExtensionCreatorUID[0];
		}
		/// <summary>
		/// Get ContextGroupExtensionCreatorUID[0], throw exception if does not exist
		/// </summary>
		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
				throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");

			return m_ContextGroupExtensionCreatorUID[0];
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public Item() { Create(); }
		/// <summary>
		/// Every element is built with its tag and marked Optional. Read, DoWrite, CopyTo and
		/// Validate all assume these fields are never null, so the constructor must run Create
		/// first.
		/// </summary>
		private void Create()
		{
			m_CodeValue = new SH(DicomTag.CodeValue);
			m_CodeValue.Mandatory = Mandatories.Optional;
			m_CodingSchemeDesignator = new SH(DicomTag.CodingSchemeDesignator);
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
			m_CodingSchemeVersion = new SH(DicomTag.CodingSchemeVersion);
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
			m_CodeMeaning = new LO(DicomTag.CodeMeaning);
			m_CodeMeaning.Mandatory = Mandatories.Optional;
			m_ContextIdentifier = new CS(DicomTag.ContextIdentifier);
			m_ContextIdentifier.Mandatory = Mandatories.Optional;
			m_MappingResource = new CS(DicomTag.MappingResource);
			m_MappingResource.Mandatory = Mandatories.Optional;
			m_ContextGroupVersion = new DT(DicomTag.ContextGroupVersion);
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionFlag = new CS(DicomTag.ContextGroupExtensionFlag);
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
			m_ContextGroupLocalVersion = new DT(DicomTag.ContextGroupLocalVersion);
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionCreatorUID = new UI(DicomTag.ContextGroupExtensionCreatorUID);
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
		}

		/// <summary>
		/// Write
		/// </summary>
		public void Write(SQ outputSq)
		{
			// AddItem makes a new item in outputSq on every call, so writing the same Item twice
			// gives two items in the sequence.
			Sequence outputMsg = outputSq.AddItem();
			DoWrite(outputMsg);
		}

		/// <summary>
		/// Dump
		/// </summary>
		public string Dump(string margin)
		{
			// This returns a fixed string and shows no element values, so Collection.Dump prints
			// item headers but no item contents.
			return "Unimplemented";
		}

		/// <summary>
		/// Copy
		/// </summary>
		/// <returns></returns>
		public Item CopyTo(Item to)
		{
			// Each element goes through its own Copy, so the target receives separate element
			// objects instead of sharing the source's. The cast must match the field type.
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
		/// Copy
		/// </summary>
		/// <returns></returns>
		public Object Copy()
		{
			// CopyTo overwrites every element field of the target, so starting from a new Item
			// leaves nothing of a previous state behind.
			return CopyTo(new Item());
		}
		/// <summary>
		/// Write to Sequence
		/// </summary>
		/// <param name="outputMsg"></param>
		public void DoWrite(Sequence outputMsg)
		{
			// Each element follows one rule: DontSend never writes it; ReqEmpty writes it even
			// with no values; any other setting writes it only when Count > 0. Create marks every
			// element Optional, so by default an empty element is left out of the output.
			if (m_CodeValue.Mandatory != Mandatories.DontSend)
			{
				if (m_CodeValue.Mandatory == Mandatories.ReqEmpty ||
				    m_CodeValue.Count > 0)
				{
					// Replace is used so that writing into a Sequence that already holds this tag
					// overwrites it instead of adding a second copy.
					outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace );
				}
			}

			if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
			{
				if (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty ||
				    m_CodingSchemeDesignator.Count > 0)
				{
					outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace );
				}
			}

			if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
			{
				if (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty ||
				    m_CodingSchemeVersion.Count > 0)
				{
					outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace );
				}
			}

			if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
			{
				if (m_CodeMeaning.Mandatory == Mandatories.ReqEmpty ||
				    m_CodeMeaning.Count > 0)
				{
					outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace );
				}
			}

			if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty ||
				    m_ContextIdentifier.Count > 0)
				{
					outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace );
				}
			}

			if (m_MappingResource.Mandatory != Mandatories.DontSend)
			{
				if (m_MappingResource.Mandatory == Mandatories.ReqEmpty ||
				    m_MappingResource.Count > 0)
				{
					outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace );
				}
			}

			if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty ||
				    m_ContextGroupVersion.Count > 0)
				{
					outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace );
				}
			}

			if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty ||
				    m_ContextGroupExtensionFlag.Count > 0)
				{
					outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace );
				}
			}

			if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty ||
				    m_ContextGroupLocalVersion.Count > 0)
				{
					outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace );
				}
			}

			if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty ||
				    m_ContextGroupExtensionCreatorUID.Count > 0)
				{
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace );
				}
			}

		}

		private void ReadGroup0008(Group group)
		{
			foreach (DataElementBase dataElement in group)
			{
				// Only the element number is switched on, because Read routes only group 0x0008
				// here. An element number that matches no case is skipped without error.
				switch (dataElement.Tag.Element)
				{
					case 0x0100:	// CodeValue; SH
						// SetDataElement takes the field by ref, so a decoded element replaces the
						// object built in Create. A reference taken earlier from the CodeValue
						// property still points at the old object after Read.
						SetDataElement(ref m_CodeValue, dataElement, new Type[] {typeof(SH)});
						break;

					case 0x0102:	// CodingSchemeDesignator; SH
						SetDataElement(ref m_CodingSchemeDesignator, dataElement, new Type[] {typeof(SH)});
						break;

					case 0x0103:	// CodingSchemeVersion; SH
						SetDataElement(ref m_CodingSchemeVersion, dataElement, new Type[] {typeof(SH)});
						break;

					case 0x0104:	// CodeMeaning; LO
						SetDataElement(ref m_CodeMeaning, dataElement, new Type[] {typeof(LO)});
						break;

					case 0x010F:	// ContextIdentifier; CS
						SetDataElement(ref m_ContextIdentifier, dataElement, new Type[] {typeof(CS)});
						break;

					case 0x0105:	// MappingResource; CS
						SetDataElement(ref m_MappingResource, dataElement, new Type[] {typeof(CS)});
						break;

					case 0x0106:	// ContextGroupVersion; DT
						SetDataElement(ref m_ContextGroupVersion, dataElement, new Type[] {typeof(DT)});
						break;

					case 0x010B:	// ContextGroupExtensionFlag; CS
						SetDataElement(ref m_ContextGroupExtensionFlag, dataElement, new Type[] {typeof(CS)});
						break;

					case 0x0107:	// ContextGroupLocalVersion; DT
						SetDataElement(ref m_ContextGroupLocalVersion, dataElement, new Type[] {typeof(DT)});
						break;

					case 0x010D:	// ContextGroupExtensionCreatorUID; UI
						SetDataElement(ref m_ContextGroupExtensionCreatorUID, dataElement, new Type[] {typeof(UI)});
						break;
				}
			}
		}
		/// <summary>
		/// Read
		/// </summary>
		/// <param name="inputMsg"></param>
		public void Read(Sequence inputMsg)
		{
			// Only group 0x0008 is read; elements of any other group in the item are ignored. If a
			// group or element is read twice, the later one wins, since each case assigns the
			// field again.
			foreach (Group group in inputMsg)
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
		/// Validate
		/// </summary>
		public void Validate()
		{
			// Each element checks its own value count. Nothing here compares one element with
			// another.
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
	/// Collection of ChannelSourceSequence sequences
	/// </summary>
	public class Collection
	{
		/// <summary>
		/// The Items array
		/// </summary>
		ArrayList m_Items = new ArrayList();
		public Item this[int index] 
		{
			get 
			{
				// Indexes run from 0 to Count - 1. Outside that range this throws
				// ArgumentOutOfRangeException with the bad index, instead of the ArrayList's own
				// exception.
				if ((index < 0) || (index >= m_Items.Count))
				{
					string msg = string.Format("Sequence ChannelSourceSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, msg);
				}
				return (Item)m_Items[index];
			}

			set 
			{ 
				if ((index < 0) || (index >= m_Items.Count))
				{
					string msg = string.Format("Sequence ChannelSourceSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, msg);
				}
				// The setter only replaces an existing slot. Use Append to grow the collection. A
				// null value is stored as given.
				m_Items[index] = value;
			}
		}

		/// <summary>
		/// Mandatory
		/// </summary>
		private Mandatories m_Mandatory = Mandatories.Unspecified;
		/// <summary>
		/// Mandatory
		/// </summary>
		public Mandatories Mandatory 
		{
			get { return m_Mandatory; }
			set { m_Mandatory = value; }
		}

		/// <summary>
		/// Add Item at end of collection
		/// </summary>
		/// <returns></returns>
		public Item Append()
		{
			Item item = new Item();
			return Append(item);
		}
		/// <summary>
		/// Append
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public Item Append(Item value) 
		{
			// The same Item object can be appended more than once. Copies then share it, and it is
			// written once for each time it appears.
			m_Items.Add(value);
			return value;
		}

		/// <summary>
		/// The number of Items
		/// </summary>
		public int Count
		{
			get { return m_Items.Count; }
		}

		/// <summary>
		/// Dump input message contents
		/// </summary>
		public string Dump(string margin)
		{
			try
			{
				StringBuilder sb = new StringBuilder();
				sb.Append(margin + "ChannelSourceSequence\r\n");
				int i = 0;
				foreach (Item item in m_Items)
				{
					sb.Append(margin + "  Item " + i.ToString() + "\r\n");
					i++;
					// An item's Dump output is added without a line break of its own.
					sb.Append(margin + "  " + item.Dump(margin + "    "));
				}

				return sb.ToString();
			}
			catch (Exception ex)
			{
				// Logging happens only when the ERROR level is enabled. A failure while dumping
				// never reaches the caller; the marker string is returned instead.
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
					LogMsg.Error(LogInfo.Subsystem, ex);
				return "*** Dump Error ***";
			}
		}

		/// <summary>
		/// Validate
		/// </summary>
		public void Validate()
		{
			int count = m_Items.Count;
			for (int index = 0; index < count; index++)
			{
				((Item)this[index]).Validate();
			}
		}

		/// <summary>
		/// Read
		/// </summary>
		/// <param name="inputSq"></param>
		public void Read(SQ inputSq)
		{
			// Read appends to any items already present, so call Clear first if the collection
			// should hold only the decoded items.
			foreach(Sequence sequence in inputSq)
			{
				Item item = new Item();
				item.Read(sequence);
				m_Items.Add(item);
			}
		}

		/// <summary>
		/// Write
		/// </summary>
		/// <param name="outputSq"></param>
		public void Write(SQ outputSq)
		{
			foreach(Item item in m_Items)
			{
				item.Write(outputSq);
			}
		}
		/// <summary>
		/// Write
		/// </summary>
		/// <param name="outputMsg"></param>
		public void Write(Sequence outputMsg)
		{
			// A new SQ is built on every call and stored with Replace, so an existing
			// ChannelSourceSequence in outputMsg is overwritten. An empty collection still writes
			// the sequence with no items.
			SQ outputSq = new SQ(DicomTag.ChannelSourceSequence);

			Write(outputSq);
			outputMsg.Add(outputSq, Sequence.DupFlag.Replace );

		}

		/// <summary>
		/// Copy
		/// </summary>
		/// <returns></returns>
		public Collection CopyTo(Collection to)
		{
			foreach (Item item in m_Items)
			{
				// Items are copied one by one, and the copies are added after any items the target
				// already holds.
				to.m_Items.Add(item.Copy());
			}
			return to;
		}	
		/// <summary>
		/// Copy
		/// </summary>
		/// <returns></returns>
		public Collection Copy()
		{
			return CopyTo(new Collection());
		}

		/// <summary>
		/// Clear
		/// </summary>
		public void Clear()
		{
			m_Items.Clear();
		}

		/// <summary>
		/// Enumerator
		/// </summary>
		/// <returns></returns>
		public Enumerator GetEnumerator() 
		{ 
			return new Enumerator(this);
		}	
		/// <summary>
		/// Enumerates ChannelSourceSequence items
		/// </summary>
		public class Enumerator
		{
			int	nIndex;
			Collection m_Collection;
			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				// Starting at -1 means the first MoveNext moves to index 0. Reading Current before
				// MoveNext, or after it returns false, throws through the indexer's range check.
				nIndex = -1;
			}
			/// <summary>
			/// Move to the next item in the collection
			/// </summary>
			/// <returns>True if can be moved</returns>
			public bool MoveNext()
			{
				nIndex ++;
				// Count is read again on every step, so items appended during enumeration are also
				// visited.
				return nIndex < m_Collection.Count;
			}
			/// <summary>
			/// Item at current location
			/// </summary>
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
