/*
 * Typed list of IQueueItem over CollectionBase's untyped inner list: each member casts or forwards
 * to it, and the parameterless Sort uses a QueueItemComparer.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Reviewer.Queue
{
	public class QueueItemCollection : CollectionBase
	{
		public IQueueItem this[int index]
		{
			get { return (IQueueItem)InnerList[index]; }
			set { InnerList[index] = value; }
		}


		/// <summary>
		/// Returns the index the item landed at, which is the old count.
		/// </summary>
		public int Add(IQueueItem i) { return InnerList.Add(i); }

		public bool Contains(IQueueItem item) { return InnerList.Contains(item); }
		public int  IndexOf(IQueueItem item) { return InnerList.IndexOf(item); }
		public void Remove(IQueueItem item) { InnerList.Remove(item); }


		public void Sort()
		{
			QueueItemComparer comparer = new QueueItemComparer();
			Sort(comparer);
		}
		public void Sort(IComparer comparer)
		{
			InnerList.Sort(comparer);
		}
	}

}
