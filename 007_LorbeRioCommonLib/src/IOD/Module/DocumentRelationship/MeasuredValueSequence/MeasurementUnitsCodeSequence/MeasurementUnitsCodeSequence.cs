/*
 * Represents one coded entry as ten typed DICOM data elements, all from group 0008, plus a
 * Collection that holds such entries as the items of one sequence. Item builds every element in
 * Create, fills them from a parsed Sequence through Read, and writes them back through DoWrite,
 * which respects each element's Mandatory setting. Collection turns each sequence entry into a new
 * Item on Read, and on Write gathers every Item into a fresh SQ tagged (0040,08EA) that it adds to
 * an outer message. Copy on either class rebuilds the data with each element's own Copy.
 */
using System;
using System.Collections;
using System.Text;

using LorbeRio.Common.Lib.DataElement;

using LOG =LorbeRio.Logger;
using Log = LorbeRio.Logger.LogMsg;

namespace LorbeRio.Common.Lib.IOD.Module.DocumentRelationship.MeasuredValueSequence.MeasurementUnitsCodeSequence
{
   // MeasurementUnitsCodeSequence
   public class Item : ItemBase
   {
       // Properties

       private DataElement.SH m_CodeValue;
       /// <summary>
       /// Backing element for tag (0008,0100), created in Create. The getter hands out the live
       /// object, so changing its values or Mandatory through it changes this Item. A later CopyTo
       /// that targets this Item assigns a new object to the field, and references taken before
       /// that no longer track the Item.
       /// </summary>
       public DataElement.SH CodeValue
       {
            get { return m_CodeValue; }  
       }
        /// <summary>
        /// Replaces whatever the element held with a single value. It empties the element, sets
        /// Count to 1, then stores the value at index 0, so afterwards Count is 1 even if the
        /// element held several values before.
        /// </summary>
        public void Set_CodeValue(string value)
        {
            m_CodeValue.Empty();
            m_CodeValue.Count = 1;
            m_CodeValue[0] = value;

        }
        /// <summary>
        /// Returns the first value, or the caller's fallback when Count is 0. For example, on a
        /// freshly constructed Item, GetFirst_CodeValue("none") returns "none".
        /// </summary>
        public string GetFirst_CodeValue(string defaultValue)
        {
            if (m_CodeValue.Count == 0)
            {
                return defaultValue;
            }
            else
            {
                return m_CodeValue[0];
            }

        }
        /// <summary>
        /// Throwing variant for callers that treat an absent value as an error. It raises
        /// ApplicationException when Count is 0 and does not fall back to any default.
        /// </summary>
        public string GetFirst_CodeValue()
        {
            if (m_CodeValue.Count == 0)
            {
                throw new ApplicationException("CodeValue is empty");
            }
            return m_CodeValue[0];

        }
        /// <summary>
        /// Same get, set and first-value pattern as CodeValue, stored as an SH element under tag
        /// (0008,0102).
        /// </summary>
        private DataElement.SH m_CodingSchemeDesignator;
       public DataElement.SH CodingSchemeDesignator
       {
            get { return m_CodingSchemeDesignator; }  
       }
        public void Set_CodingSchemeDesignator(string value)
        {
            m_CodingSchemeDesignator.Empty();
            m_CodingSchemeDesignator.Count = 1;
            m_CodingSchemeDesignator[0] = value;

        }
        public string GetFirst_CodingSchemeDesignator(string defaultValue)
        {
            if (m_CodingSchemeDesignator.Count == 0)
            {
                return defaultValue;
            }
            else
            {
                return m_CodingSchemeDesignator[0];
            }

        }
        public string GetFirst_CodingSchemeDesignator()
        {
            if (m_CodingSchemeDesignator.Count == 0)
            {
                throw new ApplicationException("CodingSchemeDesignator is empty");
            }
            return m_CodingSchemeDesignator[0];

        }
        private DataElement.SH m_CodingSchemeVersion;
       public DataElement.SH CodingSchemeVersion
       {
            get { return m_CodingSchemeVersion; }  
       }
        public void Set_CodingSchemeVersion(string value)
        {
            m_CodingSchemeVersion.Empty();
            m_CodingSchemeVersion.Count = 1;
            m_CodingSchemeVersion[0] = value;

        }
        public string GetFirst_CodingSchemeVersion(string defaultValue)
        {
            if (m_CodingSchemeVersion.Count == 0)
            {
                return defaultValue;
            }
            else
            {
                return m_CodingSchemeVersion[0];
            }

        }
        public string GetFirst_CodingSchemeVersion()
        {
            if (m_CodingSchemeVersion.Count == 0)
            {
                throw new ApplicationException("CodingSchemeVersion is empty");
            }
            return m_CodingSchemeVersion[0];

        }
        /// <summary>
        /// Stored as an LO rather than an SH element under tag (0008,0104). Its accessors still
        /// take and return plain strings.
        /// </summary>
        private DataElement.LO m_CodeMeaning;
       public DataElement.LO CodeMeaning
       {
            get { return m_CodeMeaning; }  
       }
        public void Set_CodeMeaning(string value)
        {
            m_CodeMeaning.Empty();
            m_CodeMeaning.Count = 1;
            m_CodeMeaning[0] = value;

        }
        public string GetFirst_CodeMeaning(string defaultValue)
        {
            if (m_CodeMeaning.Count == 0)
            {
                return defaultValue;
            }
            else
            {
                return m_CodeMeaning[0];
            }

        }
        public string GetFirst_CodeMeaning()
        {
            if (m_CodeMeaning.Count == 0)
            {
                throw new ApplicationException("CodeMeaning is empty");
            }
            return m_CodeMeaning[0];

        }
        /// <summary>
        /// CS element under tag (0008,010F). The read and write paths treat it like the other
        /// string-valued elements.
        /// </summary>
        private DataElement.CS m_ContextIdentifier;
       public DataElement.CS ContextIdentifier
       {
            get { return m_ContextIdentifier; }  
       }
        public void Set_ContextIdentifier(string value)
        {
            m_ContextIdentifier.Empty();
            m_ContextIdentifier.Count = 1;
            m_ContextIdentifier[0] = value;

        }
        public string GetFirst_ContextIdentifier(string defaultValue)
        {
            if (m_ContextIdentifier.Count == 0)
            {
                return defaultValue;
            }
            else
            {
                return m_ContextIdentifier[0];
            }

        }
        public string GetFirst_ContextIdentifier()
        {
            if (m_ContextIdentifier.Count == 0)
            {
                throw new ApplicationException("ContextIdentifier is empty");
            }
            return m_ContextIdentifier[0];

        }
        private DataElement.CS m_MappingResource;
       public DataElement.CS MappingResource
       {
            get { return m_MappingResource; }  
       }
        public void Set_MappingResource(string value)
        {
            m_MappingResource.Empty();
            m_MappingResource.Count = 1;
            m_MappingResource[0] = value;

        }
        public string GetFirst_MappingResource(string defaultValue)
        {
            if (m_MappingResource.Count == 0)
            {
                return defaultValue;
            }
            else
            {
                return m_MappingResource[0];
            }

        }
        public string GetFirst_MappingResource()
        {
            if (m_MappingResource.Count == 0)
            {
                throw new ApplicationException("MappingResource is empty");
            }
            return m_MappingResource[0];

        }
        /// <summary>
        /// DT element under tag (0008,0106). Unlike the string-valued fields, its setter and
        /// getters exchange DataElement.DicomDateTime values, and the defaulting getter needs a
        /// DicomDateTime fallback.
        /// </summary>
        private DataElement.DT m_ContextGroupVersion;
       public DataElement.DT ContextGroupVersion
       {
            get { return m_ContextGroupVersion; }  
       }
        /// <summary>
        /// Replaces any existing values with one DicomDateTime, following the same empty, Count =
        /// 1, then store-at-index-0 order as the string setters.
        /// </summary>
        public void Set_ContextGroupVersion(DataElement.DicomDateTime value)
        {
            m_ContextGroupVersion.Empty();
            m_ContextGroupVersion.Count = 1;
            m_ContextGroupVersion[0] = value;

        }
        public DataElement.DicomDateTime GetFirst_ContextGroupVersion(DataElement.DicomDateTime defaultValue)
        {
            if (m_ContextGroupVersion.Count == 0)
            {
                return defaultValue;
            }
            else
            {
                return m_ContextGroupVersion[0];
            }

        }
        public DataElement.DicomDateTime GetFirst_ContextGroupVersion()
        {
            if (m_ContextGroupVersion.Count == 0)
            {
                throw new ApplicationException("ContextGroupVersion is empty");
            }
            return m_ContextGroupVersion[0];

        }
        private DataElement.CS m_ContextGroupExtensionFlag;
       public DataElement.CS ContextGroupExtensionFlag
       {
            get { return m_ContextGroupExtensionFlag; }  
       }
        public void Set_ContextGroupExtensionFlag(string value)
        {
            m_ContextGroupExtensionFlag.Empty();
            m_ContextGroupExtensionFlag.Count = 1;
            m_ContextGroupExtensionFlag[0] = value;

        }
        public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
        {
            if (m_ContextGroupExtensionFlag.Count == 0)
            {
                return defaultValue;
            }
            else
            {
                return m_ContextGroupExtensionFlag[0];
            }

        }
        public string GetFirst_ContextGroupExtensionFlag()
        {
            if (m_ContextGroupExtensionFlag.Count == 0)
            {
                throw new ApplicationException("ContextGroupExtensionFlag is empty");
            }
            return m_ContextGroupExtensionFlag[0];

        }
        /// <summary>
        /// Second DT field, under tag (0008,0107), with the same DicomDateTime-based accessors as
        /// ContextGroupVersion.
        /// </summary>
        private DataElement.DT m_ContextGroupLocalVersion;
       public DataElement.DT ContextGroupLocalVersion
       {
            get { return m_ContextGroupLocalVersion; }  
       }
        public void Set_ContextGroupLocalVersion(DataElement.DicomDateTime value)
        {
            m_ContextGroupLocalVersion.Empty();
            m_ContextGroupLocalVersion.Count = 1;
            m_ContextGroupLocalVersion[0] = value;

        }
        public DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion(DataElement.DicomDateTime defaultValue)
        {
            if (m_ContextGroupLocalVersion.Count == 0)
            {
                return defaultValue;
            }
            else
            {
                return m_ContextGroupLocalVersion[0];
            }

        }
        public DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion()
        {
            if (m_ContextGroupLocalVersion.Count == 0)
            {
                throw new ApplicationException("ContextGroupLocalVersion is empty");
            }
            return m_ContextGroupLocalVersion[0];

        }
        /// <summary>
        /// UI element under tag (0008,010D), accessed as a plain string like the SH, LO and CS
        /// fields.
        /// </summary>
        private DataElement.UI m_ContextGroupExtensionCreatorUID;
       public DataElement.UI ContextGroupExtensionCreatorUID
       {
            get { return m_ContextGroupExtensionCreatorUID; }  
       }
        public void Set_ContextGroupExtensionCreatorUID(string value)
        {
            m_ContextGroupExtensionCreatorUID.Empty();
            m_ContextGroupExtensionCreatorUID.Count = 1;
            m_ContextGroupExtensionCreatorUID[0] = value;

        }
        public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
        {
            if (m_ContextGroupExtensionCreatorUID.Count == 0)
            {
                return defaultValue;
            }
            else
            {
                return m_ContextGroupExtensionCreatorUID[0];
            }

        }
        public string GetFirst_ContextGroupExtensionCreatorUID()
        {
            if (m_ContextGroupExtensionCreatorUID.Count == 0)
            {
                throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");
            }
            return m_ContextGroupExtensionCreatorUID[0];

        }

