/*
 * Binds the OpenJPEG codec library and the C runtime through P/Invoke, and supplies the managed
 * callbacks the codec calls back into. A JP2Stream made by create_jp2_stream names a MemoryStream
 * kept in ObjectRegistry. open_jp2_stream then creates the codec stream, passes the JP2Stream
 * pointer as user data and registers the static read, write, skip and seek delegates, which look
 * the MemoryStream up again by its key on every call. Message callbacks receive a pointer to an
 * IntPtr slot holding a GCHandle, made by create_writer_handle and aimed at a
 * DicomStreamWriterOpenJpeg by set_writer_handle, and forward each message to that writer.
 * destroy_jp2_stream disposes the MemoryStream, drops its registry entry and destroys the codec
 * stream.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using LorbeRio.Common.DicomStreams;
using LorbeRio.Common.DicomStreams.OpenJPEG;

internal class NativeMethods
{
    // Image functions

    [DllImport("openjp2.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe opj_image* opj_image_create(uint p0, opj_image_comptparm* p1, COLOR_SPACE p2);

    [DllImport("openjp2.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void opj_image_destroy(opj_image* p0);

    // Decoding

    [DllImport("openjp2.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int opj_end_decompress(void** p0, void** p1);

    [DllImport("openjp2.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int opj_decode(void** p0, void** p1, opj_image* p2);

    [DllImport("openjp2.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int opj_read_header(void** p0, void** p1, opj_image** p2);

    // CodeC functions

    [DllImport("openjp2.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int opj_setup_decoder(void** p0, opj_dparameters* p1);

    [DllImport("openjp2.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void opj_set_default_decoder_parameters(opj_dparameters* p0);

    [DllImport("msvcrt.dll", EntryPoint = "??3@YAXPAX@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void delete(void* p0);

    [DllImport("msvcrt.dll", EntryPoint = "??2@YAPAXI@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* @new(uint p0);

    [DllImport("openjp2.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void opj_destroy_codec(void** p0);

    /// <summary>
    /// Returns the codec handle as void**, the form that opj_setup_decoder, opj_read_header,
    /// opj_decode and opj_end_decompress take as their first argument.
    /// </summary>
    [DllImport("openjp2.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void** opj_create_decompress(CODEC_FORMAT p0);

    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int memcpy_s(void* p0, uint p1, void* p2, uint p3);

    // CodeC functions

    [DllImport("openjp2.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int opj_end_compress(void** p0, void** p1);

    [DllImport("openjp2.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int opj_encode(void** p0, void** p1);

    [DllImport("openjp2.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int opj_start_compress(void** p0, opj_image* p1, void** p2);

    [DllImport("openjp2.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int opj_setup_encoder(void** p0, opj_cparameters* p1, opj_image* p2);

    [DllImport("openjp2.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void opj_set_default_encoder_parameters(opj_cparameters* p0);

    /// <summary>
    /// Returns the compression codec handle, which opj_setup_encoder, opj_start_compress,
    /// opj_encode and opj_end_compress take as their first argument.
    /// </summary>
    [DllImport("openjp2.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void** opj_create_compress(CODEC_FORMAT p0);

    // Stream functions

    [DllImport("openjp2.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void opj_stream_set_user_data_length(void** p0, ulong p1);

    [DllImport("openjp2.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void** opj_stream_default_create(int p0);

    [DllImport("openjp2.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void opj_stream_destroy(void** p0);

    // Message callbacks

    internal static unsafe void error_callback(sbyte* msg, void* client_data)
    {
        // client_data is read as a pointer to the IntPtr slot filled by create_writer_handle. The
        // GCHandle in that slot must still be allocated and have its Target set by
        // set_writer_handle; otherwise the cast on the next line yields null and the call throws.
        GCHandle handle = GCHandle.FromIntPtr(*(IntPtr*)client_data);
        ((DicomStreamWriterOpenJpeg)handle.Target).ErrorCallback(msg);
    }

    internal static unsafe void warning_callback(sbyte* msg, void* client_data)
    {
        // Same handle lookup as in error_callback, with warnings routed to the writer's
        // WarningCallback.
        GCHandle handle = GCHandle.FromIntPtr(*(IntPtr*)client_data);
        ((DicomStreamWriterOpenJpeg)handle.Target).WarningCallback(msg);
    }

    internal static unsafe void info_callback(sbyte* msg, void* client_data)
    {
        // Same handle lookup as in error_callback, with informational messages routed to the
        // writer's InfoCallback.
        GCHandle handle = GCHandle.FromIntPtr(*(IntPtr*)client_data);
        ((DicomStreamWriterOpenJpeg)handle.Target).InfoCallback(msg);
    }

    /// <summary>
    /// Allocates a normal GCHandle with no target and stores its IntPtr form in the caller's slot.
    /// The same pointer is returned so it can be passed straight on as client_data before any
    /// writer exists.
    /// </summary>
    internal static unsafe IntPtr* create_writer_handle(IntPtr* handle)
    {
        *handle = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        return handle;
    }

    internal static unsafe IntPtr* set_writer_handle(IntPtr* handle, DicomStreamWriterOpenJpeg writer)
    {
        // Recovers the GCHandle from the slot and retargets it, so callbacks already registered
        // with this slot now reach the given writer. The IntPtr stored in the slot itself is left
        // unchanged.
        GCHandle gcHandle = GCHandle.FromIntPtr(*handle);
        gcHandle.Target = writer;
        return handle;
    }

    // Memory streams

    internal static unsafe JP2Stream* create_jp2_stream(JP2Stream* s)
    {
        // s->f holds the registry key for a new, empty MemoryStream. The struct holds no managed
        // reference, so the callbacks reach the stream only through this key. s->s stays null
        // until open_jp2_stream creates the codec stream.
        s->f = LorbeRio.Common.DicomStreams.ObjectRegistry.Instance.Add(new MemoryStream(), false);
        s->s = null;
        return s;
    }

    internal static unsafe void destroy_jp2_stream(JP2Stream* s)
    {
        // When the key no longer resolves to a stream, disposal is skipped, but the key is still
        // removed below.
        MemoryStream m = (MemoryStream)LorbeRio.Common.DicomStreams.ObjectRegistry.Instance.GetItem(s->f);

        if (m != null)
        {
            m.Close();
            m.Dispose();
        }

        LorbeRio.Common.DicomStreams.ObjectRegistry.Instance.Remove(s->f);

        // The codec stream is destroyed after the managed stream. Clearing s->s afterwards stops
        // the struct from pointing at the freed stream.
        opj_stream_destroy(s->s);

        s->s = null;
    }

    /// <summary>
    /// The codec calls this for reads, and p_user_data is the JP2Stream pointer that
    /// open_jp2_stream passed as user data. The pointer-sized byte count is narrowed to uint before
    /// the typed overload runs.
    /// </summary>
    internal static unsafe UIntPtr jp2_stream_read(void* p_buffer, UIntPtr p_nb_bytes, void* p_user_data)
    {
        return (UIntPtr)jp2_stream_read((JP2Stream*)p_user_data, p_buffer, (uint)p_nb_bytes);
    }

    /// <summary>
    /// Write entry point; it unpacks the JP2Stream and narrows the count the same way as the read
    /// entry point.
    /// </summary>
    internal static unsafe UIntPtr jp2_stream_write(void* p_buffer, UIntPtr p_nb_bytes, void* p_user_data)
    {
        return (UIntPtr)jp2_stream_write((JP2Stream*)p_user_data, p_buffer, (uint)p_nb_bytes);
    }

    /// <summary>
    /// Skip entry point, passing the signed 64-bit count through unchanged.
    /// </summary>
    internal static unsafe long jp2_stream_skip(long p_nb_bytes, void* p_user_data)
    {
        return jp2_stream_skip((JP2Stream*)p_user_data, p_nb_bytes);
    }

    /// <summary>
    /// Seek entry point; the typed overload returns 1 on success and 0 on failure.
    /// </summary>
    internal static unsafe int jp2_stream_seek(long p_nb_bytes, void* p_user_data)
    {
        return jp2_stream_seek((JP2Stream*)p_user_data, p_nb_bytes);
    }

    internal static unsafe uint jp2_stream_read(JP2Stream* s, void* p_buffer, uint p_nb_bytes)
    {
        MemoryStream str = (MemoryStream)LorbeRio.Common.DicomStreams.ObjectRegistry.Instance.GetItem(s->f);
        int len;

        long length = p_nb_bytes;
        // Clamps the request to the bytes left in the stream. For example, with Length 100,
        // Position 90 and a request of 32, only 10 bytes are read; at end of stream the result is
        // 0.
        long lenToRead = str.Length - str.Position > length ? length : str.Length - str.Position;

        len = (int)lenToRead;

        if (len > 0)
        {
            // The bytes pass through a managed array, because Marshal.Copy moves data between
            // managed arrays and unmanaged memory rather than straight from the stream.
            byte[] buffer = new byte[len];
            str.Read(buffer, 0, len);
            IntPtr ptrBuffer = (IntPtr)p_buffer;
            Marshal.Copy(buffer, 0, ptrBuffer, len);
        }
        else
        {
            // Also covers a position past Length, where the remaining count is negative.
            len = 0;
        }

        return (uint)len;
    }

    internal static unsafe uint jp2_stream_write(JP2Stream* s, void* p_buffer, uint p_nb_bytes)
    {
        MemoryStream str = (MemoryStream)LorbeRio.Common.DicomStreams.ObjectRegistry.Instance.GetItem(s->f);
        // Copies the codec's bytes into a managed array and writes them at the current position.
        // The full requested count is always reported back as written.
        byte[] buffer = new byte[(int)p_nb_bytes];
        Marshal.Copy((IntPtr)p_buffer, buffer, 0, (int)p_nb_bytes);
        str.Write(buffer, 0, (int)p_nb_bytes);
        return p_nb_bytes;
    }

    internal static unsafe long jp2_stream_skip(JP2Stream* s, long p_nb_bytes)
    {
        MemoryStream str = (MemoryStream)LorbeRio.Common.DicomStreams.ObjectRegistry.Instance.GetItem(s->f);

        // Clamps forward skips at the end of the stream. For example, with Length 100, Position 90
        // and a skip of 25, the position moves to 100 and 10 is returned. A negative count is not
        // clamped and moves the position back.
        if ((str.Length - str.Position) < p_nb_bytes)
        {
            p_nb_bytes = str.Length - str.Position;
        }

        str.Position += p_nb_bytes;

        // The codec expects the number of bytes skipped.
        return p_nb_bytes;
    }

    internal static unsafe int jp2_stream_seek(JP2Stream* s, long p_nb_bytes)
    {
        MemoryStream str = (MemoryStream)LorbeRio.Common.DicomStreams.ObjectRegistry.Instance.GetItem(s->f);

        bool result = false;

        // Only targets strictly below Length are accepted. With Length 100, seeking to 99 sets the
        // position and returns 1, while seeking to 100 leaves the position alone and returns 0.
        if (str.Length > p_nb_bytes)
        {
            str.Position = p_nb_bytes;
            result = true;
        }

        return result ? 1 : 0;
    }

    /// <summary>
    /// open_jp2_stream uses this to read the stream length, and it is the only way to reach the
    /// MemoryStream from a JP2Stream outside the callbacks.
    /// </summary>
    internal static unsafe MemoryStream jp2_get_stream(JP2Stream* s)
    {
        return (MemoryStream)LorbeRio.Common.DicomStreams.ObjectRegistry.Instance.GetItem(s->f);
    }

    // Stream and message callbacks, with the shapes openjpeg.h gives them (OPJ_SIZE_T is
    // pointer-sized, OPJ_OFF_T 64-bit).

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal unsafe delegate UIntPtr opj_stream_read_fn(void* p_buffer, UIntPtr p_nb_bytes, void* p_user_data);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal unsafe delegate UIntPtr opj_stream_write_fn(void* p_buffer, UIntPtr p_nb_bytes, void* p_user_data);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal unsafe delegate long opj_stream_skip_fn(long p_nb_bytes, void* p_user_data);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal unsafe delegate int opj_stream_seek_fn(long p_nb_bytes, void* p_user_data);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal unsafe delegate void opj_msg_callback(sbyte* msg, void* client_data);

    // Kept in static fields so that the collector never frees a delegate the codec still calls.
    private static readonly unsafe opj_stream_read_fn s_ReadFn = jp2_stream_read;
    private static readonly unsafe opj_stream_write_fn s_WriteFn = jp2_stream_write;
    private static readonly unsafe opj_stream_skip_fn s_SkipFn = jp2_stream_skip;
    private static readonly unsafe opj_stream_seek_fn s_SeekFn = jp2_stream_seek;
    internal static readonly unsafe opj_msg_callback s_ErrorFn = error_callback;
    internal static readonly unsafe opj_msg_callback s_WarningFn = warning_callback;
    internal static readonly unsafe opj_msg_callback s_InfoFn = info_callback;

    /// <summary>
    /// These setters are bound Cdecl, unlike the StdCall imports above. Each receives one of the
    /// static delegates, so the function pointer it hands to the codec stays valid.
    /// </summary>
    [DllImport("openjp2.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern unsafe void opj_stream_set_read_function(void** p0, opj_stream_read_fn p1);

    [DllImport("openjp2.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern unsafe void opj_stream_set_write_function(void** p0, opj_stream_write_fn p1);

    [DllImport("openjp2.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern unsafe void opj_stream_set_skip_function(void** p0, opj_stream_skip_fn p1);

    [DllImport("openjp2.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern unsafe void opj_stream_set_seek_function(void** p0, opj_stream_seek_fn p1);

    /// <summary>
    /// The third argument is the free function the codec would call on the user data; zero means
    /// the codec never releases the JP2Stream.
    /// </summary>
    [DllImport("openjp2.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern unsafe void opj_stream_set_user_data(void** p0, void* p1, IntPtr p2);

    /// <summary>
    /// The third argument comes back as client_data in every message, so it must be the slot
    /// pointer from create_writer_handle for error_callback and its siblings to resolve a writer.
    /// </summary>
    [DllImport("openjp2.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern unsafe int opj_set_error_handler(void** p0, opj_msg_callback p1, void* p2);

    [DllImport("openjp2.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern unsafe int opj_set_warning_handler(void** p0, opj_msg_callback p1, void* p2);

    [DllImport("openjp2.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern unsafe int opj_set_info_handler(void** p0, opj_msg_callback p1, void* p2);

    /// <summary>
    /// Creates the codec stream of a JP2Stream made by create_jp2_stream, over its MemoryStream:
    /// an input stream reads the bytes already written to it, an output stream collects the
    /// codestream.
    /// </summary>
    internal static unsafe void** open_jp2_stream(JP2Stream* s, bool input)
    {
        // The value 1 makes an input stream and 0 makes an output stream.
        s->s = opj_stream_default_create(input ? 1 : 0);
        // The JP2Stream pointer becomes the user data that every stream callback receives, so the
        // struct must stay at a fixed address while the codec stream exists.
        opj_stream_set_user_data(s->s, s, IntPtr.Zero);
        if (input)
        {
            // An input stream learns its total length once, from the bytes already in the
            // MemoryStream, so the data must be written before the stream is opened. Input streams
            // get a read function, and output streams get a write function instead.
            opj_stream_set_user_data_length(s->s, (ulong)jp2_get_stream(s).Length);
            opj_stream_set_read_function(s->s, s_ReadFn);
        }
        else
        {
            opj_stream_set_write_function(s->s, s_WriteFn);
        }
        // Skip and seek are registered for both directions, since the codec may move within the
        // stream while reading or writing.
        opj_stream_set_skip_function(s->s, s_SkipFn);
        opj_stream_set_seek_function(s->s, s_SeekFn);
        return s->s;
    }
}
