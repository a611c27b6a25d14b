/*
 * Holds the ten coded-entry elements of one ConceptCodeSequence item and moves them in and out of
 * a DataElement.Sequence. The constructor runs Create, which builds every element with its tag and
 * an Optional mandatory setting, so no field is null afterwards. The Set_ and GetFirst_ helpers
 * then replace or read the first value of an element. Read sends group 0x0008 to ReadGroup0008,
 * which maps element numbers to fields. Write and DoWrite emit only the elements whose mandatory
 * setting and value count call for it, and CopyTo gives a target its own copies of all ten
 * elements.
 */
using LorbeRio.Logger;
using System;



using CBO=LorbeRio.Common.Lib.DataElement.OB;
using CBOW=LorbeRio.Common.Lib.DataElement.OW;
using CSQ=LorbeRio.Common.Lib.DataElement.SQ;
using CAE=LorbeRio.Common.Lib.DataElement.AE;
using CCS=LorbeRio.Common.Lib.DataElement.CS;
using CPN=LorbeRio.Common.Lib.DataElement.PN;
using CLO=LorbeRio.Common.Lib.DataElement.LO;
using CST=LorbeRio.Common.Lib.DataElement.ST;
using CLT=LorbeRio.Common.Lib.DataElement.LT;
using CUT=LorbeRio.Common.Lib.DataElement.UT;
using CUI=LorbeRio.Common.Lib.DataElement.UI;
using CSH=LorbeRio.Common.Lib.DataElement.SH;
using CAS=LorbeRio.Common.Lib.DataElement.AS;
using CIS=LorbeRio.Common.Lib.DataElement.IS;
using CDS=LorbeRio.Common.Lib.DataElement.DS;
using CUS=LorbeRio.Common.Lib.DataElement.US;
using CFL=LorbeRio.Common.Lib.DataElement.FL;
using CFD=LorbeRio.Common.Lib.DataElement.FD;
using CSL=LorbeRio.Common.Lib.DataElement.SL;
using CSS=LorbeRio.Common.Lib.DataElement.SS;
using CUL=LorbeRio.Common.Lib.DataElement.UL;
using CDA=LorbeRio.Common.Lib.DataElement.DA;
using CDT=LorbeRio.Common.Lib.DataElement.DT;
using CTM=LorbeRio.Common.Lib.DataElement.TM;

using CodeValue=LorbeRio.Common.Lib.DataElement.SH;
using CodingSchemeDesignator=LorbeRio.Common.Lib.DataElement.SH;
using CodingSchemeVersion=LorbeRio.Common.Lib.DataElement.SH;
using CodeMeaning=LorbeRio.Common.Lib.DataElement.LO;
using ContextIdentifier=LorbeRio.Common.Lib.DataElement.CS;
using MappingResource=LorbeRio.Common.Lib.DataElement.CS;
using ContextGroupVersion=LorbeRio.Common.Lib.DataElement.DT;
using ContextGroupExtensionFlag=LorbeRio.Common.Lib.DataElement.CS;
using ContextGroupLocalVersion=LorbeRio.Common.Lib.DataElement.DT;
using ContextGroupExtensionCreatorUID=LorbeRio.Common.Lib.DataElement.UI;


namespace LorbeRio.Common.Lib.IOD.Module.ScheduledProcedureStepModule.ScheduledProcedureStepSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptCodeSequence
{
	public class Item : ItemBase
	{
		#region Private Members
			/// <summary>
			/// Each field holds one element object, created in Create. CopyTo assigns new objects,
			/// and ReadGroup0008 passes fields by ref, so a reference taken earlier from a property
			/// may no longer be the object that gets written.
			/// </summary>
			private CodeValue m_CodeValue;
			private CodingSchemeDesignator m_CodingSchemeDesignator;
			private CodingSchemeVersion m_CodingSchemeVersion;
			private CodeMeaning m_CodeMeaning;
			private ContextIdentifier m_ContextIdentifier;
			private MappingResource m_MappingResource;
			private ContextGroupVersion m_ContextGroupVersion;
			private ContextGroupExtensionFlag m_ContextGroupExtensionFlag;
			private ContextGroupLocalVersion m_ContextGroupLocalVersion;
			private ContextGroupExtensionCreatorUID m_ContextGroupExtensionCreatorUID;
		#endregion


