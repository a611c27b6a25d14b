/*
 * Answers PHI queries by turning a DICOM query Sequence into an OData request against a data
 * service, then turning each returned procedure record back into a DICOM result Sequence. Query
 * first requires AcuoServiceConfiguration to be set. createQueryParameters then reads the match
 * keys into a QueryParameters object, and queryProcedures turns those into filters on procedure
 * records, with each record's patient record expanded, and pages through every match.
 * preparePhiQueryResponse then copies only the requested attributes into the response. A trailing
 * asterisk on a text key switches that key from exact matching to prefix matching.
 */
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.DIMSE;
using Reviewer.Common;
using Reviewer.Common.Utility;
using Reviewer.Configuration.Application;
using Pririren.DataService.AcuoPatientInfo;
using System;
using System.Collections.Generic;
using System.Data.Services.Client;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;

namespace Reviewer.Query
{
    public class AcuoHisRisUser : IPhiQuery, IDeviceConfiguration
    {
        #region DeviceConfiguration Methods

        #region IDeviceConfiguration Members

        public DeviceConfiguration DeviceConfiguration
        {
            get
            {
                return AcuoServiceConfiguration;
            }
            set
            {
                // Only a WcfServiceConfiguration or a subclass passes; any other configuration
                // type throws ArgumentException naming the received and expected types, and the
                // stored configuration is left unchanged.
                if (!(value is WcfServiceConfiguration))
                    throw new ArgumentException(string.Format("Unexpected type: {0}, {1} expected.", value.GetType().Name, typeof(WcfServiceConfiguration).Name));

                AcuoServiceConfiguration = value as WcfServiceConfiguration;
            }
        }

        #endregion

        /// <summary>
        /// Query reads ServiceAddress from this on every call and parses it as a Uri, so a relative
        /// or malformed address fails there rather than when the configuration is assigned.
        /// </summary>
        public WcfServiceConfiguration AcuoServiceConfiguration { get; set; }

        #endregion

        #region IPhiQuery Members

        /// <summary>
        /// Runs the whole lookup synchronously: the match keys in queryParameters select procedure
        /// records, and requestedValues decides which attributes each result carries. Every
        /// matching record is loaded before the response is built, and a query with no match keys
        /// applies no filter at all, so it returns every procedure record.
        /// </summary>
        public PhiQueryResponse Query(Sequence queryParameters, Sequence requestedValues)
        {
            if (AcuoServiceConfiguration == null)
                throw new InvalidOperationException("No configuration specified!");

            // A fresh data service context is created per call, so no tracked entities or other
            // context state carry over from one query to the next.
            AREntities context = new AREntities(new Uri(AcuoServiceConfiguration.ServiceAddress));
            IEnumerable<T_HISRISEVENTINFO_RIS> procedures = queryProcedures(context, createQueryParameters(queryParameters));

            return preparePhiQueryResponse(procedures, requestedValues);
        }

        /// <summary>
        /// Get a default request set for C-FIND and E-FIND queries.  
        /// </summary>
        public virtual Sequence GetDefaultRequestValues()
        {
            Sequence requestedValues = new Sequence();
            requestedValues.Add(new LO(DicomTag.PatientID));
            requestedValues.Add(new PN(DicomTag.PatientName));
            requestedValues.Add(new DA(DicomTag.PatientBirthDate));
            requestedValues.Add(new CS(DicomTag.PatientSex));
            requestedValues.Add(new PN(DicomTag.ReferringPhysicianName));
            requestedValues.Add(new SH(DicomTag.AccessionNumber));
            requestedValues.Add(new LO(DicomTag.RequestedProcedureDescription));
            requestedValues.Add(new SH(DicomTag.RequestedProcedureID));
            requestedValues.Add(new DA(DicomTag.ScheduledStudyStartDate));
            requestedValues.Add(new TM(DicomTag.ScheduledStudyStartTime));

            return requestedValues;
        }

        #endregion

