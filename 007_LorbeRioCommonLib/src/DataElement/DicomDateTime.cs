/*
 * Represents a DICOM date, time or date-time value, optionally a range, as one or two nested DT
 * records. Each component of a DT holds a sentinel value when it is absent. A DT renders itself in
 * the text layouts used for the TM, DA and DT value representations, converts to DateTime with
 * clamping, compares field by field under a bit mask, and round-trips through XML attributes. The
 * outer class pairs a start DT and an end DT with a range flag. Its comparison first normalizes
 * both sides by their timezone offsets, its string form joins the two ends with a hyphen, and its
 * XML form nests start, end and isarange elements.
 */
#region Using directives

using System;
using System.Text;
using System.Xml;
using LorbeRio.Common.Lib.Misc;
using LorbeRio.Common.Lib.Exceptions;

#endregion

namespace LorbeRio.Common.Lib.DataElement
{
    /// <summary>
    /// Description of DicomDateTime Element.
    /// </summary>
    public class DicomDateTime
    {
        /// <summary>
        /// Bit flags for the useBits mask of DT.CompareTo. Each flag selects one component to
        /// compare, and flags can be OR-ed together, e.g. UseHourBit | UseMinuteBit (0x0018)
        /// compares only hour and minute.
        /// </summary>
        public const ushort UseYearBit = 0x0001;
        public const ushort UseMonthBit = 0x0002;
        public const ushort UseDayBit = 0x0004;
        public const ushort UseHourBit = 0x0008;
        public const ushort UseMinuteBit = 0x0010;
        public const ushort UseSecondBit = 0x0020;
        public const ushort UseFractionSecBit = 0x0040;
        public const ushort UseOffsetBit = 0x0080;

        /// <summary>
        /// Sentinels that mark a component as absent. DT fields start at these values, and IsNull,
        /// CompareTo, Normalize, the formatters and the DateTime conversions all test against them.
        /// -1 lies below the valid range of every date and time field.
        /// </summary>
        public const short NullYear = -1;
        public const short NullMonth = -1;
        public const short NullDay = -1;
        public const short NullHour = -1;
        public const short NullMinute = -1;
        public const short NullSecond = -1;
        public const short NullFractionSec = -1;
        /// <summary>
        /// Offsets are stored as signed hhmm integers (e.g. -0500 is held as -500), because
        /// Normalize splits them by 100.
        /// </summary>
        public const short NullOffset = -24;   // Dont use -12, might become valid value

        #region DT_Element

        /// <summary>
        /// Date Time Structure
        /// </summary>
        public class DT
        {
            #region Class Members
            /// <summary>
            /// Every component starts absent, so a default-constructed DT reports IsNull.
            /// FractionSec is an int holding millionths of a second, which the formatters print as
            /// six digits.
            /// </summary>
            private short m_Year = NullYear;
            private short m_Month = NullMonth;
            private short m_Day = NullDay;
            private short m_Hour = NullHour;
            private short m_Minute = NullMinute;
            private short m_Second = NullSecond;
            private int m_FractionSec = NullFractionSec;
            private short m_Offset = NullOffset;
            #endregion

            #region Constructors
            /// <summary>
            /// Leaves all components absent. Copy and the XML readers use it as a blank target.
            /// </summary>
            public DT()
            {
            }

            /// <summary>
            /// Date-only value; time, fraction and offset remain absent.
            /// </summary>
            public DT(short year, short month, short day)
            {
                Year = year;
                Month = month;
                Day = day;
            }

            /// <summary>
            /// Date and time without fraction or offset, which stay absent.
            /// </summary>
            public DT(short year, short month, short day,
                          short hour, short minute, short second)
            {
                Year = year;
                Month = month;
                Day = day;
                Hour = hour;
                Minute = minute;
                Second = second;
            }

            /// <summary>
            /// Sets every component. Passing one of the Null constants leaves that component
            /// absent.
            /// </summary>
            public DT(short year, short month, short day,
                          short hour, short minute, short second,
                          int fractionSec, short offset)
            {
                Year = year;
                Month = month;
                Day = day;
                Hour = hour;
                Minute = minute;
                Second = second;
                Offset = offset;
                FractionSec = fractionSec;
            }

