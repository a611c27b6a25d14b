// Stand-in for Crownwood DotNetMagic: the pages of a WizardControl, in order.
using System.Collections.ObjectModel;
using Crownwood.DotNetMagic.Controls;

namespace Crownwood.DotNetMagic.Collections
{
    public class WizardPageCollection : Collection<WizardPage>
    {
        readonly WizardControl _owner;

        internal WizardPageCollection(WizardControl owner)
        {
            _owner = owner;
        }

        public void AddRange(WizardPage[] pages)
        {
            foreach (WizardPage page in pages)
                Add(page);
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            _owner.PagesChanged();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            _owner.PagesChanged();
        }
    }
}