        /// <summary>
        /// Builds the OData filter one key at a time. Each Where is appended to the same query, so
        /// the criteria combine with AND, and nothing reaches the service until the
        /// DataServiceCollection below runs it. Expand pulls each procedure's patient record into
        /// the same request, which preparePhiQueryResponse relies on when it reads patient fields.
        /// </summary>
        protected virtual IEnumerable<T_HISRISEVENTINFO_RIS> queryProcedures(AREntities context, QueryParameters queryParameters)
        {
            // Query for procedures
            IQueryable<T_HISRISEVENTINFO_RIS> query = context.T_HISRISEVENTINFO_RIS.Expand("T_HISRISPATIENTINFO_HRP").AsQueryable();

            // For each key the prefix form wins when both forms are present. Patient name is the
            // one key matched with StartsWith even without an asterisk, so an exact name of SMITH
            // also finds SMITHSON; the other keys compare for equality in that case.
            if (!string.IsNullOrWhiteSpace(queryParameters.PatientNameLikeMatch))
                query = query.Where(p => p.T_HISRISPATIENTINFO_HRP.HRP_SCHEDPATIENTNAME.StartsWith(queryParameters.PatientNameLikeMatch));
            else if (!string.IsNullOrWhiteSpace(queryParameters.PatientName))
                query = query.Where(p => p.T_HISRISPATIENTINFO_HRP.HRP_SCHEDPATIENTNAME.StartsWith(queryParameters.PatientName));

            if (!string.IsNullOrWhiteSpace(queryParameters.PatientIdLikeMatch))
                query = query.Where(p => p.T_HISRISPATIENTINFO_HRP.HRP_SCHEDPATIENTID.StartsWith(queryParameters.PatientIdLikeMatch));
            else if (!string.IsNullOrWhiteSpace(queryParameters.PatientId))
                query = query.Where(p => p.T_HISRISPATIENTINFO_HRP.HRP_SCHEDPATIENTID == queryParameters.PatientId);

            if (!string.IsNullOrWhiteSpace(queryParameters.RequestedProcedureIdLikeMatch))
                query = query.Where(p => p.RIS_REQUESTEDPROCEDUREID.StartsWith(queryParameters.RequestedProcedureIdLikeMatch));
            else if (!string.IsNullOrWhiteSpace(queryParameters.RequestedProcedureId))
                query = query.Where(p => p.RIS_REQUESTEDPROCEDUREID == queryParameters.RequestedProcedureId);

            if (!string.IsNullOrWhiteSpace(queryParameters.ScheduledStationAeTitleLikeMatch))
                query = query.Where(p => p.RIS_SCHEDSTATIONAETITLE.StartsWith(queryParameters.ScheduledStationAeTitleLikeMatch));
            else if (!string.IsNullOrWhiteSpace(queryParameters.ScheduledStationAeTitle))
                query = query.Where(p => p.RIS_SCHEDSTATIONAETITLE == queryParameters.ScheduledStationAeTitle);

            if (!string.IsNullOrWhiteSpace(queryParameters.ModalityLikeMatch))
                query = query.Where(p => p.RIS_MODALITY.StartsWith(queryParameters.ModalityLikeMatch));
            else if (!string.IsNullOrWhiteSpace(queryParameters.Modality))
                query = query.Where(p => p.RIS_MODALITY == queryParameters.Modality);

            if (!string.IsNullOrWhiteSpace(queryParameters.AccessionLikeMatch))
                query = query.Where(p => p.RIS_SCHEDACCESSIONNUMBER.StartsWith(queryParameters.AccessionLikeMatch));
            else if (!string.IsNullOrWhiteSpace(queryParameters.Accession))
                query = query.Where(p => p.RIS_SCHEDACCESSIONNUMBER == queryParameters.Accession);

            // Both date bounds are inclusive, and either may be given alone to leave that end of
            // the range open. Only the scheduled start date is compared; the start time is not
            // consulted.
            if (queryParameters.StudyStartFromDate.HasValue)
                query = query.Where(p => p.RIS_SCHEDPROCSTARTDATE >= queryParameters.StudyStartFromDate);

            if (queryParameters.StudyStartToDate.HasValue)
                query = query.Where(p => p.RIS_SCHEDPROCSTARTDATE <= queryParameters.StudyStartToDate);

            // Use a DataServiceCollection to execute the query and fetch all of the pages
            DataServiceCollection<T_HISRISEVENTINFO_RIS> procedures = new DataServiceCollection<T_HISRISEVENTINFO_RIS>(query);
            // The service may answer in pages. A non-null Continuation means more rows remain, so
            // each pass executes the continuation link and appends its page until none is left.
            while (procedures.Continuation != null)
            {
                // Load the next pages
                procedures.Load(context.Execute<T_HISRISEVENTINFO_RIS>(procedures.Continuation));
            }

            // The returned collection already holds every page, so callers enumerate it in memory
            // without further service calls.
            return procedures;
        }

