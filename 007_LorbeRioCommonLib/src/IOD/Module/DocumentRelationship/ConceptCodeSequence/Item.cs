/*
 * Holds one concept code sequence item as ten optional data elements, plus a collection of such
 * items. Each element is built with its tag in Create, then filled either by its Set_ method or by
 * Read, which sends group 0x0008 elements to the matching field by element number. DoWrite emits
 * each element according to its Mandatory status and value count. Collection keeps items in an
 * ArrayList, reads each entry of an SQ into a new Item, and writes each item as a new SQ entry.
 * When writing into a Sequence, it wraps that SQ under tag 0x0040A168.
 */
using System;
using System.Collections;
using System.Text;
using System.Runtime.InteropServices;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;
using LorbeRio.Config.Lib;

namespace LorbeRio.Common.Lib.IOD.Module.DocumentRelationship.ConceptCodeSequence
{
    // <summary>
    // Concept code sequence item
    // </summary>
    public class Item : ItemBase
    {
        /// <summary>
        /// Created in Create with tag 0x00080100 and Optional status. SetDataElement in
        /// ReadGroup0008 receives this field by ref, so after Read the field may hold a different
        /// element object than before.
        /// </summary>
        private SH m_CodeValue;
        /// <summary>
        /// Returns the element object currently held rather than its first value; use
        /// GetFirst_CodeValue for the string. Because Read can swap the field, a reference taken
        /// before Read may not be the one held afterwards.
        /// </summary>
        public SH CodeValue
        {
            get
            {
                return m_CodeValue;
            }
        }

        /// <summary>
        /// Replaces any existing values with exactly one. Empty clears the element, Count is set to
        /// 1 before the indexed store, and the value goes into slot 0. Example: an element holding
        /// two values ends with Count 1 and only the new string.
        /// </summary>
        public void Set_CodeValue(String value)
        {
            m_CodeValue.Empty();
            m_CodeValue.Count = 1;
            m_CodeValue[0] = value;
        }

        /// <summary>
        /// Does not throw on an empty element. With Count 0 the caller's default comes back, so
        /// GetFirst_CodeValue("none") on a new Item returns "none". With several values, only index
        /// 0 is returned.
        /// </summary>
        public String GetFirst_CodeValue(String defaultValue)
        {
            if (m_CodeValue.Count == 0)
                return defaultValue;
            return m_CodeValue[0];
        }
        /// <summary>
        /// Strict form of the getter: an empty element raises ApplicationException naming the
        /// field. Call it only where a value has to be present.
        /// </summary>
        public String GetFirst_CodeValue()
        {
            if (m_CodeValue.Count == 0)
                throw new System.ApplicationException("CodeValue is empty");
            return m_CodeValue[0];
        }
        /// <summary>
        /// Same pattern as CodeValue: tag 0x00080102, Optional, set and read through the paired
        /// Set_ and GetFirst_ methods.
        /// </summary>
        private SH m_CodingSchemeDesignator;
        public SH CodingSchemeDesignator
        {
            get
            {
                return m_CodingSchemeDesignator;
            }
        }

        public void Set_CodingSchemeDesignator(String value)
        {
            m_CodingSchemeDesignator.Empty();
            m_CodingSchemeDesignator.Count = 1;
            m_CodingSchemeDesignator[0] = value;
        }

        /// <summary>
        /// With Count 0 the given default is returned, as with every other GetFirst_ overload that
        /// takes a default in this class.
        /// </summary>
        public String GetFirst_CodingSchemeDesignator(String defaultValue)
        {
            if (m_CodingSchemeDesignator.Count == 0)
                return defaultValue;
            return m_CodingSchemeDesignator[0];
        }
        public String GetFirst_CodingSchemeDesignator()
        {
            if (m_CodingSchemeDesignator.Count == 0)
                throw new System.ApplicationException("CodingSchemeDesignator is empty");
            return m_CodingSchemeDesignator[0];
        }
        /// <summary>
        /// Third element of the same kind, with tag 0x00080103; its accessors also work on plain
        /// strings.
        /// </summary>
        private SH m_CodingSchemeVersion;
        public SH CodingSchemeVersion
        {
            get
            {
                return m_CodingSchemeVersion;
            }
        }

