/*
 * Reads and writes a role-selection sub-item: a UID plus one SCU role byte and one SCP role byte.
 * Write puts the common header through the base class, then a 16-bit UID length, the UID text and
 * the two role bytes. ReadData reads the same fields in the same order, so the two must change
 * together. DataLength adds these fields' sizes to the base length.
 */
using System;
using System.Text;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib.Misc;

namespace LorbeRio.Common.Lib.PDU.SubItem
{
    public class SCPSCURoleSelect : SubItemBase
    {
        private string m_Uid;
        /// <summary>
        /// The setter copies the incoming string, while CopyTo writes m_Uid directly, so a null UID
        /// can be carried across by copying.
        /// </summary>
        public string UID { get {return m_Uid;} set {m_Uid = String.Copy(value);} }
        private byte m_SCURole;
        public byte SCURole { get {return m_SCURole;} set {m_SCURole = value;} }
        private byte m_SCPRole;
        public byte SCPRole { get { return m_SCPRole; } set { m_SCPRole = value; } }

        /// <summary>
        /// Length of the item data
        /// </summary>
        public override ushort DataLength
        {
            get
            {
                // This local only supplies a ushort to Constants.Length for the UID length prefix
                // that Write puts as UInt16; its zero value is not the UID length. m_Uid must be
                // non-null here. Example: a 10-character UID gives base.DataLength + 10 + the
                // three field sizes, cast to ushort, which wraps above 65535.
                ushort uidLength = 0;
                ushort length = (ushort)(base.DataLength + m_Uid.Length + Constants.Length(uidLength) + Constants.Length(m_SCURole) + Constants.Length(m_SCPRole));
                return length;
            }
        }

        public SCPSCURoleSelect( string name )
            : base( name, PDUSubItemTypes.SCPSCURoleSelect )
        {
        }

        /// <summary>
        /// Diagnostic dump string 
        /// </summary>
        /// <param name="margin"></param>
        /// <returns></returns>
        public override string Dump( string margin )
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(String.Format("{0}PDU.SubItem.SCPSCURoleSelect:\r\n", margin));
                margin += MarginInc;

                sb.Append(base.Dump(margin));
                sb.Append(String.Format("{0}UID {1} SCURole 0x{2} SCPRole 0x{3}\r\n", margin, m_Uid, m_SCURole.ToString("X"), m_SCPRole.ToString("X")));

                return sb.ToString();
            }
            catch
            {
                return "*** Error ***";
            }
        }

        /// <summary>
        /// Writes SCPSCURoleSelect item out to specified stream
        /// </summary>
        /// <param name="outputBuffer">Output puffer to write to</param>
        /// <returns>True if operation is completed</returns>
        public override bool Write( IDicomStreamWriter outputBuffer )
        {
            long checkPoint = outputBuffer.Checkpoint();

            // write the common item header
            if( false == base.Write( outputBuffer ) )
                return( false );

            // The prefix is the character count of m_Uid cast to ushort, the same value ReadData
            // later passes to GetString.
            ushort uidLength = (ushort)m_Uid.Length;

            outputBuffer.PutUInt16( uidLength );
            outputBuffer.PutString( m_Uid );
            outputBuffer.PutByte( m_SCURole );
            outputBuffer.PutByte( m_SCPRole );

            int itemlength = (int)TotalLength;
            long n = outputBuffer.BytesSinceCheckpoint( checkPoint );

            return( true );
        }

        /// <summary>
        /// Read SCPSCURoleSelect latter part from input buffer
        /// </summary>
        /// <param name="inputBuffer">Input buffer to read from</param>
        /// <returns>True if operation completed</returns>
        public override bool ReadData( IDicomStreamReader inputBuffer )
        {
            // If the base read returns false, this item's fields are left untouched.
            if( false == base.ReadData( inputBuffer ) )
                return (false);

            ushort uidLength = inputBuffer.GetUInt16();
            m_Uid = inputBuffer.GetString( uidLength );
            m_SCURole = inputBuffer.GetByte();
            m_SCPRole = inputBuffer.GetByte();

            return( true );
        }

        public SCPSCURoleSelect CopyTo( SCPSCURoleSelect to )
        {
            base.CopyTo( to );
            // Reset first so that a null source UID leaves the target null rather than keeping the
            // target's old value.
            to.m_Uid = null;
            if (m_Uid != null)
            {
                to.m_Uid = String.Copy(m_Uid);
            }
            to.m_SCURole = m_SCURole;
            to.m_SCPRole = m_SCPRole;
            return to;
        }

        /// <summary>
        /// Creates a copy of an item
        /// </summary>
        /// <returns>The copied item</returns>
        public override SubItemBase Copy()
        {
            return CopyTo( new SCPSCURoleSelect( m_Name ) );
        }
    }
}
