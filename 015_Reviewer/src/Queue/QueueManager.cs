using System.Collections;
using System.Collections.Generic;
using System;

namespace Reviewer.Queue
{
	public class QueueManager : IDisposable
	{

		#region properties
		private static QueueManager _instance = null;

		public static QueueManager Instance
		{	get
			{
				if (_instance == null)
				{
					_instance = new QueueManager();
				}
				return _instance; 
			}
		}

		// the number of items processed at the same time.
		private Int32 activeItems;

		private Int32 maxActiveItems;

		// this is the collection of all items in the queue.
		private ItemCollection _items;
		public ItemCollection Items { get { return _items; } }

		// this is the queue of items to be processed.
		private QueueItemCollection queue;
		#endregion
		/// <summary>
		/// Protected so that callers go through Instance.
		/// </summary>
		protected QueueManager()
		{
			maxActiveItems = 1;
			queue = new QueueItemCollection();
			_items = new ItemCollection(this);

			this.ItemAdded += new QueueManagerItemEventHandler(QueueManager_ItemAdded);
			this.ItemRemoved += new QueueManagerItemEventHandler(QueueManager_ItemRemoved);
		}

		/// <summary>
		/// Cancelled items left in the queue are skipped when processQueue reaches them.
		/// </summary>
		public void Dispose()
		{
			// Cancel all the tasks on the queue.
			for (int i = 0; i < _items.Count; i++)
			{
				_items[i].Cancel();
			}
		}

		#region canceling or retrying an item

		public bool Cancel(IQueueItem item)
		{
			if (!_items.Contains(item)) { return false; }
			item.Cancel();
			// The item stays in Items so Retry can queue it again. Dequeue does not stop an item
			// that is already running.
			Dequeue(item);
			return true;
		}

		public bool Retry(IQueueItem item)
		{
			if (!Items.Contains(item))  { return false; }
			// An item still waiting in the queue is not added a second time.
			if (queue.Contains(item))  { return false; }
			Enqueue(item);
			return true;
		}
		#endregion

		protected void Enqueue(IQueueItem item)
		{
			lock (queue)
			{
				queue.Add(item);
				item.Queue();
				processQueue();
			}
		}

		protected void Dequeue(IQueueItem item)
		{
			lock (queue)
			{
				if (queue.Contains(item) == true)
				{
					queue.Remove(item);
				}
			}
		}


		// The basic loop that processes the queue.
		private void processQueue()
		{
			lock (queue)
			{
				if (queue.Count < 1) { return; }

				// With maxActiveItems at 1, a second item waits here until the running item's callback
				// lowers the count.
				if (activeItems < maxActiveItems)
				{
					QueueItemRunDelegate d;

					IQueueItem item = queue[0];
					AsyncCallback callback;

					queue.Remove(item);

					// remove the cancelled items from processing
					if (item.GetStatus() == QueueItemStatus.Cancelled)
					{
						processQueue();
						return;
					}

					// prepare the callback signal.
					callback = new AsyncCallback(queueItemCallback);

					// get running
					d = new QueueItemRunDelegate(item.Run);
					activeItems++;
					// Run executes on a thread pool thread. Passing the delegate as state lets the
					// callback end it.
					d.BeginInvoke(callback, d);
				}
			}
		}

		// Called when an item gets Run to completion.
		void queueItemCallback(IAsyncResult ar)
		{
			// Clean up the delegate
			(ar.AsyncState as QueueItemRunDelegate).EndInvoke(ar);
			lock (queue)
			{
				activeItems--;
				// restart processing of the queue
				processQueue();
			}
		}


		#region events
		#region event delegates
		public delegate void QueueManagerItemEventHandler (IQueueItem item);
		#endregion

		public event QueueManagerItemEventHandler ItemAdded;
		void QueueManager_ItemAdded(IQueueItem item)
		{
		}

		public event QueueManagerItemEventHandler ItemRemoved;
		void QueueManager_ItemRemoved(IQueueItem item)
		{
		}

		#region boring private internal classes

		public class ItemCollection : QueueItemCollection
		{
			private QueueManager manager;

			public ItemCollection(QueueManager mgr)
			{
				manager = mgr;
			}

			public new int Add(IQueueItem item)
			{
				int i;
				i = base.Add(item);
				// Enqueue starts the item at once if nothing is active, before ItemAdded is
				// raised.
				manager.Enqueue(item);
				if (manager.ItemAdded != null)
				{
					manager.ItemAdded(item);
				}
				return i;
			}

			public new void Remove(IQueueItem item)
			{
				base.Remove(item);
				manager.Dequeue(item);
				if (manager.ItemRemoved != null)
				{
					manager.ItemRemoved(item);
				}
			}
		}
		#endregion
		#endregion
	}
}
