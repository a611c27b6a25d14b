/*
 * Represents one item of the modality LUT sequence with four elements (LUT descriptor, LUT
 * explanation, modality LUT type and LUT data) and reads and writes them inside one item of an SQ.
 * Collection creates Items, calls Read with each sub-sequence, and calls Write with the SQ being
 * built. Write adds a new item Sequence to that SQ and DoWrite fills it. The descriptor and data
 * fields are typed as DataElementBase so they can hold whichever value representation was set or
 * read: US or SS, and for the data also OW.
 */
using System;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.ModalityLUTModule.ModalityLUTSequence
{
    public class Item : ItemBase
    {
        /// <summary>
        /// Create starts the descriptor as US; Set_LUTDescriptor or Read may swap in an SS element.
        /// </summary>
        DataElementBase m_LUTDescriptor;
        LO m_LUTExplanation;
        LO m_ModalityLUTType;
        DataElementBase m_LUTData;

        public DataElementBase LUTDescriptor
        {
            get
            {
                return m_LUTDescriptor;
            }
        }

        /// <summary>
        /// Replaces the element object itself rather than its values, so the passed element's own
        /// values and Mandatory decide what DoWrite sends.
        /// </summary>
        public void Set_LUTDescriptor(US value)
        {
            m_LUTDescriptor = value;
        }

        public void Set_LUTDescriptor(SS value)
        {
            m_LUTDescriptor = value;
        }

        public LO LUTExplanation
        {
            get
            {
                return m_LUTExplanation;
            }
        }

        /// <summary>
        /// Clears the explanation and stores exactly one string at index 0, leaving Count at 1.
        /// </summary>
        public void Set_LUTExplanation(String value)
        {
            m_LUTExplanation.Empty();
            m_LUTExplanation.Count = 1;
            m_LUTExplanation[0] = value;
        }

        public String GetFirst_LUTExplanation(String defaultValue)
        {
            if (m_LUTExplanation.Count == 0)
            {
                return (defaultValue);
            }

            return (m_LUTExplanation[0]);
        }

        public String GetFirst_LUTExplanation()
        {
            if (m_LUTExplanation.Count == 0)
            {
                throw new ApplicationException("LUTExplanation is empty");
            }

            return (m_LUTExplanation[0]);
        }

        public LO ModalityLUTType
        {
            get
            {
                return m_ModalityLUTType;
            }
        }

        public void Set_ModalityLUTType(String value)
        {
            m_ModalityLUTType.Empty();
            m_ModalityLUTType.Count = 1;
            m_ModalityLUTType[0] = value;
        }

        public String GetFirst_ModalityLUTType(String defaultValue)
        {
            if (m_ModalityLUTType.Count == 0)
            {
                return (defaultValue);
            }

            return (m_ModalityLUTType[0]);
        }

        public String GetFirst_ModalityLUTType()
        {
            if (m_ModalityLUTType.Count == 0)
            {
                throw new ApplicationException("ModalityLUTType is empty");
            }

            return (m_ModalityLUTType[0]);
        }

        /// <summary>
        /// The runtime type may be US, SS or OW, so callers must check it before casting.
        /// </summary>
        public DataElementBase LUTData
        {
            get
            {
                return m_LUTData;
            }
        }

        /// <summary>
        /// As with the descriptor, the whole element is swapped in, keeping its own Mandatory
        /// setting.
        /// </summary>
        public void Set_LUTData(US value)
        {
            m_LUTData = value;
        }

        public void Set_LUTData(SS value)
        {
            m_LUTData = value;
        }

        public void Set_LUTData(OW value)
        {
            m_LUTData = value;
        }

        public Item()
        {
            Create();
        }

        /// <summary>
        /// All four elements start Optional, which is neither DontSend nor ReqEmpty, so DoWrite
        /// sends each one only when its Count is above zero.
        /// </summary>
        void Create()
        {
            m_LUTDescriptor = new US(DataElement.DicomTag.LUTDescriptor);
            m_LUTDescriptor.Mandatory = Mandatories.Optional;
            m_LUTExplanation = new LO(DataElement.DicomTag.LUTExplanation);
            m_LUTExplanation.Mandatory = Mandatories.Optional;
            m_ModalityLUTType = new LO(DataElement.DicomTag.ModalityLUTType);
            m_ModalityLUTType.Mandatory = Mandatories.Optional;
            m_LUTData = new US(DataElement.DicomTag.LUTData);
            m_LUTData.Mandatory = Mandatories.Optional;
        }
        /// <summary>
        /// AddItem on the SQ gives the Sequence of a new item and DoWrite fills it, so every call
        /// adds one more item to outputSq.
        /// </summary>
        public void Write(SQ outputSq)
        {
            var outputMsg = outputSq.AddItem(); 
            DoWrite(outputMsg);
        }

        public string Dump(string margin)
        {
            return "Unimplemented";
        }

        /// <summary>
        /// Each field receives its element's Copy(); the descriptor and data are cast only to
        /// DataElementBase, so US, SS and OW are all accepted.
        /// </summary>
        public Item CopyTo(Item to)
        {
            to.m_LUTDescriptor = (DataElementBase)m_LUTDescriptor.Copy();
            to.m_LUTExplanation = (LO)m_LUTExplanation.Copy();
            to.m_ModalityLUTType = (LO)m_ModalityLUTType.Copy();
            to.m_LUTData = (DataElementBase)m_LUTData.Copy();

            return to;
        }

        public object Copy()
        {
            return CopyTo(new Item());
        }

        /// <summary>
        /// Each element follows the same rule: it is skipped when DontSend, and otherwise sent when
        /// ReqEmpty or when Count &gt; 0.
        /// </summary>
        public void DoWrite(Sequence outputMsg)
        {
            if (m_LUTDescriptor.Mandatory != Mandatories.DontSend) // Tag 00283002
            {
                if ((m_LUTDescriptor.Mandatory == Mandatories.ReqEmpty) ||
                    (m_LUTDescriptor.Count > 0))
                {
                    outputMsg.Add(m_LUTDescriptor, Sequence.DupFlag.Replace);
                }
            }

            if (m_LUTExplanation.Mandatory != Mandatories.DontSend) // Tag 00283003
            {
                if ((m_LUTExplanation.Mandatory == Mandatories.ReqEmpty) ||
                    (m_LUTExplanation.Count > 0))
                {
                    outputMsg.Add(m_LUTExplanation, Sequence.DupFlag.Replace);
                }
            }

            if (m_ModalityLUTType.Mandatory != Mandatories.DontSend) // Tag 00283004
            {
                if ((m_ModalityLUTType.Mandatory == Mandatories.ReqEmpty) ||
                    (m_ModalityLUTType.Count > 0))
                {
                    outputMsg.Add(m_ModalityLUTType, Sequence.DupFlag.Replace);
                }
            }

            if (m_LUTData.Mandatory != Mandatories.DontSend) // Tag 00283006
            {
                if ((m_LUTData.Mandatory == Mandatories.ReqEmpty) ||
                    (m_LUTData.Count > 0))
                {
                    outputMsg.Add(m_LUTData, Sequence.DupFlag.Replace);
                }
            }

        }

        /// <summary>
        /// Element numbers are decimal: 12290 is 0x3002, the descriptor's tag 00283002, and 12294
        /// is 0x3006 for the LUT data. Unlisted elements are ignored, and each case lists the
        /// element types SetDataElement may accept for the field.
        /// </summary>
        void ReadGroup0028(Group group)
        {
            foreach (DataElementBase dataElement in group)
            {
                ushort element = dataElement.Tag.Element;
                switch (element)
                {
                    case 12290: // LUTDescriptor
                        var descriptorTypes = new Type[] { typeof(US), typeof(SS) };
                        SetDataElement(ref m_LUTDescriptor, dataElement, descriptorTypes);
                        break;
                    case 12291: // LUTExplanation
                        var explanationTypes = new Type[] { typeof(LO) };
                        SetDataElement(ref m_LUTExplanation, dataElement, explanationTypes);
                        break;
                    case 12292: // ModalityLUTType
                        var lutTypeTypes = new Type[] { typeof(LO) };
                        SetDataElement(ref m_ModalityLUTType, dataElement, lutTypeTypes);
                        break;
                    case 12294: // LUTData
                        var dataTypes = new Type[] { typeof(US), typeof(SS), typeof(OW) };
                        SetDataElement(ref m_LUTData, dataElement, dataTypes);
                        break;
                }
            }
        }

        /// <summary>
        /// Only group 40, which is 0x0028, is examined; all four attributes of this item are in
        /// that group.
        /// </summary>
        public void Read(Sequence inputMsg)
        {
            foreach (Group group in inputMsg)
            {
                ushort groupNumber = group.GroupNumber;
                switch (groupNumber)
                {
                    case 40: // Group 0028
                        ReadGroup0028(group);
                        break;
                }
            }
        }

        /// <summary>
        /// Checks the value counts of all four elements; the checks themselves belong to the
        /// element classes.
        /// </summary>
        public void Validate()
        {
            m_LUTDescriptor.ValidateCount();
            m_LUTExplanation.ValidateCount();
            m_ModalityLUTType.ValidateCount();
            m_LUTData.ValidateCount();
        }
    }
}
