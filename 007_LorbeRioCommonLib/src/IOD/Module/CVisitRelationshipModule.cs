namespace LorbeRio.Common.Lib.IOD.Module
{
	using System;
	using System.Text;

	using LorbeRio.Config.Lib;
	using LorbeRio.Logger;
	using LorbeRio.Common.Lib.IOD;
	using LorbeRio.Common.Lib.DataElement;
	using LogInfo = LorbeRio.Common.Lib.IOD.LogInfo;

	/// <summary>
	/// Implements IOD Module Visit Relationship
	/// </summary>
	/// <remarks>
	/// This
	/// <c>Module</c> contains accessors for each of the data elements and
	/// sequences.  Getters/Setters will return/toss exceptions as appropriate, so
	/// callers don't need to be intimately aware of the mandatority of this
	/// <c>Module</c>.
	/// <par>
	/// Unlike the header segments, this <c>Module</c> is not loaded with values
	/// when it is created.  The sending Subsystem must instantiate and set all
	/// required values.
	/// </par>
	/// </remarks>
	public partial class CVisitRelationshipModule: IODModuleBase
	{
		private LorbeRio.Common.Lib.IOD.Module.VisitRelationshipModule.ReferencedStudySequence.Collection m_ReferencedStudySequence;

		/// <summary>
		/// Access the sequence Referenced Study Sequence (0008,1110).
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.VisitRelationshipModule.ReferencedStudySequence.Collection ReferencedStudySequence
		{
			get { return m_ReferencedStudySequence; }
		}

		/// <summary>
		/// Get the first <see cref="LorbeRio.Common.Lib.IOD.Module.VisitRelationshipModule.ReferencedStudySequence.Item"/> of the Referenced Study Sequence (0008,1110).
		/// </summary>
		/// <remarks>
		/// If no <see cref="LorbeRio.Common.Lib.IOD.Module.VisitRelationshipModule.ReferencedStudySequence.Item"/>s are present when this method is called, it
		/// will automatically create the first.  Otherwise it will
		/// return a reference to the first <see cref="LorbeRio.Common.Lib.IOD.Module.VisitRelationshipModule.ReferencedStudySequence.Item"/>.  It is expected that
		/// the caller will call the specific accessors in <see cref="LorbeRio.Common.Lib.IOD.Module.VisitRelationshipModule.ReferencedStudySequence.Collection"/>, if more than
		/// one is expected.
		/// </remarks>
		public LorbeRio.Common.Lib.IOD.Module.VisitRelationshipModule.ReferencedStudySequence.Item GetAppend_ReferencedStudySequence()
		{
			// Calling this on an empty sequence changes the module by adding a blank item, so it
			// must not be used just to test whether an item exists.
			if (m_ReferencedStudySequence.Count == 0)
			{
				m_ReferencedStudySequence.Append();
			}
			return m_ReferencedStudySequence[ 0 ];
		}

		/// <summary>
		/// Get the sequence Referenced Study Sequence (0008,1110) (Get/Throw).
		/// </summary>
		/// <see cref="LorbeRio.Common.Lib.IOD.Module.VisitRelationshipModule.ReferencedStudySequence.Collection"/>
		public LorbeRio.Common.Lib.IOD.Module.VisitRelationshipModule.ReferencedStudySequence.Item GetFirst_ReferencedStudySequence()
		{
			
				// Use the overload with a default, or check Count, when an empty sequence is a
				// normal case, since this one throws.
				if (m_ReferencedStudySequence.Count == 0)
				{
					throw new ApplicationException( "ReferencedStudySequence is empty" );
					
				}
				return m_ReferencedStudySequence[ 0 ];			
		}

		/// <summary>
		/// Get the sequence Referenced Study Sequence (0008,1110) (Default).
		/// </summary>
		/// <see cref="LorbeRio.Common.Lib.IOD.Module.VisitRelationshipModule.ReferencedStudySequence.Collection"/>
		public LorbeRio.Common.Lib.IOD.Module.VisitRelationshipModule.ReferencedStudySequence.Item GetFirst_ReferencedStudySequence(LorbeRio.Common.Lib.IOD.Module.VisitRelationshipModule.ReferencedStudySequence.Item defaultValue)
		{
		
				// The default object is returned as given and is not added to the sequence, so
				// changing it does not change the module.
				if (m_ReferencedStudySequence.Count == 0)
				{
					return defaultValue;
				}
				return m_ReferencedStudySequence[ 0 ];
		}
		private LorbeRio.Common.Lib.IOD.Module.VisitRelationshipModule.ReferencedPatientSequence.Collection m_ReferencedPatientSequence;

		/// <summary>
		/// Access the sequence Referenced Patient Sequence (0008,1120).
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.VisitRelationshipModule.ReferencedPatientSequence.Collection ReferencedPatientSequence
		{
			get { return m_ReferencedPatientSequence; }
		}

		/// <summary>
		/// Get the first <see cref="LorbeRio.Common.Lib.IOD.Module.VisitRelationshipModule.ReferencedPatientSequence.Item"/> of the Referenced Patient Sequence (0008,1120).
		/// </summary>
		/// <remarks>
		/// If no <see cref="LorbeRio.Common.Lib.IOD.Module.VisitRelationshipModule.ReferencedPatientSequence.Item"/>s are present when this method is called, it
		/// will automatically create the first.  Otherwise it will
		/// return a reference to the first <see cref="LorbeRio.Common.Lib.IOD.Module.VisitRelationshipModule.ReferencedPatientSequence.Item"/>.  It is expected that
		/// the caller will call the specific accessors in <see cref="LorbeRio.Common.Lib.IOD.Module.VisitRelationshipModule.ReferencedPatientSequence.Collection"/>, if more than
		/// one is expected.
		/// </remarks>
		public LorbeRio.Common.Lib.IOD.Module.VisitRelationshipModule.ReferencedPatientSequence.Item GetAppend_ReferencedPatientSequence()
		{
			if (m_ReferencedPatientSequence.Count == 0)
			{
				m_ReferencedPatientSequence.Append();
			}
			return m_ReferencedPatientSequence[ 0 ];
		}

		/// <summary>
		/// Get the sequence Referenced Patient Sequence (0008,1120) (Get/Throw).
		/// </summary>
		/// <see cref="LorbeRio.Common.Lib.IOD.Module.VisitRelationshipModule.ReferencedPatientSequence.Collection"/>
		public LorbeRio.Common.Lib.IOD.Module.VisitRelationshipModule.ReferencedPatientSequence.Item GetFirst_ReferencedPatientSequence()
		{
			
				if (m_ReferencedPatientSequence.Count == 0)
				{
					throw new ApplicationException( "ReferencedPatientSequence is empty" );
					
				}
				return m_ReferencedPatientSequence[ 0 ];			
		}

		/// <summary>
		/// Get the sequence Referenced Patient Sequence (0008,1120) (Default).
		/// </summary>
		/// <see cref="LorbeRio.Common.Lib.IOD.Module.VisitRelationshipModule.ReferencedPatientSequence.Collection"/>
		public LorbeRio.Common.Lib.IOD.Module.VisitRelationshipModule.ReferencedPatientSequence.Item GetFirst_ReferencedPatientSequence(LorbeRio.Common.Lib.IOD.Module.VisitRelationshipModule.ReferencedPatientSequence.Item defaultValue)
		{
		
				if (m_ReferencedPatientSequence.Count == 0)
				{
					return defaultValue;
				}
				return m_ReferencedPatientSequence[ 0 ];
		}

		public CVisitRelationshipModule()
		{
			Create();
		}

		private void Create()
		{
			// Both sequences always exist once the module is built, so the accessors and methods
			// below never see a null collection.
			m_ReferencedStudySequence = new LorbeRio.Common.Lib.IOD.Module.VisitRelationshipModule.ReferencedStudySequence.Collection();
			m_ReferencedPatientSequence = new LorbeRio.Common.Lib.IOD.Module.VisitRelationshipModule.ReferencedPatientSequence.Collection();
		}

		public void Validate()
		{
			m_ReferencedStudySequence.Validate();
			m_ReferencedPatientSequence.Validate();
		}

		private void ReadGroup0008(Group group)
		{
			foreach (DataElementBase de1 in group)
			{
				switch (de1.Tag.Element)
					{
					case 0x1110: // Referenced Study Sequence
						// An element with a matching tag but a type other than SQ is skipped
						// without an error, so the sequence stays as it was.
						if (de1 is LorbeRio.Common.Lib.DataElement.SQ)
						{
							// Reading appends to the current contents, so reading a second message
							// into the same module adds its items to the first message's items.
							m_ReferencedStudySequence.Read( (SQ)de1 );
						}
						break;
					case 0x1120: // Referenced Patient Sequence
						if (de1 is LorbeRio.Common.Lib.DataElement.SQ)
						{
							m_ReferencedPatientSequence.Read( (SQ)de1 );
						}
					break;			
					}
			}
		}

		/// <summary>
		/// Read the input message for the IOD Module Visit Relationship.
		/// </summary>
		/// <param name="inputMsg">
		/// Sequence to read from.
		/// </param>
		public override void Read(Sequence inputMsg)
		{
			// The base class reads its own parts first; this override then adds the sequences from
			// group 0x0008 only.
			base.Read( inputMsg );
			foreach (Group group in inputMsg)
			{
				switch (group.GroupNumber)
				{
				case 8:
					ReadGroup0008( group );
					break;
				}
			}
		}


		public override void DoWrite(Sequence outputMsg)
		{
			// Base elements are written before the two sequences, so the sequences come after them
			// in the output order.
			base.DoWrite( outputMsg );
			if (m_ReferencedStudySequence.Mandatory != Mandatories.DontSend)
			{
				// A ReqEmpty sequence is written even with no items, as an empty sequence element;
				// without ReqEmpty an empty sequence is left out.
				if ((m_ReferencedStudySequence.Mandatory == Mandatories.ReqEmpty) || (m_ReferencedStudySequence.Count > 0))
				{
					// The collection writes its sequence with Replace, so an existing sequence of
					// the same tag in outputMsg is overwritten.
					m_ReferencedStudySequence.Write(outputMsg);
				}
			} // else do nothing
			if (m_ReferencedPatientSequence.Mandatory != Mandatories.DontSend)
			{
				if ((m_ReferencedPatientSequence.Mandatory == Mandatories.ReqEmpty) || (m_ReferencedPatientSequence.Count > 0))
				{
					m_ReferencedPatientSequence.Write(outputMsg);
				}
			} // else do nothing
		}



		/// <summary>
		/// Copy the IOD Module Visit Relationship.
		/// </summary>
		public CVisitRelationshipModule CopyTo(CVisitRelationshipModule to)
		{
			// The base part is copied into the target first; the two sequences are then replaced
			// by new copies, so the target's former sequences are discarded rather than merged.
			base.CopyTo (to);
			to.m_ReferencedStudySequence = m_ReferencedStudySequence.Copy( );
			// The copy starts a new Collection whose Mandatory is Unspecified, so the source's
			// mandatority setting does not carry over.
			to.m_ReferencedPatientSequence = m_ReferencedPatientSequence.Copy( );
			return to;
		}

		/// <summary>
		/// Copy (clone) the IOD Module Visit Relationship.
		/// </summary>
		public override object Copy()
		{
			return CopyTo( new CVisitRelationshipModule() );
		}

		/// <summary>
		/// Dump the IOD Module Visit Relationship.
		/// </summary>
		/// <returns></returns>
		public string Dump( string margin )
		{
			try
			{
				StringBuilder dumpString = new StringBuilder();
				// Each collection prints its own name as well, so each sequence heading appears
				// twice in the dump, with the second one indented two more spaces.
				dumpString.Append( margin + "  ReferencedStudySequence\r\n" );
				dumpString.Append( m_ReferencedStudySequence.Dump( margin + "  " ) );
				dumpString.Append( margin + "  ReferencedPatientSequence\r\n" );
				dumpString.Append( m_ReferencedPatientSequence.Dump( margin + "  " ) );
				return dumpString.ToString();
			}
			catch (Exception ex)
			{
				// A failure in either sequence discards the whole dump and returns the marker
				// text, after logging the exception when error logging is enabled.
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				{
					LogMsg.Error(LogInfo.Subsystem, ex);
				}
				return "*** Dump Error ***";
			}
	
		}

	}
}
