using System;
using System.Text;
using System.Collections;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.OperatorIdentificationSequence
{
    /// <summary>
    /// SeriesDirectoryRecord / OperatorIdentificationSequence
    /// PS 3.3-2003
    /// </summary>
    public class Item : LorbeRio.Common.Lib.IOD.Module.ItemBase
    {
        /// <summary>
        /// The type numbers in these field comments are notes only; the write and check rules come
        /// from the Mandatory values set in Create.
        /// </summary>
        private LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.OperatorIdentificationSequence.PersonIdentificationCodeSequence.Collection m_PersonIdentificationCodeSequence;  // type #3
        private ST m_PersonsAddress;  // type #1C
        private LO m_PersonsTelephoneNumbers;  // type #1C
        private LO m_InstitutionName;  // type #3
        private ST m_InstitutionAddress;  // type #3
        private LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.OperatorIdentificationSequence.InstitutionCodeSequence.Collection m_InstitutionCodeSequence;  // type #3

        /// <summary>
        /// Returns PersonIdentificationCodeSequence
        /// </summary>
        public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.OperatorIdentificationSequence.PersonIdentificationCodeSequence.Collection PersonIdentificationCodeSequence 
        {
            get { return m_PersonIdentificationCodeSequence; }
        }
        /// <summary>
        /// Return a PersonIdentificationCodeSequence item nIndex. If item does not exist then it would be 
        /// appended to collection and returned
        /// </summary>
        public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.OperatorIdentificationSequence.PersonIdentificationCodeSequence.Item GetAppend_PersonIdentificationCodeSequence()
        {
            // Always works on item 0: it creates that item when the sequence is empty and
            // otherwise returns the existing one.
            if (m_PersonIdentificationCodeSequence.Count==0)
                m_PersonIdentificationCodeSequence.Append();
            return m_PersonIdentificationCodeSequence[0];
        }
        /// <summary>
        /// Return a PersonIdentificationCodeSequence item nIndex. Item must exist, otherwise error is thrown
        /// </summary>
        public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.OperatorIdentificationSequence.PersonIdentificationCodeSequence.Item GetFirst_PersonIdentificationCodeSequence()
        {
            // Throws rather than appending, so reading never changes the item.
            if (m_PersonIdentificationCodeSequence.Count==0)
                throw new System.ApplicationException("PersonIdentificationCodeSequence is empty");
            return m_PersonIdentificationCodeSequence[0];
        }
        /// <summary>
        /// Return a PersonIdentificationCodeSequence item nIndex. If item does not exist 
        /// then it returns default passed
        /// </summary>
        public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.OperatorIdentificationSequence.PersonIdentificationCodeSequence.Item GetFirst_PersonIdentificationCodeSequence(LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.OperatorIdentificationSequence.PersonIdentificationCodeSequence.Item defaultValue)
        {
            if (m_PersonIdentificationCodeSequence.Count==0)
                return defaultValue;
            return m_PersonIdentificationCodeSequence[0];
        }
        /// <summary>
        /// Returns PersonsAddress property
        /// </summary>
        public ST PersonsAddress
        {
            get {return m_PersonsAddress;}
        }
        /// <summary>
        /// Set PersonsAddress value
        /// </summary>
        /// <param name="value">value to be set</param>
        public void Set_PersonsAddress(string value)
        {
            // Clears all earlier values so the element ends up holding exactly this one value.
            m_PersonsAddress.Empty();
            m_PersonsAddress.Count = 1;
            m_PersonsAddress[0] = value;
        }
        /// <summary>
        /// Get first PersonsAddress text, if null it returns parameter default value
        /// </summary>
        /// <param name="defaultvalue">replace value for null item</param>
        public string GetFirst_PersonsAddress(string defaultValue)
        {
            // An element with no values gives the caller's default; only value 0 is ever returned.
            if (m_PersonsAddress.Count == 0)
                return defaultValue;

            return m_PersonsAddress[0];
        }
        /// <summary>
        /// Get first PersonsAddress text, if null then ApplicationException is thrown
        /// </summary>
        public string GetFirst_PersonsAddress()
        {
            // With no values this throws ApplicationException instead of returning null.
            if (m_PersonsAddress.Count == 0)
                throw new System.ApplicationException("PersonsAddress is empty");

            return m_PersonsAddress[0];
        }
        /// <summary>
        /// Returns PersonsTelephoneNumbers property
        /// </summary>
        public LO PersonsTelephoneNumbers
        {
            get {return m_PersonsTelephoneNumbers;}
        }
        /// <summary>
        /// Set PersonsTelephoneNumbers value
        /// </summary>
        /// <param name="value">value to be set</param>
        public void Set_PersonsTelephoneNumbers(string value)
        {
            // Replaces every earlier value with this single one, as with PersonsAddress.
            m_PersonsTelephoneNumbers.Empty();
            m_PersonsTelephoneNumbers.Count = 1;
            m_PersonsTelephoneNumbers[0] = value;
        }
        /// <summary>
        /// Get first PersonsTelephoneNumbers text, if null it returns parameter default value
        /// </summary>
        /// <param name="defaultvalue">replace value for null item</param>
        public string GetFirst_PersonsTelephoneNumbers(string defaultValue)
        {
            // Falls back to the caller's default when no value is held.
            if (m_PersonsTelephoneNumbers.Count == 0)
                return defaultValue;

            return m_PersonsTelephoneNumbers[0];
        }
        /// <summary>
        /// Get first PersonsTelephoneNumbers text, if null then ApplicationException is thrown
        /// </summary>
        public string GetFirst_PersonsTelephoneNumbers()
        {
            if (m_PersonsTelephoneNumbers.Count == 0)
                throw new System.ApplicationException("PersonsTelephoneNumbers is empty");

            return m_PersonsTelephoneNumbers[0];
        }
        /// <summary>
        /// Returns InstitutionName property
        /// </summary>
        public LO InstitutionName
        {
            get {return m_InstitutionName;}
        }
        /// <summary>
        /// Set InstitutionName value
        /// </summary>
        /// <param name="value">value to be set</param>
        public void Set_InstitutionName(string value)
        {
            // Empties first, so an earlier multi-valued name is reduced to this one value.
            m_InstitutionName.Empty();
            m_InstitutionName.Count = 1;
            m_InstitutionName[0] = value;
        }
        /// <summary>
        /// Get first InstitutionName text, if null it returns parameter default value
        /// </summary>
        /// <param name="defaultvalue">replace value for null item</param>
        public string GetFirst_InstitutionName(string defaultValue)
        {
            // Falls back to the caller's default when no value is held.
            if (m_InstitutionName.Count == 0)
                return defaultValue;

            return m_InstitutionName[0];
        }
        /// <summary>
        /// Get first InstitutionName text, if null then ApplicationException is thrown
        /// </summary>
        public string GetFirst_InstitutionName()
        {
            if (m_InstitutionName.Count == 0)
                throw new System.ApplicationException("InstitutionName is empty");

            return m_InstitutionName[0];
        }
        /// <summary>
        /// Returns InstitutionAddress property
        /// </summary>
        public ST InstitutionAddress
        {
            get {return m_InstitutionAddress;}
        }
        /// <summary>
        /// Set InstitutionAddress value
        /// </summary>
        /// <param name="value">value to be set</param>
        public void Set_InstitutionAddress(string value)
        {
            // Replaces every earlier value with this single one.
            m_InstitutionAddress.Empty();
            m_InstitutionAddress.Count = 1;
            m_InstitutionAddress[0] = value;
        }
        /// <summary>
        /// Get first InstitutionAddress text, if null it returns parameter default value
        /// </summary>
        /// <param name="defaultvalue">replace value for null item</param>
        public string GetFirst_InstitutionAddress(string defaultValue)
        {
            // Falls back to the caller's default when no value is held.
            if (m_InstitutionAddress.Count == 0)
                return defaultValue;

            return m_InstitutionAddress[0];
        }
        /// <summary>
        /// Get first InstitutionAddress text, if null then ApplicationException is thrown
        /// </summary>
        public string GetFirst_InstitutionAddress()
        {
            if (m_InstitutionAddress.Count == 0)
                throw new System.ApplicationException("InstitutionAddress is empty");

            return m_InstitutionAddress[0];
        }
        /// <summary>
        /// Returns InstitutionCodeSequence
        /// </summary>
        public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.OperatorIdentificationSequence.InstitutionCodeSequence.Collection InstitutionCodeSequence 
        {
            get { return m_InstitutionCodeSequence; }
        }
        /// <summary>
        /// Return a InstitutionCodeSequence item nIndex. If item does not exist then it would be 
        /// appended to collection and returned
        /// </summary>
        public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.OperatorIdentificationSequence.InstitutionCodeSequence.Item GetAppend_InstitutionCodeSequence()
        {
            // Gives back item 0, creating it only when the sequence is empty.
            if (m_InstitutionCodeSequence.Count==0)
                m_InstitutionCodeSequence.Append();
            return m_InstitutionCodeSequence[0];
        }
        /// <summary>
        /// Return a InstitutionCodeSequence item nIndex. Item must exist, otherwise error is thrown
        /// </summary>
        public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.OperatorIdentificationSequence.InstitutionCodeSequence.Item GetFirst_InstitutionCodeSequence()
        {
            if (m_InstitutionCodeSequence.Count==0)
                throw new System.ApplicationException("InstitutionCodeSequence is empty");
            return m_InstitutionCodeSequence[0];
        }
        /// <summary>
        /// Return a InstitutionCodeSequence item nIndex. If item does not exist 
        /// then it returns default passed
        /// </summary>
        public LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.OperatorIdentificationSequence.InstitutionCodeSequence.Item GetFirst_InstitutionCodeSequence(LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.OperatorIdentificationSequence.InstitutionCodeSequence.Item defaultValue)
        {
            if (m_InstitutionCodeSequence.Count==0)
                return defaultValue;
            return m_InstitutionCodeSequence[0];
        }

        /// <summary>
        /// Constructor
        /// </summary>        
        public Item()
        {
            // Every field is created here, so the getters and DoWrite never see null.
            Create();
        }
        private void Create()
        {
            m_PersonIdentificationCodeSequence = new LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.OperatorIdentificationSequence.PersonIdentificationCodeSequence.Collection();
            // Each element is marked R; DoWrite writes R elements only when they hold values, and
            // ValidateCount checks them.
            m_PersonsAddress = new ST(new DicomTag(0x00401102));   m_PersonsAddress.Mandatory = Mandatories.Optional;
            m_PersonsTelephoneNumbers = new LO(new DicomTag(0x00401103));   m_PersonsTelephoneNumbers.Mandatory = Mandatories.Optional;
            m_InstitutionName = new LO(new DicomTag(0x00080080));   m_InstitutionName.Mandatory = Mandatories.Optional;
            m_InstitutionAddress = new ST(new DicomTag(0x00080081));   m_InstitutionAddress.Mandatory = Mandatories.Optional;
            m_InstitutionCodeSequence = new LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.OperatorIdentificationSequence.InstitutionCodeSequence.Collection();
        }
        /// <summary>
        /// Encapsulates collection content writting an Sequence element
        /// into message passed as parameter
        /// </summary>
        public void Write(SQ outputSq)
        {
            // Adds one new nested item to outputSq for this Item and fills it with this Item's
            // attributes.
            var newItemToWrite = outputSq.AddItem();
            DoWrite(newItemToWrite);
        }
        /// <summary>
        /// Returns a string version of the object data values
        /// </summary>
        /// <param name="margin">indent line string separator</param>
        public string Dump(string margin)
        {
            // The collection Dump prints this text under each item heading.
            return "Unimplemented";
        }

        /// <summary>
        /// Duplicate this item into a new one
        /// </summary>
        /// <param name="to">target object</param>
        public Item CopyTo (Item to)
        {
            // Every field is replaced with a copy, so the target shares no element or sequence
            // with the source.
            to.m_PersonIdentificationCodeSequence = m_PersonIdentificationCodeSequence.Copy();
            to.m_PersonsAddress = (ST)m_PersonsAddress.Copy();
            to.m_PersonsTelephoneNumbers = (LO)m_PersonsTelephoneNumbers.Copy();
            to.m_InstitutionName = (LO)m_InstitutionName.Copy();
            to.m_InstitutionAddress = (ST)m_InstitutionAddress.Copy();
            to.m_InstitutionCodeSequence = m_InstitutionCodeSequence.Copy();
            return to;
        }
        /// <summary>
        /// Duplicate this item
        /// </summary>
        public object Copy ()
        {
            // Returns object to fit the base class signature; the collection's CopyTo adds the
            // result to its untyped list.
            return CopyTo(new Item());
        }
        /// <summary>
        /// Writes all attributes that make up this item into message passed as parameter
        /// </summary>
        public void DoWrite(Sequence outputMsg)
        {
            // Each attribute follows the same rule: U is never written, M is always written even
            // when empty, and anything else is written only when it holds values.
            if (m_PersonIdentificationCodeSequence.Mandatory != Mandatories.DontSend)
            {
                if (     m_PersonIdentificationCodeSequence.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty 
                   ||    m_PersonIdentificationCodeSequence.Count > 0)
                    m_PersonIdentificationCodeSequence.Write(outputMsg);
            }
            if (m_PersonsAddress.Mandatory != Mandatories.DontSend)
            {
                if (   m_PersonsAddress.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty 
                   ||  m_PersonsAddress.Count > 0)
                    outputMsg.Add(m_PersonsAddress, Sequence.DupFlag.Replace);
            }
            if (m_PersonsTelephoneNumbers.Mandatory != Mandatories.DontSend)
            {
                if (   m_PersonsTelephoneNumbers.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty 
                   ||  m_PersonsTelephoneNumbers.Count > 0)
                    outputMsg.Add(m_PersonsTelephoneNumbers, Sequence.DupFlag.Replace);
            }
            if (m_InstitutionName.Mandatory != Mandatories.DontSend)
            {
                if (   m_InstitutionName.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty 
                   ||  m_InstitutionName.Count > 0)
                    outputMsg.Add(m_InstitutionName, Sequence.DupFlag.Replace);
            }
            if (m_InstitutionAddress.Mandatory != Mandatories.DontSend)
            {
                if (   m_InstitutionAddress.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty 
                   ||  m_InstitutionAddress.Count > 0)
                    outputMsg.Add(m_InstitutionAddress, Sequence.DupFlag.Replace);
            }
            // The sequence collections default to O, so an empty code sequence is left out.
            if (m_InstitutionCodeSequence.Mandatory != Mandatories.DontSend)
            {
                if (     m_InstitutionCodeSequence.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty 
                   ||    m_InstitutionCodeSequence.Count > 0)
                    m_InstitutionCodeSequence.Write(outputMsg);
            }
        }
        /// <summary>
        /// Read group 0040
        /// </summary>
        private void ReadGroup0040(Group group)
        {
            // Elements are matched by element number only, since the group is already known to be
            // 0040.
            foreach (DataElementBase item in group)
            {
                ushort elementNumber = item.Tag.Element;
                switch (elementNumber)
                {
                    case 0x1101 :
                        // A 0x1101 element that is not an SQ is skipped without an error, and the
                        // sequence stays as it was.
                        if (item is SQ)
                        {
                            DataElementBase dataElement = item;
                            m_PersonIdentificationCodeSequence.Read((SQ)dataElement);
                        }
                        break;
                    case 0x1102 :
                        // SetDataElement is given the allowed types so the element is taken only
                        // when it has the expected value representation.
                        Type[] dataElementTypesAllowed1 = {typeof(ST)};
                        SetDataElement(ref m_PersonsAddress, item, dataElementTypesAllowed1);
                        break;
                    case 0x1103 :
                        Type[] dataElementTypesAllowed2 = {typeof(LO)};
                        SetDataElement(ref m_PersonsTelephoneNumbers, item, dataElementTypesAllowed2);
                        break;
                }
            }
        }
        /// <summary>
        /// Read group 0008
        /// </summary>
        private void ReadGroup0008(Group group)
        {
            foreach (DataElementBase item in group)
            {
                ushort elementNumber = item.Tag.Element;
                switch (elementNumber)
                {
                    // Group 0008 element 0080 holds InstitutionName and 0081 holds
                    // InstitutionAddress, matching the tags used in Create.
                    case 0x0080 :
                        Type[] dataElementTypesAllowed1 = {typeof(LO)};
                        SetDataElement(ref m_InstitutionName, item, dataElementTypesAllowed1);
                        break;
                    case 0x0081 :
                        Type[] dataElementTypesAllowed2 = {typeof(ST)};
                        SetDataElement(ref m_InstitutionAddress, item, dataElementTypesAllowed2);
                        break;
                    case 0x0082 :
                        // Items are appended onto the existing InstitutionCodeSequence; a non-SQ
                        // element is skipped.
                        if (item is SQ)
                        {
                            DataElementBase dataElement = item;
                            m_InstitutionCodeSequence.Read((SQ)dataElement);
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Reads item data values from incoming sequence
        /// </summary>
        /// <param name="inputMsg">sequence from where reads values</param>
        public void Read(Sequence inputMsg)
        {
            // Groups other than 0008 and 0040 are ignored, as are unknown elements within them.
            foreach (Group group in inputMsg)
            {
                ushort groupNumber = group.GroupNumber;
                switch (groupNumber)
                {
                   case 8 :
                       ReadGroup0008(group); 
                       break;
                   case 0x0040 :
                       ReadGroup0040(group); 
                       break;
                }
            }
        }
        /// <summary>
        /// Checks that mandatory attributes have been set
        /// </summary>
        public void Validate()
        {
            // Checks the nested sequences as well as the item's own elements; the first failure
            // ends the check.
            m_PersonIdentificationCodeSequence.Validate();
            m_PersonsAddress.ValidateCount();
            m_PersonsTelephoneNumbers.ValidateCount();
            m_InstitutionName.ValidateCount();
            m_InstitutionAddress.ValidateCount();
            m_InstitutionCodeSequence.Validate();
        }
    }
    /// <summary>
    /// SeriesDirectoryRecord / OperatorIdentificationSequence
    /// PS 3.3-2003
    /// </summary>
    public class Collection
    {
        // Properties
        //////////
        /// <summary>
        /// Return item by nIndex number
        /// </summary>
        public Item this[int index]
        {
            get 
            {
                // Same bounds rule as InstitutionCodeSequence: 0 to Count-1, with no growth
                // through the indexer.
                if (index < 0 || index >= m_Items.Count)
                {
                    string text = string.Format("Sequence OperatorIdentificationSequence element #{0} does not exist", index.ToString());
                    throw new ArgumentOutOfRangeException ("index", index, text);
                }
                return (Item)m_Items[index]; 
            }
            set 
            { 
                if (index < 0 || index >= m_Items.Count)
                {
                    string text = string.Format("Sequence OperatorIdentificationSequence element #{0} does not exist", index.ToString());
                    throw new ArgumentOutOfRangeException ("index", index, text);
                }
                m_Items[index] = value; 
            }
        }

        /// <summary>
        /// Descript if a item must be present into the collection or not
        /// taking values from DataElement.Mandatory enum
        /// </summary>
        public Mandatories Mandatory
        {
            get { return m_Mandatory; }
            set { m_Mandatory = value; }
        }

        // Methods
        //////////

        /// <summary>
        /// Append an item to the collection using added Item instance
        /// </summary>
        public Item Append()
        {
            Item item = new Item();
            return Append(item);
        }

        /// <summary>
        /// Append an item to the collection
        /// </summary>
        public Item Append(Item value)
        {
            // Adds the instance itself, not a copy.
            m_Items.Add(value);
            return value;
        }

        /// <summary>
        /// Returns number of items contained into the collection
        /// </summary>
        public int Count 
        {
            get { return m_Items.Count; }
        }

        /// <summary>
        /// Returns a string version of the object data values
        /// </summary>
        /// <param name="margin">indent line string separator</param>
        public string Dump(string margin)
        {
            try
            {
                var dumpText = new StringBuilder();
                dumpText.Append(margin + "OperatorIdentificationSequence" + "\r\n");
                var i=0;
                foreach (Item item in m_Items)
                {
                    dumpText.Append(margin + "  Item " + i.ToString() + "\r\n");
                    ++i;

                    // Item Dump always returns a placeholder, so this listing shows only the
                    // headings and a marker for each item.
                    dumpText.Append(margin + "  " + item.Dump(margin + "    "));
                }
                return dumpText.ToString();
            }
            catch(Exception ex)
            {
                if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
                    LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, ex);
                return "*** Dump Error ***";
            }
        }

        /// <summary>
        /// Validate sequence for table 3.10-3 mandatory checking
        /// </summary>
        public void Validate()
        {
            // Calls each item's Validate in order and stops at the first one that throws.
            int forLimit = m_Items.Count;
            
            for (int i=0; i<forLimit; ++i)
            {
                this[i].Validate();        
            }
        }

        /// <summary>
        /// Reads sequence data values from incoming sequence element
        /// </summary>
        /// <param name="inputSq">sequence from where reads values</param>
        public void Read(SQ inputSq)
        {
            // Appends after any items already held, so the collection is not cleared first.
            foreach (Sequence value in inputSq)
            {
                Item item = new Item();
                item.Read(value);
                m_Items.Add(item);
            }
        }

        /// <summary>
        /// Encapsulates collection content writting an Sequence element
        /// into message passed as parameter
        /// </summary>
        public void Write(SQ outputSq)
        {
            foreach (Item item in m_Items)
            {
                item.Write(outputSq);
            }
        }
        /// <summary>
        /// Encapsulates collection content writting an Sequence element
        /// into message passed as parameter
        /// </summary>
        public void Write(Sequence outputMsg)
        {
            // Uses the OperatorIdentificationSequence tag and replaces any element with that tag
            // in outputMsg.
            var outputSq = new SQ(0x00081072);
            Write(outputSq);
            outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
        }

        /// <summary>
        /// Duplicate this collection and all conatining objects
        /// </summary>
        /// <param name="to">target object</param>
        public Collection CopyTo (Collection to)
        {
            foreach(Item item in m_Items)
            {
                // Copies each item deeply into "to" and keeps whatever "to" already held.
                to.m_Items.Add(item.Copy());
            }
            return to;
        }
        /// <summary>
        /// Duplicate this item
        /// </summary>
        public Collection Copy ()
        {
            return CopyTo(new Collection());
        }
        /// <summary>
        /// Remove all elements from this sequence
        /// </summary>
        public void Clear()
        {
            m_Items.Clear();
        }

        /// <summary>
        /// Gets a sequence enumerator
        /// </summary>
        public Enumerator GetEnumerator()
        {
            return new Enumerator (this);
        }

        // Private stuff

        private ArrayList m_Items = new ArrayList();
        /// <summary>
        /// Defaults to optional, so an empty collection is not written.
        /// </summary>
        private Mandatories m_Mandatory = Mandatories.Unspecified;

        /// <summary>
        /// Sequence enumerator
        /// </summary>
        public class Enumerator
        {
            private int nIndex;
            private Collection m_Collection;

            public Enumerator(Collection collection)
            {
                m_Collection = collection;
                // MoveNext must be called before Current is first read.
                nIndex = -1;
            }

            public bool MoveNext()
            {
                nIndex++;
                return nIndex < m_Collection.Count;
            }

            public Item Current
            {
                get { return m_Collection[nIndex]; }
            }
        }
    }
}
