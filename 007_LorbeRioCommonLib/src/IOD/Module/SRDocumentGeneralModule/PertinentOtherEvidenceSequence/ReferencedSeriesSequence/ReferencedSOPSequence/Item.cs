/*
 * Models one Referenced SOP Sequence item: two required UIDs for the referenced SOP class and
 * instance, plus three nested sequence collections for purpose-of-reference codes, digital
 * signatures and MACs. The constructor's Create builds every member with its DICOM tag. Read fills
 * the members by dispatching each group of an incoming Sequence on group and element number, and
 * DoWrite emits them back into an output item. Callers set values through the Set_ and GetAppend_
 * helpers and read them through GetFirst_ overloads that either throw or fall back to a default.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.PertinentOtherEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence
{
	/// <summary>
	/// Sequence Item ReferencedSOPSequence
	/// </summary>
	public class Item : ItemBase
	{
		private UI m_ReferencedSOPClassUID;
		private UI m_ReferencedSOPInstanceUID;
		private PurposeOfReferenceCodeSequence.Collection m_PurposeOfReferenceCodeSequence;		
		private ReferencedDigitalSignatureSequence.Collection m_ReferencedDigitalSignatureSequence;
		private ReferencedSOPInstanceMACSequence.Collection m_ReferencedSOPInstanceMACSequence;

		#region Public Properties

		/// <summary>
		/// ReferencedSOPClassUID
		/// Item's attribute
		/// </summary>
		public UI ReferencedSOPClassUID => m_ReferencedSOPClassUID;
        /// <summary>
        /// Calls Empty, sets Count to 1 and writes slot 0, so the element ends up holding just the
        /// given value whatever it held before.
        /// </summary>
        public void Set_ReferencedSOPClassUID(string value)
		{
			m_ReferencedSOPClassUID.Empty();
			m_ReferencedSOPClassUID.Count = 1;
			m_ReferencedSOPClassUID[0] = value;
		}

		/// <summary>
		/// Returns the first value, or defaultValue when the element holds none; the parameterless
		/// overload below throws ApplicationException in that case instead.
		/// </summary>
		public string GetFirst_ReferencedSOPClassUID(string defaultValue)
		{
			if (m_ReferencedSOPClassUID.Count == 0)
			{
				return defaultValue;
			}
			else
			{
				return m_ReferencedSOPClassUID[0];
			}
		}
		
		public string GetFirst_ReferencedSOPClassUID()
		{
			if (m_ReferencedSOPClassUID.Count == 0)
			{
				throw new ApplicationException("ReferencedSOPClassUID is empty");
			}
			else
			{
				return m_ReferencedSOPClassUID[0];
			}
		}
        /// <summary>
        /// ReferencedSOPInstanceUID
        /// Item's attribute
        /// </summary>
        public UI ReferencedSOPInstanceUID => m_ReferencedSOPInstanceUID;
        /// <summary>
        /// Same steps as Set_ReferencedSOPClassUID: empty the element, size it to one value and
        /// store the given string at index 0.
        /// </summary>
        public void Set_ReferencedSOPInstanceUID(string value)
		{
			m_ReferencedSOPInstanceUID.Empty();
			m_ReferencedSOPInstanceUID.Count = 1;
			m_ReferencedSOPInstanceUID[0] = value;
		}

		public string GetFirst_ReferencedSOPInstanceUID(string defaultValue)
		{
			if (m_ReferencedSOPInstanceUID.Count == 0)
			{
				return defaultValue;
			}
			else
			{
				return m_ReferencedSOPInstanceUID[0];
			}
		}
		
		public string GetFirst_ReferencedSOPInstanceUID()
		{
			if (m_ReferencedSOPInstanceUID.Count == 0)
			{
				throw new ApplicationException("ReferencedSOPInstanceUID is empty");
			}
			else
			{
				return m_ReferencedSOPInstanceUID[0];
			}
		}
        /// <summary>
        /// PurposeOfReferenceCodeSequence
        /// Item's sequence
        /// </summary>
        public PurposeOfReferenceCodeSequence.Collection PurposeOfReferenceCodeSequence => m_PurposeOfReferenceCodeSequence;
        /// <summary>
        /// Returns the first purpose-of-reference item, appending an empty one only when the
        /// collection is empty; repeated calls therefore hand back the same first item and never
        /// add a second.
        /// </summary>
        public PurposeOfReferenceCodeSequence.Item GetAppend_PurposeOfReferenceCodeSequence()
		{
			if (m_PurposeOfReferenceCodeSequence.Count == 0)
			{
				m_PurposeOfReferenceCodeSequence.Append();
			}
			return m_PurposeOfReferenceCodeSequence[0];
		}

		/// <summary>
		/// Throws ApplicationException on an empty collection; the overload below returns the
		/// caller's default instead.
		/// </summary>
		public PurposeOfReferenceCodeSequence.Item GetFirst_PurposeOfReferenceCodeSequence()
		{
			if (m_PurposeOfReferenceCodeSequence.Count == 0)
			{
				throw new ApplicationException("PurposeOfReferenceCodeSequence is empty");
			}

			return m_PurposeOfReferenceCodeSequence[0];			
		}
		
		public PurposeOfReferenceCodeSequence.Item GetFirst_PurposeOfReferenceCodeSequence(PurposeOfReferenceCodeSequence.Item defaultValue)
		{
			if (m_PurposeOfReferenceCodeSequence.Count == 0)
			{
				return defaultValue;
			}

			return m_PurposeOfReferenceCodeSequence[0];			
		}
        /// <summary>
        /// ReferencedDigitalSignatureSequence
        /// Item's sequence
        /// </summary>
        public ReferencedDigitalSignatureSequence.Collection ReferencedDigitalSignatureSequence => m_ReferencedDigitalSignatureSequence;
        /// <summary>
        /// Same get-or-create rule as the purpose-of-reference helper: an empty item is appended
        /// only when none exists, then item 0 is returned.
        /// </summary>
        public ReferencedDigitalSignatureSequence.Item GetAppend_ReferencedDigitalSignatureSequence()
		{
			if (m_ReferencedDigitalSignatureSequence.Count == 0)
			{
				m_ReferencedDigitalSignatureSequence.Append();
			}
			return m_ReferencedDigitalSignatureSequence[0];
		}

		public ReferencedDigitalSignatureSequence.Item GetFirst_ReferencedDigitalSignatureSequence()
		{
			if (m_ReferencedDigitalSignatureSequence.Count == 0)
			{
				throw new ApplicationException("ReferencedDigitalSignatureSequence is empty");
			}

			return m_ReferencedDigitalSignatureSequence[0];			
		}
		
		public ReferencedDigitalSignatureSequence.Item GetFirst_ReferencedDigitalSignatureSequence(ReferencedDigitalSignatureSequence.Item defaultValue)
		{
			if (m_ReferencedDigitalSignatureSequence.Count == 0)
			{
				return defaultValue;
			}

			return m_ReferencedDigitalSignatureSequence[0];			
		}
        /// <summary>
        /// ReferencedSOPInstanceMACSequence
        /// Item's sequence
        /// </summary>
        public ReferencedSOPInstanceMACSequence.Collection ReferencedSOPInstanceMACSequence => m_ReferencedSOPInstanceMACSequence;
        /// <summary>
        /// Same get-or-create rule: appends an empty MAC item only when the collection is empty,
        /// then returns item 0.
        /// </summary>
        public ReferencedSOPInstanceMACSequence.Item GetAppend_ReferencedSOPInstanceMACSequence()
		{
			if (m_ReferencedSOPInstanceMACSequence.Count == 0)
			{
				m_ReferencedSOPInstanceMACSequence.Append();
			}
			return m_ReferencedSOPInstanceMACSequence[0];
		}

		public ReferencedSOPInstanceMACSequence.Item GetFirst_ReferencedSOPInstanceMACSequence()
		{
			if (m_ReferencedSOPInstanceMACSequence.Count == 0)
			{
				throw new ApplicationException("ReferencedSOPInstanceMACSequence is empty");
			}

			return m_ReferencedSOPInstanceMACSequence[0];			
		}
		
		public ReferencedSOPInstanceMACSequence.Item GetFirst_ReferencedSOPInstanceMACSequence(ReferencedSOPInstanceMACSequence.Item defaultValue)
		{
			if (m_ReferencedSOPInstanceMACSequence.Count == 0)
			{
				return defaultValue;
			}

			return m_ReferencedSOPInstanceMACSequence[0];			
		}
		#endregion

		#region Constructors

		public Item(
			)
		{
			Create();
		}

		/// <summary>
		/// The UIDs are tagged (0008,1150) and (0008,1155) and marked Req; the three nested
		/// collections start empty with whatever Mandatory setting their own constructors give.
		/// </summary>
		private void Create()
		{
			m_ReferencedSOPClassUID = new UI((DicomTag)0x00081150);
			m_ReferencedSOPClassUID.Mandatory = Mandatories.Req;

			m_ReferencedSOPInstanceUID = new UI((DicomTag)0x00081155);
			m_ReferencedSOPInstanceUID.Mandatory = Mandatories.Req;

			m_PurposeOfReferenceCodeSequence = new PurposeOfReferenceCodeSequence.Collection();
			m_ReferencedDigitalSignatureSequence = new ReferencedDigitalSignatureSequence.Collection();
			m_ReferencedSOPInstanceMACSequence = new ReferencedSOPInstanceMACSequence.Collection();
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Write to a Sequence
		/// </summary>
		/// <param name="outputSq">Output Sequence</param>
		public void Write(SQ outputSq)
		{
			// Adds a new item to the output SQ and writes this Item's elements into it, so each
			// call yields exactly one sequence item.
			Sequence outputMsg = outputSq.AddItem();
			DoWrite(outputMsg);
		}

		/// <summary>
		/// Write to string, for diagnostic purposes
		/// </summary>
		/// <param name="margin">Margin for indenting</param>
		/// <returns>Dump string</returns>
		public string Dump(string margin)
		{
			return "Unimplemented";
		}

		/// <summary>
		/// Copy Item to another
		/// </summary>
		/// <param name="to">Item to copy to</param>
		/// <returns></returns>
		public Item CopyTo(Item to)
		{
			// Every member of the target is replaced by a copy of this Item's member; whatever the
			// target held before is dropped.
			to.m_ReferencedSOPClassUID = (UI)m_ReferencedSOPClassUID.Copy();
			to.m_ReferencedSOPInstanceUID = (UI)m_ReferencedSOPInstanceUID.Copy();
			to.m_PurposeOfReferenceCodeSequence = m_PurposeOfReferenceCodeSequence.Copy();
			to.m_ReferencedDigitalSignatureSequence = m_ReferencedDigitalSignatureSequence.Copy();
			to.m_ReferencedSOPInstanceMACSequence = m_ReferencedSOPInstanceMACSequence.Copy();
			return to;
		}

		/// <summary>
		/// Copy Item
		/// </summary>
		/// <returns></returns>
		public object Copy()
		{
			// Returned as object; Collection.CopyTo adds the result straight to its ArrayList.
			return CopyTo(new Item());
		}

		public void DoWrite(Sequence outputMsg)
		{	
			// Each member follows the same two checks: DontSend suppresses it entirely; otherwise
			// it is written when it holds values or when its Mandatory is ReqEmpty. For example, a
			// Req UID with Count 0 is skipped, while a ReqEmpty one with Count 0 is added empty.
			if (m_ReferencedSOPClassUID.Mandatory != Mandatories.DontSend)
			{
				if (m_ReferencedSOPClassUID.Mandatory == Mandatories.ReqEmpty || m_ReferencedSOPClassUID.Count > 0)
				{
					outputMsg.Add(m_ReferencedSOPClassUID, Sequence.DupFlag.Replace);
				}
			}
			
			if (m_ReferencedSOPInstanceUID.Mandatory != Mandatories.DontSend)
			{
				if (m_ReferencedSOPInstanceUID.Mandatory == Mandatories.ReqEmpty || m_ReferencedSOPInstanceUID.Count > 0)
				{
					outputMsg.Add(m_ReferencedSOPInstanceUID, Sequence.DupFlag.Replace);
				}
			}
			
			// Nested collections write themselves into outputMsg through their own
			// Write(Sequence), after the group 0008 UIDs, so members go out in ascending tag
			// order.
			if (m_PurposeOfReferenceCodeSequence.Mandatory != Mandatories.DontSend)
			{
				if (m_PurposeOfReferenceCodeSequence.Mandatory == Mandatories.ReqEmpty || m_PurposeOfReferenceCodeSequence.Count > 0)
				{
					m_PurposeOfReferenceCodeSequence.Write(outputMsg);
				}
			}
			
			if (m_ReferencedDigitalSignatureSequence.Mandatory != Mandatories.DontSend)
			{
				if (m_ReferencedDigitalSignatureSequence.Mandatory == Mandatories.ReqEmpty || m_ReferencedDigitalSignatureSequence.Count > 0)
				{
					m_ReferencedDigitalSignatureSequence.Write(outputMsg);
				}
			}
			
			if (m_ReferencedSOPInstanceMACSequence.Mandatory != Mandatories.DontSend)
			{
				if (m_ReferencedSOPInstanceMACSequence.Mandatory == Mandatories.ReqEmpty || m_ReferencedSOPInstanceMACSequence.Count > 0)
				{
					m_ReferencedSOPInstanceMACSequence.Write(outputMsg);
				}
			}
			
		}

		private void ReadGroup0008(Group group)
		{
			// validTypes lists the element classes SetDataElement accepts for the current tag;
			// here only UI.
			Type[] validTypes;
			
			foreach (DataElementBase dataElement in group)
			{
				// Only elements 1150 and 1155 of group 0008 are taken; any other element in the
				// group is ignored.
				switch (dataElement.Tag.Element)
				{
					case 0x1150:
						validTypes = new Type[] { typeof(UI) };
						// The field is passed by ref so SetDataElement can put the incoming
						// element in its place.
						SetDataElement(ref m_ReferencedSOPClassUID, dataElement, validTypes);
						break;
					case 0x1155:
						validTypes = new Type[] { typeof(UI) };
						SetDataElement(ref m_ReferencedSOPInstanceUID, dataElement, validTypes);
						break;
				}
			}
		}
		
		private void ReadGroup0040(Group group)
		{
			foreach (DataElementBase dataElement in group)
			{
				switch (dataElement.Tag.Element)
				{
					case 0xA170:
						// An element at (0040,A170) that is not an SQ is silently skipped, as are
						// all other elements of the group.
						if (dataElement is SQ)
						{
							m_PurposeOfReferenceCodeSequence.Read((SQ)dataElement);
						}
						break;
				}
			}
		}
		
		private void ReadGroup0400(Group group)
		{
			foreach (DataElementBase dataElement in group)
			{
				switch (dataElement.Tag.Element)
				{
					// (0400,0402) feeds the digital signature collection and (0400,0403) the MAC
					// collection; each is read only when the element really is an SQ.
					case 0x402:
						if (dataElement is SQ)
						{
							m_ReferencedDigitalSignatureSequence.Read((SQ)dataElement);
						}
						break;
					case 0x403:
						if (dataElement is SQ)
						{
							m_ReferencedSOPInstanceMACSequence.Read((SQ)dataElement);
						}
						break;
				}
			}
		}
		
		public void Read(Sequence inputMsg)
		{
			// Dispatches on group number, and groups other than 0008, 0040 and 0400 are ignored.
			// Members with no matching element in the input keep their current values, and nested
			// collections receive the incoming items through their own Read.
			foreach (Group group in inputMsg)
			{
				switch (group.GroupNumber)
				{
					case 0x0008:
						ReadGroup0008(group);
						break;
					case 0x0040:
						ReadGroup0040(group);
						break;
					case 0x0400:
						ReadGroup0400(group);
						break;
				}
			}
		}
	
		public void Validate()
		{			
			// Runs ValidateCount on both UIDs, then Validate on each nested collection in turn;
			// nothing is caught here, so an exception from one check stops the remaining ones.
			m_ReferencedSOPClassUID.ValidateCount();		
			m_ReferencedSOPInstanceUID.ValidateCount();		
			m_PurposeOfReferenceCodeSequence.Validate();
			m_ReferencedDigitalSignatureSequence.Validate();
			m_ReferencedSOPInstanceMACSequence.Validate();
		}
		#endregion
	}
}
