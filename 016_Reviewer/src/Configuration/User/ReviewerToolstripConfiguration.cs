using System;
using System.Drawing;

namespace Reviewer.Configuration.User
{
    /// <summary>
    /// Saved state of a toolbar: its name, location and visibility. Name is null until assigned.
    /// </summary>
    [Serializable]
    public class ReviewerToolstripConfiguration
    {
        private string _name;
        private Point _location;
        private bool _visible;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public Point Location
        {
            get { return _location; }
            set { _location = value; }
        }

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }
    }
}
