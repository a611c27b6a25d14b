/*
 * Holds one module's two data elements, a sequence of LUT items and a single code-string shape
 * value, and moves them between typed fields and a message Sequence. Read hands only group 0x2050
 * to ReadGroup2050, which picks a field by element number. DoWrite puts the fields back into an
 * output Sequence according to each field's Mandatory setting. Create runs in the constructor
 * before anything else, because every accessor dereferences the fields it allocates. CopyTo gives
 * the target the result of each field's Copy.
 */
using System;
using System.Text;

using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module
{
    public class CSoftcopyPresentationLUTModule : IODModuleBase
    {
        private LorbeRio.Common.Lib.IOD.Module.SoftcopyPresentationLUTModule.PresentationLUTSequence.Collection m_PresentationLUTSequence;
        private CS m_PresentationLUTShape;

        public LorbeRio.Common.Lib.IOD.Module.SoftcopyPresentationLUTModule.PresentationLUTSequence.Collection PresentationLUTSequence { get { return m_PresentationLUTSequence; } }
        /// <summary>
        /// Returns item 0 and appends one new empty Item only when the collection is empty.
        /// Repeated calls therefore hand back the same item, and this method never grows the
        /// sequence past one item.
        /// </summary>
        public LorbeRio.Common.Lib.IOD.Module.SoftcopyPresentationLUTModule.PresentationLUTSequence.Item GetAppend_PresentationLUTSequence() { if (m_PresentationLUTSequence.Count == 0) m_PresentationLUTSequence.Append(); return m_PresentationLUTSequence[0]; }
        /// <summary>
        /// On an empty sequence this variant raises ApplicationException rather than returning
        /// null. Use the overload that takes a default when an absent sequence is normal.
        /// </summary>
        public LorbeRio.Common.Lib.IOD.Module.SoftcopyPresentationLUTModule.PresentationLUTSequence.Item GetFirst_PresentationLUTSequence() { if (m_PresentationLUTSequence.Count == 0) throw new System.ApplicationException("PresentationLUTSequence is empty"); else return m_PresentationLUTSequence[0]; }
        public LorbeRio.Common.Lib.IOD.Module.SoftcopyPresentationLUTModule.PresentationLUTSequence.Item GetFirst_PresentationLUTSequence(LorbeRio.Common.Lib.IOD.Module.SoftcopyPresentationLUTModule.PresentationLUTSequence.Item defaultValue) { if (m_PresentationLUTSequence.Count == 0) return defaultValue; else return m_PresentationLUTSequence[0]; }
        public CS PresentationLUTShape { get { return m_PresentationLUTShape; } }
        /// <summary>
        /// Clears any earlier values, sets the count to one so slot 0 exists, then stores the
        /// string there. After the call Count is 1, whatever it was before.
        /// </summary>
        public void Set_PresentationLUTShape(string value) { m_PresentationLUTShape.Empty(); m_PresentationLUTShape.Count = 1; m_PresentationLUTShape[0] = value; }
        public string GetFirst_PresentationLUTShape(string defaultValue) { if (m_PresentationLUTShape.Count == 0) return defaultValue; else return m_PresentationLUTShape[0]; }
        /// <summary>
        /// On an empty element this variant throws ApplicationException, while the overload above
        /// returns its defaultValue instead.
        /// </summary>
        public string GetFirst_PresentationLUTShape() { if (m_PresentationLUTShape.Count == 0) throw new System.ApplicationException("PresentationLUTShape is empty"); else return m_PresentationLUTShape[0]; }
        public CSoftcopyPresentationLUTModule()
        {
            Create();
        }
        private void Create()
        {
            m_PresentationLUTSequence = new LorbeRio.Common.Lib.IOD.Module.SoftcopyPresentationLUTModule.PresentationLUTSequence.Collection();
            // The tag 0x20500020 joins group 0x2050 with element 0x0020, the same pair Read and
            // ReadGroup2050 match, so a written shape reads back into this field.
            m_PresentationLUTShape = new CS(0x20500020);
            // Optional with no values means DoWrite leaves the shape out. The sequence gets no
            // setting here and keeps the collection default of Unspecified.
            m_PresentationLUTShape.Mandatory = Mandatories.Optional;
        }
        public void Validate()
        {
            m_PresentationLUTSequence.Validate();
            m_PresentationLUTShape.ValidateCount();
        }
        private void ReadGroup2050(Group group)
        {
            foreach (DataElementBase de in group)
            {
                ushort et = de.Tag.Element;
                switch (et)
                {
                    case (ushort)(ushort)0x0010:
                        {
                            // A 0x0010 element that is not an SQ is skipped silently. An SQ has
                            // its items appended after any already held, so reading twice into one
                            // module doubles the items.
                            if (de is SQ)
                            {
                                m_PresentationLUTSequence.Read((SQ)de);
                            }
                        }
                        break;
                    case (ushort)(ushort)0x0020:
                        {
                            // The array lists the element types SetDataElement may accept; the
                            // field is passed by reference so it can be replaced by the element
                            // read.
                            Type[] t = {typeof(CS) };
                            SetDataElement(ref m_PresentationLUTShape, de, t);
                        }
                        break;

                } /* switch et */
            }
        } /* ReadGroup2050 */

        public override void Read(Sequence inputMsg)
        {
            // Base fields are read first. Then only group 0x2050 is examined, and every other
            // group is passed over.
            base.Read(inputMsg);
 
            foreach (Group grp in inputMsg)
            {
                switch (grp.GroupNumber)
                {
                    case 0x2050:
                        ReadGroup2050(grp);
                        break;

                }
            } /* foreach grp */
        }
        public override void DoWrite(Sequence outputMsg)
        {
            base.DoWrite(outputMsg);
            // Each field follows one rule: DontSend never writes, ReqEmpty writes even with no
            // values, and any other setting writes only when Count is above zero. Example: the
            // shape is Optional, so with Count 0 it is omitted and after Set_PresentationLUTShape
            // it is added.
            if (m_PresentationLUTSequence.Mandatory != Mandatories.DontSend)
            {
                if (   (m_PresentationLUTSequence.Mandatory == Mandatories.ReqEmpty)
                    || (m_PresentationLUTSequence.Count > 0))
                {
                    m_PresentationLUTSequence.Write(outputMsg);
                }
            }
            if (m_PresentationLUTShape.Mandatory != Mandatories.DontSend)
            {
                if (   (m_PresentationLUTShape.Mandatory == Mandatories.ReqEmpty)
                    || (m_PresentationLUTShape.Count > 0))
                {
                    outputMsg.Add(m_PresentationLUTShape, Sequence.DupFlag.Replace);
                }
            }
 
        }

        /// <summary>
        /// Fills the supplied module rather than a new one, base part first, and returns that same
        /// target so Copy can pass it straight back.
        /// </summary>
        public CSoftcopyPresentationLUTModule CopyTo(CSoftcopyPresentationLUTModule to)
        {
            base.CopyTo(to);
            to.m_PresentationLUTSequence = m_PresentationLUTSequence.Copy();
            to.m_PresentationLUTShape = (CS)m_PresentationLUTShape.Copy();
            return to;
        }
        public override object Copy()
        {
            return CopyTo(new CSoftcopyPresentationLUTModule());
        }


        public string Dump(string margin)
        {
            try
            {
                StringBuilder sb1 = new StringBuilder();
                sb1.Append(margin + "  PresentationLUTSequence\r\n");
                sb1.Append(m_PresentationLUTSequence.Dump(margin + "  "));
                sb1.Append(margin + "  PresentationLUTShape\r\n");
                sb1.Append(m_PresentationLUTShape.Dump(margin + "  "));
                return sb1.ToString();
            }
            catch(Exception e)
            {            
                if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
                {
                    LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, e);
                }
                // An exception while dumping is logged at Error level when that level is enabled,
                // then turned into a marker string instead of being rethrown.
                return "*** Dump Error ***";
            }
        }
    }

}
