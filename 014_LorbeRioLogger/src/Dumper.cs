using System;
using System.Drawing;

namespace LorbeRio.Logger
{
    /// <summary>
    /// Saves a stream of text to a text file, and assumes it has the
    /// full ownership of the output stream
    /// </summary>
    public class Dumper : IDisposable
    {
        /// <summary>
        /// This counter is shared by every instance and gives files their creation order. Only the
        /// file-name constructor advances it.
        /// </summary>
        private static int m_NextFileNumber;
        private System.IO.StreamWriter m_OutputFile;
        private string m_BaseFilePath;
        private bool m_CloseFile;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:Dumper"/> class.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        public Dumper(string fileName)
        {
            // For example, counter 7 and fileName "scan" give c:\Temp\0007-scan. "D04" is a
            // minimum width, so numbers above 9999 print more digits.
            m_BaseFilePath = string.Format(
                @"c:\Temp\{0}-{1}", 
                m_NextFileNumber.ToString("D04"), fileName);
            string OutputFileName = m_BaseFilePath + ".txt";
            // The counter is incremented after the path is built, so the first file is numbered
            // 0000.
            m_NextFileNumber++;
            m_OutputFile = new System.IO.StreamWriter(OutputFileName);
            m_CloseFile = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:Dumper"/> class.
        /// </summary>
        /// <param name="s">The stream.</param>
        public Dumper(System.IO.Stream s)
        {
            // A dumper built on a caller's stream leaves m_CloseFile false, so Dispose neither
            // flushes nor closes it and the caller keeps ownership. In this mode text reaches the
            // stream only when a Dump overload flushes.
            m_OutputFile = new System.IO.StreamWriter(s);
        }

        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations before the
        /// <see cref="T:Dumper"/> is reclaimed by garbage collection.
        /// </summary>
        ~Dumper()
        {
            Dispose(false);
        }

        #region IDisposable Members
        ///<summary>
        /// Performs application-defined tasks associated with freeing,
        /// releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // this object is being cleaned up by the Garbage Collector so 
            // we no longer need the destructor looking at it.
            GC.SuppressFinalize(this);
            Dispose(true);
        }

        private void Dispose(bool disposing)
        {
            // Clearing the writer makes a second Dispose do nothing. The finalizer leaves the
            // writer alone. After Dispose the writing methods cannot be used.
            if (disposing && m_CloseFile && m_OutputFile != null)
            {
                m_OutputFile.Flush();
                m_OutputFile.Close();
                m_OutputFile = null;
            }
        }
        #endregion

        /// <summary>
        /// Writes the info.
        /// </summary>
        /// <param name="format">The format.</param>
        /// <param name="pms">The PMS.</param>
        public void WriteText(string format, params string[] pms)
        {
            // The arguments are strings, so callers must convert numbers first. A placeholder
            // index past the end of pms throws FormatException.
            string Line = string.Format(format, pms);
            m_OutputFile.Write(Line);
        }

        /// <summary>
        /// Writes the info.
        /// </summary>
        /// <param name="format">The format.</param>
        /// <param name="pms">The PMS.</param>
        public void WriteTextLine(string format, params string[] pms)
        {
            string Line = string.Format(format, pms);
            m_OutputFile.WriteLine(Line);
        }

