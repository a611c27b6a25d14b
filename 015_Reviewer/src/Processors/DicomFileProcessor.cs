using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Media;
using LorbeRio.Common.Media.DirectoryRecords;
using Reviewer.Common.IOD;
using Reviewer.Common.Utility;

namespace Reviewer.Processors
{
    /// <summary>
    /// Writes the studies' instances as Part 10 files under destPath (one folder per study and
    /// series, or all in destPath), optionally as explicit VR little endian, protected by a
    /// password, or with the saved original-attributes sequences added; and a DICOMDIR in
    /// dicomDirPath listing the files written below it.
    /// </summary>
    public class DicomFileProcessor : ProcessorBase
    {
        private const string ExplicitVRLittleEndian = "1.2.840.10008.1.2.1";

        private readonly List<ReviewerStudy> studies;
        private readonly string destPath;
        private readonly string dicomDirPath;
        private readonly bool oneDirectory;
        private readonly bool createDicomDir;
        private readonly bool forceLEE;
        private readonly string password;
        private readonly List<SQ> savedOrigAttrs;

        public DicomFileProcessor(List<ReviewerStudy> studies, string destPath, string dicomDirPath, bool oneDirectory, bool createDicomDir, bool forceLEE, string password, List<SQ> savedOrigAttrs)
        {
            this.studies = studies;
            this.destPath = destPath;
            this.dicomDirPath = dicomDirPath;
            this.oneDirectory = oneDirectory;
            this.createDicomDir = createDicomDir;
            this.forceLEE = forceLEE;
            this.password = password;
            this.savedOrigAttrs = savedOrigAttrs;
        }

        protected override void process()
        {
            int count = instancesOf(studies).Count();
            int done = 0;
            DicomUtility du = new DicomUtility();
            DicomDir dicomDir = new DicomDir();
            dicomDir.BasePath = dicomDirPath;
            bool dicomDirHasRecords = false;

            for (int s = 0; s < studies.Count; s++)
            {
                for (int r = 0; r < studies[s].Series.Count; r++)
                {
                    string folder = oneDirectory ? destPath : Path.Combine(destPath, "DICOM", string.Format("ST{0:D6}", s + 1), string.Format("SE{0:D6}", r + 1));
                    Directory.CreateDirectory(folder);
                    foreach (ReviewerInstance instance in studies[s].Series[r].Instances)
                    {
                        if (cancelPending)
                            return;

                        Sequence message;
                        Sequence header;
                        if (!du.GetSequenceFromPart10File(instance, out message, out header, DicomReadMode.Normal))
                            throw new ApplicationException(string.Format("Unable to read instance '{0}'", instance.DataPath));
                        if (forceLEE && message.TransferSyntax != ExplicitVRLittleEndian)
                            message = Sequence.ConvertTransferSyntax(message, ExplicitVRLittleEndian);
                        if (savedOrigAttrs != null)
                            foreach (SQ originalAttributes in savedOrigAttrs)
                                message.Add(originalAttributes);

                        string fileName = string.Format("IM{0:D6}", ++done);
                        string path = Path.Combine(folder, fileName);
                        DicomUtility.WriteSequenceToPart10File(path, message, password);

                        string[] fileId = getFileId(path);
                        if (createDicomDir && fileId != null)
                        {
                            CPatientDirectoryRecord patientRecord;
                            CStudyDirectoryRecord studyRecord;
                            CSeriesDirectoryRecord seriesRecord;
                            DirectoryRecordBase compositeRecord;
                            dicomDir.AddComposite(message, fileId, out patientRecord, out studyRecord, out seriesRecord, out compositeRecord);
                            dicomDirHasRecords = true;
                        }
                        progress(done, count, Localization.LocalizationHelper.GetString("WritingFile0Of1", done, count));
                    }
                }
            }

            if (createDicomDir && dicomDirHasRecords)
                dicomDir.Write();
        }

        /// <summary>
        /// The file's path below dicomDirPath as DICOMDIR file ID components, or null when the
        /// file is not below it.
        /// </summary>
        private string[] getFileId(string path)
        {
            string root = Path.GetFullPath(dicomDirPath).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(path);
            if (!full.StartsWith(root, StringComparison.OrdinalIgnoreCase))
                return null;
            return full.Substring(root.Length).Split(Path.DirectorySeparatorChar);
        }
    }
}
