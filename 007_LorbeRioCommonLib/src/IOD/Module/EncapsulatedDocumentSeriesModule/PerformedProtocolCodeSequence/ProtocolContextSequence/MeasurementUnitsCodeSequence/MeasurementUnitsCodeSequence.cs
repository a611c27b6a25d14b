/*
 * Holds one coded entry as ten DICOM data elements in Item, and an ordered list of such entries in
 * Collection. Reading runs Collection.Read, which makes one Item per Sequence in an SQ; Item.Read
 * then routes group 0x0008 elements to the matching fields by element number. Callers change
 * values through the Set_ and GetFirst_ pairs or through the element properties. Writing runs the
 * other way: Collection.Write(Sequence) builds a fresh SQ, each Item adds one Sequence to it, and
 * DoWrite decides per element whether it goes out, based on Mandatory and value count. Copy and
 * Validate walk the same fields.
 */
namespace LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.MeasurementUnitsCodeSequence
{
	/// <summary>
	/// One entry of the sequence: ten elements, all created by Create with a fixed tag and Optional
	/// as their requirement, plus the read, write, copy and validate logic over them.
	/// </summary>
	public class Item
		: ItemBase
	{
		/// <summary>
		/// Each of the ten element fields below is set up in Create. The target's fields are
		/// reassigned by CopyTo, so an element fetched from the target earlier is no longer the one
		/// that item holds.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.SH m_CodeValue;

		private LorbeRio.Common.Lib.DataElement.SH m_CodingSchemeDesignator;

		private LorbeRio.Common.Lib.DataElement.SH m_CodingSchemeVersion;

		private LorbeRio.Common.Lib.DataElement.LO m_CodeMeaning;

		private LorbeRio.Common.Lib.DataElement.CS m_ContextIdentifier;

		private LorbeRio.Common.Lib.DataElement.CS m_MappingResource;

		private LorbeRio.Common.Lib.DataElement.DT m_ContextGroupVersion;

		private LorbeRio.Common.Lib.DataElement.CS m_ContextGroupExtensionFlag;

		private LorbeRio.Common.Lib.DataElement.DT m_ContextGroupLocalVersion;

		private LorbeRio.Common.Lib.DataElement.UI m_ContextGroupExtensionCreatorUID;

		/// <summary>
		/// Returns the element object itself, not its values, so callers can change its Mandatory
		/// setting or values directly instead of using Set_CodeValue.
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.SH CodeValue
		{
			get
			{
				return m_CodeValue;
			}
		}

		/// <summary>
		/// Leaves the element with exactly one value. Empty is called first, and Count is set to 1
		/// before index 0 is written. Every other string setter in this class follows the same
		/// three steps.
		/// </summary>
		public void Set_CodeValue(string value)
		{
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}

		/// <summary>
		/// Never throws on an empty element: with Count 0 it hands back defaultValue, and otherwise
		/// only the first value. For example, with values "a" and "b" it returns "a".
		/// </summary>
		public string GetFirst_CodeValue( string defaultValue )
		{
			if(m_CodeValue.Count==0)
			{
				return defaultValue;
			}
			return m_CodeValue[ 0 ];
		}

		/// <summary>
		/// Use this when a value must be present. With Count 0 it throws ApplicationException with
		/// the message "CodeValue is empty" instead of returning a default.
		/// </summary>
		public string GetFirst_CodeValue()
		{
			if(m_CodeValue.Count==0)
			{
				throw new System.ApplicationException( "CodeValue is empty" );
			}
			return m_CodeValue[ 0 ];
		}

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

		public string GetFirst_CodingSchemeDesignator( string defaultValue )
		{
			if(m_CodingSchemeDesignator.Count==0)
			{
				return defaultValue;
			}
			return m_CodingSchemeDesignator[ 0 ];
		}

		public string GetFirst_CodingSchemeDesignator()
		{
			if(m_CodingSchemeDesignator.Count==0)
			{
				throw new System.ApplicationException( "CodingSchemeDesignator is empty" );
			}
			return m_CodingSchemeDesignator[ 0 ];
		}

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

		public string GetFirst_CodingSchemeVersion( string defaultValue )
		{
			if(m_CodingSchemeVersion.Count==0)
			{
				return defaultValue;
			}
			return m_CodingSchemeVersion[ 0 ];
		}

		public string GetFirst_CodingSchemeVersion()
		{
			if(m_CodingSchemeVersion.Count==0)
			{
				throw new System.ApplicationException( "CodingSchemeVersion is empty" );
			}
			return m_CodingSchemeVersion[ 0 ];
		}

		/// <summary>
		/// CodeMeaning is an LO element, while the three before it are SH. The accessors work the
		/// same way on both types.
		/// </summary>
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

		public string GetFirst_CodeMeaning( string defaultValue )
		{
			if(m_CodeMeaning.Count==0)
			{
				return defaultValue;
			}
			return m_CodeMeaning[ 0 ];
		}

		public string GetFirst_CodeMeaning()
		{
			if(m_CodeMeaning.Count==0)
			{
				throw new System.ApplicationException( "CodeMeaning is empty" );
			}
			return m_CodeMeaning[ 0 ];
		}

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

		public string GetFirst_ContextIdentifier( string defaultValue )
		{
			if(m_ContextIdentifier.Count==0)
			{
				return defaultValue;
			}
			return m_ContextIdentifier[ 0 ];
		}

		public string GetFirst_ContextIdentifier()
		{
			if(m_ContextIdentifier.Count==0)
			{
				throw new System.ApplicationException( "ContextIdentifier is empty" );
			}
			return m_ContextIdentifier[ 0 ];
		}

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

		public string GetFirst_MappingResource( string defaultValue )
		{
			if(m_MappingResource.Count==0)
			{
				return defaultValue;
			}
			return m_MappingResource[ 0 ];
		}

		public string GetFirst_MappingResource()
		{
			if(m_MappingResource.Count==0)
			{
				throw new System.ApplicationException( "MappingResource is empty" );
			}
			return m_MappingResource[ 0 ];
		}

		/// <summary>
		/// The two DT elements take and return DicomDateTime in their Set_ and GetFirst_ methods
		/// instead of string.
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.DT ContextGroupVersion
		{
			get
			{
				return m_ContextGroupVersion;
			}
		}

		/// <summary>
		/// Same Empty, Count = 1, [0] steps as the string setters, but it stores a DicomDateTime
		/// value.
		/// </summary>
		public void Set_ContextGroupVersion( LorbeRio.Common.Lib.DataElement.DicomDateTime value )
		{
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}

		/// <summary>
		/// Both DT getters with a default return the DicomDateTime supplied by the caller when the
		/// element holds no values.
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupVersion( LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue )
		{
			if(m_ContextGroupVersion.Count==0)
			{
				return defaultValue;
			}
			return m_ContextGroupVersion[ 0 ];
		}

		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupVersion()
		{
			if(m_ContextGroupVersion.Count==0)
			{
				throw new System.ApplicationException( "ContextGroupVersion is empty" );
			}
			return m_ContextGroupVersion[ 0 ];
		}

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

		public string GetFirst_ContextGroupExtensionFlag( string defaultValue )
		{
			if(m_ContextGroupExtensionFlag.Count==0)
			{
				return defaultValue;
			}
			return m_ContextGroupExtensionFlag[ 0 ];
		}

		public string GetFirst_ContextGroupExtensionFlag()
		{
			if(m_ContextGroupExtensionFlag.Count==0)
			{
				throw new System.ApplicationException( "ContextGroupExtensionFlag is empty" );
			}
			return m_ContextGroupExtensionFlag[ 0 ];
		}

		public LorbeRio.Common.Lib.DataElement.DT ContextGroupLocalVersion
		{
			get
			{
				return m_ContextGroupLocalVersion;
			}
		}

		public void Set_ContextGroupLocalVersion( LorbeRio.Common.Lib.DataElement.DicomDateTime value )
		{
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}

		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion( LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue )
		{
			if(m_ContextGroupLocalVersion.Count==0)
			{
				return defaultValue;
			}
			return m_ContextGroupLocalVersion[ 0 ];
		}

		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if(m_ContextGroupLocalVersion.Count==0)
			{
				throw new System.ApplicationException( "ContextGroupLocalVersion is empty" );
			}
			return m_ContextGroupLocalVersion[ 0 ];
		}

