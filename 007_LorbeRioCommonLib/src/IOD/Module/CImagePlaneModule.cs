/*
 * Holds five image-plane attributes of a DICOM data set: pixel spacing, patient orientation and
 * position, slice thickness and slice location. Each is kept as a DS element and moved between
 * this object and a Sequence message. Read walks the message's groups and routes each recognised
 * tag to its field through SetDataElement. DoWrite adds fields back to an output message according
 * to each element's Mandatory level, and Validate, Copy and Dump work over the same five fields.
 * The constructor must run Create so every field holds a tagged DS before any accessor, Read or
 * DoWrite touches it.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module
{
	/// <summary>
	/// Module on IODModuleBase. Read, DoWrite and CopyTo each call the base class first and only
	/// then handle this module's own fields.
	/// </summary>
	public class CImagePlaneModule : IODModuleBase
    {
        #region Properties
        /// <summary>
        /// Pixel spacing element, tagged in Create. Read or CopyTo can put a different instance in
        /// this field, so an object taken earlier from PixelSpacing may no longer be the one the
        /// module holds.
        /// </summary>
        DS m_PixelSpacing;
        public DS     PixelSpacing {
        get {
            return m_PixelSpacing;
        }
        }

        /// <summary>
        /// Replaces every stored value with the one string. Empty drops the old values, and Count
        /// is then set to 1 so that slot 0 exists for the write that follows.
        /// </summary>
        public void Set_PixelSpacing(String value)
        {
            m_PixelSpacing.Empty();
            m_PixelSpacing.Count = 1;
            m_PixelSpacing[0] = value;
        }

        /// <summary>
        /// Returns value 0, or defaultValue when the element holds none. For example,
        /// GetFirst_PixelSpacing("1.0") on an empty element yields "1.0".
        /// </summary>
        public string GetFirst_PixelSpacing(string defaultValue)
        {
            if (m_PixelSpacing.Count == 0)
            {
                return defaultValue;
            }
            else
            {
                return m_PixelSpacing[0];
            }
        }

        /// <summary>
        /// Strict form of the getter: an empty element is an error and raises ApplicationException
        /// instead of returning a fallback.
        /// </summary>
        public string GetFirst_PixelSpacing()
        {
            if (m_PixelSpacing.Count == 0)
            {
                throw new ApplicationException("PixelSpacing is empty");
            }
            else
            {
                return m_PixelSpacing[0];
            }
        }

        /// <summary>
        /// Follows the PixelSpacing accessor pattern. Set_ replaces all values with one, and
        /// GetFirst_ returns value 0, either with a fallback or throwing when the element is empty.
        /// </summary>
        DS m_ImageOrientationPatient;
        public DS     ImageOrientationPatient {
            get {
                return m_ImageOrientationPatient;
            }
        }

        public void Set_ImageOrientationPatient(String value)
        {
            m_ImageOrientationPatient.Empty();
            m_ImageOrientationPatient.Count = 1;
            m_ImageOrientationPatient[0] = value;
        }

        public string GetFirst_ImageOrientationPatient(string defaultValue)
        {
            if (m_ImageOrientationPatient.Count == 0)
            {
                return defaultValue;
            }
            else
            {
                return m_ImageOrientationPatient[0];
            }
        }

        public string GetFirst_ImageOrientationPatient()
        {
            if (m_ImageOrientationPatient.Count == 0)
            {
                throw new ApplicationException("ImageOrientationPatient is empty");
            }
            else
            {
                return m_ImageOrientationPatient[0];
            }
        }

        DS m_ImagePositionPatient;
        public DS     ImagePositionPatient {
            get {
                return m_ImagePositionPatient;
            }
        }

        public void Set_ImagePositionPatient(String value)
        {
            m_ImagePositionPatient.Empty();
            m_ImagePositionPatient.Count = 1;
            m_ImagePositionPatient[0] = value;
        }

        public string GetFirst_ImagePositionPatient(string defaultValue)
        {
            if (m_ImagePositionPatient.Count == 0)
            {
                return defaultValue;
            }
            else
            {
                return m_ImagePositionPatient[0];
            }
        }

        public string GetFirst_ImagePositionPatient()
        {
            if (m_ImagePositionPatient.Count == 0)
            {
                throw new ApplicationException("ImagePositionPatient is empty");
            }
            else
            {
                return m_ImagePositionPatient[0];
            }
        }

        /// <summary>
        /// Slice thickness is the only field created as ReqEmpty, so DoWrite emits it even when it
        /// holds no value.
        /// </summary>
        DS m_SliceThickness;
        public DS     SliceThickness {
            get {
                return m_SliceThickness;
            }
        }

        public void Set_SliceThickness(String value)
        {
            m_SliceThickness.Empty();
            m_SliceThickness.Count = 1;
            m_SliceThickness[0] = value;
        }

        public string GetFirst_SliceThickness(string defaultValue)
        {
            if (m_SliceThickness.Count == 0)
            {
                return defaultValue;
            }
            else
            {
                return m_SliceThickness[0];
            }
        }

        public string GetFirst_SliceThickness()
        {
            if (m_SliceThickness.Count == 0)
            {
                throw new ApplicationException("SliceThickness is empty");
            }
            else
            {
                return m_SliceThickness[0];
            }
        }

        /// <summary>
        /// Slice location is Optional, so DoWrite adds it only once it holds at least one value.
        /// </summary>
        DS m_SliceLocation;
        public DS     SliceLocation {
        get {
            return m_SliceLocation;
        }
        }

        public void Set_SliceLocation(String value)
        {
            m_SliceLocation.Empty();
            m_SliceLocation.Count = 1;
            m_SliceLocation[0] = value;
        }

        public string GetFirst_SliceLocation(string defaultValue)
        {
            if (m_SliceLocation.Count == 0)
            {
                return defaultValue;
            }
            else
            {
                return m_SliceLocation[0];
            }
        }

        public string GetFirst_SliceLocation()
        {
            if (m_SliceLocation.Count == 0)
            {
                throw new ApplicationException("SliceLocation is empty");
            }
            else
            {
                return m_SliceLocation[0];
            }
        }

        #endregion //Properties

        #region Methods
        /// <summary>
        /// Create must run here because the accessors, Read, DoWrite and Dump all use the fields
        /// without null checks.
        /// </summary>
        public CImagePlaneModule()
		{
            Create();
		}

        /// <summary>
        /// Gives each field its DICOM tag and a Mandatory level; those levels decide which elements
        /// DoWrite emits.
        /// </summary>
        private void Create()
        {
            m_PixelSpacing = new DS(DicomTag.PixelSpacing);
            m_PixelSpacing.Mandatory = Mandatories.Req;

            m_ImageOrientationPatient = new DS(DicomTag.ImageOrientationPatient);
            m_ImageOrientationPatient.Mandatory = Mandatories.Req;

            m_ImagePositionPatient = new DS(DicomTag.ImagePositionPatient);
            m_ImagePositionPatient.Mandatory = Mandatories.Req;

            m_SliceThickness = new DS(DicomTag.SliceThickness);
            m_SliceThickness.Mandatory = Mandatories.ReqEmpty;

            m_SliceLocation = new DS(DicomTag.SliceLocation);
            m_SliceLocation.Mandatory = Mandatories.Optional;
        }

        /// <summary>
        /// Asks each element to check its own value count, in declaration order; what counts are
        /// accepted is decided by the elements themselves.
        /// </summary>
        public void Validate()
        {
            m_PixelSpacing.ValidateCount();
            m_ImageOrientationPatient.ValidateCount();
            m_ImagePositionPatient.ValidateCount();
            m_SliceThickness.ValidateCount();
            m_SliceLocation.ValidateCount();
        }

        /// <summary>
        /// Handles group 0x0028 of an incoming message. Only element 0x0030 is taken; every other
        /// element in the group is skipped.
        /// </summary>
        private void ReadGroup0028(Group group)
        {
            foreach (DataElementBase dataElement in group)
            {
                ushort elementNumber = dataElement.Tag.Element;
                switch (elementNumber)
                {
                case 0x0030: // PixelSpacing
                    {
                        // Only a DS element is accepted for this field. The field is passed by ref
                        // so SetDataElement can put the incoming element in its place.
                        Type[] recognizedTypes = {typeof(DS)};
                        SetDataElement(ref m_PixelSpacing, dataElement, recognizedTypes);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Group 0x0020 carries three of the five fields: orientation 0x0037, position 0x0032 and
        /// slice location 0x1041. Other elements fall through the switch untouched.
        /// </summary>
        private void ReadGroup0020(Group group)
        {
            foreach (DataElementBase dataElement in group)
            {
                ushort elementNumber = dataElement.Tag.Element;
                switch (elementNumber)
                {
                case 0x0037: // ImageOrientationPatient
                    {
                        Type[] recognizedTypes = {typeof(DS)};
                        SetDataElement(ref m_ImageOrientationPatient, dataElement, recognizedTypes);
                        break;
                    }
                case 0x0032: // ImagePositionPatient
                    {
                        Type[] recognizedTypes = {typeof(DS)};
                        SetDataElement(ref m_ImagePositionPatient, dataElement, recognizedTypes);
                        break;
                    }
                case 0x1041: // SliceLocation
                {
                    Type[] recognizedTypes = {typeof(DS)};
                    SetDataElement(ref m_SliceLocation, dataElement, recognizedTypes);
                    break;
                }
                }
            }
        }

        /// <summary>
        /// Group 0x0018 supplies only slice thickness, element 0x0050.
        /// </summary>
        private void ReadGroup0018(Group group)
        {
            foreach (DataElementBase dataElement in group)
            {
                ushort elementNumber = dataElement.Tag.Element;
                switch (elementNumber)
                {
                case 0x0050: // SliceThickness
                    {
                        Type[] recognizedTypes = {typeof(DS)};
                        SetDataElement(ref m_SliceThickness, dataElement, recognizedTypes);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Lets the base class read first, then dispatches each group by number; groups other than
        /// 0x0018, 0x0020 and 0x0028 are ignored. The fields are private to this class, so any tag
        /// absent from the message leaves its field as it was before the call.
        /// </summary>
        public override void Read(Sequence inputMsg)
        {
            base.Read (inputMsg);
            foreach (Group group in inputMsg)
            {
                ushort groupNumber = group.GroupNumber;
                switch (groupNumber)
                {
                case 0x0020:
                    ReadGroup0020(group);
                    break;

                case 0x0018:
                    ReadGroup0018(group);
                    break;

                case 0x0028:
                    ReadGroup0028(group);
                    break;
                }
            }
        }

        /// <summary>
        /// Adds fields to the output message with the Replace duplicate flag, after the base class
        /// has written its part. A field set to DontSend is never written, and a ReqEmpty field is
        /// always written, even with zero values. Any other level is written only when the element
        /// holds at least one value. For example, an empty PixelSpacing (Req) is left out, while an
        /// empty SliceThickness (ReqEmpty) is still added.
        /// </summary>
        public override void DoWrite(Sequence outputMsg)
        {
            base.DoWrite (outputMsg);
            if (m_PixelSpacing.Mandatory != Mandatories.DontSend)
            {
                if (m_PixelSpacing.Mandatory == Mandatories.ReqEmpty || m_PixelSpacing.Count > 0) 
                {
                    outputMsg.Add(m_PixelSpacing, Sequence.DupFlag.Replace);
                }
            }

            if (m_ImageOrientationPatient.Mandatory != Mandatories.DontSend)
            {
                if (m_ImageOrientationPatient.Mandatory == Mandatories.ReqEmpty || m_ImageOrientationPatient.Count > 0) 
                {
                    outputMsg.Add(m_ImageOrientationPatient, Sequence.DupFlag.Replace);
                }
            }

            if (m_ImagePositionPatient.Mandatory != Mandatories.DontSend)
            {
                if (m_ImagePositionPatient.Mandatory == Mandatories.ReqEmpty || m_ImagePositionPatient.Count > 0) 
                {
                    outputMsg.Add(m_ImagePositionPatient, Sequence.DupFlag.Replace);
                }
            }
            
            if (m_SliceThickness.Mandatory != Mandatories.DontSend)
            {
                if (m_SliceThickness.Mandatory == Mandatories.ReqEmpty || m_SliceThickness.Count > 0) 
                {
                    outputMsg.Add(m_SliceThickness, Sequence.DupFlag.Replace);
                }
            }

            if (m_SliceLocation.Mandatory != Mandatories.DontSend)
            {
                if (m_SliceLocation.Mandatory == Mandatories.ReqEmpty || m_SliceLocation.Count > 0) 
                {
                    outputMsg.Add(m_SliceLocation, Sequence.DupFlag.Replace);
                }
            }
        }

        /// <summary>
        /// Copies the base state, then gives the target a copy of each element made by that
        /// element's own Copy. It returns the target so Copy can hand it straight back.
        /// </summary>
        public CImagePlaneModule CopyTo(CImagePlaneModule to)
        {
            base.CopyTo(to);
            to.m_PixelSpacing = (DS)m_PixelSpacing.Copy();
            to.m_ImageOrientationPatient = (DS)m_ImageOrientationPatient.Copy();
            to.m_ImagePositionPatient = (DS)m_ImagePositionPatient.Copy();
            to.m_SliceThickness = (DS)m_SliceThickness.Copy();
            to.m_SliceLocation = (DS)m_SliceLocation.Copy();
            return to;
        }

        /// <summary>
        /// Clones through a fresh module; CopyTo overwrites the DS objects that the new module's
        /// constructor built.
        /// </summary>
        public override object Copy()
        {
            return CopyTo(new CImagePlaneModule());
        }

        /// <summary>
        /// Builds an indented text dump. Each field's name line sits two spaces past margin, and
        /// the element's own dump is given margin plus two spaces.
        /// </summary>
        public string Dump(string margin)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(margin + "  PixelSpacing\r\n");
                sb.Append(m_PixelSpacing.Dump(margin + "  "));
                sb.Append(margin + "  ImageOrientationPatient\r\n");
                sb.Append(m_ImageOrientationPatient.Dump(margin + "  "));
                sb.Append(margin + "  ImagePositionPatient\r\n");
                sb.Append(m_ImagePositionPatient.Dump(margin + "  "));
                sb.Append(margin + "  SliceThickness\r\n");
                sb.Append(m_SliceThickness.Dump(margin + "  "));
                sb.Append(margin + "  SliceLocation\r\n");
                sb.Append(m_SliceLocation.Dump(margin + "  "));
                return sb.ToString();
            }
            catch (Exception e)
            {
                // An exception while building is logged through LogMsg.Error, but only when the
                // subsystem passes the Warn level check. The dump then returns a fixed marker
                // string instead of throwing.
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
                {
                    LogMsg.Error(LogInfo.Subsystem, e);
                }

                return "*** Dump Error ***";
            }
        }
        #endregion //Methods
    }
}
