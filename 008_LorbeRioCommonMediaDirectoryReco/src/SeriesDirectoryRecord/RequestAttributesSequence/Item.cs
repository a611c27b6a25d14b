/*
 * Holds one item of a request-attributes sequence as typed DICOM data elements and nested
 * code-sequence collections, each bound to a fixed tag when the constructor runs Create. Callers
 * fill an item through the Set_ and GetAppend_ methods, or through Read, which walks each group of
 * an input Sequence and sends every element to a field chosen by its group and element number.
 * Write adds a new item to an output SQ, and DoWrite copies into it each field whose Mandatory
 * setting and value count allow it. CopyTo and Copy duplicate all eleven fields, and Validate asks
 * each field to check itself.
 */
using System;
using LorbeRio.Common.Lib.IOD.Module;
using DSDR = LorbeRio.Common.Lib.DataElement;
using DSDRM = LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence;


namespace LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence
{
	/// <summary>
	/// SetDataElement, which the ReadGroup methods call, is not declared in this class, so it comes
	/// from ItemBase or a class above it.
	/// </summary>
	public class Item : ItemBase
	{
		/// <summary>
		/// Create builds each scalar field below with its tag and sets it to Optional; this one
		/// gets tag 0x00401001, which Read finds as group 0x0040, element 0x1001.
		/// </summary>
		DSDR.SH m_RequestedProcedureID;

		/// <summary>
		/// Tag 0x00080050, read from group 0x0008, element 0x0050.
		/// </summary>
		DSDR.SH m_AccessionNumber;

		/// <summary>
		/// Tag 0x0020000D, read from group 0x0020, element 0x000D; it is the only field typed UI
		/// rather than SH or LO.
		/// </summary>
		DSDR.UI m_StudyInstanceUID;

		/// <summary>
		/// Collections like this one get no Mandatory assignment in Create, so their Mandatory
		/// value is whatever the collection type starts with. This one is read from group 0x0008,
		/// element 0x1110.
		/// </summary>
		DSDRM.ReferencedStudySequence.Collection m_ReferencedStudySequence;

		/// <summary>
		/// Tag 0x00321060, read from group 0x0032, element 0x1060.
		/// </summary>
		DSDR.LO m_RequestedProcedureDescription;

		/// <summary>
		/// Read from group 0x0032, element 0x1064.
		/// </summary>
		DSDRM.RequestedProcedureCodeSequence.Collection m_RequestedProcedureCodeSequence;

		/// <summary>
		/// Tag 0x00401002, read from group 0x0040, element 0x1002.
		/// </summary>
		DSDR.LO m_ReasonForTheRequestedProcedure;

		/// <summary>
		/// Read from group 0x0040, element 0x100A.
		/// </summary>
		DSDRM.ReasonForRequestedProcedureCodeSequence.Collection m_ReasonForRequestedProcedureCodeSequence;

		/// <summary>
		/// Tag 0x00400009, read from group 0x0040, element 0x0009.
		/// </summary>
		DSDR.SH m_ScheduledProcedureStepID;

		/// <summary>
		/// Tag 0x00400007, read from group 0x0040, element 0x0007.
		/// </summary>
		DSDR.LO m_ScheduledProcedureStepDescription;

		/// <summary>
		/// Read from group 0x0040, element 0x0008.
		/// </summary>
		DSDRM.ScheduledProtocolCodeSequence.Collection m_ScheduledProtocolCodeSequence;

		/// <summary>
		/// Returns the object held in the field. A reference taken here may go stale once
		/// SetDataElement, inside Read, or CopyTo assigns a new object to the field.
		/// </summary>
		public DSDR.SH RequestedProcedureID 
		{
			get 
			{
				return m_RequestedProcedureID;
			}
		}

		/// <summary>
		/// The three steps leave exactly one value whatever was there before. Empty clears old
		/// values, setting Count to 1 opens slot 0, and the string is written there through the
		/// BaseVarStr indexer. For example, an element that held two values holds only the new one
		/// afterwards.
		/// </summary>
		public void Set_RequestedProcedureID(string value) 
		{
			m_RequestedProcedureID.Empty();
			m_RequestedProcedureID.Count = 1;
			((DSDR.BaseVarStr) m_RequestedProcedureID)[0] = value;
		}

