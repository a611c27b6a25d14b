/*
 * Models one directory record for a DICOM-style media directory with the level code
 * "REGISTRATION", plus a list type for the items of a nested code sequence. The record keeps one
 * typed data element per attribute. Create builds each element with a fixed tag and a mandatory
 * level, and callers reach them through getter properties and Set_/GetFirst_ helpers that work on
 * the first value. Read lets the base class read the message first, then walks its groups and
 * element numbers to fill the fields. DoWrite goes the other way, adding each field to the output
 * message only when its mandatory level and value count allow. Validate, CopyTo and Dump visit the
 * same fields in the same order after the base class, so a new attribute has to be added to
 * Create, Read, DoWrite, CopyTo, Validate and Dump together.
 */
namespace LorbeRio.Common.Media.DirectoryRecords
{
using LorbeRio.Common.Lib.DataElement;
 
using System;
using System.Text;
using LorbeRio.Logger;

namespace RegistrationDirectoryRecord.ContentCreatorsIdentificationCodeSequence.InstitutionCodeSequence
{
    /// <summary>
    /// Ordered, growable list of Item objects for one sequence attribute, backed by an untyped
    /// ArrayList, so every read casts back to Item. Indexing is bounds-checked, Append and Read add
    /// at the end, and Write emits items in list order, so the stored order is the order that gets
    /// written out.
    /// </summary>
    public class Collection
    {
        /// <summary>
        /// Entries only ever enter as Item references (Append, Read, SetItem and CopyTo all take or
        /// build Items), which is what keeps the casts in GetItem and the foreach loops valid.
        /// </summary>
        System.Collections.ArrayList m_Items = new System.Collections.ArrayList();

        /// <summary>
        /// Rejects negative indexes and any index at or past Count before touching the list,
        /// throwing ArgumentOutOfRangeException that carries the index. With 2 items, index 1
        /// returns the second item and index 2 throws.
        /// </summary>
        Item GetItem(int index)
        {
            if (index < 0 || index >= m_Items.Count)
            {
                String msg = String.Format("Sequence InstitutionCodeSequence element #{0} does not exist", 
                                            index.ToString());
                throw new System.ArgumentOutOfRangeException("index", index, msg);
            }
            return (Item)m_Items[index];
        }

        /// <summary>
        /// Replaces an existing slot only and cannot grow the list, so a new position must be
        /// created with Append first. It uses the same range rule as GetItem.
        /// </summary>
        void SetItem(int index, Item value)
        {
            if (index < 0 || index >= m_Items.Count)
            {
                String msg = String.Format("Sequence InstitutionCodeSequence element #{0} does not exist", 
                                            index.ToString());
                throw new System.ArgumentOutOfRangeException("index", index, msg);
            }
            m_Items[index] = value;
        }

        public Item this[int index]
        {
            // Both accessors go through the bounds-checked helpers, so an out-of-range index
            // throws rather than returning null or extending the list.
            get { return GetItem(index); }
            set { SetItem(index, value); }
        }

        /// <summary>
        /// Starts as Unspecified, and no member of this class reads it. It is only a flag for
        /// owners that decide whether to write the sequence at all.
        /// </summary>
        Mandatories m_Mandatory = Mandatories.Unspecified;
        public Mandatories Mandatory
        {
            get { return m_Mandatory; }
            set { m_Mandatory = value; }
        }

        /// <summary>
        /// Creates an empty Item, stores it at the end and returns that same stored object, so the
        /// caller fills it in place.
        /// </summary>
        public Item Append()
        {
            Item item = new Item();
            return Append(item);
        }

        /// <summary>
        /// Stores the given instance itself, so later changes made through the caller's reference
        /// show up in the list. The same reference is returned.
        /// </summary>
        public Item Append(Item value)
        {
            m_Items.Add(value);
            return value;
        }

        public int Count
        {
            get { return m_Items.Count; }
        }

        /// <summary>
        /// Builds an indented text view: a header line, then for each item an "Item n" line
        /// followed by the item's own dump. Any exception raised while building is caught, logged
        /// when the Error level is on, and replaced by a fixed error string, so callers never
        /// receive an exception or a partial dump.
        /// </summary>
        public string Dump(String margin)
        {
            try
            {
                StringBuilder msg = new StringBuilder();

                msg.Append(margin + "InstitutionCodeSequence\r\n");

                int i = 0;
                foreach (Item item in m_Items)
                {
                    // Items are numbered from 0 in list order. i is bumped only after the heading
                    // is written, so with margin "" and two items the labels are "  Item 0" and "
                    // Item 1".
                    msg.Append(margin + "  Item " + i.ToString() + "\r\n");
                    ++i;
                    // The first line of the item's text gets margin plus two spaces from here,
                    // while the item is handed margin plus four spaces for its own indentation.
                    msg.Append(margin + "  " + item.Dump(margin + "    "));
                }

                return msg.ToString();
            }
            catch (System.Exception ex)
            {
                // The level check keeps the logger quiet when Error logging is off. The error
                // string is returned either way.
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                {
                    LogMsg.Error(LogInfo.Subsystem, ex);
                }
                return "*** Dump Error ***";
            }
        }

