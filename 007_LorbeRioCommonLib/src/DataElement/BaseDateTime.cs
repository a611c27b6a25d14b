/*
 * Holds the values of a DICOM date, time or date-time element as a list of DicomDateTime items,
 * each either one value or a start-end range, and moves them between that list, DICOM stream text,
 * XML and display strings. Subclasses supply only the two abstract conversions between one value
 * and its text. ReadData splits the stream string into values, and ReadSingleDate splits each
 * value into its range ends. DataLength, WriteData and the range-aware GetDateTimeString rebuild
 * the same text, so DataLength must count exactly the bytes WriteData emits. New items get
 * m_FmtString, and comparisons use m_UseBits and the static match flag shared by all instances.
 */
using System;
using System.Xml;
using System.Text;
using System.Collections;

using LorbeRio.Common.Lib.DicomStreams;

namespace LorbeRio.Common.Lib.DataElement
{
    public abstract class BaseDateTime : DataElementBase
    {
        #region Private Members
        /// <summary>
        /// One DicomDateTime per stored value; the indexer, the enumerator and every read path work
        /// on this list directly.
        /// </summary>
        private ArrayList m_Items = new ArrayList();
        /// <summary>
        /// Static, so setting MatchNullValuesFlag changes how every instance compares; it is passed
        /// unchanged to each DicomDateTime.CompareTo.
        /// </summary>
        private static bool s_MatchNullValuesFlag;
        /// <summary>
        /// Handed to DicomDateTime.CompareTo for each item comparison; this class does not
        /// otherwise read it.
        /// </summary>
        protected internal ushort m_UseBits;
        /// <summary>
        /// Given to each item this class creates and used by ToString and Dump; the FmtString
        /// setter changes only this field, so items created earlier keep the value they were given.
        /// </summary>
        private string m_FmtString;
        #endregion Private Members

        #region Abstract methods
        /// <summary>
        /// Turns one value into its DICOM text; the range-aware overload below calls it once for
        /// each non-null end.
        /// </summary>
        protected internal abstract string GetDateTimeString(DicomDateTime.DT dt);
        /// <summary>
        /// Parses the text of one value, already cut at any backslash or range '-', into a value.
        /// </summary>
        protected internal abstract DicomDateTime.DT DateTimeFormat(string inputStr);
        #endregion

        #region Public Static Methods
        public static bool MatchNullValuesFlag
        {
            get { return s_MatchNullValuesFlag; }
            set { s_MatchNullValuesFlag = value; }
        }
        #endregion Public Static Methods

        #region Construction & Destruction

        public BaseDateTime(DicomTag tag, VR vr, ushort useBits, string fmtString)
            : base(tag, vr)
        {
            m_FmtString = fmtString;
            m_UseBits = useBits;
        }
        #endregion Construction & Destruction

        #region Public properties

        public string FmtString
        {
            get { return m_FmtString; }
            set { m_FmtString = value; }
        }

        #endregion Public properties

