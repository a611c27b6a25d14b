/*
 * Supplies measured-line annotations to the two-point drawing handler, choosing units from the
 * current image's pixel spacing.
 */
using System.Drawing;
using LorbeRio.Display;
using LorbeRio.Display.Annotations;
using Reviewer.Localization;

namespace Reviewer.Controls.StudyView.SeriesView.ImageView.InteractionModeHandlers
{
    public class DrawMeasuredLineHandler : DrawTwoPointAnnotationHandler
    {
        private string millimeterLabelSuffix;
        private string pixelLabelSuffix;

        public DrawMeasuredLineHandler(ImageViewer imageViewer) : base(imageViewer) 
        {
            millimeterLabelSuffix = LocalizationHelper.GetString("MM");
            pixelLabelSuffix = LocalizationHelper.GetString("Pixels");

        }

        protected override Annotation CreateAnnotation()
        {
            LorbeRio.Display.Annotations.MeasuredLineAnnotation measurementAnnotation = new MeasuredLineAnnotation("User");

            // Needs DicomView.Image to be non-null when a line is started.
            float pixelSpacingX = DicomView.Image.GetPixelSpacingX();
            float pixelSpacingY = DicomView.Image.GetPixelSpacingY();

            // Only when both spacings are positive does the line use millimetres, with the X and Y
            // spacing as its scale factors. A zero or negative spacing on either axis falls back
            // to a scale of 1 and the pixel suffix.
            if ((pixelSpacingX > 0) && (pixelSpacingY > 0))
            {
                measurementAnnotation.UnitsX = pixelSpacingX;
                measurementAnnotation.UnitsY = pixelSpacingY;
                measurementAnnotation.Units = millimeterLabelSuffix;
            }
            else
            {
                measurementAnnotation.UnitsX = 1;
                measurementAnnotation.UnitsY = 1;
                measurementAnnotation.Units = pixelLabelSuffix;
            }
            return measurementAnnotation;
        }
    }
}
