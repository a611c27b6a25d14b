/*
 * Converts pixel data stored as consecutive colour planes into interleaved samples, masking each
 * value and, in some overloads, shifting it right first. Every method splits inCount into inCount
 * / colorPlanes samples per plane. It reads the input pointer straight through the planes in order
 * and writes plane p to output offsets p, p + colorPlanes, p + 2·colorPlanes and so on. The
 * overloads differ only in element width (bytes to bytes, 16-bit words to bytes, or words to
 * words) and in whether a shift is applied. Callers must supply buffers of at least (inCount /
 * colorPlanes) × colorPlanes elements on each side.
 */
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Versioning;
using System.Security;
using System.Security.Permissions;

internal static class PlanarPixels
{
    /// <summary>
    /// With three planes and inCount 6, input R0 R1 G0 G1 B0 B1 becomes R0 G0 B0 R1 G1 B1; each
    /// byte is shifted before masking, so 0xB4 with shift 4 and mask 0x0F gives 0x0B.
    /// </summary>
    internal unsafe static void InterleaveBytePlanes(byte* inPtr, int inCount, int colorPlanes, byte* outBasePtr, int mask, int rightShift)
    {
        int plane = 0;
        // A colorPlanes of zero or less writes nothing and avoids a division by zero.
        if (0 < colorPlanes)
        {
            // Leftover samples are dropped: inCount 7 over 3 planes gives 2 per plane, and the
            // seventh input byte is never read.
            int perPlane = inCount / colorPlanes;
            do
            {
                // Output for this plane starts at its own offset and steps by colorPlanes, leaving
                // the gaps for the other planes' samples.
                byte* outPtr = outBasePtr + plane;
                if (0 < perPlane)
                {
                    // Only the low 8 bits of mask take effect.
                    byte shift = (byte)rightShift;
                    byte byteMask = (byte)mask;
                    uint remaining = (uint)perPlane;
                    do
                    {
                        *outPtr = (byte)(*inPtr >> shift & byteMask);
                        outPtr += colorPlanes;
                        inPtr += 1;
                        remaining -= 1;
                    }
                    while (remaining > 0);
                }
                plane++;
            }
            while (plane < colorPlanes);
        }
    }

    /// <summary>
    /// Same interleaving without a shift. lastIndex counts down to 0, giving the same per-plane
    /// count as above, and is -1 when inCount is below colorPlanes, so nothing is written.
    /// </summary>
    internal unsafe static void InterleaveBytePlanes(byte* inPtr, int inCount, int colorPlanes, byte* outBasePtr, int mask)
    {
        int plane = 0;
        if (0 < colorPlanes)
        {
            int lastIndex = inCount / colorPlanes - 1;
            do
            {
                byte* outPtr = outBasePtr + plane;
                int i = lastIndex;
                if (i >= 0)
                {
                    byte byteMask = (byte)mask;
                    do
                    {
                        *outPtr = (byte)(*inPtr & byteMask);
                        outPtr += colorPlanes;
                        inPtr += 1;
                        i--;
                    }
                    while (i >= 0);
                }
                plane++;
            }
            while (plane < colorPlanes);
        }
    }

    /// <summary>
    /// Shifts the 16-bit sample, truncates it to a byte, then masks it: 0x0ABC with shift 4 becomes
    /// 0xAB, and mask 0x0F then gives 0x0B.
    /// </summary>
    internal unsafe static void InterleaveWordToBytePlanes(ushort* inPtr, int inCount, int colorPlanes, byte* outBasePtr, int mask, int rightShift)
    {
        int plane = 0;
        if (0 < colorPlanes)
        {
            int perPlane = inCount / colorPlanes;
            do
            {
                byte* outPtr = outBasePtr + plane;
                if (0 < perPlane)
                {
                    ushort shift = (ushort)rightShift;
                    byte byteMask = (byte)mask;
                    uint remaining = (uint)perPlane;
                    do
                    {
                        *outPtr = (byte)((byte)(*inPtr >> shift) & byteMask);
                        outPtr += colorPlanes;
                        inPtr += 1;
                        remaining -= 1;
                    }
                    while (remaining > 0);
                }
                plane++;
            }
            while (plane < colorPlanes);
        }
    }

    /// <summary>
    /// Masks the whole word and then keeps only the low byte, so high bits never reach the output:
    /// 0x1234 with mask 0xFFFF yields 0x34.
    /// </summary>
    internal unsafe static void InterleaveWordToBytePlanes(ushort* inPtr, int inCount, int colorPlanes, byte* outBasePtr, int mask)
    {
        int plane = 0;
        if (0 < colorPlanes)
        {
            int lastIndex = inCount / colorPlanes - 1;
            do
            {
                byte* outPtr = outBasePtr + plane;
                int i = lastIndex;
                if (i >= 0)
                {
                    do
                    {
                        *outPtr = (byte)(*inPtr & mask);
                        outPtr += colorPlanes;
                        inPtr += 1;
                        i--;
                    }
                    while (i >= 0);
                }
                plane++;
            }
            while (plane < colorPlanes);
        }
    }

    /// <summary>
    /// Word-to-word version that walks a plane-start pointer and a down-counting plane counter. The
    /// mask is cut to 16 bits and applied after the shift.
    /// </summary>
    internal unsafe static void InterleaveWordPlanes(ushort* inPtr, int inCount, int colorPlanes, ushort* outBasePtr, int mask, int rightShift)
    {
        if (0 < colorPlanes)
        {
            int perPlane = inCount / colorPlanes;
            ushort* planeStart = outBasePtr;
            int planesLeft = colorPlanes;
            do
            {
                ushort* outPtr = planeStart;
                if (0 < perPlane)
                {
                    ushort shift = (ushort)rightShift;
                    ushort wordMask = (ushort)mask;
                    uint remaining = (uint)perPlane;
                    do
                    {
                        *outPtr = (ushort)(*inPtr >> shift & wordMask);
                        outPtr += colorPlanes;
                        inPtr += 1;
                        remaining -= 1;
                    }
                    while (remaining > 0);
                }
                planeStart += 1;
                planesLeft--;
            }
            while (planesLeft > 0);
        }
    }

    /// <summary>
    /// Unshifted word-to-word copy; each output word is the input word ANDed with the low 16 bits
    /// of mask.
    /// </summary>
    internal unsafe static void InterleaveWordPlanes(ushort* inPtr, int inCount, int colorPlanes, ushort* outBasePtr, int mask)
    {
        if (0 < colorPlanes)
        {
            int lastIndex = inCount / colorPlanes - 1;
            ushort* planeStart = outBasePtr;
            int planesLeft = colorPlanes;
            do
            {
                ushort* outPtr = planeStart;
                int i = lastIndex;
                if (i >= 0)
                {
                    ushort wordMask = (ushort)mask;
                    do
                    {
                        *outPtr = (ushort)(*inPtr & wordMask);
                        outPtr += colorPlanes;
                        inPtr += 1;
                        i--;
                    }
                    while (i >= 0);
                }
                planeStart += 1;
                planesLeft--;
            }
            while (planesLeft > 0);
        }
    }
}