        // Constructor(s)
       public Item()
       {
            // Create must run before anything else. Every accessor, Read, DoWrite and Validate
            // dereference the element fields without null checks.
            Create();
       }

       // Methods -- public

        private void Create()
        {

            // Binds each element to its fixed group 0008 tag and marks it Optional. Because of
            // that, DoWrite skips an element until a value is set, unless its Mandatory is later
            // changed to ReqEmpty or DontSend.
            m_CodeValue = new DataElement.SH(new DataElement.DicomTag((ushort)0x0008,(ushort)0x0100));
            m_CodeValue.Mandatory = DataElement.Mandatories.Optional;

            m_CodingSchemeDesignator = new DataElement.SH(new DataElement.DicomTag((ushort)0x0008,(ushort)0x0102));
            m_CodingSchemeDesignator.Mandatory = DataElement.Mandatories.Optional;

            m_CodingSchemeVersion = new DataElement.SH(new DataElement.DicomTag((ushort)0x0008,(ushort)0x0103));
            m_CodingSchemeVersion.Mandatory = DataElement.Mandatories.Optional;

            m_CodeMeaning = new DataElement.LO(new DataElement.DicomTag((ushort)0x0008,(ushort)0x0104));
            m_CodeMeaning.Mandatory = DataElement.Mandatories.Optional;

            m_ContextIdentifier = new DataElement.CS(new DataElement.DicomTag((ushort)0x0008,(ushort)0x010f));
            m_ContextIdentifier.Mandatory = DataElement.Mandatories.Optional;

            m_MappingResource = new DataElement.CS(new DataElement.DicomTag((ushort)0x0008,(ushort)0x0105));
            m_MappingResource.Mandatory = DataElement.Mandatories.Optional;

            m_ContextGroupVersion = new DataElement.DT(new DataElement.DicomTag((ushort)0x0008,(ushort)0x0106));
            m_ContextGroupVersion.Mandatory = DataElement.Mandatories.Optional;

            m_ContextGroupExtensionFlag = new DataElement.CS(new DataElement.DicomTag((ushort)0x0008,(ushort)0x010b));
            m_ContextGroupExtensionFlag.Mandatory = DataElement.Mandatories.Optional;

            m_ContextGroupLocalVersion = new DataElement.DT(new DataElement.DicomTag((ushort)0x0008,(ushort)0x0107));
            m_ContextGroupLocalVersion.Mandatory = DataElement.Mandatories.Optional;

            m_ContextGroupExtensionCreatorUID = new DataElement.UI(new DataElement.DicomTag((ushort)0x0008,(ushort)0x010d));
            m_ContextGroupExtensionCreatorUID.Mandatory = DataElement.Mandatories.Optional;

        }

