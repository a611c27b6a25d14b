#pragma warning disable 1591

// Keep the warnings about undocumented public properties and public functions disabled in this file,
// until NDoc and the complete regeneration of our data format interfaces in C# has
// made it practical to re-enable them.

using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;
namespace LorbeRio.Common.Lib.IOD.Module.GeneralImageModule.DerivationCodeSequence
{
	public class Item : ItemBase
	{
		private LorbeRio.Common.Lib.DataElement.SH m_CodeValue;	// Optional Keyword:CodeValue, [1-1]
		public LorbeRio.Common.Lib.DataElement.SH CodeValue
		{
			get
			{
				return m_CodeValue;
			}// end:get
		}// end CodeValue
		public void Set_CodeValue ( string value )
		{
			// The setter always leaves exactly one value: any earlier values are dropped, then the
			// count is set to 1 and slot 0 is filled.
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		} // end Set_CodeValue()
		/// <summary>
		/// Unlike the overload without arguments, this returns the caller's default instead of
		/// throwing when no value is set.
		/// </summary>
		public string GetFirst_CodeValue ( string defaultValue )
		{
			// If empty, return the default value
			if ( m_CodeValue.Count == 0 ) {
				return defaultValue;
			}// end:if
			return m_CodeValue[0];
		} // end GetFirst_CodeValue()
		/// <summary>
		/// Throws ApplicationException when no value has been set. Use the overload with a default
		/// for fields that may be absent.
		/// </summary>
		public string GetFirst_CodeValue ( )
		{
			// If empty, throw an exception
			if ( m_CodeValue.Count == 0 ) {
				throw new System.ApplicationException ( "CodeValue is empty" );
			}// end:if
			return m_CodeValue[0];
		} // end GetFirst_CodeValue()
		private LorbeRio.Common.Lib.DataElement.SH m_CodingSchemeDesignator;	// Optional Keyword:CodingSchemeDesignator, [1-1]
		public LorbeRio.Common.Lib.DataElement.SH CodingSchemeDesignator
		{
			get
			{
				return m_CodingSchemeDesignator;
			}// end:get
		}// end CodingSchemeDesignator
		public void Set_CodingSchemeDesignator ( string value )
		{
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		} // end Set_CodingSchemeDesignator()
		public string GetFirst_CodingSchemeDesignator ( string defaultValue )
		{
			// If empty, return the default value
			if ( m_CodingSchemeDesignator.Count == 0 ) {
				return defaultValue;
			}// end:if
			return m_CodingSchemeDesignator[0];
		} // end GetFirst_CodingSchemeDesignator()
		public string GetFirst_CodingSchemeDesignator ( )
		{
			// If empty, throw an exception
			if ( m_CodingSchemeDesignator.Count == 0 ) {
				throw new System.ApplicationException ( "CodingSchemeDesignator is empty" );
			}// end:if
			return m_CodingSchemeDesignator[0];
		} // end GetFirst_CodingSchemeDesignator()
		private LorbeRio.Common.Lib.DataElement.SH m_CodingSchemeVersion;	// Optional Keyword:CodingSchemeVersion, [1-1]
		public LorbeRio.Common.Lib.DataElement.SH CodingSchemeVersion
		{
			get
			{
				return m_CodingSchemeVersion;
			}// end:get
		}// end CodingSchemeVersion
		public void Set_CodingSchemeVersion ( string value )
		{
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		} // end Set_CodingSchemeVersion()
		public string GetFirst_CodingSchemeVersion ( string defaultValue )
		{
			// If empty, return the default value
			if ( m_CodingSchemeVersion.Count == 0 ) {
				return defaultValue;
			}// end:if
			return m_CodingSchemeVersion[0];
		} // end GetFirst_CodingSchemeVersion()
		public string GetFirst_CodingSchemeVersion ( )
		{
			// If empty, throw an exception
			if ( m_CodingSchemeVersion.Count == 0 ) {
				throw new System.ApplicationException ( "CodingSchemeVersion is empty" );
			}// end:if
			return m_CodingSchemeVersion[0];
		} // end GetFirst_CodingSchemeVersion()
		private LorbeRio.Common.Lib.DataElement.LO m_CodeMeaning;	// Optional Keyword:CodeMeaning, [1-1]
		public LorbeRio.Common.Lib.DataElement.LO CodeMeaning
		{
			get
			{
				return m_CodeMeaning;
			}// end:get
		}// end CodeMeaning
		public void Set_CodeMeaning ( string value )
		{
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		} // end Set_CodeMeaning()
		public string GetFirst_CodeMeaning ( string defaultValue )
		{
			// If empty, return the default value
			if ( m_CodeMeaning.Count == 0 ) {
				return defaultValue;
			}// end:if
			return m_CodeMeaning[0];
		} // end GetFirst_CodeMeaning()
		public string GetFirst_CodeMeaning ( )
		{
			// If empty, throw an exception
			if ( m_CodeMeaning.Count == 0 ) {
				throw new System.ApplicationException ( "CodeMeaning is empty" );
			}// end:if
			return m_CodeMeaning[0];
		} // end GetFirst_CodeMeaning()
		private LorbeRio.Common.Lib.DataElement.CS m_ContextIdentifier;	// Optional Keyword:ContextIdentifier, [1-1]
		public LorbeRio.Common.Lib.DataElement.CS ContextIdentifier
		{
			get
			{
				return m_ContextIdentifier;
			}// end:get
		}// end ContextIdentifier
		public void Set_ContextIdentifier ( string value )
		{
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		} // end Set_ContextIdentifier()
		public string GetFirst_ContextIdentifier ( string defaultValue )
		{
			// If empty, return the default value
			if ( m_ContextIdentifier.Count == 0 ) {
				return defaultValue;
			}// end:if
			return m_ContextIdentifier[0];
		} // end GetFirst_ContextIdentifier()
		public string GetFirst_ContextIdentifier ( )
		{
			// If empty, throw an exception
			if ( m_ContextIdentifier.Count == 0 ) {
				throw new System.ApplicationException ( "ContextIdentifier is empty" );
			}// end:if
			return m_ContextIdentifier[0];
		} // end GetFirst_ContextIdentifier()
		private LorbeRio.Common.Lib.DataElement.CS m_MappingResource;	// Optional Keyword:MappingResource, [1-1]
		public LorbeRio.Common.Lib.DataElement.CS MappingResource
		{
			get
			{
				return m_MappingResource;
			}// end:get
		}// end MappingResource
		public void Set_MappingResource ( string value )
		{
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		} // end Set_MappingResource()
		public string GetFirst_MappingResource ( string defaultValue )
		{
			// If empty, return the default value
			if ( m_MappingResource.Count == 0 ) {
				return defaultValue;
			}// end:if
			return m_MappingResource[0];
		} // end GetFirst_MappingResource()
		public string GetFirst_MappingResource ( )
		{
			// If empty, throw an exception
			if ( m_MappingResource.Count == 0 ) {
				throw new System.ApplicationException ( "MappingResource is empty" );
			}// end:if
			return m_MappingResource[0];
		} // end GetFirst_MappingResource()
		private LorbeRio.Common.Lib.DataElement.DT m_ContextGroupVersion;	// Optional Keyword:ContextGroupVersion, [1-1]
		public LorbeRio.Common.Lib.DataElement.DT ContextGroupVersion
		{
			get
			{
				return m_ContextGroupVersion;
			}// end:get
		}// end ContextGroupVersion
		/// <summary>
		/// Same pattern as the string setters, but the value is a DicomDateTime because the element
		/// is of type DT.
		/// </summary>
		public void Set_ContextGroupVersion ( DicomDateTime value )
		{
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		} // end Set_ContextGroupVersion()
		public DicomDateTime GetFirst_ContextGroupVersion ( DicomDateTime defaultValue )
		{
			// If empty, return the default value
			if ( m_ContextGroupVersion.Count == 0 ) {
				return defaultValue;
			}// end:if
			return m_ContextGroupVersion[0];
		} // end GetFirst_ContextGroupVersion()
		public DicomDateTime GetFirst_ContextGroupVersion ( )
		{
			// If empty, throw an exception
			if ( m_ContextGroupVersion.Count == 0 ) {
				throw new System.ApplicationException ( "ContextGroupVersion is empty" );
			}// end:if
			return m_ContextGroupVersion[0];
		} // end GetFirst_ContextGroupVersion()
		private LorbeRio.Common.Lib.DataElement.CS m_ContextGroupExtensionFlag;	// Optional Keyword:ContextGroupExtensionFlag, [1-1]
		public LorbeRio.Common.Lib.DataElement.CS ContextGroupExtensionFlag
		{
			get
			{
				return m_ContextGroupExtensionFlag;
			}// end:get
		}// end ContextGroupExtensionFlag
		public void Set_ContextGroupExtensionFlag ( string value )
		{
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		} // end Set_ContextGroupExtensionFlag()
		public string GetFirst_ContextGroupExtensionFlag ( string defaultValue )
		{
			// If empty, return the default value
			if ( m_ContextGroupExtensionFlag.Count == 0 ) {
				return defaultValue;
			}// end:if
			return m_ContextGroupExtensionFlag[0];
		} // end GetFirst_ContextGroupExtensionFlag()
		public string GetFirst_ContextGroupExtensionFlag ( )
		{
			// If empty, throw an exception
			if ( m_ContextGroupExtensionFlag.Count == 0 ) {
				throw new System.ApplicationException ( "ContextGroupExtensionFlag is empty" );
			}// end:if
			return m_ContextGroupExtensionFlag[0];
		} // end GetFirst_ContextGroupExtensionFlag()
		private LorbeRio.Common.Lib.DataElement.DT m_ContextGroupLocalVersion;	// Optional Keyword:ContextGroupLocalVersion, [1-1]
		public LorbeRio.Common.Lib.DataElement.DT ContextGroupLocalVersion
		{
			get
			{
				return m_ContextGroupLocalVersion;
			}// end:get
		}// end ContextGroupLocalVersion
		public void Set_ContextGroupLocalVersion ( DicomDateTime value )
		{
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		} // end Set_ContextGroupLocalVersion()
		public DicomDateTime GetFirst_ContextGroupLocalVersion ( DicomDateTime defaultValue )
		{
			// If empty, return the default value
			if ( m_ContextGroupLocalVersion.Count == 0 ) {
				return defaultValue;
			}// end:if
			return m_ContextGroupLocalVersion[0];
		} // end GetFirst_ContextGroupLocalVersion()
		public DicomDateTime GetFirst_ContextGroupLocalVersion ( )
		{
			// If empty, throw an exception
			if ( m_ContextGroupLocalVersion.Count == 0 ) {
				throw new System.ApplicationException ( "ContextGroupLocalVersion is empty" );
			}// end:if
			return m_ContextGroupLocalVersion[0];
		} // end GetFirst_ContextGroupLocalVersion()
		private LorbeRio.Common.Lib.DataElement.UI m_ContextGroupExtensionCreatorUID;	// Optional Keyword:ContextGroupExtensionCreatorUID, [1-1]
		public LorbeRio.Common.Lib.DataElement.UI ContextGroupExtensionCreatorUID
		{
			get
			{
				return m_ContextGroupExtensionCreatorUID;
			}// end:get
		}// end ContextGroupExtensionCreatorUID
		public void Set_ContextGroupExtensionCreatorUID ( string value )
		{
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		} // end Set_ContextGroupExtensionCreatorUID()
		public string GetFirst_ContextGroupExtensionCreatorUID ( string defaultValue )
		{
			// If empty, return the default value
			if ( m_ContextGroupExtensionCreatorUID.Count == 0 ) {
				return defaultValue;
			}// end:if
			return m_ContextGroupExtensionCreatorUID[0];
		} // end GetFirst_ContextGroupExtensionCreatorUID()
		public string GetFirst_ContextGroupExtensionCreatorUID ( )
		{
			// If empty, throw an exception
			if ( m_ContextGroupExtensionCreatorUID.Count == 0 ) {
				throw new System.ApplicationException ( "ContextGroupExtensionCreatorUID is empty" );
			}// end:if
			return m_ContextGroupExtensionCreatorUID[0];
		} // end GetFirst_ContextGroupExtensionCreatorUID()
		/// <summary>
		/// Item constructor
		/// </summary>
		public Item ( )
		{
			// Every field is created here, so the getters and setters never see a null element
			// unless one is replaced later.
			Create();
		} // end constructor()
		/// <summary>
		/// <para>Derivation Image Macro</para> <para>Create a Item of
		/// DerivationCodeSequence. for this Macro, all of the element are create
		/// except sequence element.</para>
		/// </summary>
		private void Create ( )
		{
			// Create CodeValue
			m_CodeValue = new LorbeRio.Common.Lib.DataElement.SH ( (DicomTag)0x00080100u );
			// All fields start as Optional. Under DoWrite's rule this means a field is written
			// only once it has a value.
			m_CodeValue.Mandatory = Mandatories.Optional;
			// Create CodingSchemeDesignator
			m_CodingSchemeDesignator = new LorbeRio.Common.Lib.DataElement.SH ( (DicomTag)0x00080102u );
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
			// Create CodingSchemeVersion
			m_CodingSchemeVersion = new LorbeRio.Common.Lib.DataElement.SH ( (DicomTag)0x00080103u );
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
			// Create CodeMeaning
			m_CodeMeaning = new LorbeRio.Common.Lib.DataElement.LO ( (DicomTag)0x00080104u );
			m_CodeMeaning.Mandatory = Mandatories.Optional;
			// Create ContextIdentifier
			m_ContextIdentifier = new LorbeRio.Common.Lib.DataElement.CS ( (DicomTag)0x0008010Fu );
			m_ContextIdentifier.Mandatory = Mandatories.Optional;
			// Create MappingResource
			m_MappingResource = new LorbeRio.Common.Lib.DataElement.CS ( (DicomTag)0x00080105u );
			m_MappingResource.Mandatory = Mandatories.Optional;
			// Create ContextGroupVersion
			m_ContextGroupVersion = new LorbeRio.Common.Lib.DataElement.DT ( (DicomTag)0x00080106u );
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;
			// Create ContextGroupExtensionFlag
			m_ContextGroupExtensionFlag = new LorbeRio.Common.Lib.DataElement.CS ( (DicomTag)0x0008010Bu );
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
			// Create ContextGroupLocalVersion
			m_ContextGroupLocalVersion = new LorbeRio.Common.Lib.DataElement.DT ( (DicomTag)0x00080107u );
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
			// Create ContextGroupExtensionCreatorUID
			m_ContextGroupExtensionCreatorUID = new LorbeRio.Common.Lib.DataElement.UI ( (DicomTag)0x0008010Du );
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
		} // end Create()
		/// <summary>
		/// Public Write function, overrides abstract base Write function to allow
		/// writing either DataSet or Message formats.
		/// note: This code could be made a bit more efficient.
		/// </summary>
		/// <param name="outputSq"> reference to a Series to write to. </param>
		public void Write ( LorbeRio.Common.Lib.DataElement.SQ outputSq )
		{
			// Every call adds a new item to outputSq. Calling Write twice on the same sequence
			// produces two items, not one.
			LorbeRio.Common.Lib.DataElement.Sequence seq = outputSq.AddItem();
			DoWrite ( seq );
		} // end Write()
		/// <summary>
		/// Child item of sequence Collection dumper
		/// </summary>
		/// <returns> string </returns>
		public string Dump ( string margin )
		{
			return "Unimplemented";
		} // end Dump();
		/// <summary>
		/// <para>Copy the Item object to 'to' Item object.</para> <para>Note: This
		/// method is do not type safe.</para> <para>So it must be return value type
		/// cast.</para>
		/// </summary>
		/// <param name="to"> Copy to </param>
		public Item CopyTo ( Item to )
		{
			// Every field is replaced by its own Copy(), so the target does not share element
			// objects with this item. Any field added to the class must also be added here, or
			// copies will keep the target's previous value for it.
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
		} // end CopyTo()
		/// <summary>
		/// Copy the Item object.
		/// </summary>
		/// <returns> object Copyed Item object. </returns>
		public object Copy ( )
		{
			// The new Item already has every field created, so CopyTo only overwrites fields and
			// never meets a null one.
			return this.CopyTo ( new Item ( ) );
		} // end Copy()
		/// <summary>
		/// Public Write function, overrides abstract base Write function to allow
		/// writing either DataSet or Message formats.
		/// note: This code could be made a bit more efficient.
		/// </summary>
		/// <param name="outputMsg"> reference to a Sequence to write to. </param>
		public void DoWrite ( LorbeRio.Common.Lib.DataElement.Sequence outputMsg )
		{
			// Each element follows the same three-way rule. A DontSend element is never written. A
			// ReqEmpty element is written even with no values. Any other element is written only
			// when it holds at least one value. So an unset optional field is left out instead of
			// being sent empty.
			if ( m_CodeValue.Mandatory != Mandatories.DontSend ) {
				// Writing with ReqEmpty covers elements that must be present but may be empty.
				// Count alone would drop those elements.
				if( m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0 )
					outputMsg.Add( m_CodeValue, Sequence.DupFlag.Replace );
			}// end:if
			if ( m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend ) {
				if( m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0 )
					outputMsg.Add( m_CodingSchemeDesignator, Sequence.DupFlag.Replace );
			}// end:if
			if ( m_CodingSchemeVersion.Mandatory != Mandatories.DontSend ) {
				if( m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0 )
					outputMsg.Add( m_CodingSchemeVersion, Sequence.DupFlag.Replace );
			}// end:if
			if ( m_CodeMeaning.Mandatory != Mandatories.DontSend ) {
				if( m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0 )
					outputMsg.Add( m_CodeMeaning, Sequence.DupFlag.Replace );
			}// end:if
			if ( m_ContextIdentifier.Mandatory != Mandatories.DontSend ) {
				if( m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0 )
					outputMsg.Add( m_ContextIdentifier, Sequence.DupFlag.Replace );
			}// end:if
			if ( m_MappingResource.Mandatory != Mandatories.DontSend ) {
				if( m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0 )
					outputMsg.Add( m_MappingResource, Sequence.DupFlag.Replace );
			}// end:if
			if ( m_ContextGroupVersion.Mandatory != Mandatories.DontSend ) {
				if( m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0 )
					outputMsg.Add( m_ContextGroupVersion, Sequence.DupFlag.Replace );
			}// end:if
			if ( m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend ) {
				if( m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0 )
					outputMsg.Add( m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace );
			}// end:if
			if ( m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend ) {
				if( m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0 )
					outputMsg.Add( m_ContextGroupLocalVersion, Sequence.DupFlag.Replace );
			}// end:if
			if ( m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend ) {
				if( m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0 )
					outputMsg.Add( m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace );
			}// end:if
		} // end DoWrite()
		private void ReadGroup0008 ( LorbeRio.Common.Lib.DataElement.Group group )
		{
			// Element ids that match none of the cases below are skipped. An unknown element in
			// group 0x8 therefore leaves the item unchanged.
			foreach ( LorbeRio.Common.Lib.DataElement.DataElementBase de in group ) {
				ushort elementId = de.Tag.Element;
				switch ( elementId ) {
					case 0x100:	// SH
					{
						System.Type[] types = new System.Type[]{
							typeof(LorbeRio.Common.Lib.DataElement.SH)
						}; // end types[]
						// The types array lists the element classes allowed for this field.
						// SetDataElement receives the field by ref, so the field can be replaced
						// by the element read from the input.
						SetDataElement( ref m_CodeValue, de, types );
					}
					break;
					case 0x102:	// SH
					{
						System.Type[] types = new System.Type[]{
							typeof(LorbeRio.Common.Lib.DataElement.SH)
						}; // end types[]
						SetDataElement( ref m_CodingSchemeDesignator, de, types );
					}
					break;
					case 0x103:	// SH
					{
						System.Type[] types = new System.Type[]{
							typeof(LorbeRio.Common.Lib.DataElement.SH)
						}; // end types[]
						SetDataElement( ref m_CodingSchemeVersion, de, types );
					}
					break;
					case 0x104:	// LO
					{
						System.Type[] types = new System.Type[]{
							typeof(LorbeRio.Common.Lib.DataElement.LO)
						}; // end types[]
						SetDataElement( ref m_CodeMeaning, de, types );
					}
					break;
					case 0x10F:	// CS
					{
						System.Type[] types = new System.Type[]{
							typeof(LorbeRio.Common.Lib.DataElement.CS)
						}; // end types[]
						SetDataElement( ref m_ContextIdentifier, de, types );
					}
					break;
					case 0x105:	// CS
					{
						System.Type[] types = new System.Type[]{
							typeof(LorbeRio.Common.Lib.DataElement.CS)
						}; // end types[]
						SetDataElement( ref m_MappingResource, de, types );
					}
					break;
					case 0x106:	// DT
					{
						System.Type[] types = new System.Type[]{
							typeof(LorbeRio.Common.Lib.DataElement.DT)
						}; // end types[]
						SetDataElement( ref m_ContextGroupVersion, de, types );
					}
					break;
					case 0x10B:	// CS
					{
						System.Type[] types = new System.Type[]{
							typeof(LorbeRio.Common.Lib.DataElement.CS)
						}; // end types[]
						SetDataElement( ref m_ContextGroupExtensionFlag, de, types );
					}
					break;
					case 0x107:	// DT
					{
						System.Type[] types = new System.Type[]{
							typeof(LorbeRio.Common.Lib.DataElement.DT)
						}; // end types[]
						SetDataElement( ref m_ContextGroupLocalVersion, de, types );
					}
					break;
					case 0x10D:	// UI
					{
						System.Type[] types = new System.Type[]{
							typeof(LorbeRio.Common.Lib.DataElement.UI)
						}; // end types[]
						SetDataElement( ref m_ContextGroupExtensionCreatorUID, de, types );
					}
					break;
				} // end switch
			} // end foreach
		} // end ReadGroup0008()
		public void Read ( LorbeRio.Common.Lib.DataElement.Sequence inputMsg )
		{
			// Only group 0x8 is read. All the elements of this item live in that group, so
			// elements from other groups are ignored silently.
			foreach ( LorbeRio.Common.Lib.DataElement.Group group in inputMsg ) {
				ushort groupId = group.GroupNumber;
				switch( groupId ) {
					case 0x8:
						ReadGroup0008(group);
					break;
				} // end switch
			}// end foreach
		} // end Read
		/// <summary>
		/// Only the value count of each field is checked here. The check is done through
		/// ValidateCount on every element, whether or not it holds a value.
		/// </summary>
		public void Validate()
		{
			m_CodeValue.ValidateCount ();
			m_CodingSchemeDesignator.ValidateCount ();
			m_CodingSchemeVersion.ValidateCount ();
			m_CodeMeaning.ValidateCount ();
			m_ContextIdentifier.ValidateCount ();
			m_MappingResource.ValidateCount ();
			m_ContextGroupVersion.ValidateCount ();
			m_ContextGroupExtensionFlag.ValidateCount ();
			m_ContextGroupLocalVersion.ValidateCount ();
			m_ContextGroupExtensionCreatorUID.ValidateCount ();
		}// end Validdate()
	} // end class Item
	/// <summary>
	/// <para>Collection of DerivationCodeSequence objects.</para> <para>This object
	/// fairly closely resembles arrays, but is more elegant.</para> <para>In
	/// addition to the basic array access, it supports read and write operations to
	/// different sources and destinations.</para> <para>We
	/// are trying to keep the interface similar to that of IList, but this
	/// encountered some problems, and we've opted to write our own interface.</para>
	/// </summary>
	public class Collection
	{
		///<summary>Accesses items of the collection</summary>
		public Item this[int index]
		{
			get
			{
			
				// Bounds are checked here, so a bad index raises ArgumentOutOfRangeException
				// naming the index instead of an ArrayList error.
				if( ( index < 0 ) || ( index >= m_Items.Count ) ){
					string constructorArgs = String.Format ( "Sequence DerivationCodeSequence element #{0} does not exist", index.ToString() );
					throw new System.ArgumentOutOfRangeException ("index", (object)index, constructorArgs );
				}// end:if
				return (Item)(m_Items[index]);
			}// end get
			set
			{
				if ( (index < 0 ) || (index >= m_Items.Count ) ){
					string constructorArgs = String.Format ( "Sequence DerivationCodeSequence element #{0} does not exist", index.ToString() );
					throw new System.ArgumentOutOfRangeException ("index", (object)index, constructorArgs );
				}// end:if
				// Replaces the item in place and does not copy it. The caller and the collection
				// then share the same Item.
				m_Items[index] = value;
			} // end set
		} // end this 
		private ArrayList m_Items = new ArrayList();
		/// <summary>
		/// Starts as Unspecified. Nothing in this class reads this value when writing.
		/// </summary>
		private Mandatories m_Mandatory = Mandatories.Unspecified; 
		public Mandatories Mandatory
		{
			get
			{
				return m_Mandatory;
			}// end get
			set
			{
				m_Mandatory = value;
			} // end set
		} // end Mandatory

