using System;
using System.IO;
using System.Net;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Media;

namespace LorbeRio.Common.WADO
{
    /// <summary>
    /// WADO-URI client (DICOM PS3.18): fetches one object as application/dicom with an HTTP GET of
    /// the base URL carrying requestType=WADO and the study, series and object UIDs. One instance
    /// serves one retrieving thread; Cancel aborts the request in progress and every later one.
    /// </summary>
    public class WadoRetrieve
    {
        private readonly string _baseUrl;
        private volatile bool _cancelled;
        private volatile HttpWebRequest _request;

        public WadoRetrieve(string baseUrl)
        {
            _baseUrl = baseUrl;
        }

        /// <summary>
        /// Why the last read failed.
        /// </summary>
        public string ErrorText { get; private set; }

        public void Cancel()
        {
            _cancelled = true;
            HttpWebRequest request = _request;
            if (request != null)
            {
                request.Abort();
            }
        }

        /// <summary>
        /// The object's URL: the base URL with the WADO query appended.
        /// </summary>
        public string GetObjectUrl(string studyUid, string seriesUid, string objectUid)
        {
            return String.Format("{0}{1}requestType=WADO&studyUID={2}&seriesUID={3}&objectUID={4}&contentType=application%2Fdicom",
                _baseUrl, _baseUrl.IndexOf('?') < 0 ? "?" : "&",
                Uri.EscapeDataString(studyUid), Uri.EscapeDataString(seriesUid), Uri.EscapeDataString(objectUid));
        }

        /// <summary>
        /// Copies the Part 10 object into the stream; false with ErrorText set when it cannot.
        /// </summary>
        public bool ReadDicomSequence(Stream stream, string studyUid, string seriesUid, string objectUid)
        {
            ErrorText = null;
            try
            {
                if (_cancelled)
                {
                    throw new OperationCanceledException("WADO retrieve cancelled");
                }
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(GetObjectUrl(studyUid, seriesUid, objectUid));
                request.Accept = "application/dicom";
                _request = request;
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (Stream body = response.GetResponseStream())
                {
                    body.CopyTo(stream);
                }
                stream.Flush();
                return true;
            }
            catch (Exception e)
            {
                ErrorText = String.Format("WADO retrieve of {0} from {1} failed: {2}", objectUid, _baseUrl, e.Message);
                return false;
            }
            finally
            {
                _request = null;
            }
        }

        /// <summary>
        /// The object's data set, or null (ErrorText set) when it cannot be fetched or read.
        /// </summary>
        public Sequence RetrieveDicomSequence(string studyUid, string seriesUid, string objectUid)
        {
            using (TempStream stream = new TempStream("RWado", false))
            {
                if (!ReadDicomSequence(stream, studyUid, seriesUid, objectUid))
                {
                    return null;
                }
                try
                {
                    Sequence header;
                    Sequence data;
                    stream.Seek(0, SeekOrigin.Begin);
                    new DicomFile().ReadDicomFile(stream, DicomReadMode.Normal, out header, out data);
                    return data;
                }
                catch (Exception e)
                {
                    ErrorText = String.Format("WADO object {0} from {1} is not DICOM: {2}", objectUid, _baseUrl, e.Message);
                    return null;
                }
            }
        }
    }
}
