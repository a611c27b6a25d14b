using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Runtime.Remoting.Messaging;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib.IOD.Module;
using Reviewer.Common.Diagnostics;
using Reviewer.Common.IOD;
using Reviewer.Common.Utility;

namespace Reviewer.Common.Storage
{
    /// <summary>
    /// The local image database. Each object is written as a Part 10 file in a folder tree named
    /// by hashes of its study, series and instance UIDs under the database folder, and indexed,
    /// one row per instance, in a table kept in the "reviewer.db" file of that folder. Queries
    /// select studies from the index and build them from the headers of their files.
    /// </summary>
    public class HashedDataStore : IDataStore
    {
        private const string IndexFileName = "reviewer.db";
        private const string InstanceTableName = "Instance";
        private static readonly string[] Columns = { "SOPInstanceUID", "SOPClassUID", "SeriesInstanceUID", "StudyInstanceUID", "PatientID", "PatientsName", "PatientsBirthDate", "PatientsSex", "StudyID", "StudyDate", "AccessionNumber", "StudyDescription", "ReferringPhysiciansName", "Modality", "CallingAE", "FilePath" };

        private delegate ReviewerQueryResult GetStudiesDelegate(QueryParameters parameters);

        private readonly string _path;
        private readonly object _syncRoot = new object();
        private DataSet _index;
        private DateTime _indexTime;

        public HashedDataStore(string localDatabasePath)
        {
            _path = localDatabasePath;
        }

        private string IndexPath
        {
            get { return Path.Combine(_path, IndexFileName); }
        }

        /// <summary>
        /// The index, read from its file on first use and again when the file changed on disk (as
        /// when a receiver stored into the folder); a missing file gives empty tables.
        /// </summary>
        private DataSet Index
        {
            get
            {
                if (_index == null || File.GetLastWriteTimeUtc(IndexPath) != _indexTime)
                {
                    _index = new DataSet("ReviewerDatabase");
                    if (File.Exists(IndexPath))
                    {
                        _index.ReadXml(IndexPath, XmlReadMode.ReadSchema);
                    }
                    CreateTables();
                }
                return _index;
            }
        }

        /// <summary>
        /// Creates the index table if it does not exist yet and writes the index file.
        /// </summary>
        public void CreateTables()
        {
            lock (_syncRoot)
            {
                DataSet index = _index ?? Index;
                DataTable table = index.Tables[InstanceTableName] ?? index.Tables.Add(InstanceTableName);
                foreach (string column in Columns)
                {
                    if (!table.Columns.Contains(column))
                    {
                        table.Columns.Add(column, typeof(string));
                    }
                }
                if (table.PrimaryKey.Length == 0)
                {
                    table.PrimaryKey = new DataColumn[] { table.Columns["SOPInstanceUID"] };
                }
                save();
            }
        }

        /// <summary>
        /// Removes the index tables and their file; the image files stay.
        /// </summary>
        public void DropTables()
        {
            lock (_syncRoot)
            {
                _index = new DataSet("ReviewerDatabase");
                if (File.Exists(IndexPath))
                {
                    File.Delete(IndexPath);
                }
            }
        }

        public string Store(Sequence message, string sopClassUID, string sopInstanceUID, string callingAe)
        {
            return Store(message, sopClassUID, sopInstanceUID, callingAe, true);
        }

        /// <summary>
        /// Indexes the object and returns the path of its file. With overwrite false a file
        /// already at the object's place (as when the index is rebuilt from the folder) is kept;
        /// otherwise the object is written there.
        /// </summary>
        public string Store(Sequence message, string sopClassUID, string sopInstanceUID, string callingAe, bool overwrite)
        {
            CPatientModule patient = new CPatientModule();
            CGeneralStudyModule study = new CGeneralStudyModule();
            CGeneralSeriesModule series = new CGeneralSeriesModule();
            patient.Read(message);
            study.Read(message);
            series.Read(message);

            string studyUid = study.GetFirst_StudyInstanceUID(string.Empty);
            string seriesUid = series.GetFirst_SeriesInstanceUID(string.Empty);
            if (studyUid.Length == 0 || seriesUid.Length == 0 || string.IsNullOrEmpty(sopInstanceUID))
            {
                throw new ApplicationException("Unable to store an object without study, series and instance UIDs");
            }

            string relativePath = Path.Combine(Path.Combine(hash(studyUid, 8), hash(seriesUid, 8)), hash(sopInstanceUID, 32) + ".dcm");
            string filePath = Path.Combine(_path, relativePath);
            if (overwrite || !File.Exists(filePath))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(filePath));
                DicomUtility.WriteSequenceToPart10File(filePath, message);
                if (!File.Exists(filePath))
                {
                    throw new IOException("Unable to write " + filePath);
                }
            }