		/// <summary>
		/// Returns the live element, not a copy, so changes made through it, including to its
		/// Mandatory setting, affect what DoWrite emits.
		/// </summary>
		public CodeValue CodeValue{get{return m_CodeValue;}}

		/// <summary>
		/// Drops all current values and leaves exactly one. For example, an element holding two
		/// values ends with Count 1 and [0] equal to the argument.
		/// </summary>
		public void Set_CodeValue(string value)
		{
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}
		/// <summary>
		/// Returns only the first value even when more exist; an empty element yields defaultValue.
		/// </summary>
		public string GetFirst_CodeValue(string defaultValue)
		{
			if (m_CodeValue.Count == 0)
				return defaultValue;
			return m_CodeValue[0];
		}
		/// <summary>
		/// For callers that need a value: an empty element throws ApplicationException instead of
		/// returning a default.
		/// </summary>
		public string GetFirst_CodeValue()
		{
			if (m_CodeValue.Count == 0)
				throw new ApplicationException("CodeValue is empty");
			return m_CodeValue[0];
		}

		public CodingSchemeDesignator CodingSchemeDesignator{get{return m_CodingSchemeDesignator;}}

		/// <summary>
		/// Uses the same one-value replacement as Set_CodeValue; earlier values are lost.
		/// </summary>
		public void Set_CodingSchemeDesignator(string value)
		{
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}
		public string GetFirst_CodingSchemeDesignator(string defaultValue)
		{
			if (m_CodingSchemeDesignator.Count == 0)
				return defaultValue;
			return m_CodingSchemeDesignator[0];
		}
		/// <summary>
		/// Throws ApplicationException when no designator has been set or read.
		/// </summary>
		public string GetFirst_CodingSchemeDesignator()
		{
			if (m_CodingSchemeDesignator.Count == 0)
				throw new ApplicationException("CodingSchemeDesignator is empty");
			return m_CodingSchemeDesignator[0];
		}

		public CodingSchemeVersion CodingSchemeVersion{get{return m_CodingSchemeVersion;}}

		public void Set_CodingSchemeVersion(string value)
		{
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}
		public string GetFirst_CodingSchemeVersion(string defaultValue)
		{
			if (m_CodingSchemeVersion.Count == 0)
				return defaultValue;
			return m_CodingSchemeVersion[0];
		}
		public string GetFirst_CodingSchemeVersion()
		{
			if (m_CodingSchemeVersion.Count == 0)
				throw new ApplicationException("CodingSchemeVersion is empty");
			return m_CodingSchemeVersion[0];
		}

		public CodeMeaning CodeMeaning{get{return m_CodeMeaning;}}

		/// <summary>
		/// CodeMeaning is an LO element but is set the same way, ending with exactly one value.
		/// </summary>
		public void Set_CodeMeaning(string value)
		{
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}
		public string GetFirst_CodeMeaning(string defaultValue)
		{
			if (m_CodeMeaning.Count == 0)
				return defaultValue;
			return m_CodeMeaning[0];
		}
		public string GetFirst_CodeMeaning()
		{
			if (m_CodeMeaning.Count == 0)
				throw new ApplicationException("CodeMeaning is empty");
			return m_CodeMeaning[0];
		}

		public ContextIdentifier ContextIdentifier{get{return m_ContextIdentifier;}}

		/// <summary>
		/// The CS-typed elements (this one, MappingResource and ContextGroupExtensionFlag) take
		/// plain strings like the SH ones.
		/// </summary>
		public void Set_ContextIdentifier(string value)
		{
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}
		public string GetFirst_ContextIdentifier(string defaultValue)
		{
			if (m_ContextIdentifier.Count == 0)
				return defaultValue;
			return m_ContextIdentifier[0];
		}
		public string GetFirst_ContextIdentifier()
		{
			if (m_ContextIdentifier.Count == 0)
				throw new ApplicationException("ContextIdentifier is empty");
			return m_ContextIdentifier[0];
		}

