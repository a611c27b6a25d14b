namespace LorbeRio.Common.Lib.DataElement {
/// <summary>
/// DICOM Tag, a Group and Element pair packed into a 32 bit value
/// </summary>
public class DicomTag : Tags {
	/// <summary>
	/// Group is held in the upper 16 bits and Element in the lower 16 bits. For example, group
	/// 0x0010 and element 0x0020 give 0x00100020.
	/// </summary>
	private uint m_Tag;

	public override int GetHashCode() {
		// Equal tags have equal packed values, so the hash agrees with Equals.
		return (int)m_Tag;
	}

	public override bool Equals(object o) {
		if( o is DicomTag ) {
			DicomTag other = (DicomTag)o;
			return other == this;
		}
		return false;
	}

	public static bool operator !=(DicomTag t1, DicomTag t2) {
		// Comparison uses only the packed value. Two null operands, or one, throw
		// NullReferenceException.
		if( t1.Tag != t2.Tag ) {
			return true;
		}
		return false;
	}

	public static bool operator ==(DicomTag t1, DicomTag t2) {
		if( t1.Tag == t2.Tag ) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Complete 32 bit Tag value
	/// </summary>
	public uint Tag {
		get { return m_Tag; }
		set { m_Tag = value; }
	}

	/// <summary>
	/// Upper 16 bits of the Tag
	/// </summary>
	public ushort Group {
		get { return (ushort)(m_Tag >> 16); }
		set {
			uint group = value;
			// Shift first, then keep the existing element bits. For example, setting group 0x0008
			// on 0x00100020 gives 0x00080020.
			group <<= 16;
			group &= 0xFFFF0000u;
			group |= m_Tag & 0x0000FFFFu;
			m_Tag = group;
		}
	}

	/// <summary>
	/// Lower 16 bits of the Tag
	/// </summary>
	public ushort Element {
		get { return (ushort)(m_Tag & 0x0000FFFFu); }
		set {
			uint element = value;
			// Only the low half is replaced. For example, setting element 0x0030 on 0x00100020
			// gives 0x00100030.
			element &= 0x0000FFFFu;
			element |= m_Tag & 0xFFFF0000u;
			m_Tag = element;
		}
	}

	public DicomTag(uint tag) {
		m_Tag = tag;
	}

	public DicomTag(ushort group, ushort element) {
		m_Tag = 0;
		this.Group = group;
		Element = element;
	}

	public static implicit operator DicomTag(uint t) {
		return new DicomTag(t);
	}

	public static implicit operator uint(DicomTag t) {
		return t.Tag;
	}

	public override string ToString() {
		// Four-digit uppercase hex pairs. For example, 0x00100020 is shown as "0010,0020".
		return string.Format("{0},{1}", this.Group.ToString("X04"), Element.ToString("X04"));
	}
}

}	//-- DataElement 