            lock (_syncRoot)
            {
                DataTable table = Index.Tables[InstanceTableName];
                DataRow row = table.Rows.Find(sopInstanceUID);
                if (row == null)
                {
                    row = table.NewRow();
                    row["SOPInstanceUID"] = sopInstanceUID;
                    table.Rows.Add(row);
                }
                row["SOPClassUID"] = sopClassUID;
                row["SeriesInstanceUID"] = seriesUid;
                row["StudyInstanceUID"] = studyUid;
                row["PatientID"] = patient.GetFirst_PatientID(string.Empty);
                row["PatientsName"] = DicomUtility.PersonNameToRawString(patient.GetFirst_PatientsName(new PersonName()));
                row["PatientsBirthDate"] = dateString(patient.PatientsBirthDate);
                row["PatientsSex"] = patient.GetFirst_PatientsSex(string.Empty);
                row["StudyID"] = study.GetFirst_StudyID(string.Empty);
                row["StudyDate"] = dateString(study.StudyDate);
                row["AccessionNumber"] = study.GetFirst_AccessionNumber(string.Empty);
                row["StudyDescription"] = study.GetFirst_StudyDescription(string.Empty);
                row["ReferringPhysiciansName"] = DicomUtility.PersonNameToRawString(study.GetFirst_ReferringPhysiciansName(new PersonName()));
                row["Modality"] = series.GetFirst_Modality(string.Empty);
                row["CallingAE"] = callingAe ?? string.Empty;
                row["FilePath"] = relativePath;
                save();
            }

