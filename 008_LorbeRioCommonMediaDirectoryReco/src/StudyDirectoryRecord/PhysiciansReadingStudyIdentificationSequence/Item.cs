using System;
using System.Xml.Serialization;

using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD;
using LorbeRio.Common.Lib.IOD.Module;
using DataElement = LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Media.DirectoryRecords.StudyDirectoryRecord.PhysiciansReadingStudyIdentificationSequence {
    /// <summary>
    /// DICOMDIR Physicians Reading Study Identification
    /// </summary>
    public class Item : ItemBase{
        #region Private Members
        /// <summary>
        /// Sequence of person identification codes understood by the system that created this Directory record.
        /// </summary>
        private PersonIdentificationCodeSequence.Collection m_PersonIdentificationCodeSequence;
        /// <summary>
        /// Mailing address of person. Format of values determined by the system and resulting application.
        /// </summary>
        private ST m_PersonsAddress;
        /// <summary>
        /// Telephone numbers of the person. Exact format is determined by the system creating this Directory Record.
        /// </summary>
        private LO m_PersonsTelephoneNumbers;
        /// <summary>
        /// Institution associated with this Person. Format determined by system creating the DICOMDIR.
        /// </summary>
        private LO m_InstitutionName;
        /// <summary>
        /// Address of the institution associated with this Person. Exact format is determined by the system creating this Directory Record.
        /// </summary>
        private ST m_InstitutionAddress;
        /// <summary>
        /// Sequence conveying the codes of the Institution and its relationship to the presentation of the image.
        /// </summary>
        private InstitutionCodeSequence.Collection m_InstitutionCodeSequence;
        #endregion
        #region Public Properties
        #region PersonIdentificationCodeSequence
        /// <summary>
        /// Gets a reference to the PersonIdentificationCodeSequence.
        /// </summary>
        public PersonIdentificationCodeSequence.Collection PersonIdentificationCodeSequence {
            // Returns the live collection, so items appended through this reference are written by
            // DoWrite.
            get {
                return m_PersonIdentificationCodeSequence;
            }
        }
        /// <summary>
        /// Gets the PersonIdentificationCodeSequence item.
        /// Creates the first item if it is empty.
        /// </summary>
        public PersonIdentificationCodeSequence.Item GetAppend_PersonIdentificationCodeSequence() {
            // Creates an item only when the sequence is empty; otherwise it returns the existing
            // first item and never adds a second.
            if (m_PersonIdentificationCodeSequence.Count == 0) {
                m_PersonIdentificationCodeSequence.Append();
            }
            return m_PersonIdentificationCodeSequence[0];
        }
        /// <summary>
        /// Gets the first PersonIdentificationCodeSequence item. Throws an exception if PersonIdentificationCodeSequence is empty.
        /// </summary>
        public PersonIdentificationCodeSequence.Item GetFirst_PersonIdentificationCodeSequence() {
            // Use the overload taking a default value when an empty sequence is a normal case.
            if (m_PersonIdentificationCodeSequence.Count == 0) {
                throw new ApplicationException("PersonIdentificationCodeSequence is empty");
            }
            return m_PersonIdentificationCodeSequence[0];
        }
        /// <summary>
        /// Gets the first PersonIdentificationCodeSequence item. Returns defaultValue if PersonIdentificationCodeSequence is empty.
        /// </summary>
        public PersonIdentificationCodeSequence.Item GetFirst_PersonIdentificationCodeSequence(PersonIdentificationCodeSequence.Item defaultValue) {
            if (m_PersonIdentificationCodeSequence.Count == 0) {
                return defaultValue;
            }
            return m_PersonIdentificationCodeSequence[0];
        }
        #endregion
        #region PersonsAddress
        /// <summary>
        /// Gets a reference to the PersonsAddress.
        /// </summary>
        public ST PersonsAddress {
            get {
                return m_PersonsAddress;
            }
        }
        /// <summary>
        /// Sets the PersonsAddress value.
        /// </summary>
        public void Set_PersonsAddress(String value) {
            // Previous values are discarded; afterwards the element holds exactly one value, the
            // given one.
            m_PersonsAddress.Empty();
            m_PersonsAddress.Count = 1;
            m_PersonsAddress[0] = value;
        }
        /// <summary>
        /// Gets the first PersonsAddress value. Returns defaultValue if PersonsAddress data element is empty.
        /// </summary>
        public string GetFirst_PersonsAddress(String defaultValue) {
            // Only the first value is returned; any further values in a multi-valued element are
            // ignored here.
            if (m_PersonsAddress.Count == 0) {
                return defaultValue;
            }
            return m_PersonsAddress[0];
        }
        /// <summary>
        /// Gets the first PersonsAddress value. Throws an exception if PersonsAddress data element is empty.
        /// </summary>
        public string GetFirst_PersonsAddress() {
            if (m_PersonsAddress.Count == 0) {
                throw new ApplicationException("PersonsAddress is empty");
            }
            return m_PersonsAddress[0];
        }
        #endregion
        #region PersonsTelephoneNumbers
        /// <summary>
        /// Gets a reference to the PersonsTelephoneNumbers.
        /// </summary>
        public LO PersonsTelephoneNumbers {
            get {
                return m_PersonsTelephoneNumbers;
            }
        }
        /// <summary>
        /// Sets the PersonsTelephoneNumbers value.
        /// </summary>
        public void Set_PersonsTelephoneNumbers(String value) {
            // Replaces all previous numbers with this single value.
            m_PersonsTelephoneNumbers.Empty();
            m_PersonsTelephoneNumbers.Count = 1;
            m_PersonsTelephoneNumbers[0] = value;
        }
        /// <summary>
        /// Gets the first PersonsTelephoneNumbers value. Returns defaultValue if PersonsTelephoneNumbers data element is empty.
        /// </summary>
        public string GetFirst_PersonsTelephoneNumbers(String defaultValue) {
            if (m_PersonsTelephoneNumbers.Count == 0) {
                return defaultValue;
            }
            return m_PersonsTelephoneNumbers[0];
        }
        /// <summary>
        /// Gets the first PersonsTelephoneNumbers value. Throws an exception if PersonsTelephoneNumbers data element is empty.
        /// </summary>
        public string GetFirst_PersonsTelephoneNumbers() {
            if (m_PersonsTelephoneNumbers.Count == 0) {
                throw new ApplicationException("PersonsTelephoneNumbers is empty");
            }
            return m_PersonsTelephoneNumbers[0];
        }
        #endregion
        #region InstitutionName
        /// <summary>
        /// Gets a reference to the InstitutionName.
        /// </summary>
        public LO InstitutionName {
            get {
                return m_InstitutionName;
            }
        }
        /// <summary>
        /// Sets the InstitutionName value.
        /// </summary>
        public void Set_InstitutionName(String value) {
            // Replaces all previous values with this single value.
            m_InstitutionName.Empty();
            m_InstitutionName.Count = 1;
            m_InstitutionName[0] = value;
        }
        /// <summary>
        /// Gets the first InstitutionName value. Returns defaultValue if InstitutionName data element is empty.
        /// </summary>
        public string GetFirst_InstitutionName(String defaultValue) {
            if (m_InstitutionName.Count == 0) {
                return defaultValue;
            }
            return m_InstitutionName[0];
        }
        /// <summary>
        /// Gets the first InstitutionName value. Throws an exception if InstitutionName data element is empty.
        /// </summary>
        public string GetFirst_InstitutionName() {
            if (m_InstitutionName.Count == 0) {
                throw new ApplicationException("InstitutionName is empty");
            }
            return m_InstitutionName[0];
        }
        #endregion
        #region InstitutionAddress
        /// <summary>
        /// Gets a reference to the InstitutionAddress.
        /// </summary>
        public ST InstitutionAddress {
            get {
                return m_InstitutionAddress;
            }
        }
        /// <summary>
        /// Sets the InstitutionAddress value.
        /// </summary>
        public void Set_InstitutionAddress(String value) {
            // Replaces all previous values with this single value.
            m_InstitutionAddress.Empty();
            m_InstitutionAddress.Count = 1;
            m_InstitutionAddress[0] = value;
        }
        /// <summary>
        /// Gets the first InstitutionAddress value. Returns defaultValue if InstitutionAddress data element is empty.
        /// </summary>
        public string GetFirst_InstitutionAddress(String defaultValue) {
            if (m_InstitutionAddress.Count == 0) {
                return defaultValue;
            }
            return m_InstitutionAddress[0];
        }
        /// <summary>
        /// Gets the first InstitutionAddress value. Throws an exception if InstitutionAddress data element is empty.
        /// </summary>
        public string GetFirst_InstitutionAddress() {
            if (m_InstitutionAddress.Count == 0) {
                throw new ApplicationException("InstitutionAddress is empty");
            }
            return m_InstitutionAddress[0];
        }
        #endregion
        #region InstitutionCodeSequence
        /// <summary>
        /// Gets a reference to the InstitutionCodeSequence.
        /// </summary>
        public InstitutionCodeSequence.Collection InstitutionCodeSequence {
            get {
                return m_InstitutionCodeSequence;
            }
        }
        /// <summary>
        /// Gets the InstitutionCodeSequence item.
        /// Creates the first item if it is empty.
        /// </summary>
        public InstitutionCodeSequence.Item GetAppend_InstitutionCodeSequence() {
            // Creates an item only when the sequence is empty; otherwise it returns the existing
            // first item.
            if (m_InstitutionCodeSequence.Count == 0) {
                m_InstitutionCodeSequence.Append();
            }
            return m_InstitutionCodeSequence[0];
        }
        /// <summary>
        /// Gets the first InstitutionCodeSequence item. Throws an exception if InstitutionCodeSequence is empty.
        /// </summary>
        public InstitutionCodeSequence.Item GetFirst_InstitutionCodeSequence() {
            if (m_InstitutionCodeSequence.Count == 0) {
                throw new ApplicationException("InstitutionCodeSequence is empty");
            }
            return m_InstitutionCodeSequence[0];
        }
        /// <summary>
        /// Gets the first InstitutionCodeSequence item. Returns defaultValue if InstitutionCodeSequence is empty.
        /// </summary>
        public InstitutionCodeSequence.Item GetFirst_InstitutionCodeSequence(InstitutionCodeSequence.Item defaultValue) {
            if (m_InstitutionCodeSequence.Count == 0) {
                return defaultValue;
            }
            return m_InstitutionCodeSequence[0];
        }
        #endregion
        
        #endregion
        #region Constructors
        /// <summary>
        /// Constructs an empty instance.
        /// </summary>
        public Item() {
            // Every member is built here, so none of the element or sequence fields is null on a
            // new instance.
            Create();
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// The four text elements are marked Optional and both sequences keep their Constrained
        /// default, so DoWrite omits each of them while it is empty.
        /// </summary>
        private void Create() {
            m_PersonIdentificationCodeSequence = new PersonIdentificationCodeSequence.Collection();
            m_PersonsAddress = new ST(DicomTag.PersonAddress);
            m_PersonsAddress.Mandatory = DataElement.Mandatories.Optional;
            m_PersonsTelephoneNumbers = new LO(DicomTag.PersonTelephoneNumbers);
            m_PersonsTelephoneNumbers.Mandatory = DataElement.Mandatories.Optional;
            m_InstitutionName = new LO(DicomTag.InstitutionName);
            m_InstitutionName.Mandatory = DataElement.Mandatories.Optional;
            m_InstitutionAddress = new ST(DicomTag.InstitutionAddress);
            m_InstitutionAddress.Mandatory = DataElement.Mandatories.Optional;
            m_InstitutionCodeSequence = new InstitutionCodeSequence.Collection();
        }
        #endregion
        #region Input Output
        /// <summary>
        /// Creates a new Sequence item, writes the data elements relevant to the implementing SOP Class being written to a stream, and then adds the item to the output Sequence element.
        /// </summary>
        /// <param name="outputSq">The Sequence element that will receive our contents.</param>
        public void Write(SQ outputSq) {
            // A new item is appended to the SQ on every call, even when DoWrite ends up adding no
            // elements to it.
            Sequence item = outputSq.AddItem();
            DoWrite(item);
        }
        /// <summary>
        /// Returns a human readable dump of the element.
        /// </summary>
        /// <param name="margin">A string to insert at the beginning of each line.</param>
        /// <returns>A string containing a multi-line human readable dump of the element value.</returns>
        public string Dump(string margin) {
            return "Unimplemented";
        }
        #endregion

        #region Copy
        /// <summary>
        /// Copies the instance to another instance.
        /// </summary>
        /// <param name="to">The instance to copy to</param>
        /// <returns>The target instance</returns>
        public Item CopyTo(Item to) {
            // Each target field is replaced by a fresh copy rather than merged, so whatever the
            // target held before is discarded.
            to.m_PersonIdentificationCodeSequence = m_PersonIdentificationCodeSequence.Copy();
            to.m_PersonsAddress = (ST) m_PersonsAddress.Copy();
            to.m_PersonsTelephoneNumbers = (LO) m_PersonsTelephoneNumbers.Copy();
            to.m_InstitutionName = (LO) m_InstitutionName.Copy();
            to.m_InstitutionAddress = (ST) m_InstitutionAddress.Copy();
            to.m_InstitutionCodeSequence = m_InstitutionCodeSequence.Copy();
            return to;
        }
        /// <summary>
        /// Clones the instance.
        /// </summary>
        public Object Copy() {
            return CopyTo(new Item());
        }
        #endregion

        #region Read/Write Header
        #region Write
        /// <summary>
        /// Writes the instance to a stream.
        /// </summary>
        /// <param name="outputMsg">The target message.</param>
        public void DoWrite(Sequence outputMsg) {
            #region Write Group 0040
            // The same rule applies to every element: None never writes, Mandatory always writes
            // even when empty, and any other setting writes only when values or items are present.
            if (m_PersonIdentificationCodeSequence.Mandatory != DataElement.Mandatories.DontSend) {
                if (m_PersonIdentificationCodeSequence.Mandatory == DataElement.Mandatories.ReqEmpty || m_PersonIdentificationCodeSequence.Count > 0)
                    m_PersonIdentificationCodeSequence.Write(outputMsg);
            }
            #endregion
            #region Write Group 0040
            if (m_PersonsAddress.Mandatory != DataElement.Mandatories.DontSend) {
                if (m_PersonsAddress.Mandatory == DataElement.Mandatories.ReqEmpty || m_PersonsAddress.Count > 0)
                    outputMsg.Add(m_PersonsAddress);
            }
            if (m_PersonsTelephoneNumbers.Mandatory != DataElement.Mandatories.DontSend) {
                if (m_PersonsTelephoneNumbers.Mandatory == DataElement.Mandatories.ReqEmpty || m_PersonsTelephoneNumbers.Count > 0)
                    outputMsg.Add(m_PersonsTelephoneNumbers);
            }
            #endregion
            #region Write Group 0008
            // Elements are emitted in field order, so the group 0040 elements are added before the
            // group 0008 ones.
            if (m_InstitutionName.Mandatory != DataElement.Mandatories.DontSend) {
                if (m_InstitutionName.Mandatory == DataElement.Mandatories.ReqEmpty || m_InstitutionName.Count > 0)
                    outputMsg.Add(m_InstitutionName);
            }
            if (m_InstitutionAddress.Mandatory != DataElement.Mandatories.DontSend) {
                if (m_InstitutionAddress.Mandatory == DataElement.Mandatories.ReqEmpty || m_InstitutionAddress.Count > 0)
                    outputMsg.Add(m_InstitutionAddress);
            }
            if (m_InstitutionCodeSequence.Mandatory != DataElement.Mandatories.DontSend) {
                if (m_InstitutionCodeSequence.Mandatory == DataElement.Mandatories.ReqEmpty || m_InstitutionCodeSequence.Count > 0)
                    m_InstitutionCodeSequence.Write(outputMsg);
            }
            #endregion
        }
        #endregion
        #region Private Input Implementation
        /// <summary>
        /// Elements with any other element number in this group are ignored.
        /// </summary>
        private void ReadGroup0040(Group group) {
            foreach (DataElementBase de in group) {
                switch (de.Tag.Element) {
                    case 0x1101: {
                        // An element with this tag that is not an SQ is skipped without error. A
                        // valid one has its items appended to any already read.
                        if (de is SQ) {
                            m_PersonIdentificationCodeSequence.Read((SQ) de);
                        }
                        break;
                    }
                    case 0x1102: {
                        // Only ST is listed as an accepted type for this tag.
                        Type[] types = { typeof(ST) };
                        SetDataElement(ref m_PersonsAddress, de, types);
                        break;
                    }
                    case 0x1103: {
                        // Only LO is listed as an accepted type for this tag.
                        Type[] types = { typeof(LO) };
                        SetDataElement(ref m_PersonsTelephoneNumbers, de, types);
                        break;
                    }
                }
            }
        }
        private void ReadGroup0008(Group group) {
            foreach (DataElementBase de in group) {
                switch (de.Tag.Element) {
                    case 0x0080: {
                        // Only LO is listed as an accepted type for this tag.
                        Type[] types = { typeof(LO) };
                        SetDataElement(ref m_InstitutionName, de, types);
                        break;
                    }
                    case 0x0081: {
                        // Only ST is listed as an accepted type for this tag.
                        Type[] types = { typeof(ST) };
                        SetDataElement(ref m_InstitutionAddress, de, types);
                        break;
                    }
                    case 0x0082: {
                        // A non-SQ element with this tag is skipped. Items of a valid one are
                        // appended after existing items, so repeated reads accumulate.
                        if (de is SQ) {
                            m_InstitutionCodeSequence.Read((SQ) de);
                        }
                        break;
                    }
                }
            }
        }
        #endregion
        #region Public Input Implementation
        /// <summary>
        /// Fills the instance from an input source.
        /// </summary>
        /// <param name="inputMsg">The input sequence element.</param>
        public void Read(Sequence inputMsg) {
            // Only groups 0040 and 0008 are read, and every other group is ignored. Reading does
            // not clear earlier content first.
            foreach (Group group in inputMsg) {
                switch (group.GroupNumber) {
                    case 0x0040: {
                        ReadGroup0040(group);
                        break;
                    }
                    case 0x0008: {
                        ReadGroup0008(group);
                        break;
                    }
                }
            }
        }
        #endregion
        #endregion
        #region Validate
        /// <summary>
        /// Called after the instance has been completely read in.
        /// </summary>
        public void Validate() {
            // Checks run in field order, and the first one that throws stops the remaining checks.
            m_PersonIdentificationCodeSequence.Validate();
            m_PersonsAddress.ValidateCount();
            m_PersonsTelephoneNumbers.ValidateCount();
            m_InstitutionName.ValidateCount();
            m_InstitutionAddress.ValidateCount();
            m_InstitutionCodeSequence.Validate();
        }
        #endregion
    }
}
