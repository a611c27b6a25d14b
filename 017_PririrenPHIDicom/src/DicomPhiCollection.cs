using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using LorbeRio.Common.Lib.DataElement;

namespace Pririren.PHI.Dicom
{
    /// <summary>
    /// This class is the base class for all PHI object relating to DICOM source files (use, patient, study, series, instance).
    /// Any PHI operation is propagated to all of the sources using this class.
    /// </summary>
    public abstract class DicomPhiCollection<T> : ISequenceSource
        where T : ISequenceSource
    {
        /// <summary>
        /// Every PHI edit made through this collection is fanned out to each entry here, so all
        /// files of one patient, study or series change together.
        /// </summary>
        protected ObservableCollection<T> Sources
        {
            get { return _sources; }
        }

        private ObservableCollection<T> _sources = new ObservableCollection<T>();

        /// <summary>
        /// The entries an edit is fanned out to: Sources, unless a stub keeps a list of its own.
        /// </summary>
        protected virtual System.Collections.Generic.IEnumerable<ISequenceSource> Targets
        {
            get { return Sources.Cast<ISequenceSource>(); }
        }

        /// <summary>
        /// An empty DICOM sequence used by locators when attempting to locate the object and then instantiate it
        /// </summary>
        public abstract Sequence SampleSequence { get; }
        
        /// <summary>
        /// Reads come from a single representative sequence, not from every source, so they show
        /// only what SampleSequence holds; without one, every lookup gives null.
        /// </summary>
        public DataElementBase this[DicomTag tag]
        {
            get { return Find(tag); }
        }

        public DataElementBase this[ushort group, ushort element]
        {
            get { return Find(new DicomTag(group, element)); }
        }

        public DataElementBase Find(DicomTag tag)
        {
            Sequence sample = SampleSequence;
            return sample == null ? null : sample.FindElement(tag);
        }

        public DataElementBase Find(ushort group, ushort element)
        {
            return Find(new DicomTag(group, element));
        }
        
        /// <summary>
        /// Parallel.ForEach returns only after every source has been handled. Failures from any
        /// source come back together in one AggregateException, and sources that already succeeded
        /// keep their change. An empty Sources list makes this a no-op.
        /// </summary>
        public void Add(DataElementBase data, Sequence.DupFlag duplication = Sequence.DupFlag.Replace)
        {
            Parallel.ForEach(this.Targets, source => source.Add(data, duplication));
        }

        public void Add(Sequence sequence, Sequence.DupFlag duplication = Sequence.DupFlag.Replace)
        {
            Parallel.ForEach(this.Targets, source => source.Add(sequence, duplication));
        }

        public void Delete(DicomTag tag)
        {
            Parallel.ForEach(this.Targets, source => source.Delete(tag));
        }

        public void Delete(ushort group, ushort element)
        {
            Parallel.ForEach(this.Targets, source => source.Delete(group, element));
        }

        public void Delete(Sequence sequence)
        {
            Parallel.ForEach(this.Targets, source => source.Delete(sequence));
        }

        /// <summary>
        /// Clear runs on every source, so it empties the data of all underlying files, not just
        /// one.
        /// </summary>
        public void Clear()
        {
            Parallel.ForEach(this.Targets, source => source.Clear());
        }
    }

    /// <summary>
    /// Starts with one empty Instance, so the stub has a sequence to hold values before it has any
    /// real files.
    /// </summary>
    public class SeriesStub : Series
    {
        public SeriesStub()
        {
            Sources.Add(new Instance());
        }
        /// <summary>
        /// Returns null when there are no sources, so callers must allow for a null sequence.
        /// </summary>
        public Sequence SampleSequence
        {
            get
            {
                Sequence sequence = null;
                var instance = Sources.FirstOrDefault();
                if (instance != null) { sequence = instance.Sequence; }
                return sequence;
            }
        }

        /// <summary>
        /// This method must always return an list of instances. It does so by returning an empty list, and so is not supported for
        /// a series stub object. Once this object is converted into a proper series object, then this method will work.
        /// </summary>
        public System.Collections.Generic.IList<Instance> Instances
        {
            // A new empty list is built on each call, so anything added to the returned list is
            // lost.
            get { return new System.Collections.Generic.List<Instance>(); }
        }
    }

    /// <summary>
    /// Extension methods for navigating PHI objects
    /// </summary>
    public static class DicomPhiNavigation
    {
        /// <summary>
        /// True when the UID element is present with a first value equal to uid; an item without
        /// the UID, such as a series stub's blank instance, does not match.
        /// </summary>
        private static bool FirstValueIs(UI elem, string uid)
        {
            return elem != null && elem.Count > 0 && elem[0] == uid;
        }

        /// <summary>
        /// Locate a study by its study instance UID
        /// </summary>
        /// <returns>The matching study or null if not found</returns>
        public static Study Study(this System.Collections.Generic.IEnumerable<Study> studies, string studyUid)
        {
            // Compares only the first UID value of each study and returns the first match.
            return studies.Where(st => FirstValueIs(st[DicomTag.StudyInstanceUID] as UI, studyUid)).FirstOrDefault();
        }


        /// <summary>
        /// Locate a series by its series instance UID
        /// </summary>
        /// <returns>The matching series or null if not found</returns>
        public static Series Series(this System.Collections.Generic.IEnumerable<Series> series, string seriesUid)
        {
            return series.Where(se => FirstValueIs(se[DicomTag.SeriesInstanceUID] as UI, seriesUid)).FirstOrDefault();
        }


        /// <summary>
        /// Locate an instance by its SOP instance UID
        /// </summary>
        /// <returns>The matching instance or null if not found</returns>
        public static Instance Instance(this System.Collections.Generic.IEnumerable<Instance> instances, string instanceUid)
        {
            return instances.Where(inst => FirstValueIs(inst[DicomTag.SOPInstanceUID] as UI, instanceUid)).FirstOrDefault();
        }

