/*
 * Holds one item's attributes as typed data elements (CS, DT, DA, TM, PN, UI, UT, DS) plus three
 * nested code-sequence collections, all created by the constructor. Set_ methods reduce an element
 * to a single value. Each GetFirst_ method returns the first value and, when the element is empty,
 * either returns a supplied default or throws ApplicationException. GetAppend_ methods create the
 * first nested item on demand. Read picks values out of group 0x0040 of an input Sequence by
 * element number, DoWrite emits each member according to its Mandatory setting, and CopyTo
 * replaces every member of a target with a copy.
 */
using LorbeRio.Common.Lib.DataElement;
namespace LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence
{  //Module
	public class Item : ItemBase
	{
	///3 Type 1  or 2C (see C.8.8.1.1.1) - CSObject
		private CS m_ValueType;
		/// <summary>
		/// Returns the live element, not a copy, so changes made through it are what DoWrite later
		/// writes.
		/// </summary>
		public CS ValueType { get { return m_ValueType; }}
		/// <summary>
		/// Empty, then Count = 1, then slot 0, so an element that held two values ends up holding
		/// exactly this one.
		/// </summary>
		public void Set_ValueType(string value)
		{
			m_ValueType.Empty();
			m_ValueType.Count = 1;
			m_ValueType[0] = value;
		}
		/// <summary>
		/// Gives the caller's default instead of throwing when the element holds no values.
		/// </summary>
		public string GetFirst_ValueType( string defaultValue)
		{
			if (m_ValueType.Count == 0) return defaultValue;
			return (string)m_ValueType[0];
		}
		/// <summary>
		/// Throws ApplicationException when no value is present; use the overload with a default to
		/// avoid that.
		/// </summary>
		public string GetFirst_ValueType()
		{
			if (m_ValueType.Count == 0) throw new System.ApplicationException("ValueType is empty");
			return (string)m_ValueType[0];
		}

	//3 Type 1  or 2C (see C.8.8.1.1.1)
		private IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptNameCodeSequence.Collection m_ConceptNameCodeSequence;
		public IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptNameCodeSequence.Collection ConceptNameCodeSequence  { get { return m_ConceptNameCodeSequence; } }
		/// <summary>
		/// If the nested collection is empty, a new empty item is appended first. In every case
		/// item 0 is returned, so two calls in a row give back the same item rather than adding a
		/// second one.
		/// </summary>
		public IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptNameCodeSequence.Item GetAppend_ConceptNameCodeSequence()
		{
			if (m_ConceptNameCodeSequence.Count == 0) m_ConceptNameCodeSequence.Append();
			return (IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptNameCodeSequence.Item)m_ConceptNameCodeSequence[0];
		}
		/// <summary>
		/// Throws ApplicationException when the nested collection has no items and never creates
		/// one.
		/// </summary>
		public IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptNameCodeSequence.Item GetFirst_ConceptNameCodeSequence()
		{
			if (m_ConceptNameCodeSequence.Count == 0) throw new System.ApplicationException("ConceptNameCodeSequence is empty");
			return (IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptNameCodeSequence.Item)m_ConceptNameCodeSequence[0];
		}
		/// <summary>
		/// Returns the caller's default when the nested collection is empty, without appending
		/// anything.
		/// </summary>
		public IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptNameCodeSequence.Item GetFirst_ConceptNameCodeSequence( IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptNameCodeSequence.Item defaultValue)
		{
			if (m_ConceptNameCodeSequence.Count == 0) return defaultValue;
			return (IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptNameCodeSequence.Item)m_ConceptNameCodeSequence[0];
		}
		/// 3 Type 1C (see C.8.8.1.1.1) - DTObject
		private DT m_DateTime;
		public DT DateTime { get { return m_DateTime; }}
		/// <summary>
		/// Same replace-with-one-value pattern as Set_ValueType, storing a DicomDateTime in the DT
		/// element.
		/// </summary>
		public void Set_DateTime(DicomDateTime value)
		{
			m_DateTime.Empty();
			m_DateTime.Count = 1;
			m_DateTime[0] = value;
		}
		public DicomDateTime GetFirst_DateTime( DicomDateTime defaultValue)
		{
			if (m_DateTime.Count == 0) return defaultValue;
			return (DicomDateTime)m_DateTime[0];
		}
		public DicomDateTime GetFirst_DateTime()
		{
			if (m_DateTime.Count == 0) throw new System.ApplicationException("DateTime is empty");
			return (DicomDateTime)m_DateTime[0];
		}

