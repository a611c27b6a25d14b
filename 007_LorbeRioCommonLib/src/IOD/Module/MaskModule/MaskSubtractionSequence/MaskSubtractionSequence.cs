/*
 * Models one DICOM sequence of mask-subtraction items. Item holds eight typed data elements from
 * group 0x0028, and Collection holds an ordered list of Items plus a Mandatory setting. Reading
 * goes from Collection.Read to one new Item per nested Sequence, then Item.Read and ReadGroup0028,
 * which store each recognised element through SetDataElement. Writing runs the other way:
 * Collection.Write(Sequence) builds an SQ, each Item adds a nested Sequence to it, and DoWrite
 * fills that with the elements its Mandatory rules allow. Copy on both types builds new element
 * and item objects, and Collection offers a foreach-compatible Enumerator.
 */
using System;
using System.Collections;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;


namespace LorbeRio.Common.Lib.IOD.Module.MaskModule.MaskSubtractionSequence {

    /// <summary>
    /// The element fields are created in Create and otherwise assigned only through SetDataElement
    /// in ReadGroup0028 or by CopyTo, so the accessors dereference them without null checks.
    /// </summary>
    public class Item : ItemBase {
        // "(0028,6101) ","Mask Operation    ","Type 1        ",1,CS,Req;
        private CS m_MaskOperation;
        // "(0028,9416) ","Subtraction Item ID      ","Type C1  ","1-n",US,Opt ;
        private US m_SubtractionItemID;
        // "(0028,6102) ","Applicable Frame Range  ","Type 3   ",2,US,Opt ;
        private US m_ApplicableFrameRange;
        // "(0028,6112) ","Contrast Frame Averaging ","Type 3   ",1,US,Opt :MV   ;
        private US m_ContrastFrameAveraging;
        // "(0028,6114) ","Mask Sub-Pixel Shift     ","Type 3   ",2,FL,Opt :1\2 ;
        private FL m_MaskSubPixelShift;
        // "(0028,6120) ","TID Offset               ","Type 3   ",1,SS,Opt :MV   ;
        private SS m_TIDOffset;
        // "(0028,6190) ","Mask Operation Explanation","Type 3   ",2,ST,Opt :1,MV;
        private ST m_MaskOperationExplanation;
        // "(0028,9454) ","Mask Selection Mode      ","Type 1C  ",1,CS,Opt ;
        private CS m_MaskSelectionMode;

        /// <summary>
        /// Returns the live element object, so changes made through it, such as to its Mandatory,
        /// affect what DoWrite sends.
        /// </summary>
        public CS MaskOperation
        {
            get { return m_MaskOperation; }
        }
        /// <summary>
        /// Calls Empty, sets Count to 1 and stores value at index 0, so after the call the element
        /// holds this one value whatever it held before.
        /// </summary>
        public void Set_MaskOperation(string value)
        {
            m_MaskOperation.Empty();
            m_MaskOperation.Count = 1;
            m_MaskOperation[0] = (string)value;
        }
				
        /// <summary>
        /// Returns defaultValue when the element has no values, otherwise only the first value; any
        /// later values are ignored.
        /// </summary>
        public string GetFirst_MaskOperation(string defaultValue)
        {
            if (m_MaskOperation.Count == 0)
            {
                return defaultValue;
            }
            return m_MaskOperation[0];
        }
        /// <summary>
        /// Throws ApplicationException naming the element when it is empty; callers that allow
        /// absence should use the overload with a default.
        /// </summary>
        public string GetFirst_MaskOperation()
        {
            if (m_MaskOperation.Count == 0)
            {
                throw new System.ApplicationException("MaskOperation is empty");
            }
            return m_MaskOperation[0];
        }

        public US SubtractionItemID
        {
            get { return m_SubtractionItemID; }
        }
        /// <summary>
        /// Same single-value replacement as Set_MaskOperation, storing a ushort.
        /// </summary>
        public void Set_SubtractionItemID(ushort value)
        {
            m_SubtractionItemID.Empty();
            m_SubtractionItemID.Count = 1;
            m_SubtractionItemID[0] = (ushort)value;
        }

