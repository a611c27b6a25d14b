/*
 * Represents one item of a VOI LUT sequence, made of a LUT descriptor, an explanation string and
 * the LUT data. Read routes elements 0x3002, 0x3003 and 0x3006 of group 0x0028 to those fields.
 * DoWrite adds the populated fields to a Sequence, and Write first creates a new item inside an SQ
 * to receive them. Descriptor and data are typed as DataElementBase so that a read or a Set_ call
 * can put US, SS or, for the data, OW elements there.
 */
using System;
using System.Xml.Serialization;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.DXImageModule.VOILUTSequence
{
	public class Item : ItemBase
	{
        #region Properties
        /// <summary>
        /// Starts as a US element from Create. Set_LUTDescriptor stores the given element itself,
        /// so the Optional level set in Create does not carry over. The caller's element then
        /// decides how DoWrite treats it.
        /// </summary>
        DataElementBase m_LUTDescriptor;
        public DataElementBase LUTDescriptor {
            get {
                return m_LUTDescriptor;
            }
        }

        public void Set_LUTDescriptor(US value)
        {
            m_LUTDescriptor = value;
        }

        public void Set_LUTDescriptor(SS value)
        {
            m_LUTDescriptor = value;
        }

        LO m_LUTExplanation;
        public LO LUTExplanation {
            get {
                return m_LUTExplanation;
            }
        }

        /// <summary>
        /// Drops any old explanation text, sets Count to 1 and writes the one string at index 0.
        /// </summary>
        public void Set_LUTExplanation(String value)
        {
            m_LUTExplanation.Empty();
            m_LUTExplanation.Count = 1;
            m_LUTExplanation[0] = value;
        }

        public string GetFirst_LUTExplanation(string defaultValue)
        {
            if (m_LUTExplanation.Count == 0)
            {
                return defaultValue;
            }
            else
            {
                return m_LUTExplanation[0];
            }
        }

        /// <summary>
        /// Throws ApplicationException when no explanation is held; the overload above returns a
        /// fallback instead.
        /// </summary>
        public string GetFirst_LUTExplanation()
        {
            if (m_LUTExplanation.Count == 0)
            {
                throw new ApplicationException("LUTExplanation is empty");
            }
            else
            {
                return m_LUTExplanation[0];
            }
        }

        /// <summary>
        /// LUT data field; each Set_ overload (US, SS or OW) stores the element exactly as passed,
        /// replacing the one from Create.
        /// </summary>
        DataElementBase m_LUTData;
        public DataElementBase LUTData {
            get {
                return m_LUTData;
            }
        }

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

        #endregion //Properties

        #region Methods
        public Item()
		{
            Create();
		}

        /// <summary>
        /// Builds default elements with their tags, all Optional, so that DoWrite writes each one
        /// only when it has values.
        /// </summary>
        private void Create()
        {
            m_LUTDescriptor = new US(DicomTag.LUTDescriptor);
            m_LUTDescriptor.Mandatory = Mandatories.Optional;
            m_LUTExplanation = new LO(DicomTag.LUTExplanation);
            m_LUTExplanation.Mandatory = Mandatories.Optional;
            m_LUTData = new US(DicomTag.LUTData);
            m_LUTData.Mandatory = Mandatories.Optional;
        }

        /// <summary>
        /// Each call creates one new item in the SQ and writes this item's fields into it.
        /// </summary>
        public void Write(SQ outputSq)
        {
            Sequence sequence = outputSq.AddItem();
            DoWrite(sequence);
        }

        public string Dump(string margin)
        {
            return "Unimplemented";
        }

        /// <summary>
        /// Replaces the target's three fields with copies made by each element's Copy. Only the
        /// explanation copy needs a cast back to LO, because the other two fields are
        /// DataElementBase.
        /// </summary>
        public Item CopyTo(Item to)
        {
            to.m_LUTDescriptor = m_LUTDescriptor.Copy();
            to.m_LUTExplanation = (LO)m_LUTExplanation.Copy();
            to.m_LUTData = m_LUTData.Copy();
            return to;
        }

        public object Copy()
        {
            return CopyTo(new Item());
        }

        /// <summary>
        /// Uses the same rule as the image-plane module. DontSend is never written and ReqEmpty is
        /// always written; other levels are written only when the element holds at least one value.
        /// </summary>
        public void DoWrite(Sequence outputMsg)
        {
            if (m_LUTDescriptor.Mandatory != Mandatories.DontSend)
            {
                if (m_LUTDescriptor.Mandatory == Mandatories.ReqEmpty || m_LUTDescriptor.Count > 0) 
                {
                    outputMsg.Add((DataElementBase)m_LUTDescriptor, Sequence.DupFlag.Replace);
                }
            }

            if (m_LUTExplanation.Mandatory != Mandatories.DontSend)
            {
                if (m_LUTExplanation.Mandatory == Mandatories.ReqEmpty || m_LUTExplanation.Count > 0) 
                {
                    outputMsg.Add(m_LUTExplanation, Sequence.DupFlag.Replace);
                }
            }

            if (m_LUTData.Mandatory != Mandatories.DontSend)
            {
                if (m_LUTData.Mandatory == Mandatories.ReqEmpty || m_LUTData.Count > 0) 
                {
                    outputMsg.Add((DataElementBase)m_LUTData, Sequence.DupFlag.Replace);
                }
            }
        }

        private void ReadGroup0028(Group group)
        {
            foreach (DataElementBase dataElement in group)
            {
                ushort elementNumber = dataElement.Tag.Element;
                switch (elementNumber)
                {
                // The descriptor may arrive as US or SS, and the data below may also be OW. The
                // field is passed by ref so SetDataElement can put the incoming element in its
                // place.
                case 0x3002: // LUTDescriptor
                    {
                        Type[] recognizedTypes = {typeof(US), typeof(SS)};
                        SetDataElement(ref m_LUTDescriptor, dataElement, recognizedTypes);
                        break;
                    }
                case 0x3003: // LUTExplanation
                    {
                        Type[] recognizedTypes = {typeof(LO)};
                        SetDataElement(ref m_LUTExplanation, dataElement, recognizedTypes);
                        break;
                    }
                    case 0x3006: // LUTData
                    {
                        Type[] recognizedTypes = {typeof(US), typeof(SS), typeof(OW)};
                        SetDataElement(ref m_LUTData, dataElement, recognizedTypes);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Only group 0x0028 is handled. Other groups in the item are ignored, and fields with no
        /// matching element keep their previous elements.
        /// </summary>
        public void Read(Sequence inputMsg)
        {
            foreach (Group group in inputMsg)
            {
                ushort groupNumber = group.GroupNumber;
                switch (groupNumber)
                {
                    case 0x0028:
                        ReadGroup0028(group);
                        break;
                }
            }
        }

		/// <summary>
		/// Each element checks its own value count, in field order.
		/// </summary>
		public void Validate()
		{
            m_LUTDescriptor.ValidateCount();
            m_LUTExplanation.ValidateCount();
            m_LUTData.ValidateCount();
        }
        #endregion //Methods
    }
}