        /// <summary>
        /// Dumps the specified data.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="start">The start.</param>
        /// <param name="count">The count.</param>
        /// <param name="pixelOffset">The pixel offset.</param>
        public unsafe void Dump(int* data, int start, int count, int pixelOffset)
        {
            // Each row has the starting element index in 8 hex digits, then up to 16 values. The
            // last row holds the remainder, so count 40 gives rows of 16, 16 and 8. A count of
            // zero or less writes nothing.
            while (count > 0)
            {
                m_OutputFile.Write(
                    string.Format("{0}. ", start.ToString("X08")));
                int Limit = count;
                if (Limit > 16)
                {
                    Limit = 16;
                }

                for (int i = 0; i < Limit; i++)
                {
                    // start indexes from the pointer passed in, and nothing checks it against the
                    // buffer's length.
                    int v = data[start] + pixelOffset;
                    string Sign = " ";
                    // Dump the sign separately because the pixel offset 
                    // could be -ve so we don't want to see too positive
                    // 0xFFFFF800 values which really represent -2048.
                    // better to see -0000800 in that case.
                    if (v < 0)
                    {
                        v = -v;
                        Sign = "-";
                    }
                    // Each value takes ten characters: a sign, eight digits and a space. For
                    // example, -2048 prints "-00000800 " and 255 prints " 000000FF ".
                    m_OutputFile.Write(
                        $"{Sign}{v.ToString("X08")} ");
                    start++;
                }
                m_OutputFile.WriteLine("");
                count -= Limit;
            }
            // Flushing after every dump makes the text visible even if the dumper is never
            // disposed.
            m_OutputFile.Flush();
        }

        /// <summary>
        /// Dumps the specified data.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="start">The start.</param>
        /// <param name="count">The count.</param>
        /// <param name="pixelOffset">The pixel offset.</param>
        public unsafe void Dump(int[] data, int start, int count, int pixelOffset)
        {
            // The fixed statement pins the array so the garbage collector cannot move it while the
            // pointer is in use. Taking &data[0] throws IndexOutOfRangeException on an empty
            // array, even when count is zero.
            fixed (int* pData = &data[0])
            {
                Dump(pData, start, count, pixelOffset);
            }
        }

        /// <summary>
        /// Dumps the specified data.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="pixelOffset">The pixel offset.</param>
        public void Dump(int[] data, int pixelOffset)
        {
            Dump(data, 0, data.Length, pixelOffset);
        }

        /// <summary>
        /// Dumps the specified data.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="start">The start.</param>
        /// <param name="count">The count.</param>
        /// <param name="pixelOffset">The pixel offset.</param>
        public unsafe void Dump(short* data, int start, int count, int pixelOffset)
        {
            while (count > 0)
            {
                m_OutputFile.Write(
                    string.Format("{0}. ", start.ToString("X08")));
                int Limit = count;
                if (Limit > 16)
                {
                    Limit = 16;
                }

                for (int i = 0; i < Limit; i++)
                {
                    int v = data[start] + pixelOffset;
                    string Sign = " ";
                    // Dump the sign separately because the pixel offset 
                    // could be -ve so we don't want to see too positive
                    // 0xFFFFF800 values which really represent -2048.
                    // better to see -0000800 in that case.
                    if (v < 0)
                    {
                        v = -v;
                        Sign = "-";
                    }
                    m_OutputFile.Write(
                        $"{Sign}{v.ToString("X04")} ");
                    start++;
                }
                m_OutputFile.WriteLine("");
                count -= Limit;
            }
            m_OutputFile.Flush();
        }

        /// <summary>
        /// Dumps the specified data.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="start">The start.</param>
        /// <param name="count">The count.</param>
        /// <param name="pixelOffset">The pixel offset.</param>
        public unsafe void Dump(short[] data, int start, int count, int pixelOffset)
        {
            fixed (short* pData = &data[0])
            {
                Dump(pData, start, count, pixelOffset);
            }
        }

        /// <summary>
        /// Dumps the specified data.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="pixelOffset">The pixel offset.</param>
        public void Dump(short[] data, int pixelOffset)
        {
            Dump(data, 0, data.Length, pixelOffset);
        }