        #region Public methods
        /// <summary>
        /// Only reads or replaces existing slots, and both accessors throw
        /// ArgumentOutOfRangeException outside 0 to Count-1, so the list must first be grown
        /// through Count, Append or a read.
        /// </summary>
        public DicomDateTime this[int index]
        {
            get
            {
                if (index >= Count || index < 0)
                {
                    //Bad index access. Throw error
                    string msg = String.Format("Index out of range accessing DICOM element 0x{0}. " +
                                                "Index must be in range 0x0 ... 0x{1}",
                                                Tag.Tag.ToString("X08"), Count.ToString());
                    throw new System.ArgumentOutOfRangeException("index", index.ToString(), msg);
                }
                return (DicomDateTime)(m_Items[index]);
            }
            set
            {
                if (index >= Count || index < 0)
                {
                    //Bad index access. Throw error
                    string msg = String.Format("Index out of range accessing DICOM element 0x{0}. " +
                                                "Index must be in range 0x0 ... 0x{1}",
                                                Tag.Tag.ToString("X08"), Count.ToString());
                    throw new System.ArgumentOutOfRangeException("index", index.ToString(), msg);
                }
                m_Items[index] = value;
            }
        }
        public override int Count
        {
            get
            {
                return m_Items.Count;
            }
            set
            {
                CreateDataItems(value);
            }
        }
        /// <summary>
        /// For two 8-character values this gives 8 + 8 + 1 separator = 17, padded to 18; with no
        /// values it gives 0. The writer argument is not used.
        /// </summary>
        public override long DataLength(IDicomStreamWriter dicomWriter)
        {
            long st = 0;
            long count = Count;
            string dtString = "";
            for (int ix = 0; ix < count; ix++)
            {
                DicomDateTime dt = (DicomDateTime)m_Items[ix];
                // Uses the DicomDateTime overload, so a range is counted with its '-' and any
                // missing end left out, just as WriteData writes it.
                dtString = GetDateTimeString(dt);
                st += dtString.Length;
            }
            if (count > 1)
                st += (count - 1);

            // Add pad
            if ((st & 0x1) != 0)        // Data element should always have even length
                st++;

            return st;
        }
        /// <summary>
        /// A negative count returns before clearing, so the existing values survive; any other
        /// count discards all values and makes that many blank items carrying m_FmtString.
        /// </summary>
        protected internal override void CreateDataItems(int newCountvalue)
        {
            if (newCountvalue < 0)
                return;
            m_Items.Clear();
            for (int ix = 0; ix < newCountvalue; ix++)
            {
                DicomDateTime dt = new DicomDateTime();
                dt.FmtString = m_FmtString;
                m_Items.Add(dt);
            }
        }
        /// <summary>
        /// Checks the base element first, then requires equal item counts and compares items
        /// pairwise. With no errors callback the first difference returns false. With a callback,
        /// each mismatch is reported, and the callback's return value decides whether to stop at
        /// once (false) or go on, in which case the result is still false.
        /// </summary>
        public override bool CompareTo(DataElementBase cmp, DataElementBase.CompareError errors)
        {
            if (!base.CompareTo(cmp, errors))
                return false;

            bool compareOk = true;
            BaseDateTime dts = (BaseDateTime)((Object)cmp);

            if (dts.m_Items.Count != m_Items.Count)
            {
                if (errors == null)
                    return false;
                String emsg = String.Format("{0} Tag {1} Item length #1 '{2}' != #2 '{3}'", base.TypeCode, Tag.Tag.ToString("X08"),
                                            m_Items.Count.ToString(), dts.m_Items.Count.ToString());
                errors(emsg);
                return false;
            }

            for (int ii = 0; ii < m_Items.Count; ii++)
            {
                DicomDateTime ds = (DicomDateTime)m_Items[ii];
                DicomDateTime cs = (DicomDateTime)dts.m_Items[ii];
                if (!ds.CompareTo(cs, m_UseBits, s_MatchNullValuesFlag))
                {
                    if (errors == null)
                        return false;
                    String emsg = String.Format("{0} Tag {1} Item #{2} comparison failed. '{3}' != '{4}'",
                        base.TypeCode, Tag.Tag.ToString("X08"), ii.ToString(), ds.ToString(),
                        cs.ToString());
                    if (!errors(emsg))
                        return false;
                    compareOk = false;
                }
            }
            return compareOk;
        }
        /// <summary>
        /// Leaves zero values, so DataLength gives 0 and WriteData writes an empty string.
        /// </summary>
        public override void Empty()
        {
            m_Items.Clear();
        }
        #endregion Public methods

        #region ICopyFrom

        /// <summary>
        /// Copies the base fields and then the values into to, and returns to so the call can be
        /// chained.
        /// </summary>
        public BaseDateTime CopyTo(BaseDateTime to)
        {
            base.CopyTo(to);
            CopyDataTo(to);
            return to;
        }

        /// <summary>
        /// Gives the target a new list filled with each item's Copy(), so later appending to or
        /// clearing either element leaves the other's list untouched.
        /// </summary>
        public override void CopyDataTo(DataElementBase toBase)
        {
            BaseDateTime to = (BaseDateTime)((Object)toBase);

            to.m_Items = new ArrayList();
            for (int ii = 0; ii < m_Items.Count; ii++)
            {
                DicomDateTime dt = (DicomDateTime)m_Items[ii];
                to.m_Items.Add(dt.Copy());
            }
        }

        /// <summary>
        /// Stores the given instance itself and does not set its FmtString, unlike items made by
        /// CreateDataItems or the read methods.
        /// </summary>
        public void Append(DicomDateTime dt)
        {
            m_Items.Add(dt);
        }

