using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LorbeRio.Common.Media;
using LorbeRio.Common.Media.DirectoryRecords;

namespace Pririren.PHI.Dicom
{
    /// <summary>
    /// This standalone utility class will create a new DICOM file set containing the DICOM files specified by the patients parameter in the
    /// resulting DICOMDIR file.
    /// </summary>
    public class DicomFileSetCreator
    {
        /// <summary>
        /// Protected so the class is used only through its static CreateFileSet method.
        /// </summary>
        protected DicomFileSetCreator()
        {
        }

        /// <summary>
        /// This method will take all DICOM file references provided in the form of a list of patients, and instantiate a new file set
        /// in the directory specified by the targetPath parameter. If no DICOM instances exist in the patients, this method throws
        /// an ArgumentException.
        /// </summary>
        public static List<string> CreateFileSet(IList<Patient> patients, string targetPath)
        {
            // First get a count of all the instances
            var count = patients.SelectMany(patient => patient.Studies, (patient, study) => new { patient, study })
                .SelectMany(e => e.study.Series, (e, series) => new { e, series })
                .Sum(t => t.series.Instances.Count());

            // Sanity check
            if (count == 0) { throw new ArgumentException("No DICOM instances found"); }

            // Setup the return string list
            var filePathList = new List<string>();

            // Instantiate a new list of media file objects that source and destination paths will be stuffed into. After that point,
            // they are copied from the former to the latter.
            var mediaFileList = new List<MediaFile>();

            // Make sure the target directory exists. If not, then create it
            if (!Directory.Exists(targetPath)) { Directory.CreateDirectory(targetPath); }

            // Instantiate a new DICOMDIR file object that will be populated. Do it now, simultaneously as the set is being built up.
            var dicomDir = new DicomDir();

            // Counters pertaining to the number of directory structures to generate
            short patientCount = 0;
            // Each counter restarts under its parent, so numbering is per level. For example, the
            // second study of the third patient gives P0000003\ST000002, and names stay unique
            // because the folders are nested.
            short studyCount = 0;
            short seriesCount = 0;
            short instanceCount = 0;

            // The zero-count check above sits outside this block, so its ArgumentException reaches
            // the caller unwrapped. Everything thrown in here comes back as an
            // ApplicationException.
            try
            {
                // Drill into the object model and populate the object list with the instances pertaining to each patient, study, series, and instance.
                foreach (var patient in patients)
                {
                    patientCount++;
                    studyCount = 0;
                    foreach (var study in patient.Studies)
                    {
                        studyCount++;
                        seriesCount = 0;
                        foreach (var series in study.Series)
                        {
                            seriesCount++;
                            instanceCount = 0;
                            foreach (var instance in series.Instances)
                            {
                                instanceCount++;

                                // The source file is not touched here. Copying is deferred until
                                // every destination path is known.
                                MediaFile mediaFile = new MediaFile();

                                // Assign the source path to the media file structure
                                mediaFile.SourcePath = instance.AssociatedFile;

                                // Establish the directory structure per the instance sequence. According to the DICOM media file convention specific to CD, the
                                // format maximum length of each part of the file set name is eight characters. Thus, a zero padded number prepended
                                // with the corrisponding letter(s) representing the origin of the number will be used to name the directory structures.
                                string[] dicomDirecotryStructure =
                                {
                                    "P" + patientCount.ToString().PadLeft(7, '0'),
                                    "ST" + studyCount.ToString().PadLeft(6, '0'),
                                    "SE" + seriesCount.ToString().PadLeft(6, '0'),
                                    "IN" + instanceCount.ToString().PadLeft(6, '0')
                                };

                                // Build the destination path from the directory structure
                                mediaFile.DestinationPath = Path.Combine(targetPath, dicomDirecotryStructure[0]);
                                // The four names are nested, giving
                                // targetPath\P0000001\ST000001\SE000001\IN000001 with no file
                                // extension.
                                mediaFile.DestinationPath = Path.Combine(mediaFile.DestinationPath, dicomDirecotryStructure[1]);
                                mediaFile.DestinationPath = Path.Combine(mediaFile.DestinationPath, dicomDirecotryStructure[2]);
                                mediaFile.DestinationPath = Path.Combine(mediaFile.DestinationPath, dicomDirecotryStructure[3]);

                                // Add the media file structure to the list
                                mediaFileList.Add(mediaFile);

                                // Record the destination path in the return string list
                                filePathList.Add(mediaFile.DestinationPath);

                                // Explicitly instantiate local instances of the directory records because the AddComposite overload requires it. We will not
                                // make any direct use of these directory records, since the AddComposite method will setup a pointer structure that is much
                                // easier to deal with.
                                CPatientDirectoryRecord localPatientRcd = null;
                                // These start as null and are passed by ref, so AddComposite can
                                // fill them in and link the new records into the directory tree.
                                CStudyDirectoryRecord localStudyRcd = null;
                                CSeriesDirectoryRecord localSeriesRcd = null;
                                DirectoryRecordBase localInstanceRcd = null;

                                // Add the composite record
                                dicomDir.AddComposite(instance.AssociatedFile, dicomDirecotryStructure, out localPatientRcd, out localStudyRcd, out localSeriesRcd, out localInstanceRcd);
                            }
                        }
                    }
                }

                // Set the destination for the dicomDir object to the targetPath directory
                dicomDir.BasePath = targetPath;

                // Add the name of the new file to the file path list
                filePathList.Add(Path.Combine(dicomDir.BasePath, "DICOMDIR"));

                // Process the list and write the file set
                WriteFileSet(mediaFileList);

                // Instruct the dicom directory object to tie up all data and write it to the disk in the proper place
                dicomDir.Write();

                // The list holds each copied file in traversal order with the DICOMDIR path last.
                // It is returned only after both the copy and the DICOMDIR write succeed.
                return filePathList;
            }
            catch (Exception ex)
            {
                // Wrap the exception
                throw new ApplicationException("Error building file set: ", ex);
            }
        }

        /// <summary>
        /// Simple internal class to hold the source and destination paths, used by CreateFileSet.
        /// </summary>
        protected class MediaFile
        {
            /// <summary>
            /// These are full paths, and the destination includes the instance file name.
            /// </summary>
            public string SourcePath;
            public string DestinationPath;
        }

        /// <summary>
        /// Writes the actual file set
        /// </summary>
        private static void WriteFileSet(List<MediaFile> mediaFiles)
        {
            // Files are copied one at a time in list order. If one fails, the files already copied
            // stay on disk.
            foreach (var file in mediaFiles)
            {
                // Check first that the destination directory exists - and if not create it.
                var dirName = Path.GetDirectoryName(file.DestinationPath);

                // CreateDirectory also creates any missing parent folders, so the patient, study
                // and series folders all appear here.
                if (!Directory.Exists(dirName)) { Directory.CreateDirectory(dirName); }
                // File.Copy without the overwrite flag throws if the destination already exists,
                // so the target folder must not already hold a file set with the same names.
                File.Copy(file.SourcePath, file.DestinationPath);
            }
        }
    }
}
