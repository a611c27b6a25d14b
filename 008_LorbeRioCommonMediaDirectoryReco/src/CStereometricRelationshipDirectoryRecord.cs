/*
 * Models a directory record of type "STEREOMETRIC" that carries one optional element, tag
 * 0x00080005, held in a CS field. The constructor builds that field. Read fills it from group 0008
 * of an incoming sequence, and DoWrite adds it to an outgoing one when its mandatory setting and
 * value count allow. CopyTo and Copy duplicate the record. Validate, Read, DoWrite and CopyTo each
 * call the base class first, so this record's element is handled after the base content.
 */
using System;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Media.DirectoryRecords
{
    /// <summary>
    /// Data element List for Directory STEREOMETRIC
    /// </summary>
    public class CStereometricRelationshipDirectoryRecord : DirectoryRecordBase
    {
        #region DataElement

        private CS m_SpecificCharacterSet;
        public CS SpecificCharacterSet
        {
            get
            {
                return m_SpecificCharacterSet;
            }
        }
        /// <summary>
        /// Clears the existing values and stores exactly one, so repeated calls replace the value
        /// rather than accumulate values.
        /// </summary>
        public void Set_SpecificCharacterSet(string value)
        {
            m_SpecificCharacterSet.Empty();
            m_SpecificCharacterSet.Count = 1;
            m_SpecificCharacterSet[0] = value;
        }
        public string GetFirst_SpecificCharacterSet(string defaultValue)
        {
            // A freshly created record has Count 0, so this returns defaultValue until a value is
            // set or read.
            if (m_SpecificCharacterSet.Count == 0) { return defaultValue; }
            return m_SpecificCharacterSet[0];
        }
        public string GetFirst_SpecificCharacterSet()
        {
            // Unlike the overload above, an empty element throws ApplicationException instead of
            // falling back to a default.
            if (m_SpecificCharacterSet.Count == 0) { throw new System.ApplicationException("SpecificCharacterSet is empty"); }
            return m_SpecificCharacterSet[0];
        }

        #endregion

        // *** Application methods ***
        #region Method of Application

        /// <summary>
        /// Create STEREOMETRIC-type Directory block
        /// </summary>
        public CStereometricRelationshipDirectoryRecord() : base("STEREOMETRIC") { Create(); }
        private void Create()
        {
            // Copy depends on this: the parameterless constructor runs Create, and CopyTo then
            // overwrites the field on the new record.
            m_SpecificCharacterSet = new CS((DicomTag)0x00080005u);
            // With Optional, DoWrite emits the element only when it holds at least one value.
            m_SpecificCharacterSet.Mandatory = Mandatories.Optional;
        }

        /// <summary>
        /// Append a PRIVATE Directory record as a child of this record.
        /// </summary>
        public CPrivateDirectoryRecord AppendPrivate()
        {
            // The new child is added to the base Children list and returned so the caller can fill
            // it in.
            var r = new CPrivateDirectoryRecord();
            base.Children.Add(r);
            return r;
        }
        #endregion

        // *** OverRide Method ***
        #region OverRide Method

        /// <summary>
        /// Data Validation (Mandatory Confirmation)
        /// </summary>
        public override void Validate()
        {
            base.Validate();
            m_SpecificCharacterSet.ValidateCount();
        }

        /// <summary>
        /// Acquire data elements of group 0008
        /// </summary>
        private void ReadGroup0008(Group group)
        {
            foreach (DataElementBase d in group)
            {
                // Only the element half of the tag is switched on, because Read has already chosen
                // group 0008; so 0x0005 here means tag 0x00080005.
                ushort element = d.Tag.Element;
                switch (element)
                {
                    case 0x0005:
                        // The accepted-type list passed to SetDataElement holds only CS.
                        Type[] SpecificCharacterSettypes = { typeof(CS) };
                        base.SetDataElement(ref m_SpecificCharacterSet, d, SpecificCharacterSettypes);
                        break;
                }
            }
        }

        /// <summary>
        /// Message analysis
        /// </summary>
        public override void Read(Sequence inputMsg)
        {
            // The base record reads its own content first. Then each group is dispatched by
            // number, and only group 0008 is examined by this class.
            base.Read(inputMsg);
            foreach (Group g in inputMsg)
            {
                ushort gn = g.GroupNumber;
                switch (gn)
                {
                    case 0x0008:
                        ReadGroup0008(g);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Message creation
        /// </summary>
        public override void DoWrite(Sequence outputMsg)
        {
            base.DoWrite(outputMsg);
            // DontSend suppresses the element entirely, whatever its count.
            if (m_SpecificCharacterSet.Mandatory != Mandatories.DontSend)
            {
                // ReqEmpty writes the element even with zero values; any other setting needs a
                // value. For example, Optional with Count 0 writes nothing.
                if (m_SpecificCharacterSet.Mandatory == Mandatories.ReqEmpty || m_SpecificCharacterSet.Count > 0)
                {
                    outputMsg.Add(m_SpecificCharacterSet, Sequence.DupFlag.Error);
                }
            }
        }

        /// <summary>
        /// Content duplication
        /// </summary>
        public CStereometricRelationshipDirectoryRecord CopyTo(CStereometricRelationshipDirectoryRecord to)
        {
            base.CopyTo(to);
            // Replaces the element that the target's constructor created with the result of this
            // element's Copy.
            to.m_SpecificCharacterSet = (CS)m_SpecificCharacterSet.Copy();
            return to;
        }
        /// <summary>
        /// Content duplication
        /// </summary>
        public override System.Object Copy()
        {
            // Builds a blank record through the parameterless constructor, then fills it through
            // CopyTo.
            return CopyTo(new CStereometricRelationshipDirectoryRecord());
        }

        /// <summary>
        /// Debug display
        /// </summary>
        public string Dump(string margin)
        {
            try
            {
                StringBuilder s = new StringBuilder();
                s.Append(margin + "  SpecificCharacterSet\r\n");
                s.Append(m_SpecificCharacterSet.Dump(margin + "  "));
                return s.ToString();
            }
            catch (Exception ex)
            {
                // Logs only when the error level is enabled, and the caller receives a fixed
                // marker string instead of the exception.
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error)) { LogMsg.Error(LogInfo.Subsystem, ex); }
                return "*** Dump Error ***";
            }
        }
        #endregion
    }
}