        public void Set_CodingSchemeVersion(String value)
        {
            m_CodingSchemeVersion.Empty();
            m_CodingSchemeVersion.Count = 1;
            m_CodingSchemeVersion[0] = value;
        }

        public String GetFirst_CodingSchemeVersion(String defaultValue)
        {
            if (m_CodingSchemeVersion.Count == 0)
                return defaultValue;
            return m_CodingSchemeVersion[0];
        }
        public String GetFirst_CodingSchemeVersion()
        {
            if (m_CodingSchemeVersion.Count == 0)
                throw new System.ApplicationException("CodingSchemeVersion is empty");
            return m_CodingSchemeVersion[0];
        }
        /// <summary>
        /// Unlike the three fields above this is an LO element, but its setter and getters still
        /// take and return String.
        /// </summary>
        private LO m_CodeMeaning;
        public LO CodeMeaning
        {
            get
            {
                return m_CodeMeaning;
            }
        }

        public void Set_CodeMeaning(String value)
        {
            m_CodeMeaning.Empty();
            m_CodeMeaning.Count = 1;
            m_CodeMeaning[0] = value;
        }

        public String GetFirst_CodeMeaning(String defaultValue)
        {
            if (m_CodeMeaning.Count == 0)
                return defaultValue;
            return m_CodeMeaning[0];
        }
        public String GetFirst_CodeMeaning()
        {
            if (m_CodeMeaning.Count == 0)
                throw new System.ApplicationException("CodeMeaning is empty");
            return m_CodeMeaning[0];
        }
        /// <summary>
        /// CS element with tag 0x0008010f. ReadGroup0008 fills it under case 0x010f.
        /// </summary>
        private CS m_ContextIdentifier;
        public CS ContextIdentifier
        {
            get
            {
                return m_ContextIdentifier;
            }
        }

        public void Set_ContextIdentifier(String value)
        {
            m_ContextIdentifier.Empty();
            m_ContextIdentifier.Count = 1;
            m_ContextIdentifier[0] = value;
        }

        public String GetFirst_ContextIdentifier(String defaultValue)
        {
            if (m_ContextIdentifier.Count == 0)
                return defaultValue;
            return m_ContextIdentifier[0];
        }
        public String GetFirst_ContextIdentifier()
        {
            if (m_ContextIdentifier.Count == 0)
                throw new System.ApplicationException("ContextIdentifier is empty");
            return m_ContextIdentifier[0];
        }
        /// <summary>
        /// CS element with tag 0x00080105, read under case 0x0105.
        /// </summary>
        private CS m_MappingResource;
        public CS MappingResource
        {
            get
            {
                return m_MappingResource;
            }
        }

        public void Set_MappingResource(String value)
        {
            m_MappingResource.Empty();
            m_MappingResource.Count = 1;
            m_MappingResource[0] = value;
        }

        public String GetFirst_MappingResource(String defaultValue)
        {
            if (m_MappingResource.Count == 0)
                return defaultValue;
            return m_MappingResource[0];
        }
        public String GetFirst_MappingResource()
        {
            if (m_MappingResource.Count == 0)
                throw new System.ApplicationException("MappingResource is empty");
            return m_MappingResource[0];
        }
        /// <summary>
        /// DT element. Unlike the string fields, its Set_ and GetFirst_ methods pass DicomDateTime
        /// values instead of text.
        /// </summary>
        private DT m_ContextGroupVersion;
        public DT ContextGroupVersion
        {
            get
            {
                return m_ContextGroupVersion;
            }
        }

        public void Set_ContextGroupVersion(DicomDateTime value)
        {
            m_ContextGroupVersion.Empty();
            m_ContextGroupVersion.Count = 1;
            m_ContextGroupVersion[0] = value;
        }

