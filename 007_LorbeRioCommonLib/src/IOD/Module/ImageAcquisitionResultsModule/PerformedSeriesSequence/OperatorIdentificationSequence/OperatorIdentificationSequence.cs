/*
 * Holds one item of a DICOM sequence: a nested person identification code sequence, the person's
 * address and telephone numbers, the institution name and address, and a nested institution code
 * sequence, each kept as a typed element (ST or LO) or as a nested collection. Collection keeps
 * such items in an ArrayList and moves them between the in-memory form and an SQ element tagged
 * (0008,1072). On input, Collection.Read builds one Item per SQ item, and Item.Read sends each
 * data element to a field by group and element number. On output, Collection.Write asks each Item
 * to add a new SQ item, and DoWrite fills it according to each field's Mandatory setting. Validate
 * descends the same tree, so nested sequences are checked item by item.
 */
using System;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
using System.Collections;

namespace LorbeRio.Common.Lib.IOD.Module.ImageAcquisitionResultsModule.PerformedSeriesSequence.OperatorIdentificationSequence
{
    //
    // Attribute Tag   Name                                      Type
    // (0040,1101)     Person Identification Code Sequence       1
    // (0040,1102)     Person's Address                          3
    // (0040,1103)     Person's Telephone Numbers                3
    // (0008,0080)     Institution Name                          3
    // (0008,0081)     Institution Address                       3
    // (0008,0082)     Institution Code Sequence                 3
    //

    public class Item : ItemBase
    {
        #region private members
        //
        // Attribute Tag   Name                                      Type
        // (0040,1101)     Person Identification Code Sequence       1
        //
        private PersonIdentificationCodeSequence.Collection m_PersonIdentificationCodeSequence;

        //
        // Attribute Tag   Name                                      Type
        // (0040,1102)     Person's Address                          3
        //
        private ST m_PersonsAddress;

        //
        // Attribute Tag   Name                                      Type
        // (0040,1103)     Person's Telephone Numbers                3
        //
        private LO m_PersonsTelephoneNumbers;

        //
        // Attribute Tag   Name                                      Type
        // (0008,0080)     Institution Name                          3
        //
        private LO m_InstitutionName;

        //
        // Attribute Tag   Name                                      Type
        // (0008,0081)     Institution Address                       3
        //
        private ST m_InstitutionAddress;

        //
        // Attribute Tag   Name                                      Type
        // (0008,0082)     Institution Code Sequence                 3
        //
        private InstitutionCodeSequence.Collection m_InstitutionCodeSequence;
        #endregion

        #region public properties
        
        public PersonIdentificationCodeSequence.Collection PersonIdentificationCodeSequence
        {
            // Returns the live collection, so appending to or clearing it changes this item
            // directly.
            get { return m_PersonIdentificationCodeSequence; }
        }
        
        /// <summary>
        /// Returns the first entry, creating it only when the sequence is empty, so repeated calls
        /// keep returning the same entry and never add a second one.
        /// </summary>
        public PersonIdentificationCodeSequence.Item GetAppend_PersonIdentificationCodeSequence()
        {
            if(m_PersonIdentificationCodeSequence.Count == 0)
                m_PersonIdentificationCodeSequence.Append();
            return m_PersonIdentificationCodeSequence[0];
        }
        
        /// <summary>
        /// Throws on an empty sequence rather than creating an entry; use the overload with a
        /// default, or GetAppend_, when absence is normal.
        /// </summary>
        public PersonIdentificationCodeSequence.Item GetFirst_PersonIdentificationCodeSequence()
        {
            if(m_PersonIdentificationCodeSequence.Count == 0)
                throw new ApplicationException("PersonIdentificationCodeSequence is empty");
            return m_PersonIdentificationCodeSequence[0];
        }
        
        /// <summary>
        /// Returns defaultValue as given, even if it is null, when the sequence has no entries.
        /// </summary>
        public PersonIdentificationCodeSequence.Item GetFirst_PersonIdentificationCodeSequence(PersonIdentificationCodeSequence.Item defaultValue)
        {
            if(m_PersonIdentificationCodeSequence.Count == 0)
                return defaultValue;
            return m_PersonIdentificationCodeSequence[0];
        }
        
        public ST PersonsAddress
        {
            get { return m_PersonsAddress; }
        }
        
