/*
 * Holds the ten coded-entry values of one sequence item, each kept as a typed DataElement field
 * that the constructor creates and marks Optional. Callers set and read values through the Set_
 * and GetFirst_ methods, which treat each element as a single value. Read walks the groups of an
 * input Sequence and sends group 0x0008 elements, by element number, into the matching field.
 * DoWrite does the reverse: it adds each field to an output Sequence according to the field's
 * Mandatory setting and value count. Write first adds a new item to an SQ and then fills it
 * through DoWrite, while Copy builds a new Item whose fields are copies of these.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD;

namespace LorbeRio.Common.Lib.IOD.Module.SpatialFiducialsModule.ContentCreatorsIdentificationCodeSequence.PersonIdentificationCodeSequence
{
	/// <summary>
	/// This is an implementation class for the PersonIdentificationCodeSequence IOD element.
	/// This class was generated from a template.
	/// <seealso cref="LorbeRio.Common.Lib.IOD.StructureGenerator.TemplateGenerator"/>
	/// </summary>
	public class Item : ItemBase
	{

		#region Private Member

		/// <summary>
		/// Each field is assigned in Create with its tag, and is later replaced only by
		/// SetDataElement during Read or by CopyTo on a target item.
		/// </summary>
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

		#endregion

		#region Accessors

		/// <summary>
		/// Exposes the CodeValue element for work the single-value helpers below do not cover, such
		/// as several values or a different Mandatory setting.
		/// </summary>
		public SH CodeValue 
		{
			get { return m_CodeValue; }
		}

		/// <summary>
		/// Resets the element, sizes it to one value and stores the string at index 0. For example,
		/// Set_CodeValue("ABC") on an element that held two values leaves Count at 1 with "ABC" at
		/// index 0.
		/// </summary>
		public void Set_CodeValue( string value )
		{
			m_CodeValue.Empty();

			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}

		/// <summary>
		/// Returns defaultValue when the element has no values, otherwise the first value; any
		/// further values are ignored.
		/// </summary>
		public string GetFirst_CodeValue( string defaultValue )
		{
			if ( m_CodeValue.Count == 0 )
			{
				return defaultValue;
			}

			return m_CodeValue[0];
		}

		/// <summary>
		/// Throwing form of the overload above: an empty element raises ApplicationException
		/// instead of returning a default.
		/// </summary>
		public string GetFirst_CodeValue()
		{
			if ( m_CodeValue.Count == 0 )
			{
				throw new ApplicationException("CodeValue is empty");
			}

			return m_CodeValue[0];
		}


		/// <summary>
		/// The remaining accessors repeat the same pattern for each field: Set_ keeps exactly one
		/// value, GetFirst_ with a default falls back on an empty element, and GetFirst_ without
		/// one throws.
		/// </summary>
		public SH CodingSchemeDesignator 
		{
			get { return m_CodingSchemeDesignator; }
		}

		public void Set_CodingSchemeDesignator( string value )
		{
			m_CodingSchemeDesignator.Empty();

			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}

		public string GetFirst_CodingSchemeDesignator( string defaultValue )
		{
			if ( m_CodingSchemeDesignator.Count == 0 )
			{
				return defaultValue;
			}

			return m_CodingSchemeDesignator[0];
		}

		public string GetFirst_CodingSchemeDesignator()
		{
			if ( m_CodingSchemeDesignator.Count == 0 )
			{
				throw new ApplicationException("CodingSchemeDesignator is empty");
			}

			return m_CodingSchemeDesignator[0];
		}


		public SH CodingSchemeVersion 
		{
			get { return m_CodingSchemeVersion; }
		}

		public void Set_CodingSchemeVersion( string value )
		{
			m_CodingSchemeVersion.Empty();

			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}

		public string GetFirst_CodingSchemeVersion( string defaultValue )
		{
			if ( m_CodingSchemeVersion.Count == 0 )
			{
				return defaultValue;
			}

			return m_CodingSchemeVersion[0];
		}

		public string GetFirst_CodingSchemeVersion()
		{
			if ( m_CodingSchemeVersion.Count == 0 )
			{
				throw new ApplicationException("CodingSchemeVersion is empty");
			}

			return m_CodingSchemeVersion[0];
		}


		public LO CodeMeaning 
		{
			get { return m_CodeMeaning; }
		}

		public void Set_CodeMeaning( string value )
		{
			m_CodeMeaning.Empty();

			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}

		public string GetFirst_CodeMeaning( string defaultValue )
		{
			if ( m_CodeMeaning.Count == 0 )
			{
				return defaultValue;
			}

			return m_CodeMeaning[0];
		}

		public string GetFirst_CodeMeaning()
		{
			if ( m_CodeMeaning.Count == 0 )
			{
				throw new ApplicationException("CodeMeaning is empty");
			}

			return m_CodeMeaning[0];
		}


		public CS ContextIdentifier 
		{
			get { return m_ContextIdentifier; }
		}

		public void Set_ContextIdentifier( string value )
		{
			m_ContextIdentifier.Empty();

			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}

		public string GetFirst_ContextIdentifier( string defaultValue )
		{
			if ( m_ContextIdentifier.Count == 0 )
			{
				return defaultValue;
			}

			return m_ContextIdentifier[0];
		}

		public string GetFirst_ContextIdentifier()
		{
			if ( m_ContextIdentifier.Count == 0 )
			{
				throw new ApplicationException("ContextIdentifier is empty");
			}

			return m_ContextIdentifier[0];
		}


		public CS MappingResource 
		{
			get { return m_MappingResource; }
		}

		public void Set_MappingResource( string value )
		{
			m_MappingResource.Empty();

			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}

		public string GetFirst_MappingResource( string defaultValue )
		{
			if ( m_MappingResource.Count == 0 )
			{
				return defaultValue;
			}

			return m_MappingResource[0];
		}

		public string GetFirst_MappingResource()
		{
			if ( m_MappingResource.Count == 0 )
			{
				throw new ApplicationException("MappingResource is empty");
			}

			return m_MappingResource[0];
		}


		public DT ContextGroupVersion 
		{
			get { return m_ContextGroupVersion; }
		}

		/// <summary>
		/// The date-time elements follow the same pattern but take and return DicomDateTime values
		/// instead of strings.
		/// </summary>
		public void Set_ContextGroupVersion( DicomDateTime value )
		{
			m_ContextGroupVersion.Empty();

			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}

		public DicomDateTime GetFirst_ContextGroupVersion( DicomDateTime defaultValue )
		{
			if ( m_ContextGroupVersion.Count == 0 )
			{
				return defaultValue;
			}

			return m_ContextGroupVersion[0];
		}

		public DicomDateTime GetFirst_ContextGroupVersion()
		{
			if ( m_ContextGroupVersion.Count == 0 )
			{
				throw new ApplicationException("ContextGroupVersion is empty");
			}

			return m_ContextGroupVersion[0];
		}


		public CS ContextGroupExtensionFlag 
		{
			get { return m_ContextGroupExtensionFlag; }
		}

		public void Set_ContextGroupExtensionFlag( string value )
		{
			m_ContextGroupExtensionFlag.Empty();

			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}

		public string GetFirst_ContextGroupExtensionFlag( string defaultValue )
		{
			if ( m_ContextGroupExtensionFlag.Count == 0 )
			{
				return defaultValue;
			}

			return m_ContextGroupExtensionFlag[0];
		}

		public string GetFirst_ContextGroupExtensionFlag()
		{
			if ( m_ContextGroupExtensionFlag.Count == 0 )
			{
				throw new ApplicationException("ContextGroupExtensionFlag is empty");
			}

			return m_ContextGroupExtensionFlag[0];
		}


		public DT ContextGroupLocalVersion 
		{
			get { return m_ContextGroupLocalVersion; }
		}

		public void Set_ContextGroupLocalVersion( DicomDateTime value )
		{
			m_ContextGroupLocalVersion.Empty();

			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}

		public DicomDateTime GetFirst_ContextGroupLocalVersion( DicomDateTime defaultValue )
		{
			if ( m_ContextGroupLocalVersion.Count == 0 )
			{
				return defaultValue;
			}

			return m_ContextGroupLocalVersion[0];
		}

		public DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if ( m_ContextGroupLocalVersion.Count == 0 )
			{
				throw new ApplicationException("ContextGroupLocalVersion is empty");
			}

			return m_ContextGroupLocalVersion[0];
		}


		public UI ContextGroupExtensionCreatorUID 
		{
			get { return m_ContextGroupExtensionCreatorUID; }
		}

		public void Set_ContextGroupExtensionCreatorUID( string value )
		{
			m_ContextGroupExtensionCreatorUID.Empty();

			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}

		public string GetFirst_ContextGroupExtensionCreatorUID( string defaultValue )
		{
			if ( m_ContextGroupExtensionCreatorUID.Count == 0 )
			{
				return defaultValue;
			}

			return m_ContextGroupExtensionCreatorUID[0];
		}

		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if ( m_ContextGroupExtensionCreatorUID.Count == 0 )
			{
				throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");
			}

			return m_ContextGroupExtensionCreatorUID[0];
		}

		#endregion

		/// <summary>
		/// Every field is created here, so each one refers to an element before any accessor, Read
		/// or DoWrite runs.
		/// </summary>
		public Item()
		{
			Create();
		}

		#region Create
		/// <summary>
		/// Each constructor argument is the element's tag as one decimal number, (group &lt;&lt;
		/// 16) | element. For example, 524544 is 0x00080100, the group 0x0008 element 0x0100 that
		/// ReadGroup0008 sends to CodeValue. Every field starts Optional, so DoWrite emits it only
		/// once it holds a value.
		/// </summary>
		private void Create()
		{
			m_CodeValue = new SH(524544);
			m_CodeValue.Mandatory = DataElement.Mandatories.Optional;
			m_CodingSchemeDesignator = new SH(524546);
			m_CodingSchemeDesignator.Mandatory = DataElement.Mandatories.Optional;
			m_CodingSchemeVersion = new SH(524547);
			m_CodingSchemeVersion.Mandatory = DataElement.Mandatories.Optional;
			m_CodeMeaning = new LO(524548);
			m_CodeMeaning.Mandatory = DataElement.Mandatories.Optional;
			m_ContextIdentifier = new CS(524559);
			m_ContextIdentifier.Mandatory = DataElement.Mandatories.Optional;
			m_MappingResource = new CS(524549);
			m_MappingResource.Mandatory = DataElement.Mandatories.Optional;
			m_ContextGroupVersion = new DT(524550);
			m_ContextGroupVersion.Mandatory = DataElement.Mandatories.Optional;
			m_ContextGroupExtensionFlag = new CS(524555);
			m_ContextGroupExtensionFlag.Mandatory = DataElement.Mandatories.Optional;
			m_ContextGroupLocalVersion = new DT(524551);
			m_ContextGroupLocalVersion.Mandatory = DataElement.Mandatories.Optional;
			m_ContextGroupExtensionCreatorUID = new UI(524557);
			m_ContextGroupExtensionCreatorUID.Mandatory = DataElement.Mandatories.Optional;
		}
		#endregion

		/// <summary>
		/// Write an IOD element to a Sequence.
		/// </summary>
		public void Write( DataElement.SQ outputSq )
		{
			// The new item is added to the SQ before it is filled, so each call adds one item even
			// when DoWrite writes no elements into it.
			Sequence item = outputSq.AddItem();
			DoWrite( item );
		}

		public string Dump( string margin )
		{
			// not implemented at this time
			return "Unimplemented";
		}

		/// <summary>
		/// Assigns each field of the target the result of Copy on this item's matching element,
		/// replacing whatever the target held, and returns the target.
		/// </summary>
		public Item CopyTo( Item to )
		{
			// Each Copy result is cast back to the field's own element type, the same types that
			// Create builds.
			to.m_CodeValue = (DataElement.SH)m_CodeValue.Copy();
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

		/// <summary>
		/// Returns object rather than Item, so typed callers must cast; Collection.CopyTo stores
		/// the result in its untyped list as it is.
		/// </summary>
		public object Copy()
		{
			return CopyTo( new Item() );
		}

		/// <summary>
		/// Write an IOD element to a Sequence.
		/// </summary>
		public void DoWrite( Sequence outputMsg )
		{
			// Every field follows one rule. DontSend never writes it, ReqEmpty writes it even with
			// no values, and any other setting writes it only when Count > 0. With the Optional
			// default, an element with Count 0 is skipped, while one set through Set_CodeValue is
			// added. Fields are added in declaration order with the Replace duplicate flag.
			if ( m_CodeValue.Mandatory != DataElement.Mandatories.DontSend )
			{
				if ( m_CodeValue.Mandatory == DataElement.Mandatories.ReqEmpty || m_CodeValue.Count > 0 )
			{
					outputMsg.Add( m_CodeValue, Sequence.DupFlag.Replace );
				}
			}

			if ( m_CodingSchemeDesignator.Mandatory != DataElement.Mandatories.DontSend )
			{
				if ( m_CodingSchemeDesignator.Mandatory == DataElement.Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0 )
			{
					outputMsg.Add( m_CodingSchemeDesignator, Sequence.DupFlag.Replace );
				}
			}

			if ( m_CodingSchemeVersion.Mandatory != DataElement.Mandatories.DontSend )
			{
				if ( m_CodingSchemeVersion.Mandatory == DataElement.Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0 )
			{
					outputMsg.Add( m_CodingSchemeVersion, Sequence.DupFlag.Replace );
				}
			}

			if ( m_CodeMeaning.Mandatory != DataElement.Mandatories.DontSend )
			{
				if ( m_CodeMeaning.Mandatory == DataElement.Mandatories.ReqEmpty || m_CodeMeaning.Count > 0 )
			{
					outputMsg.Add( m_CodeMeaning, Sequence.DupFlag.Replace );
				}
			}

			if ( m_ContextIdentifier.Mandatory != DataElement.Mandatories.DontSend )
			{
				if ( m_ContextIdentifier.Mandatory == DataElement.Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0 )
			{
					outputMsg.Add( m_ContextIdentifier, Sequence.DupFlag.Replace );
				}
			}

			if ( m_MappingResource.Mandatory != DataElement.Mandatories.DontSend )
			{
				if ( m_MappingResource.Mandatory == DataElement.Mandatories.ReqEmpty || m_MappingResource.Count > 0 )
			{
					outputMsg.Add( m_MappingResource, Sequence.DupFlag.Replace );
				}
			}

			if ( m_ContextGroupVersion.Mandatory != DataElement.Mandatories.DontSend )
			{
				if ( m_ContextGroupVersion.Mandatory == DataElement.Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0 )
			{
					outputMsg.Add( m_ContextGroupVersion, Sequence.DupFlag.Replace );
				}
			}

			if ( m_ContextGroupExtensionFlag.Mandatory != DataElement.Mandatories.DontSend )
			{
				if ( m_ContextGroupExtensionFlag.Mandatory == DataElement.Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0 )
			{
					outputMsg.Add( m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace );
				}
			}

			if ( m_ContextGroupLocalVersion.Mandatory != DataElement.Mandatories.DontSend )
			{
				if ( m_ContextGroupLocalVersion.Mandatory == DataElement.Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0 )
			{
					outputMsg.Add( m_ContextGroupLocalVersion, Sequence.DupFlag.Replace );
				}
			}

			if ( m_ContextGroupExtensionCreatorUID.Mandatory != DataElement.Mandatories.DontSend )
			{
				if ( m_ContextGroupExtensionCreatorUID.Mandatory == DataElement.Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0 )
			{
					outputMsg.Add( m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace );
				}
			}

		}

		/// <summary>
		/// Only group 0x0008 is handled; groups with any other number are skipped without error.
		/// </summary>
		public void Read( Sequence inputMsg )
		{
			DataElement.Group group;
			ushort g;

			// Each entry of the input sequence is taken as a Group, and its group number picks the
			// reader.
			foreach ( DataElement.Group group_itr in inputMsg )
			{
				group = (DataElement.Group)group_itr;

				g = group.GroupNumber;

				switch ( g )
				{
					// 0x0008 is the upper half of every tag built in Create, so all ten fields can
					// be filled from this group.
					case 0x0008:
						ReadGroup0008( group );
						break;
				}

			}
		}

		/// <summary>
		/// Walks every data element of the group and uses only the element number from its tag,
		/// since the group is already known.
		/// </summary>
		private void ReadGroup0008( DataElement.Group group )
		{
			Type[] aType;

			foreach ( DataElement.DataElementBase de in group )
			{
				// Element numbers not listed below are ignored, and a field whose element is
				// missing from the input keeps its current value.
				ushort e = de.Tag.Element;

				switch ( e )
				{
					case 0x0100: // CodeValue
						aType = new Type[] { typeof( DataElement.SH) };
						// The field is passed by ref together with the one accepted element type,
						// so SetDataElement can put the incoming element in its place.
						SetDataElement( ref m_CodeValue, de, aType );
						break;
					case 0x0102: // CodingSchemeDesignator
						aType = new Type[] { typeof( DataElement.SH) };
						SetDataElement( ref m_CodingSchemeDesignator, de, aType );
						break;
					case 0x0103: // CodingSchemeVersion
						aType = new Type[] { typeof( DataElement.SH) };
						SetDataElement( ref m_CodingSchemeVersion, de, aType );
						break;
					case 0x0104: // CodeMeaning
						aType = new Type[] { typeof( DataElement.LO) };
						SetDataElement( ref m_CodeMeaning, de, aType );
						break;
					case 0x010F: // ContextIdentifier
						aType = new Type[] { typeof( DataElement.CS) };
						SetDataElement( ref m_ContextIdentifier, de, aType );
						break;
					case 0x0105: // MappingResource
						aType = new Type[] { typeof( DataElement.CS) };
						SetDataElement( ref m_MappingResource, de, aType );
						break;
					case 0x0106: // ContextGroupVersion
						aType = new Type[] { typeof( DataElement.DT) };
						SetDataElement( ref m_ContextGroupVersion, de, aType );
						break;
					case 0x010B: // ContextGroupExtensionFlag
						aType = new Type[] { typeof( DataElement.CS) };
						SetDataElement( ref m_ContextGroupExtensionFlag, de, aType );
						break;
					case 0x0107: // ContextGroupLocalVersion
						aType = new Type[] { typeof( DataElement.DT) };
						SetDataElement( ref m_ContextGroupLocalVersion, de, aType );
						break;
					case 0x010D: // ContextGroupExtensionCreatorUID
						aType = new Type[] { typeof( DataElement.UI) };
						SetDataElement( ref m_ContextGroupExtensionCreatorUID, de, aType );
						break;
				}
			}
		}
		/// <summary>
		/// Runs ValidateCount on each field in turn; what counts as valid is left to that method,
		/// and an exception from it stops the checks that follow.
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
}
