using System;
using LorbeRio.Common.DcmJpegAsm;
using Xunit;

namespace Reviewer.Tests
{
    // JPEG and RLE pixel data through 002's codec classes (DCMTK behind the native glue).
    public unsafe class Part005JpegTests
    {
        const ushort Cols = 64, Rows = 48;

        // A frame of little-endian samples, colour by pixel: a smooth ramp plus a small
        // pattern, below 2^bits.
        static byte[] Frame(int bits, int samples, bool smooth)
        {
            int bytes = bits > 8 ? 2 : 1, max = (1 << bits) - 1;
            byte[] frame = new byte[Cols * Rows * samples * bytes];
            for (int i = 0; i < Cols * Rows * samples; i++)
            {
                int x = i / samples % Cols, y = i / samples / Cols, s = i % samples;
                int v = (x + y + s * 20) * max / (Cols + Rows + 40) + (smooth ? 0 : (x * 7 + y * 3) % 16);
                frame[i * bytes] = (byte)v;
                if (bytes == 2) frame[i * bytes + 1] = (byte)(v >> 8);
            }
            return frame;
        }

        static int Sample(byte[] frame, int i, int bits)
        {
            return bits > 8 ? frame[2 * i] | frame[2 * i + 1] << 8 : frame[i];
        }

        static byte[] Encode(Compress encoder, byte[] frame, int capacity = 0)
        {
            byte[] jpeg = new byte[capacity > 0 ? capacity : frame.Length];
            uint length = 0;
            using (encoder)
                fixed (byte* src = frame, dst = jpeg)
                    encoder.CompressFrame(dst, (uint)jpeg.Length, src, (uint)frame.Length, &length);
            Array.Resize(ref jpeg, (int)length);
            return jpeg;
        }

        static byte[] Decode(Decompress decoder, byte[] jpeg, int size, bool isYBR = false)
        {
            byte[] frame = new byte[size];
            using (decoder)
                fixed (byte* src = jpeg, dst = frame)
                    decoder.DecompressFrame(src, (uint)jpeg.Length, dst, (uint)size, false, isYBR);
            return frame;
        }

        static int BitDepth(byte[] jpeg)
        {
            fixed (byte* p = jpeg)
                return DcmJpegBase.scanJpegDataForBitDepth(p, (uint)jpeg.Length);
        }

        static void AssertClose(byte[] expected, byte[] actual, int bits, int tolerance)
        {
            Assert.Equal(expected.Length, actual.Length);
            int worst = 0;
            for (int i = 0; i < expected.Length / (bits > 8 ? 2 : 1); i++)
                worst = Math.Max(worst, Math.Abs(Sample(expected, i, bits) - Sample(actual, i, bits)));
            Assert.InRange(worst, 0, tolerance);
        }

        const Compress.PInterpretations Mono = Compress.PInterpretations.Monochrome2, Rgb = Compress.PInterpretations.RGB;

        [Fact]
        public void Lossless8BitRoundTripIsExact()
        {
            byte[] frame = Frame(8, 1, false);
            byte[] jpeg = Encode(new CompressLossless8Bit(Mono, Mono, Cols, Rows, 1), frame);
            Assert.Equal(8, BitDepth(jpeg));
            Assert.Equal(frame, Decode(new DecompressLossless8Bit(false), jpeg, frame.Length));
        }

        [Fact]
        public void Lossless12BitRoundTripIsExact()
        {
            byte[] frame = Frame(12, 1, false);
            byte[] jpeg = Encode(new CompressLossless12Bit(Mono, Mono, Cols, Rows, 1), frame);
            Assert.Equal(12, BitDepth(jpeg));
            Assert.Equal(frame, Decode(new DecompressLossless12Bit(false), jpeg, frame.Length));
        }

        [Fact]
        public void LosslessSV1_16BitRoundTripIsExact()
        {
            byte[] frame = Frame(16, 1, false);
            byte[] jpeg = Encode(new CompressLosslessSV116Bit(Mono, Mono, Cols, Rows, 1), frame);
            Assert.Equal(16, BitDepth(jpeg));
            Assert.Equal(frame, Decode(new DecompressLosslessSV116Bit(false), jpeg, frame.Length));
        }

