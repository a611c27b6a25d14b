/*
 * A user control with a title bar on top and a content panel filling the rest. Clicking the title
 * bar animates the control's height down to just the title bar, or back up to the title bar plus a
 * remembered content height. The content panel's resize handler keeps that remembered height
 * current, but a shared flag stops it from recording the in-between heights of an animation.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Security.Permissions;
using Crownwood.DotNetMagic.Controls;


namespace Reviewer.Controls
{
    [System.ComponentModel.Designer(typeof(CollapsiblePanelDesigner))]
    public class CollapsiblePanel : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Indexes into the title bar image list, whose entries 0 and 1 are keyed plus.png and
        /// minus.png.
        /// </summary>
        private const int plusImageIndex = 0;
        private const int minusImageIndex = 1;
        /// <summary>
        /// Content height to restore on expand, not counting the title bar; contentPanel_Resize
        /// replaces it outside animations.
        /// </summary>
        private int height = 120;
        private int _animationRate = 2;
        /// <summary>
        /// True while titleBar_Click animates, so contentPanel_Resize ignores the stepwise heights.
        /// </summary>
        private bool collapasingOrEpanding = false;
        private System.ComponentModel.IContainer components;
        private Crownwood.DotNetMagic.Controls.TitleBar titleBar;
        private System.Windows.Forms.Panel contentPanel;
        private System.Windows.Forms.ImageList titleBarImageList;

        public string TitleBarText
        {
            get
            {
                return titleBar.Text;
            }
            set
            {
                titleBar.Text = value;
            }
        }

        public Crownwood.DotNetMagic.Common.VisualStyle TitleBarStyle
        {
            get
            {
                return titleBar.Style;
            }
            set
            {
                titleBar.Style = value;
            }
        }

        public int AnimationRate
        {
            get { return _animationRate; }
            set { _animationRate = value; }
        }

        public bool Collapsed
        {
            get
            {
                // With a remembered height of 0 this stays false even at title bar height, since
                // Height < 0 never holds.
                return ((this.Height <= titleBar.Height) && (this.Height < height)) ? true : false;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Panel ContentPanel
        {
            get
            {
                return contentPanel;
            }
        }

	    public CollapsiblePanel()
        {
            InitializeComponent();
        }


        private void titleBar_Click(object sender, System.EventArgs e)
        {
            if(this.Dock != DockStyle.Fill)  //this collapsible can dock to fill and if user tries -> do nothing
            {
                collapasingOrEpanding = true;
            
                if(this.Height > titleBar.Height)
                {
                    while (this.Height > titleBar.Height)
                    {
                        // DoEvents lets each step repaint, which makes the change visible, and
                        // lets other queued messages run mid-loop.
                        Application.DoEvents();
                        this.Height -= AnimationRate;
                    }
                    // The loop can step below the title bar height when the gap is not a multiple
                    // of AnimationRate, so the height is snapped exactly.
                    this.Height = titleBar.Height;
                    titleBar.ImageIndex = plusImageIndex;
                }
                else if(this.Height == titleBar.Height)
                {
                    // Example: a 23-pixel title bar and a remembered 120 give 143; stepping by 2
                    // from 23 reaches 143, steps once more to 145 because the test is <=, and the
                    // assignment below snaps it back.
                    int expandSize = titleBar.Height + height;
            
                    while (this.Height <= expandSize)
                    {
                        Application.DoEvents();
                        this.Height += AnimationRate;
                    }
                    this.Height = expandSize;
                    titleBar.ImageIndex = minusImageIndex;
                }
                collapasingOrEpanding = false;
            }
        }


        private void contentPanel_Resize(object sender, System.EventArgs e)
        {
            if(!collapasingOrEpanding)
            {
                if(this.Height > titleBar.Height)
                {
                    // For example, 225 minus a 23-pixel title bar records 202.
                    height = this.Height - titleBar.Height;
                }
                else
                {
                    height = 0;
                }
            }
        }

        private void CollapsiblePanel_Load(object sender, System.EventArgs e)
        {
            if(this.Height > titleBar.Height)
            {
                titleBar.ImageIndex = minusImageIndex;
            }
            else
            {
                titleBar.ImageIndex = plusImageIndex;
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }


        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CollapsiblePanel));
            this.titleBar = new Crownwood.DotNetMagic.Controls.TitleBar();
            this.titleBarImageList = new System.Windows.Forms.ImageList(this.components);
            this.contentPanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // TitleBar
            // 
            this.titleBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.titleBar.GradientColoring = (Crownwood.DotNetMagic.Controls.GradientColoring)1;
            this.titleBar.ImageList = this.titleBarImageList;
            this.titleBar.Location = new System.Drawing.Point(0, 0);
            this.titleBar.MouseOverColor = System.Drawing.Color.Empty;
            this.titleBar.Name = "titleBar";
            this.titleBar.Size = new System.Drawing.Size(622, 23);
            this.titleBar.Style = (Crownwood.DotNetMagic.Common.VisualStyle)5;
            this.titleBar.TabIndex = 0;
            this.titleBar.Text = "titleBar";
            this.titleBar.Click += new System.EventHandler(this.titleBar_Click);
            // 
            // TitleBarImageList
            // 
            this.titleBarImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("titleBarImageList.ImageStream")));
            this.titleBarImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.titleBarImageList.Images.SetKeyName(0, "plus.png");
            this.titleBarImageList.Images.SetKeyName(1, "minus.png");
            // 
            // ContentPanel
            // 
            this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentPanel.Location = new System.Drawing.Point(0, 23);
            this.contentPanel.Name = "contentPanel";
            this.contentPanel.Size = new System.Drawing.Size(622, 202);
            this.contentPanel.TabIndex = 1;
            this.contentPanel.Resize += new System.EventHandler(this.contentPanel_Resize);
            // 
            // CollapsiblePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.contentPanel);
            this.Controls.Add(this.titleBar);
            this.Name = "CollapsiblePanel";
            this.Size = new System.Drawing.Size(622, 225);
            this.Load += new System.EventHandler(this.CollapsiblePanel_Load);
            this.ResumeLayout(false);
        }
        #endregion

    }
}
