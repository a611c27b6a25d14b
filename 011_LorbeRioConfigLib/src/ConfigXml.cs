/*
 * Reads and writes typed settings stored as the text of named child elements under one XML node.
 * Load supplies the document and the node. Each Get method looks up the first child element with
 * the given name and converts its InnerText. It falls back to the caller's default when no node is
 * loaded or the child is absent. Set methods create and append that child through the document on
 * first use and then overwrite its text, so they need both references from Load. The virtual hook
 * methods have empty bodies here and can be overridden.
 */
using System;
using System.Collections;
using System.Xml;
using System.Windows.Forms;

namespace LorbeRio.Config.Lib	{

	/// <summary>
	/// Summary description for ConfigXml.
	/// </summary>
	public class ConfigXml:MarshalByRefObject	{

        /// <summary>
        /// Element whose children hold the settings; while it is null every getter returns its
        /// default.
        /// </summary>
        private XmlNode m_Node = null;
        private XmlNode m_Info = null;
        /// <summary>
        /// Used by the setters to create new child elements; it has to be the document that owns
        /// m_Node, because XmlNode.AppendChild rejects a node created by another document.
        /// </summary>
        protected XmlDocument m_Doc = null;
        public XmlNode Node
        {
            get { return m_Node; }
            set { m_Node = value; }
        }
        public XmlNode Info
        {
            get { return m_Info; }
            set { m_Info = value; }
        }
        public XmlDocument Doc
        {
            get { return m_Doc; }
        }

        protected System.Collections.ArrayList m_Items = new System.Collections.ArrayList();

        public ConfigXml()
        {
        }

        /// <summary>
        /// Stores both references without checking them and without reading any values.
        /// </summary>
        public virtual void Load(System.Xml.XmlDocument doc, XmlNode node)
        {
            m_Node = node;
            m_Doc = doc;
        }

		public virtual void CheckForMissingNode(string nodeName, Type t, object def)
		{
		}

		public virtual void UnknownXmlField(System.Xml.XmlNode node)
		{
		}

		public virtual void LogMissingNode(string nodeName)
		{
		}

		/// <summary>
		/// Returns the text of the first child element named name, so
		/// &lt;Title&gt;abc&lt;/Title&gt; gives "abc"; an element that exists but is empty yields
		/// an empty string, not the default.
		/// </summary>
		public string GetCustomString(string name, string defval)
		{
			if (m_Node == null)
				return defval;
			if (m_Node[name] == null)
				return defval;
			return m_Node[name].InnerText;
		}

		/// <summary>
		/// Written with TimeSpan.ToString, so 1 h 30 min becomes "01:30:00", which
		/// GetCustomTimeSpan reads back through TimeSpan.Parse.
		/// </summary>
		public void SetCustomTimeSpan(string name, TimeSpan val)
		{
			// The indexer finds the first child element with this name; only when none exists is
			// one created and appended, so repeated calls reuse the same element instead of adding
			// duplicates.
			if (m_Node[name]==null)
			{
				XmlNode tmp = m_Doc.CreateElement(name);
				m_Node.AppendChild(tmp);
			}
			m_Node[name].InnerText = val.ToString();
		}

		public TimeSpan GetCustomTimeSpan(string name, TimeSpan defval)
		{
			if (m_Node == null)
				return defval;
			if (m_Node[name] == null)
				return defval;
			// Parse throws on text that is not a valid TimeSpan; only a missing element falls back
			// to the default.
			return TimeSpan.Parse(m_Node[name].InnerText);
		}

		public void SetCustomString(string name, string val)
		{
			if (m_Node[name]==null)
			{
				XmlNode tmp = m_Doc.CreateElement(name);
				m_Node.AppendChild(tmp);
			}
			m_Node[name].InnerText = val;
		}

		public char GetCustomChar(string name, char defval)
		{
			if (m_Node == null)
				return defval;
			// An empty element counts as missing here, unlike in the string getter.
			if (m_Node[name]==null || m_Node[name].InnerText.Length<1)
				return defval;
			// Only the first character is kept, so the text "abc" reads as 'a'.
			return m_Node[name].InnerText[0];
		}

		public void SetCustomChar(string name, char val)
		{
			if (m_Node[name]==null)
			{
				XmlNode tmp = m_Doc.CreateElement(name);
				m_Node.AppendChild(tmp);
			}
			m_Node[name].InnerText = Convert.ToString(val);
		}

		public bool GetCustomBoolean(string name, bool defval)
		{
			if (m_Node == null)
				return defval;
			if (m_Node[name] == null)
				return defval;
			// Convert.ToBoolean accepts "True" or "False" in any letter case, which matches what
			// the setter writes; other text throws.
			return Convert.ToBoolean(m_Node[name].InnerText);
		}

		public void SetCustomBoolean(string name, bool val)
		{
			if (m_Node[name]==null)
			{
				XmlNode tmp = m_Doc.CreateElement(name);
				m_Node.AppendChild(tmp);
			}
			m_Node[name].InnerText = Convert.ToString(val);
		}

		public Int64 GetCustomInt64(string name, Int64 defval)
		{
			if (m_Node == null)
				return defval;
			if (m_Node[name] == null)
				return defval;
			return Convert.ToInt64(m_Node[name].InnerText);
		}

		/// <summary>
		/// option is the numeric base handed to Convert.ToInt64, which accepts 2, 8, 10 or 16.
		/// </summary>
		public Int64 GetCustomInt64(string name, Int64 defval, int option)
		{
			if (m_Node == null)
				return defval;
			if (m_Node[name] == null)
				return defval;
			string str = m_Node[name].InnerText;
			// A leading minus is removed and the parsed magnitude negated, so with option 16 the
			// text "-1F" becomes "1F", then 31, then -31.
			if (str.Length>0 && str[0]=='-')
			{
				str = str.Substring(1, str.Length-1);
				return -Convert.ToInt64(str, option);
			}
			else
				return Convert.ToInt64(str, option);
		}