        /// <summary>
        /// Validates items in index order through the bounds-checked indexer. An exception from any
        /// item's Validate ends the loop and reaches the caller. An empty list passes.
        /// </summary>
        public void Validate()
        {
            int count = m_Items.Count;
            for (int i = 0; i < count; ++i)
            {
                this[i].Validate();
            }
        }

        /// <summary>
        /// Builds one new Item per nested Sequence in the input SQ, in input order, and appends it.
        /// Items already in the list stay, so reading into a non-empty collection adds to it;
        /// replacing the contents needs Clear first.
        /// </summary>
        public void Read(SQ inputSq)
        {
            foreach (Sequence subseq in inputSq)
            {
                Item item = new Item();
                // The item is filled before it is added, so an exception in Item.Read leaves no
                // half-read entry in the list.
                item.Read(subseq);
                m_Items.Add(item);
            }
        }

        /// <summary>
        /// Each item writes itself into the same SQ in list order. This overload does not create
        /// the SQ, so the caller decides its tag.
        /// </summary>
        public void Write(SQ outputSq)
        {
            foreach (Item item in m_Items)
            {
                item.Write(outputSq);
            }
        }

        public void Write(Sequence outputMsg)
        {
            // The tag packs the group into the high 16 bits and the element into the low 16: (8 <<
            // 16) | 130 = 0x00080000 | 0x82 = 0x00080082.
            SQ sq = new SQ((DicomTag)((((uint)8) << 16) | 130u));
            // All items are written into the new SQ before it is handed to the message.
            Write(sq);
            // The filled SQ is handed to the message with DupFlag.Ignore, so the message's
            // copy is kept if that tag is already present.
            outputMsg.Add(sq, Sequence.DupFlag.Ignore);
        }

        /////////////////////////////////////////////////////////////////////
        // Copy

        public Collection CopyTo(Collection to)
        {
            // Adds copies made by Item.Copy after whatever the target already holds, without
            // clearing it, and leaves the target's Mandatory as it was. Returns the target.
            foreach (Item item in m_Items)
            {
                to.m_Items.Add(item.Copy());
            }
            return to;
        }

        public Collection Copy()
        {
            // A new Collection starts empty with Mandatory Unspecified, so the result holds copied
            // items but not this list's Mandatory setting.
            return CopyTo(new Collection());
        }

        ///////////////////////////////////////////////////////////////////
        // Enumerator

        public void Clear() { m_Items.Clear(); }
        /// <summary>
        /// foreach over a Collection binds to this method by pattern, because the class does not
        /// implement IEnumerable. The loop variable comes out typed as Item.
        /// </summary>
        public Enumerator GetEnumerator() { return new Enumerator(this); }

        /// <summary>
        /// Minimal pattern-based enumerator with no Reset or Dispose. It reads the live collection,
        /// so items appended during a loop are visited, and Current goes through the bounds-checked
        /// indexer.
        /// </summary>
        public class Enumerator
        {
            private int nIndex;
            private Collection m_Collection;

            public Enumerator(Collection collection)
            {
                m_Collection = collection;
                // Starts one before the first element, so MoveNext must be called before Current.
                // Reading Current earlier throws for index -1.
                nIndex = -1;
            }

            public bool MoveNext()
            {
                nIndex++;
                // Compares against the current Count on every call, so an empty collection returns
                // false on the first call.
                return (nIndex < m_Collection.Count);
            }

            public Item Current
            {
                // Goes through the bounds-checked indexer, so if the collection is cleared
                // mid-loop, Current throws rather than returning stale data.
                get { return m_Collection[nIndex]; }
            }
        }
    };
}
    ///<summary>
    /// RegistrationDirectoryRecord
    /// </summary>
    public class CRegistrationDirectoryRecord: DirectoryRecordBase
    {
        ////////////////////////////////////////////////////////////////
        // Members

        
        // SpecificCharacterSet
        LorbeRio.Common.Lib.DataElement.CS m_SpecificCharacterSet;

        // ContentDate
        LorbeRio.Common.Lib.DataElement.DA m_ContentDate;

        // ContentTime
        LorbeRio.Common.Lib.DataElement.TM m_ContentTime;

        // InstanceNumber
        LorbeRio.Common.Lib.DataElement.IS m_InstanceNumber;

