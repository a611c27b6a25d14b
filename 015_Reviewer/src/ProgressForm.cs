/*
 * Mirrors the shared QueueManager item list in a ProgressItemContainer and enables the toolbar
 * buttons according to the status of the selected item. The constructor subscribes to the
 * manager's add and remove events, then initializeDisplay loads the items already queued and hooks
 * each one's StatusChanged event. Selection and status changes reach UpdateDisplay through
 * BeginInvoke, and only once the form's handle exists. The buttons send retry, cancel and remove
 * requests back to QueueManager or to the item itself.
 */
using System;
using Microsoft.VisualBasic;
using System.Windows.Forms;
using System.Collections.Generic;
using Reviewer.Controls;
using Reviewer.Queue;
namespace Reviewer
{
    public partial class ProgressForm : ReviewerForm
    {
        #region Private Constants
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Created and wired to their click handlers in InitializeComponent.
        /// </summary>
        private ToolStrip toolStrip;
        private ProgressItemContainer progressItemContainer;
        private ToolStripButton removeToolStripButton;
        private ToolStripButton clearToolStripButton;
        private ToolStripButton retryToolStripButton;
        private ToolStripButton cancelToolStripButton;
        private ToolStripSeparator toolStripSeparator1;

        #endregion

        #region Constructors/Destructors/Finalizers
        public ProgressForm()
        {
            InitializeComponent();

            // The handlers are attached before initializeDisplay copies the current items, so
            // items added later arrive through Instance_ItemAdded.
            QueueManager.Instance.ItemAdded += new QueueManager.QueueManagerItemEventHandler(Instance_ItemAdded);
            QueueManager.Instance.ItemRemoved += new QueueManager.QueueManagerItemEventHandler(Instance_ItemRemoved);

            initializeDisplay();
        }
        #endregion

        #region Methods
        private void initializeDisplay()
        {
            foreach (IQueueItem item in QueueManager.Instance.Items)
            {
                this.progressItemContainer.Items.Add(item);
                // Each shown item gets this subscription, and Instance_ItemRemoved detaches it
                // again.
                item.StatusChanged += new QueueItemStatusChangedHandler(this.currentItem_StatusChanged);
            }

            updateDisplay();

            // Select the last item in the queue
            if (progressItemContainer.Items.Count > 0)
            {
                // Picks the newest item; with three items the index is 2.
                int index = progressItemContainer.Items.Count - 1;
                progressItemContainer.SelectedItem = progressItemContainer.Items[index];
            }
        }

        /// <summary>
        /// Only manages the Clear button while items exist; Retry, Cancel and Remove are left to
        /// UpdateDisplay, which judges them by the selected item. An empty list turns all four off.
        /// </summary>
        private void updateDisplay()
        {
            if (this.progressItemContainer.Items.Count > 0)
            {
                clearToolStripButton.Enabled = true;
            }
            else
            {
                retryToolStripButton.Enabled = false;
                cancelToolStripButton.Enabled = false;
                clearToolStripButton.Enabled = false;
                removeToolStripButton.Enabled = false;
            }
        }

        /// <summary>
        /// Lets BeginInvoke carry the item to UpdateDisplay as its single argument.
        /// </summary>
        public delegate void UpdateDisplayDelegate(IQueueItem item);
        /// <summary>
        /// A null item turns off every button except Clear. PendingCancel enables only Remove, and
        /// Paused or Idle enables only Cancel, leaving the other buttons as they were. A status not
        /// listed here changes nothing.
        /// </summary>
        public void UpdateDisplay(IQueueItem item)
        {
            if (item == null)
            {
                retryToolStripButton.Enabled = false;
                cancelToolStripButton.Enabled = false;
                removeToolStripButton.Enabled = false;
                return;
            }
            switch (item.GetStatus())
            {
                case QueueItemStatus.PendingCancel:
                    removeToolStripButton.Enabled = true;
                    return;
                case QueueItemStatus.Complete:
                case QueueItemStatus.Failed:
                case QueueItemStatus.Cancelled:
                    retryToolStripButton.Enabled = true;
                    cancelToolStripButton.Enabled = false;
                    removeToolStripButton.Enabled = true;
                    break;

                // Conditions when a job cannot be cancelled:
                //   - Job has completed
                //   - Job has already been cancelled
                case QueueItemStatus.Queued:
                    retryToolStripButton.Enabled = false;
                    cancelToolStripButton.Enabled = true;
                    removeToolStripButton.Enabled = true;
                    break;
                case QueueItemStatus.Running:
                    retryToolStripButton.Enabled = false;
                    cancelToolStripButton.Enabled = true;
                    removeToolStripButton.Enabled = false;
                    break;
                case QueueItemStatus.Paused:
                case QueueItemStatus.Idle:
                    cancelToolStripButton.Enabled = true;
                    break;
            }
        }
        #endregion

