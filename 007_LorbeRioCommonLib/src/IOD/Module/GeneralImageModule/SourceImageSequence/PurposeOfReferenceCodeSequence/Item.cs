using System;
using LorbeRio.Common.Lib.DataElement;
namespace LorbeRio.Common.Lib.IOD.Module.GeneralImageModule.SourceImageSequence.PurposeOfReferenceCodeSequence
{
    /// <summary>
    /// class definition for item PurposeOfReferenceCodeSequence
    /// </summary>
    public class Item : ItemBase
    {
        /// <summary>
        /// The getter hands out the live element object, so changes made through it are what
        /// DoWrite later sends. The field is null until Create has run.
        /// </summary>
        private SH m_CodeValue;

        /// <summary>
        /// created from Code Value definition
        /// <para>Code value</para>
        /// </summary>
        public SH CodeValue
        {
            get
            {
                return m_CodeValue;
            }
        }

        /// <summary>
        /// sets only one value in the default value version of CodeValue
        /// <para>Code value</para>
        /// </summary>
        public void Set_CodeValue(string value)
        {
            // Calling Empty and then setting Count to 1 leaves exactly one value. Any earlier
            // values, including ones filled in by Read, are dropped rather than added to.
            m_CodeValue.Empty();
            m_CodeValue.Count = 1;

            // The value is stored as given. A null or empty string is not rejected here.
            m_CodeValue[0] = value;
        }

        /// <summary>
        /// returns first value in the default value version of CodeValue
        /// <para>Code value</para>
        /// </summary>
        public string GetFirst_CodeValue(string defaultValue)
        {
            // A count of zero means nothing was set or read for this element. In that case the
            // caller's default is returned instead of an exception being thrown.
            if (m_CodeValue.Count == 0)
                return defaultValue;

            return m_CodeValue[0];
        }

        /// <summary>
        /// returns first value in the default value version of CodeValue
        /// <para>Code value</para>
        /// </summary>
        public string GetFirst_CodeValue()
        {
            // This overload throws ApplicationException when the element is empty. Use the
            // defaultValue overload where a missing value is a normal case.
            if (m_CodeValue.Count == 0)
                throw new ApplicationException("CodeValue is empty");

            return m_CodeValue[0];
        }

        private SH m_CodingSchemeDesignator;

        /// <summary>
        /// created from Coding Scheme Designator definition
        /// <para>The values or mnemonics representing the scheme
        /// in which the code is defined.</para>
        /// </summary>
        public SH CodingSchemeDesignator
        {
            get
            {
                return m_CodingSchemeDesignator;
            }
        }

        /// <summary>
        /// sets only one value in the default value version of CodingSchemeDesignator
        /// <para>The values or mnemonics representing the scheme
        /// in which the code is defined.</para>
        /// </summary>
        public void Set_CodingSchemeDesignator(string value)
        {
            // Same replace-not-append rule as Set_CodeValue: after this call the element holds one
            // value.
            m_CodingSchemeDesignator.Empty();
            m_CodingSchemeDesignator.Count = 1;

            m_CodingSchemeDesignator[0] = value;
        }

        /// <summary>
        /// returns first value in the default value version of CodingSchemeDesignator
        /// <para>The values or mnemonics representing the scheme
        /// in which the code is defined.</para>
        /// </summary>
        public string GetFirst_CodingSchemeDesignator(string defaultValue)
        {
            // Returns only the first value. Any further values the element holds after a Read are
            // ignored.
            if (m_CodingSchemeDesignator.Count == 0)
                return defaultValue;

            return m_CodingSchemeDesignator[0];
        }

        /// <summary>
        /// returns first value in the default value version of CodingSchemeDesignator
        /// <para>The values or mnemonics representing the scheme
        /// in which the code is defined.</para>
        /// </summary>
        public string GetFirst_CodingSchemeDesignator()
        {
            // Throws ApplicationException when nothing was set or read.
            if (m_CodingSchemeDesignator.Count == 0)
                throw new ApplicationException("CodingSchemeDesignator is empty");

            return m_CodingSchemeDesignator[0];
        }

        private SH m_CodingSchemeVersion;

        /// <summary>
        /// created from Coding Scheme Version definition
        /// <para>The version of the coding scheme from which
        /// this Code Value is derived.</para>
        /// </summary>
        public SH CodingSchemeVersion
        {
            get
            {
                return m_CodingSchemeVersion;
            }
        }

