/*
 * Holds a person's name as five NameComplex components (family, given, middle, prefix, suffix) and
 * converts it to and from a caret-delimited string (ReadData, Write, sized by Length), XML
 * (ReadDataXml, WriteXml) and display text (the ToString overloads). ReadData splits fields by
 * position and Write emits them in the same order, dropping trailing empty components, so both
 * follow one layout. CompareTo and CopyTo walk the same five components pairwise.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LorbeRio.Logger;
using System.Xml;

namespace LorbeRio.Common.Lib.DataElement
{
	/// <summary>
	/// Person name made of family, given, middle, prefix and suffix components.
	/// </summary>
	public class PersonName
	{
		/// <summary>
		/// Each component is created with the instance and afterwards only its contents change; the
		/// properties below hand out these same objects, so edits through them change this name.
		/// </summary>
		private NameComplex m_FamilyName=new NameComplex();
		private NameComplex m_GivenName=new NameComplex();
		private NameComplex m_MiddleName=new NameComplex();
		private NameComplex m_Prefix=new NameComplex();
		private NameComplex m_Suffix=new NameComplex();

		public NameComplex FamilyName => m_FamilyName;
		public NameComplex GivenName => m_GivenName;
		public NameComplex MiddleName => m_MiddleName;
		public NameComplex Prefix => m_Prefix;
		public NameComplex Suffix => m_Suffix;

		public PersonName()
		{
		}

		public PersonName(
			string familyName,
			string givenName,
			string middleName,
			string prefix,
			string suffix)
		{
			m_FamilyName.AddMultiple(familyName);
			m_GivenName.AddMultiple(givenName);
			m_MiddleName.AddMultiple(middleName);
			m_Prefix.AddMultiple(prefix);
			m_Suffix.AddMultiple(suffix);
		}

		/// <summary>
		/// Builds a message such as "PersonName:GivenName 1 'John' does not match 2 'Jon'" from
		/// each component's ToString.
		/// </summary>
		private static string ErrorMsg(string hdr, NameComplex names1, NameComplex names2)
		{
			return String.Format("{0} 1 '{1}' does not match 2 '{2}'",hdr,names1.ToString(),names2.ToString());
		}

		/// <summary>
		/// Compare this to cmp return true of equal
		/// </summary>
		public bool CompareTo(PersonName cmp, DataElementBase.CompareError errors)
		{
			// Components are checked in the order family, given, middle, prefix, suffix. With no
			// errors callback the first mismatch returns false at once; otherwise each mismatch is
			// reported, and the callback's result decides whether to stop now or keep checking,
			// with ret remembering that something differed. cmp must not be null.
			bool ret=true;
			if (!NameComplex.CompareTo(m_FamilyName, cmp.m_FamilyName))
			{
				if (errors==null)
					return false;
				string msg = ErrorMsg("PersonName:FamilyName", m_FamilyName, cmp.m_FamilyName);
				if (!errors(msg))
					return false;
				ret = false;
			}
			if (!NameComplex.CompareTo(m_GivenName, cmp.m_GivenName))
			{
				if (errors==null)
					return false;
				string msg = ErrorMsg("PersonName:GivenName", m_GivenName, cmp.m_GivenName);
				if (!errors(msg))
					return false;
				ret = false;
			}
			if (!NameComplex.CompareTo(m_MiddleName, cmp.m_MiddleName))
			{
				if (errors==null)
					return false;
				string msg = ErrorMsg("PersonName:MiddleName", m_MiddleName, cmp.m_MiddleName);
				if (!errors(msg))
					return false;
				ret = false;
			}
			if (!NameComplex.CompareTo(m_Prefix, cmp.m_Prefix))
			{
				if (errors==null)
					return false;
				string msg = ErrorMsg("PersonName:Prefix", m_Prefix, cmp.m_Prefix);
				if (!errors(msg))
					return false;
				ret = false;
			}
			if (!NameComplex.CompareTo(m_Suffix, cmp.m_Suffix))
			{
				if (errors==null)
					return false;
				string msg = ErrorMsg("PersonName:Suffix", m_Suffix, cmp.m_Suffix);
				if (!errors(msg))
					return false;
				ret = false;
			}
			return ret;
		}

		/// <summary>
		/// The new name holds its own NameComplex objects, filled through CopyTo.
		/// </summary>
		public PersonName Copy()
		{
			PersonName to = new PersonName();
			CopyTo(to);
			return to;
		}

		/// <summary>
		/// Copy the class data to the given object
		/// parameter copyObj: The class to copy to
		/// </summary>
		public void CopyTo(PersonName copyObj)
		{
			// Copies into the target's existing components rather than replacing them, so
			// references taken from copyObj's properties stay valid.
			m_FamilyName.CopyTo(copyObj.m_FamilyName);
			m_GivenName.CopyTo(copyObj.m_GivenName);
			m_MiddleName.CopyTo(copyObj.m_MiddleName);
			m_Prefix.CopyTo(copyObj.m_Prefix);
			m_Suffix.CopyTo(copyObj.m_Suffix);
		}

		/// <summary>
		/// Return the length of the data written if it was serialized
		/// </summary>
		public uint Length
		{
			get
			{
				// Mirrors Write: the family length, then one per caret plus the next component,
				// stopping once every remaining component is empty. With only family "Doe" and
				// given "John" this is Length(Doe) + 1 + Length(John); keep it in step with Write.
				uint ret=0;
				ret+=m_FamilyName.Length;
				if (m_GivenName.Length==0 &&
					m_MiddleName.Length==0 &&
					m_Prefix.Length==0 &&
					m_Suffix.Length==0)
					return ret;
				ret+=1;
				ret+=m_GivenName.Length;
				if (m_MiddleName.Length==0 &&
					m_Prefix.Length==0 &&
					m_Suffix.Length==0)
					return ret;
				ret+=1;
				ret+=m_MiddleName.Length;
				if (m_Prefix.Length==0 &&
					m_Suffix.Length==0)
					return ret;
				ret+=1;
				ret+=m_Prefix.Length;
				if (m_Suffix.Length==0)
					return ret;
				ret+=1;
				ret+=m_Suffix.Length;
				return ret;
			}
		}

		/// <summary>
		/// Read the PersonName.Data from the xmlelement and load the data into the class
		/// </summary>
		public void ReadDataXml(XmlNode e)
		{
			// The loop casts every child to XmlElement, and values are added to existing contents,
			// so reading into a non-empty name accumulates parts.
			if (e.ChildNodes==null)
				return;
			foreach (XmlElement xe in e.ChildNodes)
			{
				// A missing value attribute or an unknown element name raises FormatException,
				// leaving children read before it already added.
				string value = Misc.XmlSupport.AttributeStringValue(xe,"value",null);
				if (value==null)
					throw new System.FormatException("Bad XmlElement. value not found");

				switch (xe.Name)
				{
					case "familyname":
						m_FamilyName.Add(value);
						break;
					case "givenname":
						m_GivenName.Add(value);
						break;
					case "middlename":
						m_MiddleName.Add(value);
						break;
					case "prefix":
						m_Prefix.Add(value);
						break;
					case "suffix":
						m_Suffix.Add(value);
						break;
					default:
					{
						string msg=string.Format("Bad XmlElement. unknown element '{0}'",xe.Name);
						throw new System.FormatException(msg);
					}
				}
			}
		}

		/// <summary>
		/// write the PersonName.Data to the Assigned xmlelement
		/// </summary>
		public XmlElement WriteXml(XmlDocument doc)
		{
			// The tag names passed here are the ones ReadDataXml switches on.
			XmlElement er=doc.CreateElement("item");
			m_FamilyName.WriteXml(doc, er, "familyname");
			m_GivenName.WriteXml(doc, er, "givenname");
			m_MiddleName.WriteXml(doc, er, "middlename");
			m_Prefix.WriteXml(doc, er, "prefix");
			m_Suffix.WriteXml(doc, er, "suffix");
			return er;
		}

		/// <summary>
		/// Read from the data from the internal raw data
		/// </summary>
		public void ReadData(string inputData)
		{
			// Fields are taken by position; empty fields are skipped and any beyond the fifth
			// ignored, so "Doe^John^^Dr" fills family, given and prefix and leaves middle
			// untouched.
			char[] deliminaters={'^'};
			string[] strs=inputData.Split(deliminaters);
			if (strs.Length>0)
				if (strs[0].Length>0)
                    m_FamilyName.ReadComplex(strs[0]);
			if (strs.Length>1)
				if (strs[1].Length>0)
					m_GivenName.ReadComplex(strs[1]);
			if (strs.Length>2)
				if (strs[2].Length>0)
					m_MiddleName.ReadComplex(strs[2]);
			if (strs.Length>3)
				if (strs[3].Length>0)
					m_Prefix.ReadComplex(strs[3]);
			if (strs.Length>4)
				if (strs[4].Length>0)
					m_Suffix.ReadComplex(strs[4]);
		}

		public void Write(StringBuilder sb)
		{
			// Family is always written; each later caret appears only if that component or one
			// after it is non-empty, so trailing empties vanish while inner ones keep their place.
			// Family "Doe" with only suffix "Jr" gives four carets between them.
			m_FamilyName.WriteComplex(sb);
			if (m_GivenName.Length==0 &&
				m_MiddleName.Length==0 &&
				m_Prefix.Length==0 &&
				m_Suffix.Length==0)
				return;
			sb.Append('^');
			m_GivenName.WriteComplex(sb);
			if (m_MiddleName.Length==0 &&
				m_Prefix.Length==0 &&
				m_Suffix.Length==0)
				return;
			sb.Append('^');
			m_MiddleName.WriteComplex(sb);
			if (m_Prefix.Length==0 &&
				m_Suffix.Length==0)
				return;
			sb.Append('^');
			m_Prefix.WriteComplex(sb);
			if (m_Suffix.Length==0)
				return;
			sb.Append('^');
			m_Suffix.WriteComplex(sb);
		}

		/// <summary>
		/// parameter format:
		/// G = Given names (first name)
		/// M = Middle names
		/// P = Name Prefix
		/// S = Name Suffix
		/// F = Family name (surname)
		///  other - other values will be included in the string
		/// </summary>
		public string ToString(string format)
		{
            // G, F, M, P and S become that component's text and other characters are copied as is,
            // so "F, G" gives "Doe, John"; separators remain when a component is empty, giving
            // "Doe, " without a given name.
            StringBuilder sb = new StringBuilder();
			foreach (char c in format)
			{
                string s;
				switch (c)
				{
					case 'G':
						s = m_GivenName.ToString();
                        if (s.Length > 0)
                            sb.Append(s);
						break;
					case 'F':
						s = m_FamilyName.ToString();
                        if (s.Length > 0)
                            sb.Append(s);
						break;
					case 'M':
                        s = m_MiddleName.ToString();
                        if (s.Length > 0)
                            sb.Append(s);
						break;
                    case 'P':
						s = m_Prefix.ToString();
                        if (s.Length > 0)
                            sb.Append(s);
						break;
					case 'S':
						s = m_Suffix.ToString();
                        if (s.Length > 0)
                            sb.Append(s);
						break;
					default:
                        sb.Append(c);
						break;
				}
			}
			return sb.ToString();
		}

		public override string ToString()
		{
            // Joins non-empty components as prefix, given, middle, family, suffix with single
            // spaces, e.g. "Dr John Doe Jr"; an all-empty name gives an empty string.
            StringBuilder sb = new StringBuilder();
			string s;
            s = m_Prefix.ToString();
			if (s.Length>0)
            {
                if (sb.Length > 0)
                    sb.Append(" ");
                sb.Append(s);
			}
            s = m_GivenName.ToString();
			if (s.Length>0)
            {
                if (sb.Length > 0)
                    sb.Append(" ");
                sb.Append(s);
			}
            s = m_MiddleName.ToString();
			if (s.Length>0)
            {
                if (sb.Length > 0)
                    sb.Append(" ");
                sb.Append(s);
			}
            s = m_FamilyName.ToString();
			if (s.Length>0)
            {
                if (sb.Length > 0)
                    sb.Append(" ");
                sb.Append(s);
			}
            s = m_Suffix.ToString();
			if (s.Length>0)
            {
                if (sb.Length > 0)
                    sb.Append(" ");
                sb.Append(s);
			}
			return sb.ToString();
		}
	}
}
