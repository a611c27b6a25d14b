using System;
using System.Collections.Generic;
using Reviewer.Common.Diagnostics;
using System.Diagnostics;
using LorbeRio.Common.Media;
using System.IO;
using Reviewer.Common.Utility;
using LorbeRio.Common.Lib.DicomStreams;

namespace Pririren.PHI.Dicom
{
    public class DicomPhiBrowser : IDicomPhiBrowser, Pririren.Misc.ITrace
    {
        public Pririren.Misc.TraceDelegate Trace { private get; set; }
        public DicomDir DicomDir { private get; set; }

        /// <summary>
        /// Walks the flat directory record list of the disc and rebuilds the study, series and
        /// instance tree from it.
        /// </summary>
        public List<Study> GetAvailableStudies()
        {
            List<Study> studies = new List<Study>();
            Study s = null;
            Series sr = null;

            foreach (LorbeRio.Common.Lib.IOD.Module.DirectoryInformationModule.DirectoryRecordSequence.Item i in DicomDir.DirectoryInformation.DirectoryRecordSequence)
            {
                // Record types are compared upper-cased, and a missing type becomes an empty
                // string, which matches no case and is ignored.
                string recType = i.GetFirst_DirectoryRecordType(string.Empty).ToUpper();

                switch (recType)
                {
                    case "STUDY":
                        {
                            s = new Study();
                            studies.Add(s);
                            break;
                        }

                    case "SERIES":
                        {
                            sr = new Series();
                            // A SERIES record is attached to the most recent STUDY, and an
                            // instance record to the most recent SERIES, so the directory records
                            // must arrive in study, series, instance order.
                            s.Series.Add(sr);
                            break;
                        }

                    case "ENCAP DOC":
                    case "FIDUCIAL":
                    case "IMAGE":
                    case "KEY OBJECT DOC":
                    case "PRESENTATION":
                    case "RAW DATA":
                    case "REGISTRATION":
                    case "RT DOSE":
                    case "RT PLAN":
                    case "RT STRUCTURE SET":
                    case "RT TREAT RECORD":
                    case "SPECTROSCOPY":
                    case "SR DOCUMENT":
                    case "STEREOMETRIC":
                    case "VALUE MAP":
                    case "WAVEFORM":
                        {
                            // The referenced file ID is made relative by trimming leading slashes,
                            // then joined to the disc base path.
                            string associatedFile = Path.Combine(DicomDir.BasePath, i.ReferencedFileID.ToString().TrimStart(new char[] { '/', '\\' }));
                            // Records whose file resolves outside the disc folder are skipped, so
                            // a crafted relative path with ".." cannot pull in files from
                            // elsewhere on the machine.
                            if (!IsWithinBasePath(DicomDir.BasePath, associatedFile))
                            {
                                break;
                            }

                            Instance ins = new Instance()
                            {
                                AssociatedFile = associatedFile,
                            };

                            // Only the first instance of each series has its data set read from
                            // disk; later instances keep just the file path, which keeps listing a
                            // large disc quick.
                            if (sr.InstanceCount < 1)
                            {
                                DicomUtility du = new DicomUtility();
                                LorbeRio.Common.Lib.DataElement.Sequence ds = null;
                                LorbeRio.Common.Lib.DataElement.Sequence fmi = null;
                                du.GetSequenceFromPart10File(ins.AssociatedFile, out ds,  out fmi, DicomReadMode.Normal);
                                ins.Sequence = ds;
                            }
                            sr.Instances.Add(ins);
                            break;
                        }
                }
            }
            return studies;
        }

        /// <summary>
        /// Both paths are made absolute, and the base gets a trailing separator so that a sibling
        /// folder such as "DISC2" does not count as inside "DISC".
        /// </summary>
        private static bool IsWithinBasePath(string basePath, string filePath)
        {
            string baseFull = Path.GetFullPath(string.IsNullOrEmpty(basePath) ? "." : basePath);
            if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()) && !baseFull.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
            {
                baseFull += Path.DirectorySeparatorChar;
            }
            string fileFull = Path.GetFullPath(string.IsNullOrEmpty(filePath) ? "." : filePath);
            // The comparison ignores case because Windows paths are case-insensitive.
            return fileFull.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }

    }
}
