/*
 * Extends drawing annotations with a region of interest whose statistics appear in a companion
 * TextAnnotation. Complete creates and styles that label, adds it to the view and fills it from
 * the analyzer's pixel count, mean, standard deviation and maximum. Selection changes and Move
 * drags are mirrored onto the label so it follows the region. m_DicomImageAnalyzer must be
 * assigned, and Complete must have run, before UpdateROIText is called, because that method uses
 * both without null checks.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;

using LorbeRio.Display.GraphicTypes;

namespace LorbeRio.Display.Annotations {
    /// <remarks>
    /// Base class for all annotations that perform computations over an ROI.
    /// </remarks>
    public class ROIAnnotation : DrawingAnnotation {
        /// <summary>
        /// Source of the statistics for the label; null until a subclass assigns it.
        /// </summary>
        protected LorbeRio.Display.Images.DicomImageAnalyzer m_DicomImageAnalyzer = null;

        /// <summary>
        /// Label showing the statistics; null until Complete, and each method here except
        /// UpdateROIText checks for null before using it.
        /// </summary>
        protected TextAnnotation m_TextAnnotation = null;

        /// <summary>
        /// Here a Move drag only shifts the label and refreshes the annotation; any other hit code
        /// falls through to the base Drag.
        /// </summary>
        override public void Drag(DicomViewGDI view, ImagePointF imagePoint) {
            int hit = DragMouseHit;
            if (hit == (int)GrabHandleInfo.GrabHandleNames.Move) {
                Invalidate(view);
                ClearGrabHandles(view);
                if (m_TextAnnotation != null) {
                    // The delta is computed only when a label exists, so DragLocation advances
                    // only in that case.
                    ImageSizeF deltaTextSize = ComputeDragDelta(imagePoint);
                    m_TextAnnotation.Offset(view, deltaTextSize);
                    m_TextAnnotation.CallUpdateGrabHandles(view);
                }
                Update(view);
                Invalidate(view);
                return;
            }
            base.Drag(view, imagePoint);
        }
        protected ImageGraphicsPath m_Drawing = new ImageGraphicsPath(new GraphicsPath());

        protected ROIAnnotation(string name) : base(name) {
        }

        /// <summary>
        /// Base default with no text position; subclasses can override it.
        /// </summary>
        virtual public ImagePointF ROITextLocation(DicomViewGDI view) {
            return null;
        }

        protected virtual void UpdateROIText(DicomViewGDI view) {
            StringBuilder stringBuilder = new StringBuilder();
            // When the analyzer is not valid, the label is set to an empty string.
            if (m_DicomImageAnalyzer.Valid) {
                float pixelSpacingMm_X = view.Image.GetPixelSpacingX();
                float pixelSpacingMm_Y = view.Image.GetPixelSpacingY();
                string areaStr = "";
                string areaUnitsStr = "";
                // A non-positive spacing in either direction falls back to a raw pixel count.
                // Otherwise 400 pixels at 0.5 by 0.5 mm give 100.0 mm².
                if ((pixelSpacingMm_Y <= 0) || (pixelSpacingMm_X <= 0)) {
                    areaUnitsStr = "px";
                    areaStr = m_DicomImageAnalyzer.PixelCount.ToString();
                } else {
                    // Compute mm2
                    double areaMm2 = m_DicomImageAnalyzer.PixelCount * pixelSpacingMm_X * pixelSpacingMm_Y;
                    // The format keeps at least one integer digit and one decimal place: 100
                    // prints as 100.0.
                    areaStr = areaMm2.ToString("##########0.0");
                    areaUnitsStr = "mm";
                }

                stringBuilder.AppendFormat("Area {0} {1}{2}\n", areaStr, areaUnitsStr, '²');
                string huStr;
                // Units other than HU, OD and PX leave the suffix empty.
                switch (m_DicomImageAnalyzer.PixelUnits) {
                    case Images.PixelUnits.HU:
                        huStr = "HU";
                        break;
                    case Images.PixelUnits.OD:
                        huStr = "OD";
                        break;
                    case Images.PixelUnits.PX:
                        huStr = "PX";
                        break;
                    default:
                        huStr = "";
                        break;
                }
                stringBuilder.AppendFormat("Mean {0} {1}\n", m_DicomImageAnalyzer.Mean.ToString("##########0.0"), huStr);
                stringBuilder.AppendFormat("StdDev {0} {1}\n", m_DicomImageAnalyzer.StandardDeviation.ToString("##########0.0"), huStr);
                stringBuilder.AppendFormat("Max {0} {1}", m_DicomImageAnalyzer.Maximum.ToString("##########0.0"), huStr);
            }
            m_TextAnnotation.SetText(view, stringBuilder.ToString());
        }

        /// <summary>
        /// The annotation is refreshed before the label is created; the label is then added to the
        /// view and filled by UpdateROIText. The method always returns true.
        /// </summary>
        virtual public bool Complete(DicomViewGDI view) {
            Invalidate(view);
            Update(view);

            m_TextAnnotation = new TextAnnotation(string.Format("{0}.Text", Name), true, this);
            m_TextAnnotation.SetTextFontFamily(view, FontFamily.GenericSansSerif);
            m_TextAnnotation.SetTextFontSize(view, 8f);
            m_TextAnnotation.SetTextStyle(view, FontStyle.Bold);
            view.AddAnnotation(m_TextAnnotation);
            m_TextAnnotation.SetText(view, ".");
            m_TextAnnotation.AnchorMarker = false;
            UpdateROIText(view);
            return true;
        }

        new public void CallUpdateGrabHandles(DicomViewGDI view) {
            // Makes the protected handle rebuild callable from other objects, as this class does
            // with its label.
            UpdateGrabHandles(view);
        }

        override public int Select(DicomViewGDI view, ImagePointF imagePoint) {
            int hit = IsMouseOver(view, imagePoint);
            if (SelectedFlag == hit) return SelectedFlag;
            // The new hit is copied to the label below, so region and label show their handles
            // together.
            SelectedFlag = hit;
            UpdateGrabHandles(view);
            Invalidate(view);
            if (m_TextAnnotation != null) {
                m_TextAnnotation.SelectedFlag = hit;
                m_TextAnnotation.CallUpdateGrabHandles(view);
                m_TextAnnotation.Invalidate(view);
            }
            return hit;
        }

        override public void Unselect(DicomViewGDI view) {
            if (SelectedFlag == (int)GrabHandleInfo.GrabHandleNames.None) {
                return;
            }
            Invalidate(view);
            SelectedFlag = (int)GrabHandleInfo.GrabHandleNames.None;
            UpdateGrabHandles(view);
            Invalidate(view);
            // Clearing the label's flag as well keeps its handles from staying visible after the
            // region is unselected.
            if (m_TextAnnotation != null) {
                m_TextAnnotation.SelectedFlag = (int)GrabHandleInfo.GrabHandleNames.None;
                m_TextAnnotation.CallUpdateGrabHandles(view);
                m_TextAnnotation.Invalidate(view);
            }
        }

        public override void Update(DicomViewGDI view) {
            base.Update(view);
        }
    }
}
