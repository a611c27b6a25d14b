using System;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.CurrentRequestedProcedureEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence.PurposeOfReferenceCodeSequence;
using LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.CurrentRequestedProcedureEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence.ReferencedDigitalSignatureSequence;
using LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.CurrentRequestedProcedureEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence.ReferencedSOPInstanceMACSequence;

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.CurrentRequestedProcedureEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence
{
	/// <summary>
	/// ReferencedSOPSequence Item
	/// </summary>
	public class Item : ItemBase
	{
		//	(0008,1150) Include 'Uniquely identifies the SOP Class.' (UI, 1, 1)
		LorbeRio.Common.Lib.DataElement.UI m_ReferencedSOPClassUID;
        /// <summary>
        /// SOP class of document referenced.
        /// </summary>
		public LorbeRio.Common.Lib.DataElement.UI ReferencedSOPClassUID
		{
			get
			{
				return m_ReferencedSOPClassUID;
			}
		}
		/// <summary>
		/// Value for Type 1
		/// </summary>
		public void Set_ReferencedSOPClassUID ( string value )
		{
			// Empty() followed by Count = 1 always leaves exactly one value, whatever the element
			// held before, so repeated calls replace rather than accumulate.
			m_ReferencedSOPClassUID.Empty();
			m_ReferencedSOPClassUID.Count = 1;
			m_ReferencedSOPClassUID[0] = value;
		}
		/// <summary>
		/// Value for Type 1C or 2
		/// </summary>
		/// <param name="defaultValue">Default value</param>
		/// <returns>if Count==0, defaultValue</returns>
		public string GetFirst_ReferencedSOPClassUID ( string defaultValue )
		{
			// Returns defaultValue only when no value was set or read; a present but empty string
			// is still returned as is.
			if ( m_ReferencedSOPClassUID.Count == 0 ) return defaultValue;
			return m_ReferencedSOPClassUID[0];
		}
		/// <summary>
		/// Value for Type 1C or 2
		/// </summary>
		/// <returns>if Count==0, Exception</returns>
		public string GetFirst_ReferencedSOPClassUID ()
		{
			// Callers that need the UID present use this overload so an absent value fails loudly
			// instead of flowing on as a default.
			if ( m_ReferencedSOPClassUID.Count == 0 ) throw new System.ApplicationException ( "ReferencedSOPClassUID is empty" );
			return m_ReferencedSOPClassUID[0];
		}
		//	(0008,1155) Include 'Uniquely identifies the SOP Instance.' (UI, 1, 1)
		LorbeRio.Common.Lib.DataElement.UI m_ReferencedSOPInstanceUID;
        /// <summary>
        /// SOP instance referenced.
        /// </summary>
		public LorbeRio.Common.Lib.DataElement.UI ReferencedSOPInstanceUID
		{
			get
			{
				return m_ReferencedSOPInstanceUID;
			}
		}
		/// <summary>
		/// Value for Type 1
		/// </summary>
		public void Set_ReferencedSOPInstanceUID ( string value )
		{
			// Same replace-not-append rule as the class UID setter: the element ends with exactly
			// one value.
			m_ReferencedSOPInstanceUID.Empty();
			m_ReferencedSOPInstanceUID.Count = 1;
			m_ReferencedSOPInstanceUID[0] = value;
		}
		/// <summary>
		/// Value for Type 1C or 2
		/// </summary>
		/// <param name="defaultValue">Default value</param>
		/// <returns>if Count==0, defaultValue</returns>
		public string GetFirst_ReferencedSOPInstanceUID ( string defaultValue )
		{
			if ( m_ReferencedSOPInstanceUID.Count == 0 ) return defaultValue;
			return m_ReferencedSOPInstanceUID[0];
		}
		/// <summary>
		/// Value for Type 1C or 2
		/// </summary>
		/// <returns>if Count==0, Exception</returns>
		public string GetFirst_ReferencedSOPInstanceUID ()
		{
			if ( m_ReferencedSOPInstanceUID.Count == 0 ) throw new System.ApplicationException ( "ReferencedSOPInstanceUID is empty" );
			return m_ReferencedSOPInstanceUID[0];
		}
		//	(0040,A170) Include 'Purpose of Reference Code Sequence' (SQ, 1, 2)
		LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.CurrentRequestedProcedureEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence.PurposeOfReferenceCodeSequence.Collection m_PurposeOfReferenceCodeSequence;

        /// <summary>
        /// Codes for identifying reason instance being referenced.
        /// </summary>
		public LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.CurrentRequestedProcedureEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence.PurposeOfReferenceCodeSequence.Collection PurposeOfReferenceCodeSequence
		{
			get
			{
				return m_PurposeOfReferenceCodeSequence;
			}
		}
		/// <summary>
		/// if empty, apend one and return it.
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.CurrentRequestedProcedureEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence.PurposeOfReferenceCodeSequence.Item GetAppend_PurposeOfReferenceCodeSequence ()
		{
			// Only the first item is ever created or returned here; a sequence that already holds
			// items is left unchanged and item 0 is returned.
			if ( m_PurposeOfReferenceCodeSequence.Count == 0 )
			{
				m_PurposeOfReferenceCodeSequence.Append();
			}
			return m_PurposeOfReferenceCodeSequence[0];
		}
		/// <summary>
		/// Value for Type 1
		/// </summary>
		/// <returns>if Count==0, Exception</returns>
		public LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.CurrentRequestedProcedureEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence.PurposeOfReferenceCodeSequence.Item GetFirst_PurposeOfReferenceCodeSequence ()
		{
			// Throws rather than appending, so reading never changes the sequence; use GetAppend_
			// when the item should be created.
			if ( m_PurposeOfReferenceCodeSequence.Count == 0 ) throw new System.ApplicationException ( "PurposeOfReferenceCodeSequence is empty" );
			return m_PurposeOfReferenceCodeSequence[0];
		}
		/// <summary>
		/// Value for Type 1C or 2
		/// </summary>
		/// <param name="defaultValue">Default value</param>
		/// <returns>if Count==0, defaultValue</returns>
		public LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.CurrentRequestedProcedureEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence.PurposeOfReferenceCodeSequence.Item GetFirst_PurposeOfReferenceCodeSequence ( LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.CurrentRequestedProcedureEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence.PurposeOfReferenceCodeSequence.Item defaultValue )
		{
			if ( m_PurposeOfReferenceCodeSequence.Count == 0 ) return defaultValue;
			return m_PurposeOfReferenceCodeSequence[0];
		}
		//	(0400,0402) Include 'Referenced Digital Signature Sequence' (SQ, 1, 3)
		LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.CurrentRequestedProcedureEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence.ReferencedDigitalSignatureSequence.Collection m_ReferencedDigitalSignatureSequence;

        /// <summary>
        /// Referenced digital signature sequence.
        /// </summary>
		public LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.CurrentRequestedProcedureEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence.ReferencedDigitalSignatureSequence.Collection ReferencedDigitalSignatureSequence
		{
			get
			{
				return m_ReferencedDigitalSignatureSequence;
			}
		}
		/// <summary>
		/// if empty, apend one and return it.
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.CurrentRequestedProcedureEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence.ReferencedDigitalSignatureSequence.Item GetAppend_ReferencedDigitalSignatureSequence ()
		{
			// Creates at most one item; calling it repeatedly keeps returning the same first item.
			if ( m_ReferencedDigitalSignatureSequence.Count == 0 )
			{
				m_ReferencedDigitalSignatureSequence.Append();
			}
			return m_ReferencedDigitalSignatureSequence[0];
		}
		/// <summary>
		/// Value for Type 1
		/// </summary>
		/// <returns>if Count==0, Exception</returns>
		public LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.CurrentRequestedProcedureEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence.ReferencedDigitalSignatureSequence.Item GetFirst_ReferencedDigitalSignatureSequence ()
		{
			if ( m_ReferencedDigitalSignatureSequence.Count == 0 ) throw new System.ApplicationException ( "ReferencedDigitalSignatureSequence is empty" );
			return m_ReferencedDigitalSignatureSequence[0];
		}
		/// <summary>
		/// Value for Type 1C or 2
		/// </summary>
		/// <param name="defaultValue">Default value</param>
		/// <returns>if Count==0, defaultValue</returns>
		public LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.CurrentRequestedProcedureEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence.ReferencedDigitalSignatureSequence.Item GetFirst_ReferencedDigitalSignatureSequence ( LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.CurrentRequestedProcedureEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence.ReferencedDigitalSignatureSequence.Item defaultValue )
		{
			if ( m_ReferencedDigitalSignatureSequence.Count == 0 ) return defaultValue;
			return m_ReferencedDigitalSignatureSequence[0];
		}
		//	(0400,0403) Include 'Referenced SOP Instance MAC Sequence' (SQ, 1, 3)
		LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.CurrentRequestedProcedureEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence.ReferencedSOPInstanceMACSequence.Collection m_ReferencedSOPInstanceMACSequence;

        /// <summary>
        /// Referenced SOP Instance MAC sequence.
        /// </summary>
		public LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.CurrentRequestedProcedureEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence.ReferencedSOPInstanceMACSequence.Collection ReferencedSOPInstanceMACSequence
		{
			get
			{
				return m_ReferencedSOPInstanceMACSequence;
			}
		}
		/// <summary>
		/// if empty, apend one and return it.
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.CurrentRequestedProcedureEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence.ReferencedSOPInstanceMACSequence.Item GetAppend_ReferencedSOPInstanceMACSequence ()
		{
			// Same first-item rule as the other GetAppend_ methods: appends only on an empty
			// sequence.
			if ( m_ReferencedSOPInstanceMACSequence.Count == 0 )
			{
				m_ReferencedSOPInstanceMACSequence.Append();
			}
			return m_ReferencedSOPInstanceMACSequence[0];
		}
		/// <summary>
		/// Value for Type 1
		/// </summary>
		/// <returns>if Count==0, Exception</returns>
		public LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.CurrentRequestedProcedureEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence.ReferencedSOPInstanceMACSequence.Item GetFirst_ReferencedSOPInstanceMACSequence ()
		{
			if ( m_ReferencedSOPInstanceMACSequence.Count == 0 ) throw new System.ApplicationException ( "ReferencedSOPInstanceMACSequence is empty" );
			return m_ReferencedSOPInstanceMACSequence[0];
		}
		/// <summary>
		/// Value for Type 1C or 2
		/// </summary>
		/// <param name="defaultValue">Default value</param>
		/// <returns>if Count==0, defaultValue</returns>
		public LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.CurrentRequestedProcedureEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence.ReferencedSOPInstanceMACSequence.Item GetFirst_ReferencedSOPInstanceMACSequence ( LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.CurrentRequestedProcedureEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence.ReferencedSOPInstanceMACSequence.Item defaultValue )
		{
			if ( m_ReferencedSOPInstanceMACSequence.Count == 0 ) return defaultValue;
			return m_ReferencedSOPInstanceMACSequence[0];
		}
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public Item()
		{
			// All members are built here so no property getter ever returns null on a fresh item.
			Create();
		}
		/// <summary>
		/// 初期化
		/// </summary>
		private void Create()
		{
			m_ReferencedSOPClassUID = new LorbeRio.Common.Lib.DataElement.UI(DicomTag.ReferencedSOPClassUID);
			// Both UIDs are marked Req, so ValidateCount is expected to check that a value is
			// present, while the three sequences keep their default requirement.
			m_ReferencedSOPClassUID.Mandatory = Mandatories.Req;
			m_ReferencedSOPInstanceUID = new LorbeRio.Common.Lib.DataElement.UI(DicomTag.ReferencedSOPInstanceUID);
			m_ReferencedSOPInstanceUID.Mandatory = Mandatories.Req;
			m_PurposeOfReferenceCodeSequence = new LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.CurrentRequestedProcedureEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence.PurposeOfReferenceCodeSequence.Collection();
			m_ReferencedDigitalSignatureSequence = new LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.CurrentRequestedProcedureEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence.ReferencedDigitalSignatureSequence.Collection();
			m_ReferencedSOPInstanceMACSequence = new LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.CurrentRequestedProcedureEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence.ReferencedSOPInstanceMACSequence.Collection();
		}
				/// <summary>
		/// Write
		/// </summary>
		/// <param name="outputSq">High Level Message</param>
		public void Write ( LorbeRio.Common.Lib.DataElement.SQ outputSq )
		{
			// Each call adds a new item to outputSq, so writing the same Item twice yields two
			// items.
			Sequence item = outputSq.AddItem();
			//	Write Low Level Message
			DoWrite(item);
		}
		/// <summary>
		/// Dump
		/// </summary>
		public string Dump ( string margin )
		{
			return "Unimplemented";
		}
		/// <summary>
		/// copy values from this to the argument instance
		/// </summary>
		public Item CopyTo ( Item to )
		{
			// UIDs are copied, not shared, so later Set_ calls on either item do not affect the
			// other; the target's previous values are replaced, not merged.
			to.m_ReferencedSOPClassUID = (UI)m_ReferencedSOPClassUID.Copy();
			to.m_ReferencedSOPInstanceUID = (UI)m_ReferencedSOPInstanceUID.Copy();
			// Sequences are copied into new collections, so appending to the copy leaves this
			// item's sequences untouched.
			to.m_PurposeOfReferenceCodeSequence = m_PurposeOfReferenceCodeSequence.Copy();
			to.m_ReferencedDigitalSignatureSequence = m_ReferencedDigitalSignatureSequence.Copy();
			to.m_ReferencedSOPInstanceMACSequence = m_ReferencedSOPInstanceMACSequence.Copy();
			return to;
		}
		/// <summary>
		/// copy values from this to a new instance
		/// </summary>
		public object Copy()
		{
			// Returns object, so callers holding an Item must cast the result.
			return this.CopyTo(new Item());
		}
		/// <summary>
		/// Write
		/// </summary>
		/// <param name="outputMsg">Low level message</param>

		public void DoWrite ( LorbeRio.Common.Lib.DataElement.Sequence outputMsg )
		{
			// DontSend suppresses the element entirely, even if it has values.
			if ( m_ReferencedSOPClassUID.Mandatory != Mandatories.DontSend )
			{
				// An empty element is written only when marked ReqEmpty; otherwise an element with
				// no values is left out of the output.
				if ( m_ReferencedSOPClassUID.Mandatory == Mandatories.ReqEmpty || m_ReferencedSOPClassUID.Count > 0 )
				{
					// Replace means writing into a message that already holds this tag overwrites
					// it instead of adding a duplicate.
					outputMsg.Add ( m_ReferencedSOPClassUID, Sequence.DupFlag.Replace );
				}
			}
			if ( m_ReferencedSOPInstanceUID.Mandatory != Mandatories.DontSend )
			{
				if ( m_ReferencedSOPInstanceUID.Mandatory == Mandatories.ReqEmpty || m_ReferencedSOPInstanceUID.Count > 0 )
				{
					outputMsg.Add ( m_ReferencedSOPInstanceUID, Sequence.DupFlag.Replace );
				}
			}
			//	(0040,A170) Include 'Purpose of Reference Code Sequence' (SQ, 1, 2)
			if ( m_PurposeOfReferenceCodeSequence.Mandatory != Mandatories.DontSend )
			{
				// Same send rule as the UIDs: a sequence with no items is written only when
				// ReqEmpty.
				if ( m_PurposeOfReferenceCodeSequence.Mandatory == Mandatories.ReqEmpty || m_PurposeOfReferenceCodeSequence.Count > 0 )
				{
					m_PurposeOfReferenceCodeSequence.Write ( outputMsg );
				}
			}
			//	(0400,0402) Include 'Referenced Digital Signature Sequence' (SQ, 1, 3)
			if ( m_ReferencedDigitalSignatureSequence.Mandatory != Mandatories.DontSend )
			{
				if ( m_ReferencedDigitalSignatureSequence.Mandatory == Mandatories.ReqEmpty || m_ReferencedDigitalSignatureSequence.Count > 0 )
				{
					m_ReferencedDigitalSignatureSequence.Write ( outputMsg );
				}
			}
			//	(0400,0403) Include 'Referenced SOP Instance MAC Sequence' (SQ, 1, 3)
			if ( m_ReferencedSOPInstanceMACSequence.Mandatory != Mandatories.DontSend )
			{
				if ( m_ReferencedSOPInstanceMACSequence.Mandatory == Mandatories.ReqEmpty || m_ReferencedSOPInstanceMACSequence.Count > 0 )
				{
					m_ReferencedSOPInstanceMACSequence.Write ( outputMsg );
				}
			}
		}
		/// <summary>
		/// ReadGroup0008
		/// </summary>
		/// <param name="group">Low level message</param>
		private void ReadGroup0008 ( Group group )
		{
			// SetDataElement receives the accepted element types; only UI elements are taken for
			// these two tags.
			System.Type[] typesUI = { typeof(UI) };
			//	Loop over DataElement
			foreach ( DataElementBase e in group )
			{
				switch ( e.Tag.Element )
				{
					// Element 0x1150 in group 0008 is (0008,1150) Referenced SOP Class UID.
					case 0x1150:
						SetDataElement ( ref m_ReferencedSOPClassUID, e, typesUI );
						break;
					// Element 0x1155 in group 0008 is (0008,1155) Referenced SOP Instance UID.
					case 0x1155:
						SetDataElement ( ref m_ReferencedSOPInstanceUID, e, typesUI );
						break;
				}
			}
		}
		//	(0040,A170) Include 'Purpose of Reference Code Sequence' (SQ, 1, 2)
		private void ReadGroup0040 ( Group group )
		{
			//	Loop over DataElement
			foreach ( DataElementBase item in group )
			{
				switch ( item.Tag.Element )
				{
					case 0xA170:
						// A non-SQ element with this tag is ignored rather than rejected.
						if ( item is SQ ) m_PurposeOfReferenceCodeSequence.Read((SQ)item);
						break;
				}
			}
		}
		//	(0400,0402) Include 'Referenced Digital Signature Sequence' (SQ, 1, 3)
		//	(0400,0403) Include 'Referenced SOP Instance MAC Sequence' (SQ, 1, 3)
		private void ReadGroup0400 ( Group group )
		{
			//	Loop over DataElement
			foreach ( DataElementBase item in group )
			{
				switch ( item.Tag.Element )
				{
					case 0x0402:
						// Read appends to the existing collection, so reading twice into the same
						// item doubles the entries.
						if ( item is SQ ) m_ReferencedDigitalSignatureSequence.Read((SQ)item);
						break;
					case 0x0403:
						if ( item is SQ ) m_ReferencedSOPInstanceMACSequence.Read((SQ)item);
						break;
				}
			}
		}
		/// <summary>
		/// Read
		/// </summary>
		/// <param name="inputMsg">Low level message</param>
		public void Read ( Sequence inputMsg )
		{
			//	Loop over top group
			foreach ( Group group in inputMsg )
			{
				// Group numbers are decimal here: 64 is 0x0040 and 1024 is 0x0400.
				switch ( group.GroupNumber )
				{
					// Groups other than these three are skipped, so unknown elements are dropped
					// and not kept for writing.
					case 8:
						ReadGroup0008 ( group );
						break;
					case 64:
						ReadGroup0040 ( group );
						break;
					case 1024:
						ReadGroup0400 ( group );
						break;
				}
			}
		}
		/// <summary>
		/// Validate
		/// </summary>
		public void Validate()
		{
			// Validation stops at the first member that throws; the order here sets which error is
			// reported.
			m_ReferencedSOPClassUID.ValidateCount();
			m_ReferencedSOPInstanceUID.ValidateCount();
			m_PurposeOfReferenceCodeSequence.Validate();
			m_ReferencedDigitalSignatureSequence.Validate();
			m_ReferencedSOPInstanceMACSequence.Validate();
		}
	}
}
