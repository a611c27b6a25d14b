using System;
using System.IO;

namespace LorbeRio.Common.Lib.Misc
{
    /// <summary>
    /// Implements the StreamData interface, constructed with the Memory innards mixed in.
    /// </summary>
    public class StreamDataMemory : StreamDataReference
    {
        private const long MaxLength = 543129;

        /// <summary>
        /// standard constructor
        /// </summary>
        public StreamDataMemory()
        {
        }

        /// <summary>
        /// constructor with a builtin buffer size
        /// </summary>
        public StreamDataMemory(long length)
        {
            SetData(length);
        }

        /// <summary>
        /// Constructor with exisiting byte array
        /// </summary>
        /// <param name="data"></param>
        public StreamDataMemory(byte[] data)
        {
            SetData(data);
        }

        /// <summary>
        /// Set the data from an existing byte array
        /// </summary>
        /// <param name="data"></param>
        public void SetData(byte[] data)
        {
            Stream ms = new MemoryStream(data);
            // This path hands the base a stream over the caller's array directly; it skips the
            // MaxLength check and the copy made by the override.
            base.SetData(ms, 0, data.Length);
        }

        /// <summary>
        /// implement the StreamData::SetData(Stream s, long startOffset, long length)
        /// interface
        /// </summary>
        /// <param name="s"></param>
        /// <param name="startOffset"></param>
        /// <param name="length"></param>
        public override void SetData(Stream s, long startOffset, long length)
        {
            // Checked before any copy, so an oversized request fails with nothing changed.
            if (length > MaxLength)
                throw new ApplicationException("Maximum length exceeded");

            // The data is copied into a fresh MemoryStream whose contents start at 0, so the base
            // is always given offset 0 rather than the caller's startOffset.
            Stream ms = new MemoryStream();
            CopyData(s, ms, startOffset, length);
            base.SetData(ms, 0, length);
        }

        /// <summary>
        /// set the data with a pre-build byte stream
        /// </summary>
        /// <param name="length"></param>
        public void SetData(long length)
        {
            if (length > MaxLength)
                throw new ApplicationException("Maximum length exceeded");

            // The length can be cast to int safely because the MaxLength check comes first.
            Stream ms = new MemoryStream((int)length);
            SetData(ms, 0, length);
        }
    }
}