        /// <summary>
        /// sets only one value in the default value version of CodingSchemeVersion
        /// <para>The version of the coding scheme from which
        /// this Code Value is derived.</para>
        /// </summary>
        public void Set_CodingSchemeVersion(string value)
        {
            m_CodingSchemeVersion.Empty();
            m_CodingSchemeVersion.Count = 1;

            m_CodingSchemeVersion[0] = value;
        }

        /// <summary>
        /// returns first value in the default value version of CodingSchemeVersion
        /// <para>The version of the coding scheme from which
        /// this Code Value is derived.</para>
        /// </summary>
        public string GetFirst_CodingSchemeVersion(string defaultValue)
        {
            if (m_CodingSchemeVersion.Count == 0)
                return defaultValue;

            return m_CodingSchemeVersion[0];
        }

        /// <summary>
        /// returns first value in the default value version of CodingSchemeVersion
        /// <para>The version of the coding scheme from which
        /// this Code Value is derived.</para>
        /// </summary>
        public string GetFirst_CodingSchemeVersion()
        {
            if (m_CodingSchemeVersion.Count == 0)
                throw new ApplicationException("CodingSchemeVersion is empty");

            return m_CodingSchemeVersion[0];
        }

        /// <summary>
        /// Code Meaning is held as LO rather than SH like the three code fields above. It is
        /// written and read under element 0x0104.
        /// </summary>
        private LO m_CodeMeaning;

        /// <summary>
        /// created from Code Meaning definition
        /// <para>A human readable meaning of the code.</para>
        /// </summary>
        public LO CodeMeaning
        {
            get
            {
                return m_CodeMeaning;
            }
        }

        /// <summary>
        /// sets only one value in the default value version of CodeMeaning
        /// <para>A human readable meaning of the code.</para>
        /// </summary>
        public void Set_CodeMeaning(string value)
        {
            // Leaves exactly one value and drops any earlier ones.
            m_CodeMeaning.Empty();
            m_CodeMeaning.Count = 1;

            m_CodeMeaning[0] = value;
        }

        /// <summary>
        /// returns first value in the default value version of CodeMeaning
        /// <para>A human readable meaning of the code.</para>
        /// </summary>
        public string GetFirst_CodeMeaning(string defaultValue)
        {
            if (m_CodeMeaning.Count == 0)
                return defaultValue;

            return m_CodeMeaning[0];
        }

        /// <summary>
        /// returns first value in the default value version of CodeMeaning
        /// <para>A human readable meaning of the code.</para>
        /// </summary>
        public string GetFirst_CodeMeaning()
        {
            if (m_CodeMeaning.Count == 0)
                throw new ApplicationException("CodeMeaning is empty");

            return m_CodeMeaning[0];
        }

        /// <summary>
        /// Context Identifier and the other coded fields below use CS. Their tags are 0x010F,
        /// 0x0105 and 0x010B, so they are not in numeric tag order here or in Create.
        /// </summary>
        private CS m_ContextIdentifier;

        /// <summary>
        /// created from Context Identifier definition
        /// <para>The context identifier does not encode any information
        /// about the resource and version, but encodes agreed membership
        /// of a coded group for the purpose of uniquely referencing a
        /// group by some text identifier.</para>
        /// </summary>
        public CS ContextIdentifier
        {
            get
            {
                return m_ContextIdentifier;
            }
        }

        /// <summary>
        /// sets only one value in the default value version of ContextIdentifier
        /// <para>The context identifier does not encode any information
        /// about the resource and version, but encodes agreed membership
        /// of a coded group for the purpose of uniquely referencing a
        /// group by some text identifier.</para>
        /// </summary>
        public void Set_ContextIdentifier(string value)
        {
            // Leaves exactly one value. The text is not checked against any set of allowed codes
            // here.
            m_ContextIdentifier.Empty();
            m_ContextIdentifier.Count = 1;

            m_ContextIdentifier[0] = value;
        }

        /// <summary>
        /// returns first value in the default value version of ContextIdentifier
        /// <para>The context identifier does not encode any information
        /// about the resource and version, but encodes agreed membership
        /// of a coded group for the purpose of uniquely referencing a
        /// group by some text identifier.</para>
        /// </summary>
        public string GetFirst_ContextIdentifier(string defaultValue)
        {
            if (m_ContextIdentifier.Count == 0)
                return defaultValue;

            return m_ContextIdentifier[0];
        }

