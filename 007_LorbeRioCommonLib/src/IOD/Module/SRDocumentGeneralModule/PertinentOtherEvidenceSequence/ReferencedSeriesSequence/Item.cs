/*
 * Models one item of a ReferencedSeriesSequence: a few single-valued DICOM elements plus a nested
 * ReferencedSOPSequence collection. The constructor creates every element with its tag and
 * requirement flag, so the fields are set as soon as an Item exists. Read sorts the groups of an
 * incoming Sequence and routes each recognised tag into its field. Write and DoWrite emit each
 * element only when its flag and value count allow it. The Set_ and GetFirst_ methods give access
 * to the first value, with one variant that returns a default and one that throws when the element
 * is empty.
 */
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.PertinentOtherEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence;
using System;
using System.IO;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.PertinentOtherEvidenceSequence.ReferencedSeriesSequence
{
    /// <summary>
    /// Item of PertinentOtherEvidenceSequence > ReferencedSeriesSequence.
    /// </summary>
    public	class Item
    :	ItemBase
    {
        #region 要素定義
        /// <summary>Series Instance UID.</summary>
        private	UI	m_SeriesInstanceUID;
        /// <summary>Series Instance UID value accessor.</summary>
        public UI SeriesInstanceUID
        {
            get { return m_SeriesInstanceUID; }
        }
        /// <summary>Series Instance UID setter.</summary>
        public void Set_SeriesInstanceUID( string value )
        {
            // The element is emptied, its count set to one and slot 0 filled, so after the call it
            // holds only the given value. The same three steps recur in every Set_ method below.
            m_SeriesInstanceUID.Empty();
            m_SeriesInstanceUID.Count = 1;
            m_SeriesInstanceUID[0] = value;
        }
        /// <summary>Series Instance UID getter.</summary>
        public string GetFirst_SeriesInstanceUID( string defaultValue )
        {
            // An element with no values yields the caller's default instead of failing. For
            // example, GetFirst_SeriesInstanceUID("") on a fresh Item returns "".
            if( m_SeriesInstanceUID.Count == 0 )
            {
                return defaultValue;
            }
            else
            {
                return m_SeriesInstanceUID[0];
            }
        }
        /// <summary>Series Instance UID getter.</summary>
        public string GetFirst_SeriesInstanceUID()
        {
            // This variant is for callers that need a value to be present: an element with no
            // values raises ApplicationException instead of returning a default.
            if( m_SeriesInstanceUID.Count == 0 )
            {
                throw new ApplicationException("SeriesInstanceUID is empty");
            }
            else
            {
                return m_SeriesInstanceUID[0];
            }
        }

        /// <summary>Retrieve AE Title.</summary>
        private	AE	m_RetrieveAETitle;
        /// <summary>Retrieve AE Title value accessor.</summary>
        public AE RetrieveAETitle
        {
            get { return m_RetrieveAETitle; }
        }
        /// <summary>Retrieve AE Title setter.</summary>
        public void Set_RetrieveAETitle( string value )
        {
            m_RetrieveAETitle.Empty();
            m_RetrieveAETitle.Count = 1;
            m_RetrieveAETitle[0] = value;
        }
        /// <summary>Retrieve AE Title getter.</summary>
        public string GetFirst_RetrieveAETitle( string defaultValue )
        {
            // The default value is handed back unchanged whenever the element holds no values,
            // just as for the other optional elements.
            if( m_RetrieveAETitle.Count == 0 )
            {
                return defaultValue;
            }
            else
            {
                return m_RetrieveAETitle[0];
            }
        }
        /// <summary>Retrieve AE Title getter.</summary>
        public string GetFirst_RetrieveAETitle()
        {
            if( m_RetrieveAETitle.Count == 0 )
            {
                throw new ApplicationException("RetrieveAETitle is empty");
            }
            else
            {
                return m_RetrieveAETitle[0];
            }
        }

        /// <summary>Storage Media File-set ID.</summary>
        private	SH	m_StorageMediaFileSetID;
        /// <summary>Storage Media File-set ID value accessor.</summary>
        public SH StorageMediaFileSetID
        {
            get { return m_StorageMediaFileSetID; }
        }
        /// <summary>Storage Media File-set ID setter.</summary>
        public void Set_StorageMediaFileSetID( string value )
        {
            m_StorageMediaFileSetID.Empty();
            m_StorageMediaFileSetID.Count = 1;
            m_StorageMediaFileSetID[0] = value;
        }
        /// <summary>Storage Media File-set ID getter.</summary>
        public string GetFirst_StorageMediaFileSetID( string defaultValue )
        {
            // Only the first value is returned, even if a read element carried several.
            if( m_StorageMediaFileSetID.Count == 0 )
            {
                return defaultValue;
            }
            else
            {
                return m_StorageMediaFileSetID[0];
            }
        }
        /// <summary>Storage Media File-set ID getter.</summary>
        public string GetFirst_StorageMediaFileSetID()
        {
            if( m_StorageMediaFileSetID.Count == 0 )
            {
                throw new ApplicationException("StorageMediaFileSetID is empty");
            }
            else
            {
                return m_StorageMediaFileSetID[0];
            }
        }

        /// <summary>Storage Media File-set UID.</summary>
        private	UI	m_StorageMediaFileSetUID;
        /// <summary>Storage Media File-set UID value accessor.</summary>
        public UI StorageMediaFileSetUID
        {
            get { return m_StorageMediaFileSetUID; }
        }
        /// <summary>Storage Media File-set UID setter.</summary>
        public void Set_StorageMediaFileSetUID( string value )
        {
            m_StorageMediaFileSetUID.Empty();
            m_StorageMediaFileSetUID.Count = 1;
            m_StorageMediaFileSetUID[0] = value;
        }
        /// <summary>Storage Media File-set UID getter.</summary>
        public string GetFirst_StorageMediaFileSetUID( string defaultValue )
        {
            if( m_StorageMediaFileSetUID.Count == 0 )
            {
                return defaultValue;
            }
            else
            {
                return m_StorageMediaFileSetUID[0];
            }
        }
        /// <summary>Storage Media File-set UID getter.</summary>
        public string GetFirst_StorageMediaFileSetUID()
        {
            if( m_StorageMediaFileSetUID.Count == 0 )
            {
                throw new ApplicationException("StorageMediaFileSetUID is empty");
            }
            else
            {
                return m_StorageMediaFileSetUID[0];
            }
        }

        /// <summary>Referenced SOP Sequence.</summary>
        private	LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.PertinentOtherEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence.Collection m_ReferencedSOPSequence;
        /// <summary>Referenced SOP Sequence accessor.</summary>
        public LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.PertinentOtherEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence.Collection ReferencedSOPSequence
        {
            get { return m_ReferencedSOPSequence; }
        }
        /// <summary>
        /// Command to add Referenced SOP Sequence element for append
        /// new Item if empty.
        /// </summary>
        public LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.PertinentOtherEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence.Item GetAppend_ReferencedSOPSequence()
        {
            // Ensures there is a first item to work on. On an empty sequence a new item is
            // appended and returned; if three items already exist, item 0 is returned and nothing
            // is added.
            if( m_ReferencedSOPSequence.Count == 0 )
            {
                m_ReferencedSOPSequence.Append();
            }
            return m_ReferencedSOPSequence[0];
        }
        /// <summary>Referenced SOP Sequence getter.</summary>
        public LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.PertinentOtherEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence.Item GetFirst_ReferencedSOPSequence()
        {
            // Unlike GetAppend_ReferencedSOPSequence, this never modifies the sequence and throws
            // when it is empty.
            if( m_ReferencedSOPSequence.Count == 0 )
            {
                throw new ApplicationException("ReferencedSOPSequence is empty");
            }
            return m_ReferencedSOPSequence[0];
        }
        /// <summary>Referenced SOP Sequence getter.</summary>
        public LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.PertinentOtherEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence.Item GetFirst_ReferencedSOPSequence(LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.PertinentOtherEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence.Item defaultValue)
        {
            // The default is returned as given and is not added to the sequence.
            if( m_ReferencedSOPSequence.Count == 0 )
            {
                return defaultValue;
            }
            else
            {
                return m_ReferencedSOPSequence[0];
            }
        }
        #endregion
        #region 初期化、作成
        /// <summary>
        /// Constructor for Item of PertinentOtherEvidenceSequence > ReferencedSeriesSequence.
        /// </summary>
        public Item()
        {
            // All fields are built here, so the Read, Write, Copy and Validate methods can use
            // them without null checks.
            Create();
        }
        /// <summary>
        /// Creator for Item of PertinentOtherEvidenceSequence > ReferencedSeriesSequence.
        /// </summary>
        private void Create()
        {
            // Each element is bound to its DICOM tag here. DoWrite and Validate later rely on both
            // the tag and the Mandatory flag set alongside it.
            m_SeriesInstanceUID = new LorbeRio.Common.Lib.DataElement.UI( new DicomTag(0x0020,0x000E) );
            // Series Instance UID is the only element marked Req; the other simple elements are
            // marked Optional.
            m_SeriesInstanceUID.Mandatory = Mandatories.Req;
            m_RetrieveAETitle = new LorbeRio.Common.Lib.DataElement.AE( new DicomTag(0x0008,0x0054) );
            m_RetrieveAETitle.Mandatory = Mandatories.Optional;
            m_StorageMediaFileSetID = new LorbeRio.Common.Lib.DataElement.SH( new DicomTag(0x0088,0x0130) );
            m_StorageMediaFileSetID.Mandatory = Mandatories.Optional;
            m_StorageMediaFileSetUID = new LorbeRio.Common.Lib.DataElement.UI( new DicomTag(0x0088,0x0140) );
            m_StorageMediaFileSetUID.Mandatory = Mandatories.Optional;
            // The nested collection is created with its own default flag, which DoWrite consults
            // when deciding whether to emit it.
            m_ReferencedSOPSequence = new LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.PertinentOtherEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence.Collection();
        }
        #endregion
        #region 入出力
        /// <summary>
        /// Write method for Item of PertinentOtherEvidenceSequence > ReferencedSeriesSequence.
        /// </summary>
        public void Write( SQ outputSq )
        {
            // Adds a new empty item to the SQ and fills it, so each call produces exactly one more
            // item in outputSq.
            Sequence item = outputSq.AddItem();
            DoWrite( item );
        }
        /// <summary>
        /// Dump method for Item of PertinentOtherEvidenceSequence > ReferencedSeriesSequence.
        /// </summary>
        public	string	Dump( string	margin )
        {
            return "Unimplemented";
        }
        /// <summary>
        /// CopyTo method for Item of PertinentOtherEvidenceSequence > ReferencedSeriesSequence.
        /// </summary>
        public Item CopyTo( Item to )
        {
            // The elements of "to" are replaced by copies cast back to their concrete types, so
            // later edits to either Item do not affect the other through these fields.
            to.m_SeriesInstanceUID = (UI)(this.m_SeriesInstanceUID.Copy());
            to.m_RetrieveAETitle = (AE)(this.m_RetrieveAETitle.Copy());
            to.m_StorageMediaFileSetID = (SH)(this.m_StorageMediaFileSetID.Copy());
            to.m_StorageMediaFileSetUID = (UI)(this.m_StorageMediaFileSetUID.Copy());
            // The nested sequence is copied through its own Copy, so its items are duplicated too
            // rather than shared.
            to.m_ReferencedSOPSequence = this.m_ReferencedSOPSequence.Copy();
            return to;
		}
        /// <summary>Copy method for Item of PertinentOtherEvidenceSequence > ReferencedSeriesSequence.</summary>
        public object Copy()
        {
            // Copy returns object, so callers such as Collection.CopyTo receive the copy untyped.
            return this.CopyTo(new Item());
        }

        /// <summary>
        /// DoWrite method for Item of PertinentOtherEvidenceSequence > ReferencedSeriesSequence.
        /// </summary>
        public void DoWrite(Sequence outputMsg)
        {
            // An element marked DontSend is never written, whatever values it holds.
            if( m_SeriesInstanceUID.Mandatory != Mandatories.DontSend )
            {
                // Otherwise, an element is written if it holds at least one value, or with no
                // values if it is ReqEmpty. An Optional element with Count 0 is omitted, and so is
                // a Req element with Count 0. Replace overwrites any element with the same tag
                // already in the item.
                if( ( m_SeriesInstanceUID.Mandatory == Mandatories.ReqEmpty ) ||
                    ( m_SeriesInstanceUID.Count > 0 ) )
                {
                    outputMsg.Add( m_SeriesInstanceUID, Sequence.DupFlag.Replace );
                }
            }
            if( m_RetrieveAETitle.Mandatory != Mandatories.DontSend )
            {
                if( ( m_RetrieveAETitle.Mandatory == Mandatories.ReqEmpty ) ||
                    ( m_RetrieveAETitle.Count > 0 ) )
                {
                    outputMsg.Add( m_RetrieveAETitle, Sequence.DupFlag.Replace );
                }
            }
            if( m_StorageMediaFileSetID.Mandatory != Mandatories.DontSend )
            {
                if( ( m_StorageMediaFileSetID.Mandatory == Mandatories.ReqEmpty ) ||
                    ( m_StorageMediaFileSetID.Count > 0 ) )
                {
                    outputMsg.Add( m_StorageMediaFileSetID, Sequence.DupFlag.Replace );
                }
            }
            if( m_StorageMediaFileSetUID.Mandatory != Mandatories.DontSend )
            {
                if( ( m_StorageMediaFileSetUID.Mandatory == Mandatories.ReqEmpty ) ||
                    ( m_StorageMediaFileSetUID.Count > 0 ) )
                {
                    outputMsg.Add( m_StorageMediaFileSetUID, Sequence.DupFlag.Replace );
                }
            }
            // The nested sequence follows the same rule, and writing it adds its own SQ to this
            // item.
            if( m_ReferencedSOPSequence.Mandatory != Mandatories.DontSend )
            {
                if( ( m_ReferencedSOPSequence.Mandatory == Mandatories.ReqEmpty ) ||
                    ( m_ReferencedSOPSequence.Count > 0 ) )
                {
                    m_ReferencedSOPSequence.Write( outputMsg );
                }
            }
        }

        /// <summary>
        /// Read method for Item of PertinentOtherEvidenceSequence > ReferencedSeriesSequence.
        /// </summary>
        private	void	ReadGroup0020( Group group )
        {
            Type[]	types;

            // Elements of this group other than 0x000E are skipped without error.
            foreach( DataElementBase de in group )
            {
                switch( de.Tag.Element )
                {
                    // (0020,000E) UI SeriesInstanceUID 1
                    case 0x000E:
                        types = new Type[]{
                            typeof( LorbeRio.Common.Lib.DataElement.UI )
                        };
                        // The field is passed by ref, so SetDataElement can replace it with an
                        // element built from de. The types array lists the element classes
                        // accepted for this tag.
                        this.SetDataElement( ref this.m_SeriesInstanceUID, de, types );
                        break;
                }
            }
        }
        /// <summary>
        /// Read method for Item of PertinentOtherEvidenceSequence > ReferencedSeriesSequence.
        /// </summary>
        private	void	ReadGroup0008( Group group )
        {
            Type[]	types;

            foreach( DataElementBase de in group )
            {
                switch( de.Tag.Element )
                {
                    // (0008,0054) AE RetrieveAETitle 3
                    case 0x0054:
                        types = new Type[]{
                            typeof( LorbeRio.Common.Lib.DataElement.AE )
                        };
                        this.SetDataElement( ref this.m_RetrieveAETitle, de, types );
                        break;
                    // (0008,1199) SQ ReferencedSOPSequence 1
                    case 0x1199:
                        // A 0x1199 element that is not an SQ is ignored, leaving the nested
                        // sequence as it was.
                        if( de is SQ )
                        {
                            // Items read are appended to the existing nested sequence rather than
                            // replacing it.
                            this.m_ReferencedSOPSequence.Read( (SQ)de );
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Read method for Item of PertinentOtherEvidenceSequence > ReferencedSeriesSequence.
        /// </summary>
        private	void	ReadGroup0088( Group group )
        {
            Type[]	types;

            foreach( DataElementBase de in group )
            {
                switch( de.Tag.Element )
                {
                    // (0088,0130) SH StorageMediaFileSetID 3
                    case 0x0130:
                        types = new Type[]{
                            typeof( LorbeRio.Common.Lib.DataElement.SH )
                        };
                        // Only elements 0x0130 and 0x0140 of this group are taken; every other
                        // element is ignored.
                        this.SetDataElement( ref this.m_StorageMediaFileSetID, de, types );
                        break;
                    // (0088,0140) UI StorageMediaFileSetUID 3
                    case 0x0140:
                        types = new Type[]{
                            typeof( LorbeRio.Common.Lib.DataElement.UI )
                        };
                        this.SetDataElement( ref this.m_StorageMediaFileSetUID, de, types );
                        break;
                }
            }
        }
        /// <summary>
        /// Read method for Item of PertinentOtherEvidenceSequence > ReferencedSeriesSequence.
        /// </summary>
        public	void	Read( Sequence	inputMsg )
        {
            // Groups are dispatched by number, and a group that appears more than once is handled
            // each time it is met.
            foreach( Group g in inputMsg )
            {
                switch( g.GroupNumber )
                {
                    case 0x0020:	ReadGroup0020( g ); break;
                    case 0x0008:	ReadGroup0008( g ); break;
                    case 0x0088:	ReadGroup0088( g ); break;
                    // Groups other than 0x0020, 0x0008 and 0x0088 are ignored.
                    default :
                        break;
                }
            }
        }
        /// <summary>
        /// Validate method of Item for PertinentOtherEvidenceSequence > ReferencedSeriesSequence.
        /// </summary>
        public	void	Validate()
        {
            // Each simple element checks its own value count, and the nested sequence then
            // validates each of its items.
            m_SeriesInstanceUID.ValidateCount();
            m_RetrieveAETitle.ValidateCount();
            m_StorageMediaFileSetID.ValidateCount();
            m_StorageMediaFileSetUID.ValidateCount();
            m_ReferencedSOPSequence.Validate();
        }
        #endregion
    }
}