        // ContentLabel
        LorbeRio.Common.Lib.DataElement.CS m_ContentLabel;

        // ContentDescription
        LorbeRio.Common.Lib.DataElement.LO m_ContentDescription;

        // ContentCreatorsName
        LorbeRio.Common.Lib.DataElement.PN m_ContentCreatorsName;

        // ContentCreatorsIdentificationCodeSequence
        LorbeRio.Common.Media.DirectoryRecords.RegistrationDirectoryRecord.ContentCreatorsIdentificationCodeSequence.Collection m_ContentCreatorsIdentificationCodeSequence;

        ////////////////////////////////////////////////////////////////
        // Accessors

        // SpecificCharacterSet
        public LorbeRio.Common.Lib.DataElement.CS SpecificCharacterSet
        {
                // Returns the element object itself, so callers can change its values or Mandatory
                // directly. The Set_ and GetFirst_ helpers below are shortcuts for the
                // single-value case.
                get { return m_SpecificCharacterSet; }
        }
        /// <summary>
        /// Clears existing values, sizes the element to exactly one value and stores value at index
        /// 0. After the call Count is 1, even if the element held three values before. The casts
        /// reach Empty and Count on DataElementBase and the string indexer on BaseVarStr.
        /// </summary>
        public void Set_SpecificCharacterSet(String value)
        {
                ((LorbeRio.Common.Lib.DataElement.DataElementBase)m_SpecificCharacterSet).Empty();
                ((LorbeRio.Common.Lib.DataElement.DataElementBase)m_SpecificCharacterSet).Count = 1;
                ((LorbeRio.Common.Lib.DataElement.BaseVarStr)m_SpecificCharacterSet)[0] = value;
        }
        public String GetFirst_SpecificCharacterSet(String defaultValue)
        {
                // Returns defaultValue when the element has no values, otherwise value 0. Values
                // past the first are ignored.
                return ((LorbeRio.Common.Lib.DataElement.DataElementBase)m_SpecificCharacterSet).Count == 0 ? defaultValue : ((LorbeRio.Common.Lib.DataElement.BaseVarStr)m_SpecificCharacterSet)[0];
        }
        public String GetFirst_SpecificCharacterSet()
        {
                // Throwing counterpart of the overload above: a Count of 0 raises
                // ApplicationException naming the attribute instead of falling back to a default.
                if (((LorbeRio.Common.Lib.DataElement.DataElementBase)m_SpecificCharacterSet).Count == 0)
                {
                        throw new System.ApplicationException("SpecificCharacterSet is empty");
                }
                return ((LorbeRio.Common.Lib.DataElement.BaseVarStr)m_SpecificCharacterSet)[0];
        }

        // ContentDate
        public LorbeRio.Common.Lib.DataElement.DA ContentDate
        {
                get { return m_ContentDate; }
        }
        /// <summary>
        /// Same clear, size-to-one and store steps as Set_SpecificCharacterSet, but through the
        /// DicomDateTime indexer of BaseDateTime.
        /// </summary>
        public void Set_ContentDate(DicomDateTime value)
        {
                ((LorbeRio.Common.Lib.DataElement.DataElementBase)m_ContentDate).Empty();
                ((LorbeRio.Common.Lib.DataElement.DataElementBase)m_ContentDate).Count = 1;
                ((LorbeRio.Common.Lib.DataElement.BaseDateTime)m_ContentDate)[0] = value;
        }
        public DicomDateTime GetFirst_ContentDate(DicomDateTime defaultValue)
        {
                return ((LorbeRio.Common.Lib.DataElement.DataElementBase)m_ContentDate).Count == 0 ? defaultValue : ((LorbeRio.Common.Lib.DataElement.BaseDateTime)m_ContentDate)[0];
        }
        public DicomDateTime GetFirst_ContentDate()
        {
                if (((LorbeRio.Common.Lib.DataElement.DataElementBase)m_ContentDate).Count == 0)
                {
                        throw new System.ApplicationException("ContentDate is empty");
                }
                return ((LorbeRio.Common.Lib.DataElement.BaseDateTime)m_ContentDate)[0];
        }

