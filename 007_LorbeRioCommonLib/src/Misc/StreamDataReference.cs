/*
 * Presents a window onto a stream that several references can share. Each reference holds a start
 * offset and an optional length over a common holder object, and the holder wraps the real stream
 * in a BufferedStream. Position, Begin seeks and SeekFromBegin are shifted by the start offset.
 * Read, Write, Flush and SetLength act directly on the shared buffered stream. CreateLink builds a
 * further window on the same holder by adding offsets, and every constructor and
 * SetData(StreamDataReference) call bumps the holder's reference count before Dispose lets it go.
 */
namespace LorbeRio.Common.Lib.Misc {
    using System;
    using System.IO;

    using LorbeRio.Common.Lib.DicomStreams;

    public class StreamDataReference : Stream, IDisposable {
        /// <summary>
        /// Creates a holder with no stream, so SetData(Stream, ...) has to run before any read,
        /// write, seek or Position call, or they dereference a null DataStream.
        /// </summary>
        public StreamDataReference() {
            m_CommonReferenceData = new StreamDataRefenceData();
            m_CommonReferenceData.IncrementReferenceCount();
        }

        /// <summary>
        /// Joins an existing holder rather than making one; startOffset is absolute within the
        /// shared stream, not relative to any other window.
        /// </summary>
        protected StreamDataReference(StreamDataRefenceData commonReferenceData, long startOffset, long length) {
            m_StartOffset = startOffset;
            m_Length = length;
            this.m_CommonReferenceData = commonReferenceData;
            m_CommonReferenceData.IncrementReferenceCount();
        }

        /// <summary>
        /// The length is captured once here, so Length keeps this value even if s later grows.
        /// </summary>
        public StreamDataReference(System.IO.Stream s) : this(s, 0, (int)s.Length) {
        }

        /// <summary>
        /// Chains to the default constructor so a holder exists before SetData assigns the stream
        /// into it.
        /// </summary>
        public StreamDataReference(System.IO.Stream s, int offset, int length) : this() {
            SetData(s, offset, length);
        }

        /// <summary>
        /// A length of -1 makes Length track the temp stream's current size, so the window grows as
        /// data is written.
        /// </summary>
        public static StreamDataReference CreateTempStream(string prefix) {
            TempStream tp = new TempStream(prefix);
            return new StreamDataReference(tp, 0, -1);
        }

        ~StreamDataReference() {
            Dispose(false);
        }

        /// <summary>
        /// Moves this reference onto s's holder, releasing its current holder first and then
        /// counting itself on the new one; offset and length are taken as given, not added to s's
        /// own offset.
        /// </summary>
        public virtual void SetData(StreamDataReference s, long startOffset, long length) {
            if (m_CommonReferenceData != null) {
                m_CommonReferenceData.DecrementReferenceCount();
                m_CommonReferenceData = null;
            }

            this.m_CommonReferenceData = s.m_CommonReferenceData;
            this.m_CommonReferenceData.IncrementReferenceCount();
            this.m_Length = length;
            this.m_StartOffset = startOffset;
        }

        /// <summary>
        /// Replaces the stream inside the current holder, so every link that shares this holder
        /// switches to s as well.
        /// </summary>
        public virtual void SetData(System.IO.Stream s, long startOffset, long length) {
            this.m_CommonReferenceData.DataStream = s;
            this.m_Length = length;
            this.m_StartOffset = startOffset;
        }

        /// <summary>
        /// Writes at the shared stream's current position; the window's length does not bound it,
        /// so position first with Position or SeekFromBegin.
        /// </summary>
        public override void Write(byte[] b, int offset, int length) {
            m_CommonReferenceData.DataStream.Write(b, offset, length);
        }

        /// <summary>
        /// Reads from the shared position with no cap at the window's end; a read can run past
        /// Length into the rest of the shared stream.
        /// </summary>
        public override int Read(byte[] b, int offset, int length) {
            return m_CommonReferenceData.DataStream.Read(b, offset, length);
        }

        public override long Seek(long offset, System.IO.SeekOrigin origin) {
            // A Begin offset is shifted by the start offset; with start 100, Seek(10, Begin) lands at
            // 110 in the shared stream.
            long target = origin == System.IO.SeekOrigin.Begin ? offset + m_StartOffset : offset;
            // The shared result is mapped back into window coordinates; Current and End offsets
            // pass unshifted, so End is measured from the end of the whole shared stream.
            return m_CommonReferenceData.DataStream.Seek(target, origin) - m_StartOffset;
        }

        /// <summary>
        /// Resizes the whole shared stream and leaves m_Length unchanged.
        /// </summary>
        public override void SetLength(long length) {
            m_CommonReferenceData.DataStream.SetLength(length);
        }

        public override void Flush() {
            m_CommonReferenceData.DataStream.Flush();
        }

        /// <summary>
        /// With start 100 and the shared stream at 150, this reads 50; setting 50 moves the shared
        /// stream back to 150.
        /// </summary>
        public override long Position {
            get {
                return m_CommonReferenceData.DataStream.Position - m_StartOffset;
            }
            set {
                m_CommonReferenceData.DataStream.Position = value + m_StartOffset;
            }
        }

