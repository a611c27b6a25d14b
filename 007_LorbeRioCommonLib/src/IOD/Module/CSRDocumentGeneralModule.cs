/*
 * Holds a group of DICOM data elements and item sequences as typed fields on an
 * IODModuleBase-derived module. It fills them from an incoming Sequence, writes them back to an
 * outgoing one, and can validate, copy and dump them. The constructor calls Create, so every field
 * exists before any accessor, Read or DoWrite dereferences it. Read walks groups 0x0008, 0x0020
 * and 0x0040: known single-valued element numbers go to SetDataElement, and sequence elements go
 * to the matching collection's own Read. DoWrite goes the other way, emitting each field according
 * to its Mandatory setting and value count. The Set_, GetFirst_ and GetAppend_ helpers give
 * callers first-value access without indexing the fields.
 */
using System.Text;
using System;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD;
using LorbeRio.Common.Lib.IOD.Module;

namespace LorbeRio.Common.Lib.IOD.Module
{
	/// <summary>
	/// Every simple element is one value-representation field and every sequence is a Collection
	/// from SRDocumentGeneralModule. Read, DoWrite and CopyTo all call the base class first and
	/// then handle this class's own fields.
	/// </summary>
	public class CSRDocumentGeneralModule : IODModuleBase
	{
		/// <summary>
		/// Single-valued elements. Create gives each one its DicomTag and a Mandatory level, and
		/// DoWrite reads that level to decide whether the element is emitted.
		/// </summary>
		private IS m_InstanceNumber;

		private CS m_CompletionFlag;

		/// <summary>
		/// The only simple element Create marks Optional rather than Req; DoWrite still emits it
		/// whenever it holds at least one value.
		/// </summary>
		private LO m_CompletionFlagDescription;

		private CS m_VerificationFlag;

		/// <summary>
		/// Date and time are kept in separate DA and TM elements, but their accessors take and
		/// return DicomDateTime rather than string.
		/// </summary>
		private DA m_ContentDate;

		private TM m_ContentTime;

		/// <summary>
		/// Sequence collections. Create sets no Mandatory on these, so the collection's own value
		/// governs DoWrite; each collection reads, writes, validates, copies and dumps its own
		/// items.
		/// </summary>
		private SRDocumentGeneralModule.VerifyingObserverSequence.Collection m_VerifyingObserverSequence;

		private SRDocumentGeneralModule.AuthorObserverSequence.Collection m_AuthorObserverSequence;

		private SRDocumentGeneralModule.ParticipantSequence.Collection m_ParticipantSequence;

		private SRDocumentGeneralModule.CustodialOrganizationSequence.Collection m_CustodialOrganizationSequence;

		private SRDocumentGeneralModule.PredecessorDocumentsSequence.Collection m_PredecessorDocumentsSequence;

		private SRDocumentGeneralModule.IdenticalDocumentsSequence.Collection m_IdenticalDocumentsSequence;

		private SRDocumentGeneralModule.ReferencedRequestSequence.Collection m_ReferencedRequestSequence;

		private SRDocumentGeneralModule.PerformedProcedureCodeSequence.Collection m_PerformedProcedureCodeSequence;

		private SRDocumentGeneralModule.CurrentRequestedProcedureEvidenceSequence.Collection m_CurrentRequestedProcedureEvidenceSequence;

		private SRDocumentGeneralModule.PertinentOtherEvidenceSequence.Collection m_PertinentOtherEvidenceSequence;

		private SRDocumentGeneralModule.ReferencedInstanceSequence.Collection m_ReferencedInstanceSequence;

		/// <summary>
		/// Returns the live element object rather than a copy, so changes made through it appear in
		/// later DoWrite, Validate, Dump and CopyTo calls.
		/// </summary>
		public IS InstanceNumber
		{
			get { return this.m_InstanceNumber; }
		}

		/// <summary>
		/// Empties the element, sizes it to one slot and stores the value there, so repeated calls
		/// replace the value instead of adding more. A multi-valued element has to be built through
		/// the InstanceNumber property instead.
		/// </summary>
		public void Set_InstanceNumber(string value)
		{
			this.m_InstanceNumber.Empty();
			this.m_InstanceNumber.Count = 1;
			this.m_InstanceNumber[0] = value;
		}

		/// <summary>
		/// Reads index 0 only when Count is non-zero. For an element with no values,
		/// GetFirst_InstanceNumber("1") returns "1" and leaves the element unchanged.
		/// </summary>
		public string GetFirst_InstanceNumber(string defaultValue)
		{
			if (this.m_InstanceNumber.Count == 0)
				return defaultValue;
			return this.m_InstanceNumber[0];
		}

		/// <summary>
		/// Strict form of the getter: an empty element raises ApplicationException instead of
		/// returning a fallback. Use it only where a value must already have been set or read.
		/// </summary>
		public string GetFirst_InstanceNumber()
		{
			if (this.m_InstanceNumber.Count == 0)
				throw new System.ApplicationException("InstanceNumber is empty");
			return this.m_InstanceNumber[0];
		}

		/// <summary>
		/// Same property, setter and getter pattern as InstanceNumber, for the CS element that
		/// Create tags CompletionFlag and marks Req.
		/// </summary>
		public CS CompletionFlag
		{
			get { return this.m_CompletionFlag; }
		}

		/// <summary>
		/// The string is stored as given; nothing here checks it against a set of permitted codes.
		/// </summary>
		public void Set_CompletionFlag(string value)
		{
			this.m_CompletionFlag.Empty();
			this.m_CompletionFlag.Count = 1;
			this.m_CompletionFlag[0] = value;
		}

		/// <summary>
		/// Returns the caller's fallback when no value is present; a present but empty string is
		/// still returned as is.
		/// </summary>
		public string GetFirst_CompletionFlag(string defaultValue)
		{
			if (this.m_CompletionFlag.Count == 0)
				return defaultValue;
			return this.m_CompletionFlag[0];
		}

		/// <summary>
		/// Throws ApplicationException when Count is 0, so a module that has not been read or set
		/// fails here.
		/// </summary>
		public string GetFirst_CompletionFlag()
		{
			if (this.m_CompletionFlag.Count == 0)
				throw new System.ApplicationException("CompletionFlag is empty");
			return this.m_CompletionFlag[0];
		}

