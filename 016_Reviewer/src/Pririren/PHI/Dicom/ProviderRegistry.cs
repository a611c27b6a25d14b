using System;
using System.Collections.Generic;
using Reviewer.Common.IOD;

namespace Pririren.PHI.Dicom
{
    public class ProviderRegistry
    {
       private static ProviderRegistry _instance;
       private static object _syncRoot = new object();

       /// <summary>
       /// Keys use the equality of ReviewerStudy, so registering the same study twice replaces its
       /// provider instead of adding a second entry.
       /// </summary>
       private Dictionary<ReviewerStudy, IDicomPhiProvider> Registry { get; set; }

       /// <summary>
       /// Double-checked lock, so only one registry is created even when the first calls arrive on
       /// several threads at once.
       /// </summary>
       public static ProviderRegistry Instance
       {
           get
           {
               if (_instance == null)
               {
                   lock (_syncRoot)
                   {
                       if (_instance == null)
                       {
                           _instance = new ProviderRegistry();
                       }
                   }
               }

               return _instance;
           }
       }

       protected ProviderRegistry()
       {
           this.Registry = new Dictionary<ReviewerStudy, IDicomPhiProvider>();
       }

       /// <summary>
       /// Both arguments are required, and a later registration for the same study overwrites the
       /// earlier one.
       /// </summary>
       public void Register(ReviewerStudy study, IDicomPhiProvider dicomProvider)
       {
           if (study == null)
           {
               throw new ArgumentNullException("study");
           }
           if (dicomProvider == null)
           {
               throw new ArgumentNullException("dicomProvider");
           }

           if (this.Registry.ContainsKey(study))
           {
               this.Registry[study] = dicomProvider;
           }
           else
           {
               this.Registry.Add(study, dicomProvider);
           }
       }

       /// <summary>
       /// Returns null, rather than throwing, when no provider was registered for the study.
       /// </summary>
       public IDicomPhiProvider GetProvider(ReviewerStudy study)
       {
           IDicomPhiProvider ret = null;

           if (this.Registry.ContainsKey(study))
           {
               ret = this.Registry[study];
           }

           return ret;
       }
    }
}