       /// <summary>
       /// Write message block
       /// </summary>
       /// <param name="outputSq">Message block writer</param>
       public void Write(DataElement.SQ outputSq)
       {
           // Each call appends a new item to the given SQ and fills it. Writing the same Item
           // twice therefore produces two items in the sequence.
           DataElement.Sequence item = outputSq.AddItem();
           DoWrite(item);
       }

       public string Dump(string margin)
       {
           return "Unimplemented";

       }
       public Item CopyTo(Item to)
       {
            // Overwrites all ten fields of the target with copies of this Item's elements and
            // returns the target, so CopyTo(x) and x are the same object. The casts rely on each
            // element's Copy returning its own concrete type.
            to.m_CodeValue = (DataElement.SH)m_CodeValue.Copy();
            to.m_CodingSchemeDesignator = (DataElement.SH)m_CodingSchemeDesignator.Copy();
            to.m_CodingSchemeVersion = (DataElement.SH)m_CodingSchemeVersion.Copy();
            to.m_CodeMeaning = (DataElement.LO)m_CodeMeaning.Copy();
            to.m_ContextIdentifier = (DataElement.CS)m_ContextIdentifier.Copy();
            to.m_MappingResource = (DataElement.CS)m_MappingResource.Copy();
            to.m_ContextGroupVersion = (DataElement.DT)m_ContextGroupVersion.Copy();
            to.m_ContextGroupExtensionFlag = (DataElement.CS)m_ContextGroupExtensionFlag.Copy();
            to.m_ContextGroupLocalVersion = (DataElement.DT)m_ContextGroupLocalVersion.Copy();
            to.m_ContextGroupExtensionCreatorUID = (DataElement.UI)m_ContextGroupExtensionCreatorUID.Copy();
           return to;
       }
       public object Copy()
       {
           // Builds a fresh Item, whose constructor first creates default elements, then
           // overwrites them through CopyTo. The result is returned as object, so callers must
           // cast it to Item.
           return CopyTo(new Item());
       }

