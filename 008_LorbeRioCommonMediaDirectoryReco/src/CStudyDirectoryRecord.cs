/*
 * Holds the values of one STUDY record of a DICOM media directory, loads them from a Sequence,
 * writes them back to one, and hangs series and private records below it. The constructor runs
 * Create, which builds every field with its tag and send rule, so the accessors, Read, DoWrite,
 * Validate, CopyTo and Dump can all assume the fields exist. Read sends each element of groups
 * 0x0008 and 0x0020 to the matching field by its element number. DoWrite sends each field back
 * unless it is marked DontSend, or it is not marked ReqEmpty and holds no values. Single-valued
 * fields share one pattern: Set_ replaces all values with one, and the two GetFirst_ overloads
 * differ only in returning a default or throwing when the field is empty. Sequence fields add
 * GetAppend_, which creates the first item on demand.
 */
using System;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Media.DirectoryRecords.StudyDirectoryRecord;
using LorbeRio.Logger;
using ReferringPhysicianIdentificationSequence = LorbeRio.Common.Media.DirectoryRecords.StudyDirectoryRecord.ReferringPhysicianIdentificationSequence;
using PhysiciansOfRecordIdentificationSequence = LorbeRio.Common.Media.DirectoryRecords.StudyDirectoryRecord.PhysiciansOfRecordIdentificationSequence;
using PhysiciansReadingStudyIdentificationSequence = LorbeRio.Common.Media.DirectoryRecords.StudyDirectoryRecord.PhysiciansReadingStudyIdentificationSequence;
using ReferencedStudySequence = LorbeRio.Common.Media.DirectoryRecords.StudyDirectoryRecord.ReferencedStudySequence;
using ProcedureCodeSequence = LorbeRio.Common.Media.DirectoryRecords.StudyDirectoryRecord.ProcedureCodeSequence;

namespace LorbeRio.Common.Media.DirectoryRecords
{
    /// <summary>
    /// STUDY ディレクトリレコードクラス
    /// </summary>
    public class CStudyDirectoryRecord : DirectoryRecordBase
    {
        //------------------------------------------------------------
        // モジュール変数
        //------------------------------------------------------------

        private CS m_SpecificCharacterSet;

        /// <summary>
        /// Filled from element 0x0020 of group 0x0008. Create marks it Optional, so DoWrite leaves
        /// it out while it holds no value.
        /// </summary>
        private DA m_StudyDate;

        /// <summary>
        /// Filled from element 0x0030 of group 0x0008. It is Optional like the date and is stored
        /// apart from it, so setting one never touches the other.
        /// </summary>
        private TM m_StudyTime;

        /// <summary>
        /// Filled from element 0x1030 of group 0x0008. Create marks it ReqEmpty, so a new record
        /// with no description still writes this element, with no value.
        /// </summary>
        private LO m_StudyDescription;

        /// <summary>
        /// Filled from element 0x000D of group 0x0020, one of the only two elements ReadGroup0020
        /// handles. Create marks it Optional, so nothing here forces a value to be present.
        /// </summary>
        private UI m_StudyInstanceUID;

        /// <summary>
        /// Filled from element 0x0010 of group 0x0020. It is Optional and is left out of the output
        /// while empty.
        /// </summary>
        private SH m_StudyID;

        /// <summary>
        /// Filled from element 0x0050 of group 0x0008. Create marks it ReqEmpty, so it is written
        /// even when no value was ever set.
        /// </summary>
        private SH m_AccessionNumber;

        /// <summary>
        /// Filled from element 0x0090 of group 0x0008. It is ReqEmpty, so DoWrite always emits it
        /// unless something later changes its Mandatory setting to DontSend.
        /// </summary>
        private PN m_ReferringPhysiciansName;

        /// <summary>
        /// Filled from element 0x0096 of group 0x0008, and only when that element arrives as SQ.
        /// Create gives it no Mandatory setting, so whether DoWrite emits it while empty depends on
        /// the value the collection starts with.
        /// </summary>
        private ReferringPhysicianIdentificationSequence.Collection
        m_ReferringPhysicianIdentificationSequence;

        /// <summary>
        /// Filled from element 0x1048 of group 0x0008. It is Optional and is skipped on output
        /// while empty.
        /// </summary>
        private PN m_PhysiciansOfRecord;

        /// <summary>
        /// Filled from element 0x1049 of group 0x0008 when that element is SQ. Like the other
        /// sequences, it is validated and written through its own Validate and Write methods.
        /// </summary>
        private PhysiciansOfRecordIdentificationSequence.Collection
             m_PhysiciansOfRecordIdentificationSequence;

        /// <summary>
        /// Filled from element 0x1060 of group 0x0008. It is Optional.
        /// </summary>
        private PN m_NameOfPhysiciansReadingStudy;

        /// <summary>
        /// Filled from element 0x1062 of group 0x0008 when that element is SQ.
        /// </summary>
        private PhysiciansReadingStudyIdentificationSequence.Collection
            m_PhysiciansReadingStudyIdentificationSequence;

        /// <summary>
        /// Filled from element 0x1110 of group 0x0008 when that element is SQ.
        /// </summary>
        private ReferencedStudySequence.Collection
            m_ReferencedStudySequence;

        /// <summary>
        /// Filled from element 0x1032 of group 0x0008 when that element is SQ. Its case sits after
        /// 0x1110 in the switch, but switch order has no effect on the result.
        /// </summary>
        private ProcedureCodeSequence.Collection
            m_ProcedureCodeSequence;

        //------------------------------------------------------------
        // プロパティ
        //------------------------------------------------------------

        public CS SpecificCharacterSet
        {
            // Exposes the whole field with every value it holds, while the GetFirst_ methods below
            // only ever look at index 0.
            get { return (m_SpecificCharacterSet); }
        }

