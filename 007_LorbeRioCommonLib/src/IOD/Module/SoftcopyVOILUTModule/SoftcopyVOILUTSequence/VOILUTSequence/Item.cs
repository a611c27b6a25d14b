/*
 * Models one LUT item as three data elements: a descriptor, an optional explanation and the LUT
 * data. The descriptor and data are typed as DataElementBase so that each can hold a US or SS
 * element, and the data can also hold an OW element; Create starts both as US. Read takes group
 * 0x0028 elements into these fields, DoWrite adds them to an outgoing item, and Copy and Validate
 * cover all three.
 */
using System;
using System.Reflection;

using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Config.Lib;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.SoftcopyVOILUTModule.SoftcopyVOILUTSequence.VOILUTSequence
{
	public class Item:ItemBase
	{
		private DataElementBase                     m_LUTDescriptor;
		private LO                      m_LUTExplanation;
		private DataElementBase                     m_LUTData;

        public DataElementBase LUTDescriptor
		{
			get { return m_LUTDescriptor; }
		}
		/// <summary>
		/// Stores the given element itself in the field, so its tag and Mandatory setting replace
		/// the ones Create gave.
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
		/// <summary>
		/// Leaves exactly one string value, whatever the element held before.
		/// </summary>
		public void Set_LUTExplanation(string value)
		{
			m_LUTExplanation.Empty();
			m_LUTExplanation.Count = 1;
			m_LUTExplanation[0] = value;
		}
		public string GetFirst_LUTExplanation(string defaultValue)
		{
			if (m_LUTExplanation.Count == 0)
				return defaultValue;
			return m_LUTExplanation[0];
		}
		public string GetFirst_LUTExplanation()
		{
			if (m_LUTExplanation.Count == 0)
				throw(new System.ApplicationException("LUTExplanation is empty"));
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

		public Item()
		{
			Create();
		}
		private void Create()
		{
			m_LUTDescriptor = new US((DicomTag)0x00283002);
            m_LUTDescriptor.Mandatory = Mandatories.Req;
            m_LUTExplanation = new LO((DicomTag)0x00283003);
            m_LUTExplanation.Mandatory = Mandatories.Optional;
            m_LUTData = new US((DicomTag)0x00283006);
            m_LUTData.Mandatory = Mandatories.Req;
		}
		public void Write(SQ outputSq)
		{
			Sequence newItem = outputSq.AddItem();
			DoWrite (newItem);

		}
		public string Dump(string margin )
		{
			return "Unimplemented";
		}
		/// <summary>
		/// The descriptor and data are copied without a cast because they are typed as
		/// DataElementBase; only the explanation is cast back to LO.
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
			Item to = new Item();
			return CopyTo( to );
		}
        /// <summary>
        /// Each field is added only if it is not marked DontSend and it either holds values or is
        /// marked ReqEmpty, so a field with Count 0 marked Req or Optional is left out.
        /// </summary>
        public void DoWrite(Sequence outputMsg)
        {
            if (m_LUTDescriptor.Mandatory != Mandatories.DontSend)
            {
                if (m_LUTDescriptor.Mandatory == Mandatories.ReqEmpty || m_LUTDescriptor.Count > 0)
                    outputMsg.Add(m_LUTDescriptor, Sequence.DupFlag.Replace);
            }
            if (m_LUTExplanation.Mandatory != Mandatories.DontSend)
            {
                if (m_LUTExplanation.Mandatory == Mandatories.ReqEmpty || m_LUTExplanation.Count > 0)
                    outputMsg.Add(m_LUTExplanation, Sequence.DupFlag.Replace);
            }
            if (m_LUTData.Mandatory != Mandatories.DontSend)
            {
                if (m_LUTData.Mandatory == Mandatories.ReqEmpty || m_LUTData.Count > 0)
                    outputMsg.Add(m_LUTData, Sequence.DupFlag.Replace);
            }
        }
		private void ReadGroup0028(Group group)
		{
			foreach (DataElementBase item in group)
			{
				ushort elem = item.Tag.Element;
				switch (elem)
				{
					// The descriptor may arrive as US or SS, and this list of types is passed to
					// SetDataElement along with the field.
					case 0x3002:
						{
							Type[] types = { typeof(US), typeof(SS) }; ;
							SetDataElement(ref m_LUTDescriptor, item, types);
						}
						break;
					case 0x3003:
						{
							Type[] types = { typeof(LO) }; ;
							SetDataElement(ref m_LUTExplanation, item, types);
						}
						break;
					case 0x3006:
						{
							// Besides US and SS, the LUT data may also arrive as OW.
							Type[] types = { typeof(US), typeof(SS), typeof(OW) }; ;
							SetDataElement(ref m_LUTData, item, types);
						}
						break;
				}
			}
		}
		/// <summary>
		/// Only group 0x0028 is read; all other groups in the item are ignored.
		/// </summary>
		public void Read(Sequence inputMsg)
		{
			foreach (Group group in inputMsg)
			{
				ushort groupNumber = group.GroupNumber;
				switch (groupNumber)
				{
					case 0x0028:
						{
							ReadGroup0028(group);
						}
						break;
					default:
						break;
				}
			}
		}
		public void Validate()
		{
			m_LUTDescriptor.ValidateCount();
			m_LUTExplanation.ValidateCount();
			m_LUTData.ValidateCount();
		}

	}

}