        /// <summary>
        /// returns first value in the default value version of ContextIdentifier
        /// <para>The context identifier does not encode any information
        /// about the resource and version, but encodes agreed membership
        /// of a coded group for the purpose of uniquely referencing a
        /// group by some text identifier.</para>
        /// </summary>
        public string GetFirst_ContextIdentifier()
        {
            if (m_ContextIdentifier.Count == 0)
                throw new ApplicationException("ContextIdentifier is empty");

            return m_ContextIdentifier[0];
        }

        private CS m_MappingResource;

        /// <summary>
        /// created from Mapping Resource definition
        /// <para>Identification of the resource in which the code is
        /// proposed as an extension (identified in a preceding sequence
        /// item by Coding Scheme Designator (0008,0102) and Coding Scheme
        /// Version (0008,0103) if the context group contains any extension
        /// codes.</para>
        /// </summary>
        public CS MappingResource
        {
            get
            {
                return m_MappingResource;
            }
        }

        /// <summary>
        /// sets only one value in the default value version of MappingResource
        /// <para>Identification of the resource in which the code is
        /// proposed as an extension (identified in a preceding sequence
        /// item by Coding Scheme Designator (0008,0102) and Coding Scheme
        /// Version (0008,0103) if the context group contains any extension
        /// codes.</para>
        /// </summary>
        public void Set_MappingResource(string value)
        {
            m_MappingResource.Empty();
            m_MappingResource.Count = 1;

            m_MappingResource[0] = value;
        }

        /// <summary>
        /// returns first value in the default value version of MappingResource
        /// <para>Identification of the resource in which the code is
        /// proposed as an extension (identified in a preceding sequence
        /// item by Coding Scheme Designator (0008,0102) and Coding Scheme
        /// Version (0008,0103) if the context group contains any extension
        /// codes.</para>
        /// </summary>
        public string GetFirst_MappingResource(string defaultValue)
        {
            if (m_MappingResource.Count == 0)
                return defaultValue;

            return m_MappingResource[0];
        }

        /// <summary>
        /// returns first value in the default value version of MappingResource
        /// <para>Identification of the resource in which the code is
        /// proposed as an extension (identified in a preceding sequence
        /// item by Coding Scheme Designator (0008,0102) and Coding Scheme
        /// Version (0008,0103) if the context group contains any extension
        /// codes.</para>
        /// </summary>
        public string GetFirst_MappingResource()
        {
            if (m_MappingResource.Count == 0)
                throw new ApplicationException("MappingResource is empty");

            return m_MappingResource[0];
        }

        /// <summary>
        /// DT elements hold DicomDateTime values, so the setters and getters for this field take
        /// and return DicomDateTime instead of string.
        /// </summary>
        private DT m_ContextGroupVersion;

        /// <summary>
        /// created from Context Group Version definition
        /// <para>Version of the Context Group from which the Code Value
        /// is derived.</para>
        /// </summary>
        public DT ContextGroupVersion
        {
            get
            {
                return m_ContextGroupVersion;
            }
        }

        /// <summary>
        /// sets only one value in the default value version of ContextGroupVersion
        /// <para>Version of the Context Group from which the Code Value
        /// is derived.</para>
        /// </summary>
        public void Set_ContextGroupVersion(DicomDateTime value)
        {
            // Leaves exactly one DicomDateTime value and drops any earlier ones.
            m_ContextGroupVersion.Empty();
            m_ContextGroupVersion.Count = 1;

            m_ContextGroupVersion[0] = value;
        }

        /// <summary>
        /// returns first value in the default value version of ContextGroupVersion
        /// <para>Version of the Context Group from which the Code Value
        /// is derived.</para>
        /// </summary>
        public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
        {
            // The defaultValue is passed back unchanged when the element has no values.
            if (m_ContextGroupVersion.Count == 0)
                return defaultValue;

            return m_ContextGroupVersion[0];
        }

        /// <summary>
        /// returns first value in the default value version of ContextGroupVersion
        /// <para>Version of the Context Group from which the Code Value
        /// is derived.</para>
        /// </summary>
        public DicomDateTime GetFirst_ContextGroupVersion()
        {
            if (m_ContextGroupVersion.Count == 0)
                throw new ApplicationException("ContextGroupVersion is empty");

            return m_ContextGroupVersion[0];
        }

        /// <summary>
        /// The summary describes Y and N values, but the setter below stores any string without
        /// checking it.
        /// </summary>
        private CS m_ContextGroupExtensionFlag;

        /// <summary>
        /// created from Context Group Extension Flag definition
        /// <para>Indicates whether:  ● Code Value is defined in this
        /// resource (N) ● Code Value is an extension defined by the
        /// application using this sequence (Y)</para>
        /// </summary>
        public CS ContextGroupExtensionFlag
        {
            get
            {
                return m_ContextGroupExtensionFlag;
            }
        }

