/*
 * Abstract base for IOD modules that owns a Sequence, routes Write through the overridable
 * DoWrite, and offers a helper for splitting multi-valued strings.
 */
using System;
using System.Collections;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.Misc;

namespace LorbeRio.Common.Lib.IOD.Module
{
    public abstract class IODModuleBase : ItemBase, IReadable, IWriteable
    {
        #region ICloneable Members

        public abstract object Copy();

        #endregion ICloneable Members

        #region Properties

        public Sequence DicomMsg
        {
            get { return m_DicomMsg; }
        }

        #endregion Properties

        #region Construction and Destruction workers

        public IODModuleBase()
        {
        }

        #endregion Construction and Destruction workers

        #region Member Variables

        private Sequence m_DicomMsg = new Sequence();
        #endregion Member Variables

        #region IWriteable Members

        public void Write(Sequence outputMsg)
        {
            // The base DoWrite is empty, so a subclass that does not override it writes nothing.
            DoWrite(outputMsg);
        }

        public virtual void DoWrite(Sequence outputMsg)
        {
        }

        #endregion IWriteable Members

        #region IReadable Members

        public virtual void Read(Sequence dCmd)
        {
        }

        #endregion IReadable Members

        #region Copy

        public IODModuleBase CopyTo(IODModuleBase to)
        {
            // Only the owned sequence is copied here; fields added by subclasses are left alone.
            to.m_DicomMsg = m_DicomMsg.Copy();
            return to;
        }

        #endregion Copy

        #region Helpers

        protected internal static ArrayList DicomStringSplit(string input)
        {
            ArrayList values = new ArrayList();
            // Empty input gives an empty list rather than a list with one empty string, and null
            // input throws on the Length access.
            if (input.Length <= 0)
                return values;

            // Splits on backslash and keeps empty parts: A\B gives A and B, and a trailing
            // backslash adds an empty last value.
            string[] parts = input.Split(new char[] { '\\' });
            foreach (string part in parts)
                values.Add(part);
            return values;
        }

        #endregion Helpers
    }
}
