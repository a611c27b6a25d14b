using System;
using System.Text;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;

using LorbeRio.Common.Lib.IOD.Module.DocumentRelationship;
using LorbeRio.Common.Lib.IOD.Module.DocumentRelationship.ConceptNameCodeSequence;

// --------------------------------------------------------------------------------
// Contains: CPresentationStateShutterModule
// --------------------------------------------------------------------------------
namespace LorbeRio.Common.Lib.IOD.Module
{
	/// <summary>
	/// CPresentationState Shutter Module container class.
	/// </summary>
	public class CPresentationStateShutterModule : IODModuleBase
	{
		// ----------------------------------------------------------------------------
		// Member variables
		// ----------------------------------------------------------------------------
		/// <summary>
		/// Instance property field
		/// </summary>
		private US m_ShutterPresentationValue;

		/// <summary>
		/// Instance property field
		/// </summary>
		private US m_ShutterPresentationColorCIELabValue;

		// ----------------------------------------------------------------------------
		// Accessor methods.
		// ----------------------------------------------------------------------------
		/// <summary>
		/// Gets ShutterPresentationValue instance property.
		/// </summary>
		/// <remarks>
		/// Shutter of this value is applied for monochrome images if UsedShutter is Presentation.
		/// Value range of Modality LUT
		///  - ShutterRightVerticalEdge  0:left edge - Columns-1:right edge
		///  - Other                     Pixel.Min - Pixel.Max
		/// </remarks>
		public US ShutterPresentationValue
		{ get { return m_ShutterPresentationValue; } }
		/// <summary>
		/// Sets ShutterPresentationValue instance property.
		/// </summary>
		public void Set_ShutterPresentationValue(ushort value)
		{
			// Set replaces the whole element rather than appending, so after this call the element
			// holds exactly one value whatever it held before.
			m_ShutterPresentationValue.Empty();
			m_ShutterPresentationValue.Count = 1;
			m_ShutterPresentationValue[0] = value;
		}

		/// <summary>
		/// Gets ShutterPresentationValue instance property.
		/// </summary>
		/// <remarks>
		/// Shutter of this value is applied for monochrome images if UsedShutter is Presentation.
		/// Value range of Modality LUT
		///  - ShutterRightVerticalEdge  0:left edge - Columns-1:right edge
		///  - Other                     Pixel.Min - Pixel.Max
		/// </remarks>
		public ushort GetFirst_ShutterPresentationValue(ushort defaultValue)
		{
			// An element that was never set or never read holds zero values; this overload returns
			// the caller's default then instead of throwing.
			if( m_ShutterPresentationValue.Count == 0 )
			{ return defaultValue; }
			return m_ShutterPresentationValue[0];
		}
		/// <summary>
		/// Gets ShutterPresentationValue instance property.
		/// </summary>
		/// <remarks>
		/// Shutter of this value is applied for monochrome images if UsedShutter is Presentation.
		/// Value range of Modality LUT
		///  - ShutterRightVerticalEdge  0:left edge - Columns-1:right edge
		///  - Other                     Pixel.Min - Pixel.Max
		/// </remarks>
		public ushort GetFirst_ShutterPresentationValue()
		{
			// Use this overload only where the value must be present; an empty element throws
			// ApplicationException instead of returning a default.
			if( m_ShutterPresentationValue.Count == 0 )
			{ throw( new ApplicationException("ShutterPresentationValue is empty") ); }
			return m_ShutterPresentationValue[0];
		}

		/// <summary>
		/// Gets ShutterPresentationColorCIELabValue instance property.
		/// </summary>
		/// <remarks>
		/// Color of the shutter of this value is applied forcolor images if UsedShutter is Presentation.
		/// Value range of PS values
		/// </remarks>
		public US ShutterPresentationColorCIELabValue
		{ get { return m_ShutterPresentationColorCIELabValue; } }
		/// <summary>
		/// Sets ShutterPresentationColorCIELabValue instance property.
		/// </summary>
		public void Set_ShutterPresentationColorCIELabValue(ushort value)
		{
			// Clearing first and then setting Count to 1 leaves exactly one value, so a second Set
			// call overwrites and never adds a second value.
			m_ShutterPresentationColorCIELabValue.Empty();
			m_ShutterPresentationColorCIELabValue.Count = 1;
			m_ShutterPresentationColorCIELabValue[0] = value;
		}