        /// <summary>
        /// Get the study UID
        /// </summary>
        /// <returns>The string identifying the study</returns>
        public static string Uid(this Study study)
        {
            // Unlike the locators above, a missing or empty UID element gives an empty string here
            // rather than null.
            var elem = study[DicomTag.StudyInstanceUID] as UI;
            if (elem == null || elem.Count == 0) { return string.Empty; }
            return elem[0];
        }

        /// <summary>
        /// Get the series UID
        /// </summary>
        /// <returns>The string identifying the series</returns>
        public static string Uid(this Series series)
        {
            var elem = series[DicomTag.SeriesInstanceUID] as UI;
            if (elem == null || elem.Count == 0) { return string.Empty; }
            return elem[0];
        }

        /// <summary>
        /// Get the instance UID
        /// </summary>
        /// <returns>The string identifying the instance</returns>
        public static string Uid(this Instance instance)
        {
            var elem = instance[DicomTag.SOPInstanceUID] as UI;
            if (elem == null || elem.Count == 0) { return string.Empty; }
            return elem[0];
        }
    }

    /// <summary>
    /// This Sources list is separate from the one on Study. It seeds a single SequenceSource so
    /// values can be stored before any real study data exists.
    /// </summary>
    public class StudyStub : Study
    {
        protected new ObservableCollection<SequenceSource> Sources
        {
            get { return _sources; }
        }

        private ObservableCollection<SequenceSource> _sources = new ObservableCollection<SequenceSource>();

        public StudyStub()
        {
            Sources.Add(new SequenceSource());
        }

        protected override System.Collections.Generic.IEnumerable<ISequenceSource> Targets
        {
            get { return Sources; }
        }

        public override Sequence SampleSequence
        {
            get { return Sources[0].Sequence; }
        }
        
        /// <summary>
        /// This method must always return a list of series. It does so by returning an empty list, and so is not supported for
        /// a study stub object. Once this object is converted into a proper study object, then this method will work.
        /// </summary>
        public System.Collections.Generic.IList<Series> Series
        {
            // A new empty list is built on each call, so the stub contributes no series to
            // navigation or file set creation.
            get { return new System.Collections.Generic.List<Series>(); }
        }
    }

    /// <summary>
    /// Like StudyStub, this keeps its own Sources list, seeded with one empty SequenceSource.
    /// </summary>
    public class PatientStub : Patient
    {
        protected new ObservableCollection<SequenceSource> Sources
        {
            get { return _sources; }
        }

        private ObservableCollection<SequenceSource> _sources = new ObservableCollection<SequenceSource>();

        public PatientStub()
        {
            Sources.Add(new SequenceSource());
        }

        protected override System.Collections.Generic.IEnumerable<ISequenceSource> Targets
        {
            get { return Sources; }
        }

        public override Sequence SampleSequence
        {
            get { return Sources[0].Sequence; }
        }

        /// <summary>
        /// This method must always return a list of studies. It does so by returning an empty list, and so is not supported for
        /// a patient stub object. Once this object is converted into a proper patient object, then this method will work.
        /// </summary>
        public System.Collections.Generic.IList<Study> Studies
        {
            // A new empty list is built on each call, so a stub patient adds nothing to a file
            // set.
            get { return new System.Collections.Generic.List<Study>(); }
        }
    }

    /// <summary>
    /// This generic class is used as the base class for most currently supported DICOM PHI settings, and is instantiated directory for
    /// objects which are navigated via absolute position (files,images)
    /// </summary>
    public class SequenceSource : ISequenceSource
    {
        /// <summary>
        /// The source of the DICOM data container sequence
        /// </summary>
        public Sequence Sequence { get; set; }
        
        /// <summary>
        /// A source with no sequence yet reads as having no elements, and every lookup gives null.
        /// </summary>
        public DataElementBase this[DicomTag tag]
        {
            get 
            {
                if (Sequence == null) { return null; }
                return Sequence.FindElement(tag);
            }
        }

        public DataElementBase this[ushort group, ushort element]
        {
            get
            {
                if (Sequence == null) { return null; }
                return Sequence.FindElement(new DicomTag(group, element));
            }
        }

        public DataElementBase Find(DicomTag tag)
        {
            if (Sequence == null) { return null; }
            return Sequence.FindElement(tag);
        }

        public DataElementBase Find(ushort group, ushort element)
        {
            if (Sequence == null) { return null; }
            return Sequence.FindElement(new DicomTag(group, element));
        }

        /// <summary>
        /// The sequence is created lazily on the first add, so adding to an empty source never
        /// fails on null.
        /// </summary>
        public void Add(DataElementBase data, Sequence.DupFlag duplication = Sequence.DupFlag.Replace)
        {
            if (Sequence == null) { Sequence = new Sequence(); }
            Sequence.Add(data, duplication);
        }

        public void Add(Sequence sequence, Sequence.DupFlag duplication = Sequence.DupFlag.Replace)
        {
            if (Sequence == null) { Sequence = new Sequence(); }
            Sequence.Add(sequence, duplication);
        }

        /// <summary>
        /// Deleting from a source with no sequence does nothing and does not create one.
        /// </summary>
        public void Delete(DicomTag tag)
        {
            if (Sequence != null){ Sequence.DeleteElement(tag); }
        }

        public void Delete(ushort group, ushort element)
        {
            if (Sequence != null) { Sequence.DeleteElement(group,element); }
        }

        public void Delete(Sequence sequence)
        {
            if (Sequence != null) { Sequence.DeleteElements(sequence); }
        }

        public void Clear()
        {
            if (Sequence != null) { Sequence.Clear(); }
        }
    }
}