        /// <summary>
        /// With Count 0, GetFirst_SubtractionItemID(7) returns 7; with values {4, 9} it returns 4.
        /// </summary>
        public ushort GetFirst_SubtractionItemID(ushort defaultValue)
        {
            if (m_SubtractionItemID.Count == 0)
            {
                return defaultValue;
            }
            return m_SubtractionItemID[0];
        }
        public ushort GetFirst_SubtractionItemID()
        {
            if (m_SubtractionItemID.Count == 0)
            {
                throw new System.ApplicationException("SubtractionItemID is empty");
            }
            return m_SubtractionItemID[0];
        }

        public US ApplicableFrameRange
        {
            get { return m_ApplicableFrameRange; }
        }
        /// <summary>
        /// Leaves exactly one value, the same way Set_MaskOperation does.
        /// </summary>
        public void Set_ApplicableFrameRange(ushort value)
        {
            m_ApplicableFrameRange.Empty();
            m_ApplicableFrameRange.Count = 1;
            m_ApplicableFrameRange[0] = (ushort)value;
        }
				
        public ushort GetFirst_ApplicableFrameRange(ushort defaultValue)
        {
            if (m_ApplicableFrameRange.Count == 0)
            {
                return defaultValue;
            }
            return m_ApplicableFrameRange[0];
        }
        public ushort GetFirst_ApplicableFrameRange()
        {
            if (m_ApplicableFrameRange.Count == 0)
            {
                throw new System.ApplicationException("ApplicableFrameRange is empty");
            }
            return m_ApplicableFrameRange[0];
        }

        public US ContrastFrameAveraging
        {
            get { return m_ContrastFrameAveraging; }
        }
        public void Set_ContrastFrameAveraging(ushort value)
        {
            m_ContrastFrameAveraging.Empty();
            m_ContrastFrameAveraging.Count = 1;
            m_ContrastFrameAveraging[0] = (ushort)value;
        }
				
        public ushort GetFirst_ContrastFrameAveraging(ushort defaultValue)
        {
            if (m_ContrastFrameAveraging.Count == 0)
            {
                return defaultValue;
            }
            return m_ContrastFrameAveraging[0];
        }
        public ushort GetFirst_ContrastFrameAveraging()
        {
            if (m_ContrastFrameAveraging.Count == 0)
            {
                throw new System.ApplicationException("ContrastFrameAveraging is empty");
            }
            return m_ContrastFrameAveraging[0];
        }

        public FL MaskSubPixelShift
        {
            get { return m_MaskSubPixelShift; }
        }
        /// <summary>
        /// Leaves exactly one float, the same way Set_MaskOperation does.
        /// </summary>
        public void Set_MaskSubPixelShift(float value)
        {
            m_MaskSubPixelShift.Empty();
            m_MaskSubPixelShift.Count = 1;
            m_MaskSubPixelShift[0] = (float)value;
        }
				
        public float GetFirst_MaskSubPixelShift(float defaultValue)
        {
            if (m_MaskSubPixelShift.Count == 0)
            {
                return defaultValue;
            }
            return m_MaskSubPixelShift[0];
        }
        public float GetFirst_MaskSubPixelShift()
        {
            if (m_MaskSubPixelShift.Count == 0)
            {
                throw new System.ApplicationException("MaskSubPixelShift is empty");
            }
            return m_MaskSubPixelShift[0];
        }

        public SS TIDOffset
        {
            get { return m_TIDOffset; }
        }
        /// <summary>
        /// Stores one signed 16-bit value, replacing any earlier values, the same way
        /// Set_MaskOperation does.
        /// </summary>
        public void Set_TIDOffset(short value)
        {
            m_TIDOffset.Empty();
            m_TIDOffset.Count = 1;
            m_TIDOffset[0] = (short)value;
        }
				
        public short GetFirst_TIDOffset(short defaultValue)
        {
            if (m_TIDOffset.Count == 0)
            {
                return defaultValue;
            }
            return m_TIDOffset[0];
        }
        public short GetFirst_TIDOffset()
        {
            if (m_TIDOffset.Count == 0)
            {
                throw new System.ApplicationException("TIDOffset is empty");
            }
            return m_TIDOffset[0];
        }

        public ST MaskOperationExplanation
        {
            get { return m_MaskOperationExplanation; }
        }
        /// <summary>
        /// Stores one text value, replacing any earlier values, the same way Set_MaskOperation
        /// does.
        /// </summary>
        public void Set_MaskOperationExplanation(string value)
        {
            m_MaskOperationExplanation.Empty();
            m_MaskOperationExplanation.Count = 1;
            m_MaskOperationExplanation[0] = (string)value;
        }
				