        /// <summary>
        /// sets only one value in the default value version of ContextGroupExtensionFlag
        /// <para>Indicates whether:  ● Code Value is defined in this
        /// resource (N) ● Code Value is an extension defined by the
        /// application using this sequence (Y)</para>
        /// </summary>
        public void Set_ContextGroupExtensionFlag(string value)
        {
            m_ContextGroupExtensionFlag.Empty();
            m_ContextGroupExtensionFlag.Count = 1;

            m_ContextGroupExtensionFlag[0] = value;
        }

        /// <summary>
        /// returns first value in the default value version of ContextGroupExtensionFlag
        /// <para>Indicates whether:  ● Code Value is defined in this
        /// resource (N) ● Code Value is an extension defined by the
        /// application using this sequence (Y)</para>
        /// </summary>
        public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
        {
            if (m_ContextGroupExtensionFlag.Count == 0)
                return defaultValue;

            return m_ContextGroupExtensionFlag[0];
        }

        /// <summary>
        /// returns first value in the default value version of ContextGroupExtensionFlag
        /// <para>Indicates whether:  ● Code Value is defined in this
        /// resource (N) ● Code Value is an extension defined by the
        /// application using this sequence (Y)</para>
        /// </summary>
        public string GetFirst_ContextGroupExtensionFlag()
        {
            if (m_ContextGroupExtensionFlag.Count == 0)
                throw new ApplicationException("ContextGroupExtensionFlag is empty");

            return m_ContextGroupExtensionFlag[0];
        }

        /// <summary>
        /// Also a DT element, written and read under element 0x0107.
        /// </summary>
        private DT m_ContextGroupLocalVersion;

        /// <summary>
        /// created from Context Group Local Version definition
        /// <para>Version Number assigned by the application while developing
        /// the application extended context group.</para>
        /// </summary>
        public DT ContextGroupLocalVersion
        {
            get
            {
                return m_ContextGroupLocalVersion;
            }
        }

        /// <summary>
        /// sets only one value in the default value version of ContextGroupLocalVersion
        /// <para>Version Number assigned by the application while developing
        /// the application extended context group.</para>
        /// </summary>
        public void Set_ContextGroupLocalVersion(DicomDateTime value)
        {
            m_ContextGroupLocalVersion.Empty();
            m_ContextGroupLocalVersion.Count = 1;

            m_ContextGroupLocalVersion[0] = value;
        }

        /// <summary>
        /// returns first value in the default value version of ContextGroupLocalVersion
        /// <para>Version Number assigned by the application while developing
        /// the application extended context group.</para>
        /// </summary>
        public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
        {
            if (m_ContextGroupLocalVersion.Count == 0)
                return defaultValue;

            return m_ContextGroupLocalVersion[0];
        }

        /// <summary>
        /// returns first value in the default value version of ContextGroupLocalVersion
        /// <para>Version Number assigned by the application while developing
        /// the application extended context group.</para>
        /// </summary>
        public DicomDateTime GetFirst_ContextGroupLocalVersion()
        {
            if (m_ContextGroupLocalVersion.Count == 0)
                throw new ApplicationException("ContextGroupLocalVersion is empty");

            return m_ContextGroupLocalVersion[0];
        }

        /// <summary>
        /// The UID is stored as plain text. Its format is not checked in this class.
        /// </summary>
        private UI m_ContextGroupExtensionCreatorUID;

        /// <summary>
        /// created from Context Group Extension Creator UID definition
        /// <para>Unique Identifier of the implementation or site of the person (University
        /// or Corporation or Hospital) who created the local extensions.</para>
        /// </summary>
        public UI ContextGroupExtensionCreatorUID
        {
            get
            {
                return m_ContextGroupExtensionCreatorUID;
            }
        }

        /// <summary>
        /// sets only one value in the default value version of ContextGroupExtensionCreatorUID
        /// <para>Unique Identifier of the implementation or site of the person (University
        /// or Corporation or Hospital) who created the local extensions.</para>
        /// </summary>
        public void Set_ContextGroupExtensionCreatorUID(string value)
        {
            m_ContextGroupExtensionCreatorUID.Empty();
            m_ContextGroupExtensionCreatorUID.Count = 1;

            m_ContextGroupExtensionCreatorUID[0] = value;
        }