            /// <summary>
            /// Takes every component from the DateTime and sets Offset to 0, so Normalize shifts
            /// nothing; the DateTime's Kind is not consulted. Milliseconds become millionths, e.g.
            /// 250 ms gives FractionSec 250000, which HMS.F prints as .25.
            /// </summary>
            public DT(DateTime dateTime)
            {
                Year = (short)dateTime.Year;
                Month = (short)dateTime.Month;
                Day = (short)dateTime.Day;
                Hour = (short)dateTime.Hour;
                Minute = (short)dateTime.Minute;
                Second = (short)dateTime.Second;
                Offset = 0;
                FractionSec = dateTime.Millisecond * 1000;
            }
            #endregion

            #region Properties
            public short Year
            {
                get { return m_Year; }
                set { m_Year = value; }
            }

            public short Month
            {
                get { return m_Month; }
                set { m_Month = value; }
            }

            public short Day
            {
                get { return m_Day; }
                set { m_Day = value; }
            }

            public short Hour
            {
                get { return m_Hour; }
                set { m_Hour = value; }
            }

            public short Minute
            {
                get { return m_Minute; }
                set { m_Minute = value; }
            }


            public short Second
            {
                get { return m_Second; }
                set { m_Second = value; }
            }

            /// <summary>
            /// Signed hhmm, e.g. -500 for a local time five hours behind UTC, since Normalize
            /// subtracts the offset to reach UTC.
            /// </summary>
            public short Offset
            {
                get { return m_Offset; }
                set { m_Offset = value; }
            }

            /// <summary>
            /// Millionths of a second. The formatters print both 0 and the sentinel as no fraction,
            /// and CompareTo treats 0 and the sentinel as equal.
            /// </summary>
            public int FractionSec
            {
                get { return m_FractionSec; }
                set { m_FractionSec = value; }
            }

            public bool IsNull
            {
                get
                {
                    // Returns true only while every component, including FractionSec and Offset,
                    // still equals its sentinel. Setting any single field makes it false.
                    bool ret = true;

                    if (m_Year != NullYear ||
                        m_Month != NullMonth ||
                        m_Day != NullDay ||
                        m_Hour != NullHour ||
                        m_Minute != NullMinute ||
                        m_Second != NullSecond ||
                        m_FractionSec != NullFractionSec ||
                        m_Offset != NullOffset)
                    {
                        ret = false;
                    }
                    return ret;
                }
            }
            #endregion

            #region Methods

            // Normalize time and date with Timezone offset.
            public DT Normalize()
            {
                // Without an offset there is nothing to shift, so a copy is returned instead of
                // this instance. Callers can therefore always modify the result freely.
                if (Offset == NullOffset)
                {
                    return this.Copy();
                }
                // The hhmm offset splits into hours and minutes, with the sign carried into both.
                // For example, +0130 gives 1 and 30, and -0130 gives -1 and -30, so the TimeSpan
                // is -1:30.
                int hour = Offset / 100;
                int min = Offset % 100;

                TimeSpan ts = new TimeSpan(hour, min, 0);

                // Absent components are clamped to their lowest legal values here so the
                // arithmetic has a full DateTime to work on. The sentinels are put back below.
                DateTime dt = ToDateTimeUnnormalized();

                // Subtracting the offset moves local time to UTC. For example, 10:15 at +0130
                // becomes 08:45, and 22:00 at -0500 becomes 03:00 on the next day, so the date
                // components can change too.
                dt = dt - ts;

                DT newdt = new DT(dt);

                // Components that were absent stay absent, so a partial value is not turned into a
                // fabricated full one. Present components keep their shifted values.
                if (m_Year == NullYear)
                {
                    newdt.Year = NullYear;
                }
                if (m_Month == NullMonth)
                {
                    newdt.Month = NullMonth;
                }
                if (m_Day == NullDay)
                {
                    newdt.Day = NullDay;
                }
                if (m_Hour == NullHour)
                {
                    newdt.Hour = NullHour;
                }
                if (m_Minute == NullMinute)
                {
                    newdt.Minute = NullMinute;
                }
                if (m_Second == NullSecond)
                {
                    newdt.Second = NullSecond;
                }
                // ToDateTimeUnnormalized drops the fraction, so the new DT would hold 0. The
                // original fraction is copied back instead.
                if (m_FractionSec == NullFractionSec)
                {
                    newdt.FractionSec = NullFractionSec;
                }
                else
                {
                    newdt.FractionSec = m_FractionSec;
                }
                // The result carries no offset, so normalizing it again just returns an unchanged
                // copy.
                newdt.Offset = NullOffset;
                return newdt;
            }

