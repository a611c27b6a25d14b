/*
 * Builds, reads and writes one presentation context sub-item of an association request, which the
 * base class tags with item type 0x20. The item carries a context ID, three reserved bytes, one
 * abstract syntax sub-item and a list of transfer syntax sub-items. Write, ReadData and DataLength
 * all walk these fields in the same order: the base header, the ID and the reserved bytes, the
 * abstract syntax, then each transfer syntax. ReadData works out how many transfer syntaxes there
 * are from the item length, not from a count field.
 */
using System;
using System.Text;
using System.Collections.Generic;

using LorbeRio.Logger;
using LorbeRio.Common.Lib.Misc;
using LorbeRio.Common.Lib.DicomStreams;

namespace LorbeRio.Common.Lib.PDU.SubItem {
/// <summary>
/// Association Request
/// </summary>
public class PresentationContextRq : SubItemBase  {
	// - data definitions
	private byte							m_Reserved2;					//-- Dont touch!
	private byte							m_Reserved3;					//-- Dont touch!
	private byte							m_Reserved4;					//-- Dont touch!
	private byte							m_PresentationContextID;		//-- unsigned, odd between 0 and 255
	private AbstractSyntax					m_AbstractSyntax;		//-- SubItem::ApplicationContext
								//-- SubItem::TransferSyntax
	private List<TransferSyntax> m_TransferSyntaxArray;    // - [m_PresentationContextItemLength -m_AbstractSyntaxItemLength - 4]

	/// <summary>
	/// Adds the base length, the reported lengths of the four byte fields, and the total lengths of
	/// the abstract syntax and of every transfer syntax sub-item. The sum is held in a ushort, so
	/// it stays correct only while it is below 65536.
	/// </summary>
	public override ushort DataLength {
		get {
			ushort len = (ushort) (base.DataLength +
				Constants.Length(m_Reserved2) +
				Constants.Length(m_Reserved3) +
				Constants.Length(m_Reserved4) +
				Constants.Length(m_PresentationContextID));
        
			len += m_AbstractSyntax.TotalLength;

			for ( int i=0; i<m_TransferSyntaxArray.Count;) 	{
				TransferSyntax t = (TransferSyntax)(m_TransferSyntaxArray[i++]);
				len += t.TotalLength;
			}

			return len;
		}
	}

	/// <summary>
	/// Getter For Pres Context ID
	/// </summary>
	public byte PresentationContextID {
		get { return m_PresentationContextID; }
		set { m_PresentationContextID = value; }
	}

	/// <summary>
	/// Getter for AbstractSyntax
	/// </summary>
	public AbstractSyntax AbstractSyntax {
		get { return m_AbstractSyntax; }
		set { m_AbstractSyntax = value; }
	}

	/// <summary>
	/// Getter for Transfersyntaxes
	/// </summary>
	public List<TransferSyntax> TransferSyntaxArray {
		get { return m_TransferSyntaxArray; }
	}

	public PresentationContextRq(string name)  
		: base(name, 0x20) {

		m_TransferSyntaxArray = new List<TransferSyntax>();

		//-- leave as "DEFAULT/Auto"
		m_AbstractSyntax = new AbstractSyntax(m_Name);

		// Each new instance draws a fresh ID here; ReadData and CopyTo replace it with the read or
		// copied value.
		m_PresentationContextID = Unique.Unique8Odd();

		m_Reserved2 = 0x00;
		m_Reserved3 = 0x00;
		m_Reserved4 = 0x00;
	}

	/// <summary>
	/// The new sub-item is appended to the list before it is returned, so the caller fills it in
	/// place and its position sets the write order.
	/// </summary>
	public TransferSyntax NewTransferSyntax() {
		TransferSyntax newTS = new TransferSyntax(m_Name);
		m_TransferSyntaxArray.Add(newTS);
		return newTS;
	}


