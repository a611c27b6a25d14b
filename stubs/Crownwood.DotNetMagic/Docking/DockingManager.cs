// Stand-in for Crownwood DotNetMagic's DockingManager: docks contents along the sides of a container around its inner control, shows and hides them, and saves and loads the layout as XML.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Crownwood.DotNetMagic.Collections;
using Crownwood.DotNetMagic.Common;

namespace Crownwood.DotNetMagic.Docking
{
    /// <summary>Where a content is docked.</summary>
    public enum State
    {
        DockLeft,
        DockRight,
        DockTop,
        DockBottom
    }

    /// <summary>How a drag of a docked window is shown (kept; windows are not dragged).</summary>
    public enum DragFeedbackStyle
    {
        Outline,
        Squares,
        DiamondIndicators
    }

    public class DockingManager
    {
        public delegate void ContentHandler(Content c, EventArgs cea);
        public delegate void ContentHidingHandler(Content c, CancelEventArgs cea);
        public delegate void SaveCustomConfigHandler(XmlTextWriter xmlOut);
        public delegate void LoadCustomConfigHandler(XmlTextReader xmlIn);

        public event ContentHandler ContentShown;
        public event ContentHandler ContentHidden;
        /// <summary>Raised before a content is closed from its window; Cancel keeps it.</summary>
        public event ContentHidingHandler ContentHiding;
#pragma warning disable 67 // contents are not auto-hidden here
        public event ContentHandler ContentAutoHideOpening;
        public event ContentHandler ContentAutoHideClosed;
#pragma warning restore 67
        public event SaveCustomConfigHandler SaveCustomConfig;
        public event LoadCustomConfigHandler LoadCustomConfig;

        readonly Control _container;
        readonly ContentCollection _contents;
        readonly Dictionary<State, Zone> _zones = new Dictionary<State, Zone>();
        Control _innerControl;

        public DockingManager(Control container, VisualStyle style)
        {
            _container = container;
            Style = style;
            _contents = new ContentCollection(this);
        }

        public Control Container
        {
            get { return _container; }
        }

        public VisualStyle Style { get; set; }

        public DragFeedbackStyle FeedbackStyle { get; set; }

        public ContentCollection Contents
        {
            get { return _contents; }
        }

        /// <summary>The control that fills what the docked windows leave of the container.</summary>
        public Control InnerControl
        {
            get { return _innerControl; }
            set
            {
                _innerControl = value;
                if (_innerControl == null)
                    return;
                _innerControl.Dock = DockStyle.Fill;
                if (_innerControl.Parent != _container)
                    _container.Controls.Add(_innerControl);
                keepInnerLast();
            }
        }

        /// <summary>Docks the content in a new window on the given side and shows it.</summary>
        public WindowContent AddContentWithState(Content content, State state)
        {
            Detach(content);
            Zone zone = zoneFor(state, content);
            WindowContent window = new WindowContent(this, state);
            zone.AddWindow(window);
            window.AddContent(content);
            ShowContent(content);
            return window;
        }

        /// <summary>Adds the content as another tab of an existing window and shows it.</summary>
        public WindowContent AddContentToWindowContent(Content content, WindowContent window)
        {
            Detach(content);
            window.AddContent(content);
            ShowContent(content);
            return window;
        }

        public void ShowContent(Content content)
        {
            if (!_contents.Contains(content))
                _contents.Add(content);
            if (content.ParentWindowContent == null)
            {
                AddContentWithState(content, State.DockRight);
                return;
            }
            if (content.Visible)
                return;
            content.Visible = true;
            content.ParentWindowContent.Sync(content);
            ContentShown?.Invoke(content, EventArgs.Empty);
        }

        public void HideContent(Content content)
        {
            if (!content.Visible)
                return;
            content.Visible = false;
            content.ParentWindowContent?.Sync(null);
            ContentHidden?.Invoke(content, EventArgs.Empty);
        }

        public void ShowAllContents()
        {
            foreach (Content content in _contents.ToArray())
                ShowContent(content);
        }

        public void HideAllContents()
        {
            foreach (Content content in _contents.ToArray())
                HideContent(content);
        }

        /// <summary>The close button of a window: asks ContentHiding first.</summary>
        internal void UserHide(Content content)
        {
            CancelEventArgs e = new CancelEventArgs();
            ContentHiding?.Invoke(content, e);
            if (!e.Cancel)
                HideContent(content);
        }

        /// <summary>Takes the content out of its window, dropping the window once it is empty.</summary>
        internal void Detach(Content content)
        {
            WindowContent window = content.ParentWindowContent;
            if (window == null)
                return;
            window.RemoveContent(content);
            if (window.Contents.Length == 0)
            {
                Zone zone = window.Zone;
                zone?.RemoveWindow(window);
                window.Dispose();
            }
        }

