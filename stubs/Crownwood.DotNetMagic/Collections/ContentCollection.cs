// Stand-in for Crownwood DotNetMagic: the contents a DockingManager knows, found by title.
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Docking;

namespace Crownwood.DotNetMagic.Collections
{
    public class ContentCollection : Collection<Content>
    {
        readonly DockingManager _manager;

        internal ContentCollection(DockingManager manager)
        {
            _manager = manager;
        }

        /// <summary>Makes a content for the control; it stays hidden until docked or shown.</summary>
        public Content Add(Control control, string title)
        {
            Content content = new Content(_manager, control, title);
            Add(content);
            return content;
        }

        public Content this[string title]
        {
            get
            {
                foreach (Content content in this)
                {
                    if (content.Title == title)
                        return content;
                }
                return null;
            }
        }

        protected override void RemoveItem(int index)
        {
            _manager.Detach(this[index]);
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            while (Count > 0)
                RemoveItem(Count - 1);
        }
    }
}
