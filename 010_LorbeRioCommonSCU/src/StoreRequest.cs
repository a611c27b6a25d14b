using System;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Media;
using LorbeRio.Logger;

namespace LorbeRio.Common.SCU
{
	/// <summary>
	/// This class provides storage and use of a DICOM message to be used with a DICOM store SCU.  It was created so that
	/// the DICOM transfer functions could be plugged upstream to the QueueDirector.  These messages can be used up multiple
	/// times with differing destinations meaning that a series could be queued to more than one destination and only one read.
	/// </summary>
	public class StoreRequest : IDisposable
	{
		//
		// Fields
		//
		private Sequence m_Message;
		/// <summary>
		/// This class never reads this value; it is only carried for the caller.
		/// </summary>
		private Object m_UserData;

		//
		// Properties
		//

		/// <summary>
		/// This is the message for the dicom request
		/// </summary>
		public Sequence Message
		{ get { return m_Message; } }

		/// <summary>
		/// This is a place to store any object that is useful in the scope to sending the message.  For instance
		/// if the operation taking place is part of a multi-level hierarchy (for instance a study message) this
		/// would likely be a QueueRequest-- one that tracked the progress of the operation -- or perhaps a parent
		/// QueueRequest.
		/// </summary>
		public Object UserData
		{ get { return m_UserData; } set { m_UserData = value; } }

		//
		// Methods
		//

		/// <summary>
		/// Constructor taking the actual message for the data representation.
		/// </summary>
		/// <param name="msg">A Sequence representing the dicom message.</param>
		public StoreRequest( Sequence msg )
		{
			// msg is not checked, so a null here makes Message return null.
			m_Message = msg;
		}

		/// <summary>
		/// Constructor taking file path of a file on disk.  It is assumed in this case that the file is serialized
		/// with Part 10 encoding and a meta file at the beginning.
		/// </summary>
		/// <param name="part10FilePath">The path to the file on disk.</param>
		public StoreRequest( String part10FilePath )
		{
            var dcmReader = new DicomFile();
		    // The file is opened read-only and closed as soon as ReadDicomFile returns, so no
		    // handle is held for the life of the request. A missing file makes this constructor
		    // throw.
		    using (var fileStream = new System.IO.FileStream(part10FilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
		        m_Message = dcmReader.ReadDicomFile(fileStream, DicomReadMode.Normal);
		}

		/// <summary>
		/// Finalizer; calls Dispose.
		/// </summary>
		~StoreRequest()
		{
			// Dispose can run both from here and from the caller, so it must stay safe to call
			// more than once.
			Dispose();
		}

		/// <summary>
		/// Releases the request.  Nothing is held that needs releasing.
		/// </summary>
		public void Dispose()
		{
		}
	}
}