            return filePath;
        }

        /// <summary>
        /// Finds the studies that have at least one instance matching every given parameter.
        /// Text values match with the * and ? wildcards, ignoring case; a patient name also
        /// matches names it begins; dates match a value or a range; a study matches the
        /// modalities when one of its series has one of them.
        /// </summary>
        public ReviewerQueryResult GetStudies(QueryParameters parameters)
        {
            ReviewerQueryResult result = new ReviewerQueryResult();
            try
            {
                List<string> studyUids = new List<string>();
                Dictionary<string, List<DataRow>> studyRows = new Dictionary<string, List<DataRow>>();
                lock (_syncRoot)
                {
                    foreach (DataRow row in Index.Tables[InstanceTableName].Rows)
                    {
                        string studyUid = (string)row["StudyInstanceUID"];
                        if (!studyRows.ContainsKey(studyUid))
                        {
                            studyRows.Add(studyUid, new List<DataRow>());
                        }
                        studyRows[studyUid].Add(row);
                        if (!studyUids.Contains(studyUid) && matches(row, parameters))
                        {
                            studyUids.Add(studyUid);
                        }
                    }
                }

                foreach (string studyUid in studyUids)
                {
                    if (parameters.ModalitiesInStudy.Count > 0 &&
                        !studyRows[studyUid].Exists(delegate(DataRow row) { return matchesAny(parameters.ModalitiesInStudy, (string)row["Modality"]); }))
                    {
                        continue;
                    }

                    ReviewerStudy study = buildStudy(studyRows[studyUid]);
                    if (study != null)
                    {
                        result.Studies.Add(study);
                    }
                }
            }
            catch (Exception ex)
            {
                ApplicationTracer.WriteFormatted(System.Diagnostics.TraceLevel.Error, "Local database query failed: {0}", ex.Message);
                result.Success = false;
                result.ErrorMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Removes the study from the index; its files are left for the caller to delete.
        /// </summary>
        public void DeleteStudy(ReviewerStudy study)
        {
            deleteRows("StudyInstanceUID", study.GetFirst_StudyInstanceUID(string.Empty));
        }

        /// <summary>
        /// Removes the series from the index; its files are left for the caller to delete.
        /// </summary>
        public void DeleteSeries(ReviewerSeries series)
        {
            deleteRows("SeriesInstanceUID", series.GetFirst_SeriesInstanceUID(string.Empty));
        }

        public IAsyncResult BeginGetStudies(QueryParameters parameters, AsyncCallback acb, object state)
        {
            return new GetStudiesDelegate(GetStudies).BeginInvoke(parameters, acb, state);
        }

        public ReviewerQueryResult EndGetStudies(IAsyncResult asyncResult)
        {
            return ((GetStudiesDelegate)((AsyncResult)asyncResult).AsyncDelegate).EndInvoke(asyncResult);
        }

        private void deleteRows(string column, string uid)
        {
            lock (_syncRoot)
            {
                DataTable table = Index.Tables[InstanceTableName];
                for (int i = table.Rows.Count - 1; i >= 0; i--)
                {
                    if ((string)table.Rows[i][column] == uid)
                    {
                        table.Rows.RemoveAt(i);
                    }
                }
                save();
            }
        }

        private void save()
        {
            Directory.CreateDirectory(_path);
            _index.AcceptChanges();
            _index.WriteXml(IndexPath, XmlWriteMode.WriteSchema);
            _indexTime = File.GetLastWriteTimeUtc(IndexPath);
        }

        /// <summary>
        /// Builds the study, its patient, series and instances from the headers of the indexed
        /// files. Files that are gone or unreadable are left out; null when none is left.
        /// </summary>
        private ReviewerStudy buildStudy(List<DataRow> rows)
        {
            DicomUtility dicomUtility = new DicomUtility();
            List<ReviewerStudy> studies = new List<ReviewerStudy>();

            foreach (DataRow row in rows)
            {
                string filePath = Path.Combine(_path, (string)row["FilePath"]);
                Sequence message = dicomUtility.GetSequenceFromPart10File(filePath, DicomReadMode.IgnorePixelData);
                if (message != null && dicomUtility.Completion == ReadFileCompletions.Success)
                {
                    AddToStudies(studies, message, filePath);
                }
            }

            return studies.Count > 0 ? studies[0] : null;
        }

        /// <summary>
        /// Adds the object read from the file to its study (with its patient) and series in the
        /// list, creating them as needed; the instances of a series stay sorted.
        /// </summary>
        internal static void AddToStudies(List<ReviewerStudy> studies, Sequence message, string filePath)
        {
            ReviewerStudy study = new ReviewerStudy();
            study.Read(message);
            int index = studies.IndexOf(study);
            if (index < 0)
            {
                study.Patient = new ReviewerPatient();
                study.Patient.Read(message);
                studies.Add(study);
            }
            else
            {
                study = studies[index];
            }

            DataElementBase seriesUid = message.FindElement(DicomTag.SeriesInstanceUID);
            ReviewerSeries series = study.Series.Find(delegate(ReviewerSeries s) { return seriesUid != null && s.SeriesInstanceUID.ToString() == seriesUid.ToString(); });
            if (series == null)
            {
                series = new ReviewerSeries();
                series.Read(message);
                study.Series.Add(series);
            }

            ReviewerInstance instance = new ReviewerInstance();
            instance.Read(message);
            instance.SetDataPath(filePath);
            series.Instances.Add(instance);
            series.Instances.Sort();
        }

        private static bool matches(DataRow row, QueryParameters parameters)
        {
            return matchesAny(parameters.PatientID, (string)row["PatientID"]) &&
                matchesAny(parameters.StudyID, (string)row["StudyID"]) &&
                matchesAny(parameters.StudyInstanceUID, (string)row["StudyInstanceUID"]) &&
                matchesAny(parameters.AccessionNumber, (string)row["AccessionNumber"]) &&
                matchesAny(parameters.StudyDescription, (string)row["StudyDescription"]) &&
                matchesAny(parameters.PatientsSex, (string)row["PatientsSex"]) &&
                matchesName(parameters.PatientsName, (string)row["PatientsName"]) &&
                matchesName(parameters.ReferringPhysiciansName, (string)row["ReferringPhysiciansName"]) &&
                matchesDate(parameters.StudyDate, (string)row["StudyDate"]) &&
                matchesDate(parameters.PatientsBirthDate, (string)row["PatientsBirthDate"]);
        }

        /// <summary>
        /// No value (or only empty values) matches everything.
        /// </summary>
        private static bool matchesAny(DataElementBase element, string value)
        {
            string query = element == null ? string.Empty : element.ToString();
            if (query.Trim().Length == 0)
            {
                return true;
            }

            foreach (string item in query.Split('\\'))
            {
                if (wildcard(item.Trim(), value))
                {
                    return true;
                }
            }
            return false;
        }

        private static bool matchesName(PN name, string value)
        {
            if (name == null || name.Count == 0)
            {
                return true;
            }

            string query = DicomUtility.PersonNameToRawString(name[0]);
            return query.Length == 0 || wildcard(query.EndsWith("*") ? query : query + "*", value);
        }

        private static bool matchesDate(DA date, string value)
        {
            if (date == null || date.Count == 0)
            {
                return true;
            }

            DicomDateTime query = date[0];
            string start = dateString(query.Start);
            if (!query.IsARange)
            {
                return start == null || start == value;
            }

            string end = dateString(query.End);
            return value.Length > 0 &&
                (start == null || string.CompareOrdinal(value, start) >= 0) &&
                (end == null || string.CompareOrdinal(value, end) <= 0);
        }

        private static bool wildcard(string pattern, string value)
        {
            string regex = "^" + Regex.Escape(pattern).Replace("\\*", ".*").Replace("\\?", ".") + "$";
            return Regex.IsMatch(value ?? string.Empty, regex, RegexOptions.IgnoreCase);
        }

        private static string dateString(DA date)
        {
            return date != null && date.Count > 0 ? dateString(date[0].Start) ?? string.Empty : string.Empty;
        }

        private static string dateString(DicomDateTime.DT dt)
        {
            if (dt == null || dt.Year == DicomDateTime.NullYear || dt.Month == DicomDateTime.NullMonth || dt.Day == DicomDateTime.NullDay)
            {
                return null;
            }
            return dt.ToString("YMD");
        }

        /// <summary>
        /// The first digits of the MD5 hash of the text, in hexadecimal.
        /// </summary>
        private static string hash(string text, int length)
        {
            using (MD5 md5 = MD5.Create())
            {
                StringBuilder sb = new StringBuilder();
                foreach (byte b in md5.ComputeHash(Encoding.ASCII.GetBytes(text)))
                {
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString(0, length);
            }
        }
    }
}
