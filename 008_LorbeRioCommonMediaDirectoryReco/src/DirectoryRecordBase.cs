/*
 * Turns a tree of directory records into the flat record list of a directory information module.
 * Each record owns one sequence item, whose record type is DirectoryType, plus a collection of
 * child records. Write appends the record's item and fills its keys through the virtual DoWrite,
 * re-encoding them if they were built in another transfer syntax. It then calls AppendChildren,
 * which writes each child the same way, so records land depth first. The lower-level and
 * next-record links are stored as 1-based positions in that list, with 0 meaning none.
 */
using System;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib.IOD.Module;
using DataElement = LorbeRio.Common.Lib.DataElement;
using DirectoryInformationModule = LorbeRio.Common.Lib.IOD.Module.DirectoryInformationModule;

namespace LorbeRio.Common.Media.DirectoryRecords
{
    public abstract class DirectoryRecordBase : ItemBase
    {
        DirectoryInformationModule.DirectoryRecordSequence.Item m_DirectoryRecordSequenceItem = new DirectoryInformationModule.DirectoryRecordSequence.Item();
        private DirectoryRecordCollection m_Children = new DirectoryRecordCollection();
        /// <summary>
        /// Set by Read; Write(Sequence) builds its temporary key sequence in this syntax, so keys
        /// can be produced in the encoding they were read in.
        /// </summary>
        CTransferSyntax m_OriginalTransferSyntax;

        public DirectoryRecordBase(string type)
        {
            DirectoryType = type;
        }


        /// <summary>
        /// DirectoryRecordCollection.CopyTo stores the result as it is and its indexer later casts
        /// it back to DirectoryRecordBase, so an override must return one.
        /// </summary>
        public abstract object Copy();

        public string DirectoryType 
        {
            get {
                return m_DirectoryRecordSequenceItem.DirectoryRecordType[0];
            }
            // Forces the element to hold exactly one value before setting it, so the getter's
            // index 0 exists after any set.
            set {
                m_DirectoryRecordSequenceItem.DirectoryRecordType.Count = 1;
                m_DirectoryRecordSequenceItem.DirectoryRecordType[0] = value;
            }
        }

        public DirectoryInformationModule.DirectoryRecordSequence.Item DirectoryRecordSequenceItem 
        { 
            get { return m_DirectoryRecordSequenceItem; }
            set { m_DirectoryRecordSequenceItem = value; }
        }

        public DirectoryRecordCollection Children 
        {
            get { return m_Children; }
            set { m_Children = value; }
        }

        /// <summary>
        /// Provide a semi-automated writing of children.
        /// </summary>
        /// <param name="generalDirInfo"> A reference to the global Module.</param>
        /// <param name="children"> A collection Structure To write (This allows Sub "recursion" via DirectoryRecordSequenceItem collection)</param>
        /// <param name="firstIndex"> This tells you the first Item in that group, NOTE IS IN INDEX OFFSETS SO 0 is the beginning)</param>
        /// <param name="lastIndex"> This tells you the last item in that group, NOTE IS IN INDEX OFFSETS SO 0 is the beginning)</param>
        public static void AppendChildren(CDirectoryInformationModule generalDirInfo, DirectoryRecordCollection children, ref int firstIndex, ref int lastIndex)
        {
            // firstIndex is the list length before any child is written, i.e. the 0-based index of
            // the first child; with no children it is still set while lastIndex is left untouched.
            firstIndex = generalDirInfo.DirectoryRecordSequence.Count;
            var arrayCount = children.Count;
            for (var arrayIndex = 0; arrayIndex < arrayCount; arrayIndex++)
            {
                var child = children[arrayIndex];
                var lastRecordFlag = false;
                if (arrayIndex == arrayCount - 1)
                {
                    lastRecordFlag = true;
                    lastIndex = generalDirInfo.DirectoryRecordSequence.Count;
                }
                child.Write(generalDirInfo, lastRecordFlag);
            }

        }
        public void Write(CDirectoryInformationModule generalDirInfo, bool lastRecordFlag)
        {
            var item = DirectoryRecordSequenceItem;
            generalDirInfo.DirectoryRecordSequence.Append(item);
            item.Set_RecordInUseFlag(0xFFFF);
            // Keys are rebuilt from scratch in Explicit VR Little Endian on every write, so
            // repeated writes do not pile up keys.
            item.RecordSelectionKeys.Clear(new Lib.CTransferSyntax("1.2.840.10008.1.2.1"));
            Write(item.RecordSelectionKeys);
            if (Children.Count == 0)
            {
                item.Set_OffsetOfReferencedLowerLevelDirectoryEntity(0);
            }
            else
            {
                // After this record is appended, the list length equals the index the first child
                // will take, and adding 1 makes it 1-based: with 3 items before, this record sits
                // at index 3 and its first child at index 4, stored as 5.
                var childStart = (UInt32)generalDirInfo.DirectoryRecordSequence.Count;
                item.Set_OffsetOfReferencedLowerLevelDirectoryEntity(childStart + 1);


                var firstIndex = 0;
                var lastIndex = 0;

                AppendChildren(generalDirInfo, m_Children, ref firstIndex, ref lastIndex);
            }
            if (lastRecordFlag)
            {
                item.Set_OffsetOfTheNextDirectoryRecord(0);
            }
            else
            {
                // Computed after the whole subtree is appended, so it points at the slot the next
                // sibling will fill: a record at index 3 with two leaf children at 4 and 5 leaves
                // length 6 and stores 7.
                var nextItem = (UInt32)generalDirInfo.DirectoryRecordSequence.Count;
                item.Set_OffsetOfTheNextDirectoryRecord(nextItem + 1);
            }

        }
        public virtual void Validate()
        {
        }

        /// <summary>
        /// DoWrite fills a temporary sequence in the original syntax. If that differs from
        /// outputMsg, it is decoded, and if it still differs, it is encoded for the target syntax
        /// before being added.
        /// </summary>
        public void Write(DataElement.Sequence outputMsg)
        {
            var tempOutput = new DataElement.Sequence(m_OriginalTransferSyntax);
            DoWrite(tempOutput);
            if (tempOutput.TransferSyntax != outputMsg.TransferSyntax)
            {
                var dsReader = DicomStreamManager.CreateReader(tempOutput.TransferSyntax, null, null, DicomReadMode.Normal);
                tempOutput = dsReader.Decode(tempOutput, DecodeFlags.None);
            }
            if (tempOutput.TransferSyntax != outputMsg.TransferSyntax)
            {
                var dw = DicomStreamManager.CreateWriter(outputMsg.TransferSyntax, null);
                tempOutput = dw.Encode(tempOutput);
            }
            outputMsg.Add(tempOutput);
        }

        public virtual void DoWrite(DataElement.Sequence outputMsg)
        {

        }
        public virtual void Read(DataElement.Sequence dCmd)
        {
            m_OriginalTransferSyntax = dCmd.TransferSyntax;
        }
        #region Absolutes

        public DirectoryRecordBase CopyTo(DirectoryRecordBase to)
        {
            return to;
        }

        #endregion
    }
}
