/*
 * Models one coded-concept item made of ten group 0x0008 data elements, and a list of such items.
 * Each element is kept as a typed element object with typed setters and getters. Reading starts at
 * Collection.Read, which builds one Item per nested Sequence of an SQ. Item.Read then picks out
 * group 0x0008 and routes each known element number to its field. Writing runs the other way:
 * Collection.Write wraps all items in a new SQ tagged ConceptNameCodeSequence, and each Item adds
 * its own Sequence to that SQ and fills it through DoWrite. Copy builds new items from each
 * element's Copy result, and Validate walks every item and element.
 */
using System;
using System.Text;
using System.Collections;
using System.Net.Sockets;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD;

namespace LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptNameCodeSequence
{
    /// <summary>
    /// One sequence item. The constructor creates every element field, so all accessors can assume
    /// non-null fields. Values can be set, read back with or without a default, copied, written
    /// into a Sequence and filled from one.
    /// </summary>
    public class Item : ItemBase
    {
        // Private members
        // Private members for each tag in this sequence
        private LorbeRio.Common.Lib.DataElement.SH m_CodeValue;
		/// <summary>
		/// Each field holds one element object. Create builds it, but CopyTo and the read path can
		/// swap in a different instance, so do not keep a reference to a field's object across a
		/// Read or CopyTo call.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.SH m_CodingSchemeDesignator;
		private LorbeRio.Common.Lib.DataElement.SH m_CodingSchemeVersion;
		private LorbeRio.Common.Lib.DataElement.LO m_CodeMeaning;
		private LorbeRio.Common.Lib.DataElement.CS m_ContextIdentifier;
		private LorbeRio.Common.Lib.DataElement.CS m_MappingResource;
		private LorbeRio.Common.Lib.DataElement.DT m_ContextGroupVersion;
		private LorbeRio.Common.Lib.DataElement.CS m_ContextGroupExtensionFlag;
		private LorbeRio.Common.Lib.DataElement.DT m_ContextGroupLocalVersion;
		private LorbeRio.Common.Lib.DataElement.UI m_ContextGroupExtensionCreatorUID;
        // Accessors
        /// <summary>
        /// Get CodeValue
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.SH CodeValue
        {
            // Returns the element object itself, not a copy. Callers can change its values or its
            // Mandatory setting directly, and those changes affect what DoWrite emits.
            get{ return m_CodeValue;}
        }
        /// <summary>
        /// Set and replace first value of CodeValue
        /// </summary>
        public void Set_CodeValue(string value)
        {
            // Empties the element and sets Count to 1 before writing index 0. The element ends up
            // holding just this value rather than adding to earlier ones, so any second or later
            // value held before is dropped.
            m_CodeValue.Empty();
            m_CodeValue.Count = 1;
            m_CodeValue[0]=value;
        }
        /// <summary>
        /// Get first value of CodeValue
        /// </summary>
        public string GetFirst_CodeValue(string defaultValue)
        {
            // For example, with no values GetFirst_CodeValue("none") yields "none". With values
            // present it yields index 0 and ignores the rest.
            if(m_CodeValue.Count == 0)
            {
                return defaultValue;
            }

            return m_CodeValue[0];
        }
        /// <summary>
        /// Get first value of CodeValue
        /// </summary>
        public string GetFirst_CodeValue()
        {
            if(m_CodeValue.Count == 0)
            {
                // An empty element is treated as an error here and throws ApplicationException.
                // Use the overload that takes a default wherever an absent value is normal.
                throw new ApplicationException("CodeValue is empty");
            }

            return m_CodeValue[0];
        }
        /// <summary>
        /// Get CodingSchemeDesignator
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.SH CodingSchemeDesignator
        {
            get{ return m_CodingSchemeDesignator;}
        }
        /// <summary>
        /// Set and replace first value of CodingSchemeDesignator
        /// </summary>
        public void Set_CodingSchemeDesignator(string value)
        {
            m_CodingSchemeDesignator.Empty();
            m_CodingSchemeDesignator.Count = 1;
            m_CodingSchemeDesignator[0]=value;
        }
        /// <summary>
        /// Get first value of CodingSchemeDesignator
        /// </summary>
        public string GetFirst_CodingSchemeDesignator(string defaultValue)
        {
            if(m_CodingSchemeDesignator.Count == 0)
            {
                return defaultValue;
            }

            // Only index 0 is returned, whatever Count is. Multi-valued content must be read
            // through the CodingSchemeDesignator property instead.
            return m_CodingSchemeDesignator[0];
        }
        /// <summary>
        /// Get first value of CodingSchemeDesignator
        /// </summary>
        public string GetFirst_CodingSchemeDesignator()
        {
            if(m_CodingSchemeDesignator.Count == 0)
            {
                throw new ApplicationException("CodingSchemeDesignator is empty");
            }

            return m_CodingSchemeDesignator[0];
        }
        /// <summary>
        /// Get CodingSchemeVersion
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.SH CodingSchemeVersion
        {
            get{ return m_CodingSchemeVersion;}
        }
        /// <summary>
        /// Set and replace first value of CodingSchemeVersion
        /// </summary>
        public void Set_CodingSchemeVersion(string value)
        {
            m_CodingSchemeVersion.Empty();
            m_CodingSchemeVersion.Count = 1;
            m_CodingSchemeVersion[0]=value;
        }
        /// <summary>
        /// Get first value of CodingSchemeVersion
        /// </summary>
        public string GetFirst_CodingSchemeVersion(string defaultValue)
        {
            if(m_CodingSchemeVersion.Count == 0)
            {
                return defaultValue;
            }

            return m_CodingSchemeVersion[0];
        }
        /// <summary>
        /// Get first value of CodingSchemeVersion
        /// </summary>
        public string GetFirst_CodingSchemeVersion()
        {
            if(m_CodingSchemeVersion.Count == 0)
            {
                throw new ApplicationException("CodingSchemeVersion is empty");
            }

            return m_CodingSchemeVersion[0];
        }
        /// <summary>
        /// Get CodeMeaning
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.LO CodeMeaning
        {
            get{ return m_CodeMeaning;}
        }
        /// <summary>
        /// Set and replace first value of CodeMeaning
        /// </summary>
        public void Set_CodeMeaning(string value)
        {
            // The same replace-with-one-value pattern as the other setters. This element is LO
            // rather than SH, but it still takes a plain string.
            m_CodeMeaning.Empty();
            m_CodeMeaning.Count = 1;
            m_CodeMeaning[0]=value;
        }
        /// <summary>
        /// Get first value of CodeMeaning
        /// </summary>
        public string GetFirst_CodeMeaning(string defaultValue)
        {
            if(m_CodeMeaning.Count == 0)
            {
                return defaultValue;
            }

            return m_CodeMeaning[0];
        }
        /// <summary>
        /// Get first value of CodeMeaning
        /// </summary>
        public string GetFirst_CodeMeaning()
        {
            if(m_CodeMeaning.Count == 0)
            {
                throw new ApplicationException("CodeMeaning is empty");
            }

            return m_CodeMeaning[0];
        }
        /// <summary>
        /// Get ContextIdentifier
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.CS ContextIdentifier
        {
            get{ return m_ContextIdentifier;}
        }
        /// <summary>
        /// Set and replace first value of ContextIdentifier
        /// </summary>
        public void Set_ContextIdentifier(string value)
        {
            // Sets the single CS value of ContextIdentifier. The value is stored as given; no
            // check is made here on its content.
            m_ContextIdentifier.Empty();
            m_ContextIdentifier.Count = 1;
            m_ContextIdentifier[0]=value;
        }
        /// <summary>
        /// Get first value of ContextIdentifier
        /// </summary>
        public string GetFirst_ContextIdentifier(string defaultValue)
        {
            if(m_ContextIdentifier.Count == 0)
            {
                return defaultValue;
            }

            return m_ContextIdentifier[0];
        }
        /// <summary>
        /// Get first value of ContextIdentifier
        /// </summary>
        public string GetFirst_ContextIdentifier()
        {
            if(m_ContextIdentifier.Count == 0)
            {
                throw new ApplicationException("ContextIdentifier is empty");
            }

            return m_ContextIdentifier[0];
        }
        /// <summary>
        /// Get MappingResource
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.CS MappingResource
        {
            get{ return m_MappingResource;}
        }
        /// <summary>
        /// Set and replace first value of MappingResource
        /// </summary>
        public void Set_MappingResource(string value)
        {
            m_MappingResource.Empty();
            m_MappingResource.Count = 1;
            m_MappingResource[0]=value;
        }
        /// <summary>
        /// Get first value of MappingResource
        /// </summary>
        public string GetFirst_MappingResource(string defaultValue)
        {
            if(m_MappingResource.Count == 0)
            {
                return defaultValue;
            }

            return m_MappingResource[0];
        }
        /// <summary>
        /// Get first value of MappingResource
        /// </summary>
        public string GetFirst_MappingResource()
        {
            if(m_MappingResource.Count == 0)
            {
                throw new ApplicationException("MappingResource is empty");
            }

            return m_MappingResource[0];
        }
        /// <summary>
        /// Get ContextGroupVersion
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.DT ContextGroupVersion
        {
            get{ return m_ContextGroupVersion;}
        }
        /// <summary>
        /// Set and replace first value of ContextGroupVersion
        /// </summary>
        public void Set_ContextGroupVersion(DicomDateTime value)
        {
            // The same single-value replace as the string setters, typed as DicomDateTime because
            // this element is DT.
            m_ContextGroupVersion.Empty();
            m_ContextGroupVersion.Count = 1;
            m_ContextGroupVersion[0]=value;
        }
        /// <summary>
        /// Get first value of ContextGroupVersion
        /// </summary>
        public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
        {
            // The default here is a DicomDateTime, so callers supply a date-time fallback rather
            // than a string when no value is present.
            if(m_ContextGroupVersion.Count == 0)
            {
                return defaultValue;
            }

            return m_ContextGroupVersion[0];
        }
        /// <summary>
        /// Get first value of ContextGroupVersion
        /// </summary>
        public DicomDateTime GetFirst_ContextGroupVersion()
        {
            if(m_ContextGroupVersion.Count == 0)
            {
                // Throws when no context group version was set or read, because there is no value
                // to return.
                throw new ApplicationException("ContextGroupVersion is empty");
            }

            return m_ContextGroupVersion[0];
        }
        /// <summary>
        /// Get ContextGroupExtensionFlag
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.CS ContextGroupExtensionFlag
        {
            get{ return m_ContextGroupExtensionFlag;}
        }
        /// <summary>
        /// Set and replace first value of ContextGroupExtensionFlag
        /// </summary>
        public void Set_ContextGroupExtensionFlag(string value)
        {
            m_ContextGroupExtensionFlag.Empty();
            m_ContextGroupExtensionFlag.Count = 1;
            m_ContextGroupExtensionFlag[0]=value;
        }
        /// <summary>
        /// Get first value of ContextGroupExtensionFlag
        /// </summary>
        public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
        {
            if(m_ContextGroupExtensionFlag.Count == 0)
            {
                return defaultValue;
            }

            return m_ContextGroupExtensionFlag[0];
        }
        /// <summary>
        /// Get first value of ContextGroupExtensionFlag
        /// </summary>
        public string GetFirst_ContextGroupExtensionFlag()
        {
            if(m_ContextGroupExtensionFlag.Count == 0)
            {
                throw new ApplicationException("ContextGroupExtensionFlag is empty");
            }

            return m_ContextGroupExtensionFlag[0];
        }
        /// <summary>
        /// Get ContextGroupLocalVersion
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.DT ContextGroupLocalVersion
        {
            get{ return m_ContextGroupLocalVersion;}
        }
        /// <summary>
        /// Set and replace first value of ContextGroupLocalVersion
        /// </summary>
        public void Set_ContextGroupLocalVersion(DicomDateTime value)
        {
            // Replaces any local version with this one DicomDateTime value, using the same Empty,
            // Count, index 0 sequence.
            m_ContextGroupLocalVersion.Empty();
            m_ContextGroupLocalVersion.Count = 1;
            m_ContextGroupLocalVersion[0]=value;
        }
        /// <summary>
        /// Get first value of ContextGroupLocalVersion
        /// </summary>
        public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
        {
            if(m_ContextGroupLocalVersion.Count == 0)
            {
                return defaultValue;
            }

            return m_ContextGroupLocalVersion[0];
        }
        /// <summary>
        /// Get first value of ContextGroupLocalVersion
        /// </summary>
        public DicomDateTime GetFirst_ContextGroupLocalVersion()
        {
            if(m_ContextGroupLocalVersion.Count == 0)
            {
                throw new ApplicationException("ContextGroupLocalVersion is empty");
            }

            return m_ContextGroupLocalVersion[0];
        }
        /// <summary>
        /// Get ContextGroupExtensionCreatorUID
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.UI ContextGroupExtensionCreatorUID
        {
            get{ return m_ContextGroupExtensionCreatorUID;}
        }
        /// <summary>
        /// Set and replace first value of ContextGroupExtensionCreatorUID
        /// </summary>
        public void Set_ContextGroupExtensionCreatorUID(string value)
        {
            // Stores the UID as a plain string in the UI element; nothing here checks its format.
            m_ContextGroupExtensionCreatorUID.Empty();
            m_ContextGroupExtensionCreatorUID.Count = 1;
            m_ContextGroupExtensionCreatorUID[0]=value;
        }
        /// <summary>
        /// Get first value of ContextGroupExtensionCreatorUID
        /// </summary>
        public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
        {
            if(m_ContextGroupExtensionCreatorUID.Count == 0)
            {
                return defaultValue;
            }

            return m_ContextGroupExtensionCreatorUID[0];
        }
        /// <summary>
        /// Get first value of ContextGroupExtensionCreatorUID
        /// </summary>
        public string GetFirst_ContextGroupExtensionCreatorUID()
        {
            if(m_ContextGroupExtensionCreatorUID.Count == 0)
            {
                throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");
            }

            return m_ContextGroupExtensionCreatorUID[0];
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public Item()
        {
            // Create must run before anything else. Without it every field would be null and the
            // first Set or GetFirst call would fail.
            Create();
        }
        // Private methods:
        // Create item and element instances for this sequence
        private void Create()
        {
            // The constructor argument packs group and element into one number: 0x080100 is group
            // 0x0008, element 0x0100, the same pair that Read and ReadGroup0008 route to this
            // field. All ten elements start as Optional, so a fresh item whose elements stay empty
            // writes nothing from DoWrite.
            m_CodeValue = new LorbeRio.Common.Lib.DataElement.SH(0x080100);
			m_CodeValue.Mandatory = Mandatories.Optional;
			m_CodingSchemeDesignator = new LorbeRio.Common.Lib.DataElement.SH(0x080102);
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
			m_CodingSchemeVersion = new LorbeRio.Common.Lib.DataElement.SH(0x080103);
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
			m_CodeMeaning = new LorbeRio.Common.Lib.DataElement.LO(0x080104);
			m_CodeMeaning.Mandatory = Mandatories.Optional;
			// ContextIdentifier uses element 0x010F, which sits out of numeric order among these
			// fields. Reading matches by value in a switch, so the creation order has no effect
			// there.
			m_ContextIdentifier = new LorbeRio.Common.Lib.DataElement.CS(0x08010F);
			m_ContextIdentifier.Mandatory = Mandatories.Optional;
			m_MappingResource = new LorbeRio.Common.Lib.DataElement.CS(0x080105);
			m_MappingResource.Mandatory = Mandatories.Optional;
			m_ContextGroupVersion = new LorbeRio.Common.Lib.DataElement.DT(0x080106);
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionFlag = new LorbeRio.Common.Lib.DataElement.CS(0x08010B);
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
			m_ContextGroupLocalVersion = new LorbeRio.Common.Lib.DataElement.DT(0x080107);
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionCreatorUID = new LorbeRio.Common.Lib.DataElement.UI(0x08010D);
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
			

        }
        // Write item to sequence
        /// <summary>
        /// Write
        /// </summary>
        public void Write(SQ outputSq)
        {
            // Each call asks the SQ for a fresh Sequence through AddItem and then fills that
            // Sequence with this item's elements through DoWrite.
            Sequence outputMsg = outputSq.AddItem();
            DoWrite(outputMsg);
        }

        /// <summary>
        /// Get Dump
        /// </summary>
        public string Dump(string margin)
        {
            // Collection.Dump embeds whatever this returns after each item header, so the string
            // returned here appears in every collection dump.
            return "Unimplemented";
        }

        /// <summary>
        /// Copy to
        /// </summary>
        public Item CopyTo(Item to)
        {
            // Every target field is replaced by a copy of the matching source element, and the
            // target's previous element objects are discarded. Each result is cast back to its
            // concrete element type because the typed field cannot hold Copy's result directly.
            to.m_CodeValue = (LorbeRio.Common.Lib.DataElement.SH) m_CodeValue.Copy();
			to.m_CodingSchemeDesignator = (LorbeRio.Common.Lib.DataElement.SH) m_CodingSchemeDesignator.Copy();
			to.m_CodingSchemeVersion = (LorbeRio.Common.Lib.DataElement.SH) m_CodingSchemeVersion.Copy();
			to.m_CodeMeaning = (LorbeRio.Common.Lib.DataElement.LO) m_CodeMeaning.Copy();
			to.m_ContextIdentifier = (LorbeRio.Common.Lib.DataElement.CS) m_ContextIdentifier.Copy();
			to.m_MappingResource = (LorbeRio.Common.Lib.DataElement.CS) m_MappingResource.Copy();
			to.m_ContextGroupVersion = (LorbeRio.Common.Lib.DataElement.DT) m_ContextGroupVersion.Copy();
			to.m_ContextGroupExtensionFlag = (LorbeRio.Common.Lib.DataElement.CS) m_ContextGroupExtensionFlag.Copy();
			to.m_ContextGroupLocalVersion = (LorbeRio.Common.Lib.DataElement.DT) m_ContextGroupLocalVersion.Copy();
			to.m_ContextGroupExtensionCreatorUID = (LorbeRio.Common.Lib.DataElement.UI) m_ContextGroupExtensionCreatorUID.Copy();
			
            // Returns the same object that was passed in, so calls can be chained or the result
            // assigned straight away.
            return to;
        }

        /// <summary>
        /// Copy
        /// </summary>
        public object Copy()
        {
            // The elements that the new Item's constructor creates are overwritten at once by
            // CopyTo. The result is typed as object, so callers cast it to Item, as
            // Collection.CopyTo stores it without a cast.
            return CopyTo(new Item());
        }
        
        /// <summary>
        /// Do Write
        /// </summary>
        public void DoWrite(Sequence outputMsg)
        {
            // The same two-step rule is applied to every element. An element is left out when
            // Mandatory is DontSend, whatever values it holds. Otherwise it is added when it has
            // at least one value, or when it is ReqEmpty even with none. For example, Optional
            // with Count 0 is skipped, Optional with Count 1 is added, and ReqEmpty with Count 0
            // is added as an empty element. Each add uses DupFlag.Replace.
            if(m_CodeValue.Mandatory != Mandatories.DontSend)
                    if( m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0 )
                        outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
			if(m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
                    if( m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0 )
                        outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
			if(m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
                    if( m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0 )
                        outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
			if(m_CodeMeaning.Mandatory != Mandatories.DontSend)
                    if( m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0 )
                        outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
			if(m_ContextIdentifier.Mandatory != Mandatories.DontSend)
                    if( m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0 )
                        outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
			if(m_MappingResource.Mandatory != Mandatories.DontSend)
                    if( m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0 )
                        outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
			if(m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
                    if( m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0 )
                        outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
			if(m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
                    if( m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0 )
                        outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
			if(m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
                    if( m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0 )
                        outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
			if(m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
                    if( m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0 )
                        outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
			
        }
        /// <summary>
        /// Only the element number is examined, because Read passes in nothing but group 0x0008.
        /// </summary>
        private void ReadGroup0008(LorbeRio.Common.Lib.DataElement.Group group)
        {
            ushort tag;
            
			foreach( DataElementBase dataElement in group )
            {
                // For example, Code Value arrives here with element number 0x0100, which selects
                // the first case below.
                tag = dataElement.Tag.Element;

                // The switch has no default case. Elements whose numbers are not listed are
                // ignored, and the fields they would match stay as they were.
                switch(tag)
                {
			case 0x0100:
				// The field is passed by ref so SetDataElement can replace the field itself. The
				// Type array lists the single element class accepted for this tag.
				SetDataElement(ref m_CodeValue, dataElement,new Type[] { typeof(LorbeRio.Common.Lib.DataElement.SH) });
				break;
			case 0x0102:
				SetDataElement(ref m_CodingSchemeDesignator, dataElement,new Type[] { typeof(LorbeRio.Common.Lib.DataElement.SH) });
				break;
			case 0x0103:
				SetDataElement(ref m_CodingSchemeVersion, dataElement,new Type[] { typeof(LorbeRio.Common.Lib.DataElement.SH) });
				break;
			case 0x0104:
				SetDataElement(ref m_CodeMeaning, dataElement,new Type[] { typeof(LorbeRio.Common.Lib.DataElement.LO) });
				break;
			// The case order does not follow numeric order. This does not matter because a switch
			// matches on the value, not the position.
			case 0x010F:
				SetDataElement(ref m_ContextIdentifier, dataElement,new Type[] { typeof(LorbeRio.Common.Lib.DataElement.CS) });
				break;
			case 0x0105:
				SetDataElement(ref m_MappingResource, dataElement,new Type[] { typeof(LorbeRio.Common.Lib.DataElement.CS) });
				break;
			case 0x0106:
				// Both DT fields, ContextGroupVersion at 0x0106 and ContextGroupLocalVersion at
				// 0x0107, are read with the DT type only.
				SetDataElement(ref m_ContextGroupVersion, dataElement,new Type[] { typeof(LorbeRio.Common.Lib.DataElement.DT) });
				break;
			case 0x010B:
				SetDataElement(ref m_ContextGroupExtensionFlag, dataElement,new Type[] { typeof(LorbeRio.Common.Lib.DataElement.CS) });
				break;
			case 0x0107:
				SetDataElement(ref m_ContextGroupLocalVersion, dataElement,new Type[] { typeof(LorbeRio.Common.Lib.DataElement.DT) });
				break;
			case 0x010D:
				SetDataElement(ref m_ContextGroupExtensionCreatorUID, dataElement,new Type[] { typeof(LorbeRio.Common.Lib.DataElement.UI) });
				break;
                }
            }
        }
        /// <summary>
        /// Read
        /// </summary>
        public void Read(Sequence inputMsg)
        {
            //	Read the Item from the sequence
            
            ushort group;
            //	Loop through the groups in the Message until we find the ones we know about
            foreach( Group a_group in inputMsg )
            {
                // The group number decides which reader, if any, handles this group.
                group = a_group.GroupNumber;
                
                // Only group 0x0008 is handled; every other group is skipped without notice.
                // Fields are not reset first, so any element missing from the input keeps what the
                // item already held. On a fresh Item built by Collection.Read, that means the
                // empty elements from Create.
                switch(group)
                {
                    case 0x0008:
                        ReadGroup0008(a_group);
                        break;
                }
            }
        }

        /// <summary>
        /// Validate
        /// </summary>
        public void Validate()
        {
            // Each element checks its own value count through ValidateCount. Nothing here catches
            // anything, so whatever an element reports or throws reaches the caller, and elements
            // after the failing one are not checked.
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
    /// <summary>
    /// An ordered list of Item objects backed by an ArrayList. Items keep their insertion order,
    /// and indexed access is bounds-checked in both directions.
    /// </summary>
    public class Collection
    {
        // Private members
        // The list of items
        private ArrayList m_Items = new ArrayList();
        // Accessors
        public Item this[int index]
        {
            get
            {
                // Valid indexes run from 0 to Count minus 1. For example, with two items, index 2
                // or -1 throws ArgumentOutOfRangeException carrying the message "Sequence
                // ConceptNameCodeSequence element #2 does not exist" or the same with #-1.
                if(index >=0 && (index < m_Items.Count))
                {
                    return (Item)m_Items[index];
                }else
                {
                    string message = String.Format("Sequence ConceptNameCodeSequence element #{0} does not exist", index.ToString());
                    throw new ArgumentOutOfRangeException("index", index, message);
                }
             }
            set
            {
                // Check for valid index
                if(index >= 0 && index < m_Items.Count)
                {
                    // The setter only replaces an existing slot and cannot grow the list; new
                    // items must go through Append.
                    m_Items[index] = value;
                }else // Invalid index
                {
                    string message = String.Format("Sequence ConceptNameCodeSequence element #{0} does not exist", index.ToString());
                    throw new ArgumentOutOfRangeException("index", index, message);
                }
            }
        }
        /// <summary>
        /// Defaults to Unspecified until a caller sets it.
        /// </summary>
        private Mandatories m_Mandatory = Mandatories.Unspecified;
        public Mandatories Mandatory
        {
            get{ return m_Mandatory;}
            set{ m_Mandatory = value;}
        }

        public Item Append()
        {
            // Creates an empty Item and hands it back so the caller can fill it in place after it
            // has joined the list.
            Item item = new Item();
            return Append(item);
        }

        /// <summary>
        /// Stores the reference that was passed in, not a copy, so later changes made through the
        /// caller's variable show up in the collection.
        /// </summary>
        public Item Append(Item value)
        {
            // Add the item to the list of items
            m_Items.Add(value);
            // Return the item
            return value;
        }
        public int Count
        {
            get{return m_Items.Count;}
        }

        public string Dump(string margin)
        {
            try
            {
                System.Text.StringBuilder dump = new System.Text.StringBuilder();
                // With margin "", the text starts "ConceptNameCodeSequence\r\n", followed for each
                // item by "  Item 0\r\n", "  Item 1\r\n" and so on.
                dump.Append(margin + "ConceptNameCodeSequence\r\n");

                int index = 0;
                foreach(Item item in m_Items)
                {
                    dump.Append(margin + "  Item " + index.ToString()+"\r\n");
                    index ++;
                    // Each item's own dump is placed after two spaces, and the item receives
                    // margin plus four spaces for any nested lines it produces.
                    dump.Append(margin + "  " + item.Dump(margin+"    "));
                }

                return dump.ToString();
            }catch(Exception e)
            {
                // An exception is logged only when Error level is enabled for the subsystem. A
                // marker string is returned instead of rethrowing, so callers always get a string
                // back.
                if(LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                {
                    LogMsg.Error(LogInfo.Subsystem, e);
                }
                return "*** Dump Error ***";
            }
        }

        /// <summary>
        /// Validate
        /// </summary>
        public void Validate()
        {
            // The count is read once before the loop begins.
            int nCount = m_Items.Count;
            for(int index=0; index<nCount; index++)
            {
                // Going through the indexer keeps the bounds check. The first item whose
                // validation throws stops the loop, so later items are not checked.
                this[index].Validate();
            }
        }

        /// <summary>
        /// Read
        /// </summary>
        public void Read(SQ inputSq)
        {
            // Read all of the items into the collection
            foreach(Sequence item in inputSq )
            {
                // Builds one new Item per nested Sequence and appends it after any items already
                // held. Call Clear first if the collection should hold only what was read.
                Item cItem = new Item();
                cItem.Read(item);
                m_Items.Add(cItem);
            }
        }
        /// <summary>
        /// Write to sequence (insert items in this collection)
        /// </summary>
        public void Write(SQ outputSq)
        {
            // Write each item in the collection
            foreach(Item item in m_Items)
            {
                // Each item adds its own new Sequence to the SQ, so items are written in list
                // order.
                item.Write(outputSq);
            }
        }
        /// <summary>
        /// Write to message (insert items in this collection)
        /// </summary>
        public void Write(Sequence outputMsg)
        {
            // insert the sequence element
            SQ dseOutputSq = new SQ(DicomTag.ConceptNameCodeSequence);
            // The SQ is filled first and then added to the message. An empty collection still adds
            // an SQ tagged ConceptNameCodeSequence, with no items in it.
            Write(dseOutputSq);
            outputMsg.Add(dseOutputSq, Sequence.DupFlag.Replace);
        }
        /// <summary>
        /// Copy to
        /// </summary>
        public Collection CopyTo(Collection to)
        {
            // Copy all items into new collection
            foreach(Item item in m_Items)
            {
                // Adds each item's Copy result to the target's list after whatever the target
                // already holds. The target is not cleared first.
                to.m_Items.Add(item.Copy());
            }
            return to;
        }

        /// <summary>
        /// Copy
        /// </summary>
        public Collection Copy()
        {
            // Starting from a new, empty Collection means the result holds only copies of this
            // collection's items.
            return CopyTo(new Collection());
        }
        /// <summary>
        /// Clear
        /// </summary>
        public void Clear()
        {
            // Removes every item reference. Items already handed out to callers stay usable, but
            // they are no longer part of this collection.
            m_Items.Clear();
        }
        /// <summary>
        /// Enumerator
        /// </summary>
        public Enumerator GetEnumerator()
        {
            // The public GetEnumerator returns a type with MoveNext and Current, which is enough
            // for C# foreach even though Collection implements no enumeration interface.
            return new Enumerator(this);
        }
        public class Enumerator
        {
            private int nIndex;
            private Collection m_Collection;
            /// <summary>
            /// Constructor
            /// </summary>
            public Enumerator(Collection collection)
            {
                m_Collection = collection;
                // Starting at -1 means the first MoveNext call moves to index 0.
                nIndex = -1;
            }

            /// <summary>
            /// Next item
            /// </summary>
            public bool MoveNext()
            {
                // With Count 2, the calls to MoveNext return true at index 0, true at index 1 and
                // false at index 2. Count is read again on every call, so items appended during a
                // loop are also visited.
                nIndex++;
                return ( nIndex < m_Collection.Count );
            }

            public Item Current
            {
                // Reads through the collection's indexer. Reading Current before the first
                // MoveNext or after MoveNext has returned false throws
                // ArgumentOutOfRangeException, for index -1 or Count respectively.
                get{ return  m_Collection[nIndex];}
            }
        }
    }
}
