/*
 * Holds one item of the VOI LUT sequence: a LUT descriptor, an optional explanation and the LUT
 * data, all in group 0x0028. The type of the data element is fixed when the item is built, and
 * Collection.Read chooses it from the type of element 0x283006 in each incoming item before
 * calling Read. Read then fills the fields from group 0x0028. DoWrite emits each field that passes
 * the Mandatory and Count test, and Write calls DoWrite on an item obtained from the target
 * sequence.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.Misc;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.VOILUTModule.VOILUTSequence
{
	/// <remarks>   This class is required to be present by the IOD definition but the attributes belonging
	///             in its sequence are not required (type 2).
    ///
    /// </remarks>
	public class Item : ItemBase
	{
		#region Member Variables

        /// <summary>
        /// Typed as DataElementBase because Read accepts US or SS here and the setters take either
        /// type.
        /// </summary>
        private DataElementBase m_LUTDescriptor;
        private LO m_LUTExplanation;
        /// <summary>
        /// Typed as DataElementBase since it can hold US, SS or OW, depending on construction, the
        /// setters and Read.
        /// </summary>
        private DataElementBase m_LUTData;

		#endregion Member Variables

        #region Properties

        public DataElementBase LUTDescriptor
        {
            get { return m_LUTDescriptor; }
        }

        /// <summary>
        /// Replaces the whole element object, so the tag and Mandatory value used later by DoWrite
        /// come from the passed element and not from Create.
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
            get { return m_LUTExplanation; }
        }

        public void Set_LUTExplanation(string value)
        {
            m_LUTExplanation.Empty();
            m_LUTExplanation.Count = 1;
            m_LUTExplanation[0] = value;
        }

        public string GetFirst_LUTExplanation(string defaultValue)
        {
            if (m_LUTExplanation.Count == 0) return defaultValue;
            return m_LUTExplanation[0];
        }

        public string GetFirst_LUTExplanation()
        {
            if (m_LUTExplanation.Count == 0) throw new ApplicationException("LUTExplanation is empty");
            return m_LUTExplanation[0];
        }

        public DataElementBase LUTData
        {
            get { return m_LUTData; }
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

        #endregion Properties

        #region Construction and Destruction

        public Item()
        {
            // A null type takes the OW branch in Create, so an item built this way holds its LUT
            // data as OW.
            Create(null);
        }

        public Item(Type lutDataType)
        {
            Create(lutDataType);
        }

        private void Create(Type lutDataType)
        {
            // 0x283002 joins group 0x0028 with element 0x3002, the same pair ReadGroup0028
            // matches; the explanation and data tags follow the same form.
            m_LUTDescriptor = new US(0x283002);
            m_LUTDescriptor.Mandatory = Mandatories.Req;
            m_LUTExplanation = new LO(0x283003);
            m_LUTExplanation.Mandatory = Mandatories.Optional;

            // Create based on designated type
            if (lutDataType != null && lutDataType == typeof(US))
            {
                // A designated US gives a US element; any other type gives OW.
                m_LUTData = new US(0x283006);
            } 
            else
            {
                m_LUTData = new OW(0x283006);
            }
            
            // Set after the branch so that whichever element type was created is marked required.
            m_LUTData.Mandatory = Mandatories.Req;
        }
        #endregion Construction and Destruction

        #region Public Services

        public void Write(SQ outputSq)
        {
            // Create a new item
            Sequence outputItem = outputSq.AddItem();
            // DoWrite fills the item obtained from AddItem rather than the sequence itself.
            DoWrite(outputItem);
        }

        public string Dump(string margin)
        {
            return "Unimplemented";
        }

        public Item CopyTo(Item to)
        {
            to.m_LUTDescriptor = m_LUTDescriptor.Copy();
            to.m_LUTExplanation = (LO)m_LUTExplanation.Copy();
            to.m_LUTData = m_LUTData.Copy();
            return to;
        }

        public object Copy()
        {
            // The new Item starts with an OW data element, but CopyTo overwrites all three fields,
            // so the copy's LUT data comes from this item's element and not from that default.
            return CopyTo(new Item());
        }

        public void DoWrite(Sequence outputMsg)
        {
            // Write the LUTDescriptor DataElement, group 0028  DICOM 3.0 Part 3: C.7.6.3.1.5
            if (m_LUTDescriptor.Mandatory != Mandatories.DontSend)
            {
                // A required descriptor with no values is omitted, while ReqEmpty writes it even
                // when it is empty.
                if (m_LUTDescriptor.Mandatory == Mandatories.ReqEmpty || m_LUTDescriptor.Count > 0)
                    outputMsg.Add(m_LUTDescriptor, Sequence.DupFlag.Replace);
            }

            // Write the LUTExplanation DataElement, group 0028  DICOM 3.0 Part 3: C.7.6.3.1.6
            if (m_LUTExplanation.Mandatory != Mandatories.DontSend)
            {
                if (m_LUTExplanation.Mandatory == Mandatories.ReqEmpty || m_LUTExplanation.Count > 0)
                    outputMsg.Add(m_LUTExplanation, Sequence.DupFlag.Replace);
            }

            // Write the LUTData DataElement, group 0028  DICOM 3.0 Part 3: C.7.6.3.1.7
            if (m_LUTData.Mandatory != Mandatories.DontSend)
            {
                if (m_LUTData.Mandatory == Mandatories.ReqEmpty || m_LUTData.Count > 0)
                {
                    outputMsg.Add(m_LUTData, Sequence.DupFlag.Replace);
                }
            }
        }

        private void ReadGroup0028(Group group)
        {
            foreach (DataElementBase de in group)
            {
                // Get the data element number
                ushort deNumber = de.Tag.Element;

                // Set the data element contents
                switch (deNumber)
                {
                    case 0x3002:
                        // The descriptor accepts US or SS, the explanation only LO, and the data
                        // US, SS or OW; each list goes to SetDataElement along with the field by
                        // ref.
                        SetDataElement(ref m_LUTDescriptor, de, new Type[] { typeof(US), typeof(SS) });
                        break;
                    case 0x3003:
                        SetDataElement(ref m_LUTExplanation, de, new Type[] { typeof(LO) });
                        break;
                    case 0x3006:
                        SetDataElement(ref m_LUTData, de, new Type[] { typeof(US), typeof(SS), typeof(OW) });
                        break;
                }
            }
        }

        public void Read(Sequence inputMsg)
        {
            foreach (Group group in inputMsg)
            {
                // Get the group number
                ushort groupNumber = group.GroupNumber;

                switch (groupNumber)
                {
                    // Only group 0x0028 is read, and elements of any other group in the item are
                    // ignored.
                    case 0x0028:
                        ReadGroup0028(group);
                        break;
                };
            }
        }

        public void Validate()
        {
            // Runs the count check on all three fields, whichever element types they hold at the
            // time.
            m_LUTDescriptor.ValidateCount();
            m_LUTExplanation.ValidateCount();
            m_LUTData.ValidateCount();
        }
        #endregion Public Services
    }
}