		/// 3 Type 1C (see C.8.8.1.1.1) - DAObject
		private DA m_Date;
		public DA Date { get { return m_Date; }}
		/// <summary>
		/// The DA element also stores a DicomDateTime value, and GetFirst_Date casts it back to
		/// that type.
		/// </summary>
		public void Set_Date(DicomDateTime value)
		{
			m_Date.Empty();
			m_Date.Count = 1;
			m_Date[0] = value;
		}
		public DicomDateTime GetFirst_Date( DicomDateTime defaultValue)
		{
			if (m_Date.Count == 0) return defaultValue;
			return (DicomDateTime)m_Date[0];
		}
		public DicomDateTime GetFirst_Date()
		{
			if (m_Date.Count == 0) throw new System.ApplicationException("Date is empty");
			return (DicomDateTime)m_Date[0];
		}

		/// 3 Type 1C (see C.8.8.1.1.1) - TMObject
		private TM m_Time;
		public TM Time { get { return m_Time; }}
		/// <summary>
		/// The TM element likewise takes a DicomDateTime; TM, DA and DT all hold the same value
		/// type in this class.
		/// </summary>
		public void Set_Time(DicomDateTime value)
		{
			m_Time.Empty();
			m_Time.Count = 1;
			m_Time[0] = value;
		}
		public DicomDateTime GetFirst_Time( DicomDateTime defaultValue)
		{
			if (m_Time.Count == 0) return defaultValue;
			return (DicomDateTime)m_Time[0];
		}
		public DicomDateTime GetFirst_Time()
		{
			if (m_Time.Count == 0) throw new System.ApplicationException("Time is empty");
			return (DicomDateTime)m_Time[0];
		}

		/// 3 Type 1C (see C.8.8.1.1.1) - PNObject
		private PN m_PersonName;
		public PN PersonName { get { return m_PersonName; }}
		/// <summary>
		/// Stores a PersonName object as the single value of the PN element.
		/// </summary>
		public void Set_PersonName(PersonName value)
		{
			m_PersonName.Empty();
			m_PersonName.Count = 1;
			m_PersonName[0] = value;
		}
		public PersonName GetFirst_PersonName( PersonName defaultValue)
		{
			if (m_PersonName.Count == 0) return defaultValue;
			return (PersonName)m_PersonName[0];
		}
		public PersonName GetFirst_PersonName()
		{
			if (m_PersonName.Count == 0) throw new System.ApplicationException("PersonName is empty");
			return (PersonName)m_PersonName[0];
		}

		/// 3 Type 1C (see C.8.8.1.1.1) - UIObject
		private UI m_UID;
		public UI UID { get { return m_UID; }}
		/// <summary>
		/// The UI element stores the value as a plain string.
		/// </summary>
		public void Set_UID(string value)
		{
			m_UID.Empty();
			m_UID.Count = 1;
			m_UID[0] = value;
		}
		public string GetFirst_UID( string defaultValue)
		{
			if (m_UID.Count == 0) return defaultValue;
			return (string)m_UID[0];
		}
		public string GetFirst_UID()
		{
			if (m_UID.Count == 0) throw new System.ApplicationException("UID is empty");
			return (string)m_UID[0];
		}

		/// 3 Type 1C (see C.8.8.1.1.1) - UTObject
		private UT m_TextValue;
		public UT TextValue { get { return m_TextValue; }}
		/// <summary>
		/// The UT element stores the value as a plain string.
		/// </summary>
		public void Set_TextValue(string value)
		{
			m_TextValue.Empty();
			m_TextValue.Count = 1;
			m_TextValue[0] = value;
		}
		public string GetFirst_TextValue( string defaultValue)
		{
			if (m_TextValue.Count == 0) return defaultValue;
			return (string)m_TextValue[0];
		}
		public string GetFirst_TextValue()
		{
			if (m_TextValue.Count == 0) throw new System.ApplicationException("TextValue is empty");
			return (string)m_TextValue[0];
		}