        // ContentTime
        public LorbeRio.Common.Lib.DataElement.TM ContentTime
        {
                get { return m_ContentTime; }
        }
        /// <summary>
        /// The time element also holds a DicomDateTime and shares the BaseDateTime indexer with
        /// ContentDate.
        /// </summary>
        public void Set_ContentTime(DicomDateTime value)
        {
                ((LorbeRio.Common.Lib.DataElement.DataElementBase)m_ContentTime).Empty();
                ((LorbeRio.Common.Lib.DataElement.DataElementBase)m_ContentTime).Count = 1;
                ((LorbeRio.Common.Lib.DataElement.BaseDateTime)m_ContentTime)[0] = value;
        }
        public DicomDateTime GetFirst_ContentTime(DicomDateTime defaultValue)
        {
                return ((LorbeRio.Common.Lib.DataElement.DataElementBase)m_ContentTime).Count == 0 ? defaultValue : ((LorbeRio.Common.Lib.DataElement.BaseDateTime)m_ContentTime)[0];
        }
        public DicomDateTime GetFirst_ContentTime()
        {
                if (((LorbeRio.Common.Lib.DataElement.DataElementBase)m_ContentTime).Count == 0)
                {
                        throw new System.ApplicationException("ContentTime is empty");
                }
                return ((LorbeRio.Common.Lib.DataElement.BaseDateTime)m_ContentTime)[0];
        }

        // InstanceNumber
        public LorbeRio.Common.Lib.DataElement.IS InstanceNumber
        {
                get { return m_InstanceNumber; }
        }
        /// <summary>
        /// InstanceNumber is set and read as text through the string indexer, not as an integer.
        /// </summary>
        public void Set_InstanceNumber(String value)
        {
                ((LorbeRio.Common.Lib.DataElement.DataElementBase)m_InstanceNumber).Empty();
                ((LorbeRio.Common.Lib.DataElement.DataElementBase)m_InstanceNumber).Count = 1;
                ((LorbeRio.Common.Lib.DataElement.BaseVarStr)m_InstanceNumber)[0] = value;
        }
        public String GetFirst_InstanceNumber(String defaultValue)
        {
                return ((LorbeRio.Common.Lib.DataElement.DataElementBase)m_InstanceNumber).Count == 0 ? defaultValue : ((LorbeRio.Common.Lib.DataElement.BaseVarStr)m_InstanceNumber)[0];
        }
        public String GetFirst_InstanceNumber()
        {
                if (((LorbeRio.Common.Lib.DataElement.DataElementBase)m_InstanceNumber).Count == 0)
                {
                        throw new System.ApplicationException("InstanceNumber is empty");
                }
                return ((LorbeRio.Common.Lib.DataElement.BaseVarStr)m_InstanceNumber)[0];
        }

        // ContentLabel
        public LorbeRio.Common.Lib.DataElement.CS ContentLabel
        {
                get { return m_ContentLabel; }
        }
        public void Set_ContentLabel(String value)
        {
                ((LorbeRio.Common.Lib.DataElement.DataElementBase)m_ContentLabel).Empty();
                ((LorbeRio.Common.Lib.DataElement.DataElementBase)m_ContentLabel).Count = 1;
                ((LorbeRio.Common.Lib.DataElement.BaseVarStr)m_ContentLabel)[0] = value;
        }
        public String GetFirst_ContentLabel(String defaultValue)
        {
                return ((LorbeRio.Common.Lib.DataElement.DataElementBase)m_ContentLabel).Count == 0 ? defaultValue : ((LorbeRio.Common.Lib.DataElement.BaseVarStr)m_ContentLabel)[0];
        }
        public String GetFirst_ContentLabel()
        {
                if (((LorbeRio.Common.Lib.DataElement.DataElementBase)m_ContentLabel).Count == 0)
                {
                        throw new System.ApplicationException("ContentLabel is empty");
                }
                return ((LorbeRio.Common.Lib.DataElement.BaseVarStr)m_ContentLabel)[0];
        }

        // ContentDescription
        public LorbeRio.Common.Lib.DataElement.LO ContentDescription
        {
                get { return m_ContentDescription; }
        }
        public void Set_ContentDescription(String value)
        {
                ((LorbeRio.Common.Lib.DataElement.DataElementBase)m_ContentDescription).Empty();
                ((LorbeRio.Common.Lib.DataElement.DataElementBase)m_ContentDescription).Count = 1;
                ((LorbeRio.Common.Lib.DataElement.BaseVarStr)m_ContentDescription)[0] = value;
        }
        public String GetFirst_ContentDescription(String defaultValue)
        {
                return ((LorbeRio.Common.Lib.DataElement.DataElementBase)m_ContentDescription).Count == 0 ? defaultValue : ((LorbeRio.Common.Lib.DataElement.BaseVarStr)m_ContentDescription)[0];
        }
        public String GetFirst_ContentDescription()
        {
                if (((LorbeRio.Common.Lib.DataElement.DataElementBase)m_ContentDescription).Count == 0)
                {
                        throw new System.ApplicationException("ContentDescription is empty");
                }
                return ((LorbeRio.Common.Lib.DataElement.BaseVarStr)m_ContentDescription)[0];
        }

