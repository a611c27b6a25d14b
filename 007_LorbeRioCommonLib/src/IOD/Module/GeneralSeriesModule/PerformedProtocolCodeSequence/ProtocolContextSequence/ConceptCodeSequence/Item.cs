using System;
using System.Text;
using System.Collections;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ConceptCodeSequence
{
	/// <summary>
	/// This class supports a single element of the sequence.
	/// </summary>
	//****************************************************************
	public class Item : ItemBase
	{
		private SH m_CodeValue;
		/// <summary>
		/// Gets the (0008,0100) SH Code Value element.
		/// </summary>
		public SH CodeValue
		{
			get { return m_CodeValue; }
		}
		/// <summary>
		/// Sets the (0008,0100) SH Code Value element to the supplied value.
		/// </summary>
		public void Set_CodeValue(string value)
		{
			// Clearing before setting Count to one leaves exactly one value, with any earlier
			// values dropped, whatever the element held before. The same three steps appear in
			// every setter below.
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}
		/// <summary>
		/// Gets the first value of the (0008,0100) SH Code Value element,
		/// or the supplied default value if the element simply contains zero-length value.
		/// </summary>
		public string GetFirst_CodeValue(string defaultValue)
		{
			// Only the first value is returned; further values, if the element was read with
			// several, are ignored by both getters.
			if ( m_CodeValue.Count == 0 ) { return defaultValue; }
			return m_CodeValue[0];
		}
		/// <summary>
		/// Gets the first value of the (0008,0100) SH Code Value element,
		/// or throw an error if there is no data or simply a zero-length value.
		/// </summary>
		public string GetFirst_CodeValue()
		{
			// This overload is for callers that treat a missing value as an error; use the
			// defaulting overload when absence is normal.
			if ( m_CodeValue.Count == 0 )
			{
				throw new ApplicationException("CodeValue is empty");
			}
			return m_CodeValue[0];
		}
		private SH m_CodingSchemeDesignator;
		/// <summary>
		/// Gets the (0008,0102) SH Coding Scheme Designator element.
		/// </summary>
		public SH CodingSchemeDesignator
		{
			get { return m_CodingSchemeDesignator; }
		}
		/// <summary>
		/// Sets the (0008,0102) SH Coding Scheme Designator element to the supplied value.
		/// </summary>
		public void Set_CodingSchemeDesignator(string value)
		{
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}
		/// <summary>
		/// Gets the first value of the (0008,0102) SH Coding Scheme Designator element,
		/// or the supplied default value if the element simply contains zero-length value.
		/// </summary>
		public string GetFirst_CodingSchemeDesignator(string defaultValue)
		{
			if ( m_CodingSchemeDesignator.Count == 0 ) { return defaultValue; }
			return m_CodingSchemeDesignator[0];
		}
		/// <summary>
		/// Gets the first value of the (0008,0102) SH Coding Scheme Designator element,
		/// or throw an error if there is no data or simply a zero-length value.
		/// </summary>
		public string GetFirst_CodingSchemeDesignator()
		{
			if ( m_CodingSchemeDesignator.Count == 0 )
			{
				throw new ApplicationException("CodingSchemeDesignator is empty");
			}
			return m_CodingSchemeDesignator[0];
		}
		private SH m_CodingSchemeVersion;
		/// <summary>
		/// Gets the (0008,0103) SH Coding Scheme Version element.
		/// </summary>
		public SH CodingSchemeVersion
		{
			get { return m_CodingSchemeVersion; }
		}
		/// <summary>
		/// Sets the (0008,0103) SH Coding Scheme Version element to the supplied value.
		/// </summary>
		public void Set_CodingSchemeVersion(string value)
		{
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}
		/// <summary>
		/// Gets the first value of the (0008,0103) SH Coding Scheme Version element,
		/// or the supplied default value if the element simply contains zero-length value.
		/// </summary>
		public string GetFirst_CodingSchemeVersion(string defaultValue)
		{
			if ( m_CodingSchemeVersion.Count == 0 ) { return defaultValue; }
			return m_CodingSchemeVersion[0];
		}
		/// <summary>
		/// Gets the first value of the (0008,0103) SH Coding Scheme Version element,
		/// or throw an error if there is no data or simply a zero-length value.
		/// </summary>
		public string GetFirst_CodingSchemeVersion()
		{
			if ( m_CodingSchemeVersion.Count == 0 )
			{
				throw new ApplicationException("CodingSchemeVersion is empty");
			}
			return m_CodingSchemeVersion[0];
		}
		private LO m_CodeMeaning;
		/// <summary>
		/// Gets the (0008,0104) LO Code Meaning element.
		/// </summary>
		public LO CodeMeaning
		{
			get { return m_CodeMeaning; }
		}
		/// <summary>
		/// Sets the (0008,0104) LO Code Meaning element to the supplied value.
		/// </summary>
		public void Set_CodeMeaning(string value)
		{
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}
		/// <summary>
		/// Gets the first value of the (0008,0104) LO Code Meaning element,
		/// or the supplied default value if the element simply contains zero-length value.
		/// </summary>
		public string GetFirst_CodeMeaning(string defaultValue)
		{
			if ( m_CodeMeaning.Count == 0 ) { return defaultValue; }
			return m_CodeMeaning[0];
		}
		/// <summary>
		/// Gets the first value of the (0008,0104) LO Code Meaning element,
		/// or throw an error if there is no data or simply a zero-length value.
		/// </summary>
		public string GetFirst_CodeMeaning()
		{
			if ( m_CodeMeaning.Count == 0 )
			{
				throw new ApplicationException("CodeMeaning is empty");
			}
			return m_CodeMeaning[0];
		}
		private CS m_ContextIdentifier;
		/// <summary>
		/// Gets the (0008,010F) CS Context Identifier element.
		/// </summary>
		public CS ContextIdentifier
		{
			get { return m_ContextIdentifier; }
		}
		/// <summary>
		/// Sets the (0008,010F) CS Context Identifier element to the supplied value.
		/// </summary>
		public void Set_ContextIdentifier(string value)
		{
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}
		/// <summary>
		/// Gets the first value of the (0008,010F) CS Context Identifier element,
		/// or the supplied default value if the element simply contains zero-length value.
		/// </summary>
		public string GetFirst_ContextIdentifier(string defaultValue)
		{
			if ( m_ContextIdentifier.Count == 0 ) { return defaultValue; }
			return m_ContextIdentifier[0];
		}
		/// <summary>
		/// Gets the first value of the (0008,010F) CS Context Identifier element,
		/// or throw an error if there is no data or simply a zero-length value.
		/// </summary>
		public string GetFirst_ContextIdentifier()
		{
			if ( m_ContextIdentifier.Count == 0 )
			{
				throw new ApplicationException("ContextIdentifier is empty");
			}
			return m_ContextIdentifier[0];
		}
		private CS m_MappingResource;
		/// <summary>
		/// Gets the (0008,0105) CS Mapping Resource element.
		/// </summary>
		public CS MappingResource
		{
			get { return m_MappingResource; }
		}
		/// <summary>
		/// Sets the (0008,0105) CS Mapping Resource element to the supplied value.
		/// </summary>
		public void Set_MappingResource(string value)
		{
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}
		/// <summary>
		/// Gets the first value of the (0008,0105) CS Mapping Resource element,
		/// or the supplied default value if the element simply contains zero-length value.
		/// </summary>
		public string GetFirst_MappingResource(string defaultValue)
		{
			if ( m_MappingResource.Count == 0 ) { return defaultValue; }
			return m_MappingResource[0];
		}
		/// <summary>
		/// Gets the first value of the (0008,0105) CS Mapping Resource element,
		/// or throw an error if there is no data or simply a zero-length value.
		/// </summary>
		public string GetFirst_MappingResource()
		{
			if ( m_MappingResource.Count == 0 )
			{
				throw new ApplicationException("MappingResource is empty");
			}
			return m_MappingResource[0];
		}
		private DT m_ContextGroupVersion;
		/// <summary>
		/// Gets the (0008,0106) DT Context Group Version element.
		/// </summary>
		public DT ContextGroupVersion
		{
			get { return m_ContextGroupVersion; }
		}
		/// <summary>
		/// Sets the (0008,0106) DT Context Group Version element to the supplied value.
		/// </summary>
		public void Set_ContextGroupVersion(DicomDateTime value)
		{
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}
		/// <summary>
		/// Gets the first value of the (0008,0106) DT Context Group Version element,
		/// or the supplied default value if the element simply contains zero-length value.
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
		{
			if ( m_ContextGroupVersion.Count == 0 ) { return defaultValue; }
			return m_ContextGroupVersion[0];
		}
		/// <summary>
		/// Gets the first value of the (0008,0106) DT Context Group Version element,
		/// or throw an error if there is no data or simply a zero-length value.
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupVersion()
		{
			if ( m_ContextGroupVersion.Count == 0 )
			{
				throw new ApplicationException("ContextGroupVersion is empty");
			}
			return m_ContextGroupVersion[0];
		}
		private CS m_ContextGroupExtensionFlag;
		/// <summary>
		/// Gets the (0008,010B) CS Context Group Extension Flag element.
		/// </summary>
		public CS ContextGroupExtensionFlag
		{
			get { return m_ContextGroupExtensionFlag; }
		}
		/// <summary>
		/// Sets the (0008,010B) CS Context Group Extension Flag element to the supplied value.
		/// </summary>
		public void Set_ContextGroupExtensionFlag(string value)
		{
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}
		/// <summary>
		/// Gets the first value of the (0008,010B) CS Context Group Extension Flag element,
		/// or the supplied default value if the element simply contains zero-length value.
		/// </summary>
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
		{
			if ( m_ContextGroupExtensionFlag.Count == 0 ) { return defaultValue; }
			return m_ContextGroupExtensionFlag[0];
		}
		/// <summary>
		/// Gets the first value of the (0008,010B) CS Context Group Extension Flag element,
		/// or throw an error if there is no data or simply a zero-length value.
		/// </summary>
		public string GetFirst_ContextGroupExtensionFlag()
		{
			if ( m_ContextGroupExtensionFlag.Count == 0 )
			{
				throw new ApplicationException("ContextGroupExtensionFlag is empty");
			}
			return m_ContextGroupExtensionFlag[0];
		}
		private DT m_ContextGroupLocalVersion;
		/// <summary>
		/// Gets the (0008,0107) DT Context Group Local Version element.
		/// </summary>
		public DT ContextGroupLocalVersion
		{
			get { return m_ContextGroupLocalVersion; }
		}
		/// <summary>
		/// Sets the (0008,0107) DT Context Group Local Version element to the supplied value.
		/// </summary>
		public void Set_ContextGroupLocalVersion(DicomDateTime value)
		{
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}
		/// <summary>
		/// Gets the first value of the (0008,0107) DT Context Group Local Version element,
		/// or the supplied default value if the element simply contains zero-length value.
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
		{
			if ( m_ContextGroupLocalVersion.Count == 0 ) { return defaultValue; }
			return m_ContextGroupLocalVersion[0];
		}
		/// <summary>
		/// Gets the first value of the (0008,0107) DT Context Group Local Version element,
		/// or throw an error if there is no data or simply a zero-length value.
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if ( m_ContextGroupLocalVersion.Count == 0 )
			{
				throw new ApplicationException("ContextGroupLocalVersion is empty");
			}
			return m_ContextGroupLocalVersion[0];
		}
		private UI m_ContextGroupExtensionCreatorUID;
		/// <summary>
		/// Gets the (0008,010D) UI Context Group Extension Creator UID element.
		/// </summary>
		public UI ContextGroupExtensionCreatorUID
		{
			get { return m_ContextGroupExtensionCreatorUID; }
		}
		/// <summary>
		/// Sets the (0008,010D) UI Context Group Extension Creator UID element to the supplied value.
		/// </summary>
		public void Set_ContextGroupExtensionCreatorUID(string value)
		{
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}
		/// <summary>
		/// Gets the first value of the (0008,010D) UI Context Group Extension Creator UID element,
		/// or the supplied default value if the element simply contains zero-length value.
		/// </summary>
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
		{
			if ( m_ContextGroupExtensionCreatorUID.Count == 0 ) { return defaultValue; }
			return m_ContextGroupExtensionCreatorUID[0];
		}
		/// <summary>
		/// Gets the first value of the (0008,010D) UI Context Group Extension Creator UID element,
		/// or throw an error if there is no data or simply a zero-length value.
		/// </summary>
		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if ( m_ContextGroupExtensionCreatorUID.Count == 0 )
			{
				throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");
			}
			return m_ContextGroupExtensionCreatorUID[0];
		}

		/// <summary>
		/// Create a new empty Item instance.
		/// </summary>
		//================================================================
		public Item ()
		{
			Create();
		}

		/// <summary>
		/// Step through the element instances, and create them.
		/// </summary>
		//================================================================
		private void Create()
		{
			// Each element gets its tag here, and every element starts as Optional with no values.
			// That state decides what DoWrite emits, so changing a flag here changes the output
			// for every new Item.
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
		}

		/// <summary>
		/// Construct a Sequence item from the current instance, and
		/// then add it to the output sequence.
		/// </summary>
		/// <param name="outputSq">The output sequence.</param>
		//================================================================
		public void Write(SQ outputSq)
		{
			// Each call adds exactly one new item to the output sequence, so writing the same Item
			// twice yields two items.
			Sequence outputMsg = outputSq.AddItem();
			DoWrite(outputMsg);
		}

		/// <summary>
		/// Create a multi-line string suitable for output that displays
		/// a single Item of the Sequence.
		/// </summary>
		/// <param name="margin">String to prefix before each line of information.</param>
		//================================================================
		public string Dump(string margin)
		{
			return "Unimplemented";
		}



		/// <summary>
		/// Copy the contents of the current instance to the given destination instance.
		/// Any previous contents of the destination instance are replaced.
		/// </summary>
		/// <param name="to">The target instance of this class.</param>
		//================================================================
		public Item CopyTo(Item to)
		{
			// The destination's element fields are replaced by new instances, so references a
			// caller took earlier from to's properties no longer track its contents.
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
		/// Return a deep copy of the current object instance.
		/// </summary>
		//================================================================
		public object Copy()
		{
			// A new Item starts from Create, then every element is overwritten by a copy of this
			// one's.
			return CopyTo(new Item());
		}

		/// <summary>
		/// Step through each element of Item and write its value
		/// to the given Sequence.
		/// </summary>
		/// <param name="outputMsg">The Sequence to write to.</param>
		//================================================================
		public void DoWrite(Sequence outputMsg)
		{
			// Each element passes through the same two gates. DontSend always suppresses it.
			// ReqEmpty forces it out even with no values. Otherwise it is written only when it
			// holds at least one value. Because Create marks every element Optional, a freshly
			// built Item writes nothing until values are set or read.
			if ( m_CodeValue.Mandatory != Mandatories.DontSend )
			{
				if ( m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0 )
				{
					// Replace means a second element with the same tag in this item overwrites the
					// first rather than being added beside it.
					outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
				}
			}
			if ( m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend )
			{
				if ( m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0 )
				{
					outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
				}
			}
			if ( m_CodingSchemeVersion.Mandatory != Mandatories.DontSend )
			{
				if ( m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0 )
				{
					outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
				}
			}
			if ( m_CodeMeaning.Mandatory != Mandatories.DontSend )
			{
				if ( m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0 )
				{
					outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
				}
			}
			if ( m_ContextIdentifier.Mandatory != Mandatories.DontSend )
			{
				if ( m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0 )
				{
					outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
				}
			}
			if ( m_MappingResource.Mandatory != Mandatories.DontSend )
			{
				if ( m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0 )
				{
					outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
				}
			}
			if ( m_ContextGroupVersion.Mandatory != Mandatories.DontSend )
			{
				if ( m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0 )
				{
					outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
				}
			}
			if ( m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend )
			{
				if ( m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0 )
				{
					outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
				}
			}
			if ( m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend )
			{
				if ( m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0 )
				{
					outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
				}
			}
			if ( m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend )
			{
				if ( m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0 )
				{
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
				}
			}
		}

		/// <summary>
		/// The caller has already picked group 0x0008, so only the element number is switched on;
		/// for example tag 0x00080104 arrives here as 0x0104. Element numbers not listed are
		/// skipped silently.
		/// </summary>
		private void ReadGroup0008(Group group)
		{
			foreach( DataElementBase de in group )
			{
				ushort flags = de.Tag.Element;
				switch( flags )
				{
					case 0x0100:
						// The type array names the value representation class accepted for this
						// element, matching the class chosen for it in Create.
						SetDataElement(ref m_CodeValue, de, new Type[]{typeof(SH)});
						break;
					case 0x0102:
						SetDataElement(ref m_CodingSchemeDesignator, de, new Type[]{typeof(SH)});
						break;
					case 0x0103:
						SetDataElement(ref m_CodingSchemeVersion, de, new Type[]{typeof(SH)});
						break;
					case 0x0104:
						SetDataElement(ref m_CodeMeaning, de, new Type[]{typeof(LO)});
						break;
					case 0x010F:
						SetDataElement(ref m_ContextIdentifier, de, new Type[]{typeof(CS)});
						break;
					case 0x0105:
						SetDataElement(ref m_MappingResource, de, new Type[]{typeof(CS)});
						break;
					case 0x0106:
						SetDataElement(ref m_ContextGroupVersion, de, new Type[]{typeof(DT)});
						break;
					case 0x010B:
						SetDataElement(ref m_ContextGroupExtensionFlag, de, new Type[]{typeof(CS)});
						break;
					case 0x0107:
						SetDataElement(ref m_ContextGroupLocalVersion, de, new Type[]{typeof(DT)});
						break;
					case 0x010D:
						SetDataElement(ref m_ContextGroupExtensionCreatorUID, de, new Type[]{typeof(UI)});
						break;

				}
			}
		}

		/// <summary>
		/// Read the given Sequence, and copy the information to this Item.
		/// </summary>
		/// <param name="inputMsg">The input sequence where we will get our data.</param>
		//================================================================
		public void Read(Sequence inputMsg)
		{
			// Only group 0x0008 is read; elements in any other group of the item are ignored.
			// Elements absent from the input keep whatever values this Item already held, so
			// reading into a used Item merges rather than resets.
			foreach ( Group group in inputMsg )
			{
				ushort tag = group.GroupNumber;

				switch( tag )
				{
					case 0x0008:
						ReadGroup0008(group);
						break;

				}  // switch
			}  // foreach
		}

		/// <summary>
		/// Validate Item by making sure all elements have
		/// the correct number of values in them.
		/// </summary>
		//================================================================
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
	/// This class is the Sequence wrapper class.
	/// It controls the ArrayList of Item objects.
	/// </summary>
	//********************************************************************
	public class Collection
	{
		/// <summary>
		/// Valid indexes run from 0 to Count minus 1; anything else, including any index on an
		/// empty collection, raises ArgumentOutOfRangeException carrying the bad index.
		/// </summary>
		public Item this[int index]
		{
			get
			{
				if ( index < 0 || index >= m_Items.Count )
				{
					string msg = string.Format("Sequence ConceptCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", (object)index, msg);
				}
				else
				{
					return (Item)m_Items[index];
				}
			}

			set
			{
				if ( index < 0 || index >= m_Items.Count )
				{
					string msg = string.Format("Sequence ConceptCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", (object)index, msg);
				}
				else
				{
					// The stored object is the one passed in, not a copy, so later changes to it
					// show through the collection.
					m_Items[index] = value;
				}
			}
		}

		/// <summary>
		/// Get and/or set the Mandatory flag controling this Sequence class.
		/// </summary>
		/// <remarks>
		/// Specifies whether this Sequence presence is required or optional in a Message
		/// imported or generated by the API.
		/// <br/>
		/// This is normally set by the XML configuration file as the Messages are built,
		/// and it cannot be changed by the application program.  However, your program may
		/// generate or receive a message under some conditions, where it would not
		/// normally, allowing you to use the Dicom API to generate the test message, while
		/// removing optional Sequence information.  You could also change it from
		/// Optional to DontSend, so that your application program could construct the
		/// complete DICOM message using the API, and then the API would strip out this
		/// Sequence.  (Be sure the DICOM XML message configuration files do NOT specify
		/// the Sequence as required.)
		/// <br/>
		/// </remarks>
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
		/// Starts as Unspecified; none of the read or write methods shown here consult it.
		/// </summary>
		Mandatories m_Mandatory = Mandatories.Unspecified;


		/// <summary>
		/// Create and add a new instance of the Sequence to the current Sequence collection.
		/// The new item is returned, so you can specify other elements present in the Sequence.
		/// </summary>
		//====================================================================
		public Item Append()
		{
			Item newItem = new Item();
			return Append(newItem);
		}

		/// <summary>
		/// Add a new instance of the Sequence to the current Sequence collection.
		/// </summary>
		/// <param name="value">A new Item to add to the collection.</param>
		//====================================================================
		public Item Append(Item value)
		{
			// The Item itself is stored, not a copy, and the same instance can be appended more
			// than once.
			m_Items.Add(value);
			return value;
		}

		/// <summary>
		/// Gets the number of message objects in the current ConceptCodeSequence.
		/// </summary>
		//====================================================================
		public int Count
		{
			get { return m_Items.Count; }
		}

		/// <summary>
		/// Return a multiline string, giving a readable summary of key information
		/// from this Sequence.  This is a debugging function.
		/// </summary>
		/// <param name="margin">String to prefix before each line of information.</param>
		//====================================================================
		public string Dump(string margin)
		{
			try
			{
				StringBuilder sb = new StringBuilder();
				// Items are numbered from 0 in the listing, matching indexer positions.
				sb.Append(margin + "ConceptCodeSequence\r\n");
				int nItem = 0;
				foreach( Item item in m_Items )
				{
					sb.Append(margin + "  Item " + nItem.ToString() + "\r\n");
					nItem++;
					sb.Append(margin + "  " + item.Dump(margin + "    "));
				}
				return sb.ToString();
			}
			catch( Exception ex )
			{
				// Any failure while building the listing is logged, only when Error level is
				// enabled, and replaced by a marker string, so Dump never throws to its caller.
				if ( LogInfo.Subsystem.CheckLevel(LogLevel.Error) )
				{
					LogMsg.Error(LogInfo.Subsystem, ex);
				}
				return "*** Dump Error ***";
			}

		}

		/// <summary>
		/// Validate the contents of every Sequence Item by making sure all elements inside the Item have
		/// the correct number of values in them.
		/// </summary>
		//================================================================
		public void Validate()
		{
			int nItem = m_Items.Count;
			for( int j=0; j<nItem; j++ )
			{
				// Items are checked in index order through the indexer, so the count is taken once
				// before the loop starts.
				this[j].Validate();
			}
		}

		/// <summary>
		/// Read the data from an input Sequence class, and add each Item to this Sequence collection.
		/// </summary>
		/// <param name="inputSq">An open Sequence class to read the Sequence information from.</param>
		//================================================================
		public void Read(SQ inputSq)
		{
			// Read appends after any items already held; call Clear first to load a fresh
			// sequence. An empty input sequence adds nothing.
			foreach ( Sequence inputItem in inputSq)
			{
				Item newValue = new Item();
				newValue.Read(inputItem);
				m_Items.Add(newValue);
			}
		}

		/// <summary>
		/// Write the data from this Sequence collection to an output Sequence class.
		/// </summary>
		/// <param name="outputSq">An open Sequence class to write the Sequence information to.</param>
		//================================================================
		public void Write(SQ outputSq)
		{
			// Items are written in list order, each becoming one new item of outputSq.
			foreach( Item outputItem in m_Items )
			{
				outputItem.Write(outputSq);
			}
		}

		public void Write(Sequence outputMsg)
		{
			// The items are wrapped in a new sequence element with tag 0x0040A168. Replace
			// overwrites any element with that tag already in outputMsg. An empty collection still
			// writes the sequence element, with no items.
			SQ sq = new SQ((DicomTag)0x0040A168);
			Write(sq);
			outputMsg.Add(sq, Sequence.DupFlag.Replace);
		}


		/// <summary>
		/// Copy the contents of the current instance to the given destination instance.
		/// Any previous contents of the destination instance are replaced.
		/// </summary>
		/// <param name="to">The target instance of this class.</param>
		//================================================================
		public Collection CopyTo(Collection to)
		{
			// Copies are added after whatever to already holds; each Item is deep-copied through
			// Item.Copy, so later edits to either collection do not affect the other.
			foreach( Item item in m_Items )
			{
				to.m_Items.Add(item.Copy());
			}
			return to;
		}

		/// <summary>
		/// Return a deep copy of the current object instance.
		/// </summary>
		//================================================================
		public Collection Copy()
		{
			return CopyTo(new Collection());
		}

		/// <summary>
		/// Clear the Sequence collection by removing all of the pre-defined messages
		/// and removing any user-defined messages that may have been added.
		/// </summary>
		//================================================================
		public void Clear()
		{
			// Only the item list is emptied; the Mandatory setting is left as it was.
			m_Items.Clear();
		}

		/// <summary>
		/// Support the foreach operator with this class.
		/// </summary>
		//================================================================
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}
		/// <summary>
		/// Keep track of a private ArrayList of Item objects.
		/// </summary>
		//================================================================
		private ArrayList m_Items = new ArrayList();

		/// <summary>
		/// This nested class supports the foreach operator with this class.
		/// </summary>
		//================================================================
		public class Enumerator
		{
			private int nIndex;
			private Collection m_Collection;
			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				// Starting at -1 means the first MoveNext moves to index 0. On an empty collection
				// it returns false at once.
				nIndex = -1;
			}

			public bool MoveNext()
			{
				nIndex++;
				// Count is read on every step, so items appended while enumerating are also
				// visited.
				return nIndex < m_Collection.Count;
			}
			public Item Current
			{
				// Goes through the indexer, so reading Current before MoveNext, or after it has
				// returned false, throws ArgumentOutOfRangeException.
				get { return m_Collection[nIndex]; }
			}
		} // Enumerator

	} // Collection
} // End of namespace
