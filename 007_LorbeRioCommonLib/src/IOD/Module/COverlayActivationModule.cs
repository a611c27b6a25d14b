using System;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
namespace LorbeRio.Common.Lib.IOD.Module
{

    /// <summary>
    /// Module holding the single optional Overlay Activation Layer value (tag 6000,1001); it reads,
    /// writes, validates, copies and dumps that one element.
    /// </summary>
    public class COverlayActivationModule : IODModuleBase
    {

        #region Variables
        /// <summary>
        ///  A list of 8 values [00, 02, 04, .., 0xE]. Any values are undefined.
        /// Note - By C.9.1 in P3.2 the attribute Overlay Activation Layer (6000,1001)
        /// of the General Image Module defines its own set of overlays. This
        /// attribute is not requried when all overlays are activated.
        /// </summary>
        private LorbeRio.Common.Lib.DataElement.CS m_OverlayActivationLayer;
        #endregion

        #region Properties
        public LorbeRio.Common.Lib.DataElement.CS OverlayActivationLayer
        {
            get
            {
                return m_OverlayActivationLayer;
            }
        }
        #endregion
        /// <summary>
        /// Replaces any existing values with exactly one, so after this call Count is always 1.
        /// </summary>
        public void Set_OverlayActivationLayer(System.String value)
        {
            m_OverlayActivationLayer.Empty();
            m_OverlayActivationLayer.Count = 1;
            m_OverlayActivationLayer[0] = value;
        }

        /// <summary>
        /// Returns the caller's default instead of throwing when no value has been read or set.
        /// </summary>
        public System.String GetFirst_OverlayActivationLayer(System.String defaultValue)
        {
            if (m_OverlayActivationLayer.Count == 0) return defaultValue;
            return m_OverlayActivationLayer[0];
        }
        /// <summary>
        /// Throws ApplicationException on an empty element; use the overload with a default when
        /// absence is normal.
        /// </summary>
        public System.String GetFirst_OverlayActivationLayer()
        {
            if (m_OverlayActivationLayer.Count == 0) throw new System.ApplicationException("OverlayActivationLayer is empty");
            return m_OverlayActivationLayer[0];
        }

        /// <summary>
        /// Constructor - Create internal variables.
        /// </summary>

        public COverlayActivationModule() { Create(); }
        private void Create()
        {
            // The tag is built from the full group and element number, so group 6000 here must
            // match the group checked in Read.
            m_OverlayActivationLayer = new LorbeRio.Common.Lib.DataElement.CS((LorbeRio.Common.Lib.DataElement.DicomTag)0x60001001u);
            // Optional means DoWrite emits the element only when it holds at least one value.
            m_OverlayActivationLayer.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
        }

        /// <summary>
        /// Validate - Verify that all required parameters are valid.
        /// </summary>
        public void Validate()
        {
            // Checks only the value count against the element's own rules; value contents are not
            // checked here.
            m_OverlayActivationLayer.ValidateCount();
        }

        /// <summary>
        /// ReadGroup6000 - Read DICOM group 6000.
        /// </summary>
        /// <param name="group">Input group.</param>
        private void ReadGroup6000(LorbeRio.Common.Lib.DataElement.Group group)
        {
            System.Type[] allowableTypes;

            // Elements other than 1001 in this group are ignored, so other overlay attributes pass
            // through untouched.
            foreach (LorbeRio.Common.Lib.DataElement.DataElementBase elem in group)
            {
                System.UInt16 element = elem.Tag.Element;
                switch (element)
                {
                    case 0x1001:
                        allowableTypes = new System.Type[] { typeof(LorbeRio.Common.Lib.DataElement.CS) };
                        // SetDataElement receives the field by ref so the read element can replace
                        // the held instance when its type is in the allowed list.
                        SetDataElement(ref m_OverlayActivationLayer, elem, allowableTypes);
                        break;
                }
            }
        }

        /// <summary>
        /// Read - Extract the defined groups from the DICOM data set. This disassembles
        /// the message into DataElements.
        /// </summary>
        /// <param name="inputMsg">Input data</param>
        public override void Read(LorbeRio.Common.Lib.DataElement.Sequence inputMsg)
        {
            // Base groups are read first; this module then picks out only group 6000.
            base.Read(inputMsg);

            foreach (LorbeRio.Common.Lib.DataElement.Group group in inputMsg)
            {
                System.UInt16 groupNum = group.GroupNumber;

                // Only the exact group 6000 is matched, so an element in another overlay group
                // such as 6002 is not read into this field.
                if (groupNum == 0x6000)
                {
                    ReadGroup6000(group);

                    continue;
                }

            }
        }

        /// <summary>
        /// DoWrite - Write the defined groups from the DICOM data set. This assembles
        /// the DataElements into their respective group and element sequences.
        /// </summary>
        /// <param name="outputMsg">Output data</param>
        public override void DoWrite(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
        {
            // Base elements are written before this module's own element.
            base.DoWrite(outputMsg);

            if (m_OverlayActivationLayer.Mandatory != Mandatories.DontSend)
            {
                // An element is added when it has values, or when it is marked ReqEmpty, which
                // sends it even with zero values; Replace overwrites any element already in the
                // output with the same tag.
                if ((m_OverlayActivationLayer.Mandatory == Mandatories.ReqEmpty) || (m_OverlayActivationLayer.Count > 0))
                    outputMsg.Add(m_OverlayActivationLayer, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
            }
        }
        #region Copying Functions

        /// <summary>
        /// CopyTo - Copy one to another.
        /// </summary>
        /// <param name="to">Output instance.</param>
        public COverlayActivationModule CopyTo(COverlayActivationModule to)
        {
            base.CopyTo(to);
            // The element is copied rather than shared, so later changes to either module do not
            // affect the other.
            to.m_OverlayActivationLayer = (LorbeRio.Common.Lib.DataElement.CS)m_OverlayActivationLayer.Copy();
            return to;
        }

        /// <summary>
        /// Copy - Create a copy of this module.
        /// </summary>
        public override System.Object Copy()
        {
            return CopyTo(new COverlayActivationModule());
        }
        #endregion

        #region Dump Functions

        /// <summary>
        /// Dump - Create an ASCII dump of the internal variables.
        /// </summary>
        /// <param name="margin">Column margin.</param>
        public System.String Dump(System.String margin)
        {
            // Any exception while dumping is logged and turned into a fixed error text, so Dump
            // never throws to the caller.
            try
            {
                System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
                stringBuilder.Append(margin + "  OverlayActivationLayer\r\n");
                stringBuilder.Append(m_OverlayActivationLayer.Dump(margin + "  "));
                return stringBuilder.ToString();
            }
            catch (System.Exception e)
            {
                if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error)) LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, e);
            }

            return "*** Dump Error ***";
        }
        #endregion
    }
}
