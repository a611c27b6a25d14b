using System;
using System.Collections.Generic;

using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib.Exceptions;

namespace LorbeRio.Common.Lib.DataElement
{
    /// <summary>
    /// Short-String Value Representation (VR)
    /// </summary>
    public sealed class SH : BaseVarStr
    {
        private const string AcceptableChars = null;

        private const uint MaxSHStringLength = 16; // PS 3.5 - Table 6.2-1

        /// <summary>
        /// Init Constructor. Feed it a tag plz.
        /// </summary>
        /// <param name="tag"></param>
        public SH(DicomTag tag)
            : base(tag, VR.SH, MaxSHStringLength, TrimTypes.All, (int) MaxSHStringLength*2)
        {
        }

        /// <summary>
        /// Init Constructor. Feed it a tag plz and a value.
        /// </summary>
        /// <param name="tag"></param>
        public SH(DicomTag tag, string val) :
            base(tag, VR.SH, MaxSHStringLength, TrimTypes.All, (int) MaxSHStringLength*2)
        {
            // One slot is allocated before the value is stored at index 0.
            Count = 1;
            this[0] = val;
        }

        // -------------------------------------------------------------
        /***************************************************************
	     * Functions implementation IDicomElement
	     **************************************************************/
        /// <summary>
        /// Copies the contents of this element to the output <paramref name="to">object</paramref>.
        /// </summary>
        /// <param name="to"></param>
        /// <returns></returns>
        public SH CopyTo(SH to)
        {
            // SH declares only constants, so base.CopyTo carries all of its state.
            base.CopyTo(to);
            return to;
        }

        /// <summary>
        /// Creates a deep copy of this object.
        /// </summary>
        /// <returns>A deep copy of this object.</returns>
        public override DataElementBase Copy()
        {
            // A fresh SH with the same tag keeps the result's type and the limits passed to the
            // base constructor, where the last one is 16 * 2 = 32.
            return CopyTo(new SH(Tag));
        }
    }
}