        [Fact]
        public void LosslessRgbRoundTripIsExact()
        {
            byte[] frame = Frame(8, 3, false);
            byte[] jpeg = Encode(new CompressLosslessSV18Bit(Rgb, Rgb, Cols, Rows, 3), frame);
            Assert.Equal(frame, Decode(new DecompressLosslessSV18Bit(false), jpeg, frame.Length));
        }

        [Fact]
        public void BaselineRgbAsYbr422ComesBackAsRgbWithinTolerance()
        {
            byte[] frame = Frame(8, 3, true);
            byte[] jpeg = Encode(new CompressBaseline8Bit(Rgb, Compress.PInterpretations.YBR_Full_422, Cols, Rows, 3), frame);
            Assert.Equal(8, BitDepth(jpeg));
            AssertClose(frame, Decode(new DecompressBaseline8Bit(true), jpeg, frame.Length), 8, 8);
        }

        [Fact]
        public void Extended12BitWithinTolerance()
        {
            byte[] frame = Frame(12, 1, true);
            byte[] jpeg = Encode(new CompressExtended12Bit(Mono, Mono, Cols, Rows, 1), frame);
            Assert.Equal(12, BitDepth(jpeg));
            AssertClose(frame, Decode(new DecompressExtended12Bit(false), jpeg, frame.Length), 12, 64);
        }

        [Fact]
        public void CorruptJpegThrows()
        {
            byte[] frame = Frame(8, 1, false);
            byte[] jpeg = Encode(new CompressLossless8Bit(Mono, Mono, Cols, Rows, 1), frame);
            Array.Resize(ref jpeg, jpeg.Length / 2);
            Assert.Throws<ApplicationException>(() => Decode(new DecompressLossless8Bit(false), jpeg, frame.Length));
            Assert.Equal(0, BitDepth(new byte[] { 0xff, 0xd8, 0x12, 0x34, 0x56, 0x78 }));
        }

        [Fact]
        public void TooSmallOutputBufferThrows()
        {
            byte[] frame = Frame(8, 1, false);
            Assert.Throws<ApplicationException>(() => Encode(new CompressLossless8Bit(Mono, Mono, Cols, Rows, 1), frame, 100));
        }

        // A DICOM RLE frame: header, then per byte plane (most significant first) a literal run
        // and a replicate run.
        static byte[] Rle(byte[][] planes)
        {
            var data = new System.Collections.Generic.List<byte>(new byte[64]);
            byte[] header = new byte[64];
            BitConverter.GetBytes(planes.Length).CopyTo(header, 0);
            for (int s = 0; s < planes.Length; s++)
            {
                BitConverter.GetBytes(data.Count).CopyTo(header, 4 + 4 * s);
                int n = planes[s].Length;
                data.Add(1);                               // literal run of 2
                data.Add(planes[s][0]);
                data.Add(planes[s][1]);
                for (int i = 2; i < n; i += 128)            // the rest as replicate runs
                {
                    data.Add((byte)(257 - Math.Min(128, n - i)));
                    data.Add(planes[s][i]);
                }
            }
            byte[] frame = data.ToArray();
            header.CopyTo(frame, 0);
            return frame;
        }

        static byte[] DecodeRle(byte[] rle, int size)
        {
            byte[] frame = new byte[size];
            using (DecompressRLE decoder = new DecompressRLE())
                fixed (byte* src = rle, dst = frame)
                    decoder.DecompressFrame(src, (uint)rle.Length, dst, (uint)size, false);
            return frame;
        }

        [Fact]
        public void Rle16BitRgbDecodesToPlanarLittleEndian()
        {
            int pixels = 300;
            byte[][] planes = new byte[6][];
            for (int s = 0; s < 6; s++)
            {
                planes[s] = new byte[pixels];
                for (int p = 0; p < pixels; p++) planes[s][p] = (byte)(s * 16 + (p < 2 ? p : 5));
            }
            byte[] rle = Rle(planes), frame = DecodeRle(rle, pixels * 6);
            // sample 1 (green) of pixel 1: high byte from segment 2, low byte from segment 3
            Assert.Equal(planes[3][1], frame[(pixels + 1) * 2]);
            Assert.Equal(planes[2][1], frame[(pixels + 1) * 2 + 1]);
            Assert.Equal(planes[5][299], frame[(2 * pixels + 299) * 2]);

            Array.Resize(ref rle, rle.Length - 2);
            Assert.Throws<ApplicationException>(() => DecodeRle(rle, pixels * 6));
        }
    }
}