		public MappingResource MappingResource{get{return m_MappingResource;}}

		public void Set_MappingResource(string value)
		{
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}
		public string GetFirst_MappingResource(string defaultValue)
		{
			if (m_MappingResource.Count == 0)
				return defaultValue;
			return m_MappingResource[0];
		}
		public string GetFirst_MappingResource()
		{
			if (m_MappingResource.Count == 0)
				throw new ApplicationException("MappingResource is empty");
			return m_MappingResource[0];
		}

		public ContextGroupVersion ContextGroupVersion{get{return m_ContextGroupVersion;}}

		/// <summary>
		/// Takes a DataElement.DicomDateTime rather than a string because the element is DT.
		/// Otherwise it does the same replacement as Set_CodeValue.
		/// </summary>
		public void Set_ContextGroupVersion(DataElement.DicomDateTime value)
		{
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}
		/// <summary>
		/// Returns the DicomDateTime default only when the element holds no values.
		/// </summary>
		public DataElement.DicomDateTime GetFirst_ContextGroupVersion(DataElement.DicomDateTime defaultValue)
		{
			if (m_ContextGroupVersion.Count == 0)
				return defaultValue;
			return m_ContextGroupVersion[0];
		}
		/// <summary>
		/// Throws ApplicationException for an empty DT element rather than returning a default
		/// date-time.
		/// </summary>
		public DataElement.DicomDateTime GetFirst_ContextGroupVersion()
		{
			if (m_ContextGroupVersion.Count == 0)
				throw new ApplicationException("ContextGroupVersion is empty");
			return m_ContextGroupVersion[0];
		}

		public ContextGroupExtensionFlag ContextGroupExtensionFlag{get{return m_ContextGroupExtensionFlag;}}

		public void Set_ContextGroupExtensionFlag(string value)
		{
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
		{
			if (m_ContextGroupExtensionFlag.Count == 0)
				return defaultValue;
			return m_ContextGroupExtensionFlag[0];
		}
		public string GetFirst_ContextGroupExtensionFlag()
		{
			if (m_ContextGroupExtensionFlag.Count == 0)
				throw new ApplicationException("ContextGroupExtensionFlag is empty");
			return m_ContextGroupExtensionFlag[0];
		}

		public ContextGroupLocalVersion ContextGroupLocalVersion{get{return m_ContextGroupLocalVersion;}}

		/// <summary>
		/// Like Set_ContextGroupVersion, this leaves exactly one DicomDateTime value.
		/// </summary>
		public void Set_ContextGroupLocalVersion(DataElement.DicomDateTime value)
		{
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}
		public DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion(DataElement.DicomDateTime defaultValue)
		{
			if (m_ContextGroupLocalVersion.Count == 0)
				return defaultValue;
			return m_ContextGroupLocalVersion[0];
		}
		public DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if (m_ContextGroupLocalVersion.Count == 0)
				throw new ApplicationException("ContextGroupLocalVersion is empty");
			return m_ContextGroupLocalVersion[0];
		}

		public ContextGroupExtensionCreatorUID ContextGroupExtensionCreatorUID{get{return m_ContextGroupExtensionCreatorUID;}}

		/// <summary>
		/// The UI element is set from a plain string with the same replace-then-set steps.
		/// </summary>
		public void Set_ContextGroupExtensionCreatorUID(string value)
		{
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
				return defaultValue;
			return m_ContextGroupExtensionCreatorUID[0];
		}
		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
				throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");
			return m_ContextGroupExtensionCreatorUID[0];
		}


		public Item()
		{
			Create();
		}

