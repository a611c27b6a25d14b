using System;
using System.Collections;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;
namespace LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptCodeSequence
{
	#region Item

	/// <summary>
	/// Represents one member of the ConceptCodeSequence sequence
	/// </summary>
	public class Item : ItemBase
	{
		#region Data Member Declarations
		private SH m_CodeValue;
		private SH m_CodingSchemeDesignator;
		private SH m_CodingSchemeVersion;
		private LO m_CodeMeaning;
		private CS m_ContextIdentifier;
		private CS m_MappingResource;
		private DT m_ContextGroupVersion;
		private CS m_ContextGroupExtensionFlag;
		private DT m_ContextGroupLocalVersion;
		private UI m_ContextGroupExtensionCreatorUID;
		#endregion

		#region Public Methods

		#region Access Methods

		/// <summary>
		/// Gets or modifies the CodeValue (0008,0100, 1) Data Element
		/// </summary>
		public SH CodeValue { get { return m_CodeValue; } }

		/// <summary>
		/// Change the first (or only) value of the CodeValue (0008,0100, 1) Data Element
		/// </summary>
		/// <param name="value">The value</param>
		public void Set_CodeValue(string value)
		{
			// Empty clears any earlier values, so after this call the element holds exactly one
			// value even if it held several before.
			m_CodeValue.Empty();
			// Count must be raised before the index is assigned, so that slot 0 exists. For
			// example, an element holding three values ends up with Count 1 and only the new
			// value.
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}

		/// <summary>
		/// Gets the first CodeValue (0008,0100, 1) as a string.
		/// </summary>
		/// <param name="defaultValue">If the element is empty, this value is returned.</param>
		/// <returns>The value</returns>
		public string GetFirst_CodeValue(string defaultValue)
		{
			// An empty element yields the caller's default instead of an exception. Only the first
			// value is returned, even when the element holds more.
			if (m_CodeValue.Count == 0)
				return defaultValue;

			return m_CodeValue[0];
		}

		/// <summary>
		/// Gets the first CodeValue (0008,0100, 1) as a string
		/// </summary>
		/// <exception cref="System.ApplicationException">The element is empty</exception>
		/// <returns>The value</returns>
		public string GetFirst_CodeValue()
		{
			// A zero count throws. Callers that can meet an unset element should use the overload
			// that takes a default.
			if (m_CodeValue.Count == 0)
				throw new ApplicationException("CodeValue is empty");

			return m_CodeValue[0];
		}


		/// <summary>
		/// Gets or modifies the CodingSchemeDesignator (0008,0102, 1) Data Element
		/// </summary>
		public SH CodingSchemeDesignator { get { return m_CodingSchemeDesignator; } }

		/// <summary>
		/// Change the first (or only) value of the CodingSchemeDesignator (0008,0102, 1) Data Element
		/// </summary>
		/// <param name="value">The value</param>
		public void Set_CodingSchemeDesignator(string value)
		{
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}

		/// <summary>
		/// Gets the first CodingSchemeDesignator (0008,0102, 1) as a string.
		/// </summary>
		/// <param name="defaultValue">If the element is empty, this value is returned.</param>
		/// <returns>The value</returns>
		public string GetFirst_CodingSchemeDesignator(string defaultValue)
		{
			if (m_CodingSchemeDesignator.Count == 0)
				return defaultValue;

			return m_CodingSchemeDesignator[0];
		}

		/// <summary>
		/// Gets the first CodingSchemeDesignator (0008,0102, 1) as a string
		/// </summary>
		/// <exception cref="System.ApplicationException">The element is empty</exception>
		/// <returns>The value</returns>
		public string GetFirst_CodingSchemeDesignator()
		{
			if (m_CodingSchemeDesignator.Count == 0)
				throw new ApplicationException("CodingSchemeDesignator is empty");

			return m_CodingSchemeDesignator[0];
		}


		/// <summary>
		/// Gets or modifies the CodingSchemeVersion (0008,0103, 1C) Data Element
		/// </summary>
		public SH CodingSchemeVersion { get { return m_CodingSchemeVersion; } }

		/// <summary>
		/// Change the first (or only) value of the CodingSchemeVersion (0008,0103, 1C) Data Element
		/// </summary>
		/// <param name="value">The value</param>
		public void Set_CodingSchemeVersion(string value)
		{
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}

