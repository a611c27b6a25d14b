/*
 * A menu item whose visibility follows a licensed feature check: it stays hidden whenever
 * ActivationManager.Activation.HasFeature returns false for RequiredFeature, and shows normally
 * otherwise. It can also carry an arbitrary UserData object for the menu's handlers.
 */
namespace Reviewer
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Reviewer.Common.Activation;

    public class ReviewerToolStripMenuItem : ToolStripMenuItem
    {
        private Feature _requiredFeature;
        private object _userData;
        private IContainer components;
        
        [Description("User defined data")]
        [DefaultValue(Feature.None)]
        [Category("Misc")]
        public object UserData
        {
            get { return _userData; }
            set { _userData = value; }
        }

        [Description("Feature required for visabilty")]
        [DefaultValue(Feature.None)]
        [Category("Misc")]
        public Feature RequiredFeature
        {
            get
            {
                return _requiredFeature;
            }

            set
            {
                _requiredFeature = value;
                // Visibility is recomputed on each assignment, so setting an absent feature hides
                // the item at once.
                Visible = ActivationManager.Activation.HasFeature(RequiredFeature);
            }
        }

        public ReviewerToolStripMenuItem()
        {
            InitializeComponent();
        }

        public ReviewerToolStripMenuItem(string text)
        {
            Text = text;
        }

        public ReviewerToolStripMenuItem(string text, object userData)
        {
            _userData = userData;
            Text = text;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            // When the feature is absent, the item is forced back to hidden and the base handler
            // is skipped, so VisibleChanged subscribers are not notified.
            if (ActivationManager.Activation.HasFeature(RequiredFeature))
            {
                base.OnVisibleChanged(e);
            }
            else
            {
                Visible = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                // Only the parameterless constructor calls InitializeComponent, so components is
                // null for items built with text; the null check covers that.
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
        
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