		/// <summary>
		/// Creates the data elements (with specific tags and mandatory settings)
		/// </summary>
		private void Create()
		{
			// Each element gets the tag that DoWrite emits it under. Optional means an empty
			// element is left out on write, since only ReqEmpty or a non-zero Count causes output.
			m_CodeValue = new CodeValue(DataElement.DicomTag.CodeValue);
			m_CodeValue.Mandatory = DataElement.Mandatories.Optional;
			m_CodingSchemeDesignator = new CodingSchemeDesignator(DataElement.DicomTag.CodingSchemeDesignator);
			m_CodingSchemeDesignator.Mandatory = DataElement.Mandatories.Optional;
			m_CodingSchemeVersion = new CodingSchemeVersion(DataElement.DicomTag.CodingSchemeVersion);
			m_CodingSchemeVersion.Mandatory = DataElement.Mandatories.Optional;
			m_CodeMeaning = new CodeMeaning(DataElement.DicomTag.CodeMeaning);
			m_CodeMeaning.Mandatory = DataElement.Mandatories.Optional;
			m_ContextIdentifier = new ContextIdentifier(DataElement.DicomTag.ContextIdentifier);
			m_ContextIdentifier.Mandatory = DataElement.Mandatories.Optional;
			m_MappingResource = new MappingResource(DataElement.DicomTag.MappingResource);
			m_MappingResource.Mandatory = DataElement.Mandatories.Optional;
			m_ContextGroupVersion = new ContextGroupVersion(DataElement.DicomTag.ContextGroupVersion);
			m_ContextGroupVersion.Mandatory = DataElement.Mandatories.Optional;
			m_ContextGroupExtensionFlag = new ContextGroupExtensionFlag(DataElement.DicomTag.ContextGroupExtensionFlag);
			m_ContextGroupExtensionFlag.Mandatory = DataElement.Mandatories.Optional;
			m_ContextGroupLocalVersion = new ContextGroupLocalVersion(DataElement.DicomTag.ContextGroupLocalVersion);
			m_ContextGroupLocalVersion.Mandatory = DataElement.Mandatories.Optional;
			m_ContextGroupExtensionCreatorUID = new ContextGroupExtensionCreatorUID(DataElement.DicomTag.ContextGroupExtensionCreatorUID);
			m_ContextGroupExtensionCreatorUID.Mandatory = DataElement.Mandatories.Optional;
		}

		#region Standard Methods -- Generated

		/// <summary>
		/// Writes the instance's data elements to the output sequence
		/// </summary>
		/// <param name="outputSq">Sequence to write the data elements</param>
		public void Write(DataElement.SQ outputSq)
		{
			// AddItem appends a fresh item sequence to outputSq, so each call adds another item;
			// DoWrite then fills it.
			DataElement.Sequence sq = outputSq.AddItem();
			DoWrite(sq);
		}
		
		/// <summary>
		/// Gets a string dump of this object
		/// </summary>
		/// <param name="margin">Margin to dump the element at</param>
		/// <returns>String containing the dump</returns>
		public string Dump(string margin)
		{
			return "Unimplemented";
		}

		/// <summary>
		/// Overwrites every field of the target with a copy of this item's element, cast back to
		/// its concrete type, and returns the target. The target's previous elements are discarded.
		/// </summary>
		public Item CopyTo(Item to)
		{
			to.m_CodeValue =  (DataElement.SH)m_CodeValue.Copy();
			to.m_CodingSchemeDesignator =  (DataElement.SH)m_CodingSchemeDesignator.Copy();
			to.m_CodingSchemeVersion =  (DataElement.SH)m_CodingSchemeVersion.Copy();
			to.m_CodeMeaning =  (DataElement.LO)m_CodeMeaning.Copy();
			to.m_ContextIdentifier =  (DataElement.CS)m_ContextIdentifier.Copy();
			to.m_MappingResource =  (DataElement.CS)m_MappingResource.Copy();
			to.m_ContextGroupVersion =  (DataElement.DT)m_ContextGroupVersion.Copy();
			to.m_ContextGroupExtensionFlag =  (DataElement.CS)m_ContextGroupExtensionFlag.Copy();
			to.m_ContextGroupLocalVersion =  (DataElement.DT)m_ContextGroupLocalVersion.Copy();
			to.m_ContextGroupExtensionCreatorUID =  (DataElement.UI)m_ContextGroupExtensionCreatorUID.Copy();
			return to;
		}