		/// <summary>
		/// Looks only at slot 0, so any further values are ignored. With Count 0 the caller's
		/// fallback comes back unchanged: on a new item, GetFirst_RequestedProcedureID("n/a")
		/// returns "n/a".
		/// </summary>
		public string GetFirst_RequestedProcedureID(string defaultValue)
		{
			if (m_RequestedProcedureID.Count == 0)
			{
				return defaultValue;
			}
			return ((DSDR.BaseVarStr) m_RequestedProcedureID)[0];
		}

		/// <summary>
		/// Use this overload only when a value must be present. With Count 0 it throws
		/// ApplicationException with the message "RequestedProcedureID is empty" instead of
		/// returning a fallback.
		/// </summary>
		public string GetFirst_RequestedProcedureID()
		{
			if (m_RequestedProcedureID.Count == 0)
			{
				throw new ApplicationException("RequestedProcedureID is empty");
			}
			return ((DSDR.BaseVarStr) m_RequestedProcedureID)[0];
		}

		public DSDR.SH AccessionNumber 
		{
			get 
			{
				return m_AccessionNumber;
			}
		}

		/// <summary>
		/// Same clear, resize to one and write sequence as Set_RequestedProcedureID, applied to the
		/// accession number element.
		/// </summary>
		public void Set_AccessionNumber(string value) 
		{
			m_AccessionNumber.Empty();
			m_AccessionNumber.Count = 1;
			((DSDR.BaseVarStr) m_AccessionNumber)[0] = value;
		}

		/// <summary>
		/// Returns defaultValue when Count is 0, otherwise slot 0.
		/// </summary>
		public string GetFirst_AccessionNumber(string defaultValue)
		{
			if (m_AccessionNumber.Count == 0)
			{
				return defaultValue;
			}
			return ((DSDR.BaseVarStr) m_AccessionNumber)[0];
		}

		/// <summary>
		/// Throws ApplicationException "AccessionNumber is empty" when no value is held.
		/// </summary>
		public string GetFirst_AccessionNumber()
		{
			if (m_AccessionNumber.Count == 0)
			{
				throw new ApplicationException("AccessionNumber is empty");
			}
			return ((DSDR.BaseVarStr) m_AccessionNumber)[0];
		}

		public DSDR.UI StudyInstanceUID 
		{
			get 
			{
				return m_StudyInstanceUID;
			}
		}

		/// <summary>
		/// Replaces any existing UIDs with this single string.
		/// </summary>
		public void Set_StudyInstanceUID(string value) 
		{
			m_StudyInstanceUID.Empty();
			m_StudyInstanceUID.Count = 1;
			((DSDR.BaseVarStr) m_StudyInstanceUID)[0] = value;
		}

		public string GetFirst_StudyInstanceUID(string defaultValue)
		{
			if (m_StudyInstanceUID.Count == 0)
			{
				return defaultValue;
			}
			return ((DSDR.BaseVarStr) m_StudyInstanceUID)[0];
		}

		/// <summary>
		/// Throws when Count is 0; the default-value overload above avoids the exception.
		/// </summary>
		public string GetFirst_StudyInstanceUID()
		{
			if (m_StudyInstanceUID.Count == 0)
			{
				throw new ApplicationException("StudyInstanceUID is empty");
			}
			return ((DSDR.BaseVarStr) m_StudyInstanceUID)[0];
		}

		public DSDRM.ReferencedStudySequence.Collection ReferencedStudySequence 
		{
			get 
			{
				return m_ReferencedStudySequence;
			}
		}

		/// <summary>
		/// Appends only when the collection is empty, so repeated calls keep returning the same
		/// first item and never add a second one. The cast assumes that slot 0 holds this nested
		/// Item type.
		/// </summary>
		public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ReferencedStudySequence.Item GetAppend_ReferencedStudySequence()
		{
			if (m_ReferencedStudySequence.Count == 0)
			{
				m_ReferencedStudySequence.Append();
			}
			return (LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ReferencedStudySequence.Item) m_ReferencedStudySequence[0];
		}

		/// <summary>
		/// Unlike GetAppend_, this never changes the collection; an empty one raises
		/// ApplicationException.
		/// </summary>
		public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ReferencedStudySequence.Item GetFirst_ReferencedStudySequence()
		{
			if (m_ReferencedStudySequence.Count == 0)
			{
				throw new ApplicationException("ReferencedStudySequence is empty");
			}
			return (LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ReferencedStudySequence.Item) m_ReferencedStudySequence[0];
		}

