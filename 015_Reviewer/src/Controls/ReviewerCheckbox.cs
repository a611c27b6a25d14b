/*
 * Check box whose visibility is gated on an activation feature: RequiredFeature sets Visible from
 * ActivationManager.Activation.HasFeature, and OnVisibleChanged undoes any later attempt to show
 * it while the feature is missing.
 */
using System;
using System.Windows.Forms;
using Reviewer.Common;
using Reviewer.Common.Activation;
using Reviewer.Localization;
using System.ComponentModel;

namespace Reviewer.Controls
{
  public class ReviewerCheckbox : System.Windows.Forms.CheckBox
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
    public ReviewerCheckbox()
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

      // With the feature present, visibility changes pass through to the base class and its
      // VisibleChanged handlers as usual.
      if (ActivationManager.Activation.HasFeature(RequiredFeature))
      {
        base.OnVisibleChanged(e);
        return;
      }


      // Without it, the change is reverted and handlers are not notified; the nested call this
      // causes finds Visible already false.
      this.Visible = false;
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

    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
    }

  }
}
