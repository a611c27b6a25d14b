using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib.Misc;
using System;

namespace LorbeRio.Common.Lib.PDU.SubItem
{
    /// <summary>
    /// Acceptable Presentation Context Item (PS3.8-2009, section 9.3.3.2)
    /// </summary>
    public class PresentationContextAc : SubItemBase
    {
        /// <summary>
        /// Values match the wire result codes; the constructor defaults to NoReason, not
        /// Acceptance.
        /// </summary>
        public enum ResultTypes
        {
            Acceptance = 0,
            UserRejection = 1,
            NoReason = 2,
            AbstractSyntaxNotSupported = 3,
            TransferSyntaxesNotSupported = 4
        }

        private byte m_PresentationContextID;
        private byte m_Reserved2;
        private byte m_Result;
        private byte m_Reserved4;

        private TransferSyntax m_TransferSyntax;

        /// <summary>
        /// Calculate the total length of this PDU.
        /// </summary>
        public override ushort DataLength
        {
            get
            {
                ushort length = base.DataLength;
                // Four one-byte fields plus the whole transfer syntax sub-item; for example, base
                // length plus 4 plus a syntax of total length 23 gives base plus 27.
                length += Constants.Length(m_PresentationContextID);
                length += Constants.Length(m_Reserved2);
                length += Constants.Length(m_Result);
                length += Constants.Length(m_Reserved4);
                length += m_TransferSyntax.TotalLength;
                return length;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not the requested presentation context was accepted. If set, one of the AcceptResult enumeration values
        /// should be supplied.
        /// </summary>
        public ResultTypes Result
        {
            get => (ResultTypes)m_Result;
            set => m_Result = (byte)value;
        }

        /// <summary>
        /// Gets or sets the presentation context ID. This value must match the corresponding PresentationContextRq item
        /// </summary>
        public byte PresentationContextID
        {
            get => m_PresentationContextID;
            set => m_PresentationContextID = value;
        }

        /// <summary>
        /// Gets the negotiated transfer syntax
        /// </summary>
        public TransferSyntax TransferSyntax
        {
            get => m_TransferSyntax;
            // The assigned syntax is copied, so changing the caller's object later does not change
            // this item.
            set => m_TransferSyntax = value.CopyTo(new TransferSyntax(m_Name));
        }

        /// <summary>
        /// Create a PresentationContextAc object.
        /// </summary>
        /// <param name="name">Debugging/reporting name for this object</param>
        public PresentationContextAc(string name) : base(name, 0x21)
        {
            // A placeholder id; it has to be set to the requesting item's id before the item is
            // sent.
            m_PresentationContextID = Unique.Unique8();
            m_Reserved2 = 0x00;
            Result = ResultTypes.NoReason;
            m_Reserved4 = 0x00;
            m_TransferSyntax = new TransferSyntax(m_Name);
        }

        /// <summary>
        /// Copy this PresentationContextAc object to another object.
        /// </summary>
        /// <param name="to">Object to copy data into</param>
        /// <returns>
        /// PresentationContextAc version of <see cref="SubItemBase">SubItemBase</see>
        /// </returns>
        public PresentationContextAc CopyTo(PresentationContextAc to)
        {
            // First copy our parent class
            base.CopyTo(to);

            to.m_PresentationContextID = m_PresentationContextID;
            to.m_Reserved2 = m_Reserved2;
            to.m_Result = m_Result;
            to.m_Reserved4 = m_Reserved4;
            // Copies into the target's existing syntax object instead of sharing this one.
            m_TransferSyntax.CopyTo(to.m_TransferSyntax);

            return to;
        }

        ///
        /// <summary>
        /// <see cref="SubItemBase">SubItemBase</see> Copy. Copies the object using the PresentationContextAc object.
        /// </summary>
        /// <seealso cref="SubItemBase.Copy">SubItemBase::Copy</seealso>
        public override SubItemBase Copy()
        {
            return CopyTo(new PresentationContextAc(m_Name));
        }

        /// <summary>
        /// <see cref="PDUBase">PDUBase</see> Dump. Output a textual dump of the PDU.
        /// </summary>
        /// <param name="margin">Margin to start at</param>
        /// <returns>Textual dump of this object</returns>
        public override string Dump(string margin)
        {
            try
            {
                //Dump the parent object
                string s = $"{margin}PDU.SubItem.PresentationContextAc:\r\n";
                margin += MarginInc;
                s += base.Dump(margin);

                // Add our fields
                s += $"{margin}PresentationContextID: 0x{m_PresentationContextID.ToString("X")}\r\n";
                s += $"{margin}Reserved2: {m_Reserved2.ToString("X")}\r\n";
                s += $"{margin}Result: 0x{m_Result.ToString("X")}\r\n";
                s += $"{margin}Reserved4: 0x{m_Reserved4.ToString("X")}\r\n";

                s += m_TransferSyntax.Dump(margin + MarginInc);

                //Return the string
                return s;
            }
            catch
            {
                // Dump never throws, so it can be used inside logging.
                return "*** Error ***";
            }
        }
        ///
        /// <summary>
        /// <see cref="PDUBase">PDUBase</see>:Write the contents of this PDUBase object
        /// to the outputBuffer
        /// </summary>
        /// <param name="outputBuffer"><see cref="IDicomStreamWriter">IDicomStreamWriter</see>
        /// to write the PDUBase data to</param>
        /// <returns><c>true</c> True if the PDUBase was successfully written to the
        /// buffer</returns>
        public override bool Write(IDicomStreamWriter outputBuffer)
        {
            // Write our base class information
            long checkpoint = outputBuffer.Checkpoint();
            if (base.Write(outputBuffer) == false)
            {
                return false;
            }

            // Write our primmitive fields
            outputBuffer.PutByte(m_PresentationContextID);
            outputBuffer.PutByte(m_Reserved2);
            outputBuffer.PutByte(m_Result);
            outputBuffer.PutByte(m_Reserved4);

            // Write our transfer syntax
            m_TransferSyntax.Write(outputBuffer);

            // These values are not used; writing the item does not depend on them.
            int total = TotalLength;
            outputBuffer.BytesSinceCheckpoint(checkpoint);

            return true;
        }
        ///
        /// <summary>
        /// <see cref="PDUBase.ReadData">PDUBase::ReadData</see>: Read the PDU data from
        /// the inputBuffer and inserts into this object
        /// </summary>
        /// <param name="inputBuffer"><see cref="IDicomStreamReader">IDicomStreamReader</see>
        /// class to read the data from
        /// </param>
        /// <returns><c>true</c> if we had sufficient data to read the PDU</returns>
        public override bool ReadData(IDicomStreamReader inputBuffer)
        {
            // Get our base data
            if (base.ReadData(inputBuffer) == false)
            {
                return false;
            }

            // Read our primitive fields
            m_PresentationContextID = inputBuffer.GetByte();
            m_Reserved2 = inputBuffer.GetByte();
            m_Result = inputBuffer.GetByte();
            m_Reserved4 = inputBuffer.GetByte();

            // If our length is 4, we're done with our parsing
            if (Length == 4)
            {
                return true;
            }

            // Read the information we need
            m_TransferSyntax.Read(inputBuffer);

            return true;
        }
    }
}