		/// <summary>
		/// Gets ShutterPresentationColorCIELabValue instance property.
		/// </summary>
		/// <remarks>
		/// Color of the shutter of this value is applied forcolor images if UsedShutter is Presentation.
		/// Value range of PS values
		/// </remarks>
		public ushort GetFirst_ShutterPresentationColorCIELabValue(ushort defaultValue)
		{
			// A count of zero means the colour was never set or received; the caller's default is
			// returned in that case.
			if( m_ShutterPresentationColorCIELabValue.Count == 0 )
			{ return defaultValue; }
			return m_ShutterPresentationColorCIELabValue[0];
		}
		/// <summary>
		/// Gets ShutterPresentationColorCIELabValue instance property.
		/// </summary>
		/// <remarks>
		/// Color of the shutter of this value is applied forcolor images if UsedShutter is Presentation.
		/// Value range of PS values
		/// </remarks>
		public ushort GetFirst_ShutterPresentationColorCIELabValue()
		{
			// This throws when no value is held, so callers that can meet a message without this
			// element should use the overload with a default.
			if( m_ShutterPresentationColorCIELabValue.Count == 0 )
			{ throw( new ApplicationException("ShutterPresentationColorCIELabValue is empty") ); }
			return m_ShutterPresentationColorCIELabValue[0];
		}

		// --------------------------------------------------
		// Constructor of CPresentationStateShutterModule
		// --------------------------------------------------
		/// <summary>
		/// Default constructor
		/// </summary>
		public CPresentationStateShutterModule()
		{
			// Every field is built here, so the getters and setters never see a null element.
			Create();
		}

		// --------------------------------------------------
		// Create instance values
		// --------------------------------------------------
		/// <summary>
		/// Create instance for each fields
		/// </summary>
		private void Create()
		{
			// ShutterPresentationValue
			m_ShutterPresentationValue = new US( (DicomTag)0x00181622 );
			// Both shutter elements start as Optional, so DoWrite sends them only once they hold a
			// value.
			m_ShutterPresentationValue.Mandatory = Mandatories.Optional;

			// ShutterPresentationColorCIELabValue
			m_ShutterPresentationColorCIELabValue = new US( (DicomTag)0x00181624 );
			m_ShutterPresentationColorCIELabValue.Mandatory = Mandatories.Optional;
		}

		// --------------------------------------------------
		// Validate group values
		// --------------------------------------------------
		/// <summary>
		/// Check count and validate error in the class fields.
		/// </summary>
		public void Validate()
		{
			// ValidateCount is called on each element on its own; when adding a field, add it here
			// too or it is never checked.
			m_ShutterPresentationValue.ValidateCount();
			m_ShutterPresentationColorCIELabValue.ValidateCount();
		}

		// --------------------------------------------------
		// DataElement read private method
		// --------------------------------------------------
		/// <summary>
		/// Read data from received message of the association.
		/// [GroupNumber:0018] Read private method.
		/// </summary>
		private void ReadGroup0018( Group group )
		{
			// The allowed-type array is built again for each matched element, one per case,
			// because each tag may accept a different set of value types.
			Type[]	writtenType;
			foreach( DataElementBase element in group )
			{
				// Only the element number is tested, so this method must receive only group 0018
				// elements; Read makes sure of that.
				switch( element.Tag.Element )
				{
					case 0x1622:		// ShutterPresentationValue
						writtenType = new Type[]{ typeof(US) };
						// SetDataElement is passed by ref, so the field may be given a new element
						// object; references taken earlier through the getter may then point at
						// the old one.
						SetDataElement(ref m_ShutterPresentationValue, element, writtenType );
						break;
					case 0x1624:		// ShutterPresentationColorCIELabValue
						writtenType = new Type[]{ typeof(US) };
						SetDataElement(ref m_ShutterPresentationColorCIELabValue, element, writtenType );
						break;
				}
			}
		}