		/// <summary>
		/// LO element whose Set_ and GetFirst_ methods behave exactly as those for InstanceNumber.
		/// </summary>
		public LO CompletionFlagDescription
		{
			get { return this.m_CompletionFlagDescription; }
		}

		/// <summary>
		/// Replacing the description does not touch CompletionFlag; the two elements are set
		/// independently.
		/// </summary>
		public void Set_CompletionFlagDescription(string value)
		{
			this.m_CompletionFlagDescription.Empty();
			this.m_CompletionFlagDescription.Count = 1;
			this.m_CompletionFlagDescription[0] = value;
		}

		/// <summary>
		/// Non-throwing reader suited to this Optional element, which is often absent.
		/// </summary>
		public string GetFirst_CompletionFlagDescription(string defaultValue)
		{
			if (this.m_CompletionFlagDescription.Count == 0)
				return defaultValue;
			return this.m_CompletionFlagDescription[0];
		}

		public string GetFirst_CompletionFlagDescription()
		{
			if (this.m_CompletionFlagDescription.Count == 0)
				throw new System.ApplicationException("CompletionFlagDescription is empty");
			return this.m_CompletionFlagDescription[0];
		}

		/// <summary>
		/// CS element marked Req; like CompletionFlag, its accessors move plain strings in and out
		/// of index 0 without checking them.
		/// </summary>
		public CS VerificationFlag
		{
			get { return this.m_VerificationFlag; }
		}

		/// <summary>
		/// Clears earlier values before storing, so the element ends up holding only this value.
		/// </summary>
		public void Set_VerificationFlag(string value)
		{
			this.m_VerificationFlag.Empty();
			this.m_VerificationFlag.Count = 1;
			this.m_VerificationFlag[0] = value;
		}

		/// <summary>
		/// Falls back to the supplied default when nothing is stored.
		/// </summary>
		public string GetFirst_VerificationFlag(string defaultValue)
		{
			if (this.m_VerificationFlag.Count == 0)
				return defaultValue;
			return this.m_VerificationFlag[0];
		}

		/// <summary>
		/// Throws ApplicationException on an empty element instead of returning a default.
		/// </summary>
		public string GetFirst_VerificationFlag()
		{
			if (this.m_VerificationFlag.Count == 0)
				throw new System.ApplicationException("VerificationFlag is empty");
			return this.m_VerificationFlag[0];
		}

		/// <summary>
		/// DA element whose accessors pass DicomDateTime values straight to and from index 0.
		/// </summary>
		public DA ContentDate
		{
			get { return this.m_ContentDate; }
		}

		/// <summary>
		/// Setting a full timestamp takes two calls, Set_ContentDate and Set_ContentTime, because
		/// date and time are stored in different elements.
		/// </summary>
		public void Set_ContentDate(DicomDateTime value)
		{
			this.m_ContentDate.Empty();
			this.m_ContentDate.Count = 1;
			this.m_ContentDate[0] = value;
		}

		/// <summary>
		/// With Count 0 the supplied DicomDateTime is returned unchanged; otherwise the stored
		/// first value is returned.
		/// </summary>
		public DicomDateTime GetFirst_ContentDate(DicomDateTime defaultValue)
		{
			if (this.m_ContentDate.Count == 0)
				return defaultValue;
			return this.m_ContentDate[0];
		}

		/// <summary>
		/// Throws ApplicationException when no date is stored.
		/// </summary>
		public DicomDateTime GetFirst_ContentDate()
		{
			if (this.m_ContentDate.Count == 0)
				throw new System.ApplicationException("ContentDate is empty");
			return this.m_ContentDate[0];
		}

		/// <summary>
		/// TM element holding DicomDateTime values; it mirrors ContentDate and is marked Req by
		/// Create.
		/// </summary>
		public TM ContentTime
		{
			get { return this.m_ContentTime; }
		}

		/// <summary>
		/// Empty, then Count = 1, then store: the same replace-not-append sequence used by every
		/// Set_ method here.
		/// </summary>
		public void Set_ContentTime(DicomDateTime value)
		{
			this.m_ContentTime.Empty();
			this.m_ContentTime.Count = 1;
			this.m_ContentTime[0] = value;
		}

		/// <summary>
		/// Default-returning reader; it reads index 0 only after checking Count.
		/// </summary>
		public DicomDateTime GetFirst_ContentTime(DicomDateTime defaultValue)
		{
			if (this.m_ContentTime.Count == 0)
				return defaultValue;
			return this.m_ContentTime[0];
		}

		/// <summary>
		/// Throws ApplicationException when no time is stored.
		/// </summary>
		public DicomDateTime GetFirst_ContentTime()
		{
			if (this.m_ContentTime.Count == 0)
				throw new System.ApplicationException("ContentTime is empty");
			return this.m_ContentTime[0];
		}

		/// <summary>
		/// Returns the whole item collection. Use it to count, index or add further items, because
		/// the helpers below only ever reach item 0.
		/// </summary>
		public SRDocumentGeneralModule.VerifyingObserverSequence.Collection VerifyingObserverSequence
		{
			get { return this.m_VerifyingObserverSequence; }
		}

		/// <summary>
		/// Get-or-create for the first item. With Count 0 it appends one item and returns it; with
		/// Count 3 it returns item 0 and leaves the count at 3. It never adds a second item.
		/// </summary>
		public SRDocumentGeneralModule.VerifyingObserverSequence.Item GetAppend_VerifyingObserverSequence()
		{
			if (this.m_VerifyingObserverSequence.Count == 0)
				this.m_VerifyingObserverSequence.Append();
			return this.m_VerifyingObserverSequence[0];
		}

		/// <summary>
		/// Throws ApplicationException when the sequence has no items; unlike GetAppend_, it never
		/// changes the collection.
		/// </summary>
		public SRDocumentGeneralModule.VerifyingObserverSequence.Item GetFirst_VerifyingObserverSequence()
		{
			if (this.m_VerifyingObserverSequence.Count == 0)
				throw new System.ApplicationException("VerifyingObserverSequence is empty");
			return this.m_VerifyingObserverSequence[0];
		}