        public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
        {
            if (m_ContextGroupVersion.Count == 0)
                return defaultValue;
            return m_ContextGroupVersion[0];
        }
        /// <summary>
        /// Throws ApplicationException when empty, like the string getters; the overload above
        /// returns the caller's DicomDateTime default instead.
        /// </summary>
        public DicomDateTime GetFirst_ContextGroupVersion()
        {
            if (m_ContextGroupVersion.Count == 0)
                throw new System.ApplicationException("ContextGroupVersion is empty");
            return m_ContextGroupVersion[0];
        }
        /// <summary>
        /// CS element with tag 0x0008010b, handled exactly like the other string fields.
        /// </summary>
        private CS m_ContextGroupExtensionFlag;
        public CS ContextGroupExtensionFlag
        {
            get
            {
                return m_ContextGroupExtensionFlag;
            }
        }

        public void Set_ContextGroupExtensionFlag(String value)
        {
            m_ContextGroupExtensionFlag.Empty();
            m_ContextGroupExtensionFlag.Count = 1;
            m_ContextGroupExtensionFlag[0] = value;
        }

        public String GetFirst_ContextGroupExtensionFlag(String defaultValue)
        {
            if (m_ContextGroupExtensionFlag.Count == 0)
                return defaultValue;
            return m_ContextGroupExtensionFlag[0];
        }
        public String GetFirst_ContextGroupExtensionFlag()
        {
            if (m_ContextGroupExtensionFlag.Count == 0)
                throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
            return m_ContextGroupExtensionFlag[0];
        }
        /// <summary>
        /// Second DT element, tag 0x00080107; it also stores DicomDateTime values.
        /// </summary>
        private DT m_ContextGroupLocalVersion;
        public DT ContextGroupLocalVersion
        {
            get
            {
                return m_ContextGroupLocalVersion;
            }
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
                return defaultValue;
            return m_ContextGroupLocalVersion[0];
        }
        public DicomDateTime GetFirst_ContextGroupLocalVersion()
        {
            if (m_ContextGroupLocalVersion.Count == 0)
                throw new System.ApplicationException("ContextGroupLocalVersion is empty");
            return m_ContextGroupLocalVersion[0];
        }
        /// <summary>
        /// UI element with tag 0x0008010d; its accessors take and return String.
        /// </summary>
        private UI m_ContextGroupExtensionCreatorUID;
        public UI ContextGroupExtensionCreatorUID
        {
            get
            {
                return m_ContextGroupExtensionCreatorUID;
            }
        }

        public void Set_ContextGroupExtensionCreatorUID(String value)
        {
            m_ContextGroupExtensionCreatorUID.Empty();
            m_ContextGroupExtensionCreatorUID.Count = 1;
            m_ContextGroupExtensionCreatorUID[0] = value;
        }

        public String GetFirst_ContextGroupExtensionCreatorUID(String defaultValue)
        {
            if (m_ContextGroupExtensionCreatorUID.Count == 0)
                return defaultValue;
            return m_ContextGroupExtensionCreatorUID[0];
        }
        public String GetFirst_ContextGroupExtensionCreatorUID()
        {
            if (m_ContextGroupExtensionCreatorUID.Count == 0)
                throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
            return m_ContextGroupExtensionCreatorUID[0];
        }

