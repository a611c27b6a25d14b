using System;
using System.Text;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;

// --------------------------------------------------------------------------------
// Contains: CPresentationSeriesModule
// --------------------------------------------------------------------------------
namespace LorbeRio.Common.Lib.IOD.Module
{
	/// <summary>
	/// CPresentationState Series Module container class.
	/// </summary>
	public class CPresentationSeriesModule : IODModuleBase
	{
		// ----------------------------------------------------------------------------
		// Member variables
		// ----------------------------------------------------------------------------
		/// <summary>
		/// Instance property field
		/// </summary>
		private CS m_Modality;

		// ----------------------------------------------------------------------------
		// Accessor methods.
		// ----------------------------------------------------------------------------

		/// <summary>
		/// Gets Modality in-line property
		/// </summary>
		/// <remarks>
		/// Referenced image modality.
		/// CPresentation State is only for PR
		/// </remarks>
		public CS Modality
		{ get { return m_Modality; } }
		/// <summary>
		/// Sets Modality in-line property
		/// </summary>
		public void Set_Modality(string value)
		{
			// Any values held before are dropped, so Modality ends up with the one given string.
			m_Modality.Empty();
			m_Modality.Count = 1;
			m_Modality[0] = value;
		}

		/// <summary>
		/// Gets Modality in-line property
		/// </summary>
		/// <remarks>
		/// Referenced image modality.
		/// CPresentation State is only for PR
		/// </remarks>
		public string GetFirst_Modality(string defaultValue)
		{
			// Modality is Req, but a message read from elsewhere may still leave it empty; this
			// overload returns the default then and does not throw.
			if( m_Modality.Count == 0 )
			{ return defaultValue; }
			return m_Modality[0];
		}
		/// <summary>
		/// Gets Modality in-line property
		/// </summary>
		/// <remarks>
		/// Referenced image modality.
		/// CPresentation State is only for PR
		/// </remarks>
		public string GetFirst_Modality()
		{
			// This throws ApplicationException on an empty element, so call it only after a read
			// or Set has filled Modality.
			if( m_Modality.Count == 0 )
			{ throw( new ApplicationException("Modality is empty") ); }
			return m_Modality[0];
		}

		// --------------------------------------------------
		// Constructor of CPresentationSeriesModule
		// --------------------------------------------------
		/// <summary>
		/// Default constructor
		/// </summary>
		public CPresentationSeriesModule()
		{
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
			// Modality
			m_Modality = new CS( (DicomTag)0x00080060 );
			// Modality is the only field marked Req here; the shutter elements in the other module
			// are Optional.
			m_Modality.Mandatory = Mandatories.Req;

		}

		// --------------------------------------------------
		// Validate group values
		// --------------------------------------------------
		/// <summary>
		/// Check count and validate error in the class fields.
		/// </summary>
		public void Validate()
		{
			// Only the value count is checked here; what the value says is not checked.
			m_Modality.ValidateCount();
		}

		// --------------------------------------------------
		// DataElement read private method
		// --------------------------------------------------
		/// <summary>
		/// Read data from received message of the association.
		/// [GroupNumber:0008] Read private method.
		/// </summary>
		private void ReadGroup0008( Group group )
		{
			Type[]	writtenType;
			foreach( DataElementBase element in group )
			{
				// Only element 0060 is matched; Read calls this method only for group 0008, so the
				// element number alone is enough to find the tag.
				switch( element.Tag.Element )
				{
					case 0x0060:		// Modality
						writtenType = new Type[]{ typeof(CS) };
						SetDataElement(ref  m_Modality, element, writtenType );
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
			// Base elements are read before Modality, and every group in the message is scanned
			// for 0008.
			base.Read(inputMsg);

			// Search Group (0x0008)
			foreach( Group group in inputMsg )
			{
				switch( group.GroupNumber )
				{
					case 0x0008:
						ReadGroup0008( group );
						break;
				}
			}
		}

		/// <summary>
		/// Write data to send message of the association.
		/// </summary>
		public override void DoWrite( Sequence outputMsg )
		{
			// The base class writes its elements first; after that Modality is added with Replace
			// so that only one copy ends up in the message.
			base.DoWrite( outputMsg );

			// Modality
			if( m_Modality.Mandatory != Mandatories.DontSend )
			{
				// Modality is written only when it holds a value or is marked ReqEmpty, so marking
				// it Req alone does not force an empty element out.
				if( m_Modality.Mandatory == Mandatories.ReqEmpty || m_Modality.Count > 0 )
				{
					outputMsg.Add( m_Modality, Sequence.DupFlag.Replace );
				}
			}
		}

		/// <summary>
		/// Copy all fields.
		/// Child class fields will be copied in each class.
		/// </summary>
		public CPresentationSeriesModule CopyTo(CPresentationSeriesModule to)
		{
			base.CopyTo (to);

			// The copy gets its own element, so changing Modality on the copy does not change the
			// source.
			to.m_Modality = (CS)m_Modality.Copy();

			return to;
		}

		/// <summary>
		/// Shallow copy.
		/// </summary>
		public override object Copy()
		{
			// Build a new module and copy into it; the copy does not share element objects with
			// the source.
			return CopyTo(new CPresentationSeriesModule());
		}

		// --------------------------------------------------
		// Dump all this class 
		// --------------------------------------------------
		/// <summary>
		/// Dump all this class.
		/// </summary>
		public string Dump( string margin )
		{
			try
			{
				StringBuilder dmp = new StringBuilder();

				dmp.Append( margin + "  Modality\r\n" );
				dmp.Append( m_Modality.Dump(margin+"  ") );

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