	//3 Type 1C (see C.8.8.1.1.1)
		private IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptCodeSequence.Collection m_ConceptCodeSequence;
		public IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptCodeSequence.Collection ConceptCodeSequence  { get { return m_ConceptCodeSequence; } }
		/// <summary>
		/// Same get-or-create behaviour as GetAppend_ConceptNameCodeSequence, applied to the
		/// concept code collection.
		/// </summary>
		public IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptCodeSequence.Item GetAppend_ConceptCodeSequence()
		{
			if (m_ConceptCodeSequence.Count == 0) m_ConceptCodeSequence.Append();
			return (IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptCodeSequence.Item)m_ConceptCodeSequence[0];
		}
		public IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptCodeSequence.Item GetFirst_ConceptCodeSequence()
		{
			if (m_ConceptCodeSequence.Count == 0) throw new System.ApplicationException("ConceptCodeSequence is empty");
			return (IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptCodeSequence.Item)m_ConceptCodeSequence[0];
		}
		public IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptCodeSequence.Item GetFirst_ConceptCodeSequence( IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptCodeSequence.Item defaultValue)
		{
			if (m_ConceptCodeSequence.Count == 0) return defaultValue;
			return (IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptCodeSequence.Item)m_ConceptCodeSequence[0];
		}
		/// 3 Type 1C (see C.8.8.1.1.1) - DSObject
		private DS m_NumericValue;
		public DS NumericValue { get { return m_NumericValue; }}
		/// <summary>
		/// The DS value is kept as a string and is not parsed or checked in this class.
		/// </summary>
		public void Set_NumericValue(string value)
		{
			m_NumericValue.Empty();
			m_NumericValue.Count = 1;
			m_NumericValue[0] = value;
		}
		public string GetFirst_NumericValue( string defaultValue)
		{
			if (m_NumericValue.Count == 0) return defaultValue;
			return (string)m_NumericValue[0];
		}
		public string GetFirst_NumericValue()
		{
			if (m_NumericValue.Count == 0) throw new System.ApplicationException("NumericValue is empty");
			return (string)m_NumericValue[0];
		}

	//3 Type 1C (see C.8.8.1.1.1)
		private IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.MeasurementUnitsCodeSequence.Collection m_MeasurementUnitsCodeSequence;
		public IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.MeasurementUnitsCodeSequence.Collection MeasurementUnitsCodeSequence  { get { return m_MeasurementUnitsCodeSequence; } }
		/// <summary>
		/// Same get-or-create behaviour, applied to the measurement units collection.
		/// </summary>
		public IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.MeasurementUnitsCodeSequence.Item GetAppend_MeasurementUnitsCodeSequence()
		{
			if (m_MeasurementUnitsCodeSequence.Count == 0) m_MeasurementUnitsCodeSequence.Append();
			return (IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.MeasurementUnitsCodeSequence.Item)m_MeasurementUnitsCodeSequence[0];
		}
		public IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.MeasurementUnitsCodeSequence.Item GetFirst_MeasurementUnitsCodeSequence()
		{
			if (m_MeasurementUnitsCodeSequence.Count == 0) throw new System.ApplicationException("MeasurementUnitsCodeSequence is empty");
			return (IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.MeasurementUnitsCodeSequence.Item)m_MeasurementUnitsCodeSequence[0];
		}
		public IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.MeasurementUnitsCodeSequence.Item GetFirst_MeasurementUnitsCodeSequence( IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.MeasurementUnitsCodeSequence.Item defaultValue)
		{
			if (m_MeasurementUnitsCodeSequence.Count == 0) return defaultValue;
			return (IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.MeasurementUnitsCodeSequence.Item)m_MeasurementUnitsCodeSequence[0];
		}

