/*
 * Tracks how an image's orientation has changed. For each of four corner slots it stores which
 * original corner's Values label now sits there, and it flags whether an odd number of quarter
 * turns has been applied. Rotate moves the labels one slot per quarter turn and toggles the flag.
 * The two flip methods swap rows or columns and leave the flag alone. RotatedRect reads the flag
 * to swap a rectangle's width and height around its centre, while Reset, Set and CompareTo
 * restore, copy and compare the state.
 */
namespace LorbeRio.Display.CLib;

using System;
using System.CodeDom.Compiler;
using System.Drawing;
using System.Drawing.Printing;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security;
using System.Security.Permissions;

public class ImageRotateFlipArray
{
    /// <summary>
    /// Each corner label carries an angle value (0, 90, 180, 270); a new or reset instance holds
    /// each corner's own label in its slot.
    /// </summary>
    public enum Values
    {
        BottomRight = 270,
        BottomLeft = 180,
        TopRight = 90,
        TopLeft = 0,
    }

    /// <summary>
    /// True after an odd total number of quarter steps since construction, Reset or Set; flips do
    /// not change it.
    /// </summary>
    private bool m_QuarterRotated;
    private Values m_TopLeft;
    private Values m_TopRight;
    private Values m_BottomLeft;
    private Values m_BottomRight;

    public bool QuarterRotated
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get { return this.m_QuarterRotated; }
    }

    public Values TopLeft
    {
        get { return this.m_TopLeft; }
        set { this.m_TopLeft = value;}
    }

    public Values TopRight
    {
        get { return this.m_TopRight; }
        set { this.m_TopRight = value;}
    }

    public Values BottomLeft
    {
        get { return this.m_BottomLeft; }
        set { this.m_BottomLeft = value;}
    }

    public Values BottomRight
    {
        get { return this.m_BottomRight; }
        set { this.m_BottomRight = value;}
    }

    public ImageRotateFlipArray()
    {
        this.m_QuarterRotated = false;
        this.m_TopLeft = Values.TopLeft;
        this.m_TopRight = Values.TopRight;
        this.m_BottomLeft = Values.BottomLeft;
        this.m_BottomRight = Values.BottomRight;
    }

    public void Reset()
    {
        this.m_TopLeft = Values.TopLeft;
        this.m_TopRight = Values.TopRight;
        this.m_BottomLeft = Values.BottomLeft;
        this.m_BottomRight = Values.BottomRight;
        this.m_QuarterRotated = false;
    }

    public void Rotate(int degreesRotation)
    {
        // Subtracting the truncated quotient times 90 leaves the remainder, so 45 or -30 throws
        // while -90 or 450 pass.
        if (degreesRotation - degreesRotation / 90 * 90 != 0)
        {
            throw new ApplicationException("Rotation must be by 90 degrees");
        }
        // Same as degreesRotation % 360 under truncating division, sign kept; the next step lifts
        // negatives into 0..359, so -90 becomes 270 and 450 becomes 90.
        degreesRotation = degreesRotation / 360 * -360 + degreesRotation;
        if (degreesRotation < 0)
        {
            degreesRotation += 360;
        }
        // The step count is quarter turns: -90 gives 3 steps. Zero steps, as for 0 or 360, leave
        // every field and the flag unchanged.
        int num = degreesRotation / 90;
        if (num > 0)
        {
            Values topLeft;
            Values bottomLeft;
            Values bottomRight;
            Values topRight;
            topLeft = this.m_TopLeft;
            bottomLeft = this.m_BottomLeft;
            bottomRight = this.m_BottomRight;
            topRight = this.m_TopRight;
            bool flag2 = this.m_QuarterRotated;
            bool flag;
            // Each pass moves every label one corner clockwise (bottom-left to top-left, top-left
            // to top-right, and so on) and toggles the flag. The work is done on locals and
            // written back only after the last pass.
            do
            {
                num--;
                Values values = topLeft;
                topLeft = bottomLeft;
                bottomLeft = bottomRight;
                bottomRight = topRight;
                topRight = values;
                flag = !flag2;
                flag2 = flag;
            }
            while (num > 0);
            this.m_TopLeft = topLeft;
            this.m_BottomLeft = bottomLeft;
            this.m_BottomRight = bottomRight;
            this.m_TopRight = topRight;
            this.m_QuarterRotated = flag;
        }
    }

    /// <summary>
    /// Swaps the top and bottom rows of labels and leaves QuarterRotated unchanged.
    /// </summary>
    public void SetImageFlipY()
    {
        Values values = this.m_TopLeft;
        Values topRight = this.m_TopRight;
        this.m_TopLeft = this.m_BottomLeft;
        this.m_TopRight = this.m_BottomRight;
        this.m_BottomLeft = values;
        this.m_BottomRight = topRight;
    }

    /// <summary>
    /// Swaps the left and right columns of labels and leaves QuarterRotated unchanged.
    /// </summary>
    public void SetImageFlipX()
    {
        Values values = this.m_TopLeft;
        Values bottomLeft = this.m_BottomLeft;
        this.m_TopLeft = this.m_TopRight;
        this.m_BottomLeft = this.m_BottomRight;
        this.m_TopRight = values;
        this.m_BottomRight = bottomLeft;
    }

    /// <summary>
    /// When QuarterRotated is set, returns bounds with width and height swapped, centred on the
    /// same point using integer halving: (0,0,100,40) has centre (50,20) and gives (30,-30,40,100).
    /// Otherwise bounds comes back unchanged.
    /// </summary>
    public Rectangle RotatedRect(Rectangle bounds)
    {
        bool quarterTurned = true;
        Rectangle rectangle = default(Rectangle);
        if (this.m_QuarterRotated == quarterTurned)
        {
            Rectangle rectangle2 = default(Rectangle);
            int num = bounds.Width / 2;
            int left = bounds.Left + num;
            int num2 = bounds.Height / 2;
            int top = bounds.Top + num2;
            rectangle2 = new Rectangle(left - bounds.Height / 2, top - bounds.Width / 2, bounds.Height, bounds.Width);
            rectangle = rectangle2;
        }
        else
        {
            rectangle = bounds;
        }
        return rectangle;
    }

    /// <summary>
    /// True when all four corner labels match; QuarterRotated is not compared, and a null argument
    /// throws NullReferenceException.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool CompareTo(ImageRotateFlipArray to)
    {
        return this.m_TopLeft == to.m_TopLeft && this.m_TopRight == to.m_TopRight && this.m_BottomLeft == to.m_BottomLeft && this.m_BottomRight == to.m_BottomRight;
    }

    /// <summary>
    /// Copies all five fields, including the quarter-turn flag that CompareTo ignores.
    /// </summary>
    public void Set(ImageRotateFlipArray to)
    {
        this.m_TopLeft = to.m_TopLeft;
        this.m_TopRight = to.m_TopRight;
        this.m_BottomLeft = to.m_BottomLeft;
        this.m_BottomRight = to.m_BottomRight;
        this.m_QuarterRotated = to.m_QuarterRotated;
    }
}