        /// <summary>
        /// DICOM PS3.3 2006 C.12.1.1.1
        /// </summary>
        public void Set_SpecificCharacterSet(string value)
        {
            // Empty followed by Count = 1 leaves exactly one slot, and the next line fills it.
            // Earlier values are replaced, not added to: a field holding two values holds only
            // this one afterwards.
            m_SpecificCharacterSet.Empty();
            m_SpecificCharacterSet.Count = 1;
            m_SpecificCharacterSet[0] = value;
        }

        /// <summary>
        /// 値が0の場合は defaultValue を返す
        /// </summary>
        public string GetFirst_SpecificCharacterSet(string defaultValue)
        {
            // A Count of 0 means nothing was set and nothing was read for this element, so the
            // caller's default is returned instead of indexing slot 0. When several values are
            // stored, only the first is returned.
            if (m_SpecificCharacterSet.Count == 0)
            {
                return (defaultValue);
            }
            else
            {
                return (m_SpecificCharacterSet[0]);
            }
        }

        /// <summary>
        /// 値が0の場合は例外が発生
        /// </summary>
        public string GetFirst_SpecificCharacterSet()
        {
            // The check is the same as in the overload above, but here an empty field is an error.
            // The exception message names the field, which helps trace which element a file
            // lacked.
            if (m_SpecificCharacterSet.Count == 0)
            {
                throw (new ApplicationException(
                    "SpecificCharacterSet is empty"));
            }
            else
            {
                return (m_SpecificCharacterSet[0]);
            }
        }

        /// <summary>
        /// Read-only. The value changes only through Set_StudyDate, Read or CopyTo on a target
        /// record.
        /// </summary>
        public DA StudyDate
        {
            get { return (m_StudyDate); }
        }

        public void Set_StudyDate(DicomDateTime value)
        {
            // Same replace-with-one pattern as Set_SpecificCharacterSet, but the value is a
            // DicomDateTime, the same type Set_StudyTime takes.
            m_StudyDate.Empty();
            m_StudyDate.Count = 1;
            m_StudyDate[0] = value;
        }

        /// <summary>
        /// 値が0の場合は defaultValue を返す
        /// </summary>
        public DicomDateTime GetFirst_StudyDate(DicomDateTime defaultValue)
        {
            // For example, a freshly created record that never read a date keeps Count 0 and hands
            // back defaultValue unchanged.
            if (m_StudyDate.Count == 0)
            {
                return (defaultValue);
            }
            else
            {
                return (m_StudyDate[0]);
            }
        }

        /// <summary>
        /// 値が0の場合は例外が発生
        /// </summary>
        public DicomDateTime GetFirst_StudyDate()
        {
            // Suited to callers that cannot go on without a date; callers that can tolerate a
            // missing date should pass a default to the overload above and avoid the exception.
            if (m_StudyDate.Count == 0)
            {
                throw (new ApplicationException(
                    "StudyDate is empty"));
            }
            else
            {
                return (m_StudyDate[0]);
            }
        }

        public TM StudyTime
        {
            get { return (m_StudyTime); }
        }

        /// <summary>
        /// Takes a DicomDateTime as well. The date part and the time part live in separate fields,
        /// so a caller holding one combined value must set both.
        /// </summary>
        public void Set_StudyTime(DicomDateTime value)
        {
            m_StudyTime.Empty();
            m_StudyTime.Count = 1;
            m_StudyTime[0] = value;
        }

        /// <summary>
        /// 値が0の場合は defaultValue を返す
        /// </summary>
        public DicomDateTime GetFirst_StudyTime(DicomDateTime defaultValue)
        {
            // An empty time field returns the caller's default; only index 0 is consulted.
            if (m_StudyTime.Count == 0)
            {
                return (defaultValue);
            }
            else
            {
                return (m_StudyTime[0]);
            }
        }

        /// <summary>
        /// 値が0の場合は例外が発生
        /// </summary>
        public DicomDateTime GetFirst_StudyTime()
        {
            // Throws ApplicationException on an empty field, so a missing time surfaces here and
            // not later as an indexing failure.
            if (m_StudyTime.Count == 0)
            {
                throw (new ApplicationException(
                    "StudyTime is empty"));
            }
            else
            {
                return (m_StudyTime[0]);
            }
        }

        public LO StudyDescription
        {
            get { return (m_StudyDescription); }
        }

        public void Set_StudyDescription(string value)
        {
            // Any earlier description, including several read from input, is replaced by this
            // single string.
            m_StudyDescription.Empty();
            m_StudyDescription.Count = 1;
            m_StudyDescription[0] = value;
        }

        /// <summary>
        /// 値が0の場合は defaultValue を返す
        /// </summary>
        public string GetFirst_StudyDescription(string defaultValue)
        {
            // Because the field is ReqEmpty it may be written with no value, and reading it back
            // then gives Count 0, which returns defaultValue here.
            if (m_StudyDescription.Count == 0)
            {
                return (defaultValue);
            }
            else
            {
                return (m_StudyDescription[0]);
            }
        }

        /// <summary>
        /// 値が0の場合は例外が発生
        /// </summary>
        public string GetFirst_StudyDescription()
        {
            // The throwing form; it fails for a record whose description was only ever written as
            // an empty ReqEmpty element.
            if (m_StudyDescription.Count == 0)
            {
                throw (new ApplicationException(
                    "StudyDescription is empty"));
            }
            else
            {
                return (m_StudyDescription[0]);
            }
        }

        public UI StudyInstanceUID
        {
            // Returns the whole field; Set_StudyInstanceUID and the GetFirst_ methods handle only
            // index 0.
            get { return (m_StudyInstanceUID); }
        }


        /// <summary>
        /// Study Instance UID In File
        /// </summary>
        public void Set_StudyInstanceUID(string value)
        {
            // The value is stored as given. Validate only checks counts through ValidateCount, so
            // the string itself is not checked at this point.
            m_StudyInstanceUID.Empty();
            m_StudyInstanceUID.Count = 1;
            m_StudyInstanceUID[0] = value;
        }
        /// <summary>
        /// 値が0の場合は defaultValue を返す
        /// </summary>
        public string GetFirst_StudyInstanceUID(string defaultValue)
        {
            // An empty UID field gives back defaultValue.
            if (m_StudyInstanceUID.Count == 0)
            {
                return (defaultValue);
            }
            else
            {
                return (m_StudyInstanceUID[0]);
            }
        }