		/// <summary>
		/// Returned as object, so callers must cast to Item. The elements that the new Item built
		/// in Create are replaced at once by CopyTo.
		/// </summary>
		public object Copy()
		{
			return CopyTo(new Item());
		}
		
		/// <summary>
		/// Every element follows one rule: DontSend is never written; otherwise the element is
		/// written when it has at least one value or is ReqEmpty. For example, an Optional
		/// CodeValue with Count 0 is skipped, while a ReqEmpty one with Count 0 is written with no
		/// value. Each Add passes DupFlag.Replace.
		/// </summary>
		public void DoWrite(DataElement.Sequence outputMsg)
		{
			if (m_CodeValue.Mandatory != DataElement.Mandatories.DontSend)
			{
				if (m_CodeValue.Mandatory == DataElement.Mandatories.ReqEmpty || m_CodeValue.Count > 0)
					outputMsg.Add(m_CodeValue, DataElement.Sequence.DupFlag.Replace);
			}

			if (m_CodingSchemeDesignator.Mandatory != DataElement.Mandatories.DontSend)
			{
				if (m_CodingSchemeDesignator.Mandatory == DataElement.Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0)
					outputMsg.Add(m_CodingSchemeDesignator, DataElement.Sequence.DupFlag.Replace);
			}

			if (m_CodingSchemeVersion.Mandatory != DataElement.Mandatories.DontSend)
			{
				if (m_CodingSchemeVersion.Mandatory == DataElement.Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0)
					outputMsg.Add(m_CodingSchemeVersion, DataElement.Sequence.DupFlag.Replace);
			}

			if (m_CodeMeaning.Mandatory != DataElement.Mandatories.DontSend)
			{
				if (m_CodeMeaning.Mandatory == DataElement.Mandatories.ReqEmpty || m_CodeMeaning.Count > 0)
					outputMsg.Add(m_CodeMeaning, DataElement.Sequence.DupFlag.Replace);
			}

			if (m_ContextIdentifier.Mandatory != DataElement.Mandatories.DontSend)
			{
				if (m_ContextIdentifier.Mandatory == DataElement.Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0)
					outputMsg.Add(m_ContextIdentifier, DataElement.Sequence.DupFlag.Replace);
			}

			if (m_MappingResource.Mandatory != DataElement.Mandatories.DontSend)
			{
				if (m_MappingResource.Mandatory == DataElement.Mandatories.ReqEmpty || m_MappingResource.Count > 0)
					outputMsg.Add(m_MappingResource, DataElement.Sequence.DupFlag.Replace);
			}

			if (m_ContextGroupVersion.Mandatory != DataElement.Mandatories.DontSend)
			{
				if (m_ContextGroupVersion.Mandatory == DataElement.Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0)
					outputMsg.Add(m_ContextGroupVersion, DataElement.Sequence.DupFlag.Replace);
			}

			if (m_ContextGroupExtensionFlag.Mandatory != DataElement.Mandatories.DontSend)
			{
				if (m_ContextGroupExtensionFlag.Mandatory == DataElement.Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0)
					outputMsg.Add(m_ContextGroupExtensionFlag, DataElement.Sequence.DupFlag.Replace);
			}

			if (m_ContextGroupLocalVersion.Mandatory != DataElement.Mandatories.DontSend)
			{
				if (m_ContextGroupLocalVersion.Mandatory == DataElement.Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0)
					outputMsg.Add(m_ContextGroupLocalVersion, DataElement.Sequence.DupFlag.Replace);
			}

			// The last of the ten checks. Fields are added in declaration order, which is not the
			// order of their element numbers.
			if (m_ContextGroupExtensionCreatorUID.Mandatory != DataElement.Mandatories.DontSend)
			{
				if (m_ContextGroupExtensionCreatorUID.Mandatory == DataElement.Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0)
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, DataElement.Sequence.DupFlag.Replace);
			}

		}

		private void ReadGroup0008(DataElement.Group group)
		{
			// Only the element number is examined here; Read has already selected group 0x0008.
			foreach(DataElement.DataElementBase de in group)
			{
				ushort uElement = de.Tag.Element;
				// Element numbers with no case fall through the switch and are ignored, so the
				// matching field keeps its current element.
				switch (uElement)
				{
					case (ushort)0x100:
						// The array holds just the field's own element class, the same type the
						// field is declared with. The field is passed by ref so SetDataElement can
						// place the element it was given into it.
						Type[] CodeValue_validClasses = {typeof(DataElement.SH)};
						SetDataElement(ref m_CodeValue, de, CodeValue_validClasses);
						break;
					case (ushort)0x102:
						Type[] CodingSchemeDesignator_validClasses = {typeof(DataElement.SH)};
						SetDataElement(ref m_CodingSchemeDesignator, de, CodingSchemeDesignator_validClasses);
						break;
					case (ushort)0x103:
						Type[] CodingSchemeVersion_validClasses = {typeof(DataElement.SH)};
						SetDataElement(ref m_CodingSchemeVersion, de, CodingSchemeVersion_validClasses);
						break;
					case (ushort)0x104:
						Type[] CodeMeaning_validClasses = {typeof(DataElement.LO)};
						SetDataElement(ref m_CodeMeaning, de, CodeMeaning_validClasses);
						break;
					// Case order does not matter; each element number maps to exactly one field.
					case (ushort)0x10F:
						Type[] ContextIdentifier_validClasses = {typeof(DataElement.CS)};
						SetDataElement(ref m_ContextIdentifier, de, ContextIdentifier_validClasses);
						break;
					case (ushort)0x105:
						Type[] MappingResource_validClasses = {typeof(DataElement.CS)};
						SetDataElement(ref m_MappingResource, de, MappingResource_validClasses);
						break;
					case (ushort)0x106:
						Type[] ContextGroupVersion_validClasses = {typeof(DataElement.DT)};
						SetDataElement(ref m_ContextGroupVersion, de, ContextGroupVersion_validClasses);
						break;
					case (ushort)0x10B:
						Type[] ContextGroupExtensionFlag_validClasses = {typeof(DataElement.CS)};
						SetDataElement(ref m_ContextGroupExtensionFlag, de, ContextGroupExtensionFlag_validClasses);
						break;
					case (ushort)0x107:
						Type[] ContextGroupLocalVersion_validClasses = {typeof(DataElement.DT)};
						SetDataElement(ref m_ContextGroupLocalVersion, de, ContextGroupLocalVersion_validClasses);
						break;
					case (ushort)0x10D:
						Type[] ContextGroupExtensionCreatorUID_validClasses = {typeof(DataElement.UI)};
						SetDataElement(ref m_ContextGroupExtensionCreatorUID, de, ContextGroupExtensionCreatorUID_validClasses);
						break;
				}
			}
		}

		/// <summary>
		/// Fields whose elements are absent from inputMsg keep what they held, so reading into a
		/// used Item mixes old and new values. A new Item starts with the empty elements built by
		/// Create.
		/// </summary>
		public void Read(DataElement.Sequence inputMsg)
		{
			foreach(DataElement.Group group in inputMsg)
			{
				ushort uGroup = group.GroupNumber;
				// Groups other than 0x0008 are skipped without error.
				switch (uGroup)
				{
					case 0x0008:
						ReadGroup0008(group);
						break;
				}
			}
		}
		
		/// <summary>
		/// Runs all ten checks in field order. The outcome of a failed check is decided by
		/// ValidateCount.
		/// </summary>
		public void Validate()
		{
			m_CodeValue.ValidateCount();
			m_CodingSchemeDesignator.ValidateCount();
			m_CodingSchemeVersion.ValidateCount();
			m_CodeMeaning.ValidateCount();
			m_ContextIdentifier.ValidateCount();
			m_MappingResource.ValidateCount();
			m_ContextGroupVersion.ValidateCount();
			m_ContextGroupExtensionFlag.ValidateCount();
			m_ContextGroupLocalVersion.ValidateCount();
			m_ContextGroupExtensionCreatorUID.ValidateCount();
		}
		#endregion
	}
}