		public void SetCustomInt64(string name, Int64 val)
		{
			if (m_Node[name]==null)
			{
				XmlNode tmp = m_Doc.CreateElement(name);
				m_Node.AppendChild(tmp);
			}
			m_Node[name].InnerText = Convert.ToString(val);
		}

		public void SetCustomInt64(string name, Int64 val, int option)
		{
			if (m_Node[name]==null)
			{
				XmlNode tmp = m_Doc.CreateElement(name);
				m_Node.AppendChild(tmp);
			}
			// With a base other than 10, Convert.ToString writes negative values as two's
			// complement, so -1 in base 16 becomes "ffffffffffffffff", which the getter parses
			// back to -1 since the text has no minus sign.
			m_Node[name].InnerText = Convert.ToString(val, option);
		}

		public Int32 GetCustomInt32(string name, Int32 defval)
		{
			if (m_Node == null)
				return defval;
			if (m_Node[name] == null)
				return defval;
			return Convert.ToInt32(m_Node[name].InnerText);
		}

		public Int32 GetCustomInt32(string name, Int32 defval, int option)
		{
			if (m_Node == null)
				return defval;
			if (m_Node[name] == null)
				return defval;
			string str = m_Node[name].InnerText;
			if (str.Length>0 && str[0]=='-')
			{
				str = str.Substring(1, str.Length-1);
				return -Convert.ToInt32(str, option);
			}
			else
				return Convert.ToInt32(str, option);
		}

		public void SetCustomInt32(string name, Int32 val)
		{
			if (m_Node[name]==null)
			{
				XmlNode tmp = m_Doc.CreateElement(name);
				m_Node.AppendChild(tmp);
			}
			m_Node[name].InnerText = Convert.ToString(val);
		}

		public void SetCustomInt32(string name, Int32 val, int option)
		{
			if (m_Node[name]==null)
			{
				XmlNode tmp = m_Doc.CreateElement(name);
				m_Node.AppendChild(tmp);
			}
			m_Node[name].InnerText = Convert.ToString(val, option);
		}

		public Int16 GetCustomInt16(string name, Int16 defval)
		{
			if (m_Node == null)
				return defval;
			if (m_Node[name] == null)
				return defval;
			return Convert.ToInt16(m_Node[name].InnerText);
		}

		/// <summary>
		/// Unlike the Int64 and Int32 overloads, this one passes the text straight to
		/// Convert.ToInt16 without handling a leading minus.
		/// </summary>
		public Int16 GetCustomInt16(string name, Int16 defval, Int16 option)
		{
			if (m_Node == null)
				return defval;
			if (m_Node[name] == null)
				return defval;
			return Convert.ToInt16(m_Node[name].InnerText, option);
		}

		public void SetCustomInt16(string name, Int16 val)
		{
			if (m_Node[name]==null)
			{
				XmlNode tmp = m_Doc.CreateElement(name);
				m_Node.AppendChild(tmp);
			}
			m_Node[name].InnerText = Convert.ToString(val);
		}

		public void SetCustomInt16(string name, Int16 val, Int16 option)
		{
			if (m_Node[name]==null)
			{
				XmlNode tmp = m_Doc.CreateElement(name);
				m_Node.AppendChild(tmp);
			}
			m_Node[name].InnerText = Convert.ToString(val, option);
		}

		public DateTime GetCustomDateTime(string name, DateTime defval)
		{
			if (m_Node == null)
				return defval;
			if (m_Node[name] == null)
				return defval;
			// Convert parses with the current culture, and the setter below also formats with it.
			return Convert.ToDateTime(m_Node[name].InnerText);
		}

		public void SetCustomDateTime(string name, DateTime val)
		{
			if (m_Node[name]==null)
			{
				XmlNode tmp = m_Doc.CreateElement(name);
				m_Node.AppendChild(tmp);
			}
			m_Node[name].InnerText = Convert.ToString(val);
		}

		public Guid GetCustomGuid(string name, Guid defval)
		{
			if (m_Node == null)
				return defval;
			if (m_Node[name] == null)
				return defval;
			// The Guid constructor throws on text that is not in a recognized GUID format.
			return new Guid(m_Node[name].InnerText);
		}

		public void SetCustomGuid(string name, Guid val)
		{
			if (m_Node[name]==null)
			{
				XmlNode tmp = m_Doc.CreateElement(name);
				m_Node.AppendChild(tmp);
			}
			m_Node[name].InnerText = val.ToString();
		}

		public double GetCustomDouble(string name, double defval)
		{
			if (m_Node == null)
				return defval;
			if (m_Node[name] == null)
				return defval;
			return Convert.ToDouble(m_Node[name].InnerText);
		}

		public void SetCustomDouble(string name, double val)
		{
			if (m_Node[name]==null)
			{
				XmlNode tmp = m_Doc.CreateElement(name);
				m_Node.AppendChild(tmp);
			}
			m_Node[name].InnerText = Convert.ToString(val);
		}
	
		/// <summary>
		/// Returns the child element itself, so changes made to it alter the loaded document.
		/// </summary>
		public XmlNode GetCustomXmlNode(string name, XmlNode defval)
		{
			if (m_Node == null)
				return defval;
			XmlNode tmp = m_Node[name];
			if (m_Node[name]==null)
					return defval;
			return tmp;
		}

		public void SetCustomXmlNode(string name, XmlNode val)
		{
			// Always throws, so XmlNode values can only be read through this class.
			throw new Exception("Can not set XmlNode");
		}
	}
}
