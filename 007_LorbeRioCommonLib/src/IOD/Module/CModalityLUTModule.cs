/*
 * Holds the Modality LUT Module's attributes (a LUT sequence plus rescale intercept, slope and
 * type) as typed data-element fields that Create builds once in the constructor. Callers fill them
 * through the Set_ and GetAppend_ methods or through Read, which pulls matching elements out of
 * group 0x0028 of a Sequence. DoWrite puts them back into a Sequence according to each field's
 * Mandatory setting, and Validate checks them. CopyTo, Copy and Dump work over the same four
 * fields, so a new attribute has to be added to each of these methods.
 */
using System;
using System.Text;

using LorbeRio.Common.Lib.DataElement;
using LogMsg    = LorbeRio.Logger.LogMsg;
using ModalityLUTSequenceCollection = LorbeRio.Common.Lib.IOD.Module.ModalityLUTModule.ModalityLUTSequence.Collection;
using ModalityLUTSequenceItem = LorbeRio.Common.Lib.IOD.Module.ModalityLUTModule.ModalityLUTSequence.Item;

namespace LorbeRio.Common.Lib.IOD.Module
{
    /// <summary>
    /// The Modality Look Up Table Module includes the Modality LUT Sequence, currently retired Rescale Slope and Rescale
    /// Intercept, and the Rescale Type attributes. All attributes in this module shall have the same source and usage meaning
    /// and should be referred to collectively by that name throughout this Standard.
    /// </summary>
    public class CModalityLUTModule : IODModuleBase
    {
        /// <summary>
        /// Each field is created in Create, and Read can swap it for an element taken from the
        /// input; callers reach it only through the accessors and the helper methods below.
        /// </summary>
        private ModalityLUTSequenceCollection m_ModalityLUTSequence;
        private DS m_RescaleIntercept;
        private DS m_RescaleSlope;
        private LO m_RescaleType;

        public ModalityLUTSequenceCollection ModalityLUTSequence
        {
            get { return m_ModalityLUTSequence; }
        }

        // Item
        public ModalityLUTSequenceItem GetAppend_ModalityLUTSequence()
        {
            // Appends an item only when the sequence is empty, so repeated calls keep returning
            // the same first item rather than adding new ones.
            if (m_ModalityLUTSequence.Count == 0)
            {
                m_ModalityLUTSequence.Append();
            }
            return m_ModalityLUTSequence[0];
        }

        // Item
        public ModalityLUTSequenceItem GetFirst_ModalityLUTSequence()
        {
            // Unlike GetAppend_ModalityLUTSequence, this overload never adds an item and throws
            // when the sequence is empty.
            if (m_ModalityLUTSequence.Count == 0)
            {
                throw new System.ApplicationException("ModalityLUTSequence is empty");
            }
            return m_ModalityLUTSequence[0];
        }

        // Item
        public ModalityLUTSequenceItem GetFirst_ModalityLUTSequence(ModalityLUTSequenceItem defaultValue)
        {
            // On an empty sequence the caller's defaultValue is returned as is, which may be null.
            if (m_ModalityLUTSequence.Count == 0)
            {
                return defaultValue;
            }
            return m_ModalityLUTSequence[0];
        }

        public DS RescaleIntercept
        {
            get { return m_RescaleIntercept; }
        }

        // string
        public void Set_RescaleIntercept(string value)
        {
            // Clearing before setting Count to 1 makes the attribute hold exactly one value
            // afterwards, whatever it held before; for example, two earlier values become just the
            // new one.
            m_RescaleIntercept.Empty();
            m_RescaleIntercept.Count = 1;
            m_RescaleIntercept[0] = value;
        }

        // string
        public string GetFirst_RescaleIntercept(string defaultValue)
        {
            // Only the first value is returned; any further values stay in the element and can be
            // reached through the RescaleIntercept property.
            if (m_RescaleIntercept.Count == 0)
            {
                return defaultValue;
            }
            return m_RescaleIntercept[0];
        }