		/// <summary>
		/// Returns the caller's defaultValue, which may be null, when the collection is empty, and
		/// never appends.
		/// </summary>
		public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ReferencedStudySequence.Item GetFirst_ReferencedStudySequence(LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ReferencedStudySequence.Item defaultValue)
		{
			if (m_ReferencedStudySequence.Count == 0)
			{
				return defaultValue;
			}
			return (LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ReferencedStudySequence.Item) m_ReferencedStudySequence[0];
		}
		public DSDR.LO RequestedProcedureDescription 
		{
			get 
			{
				return m_RequestedProcedureDescription;
			}
		}

		/// <summary>
		/// Overwrites any existing description values with exactly one.
		/// </summary>
		public void Set_RequestedProcedureDescription(string value) 
		{
			m_RequestedProcedureDescription.Empty();
			m_RequestedProcedureDescription.Count = 1;
			((DSDR.BaseVarStr) m_RequestedProcedureDescription)[0] = value;
		}

		public string GetFirst_RequestedProcedureDescription(string defaultValue)
		{
			if (m_RequestedProcedureDescription.Count == 0)
			{
				return defaultValue;
			}
			return ((DSDR.BaseVarStr) m_RequestedProcedureDescription)[0];
		}

		/// <summary>
		/// Throws ApplicationException when Count is 0.
		/// </summary>
		public string GetFirst_RequestedProcedureDescription()
		{
			if (m_RequestedProcedureDescription.Count == 0)
			{
				throw new ApplicationException("RequestedProcedureDescription is empty");
			}
			return ((DSDR.BaseVarStr) m_RequestedProcedureDescription)[0];
		}

		public DSDRM.RequestedProcedureCodeSequence.Collection RequestedProcedureCodeSequence 
		{
			get 
			{
				return m_RequestedProcedureCodeSequence;
			}
		}

		/// <summary>
		/// Same append-if-empty rule as GetAppend_ReferencedStudySequence: at most one item is ever
		/// created here, and the first item is returned.
		/// </summary>
		public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.RequestedProcedureCodeSequence.Item GetAppend_RequestedProcedureCodeSequence()
		{
			if (m_RequestedProcedureCodeSequence.Count == 0)
			{
				m_RequestedProcedureCodeSequence.Append();
			}
			return (LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.RequestedProcedureCodeSequence.Item) m_RequestedProcedureCodeSequence[0];
		}

		/// <summary>
		/// Read-only access to slot 0; throws when the collection is empty.
		/// </summary>
		public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.RequestedProcedureCodeSequence.Item GetFirst_RequestedProcedureCodeSequence()
		{
			if (m_RequestedProcedureCodeSequence.Count == 0)
			{
				throw new ApplicationException("RequestedProcedureCodeSequence is empty");
			}
			return (LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.RequestedProcedureCodeSequence.Item) m_RequestedProcedureCodeSequence[0];
		}

		/// <summary>
		/// Falls back to defaultValue instead of throwing when the collection is empty.
		/// </summary>
		public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.RequestedProcedureCodeSequence.Item GetFirst_RequestedProcedureCodeSequence(LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.RequestedProcedureCodeSequence.Item defaultValue)
		{
			if (m_RequestedProcedureCodeSequence.Count == 0)
			{
				return defaultValue;
			}
			return (LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.RequestedProcedureCodeSequence.Item) m_RequestedProcedureCodeSequence[0];
		}
		public DSDR.LO ReasonForTheRequestedProcedure 
		{
			get 
			{
				return m_ReasonForTheRequestedProcedure;
			}
		}

		/// <summary>
		/// Leaves one value in the reason element, dropping any earlier ones.
		/// </summary>
		public void Set_ReasonForTheRequestedProcedure(string value) 
		{
			m_ReasonForTheRequestedProcedure.Empty();
			m_ReasonForTheRequestedProcedure.Count = 1;
			((DSDR.BaseVarStr) m_ReasonForTheRequestedProcedure)[0] = value;
		}

		public string GetFirst_ReasonForTheRequestedProcedure(string defaultValue)
		{
			if (m_ReasonForTheRequestedProcedure.Count == 0)
			{
				return defaultValue;
			}
			return ((DSDR.BaseVarStr) m_ReasonForTheRequestedProcedure)[0];
		}

