// Stand-in for Crownwood DotNetMagic: the buttons of a TitleBar, in order from the right.
using System.Collections.ObjectModel;
using Crownwood.DotNetMagic.Controls;

namespace Crownwood.DotNetMagic.Collections
{
    public class TitleButtonCollection : Collection<TitleButton>
    {
        readonly TitleBar _owner;

        internal TitleButtonCollection(TitleBar owner)
        {
            _owner = owner;
        }

        public void AddRange(TitleButton[] buttons)
        {
            foreach (TitleButton button in buttons)
                Add(button);
        }

        protected override void InsertItem(int index, TitleButton item)
        {
            base.InsertItem(index, item);
            item.Owner = _owner;
            _owner.Invalidate();
        }

        protected override void RemoveItem(int index)
        {
            this[index].Owner = null;
            base.RemoveItem(index);
            _owner.Invalidate();
        }

        protected override void ClearItems()
        {
            foreach (TitleButton button in this)
                button.Owner = null;
            base.ClearItems();
            _owner.Invalidate();
        }
    }
}