		/// <summary>
		/// Returns the caller's item when the collection is empty; the default is returned, not
		/// inserted.
		/// </summary>
		public SRDocumentGeneralModule.VerifyingObserverSequence.Item GetFirst_VerifyingObserverSequence(SRDocumentGeneralModule.VerifyingObserverSequence.Item defaultValue)
		{
			if (this.m_VerifyingObserverSequence.Count == 0)
				return defaultValue;
			return this.m_VerifyingObserverSequence[0];
		}

		/// <summary>
		/// Collection access plus first-item helpers, following the same rules as
		/// VerifyingObserverSequence.
		/// </summary>
		public SRDocumentGeneralModule.AuthorObserverSequence.Collection AuthorObserverSequence
		{
			get { return this.m_AuthorObserverSequence; }
		}

		/// <summary>
		/// Appends only when the collection is empty, so calling it twice returns the same first
		/// item.
		/// </summary>
		public SRDocumentGeneralModule.AuthorObserverSequence.Item GetAppend_AuthorObserverSequence()
		{
			if (this.m_AuthorObserverSequence.Count == 0)
				this.m_AuthorObserverSequence.Append();
			return this.m_AuthorObserverSequence[0];
		}

		public SRDocumentGeneralModule.AuthorObserverSequence.Item GetFirst_AuthorObserverSequence()
		{
			if (this.m_AuthorObserverSequence.Count == 0)
				throw new System.ApplicationException("AuthorObserverSequence is empty");
			return this.m_AuthorObserverSequence[0];
		}

		public SRDocumentGeneralModule.AuthorObserverSequence.Item GetFirst_AuthorObserverSequence(SRDocumentGeneralModule.AuthorObserverSequence.Item defaultValue)
		{
			if (this.m_AuthorObserverSequence.Count == 0)
				return defaultValue;
			return this.m_AuthorObserverSequence[0];
		}

		/// <summary>
		/// Live collection of participant items; whole-collection changes go through this property.
		/// </summary>
		public SRDocumentGeneralModule.ParticipantSequence.Collection ParticipantSequence
		{
			get { return this.m_ParticipantSequence; }
		}

		/// <summary>
		/// Creates the first item on demand; later items must be appended through the collection.
		/// </summary>
		public SRDocumentGeneralModule.ParticipantSequence.Item GetAppend_ParticipantSequence()
		{
			if (this.m_ParticipantSequence.Count == 0)
				this.m_ParticipantSequence.Append();
			return this.m_ParticipantSequence[0];
		}

		public SRDocumentGeneralModule.ParticipantSequence.Item GetFirst_ParticipantSequence()
		{
			if (this.m_ParticipantSequence.Count == 0)
				throw new System.ApplicationException("ParticipantSequence is empty");
			return this.m_ParticipantSequence[0];
		}

		public SRDocumentGeneralModule.ParticipantSequence.Item GetFirst_ParticipantSequence(SRDocumentGeneralModule.ParticipantSequence.Item defaultValue)
		{
			if (this.m_ParticipantSequence.Count == 0)
				return defaultValue;
			return this.m_ParticipantSequence[0];
		}

		/// <summary>
		/// Same get-or-create, strict and default-returning first-item trio as the other sequences.
		/// </summary>
		public SRDocumentGeneralModule.CustodialOrganizationSequence.Collection CustodialOrganizationSequence
		{
			get { return this.m_CustodialOrganizationSequence; }
		}

		/// <summary>
		/// The item returned belongs to the collection, so edits to it are written out by DoWrite.
		/// </summary>
		public SRDocumentGeneralModule.CustodialOrganizationSequence.Item GetAppend_CustodialOrganizationSequence()
		{
			if (this.m_CustodialOrganizationSequence.Count == 0)
				this.m_CustodialOrganizationSequence.Append();
			return this.m_CustodialOrganizationSequence[0];
		}

		public SRDocumentGeneralModule.CustodialOrganizationSequence.Item GetFirst_CustodialOrganizationSequence()
		{
			if (this.m_CustodialOrganizationSequence.Count == 0)
				throw new System.ApplicationException("CustodialOrganizationSequence is empty");
			return this.m_CustodialOrganizationSequence[0];
		}

		public SRDocumentGeneralModule.CustodialOrganizationSequence.Item GetFirst_CustodialOrganizationSequence(SRDocumentGeneralModule.CustodialOrganizationSequence.Item defaultValue)
		{
			if (this.m_CustodialOrganizationSequence.Count == 0)
				return defaultValue;
			return this.m_CustodialOrganizationSequence[0];
		}

		/// <summary>
		/// Read fills this collection from element 0xA360 of group 0x0040 when that element is an
		/// SQ.
		/// </summary>
		public SRDocumentGeneralModule.PredecessorDocumentsSequence.Collection PredecessorDocumentsSequence
		{
			get { return this.m_PredecessorDocumentsSequence; }
		}

		/// <summary>
		/// With Count 0 this appends and returns a new item; otherwise it returns the existing item
		/// 0.
		/// </summary>
		public SRDocumentGeneralModule.PredecessorDocumentsSequence.Item GetAppend_PredecessorDocumentsSequence()
		{
			if (this.m_PredecessorDocumentsSequence.Count == 0)
				this.m_PredecessorDocumentsSequence.Append();
			return this.m_PredecessorDocumentsSequence[0];
		}

		public SRDocumentGeneralModule.PredecessorDocumentsSequence.Item GetFirst_PredecessorDocumentsSequence()
		{
			if (this.m_PredecessorDocumentsSequence.Count == 0)
				throw new System.ApplicationException("PredecessorDocumentsSequence is empty");
			return this.m_PredecessorDocumentsSequence[0];
		}

		public SRDocumentGeneralModule.PredecessorDocumentsSequence.Item GetFirst_PredecessorDocumentsSequence(SRDocumentGeneralModule.PredecessorDocumentsSequence.Item defaultValue)
		{
			if (this.m_PredecessorDocumentsSequence.Count == 0)
				return defaultValue;
			return this.m_PredecessorDocumentsSequence[0];
		}