        /// <summary>
        /// Values are joined with single spaces using this element's format string; any exception
        /// is logged and a fixed marker string is returned instead of being thrown.
        /// </summary>
        public override String ToString()
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                int count = Count;
                for (int ii = 0; ii < count; ii++)
                {
                    DicomDateTime dt = this[ii];
                    if (ii != 0)
                        sb.Append(" ");
                    sb.Append(dt.ToString(m_FmtString));
                }
                return sb.ToString();
            }
            catch (Exception e)
            {
                if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
                    LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, e);
                return "*** Error ***";
            }
        }

        /// <summary>
        /// Appends the base dump, then one line per value indented by margin plus c_Indent;
        /// failures are logged and yield a marker string.
        /// </summary>
        public override String Dump(String margin)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(base.Dump(margin));
                int count = Count;
                for (int ii = 0; ii < count; ii++)
                {
                    DicomDateTime dt = this[ii];
                    sb.Append(margin + c_Indent);
                    sb.Append(dt.ToString(m_FmtString));
                    sb.Append("\r\n");
                }
                return sb.ToString();
            }
            catch (Exception e)
            {
                if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
                    LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, e);
                return "*** Dump Error ***";
            }
        }

        /// <summary>
        /// A single value is written as its start alone. A range becomes start, '-', end, with a
        /// null end left out, so an open start gives "-E" and an open end gives "S-". A range with
        /// both ends null throws ApplicationException, which DataLength and WriteData let
        /// propagate.
        /// </summary>
        protected internal string GetDateTimeString(DicomDateTime dateRange)
        {
            StringBuilder sb = new StringBuilder();
            string strValue;

            if (!dateRange.IsARange)
            {
                strValue = GetDateTimeString(dateRange.Start);
                sb.Append(strValue);
            }
            else
            {
                if (dateRange.Start.IsNull && dateRange.End.IsNull)
                {
                    throw new System.ApplicationException("DateTimeRange start and end are both null. Invalid Data");
                }

                if (!dateRange.Start.IsNull)
                {
                    strValue = GetDateTimeString(dateRange.Start);
                    sb.Append(strValue);
                }
                sb.Append("-");
                if (!dateRange.End.IsNull)
                {
                    strValue = GetDateTimeString(dateRange.End);
                    sb.Append(strValue);
                }
            }

            return sb.ToString();
        }
        /// <summary>
        /// Reads characters from index until it reaches a backslash or '-', or the end of the
        /// string. lastChar is left as the stop character so the caller can tell whether a range
        /// end follows. Index ends just past that stop character. In a DT, a '-' and four digits
        /// of at most 12 hours that end the value or come before the range '-' are a negative UTC
        /// offset, as in "20240131101112-0500", and are kept in the value.
        /// </summary>
        DicomDateTime.DT ReadSingleDate(String dateStr, ref int index, ref char lastChar)
        {
            lastChar = '\x00';
            String fchrs = "";
            while (index < dateStr.Length)
            {
                lastChar = dateStr[index++];
                // The fchrs.Length > 0 test makes a '-' at the first position always the range
                // separator, so "-E" reads as an open start. The regex accepts hours 00 to 12
                // followed by two digits, then either another '-' or nothing but spaces to the
                // end.
                if ((lastChar == '\\') || ((lastChar == '-') && !((TypeCode == VR.DT) && (fchrs.Length > 0) &&
                    System.Text.RegularExpressions.Regex.IsMatch(dateStr.Substring(index), @"^(0\d|1[0-2])\d\d(-| *$)"))))
                    break;
                fchrs += lastChar;
            }

            // Receives the collected characters without the stop character.
            DicomDateTime.DT dt = DateTimeFormat(fchrs);
            return dt;
        }
        public override void ReadData(IDicomStreamReader dicomReader, uint valueLength)
		{
			m_ValueLength = valueLength;			// Length of entire object
			long st = dicomReader.Checkpoint();		// Used to calculate bytes read

			// Values from an earlier read are replaced, not merged.
			m_Items.Clear();
			string allString = dicomReader.GetString((uint)m_ValueLength);
			if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Dump))
			{
				LorbeRio.Logger.LogMsg.Dump(LogInfo.Subsystem, "BaseDateTime.ReadData. '{0}'", allString);
			}

			ArrayList splitList = DicomStringSplit(allString);

			foreach (String splitString in splitList)
			{
                // Reset for each piece, so a '-' stop in the previous piece cannot mark this one
                // as a range.
                char lastChar = '\x00';
                int index = 0;
				DicomDateTime dr = new DicomDateTime();
				dr.FmtString = m_FmtString;
				// Added before its ends are parsed; because dr is a reference, the assignments
				// below show up in the list.
				m_Items.Add(dr);
				// ReSharper disable AccessToModifiedClosure
				dr.Start = ReadSingleDate(splitString, ref index, ref lastChar);
				dr.End = null;
				// Only a stop on '-' makes a range. The second read runs from just past that '-'
				// to the end of the piece, so "S-" gets its end parsed from an empty string.
				if (lastChar == '-')
				{
					dr.IsARange = true;
					dr.End = ReadSingleDate(splitString, ref index, ref lastChar);
				}

			// ReSharper restore AccessToModifiedClosure
			}

			dicomReader.BytesSinceCheckpoint(st);
		}
        /// <summary>
        /// Joins values with backslashes and adds one space byte when the text length is odd,
        /// matching what DataLength counts.
        /// </summary>
        public override void WriteData(IDicomStreamWriter dicomWriter)
        {
            int count = Count;
            StringBuilder allData = new StringBuilder();
            for (int ix = 0; ix < count; ix++)
            {
                string dtData = GetDateTimeString((DicomDateTime)m_Items[ix]);
                allData.Append(dtData);
                if (ix < (count - 1))
                    allData.Append('\\');
            }
            dicomWriter.PutString(allData.ToString());
            if ((allData.Length & 0x1) != 0)
                dicomWriter.PutByte(0x20);
        }

        /// <summary>
        /// Reads the header, then builds one item per child node, each given this element's format
        /// string; existing values are discarded.
        /// </summary>
        public override void ReadDataXml(XmlNode e, int count)
        {
            ReadDataHeaderXml(e, count);
            m_Items.Clear();
            if (e.ChildNodes == null)
                return;
            foreach (XmlNode node in e.ChildNodes)
            {
                DicomDateTime dt = new DicomDateTime();
                dt.FmtString = m_FmtString;
                dt.ReadDataXml(node);
                m_Items.Add(dt);
            }
        }

        /// <summary>
        /// Writes the header element and appends one child element per value, in list order.
        /// </summary>
        public override void WriteXml(XmlDocument doc, XmlElement parent)
        {
            int count = Count;
            XmlElement node = WriteXmlHeader(doc, parent);
            for (int ix = 0; ix < count; ix++)
            {
                DicomDateTime dt = (DicomDateTime)m_Items[ix];
                node.AppendChild(dt.WriteXml(doc));
            }
        }

        /// <summary>
        /// Only DA, DT and TM are produced; any other type returns null. Count is set first because
        /// the indexer cannot grow the list. The blank items it creates are then replaced by this
        /// element's own DicomDateTime objects, which both elements then share.
        /// </summary>
        public override DataElementBase ConvertTo(Type dataElementType)
        {
            BaseDateTime dataElem = null;
            if (dataElementType == typeof(DA))
                dataElem = new DA(Tag);
            else if (dataElementType == typeof(DT))
                dataElem = new DT(Tag);
            else if (dataElementType == typeof(TM))
                dataElem = new TM(Tag);

            if (dataElem == null)
                return null;

            dataElem.Count = Count;
            for (int ix = 0; ix < Count; ix++)
                dataElem[ix] = this[ix];

            return dataElem;
        }

        /// <summary>
        /// Reads exactly len characters from index as a decimal number, treats a space like '0',
        /// and advances index by len. It returns -1 without moving index when fewer than len
        /// characters remain, and throws ApplicationException on any other character. For "2 5"
        /// with len 3: 0*10+2 = 2, 2*10+0 = 20, 20*10+5 = 205.
        /// </summary>
        protected int ParseInt(ref String inputStr, ref int index, int len)
        {
            if ((inputStr.Length - index) < len)
                return (-1);
            int val = 0;
            while (len > 0)
            {
                val *= 10;
                switch (inputStr[index])
                {
                    case ' ': case '0':
                        break;
                    case '1':
                        val += 1;
                        break;
                    case '2':
                        val += 2;
                        break;
                    case '3':
                        val += 3;
                        break;
                    case '4':
                        val += 4;
                        break;
                    case '5':
                        val += 5;
                        break;
                    case '6':
                        val += 6;
                        break;
                    case '7':
                        val += 7;
                        break;
                    case '8':
                        val += 8;
                        break;
                    case '9':
                        val += 9;
                        break;
                    default:
                        throw new System.ApplicationException("Invalid date-time value");
                }
                index++;
                len--;
            }
            return val;
        }

        #endregion

        #region Enumerator

        // Expose the enumeration functionality

        public class Enumerator
        {
            /// <summary>
            /// Starts at -1 so the first MoveNext lands on item 0, as foreach expects.
            /// </summary>
            int nIndex;
            BaseDateTime m_DataElem;

            public Enumerator(BaseDateTime dataElem)
            {
                m_DataElem = dataElem;
                nIndex = -1;
            }
            public bool MoveNext()
            {
                nIndex++;
                return (nIndex < m_DataElem.m_Items.Count);
            }
            /// <summary>
            /// Reads the live list; reading it before MoveNext, or after MoveNext returned false,
            /// throws from ArrayList.
            /// </summary>
            public DicomDateTime Current
            {
                get
                {
                    return (DicomDateTime)(m_DataElem.m_Items[nIndex]);
                }
            }
        }
        /// <summary>
        /// Lets foreach walk the values as DicomDateTime without casts.
        /// </summary>
        public Enumerator GetEnumerator()
        {
            return new Enumerator(this);
        }
        #endregion Enumerator
    } // Class BaseDateTime
}
