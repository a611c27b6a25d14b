/*
 * Holds one item of the acquisition context sequence as typed DICOM data elements and nested
 * code-sequence collections, all in group 0x0040. The constructor builds every field through
 * Create, so each field holds an object before any accessor runs. Read walks an incoming item's
 * groups and hands group 0x0040 to ReadGroup0040, which dispatches on element number. Write asks
 * the parent SQ for a fresh item, and DoWrite fills it according to each element's Mandatory
 * setting. The Set_, GetFirst_ and GetAppend_ helpers give single-value access over multi-valued
 * elements, and CopyTo/Copy build the deep copy that the sibling Collection relies on when it
 * copies the whole sequence.
 */
namespace LorbeRio.Common.Lib.IOD.Module.AcquisitionContextModule.AcquisitionContextSequence
{
	using LorbeRio.Common.Lib;
	using LorbeRio.Common.Lib.DataElement;
	using LorbeRio.Common.Lib.IOD.Module.AcquisitionContextModule.AcquisitionContextSequence.ConceptCodeSequence;
	using LorbeRio.Common.Lib.IOD.Module.AcquisitionContextModule.AcquisitionContextSequence.ConceptNameCodeSequence;
	using LorbeRio.Common.Lib.IOD.Module.AcquisitionContextModule.AcquisitionContextSequence.MeasurementUnitsCodeSequence;
	using System;

	/// <summary>
	/// SetDataElement, used in ReadGroup0040, is not declared here and so comes from the base class
	/// chain.
	/// </summary>
	public class Item	: ItemBase
	{
		//
		// ValueType
		//
		private LorbeRio.Common.Lib.DataElement.CS m_ValueType;

		/// <summary>
		/// Returns the live element rather than a copy, so changes a caller makes through it show
		/// up in the next DoWrite.
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.CS ValueType
		{
			get { return m_ValueType; }
		}

		/// <summary>
		/// Empty followed by Count = 1 leaves exactly one value whatever was there before. For
		/// example, an element holding two values ends up holding only the new one.
		/// </summary>
		public void Set_ValueType(string value) { m_ValueType.Empty(); m_ValueType.Count = 1; m_ValueType[0] = value; }
		/// <summary>
		/// The empty case returns the caller's fallback, while the overload below throws
		/// ApplicationException instead.
		/// </summary>
		public string GetFirst_ValueType(string defaultValue) { if (m_ValueType.Count == 0) return defaultValue; return m_ValueType[0]; }
		public string GetFirst_ValueType() { if (m_ValueType.Count == 0) throw new System.ApplicationException("ValueType is empty"); return m_ValueType[0]; }

		//
		// ConceptNameCodeSequence
		//
		private LorbeRio.Common.Lib.IOD.Module.AcquisitionContextModule.AcquisitionContextSequence.ConceptNameCodeSequence.Collection m_ConceptNameCodeSequence;

		public LorbeRio.Common.Lib.IOD.Module.AcquisitionContextModule.AcquisitionContextSequence.ConceptNameCodeSequence.Collection ConceptNameCodeSequence
		{
			get { return m_ConceptNameCodeSequence; }
		}

		/// <summary>
		/// Appends only when the collection is empty, so repeated calls keep returning the same
		/// item 0 and never add a second one.
		/// </summary>
		public ConceptNameCodeSequence.Item GetAppend_ConceptNameCodeSequence() { if (m_ConceptNameCodeSequence.Count == 0) m_ConceptNameCodeSequence.Append(); return m_ConceptNameCodeSequence[0]; }

		/// <summary>
		/// Use this overload when an empty sequence is an error. The next overload returns the
		/// supplied fallback item instead, which may be null.
		/// </summary>
		public ConceptNameCodeSequence.Item GetFirst_ConceptNameCodeSequence() { if (m_ConceptNameCodeSequence.Count == 0) throw new System.ApplicationException("ConceptNameCodeSequence is empty"); return m_ConceptNameCodeSequence[0]; }
		public ConceptNameCodeSequence.Item GetFirst_ConceptNameCodeSequence(ConceptNameCodeSequence.Item defaultValue) { if (m_ConceptNameCodeSequence.Count == 0) return defaultValue; return m_ConceptNameCodeSequence[0]; }

