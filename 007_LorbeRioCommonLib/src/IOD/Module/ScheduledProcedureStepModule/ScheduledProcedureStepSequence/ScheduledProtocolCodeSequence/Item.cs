using System;
using System.Text;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.ScheduledProcedureStepModule.ScheduledProcedureStepSequence.ScheduledProtocolCodeSequence
{
	/// <summary>
	/// Represents DICOM Item (0040, 0008)
	/// </summary>
	public class Item : ItemBase
	{
		private SH m_CodeValue;						// (0008,0100) T2 Code Value
		private SH m_CodingSchemeDesignator;		// (0008,0102) T2 Coding Scheme Designator
		private SH m_CodingSchemeVersion;			// (0008,0103) T3 Coding Scheme Version
		private LO m_CodeMeaning;					// (0008,0104) T2 Code Meaning
		private CS m_ContextIdentifier;				// (0008,010F) T3 Context Identifier
		private CS m_MappingResource;				// (0008,0105) T3 Mapping Resource
		private DT m_ContextGroupVersion;			// (0008,0106) T3 Context Group Version
		private CS m_ContextGroupExtensionFlag;		// (0008,010B) R+ Context Group Extension Flag
		private DT m_ContextGroupLocalVersion;		// (0008,0107) T3 Context Group Local Version
		private UI m_ContextGroupExtensionCreatorUID;// (0008,010D) R+ Context Group Extension Creator UID
		private ProtocolContextSequence.Collection m_ProtocolContextSequence;				// (0040,0440) R+ Protocol Context Sequence 

		/// <summary>
		/// T2 - Code Value
		/// </summary>
		public SH CodeValue
		{
			get
			{
				return this.m_CodeValue;
			}
		}

		/// <summary>
		/// Assigns Code Value
		/// </summary>
		public void Set_CodeValue(string value)
		{
			// Empty followed by Count = 1 replaces any earlier values, so after a Set call the
			// element holds exactly one value. The same pattern repeats in every Set_ method
			// below.
			this.m_CodeValue.Empty();
			this.m_CodeValue.Count = 1;
			this.m_CodeValue[0] = value;
		}

		/// <summary>
		/// Gets first Code Value if there is one.
		/// </summary>
		public string GetFirst_CodeValue(string defaultValue)
		{
			// An element read with no value has a Count of 0, so the default is returned instead
			// of indexing past the end. This overload never throws for a missing value.
			if (this.m_CodeValue.Count == 0)
			{
				return defaultValue;
			}

			return this.m_CodeValue[0];
		}

		/// <summary>
		/// Gets first Code Value if there is one. Throws error if there isn't.
		/// </summary>
		public string GetFirst_CodeValue()
		{
			// Callers that treat the value as required use this overload; it throws
			// ApplicationException when the element has no value.
			if (this.m_CodeValue.Count == 0)
			{
				throw new ApplicationException("CodeValue is empty");
			}

			return this.m_CodeValue[0];
		}

		/// <summary>
		/// T2 - Coding Scheme Designator
		/// </summary>
		public SH CodingSchemeDesignator
		{
			get
			{
				return this.m_CodingSchemeDesignator;
			}
		}

		/// <summary>
		/// Assigns Coding Scheme Designator
		/// </summary>
		public void Set_CodingSchemeDesignator(string value)
		{
			this.m_CodingSchemeDesignator.Empty();
			this.m_CodingSchemeDesignator.Count = 1;
			this.m_CodingSchemeDesignator[0] = value;
		}

		/// <summary>
		/// Gets first Coding Scheme Designator if there is one.
		/// </summary>
		public string GetFirst_CodingSchemeDesignator(string defaultValue)
		{
			if (this.m_CodingSchemeDesignator.Count == 0)
			{
				return defaultValue;
			}

			return this.m_CodingSchemeDesignator[0];
		}

		/// <summary>
		/// Gets first Coding Scheme Designator if there is one. Throws error if there isn't.
		/// </summary>
		public string GetFirst_CodingSchemeDesignator()
		{
			if (this.m_CodingSchemeDesignator.Count == 0)
			{
				throw new ApplicationException("CodingSchemeDesignator is empty");
			}

			return this.m_CodingSchemeDesignator[0];
		}

		/// <summary>
		/// T3 - Coding Scheme Version
		/// </summary>
		public SH CodingSchemeVersion
		{
			get
			{
				return this.m_CodingSchemeVersion;
			}
		}

		/// <summary>
		/// Assigns Coding Scheme Version
		/// </summary>
		public void Set_CodingSchemeVersion(string value)
		{
			this.m_CodingSchemeVersion.Empty();
			this.m_CodingSchemeVersion.Count = 1;
			this.m_CodingSchemeVersion[0] = value;
		}

		/// <summary>
		/// Gets first Coding Scheme Version if there is one.
		/// </summary>
		public string GetFirst_CodingSchemeVersion(string defaultValue)
		{
			if (this.m_CodingSchemeVersion.Count == 0)
			{
				return defaultValue;
			}

			return this.m_CodingSchemeVersion[0];
		}

		/// <summary>
		/// Gets first Coding Scheme Version if there is one. Throws error if there isn't.
		/// </summary>
		public string GetFirst_CodingSchemeVersion()
		{
			if (this.m_CodingSchemeVersion.Count == 0)
			{
				throw new ApplicationException("CodingSchemeVersion is empty");
			}

			return this.m_CodingSchemeVersion[0];
		}

		/// <summary>
		/// T2 - Code Meaning
		/// </summary>
		public LO CodeMeaning
		{
			get
			{
				return this.m_CodeMeaning;
			}
		}

		/// <summary>
		/// Assigns Code Meaning
		/// </summary>
		public void Set_CodeMeaning(string value)
		{
			this.m_CodeMeaning.Empty();
			this.m_CodeMeaning.Count = 1;
			this.m_CodeMeaning[0] = value;
		}

		/// <summary>
		/// Gets first Code Meaning if there is one.
		/// </summary>
		public string GetFirst_CodeMeaning(string defaultValue)
		{
			if (this.m_CodeMeaning.Count == 0)
			{
				return defaultValue;
			}

			return this.m_CodeMeaning[0];
		}

		/// <summary>
		/// Gets first Code Meaning if there is one. Throws error if there isn't.
		/// </summary>
		public string GetFirst_CodeMeaning()
		{
			if (this.m_CodeMeaning.Count == 0)
			{
				throw new ApplicationException("CodeMeaning is empty");
			}

			return this.m_CodeMeaning[0];
		}

		/// <summary>
		/// T3 - Context Identifier
		/// </summary>
		public CS ContextIdentifier
		{
			get
			{
				return this.m_ContextIdentifier;
			}
		}

		/// <summary>
		/// Assigns Context Identifier
		/// </summary>
		public void Set_ContextIdentifier(string value)
		{
			this.m_ContextIdentifier.Empty();
			this.m_ContextIdentifier.Count = 1;
			this.m_ContextIdentifier[0] = value;
		}

		/// <summary>
		/// Gets first Context Identifier if there is one.
		/// </summary>
		public string GetFirst_ContextIdentifier(string defaultValue)
		{
			if (this.m_ContextIdentifier.Count == 0)
			{
				return defaultValue;
			}

			return this.m_ContextIdentifier[0];
		}

		/// <summary>
		/// Gets first Context Identifier if there is one. Throws error if there isn't.
		/// </summary>
		public string GetFirst_ContextIdentifier()
		{
			if (this.m_ContextIdentifier.Count == 0)
			{
				throw new ApplicationException("ContextIdentifier is empty");
			}

			return this.m_ContextIdentifier[0];
		}

		/// <summary>
		/// T3 - Mapping Resource
		/// </summary>
		public CS MappingResource
		{
			get
			{
				return this.m_MappingResource;
			}
		}

		/// <summary>
		/// Assigns Mapping Resource
		/// </summary>
		public void Set_MappingResource(string value)
		{
			this.m_MappingResource.Empty();
			this.m_MappingResource.Count = 1;
			this.m_MappingResource[0] = value;
		}

		/// <summary>
		/// Gets first Mapping Resource if there is one.
		/// </summary>
		public string GetFirst_MappingResource(string defaultValue)
		{
			if (this.m_MappingResource.Count == 0)
			{
				return defaultValue;
			}

			return this.m_MappingResource[0];
		}

		/// <summary>
		/// Gets first Mapping Resource if there is one. Throws error if there isn't.
		/// </summary>
		public string GetFirst_MappingResource()
		{
			if (this.m_MappingResource.Count == 0)
			{
				throw new ApplicationException("MappingResource is empty");
			}

			return this.m_MappingResource[0];
		}

		/// <summary>
		/// T3 - Context Group Version
		/// </summary>
		public DT ContextGroupVersion
		{
			get
			{
				return this.m_ContextGroupVersion;
			}
		}

		/// <summary>
		/// Assigns Context Group Version
		/// </summary>
		public void Set_ContextGroupVersion(DicomDateTime value)
		{
			this.m_ContextGroupVersion.Empty();
			this.m_ContextGroupVersion.Count = 1;
			this.m_ContextGroupVersion[0] = value;
		}

		/// <summary>
		/// Gets first Context Group Version if there is one.
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
		{
			if (this.m_ContextGroupVersion.Count == 0)
			{
				return defaultValue;
			}

			return this.m_ContextGroupVersion[0];
		}

		/// <summary>
		/// Gets first Context Group Version if there is one. Throws error if there isn't.
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupVersion()
		{
			if (this.m_ContextGroupVersion.Count == 0)
			{
				throw new ApplicationException("ContextGroupVersion is empty");
			}

			return this.m_ContextGroupVersion[0];
		}

		/// <summary>
		/// R+ - Context Group Extension Flag
		/// </summary>
		public CS ContextGroupExtensionFlag
		{
			get
			{
				return this.m_ContextGroupExtensionFlag;
			}
		}

		/// <summary>
		/// Assigns Context Group Extension Flag
		/// </summary>
		public void Set_ContextGroupExtensionFlag(string value)
		{
			this.m_ContextGroupExtensionFlag.Empty();
			this.m_ContextGroupExtensionFlag.Count = 1;
			this.m_ContextGroupExtensionFlag[0] = value;
		}

		/// <summary>
		/// Gets first Context Group Extension Flag if there is one.
		/// </summary>
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
		{
			if (this.m_ContextGroupExtensionFlag.Count == 0)
			{
				return defaultValue;
			}

			return this.m_ContextGroupExtensionFlag[0];
		}

		/// <summary>
		/// Gets first Context Group Extension Flag if there is one. Throws error if there isn't.
		/// </summary>
		public string GetFirst_ContextGroupExtensionFlag()
		{
			if (this.m_ContextGroupExtensionFlag.Count == 0)
			{
				throw new ApplicationException("ContextGroupExtensionFlag is empty");
			}

			return this.m_ContextGroupExtensionFlag[0];
		}

		/// <summary>
		/// T3 - Context Group Local Version
		/// </summary>
		public DT ContextGroupLocalVersion
		{
			get
			{
				return this.m_ContextGroupLocalVersion;
			}
		}

		/// <summary>
		/// Assigns Context Group Local Version
		/// </summary>
		public void Set_ContextGroupLocalVersion(DicomDateTime value)
		{
			this.m_ContextGroupLocalVersion.Empty();
			this.m_ContextGroupLocalVersion.Count = 1;
			this.m_ContextGroupLocalVersion[0] = value;
		}

		/// <summary>
		/// Gets first Context Group Local Version if there is one.
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
		{
			if (this.m_ContextGroupLocalVersion.Count == 0)
			{
				return defaultValue;
			}

			return this.m_ContextGroupLocalVersion[0];
		}

		/// <summary>
		/// Gets first Context Group Local Version if there is one. Throws error if there isn't.
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if (this.m_ContextGroupLocalVersion.Count == 0)
			{
				throw new ApplicationException("ContextGroupLocalVersion is empty");
			}

			return this.m_ContextGroupLocalVersion[0];
		}

		/// <summary>
		/// R+ - Context Group Extension Creator UID
		/// </summary>
		public UI ContextGroupExtensionCreatorUID
		{
			get
			{
				return this.m_ContextGroupExtensionCreatorUID;
			}
		}

		/// <summary>
		/// Assigns Context Group Extension Creator UID
		/// </summary>
		public void Set_ContextGroupExtensionCreatorUID(string value)
		{
			this.m_ContextGroupExtensionCreatorUID.Empty();
			this.m_ContextGroupExtensionCreatorUID.Count = 1;
			this.m_ContextGroupExtensionCreatorUID[0] = value;
		}

		/// <summary>
		/// Gets first Context Group Extension Creator UID if there is one.
		/// </summary>
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
		{
			if (this.m_ContextGroupExtensionCreatorUID.Count == 0)
			{
				return defaultValue;
			}

			return this.m_ContextGroupExtensionCreatorUID[0];
		}

		/// <summary>
		/// Gets first Context Group Extension Creator UID if there is one. Throws error if there isn't.
		/// </summary>
		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if (this.m_ContextGroupExtensionCreatorUID.Count == 0)
			{
				throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");
			}

			return this.m_ContextGroupExtensionCreatorUID[0];
		}

		/// <summary>
		/// R+ - Protocol Context Sequence
		/// </summary>
		public ProtocolContextSequence.Collection ProtocolContextSequence
		{
			get
			{
				return this.m_ProtocolContextSequence;
			}
		}

		/// <summary>
		/// Gets and appends first protocol context if it does not exist.
		/// </summary>
		public ProtocolContextSequence.Item GetAppend_ProtocolContextSequence()
		{
			// If there are no items in the collection then create one
			if (this.m_ProtocolContextSequence.Count == 0)
			{
				this.m_ProtocolContextSequence.Append();
			}

			return this.m_ProtocolContextSequence[0];
		}

		/// <summary>
		/// Gets first protocol context.
		/// </summary>
		public ProtocolContextSequence.Item GetFirst_ProtocolContextSequence()
		{
			if (this.m_ProtocolContextSequence.Count == 0)
			{
				throw new ApplicationException("ProtocolContextSequence is empty");
			}

			return this.m_ProtocolContextSequence[0];
		}

		/// <summary>
		/// Gets first protocol context.
		/// </summary>
		public ProtocolContextSequence.Item GetFirst_ProtocolContextSequence(ProtocolContextSequence.Item defaultValue)
		{
			if (this.m_ProtocolContextSequence.Count == 0)
			{
				return defaultValue;
			}

			return this.m_ProtocolContextSequence[0];
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public Item()
		{
			// All fields are created here, so the getters never return null for a freshly built
			// Item.
			this.Create();
		}

		/// <summary>
		/// Allocates memory for the member variables etc.
		/// </summary>
		private void Create()
		{
			this.m_CodeValue = new SH(DicomTag.CodeValue);
			this.m_CodeValue.Mandatory = Mandatories.Optional;
			this.m_CodingSchemeDesignator = new SH(DicomTag.CodingSchemeDesignator);
			this.m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
			this.m_CodingSchemeVersion = new SH(DicomTag.CodingSchemeVersion);
			this.m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
			this.m_CodeMeaning = new LO(DicomTag.CodeMeaning);
			this.m_CodeMeaning.Mandatory = Mandatories.Optional;
			this.m_ContextIdentifier = new CS(DicomTag.ContextIdentifier);
			this.m_ContextIdentifier.Mandatory = Mandatories.Optional;
			this.m_MappingResource = new CS(DicomTag.MappingResource);
			this.m_MappingResource.Mandatory = Mandatories.Optional;
			this.m_ContextGroupVersion = new DT(DicomTag.ContextGroupVersion);
			this.m_ContextGroupVersion.Mandatory = Mandatories.Optional;
			this.m_ContextGroupExtensionFlag = new CS(DicomTag.ContextGroupExtensionFlag);
			this.m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
			this.m_ContextGroupLocalVersion = new DT(DicomTag.ContextGroupLocalVersion);
			this.m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
			this.m_ContextGroupExtensionCreatorUID = new UI(DicomTag.ContextGroupExtensionCreatorUID);
			this.m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
			// The nested collection starts empty with Mandatory Unspecified, which DoWrite treats
			// like Optional: it is written only when it has items.
			this.m_ProtocolContextSequence	= new ProtocolContextSequence.Collection();
		}

		/// <summary>
		/// Write formats and queues messages to be transimited as defined by this module.
		/// </summary>
		public void Write(SQ outputSq)
		{
			// Each call adds one new item to the given SQ, so writing the same Item twice yields
			// two items in that sequence.
			Sequence outputMsg = outputSq.AddItem();
			this.DoWrite(outputMsg);
		}

		/// <summary>
		/// String representation
		/// </summary>
		public string Dump(string margin)
		{
			// Collection.Dump calls this for each item, so each entry in its output shows this
			// fixed text.
			return "Unimplemented";
		}

		/// <summary>
		/// Copy "this" to "to"
		/// </summary>
		public ScheduledProtocolCodeSequence.Item CopyTo(ScheduledProtocolCodeSequence.Item to)
		{
			// Each field is replaced with its own copy, including the nested collection, so later
			// changes to either Item do not reach the other through these fields.
			to.m_CodeValue = (SH) this.m_CodeValue.Copy();
			to.m_CodingSchemeDesignator = (SH) this.m_CodingSchemeDesignator.Copy();
			to.m_CodingSchemeVersion = (SH) this.m_CodingSchemeVersion.Copy();
			to.m_CodeMeaning = (LO) this.m_CodeMeaning.Copy();
			to.m_ContextIdentifier = (CS) this.m_ContextIdentifier.Copy();
			to.m_MappingResource = (CS) this.m_MappingResource.Copy();
			to.m_ContextGroupVersion = (DT) this.m_ContextGroupVersion.Copy();
			to.m_ContextGroupExtensionFlag = (CS) this.m_ContextGroupExtensionFlag.Copy();
			to.m_ContextGroupLocalVersion = (DT) this.m_ContextGroupLocalVersion.Copy();
			to.m_ContextGroupExtensionCreatorUID = (UI) this.m_ContextGroupExtensionCreatorUID.Copy();
			to.m_ProtocolContextSequence = this.m_ProtocolContextSequence.Copy();
			
			return to;
		}

		/// <summary>
		/// Copy
		/// </summary>
		public object Copy()
		{
			// A new Item runs Create first, and CopyTo then replaces every field.
			return this.CopyTo(new Item());
		}

		/// <summary>
		/// Dispatches the specified DICOM message.
		/// </summary>
		public void DoWrite(Sequence outputMsg)
		{
			// DontSend suppresses the element entirely. Otherwise it is written when it holds a
			// value, or when ReqEmpty asks for it to be sent even with no value. Create sets every
			// field to Optional, so by default only fields with a value are written.
			if (this.m_CodeValue.Mandatory != Mandatories.DontSend)
			{
				if ((this.m_CodeValue.Mandatory == Mandatories.ReqEmpty) || (this.m_CodeValue.Count > 0))
				{
					// Replace keeps one copy per tag in outputMsg, so calling DoWrite again into
					// the same message overwrites these elements rather than duplicating them.
					outputMsg.Add(this.m_CodeValue, Sequence.DupFlag.Replace);
				}
			}
			if (this.m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
			{
				if ((this.m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty) || (this.m_CodingSchemeDesignator.Count > 0))
				{
					outputMsg.Add(this.m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
				}
			}
			if (this.m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
			{
				if ((this.m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty) || (this.m_CodingSchemeVersion.Count > 0))
				{
					outputMsg.Add(this.m_CodingSchemeVersion, Sequence.DupFlag.Replace);
				}
			}
			if (this.m_CodeMeaning.Mandatory != Mandatories.DontSend)
			{
				if ((this.m_CodeMeaning.Mandatory == Mandatories.ReqEmpty) || (this.m_CodeMeaning.Count > 0))
				{
					outputMsg.Add(this.m_CodeMeaning, Sequence.DupFlag.Replace);
				}
			}
			if (this.m_ContextIdentifier.Mandatory != Mandatories.DontSend)
			{
				if ((this.m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty) || (this.m_ContextIdentifier.Count > 0))
				{
					outputMsg.Add(this.m_ContextIdentifier, Sequence.DupFlag.Replace);
				}
			}
			if (this.m_MappingResource.Mandatory != Mandatories.DontSend)
			{
				if ((this.m_MappingResource.Mandatory == Mandatories.ReqEmpty) || (this.m_MappingResource.Count > 0))
				{
					outputMsg.Add(this.m_MappingResource, Sequence.DupFlag.Replace);
				}
			}
			if (this.m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
			{
				if ((this.m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty) || (this.m_ContextGroupVersion.Count > 0))
				{
					outputMsg.Add(this.m_ContextGroupVersion, Sequence.DupFlag.Replace);
				}
			}
			if (this.m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
			{
				if ((this.m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty) || (this.m_ContextGroupExtensionFlag.Count > 0))
				{
					outputMsg.Add(this.m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
				}
			}
			if (this.m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
			{
				if ((this.m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty) || (this.m_ContextGroupLocalVersion.Count > 0))
				{
					outputMsg.Add(this.m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
				}
			}
			if (this.m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
			{
				if ((this.m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty) || (this.m_ContextGroupExtensionCreatorUID.Count > 0))
				{
					outputMsg.Add(this.m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
				}
			}
			// The nested collection follows the same DontSend/ReqEmpty rule as the single
			// elements. Its Mandatory is left at the collection's own default, because Create does
			// not set it.
			if (this.m_ProtocolContextSequence.Mandatory != Mandatories.DontSend)
			{
				if ((this.m_ProtocolContextSequence.Mandatory == Mandatories.ReqEmpty) || (this.m_ProtocolContextSequence.Count > 0))
				{
					// The collection wraps its items in its own SQ and adds that to outputMsg.
					// With ReqEmpty and no items, an empty sequence is still written.
					this.m_ProtocolContextSequence.Write(outputMsg);
				}
			}
		}

		#region IDicomReceive Members
		/// <summary>
		/// Read group 0008.
		/// </summary>
		private void ReadGroup0008(Group group)
		{
			// Each array lists the one element type accepted for the matching tag below; the index
			// of v1..v10 follows the order of the fields, not the order of the tag numbers.
			Type[] v1 = new Type[1]{typeof(SH)};
			Type[] v2 = new Type[1]{typeof(SH)};
			Type[] v3 = new Type[1]{typeof(SH)};
			Type[] v4 = new Type[1]{typeof(LO)};
			Type[] v5 = new Type[1]{typeof(CS)};
			Type[] v6 = new Type[1]{typeof(CS)};
			Type[] v7 = new Type[1]{typeof(DT)};
			Type[] v8 = new Type[1]{typeof(CS)};
			Type[] v9 = new Type[1]{typeof(DT)};
			Type[] v10 = new Type[1]{typeof(UI)};
			
			// Elements of group 0008 that are not listed here are skipped without error. If a tag
			// occurs more than once, the later element wins.
			foreach(DataElementBase de in group)
			{
				ushort v = de.Tag.Element;

				switch(v)
				{
					case 0x0100:
						this.SetDataElement(ref this.m_CodeValue, de, v1);
						break;
					case 0x0102:
						this.SetDataElement(ref this.m_CodingSchemeDesignator, de, v2);
						break;
					case 0x0103:
						this.SetDataElement(ref this.m_CodingSchemeVersion, de, v3);
						break;
					case 0x0104:
						this.SetDataElement(ref this.m_CodeMeaning, de, v4);
						break;
					case 0x010F:
						this.SetDataElement(ref this.m_ContextIdentifier, de, v5);
						break;
					case 0x0105:
						this.SetDataElement(ref this.m_MappingResource, de, v6);
						break;
					case 0x0106:
						this.SetDataElement(ref this.m_ContextGroupVersion, de, v7);
						break;
					case 0x010B:
						this.SetDataElement(ref this.m_ContextGroupExtensionFlag, de, v8);
						break;
					case 0x0107:
						this.SetDataElement(ref this.m_ContextGroupLocalVersion, de, v9);
						break;
					case 0x010D:
						this.SetDataElement(ref this.m_ContextGroupExtensionCreatorUID, de, v10);
						break;
				}
			}
		}

		/// <summary>
		/// Read group 0040.
		/// </summary>
		private void ReadGroup0040(Group group)
		{
			foreach(DataElementBase de in group)
			{
				ushort v = de.Tag.Element;

				// The type check skips a 0040,0440 element that did not arrive as a sequence,
				// instead of failing on the cast.
				if (v == 0x0440 && de is SQ)
				{
					// Read appends to the existing collection, so reading into an Item that
					// already holds protocol contexts keeps the old ones and adds the new ones
					// after them.
					this.m_ProtocolContextSequence.Read((SQ)de);
				}
			}
		}

		/// <summary>
		/// Reads the item from the supplied sequence.
		/// </summary>
		public void Read(Sequence inputMsg)
		{
			// Only groups 0008 and 0040 are read; elements in any other group are dropped, so they
			// are also absent when the item is written back.
			foreach(Group group in inputMsg)
			{
				switch(group.GroupNumber)
				{
					case 0x0008:
						this.ReadGroup0008(group);
						break;
					case 0x0040:
						this.ReadGroup0040(group);
						break;
				}
			}
		}

		#endregion


		#region IValidate Members
		/// <summary>
		/// Carries out validation checks e.g. Mandatory etc.
		/// </summary>
		public void Validate()
		{
			// Every element is checked for its value count; the nested collection then validates
			// each of its items in turn.
			this.m_CodeValue.ValidateCount();
			this.m_CodingSchemeDesignator.ValidateCount();
			this.m_CodingSchemeVersion.ValidateCount();
			this.m_CodeMeaning.ValidateCount();
			this.m_ContextIdentifier.ValidateCount();
			this.m_MappingResource.ValidateCount();
			this.m_ContextGroupVersion.ValidateCount();
			this.m_ContextGroupExtensionFlag.ValidateCount();
			this.m_ContextGroupLocalVersion.ValidateCount();
			this.m_ContextGroupExtensionCreatorUID.ValidateCount();
			this.m_ProtocolContextSequence.Validate();
		}
		#endregion
	} // public class 

	/// <summary>
	/// Represents a typed collection of ScheduledProtocolCodeSequence.Item sequences.
	/// </summary>
	public class Collection // no base class
	{
		private System.Collections.ArrayList m_Items	= new System.Collections.ArrayList();
		private LorbeRio.Common.Lib.DataElement.Mandatories m_Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Unspecified;
	
		/// <summary>
		/// Encapsulates the iteration state.
		/// </summary>
		public class Enumerator 	// no base class
		{
			/// <summary>
			/// Current index position in the enumeration process
			/// </summary>
			private int nIndex; 

			/// <summary>
			/// Reference to the collection
			/// </summary>
			private Collection m_Collection;

			/// <summary>
			/// Constructor
			/// </summary>
			public Enumerator(Collection collection)
			{
				this.m_Collection = collection;
				// The index starts before the first item, so Current must not be read until
				// MoveNext has returned true.
				this.nIndex   = -1; // nothing is selected by default - must call MoveNext
			}
	
			/// <summary>
			/// Advances the enumerator to the next element of the collection.
			/// </summary>
			public bool MoveNext()
			{
				this.nIndex++;
				// Count is read on every step. Items appended during a foreach are therefore
				// visited, and items removed by Clear end the loop early.
				return nIndex < this.m_Collection.Count; // false if there is no current element
			}

			/// <summary>
			/// Gets the current element in the collection.
			/// </summary>
			public Item Current
			{
				get { return m_Collection[nIndex]; }
			}
		}

		/// <summary>
		/// Gets or sets the item at the specified index.
		/// </summary>
		public Item this[int index] 
		{ 
			get
			{
				// Both the getter and the setter reject out-of-range indexes with
				// ArgumentOutOfRangeException. The setter can replace an item but never extend the
				// list; use Append to add.
				if (index < 0 || index >= m_Items.Count)
				{
					string s = string.Format("Sequence ScheduledProtocolCodeSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", (object) index, s);
				}
				return (Item) m_Items[index]; 
			}
			set
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string s = string.Format("Sequence ScheduledProtocolCodeSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", (object) index, s);
				}
				m_Items[index] = value;
			}
		} // this[]

		/// <summary>
		/// Gets or sets the mandatory state of the sequence item.
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.Mandatories Mandatory
		{
			get
			{
				return this.m_Mandatory;
			}
			set
			{
				this.m_Mandatory = value;
			}
		}

		/// <summary>
		/// Appends new item with default values to collection
		/// </summary>
		public Item Append()
		{
			// Create a new item with default values
			Item newItem = new Item();

			return this.Append(newItem);
		}

		/// <summary>
		/// Appends an item to collection
		/// </summary>
		public Item Append(Item value)
		{
			// The same Item instance can be appended more than once, and no null check is made
			// here.
			this.m_Items.Add(value);
			return value;
		}
	
		/// <summary>
		/// Gets the number of items in the SQ.
		/// </summary>
		public Int32 Count
		{
			get
			{
				return this.m_Items.Count; 
			}
		}
	
		/// <summary>
		/// String representation
		/// </summary>
		public string Dump(string margin)
		{
			StringBuilder sb;
			int index;
		
			try
			{
				sb = new StringBuilder();
		
				// Example output for two items with margin "": a header line, then "  Item 0",
				// then "  " followed by the item's dump, then "  Item 1" and so on. The index
				// counts from 0.
				sb.Append(margin + "ScheduledProtocolCodeSequence" + "\r\n");
				index = 0;
		
				foreach (Item item in this.m_Items)
				{
					sb.Append(margin + "  Item " + index.ToString() + "\r\n");
					index++;
					sb.Append(margin + "  " + item.Dump(margin + "    "));
				}
		
				return sb.ToString();
			}
			catch(Exception ex)
			{
				if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
				{
					LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, ex);
				}

				return "*** Dump Error ***";
			}		
		}

		/// <summary>
		/// Carries out validation checks e.g. Mandatory etc.
		/// </summary>
		public void Validate()
		{
			Int32 count;
			Int32 i;

			count = this.m_Items.Count;
		
			for (i = 0; i < count; i++)
			{
				this[i].Validate();
			}
		}

		/// <summary>
		/// Reads the items from the supplied sequence.
		/// </summary>
		public void Read(SQ inputSq)
		{
			Item item;

			// Each sequence inside the SQ becomes a new Item appended after any existing ones, so
			// call Clear first to replace the contents.
			foreach (Sequence sequence in inputSq)
			{
				item = new Item();
				item.Read(sequence);
				this.m_Items.Add(item);
			}
		}

		/// <summary>
		/// Write formats and queues messages to be transimited as defined by this module.
		/// </summary>
		public void Write(SQ outputSq)
		{
			foreach (Item item in this.m_Items)
			{
				item.Write(outputSq);
			}
		}

		/// <summary>
		/// Write formats and queues messages to be transimited as defined by this module.
		/// </summary>
		public void Write(Sequence outputMsg)
		{
			// A fresh SQ is built on every call. Because it is added with Replace, an earlier
			// ScheduledProtocolCodeSequence already in outputMsg is overwritten, not merged.
			SQ sq = new SQ(DicomTag.ScheduledProtocolCodeSequence);  // make a SQ

			this.Write(sq); // write to the sq

			// connect the sq back to outputMsg
			outputMsg.Add(sq, Sequence.DupFlag.Replace);
		}

		/// <summary>
		/// Copy "this" to "to"
		/// </summary>
		public Collection CopyTo(Collection to)
		{
			foreach (Item item in this.m_Items)
			{
				// Item.Copy returns a new Item with its own copied elements, so the target
				// collection does not share Item instances with this one. Items are appended after
				// whatever the target already holds.
				to.m_Items.Add(item.Copy());
			}

			return to;
		}

		/// <summary>
		/// Copy
		/// </summary>
		public Collection Copy()
		{
			// The new collection keeps the default Mandatory of Unspecified; the source's
			// Mandatory setting is not carried over.
			return this.CopyTo(new Collection());
		}

		/// <summary>
		/// Removes all items.
		/// </summary>
		public void Clear()
		{
			this.m_Items.Clear();
		}

		/// <summary>
		/// Returns a strongly typed enumerator
		/// </summary>
		public Collection.Enumerator GetEnumerator()
		{
			return new Collection.Enumerator(this);
		}
	} // public class
}
