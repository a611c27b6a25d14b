/*
 * Models one protocol-context item: a required value type, optional date, time, name, UID, text
 * and numeric value elements, and four nested code sequences. The constructor builds every element
 * with its tag and Mandatory setting. Read then fills the elements from group 0x0040 of an
 * incoming item. DoWrite sends back only the elements that the Mandatory rules and their value
 * counts allow. Copy rebuilds every field from copies, and Validate checks each element and
 * recurses into every nested sequence.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence
{
	public class Item : ItemBase
	{
		/// <summary>
		/// Each simple field is a data element created in Create with its tag and Mandatory. The
		/// sequence fields are collections whose Mandatory stays Unspecified unless a caller sets
		/// it.
		/// </summary>
		private CS m_ValueType;
		private ConceptNameCodeSequence.Collection m_ConceptNameCodeSequence;
		private DT m_DateTime;
		private DA m_Date;
		private TM m_Time;
		private PN m_PersonName;
		private UI m_UID;
		private UT m_TextValue;
		private ConceptCodeSequence.Collection m_ConceptCodeSequence;
		private DS m_NumericValue;
		private MeasurementUnitsCodeSequence.Collection m_MeasurementUnitsCodeSequence;
		private ContentItemModifierSequence.Collection m_ContentItemModifierSequence;

		public CS ValueType
		{ get { return m_ValueType; } }
		/// <summary>
		/// Empties the element before setting Count to 1, so earlier values are dropped and exactly
		/// one value remains. Every other Set_ method follows the same steps.
		/// </summary>
		public void Set_ValueType( String value )
		{ m_ValueType.Empty(); m_ValueType.Count = 1; m_ValueType[0] = value; }

		/// <summary>
		/// Returns the caller's default when the element holds no value. The parameterless form
		/// below throws ApplicationException instead, and every field has the same pair.
		/// </summary>
		public String GetFirst_ValueType( String defaultValue )
		{ if( m_ValueType.Count == 0 ) return defaultValue; return m_ValueType[0]; }

		public String GetFirst_ValueType()
		{ if( m_ValueType.Count == 0 ) throw new ApplicationException("ValueType is empty"); return m_ValueType[0]; }
		
		public ConceptNameCodeSequence.Collection ConceptNameCodeSequence
		{ get { return m_ConceptNameCodeSequence; } }
		/// <summary>
		/// Creates the first item only when the sequence is empty, so repeated calls return the
		/// same item instead of appending more. The other GetAppend_ methods work the same way.
		/// </summary>
		public ConceptNameCodeSequence.Item GetAppend_ConceptNameCodeSequence()
		{
			if( m_ConceptNameCodeSequence.Count == 0 )
				m_ConceptNameCodeSequence.Append();
			return m_ConceptNameCodeSequence[0];
		}

		public ConceptNameCodeSequence.Item GetFirst_ConceptNameCodeSequence()
		{ if( m_ConceptNameCodeSequence.Count == 0 ) throw new ApplicationException("ConceptNameCodeSequence is empty"); return m_ConceptNameCodeSequence[0]; }

		public ConceptNameCodeSequence.Item GetFirst_ConceptNameCodeSequence( ConceptNameCodeSequence.Item defaultValue )
		{ if( m_ConceptNameCodeSequence.Count == 0 ) return defaultValue; return m_ConceptNameCodeSequence[0]; }

		public DT DateTime
		{ get { return m_DateTime; } }
		public void Set_DateTime( DicomDateTime value )
		{ m_DateTime.Empty(); m_DateTime.Count = 1; m_DateTime[0] = value; }

		public DicomDateTime GetFirst_DateTime( DicomDateTime defaultValue )
		{ if( m_DateTime.Count == 0 ) return defaultValue; return m_DateTime[0]; }

		public DicomDateTime GetFirst_DateTime()
		{ if( m_DateTime.Count == 0 ) throw new ApplicationException("DateTime is empty"); return m_DateTime[0]; }

		public DA Date
		{ get { return m_Date; } }
		public void Set_Date( DicomDateTime value )
		{ m_Date.Empty(); m_Date.Count = 1; m_Date[0] = value; }

		public DicomDateTime GetFirst_Date( DicomDateTime defaultValue )
		{ if( m_Date.Count == 0 ) return defaultValue; return m_Date[0]; }

		public DicomDateTime GetFirst_Date()
		{ if( m_Date.Count == 0 ) throw new ApplicationException("Date is empty"); return m_Date[0]; }

		public TM Time
		{ get { return m_Time; } }
		public void Set_Time( DicomDateTime value )
		{ m_Time.Empty(); m_Time.Count = 1; m_Time[0] = value; }

		public DicomDateTime GetFirst_Time( DicomDateTime defaultValue )
		{ if( m_Time.Count == 0 ) return defaultValue; return m_Time[0]; }

		public DicomDateTime GetFirst_Time()
		{ if( m_Time.Count == 0 ) throw new ApplicationException("Time is empty"); return m_Time[0]; }

		public PN PersonName
		{ get { return m_PersonName; } }
		public void Set_PersonName( PersonName value )
		{ m_PersonName.Empty(); m_PersonName.Count = 1; m_PersonName[0] = value; }

		public PersonName GetFirst_PersonName( PersonName defaultValue )
		{ if( m_PersonName.Count == 0 ) return defaultValue; return m_PersonName[0]; }

		public PersonName GetFirst_PersonName()
		{ if( m_PersonName.Count == 0 ) throw new ApplicationException("PersonName is empty"); return m_PersonName[0]; }

		public UI UID
		{ get { return m_UID; } }
		public void Set_UID( String value )
		{ m_UID.Empty(); m_UID.Count = 1; m_UID[0] = value; }

		public String GetFirst_UID( String defaultValue )
		{ if( m_UID.Count == 0 ) return defaultValue; return m_UID[0]; }

		public String GetFirst_UID()
		{ if( m_UID.Count == 0 ) throw new ApplicationException("UID is empty"); return m_UID[0]; }

		public UT TextValue
		{ get { return m_TextValue; } }
		public void Set_TextValue( String value )
		{ m_TextValue.Empty(); m_TextValue.Count = 1; m_TextValue[0] = value; }

		public String GetFirst_TextValue( String defaultValue )
		{ if( m_TextValue.Count == 0 ) return defaultValue; return m_TextValue[0]; }

		public String GetFirst_TextValue()
		{ if( m_TextValue.Count == 0 ) throw new ApplicationException("TextValue is empty"); return m_TextValue[0]; }
		
		public ConceptCodeSequence.Collection ConceptCodeSequence
		{ get { return m_ConceptCodeSequence; } }
		public ConceptCodeSequence.Item GetAppend_ConceptCodeSequence()
		{
			if( m_ConceptCodeSequence.Count == 0 )
				m_ConceptCodeSequence.Append();
			return m_ConceptCodeSequence[0];
		}

		public ConceptCodeSequence.Item GetFirst_ConceptCodeSequence()
		{ if( m_ConceptCodeSequence.Count == 0 ) throw new ApplicationException("ConceptCodeSequence is empty"); return m_ConceptCodeSequence[0]; }

		public ConceptCodeSequence.Item GetFirst_ConceptCodeSequence( ConceptCodeSequence.Item defaultValue )
		{ if( m_ConceptCodeSequence.Count == 0 ) return defaultValue; return m_ConceptCodeSequence[0]; }

		public DS NumericValue
		{ get { return m_NumericValue; } }
		public void Set_NumericValue( String value )
		{ m_NumericValue.Empty(); m_NumericValue.Count = 1; m_NumericValue[0] = value; }

		public String GetFirst_NumericValue( String defaultValue )
		{ if( m_NumericValue.Count == 0 ) return defaultValue; return m_NumericValue[0]; }

		public String GetFirst_NumericValue()
		{ if( m_NumericValue.Count == 0 ) throw new ApplicationException("NumericValue is empty"); return m_NumericValue[0]; }
		
		public MeasurementUnitsCodeSequence.Collection MeasurementUnitsCodeSequence
		{ get { return m_MeasurementUnitsCodeSequence; } }
		public MeasurementUnitsCodeSequence.Item GetAppend_MeasurementUnitsCodeSequence()
		{
			if( m_MeasurementUnitsCodeSequence.Count == 0 )
				m_MeasurementUnitsCodeSequence.Append();
			return m_MeasurementUnitsCodeSequence[0];
		}

		public MeasurementUnitsCodeSequence.Item GetFirst_MeasurementUnitsCodeSequence()
		{ if( m_MeasurementUnitsCodeSequence.Count == 0 ) throw new ApplicationException("MeasurementUnitsCodeSequence is empty"); return m_MeasurementUnitsCodeSequence[0]; }

		public MeasurementUnitsCodeSequence.Item GetFirst_MeasurementUnitsCodeSequence( MeasurementUnitsCodeSequence.Item defaultValue )
		{ if( m_MeasurementUnitsCodeSequence.Count == 0 ) return defaultValue; return m_MeasurementUnitsCodeSequence[0]; }
		
		public ContentItemModifierSequence.Collection ContentItemModifierSequence
		{ get { return m_ContentItemModifierSequence; } }
		public ContentItemModifierSequence.Item GetAppend_ContentItemModifierSequence()
		{
			if( m_ContentItemModifierSequence.Count == 0 )
				m_ContentItemModifierSequence.Append();
			return m_ContentItemModifierSequence[0];
		}

		public ContentItemModifierSequence.Item GetFirst_ContentItemModifierSequence()
		{ if( m_ContentItemModifierSequence.Count == 0 ) throw new ApplicationException("ContentItemModifierSequence is empty"); return m_ContentItemModifierSequence[0]; }

		public ContentItemModifierSequence.Item GetFirst_ContentItemModifierSequence( ContentItemModifierSequence.Item defaultValue )
		{ if( m_ContentItemModifierSequence.Count == 0 ) return defaultValue; return m_ContentItemModifierSequence[0]; }

		/// <summary>
		/// Every field is built in Create, so a new Item has no null members and Set_, GetFirst_
		/// and DoWrite can use them at once.
		/// </summary>
		public Item()
		{
			Create();
		}

		private void Create()
		{
			// ValueType is Req and the other simple elements are Optional. Under DoWrite both
			// kinds are sent only when they hold a value, because only ReqEmpty forces an empty
			// element out.
			m_ValueType = new CS( 0x0040A040 );
			m_ValueType.Mandatory = Mandatories.Req;		
			m_ConceptNameCodeSequence = new ConceptNameCodeSequence.Collection();
			m_DateTime = new DT( 0x0040A120 );
			m_DateTime.Mandatory = Mandatories.Optional;		
			m_Date = new DA( 0x0040A121 );
			m_Date.Mandatory = Mandatories.Optional;		
			m_Time = new TM( 0x0040A122 );
			m_Time.Mandatory = Mandatories.Optional;		
			m_PersonName = new PN( 0x0040A123 );
			m_PersonName.Mandatory = Mandatories.Optional;		
			m_UID = new UI( 0x0040A124 );
			m_UID.Mandatory = Mandatories.Optional;		
			m_TextValue = new UT( 0x0040A160 );
			m_TextValue.Mandatory = Mandatories.Optional;		
			m_ConceptCodeSequence = new ConceptCodeSequence.Collection();
			m_NumericValue = new DS( 0x0040A30A );
			m_NumericValue.Mandatory = Mandatories.Optional;		
			m_MeasurementUnitsCodeSequence = new MeasurementUnitsCodeSequence.Collection();
			m_ContentItemModifierSequence = new ContentItemModifierSequence.Collection();
		}

		/// <summary>
		/// Adds a new item to the SQ first and then fills it. Each call therefore adds one sequence
		/// item, even when DoWrite writes nothing into it.
		/// </summary>
		public void Write( SQ outputSq )
		{
			Sequence outputMsg = outputSq.AddItem();
			DoWrite( outputMsg );
		}

		public String Dump( String margin )
		{
			return "Unimplemented";
		}

		/// <summary>
		/// Overwrites every field of the target with a copy, including the four sub-collections.
		/// Those come from Collection.Copy, so their Mandatory starts at Unspecified in the target.
		/// </summary>
		public Item CopyTo( Item to )
		{
			to.m_ValueType = (CS)m_ValueType.Copy();
			to.m_ConceptNameCodeSequence = m_ConceptNameCodeSequence.Copy();
			to.m_DateTime = (DT)m_DateTime.Copy();
			to.m_Date = (DA)m_Date.Copy();
			to.m_Time = (TM)m_Time.Copy();
			to.m_PersonName = (PN)m_PersonName.Copy();
			to.m_UID = (UI)m_UID.Copy();
			to.m_TextValue = (UT)m_TextValue.Copy();
			to.m_ConceptCodeSequence = m_ConceptCodeSequence.Copy();
			to.m_NumericValue = (DS)m_NumericValue.Copy();
			to.m_MeasurementUnitsCodeSequence = m_MeasurementUnitsCodeSequence.Copy();
			to.m_ContentItemModifierSequence = m_ContentItemModifierSequence.Copy();
			return to;
		}

		/// <summary>
		/// Returns Object. Collection.CopyTo stores it in its ArrayList, and the collection indexer
		/// casts it back to Item.
		/// </summary>
		public Object Copy()
		{
			return CopyTo( new Item() );
		}

		/// <summary>
		/// Every field follows the same rule, in field order: skip it if DontSend, otherwise write
		/// it when ReqEmpty or Count &gt; 0. For example, ValueType as Req with Count 0 is not
		/// written, as ReqEmpty with Count 0 it is written empty, and with Count 1 it is written.
		/// Replace overwrites an element already in the message under the same tag.
		/// </summary>
		public void DoWrite( Sequence outputMsg )
		{
			if( m_ValueType.Mandatory != Mandatories.DontSend )
			{
				if( m_ValueType.Mandatory == Mandatories.ReqEmpty || m_ValueType.Count > 0 )
				{
					outputMsg.Add( m_ValueType, Sequence.DupFlag.Replace );
				}
			}
			// Each sequence writes itself through Collection.Write(Sequence), which builds a new
			// SQ and adds it to the message with Replace.
			if( m_ConceptNameCodeSequence.Mandatory != Mandatories.DontSend )
			{
				if( m_ConceptNameCodeSequence.Mandatory == Mandatories.ReqEmpty || m_ConceptNameCodeSequence.Count > 0 )
				{
					m_ConceptNameCodeSequence.Write( outputMsg );
				}
			}
			if( m_DateTime.Mandatory != Mandatories.DontSend )
			{
				if( m_DateTime.Mandatory == Mandatories.ReqEmpty || m_DateTime.Count > 0 )
				{
					outputMsg.Add( m_DateTime, Sequence.DupFlag.Replace );
				}
			}
			if( m_Date.Mandatory != Mandatories.DontSend )
			{
				if( m_Date.Mandatory == Mandatories.ReqEmpty || m_Date.Count > 0 )
				{
					outputMsg.Add( m_Date, Sequence.DupFlag.Replace );
				}
			}
			if( m_Time.Mandatory != Mandatories.DontSend )
			{
				if( m_Time.Mandatory == Mandatories.ReqEmpty || m_Time.Count > 0 )
				{
					outputMsg.Add( m_Time, Sequence.DupFlag.Replace );
				}
			}
			if( m_PersonName.Mandatory != Mandatories.DontSend )
			{
				if( m_PersonName.Mandatory == Mandatories.ReqEmpty || m_PersonName.Count > 0 )
				{
					outputMsg.Add( m_PersonName, Sequence.DupFlag.Replace );
				}
			}
			if( m_UID.Mandatory != Mandatories.DontSend )
			{
				if( m_UID.Mandatory == Mandatories.ReqEmpty || m_UID.Count > 0 )
				{
					outputMsg.Add( m_UID, Sequence.DupFlag.Replace );
				}
			}
			if( m_TextValue.Mandatory != Mandatories.DontSend )
			{
				if( m_TextValue.Mandatory == Mandatories.ReqEmpty || m_TextValue.Count > 0 )
				{
					outputMsg.Add( m_TextValue, Sequence.DupFlag.Replace );
				}
			}
			if( m_ConceptCodeSequence.Mandatory != Mandatories.DontSend )
			{
				if( m_ConceptCodeSequence.Mandatory == Mandatories.ReqEmpty || m_ConceptCodeSequence.Count > 0 )
				{
					m_ConceptCodeSequence.Write( outputMsg );
				}
			}
			if( m_NumericValue.Mandatory != Mandatories.DontSend )
			{
				if( m_NumericValue.Mandatory == Mandatories.ReqEmpty || m_NumericValue.Count > 0 )
				{
					outputMsg.Add( m_NumericValue, Sequence.DupFlag.Replace );
				}
			}
			if( m_MeasurementUnitsCodeSequence.Mandatory != Mandatories.DontSend )
			{
				if( m_MeasurementUnitsCodeSequence.Mandatory == Mandatories.ReqEmpty || m_MeasurementUnitsCodeSequence.Count > 0 )
				{
					m_MeasurementUnitsCodeSequence.Write( outputMsg );
				}
			}
			if( m_ContentItemModifierSequence.Mandatory != Mandatories.DontSend )
			{
				if( m_ContentItemModifierSequence.Mandatory == Mandatories.ReqEmpty || m_ContentItemModifierSequence.Count > 0 )
				{
					m_ContentItemModifierSequence.Write( outputMsg );
				}
			}
		}


		/// <summary>
		/// Switches on the element number alone, so it relies on Read passing only group 0x0040.
		/// Elements not listed in the cases are skipped.
		/// </summary>
		private void ReadGroup0040( Group group )
		{
			foreach( DataElementBase dataElement in group )
			{
				ushort element = dataElement.Tag.Element;
				switch( element )
				{
					case 0xA040: // ValueType
						// SetDataElement receives the field by ref together with the element
						// classes it may accept, and each case lists exactly one class.
						Type[] m_ValueTypeAllowedTypes = new Type[ 1 ]
						{
							typeof( CS ),
						};
						SetDataElement( ref m_ValueType, dataElement, m_ValueTypeAllowedTypes );

						break;
					case 0xA043: // ConceptNameCodeSequence
						// An element under a sequence tag that is not an SQ is ignored. An SQ is
						// read into the collection and appended to whatever it already holds.
						if( dataElement is SQ )
						{
							m_ConceptNameCodeSequence.Read( (SQ)dataElement );
						}

						break;
					case 0xA120: // DateTime
						Type[] m_DateTimeAllowedTypes = new Type[ 1 ]
						{
							typeof( DT ),
						};
						SetDataElement( ref m_DateTime, dataElement, m_DateTimeAllowedTypes );

						break;
					case 0xA121: // Date
						Type[] m_DateAllowedTypes = new Type[ 1 ]
						{
							typeof( DA ),
						};
						SetDataElement( ref m_Date, dataElement, m_DateAllowedTypes );

						break;
					case 0xA122: // Time
						Type[] m_TimeAllowedTypes = new Type[ 1 ]
						{
							typeof( TM ),
						};
						SetDataElement( ref m_Time, dataElement, m_TimeAllowedTypes );

						break;
					case 0xA123: // PersonName
						Type[] m_PersonNameAllowedTypes = new Type[ 1 ]
						{
							typeof( PN ),
						};
						SetDataElement( ref m_PersonName, dataElement, m_PersonNameAllowedTypes );

						break;
					case 0xA124: // UID
						Type[] m_UIDAllowedTypes = new Type[ 1 ]
						{
							typeof( UI ),
						};
						SetDataElement( ref m_UID, dataElement, m_UIDAllowedTypes );

						break;
					case 0xA160: // TextValue
						Type[] m_TextValueAllowedTypes = new Type[ 1 ]
						{
							typeof( UT ),
						};
						SetDataElement( ref m_TextValue, dataElement, m_TextValueAllowedTypes );

						break;
					case 0xA168: // ConceptCodeSequence
						if( dataElement is SQ )
						{
							m_ConceptCodeSequence.Read( (SQ)dataElement );
						}

						break;
					case 0xA30A: // NumericValue
						Type[] m_NumericValueAllowedTypes = new Type[ 1 ]
						{
							typeof( DS ),
						};
						SetDataElement( ref m_NumericValue, dataElement, m_NumericValueAllowedTypes );

						break;
					// Same handling as the other sequences. The element number is matched within
					// group 0x0040 like every other case.
					case 0x08EA: // MeasurementUnitsCodeSequence
						if( dataElement is SQ )
						{
							m_MeasurementUnitsCodeSequence.Read( (SQ)dataElement );
						}

						break;
					case 0x0441: // ContentItemModifierSequence
						if( dataElement is SQ )
						{
							m_ContentItemModifierSequence.Read( (SQ)dataElement );
						}

						break;
				}
			}
		}

		/// <summary>
		/// Every group other than 0x0040 is skipped. Fields absent from the input keep the values
		/// they held before the call.
		/// </summary>
		public void Read( Sequence inputMsg )
		{
			foreach( Group group in inputMsg )
			{
				int groupNumber = group.GroupNumber;
				switch( groupNumber )
				{
				case 0x0040:
					ReadGroup0040( group );
					break;
				}
			}
		}

		/// <summary>
		/// ValidateCount is called on each simple element and Validate on each sequence, and each
		/// sequence repeats Validate on every nested item.
		/// </summary>
		public void Validate()
		{
			m_ValueType.ValidateCount();
			m_ConceptNameCodeSequence.Validate();
			m_DateTime.ValidateCount();
			m_Date.ValidateCount();
			m_Time.ValidateCount();
			m_PersonName.ValidateCount();
			m_UID.ValidateCount();
			m_TextValue.ValidateCount();
			m_ConceptCodeSequence.Validate();
			m_NumericValue.ValidateCount();
			m_MeasurementUnitsCodeSequence.Validate();
			m_ContentItemModifierSequence.Validate();
		}
	}
}
