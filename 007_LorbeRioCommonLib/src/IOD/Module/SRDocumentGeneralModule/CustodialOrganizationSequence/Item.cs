/*
 * Represents one item of the CustodialOrganizationSequence, made of an InstitutionName element and
 * a nested InstitutionCodeSequence collection of code items. Read takes group 8 of an input item,
 * passing the name to ItemBase's SetDataElement and any nested SQ to the collection's Read. Under
 * their defaults, DoWrite always emits the name but emits the nested sequence only when it has
 * items. Copy and Validate both recurse into the nested collection.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.CustodialOrganizationSequence {
	public class Item : ItemBase {
		/* Member variables ///////////////////////////////////////// */
		private LO			m_InstitutionName;
		private InstitutionCodeSequence.Collection	m_InstitutionCodeSequence;

		public LO InstitutionName {
			get { return m_InstitutionName; }
		}
		public void Set_InstitutionName(string value) {
			m_InstitutionName.Empty();
			m_InstitutionName.Count = 1 ;
			m_InstitutionName[0] = value;
		}
		public string GetFirst_InstitutionName(string defaultValue) {
			if (m_InstitutionName.Count == 0) {
				return defaultValue ;
			}
			return m_InstitutionName[0] ;
		}
		public string GetFirst_InstitutionName() {
			if (m_InstitutionName.Count == 0) {
				throw new System.ApplicationException("InstitutionName is empty");
			}
			return m_InstitutionName[0];
		}
		public InstitutionCodeSequence.Collection InstitutionCodeSequence { get { return m_InstitutionCodeSequence; } }
		/// <summary>
		/// Creates the first code item on demand. An empty sequence gets one item appended, a
		/// non-empty one is left unchanged, and in both cases item 0 is returned.
		/// </summary>
		public InstitutionCodeSequence.Item GetAppend_InstitutionCodeSequence(){
			if (m_InstitutionCodeSequence.Count == 0) {
				m_InstitutionCodeSequence.Append();
			}
			return m_InstitutionCodeSequence[0];
		}
		public InstitutionCodeSequence.Item GetFirst_InstitutionCodeSequence() {
			if (m_InstitutionCodeSequence.Count == 0) {
				throw new System.ApplicationException("InstitutionCodeSequence is empty");
			}
			return m_InstitutionCodeSequence[0] ;
		}
		public InstitutionCodeSequence.Item GetFirst_InstitutionCodeSequence(InstitutionCodeSequence.Item defaultValue) {
			if (m_InstitutionCodeSequence.Count == 0) {
				return defaultValue ;
			}
			return m_InstitutionCodeSequence[0] ;
		}


		public Item() {
			Create() ;
		}

		private void Create() {
			/* LO */
			m_InstitutionName = new LO((524416u));
			// ReqEmpty makes DoWrite send InstitutionName even when it holds no value. The new
			// collection keeps its Unspecified default, so the nested sequence is written only
			// when it holds items.
			m_InstitutionName.Mandatory = Mandatories.ReqEmpty ;
			m_InstitutionCodeSequence = new LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.CustodialOrganizationSequence.InstitutionCodeSequence.Collection() ;
		}
		/// <summary>
		/// Write to output DICOM message.
		/// </summary>
		public void Write(SQ outputSq) {
			Sequence ds = outputSq.AddItem() ;
			DoWrite(ds);
		}
		/// <summary>
		/// Get dump string
		/// </summary>
		public string Dump(string margin)
		{
			return "Unimplemented" ;
		}		
		
		/// <summary>
		/// Copy this value into an existing Item.
		/// </summary>
		/// <param name="to">The existing Item to copy to.</param>
		/// <returns>A reference to the to item being copied to.</returns>
		public Item CopyTo(Item to) {
			to.m_InstitutionName					= (LO)m_InstitutionName.Copy() ;
			// Collection.Copy builds a new collection and copies only the items. The target's
			// sequence therefore starts with the default Mandatory value, not this collection's
			// setting.
			to.m_InstitutionCodeSequence			= m_InstitutionCodeSequence.Copy();
			return to ;
		}
		/// <summary>
		/// Get a copy of this data element
		/// </summary>
		public object Copy() {
			return CopyTo(new Item());
		}

		
		public void DoWrite(Sequence outputMsg) {
			if (m_InstitutionName.Mandatory != Mandatories.DontSend) {
				if (m_InstitutionName.Mandatory == Mandatories.ReqEmpty 
					|| m_InstitutionName.Count > 0) {
					outputMsg.Add(m_InstitutionName, Sequence.DupFlag.Replace);
				}
			}
			if (m_InstitutionCodeSequence.Mandatory != Mandatories.DontSend) {
				if (m_InstitutionCodeSequence.Mandatory == Mandatories.ReqEmpty 
					|| m_InstitutionCodeSequence.Count > 0) {
					// Collection.Write wraps the items in a new SQ and adds it to outputMsg with
					// Replace.
					m_InstitutionCodeSequence.Write(outputMsg);
				}
			}
		}

		private void ReadGroup0008(Group group) {
			foreach (DataElementBase de in group) {
				switch (de.Tag.Element)
				{
					case 0x0080 : {
						Type[] allowedTypes = {typeof(LO)} ;
						SetDataElement(ref m_InstitutionName, de, allowedTypes);
						break;
					}
					case 0x0082 : {
						// A nested sequence that arrives as anything other than an SQ is skipped.
						// Collection.Read appends to the items already present, so reading twice
						// into one Item gathers the items of both inputs.
						if (de is SQ) {
							m_InstitutionCodeSequence.Read((SQ)de);
						}
						break;
					}
				}
			}
		}
		/// <summary>
		/// Read from input DICOM message.
		/// </summary>
		public void Read(Sequence inputMsg) {
			foreach (Group group in inputMsg) {
				switch (group.GroupNumber)
				{
					case 8: {
						ReadGroup0008(group);
						break;
					}
				}
			}
		}

		/// <summary>
		/// Validate the value counts in this module.
		/// </summary>
		public void Validate() {
			// Checks the name's value count first, then each nested code item through the
			// collection.
			m_InstitutionName.ValidateCount();
			m_InstitutionCodeSequence.Validate();
		}
	}
}
