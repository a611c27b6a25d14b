/*
 * Shows a text label that follows the mouse and gives the pixel value under the cursor, followed
 * by a unit suffix that depends on the image's pixel units. MouseMove creates the label on demand
 * and adds it to the view. SetDensityLabel then places it and fills in its text, or removes it
 * when no pixel value can be read. MouseLeave and Cleanup take the label off the view. MouseDown
 * instead makes the current label selectable and lets go of it, so it stays on the image and the
 * next move starts a new one. m_MovingDensity is the one piece of state these methods share.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using LorbeRio.Display;
using LorbeRio.Display.Annotations;
using LorbeRio.Display.GraphicTypes;
using LorbeRio.Display.Images;
using Reviewer.Localization;

namespace Reviewer.Controls.StudyView.SeriesView.ImageView.InteractionModeHandlers
{
    public class DensityHandler : InteractionModeBaseHandler
    {
        private const string DensityLabelName = "ImageViewer.DensityLabel";

        /// <summary>
        /// Localized suffixes are read once in the constructor; SetDensityLabel picks one of them
        /// from the image's pixel units.
        /// </summary>
        private string houndsfieldLabelSuffix;
        private string opticalDensityLabelSuffix;
        private string densityLabelSuffix;
        private string pixelLabelSuffix;

        /// <summary>
        /// The label currently following the mouse, or null when none is shown. When it is non-null
        /// it has been added to DicomView, so clearing it without removing it leaves it on screen.
        /// </summary>
        protected TextAnnotation m_MovingDensity;

        public DensityHandler(ImageViewer imageViewer) : base(imageViewer)
        {
            // Starts out as if the left button were held, where the base class starts at None;
            // MouseDown and MouseUp in the base class overwrite this value later.
            m_DraggingButton = MouseButtons.Left;

            houndsfieldLabelSuffix = LocalizationHelper.GetString("HoundsfieldUnitsAbbrev");
            densityLabelSuffix = LocalizationHelper.GetString("DensityAbbrev");
            opticalDensityLabelSuffix = LocalizationHelper.GetString("OpticalDensityAbbrev");
            // Plain pixel values get no suffix, so the label shows just the number and a trailing
            // space.
            pixelLabelSuffix = "";
        }

        /// <summary>
        /// Removes the tracking label and nulls the field so the next MouseMove builds a fresh one;
        /// with no label it does nothing, so calling it twice is harmless.
        /// </summary>
        protected override void Cleanup()
        {
            if (m_MovingDensity != null)
            {
                DicomView.RemoveAnnotation(m_MovingDensity);
                m_MovingDensity = null;
            }
        }

        public override void MouseLeave(MouseEventArgs args)
        {
            try
            {
                if (m_MovingDensity != null)
                {
                    Cleanup();
                }
            }
            catch (Exception exception)
            {
                MainForm.HandleException("SelectHandler.MouseDown", exception);
            }
        }

        /// <summary>
        /// A press keeps the current label where it is: marking it selectable and dropping the
        /// reference hands it over to the view as an ordinary annotation, and the next move creates
        /// a new tracking label.
        /// </summary>
        public override void MouseDown(MouseEventArgs args)
        {
            try
            {
                base.MouseDown(args);

                if (m_MovingDensity != null)
                {
                    m_MovingDensity.IsSelectable = true;
                    m_MovingDensity = null;
                }
            }
            catch (Exception exception)
            {
                MainForm.HandleException("DensityHandler.MouseUp", exception);
            }
        }

        /// <summary>
        /// Reads the pixel value at displayPt, chooses the unit suffix, moves densityLabel to that
        /// point and sets its text to "value suffix". For example, a value of 120 on a PX image
        /// gives "120 ". If the value lookup returns false, Cleanup removes m_MovingDensity, which
        /// is the label passed in by MouseMove.
        /// </summary>
        private void SetDensityLabel(Point displayPt, TextAnnotation densityLabel)
        {
            try
            {
                int pixelValue = -1;

                if (DicomView.GetPixelValueAtScreenPosition(new ScreenPointF(displayPt), out pixelValue) == false)
                {
                    Cleanup();
                    return;
                }

                string pixelUnitsString = String.Empty;
                // Unspecified stands for the case with no view or image, as for rescaled values
                // that are neither HU nor OD.
                PixelUnits image_PixelUnits = PixelUnits.Unspecified;

                // With no view or no image the units stay Unspecified, so the generic density
                // suffix is used.
                if ((DicomView != null) && (DicomView.Image != null))
                {
                    image_PixelUnits = DicomView.Image.GetPixelUnits();
                }

                switch (image_PixelUnits)
                {
                    case PixelUnits.HU:
                        pixelUnitsString = houndsfieldLabelSuffix;
                        break;

                    case PixelUnits.PX:
                        pixelUnitsString = pixelLabelSuffix;
                        break;

                    case PixelUnits.Unspecified:
                        pixelUnitsString = densityLabelSuffix;
                        break;

                    case PixelUnits.OD:
                        pixelUnitsString = opticalDensityLabelSuffix;
                        break;

                    // Any other PixelUnits value is labelled with the localized "Unknown" string.
                    default:
                        pixelUnitsString = LocalizationHelper.GetString("Unknown");
                        break;
                }

                densityLabel.SetScreenLocation(
                    m_ImageViewer.DicomView, new ScreenPointF(displayPt.X, displayPt.Y));

                densityLabel.SetText(
                    m_ImageViewer.DicomView, String.Format(
                        CultureInfo.CurrentCulture, "{0} {1}", pixelValue, pixelUnitsString));
            }
            catch (Exception exception)
            {
                MainForm.HandleException("DensityHandler.MouseUp", exception);
            }
        }

        public override void MouseMove(MouseEventArgs args)
        {
            try
            {
                // The label is created on the first move after construction, Cleanup or MouseDown.
                // It is added to the view before it is positioned.
                if (m_MovingDensity == null)
                {
                    m_MovingDensity = new TextAnnotation("MovingDensityLabel", true);
                    m_MovingDensity.IsDensityAnnotation = true;
                    m_MovingDensity.AnchorMarker = true;
                    DicomView.AddAnnotation(m_MovingDensity);
                }

                m_MovingDensity.SetScreenLocation(
                    m_ImageViewer.DicomView, new ScreenPointF(args.Location));

                // The location has already been set above; SetDensityLabel sets it again and may
                // remove the label if no pixel value is found.
                SetDensityLabel(args.Location, m_MovingDensity);
            }
            catch (Exception exception)
            {
                MainForm.HandleException("DensityHandler.MouseUp", exception);
            }
        }

        public override void MouseUp(MouseEventArgs args)
        {
            try
            {
                base.MouseUp(args);
            }
            catch (Exception exception)
            {
                MainForm.HandleException("DensityHandler.MouseUp", exception);
            }
        }
    }
}