        // <summary>Constructor</summary>
        public Item()
        {
            // All element fields are built here before any accessor can run. The Set_, GetFirst_,
            // DoWrite and Validate methods dereference the fields without null checks.
            Create();
        }
        // <summary>
        // Create data elements for this class object
        // </summary>
        private void Create()
        {
            // Each element gets a combined group-and-element tag. ReadGroup0008 later matches only
            // the low 16 bits: 0x00080100 splits into group 0x0008 and element 0x0100, the case
            // that fills this field.
            m_CodeValue = new SH(0x00080100);
            // All ten elements start as Optional. Under the DoWrite rule, an element is then
            // emitted only once it holds at least one value.
            m_CodeValue.Mandatory = Mandatories.Optional;

            m_CodingSchemeDesignator = new SH(0x00080102);
            m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;

            m_CodingSchemeVersion = new SH(0x00080103);
            m_CodingSchemeVersion.Mandatory = Mandatories.Optional;

            m_CodeMeaning = new LO(0x00080104);
            m_CodeMeaning.Mandatory = Mandatories.Optional;

            m_ContextIdentifier = new CS(0x0008010f);
            m_ContextIdentifier.Mandatory = Mandatories.Optional;

            m_MappingResource = new CS(0x00080105);
            m_MappingResource.Mandatory = Mandatories.Optional;

            m_ContextGroupVersion = new DT(0x00080106);
            m_ContextGroupVersion.Mandatory = Mandatories.Optional;

            m_ContextGroupExtensionFlag = new CS(0x0008010b);
            m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;

            m_ContextGroupLocalVersion = new DT(0x00080107);
            m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;

            m_ContextGroupExtensionCreatorUID = new UI(0x0008010d);
            m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;

        }

        /// <summary>
        /// Adds a fresh entry to the given SQ through AddItem and fills it with DoWrite. Calling it
        /// twice on one SQ adds two entries.
        /// </summary>
        public void Write(SQ outputSq)
        {
            Sequence sq = outputSq.AddItem();
            DoWrite(sq);
        }

        public String Dump(String margin)
        {
            return "Unimplemented";
        }
        // <summary>
        // Copy contents to another Item object
        // </summary>
        // <param name="to">  The destination object</param>
        public Item CopyTo(Item to)
        {
            // Each target field is replaced by the object returned from the source element's Copy,
            // cast back to the field's type. Whatever the target held before is dropped.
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
            // Returning the target lets Copy hand back the filled new Item in one expression.
            return to;
        }
        // <summary>
        // Create a copy of the object
        // </summary>
        // <returns>  A copy of the object</returns>
        public Object Copy()
        {
            // The new Item's constructor first creates its own elements, which CopyTo then
            // overwrites. The result is typed Object, so callers cast it to Item.
            return CopyTo(new Item());
        }
        // <summary>
        // Copy object data to the outputMsg Item
        // </summary>
        // <param name="outputMsg">  The target io Item</param>
        public void DoWrite(Sequence outputMsg)
        {
            // Rule applied to every element below: DontSend is never written, ReqEmpty is written
            // even with no values, and any other status is written only when Count > 0. Example:
            // an Optional element with Count 0 is skipped, while the same element marked ReqEmpty
            // goes out with no value.
            if (m_CodeValue.Mandatory != Mandatories.DontSend)
            {
                if ((m_CodeValue.Mandatory == Mandatories.ReqEmpty) ||
                    (m_CodeValue.Count > 0))
                    outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
            }
            // Elements are added in field order, which is not ascending element order: 0x010f is
            // added before 0x0105, and 0x010b before 0x0107.
            if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
            {
                if ((m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty) ||
                    (m_CodingSchemeDesignator.Count > 0))
                    outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
            }
            if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
            {
                if ((m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty) ||
                    (m_CodingSchemeVersion.Count > 0))
                    outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
            }
            if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
            {
                if ((m_CodeMeaning.Mandatory == Mandatories.ReqEmpty) ||
                    (m_CodeMeaning.Count > 0))
                    outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
            }
            if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
            {
                if ((m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty) ||
                    (m_ContextIdentifier.Count > 0))
                    outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
            }
            if (m_MappingResource.Mandatory != Mandatories.DontSend)
            {
                if ((m_MappingResource.Mandatory == Mandatories.ReqEmpty) ||
                    (m_MappingResource.Count > 0))
                    outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
            }
            // The same rule holds for the DT elements; an empty Optional DT element is left out.
            if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
            {
                if ((m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty) ||
                    (m_ContextGroupVersion.Count > 0))
                    outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
            }
            if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
            {
                if ((m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty) ||
                    (m_ContextGroupExtensionFlag.Count > 0))
                    outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
            }
            if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
            {
                if ((m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty) ||
                    (m_ContextGroupLocalVersion.Count > 0))
                    outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
            }
            if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
            {
                if ((m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty) ||
                    (m_ContextGroupExtensionCreatorUID.Count > 0))
                    outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
            }
        }