		/// <summary>
		/// Throws ApplicationException "ReasonForTheRequestedProcedure is empty" when Count is 0.
		/// </summary>
		public string GetFirst_ReasonForTheRequestedProcedure()
		{
			if (m_ReasonForTheRequestedProcedure.Count == 0)
			{
				throw new ApplicationException("ReasonForTheRequestedProcedure is empty");
			}
			return ((DSDR.BaseVarStr) m_ReasonForTheRequestedProcedure)[0];
		}

		public DSDRM.ReasonForRequestedProcedureCodeSequence.Collection ReasonForRequestedProcedureCodeSequence 
		{
			get 
			{
				return m_ReasonForRequestedProcedureCodeSequence;
			}
		}

		/// <summary>
		/// Appends only into an empty collection, then returns slot 0.
		/// </summary>
		public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ReasonForRequestedProcedureCodeSequence.Item GetAppend_ReasonForRequestedProcedureCodeSequence()
		{
			if (m_ReasonForRequestedProcedureCodeSequence.Count == 0)
			{
				m_ReasonForRequestedProcedureCodeSequence.Append();
			}
			return (LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ReasonForRequestedProcedureCodeSequence.Item) m_ReasonForRequestedProcedureCodeSequence[0];
		}

		/// <summary>
		/// Throws when the collection is empty; the overload below returns a fallback instead.
		/// </summary>
		public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ReasonForRequestedProcedureCodeSequence.Item GetFirst_ReasonForRequestedProcedureCodeSequence()
		{
			if (m_ReasonForRequestedProcedureCodeSequence.Count == 0)
			{
				throw new ApplicationException("ReasonForRequestedProcedureCodeSequence is empty");
			}
			return (LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ReasonForRequestedProcedureCodeSequence.Item) m_ReasonForRequestedProcedureCodeSequence[0];
		}

		public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ReasonForRequestedProcedureCodeSequence.Item GetFirst_ReasonForRequestedProcedureCodeSequence(LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ReasonForRequestedProcedureCodeSequence.Item defaultValue)
		{
			if (m_ReasonForRequestedProcedureCodeSequence.Count == 0)
			{
				return defaultValue;
			}
			return (LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ReasonForRequestedProcedureCodeSequence.Item) m_ReasonForRequestedProcedureCodeSequence[0];
		}
		public DSDR.SH ScheduledProcedureStepID 
		{
			get 
			{
				return m_ScheduledProcedureStepID;
			}
		}

		/// <summary>
		/// Same single-value replacement as the other Set_ methods.
		/// </summary>
		public void Set_ScheduledProcedureStepID(string value) 
		{
			m_ScheduledProcedureStepID.Empty();
			m_ScheduledProcedureStepID.Count = 1;
			((DSDR.BaseVarStr) m_ScheduledProcedureStepID)[0] = value;
		}

		public string GetFirst_ScheduledProcedureStepID(string defaultValue)
		{
			if (m_ScheduledProcedureStepID.Count == 0)
			{
				return defaultValue;
			}
			return ((DSDR.BaseVarStr) m_ScheduledProcedureStepID)[0];
		}

		/// <summary>
		/// Throws when no step ID is held.
		/// </summary>
		public string GetFirst_ScheduledProcedureStepID()
		{
			if (m_ScheduledProcedureStepID.Count == 0)
			{
				throw new ApplicationException("ScheduledProcedureStepID is empty");
			}
			return ((DSDR.BaseVarStr) m_ScheduledProcedureStepID)[0];
		}

		public DSDR.LO ScheduledProcedureStepDescription 
		{
			get 
			{
				return m_ScheduledProcedureStepDescription;
			}
		}

		/// <summary>
		/// Replaces any existing description values with one string.
		/// </summary>
		public void Set_ScheduledProcedureStepDescription(string value) 
		{
			m_ScheduledProcedureStepDescription.Empty();
			m_ScheduledProcedureStepDescription.Count = 1;
			((DSDR.BaseVarStr) m_ScheduledProcedureStepDescription)[0] = value;
		}

		public string GetFirst_ScheduledProcedureStepDescription(string defaultValue)
		{
			if (m_ScheduledProcedureStepDescription.Count == 0)
			{
				return defaultValue;
			}
			return ((DSDR.BaseVarStr) m_ScheduledProcedureStepDescription)[0];
		}

