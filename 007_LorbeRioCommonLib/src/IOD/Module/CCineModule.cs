/*
 * Holds the elements of a cine module: eleven single-valued data elements plus one code-sequence
 * collection, all created in the constructor. Read walks an incoming sequence group by group. It
 * hands groups 0018, 0008 and 003A to per-group readers, which match on element number and store
 * hits through SetDataElement. DoWrite puts each field back into an output sequence according to
 * its Mandatory setting and value count. The Set_/GetFirst_ accessors work on the first value
 * only. CopyTo fills another instance from each field's Copy, and Dump renders an indented text
 * listing of every field.
 */
using System;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module
{
	/// <summary>
	/// Summary description for CCineModule.
	/// </summary>
	public class CCineModule : IODModuleBase
	{   
		// Elements
		DataElement.US		m_PreferredPlaybackSequencing;
		/// <summary>
		/// Returns the live element object, so edits through it change what DoWrite sends. CopyTo
		/// assigns new objects to a target's fields, so a reference taken from that target before
		/// the copy no longer reflects it.
		/// </summary>
		public DataElement.US				PreferredPlaybackSequencing	// (0018,1244)
		{
			get { return m_PreferredPlaybackSequencing; }
		}
		/// <summary>
		/// Empty runs before Count is set, so any earlier values are discarded. For example, an
		/// element holding three values holds exactly this one value afterwards. The same pattern
		/// holds for every Set_ method below.
		/// </summary>
		public void Set_PreferredPlaybackSequencing(UInt16 value)
		{
			m_PreferredPlaybackSequencing.Empty();
			m_PreferredPlaybackSequencing.Count = 1;
			m_PreferredPlaybackSequencing[0] = value;
		}		
		/// <summary>
		/// Returns the caller's default when the element has no values. Otherwise it returns only
		/// the first value, and any later values are ignored.
		/// </summary>
		public UInt16 GetFirst_PreferredPlaybackSequencing(UInt16 defaultValue)
		{
			if (m_PreferredPlaybackSequencing.Count == 0)
			{
				return defaultValue;
			}
			return m_PreferredPlaybackSequencing[0];
		}		
		/// <summary>
		/// This overload throws an ApplicationException when the element is empty. Use it when
		/// absence is an error, and the default-value overload when absence is allowed.
		/// </summary>
		public UInt16 GetFirst_PreferredPlaybackSequencing()
		{
			if (m_PreferredPlaybackSequencing.Count == 0)
			{
				throw new System.ApplicationException( "PreferredPlaybackSequencing is empty" );
			}
			return m_PreferredPlaybackSequencing[0];
		}		

		/// <summary>
		/// DS values travel as strings here, so Set_FrameTime stores the text as given (for example
		/// "33.3") and GetFirst_FrameTime returns text, not a number.
		/// </summary>
		DataElement.DS		m_FrameTime;
		public DataElement.DS				FrameTime	// (0018,1063)
		{
			get { return m_FrameTime; }
		}
		public void Set_FrameTime(string value)
		{
			m_FrameTime.Empty();
			m_FrameTime.Count = 1;
			m_FrameTime[0] = value;
		}		
		public string GetFirst_FrameTime(string defaultValue)
		{
			if (m_FrameTime.Count == 0)
			{
				return defaultValue;
			}
			return m_FrameTime[0];
		}		
		public string GetFirst_FrameTime()
		{
			if (m_FrameTime.Count == 0)
			{
				throw new System.ApplicationException( "FrameTime is empty" );
			}
			return m_FrameTime[0];
		}		

		/// <summary>
		/// Set_FrameTimeVector can store only one value. To hold several, set Count and fill the
		/// indexer of the FrameTimeVector element directly.
		/// </summary>
		DataElement.DS		m_FrameTimeVector;
		public DataElement.DS				FrameTimeVector	// (0018,1065)
		{
			get { return m_FrameTimeVector; }
		}
		public void Set_FrameTimeVector(string value)
		{
			m_FrameTimeVector.Empty();
			m_FrameTimeVector.Count = 1;
			m_FrameTimeVector[0] = value;
		}		
		public string GetFirst_FrameTimeVector(string defaultValue)
		{
			if (m_FrameTimeVector.Count == 0)
			{
				return defaultValue;
			}
			return m_FrameTimeVector[0];
		}		
		public string GetFirst_FrameTimeVector()
		{
			if (m_FrameTimeVector.Count == 0)
			{
				throw new System.ApplicationException( "FrameTimeVector is empty" );
			}
			return m_FrameTimeVector[0];
		}		

		/// <summary>
		/// IS values are also handled as strings, so callers parse and format the integer
		/// themselves.
		/// </summary>
		DataElement.IS		m_StartTrim;
		public DataElement.IS				StartTrim	// (0008,2142)
		{
			get { return m_StartTrim; }
		}
		public void Set_StartTrim(string value)
		{
			m_StartTrim.Empty();
			m_StartTrim.Count = 1;
			m_StartTrim[0] = value;
		}		
		public string GetFirst_StartTrim(string defaultValue)
		{
			if (m_StartTrim.Count == 0)
			{
				return defaultValue;
			}
			return m_StartTrim[0];
		}		
		public string GetFirst_StartTrim()
		{
			if (m_StartTrim.Count == 0)
			{
				throw new System.ApplicationException( "StartTrim is empty" );
			}
			return m_StartTrim[0];
		}		

		DataElement.IS		m_StopTrim;
		public DataElement.IS				StopTrim	// (0008,2143)
		{
			get { return m_StopTrim; }
		}
		public void Set_StopTrim(string value)
		{
			m_StopTrim.Empty();
			m_StopTrim.Count = 1;
			m_StopTrim[0] = value;
		}		
		public string GetFirst_StopTrim(string defaultValue)
		{
			if (m_StopTrim.Count == 0)
			{
				return defaultValue;
			}
			return m_StopTrim[0];
		}		
		public string GetFirst_StopTrim()
		{
			if (m_StopTrim.Count == 0)
			{
				throw new System.ApplicationException( "StopTrim is empty" );
			}
			return m_StopTrim[0];
		}		

		DataElement.IS		m_RecommendedDisplayFrameRate;
		public DataElement.IS				RecommendedDisplayFrameRate	// (0008,2144)
		{
			get { return m_RecommendedDisplayFrameRate; }
		}
		public void Set_RecommendedDisplayFrameRate(string value)
		{
			m_RecommendedDisplayFrameRate.Empty();
			m_RecommendedDisplayFrameRate.Count = 1;
			m_RecommendedDisplayFrameRate[0] = value;
		}		
		public string GetFirst_RecommendedDisplayFrameRate(string defaultValue)
		{
			if (m_RecommendedDisplayFrameRate.Count == 0)
			{
				return defaultValue;
			}
			return m_RecommendedDisplayFrameRate[0];
		}		
		public string GetFirst_RecommendedDisplayFrameRate()
		{
			if (m_RecommendedDisplayFrameRate.Count == 0)
			{
				throw new System.ApplicationException( "RecommendedDisplayFrameRate is empty" );
			}
			return m_RecommendedDisplayFrameRate[0];
		}		

		/// <summary>
		/// Unlike the other group 0018 fields, CineRate is an IS, and ReadGroup0018 accepts only
		/// that type for it.
		/// </summary>
		DataElement.IS		m_CineRate;
		public DataElement.IS				CineRate	// (0018,0040)
		{
			get { return m_CineRate; }
		}
		public void Set_CineRate(string value)
		{
			m_CineRate.Empty();
			m_CineRate.Count = 1;
			m_CineRate[0] = value;
		}		
		public string GetFirst_CineRate(string defaultValue)
		{
			if (m_CineRate.Count == 0)
			{
				return defaultValue;
			}
			return m_CineRate[0];
		}		
		public string GetFirst_CineRate()
		{
			if (m_CineRate.Count == 0)
			{
				throw new System.ApplicationException( "CineRate is empty" );
			}
			return m_CineRate[0];
		}		

		DataElement.DS		m_FrameDelay;
		public DataElement.DS				FrameDelay	// (0018,1066)
		{
			get { return m_FrameDelay; }
		}
		public void Set_FrameDelay(string value)
		{
			m_FrameDelay.Empty();
			m_FrameDelay.Count = 1;
			m_FrameDelay[0] = value;
		}		
		public string GetFirst_FrameDelay(string defaultValue)
		{
			if (m_FrameDelay.Count == 0)
			{
				return defaultValue;
			}
			return m_FrameDelay[0];
		}		
		public string GetFirst_FrameDelay()
		{
			if (m_FrameDelay.Count == 0)
			{
				throw new System.ApplicationException( "FrameDelay is empty" );
			}
			return m_FrameDelay[0];
		}		

		DataElement.DS		m_ImageTriggerDelay;
		public DataElement.DS				ImageTriggerDelay	// (0018,1067)
		{
			get { return m_ImageTriggerDelay; }
		}
		public void Set_ImageTriggerDelay(string value)
		{
			m_ImageTriggerDelay.Empty();
			m_ImageTriggerDelay.Count = 1;
			m_ImageTriggerDelay[0] = value;
		}		
		public string GetFirst_ImageTriggerDelay(string defaultValue)
		{
			if (m_ImageTriggerDelay.Count == 0)
			{
				return defaultValue;
			}
			return m_ImageTriggerDelay[0];
		}		
		public string GetFirst_ImageTriggerDelay()
		{
			if (m_ImageTriggerDelay.Count == 0)
			{
				throw new System.ApplicationException( "ImageTriggerDelay is empty" );
			}
			return m_ImageTriggerDelay[0];
		}		

		DataElement.DS		m_EffectiveDuration;
		public DataElement.DS				EffectiveDuration	// (0018,0072)
		{
			get { return m_EffectiveDuration; }
		}
		public void Set_EffectiveDuration(string value)
		{
			m_EffectiveDuration.Empty();
			m_EffectiveDuration.Count = 1;
			m_EffectiveDuration[0] = value;
		}		
		public string GetFirst_EffectiveDuration(string defaultValue)
		{
			if (m_EffectiveDuration.Count == 0)
			{
				return defaultValue;
			}
			return m_EffectiveDuration[0];
		}		
		public string GetFirst_EffectiveDuration()
		{
			if (m_EffectiveDuration.Count == 0)
			{
				throw new System.ApplicationException( "EffectiveDuration is empty" );
			}
			return m_EffectiveDuration[0];
		}		

		DataElement.IS		m_ActualFrameDuration;
		public DataElement.IS				ActualFrameDuration	// (0018,1242)
		{
			get { return m_ActualFrameDuration; }
		}
		public void Set_ActualFrameDuration(string value)
		{
			m_ActualFrameDuration.Empty();
			m_ActualFrameDuration.Count = 1;
			m_ActualFrameDuration[0] = value;
		}		
		public string GetFirst_ActualFrameDuration(string defaultValue)
		{
			if (m_ActualFrameDuration.Count == 0)
			{
				return defaultValue;
			}
			return m_ActualFrameDuration[0];
		}		
		public string GetFirst_ActualFrameDuration()
		{
			if (m_ActualFrameDuration.Count == 0)
			{
				throw new System.ApplicationException( "ActualFrameDuration is empty" );
			}
			return m_ActualFrameDuration[0];
		}		

		/// <summary>
		/// The sequence is a collection of items rather than a data element, so it has its own
		/// Append, Read, Write, Validate and Copy calls, which the module invokes instead of the
		/// element methods.
		/// </summary>
		IOD.Module.CineModule.MultiplexedAudioChannelsDescriptionCodeSequence.Collection	m_MultiplexedAudioChannelsDescriptionCodeSequence;
		public IOD.Module.CineModule.MultiplexedAudioChannelsDescriptionCodeSequence.Collection				MultiplexedAudioChannelsDescriptionCodeSequence	// (003A,0300)
		{
			get { return m_MultiplexedAudioChannelsDescriptionCodeSequence; }
		}
		/// <summary>
		/// Appends an item only when the collection is empty, then always returns item 0. Two calls
		/// on an empty collection yield one item, returned both times, not two items.
		/// </summary>
		public IOD.Module.CineModule.MultiplexedAudioChannelsDescriptionCodeSequence.Item GetAppend_MultiplexedAudioChannelsDescriptionCodeSequence()
		{
			if (m_MultiplexedAudioChannelsDescriptionCodeSequence.Count == 0)
			{
				m_MultiplexedAudioChannelsDescriptionCodeSequence.Append();
			}
			return m_MultiplexedAudioChannelsDescriptionCodeSequence[0];
		}		
		/// <summary>
		/// Throws when the sequence has no items. Unlike GetAppend_, it never adds one.
		/// </summary>
		public IOD.Module.CineModule.MultiplexedAudioChannelsDescriptionCodeSequence.Item GetFirst_MultiplexedAudioChannelsDescriptionCodeSequence()
		{
			if (m_MultiplexedAudioChannelsDescriptionCodeSequence.Count == 0)
			{
				throw new System.ApplicationException( "MultiplexedAudioChannelsDescriptionCodeSequence is empty" );
			}
			return m_MultiplexedAudioChannelsDescriptionCodeSequence[0];
		}		
		/// <summary>
		/// Returns the caller's default item when the sequence is empty, without appending
		/// anything.
		/// </summary>
		public IOD.Module.CineModule.MultiplexedAudioChannelsDescriptionCodeSequence.Item GetFirst_MultiplexedAudioChannelsDescriptionCodeSequence(IOD.Module.CineModule.MultiplexedAudioChannelsDescriptionCodeSequence.Item defaultValue)
		{
			if (m_MultiplexedAudioChannelsDescriptionCodeSequence.Count == 0)
			{
				return defaultValue;
			}
			return m_MultiplexedAudioChannelsDescriptionCodeSequence[0];
		}		

		// Construct / Destruct
		public CCineModule()
		{
			// Create must run before any accessor, because every field is dereferenced without a
			// null check.
			Create();
		}

		/// <summary>
		/// Each element is built with its tag and marked Optional. Under DoWrite's rules, that
		/// means it is written only when it holds at least one value. The collection keeps whatever
		/// Mandatory value its own constructor gives it.
		/// </summary>
		private void Create()
		{
			// Elements
			m_PreferredPlaybackSequencing	= new DataElement.US( DataElement.DicomTag.PreferredPlaybackSequencing );
			m_PreferredPlaybackSequencing.Mandatory = Mandatories.Optional;
			m_FrameTime	= new DataElement.DS( DataElement.DicomTag.FrameTime );
			m_FrameTime.Mandatory = Mandatories.Optional;
			m_FrameTimeVector	= new DataElement.DS( DataElement.DicomTag.FrameTimeVector );
			m_FrameTimeVector.Mandatory = Mandatories.Optional;
			m_StartTrim	= new DataElement.IS( DataElement.DicomTag.StartTrim );
			m_StartTrim.Mandatory = Mandatories.Optional;
			m_StopTrim	= new DataElement.IS( DataElement.DicomTag.StopTrim );
			m_StopTrim.Mandatory = Mandatories.Optional;
			m_RecommendedDisplayFrameRate	= new DataElement.IS( DataElement.DicomTag.RecommendedDisplayFrameRate );
			m_RecommendedDisplayFrameRate.Mandatory = Mandatories.Optional;
			m_CineRate	= new DataElement.IS( DataElement.DicomTag.CineRate );
			m_CineRate.Mandatory = Mandatories.Optional;
			m_FrameDelay	= new DataElement.DS( DataElement.DicomTag.FrameDelay );
			m_FrameDelay.Mandatory = Mandatories.Optional;
			m_ImageTriggerDelay	= new DataElement.DS( DataElement.DicomTag.ImageTriggerDelay );
			m_ImageTriggerDelay.Mandatory = Mandatories.Optional;
			m_EffectiveDuration	= new DataElement.DS( DataElement.DicomTag.EffectiveDuration );
			m_EffectiveDuration.Mandatory = Mandatories.Optional;
			m_ActualFrameDuration	= new DataElement.IS( DataElement.DicomTag.ActualFrameDuration );
			m_ActualFrameDuration.Mandatory = Mandatories.Optional;
			// Collections
			m_MultiplexedAudioChannelsDescriptionCodeSequence	= new IOD.Module.CineModule.MultiplexedAudioChannelsDescriptionCodeSequence.Collection();
		}

		/// <summary>
		/// Checks the value count of each element, then validates the sequence collection.
		/// </summary>
		public void Validate()
		{
			// Elements
			m_PreferredPlaybackSequencing.ValidateCount();
			m_FrameTime.ValidateCount();
			m_FrameTimeVector.ValidateCount();
			m_StartTrim.ValidateCount();
			m_StopTrim.ValidateCount();
			m_RecommendedDisplayFrameRate.ValidateCount();
			m_CineRate.ValidateCount();
			m_FrameDelay.ValidateCount();
			m_ImageTriggerDelay.ValidateCount();
			m_EffectiveDuration.ValidateCount();
			m_ActualFrameDuration.ValidateCount();
			// Collections
			m_MultiplexedAudioChannelsDescriptionCodeSequence.Validate();
		}

		/// <summary>
		/// Matches on the element number within group 0018 and ignores any number not listed. Each
		/// case passes a one-entry array of accepted element types to SetDataElement together with
		/// the target field by ref. Case order has no effect, because each number matches at most
		/// one case.
		/// </summary>
		private void ReadGroup0018( DataElement.Group group )
		{
			foreach ( DataElement.DataElementBase element in group )
			{
				switch( element.Tag.Element )
				{
					case 0x0040: // (0018,0040)
						System.Type[] CineRatetypes = { 
							typeof( DataElement.IS )
						};
						SetDataElement(ref m_CineRate, element, CineRatetypes);
						break;
					case 0x0072: // (0018,0072)
						System.Type[] EffectiveDurationtypes = { 
							typeof( DataElement.DS )
						};
						SetDataElement(ref m_EffectiveDuration, element, EffectiveDurationtypes);
						break;
					// PreferredPlaybackSequencing is the only US field, and it is the only one set
					// from a UInt16 instead of a string.
					case 0x1244: // (0018,1244)
						System.Type[] PreferredPlaybackSequencingtypes = { 
							typeof( DataElement.US )
						};
						SetDataElement(ref m_PreferredPlaybackSequencing, element, PreferredPlaybackSequencingtypes);
						break;
					case 0x1063: // (0018,1063)
						System.Type[] FrameTimetypes = { 
							typeof( DataElement.DS )
						};
						SetDataElement(ref m_FrameTime, element, FrameTimetypes);
						break;
					case 0x1065: // (0018,1065)
						System.Type[] FrameTimeVectortypes = { 
							typeof( DataElement.DS )
						};
						SetDataElement(ref m_FrameTimeVector, element, FrameTimeVectortypes);
						break;
					case 0x1066: // (0018,1066)
						System.Type[] FrameDelaytypes = { 
							typeof( DataElement.DS )
						};
						SetDataElement(ref m_FrameDelay, element, FrameDelaytypes);
						break;
					case 0x1067: // (0018,1067)
						System.Type[] ImageTriggerDelaytypes = { 
							typeof( DataElement.DS )
						};
						SetDataElement(ref m_ImageTriggerDelay, element, ImageTriggerDelaytypes);
						break;
					case 0x1242: // (0018,1242)
						System.Type[] ActualFrameDurationtypes = { 
							typeof( DataElement.IS )
						};
						SetDataElement(ref m_ActualFrameDuration, element, ActualFrameDurationtypes);
						break;					
				}
			}
		}		

		/// <summary>
		/// Handles the trim and recommended-frame-rate elements of group 0008. Each accepts only
		/// IS, and other element numbers are skipped.
		/// </summary>
		private void ReadGroup0008( DataElement.Group group )
		{
			foreach ( DataElement.DataElementBase element in group )
			{
				switch( element.Tag.Element )
				{
					case 0x2142: // (0008,2142)
						System.Type[] StartTrimtypes = { 
							typeof( DataElement.IS )
						};
						SetDataElement(ref m_StartTrim, element, StartTrimtypes);
						break;
					case 0x2143: // (0008,2143)
						System.Type[] StopTrimtypes = { 
							typeof( DataElement.IS )
						};
						SetDataElement(ref m_StopTrim, element, StopTrimtypes);
						break;
					case 0x2144: // (0008,2144)
						System.Type[] RecommendedDisplayFrameRatetypes = { 
							typeof( DataElement.IS )
						};
						SetDataElement(ref m_RecommendedDisplayFrameRate, element, RecommendedDisplayFrameRatetypes);
						break;					
				}
			}
		}		

		private void ReadGroup003A( DataElement.Group group )
		{
			foreach ( DataElement.DataElementBase element in group )
			{
				switch( element.Tag.Element )
				{
					case 0x0300: // (003A,0300)
						// The sequence is read only when the element really is an SQ. Any other
						// element type carrying this tag is skipped, and the collection is left
						// unchanged.
						if ( element is DataElement.SQ )
						{
							m_MultiplexedAudioChannelsDescriptionCodeSequence.Read( (DataElement.SQ)element );
						}
						break;					
				}
			}
		}		

		/// <summary>
		/// Runs base.Read first, then dispatches each group by number. Groups other than 0018, 0008
		/// and 003A are ignored. A field whose tag is absent from inputMsg is not touched by this
		/// method, so it keeps its previous value.
		/// </summary>
		public override void Read( DataElement.Sequence inputMsg )
		{
			base.Read( inputMsg );

			foreach( DataElement.Group group in inputMsg )
			{
				switch( group.GroupNumber )
				{
					case 0x0018:
						ReadGroup0018( group );
						break;
					case 0x0008:
						ReadGroup0008( group );
						break;
					case 0x003A:
						ReadGroup003A( group );
						break;
				}
			}
		}

		/// <summary>
		/// Runs base.DoWrite first, then applies one rule per field. DontSend means the field is
		/// never written. ReqEmpty means it is written even with zero values. Any other setting
		/// writes it only when Count &gt; 0. For example, an Optional FrameTime with Count 0 is
		/// skipped, and with Count 1 it is added.
		/// </summary>
		public override void DoWrite( DataElement.Sequence outputMsg )
		{
			base.DoWrite( outputMsg );

			if ( m_PreferredPlaybackSequencing.Mandatory != Mandatories.DontSend )
			{
				if ( ( m_PreferredPlaybackSequencing.Mandatory == Mandatories.ReqEmpty ) ||
					 ( m_PreferredPlaybackSequencing.Count > 0 ) )
				{
					// Every Add passes DupFlag.Replace, the flag that governs a tag already
					// present in outputMsg.
					outputMsg.Add( m_PreferredPlaybackSequencing, DataElement.Sequence.DupFlag.Replace );
				}
			}
			if ( m_FrameTime.Mandatory != Mandatories.DontSend )
			{
				if ( ( m_FrameTime.Mandatory == Mandatories.ReqEmpty ) ||
					 ( m_FrameTime.Count > 0 ) )
				{
					outputMsg.Add( m_FrameTime, DataElement.Sequence.DupFlag.Replace );
				}
			}
			if ( m_FrameTimeVector.Mandatory != Mandatories.DontSend )
			{
				if ( ( m_FrameTimeVector.Mandatory == Mandatories.ReqEmpty ) ||
					 ( m_FrameTimeVector.Count > 0 ) )
				{
					outputMsg.Add( m_FrameTimeVector, DataElement.Sequence.DupFlag.Replace );
				}
			}
			if ( m_StartTrim.Mandatory != Mandatories.DontSend )
			{
				if ( ( m_StartTrim.Mandatory == Mandatories.ReqEmpty ) ||
					 ( m_StartTrim.Count > 0 ) )
				{
					outputMsg.Add( m_StartTrim, DataElement.Sequence.DupFlag.Replace );
				}
			}
			if ( m_StopTrim.Mandatory != Mandatories.DontSend )
			{
				if ( ( m_StopTrim.Mandatory == Mandatories.ReqEmpty ) ||
					 ( m_StopTrim.Count > 0 ) )
				{
					outputMsg.Add( m_StopTrim, DataElement.Sequence.DupFlag.Replace );
				}
			}
			if ( m_RecommendedDisplayFrameRate.Mandatory != Mandatories.DontSend )
			{
				if ( ( m_RecommendedDisplayFrameRate.Mandatory == Mandatories.ReqEmpty ) ||
					 ( m_RecommendedDisplayFrameRate.Count > 0 ) )
				{
					outputMsg.Add( m_RecommendedDisplayFrameRate, DataElement.Sequence.DupFlag.Replace );
				}
			}
			if ( m_CineRate.Mandatory != Mandatories.DontSend )
			{
				if ( ( m_CineRate.Mandatory == Mandatories.ReqEmpty ) ||
					 ( m_CineRate.Count > 0 ) )
				{
					outputMsg.Add( m_CineRate, DataElement.Sequence.DupFlag.Replace );
				}
			}
			if ( m_FrameDelay.Mandatory != Mandatories.DontSend )
			{
				if ( ( m_FrameDelay.Mandatory == Mandatories.ReqEmpty ) ||
					 ( m_FrameDelay.Count > 0 ) )
				{
					outputMsg.Add( m_FrameDelay, DataElement.Sequence.DupFlag.Replace );
				}
			}
			if ( m_ImageTriggerDelay.Mandatory != Mandatories.DontSend )
			{
				if ( ( m_ImageTriggerDelay.Mandatory == Mandatories.ReqEmpty ) ||
					 ( m_ImageTriggerDelay.Count > 0 ) )
				{
					outputMsg.Add( m_ImageTriggerDelay, DataElement.Sequence.DupFlag.Replace );
				}
			}
			if ( m_EffectiveDuration.Mandatory != Mandatories.DontSend )
			{
				if ( ( m_EffectiveDuration.Mandatory == Mandatories.ReqEmpty ) ||
					 ( m_EffectiveDuration.Count > 0 ) )
				{
					outputMsg.Add( m_EffectiveDuration, DataElement.Sequence.DupFlag.Replace );
				}
			}
			if ( m_ActualFrameDuration.Mandatory != Mandatories.DontSend )
			{
				if ( ( m_ActualFrameDuration.Mandatory == Mandatories.ReqEmpty ) ||
					 ( m_ActualFrameDuration.Count > 0 ) )
				{
					outputMsg.Add( m_ActualFrameDuration, DataElement.Sequence.DupFlag.Replace );
				}
			}
			// The sequence follows the same send rules, but the collection writes itself into
			// outputMsg rather than being added as a single element.
			if ( m_MultiplexedAudioChannelsDescriptionCodeSequence.Mandatory != Mandatories.DontSend )
			{
				if ( ( m_MultiplexedAudioChannelsDescriptionCodeSequence.Mandatory == Mandatories.ReqEmpty ) ||
					 ( m_MultiplexedAudioChannelsDescriptionCodeSequence.Count > 0 ) )
				{
					m_MultiplexedAudioChannelsDescriptionCodeSequence.Write( outputMsg );
				}
			}
		}

		/// <summary>
		/// Runs base.CopyTo first, then replaces each of the target's fields with the result of
		/// this instance's Copy on that field. The casts are needed because an element's Copy
		/// returns DataElementBase. The target is returned so the call can be chained.
		/// </summary>
		public CCineModule CopyTo( CCineModule to )
		{
			base.CopyTo( to );

			// - Elements
			to.m_PreferredPlaybackSequencing	= (DataElement.US)m_PreferredPlaybackSequencing.Copy();
			to.m_FrameTime	= (DataElement.DS)m_FrameTime.Copy();
			to.m_FrameTimeVector	= (DataElement.DS)m_FrameTimeVector.Copy();
			to.m_StartTrim	= (DataElement.IS)m_StartTrim.Copy();
			to.m_StopTrim	= (DataElement.IS)m_StopTrim.Copy();
			to.m_RecommendedDisplayFrameRate	= (DataElement.IS)m_RecommendedDisplayFrameRate.Copy();
			to.m_CineRate	= (DataElement.IS)m_CineRate.Copy();
			to.m_FrameDelay	= (DataElement.DS)m_FrameDelay.Copy();
			to.m_ImageTriggerDelay	= (DataElement.DS)m_ImageTriggerDelay.Copy();
			to.m_EffectiveDuration	= (DataElement.DS)m_EffectiveDuration.Copy();
			to.m_ActualFrameDuration	= (DataElement.IS)m_ActualFrameDuration.Copy();
			// - Collections
			to.m_MultiplexedAudioChannelsDescriptionCodeSequence	= m_MultiplexedAudioChannelsDescriptionCodeSequence.Copy();

			return to;
		}

		/// <summary>
		/// The new instance's constructor runs Create. CopyTo then overwrites every field Create
		/// made.
		/// </summary>
		public override object Copy()
		{
			return CopyTo( new CCineModule() );
		}

		/// <summary>
		/// Writes each field's name on its own CRLF-terminated line, followed by that field's own
		/// dump. Both are indented two spaces beyond margin, so a margin of "  " gives name lines
		/// that start with four spaces.
		/// </summary>
		public string Dump( string margin )
		{
			try
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				 
					sb.Append( margin + "  PreferredPlaybackSequencing\r\n" );
					sb.Append( m_PreferredPlaybackSequencing.Dump( margin + "  "));
					sb.Append( margin + "  FrameTime\r\n" );
					sb.Append( m_FrameTime.Dump( margin + "  "));
					sb.Append( margin + "  FrameTimeVector\r\n" );
					sb.Append( m_FrameTimeVector.Dump( margin + "  "));
					sb.Append( margin + "  StartTrim\r\n" );
					sb.Append( m_StartTrim.Dump( margin + "  "));
					sb.Append( margin + "  StopTrim\r\n" );
					sb.Append( m_StopTrim.Dump( margin + "  "));
					sb.Append( margin + "  RecommendedDisplayFrameRate\r\n" );
					sb.Append( m_RecommendedDisplayFrameRate.Dump( margin + "  "));
					sb.Append( margin + "  CineRate\r\n" );
					sb.Append( m_CineRate.Dump( margin + "  "));
					sb.Append( margin + "  FrameDelay\r\n" );
					sb.Append( m_FrameDelay.Dump( margin + "  "));
					sb.Append( margin + "  ImageTriggerDelay\r\n" );
					sb.Append( m_ImageTriggerDelay.Dump( margin + "  "));
					sb.Append( margin + "  EffectiveDuration\r\n" );
					sb.Append( m_EffectiveDuration.Dump( margin + "  "));
					sb.Append( margin + "  ActualFrameDuration\r\n" );
					sb.Append( m_ActualFrameDuration.Dump( margin + "  "));
					sb.Append( margin + "  MultiplexedAudioChannelsDescriptionCodeSequence\r\n" );
					sb.Append( m_MultiplexedAudioChannelsDescriptionCodeSequence.Dump( margin + "  "));
				return sb.ToString();
			}
			catch( System.Exception e )
			{
				// The exception is logged only when the subsystem's level check passes for Error.
				// Either way, the marker string is returned instead of rethrowing, so a caller
				// cannot tell a failed dump from content without checking for that marker.
				if ( LogInfo.Subsystem.CheckLevel( Logger.LogLevel.Error ) )
				{
					Logger.LogMsg.Error( LogInfo.Subsystem, e );
				}
				return "*** Dump Error ***";
			}
		}
	} // class CCineModule
} // namespace LorbeRio.Common.Lib.IOD.Module