        /// <summary>
        /// Dumps the specified data.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="start">The start.</param>
        /// <param name="count">The count.</param>
        /// <param name="pixelOffset">The pixel offset.</param>
        public unsafe void Dump(ushort* data, int start, int count, int pixelOffset)
        {
            while (count > 0)
            {
                m_OutputFile.Write(
                    string.Format("{0}. ", start.ToString("X08")));
                int Limit = count;
                if (Limit > 16)
                {
                    Limit = 16;
                }

                for (int i = 0; i < Limit; i++)
                {
                    int v = data[start] + pixelOffset;
                    // This overload has no sign handling, so a negative result prints in two's
                    // complement. For example, 0 with offset -2048 prints FFFFF800.
                    m_OutputFile.Write(
                        $"{ v.ToString("X04")} ");
                    start++;
                }
                m_OutputFile.WriteLine("");
                count -= Limit;
            }
            m_OutputFile.Flush();
        }

        /// <summary>
        /// Dumps the specified data.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="start">The start.</param>
        /// <param name="count">The count.</param>
        /// <param name="pixelOffset">The pixel offset.</param>
        public unsafe void Dump(ushort[] data, int start, int count, int pixelOffset)
        {
            fixed (ushort* pData = &data[0])
            {
                Dump(pData, start, count, pixelOffset);
            }
        }

        /// <summary>
        /// Dumps the specified data.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="pixelOffset">The pixel offset.</param>
        public void Dump(ushort[] data, int pixelOffset)
        {
            Dump(data, 0, data.Length, pixelOffset);
        }

        /// <summary>
        /// Dumpshistogram.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="start">The start.</param>
        /// <param name="count">The count.</param>
        public unsafe void DumpHistogram(ushort* data, int start, int count)
        {
            // One bin for each of the 0x10000 possible ushort values, so any value read is a valid
            // index.
            int[] HisCounter = new int[0x10000];

            // Clear histogram
            for (int i = 0; i < HisCounter.Length; i++)
            {
                HisCounter[i] = 0;
            }

            // The pointer moves to start once here, and the loop then reads consecutive values
            // from it.
            data += start;

            // Count the number of each values
            while (count > 0)
            {
                int Val = *data++;
                HisCounter[Val] = HisCounter[Val] + 1;
                count--;
            }

            // Only non-empty bins are written, as "value. count" in hex. For example, 0x0800 seen
            // 20 times gives "0800. 14".
            for (int i = 0; i < HisCounter.Length; i++)
            {
                int H = HisCounter[i];
                if (H > 0)
                {
                    // The interpolated text becomes a format string with no arguments. It holds
                    // only hex digits and ". ", so no braces are parsed.
                    WriteTextLine(
                        $"{i.ToString("X04")}. {H.ToString("X")}");
                }
            }
        }

        /// <summary>
        /// Dumpshistogram.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="start">The start.</param>
        /// <param name="count">The count.</param>
        public unsafe void DumpHistogram(ushort[] data, int start, int count)
        {
            fixed (ushort* pData = &data[0])
            {
                DumpHistogram(pData, start, count);
            }
        }

        /// <summary>
        /// Dumpshistogram.
        /// </summary>
        /// <param name="data">The data.</param>
        public void DumpHistogram(ushort[] data)
        {
            DumpHistogram(data, 0, data.Length);
        }

        /// <summary>
        /// Dumps the specified data.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="start">The start.</param>
        /// <param name="count">The count.</param>
        /// <param name="pixelOffset">The pixel offset.</param>
        public unsafe void Dump(byte* data, int start, int count, int pixelOffset)
        {
            while (count > 0)
            {
                m_OutputFile.Write(
                    string.Format("{0}. ", start.ToString("X08")));
                int Limit = count;
                if (Limit > 16)
                {
                    Limit = 16;
                }

                for (int i = 0; i < Limit; i++)
                {
                    int v = data[start] + pixelOffset;
                    // X02 sets only a minimum width, so 0xFF with offset 1 prints "100".
                    m_OutputFile.Write(
                        $"{ v.ToString("X02")} ");
                    start++;
                }
                m_OutputFile.WriteLine("");
                count -= Limit;
            }
            m_OutputFile.Flush();
        }

