using System;

using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.IOD;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence
{
	/// <summary>
	/// One entry of the protocol context sequence. Each element keeps its own value list and its
	/// own Mandatory setting, and DoWrite uses that setting to decide whether the element is
	/// written at all.
	/// </summary>
	public class Item : ItemBase
	{
		#region Fields
		private LorbeRio.Common.Lib.DataElement.CS m_ValueType;
		///<summary>Observation Concept Name</summary>
		private ConceptNameCodeSequence.Collection m_ConceptNameCodeSequence;
		private LorbeRio.Common.Lib.DataElement.DT m_DateTime;
		private LorbeRio.Common.Lib.DataElement.DA m_Date;
		private LorbeRio.Common.Lib.DataElement.TM m_Time;
		///<summary>Observer name</summary>
		private LorbeRio.Common.Lib.DataElement.PN m_PersonName;
		private LorbeRio.Common.Lib.DataElement.UI m_UID;
		///<summary>Observation</summary>
		private LorbeRio.Common.Lib.DataElement.UT m_TextValue;
		///<summary>Qualifier for Observation</summary>
		private ConceptCodeSequence.Collection m_ConceptCodeSequence;
		///<summary>Observation</summary>
		private LorbeRio.Common.Lib.DataElement.DS m_NumericValue;
		///<summary>Observation Units</summary>
		private MeasurementUnitsCodeSequence.Collection m_MeasurementUnitsCodeSequence;
		///<summary>Typically used for Right and Left Indicator</summary>
		private ContentItemModifierSequence.Collection m_ContentItemModifierSequence;
		#endregion

		#region ValueType
		public LorbeRio.Common.Lib.DataElement.CS ValueType
		{
			get { return m_ValueType; }
		}
		/// <summary>
		/// Empty comes before Count = 1 so a set always leaves exactly one value, whatever was held
		/// before. Without it, values past the first could survive.
		/// </summary>
		public void Set_ValueType(string value)
		{
			m_ValueType.Empty();
			m_ValueType.Count = 1;
			m_ValueType[0] = value;
		}
		public string GetFirst_ValueType(string defaultValue)
		{
			// Returns the caller's default when the element holds no value, so optional elements
			// can be read without an exception.
			if (m_ValueType.Count == 0) return defaultValue;
			return m_ValueType[0];
		}
		public string GetFirst_ValueType() // Mandatory
		{
			// Throws when nothing has been set or read. Use this overload only where an empty
			// element counts as an error.
			if (m_ValueType.Count == 0) throw new ApplicationException("ValueType is empty");
			return m_ValueType[0];
		}
		#endregion
		#region ConceptNameCodeSequence
		/// <summary>Sequence that defines a Observation Concept Name</summary>
		public ConceptNameCodeSequence.Collection ConceptNameCodeSequence
		{
			get { return m_ConceptNameCodeSequence; }
		}
		/// <summary>
		/// Creates the first item only when the sequence is empty, so repeated calls return the
		/// same item instead of adding more. Calling it makes the sequence non-empty, so it will be
		/// written.
		/// </summary>
		public ProtocolContextSequence.ConceptNameCodeSequence.Item GetAppend_ConceptNameCodeSequence()
		{
			if (m_ConceptNameCodeSequence.Count == 0) m_ConceptNameCodeSequence.Append();
			return m_ConceptNameCodeSequence[0];
		}
		public ProtocolContextSequence.ConceptNameCodeSequence.Item GetFirst_ConceptNameCodeSequence() // Mandatory
		{
			// Throws when the sequence holds no items. The default-value overload below returns
			// the caller's value instead.
			if (m_ConceptNameCodeSequence.Count == 0) throw new ApplicationException("ConceptNameCodeSequence is empty");
			return m_ConceptNameCodeSequence[0];
		}
		public ProtocolContextSequence.ConceptNameCodeSequence.Item GetFirst_ConceptNameCodeSequence(ProtocolContextSequence.ConceptNameCodeSequence.Item defaultValue)
		{
			if (m_ConceptNameCodeSequence.Count == 0) return defaultValue;
			return m_ConceptNameCodeSequence[0];
		}
		#endregion
		#region DateTime
		public LorbeRio.Common.Lib.DataElement.DT DateTime {get {return m_DateTime;}}
		/// <summary>
		/// The same one-value rule applies to every scalar setter below. Date, DateTime and Time
		/// all take a DicomDateTime and differ only in the element type that stores it.
		/// </summary>
		public void Set_DateTime(LorbeRio.Common.Lib.DataElement.DicomDateTime value)
		{
			m_DateTime.Empty();
			m_DateTime.Count = 1;
			m_DateTime[0] = value;
		}
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_DateTime(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue)
		{
			if (m_DateTime.Count == 0) return defaultValue;
			return m_DateTime[0];
		}
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_DateTime() // Mandatory
		{
			if (m_DateTime.Count == 0) throw new ApplicationException("DateTime is empty");
			return m_DateTime[0];
		}
		#endregion
		#region Date
		public LorbeRio.Common.Lib.DataElement.DA Date {get {return m_Date;}}
		public void Set_Date(LorbeRio.Common.Lib.DataElement.DicomDateTime value)
		{
			m_Date.Empty();
			m_Date.Count = 1;
			m_Date[0] = value;
		}
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_Date(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue)
		{
			if (m_Date.Count == 0) return defaultValue;
			return m_Date[0];
		}
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_Date() // Mandatory
		{
			if (m_Date.Count == 0) throw new ApplicationException("Date is empty");
			return m_Date[0];
		}
		#endregion
		#region Time
		public LorbeRio.Common.Lib.DataElement.TM Time {get {return m_Time;}}
		public void Set_Time(LorbeRio.Common.Lib.DataElement.DicomDateTime value)
		{
			m_Time.Empty();
			m_Time.Count = 1;
			m_Time[0] = value;
		}
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_Time(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue)
		{
			if (m_Time.Count == 0) return defaultValue;
			return m_Time[0];
		}
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_Time() // Mandatory
		{
			if (m_Time.Count == 0) throw new ApplicationException("Time is empty");
			return m_Time[0];
		}
		#endregion
		#region PersonName
		public LorbeRio.Common.Lib.DataElement.PN PersonName
		{
			get { return m_PersonName; }
		}
		public void Set_PersonName(LorbeRio.Common.Lib.DataElement.PersonName value)
		{
			m_PersonName.Empty();
			m_PersonName.Count = 1;
			m_PersonName[0] = value;
		}
		public LorbeRio.Common.Lib.DataElement.PersonName GetFirst_PersonName(LorbeRio.Common.Lib.DataElement.PersonName defaultValue)
		{
			if (m_PersonName.Count == 0) return defaultValue;
			return m_PersonName[0];
		}
		public LorbeRio.Common.Lib.DataElement.PersonName GetFirst_PersonName() // Mandatory
		{
			if (m_PersonName.Count == 0) throw new ApplicationException("PersonName is empty");
			return m_PersonName[0];
		}
		#endregion
		#region UID
		public LorbeRio.Common.Lib.DataElement.UI UID {get {return m_UID;}}
		public void Set_UID(string value)
		{
			m_UID.Empty();
			m_UID.Count = 1;
			m_UID[0] = value;
		}
		public string GetFirst_UID(string defaultValue)
		{
			if (m_UID.Count == 0) return defaultValue;
			return m_UID[0];
		}
		public string GetFirst_UID() // Mandatory
		{
			if (m_UID.Count == 0) throw new ApplicationException("UID is empty");
			return m_UID[0];
		}
		#endregion
		#region TextValue
		public LorbeRio.Common.Lib.DataElement.UT TextValue
		{
			get { return m_TextValue; }
		}
		public void Set_TextValue(string value)
		{
			m_TextValue.Empty();
			m_TextValue.Count = 1;
			m_TextValue[0] = value;
		}
		public string GetFirst_TextValue(string defaultValue)
		{
			if (m_TextValue.Count == 0) return defaultValue;
			return m_TextValue[0];
		}
		public string GetFirst_TextValue() // Mandatory
		{
			if (m_TextValue.Count == 0) throw new ApplicationException("TextValue is empty");
			return m_TextValue[0];
		}
		#endregion
		#region ConceptCodeSequence
		/// <summary>Sequence that qualifies an observation</summary>
		public ConceptCodeSequence.Collection ConceptCodeSequence
		{
			get { return m_ConceptCodeSequence; }
		}
		public ProtocolContextSequence.ConceptCodeSequence.Item GetAppend_ConceptCodeSequence()
		{
			if (m_ConceptCodeSequence.Count == 0) m_ConceptCodeSequence.Append();
			return m_ConceptCodeSequence[0];
		}
		public ProtocolContextSequence.ConceptCodeSequence.Item GetFirst_ConceptCodeSequence() // Mandatory
		{
			if (m_ConceptCodeSequence.Count == 0) throw new ApplicationException("ConceptCodeSequence is empty");
			return m_ConceptCodeSequence[0];
		}
		public ProtocolContextSequence.ConceptCodeSequence.Item GetFirst_ConceptCodeSequence(ProtocolContextSequence.ConceptCodeSequence.Item defaultValue)
		{
			if (m_ConceptCodeSequence.Count == 0) return defaultValue;
			return m_ConceptCodeSequence[0];
		}
		#endregion
		#region NumericValue
		public LorbeRio.Common.Lib.DataElement.DS NumericValue
		{
			get { return m_NumericValue; }
		}
		public void Set_NumericValue(string value)
		{
			m_NumericValue.Empty();
			m_NumericValue.Count = 1;
			m_NumericValue[0] = value;
		}
		public string GetFirst_NumericValue(string defaultValue)
		{
			if (m_NumericValue.Count == 0) return defaultValue;
			return m_NumericValue[0];
		}
		public string GetFirst_NumericValue() // Mandatory
		{
			if (m_NumericValue.Count == 0) throw new ApplicationException("NumericValue is empty");
			return m_NumericValue[0];
		}
		#endregion
		#region MeasurementUnitsCodeSequence
		/// <summary>Sequence that defines a units of measurement</summary>
		public MeasurementUnitsCodeSequence.Collection MeasurementUnitsCodeSequence
		{
			get { return m_MeasurementUnitsCodeSequence; }
		}
		public ProtocolContextSequence.MeasurementUnitsCodeSequence.Item GetAppend_MeasurementUnitsCodeSequence()
		{
			if (m_MeasurementUnitsCodeSequence.Count == 0) m_MeasurementUnitsCodeSequence.Append();
			return m_MeasurementUnitsCodeSequence[0];
		}
		public ProtocolContextSequence.MeasurementUnitsCodeSequence.Item GetFirst_MeasurementUnitsCodeSequence() // Mandatory
		{
			if (m_MeasurementUnitsCodeSequence.Count == 0) throw new ApplicationException("MeasurementUnitsCodeSequence is empty");
			return m_MeasurementUnitsCodeSequence[0];
		}
		public ProtocolContextSequence.MeasurementUnitsCodeSequence.Item GetFirst_MeasurementUnitsCodeSequence(ProtocolContextSequence.MeasurementUnitsCodeSequence.Item defaultValue)
		{
			if (m_MeasurementUnitsCodeSequence.Count == 0) return defaultValue;
			return m_MeasurementUnitsCodeSequence[0];
		}
		#endregion
		#region ContentItemModifierSequence
		/// <summary>Sequence describing modifiers for content item values</summary>
		public ContentItemModifierSequence.Collection ContentItemModifierSequence
		{
			get { return m_ContentItemModifierSequence; }
		}
		public ProtocolContextSequence.ContentItemModifierSequence.Item GetAppend_ContentItemModifierSequence()
		{
			if (m_ContentItemModifierSequence.Count == 0) m_ContentItemModifierSequence.Append();
			return m_ContentItemModifierSequence[0];
		}
		public ProtocolContextSequence.ContentItemModifierSequence.Item GetFirst_ContentItemModifierSequence() // Mandatory
		{
			if (m_ContentItemModifierSequence.Count == 0) throw new ApplicationException("ContentItemModifierSequence is empty");
			return m_ContentItemModifierSequence[0];
		}
		public ProtocolContextSequence.ContentItemModifierSequence.Item GetFirst_ContentItemModifierSequence(ProtocolContextSequence.ContentItemModifierSequence.Item defaultValue)
		{
			if (m_ContentItemModifierSequence.Count == 0) return defaultValue;
			return m_ContentItemModifierSequence[0];
		}
		#endregion
		#region Public Methods
		/// <summary>
		/// Every field is filled by Create, so accessors and CopyTo never meet a null element on a
		/// new Item.
		/// </summary>
		public Item()
		{
			Create();
		}
		#endregion
		#region Private Methods
		/// <summary>Create all DataElements and Sequences</summary>
		private void Create()
		{
			// ValueType starts as Req while the other scalar elements start as Optional. DoWrite
			// still skips it while it is empty, because Req is not ReqEmpty.
			m_ValueType = new LorbeRio.Common.Lib.DataElement.CS((DicomTag)0x0040A040);
			m_ValueType.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Req;		//	(1C) Type 1C Required if Concept Name Code Sequence does not contain a defined CID. May be present otherwise. Defined Terms: TEXT = Text NUM = Numeric CODE = Coded entry DATETIME = Concept Name Code Value defined by a Coding Scheme Designator, followed by a DateTime value Value Multiplicity: 1
			
			// Sequence collections get no tag or Mandatory here. Collection.Mandatory starts as
			// Unspecified, so empty sequences are left out on write.
			m_ConceptNameCodeSequence = new ConceptNameCodeSequence.Collection();
			m_DateTime = new LorbeRio.Common.Lib.DataElement.DT((DicomTag)0x0040A120);
			m_DateTime.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;		//	(1C) Type 1C Required if present as constant (i.e. defined in a concept name). May be present otherwise. Date and Time of the Observation. This Date and Time may differ from any DICOM defined Dates and Times, either on the Instance or Content level, if applicable, and is intended to be the only observation date and time for the Content Item. Value Multiplicity: 1
			
			m_Date = new LorbeRio.Common.Lib.DataElement.DA((DicomTag)0x0040A121);
			m_Date.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;		//	(1C) Type 1C Required if present as constant (i.e. defined in a concept name). May be present otherwise.  Value Multiplicity: 1
			
			m_Time = new LorbeRio.Common.Lib.DataElement.TM((DicomTag)0x0040A122);
			m_Time.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;		//	(1C) Type 1C Required if present as constant (i.e. defined in a concept name). May be present otherwise.  Value Multiplicity: 1
			
			m_PersonName = new LorbeRio.Common.Lib.DataElement.PN((DicomTag)0x0040A123);
			m_PersonName.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;		//	(1C) Type 1C Required if present as constant (i.e. defined in a concept name). May be present otherwise On a beat-to-beat basis in waveforms, the person or device performing the beat detection, if the value is to be interpreted as the annotator of the waveform or the person responsible for the waveform. Value Multiplicity: 1
			
			m_UID = new LorbeRio.Common.Lib.DataElement.UI((DicomTag)0x0040A124);
			m_UID.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;		//	(1C) Type 1C Required if present as constant (i.e. defined in a concept name). May be present otherwise. UID to identify observer context to which this item value applies. Shall be the UID for the Instance, containing the UID Value in the Item Value. Shall contain a UID value from Table 9-4. Value Multiplicity: 1
			
			m_TextValue = new LorbeRio.Common.Lib.DataElement.UT((DicomTag)0x0040A160);
			m_TextValue.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;		//	(1C) Type 1C Required if present as constant (i.e. defined in a concept name) or if Value Type selects use of this attribute (e.g., Value Type = TEXT). May be present otherwise.  Value Multiplicity: 1
			
			m_ConceptCodeSequence = new ConceptCodeSequence.Collection();
			m_NumericValue = new LorbeRio.Common.Lib.DataElement.DS((DicomTag)0x0040A30A);
			m_NumericValue.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;		//	(1C) Type 1C Required if present as constant (i.e. defined in a concept name) or if Value Type selects use of this attribute (e.g., Value Type = NUM). May be present otherwise.  Value Multiplicity: 1
			
			m_MeasurementUnitsCodeSequence = new MeasurementUnitsCodeSequence.Collection();
			m_ContentItemModifierSequence = new ContentItemModifierSequence.Collection();
		}
		#endregion Private Methods

		#region Write
		/// <summary>Write this Item to sq</summary>
		/// <param name="outputSq">An open Sq to write to</param>
		public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
		{
			// Each call adds a new item to outputSq. Writing the same Item twice therefore
			// produces two sequence items.
			Sequence moduleSequence = outputSq.AddItem();
			DoWrite(moduleSequence);
		}

		/// <summary>Dump contents of this Item to a string (for debugging)</summary>
		/// <param name="margin">Prepend for each line</param>
		public string Dump(string margin)
		{
			return "Unimplemented";
		}
		#endregion

		#region Copy
		/// <summary>
		/// Replaces every field on to with a copy of this item's field. Sequences are copied item
		/// by item, so later edits to either object do not reach the other. Mandatory travels with
		/// each element through Copy.
		/// </summary>
		public Item CopyTo(Item to)
		{
			to.m_ValueType = (LorbeRio.Common.Lib.DataElement.CS) m_ValueType.Copy();
			to.m_ConceptNameCodeSequence = m_ConceptNameCodeSequence.Copy();
            to.m_DateTime = (LorbeRio.Common.Lib.DataElement.DT) m_DateTime.Copy();
            to.m_Date = (LorbeRio.Common.Lib.DataElement.DA) m_Date.Copy();
            to.m_Time = (LorbeRio.Common.Lib.DataElement.TM) m_Time.Copy();
            to.m_PersonName = (LorbeRio.Common.Lib.DataElement.PN) m_PersonName.Copy();
            to.m_UID = (LorbeRio.Common.Lib.DataElement.UI) m_UID.Copy();
            to.m_TextValue = (LorbeRio.Common.Lib.DataElement.UT) m_TextValue.Copy();
			to.m_ConceptCodeSequence = m_ConceptCodeSequence.Copy();
            to.m_NumericValue = (LorbeRio.Common.Lib.DataElement.DS) m_NumericValue.Copy();
			to.m_MeasurementUnitsCodeSequence = m_MeasurementUnitsCodeSequence.Copy();
			to.m_ContentItemModifierSequence = m_ContentItemModifierSequence.Copy();
			return to;
		}

		/// <summary>
		/// Returns Object, so callers cast the result to Item.
		/// </summary>
		public Object Copy()
		{
			return CopyTo(new Item());
		}
		#endregion

		#region DoWrite/DoRead
		/// <summary>A utility routine to write a Item into a Sequence</summary>
		/// <param name="outputMsg">The Sequence to write to.</param>
		public void DoWrite(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
		{
			// An element is written when its Mandatory is not DontSend and it either holds values
			// or is marked ReqEmpty. ReqEmpty forces an empty element to be written; all other
			// settings skip empty ones.
			if (m_ValueType.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if ((m_ValueType.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_ValueType.Count > 0))
				{ // CS (0040,A040)
					// Replace means a second element with the same tag overwrites the first rather
					// than duplicating it.
					outputMsg.Add(m_ValueType, Sequence.DupFlag.Replace);
				}
			}
			if (m_ConceptNameCodeSequence.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if ((m_ConceptNameCodeSequence.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_ConceptNameCodeSequence.Count > 0))
				{ // SQ (0040,A043)
					// Write on a collection builds the whole SQ element with its own tag and adds
					// it to outputMsg.
					m_ConceptNameCodeSequence.Write(outputMsg);
				}
			}
			if (m_DateTime.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if ((m_DateTime.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_DateTime.Count > 0))
				{ // DT (0040,A120)
					outputMsg.Add(m_DateTime, Sequence.DupFlag.Replace);
				}
			}
			if (m_Date.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if ((m_Date.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_Date.Count > 0))
				{ // DA (0040,A121)
					outputMsg.Add(m_Date, Sequence.DupFlag.Replace);
				}
			}
			if (m_Time.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if ((m_Time.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_Time.Count > 0))
				{ // TM (0040,A122)
					outputMsg.Add(m_Time, Sequence.DupFlag.Replace);
				}
			}
			if (m_PersonName.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if ((m_PersonName.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_PersonName.Count > 0))
				{ // PN (0040,A123)
					outputMsg.Add(m_PersonName, Sequence.DupFlag.Replace);
				}
			}
			if (m_UID.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if ((m_UID.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_UID.Count > 0))
				{ // UI (0040,A124)
					outputMsg.Add(m_UID, Sequence.DupFlag.Replace);
				}
			}
			if (m_TextValue.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if ((m_TextValue.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_TextValue.Count > 0))
				{ // UT (0040,A160)
					outputMsg.Add(m_TextValue, Sequence.DupFlag.Replace);
				}
			}
			if (m_ConceptCodeSequence.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if ((m_ConceptCodeSequence.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_ConceptCodeSequence.Count > 0))
				{ // SQ (0040,A168)
					m_ConceptCodeSequence.Write(outputMsg);
				}
			}
			if (m_NumericValue.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if ((m_NumericValue.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_NumericValue.Count > 0))
				{ // DS (0040,A30A)
					outputMsg.Add(m_NumericValue, Sequence.DupFlag.Replace);
				}
			}
			if (m_MeasurementUnitsCodeSequence.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if ((m_MeasurementUnitsCodeSequence.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_MeasurementUnitsCodeSequence.Count > 0))
				{ // SQ (0040,08EA)
					m_MeasurementUnitsCodeSequence.Write(outputMsg);
				}
			}
			if (m_ContentItemModifierSequence.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if ((m_ContentItemModifierSequence.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_ContentItemModifierSequence.Count > 0))
				{ // SQ (0040,0441)
					m_ContentItemModifierSequence.Write(outputMsg);
				}
			}
		}
		/// <summary>
		/// Element numbers not listed are ignored. A sequence tag that holds something other than
		/// an SQ is also skipped, leaving that collection as it was.
		/// </summary>
		private void ReadGroup0040(LorbeRio.Common.Lib.DataElement.Group group)
		{
			foreach(DataElementBase dataElement in group)
			{
				ushort elementNum = dataElement.Tag.Element;
				switch (elementNum)
				{
					case 0xA040 :	//ValueType
						// SetDataElement receives the field by ref because it may replace the
						// element object. The Type array lists the element classes it will accept
						// for this tag.
						SetDataElement(ref m_ValueType, dataElement, new Type[] {typeof(LorbeRio.Common.Lib.DataElement.CS)});
						break;
					case 0xA043 :	//ConceptNameCodeSequence
						// Read appends to the collection and does not clear it first. Reading
						// twice into the same Item therefore adds the sequence items again.
						if (dataElement is LorbeRio.Common.Lib.DataElement.SQ) m_ConceptNameCodeSequence.Read((LorbeRio.Common.Lib.DataElement.SQ) dataElement);
						break;
					case 0xA120 :	//DateTime
						SetDataElement(ref m_DateTime, dataElement, new Type[] {typeof(LorbeRio.Common.Lib.DataElement.DT)});
						break;
					case 0xA121 :	//Date
						SetDataElement(ref m_Date, dataElement, new Type[] {typeof(LorbeRio.Common.Lib.DataElement.DA)});
						break;
					case 0xA122 :	//Time
						SetDataElement(ref m_Time, dataElement, new Type[] {typeof(LorbeRio.Common.Lib.DataElement.TM)});
						break;
					case 0xA123 :	//PersonName
						SetDataElement(ref m_PersonName, dataElement, new Type[] {typeof(LorbeRio.Common.Lib.DataElement.PN)});
						break;
					case 0xA124 :	//UID
						SetDataElement(ref m_UID, dataElement, new Type[] {typeof(LorbeRio.Common.Lib.DataElement.UI)});
						break;
					case 0xA160 :	//TextValue
						SetDataElement(ref m_TextValue, dataElement, new Type[] {typeof(LorbeRio.Common.Lib.DataElement.UT)});
						break;
					case 0xA168 :	//ConceptCodeSequence
						if (dataElement is LorbeRio.Common.Lib.DataElement.SQ) m_ConceptCodeSequence.Read((LorbeRio.Common.Lib.DataElement.SQ) dataElement);
						break;
					case 0xA30A :	//NumericValue
						SetDataElement(ref m_NumericValue, dataElement, new Type[] {typeof(LorbeRio.Common.Lib.DataElement.DS)});
						break;
					case 0x08EA :	//MeasurementUnitsCodeSequence
						if (dataElement is LorbeRio.Common.Lib.DataElement.SQ) m_MeasurementUnitsCodeSequence.Read((LorbeRio.Common.Lib.DataElement.SQ) dataElement);
						break;
					case 0x0441 :	//ContentItemModifierSequence
						if (dataElement is LorbeRio.Common.Lib.DataElement.SQ) m_ContentItemModifierSequence.Read((LorbeRio.Common.Lib.DataElement.SQ) dataElement);
						break;
				} // switch on element number
			} // foreach dataElement
		}

		/// <summary>Read the Item from the input Msg. The Item object is assumed to have been created, and is filled in from the input Msg.</summary>
		/// <param name="inputMsg">The Sequence with open and stream.</param>
		public void Read(LorbeRio.Common.Lib.DataElement.Sequence inputMsg)
		{
			// Only group 0040 is handled. Elements from any other group in the item are dropped
			// without error.
			foreach (Group group in inputMsg)
			{
				ushort groupNum = group.GroupNumber;
				switch (groupNum)
				{
					case 0x0040 :	// as specified by PS 3.3-2007 C.7.5
						ReadGroup0040(group);
						break;
				} // switch on group number
			} // foreach group
		}
		/// <summary>Perform validation of the Value Multipliticy counts.</summary>
		public void Validate()
		{
			// Checks value counts only. Conditional rules such as which value type needs TextValue
			// or NumericValue are not checked here.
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

		#endregion
   }
}
