using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Remoting.Messaging;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Media;
using Reviewer.Common.Diagnostics;
using Reviewer.Common.IOD;
using Reviewer.Common.Storage;
using Reviewer.Common.Utility;

namespace Reviewer.Common.IO
{
    /// <summary>
    /// Finds the studies in a folder, on a disc or a removable drive: through the files its
    /// DICOMDIR lists, or by reading every file below the folder, as DcmDirReadMode says. The
    /// search runs asynchronously and reports each file it reads through SearchItemChanged.
    /// </summary>
    public class DICOMDirectoryBrowser
    {
        private const string DicomDirFileName = "DICOMDIR";

        public enum DicomDirectoryBrowserState
        {
            Idle,
            GettingStudies
        }

        private delegate ReviewerQueryResult GetStudiesDelegate();

        private string _path;
        private volatile bool _cancel;
        private DicomDirectoryBrowserState _state = DicomDirectoryBrowserState.Idle;

        public event DICOMDirectoryBrowseSearchItemChanged SearchItemChanged;

        public DICOMDirectoryBrowser(string path)
        {
            _path = path;
        }

        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }

        public DicomDirReadMode DcmDirReadMode { get; set; }

        /// <summary>
        /// Kept for the callers; the browser writes no DICOMDIR.
        /// </summary>
        public DicomDirWriteMode DcmDirWriteMode { get; set; }

        public DicomDirectoryBrowserState State
        {
            get { return _state; }
        }

        public IAsyncResult BeginGetStudies(AsyncCallback acb, object state)
        {
            _cancel = false;
            _state = DicomDirectoryBrowserState.GettingStudies;
            return new GetStudiesDelegate(getStudies).BeginInvoke(acb, state);
        }

        public ReviewerQueryResult EndGetStudies(IAsyncResult asyncResult)
        {
            return ((GetStudiesDelegate)((AsyncResult)asyncResult).AsyncDelegate).EndInvoke(asyncResult);
        }

        /// <summary>
        /// Stops the search after the file being read; the studies found so far are returned.
        /// </summary>
        public void Cancel()
        {
            _cancel = true;
        }

        private ReviewerQueryResult getStudies()
        {
            ReviewerQueryResult result = new ReviewerQueryResult();
            try
            {
                DicomUtility dicomUtility = new DicomUtility();
                string dicomDirPath = System.IO.Path.Combine(_path, DicomDirFileName);
                List<string> files;

                if (DcmDirReadMode != DicomDirReadMode.DoNotRead && File.Exists(dicomDirPath))
                {
                    files = getDicomDirFiles(dicomUtility);
                }
                else if (DcmDirReadMode == DicomDirReadMode.UseOnlyDicomDir)
                {
                    throw new FileNotFoundException("No DICOMDIR in " + _path, dicomDirPath);
                }
                else
                {
                    files = new List<string>(Directory.GetFiles(_path, "*", SearchOption.AllDirectories));
                    files.Remove(dicomDirPath);
                }

                foreach (string file in files)
                {
                    if (_cancel)
                    {
                        break;
                    }

                    if (SearchItemChanged != null)
                    {
                        SearchItemChanged(file);
                    }

                    if (!File.Exists(file) || !DicomUtility.IsAPart10File(file))
                    {
                        continue;
                    }

                    Sequence message = dicomUtility.GetSequenceFromPart10File(file, DicomReadMode.IgnorePixelData);
                    if (dicomUtility.Completion == ReadFileCompletions.AbortFurtherReads)
                    {
                        break;
                    }
                    if (message != null && dicomUtility.Completion == ReadFileCompletions.Success)
                    {
                        HashedDataStore.AddToStudies(result.Studies, message, file);
                    }
                }
            }
            catch (Exception ex)
            {
                IOTracer.WriteFormatted(System.Diagnostics.TraceLevel.Warning, "Unable to browse {0}.  Reason: {1}", _path, ex.Message);
                result.Success = false;
                result.ErrorMessage = ex.Message;
            }
            finally
            {
                _state = DicomDirectoryBrowserState.Idle;
            }

            return result;
        }

        /// <summary>
        /// The files the DICOMDIR records refer to; each File ID component is a folder level.
        /// </summary>
        private List<string> getDicomDirFiles(DicomUtility dicomUtility)
        {
            List<string> files = new List<string>();
            DicomDir dicomDir = dicomUtility.createPasswordReadyDicomDir(_path);
            dicomDir.Read();

            foreach (LorbeRio.Common.Lib.IOD.Module.DirectoryInformationModule.DirectoryRecordSequence.Item record in dicomDir.DirectoryInformation.DirectoryRecordSequence)
            {
                string file = _path;
                for (int i = 0; i < record.ReferencedFileID.Count; i++)
                {
                    file = System.IO.Path.Combine(file, record.ReferencedFileID[i]);
                }
                if (record.ReferencedFileID.Count > 0)
                {
                    files.Add(file);
                }
            }
            return files;
        }
    }
}