		/// <summary>
		/// Gets the first CodingSchemeVersion (0008,0103, 1C) as a string.
		/// </summary>
		/// <param name="defaultValue">If the element is empty, this value is returned.</param>
		/// <returns>The value</returns>
		public string GetFirst_CodingSchemeVersion(string defaultValue)
		{
			if (m_CodingSchemeVersion.Count == 0)
				return defaultValue;

			return m_CodingSchemeVersion[0];
		}

		/// <summary>
		/// Gets the first CodingSchemeVersion (0008,0103, 1C) as a string
		/// </summary>
		/// <exception cref="System.ApplicationException">The element is empty</exception>
		/// <returns>The value</returns>
		public string GetFirst_CodingSchemeVersion()
		{
			if (m_CodingSchemeVersion.Count == 0)
				throw new ApplicationException("CodingSchemeVersion is empty");

			return m_CodingSchemeVersion[0];
		}


		/// <summary>
		/// Gets or modifies the CodeMeaning (0008,0104, 1) Data Element
		/// </summary>
		public LO CodeMeaning { get { return m_CodeMeaning; } }

		/// <summary>
		/// Change the first (or only) value of the CodeMeaning (0008,0104, 1) Data Element
		/// </summary>
		/// <param name="value">The value</param>
		public void Set_CodeMeaning(string value)
		{
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}

		/// <summary>
		/// Gets the first CodeMeaning (0008,0104, 1) as a string.
		/// </summary>
		/// <param name="defaultValue">If the element is empty, this value is returned.</param>
		/// <returns>The value</returns>
		public string GetFirst_CodeMeaning(string defaultValue)
		{
			if (m_CodeMeaning.Count == 0)
				return defaultValue;

			return m_CodeMeaning[0];
		}

		/// <summary>
		/// Gets the first CodeMeaning (0008,0104, 1) as a string
		/// </summary>
		/// <exception cref="System.ApplicationException">The element is empty</exception>
		/// <returns>The value</returns>
		public string GetFirst_CodeMeaning()
		{
			if (m_CodeMeaning.Count == 0)
				throw new ApplicationException("CodeMeaning is empty");

			return m_CodeMeaning[0];
		}


		/// <summary>
		/// Gets or modifies the ContextIdentifier (0008,010F, 1C) Data Element
		/// </summary>
		public CS ContextIdentifier { get { return m_ContextIdentifier; } }

		/// <summary>
		/// Change the first (or only) value of the ContextIdentifier (0008,010F, 1C) Data Element
		/// </summary>
		/// <param name="value">The value</param>
		public void Set_ContextIdentifier(string value)
		{
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}

		/// <summary>
		/// Gets the first ContextIdentifier (0008,010F, 1C) as a string.
		/// </summary>
		/// <param name="defaultValue">If the element is empty, this value is returned.</param>
		/// <returns>The value</returns>
		public string GetFirst_ContextIdentifier(string defaultValue)
		{
			if (m_ContextIdentifier.Count == 0)
				return defaultValue;

			return m_ContextIdentifier[0];
		}

		/// <summary>
		/// Gets the first ContextIdentifier (0008,010F, 1C) as a string
		/// </summary>
		/// <exception cref="System.ApplicationException">The element is empty</exception>
		/// <returns>The value</returns>
		public string GetFirst_ContextIdentifier()
		{
			if (m_ContextIdentifier.Count == 0)
				throw new ApplicationException("ContextIdentifier is empty");

			return m_ContextIdentifier[0];
		}


		/// <summary>
		/// Gets or modifies the MappingResource (0008,0105, 1) Data Element
		/// </summary>
		public CS MappingResource { get { return m_MappingResource; } }

		/// <summary>
		/// Change the first (or only) value of the MappingResource (0008,0105, 1) Data Element
		/// </summary>
		/// <param name="value">The value</param>
		public void Set_MappingResource(string value)
		{
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}

		/// <summary>
		/// Gets the first MappingResource (0008,0105, 1) as a string.
		/// </summary>
		/// <param name="defaultValue">If the element is empty, this value is returned.</param>
		/// <returns>The value</returns>
		public string GetFirst_MappingResource(string defaultValue)
		{
			if (m_MappingResource.Count == 0)
				return defaultValue;

			return m_MappingResource[0];
		}

