/*
 * Holds one item of a concept code sequence nested inside a series directory record: ten
 * coded-entry data elements, each an element object bound to its tag. The constructor runs Create,
 * which builds every element and marks it Optional, so all fields are set before any accessor is
 * used. Read walks the groups of an input Sequence, and ReadGroup0008 maps each element number
 * onto the matching field through base.SetDataElement. Write adds a new item to an output SQ, and
 * DoWrite fills it, skipping elements whose Mandatory setting or value count rules them out.
 * CopyTo and Copy duplicate the item element by element, and Validate runs a count check on each
 * field.
 */
namespace LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptCodeSequence
{
	using System;
	using LorbeRio.Common.Lib.DataElement;
	using LorbeRio.Common.Lib.IOD;
	using LorbeRio.Common.Lib.IOD.Module;

	/// <summary>
	/// Concept Code Sequence item of the Series Directory Record
	/// </summary>
	public class Item: ItemBase
	{
		#region Fields

		/// <summary>
		/// Each field is filled by Create, so none is null once the constructor has run; CopyTo on
		/// a target item and SetDataElement during Read (by ref) may replace the object a field
		/// points to.
		/// </summary>
		private SH   m_CodeValue;
		private SH   m_CodingSchemeDesignator;
		private SH   m_CodingSchemeVersion;
		private LO   m_CodeMeaning;
		private CS   m_ContextIdentifier;
		private CS   m_MappingResource;
		/// <summary>
		/// The two DT fields carry DicomDateTime values, so their setters and getters take and
		/// return DicomDateTime instead of string.
		/// </summary>
		private DT   m_ContextGroupVersion;
		private CS   m_ContextGroupExtensionFlag;
		private DT   m_ContextGroupLocalVersion;
		private UI   m_ContextGroupExtensionCreatorUID;

		#endregion Fields

		#region Properties

		/// <summary>
		/// The property hands out the element object itself, so a caller can change its values or
		/// its Mandatory setting directly, and DoWrite will see those changes because it reads the
		/// same field.
		/// </summary>
		public SH CodeValue
		{
			get
			{
				return this.m_CodeValue;
			}
		}
		
		/// <summary>
		/// Empty runs first so that earlier values do not survive; then Count = 1 makes a single
		/// slot that index 0 fills. For example, an element holding "A" and "B" holds only "C"
		/// after Set_CodeValue("C"). Every Set_ method below follows this three-step pattern.
		/// </summary>
		public void Set_CodeValue( string value )
		{
			this.m_CodeValue.Empty();
			this.m_CodeValue.Count = 1;
			this.m_CodeValue[0] = value;
		}
		
		/// <summary>
		/// When the element holds no values, defaultValue comes back unchanged; otherwise only
		/// index 0 is returned and any later values are ignored. With Count 0 and default "X" the
		/// result is "X"; with values "A","B" the result is "A".
		/// </summary>
		public string GetFirst_CodeValue( string defaultValue )
		{
			return (this.m_CodeValue.Count == 0) ?
				defaultValue :
				this.m_CodeValue[0];
		}
		
		/// <summary>
		/// Use this form only when a value must be present: a zero count throws
		/// ApplicationException naming the element, where the overload above would fall back to a
		/// default.
		/// </summary>
		public string GetFirst_CodeValue()
		{
			if ( this.m_CodeValue.Count == 0 )
				throw new ApplicationException( "CodeValue is empty" );

			return this.m_CodeValue[0];
		}
		

		public SH CodingSchemeDesignator
		{
			get
			{
				return this.m_CodingSchemeDesignator;
			}
		}
		
		public void Set_CodingSchemeDesignator( string value )
		{
			this.m_CodingSchemeDesignator.Empty();
			this.m_CodingSchemeDesignator.Count = 1;
			this.m_CodingSchemeDesignator[0] = value;
		}
		
		public string GetFirst_CodingSchemeDesignator( string defaultValue )
		{
			return (this.m_CodingSchemeDesignator.Count == 0) ?
				defaultValue :
				this.m_CodingSchemeDesignator[0];
		}
		