		/// <summary>
		/// Read fills this collection from element 0xA525 of group 0x0040.
		/// </summary>
		public SRDocumentGeneralModule.IdenticalDocumentsSequence.Collection IdenticalDocumentsSequence
		{
			get { return this.m_IdenticalDocumentsSequence; }
		}

		/// <summary>
		/// Never grows the collection beyond one item on its own.
		/// </summary>
		public SRDocumentGeneralModule.IdenticalDocumentsSequence.Item GetAppend_IdenticalDocumentsSequence()
		{
			if (this.m_IdenticalDocumentsSequence.Count == 0)
				this.m_IdenticalDocumentsSequence.Append();
			return this.m_IdenticalDocumentsSequence[0];
		}

		public SRDocumentGeneralModule.IdenticalDocumentsSequence.Item GetFirst_IdenticalDocumentsSequence()
		{
			if (this.m_IdenticalDocumentsSequence.Count == 0)
				throw new System.ApplicationException("IdenticalDocumentsSequence is empty");
			return this.m_IdenticalDocumentsSequence[0];
		}

		public SRDocumentGeneralModule.IdenticalDocumentsSequence.Item GetFirst_IdenticalDocumentsSequence(SRDocumentGeneralModule.IdenticalDocumentsSequence.Item defaultValue)
		{
			if (this.m_IdenticalDocumentsSequence.Count == 0)
				return defaultValue;
			return this.m_IdenticalDocumentsSequence[0];
		}

		/// <summary>
		/// Read fills this collection from element 0xA370 of group 0x0040.
		/// </summary>
		public SRDocumentGeneralModule.ReferencedRequestSequence.Collection ReferencedRequestSequence
		{
			get { return this.m_ReferencedRequestSequence; }
		}

		/// <summary>
		/// Returns item 0, creating it first only when the collection is empty.
		/// </summary>
		public SRDocumentGeneralModule.ReferencedRequestSequence.Item GetAppend_ReferencedRequestSequence()
		{
			if (this.m_ReferencedRequestSequence.Count == 0)
				this.m_ReferencedRequestSequence.Append();
			return this.m_ReferencedRequestSequence[0];
		}

		public SRDocumentGeneralModule.ReferencedRequestSequence.Item GetFirst_ReferencedRequestSequence()
		{
			if (this.m_ReferencedRequestSequence.Count == 0)
				throw new System.ApplicationException("ReferencedRequestSequence is empty");
			return this.m_ReferencedRequestSequence[0];
		}

		public SRDocumentGeneralModule.ReferencedRequestSequence.Item GetFirst_ReferencedRequestSequence(SRDocumentGeneralModule.ReferencedRequestSequence.Item defaultValue)
		{
			if (this.m_ReferencedRequestSequence.Count == 0)
				return defaultValue;
			return this.m_ReferencedRequestSequence[0];
		}

		/// <summary>
		/// Read fills this collection from element 0xA372 of group 0x0040.
		/// </summary>
		public SRDocumentGeneralModule.PerformedProcedureCodeSequence.Collection PerformedProcedureCodeSequence
		{
			get { return this.m_PerformedProcedureCodeSequence; }
		}

		/// <summary>
		/// The get-or-create helper; it leaves a non-empty collection unchanged.
		/// </summary>
		public SRDocumentGeneralModule.PerformedProcedureCodeSequence.Item GetAppend_PerformedProcedureCodeSequence()
		{
			if (this.m_PerformedProcedureCodeSequence.Count == 0)
				this.m_PerformedProcedureCodeSequence.Append();
			return this.m_PerformedProcedureCodeSequence[0];
		}

		public SRDocumentGeneralModule.PerformedProcedureCodeSequence.Item GetFirst_PerformedProcedureCodeSequence()
		{
			if (this.m_PerformedProcedureCodeSequence.Count == 0)
				throw new System.ApplicationException("PerformedProcedureCodeSequence is empty");
			return this.m_PerformedProcedureCodeSequence[0];
		}

		public SRDocumentGeneralModule.PerformedProcedureCodeSequence.Item GetFirst_PerformedProcedureCodeSequence(SRDocumentGeneralModule.PerformedProcedureCodeSequence.Item defaultValue)
		{
			if (this.m_PerformedProcedureCodeSequence.Count == 0)
				return defaultValue;
			return this.m_PerformedProcedureCodeSequence[0];
		}

		/// <summary>
		/// Read fills this collection from element 0xA375 of group 0x0040.
		/// </summary>
		public SRDocumentGeneralModule.CurrentRequestedProcedureEvidenceSequence.Collection CurrentRequestedProcedureEvidenceSequence
		{
			get { return this.m_CurrentRequestedProcedureEvidenceSequence; }
		}

		/// <summary>
		/// Returns item 0 and appends it first only if none exists.
		/// </summary>
		public SRDocumentGeneralModule.CurrentRequestedProcedureEvidenceSequence.Item GetAppend_CurrentRequestedProcedureEvidenceSequence()
		{
			if (this.m_CurrentRequestedProcedureEvidenceSequence.Count == 0)
				this.m_CurrentRequestedProcedureEvidenceSequence.Append();
			return this.m_CurrentRequestedProcedureEvidenceSequence[0];
		}

		public SRDocumentGeneralModule.CurrentRequestedProcedureEvidenceSequence.Item GetFirst_CurrentRequestedProcedureEvidenceSequence()
		{
			if (this.m_CurrentRequestedProcedureEvidenceSequence.Count == 0)
				throw new System.ApplicationException("CurrentRequestedProcedureEvidenceSequence is empty");
			return this.m_CurrentRequestedProcedureEvidenceSequence[0];
		}

		public SRDocumentGeneralModule.CurrentRequestedProcedureEvidenceSequence.Item GetFirst_CurrentRequestedProcedureEvidenceSequence(SRDocumentGeneralModule.CurrentRequestedProcedureEvidenceSequence.Item defaultValue)
		{
			if (this.m_CurrentRequestedProcedureEvidenceSequence.Count == 0)
				return defaultValue;
			return this.m_CurrentRequestedProcedureEvidenceSequence[0];
		}

		/// <summary>
		/// Read fills this collection from element 0xA385 of group 0x0040.
		/// </summary>
		public SRDocumentGeneralModule.PertinentOtherEvidenceSequence.Collection PertinentOtherEvidenceSequence
		{
			get { return this.m_PertinentOtherEvidenceSequence; }
		}

