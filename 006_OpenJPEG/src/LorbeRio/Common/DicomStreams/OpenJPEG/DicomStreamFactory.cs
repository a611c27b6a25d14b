/*
 * Registers this factory with DicomStreamManager for two transfer syntax UIDs, then builds
 * OpenJPEG reader and writer classes for them. Load passes the factory itself to MapFactory for
 * each UID it accepts. CreateReader and CreateWriter match the same two UID strings, choosing the
 * Lossless classes for the one ending in .90 and the other classes for .91.
 */
using System;
using System.IO;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;
using System.Runtime.InteropServices;

namespace LorbeRio.Common.DicomStreams.OpenJPEG
{
    public class DicomStreamFactory : IDicomStreamFactory, IDisposable
    {
		public DicomStreamFactory()
        {
        }

		/// <summary>
		/// Walks both arrays with one index, so precedences must be at least as long as
		/// transferSyntaxUids or the indexing throws. An empty UID array maps nothing.
		/// </summary>
		public virtual void Load(string[] transferSyntaxUids, int[] precedences)
		{
			int s = 0;
			if (0 < transferSyntaxUids.Length)
			{
				do
				{
					string text = transferSyntaxUids[s];
					int num = precedences[s];
					// Any other UID is logged and skipped, not rejected, so the loop goes on to
					// the next entry.
					if (text.CompareTo("1.2.840.10008.1.2.4.91") != 0 && text.CompareTo("1.2.840.10008.1.2.4.90") != 0)
					{
						if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
						{
							LogMsg.Warn(LogInfo.Subsystem, "DicomStreamFactory. Unknown TransferSyntax not mapped '{0}'", text);
						}
					}
					else
					{
						// The readers decode each frame and the writers encode, which HasDecoder,
						// HasEncoder and TransferSyntaxes test.
						DicomStreamManager.MapFactory(text, num, StreamCapabilities.Read | StreamCapabilities.Decode | StreamCapabilities.Write | StreamCapabilities.Encode, this);
					}
					s++;
				}
				while (s < transferSyntaxUids.Length);
			}
		}

		/// <summary>
		/// Any UID besides the two matched here throws ApplicationException, including ones that
		/// Load skipped. A null transferSyntax fails on the CompareTo call.
		/// </summary>
		public virtual IDicomStreamWriter CreateWriter(string transferSyntax, Stream stream)
		{
			if (transferSyntax.CompareTo("1.2.840.10008.1.2.4.91") == 0)
			{
				return new DicomStreamWriterOpenJpeg2k(transferSyntax, stream);
			}
			if (transferSyntax.CompareTo("1.2.840.10008.1.2.4.90") == 0)
			{
				return new DicomStreamWriterOpenJpeg2kLossless(transferSyntax, stream);
			}
			throw new ApplicationException(string.Format("Unknown transfer syntax type {0}", transferSyntax));
		}

		/// <summary>
		/// filter and readMode are passed unchanged to whichever reader is chosen.
		/// </summary>
		public virtual IDicomStreamReader CreateReader(string transferSyntax, Stream stream, Sequence filter, DicomReadMode readMode)
		{
			if (transferSyntax.CompareTo("1.2.840.10008.1.2.4.91") == 0)
			{
				return new DicomStreamReaderOpenJpeg2k(transferSyntax, stream, filter, readMode);
			}
			if (transferSyntax.CompareTo("1.2.840.10008.1.2.4.90") == 0)
			{
				return new DicomStreamReaderOpenJpeg2kLossless(transferSyntax, stream, filter, readMode);
			}
			throw new ApplicationException(string.Format("Unknown transfer syntax type {0}", transferSyntax));
		}

		/// <summary>
		/// No resources are held, so the disposing flag has nothing to act on.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
		}

        /// <summary>
        /// Releases the resources used by the factory.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);

            // All data is freed. No point in a finalizer.
            System.GC.SuppressFinalize(this);
        }
    }
}