        /// <summary>
        /// 値が0の場合は例外が発生
        /// </summary>
        public string GetFirst_StudyInstanceUID()
        {
            // The throwing form, for callers that need a UID to be present.
            if (m_StudyInstanceUID.Count == 0)
            {
                throw (new ApplicationException(
                    "StudyInstanceUID is empty"));
            }
            else
            {
                return (m_StudyInstanceUID[0]);
            }
        }

        public SH StudyID
        {
            get { return (m_StudyID); }
        }


        /// <summary>
        /// Study ID In File
        /// </summary>
        public void Set_StudyID(string value)
        {
            // Replaces all stored IDs with this one value.
            m_StudyID.Empty();
            m_StudyID.Count = 1;
            m_StudyID[0] = value;
        }
        /// <summary>
        /// 値が0の場合は defaultValue を返す
        /// </summary>
        public string GetFirst_StudyID(string defaultValue)
        {
            // An empty ID field gives back defaultValue; a second stored ID is never returned.
            if (m_StudyID.Count == 0)
            {
                return (defaultValue);
            }
            else
            {
                return (m_StudyID[0]);
            }
        }

        /// <summary>
        /// 値が0の場合は例外が発生
        /// </summary>
        public string GetFirst_StudyID()
        {
            // Throws when the record read or built had no ID.
            if (m_StudyID.Count == 0)
            {
                throw (new ApplicationException(
                    "StudyID is empty"));
            }
            else
            {
                return (m_StudyID[0]);
            }
        }

        public SH AccessionNumber
        {
            get { return (m_AccessionNumber); }
        }

        public void Set_AccessionNumber(string value)
        {
            // The number is stored as a single value; the field stays ReqEmpty, so it is written
            // whether or not this is called.
            m_AccessionNumber.Empty();
            m_AccessionNumber.Count = 1;
            m_AccessionNumber[0] = value;
        }

        /// <summary>
        /// 値が0の場合は defaultValue を返す
        /// </summary>
        public string GetFirst_AccessionNumber(string defaultValue)
        {
            // Count 0 means no number was set or read, even though DoWrite still emits the
            // element.
            if (m_AccessionNumber.Count == 0)
            {
                return (defaultValue);
            }
            else
            {
                return (m_AccessionNumber[0]);
            }
        }

        /// <summary>
        /// 値が0の場合は例外が発生
        /// </summary>
        public string GetFirst_AccessionNumber()
        {
            // Throws on an empty field; note that an empty number is normal for a ReqEmpty field,
            // so this form can fail on ordinary records.
            if (m_AccessionNumber.Count == 0)
            {
                throw (new ApplicationException(
                    "AccessionNumber is empty"));
            }
            else
            {
                return (m_AccessionNumber[0]);
            }
        }

        public PN ReferringPhysiciansName
        {
            get { return (m_ReferringPhysiciansName); }
        }

        /// <summary>
        /// Takes a PersonName rather than a string, like the other two physician name setters.
        /// </summary>
        public void Set_ReferringPhysiciansName(PersonName value)
        {
            m_ReferringPhysiciansName.Empty();
            m_ReferringPhysiciansName.Count = 1;
            m_ReferringPhysiciansName[0] = value;
        }

        /// <summary>
        /// 値が0の場合は defaultValue を返す
        /// </summary>
        public PersonName
        GetFirst_ReferringPhysiciansName(PersonName defaultValue)
        {
            // Returns only the first name when several referring physicians are stored.
            if (m_ReferringPhysiciansName.Count == 0)
            {
                return (defaultValue);
            }
            else
            {
                return (m_ReferringPhysiciansName[0]);
            }
        }

        /// <summary>
        /// 値が0の場合は例外が発生
        /// </summary>
        public PersonName GetFirst_ReferringPhysiciansName()
        {
            // Throws when no referring physician name is stored.
            if (m_ReferringPhysiciansName.Count == 0)
            {
                throw (new ApplicationException(
                    "ReferringPhysiciansName is empty"));
            }
            else
            {
                return (m_ReferringPhysiciansName[0]);
            }
        }

        public
        ReferringPhysicianIdentificationSequence.Collection
        ReferringPhysicianIdentificationSequence
        {
            get { return (m_ReferringPhysicianIdentificationSequence); }
        }

        public
        ReferringPhysicianIdentificationSequence.Item
        GetAppend_ReferringPhysicianIdentificationSequence()
        {
            // Creates the first item only when the collection is empty, then returns index 0.
            // Repeated calls return the same item and never add a second: two calls on an empty
            // collection leave it with one item.
            if (m_ReferringPhysicianIdentificationSequence.Count == 0)
            {
                m_ReferringPhysicianIdentificationSequence.Append();
            }

            return (m_ReferringPhysicianIdentificationSequence[0]);
        }

        /// <summary>
        /// 値が0の場合は例外が発生
        /// </summary>
        public
        ReferringPhysicianIdentificationSequence.Item
        GetFirst_ReferringPhysicianIdentificationSequence()
        {
            // Unlike GetAppend_, this never creates an item; an empty sequence raises
            // ApplicationException.
            if (m_ReferringPhysicianIdentificationSequence.Count == 0)
            {
                throw (new ApplicationException(
                    "ReferringPhysicianIdentificationSequence is empty"));
            }
            else
            {
                return (m_ReferringPhysicianIdentificationSequence[0]);
            }
        }

        /// <summary>
        /// 値が0の場合は defaultValue を返す
        /// </summary>
        public
        ReferringPhysicianIdentificationSequence.Item
        GetFirst_ReferringPhysicianIdentificationSequence(
            ReferringPhysicianIdentificationSequence.Item defaultValue)
        {
            // The non-throwing form; an empty sequence returns the caller's item unchanged, and
            // nothing is appended.
            if (m_ReferringPhysicianIdentificationSequence.Count == 0)
            {
                return (defaultValue);
            }
            else
            {
                return (m_ReferringPhysicianIdentificationSequence[0]);
            }
        }