		/// <summary>
		/// Create builds every member here, so the getters and Set_ methods never see a null field.
		/// </summary>
		public Item()
		{
			Create();
		}
		/// <summary>
		/// Binds each data element to its tag. ValueType is marked Req and the other data elements
		/// Optional, while the three nested collections keep their default Mandatory of
		/// Unspecified. Every element starts with no values.
		/// </summary>
		private void Create()
		{
			m_ValueType = new CS(0x0040a040);
			m_ValueType.Mandatory = Mandatories.Req;
			m_ConceptNameCodeSequence = new IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptNameCodeSequence.Collection();
			m_DateTime = new DT(0x0040a120);
			m_DateTime.Mandatory = Mandatories.Optional;
			m_Date = new DA(0x0040a121);
			m_Date.Mandatory = Mandatories.Optional;
			m_Time = new TM(0x0040a122);
			m_Time.Mandatory = Mandatories.Optional;
			m_PersonName = new PN(0x0040a123);
			m_PersonName.Mandatory = Mandatories.Optional;
			m_UID = new UI(0x0040a124);
			m_UID.Mandatory = Mandatories.Optional;
			m_TextValue = new UT(0x0040a160);
			m_TextValue.Mandatory = Mandatories.Optional;
			m_ConceptCodeSequence = new IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptCodeSequence.Collection();
			m_NumericValue = new DS(0x0040a30a);
			m_NumericValue.Mandatory = Mandatories.Optional;
			m_MeasurementUnitsCodeSequence = new IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.MeasurementUnitsCodeSequence.Collection();
		}
		/// <summary>
		/// Adds one new nested entry to the SQ and fills it. Collection.Write calls this once per
		/// item, so items appear in the SQ in list order.
		/// </summary>
		public void Write( SQ outputSq)
		{
			Sequence outputMsg = outputSq.AddItem();
			DoWrite(outputMsg);
		}

		// Returns a pretty (multi-line) description of the contents
		public string Dump( string margin)
		{
			return "Unimplemented";
		}



		///  Make a copy of an Item object.
		public Item CopyTo(Item to)
		{
			// Replaces each of the target's fields with the result of that member's Copy, cast
			// back to its element type. The nested collections go through Collection.Copy, whose
			// result has Mandatory reset to Unspecified.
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
			return to;
		}
		/// <summary>
		/// Returns object, so callers that need an Item must cast it.
		/// </summary>
		public object Copy()
		{
			return CopyTo(new Item());
		}
		/// <summary>
		/// Applies the same rule to every member in field order. DontSend suppresses it; ReqEmpty
		/// writes it even with no values; otherwise it is written only when it holds at least one
		/// value. For example, ValueType is marked Req but with Count 0 it is not written here.
		/// Plain elements are added with DupFlag.Replace, and nested collections build and add
		/// their own SQ.
		/// </summary>
		public void DoWrite(Sequence outputMsg)
		{
			if (m_ValueType.Mandatory != Mandatories.DontSend)
			{
				if (m_ValueType.Mandatory == Mandatories.ReqEmpty ||
					m_ValueType.Count > 0)
				{
					outputMsg.Add(m_ValueType, Sequence.DupFlag.Replace);
				}
			}
			if (m_ConceptNameCodeSequence.Mandatory != Mandatories.DontSend)
			{
				if (m_ConceptNameCodeSequence.Mandatory == Mandatories.ReqEmpty ||
					m_ConceptNameCodeSequence.Count > 0)
				{
					m_ConceptNameCodeSequence.Write(outputMsg);
				}
			}
			if (m_DateTime.Mandatory != Mandatories.DontSend)
			{
				if (m_DateTime.Mandatory == Mandatories.ReqEmpty ||
					m_DateTime.Count > 0)
				{
					outputMsg.Add(m_DateTime, Sequence.DupFlag.Replace);
				}
			}
			if (m_Date.Mandatory != Mandatories.DontSend)
			{
				if (m_Date.Mandatory == Mandatories.ReqEmpty ||
					m_Date.Count > 0)
				{
					outputMsg.Add(m_Date, Sequence.DupFlag.Replace);
				}
			}
			if (m_Time.Mandatory != Mandatories.DontSend)
			{
				if (m_Time.Mandatory == Mandatories.ReqEmpty ||
					m_Time.Count > 0)
				{
					outputMsg.Add(m_Time, Sequence.DupFlag.Replace);
				}
			}
			if (m_PersonName.Mandatory != Mandatories.DontSend)
			{
				if (m_PersonName.Mandatory == Mandatories.ReqEmpty ||
					m_PersonName.Count > 0)
				{
					outputMsg.Add(m_PersonName, Sequence.DupFlag.Replace);
				}
			}
			if (m_UID.Mandatory != Mandatories.DontSend)
			{
				if (m_UID.Mandatory == Mandatories.ReqEmpty ||
					m_UID.Count > 0)
				{
					outputMsg.Add(m_UID, Sequence.DupFlag.Replace);
				}
			}
			if (m_TextValue.Mandatory != Mandatories.DontSend)
			{
				if (m_TextValue.Mandatory == Mandatories.ReqEmpty ||
					m_TextValue.Count > 0)
				{
					outputMsg.Add(m_TextValue, Sequence.DupFlag.Replace);
				}
			}
			if (m_ConceptCodeSequence.Mandatory != Mandatories.DontSend)
			{
				if (m_ConceptCodeSequence.Mandatory == Mandatories.ReqEmpty ||
					m_ConceptCodeSequence.Count > 0)
				{
					m_ConceptCodeSequence.Write(outputMsg);
				}
			}
			if (m_NumericValue.Mandatory != Mandatories.DontSend)
			{
				if (m_NumericValue.Mandatory == Mandatories.ReqEmpty ||
					m_NumericValue.Count > 0)
				{
					outputMsg.Add(m_NumericValue, Sequence.DupFlag.Replace);
				}
			}
			if (m_MeasurementUnitsCodeSequence.Mandatory != Mandatories.DontSend)
			{
				if (m_MeasurementUnitsCodeSequence.Mandatory == Mandatories.ReqEmpty ||
					m_MeasurementUnitsCodeSequence.Count > 0)
				{
					m_MeasurementUnitsCodeSequence.Write(outputMsg);
				}
			}
		}