		//
		// ReferencedFrameNumbers
		//
		private LorbeRio.Common.Lib.DataElement.US m_ReferencedFrameNumbers;

		public LorbeRio.Common.Lib.DataElement.US ReferencedFrameNumbers
		{
			get { return m_ReferencedFrameNumbers; }
		}

		/// <summary>
		/// Same single-value replacement as Set_ValueType, here storing an unsigned 16-bit value.
		/// </summary>
		public void Set_ReferencedFrameNumbers(ushort value) { m_ReferencedFrameNumbers.Empty(); m_ReferencedFrameNumbers.Count = 1; m_ReferencedFrameNumbers[0] = value; }
		public ushort GetFirst_ReferencedFrameNumbers(ushort defaultValue) { if (m_ReferencedFrameNumbers.Count == 0) return defaultValue; return m_ReferencedFrameNumbers[0]; }
		public ushort GetFirst_ReferencedFrameNumbers() { if (m_ReferencedFrameNumbers.Count == 0) throw new System.ApplicationException("ReferencedFrameNumbers is empty"); return m_ReferencedFrameNumbers[0]; }

		//
		// NumericValue
		//
		private LorbeRio.Common.Lib.DataElement.DS m_NumericValue;

		public LorbeRio.Common.Lib.DataElement.DS NumericValue
		{
			get { return m_NumericValue; }
		}

		/// <summary>
		/// The numeric value is set and read as a string, not a parsed number, because the DS
		/// element is indexed by string.
		/// </summary>
		public void Set_NumericValue(string value) { m_NumericValue.Empty(); m_NumericValue.Count = 1; m_NumericValue[0] = value; }
		public string GetFirst_NumericValue(string defaultValue) { if (m_NumericValue.Count == 0) return defaultValue; return m_NumericValue[0]; }
		public string GetFirst_NumericValue() { if (m_NumericValue.Count == 0) throw new System.ApplicationException("NumericValue is empty"); return m_NumericValue[0]; }

		//
		// MeasurementUnitsCodeSequence
		//
		private LorbeRio.Common.Lib.IOD.Module.AcquisitionContextModule.AcquisitionContextSequence.MeasurementUnitsCodeSequence.Collection m_MeasurementUnitsCodeSequence;

		public LorbeRio.Common.Lib.IOD.Module.AcquisitionContextModule.AcquisitionContextSequence.MeasurementUnitsCodeSequence.Collection MeasurementUnitsCodeSequence
		{
			get { return m_MeasurementUnitsCodeSequence; }
		}

		/// <summary>
		/// Like GetAppend_ConceptNameCodeSequence, this creates at most one item and always returns
		/// item 0.
		/// </summary>
		public MeasurementUnitsCodeSequence.Item GetAppend_MeasurementUnitsCodeSequence() { if (m_MeasurementUnitsCodeSequence.Count == 0) m_MeasurementUnitsCodeSequence.Append(); return m_MeasurementUnitsCodeSequence[0]; }

		public MeasurementUnitsCodeSequence.Item GetFirst_MeasurementUnitsCodeSequence() { if (m_MeasurementUnitsCodeSequence.Count == 0) throw new System.ApplicationException("MeasurementUnitsCodeSequence is empty"); return m_MeasurementUnitsCodeSequence[0]; }
		public MeasurementUnitsCodeSequence.Item GetFirst_MeasurementUnitsCodeSequence(MeasurementUnitsCodeSequence.Item defaultValue) { if (m_MeasurementUnitsCodeSequence.Count == 0) return defaultValue; return m_MeasurementUnitsCodeSequence[0]; }

		//
		// Date
		//
		private LorbeRio.Common.Lib.DataElement.DA m_Date;

		public LorbeRio.Common.Lib.DataElement.DA Date
		{
			get { return m_Date; }
		}