		/// <summary>
		/// Gets the first MappingResource (0008,0105, 1) as a string
		/// </summary>
		/// <exception cref="System.ApplicationException">The element is empty</exception>
		/// <returns>The value</returns>
		public string GetFirst_MappingResource()
		{
			if (m_MappingResource.Count == 0)
				throw new ApplicationException("MappingResource is empty");

			return m_MappingResource[0];
		}


		/// <summary>
		/// Gets or modifies the ContextGroupVersion (0008,0106, 1) Data Element
		/// </summary>
		public DT ContextGroupVersion { get { return m_ContextGroupVersion; } }

		/// <summary>
		/// Change the first (or only) value of the ContextGroupVersion (0008,0106, 1) Data Element
		/// </summary>
		/// <param name="value">The value</param>
		public void Set_ContextGroupVersion(DicomDateTime value)
		{
			// The element keeps the DicomDateTime passed in. It is not converted to a string here.
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}

		/// <summary>
		/// Gets the first ContextGroupVersion (0008,0106, 1) as a DicomDateTime.
		/// </summary>
		/// <param name="defaultValue">If the element is empty, this value is returned.</param>
		/// <returns>The value</returns>
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
		{
			if (m_ContextGroupVersion.Count == 0)
				return defaultValue;

			return m_ContextGroupVersion[0];
		}

		/// <summary>
		/// Gets the first ContextGroupVersion (0008,0106, 1) as a DicomDateTime
		/// </summary>
		/// <exception cref="System.ApplicationException">The element is empty</exception>
		/// <returns>The value</returns>
		public DicomDateTime GetFirst_ContextGroupVersion()
		{
			if (m_ContextGroupVersion.Count == 0)
				throw new ApplicationException("ContextGroupVersion is empty");

			return m_ContextGroupVersion[0];
		}


		/// <summary>
		/// Gets or modifies the ContextGroupExtensionFlag (0008,010B, 1C) Data Element
		/// </summary>
		public CS ContextGroupExtensionFlag { get { return m_ContextGroupExtensionFlag; } }

		/// <summary>
		/// Change the first (or only) value of the ContextGroupExtensionFlag (0008,010B, 1C) Data Element
		/// </summary>
		/// <param name="value">The value</param>
		public void Set_ContextGroupExtensionFlag(string value)
		{
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}

		/// <summary>
		/// Gets the first ContextGroupExtensionFlag (0008,010B, 1C) as a string.
		/// </summary>
		/// <param name="defaultValue">If the element is empty, this value is returned.</param>
		/// <returns>The value</returns>
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
		{
			if (m_ContextGroupExtensionFlag.Count == 0)
				return defaultValue;

			return m_ContextGroupExtensionFlag[0];
		}

		/// <summary>
		/// Gets the first ContextGroupExtensionFlag (0008,010B, 1C) as a string
		/// </summary>
		/// <exception cref="System.ApplicationException">The element is empty</exception>
		/// <returns>The value</returns>
		public string GetFirst_ContextGroupExtensionFlag()
		{
			if (m_ContextGroupExtensionFlag.Count == 0)
				throw new ApplicationException("ContextGroupExtensionFlag is empty");

			return m_ContextGroupExtensionFlag[0];
		}


		/// <summary>
		/// Gets or modifies the ContextGroupLocalVersion (0008,0107, 1) Data Element
		/// </summary>
		public DT ContextGroupLocalVersion { get { return m_ContextGroupLocalVersion; } }

		/// <summary>
		/// Change the first (or only) value of the ContextGroupLocalVersion (0008,0107, 1) Data Element
		/// </summary>
		/// <param name="value">The value</param>
		public void Set_ContextGroupLocalVersion(DicomDateTime value)
		{
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}

		/// <summary>
		/// Gets the first ContextGroupLocalVersion (0008,0107, 1) as a DicomDateTime.
		/// </summary>
		/// <param name="defaultValue">If the element is empty, this value is returned.</param>
		/// <returns>The value</returns>
		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
		{
			if (m_ContextGroupLocalVersion.Count == 0)
				return defaultValue;

			return m_ContextGroupLocalVersion[0];
		}

		/// <summary>
		/// Gets the first ContextGroupLocalVersion (0008,0107, 1) as a DicomDateTime
		/// </summary>
		/// <exception cref="System.ApplicationException">The element is empty</exception>
		/// <returns>The value</returns>
		public DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if (m_ContextGroupLocalVersion.Count == 0)
				throw new ApplicationException("ContextGroupLocalVersion is empty");

