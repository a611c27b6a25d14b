using System;
using System.Collections;
using System.Text;
using System.Xml;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.DataElement
{
	/// <summary>
	/// A DICOM Name Complex.  This is a vector of strings
	/// </summary>
	public class NameComplex
	{
		/// <summary>
		/// Holds only strings already checked by the indexer setter, or empty strings added by Add
		/// or the Count setter.
		/// </summary>
		private ArrayList m_Items = new ArrayList();

		public NameComplex()
		{
		}

		#region Properties
		//Maximum length of each value	 
		public const uint CMaxLength = 64;
		public uint MaxLength {get {return CMaxLength;}}

		/// <summary>
		/// Output length of all strings, Added Separators int
		/// </summary>
		public uint Length
		{
			get
			{
				// With no items the result is 0; this stops the later subtract of 1 from wrapping
				// a uint.
				if (m_Items.Count == 0) return 0;
				uint totalLength = 0;

				foreach(string str in m_Items)
				{
					// Adds one separator per item and then drops the last one. Example: items "AB"
					// and "C" give 3 + 2 - 1 = 4.
					totalLength += (uint)str.Length + 1;
				}
				return totalLength - 1;
			}
		}

		/// <summary>
		/// The number of items in this string array
		/// </summary>
		public int Count
		{
			get{return m_Items.Count;}
			// Setting Count drops every item and adds that many empty strings; zero or a negative
			// value leaves the list empty.
			set {
                m_Items.Clear();
                while(value-- > 0)
				{
					Add("");
				}
            }
		}

		/// <summary>
		/// Access a value with index
		/// </summary>
		public string this[int index] {
			get {
				string retval = (string)m_Items[index];
				
				return retval.Trim();
			}
			// Rejects caret, backslash, form feed, CR and LF with ArgumentException before storing
			// anything, so an item never holds these characters. The value is trimmed before it is
			// stored.
			set
			{
				char[] illegal = {'^', '\\', '\f', '\r', '\n'};
				int itemp = value.IndexOfAny(illegal);
				string msg;
				if (itemp >= 0)
				{
					msg=string.Format("Illegal char '{0}' found in DICOM name '{1}'", value[itemp].ToString(),value);
					throw new ArgumentException(msg, "value");						
				}
				string set = string.Copy(value);
				
				set = set.Trim();

				m_Items[index] = set;
			}
		}
		
		#endregion




        #region Item Methods
		/// <summary>
		/// Add a value
		/// </summary>
		/// <param name="str">value</param>
		public void Add(string str)
		{
			int i = m_Items.Add("");
			this[i] = str;
		}

		/// <summary>
		/// Splits on spaces and skips empty pieces, so "A  B" adds two items. Unlike ReadComplex,
		/// this keeps the existing items.
		/// </summary>
		public void AddMultiple(string str)
		{
			string[] parts = str.Split(' ');
			int i;

			foreach(string s in parts)
			{
				if (s.Length > 0)
				{
					i = m_Items.Add("");
					this[i] = s;
				}
			}
		}

		/// <summary>
		/// Clear all values
		/// </summary>
		public void Clear()
		{
			m_Items.Clear();
		}

		/// <summary>
		/// Compare two NameComplexes.  If all items are the same, then return true
		/// </summary>
		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <returns></returns>
		static public bool CompareTo(NameComplex a, NameComplex b)
		{
			// Compares in order with culture-aware string CompareTo, so item order and item count
			// both matter.
			if (a.m_Items.Count != b.m_Items.Count) 
				return false;

			for(int i=0; i < a.m_Items.Count; i++)
			{
				string aItem = a[i];
				string bItem = b[i];

				if (aItem.CompareTo(bItem) != 0)
					return false;
			}

			return true;		// all items same
		}

		
		#endregion
		
		#region Copy and Dump Methods
		/// <summary>
		/// The target's old items are dropped first; each copied item passes through the same
		/// character check as Add.
		/// </summary>
		public void CopyTo(NameComplex copyObj)
		{
			copyObj.m_Items.Clear();

			foreach(string str in m_Items)
			{
				copyObj.Add((string)str.Clone());
			}
		}

		/// <summary>
		/// Output all items in a human readable format
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			foreach(string str in m_Items)
			{
				if (sb.Length > 0)
				{
					sb.Append(" ");
				}

				sb.Append(str);
			}
			return sb.ToString();
		}

		/// <summary>
		/// Get a truncated string of a certain item
		/// </summary>
		/// <param name="i"></param>
		/// <returns>Can return empty string</returns>
		public string GetTruncatedString(int i)
		{
			// Items longer than MaxLength (64) are cut to their first 64 characters, and a warning
			// is logged when that level is enabled.
			string s = this[i];
            string msg;
			if (s.Length > MaxLength)
			{				
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
				{
					msg = "Dicom NameComplex truncated. ";
					msg += string.Format("");
					LogMsg.Warn(LogInfo.Subsystem, msg);
				}

				s = s.Substring(0, (int)MaxLength);
			}
            return s;
		}
		#endregion

        #region I/O Methods
		/// <summary>
		/// Replaces all items with the space-split pieces of input and skips empty pieces. A bad
		/// character anywhere throws from Add, leaving the items read so far in place.
		/// </summary>
		public void ReadComplex(string input)
		{
			m_Items.Clear();

			char[] seperators = {' '};
			string[] parts = input.Split(seperators);
			foreach (string s in parts)
			{
				if (s.Length > 0)
				{
					Add(s);
				}
			}
		}

		/// <summary>
		/// Appends to the caller's builder with one space between items, the same form ReadComplex
		/// splits again.
		/// </summary>
		public void WriteComplex(StringBuilder sb)
		{
			bool first = true;
			foreach(string str in m_Items)
			{
				if (!first)
				{
					sb.Append(' ');
				}
				first = false;

				sb.Append(str);
			}
		}

		/// <summary>
		/// Writes one child element per item, named name, with the item text in a "value"
		/// attribute.
		/// </summary>
		public void WriteXml(XmlDocument doc, XmlElement parent,string name)
		{
			XmlElement element;
			XmlAttribute attr;
			foreach(string str in m_Items)
			{
				element = doc.CreateElement(name);
				attr = doc.CreateAttribute("value");
				attr.Value = str;
				element.SetAttributeNode(attr);
				parent.AppendChild(element);
			}
		}

        #endregion

		#region Enumerator Helper Class
		/// <summary>
		/// Starts before the first item; Current is valid only after MoveNext has returned true.
		/// </summary>
		public class Enumerator
		{
			private int nIndex;
			private NameComplex m_NameComplex;
			public Enumerator(NameComplex nameComplex)
			{
				m_NameComplex=nameComplex;
				nIndex = -1;
			}

			public bool MoveNext()
			{
				nIndex++;
				return (nIndex < m_NameComplex.Count);
			}

			public string Current
			{
				get
				{
					return m_NameComplex[nIndex];
				}
			}
		}


		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}
		#endregion
	}
}
