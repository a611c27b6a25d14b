/*
 * Models one item of a coded-entry sequence as ten group 0008 data elements, each with its own tag
 * and value type. The constructor calls Create, which builds every element as Optional, so the
 * per-field accessors can use them without null checks. Read sends group 0008 of a parsed item to
 * ReadGroup0008, which routes each element by its element number to the matching field. Write and
 * DoWrite add the fields back to an output item, skipping fields according to their Mandatory
 * setting. CopyTo, Copy and Validate visit the same ten fields.
 */
using System;

using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.ReasonForRequestedProcedureCodeSequence
{
	public class Item:ItemBase
	{
		#region private Element variables

		/// <summary>
		/// Create replaces each of these null initial values in the constructor, and CopyTo and
		/// ReadGroup0008 can later swap in other element objects.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.SH m_CodeValue = null;
		private LorbeRio.Common.Lib.DataElement.SH m_CodingSchemeDesignator = null;
		private LorbeRio.Common.Lib.DataElement.SH m_CodingSchemeVersion = null;
		private LorbeRio.Common.Lib.DataElement.LO m_CodeMeaning = null;
		private LorbeRio.Common.Lib.DataElement.CS m_ContextIdentifier = null;
		private LorbeRio.Common.Lib.DataElement.CS m_MappingResource = null;
		private LorbeRio.Common.Lib.DataElement.DT m_ContextGroupVersion = null;
		private LorbeRio.Common.Lib.DataElement.CS m_ContextGroupExtensionFlag = null;
		private LorbeRio.Common.Lib.DataElement.DT m_ContextGroupLocalVersion = null;
		private LorbeRio.Common.Lib.DataElement.UI m_ContextGroupExtensionCreatorUID = null;

		#endregion

		#region private Element Properties

		/// <summary>
		/// Returns the live element rather than a copy of its values, so callers can change its
		/// values or its Mandatory setting directly, which changes what DoWrite emits.
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.SH CodeValue
		{
			get { return m_CodeValue; }
		}

		/// <summary>
		/// Clears any existing values and then sets Count to 1 before writing index 0, so an
		/// element that held several values ends up with exactly this one.
		/// </summary>
		public void Set_CodeValue(string value)
		{
			m_CodeValue.Empty();

			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}

		/// <summary>
		/// Returns defaultValue when the element has no values; when it has several, only the first
		/// is returned.
		/// </summary>
		public string GetFirst_CodeValue(string defaultValue)
		{
			if (m_CodeValue.Count == 0)
			{
				return defaultValue;
			}

			return m_CodeValue[0];
		}

		/// <summary>
		/// Unlike the overload that takes a default, an empty element throws ApplicationException
		/// here, so use this form only where a value must be present.
		/// </summary>
		public string GetFirst_CodeValue()
		{
			if (m_CodeValue.Count == 0)
			{
				string msg = string.Format("CodeValue is empty");

				throw new ApplicationException(msg);
			}

			return m_CodeValue[0];
		}

		public LorbeRio.Common.Lib.DataElement.SH CodingSchemeDesignator
		{
			get { return m_CodingSchemeDesignator; }
		}

		public void Set_CodingSchemeDesignator(string value)
		{
			m_CodingSchemeDesignator.Empty();

			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}

		public string GetFirst_CodingSchemeDesignator(string defaultValue)
		{
			if (m_CodingSchemeDesignator.Count == 0)
			{
				return defaultValue;
			}

			return m_CodingSchemeDesignator[0];
		}

		public string GetFirst_CodingSchemeDesignator()
		{
			if (m_CodingSchemeDesignator.Count == 0)
			{
				string msg = string.Format("CodingSchemeDesignator is empty");

				throw new ApplicationException(msg);
			}

			return m_CodingSchemeDesignator[0];
		}

		public LorbeRio.Common.Lib.DataElement.SH CodingSchemeVersion
		{
			get { return m_CodingSchemeVersion; }
		}

		public void Set_CodingSchemeVersion(string value)
		{
			m_CodingSchemeVersion.Empty();

			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}

		public string GetFirst_CodingSchemeVersion(string defaultValue)
		{
			if (m_CodingSchemeVersion.Count == 0)
			{
				return defaultValue;
			}

			return m_CodingSchemeVersion[0];
		}

		public string GetFirst_CodingSchemeVersion()
		{
			if (m_CodingSchemeVersion.Count == 0)
			{
				string msg = string.Format("CodingSchemeVersion is empty");

				throw new ApplicationException(msg);
			}

			return m_CodingSchemeVersion[0];
		}

		public LorbeRio.Common.Lib.DataElement.LO CodeMeaning
		{
			get { return m_CodeMeaning; }
		}

		public void Set_CodeMeaning(string value)
		{
			m_CodeMeaning.Empty();

			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}

		public string GetFirst_CodeMeaning(string defaultValue)
		{
			if (m_CodeMeaning.Count == 0)
			{
				return defaultValue;
			}

			return m_CodeMeaning[0];
		}

		public string GetFirst_CodeMeaning()
		{
			if (m_CodeMeaning.Count == 0)
			{
				string msg = string.Format("CodeMeaning is empty");

				throw new ApplicationException(msg);
			}

			return m_CodeMeaning[0];
		}

		/// <summary>
		/// The code element classes differ per field (SH, LO, CS, DT, UI), but every field follows
		/// the same get, Set_ and GetFirst_ pattern.
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.CS ContextIdentifier
		{
			get { return m_ContextIdentifier; }
		}

		public void Set_ContextIdentifier(string value)
		{
			m_ContextIdentifier.Empty();

			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}

		public string GetFirst_ContextIdentifier(string defaultValue)
		{
			if (m_ContextIdentifier.Count == 0)
			{
				return defaultValue;
			}

			return m_ContextIdentifier[0];
		}

		public string GetFirst_ContextIdentifier()
		{
			if (m_ContextIdentifier.Count == 0)
			{
				string msg = string.Format("ContextIdentifier is empty");

				throw new ApplicationException(msg);
			}

			return m_ContextIdentifier[0];
		}

		public LorbeRio.Common.Lib.DataElement.CS MappingResource
		{
			get { return m_MappingResource; }
		}

		public void Set_MappingResource(string value)
		{
			m_MappingResource.Empty();

			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}

		public string GetFirst_MappingResource(string defaultValue)
		{
			if (m_MappingResource.Count == 0)
			{
				return defaultValue;
			}

			return m_MappingResource[0];
		}

		public string GetFirst_MappingResource()
		{
			if (m_MappingResource.Count == 0)
			{
				string msg = string.Format("MappingResource is empty");

				throw new ApplicationException(msg);
			}

			return m_MappingResource[0];
		}

		public LorbeRio.Common.Lib.DataElement.DT ContextGroupVersion
		{
			get { return m_ContextGroupVersion; }
		}

		/// <summary>
		/// The DT fields take and return DicomDateTime values rather than strings; otherwise the
		/// clear, set-count, store sequence matches the string setters.
		/// </summary>
		public void Set_ContextGroupVersion(DicomDateTime value)
		{
			m_ContextGroupVersion.Empty();

			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}

		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
		{
			if (m_ContextGroupVersion.Count == 0)
			{
				return defaultValue;
			}

			return m_ContextGroupVersion[0];
		}

		public DicomDateTime GetFirst_ContextGroupVersion()
		{
			if (m_ContextGroupVersion.Count == 0)
			{
				string msg = string.Format("ContextGroupVersion is empty");

				throw new ApplicationException(msg);
			}

			return m_ContextGroupVersion[0];
		}

		public LorbeRio.Common.Lib.DataElement.CS ContextGroupExtensionFlag
		{
			get { return m_ContextGroupExtensionFlag; }
		}

		public void Set_ContextGroupExtensionFlag(string value)
		{
			m_ContextGroupExtensionFlag.Empty();

			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}

		public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
		{
			if (m_ContextGroupExtensionFlag.Count == 0)
			{
				return defaultValue;
			}

			return m_ContextGroupExtensionFlag[0];
		}

		public string GetFirst_ContextGroupExtensionFlag()
		{
			if (m_ContextGroupExtensionFlag.Count == 0)
			{
				string msg = string.Format("ContextGroupExtensionFlag is empty");

				throw new ApplicationException(msg);
			}

			return m_ContextGroupExtensionFlag[0];
		}

		public LorbeRio.Common.Lib.DataElement.DT ContextGroupLocalVersion
		{
			get { return m_ContextGroupLocalVersion; }
		}

		public void Set_ContextGroupLocalVersion(DicomDateTime value)
		{
			m_ContextGroupLocalVersion.Empty();

			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}

		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
		{
			if (m_ContextGroupLocalVersion.Count == 0)
			{
				return defaultValue;
			}

			return m_ContextGroupLocalVersion[0];
		}

		public DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if (m_ContextGroupLocalVersion.Count == 0)
			{
				string msg = string.Format("ContextGroupLocalVersion is empty");

				throw new ApplicationException(msg);
			}

			return m_ContextGroupLocalVersion[0];
		}

		public LorbeRio.Common.Lib.DataElement.UI ContextGroupExtensionCreatorUID
		{
			get { return m_ContextGroupExtensionCreatorUID; }
		}

		/// <summary>
		/// Same single-value replacement as the other setters; the value is stored as given.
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
			{
				return defaultValue;
			}

			return m_ContextGroupExtensionCreatorUID[0];
		}

		/// <summary>
		/// Throws when the element is empty, as the other throwing GetFirst_ methods do.
		/// </summary>
		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
			{
				string msg = string.Format("ContextGroupExtensionCreatorUID is empty");

				throw new ApplicationException(msg);
			}

			return m_ContextGroupExtensionCreatorUID[0];
		}

		#endregion


		#region IDicomMessageSerializeable


		/// <summary>
		/// Create must run here, because every accessor, DoWrite and Validate dereference the
		/// fields without checking for null.
		/// </summary>
		public Item()
			: base()
		{
			Create();
		}

		/// <summary>
		/// Each tag built here has group 0008, and its low 16 bits match a case label in
		/// ReadGroup0008, which lets read data land in the same field. Every field starts Optional,
		/// so DoWrite emits it only once it holds a value.
		/// </summary>
		private void Create()
		{
			m_CodeValue = new LorbeRio.Common.Lib.DataElement.SH( (DicomTag)0x00080100u );
			m_CodeValue.Mandatory = Mandatories.Optional;


			m_CodingSchemeDesignator = new LorbeRio.Common.Lib.DataElement.SH( (DicomTag)0x00080102u );
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;


			m_CodingSchemeVersion = new LorbeRio.Common.Lib.DataElement.SH( (DicomTag)0x00080103u );
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;


			m_CodeMeaning = new LorbeRio.Common.Lib.DataElement.LO( (DicomTag)0x00080104u );
			m_CodeMeaning.Mandatory = Mandatories.Optional;


			m_ContextIdentifier = new LorbeRio.Common.Lib.DataElement.CS( (DicomTag)0x0008010Fu );
			m_ContextIdentifier.Mandatory = Mandatories.Optional;


			m_MappingResource = new LorbeRio.Common.Lib.DataElement.CS( (DicomTag)0x00080105u );
			m_MappingResource.Mandatory = Mandatories.Optional;


			m_ContextGroupVersion = new LorbeRio.Common.Lib.DataElement.DT( (DicomTag)0x00080106u );
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;


			m_ContextGroupExtensionFlag = new LorbeRio.Common.Lib.DataElement.CS( (DicomTag)0x0008010Bu );
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;


			m_ContextGroupLocalVersion = new LorbeRio.Common.Lib.DataElement.DT( (DicomTag)0x00080107u );
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;


			m_ContextGroupExtensionCreatorUID = new LorbeRio.Common.Lib.DataElement.UI( (DicomTag)0x0008010Du );
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;

		}

		/// <summary>
		/// Each call adds one new item to outputSq and fills it, so calling twice writes the same
		/// data as two items.
		/// </summary>
		public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
		{
			Sequence outputMsg = outputSq.AddItem();

			DoWrite(outputMsg);
		}


		public string Dump(string margin)
		{
			return "Unimplemented";
		}

		/// <summary>
		/// Replaces each of `to`'s element objects with a copy made by that element's own Copy, so
		/// later setter calls on `to` act on those objects, not on this item's elements.
		/// </summary>
		public Item CopyTo(Item to)
		{
			to.m_CodeValue = (LorbeRio.Common.Lib.DataElement.SH)( m_CodeValue.Copy() );

			to.m_CodingSchemeDesignator = (LorbeRio.Common.Lib.DataElement.SH)( m_CodingSchemeDesignator.Copy() );

			to.m_CodingSchemeVersion = (LorbeRio.Common.Lib.DataElement.SH)( m_CodingSchemeVersion.Copy() );

			to.m_CodeMeaning = (LorbeRio.Common.Lib.DataElement.LO)( m_CodeMeaning.Copy() );

			to.m_ContextIdentifier = (LorbeRio.Common.Lib.DataElement.CS)( m_ContextIdentifier.Copy() );

			to.m_MappingResource = (LorbeRio.Common.Lib.DataElement.CS)( m_MappingResource.Copy() );

			to.m_ContextGroupVersion = (LorbeRio.Common.Lib.DataElement.DT)( m_ContextGroupVersion.Copy() );

			to.m_ContextGroupExtensionFlag = (LorbeRio.Common.Lib.DataElement.CS)( m_ContextGroupExtensionFlag.Copy() );

			to.m_ContextGroupLocalVersion = (LorbeRio.Common.Lib.DataElement.DT)( m_ContextGroupLocalVersion.Copy() );

			to.m_ContextGroupExtensionCreatorUID = (LorbeRio.Common.Lib.DataElement.UI)( m_ContextGroupExtensionCreatorUID.Copy() );


			return to;
		}

		/// <summary>
		/// Returns object, so callers cast the result; Collection.CopyTo stores it in its untyped
		/// list as it is.
		/// </summary>
		public object Copy()
		{
			return CopyTo(new Item());
		}

		/// <summary>
		/// Each field passes through the same two checks in the same order, and fields that pass
		/// are added with the Replace duplicate flag.
		/// </summary>
		public void DoWrite(Sequence outputMsg)
		{
			// Example: an Optional field with Count 0 is left out, a ReqEmpty field with Count 0
			// is written with no value, and a DontSend field is never written even when it holds
			// values.
			if (m_CodeValue.Mandatory != Mandatories.DontSend)
			{
				if (m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0) // Always write if ReqEmpty
				{
					outputMsg.Add(m_CodeValue, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}

			if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
			{
				if (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0) // Always write if ReqEmpty
				{
					outputMsg.Add(m_CodingSchemeDesignator, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}

			if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
			{
				if (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0) // Always write if ReqEmpty
				{
					outputMsg.Add(m_CodingSchemeVersion, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}

			if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
			{
				if (m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0) // Always write if ReqEmpty
				{
					outputMsg.Add(m_CodeMeaning, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}

			if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0) // Always write if ReqEmpty
				{
					outputMsg.Add(m_ContextIdentifier, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}

			if (m_MappingResource.Mandatory != Mandatories.DontSend)
			{
				if (m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0) // Always write if ReqEmpty
				{
					outputMsg.Add(m_MappingResource, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}

			if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0) // Always write if ReqEmpty
				{
					outputMsg.Add(m_ContextGroupVersion, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}

			if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0) // Always write if ReqEmpty
				{
					outputMsg.Add(m_ContextGroupExtensionFlag, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}

			if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0) // Always write if ReqEmpty
				{
					outputMsg.Add(m_ContextGroupLocalVersion, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}

			if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0) // Always write if ReqEmpty
				{
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}

		}







		/// <summary>
		/// Element numbers that match no case are skipped, so unknown or private elements in group
		/// 0008 are dropped without error.
		/// </summary>
		private void ReadGroup0008(Group group)
		{
			foreach (DataElementBase element in group)
			{
				ushort elementNumber = element.Tag.Element;

				switch (elementNumber)
				{
					// Each case passes SetDataElement the single element type accepted for that
					// field, and passes the field by ref so the call can replace the object stored
					// in it.
					case 0x0100:
						Type[] types_CodeValue = new Type[] { typeof(LorbeRio.Common.Lib.DataElement.SH) };
						SetDataElement(ref m_CodeValue, element, types_CodeValue);
						break;

					case 0x0102:
						Type[] types_CodingSchemeDesignator = new Type[] { typeof(LorbeRio.Common.Lib.DataElement.SH) };
						SetDataElement(ref m_CodingSchemeDesignator, element, types_CodingSchemeDesignator);
						break;

					case 0x0103:
						Type[] types_CodingSchemeVersion = new Type[] { typeof(LorbeRio.Common.Lib.DataElement.SH) };
						SetDataElement(ref m_CodingSchemeVersion, element, types_CodingSchemeVersion);
						break;

					case 0x0104:
						Type[] types_CodeMeaning = new Type[] { typeof(LorbeRio.Common.Lib.DataElement.LO) };
						SetDataElement(ref m_CodeMeaning, element, types_CodeMeaning);
						break;

					case 0x010F:
						Type[] types_ContextIdentifier = new Type[] { typeof(LorbeRio.Common.Lib.DataElement.CS) };
						SetDataElement(ref m_ContextIdentifier, element, types_ContextIdentifier);
						break;

					case 0x0105:
						Type[] types_MappingResource = new Type[] { typeof(LorbeRio.Common.Lib.DataElement.CS) };
						SetDataElement(ref m_MappingResource, element, types_MappingResource);
						break;

					case 0x0106:
						Type[] types_ContextGroupVersion = new Type[] { typeof(LorbeRio.Common.Lib.DataElement.DT) };
						SetDataElement(ref m_ContextGroupVersion, element, types_ContextGroupVersion);
						break;

					case 0x010B:
						Type[] types_ContextGroupExtensionFlag = new Type[] { typeof(LorbeRio.Common.Lib.DataElement.CS) };
						SetDataElement(ref m_ContextGroupExtensionFlag, element, types_ContextGroupExtensionFlag);
						break;

					case 0x0107:
						Type[] types_ContextGroupLocalVersion = new Type[] { typeof(LorbeRio.Common.Lib.DataElement.DT) };
						SetDataElement(ref m_ContextGroupLocalVersion, element, types_ContextGroupLocalVersion);
						break;

					case 0x010D:
						Type[] types_ContextGroupExtensionCreatorUID = new Type[] { typeof(LorbeRio.Common.Lib.DataElement.UI) };
						SetDataElement(ref m_ContextGroupExtensionCreatorUID, element, types_ContextGroupExtensionCreatorUID);
						break;
				}
			}
		}


		/// <summary>
		/// Only group 8 is handled, so elements in any other group are ignored. Fields whose tags
		/// do not appear in the input keep whatever they held before.
		/// </summary>
		public void Read(LorbeRio.Common.Lib.DataElement.Sequence inputMsg)
		{
			foreach (Group group in inputMsg)
			{
				ushort index = group.GroupNumber;

				switch (index)
				{
					case 8:
						ReadGroup0008(group);
						break;
				}
			}

		}

		/// <summary>
		/// Checks the ten fields in declaration order with each element's own ValidateCount, so an
		/// exception from one field stops the checks on the fields after it.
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
