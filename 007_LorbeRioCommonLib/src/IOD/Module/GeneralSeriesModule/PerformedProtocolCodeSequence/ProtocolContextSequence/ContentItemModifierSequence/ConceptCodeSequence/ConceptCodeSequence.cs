using System;
using System.Text;
using System.Collections;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptCodeSequence
{
	#region Item Class

	public class Item : ItemBase
	{
		private SH m_CodeValue;
		private SH m_CodingSchemeDesignator;
		private SH m_CodingSchemeVersion;
		private LO m_CodeMeaning;
		private CS m_ContextIdentifier;
		private CS m_MappingResource;
		private DT m_ContextGroupVersion;
		private CS m_ContextGroupExtensionFlag;
		private DT m_ContextGroupLocalVersion;
		private UI m_ContextGroupExtensionCreatorUID;


		/// <value>Optional, Insert an empty item if needed</value>
		public SH CodeValue 
		{ 
			get 
			{ 
				return m_CodeValue; 
			}
		}


		public void Set_CodeValue(string value)
		{
			// Empty clears any earlier values before Count is set to 1, so after a set the element
			// always holds exactly this one value, even if it held several before.
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0]  = value;
		}
		public string GetFirst_CodeValue(string defaultValue)
		{
			// A zero count is the only case that returns the default; when several values are
			// present, only the first one is returned.
			if (m_CodeValue.Count == 0)
			{
				return defaultValue;
			}
			else
			{
				return m_CodeValue[0];
			}		
		}
		public string GetFirst_CodeValue()
		{
			if (m_CodeValue.Count == 0)
			{
				// This overload is for callers that treat the value as required; it throws instead
				// of returning a default when the element holds no values.
				throw new System.ApplicationException("CodeValue is empty");
			}
			else
			{
				return m_CodeValue[0];
			}		
		}


		/// <value>Optional, Insert an empty item if needed</value>
		public SH CodingSchemeDesignator 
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
			m_CodingSchemeDesignator[0]  = value;
		}
		public string GetFirst_CodingSchemeDesignator(string defaultValue)
		{
			if (m_CodingSchemeDesignator.Count == 0)
			{
				return defaultValue;
			}
			else
			{
				return m_CodingSchemeDesignator[0];
			}		
		}
		public string GetFirst_CodingSchemeDesignator()
		{
			if (m_CodingSchemeDesignator.Count == 0)
			{
				throw new System.ApplicationException("CodingSchemeDesignator is empty");
			}
			else
			{
				return m_CodingSchemeDesignator[0];
			}		
		}


		/// <value>Optional, Insert an empty item if needed</value>
		public SH CodingSchemeVersion 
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
			m_CodingSchemeVersion[0]  = value;
		}
		public string GetFirst_CodingSchemeVersion(string defaultValue)
		{
			if (m_CodingSchemeVersion.Count == 0)
			{
				return defaultValue;
			}
			else
			{
				return m_CodingSchemeVersion[0];
			}		
		}
		public string GetFirst_CodingSchemeVersion()
		{
			if (m_CodingSchemeVersion.Count == 0)
			{
				throw new System.ApplicationException("CodingSchemeVersion is empty");
			}
			else
			{
				return m_CodingSchemeVersion[0];
			}		
		}


		/// <value>Optional, Insert an empty item if needed</value>
		public LO CodeMeaning 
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
			m_CodeMeaning[0]  = value;
		}
		public string GetFirst_CodeMeaning(string defaultValue)
		{
			if (m_CodeMeaning.Count == 0)
			{
				return defaultValue;
			}
			else
			{
				return m_CodeMeaning[0];
			}		
		}
		public string GetFirst_CodeMeaning()
		{
			if (m_CodeMeaning.Count == 0)
			{
				throw new System.ApplicationException("CodeMeaning is empty");
			}
			else
			{
				return m_CodeMeaning[0];
			}		
		}


		/// <value>Optional, Insert an empty item if needed</value>
		public CS ContextIdentifier 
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
			m_ContextIdentifier[0]  = value;
		}
		public string GetFirst_ContextIdentifier(string defaultValue)
		{
			if (m_ContextIdentifier.Count == 0)
			{
				return defaultValue;
			}
			else
			{
				return m_ContextIdentifier[0];
			}		
		}
		public string GetFirst_ContextIdentifier()
		{
			if (m_ContextIdentifier.Count == 0)
			{
				throw new System.ApplicationException("ContextIdentifier is empty");
			}
			else
			{
				return m_ContextIdentifier[0];
			}		
		}


		/// <value>Optional, Insert an empty item if needed</value>
		public CS MappingResource 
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
			m_MappingResource[0]  = value;
		}
		public string GetFirst_MappingResource(string defaultValue)
		{
			if (m_MappingResource.Count == 0)
			{
				return defaultValue;
			}
			else
			{
				return m_MappingResource[0];
			}		
		}
		public string GetFirst_MappingResource()
		{
			if (m_MappingResource.Count == 0)
			{
				throw new System.ApplicationException("MappingResource is empty");
			}
			else
			{
				return m_MappingResource[0];
			}		
		}


		/// <value>Optional, Insert an empty item if needed</value>
		public DT ContextGroupVersion 
		{ 
			get 
			{ 
				return m_ContextGroupVersion; 
			}
		}


		/// <summary>
		/// The DT fields take DicomDateTime rather than string and follow the same clear, set the
		/// count to one, then assign pattern as the string fields.
		/// </summary>
		public void Set_ContextGroupVersion(DicomDateTime value)
		{
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0]  = value;
		}
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
		{
			if (m_ContextGroupVersion.Count == 0)
			{
				return defaultValue;
			}
			else
			{
				return m_ContextGroupVersion[0];
			}		
		}
		public DicomDateTime GetFirst_ContextGroupVersion()
		{
			if (m_ContextGroupVersion.Count == 0)
			{
				throw new System.ApplicationException("ContextGroupVersion is empty");
			}
			else
			{
				return m_ContextGroupVersion[0];
			}		
		}


		/// <value>Optional, Insert an empty item if needed</value>
		public CS ContextGroupExtensionFlag 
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
			m_ContextGroupExtensionFlag[0]  = value;
		}
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
		{
			if (m_ContextGroupExtensionFlag.Count == 0)
			{
				return defaultValue;
			}
			else
			{
				return m_ContextGroupExtensionFlag[0];
			}		
		}
		public string GetFirst_ContextGroupExtensionFlag()
		{
			if (m_ContextGroupExtensionFlag.Count == 0)
			{
				throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
			}
			else
			{
				return m_ContextGroupExtensionFlag[0];
			}		
		}


		/// <value>Optional, Insert an empty item if needed</value>
		public DT ContextGroupLocalVersion 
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
			m_ContextGroupLocalVersion[0]  = value;
		}
		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
		{
			if (m_ContextGroupLocalVersion.Count == 0)
			{
				return defaultValue;
			}
			else
			{
				return m_ContextGroupLocalVersion[0];
			}		
		}
		public DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if (m_ContextGroupLocalVersion.Count == 0)
			{
				throw new System.ApplicationException("ContextGroupLocalVersion is empty");
			}
			else
			{
				return m_ContextGroupLocalVersion[0];
			}		
		}


		/// <value>Optional, Insert an empty item if needed</value>
		public UI ContextGroupExtensionCreatorUID 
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
			m_ContextGroupExtensionCreatorUID[0]  = value;
		}
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
			{
				return defaultValue;
			}
			else
			{
				return m_ContextGroupExtensionCreatorUID[0];
			}		
		}
		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
			{
				throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
			}
			else
			{
				return m_ContextGroupExtensionCreatorUID[0];
			}		
		}


		/// <summary>
		/// Every element object is created in the constructor, so the properties and GetFirst_
		/// methods never see a null field on a new item.
		/// </summary>
		public Item ()
		{
			Create();
		}


		private void Create ()
		{
			// Create all the data element objects and initialize their
			// mandatory values

			m_CodeValue = new SH((DicomTag)0x00080100);
			m_CodeValue.Mandatory = Mandatories.Optional;
			m_CodingSchemeDesignator = new SH((DicomTag)0x00080102);
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
			m_CodingSchemeVersion = new SH((DicomTag)0x00080103);
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
			m_CodeMeaning = new LO((DicomTag)0x00080104);
			m_CodeMeaning.Mandatory = Mandatories.Optional;
			m_ContextIdentifier = new CS((DicomTag)0x0008010F);
			m_ContextIdentifier.Mandatory = Mandatories.Optional;
			m_MappingResource = new CS((DicomTag)0x00080105);
			m_MappingResource.Mandatory = Mandatories.Optional;
			m_ContextGroupVersion = new DT((DicomTag)0x00080106);
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionFlag = new CS((DicomTag)0x0008010B);
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
			m_ContextGroupLocalVersion = new DT((DicomTag)0x00080107);
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionCreatorUID = new UI((DicomTag)0x0008010D);
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
	}	// method Create()


		/// <summary>
		/// Writes out this item to the given sequence
		/// </summary>
		/// <param name="outputSq">where to write to</param>
		public void Write(SQ outputSq)
		{
			// Each call appends one new item to the output sequence, so writing the same Item
			// twice produces two items.
			Sequence outputMsg = outputSq.AddItem();
			DoWrite(outputMsg);
		}

    
		public string Dump(string margin)
		{
			return("Unimplemented");
		}


		public Item CopyTo(Item to)
		{
			// Each element is copied rather than shared, so later Set_ calls on either item do not
			// change the other. The Mandatory setting travels with whatever Copy returns for each
			// element.
			to.m_CodeValue                     = (SH)this.m_CodeValue.Copy();
			to.m_CodingSchemeDesignator        = (SH)this.m_CodingSchemeDesignator.Copy();
			to.m_CodingSchemeVersion           = (SH)this.m_CodingSchemeVersion.Copy();
			to.m_CodeMeaning                   = (LO)this.m_CodeMeaning.Copy();
			to.m_ContextIdentifier             = (CS)this.m_ContextIdentifier.Copy();
			to.m_MappingResource               = (CS)this.m_MappingResource.Copy();
			to.m_ContextGroupVersion           = (DT)this.m_ContextGroupVersion.Copy();
			to.m_ContextGroupExtensionFlag     = (CS)this.m_ContextGroupExtensionFlag.Copy();
			to.m_ContextGroupLocalVersion      = (DT)this.m_ContextGroupLocalVersion.Copy();
			to.m_ContextGroupExtensionCreatorUID = (UI)this.m_ContextGroupExtensionCreatorUID.Copy();
			return to;
		}
		public object Copy()
		{
			return(CopyTo(new Item()));
		}


		/// <summary>
		/// Writes out this item to the given sequence
		/// </summary>
		/// <param name="outputMsg">where to write to</param>
		public void DoWrite(Sequence outputMsg)
		{

			// An element is written only when it is not marked DontSend and either holds at least
			// one value or is marked ReqEmpty; ReqEmpty lets an element go out with zero values,
			// while an Optional element with zero values is left out entirely. Every element in
			// Create is Optional, so by default only the elements that were set or read appear in
			// the output.
			if(m_CodeValue.Mandatory != Mandatories.DontSend)
			{
				if (m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0) 
				{
					// Each element is added with DupFlag.Replace, so writing the same item into a
					// sequence that already holds this tag does not add a second copy of it.
					outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
				}
			}

			if(m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
			{
				if (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0) 
				{
					outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
				}
			}

			if(m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
			{
				if (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0) 
				{
					outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
				}
			}

			if(m_CodeMeaning.Mandatory != Mandatories.DontSend)
			{
				if (m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0) 
				{
					outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
				}
			}

			if(m_ContextIdentifier.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0) 
				{
					outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
				}
			}

			if(m_MappingResource.Mandatory != Mandatories.DontSend)
			{
				if (m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0) 
				{
					outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
				}
			}

			if(m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0) 
				{
					outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
				}
			}

			if(m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0) 
				{
					outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
				}
			}

			if(m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0) 
				{
					outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
				}
			}

			if(m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0) 
				{
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
				}
			}
		} // method DoWrite()

		private void ReadGroup0008 (Group group)
		{
			foreach (DataElementBase de in group)
			{
				// Only the element number is switched on, so this method must only be called with
				// group 0x0008, which Read guarantees. An element number not listed here is
				// skipped, so it is lost on a read-then-write round trip.
				switch (de.Tag.Element)
				{
					case 0x100:
						Type [] TypergCodeValue = {typeof(SH)};
						// SetDataElement takes the field by ref because it can replace the field's
						// object with the element that was read, after checking it against the
						// allowed types in the array.
						SetDataElement(ref m_CodeValue, de, TypergCodeValue);
						break;
					case 0x102:
						Type [] TypergCodingSchemeDesignator = {typeof(SH)};
						SetDataElement(ref m_CodingSchemeDesignator, de, TypergCodingSchemeDesignator);
						break;
					case 0x103:
						Type [] TypergCodingSchemeVersion = {typeof(SH)};
						SetDataElement(ref m_CodingSchemeVersion, de, TypergCodingSchemeVersion);
						break;
					case 0x104:
						Type [] TypergCodeMeaning = {typeof(LO)};
						SetDataElement(ref m_CodeMeaning, de, TypergCodeMeaning);
						break;
					case 0x10F:
						Type [] TypergContextIdentifier = {typeof(CS)};
						SetDataElement(ref m_ContextIdentifier, de, TypergContextIdentifier);
						break;
					case 0x105:
						Type [] TypergMappingResource = {typeof(CS)};
						SetDataElement(ref m_MappingResource, de, TypergMappingResource);
						break;
					case 0x106:
						Type [] TypergContextGroupVersion = {typeof(DT)};
						SetDataElement(ref m_ContextGroupVersion, de, TypergContextGroupVersion);
						break;
					case 0x10B:
						Type [] TypergContextGroupExtensionFlag = {typeof(CS)};
						SetDataElement(ref m_ContextGroupExtensionFlag, de, TypergContextGroupExtensionFlag);
						break;
					case 0x107:
						Type [] TypergContextGroupLocalVersion = {typeof(DT)};
						SetDataElement(ref m_ContextGroupLocalVersion, de, TypergContextGroupLocalVersion);
						break;
					case 0x10D:
						Type [] TypergContextGroupExtensionCreatorUID = {typeof(UI)};
						SetDataElement(ref m_ContextGroupExtensionCreatorUID, de, TypergContextGroupExtensionCreatorUID);
						break;
				} // switch (de.Tag.Element)
			} // foreach (DataElementBase de in group)

		} // method ReadGroup0008()


		/// <summary>
		/// Reads the attributes
		/// </summary>
		public void Read (Sequence inputMsg)
		{
			// Groups other than 0x0008 are ignored, since every field of this item lives in that
			// group. An empty sequence leaves all fields as Create built them.
			foreach (Group group in inputMsg)
			{
				ushort g = group.GroupNumber;
				switch (g)
				{
					case 0x0008:
						ReadGroup0008(group);
						break;
				} //switch (g)
			} // foreach (Group group in inputMsg)

		} // method Read()

		/// <summary>
		/// Validate only checks the value count of each element; it does not check whether the
		/// values themselves are well formed.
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

	}	// class Item

	#endregion

	#region Collection Class

	public class Collection
	{
		/// <summary>
		/// Allows subscript addressing
		/// </summary>
		public Item this[int index]
		{
			get
			{
				// The bounds are checked before indexing the ArrayList, so a bad index raises
				// ArgumentOutOfRangeException with the sequence name in the message, for both get
				// and set.
				if (index < 0 || index >= m_Items.Count)
				{
					string s = String.Format("Sequence ConceptCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, s);
				}
				return (Item) m_Items[index];
			}
			set
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string s = String.Format("Sequence ConceptCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, s);
				}
				// The setter only replaces an existing slot; use Append to grow the collection.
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
		} // property Mandatory


		/// <summary>
		/// Appends a new item into the collection
		/// </summary>
		/// <returns>the new item</returns>
		public Item Append()
		{
			Item theItem = new Item();
			return Append(theItem);
		}
		/// <summary>
		/// Appends a preformed item into the collection
		/// </summary>
		/// <param name="value">The item to add</param>
		/// <returns>the item added</returns>
		public Item Append(Item value)
		{
			// The item is stored by reference, so changes made to it after it is appended show up
			// in the collection. Duplicates and nulls are not rejected.
			m_Items.Add(value);
			return value;
		}

		/// <summary>
		/// Returns the number of items in this GeneralSeriesModulePerformedProtocolCodeSequenceProtocolContextSequenceContentItemModifierSequenceConceptCodeSequence collection.
		/// </summary>
		public int Count
		{
			get
			{
				return m_Items.Count;
			}
		} // property Count


		/// <summary>
		///  Returns a string dump of elements in this Item
		/// </summary>
		/// <param name="margin">The string to preceed each output line</param>
		/// <returns>string contaiing the dump</returns>
		public string Dump(string margin)
		{
			try
			{
				StringBuilder sb = new StringBuilder();
				sb.Append(margin + "ConceptCodeSequence\r\n");
				int i = 0;
				foreach (Item e in m_Items)
				{
					sb.Append(margin + "  Item " + i.ToString() + "\r\n");
					i++;
					// Each item's dump is given a margin four spaces deeper than the collection
					// header, so nested sequences line up under their item line.
					sb.Append(margin + "  "+ e.Dump(margin + "    "));
				}
				return sb.ToString();
			}
			catch (System.Exception x)
			{
				if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
				{
					LorbeRio.Logger.LogMsg.Error(LorbeRio.Common.Lib.LogInfo.Subsystem, x);
				}
				return "*** Dump Error ***";
			}
		}

		public void Validate()
		{
			ushort i;
			int n = m_Items.Count;
			for (i = 0; i < n; i++)
			{
				// Items are checked in index order, and the first item that fails stops the loop,
				// because the exception propagates.
				this[i].Validate();
			}
		}


		public void Read(SQ inputSq)
		{
			Item item;
			foreach (Sequence seq in inputSq)
			{
				// Each nested sequence in the SQ becomes one new Item, appended after any items
				// already present; Read does not clear the collection first.
				item = new Item();
				item.Read(seq);
				m_Items.Add(item);
			}
		}


		public void Write(SQ outputSq)
		{
			// Items are written in collection order, so the item order is kept on output.
			foreach (Item item in m_Items)
			{
				item.Write(outputSq);
			}
		} // method Write()

		/// <summary>
		/// Writes out this collection to the given sequence
		/// </summary>
		/// <param name="outputMsg">where to write to</param>
		public void Write(Sequence outputMsg)
		{
			// The items are gathered into a new SQ under this fixed tag and only then added to the
			// message. An empty collection still adds an SQ with no items.
			SQ sq = new SQ((DicomTag)0x0040A168);
			Write(sq);
			// DupFlag.Replace means that writing the collection twice into one message leaves a
			// single sequence element rather than two.
			outputMsg.Add(sq, Sequence.DupFlag.Replace);
		}


		public Collection CopyTo(Collection to)
		{
			foreach (Item item in m_Items)
			{
				// Items are deep-copied one by one through Item.Copy, so the two collections share
				// no Item objects. The Mandatory setting of the collection is not carried over,
				// and the new collection keeps its default of Unspecified.
				to.m_Items.Add(item.Copy());
			}
			return to;
		}
		public Collection Copy()
		{
			return(CopyTo(new Collection()));
		}


		/// <summary>
		/// Deletes all items in the collection
		/// </summary>
		public void Clear()
		{
			m_Items.Clear();
		}


		/// <summary>
		/// Returns an enumerator, so we can use foreach()
		/// </summary>
		/// <returns>An item enumerator</returns>
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

		/// <summary>
		/// Why Enumerator is a nested class:
		/// 1. We can expect to be tied to a particular type of enumerator, so we cam make methods
		/// that return this type of enumerator.
		/// 2. An instance is inseparable with an instance of the associated collection class;
		/// We can do this with public methods.
		/// 3. Since we intend to enumerate the collection, the close connection is natural.
		/// 4. Nested classes in C# can access private members of the outer class, so we would
		/// have the ability to construct an enumerator with a data member that referenced the outer
		/// class, and yet no methods of the outer class would be accessible, only a few classes
		/// would have access to the outer class at all. Manipulation is restricted, but a
		/// certain amount of compile-time type safety is  maintained by the fact that while any
		/// Enumerator can reference any collection of this type, there is no way to reference
		/// the collection outside of the enumerator, and the returned items are just that,
		/// the original items with no opportunity to damage them.
		/// </summary>
		#region Enumerator Class
		public class Enumerator
		{
			/// <summary>
			/// nIndex starts at -1, so MoveNext must be called once before Current is valid, as
			/// foreach does.
			/// </summary>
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
				// Count is read on every step, so items appended during enumeration are also
				// visited.
				return(nIndex < m_Collection.Count);
			}
			public Item Current
			{
				get
				{
					// Current goes through the checked indexer, so reading it before the first
					// MoveNext or after the end throws ArgumentOutOfRangeException.
					return m_Collection[nIndex];
				}
			} // Property Current
		} // public class Enumerator
		#endregion

		private ArrayList m_Items = new ArrayList();
		/// <summary>
		/// The collection's Mandatory setting is only stored here; none of the methods shown read
		/// it.
		/// </summary>
		private Mandatories m_Mandatory = Mandatories.Unspecified;

	} // public class Collection

	#endregion
} // Namespace
