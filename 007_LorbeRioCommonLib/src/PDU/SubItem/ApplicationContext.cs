using System;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.PDU.SubItem
{
	/// <summary>Identifies the application context proposed for the association.</summary>
	///<para>
	///The type field denotes the type of item. The hexadecimal value will 
	///be 10H for the Application Context Item.
	///The value of the Item-length field shall be the number of bytes
	///from the first byte of the following field to the last byte of the
	///Application Context Name.
	///This specification of Dicom requires that the Application Context Name 
	///specify the DICOM Application Context Name (which is "1.2.840.10008.3.1.1.1"), although private
	///Application Contexts may also be used.
	///</para>
	public class ApplicationContext : SubItemUIDBase
    {
        #region Class variables
        /// <summary>UID</summary>
        public const string ApplicationContextName = "1.2.840.10008.3.1.1.1";

        /// <summary>Application Context Item Constructor</summary>
        public ApplicationContext(string name) : base(name, 16)
        {
            // The name always starts as the DICOM application context UID; another context has to
            // be set on UID afterwards.
            UID = ApplicationContextName;
        }
        #endregion Class variables

        #region Copy and Dump Methods
        /// <summary>Copy contents of current object to 'to' PDU</summary>
        /// <param name="to">PDU to receive copy of data</param>
        public ApplicationContext CopyTo(ApplicationContext to)
        {
            base.CopyTo(to);
            return to;
        }

        /// <summary>Copy contents of current object to new object</summary>
        public override SubItemBase Copy()
        {
            // The new item starts with the default UID, and base.CopyTo then brings over this
            // item's values.
            return CopyTo(new ApplicationContext(m_Name));
        }

        /// <summary>Debug Dump</summary>
        public override string Dump(string margin)
        {
            try
            {
                StringBuilder buffer = new StringBuilder();
                buffer.Append(margin + "PDU.SubItem.ApplicationContext.ReadData:\r\n");
                margin += MarginInc;
                buffer.Append(base.Dump(margin));
                return buffer.ToString();
            }
            catch
            {
                return "*** Error ***";
            }
        }
		#endregion Copy and Dump Methods


		#region PDU IO Methods
		/// <summary>Write PDU object to output</summary>
		public override bool Write(IDicomStreamWriter outputBuffer)
        {
            if (!base.Write(outputBuffer)) { return false; }
            return true;
        }


        /// <summary>Read sub item from inputMsg into this object</summary>
        public override bool ReadData(IDicomStreamReader inputBuffer)
        {
            if (!base.ReadData(inputBuffer)) { return false; }
            return true;
        }
        #endregion PDU IO Methods
    }
}
