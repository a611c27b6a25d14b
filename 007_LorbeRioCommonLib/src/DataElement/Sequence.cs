/*
 * Keeps a DICOM data set as a list of Group objects in ascending group-number order, each Group
 * holding that group's elements. Every add is routed by the tag's group through GetGroup, which
 * finds, appends or inserts the right Group and leaves it in the m_LastVRG cache, so any code that
 * removes or replaces groups must reset that cache. Contents are read from a binary reader, either
 * up to an end tag or for a byte length, or from XML, and are written back group by group. Because
 * the list stays sorted, CompareTo can merge-walk two sequences.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml;

using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib.Exceptions;

using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.DataElement
{
    /// <summary>
    /// Ordered collection of Groups. (Order according to group number).
    /// </summary>
    public class Sequence : IDisposable
    {
        /// <summary>
        /// The most recently used group.
        /// </summary>
        protected internal Group m_LastVRG;

        /// <summary>
        /// Counts groups, not elements.
        /// </summary>
        public int Count
        {
            get { return m_Items.Count; }
        }

        /// <summary>
        /// Stream position recorded by the binary read methods, taken eight bytes before the
        /// reader's checkpoint.
        /// </summary>
        private long m_Offset;

        public long Offset
        {
            get { return m_Offset; }
            set { m_Offset = value; }
        }

        /// <summary>
        /// Transfer syntax of the contents; the binary read methods take it from the reader, and
        /// ConvertTransferSyntax compares and rewrites it.
        /// </summary>
        CTransferSyntax m_TransferSyntax;

        public CTransferSyntax TransferSyntax
        {
            get { return m_TransferSyntax; }
            set { m_TransferSyntax = value; }
        }

        /// <summary>
        /// Passed through Add to Group.Add to choose how an element whose tag is already present is
        /// handled; the shorter Add overloads default to Replace.
        /// </summary>
        public enum DupFlag
        {
            Error = 0,
            Replace,
            Ignore,
        }

        /// <summary>
        /// Indexes groups in ascending group-number order; the ArrayList throws for an index
        /// outside 0 to Count-1.
        /// </summary>
        public Group this[int index]
        {
            get { return (Group) m_Items[index]; }
        }

        /// <summary>
        /// The parameterless constructor chains to a fixed default transfer syntax UID.
        /// </summary>
        public Sequence()
            : this((CTransferSyntax) "1.2.840.10008.1.2")
        {
        }

        /// <summary>
        /// The sequence data.
        /// </summary>
        protected internal ArrayList m_Items = new ArrayList();

        /// <summary>
        /// Init. constructor
        /// </summary>
        public Sequence(CTransferSyntax transferSyntax)
        {
            m_TransferSyntax = transferSyntax;
        }


        /// <summary>
        /// Disposes all groups of this sequence and clears it.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }


        /// <summary>
        /// Disposes every group, then empties the list; the instance stays usable afterwards,
        /// because the list is cleared rather than dropped.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            for (int i = 0; i < m_Items.Count; i++)
            {
                var pVRG = (Group) m_Items[i];
                pVRG.Dispose();
            }
            m_Items.Clear();

            GC.SuppressFinalize(this);
        }

        /***************************************************************
	    * Functions Interface
	    **************************************************************/
        /// <summary>
        /// Converts a sequence to the given transfer syntax.
        /// </summary>
        /// <param name="inputSequence"></param>
        /// <param name="outputTransferSyntax"></param>
        public static Sequence ConvertTransferSyntax(Sequence inputSequence, string outputTransferSyntax)
        {
            // When the input is already in the requested syntax, the input itself is returned
            // rather than a copy, so callers may get back the same object they passed in.
            if (inputSequence.m_TransferSyntax.UID.CompareTo(outputTransferSyntax) == 0)
            {
                return inputSequence;
            }

            // We aren't recompressing or decompressing a zero length attribute.
            if (inputSequence.Count == 0)
            {
                // An empty sequence has nothing to decode or encode, so it is only relabelled and
                // returned.
                inputSequence.m_TransferSyntax = (CTransferSyntax) outputTransferSyntax;
                return inputSequence;
            }

            // Any source syntax other than the one named here is decoded first, through a reader
            // created for it; the named syntax goes straight to encoding.
            if (inputSequence.TransferSyntax != (CTransferSyntax) "1.2.840.10008.1.2.1")
            {
                IDicomStreamReader dicomReader = DicomStreamManager.CreateReader((string) inputSequence.TransferSyntax, null,
                                                                                 null, DicomReadMode.LinkData);
                try
                {
                    // A missing reader, or one that cannot decode this input, makes the whole
                    // conversion return null; the finally block still disposes any reader that was
                    // created.
                    if (dicomReader == null)
                    {
                        return null;
                    }

                    if (!dicomReader.CanDecode(inputSequence))
                        return null;

                    // Both elements are fetched before decoding and put back afterwards with
                    // Replace. If either is absent, the lookup yields null and Add ignores it.
                    US origBitsAllocated = (US) inputSequence.FindElement((DicomTag) 0x00280100u);
                    US origBitsStored = (US) inputSequence.FindElement((DicomTag) 0x00280101u);

                    // From here on, inputSequence refers to the decoded result, and the re-adds
                    // below go into it.
                    inputSequence = dicomReader.Decode(inputSequence, DecodeFlags.None);

                    inputSequence.Add(origBitsAllocated, DupFlag.Replace);
                    inputSequence.Add(origBitsStored, DupFlag.Replace);
                }
                finally
                {
                    if (dicomReader != null)
                    {
                        dicomReader.Dispose();
                    }
                }
            }

            // If decoding already produced the target syntax, no encode step is needed.
            if (inputSequence.m_TransferSyntax.UID.CompareTo(outputTransferSyntax) == 0)
            {
                return inputSequence;
            }


            // The writer for the target syntax does the encoding. A null writer, or CanEncode
            // returning false, gives null, and the writer is disposed either way.
            IDicomStreamWriter dicomWriter = DicomStreamManager.CreateWriter(outputTransferSyntax, null);
            try
            {
                if (dicomWriter == null)
                {
                    return null;
                }

                if (!dicomWriter.CanEncode(inputSequence))
                    return null;

                return dicomWriter.Encode(inputSequence);
            }
            finally
            {
                if (dicomWriter != null)
                {
                    dicomWriter.Dispose();
                }
            }
        }

        /***************************************************************
         * Misc Functions
         **************************************************************/
        /// <summary>
        /// Quickly clears the message but retains the class instance (just inits it).
        /// </summary>
        public void Clear()
        {
            // A new list replaces the old one and the groups are not disposed; the cache is reset
            // so that GetGroup never hands back a group from the dropped list.
            m_Items = new ArrayList();
            m_LastVRG = null;
        }

        /// <summary>
        /// Clears and assigns a transfer syntax.
        /// </summary>
        /// <param name="newTransferSyntax"></param>
        public void Clear(CTransferSyntax newTransferSyntax)
        {
            Clear();
            // The parameterless Clear leaves the transfer syntax alone; this overload also
            // replaces it.
            m_TransferSyntax = newTransferSyntax;
        }

        /// <summary>
        /// CompareTo
        /// Comparison Message for Debugging. This might be a performance suck... be careful calling
        /// this
        /// </summary>
        /// <param name="cmp"></param>
        /// <returns></returns>
        public bool CompareTo(Sequence cmp, DataElementBase.CompareError errors)
        {
            return CompareTo(this, cmp, errors);
        }

        /// <summary>
        /// CompareTo
        /// Comparison Message for Debugging. This might be a performance suck... be careful calling
        /// this
        /// </summary>
        public static bool CompareTo(Sequence cmp1, Sequence cmp2, DataElementBase.CompareError errors)
        {
            bool allMatched = true;
            if (cmp1.Count != cmp2.Count)
            {
                // Without an errors callback the first difference returns false; with one, each
                // difference is reported and the comparison stops only when the callback returns
                // false.
                if (errors == null)
                {
                    return false;
                }

                string error = string.Format("Number of items in sequence 1 ({0}) does not match number in " +
                                             "sequence 2 ({1})", cmp1.Count, cmp2.Count);
                if (!errors(error))
                {
                    return false;
                }
                allMatched = false;
            }

            // Both lists are sorted by group number, so a merge walk pairs equal groups and treats
            // the smaller number as missing from the other side. For groups 0x0008, 0x0010 against
            // 0x0010, 0x0020, group 0x0008 is reported as missing from 2, 0x0010 is compared, and
            // 0x0020 is left for the trailing loop to report as missing from 1.
            int index1 = 0, index2 = 0;
            while (index1 < cmp1.Count && index2 < cmp2.Count)
            {
                Group ds1 = cmp1[index1];
                Group ds2 = cmp2[index2];

                if (ds1.GroupNumber < ds2.GroupNumber)
                {
                    if (errors == null)
                    {
                        return false;
                    }

                    string error = String.Format("Group 0x{0} found in sequence 1, but missing from 2",
                                                  ds1.GroupNumber.ToString("X04"));
                    if (!errors(error))
                    {
                        return false;
                    }

                    index1++;
                    allMatched = false;
                }
                else if (ds1.GroupNumber > ds2.GroupNumber)
                {
                    if (errors == null)
                    {
                        return false;
                    }

                    string error = String.Format("Group 0x{0} found in sequence 2, but missing from 1",
                                                  ds2.GroupNumber.ToString("X04"));
                    if (!errors(error))
                    {
                        return false;
                    }

                    index2++;
                    allMatched = false;
                }
                else
                {
                    // Matching group numbers are compared by Group.CompareTo with the same
                    // callback, and both indices then advance whether or not the groups matched.
                    if (!ds1.CompareTo(ds2, errors))
                    {
                        if (errors == null)
                        {
                            return false;
                        }

                        string error = String.Format("Group 0x{0} in sequence 1 & 2 do not match",
                                                     ds1.GroupNumber.ToString("X04"));
                        if (!errors(error))
                        {
                            return false;
                        }

                        allMatched = false;
                    }

                    index1++;
                    index2++;
                }
            }

            // Groups left in either list after the other list runs out exist on one side only, and
            // each is reported.
            while (index1 < cmp1.Count)
            {
                if (errors == null)
                {
                    return false;
                }

                Group pMsg = cmp1[index1];
                string error = String.Format("Group 0x{0} found in sequence 1, but missing from 2",
                                              pMsg.GroupNumber.ToString("X04"));
                if (!errors(error))
                {
                    return false;
                }

                index1++;
                allMatched = false;
            }

            while (index2 < cmp2.Count)
            {
                if (errors == null)
                {
                    return false;
                }

                Group pMsg = cmp2[index2];
                string error = String.Format("Group 0x{0} found in sequence 2, but missing from 1",
                                              pMsg.GroupNumber.ToString("X04"));
                if (!errors(error))
                {
                    return false;
                }

                index2++;
                allMatched = false;
            }
            return allMatched;
        }

        /// <summary>
        /// Empty
        /// Empty all values from messages
        /// </summary>
        public void Empty()
        {
            // Each group's Empty is called, and the groups themselves stay in the list.
            for (int i = 0; i < m_Items.Count; i++)
            {
                var pVRG = (Group) m_Items[i];
                pVRG.Empty();
            }
        }

        /// <summary>
        /// CopyTo
        /// Provides a low level copy function (dangerous)
        /// </summary>
        /// <param name="to"></param>
        /// <returns></returns>
        public Sequence CopyTo(Sequence to)
        {
            // Copies of this sequence's groups are appended after whatever to already holds,
            // without going through GetGroup, and to's cache is cleared first.
            to.m_LastVRG = null;
            for (int nIndex = 0; nIndex < m_Items.Count; nIndex++)
            {
                var pVRG = (Group) m_Items[nIndex];
                to.m_Items.Add(pVRG.Copy());
            }
            to.m_TransferSyntax = m_TransferSyntax;
            return to;
        }

        /// <summary>
        /// Copies the groups of this sequence into a new sequence.
        /// </summary>
        /// <returns></returns>
        public Sequence Copy()
        {
            // The new sequence starts with the default syntax, which CopyTo then replaces with
            // this sequence's syntax.
            return CopyTo(new Sequence());
        }

        public virtual void Add(DataElementBase dataElem)
        {
            Add(dataElem, DupFlag.Replace);
        }

        /// <summary>
        /// Returns the group for groupNum, creating it where needed and placing it so that m_Items
        /// stays in ascending group order.
        /// </summary>
        private Group GetGroup(ushort groupNum)
        {
            // Check cached value...
            if (m_LastVRG != null && m_LastVRG.GroupNumber == groupNum)
            {
                // A run of adds to the same group hits the cache and skips the search.
                return m_LastVRG;
            }

            int nCount = m_Items.Count;

            // There are no messages, just create a new one and add it.
            if (nCount == 0)
            {
                var pNewVRG = new Group(groupNum);
                m_Items.Add(pNewVRG);
                return pNewVRG;
            }

            // Optomize for the most likely scenario, were the group number is probably going to be added to the end.
            var pLastVRG = (Group) m_Items[m_Items.Count - 1];

            // A group number above the last one is appended without scanning, which is what
            // happens when elements arrive in tag order.
            if (pLastVRG.GroupNumber < groupNum)
            {
                var pNewVRG = new Group(groupNum);
                m_Items.Add(pNewVRG);
                return pNewVRG;
            }

            // Find a group number. This should be on almsot every add
            Group pFindVRG = null;
            // Otherwise the scan returns the first group with this number, or inserts a new group
            // before the first larger number; for groups 0x0008 and 0x0020 and groupNum 0x0010,
            // the new group goes in at index 1. Since the last group's number is at least
            // groupNum, the scan always returns by the last index.
            for (int nIndex = 0; nIndex < m_Items.Count; nIndex++)
            {
                var pMsg = (Group) m_Items[nIndex];

                if (pMsg.GroupNumber > groupNum)
                {
                    pFindVRG = new Group(groupNum);
                    m_Items.Insert(nIndex, pFindVRG);
                    return pFindVRG; // We have it. 
                }

                if (pMsg.GroupNumber == groupNum)
                {
                    return pMsg; // We have it. 
                }
            }

            // We will never get here
            throw new ApplicationException("Internal Error. GetGroup find error");
        }


        /// <summary>
        /// Add an element to the sequence. The element is either added to its appropriate
        /// group according to group number, or a new group is created.
        /// </summary>
        /// <param name="dataElem"></param>
        /// <param name="dupFlag"></param>
        public virtual void Add(DataElementBase dataElem, DupFlag dupFlag)
        {
            // Null elements are ignored without error.
            if (dataElem == null)
            {
                return;
            }

            // Find the appropriate group 
            m_LastVRG = GetGroup(dataElem.Tag.Group);

            // Add the message to the group
            m_LastVRG.Add(dataElem, dupFlag);
        }


        public virtual void Add(Group group)
        {
            Add(group, DupFlag.Replace);
        }

        /// <summary>
        /// The Group object itself is not stored; each of its elements is added on its own and
        /// lands in this sequence's own group for its tag.
        /// </summary>
        public virtual void Add(Group group, DupFlag dupFlag)
        {
            // PERFORMANCE ISSUE
            foreach (DataElementBase msg in group)
                Add(msg, dupFlag);
        }


        public virtual void Add(DataElementBase[] seq, DupFlag dupFlag)
        {
            // PERFORMANCE ISSUE
            foreach (DataElementBase msg in seq)
                Add(msg, dupFlag);
        }


        /// <summary>
        /// Every element of seq is added one by one through the Group overload, so the result is a
        /// merge, with dupFlag deciding any clashes.
        /// </summary>
        public virtual void Add(Sequence seq, DupFlag dupFlag)
        {
            // PERFORMANCE ISSUE
            foreach (Group rootVRG in seq)
                Add(rootVRG, dupFlag);
        }

        public virtual void Add(Sequence seq)
        {
            Add(seq, DupFlag.Replace);
        }

        /// <summary>
        /// FindGroup.
        /// Returns the group with the given group number, or null.
        /// </summary>
        /// <param name="group"></param>
        /// <returns></returns>
        public Group FindGroup(ushort group)
        {
            // PERFORMANCE ISSUE
            for (int nIndex = 0; nIndex < m_Items.Count; nIndex++)
            {
                // A linear scan by group number; unlike GetGroup, it never creates a group, and it
                // returns null when no group matches.
                var pMsg = (Group) m_Items[nIndex];

                if (pMsg.GroupNumber == group)
                {
                    return pMsg;
                }
            }

            return null;
        }


        /// <summary>
        /// FindElement.
        /// Returns an element in an Sequence. Sequences are sorted by Tag (in order).
        /// </summary>
        /// <param name="tag"></param>
        /// <returns></returns>
        public DataElementBase FindElement(DicomTag tag)
        {
            // Null comes back when no group matches; otherwise the lookup inside the group decides
            // the result.
            Group group = FindGroup(tag.Group);

            if (group == null)
                return null;

            return group.FindElement(tag.Element);
        }


        /// <summary>
        /// DeleteElement. Delete an element. If this is the last element in a group, the group
        /// is also removed
        /// </summary>
        /// <param name="tag"></param>
        public bool DeleteElement(DicomTag tag)
        {
            return DeleteElement(tag.Group, tag.Element);
        }


        /// <summary>
        /// DeleteElements deletes the given tag set
        /// </summary>
        /// <param name="deleteSequence"></param>
        /// <returns>count of number of deleted tags</returns>
        public int DeleteElements(Sequence deleteSequence)
        {
            // Each element tag in deleteSequence is deleted from this sequence, and only tags
            // actually found are counted.
            int numDeleted = 0;
            foreach (Group group in deleteSequence)
            {
                foreach (DataElementBase de in group)
                {
                    if (DeleteElement(de.Tag))
                    {
                        numDeleted++;
                    }
                }
            }

            return numDeleted;
        }

        /// <summary>
        /// DeleteElement. Delete an element. If this is the last element in a group, the group
        /// is also removed
        /// </summary>
        public bool DeleteElement(ushort group, ushort element)
        {
            for (int nMsgIndex = 0; nMsgIndex < m_Items.Count; nMsgIndex++)
            {
                var pMsg = (Group) m_Items[nMsgIndex];

                if (pMsg.GroupNumber == group)
                {
                    // Only the group with the matching number is searched. When the delete empties
                    // it, the group is removed and the cache reset, because m_LastVRG could
                    // otherwise still point at the removed group and take later adds that never
                    // reach m_Items.
                    if (pMsg.Delete(element))
                    {
                        if (pMsg.Count == 0)
                        {
                            // If the delete left the list empty, delete the message
                            m_Items.RemoveAt(nMsgIndex);
                            m_LastVRG = null;
                        }

                        return true;
                    }
                }
            }

            return false;
        }


        public bool DeleteGroup(ushort group)
        {
            for (int nMsgIndex = 0; nMsgIndex < m_Items.Count; nMsgIndex++)
            {
                var pMsg = (Group) m_Items[nMsgIndex];

                if (pMsg.GroupNumber == group)
                {
                    // The group is removed without being disposed, and the cache is reset for the
                    // same reason as in DeleteElement.
                    m_Items.RemoveAt(nMsgIndex);
                    m_LastVRG = null;
                    return true;
                }
            }

            return false;
        }


        /***************************************************************
         * Misc I/O Functions
         **************************************************************/
        /***************************************************************
         * Read Functions
         **************************************************************/
        public void ReadUntilTag(IDicomStreamReader dicomReader, DicomTag endTag)
        {
            // Previous contents are dropped and the cache reset before anything is read.
            m_Items.Clear();
            m_LastVRG = null;

            // Offset to the begining of the Item Tag (FFFE, E000) (uint)
            m_Offset = dicomReader.Checkpoint() - 8;

            // Process Sequence information until the end Tag is found
            while (true)
            {
                // Each pass reads a tag as two 16-bit values, group then element. The only way out
                // of the loop is meeting endTag, after which its 32-bit length is consumed, a
                // warning is logged if that length is not zero, and reading stops.
                ushort gr = dicomReader.GetUInt16(); // Offset to the begining of the item length
                ushort el = dicomReader.GetUInt16();

                var tag = new DicomTag(gr, el);

                if (tag.Tag == endTag.Tag)
                {
                    var sequenceItemDelimiterLength = dicomReader.GetUInt32();

                    if (sequenceItemDelimiterLength != 0)
                    {
                        if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
                        {
                            LogMsg.Warn(LogInfo.Subsystem, "Sequence. Non-zero length found in sequence item delimiter");
                        }
                    }
                    break;
                }

                // Read this dataElem
                DataElementBase dataElem = dicomReader.ReadDicomElement(tag);

                // Add item without testing
                Add(dataElem, DupFlag.Replace);
            }

            // The transfer syntax is taken from the reader after the loop.
            m_TransferSyntax = (CTransferSyntax) dicomReader.TransferSyntax;
        }


        public string Dump(string margin)
        {
            try
            {
                var sb = new StringBuilder();
                // The header gives the group count, and each group dumps at the margin plus two
                // spaces; any exception is logged at Error level and replaced by a fixed marker.
                sb.Append("Sequence: Group Count #" + m_Items.Count.ToString() + "\r\n");

                // PERFORMANCE ISSUE
                foreach (Group pRootVRG in m_Items)
                {
                    sb.Append(pRootVRG.Dump(margin + "  "));
                }

                return sb.ToString();
            }
            catch (Exception e)
            {
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                {
                    LogMsg.Error(LogInfo.Subsystem, e);
                }
            }

            return "*** Dump Error ***";
        }


        public void ReadLength(IDicomStreamReader dicomReader, uint length)
        {
            m_Items.Clear();
            m_LastVRG = null;

            // Offset to the begining of the Item Tag (FFFE, E000) (uint)
            m_Offset = dicomReader.Checkpoint() - 8;
            // Whole elements are read while BytesSinceCheckpoint(curr) stays below length, so
            // reading stops only at an element boundary.
            long curr = dicomReader.Checkpoint();

            while (dicomReader.BytesSinceCheckpoint(curr) < length)
            {
                // Read this dataELem
                DataElementBase dataElem = dicomReader.ReadDicomElement();

                // A null from the reader is skipped rather than added.
                if (dataElem != null)
                {
                    // Add item without testing
                    Add(dataElem, DupFlag.Replace);
                }
            }

            // Syntax for implicit sequences is determined by initial syntax
            m_TransferSyntax = (CTransferSyntax) dicomReader.TransferSyntax;
            dicomReader.BytesSinceCheckpoint(curr);
        }


        /***************************************************************
         * Write Functions
         **************************************************************/
        public void WriteData(IDicomStreamWriter dicomWriter)
        {
            // Groups are written in list order, which is ascending group number, and each group
            // writes its own elements.
            foreach (Group group in m_Items)
            {
                group.Write(dicomWriter);
            }
        }


        /***************************************************************
         * Read Xml status functions
         **************************************************************/
        public void ReadDataXml(XmlNode e)
        {
            // ReadDataXml replaces the contents, while AppendDataXml adds to them; both parse each
            // child with DataElementBase.ReadElementData and add the result with Replace.
            m_Items.Clear();
            m_LastVRG = null;

            AppendDataXml(e);
        }

        public void AppendDataXml(XmlNode e)
        {
            // Extract the required data items
            if (e.ChildNodes != null)
            {
                foreach (XmlElement node in e.ChildNodes)
                {
                    // process the element 
                    DataElementBase dataElem = DataElementBase.ReadElementData(node);
                    Add(dataElem, DupFlag.Replace);
                }
            }
        }


        /***************************************************************
         * Xml Write Functions
         **************************************************************/
        /// <summary>
        /// Writes all groups of the sequence as XML below the parent element.
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="parent"></param>
        public void WriteXml(XmlDocument doc, XmlElement parent)
        {
            // Each group writes directly under parent; this method creates no wrapper element for
            // the sequence.
            foreach (Group group in m_Items)
            {
                group.WriteXml(doc, parent);
            }
        }


        public SequenceEnumerator GetEnumerator()
        {
            // The pattern-based enumerator lets foreach walk the groups, as the Add overloads,
            // Dump and ToArray do.
            return new SequenceEnumerator(this);
        }

        public class SequenceEnumerator
        {
            private int m_Index;
            private Sequence m_Sequence;

            public SequenceEnumerator(Sequence dMsg)
            {
                m_Sequence = dMsg;
                // Starts before the first group, so MoveNext must run before Current.
                m_Index = -1;
            }

            /// <summary>
            /// Returns true until the enumeration reaches the end
            /// </summary>
            /// <returns></returns>
            public bool MoveNext()
            {
                m_Index++;
                // m_Items is read on each call, so a Clear during a walk switches the walk to the
                // new, empty list.
                return m_Index < m_Sequence.m_Items.Count;
            }

            /// <summary>
            /// The current group.
            /// </summary>
            public Group Current
            {
                get { return (Group) m_Sequence.m_Items[m_Index]; }
            }
        }

        public long DataLength(IDicomStreamWriter writer)
        {
            long pByteWritten = 0;

            // PERFORMANCE ISSUE
            foreach (Group group in m_Items)
            {
                // Sums TotalLength over every group; TotalLength below computes the same total.
                pByteWritten += group.TotalLength(writer);
            }

            return pByteWritten;
        }

        public long TotalLength(IDicomStreamWriter writer)
        {
            long pByteWritten = 0;

            foreach (Group group in m_Items)
            {
                pByteWritten += group.TotalLength(writer);
            }

            return pByteWritten;
        }

        public DataElementBase[] ToArray()
        {
            // Flattens all elements into one array, group by group in ascending group order, and
            // within each group in that group's enumeration order.
            var ret = new List<DataElementBase>();

            foreach (var group in this)
            {
                foreach (DataElementBase de in group)
                {
                    ret.Add(de);
                }
            }

            return ret.ToArray();
        }
    }
}
