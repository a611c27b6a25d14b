/*
 * Holds the four shutter data elements of group 0018 listed below and moves them between this
 * module and a Sequence of groups. The constructor builds each element with its tag and a
 * mandatory flag. Read sends each element of group 0x0018 to the matching field by element number.
 * DoWrite puts the fields back into an output sequence, filtered by those flags. Copy builds a new
 * module and overwrites its fields with element copies, and Dump renders all four as indented
 * text.
 */
namespace LorbeRio.Common.Lib.IOD.Module
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using LorbeRio.Common.Lib.DataElement;
    using LorbeRio.Logger;

    /*
     Bitmap Display Shutter Module
     Data Elements
     Tag          Attribute Name

     (0018,1600)  Shutter Shape
     (0018,1623)  Shutter Overlay Group
     (0018,1622)  Shutter Presentation Value
     (0018,1624)  Shutter Presentation Color CIELab Value
     */

    public class CBitmapDisplayShutterModule : IODModuleBase
    {
        // Data elements
        private CS m_ShutterShape;
        /// <summary>
        /// The overlay group and both presentation values are held as US elements, and their Set_
        /// methods each store one ushort.
        /// </summary>
        private US m_ShutterOverlayGroup;
        private US m_ShutterPresentationValue;
        private US m_ShutterPresentationColorCIELabValue;
    
        // Accessors
        public CS ShutterShape { get { return m_ShutterShape; } }
        /// <summary>
        /// Empty clears any earlier values and Count = 1 leaves a single slot, so after this call
        /// the element holds exactly this value at index 0.
        /// </summary>
        public void Set_ShutterShape(string value) { m_ShutterShape.Empty(); m_ShutterShape.Count = 1;  m_ShutterShape[0] = value; }
        /// <summary>
        /// Returns defaultValue when the element has no values, for example on a freshly built
        /// module that nothing has read into or set.
        /// </summary>
        public string GetFirst_ShutterShape(string defaultValue) { if (m_ShutterShape.Count == 0) return defaultValue; return m_ShutterShape[0]; }
        /// <summary>
        /// Throws ApplicationException instead of returning a default when there are no values;
        /// only index 0 is ever returned.
        /// </summary>
        public string GetFirst_ShutterShape() { if (m_ShutterShape.Count == 0) throw new ApplicationException("ShutterShape is empty"); return m_ShutterShape[0]; }
            
        /// <summary>
        /// The same set and first-value pattern as Shutter Shape, using ushort values.
        /// </summary>
        public US ShutterOverlayGroup { get { return m_ShutterOverlayGroup; } }
        public void Set_ShutterOverlayGroup(ushort value) { m_ShutterOverlayGroup.Empty(); m_ShutterOverlayGroup.Count = 1;  m_ShutterOverlayGroup[0] = value; }
        public ushort GetFirst_ShutterOverlayGroup(ushort defaultValue) { if (m_ShutterOverlayGroup.Count == 0) return defaultValue; return m_ShutterOverlayGroup[0]; }
        public ushort GetFirst_ShutterOverlayGroup() { if (m_ShutterOverlayGroup.Count == 0) throw new ApplicationException("ShutterOverlayGroup is empty"); return m_ShutterOverlayGroup[0]; }
            
        public US ShutterPresentationValue { get { return m_ShutterPresentationValue; } }
        public void Set_ShutterPresentationValue(ushort value) { m_ShutterPresentationValue.Empty(); m_ShutterPresentationValue.Count = 1;  m_ShutterPresentationValue[0] = value; }
        public ushort GetFirst_ShutterPresentationValue(ushort defaultValue) { if (m_ShutterPresentationValue.Count == 0) return defaultValue; return m_ShutterPresentationValue[0]; }
        public ushort GetFirst_ShutterPresentationValue() { if (m_ShutterPresentationValue.Count == 0) throw new ApplicationException("ShutterPresentationValue is empty"); return m_ShutterPresentationValue[0]; }
            
        public US ShutterPresentationColorCIELabValue { get { return m_ShutterPresentationColorCIELabValue; } }
        /// <summary>
        /// Stores a single ushort, and the getters below read only index 0 even if Read has loaded
        /// more values into this element.
        /// </summary>
        public void Set_ShutterPresentationColorCIELabValue(ushort value) { m_ShutterPresentationColorCIELabValue.Empty(); m_ShutterPresentationColorCIELabValue.Count = 1;  m_ShutterPresentationColorCIELabValue[0] = value; }
        public ushort GetFirst_ShutterPresentationColorCIELabValue(ushort defaultValue) { if (m_ShutterPresentationColorCIELabValue.Count == 0) return defaultValue; return m_ShutterPresentationColorCIELabValue[0]; }
        public ushort GetFirst_ShutterPresentationColorCIELabValue() { if (m_ShutterPresentationColorCIELabValue.Count == 0) throw new ApplicationException("ShutterPresentationColorCIELabValue is empty"); return m_ShutterPresentationColorCIELabValue[0]; }
            

        public CBitmapDisplayShutterModule()
        {
            // Create must run here, because Read, DoWrite, Validate and Dump all dereference the
            // element fields without null checks.
            Create();
        }

        ////-----------------------------------------------------------------------------
        private void Create()
        {
            // Each element is bound to its tag here. Three are marked Req and only the CIELab
            // value is Optional; DoWrite consults these flags.
            m_ShutterShape = new CS(Tags.ShutterShape);
            m_ShutterShape.Mandatory = Mandatories.Req;
            m_ShutterOverlayGroup = new US(Tags.ShutterOverlayGroup);
            m_ShutterOverlayGroup.Mandatory = Mandatories.Req;
            m_ShutterPresentationValue = new US(Tags.ShutterPresentationValue);
            m_ShutterPresentationValue.Mandatory = Mandatories.Req;
            m_ShutterPresentationColorCIELabValue = new US(Tags.ShutterPresentationColorCIELabValue);
            m_ShutterPresentationColorCIELabValue.Mandatory = Mandatories.Optional;
        }


        ////-----------------------------------------------------------------------------
        public void Validate()
        {
            // Each element checks its own value count; what counts as valid is decided by the
            // element classes, not by this module.
            m_ShutterShape.ValidateCount();
            m_ShutterOverlayGroup.ValidateCount();
            m_ShutterPresentationValue.ValidateCount();
            m_ShutterPresentationColorCIELabValue.ValidateCount();
        }

        //-----------------------------------------------------------------------------
        // Read Group 0018
        private void ReadGroup0018(Group group)
        {
            // The caller has already picked group 0x0018, so only the element number is matched,
            // and elements with any other number are ignored.
            foreach (DataElementBase element in group)
            {
                switch (element.Tag.Element)
                {
                // Element numbers map to fields as in the tag table: 0x1622 is the presentation
                // value and 0x1623 the overlay group, even though their order here differs.
                case 0x1600:
                    // The field is passed by ref so SetDataElement can assign it; the Type array
                    // lists the element class accepted for this tag.
                    SetDataElement(ref m_ShutterShape, element, new Type[] { typeof(CS) });
                    break;
                case 0x1623:
                    SetDataElement(ref m_ShutterOverlayGroup, element, new Type[] { typeof(US) });
                    break;
                case 0x1622:
                    SetDataElement(ref m_ShutterPresentationValue, element, new Type[] { typeof(US) });
                    break;
                case 0x1624:
                    SetDataElement(ref m_ShutterPresentationColorCIELabValue, element, new Type[] { typeof(US) });
                    break;
                }
            }
        }
        public override void Read(LorbeRio.Common.Lib.DataElement.Sequence inputMsg)
        {
            // The base module reads its own content first, and then this module picks its elements
            // out of the same input.
            base.Read(inputMsg);

            foreach (Group group in inputMsg)
            {
                // Every group other than 0x0018 is skipped.
                switch (group.GroupNumber)
                {
                case 0x0018:
                    ReadGroup0018(group);
                    break;
                }
            }
        }

        //-----------------------------------------------------------------------------
        public override void DoWrite(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
        {
            // The base module writes its elements first, and each block below adds one of this
            // module's elements with the Replace duplicate flag.
            base.DoWrite(outputMsg);

            //----- Shutter Shape -----
            if (m_ShutterShape.Mandatory != Mandatories.DontSend)
            {
                // DontSend suppresses the element entirely. Otherwise it is written if it has
                // values, or even when empty if flagged ReqEmpty. For example, a Req element with
                // Count 0 is not written, while an Optional one with Count 1 is.
                if ((m_ShutterShape.Mandatory == Mandatories.ReqEmpty) || (m_ShutterShape.Count > 0))
                    outputMsg.Add(m_ShutterShape, Sequence.DupFlag.Replace);
            }
            //----- Shutter Overlay Group -----
            if (m_ShutterOverlayGroup.Mandatory != Mandatories.DontSend)
            {
                if ((m_ShutterOverlayGroup.Mandatory == Mandatories.ReqEmpty) || (m_ShutterOverlayGroup.Count > 0))
                    outputMsg.Add(m_ShutterOverlayGroup, Sequence.DupFlag.Replace);
            }
            //----- Shutter Presentation Value -----
            if (m_ShutterPresentationValue.Mandatory != Mandatories.DontSend)
            {
                if ((m_ShutterPresentationValue.Mandatory == Mandatories.ReqEmpty) || (m_ShutterPresentationValue.Count > 0))
                    outputMsg.Add(m_ShutterPresentationValue, Sequence.DupFlag.Replace);
            }
            //----- Shutter Presentation Color CIELab Value -----
            if (m_ShutterPresentationColorCIELabValue.Mandatory != Mandatories.DontSend)
            {
                if ((m_ShutterPresentationColorCIELabValue.Mandatory == Mandatories.ReqEmpty) || (m_ShutterPresentationColorCIELabValue.Count > 0))
                    outputMsg.Add(m_ShutterPresentationColorCIELabValue, Sequence.DupFlag.Replace);
            }
        }


        //-----------------------------------------------------------------------------
        public CBitmapDisplayShutterModule CopyTo(CBitmapDisplayShutterModule to)
        {
            // Base state is copied first; then each field of the target is replaced by that
            // element's Copy result, cast back to its concrete type.
            base.CopyTo(to);
            to.m_ShutterShape = (CS)m_ShutterShape.Copy();
            to.m_ShutterOverlayGroup = (US)m_ShutterOverlayGroup.Copy();
            to.m_ShutterPresentationValue = (US)m_ShutterPresentationValue.Copy();
            to.m_ShutterPresentationColorCIELabValue = (US)m_ShutterPresentationColorCIELabValue.Copy();
            // Returns the same target it was given, so Copy can hand it back directly.
            return to;
        }
        public override object Copy()
        {
            // The new module runs Create in its constructor, and CopyTo then overwrites all four
            // freshly built fields.
            return CopyTo(new CBitmapDisplayShutterModule());
        }

        //-----------------------------------------------------------------------------
        public string Dump(string margin)
        {
            try
            {
                // Each element gets a header line indented two spaces past margin, followed by its
                // own Dump at that deeper margin; with an empty margin the first line is "
                // ShutterShape" and a CRLF.
                StringBuilder result = new StringBuilder();
                //----- Shutter Shape -----
                result.Append(margin + "  ShutterShape\r\n");
                result.Append(m_ShutterShape.Dump(margin + "  "));
                //----- Shutter Overlay Group -----
                result.Append(margin + "  ShutterOverlayGroup\r\n");
                result.Append(m_ShutterOverlayGroup.Dump(margin + "  "));
                //----- Shutter Presentation Value -----
                result.Append(margin + "  ShutterPresentationValue\r\n");
                result.Append(m_ShutterPresentationValue.Dump(margin + "  "));
                //----- Shutter Presentation Color CIELab Value -----
                result.Append(margin + "  ShutterPresentationColorCIELabValue\r\n");
                result.Append(m_ShutterPresentationColorCIELabValue.Dump(margin + "  "));
                return result.ToString();
            }
            catch (Exception e)
            {
                // A failure while building the text is logged at Error level only if that level is
                // enabled, and it never propagates to the caller.
                if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
                    LogMsg.Error(LogInfo.Subsystem, e);
                // Callers get this marker text instead of a partial dump.
                return "*** Dump Error ***";
            }
        }
 
    };
}
