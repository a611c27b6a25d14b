using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Logger;
using System;
using System.Collections;
using System.Text;
using System.Xml;

namespace LorbeRio.Common.Lib.DataElement
{
	/// <summary>
	/// Base of the character string value representations (AE, CS, DS, IS, LO, LT, SH, ST, UI, UT).
	/// Holds the list of values, trims them the way the VR asks, limits their length, and writes
	/// them backslash separated, padded to an even length with the VR's
	/// pad character (space, or NUL for UI).
	/// </summary>
	public abstract class BaseVarStr : DataElementBase
	{
		/// <summary>
		/// Which ends of a value lose their padding.
		/// </summary>
		public enum TrimTypes
		{
			None,
			Left,
			Right,
			All,
		}

		private ArrayList m_Items = new ArrayList();
		private uint m_MaxLength;
		private TrimTypes m_TrimType;
		private char m_PadChar;
		private string m_AcceptableChars;

		/// <param name="maxLength">Longest value in characters.</param>
		/// <param name="trimType">Ends trimmed of padding when a value is set or read.</param>
		/// <param name="padChar">Character that pads the written value to an even length.</param>
		/// <param name="acceptableChars">Characters a value may hold; null accepts any.</param>
		protected BaseVarStr(DicomTag tag, VR vr, uint maxLength, TrimTypes trimType, int padChar, string acceptableChars = null)
			: base(tag, vr)
		{
			m_MaxLength = maxLength;
			m_TrimType = trimType;
			m_PadChar = (char)padChar;
			m_AcceptableChars = acceptableChars;
		}

		public uint MaxLength { get { return m_MaxLength; } }

		public TrimTypes TrimType { get { return m_TrimType; } }

		public string AcceptableChars { get { return m_AcceptableChars; } }

		/// <summary>
		/// A value set here is trimmed, and cut to MaxLength when longer. Characters outside
		/// AcceptableChars are kept (query keys hold wildcards such as '*'), with a warning. Null is
		/// stored as an empty string.
		/// </summary>
		public string this[int index]
		{
			get
			{
				CheckIndex(index);
				return (string)m_Items[index];
			}
			set
			{
				CheckIndex(index);
				m_Items[index] = CheckedValue(value);
			}
		}

		/// <summary>
		/// Adds a value after the last one, under the same rules as the indexer.
		/// </summary>
		public void Append(string value)
		{
			m_Items.Add(CheckedValue(value));
		}

		/// <summary>
		/// Replaces all values with the given ones, under the same rules as the indexer.
		/// </summary>
		public void Set(string[] values)
		{
			m_Items.Clear();
			foreach (string value in values)
			{
				Append(value);
			}
		}

		public override int Count
		{
			get { return m_Items.Count; }
			set
			{
				// Like the other VRs, setting Count replaces every value with an empty string.
				CreateDataItems(value);
			}
		}

		private void CheckIndex(int index)
		{
			if (index >= Count || index < 0)
			{
				string msg =
					string.Format("Index out of range accessing DICOM element 0x{0}. Index must be in range 0x0 ... 0x{1}",
					Tag.Tag.ToString("X08"), Count.ToString());
				throw new ArgumentOutOfRangeException("index", index.ToString(), msg);
			}
		}

		private string CheckedValue(string value)
		{
			string val = TrimValue(value == null ? "" : value);
			Warn(CheckChars(val));
			if (Warn(CheckLength(val)))
			{
				val = val.Substring(0, (int)m_MaxLength);
			}
			return val;
		}

		/// <summary>
		/// Logs a broken rule; returns whether there was one.
		/// </summary>
		private bool Warn(string error)
		{
			if (error == null)
				return false;
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
				LogMsg.Warn(LogInfo.Subsystem, error);
			return true;
		}

		private string TrimValue(string val)
		{
			switch (m_TrimType)
			{
				case TrimTypes.All:
					return val.Trim(' ', '\0');
				case TrimTypes.Left:
					return val.TrimStart(' ', '\0');
				case TrimTypes.Right:
					return val.TrimEnd(' ', '\0');
				default:
					return val;
			}
		}

		private string CheckLength(string val)
		{
			if (val.Length > m_MaxLength)
			{
				return string.Format("{0} value '{1}' of DICOM element 0x{2} is longer than {3} characters",
					TypeCode.ToString(), val, Tag.Tag.ToString("X08"), m_MaxLength.ToString());
			}
			return null;
		}

		private string CheckChars(string val)
		{
			if (m_AcceptableChars != null)
			{
				foreach (char c in val)
				{
					if (m_AcceptableChars.IndexOf(c) < 0)
					{
						return string.Format("{0} value '{1}' of DICOM element 0x{2} holds the invalid character '{3}'",
							TypeCode.ToString(), val, Tag.Tag.ToString("X08"), c);
					}
				}
			}
			return null;
		}

		public override long DataLength(IDicomStreamWriter dicomWriter)
		{
			long result = 0;
			int cnt = Count;
			for (int i = 0; i < cnt; i++)
			{
				if (i > 0) result++;				// '\' char
				result += ((string)m_Items[i]).Length;
			}
			// Odd lengths count the pad character that WriteData appends.
			if ((result & 1) != 0) result++;
			return result;
		}

		protected internal override void CreateDataItems(int newCountvalue)
		{
			m_Items.Clear();
			for (; newCountvalue-- > 0; )
			{
				m_Items.Add("");
			}
		}

