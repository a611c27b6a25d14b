/*
 * Panel that paints a linear gradient from BackColor to GradientColor at Rotation degrees beneath
 * its normal content. It stays hidden unless ActivationManager.Activation has its RequiredFeature,
 * rechecked whenever visibility changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Reviewer.Common;
using Reviewer.Common.Activation;
using Reviewer.Localization;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace Reviewer.Controls
{
  public class ReviewerPanel : System.Windows.Forms.Panel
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

    private Color _gradientColor;
    
    /// <summary>
    /// Setting the colour or rotation does not invalidate the panel, so a change shows only on the
    /// next repaint.
    /// </summary>
    public Color GradientColor
    {
      get { return _gradientColor; }
      set { _gradientColor = value; }
    }

    private float _rotation;

    public float Rotation
    {
      get { return _rotation; }
      set { _rotation = value; }
    }
   
 

    /// <summary>
    /// Constructor
    /// </summary>
    public ReviewerPanel()
    {
      InitializeComponent();
      // The gradient is stretched over the whole client area, so a resize must repaint all of it,
      // not just newly exposed parts.
      this.ResizeRedraw = true;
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


      this.Visible = false;
    }


    protected override void OnPaint(PaintEventArgs e)
    {
      // Skipping an empty clip region also skips base.OnPaint, so Paint handlers do not run for
      // it.
      if (e.ClipRectangle.IsEmpty)
        return;

      // Rotation is the brush angle in degrees clockwise from the x-axis: 0 runs left to right, 90
      // top to bottom. The brush is disposed right after filling.
      using (LinearGradientBrush b = new LinearGradientBrush(this.ClientRectangle, this.BackColor, GradientColor, this.Rotation))
        e.Graphics.FillRectangle(b, this.ClientRectangle);

      base.OnPaint(e);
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
