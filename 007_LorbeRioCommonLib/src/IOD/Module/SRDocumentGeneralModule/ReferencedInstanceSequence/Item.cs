using System;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Config.Lib;

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.ReferencedInstanceSequence
{
    ///<summary>
    /// A sequence item that will exist in the Value Field of Data Element of Sequence Delimitation.
    ///</summary>
    public class Item : ItemBase
    {
        private UI m_ReferencedSOPClassUID;
        private UI m_ReferencedSOPInstanceUID;
        /// <summary>
        /// The nested collection is created in Create and is never replaced with null, so callers
        /// can use it without a null check.
        /// </summary>
        private LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.ReferencedInstanceSequence.PurposeOfReferenceCodeSequence.Collection m_PurposeOfReferenceCodeSequence;

        ///<summary>
        /// Read only field that represents Data Element (0008,1150) VR=UI VM=1
        ///</summary>
        public UI ReferencedSOPClassUID
        {
            get
            {
                return m_ReferencedSOPClassUID;
            }
        }

        ///<summary>
        /// Writes the value for Data Element (0008,1150) 
        ///</summary>
        public void Set_ReferencedSOPClassUID(string value)
        {
            m_ReferencedSOPClassUID.Empty();
            m_ReferencedSOPClassUID.Count = 1;
            // Empty, then Count = 1, leaves exactly one value whatever was held before.
            m_ReferencedSOPClassUID[0] = value;
        }//Set_ReferencedSOPClassUID

        ///<summary>
        /// Reads the value and defaults if value not present for Data Element (0008,1150)
        ///</summary> 
        public string GetFirst_ReferencedSOPClassUID(string defaultValue)
        {
            // Only the count is tested, so a value set to an empty string is still returned
            // instead of the default.
            if (m_ReferencedSOPClassUID.Count == 0)
            {
                return defaultValue;

            }
            return m_ReferencedSOPClassUID[0];
        }

        ///<summary>
        /// Reads the value for Data Element (0008,1150)
        ///</summary>
        ///@ throws  ApplicationException with a message string "ReferencedSOPClassUID is empty"
        ///      if no value has been read nor previously set.
        public string GetFirst_ReferencedSOPClassUID()
        {
            if (0 == m_ReferencedSOPClassUID.Count)
            {
                throw new ApplicationException("ReferencedSOPClassUID" + " is empty");
            }
            else
            {
                return m_ReferencedSOPClassUID[0];
            }
        }

        ///<summary>
        /// Read only field that represents Data Element (0008,1155) VR=UI VM=1
        ///</summary>
        public UI ReferencedSOPInstanceUID
        {
            get
            {
                return m_ReferencedSOPInstanceUID;
            }
        }

        ///<summary>
        /// Writes the value for Data Element (0008,1155) 
        ///</summary>
        public void Set_ReferencedSOPInstanceUID(string value)
        {
            m_ReferencedSOPInstanceUID.Empty();
            m_ReferencedSOPInstanceUID.Count = 1;
            m_ReferencedSOPInstanceUID[0] = value;
        }//Set_ReferencedSOPInstanceUID

        ///<summary>
        /// Reads the value and defaults if value not present for Data Element (0008,1155)
        ///</summary> 
        public string GetFirst_ReferencedSOPInstanceUID(string defaultValue)
        {
            if (m_ReferencedSOPInstanceUID.Count == 0)
            {
                return defaultValue;

            }
            return m_ReferencedSOPInstanceUID[0];
        }

        ///<summary>
        /// Reads the value for Data Element (0008,1155)
        ///</summary>
        ///@ throws  ApplicationException with a message string "ReferencedSOPInstanceUID is empty"
        ///      if no value has been read nor previously set.
        public string GetFirst_ReferencedSOPInstanceUID()
        {
            if (0 == m_ReferencedSOPInstanceUID.Count)
            {
                throw new ApplicationException("ReferencedSOPInstanceUID" + " is empty");
            }
            else
            {
                return m_ReferencedSOPInstanceUID[0];
            }
        }

        ///<summary>
        /// Provides the Value Field of Attribute PurposeOfReferenceCodeSequence 
        ///</summary> 
        public LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.ReferencedInstanceSequence.PurposeOfReferenceCodeSequence.Collection PurposeOfReferenceCodeSequence
        {
            get
            {
                return m_PurposeOfReferenceCodeSequence;
            }
        } //PurposeOfReferenceCodeSequence

        ///<summary>
        ///Gets and Append first item in the collection PurposeOfReferenceCodeSequence.
        ///</summary>     
        public LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.ReferencedInstanceSequence.PurposeOfReferenceCodeSequence.Item GetAppend_PurposeOfReferenceCodeSequence()
        {
            // This creates the first item if there is none, so after this call the collection
            // always holds at least one entry.
            if (m_PurposeOfReferenceCodeSequence.Count == 0)
                m_PurposeOfReferenceCodeSequence.Append();
            return m_PurposeOfReferenceCodeSequence[0];
        }

        ///<summary>
        ///Gets first item in the collection PurposeOfReferenceCodeSequence.
        ///</summary> 
        ///@ throws  ApplicationException with a message string 
        ///      "PurposeOfReferenceCodeSequence is empty" if no value has been read nor previously set.
        public LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.ReferencedInstanceSequence.PurposeOfReferenceCodeSequence.Item GetFirst_PurposeOfReferenceCodeSequence()
        {
            // Unlike GetAppend, this overload never creates an item; it throws when the collection
            // is empty.
            if (0 == m_PurposeOfReferenceCodeSequence.Count)
            {
                throw new ApplicationException("PurposeOfReferenceCodeSequence" + " is empty");
            }
            else
            {

                return m_PurposeOfReferenceCodeSequence[0];
            }
        }

        ///<summary>
        ///Gets first item in the collection PurposeOfReferenceCodeSequence if not returns a
        /// defaultValue passed as a argument.
        ///</summary>
        ///@param defaultValue
        ///returns a type of PurposeOfReferenceCodeSequence.Item
        public LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.ReferencedInstanceSequence.PurposeOfReferenceCodeSequence.Item GetFirst_PurposeOfReferenceCodeSequence(LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.ReferencedInstanceSequence.PurposeOfReferenceCodeSequence.Item defaultValue)
        {
            // When the collection is empty the caller's default comes back as it is, and nothing
            // is added to the collection.
            if (m_PurposeOfReferenceCodeSequence.Count == 0)
            {
                return defaultValue;
            }
            else
            {

                return m_PurposeOfReferenceCodeSequence[0];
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
            m_ReferencedSOPClassUID = new UI(new DicomTag(0x00081150));
            m_ReferencedSOPClassUID.Mandatory = Mandatories.Req;
            m_ReferencedSOPInstanceUID = new UI(new DicomTag(0x00081155));
            m_ReferencedSOPInstanceUID.Mandatory = Mandatories.Req;
            // The nested sequence keeps its default Mandatory of Unspecified, so it is written
            // only when it holds items.
            m_PurposeOfReferenceCodeSequence = new LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.ReferencedInstanceSequence.PurposeOfReferenceCodeSequence.Collection();
        } //Create

        #region IDicomMessage Members

        ///<summary>
        ///	Write the object to a SQ dicom message.
        ///</summary>
        ///outputSq the SQ dicom data message to write to
        public new void Write(SQ outputSq)
        {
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
            // A fixed string is returned, so the collection dump shows no field values for these
            // items.
            return "Unimplemented";
        }

        ///<summary>
        ///	Copy the Module to another object.
        ///</summary>
        ///to the IOD structure to copy to.
        public Item CopyTo(Item to)
        {
            to.m_ReferencedSOPClassUID = (LorbeRio.Common.Lib.DataElement.UI)m_ReferencedSOPClassUID.Copy();
            to.m_ReferencedSOPInstanceUID = (LorbeRio.Common.Lib.DataElement.UI)m_ReferencedSOPInstanceUID.Copy();
            // The nested collection is copied in depth, so the copy's code items are not shared
            // with this Item.
            to.m_PurposeOfReferenceCodeSequence = m_PurposeOfReferenceCodeSequence.Copy();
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
            // DontSend keeps an element out even when it has a value; ReqEmpty writes it even when
            // it has none.
            if (m_ReferencedSOPClassUID.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((m_ReferencedSOPClassUID.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_ReferencedSOPClassUID.Count > 0))
                {
                    outputMsg.Add(m_ReferencedSOPClassUID, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (m_ReferencedSOPInstanceUID.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((m_ReferencedSOPInstanceUID.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_ReferencedSOPInstanceUID.Count > 0))
                {
                    outputMsg.Add(m_ReferencedSOPInstanceUID, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            // The nested sequence is written only when it has items or is marked ReqEmpty, so an
            // empty, unmarked collection writes no SQ.
            if (m_PurposeOfReferenceCodeSequence.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((m_PurposeOfReferenceCodeSequence.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_PurposeOfReferenceCodeSequence.Count > 0))
                {
                    // The nested collection adds its own SQ element to this item with Replace.
                    m_PurposeOfReferenceCodeSequence.Write(outputMsg);
                }
            }
        } // DoWrite
        #endregion

        #region Reader subroutines
        private void ReadGroup0008(Group group)
        {
            foreach (DataElementBase iDataElement in group)
            {
                // Only the element number is used here; Read has already picked the group.
                ushort el = iDataElement.Tag.Element;
                switch (el)
                {
                    case 0x1150:
                        Type[] DDTUITypes = new Type[] { typeof(LorbeRio.Common.Lib.DataElement.UI) 
                        };
                        SetDataElement(ref m_ReferencedSOPClassUID, iDataElement, DDTUITypes);
                        break;
                    case 0x1155:
                        // The UI type list is rebuilt under a second name because a switch shares
                        // one scope, and the name from the first case cannot be declared again.
                        Type[] DDTUITypes2 = new Type[] { typeof(LorbeRio.Common.Lib.DataElement.UI) 
                        };
                        SetDataElement(ref m_ReferencedSOPInstanceUID, iDataElement, DDTUITypes2);
                        break;

                }
            }
        }

        private void ReadGroup0040(Group group)
        {
            foreach (DataElementBase iDataElement in group)
            {
                ushort el = iDataElement.Tag.Element;
                // An element with this number that is not an SQ is skipped instead of being cast,
                // so a wrong value type does not throw.
                if ((el == 0xA170) && (iDataElement is LorbeRio.Common.Lib.DataElement.SQ))
                {
                    // The items read are added after any code items already present in the nested
                    // collection.
                    m_PurposeOfReferenceCodeSequence.Read((SQ)iDataElement);
                }
            }
        }

        ///<summary>
        ///	Read the object from a dicom message.
        ///</summary>
        ///inputMsg the dicom message to read from
        public void Read(Sequence inputMsg)
        {
            foreach (Group iGroup in inputMsg)
            {
                ushort groupNumber = iGroup.GroupNumber;
                // Only groups 0008 and 0040 are handled; all other groups in the item are ignored.
                switch (groupNumber)
                {

                    case 0x0008:
                        ReadGroup0008(iGroup);
                        break;
                    case 0x0040:
                        ReadGroup0040(iGroup);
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
            m_ReferencedSOPClassUID.ValidateCount();
            m_ReferencedSOPInstanceUID.ValidateCount();
            // Items in the nested sequence are validated as well, so an error in any code item is
            // raised from here.
            m_PurposeOfReferenceCodeSequence.Validate();
        } //Validate
        #endregion


    } //Item
}