		public string GetFirst_CodingSchemeDesignator()
		{
			if ( this.m_CodingSchemeDesignator.Count == 0 )
				throw new ApplicationException( "CodingSchemeDesignator is empty" );

			return this.m_CodingSchemeDesignator[0];
		}
		

		public SH CodingSchemeVersion
		{
			get
			{
				return this.m_CodingSchemeVersion;
			}
		}
		
		public void Set_CodingSchemeVersion( string value )
		{
			this.m_CodingSchemeVersion.Empty();
			this.m_CodingSchemeVersion.Count = 1;
			this.m_CodingSchemeVersion[0] = value;
		}
		
		public string GetFirst_CodingSchemeVersion( string defaultValue )
		{
			return (this.m_CodingSchemeVersion.Count == 0) ?
				defaultValue :
				this.m_CodingSchemeVersion[0];
		}
		
		public string GetFirst_CodingSchemeVersion()
		{
			if ( this.m_CodingSchemeVersion.Count == 0 )
				throw new ApplicationException( "CodingSchemeVersion is empty" );

			return this.m_CodingSchemeVersion[0];
		}
		

		public LO CodeMeaning
		{
			get
			{
				return this.m_CodeMeaning;
			}
		}
		
		public void Set_CodeMeaning( string value )
		{
			this.m_CodeMeaning.Empty();
			this.m_CodeMeaning.Count = 1;
			this.m_CodeMeaning[0] = value;
		}
		
		public string GetFirst_CodeMeaning( string defaultValue )
		{
			return (this.m_CodeMeaning.Count == 0) ?
				defaultValue :
				this.m_CodeMeaning[0];
		}
		
		public string GetFirst_CodeMeaning()
		{
			if ( this.m_CodeMeaning.Count == 0 )
				throw new ApplicationException( "CodeMeaning is empty" );

			return this.m_CodeMeaning[0];
		}
		

		public CS ContextIdentifier
		{
			get
			{
				return this.m_ContextIdentifier;
			}
		}
		
		public void Set_ContextIdentifier( string value )
		{
			this.m_ContextIdentifier.Empty();
			this.m_ContextIdentifier.Count = 1;
			this.m_ContextIdentifier[0] = value;
		}
		
		public string GetFirst_ContextIdentifier( string defaultValue )
		{
			return (this.m_ContextIdentifier.Count == 0) ?
				defaultValue :
				this.m_ContextIdentifier[0];
		}
		
		public string GetFirst_ContextIdentifier()
		{
			if ( this.m_ContextIdentifier.Count == 0 )
				throw new ApplicationException( "ContextIdentifier is empty" );

			return this.m_ContextIdentifier[0];
		}
		

		public CS MappingResource
		{
			get
			{
				return this.m_MappingResource;
			}
		}
		
		public void Set_MappingResource( string value )
		{
			this.m_MappingResource.Empty();
			this.m_MappingResource.Count = 1;
			this.m_MappingResource[0] = value;
		}
		
		public string GetFirst_MappingResource( string defaultValue )
		{
			return (this.m_MappingResource.Count == 0) ?
				defaultValue :
				this.m_MappingResource[0];
		}
		
		public string GetFirst_MappingResource()
		{
			if ( this.m_MappingResource.Count == 0 )
				throw new ApplicationException( "MappingResource is empty" );

			return this.m_MappingResource[0];
		}
		

		public DT ContextGroupVersion
		{
			get
			{
				return this.m_ContextGroupVersion;
			}
		}
		
		/// <summary>
		/// Same Empty, Count, index-0 sequence as the string setters, but it stores a
		/// DicomDateTime, the value type the DT element is indexed with.
		/// </summary>
		public void Set_ContextGroupVersion( DicomDateTime value )
		{
			this.m_ContextGroupVersion.Empty();
			this.m_ContextGroupVersion.Count = 1;
			this.m_ContextGroupVersion[0] = value;
		}
		