		/// <summary>
		/// Single-item convenience accessor; further items need the collection property.
		/// </summary>
		public SRDocumentGeneralModule.PertinentOtherEvidenceSequence.Item GetAppend_PertinentOtherEvidenceSequence()
		{
			if (this.m_PertinentOtherEvidenceSequence.Count == 0)
				this.m_PertinentOtherEvidenceSequence.Append();
			return this.m_PertinentOtherEvidenceSequence[0];
		}

		public SRDocumentGeneralModule.PertinentOtherEvidenceSequence.Item GetFirst_PertinentOtherEvidenceSequence()
		{
			if (this.m_PertinentOtherEvidenceSequence.Count == 0)
				throw new System.ApplicationException("PertinentOtherEvidenceSequence is empty");
			return this.m_PertinentOtherEvidenceSequence[0];
		}

		public SRDocumentGeneralModule.PertinentOtherEvidenceSequence.Item GetFirst_PertinentOtherEvidenceSequence(SRDocumentGeneralModule.PertinentOtherEvidenceSequence.Item defaultValue)
		{
			if (this.m_PertinentOtherEvidenceSequence.Count == 0)
				return defaultValue;
			return this.m_PertinentOtherEvidenceSequence[0];
		}

		/// <summary>
		/// Unlike the other sequences, this one is read from group 0x0008 (element 0x114A) rather
		/// than group 0x0040.
		/// </summary>
		public SRDocumentGeneralModule.ReferencedInstanceSequence.Collection ReferencedInstanceSequence
		{
			get { return this.m_ReferencedInstanceSequence; }
		}

		/// <summary>
		/// Returns the first item, appending one only when the collection is empty.
		/// </summary>
		public SRDocumentGeneralModule.ReferencedInstanceSequence.Item GetAppend_ReferencedInstanceSequence()
		{
			if (this.m_ReferencedInstanceSequence.Count == 0)
				this.m_ReferencedInstanceSequence.Append();
			return this.m_ReferencedInstanceSequence[0];
		}

		/// <summary>
		/// Throws ApplicationException on an empty collection.
		/// </summary>
		public SRDocumentGeneralModule.ReferencedInstanceSequence.Item GetFirst_ReferencedInstanceSequence()
		{
			if (this.m_ReferencedInstanceSequence.Count == 0)
				throw new System.ApplicationException("ReferencedInstanceSequence is empty");
			return this.m_ReferencedInstanceSequence[0];
		}

		/// <summary>
		/// Returns the caller's item without storing it when the collection is empty.
		/// </summary>
		public SRDocumentGeneralModule.ReferencedInstanceSequence.Item GetFirst_ReferencedInstanceSequence(SRDocumentGeneralModule.ReferencedInstanceSequence.Item defaultValue)
		{
			if (this.m_ReferencedInstanceSequence.Count == 0)
				return defaultValue;
			return this.m_ReferencedInstanceSequence[0];
		}

		/// <summary>
		/// Create has to run here because every accessor, Read, DoWrite, Validate and Dump
		/// dereferences the fields without null checks; base() runs first.
		/// </summary>
		public CSRDocumentGeneralModule()
			: base()
		{
			this.Create();
		}

		/// <summary>
		/// Builds every field as a new object. Simple elements get their tag and Mandatory level,
		/// and collections are created empty of any values this module sets. Calling it again would
		/// replace every field and drop any references callers hold to the old ones.
		/// </summary>
		private void Create()
		{
			this.m_InstanceNumber = new IS(DicomTag.InstanceNumber);
			this.m_InstanceNumber.Mandatory = Mandatories.Req;
			this.m_CompletionFlag = new CS(DicomTag.CompletionFlag);
			this.m_CompletionFlag.Mandatory = Mandatories.Req;
			this.m_CompletionFlagDescription = new LO(DicomTag.CompletionFlagDescription);
			this.m_CompletionFlagDescription.Mandatory = Mandatories.Optional;
			this.m_VerificationFlag = new CS(DicomTag.VerificationFlag);
			this.m_VerificationFlag.Mandatory = Mandatories.Req;
			this.m_ContentDate = new DA(DicomTag.ContentDate);
			this.m_ContentDate.Mandatory = Mandatories.Req;
			this.m_ContentTime = new TM(DicomTag.ContentTime);
			this.m_ContentTime.Mandatory = Mandatories.Req;
			this.m_VerifyingObserverSequence = new SRDocumentGeneralModule.VerifyingObserverSequence.Collection();
			this.m_AuthorObserverSequence = new SRDocumentGeneralModule.AuthorObserverSequence.Collection();
			this.m_ParticipantSequence = new SRDocumentGeneralModule.ParticipantSequence.Collection();
			this.m_CustodialOrganizationSequence = new SRDocumentGeneralModule.CustodialOrganizationSequence.Collection();
			this.m_PredecessorDocumentsSequence = new SRDocumentGeneralModule.PredecessorDocumentsSequence.Collection();
			this.m_IdenticalDocumentsSequence = new SRDocumentGeneralModule.IdenticalDocumentsSequence.Collection();
			this.m_ReferencedRequestSequence = new SRDocumentGeneralModule.ReferencedRequestSequence.Collection();
			this.m_PerformedProcedureCodeSequence = new SRDocumentGeneralModule.PerformedProcedureCodeSequence.Collection();
			this.m_CurrentRequestedProcedureEvidenceSequence = new SRDocumentGeneralModule.CurrentRequestedProcedureEvidenceSequence.Collection();
			this.m_PertinentOtherEvidenceSequence = new SRDocumentGeneralModule.PertinentOtherEvidenceSequence.Collection();
			this.m_ReferencedInstanceSequence = new SRDocumentGeneralModule.ReferencedInstanceSequence.Collection();
		}

