/*
 * Carries five visit data elements (a name, an address, a code sequence and two admission
 * identifiers) and converts them to and from a message Sequence. Read passes the message to the
 * base class first, then routes groups 0x0008 and 0x0038 to their own readers, which pick each
 * field by element number. DoWrite emits the fields in a fixed order, each gated by its Mandatory
 * setting. Create has to run before any accessor, since every getter and setter dereferences a
 * field it allocates. Validate, CopyTo and Dump all visit the same five fields in the same order.
 */
using System;
using System.Text;

using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module
{
    public class CVisitIdentificationModule : IODModuleBase
    {
        /// <summary>
        /// Each element tag set in Create holds the group that Read dispatches on in its upper half
        /// and the element that the reader's switch matches in its lower half.
        /// </summary>
        private LO m_InstitutionName;
        private ST m_InstitutionAddress;
        private Module.VisitIdentificationModule.InstitutionCodeSequence.Collection m_InstitutionCodeSequence;
        private LO m_AdmissionID;
        private LO m_IssuerOfAdmissionID;

        public LO InstitutionName { get { return m_InstitutionName; } }
        /// <summary>
        /// Empties the element, makes room for exactly one value and stores the string in slot 0,
        /// so the name ends up holding only that value.
        /// </summary>
        public void Set_InstitutionName(string value) { m_InstitutionName.Empty(); m_InstitutionName.Count = 1; m_InstitutionName[0] = value; }
        /// <summary>
        /// This variant returns defaultValue when no name is held, while the overload without a
        /// default raises ApplicationException on an empty element.
        /// </summary>
        public string GetFirst_InstitutionName(string defaultValue) { if (m_InstitutionName.Count == 0) return defaultValue; else return m_InstitutionName[0]; }
        public string GetFirst_InstitutionName() { if (m_InstitutionName.Count == 0) throw new System.ApplicationException("InstitutionName is empty"); else return m_InstitutionName[0]; }
        public ST InstitutionAddress { get { return m_InstitutionAddress; } }
        /// <summary>
        /// Like the name setter, it replaces all existing values with one; passing a string never
        /// appends a second value.
        /// </summary>
        public void Set_InstitutionAddress(string value) { m_InstitutionAddress.Empty(); m_InstitutionAddress.Count = 1; m_InstitutionAddress[0] = value; }
        public string GetFirst_InstitutionAddress(string defaultValue) { if (m_InstitutionAddress.Count == 0) return defaultValue; else return m_InstitutionAddress[0]; }
        public string GetFirst_InstitutionAddress() { if (m_InstitutionAddress.Count == 0) throw new System.ApplicationException("InstitutionAddress is empty"); else return m_InstitutionAddress[0]; }
        public Module.VisitIdentificationModule.InstitutionCodeSequence.Collection InstitutionCodeSequence { get { return m_InstitutionCodeSequence; } }
        /// <summary>
        /// Appends only when the sequence has no item, so the first call creates item 0 and later
        /// calls return that same object without growing the list.
        /// </summary>
        public Module.VisitIdentificationModule.InstitutionCodeSequence.Item GetAppend_InstitutionCodeSequence() { if (m_InstitutionCodeSequence.Count == 0) m_InstitutionCodeSequence.Append(); return m_InstitutionCodeSequence[0]; }
        public Module.VisitIdentificationModule.InstitutionCodeSequence.Item GetFirst_InstitutionCodeSequence() { if (m_InstitutionCodeSequence.Count == 0) throw new System.ApplicationException("InstitutionCodeSequence is empty"); else return m_InstitutionCodeSequence[0]; }
        /// <summary>
        /// An empty sequence yields the given default, which may be null, instead of an exception.
        /// </summary>
        public Module.VisitIdentificationModule.InstitutionCodeSequence.Item GetFirst_InstitutionCodeSequence(Module.VisitIdentificationModule.InstitutionCodeSequence.Item defaultValue) { if (m_InstitutionCodeSequence.Count == 0) return defaultValue; else return m_InstitutionCodeSequence[0]; }
        public LO AdmissionID { get { return m_AdmissionID; } }
        /// <summary>
        /// Replaces the admission identifier with a single value; Count becomes 1 even if several
        /// values were read earlier.
        /// </summary>
        public void Set_AdmissionID(string value) { m_AdmissionID.Empty(); m_AdmissionID.Count = 1; m_AdmissionID[0] = value; }
        public string GetFirst_AdmissionID(string defaultValue) { if (m_AdmissionID.Count == 0) return defaultValue; else return m_AdmissionID[0]; }
        public string GetFirst_AdmissionID() { if (m_AdmissionID.Count == 0) throw new System.ApplicationException("AdmissionID is empty"); else return m_AdmissionID[0]; }
        public LO IssuerOfAdmissionID { get { return m_IssuerOfAdmissionID; } }
        /// <summary>
        /// Same single-value replacement as the other setters; the getters below read slot 0 only
        /// and ignore any further values.
        /// </summary>
        public void Set_IssuerOfAdmissionID(string value) { m_IssuerOfAdmissionID.Empty(); m_IssuerOfAdmissionID.Count = 1; m_IssuerOfAdmissionID[0] = value; }
        public string GetFirst_IssuerOfAdmissionID(string defaultValue) { if (m_IssuerOfAdmissionID.Count == 0) return defaultValue; else return m_IssuerOfAdmissionID[0]; }
        public string GetFirst_IssuerOfAdmissionID() { if (m_IssuerOfAdmissionID.Count == 0) throw new System.ApplicationException("IssuerOfAdmissionID is empty"); else return m_IssuerOfAdmissionID[0]; }
        public CVisitIdentificationModule()
        {
            Create();
        }
        private void Create()
        {
            // Tag 0x00080080 pairs group 0x0008 with element 0x0080, the pair ReadGroup0008
            // matches for this field.
            m_InstitutionName = new LO(0x00080080);
            m_InstitutionName.Mandatory = Mandatories.Optional;
            m_InstitutionAddress = new ST(0x00080081);
            m_InstitutionAddress.Mandatory = Mandatories.Optional;
            // The code sequence gets no Mandatory value here, so it keeps the collection default
            // of Unspecified and is written only when it holds items.
            m_InstitutionCodeSequence = new Module.VisitIdentificationModule.InstitutionCodeSequence.Collection();
            // The admission fields use group 0x0038, which is why Read needs a second group reader
            // besides the one for 0x0008.
            m_AdmissionID = new LO(0x00380010);
            m_AdmissionID.Mandatory = Mandatories.Optional;
            m_IssuerOfAdmissionID = new LO(0x00380011);
            m_IssuerOfAdmissionID.Mandatory = Mandatories.Optional;
        }
        /// <summary>
        /// Element fields check their own value counts, while the sequence validates each of its
        /// items in turn.
        /// </summary>
        public void Validate()
        {
            m_InstitutionName.ValidateCount();
            m_InstitutionAddress.ValidateCount();
            m_InstitutionCodeSequence.Validate();
            m_AdmissionID.ValidateCount();
            m_IssuerOfAdmissionID.ValidateCount();

        }
        private void ReadGroup0008(Group group)
        {
            foreach (DataElementBase de in group)
            {
                ushort et = de.Tag.Element;
                switch (et)
                {
                    // SetDataElement receives the field by reference together with the accepted
                    // types, so it can swap in the element read from the message.
                    case (ushort)(ushort)0x0080:
                        {
                            Type[] t = {typeof(LO) };
                            SetDataElement(ref m_InstitutionName, de, t);
                        }
                        break;
                    case (ushort)(ushort)0x0081:
                        {
                            Type[] t = {typeof(ST) };
                            SetDataElement(ref m_InstitutionAddress, de, t);
                        }
                        break;
                    case (ushort)(ushort)0x0082:
                        {
                            // Only an SQ is read here; any other element type under 0x0082 is
                            // ignored. Items read are appended to those already held, not swapped
                            // in.
                            if (de is SQ)
                            {
                                m_InstitutionCodeSequence.Read((SQ)de);
                            }
                        }
                        break;

                } /* switch et */
            }
        } /* ReadGroup0008 */
        private void ReadGroup0038(Group group)
        {
            foreach (DataElementBase de in group)
            {
                ushort et = de.Tag.Element;
                switch (et)
                {
                    // Elements in group 0x0038 other than 0x0010 and 0x0011 fall through the
                    // switch and are dropped.
                    case (ushort)(ushort)0x0010:
                        {
                            Type[] t = {typeof(LO) };
                            SetDataElement(ref m_AdmissionID, de, t);
                        }
                        break;
                    case (ushort)(ushort)0x0011:
                        {
                            Type[] t = {typeof(LO) };
                            SetDataElement(ref m_IssuerOfAdmissionID, de, t);
                        }
                        break;

                } /* switch et */
            }
        } /* ReadGroup0038 */

        public override void Read(Sequence inputMsg)
        {
            // The base class reads its own part of the message before the module fields are
            // filled.
            base.Read(inputMsg);
 
            // Groups other than 0x0008 and 0x0038 are skipped. The reader is chosen per group, so
            // the order of groups in the message does not change which fields get set.
            foreach (Group grp in inputMsg)
            {
                switch (grp.GroupNumber)
                {
                    case 0x0008:
                        ReadGroup0008(grp);
                        break;
                    case 0x0038:
                        ReadGroup0038(grp);
                        break;

                }
            } /* foreach grp */
        }
        public override void DoWrite(Sequence outputMsg)
        {
            base.DoWrite(outputMsg);
            // Worked case: with the default Optional setting and Count 0 the name is skipped;
            // after Set_InstitutionName, Count is 1 and it is added. Setting Mandatory to ReqEmpty
            // adds it even while empty, and DontSend suppresses it regardless of Count.
            if (m_InstitutionName.Mandatory != Mandatories.DontSend)
            {
                if (   (m_InstitutionName.Mandatory == Mandatories.ReqEmpty)
                    || (m_InstitutionName.Count > 0))
                {
                    outputMsg.Add(m_InstitutionName, Sequence.DupFlag.Replace);
                }
            }
            if (m_InstitutionAddress.Mandatory != Mandatories.DontSend)
            {
                if (   (m_InstitutionAddress.Mandatory == Mandatories.ReqEmpty)
                    || (m_InstitutionAddress.Count > 0))
                {
                    outputMsg.Add(m_InstitutionAddress, Sequence.DupFlag.Replace);
                }
            }
            // The sequence writes itself into outputMsg under its own tag, rather than being added
            // here as a single element.
            if (m_InstitutionCodeSequence.Mandatory != Mandatories.DontSend)
            {
                if (   (m_InstitutionCodeSequence.Mandatory == Mandatories.ReqEmpty)
                    || (m_InstitutionCodeSequence.Count > 0))
                {
                    m_InstitutionCodeSequence.Write(outputMsg);
                }
            }
            // The admission fields go out after the sequence, keeping the same order Create and
            // Validate use.
            if (m_AdmissionID.Mandatory != Mandatories.DontSend)
            {
                if (   (m_AdmissionID.Mandatory == Mandatories.ReqEmpty)
                    || (m_AdmissionID.Count > 0))
                {
                    outputMsg.Add(m_AdmissionID, Sequence.DupFlag.Replace);
                }
            }
            if (m_IssuerOfAdmissionID.Mandatory != Mandatories.DontSend)
            {
                if (   (m_IssuerOfAdmissionID.Mandatory == Mandatories.ReqEmpty)
                    || (m_IssuerOfAdmissionID.Count > 0))
                {
                    outputMsg.Add(m_IssuerOfAdmissionID, Sequence.DupFlag.Replace);
                }
            }
 
        }

        /// <summary>
        /// Fills the supplied module with the base fields first, then assigns the target each
        /// field's Copy result. It returns that same target for chaining.
        /// </summary>
        public CVisitIdentificationModule CopyTo(CVisitIdentificationModule to)
        {
            base.CopyTo(to);
            to.m_InstitutionName = (LO)m_InstitutionName.Copy();
            to.m_InstitutionAddress = (ST)m_InstitutionAddress.Copy();
            to.m_InstitutionCodeSequence = m_InstitutionCodeSequence.Copy();
            to.m_AdmissionID = (LO)m_AdmissionID.Copy();
            to.m_IssuerOfAdmissionID = (LO)m_IssuerOfAdmissionID.Copy();
            return to;
        }
        /// <summary>
        /// A fresh module runs Create in its constructor, and CopyTo then overwrites every field it
        /// allocated.
        /// </summary>
        public override object Copy()
        {
            return CopyTo(new CVisitIdentificationModule());
        }


        /// <summary>
        /// Indents each field label two spaces past margin and passes that deeper indent to the
        /// field's own Dump.
        /// </summary>
        public string Dump(string margin)
        {
            try
            {
                StringBuilder sb1 = new StringBuilder();
                sb1.Append(margin + "  InstitutionName\r\n");
                sb1.Append(m_InstitutionName.Dump(margin + "  "));
                sb1.Append(margin + "  InstitutionAddress\r\n");
                sb1.Append(m_InstitutionAddress.Dump(margin + "  "));
                sb1.Append(margin + "  InstitutionCodeSequence\r\n");
                sb1.Append(m_InstitutionCodeSequence.Dump(margin + "  "));
                sb1.Append(margin + "  AdmissionID\r\n");
                sb1.Append(m_AdmissionID.Dump(margin + "  "));
                sb1.Append(margin + "  IssuerOfAdmissionID\r\n");
                sb1.Append(m_IssuerOfAdmissionID.Dump(margin + "  "));
                return sb1.ToString();
            }
            catch(Exception e)
            {              
                // An exception from any field dump is logged when Error logging is on, and Dump
                // returns a marker string instead of rethrowing.
                if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
                {
                    LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, e);
                }
                return "*** Dump Error ***";
            }
        }
    }

}