        /// <summary>
        /// returns first value in the default value version of ContextGroupExtensionCreatorUID
        /// <para>Unique Identifier of the implementation or site of the person (University
        /// or Corporation or Hospital) who created the local extensions.</para>
        /// </summary>
        public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
        {
            if (m_ContextGroupExtensionCreatorUID.Count == 0)
                return defaultValue;

            return m_ContextGroupExtensionCreatorUID[0];
        }

        /// <summary>
        /// returns first value in the default value version of ContextGroupExtensionCreatorUID
        /// <para>Unique Identifier of the implementation or site of the person (University
        /// or Corporation or Hospital) who created the local extensions.</para>
        /// </summary>
        public string GetFirst_ContextGroupExtensionCreatorUID()
        {
            if (m_ContextGroupExtensionCreatorUID.Count == 0)
                throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");

            return m_ContextGroupExtensionCreatorUID[0];
        }

        ///<summary>
        /// default constructor
        ///</summary>
        public Item()
        {
            // Create must run before any accessor or setter, because every element field starts as
            // null.
            Create();
        }

        /// <summary>
        /// create all elements, and set their mandatory flag.
        /// </summary>
        private void Create()
        {
            // Each tag packs the group number in the high 16 bits and the element number in the
            // low 16 bits. For example, 0x00080100 is group 0x0008, element 0x0100, which matches
            // the case in ReadGroup0008 and the group routed by Read. Changing a tag here needs
            // the matching change there.
            m_CodeValue = new SH(0x00080100);
            // Every element is Optional, so DoWrite sends it only once it holds at least one
            // value.
            m_CodeValue.Mandatory = Mandatories.Optional;
            m_CodingSchemeDesignator = new SH(0x00080102);
            m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
            m_CodingSchemeVersion = new SH(0x00080103);
            m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
            m_CodeMeaning = new LO(0x00080104);
            m_CodeMeaning.Mandatory = Mandatories.Optional;
            m_ContextIdentifier = new CS(0x0008010F);
            m_ContextIdentifier.Mandatory = Mandatories.Optional;
            m_MappingResource = new CS(0x00080105);
            m_MappingResource.Mandatory = Mandatories.Optional;
            m_ContextGroupVersion = new DT(0x00080106);
            m_ContextGroupVersion.Mandatory = Mandatories.Optional;
            m_ContextGroupExtensionFlag = new CS(0x0008010B);
            m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
            m_ContextGroupLocalVersion = new DT(0x00080107);
            m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
            m_ContextGroupExtensionCreatorUID = new UI(0x0008010D);
            m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
        }

        /// <summary>
        /// Writes the sequence out into IOD style format
        /// </summary>
        public void Write(SQ outputSq)
        {
            // Each call adds a new item to outputSq. Writing the same Item twice produces two
            // sequence items.
            Sequence outputMsg = outputSq.AddItem();
            DoWrite(outputMsg);
        }

        public string Dump(string margin)
        {
            return "Unimplemented";
        }

