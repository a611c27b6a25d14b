/*
 * Models one item of the measurement units code sequence as ten coded-entry data elements, each
 * tied to a fixed group 0008 tag when the item is constructed. Read walks the groups of an
 * incoming nested Sequence. For group 0008 only, it matches each element number to a field and
 * passes that element to SetDataElement. DoWrite works in the other direction and adds each field
 * to an outgoing Sequence when its Mandatory setting and value count allow. Collection drives both
 * directions: it creates Items in Read and calls Write(SQ), which gets the nested item from
 * AddItem and fills it through DoWrite.
 */
using System;

using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.MeasurementUnitsCodeSequence
{
	public class Item : ItemBase
	{
		/// <summary>
		/// Create marks all ten fields Optional, whatever Type is noted beside each one, so DoWrite
		/// and ReadGroup0008 handle every field by the same rules.
		/// </summary>
		private SH m_CodeValue; /* Type 1C - CodeValue of Measurement Unit */
		private SH m_CodingSchemeDesignator; /* Type 1C - Context ID for Measurement Unit */
		private SH m_CodingSchemeVersion; /* Type 1C - Version of Context ID for Measurement Unit */
		private LO m_CodeMeaning; /* Type 1C - Code meaning of Measurement Unit */
		private CS m_ContextIdentifier; /* Type 3 */
		private CS m_MappingResource; /* Type 3 */
		private DT m_ContextGroupVersion; /* Type 3 */
		private CS m_ContextGroupExtensionFlag; /* Type 3 */
		private DT m_ContextGroupLocalVersion; /* Type 3 */
		private UI m_ContextGroupExtensionCreatorUID; /* Type 3 */

		/// <summary>
		/// Returns the element object itself, so a caller can change its values or Mandatory
		/// setting directly. For example, setting Mandatory to DontSend keeps the element out of
		/// DoWrite.
		/// </summary>
		public SH          CodeValue                      { get { return m_CodeValue;                     } }
		/// <summary>
		/// Empty, then Count = 1, then slot 0 leaves exactly one value. An element that held two
		/// values ends up holding only the new one. Every Set_ method below uses the same three
		/// steps.
		/// </summary>
		public void        Set_CodeValue                  (string         value)    { m_CodeValue.Empty();                 m_CodeValue.Count                  =                            1; m_CodeValue[0]                  = value; }
		/// <summary>
		/// Given a default, this returns the default when the element holds no values. The overload
		/// without a default throws ApplicationException in that case. Both read only index 0, so
		/// any further values are ignored.
		/// </summary>
		public string      GetFirst_CodeValue             (string         defaultValue) { if (m_CodeValue.Count            == 0) return defaultValue;  return m_CodeValue[0]; }
		public string      GetFirst_CodeValue             ()                       { if (m_CodeValue.Count == 0) throw new ApplicationException("CodeValue is empty");   return m_CodeValue[0]; }
		public SH          CodingSchemeDesignator         { get { return m_CodingSchemeDesignator;        } }
		public void        Set_CodingSchemeDesignator     (string value)    { m_CodingSchemeDesignator.Empty();                 m_CodingSchemeDesignator.Count                  =                            1; m_CodingSchemeDesignator[0]                  = value; }
		public string      GetFirst_CodingSchemeDesignator (string         defaultValue) { if (m_CodingSchemeDesignator.Count            == 0) return defaultValue;  return m_CodingSchemeDesignator[0]; }
		public string      GetFirst_CodingSchemeDesignator ()                       { if (m_CodingSchemeDesignator.Count == 0) throw new ApplicationException("CodingSchemeDesignator is empty");   return m_CodingSchemeDesignator[0]; }
		public SH          CodingSchemeVersion            { get { return m_CodingSchemeVersion;           } }
		public void        Set_CodingSchemeVersion        (string          value)    { m_CodingSchemeVersion.Empty();                 m_CodingSchemeVersion.Count                  =                            1; m_CodingSchemeVersion[0]                  = value; }
		public string      GetFirst_CodingSchemeVersion   (string         defaultValue) { if (m_CodingSchemeVersion.Count == 0) return defaultValue;  return m_CodingSchemeVersion[0]; }
		public string      GetFirst_CodingSchemeVersion   ()                       { if (m_CodingSchemeVersion.Count == 0) throw new ApplicationException("CodingSchemeVersion is empty");   return m_CodingSchemeVersion[0]; }
		public LO          CodeMeaning                    { get { return m_CodeMeaning;                   } }
		public void        Set_CodeMeaning                (string             value) { m_CodeMeaning.Empty();                 m_CodeMeaning.Count                  =                            1; m_CodeMeaning[0]                  = value; }
		public string      GetFirst_CodeMeaning           (string         defaultValue) { if (m_CodeMeaning.Count          == 0) return defaultValue;  return m_CodeMeaning[0]; }
		public string      GetFirst_CodeMeaning           ()                       { if (m_CodeMeaning.Count == 0) throw new ApplicationException("CodeMeaning is empty");   return m_CodeMeaning[0]; }
		public CS          ContextIdentifier              { get { return m_ContextIdentifier;             } }
		public void        Set_ContextIdentifier          (string      value) { m_ContextIdentifier.Empty();                 m_ContextIdentifier.Count                  =                            1; m_ContextIdentifier[0]                  = value; }
		public string      GetFirst_ContextIdentifier     (string         defaultValue) { if (m_ContextIdentifier.Count     == 0) return defaultValue;  return m_ContextIdentifier[0]; }
		public string      GetFirst_ContextIdentifier     ()                       { if (m_ContextIdentifier.Count == 0) throw new ApplicationException("ContextIdentifier is empty");   return m_ContextIdentifier[0]; }
		public CS          MappingResource                { get { return m_MappingResource;               } }
		public void        Set_MappingResource            (string                 value) { m_MappingResource.Empty();                 m_MappingResource.Count                  =                            1; m_MappingResource[0]                  = value; }
		public string      GetFirst_MappingResource       (string         defaultValue) { if (m_MappingResource.Count       == 0) return defaultValue;  return m_MappingResource[0]; }
		public string      GetFirst_MappingResource       ()                       { if (m_MappingResource.Count == 0) throw new ApplicationException("MappingResource is empty");   return m_MappingResource[0]; }
		public DT          ContextGroupVersion            { get { return m_ContextGroupVersion;           } }
		/// <summary>
		/// The two DT fields take and return DicomDateTime instead of string, but follow the same
		/// single-value and empty-element rules as the string fields.
		/// </summary>
		public void        Set_ContextGroupVersion        (DicomDateTime              value) { m_ContextGroupVersion.Empty();                 m_ContextGroupVersion.Count                  =                            1; m_ContextGroupVersion[0]                  = value; }
		public DicomDateTime      GetFirst_ContextGroupVersion   (DicomDateTime defaultValue) { if (m_ContextGroupVersion.Count    == 0) return defaultValue;  return m_ContextGroupVersion[0]; }
		public DicomDateTime      GetFirst_ContextGroupVersion   ()                       { if (m_ContextGroupVersion.Count == 0) throw new ApplicationException("ContextGroupVersion is empty");   return m_ContextGroupVersion[0]; }
		public CS          ContextGroupExtensionFlag      { get { return m_ContextGroupExtensionFlag;     } }
		public void        Set_ContextGroupExtensionFlag  (string          value) { m_ContextGroupExtensionFlag.Empty();                 m_ContextGroupExtensionFlag.Count                  =                            1; m_ContextGroupExtensionFlag[0]                  = value; }
		public string      GetFirst_ContextGroupExtensionFlag(string        defaultValue) { if (m_ContextGroupExtensionFlag.Count == 0) return defaultValue;  return m_ContextGroupExtensionFlag[0]; }
		public string      GetFirst_ContextGroupExtensionFlag()                       { if (m_ContextGroupExtensionFlag.Count == 0) throw new ApplicationException("ContextGroupExtensionFlag is empty");   return m_ContextGroupExtensionFlag[0]; }
		public DT          ContextGroupLocalVersion       { get { return m_ContextGroupLocalVersion;      } }
		public void        Set_ContextGroupLocalVersion   (DicomDateTime              value) { m_ContextGroupLocalVersion.Empty();                 m_ContextGroupLocalVersion.Count                  =                            1; m_ContextGroupLocalVersion[0]                  = value; }
		public DicomDateTime      GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue) { if (m_ContextGroupLocalVersion.Count == 0) return defaultValue;  return m_ContextGroupLocalVersion[0]; }
		public DicomDateTime      GetFirst_ContextGroupLocalVersion()                       { if (m_ContextGroupLocalVersion.Count == 0) throw new ApplicationException("ContextGroupLocalVersion is empty");   return m_ContextGroupLocalVersion[0]; }
		public UI          ContextGroupExtensionCreatorUID { get { return m_ContextGroupExtensionCreatorUID;} }
		public void        Set_ContextGroupExtensionCreatorUID(string      value) { m_ContextGroupExtensionCreatorUID.Empty();                 m_ContextGroupExtensionCreatorUID.Count                  =                            1; m_ContextGroupExtensionCreatorUID[0]                  = value; }
		public string      GetFirst_ContextGroupExtensionCreatorUID(string defaultValue) { if (m_ContextGroupExtensionCreatorUID.Count == 0) return defaultValue;  return m_ContextGroupExtensionCreatorUID[0]; }
		public string      GetFirst_ContextGroupExtensionCreatorUID()                       { if (m_ContextGroupExtensionCreatorUID.Count == 0) throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");   return m_ContextGroupExtensionCreatorUID[0]; }

		/// <summary>
		/// Create runs here, so every field object exists before any accessor, Read or DoWrite
		/// touches it.
		/// </summary>
		public Item() { Create(); }

		/// <summary>
		/// Each tag packs the group into the high 16 bits and the element into the low 16. For
		/// example, 0x00080100 is group 0x0008, element 0x0100, which is 256, the number
		/// ReadGroup0008 switches on. With every field Optional, DoWrite by default sends only the
		/// elements that hold at least one value.
		/// </summary>
		private void Create()
		{
			m_CodeValue                      = new SH(0x00080100);
				m_CodeValue.Mandatory = Mandatories.Optional;
			m_CodingSchemeDesignator         = new SH(0x00080102);
				m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
			m_CodingSchemeVersion            = new SH(0x00080103);
				m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
			m_CodeMeaning                    = new LO(0x00080104);
				m_CodeMeaning.Mandatory = Mandatories.Optional;
			m_ContextIdentifier              = new CS(0x0008010F);
				m_ContextIdentifier.Mandatory = Mandatories.Optional;
			m_MappingResource                = new CS(0x00080105);
				m_MappingResource.Mandatory = Mandatories.Optional;
			m_ContextGroupVersion            = new DT(0x00080106);
				m_ContextGroupVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionFlag      = new CS(0x0008010B);
				m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
			m_ContextGroupLocalVersion       = new DT(0x00080107);
				m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionCreatorUID= new UI(0x0008010D);
				m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
		}
		/// <summary>
		/// Asks the SQ for an item Sequence through AddItem and fills it with DoWrite.
		/// Collection.Write calls this once per Item, in list order.
		/// </summary>
		public void Write(SQ outputSq)
		{
			Sequence outputMsg = outputSq.AddItem();
			DoWrite(outputMsg);
		}
		public string Dump(string margin)
		{
			return "Unimplemented";
		}
		/// <summary>
		/// Replaces each of the target's ten field objects with the result of this item's matching
		/// Copy, so the target's earlier field objects, including their Mandatory settings, are
		/// dropped rather than merged.
		/// </summary>
		public Item CopyTo(Item to)
		{
			to.m_CodeValue                      = (SH) m_CodeValue.Copy();                     
			to.m_CodingSchemeDesignator         = (SH) m_CodingSchemeDesignator.Copy();        
			to.m_CodingSchemeVersion            = (SH) m_CodingSchemeVersion.Copy();           
			to.m_CodeMeaning                    = (LO) m_CodeMeaning.Copy();                   
			to.m_ContextIdentifier              = (CS) m_ContextIdentifier.Copy();             
			to.m_MappingResource                = (CS) m_MappingResource.Copy();               
			to.m_ContextGroupVersion            = (DT) m_ContextGroupVersion.Copy();           
			to.m_ContextGroupExtensionFlag      = (CS) m_ContextGroupExtensionFlag.Copy();     
			to.m_ContextGroupLocalVersion       = (DT) m_ContextGroupLocalVersion.Copy();      
			to.m_ContextGroupExtensionCreatorUID= (UI) m_ContextGroupExtensionCreatorUID.Copy();
			return to;
		}
		/// <summary>
		/// Returns object, so callers that need an Item must cast. Collection.CopyTo adds the
		/// result straight into its ArrayList, which needs no cast.
		/// </summary>
		public object Copy()
		{
			return CopyTo(new Item());
		}
		/// <summary>
		/// Every element goes through the same two checks. DontSend skips it outright; otherwise it
		/// is added when Mandatory is ReqEmpty, even with zero values, or when it holds at least
		/// one value. For example, an Optional CodeValue with Count 0 is left out, the same element
		/// set to ReqEmpty is written empty, and a CodeValue with Count 1 is written under any
		/// setting except DontSend.
		/// </summary>
		public void DoWrite(Sequence outputMsg)
		{
				//	(0008,0100) CodeValue of Measurement Unit
				if (m_CodeValue.Mandatory != Mandatories.DontSend)
				{
					// The outer check comes first, so DontSend wins even over ReqEmpty and over an
					// element that holds values.
					if (m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count>0)
					{
						outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
					}
				}

				//	(0008,0102) Context ID for Measurement Unit
				if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
				{
					if (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count>0)
					{
						outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
					}
				}

				//	(0008,0103) Version of Context ID for Measurement Unit
				if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
				{
					if (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count>0)
					{
						outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
					}
				}

				//	(0008,0104) Code meaning of Measurement Unit
				if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
				{
					if (m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count>0)
					{
						outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
					}
				}

				//	(0008,010F) 
				if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
				{
					if (m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count>0)
					{
						outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
					}
				}

				//	(0008,0105) 
				if (m_MappingResource.Mandatory != Mandatories.DontSend)
				{
					if (m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count>0)
					{
						outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
					}
				}

				//	(0008,0106) 
				if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
				{
					if (m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count>0)
					{
						outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
					}
				}

				//	(0008,010B) 
				if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
				{
					if (m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count>0)
					{
						outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
					}
				}

				//	(0008,0107) 
				if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
				{
					if (m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count>0)
					{
						outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
					}
				}

				//	(0008,010D) 
				if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
				{
					if (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count>0)
					{
						outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
					}
				}
		}

		/// <summary>
		/// Switches on the low 16 bits of the tag only. This works because Read passes in group
		/// 0008 alone. Each case number is the decimal form of the hex element in its comment.
		/// Element numbers with no case are passed over without error. Each case lists the one data
		/// element type expected for its tag and passes the field by ref, so SetDataElement can
		/// store the incoming element in place of the one Create built.
		/// </summary>
		private void ReadGroup0008(Group group)
		{
			foreach(DataElementBase element in group)
			{
				ushort element_number = element.Tag.Element;

				switch(element_number)
				{
					case 256:
					{	//  (0008,0100) CodeValue of Measurement Unit
						Type[] AlternativeTypesForCodeValue = new Type[] { typeof(SH) };
						SetDataElement(ref m_CodeValue, element, AlternativeTypesForCodeValue);
						break;
					}

					case 258:
					{	//  (0008,0102) Context ID for Measurement Unit
						Type[] AlternativeTypesForCodingSchemeDesignator = new Type[] { typeof(SH) };
						SetDataElement(ref m_CodingSchemeDesignator, element, AlternativeTypesForCodingSchemeDesignator);
						break;
					}

					case 259:
					{	//  (0008,0103) Version of Context ID for Measurement Unit
						Type[] AlternativeTypesForCodingSchemeVersion = new Type[] { typeof(SH) };
						SetDataElement(ref m_CodingSchemeVersion, element, AlternativeTypesForCodingSchemeVersion);
						break;
					}

					case 260:
					{	//  (0008,0104) Code meaning of Measurement Unit
						Type[] AlternativeTypesForCodeMeaning = new Type[] { typeof(LO) };
						SetDataElement(ref m_CodeMeaning, element, AlternativeTypesForCodeMeaning);
						break;
					}

					// Case order in the switch does not affect matching. For example, 271 (0x010F)
					// is checked here ahead of 261 (0x0105) with no change in result.
					case 271:
					{	//  (0008,010F) 
						Type[] AlternativeTypesForContextIdentifier = new Type[] { typeof(CS) };
						SetDataElement(ref m_ContextIdentifier, element, AlternativeTypesForContextIdentifier);
						break;
					}

					case 261:
					{	//  (0008,0105) 
						Type[] AlternativeTypesForMappingResource = new Type[] { typeof(CS) };
						SetDataElement(ref m_MappingResource, element, AlternativeTypesForMappingResource);
						break;
					}

					case 262:
					{	//  (0008,0106) 
						Type[] AlternativeTypesForContextGroupVersion = new Type[] { typeof(DT) };
						SetDataElement(ref m_ContextGroupVersion, element, AlternativeTypesForContextGroupVersion);
						break;
					}

					case 267:
					{	//  (0008,010B) 
						Type[] AlternativeTypesForContextGroupExtensionFlag = new Type[] { typeof(CS) };
						SetDataElement(ref m_ContextGroupExtensionFlag, element, AlternativeTypesForContextGroupExtensionFlag);
						break;
					}

					case 263:
					{	//  (0008,0107) 
						Type[] AlternativeTypesForContextGroupLocalVersion = new Type[] { typeof(DT) };
						SetDataElement(ref m_ContextGroupLocalVersion, element, AlternativeTypesForContextGroupLocalVersion);
						break;
					}

					case 269:
					{	//  (0008,010D) 
						Type[] AlternativeTypesForContextGroupExtensionCreatorUID = new Type[] { typeof(UI) };
						SetDataElement(ref m_ContextGroupExtensionCreatorUID, element, AlternativeTypesForContextGroupExtensionCreatorUID);
						break;
					}
				}
			}
		}
		/// <summary>
		/// Only group 8 is handed on, so elements of any other group in the nested item are
		/// ignored. Fields with no matching element keep their current values, so reading into an
		/// Item that already holds data leaves those untouched fields as they were.
		/// </summary>
		public void Read(Sequence inputMsg)
		{

			foreach(Group group in inputMsg)
			{
				ushort group_number = group.GroupNumber;

				switch(group_number)
				{
					case 8:	// Identifying Group
					{
						ReadGroup0008(group);
						break;
					}
				}
			}
		}
		/// <summary>
		/// Checks only each element's value count through ValidateCount, one field after another.
		/// Collection.Validate calls this for every item in order, so a failure in an early item
		/// stops the later ones from being checked if ValidateCount throws.
		/// </summary>
		public void Validate()
		{
				// 0008,0100 CodeValue of Measurement Unit
				m_CodeValue.ValidateCount();

				// 0008,0102 Context ID for Measurement Unit
				m_CodingSchemeDesignator.ValidateCount();

				// 0008,0103 Version of Context ID for Measurement Unit
				m_CodingSchemeVersion.ValidateCount();

				// 0008,0104 Code meaning of Measurement Unit
				m_CodeMeaning.ValidateCount();

				// 0008,010F 
				m_ContextIdentifier.ValidateCount();

				// 0008,0105 
				m_MappingResource.ValidateCount();

				// 0008,0106 
				m_ContextGroupVersion.ValidateCount();

				// 0008,010B 
				m_ContextGroupExtensionFlag.ValidateCount();

				// 0008,0107 
				m_ContextGroupLocalVersion.ValidateCount();

				// 0008,010D 
				m_ContextGroupExtensionCreatorUID.ValidateCount();
		}
	}
}
