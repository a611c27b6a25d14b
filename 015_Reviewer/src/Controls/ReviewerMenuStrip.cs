/*
 * Menu strip hidden whenever ActivationManager.Activation lacks its RequiredFeature: the setter
 * applies the check straight to Visible, and OnVisibleChanged re-applies it on every later change
 * of visibility.
 */
using System;
using System.Windows.Forms;
using Reviewer.Common;
using Reviewer.Common.Activation;
using Reviewer.Localization;
using System.ComponentModel;

namespace Reviewer.Controls
{
  public class ReviewerMenuStrip : System.Windows.Forms.MenuStrip
  {
    private Feature _requiredFeature = Feature.None; 
    private System.ComponentModel.IContainer components;

    [Description("Feature required for visabilty"), DefaultValue(Feature.None)]
    [Category("Misc")]
    public Feature RequiredFeature
    {
      get { return _requiredFeature; }
      set
      {
        _requiredFeature = value;
        this.Visible = ActivationManager.Activation.HasFeature(RequiredFeature);
      }
    }

 
    /// <summary>
    /// Constructor
    /// </summary>
    public ReviewerMenuStrip()
	  {
      InitializeComponent();
	  }


    /// <summary>
    /// Ensures we still control the visabilty of the
    /// button.
    /// </summary>
    /// <param name="e"></param>
    protected override void OnVisibleChanged(EventArgs e)
    {

      // Only a permitted change reaches base.OnVisibleChanged and the strip's VisibleChanged
      // subscribers.
      if (ActivationManager.Activation.HasFeature(RequiredFeature))
      {
        base.OnVisibleChanged(e);
        return;
      }
      // A blocked show is reverted; the assignment calls this method once more, where Visible is
      // already false and nothing changes.
      this.Visible = false;
    }


    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Releases the empty private container only on explicit disposal.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
    }
  }
}