        /// <summary>
        /// Builds one result Sequence per procedure, in the order the service returned them, under
        /// a single success Status; an empty procedure list still yields a success status with no
        /// results.
        /// </summary>
        protected virtual PhiQueryResponse preparePhiQueryResponse(IEnumerable<T_HISRISEVENTINFO_RIS> procedures, Sequence requestedValues)
        {
            PhiQueryResponse results = new PhiQueryResponse();

            results.Status = new Sequence();
            results.Status.Add(new US(DicomTag.Status, CFindRsp.StatusSuccess));

            foreach (T_HISRISEVENTINFO_RIS procedure in procedures)
            {
                Sequence result = new Sequence();

                // Each attribute is added only when its tag appears in requestedValues; the value
                // of the requested element is ignored, and requested tags not handled here are
                // left out of the result. Elements are added in this fixed order, not in the order
                // of the request.
                if (requestedValues.FindElement(DicomTag.PatientID) != null)
                    result.Add(new LO(DicomTag.PatientID, procedure.T_HISRISPATIENTINFO_HRP.HRP_SCHEDPATIENTID));

                if (requestedValues.FindElement(DicomTag.PatientName) != null)
                {
                    // The stored name text is read through PersonName so it is carried as a PN
                    // value; the referring physician below is handled the same way.
                    PersonName patientName = new PersonName();
                    patientName.ReadData(procedure.T_HISRISPATIENTINFO_HRP.HRP_SCHEDPATIENTNAME);
                    result.Add(new PN(DicomTag.PatientName, patientName));
                }

                if (requestedValues.FindElement(DicomTag.PatientSex) != null)
                    result.Add(new CS(DicomTag.PatientSex, procedure.T_HISRISPATIENTINFO_HRP.HRP_SCHEDSEX));

                if (requestedValues.FindElement(DicomTag.PatientBirthDate) != null)
                {
                    // A missing birth date produces an empty DA element, so a requested birth date
                    // is always present in the result even when unknown.
                    DA patientBirthday = (procedure.T_HISRISPATIENTINFO_HRP.HRP_SCHEDPATIENTBIRTHDAY.HasValue ? new DA(DicomTag.PatientBirthDate, procedure.T_HISRISPATIENTINFO_HRP.HRP_SCHEDPATIENTBIRTHDAY.Value) : new DA(DicomTag.PatientBirthDate));
                    result.Add(patientBirthday);
                }

                if (requestedValues.FindElement(DicomTag.ReferringPhysicianName) != null)
                {
                    PersonName referringPhysician = new PersonName();
                    referringPhysician.ReadData(procedure.RIS_REFFERINGPHYSICIAN);
                    result.Add(new PN(DicomTag.ReferringPhysicianName, referringPhysician));
                }

                if (requestedValues.FindElement(DicomTag.AccessionNumber) != null)
                    result.Add(new SH(DicomTag.AccessionNumber, procedure.RIS_SCHEDACCESSIONNUMBER));

                // Study and requested-procedure attributes share one source: both descriptions
                // come from RIS_REQPROCDESCRIPTION, and StudyID and RequestedProcedureID below
                // both come from RIS_REQUESTEDPROCEDUREID, so a request using either tag gets the
                // same data.
                if (requestedValues.FindElement(DicomTag.StudyDescription) != null)
                    result.Add(new LO(DicomTag.StudyDescription, procedure.RIS_REQPROCDESCRIPTION));

                if (requestedValues.FindElement(DicomTag.RequestedProcedureDescription) != null)
                    result.Add(new LO(DicomTag.RequestedProcedureDescription, procedure.RIS_REQPROCDESCRIPTION));

                if (requestedValues.FindElement(DicomTag.StudyID) != null)
                    result.Add(new SH(DicomTag.StudyID, procedure.RIS_REQUESTEDPROCEDUREID));

                if (requestedValues.FindElement(DicomTag.RequestedProcedureID) != null)
                    result.Add(new SH(DicomTag.RequestedProcedureID, procedure.RIS_REQUESTEDPROCEDUREID));

                // A missing start date or time produces an empty element rather than leaving the
                // attribute out.
                if (requestedValues.FindElement(DicomTag.StudyDate) != null)
                    result.Add(procedure.RIS_SCHEDPROCSTARTDATE.HasValue ? new DA(DicomTag.StudyDate, procedure.RIS_SCHEDPROCSTARTDATE.Value) : new DA(DicomTag.StudyDate));

                if (requestedValues.FindElement(DicomTag.ScheduledStudyStartDate) != null)
                    result.Add(procedure.RIS_SCHEDPROCSTARTDATE.HasValue ? new DA(DicomTag.ScheduledStudyStartDate, procedure.RIS_SCHEDPROCSTARTDATE.Value) : new DA(DicomTag.ScheduledStudyStartDate));

                if (requestedValues.FindElement(DicomTag.StudyTime) != null)
                    result.Add(procedure.RIS_SCHEDPROCSTARTTIME.HasValue ? new TM(DicomTag.StudyTime, procedure.RIS_SCHEDPROCSTARTTIME.Value) : new TM(DicomTag.StudyTime));

                if (requestedValues.FindElement(DicomTag.ScheduledStudyStartTime) != null)
                    result.Add(procedure.RIS_SCHEDPROCSTARTTIME.HasValue ? new TM(DicomTag.ScheduledStudyStartTime, procedure.RIS_SCHEDPROCSTARTTIME.Value) : new TM(DicomTag.ScheduledStudyStartTime));

                if (requestedValues.FindElement(DicomTag.ScheduledStationAETitle) != null)
                    result.Add(new AE(DicomTag.ScheduledStationAETitle, procedure.RIS_SCHEDSTATIONAETITLE));

                results.Results.Add(result);
            }


            return results;
        }