        /// <summary>
        /// Dumps the byte.
        /// </summary>
        /// <param name="s">The s.</param>
        public void DumpByte(System.IO.Stream s, int pixelOffset)
        {
            DumpByte(s, 0, s.Length, pixelOffset);
        }

        /// <summary>
        /// Dumps the byte.
        /// </summary>
        /// <param name="s">The s.</param>
        /// <param name="start">The start.</param>
        /// <param name="count">The count.</param>
        /// <param name="pixelOffset">The pixel offset.</param>
        public void DumpByte(System.IO.Stream s, long start, long count, int pixelOffset)
        {
            // The caller's position is saved and restored, so the stream must be seekable and its
            // read position is left unchanged.
            long CurPos = s.Position;
            s.Seek(start, System.IO.SeekOrigin.Begin);
            byte[] a = new byte[count];
            // Read may return fewer than count bytes. Any bytes it does not fill stay zero.
            s.Read(a, 0, (int)count);
            Dump(a, 0);
            s.Seek(CurPos, System.IO.SeekOrigin.Begin);
        }

        /// <summary>
        /// Dumps the raw.
        /// </summary>
        /// <param name="s">The s.</param>
        public void DumpRaw(System.IO.Stream s)
        {
            DumpRaw(s, 0, s.Length);
        }

        /// <summary>
        /// Dumps the raw.
        /// </summary>
        /// <param name="s">The s.</param>
        /// <param name="start">The start.</param>
        /// <param name="count">The count.</param>
        public void DumpRaw(System.IO.Stream s, long start, long count)
        {
            long CurPos = s.Position;
            s.Seek(start, System.IO.SeekOrigin.Begin);
            byte[] a = new byte[count];
            s.Read(a, 0, (int)count);
            // The position is restored before the side file is written.
            s.Seek(CurPos, System.IO.SeekOrigin.Begin);

            // Save it in the file as well
            using (System.IO.Stream output = System.IO.File.Create(m_BaseFilePath + ".bin"))
            {
                output.Write(a, 0, a.Length);
                output.Flush();
                output.Close();
            }
        }

        /// <summary>
        /// Dumps the specified data.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="start">The start.</param>
        /// <param name="count">The count.</param>
        /// <param name="pixelOffset">The pixel offset.</param>
        public unsafe void Dump(byte[] data, int start, int count, int pixelOffset)
        {
            fixed (byte* pData = &data[0])
            {
                Dump(pData, start, count, pixelOffset);
            }
        }

        /// <summary>
        /// Dumps the specified data.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="pixelOffset">The pixel offset.</param>
        public void Dump(byte[] data, int pixelOffset)
        {
            Dump(data, 0, data.Length, pixelOffset);
        }

        /// <summary>
        /// Dumps the specified data.
        /// </summary>
        /// <param name="data">The data.</param>
        public unsafe void Dump(Bitmap data)
        {
            WriteTextLine("Pixel Format {0}", data.PixelFormat.ToString());

            // The bitmap is locked in its own pixel format, so the bytes appear in their native
            // layout with no conversion.
            System.Drawing.Imaging.BitmapData bmpData = data.LockBits(
                new Rectangle(0, 0, data.Width, data.Height),
                System.Drawing.Imaging.ImageLockMode.ReadWrite, data.PixelFormat);

            for (int line = 0; line < data.Height; line++)
            {
                // Every row is addressed from Scan0 plus line times Stride.
                byte* curPtr = (byte*)bmpData.Scan0.ToPointer();
                // Stride covers the row's padding as well as its pixels, so padding bytes are
                // dumped too. For example, a 24 bpp row 5 pixels wide holds 15 bytes but has a
                // stride of 16.
                curPtr += line * bmpData.Stride;
                // Dump the whole line
                Dump(curPtr, 0, bmpData.Stride, 0);
            }

            data.UnlockBits(bmpData);
        }
    }
}