		/// <summary>
		/// Runs ValidateCount on each simple element and Validate on each collection, in field
		/// order. Whatever those report or throw reaches the caller, since nothing here catches it.
		/// </summary>
		public void Validate()
		{
			this.m_InstanceNumber.ValidateCount();
			this.m_CompletionFlag.ValidateCount();
			this.m_CompletionFlagDescription.ValidateCount();
			this.m_VerificationFlag.ValidateCount();
			this.m_ContentDate.ValidateCount();
			this.m_ContentTime.ValidateCount();
			this.m_VerifyingObserverSequence.Validate();
			this.m_AuthorObserverSequence.Validate();
			this.m_ParticipantSequence.Validate();
			this.m_CustodialOrganizationSequence.Validate();
			this.m_PredecessorDocumentsSequence.Validate();
			this.m_IdenticalDocumentsSequence.Validate();
			this.m_ReferencedRequestSequence.Validate();
			this.m_PerformedProcedureCodeSequence.Validate();
			this.m_CurrentRequestedProcedureEvidenceSequence.Validate();
			this.m_PertinentOtherEvidenceSequence.Validate();
			this.m_ReferencedInstanceSequence.Validate();
		}

		/// <summary>
		/// Only element 0x0013 is taken from this group; every other element in it is ignored.
		/// </summary>
		private void ReadGroup0020(Group group)
		{
			System.Type[] types;
			foreach (DataElementBase element in group)
			{
				switch (element.Tag.Element)
				{
					case 0x0013:
						// SetDataElement receives the field by ref along with the single accepted
						// type, so it may replace the field object itself rather than only filling
						// it.
						types = new System.Type[] { typeof(IS) };
						this.SetDataElement(ref this.m_InstanceNumber, element, types);
						break;
				}
			}
		}

		/// <summary>
		/// Dispatches on element number. Sequence elements go to the matching collection's Read,
		/// and the three flag elements go to SetDataElement. A sequence case whose element is not
		/// an SQ is skipped silently, leaving that collection as it was.
		/// </summary>
		private void ReadGroup0040(Group group)
		{
			System.Type[] types2;
			System.Type[] types3;
			System.Type[] types4;
			foreach (DataElementBase element in group)
			{
				switch (element.Tag.Element)
				{
					// A non-SQ element gives null from the as-cast, so the branch does nothing and
					// no exception is raised.
					case 0xA073:
						if (element as SQ != null)
						{
							this.m_VerifyingObserverSequence.Read(element as SQ);
						}

						break;
					case 0xA078:
						if (element as SQ != null)
						{
							this.m_AuthorObserverSequence.Read(element as SQ);
						}

						break;
					case 0xA07A:
						if (element as SQ != null)
						{
							this.m_ParticipantSequence.Read(element as SQ);
						}

						break;
					case 0xA07C:
						if (element as SQ != null)
						{
							this.m_CustodialOrganizationSequence.Read(element as SQ);
						}

						break;
					case 0xA360:
						if (element as SQ != null)
						{
							this.m_PredecessorDocumentsSequence.Read(element as SQ);
						}

						break;
					case 0xA370:
						if (element as SQ != null)
						{
							this.m_ReferencedRequestSequence.Read(element as SQ);
						}

						break;
					case 0xA372:
						if (element as SQ != null)
						{
							this.m_PerformedProcedureCodeSequence.Read(element as SQ);
						}

						break;
					// The case labels are not in numeric order. Switch order does not affect
					// matching, so new cases can go anywhere.
					case 0xA491:
						// Each accepted-type array is built fresh per element; the separate types2
						// to types4 variables carry nothing between loop iterations.
						types2 = new System.Type[] { typeof(CS) };
						this.SetDataElement(ref this.m_CompletionFlag, element, types2);
						break;
					case 0xA492:
						types3 = new System.Type[] { typeof(LO) };
						this.SetDataElement(ref this.m_CompletionFlagDescription, element, types3);
						break;
					case 0xA493:
						types4 = new System.Type[] { typeof(CS) };
						this.SetDataElement(ref this.m_VerificationFlag, element, types4);
						break;
					case 0xA525:
						if (element as SQ != null)
						{
							this.m_IdenticalDocumentsSequence.Read(element as SQ);
						}

						break;
					case 0xA375:
						if (element as SQ != null)
						{
							this.m_CurrentRequestedProcedureEvidenceSequence.Read(element as SQ);
						}

						break;
					case 0xA385:
						if (element as SQ != null)
						{
							this.m_PertinentOtherEvidenceSequence.Read(element as SQ);
						}

						break;
				}
			}
		}

		/// <summary>
		/// Cases 35 and 51 are decimal literals, equal to 0x0023 and 0x0033. Keep that in mind when
		/// comparing them with the hexadecimal labels used elsewhere.
		/// </summary>
		private void ReadGroup0008(Group group)
		{
			System.Type[] types;
			System.Type[] types2;
			foreach (DataElementBase element in group)
			{
				switch (element.Tag.Element)
				{
					case 35:
						types = new System.Type[] { typeof(DA) };
						this.SetDataElement(ref this.m_ContentDate, element, types);
						break;
					case 51:
						types2 = new System.Type[] { typeof(TM) };
						this.SetDataElement(ref this.m_ContentTime, element, types2);
						break;
					// The one sequence element taken from this group, routed to
					// ReferencedInstanceSequence only when it is an SQ.
					case 0x114A:
						if (element as SQ != null)
						{
							this.m_ReferencedInstanceSequence.Read(element as SQ);
						}

						break;
				}
			}
		}

		/// <summary>
		/// base.Read runs first so inherited elements are filled before this module's own. Each
		/// group is then passed to the reader for its number, and any other group is ignored.
		/// Fields absent from inputMsg keep whatever they held before, so reading into a module
		/// already in use can mix earlier and new values.
		/// </summary>
		public override void Read(Sequence inputMsg)
		{
			base.Read(inputMsg);
			foreach (Group group in inputMsg)
			{
				switch (group.GroupNumber)
				{
					case 0x0020:
						this.ReadGroup0020(group);
						break;
					case 0x0040:
						this.ReadGroup0040(group);
						break;
					case 0x0008:
						this.ReadGroup0008(group);
						break;
				}
			}
		}

