/*
 * Replaces series stubs in a study with full series fetched from the PHI provider registered for
 * that study.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using LorbeRio.Common.Lib.IOD;

using Reviewer.Common.Diagnostics;
using Reviewer.Common.IOD;
using Pririren.PHI.Dicom;

namespace Reviewer.Helpers
{
    public static class DicomPhiProviderImportAdapter
    {
        /// <summary>
        /// If there is no provider, the study comes back unchanged. Otherwise each series is
        /// removed and looked up by its first SeriesInstanceUID. When the provider returns it and
        /// DicomPhiConverter converts it, the converted series is added back; otherwise a warning
        /// is logged and the series stays removed. The same study object is changed in place and
        /// returned.
        /// </summary>
        public static ReviewerStudy CompleteStubs(ReviewerStudy study)
        {
            IDicomPhiProvider provider = ProviderRegistry.Instance.GetProvider(study);
            if (provider != null)
            {
                // Loops over a copy because the loop body removes from and adds to study.Series.
                foreach (ReviewerSeries seriesIOD in study.Series.ToArray())
                {
                    study.Series.Remove(seriesIOD);
                    Pririren.PHI.Dicom.Series narSeries =
                        provider.RetrieveSeries(seriesIOD.SeriesInstanceUID[0]);
                    if (narSeries != null)
                    {
                        ReviewerSeries repSeries;
                        if ((repSeries = DicomPhiConverter.Convert(narSeries)) != null)
                        {
                            study.Series.Add(repSeries);
                            continue;
                        }
                    }
                    ApplicationTracer.WriteFormatted(
                        System.Diagnostics.TraceLevel.Warning, 
                        "Unable to complete series stub: {0}",
                        seriesIOD.GetFirst_SeriesInstanceUID());
                }
            }
            return study;
        }
    }
}
