// Native half of LorbeRio.Common.DcmJpegAsm: thin C glue over DCMTK's dcmjpeg codec classes
// (DJCompressIJG8/12/16Bit, DJDecompressIJG8/12/16Bit, DJCodecParameter) and dcmdata's RLE
// decoder, P/Invoked by NativeMethods.cs. Built by the csproj with g++ against libdcmtk-dev.
// Each call returns NULL on success or the error text of the failing DCMTK condition.
#include "dcmtk/config/osconfig.h"
#include "dcmtk/dcmjpeg/djcparam.h"
#include "dcmtk/dcmjpeg/djeijg8.h"
#include "dcmtk/dcmjpeg/djeijg12.h"
#include "dcmtk/dcmjpeg/djeijg16.h"
#include "dcmtk/dcmjpeg/djdijg8.h"
#include "dcmtk/dcmjpeg/djdijg12.h"
#include "dcmtk/dcmjpeg/djdijg16.h"
#include "dcmtk/dcmdata/dcrledec.h"
#include <algorithm>
#include <cstring>
#include <new>
#include <string>

static thread_local std::string s_error;

static const char *fail(const char *text)
{
    s_error = text;
    return s_error.c_str();
}

static const char *result(const OFCondition &cond)
{
    return cond.good() ? NULL : fail(cond.text());
}

