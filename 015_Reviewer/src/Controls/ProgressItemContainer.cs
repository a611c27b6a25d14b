/*
 * A scrolling list of ProgressItem controls, one for each queue item, with a single selection.
 * Items enter and leave through the nested ItemCollection, which updates the underlying
 * QueueItemCollection and then adds or removes the matching control. Selection changes when an
 * item is clicked or when SelectedItem or SelectedIndex is set. Each change raises
 * SelectedItemChanged, which the container itself handles to mark matching controls as selected
 * and clear the rest.
 */
using System.Drawing;
using System.Windows.Forms;
using Reviewer.Queue;

namespace Reviewer.Controls
{
    public class ProgressItemContainer : UserControl
    {
        public delegate void ProgressItemContainerEventHandler(IQueueItem item);

        public event ProgressItemContainerEventHandler SelectedItemChanged;

        /// <summary>
        /// -1 means no selection; any other value is an index into _items.
        /// </summary>
        private int _selectedIndex;
        private ItemCollection _items;

        public int SelectedIndex
        {
            get { return _selectedIndex; }

            set
            {
                // There is no range check, and the event fires even when the value is unchanged.
                // Invoke cannot meet a null event because the constructor always subscribes.
                _selectedIndex = value;
                SelectedItemChanged.
                    Invoke(SelectedItem);
            }
        }

        public IQueueItem SelectedItem
        {
            get
            {
                // An index at or past Count, for example after the last items are removed, yields
                // null rather than throwing.
                if (_selectedIndex != -1 &&
                    _selectedIndex < _items.Count)
                {
                    return _items[_selectedIndex];
                }

                return null;
            }

            set
            {
                // An item that is not in the collection leaves the selection unchanged.
                int index = _items.IndexOf(value);
                if (index > -1)
                {
                    SelectedIndex = index;
                }
            }
        }

        public ItemCollection Items
        {
            get { return _items; }
        }

        public ProgressItemContainer()
        {
            InitializeComponent();
            _selectedIndex = -1;
            _items = new ItemCollection(this);
            SelectedItemChanged += 
                ProgressItemContainer_SelectedItemChanged;
        }

        protected void AddItem(IQueueItem item)
        {
            ProgressItem progressItem = new ProgressItem(item);
            progressItem.Load += this.progressItemContainer_Load;
            progressItem.Click += this.progressItem_Click;
            // With Dock set to Top, later-added controls are docked before earlier ones, so the
            // newest item appears at the top.
            progressItem.Dock = DockStyle.Top;
            Controls.Add(progressItem);
        }

        protected void RemoveItem(IQueueItem item)
        {
            ProgressItem progressItem = null;
            // Matching uses reference equality on the item. The break is required because removing
            // from Controls while the foreach is still enumerating it would invalidate the
            // enumerator.
            foreach (Control current in Controls)
            {
                progressItem = current as ProgressItem;
                if ((progressItem != null) &&
                    (progressItem.Item == item))
                {
                    Controls.Remove(progressItem);
                    break;
                }
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            // GetChildAtPoint returns only a direct child, so only a ProgressItem under the click
            // selects.
            ProgressItem item =
                GetChildAtPoint(e.Location) as ProgressItem;

            if (item != null)
            {
                SelectedItem = item.Item;
            }
        }

        private void ProgressItemContainer_SelectedItemChanged(IQueueItem item)
        {
            ProgressItem current;
            foreach (Control control in Controls)
            {
                current = control as ProgressItem;
                if (current != null)
                {
                    if (current.Item == item)
                    {
                        current.Selected = true;
                    }
                    else
                    {
                        current.Selected = false;
                    }
                }
            }
        }

        private void progressItem_Click(object sender, System.EventArgs e)
        {
            ProgressItem item = sender as ProgressItem;

            if (item != null)
            {
                SelectedItem = item.Item;
            }
        }

        private void progressItemContainer_Load(object sender, System.EventArgs e)
        {
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ProgressItemContainer
            // 
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(0, 100);
            this.BackColor = System.Drawing.Color.White;
            this.Name = "ProgressItemContainer";
            this.Size = new System.Drawing.Size(420, 150);
            this.ResumeLayout(false);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Add and Remove hide the base members with new, so they run only through a reference
        /// typed as ItemCollection; calls through a QueueItemCollection reference skip the
        /// controls.
        /// </summary>
        public class ItemCollection : QueueItemCollection
        {
            private ProgressItemContainer container;

            public ItemCollection(ProgressItemContainer c)
            {
                container = c;
            }

            public new int Add(IQueueItem item)
            {
                int returnVal = base.Add(item);
                container.AddItem(item);
                return returnVal;
            }

            public new void Remove(IQueueItem item)
            {
                // The index is read before the base removal. When the removed item sat before the
                // selection, the index shifts down: if 3 is selected and 1 is removed, the index
                // becomes 2 and keeps the same item. The field is written directly, so
                // SelectedItemChanged is not raised.
                int index = IndexOf(item);
                base.Remove(item);
                container.RemoveItem(item);
                if (index > -1 && index < container._selectedIndex)
                {
                    container._selectedIndex--;
                }
            }
        }
    }
}