		/// <summary>
		/// Date and Time both take a DicomDateTime. Each setter stores it into its own element, DA
		/// or TM.
		/// </summary>
		public void Set_Date(LorbeRio.Common.Lib.DataElement.DicomDateTime value) { m_Date.Empty(); m_Date.Count = 1; m_Date[0] = value; }
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_Date(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue) { if (m_Date.Count == 0) return defaultValue; return m_Date[0]; }
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_Date() { if (m_Date.Count == 0) throw new System.ApplicationException("Date is empty"); return m_Date[0]; }

		//
		// Time
		//
		private LorbeRio.Common.Lib.DataElement.TM m_Time;

		public LorbeRio.Common.Lib.DataElement.TM Time
		{
			get { return m_Time; }
		}

		public void Set_Time(LorbeRio.Common.Lib.DataElement.DicomDateTime value) { m_Time.Empty(); m_Time.Count = 1; m_Time[0] = value; }
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_Time(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue) { if (m_Time.Count == 0) return defaultValue; return m_Time[0]; }
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_Time() { if (m_Time.Count == 0) throw new System.ApplicationException("Time is empty"); return m_Time[0]; }

		//
		// PersonName
		//
		private LorbeRio.Common.Lib.DataElement.PN m_PersonName;

		public LorbeRio.Common.Lib.DataElement.PN PersonName
		{
			get { return m_PersonName; }
		}

		/// <summary>
		/// PersonName values are PersonName objects rather than strings, so the default and return
		/// types of the getters match.
		/// </summary>
		public void Set_PersonName(LorbeRio.Common.Lib.DataElement.PersonName value) { m_PersonName.Empty(); m_PersonName.Count = 1; m_PersonName[0] = value; }
		public LorbeRio.Common.Lib.DataElement.PersonName GetFirst_PersonName(LorbeRio.Common.Lib.DataElement.PersonName defaultValue) { if (m_PersonName.Count == 0) return defaultValue; return m_PersonName[0]; }
		public LorbeRio.Common.Lib.DataElement.PersonName GetFirst_PersonName() { if (m_PersonName.Count == 0) throw new System.ApplicationException("PersonName is empty"); return m_PersonName[0]; }

		//
		// TextValue
		//
		private LorbeRio.Common.Lib.DataElement.UT m_TextValue;

		public LorbeRio.Common.Lib.DataElement.UT TextValue
		{
			get { return m_TextValue; }
		}

		public void Set_TextValue(string value) { m_TextValue.Empty(); m_TextValue.Count = 1; m_TextValue[0] = value; }
		public string GetFirst_TextValue(string defaultValue) { if (m_TextValue.Count == 0) return defaultValue; return m_TextValue[0]; }
		public string GetFirst_TextValue() { if (m_TextValue.Count == 0) throw new System.ApplicationException("TextValue is empty"); return m_TextValue[0]; }

		//
		// ConceptCodeSequence
		//
		private LorbeRio.Common.Lib.IOD.Module.AcquisitionContextModule.AcquisitionContextSequence.ConceptCodeSequence.Collection m_ConceptCodeSequence;

		public LorbeRio.Common.Lib.IOD.Module.AcquisitionContextModule.AcquisitionContextSequence.ConceptCodeSequence.Collection ConceptCodeSequence
		{
			get { return m_ConceptCodeSequence; }
		}

		/// <summary>
		/// Gives the first concept code item, creating it on an empty collection. Existing items
		/// are left untouched.
		/// </summary>
		public ConceptCodeSequence.Item GetAppend_ConceptCodeSequence() { if (m_ConceptCodeSequence.Count == 0) m_ConceptCodeSequence.Append(); return m_ConceptCodeSequence[0]; }

		public ConceptCodeSequence.Item GetFirst_ConceptCodeSequence() { if (m_ConceptCodeSequence.Count == 0) throw new System.ApplicationException("ConceptCodeSequence is empty"); return m_ConceptCodeSequence[0]; }
		public ConceptCodeSequence.Item GetFirst_ConceptCodeSequence(ConceptCodeSequence.Item defaultValue) { if (m_ConceptCodeSequence.Count == 0) return defaultValue; return m_ConceptCodeSequence[0]; }