        public string GetFirst_MaskOperationExplanation(string defaultValue)
        {
            if (m_MaskOperationExplanation.Count == 0)
            {
                return defaultValue;
            }
            return m_MaskOperationExplanation[0];
        }
        public string GetFirst_MaskOperationExplanation()
        {
            if (m_MaskOperationExplanation.Count == 0)
            {
                throw new System.ApplicationException("MaskOperationExplanation is empty");
            }
            return m_MaskOperationExplanation[0];
        }

        public CS MaskSelectionMode
        {
            get { return m_MaskSelectionMode; }
        }
        /// <summary>
        /// Stores one code string, replacing any earlier values, the same way Set_MaskOperation
        /// does.
        /// </summary>
        public void Set_MaskSelectionMode(string value)
        {
            m_MaskSelectionMode.Empty();
            m_MaskSelectionMode.Count = 1;
            m_MaskSelectionMode[0] = (string)value;
        }
				
        public string GetFirst_MaskSelectionMode(string defaultValue)
        {
            if (m_MaskSelectionMode.Count == 0)
            {
                return defaultValue;
            }
            return m_MaskSelectionMode[0];
        }
        public string GetFirst_MaskSelectionMode()
        {
            if (m_MaskSelectionMode.Count == 0)
            {
                throw new System.ApplicationException("MaskSelectionMode is empty");
            }
            return m_MaskSelectionMode[0];
        }

        // Constructor
        public Item()
        {
            Create();
        }

        /// <summary>
        /// Binds each new element to its tag. MaskOperation is the only one marked Req and the
        /// other seven are Optional; DoWrite reads these settings.
        /// </summary>
        private void Create()
        {
            // "(0028,6101) ","Mask Operation    ","Type 1        ",1,CS,Req;
            m_MaskOperation = new LorbeRio.Common.Lib.DataElement.CS((DicomTag)DicomTag.MaskOperation);
            m_MaskOperation.Mandatory = Mandatories.Req;
            // "(0028,9416) ","Subtraction Item ID      ","Type C1  ","1-n",US,Opt ;
            m_SubtractionItemID = new LorbeRio.Common.Lib.DataElement.US((DicomTag)DicomTag.SubtractionItemID);
            m_SubtractionItemID.Mandatory = Mandatories.Optional;
            // "(0028,6102) ","Applicable Frame Range  ","Type 3   ",2,US,Opt ;
            m_ApplicableFrameRange = new LorbeRio.Common.Lib.DataElement.US((DicomTag)DicomTag.ApplicableFrameRange);
            m_ApplicableFrameRange.Mandatory = Mandatories.Optional;
            // "(0028,6112) ","Contrast Frame Averaging ","Type 3   ",1,US,Opt :MV   ;
            m_ContrastFrameAveraging = new LorbeRio.Common.Lib.DataElement.US((DicomTag)DicomTag.ContrastFrameAveraging);
            m_ContrastFrameAveraging.Mandatory = Mandatories.Optional;
            // "(0028,6114) ","Mask Sub-Pixel Shift     ","Type 3   ",2,FL,Opt :1\2 ;
            m_MaskSubPixelShift = new LorbeRio.Common.Lib.DataElement.FL((DicomTag)DicomTag.MaskSubPixelShift);
            m_MaskSubPixelShift.Mandatory = Mandatories.Optional;
            // "(0028,6120) ","TID Offset               ","Type 3   ",1,SS,Opt :MV   ;
            m_TIDOffset = new LorbeRio.Common.Lib.DataElement.SS((DicomTag)DicomTag.TIDOffset);
            m_TIDOffset.Mandatory = Mandatories.Optional;
            // "(0028,6190) ","Mask Operation Explanation","Type 3   ",2,ST,Opt :1,MV;
            m_MaskOperationExplanation = new LorbeRio.Common.Lib.DataElement.ST((DicomTag)DicomTag.MaskOperationExplanation);
            m_MaskOperationExplanation.Mandatory = Mandatories.Optional;
            // "(0028,9454) ","Mask Selection Mode      ","Type 1C  ",1,CS,Opt ;
            m_MaskSelectionMode = new LorbeRio.Common.Lib.DataElement.CS((DicomTag)DicomTag.MaskSelectionMode);
            m_MaskSelectionMode.Mandatory = Mandatories.Optional;
        }

