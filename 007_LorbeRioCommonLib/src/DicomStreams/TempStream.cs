using System;
using System.IO;
using Microsoft.Win32.SafeHandles;
using LorbeRio.Common.Lib.Misc;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.DicomStreams {
    /// <summary>
    /// Stream backed by a temporary file.
    /// </summary>
    public class TempStream : Stream{
        //reference to the actual stream
        #region Private Members

        private Stream m_Stream;
		private BufferedStream m_BufferedStream;
		private FileStream m_FileStream;
        private string m_TempFileName = null;
        private static string s_TempDir;

		
        #endregion Private Members

		public string FilePath {
			get { return m_TempFileName; }
		}

        #region Public Methods
        /// <summary>
        /// Writes a sequence of bytes to the current stream and advances the current position
        /// within this stream by the number of bytes written.
        /// Inherited from Stream.
        /// </summary>
		public override void Write(byte[] b, int offset, int length) {
			m_Stream.Write(b,offset,length);
		}

		/// <summary>
		/// Reads a sequence of bytes from the current stream and advances the current position 
		/// within this stream by the number of bytes written. 
		/// Inherited from Stream.
		/// </summary>
		/// <returns></returns>
		public override int Read(byte[] b, int offset,int length) {
			return m_Stream.Read(b,offset,length);
		}
        /// <summary>
        /// sets the position anywhere within the stream. 
        /// Inherited from Stream.
        /// </summary>
        /// <returns></returns>
		public override long Seek(long offset, SeekOrigin origin) {
			
			return m_Stream.Seek(offset,origin);

			

		}
		/// <summary>
		/// sets the length of this stream.
		/// Inherited from Stream.
		/// </summary>
		public override void SetLength(long length) {
			
			m_Stream.SetLength(length);

		}

        /// <summary>
        /// Flushes the stream.
        /// Inherited from Stream.
        /// </summary>
        public override void Flush() {
             m_Stream.Flush();
        }

        #endregion Public Methods


        #region properties
        /// <summary>
        /// gets or sets the position within the current stream.
        /// Inherited from Stream.
        /// </summary>
        public override long Position {
            get { return m_Stream.Position; }
            set { m_Stream.Position = value; }
        }
        /// <summary>
        /// allows the derrived class to find out if writes are allowed.
        /// Inherited from Stream.
        /// </summary>
        public override bool CanWrite {
            get {
                return (m_Stream != null) && (m_Stream.CanWrite);
            }
        }
		/// <summary>
		/// Allows the derrived class to find out if reads are ok. 
		/// Inherited from Stream.
		/// </summary>
		public override bool CanRead {
			get {
				return (m_Stream !=null) && (m_Stream.CanRead);
			}
		}
        /// <summary>
        /// Allows the derrived class to find out if the stream is seekable.
        /// Inherited from Stream.
        /// </summary>
        public override bool CanSeek {
            get {
                return (m_Stream !=null) && (m_Stream.CanSeek);
            }
		}

		/// <summary>
		/// Allows derrived class to find out the length of the stream.
		/// Inherited from Stream.
		/// </summary>
		public override long Length {
			get {
				if(m_Stream != null) {
					return m_Stream.Length;
				}
				// -1 means the stream has been closed or disposed.
				return -1;
			}
		}
		#endregion
		public SafeFileHandle SafeFileHandle {
			// This handle belongs to the raw file, under any buffer. Call Flush first so the
			// handle sees every byte written.
			get { return m_FileStream.SafeFileHandle; }
		}


        #region Constructor/Destructor

        /// <summary>
        /// Explicit constructor to create a TempStream with prefix as argument. We use a buffered stream by default
        /// </summary>
        /// <param name="prefix">prefix for the temporary stream</param>
        public TempStream(string prefix) : this(prefix,4096,true){}

		/// <summary>
		/// Explicit contstructor to create a TempStream with prefix as argument.
		/// Used for backwards compatibility with applications that use the buffered stream. 
		/// </summary>
        /// <param name="prefix">prefix for the temporary stream</param>
        /// <param name="buffered">explicit flag to request that this stream be buffered</param>
        public TempStream(string prefix,bool buffered) : this(prefix,4096,buffered){}

        /// <summary>
        /// Explicit constructor to create a TempStream with prefix and buffer size as arguments
        /// </summary>
        /// <param name="prefix">prefix for the temporary stream</param>
        /// <param name="bufferSize">size of the buffer for the buffered stream</param>
        public TempStream(string prefix,int bufferSize) : this(prefix,bufferSize,true){}


		/// <summary>
		/// Explicit constructor
		/// </summary>
		/// <param name="prefix">Prefix for the temporary filename</param>
		/// <param name="bufferSize">Buffer Size for the buffered stream</param>
		/// <param name="bufferFlag">Specify if we have to use a buffered stream or not</param>
		public TempStream(string prefix,int bufferSize,bool bufferFlag) {
			m_TempFileName = GetTempFileName(prefix);

			// FileMode.Create truncates any existing file of the same name. FileShare.ReadWrite
			// lets other handles read and write the file while this stream holds it.
			m_FileStream = new FileStream(m_TempFileName,System.IO.FileMode.Create,System.IO.FileAccess.ReadWrite,System.IO.FileShare.ReadWrite);
			if(bufferFlag) {
				// Reads and writes then go through the buffer, so the file on disk may lag behind
				// until Flush or Close.
				m_BufferedStream = new BufferedStream(m_FileStream,bufferSize);
				m_Stream = m_BufferedStream;
			}
			else {
				m_Stream = m_FileStream;
            }
        }
        /// <summary>
        /// default destructor. just make sure we do what close would have done.
        /// Inherited from Stream.
        /// </summary>
        ~TempStream() {
            Dispose(false);
        }
        #endregion

        #region temporary filename gen stuff
        /// <summary>
        /// Function to generate a temp file path. We use a common temp directory
        /// so that we can delete files that were temp files created in a different run of the process
        /// </summary>
        /// <param name="prefix"></param>
        /// <returns></returns>
        public static string GetTempFileName(string prefix) {
            // For example, prefix "img" gives <temp>\<AppName>\img-<36-character guid>.tmp. The
            // guid keeps names from colliding between streams and between runs.
            return Path.Combine(s_TempDir,String.Format("{0}-{1}.tmp",prefix,Guid.NewGuid().ToString()));
        }
        #endregion temporary filename gen stuff

        #region STATIC
		/// <summary>
		/// This constructor creates the temp dir for the app if if doesnt exist. It then schedules any existing temporary files in the dir for deletion
        /// </summary>
        static TempStream () {
			s_TempDir = Path.GetTempPath();

			//create the temp directories if they dont already exist
			if(!Directory.Exists(s_TempDir)) Directory.CreateDirectory(s_TempDir);
			// The per-application folder is shared by every run, so files left by a crashed run
			// are found here on the next start.
			s_TempDir = Path.Combine(s_TempDir,String.Format("{0}",Global.AppName)); 
			if(!Directory.Exists(s_TempDir)) Directory.CreateDirectory(s_TempDir);

			//delete the temp files that exist in our directory from previous sessions
			string[] filestodelete = Directory.GetFiles(s_TempDir);
            foreach(string fileToDelete in filestodelete){
                // This runs once, before first use of TempStream. Every file already in the folder
                // is queued, whatever its prefix.
                FileDeletionManager.ScheduleForDeletion(fileToDelete);
            }
        }
		#endregion STATIC

		
		/// <summary>
		/// Make sure that we close all the handles, otherwise files will never get deleted
		/// </summary>
		/// <param name="disposing"></param>
       protected override void Dispose(bool disposing) {
			
			try {
                // Nulling the active stream first makes CanRead, CanWrite and CanSeek report false
                // and Length return -1 from here on, even if a later close step fails.
                m_Stream = null;
				if(m_BufferedStream != null) {
					// The buffer is flushed before anything is closed, so bytes still held in
					// memory reach the file before its handle goes away.
					m_BufferedStream.Flush();
					m_BufferedStream.Close();
					m_BufferedStream = null;
				}

				if(m_FileStream != null) {
					m_FileStream.Close();
					m_FileStream = null;
                }

                if (m_TempFileName != null)
                {
                    // Only a file name not cleared by Release is queued. The file is queued rather
                    // than deleted at once because its handle may still be open elsewhere
                    // (FileShare.ReadWrite).
                    FileDeletionManager.ScheduleForDeletion(m_TempFileName);
                }
			}
			catch(System.Exception) {
			}
			//tell the garbage collector not to bother actually freeing this.
			if (disposing) {
                // Only an explicit Dispose suppresses the finalizer. The finalizer path arrives
                // here with disposing false.
                GC.SuppressFinalize(this);
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// close the stream.
		/// Inherited from Stream
        /// </summary>
		public override void	Close() {
            // base.Close runs Dispose(true), so a file closed this way is still queued for
            // deletion. Close may be called more than once, because each field is checked for null
            // before use.
            m_Stream = null;
			if(m_BufferedStream != null) {
				m_BufferedStream.Flush();
				m_BufferedStream.Close();
				m_BufferedStream = null;
			}

			if(m_FileStream != null) {
				m_FileStream.Close();
				m_FileStream = null;
			}
			
			//close the stream
			base.Close();
        }
		/// <summary>
		/// Forgets the temporary file name so the file is not scheduled for deletion on dispose
		/// </summary>
		public void Release() {
			// After this, FilePath returns null and the file stays on disk once the stream is
			// closed.
			m_TempFileName = null;
		}
	}
}