        // <summary>
        // Read a data group into class object data elements
        // </summary>
        // <param name="group">       The group being read</param>
        private void ReadGroup0008(Group group)
        {
            // Only the element number is examined, because Read passes this method nothing but
            // group 0x0008. An element whose number is not listed falls to default and the
            // matching field stays untouched.
            foreach (DataElementBase e in group)
            {
                UInt16 t = e.Tag.Element;
                switch (t)
                {
                    // CodeValue
                    case 0x0100:
                        // The one-entry Type array goes to SetDataElement from ItemBase, together
                        // with the field by ref. Every case below has this shape, with its own
                        // field and type.
                        Type[] m_CodeValueTypes = { typeof(SH) };
                        SetDataElement(ref m_CodeValue, e, m_CodeValueTypes);
                        break;
                    // CodingSchemeDesignator
                    case 0x0102:
                        Type[] m_CodingSchemeDesignatorTypes = { typeof(SH) };
                        SetDataElement(ref m_CodingSchemeDesignator, e, m_CodingSchemeDesignatorTypes);
                        break;
                    // CodingSchemeVersion
                    case 0x0103:
                        Type[] m_CodingSchemeVersionTypes = { typeof(SH) };
                        SetDataElement(ref m_CodingSchemeVersion, e, m_CodingSchemeVersionTypes);
                        break;
                    // CodeMeaning
                    case 0x0104:
                        Type[] m_CodeMeaningTypes = { typeof(LO) };
                        SetDataElement(ref m_CodeMeaning, e, m_CodeMeaningTypes);
                        break;
                    // ContextIdentifier
                    case 0x010f:
                        // Cases follow field order, so 0x010f sits between 0x0104 and 0x0105;
                        // switch matching does not depend on that order.
                        Type[] m_ContextIdentifierTypes = { typeof(CS) };
                        SetDataElement(ref m_ContextIdentifier, e, m_ContextIdentifierTypes);
                        break;
                    // MappingResource
                    case 0x0105:
                        Type[] m_MappingResourceTypes = { typeof(CS) };
                        SetDataElement(ref m_MappingResource, e, m_MappingResourceTypes);
                        break;
                    // ContextGroupVersion
                    case 0x0106:
                        Type[] m_ContextGroupVersionTypes = { typeof(DT) };
                        SetDataElement(ref m_ContextGroupVersion, e, m_ContextGroupVersionTypes);
                        break;
                    // ContextGroupExtensionFlag
                    case 0x010b:
                        Type[] m_ContextGroupExtensionFlagTypes = { typeof(CS) };
                        SetDataElement(ref m_ContextGroupExtensionFlag, e, m_ContextGroupExtensionFlagTypes);
                        break;
                    // ContextGroupLocalVersion
                    case 0x0107:
                        Type[] m_ContextGroupLocalVersionTypes = { typeof(DT) };
                        SetDataElement(ref m_ContextGroupLocalVersion, e, m_ContextGroupLocalVersionTypes);
                        break;
                    // ContextGroupExtensionCreatorUID
                    case 0x010d:
                        Type[] m_ContextGroupExtensionCreatorUIDTypes = { typeof(UI) };
                        SetDataElement(ref m_ContextGroupExtensionCreatorUID, e, m_ContextGroupExtensionCreatorUIDTypes);
                        break;

                    // Group 0x0008 elements not listed above are ignored without error.
                    default: break;
                }
            }
        }
        // <summary>
        // Read the data groups of a sequence item into class object data elements
        // </summary>
        // <param name="inputMsg">    The item being read</param>
        public void Read(Sequence inputMsg)
        {
            // Walks the groups of one sequence item, and only group 0x0008 is read; data in any
            // other group is dropped. Fields with no matching element in the input keep their
            // earlier values, so reading into a used Item merges rather than replaces.
            foreach (Group group in inputMsg)
            {
                UInt16 groupNumber = group.GroupNumber;
                switch (groupNumber)
                {
                    case 0x0008:
                        ReadGroup0008(group);
                        break;
                    default: break;
                }
            }
        }