        /// <summary>
        /// Clears any earlier values, sizes the element to one slot and stores value at index 0, so
        /// afterwards the element holds exactly this one value. Calling it twice leaves only the
        /// second value.
        /// </summary>
        public void Set_PersonsAddress(string value)
        {
            m_PersonsAddress.Empty();
            m_PersonsAddress.Count = 1; 
            m_PersonsAddress[0] = value;
        }
        
        /// <summary>
        /// Only the first value is read; further values of a multi-valued element are ignored here.
        /// </summary>
        public string GetFirst_PersonsAddress(string defaultValue)
        {
            if(m_PersonsAddress.Count == 0)
                return defaultValue;
            return m_PersonsAddress[0];
        }
        
        public string GetFirst_PersonsAddress()
        {
            if(m_PersonsAddress.Count == 0)
                throw new ApplicationException("PersonsAddress is empty");
            return m_PersonsAddress[0];
        }
        
        public LO PersonsTelephoneNumbers
        {
            get { return m_PersonsTelephoneNumbers; }
        }
        
        /// <summary>
        /// Same single-value replace as Set_PersonsAddress, applied to the LO element.
        /// </summary>
        public void Set_PersonsTelephoneNumbers(string value)
        {
            m_PersonsTelephoneNumbers.Empty();
            m_PersonsTelephoneNumbers.Count = 1; 
            m_PersonsTelephoneNumbers[0] = value;
        }
        
        public string GetFirst_PersonsTelephoneNumbers(string defaultValue)
        {
            if(m_PersonsTelephoneNumbers.Count == 0)
                return defaultValue;
            return m_PersonsTelephoneNumbers[0];
        }
        
        public string GetFirst_PersonsTelephoneNumbers()
        {
            if(m_PersonsTelephoneNumbers.Count == 0)
                throw new ApplicationException("PersonsTelephoneNumbers is empty");
            return m_PersonsTelephoneNumbers[0];
        }
        
        public LO InstitutionName
        {
            get { return m_InstitutionName; }
        }
        
        /// <summary>
        /// Replaces all earlier values with value as the one entry of the LO element.
        /// </summary>
        public void Set_InstitutionName(string value)
        {
            m_InstitutionName.Empty();
            m_InstitutionName.Count = 1; 
            m_InstitutionName[0] = value;
        }
        
        public string GetFirst_InstitutionName(string defaultValue)
        {
            if(m_InstitutionName.Count == 0)
                return defaultValue;
            return m_InstitutionName[0];
        }
        
        public string GetFirst_InstitutionName()
        {
            if(m_InstitutionName.Count == 0)
                throw new ApplicationException("InstitutionName is empty");
            return m_InstitutionName[0];
        }
        
        public ST InstitutionAddress
        {
            get { return m_InstitutionAddress; }
        }
        
        /// <summary>
        /// Replaces all earlier values with value as the one entry of the ST element.
        /// </summary>
        public void Set_InstitutionAddress(string value)
        {
            m_InstitutionAddress.Empty();
            m_InstitutionAddress.Count = 1; 
            m_InstitutionAddress[0] = value;
        }
        
        public string GetFirst_InstitutionAddress(string defaultValue)
        {
            if(m_InstitutionAddress.Count == 0)
                return defaultValue;
            return m_InstitutionAddress[0];
        }
        
        public string GetFirst_InstitutionAddress()
        {
            if(m_InstitutionAddress.Count == 0)
                throw new ApplicationException("InstitutionAddress is empty");
            return m_InstitutionAddress[0];
        }
        
        public InstitutionCodeSequence.Collection InstitutionCodeSequence
        {
            get { return m_InstitutionCodeSequence; }
        }
        
        /// <summary>
        /// Same get-or-create rule as GetAppend_PersonIdentificationCodeSequence: at most one entry
        /// is added, and only when the sequence is empty.
        /// </summary>
        public InstitutionCodeSequence.Item GetAppend_InstitutionCodeSequence()
        {
            if(m_InstitutionCodeSequence.Count == 0)
                m_InstitutionCodeSequence.Append();
            return m_InstitutionCodeSequence[0];
        }
        
        public InstitutionCodeSequence.Item GetFirst_InstitutionCodeSequence()
        {
            if(m_InstitutionCodeSequence.Count == 0)
                throw new ApplicationException("InstitutionCodeSequence is empty");
            return m_InstitutionCodeSequence[0];
        }
        
        public InstitutionCodeSequence.Item GetFirst_InstitutionCodeSequence(InstitutionCodeSequence.Item defaultValue)
        {
            if(m_InstitutionCodeSequence.Count == 0)
                return defaultValue;
            return m_InstitutionCodeSequence[0];
        }
        #endregion
        