        // ContentCreatorsName
        public LorbeRio.Common.Lib.DataElement.PN ContentCreatorsName
        {
                get { return m_ContentCreatorsName; }
        }
        /// <summary>
        /// Unlike the other setters, the value is stored through the PN element's own PersonName
        /// indexer, with no cast.
        /// </summary>
        public void Set_ContentCreatorsName(PersonName value)
        {
                ((LorbeRio.Common.Lib.DataElement.DataElementBase)m_ContentCreatorsName).Empty();
                ((LorbeRio.Common.Lib.DataElement.DataElementBase)m_ContentCreatorsName).Count = 1;
                m_ContentCreatorsName[0] = value;
        }
        public PersonName GetFirst_ContentCreatorsName(PersonName defaultValue)
        {
                // Same empty-means-default rule as the other GetFirst_ overloads, typed as
                // PersonName.
                return ((LorbeRio.Common.Lib.DataElement.DataElementBase)m_ContentCreatorsName).Count == 0 ? defaultValue : m_ContentCreatorsName[0];
        }
        public PersonName GetFirst_ContentCreatorsName()
        {
                if (((LorbeRio.Common.Lib.DataElement.DataElementBase)m_ContentCreatorsName).Count == 0)
                {
                        throw new System.ApplicationException("ContentCreatorsName is empty");
                }
                return m_ContentCreatorsName[0];
        }

        // ContentCreatorsIdentificationCodeSequence
        public LorbeRio.Common.Media.DirectoryRecords.RegistrationDirectoryRecord.ContentCreatorsIdentificationCodeSequence.Collection ContentCreatorsIdentificationCodeSequence
        {
                // Returns the live collection, so changes made through it are what Validate,
                // DoWrite, CopyTo and Dump later see.
                get { return m_ContentCreatorsIdentificationCodeSequence; }
        }
        /// <summary>
        /// Returns the first item and creates it only when the sequence is empty, so repeated calls
        /// hand back the same item and never add a second. With Count 0 it appends once and Count
        /// becomes 1; with Count 3 it returns item 0 and adds nothing.
        /// </summary>
        public LorbeRio.Common.Media.DirectoryRecords.RegistrationDirectoryRecord.ContentCreatorsIdentificationCodeSequence.Item GetAppend_ContentCreatorsIdentificationCodeSequence()
        {
                if (m_ContentCreatorsIdentificationCodeSequence.Count == 0)
                {
                        m_ContentCreatorsIdentificationCodeSequence.Append();
                }
                return m_ContentCreatorsIdentificationCodeSequence[0];
        }
        public LorbeRio.Common.Media.DirectoryRecords.RegistrationDirectoryRecord.ContentCreatorsIdentificationCodeSequence.Item GetFirst_ContentCreatorsIdentificationCodeSequence()
        {
                // The throwing variant checks Count itself, so an empty sequence reports
                // ApplicationException with the attribute name instead of the indexer's range
                // error.
                if (m_ContentCreatorsIdentificationCodeSequence.Count == 0)
                {
                        throw new System.ApplicationException("ContentCreatorsIdentificationCodeSequence is empty");
                }
                return m_ContentCreatorsIdentificationCodeSequence[0];
        }
        public LorbeRio.Common.Media.DirectoryRecords.RegistrationDirectoryRecord.ContentCreatorsIdentificationCodeSequence.Item GetFirst_ContentCreatorsIdentificationCodeSequence(LorbeRio.Common.Media.DirectoryRecords.RegistrationDirectoryRecord.ContentCreatorsIdentificationCodeSequence.Item defaultValue)
        {
                // Falls back to defaultValue on an empty sequence without creating an item.
                return m_ContentCreatorsIdentificationCodeSequence.Count == 0 ? defaultValue : m_ContentCreatorsIdentificationCodeSequence[0];
        }

        // RegistrationDirectoryRecord(請求するレベルコード"REGISTRATION")を設定
        public CRegistrationDirectoryRecord() 
            : base("REGISTRATION")
        {
            // Create has to run here because the accessors, Read, DoWrite, Validate, CopyTo and
            // Dump all dereference the fields without null checks.
            Create();
        }