	public override bool Write(IDicomStreamWriter outputBuffer) {

		long start = outputBuffer.Checkpoint();
		if ( base.Write(outputBuffer) ) {
			outputBuffer.PutByte(m_PresentationContextID);
			outputBuffer.PutByte(m_Reserved2);
			outputBuffer.PutByte(m_Reserved3);
			outputBuffer.PutByte(m_Reserved4);

			m_AbstractSyntax.Write(outputBuffer);
      
			int index = 0;
			while ( index < m_TransferSyntaxArray.Count ) {
				TransferSyntax subItem = (TransferSyntax)(m_TransferSyntaxArray[(int)(index++)]);
				subItem.Write(outputBuffer);
			}
			int len = (int) TotalLength ;
			long diff = (long)outputBuffer.BytesSinceCheckpoint(start);
			// Reaching this point with no transfer syntax returns false, even though the header,
			// ID, reserved bytes and abstract syntax have already been put to the stream.
			if (index > 0) {
				return true;
			}
		}
		return false;
	}


	/// <summary>
	/// Return the contents of this as a string, for debugging
	/// </summary>
	/// <param name="margin"></param>
	public override string Dump(string margin) {
		StringBuilder ss = new StringBuilder();
		ss.Append(string.Format("{0}PDU.SubItem.PresentationContextRq\r\n",margin));
		margin = margin + MarginInc;

		ss.Append(base.Dump(margin));
		ss.Append(string.Format("{0}PresentationContextID: {1}\r\n",margin,m_PresentationContextID.ToString()));
		ss.Append(m_AbstractSyntax.Dump(margin+MarginInc));

		// Transfer syntaxes are numbered from 1 in the dump.
		int count = 1;
		foreach(TransferSyntax item in m_TransferSyntaxArray) {
			ss.Append(string.Format("{0}TransferSyntax #{1}\r\n",margin,count.ToString()));
			ss.Append(item.Dump(margin+MarginInc));
			count++;
        }

		return ss.ToString();
	}

	/// <summary>
	/// Base Class for read DataField of PDV
	/// </summary>
	/// <param name="inputBuffer">given stream where the DataField store</param>
	/// <returns>'True' if the DataField was successfully read</returns>
	public override bool ReadData(IDicomStreamReader inputBuffer) {
		if ( !base.ReadData(inputBuffer) ) {
			return false;
		}

		long start = inputBuffer.Checkpoint();

		// start to read values from inputBuffer
		m_PresentationContextID  = inputBuffer.GetByte();
		m_Reserved2              = inputBuffer.GetByte();
		m_Reserved3              = inputBuffer.GetByte();
		m_Reserved4              = inputBuffer.GetByte();

		m_AbstractSyntax.Read(inputBuffer);

		// The checkpoint is taken after the base header, so the loop measures the ID, the reserved
		// bytes and the abstract syntax against Length too, and each remaining byte goes to
		// further transfer syntaxes. Entries are appended to whatever the list already holds.
		while( inputBuffer.BytesSinceCheckpoint(start) < Length ) {
			TransferSyntax ts = new TransferSyntax(m_Name);
			ts.Read(inputBuffer);
			m_TransferSyntaxArray.Add( ts );
		}

		if(LogInfo.Subsystem.CheckLevel(LogLevel.Info)) {
			LogMsg.Info(LogInfo.Subsystem, MsgHdr("PresentationContestRq.ReadData", Dump("    ")));
		}
		return true;
	}

    public override SubItemBase Copy() {
	    return CopyTo(new PresentationContextRq(m_Name));
    }


	/// <summary>
	/// The abstract syntax is copied into the target's existing instance, while transfer syntaxes
	/// are added through NewTransferSyntax. When Copy supplies a fresh target, its list starts
	/// empty.
	/// </summary>
	public PresentationContextRq CopyTo(PresentationContextRq to) {
		base.CopyTo(to);
		to.m_Reserved2 = m_Reserved2;
		to.m_Reserved3 = m_Reserved3;
		to.m_Reserved4 = m_Reserved4;
		to.m_PresentationContextID = m_PresentationContextID;
		this.m_AbstractSyntax.CopyTo(to.m_AbstractSyntax);
		foreach( TransferSyntax ts in m_TransferSyntaxArray) {
			ts.CopyTo(to.NewTransferSyntax());
		}

		return to;
	}
}   

}   //-- namespace