       public void DoWrite(DataElement.Sequence outputMsg)
       {

           // For each of the ten elements, in the order checked here, DontSend always suppresses
           // the element. ReqEmpty writes it even when it has no values, and any other setting
           // writes it only when Count is above 0. For example, an Optional element with Count 0
           // is left out, while the same element marked ReqEmpty is added with no values.
           if (m_CodeValue.Mandatory != DataElement.Mandatories.DontSend)
           {
               if (m_CodeValue.Mandatory == DataElement.Mandatories.ReqEmpty || m_CodeValue.Count > 0)
               {
                   // The element is added with DupFlag.Replace rather than merged. The object
                   // passed is this Item's own element instance.
                   outputMsg.Add(m_CodeValue, DataElement.Sequence.DupFlag.Replace);
               }
           }
           if (m_CodingSchemeDesignator.Mandatory != DataElement.Mandatories.DontSend)
           {
               if (m_CodingSchemeDesignator.Mandatory == DataElement.Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0)
               {
                   outputMsg.Add(m_CodingSchemeDesignator, DataElement.Sequence.DupFlag.Replace);
               }
           }
           if (m_CodingSchemeVersion.Mandatory != DataElement.Mandatories.DontSend)
           {
               if (m_CodingSchemeVersion.Mandatory == DataElement.Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0)
               {
                   outputMsg.Add(m_CodingSchemeVersion, DataElement.Sequence.DupFlag.Replace);
               }
           }
           if (m_CodeMeaning.Mandatory != DataElement.Mandatories.DontSend)
           {
               if (m_CodeMeaning.Mandatory == DataElement.Mandatories.ReqEmpty || m_CodeMeaning.Count > 0)
               {
                   outputMsg.Add(m_CodeMeaning, DataElement.Sequence.DupFlag.Replace);
               }
           }
           if (m_ContextIdentifier.Mandatory != DataElement.Mandatories.DontSend)
           {
               if (m_ContextIdentifier.Mandatory == DataElement.Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0)
               {
                   outputMsg.Add(m_ContextIdentifier, DataElement.Sequence.DupFlag.Replace);
               }
           }
           if (m_MappingResource.Mandatory != DataElement.Mandatories.DontSend)
           {
               if (m_MappingResource.Mandatory == DataElement.Mandatories.ReqEmpty || m_MappingResource.Count > 0)
               {
                   outputMsg.Add(m_MappingResource, DataElement.Sequence.DupFlag.Replace);
               }
           }
           if (m_ContextGroupVersion.Mandatory != DataElement.Mandatories.DontSend)
           {
               if (m_ContextGroupVersion.Mandatory == DataElement.Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0)
               {
                   outputMsg.Add(m_ContextGroupVersion, DataElement.Sequence.DupFlag.Replace);
               }
           }
           if (m_ContextGroupExtensionFlag.Mandatory != DataElement.Mandatories.DontSend)
           {
               if (m_ContextGroupExtensionFlag.Mandatory == DataElement.Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0)
               {
                   outputMsg.Add(m_ContextGroupExtensionFlag, DataElement.Sequence.DupFlag.Replace);
               }
           }
           if (m_ContextGroupLocalVersion.Mandatory != DataElement.Mandatories.DontSend)
           {
               if (m_ContextGroupLocalVersion.Mandatory == DataElement.Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0)
               {
                   outputMsg.Add(m_ContextGroupLocalVersion, DataElement.Sequence.DupFlag.Replace);
               }
           }
           if (m_ContextGroupExtensionCreatorUID.Mandatory != DataElement.Mandatories.DontSend)
           {
               if (m_ContextGroupExtensionCreatorUID.Mandatory == DataElement.Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0)
               {
                   outputMsg.Add(m_ContextGroupExtensionCreatorUID, DataElement.Sequence.DupFlag.Replace);
               }
           }
       }