        // string
        public string GetFirst_RescaleIntercept()
        {
            if (m_RescaleIntercept.Count == 0)
            {
                throw new System.ApplicationException("RescaleIntercept is empty");
            }
            return m_RescaleIntercept[0];
        }

        public DS RescaleSlope
        {
            get { return m_RescaleSlope; }
        }

        // string
        public void Set_RescaleSlope(string value)
        {
            // Same clear-then-set pattern as Set_RescaleIntercept, leaving exactly one slope
            // value.
            m_RescaleSlope.Empty();
            m_RescaleSlope.Count = 1;
            m_RescaleSlope[0] = value;
        }

        // string
        public string GetFirst_RescaleSlope(string defaultValue)
        {
            if (m_RescaleSlope.Count == 0)
            {
                return defaultValue;
            }
            return m_RescaleSlope[0];
        }

        // string
        public string GetFirst_RescaleSlope()
        {
            if (m_RescaleSlope.Count == 0)
            {
                throw new System.ApplicationException("RescaleSlope is empty");
            }
            return m_RescaleSlope[0];
        }

        public LO RescaleType
        {
            get { return m_RescaleType; }
        }

        // string
        public void Set_RescaleType(string value)
        {
            // Same pattern again, so RescaleType ends up with a single LO value.
            m_RescaleType.Empty();
            m_RescaleType.Count = 1;
            m_RescaleType[0] = value;
        }

        // string
        public string GetFirst_RescaleType(string defaultValue)
        {
            if (m_RescaleType.Count == 0)
            {
                return defaultValue;
            }
            return m_RescaleType[0];
        }

        // string
        public string GetFirst_RescaleType()
        {
            if (m_RescaleType.Count == 0)
            {
                throw new System.ApplicationException("RescaleType is empty");
            }
            return m_RescaleType[0];
        }

        public CModalityLUTModule()
        {
            Create();
        }

        private void Create()
        {
            // All three rescale attributes are marked Optional; the sequence's Mandatory is left
            // at whatever the collection starts with.
            m_ModalityLUTSequence = new ModalityLUTSequenceCollection();

            m_RescaleIntercept = new DS((DicomTag)0x00281052u);
            m_RescaleIntercept.Mandatory = Mandatories.Optional;

            m_RescaleSlope = new DS((DicomTag)0x00281053u);
            m_RescaleSlope.Mandatory = Mandatories.Optional;

            m_RescaleType = new LO((DicomTag)0x00281054u);
            m_RescaleType.Mandatory = Mandatories.Optional;
        }

        public void Validate()
        {
            // The sequence validates its own items, while the three single elements are checked
            // only on their value count.
            m_ModalityLUTSequence.Validate();

            m_RescaleIntercept.ValidateCount();
            m_RescaleSlope.ValidateCount();
            m_RescaleType.ValidateCount();
       }

        private void ReadGroup0028(Group group)
        {
            // Only the element number is switched on because Read passes in groups already chosen
            // as 0x0028; elements not listed here are skipped.
            foreach (DataElementBase de in group)
            {
                switch (de.Tag.Element)
                {
                    case 0x3000: // SQ ModalityLUT
                        // An element at 0x3000 that is not an SQ is ignored, so the sequence keeps
                        // its earlier contents.
                        if (de is SQ)
                        {
                            m_ModalityLUTSequence.Read((SQ)de);
                        }
                        break;
                    case 0x1052:
                        // The element numbers match the tags used in Create, so an element read
                        // here is written back under the same tag by DoWrite.
                        SetDataElement(ref m_RescaleIntercept, de, new Type[] { typeof(DS) });
                        break;
                    case 0x1053:
                        SetDataElement(ref m_RescaleSlope, de, new Type[] { typeof(DS) });
                        break;
                    case 0x1054:
                        SetDataElement(ref m_RescaleType, de, new Type[] { typeof(LO) });
                        break;
                }
            }
        }