        // <summary>
        // Validate data conform to 2001 part 3: breakpoint
        // </summary>
        public void Validate()
        {
            // Calls ValidateCount on each element in field order, without a try block. Anything
            // that call throws for one element stops the checks for the rest.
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
    // <summary>
    // Encapsulation of ArrayList for Item objects
    // </summary>
    public class Collection
    {
        // <summary>
        // This index can be used to access individual Item objects
        // </summary>
        public Item this[int index]
        {
            get
            {
                // Valid indexes run from 0 to Count - 1. On an empty collection every index throws
                // ArgumentOutOfRangeException, with the index in the message.
                if ((index < 0) || (index >= m_Items.Count))
                {
                    String msg = String.Format("Sequence ConceptCodeSequence element #{0} does not exist",index.ToString());
                    throw new System.ArgumentOutOfRangeException("index", index, msg);
                }
                return (Item)m_Items[index];
            }
            set
            {
                // The setter only replaces an existing slot and cannot grow the list, so new items
                // go through Append.
                if ((index < 0) || (index >= m_Items.Count))
                {
                    String msg = String.Format("Sequence ConceptCodeSequence element #{0} does not exist", index.ToString());
                    throw new System.ArgumentOutOfRangeException("index", index, msg);
                }
                m_Items[index] = value;
            }
        }
        /// <summary>
        /// Holds untyped entries, which the indexer, Dump, Write and Enumerator cast back to Item.
        /// Append, Read, CopyTo and the indexer setter each supply Item values.
        /// </summary>
        private ArrayList m_Items = new ArrayList();
        private Mandatories m_Mandatory = Mandatories.Unspecified;
        // <summary>
        // The Mandatory accessor allows any module to alter the mandatory status of a sequence,
        // even if the standard mandates that the sequence should be optional.
        // <summary>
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
        // <summary>
        // Ability to append a new item. The item is returned for convenience purpose. (It is
        // not necessary to index the item to later alter it. The object appended is also
        // altered, and using the returned object works fine.
        // <summary>
        public Item Append()
        {
            // Creates an Item whose elements are already built by its constructor, appends it, and
            // returns that same reference. Set_ calls on the result therefore change the stored
            // item.
            Item item = new Item();
            return Append(item);
        }
        // <summary>
        // Ability to append a new item. The item is returned for convenience purpose. (It is
        // not necessary to index the item to later alter it. The object appended is also
        // altered, and using the returned object works fine.
        // <summary>
        public Item Append(Item value)
        {
            // ArrayList.Add checks neither null nor duplicates, so the same Item appended twice
            // takes two slots and Write emits it twice.
            m_Items.Add(value);
            return value;
        }
        // <summary>
        // Returns the number of items in the item group
        // </summary>
        public int Count
        {
            get
            {
                return m_Items.Count;
            }
        }
        // <summary>
        // Create a character string that contains a multi-line dump of the structured
        // contents of the module
        // </summary>
        // <param name="margin">      String representing left padding blanks</param>
        public String Dump(String margin)
        {
            try
            {
                StringBuilder sbOut = new StringBuilder();
                // Layout: a header line, then for each item an indented "Item n" line numbered
                // from 0, then that item's own Dump text at a deeper margin. Example with margin
                // "" and two items: "ConceptCodeSequence", "  Item 0", item text, "  Item 1", item
                // text.
                sbOut.Append(margin + "ConceptCodeSequence\r\n");
                int itemCtr = 0;
                foreach (Item item in m_Items)
                {
                    sbOut.Append(margin + "  Item " + itemCtr.ToString() + "\r\n");
                    itemCtr++;
                    sbOut.Append(margin + "  " + item.Dump(margin + "    "));
                }
                return sbOut.ToString();
            }
            catch(Exception e)
            {
                // An exception while building the text is logged when the Error level is enabled.
                // The caller then receives a marker string instead of a partial dump.
                if(LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                    LogMsg.Error(LogInfo.Subsystem, e);
                return "*** Dump Error ***";
            }
        }
        // <summary>
        // Validate data conform to 2001 part 3: break point
        // </summary>
        public void Validate()
        {
            // Count is read once before the loop, and each item is fetched through the
            // bounds-checked indexer.
            int itemCount = m_Items.Count;
            for (int i = 0; i < itemCount; i++)
            {
                this[i].Validate();
            }
        }

        public void Read(SQ inputSq)
        {
            // Each entry of the SQ becomes a new Item appended after the existing ones. The list
            // is not cleared first, so call Clear before Read to replace the contents. Example: a
            // collection holding one item that reads an SQ with two entries ends up with three.
            foreach (Sequence element in inputSq)
            {
                Item item = new Item();
                item.Read(element);
                m_Items.Add(item);
            }
        }
        public void Write(SQ outputSq)
        {
            // Items are written in list order, and each adds its own entry to outputSq through
            // Item.Write.
            foreach (Item item in m_Items)
            {
                item.Write(outputSq);
            }
        }

        public void Write(Sequence outputMsg)
        {
            // A new SQ with tag 0x0040A168 is built and filled, then added to outputMsg with
            // DupFlag.Replace. This happens even when the collection has no items.
            SQ outputSq = new SQ(0x0040A168);
            Write(outputSq);
            outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
        }
        // <summary>
        // Copy the contents of this object into another instance
        // </summary>
        // <param name="to">          Contents are copied into this object</param>
        public Collection CopyTo(Collection to)
        {
            // Appends copies after whatever the target already holds, without clearing it first.
            // Each added entry is a new Item from Item.Copy, not the source Item object itself.
            foreach (Item item in m_Items)
            {
                to.m_Items.Add(item.Copy());
            }
            return to;
        }
        // <summary>
        // Create a copy of the object
        // </summary>
        // <returns>  A copy of the object</returns>
        public Collection Copy()
        {
            // Starts from an empty Collection, so the result holds exactly as many items as this
            // one. Its Mandatory keeps the Unspecified default rather than this collection's
            // value.
            return CopyTo(new Collection());
        }
        public void Clear()
        {
            // Removes every item; the Mandatory setting is left as it was.
            m_Items.Clear();
        }

        // <summary>
        // For convenience, it is possible to enumerate the items using the
        // following usage:
        //     Enumerator en = collection.GetEnumerator();
        //     while(en.MoveNext())
        //         UseItem(en.Current);
        // <summary>
        public Enumerator GetEnumerator()
        {
            // Each call returns a new Enumerator positioned before the first item. Because
            // GetEnumerator is public and the returned type has MoveNext and Current, C# foreach
            // also accepts a Collection.
            return new Enumerator(this);
        }
        // <summary>
        // Returned by GetEnumerator, enabling enumeration of Item objects
        // using the 'while' construct
        // </summary>
        public class Enumerator
        {
            private int nIndex;
            private Collection m_Collection;
            // <summary>
            // Constructor
            // </summary>
            public Enumerator(Collection collection)
            {
                m_Collection = collection;
                // Starting at -1 places the enumerator before the first item, so the first
                // MoveNext moves to index 0. Reading Current before that call reaches the indexer
                // with -1 and throws ArgumentOutOfRangeException.
                nIndex = -1;
            }
            // <summary>
            // Advances enumerator to next item in the collection
            // </summary>
            // <returns>  false when enumeration is complete</returns>
            public bool MoveNext()
            {
                // Count is read on every call, so items appended during enumeration are still
                // reached. On an empty collection the first call returns false.
                nIndex++;
                return (nIndex < m_Collection.Count);
            }
            // <summary>
            // Returns the current object, over which the enumerator has iterated
            // </summary>
            public Item Current
            {
                get
                {
                    // Goes through the bounds-checked indexer, so reading Current after MoveNext
                    // has returned false throws rather than returning an old item.
                    return m_Collection[nIndex];
                }
            }
        }
    }
}