		/// <summary>
		/// Throws ApplicationException when Count is 0.
		/// </summary>
		public string GetFirst_ScheduledProcedureStepDescription()
		{
			if (m_ScheduledProcedureStepDescription.Count == 0)
			{
				throw new ApplicationException("ScheduledProcedureStepDescription is empty");
			}
			return ((DSDR.BaseVarStr) m_ScheduledProcedureStepDescription)[0];
		}

		public DSDRM.ScheduledProtocolCodeSequence.Collection ScheduledProtocolCodeSequence 
		{
			get 
			{
				return m_ScheduledProtocolCodeSequence;
			}
		}

		/// <summary>
		/// Creates the first item only if none exists; later calls return that same item.
		/// </summary>
		public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ScheduledProtocolCodeSequence.Item GetAppend_ScheduledProtocolCodeSequence()
		{
			if (m_ScheduledProtocolCodeSequence.Count == 0)
			{
				m_ScheduledProtocolCodeSequence.Append();
			}
			return (LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ScheduledProtocolCodeSequence.Item) m_ScheduledProtocolCodeSequence[0];
		}

		public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ScheduledProtocolCodeSequence.Item GetFirst_ScheduledProtocolCodeSequence()
		{
			if (m_ScheduledProtocolCodeSequence.Count == 0)
			{
				throw new ApplicationException("ScheduledProtocolCodeSequence is empty");
			}
			return (LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ScheduledProtocolCodeSequence.Item) m_ScheduledProtocolCodeSequence[0];
		}

		/// <summary>
		/// Returns defaultValue when the collection is empty, without appending.
		/// </summary>
		public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ScheduledProtocolCodeSequence.Item GetFirst_ScheduledProtocolCodeSequence(LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ScheduledProtocolCodeSequence.Item defaultValue)
		{
			if (m_ScheduledProtocolCodeSequence.Count == 0)
			{
				return defaultValue;
			}
			return (LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ScheduledProtocolCodeSequence.Item) m_ScheduledProtocolCodeSequence[0];
		}
		/// <summary>
		/// Running Create here means no field is null after construction, which the accessors and
		/// DoWrite rely on because none of them checks for null.
		/// </summary>
		public Item()
		{
			Create();
		}

		/// <summary>
		/// Sets every scalar element to Optional. DoWrite skips an Optional element while its Count
		/// is 0, so a freshly built item writes none of its scalar elements until a value is set or
		/// read in.
		/// </summary>
		void Create()
		{
			m_RequestedProcedureID = new DSDR.SH((DSDR.DicomTag)0x00401001u);
			m_RequestedProcedureID.Mandatory = DSDR.Mandatories.Optional;
			m_AccessionNumber = new DSDR.SH((DSDR.DicomTag)0x00080050u);
			m_AccessionNumber.Mandatory = DSDR.Mandatories.Optional;
			m_StudyInstanceUID = new DSDR.UI((DSDR.DicomTag)0x0020000Du);
			m_StudyInstanceUID.Mandatory = DSDR.Mandatories.Optional;
			m_ReferencedStudySequence = new ReferencedStudySequence.Collection();

			m_RequestedProcedureDescription = new DSDR.LO((DSDR.DicomTag)0x00321060u);
			m_RequestedProcedureDescription.Mandatory = DSDR.Mandatories.Optional;
			m_RequestedProcedureCodeSequence = new RequestedProcedureCodeSequence.Collection();

			m_ReasonForTheRequestedProcedure = new DSDR.LO((DSDR.DicomTag)0x00401002u);
			m_ReasonForTheRequestedProcedure.Mandatory = DSDR.Mandatories.Optional;
			m_ReasonForRequestedProcedureCodeSequence = new ReasonForRequestedProcedureCodeSequence.Collection();

			m_ScheduledProcedureStepID = new DSDR.SH((DSDR.DicomTag)0x00400009u);
			m_ScheduledProcedureStepID.Mandatory = DSDR.Mandatories.Optional;

			m_ScheduledProcedureStepDescription = new DSDR.LO((DSDR.DicomTag)0x00400007u);
			m_ScheduledProcedureStepDescription.Mandatory = DSDR.Mandatories.Optional;
			m_ScheduledProtocolCodeSequence = new ScheduledProtocolCodeSequence.Collection();

		}

