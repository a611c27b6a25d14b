using System;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Config.Lib;

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.PertinentOtherEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence.ReferencedSOPInstanceMACSequence
{
    ///<summary>
    /// A sequence item that will exist in the Value Field of Data Element of Sequence Delimitation.
    ///</summary>
    public class Item : ItemBase
    {
        /// <summary>
        /// Every field is created in Create, so the getters and setters never see null on a freshly
        /// built Item.
        /// </summary>
        private UI m_MACCalculationTransferSyntaxUID;
        private CS m_MACAlgorithm;
        private AT m_DataElementsSigned;
        private OB m_MAC;

        ///<summary>
        /// Read only field that represents Data Element (0400,0010) VR=UI VM=1
        ///</summary>
        public UI MACCalculationTransferSyntaxUID
        {
            get
            {
                return m_MACCalculationTransferSyntaxUID;
            }
        }

        ///<summary>
        /// Writes the value for Data Element (0400,0010) 
        ///</summary>
        public void Set_MACCalculationTransferSyntaxUID(string value)
        {
            // Empty clears any earlier values, so setting keeps exactly one value.
            m_MACCalculationTransferSyntaxUID.Empty();
            m_MACCalculationTransferSyntaxUID.Count = 1;
            m_MACCalculationTransferSyntaxUID[0] = value;
        }//Set_MACCalculationTransferSyntaxUID

        ///<summary>
        /// Reads the value and defaults if value not present for Data Element (0400,0010)
        ///</summary> 
        public string GetFirst_MACCalculationTransferSyntaxUID(string defaultValue)
        {
            // The value is checked by count and not by content, so an empty string that has been
            // set is returned as it is.
            if (m_MACCalculationTransferSyntaxUID.Count == 0)
            {
                return defaultValue;

            }
            return m_MACCalculationTransferSyntaxUID[0];
        }

        ///<summary>
        /// Reads the value for Data Element (0400,0010)
        ///</summary>
        ///@ throws  ApplicationException with a message string "MACCalculationTransferSyntaxUID is empty"
        ///      if no value has been read nor previously set.
        public string GetFirst_MACCalculationTransferSyntaxUID()
        {
            // This overload throws on no value; use the overload with a default to avoid the
            // exception.
            if (0 == m_MACCalculationTransferSyntaxUID.Count)
            {
                throw new ApplicationException("MACCalculationTransferSyntaxUID" + " is empty");
            }
            else
            {
                return m_MACCalculationTransferSyntaxUID[0];
            }
        }

        ///<summary>
        /// Read only field that represents Data Element (0400,0015) VR=CS VM=1
        ///</summary>
        public CS MACAlgorithm
        {
            get
            {
                return m_MACAlgorithm;
            }
        }

        ///<summary>
        /// Writes the value for Data Element (0400,0015) 
        ///</summary>
        public void Set_MACAlgorithm(string value)
        {
            m_MACAlgorithm.Empty();
            m_MACAlgorithm.Count = 1;
            m_MACAlgorithm[0] = value;
        }//Set_MACAlgorithm

        ///<summary>
        /// Reads the value and defaults if value not present for Data Element (0400,0015)
        ///</summary> 
        public string GetFirst_MACAlgorithm(string defaultValue)
        {
            if (m_MACAlgorithm.Count == 0)
            {
                return defaultValue;

            }
            return m_MACAlgorithm[0];
        }

        ///<summary>
        /// Reads the value for Data Element (0400,0015)
        ///</summary>
        ///@ throws  ApplicationException with a message string "MACAlgorithm is empty"
        ///      if no value has been read nor previously set.
        public string GetFirst_MACAlgorithm()
        {
            if (0 == m_MACAlgorithm.Count)
            {
                throw new ApplicationException("MACAlgorithm" + " is empty");
            }
            else
            {
                return m_MACAlgorithm[0];
            }
        }

        ///<summary>
        /// Read only field that represents Data Element (0400,0020) VR=AT VM=1
        ///</summary>
        public AT DataElementsSigned
        {
            get
            {
                return m_DataElementsSigned;
            }
        }

        ///<summary>
        /// Sets the value for Data Element (0400,0020) 
        ///</summary> 
        public void Set_DataElementsSigned(AT.AttributeTag value)
        {
            m_DataElementsSigned.Empty();
            m_DataElementsSigned.Count = 1;
            m_DataElementsSigned[0] = value;
        }

        ///<summary>
        /// Reads the value and defaults if value not present for Data Element (0400,0020)
        ///</summary> 
        public AT.AttributeTag GetFirst_DataElementsSigned(AT.AttributeTag defaultValue)
        {
            if (m_DataElementsSigned.Count == 0)
            {
                return defaultValue;

            }
            return m_DataElementsSigned[0];
        }

        ///<summary>
        /// Reads the value for Data Element (0400,0020)
        ///</summary>
        ///@ throws  ApplicationException with a message string "DataElementsSigned is empty"
        ///      if no value has been read nor previously set.
        public AT.AttributeTag GetFirst_DataElementsSigned()
        {
            if (0 == m_DataElementsSigned.Count)
            {
                throw new ApplicationException("DataElementsSigned" + " is empty");
            }
            else
            {
                return m_DataElementsSigned[0];
            }
        }

        ///<summary>
        /// Read only field that represents Data Element (0400,0404) VR=OB VM=1
        ///</summary>
        public OB MAC
        {
            get
            {
                return m_MAC;
            }
        }


        ///<summary>
        ///	Constructor.
        ///</summary>
        public Item()
        {
            Create();
        } //New

        ///<summary>
        ///	Create the IOD module.
        ///</summary>
        private void Create()
        {
            m_MACCalculationTransferSyntaxUID = new UI(new DicomTag(0x04000010));
            // All four values are marked Req, so Validate's count checks apply to each of them.
            m_MACCalculationTransferSyntaxUID.Mandatory = Mandatories.Req;
            m_MACAlgorithm = new CS(new DicomTag(0x04000015));
            m_MACAlgorithm.Mandatory = Mandatories.Req;
            m_DataElementsSigned = new AT(new DicomTag(0x04000020));
            m_DataElementsSigned.Mandatory = Mandatories.Req;
            m_MAC = new OB(new DicomTag(0x04000404));
            m_MAC.Mandatory = Mandatories.Req;
        } //Create

        #region IDicomMessage Members

        ///<summary>
        ///	Write the object to a SQ dicom message.
        ///</summary>
        ///outputSq the SQ dicom data message to write to
        public new void Write(SQ outputSq)
        {
            // A new item is added to the SQ on every call, so writing the same Item twice yields
            // two items.
            Sequence outputMsg = outputSq.AddItem();
            DoWrite(outputMsg);
        }

        ///<summary>
        ///	Dump the object to a string.
        ///</summary>
        ///margin:left margin for display
        ///@return string describing the object
        public new string Dump(string margin)
        {
            // Dump on this Item returns a fixed string, and the collection's dump shows that
            // string for each item.
            return "Unimplemented";
        }

        ///<summary>
        ///	Copy the Module to another object.
        ///</summary>
        ///to the IOD structure to copy to.
        public Item CopyTo(Item to)
        {
            // Copy is used for each element, so the target's data elements are separate objects
            // and are not shared with this Item.
            to.m_MACCalculationTransferSyntaxUID = (LorbeRio.Common.Lib.DataElement.UI)m_MACCalculationTransferSyntaxUID.Copy();
            to.m_MACAlgorithm = (LorbeRio.Common.Lib.DataElement.CS)m_MACAlgorithm.Copy();
            to.m_DataElementsSigned = (LorbeRio.Common.Lib.DataElement.AT)m_DataElementsSigned.Copy();
            to.m_MAC = (LorbeRio.Common.Lib.DataElement.OB)m_MAC.Copy();
            return to;
        }

        ///<summary>
        ///	Copy the Module to another object,	implements the ICopyable interface.
        ///</summary>
        ///@return copied object.
        public new object Copy()
        {
            return CopyTo(new Item());
        }
        #endregion


        #region DicomDataToolkit functions
        ///<summary>
        ///	Write the object to a dicom message.
        ///</summary>
        ///outputMsg the dicom message to write to
        public void DoWrite(Sequence outputMsg)
        {
            // DontSend suppresses the element even when it holds a value.
            if (m_MACCalculationTransferSyntaxUID.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                // ReqEmpty writes the element even with no value; any other setting writes only
                // when a value is present.
                if ((m_MACCalculationTransferSyntaxUID.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_MACCalculationTransferSyntaxUID.Count > 0))
                {
                    outputMsg.Add(m_MACCalculationTransferSyntaxUID, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (m_MACAlgorithm.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((m_MACAlgorithm.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_MACAlgorithm.Count > 0))
                {
                    outputMsg.Add(m_MACAlgorithm, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (m_DataElementsSigned.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((m_DataElementsSigned.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_DataElementsSigned.Count > 0))
                {
                    outputMsg.Add(m_DataElementsSigned, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (m_MAC.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((m_MAC.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_MAC.Count > 0))
                {
                    outputMsg.Add(m_MAC, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
        } // DoWrite
        #endregion

        #region Reader subroutines
        /// <summary>
        /// Only the four known element numbers are kept; any other element in group 0400 is
        /// ignored.
        /// </summary>
        private void ReadGroup0400(Group group)
        {
            foreach (DataElementBase iDataElement in group)
            {
                ushort el = iDataElement.Tag.Element;
                switch (el)
                {
                    case 0x0010:
                        Type[] DDTUITypes = new Type[] { typeof(LorbeRio.Common.Lib.DataElement.UI) 
                        };
                        // SetDataElement takes the field by ref, so the element that was read may
                        // take the place of the object made in Create.
                        SetDataElement(ref m_MACCalculationTransferSyntaxUID, iDataElement, DDTUITypes);
                        break;
                    case 0x0015:
                        Type[] DDTCSTypes = new Type[] { typeof(LorbeRio.Common.Lib.DataElement.CS) 
                        };
                        SetDataElement(ref m_MACAlgorithm, iDataElement, DDTCSTypes);
                        break;
                    case 0x0020:
                        Type[] DDTATTypes = new Type[] { typeof(LorbeRio.Common.Lib.DataElement.AT) 
                        };
                        SetDataElement(ref m_DataElementsSigned, iDataElement, DDTATTypes);
                        break;
                    case 0x0404:
                        Type[] DDTOBTypes = new Type[] { typeof(LorbeRio.Common.Lib.DataElement.OB) 
                        };
                        SetDataElement(ref m_MAC, iDataElement, DDTOBTypes);
                        break;

                }
            }
        }

        ///<summary>
        ///	Read the object from a dicom message.
        ///</summary>
        ///inputMsg the dicom message to read from
        public void Read(Sequence inputMsg)
        {
            // Groups other than 0400 are skipped, so unknown attributes in the item are dropped
            // silently.
            foreach (Group iGroup in inputMsg)
            {
                ushort groupNumber = iGroup.GroupNumber;
                switch (groupNumber)
                {

                    case 0x0400:
                        ReadGroup0400(iGroup);
                        break;
                }
            }
        }
        #endregion

        #region Validate subroutines
        ///<summary>
        ///	Perform validation checks on the object.
        ///</summary>
        public void Validate()
        {
            // Validation covers only the value counts of these four elements, not the content of
            // the values.
            m_MACCalculationTransferSyntaxUID.ValidateCount();
            m_MACAlgorithm.ValidateCount();
            m_DataElementsSigned.ValidateCount();
            m_MAC.ValidateCount();
        } //Validate
        #endregion


    } //Item
}