        /// <summary>
        /// Reads each match key from the incoming Sequence and stores two forms of it: the value as
        /// given, and a prefix form that is the value without its trailing asterisk, or empty when
        /// there is no asterisk. queryProcedures tests the prefix form first.
        /// </summary>
        private QueryParameters createQueryParameters(Sequence queryParameters)
        {
            // Create query parameters
            string accession = DicomUtility.DataElementToStringRepresentation(queryParameters.FindElement(DicomTag.AccessionNumber));
            // For example, an accession of A12* gives AccessionLikeMatch A12, so queryProcedures
            // filters with StartsWith on A12; A123 gives an empty like-match and an exact
            // comparison against A123.
            string accessionLikeMatch = (accession.EndsWith("*") ? accession.Substring(0, accession.Length - 1) : string.Empty);

            string modality = DicomUtility.DataElementToStringRepresentation(queryParameters.FindElement(DicomTag.Modality));
            string modalityLikeMatch = (modality.EndsWith("*") ? modality.Substring(0, modality.Length - 1) : string.Empty);

            string scheduledStationAeTitle = DicomUtility.DataElementToStringRepresentation(queryParameters.FindElement(DicomTag.ScheduledStationAETitle));
            string scheduledStationAeTitleLikeMatch = (scheduledStationAeTitle.EndsWith("*") ? scheduledStationAeTitle.Substring(0, scheduledStationAeTitle.Length - 1) : string.Empty);

            string requestedProcedureId = DicomUtility.DataElementToStringRepresentation(queryParameters.FindElement(DicomTag.RequestedProcedureID));
            string requestedProcedureIdLikeMatch = (requestedProcedureId.EndsWith("*") ? requestedProcedureId.Substring(0, requestedProcedureId.Length - 1) : string.Empty);

            // Study date/date range
            DA studyDate = queryParameters.FindElement(DicomTag.ScheduledStudyStartDate) as DA;
            DateTime? studyStartFromDate = null;
            DateTime? studyStartToDate = null;
            // Only the first value of the scheduled start date element is used, as a range whose
            // Start and End become the inclusive bounds; an absent or empty element leaves both
            // bounds null and applies no date filter.
            if (studyDate != null && studyDate.Count > 0)
            {
                studyStartFromDate = studyDate[0].Start.ToDateTime();
                studyStartToDate = studyDate[0].End.ToDateTime();
            }

            string patientId = DicomUtility.DataElementToStringRepresentation(queryParameters.FindElement(DicomTag.PatientID));
            string patientIdLikeMatch = (patientId.EndsWith("*") ? patientId.Substring(0, patientId.Length - 1) : string.Empty);

            PN patientName = queryParameters.FindElement(DicomTag.PatientName) as PN;

            StringBuilder patientNameSb = new StringBuilder();
            // The exact name is written from the first PN value only, and it stays an empty string
            // when no name was sent.
            if (patientName != null && patientName.Count > 0)
                patientName[0].Write(patientNameSb);

            string patientNameString = patientNameSb.ToString();
            // The prefix form is taken from the string form of the whole element instead, so a
            // name such as DOE* yields DOE, which takes priority over the exact name in
            // queryProcedures.
            string patientNameLikeMatchString = DicomUtility.DataElementToStringRepresentation(patientName);
            string patientNameLikeMatch = (patientNameLikeMatchString.EndsWith("*") ? patientNameLikeMatchString.Substring(0, patientNameLikeMatchString.Length - 1) : string.Empty);

            return new QueryParameters
            {
                Accession = accession,
                AccessionLikeMatch = accessionLikeMatch,

                Modality = modality,
                ModalityLikeMatch = modalityLikeMatch,

                ScheduledStationAeTitle = scheduledStationAeTitle,
                ScheduledStationAeTitleLikeMatch = scheduledStationAeTitleLikeMatch,

                RequestedProcedureId = requestedProcedureId,
                RequestedProcedureIdLikeMatch = requestedProcedureIdLikeMatch,

                StudyStartFromDate = studyStartFromDate,
                StudyStartToDate = studyStartToDate,

                PatientId = patientId,
                PatientIdLikeMatch = patientIdLikeMatch,

                PatientName = patientNameString,
                PatientNameLikeMatch = patientNameLikeMatch
            };
        }

