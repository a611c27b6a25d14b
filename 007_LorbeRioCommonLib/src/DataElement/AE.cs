namespace LorbeRio.Common.Lib.DataElement
{
    /// <summary>
    /// AE DICOM data value representation class
    /// </summary>
    public sealed class AE : BaseVarStr
    {
        /// <summary>
        /// Acceptable characters
        /// </summary>
        private const string AcceptableChars = null;

        /// <summary>
        /// Maximum length of an AE string
        /// </summary>
        private const uint MaxAEStringLength = 16u;

        /// <summary>
        /// Values are capped at 16 characters and trimmed on both sides.
        /// </summary>
        public AE(DicomTag tag) : base(tag, VR.AE, MaxAEStringLength, TrimTypes.All, 32, null)
		{
		}

        public AE(DicomTag tag, string val)
            : base(tag, VR.AE, MaxAEStringLength, TrimTypes.All, 32, null)
        {
            // The count is set to one before the value is stored, so index 0 exists.
            Count = 1;
            this[0] = val;
        }

        /// <summary>
        /// Copies values between data elements
        /// </summary>
        /// <param name="to"></param>
        public AE CopyTo(AE to)
        {
            base.CopyTo(to);
            return to;
        }

        /// <summary>
        /// Copies the data value representation object
        /// </summary>
        /// <returns></returns>
        public override DataElementBase Copy()
        {
            // The copy keeps the same tag and carries only what the base copy transfers.
            return CopyTo( new AE( Tag ));
        }
    }
}