        /// <summary>
        /// Every field is allocated in Create before the constructor returns, so the getters and
        /// Set_ methods can use them without null checks.
        /// </summary>
        public Item() : base()
        {
            Create();
        }
        
        private void Create()
        {
            // The two nested collections keep their own Mandatory value from Collection, which
            // starts as Unspecified, while the four value elements below start as Optional.
            m_PersonIdentificationCodeSequence = new PersonIdentificationCodeSequence.Collection();

            // Each value element carries its own DICOM tag, which is used when DoWrite adds it to
            // the output sequence.
            m_PersonsAddress = new ST(new DicomTag(0x0040, 0x1102));
            m_PersonsAddress.Mandatory = Mandatories.Optional;

            m_PersonsTelephoneNumbers = new LO(new DicomTag(0x0040, 0x1103));
            m_PersonsTelephoneNumbers.Mandatory = Mandatories.Optional;

            m_InstitutionName = new LO(new DicomTag(0x0008, 0x0080));
            m_InstitutionName.Mandatory = Mandatories.Optional;

            m_InstitutionAddress = new ST(new DicomTag(0x0008, 0x0081));
            m_InstitutionAddress.Mandatory = Mandatories.Optional;

            m_InstitutionCodeSequence = new InstitutionCodeSequence.Collection();

        }

        public void Write(SQ outputSq)
        {
            // Each call adds a new item to outputSq, so writing the same Item twice produces two
            // SQ items.
            Sequence outputMsg = outputSq.AddItem();
            DoWrite(outputMsg);
        }

        public string Dump(string margin)
        {
            string result="Unimplemented";
            return (result);
        }

        /// <summary>
        /// Overwrites every field of `to` with copies of this item's fields and returns `to`, so
        /// any earlier content of `to` is replaced rather than merged.
        /// </summary>
        public Item CopyTo(Item to)
        {
            to.m_PersonIdentificationCodeSequence = m_PersonIdentificationCodeSequence.Copy();
            to.m_PersonsAddress = (ST) m_PersonsAddress.Copy();
            to.m_PersonsTelephoneNumbers = (LO) m_PersonsTelephoneNumbers.Copy();
            to.m_InstitutionName = (LO) m_InstitutionName.Copy();
            to.m_InstitutionAddress = (ST) m_InstitutionAddress.Copy();
            to.m_InstitutionCodeSequence = m_InstitutionCodeSequence.Copy();
            
            return (to);
        }
        
        public object Copy()
        {
            // Returns object, so callers need a cast to Item; Collection.CopyTo adds the result to
            // its ArrayList as it is.
            return CopyTo(new Item());
        }

        /// <summary>
        /// Each field goes through the same two tests: it is skipped when Mandatory is DontSend,
        /// and otherwise written if it has values or if Mandatory is ReqEmpty. For example, an
        /// Optional address with Count 0 is left out, while a ReqEmpty one with Count 0 is written
        /// empty.
        /// </summary>
        public void DoWrite(Sequence outputMsg)
        {
            if(m_PersonIdentificationCodeSequence.Mandatory != Mandatories.DontSend)
                if(m_PersonIdentificationCodeSequence.Mandatory == Mandatories.ReqEmpty || m_PersonIdentificationCodeSequence.Count > 0)
                    m_PersonIdentificationCodeSequence.Write(outputMsg);
            
            // Replace means an element with the same tag already present in outputMsg gives way to
            // this one instead of being duplicated.
            if(m_PersonsAddress.Mandatory != Mandatories.DontSend)
                if(m_PersonsAddress.Mandatory == Mandatories.ReqEmpty || m_PersonsAddress.Count > 0)
                    outputMsg.Add(m_PersonsAddress, Sequence.DupFlag.Replace);
            
            if(m_PersonsTelephoneNumbers.Mandatory != Mandatories.DontSend)
                if(m_PersonsTelephoneNumbers.Mandatory == Mandatories.ReqEmpty || m_PersonsTelephoneNumbers.Count > 0)
                    outputMsg.Add(m_PersonsTelephoneNumbers, Sequence.DupFlag.Replace);
            
            if(m_InstitutionName.Mandatory != Mandatories.DontSend)
                if(m_InstitutionName.Mandatory == Mandatories.ReqEmpty || m_InstitutionName.Count > 0)
                    outputMsg.Add(m_InstitutionName, Sequence.DupFlag.Replace);
            
            if(m_InstitutionAddress.Mandatory != Mandatories.DontSend)
                if(m_InstitutionAddress.Mandatory == Mandatories.ReqEmpty || m_InstitutionAddress.Count > 0)
                    outputMsg.Add(m_InstitutionAddress, Sequence.DupFlag.Replace);
            
            if(m_InstitutionCodeSequence.Mandatory != Mandatories.DontSend)
                if(m_InstitutionCodeSequence.Mandatory == Mandatories.ReqEmpty || m_InstitutionCodeSequence.Count > 0)
                    m_InstitutionCodeSequence.Write(outputMsg);
            
        }
        