        public override bool CanWrite {
            get {
                return m_CommonReferenceData.DataStream.CanWrite;
            }
        }

        public override bool CanRead {
            get {
                return m_CommonReferenceData.DataStream.CanRead;
            }
        }

        public override bool CanSeek {
            get {
                return m_CommonReferenceData.DataStream.CanSeek;
            }
        }

        /// <summary>
        /// With m_Length -1, a shared length of 500 and start 100, this gives 400; any m_Length of
        /// 0 or more is returned as is.
        /// </summary>
        public override long Length {
            get {
                if (m_Length >= 0) {
                    return m_Length;
                }

                return m_CommonReferenceData.DataStream.Length - m_StartOffset;
            }
        }

        public long StartOffset {
            get {
                return m_StartOffset;
            }
        }

        /// <summary>
        /// One instance backs every reference created from it by CreateLink or
        /// SetData(StreamDataReference), so its stream position is shared by all of them.
        /// </summary>
        protected class StreamDataRefenceData {
            public System.IO.Stream DataStream {
                get {
                    return m_BufferedStream;
                }
                set {
                    // Each assignment builds a new buffer, and all access through DataStream goes
                    // via it, so the base stream's own position can differ from the buffered one.
                    m_BufferedStream = new BufferedStream(value);
                    m_BaseStream = value;
                }
            }

            /// <summary>
            /// Only read here to tag the trace log lines.
            /// </summary>
            public string FileToDelete {
                get {
                    return m_FileToDelete;
                }
                set {
                    this.m_FileToDelete = value;
                }
            }

            public void IncrementReferenceCount() {
                if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Trace)) {
                    LorbeRio.Logger.LogMsg.Info(LogInfo.Subsystem, "IncrementReferenceCount(): {0}", FileToDelete);
                }

                m_ReferenceCount++;
            }

            public void DecrementReferenceCount() {
                if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Trace)) {
                    LorbeRio.Logger.LogMsg.Info(LogInfo.Subsystem, "DecrementReferenceCount(): {0}", FileToDelete);
                }
            }

            int m_ReferenceCount = 0;
            System.IO.BufferedStream m_BufferedStream = null;
            System.IO.Stream m_BaseStream = null;
            string m_FileToDelete = null;
        }

        /// <summary>
        /// m_Length of -1 means the window runs to the end of the shared stream.
        /// </summary>
        protected StreamDataRefenceData m_CommonReferenceData = null;
        protected long m_StartOffset = 0;
        protected long m_Length = -1;

        /// <summary>
        /// Clearing the holder means a second Dispose does not release it again; after disposal,
        /// every stream member dereferences null and throws.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (m_CommonReferenceData != null && LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Trace)) {
                LorbeRio.Logger.LogMsg.Info(LogInfo.Subsystem, "DecrementReferenceCount(): {0}", m_CommonReferenceData.FileToDelete);
            }

            if (m_CommonReferenceData != null) {
                m_CommonReferenceData.DecrementReferenceCount();
                m_CommonReferenceData = null;
            }

            if (disposing) {
                // The finalizer is only suppressed on an explicit Dispose; a finalizer run passes
                // false.
                System.GC.SuppressFinalize(this);
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Same shift as the Position setter: offset 10 with start 100 lands at 110 in the shared
        /// stream.
        /// </summary>
        public void SeekFromBegin(long offset) {
            m_CommonReferenceData.DataStream.Seek(m_StartOffset + offset, SeekOrigin.Begin);
        }

        /// <summary>
        /// Copies up to length bytes from an absolute offset in input, stopping early when input
        /// runs out; the buffer is 84992 bytes or length if smaller, so 100000 bytes move as 84992
        /// then 15008. Length 0 copies nothing; a negative length makes the buffer allocation
        /// throw.
        /// </summary>
        protected void CopyData(System.IO.Stream input, System.IO.Stream output, long startOffset, long length) {
            input.Seek(startOffset, SeekOrigin.Begin);

            int transferSize = 81920 + 3072;
            if (transferSize > length) {
                transferSize = (int)length;
            }

            byte[] buffer = new byte[transferSize];

            while (length > 0) {
                int l = buffer.Length;
                if (l > length) {
                    l = (int)length;
                }

                int n = input.Read(buffer, 0, l);
                if (n <= 0) {
                    break;
                }

                output.Write(buffer, 0, n);

                length -= n;
            }
        }

        /// <summary>
        /// Offsets add up: from a window at 100, CreateLink(20, 50) gives a window at 120 of 50
        /// bytes on the same holder, which counts one more reference.
        /// </summary>
        public StreamDataReference CreateLink(long startOffset, long length) {
            return new StreamDataReference(m_CommonReferenceData, m_StartOffset + startOffset, length);
        }

        /// <summary>
        /// Copies this window's length as stored, so -1 yields a link that is again open-ended.
        /// </summary>
        public StreamDataReference CreateLink() {
            return CreateLink(0, m_Length);
        }
    }
}
