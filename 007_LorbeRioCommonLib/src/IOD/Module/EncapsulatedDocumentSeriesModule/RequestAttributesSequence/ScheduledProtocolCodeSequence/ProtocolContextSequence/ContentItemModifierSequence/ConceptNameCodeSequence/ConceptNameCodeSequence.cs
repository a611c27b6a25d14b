/*
 * Holds one item of a coded-concept sequence as ten single-valued data element fields, and keeps a
 * list of such items. It reads items from a parsed sequence, writes them back out, copies them
 * deeply and checks them. Reading goes from Collection.Read to each Item.Read and then to
 * ReadGroup0008, which routes each element of group 0008 to its field by element number. Writing
 * goes from Collection.Write to each Item.Write and then to DoWrite, which adds each field to a
 * fresh sequence item according to its Mandatory setting and value count. Item fields are created
 * in the constructor, so every accessor can use them directly.
 */
using System;
using System.Collections;
using System.Text;
using LorbeRio;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptNameCodeSequence
{
    #region Item
    /// <summary>
    /// One sequence item. Each of its ten fields has three helpers: a property that exposes the
    /// field object, a setter that stores a single value, and two getters for the first value. An
    /// item gets its data from Read or from those setters, and gives it out through DoWrite.
    /// </summary>
    public class Item: ItemBase
    {
        /// <summary>
        /// All ten fields are assigned in Create from the constructor, and CopyTo or a
        /// SetDataElement call in ReadGroup0008 can swap in new objects later, so a reference taken
        /// from a property may stop being the live field.
        /// </summary>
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

        /// <summary>
        /// Returns the field object itself rather than a value, so changing its Count, values or
        /// Mandatory through this property changes what DoWrite writes.
        /// </summary>
        public SH CodeValue { get { return m_CodeValue; } }
        /// <summary>
        /// Clears the field, then sizes it to one value and stores the new value, so earlier values
        /// are lost. For example, a field holding two values ends up holding just the new one, with
        /// Count 1.
        /// </summary>
        public void Set_CodeValue(string value)
        {
            m_CodeValue.Empty();
            m_CodeValue.Count = 1;
            m_CodeValue[0] = value;
        }
        /// <summary>
        /// Uses the caller's fallback when the field has no values, for example when the element
        /// was absent from the data read. It returns only the value at index 0, even when more were
        /// read.
        /// </summary>
        public string GetFirst_CodeValue(string defaultValue)
        {
            if (m_CodeValue.Count == 0)
                return defaultValue;
            return m_CodeValue[0];
        }
        /// <summary>
        /// Unlike the overload above, an empty field here is an error, and it throws
        /// ApplicationException naming the element.
        /// </summary>
        public string GetFirst_CodeValue()
        {
            if (m_CodeValue.Count == 0)
                throw new ApplicationException("CodeValue is empty");
            return m_CodeValue[0];
        }
        public SH CodingSchemeDesignator { get { return m_CodingSchemeDesignator; } }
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
        public string GetFirst_CodingSchemeDesignator()
        {
            if (m_CodingSchemeDesignator.Count == 0)
                throw new ApplicationException("CodingSchemeDesignator is empty");
            return m_CodingSchemeDesignator[0];
        }
        public SH CodingSchemeVersion { get { return m_CodingSchemeVersion; } }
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
        public LO CodeMeaning { get { return m_CodeMeaning; } }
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
        public CS ContextIdentifier { get { return m_ContextIdentifier; } }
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
        public CS MappingResource { get { return m_MappingResource; } }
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
        /// <summary>
        /// The date-time fields use the same pattern, but they take and return DicomDateTime values
        /// instead of strings.
        /// </summary>
        public DT ContextGroupVersion { get { return m_ContextGroupVersion; } }
        public void Set_ContextGroupVersion(DicomDateTime value)
        {
            m_ContextGroupVersion.Empty();
            m_ContextGroupVersion.Count = 1;
            m_ContextGroupVersion[0] = value;
        }
        /// <summary>
        /// The fallback is returned as given, so the caller decides what an absent date-time means.
        /// </summary>
        public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
        {
            if (m_ContextGroupVersion.Count == 0)
                return defaultValue;
            return m_ContextGroupVersion[0];
        }
        public DicomDateTime GetFirst_ContextGroupVersion()
        {
            if (m_ContextGroupVersion.Count == 0)
                throw new ApplicationException("ContextGroupVersion is empty");
            return m_ContextGroupVersion[0];
        }
        public CS ContextGroupExtensionFlag { get { return m_ContextGroupExtensionFlag; } }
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
        public DT ContextGroupLocalVersion { get { return m_ContextGroupLocalVersion; } }
        public void Set_ContextGroupLocalVersion(DicomDateTime value)
        {
            m_ContextGroupLocalVersion.Empty();
            m_ContextGroupLocalVersion.Count = 1;
            m_ContextGroupLocalVersion[0] = value;
        }
        public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
        {
            if (m_ContextGroupLocalVersion.Count == 0)
                return defaultValue;
            return m_ContextGroupLocalVersion[0];
        }
        public DicomDateTime GetFirst_ContextGroupLocalVersion()
        {
            if (m_ContextGroupLocalVersion.Count == 0)
                throw new ApplicationException("ContextGroupLocalVersion is empty");
            return m_ContextGroupLocalVersion[0];
        }
        /// <summary>
        /// Accessors for the UID field, which follow the same single-value pattern as the string
        /// fields.
        /// </summary>
        public UI ContextGroupExtensionCreatorUID { get { return m_ContextGroupExtensionCreatorUID; } }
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

        /// <summary>
        /// Every field must exist before any accessor, DoWrite, Read or Validate runs, so
        /// construction always builds them first.
        /// </summary>
        public Item()
        {
            Create();
        }
        /// <summary>
        /// Builds each field with its tag and marks every one Optional, so DoWrite writes a field
        /// only if it holds at least one value.
        /// </summary>
        private void Create()
        {
			// (0008,0100) VR=SH VM=1 Code Value                      
			m_CodeValue = new SH(DicomTag.CodeValue);
			// With Optional, an empty field is skipped on write. Setting ReqEmpty through the
			// property would make DoWrite emit the element even when empty, and DontSend would
			// suppress it.
			m_CodeValue.Mandatory =  Mandatories.Optional;
			// (0008,0102) VR=SH VM=1 Coding Scheme Designator        
			m_CodingSchemeDesignator = new SH(DicomTag.CodingSchemeDesignator);
			m_CodingSchemeDesignator.Mandatory =  Mandatories.Optional;
			// (0008,0103) VR=SH VM=1 Coding Scheme Version           
			m_CodingSchemeVersion = new SH(DicomTag.CodingSchemeVersion);
			m_CodingSchemeVersion.Mandatory =  Mandatories.Optional;
			// (0008,0104) VR=LO VM=1 Code Meaning                    
			m_CodeMeaning = new LO(DicomTag.CodeMeaning);
			m_CodeMeaning.Mandatory =  Mandatories.Optional;
			// (0008,010F) VR=CS VM=1 Context Identifier              
			m_ContextIdentifier = new CS(DicomTag.ContextIdentifier);
			m_ContextIdentifier.Mandatory =  Mandatories.Optional;
			// (0008,0105) VR=CS VM=1 Mapping Resource                
			m_MappingResource = new CS(DicomTag.MappingResource);
			m_MappingResource.Mandatory =  Mandatories.Optional;
			// (0008,0106) VR=DT VM=1 Context Group Version           
			m_ContextGroupVersion = new DT(DicomTag.ContextGroupVersion);
			m_ContextGroupVersion.Mandatory =  Mandatories.Optional;
			// (0008,010B) VR=CS VM=1 Context Group Extension Flag    
			m_ContextGroupExtensionFlag = new CS(DicomTag.ContextGroupExtensionFlag);
			m_ContextGroupExtensionFlag.Mandatory =  Mandatories.Optional;
			// (0008,0107) VR=DT VM=1 Context Group Local Version     
			m_ContextGroupLocalVersion = new DT(DicomTag.ContextGroupLocalVersion);
			m_ContextGroupLocalVersion.Mandatory =  Mandatories.Optional;
			// (0008,010D) VR=UI VM=1 Context Group Extension Creator UID
			m_ContextGroupExtensionCreatorUID = new UI(DicomTag.ContextGroupExtensionCreatorUID);
			m_ContextGroupExtensionCreatorUID.Mandatory =  Mandatories.Optional;
        }

        /// <summary>
        /// Appends a new item to the target sequence element and fills it, so each call adds one
        /// more item to outputSq.
        /// </summary>
        public void Write(SQ outputSq)
        {
            Sequence outputMsg = outputSq.AddItem();
            DoWrite(outputMsg);
        }

        /// <summary>
        /// Returns a fixed placeholder text instead of listing the field values.
        /// </summary>
        public string Dump(string margin)
        {
            return "Unimplemented";
        }

        /// <summary>
        /// Replaces every field of the target with a copy of this item's field, so the target no
        /// longer shares field objects with this one. The target itself is returned so the call can
        /// be chained, as Copy does.
        /// </summary>
        public Item CopyTo(Item to)
        {
			// (0008,0100) VR=SH VM=1 Code Value                      
			to.m_CodeValue = (SH)(m_CodeValue.Copy());
			// (0008,0102) VR=SH VM=1 Coding Scheme Designator        
			to.m_CodingSchemeDesignator = (SH)(m_CodingSchemeDesignator.Copy());
			// (0008,0103) VR=SH VM=1 Coding Scheme Version           
			to.m_CodingSchemeVersion = (SH)(m_CodingSchemeVersion.Copy());
			// (0008,0104) VR=LO VM=1 Code Meaning                    
			to.m_CodeMeaning = (LO)(m_CodeMeaning.Copy());
			// (0008,010F) VR=CS VM=1 Context Identifier              
			to.m_ContextIdentifier = (CS)(m_ContextIdentifier.Copy());
			// (0008,0105) VR=CS VM=1 Mapping Resource                
			to.m_MappingResource = (CS)(m_MappingResource.Copy());
			// (0008,0106) VR=DT VM=1 Context Group Version           
			to.m_ContextGroupVersion = (DT)(m_ContextGroupVersion.Copy());
			// (0008,010B) VR=CS VM=1 Context Group Extension Flag    
			to.m_ContextGroupExtensionFlag = (CS)(m_ContextGroupExtensionFlag.Copy());
			// (0008,0107) VR=DT VM=1 Context Group Local Version     
			to.m_ContextGroupLocalVersion = (DT)(m_ContextGroupLocalVersion.Copy());
			// (0008,010D) VR=UI VM=1 Context Group Extension Creator UID
			to.m_ContextGroupExtensionCreatorUID = (UI)(m_ContextGroupExtensionCreatorUID.Copy());
            return to;
        }
        /// <summary>
        /// Returns object rather than Item, so callers must cast. The collection's indexer does
        /// that cast when it reads items copied this way.
        /// </summary>
        public object Copy()
        {
            return CopyTo(new Item());
        }
        /// <summary>
        /// Writes the fields one at a time. Each field has the same two checks: DontSend skips it
        /// outright; otherwise it is added only if it holds values or is marked ReqEmpty. Replace
        /// means a field is added in place of any element already in the target with the same tag.
        /// </summary>
        public void DoWrite(Sequence outputMsg)
        {
			// (0008,0100) VR=SH VM=1 Code Value                      
            if (m_CodeValue.Mandatory != Mandatories.DontSend)
            {
                // For example, Optional with Count 0 writes nothing, Optional with Count 1 writes
                // the value, and ReqEmpty with Count 0 writes the element with no value.
                if ((m_CodeValue.Mandatory == Mandatories.ReqEmpty) || (m_CodeValue.Count > 0))
                    outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
            }
			// (0008,0102) VR=SH VM=1 Coding Scheme Designator        
            if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
            {
                if ((m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeDesignator.Count > 0))
                    outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
            }
			// (0008,0103) VR=SH VM=1 Coding Scheme Version           
            if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
            {
                if ((m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeVersion.Count > 0))
                    outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
            }
			// (0008,0104) VR=LO VM=1 Code Meaning                    
            if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
            {
                if ((m_CodeMeaning.Mandatory == Mandatories.ReqEmpty) || (m_CodeMeaning.Count > 0))
                    outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
            }
			// (0008,010F) VR=CS VM=1 Context Identifier              
            if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
            {
                if ((m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty) || (m_ContextIdentifier.Count > 0))
                    outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
            }
			// (0008,0105) VR=CS VM=1 Mapping Resource                
            if (m_MappingResource.Mandatory != Mandatories.DontSend)
            {
                if ((m_MappingResource.Mandatory == Mandatories.ReqEmpty) || (m_MappingResource.Count > 0))
                    outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
            }
			// (0008,0106) VR=DT VM=1 Context Group Version           
            if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
            {
                if ((m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupVersion.Count > 0))
                    outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
            }
			// (0008,010B) VR=CS VM=1 Context Group Extension Flag    
            if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
            {
                if ((m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupExtensionFlag.Count > 0))
                    outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
            }
			// (0008,0107) VR=DT VM=1 Context Group Local Version     
            if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
            {
                if ((m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupLocalVersion.Count > 0))
                    outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
            }
			// (0008,010D) VR=UI VM=1 Context Group Extension Creator UID
            if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
            {
                if ((m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupExtensionCreatorUID.Count > 0))
                    outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
            }
        }

		/// <summary>
		/// Matches each element in the group by its element number alone; the group number is
		/// already known to be 0008. Elements with other numbers are ignored, and fields whose
		/// elements are absent keep their current contents.
		/// </summary>
		private void ReadGroup0008(Group group)
        {
            foreach (DataElementBase de in group)
            {
                // The low half of the tag picks the field. For example, tag (0008,0104) gives
                // 0x0104, which selects Code Meaning.
                ushort element = de.Tag.Element;
                switch (element)
                {
					//---------------------------------------------------------------
					case 0x0100:	// (0008,0100)- VR=SH VM=1 Code Value
                    {
                         Type[] allowedTypes = { typeof(SH) };
                         // The field is passed by reference, so SetDataElement can replace the
                         // field object. The one-entry type array lists the only data element
                         // class accepted for this tag.
                         SetDataElement(ref m_CodeValue, de, allowedTypes);
                         break;
                    }
					//---------------------------------------------------------------
					case 0x0102:	// (0008,0102)- VR=SH VM=1 Coding Scheme Designator
                    {
                         Type[] allowedTypes = { typeof(SH) };
                         SetDataElement(ref m_CodingSchemeDesignator, de, allowedTypes);
                         break;
                    }
					//---------------------------------------------------------------
					case 0x0103:	// (0008,0103)- VR=SH VM=1 Coding Scheme Version
                    {
                         Type[] allowedTypes = { typeof(SH) };
                         SetDataElement(ref m_CodingSchemeVersion, de, allowedTypes);
                         break;
                    }
					//---------------------------------------------------------------
					case 0x0104:	// (0008,0104)- VR=LO VM=1 Code Meaning
                    {
                         Type[] allowedTypes = { typeof(LO) };
                         SetDataElement(ref m_CodeMeaning, de, allowedTypes);
                         break;
                    }
					//---------------------------------------------------------------
					case 0x010F:	// (0008,010F)- VR=CS VM=1 Context Identifier
                    {
                         Type[] allowedTypes = { typeof(CS) };
                         SetDataElement(ref m_ContextIdentifier, de, allowedTypes);
                         break;
                    }
					//---------------------------------------------------------------
					case 0x0105:	// (0008,0105)- VR=CS VM=1 Mapping Resource
                    {
                         Type[] allowedTypes = { typeof(CS) };
                         SetDataElement(ref m_MappingResource, de, allowedTypes);
                         break;
                    }
					//---------------------------------------------------------------
					case 0x0106:	// (0008,0106)- VR=DT VM=1 Context Group Version
                    {
                         Type[] allowedTypes = { typeof(DT) };
                         SetDataElement(ref m_ContextGroupVersion, de, allowedTypes);
                         break;
                    }
					//---------------------------------------------------------------
					case 0x010B:	// (0008,010B)- VR=CS VM=1 Context Group Extension Flag
                    {
                         Type[] allowedTypes = { typeof(CS) };
                         SetDataElement(ref m_ContextGroupExtensionFlag, de, allowedTypes);
                         break;
                    }
					//---------------------------------------------------------------
					case 0x0107:	// (0008,0107)- VR=DT VM=1 Context Group Local Version
                    {
                         Type[] allowedTypes = { typeof(DT) };
                         SetDataElement(ref m_ContextGroupLocalVersion, de, allowedTypes);
                         break;
                    }
					//---------------------------------------------------------------
					case 0x010D:	// (0008,010D)- VR=UI VM=1 Context Group Extension Creator UID
                    {
                         Type[] allowedTypes = { typeof(UI) };
                         SetDataElement(ref m_ContextGroupExtensionCreatorUID, de, allowedTypes);
                         break;
                    }
				}
			}
		}

		/// <summary>
		/// Handles only group 0008 and skips every other group. It does not reset the fields first,
		/// so reading into an item that already has values leaves the fields of absent elements
		/// unchanged.
		/// </summary>
		public void Read(Sequence inputMsg)
		{
            foreach (Group group in inputMsg)
			{
                ushort gn = group.GroupNumber;
                switch (gn)
				{
					// All ten fields of this item have tags in group 0008, so no other group needs
					// a branch.
					case 0x0008:	// Group 0008 - Identifying Information
                    {
                        ReadGroup0008(group);
                        break;
                    }
                }
			}
		}
        /// <summary>
        /// Calls ValidateCount on every field in declaration order, whether or not it holds a
        /// value. Any reaction to a bad count comes from those calls.
        /// </summary>
        public void Validate()
        {
			// (0008,0100) VR=SH VM=1 Code Value                      
            m_CodeValue.ValidateCount();
			// (0008,0102) VR=SH VM=1 Coding Scheme Designator        
            m_CodingSchemeDesignator.ValidateCount();
			// (0008,0103) VR=SH VM=1 Coding Scheme Version           
            m_CodingSchemeVersion.ValidateCount();
			// (0008,0104) VR=LO VM=1 Code Meaning                    
            m_CodeMeaning.ValidateCount();
			// (0008,010F) VR=CS VM=1 Context Identifier              
            m_ContextIdentifier.ValidateCount();
			// (0008,0105) VR=CS VM=1 Mapping Resource                
            m_MappingResource.ValidateCount();
			// (0008,0106) VR=DT VM=1 Context Group Version           
            m_ContextGroupVersion.ValidateCount();
			// (0008,010B) VR=CS VM=1 Context Group Extension Flag    
            m_ContextGroupExtensionFlag.ValidateCount();
			// (0008,0107) VR=DT VM=1 Context Group Local Version     
            m_ContextGroupLocalVersion.ValidateCount();
			// (0008,010D) VR=UI VM=1 Context Group Extension Creator UID
            m_ContextGroupExtensionCreatorUID.ValidateCount();
        }

    }
    #endregion

    /// <summary>
    /// An ordered list of items for the Concept Name Code Sequence element, with reading, writing,
    /// copying, validation and a foreach-compatible enumerator.
    /// </summary>
    public class Collection
    {
        /// <summary>
        /// The ArrayList is untyped. Append, Read and CopyTo are the only code shown adding to it,
        /// and the indexer casts each entry back to Item.
        /// </summary>
        private ArrayList m_Items = new ArrayList();
        /// <summary>
        /// Starts as Unspecified and is only stored and returned by the Mandatory property in this
        /// code.
        /// </summary>
        private Mandatories m_Mandatory = Mandatories.Unspecified;

        #region Public Properties

		/// <summary>
		/// Both accessors check that index lies between 0 and Count - 1 and throw
		/// ArgumentOutOfRangeException with the index otherwise. For example, on an empty
		/// collection even index 0 throws.
		/// </summary>
		public Item this [int index] 
		{
            get
            {
            	if ( index < 0 || index >= m_Items.Count )
            	{
            		string message = String.Format("Sequence ConceptNameCodeSequence element #{0} does not exist",
            										index.ToString());
            		throw new ArgumentOutOfRangeException("index",index,message);
            	}
            	return (Item)(m_Items[index]);
            }
			set
			{
            	if ( index < 0 || index >= m_Items.Count )
            	{
            		string message = String.Format("Sequence ConceptNameCodeSequence element #{0} does not exist",
            										index.ToString());
            		throw new ArgumentOutOfRangeException("index",index,message);
            	}
				// The setter overwrites an existing position; it cannot grow the list, so new
				// items go through Append.
				m_Items[index] = value;
			}
        }

        public LorbeRio.Common.Lib.DataElement.Mandatories Mandatory
		{
			get { return m_Mandatory; }
			set { m_Mandatory = value;	}
		}

        /// <summary>
        /// Creates an empty item with all fields Optional, adds it, and returns it so the caller
        /// can fill it in place.
        /// </summary>
        public Item Append()
		{
			Item item = new Item();
			return Append(item);
		}

        /// <summary>
        /// Stores the given instance itself, not a copy, so later changes made through the caller's
        /// reference show up in the collection.
        /// </summary>
        public Item Append(Item value)
		{
			m_Items.Add(value);
			return value;
		}
		
		public int Count
		{
			get	{ return m_Items.Count; }
		}
		#endregion Public Properties

        /// <summary>
        /// Builds a text dump: a header line, then for each item an indented label numbered from 0
        /// and that item's own dump. Any exception is caught and turned into a fixed error text
        /// instead of being thrown.
        /// </summary>
        public string Dump(string margin)
		{
			StringBuilder sb;
			string ret;
			try
			{
				sb = new StringBuilder();
				sb.Append(margin + "ConceptNameCodeSequence" + "\r\n");
				int totalCount = 0;
				foreach (Item seq in m_Items)
				{
					// With margin "  " the header is "  ConceptNameCodeSequence" and the first
					// label is "    Item 0", each ending in CR LF.
					sb.Append(margin + "  Item " + totalCount.ToString() + "\r\n");
					totalCount = totalCount + 1;
					sb.Append(margin + "  " + seq.Dump(margin + "    "));
				}
				ret = sb.ToString();
			}
			catch(Exception ex)
			{
				// The error is logged only if the subsystem's level allows Error messages; either
				// way the caller gets the fixed error marker.
				if ( LogInfo.Subsystem.CheckLevel(LogLevel.Error) )
				{	
					LogMsg.Error(LogInfo.Subsystem,ex);
				}
				ret = "*** Dump Error ***";
			}
			return ret;			
		}	

		/// <summary>
		/// Reads the count once before the loop, then validates each item in order through the
		/// bounds-checked indexer.
		/// </summary>
		public void Validate()
        {
            int nCount = m_Items.Count;
            for (int i = 0; i < nCount; i++)
			{
                // An exception from an item's validation ends the loop, so later items are not
                // checked.
                this[i].Validate();
			}
		}

		/// <summary>
		/// Makes one new Item for each sequence inside inputSq, reads it, and appends it. Existing
		/// items are kept, so reading twice without Clear doubles the list.
		/// </summary>
		public void Read(SQ inputSq)
		{
            Item item;
            foreach (Sequence seq in inputSq)
			{
                item = new Item();
                item.Read(seq);
				m_Items.Add(item);
			}
		}

        /// <summary>
        /// Each item adds its own entry to outputSq, so the written items follow the collection
        /// order.
        /// </summary>
        public void Write(SQ outputSq)
		{
            foreach (Item item in m_Items)
			{
                item.Write(outputSq);
			}
		}

        /// <summary>
        /// Wraps all items in a new Concept Name Code Sequence element and adds it to the message
        /// with Replace, so the new element takes the place of any element already there with the
        /// same tag.
        /// </summary>
        public void Write(Sequence outputMsg)
		{
            SQ SqTag = new SQ(DicomTag.ConceptNameCodeSequence);
			Write(SqTag);
            outputMsg.Add(SqTag, Sequence.DupFlag.Replace);
		}
		/// <summary>
		/// Appends deep copies of every item to the target's existing list and returns the target.
		/// The target is not cleared and its Mandatory is left unchanged.
		/// </summary>
		public Collection CopyTo(Collection to)
        {
			foreach (Item item in m_Items)
				to.m_Items.Add(item.Copy());
            return to;
        }
        public Collection Copy()
        {
            return this.CopyTo(new Collection());
        }
		
		/// <summary>
		/// Removes all items. The Mandatory setting is kept.
		/// </summary>
		public void Clear()
		{
			m_Items.Clear();
		}

		/// <summary>
		/// Returning a type with MoveNext and Current is enough for foreach over the collection,
		/// with each element typed as Item.
		/// </summary>
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

		#region Nested Classes

		/// <summary>
		/// A forward-only cursor over a live collection: it reads Count on every step, so items
		/// appended during a loop are also visited.
		/// </summary>
		public class Enumerator
		{
			private int nIndex;
			private Collection m_Collection;

			public Enumerator ( Collection collection )
			{
				m_Collection = collection;
				// Starts before the first item, so MoveNext must be called before Current.
				nIndex = -1;
			}
			/// <summary>
			/// Advances first and then tests the bound, so on an empty collection the first call
			/// returns false.
			/// </summary>
			public Boolean MoveNext()
			{
				nIndex++;
				return ( nIndex < m_Collection.Count );
			}
			public Item Current
			{
				// Goes through the bounds-checked indexer, so reading Current before the first
				// MoveNext (index -1) or after the end throws ArgumentOutOfRangeException.
				get{ return m_Collection[nIndex]; }
			}
		}
		#endregion Nested Classes
    }

}