		/// <summary>
		/// Dispatches on the element number only, because Read has already selected group 0x0040.
		/// Data elements go to SetDataElement, which receives the field by ref together with the
		/// single expected element type. Element numbers not listed here are ignored.
		/// </summary>
		private void ReadGroup0040(Group group)
		{
			foreach (DataElementBase de in group)
			{
				switch (de.Tag.Element)
				{
					case 0xa040: //1	4235328	Value Type
						SetDataElement(ref m_ValueType, de, new System.Type[] { typeof(CS) });
						break;

					case 0xa043: //2	4235331	Concept Name Code Sequence
						// The nested collection is read only when the element really is an SQ;
						// anything else under this number is skipped. Read appends, so reading the
						// same input twice into one Item doubles the nested items.
						if (de is SQ) m_ConceptNameCodeSequence.Read((SQ)de);
						break;

					case 0xa120: //3	4235552	Datetime
						SetDataElement(ref m_DateTime, de, new System.Type[] { typeof(DT) });
						break;

					case 0xa121: //4	4235553	Date
						SetDataElement(ref m_Date, de, new System.Type[] { typeof(DA) });
						break;

					case 0xa122: //5	4235554	Time
						SetDataElement(ref m_Time, de, new System.Type[] { typeof(TM) });
						break;

					case 0xa123: //6	4235555	Person Name
						SetDataElement(ref m_PersonName, de, new System.Type[] { typeof(PN) });
						break;

					case 0xa124: //7	4235556	UID
						SetDataElement(ref m_UID, de, new System.Type[] { typeof(UI) });
						break;

					case 0xa160: //8	4235616	Text Value
						SetDataElement(ref m_TextValue, de, new System.Type[] { typeof(UT) });
						break;

					case 0xa168: //9	4235624	Concept Code Sequence
						if (de is SQ) m_ConceptCodeSequence.Read((SQ)de);
						break;

					case 0xa30a: //10	4236042	Numeric Value
						SetDataElement(ref m_NumericValue, de, new System.Type[] { typeof(DS) });
						break;

					// This number is also matched inside group 0x0040, like every other case here.
					case 0x08ea: //11	4196586	Measurement Units Code Sequence
						if (de is SQ) m_MeasurementUnitsCodeSequence.Read((SQ)de);
						break;
				} // end of switch tag.Element
			}
		}
		/// <summary>
		/// Only group 0x0040 is processed and every other group is ignored. Fields are not cleared
		/// first, so any attribute missing from the input keeps the value it already had.
		/// </summary>
		public void Read(Sequence inputMsg)
		{
			foreach (Group group in inputMsg)
			{
				switch (group.GroupNumber)
				{
					case 0x0040:
						ReadGroup0040(group);
						break;
				} // end of switch tag.GroupNumber

			} // end of foreach Group

		}
		/// <summary>
		/// Checks each data element's value count and validates each nested collection, which in
		/// turn validates its own items, in field order.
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
		}

	} //end of ItemType
} // end of namespace