		public override bool CompareTo(DataElementBase cmp, CompareError errors)
		{
			bool worked = true;
			if (!base.CompareTo(cmp, errors)) return false;

			BaseVarStr cmpData = (BaseVarStr)cmp;
			if (cmpData.Count != Count)
			{
				if (errors == null) return false;
				errors(string.Format("{0} Tag {1} Item length #1 '{2}' != #2 '{3}'",
					TypeCode.ToString(), Tag.Tag.ToString("X08"), Count.ToString(), cmpData.Count.ToString()));
				return false;
			}
			for (int i = 0; i < m_Items.Count; i++)
			{
				string s1 = (string)m_Items[i];
				string s2 = (string)cmpData.m_Items[i];
				if (s1.Trim().CompareTo(s2.Trim()) != 0)
				{
					if (errors == null) return false;
					string msg = string.Format("{0} Tag {1} Item #{2} comparison failed. '{3}' != '{4}'",
						TypeCode.ToString(), Tag.Tag.ToString("X08"), i.ToString(), s1, s2);
					if (!errors(msg)) return false;
					worked = false;
				}
			}
			return worked;
		}

		public override void Empty()
		{
			m_Items.Clear();
		}

		/// <summary>
		/// Copies the values into any other string element, which may be of another VR.
		/// </summary>
		public override void CopyDataTo(DataElementBase toBase)
		{
			BaseVarStr dataTo = (BaseVarStr)toBase;
			dataTo.m_Items.Clear();
			for (int i = 0; i < m_Items.Count; i++)
			{
				dataTo.m_Items.Add(string.Copy((string)m_Items[i]));
			}
		}

		public BaseVarStr CopyTo(BaseVarStr to)
		{
			base.CopyTo(to);
			CopyDataTo(to);
			return to;
		}

		/// <summary>
		/// Values read from a stream are trimmed like set values and kept as received; a value
		/// longer than MaxLength or with characters outside AcceptableChars is only logged.
		/// </summary>
		public override void ReadData(IDicomStreamReader dicomReader, uint valueLength)
		{
			m_ValueLength = valueLength;

			long currPos = dicomReader.Checkpoint();
			string val = dicomReader.GetString((uint)m_ValueLength);

			if (LogInfo.Subsystem.CheckLevel(LogLevel.Dump))
			{
				LogMsg.Dump(LogInfo.Subsystem, "{0}.ReadData. '{1}'", TypeCode.ToString(), val);
			}

			// The pad character ends the whole value, not each of its parts.
			ArrayList data = DicomStringSplit(val.TrimEnd(m_PadChar, '\0'));
			Count = data.Count;
			for (int i = 0; i < data.Count; i++)
			{
				string s1 = TrimValue((string)data[i]);
				Warn(CheckChars(s1));
				Warn(CheckLength(s1));
				m_Items[i] = s1;
			}

			dicomReader.BytesSinceCheckpoint(currPos);
		}

		public override void WriteData(IDicomStreamWriter dicomWriter)
		{
			long currPos = dicomWriter.Checkpoint();

			int cnt = Count;
			for (int i = 0; i < cnt; i++)
			{
				if (i > 0) dicomWriter.PutChar('\\');
				dicomWriter.PutString((string)m_Items[i]);
			}
			// Odd-length output gets the VR's pad character, keeping it equal to DataLength.
			long chars = dicomWriter.BytesSinceCheckpoint(currPos);
			if ((chars & 1) != 0)
				dicomWriter.PutByte((byte)m_PadChar);
		}

		public override void ReadDataXml(XmlNode e, int count)
		{
			ReadDataHeaderXml(e, count);
			Count = count;

			int i = 0;
			if (e.ChildNodes == null)
			{
				return;
			}
			foreach (XmlElement x in e.ChildNodes)
			{
				string val = Common.Lib.Misc.XmlSupport.AttributeStringValue(x, "value", null);
				if (val == null)
				{
					throw new FormatException("Bad XmlElement. values node not found");
				}
				this[i++] = val;
			}
		}

		public override void WriteXml(XmlDocument doc, XmlElement parent)
		{
			int cnt = Count;
			XmlElement top = WriteXmlHeader(doc, parent);

			for (int i = 0; i < cnt; i++)
			{
				XmlElement items = doc.CreateElement("item");
				XmlAttribute valAttr = doc.CreateAttribute("value");
				valAttr.Value = (string)m_Items[i];
				items.SetAttributeNode(valAttr);
				top.AppendChild(items);
			}
		}

		/// <summary>
		/// The values joined by backslashes, as they stand in the data set.
		/// </summary>
		public override string ToString()
		{
			StringBuilder result = new StringBuilder();
			for (int i = 0; i < m_Items.Count; i++)
			{
				if (i != 0) result.Append("\\");
				result.Append((string)m_Items[i]);
			}
			return result.ToString();
		}

		public override string Dump(string margin)
		{
			try
			{
				StringBuilder result = new StringBuilder();
				result.Append(base.Dump(margin));
				int cnt = Count;
				for (int i = 0; i < cnt; i++)
				{
					result.Append(margin + "  \"");
					result.Append(this[i]);
					result.Append("\"\r\n");
				}
				return result.ToString();
			}
			catch (Exception e)
			{
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				{
					LogMsg.Error(LogInfo.Subsystem, e);
				}
			}
			return "*** Dump Error ***";
		}

		#region IEnumerable
		public class Enumerator
		{
			private int nIndex;
			private BaseVarStr m_DataElem;

			public Enumerator(BaseVarStr dataElem)
			{
				m_DataElem = dataElem;
				nIndex = -1;
			}

			public bool MoveNext()
			{
				nIndex++;
				return (nIndex < m_DataElem.m_Items.Count);
			}

			public string Current
			{
				get { return (string)(m_DataElem.m_Items[nIndex]); }
			}
		}

		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}
		#endregion
	}
}