        public override void Read(Sequence inputMsg)
        {
            // The base class reads first, then this module takes only group 0x0028 and leaves the
            // other groups to other code.
            base.Read(inputMsg);
            foreach (Group group in inputMsg)
            {
                switch (group.GroupNumber)
                {
                    case 0x0028:
                        ReadGroup0028(group);
                        break;
                }
            }
        }

        public override void DoWrite(Sequence outputMsg)
        {
            base.DoWrite(outputMsg);
            // Each attribute follows the same rule: DontSend never writes, ReqEmpty writes even
            // with no values, and any other setting writes only when there is at least one value.
            if (m_ModalityLUTSequence.Mandatory != Mandatories.DontSend)
            {
                if (m_ModalityLUTSequence.Mandatory == Mandatories.ReqEmpty || m_ModalityLUTSequence.Count > 0)
                {
                    m_ModalityLUTSequence.Write(outputMsg);
                }
            }
            if (m_RescaleIntercept.Mandatory != Mandatories.DontSend)
            {
                if (m_RescaleIntercept.Mandatory == Mandatories.ReqEmpty || m_RescaleIntercept.Count > 0)
                {
                    // Each element is added to outputMsg with DupFlag.Replace.
                    outputMsg.Add(m_RescaleIntercept, Sequence.DupFlag.Replace);
                }
            }
            if (m_RescaleSlope.Mandatory != Mandatories.DontSend)
            {
                if (m_RescaleSlope.Mandatory == Mandatories.ReqEmpty || m_RescaleSlope.Count > 0)
                {
                    outputMsg.Add(m_RescaleSlope, Sequence.DupFlag.Replace);
                }
            }
            if (m_RescaleType.Mandatory != Mandatories.DontSend)
            {
                if (m_RescaleType.Mandatory == Mandatories.ReqEmpty || m_RescaleType.Count > 0)
                {
                    outputMsg.Add(m_RescaleType, Sequence.DupFlag.Replace);
                }
            }
        }

        public CModalityLUTModule CopyTo(CModalityLUTModule to)
        {
            base.CopyTo(to);

            // Each field of to is replaced by the result of Copy on this module's field, after the
            // base class has copied its own part.
            to.m_ModalityLUTSequence = m_ModalityLUTSequence.Copy();
            to.m_RescaleIntercept = (DS)m_RescaleIntercept.Copy();
            to.m_RescaleSlope = (DS)m_RescaleSlope.Copy();
            to.m_RescaleType = (LO)m_RescaleType.Copy();

            return to;
        }

        public override object Copy()
        {
            // Copy builds a fresh module through the constructor, so Create has already run, and
            // then overwrites its fields through CopyTo.
            return CopyTo(new CModalityLUTModule());
        }

        public string Dump(string margin)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                // Each attribute writes a name line at margin plus two spaces, followed by its own
                // dump at that deeper margin, so nested items indent one step further.
                sb.Append(margin + "  ModalityLUTSequence\r\n");
                sb.Append(m_ModalityLUTSequence.Dump(margin + "  "));
                sb.Append(margin + "  RescaleIntercept\r\n");
                sb.Append(m_RescaleIntercept.Dump(margin + "  "));
                sb.Append(margin + "  RescaleSlope\r\n");
                sb.Append(m_RescaleSlope.Dump(margin + "  "));
                sb.Append(margin + "  RescaleType\r\n");
                sb.Append(m_RescaleType.Dump(margin + "  "));
                return sb.ToString();
            }
            catch (Exception x)
            {
                // Any exception while dumping is logged, but only when the subsystem's Error level
                // is enabled, and is never rethrown; callers get the marker text instead of a
                // partial dump.
                if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
                {
                    LogMsg.Error(LogInfo.Subsystem, x);
                }
                return "*** Dump Error ***";
            }
        }
    }
}
