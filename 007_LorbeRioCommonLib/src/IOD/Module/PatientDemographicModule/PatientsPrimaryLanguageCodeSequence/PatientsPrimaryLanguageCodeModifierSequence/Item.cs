/*
 * Holds one item of the sequence as ten data elements of group 0008 and converts it to and from a
 * Sequence. The constructor creates every element with its tag and an Optional setting. Read then
 * fills the matching elements from group 0x0008 of an input message. The Set_ methods replace an
 * element's values with a single new one, and the GetFirst_ methods return the first value, with
 * or without a fallback. DoWrite decides for each element, from its Mandatory setting and value
 * count, whether it goes into the output item. CopyTo and Copy duplicate all ten elements for
 * Collection.Copy.
 */
using System;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.PatientDemographicModule.PatientsPrimaryLanguageCodeSequence.PatientsPrimaryLanguageCodeModifierSequence
{
	public class Item : ItemBase
	{
		/// <summary>
		/// Each field holds a data element whose value count may be zero; the trailing comment
		/// gives its VR and group:element tag, which match the tag passed in Create.
		/// </summary>
		private SH m_CodeValue;// SH 0008:0100
		private SH m_CodingSchemeDesignator;// SH 0008:0102
		private SH m_CodingSchemeVersion;// SH 0008:0103
		private LO m_CodeMeaning;// LO 0008:0104
		private CS m_ContextIdentifier;// CS 0008:010F
		private CS m_MappingResource;// CS 0008:0105
		private DT m_ContextGroupVersion;// DT 0008:0106
		private CS m_ContextGroupExtensionFlag;// CS 0008:010B
		private DT m_ContextGroupLocalVersion;// DT 0008:0107
		private UI m_ContextGroupExtensionCreatorUID;// UI 0008:010D

		////////////////////// Get and Set Properties //////////////////////

		public SH CodeValue
			{ get { return m_CodeValue; } }
		/// <summary>
		/// Earlier values are cleared first, then the element is sized to one slot and the value
		/// stored at index 0. A multi-valued element therefore ends up with just this one value,
		/// and a later GetFirst_ call returns it.
		/// </summary>
		public void Set_CodeValue(string value)
		{
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}
		/// <summary>
		/// Returns defaultValue only when the element holds no values; otherwise it returns the
		/// first value and ignores any later ones.
		/// </summary>
		public string GetFirst_CodeValue(string defaultValue)
		{
			if (m_CodeValue.Count == 0)
				return defaultValue;
			return m_CodeValue[0];
		}

		/// <summary>
		/// Type 1. Not empty or null, or throw ApplicationException("... is empty")
		/// </summary>
		public string GetFirst_CodeValue()
		{
			// Unlike the overload above there is no fallback, so callers must catch the exception
			// or check CodeValue.Count first when the element may be absent, for example after
			// reading input that lacked it.
			if (m_CodeValue.Count == 0)
				throw new System.ApplicationException("CodeValue is empty");
			return m_CodeValue[0];
		}

		public SH CodingSchemeDesignator
			{ get { return m_CodingSchemeDesignator; } }
		public void Set_CodingSchemeDesignator(string value)
		{
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}
		public string GetFirst_CodingSchemeDesignator(string defaultValue)
		{
			if (m_CodingSchemeDesignator.Count == 0)
				return defaultValue;
			return m_CodingSchemeDesignator[0];
		}

		/// <summary>
		/// Type 1. Not empty or null, or throw ApplicationException("... is empty")
		/// </summary>
		public string GetFirst_CodingSchemeDesignator()
		{
			if (m_CodingSchemeDesignator.Count == 0)
				throw new System.ApplicationException("CodingSchemeDesignator is empty");
			return m_CodingSchemeDesignator[0];
		}

		public SH CodingSchemeVersion
			{ get { return m_CodingSchemeVersion; } }
		public void Set_CodingSchemeVersion(string value)
		{
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}
		public string GetFirst_CodingSchemeVersion(string defaultValue)
		{
			if (m_CodingSchemeVersion.Count == 0)
				return defaultValue;
			return m_CodingSchemeVersion[0];
		}

		/// <summary>
		/// Behaves like the documented no-argument getters: an element with no values raises
		/// ApplicationException naming this field.
		/// </summary>
		public string GetFirst_CodingSchemeVersion()
		{
			if (m_CodingSchemeVersion.Count == 0)
				throw new System.ApplicationException("CodingSchemeVersion is empty");
			return m_CodingSchemeVersion[0];
		}

		public LO CodeMeaning
			{ get { return m_CodeMeaning; } }
		public void Set_CodeMeaning(string value)
		{
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}
		public string GetFirst_CodeMeaning(string defaultValue)
		{
			if (m_CodeMeaning.Count == 0)
				return defaultValue;
			return m_CodeMeaning[0];
		}

		/// <summary>
		/// Type 1. Not empty or null, or throw ApplicationException("... is empty")
		/// </summary>
		public string GetFirst_CodeMeaning()
		{
			if (m_CodeMeaning.Count == 0)
				throw new System.ApplicationException("CodeMeaning is empty");
			return m_CodeMeaning[0];
		}

		public CS ContextIdentifier
			{ get { return m_ContextIdentifier; } }
		public void Set_ContextIdentifier(string value)
		{
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}
		public string GetFirst_ContextIdentifier(string defaultValue)
		{
			if (m_ContextIdentifier.Count == 0)
				return defaultValue;
			return m_ContextIdentifier[0];
		}

		/// <summary>
		/// Type 1. Not empty or null, or throw ApplicationException("... is empty")
		/// </summary>
		public string GetFirst_ContextIdentifier()
		{
			if (m_ContextIdentifier.Count == 0)
				throw new System.ApplicationException("ContextIdentifier is empty");
			return m_ContextIdentifier[0];
		}

		public CS MappingResource
			{ get { return m_MappingResource; } }
		public void Set_MappingResource(string value)
		{
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}
		public string GetFirst_MappingResource(string defaultValue)
		{
			if (m_MappingResource.Count == 0)
				return defaultValue;
			return m_MappingResource[0];
		}

		public string GetFirst_MappingResource()
		{
			if (m_MappingResource.Count == 0)
				throw new System.ApplicationException("MappingResource is empty");
			return m_MappingResource[0];
		}

		public DT ContextGroupVersion
			{ get { return m_ContextGroupVersion; } }
		/// <summary>
		/// Same clear-then-store-one pattern as the string setters, but the element carries a
		/// DicomDateTime value.
		/// </summary>
		public void Set_ContextGroupVersion(DicomDateTime value)
		{
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}
		/// <summary>
		/// The fallback is a DicomDateTime here and is returned as given when nothing is stored.
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
		{
			if (m_ContextGroupVersion.Count == 0)
				return defaultValue;
			return m_ContextGroupVersion[0];
		}

		/// <summary>
		/// Type 1. Not empty or null, or throw ApplicationException("... is empty")
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupVersion()
		{
			if (m_ContextGroupVersion.Count == 0)
				throw new System.ApplicationException("ContextGroupVersion is empty");
			return m_ContextGroupVersion[0];
		}

		public CS ContextGroupExtensionFlag
			{ get { return m_ContextGroupExtensionFlag; } }
		public void Set_ContextGroupExtensionFlag(string value)
		{
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
		{
			if (m_ContextGroupExtensionFlag.Count == 0)
				return defaultValue;
			return m_ContextGroupExtensionFlag[0];
		}

		public string GetFirst_ContextGroupExtensionFlag()
		{
			if (m_ContextGroupExtensionFlag.Count == 0)
				throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
			return m_ContextGroupExtensionFlag[0];
		}

		public DT ContextGroupLocalVersion
			{ get { return m_ContextGroupLocalVersion; } }
		public void Set_ContextGroupLocalVersion(DicomDateTime value)
		{
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}
		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
		{
			if (m_ContextGroupLocalVersion.Count == 0)
				return defaultValue;
			return m_ContextGroupLocalVersion[0];
		}

		public DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if (m_ContextGroupLocalVersion.Count == 0)
				throw new System.ApplicationException("ContextGroupLocalVersion is empty");
			return m_ContextGroupLocalVersion[0];
		}

		public UI ContextGroupExtensionCreatorUID
			{ get { return m_ContextGroupExtensionCreatorUID; } }
		public void Set_ContextGroupExtensionCreatorUID(string value)
		{
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
				return defaultValue;
			return m_ContextGroupExtensionCreatorUID[0];
		}

		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
				throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
			return m_ContextGroupExtensionCreatorUID[0];
		}

		/// <summary>
		/// Every field is created before the instance is returned, so the getters, setters, DoWrite
		/// and CopyTo can use the elements without null checks.
		/// </summary>
		public Item()
		{
			Create();
		}

		/// <summary>
		/// Each element is built with its own tag and marked Optional. With that setting DoWrite
		/// sends it only once it holds at least one value. For example, a new Item that only had
		/// Set_CodeValue called writes just the 0x00080100 element.
		/// </summary>
		private void Create()
		{
			m_CodeValue = new SH( (DicomTag)0x00080100);
			m_CodeValue.Mandatory = Mandatories.Optional;
			m_CodingSchemeDesignator = new SH( (DicomTag)0x00080102);
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
			m_CodingSchemeVersion = new SH( (DicomTag)0x00080103);
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
			m_CodeMeaning = new LO( (DicomTag)0x00080104);
			m_CodeMeaning.Mandatory = Mandatories.Optional;
			m_ContextIdentifier = new CS( (DicomTag)0x0008010F);
			m_ContextIdentifier.Mandatory = Mandatories.Optional;
			m_MappingResource = new CS( (DicomTag)0x00080105);
			m_MappingResource.Mandatory = Mandatories.Optional;
			m_ContextGroupVersion = new DT( (DicomTag)0x00080106);
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionFlag = new CS( (DicomTag)0x0008010B);
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
			m_ContextGroupLocalVersion = new DT( (DicomTag)0x00080107);
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionCreatorUID = new UI( (DicomTag)0x0008010D);
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
		}

		public void Write( LorbeRio.Common.Lib.DataElement.SQ outputSq )
		{
			// AddItem runs before DoWrite, so every call adds exactly one item to the SQ, even
			// when all ten elements are skipped, for example when all are Optional and empty.
			Sequence outputMsg = outputSq.AddItem();

			DoWrite( outputMsg );
		}


		public string Dump( string margin )
		{
			return ("Unimplemented");
		}

		/// <summary>
		/// Each field of 'to' is replaced by the result of the matching element's Copy, cast back
		/// to its concrete VR type, so the element objects 'to' held before are discarded rather
		/// than filled.
		/// </summary>
		public Item CopyTo( Item to )
		{
			to.m_CodeValue = (SH)m_CodeValue.Copy(); // SH 0008:0100
			to.m_CodingSchemeDesignator = (SH)m_CodingSchemeDesignator.Copy(); // SH 0008:0102
			to.m_CodingSchemeVersion = (SH)m_CodingSchemeVersion.Copy(); // SH 0008:0103
			to.m_CodeMeaning = (LO)m_CodeMeaning.Copy(); // LO 0008:0104
			to.m_ContextIdentifier = (CS)m_ContextIdentifier.Copy(); // CS 0008:010F
			to.m_MappingResource = (CS)m_MappingResource.Copy(); // CS 0008:0105
			to.m_ContextGroupVersion = (DT)m_ContextGroupVersion.Copy(); // DT 0008:0106
			to.m_ContextGroupExtensionFlag = (CS)m_ContextGroupExtensionFlag.Copy(); // CS 0008:010B
			to.m_ContextGroupLocalVersion = (DT)m_ContextGroupLocalVersion.Copy(); // DT 0008:0107
			to.m_ContextGroupExtensionCreatorUID = (UI)m_ContextGroupExtensionCreatorUID.Copy(); // UI 0008:010D

			return to;
		}

		/// <summary>
		/// Returns object, so callers that need an Item must cast; Collection.CopyTo adds the
		/// result straight to an ArrayList, where no cast is needed.
		/// </summary>
		public object Copy()
		{
			return CopyTo( new Item() );
		}



		/// <summary>
		/// Elements are checked in a fixed order, and every add passes DupFlag.Replace for an
		/// element already present in outputMsg. A DontSend element is never written. A ReqEmpty
		/// element is written even with zero values. Any other setting, Optional included, writes
		/// the element only when its value count is above zero.
		/// </summary>
		public void DoWrite( Sequence outputMsg )
		{
			if( m_CodeValue.Mandatory != Mandatories.DontSend )
			{
				// Example: CodeValue marked Optional with Count 0 is skipped, with Count 1 it is
				// added, and marked ReqEmpty with Count 0 it is added with no value.
				if( m_CodeValue.Mandatory == Mandatories.ReqEmpty ||
					m_CodeValue.Count > 0 )
				{
					outputMsg.Add( m_CodeValue, Sequence.DupFlag.Replace );
				}
			}
			if( m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend )
			{
				if( m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty ||
					m_CodingSchemeDesignator.Count > 0 )
				{
					outputMsg.Add( m_CodingSchemeDesignator, Sequence.DupFlag.Replace );
				}
			}
			if( m_CodingSchemeVersion.Mandatory != Mandatories.DontSend )
			{
				if( m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty ||
					m_CodingSchemeVersion.Count > 0 )
				{
					outputMsg.Add( m_CodingSchemeVersion, Sequence.DupFlag.Replace );
				}
			}
			if( m_CodeMeaning.Mandatory != Mandatories.DontSend )
			{
				if( m_CodeMeaning.Mandatory == Mandatories.ReqEmpty ||
					m_CodeMeaning.Count > 0 )
				{
					outputMsg.Add( m_CodeMeaning, Sequence.DupFlag.Replace );
				}
			}
			if( m_ContextIdentifier.Mandatory != Mandatories.DontSend )
			{
				if( m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty ||
					m_ContextIdentifier.Count > 0 )
				{
					outputMsg.Add( m_ContextIdentifier, Sequence.DupFlag.Replace );
				}
			}
			if( m_MappingResource.Mandatory != Mandatories.DontSend )
			{
				if( m_MappingResource.Mandatory == Mandatories.ReqEmpty ||
					m_MappingResource.Count > 0 )
				{
					outputMsg.Add( m_MappingResource, Sequence.DupFlag.Replace );
				}
			}
			if( m_ContextGroupVersion.Mandatory != Mandatories.DontSend )
			{
				if( m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty ||
					m_ContextGroupVersion.Count > 0 )
				{
					outputMsg.Add( m_ContextGroupVersion, Sequence.DupFlag.Replace );
				}
			}
			if( m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend )
			{
				if( m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty ||
					m_ContextGroupExtensionFlag.Count > 0 )
				{
					outputMsg.Add( m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace );
				}
			}
			if( m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend )
			{
				if( m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty ||
					m_ContextGroupLocalVersion.Count > 0 )
				{
					outputMsg.Add( m_ContextGroupLocalVersion, Sequence.DupFlag.Replace );
				}
			}
			if( m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend )
			{
				if( m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty ||
					m_ContextGroupExtensionCreatorUID.Count > 0 )
				{
					outputMsg.Add( m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace );
				}
			}

		}

		/// <summary>
		/// Group 0008 
		/// </summary>
		private void ReadGroup0008( Group group )
		{
			// Only the element number of each tag is matched, since Read passes only group 0x0008
			// here. Element numbers not listed fall through the switch and are ignored. Each case
			// passes its field by ref together with the expected VR class, so SetDataElement can
			// replace the element held in the field.
			foreach( DataElementBase de in group )
			{
				switch( de.Tag.Element )
				{
					// The case order does not follow element numbers: 0x010F comes between 0x0104
					// and 0x0105, and 0x010B between 0x0106 and 0x0107. A switch does not depend
					// on that order.
					case (ushort)0x0100: // CodeValue ( SH, VRSpecificType = typeof(SH) )
						// A one-entry Type array naming the VR class is built anew for each
						// matching element and handed to SetDataElement along with the incoming
						// element.
						Type[] argsCodeValue = new Type[] { typeof(SH) };
						SetDataElement( ref m_CodeValue, de, argsCodeValue );
						break;
					case (ushort)0x0102: // CodingSchemeDesignator ( SH, VRSpecificType = typeof(SH) )
						Type[] argsCodingSchemeDesignator = new Type[] { typeof(SH) };
						SetDataElement( ref m_CodingSchemeDesignator, de, argsCodingSchemeDesignator );
						break;
					case (ushort)0x0103: // CodingSchemeVersion ( SH, VRSpecificType = typeof(SH) )
						Type[] argsCodingSchemeVersion = new Type[] { typeof(SH) };
						SetDataElement( ref m_CodingSchemeVersion, de, argsCodingSchemeVersion );
						break;
					case (ushort)0x0104: // CodeMeaning ( LO, VRSpecificType = typeof(LO) )
						Type[] argsCodeMeaning = new Type[] { typeof(LO) };
						SetDataElement( ref m_CodeMeaning, de, argsCodeMeaning );
						break;
					case (ushort)0x010F: // ContextIdentifier ( CS, VRSpecificType = typeof(CS) )
						Type[] argsContextIdentifier = new Type[] { typeof(CS) };
						SetDataElement( ref m_ContextIdentifier, de, argsContextIdentifier );
						break;
					case (ushort)0x0105: // MappingResource ( CS, VRSpecificType = typeof(CS) )
						Type[] argsMappingResource = new Type[] { typeof(CS) };
						SetDataElement( ref m_MappingResource, de, argsMappingResource );
						break;
					case (ushort)0x0106: // ContextGroupVersion ( DT, VRSpecificType = typeof(DT) )
						Type[] argsContextGroupVersion = new Type[] { typeof(DT) };
						SetDataElement( ref m_ContextGroupVersion, de, argsContextGroupVersion );
						break;
					case (ushort)0x010B: // ContextGroupExtensionFlag ( CS, VRSpecificType = typeof(CS) )
						Type[] argsContextGroupExtensionFlag = new Type[] { typeof(CS) };
						SetDataElement( ref m_ContextGroupExtensionFlag, de, argsContextGroupExtensionFlag );
						break;
					case (ushort)0x0107: // ContextGroupLocalVersion ( DT, VRSpecificType = typeof(DT) )
						Type[] argsContextGroupLocalVersion = new Type[] { typeof(DT) };
						SetDataElement( ref m_ContextGroupLocalVersion, de, argsContextGroupLocalVersion );
						break;
					case (ushort)0x010D: // ContextGroupExtensionCreatorUID ( UI, VRSpecificType = typeof(UI) )
						Type[] argsContextGroupExtensionCreatorUID = new Type[] { typeof(UI) };
						SetDataElement( ref m_ContextGroupExtensionCreatorUID, de, argsContextGroupExtensionCreatorUID );
						break;
				}
			}
		}


		public void Read( Sequence inputMsg )
		{
			foreach( Group group in inputMsg )
			{
				// Groups other than 0x0008 are skipped. Fields whose tags are absent from the
				// input keep their current contents, so reading into an Item that already holds
				// values mixes old and new data.
				switch( group.GroupNumber )
				{
					case (ushort)0x0008: // General Identification
						ReadGroup0008( group );
						break;
				}
			}
		}


		public void Validate()
		{
			// ValidateCount runs on all ten elements in declaration order. If one throws, the
			// remaining checks are skipped and the exception reaches Collection.Validate, which
			// then stops at that item.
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
}
