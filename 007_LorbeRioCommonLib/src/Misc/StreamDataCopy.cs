using System;
using System.IO;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.Misc
{
	/// <summary>
	/// Stream data reference that keeps its own copy of the data in a temporary file.
	/// </summary>
	public class StreamDataCopy : StreamDataReference
	{
		static private string s_TempDir;
		/// <summary>
		/// This static constructor runs once per process, before the type is first used. It creates
		/// the shared temp folder and purges old files there.
		/// </summary>
		static StreamDataCopy()
		{
			try
			{
				s_TempDir = Path.GetTempPath();
				s_TempDir = Path.Combine(s_TempDir, "LorbeRio.StreamDataCopy");
				if(!Directory.Exists(s_TempDir))
				{
					Directory.CreateDirectory(s_TempDir);
				}
				// The folder is stored as a full path, so later Combine calls yield absolute file
				// names.
				s_TempDir = Path.GetFullPath(s_TempDir);

				// Clean up TEMP directory on the fly
				string [] dirFiles = Directory.GetFiles(s_TempDir);
				// Files whose last access is more than seven days before now, in local time, are
				// deleted. Any failure is logged, not thrown.
				DateTime lastWeek =  DateTime.Now - new TimeSpan(7, 0, 0, 0);

				foreach(string file in dirFiles)
				{
					DateTime accessTime = File.GetLastAccessTime(file);
					if(accessTime < lastWeek)
					{
						File.Delete(file);
					}
				}
			}
			catch(Exception e)
			{
				if(LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				{
					LogMsg.Error(LogInfo.Subsystem, e);
				}
			}
		}


        /// <summary>
        /// Initializes a new instance of the <see cref="StreamDataCopy"/> class.
        /// </summary>
        public StreamDataCopy()
		{
		}


        /// <summary>
        /// Initializes a new instance of the <see cref="StreamDataCopy"/> class.
        /// </summary>
        /// <param name="length">The length.</param>
        public StreamDataCopy(long length)
		{
			SetData(length);
		}


        /// <summary>
        /// Creates the write start.
        /// </summary>
        public void CreateWriteStart()
		{
			// GUID names keep the temp files of concurrent instances from colliding in the shared
			// folder.
			Guid fileName = Guid.NewGuid();
			// The file is recorded as FileToDelete so that the shared reference data knows which
			// temp file it owns.
			m_CommonReferenceData.FileToDelete = Path.Combine(s_TempDir, fileName.ToString());
			Stream destStream = new TempStream(m_CommonReferenceData.FileToDelete);
			base.SetData(destStream, 0, 0);
		}

        /// <summary>
        /// Creates the write done.
        /// </summary>
        public void CreateWriteDone()
		{
			// The final length is taken from the stream after writing, since it started at zero.
			m_Length = m_CommonReferenceData.DataStream.Length;
		}

        /// <summary>
        /// Sets the data.
        /// </summary>
        /// <param name="s">The s.</param>
        /// <param name="startOffset">The start offset.</param>
        /// <param name="length">The length.</param>
        public override void SetData(StreamDataReference s, long startOffset, long length)
		{
			SetData((Stream)s, startOffset, length);
		}


        /// <summary>
        /// Sets the data.
        /// </summary>
        /// <param name="s">The s.</param>
        /// <param name="startOffset">The start offset.</param>
        /// <param name="length">The length.</param>
        public override void SetData(Stream s, long startOffset, long length)
		{
			// Each call creates a fresh temp file, so the data is copied and no longer tied to the
			// source stream.
			Guid fileName = Guid.NewGuid();
			m_CommonReferenceData.FileToDelete = Path.Combine(s_TempDir, fileName.ToString());
			TempStream destStream = new TempStream(m_CommonReferenceData.FileToDelete);

			// The source is positioned at startOffset before copying length bytes from it.
			s.Seek(startOffset, SeekOrigin.Begin);

			CopyData(s, destStream, startOffset, length);


			// The copy starts at offset 0 of the temp file, whatever the source offset was.
			base.SetData(destStream, 0, length);
		}

        /// <summary>
        /// Sets the data.
        /// </summary>
        /// <param name="length">The length.</param>
        public void SetData(long length)
		{
			Guid fileName = Guid.NewGuid();
			m_CommonReferenceData.FileToDelete = Path.Combine(s_TempDir, fileName.ToString());
			Stream destStream = (Stream) new TempStream(m_CommonReferenceData.FileToDelete);

			// The temp file is pre-sized to length, so the reference covers that many bytes before
			// any are written.
			destStream.SetLength(length);

			base.SetData(destStream, 0, length);
		}
	}
}