        public PN PhysiciansOfRecord
        {
            get { return (m_PhysiciansOfRecord); }
        }

        public void Set_PhysiciansOfRecord(PersonName value)
        {
            // Replaces any names read from input with this single PersonName.
            m_PhysiciansOfRecord.Empty();
            m_PhysiciansOfRecord.Count = 1;
            m_PhysiciansOfRecord[0] = value;
        }

        /// <summary>
        /// 値が0の場合は defaultValue を返す
        /// </summary>
        public PersonName GetFirst_PhysiciansOfRecord(PersonName defaultValue)
        {
            // An empty field returns defaultValue.
            if (m_PhysiciansOfRecord.Count == 0)
            {
                return (defaultValue);
            }
            else
            {
                return (m_PhysiciansOfRecord[0]);
            }
        }

        /// <summary>
        /// 値が0の場合は例外が発生
        /// </summary>
        public PersonName GetFirst_PhysiciansOfRecord()
        {
            // Throws when no name of record is stored.
            if (m_PhysiciansOfRecord.Count == 0)
            {
                throw (new ApplicationException(
                    "PhysiciansOfRecord is empty"));
            }
            else
            {
                return (m_PhysiciansOfRecord[0]);
            }
        }

        public
        PhysiciansOfRecordIdentificationSequence.Collection
        PhysiciansOfRecordIdentificationSequence
        {
            get
            {
                // Returns the collection itself; items added through it, or through GetAppend_,
                // are what DoWrite later writes.
                return (m_PhysiciansOfRecordIdentificationSequence);
            }
        }

        public
        PhysiciansOfRecordIdentificationSequence.Item
        GetAppend_PhysiciansOfRecordIdentificationSequence()
        {
            // Same create-on-demand rule as the referring physician sequence: at most one item is
            // added, and only when there is none.
            if (m_PhysiciansOfRecordIdentificationSequence.Count == 0)
            {
                m_PhysiciansOfRecordIdentificationSequence.Append();
            }

            return (m_PhysiciansOfRecordIdentificationSequence[0]);
        }

        /// <summary>
        /// 値が0の場合は例外が発生
        /// </summary>
        public
        PhysiciansOfRecordIdentificationSequence.Item
        GetFirst_PhysiciansOfRecordIdentificationSequence()
        {
            // Throws instead of creating an item.
            if (m_PhysiciansOfRecordIdentificationSequence.Count == 0)
            {
                throw (new ApplicationException(
                    "PhysiciansOfRecordIdentificationSequence is empty"));
            }
            else
            {
                return (m_PhysiciansOfRecordIdentificationSequence[0]);
            }
        }

        /// <summary>
        /// 値が0の場合は defaultValue を返す
        /// </summary>
        public
        PhysiciansOfRecordIdentificationSequence.Item
        GetFirst_PhysiciansOfRecordIdentificationSequence(
            PhysiciansOfRecordIdentificationSequence.Item defaultValue)
        {
            // Returns defaultValue for an empty sequence and leaves the collection unchanged.
            if (m_PhysiciansOfRecordIdentificationSequence.Count == 0)
            {
                return (defaultValue);
            }
            else
            {
                return (m_PhysiciansOfRecordIdentificationSequence[0]);
            }
        }

        public PN NameOfPhysiciansReadingStudy
        {
            get { return (m_NameOfPhysiciansReadingStudy); }
        }

        public void Set_NameOfPhysiciansReadingStudy(PersonName value)
        {
            // Replaces the stored names with one PersonName.
            m_NameOfPhysiciansReadingStudy.Empty();
            m_NameOfPhysiciansReadingStudy.Count = 1;
            m_NameOfPhysiciansReadingStudy[0] = value;
        }

        /// <summary>
        /// 値が0の場合は defaultValue を返す
        /// </summary>
        public PersonName
        GetFirst_NameOfPhysiciansReadingStudy(PersonName defaultValue)
        {
            // An empty field returns defaultValue.
            if (m_NameOfPhysiciansReadingStudy.Count == 0)
            {
                return (defaultValue);
            }
            else
            {
                return (m_NameOfPhysiciansReadingStudy[0]);
            }
        }

        /// <summary>
        /// 値が0の場合は例外が発生
        /// </summary>
        public PersonName GetFirst_NameOfPhysiciansReadingStudy()
        {
            // Throws when no reading physician name is stored.
            if (m_NameOfPhysiciansReadingStudy.Count == 0)
            {
                throw (new ApplicationException(
                    "NameOfPhysiciansReadingStudy is empty"));
            }
            else
            {
                return (m_NameOfPhysiciansReadingStudy[0]);
            }
        }

        public
        PhysiciansReadingStudyIdentificationSequence.Collection
        PhysiciansReadingStudyIdentificationSequence
        {
            get
            {
                return (m_PhysiciansReadingStudyIdentificationSequence);
            }
        }

        public
        PhysiciansReadingStudyIdentificationSequence.Item
        GetAppend_PhysiciansReadingStudyIdentificationSequence()
        {
            // Adds the first item only when none exists, so code filling it in can call this
            // repeatedly and always reach the same item.
            if (m_PhysiciansReadingStudyIdentificationSequence.Count == 0)
            {
                m_PhysiciansReadingStudyIdentificationSequence.Append();
            }

            return (m_PhysiciansReadingStudyIdentificationSequence[0]);
        }

        /// <summary>
        /// 値が0の場合は例外が発生
        /// </summary>
        public
        PhysiciansReadingStudyIdentificationSequence.Item
        GetFirst_PhysiciansReadingStudyIdentificationSequence()
        {
            // Throws for an empty sequence.
            if (m_PhysiciansReadingStudyIdentificationSequence.Count == 0)
            {
                throw (new ApplicationException(
                    "PhysiciansReadingStudyIdentificationSequence is empty"));
            }
            else
            {
                return (m_PhysiciansReadingStudyIdentificationSequence[0]);
            }
        }

