using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.PertinentOtherEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence.PurposeOfReferenceCodeSequence
{
/// <summary>
/// One entry of the purpose-of-reference code sequence, holding the ten coded-entry data elements
/// as separate fields that are each read, written, copied and validated in step.
/// </summary>
public class Item : ItemBase
{
        // DicomDataElement CodeValue-----------------------------------
        private SH m_CodeValue;
        /// <summary>
        /// The getter hands out the live element, so changes made through it go straight into this
        /// item and into what DoWrite later sends.
        /// </summary>
        public SH CodeValue
        {
            get { return m_CodeValue; }
        }
        /// <summary>
        /// Set only one value of Multi-valued Data Element CodeValue.
        /// </summary>
        /// <param name="value">Value object to have been set.</param>
        public void Set_CodeValue( string value )
        {
            // Clearing before setting Count to 1 makes the element hold exactly one value,
            // whatever it held before, including values read from a data set.
            m_CodeValue.Empty();
            m_CodeValue.Count = 1;
            m_CodeValue[ 0 ] = value;
        }
        /// <summary>
        /// Gets the first value if Multi-valued Data Element CodeValue.
        /// </summary>
        /// <param name="defaultValue">Initial value of value.</param>
        /// <returns>The first value.</returns>
        public string GetFirst_CodeValue( 
            string defaultValue 
            )
        {
            // With no value present the caller's default is returned, so a missing optional field
            // never throws on this path.
            if(m_CodeValue.Count == 0)
            {
                return defaultValue;
            }

            else
            {
                return m_CodeValue[ 0 ];
            }
        }
        /// <summary>
        /// Gets the first value if Multi-valued Data Element CodeValue.
        /// </summary>
        /// <returns>The first value.</returns>
        public string GetFirst_CodeValue()
        {
            // Unlike the overload that takes a default, this one treats an empty element as an
            // error and throws ApplicationException.
            if(m_CodeValue.Count == 0)
            {
                throw new System.ApplicationException( "CodeValue is empty" );
            }

            else
            {
                return m_CodeValue[ 0 ];
            }
        }
        // DicomDataElement CodingSchemeDesignator-----------------------------------
        private SH m_CodingSchemeDesignator;
        public SH CodingSchemeDesignator
        {
            get { return m_CodingSchemeDesignator; }
        }
        /// <summary>
        /// Set only one value of Multi-valued Data Element CodingSchemeDesignator.
        /// </summary>
        /// <param name="value">Value object to have been set.</param>
        public void Set_CodingSchemeDesignator( string value )
        {
            // Same single-value rule as Set_CodeValue: any earlier values are dropped, leaving
            // Count at 1.
            m_CodingSchemeDesignator.Empty();
            m_CodingSchemeDesignator.Count = 1;
            m_CodingSchemeDesignator[ 0 ] = value;
        }
        /// <summary>
        /// Gets the first value if Multi-valued Data Element CodingSchemeDesignator.
        /// </summary>
        /// <param name="defaultValue">Initial value of value.</param>
        /// <returns>The first value.</returns>
        public string GetFirst_CodingSchemeDesignator( 
            string defaultValue 
            )
        {
            // Returns the caller's default when the element is empty.
            if(m_CodingSchemeDesignator.Count == 0)
            {
                return defaultValue;
            }

            else
            {
                return m_CodingSchemeDesignator[ 0 ];
            }
        }
        /// <summary>
        /// Gets the first value if Multi-valued Data Element CodingSchemeDesignator.
        /// </summary>
        /// <returns>The first value.</returns>
        public string GetFirst_CodingSchemeDesignator()
        {
            // Throws ApplicationException when the element is empty; use the overload with a
            // default where absence is normal.
            if(m_CodingSchemeDesignator.Count == 0)
            {
                throw new System.ApplicationException( "CodingSchemeDesignator is empty" );
            }

            else
            {
                return m_CodingSchemeDesignator[ 0 ];
            }
        }
        // DicomDataElement CodingSchemeVersion-----------------------------------
        private SH m_CodingSchemeVersion;
        public SH CodingSchemeVersion
        {
            get { return m_CodingSchemeVersion; }
        }
        /// <summary>
        /// Set only one value of Multi-valued Data Element CodingSchemeVersion.
        /// </summary>
        /// <param name="value">Value object to have been set.</param>
        public void Set_CodingSchemeVersion( string value )
        {
            // Replaces all earlier values with the single given one.
            m_CodingSchemeVersion.Empty();
            m_CodingSchemeVersion.Count = 1;
            m_CodingSchemeVersion[ 0 ] = value;
        }
        /// <summary>
        /// Gets the first value if Multi-valued Data Element CodingSchemeVersion.
        /// </summary>
        /// <param name="defaultValue">Initial value of value.</param>
        /// <returns>The first value.</returns>
        public string GetFirst_CodingSchemeVersion( 
            string defaultValue 
            )
        {
            // Returns the caller's default when the element is empty.
            if(m_CodingSchemeVersion.Count == 0)
            {
                return defaultValue;
            }

            else
            {
                return m_CodingSchemeVersion[ 0 ];
            }
        }
        /// <summary>
        /// Gets the first value if Multi-valued Data Element CodingSchemeVersion.
        /// </summary>
        /// <returns>The first value.</returns>
        public string GetFirst_CodingSchemeVersion()
        {
            // Throws ApplicationException when the element is empty.
            if(m_CodingSchemeVersion.Count == 0)
            {
                throw new System.ApplicationException( "CodingSchemeVersion is empty" );
            }

            else
            {
                return m_CodingSchemeVersion[ 0 ];
            }
        }
        // DicomDataElement CodeMeaning-----------------------------------
        private LO m_CodeMeaning;
        public LO CodeMeaning
        {
            get { return m_CodeMeaning; }
        }
        /// <summary>
        /// Set only one value of Multi-valued Data Element CodeMeaning.
        /// </summary>
        /// <param name="value">Value object to have been set.</param>
        public void Set_CodeMeaning( string value )
        {
            // Replaces all earlier values with the single given one.
            m_CodeMeaning.Empty();
            m_CodeMeaning.Count = 1;
            m_CodeMeaning[ 0 ] = value;
        }
        /// <summary>
        /// Gets the first value if Multi-valued Data Element CodeMeaning.
        /// </summary>
        /// <param name="defaultValue">Initial value of value.</param>
        /// <returns>The first value.</returns>
        public string GetFirst_CodeMeaning( 
            string defaultValue 
            )
        {
            // Returns the caller's default when the element is empty.
            if(m_CodeMeaning.Count == 0)
            {
                return defaultValue;
            }

            else
            {
                return m_CodeMeaning[ 0 ];
            }
        }
        /// <summary>
        /// Gets the first value if Multi-valued Data Element CodeMeaning.
        /// </summary>
        /// <returns>The first value.</returns>
        public string GetFirst_CodeMeaning()
        {
            // Throws ApplicationException when the element is empty.
            if(m_CodeMeaning.Count == 0)
            {
                throw new System.ApplicationException( "CodeMeaning is empty" );
            }

            else
            {
                return m_CodeMeaning[ 0 ];
            }
        }
        // DicomDataElement ContextIdentifier-----------------------------------
        private CS m_ContextIdentifier;
        public CS ContextIdentifier
        {
            get { return m_ContextIdentifier; }
        }
        /// <summary>
        /// Set only one value of Multi-valued Data Element ContextIdentifier.
        /// </summary>
        /// <param name="value">Value object to have been set.</param>
        public void Set_ContextIdentifier( string value )
        {
            // Replaces all earlier values with the single given one.
            m_ContextIdentifier.Empty();
            m_ContextIdentifier.Count = 1;
            m_ContextIdentifier[ 0 ] = value;
        }
        /// <summary>
        /// Gets the first value if Multi-valued Data Element ContextIdentifier.
        /// </summary>
        /// <param name="defaultValue">Initial value of value.</param>
        /// <returns>The first value.</returns>
        public string GetFirst_ContextIdentifier( 
            string defaultValue 
            )
        {
            // Returns the caller's default when the element is empty.
            if(m_ContextIdentifier.Count == 0)
            {
                return defaultValue;
            }

            else
            {
                return m_ContextIdentifier[ 0 ];
            }
        }
        /// <summary>
        /// Gets the first value if Multi-valued Data Element ContextIdentifier.
        /// </summary>
        /// <returns>The first value.</returns>
        public string GetFirst_ContextIdentifier()
        {
            // Throws ApplicationException when the element is empty.
            if(m_ContextIdentifier.Count == 0)
            {
                throw new System.ApplicationException( "ContextIdentifier is empty" );
            }

            else
            {
                return m_ContextIdentifier[ 0 ];
            }
        }
        // DicomDataElement MappingResource-----------------------------------
        private CS m_MappingResource;
        public CS MappingResource
        {
            get { return m_MappingResource; }
        }
        /// <summary>
        /// Set only one value of Multi-valued Data Element MappingResource.
        /// </summary>
        /// <param name="value">Value object to have been set.</param>
        public void Set_MappingResource( string value )
        {
            // Replaces all earlier values with the single given one.
            m_MappingResource.Empty();
            m_MappingResource.Count = 1;
            m_MappingResource[ 0 ] = value;
        }
        /// <summary>
        /// Gets the first value if Multi-valued Data Element MappingResource.
        /// </summary>
        /// <param name="defaultValue">Initial value of value.</param>
        /// <returns>The first value.</returns>
        public string GetFirst_MappingResource( 
            string defaultValue 
            )
        {
            // Returns the caller's default when the element is empty.
            if(m_MappingResource.Count == 0)
            {
                return defaultValue;
            }

            else
            {
                return m_MappingResource[ 0 ];
            }
        }
        /// <summary>
        /// Gets the first value if Multi-valued Data Element MappingResource.
        /// </summary>
        /// <returns>The first value.</returns>
        public string GetFirst_MappingResource()
        {
            // Throws ApplicationException when the element is empty.
            if(m_MappingResource.Count == 0)
            {
                throw new System.ApplicationException( "MappingResource is empty" );
            }

            else
            {
                return m_MappingResource[ 0 ];
            }
        }
        // DicomDataElement ContextGroupVersion-----------------------------------
        private DT m_ContextGroupVersion;
        public DT ContextGroupVersion
        {
            get { return m_ContextGroupVersion; }
        }
        /// <summary>
        /// Set only one value of Multi-valued Data Element ContextGroupVersion.
        /// </summary>
        /// <param name="value">Value object to have been set.</param>
        public void Set_ContextGroupVersion( DicomDateTime value )
        {
            // Takes a DicomDateTime rather than a string, since the element is a DT; the
            // single-value rule still applies.
            m_ContextGroupVersion.Empty();
            m_ContextGroupVersion.Count = 1;
            m_ContextGroupVersion[ 0 ] = value;
        }
        /// <summary>
        /// Gets the first value if Multi-valued Data Element ContextGroupVersion.
        /// </summary>
        /// <param name="defaultValue">Initial value of value.</param>
        /// <returns>The first value.</returns>
        public DicomDateTime GetFirst_ContextGroupVersion( 
            DicomDateTime defaultValue 
            )
        {
            // Returns the caller's default when the element is empty.
            if(m_ContextGroupVersion.Count == 0)
            {
                return defaultValue;
            }

            else
            {
                return m_ContextGroupVersion[ 0 ];
            }
        }
        /// <summary>
        /// Gets the first value if Multi-valued Data Element ContextGroupVersion.
        /// </summary>
        /// <returns>The first value.</returns>
        public DicomDateTime GetFirst_ContextGroupVersion()
        {
            // Throws ApplicationException when the element is empty.
            if(m_ContextGroupVersion.Count == 0)
            {
                throw new System.ApplicationException( "ContextGroupVersion is empty" );
            }

            else
            {
                return m_ContextGroupVersion[ 0 ];
            }
        }
        // DicomDataElement ContextGroupExtensionFlag-----------------------------------
        private CS m_ContextGroupExtensionFlag;
        public CS ContextGroupExtensionFlag
        {
            get { return m_ContextGroupExtensionFlag; }
        }
        /// <summary>
        /// Set only one value of Multi-valued Data Element ContextGroupExtensionFlag.
        /// </summary>
        /// <param name="value">Value object to have been set.</param>
        public void Set_ContextGroupExtensionFlag( string value )
        {
            // Replaces all earlier values with the single given one.
            m_ContextGroupExtensionFlag.Empty();
            m_ContextGroupExtensionFlag.Count = 1;
            m_ContextGroupExtensionFlag[ 0 ] = value;
        }
        /// <summary>
        /// Gets the first value if Multi-valued Data Element ContextGroupExtensionFlag.
        /// </summary>
        /// <param name="defaultValue">Initial value of value.</param>
        /// <returns>The first value.</returns>
        public string GetFirst_ContextGroupExtensionFlag( 
            string defaultValue 
            )
        {
            // Returns the caller's default when the element is empty.
            if(m_ContextGroupExtensionFlag.Count == 0)
            {
                return defaultValue;
            }

            else
            {
                return m_ContextGroupExtensionFlag[ 0 ];
            }
        }
        /// <summary>
        /// Gets the first value if Multi-valued Data Element ContextGroupExtensionFlag.
        /// </summary>
        /// <returns>The first value.</returns>
        public string GetFirst_ContextGroupExtensionFlag()
        {
            // Throws ApplicationException when the element is empty.
            if(m_ContextGroupExtensionFlag.Count == 0)
            {
                throw new System.ApplicationException( "ContextGroupExtensionFlag is empty" );
            }

            else
            {
                return m_ContextGroupExtensionFlag[ 0 ];
            }
        }
        // DicomDataElement ContextGroupLocalVersion-----------------------------------
        private DT m_ContextGroupLocalVersion;
        public DT ContextGroupLocalVersion
        {
            get { return m_ContextGroupLocalVersion; }
        }
        /// <summary>
        /// Set only one value of Multi-valued Data Element ContextGroupLocalVersion.
        /// </summary>
        /// <param name="value">Value object to have been set.</param>
        public void Set_ContextGroupLocalVersion( DicomDateTime value )
        {
            // Takes a DicomDateTime because the element is a DT; earlier values are dropped.
            m_ContextGroupLocalVersion.Empty();
            m_ContextGroupLocalVersion.Count = 1;
            m_ContextGroupLocalVersion[ 0 ] = value;
        }
        /// <summary>
        /// Gets the first value if Multi-valued Data Element ContextGroupLocalVersion.
        /// </summary>
        /// <param name="defaultValue">Initial value of value.</param>
        /// <returns>The first value.</returns>
        public DicomDateTime GetFirst_ContextGroupLocalVersion( 
            DicomDateTime defaultValue 
            )
        {
            // Returns the caller's default when the element is empty.
            if(m_ContextGroupLocalVersion.Count == 0)
            {
                return defaultValue;
            }

            else
            {
                return m_ContextGroupLocalVersion[ 0 ];
            }
        }
        /// <summary>
        /// Gets the first value if Multi-valued Data Element ContextGroupLocalVersion.
        /// </summary>
        /// <returns>The first value.</returns>
        public DicomDateTime GetFirst_ContextGroupLocalVersion()
        {
            // Throws ApplicationException when the element is empty.
            if(m_ContextGroupLocalVersion.Count == 0)
            {
                throw new System.ApplicationException( "ContextGroupLocalVersion is empty" );
            }

            else
            {
                return m_ContextGroupLocalVersion[ 0 ];
            }
        }
        // DicomDataElement ContextGroupExtensionCreatorUID-----------------------------------
        private UI m_ContextGroupExtensionCreatorUID;
        public UI ContextGroupExtensionCreatorUID
        {
            get { return m_ContextGroupExtensionCreatorUID; }
        }
        /// <summary>
        /// Set only one value of Multi-valued Data Element ContextGroupExtensionCreatorUID.
        /// </summary>
        /// <param name="value">Value object to have been set.</param>
        public void Set_ContextGroupExtensionCreatorUID( string value )
        {
            // Replaces all earlier values with the single given one.
            m_ContextGroupExtensionCreatorUID.Empty();
            m_ContextGroupExtensionCreatorUID.Count = 1;
            m_ContextGroupExtensionCreatorUID[ 0 ] = value;
        }
        /// <summary>
        /// Gets the first value if Multi-valued Data Element ContextGroupExtensionCreatorUID.
        /// </summary>
        /// <param name="defaultValue">Initial value of value.</param>
        /// <returns>The first value.</returns>
        public string GetFirst_ContextGroupExtensionCreatorUID( 
            string defaultValue 
            )
        {
            // Returns the caller's default when the element is empty.
            if(m_ContextGroupExtensionCreatorUID.Count == 0)
            {
                return defaultValue;
            }

            else
            {
                return m_ContextGroupExtensionCreatorUID[ 0 ];
            }
        }
        /// <summary>
        /// Gets the first value if Multi-valued Data Element ContextGroupExtensionCreatorUID.
        /// </summary>
        /// <returns>The first value.</returns>
        public string GetFirst_ContextGroupExtensionCreatorUID()
        {
            // Throws ApplicationException when the element is empty.
            if(m_ContextGroupExtensionCreatorUID.Count == 0)
            {
                throw new System.ApplicationException( "ContextGroupExtensionCreatorUID is empty" );
            }

            else
            {
                return m_ContextGroupExtensionCreatorUID[ 0 ];
            }
        }
        /// <summary>
        /// Every field is built here, so the getters, setters and DoWrite can use them without null
        /// checks.
        /// </summary>
        public Item()
        {
            Create();
        }
        
        /// <summary>
        /// All ten elements start out Optional, so DoWrite leaves out any that stay empty. A caller
        /// who needs an empty element sent must change Mandatory to ReqEmpty.
        /// </summary>
        private void Create()
        {
            m_CodeValue = new SH( 
                DicomTag.CodeValue );
            m_CodeValue.Mandatory = Mandatories.Optional;
            m_CodingSchemeDesignator = new SH( 
                DicomTag.CodingSchemeDesignator );
            m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
            m_CodingSchemeVersion = new SH( 
                DicomTag.CodingSchemeVersion );
            m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
            m_CodeMeaning = new LO( 
                DicomTag.CodeMeaning );
            m_CodeMeaning.Mandatory = Mandatories.Optional;
            m_ContextIdentifier = new CS( 
                DicomTag.ContextIdentifier );
            m_ContextIdentifier.Mandatory = Mandatories.Optional;
            m_MappingResource = new CS( 
                DicomTag.MappingResource );
            m_MappingResource.Mandatory = Mandatories.Optional;
            m_ContextGroupVersion = new DT( 
                DicomTag.ContextGroupVersion );
            m_ContextGroupVersion.Mandatory = Mandatories.Optional;
            m_ContextGroupExtensionFlag = new CS( 
                DicomTag.ContextGroupExtensionFlag );
            m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
            m_ContextGroupLocalVersion = new DT( 
                DicomTag.ContextGroupLocalVersion );
            m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
            m_ContextGroupExtensionCreatorUID = new UI( 
                DicomTag.ContextGroupExtensionCreatorUID );
            m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
        }
        /// <summary>
        /// Each call appends a new item to the sequence, so writing the same Item twice produces
        /// two items.
        /// </summary>
        public void Write( 
            SQ outputSq
            )
        {
            Sequence outputMsg = outputSq.AddItem();
            DoWrite( outputMsg );
        }

        /// <summary>
        /// Always returns the placeholder text, so Collection.Dump shows only item headers followed
        /// by this text.
        /// </summary>
        public string Dump( string margin )
        {
            return "Unimplemented";
        }

        /// <summary>
        /// Every element is replaced on the target with a copy of this item's element, so the
        /// target ends up with exactly this item's fields. The target instance itself is returned
        /// so calls can be chained.
        /// </summary>
        public Item CopyTo( Item to )
        {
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
        /// Returns object rather than Item, so callers must cast the result.
        /// </summary>
        public object Copy()
        {
            return CopyTo(new Item() );
        }

        /// <summary>
        /// For each element: DontSend always leaves it out; ReqEmpty writes it even with no values;
        /// any other setting writes it only when it holds at least one value. Replace means that an
        /// element with the same tag already in outputMsg is overwritten instead of duplicated.
        /// </summary>
        public void DoWrite( Sequence outputMsg )
        {
            if (m_CodeValue.Mandatory != Mandatories.DontSend)
            {
                if (   m_CodeValue.Mandatory == Mandatories.ReqEmpty
                    || m_CodeValue.Count > 0 )
                {
                    outputMsg.Add( m_CodeValue, Sequence.DupFlag.Replace );
                }
            }
            if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
            {
                if (   m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty
                    || m_CodingSchemeDesignator.Count > 0 )
                {
                    outputMsg.Add( m_CodingSchemeDesignator, Sequence.DupFlag.Replace );
                }
            }
            if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
            {
                if (   m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty
                    || m_CodingSchemeVersion.Count > 0 )
                {
                    outputMsg.Add( m_CodingSchemeVersion, Sequence.DupFlag.Replace );
                }
            }
            if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
            {
                if (   m_CodeMeaning.Mandatory == Mandatories.ReqEmpty
                    || m_CodeMeaning.Count > 0 )
                {
                    outputMsg.Add( m_CodeMeaning, Sequence.DupFlag.Replace );
                }
            }
            if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
            {
                if (   m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty
                    || m_ContextIdentifier.Count > 0 )
                {
                    outputMsg.Add( m_ContextIdentifier, Sequence.DupFlag.Replace );
                }
            }
            if (m_MappingResource.Mandatory != Mandatories.DontSend)
            {
                if (   m_MappingResource.Mandatory == Mandatories.ReqEmpty
                    || m_MappingResource.Count > 0 )
                {
                    outputMsg.Add( m_MappingResource, Sequence.DupFlag.Replace );
                }
            }
            if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
            {
                if (   m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty
                    || m_ContextGroupVersion.Count > 0 )
                {
                    outputMsg.Add( m_ContextGroupVersion, Sequence.DupFlag.Replace );
                }
            }
            if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
            {
                if (   m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty
                    || m_ContextGroupExtensionFlag.Count > 0 )
                {
                    outputMsg.Add( m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace );
                }
            }
            if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
            {
                if (   m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty
                    || m_ContextGroupLocalVersion.Count > 0 )
                {
                    outputMsg.Add( m_ContextGroupLocalVersion, Sequence.DupFlag.Replace );
                }
            }
            if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
            {
                if (   m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty
                    || m_ContextGroupExtensionCreatorUID.Count > 0 )
                {
                    outputMsg.Add( m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace );
                }
            }
        }

        /// <summary>
        /// Only elements whose number is listed below are taken; other elements in group 0008 are
        /// skipped without notice. The case order does not matter, which is why 010F comes before
        /// 0105.
        /// </summary>
        private void ReadGroup0008( Group group )
        {
            foreach (DataElementBase element in group)
            {
                ushort elemnum = (ushort)element.Tag.Element;
                switch( elemnum )
                {
                    case 0x0100: //'CodeValue' sh
                        // This array lists the data element types accepted for the field and is
                        // passed to SetDataElement.
                        Type[] Arr0008xx0100 = new Type[] { typeof(SH) };
                        SetDataElement( ref m_CodeValue, element, Arr0008xx0100  );
                        break;
                    case 0x0102: //'CodingSchemeDesignator' sh
                        Type[] Arr0008xx0102 = new Type[] { typeof(SH) };
                        SetDataElement( ref m_CodingSchemeDesignator, element, Arr0008xx0102  );
                        break;
                    case 0x0103: //'CodingSchemeVersion' sh
                        Type[] Arr0008xx0103 = new Type[] { typeof(SH) };
                        SetDataElement( ref m_CodingSchemeVersion, element, Arr0008xx0103  );
                        break;
                    case 0x0104: //'CodeMeaning' lo
                        Type[] Arr0008xx0104 = new Type[] { typeof(LO) };
                        SetDataElement( ref m_CodeMeaning, element, Arr0008xx0104  );
                        break;
                    case 0x010F: //'ContextIdentifier' cs
                        Type[] Arr0008xx010F = new Type[] { typeof(CS) };
                        SetDataElement( ref m_ContextIdentifier, element, Arr0008xx010F  );
                        break;
                    case 0x0105: //'MappingResource' cs
                        Type[] Arr0008xx0105 = new Type[] { typeof(CS) };
                        SetDataElement( ref m_MappingResource, element, Arr0008xx0105  );
                        break;
                    case 0x0106: //'ContextGroupVersion' dt
                        Type[] Arr0008xx0106 = new Type[] { typeof(DT) };
                        SetDataElement( ref m_ContextGroupVersion, element, Arr0008xx0106  );
                        break;
                    case 0x010B: //'ContextGroupExtensionFlag' cs
                        Type[] Arr0008xx010B = new Type[] { typeof(CS) };
                        SetDataElement( ref m_ContextGroupExtensionFlag, element, Arr0008xx010B  );
                        break;
                    case 0x0107: //'ContextGroupLocalVersion' dt
                        Type[] Arr0008xx0107 = new Type[] { typeof(DT) };
                        SetDataElement( ref m_ContextGroupLocalVersion, element, Arr0008xx0107  );
                        break;
                    case 0x010D: //'ContextGroupExtensionCreatorUID' ui
                        Type[] Arr0008xx010D = new Type[] { typeof(UI) };
                        SetDataElement( ref m_ContextGroupExtensionCreatorUID, element, Arr0008xx010D  );
                        break;
               }
            }
        }

        /// <summary>
        /// Only group 0008 holds fields of this item; all other groups are skipped. Fields absent
        /// from the input keep their current values rather than being cleared.
        /// </summary>
        public void Read( Sequence inputMsg )
        {
            foreach (Group group in inputMsg)
            {
              ushort groupnum = group.GroupNumber;
              switch( groupnum )
              {
                case 0x0008:
                    ReadGroup0008( group );
                    break;
              }
            }
        }
        /// <summary>
        /// Checks only each element's value count, one element after another; values are not
        /// checked against each other.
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
    }
}