		/// <summary>
		/// Each field gets the same two-step test. DontSend suppresses it entirely; otherwise it is
		/// written when Mandatory is ReqEmpty, even with no values, or when it holds at least one
		/// value. For example, a Req element with Count 0 is left out, while a ReqEmpty element
		/// with Count 0 is written empty.
		/// </summary>
		public override void DoWrite(Sequence outputMsg)
		{
			base.DoWrite(outputMsg);
			if (this.m_InstanceNumber.Mandatory != Mandatories.DontSend)
			{
				if ((this.m_InstanceNumber.Mandatory == Mandatories.ReqEmpty) || (this.m_InstanceNumber.Count > 0))
				{
					// Simple elements are added to outputMsg with DupFlag.Replace, whereas the
					// sequence collections below are passed outputMsg and add their own content
					// through Write.
					outputMsg.Add(this.m_InstanceNumber, Sequence.DupFlag.Replace);
				}
			}

			if (this.m_CompletionFlag.Mandatory != Mandatories.DontSend)
			{
				if ((this.m_CompletionFlag.Mandatory == Mandatories.ReqEmpty) || (this.m_CompletionFlag.Count > 0))
				{
					outputMsg.Add(this.m_CompletionFlag, Sequence.DupFlag.Replace);
				}
			}

			if (this.m_CompletionFlagDescription.Mandatory != Mandatories.DontSend)
			{
				if ((this.m_CompletionFlagDescription.Mandatory == Mandatories.ReqEmpty) || (this.m_CompletionFlagDescription.Count > 0))
				{
					outputMsg.Add(this.m_CompletionFlagDescription, Sequence.DupFlag.Replace);
				}
			}

			if (this.m_VerificationFlag.Mandatory != Mandatories.DontSend)
			{
				if ((this.m_VerificationFlag.Mandatory == Mandatories.ReqEmpty) || (this.m_VerificationFlag.Count > 0))
				{
					outputMsg.Add(this.m_VerificationFlag, Sequence.DupFlag.Replace);
				}
			}

			if (this.m_ContentDate.Mandatory != Mandatories.DontSend)
			{
				if ((this.m_ContentDate.Mandatory == Mandatories.ReqEmpty) || (this.m_ContentDate.Count > 0))
				{
					outputMsg.Add(this.m_ContentDate, Sequence.DupFlag.Replace);
				}
			}

			if (this.m_ContentTime.Mandatory != Mandatories.DontSend)
			{
				if ((this.m_ContentTime.Mandatory == Mandatories.ReqEmpty) || (this.m_ContentTime.Count > 0))
				{
					outputMsg.Add(this.m_ContentTime, Sequence.DupFlag.Replace);
				}
			}

			// The same DontSend and ReqEmpty-or-non-empty rule, applied to each collection's own
			// Mandatory and item Count.
			if (this.m_VerifyingObserverSequence.Mandatory != Mandatories.DontSend)
			{
				if ((this.m_VerifyingObserverSequence.Mandatory == Mandatories.ReqEmpty) || (this.m_VerifyingObserverSequence.Count > 0))
				{
					this.m_VerifyingObserverSequence.Write(outputMsg);
				}
			}

			if (this.m_AuthorObserverSequence.Mandatory != Mandatories.DontSend)
			{
				if ((this.m_AuthorObserverSequence.Mandatory == Mandatories.ReqEmpty) || (this.m_AuthorObserverSequence.Count > 0))
				{
					this.m_AuthorObserverSequence.Write(outputMsg);
				}
			}

			if (this.m_ParticipantSequence.Mandatory != Mandatories.DontSend)
			{
				if ((this.m_ParticipantSequence.Mandatory == Mandatories.ReqEmpty) || (this.m_ParticipantSequence.Count > 0))
				{
					this.m_ParticipantSequence.Write(outputMsg);
				}
			}

			if (this.m_CustodialOrganizationSequence.Mandatory != Mandatories.DontSend)
			{
				if ((this.m_CustodialOrganizationSequence.Mandatory == Mandatories.ReqEmpty) || (this.m_CustodialOrganizationSequence.Count > 0))
				{
					this.m_CustodialOrganizationSequence.Write(outputMsg);
				}
			}

			if (this.m_PredecessorDocumentsSequence.Mandatory != Mandatories.DontSend)
			{
				if ((this.m_PredecessorDocumentsSequence.Mandatory == Mandatories.ReqEmpty) || (this.m_PredecessorDocumentsSequence.Count > 0))
				{
					this.m_PredecessorDocumentsSequence.Write(outputMsg);
				}
			}

			if (this.m_IdenticalDocumentsSequence.Mandatory != Mandatories.DontSend)
			{
				if ((this.m_IdenticalDocumentsSequence.Mandatory == Mandatories.ReqEmpty) || (this.m_IdenticalDocumentsSequence.Count > 0))
				{
					this.m_IdenticalDocumentsSequence.Write(outputMsg);
				}
			}

			if (this.m_ReferencedRequestSequence.Mandatory != Mandatories.DontSend)
			{
				if ((this.m_ReferencedRequestSequence.Mandatory == Mandatories.ReqEmpty) || (this.m_ReferencedRequestSequence.Count > 0))
				{
					this.m_ReferencedRequestSequence.Write(outputMsg);
				}
			}

			if (this.m_PerformedProcedureCodeSequence.Mandatory != Mandatories.DontSend)
			{
				if ((this.m_PerformedProcedureCodeSequence.Mandatory == Mandatories.ReqEmpty) || (this.m_PerformedProcedureCodeSequence.Count > 0))
				{
					this.m_PerformedProcedureCodeSequence.Write(outputMsg);
				}
			}

			if (this.m_CurrentRequestedProcedureEvidenceSequence.Mandatory != Mandatories.DontSend)
			{
				if ((this.m_CurrentRequestedProcedureEvidenceSequence.Mandatory == Mandatories.ReqEmpty) || (this.m_CurrentRequestedProcedureEvidenceSequence.Count > 0))
				{
					this.m_CurrentRequestedProcedureEvidenceSequence.Write(outputMsg);
				}
			}

			if (this.m_PertinentOtherEvidenceSequence.Mandatory != Mandatories.DontSend)
			{
				if ((this.m_PertinentOtherEvidenceSequence.Mandatory == Mandatories.ReqEmpty) || (this.m_PertinentOtherEvidenceSequence.Count > 0))
				{
					this.m_PertinentOtherEvidenceSequence.Write(outputMsg);
				}
			}

			if (this.m_ReferencedInstanceSequence.Mandatory != Mandatories.DontSend)
			{
				if ((this.m_ReferencedInstanceSequence.Mandatory == Mandatories.ReqEmpty) || (this.m_ReferencedInstanceSequence.Count > 0))
				{
					this.m_ReferencedInstanceSequence.Write(outputMsg);
				}
			}
		}