        /// <summary>
        /// Builds each element empty with its fixed tag, putting the group in the high 16 bits and
        /// the element number in the low 16, and sets its mandatory level. For example, (8 &lt;&lt;
        /// 16) | 35 = 0x00080023 and (112 &lt;&lt; 16) | 128 = 0x00700080. These levels later steer
        /// DoWrite.
        /// </summary>
        private void Create()
        {

            // SpecificCharacterSet
            m_SpecificCharacterSet = new LorbeRio.Common.Lib.DataElement.CS((LorbeRio.Common.Lib.DataElement.DicomTag)((((uint)8) << 16) | 5u));
            // Optional: DoWrite leaves this element out while it has no value.
            m_SpecificCharacterSet.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;

            // ContentDate
            m_ContentDate = new LorbeRio.Common.Lib.DataElement.DA((LorbeRio.Common.Lib.DataElement.DicomTag)((((uint)8) << 16) | 35u));
            // Req alone does not force output: DoWrite still skips this element while its Count is
            // 0.
            m_ContentDate.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Req;

            // ContentTime
            m_ContentTime = new LorbeRio.Common.Lib.DataElement.TM((LorbeRio.Common.Lib.DataElement.DicomTag)((((uint)8) << 16) | 51u));
            m_ContentTime.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Req;

            // InstanceNumber
            m_InstanceNumber = new LorbeRio.Common.Lib.DataElement.IS((LorbeRio.Common.Lib.DataElement.DicomTag)((((uint)32) << 16) | 19u));
            m_InstanceNumber.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Req;

            // ContentLabel
            m_ContentLabel = new LorbeRio.Common.Lib.DataElement.CS((LorbeRio.Common.Lib.DataElement.DicomTag)((((uint)112) << 16) | 128u));
            m_ContentLabel.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Req;

            // ContentDescription
            m_ContentDescription = new LorbeRio.Common.Lib.DataElement.LO((LorbeRio.Common.Lib.DataElement.DicomTag)((((uint)112) << 16) | 129u));
            // ReqEmpty: DoWrite adds this element even when it holds no values, as it does for the
            // name below.
            m_ContentDescription.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty;

            // ContentCreatorsName
            m_ContentCreatorsName = new LorbeRio.Common.Lib.DataElement.PN((LorbeRio.Common.Lib.DataElement.DicomTag)((((uint)112) << 16) | 132u));
            m_ContentCreatorsName.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty;

            // ContentCreatorsIdentificationCodeSequence
            m_ContentCreatorsIdentificationCodeSequence = new LorbeRio.Common.Media.DirectoryRecords.RegistrationDirectoryRecord.ContentCreatorsIdentificationCodeSequence.Collection();
        }

        /// <summary>
        /// Creates an empty private sub-record, attaches it to Children and returns it for the
        /// caller to fill. Each call adds another child.
        /// </summary>
        public CPrivateDirectoryRecord AppendPrivate()
        {
            CPrivateDirectoryRecord subRecord = new CPrivateDirectoryRecord();
            Children.Add(subRecord);
            return subRecord;
        }

        ////////////////////////////////////////////////////////////////////////////
        // Validate

        public override void Validate()
        {
            // Base-class checks run first, then ValidateCount on each element in declaration
            // order, then the sequence's own Validate.
            base.Validate();

            // SpecificCharacterSet
            m_SpecificCharacterSet.ValidateCount();

            // ContentDate
            m_ContentDate.ValidateCount();

            // ContentTime
            m_ContentTime.ValidateCount();

            // InstanceNumber
            m_InstanceNumber.ValidateCount();

            // ContentLabel
            m_ContentLabel.ValidateCount();

            // ContentDescription
            m_ContentDescription.ValidateCount();

            // ContentCreatorsName
            m_ContentCreatorsName.ValidateCount();

            // ContentCreatorsIdentificationCodeSequence
            m_ContentCreatorsIdentificationCodeSequence.Validate();
        }

        ////////////////////////////////////////////////////////////////////////////
        // Read

        // Read Group0008
        private void ReadGroup0008(LorbeRio.Common.Lib.DataElement.Group group)
        {
            // Dispatches on the element number within group 0x0008: 5, 35 (0x23) and 51 (0x33) go
            // to the character set, date and time fields, and any other element is skipped. Each
            // field is passed by ref together with the accepted element types, so SetDataElement
            // can replace the field object itself.
            foreach (LorbeRio.Common.Lib.DataElement.DataElementBase baseItem in group)
            {
                ushort element = baseItem.Tag.Element;
                switch (element)
                {
                
                    // SpecificCharacterSet
                    case ((int)5):
                        {
                            System.Type[] typeList = { typeof(LorbeRio.Common.Lib.DataElement.CS) };
                            SetDataElement(ref m_SpecificCharacterSet, baseItem, typeList);
                            break;
                        }

                    // ContentDate
                    case ((int)35):
                        {
                            System.Type[] typeList = { typeof(LorbeRio.Common.Lib.DataElement.DA) };
                            SetDataElement(ref m_ContentDate, baseItem, typeList);
                            break;
                        }

                    // ContentTime
                    case ((int)51):
                        {
                            System.Type[] typeList = { typeof(LorbeRio.Common.Lib.DataElement.TM) };
                            SetDataElement(ref m_ContentTime, baseItem, typeList);
                            break;
                        }

                }
            }
        }

