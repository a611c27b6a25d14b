// Generated Class for Message BreedRegistryCodeSequence
using System;
using System.Text;
using System.Collections;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.PatientModule.BreedRegistrationSequence.BreedRegistryCodeSequence
{
    /// <summary>
    /// Holds one item of the sequence: ten data elements in group 0x0008. Each element is set
    /// through a Set_ method, read back through a GetFirst_ pair, and moved to or from a Sequence
    /// by DoWrite and Read. Every field is created by Create in the constructor and is never null
    /// afterwards, which the accessors rely on since none of them checks for null.
    /// </summary>
    public class Item : ItemBase
    {
        /// <summary>
        /// Backing element for CodeValue. CopyTo on another Item replaces that item's field with a
        /// new reference, so a reference taken earlier from that item's getter no longer reflects
        /// what it will write.
        /// </summary>
        private SH m_CodeValue;
        /// <summary>
        /// Returns the live element rather than a copy, so changes made through it, such as to
        /// Mandatory or to the values, change what DoWrite sends.
        /// </summary>
        public SH CodeValue
        {
            get { return m_CodeValue; }
        }
        
        /// <summary>
        /// Clears the element first and then sets its count to one, so any earlier values, however
        /// many, are dropped. Afterwards the element holds exactly this one value. For example, an
        /// element holding two values ends with Count 1 and only the new string.
        /// </summary>
        public void Set_CodeValue(string value)
        {
            m_CodeValue.Empty();
            m_CodeValue.Count = 1;
            m_CodeValue[0] = value;
        }
        /// <summary>
        /// Returns defaultValue when the element has no values and the first value otherwise, so it
        /// never throws on an empty element. Any values after the first are ignored.
        /// </summary>
        public string GetFirst_CodeValue(string defaultValue)
        {
            if (m_CodeValue.Count == 0)
                return defaultValue;
            return m_CodeValue[0];
        }
        /// <summary>
        /// Unlike the overload that takes a default, this one treats an empty element as an error.
        /// It throws ApplicationException, so callers should check CodeValue.Count first or use the
        /// default overload.
        /// </summary>
        public string GetFirst_CodeValue()
        {
            if (m_CodeValue.Count == 0)
                throw new ApplicationException("CodeValue is empty");
            return m_CodeValue[0];
        }

        private SH m_CodingSchemeDesignator;
        public SH CodingSchemeDesignator
        {
            get { return m_CodingSchemeDesignator; }
        }
        
        /// <summary>
        /// Same reset-then-assign pattern as Set_CodeValue: the designator ends with exactly one
        /// value.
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
        /// Throws ApplicationException when the designator has no values; the overload that takes a
        /// default avoids this.
        /// </summary>
        public string GetFirst_CodingSchemeDesignator()
        {
            if (m_CodingSchemeDesignator.Count == 0)
                throw new ApplicationException("CodingSchemeDesignator is empty");
            return m_CodingSchemeDesignator[0];
        }

        private SH m_CodingSchemeVersion;
        public SH CodingSchemeVersion
        {
            get { return m_CodingSchemeVersion; }
        }
        
        /// <summary>
        /// Leaves CodingSchemeVersion with exactly this one value, discarding any earlier ones.
        /// </summary>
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

        private LO m_CodeMeaning;
        public LO CodeMeaning
        {
            get { return m_CodeMeaning; }
        }
        
        /// <summary>
        /// The code meaning is an LO element, not SH like the three before it, but it follows the
        /// same single-value reset.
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

        private CS m_ContextIdentifier;
        public CS ContextIdentifier
        {
            get { return m_ContextIdentifier; }
        }
        
        /// <summary>
        /// Replaces any existing context identifier values with this single value.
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

        private CS m_MappingResource;
        public CS MappingResource
        {
            get { return m_MappingResource; }
        }
        
        /// <summary>
        /// Replaces any existing mapping resource values with this single value.
        /// </summary>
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

        private DT m_ContextGroupVersion;
        public DT ContextGroupVersion
        {
            get { return m_ContextGroupVersion; }
        }
        
        /// <summary>
        /// The two DT elements take and return DicomDateTime rather than string. Otherwise they
        /// follow the same clear, count-to-one and assign steps.
        /// </summary>
        public void Set_ContextGroupVersion(DicomDateTime value)
        {
            m_ContextGroupVersion.Empty();
            m_ContextGroupVersion.Count = 1;
            m_ContextGroupVersion[0] = value;
        }
        /// <summary>
        /// Returns defaultValue when no date-time has been set or read; otherwise it returns the
        /// first stored DicomDateTime.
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

        private CS m_ContextGroupExtensionFlag;
        public CS ContextGroupExtensionFlag
        {
            get { return m_ContextGroupExtensionFlag; }
        }
        
        /// <summary>
        /// Replaces the extension flag with this single string; the code does no check of its
        /// content here.
        /// </summary>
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

        private DT m_ContextGroupLocalVersion;
        public DT ContextGroupLocalVersion
        {
            get { return m_ContextGroupLocalVersion; }
        }
        
        /// <summary>
        /// Same single-value reset as Set_ContextGroupVersion, applied to the local version
        /// element.
        /// </summary>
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

        private UI m_ContextGroupExtensionCreatorUID;
        public UI ContextGroupExtensionCreatorUID
        {
            get { return m_ContextGroupExtensionCreatorUID; }
        }
        
        /// <summary>
        /// Stores one UID string in the UI element, replacing any earlier values.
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

        /// <summary>
        /// Create must run before any accessor is used, because every Set_ and GetFirst_ method
        /// dereferences its field directly.
        /// </summary>
        public Item()
        {
            Create();
        }

        /// <summary>
        /// Binds each field to its tag in group 0x0008 and marks it Optional. Because Optional is
        /// neither DontSend nor ReqEmpty, DoWrite later writes only the elements that hold at least
        /// one value. A freshly constructed Item therefore writes nothing.
        /// </summary>
        private void Create()
        {
            m_CodeValue = new SH(new DicomTag(0x0008,0x0100));
            m_CodeValue.Mandatory = Mandatories.Optional;
            m_CodingSchemeDesignator = new SH(new DicomTag(0x0008,0x0102));
            m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
            m_CodingSchemeVersion = new SH(new DicomTag(0x0008,0x0103));
            m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
            m_CodeMeaning = new LO(new DicomTag(0x0008,0x0104));
            m_CodeMeaning.Mandatory = Mandatories.Optional;
            m_ContextIdentifier = new CS(new DicomTag(0x0008,0x010F));
            m_ContextIdentifier.Mandatory = Mandatories.Optional;
            m_MappingResource = new CS(new DicomTag(0x0008,0x0105));
            m_MappingResource.Mandatory = Mandatories.Optional;
            m_ContextGroupVersion = new DT(new DicomTag(0x0008,0x0106));
            m_ContextGroupVersion.Mandatory = Mandatories.Optional;
            m_ContextGroupExtensionFlag = new CS(new DicomTag(0x0008,0x010B));
            m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
            m_ContextGroupLocalVersion = new DT(new DicomTag(0x0008,0x0107));
            m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
            m_ContextGroupExtensionCreatorUID = new UI(new DicomTag(0x0008,0x010D));
            m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
        }

        /// <summary>
        /// Each call asks the SQ for a new item and fills it through DoWrite. Calling Write twice
        /// on the same SQ with the same Item therefore produces two items in that SQ.
        /// </summary>
        public void Write(SQ outputSq)
        {
            Sequence outputMsg;
            outputMsg = outputSq.AddItem();
            DoWrite(outputMsg);
        }

        public string Dump(string margin)
        {
            return "Unimplemented";
        }

        /// <summary>
        /// Overwrites each of the target's ten element references with the result of the source
        /// element's Copy, cast back to its own type. The target is returned so callers can chain
        /// the call; Copy does this with a fresh Item.
        /// </summary>
        public Item CopyTo(Item to)
        {
            to.m_CodeValue = ((SH) m_CodeValue.Copy());
            to.m_CodingSchemeDesignator = ((SH) m_CodingSchemeDesignator.Copy());
            to.m_CodingSchemeVersion = ((SH) m_CodingSchemeVersion.Copy());
            to.m_CodeMeaning = ((LO) m_CodeMeaning.Copy());
            to.m_ContextIdentifier = ((CS) m_ContextIdentifier.Copy());
            to.m_MappingResource = ((CS) m_MappingResource.Copy());
            to.m_ContextGroupVersion = ((DT) m_ContextGroupVersion.Copy());
            to.m_ContextGroupExtensionFlag = ((CS) m_ContextGroupExtensionFlag.Copy());
            to.m_ContextGroupLocalVersion = ((DT) m_ContextGroupLocalVersion.Copy());
            to.m_ContextGroupExtensionCreatorUID = ((UI) m_ContextGroupExtensionCreatorUID.Copy());
            return to;
        }

        /// <summary>
        /// Returns object, so callers must cast. Collection.CopyTo stores the result directly in
        /// its untyped list.
        /// </summary>
        public object Copy()
        {
            return CopyTo(new Item());
        }

        /// <summary>
        /// Applies one rule per element. DontSend always skips the element, and ReqEmpty writes it
        /// even with zero values. Any other setting writes it only when Count &gt; 0, so after
        /// construction only elements filled by Set_ or Read are sent. Elements are added in the
        /// order of these blocks, which is not tag order (0x010F comes before 0x0105), and each Add
        /// passes DupFlag.Replace.
        /// </summary>
        public void DoWrite(Sequence outputMsg)
        {
            if (m_CodeValue.Mandatory != Mandatories.DontSend)
            {
                if ((m_CodeValue.Mandatory == Mandatories.ReqEmpty) || (m_CodeValue.Count > 0))
                {
                    outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
                }
            }

            if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
            {
                if ((m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeDesignator.Count > 0))
                {
                    outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
                }
            }

            if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
            {
                if ((m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeVersion.Count > 0))
                {
                    outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
                }
            }

            if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
            {
                if ((m_CodeMeaning.Mandatory == Mandatories.ReqEmpty) || (m_CodeMeaning.Count > 0))
                {
                    outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
                }
            }

            if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
            {
                if ((m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty) || (m_ContextIdentifier.Count > 0))
                {
                    outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
                }
            }

            if (m_MappingResource.Mandatory != Mandatories.DontSend)
            {
                if ((m_MappingResource.Mandatory == Mandatories.ReqEmpty) || (m_MappingResource.Count > 0))
                {
                    outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
                }
            }

            if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
            {
                if ((m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupVersion.Count > 0))
                {
                    outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
                }
            }

            if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
            {
                if ((m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupExtensionFlag.Count > 0))
                {
                    outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
                }
            }

            if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
            {
                if ((m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupLocalVersion.Count > 0))
                {
                    outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
                }
            }

            if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
            {
                if ((m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupExtensionCreatorUID.Count > 0))
                {
                    outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
                }
            }
        }
        
        /// <summary>
        /// Dispatches on the element number alone, since Read has already chosen group 0x0008. Each
        /// case passes one allowed type matching the field's declared type. Elements with numbers
        /// not listed here fall through the switch and are ignored.
        /// </summary>
        private void ReadGroup0008(Group group)
        {
            foreach (DataElementBase e in group)
            {
                DicomTag tag = e.Tag;
                ushort el = tag.Element;
                switch (el)
                {
                    case 0x0100 :
                    {
                        Type[] allowedTypes = new Type[]{typeof(SH)};
                        SetDataElement(ref m_CodeValue, e, allowedTypes);
                        break;
                    }
                    case 0x0102 :
                    {
                        Type[] allowedTypes = new Type[]{typeof(SH)};
                        SetDataElement(ref m_CodingSchemeDesignator, e, allowedTypes);
                        break;
                    }
                    case 0x0103 :
                    {
                        Type[] allowedTypes = new Type[]{typeof(SH)};
                        SetDataElement(ref m_CodingSchemeVersion, e, allowedTypes);
                        break;
                    }
                    case 0x0104 :
                    {
                        Type[] allowedTypes = new Type[]{typeof(LO)};
                        SetDataElement(ref m_CodeMeaning, e, allowedTypes);
                        break;
                    }
                    case 0x010F :
                    {
                        Type[] allowedTypes = new Type[]{typeof(CS)};
                        SetDataElement(ref m_ContextIdentifier, e, allowedTypes);
                        break;
                    }
                    case 0x0105 :
                    {
                        Type[] allowedTypes = new Type[]{typeof(CS)};
                        SetDataElement(ref m_MappingResource, e, allowedTypes);
                        break;
                    }
                    case 0x0106 :
                    {
                        Type[] allowedTypes = new Type[]{typeof(DT)};
                        SetDataElement(ref m_ContextGroupVersion, e, allowedTypes);
                        break;
                    }
                    case 0x010B :
                    {
                        Type[] allowedTypes = new Type[]{typeof(CS)};
                        SetDataElement(ref m_ContextGroupExtensionFlag, e, allowedTypes);
                        break;
                    }
                    case 0x0107 :
                    {
                        Type[] allowedTypes = new Type[]{typeof(DT)};
                        SetDataElement(ref m_ContextGroupLocalVersion, e, allowedTypes);
                        break;
                    }
                    case 0x010D :
                    {
                        Type[] allowedTypes = new Type[]{typeof(UI)};
                        SetDataElement(ref m_ContextGroupExtensionCreatorUID, e, allowedTypes);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Only groups numbered 0x0008 are handled; every other group in the input is skipped.
        /// Fields are not cleared first, so an element absent from the input keeps whatever value
        /// it had before Read.
        /// </summary>
        public void Read(Sequence inputMsg)
        {
            foreach (Group g in inputMsg)
            {
                ushort groupNumber = g.GroupNumber;
                switch (groupNumber)
                {
                    case 0x0008 :
                        ReadGroup0008(g);
                        break;
                }
            }
        }

        /// <summary>
        /// Asks each of the ten elements to check its own value count. What happens on a bad count
        /// is decided by ValidateCount.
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


    /// <summary>
    /// Ordered list of Items that is written as one SQ element with tag (0010,2296). Items are
    /// added through Append, Read or CopyTo and can be enumerated with foreach through the nested
    /// Enumerator.
    /// </summary>
    public class Collection
    {
        /// <summary>
        /// Untyped list. Every path that adds to it (Append, Read, CopyTo and the indexer setter)
        /// stores an Item, which is what the casts in the indexer getter and in the foreach loops
        /// depend on.
        /// </summary>
        private ArrayList m_Items = new ArrayList();

        /// <summary>
        /// Valid indexes run from 0 to Count - 1. With three items, index 3 or -1 throws
        /// ArgumentOutOfRangeException carrying the sequence name and the index. The setter can
        /// only replace an existing item; new items must be added with Append.
        /// </summary>
        public Item this[int index]
        {
            get
            {
                if ((index < 0) || (index >= m_Items.Count))
                {
                    String s;
                    s = String.Format("Sequence BreedRegistryCodeSequence element #{0} does not exist", 
                                      index.ToString());
                    throw new ArgumentOutOfRangeException("index", index, s); 
                }
                return ((Item) m_Items[index]); 
            }
            set
            {
                if ((index < 0) || (index >= m_Items.Count))
                {
                    String s;
                    s = String.Format("Sequence BreedRegistryCodeSequence element #{0} does not exist", 
                                      index.ToString());
                    throw new ArgumentOutOfRangeException("index", index, s); 
                }
                m_Items[index] = value;
            }
        }

        /// <summary>
        /// Starts as Unspecified and changes only when a caller sets it.
        /// </summary>
        private Mandatories m_Mandatory = Mandatories.Unspecified;
        public Mandatories Mandatory
        {
            get
            { 
                return m_Mandatory;
            }
            set
            {
                m_Mandatory = value;
            }
        }

        /// <summary>
        /// Creates an empty Item, stores it and returns the stored reference, so the caller can
        /// fill its fields in place after appending.
        /// </summary>
        public Item Append()
        {
            Item s = new Item();
            return Append(s);
        }

        /// <summary>
        /// Stores the given reference itself, so later changes to value are seen in the collection.
        /// Appending the same Item twice is allowed and makes Write emit it twice.
        /// </summary>
        public Item Append(Item value)
        {
            m_Items.Add(value);
            return value;
        }

        public int Count
        {
            get
            {
                return m_Items.Count; 
            }
        }

        /// <summary>
        /// Writes a header line, then an "  Item n" line for each item, numbered from 0, followed
        /// by that item's own Dump text at a deeper margin. Lines end with CRLF. Any exception
        /// inside the try is logged when the Error level is enabled, and the marker string is
        /// returned in place of the text.
        /// </summary>
        public string Dump(string margin)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append(margin + "BreedRegistryCodeSequence" + "\r\n");
                int i = 0;
                foreach (Item breedregistrycodesequenceMsg in m_Items)
                {
                    builder.Append(margin + "  Item " + i.ToString() + "\r\n");
                    i++;
                    builder.Append(margin + "  " + breedregistrycodesequenceMsg.Dump(margin + "    "));
                }
                return builder.ToString();
            }
            catch (Exception ex)
            {
                if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
                {
                    LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, ex);
                }
                return "*** Dump Error ***";
            }
        }

        /// <summary>
        /// Goes through the indexer, so each index is bounds-checked again. The loop bound is
        /// captured once before the loop starts.
        /// </summary>
        public void Validate()
        {
            int numItems = m_Items.Count;

            for (int i = 0; i < numItems; i++)
            {
                this[i].Validate();
            }
        }

        /// <summary>
        /// Creates one Item for each Sequence in the SQ and appends it after any existing items.
        /// Reading twice without Clear in between therefore doubles the contents.
        /// </summary>
        public void Read(SQ inputSq)
        {
            foreach (Sequence sqe in inputSq)
            {
                Item nt = new Item();
                nt.Read(sqe);
                m_Items.Add(nt);
            }
        }

        /// <summary>
        /// Items are written in list order, and each Item appends its own new item to outputSq.
        /// </summary>
        public void Write(SQ outputSq)
        {
            foreach (Item nt in m_Items)
            {
                nt.Write(outputSq);
            }
        }

        /// <summary>
        /// Always builds a new SQ with tag (0010,2296) and adds it to the message with
        /// DupFlag.Replace. An empty collection still produces an SQ element, just with no items.
        /// </summary>
        public void Write(Sequence outputMsg)
        {
            SQ outputSq = new SQ(new DicomTag(0x0010,0x2296));
            Write(outputSq);
            outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
        }

        /// <summary>
        /// Appends a copy of each item to the target's existing items without clearing it first.
        /// The returned target lets Copy build a fresh Collection in one call.
        /// </summary>
        public Collection CopyTo(Collection to)
        {
            foreach (Item nt in m_Items)
            {
                to.m_Items.Add(nt.Copy());
            }
            return to;
        }

        public Collection Copy()
        {
            return CopyTo(new Collection());
        }

        public void Clear()
        {
           m_Items.Clear();
        }


        /// <summary>
        /// A minimal foreach-pattern enumerator over the collection; it does not implement
        /// IEnumerator and has no Reset.
        /// </summary>
        public class Enumerator
        {
            int nIndex;
            Collection m_Collection;
            /// <summary>
            /// The index starts at -1 so that the first MoveNext moves it to 0. Reading Current
            /// before MoveNext, or after MoveNext has returned false, goes through the indexer and
            /// throws ArgumentOutOfRangeException.
            /// </summary>
            public Enumerator(Collection collection)
            {
                m_Collection = collection;
                nIndex = -1;
            }
            /// <summary>
            /// Count is read again on every call, so items appended while iterating are visited and
            /// removing items through Clear ends the loop early.
            /// </summary>
            public bool MoveNext()
            {
                nIndex++;
                return (nIndex < m_Collection.Count);
            }

            public Item Current
            {
                get
                {
                    return (m_Collection[nIndex]);
                }
            }
        }

        /// <summary>
        /// Lets foreach over a Collection yield typed Item values without an IEnumerable
        /// implementation. Each call starts a new enumerator at the beginning.
        /// </summary>
        public Enumerator GetEnumerator()
        {
            return new Enumerator(this);
        }
    }
}