		/// <summary>
		/// AddItem appends a new item to outputSq and DoWrite fills it. Calling Write twice
		/// therefore adds two items, each with the same contents.
		/// </summary>
		public void Write(DSDR.SQ outputSq)
		{
			DSDR.Sequence msg = outputSq.AddItem();
			DoWrite(msg);
		}

		public string Dump(string margin)
		{
			return "Unimplemented";
		}

		/// <summary>
		/// Replaces all eleven of to's fields with Copy() of this item's fields, so the objects to
		/// held before are dropped. Returning to lets Copy hand back the filled object in one
		/// expression.
		/// </summary>
		public Item CopyTo(Item to)
		{
			to.m_RequestedProcedureID = (DSDR.SH) m_RequestedProcedureID.Copy();
			to.m_AccessionNumber = (DSDR.SH) m_AccessionNumber.Copy();
			to.m_StudyInstanceUID = (DSDR.UI) m_StudyInstanceUID.Copy();
			to.m_ReferencedStudySequence = m_ReferencedStudySequence.Copy();
			to.m_RequestedProcedureDescription = (DSDR.LO) m_RequestedProcedureDescription.Copy();
			to.m_RequestedProcedureCodeSequence = m_RequestedProcedureCodeSequence.Copy();
			to.m_ReasonForTheRequestedProcedure = (DSDR.LO) m_ReasonForTheRequestedProcedure.Copy();
			to.m_ReasonForRequestedProcedureCodeSequence = m_ReasonForRequestedProcedureCodeSequence.Copy();
			to.m_ScheduledProcedureStepID = (DSDR.SH) m_ScheduledProcedureStepID.Copy();
			to.m_ScheduledProcedureStepDescription = (DSDR.LO) m_ScheduledProcedureStepDescription.Copy();
			to.m_ScheduledProtocolCodeSequence = m_ScheduledProtocolCodeSequence.Copy();
			return to;
		}

		/// <summary>
		/// new Item() runs Create first, and CopyTo then overwrites every field, so the objects
		/// Create built are discarded. The result is typed object, and callers must cast it back to
		/// Item.
		/// </summary>
		public object Copy()
		{
			return CopyTo(new Item());
		}