		/// <summary>
		/// Builds each element with its fixed tag in group 0x0040. It runs from the constructor,
		/// and every accessor and DoWrite assume it has run.
		/// </summary>
		private void Create()
		{ 
			// Only the scalar elements are marked Optional here. The three code-sequence
			// collections keep whatever Mandatory value their own constructors give them.
			m_ValueType = new LorbeRio.Common.Lib.DataElement.CS(new DicomTag(0x0040, 0xa040)); m_ValueType.Mandatory = Mandatories.Optional;
			m_ConceptNameCodeSequence = new LorbeRio.Common.Lib.IOD.Module.AcquisitionContextModule.AcquisitionContextSequence.ConceptNameCodeSequence.Collection();
			m_ReferencedFrameNumbers = new LorbeRio.Common.Lib.DataElement.US(new DicomTag(0x0040, 0xa136)); m_ReferencedFrameNumbers.Mandatory = Mandatories.Optional;
			m_NumericValue = new LorbeRio.Common.Lib.DataElement.DS(new DicomTag(0x0040, 0xa30a)); m_NumericValue.Mandatory = Mandatories.Optional;
			m_MeasurementUnitsCodeSequence = new LorbeRio.Common.Lib.IOD.Module.AcquisitionContextModule.AcquisitionContextSequence.MeasurementUnitsCodeSequence.Collection();
			m_Date = new LorbeRio.Common.Lib.DataElement.DA(new DicomTag(0x0040, 0xa121)); m_Date.Mandatory = Mandatories.Optional;
			m_Time = new LorbeRio.Common.Lib.DataElement.TM(new DicomTag(0x0040, 0xa122)); m_Time.Mandatory = Mandatories.Optional;
			m_PersonName = new LorbeRio.Common.Lib.DataElement.PN(new DicomTag(0x0040, 0xa123)); m_PersonName.Mandatory = Mandatories.Optional;
			m_TextValue = new LorbeRio.Common.Lib.DataElement.UT(new DicomTag(0x0040, 0xa160)); m_TextValue.Mandatory = Mandatories.Optional;
			m_ConceptCodeSequence = new LorbeRio.Common.Lib.IOD.Module.AcquisitionContextModule.AcquisitionContextSequence.ConceptCodeSequence.Collection();
		}

		/// <summary>
		/// Every field is populated by Create before the constructor returns.
		/// </summary>
		public Item()
		{
			Create();
		}

		/// <summary>
		/// AddItem creates the item inside outputSq first, so DoWrite writes directly into that new
		/// item.
		/// </summary>
		public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
		{
			LorbeRio.Common.Lib.DataElement.Sequence msg = outputSq.AddItem();
			DoWrite(msg);
		}

		public string Dump(string margin)
		{
			return "Unimplemented";
		}

		/// <summary>
		/// Each field of the target is overwritten with a fresh copy, so the target's previous
		/// contents are discarded. The casts are needed because the elements' Copy returns a base
		/// type. Sub-collections go through their own Copy.
		/// </summary>
		public Item CopyTo(Item to)
		{
			to.m_ValueType = (LorbeRio.Common.Lib.DataElement.CS)m_ValueType.Copy(); 
			to.m_ConceptNameCodeSequence = m_ConceptNameCodeSequence.Copy(); 
			to.m_ReferencedFrameNumbers = (LorbeRio.Common.Lib.DataElement.US)m_ReferencedFrameNumbers.Copy(); 
			to.m_NumericValue = (LorbeRio.Common.Lib.DataElement.DS)m_NumericValue.Copy(); 
			to.m_MeasurementUnitsCodeSequence = m_MeasurementUnitsCodeSequence.Copy(); 
			to.m_Date = (LorbeRio.Common.Lib.DataElement.DA)m_Date.Copy(); 
			to.m_Time = (LorbeRio.Common.Lib.DataElement.TM)m_Time.Copy(); 
			to.m_PersonName = (LorbeRio.Common.Lib.DataElement.PN)m_PersonName.Copy(); 
			to.m_TextValue = (LorbeRio.Common.Lib.DataElement.UT)m_TextValue.Copy(); 
			to.m_ConceptCodeSequence = m_ConceptCodeSequence.Copy(); 
			return to;
		}