        // Read Group0020
        private void ReadGroup0020(LorbeRio.Common.Lib.DataElement.Group group)
        {
            foreach (LorbeRio.Common.Lib.DataElement.DataElementBase baseItem in group)
            {
                ushort element = baseItem.Tag.Element;
                // Group 0x0020 carries one attribute of interest here, element 19 (0x13); all
                // others are passed over.
                switch (element)
                {
                
                    // InstanceNumber
                    case ((int)19):
                        {
                            System.Type[] typeList = { typeof(LorbeRio.Common.Lib.DataElement.IS) };
                            SetDataElement(ref m_InstanceNumber, baseItem, typeList);
                            break;
                        }

                }
            }
        }

        // Read Group0070
        private void ReadGroup0070(LorbeRio.Common.Lib.DataElement.Group group)
        {
            foreach (LorbeRio.Common.Lib.DataElement.DataElementBase baseItem in group)
            {
                ushort element = baseItem.Tag.Element;
                // Group 0x0070 maps elements 128, 129, 132 and 134 (0x80, 0x81, 0x84, 0x86); any
                // other element in this group is ignored.
                switch (element)
                {
                
                    // ContentLabel
                    case ((int)128):
                        {
                            System.Type[] typeList = { typeof(LorbeRio.Common.Lib.DataElement.CS) };
                            SetDataElement(ref m_ContentLabel, baseItem, typeList);
                            break;
                        }

                    // ContentDescription
                    case ((int)129):
                        {
                            System.Type[] typeList = { typeof(LorbeRio.Common.Lib.DataElement.LO) };
                            SetDataElement(ref m_ContentDescription, baseItem, typeList);
                            break;
                        }

                    // ContentCreatorsName
                    case ((int)132):
                        {
                            System.Type[] typeList = { typeof(LorbeRio.Common.Lib.DataElement.PN) };
                            SetDataElement(ref m_ContentCreatorsName, baseItem, typeList);
                            break;
                        }

                    // ContentCreatorsIdentificationCodeSequence
                    case ((int)134):
                        {
                            // The sequence is read only when the element really is an SQ; an
                            // element of any other type at this number is skipped silently.
                            if (baseItem is SQ)
                            {
                                m_ContentCreatorsIdentificationCodeSequence.Read((SQ)baseItem);
                            }
                            break;
                        }

                }
            }
        }

        // Read Override
        public override void Read(LorbeRio.Common.Lib.DataElement.Sequence inputMsg)
        {
            // The base class reads its own attributes first. Groups are then picked by number: 8,
            // 32 (0x0020) and 112 (0x0070), and others are ignored here. A field whose element is
            // absent from the message keeps its current value, so reading into a used record
            // leaves earlier values in place.
            base.Read(inputMsg);
            foreach (LorbeRio.Common.Lib.DataElement.Group group in inputMsg)
            {
                switch (group.GroupNumber)
                {
                    case ((int)8) :
                        ReadGroup0008(group);
                        break;

                    case ((int)32) :
                        ReadGroup0020(group);
                        break;

                    case ((int)112) :
                        ReadGroup0070(group);
                        break;
                }
            }
        }


        ////////////////////////////////////////////////////////////////////////////
        // Write