		/// <summary>
		/// Runs base.CopyTo, then overwrites every field of to with the result of this field's
		/// Copy, so to stops referring to its earlier field objects. Simple-element copies are cast
		/// back to their element types; collection copies are assigned directly. Returns to so the
		/// call can be chained.
		/// </summary>
		public CSRDocumentGeneralModule CopyTo(CSRDocumentGeneralModule to)
		{
			base.CopyTo(to);
			to.m_InstanceNumber = (IS)this.m_InstanceNumber.Copy();
			to.m_CompletionFlag = (CS)this.m_CompletionFlag.Copy();
			to.m_CompletionFlagDescription = (LO)this.m_CompletionFlagDescription.Copy();
			to.m_VerificationFlag = (CS)this.m_VerificationFlag.Copy();
			to.m_ContentDate = (DA)this.m_ContentDate.Copy();
			to.m_ContentTime = (TM)this.m_ContentTime.Copy();
			to.m_VerifyingObserverSequence = this.m_VerifyingObserverSequence.Copy();
			to.m_AuthorObserverSequence = this.m_AuthorObserverSequence.Copy();
			to.m_ParticipantSequence = this.m_ParticipantSequence.Copy();
			to.m_CustodialOrganizationSequence = this.m_CustodialOrganizationSequence.Copy();
			to.m_PredecessorDocumentsSequence = this.m_PredecessorDocumentsSequence.Copy();
			to.m_IdenticalDocumentsSequence = this.m_IdenticalDocumentsSequence.Copy();
			to.m_ReferencedRequestSequence = this.m_ReferencedRequestSequence.Copy();
			to.m_PerformedProcedureCodeSequence = this.m_PerformedProcedureCodeSequence.Copy();
			to.m_CurrentRequestedProcedureEvidenceSequence = this.m_CurrentRequestedProcedureEvidenceSequence.Copy();
			to.m_PertinentOtherEvidenceSequence = this.m_PertinentOtherEvidenceSequence.Copy();
			to.m_ReferencedInstanceSequence = this.m_ReferencedInstanceSequence.Copy();
			return to;
		}

		/// <summary>
		/// The new module's constructor already runs Create; CopyTo then replaces all of those
		/// fresh fields with copies of this module's fields.
		/// </summary>
		public override object Copy()
		{
			return this.CopyTo(new CSRDocumentGeneralModule());
		}

		/// <summary>
		/// Builds an indented text listing. Each field gets a header line at margin plus two
		/// spaces, ending in CRLF, followed by the field's own Dump at that same deeper margin.
		/// With margin "  ", for example, headers start four spaces in.
		/// </summary>
		public string Dump(string margin)
		{
			try
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append(margin + "  InstanceNumber\r\n");
				sb.Append(this.m_InstanceNumber.Dump(margin + "  "));
				sb.Append(margin + "  CompletionFlag\r\n");
				sb.Append(this.m_CompletionFlag.Dump(margin + "  "));
				sb.Append(margin + "  CompletionFlagDescription\r\n");
				sb.Append(this.m_CompletionFlagDescription.Dump(margin + "  "));
				sb.Append(margin + "  VerificationFlag\r\n");
				sb.Append(this.m_VerificationFlag.Dump(margin + "  "));
				sb.Append(margin + "  ContentDate\r\n");
				sb.Append(this.m_ContentDate.Dump(margin + "  "));
				sb.Append(margin + "  ContentTime\r\n");
				sb.Append(this.m_ContentTime.Dump(margin + "  "));
				sb.Append(margin + "  VerifyingObserverSequence\r\n");
				sb.Append(this.m_VerifyingObserverSequence.Dump(margin + "  "));
				sb.Append(margin + "  AuthorObserverSequence\r\n");
				sb.Append(this.m_AuthorObserverSequence.Dump(margin + "  "));
				sb.Append(margin + "  ParticipantSequence\r\n");
				sb.Append(this.m_ParticipantSequence.Dump(margin + "  "));
				sb.Append(margin + "  CustodialOrganizationSequence\r\n");
				sb.Append(this.m_CustodialOrganizationSequence.Dump(margin + "  "));
				sb.Append(margin + "  PredecessorDocumentsSequence\r\n");
				sb.Append(this.m_PredecessorDocumentsSequence.Dump(margin + "  "));
				sb.Append(margin + "  IdenticalDocumentsSequence\r\n");
				sb.Append(this.m_IdenticalDocumentsSequence.Dump(margin + "  "));
				sb.Append(margin + "  ReferencedRequestSequence\r\n");
				sb.Append(this.m_ReferencedRequestSequence.Dump(margin + "  "));
				sb.Append(margin + "  PerformedProcedureCodeSequence\r\n");
				sb.Append(this.m_PerformedProcedureCodeSequence.Dump(margin + "  "));
				sb.Append(margin + "  CurrentRequestedProcedureEvidenceSequence\r\n");
				sb.Append(this.m_CurrentRequestedProcedureEvidenceSequence.Dump(margin + "  "));
				sb.Append(margin + "  PertinentOtherEvidenceSequence\r\n");
				sb.Append(this.m_PertinentOtherEvidenceSequence.Dump(margin + "  "));
				sb.Append(margin + "  ReferencedInstanceSequence\r\n");
				sb.Append(this.m_ReferencedInstanceSequence.Dump(margin + "  "));
				return sb.ToString();
			}
			catch (System.Exception e)
			{
				// An exception from any field's Dump discards the partial text. It is logged at
				// Error level only when that level is enabled.
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				{
					LogMsg.Error(LogInfo.Subsystem, e);
				}

				// The fixed marker string is returned in place of the listing, so callers of Dump
				// never receive the exception.
				return "*** Dump Error ***";
			}
		} //End of Dump()
	}
}