		// --------------------------------------------------
		// Read from data message
		// --------------------------------------------------
		/// <summary>
		/// Read child group message from association of LorbeRio.
		/// </summary>
		public override void Read( Sequence inputMsg )
		{
			// The base class reads its own elements first, then this class picks out group 0018.
			base.Read(inputMsg);

			// Search Group (0x0018)
			foreach( Group group in inputMsg )
			{
				// Groups other than 0018 are skipped here; any other tags they carry are left to
				// the base class.
				switch( group.GroupNumber )
				{
					case 0x0018:
						ReadGroup0018( group );
						break;
				}
			}
		}

		/// <summary>
		/// Write data to send message of the association.
		/// </summary>
		public override void DoWrite( Sequence outputMsg )
		{
			// Base elements are written first, then this module's elements go into the same output
			// message.
			base.DoWrite( outputMsg );

			// ShutterPresentationValue
			if( m_ShutterPresentationValue.Mandatory != Mandatories.DontSend )
			{
				// An element is sent when it holds values, or when it is marked ReqEmpty and must
				// be sent even if empty. DontSend always blocks it.
				if( m_ShutterPresentationValue.Mandatory == Mandatories.ReqEmpty || m_ShutterPresentationValue.Count > 0 )
				{
					// Replace is used so that writing a second time, or writing a tag another
					// module already added, leaves one element and not a duplicate.
					outputMsg.Add( m_ShutterPresentationValue, Sequence.DupFlag.Replace );
				}
			}

			// ShutterPresentationColorCIELabValue
			if( m_ShutterPresentationColorCIELabValue.Mandatory != Mandatories.DontSend )
			{
				if( m_ShutterPresentationColorCIELabValue.Mandatory == Mandatories.ReqEmpty || m_ShutterPresentationColorCIELabValue.Count > 0 )
				{
					outputMsg.Add( m_ShutterPresentationColorCIELabValue, Sequence.DupFlag.Replace );
				}
			}
		}

		/// <summary>
		/// Copy all fields.
		/// Child class fields will be copied in each class.
		/// </summary>
		public CPresentationStateShutterModule CopyTo(CPresentationStateShutterModule to)
		{
			// The base-class state is copied before the shutter fields, which are given new
			// element objects so the copy does not share them with the source.
			base.CopyTo (to);

			to.m_ShutterPresentationValue = (US)m_ShutterPresentationValue.Copy();
			to.m_ShutterPresentationColorCIELabValue = (US)m_ShutterPresentationColorCIELabValue.Copy();

			return to;
		}

		/// <summary>
		/// Shallow copy.
		/// </summary>
		public override object Copy()
		{
			// A new instance is built first so its fields exist, and then CopyTo overwrites them.
			return CopyTo(new CPresentationStateShutterModule());
		}

		// --------------------------------------------------
		// Dump all this class 
		// --------------------------------------------------
		/// <summary>
		/// Dump all this class.
		/// </summary>
		public string Dump( string margin )
		{
			// Dump is only used for diagnostics; any exception is logged and a marker string is
			// returned so the caller never fails because of a dump.
			try
			{
				StringBuilder dmp = new StringBuilder();

				dmp.Append( margin + "  ShutterPresentationValue\r\n" );
				dmp.Append( m_ShutterPresentationValue.Dump(margin+"  ") );
				dmp.Append( margin + "  ShutterPresentationColorCIELabValue\r\n" );
				dmp.Append( m_ShutterPresentationColorCIELabValue.Dump(margin+"  ") );

				return dmp.ToString();
			}
			catch( Exception exp )
			{
				if( LogInfo.Subsystem.CheckLevel(LogLevel.Error) ) { LogMsg.Error( LogInfo.Subsystem, exp ); }
				return "*** Dump Error ***";
			}
		}
	}
}
