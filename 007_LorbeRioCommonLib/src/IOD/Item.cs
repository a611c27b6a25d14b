/*
 * Models one measuring-units sequence item as ten single-valued data elements and wraps a list of
 * such items in a Collection. The Item constructor builds each element with its tag and Optional
 * status. Read fills the elements from group 8 of one input sequence entry, DoWrite writes back
 * those that have values or are marked ReqEmpty, and Validate checks each element's value count.
 * The Collection reads one Item per entry of an input sequence element and writes them under its
 * own sequence tag in list order. It also offers a bounds-checked indexer, copying and an
 * index-based enumerator.
 */
using System;
using System.Text;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;
using DT = LorbeRio.Common.Lib.DataElement.DT;
using TM = LorbeRio.Common.Lib.DataElement.TM;
using DA = LorbeRio.Common.Lib.DataElement.DA;
using AS = LorbeRio.Common.Lib.DataElement.AS;
using US = LorbeRio.Common.Lib.DataElement.US;
using SS = LorbeRio.Common.Lib.DataElement.SS;
using UI = LorbeRio.Common.Lib.DataElement.UI;
using CS = LorbeRio.Common.Lib.DataElement.CS;
using LO = LorbeRio.Common.Lib.DataElement.LO;
using SH = LorbeRio.Common.Lib.DataElement.SH;
using LT = LorbeRio.Common.Lib.DataElement.LT;
using FD = LorbeRio.Common.Lib.DataElement.FD;
using FL = LorbeRio.Common.Lib.DataElement.FL;
namespace LorbeRio.Common.Lib.IOD
{
namespace Module.BillingAndMaterialManagementCodesModule.FilmConsumptionSequence.QuantitySequence.MeasuringUnitsSequence
{
    public class Item: ItemBase
    {
        /// <summary>
        /// CopyTo assigns new objects to these fields on the target, so an element fetched from the
        /// target's property before a copy is no longer the one that item reads, writes or
        /// validates.
        /// </summary>
        private SH m_CodeValue;
        public SH CodeValue { get { return m_CodeValue; } }
        /// <summary>
        /// Empties the element, sets its count to one and stores the value at index 0, so
        /// afterwards it holds exactly this one value whatever it held before.
        /// </summary>
        public void Set_CodeValue(string value)
        {
            m_CodeValue.Empty();
            m_CodeValue.Count = 1;
            m_CodeValue[0] = value;
        }
        /// <summary>
        /// Returns defaultValue only when the element has no values; otherwise it returns the value
        /// at index 0, so with values A and B it gives A and ignores B.
        /// </summary>
        public string GetFirst_CodeValue(string defaultValue)
        {
            if( m_CodeValue.Count == 0 )
                return defaultValue;
            return m_CodeValue[0];
        }
        /// <summary>
        /// Throws ApplicationException naming the element when it holds no values; use the overload
        /// with a default when absence is an expected case.
        /// </summary>
        public string GetFirst_CodeValue()
        {
            if( m_CodeValue.Count == 0 )
                throw new System.ApplicationException("CodeValue is empty");
            return m_CodeValue[0];
        }
        private SH m_CodingSchemeDesignator;
        public SH CodingSchemeDesignator { get { return m_CodingSchemeDesignator; } }
        public void Set_CodingSchemeDesignator(string value)
        {
            m_CodingSchemeDesignator.Empty();
            m_CodingSchemeDesignator.Count = 1;
            m_CodingSchemeDesignator[0] = value;
        }
        public string GetFirst_CodingSchemeDesignator(string defaultValue)
        {
            if( m_CodingSchemeDesignator.Count == 0 )
                return defaultValue;
            return m_CodingSchemeDesignator[0];
        }
        public string GetFirst_CodingSchemeDesignator()
        {
            if( m_CodingSchemeDesignator.Count == 0 )
                throw new System.ApplicationException("CodingSchemeDesignator is empty");
            return m_CodingSchemeDesignator[0];
        }
        private SH m_CodingSchemeVersion;
        public SH CodingSchemeVersion { get { return m_CodingSchemeVersion; } }
        public void Set_CodingSchemeVersion(string value)
        {
            m_CodingSchemeVersion.Empty();
            m_CodingSchemeVersion.Count = 1;
            m_CodingSchemeVersion[0] = value;
        }
        public string GetFirst_CodingSchemeVersion(string defaultValue)
        {
            if( m_CodingSchemeVersion.Count == 0 )
                return defaultValue;
            return m_CodingSchemeVersion[0];
        }
        public string GetFirst_CodingSchemeVersion()
        {
            if( m_CodingSchemeVersion.Count == 0 )
                throw new System.ApplicationException("CodingSchemeVersion is empty");
            return m_CodingSchemeVersion[0];
        }
        private LO m_CodeMeaning;
        public LO CodeMeaning { get { return m_CodeMeaning; } }
        public void Set_CodeMeaning(string value)
        {
            m_CodeMeaning.Empty();
            m_CodeMeaning.Count = 1;
            m_CodeMeaning[0] = value;
        }
        public string GetFirst_CodeMeaning(string defaultValue)
        {
            if( m_CodeMeaning.Count == 0 )
                return defaultValue;
            return m_CodeMeaning[0];
        }
        public string GetFirst_CodeMeaning()
        {
            if( m_CodeMeaning.Count == 0 )
                throw new System.ApplicationException("CodeMeaning is empty");
            return m_CodeMeaning[0];
        }
        private CS m_ContextIdentifier;
        public CS ContextIdentifier { get { return m_ContextIdentifier; } }
        public void Set_ContextIdentifier(string value)
        {
            m_ContextIdentifier.Empty();
            m_ContextIdentifier.Count = 1;
            m_ContextIdentifier[0] = value;
        }
        public string GetFirst_ContextIdentifier(string defaultValue)
        {
            if( m_ContextIdentifier.Count == 0 )
                return defaultValue;
            return m_ContextIdentifier[0];
        }
        public string GetFirst_ContextIdentifier()
        {
            if( m_ContextIdentifier.Count == 0 )
                throw new System.ApplicationException("ContextIdentifier is empty");
            return m_ContextIdentifier[0];
        }
        private CS m_MappingResource;
        public CS MappingResource { get { return m_MappingResource; } }
        public void Set_MappingResource(string value)
        {
            m_MappingResource.Empty();
            m_MappingResource.Count = 1;
            m_MappingResource[0] = value;
        }
        public string GetFirst_MappingResource(string defaultValue)
        {
            if( m_MappingResource.Count == 0 )
                return defaultValue;
            return m_MappingResource[0];
        }
        public string GetFirst_MappingResource()
        {
            if( m_MappingResource.Count == 0 )
                throw new System.ApplicationException("MappingResource is empty");
            return m_MappingResource[0];
        }
        private DT m_ContextGroupVersion;
        public DT ContextGroupVersion { get { return m_ContextGroupVersion; } }
        /// <summary>
        /// This element takes DicomDateTime values, so its setter and both getters use that type
        /// instead of string but follow the same one-value rules.
        /// </summary>
        public void Set_ContextGroupVersion(DicomDateTime value)
        {
            m_ContextGroupVersion.Empty();
            m_ContextGroupVersion.Count = 1;
            m_ContextGroupVersion[0] = value;
        }
        public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
        {
            if( m_ContextGroupVersion.Count == 0 )
                return defaultValue;
            return m_ContextGroupVersion[0];
        }
        public DicomDateTime GetFirst_ContextGroupVersion()
        {
            if( m_ContextGroupVersion.Count == 0 )
                throw new System.ApplicationException("ContextGroupVersion is empty");
            return m_ContextGroupVersion[0];
        }
        private CS m_ContextGroupExtensionFlag;
        public CS ContextGroupExtensionFlag { get { return m_ContextGroupExtensionFlag; } }
        public void Set_ContextGroupExtensionFlag(string value)
        {
            m_ContextGroupExtensionFlag.Empty();
            m_ContextGroupExtensionFlag.Count = 1;
            m_ContextGroupExtensionFlag[0] = value;
        }
        public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
        {
            if( m_ContextGroupExtensionFlag.Count == 0 )
                return defaultValue;
            return m_ContextGroupExtensionFlag[0];
        }
        public string GetFirst_ContextGroupExtensionFlag()
        {
            if( m_ContextGroupExtensionFlag.Count == 0 )
                throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
            return m_ContextGroupExtensionFlag[0];
        }
        private DT m_ContextGroupLocalVersion;
        public DT ContextGroupLocalVersion { get { return m_ContextGroupLocalVersion; } }
        /// <summary>
        /// Same DicomDateTime handling as ContextGroupVersion, applied to the local version
        /// element.
        /// </summary>
        public void Set_ContextGroupLocalVersion(DicomDateTime value)
        {
            m_ContextGroupLocalVersion.Empty();
            m_ContextGroupLocalVersion.Count = 1;
            m_ContextGroupLocalVersion[0] = value;
        }
        public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
        {
            if( m_ContextGroupLocalVersion.Count == 0 )
                return defaultValue;
            return m_ContextGroupLocalVersion[0];
        }
        public DicomDateTime GetFirst_ContextGroupLocalVersion()
        {
            if( m_ContextGroupLocalVersion.Count == 0 )
                throw new System.ApplicationException("ContextGroupLocalVersion is empty");
            return m_ContextGroupLocalVersion[0];
        }
        private UI m_ContextGroupExtensionCreatorUID;
        public UI ContextGroupExtensionCreatorUID { get { return m_ContextGroupExtensionCreatorUID; } }
        public void Set_ContextGroupExtensionCreatorUID(string value)
        {
            m_ContextGroupExtensionCreatorUID.Empty();
            m_ContextGroupExtensionCreatorUID.Count = 1;
            m_ContextGroupExtensionCreatorUID[0] = value;
        }
        public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
        {
            if( m_ContextGroupExtensionCreatorUID.Count == 0 )
                return defaultValue;
            return m_ContextGroupExtensionCreatorUID[0];
        }
        public string GetFirst_ContextGroupExtensionCreatorUID()
        {
            if( m_ContextGroupExtensionCreatorUID.Count == 0 )
                throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
            return m_ContextGroupExtensionCreatorUID[0];
        }
        /// <summary>
        /// Calls Create so that all ten element fields are non-null before any setter, getter,
        /// Read, Write, Copy or Validate uses them.
        /// </summary>
        public Item()
        {
            Create();
        }
        /// <summary>
        /// Gives each element its tag and marks it Optional. These tags must stay in step with the
        /// cases in ReadGroup0008: for example, CodeValue is built with 0x80100 and is read back
        /// from group 8, element 0x0100.
        /// </summary>
        private void Create()
        {
            m_CodeValue = new SH((DicomTag)0x80100);
            m_CodeValue.Mandatory = DataElement.Mandatories.Optional;
            m_CodingSchemeDesignator = new SH((DicomTag)0x80102);
            m_CodingSchemeDesignator.Mandatory = DataElement.Mandatories.Optional;
            m_CodingSchemeVersion = new SH((DicomTag)0x80103);
            m_CodingSchemeVersion.Mandatory = DataElement.Mandatories.Optional;
            m_CodeMeaning = new LO((DicomTag)0x80104);
            m_CodeMeaning.Mandatory = DataElement.Mandatories.Optional;
            m_ContextIdentifier = new CS((DicomTag)0x8010F);
            m_ContextIdentifier.Mandatory = DataElement.Mandatories.Optional;
            m_MappingResource = new CS((DicomTag)0x80105);
            m_MappingResource.Mandatory = DataElement.Mandatories.Optional;
            m_ContextGroupVersion = new DT((DicomTag)0x80106);
            m_ContextGroupVersion.Mandatory = DataElement.Mandatories.Optional;
            m_ContextGroupExtensionFlag = new CS((DicomTag)0x8010B);
            m_ContextGroupExtensionFlag.Mandatory = DataElement.Mandatories.Optional;
            m_ContextGroupLocalVersion = new DT((DicomTag)0x80107);
            m_ContextGroupLocalVersion.Mandatory = DataElement.Mandatories.Optional;
            m_ContextGroupExtensionCreatorUID = new UI((DicomTag)0x8010D);
            m_ContextGroupExtensionCreatorUID.Mandatory = DataElement.Mandatories.Optional;
        }
        /// <summary>
        /// Asks outputSq for a new entry and writes this item's elements into it, so each call adds
        /// exactly one entry to the sequence.
        /// </summary>
        public void Write(SQ outputSq)
        {
            Sequence outputMsg = outputSq.AddItem();
            DoWrite(outputMsg);
        }
        public string Dump(string margin)
        {
            return "Unimplemented";
        }
        /// <summary>
        /// Overwrites each of the target's ten element fields with the result of Copy on the
        /// matching field here, so none of the target's earlier values survive. The casts expect
        /// each Copy to return the same element type. Returns the target.
        /// </summary>
        public Item	CopyTo(Item to)
        {
            to.m_CodeValue = (SH)m_CodeValue.Copy();
            to.m_CodingSchemeDesignator = (SH)m_CodingSchemeDesignator.Copy();
            to.m_CodingSchemeVersion = (SH)m_CodingSchemeVersion.Copy();
            to.m_CodeMeaning = (LO)m_CodeMeaning.Copy();
            to.m_ContextIdentifier = (CS)m_ContextIdentifier.Copy();
            to.m_MappingResource = (CS)m_MappingResource.Copy();
            to.m_ContextGroupVersion = (DT)m_ContextGroupVersion.Copy();
            to.m_ContextGroupExtensionFlag = (CS)m_ContextGroupExtensionFlag.Copy();
            to.m_ContextGroupLocalVersion = (DT)m_ContextGroupLocalVersion.Copy();
            to.m_ContextGroupExtensionCreatorUID = (UI)m_ContextGroupExtensionCreatorUID.Copy();
            return to;
        }
        /// <summary>
        /// The return type is object, so callers must cast; Collection.CopyTo stores the result in
        /// its ArrayList without one.
        /// </summary>
        public Object Copy()
        {
            return CopyTo(new Item());
        }
        /// <summary>
        /// Handles the ten elements in a fixed order. A DontSend element is never written. Any
        /// other element is written when it has at least one value or is marked ReqEmpty, so an
        /// Optional element with no values is left out, while a ReqEmpty element with no values is
        /// written empty. Each add passes the Replace duplicate flag.
        /// </summary>
        public void DoWrite(Sequence outputMsg)
        {
            if (m_CodeValue.Mandatory!=Mandatories.DontSend)
            {
                if( (m_CodeValue.Mandatory == Mandatories.ReqEmpty) || (m_CodeValue.Count>0) )
                {
                    outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
                }
            }
            if (m_CodingSchemeDesignator.Mandatory!=Mandatories.DontSend)
            {
                if( (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeDesignator.Count>0) )
                {
                    outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
                }
            }
            if (m_CodingSchemeVersion.Mandatory!=Mandatories.DontSend)
            {
                if( (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeVersion.Count>0) )
                {
                    outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
                }
            }
            if (m_CodeMeaning.Mandatory!=Mandatories.DontSend)
            {
                if( (m_CodeMeaning.Mandatory == Mandatories.ReqEmpty) || (m_CodeMeaning.Count>0) )
                {
                    outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
                }
            }
            if (m_ContextIdentifier.Mandatory!=Mandatories.DontSend)
            {
                if( (m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty) || (m_ContextIdentifier.Count>0) )
                {
                    outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
                }
            }
            if (m_MappingResource.Mandatory!=Mandatories.DontSend)
            {
                if( (m_MappingResource.Mandatory == Mandatories.ReqEmpty) || (m_MappingResource.Count>0) )
                {
                    outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
                }
            }
            if (m_ContextGroupVersion.Mandatory!=Mandatories.DontSend)
            {
                if( (m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupVersion.Count>0) )
                {
                    outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
                }
            }
            if (m_ContextGroupExtensionFlag.Mandatory!=Mandatories.DontSend)
            {
                if( (m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupExtensionFlag.Count>0) )
                {
                    outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
                }
            }
            if (m_ContextGroupLocalVersion.Mandatory!=Mandatories.DontSend)
            {
                if( (m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupLocalVersion.Count>0) )
                {
                    outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
                }
            }
            if (m_ContextGroupExtensionCreatorUID.Mandatory!=Mandatories.DontSend)
            {
                if( (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupExtensionCreatorUID.Count>0) )
                {
                    outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
                }
            }
        }
        /// <summary>
        /// Switches on the element number within group 8 and skips numbers that are not listed.
        /// Each known element goes to SetDataElement along with the one type accepted for it. The
        /// field is passed by ref, so that call can replace the field's object.
        /// </summary>
        private void ReadGroup0008(Group group)
        {
            foreach(DataElementBase element in group)
            {
                switch( element.Tag.Element )
                {
                    case 0x0100:
                    {
                        System.Type[] validTypes = { typeof(DataElement.SH)};
                        SetDataElement( ref m_CodeValue, element, validTypes );
                        break;
                    }
                    case 0x0102:
                    {
                        System.Type[] validTypes = { typeof(DataElement.SH)};
                        SetDataElement( ref m_CodingSchemeDesignator, element, validTypes );
                        break;
                    }
                    case 0x0103:
                    {
                        System.Type[] validTypes = { typeof(DataElement.SH)};
                        SetDataElement( ref m_CodingSchemeVersion, element, validTypes );
                        break;
                    }
                    case 0x0104:
                    {
                        System.Type[] validTypes = { typeof(DataElement.LO)};
                        SetDataElement( ref m_CodeMeaning, element, validTypes );
                        break;
                    }
                    case 0x010F:
                    {
                        System.Type[] validTypes = { typeof(DataElement.CS)};
                        SetDataElement( ref m_ContextIdentifier, element, validTypes );
                        break;
                    }
                    case 0x0105:
                    {
                        System.Type[] validTypes = { typeof(DataElement.CS)};
                        SetDataElement( ref m_MappingResource, element, validTypes );
                        break;
                    }
                    case 0x0106:
                    {
                        System.Type[] validTypes = { typeof(DataElement.DT)};
                        SetDataElement( ref m_ContextGroupVersion, element, validTypes );
                        break;
                    }
                    case 0x010B:
                    {
                        System.Type[] validTypes = { typeof(DataElement.CS)};
                        SetDataElement( ref m_ContextGroupExtensionFlag, element, validTypes );
                        break;
                    }
                    case 0x0107:
                    {
                        System.Type[] validTypes = { typeof(DataElement.DT)};
                        SetDataElement( ref m_ContextGroupLocalVersion, element, validTypes );
                        break;
                    }
                    case 0x010D:
                    {
                        System.Type[] validTypes = { typeof(DataElement.UI)};
                        SetDataElement( ref m_ContextGroupExtensionCreatorUID, element, validTypes );
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Only group 8 is read, and other groups are ignored. Elements missing from the input keep
        /// whatever they held before the call.
        /// </summary>
        public void Read(Sequence inputMsg)
        {
            foreach(Group group in inputMsg)
            {
                switch( group.GroupNumber )
                {
                    case 8:
                        ReadGroup0008(group);
                        break;
                }
            }
        }
        /// <summary>
        /// Checks the elements in the same order DoWrite uses; nothing is caught here, so if one
        /// check throws, the later ones do not run.
        /// </summary>
        public void Validate()
        {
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
    /// Wraps an ordered ArrayList of measuring-units Items in the same way the item type above is
    /// wrapped, and writes them under its own sequence tag.
    /// </summary>
    public class Collection
    {
        public Item this[int index]
        {
            get
            {
                // An index outside 0..Count-1 throws, and for an empty list every index throws, so
                // new entries must come from Append rather than the setter.
                if( index<0 || index>=m_Items.Count )
                {
                    string s = string.Format("Sequence MeasuringUnitsSequence element #{0} does not exist", index.ToString());
                    throw new System.ArgumentOutOfRangeException("index", (object)index, s);
                }
                return (Item)m_Items[index];
            }
            set
            {
                if( index<0 || index>=m_Items.Count )
                {
                    string s = string.Format("Sequence MeasuringUnitsSequence element #{0} does not exist", index.ToString());
                    throw new System.ArgumentOutOfRangeException("index", (object)index, s);
                }
                m_Items[index] = value;
            }
        }
        private DataElement.Mandatories m_Mandatory = DataElement.Mandatories.Unspecified;
        public DataElement.Mandatories Mandatory
        { 
            get { return m_Mandatory; } 
            set { m_Mandatory = value; } 
        }
        public Item Append()
        {
            Item value = new Item();
            return Append(value);
        }
        /// <summary>
        /// Adds the object itself with no duplicate check, so an item appended twice is held and
        /// written twice.
        /// </summary>
        public Item Append(Item value)
        {
            m_Items.Add(value);
            return value;
        }
        public int Count
        {
            get { return m_Items.Count; }
        }
        System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
        /// <summary>
        /// Items are numbered from 0 in the output; if an exception is thrown, it is logged when
        /// Error logging is enabled and the fixed error text is returned.
        /// </summary>
        public string Dump(string margin)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append( margin + "MeasuringUnitsSequence\r\n");
                int nI=0;
                foreach( Item item in m_Items )
                {
                    sb.Append( margin + "  Item " + nI.ToString() + "\r\n");
                    ++nI;
                    sb.Append( margin + "  " + item.Dump(margin + "    "));
                }
                return sb.ToString();
            }
            catch(System.Exception e)
            {
                if( LogInfo.Subsystem.CheckLevel(LogLevel.Error) )
                {
                    LorbeRio.Logger.LogMsg.Error( LogInfo.Subsystem, e );
                }
            }
            return "*** Dump Error ***";
        }
        /// <summary>
        /// Validates the items in list order through the indexer; the first exception ends the
        /// walk.
        /// </summary>
        public void Validate()
        {
            int nCount = m_Items.Count;
            for( int nI=0; nI<nCount; ++nI )
            {
                this[nI].Validate();
            }
        }
        /// <summary>
        /// Turns each entry of inputSq into a new Item filled by Item.Read, appended after any
        /// items already held.
        /// </summary>
        public void Read( SQ inputSq )
        {
            foreach( Sequence inputMsg in inputSq )
            {
                Item newItem = new Item();
                newItem.Read(inputMsg);
                m_Items.Add(newItem);
            }
        }
        public void Write( SQ outputSq )
        {
            foreach( Item item in m_Items )
            {
                item.Write(outputSq);
            }
        }
        /// <summary>
        /// Always adds the sequence element to outputMsg, even with no items; its entries come from
        /// Write(SQ) in list order.
        /// </summary>
        public void Write( Sequence outputMsg )
        {
            SQ outputSq = new SQ((DicomTag)0x400295);
            Write( outputSq );
            outputMsg.Add( outputSq, Sequence.DupFlag.Replace );
        }
        public Enumerator GetEnumerator()
        {
            return new Enumerator(this);
        }
        /// <summary>
        /// The target gains one copy per item here and keeps its existing items; returns the
        /// target.
        /// </summary>
        public Collection CopyTo( Collection to )
        {
            foreach(Item item in m_Items)
            {
                to.m_Items.Add( item.Copy() );
            }
            return to;
        }
        public Collection Copy()
        {
            return CopyTo(new Collection());
        }
        /// <summary>
        /// Removes every item but leaves Mandatory unchanged.
        /// </summary>
        public void Clear()
        {
            m_Items.Clear();
        }
        public class Enumerator
        {
            public Enumerator( Collection collection )
            {
                m_Collection = collection;
                nIndex = -1;
            }
            /// <summary>
            /// The index is advanced before the check, so on an empty collection the first call
            /// returns false.
            /// </summary>
            public bool MoveNext()
            {
                ++nIndex;
                return (nIndex<m_Collection.Count);
            }
            /// <summary>
            /// Reads through the indexer, so an invalid position raises the same
            /// ArgumentOutOfRangeException as direct indexing.
            /// </summary>
            public Item Current
            {
                get { return m_Collection[nIndex]; }
            }
            int nIndex;
            Collection m_Collection;
        }
    }
}
}
