using System;
using System.Collections.Generic;
using Pririren.Misc;
using LorbeRio.Common.Lib.DataElement;


namespace Pririren.PHI.Dicom
{
    /// <summary>
    /// Study, series and instance results can arrive through both return values and events;
    /// failures are reported through RetrieveError.
    /// </summary>
    public interface IDicomPhiProvider : ITrace
    {
        event EventHandler<DicomPhiEventArgs> StudyReady;
        event EventHandler<DicomPhiEventArgs> SeriesReady;
        event EventHandler<DicomPhiEventArgs> InstanceReady;
        event EventHandler<DicomPhiErrorEventArgs> RetrieveError;

        Study RetrieveStudy(string studyUid);
        Series RetrieveSeries(string seriesUid);
        Instance RetrieveInstance(string instanceUid);
    }

    public interface IDicomPhiBrowser : ITrace
    {
        List<Study> GetAvailableStudies();
    }

    public interface IDicomQueryable : ITrace
    {
        /// <summary>
        /// Filtering criteria are passed as a Sequence of data elements.
        /// </summary>
        List<Study> QueryStudies(Sequence queryParameters);
    }


    // Common Interface for attribute manipulation
    //   This is the glue that make the Dicom PHI Library work, but does not bind
    //   the user to the LorbeRio library, other than at integration point for the
    //   .Net interface.
    public interface ISequenceSource
    {
        DataElementBase this[DicomTag tag] { get; }

        DataElementBase this[ushort group, ushort element] { get; }

        DataElementBase Find(DicomTag tag);

        DataElementBase Find(ushort group, ushort element);

        /// <summary>
        /// Defaults to Replace, so an element already present under the same tag is replaced
        /// unless another flag is given.
        /// </summary>
        void Add(DataElementBase data, Sequence.DupFlag duplication = Sequence.DupFlag.Replace);

        /// <summary>
        /// Adds the elements of the given sequence, with the same Replace default for tags
        /// already present.
        /// </summary>
        void Add(Sequence sequence, Sequence.DupFlag duplication = Sequence.DupFlag.Replace);

        void Delete(DicomTag tag);

        void Delete(ushort group, ushort element);

        void Delete(Sequence sequence);

        void Clear();

    }
}
