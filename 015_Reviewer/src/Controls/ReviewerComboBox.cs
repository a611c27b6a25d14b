/*
 * Combo box shown only while ActivationManager.Activation has its RequiredFeature, checked when
 * the feature is assigned and on each visibility change. A second constructor also registers it
 * with a designer container.
 */
using System;
using System.Windows.Forms;
using Reviewer.Common;
using Reviewer.Common.Activation;
using Reviewer.Localization;
using System.ComponentModel;

namespace Reviewer.Controls
{
  public class ReviewerComboBox : System.Windows.Forms.ComboBox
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
    public ReviewerComboBox()
    {
      InitializeComponent();
    }



    /// <summary>
    /// Adding itself to the given container ties its disposal to that container; a null container
    /// throws here before InitializeComponent runs.
    /// </summary>
    public ReviewerComboBox(System.ComponentModel.IContainer container)
    {
      //
      // Required for Windows.Forms Class Composition Designer support
      //
      container.Add(this);

      InitializeComponent();
    }


    /// <summary>
    /// Ensures we still control the visabilty of the
    /// button.
    /// </summary>
    /// <param name="e"></param>
    protected override void OnVisibleChanged(EventArgs e)
    {

      if (ActivationManager.Activation.HasFeature(RequiredFeature))
      {
        base.OnVisibleChanged(e);
        return;
      }

  
      // Forcing Visible back to false keeps the control hidden and skips the base notification;
      // the re-entrant call sees no change.
      this.Visible = false;
    }


    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // The private container is created empty and is released only when disposing is true.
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
