using System;
using System.Collections.Generic;
using System.Linq;

using Reviewer.Common.IOD;

namespace Reviewer.Processors
{
    /// <summary>
    /// What the processors share: Process runs the work on the caller's thread, once, and raises
    /// StatusChanged as it goes; Cancel is seen before the next item.
    /// </summary>
    public abstract class ProcessorBase : IProcessor
    {
        private ProcessorStatus status = ProcessorStatus.Idle;
        private int percent;
        private string description = string.Empty;

        public event ProcessorStatusChangedEventHandler StatusChanged;

        protected abstract void process();

        public void Process()
        {
            setStatus(ProcessorStatus.Running, 0, string.Empty);
            try
            {
                process();
                if (status == ProcessorStatus.PendingCancel || status == ProcessorStatus.Cancelled)
                    setStatus(ProcessorStatus.Cancelled, percent, Localization.LocalizationHelper.GetString("Cancelled"));
                else
                    setStatus(ProcessorStatus.Complete, 100, Localization.LocalizationHelper.GetString("Complete"));
            }
            catch (Exception e)
            {
                Common.Diagnostics.ApplicationTracer.WriteFormatted(System.Diagnostics.TraceLevel.Error, "{0} failed: {1}", GetType().Name, e.Message);
                setStatus(ProcessorStatus.Failed, percent, e.Message);
            }
        }

        public void Cancel()
        {
            if (status == ProcessorStatus.Running)
                setStatus(ProcessorStatus.PendingCancel, percent, Localization.LocalizationHelper.GetString("CancelPending"));
            else if (status == ProcessorStatus.Idle)
                setStatus(ProcessorStatus.Cancelled, percent, Localization.LocalizationHelper.GetString("Cancelled"));
        }

        public int GetPercentComplete() { return percent; }

        public ProcessorStatus GetStatus() { return status; }

        public string GetStatusDescription() { return description; }

        public void OnStatusChanged(IProcessor sender)
        {
            if (StatusChanged != null)
                StatusChanged(sender);
        }

        /// <summary>
        /// True once Cancel has been asked for; the work stops before its next item.
        /// </summary>
        protected bool cancelPending
        {
            get { return status == ProcessorStatus.PendingCancel; }
        }

        /// <summary>
        /// Reports item done of count, with a description of it.
        /// </summary>
        protected void progress(int done, int count, string itemDescription)
        {
            setStatus(status, count == 0 ? 100 : done * 100 / count, itemDescription);
        }

        protected static IEnumerable<ReviewerInstance> instancesOf(IEnumerable<ReviewerStudy> studies)
        {
            return studies.SelectMany(study => study.Series).SelectMany(series => series.Instances);
        }

        private void setStatus(ProcessorStatus newStatus, int newPercent, string newDescription)
        {
            status = newStatus;
            percent = newPercent;
            description = newDescription;
            OnStatusChanged(this);
        }
    }
}
