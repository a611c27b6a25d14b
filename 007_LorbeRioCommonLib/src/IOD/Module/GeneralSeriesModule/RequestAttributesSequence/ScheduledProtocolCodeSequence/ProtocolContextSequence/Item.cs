/*
 * Models one item of a nested DICOM sequence. It holds a value-type code, date, time and datetime
 * values, a person name, a UID, text and numeric values, plus four nested code-sequence
 * collections. Create builds every element with its tag and Mandatory flag. Read walks group
 * 0x0040 of an incoming Sequence and routes each element into its field by element number. DoWrite
 * sends the fields back out, skipping any marked DontSend, and skips empty ones unless they are
 * ReqEmpty. The parent Collection calls Read, Write, Copy and Validate once for each item, and
 * CopyTo gives a deep copy field by field.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;
using SQ=LorbeRio.Common.Lib.DataElement.SQ;
using CS=LorbeRio.Common.Lib.DataElement.CS;
using AE=LorbeRio.Common.Lib.DataElement.AE;
using IS=LorbeRio.Common.Lib.DataElement.IS;
using DS=LorbeRio.Common.Lib.DataElement.DS;
using DA=LorbeRio.Common.Lib.DataElement.DA;
using DT=LorbeRio.Common.Lib.DataElement.DT;
using TM=LorbeRio.Common.Lib.DataElement.TM;
using UI=LorbeRio.Common.Lib.DataElement.UI;
using PN=LorbeRio.Common.Lib.DataElement.PN;
using LO=LorbeRio.Common.Lib.DataElement.LO;

namespace LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence
{
	/// <summary>
	/// Every field below is non-null from construction on, so the accessors and helpers dereference
	/// them without checks.
	/// </summary>
	public class Item : ItemBase
	{
		/// <summary>
		/// Built in Create with tag 0x0040A040 and Mandatory Req; Read may swap it for the element
		/// that was read, and CopyTo swaps it for a copy.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.CS m_ValueType;
		/// <summary>
		/// Attribute Value Type
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.CS ValueType
		{
			get
			{
				return m_ValueType;
			}
		}
		/// <summary>
		/// Set Attribute Value Type
		/// </summary>
		public void Set_ValueType(String value)
		{
			// Empty drops any earlier values and Count=1 opens slot 0 for the indexer. For
			// example, an element holding "A" and "B" becomes just "C" after Set_ValueType("C").
			m_ValueType.Empty();
			m_ValueType.Count=1;
			m_ValueType[0]=value;
		}
		/// <summary>
		/// Get Attribute Value Type
		/// </summary>
		public string GetFirst_ValueType(String defaultValue)
		{
			// Returns defaultValue only when no value is held; values after the first are ignored.
			if (m_ValueType.Count==0)
				return defaultValue;
			else
				return m_ValueType[0];
		}
		/// <summary>
		/// Get First Value of Attribute Value Type
		/// </summary>
		public string GetFirst_ValueType()
		{
			// Throws ApplicationException when the element is empty; the overload that takes a
			// default avoids this.
			if (m_ValueType.Count==0)
				throw new ApplicationException("ValueType is empty");
			return m_ValueType[0];
		}

		private LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence.Collection m_ConceptNameCodeSequence;
		/// <summary>
		/// Concept Name Code Sequence
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence.Collection ConceptNameCodeSequence
		{
			get
			{
				return m_ConceptNameCodeSequence;
			}
		}

		/// <summary>
		/// Create and Get First Concept Name Code Sequence
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence.Item GetAppend_ConceptNameCodeSequence()
		{
			// Appends an empty item only when the collection is empty, so repeated calls return
			// the same first item and never add a second one.
			if (m_ConceptNameCodeSequence.Count == 0)
				m_ConceptNameCodeSequence.Append();
			return m_ConceptNameCodeSequence[0];
		}

		/// <summary>
		/// Get First Concept Name Code Sequence
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence.Item GetFirst_ConceptNameCodeSequence()
		{
			// Throws instead of creating an item, unlike GetAppend_ConceptNameCodeSequence.
			if (m_ConceptNameCodeSequence.Count == 0)
				throw new System.ApplicationException("ConceptNameCodeSequence is empty");
			return m_ConceptNameCodeSequence[0];
		}
		/// <summary>
		/// Get First Concept Name Code Sequence
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence.Item GetFirst_ConceptNameCodeSequence(LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence.Item defaultValue)
		{
			// Hands back defaultValue unchanged when the sequence is empty, which may be null if
			// the caller passed null.
			if (m_ConceptNameCodeSequence.Count == 0)
				return defaultValue;
			return m_ConceptNameCodeSequence[0];
		}

		/// <summary>
		/// Built with tag 0x0040A120 and Mandatory Optional, so DoWrite sends it only when it holds
		/// a value.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.DT m_DateTime;
		/// <summary>
		/// Datetime
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.DT DateTime
		{
			get
			{
				return m_DateTime;
			}
		}
		/// <summary>
		/// Set Datetime
		/// </summary>
		public void Set_DateTime(LorbeRio.Common.Lib.DataElement.DicomDateTime value)
		{
			// The same clear-then-single-value pattern as Set_ValueType; the DT, DA and TM setters
			// all take a DicomDateTime.
			m_DateTime.Empty();
			m_DateTime.Count=1;
			m_DateTime[0]=value;
		}
		/// <summary>
		/// Get Datetime
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_DateTime(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue)
		{
			if (m_DateTime.Count==0)
				return defaultValue;
			else
				return m_DateTime[0];
		}
		/// <summary>
		/// Get First Value of Datetime
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_DateTime()
		{
			if (m_DateTime.Count==0)
				throw new ApplicationException("DateTime is empty");
			return m_DateTime[0];
		}

		/// <summary>
		/// Tag 0x0040A121, Optional.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.DA m_Date;
		/// <summary>
		/// Date
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.DA Date
		{
			get
			{
				return m_Date;
			}
		}
		/// <summary>
		/// Set Date
		/// </summary>
		public void Set_Date(LorbeRio.Common.Lib.DataElement.DicomDateTime value)
		{
			m_Date.Empty();
			m_Date.Count=1;
			m_Date[0]=value;
		}
		/// <summary>
		/// Get Date
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_Date(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue)
		{
			if (m_Date.Count==0)
				return defaultValue;
			else
				return m_Date[0];
		}
		/// <summary>
		/// Get First Value of Date
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_Date()
		{
			if (m_Date.Count==0)
				throw new ApplicationException("Date is empty");
			return m_Date[0];
		}

		/// <summary>
		/// Tag 0x0040A122, Optional.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.TM m_Time;
		/// <summary>
		/// Time
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.TM Time
		{
			get
			{
				return m_Time;
			}
		}
		/// <summary>
		/// Set Time
		/// </summary>
		public void Set_Time(LorbeRio.Common.Lib.DataElement.DicomDateTime value)
		{
			m_Time.Empty();
			m_Time.Count=1;
			m_Time[0]=value;
		}
		/// <summary>
		/// Get Time
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_Time(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue)
		{
			if (m_Time.Count==0)
				return defaultValue;
			else
				return m_Time[0];
		}
		/// <summary>
		/// Get First Value of Time
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_Time()
		{
			if (m_Time.Count==0)
				throw new ApplicationException("Time is empty");
			return m_Time[0];
		}

		/// <summary>
		/// Tag 0x0040A123, Optional; the setter and getters work with PersonName values, not with
		/// strings.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.PN m_PersonName;
		/// <summary>
		/// Person Name
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.PN PersonName
		{
			get
			{
				return m_PersonName;
			}
		}
		/// <summary>
		/// Set Person Name
		/// </summary>
		public void Set_PersonName(LorbeRio.Common.Lib.DataElement.PersonName value)
		{
			m_PersonName.Empty();
			m_PersonName.Count=1;
			m_PersonName[0]=value;
		}
		/// <summary>
		/// Get Person Name
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.PersonName GetFirst_PersonName(LorbeRio.Common.Lib.DataElement.PersonName defaultValue)
		{
			if (m_PersonName.Count==0)
				return defaultValue;
			else
				return m_PersonName[0];
		}
		/// <summary>
		/// Get First Value of Person Name
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.PersonName GetFirst_PersonName()
		{
			if (m_PersonName.Count==0)
				throw new ApplicationException("PersonName is empty");
			return m_PersonName[0];
		}

		/// <summary>
		/// Tag 0x0040A124, Optional; the value is stored as given, with no format check here.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.UI m_UID;
		/// <summary>
		/// UID
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.UI UID
		{
			get
			{
				return m_UID;
			}
		}
		/// <summary>
		/// Set UID
		/// </summary>
		public void Set_UID(String value)
		{
			m_UID.Empty();
			m_UID.Count=1;
			m_UID[0]=value;
		}
		/// <summary>
		/// Get UID
		/// </summary>
		public string GetFirst_UID(String defaultValue)
		{
			if (m_UID.Count==0)
				return defaultValue;
			else
				return m_UID[0];
		}
		/// <summary>
		/// Get First Value of UID
		/// </summary>
		public string GetFirst_UID()
		{
			if (m_UID.Count==0)
				throw new ApplicationException("UID is empty");
			return m_UID[0];
		}

		/// <summary>
		/// Tag 0x0040A160, Optional; UT has no alias in the using list, and the short name in
		/// ReadGroup0040 resolves through the DataElement namespace import.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.UT m_TextValue;
		/// <summary>
		/// Text Value
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.UT TextValue
		{
			get
			{
				return m_TextValue;
			}
		}
		/// <summary>
		/// Set Text Value
		/// </summary>
		public void Set_TextValue(String value)
		{
			m_TextValue.Empty();
			m_TextValue.Count=1;
			m_TextValue[0]=value;
		}
		/// <summary>
		/// Get Text Value
		/// </summary>
		public string GetFirst_TextValue(String defaultValue)
		{
			if (m_TextValue.Count==0)
				return defaultValue;
			else
				return m_TextValue[0];
		}
		/// <summary>
		/// Get First Value of Text Value
		/// </summary>
		public string GetFirst_TextValue()
		{
			if (m_TextValue.Count==0)
				throw new ApplicationException("TextValue is empty");
			return m_TextValue[0];
		}

		private LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptCodeSequence.Collection m_ConceptCodeSequence;
		/// <summary>
		/// Concept Code Sequence
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptCodeSequence.Collection ConceptCodeSequence
		{
			get
			{
				return m_ConceptCodeSequence;
			}
		}

		/// <summary>
		/// Create and Get First Concept Code Sequence
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptCodeSequence.Item GetAppend_ConceptCodeSequence()
		{
			if (m_ConceptCodeSequence.Count == 0)
				m_ConceptCodeSequence.Append();
			return m_ConceptCodeSequence[0];
		}

		/// <summary>
		/// Get First Concept Code Sequence
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptCodeSequence.Item GetFirst_ConceptCodeSequence()
		{
			if (m_ConceptCodeSequence.Count == 0)
				throw new System.ApplicationException("ConceptCodeSequence is empty");
			return m_ConceptCodeSequence[0];
		}
		/// <summary>
		/// Get First Concept Code Sequence
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptCodeSequence.Item GetFirst_ConceptCodeSequence(LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptCodeSequence.Item defaultValue)
		{
			if (m_ConceptCodeSequence.Count == 0)
				return defaultValue;
			return m_ConceptCodeSequence[0];
		}

		/// <summary>
		/// Tag 0x0040A30A, Optional; the value is held and set as a string, so the caller formats
		/// the number, for example "12.5", and nothing here parses it.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.DS m_NumericValue;
		/// <summary>
		/// Numeric Value
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.DS NumericValue
		{
			get
			{
				return m_NumericValue;
			}
		}
		/// <summary>
		/// Set Numeric Value
		/// </summary>
		public void Set_NumericValue(String value)
		{
			m_NumericValue.Empty();
			m_NumericValue.Count=1;
			m_NumericValue[0]=value;
		}
		/// <summary>
		/// Get Numeric Value
		/// </summary>
		public string GetFirst_NumericValue(String defaultValue)
		{
			if (m_NumericValue.Count==0)
				return defaultValue;
			else
				return m_NumericValue[0];
		}
		/// <summary>
		/// Get First Value of Numeric Value
		/// </summary>
		public string GetFirst_NumericValue()
		{
			if (m_NumericValue.Count==0)
				throw new ApplicationException("NumericValue is empty");
			return m_NumericValue[0];
		}

		/// <summary>
		/// A nested code-sequence collection; like the other nested collections, Create leaves its
		/// Mandatory at the collection's default.
		/// </summary>
		private LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.MeasurementUnitsCodeSequence.Collection m_MeasurementUnitsCodeSequence;
		/// <summary>
		/// Measurement Units Code Sequence
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.MeasurementUnitsCodeSequence.Collection MeasurementUnitsCodeSequence
		{
			get
			{
				return m_MeasurementUnitsCodeSequence;
			}
		}

		/// <summary>
		/// Create and Get First Measurement Units Code Sequence
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.MeasurementUnitsCodeSequence.Item GetAppend_MeasurementUnitsCodeSequence()
		{
			if (m_MeasurementUnitsCodeSequence.Count == 0)
				m_MeasurementUnitsCodeSequence.Append();
			return m_MeasurementUnitsCodeSequence[0];
		}

		/// <summary>
		/// Get First Measurement Units Code Sequence
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.MeasurementUnitsCodeSequence.Item GetFirst_MeasurementUnitsCodeSequence()
		{
			if (m_MeasurementUnitsCodeSequence.Count == 0)
				throw new System.ApplicationException("MeasurementUnitsCodeSequence is empty");
			return m_MeasurementUnitsCodeSequence[0];
		}
		/// <summary>
		/// Get First Measurement Units Code Sequence
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.MeasurementUnitsCodeSequence.Item GetFirst_MeasurementUnitsCodeSequence(LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.MeasurementUnitsCodeSequence.Item defaultValue)
		{
			if (m_MeasurementUnitsCodeSequence.Count == 0)
				return defaultValue;
			return m_MeasurementUnitsCodeSequence[0];
		}

		/// <summary>
		/// Read fills this from element 0x0441 of group 0x0040.
		/// </summary>
		private LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.Collection m_ContentItemModifierSequence;
		/// <summary>
		/// Content Item Modifier Sequence
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.Collection ContentItemModifierSequence
		{
			get
			{
				return m_ContentItemModifierSequence;
			}
		}

		/// <summary>
		/// Create and Get First Content Item Modifier Sequence
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.Item GetAppend_ContentItemModifierSequence()
		{
			if (m_ContentItemModifierSequence.Count == 0)
				m_ContentItemModifierSequence.Append();
			return m_ContentItemModifierSequence[0];
		}

		/// <summary>
		/// Get First Content Item Modifier Sequence
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.Item GetFirst_ContentItemModifierSequence()
		{
			if (m_ContentItemModifierSequence.Count == 0)
				throw new System.ApplicationException("ContentItemModifierSequence is empty");
			return m_ContentItemModifierSequence[0];
		}
		/// <summary>
		/// Get First Content Item Modifier Sequence
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.Item GetFirst_ContentItemModifierSequence(LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.Item defaultValue)
		{
			if (m_ContentItemModifierSequence.Count == 0)
				return defaultValue;
			return m_ContentItemModifierSequence[0];
		}

		/// <summary>
		/// Create must run here, because every property and helper assumes the fields already
		/// exist.
		/// </summary>
		public Item() : base()
		{
			Create();
		}
		/// <summary>
		/// Each tag passed here matches, in its low 16 bits, the element number that ReadGroup0040
		/// switches on for the same field, for example 0x0040A040 and case 0xA040. A new field
		/// needs both places kept in step.
		/// </summary>
		private void Create()
		{
			m_ValueType=new LorbeRio.Common.Lib.DataElement.CS(0x0040A040);
			m_ValueType.Mandatory=Mandatories.Req;

			m_ConceptNameCodeSequence=new LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence.Collection();

			m_DateTime=new LorbeRio.Common.Lib.DataElement.DT(0x0040A120);
			m_DateTime.Mandatory=Mandatories.Optional;

			m_Date=new LorbeRio.Common.Lib.DataElement.DA(0x0040A121);
			m_Date.Mandatory=Mandatories.Optional;

			m_Time=new LorbeRio.Common.Lib.DataElement.TM(0x0040A122);
			m_Time.Mandatory=Mandatories.Optional;

			m_PersonName=new LorbeRio.Common.Lib.DataElement.PN(0x0040A123);
			m_PersonName.Mandatory=Mandatories.Optional;

			m_UID=new LorbeRio.Common.Lib.DataElement.UI(0x0040A124);
			m_UID.Mandatory=Mandatories.Optional;

			m_TextValue=new LorbeRio.Common.Lib.DataElement.UT(0x0040A160);
			m_TextValue.Mandatory=Mandatories.Optional;

			m_ConceptCodeSequence=new LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptCodeSequence.Collection();

			m_NumericValue=new LorbeRio.Common.Lib.DataElement.DS(0x0040A30A);
			m_NumericValue.Mandatory=Mandatories.Optional;

			m_MeasurementUnitsCodeSequence=new LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.MeasurementUnitsCodeSequence.Collection();

			m_ContentItemModifierSequence=new LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.Collection();

		}

		/// <summary>
		/// Every call asks the SQ for a fresh item and fills it, so writing the same Item twice
		/// yields two items in the sequence.
		/// </summary>
		public void Write(SQ outputSq)
		{
			Sequence outputMsg=outputSq.AddItem();
			DoWrite(outputMsg);
		}

		#region Implementation of IMessage


		/// <summary>
		/// Dump Contents
		/// </summary>
		public string Dump(String margin)
		{
			return "Unimplemented";
		}

		/// <summary>
		/// Overwrites every field of to with copies instead of merging, so anything to held before
		/// is replaced. Casts are needed because the element Copy returns a base type.
		/// </summary>
		public Item CopyTo(Item to)
		{
				to.m_ValueType=(LorbeRio.Common.Lib.DataElement.CS)m_ValueType.Copy();
				to.m_ConceptNameCodeSequence=m_ConceptNameCodeSequence.Copy();
				to.m_DateTime=(LorbeRio.Common.Lib.DataElement.DT)m_DateTime.Copy();
				to.m_Date=(LorbeRio.Common.Lib.DataElement.DA)m_Date.Copy();
				to.m_Time=(LorbeRio.Common.Lib.DataElement.TM)m_Time.Copy();
				to.m_PersonName=(LorbeRio.Common.Lib.DataElement.PN)m_PersonName.Copy();
				to.m_UID=(LorbeRio.Common.Lib.DataElement.UI)m_UID.Copy();
				to.m_TextValue=(LorbeRio.Common.Lib.DataElement.UT)m_TextValue.Copy();
				to.m_ConceptCodeSequence=m_ConceptCodeSequence.Copy();
				to.m_NumericValue=(LorbeRio.Common.Lib.DataElement.DS)m_NumericValue.Copy();
				to.m_MeasurementUnitsCodeSequence=m_MeasurementUnitsCodeSequence.Copy();
				to.m_ContentItemModifierSequence=m_ContentItemModifierSequence.Copy();
			return to;
		}
		/// <summary>
		/// Returns object; Collection.CopyTo stores it in its ArrayList, and the indexer casts it
		/// back to Item.
		/// </summary>
		public object Copy()
		{
			return CopyTo(new Item());
		}

		#endregion


		/// <summary>
		/// Set Message information from DICOM message
		/// </summary>
		/// <param name="outputMsg">DICOM message</param>
		public void DoWrite(Sequence outputMsg)
		{
			// For each field: DontSend is never written, ReqEmpty is always written, and any other
			// flag is written only when Count>0. For example, m_ValueType is Req, so with no value
			// set it is left out, because only ReqEmpty forces an empty element.
			if (m_ValueType.Mandatory != Mandatories.DontSend)
				if (m_ValueType.Mandatory==Mandatories.ReqEmpty || m_ValueType.Count>0)
					outputMsg.Add(m_ValueType, Sequence.DupFlag.Replace);
			// Nested collections write themselves into outputMsg under the same DontSend, ReqEmpty
			// and Count rules as the plain elements.
			if (m_ConceptNameCodeSequence.Mandatory != Mandatories.DontSend)
				if (m_ConceptNameCodeSequence.Mandatory == Mandatories.ReqEmpty || m_ConceptNameCodeSequence.Count > 0)
					m_ConceptNameCodeSequence.Write(outputMsg);

			if (m_DateTime.Mandatory != Mandatories.DontSend)
				if (m_DateTime.Mandatory==Mandatories.ReqEmpty || m_DateTime.Count>0)
					outputMsg.Add(m_DateTime, Sequence.DupFlag.Replace);
			if (m_Date.Mandatory != Mandatories.DontSend)
				if (m_Date.Mandatory==Mandatories.ReqEmpty || m_Date.Count>0)
					outputMsg.Add(m_Date, Sequence.DupFlag.Replace);
			if (m_Time.Mandatory != Mandatories.DontSend)
				if (m_Time.Mandatory==Mandatories.ReqEmpty || m_Time.Count>0)
					outputMsg.Add(m_Time, Sequence.DupFlag.Replace);
			if (m_PersonName.Mandatory != Mandatories.DontSend)
				if (m_PersonName.Mandatory==Mandatories.ReqEmpty || m_PersonName.Count>0)
					outputMsg.Add(m_PersonName, Sequence.DupFlag.Replace);
			if (m_UID.Mandatory != Mandatories.DontSend)
				if (m_UID.Mandatory==Mandatories.ReqEmpty || m_UID.Count>0)
					outputMsg.Add(m_UID, Sequence.DupFlag.Replace);
			if (m_TextValue.Mandatory != Mandatories.DontSend)
				if (m_TextValue.Mandatory==Mandatories.ReqEmpty || m_TextValue.Count>0)
					outputMsg.Add(m_TextValue, Sequence.DupFlag.Replace);
			if (m_ConceptCodeSequence.Mandatory != Mandatories.DontSend)
				if (m_ConceptCodeSequence.Mandatory == Mandatories.ReqEmpty || m_ConceptCodeSequence.Count > 0)
					m_ConceptCodeSequence.Write(outputMsg);

			if (m_NumericValue.Mandatory != Mandatories.DontSend)
				if (m_NumericValue.Mandatory==Mandatories.ReqEmpty || m_NumericValue.Count>0)
					outputMsg.Add(m_NumericValue, Sequence.DupFlag.Replace);
			if (m_MeasurementUnitsCodeSequence.Mandatory != Mandatories.DontSend)
				if (m_MeasurementUnitsCodeSequence.Mandatory == Mandatories.ReqEmpty || m_MeasurementUnitsCodeSequence.Count > 0)
					m_MeasurementUnitsCodeSequence.Write(outputMsg);

			if (m_ContentItemModifierSequence.Mandatory != Mandatories.DontSend)
				if (m_ContentItemModifierSequence.Mandatory == Mandatories.ReqEmpty || m_ContentItemModifierSequence.Count > 0)
					m_ContentItemModifierSequence.Write(outputMsg);


		}
		/// <summary>
		/// Setups collections for Group 0040H
		/// </summary>
		private void ReadGroup0040(Group group)
		{
			// Only elements whose element number appears below are taken; all others in the group
			// are skipped. Scalar fields go to SetDataElement by ref, together with the accepted
			// class, so the field itself may be replaced by the element that was read.
			foreach (DataElementBase dataElement in group)
				switch (dataElement.Tag.Element)
				{
					case 0xA040:
						SetDataElement(ref m_ValueType, dataElement, new Type[]{typeof(CS)});
						break;
					// A non-SQ element under this number is ignored instead of raising an error.
					case 0xA043:
						
						if (dataElement is SQ)
							m_ConceptNameCodeSequence.Read((SQ)dataElement);
						break;
					case 0xA120:
						SetDataElement(ref m_DateTime, dataElement, new Type[]{typeof(DT)});
						break;
					case 0xA121:
						SetDataElement(ref m_Date, dataElement, new Type[]{typeof(DA)});
						break;
					case 0xA122:
						SetDataElement(ref m_Time, dataElement, new Type[]{typeof(TM)});
						break;
					case 0xA123:
						SetDataElement(ref m_PersonName, dataElement, new Type[]{typeof(PN)});
						break;
					case 0xA124:
						SetDataElement(ref m_UID, dataElement, new Type[]{typeof(UI)});
						break;
					case 0xA160:
						SetDataElement(ref m_TextValue, dataElement, new Type[]{typeof(UT)});
						break;
					case 0xA168:
						
						if (dataElement is SQ)
							m_ConceptCodeSequence.Read((SQ)dataElement);
						break;
					case 0xA30A:
						SetDataElement(ref m_NumericValue, dataElement, new Type[]{typeof(DS)});
						break;
					// 0x08EA and 0x0441 sit far below the A-range numbers, but they are still
					// group 0x0040 elements, since only that group is passed in.
					case 0x08EA:
						
						if (dataElement is SQ)
							m_MeasurementUnitsCodeSequence.Read((SQ)dataElement);
						break;
					case 0x0441:
						
						if (dataElement is SQ)
							m_ContentItemModifierSequence.Read((SQ)dataElement);
						break;
				}
		}

		/// <summary>
		/// Groups other than 0x0040 are ignored. Fields are not reset first, so nested collections
		/// add to any items they already hold.
		/// </summary>
		public void Read(Sequence inputMsg)
		{
			foreach(Group group in inputMsg)
				switch(group.GroupNumber)
				{
					case 0x0040:
						ReadGroup0040(group);
						break;
				}
		}

		/// <summary>
		/// Checks each field in declaration order; the nested collections in turn validate each of
		/// their items.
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