        /// <summary>
        /// transfer this item's contents to another
        /// </summary>
        /// <param name="to">target of item's contents transfer</param>
        /// <returns>the target item after contents transfer</returns>
        public Item CopyTo(Item to)
        {
            // Each element is copied with Copy so the target does not share element objects with
            // this item. The target's previous elements are replaced wholesale, not merged.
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

        /// <summary>
        /// make a duplicate of this item
        /// </summary>
        /// <returns>copy of the original item</returns>
        public object Copy()
        {
            // new Item() already runs Create. CopyTo then overwrites every one of the freshly
            // created elements.
            return( CopyTo( new Item() ) );
        }

        public void DoWrite( Sequence outputMsg )
        {
            // DontSend suppresses the element entirely, whatever it holds.
            if (m_CodeValue.Mandatory != Mandatories.DontSend)
            {
                // ReqEmpty sends the element even with zero values. Any other flag sends it only
                // when Count is above zero. The non-short-circuit | evaluates both sides, which
                // has no side effect here. DupFlag.Replace overwrites an element with the same tag
                // already in outputMsg instead of adding a second one.
                if ((m_CodeValue.Mandatory == Mandatories.ReqEmpty) | (m_CodeValue.Count > 0))
                    outputMsg.Add( m_CodeValue, Sequence.DupFlag.Replace );
            }

            if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
            {
                if ((m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty) | (m_CodingSchemeDesignator.Count > 0))
                    outputMsg.Add( m_CodingSchemeDesignator, Sequence.DupFlag.Replace );
            }

            if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
            {
                if ((m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty) | (m_CodingSchemeVersion.Count > 0))
                    outputMsg.Add( m_CodingSchemeVersion, Sequence.DupFlag.Replace );
            }

            if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
            {
                if ((m_CodeMeaning.Mandatory == Mandatories.ReqEmpty) | (m_CodeMeaning.Count > 0))
                    outputMsg.Add( m_CodeMeaning, Sequence.DupFlag.Replace );
            }

            if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
            {
                if ((m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty) | (m_ContextIdentifier.Count > 0))
                    outputMsg.Add( m_ContextIdentifier, Sequence.DupFlag.Replace );
            }

            if (m_MappingResource.Mandatory != Mandatories.DontSend)
            {
                if ((m_MappingResource.Mandatory == Mandatories.ReqEmpty) | (m_MappingResource.Count > 0))
                    outputMsg.Add( m_MappingResource, Sequence.DupFlag.Replace );
            }

            if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
            {
                if ((m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty) | (m_ContextGroupVersion.Count > 0))
                    outputMsg.Add( m_ContextGroupVersion, Sequence.DupFlag.Replace );
            }

            if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
            {
                if ((m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty) | (m_ContextGroupExtensionFlag.Count > 0))
                    outputMsg.Add( m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace );
            }

            if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
            {
                if ((m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty) | (m_ContextGroupLocalVersion.Count > 0))
                    outputMsg.Add( m_ContextGroupLocalVersion, Sequence.DupFlag.Replace );
            }

            if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
            {
                if ((m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty) | (m_ContextGroupExtensionCreatorUID.Count > 0))
                    outputMsg.Add( m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace );
            }
        }

        /// <summary>
        /// ReadGroup0008
        /// </summary>
        private void ReadGroup0008( Group group )
        {
            // Elements appear in whatever order the group yields them. A later element with the
            // same number overwrites the field set by an earlier one.
            foreach (DataElementBase element in group)
            {
                // Only the element number is switched on, because Read already routed group 0x0008
                // here.
                switch (element.Tag.Element)
                {
                    case 0x0100: // Code Value
                        // The Type array lists the element types SetDataElement is given for this
                        // field. The ref lets it replace the field object itself.
                        SetDataElement( ref m_CodeValue, element, new Type[]{ typeof( SH ) } );
                        break;

                    case 0x0102: // Coding Scheme Designator
                        SetDataElement( ref m_CodingSchemeDesignator, element, new Type[]{ typeof( SH ) } );
                        break;

                    case 0x0103: // Coding Scheme Version
                        SetDataElement( ref m_CodingSchemeVersion, element, new Type[]{ typeof( SH ) } );
                        break;

                    case 0x0104: // Code Meaning
                        SetDataElement( ref m_CodeMeaning, element, new Type[]{ typeof( LO ) } );
                        break;

                    case 0x010F: // Context Identifier
                        SetDataElement( ref m_ContextIdentifier, element, new Type[]{ typeof( CS ) } );
                        break;

                    case 0x0105: // Mapping Resource
                        SetDataElement( ref m_MappingResource, element, new Type[]{ typeof( CS ) } );
                        break;

                    case 0x0106: // Context Group Version
                        SetDataElement( ref m_ContextGroupVersion, element, new Type[]{ typeof( DT ) } );
                        break;

                    case 0x010B: // Context Group Extension Flag
                        SetDataElement( ref m_ContextGroupExtensionFlag, element, new Type[]{ typeof( CS ) } );
                        break;

                    case 0x0107: // Context Group Local Version
                        SetDataElement( ref m_ContextGroupLocalVersion, element, new Type[]{ typeof( DT ) } );
                        break;

                    case 0x010D: // Context Group Extension Creator UID
                        SetDataElement( ref m_ContextGroupExtensionCreatorUID, element, new Type[]{ typeof( UI ) } );
                        break;

                    // Unknown elements in group 0x0008 are skipped silently.
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Populates this item from a Sequence.
        /// </summary>
        public void Read(Sequence inputMsg)
        {
            // Groups other than 0x0008 are ignored. Fields absent from inputMsg keep their
            // previous contents, so reading into an item that is already filled merges the two.
            foreach (Group group in inputMsg)
            {
                switch (group.GroupNumber)
                {
                    case 0x0008:
                        ReadGroup0008(group);
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Validates this item.
        /// </summary>
        public void Validate()
        {
            // Each element checks only its own value count. Text content and formats are not
            // checked here.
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

    } // End of Item class
}