        /// <summary>
        /// Carries the parsed match keys from createQueryParameters to queryProcedures. Each text
        /// key has an exact form and a LikeMatch prefix form, where an empty LikeMatch means no
        /// trailing asterisk was given; the two dates are inclusive bounds.
        /// </summary>
        protected class QueryParameters
        {
            public string Accession { get; set; }
            public string AccessionLikeMatch { get; set; }

            public string Modality { get; set; }
            public string ModalityLikeMatch { get; set; }

            public string ScheduledStationAeTitle { get; set; }
            public string ScheduledStationAeTitleLikeMatch { get; set; }

            public string RequestedProcedureId { get; set; }
            public string RequestedProcedureIdLikeMatch { get; set; }

            public DateTime? StudyStartFromDate { get; set; }
            public DateTime? StudyStartToDate { get; set; }

            public string PatientId { get; set; }
            public string PatientIdLikeMatch { get; set; }

            public string PatientName { get; set; }
            public string PatientNameLikeMatch { get; set; }


            /// <summary>
            /// Returns true if there are no search criteria saved.
            /// </summary>
            public bool IsEmpty
            {
                // Whitespace-only strings count as absent here, the same test queryProcedures uses
                // before adding a filter, so IsEmpty is true exactly when that method would add no
                // filter.
                get
                {
                    return (
                        string.IsNullOrWhiteSpace(PatientId) &&
                        string.IsNullOrWhiteSpace(PatientIdLikeMatch) &&
                        string.IsNullOrWhiteSpace(PatientName) &&
                        string.IsNullOrWhiteSpace(PatientNameLikeMatch) &&
                        string.IsNullOrWhiteSpace(Accession) &&
                        string.IsNullOrWhiteSpace(AccessionLikeMatch) &&
                        string.IsNullOrWhiteSpace(Modality) &&
                        string.IsNullOrWhiteSpace(ModalityLikeMatch) &&
                        string.IsNullOrWhiteSpace(ScheduledStationAeTitle) &&
                        string.IsNullOrWhiteSpace(ScheduledStationAeTitleLikeMatch) &&
                        string.IsNullOrWhiteSpace(RequestedProcedureId) &&
                        string.IsNullOrWhiteSpace(RequestedProcedureIdLikeMatch) &&
                        !StudyStartFromDate.HasValue &&
                        !StudyStartToDate.HasValue
                    );
                }
            }
        }
    }
}