		/// <summary>
		/// Same default-or-first rule as the string getters; the default is a DicomDateTime, so
		/// callers pick their own placeholder date-time for the empty case.
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupVersion( DicomDateTime defaultValue )
		{
			return (this.m_ContextGroupVersion.Count == 0) ?
				defaultValue :
				this.m_ContextGroupVersion[0];
		}
		
		public DicomDateTime GetFirst_ContextGroupVersion()
		{
			if ( this.m_ContextGroupVersion.Count == 0 )
				throw new ApplicationException( "ContextGroupVersion is empty" );

			return this.m_ContextGroupVersion[0];
		}
		

		public CS ContextGroupExtensionFlag
		{
			get
			{
				return this.m_ContextGroupExtensionFlag;
			}
		}
		
		public void Set_ContextGroupExtensionFlag( string value )
		{
			this.m_ContextGroupExtensionFlag.Empty();
			this.m_ContextGroupExtensionFlag.Count = 1;
			this.m_ContextGroupExtensionFlag[0] = value;
		}
		
		public string GetFirst_ContextGroupExtensionFlag( string defaultValue )
		{
			return (this.m_ContextGroupExtensionFlag.Count == 0) ?
				defaultValue :
				this.m_ContextGroupExtensionFlag[0];
		}
		
		public string GetFirst_ContextGroupExtensionFlag()
		{
			if ( this.m_ContextGroupExtensionFlag.Count == 0 )
				throw new ApplicationException( "ContextGroupExtensionFlag is empty" );

			return this.m_ContextGroupExtensionFlag[0];
		}
		

		public DT ContextGroupLocalVersion
		{
			get
			{
				return this.m_ContextGroupLocalVersion;
			}
		}
		
		public void Set_ContextGroupLocalVersion( DicomDateTime value )
		{
			this.m_ContextGroupLocalVersion.Empty();
			this.m_ContextGroupLocalVersion.Count = 1;
			this.m_ContextGroupLocalVersion[0] = value;
		}
		
		public DicomDateTime GetFirst_ContextGroupLocalVersion( DicomDateTime defaultValue )
		{
			return (this.m_ContextGroupLocalVersion.Count == 0) ?
				defaultValue :
				this.m_ContextGroupLocalVersion[0];
		}
		
		public DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if ( this.m_ContextGroupLocalVersion.Count == 0 )
				throw new ApplicationException( "ContextGroupLocalVersion is empty" );

			return this.m_ContextGroupLocalVersion[0];
		}
		

		/// <summary>
		/// The UID element is read and written as a plain string through the same single-value
		/// accessors as the SH, LO and CS fields.
		/// </summary>
		public UI ContextGroupExtensionCreatorUID
		{
			get
			{
				return this.m_ContextGroupExtensionCreatorUID;
			}
		}
		
		public void Set_ContextGroupExtensionCreatorUID( string value )
		{
			this.m_ContextGroupExtensionCreatorUID.Empty();
			this.m_ContextGroupExtensionCreatorUID.Count = 1;
			this.m_ContextGroupExtensionCreatorUID[0] = value;
		}
		
		public string GetFirst_ContextGroupExtensionCreatorUID( string defaultValue )
		{
			return (this.m_ContextGroupExtensionCreatorUID.Count == 0) ?
				defaultValue :
				this.m_ContextGroupExtensionCreatorUID[0];
		}
		
		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if ( this.m_ContextGroupExtensionCreatorUID.Count == 0 )
				throw new ApplicationException( "ContextGroupExtensionCreatorUID is empty" );