       private void ReadGroup0008(DataElement.Group group)
       {
            // Dispatches on the element number only. Read routes just group 0008 here, so the
            // group part of the tag is already fixed.
            foreach (DataElement.DataElementBase dataElement in group)
            {
                ushort element = dataElement.Tag.Element;
                // Element numbers outside these ten cases fall through the switch and are silently
                // ignored, and the matching fields keep whatever they held before.
                switch (element)
                {
                    case 0x0100:
                        {   Type[] typeCheck = new Type[] { typeof(DataElement.SH) };
                            // The typeCheck array lists the single element class accepted for this
                            // tag. SetDataElement receives it along with the field by ref, so the
                            // field can be reassigned from the incoming element.
                            SetDataElement(ref m_CodeValue, dataElement, typeCheck);
                            break;
                        }
                    case 0x0102:
                        {   Type[] typeCheck = new Type[] { typeof(DataElement.SH) };
                            SetDataElement(ref m_CodingSchemeDesignator, dataElement, typeCheck);
                            break;
                        }
                    case 0x0103:
                        {   Type[] typeCheck = new Type[] { typeof(DataElement.SH) };
                            SetDataElement(ref m_CodingSchemeVersion, dataElement, typeCheck);
                            break;
                        }
                    case 0x0104:
                        {   Type[] typeCheck = new Type[] { typeof(DataElement.LO) };
                            SetDataElement(ref m_CodeMeaning, dataElement, typeCheck);
                            break;
                        }
                    case 0x010f:
                        {   Type[] typeCheck = new Type[] { typeof(DataElement.CS) };
                            SetDataElement(ref m_ContextIdentifier, dataElement, typeCheck);
                            break;
                        }
                    case 0x0105:
                        {   Type[] typeCheck = new Type[] { typeof(DataElement.CS) };
                            SetDataElement(ref m_MappingResource, dataElement, typeCheck);
                            break;
                        }
                    case 0x0106:
                        {   Type[] typeCheck = new Type[] { typeof(DataElement.DT) };
                            SetDataElement(ref m_ContextGroupVersion, dataElement, typeCheck);
                            break;
                        }
                    case 0x010b:
                        {   Type[] typeCheck = new Type[] { typeof(DataElement.CS) };
                            SetDataElement(ref m_ContextGroupExtensionFlag, dataElement, typeCheck);
                            break;
                        }
                    case 0x0107:
                        {   Type[] typeCheck = new Type[] { typeof(DataElement.DT) };
                            SetDataElement(ref m_ContextGroupLocalVersion, dataElement, typeCheck);
                            break;
                        }
                    case 0x010d:
                        {   Type[] typeCheck = new Type[] { typeof(DataElement.UI) };
                            SetDataElement(ref m_ContextGroupExtensionCreatorUID, dataElement, typeCheck);
                            break;
                        }
            }
          
            }
       }