		/// <summary>
		/// Returns object, so callers must cast. The AcquisitionContextSequence Collection stores
		/// the result in its ArrayList, and its indexer casts it back to Item.
		/// </summary>
		public object Copy()
		{
			return CopyTo(new Item());
		}

		/// <summary>
		/// Each field is handled the same way. DontSend always skips the field. Otherwise the field
		/// is written when it has values, or when it is ReqEmpty even with none. For example, an
		/// Optional element with Count 0 is omitted, while a ReqEmpty element with Count 0 is
		/// written empty. Fields are written in declaration order.
		/// </summary>
		public void DoWrite(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
		{
			// Scalar elements are added with the Replace duplicate flag, as in Collection.Write.
			if (m_ValueType.Mandatory != Mandatories.DontSend)
			{
				if (m_ValueType.Mandatory == Mandatories.ReqEmpty || m_ValueType.Count > 0)
					outputMsg.Add(m_ValueType, Sequence.DupFlag.Replace);
			}

			// Sequence collections write themselves into outputMsg rather than being added as
			// elements here.
			if (m_ConceptNameCodeSequence.Mandatory != Mandatories.DontSend)
			{
				if (m_ConceptNameCodeSequence.Mandatory == Mandatories.ReqEmpty || m_ConceptNameCodeSequence.Count > 0)
					m_ConceptNameCodeSequence.Write(outputMsg);
			}

			if (m_ReferencedFrameNumbers.Mandatory != Mandatories.DontSend)
			{
				if (m_ReferencedFrameNumbers.Mandatory == Mandatories.ReqEmpty || m_ReferencedFrameNumbers.Count > 0)
					outputMsg.Add(m_ReferencedFrameNumbers, Sequence.DupFlag.Replace);
			}

			if (m_NumericValue.Mandatory != Mandatories.DontSend)
			{
				if (m_NumericValue.Mandatory == Mandatories.ReqEmpty || m_NumericValue.Count > 0)
					outputMsg.Add(m_NumericValue, Sequence.DupFlag.Replace);
			}

			if (m_MeasurementUnitsCodeSequence.Mandatory != Mandatories.DontSend)
			{
				if (m_MeasurementUnitsCodeSequence.Mandatory == Mandatories.ReqEmpty || m_MeasurementUnitsCodeSequence.Count > 0)
					m_MeasurementUnitsCodeSequence.Write(outputMsg);
			}

			if (m_Date.Mandatory != Mandatories.DontSend)
			{
				if (m_Date.Mandatory == Mandatories.ReqEmpty || m_Date.Count > 0)
					outputMsg.Add(m_Date, Sequence.DupFlag.Replace);
			}

			if (m_Time.Mandatory != Mandatories.DontSend)
			{
				if (m_Time.Mandatory == Mandatories.ReqEmpty || m_Time.Count > 0)
					outputMsg.Add(m_Time, Sequence.DupFlag.Replace);
			}

			if (m_PersonName.Mandatory != Mandatories.DontSend)
			{
				if (m_PersonName.Mandatory == Mandatories.ReqEmpty || m_PersonName.Count > 0)
					outputMsg.Add(m_PersonName, Sequence.DupFlag.Replace);
			}

			if (m_TextValue.Mandatory != Mandatories.DontSend)
			{
				if (m_TextValue.Mandatory == Mandatories.ReqEmpty || m_TextValue.Count > 0)
					outputMsg.Add(m_TextValue, Sequence.DupFlag.Replace);
			}

			if (m_ConceptCodeSequence.Mandatory != Mandatories.DontSend)
			{
				if (m_ConceptCodeSequence.Mandatory == Mandatories.ReqEmpty || m_ConceptCodeSequence.Count > 0)
					m_ConceptCodeSequence.Write(outputMsg);
			}

		}

		/// <summary>
		/// Only element numbers listed in the switch are used. Any other element in the group is
		/// silently skipped.
		/// </summary>
		private void ReadGroup0040(LorbeRio.Common.Lib.DataElement.Group group)
		{
			foreach (LorbeRio.Common.Lib.DataElement.DataElementBase de in group)
			{
				// Only the element half of the tag is examined, because Read has already selected
				// group 0x0040.
				ushort usElement = de.Tag.Element;
				switch (usElement)
				{
					case 0xa040:
						Type[] t0 = { typeof(LorbeRio.Common.Lib.DataElement.CS) }; 
						// The field is passed by ref so the inherited helper can replace it. The
						// array names the element class expected for this tag.
						SetDataElement(ref m_ValueType, de, t0);
						break;

					case 0xa043:
						// A data element with this number that is not an SQ is ignored, and the
						// collection keeps its current items.
						if (de is LorbeRio.Common.Lib.DataElement.SQ)
							m_ConceptNameCodeSequence.Read((LorbeRio.Common.Lib.DataElement.SQ)de);
						break;

					case 0xa136:
						Type[] t2 = { typeof(LorbeRio.Common.Lib.DataElement.US) }; 
						SetDataElement(ref m_ReferencedFrameNumbers, de, t2);
						break;

					case 0xa30a:
						Type[] t3 = { typeof(LorbeRio.Common.Lib.DataElement.DS) }; 
						SetDataElement(ref m_NumericValue, de, t3);
						break;

					// This number is routed to the measurement units collection.
					case 0x08ea:
						if (de is LorbeRio.Common.Lib.DataElement.SQ)
							m_MeasurementUnitsCodeSequence.Read((LorbeRio.Common.Lib.DataElement.SQ)de);
						break;

					case 0xa121:
						Type[] t5 = { typeof(LorbeRio.Common.Lib.DataElement.DA) }; 
						SetDataElement(ref m_Date, de, t5);
						break;

					case 0xa122:
						Type[] t6 = { typeof(LorbeRio.Common.Lib.DataElement.TM) }; 
						SetDataElement(ref m_Time, de, t6);
						break;

					case 0xa123:
						Type[] t7 = { typeof(LorbeRio.Common.Lib.DataElement.PN) }; 
						SetDataElement(ref m_PersonName, de, t7);
						break;

					case 0xa160:
						Type[] t8 = { typeof(LorbeRio.Common.Lib.DataElement.UT) }; 
						SetDataElement(ref m_TextValue, de, t8);
						break;

					case 0xa168:
						if (de is LorbeRio.Common.Lib.DataElement.SQ)
							m_ConceptCodeSequence.Read((LorbeRio.Common.Lib.DataElement.SQ)de);
						break;
				} 
			} 
		} 

		/// <summary>
		/// Groups other than 0x0040 fall through the switch and are ignored, so an item carrying
		/// only other groups leaves every field as Create made it.
		/// </summary>
		public void Read(LorbeRio.Common.Lib.DataElement.Sequence inputMsg)
		{
			foreach (LorbeRio.Common.Lib.DataElement.Group group in inputMsg)
			{
				ushort usGroup = group.GroupNumber;
				switch (usGroup)
				{ 
					case 0x0040:
						ReadGroup0040(group);
						break;
				}
			} 
		} 

		/// <summary>
		/// Scalar elements check their value counts, and each code-sequence collection validates
		/// its own items. Exceptions thrown by any of these calls propagate to the caller, and the
		/// remaining checks are not run.
		/// </summary>
		public void Validate()
		{ 
			m_ValueType.ValidateCount(); 
			m_ConceptNameCodeSequence.Validate(); 
			m_ReferencedFrameNumbers.ValidateCount(); 
			m_NumericValue.ValidateCount(); 
			m_MeasurementUnitsCodeSequence.Validate(); 
			m_Date.ValidateCount(); 
			m_Time.ValidateCount(); 
			m_PersonName.ValidateCount(); 
			m_TextValue.ValidateCount(); 
			m_ConceptCodeSequence.Validate(); 
		} 

	}
}