        /// <summary>
        /// 値が0の場合は defaultValue を返す
        /// </summary>
        public
        PhysiciansReadingStudyIdentificationSequence.Item
        GetFirst_PhysiciansReadingStudyIdentificationSequence(
            PhysiciansReadingStudyIdentificationSequence.Item defaultValue)
        {
            // Returns defaultValue for an empty sequence without appending.
            if (m_PhysiciansReadingStudyIdentificationSequence.Count == 0)
            {
                return (defaultValue);
            }
            else
            {
                return (m_PhysiciansReadingStudyIdentificationSequence[0]);
            }
        }

        public ReferencedStudySequence.Collection ReferencedStudySequence
        {
            get { return (m_ReferencedStudySequence); }
        }

        public ReferencedStudySequence.Item GetAppend_ReferencedStudySequence()
        {
            // Create-on-demand access to the first referenced study item; it never reaches items
            // after index 0.
            if (m_ReferencedStudySequence.Count == 0)
            {
                m_ReferencedStudySequence.Append();
            }

            return (m_ReferencedStudySequence[0]);
        }

        /// <summary>
        /// 値が0の場合は例外が発生
        /// </summary>
        public ReferencedStudySequence.Item GetFirst_ReferencedStudySequence()
        {
            // Throws when no referenced study item exists.
            if (m_ReferencedStudySequence.Count == 0)
            {
                throw (new ApplicationException(
                    "ReferencedStudySequence is empty"));
            }
            else
            {
                return (m_ReferencedStudySequence[0]);
            }
        }

        /// <summary>
        /// 値が0の場合は defaultValue を返す
        /// </summary>
        public ReferencedStudySequence.Item GetFirst_ReferencedStudySequence(
            ReferencedStudySequence.Item defaultValue)
        {
            // Returns defaultValue when the sequence is empty.
            if (m_ReferencedStudySequence.Count == 0)
            {
                return (defaultValue);
            }
            else
            {
                return (m_ReferencedStudySequence[0]);
            }
        }

        public ProcedureCodeSequence.Collection ProcedureCodeSequence
        {
            get { return (m_ProcedureCodeSequence); }
        }

        public ProcedureCodeSequence.Item GetAppend_ProcedureCodeSequence()
        {
            // Adds an item only to an empty collection; to store a second procedure code, work
            // through the collection itself.
            if (m_ProcedureCodeSequence.Count == 0)
            {
                m_ProcedureCodeSequence.Append();
            }

            return (m_ProcedureCodeSequence[0]);
        }

        /// <summary>
        /// 値が0の場合は例外が発生
        /// </summary>
        public ProcedureCodeSequence.Item GetFirst_ProcedureCodeSequence()
        {
            // Throws when no procedure code item exists.
            if (m_ProcedureCodeSequence.Count == 0)
            {
                throw (new ApplicationException(
                    "ProcedureCodeSequence is empty"));
            }
            else
            {
                return (m_ProcedureCodeSequence[0]);
            }
        }

        /// <summary>
        /// 値が0の場合は defaultValue を返す
        /// </summary>
        public ProcedureCodeSequence.Item GetFirst_ProcedureCodeSequence(
            ProcedureCodeSequence.Item defaultValue)
        {
            // Returns defaultValue for an empty sequence.
            if (m_ProcedureCodeSequence.Count == 0)
            {
                return (defaultValue);
            }
            else
            {
                return (m_ProcedureCodeSequence[0]);
            }
        }


        //------------------------------------------------------------
        // コンストラクタ/デストラクタ
        //------------------------------------------------------------
        /// <summary>
        /// 新規作成用コンストラクタ
        /// </summary>
        public CStudyDirectoryRecord()
            : base("STUDY")
        {
            // Every accessor, Read, DoWrite, Validate and Dump work on these fields, so Create
            // runs here before any of them can be called.
            Create();
        }

        /// <summary>
        /// モジュール変数を全て生成し、デフォルト値に設定する
        /// </summary>
        private void Create()
        {
            // The number given combines group and element: 0x00080005 is group 0x0008, element
            // 0x0005, the pair ReadGroup0008 maps back to this field. When adding a field, keep
            // this number and the Read switch in step.
            m_SpecificCharacterSet = new CS(0x00080005);
            m_SpecificCharacterSet.Mandatory = Mandatories.Optional;

            m_StudyDate = new DA(0x00080020);
            m_StudyDate.Mandatory = Mandatories.Optional;

            m_StudyTime = new TM(0x00080030);
            m_StudyTime.Mandatory = Mandatories.Optional;

            m_StudyDescription = new LO(0x00081030);
            // ReqEmpty makes DoWrite emit this element even with no value, while the Optional
            // fields above are skipped when empty.
            m_StudyDescription.Mandatory = Mandatories.ReqEmpty;

            m_StudyInstanceUID = new UI(0x0020000D);
            m_StudyInstanceUID.Mandatory = Mandatories.Optional;

            m_StudyID = new SH(0x00200010);
            m_StudyID.Mandatory = Mandatories.Optional;

            m_AccessionNumber = new SH(0x00080050);
            m_AccessionNumber.Mandatory = Mandatories.ReqEmpty;

            m_ReferringPhysiciansName = new PN(0x00080090);
            m_ReferringPhysiciansName.Mandatory = Mandatories.ReqEmpty;

            // The sequence collections get no Mandatory setting here, unlike the element fields,
            // so their send rule in DoWrite comes from the collection's starting value.
            m_ReferringPhysicianIdentificationSequence =
                new ReferringPhysicianIdentificationSequence.Collection();

            m_PhysiciansOfRecord = new PN(0x00081048);
            m_PhysiciansOfRecord.Mandatory = Mandatories.Optional;

            m_PhysiciansOfRecordIdentificationSequence =
                new PhysiciansOfRecordIdentificationSequence.Collection();

            m_NameOfPhysiciansReadingStudy = new PN(0x00081060);
            m_NameOfPhysiciansReadingStudy.Mandatory = Mandatories.Optional;

            m_PhysiciansReadingStudyIdentificationSequence =
                new PhysiciansReadingStudyIdentificationSequence.Collection();

            m_ReferencedStudySequence =
                new ReferencedStudySequence.Collection();

            m_ProcedureCodeSequence =
                new ProcedureCodeSequence.Collection();
        }