			return m_ContextGroupLocalVersion[0];
		}


		/// <summary>
		/// Gets or modifies the ContextGroupExtensionCreatorUID (0008,010D, 1C) Data Element
		/// </summary>
		public UI ContextGroupExtensionCreatorUID { get { return m_ContextGroupExtensionCreatorUID; } }

		/// <summary>
		/// Change the first (or only) value of the ContextGroupExtensionCreatorUID (0008,010D, 1C) Data Element
		/// </summary>
		/// <param name="value">The value</param>
		public void Set_ContextGroupExtensionCreatorUID(string value)
		{
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}

		/// <summary>
		/// Gets the first ContextGroupExtensionCreatorUID (0008,010D, 1C) as a string.
		/// </summary>
		/// <param name="defaultValue">If the element is empty, this value is returned.</param>
		/// <returns>The value</returns>
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
				return defaultValue;

			return m_ContextGroupExtensionCreatorUID[0];
		}

		/// <summary>
		/// Gets the first ContextGroupExtensionCreatorUID (0008,010D, 1C) as a string
		/// </summary>
		/// <exception cref="System.ApplicationException">The element is empty</exception>
		/// <returns>The value</returns>
		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
				throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");

			return m_ContextGroupExtensionCreatorUID[0];
		}

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="Item"/> class.
		/// </summary>
		public Item()
		{
			// Every field must exist before any accessor, Read, Write or Validate runs, because
			// none of them checks for null.
			Create();
		}

		#endregion

		#region Create Method

		private void Create()
		{
			// Every element starts as Optional. Callers must change Mandatory on the exposed
			// property before Validate or DoWrite treat an element as required.
			m_CodeValue = new SH(DicomTag.CodeValue);
			m_CodeValue.Mandatory = Mandatories.Optional;

			m_CodingSchemeDesignator = new SH(DicomTag.CodingSchemeDesignator);
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;

			m_CodingSchemeVersion = new SH(DicomTag.CodingSchemeVersion);
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;

			m_CodeMeaning = new LO(DicomTag.CodeMeaning);
			m_CodeMeaning.Mandatory = Mandatories.Optional;

			m_ContextIdentifier = new CS(DicomTag.ContextIdentifier);
			m_ContextIdentifier.Mandatory = Mandatories.Optional;

			m_MappingResource = new CS(DicomTag.MappingResource);
			m_MappingResource.Mandatory = Mandatories.Optional;

			m_ContextGroupVersion = new DT(DicomTag.ContextGroupVersion);
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;

			m_ContextGroupExtensionFlag = new CS(DicomTag.ContextGroupExtensionFlag);
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;

			m_ContextGroupLocalVersion = new DT(DicomTag.ContextGroupLocalVersion);
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;

			m_ContextGroupExtensionCreatorUID = new UI(DicomTag.ContextGroupExtensionCreatorUID);
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
		}

		#endregion
	
		#region Write Method

		/// <summary>
		/// Write a Sequence item to an SQ Data Element
		/// </summary>
		/// <param name="outputSq">The SQ to be sent.</param>
		public void Write(SQ outputSq)
		{
			// Each call adds a new item to the sequence, so writing the same Item twice produces
			// two items rather than one updated item.
			Sequence newItem = outputSq.AddItem();
			DoWrite(newItem);
		}

		#endregion

		#region Dump Method

		/// <summary>
		/// Dumps the contents as a string.
		/// </summary>
		/// <param name="margin">A marginal string to be prepended to each line and indented when displayed. Typically a tab character.</param>
		/// <returns>The resulting string.</returns>
		public string Dump(string margin)
		{
			return "Unimplemented";
		}
		#endregion

		#region Copy Method

		/// <summary>
		/// Copy this instance to another Item
		/// </summary>
		/// <param name="to">The Item to receive this instance</param>
		/// <returns></returns>
		public Item CopyTo(Item to)
		{
			// Each field of the target is replaced by the object that Copy returns. References a
			// caller obtained earlier from the target's properties keep pointing at the replaced
			// objects and no longer reflect the target.
			to.m_CodeValue = (SH)this.m_CodeValue.Copy();
			to.m_CodingSchemeDesignator = (SH)this.m_CodingSchemeDesignator.Copy();
			to.m_CodingSchemeVersion = (SH)this.m_CodingSchemeVersion.Copy();
			to.m_CodeMeaning = (LO)this.m_CodeMeaning.Copy();
			to.m_ContextIdentifier = (CS)this.m_ContextIdentifier.Copy();
			to.m_MappingResource = (CS)this.m_MappingResource.Copy();
			to.m_ContextGroupVersion = (DT)this.m_ContextGroupVersion.Copy();
			to.m_ContextGroupExtensionFlag = (CS)this.m_ContextGroupExtensionFlag.Copy();
			to.m_ContextGroupLocalVersion = (DT)this.m_ContextGroupLocalVersion.Copy();
			to.m_ContextGroupExtensionCreatorUID = (UI)this.m_ContextGroupExtensionCreatorUID.Copy();
			return to;
		}

		/// <summary>
		/// Create a duplicate of this instance
		/// </summary>
		/// <returns></returns>
		public object Copy()
		{
			// The fresh Item's constructor sets up all fields, and CopyTo then overwrites every
			// one of them.
			return CopyTo(new Item());
		}

		#endregion

		#region DoWrite Method

		/// <summary>
		/// Write the basic item to a Sequence
		/// </summary>
		/// <param name="outputMsg">The Sequence into which this item will be written.</param>
		public void DoWrite(Sequence outputMsg)
		{
			// Elements flagged DontSend are never written, whatever values they hold.
			if (m_CodeValue.Mandatory != Mandatories.DontSend)
			{
				// A ReqEmpty element is written even with zero values. Any other element is
				// written only when it holds at least one value, so unset optional elements are
				// left out entirely.
				if (m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0)
					outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
			}

			if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
			{
				if (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0)
					outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
			}

			if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
			{
				if (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0)
					outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
			}

			if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
			{
				if (m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0)
					outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
			}

			if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0)
					outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
			}

			if (m_MappingResource.Mandatory != Mandatories.DontSend)
			{
				if (m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0)
					outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
			}

			if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0)
					outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
			}

			if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0)
					outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
			}

			if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0)
					outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
			}

			if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0)
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
			}
		}

		#endregion

		#region Read Methods

		private void ReadGroup0008(Group group)
		{
			System.Type[] validTypes;
			// Elements whose tag is not one of the cases below are skipped without error.
			foreach (DataElementBase dataElement in group)
			{
				ushort element = (ushort)dataElement.Tag.Element;
				switch (element)
				{
					case 0x0100:
						validTypes = new System.Type[] {	typeof(SH)};
						// The element is accepted only when its type is in validTypes. Fields for
						// tags absent from the input keep whatever value they had before Read was
						// called.
						SetDataElement(ref m_CodeValue, dataElement, validTypes);
						break;
					case 0x0102:
						validTypes = new System.Type[] {	typeof(SH)};
						SetDataElement(ref m_CodingSchemeDesignator, dataElement, validTypes);
						break;
					case 0x0103:
						validTypes = new System.Type[] {	typeof(SH)};
						SetDataElement(ref m_CodingSchemeVersion, dataElement, validTypes);
						break;
					case 0x0104:
						validTypes = new System.Type[] {	typeof(LO)};
						SetDataElement(ref m_CodeMeaning, dataElement, validTypes);
						break;
					case 0x010F:
						validTypes = new System.Type[] {	typeof(CS)};
						SetDataElement(ref m_ContextIdentifier, dataElement, validTypes);
						break;
					case 0x0105:
						validTypes = new System.Type[] {	typeof(CS)};
						SetDataElement(ref m_MappingResource, dataElement, validTypes);
						break;
					case 0x0106:
						validTypes = new System.Type[] {	typeof(DT)};
						SetDataElement(ref m_ContextGroupVersion, dataElement, validTypes);
						break;
					case 0x010B:
						validTypes = new System.Type[] {	typeof(CS)};
						SetDataElement(ref m_ContextGroupExtensionFlag, dataElement, validTypes);
						break;
					case 0x0107:
						validTypes = new System.Type[] {	typeof(DT)};
						SetDataElement(ref m_ContextGroupLocalVersion, dataElement, validTypes);
						break;
					case 0x010D:
						validTypes = new System.Type[] {	typeof(UI)};
						SetDataElement(ref m_ContextGroupExtensionCreatorUID, dataElement, validTypes);
						break;
				}
			}
		}

		/// <summary>
		/// Read a Sequence Item from a Sequence.
		/// </summary>
		/// <param name="inputMsg">The Sequence from which this item is to be read.</param>
		public void Read(Sequence inputMsg)
		{
			// Only group 0008 is read. Elements in any other group are ignored.
			foreach (Group group in inputMsg)
			{
				ushort groupNumber = group.GroupNumber;
				switch (groupNumber)
				{
					case 0x0008:
						ReadGroup0008(group);
						break;
				}
			}
		}

		#endregion

		#region Validate Method

		/// <summary>
		/// Validate to see if all mandatory fields have been set
		/// </summary>
		public void Validate()
		{
			// The calls run in a fixed order with no catch, so the first element whose check
			// throws stops the rest from being checked.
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

		#endregion

	}

	#endregion


	#region Collection

	/// <summary>
	/// Represents an encapsulation of the ConceptCodeSequence sequence.
	/// </summary>
	public class Collection
	{
		ArrayList m_Items = new ArrayList();
		private LorbeRio.Common.Lib.DataElement.Mandatories m_Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Unspecified;

		#region Access Methods

		/// <summary>Get / modify a Sequence Item for the ConceptCodeSequence sequence</summary>
		/// <param name="index">Index of item in list</param>
		/// <exception cref="System.ArgumentOutOfRangeException">The index is outside the range of the collection.</exception>
				public Item this[int index] 
				{
					get 
					{ 
						// The bounds are checked here so that a bad index gives a message naming
						// this sequence and the index. For example, index 2 on a list of two items
						// throws.
						if(index < 0 || index >= m_Items.Count )
						{
							string message = string.Format("Sequence ConceptCodeSequence element #{0} does not exist",index.ToString());
							throw new ArgumentOutOfRangeException("index",index,message);
						}
						return (Item)m_Items[index] ;
					}
					set 
					{
						// Setting a value can only replace an existing item. Use Append to grow
						// the list.
						if(index < 0 || index >= m_Items.Count )
						{
							string message = string.Format("Sequence ConceptCodeSequence element #{0} does not exist",index.ToString());
							throw new ArgumentOutOfRangeException("index",index,message);
						}
						m_Items[index] = value ;
					}
				}
		/// <summary>
		/// Gets or modifies the mandatory flag.
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.Mandatories Mandatory { get { return m_Mandatory; } set { m_Mandatory = value; } }

		/// <summary>Appends a Sequence Item to the list</summary>
		public Item Append() 
			{
				// A new Item starts with every element empty and Optional.
				Item item = new Item();
				return Append(item); 
			}
		/// <summary>Appends a Sequence Item to the list</summary>
		public Item Append(Item value) 
		{
			// The item is stored by reference, not copied, so later changes the caller makes to it
			// show up in the collection.
			m_Items.Add(value) ; 
			return value ; 
		}

		/// <summary>Gets the count of the number of Sequence Items in the list</summary>
		public int Count { get { return m_Items.Count ; } }

		#endregion

		#region Dump Method

		/// <summary>
		/// Dumps the contents as a string.
		/// </summary>
		/// <param name="margin">A marginal string to be prepended to each line and indented when displayed. Typically a tab character.</param>
		/// <returns>The resulting string.</returns>
		public string Dump(string margin)
		{
			// Any exception while building the text is logged when the Error4 level is enabled.
			// The caller then gets a marker string instead of an exception.
			try
			{
				StringBuilder memo = new StringBuilder();
				memo.Append(margin + "ConceptCodeSequence" + "\r\n");
				int index = 0;
				foreach (LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptCodeSequence.Item item in m_Items)
				{
					// Items are numbered from 0 in list order. Each item's own text is indented
					// one level deeper than its header line.
					memo.Append(margin + "  Item " + index.ToString() + "\r\n");
					index++;
					memo.Append(margin + "  " + item.Dump(margin + "    "));
				}
				return memo.ToString();
			}
			catch (Exception e)
			{
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
					LogMsg.Error(LogInfo.Subsystem, e);

				return "*** Dump Error ***";
			}
		}
		#endregion

		#region Validate Method

		/// <summary>
		/// Validate to see if all mandatory fields have been set
		/// </summary>
		/// <exception cref="ApplicationException">A mandatory field is in an illegal state.</exception>
		public void Validate()
		{
			// The loop stops at the first item whose Validate throws, so later items are not
			// checked.
			int count = m_Items.Count;
			for (int index = 0; index < count; ++index)
			{
				this[index].Validate();
			}
		}

		#endregion

		#region Read Methods

		/// <summary>
		/// Read an item of a specific sequence type from the Sequence
		/// </summary>
		/// <param name="inputSq">The Sequence from which to read a specific Sequence item</param>
		public void Read(SQ inputSq)
		{
			Item item;
			// Items are appended, and existing ones are never cleared first. Reading twice into
			// one Collection doubles the list.
			foreach (Sequence sequence in inputSq)
			{
				item = new Item();
				item.Read(sequence);
				m_Items.Add(item);
			}
		}

		#endregion

		#region Write Methods

		/// <summary>
		/// Write all Sequence items to an SQ instance
		/// </summary>
		/// <param name="outputSq">The SQ sequence to receive the items.</param>
		public void Write(SQ outputSq)
		{
			// Items are written in list order, each as a separate sequence item.
			foreach (Item item in m_Items)
			{
				item.Write(outputSq);
			}
		}

		/// <summary>
		/// Write all Sequence items to a Sequence
		/// </summary>
		/// <param name="outputMsg">The Sequence to receive the items.</param>
		public void Write(Sequence outputMsg)
		{
			// A new SQ is always built and then replaces any existing ConceptCodeSequence in
			// outputMsg. An empty collection still writes an SQ with no items.
			SQ outputSq = new SQ(DicomTag.ConceptCodeSequence);
			Write(outputSq);
			outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
		}

		#endregion

		#region CopyTo Method

		/// <summary>
		/// Copies this instance to another Collection instance
		/// </summary>
		/// <param name="to">The instance to receive the items from this instance</param>
		/// <returns>Returns the new instance.</returns>
		public Collection CopyTo(Collection to) 
			{
				LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptCodeSequence.Item temp;
				// Items are appended to whatever the target already holds. Copying into a
				// non-empty Collection keeps its old items ahead of the copies.
				foreach (LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptCodeSequence.Item item in m_Items)
				{
					// Each item is copied through Item.Copy, so the target does not share Item
					// instances with this collection.
					temp = (LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptCodeSequence.Item) item.Copy();
					to.m_Items.Add(temp);
				}
				return to;
			}

		/// <summary>
		/// Creates a copy of this instance.
		/// </summary>
		/// <returns>Returns the new instance.</returns>
		public Collection Copy()
			{
				// Only the items are carried over. The new Collection keeps its default Mandatory
				// value of Unspecified.
				return CopyTo(new Collection());
			}
		#endregion

		/// <summary>Clears all Sequence Items in the list</summary>
		public void Clear()	{ m_Items.Clear() ; }

		#region Enumerator

		/// <summary>
		/// Provides an enumerator for the array of sequence items.
		/// </summary>
		public class Enumerator
		{
			int nIndex;
			Collection m_Collection;
			
			/// <summary>
			/// Initializes a new instance of the <see cref="Enumerator"/> class
			/// enumerating a specific <see cref="Collection"/>.
			/// </summary>
			/// <param name="collection">The collection to be enumerated.</param>
			public Enumerator(Collection collection) 
			{
				m_Collection = collection ;
				// The index starts at -1, so the first MoveNext moves to item 0. Reading Current
				// before MoveNext, or after MoveNext has returned false, throws through the
				// indexer's bounds check.
				nIndex = -1 ;
			}
			/// <summary>
			/// Moves to the next element in the enumeration.
			/// </summary>
			/// <returns></returns>
			public bool MoveNext() 
			{
				nIndex ++ ;
				// Count is read on every call, so items appended during enumeration are visited
				// too.
				return( nIndex < m_Collection.Count ) ;
			}
			
			/// <summary>
			/// Gets the current <see cref="Item"/>.
			/// </summary>
			public Item Current 
			{
				get 
				{
					return m_Collection[nIndex] ;
				}
			}
		}

		/// <summary>
		/// Gets an enumerator for the array of sequence items.
		/// </summary>
		/// <returns></returns>
		public Collection.Enumerator GetEnumerator() 
		{
			// This method and the nested Enumerator's MoveNext and Current let foreach work on a
			// Collection without IEnumerable.
			return new Collection.Enumerator(this) ;
		}

		#endregion
	}

	#endregion

}