        Zone zoneFor(State state, Content content)
        {
            Zone zone;
            if (_zones.TryGetValue(state, out zone))
                return zone;
            zone = new Zone(state);
            zone.Extent = zone.Vertical ? content.DisplaySize.Width : content.DisplaySize.Height;
            // Docking runs from the back of the child order: the zone before its splitter, the inner control last.
            _container.Controls.Add(zone.Splitter);
            _container.Controls.Add(zone);
            _zones[state] = zone;
            keepInnerLast();
            return zone;
        }

        void keepInnerLast()
        {
            if (_innerControl != null && _innerControl.Parent == _container)
                _container.Controls.SetChildIndex(_innerControl, 0);
        }

        #region Layout as XML

        /// <summary>Writes the zones' sizes, each content's side, window and visibility, then the owner's own data.</summary>
        public void SaveConfigToFile(string filename)
        {
            using (XmlTextWriter xmlOut = new XmlTextWriter(filename, Encoding.UTF8))
            {
                xmlOut.Formatting = Formatting.Indented;
                xmlOut.WriteStartDocument();
                xmlOut.WriteStartElement("DockingConfig");
                xmlOut.WriteAttributeString("FormatVersion", "1");

                foreach (Zone zone in _zones.Values)
                {
                    xmlOut.WriteStartElement("Zone");
                    xmlOut.WriteAttributeString("State", zone.State.ToString());
                    xmlOut.WriteAttributeString("Size", zone.Extent.ToString(CultureInfo.InvariantCulture));
                    xmlOut.WriteEndElement();
                }

                foreach (Content content in _contents)
                {
                    WindowContent window = content.ParentWindowContent;
                    if (window == null)
                        continue;
                    xmlOut.WriteStartElement("Content");
                    xmlOut.WriteAttributeString("Title", content.Title);
                    xmlOut.WriteAttributeString("State", window.State.ToString());
                    xmlOut.WriteAttributeString("Window", window.Zone.Windows.IndexOf(window).ToString(CultureInfo.InvariantCulture));
                    xmlOut.WriteAttributeString("Visible", content.Visible.ToString());
                    xmlOut.WriteAttributeString("Current", (window.CurrentContent == content).ToString());
                    xmlOut.WriteEndElement();
                }

                xmlOut.WriteStartElement("CustomData");
                SaveCustomConfig?.Invoke(xmlOut);
                xmlOut.WriteEndElement();

                xmlOut.WriteEndElement();
                xmlOut.WriteEndDocument();
            }
        }

        /// <summary>Puts the contents named in the file back where it says; contents it does not name stay as they are.</summary>
        public void LoadConfigFromFile(string filename)
        {
            List<string[]> saved = new List<string[]>();
            Dictionary<State, int> sizes = new Dictionary<State, int>();

            using (XmlTextReader xmlIn = new XmlTextReader(filename))
            {
                xmlIn.WhitespaceHandling = WhitespaceHandling.None;
                xmlIn.MoveToContent();
                if (xmlIn.Name != "DockingConfig")
                    throw new ArgumentException("Not a docking configuration: " + filename);

                while (xmlIn.Read())
                {
                    if (xmlIn.NodeType != XmlNodeType.Element)
                        continue;
                    if (xmlIn.Name == "Zone")
                    {
                        sizes[parseState(xmlIn.GetAttribute("State"))] = int.Parse(xmlIn.GetAttribute("Size"), CultureInfo.InvariantCulture);
                    }
                    else if (xmlIn.Name == "Content")
                    {
                        saved.Add(new string[] { xmlIn.GetAttribute("Title"), xmlIn.GetAttribute("State"), xmlIn.GetAttribute("Window"), xmlIn.GetAttribute("Visible"), xmlIn.GetAttribute("Current") });
                    }
                    else if (xmlIn.Name == "CustomData")
                    {
                        apply(saved, sizes);
                        if (!xmlIn.IsEmptyElement)
                            LoadCustomConfig?.Invoke(xmlIn);
                        return;
                    }
                }
                apply(saved, sizes);
            }
        }

        void apply(List<string[]> saved, Dictionary<State, int> sizes)
        {
            Dictionary<string, WindowContent> windows = new Dictionary<string, WindowContent>();
            List<Content> current = new List<Content>();
            foreach (string[] entry in saved)
            {
                Content content = _contents[entry[0]];
                if (content == null)
                    continue;
                State state = parseState(entry[1]);
                string key = state + "/" + entry[2];
                bool visible = bool.Parse(entry[3]);

                WindowContent window;
                if (windows.TryGetValue(key, out window))
                    AddContentToWindowContent(content, window);
                else
                    windows[key] = AddContentWithState(content, state);
                if (!visible)
                    HideContent(content);
                else if (bool.Parse(entry[4]))
                    current.Add(content);
            }
            foreach (Content content in current)
                content.ParentWindowContent.Select(content);
            foreach (KeyValuePair<State, int> size in sizes)
            {
                Zone zone;
                if (_zones.TryGetValue(size.Key, out zone))
                    zone.Extent = size.Value;
            }
        }

        static State parseState(string text)
        {
            return (State)Enum.Parse(typeof(State), text);
        }

        #endregion
    }
}