        public CSeriesDirectoryRecord AppendSeries()
        {
            // Each call adds a new child, so two calls give two series under this study. The new
            // record is returned so the caller can fill it in.
            CSeriesDirectoryRecord record = new CSeriesDirectoryRecord();
            Children.Add(record);
            return (record);
        }

        public CPrivateDirectoryRecord AppendPrivate()
        {
            // Same as AppendSeries, but the child is a private record.
            CPrivateDirectoryRecord record = new CPrivateDirectoryRecord();
            Children.Add(record);
            return (record);
        }

        /// <summary>
        /// モジュール変数の値が正しいかチェックする
        /// なにか問題が発生したら例外 (ApplicationException)
        /// </summary>
        public override void Validate()
        {
            // The base record is checked first. The first ApplicationException stops the method,
            // so later fields go unchecked until that problem is resolved.
            base.Validate();

            // Element fields are checked with ValidateCount, and the sequence collections with
            // their own Validate, which covers their items.
            m_SpecificCharacterSet.ValidateCount();
            m_StudyDate.ValidateCount();
            m_StudyTime.ValidateCount();
            m_StudyDescription.ValidateCount();
            m_StudyInstanceUID.ValidateCount();
            m_StudyID.ValidateCount();
            m_AccessionNumber.ValidateCount();
            m_ReferringPhysiciansName.ValidateCount();
            m_ReferringPhysicianIdentificationSequence.Validate();
            m_PhysiciansOfRecord.ValidateCount();
            m_PhysiciansOfRecordIdentificationSequence.Validate();
            m_NameOfPhysiciansReadingStudy.ValidateCount();
            m_PhysiciansReadingStudyIdentificationSequence.Validate();
            m_ReferencedStudySequence.Validate();
            m_ProcedureCodeSequence.Validate();
        }

        /// <summary>
        /// 指定したグループを読み部分クラスのモジュール変数に値を設定する
        /// </summary>
        private void ReadGroup0008(Group group)
        {
            // Each element is routed by element number alone; the caller has already picked group
            // 0x0008, and element numbers not listed below are ignored.
            foreach (DataElementBase dataElement in group)
            {
                switch (dataElement.Tag.Element)
                {
                    case 0x0005:
                        // Passing the field by ref lets SetDataElement assign a new object to it,
                        // and the type argument gives the class expected for this element.
                        SetDataElement(ref m_SpecificCharacterSet,
                            dataElement, typeof(CS));
                        break;
                    case 0x0020:
                        SetDataElement(ref m_StudyDate,
                            dataElement, typeof(DA));
                        break;
                    case 0x0030:
                        SetDataElement(ref m_StudyTime,
                            dataElement, typeof(TM));
                        break;
                    case 0x1030: //StudyDescription
                        SetDataElement(ref m_StudyDescription,
                            dataElement, typeof(LO));
                        break;
                    case 0x0050: // AccessionNumber
                        SetDataElement(ref m_AccessionNumber, 
                            dataElement, typeof(SH));
                        break;
                    case 0x0090: // ReferringPhysiciansName
                        SetDataElement(ref m_ReferringPhysiciansName, 
                            dataElement, typeof(PN));
                        break;
                    case 0x0096:
                        // An element with this number that is not SQ is skipped without error, and
                        // the sequence keeps whatever it held before.
                        if (dataElement is SQ) {
                            m_ReferringPhysicianIdentificationSequence.Read((SQ)dataElement);
                        }
                        break;
                    case 0x1048:
                        SetDataElement(ref m_PhysiciansOfRecord,
                            dataElement, typeof(PN));
                        break;
                    case 0x1049:
                        if (dataElement is SQ) {
                            m_PhysiciansOfRecordIdentificationSequence.Read((SQ)dataElement);
                        }
                        break;
                    case 0x1060:
                        SetDataElement(ref m_NameOfPhysiciansReadingStudy,
                            dataElement, typeof(PN));
                        break;
                    case 0x1062:
                        if (dataElement is SQ) {
                            m_PhysiciansReadingStudyIdentificationSequence.Read((SQ)dataElement);
                        }
                        break;
                    case 0x1110:
                        if (dataElement is SQ) {
                            m_ReferencedStudySequence.Read((SQ)dataElement);
                        }
                        break;
                    case 0x1032:
                        if (dataElement is SQ) {
                            m_ProcedureCodeSequence.Read((SQ)dataElement);
                        }
                        break;
                }

            }
        }

        /// <summary>
        /// 指定したグループを読み部分クラスのモジュール変数に値を設定する
        /// </summary>
        private void ReadGroup0020(Group group)
        {
            // Only elements 0x000D and 0x0010 of group 0x0020 are taken; everything else in the
            // group is ignored.
            foreach (DataElementBase dataElement in group)
            {
                switch (dataElement.Tag.Element)
                {
                    case 0x000D:
                        SetDataElement(ref m_StudyInstanceUID,
                            dataElement, typeof(UI));
                        break;
                    case 0x0010:
                        SetDataElement(ref m_StudyID,
                            dataElement, typeof(SH));

                        break;

                }

            }
        }

        /// <summary>
        /// 指定したメッセージから部分クラスのモジュール変数に値を設定する
        /// </summary>
        public override void Read(Sequence inputMsg)
        {
            // The base record reads its own part first. Only groups 0x0008 and 0x0020 are handled
            // here, and no field is reset beforehand, so an element missing from the input keeps
            // the value the record already had.
            base.Read(inputMsg);
            foreach (Group group in inputMsg)
            {
                switch (group.GroupNumber)
                {
                    case 0x0008:
                        ReadGroup0008(group);
                        break;
                    case 0x0020:
                        ReadGroup0020(group);
                        break;
                }
            }
        }

