using System;

namespace LorbeRio.Common.Media.DirectoryRecords.PresentationDirectoryRecord.ContentCreatorsIdentificationCodeSequence.PersonIdentificationCodeSequence
{
    #region Using Directives

    using System.Collections;

    #endregion


    /// <summary>
    /// This class defines a collection of objects of class
    /// Item (this class is embedded within namespace PersonIdentificationCodeSequence).
    /// </summary>
    public class Collection
        {
        #region Private Data

        /// <summary>
        /// This field contains the collection
        /// </summary>
        private ArrayList m_Items = new ArrayList();

        /// <summary>
        /// This field states if the sequence itself is mandatory
        /// </summary>
        private LorbeRio.Common.Lib.DataElement.Mandatories m_Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Unspecified;

        #endregion

        #region Public Methods

        /// <summary>
        /// This property provides access to the collection by index
        /// </summary>
        /// <param name="index">Zero-base index</param>
        /// <exception cref="ArgumentOutOfRangeException">Index is out of range</exception>
        public Item this[int index]
        {
            get {
                // A valid index lies in 0..Count-1. With 3 items, index 3 or -1 throws instead of
                // reaching the ArrayList.
                if ((-1 >= index) || (index >= m_Items.Count))
                    {
                    string message = string.Format("Sequence PersonIdentificationCodeSequence element #{0} does not exist", index.ToString());
                    throw new System.ArgumentOutOfRangeException("index", index, message);
                    }
                return (Item)m_Items[index];
                }
            set {
                // The setter only replaces an existing slot and never grows the list. Use Append
                // to add items.
                if ((-1 >= index) || (index >= m_Items.Count))
                    {
                    string message = string.Format("Sequence PersonIdentificationCodeSequence element #{0} does not exist", index.ToString());
                    throw new System.ArgumentOutOfRangeException("index", index, message);
                    }
                // Stores the reference as given, including null. A null slot later fails in
                // Validate, Dump and Write when its methods are called.
                m_Items[index] = value;
                }
            }


        /// <summary>
        /// This provides access to mandatory/conditional/optional
        /// status of sequence itself
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.Mandatories Mandatory
            {
            get {
                return m_Mandatory;
                }
            set {
                m_Mandatory = value;
                }
            }

        /// <summary>
        /// This method adds a new Item to the end of the sequence collection
        /// </summary>
        /// <returns>Place where the new item is stored</returns>
        public Item Append()
            {
            Item newItem = new Item();
            return Append(newItem);
            }

        /// <summary>
        /// This method adds a new Item to the end of the sequence collection
        /// </summary>
        /// <param name="value">The Item to append</param>
        /// <returns>Place where the new item is stored</returns>
        public Item Append(Item value)
            {
            // No duplicate check is made, so the same Item instance can be appended twice and will
            // then be written twice.
            m_Items.Add(value);
            // Returns the same instance that was stored, so callers can fill it in after
            // appending.
            return value;
            }

        /// <summary>
        /// This property gets number of Items in the sequence
        /// </summary>
        public int Count
            {
            get {
                return m_Items.Count;
                }
            }

        /// <summary>
        /// This method dumps contents of the object to a string
        /// </summary>
        /// <param name="margin">Places this string at beginning of each line</param>
        /// <returns>The dump string</returns>
        public string Dump(string margin)
            {
            string dumpString;
            try
                {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append(margin + "PersonIdentificationCodeSequence\r\n");

                int itemIndex = 0;
                foreach (Item item in m_Items)
                    {
                    sb.Append(margin + "  Item " + itemIndex.ToString() + "\r\n");
                    itemIndex++;
                    // The item's own dump is indented two spaces deeper than the "Item n" header
                    // line.
                    sb.Append(margin + "  " + item.Dump(margin + "    "));
                    }
                dumpString = sb.ToString();
                }
                
            catch (System.Exception ex)
                {
                // Any failure in an item's dump is logged and replaced by a marker string, so Dump
                // never throws to its caller. Output gathered before the failure is discarded.
                if (LogInfo.Subsystem.CheckLevel(Logger.LogLevel.Error))
                    Logger.LogMsg.Error(LogInfo.Subsystem, ex);
                dumpString = "*** Dump Error ***";
                }

            return dumpString;
            }

        /// <summary>
        /// This method validates the collection of objects
        /// </summary>

        /// <exception cref="Exceptions.InvalidValue">If data is invalid</exception>
        public void Validate()
            {
            int itemsCount = m_Items.Count;
            // Stops at the first item whose Validate throws. Later items are not checked.
            for (int index = 0; index < itemsCount; index++)
                {
                this[index].Validate();
                }
            }
        