        /// <summary>
        /// Asks outputSq.AddItem for the Sequence that receives this item, then fills it through
        /// DoWrite.
        /// </summary>
        public void Write(SQ outputSq)
        {
            Sequence seq = outputSq.AddItem();
            DoWrite(seq);
        }

        public string Dump(string margin)
        {
            return "Unimplemented";
        }



        /// <summary>
        /// Sets each element field of the target to a Copy of this Item's element, cast back to its
        /// concrete type; the target's former elements are replaced, not merged.
        /// </summary>
        public Item CopyTo(Item to)
        {
            to.m_MaskOperation = (CS)m_MaskOperation.Copy();
            to.m_SubtractionItemID = (US)m_SubtractionItemID.Copy();
            to.m_ApplicableFrameRange = (US)m_ApplicableFrameRange.Copy();
            to.m_ContrastFrameAveraging = (US)m_ContrastFrameAveraging.Copy();
            to.m_MaskSubPixelShift = (FL)m_MaskSubPixelShift.Copy();
            to.m_TIDOffset = (SS)m_TIDOffset.Copy();
            to.m_MaskOperationExplanation = (ST)m_MaskOperationExplanation.Copy();
            to.m_MaskSelectionMode = (CS)m_MaskSelectionMode.Copy();

            return to;
        }
        /// <summary>
        /// Returns object, so Collection.CopyTo can store the result in its ArrayList directly.
        /// </summary>
        public object Copy()
        {
            return CopyTo(new Item());
        }

        public void DoWrite(Sequence outputMsg)
        {
            // "(0028,6101) ","Mask Operation    ","Type 1        ",1,CS,Req;
            if (m_MaskOperation.Mandatory != Mandatories.DontSend)
            {
                // Every element passes the same two checks: skipped when Mandatory is DontSend,
                // otherwise added if Mandatory is ReqEmpty or it holds values. MaskOperation is
                // Req after Create, so with Count 0 it is not written, because Req is neither
                // DontSend nor ReqEmpty; after Set_MaskOperation its Count is 1 and it is written.
                if (m_MaskOperation.Mandatory == Mandatories.ReqEmpty || m_MaskOperation.Count > 0)
                {
                    // Adds the field instance itself with the Replace duplicate flag.
                    outputMsg.Add(m_MaskOperation, DataElement.Sequence.DupFlag.Replace);
                }
            }
            // "(0028,9416) ","Subtraction Item ID      ","Type C1  ","1-n",US,Opt ;
            if (m_SubtractionItemID.Mandatory != Mandatories.DontSend)
            {
                if (m_SubtractionItemID.Mandatory == Mandatories.ReqEmpty || m_SubtractionItemID.Count > 0)
                {
                    outputMsg.Add(m_SubtractionItemID, DataElement.Sequence.DupFlag.Replace);
                }
            }
            // "(0028,6102) ","Applicable Frame Range  ","Type 3   ",2,US,Opt ;
            if (m_ApplicableFrameRange.Mandatory != Mandatories.DontSend)
            {
                if (m_ApplicableFrameRange.Mandatory == Mandatories.ReqEmpty || m_ApplicableFrameRange.Count > 0)
                {
                    outputMsg.Add(m_ApplicableFrameRange, DataElement.Sequence.DupFlag.Replace);
                }
            }
            // "(0028,6112) ","Contrast Frame Averaging ","Type 3   ",1,US,Opt :MV   ;
            if (m_ContrastFrameAveraging.Mandatory != Mandatories.DontSend)
            {
                if (m_ContrastFrameAveraging.Mandatory == Mandatories.ReqEmpty || m_ContrastFrameAveraging.Count > 0)
                {
                    outputMsg.Add(m_ContrastFrameAveraging, DataElement.Sequence.DupFlag.Replace);
                }
            }
            // "(0028,6114) ","Mask Sub-Pixel Shift     ","Type 3   ",2,FL,Opt :1\2 ;
            if (m_MaskSubPixelShift.Mandatory != Mandatories.DontSend)
            {
                if (m_MaskSubPixelShift.Mandatory == Mandatories.ReqEmpty || m_MaskSubPixelShift.Count > 0)
                {
                    outputMsg.Add(m_MaskSubPixelShift, DataElement.Sequence.DupFlag.Replace);
                }
            }
            // "(0028,6120) ","TID Offset               ","Type 3   ",1,SS,Opt :MV   ;
            if (m_TIDOffset.Mandatory != Mandatories.DontSend)
            {
                if (m_TIDOffset.Mandatory == Mandatories.ReqEmpty || m_TIDOffset.Count > 0)
                {
                    outputMsg.Add(m_TIDOffset, DataElement.Sequence.DupFlag.Replace);
                }
            }
            // "(0028,6190) ","Mask Operation Explanation","Type 3   ",2,ST,Opt :1,MV;
            if (m_MaskOperationExplanation.Mandatory != Mandatories.DontSend)
            {
                if (m_MaskOperationExplanation.Mandatory == Mandatories.ReqEmpty || m_MaskOperationExplanation.Count > 0)
                {
                    outputMsg.Add(m_MaskOperationExplanation, DataElement.Sequence.DupFlag.Replace);
                }
            }
            // "(0028,9454) ","Mask Selection Mode      ","Type 1C  ",1,CS,Opt ;
            if (m_MaskSelectionMode.Mandatory != Mandatories.DontSend)
            {
                if (m_MaskSelectionMode.Mandatory == Mandatories.ReqEmpty || m_MaskSelectionMode.Count > 0)
                {
                    outputMsg.Add(m_MaskSelectionMode, DataElement.Sequence.DupFlag.Replace);
                }
            }
        }

