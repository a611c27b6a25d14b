using System.Collections.Generic;

using Reviewer.Common.IOD;
using Reviewer.Common.Storage;

namespace Reviewer.Importers
{
    /// <summary>
    /// Base of the jobs that put studies into a data store; GetResult returns the studies stored.
    /// </summary>
    public abstract class ImporterBase
    {
        protected IDataStore dataStore;

        protected ImporterBase(IDataStore dest)
        {
            dataStore = dest;
        }

        public abstract void Import();

        public abstract List<ReviewerStudy> GetResult();
    }
}