       public void Read(DataElement.Sequence inputMsg)
       {
           foreach (DataElement.Group group in inputMsg)
           {
               ushort groupNumber = group.GroupNumber;
               switch (groupNumber)
               {
                   case 0x0008:
                       ReadGroup0008(group);
                       break;

               }
           }
       }
       /// <summary>
       /// Runs ValidateCount on every one of the ten elements in turn. Any failure it reports
       /// surfaces from the first element that fails.
       /// </summary>
       public void Validate()
       {
            // DataElement
            m_CodeValue.ValidateCount();
            m_CodingSchemeDesignator.ValidateCount();
            m_CodingSchemeVersion.ValidateCount();
            m_CodeMeaning.ValidateCount();
            m_ContextIdentifier.ValidateCount();
            m_MappingResource.ValidateCount();
            m_ContextGroupVersion.ValidateCount();
            m_ContextGroupExtensionFlag.ValidateCount();
            m_ContextGroupLocalVersion.ValidateCount();
            m_ContextGroupExtensionCreatorUID.ValidateCount();
       }

   }
   /// <summary>
   /// Ordered list of Items forming one sequence. Reading appends Items, writing emits them in list
   /// order, and the indexer, Count and the custom Enumerator give access to them by position.
   /// </summary>
   public class Collection
   {
      /// <summary>
      /// Untyped ArrayList whose entries are treated as Item. The indexer, Dump, Validate and Write
      /// all cast or enumerate as Item, so entries must be Items.
      /// </summary>
      private ArrayList m_Items = new ArrayList();
       public Item this [int index]
      {
          get
          {
              // Valid indices run from 0 to Count - 1. Anything outside that range, including any
              // index on an empty collection, throws ArgumentOutOfRangeException with a message
              // naming the index.
              if (index < 0 || index >= m_Items.Count)
              {
                  string indexString = string.Format("Sequence MeasurementUnitsCodeSequence element #{0} does not exist", index.ToString());
                  throw new ArgumentOutOfRangeException("index", index, indexString);
              }
              return (Item)m_Items[index];
              
          }
          set
          {
              // The setter only replaces an existing slot and cannot grow the list. Index Count
              // therefore throws, so new entries must go through Append.
              if (index < 0 || index >= m_Items.Count)
              {
                  string indexString = string.Format("Sequence MeasurementUnitsCodeSequence element #{0} does not exist", index.ToString());
                  throw new ArgumentOutOfRangeException("index", index, indexString);
              }
              m_Items[index] = value;
          }
      }

      /// <summary>
      /// Starts as Unspecified and is simply stored for callers to read or set.
      /// </summary>
      private DataElement.Mandatories m_Mandatory = DataElement.Mandatories.Unspecified;
       public DataElement.Mandatories  Mandatory
      {
            get { return m_Mandatory; }
            set { m_Mandatory = value; }  
      }
      

       // Methods