		public Item Append ()
		{
			Item newItem = new Item ();
			return Append( newItem );
		} // end Append()
		
		///<summary>Append an item on the end of the collection</summary>
		///<note>The Add function will not work right on anything other than
		///simple arrays.  It is similar to Append, and is provided because
		///the helper macros use the array-like function.</note>
		public Item Append( Item value  )
		{
			// The item is stored by reference, not copied. Later changes through the returned Item
			// show up in the collection.
			m_Items.Add( value );
			return value;
		} // end Add()

		///<summary>Return the number of elements in the collection</summary>
		public int Count
		{
			get
			{
				return m_Items.Count;
			} // end get
		} // end Count
		/// <summary>
		/// Sequence DerivationCodeSequence dumper
		/// </summary>
		/// <returns> string </returns>
		public string Dump ( string margin )
		{
		    try
		    {
				StringBuilder sb = new StringBuilder();
				sb.Append ( margin + "DerivationCodeSequence\r\n");
				int index = 0;
				// Items are numbered from 0 in the dump. Each item's own dump is indented four
				// spaces beyond the margin.
				foreach (Item item in m_Items) {
					sb.Append ( margin + "  Item "+ index.ToString() + "\r\n" );
					index ++;
					sb.Append ( margin + "  " + item.Dump(margin + "    ") );
				} // end while
				return (sb.ToString());
			}
			catch(Exception error)
			{ 
				// Any exception while dumping is logged at Error level when that level is on. A
				// fixed marker string is returned instead of the exception, so a dump never
				// throws.
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				{
					LogMsg.Error(LogInfo.Subsystem, error);
				} // end:if
				
				return "*** Dump Error ***";
			} // end catch
		} // end Dump();
		/// <summary>
		/// DicomDataSet Item loop valudator.
		/// </summary>
		public void Validate ()
		{
			// The count is taken once, before the loop. Each item is fetched through the checked
			// indexer.
			for( int index = m_Items.Count, i = 0 ; i < index; ++i ) {
				this[i].Validate();
			} // end for
		} // end Validate
		/// <summary>
		/// Public Read function, for Datasets
		/// </summary>
		/// <param name="inputSq"></param>
		public void Read ( LorbeRio.Common.Lib.DataElement.SQ inputSq )
		{
			Item item;
			// Items are appended after any that are already present, so reading into a non-empty
			// collection adds to it. Call Clear first to replace the contents.
			foreach( LorbeRio.Common.Lib.DataElement.Sequence seq in inputSq ) {
				item = new Item ();
				item.Read( seq );
				m_Items.Add ( item );
			} // end foreach
		}// end Read()
		/// <summary>
		/// Public Write function, overrides abstract base Write function to allow
		/// writing either DataSet or Message formats.
		/// </summary>
		/// <param name="outputSq"> reference to a Series to write to. </param>
		/// note: This code could be made a bit more efficient.
		public void Write ( LorbeRio.Common.Lib.DataElement.SQ outputSq )
		{
			foreach( Item item in m_Items ) { 
				item.Write ( outputSq );
			} // end foreach
		} // end Write()
		/// <summary>
		/// Write this all to a message
		/// </summary>
		/// <param name="outputMsg"></param>
		public void Write ( LorbeRio.Common.Lib.DataElement.Sequence outputMsg )
		{
			// Items are written into a fresh sequence element under this one tag. Adding it with
			// Replace means that writing twice to the same message replaces the earlier sequence,
			// so items are not appended to it.
			LorbeRio.Common.Lib.DataElement.SQ newSQ = new LorbeRio.Common.Lib.DataElement.SQ ( (DicomTag)0x00089215u );
			this.Write ( newSQ );
			outputMsg.Add ( newSQ, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace );
		} // end Write()
		/// <summary>
		/// <para>Copy the Collection objecxt to 'to' object.</para> <para>Note: This
		/// method is do not type safe.</para> <para>So it must be return value type
		/// cast.</para>
		/// </summary>
		/// <param name="to"> Copy to </param>
		public Collection CopyTo ( Collection to )
		{
			foreach( Item item in m_Items ) {
				// Each item is deep-copied through Item.Copy. The items are added after whatever
				// 'to' already holds.
				to.m_Items.Add( item.Copy() );
			} // end foreach
			return to;
		} // end CopyTo()
		/// <summary>
		/// Copy the Collection object.
		/// </summary>
		/// <returns> object Copyed Collection object. </returns>
		public Collection Copy ()
		{
			return this.CopyTo ( new Collection () );
		} // end Copy()
		/// <remarks>
		/// <para>Destroy all the items in this collection. </para>
		/// </remarks>
		public void Clear ()
		{
			m_Items.Clear();
		} // end Clear()
		/// <remarks>
		/// <para>Collection GetEnumerator.</para>
		/// </remarks>
		public Collection.Enumerator GetEnumerator()
		{
			return new Collection.Enumerator( this );
		} // end GetEnumerator()
		/// <remarks>
		/// <para>Enumerator Class. This use for 'foreach' block. </para>
		/// </remarks>
		/// <example>
		/// <code>foreach ( DerivationCodeSequence.Item item in DerivationCodeSequences ) { }</code>
		/// </example>
		public class Enumerator
		{
		    /// <remarks>
		    /// <para>Constructor.</para>
		    /// </remarks>
		    /// <param name="collection">DerivationCodeSequence.Collection class instance.</param>
		    public Enumerator ( Collection collection )
		    {
		    	m_Collection = collection;
		    	// Starts at -1 so that the first MoveNext moves to index 0. Reading Current before
		    	// MoveNext throws through the checked indexer.
		    	nIndex = -1;    
		    } // end Enumerator()
		    /// <remarks>
		    /// <para>Increment the index in the collection and return whether or not it
		    /// is past the end</para>
		    /// </remarks>
			public bool MoveNext ()
			{
				nIndex++;
				// The count is read on every step, so items appended during a foreach are visited.
				// Clear during a foreach ends the loop at the next step.
				return ( nIndex < m_Collection.Count );
			}// end MoveNext()

			/// <remarks>
			/// <para>The resource item of the collection. </para>
			/// </remarks>
			public Item Current {
				get
				{	
					// Past the end, this throws ArgumentOutOfRangeException from the indexer.
					return m_Collection[nIndex];
				}// end get
			} // end current

			private int nIndex;
			private Collection m_Collection;
		} // end class enumerator
	} // end class Collection
} // end namespace DerivationCodeSequence
#pragma warning restore 1591