        #region Instance Event Handlers
        private void Instance_ItemAdded(IQueueItem item)
        {
            this.progressItemContainer.Items.Add(item);
            item.StatusChanged += new QueueItemStatusChangedHandler(this.currentItem_StatusChanged);

            updateDisplay();

            // Select the first item that appears in the queue
            if (progressItemContainer.Items.Count == 1)
            {
                // Only the first item to arrive in an empty list is selected, so a selection the
                // user already made is kept.
                progressItemContainer.SelectedItem = item;
            }
        }

        private void Instance_ItemRemoved(IQueueItem item)
        {
            // The Contains check means the handler is detached only for items this form is
            // showing.
            if (progressItemContainer.Items.Contains(item))
            {
                item.StatusChanged -= new QueueItemStatusChangedHandler(this.currentItem_StatusChanged);
                progressItemContainer.Items.Remove(item);
            }

            if (this.progressItemContainer.Items.Count > 0)
            {
                // Once an item is removed, the selection moves to the first remaining item.
                progressItemContainer.SelectedIndex = 0;
            }
            else
            {
                // BeginInvoke needs a window handle, so the refresh is queued only when the form
                // has been created.
                if (Created)
                {
                    MethodInvoker mi = new MethodInvoker(updateDisplay);
                    BeginInvoke(mi);
                }
            }
        }

        private void progressItemContainer_SelectedItemChanged(IQueueItem item)
        {
            // Only the item that is currently selected refreshes the buttons, and items are
            // matched by their hash codes. BeginInvoke runs UpdateDisplay on the form's own
            // thread, whichever thread raised the event.
            if (Created && progressItemContainer.SelectedItem != null && item.GetHashCode() == progressItemContainer.SelectedItem.GetHashCode())
            {
                object[] objs = new object[1];
                objs[0] = item;

                UpdateDisplayDelegate ud = new UpdateDisplayDelegate(this.UpdateDisplay);
                BeginInvoke(ud, objs);
            }
        }

        private void currentItem_StatusChanged(IQueueItem sender)
        {
            // Uses the same check as the selection handler, so status changes of unselected items
            // leave the buttons alone.
            if (Created && progressItemContainer.SelectedItem != null && sender.GetHashCode() == progressItemContainer.SelectedItem.GetHashCode())
            {
                object[] objs = new object[1];
                objs[0] = sender;

                UpdateDisplayDelegate ud = new UpdateDisplayDelegate(this.UpdateDisplay);
                BeginInvoke(ud, objs);
            }
        }

        private void retryToolStripButton_Click(object sender, EventArgs e)
        {
            IQueueItem item = progressItemContainer.SelectedItem;
            if (item == null)
            {
                return;
            }
            QueueManager.Instance.Retry(item);
        }

        private void cancelToolStripButton_Click(object sender, EventArgs e)
        {
            IQueueItem item = progressItemContainer.SelectedItem;
            if (item == null)
            {
                return;
            }
            QueueManager.Instance.Cancel(item);
        }

        private void removeToolStripButton_Click(object sender, EventArgs e)
        {
            IQueueItem item = progressItemContainer.SelectedItem;
            if (item != null)
            {
                // The item is cancelled before it is taken out of the manager's list.
                item.Cancel();
                QueueManager.Instance.Items.Remove(item);
            }
        }

        private void clearToolStripButton_Click(object sender, EventArgs e)
        {
            // Walks backward so that removing the item at i does not move the items still to be
            // visited.
            for (int i = progressItemContainer.Items.Count - 1; i >= 0; i--)
            {
                // Guards against the list having shrunk below i during earlier removals.
                if (i < progressItemContainer.Items.Count)
                {
                    // Queued items are cancelled and removed. Finished, failed, cancelled and
                    // pending-cancel items are just removed, and Running, Paused and Idle items
                    // stay. With [Running, Complete, Queued], i=2 cancels and removes the Queued
                    // item, i=1 removes Complete, and i=0 keeps Running.
                    switch (progressItemContainer.Items[i].GetStatus())
                    {
                        case QueueItemStatus.Queued:
                            progressItemContainer.Items[i].Cancel();
                            QueueManager.Instance.Items.Remove(progressItemContainer.Items[i]);
                            break;
                        case QueueItemStatus.PendingCancel:
                        case QueueItemStatus.Complete:
                        case QueueItemStatus.Failed:
                        case QueueItemStatus.Cancelled:
                            QueueManager.Instance.Items.Remove(progressItemContainer.Items[i]);
                            break;
                    }
                }
            }
        }
        #endregion
    }
}