        private void ReadGroup0040(Group group)
        {
            // Only the element number is checked here; the group was already matched in Read.
            foreach(DataElementBase dataElement in group)
            {
                switch (dataElement.Tag.Element)
                {
                    // An element with this number that is not an SQ is silently ignored.
                    case 0x1101:
                        if(dataElement is SQ)
                        {
                            // Read appends to whatever entries the collection already holds, so
                            // reading into a non-empty item adds to its entries instead of
                            // replacing them.
                            m_PersonIdentificationCodeSequence.Read((SQ) dataElement);
                        }
                        break;
                        
                    case 0x1102:
                        // The field is passed by reference together with the only type accepted
                        // for it to the base class helper.
                        System.Type[] allowable_m_PersonsAddress_types = {
                            typeof(ST)};
                        SetDataElement(ref m_PersonsAddress, dataElement, allowable_m_PersonsAddress_types);
                        break;
                        
                    case 0x1103:
                        System.Type[] allowable_m_PersonsTelephoneNumbers_types = {
                            typeof(LO)};
                        SetDataElement(ref m_PersonsTelephoneNumbers, dataElement, allowable_m_PersonsTelephoneNumbers_types);
                        break;
                        
                }
            }
        }
        
        private void ReadGroup0008(Group group)
        {
            foreach(DataElementBase dataElement in group)
            {
                // Element numbers other than the three listed are ignored.
                switch (dataElement.Tag.Element)
                {
                    case 0x0080:
                        System.Type[] allowable_m_InstitutionName_types = {
                            typeof(LO)};
                        SetDataElement(ref m_InstitutionName, dataElement, allowable_m_InstitutionName_types);
                        break;
                        
                    case 0x0081:
                        System.Type[] allowable_m_InstitutionAddress_types = {
                            typeof(ST)};
                        SetDataElement(ref m_InstitutionAddress, dataElement, allowable_m_InstitutionAddress_types);
                        break;
                        
                    case 0x0082:
                        // Same SQ check and appending read as the person identification code
                        // sequence in group 0040.
                        if(dataElement is SQ)
                        {
                            m_InstitutionCodeSequence.Read((SQ) dataElement);
                        }
                        break;
                        
                }
            }
        }

        /// <summary>
        /// Groups other than 0x0040 and 0x0008 are skipped, so their elements are never stored in
        /// this item.
        /// </summary>
        public void Read(Sequence inputMsg)
        {
            foreach(Group group in inputMsg)
            {
                switch(group.GroupNumber)
                {
                    case 0x0040:
                        ReadGroup0040(group);
                        break;
                    case 0x0008:
                        ReadGroup0008(group);
                        break;
                }
            }
        }
        
        /// <summary>
        /// Nested sequences validate each of their items recursively; value elements have only
        /// their value count checked.
        /// </summary>
        public void Validate()
        {
            m_PersonIdentificationCodeSequence.Validate();
            m_PersonsAddress.ValidateCount();
            m_PersonsTelephoneNumbers.ValidateCount();
            m_InstitutionName.ValidateCount();
            m_InstitutionAddress.ValidateCount();
            m_InstitutionCodeSequence.Validate();
        }
    }
    
    /// <summary>
    /// Keeps items in insertion order; indices run from 0 to Count - 1.
    /// </summary>
    public class Collection
    {
        public Item this[int index]
        {
            get
            {
                // Out-of-range access throws instead of returning null: with Count 2, index 2 or
                // -1 raises ArgumentOutOfRangeException carrying the index.
                if(index < 0 || index >= m_Items.Count)
                {   
                    string msg = string.Format("Sequence OperatorIdentificationSequence element #{0} does not exist", index.ToString()); 
                    throw new ArgumentOutOfRangeException("index", index, msg);
                }
                return ((Item) m_Items[index]);
            }
            set
            {
                // The setter only replaces an existing slot; it cannot grow the list, which is
                // what Append is for.
                if(index < 0 || index >= m_Items.Count)
                {   
                    string msg = string.Format("Sequence OperatorIdentificationSequence element #{0} does not exist", index.ToString()); 
                    throw new ArgumentOutOfRangeException("index", index, msg);
                }
                m_Items[index] = value; 
            }
        }

