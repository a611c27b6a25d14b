/*
 * Holds a query reply: a status data set and a list of result data sets, with the list created on
 * first use.
 */
using LorbeRio.Common.Lib.DataElement;
using System.Collections.Generic;
namespace Reviewer.Query
{
    public class PhiQueryResponse
    {
        private object syncRoot = new object();

        public Sequence Status { get; set; }

        private List<Sequence> _results = null;
        public List<Sequence> Results
        {
            get
            {
                if (this._results == null)
                {
                    lock (this.syncRoot)
                    {
                        // Checking again under the lock stops two threads that both saw null from
                        // each creating a list, which would lose one thread's added results.
                        if (this._results == null)
                            this._results = new List<Sequence>();
                    }
                }
                return this._results;
            }
        }
    }
}