		/// <summary>
		/// For each field the same rule applies. DontSend never writes. ReqEmpty writes even with
		/// no value. Any other setting writes only when Count is above 0. For example, an Optional
		/// accession number with Count 0 is skipped, but with Count 1 it is added with
		/// DupFlag.Replace.
		/// </summary>
		public void DoWrite(DSDR.Sequence outputMsg)
		{
			if (m_RequestedProcedureID.Mandatory != DSDR.Mandatories.DontSend) 
			{
				if (	m_RequestedProcedureID.Mandatory == DSDR.Mandatories.ReqEmpty
					||	m_RequestedProcedureID.Count > 0
					) 
				{
					outputMsg.Add(m_RequestedProcedureID, DSDR.Sequence.DupFlag.Replace);
				}
			}
			if (m_AccessionNumber.Mandatory != DSDR.Mandatories.DontSend) 
			{
				if (	m_AccessionNumber.Mandatory == DSDR.Mandatories.ReqEmpty
					||	m_AccessionNumber.Count > 0
					) 
				{
					outputMsg.Add(m_AccessionNumber, DSDR.Sequence.DupFlag.Replace);
				}
			}
			if (m_StudyInstanceUID.Mandatory != DSDR.Mandatories.DontSend) 
			{
				if (	m_StudyInstanceUID.Mandatory == DSDR.Mandatories.ReqEmpty
					||	m_StudyInstanceUID.Count > 0
					) 
				{
					outputMsg.Add(m_StudyInstanceUID, DSDR.Sequence.DupFlag.Replace);
				}
			}
			// Sequence collections write themselves into outputMsg through their own Write, under
			// the same Mandatory and Count test as the scalar elements.
			if (m_ReferencedStudySequence.Mandatory != DSDR.Mandatories.DontSend) 
			{
				if (	m_ReferencedStudySequence.Mandatory == DSDR.Mandatories.ReqEmpty
					||	m_ReferencedStudySequence.Count > 0
					) 
				{
					m_ReferencedStudySequence.Write (outputMsg);
				}
			}
			if (m_RequestedProcedureDescription.Mandatory != DSDR.Mandatories.DontSend) 
			{
				if (	m_RequestedProcedureDescription.Mandatory == DSDR.Mandatories.ReqEmpty
					||	m_RequestedProcedureDescription.Count > 0
					) 
				{
					outputMsg.Add(m_RequestedProcedureDescription, DSDR.Sequence.DupFlag.Replace);
				}
			}
			if (m_RequestedProcedureCodeSequence.Mandatory != DSDR.Mandatories.DontSend) 
			{
				if (	m_RequestedProcedureCodeSequence.Mandatory == DSDR.Mandatories.ReqEmpty
					||	m_RequestedProcedureCodeSequence.Count > 0
					) 
				{
					m_RequestedProcedureCodeSequence.Write (outputMsg);
				}
			}
			if (m_ReasonForTheRequestedProcedure.Mandatory != DSDR.Mandatories.DontSend) 
			{
				if (	m_ReasonForTheRequestedProcedure.Mandatory == DSDR.Mandatories.ReqEmpty
					||	m_ReasonForTheRequestedProcedure.Count > 0
					) 
				{
					outputMsg.Add(m_ReasonForTheRequestedProcedure, DSDR.Sequence.DupFlag.Replace);
				}
			}
			if (m_ReasonForRequestedProcedureCodeSequence.Mandatory != DSDR.Mandatories.DontSend) 
			{
				if (	m_ReasonForRequestedProcedureCodeSequence.Mandatory == DSDR.Mandatories.ReqEmpty
					||	m_ReasonForRequestedProcedureCodeSequence.Count > 0
					) 
				{
					m_ReasonForRequestedProcedureCodeSequence.Write (outputMsg);
				}
			}
			if (m_ScheduledProcedureStepID.Mandatory != DSDR.Mandatories.DontSend) 
			{
				if (	m_ScheduledProcedureStepID.Mandatory == DSDR.Mandatories.ReqEmpty
					||	m_ScheduledProcedureStepID.Count > 0
					) 
				{
					outputMsg.Add(m_ScheduledProcedureStepID, DSDR.Sequence.DupFlag.Replace);
				}
			}
			if (m_ScheduledProcedureStepDescription.Mandatory != DSDR.Mandatories.DontSend) 
			{
				if (	m_ScheduledProcedureStepDescription.Mandatory == DSDR.Mandatories.ReqEmpty
					||	m_ScheduledProcedureStepDescription.Count > 0
					) 
				{
					outputMsg.Add(m_ScheduledProcedureStepDescription, DSDR.Sequence.DupFlag.Replace);
				}
			}
			if (m_ScheduledProtocolCodeSequence.Mandatory != DSDR.Mandatories.DontSend) 
			{
				if (	m_ScheduledProtocolCodeSequence.Mandatory == DSDR.Mandatories.ReqEmpty
					||	m_ScheduledProtocolCodeSequence.Count > 0
					) 
				{
					m_ScheduledProtocolCodeSequence.Write (outputMsg);
				}
			}
		}