        // 子クラスの各要素のデータを出力用データに書き込む
        public override void DoWrite(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
        {
            // Base attributes are written first. Each element then goes in only when its level is
            // not DontSend and it is either ReqEmpty or holds at least one value. With the levels
            // set in Create, an empty ContentDate (Req) is skipped, while an empty
            // ContentDescription (ReqEmpty) is still added.
            base.DoWrite(outputMsg);

            // SpecificCharacterSet
            if (m_SpecificCharacterSet.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) {
                if (m_SpecificCharacterSet.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_SpecificCharacterSet.Count > 0) {
                    // The element object itself is passed to Add, not a copy made here.
                    outputMsg.Add(m_SpecificCharacterSet, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Ignore);
                }
            }

            // ContentDate
            if (m_ContentDate.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) {
                // Because ContentDate is Req, an unset date produces no entry rather than an empty
                // one.
                if (m_ContentDate.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_ContentDate.Count > 0) {
                    outputMsg.Add(m_ContentDate, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Ignore);
                }
            }

            // ContentTime
            if (m_ContentTime.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) {
                if (m_ContentTime.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_ContentTime.Count > 0) {
                    outputMsg.Add(m_ContentTime, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Ignore);
                }
            }

            // InstanceNumber
            if (m_InstanceNumber.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) {
                if (m_InstanceNumber.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_InstanceNumber.Count > 0) {
                    outputMsg.Add(m_InstanceNumber, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Ignore);
                }
            }

            // ContentLabel
            if (m_ContentLabel.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) {
                if (m_ContentLabel.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_ContentLabel.Count > 0) {
                    outputMsg.Add(m_ContentLabel, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Ignore);
                }
            }

            // ContentDescription
            if (m_ContentDescription.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) {
                if (m_ContentDescription.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_ContentDescription.Count > 0) {
                    outputMsg.Add(m_ContentDescription, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Ignore);
                }
            }

            // ContentCreatorsName
            if (m_ContentCreatorsName.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) {
                if (m_ContentCreatorsName.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_ContentCreatorsName.Count > 0) {
                    outputMsg.Add(m_ContentCreatorsName, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Ignore);
                }
            }

            // ContentCreatorsIdentificationCodeSequence
            if (m_ContentCreatorsIdentificationCodeSequence.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) {
                if (m_ContentCreatorsIdentificationCodeSequence.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_ContentCreatorsIdentificationCodeSequence.Count > 0) {
                    // Unlike the elements above, the sequence is handed the whole message and adds
                    // itself.
                    m_ContentCreatorsIdentificationCodeSequence.Write(outputMsg);
                }
            }

        }

        ////////////////////////////////////////////////////////////////////////////
        // Copy

        // Copy(Clone)
        public CRegistrationDirectoryRecord CopyTo(CRegistrationDirectoryRecord to)
        {
            // Base fields are copied first. Each element the target built in its constructor is
            // then replaced by a Copy of this record's element. The casts rely on each element's
            // Copy returning its own runtime type.
            base.CopyTo(to);

            to.m_SpecificCharacterSet = (LorbeRio.Common.Lib.DataElement.CS)m_SpecificCharacterSet.Copy();
            to.m_ContentDate = (LorbeRio.Common.Lib.DataElement.DA)m_ContentDate.Copy();
            to.m_ContentTime = (LorbeRio.Common.Lib.DataElement.TM)m_ContentTime.Copy();
            to.m_InstanceNumber = (LorbeRio.Common.Lib.DataElement.IS)m_InstanceNumber.Copy();
            to.m_ContentLabel = (LorbeRio.Common.Lib.DataElement.CS)m_ContentLabel.Copy();
            to.m_ContentDescription = (LorbeRio.Common.Lib.DataElement.LO)m_ContentDescription.Copy();
            to.m_ContentCreatorsName = (LorbeRio.Common.Lib.DataElement.PN)m_ContentCreatorsName.Copy();
            // The target gets the new collection returned by Copy, not items merged into its
            // existing one.
            to.m_ContentCreatorsIdentificationCodeSequence = m_ContentCreatorsIdentificationCodeSequence.Copy();
            return to;
        }

        // Copy(Clone)
        public override object Copy()
        {
            // The new record's constructor builds fresh elements, which CopyTo then overwrites.
            // The result is returned as object to match the base signature.
            return CopyTo(new CRegistrationDirectoryRecord());
        }


        ////////////////////////////////////////////////////////////////////////////
        // Dump

        public string Dump(String margin)
        {
            // Writes each attribute's name and then its dump at margin plus two spaces, in the
            // order Create builds them. Base-class attributes are not included. An exception from
            // any element is logged when the Error level is on, and the fixed error string is
            // returned instead of a partial dump.
            try
            {
                StringBuilder msg = new StringBuilder();

                msg.Append(margin + "  SpecificCharacterSet\r\n");
                msg.Append(m_SpecificCharacterSet.Dump(margin + "  "));

                msg.Append(margin + "  ContentDate\r\n");
                msg.Append(m_ContentDate.Dump(margin + "  "));

                msg.Append(margin + "  ContentTime\r\n");
                msg.Append(m_ContentTime.Dump(margin + "  "));

                msg.Append(margin + "  InstanceNumber\r\n");
                msg.Append(m_InstanceNumber.Dump(margin + "  "));

                msg.Append(margin + "  ContentLabel\r\n");
                msg.Append(m_ContentLabel.Dump(margin + "  "));

                msg.Append(margin + "  ContentDescription\r\n");
                msg.Append(m_ContentDescription.Dump(margin + "  "));

                msg.Append(margin + "  ContentCreatorsName\r\n");
                msg.Append(m_ContentCreatorsName.Dump(margin + "  "));

                msg.Append(margin + "  ContentCreatorsIdentificationCodeSequence\r\n");
                msg.Append(m_ContentCreatorsIdentificationCodeSequence.Dump(margin + "  "));

                return msg.ToString();
            }
            catch (System.Exception ex)
            {
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                {
                    LogMsg.Error(LogInfo.Subsystem, ex);
                }
                return "*** Dump Error ***";
            }
        }

    }
}
