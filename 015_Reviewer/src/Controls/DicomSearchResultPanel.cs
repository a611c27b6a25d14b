/*
 * A user control that stacks a study list and a series list, each under its own clickable title
 * bar, with a splitter so the user can drag the study list's height. Selecting exactly one study
 * fills the series list with that study's series, and the control re-raises the lists'
 * double-click, selection and study added/removed events to its own subscribers. A title bar click
 * works out new heights for both lists inside the space left after the title bars and splitter,
 * then animates toward them while a shared flag keeps the resize handlers from recording
 * in-between heights. Saved heights let a collapsed list reopen at its last size, and GetSettings
 * and ApplySettings carry them and the collapsed state out and back in.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Crownwood.DotNetMagic.Controls;
using Reviewer.Common.IOD;
using Reviewer.Configuration;



namespace Reviewer.Controls
{
    public class DicomSearchResultPanel : UserControl
    {
        private const int plusImageIndex = 0;
        private const int minusImageIndex = 1;
        private const int defaultPanelHeight = 120;
        /// <summary>
        /// Last nonzero heights of each list, used to reopen a collapsed list; set by the resize
        /// handlers outside animations and by the click handlers when they choose new sizes.
        /// </summary>
        private int savedSeriesPanelHeight = defaultPanelHeight;
        private int savedStudyPanelHeight = defaultPanelHeight;
        private int _animationRate = 2;
        /// <summary>
        /// True while a title bar click resizes the lists, so studyListView_Resize and
        /// seriesListView_Resize ignore the in-between heights.
        /// </summary>
        private bool collapasingOrEpanding = false;
        private System.ComponentModel.IContainer components;
        private Crownwood.DotNetMagic.Controls.TitleBar studiesTitleBar;
        private ReviewerStudyListView studyListView;
        private System.Windows.Forms.Splitter studiesSplitter;
        private Crownwood.DotNetMagic.Controls.TitleBar seriesTitleBar;
        private ReviewerSeriesListView seriesListView;
        private System.Windows.Forms.ImageList collapseImageList;

        private int maxListViewSize
        {
            get
            {
                // Space the two lists share. With the designer sizes, 486 - 23 - 3 - 23 = 437,
                // which equals the study list's 125 plus the series list's 312.
                return this.Height - studiesTitleBar.Height - studiesSplitter.Height - seriesTitleBar.Height;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int AnimationRate
        {
            get { return _animationRate; }
            set { _animationRate = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string StudyEmptyMessage
        {
            get
            {
                return studyListView.EmptyMsg;
            }
            set
            {
                studyListView.EmptyMsg = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string SeriesEmptyMessage
        {
            get
            {
                return seriesListView.EmptyMsg;
            }
            set
            {
                seriesListView.EmptyMsg = value;
            }
        }

        public event MouseEventHandler StudyListView_MouseDoubleClick;

        public event MouseEventHandler SeriesListView_MouseDoubleClick;

        public event EventHandler StudyListView_SelectedIndexChanged;

        public event EventHandler SeriesListView_SelectedIndexChanged;

        public event ReviewerStudyListView.StudyRemovedEventHandler StudyListView_StudyRemoved;

        public event ReviewerStudyListView.StudyAddedEventHandler StudyListView_StudyAdded;

        public DicomSearchResultPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A list at height 0 counts as collapsed and shows the plus icon; any positive height
        /// shows minus, the same rule GetSettings uses for the collapsed flags.
        /// </summary>
        private void setTitleBarImages()
        {
            if (studyListView.Height > 0)
            {
                this.studiesTitleBar.ImageIndex = minusImageIndex;
            }
            else
            {
                this.studiesTitleBar.ImageIndex = plusImageIndex;
            }

            if (seriesListView.Height > 0)
            {
                this.seriesTitleBar.ImageIndex = minusImageIndex;
            }
            else
            {
                this.seriesTitleBar.ImageIndex = plusImageIndex;
            }
        }

         /// <summary>
        /// Stores the current state of the search results panel.
        /// </summary>
        /// <returns>An object containing the state of the panel that can be
        /// used to reapply the state of the panel.</returns>
        public DicomSearchResultPanelSettings GetSettings()
        { 
            DicomSearchResultPanelSettings settings = new DicomSearchResultPanelSettings();
            settings.StudyListViewSavedHeight = savedStudyPanelHeight;;
            settings.StudyListViewSettings = studyListView.GetSettings();

            // Collapsed is read from the live height, while the saved height stored above is kept
            // apart so a collapsed list can still reopen at its former size.
            if (studyListView.Height == 0)
            {
                settings.StudyListViewCollapsed = true;
            }
            else
            {
                settings.StudyListViewCollapsed = false;
            }

            settings.SeriesListViewSavedHeight = savedSeriesPanelHeight;
            settings.SeriesListViewSettings = seriesListView.GetSettings();

            if (seriesListView.Height == 0)
            {
                settings.SeriesListViewCollapsed = true;
            }
            else
            { 
                settings.SeriesListViewCollapsed = false;
            }

            return settings;
        }
        
        /// <summary>
        /// Applies the given settings to the search results panel.
        /// </summary>
        /// <param name="settings">The settings to apply.</param>
        public void ApplySettings(DicomSearchResultPanelSettings settings)
        {
            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }

            // Layout stays suspended while both lists change size and is resumed in finally, so an
            // exception from either list's ApplySettings still leaves layout running.
            SuspendLayout();
            try
            {
                savedStudyPanelHeight = settings.StudyListViewSavedHeight;
                studyListView.ApplySettings(settings.StudyListViewSettings);

                // Setting a height of 0 fires the list's Resize, but the resize handlers skip zero
                // heights, so the saved height just restored is kept.
                if (settings.StudyListViewCollapsed)
                {
                    studyListView.Height = 0;
                }
                else 
                {
                    studyListView.Height = savedStudyPanelHeight;
                }
                
                savedSeriesPanelHeight = settings.SeriesListViewSavedHeight;
                seriesListView.ApplySettings(settings.SeriesListViewSettings);

                if (settings.SeriesListViewCollapsed)
                {
                    seriesListView.Height = 0;
                }
                else
                {
                    seriesListView.Height = savedSeriesPanelHeight;
                }

                setTitleBarImages();
            }
            finally
            {
                ResumeLayout();
            }
        }

        public void Clear()
        {
            // Only the items are cleared; saved heights and collapsed states are left as they are.
            studyListView.Items.Clear();
            seriesListView.Items.Clear();
        }

        public void ClearSeriesListViewItems()
        {
            seriesListView.Items.Clear();
        }

        public void AddStudy(ReviewerStudy s)
        {
            studyListView.AddStudy(s);
        }

        public void RemoveStudy(ReviewerStudy s)
        {
            studyListView.RemoveStudy(s);
        }

        public void RemoveSeries(ReviewerSeries series)
        {
            seriesListView.RemoveSeries(series);
        }

        public List<ReviewerStudy> GetStudies()
        {
            var studies = new List<ReviewerStudy>();
            foreach(ListViewItem item in studyListView.Items)
            {
                // The direct cast throws if an item's Tag is not a ReviewerStudy, whereas
                // GetStudyAt uses as and returns null in that case.
                studies.Add((ReviewerStudy)item.Tag);
            }
            return studies;
        }

        public List<ReviewerStudy> GetSelectedStudies()
        {
            var studies = new List<ReviewerStudy>();
            foreach (ListViewItem item in studyListView.SelectedItems)
            {
                studies.Add((ReviewerStudy)item.Tag);
            }
            return studies;
        }

        public bool IndividualSeriesSelected()
        {
            bool result = false;

            // True only when the series list has focus within this control and at least one
            // selected row, so a selection left in an unfocused series list does not count.
            if(this.ActiveControl == seriesListView && seriesListView.SelectedIndices.Count > 0)
            {
                result = true;
            }

            return result;
        }

        public List<ReviewerSeries> GetSeries()
        {
            var series = new List<ReviewerSeries>();
            foreach (ListViewItem item in seriesListView.Items)
            {
                series.Add((ReviewerSeries)item.Tag);
            }
            return series;
        }

        public List<ReviewerSeries> GetSelectedSeries()
        {
            var series = new List<ReviewerSeries>();
            foreach (ListViewItem item in seriesListView.SelectedItems)
            {
                series.Add((ReviewerSeries)item.Tag);
            }
            return series;
        }

        public ReviewerStudy GetStudyAt(int x, int y)
        {
            // x and y are in the study list's client coordinates, as ListView.GetItemAt expects; a
            // point over no item gives null.
            var item = studyListView.GetItemAt(x, y);
            if(item == null)
            {
                return null;
            }
            return item.Tag as ReviewerStudy;
        }

        public ReviewerSeries GetSeriesAt(int x, int y)
        {
            var item = seriesListView.GetItemAt(x, y);
            if (item == null)
            {
                return null;
            }
            return item.Tag as ReviewerSeries;
        }

        private void studiesTitleBar_Click(object sender, EventArgs e)
        {
            // Cleared again at the end of this handler, after the last pending messages are
            // processed.
            collapasingOrEpanding = true;
            int newStudyHeight = studyListView.Height;
            int newSeriesHeight = seriesListView.Height;

            //calculate the new heights that the 2 panels should be
            if (studyListView.Height > 0)
            {
                // Collapsing the study list: an open series list takes the whole shared space,
                // while a collapsed one stays at 0.
                newStudyHeight = 0;

                if (seriesListView.Height > 0)
                {
                    newSeriesHeight = maxListViewSize;
                    savedSeriesPanelHeight = newSeriesHeight;
                }
                //else stay the same
            }
            else if (savedStudyPanelHeight + seriesListView.Height > maxListViewSize && savedStudyPanelHeight >= seriesListView.Height)
            {
                //both panels can't fit with their minimum heights in 1/2 the window -> split the window in 1/2 proportionally

                //since the 2 heights are guaranteed to be less than the maxListViewSize, the odd pixel of resize can go in either panel
                int add = maxListViewSize % 2;

                // Example: with 437 pixels of shared space, add is 1, so the study list gets 219
                // and the series list 218, and both become the saved heights.
                newStudyHeight = maxListViewSize / 2 + add;
                newSeriesHeight = maxListViewSize / 2;
                savedStudyPanelHeight = newStudyHeight;
                savedSeriesPanelHeight = newSeriesHeight;
            }
            else if (savedStudyPanelHeight + seriesListView.Height > maxListViewSize)
            {
                //want to open up the study panel, but the series is taking up too much room
                //the series panel can't fit with its minimum height in the remaining space

                newStudyHeight = savedStudyPanelHeight;
                newSeriesHeight = seriesListView.Height - studyListView.Height;
                savedSeriesPanelHeight = newSeriesHeight;
            }
            else if (seriesListView.Height == 0)
            {
                //study is expanding to fill the list
                newStudyHeight = maxListViewSize;
                // With the series list collapsed, the study list reopens to the whole shared space
                // rather than its saved height, and that becomes its saved height.
                savedStudyPanelHeight = newStudyHeight;
            }
            else
            {
                //the 2 panels can both fit with their minimum heights in 1/2 the window -> the study panel can be its minimum
                newStudyHeight = savedStudyPanelHeight;
            }


            //do the animation
            if (newStudyHeight > studyListView.Height && newSeriesHeight == seriesListView.Height)
            {
                //the series panel is to stay the same -> only open up the study list view
                while (newStudyHeight > studyListView.Height)
                {
                    // The loop can overshoot when the gap is not a multiple of AnimationRate, so
                    // the height is snapped to the target afterwards.
                    studyListView.Height += AnimationRate;
                    Application.DoEvents();
                }
                studyListView.Height = newStudyHeight;
            }
            else if(newStudyHeight > studyListView.Height && newSeriesHeight < seriesListView.Height)
            {
                //both expand and contract
                while (newStudyHeight > studyListView.Height)
                {
                    // Both lists move by the same step in opposite directions, so their combined
                    // height stays constant through the animation.
                    studyListView.Height += AnimationRate;
                    seriesListView.Height -= AnimationRate;
                    Application.DoEvents();
                }
                studyListView.Height = newStudyHeight;
                seriesListView.Height = newSeriesHeight;
            }
            else if (newStudyHeight < studyListView.Height && newSeriesHeight == seriesListView.Height)
            {
                //the series panel is to stay the same -> only contract the study list view
                while (newStudyHeight < studyListView.Height)
                {
                    studyListView.Height -= AnimationRate;
                    Application.DoEvents();
                }
                studyListView.Height = newStudyHeight;
            }
            else if (newStudyHeight < studyListView.Height && newSeriesHeight > seriesListView.Height)
            {
                //both expand and contract
                while (newStudyHeight < studyListView.Height)
                {
                    studyListView.Height -= AnimationRate;
                    seriesListView.Height += AnimationRate;
                    Application.DoEvents();
                }
                studyListView.Height = newStudyHeight;
                seriesListView.Height = newSeriesHeight;
            }

            // When no animation branch matched, for example because both targets equal the current
            // heights, no list is resized and only the icons are refreshed.
            setTitleBarImages();

            // Pending messages are handled while the flag is still set, so their resize events are
            // ignored too.
            Application.DoEvents();
            collapasingOrEpanding = false;
        }

        private void seriesTitleBar_Click(object sender, EventArgs e)
        {
            collapasingOrEpanding = true;
            int newStudyHeight = studyListView.Height;
            int newSeriesHeight = seriesListView.Height;

            //calculate the new heights that the 2 panels should be
            if (seriesListView.Height > 0)
            {
                // The series list is hidden as soon as it starts collapsing and shown again before
                // it reopens.
                seriesListView.Visible = false;
                newSeriesHeight = 0;

                if (studyListView.Height > 0)
                {
                    //series is collapsing to give all space to study
                    newStudyHeight = maxListViewSize;
                    savedStudyPanelHeight = newStudyHeight;
                }
                //else stay the same
            }
            else
            {
                seriesListView.Visible = true;

                if (studyListView.Height == 0)
                {
                    // With the study list collapsed, the series list reopens to the whole shared
                    // space.
                    newSeriesHeight = maxListViewSize;
                    savedSeriesPanelHeight = newSeriesHeight;
                }
                else if (savedSeriesPanelHeight + studyListView.Height > maxListViewSize && savedSeriesPanelHeight >= studyListView.Height)
                {
                    //since the 2 heights are guaranteed to be less than the maxListViewSize, the odd pixel of resize can go in either panel
                    int add = maxListViewSize % 2;

                    // Same half split as the study title bar uses, with any odd pixel going to the
                    // study list.
                    newStudyHeight = maxListViewSize / 2 + add;
                    newSeriesHeight = maxListViewSize / 2;
                    savedStudyPanelHeight = newStudyHeight;
                    savedSeriesPanelHeight = newSeriesHeight;
                }
                else
                {
                    // Otherwise the study list gives up the series list's saved height, and what
                    // remains becomes its saved height.
                    newStudyHeight = studyListView.Height - savedSeriesPanelHeight; ;
                    newSeriesHeight = savedSeriesPanelHeight;
                    savedStudyPanelHeight = newStudyHeight;
                }
            }

            //do the animation
            if (newSeriesHeight < seriesListView.Height && newStudyHeight == studyListView.Height)
            {
                // Here the series list's height is set in a single step; in the branches below
                // only the study list is animated, and the series height is applied after its
                // loop.
                seriesListView.Height = newSeriesHeight; ;
            }
            else if(newSeriesHeight > seriesListView.Height && newStudyHeight == studyListView.Height)
            {
                seriesListView.Height = newSeriesHeight; ;
            }
            else if(newSeriesHeight > seriesListView.Height && newStudyHeight < studyListView.Height)
            {
                while(newStudyHeight < studyListView.Height)
                {
                    studyListView.Height -= AnimationRate;
                    Application.DoEvents();
                }
                seriesListView.Height = newSeriesHeight; 
                studyListView.Height = newStudyHeight;
            }
            else if (newSeriesHeight < seriesListView.Height && newStudyHeight > studyListView.Height)
            {
                while (newStudyHeight > studyListView.Height)
                {
                    studyListView.Height += AnimationRate;
                    Application.DoEvents();
                }
                seriesListView.Height = newSeriesHeight;
                studyListView.Height = newStudyHeight;
            }

            setTitleBarImages();

            Application.DoEvents();
            collapasingOrEpanding = false;
        }

        private void seriesListView_Resize(object sender, EventArgs e)
        {
            // Zero heights are skipped so a collapsed list keeps its last open height; dragging
            // the splitter lands here outside animations.
            if (!collapasingOrEpanding && seriesListView.Height > 0)
            {
                savedSeriesPanelHeight = seriesListView.Height;
            }
        }

        private void studyListView_Resize(object sender, EventArgs e)
        {
            if(!collapasingOrEpanding && studyListView.Height > 0)
            {
                savedStudyPanelHeight = studyListView.Height;
            }
        }

        private void studyListView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (StudyListView_MouseDoubleClick != null)
            {
                // Re-raised with the inner list view as sender, not this panel; with no
                // subscribers the event is dropped.
                StudyListView_MouseDoubleClick(sender, e);
            }
        }

        private void seriesListView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (SeriesListView_MouseDoubleClick != null)
            {
                SeriesListView_MouseDoubleClick(sender, e);
            }
        }

        private void studyListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            //update the series seen
            seriesListView.Items.Clear();
            List<ReviewerStudy> selectedStudies = GetSelectedStudies();
            // Series are listed only when exactly one study is selected; with none or several, the
            // series list stays empty after the clear above.
            if(selectedStudies.Count == 1)//suporting only 1 for efficiency
            {
                foreach(ReviewerSeries series in selectedStudies[0].Series)
                {
                    // A series is shown if it is displayable or if the user configuration does not
                    // hide non-image series.
                    if (series.IsDisplayable() || !ConfigurationManager.UserConfig.DisplayConfig.HideNonImageSeries)
                    {
                        seriesListView.AddSeries(series);
                    } // else it shouldn't be displayed -> hide it
                }
            }
            // else nothing to add to the series list view

            if (StudyListView_SelectedIndexChanged != null)
            {
                // Subscribers are notified after the series list has been refilled, so their
                // handlers see the new series.
                StudyListView_SelectedIndexChanged(sender, e);
            }
        }

        private void seriesListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (SeriesListView_SelectedIndexChanged != null)
            {
                SeriesListView_SelectedIndexChanged(sender, e);
            }
        }

        private void studyListView_StudyAdded()
        {
            if (StudyListView_StudyAdded != null)
            {
                StudyListView_StudyAdded();
            }
        }

        private void studyListView_StudyRemoved()
        {
            if (StudyListView_StudyRemoved != null)
            {
                StudyListView_StudyRemoved();
            }
        }

        private void DicomSearchResultPanel_Load(object sender, EventArgs e)
        {
            // Sets the starting icons from the designer heights, where both lists begin open.
            setTitleBarImages();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DicomSearchResultPanel));
            this.studiesTitleBar = new Crownwood.DotNetMagic.Controls.TitleBar();
            this.studiesSplitter = new System.Windows.Forms.Splitter();
            this.seriesTitleBar = new Crownwood.DotNetMagic.Controls.TitleBar();
            this.collapseImageList = new System.Windows.Forms.ImageList(this.components);
            this.seriesListView = new ReviewerSeriesListView();
            this.studyListView = new ReviewerStudyListView();
            this.SuspendLayout();
            // 
            // studiesTitleBar
            // 
            this.studiesTitleBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.studiesTitleBar.GradientColoring = (Crownwood.DotNetMagic.Controls.GradientColoring)1;
            this.studiesTitleBar.ImageList = this.collapseImageList;
            this.studiesTitleBar.Location = new System.Drawing.Point(0, 0);
            this.studiesTitleBar.MouseOverColor = System.Drawing.Color.Empty;
            this.studiesTitleBar.Name = "studiesTitleBar";
            this.studiesTitleBar.Size = new System.Drawing.Size(612, 23);
            this.studiesTitleBar.Style = (Crownwood.DotNetMagic.Common.VisualStyle)5;
            this.studiesTitleBar.TabIndex = 1;
            this.studiesTitleBar.Text = "Studies";
            this.studiesTitleBar.Click += new System.EventHandler(this.studiesTitleBar_Click);
            // 
            // studiesSplitter
            // 
            this.studiesSplitter.Dock = System.Windows.Forms.DockStyle.Top;
            this.studiesSplitter.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.studiesSplitter.Location = new System.Drawing.Point(0, 148);
            this.studiesSplitter.Name = "studiesSplitter";
            this.studiesSplitter.Size = new System.Drawing.Size(612, 3);
            this.studiesSplitter.TabIndex = 30;
            this.studiesSplitter.TabStop = false;
            // 
            // seriesTitleBar
            // 
            this.seriesTitleBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.seriesTitleBar.GradientColoring = (Crownwood.DotNetMagic.Controls.GradientColoring)1;
            this.seriesTitleBar.ImageList = this.collapseImageList;
            this.seriesTitleBar.Location = new System.Drawing.Point(0, 151);
            this.seriesTitleBar.MouseOverColor = System.Drawing.Color.Empty;
            this.seriesTitleBar.Name = "seriesTitleBar";
            this.seriesTitleBar.Size = new System.Drawing.Size(612, 23);
            this.seriesTitleBar.Style = (Crownwood.DotNetMagic.Common.VisualStyle)5;
            this.seriesTitleBar.TabIndex = 31;
            this.seriesTitleBar.Text = "Series";
            this.seriesTitleBar.Click += new System.EventHandler(this.seriesTitleBar_Click);
            // 
            // collapseImageList
            // 
            this.collapseImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("collapseImageList.ImageStream")));
            this.collapseImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.collapseImageList.Images.SetKeyName(0, "plus.png");
            this.collapseImageList.Images.SetKeyName(1, "minus.png");
            // 
            // seriesListView
            // 
            this.seriesListView.AllowColumnReorder = true;
            this.seriesListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.seriesListView.EmptyMsg = null;
            this.seriesListView.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F);
            this.seriesListView.FullRowSelect = true;
            this.seriesListView.Location = new System.Drawing.Point(0, 174);
            this.seriesListView.Margin = new System.Windows.Forms.Padding(0);
            this.seriesListView.Name = "seriesListView";
            this.seriesListView.Size = new System.Drawing.Size(612, 312);
            this.seriesListView.TabIndex = 32;
            this.seriesListView.UseCompatibleStateImageBehavior = false;
            this.seriesListView.View = System.Windows.Forms.View.Details;
            this.seriesListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.seriesListView_MouseDoubleClick);
            this.seriesListView.Resize += new System.EventHandler(this.seriesListView_Resize);
            this.seriesListView.SelectedIndexChanged += new System.EventHandler(this.seriesListView_SelectedIndexChanged);
            // 
            // studyListView
            // 
            this.studyListView.AllowColumnReorder = true;
            this.studyListView.Dock = System.Windows.Forms.DockStyle.Top;
            this.studyListView.EmptyMsg = null;
            this.studyListView.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F);
            this.studyListView.FullRowSelect = true;
            this.studyListView.HideSelection = false;
            this.studyListView.Location = new System.Drawing.Point(0, 23);
            this.studyListView.Margin = new System.Windows.Forms.Padding(0);
            this.studyListView.Name = "studyListView";
            this.studyListView.Size = new System.Drawing.Size(612, 125);
            this.studyListView.TabIndex = 20;
            this.studyListView.UseCompatibleStateImageBehavior = false;
            this.studyListView.View = System.Windows.Forms.View.Details;
            this.studyListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.studyListView_MouseDoubleClick);
            this.studyListView.Resize += new System.EventHandler(this.studyListView_Resize);
            this.studyListView.StudyRemoved += new ReviewerStudyListView.StudyRemovedEventHandler(this.studyListView_StudyRemoved);
            this.studyListView.SelectedIndexChanged += new System.EventHandler(this.studyListView_SelectedIndexChanged);
            this.studyListView.StudyAdded += new ReviewerStudyListView.StudyAddedEventHandler(this.studyListView_StudyAdded);
            // 
            // DicomSearchResultPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.seriesListView);
            this.Controls.Add(this.seriesTitleBar);
            this.Controls.Add(this.studiesSplitter);
            this.Controls.Add(this.studyListView);
            this.Controls.Add(this.studiesTitleBar);
            this.Name = "DicomSearchResultPanel";
            this.Size = new System.Drawing.Size(612, 486);
            this.Load += new System.EventHandler(this.DicomSearchResultPanel_Load);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