            #region CompareTo Functions
            /// <summary>
            /// Returns true when every component selected by useBits matches b; components outside
            /// the mask are ignored, so a mask of 0 yields true. A mismatch is forgiven only when
            /// matchNullValuesFlag is set and at least one side holds the sentinel, so with the
            /// flag an absent month matches any month. Without the flag, values must be identical,
            /// sentinels included. b must not be null.
            /// </summary>
            public bool CompareTo(DT b, ushort useBits, bool matchNullValuesFlag)
            {
                if ((useBits & UseYearBit) != 0)
                {
                    if (m_Year != b.m_Year)
                    {
                        if (!matchNullValuesFlag)
                        {
                            return false;
                        }
                        else
                        {
                            if (m_Year != NullYear && b.m_Year != NullYear)
                            {
                                return false;
                            }
                        }
                    }
                }
                if ((useBits & UseMonthBit) != 0)
                {
                    if (m_Month != b.m_Month)
                    {
                        if (!matchNullValuesFlag)
                        {
                            return false;
                        }
                        else
                        {
                            if (m_Month != NullMonth && b.m_Month != NullMonth)
                            {
                                return false;
                            }
                        }
                    }
                }
                if ((useBits & UseDayBit) != 0)
                {
                    if (m_Day != b.m_Day)
                    {
                        if (!matchNullValuesFlag)
                        {
                            return false;
                        }
                        else
                        {
                            if (m_Day != NullDay && b.m_Day != NullDay)
                            {
                                return false;
                            }
                        }
                    }
                }
                if ((useBits & UseHourBit) != 0)
                {
                    if (m_Hour != b.m_Hour)
                    {
                        if (!matchNullValuesFlag)
                        {
                            return false;
                        }
                        else
                        {
                            if (m_Hour != NullHour && b.m_Hour != NullHour)
                            {
                                return false;
                            }
                        }
                    }
                }
                if ((useBits & UseMinuteBit) != 0)
                {
                    if (m_Minute != b.m_Minute)
                    {
                        if (!matchNullValuesFlag)
                        {
                            return false;
                        }
                        else
                        {
                            if (m_Minute != NullMinute && b.m_Minute != NullMinute)
                            {
                                return false;
                            }
                        }
                    }
                }
                if ((useBits & UseSecondBit) != 0)
                {
                    if (m_Second != b.m_Second)
                    {
                        if (!matchNullValuesFlag)
                        {
                            return false;
                        }
                        else
                        {
                            if (m_Second != NullSecond && b.m_Second != NullSecond)
                            {
                                return false;
                            }
                        }
                    }
                }
                if ((useBits & UseFractionSecBit) != 0)
                {
                    if (m_FractionSec != b.m_FractionSec)
                    {
                        // A fraction of 0 on one side and an absent fraction on the other count as
                        // equal even without matchNullValuesFlag, since both mean there is no
                        // sub-second part. FractionSec is the only component with this rule.
                        if (((m_FractionSec != 0) || (b.m_FractionSec != NullFractionSec)) &&
                            ((m_FractionSec != NullFractionSec) || (b.m_FractionSec != 0))
                            )
                        {
                            if (!matchNullValuesFlag)
                            {
                                return false;
                            }
                            else
                            {
                                if (m_FractionSec != NullFractionSec && b.m_FractionSec != NullFractionSec)
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }
                if ((useBits & UseOffsetBit) != 0)
                {
                    if (m_Offset != b.m_Offset)
                    {
                        if (!matchNullValuesFlag)
                        {
                            return false;
                        }
                        else
                        {
                            if (m_Offset != NullOffset && b.m_Offset != NullOffset)
                            {
                                return false;
                            }
                        }
                    }
                }
                return true;
            }
            #endregion

            #region Copy functions
            /// <summary>
            /// Overwrites every component of to, sentinels included, and returns to so calls can be
            /// chained.
            /// </summary>
            public DT CopyTo(DT to)
            {
                to.Year = this.Year;
                to.Month = this.Month;
                to.Day = this.Day;
                to.Hour = this.Hour;
                to.Minute = this.Minute;
                to.Second = this.Second;
                to.Offset = this.Offset;
                to.FractionSec = this.FractionSec;
                return to;
            }

            /// <summary>
            /// Because every component is a value type, the new DT shares nothing with this one.
            /// </summary>
            public DT Copy()
            {
                return CopyTo(new DT());
            }
            #endregion

            #region ToString Functions
            public override string ToString()
            {
                return ToString("D-M-Y h:m:s.f o");
            }

            /// <summary>
            /// Builds the text for one of the exact format keys in the switch below. The key is
            /// case sensitive, and any other string matches no case and yields an empty string.
            /// </summary>
            public string ToString(string fmt)
            {
                StringBuilder sb = new StringBuilder();
                switch (fmt)
                {
                    case "HMS.F":
                        //
                        // Special case for tag of VR "TM" where not all components need to
                        //  be populated. Only non-null components are filled.
                        //
                        if (Hour == NullHour)
                        {
                            throw new ApplicationException("Minimum required value for TM VR (Time) is the hour component. Failed to fulfill the requirement.");
                        }

                        // Components are written zero-padded without separators and stop at the
                        // first absent one, so hour 9 and minute 5 with no seconds gives 0905.
                        sb.Append(Hour.ToString("d02"));

                        if (Minute == NullMinute) break;
                        sb.Append(Minute.ToString("d02"));

                        if (Second == NullSecond) break;
                        sb.Append(Second.ToString("d02"));

                        if (FractionSec == NullFractionSec) break;
                        // A zero fraction is dropped together with its dot, so the output is
                        // 090507 rather than 090507.0.
                        if (FractionSec <= 0) break;
                        sb.Append(".");
                        // Remove trailing zeros
                        {
                            string val;
                            int slen;

                            // Padding to six digits keeps leading zeros significant before
                            // trimming: 250000 becomes 25 and 500 becomes 0005, giving .25 and
                            // .0005. The trim loop ends because FractionSec is positive here, so
                            // at least one digit is non-zero.
                            val = FractionSec.ToString("d06");
                            slen = val.Length;

                            while (val[slen - 1] == '0') --slen;
                            if (slen < val.Length)
                                val = val.Substring(0, slen);
                            sb.Append(val);
                        }
                        break;

                    case "h:m:s":
                        //
                        // Special case for tag of VR "TM" where not all components need to
                        //  be populated. Only non-null components are filled.
                        //
                        if (Hour == NullHour)
                        {
                            throw new ApplicationException("Minimum required value for TM VR (Time) is the hour component. Failed to fulfill the requirement.");
                        }
                        // Unlike HMS.F, an absent minute is written as 00 rather than ending the
                        // text at the hour.
                        sb.Append(Hour.ToString("d02") + ":");
                        if (Minute == NullMinute)
                        {
                            sb.Append("00" + ":");
                            break;
                        }
                        sb.Append(Minute.ToString("d02") + ":");
                        if (Second == NullSecond)
                        {
                            sb.Append("00");
                            break;
                        }
                        sb.Append(Second.ToString("d02"));
                        break;

                    // Dates must be complete. Components 7, 3 and 9 give the eight digits
                    // 00070309.
                    case "YMD":
                        if ((Year == NullYear) || (Month == NullMonth) || (Day == NullDay))
                        {
                            throw new ApplicationException("DA VR (Date) requires all 3 components (Year, Month, Day) to be present. One or more is missing.");
                        }

                        sb.Append(Year.ToString("d04") + Month.ToString("d02") + Day.ToString("d02"));
                        break;

                    case "Y/M/D":
                        if ((Year == NullYear) || (Month == NullMonth) || (Day == NullDay))
                        {
                            throw new ApplicationException("DA VR (Date) requires all 3 components (Year, Month, Day) to be present. One or more is missing.");
                        }

                        sb.Append(Year.ToString("d04") + "/" + Month.ToString("d02") + "/" + Day.ToString("d02"));
                        break;

                    // Combines the Y/M/D date rules with the h:m:s time rules, so both the full
                    // date and the hour are required.
                    case "Y/M/D h:m:s":
                        if ((Year == NullYear) || (Month == NullMonth) || (Day == NullDay))
                        {
                            throw new ApplicationException("DA VR (Date) requires all 3 components (Year, Month, Day) to be present. One or more is missing.");
                        }
                        sb.Append(Year.ToString("d04") + "/" + Month.ToString("d02") + "/" + Day.ToString("d02") + " ");

                        if (Hour == NullHour)
                        {
                            throw new ApplicationException("Minimum required value for TM VR (Time) is the hour component. Failed to fulfill the requirement.");
                        }
                        sb.Append(Hour.ToString("d02") + ":");
                        if (Minute == NullMinute)
                        {
                            sb.Append("00" + ":");
                            break;
                        }
                        sb.Append(Minute.ToString("d02") + ":");
                        if (Second == NullSecond)
                        {
                            sb.Append("00");
                            break;
                        }
                        sb.Append(Second.ToString("d02"));
                        break;

                    // The offset suffix is built first because the digits may stop at any absent
                    // component, and every exit path must still append it.
                    case "YMDHMS.FO":
                        StringBuilder os = new StringBuilder();

                        if (Offset != NullOffset)
                        {
                            // The sign is written separately and the magnitude is padded to four
                            // digits, so -500 becomes -0500 and 0 becomes +0000.
                            int val = Offset;
                            if (val >= 0)
                            {
                                os.Append('+');
                            }
                            else
                            {
                                os.Append('-');
                                val = -val;
                            }
                            os.Append(val.ToString("d04"));
                        }

                        // Only the year is mandatory. For example, a value with the year set,
                        // month absent and offset 100 yields the four year digits followed by
                        // +0100.
                        if (Year == NullYear)
                        {
                            throw new ApplicationException("Minimum required value for DT VR (Time) is the Year component. Failed to fulfill the requirement.");
                        }

                        sb.Append(Year.ToString("d04"));

                        if (Month == NullMonth)
                        {
                            sb.Append(os.ToString());
                            break;
                        }
                        sb.Append(Month.ToString("d02"));

                        if (Day == NullDay)
                        {
                            sb.Append(os.ToString());
                            break;
                        }
                        sb.Append(Day.ToString("d02"));

                        if (Hour == NullHour)
                        {
                            sb.Append(os.ToString());
                            break;
                        }
                        sb.Append(Hour.ToString("d02"));

                        if (Minute == NullMinute)
                        {
                            sb.Append(os.ToString());
                            break;
                        }
                        sb.Append(Minute.ToString("d02"));

                        if (Second == NullSecond)
                        {
                            sb.Append(os.ToString());
                            break;
                        }
                        sb.Append(Second.ToString("d02"));

                        // A zero or absent fraction ends the digits after the seconds, and the
                        // offset is appended directly.
                        if (FractionSec == NullFractionSec || FractionSec <= 0)
                        {
                            sb.Append(os.ToString());
                            break;
                        }
                        sb.Append(".");
                        // Remove trailing zeros
                        {
                            string val;
                            int slen;

                            // Uses the same six-digit padding and trailing-zero trim as HMS.F; the
                            // offset suffix follows the fraction digits.
                            val = FractionSec.ToString("d06");
                            slen = val.Length;

                            while (val[slen - 1] == '0') --slen;
                            if (slen < val.Length)
                                val = val.Substring(0, slen);
                            sb.Append(val);
                        }
                        sb.Append(os.ToString());
                        break;
                }
                return sb.ToString();
            }
            #endregion

            #region Conversions
            public DateTime ToDateTime()
            {
                // Normalizing first shifts the value to UTC when an offset is set; the clamping in
                // ToDateTimeUnnormalized then turns absent components into their lowest legal
                // values. For example, a year-only value gives midnight on the first day of
                // January of that year.
                DT some = this.Normalize();

                return some.ToDateTimeUnnormalized();
            }

            /// <summary>
            /// Converts to a date time without timezone normalization
            /// </summary>
            /// <returns></returns>
            public DateTime ToDateTimeUnnormalized()
            {
                // These locals are filled by the clamps below. FractionSec and Offset are not used
                // at all.
                short year = 0;
                short month = 0;
                short day = 0;
                short hour = 0;
                short minute = 0;
                short second = 0;

                // Years are held to 1753..9999, so an absent year (-1) becomes 1753 and the
                // DateTime constructor never sees an invalid year.
                year = this.Year;
                if (year < 1753)
                {
                    year = 1753;
                }
                else if (this.Year > 9999)
                {
                    year = 9999;
                }

                if (this.Month < 1)
                {
                    month = 1;
                }
                else if (this.Month > 12)
                {
                    month = 12;
                }
                else
                {
                    month = this.Month;
                }

                // The day is checked against the already-clamped year and month. So day 31 in
                // month 2 of a leap year becomes 29, and an absent day becomes 1.
                if (this.Day < 1)
                {
                    day = 1;
                }
                else if (this.Day > DateTime.DaysInMonth(year, month))
                {
                    day = (short)DateTime.DaysInMonth(year, month);
                }
                else
                {
                    day = this.Day;
                }

                // Time fields clamp to 0..23 and 0..59. An absent (-1) hour, minute or second
                // becomes 0, which is the start of the period.
                if (this.Hour < 0)
                {
                    hour = 0;
                }
                else if (this.Hour > 23)
                {
                    hour = 23;
                }
                else
                {
                    hour = this.Hour;
                }

                if (this.Minute < 0)
                {
                    minute = 0;
                }
                else if (this.Minute > 59)
                {
                    minute = 59;
                }
                else
                {
                    minute = this.Minute;
                }

                if (this.Second < 0)
                {
                    second = 0;
                }
                else if (this.Second > 59)
                {
                    second = 59;
                }
                else
                {
                    second = this.Second;
                }

                // No DateTimeKind is passed, so the result has Kind Unspecified.
                DateTime dt = new DateTime(year, month, day,
                                          hour, minute, second);
                return dt;
            }

            /// <summary>
            /// Works like ToDateTime, except that absent or out-of-range time fields round up to
            /// 23, 59 and 59. For example, a value with only hour 14 gives 14:59:59, and a date
            /// with no time gives the last second of that day. The value is normalized first, so
            /// the result is in UTC when an offset was set.
            /// </summary>
            public DateTime ToDateTimeCeiling()
            {
                short year = 0;
                short month = 0;
                short day = 0;
                short hour = 0;
                short minute = 0;
                short second = 0;

                DateTime dt;

                DT some = this.Normalize();
                //if nulls, then synthesize upper limit
                if ((some.Year == NullYear) &&
                   (some.Month == NullMonth) &&
                   (some.Day == NullDay))
                {
                    // With no date at all, the date part falls back to the earliest supported day,
                    // while the time fields below still clamp upward.
                    year = 1753;
                    month = 1;
                    day = 1;
                }
                else
                {
                    year = some.Year;
                    if (year < 1753)
                    {
                        year = 1753;
                    }
                    else if (some.Year > 9999)
                    {
                        year = 9999;
                    }

                    // An absent month is below 1 and therefore becomes January; only months above
                    // 12 become December.
                    if (some.Month < 1 || some.Month > 12)
                    {
                        if (some.Month < 1)
                        {
                            month = 1;
                        }
                        else
                        {
                            month = 12;
                        }
                    }
                    else
                    {
                        month = some.Month;
                    }

                    // An absent or too-large day becomes the last day of the chosen month, e.g.
                    // month 4 gives day 30.
                    if ((some.Day < 1) || (some.Day > DateTime.DaysInMonth(year, month)))
                    {
                        day = (short)DateTime.DaysInMonth(year, month);
                    }
                    else
                    {
                        day = some.Day;
                    }
                }//if synthesize

                // Here an absent hour gives 23, whereas ToDateTimeUnnormalized gives 0.
                if ((some.Hour < 0) || (some.Hour > 23))
                {
                    hour = 23;
                }
                else
                {
                    hour = some.Hour;
                }

                if ((some.Minute < 0) || (some.Minute > 59))
                {
                    minute = 59;
                }
                else
                {
                    minute = some.Minute;
                }

                if ((some.Second < 0) || (some.Second > 59))
                {
                    second = 59;
                }
                else
                {
                    second = some.Second;
                }

                dt = new DateTime(year, month, day,
                          hour, minute, second);

                return dt;
            }
            #endregion

            #region Read XmlMethod
            /// <summary>
            /// Read Xml node to object class
            /// </summary>
            /// <param name="data"></param>
            public void ReadDataXml(XmlNode data)
            {
                // Each attribute is read as a base-10 integer, with the component's sentinel
                // passed as the last argument. Values written by WriteXml, sentinels included,
                // therefore read back as the same numbers.
                m_Year = (short)XmlSupport.AttributeInt32Value(data, "year", 10, NullYear);
                m_Month = (short)XmlSupport.AttributeInt32Value(data, "month", 10, NullMonth);
                m_Day = (short)XmlSupport.AttributeInt32Value(data, "day", 10, NullDay);
                m_Hour = (short)XmlSupport.AttributeInt32Value(data, "hour", 10, NullHour);
                m_Minute = (short)XmlSupport.AttributeInt32Value(data, "minute", 10, NullMinute);
                m_Second = (short)XmlSupport.AttributeInt32Value(data, "second", 10, NullSecond);
                m_FractionSec = XmlSupport.AttributeInt32Value(data, "fracsec", 10, NullFractionSec);
                m_Offset = (short)XmlSupport.AttributeInt32Value(data, "offset", 10, NullOffset);
            }

            /// <summary>
            /// Write the data to an XmlElement
            /// </summary>
            /// <param name="doc"></param>
            /// <returns></returns>
            public XmlElement WriteXml(XmlDocument doc, string typeStr)
            {
                // All eight components are written as decimal attributes even when absent, e.g. an
                // absent month appears as month -1. typeStr names the element; the outer class
                // passes start or end.
                XmlElement eData = doc.CreateElement(typeStr);
                XmlAttribute ea;

                ea = doc.CreateAttribute("year");
                ea.Value = m_Year.ToString();
                eData.SetAttributeNode(ea);

                ea = doc.CreateAttribute("month");
                ea.Value = m_Month.ToString();
                eData.SetAttributeNode(ea);

                ea = doc.CreateAttribute("day");
                ea.Value = m_Day.ToString();
                eData.SetAttributeNode(ea);

                ea = doc.CreateAttribute("hour");
                ea.Value = m_Hour.ToString();
                eData.SetAttributeNode(ea);

                ea = doc.CreateAttribute("minute");
                ea.Value = m_Minute.ToString();
                eData.SetAttributeNode(ea);

                ea = doc.CreateAttribute("second");
                ea.Value = m_Second.ToString();
                eData.SetAttributeNode(ea);

                ea = doc.CreateAttribute("fracsec");
                ea.Value = m_FractionSec.ToString();
                eData.SetAttributeNode(ea);

                ea = doc.CreateAttribute("offset");
                ea.Value = m_Offset.ToString();
                eData.SetAttributeNode(ea);

                return eData;
            }
            #endregion
            #endregion
        }
        #endregion

        #region DicomDateTime Class members

        /// <summary>
        /// Format key used by the parameterless ToString. Only the FmtString property sets it;
        /// CopyTo and the XML methods do not carry it.
        /// </summary>
        private string m_FmtString;
        private bool m_IsARange; // indicates if this is a range or a single set of values
        /// <summary>
        /// Start holds the single value when the range flag is false. The single-value constructors
        /// set End to an all-absent DT.
        /// </summary>
        private DT m_Start;
        private DT m_End;
        #endregion

        #region DicomDateTime Constructors
        /// <summary>
        /// Both ends start all-absent and the range flag starts false.
        /// </summary>
        public DicomDateTime()
        {
            m_Start = new DT();
            m_End = new DT();
        }

        /// <summary>
        /// Stores start by reference, so later changes to that DT show through this object. End is
        /// blank.
        /// </summary>
        public DicomDateTime(DT start)
        {
            m_Start = start;
            m_End = new DT();
        }

        public DicomDateTime(DateTime start)
        {
            m_Start = new DT(start);
            m_End = new DT();
        }

        /// <summary>
        /// Both objects are stored by reference, and the value is marked as a range.
        /// </summary>
        public DicomDateTime(DT start, DT end)
        {
            m_Start = start;
            m_End = end;
            m_IsARange = true;
        }

        public DicomDateTime(DateTime start, DateTime end)
        {
            m_Start = new DT(start);
            m_End = new DT(end);
            m_IsARange = true;
        }

        #endregion

        #region DicomDateTime Properties
        public string FmtString
        {
            get { return m_FmtString; }
            set { m_FmtString = value; }
        }

        public bool IsARange
        {
            get { return m_IsARange; }
            set { m_IsARange = value; }
        }

        public DT Start
        {
            get { return m_Start; }
            // Null assignments are ignored, and the previous DT is kept.
            set { if (value != null) m_Start = value; }
        }

        public DT End
        {
            get { return m_End; }
            set { if (value != null) m_End = value; }
        }



        #endregion

        #region DicomDateTime Methods

        #region CompareTo Functions
        /// <summary>
        /// Normalizes both ends of both values to UTC and compares them with DT.CompareTo,
        /// returning false at the first end that fails. End is compared even for single values; two
        /// single values have all-absent ends, which match. a must not be null.
        /// </summary>
        public bool CompareTo(DicomDateTime a, ushort useBits, bool matchNullValuesFlag)
        {
            bool ret = true;
            DT ts;
            DT ta;

            ts = this.Start.Normalize();
            ta = a.Start.Normalize();

            if (!ts.CompareTo(ta, useBits, matchNullValuesFlag))
            {
                return false;
            }
            ts = this.End.Normalize();
            ta = a.End.Normalize();

            if (!ts.CompareTo(ta, useBits, matchNullValuesFlag))
            {
                ret = false;
            }

            return ret;
        }
        #endregion Compare

        #region CopyTo Functions
        /// <summary>
        /// Copies the range flag and deep copies of both ends into to, then returns to.
        /// </summary>
        public DicomDateTime CopyTo(DicomDateTime to)
        {
            to.m_IsARange = m_IsARange;
            to.m_Start = (DT)this.m_Start.Copy();
            to.m_End = (DT)this.m_End.Copy();
            return to;
        }

        public DicomDateTime Copy()
        {
            return CopyTo(new DicomDateTime());
        }
        #endregion

        #region ToString Functions
        /// <summary>
        /// Produces text only if FmtString matches one of DT's format keys.
        /// </summary>
        public override string ToString()
        {
            return ToString(m_FmtString);
        }

        /// <summary>
        /// Renders Start, and for a range appends a hyphen and End in the same format, e.g. two
        /// HMS.F times give 0900-1730. Exceptions from formatting either end propagate to the
        /// caller.
        /// </summary>
        public string ToString(string fmtString)
        {
            string ret;

            ret = m_Start.ToString(fmtString);
            if (m_IsARange)
            {
                ret += "-";
                ret += m_End.ToString(fmtString);
            }

            return ret;
        }
        #endregion ToString
        #endregion


        #region Xml Methods
        /// <summary>
        /// Read Xml node to object class
        /// </summary>
        /// <param name="e"></param>
        public void ReadDataXml(XmlNode e)
        {
            if (e.ChildNodes == null)
                return;

            bool hasStart = false;
            bool hasEnd = false;

            // Each child node is cast to XmlElement, and only the names start, end and isarange
            // are accepted; any other name throws FormatException.
            foreach (XmlElement ec in e.ChildNodes)
            {
                switch (ec.Name)
                {
                    case "start":
                        // A start element replaces the current Start object rather than filling it
                        // in place.
                        m_Start = new DT();
                        m_Start.ReadDataXml(ec);
                        hasStart = true;
                        break;

                    case "isarange":
                        // A missing value attribute reads as false.
                        m_IsARange = XmlSupport.AttributeBoolValue(ec, "value", false);
                        break;

                    case "end":
                        m_End = new DT();
                        m_End.ReadDataXml(ec);
                        hasEnd = true;
                        break;

                    default:
                        throw new FormatException(String.Format("Bad XmlElement. Invalid name {0}",
                                                                 ec.Name));
                }
            } // foreach

            // Having both start and end forces a range regardless of any isarange element. Start
            // alone leaves whatever flag was read or already held.
            if (hasStart == true)
            {
                if (hasEnd == true)
                {
                    m_IsARange = true;
                }
            }
        }

        /// <summary>
        /// Write the data to an XmlElement
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public XmlElement WriteXml(XmlDocument doc)
        {
            // Writes a datetime element containing start, plus end and isarange with value true
            // only for ranges. This is the layout ReadDataXml accepts.
            XmlElement eData = doc.CreateElement("datetime");

            eData.AppendChild(m_Start.WriteXml(doc, "start"));

            if (m_IsARange)
            {
                eData.AppendChild(m_End.WriteXml(doc, "end"));
                XmlElement et = doc.CreateElement("isarange");
                XmlAttribute ea = doc.CreateAttribute("value");
                ea.Value = "true";
                et.SetAttributeNode(ea);
                eData.AppendChild(et);
            }
            return eData;
        }
        #endregion
    }
}
