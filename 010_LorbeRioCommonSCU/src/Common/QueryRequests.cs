/*
 * Builds and holds an ordered list of query identifiers for the find and move clients. Each AddXxx
 * builder calls Add() to append a new QueryRequest over an empty sequence, then fills it with the
 * query/retrieve level and its key elements. Keys passed as arguments carry a value, while the key
 * for the level being asked about is added empty so the remote side can return it. The list is
 * kept until Clear is called, and SCUFind and SCUMove clear it after each run.
 */
using System;
using System.Collections;

using LorbeRio.Common.Lib.DataElement;


namespace LorbeRio.Common.SCU.Common
{
	/// <summary>
	/// Summary description for QueryRequests.
	/// </summary>
	public class QueryRequests
	{
		/// <summary>
		/// Tag constants for the query/retrieve level and the identifiers used as keys; each hex
		/// value packs the group number in its high 16 bits and the element number in its low 16
		/// bits.
		/// </summary>
		static readonly DicomTag QRLevel = (DicomTag)0x00080052;
		static readonly DicomTag QueryRootPatientId = (DicomTag)0x00100020;
		static readonly DicomTag QueryRootStudyInstanceUID = (DicomTag)0x0020000D;
		static readonly DicomTag QueryRootSeriesInstanceUID = (DicomTag)0x0020000E;
		static readonly DicomTag QueryRootSopInstance = (DicomTag)0x00080018;

		public int Count
		{
			get { return m_Requests.Count; }
		}
		public QueryRequest this[int index]
		{
			get { return (QueryRequest)m_Requests[index]; }
		}

		/// <summary>
		/// Holds QueryRequest objects only; the indexer casts each entry back without any check.
		/// </summary>
		protected ArrayList m_Requests = new ArrayList();

		public QueryRequests()
		{
		}
		public void Clear()
		{
			m_Requests.Clear();
		}
		public QueryRequest AddPatientRootPatientLevel()
		{
			QueryRequest request = Add();
			request.Add(new CS(QRLevel, "PATIENT"));
			request.Add(new UI(QueryRootPatientId));
			return request;
		}

		public QueryRequest AddPatientRootStudyLevel(string patientId)
		{
			QueryRequest request = Add();
			request.Add(new CS(QRLevel, "STUDY"));
			request.Add(new LO(QueryRootPatientId, patientId));
			request.Add(new UI(QueryRootStudyInstanceUID));
			return request;
		}
		public QueryRequest AddStudyRootStudyLevel()
		{
			QueryRequest request = Add();
			request.Add(new CS(QRLevel, "STUDY"));
			request.Add(new UI(QueryRootStudyInstanceUID));
			return request;
		}

		public QueryRequest AddPatientRootSeriesLevel(string patientId, string studyInstanceUid)
		{
			QueryRequest request = Add();
			request.Add(new CS(QRLevel, "SERIES"));
			request.Add(new LO(QueryRootPatientId, patientId));
			request.Add(new UI(QueryRootStudyInstanceUID, studyInstanceUid));
			request.Add(new UI(QueryRootSeriesInstanceUID));
			return request;
		}
		public QueryRequest AddStudyRootSeriesLevel(string studyInstanceUid)
		{
			QueryRequest request = Add();
			request.Add(new CS(QRLevel, "SERIES"));
			request.Add(new UI(QueryRootStudyInstanceUID, studyInstanceUid));
			request.Add(new UI(QueryRootSeriesInstanceUID));
			return request;
		}

		public QueryRequest AddPatientRootImageLevel(string patientId, string studyId, string seriesId, string sopInstance)
		{
			// The three-argument overload has already added an empty SOP instance element, so this
			// adds a second, valued element for the same tag and leaves the duplicate to the
			// Replace handling in QueryRequest.Add.
			QueryRequest request = AddPatientRootImageLevel(patientId, studyId, seriesId);
			request.Add(new UI(QueryRootSopInstance, sopInstance));
			return request;
		}
		public QueryRequest AddStudyRootImageLevel(string studyId, string seriesId, string sopInstance)
		{
			QueryRequest request = AddStudyRootImageLevel(studyId, seriesId);
			request.Add(new UI(QueryRootSopInstance, sopInstance));
			return request;
		}
		public QueryRequest AddPatientRootImageLevel(string patientId, string studyId, string seriesId)
		{
			QueryRequest request = Add();
			request.Add(new CS(QRLevel, "IMAGE"));
			request.Add(new LO(QueryRootPatientId, patientId));
			request.Add(new UI(QueryRootStudyInstanceUID, studyId));
			request.Add(new UI(QueryRootSeriesInstanceUID, seriesId));
			request.Add(new UI(QueryRootSopInstance));
			return request;
		}
		public QueryRequest AddStudyRootImageLevel(string studyId, string seriesId)
		{
			QueryRequest request = Add();
			request.Add(new CS(QRLevel, "IMAGE"));
			request.Add(new UI(QueryRootStudyInstanceUID, studyId));
			request.Add(new UI(QueryRootSeriesInstanceUID, seriesId));
			request.Add(new UI(QueryRootSopInstance));
			return request;
		}
		public QueryRequest Add()
		{
			return Add(new Sequence());
		}
		public QueryRequest Add(LorbeRio.Common.Lib.DataElement.Sequence msg)
		{
			QueryRequest Request = new QueryRequest(msg);
			m_Requests.Add(Request);
			return Request;
		}


		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}
		/// <summary>
		/// Minimal enumerator that foreach uses by pattern. It starts before the first item and
		/// reads the live list on every step, so items added during a loop are visited, and reading
		/// Current before MoveNext makes the ArrayList throw.
		/// </summary>
		public class Enumerator
		{
			int nIndex;
			QueryRequests m_Collection;
			public Enumerator(QueryRequests collection)
			{
				m_Collection = collection;
				nIndex = -1;
			}

			public bool MoveNext()
			{
				nIndex++;
				return(nIndex < m_Collection.Count);
			}

			public QueryRequest Current
			{
				get
				{
					return(m_Collection[nIndex]);
				}
			}
		}
	}
}
