using System;
using System.Xml.Serialization;

namespace Reviewer.Configuration.User
{
    /// <summary>
    /// Viewer layout for a modality: a rows by columns grid and how many series open at once.
    /// </summary>
    [Serializable]
    public class LayoutPresetConfiguration
    {
        private int _numberOfSeriesToOpen;
        private int _rows;
        private int _columns;
        private bool _constrain;

        public int NumberOfSeriesToOpen
        {
            get { return _numberOfSeriesToOpen; }
            set { _numberOfSeriesToOpen = value; }
        }

        public int Rows
        {
            get { return _rows; }
            set { _rows = value; }
        }

        public int Columns
        {
            get { return _columns; }
            set { _columns = value; }
        }

        public bool Constrain
        {
            get { return _constrain; }
            set { _constrain = value; }
        }

        /// <summary>
        /// 1x1 with one series is the smallest valid layout. Constrain is off by default.
        /// </summary>
        public LayoutPresetConfiguration()
        {
            this.Columns = 1;
            this.Rows = 1;
            this.NumberOfSeriesToOpen = 1;
            this.Constrain = false;
        }
    }
}