        /// <summary>
        /// Dispatches on element number only, since Read has already matched group 0x0028; numbers
        /// not listed here fall through to default and are ignored.
        /// </summary>
        private void ReadGroup0028(Group group)
        {
            foreach (DataElementBase de in group)
            {
                switch (de.Tag.Element)
                {
                    // "(0028,6101) ","Mask Operation    ","Type 1        ",1,CS,Req;
                    case (ushort)0x6101:
                        // Each case builds an array of the one accepted element class and passes
                        // it, with the field by ref, to the inherited SetDataElement, which can
                        // therefore replace the field. Locals in different switch sections share
                        // one scope in C#, so each case needs a distinct array name.
                        Type[] AcceptableDataTypes1 = new System.Type[] { typeof(LorbeRio.Common.Lib.DataElement.CS) };
                        SetDataElement(ref m_MaskOperation, de, AcceptableDataTypes1);
                        break;
                    // "(0028,9416) ","Subtraction Item ID      ","Type C1   ","1-n",US,Opt ;
                case (ushort)0x9416:
                        Type[] AcceptableDataTypes2 = new System.Type[] { typeof(LorbeRio.Common.Lib.DataElement.US) };
                        SetDataElement(ref m_SubtractionItemID, de, AcceptableDataTypes2);
                        break;

                    // "(0028,6102) ","Applicable Frame Range  ","Type 3   ",2,US,Opt ;
                    case (ushort)0x6102:
                        Type[] AcceptableDataTypes3 = new System.Type[] { typeof(LorbeRio.Common.Lib.DataElement.US) };
                        SetDataElement(ref m_ApplicableFrameRange, de, AcceptableDataTypes3);
                        break;

                    // "(0028,6112) ","Contrast Frame Averaging ","Type 3   ",1,US,Opt :MV   ;
                    case (ushort)0x6112:
                        Type[] AcceptableDataTypes4 = new System.Type[] { typeof(LorbeRio.Common.Lib.DataElement.US) };
                        SetDataElement(ref m_ContrastFrameAveraging, de, AcceptableDataTypes4);
                        break;

                    // "(0028,6114) ","Mask Sub-Pixel Shift     ","Type 3   ",2,FL,Opt :1\2 ;
                    case (ushort)0x6114:
                        Type[] AcceptableDataTypes5 = new System.Type[] { typeof(LorbeRio.Common.Lib.DataElement.FL) };
                        SetDataElement(ref m_MaskSubPixelShift, de, AcceptableDataTypes5);
                        break;

                    // "(0028,6120) ","TID Offset               ","Type 3   ",1,SS,Opt :MV   ;
                    case (ushort)0x6120:
                        Type[] AcceptableDataTypes6 = new System.Type[] { typeof(LorbeRio.Common.Lib.DataElement.SS) };
                        SetDataElement(ref m_TIDOffset, de, AcceptableDataTypes6);
                        break;

                    // "(0028,6190) ","Mask Operation Explanation","Type 3   ",2,ST,Opt :1,MV;
                    case (ushort)0x6190:
                        Type[] AcceptableDataTypes7 = new System.Type[] { typeof(LorbeRio.Common.Lib.DataElement.ST) };
                        SetDataElement(ref m_MaskOperationExplanation, de, AcceptableDataTypes7);
                        break;

                    // "(0028,9454) ","Mask Selection Mode      ","Type 1C  ",1,CS,Opt ;
                    case (ushort)0x9454:
                        Type[] AcceptableDataTypes9 = new System.Type[] { typeof(LorbeRio.Common.Lib.DataElement.CS) };
                        SetDataElement(ref m_MaskSelectionMode, de, AcceptableDataTypes9);
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Only group 0x0028 is examined; elements of any other group in the item are ignored.
        /// </summary>
        public void Read(Sequence inputMsg)
        {
            foreach (Group group in inputMsg)
            {
                switch (group.GroupNumber)
                {
                    case (ushort)0x0028:
                        ReadGroup0028(group);
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Calls ValidateCount on all eight elements in order; an exception from one stops the
        /// rest.
        /// </summary>
        public void Validate()
        {
            // "(0028,6101) ","Mask Operation    ","Type 1        ",1,CS,Req;
            m_MaskOperation.ValidateCount();

            // "(0028,9416) ","Subtraction Item ID","Type C1","1-n",US,Opt ;
            m_SubtractionItemID.ValidateCount();

            // "(0028,6102) ","Applicable Frame Range  ","Type 3   ",2,US,Opt ;
            m_ApplicableFrameRange.ValidateCount();

            // "(0028,6112) ","Contrast Frame Averaging ","Type 3   ",1,US,Opt ;
            m_ContrastFrameAveraging.ValidateCount();

            // "(0028,6114) ","Mask Sub-Pixel Shift     ","Type 3   ",2,FL,Opt ;
            m_MaskSubPixelShift.ValidateCount();

            // "(0028,6120) ","TID Offset               ","Type 3   ",1,SS,Opt ;
            m_TIDOffset.ValidateCount();

            // "(0028,6190) ","Mask Operation Explanation","Type 3   ",2,ST,Opt ;
            m_MaskOperationExplanation.ValidateCount();

            // "(0028,9454) ","Mask Selection Mode      ","Type 1C  ",1,CS,Opt ;
            m_MaskSelectionMode.ValidateCount();
        }
    }

    /// <summary>
    /// Wraps an untyped ArrayList. Additions go through Item-typed paths, and the indexer and
    /// enumerator cast entries back to Item.
    /// </summary>
    public class Collection {
        private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
        /// <summary>
        /// Starts as Unspecified and changes only through the Mandatory setter; CopyTo does not
        /// carry it over.
        /// </summary>
        private LorbeRio.Common.Lib.DataElement.Mandatories m_Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Unspecified;

        public Item this[int index]
        {
            get
            {
                // Valid indexes run from 0 to Count-1; with Count 2, index 2 or -1 throws
                // ArgumentOutOfRangeException carrying the index.
                if (index < 0 || index >= m_Items.Count)
                {
                    string s = string.Format("Sequence MaskSubtractionSequence element #{0} does not exist", index.ToString());
                    throw new System.ArgumentOutOfRangeException("index", (int)index, s);
                }
                return (Item)m_Items[index];
            }
            set
            {
                // The setter only replaces an existing slot and cannot grow the list; new items go
                // through Append.
                if (index < 0 || index >= m_Items.Count)
                {
                    string s = string.Format("Sequence MaskSubtractionSequence element #{0} does not exist", index.ToString());
                    throw new System.ArgumentOutOfRangeException("index", (int)index, s);
                }
                m_Items[index] = (object)value;
            }
        }

        public LorbeRio.Common.Lib.DataElement.Mandatories Mandatory
        {
            get { return m_Mandatory; }
            set { m_Mandatory = value; }
        }

        public Item Append()
        {
            // Creates a fresh Item, whose constructor builds its elements, and appends it at the
            // end.
            Item v = new Item();
            return Append(v);
        }

        public Item Append(Item value)
        {
            // Stores the given instance itself and returns it, so changes through the returned
            // reference show in the collection; neither null nor the same instance twice is
            // rejected by ArrayList.Add.
            m_Items.Add(value);
            return value;
        }

        public int Count
        {
            get { return m_Items.Count; }
        }

        /// <summary>
        /// Dump
        /// </summary>
        /// <param name="margin"></param>
        public string Dump(string margin)
        {
            try
            {
                // Output is a header line at margin, then, for each item numbered from 0, an "Item
                // n" line at margin plus two spaces, followed by the item's dump prefixed with
                // margin plus two spaces and called with margin plus four. With margin "" and two
                // items, the lines run "MaskSubtractionSequence", "  Item 0", the first dump, "
                // Item 1", the second dump.
                StringBuilder sb = new StringBuilder();
                sb.Append(margin + "MaskSubtractionSequence" + "\r\n");
                int iItem = 0;
                foreach (Item item in m_Items)
                {
                    sb.Append(margin + "  " + "Item " + iItem.ToString() + "\r\n");
                    ++iItem;
                    sb.Append(margin + "  " + item.Dump(margin + "    "));
                }
                return sb.ToString();
            }
            catch (Exception e)
            {
                // Errors are logged only when the Error level is enabled, and the fixed string
                // below replaces any partial output.
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                {
                    LogMsg.Error(LogInfo.Subsystem, e);
                }
            }
            return "*** Dump Error ***";
        }

        public void Validate()
        {
            // The count is read once before the loop, and each item is reached through the
            // bounds-checked indexer.
            int iCount = m_Items.Count;
            for (int i = 0; i < iCount; ++i)
            {
                this[i].Validate();
            }
        }

        /// <summary>
        /// Appends one new Item per nested Sequence without clearing first, so a collection holding
        /// two items that reads an SQ of three ends with five.
        /// </summary>
        public void Read(SQ inputSq)
        {
            Item item;
            foreach (LorbeRio.Common.Lib.DataElement.Sequence seq in inputSq)
            {
                item = new Item();
                item.Read(seq);
                m_Items.Add(item);
            }
        }

        /// <summary>
        /// Items are written in list order, each as its own nested Sequence in outputSq.
        /// </summary>
        public void Write(SQ outputSq)
        {
            foreach (Item item in m_Items)
            {
                item.Write(outputSq);
            }
        }

        /// <summary>
        /// Always adds an SQ tagged MaskSubtractionSequence to outputMsg, even with zero items, so
        /// any choice to omit an empty sequence must be made before this call.
        /// </summary>
        public void Write(DataElement.Sequence outputMsg)
        {
            SQ seq = new SQ((DicomTag)DicomTag.MaskSubtractionSequence);
            Write(seq);
            outputMsg.Add(seq, DataElement.Sequence.DupFlag.Replace);
        }

        /// <summary>
        /// Appends copies to whatever the target already holds rather than replacing it: a target
        /// with two items, copied into from a collection of three, ends with five.
        /// </summary>
        public Collection CopyTo(Collection to)
        {
            foreach (Item item in m_Items)
            {
                to.m_Items.Add((object)item.Copy());
            }

            return to;
        }

        /// <summary>
        /// The new collection starts empty with Mandatory Unspecified, so the result holds only the
        /// copied items and the default setting.
        /// </summary>
        public Collection Copy()
        {
            return CopyTo(new Collection());
        }
        /// <summary>
        /// Removes all items but keeps the Mandatory setting.
        /// </summary>
        public void Clear() {
            m_Items.Clear();
        }

        /// <summary>
        /// Supports foreach through C#'s pattern-based GetEnumerator, MoveNext and Current lookup;
        /// Collection implements no IEnumerable, so APIs that require that interface cannot take
        /// it.
        /// </summary>
        public Enumerator GetEnumerator()
        {
            return new Enumerator(this);
        }

        public class Enumerator {
            /// <summary>
            /// Starts at -1 so the first MoveNext lands on item 0.
            /// </summary>
            private int nIndex;
            private Collection m_Collection;

            public Enumerator(Collection collection)
            {
                m_Collection = collection;
                nIndex = -1;
            }

            /// <summary>
            /// Compares against the live Count, so items appended during a foreach are also
            /// visited; there is no Reset.
            /// </summary>
            public bool MoveNext()
            {
                ++nIndex;
                return (nIndex < m_Collection.Count);
            }

            public Item Current
            {
                // Goes through the checked indexer, so reading Current before the first MoveNext,
                // or after MoveNext has returned false, throws ArgumentOutOfRangeException.
                get { return m_Collection[nIndex]; }
            }
        }

    }
}
