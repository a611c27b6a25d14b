/*
 * Orders queue items by creation time, earliest first, for non-generic sorting. Equal times
 * compare as 0, and both arguments must be non-null IQueueItem objects.
 */
using System.Collections;
using System.Collections.Generic;

namespace Reviewer.Queue
{
    public class QueueItemComparer : IComparer
    {
        #region IComparer Members
        public int Compare(object x, object y)
        {
            IQueueItem queueItem1 = (IQueueItem)x;
            IQueueItem queueItem2 = (IQueueItem)y;

            if (queueItem1.GetCreationTime() > queueItem2.GetCreationTime())
                return 1;
            else if (queueItem1.GetCreationTime() < queueItem2.GetCreationTime())
                return -1;
            else
                return 0;
        }
        #endregion
    }
}