			return this.m_ContextGroupExtensionCreatorUID[0];
		}
		



		#endregion Properties

		#region Constructors/Destructors

		/// <summary>
		/// The Concept Code Sq item.
		/// </summary>
		public Item()
		{
			// Create must run here, before anything else, because every accessor, DoWrite, CopyTo
			// and Validate dereferences the fields without a null check.
			this.Create();
		}
		
		

		#endregion Constructors/Destructors

		#region Methods

	    private void Create()
		{
			// Each element is tied to its tag at creation; the element numbers used here match the
			// cases in ReadGroup0008. Marking all ten as Optional means that DoWrite sends one
			// only when it has at least one value.
			this.m_CodeValue = new SH(new DicomTag(0x0008, 0x0100));
			this.m_CodeValue.Mandatory = Mandatories.Optional;
			this.m_CodingSchemeDesignator = new SH(new DicomTag(0x0008, 0x0102));
			this.m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
			this.m_CodingSchemeVersion = new SH(new DicomTag(0x0008, 0x0103));
			this.m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
			this.m_CodeMeaning = new LO(new DicomTag(0x0008, 0x0104));
			this.m_CodeMeaning.Mandatory = Mandatories.Optional;
			this.m_ContextIdentifier = new CS(new DicomTag(0x0008, 0x010F));
			this.m_ContextIdentifier.Mandatory = Mandatories.Optional;
			this.m_MappingResource = new CS(new DicomTag(0x0008, 0x0105));
			this.m_MappingResource.Mandatory = Mandatories.Optional;
			this.m_ContextGroupVersion = new DT(new DicomTag(0x0008, 0x0106));
			this.m_ContextGroupVersion.Mandatory = Mandatories.Optional;
			this.m_ContextGroupExtensionFlag = new CS(new DicomTag(0x0008, 0x010B));
			this.m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
			this.m_ContextGroupLocalVersion = new DT(new DicomTag(0x0008, 0x0107));
			this.m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
			this.m_ContextGroupExtensionCreatorUID = new UI(new DicomTag(0x0008, 0x010D));
			this.m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
		}

		/// <summary>
		/// AddItem creates a new item in outputSq, and DoWrite fills it. Each call appends another
		/// item, so calling Write twice on the same SQ produces two items with the same contents.
		/// </summary>
		public void Write( SQ outputSq )
		{
			Sequence outputMsg = outputSq.AddItem();
			this.DoWrite( outputMsg );
		}

		public string Dump( string margin )
		{
			return "Unimplemented";
		}

		#region IDicom Members

		/// <summary>
		/// Each of the target's fields is set to this item's element's Copy result, cast back to
		/// its element type. The target's previous element objects are no longer referenced by it,
		/// and the target is returned so that Copy can hand it straight back.
		/// </summary>
		public Item CopyTo( Item to )
		{
			to.m_CodeValue = (SH)this.m_CodeValue.Copy();
			to.m_CodingSchemeDesignator = (SH)this.m_CodingSchemeDesignator.Copy();
			to.m_CodingSchemeVersion = (SH)this.m_CodingSchemeVersion.Copy();
			to.m_CodeMeaning = (LO)this.m_CodeMeaning.Copy();
			to.m_ContextIdentifier = (CS)this.m_ContextIdentifier.Copy();
			to.m_MappingResource = (CS)this.m_MappingResource.Copy();
			to.m_ContextGroupVersion = (DT)this.m_ContextGroupVersion.Copy();
			to.m_ContextGroupExtensionFlag = (CS)this.m_ContextGroupExtensionFlag.Copy();
			to.m_ContextGroupLocalVersion = (DT)this.m_ContextGroupLocalVersion.Copy();
			to.m_ContextGroupExtensionCreatorUID = (UI)this.m_ContextGroupExtensionCreatorUID.Copy();

			return to;
		}

		/// <summary>
		/// new Item() runs Create first, and CopyTo then replaces all ten of those freshly built
		/// elements, so the result's contents come only from this item.
		/// </summary>
		public object Copy()
		{
			return this.CopyTo( new Item() );
		}

		/// <summary>
		/// Write Method -- Does actual writing
		/// </summary>
		/// <param name="outputMsg"></param>
		public void DoWrite( Sequence outputMsg )
		{

		// One variable is reused for every element; each braced block below repeats the same send
		// rule for the next field, in field order, and that order sets the order of the Add calls.
		DataElementBase deb;
		
			{
				deb = this.m_CodeValue; 
			// Send rule: DontSend is never written; ReqEmpty is written even with zero values; any
			// other setting, such as Optional, is written only when Count > 0. For example, an
			// Optional element with Count 0 is skipped, and the same element with Count 1 is
			// added.
			if ( deb.Mandatory != Mandatories.DontSend ) 
			{
				if ( deb.Mandatory == Mandatories.ReqEmpty || deb.Count > 0 )
					outputMsg.Add( deb, Sequence.DupFlag.Replace );
			}
			}
			
			{
				deb = this.m_CodingSchemeDesignator; 
			if ( deb.Mandatory != Mandatories.DontSend ) 
			{
				if ( deb.Mandatory == Mandatories.ReqEmpty || deb.Count > 0 )
					outputMsg.Add( deb, Sequence.DupFlag.Replace );
			}
			}
			
			{
				deb = this.m_CodingSchemeVersion; 
			if ( deb.Mandatory != Mandatories.DontSend ) 
			{
				if ( deb.Mandatory == Mandatories.ReqEmpty || deb.Count > 0 )
					outputMsg.Add( deb, Sequence.DupFlag.Replace );
			}
			}
			
			{
				deb = this.m_CodeMeaning; 
			if ( deb.Mandatory != Mandatories.DontSend ) 
			{
				if ( deb.Mandatory == Mandatories.ReqEmpty || deb.Count > 0 )
					outputMsg.Add( deb, Sequence.DupFlag.Replace );
			}
			}
			
			{
				deb = this.m_ContextIdentifier; 
			if ( deb.Mandatory != Mandatories.DontSend ) 
			{
				if ( deb.Mandatory == Mandatories.ReqEmpty || deb.Count > 0 )
					outputMsg.Add( deb, Sequence.DupFlag.Replace );
			}
			}
			
			{
				deb = this.m_MappingResource; 
			if ( deb.Mandatory != Mandatories.DontSend ) 
			{
				if ( deb.Mandatory == Mandatories.ReqEmpty || deb.Count > 0 )
					outputMsg.Add( deb, Sequence.DupFlag.Replace );
			}
			}
			
			{
				// DT elements go through the same rule; their DicomDateTime values are not checked
				// here, only the Mandatory setting and the count.
				deb = this.m_ContextGroupVersion; 
			if ( deb.Mandatory != Mandatories.DontSend ) 
			{
				if ( deb.Mandatory == Mandatories.ReqEmpty || deb.Count > 0 )
					outputMsg.Add( deb, Sequence.DupFlag.Replace );
			}
			}
			
			{
				deb = this.m_ContextGroupExtensionFlag; 
			if ( deb.Mandatory != Mandatories.DontSend ) 
			{
				if ( deb.Mandatory == Mandatories.ReqEmpty || deb.Count > 0 )
					outputMsg.Add( deb, Sequence.DupFlag.Replace );
			}
			}
			
			{
				deb = this.m_ContextGroupLocalVersion; 
			if ( deb.Mandatory != Mandatories.DontSend ) 
			{
				if ( deb.Mandatory == Mandatories.ReqEmpty || deb.Count > 0 )
					outputMsg.Add( deb, Sequence.DupFlag.Replace );
			}
			}
			
			{
				// Last block; it follows the same rule as the nine before it, so adding a new
				// field means adding a matching block here as well as lines in Create, CopyTo,
				// ReadGroup0008 and Validate.
				deb = this.m_ContextGroupExtensionCreatorUID; 
			if ( deb.Mandatory != Mandatories.DontSend ) 
			{
				if ( deb.Mandatory == Mandatories.ReqEmpty || deb.Count > 0 )
					outputMsg.Add( deb, Sequence.DupFlag.Replace );
			}
			}
			


		}

		#endregion IDicom Members

		#region IDicomReader Members

		/// <summary>
		/// The switch looks only at the element number, because Read has already chosen group
		/// 0x0008. An element number with no matching case falls out of the switch and leaves every
		/// field as it was.
		/// </summary>
		private void ReadGroup0008( Group group )
		{
			foreach ( DataElementBase deb in group )
			{
				switch ( deb.Tag.Element )
				{
					//IODSchema:  (0008,0100)  1C  Code Value

					case 0x100:
						// The field is passed by ref so that SetDataElement can replace the object
						// it holds; the typeof argument names the element type the field is
						// declared with.
						base.SetDataElement( ref m_CodeValue, deb, typeof( SH ) );
						break;

					//IODSchema:  (0008,0102)  1C  Coding Scheme Designator

					case 0x102:
						base.SetDataElement( ref m_CodingSchemeDesignator, deb, typeof( SH ) );
						break;

					//IODSchema:  (0008,0103)  1C  Coding Scheme Version

					case 0x103:
						base.SetDataElement( ref m_CodingSchemeVersion, deb, typeof( SH ) );
						break;

					//IODSchema:  (0008,0104)  1C  Code Meaning

					case 0x104:
						base.SetDataElement( ref m_CodeMeaning, deb, typeof( LO ) );
						break;

					//IODSchema:  (0008,010F)  1C  Context Identifier

					case 0x10F:
						base.SetDataElement( ref m_ContextIdentifier, deb, typeof( CS ) );
						break;

					//IODSchema:  (0008,0105)  1C  Mapping Resource

					case 0x105:
						base.SetDataElement( ref m_MappingResource, deb, typeof( CS ) );
						break;

					//IODSchema:  (0008,0106)  1C  Context Group Version

					case 0x106:
						// Element numbers 0x106 and 0x107 both map to DT fields, matching the DT
						// elements built in Create.
						base.SetDataElement( ref m_ContextGroupVersion, deb, typeof( DT ) );
						break;

					//IODSchema:  (0008,010B)  1C  Context Group Extension Flag

					case 0x10B:
						base.SetDataElement( ref m_ContextGroupExtensionFlag, deb, typeof( CS ) );
						break;

					//IODSchema:  (0008,0107)  1C  Context Group Local Version

					case 0x107:
						base.SetDataElement( ref m_ContextGroupLocalVersion, deb, typeof( DT ) );
						break;

					//IODSchema:  (0008,010D)  1C  Context Group Extension Creator UID

					case 0x10D:
						base.SetDataElement( ref m_ContextGroupExtensionCreatorUID, deb, typeof( UI ) );
						break;
				}
			}
		}
		
		/// <summary>
		/// Dicom Read (Side Effects). Sets fields from input Message.
		/// </summary>
		/// <param name="inputMsg"></param>
		public void Read( Sequence inputMsg )
		{
			// Get Data from I/O Message
			foreach ( Group group in inputMsg )
			{
				// Only group 0x0008 is dispatched; every other group in the message is passed
				// over. If the message holds more than one group numbered 0x0008, ReadGroup0008
				// runs once for each of them.
				switch ( group.GroupNumber )
				{
					case 0x0008:
						ReadGroup0008( group );
						break;
				}
			}
		}

		/// <summary>
		/// Dicom Validate
		/// </summary>
		public void Validate()
		{

			//	Count Checks
			this.m_CodeValue.ValidateCount();
			// Each element checks its own value count, in the same field order used elsewhere. Any
			// result ValidateCount returns is discarded, so Validate itself reports nothing back
			// to the caller.
			this.m_CodingSchemeDesignator.ValidateCount();
			this.m_CodingSchemeVersion.ValidateCount();
			this.m_CodeMeaning.ValidateCount();
			this.m_ContextIdentifier.ValidateCount();
			this.m_MappingResource.ValidateCount();
			this.m_ContextGroupVersion.ValidateCount();
			this.m_ContextGroupExtensionFlag.ValidateCount();
			this.m_ContextGroupLocalVersion.ValidateCount();
			this.m_ContextGroupExtensionCreatorUID.ValidateCount();

		}

		#endregion IDicomReader Members
		#endregion Methods
	}
}