        /// <summary>
        /// Decides in Item.DoWrite whether the whole sequence is sent; a new collection starts as
        /// Unspecified.
        /// </summary>
        public Mandatories Mandatory
        {
            get { return m_Mandatory; }
            set { m_Mandatory = value; }
        }

        public Item Append()
        {
            Item newItem = new Item();
            return Append(newItem);
        }

        /// <summary>
        /// The given item is stored as it is, not copied, so later changes to value show through
        /// this collection.
        /// </summary>
        public Item Append(Item value)
        {
            m_Items.Add(value);
            return value;
        }
        
        public int Count
        {
            get { return (m_Items.Count); }
        }
        
        /// <summary>
        /// Produces a header line, then for each item an "Item n" line counting from 0 followed by
        /// the item's own dump, indented two spaces deeper.
        /// </summary>
        public string Dump(string margin)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(margin + "OperatorIdentificationSequence" + "\r\n");
                int nItem=0;
                foreach(Item item in m_Items)
                {
                    sb.Append(margin + "  Item " + nItem.ToString() + "\r\n");
                    nItem++;
                    sb.Append (margin + "  " + item.Dump(margin + "    "));
                }
                
                return sb.ToString();
            }
            catch(Exception exception)
            {
                // Any failure while building the text is logged at Error level when that level is
                // enabled, and a fixed marker string is returned instead of the exception
                // escaping.
                if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
                {
                    LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, exception);
                }
                return(  "*** Dump Error ***");
            }
        }

 
        public void Validate()
        {
            // Uses the bounds-checked indexer, so each item is validated in order from index 0.
            int nItems = m_Items.Count;
            for(int nItem = 0; nItem < nItems; ++nItem)
            {
                this[nItem].Validate();
            }
        }

        
        /// <summary>
        /// New items are appended after any already held; the list is not cleared first.
        /// </summary>
        public void Read(SQ inputSq)
        {
            foreach(Sequence item in inputSq)
            {
                Item newItem = new Item();
                newItem.Read(item);
                m_Items.Add(newItem);
            }
        }
                
        /// <summary>
        /// Each item adds its own new item to outputSq through Item.Write.
        /// </summary>
        public void Write(SQ outputSq)
        {
            foreach(Item item in m_Items)
            {
                item.Write(outputSq);
            }
        }
        
        public void Write(Sequence outputMsg)
        {
            // A fresh SQ is built on each call, so it holds only the current items; Replace then
            // swaps out any element with the same tag already in outputMsg.
            SQ outputSq = new SQ(new DicomTag(0x0008, 0x1072));
            Write(outputSq);
            outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
        }
        
        /// <summary>
        /// Items are deep-copied through Item.Copy and appended after whatever `to` already holds.
        /// </summary>
        public Collection CopyTo(Collection to)
        {
            foreach(Item item in m_Items)
            {
                to.m_Items.Add(item.Copy());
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
        /// Lets foreach iterate a Collection by the pattern C# looks for (GetEnumerator, MoveNext,
        /// Current) without an interface.
        /// </summary>
        public class Enumerator 
        {
            private int nIndex;
            private Collection m_Collection;
            public Enumerator(Collection collection)
            {
                m_Collection = collection;
                // Starts before the first item, so the first MoveNext moves to index 0.
                nIndex = -1;
            }

            public Boolean MoveNext()
            {
                // Increments before the test: with Count 3, MoveNext returns true for indices 0, 1
                // and 2 and false once the index reaches 3.
                nIndex++;
                return (nIndex < (m_Collection.Count));
            }
        
            public Item Current
            {
                // Reads through the bounds-checked indexer, so items removed by Clear during
                // iteration cause an out-of-range exception here instead of a stale read.
                get { return (m_Collection[nIndex]); }
            }   

        }
        private ArrayList m_Items = new ArrayList();
        private Mandatories m_Mandatory = Mandatories.Unspecified;
        public Enumerator GetEnumerator()
        {
            return new Enumerator(this);
        }
    }
}