        /// <summary>
        /// This method will read the DICOM list of SqList objects from the
        /// input SQ DataElement and construct collection of independent
        /// objects
        /// </summary>
        /// <param name="inputSq">The SQ DataElement with the list of Item
        /// sequences to be read</param>
        public void Read(LorbeRio.Common.Lib.DataElement.SQ inputSq)
            {
            // Items are appended to whatever is already held, so reading into a non-empty
            // collection keeps the old entries in front.
            foreach (LorbeRio.Common.Lib.DataElement.Sequence sequence in inputSq)
                 {
                 Item item = new Item();
                 item.Read(sequence);
                 m_Items.Add(item);
                 }
            }

        /// <summary>
        /// This writes this PersonIdentificationCodeSequence to
        /// a new DICOM SQ DataElement that will be created by this method.
        /// </summary>
        /// <param name="outputSq">The SQ dataelement that will get all of
        /// the sequence items added to it</param>
        public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
            {
            foreach (Item item in m_Items)
                 {
                 // Items are written in list order, which keeps the sequence order seen by Read.
                 item.Write(outputSq);
                 }
            }

        /// <summary>
        /// This writes this PersonIdentificationCodeSequence
        /// sequence to a new DICOM SQ DataElement that will
        /// be added to exisiting Sequence.
        /// </summary>
        /// <param name="outputMsg">The Sequence msg that holds all of this
        /// data</param>
        public void Write(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
            {
            // Builds a fresh SQ under the PersonIdentificationCodeSequence tag. An empty
            // collection still adds an SQ with no items.
            LorbeRio.Common.Lib.DataElement.SQ sq = new LorbeRio.Common.Lib.DataElement.SQ(LorbeRio.Common.Lib.DataElement.DicomTag.PersonIdentificationCodeSequence);
            Write(sq);
            // NoRemove is passed when adding the SQ to the existing Sequence.
            outputMsg.Add(sq, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Ignore);
            }

        /// <summary>
        /// This method creates a copy of this class instance
        /// </summary>
        /// <param name="to">The location to copy this object to</param>
        /// <returns>The copied object</returns>
        public Collection CopyTo(Collection to)
            {
            foreach (Item item in m_Items)
                {
                // Each item is copied with Copy rather than sharing the reference, so later edits
                // to one collection's items do not reach the other. Entries already in the target
                // are kept.
                to.m_Items.Add(item.Copy());
                }

            return to;
            }

        /// <summary>
        /// This method creates a copy of the this object instance
        /// </summary>
        /// <returns>The new copy</returns>
        public Collection Copy()
            {
            // Mandatory is not carried over by CopyTo, so the new copy starts with the default
            // Encouraged status.
            return CopyTo(new Collection());
            }
        
        /// <summary>
        /// This method can be used to free all of the storage used
        /// by this object instance (the reverse of object creation).
        /// After calling this method, the object should not be used
        /// again.
        /// </summary>
        public void Clear()
            {
            // Only the item list is emptied. Mandatory keeps its value, and the object can still
            // take new Append calls afterward.
            m_Items.Clear();
            }

        /// <summary>
        /// This method returns an enumerator over the collection
        /// </summary>
        /// <returns>The enumerator</returns>
        public Collection.Enumerator GetEnumerator()
            {
            // Returns this class's own enumerator rather than IEnumerator. foreach works with it
            // because it has MoveNext and Current.
            return new Collection.Enumerator(this);
            }

        #endregion

        #region Enumerator

        /// <summary>
        /// This class is used to iterate over the collection
        /// </summary>
        public class Enumerator
            {
            #region Private Data

            /// <summary>
            /// This field is to be accesses by the descendent class
            /// to perform iteration
            /// </summary>
            private int nIndex;

            /// <summary>
            /// This field by the descendent to perform iteration
            /// </summary>
            private Collection m_Collection;

            #endregion

            #region Constructors
            

            /// <summary>
            /// This constructor creates an instance of the enumerator for a
            /// particular collection
            /// </summary>
            /// <param name="collection">collection to be enumerated</param>
            public Enumerator(Collection collection)
                {
                // Holds the collection by reference, so items appended after the enumerator is
                // created are still visited because MoveNext checks the live Count.
                m_Collection = collection;
                // Starts one before the first item so the first MoveNext lands on index 0. Reading
                // Current before that call hits index -1 and throws ArgumentOutOfRangeException.
                nIndex = -1;
                }
            #endregion

            #region Public Methods

            /// <summary>
            /// This method moves iteration to the next item in the list
            /// </summary>
            /// <returns> "true" if we are not past the end, else "false"</returns> 
            public bool MoveNext()
                {
                // Once past the end, further calls keep returning false, because the index only
                // grows.
                nIndex++;
                return nIndex < m_Collection.Count;
                }

            /// <summary>
            /// This property returns the current item for iteration
            /// </summary>
            public Item Current
                {
                get {
                    return m_Collection[nIndex];
                    }
                }

            #endregion
            }

        #endregion
        }
    }