       public Item Append()
      {
          // Appends a default Item, with all ten elements empty and Optional, and returns that
          // same instance. The caller fills it in place after adding it.
          Item value = new Item();
          return Append(value);
      }
      public Item  Append(Item value)
      {
          // ArrayList.Add stores the reference, so later changes to value are visible through the
          // collection.
          m_Items.Add(value);
          return value;
      }
      public int Count
      {
          get { return m_Items.Count; }
      }
      public string Dump(string margin)
      {
          try
           {
               StringBuilder sb = new StringBuilder();
               sb.Append(margin + "MeasurementUnitsCodeSequence" + "\r\n");
               int index = 0;
               // Numbers items from 0 in list order, so the first entry is labelled "Item 0".
               foreach (Item item in m_Items)
               {
                   sb.Append(margin + "  Item " + index.ToString() + "\r\n");
                   index++;
                   sb.Append(margin + "  " + item.Dump(margin + "    "));
               }
               return sb.ToString();
           }
           catch (Exception e)
           {
               // Any exception raised while building the text is logged at Error level when that
               // level is enabled. The method then returns a fixed marker string instead of
               // rethrowing.
               if (LogInfo.Subsystem.CheckLevel(LOG.LogLevel.Error))
               {
                   Log.Error(LogInfo.Subsystem, e);
               }
               return "*** Dump Error ***";
           }
        }

      public void Validate()
      {
          int count = m_Items.Count;
          // Validates items in list order through the range-checked indexer. An empty collection
          // passes without doing anything.
          for (int index = 0; index < count; index++)
          {
              Item childMacro = (Item)this[index];

              childMacro.Validate();
          }
      }
      public void Read(DataElement.SQ inputSq)
      {
          // Each entry of the input SQ becomes a new Item appended after any existing ones. The
          // method does not clear the list, so reading twice doubles the entries.
          foreach (DataElement.Sequence dataElement in inputSq)
          {
              Item item = new Item();
              item.Read(dataElement);
              m_Items.Add(item);
          }
      }
       public void Write(DataElement.SQ outputSq)
       {
           // Each Item appends its own new item to outputSq, so the SQ ends up with one item per
           // entry, in list order.
           foreach (Item macro in m_Items)
           {
               macro.Write(outputSq);
           }
       }
       /// <summary>
       /// Write sequence block.
       /// </summary>
       /// <param name="outputMsg">Dicom sequence writer.</param>
       public void Write(DataElement.Sequence outputMsg)
       {
           // Always builds a fresh SQ with tag (0040,08EA), even when the collection is empty. In
           // that case an SQ with no items is still added to outputMsg.
           DataElement.SQ seq = new DataElement.SQ(new DataElement.DicomTag((ushort)0x0040,(ushort)0x08ea));
           Write(seq);
           // The whole sequence is added with DupFlag.Replace after all items have been written
           // into it.
           outputMsg.Add(seq, DataElement.Sequence.DupFlag.Replace);
       }
      public Collection CopyTo(Collection to)
      {
          // Appends deep copies made by Item.Copy to the target's existing entries rather than
          // replacing them. For example, a target holding 2 items ends with 5 after copying a
          // 3-item source.
          foreach (Item item in m_Items)
          {
              to.m_Items.Add(item.Copy());
          }
          return to;
      }
      public Collection Copy()
      {
          // Copying into a new, empty Collection yields exactly this collection's items. The
          // Mandatory setting stays at Unspecified in the copy, because CopyTo copies only the
          // items.
          return CopyTo(new Collection());
      }
      public void Clear()
      {
          // Removes all entries. Mandatory keeps its current value.
          m_Items.Clear();
      }
       /// <summary>
       /// A public GetEnumerator returning a type that has MoveNext and Current is enough for
       /// foreach over a Collection, with each element typed as Item.
       /// </summary>
       public Enumerator GetEnumerator()
      {
          return new Enumerator(this);
      }

      /// <summary>
      /// Forward-only cursor over a live Collection. It reads Count on every MoveNext, so items
      /// appended during iteration are also visited.
      /// </summary>
      public class Enumerator
      {
          private int nIndex;
          private Collection m_Collection;
          public Enumerator(Collection collection)
          {
              m_Collection = collection;
              // Starting at -1 means the first MoveNext lands on index 0. On an empty collection
              // that first MoveNext returns false.
              nIndex = -1;
          }
          public bool MoveNext()
          {
              nIndex++;
              return (nIndex < m_Collection.Count);
          }
          public Item Current
          {
              // Goes through the range-checked indexer. Reading Current before the first MoveNext,
              // or after MoveNext has returned false, throws ArgumentOutOfRangeException.
              get { return m_Collection[nIndex]; }
          }
      }
   }
}