extern "C" {

// Raw storage for an encoder; never smaller than the largest encoder class of this DCMTK.
void *lr_new(size_t size)
{
    size_t largest = std::max(sizeof(DJCompressIJG8Bit), std::max(sizeof(DJCompressIJG12Bit), sizeof(DJCompressIJG16Bit)));
    return ::operator new(std::max(size, largest), std::nothrow);
}

void lr_delete(void *block)
{
    ::operator delete(block);
}

DJCodecParameter *lr_codec_parameter_create(int compressionColorSpace, int decompressionColorSpace, int sampleFactors)
{
    return new (std::nothrow) DJCodecParameter((E_CompressionColorSpaceConversion)compressionColorSpace,
        (E_DecompressionColorSpaceConversion)decompressionColorSpace, EUC_never, EPC_default,
        OFFalse, OFFalse, OFFalse, OFFalse, 0, 0, 0, OFTrue, (E_SubSampling)sampleFactors);
}

void lr_codec_parameter_destroy(DJCodecParameter *parameter)
{
    delete parameter;
}

DJEncoder *lr_construct_ijg8_quality(void *block, DJCodecParameter *cp, int mode, Uint8 quality)
{
    return new (block) DJCompressIJG8Bit(*cp, (EJ_Mode)mode, quality);
}

DJEncoder *lr_construct_ijg8_lossless(void *block, DJCodecParameter *cp, int mode, int prediction, int ptrans)
{
    return new (block) DJCompressIJG8Bit(*cp, (EJ_Mode)mode, prediction, ptrans);
}

DJEncoder *lr_construct_ijg12_quality(void *block, DJCodecParameter *cp, int mode, Uint8 quality)
{
    return new (block) DJCompressIJG12Bit(*cp, (EJ_Mode)mode, quality);
}

DJEncoder *lr_construct_ijg12_lossless(void *block, DJCodecParameter *cp, int mode, int prediction, int ptrans)
{
    return new (block) DJCompressIJG12Bit(*cp, (EJ_Mode)mode, prediction, ptrans);
}

DJEncoder *lr_construct_ijg16_lossless(void *block, DJCodecParameter *cp, int mode, int prediction, int ptrans)
{
    return new (block) DJCompressIJG16Bit(*cp, (EJ_Mode)mode, prediction, ptrans);
}

// Destroys an encoder built by one of the lr_construct calls and frees its block.
void lr_encoder_destroy(DJEncoder *encoder)
{
    if (encoder == NULL) return;
    encoder->~DJEncoder();
    ::operator delete(encoder);
}

// Compresses one frame into 'out' (capacity 'outSize'); the length written goes to *written.
const char *lr_encode(DJEncoder *encoder, Uint16 columns, Uint16 rows, int interpretation, Uint16 samplesPerPixel,
    Uint8 *in, Uint32 inSize, Uint8 *out, Uint32 outSize, Uint32 *written)
{
    *written = 0;
    if (encoder == NULL) return fail("JPEG encoder could not be created");
    if ((size_t)columns * rows * samplesPerPixel * encoder->bytesPerSample() > inSize)
        return fail("Uncompressed frame buffer too small");
    Uint8 *to = NULL;
    Uint32 length = 0;
    OFCondition cond = encoder->bytesPerSample() == 1
        ? encoder->encode(columns, rows, (EP_Interpretation)interpretation, samplesPerPixel, in, to, length)
        : encoder->encode(columns, rows, (EP_Interpretation)interpretation, samplesPerPixel, (Uint16 *)in, to, length);
    if (cond.good() && length > outSize) cond = makeOFCondition(0, 1, OF_error, "Compressed frame buffer too small");
    if (cond.good())
    {
        memcpy(out, to, length);
        *written = length;
    }
    delete[] to;
    return result(cond);
}

// Decompresses one frame with the decoder of the given bit depth (8, 12 or 16).
const char *lr_decode(DJCodecParameter *cp, int bits, int isYBR, Uint8 *in, Uint32 inSize,
    Uint8 *out, Uint32 outSize, int isSigned)
{
    DJDecoder *decoder;
    if (bits == 8) decoder = new (std::nothrow) DJDecompressIJG8Bit(*cp, isYBR != 0);
    else if (bits == 12) decoder = new (std::nothrow) DJDecompressIJG12Bit(*cp, isYBR != 0);
    else decoder = new (std::nothrow) DJDecompressIJG16Bit(*cp, isYBR != 0);
    if (decoder == NULL) return fail("JPEG decoder could not be created");
    OFCondition cond = decoder->init();
    if (cond.good()) cond = decoder->decode(in, inSize, out, outSize, isSigned != 0);
    // The whole frame is passed at once, so a suspension means the data ended early.
    if (cond == EJ_Suspension) cond = makeOFCondition(0, 2, OF_error, "JPEG data ends before the frame is complete");
    delete decoder;
    return result(cond);
}

// Decompresses one DICOM RLE frame: a 64-byte header of little-endian Uint32 (segment count, then
// up to 15 segment offsets), each segment a PackBits byte plane, most significant byte first.
// Samples per pixel is 3 when the segment count divides by 3, else 1. The output holds
// little-endian samples, colour by plane when 'planar' is set, else colour by pixel.
const char *lr_rle_decode(Uint8 *in, Uint32 inSize, Uint8 *out, Uint32 outSize, int planar, int reverseByteOrder)
{
    if (inSize < 64) return fail("RLE header missing");
    Uint32 header[16];
    for (int i = 0; i < 16; i++)
        header[i] = in[4 * i] | (in[4 * i + 1] << 8) | (in[4 * i + 2] << 16) | ((Uint32)in[4 * i + 3] << 24);
    Uint32 segments = header[0];
    if (segments < 1 || segments > 15 || outSize % segments != 0) return fail("Invalid RLE segment count");
    Uint32 samples = segments % 3 == 0 ? 3 : 1;
    Uint32 bytesPerSample = segments / samples;
    Uint32 pixels = outSize / segments;
    DcmRLEDecoder decoder(pixels);
    for (Uint32 s = 0; s < segments; s++)
    {
        Uint32 start = header[s + 1];
        Uint32 end = s + 1 < segments ? header[s + 2] : inSize;
        if (start < 64 || end < start || end > inSize) return fail("Invalid RLE segment offset");
        decoder.clear();
        OFCondition cond = decoder.decompress(in + start, end - start);
        if (cond.bad()) return result(cond);
        if (decoder.size() != pixels) return fail("RLE segment does not fill the frame");
        Uint32 sample = s / bytesPerSample;
        Uint32 byte = reverseByteOrder ? s % bytesPerSample : bytesPerSample - 1 - s % bytesPerSample;
        const Uint8 *plane = (const Uint8 *)decoder.getOutputBuffer();
        for (Uint32 p = 0; p < pixels; p++)
        {
            Uint32 index = planar ? sample * pixels + p : p * samples + sample;
            out[index * bytesPerSample + byte] = plane[p];
        }
    }
    return NULL;
}

}