        /// <summary>
        /// 指定したメッセージに部分クラスのモジュール変数の値を出力する
        /// </summary>
        public override void DoWrite(Sequence outputMsg)
        {
            // The base part is written first, then this record's fields in declaration order.
            base.DoWrite(outputMsg);

            // Send rule shared by every field below: DontSend never writes, ReqEmpty always
            // writes, and anything else writes only when values exist. For example, an empty
            // StudyDate (Optional) is omitted, while an empty AccessionNumber (ReqEmpty) is
            // written with no value.
            if (m_SpecificCharacterSet.Mandatory != Mandatories.DontSend)
            {
                if ((m_SpecificCharacterSet.Mandatory == Mandatories.ReqEmpty)
                    || (m_SpecificCharacterSet.Count > 0))
                {
                    outputMsg.Add(m_SpecificCharacterSet,
                        Sequence.DupFlag.Error);
                }
            }
            if (m_StudyDate.Mandatory != Mandatories.DontSend)
            {
                if ((m_StudyDate.Mandatory == Mandatories.ReqEmpty)
                    || (m_StudyDate.Count > 0))
                {
                    outputMsg.Add(m_StudyDate,
                        Sequence.DupFlag.Error);
                }
            }
            if (m_StudyTime.Mandatory != Mandatories.DontSend)
            {
                if ((m_StudyTime.Mandatory == Mandatories.ReqEmpty)
                    || (m_StudyTime.Count > 0))
                {
                    outputMsg.Add(m_StudyTime,
                        Sequence.DupFlag.Error);
                }
            }
            if (m_StudyDescription.Mandatory != Mandatories.DontSend)
            {
                if ((m_StudyDescription.Mandatory == Mandatories.ReqEmpty)
                    || (m_StudyDescription.Count > 0))
                {
                    outputMsg.Add(m_StudyDescription,
                        Sequence.DupFlag.Error);
                }
            }
            if (m_StudyInstanceUID.Mandatory != Mandatories.DontSend)
            {
                if ((m_StudyInstanceUID.Mandatory == Mandatories.ReqEmpty)
                    || (m_StudyInstanceUID.Count > 0))
                {
                    outputMsg.Add(m_StudyInstanceUID,
                        Sequence.DupFlag.Error);
                }
            }
            if (m_StudyID.Mandatory != Mandatories.DontSend)
            {
                if ((m_StudyID.Mandatory == Mandatories.ReqEmpty)
                    || (m_StudyID.Count > 0))
                {
                    outputMsg.Add(m_StudyID,
                        Sequence.DupFlag.Error);
                }
            }
            if (m_AccessionNumber.Mandatory != Mandatories.DontSend)
            {
                if ((m_AccessionNumber.Mandatory == Mandatories.ReqEmpty)
                    || (m_AccessionNumber.Count > 0))
                {
                    outputMsg.Add(m_AccessionNumber,
                        Sequence.DupFlag.Error);
                }
            }
            if (m_ReferringPhysiciansName.Mandatory != Mandatories.DontSend)
            {
                if ((m_ReferringPhysiciansName.Mandatory == Mandatories.ReqEmpty)
                    || (m_ReferringPhysiciansName.Count > 0))
                {
                    outputMsg.Add(m_ReferringPhysiciansName,
                        Sequence.DupFlag.Error);
                }
            }
            // Sequences write themselves into outputMsg through Write rather than being passed to
            // outputMsg.Add as a single element.
            if (m_ReferringPhysicianIdentificationSequence.Mandatory
                != Mandatories.DontSend)
            {
                if ((m_ReferringPhysicianIdentificationSequence.Mandatory
                    == Mandatories.ReqEmpty)
                    || (m_ReferringPhysicianIdentificationSequence.Count > 0))
                {
                    m_ReferringPhysicianIdentificationSequence.Write(outputMsg);
                }
            }
            if (m_PhysiciansOfRecord.Mandatory != Mandatories.DontSend)
            {
                if ((m_PhysiciansOfRecord.Mandatory == Mandatories.ReqEmpty)
                    || (m_PhysiciansOfRecord.Count > 0))
                {
                    outputMsg.Add(m_PhysiciansOfRecord,
                        Sequence.DupFlag.Error);
                }
            }
            if (m_PhysiciansOfRecordIdentificationSequence.Mandatory
                != Mandatories.DontSend)
            {
                if ((m_PhysiciansOfRecordIdentificationSequence.Mandatory
                    == Mandatories.ReqEmpty)
                    || (m_PhysiciansOfRecordIdentificationSequence.Count > 0))
                {
                    m_PhysiciansOfRecordIdentificationSequence.Write(outputMsg);
                }
            }
            if (m_NameOfPhysiciansReadingStudy.Mandatory != Mandatories.DontSend)
            {
                if ((m_NameOfPhysiciansReadingStudy.Mandatory == Mandatories.ReqEmpty)
                    || (m_NameOfPhysiciansReadingStudy.Count > 0))
                {
                    outputMsg.Add(m_NameOfPhysiciansReadingStudy,
                        Sequence.DupFlag.Error);
                }
            }
            if (m_PhysiciansReadingStudyIdentificationSequence.Mandatory
                != Mandatories.DontSend)
            {
                if ((m_PhysiciansReadingStudyIdentificationSequence.Mandatory
                    == Mandatories.ReqEmpty)
                    || (m_PhysiciansReadingStudyIdentificationSequence.Count > 0))
                {
                    m_PhysiciansReadingStudyIdentificationSequence.Write(outputMsg);
                }
            }

            // Same rule for the referenced study sequence.
            if (m_ReferencedStudySequence.Mandatory != Mandatories.DontSend)
            {
                if ((m_ReferencedStudySequence.Mandatory == Mandatories.ReqEmpty)
                    || (m_ReferencedStudySequence.Count > 0))
                {
                    m_ReferencedStudySequence.Write(outputMsg);
                }
            }

            // Same rule for the procedure code sequence, the last field written.
            if (m_ProcedureCodeSequence.Mandatory != Mandatories.DontSend)
            {
                if ((m_ProcedureCodeSequence.Mandatory == Mandatories.ReqEmpty)
                    || (m_ProcedureCodeSequence.Count > 0))
                {
                    m_ProcedureCodeSequence.Write(outputMsg);
                }
            }

        }