		/// <summary>
		/// The element number inside group 0x0040 chooses the field. Each type array is passed to
		/// SetDataElement together with the element; arrays 1 and 3 both hold SH and arrays 2 and 4
		/// hold LO, matching the field types. Element numbers not listed are ignored.
		/// </summary>
		private void ReadGroup0040(DSDR.Group group)
		{
			Type[] myTypeArray1 = {typeof(DSDR.SH)};
			Type[] myTypeArray2 = {typeof(DSDR.LO)};
			Type[] myTypeArray3 = {typeof(DSDR.SH)};
			Type[] myTypeArray4 = {typeof(DSDR.LO)};

			foreach(DSDR.DataElementBase b in group)
			{
				ushort elt = b.Tag.Element;
				switch (elt) 
				{
					case (ushort) 0x1001:
					{
						SetDataElement (ref m_RequestedProcedureID, b, myTypeArray1);
						break;
					}
					case (ushort) 0x1002:
					{
						SetDataElement (ref m_ReasonForTheRequestedProcedure, b, myTypeArray2);
						break;
					}
					// Sequence elements are read only when the element really is an SQ; anything
					// else under this tag is skipped, and the collection keeps its current items.
					case (ushort) 0x100A:
					{
						// case SQ
						if (b is DSDR.SQ)
						{
							m_ReasonForRequestedProcedureCodeSequence.Read ((DSDR.SQ) b);
						}
						break;
					}
					case (ushort) 0x0009:
					{
						SetDataElement (ref m_ScheduledProcedureStepID, b, myTypeArray3);
						break;
					}
					case (ushort) 0x0007:
					{
						SetDataElement (ref m_ScheduledProcedureStepDescription, b, myTypeArray4);
						break;
					}
					case (ushort) 0x0008:
					{
						// case SQ
						if (b is DSDR.SQ)
						{
							m_ScheduledProtocolCodeSequence.Read ((DSDR.SQ) b);
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Only elements 0x0050 and 0x1110 of group 0x0008 are taken; all other elements in the
		/// group are ignored.
		/// </summary>
		private void ReadGroup0008(DSDR.Group group)
		{
			Type[] myTypeArray1 = {typeof(DSDR.SH)};
			foreach(DSDR.DataElementBase b in group)
			{
				ushort elt = b.Tag.Element;
				switch (elt) 
				{
					case (ushort) 0x0050:
					{
						SetDataElement (ref m_AccessionNumber, b, myTypeArray1);
						break;
					}
					case (ushort) 0x1110:
					{
						// case SQ
						if (b is DSDR.SQ)
						{
							m_ReferencedStudySequence.Read ((DSDR.SQ) b);
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Group 0x0020 supplies only the study instance UID, at element 0x000D.
		/// </summary>
		private void ReadGroup0020(DSDR.Group group)
		{
			Type[] myTypeArray1 = {typeof(DSDR.UI)};
			foreach(DSDR.DataElementBase b in group)
			{
				ushort elt = b.Tag.Element;
				switch (elt) 
				{
					case (ushort) 0x000D:
					{
						SetDataElement (ref m_StudyInstanceUID, b, myTypeArray1);
						break;
					}
				}
			}
		}

		/// <summary>
		/// Group 0x0032 supplies the requested procedure description (0x1060) and its code sequence
		/// (0x1064), which is read only when it arrives as an SQ.
		/// </summary>
		private void ReadGroup0032(DSDR.Group group)
		{
			Type[] myTypeArray1 = {typeof(DSDR.LO)};
			foreach(DSDR.DataElementBase b in group)
			{
				ushort elt = b.Tag.Element;
				switch (elt) 
				{
					case (ushort) 0x1060:
					{
						SetDataElement (ref m_RequestedProcedureDescription, b, myTypeArray1);
						break;
					}
					case (ushort) 0x1064:
					{
						// case SQ
						if (b is DSDR.SQ)
						{
							m_RequestedProcedureCodeSequence.Read ((DSDR.SQ) b);
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Groups other than 0x0040, 0x0008, 0x0020 and 0x0032 are skipped, and no field is cleared
		/// first. Fields with no matching element keep their current state: input holding only
		/// group 0x0008, element 0x0050 changes just AccessionNumber.
		/// </summary>
		public void Read(DSDR.Sequence inputMsg)		
		{
			foreach(DSDR.Group g in inputMsg)
			{
				switch (g.GroupNumber) 
				{
					case 0x0040:
					{
						ReadGroup0040(g);
						break;
					}
					case 0x0008:
					{
						ReadGroup0008(g);
						break;
					}
					case 0x0020:
					{
						ReadGroup0020(g);
						break;
					}
					case 0x0032:
					{
						ReadGroup0032(g);
						break;
					}
				}
			}

		}

		/// <summary>
		/// Checks the fields in declaration order: scalar elements through ValidateCount and
		/// collections through Validate. If any call throws, the fields after it are not checked.
		/// </summary>
		public void Validate()
		{
			m_RequestedProcedureID.ValidateCount();
			m_AccessionNumber.ValidateCount();
			m_StudyInstanceUID.ValidateCount();
			m_ReferencedStudySequence.Validate();
			m_RequestedProcedureDescription.ValidateCount();
			m_RequestedProcedureCodeSequence.Validate();
			m_ReasonForTheRequestedProcedure.ValidateCount();
			m_ReasonForRequestedProcedureCodeSequence.Validate();
			m_ScheduledProcedureStepID.ValidateCount();
			m_ScheduledProcedureStepDescription.ValidateCount();
			m_ScheduledProtocolCodeSequence.Validate();
		}
	
	}
}
