/*
 * Holds one InstitutionCodeSequence item as ten code fields, each a typed data element bound to a
 * group 0x0008 tag when the constructor runs Create. Read walks a parsed Sequence, hands group
 * 0x0008 to ReadGroup0008, and routes each element by its element number into the matching field
 * through SetDataElement. Write adds a new entry to an SQ, and DoWrite fills it with those fields
 * whose Mandatory setting and value count call for sending. The Set_ and GetFirst_ methods give
 * string or DicomDateTime access to value 0 of each field, and CopyTo and Copy duplicate all ten
 * fields.
 */
using System;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.OperatorIdentificationSequence.InstitutionCodeSequence
{
	public class Item : ItemBase
	{
        // Public Accessors
        public SH CodeValue
        {
            get { return m_CodeValue; }
        }
        /// <summary>
        /// Calls Empty, then sets Count to 1, then stores the value at index 0, so the field ends
        /// up holding the given value whatever it held before. Every other Set_ method here follows
        /// the same three steps.
        /// </summary>
        public void Set_CodeValue(string value)
        {
            m_CodeValue.Empty();
            m_CodeValue.Count = 1;
            m_CodeValue[0] = value;
        }
        /// <summary>
        /// Returns defaultValue when the field has no values, for example right after Create or
        /// when Read found no element 0x0100. Otherwise it returns value 0, and any further values
        /// are ignored.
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
        /// Throws ApplicationException on an empty field instead of returning a default. Callers
        /// that cannot be sure the element was read should use the overload that takes a default.
        /// </summary>
        public string GetFirst_CodeValue()
        {
            if (m_CodeValue.Count == 0)
            {
                throw new System.ApplicationException("CodeValue is empty");
            }
            return m_CodeValue[0];
        }
        public SH CodingSchemeDesignator
        {
            get { return m_CodingSchemeDesignator; }
        }
        public void Set_CodingSchemeDesignator(string value)
        {
            m_CodingSchemeDesignator.Empty();
            m_CodingSchemeDesignator.Count = 1;
            m_CodingSchemeDesignator[0] = value;
        }
        /// <summary>
        /// With a designator read as two values, this returns only the first;
        /// Set_CodingSchemeDesignator would collapse the field to one value.
        /// </summary>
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
                throw new System.ApplicationException("CodingSchemeDesignator is empty");
            }
            return m_CodingSchemeDesignator[0];
        }
        /// <summary>
        /// Like CodeValue and CodingSchemeDesignator, this field uses the SH element type;
        /// CodeMeaning below uses LO and the context fields use CS, DT and UI.
        /// </summary>
        public SH CodingSchemeVersion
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
                throw new System.ApplicationException("CodingSchemeVersion is empty");
            }
            return m_CodingSchemeVersion[0];
        }
        /// <summary>
        /// Only CodeMeaning is stored as LO; its accessors otherwise match the SH fields.
        /// </summary>
        public LO CodeMeaning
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
                throw new System.ApplicationException("CodeMeaning is empty");
            }
            return m_CodeMeaning[0];
        }
        /// <summary>
        /// ContextIdentifier, MappingResource and ContextGroupExtensionFlag share the CS element
        /// type but are bound to different element numbers in Create.
        /// </summary>
        public CS ContextIdentifier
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
                throw new System.ApplicationException("ContextIdentifier is empty");
            }
            return m_ContextIdentifier[0];
        }
        public CS MappingResource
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
                throw new System.ApplicationException("MappingResource is empty");
            }
            return m_MappingResource[0];
        }
        /// <summary>
        /// This field and ContextGroupLocalVersion are DT elements, so their setters and getters
        /// take and return DicomDateTime instead of string.
        /// </summary>
        public DT ContextGroupVersion
        {
            get { return m_ContextGroupVersion; }
        }
        public void Set_ContextGroupVersion(DicomDateTime value)
        {
            m_ContextGroupVersion.Empty();
            m_ContextGroupVersion.Count = 1;
            m_ContextGroupVersion[0] = value;
        }
        /// <summary>
        /// The default is returned unchanged when the field is empty, so a caller passing null gets
        /// null back.
        /// </summary>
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
                throw new System.ApplicationException("ContextGroupVersion is empty");
            }
            return m_ContextGroupVersion[0];
        }
        /// <summary>
        /// The flag is kept as plain text; nothing in this class checks what values it holds.
        /// </summary>
        public CS ContextGroupExtensionFlag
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
                throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
            }
            return m_ContextGroupExtensionFlag[0];
        }
        /// <summary>
        /// Same get and set rules as ContextGroupVersion, applied to the DT field bound to element
        /// 0x0107.
        /// </summary>
        public DT ContextGroupLocalVersion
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
                throw new System.ApplicationException("ContextGroupLocalVersion is empty");
            }
            return m_ContextGroupLocalVersion[0];
        }
        /// <summary>
        /// The only UI field of this item; its accessors work on strings like the SH and CS ones.
        /// </summary>
        public UI ContextGroupExtensionCreatorUID
        {
            get { return m_ContextGroupExtensionCreatorUID; }
        }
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
        public string GetFirst_ContextGroupExtensionCreatorUID()
        {
            if (m_ContextGroupExtensionCreatorUID.Count == 0)
            {
                throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
            }
            return m_ContextGroupExtensionCreatorUID[0];
        }
        // Public Methods
        public Item()
        {
            // Create must run before anything else, because the accessors, Read, DoWrite, CopyTo
            // and Validate all use the fields without null checks.
            Create();
        }
        
        private void Create()
        {
			// Each field is bound to its tag in group 0x0008 and marked Optional. With Optional,
			// DoWrite sends a field only when it holds at least one value.
			m_CodeValue = new SH(new DicomTag(0x0008, 0x0100));
			m_CodeValue.Mandatory = Mandatories.Optional;
			m_CodingSchemeDesignator = new SH(new DicomTag(0x0008, 0x0102));
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
			m_CodingSchemeVersion = new SH(new DicomTag(0x0008, 0x0103));
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
			m_CodeMeaning = new LO(new DicomTag(0x0008, 0x0104));
			m_CodeMeaning.Mandatory = Mandatories.Optional;
			// Element numbers are not in ascending order here (0x010F comes before 0x0105), and
			// DoWrite adds the fields in this same order.
			m_ContextIdentifier = new CS(new DicomTag(0x0008, 0x010F));
			m_ContextIdentifier.Mandatory = Mandatories.Optional;
			m_MappingResource = new CS(new DicomTag(0x0008, 0x0105));
			m_MappingResource.Mandatory = Mandatories.Optional;
			m_ContextGroupVersion = new DT(new DicomTag(0x0008, 0x0106));
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionFlag = new CS(new DicomTag(0x0008, 0x010B));
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
			m_ContextGroupLocalVersion = new DT(new DicomTag(0x0008, 0x0107));
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionCreatorUID = new UI(new DicomTag(0x0008, 0x010D));
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
        }
        
        public void Write(SQ outputSq)
        {
			// AddItem makes a new entry inside outputSq, so each call adds exactly one entry.
			// Collection.Write relies on this to write one entry per Item.
			Sequence outputMsg = outputSq.AddItem();
			DoWrite(outputMsg);
        }
        
        public string Dump(string margin)
        {
			return "Unimplemented";
        }
        
        public Item CopyTo(Item to)
        {
            // Each field of to is replaced by the result of this item's field Copy, cast back to
            // its element type; the cast throws InvalidCastException if Copy returns another type.
            to.m_CodeValue = (SH)m_CodeValue.Copy();
            to.m_CodingSchemeDesignator = (SH)m_CodingSchemeDesignator.Copy();
            to.m_CodingSchemeVersion = (SH)m_CodingSchemeVersion.Copy();
            to.m_CodeMeaning = (LO)m_CodeMeaning.Copy();
            to.m_ContextIdentifier = (CS)m_ContextIdentifier.Copy();
            to.m_MappingResource = (CS)m_MappingResource.Copy();
            to.m_ContextGroupVersion = (DT)m_ContextGroupVersion.Copy();
            to.m_ContextGroupExtensionFlag = (CS)m_ContextGroupExtensionFlag.Copy();
            to.m_ContextGroupLocalVersion = (DT)m_ContextGroupLocalVersion.Copy();
            to.m_ContextGroupExtensionCreatorUID = (UI)m_ContextGroupExtensionCreatorUID.Copy();
            return to;
        }
        
        public object Copy()
        {
            // new Item() first runs Create, and CopyTo then overwrites every field it made. The
            // result is typed object, which Collection.CopyTo stores in its ArrayList as is.
            return CopyTo(new Item());
        }
        
        public void DoWrite(Sequence outputMsg)
        {
			// Each field has three cases. DontSend is never written. ReqEmpty is written even with
			// Count 0. Any other setting is written only when Count > 0. For example, an Optional
			// CodeValue with no values is skipped, and one set through Set_CodeValue is added with
			// DupFlag.Replace.
			if( m_CodeValue.Mandatory != Mandatories.DontSend ) {
				if (m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0 ) {
					outputMsg.Add( m_CodeValue, Sequence.DupFlag.Replace );
				}
			}

			if( m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend ) {
				if (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0 ) {
					outputMsg.Add( m_CodingSchemeDesignator, Sequence.DupFlag.Replace );
				}
			}

			if( m_CodingSchemeVersion.Mandatory != Mandatories.DontSend ) {
				if (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0 ) {
					outputMsg.Add( m_CodingSchemeVersion, Sequence.DupFlag.Replace );
				}
			}

			if( m_CodeMeaning.Mandatory != Mandatories.DontSend ) {
				if (m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0 ) {
					outputMsg.Add( m_CodeMeaning, Sequence.DupFlag.Replace );
				}
			}

			if( m_ContextIdentifier.Mandatory != Mandatories.DontSend ) {
				if (m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0 ) {
					outputMsg.Add( m_ContextIdentifier, Sequence.DupFlag.Replace );
				}
			}

			if( m_MappingResource.Mandatory != Mandatories.DontSend ) {
				if (m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0 ) {
					outputMsg.Add( m_MappingResource, Sequence.DupFlag.Replace );
				}
			}

			// The DT fields follow the same send rules; the DicomDateTime values travel inside the
			// element object.
			if( m_ContextGroupVersion.Mandatory != Mandatories.DontSend ) {
				if (m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0 ) {
					outputMsg.Add( m_ContextGroupVersion, Sequence.DupFlag.Replace );
				}
			}

			if( m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend ) {
				if (m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0 ) {
					outputMsg.Add( m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace );
				}
			}

			if( m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend ) {
				if (m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0 ) {
					outputMsg.Add( m_ContextGroupLocalVersion, Sequence.DupFlag.Replace );
				}
			}

			if( m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend ) {
				if (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0 ) {
					outputMsg.Add( m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace );
				}
			}
        }
        
        private void ReadGroup0008(Group group)
        {
			// Element numbers not listed in the switch match no case, so unknown elements in group
			// 0x0008 are passed over without error.
			foreach (DataElementBase dataElement in group)
			{
				switch(dataElement.Tag.Element)
				{
					case (ushort)0x0100:
					{
						// expectedDataType lists the element class accepted for this tag. The
						// field goes by ref, which lets SetDataElement assign a different element
						// object to it.
						System.Type[] expectedDataType = { typeof(SH)};
						SetDataElement(ref m_CodeValue, dataElement , expectedDataType);
					}
					break;
					case (ushort)0x0102:
					{
						System.Type[] expectedDataType = { typeof(SH)};
						SetDataElement(ref m_CodingSchemeDesignator, dataElement , expectedDataType);
					}
					break;
					case (ushort)0x0103:
					{
						System.Type[] expectedDataType = { typeof(SH)};
						SetDataElement(ref m_CodingSchemeVersion, dataElement , expectedDataType);
					}
					break;
					case (ushort)0x0104:
					{
						System.Type[] expectedDataType = { typeof(LO)};
						SetDataElement(ref m_CodeMeaning, dataElement , expectedDataType);
					}
					break;
					case (ushort)0x010F:
					{
						System.Type[] expectedDataType = { typeof(CS)};
						SetDataElement(ref m_ContextIdentifier, dataElement , expectedDataType);
					}
					break;
					case (ushort)0x0105:
					{
						System.Type[] expectedDataType = { typeof(CS)};
						SetDataElement(ref m_MappingResource, dataElement , expectedDataType);
					}
					break;
					case (ushort)0x0106:
					{
						// DT is the accepted type for both version fields, elements 0x0106 and
						// 0x0107.
						System.Type[] expectedDataType = { typeof(DT)};
						SetDataElement(ref m_ContextGroupVersion, dataElement , expectedDataType);
					}
					break;
					case (ushort)0x010B:
					{
						System.Type[] expectedDataType = { typeof(CS)};
						SetDataElement(ref m_ContextGroupExtensionFlag, dataElement , expectedDataType);
					}
					break;
					case (ushort)0x0107:
					{
						System.Type[] expectedDataType = { typeof(DT)};
						SetDataElement(ref m_ContextGroupLocalVersion, dataElement , expectedDataType);
					}
					break;
					case (ushort)0x010D:
					{
						System.Type[] expectedDataType = { typeof(UI)};
						SetDataElement(ref m_ContextGroupExtensionCreatorUID, dataElement , expectedDataType);
					}
					break;
				}
			}
        }
        
        public void Read(Sequence inputMsg) 
        {
			// Only group 0x0008 is handled; groups with other numbers are skipped. Read does not
			// reset the fields first, so fields with no element in inputMsg keep their earlier
			// values.
			foreach (Group group in inputMsg)
			{
                switch (group.GroupNumber)
                {
                    case (ushort)0x0008:
				        ReadGroup0008(group);
				        break;
                }
			}
        }
        
        public void Validate()
        {
            // Runs ValidateCount on all ten fields in declaration order; Collection.Validate calls
            // this once per item.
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
        
        // Private Attributes
        private SH m_CodeValue;
        /// <summary>
        /// Each field is assigned in Create and may later be replaced by SetDataElement during
        /// Read, or by CopyTo on a target item.
        /// </summary>
        private SH m_CodingSchemeDesignator;
        private SH m_CodingSchemeVersion;
        private LO m_CodeMeaning;
        private CS m_ContextIdentifier;
        private CS m_MappingResource;
        private DT m_ContextGroupVersion;
        private CS m_ContextGroupExtensionFlag;
        private DT m_ContextGroupLocalVersion;
        private UI m_ContextGroupExtensionCreatorUID;
    }
}