        /// <summary>
        /// 引数 to 以下のノードにディープコピーする
        /// </summary>
        public CStudyDirectoryRecord CopyTo(
            CStudyDirectoryRecord to)
        {
            // The base part is copied first, then each field of to is replaced by a copy of this
            // record's field, so whatever to held before is discarded, not merged.
            base.CopyTo(to);
            to.m_SpecificCharacterSet =
                (CS)m_SpecificCharacterSet.Copy();
            to.m_StudyDate =
                (DA)m_StudyDate.Copy();
            to.m_StudyTime =
                (TM)m_StudyTime.Copy();
            to.m_StudyDescription =
                (LO)m_StudyDescription.Copy();
            to.m_StudyInstanceUID =
                (UI)m_StudyInstanceUID.Copy();
            to.m_StudyID =
                (SH)m_StudyID.Copy();
            to.m_AccessionNumber =
                (SH)m_AccessionNumber.Copy();
            to.m_ReferringPhysiciansName =
                (PN)m_ReferringPhysiciansName.Copy();
            to.m_ReferringPhysicianIdentificationSequence =
                m_ReferringPhysicianIdentificationSequence.Copy();
            to.m_PhysiciansOfRecord =
                (PN)m_PhysiciansOfRecord.Copy();
            to.m_PhysiciansOfRecordIdentificationSequence =
                m_PhysiciansOfRecordIdentificationSequence.Copy();
            to.m_NameOfPhysiciansReadingStudy =
                (PN)m_NameOfPhysiciansReadingStudy.Copy();
            to.m_PhysiciansReadingStudyIdentificationSequence =
                m_PhysiciansReadingStudyIdentificationSequence.Copy();
            to.m_ReferencedStudySequence =
                m_ReferencedStudySequence.Copy();
            to.m_ProcedureCodeSequence =
                m_ProcedureCodeSequence.Copy();
            // Returns to so that Copy can hand the filled record straight back.
            return (to);
        }

        /// <summary>
        /// ディープコピー
        /// </summary>
        public override object Copy()
        {
            // The new record's constructor runs Create, and CopyTo then overwrites those fresh
            // fields.
            return (CopyTo(new CStudyDirectoryRecord()));
        }

        /// <summary>
        /// 教育用、デバッグ用に値をダンプする
        /// </summary>
        public string Dump(string margin)
        {
            // Any exception while building the text is caught below, so Dump never throws to its
            // caller.
            try
            {
                StringBuilder sb = new StringBuilder();
                // Each field name goes on its own line, indented by margin plus two spaces, and is
                // followed by that field's own dump at the same indent. For example, a margin of
                // two spaces gives "    StudyDate".
                sb.Append(margin + "  SpecificCharacterSet" + "\r\n");
                sb.Append(m_SpecificCharacterSet.Dump(margin + "  "));
                sb.Append(margin + "  StudyDate" + "\r\n");
                sb.Append(m_StudyDate.Dump(margin + "  "));
                sb.Append(margin + "  StudyTime" + "\r\n");
                sb.Append(m_StudyTime.Dump(margin + "  "));
                sb.Append(margin + "  StudyDescription" + "\r\n");
                sb.Append(m_StudyDescription.Dump(margin + "  "));
                sb.Append(margin + "  StudyInstanceUID" + "\r\n");
                sb.Append(m_StudyInstanceUID.Dump(margin + "  "));
                sb.Append(margin + "  StudyID" + "\r\n");
                sb.Append(m_StudyID.Dump(margin + "  "));
                sb.Append(margin + "  AccessionNumber" + "\r\n");
                sb.Append(m_AccessionNumber.Dump(margin + "  "));
                sb.Append(margin + "  ReferringPhysiciansName" + "\r\n");
                sb.Append(m_ReferringPhysiciansName.Dump(margin + "  "));
                sb.Append(margin + "  ReferringPhysicianIdentificationSequence" + "\r\n");
                sb.Append(m_ReferringPhysicianIdentificationSequence.Dump(margin + "  "));
                sb.Append(margin + "  PhysiciansOfRecord" + "\r\n");
                sb.Append(m_PhysiciansOfRecord.Dump(margin + "  "));
                sb.Append(margin + "  PhysiciansOfRecordIdentificationSequence" + "\r\n");
                sb.Append(m_PhysiciansOfRecordIdentificationSequence.Dump(margin + "  "));
                sb.Append(margin + "  NameOfPhysiciansReadingStudy" + "\r\n");
                sb.Append(m_NameOfPhysiciansReadingStudy.Dump(margin + "  "));
                sb.Append(margin + "  PhysiciansReadingStudyIdentificationSequence" + "\r\n");
                sb.Append(m_PhysiciansReadingStudyIdentificationSequence.Dump(margin + "  "));
                sb.Append(margin + "  ReferencedStudySequence" + "\r\n");
                sb.Append(m_ReferencedStudySequence.Dump(margin + "  "));
                sb.Append(margin + "  ProcedureCodeSequence" + "\r\n");
                sb.Append(m_ProcedureCodeSequence.Dump(margin + "  "));
                return (sb.ToString());
            }
            catch (Exception exception)
            {
                // The exception is logged only when the subsystem's Error level is enabled. The
                // marker string is returned either way in place of the dump.
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                {
                    LogMsg.Error(LogInfo.Subsystem, exception);
                }
                return ("*** Dump Error ***");
            }
        }
    }
}