		/// <summary>
		/// The only UI element in the item. Its accessors pass plain strings.
		/// </summary>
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

		public string GetFirst_ContextGroupExtensionCreatorUID( string defaultValue )
		{
			if(m_ContextGroupExtensionCreatorUID.Count==0)
			{
				return defaultValue;
			}
			return m_ContextGroupExtensionCreatorUID[ 0 ];
		}

		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if(m_ContextGroupExtensionCreatorUID.Count==0)
			{
				throw new System.ApplicationException( "ContextGroupExtensionCreatorUID is empty" );
			}
			return m_ContextGroupExtensionCreatorUID[ 0 ];
		}

		/// <summary>
		/// Create must run before any accessor, Read, Write or CopyTo, so every constructed Item
		/// starts with all ten elements present and set to Optional.
		/// </summary>
		public Item()
		{
			Create();
		}

		/// <summary>
		/// Each element is built with its tag and then marked Optional. The group and element parts
		/// of each tag match the cases in ReadGroup0008. For example, 0x00080100u has group 0x0008
		/// and element 0x0100, which is the case that fills m_CodeValue.
		/// </summary>
		private void Create()
		{
			m_CodeValue = new LorbeRio.Common.Lib.DataElement.SH((LorbeRio.Common.Lib.DataElement.DicomTag)0x00080100u);
			m_CodeValue.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_CodingSchemeDesignator = new LorbeRio.Common.Lib.DataElement.SH((LorbeRio.Common.Lib.DataElement.DicomTag)0x00080102u);
			m_CodingSchemeDesignator.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_CodingSchemeVersion = new LorbeRio.Common.Lib.DataElement.SH((LorbeRio.Common.Lib.DataElement.DicomTag)0x00080103u);
			m_CodingSchemeVersion.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_CodeMeaning = new LorbeRio.Common.Lib.DataElement.LO((LorbeRio.Common.Lib.DataElement.DicomTag)0x00080104u);
			m_CodeMeaning.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_ContextIdentifier = new LorbeRio.Common.Lib.DataElement.CS((LorbeRio.Common.Lib.DataElement.DicomTag)0x0008010Fu);
			m_ContextIdentifier.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_MappingResource = new LorbeRio.Common.Lib.DataElement.CS((LorbeRio.Common.Lib.DataElement.DicomTag)0x00080105u);
			m_MappingResource.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_ContextGroupVersion = new LorbeRio.Common.Lib.DataElement.DT((LorbeRio.Common.Lib.DataElement.DicomTag)0x00080106u);
			m_ContextGroupVersion.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_ContextGroupExtensionFlag = new LorbeRio.Common.Lib.DataElement.CS((LorbeRio.Common.Lib.DataElement.DicomTag)0x0008010Bu);
			m_ContextGroupExtensionFlag.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_ContextGroupLocalVersion = new LorbeRio.Common.Lib.DataElement.DT((LorbeRio.Common.Lib.DataElement.DicomTag)0x00080107u);
			m_ContextGroupLocalVersion.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_ContextGroupExtensionCreatorUID = new LorbeRio.Common.Lib.DataElement.UI((LorbeRio.Common.Lib.DataElement.DicomTag)0x0008010Du);
			m_ContextGroupExtensionCreatorUID.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
		}

		/// <summary>
		/// Adds a new Sequence to outputSq through AddItem and fills it with DoWrite. Each call
		/// therefore adds one more item to the SQ, even if the same Item is written twice.
		/// </summary>
		public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
		{
			LorbeRio.Common.Lib.DataElement.Sequence sequence = outputSq.AddItem();
			DoWrite(sequence);
		}

		public string Dump(string margin)
		{
			return "Unimplemented";
		}

		/// <summary>
		/// Replaces each of the target's ten fields with the result of calling Copy on the matching
		/// field of this item, then returns the target so calls can be chained.
		/// </summary>
		public Item CopyTo(Item to)
		{
			to.m_CodeValue = (LorbeRio.Common.Lib.DataElement.SH)m_CodeValue.Copy();
			to.m_CodingSchemeDesignator = (LorbeRio.Common.Lib.DataElement.SH)m_CodingSchemeDesignator.Copy();
			to.m_CodingSchemeVersion = (LorbeRio.Common.Lib.DataElement.SH)m_CodingSchemeVersion.Copy();
			to.m_CodeMeaning = (LorbeRio.Common.Lib.DataElement.LO)m_CodeMeaning.Copy();
			to.m_ContextIdentifier = (LorbeRio.Common.Lib.DataElement.CS)m_ContextIdentifier.Copy();
			to.m_MappingResource = (LorbeRio.Common.Lib.DataElement.CS)m_MappingResource.Copy();
			to.m_ContextGroupVersion = (LorbeRio.Common.Lib.DataElement.DT)m_ContextGroupVersion.Copy();
			to.m_ContextGroupExtensionFlag = (LorbeRio.Common.Lib.DataElement.CS)m_ContextGroupExtensionFlag.Copy();
			to.m_ContextGroupLocalVersion = (LorbeRio.Common.Lib.DataElement.DT)m_ContextGroupLocalVersion.Copy();
			to.m_ContextGroupExtensionCreatorUID = (LorbeRio.Common.Lib.DataElement.UI)m_ContextGroupExtensionCreatorUID.Copy();
			return to;
		}

		/// <summary>
		/// Returns object, not Item. Collection.CopyTo stores that result straight into its
		/// ArrayList.
		/// </summary>
		public object Copy()
		{
			return CopyTo(new Item());
		}

		/// <summary>
		/// Fills outputMsg with the elements that pass the send rule. Each element is checked on
		/// its own and in field order, so one element's state never affects another's.
		/// </summary>
		public void DoWrite(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
		{
			// The rule is: DontSend always skips the element, ReqEmpty always adds it even with no
			// values, and any other setting adds it only when Count > 0. With the Optional value
			// set by Create, an element holding zero values is left out, and one holding a value
			// is added.
			if(m_CodeValue.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if(m_CodeValue.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_CodeValue.Count > 0)
				{
					outputMsg.Add(m_CodeValue, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if(m_CodingSchemeDesignator.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if(m_CodingSchemeDesignator.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0)
				{
					outputMsg.Add(m_CodingSchemeDesignator, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if(m_CodingSchemeVersion.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if(m_CodingSchemeVersion.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0)
				{
					outputMsg.Add(m_CodingSchemeVersion, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if(m_CodeMeaning.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if(m_CodeMeaning.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_CodeMeaning.Count > 0)
				{
					outputMsg.Add(m_CodeMeaning, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if(m_ContextIdentifier.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if(m_ContextIdentifier.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0)
				{
					outputMsg.Add(m_ContextIdentifier, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if(m_MappingResource.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if(m_MappingResource.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_MappingResource.Count > 0)
				{
					outputMsg.Add(m_MappingResource, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if(m_ContextGroupVersion.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if(m_ContextGroupVersion.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0)
				{
					outputMsg.Add(m_ContextGroupVersion, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if(m_ContextGroupExtensionFlag.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if(m_ContextGroupExtensionFlag.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0)
				{
					outputMsg.Add(m_ContextGroupExtensionFlag, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if(m_ContextGroupLocalVersion.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if(m_ContextGroupLocalVersion.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0)
				{
					outputMsg.Add(m_ContextGroupLocalVersion, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if(m_ContextGroupExtensionCreatorUID.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if(m_ContextGroupExtensionCreatorUID.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0)
				{
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
		}

		/// <summary>
		/// Walks every element of group 0x0008 and hands each known one to SetDataElement, along
		/// with the single element type accepted for that field. Element numbers that match no case
		/// are passed over without error.
		/// </summary>
		private void ReadGroup0008(LorbeRio.Common.Lib.DataElement.Group group)
		{
			foreach(LorbeRio.Common.Lib.DataElement.DataElementBase dataElement in group)
			{
				// Only the element part of the tag is used here, because Read sends this method
				// nothing but group 0x0008.
				ushort elementNumber = dataElement.Tag.Element;
				switch(elementNumber)
				{
				// The "#n" labels follow the field order in Create, not numeric order, which is
				// why 0x010F (#4) comes before 0x0105 (#5).
				case 0x0100: // #0
				{
					System.Type[] allowedTypes = new System.Type[] {
						typeof( LorbeRio.Common.Lib.DataElement.SH ),
					};
					SetDataElement( ref m_CodeValue, dataElement, allowedTypes );
					break;
				} // #0

				case 0x0102: // #1
				{
					System.Type[] allowedTypes = new System.Type[] {
						typeof( LorbeRio.Common.Lib.DataElement.SH ),
					};
					SetDataElement( ref m_CodingSchemeDesignator, dataElement, allowedTypes );
					break;
				} // #1

				case 0x0103: // #2
				{
					System.Type[] allowedTypes = new System.Type[] {
						typeof( LorbeRio.Common.Lib.DataElement.SH ),
					};
					SetDataElement( ref m_CodingSchemeVersion, dataElement, allowedTypes );
					break;
				} // #2

				case 0x0104: // #3
				{
					System.Type[] allowedTypes = new System.Type[] {
						typeof( LorbeRio.Common.Lib.DataElement.LO ),
					};
					SetDataElement( ref m_CodeMeaning, dataElement, allowedTypes );
					break;
				} // #3

				case 0x010F: // #4
				{
					System.Type[] allowedTypes = new System.Type[] {
						typeof( LorbeRio.Common.Lib.DataElement.CS ),
					};
					SetDataElement( ref m_ContextIdentifier, dataElement, allowedTypes );
					break;
				} // #4

				case 0x0105: // #5
				{
					System.Type[] allowedTypes = new System.Type[] {
						typeof( LorbeRio.Common.Lib.DataElement.CS ),
					};
					SetDataElement( ref m_MappingResource, dataElement, allowedTypes );
					break;
				} // #5

				case 0x0106: // #6
				{
					System.Type[] allowedTypes = new System.Type[] {
						typeof( LorbeRio.Common.Lib.DataElement.DT ),
					};
					SetDataElement( ref m_ContextGroupVersion, dataElement, allowedTypes );
					break;
				} // #6

				case 0x010B: // #7
				{
					System.Type[] allowedTypes = new System.Type[] {
						typeof( LorbeRio.Common.Lib.DataElement.CS ),
					};
					SetDataElement( ref m_ContextGroupExtensionFlag, dataElement, allowedTypes );
					break;
				} // #7

				case 0x0107: // #8
				{
					System.Type[] allowedTypes = new System.Type[] {
						typeof( LorbeRio.Common.Lib.DataElement.DT ),
					};
					SetDataElement( ref m_ContextGroupLocalVersion, dataElement, allowedTypes );
					break;
				} // #8

				case 0x010D: // #9
				{
					System.Type[] allowedTypes = new System.Type[] {
						typeof( LorbeRio.Common.Lib.DataElement.UI ),
					};
					SetDataElement( ref m_ContextGroupExtensionCreatorUID, dataElement, allowedTypes );
					break;
				} // #9

				} // switch element #
			} // foreach (dataElement...
		}

		/// <summary>
		/// Looks at each group in the Sequence, but only group 0x0008 is acted on. Elements of any
		/// other group are ignored and leave the fields unchanged.
		/// </summary>
		public void Read(LorbeRio.Common.Lib.DataElement.Sequence inputMsg)
		{
			foreach(LorbeRio.Common.Lib.DataElement.Group group in inputMsg)
			{
				ushort groupNumber = group.GroupNumber;
				switch(groupNumber)
				{
				case 0x0008: // #0
					ReadGroup0008( group );
					break;
				} // switch group #
			} // foreach (group...

		}

		/// <summary>
		/// Calls ValidateCount on all ten elements in field order. This method adds no checks of
		/// its own between the elements.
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
	/// An ordered list of Item entries, with bounds-checked access, reading and writing against an
	/// SQ element, copying and foreach support.
	/// </summary>
	public class Collection
	{
		/// <summary>
		/// Untyped ArrayList. The indexer casts entries back to Item, and Append and Read add only
		/// Item objects, while CopyTo adds the object returned by Item.Copy.
		/// </summary>
		private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();

		/// <summary>
		/// Starts as Unspecified. In this class it is only stored and returned through the
		/// Mandatory property.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.Mandatories m_Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Unspecified;

		/// <summary>
		/// Valid indexes run from 0 to Count - 1. For example, index 3 on a two-item list throws
		/// ArgumentOutOfRangeException with the message "Sequence MeasurementUnitsCodeSequence
		/// element #3 does not exist".
		/// </summary>
		public Item this[ int index ]
		{
			get
			{
				if(index < 0 || index >= m_Items.Count)
				{
					string errText = string.Format( "Sequence MeasurementUnitsCodeSequence element #{0} does not exist", index.ToString() );
					throw new System.ArgumentOutOfRangeException( "index", index, errText);
				}
				return (Item)(m_Items[ index ]);
			}
			// The setter can only replace an existing position and can never grow the list. New
			// entries go through Append.
			set
			{
				if(index < 0 || index >= m_Items.Count)
				{
					string errText = string.Format( "Sequence MeasurementUnitsCodeSequence element #{0} does not exist", index.ToString() );
					throw new System.ArgumentOutOfRangeException( "index", index, errText);
				}
				m_Items[ index ] = value;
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
		/// Creates a fresh Item, with all elements Optional and empty, appends it, and returns it
		/// so the caller can fill it in place.
		/// </summary>
		public Item Append()
		{
			Item newItem = new Item();
			return Append( newItem );
		}

		/// <summary>
		/// Stores the Item reference it was given at the end of the list and returns that same
		/// reference.
		/// </summary>
		public Item Append(Item value)
		{
			m_Items.Add( value );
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
		/// Builds a text tree: a header line, then an "  Item i" line with a CRLF ending for each
		/// entry, followed by that item's Dump output. With margin "" and one item, the text begins
		/// "MeasurementUnitsCodeSequence\r\n  Item 0\r\n  ".
		/// </summary>
		public string Dump(string margin)
		{
			try {
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append( margin + "MeasurementUnitsCodeSequence\r\n" );
				int i = 0;
				foreach( Item item in m_Items )
				{
					sb.Append( margin + "  Item " + i.ToString() + "\r\n" );
					++i;
					// The item receives the margin plus four spaces, so nested output sits two
					// levels deeper than the header.
					sb.Append( margin + "  " + item.Dump( margin + "    " ) );
				}
				return sb.ToString();
			} catch(System.Exception ex) {
				// Any exception raised while building the text is logged only when Error level is
				// enabled for the subsystem. The caller then receives a fixed marker string rather
				// than the exception.
				if(LogInfo.Subsystem.CheckLevel( LorbeRio.Logger.LogLevel.Error ))
				{
					LorbeRio.Logger.LogMsg.Error( LogInfo.Subsystem, ex );
				}
				return "*** Dump Error ***";
			}
		}

		/// <summary>
		/// Reads each entry through the indexer, so every access is bounds-checked. The count is
		/// taken once, before the loop starts.
		/// </summary>
		public void Validate()
		{
			int n = m_Items.Count;
			for(int i=0; i<n; ++i)
			{
				this[ i ].Validate();
			}
		}

		/// <summary>
		/// Appends one new Item per Sequence in inputSq, in the order they appear. Existing entries
		/// are kept, so reading twice without Clear doubles the list.
		/// </summary>
		public void Read(LorbeRio.Common.Lib.DataElement.SQ inputSq)
		{
			foreach(LorbeRio.Common.Lib.DataElement.Sequence sequence in inputSq)
			{
				Item newItem = new Item();
				newItem.Read(sequence);
				m_Items.Add( newItem );
			}
		}

		/// <summary>
		/// Each entry adds its own Sequence to outputSq in list order. With an empty list, nothing
		/// is added to outputSq.
		/// </summary>
		public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
		{
			foreach(Item item in m_Items )
			{
				item.Write( outputSq );
			}
		}

		/// <summary>
		/// Always builds a new SQ and adds it to outputMsg, even when the list is empty. In that
		/// case an SQ with no items is added.
		/// </summary>
		public void Write(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
		{
			// The SQ is created with this fixed tag on every call. Any existing content in
			// outputMsg is handed only to outputMsg.Add.
			LorbeRio.Common.Lib.DataElement.SQ sq = new LorbeRio.Common.Lib.DataElement.SQ((LorbeRio.Common.Lib.DataElement.DicomTag)0x004008EAu);
			Write( sq );
			outputMsg.Add( sq, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace );
		}

		/// <summary>
		/// Appends copies of this list's entries after whatever the target already holds. The
		/// target is not cleared first, and its Mandatory setting is left as it is.
		/// </summary>
		public Collection CopyTo(Collection to)
		{
			foreach( Item item in m_Items )
			{
				to.m_Items.Add( item.Copy() );
			}
			return to;
		}

		/// <summary>
		/// The new Collection starts with the default Mandatory of Unspecified, not this list's
		/// setting, because only the entries are carried over by CopyTo.
		/// </summary>
		public Collection Copy()
		{
			return CopyTo(new Collection());
		}

		/// <summary>
		/// Removes all entries but keeps the Mandatory setting.
		/// </summary>
		public void Clear()
		{
			m_Items.Clear();
		}

		/// <summary>
		/// Lets foreach run over the Collection through the pattern-based GetEnumerator, MoveNext
		/// and Current members, without any interface being implemented.
		/// </summary>
		public Enumerator GetEnumerator()
		{
			return new Enumerator( this );
		}

		/// <summary>
		/// A cursor over a live Collection. It holds the Collection itself rather than a snapshot
		/// of its entries.
		/// </summary>
		public class Enumerator
		{
			private int nIndex;

			private Collection m_Collection;

			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				// Starting at -1 means the first MoveNext moves the cursor to index 0.
				nIndex = -1;
			}

			/// <summary>
			/// Increments first, then compares against the current Count. With two items the calls
			/// return true, true and then false. Because Count is read on every call, entries
			/// appended during enumeration are also visited.
			/// </summary>
			public bool MoveNext()
			{
				++nIndex;
				return nIndex < m_Collection.Count;
			}

			/// <summary>
			/// Goes through the indexer, so reading Current before the first MoveNext (index -1) or
			/// after MoveNext has returned false throws ArgumentOutOfRangeException.
			/// </summary>
			public Item Current
			{
				get
				{
					return m_Collection[ nIndex ];
				}
			}
		}
	}
}
