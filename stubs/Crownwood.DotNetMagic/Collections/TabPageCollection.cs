// Stand-in for Crownwood DotNetMagic: the pages of a TabControl, kept in order; changes go to the control.
using System.Collections.ObjectModel;
using Crownwood.DotNetMagic.Controls;

namespace Crownwood.DotNetMagic.Collections
{
    public class TabPageCollection : Collection<TabPage>
    {
        readonly TabControl _owner;

        internal TabPageCollection(TabControl owner)
        {
            _owner = owner;
        }

        public void AddRange(TabPage[] pages)
        {
            foreach (TabPage page in pages)
                Add(page);
        }

        protected override void InsertItem(int index, TabPage item)
        {
            base.InsertItem(index, item);
            _owner.PageAdded(item);
        }

        protected override void RemoveItem(int index)
        {
            TabPage page = this[index];
            base.RemoveItem(index);
            _owner.PageRemoved(page, index);
        }

        protected override void SetItem(int index, TabPage item)
        {
            RemoveItem(index);
            InsertItem(index, item);
        }

        protected override void ClearItems()
        {
            while (Count > 0)
                RemoveItem(Count - 1);
        }
    }
}
