/*
 * Shows one DICOM image inside a WinForms control, with four splitter strips around it that act as
 * a colored border, and sends mouse input to an interaction-mode handler that can be swapped
 * according to the pressed button. Most Set* methods follow one pattern: store a private field,
 * push the change to the embedded DicomViewGDI, raise a matching event, then repaint.
 * SetFlags.Force usually bypasses the no-change check, and SetFlags.UpdateImmediately paints
 * synchronously instead of only invalidating. A series iterator tracks the current image and
 * frame, and loading a new frame reapplies scale, rulers, laterality labels, text overlays and
 * window level. The viewer can also project another image's outline into this view as reference
 * lines when both images share a frame of reference.
 */
using System;
using System.Linq;
using System.Text;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Reviewer.Configuration.User;
using Reviewer.Controls.StudyView.SeriesView.ImageView.InteractionModeHandlers;
using Reviewer.Controls.StudyView.SeriesView.ImageView.Overlays;

using LorbeRio.Common;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Display;
using LorbeRio.Display.Annotations;
using LorbeRio.Display.GraphicTypes;
using LorbeRio.Display.Images;
using LorbeRio.Display.LUT;
using LorbeRio.Display.Overlays;

using Reviewer.Common.IOD;

namespace Reviewer.Controls.StudyView.SeriesView.ImageView
{
    /// <summary>
    /// Composes _dicomView, which does the actual rendering, with four splitters used as a border.
    /// The viewer keeps its own copy of every display setting so that Activate can replay them and
    /// SetPropertiesLike can copy them to another viewer.
    /// </summary>
    public class ImageViewer : UserControl
    {
        /// <summary>
        /// Overlay names are the keys for both adding and hiding overlays. AddLateralities creates
        /// OrientationOverlay objects under these four names, and the display-mode setters toggle
        /// visibility by the same strings, so the two sets must stay identical.
        /// </summary>
        private const string LateralityTopName = "Laterality.Top";
        private const string LateralityBottomName = "Laterality.Bottom";
        private const string LateralityLeftName = "Laterality.Left";
        private const string LateralityRightName = "Laterality.Right";
        /// <summary>
        /// Keys of the nine corner, edge and center text overlays. SetModalityOverlays adds and
        /// removes overlays under them, and SetOverlayDisplayMode toggles their visibility by name.
        /// </summary>
        private const string TopLeftOverlayName = "SeriesViewer.TopLeft";
        private const string TopCenterOverlayName = "SeriesViewer.TopCenter";
        private const string TopRightOverlayName = "SeriesViewer.TopRight";
        private const string MiddleLeftOverlayName = "SeriesViewer.MiddleLeft";
        private const string MiddleCenterOverlayName = "SeriesViewer.MiddleCenter";
        private const string MiddleRightOverlayName = "SeriesViewer.MiddleRight";
        private const string BottomLeftOverlayName = "SeriesViewer.BottomLeft";
        private const string BottomCenterOverlayName = "SeriesViewer.BottomCenter";
        private const string BottomRightOverlayName = "SeriesViewer.BottomRight";

        /// <summary>
        /// Bounds applied by SetMagnifyingGlassScale before its no-change check, so any requested
        /// zoom ends up between 1 and 100 inclusive.
        /// </summary>
        private const double MinMagnifyingGlassScale = 1;
        private const double MaxMagnifyingGlassScale = 100;

        /// <summary>
        /// Starting at 0x0 means the first real size differs, so the first OnResize call always
        /// reaches base.OnResize.
        /// </summary>
        private Size _lastSize = new Size(0, 0); // Initialize to something new.
        /// <summary>
        /// Border settings are only stored here. They reach the splitters when Activate or
        /// Deactivate calls SetBorderColor.
        /// </summary>
        private int _activeBorderWidth = 4;
        private int _inactiveBorderWidth = 4;
        private Color _activeBorderColor = Color.Black;
        private Color _inactiveBorderColor = Color.Black;
        /// <summary>
        /// Tracks which button's mode currently owns m_InteractionModeHandler. MouseDownHandler
        /// sets it, and MouseUpHandler returns it to Left. SetInteractionMode swaps handlers at
        /// once only while it is Left.
        /// </summary>
        private MouseButtons _currentMouseButtonMode = MouseButtons.Left;
        /// <summary>
        /// Nine text overlays, one per ContentAlignment slot. They are all null while no
        /// OverlayConfiguration is set, and every use checks each one for null.
        /// </summary>
        private ReviewerTextOverlay _topLeftOverlay = null;
        private ReviewerTextOverlay _topCenterOverlay = null;
        private ReviewerTextOverlay _topRightOverlay = null;
        private ReviewerTextOverlay _middleLeftOverlay = null;
        private ReviewerTextOverlay _middleCenterOverlay = null;
        private ReviewerTextOverlay _middleRightOverlay = null;
        private ReviewerTextOverlay _bottomLeftOverlay = null;
        private ReviewerTextOverlay _bottomCenterOverlay = null;
        private ReviewerTextOverlay _bottomRightOverlay = null;
        /// <summary>
        /// Orientation labels for the four edges. AddLateralities replaces one only when its text
        /// or angle changes.
        /// </summary>
        private OrientationOverlay _topLateralityOverlay = null;
        private OrientationOverlay _botLateralityOverlay = null;
        private OrientationOverlay _lhsLateralityOverlay = null;
        private OrientationOverlay _rhsLateralityOverlay = null;
        /// <summary>
        /// Rulers exist only while the ruler mode is On. The private SetRulerDisplayMode creates
        /// and removes them.
        /// </summary>
        private RulerOverlay _rightRuler = null;
        private RulerOverlay _bottomRuler = null;

        private SeriesViewer _viewerParent = null;
        private OverlayConfiguration _overlayConfiguration = null;
        private SmoothingMode _annotationSmoothingMode = SmoothingMode.AntiAlias;
        /// <summary>
        /// Active handler that receives every forwarded mouse event. The constructor seeds it with
        /// a SelectHandler because SetInteractionModeHandler calls Dispose on it unconditionally
        /// before replacing it.
        /// </summary>
        private InteractionModeBaseHandler m_InteractionModeHandler = null;
        /// <summary>
        /// Separate mode per input. _interactionMode belongs to the left button and is restored
        /// after every release, while the right and middle modes are used only for the duration of
        /// a press.
        /// </summary>
        private InteractionModes _interactionMode = InteractionModes.Navigate;
        private InteractionModes _rightMouseInteractionMode = InteractionModes.WindowLevel;
        private InteractionModes _mouseWheelInteractionMode = InteractionModes.Zoom;
        private InteractionModes _middleMouseInteractionMode = InteractionModes.Navigate;
        private DicomImageSeriesIterator _dicomImageSeriesIterator = null;
        private ReviewerInstance _currentReviewerInstance = null;
        private bool _imageCentered = true;
        /// <summary>
        /// Accumulated rotation in degrees, kept within (-360, 360) by the ImageRotation setter.
        /// </summary>
        private double _imageRotation = 0.0;
        private PixelUnits _imagePixelUnits = PixelUnits.Unspecified;
        /// <summary>
        /// Both zoom directions start enabled. SetImageScale clears a direction when the view
        /// refuses to scale as far as requested.
        /// </summary>
        private ScalabilityModes _imageScalability = ScalabilityModes.CanZoomIn | ScalabilityModes.CanZoomOut;
        /// <summary>
        /// Fit makes the view choose the scale. _imageScaleValue then holds the scale the view
        /// actually applied, never 0.
        /// </summary>
        private ScaleTypes _imageScaleType = ScaleTypes.Fit;
        private double _imageScaleValue = 1.0;
        private bool _invertColors = false;
        private LateralityDisplayModes _lateralityDisplayMode = LateralityDisplayModes.On;
        private double _magnifyingGlassScale = 1.0;
        private OverlayDisplayModes _overlayDisplayMode = OverlayDisplayModes.On;
        private RulerDisplayModes _rulerDisplayMode = RulerDisplayModes.Off;
        private GrayscaleSoftcopyPresentationStateIOD _grayscaleSoftcopyPresentationStateIOD = null;
        private NavigatingDirections _navigatingDirection = NavigatingDirections.Backward;
        /// <summary>
        /// -1 means the window level was set manually rather than from a preset.
        /// _windowLevelPresetRequestedIndex remembers the index last asked of SetWindowLevelPreset,
        /// even when that index was clamped, so ResetPresetLuts can ask for it again.
        /// </summary>
        private int _windowLevelPresetIndex = -1;
        private int _windowLevelPresetRequestedIndex = -1;
        /// <summary>
        /// Placeholder window center and width until a preset or manual level is applied and read
        /// back from the view.
        /// </summary>
        private double _windowLevelCenter = 1;
        private double _windowLevelWidth = 1;
        private System.ComponentModel.IContainer components = null;

        // Property Accessors

        /// <summary>
        /// Gets the SeriesViewer that is the parent to this ImageViewer.
        /// </summary>
        public SeriesViewer ViewerParent
        {
            get
            {
                return _viewerParent;
            }
        }

        /// <summary>
        /// Gets the <see cref="DicomView"/>, that is contained within the ImageViewer.
        /// The ImageViewer is just a User Control that has lateralities (orientation) and anatomical
        /// position.
        /// </summary>
        public DicomViewGDI DicomView
        {
            get
            {
                return _dicomView;
            }
        }

        /// <summary>
        /// Changing a border property does not repaint anything. The new value is used at the next
        /// Activate or Deactivate.
        /// </summary>
        public int ActiveBorderWidth
        {
            get
            {
                return _activeBorderWidth;
            }

            set
            {
                _activeBorderWidth = value;
            }
        }

        public int InactiveBorderWidth
        {
            get
            {
                return _inactiveBorderWidth;
            }

            set
            {
                _inactiveBorderWidth = value;
            }
        }

        public Color ActiveBorderColor
        {
            get
            {
                return _activeBorderColor;
            }

            set
            {
                _activeBorderColor = value;
            }
        }

        public Color InactiveBorderColor
        {
            get
            {
                return _inactiveBorderColor;
            }

            set
            {
                _inactiveBorderColor = value;
            }
        }

        /// <summary>
        /// Reads the series iterator, not the view. After SetImageFrame or SetCineFrame moves the
        /// iterator, this returns the image at the new position.
        /// </summary>
        public DicomImage Image
        {
            get
            {
                return _dicomImageSeriesIterator.CurrentImage;
            }
        }

        /// <summary>
        /// Image and frame indexes also come from the iterator's current position.
        /// </summary>
        public int ImageNumber
        {
            get
            {
                return _dicomImageSeriesIterator.CurrentImageIndex;
            }
        }

        public int ImageFrameNumber
        {
            get
            {
                return _dicomImageSeriesIterator.CurrentImageFrameIndex;
            }
        }

        /// <summary>
        /// When no instance has been set, this falls back to the first instance of the parent's
        /// series. SetImageFrame later replaces it with the UserData of the current image.
        /// </summary>
        public ReviewerInstance ReviewerInstance
        {
            get
            {
                // Every link in the chain is checked, so a missing parent, series, instance list
                // or an empty list leaves the result null.
                if (_currentReviewerInstance == null && ViewerParent != null && ViewerParent.ReviewerSeries != null && ViewerParent.ReviewerSeries.Instances != null && ViewerParent.ReviewerSeries.Instances.Count > 0)
                    _currentReviewerInstance = ViewerParent.ReviewerSeries.Instances[0];
                return _currentReviewerInstance;
            }
        }

        /// <summary>
        /// Gets the <see cref="OverlayConfiguration"/> currently applied to the DicomView.
        /// You will need to call ExpandModalityOverlays() after updating this object, and
        /// then UpdateModalityOverlays().
        /// </summary>
        public OverlayConfiguration OverlayConfiguration
        {
            get
            {
                return _overlayConfiguration;
            }
        }
        #region ViewerActivated Event

        /// <summary>
        /// Raised from Activate after the border has been painted in the active color.
        /// </summary>
        public event StudyContainer.ViewerActivated ViewerActivated;

        private void OnViewerActivated()
        {
            // Raising events with no subscribers is skipped. The same guard pattern is used by
            // every On* method below.
            if (ViewerActivated == null)
            {
                return;
            }

            ViewerActivated(this);
        }
        #endregion
        #region ViewerDeactivated Event

        public event StudyContainer.ViewerDeactivated ViewerDeactivated;

        private void OnViewerDeactivated()
        {
            if (ViewerDeactivated == null)
            {
                return;
            }

            ViewerDeactivated(this);
        }
        #endregion

        /// <summary>
        /// Only repaints the border and raises ViewerDeactivated. Display state and the interaction
        /// handler are left as they are.
        /// </summary>
        public void Deactivate()
        {
            SetBorderColor(InactiveBorderColor, InactiveBorderWidth);
            OnViewerDeactivated();
        }

        /// <summary>
        /// Focuses the control, paints the active border, raises ViewerActivated, then re-raises
        /// every state event with the current values. Subscribers that follow the active viewer
        /// therefore pick up its state even though nothing changed.
        /// </summary>
        public void Activate()
        {
            this.Focus();
            SetBorderColor(ActiveBorderColor, ActiveBorderWidth);
            OnViewerActivated();

            // These calls go straight to the On* raisers, so the no-change checks in the Set*
            // methods do not suppress them.
            OnAnnotationSmoothingModeChanged();
            OnImageCenteredChanged();
            OnImagePixelUnitsChanged();
            OnImageScalabilityChanged();
            OnImageScaleChanged();
            OnInteractionModeChanged();
            OnInvertColorsChanged();
            OnLateralityDisplayModeChanged();
            OnMagnifyingGlassScaleChanged();
            OnOverlayDisplayModeChanged();
            OnRulerDisplayModeChanged();
            OnWindowLevelChanged();
        }

        #region ViewerSelected Event

        public event StudyContainer.ViewerSelectedHandler ViewerSelected;

        /// <summary>
        /// Puts this viewer into args.ImageViewer before raising the event. With no subscribers the
        /// args are left untouched.
        /// </summary>
        private void OnViewerSelected(StudyContainer.ViewerSelectedEventArgs args)
        {
            if (ViewerSelected == null)
            {
                return;
            }

            args.ImageViewer = this;
            ViewerSelected(this, args);
        }
        #endregion

        /// <summary>
        /// Read-only here. It changes only through SetAnnotationSmoothingMode, which keeps the view
        /// in step.
        /// </summary>
        public SmoothingMode AnnotationSmoothingMode
        {
            get
            {
                return _annotationSmoothingMode;
            }

        }

        #region AnnotationSmoothingModeChanged Event

        public delegate void AnnotationSmoothingModeChangedHandler(ImageViewer caller, SmoothingMode mode);
        public event AnnotationSmoothingModeChangedHandler AnnotationSmoothingModeChanged;

        private void OnAnnotationSmoothingModeChanged()
        {
            if (AnnotationSmoothingModeChanged == null)
            {
                return;
            }

            AnnotationSmoothingModeChanged(this, _annotationSmoothingMode);
        }
        #endregion
        /// <summary>
        /// Takes no SetFlags, so Force cannot bypass the equality check. It invalidates but never
        /// calls Update.
        /// </summary>
        public void SetAnnotationSmoothingMode(SmoothingMode value)
        {
            if (_annotationSmoothingMode == value)
            {
                return;
            }

            _annotationSmoothingMode = value;
            _dicomView.SetAnnotationSmoothingMode(value);

            OnAnnotationSmoothingModeChanged();

            _dicomView.Invalidate();
        }

        /// <summary>
        /// Unlike ClearSelectedAnnotations, this issues no Invalidate of its own.
        /// </summary>
        public void ClearAnnotations()
        {
            _dicomView.ClearAnnotations();
        }

        public void ClearSelectedAnnotations()
        {
            _dicomView.ClearSelectedAnnotations();
            _dicomView.Invalidate();
        }

        #region InteractionModeChanged Event

        public delegate void InteractionModeChangedHandler(ImageViewer caller, InteractionModes mode);
        public event InteractionModeChangedHandler InteractionModeChanged;

        /// <summary>
        /// Returns the left-button mode, not whichever handler is active during a right or middle
        /// drag.
        /// </summary>
        public InteractionModes InteractionMode
        {
            get
            {
                return _interactionMode;
            }
        }

        /// <summary>
        /// Both overloads end in the Cursor overload, which replaces a null cursor with
        /// Cursors.Default.
        /// </summary>
        public void SetCursor(CursorCache.CustomCursors cursor)
        {
            SetCursor(CursorCache.GetCursor(cursor));
        }

        public void SetCursor(Cursor c)
        {
            if (c == null)
                c = Cursors.Default;
            this.Cursor = c; 
        }

        private void OnInteractionModeChanged()
        {
            if (InteractionModeChanged != null)
                InteractionModeChanged(this, _interactionMode);
        }
        #endregion

        /// <summary>
        /// Records the new left-button mode. If a right or middle button press is in progress, the
        /// handler stays as it is and MouseUpHandler installs the new one on release.
        /// </summary>
        public void SetInteractionMode(SetFlags setFlags, InteractionModes value)
        {
            _interactionMode = value;

            // The cursor is intentionally set in the following function.
            if (_currentMouseButtonMode == MouseButtons.Left)
                SetInteractionModeHandler(value);
        }

        /// <summary>
        /// Each case returns early when the active handler already has the wanted type, so no
        /// cursor change and no event happen. Otherwise the case disposes the old handler, sets the
        /// mode's cursor and creates the new handler. OnInteractionModeChanged runs only after a
        /// swap, and it reports _interactionMode even when the swap was made for the right or
        /// middle button.
        /// </summary>
        private void SetInteractionModeHandler(InteractionModes value)
        {
            switch (value)
            {
                case InteractionModes.Density:
                    if (m_InteractionModeHandler is DensityHandler) return;
                    m_InteractionModeHandler.Dispose();
                    SetCursor(CursorCache.GetCursor(CursorCache.CustomCursors.EyeDropper));
                    m_InteractionModeHandler = new DensityHandler(this);
                    break;

                // Each time this handler is created, the glass zoom is reset to 2.0 with an
                // immediate repaint, replacing any earlier zoom.
                case InteractionModes.MagnifyingGlass:
                    if (m_InteractionModeHandler is MagnifyingGlassHandler) return;
                    m_InteractionModeHandler.Dispose();
                    SetCursor(CursorCache.GetCursor(CursorCache.CustomCursors.MagnifyingGlass));
                    m_InteractionModeHandler = new MagnifyingGlassHandler(this);
                    SetMagnifyingGlassScale(SetFlags.UpdateImmediately, 2.0);
                    break;

                case InteractionModes.Move:
#pragma warning disable 0252
                    if (m_InteractionModeHandler is ImageMoveHandler) return;
#pragma warning restore
                    m_InteractionModeHandler.Dispose();
                    SetCursor(CursorCache.GetCursor(CursorCache.CustomCursors.HandOpen));
                    m_InteractionModeHandler = new ImageMoveHandler(this);
                    break;

                case InteractionModes.Navigate:
#pragma warning disable 0252
                    if (m_InteractionModeHandler is ImageNavigateHandler) return;
#pragma warning restore
                    m_InteractionModeHandler.Dispose();
                    SetCursor(CursorCache.GetCursor(CursorCache.CustomCursors.Navigate));
                    m_InteractionModeHandler = new ImageNavigateHandler(this);
                    break;

                case InteractionModes.WindowLevel:
#pragma warning disable 0252
                    if (m_InteractionModeHandler is WindowLevelHandler) return;
#pragma warning restore
                    m_InteractionModeHandler.Dispose();
                    SetCursor(CursorCache.GetCursor(CursorCache.CustomCursors.WindowLevel));
                    m_InteractionModeHandler = new WindowLevelHandler(this);
                    break;

                // This case sets no cursor, so the cursor left by the previous handler stays in
                // place.
                case InteractionModes.Zoom:
#pragma warning disable 0252
                    if (m_InteractionModeHandler is ZoomHandler) return;
#pragma warning restore
                    m_InteractionModeHandler.Dispose();
                    m_InteractionModeHandler = new ZoomHandler(this);
                    break;

                case InteractionModes.DrawLine:
#pragma warning disable 0252
                    if (m_InteractionModeHandler is DrawMeasuredLineHandler) return;
#pragma warning restore
                    m_InteractionModeHandler.Dispose();
                    SetCursor(CursorCache.GetCursor(CursorCache.CustomCursors.Pen));
                    m_InteractionModeHandler = new DrawMeasuredLineHandler(this);
                    break;

                case InteractionModes.DrawCircle:
#pragma warning disable 0252
                    if (m_InteractionModeHandler is DrawCircleHandler) return;
#pragma warning restore
                    m_InteractionModeHandler.Dispose();
                    SetCursor(CursorCache.GetCursor(CursorCache.CustomCursors.Circle));
                    m_InteractionModeHandler = new DrawCircleHandler(this);
                    break;

                case InteractionModes.DrawEllipse:
#pragma warning disable 0252
                    if (m_InteractionModeHandler is DrawEllipseHandler) return;
#pragma warning restore
                    m_InteractionModeHandler.Dispose();
                    SetCursor(CursorCache.GetCursor(CursorCache.CustomCursors.Ellipse));
                    m_InteractionModeHandler = new DrawEllipseHandler(this);
                    break;

                // Returns early only when the active handler is a DrawRectangleHandler that is not
                // also a DrawEllipseHandler. Any other handler is disposed and replaced.
                case InteractionModes.DrawRectangle:
#pragma warning disable 0252
                    if (!(m_InteractionModeHandler is DrawEllipseHandler)
                        && m_InteractionModeHandler is DrawRectangleHandler) return;
#pragma warning restore
                    m_InteractionModeHandler.Dispose();
                    SetCursor(CursorCache.GetCursor(CursorCache.CustomCursors.Rectangle));
                    m_InteractionModeHandler = new DrawRectangleHandler(this);
                    break;

                case InteractionModes.DrawCobbsAngle:
#pragma warning disable 0252
                    if (m_InteractionModeHandler is DrawCobbsAngleHandler) return;
#pragma warning restore
                    m_InteractionModeHandler.Dispose();
                    SetCursor(CursorCache.GetCursor(CursorCache.CustomCursors.CobbsAngle));
                    m_InteractionModeHandler = new DrawCobbsAngleHandler(this);
                    break;

                case InteractionModes.DrawRegionOfInterest:
#pragma warning disable 0252
                    if (m_InteractionModeHandler is DrawRegionOfInterestHandler) return;
#pragma warning restore
                    m_InteractionModeHandler.Dispose();
                    SetCursor(CursorCache.GetCursor(CursorCache.CustomCursors.RegionOfInterest));
                    m_InteractionModeHandler = new DrawRegionOfInterestHandler(this);
                    break;

                // Any mode not listed above gets a SelectHandler and the default cursor.
                default:
#pragma warning disable 0252
                    if (m_InteractionModeHandler is SelectHandler) return;
#pragma warning restore
                    m_InteractionModeHandler.Dispose();
                    SetCursor(Cursors.Default);
                    m_InteractionModeHandler = new SelectHandler(this);
                    break;
            }

            OnInteractionModeChanged();
        }

        /// <summary>
        /// Only stored. It takes effect at the next right-button press in MouseDownHandler.
        /// </summary>
        public void SetRightMouseMode(InteractionModes value)
        {
            _rightMouseInteractionMode = value;
        }

        public void SetMouseWheelMode(InteractionModes value)
        {
            _mouseWheelInteractionMode = value;
        }

        /// <summary>
        /// Only stored. It takes effect at the next middle-button press in MouseDownHandler.
        /// </summary>
        public void SetMiddleMouseMode(InteractionModes value)
        {
            _middleMouseInteractionMode = value;
        }

        public bool ImageCentered
        {
            get
            {
                return _imageCentered;
            }
        }

        #region ImageCenteredChanged Event

        public delegate void ImageCenteredChangedHandler(ImageViewer caller, bool imageCentered);
        public event ImageCenteredChangedHandler ImageCenteredChanged;

        private void OnImageCenteredChanged()
        {
            if (ImageCenteredChanged == null)
            {
                return;
            }

            ImageCenteredChanged(this, _imageCentered);
        }
        #endregion
        /// <summary>
        /// An equal value returns at once whatever the flags are, because this setter, unlike most
        /// others, has no Force bypass.
        /// </summary>
        public void SetImageCentered(SetFlags setFlags, bool value)
        {
            if (_imageCentered == value)
                return;

            _imageCentered = value;
            _dicomView.SetImageCentered(value);

            OnImageCenteredChanged();

            _dicomView.Invalidate();
            // Invalidate only queues a repaint, while Update paints pending regions synchronously.
            // The flag therefore decides whether the change is visible before this method returns.
            if ((setFlags & SetFlags.UpdateImmediately) == SetFlags.UpdateImmediately)
                _dicomView.Update();
        }

        #region ImagePixelUnitsChanged Event

        public delegate void ImagePixelUnitsChangedHandler(ImageViewer caller, PixelUnits imagePixelUnits);
        public event ImagePixelUnitsChangedHandler ImagePixelUnitsChanged;

        private void OnImagePixelUnitsChanged()
        {
            if (ImagePixelUnitsChanged != null)
                ImagePixelUnitsChanged(this, _imagePixelUnits);
        }
        #endregion

        /// <summary>
        /// Called with the new image's units when a frame is loaded. The event fires only when the
        /// units actually differ.
        /// </summary>
        private void UpdateImagePixelUnits(PixelUnits imagePixelUnits)
        {
            if (imagePixelUnits == _imagePixelUnits)
                return;

            this._imagePixelUnits = imagePixelUnits;

            OnImagePixelUnitsChanged();
        }

        /// <summary>
        /// Raises the static ResetViewportLevelEvent with this viewer as sender, so subscribers for
        /// every viewer instance receive it.
        /// </summary>
        public void Reset(SetFlags setFlags)
        {
            OnViewportLevelReset();
        }

        public double ImageRotation
        {
            get
            {
                return _imageRotation;
            }

            // C# remainder keeps the sign of the dividend. For example, 450 is stored as 90, and
            // -450 is stored as -90.
            set
            {
                _imageRotation = value % 360.0;
            }
        }

        /// <summary>
        /// Rotation is relative. The delta is added to ImageRotation, and the same delta, not the
        /// total, is given to the view as an int. A delta of 90.5 turns the view by 90 but adds
        /// 90.5 to ImageRotation.
        /// </summary>
        public void SetImageRotation(SetFlags setFlags, double degreesRotation)
        {
            ImageRotation += degreesRotation;
            _dicomView.SetImageRotation((int)degreesRotation);

            _dicomView.Invalidate();
            if ((setFlags & SetFlags.UpdateImmediately) == SetFlags.UpdateImmediately)
                _dicomView.Update();
        }

        public bool ImageFlipY
        {
            get;
            private set;
        }

        public bool ImageFlipX
        {
            get;
            private set;
        }

        /// <summary>
        /// Toggles instead of setting a state, so two calls restore the original. SetPropertiesLike
        /// calls it only when the model is flipped.
        /// </summary>
        public void SetImageFlipY(SetFlags setFlags)
        {
            ImageFlipY = !ImageFlipY;
            _dicomView.SetImageFlipY();

            _dicomView.Invalidate();
            if ((setFlags & SetFlags.UpdateImmediately) == SetFlags.UpdateImmediately)
                _dicomView.Update();
        }

        /// <summary>
        /// Same toggle behavior as SetImageFlipY, for the horizontal axis.
        /// </summary>
        public void SetImageFlipX(SetFlags setFlags)
        {
            ImageFlipX = !ImageFlipX;
            _dicomView.SetImageFlipX();

            _dicomView.Invalidate();
            if ((setFlags & SetFlags.UpdateImmediately) == SetFlags.UpdateImmediately)
                _dicomView.Update();
        }

        /// <summary>
        /// Scale state is read-only from outside. SetImageScale is the only path that changes type,
        /// value and scalability together.
        /// </summary>
        public ScalabilityModes ImageScalability
        {
            get
            {
                return _imageScalability;
            }
        }

        public ScaleTypes ImageScaleType
        {
            get
            {
                return _imageScaleType;
            }
        }

        public double ImageScaleValue
        {
            get
            { return _imageScaleValue; }
        }

        #region ImageScalabilityChanged Event

        public delegate void ImageScalabilityChangedHandler(ImageViewer caller, ScalabilityModes imageScalabilityMode);
        public event ImageScalabilityChangedHandler ImageScalabilityChanged;

        private void OnImageScalabilityChanged()
        {
            if (ImageScalabilityChanged != null)
            {
                ImageScalabilityChanged(this, _imageScalability);
            }
        }
        #endregion

        /// <summary>
        /// Raises ImageScalabilityChanged only when the flag set actually changes.
        /// </summary>
        private void SetImageScalability(ScalabilityModes imageScalability)
        {
            if (_imageScalability == imageScalability)
                return;

            _imageScalability = imageScalability;
            OnImageScalabilityChanged();
        }

        #region ImageScaleChanged Event

        public delegate void ImageScaleChangedHandler(ImageViewer caller, ScaleTypes type, double value);
        public event ImageScaleChangedHandler ImageScaleChanged;

        private void OnImageScaleChanged()
        {
            if (ImageScaleChanged == null)
            {
                return;
            }

            ImageScaleChanged(this, _imageScaleType, _imageScaleValue);
        }
        #endregion

        /// <summary>
        /// Fit passes 0.0 to the view and Original passes 1.0. The view returns the scale it
        /// actually applied, which is stored as the new value. ScaleBy always runs, even without
        /// Force, because repeating the same factor still changes the scale.
        /// </summary>
        public void SetImageScale(SetFlags setFlags, ScaleTypes type, double value)
        {
            // Captured before anything changes, because ScaleBy and the scalability logic both
            // compare against the scale from before this call.
            double oldScale = _imageScaleValue;

            if ((setFlags & SetFlags.Force) != SetFlags.Force
                && _imageScaleValue == value && _imageScaleType == type && type != ScaleTypes.ScaleBy)
                return;

            // Default to the current scale set.
            // UpdateModalityOverlays depends on this, to update the zoom percentages.
            double newScale = _imageScaleValue;

            // ScaleBy is turned into Absolute and handled by a recursive call. Every other branch
            // sets newScale, or leaves it at the current value.
            switch (type)
            {
                case ScaleTypes.Fit:
                    newScale = _dicomView.SetImageScale(0.0);
                    break;

                case ScaleTypes.Original:
                    newScale = _dicomView.SetImageScale(1.0);
                    break;

                case ScaleTypes.ScaleBy:
                    // For example, an old scale of 2.0 with ScaleBy 1.5 becomes Absolute 3.0 with
                    // the same flags. The outer call returns here so type, events and repaint are
                    // handled only once, by the inner call.
                    SetImageScale(setFlags, ScaleTypes.Absolute, oldScale * value);
                    return;

                case ScaleTypes.Absolute:
                    {
                        ScalabilityModes newScalability = _imageScalability;

                        // Asking for the current scale again changes nothing. Otherwise, moving in
                        // one direction always re-enables the opposite direction.
                        if (value != oldScale)
                        {
                            if (value > oldScale)
                                newScalability |= ScalabilityModes.CanZoomOut;
                            else
                                newScalability |= ScalabilityModes.CanZoomIn;

                            newScale = _dicomView.SetImageScale(value);

                            // A returned value different from the request means the view hit a
                            // limit. For example, going from 2 toward 4 but receiving 3 clears
                            // CanZoomIn, while receiving exactly 4 keeps it set.
                            if (newScale != value)
                            {
                                if (value > oldScale)
                                    newScalability &= ~ScalabilityModes.CanZoomIn;
                                else
                                    newScalability &= ~ScalabilityModes.CanZoomOut;
                            }
                            else
                            {
                                if (value > oldScale)
                                    newScalability |= ScalabilityModes.CanZoomIn;
                                else
                                    newScalability |= ScalabilityModes.CanZoomOut;
                            }

                            SetImageScalability(newScalability);
                        }
                    }
                    break;
            }

            // A reported scale of 0.0 is stored as 1.0. Otherwise a later ScaleBy would compute
            // oldScale * value = 0 and the image could never be zoomed back.
            if (newScale == 0.0)
                newScale = 1.0;

            // The requested type is kept even though the value is the one the view returned, so a
            // Fit request stores Fit together with the computed scale.
            _imageScaleType = type;
            _imageScaleValue = newScale;

            // This saves on overlay expansion time; otherwise,
            // the overlays would get expanded again after we set any
            // image magnification level change.  However, because,
            // the image overlays haven't been EXPANDED, yet, we
            // will update their zoom levels, from the viewer.  Normally
            // they shouldn't update themselves...
            UpdateModalityOverlays();

            OnImageScaleChanged();

            _dicomView.Invalidate();
            if ((setFlags & SetFlags.UpdateImmediately) == SetFlags.UpdateImmediately)
                _dicomView.Update();
        }

        public bool InvertColors
        {
            get
            {
                return _invertColors;
            }
        }

        #region InvertColorsChanged Event

        public delegate void InvertColorsChangedHandler(ImageViewer caller, bool invertColors);
        public event InvertColorsChangedHandler InvertColorsChanged;

        private void OnInvertColorsChanged()
        {
            if (InvertColorsChanged != null)
                InvertColorsChanged(this, _invertColors);
        }
        #endregion

        /// <summary>
        /// Force re-sends the value to the view and raises the event even when nothing changed.
        /// </summary>
        public void SetInvertColors(SetFlags setFlags, bool value)
        {
            if ((setFlags & SetFlags.Force) != SetFlags.Force
                && _invertColors == value)
                return;

            _invertColors = value;
            _dicomView.SetImageInvert(value);

            OnInvertColorsChanged();

            _dicomView.Invalidate();
            if ((setFlags & SetFlags.UpdateImmediately) == SetFlags.UpdateImmediately)
                _dicomView.Update();
        }

        public LateralityDisplayModes LateralityDisplayMode
        {
            get
            {
                return _lateralityDisplayMode;
            }
        }

        #region LateralityDisplayModeChanged Event

        public delegate void LateralityDisplayModeChangedHandler(ImageViewer caller, LateralityDisplayModes lateralityDisplayMode);
        public event LateralityDisplayModeChangedHandler LateralityDisplayModeChanged;

        private void OnLateralityDisplayModeChanged()
        {
            if (LateralityDisplayModeChanged != null)
                LateralityDisplayModeChanged(this, _lateralityDisplayMode);
        }
        #endregion

        /// <summary>
        /// Only the On value shows the labels; any other value hides them. Visibility is switched
        /// by overlay name, while the overlays themselves come from AddLateralities.
        /// </summary>
        public void SetLateralityDisplayMode(SetFlags setFlags, LateralityDisplayModes value)
        {
            if ((setFlags & SetFlags.Force) != SetFlags.Force
                && _lateralityDisplayMode == value)
                return;

            _lateralityDisplayMode = value;

            bool visible = false;
            if (value == LateralityDisplayModes.On)
                visible = true;

            _dicomView.SetOverlayVisible(LateralityTopName, visible);
            _dicomView.SetOverlayVisible(LateralityBottomName, visible);
            _dicomView.SetOverlayVisible(LateralityLeftName, visible);
            _dicomView.SetOverlayVisible(LateralityRightName, visible);

            OnLateralityDisplayModeChanged();

            _dicomView.Invalidate();
            if ((setFlags & SetFlags.UpdateImmediately) == SetFlags.UpdateImmediately)
                _dicomView.Update();
        }

        /// <summary>
        /// Builds the four edge orientation labels from a six-value element in the image's dataset.
        /// The first three values drive the left and right labels, and the last three drive the top
        /// and bottom labels. A missing image, a missing dataset, a value count other than six, or
        /// any value that fails to parse returns early and keeps the existing labels.
        /// </summary>
        public void AddLateralities(Color color, FontFamily fontFamily, float fontSize)
        {
            if (_dicomView.Image == null)
                return;

            if (_dicomView.Image.ImageSequence == null)
                return;

            // The element must hold exactly six values. Anything else leaves the current overlays
            // in place.
            DS ipResult = (DS)_dicomView.Image.ImageSequence.FindElement((DicomTag)0x00200037u);

            if (ipResult == null || ipResult.Count != 6)
                return;

            float x1;
            float y1;
            float z1;
            float x2;
            float y2;
            float z2;

            if (float.TryParse(ipResult[0], out x1) == false)
                return;

            if (float.TryParse(ipResult[1], out y1) == false)
                return;

            if (float.TryParse(ipResult[2], out z1) == false)
                return;

            if (float.TryParse(ipResult[3], out x2) == false)
                return;

            if (float.TryParse(ipResult[4], out y2) == false)
                return;

            if (float.TryParse(ipResult[5], out z2) == false)
                return;

            // Each component gets one letter for the positive end and one for the negative end. A
            // component of 1 gives posX 'R' and negX 'L', and a component of -1 gives the
            // opposite. Components at zero are excluded later by the 0.0001 threshold.
            char negX = (x1 < 0.0) ? 'R' : 'L';
            char posX = (x1 > 0.0) ? 'R' : 'L';
            char negY = (y1 < 0.0) ? 'A' : 'P';
            char posY = (y1 > 0.0) ? 'A' : 'P';
            char negZ = (z1 < 0.0) ? 'F' : 'H';
            char posZ = (z1 > 0.0) ? 'F' : 'H';

            char neg2X = (x2 < 0.0) ? 'R' : 'L';
            char pos2X = (x2 > 0.0) ? 'R' : 'L';
            char neg2Y = (y2 < 0.0) ? 'A' : 'P';
            char pos2Y = (y2 > 0.0) ? 'A' : 'P';
            char neg2Z = (z2 < 0.0) ? 'F' : 'H';
            char pos2Z = (z2 > 0.0) ? 'F' : 'H';

            // Only magnitudes matter from here on, because the signs are already encoded in the
            // letters.
            x1 = Math.Abs(x1);
            y1 = Math.Abs(y1);
            z1 = Math.Abs(z1);

            x2 = Math.Abs(x2);
            y2 = Math.Abs(y2);
            z2 = Math.Abs(z2);

            string yAxis = String.Empty;
            string yAxisReverse = String.Empty;
            string xAxis = String.Empty;
            string xAxisReverse = String.Empty;

            // Each pass appends the letter of the strictly largest remaining component above
            // 0.0001, then zeroes that component. Because of the strict comparison, two equal
            // largest components match no branch in any pass, and the label stays empty.
            for (int i = 0; i < 3; i++)
            {
                if (x2 > 0.0001 && x2 > y2 && x2 > z2)
                {
                    yAxis += pos2X.ToString();
                    yAxisReverse += neg2X.ToString();
                    x2 = 0;
                }
                else if (y2 > 0.0001 && y2 > x2 && y2 > z2)
                {
                    yAxis += pos2Y.ToString();
                    yAxisReverse += neg2Y.ToString();
                    y2 = 0;
                }
                else if (z2 > 0.0001 && z2 > x2 && z2 > y2)
                {
                    yAxis += pos2Z.ToString();
                    yAxisReverse += neg2Z.ToString();
                    z2 = 0;
                }
            }

            // Worked example: the first triple (0.8, -0.6, 0) appends R in pass one and P in pass
            // two, while zero adds nothing. That gives a left label of "RP" and a right label of
            // "LA".
            for (int i = 0; i < 3; i++)
            {
                if (x1 > 0.0001 && x1 > y1 && x1 > z1)
                {
                    xAxis += posX.ToString();
                    xAxisReverse += negX.ToString();
                    x1 = 0;
                }
                else if (y1 > 0.0001 && y1 > x1 && y1 > z1)
                {
                    xAxis += posY.ToString();
                    xAxisReverse += negY.ToString();
                    y1 = 0;
                }
                else if (z1 > 0.0001 && z1 > x1 && z1 > y1)
                {
                    xAxis += posZ.ToString();
                    xAxisReverse += negZ.ToString();
                    z1 = 0;
                }
            }

            // The angles 0, 180, 270 and 90 place the top, bottom, left and right labels. Color
            // and font are applied only when an overlay is recreated, so changing only the color
            // while the text stays the same has no effect.
            if (_topLateralityOverlay == null || !_topLateralityOverlay.IsSame(yAxis, 0.0F))
            {
                _topLateralityOverlay = new OrientationOverlay(_dicomView, LateralityTopName, yAxis, 0.0F);
                _topLateralityOverlay.SetTextColor(color);
                _topLateralityOverlay.SetTextFontFamily(fontFamily);
                _topLateralityOverlay.SetTextFontSize(fontSize);
                _dicomView.AddOverlay(_topLateralityOverlay);
            }

            if (_botLateralityOverlay == null || !_botLateralityOverlay.IsSame(yAxisReverse, 180.0F))
            {
                _botLateralityOverlay = new OrientationOverlay(_dicomView, LateralityBottomName, yAxisReverse, 180.0F);
                _botLateralityOverlay.SetTextColor(color);
                _botLateralityOverlay.SetTextFontFamily(fontFamily);
                _botLateralityOverlay.SetTextFontSize(fontSize);
                _dicomView.AddOverlay(_botLateralityOverlay);
            }

            if (_lhsLateralityOverlay == null || !_lhsLateralityOverlay.IsSame(xAxis, 270.0F))
            {
                _lhsLateralityOverlay = new OrientationOverlay(_dicomView, LateralityLeftName, xAxis, 270.0F);
                _lhsLateralityOverlay.SetTextColor(color);
                _lhsLateralityOverlay.SetTextFontFamily(fontFamily);
                _lhsLateralityOverlay.SetTextFontSize(fontSize);
                _dicomView.AddOverlay(_lhsLateralityOverlay);
            }

            if (_rhsLateralityOverlay == null || !_rhsLateralityOverlay.IsSame(xAxisReverse, 90.0F))
            {
                _rhsLateralityOverlay = new OrientationOverlay(_dicomView, LateralityRightName, xAxisReverse, 90.0F);
                _rhsLateralityOverlay.SetTextColor(color);
                _rhsLateralityOverlay.SetTextFontFamily(fontFamily);
                _rhsLateralityOverlay.SetTextFontSize(fontSize);
                _dicomView.AddOverlay(_rhsLateralityOverlay);
            }
        }

        /// <summary>
        /// Uses one color for both the ruler text and its line, then adds the ruler to the view. It
        /// returns the ruler so the caller can keep a reference and later remove it by name.
        /// </summary>
        private RulerOverlay AddRuler(
            String name,
            RulerOverlay.Alignments alignment,
            Color color,
            FontFamily fontFamily,
            float fontSize
            )
        {
            RulerOverlay ruler = new RulerOverlay(_dicomView, name, alignment);
            ruler.SetTextColor(color);
            ruler.SetLineColor(color);
            ruler.SetTextFontFamily(fontFamily);
            ruler.SetTextFontSize(fontSize);
            _dicomView.AddOverlay(ruler);

            return ruler;
        }

        /// <summary>
        /// Does nothing for rulers that do not exist. Rulers created later by SetRulerDisplayMode
        /// are new objects and do not get this value from here.
        /// </summary>
        public void ShowRulerMouseMarkers(bool value)
        {
            if (_rightRuler != null)
                _rightRuler.ShowMouseMarker = value;
            if (_bottomRuler != null)
                _bottomRuler.ShowMouseMarker = value;
        }

        public double MagnifyingGlassScale
        {
            get
            {
                return _magnifyingGlassScale;
            }
        }

        #region MagnifyingGlassScaleChanged Event

        public delegate void MagnifyingGlassScaleChangedHandler(ImageViewer caller, double value);
        public event MagnifyingGlassScaleChangedHandler MagnifyingGlassScaleChanged;

        private void OnMagnifyingGlassScaleChanged()
        {
            if (MagnifyingGlassScaleChanged != null)
                MagnifyingGlassScaleChanged(this, _magnifyingGlassScale);
        }
        #endregion

        /// <summary>
        /// Clamps first, then checks for no change. A request of 150 becomes 100 and returns early
        /// if the scale is already 100. No Invalidate is issued; the view is updated only when the
        /// flag asks for it, and the event is raised last.
        /// </summary>
        public void SetMagnifyingGlassScale(SetFlags setFlags, double value)
        {
            if (value < MinMagnifyingGlassScale) value = MinMagnifyingGlassScale;
            else if (value > MaxMagnifyingGlassScale) value = MaxMagnifyingGlassScale;

            if ((setFlags & SetFlags.Force) != SetFlags.Force
                && _magnifyingGlassScale == value)
                return;

            this._magnifyingGlassScale = value;

            _dicomView.SetMagnifyZoom(value);
            if ((setFlags & SetFlags.UpdateImmediately) == SetFlags.UpdateImmediately)
                _dicomView.Update();
            OnMagnifyingGlassScaleChanged();
        }

        /// <summary>
        /// The equality check compares references, so an edited copy of the same configuration
        /// object is skipped unless Force is given. Passing null removes all nine overlays by name.
        /// Otherwise nine new overlays share the configuration's TextColor, and their text stays
        /// unexpanded until ExpandModalityOverlays runs, which SetImageFrame does for each newly
        /// loaded frame.
        /// </summary>
        public void SetModalityOverlays(SetFlags setFlags, OverlayConfiguration overlayConfig)
        {
            if ((setFlags & SetFlags.Force) != SetFlags.Force
                && _overlayConfiguration == overlayConfig)
                return;

            _overlayConfiguration = overlayConfig;

            if (overlayConfig == null)
            {
                _dicomView.RemoveOverlay(TopLeftOverlayName);
                _dicomView.RemoveOverlay(TopCenterOverlayName);
                _dicomView.RemoveOverlay(TopRightOverlayName);
                _dicomView.RemoveOverlay(MiddleLeftOverlayName);
                _dicomView.RemoveOverlay(MiddleCenterOverlayName);
                _dicomView.RemoveOverlay(MiddleRightOverlayName);
                _dicomView.RemoveOverlay(BottomLeftOverlayName);
                _dicomView.RemoveOverlay(BottomCenterOverlayName);
                _dicomView.RemoveOverlay(BottomRightOverlayName);

                _topLeftOverlay = null;
                _topCenterOverlay = null;
                _topRightOverlay = null;
                _middleLeftOverlay = null;
                _middleCenterOverlay = null;
                _middleRightOverlay = null;
                _bottomLeftOverlay = null;
                _bottomCenterOverlay = null;
                _bottomRightOverlay = null;

            }
            else
            {
                _topLeftOverlay = new ReviewerTextOverlay(_dicomView, TopLeftOverlayName, overlayConfig.GetTopLeftText());
                _topLeftOverlay.SetAlignment(ContentAlignment.TopLeft);
                _topLeftOverlay.SetTextColor(overlayConfig.TextColor);
                _topCenterOverlay = new ReviewerTextOverlay(_dicomView, TopCenterOverlayName, overlayConfig.GetTopCenterText());
                _topCenterOverlay.SetAlignment(ContentAlignment.TopCenter);
                _topCenterOverlay.SetTextColor(overlayConfig.TextColor);
                _topRightOverlay = new ReviewerTextOverlay(_dicomView, TopRightOverlayName, overlayConfig.GetTopRightText());
                _topRightOverlay.SetAlignment(ContentAlignment.TopRight);
                _topRightOverlay.SetTextColor(overlayConfig.TextColor);
                _middleLeftOverlay = new ReviewerTextOverlay(_dicomView, MiddleLeftOverlayName, overlayConfig.GetMiddleLeftText());
                _middleLeftOverlay.SetAlignment(ContentAlignment.MiddleLeft);
                _middleLeftOverlay.SetTextColor(overlayConfig.TextColor);
                _middleCenterOverlay = new ReviewerTextOverlay(_dicomView, MiddleCenterOverlayName, overlayConfig.GetMiddleCenterText());
                _middleCenterOverlay.SetAlignment(ContentAlignment.MiddleCenter);
                _middleCenterOverlay.SetTextColor(overlayConfig.TextColor);
                _middleRightOverlay = new ReviewerTextOverlay(_dicomView, MiddleRightOverlayName, overlayConfig.GetMiddleRightText());
                _middleRightOverlay.SetAlignment(ContentAlignment.MiddleRight);
                _middleRightOverlay.SetTextColor(overlayConfig.TextColor);
                _bottomLeftOverlay = new ReviewerTextOverlay(_dicomView, BottomLeftOverlayName, overlayConfig.GetBottomLeftText());
                _bottomLeftOverlay.SetAlignment(ContentAlignment.BottomLeft);
                _bottomLeftOverlay.SetTextColor(overlayConfig.TextColor);
                _bottomCenterOverlay = new ReviewerTextOverlay(_dicomView, BottomCenterOverlayName, overlayConfig.GetBottomCenterText());
                _bottomCenterOverlay.SetAlignment(ContentAlignment.BottomCenter);
                _bottomCenterOverlay.SetTextColor(overlayConfig.TextColor);
                _bottomRightOverlay = new ReviewerTextOverlay(_dicomView, BottomRightOverlayName, overlayConfig.GetBottomRightText());
                _bottomRightOverlay.SetAlignment(ContentAlignment.BottomRight);
                _bottomRightOverlay.SetTextColor(overlayConfig.TextColor);

                _dicomView.AddOverlay(_topLeftOverlay);
                _dicomView.AddOverlay(_topCenterOverlay);
                _dicomView.AddOverlay(_topRightOverlay);
                _dicomView.AddOverlay(_middleLeftOverlay);
                _dicomView.AddOverlay(_middleCenterOverlay);
                _dicomView.AddOverlay(_middleRightOverlay);
                _dicomView.AddOverlay(_bottomLeftOverlay);
                _dicomView.AddOverlay(_bottomCenterOverlay);
                _dicomView.AddOverlay(_bottomRightOverlay);
            }

            _dicomView.Invalidate();
            if ((setFlags & SetFlags.UpdateImmediately) == SetFlags.UpdateImmediately)
                _dicomView.Update();
        
        }

        /// <summary>
        /// Refreshes the text of each existing overlay that depends on the view's state.
        /// SetImageScale, UpdateWindowLevel and the end of ExpandModalityOverlays call it so zoom
        /// and window values in the text stay current.
        /// </summary>
        private void UpdateModalityOverlays()
        {
            if (_topLeftOverlay != null)
                _topLeftOverlay.UpdateViewerMacros(_dicomView);
            
            if (_topCenterOverlay != null)
                _topCenterOverlay.UpdateViewerMacros(_dicomView);

            if (_topRightOverlay != null)
                _topRightOverlay.UpdateViewerMacros(_dicomView);
            
            if (_middleLeftOverlay != null)
                _middleLeftOverlay.UpdateViewerMacros(_dicomView);
            
            if (_middleCenterOverlay != null)
                _middleCenterOverlay.UpdateViewerMacros(_dicomView);
            
            if (_middleRightOverlay != null)
                _middleRightOverlay.UpdateViewerMacros(_dicomView);

            if (_bottomLeftOverlay != null)
                _bottomLeftOverlay.UpdateViewerMacros(_dicomView);
            
            if (_bottomCenterOverlay != null)
                _bottomCenterOverlay.UpdateViewerMacros(_dicomView);
            
            if (_bottomRightOverlay != null)
                _bottomRightOverlay.UpdateViewerMacros(_dicomView);
        }

        /// <summary>
        /// Binds each existing overlay to the iterator's current image and to this viewer, then
        /// refreshes the view-dependent text. It must run again whenever the image changes, as
        /// SetImageFrame and SetCineFrame do.
        /// </summary>
        public void ExpandModalityOverlays()
        {
            if (_topLeftOverlay != null)
                _topLeftOverlay.Set(Image, this);
            
            if (_topCenterOverlay != null)
                _topCenterOverlay.Set(Image, this);

            if (_topRightOverlay != null)
                _topRightOverlay.Set(Image, this);
            
            if (_middleLeftOverlay != null)
                _middleLeftOverlay.Set(Image, this);
            
            if (_middleCenterOverlay != null)
                _middleCenterOverlay.Set(Image, this);
            
            if (_middleRightOverlay != null)
                _middleRightOverlay.Set(Image, this);

            if (_bottomLeftOverlay != null)
                _bottomLeftOverlay.Set(Image, this); 

            if (_bottomCenterOverlay != null)
                _bottomCenterOverlay.Set(Image, this);
            
            if (_bottomRightOverlay != null)
                _bottomRightOverlay.Set(Image, this);

            UpdateModalityOverlays();
        }

        /// <summary>
        /// The release goes to the handler that received the press before the swap, so a temporary
        /// right or middle button handler sees its own MouseUp. Afterwards the left-button mode and
        /// its handler are restored.
        /// </summary>
        public void MouseUpHandler(MouseEventArgs args)
        {
            if (m_InteractionModeHandler != null)
                m_InteractionModeHandler.MouseUp(args);

            _currentMouseButtonMode = MouseButtons.Left;
            SetInteractionModeHandler(_interactionMode);
        }

        /// <summary>
        /// Forwards to whatever handler is active. The null check covers the period after Cleanup
        /// has cleared the handler.
        /// </summary>
        public void MouseMoveHandler(MouseEventArgs args)
        {
            if (m_InteractionModeHandler != null)
                m_InteractionModeHandler.MouseMove(args);
        }

        public void MouseLeaveHandler(MouseEventArgs args)
        {
            if (m_InteractionModeHandler != null)
                m_InteractionModeHandler.MouseLeave(args);
        }

        public void MouseClickHandler(MouseEventArgs args)
        {
            if (m_InteractionModeHandler != null)
                m_InteractionModeHandler.MouseClick(args);
        }

        /// <summary>
        /// Static, so subscribers receive this event from every viewer instance. The sender
        /// identifies which viewer was double-clicked.
        /// </summary>
        public static event EventHandler OpenSingleImageEvent;

        private void OnOpenSingleImage()
        {
            if(OpenSingleImageEvent != null)
                OpenSingleImageEvent(this, new EventArgs());
        }

        /// <summary>
        /// A double-click with Ctrl held raises OpenSingleImageEvent, and the handler never sees
        /// it.
        /// </summary>
        public void MouseDoubleClickHandler(MouseEventArgs args)
        {
            if (Control.ModifierKeys.HasFlag(Keys.Control))
            {
                this.OnOpenSingleImage();
                return;
            }

            if (m_InteractionModeHandler != null)
                m_InteractionModeHandler.MouseDoubleClick(args);
        }
        /// <summary>
        /// Selects this viewer first, then installs the handler for the pressed button and forwards
        /// the press to it. Right and middle use their own modes, and any other button uses the
        /// left mode. For example, with Navigate on the left and WindowLevel on the right, a right
        /// drag runs WindowLevelHandler until release.
        /// </summary>
        public void MouseDownHandler(MouseEventArgs args)
        {
            OnViewerSelected(new StudyContainer.ViewerSelectedEventArgs());

            switch (args.Button)
            {
                case MouseButtons.Right:
                    _currentMouseButtonMode = MouseButtons.Right;
                    SetInteractionModeHandler(_rightMouseInteractionMode);
                    break;
                case MouseButtons.Middle:
                    _currentMouseButtonMode = MouseButtons.Middle;
                    SetInteractionModeHandler(_middleMouseInteractionMode);
                    break;
                default:
                    _currentMouseButtonMode = MouseButtons.Left;
                    SetInteractionModeHandler(_interactionMode);
                    break;
            }

            if (m_InteractionModeHandler != null)
                m_InteractionModeHandler.MouseDown(args);
        }

        /// <summary>
        /// The wheel goes to whichever handler is active at that moment.
        /// </summary>
        public void MouseWheelHandler(MouseEventArgs args)
        {
            if (m_InteractionModeHandler != null)
                m_InteractionModeHandler.MouseWheel(args);
        }

        /// <summary>
        /// Turns coordinates relative to _dicomView into coordinates relative to this control by
        /// adding the view's offset. With the view at (3,3), a point (10,20) becomes (13,23).
        /// Button, clicks and delta are copied unchanged.
        /// </summary>
        private MouseEventArgs ConvertToLocalCoordinates(MouseEventArgs e)
        {
            return new MouseEventArgs(
                e.Button,
                e.Clicks,
                e.X + _dicomView.Location.X,
                e.Y + _dicomView.Location.Y,
                e.Delta);
        }

        /// <summary>
        /// These wrappers stop exceptions from the handler chain at the WinForms event boundary and
        /// pass them to MainForm.HandleException.
        /// </summary>
        private void ImageViewer_MouseWheel(object sender, MouseEventArgs e)
        {
            try
            {
                MouseWheelHandler(e);
            }
            catch (Exception err)
            {
                MainForm.HandleException("OnResize", err);
            }
        }

        private void ImageViewer_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                MouseMoveHandler(e);
            }
            catch (Exception err)
            {
                MainForm.HandleException("OnResize", err);
            }

        }

        private void ImageViewer_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                MouseUpHandler(e);
            }
            catch (Exception err)
            {
                MainForm.HandleException("OnResize", err);
            }

        }



        private void ImageViewer_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                MouseDownHandler(e);
            }
            catch (Exception err)
            {
                MainForm.HandleException("OnResize", err);
            }
        }

        private void ImageViewer_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                MouseDoubleClickHandler(e);
            }
            catch (Exception err)
            {
                MainForm.HandleException("OnResize", err);
            }

        }

        private void ImageViewer_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                MouseClickHandler(e);
            }
            catch (Exception err)
            {
                MainForm.HandleException("OnResize", err);
            }
        }
    
        /// <summary>
        /// Mouse events from the child view are translated and re-raised through this control's own
        /// On* methods, which reach the ImageViewer_* wrappers. Presses on the image and on the
        /// border strips therefore follow one path. No wheel subscription exists on the child view.
        /// </summary>
        private void dicomView_MouseClick(object sender, MouseEventArgs e)
        {
            OnMouseClick(ConvertToLocalCoordinates(e));
        }

        private void dicomView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            OnMouseDoubleClick(ConvertToLocalCoordinates(e));
        }

        private void dicomView_MouseDown(object sender, MouseEventArgs e)
        {
            OnMouseDown(ConvertToLocalCoordinates(e));
        }

        private void dicomView_MouseUp(object sender, MouseEventArgs e)
        {
            OnMouseUp(ConvertToLocalCoordinates(e));     
        }

        private void dicomView_MouseMove(object sender, MouseEventArgs e)
        {
            OnMouseMove(ConvertToLocalCoordinates(e));
        }

        #region NavigatingDirectionChanged Event

        public delegate void NavigatingDirectionChangedHandler(ImageViewer caller, NavigatingDirections navigatingDirection);
        public event NavigatingDirectionChangedHandler NavigatingDirectionChanged;

        private void OnNavigatingDirectionChanged()
        {
            if (NavigatingDirectionChanged == null)
            {
                return;
            }

            NavigatingDirectionChanged(this, _navigatingDirection);
        }
        #endregion

        /// <summary>
        /// Stores the direction and raises NavigatingDirectionChanged only when it actually
        /// changes.
        /// </summary>
        public void UpdateNavigatingDirection(NavigatingDirections navigatingDirection)
        {
            if (_navigatingDirection == navigatingDirection)
                return;

            _navigatingDirection = navigatingDirection;
            OnNavigatingDirectionChanged();
        }

        public OverlayDisplayModes OverlayDisplayMode
        {
            get
            {
                return _overlayDisplayMode;
            }
        }

        #region OverlayDisplayModeChanged Event

        public delegate void OverlayDisplayModeChangedHandler(ImageViewer caller, OverlayDisplayModes value);
        public event OverlayDisplayModeChangedHandler OverlayDisplayModeChanged;

        private void OnOverlayDisplayModeChanged()
        {
            if (OverlayDisplayModeChanged == null)
            {
                return;
            }

            OverlayDisplayModeChanged(this, _overlayDisplayMode);
        }
        #endregion

        /// <summary>
        /// Hides or shows all text overlays by name, and the laterality labels as well, but only
        /// while the laterality mode is On. With the laterality mode Off, those labels keep their
        /// current visibility whatever this mode is.
        /// </summary>
        public void SetOverlayDisplayMode(SetFlags setFlags, OverlayDisplayModes value)
        {
            if ((setFlags & SetFlags.Force) != SetFlags.Force
                && _overlayDisplayMode == value)
                return;

            _overlayDisplayMode = value;

            bool visible = false;
            if (value == OverlayDisplayModes.On)
                visible = true;

            if (_lateralityDisplayMode == LateralityDisplayModes.On)
            {
                _dicomView.SetOverlayVisible(LateralityTopName, visible);
                _dicomView.SetOverlayVisible(LateralityBottomName, visible);
                _dicomView.SetOverlayVisible(LateralityLeftName, visible);
                _dicomView.SetOverlayVisible(LateralityRightName, visible);
            }
            _dicomView.SetOverlayVisible(TopLeftOverlayName, visible);
            _dicomView.SetOverlayVisible(TopCenterOverlayName, visible);
            _dicomView.SetOverlayVisible(TopRightOverlayName, visible);
            _dicomView.SetOverlayVisible(MiddleLeftOverlayName, visible);
            _dicomView.SetOverlayVisible(MiddleCenterOverlayName, visible);
            _dicomView.SetOverlayVisible(MiddleRightOverlayName, visible);
            _dicomView.SetOverlayVisible(BottomLeftOverlayName, visible);
            _dicomView.SetOverlayVisible(BottomCenterOverlayName, visible);
            _dicomView.SetOverlayVisible(BottomRightOverlayName, visible);

            OnOverlayDisplayModeChanged();

            _dicomView.Invalidate();
            if ((setFlags & SetFlags.UpdateImmediately) == SetFlags.UpdateImmediately)
                _dicomView.Update();
        }

        public RulerDisplayModes RulerDisplayMode
        {
            get
            {
                return _rulerDisplayMode;
            }
        }

        #region RulerDisplayModeChanged Event

        public delegate void RulerDisplayModeChangedHandler(ImageViewer caller, RulerDisplayModes rulerDisplayMode);
        public event RulerDisplayModeChangedHandler RulerDisplayModeChanged;

        private void OnRulerDisplayModeChanged()
        {
            if (RulerDisplayModeChanged == null)
            {
                return;
            }

            RulerDisplayModeChanged(this, _rulerDisplayMode);
        }
        #endregion

        /// <summary>
        /// Applies the stored ruler mode. On creates any missing bottom and right rulers in light
        /// blue 12-point sans-serif, then invalidates both. Off invalidates, removes and releases
        /// them. Other values change nothing, but the event is raised in every case. CineStart and
        /// SetImageFrame call this to bring the rulers back in step after a load.
        /// </summary>
        private void SetRulerDisplayMode()
        {
            switch (_rulerDisplayMode)
            {
                case RulerDisplayModes.On:
                    if (_bottomRuler == null)
                        _bottomRuler = AddRuler("Ruler.Bottom", RulerOverlay.Alignments.Bottom, Color.LightBlue, FontFamily.GenericSansSerif, 12.0F);
                    if (_rightRuler == null)
                        _rightRuler = AddRuler("Ruler.Right", RulerOverlay.Alignments.Right, Color.LightBlue, FontFamily.GenericSansSerif, 12.0F);
                    _rightRuler.Invalidate();
                    _bottomRuler.Invalidate();
                    break;

                case RulerDisplayModes.Off:
                    if (_rightRuler != null)
                    {
                        _rightRuler.Invalidate();
                        _dicomView.RemoveOverlay("Ruler.Right");
                        _rightRuler = null;
                    }
                    if (_bottomRuler != null)
                    {
                        _bottomRuler.Invalidate();
                        _dicomView.RemoveOverlay("Ruler.Bottom");
                        _bottomRuler = null;
                    }
                    break;
            }

            OnRulerDisplayModeChanged();
        }

        /// <summary>
        /// Force reapplies the current mode, which invalidates existing rulers and raises the event
        /// again.
        /// </summary>
        public void SetRulerDisplayMode(SetFlags setFlags, RulerDisplayModes value)
        {
            if ((setFlags & SetFlags.Force) != SetFlags.Force
                && _rulerDisplayMode == value)
                return;

            _rulerDisplayMode = value;
            SetRulerDisplayMode();
        }

        /// <summary>
        /// Stores the reference and, only when asked, calls Update. This method does not give the
        /// object to _dicomView.
        /// </summary>
        public void SetPresentationState(SetFlags setFlags, GrayscaleSoftcopyPresentationStateIOD value)
        {
            if (_grayscaleSoftcopyPresentationStateIOD == value && ((setFlags & SetFlags.Force) != SetFlags.Force))
            {
                return;
            }

            _grayscaleSoftcopyPresentationStateIOD = value;

            if ((setFlags & SetFlags.UpdateImmediately) == SetFlags.UpdateImmediately)
                _dicomView.Update();
        }

        /// <summary>
        /// DrawReferenceLine names all four of its line annotations "ReferenceLines", so one
        /// removal by that name targets all of them. No Invalidate is issued here.
        /// </summary>
        public void ClearReferenceLines()
        {
            if (_dicomView == null)
                return;

            _dicomView.RemoveAnnotation("ReferenceLines");
        }
        /// <summary>
        /// Computes the plane normal as the cross product of the row direction (values 0 to 2) and
        /// the column direction (values 3 to 5). For example, row (1,0,0) and column (0,1,0) give
        /// (0,0,1). On false, outputs that were not reached stay -1, but the normal may already be
        /// filled when a later spacing or size check fails.
        /// </summary>
        private static bool DetermineOrientationVectors(
            CImagePlaneModule imagePlane,
            CImagePixelModule imagePixel,
            out double nrmDircosX,
            out double nrmDircosY,
            out double nrmDircosZ,
            out double rowLength,
            out double colLength
        )
        {
            nrmDircosX = -1;
            nrmDircosY = -1;
            nrmDircosZ = -1;
            rowLength = -1;
            colLength = -1;

            DS vector = imagePlane.ImageOrientationPatient;

            if (vector == null || vector.Count != 6)
                return false;

            nrmDircosX = (vector.GetDoubleValue(1)*vector.GetDoubleValue(5) - vector.GetDoubleValue(2)*vector.GetDoubleValue(4));
            nrmDircosY = (vector.GetDoubleValue(2)*vector.GetDoubleValue(3) - vector.GetDoubleValue(0)*vector.GetDoubleValue(5));
            nrmDircosZ = (vector.GetDoubleValue(0)*vector.GetDoubleValue(4) - vector.GetDoubleValue(1)*vector.GetDoubleValue(3));

            if (imagePlane.PixelSpacing == null || imagePlane.PixelSpacing.Count != 2)
                return false;

            if (imagePixel.Rows == null || imagePixel.Rows.Count < 1)
                return false;

            if (imagePixel.Columns == null || imagePixel.Columns.Count < 1)
                return false;

            // The column count is multiplied by the second spacing value and the row count by the
            // first. For 512 columns at a spacing of 0.5 that gives 256.
            rowLength = (imagePixel.Columns[0] * imagePlane.PixelSpacing.GetDoubleValue(1));
            colLength = (imagePixel.Rows[0] * imagePlane.PixelSpacing.GetDoubleValue(0));

            return true;
        }

        /// <summary>
        /// Clamps a point into bounds, with Right and Bottom included even though they are one past
        /// the last pixel. With bounds 0,0,512,512, the point (-20,600) becomes (0,512).
        /// </summary>
        private static ImagePointF TrimmedPoint(Rectangle bounds, int x, int y)
        {
            if (x < bounds.Left)
                x = bounds.Left;

            if (x > bounds.Right)
                x = bounds.Right;

            if (y < bounds.Top)
                y = bounds.Top;

            if (y > bounds.Bottom)
                y = bounds.Bottom;
            
            return new ImagePointF(x, y);
        }



        /// <summary>
        /// Reads the plane, frame-of-reference and pixel modules of this view's image and of
        /// srcImage. It returns silently unless both orientations resolve and both
        /// frame-of-reference UIDs match. It then builds the source outline's four corners in
        /// patient space, projects them into this image's pixel grid, and adds them as a closed
        /// outline of four lines. Lines drawn earlier are not removed here.
        /// </summary>
        public void DrawReferenceLine(DicomImage srcImage, Color color, float lineWidth)
        {
            if (this._dicomView.Image == null)
                return;

            double dstNrmDircosX;
            double dstNrmDircosY;
            double dstNrmDircosZ;

            double srcNrmDircosX;
            double srcNrmDircosY;
            double srcNrmDircosZ;

            double dstRowLength;
            double dstColLength;

            double srcRowLength;
            double srcColLength;

            int[] X;
            int[] Y;

            double[] Xx; 
            double[] Yx;
            double[] Zx;

            CImagePixelModule srcPixel;
            CImagePixelModule dstPixel;


            var dstImagePlane = new CImagePlaneModule();
            var srcImagePlane = new CImagePlaneModule();

            dstImagePlane.Read(_dicomView.Image.ImageSequence);
            srcImagePlane.Read(srcImage.ImageSequence);

            var dstGeometry = new CFrameOfReferenceModule();
            var srcGeometry = new CFrameOfReferenceModule();
            dstGeometry.Read(_dicomView.Image.ImageSequence);
            srcGeometry.Read(srcImage.ImageSequence);

            srcPixel = new CImagePixelModule();
            dstPixel = new CImagePixelModule();

            srcPixel.Read(_dicomView.Image.ImageSequence);
            dstPixel.Read(srcImage.ImageSequence);

            // Whatever the variable names say, each call pairs a plane module with the pixel
            // module read from the same image: this view's image first, then srcImage.
            if (!DetermineOrientationVectors(dstImagePlane, srcPixel, out dstNrmDircosX, out dstNrmDircosY, out dstNrmDircosZ, out dstRowLength, out dstColLength))
                return;

            if (!DetermineOrientationVectors(srcImagePlane, dstPixel, out srcNrmDircosX, out srcNrmDircosY, out srcNrmDircosZ, out srcRowLength, out srcColLength))
                return;

            if (dstGeometry.FrameOfReferenceUID == null || dstGeometry.FrameOfReferenceUID.Count < 1)
                return;

            if (srcGeometry.FrameOfReferenceUID == null || srcGeometry.FrameOfReferenceUID.Count < 1)
                return;

            if (dstGeometry.GetFirst_FrameOfReferenceUID() != srcGeometry.GetFirst_FrameOfReferenceUID())
                return;

            // Compute the edge pixel locations that go in the dicom view frame.

            Xx = new double[4];
            Yx = new double[4];
            Zx = new double[4];

            // These values come from the source image's position despite their prefix. Corner 0 is
            // that position; corners 1, 2 and 3 add the row direction times the row length, both
            // directions, and the column direction times the column length.
            double dstFirstImagePositionPatientX = srcImagePlane.ImagePositionPatient.GetDoubleValue(0);
            double dstFirstImagePositionPatientY = srcImagePlane.ImagePositionPatient.GetDoubleValue(1);
            double dstFirstImagePositionPatientZ = srcImagePlane.ImagePositionPatient.GetDoubleValue(2);

            Xx[0] = dstFirstImagePositionPatientX;
            Yx[0] = dstFirstImagePositionPatientY;
            Zx[0] = dstFirstImagePositionPatientZ;

            Xx[1] = dstFirstImagePositionPatientX + srcImagePlane.ImageOrientationPatient.GetDoubleValue(0)*srcRowLength;
            Yx[1] = dstFirstImagePositionPatientY + srcImagePlane.ImageOrientationPatient.GetDoubleValue(1)*srcRowLength;
            Zx[1] = dstFirstImagePositionPatientZ + srcImagePlane.ImageOrientationPatient.GetDoubleValue(2)*srcRowLength;
            
            Xx[2] = dstFirstImagePositionPatientX + srcImagePlane.ImageOrientationPatient.GetDoubleValue(0) * srcRowLength + srcImagePlane.ImageOrientationPatient.GetDoubleValue(3)*srcColLength;
            Yx[2] = dstFirstImagePositionPatientY + srcImagePlane.ImageOrientationPatient.GetDoubleValue(1) * srcRowLength + srcImagePlane.ImageOrientationPatient.GetDoubleValue(4)*srcColLength;
            Zx[2] = dstFirstImagePositionPatientZ + srcImagePlane.ImageOrientationPatient.GetDoubleValue(2) * srcRowLength + srcImagePlane.ImageOrientationPatient.GetDoubleValue(5)*srcColLength;
            
            Xx[3] = dstFirstImagePositionPatientX + srcImagePlane.ImageOrientationPatient.GetDoubleValue(3)*srcColLength;
            Yx[3] = dstFirstImagePositionPatientY + srcImagePlane.ImageOrientationPatient.GetDoubleValue(4)*srcColLength;
            Zx[3] = dstFirstImagePositionPatientZ + srcImagePlane.ImageOrientationPatient.GetDoubleValue(5)*srcColLength;

            X = new int[4];
            Y = new int[4];

            double firstImagePositionPatientX = dstImagePlane.ImagePositionPatient.GetDoubleValue(0);
            double firstImagePositionPatientY = dstImagePlane.ImagePositionPatient.GetDoubleValue(1);
            double firstImagePositionPatientZ = dstImagePlane.ImagePositionPatient.GetDoubleValue(2);
            double dstPixelSpacingY = dstImagePlane.PixelSpacing.GetDoubleValue(1);
            double dstPixelSpacingX = dstImagePlane.PixelSpacing.GetDoubleValue(0);

            // Each corner is moved relative to this image's origin, then projected with a dot
            // product onto this image's row direction, column direction and normal. The normal
            // component is stored in Zx but not used for the pixel position. Dividing by spacing
            // and truncating after adding 0.5 rounds positive values: 100.2 with a spacing of 0.5
            // gives 200.9, which becomes 200.
            for (int i = 0; i < 4; i++)
            {
                Xx[i] -= firstImagePositionPatientX;
                Yx[i] -= firstImagePositionPatientY;
                Zx[i] -= firstImagePositionPatientZ;
                double tempX = dstImagePlane.ImageOrientationPatient.GetDoubleValue(0) * Xx[i] + dstImagePlane.ImageOrientationPatient.GetDoubleValue(1)*Yx[i] + dstImagePlane.ImageOrientationPatient.GetDoubleValue(2) * Zx[i];
                double tempY = dstImagePlane.ImageOrientationPatient.GetDoubleValue(3) * Xx[i] + dstImagePlane.ImageOrientationPatient.GetDoubleValue(4) * Yx[i] + dstImagePlane.ImageOrientationPatient.GetDoubleValue(5) * Zx[i];
                double tempZ = dstNrmDircosX * Xx[i] + dstNrmDircosY * Yx[i] + dstNrmDircosZ * Zx[i];

                Xx[i] = tempX;
                Yx[i] = tempY;
                Zx[i] = tempZ;

                X[i] = (int) (Xx[i]/dstPixelSpacingY + 0.5);
                Y[i] = (int) (Yx[i]/dstPixelSpacingX + 0.5);
            }

            // Clamping uses the iterator's current image size, so corners outside the image are
            // pulled onto its edges.
            Rectangle bounds = new Rectangle(0, 0, Image.ImageCols, Image.ImageRows);

            LineAnnotation topTracker;
            LineAnnotation rightTracker;
            LineAnnotation bottomTracker;
            LineAnnotation leftTracker;

            // The corners are joined as 0-1-2-3-0. When the source plane is perpendicular to this
            // one, the corners project onto one line across the image and the outline collapses to
            // that line.
            topTracker = new LineAnnotation("ReferenceLines");
            topTracker.SetImagePosition(_dicomView, TrimmedPoint(bounds, X[0], Y[0]), TrimmedPoint(bounds, X[1], Y[1]));
            rightTracker = new LineAnnotation("ReferenceLines");
            rightTracker.SetImagePosition(_dicomView, TrimmedPoint(bounds, X[1], Y[1]), TrimmedPoint(bounds, X[2], Y[2]));
            bottomTracker = new LineAnnotation("ReferenceLines");
            bottomTracker.SetImagePosition(_dicomView, TrimmedPoint(bounds, X[2], Y[2]), TrimmedPoint(bounds, X[3], Y[3]));
            leftTracker = new LineAnnotation("ReferenceLines");
            leftTracker.SetImagePosition(_dicomView, TrimmedPoint(bounds, X[3], Y[3]), TrimmedPoint(bounds, X[0], Y[0]));

            topTracker.SetForeColor(_dicomView, color);
            rightTracker.SetForeColor(_dicomView, color);
            bottomTracker.SetForeColor(_dicomView, color);
            leftTracker.SetForeColor(_dicomView, color);
            topTracker.SetLineWidth(_dicomView, lineWidth);
            rightTracker.SetLineWidth(_dicomView, lineWidth);
            bottomTracker.SetLineWidth(_dicomView, lineWidth);
            leftTracker.SetLineWidth(_dicomView, lineWidth);

            _dicomView.AddAnnotation(topTracker);
            _dicomView.AddAnnotation(rightTracker);
            _dicomView.AddAnnotation(bottomTracker);
            _dicomView.AddAnnotation(leftTracker);


            _dicomView.Invalidate();
        }

        /// <summary>
        /// Returns without repainting when all four strips already have the requested color and
        /// size. Otherwise it recolors and resizes them and invalidates this control.
        /// </summary>
        private void SetBorderColor(Color borderColor, int borderWidth)
        {
            if (splitterBottom.BackColor == borderColor
                && splitterLeft.BackColor == borderColor
                && splitterRight.BackColor == borderColor
                && splitterTop.BackColor == borderColor
                && splitterBottom.Width == borderWidth
                && splitterLeft.Height == borderWidth
                && splitterRight.Height == borderWidth
                && splitterTop.Width == borderWidth)
                return;

            splitterBottom.BackColor = borderColor;
            splitterLeft.BackColor = borderColor;
            splitterRight.BackColor = borderColor;
            splitterTop.BackColor = borderColor;
            splitterBottom.Width = borderWidth;
            splitterLeft.Height = borderWidth;
            splitterRight.Height = borderWidth;
            splitterTop.Width = borderWidth;
            Invalidate();
        }

        /// <summary>
        /// -1 means the current window level was set manually and not from a preset.
        /// </summary>
        public int WindowLevelPresetIndex
        {
            get
            {
                return _windowLevelPresetIndex;
            }
        }

        public double WindowLevelCenter
        {
            get
            {
                return _windowLevelCenter;
            }
        }

        public double WindowLevelWidth
        {
            get
            {
                return _windowLevelWidth;
            }
        }


        #region ViewportRefresh Event

        /// <summary>
        /// Static, so every subscriber receives resets from all viewers. Reset is the only method
        /// that raises it.
        /// </summary>
        public static event EventHandler ResetViewportLevelEvent;

        private void OnViewportLevelReset()
        {
            if (ResetViewportLevelEvent != null)
                ResetViewportLevelEvent(this, new EventArgs());
        }
        #endregion

        #region WindowLevelChanged Event

        public delegate void WindowLevelChangedHandler(ImageViewer caller, int presetIndex, double center, double width);
        public event WindowLevelChangedHandler WindowLevelChanged;

        private void OnWindowLevelChanged()
        {
            if (WindowLevelChanged == null)
            {
                return;
            }

            WindowLevelChanged(this, _windowLevelPresetIndex, _windowLevelCenter, _windowLevelWidth);
        }
        #endregion

        /// <summary>
        /// Returns false and changes nothing, including the requested index, when all three values
        /// are unchanged. Otherwise it stores them, aligns the requested index with the applied
        /// one, refreshes the view-dependent overlay text and raises WindowLevelChanged.
        /// </summary>
        private bool UpdateWindowLevel(int windowLevelPresetIndex, double windowLevelCenter, double windowLevelWidth)
        {
            if (_windowLevelPresetIndex == windowLevelPresetIndex && _windowLevelCenter == windowLevelCenter && _windowLevelWidth == windowLevelWidth)
                return false;

            _windowLevelPresetIndex = windowLevelPresetIndex;
            _windowLevelPresetRequestedIndex = windowLevelPresetIndex;
            _windowLevelCenter = windowLevelCenter;
            _windowLevelWidth = windowLevelWidth;

            UpdateModalityOverlays();

            OnWindowLevelChanged();

            return true;
        }
        
        /// <summary>
        /// A negative index returns at once. Otherwise the request is remembered and the series
        /// default preset is the fallback. The index is clamped to the image's preset count: with 3
        /// presets, 1 selects preset 1, while 5 becomes 3 and keeps the series default, and 3 is
        /// still recorded as the index. The center and width are then read back from the view, so
        /// the stored values are those actually applied.
        /// </summary>
        public void SetWindowLevelPreset(SetFlags setFlags, int presetIndex)
        {
            if (presetIndex < 0) return;
            _windowLevelPresetRequestedIndex = presetIndex;

            var preset = _dicomImageSeriesIterator.DicomImageSeries.VOILutDefault;
            if(presetIndex >= 0 && Image != null && Image.VOILutPresets != null)
            {
                presetIndex = Math.Min(Image.VOILutPresets.Count, presetIndex);
                if (Image.VOILutPresets.Count > presetIndex)
                    preset = Image.VOILutPresets[presetIndex];
            }

            // A null fallback with no matching image preset leaves the view and the stored level
            // unchanged.
            if (preset == null) return;

            _dicomView.SetPresetWindowing(preset);
            
            double width = 0.0;
            double center = 0.0;
            _dicomView.GetWindowLevel(out center, out width);

            UpdateWindowLevel(presetIndex, center, width);

            _dicomView.Invalidate();
            if ((setFlags & SetFlags.UpdateImmediately) == SetFlags.UpdateImmediately)
                _dicomView.Update();   
        }
        
        /// <summary>
        /// Clears both preset indexes, so later frame loads reapply these manual values instead of
        /// a preset. The values are read back after applying, in case the view adjusts them. This
        /// method always calls Update, whatever the flags.
        /// </summary>
        public void SetWindowLevel(SetFlags setFlags, double center, double width)
        {
            if ((setFlags & SetFlags.Force) != SetFlags.Force
                && _windowLevelCenter == center && _windowLevelWidth == width)
                return;

            _windowLevelPresetIndex = -1;
            _windowLevelPresetRequestedIndex = -1;

            _dicomView.SetWindowLevel(center, width);

            _dicomView.GetWindowLevel(out center, out width);

            UpdateWindowLevel(_windowLevelPresetIndex, center, width);

            _dicomView.Invalidate();
            _dicomView.Update();
        }

        /// <summary>
        /// Asks again for the last requested preset. After a manual window level that index is -1,
        /// and SetWindowLevelPreset returns at once.
        /// </summary>
        public void ResetPresetLuts(SetFlags setFlags)
        {
            SetWindowLevelPreset(setFlags, _windowLevelPresetRequestedIndex);
        }

        public void DrawToBuffer()
        {
            _dicomView.DrawToBuffer();
        }

        /// <summary>
        /// Stops a Resize event when neither width nor height changed. Exceptions are sent to
        /// MainForm.HandleException instead of escaping the layout pass.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            try
            {
                if (_lastSize.Height == this.Size.Height)
                {
                    if (_lastSize.Width == this.Size.Width)
                        return;
                }
                _lastSize = this.Size;

                base.OnResize(e);
            }
            catch (Exception err)
            {
                MainForm.HandleException("OnResize", err);
            }
        }


        /// <summary>
        /// The iterator is created before InitializeComponent, and _dicomView after it. The view is
        /// sized by Dock.Fill, so the Location and Size given here only hold until the first
        /// layout.
        /// </summary>
        public ImageViewer(SeriesViewer parent, DicomImageSeries imageSeries)
        {
            _viewerParent = parent;
            _dicomImageSeriesIterator = new DicomImageSeriesIterator(imageSeries);

            InitializeComponent();

            _dicomView = new DicomViewGDI(imageSeries);

            // 
            // dicomViewPanel
            // 
            _dicomView.Dock = System.Windows.Forms.DockStyle.Fill;
            _dicomView.Location = new System.Drawing.Point(3, 3);
            _dicomView.Margin = new System.Windows.Forms.Padding(0);
            _dicomView.Name = "dicomViewPanel";
            _dicomView.Size = new System.Drawing.Size(505, 144);
            Controls.Add(_dicomView);

            // The child view's events are translated into this control's coordinates and
            // re-raised, and this control's own events lead to the Mouse*Handler methods. A press
            // on the image and a press on a border strip therefore end up in the same place.
            _dicomView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dicomView_MouseClick);
            _dicomView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.dicomView_MouseDoubleClick);
            _dicomView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dicomView_MouseDown);
            _dicomView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dicomView_MouseUp);
            _dicomView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dicomView_MouseMove);
            MouseClick += new System.Windows.Forms.MouseEventHandler(this.ImageViewer_MouseClick);
            MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ImageViewer_MouseDoubleClick);
            MouseDown += new System.Windows.Forms.MouseEventHandler(this.ImageViewer_MouseDown);
            MouseUp += new System.Windows.Forms.MouseEventHandler(this.ImageViewer_MouseUp);
            MouseMove += new System.Windows.Forms.MouseEventHandler(this.ImageViewer_MouseMove);
            MouseWheel += new System.Windows.Forms.MouseEventHandler(this.ImageViewer_MouseWheel);

            // Seeds the handler so that the unconditional Dispose in SetInteractionModeHandler
            // always has an object to act on.
            m_InteractionModeHandler = new SelectHandler(this);
        }

        /// <summary>
        /// Releases references and disposes the iterator. After this, members that read the
        /// iterator, such as Image or ImageNumber, have no iterator to read.
        /// </summary>
        private void Cleanup()
        {
            _viewerParent = null;
            _topLeftOverlay = null;
            _topCenterOverlay = null;
            _topRightOverlay = null;
            _middleLeftOverlay = null;
            _middleCenterOverlay = null;
            _middleRightOverlay = null;
            _bottomLeftOverlay = null;
            _bottomCenterOverlay = null;
            _bottomRightOverlay = null;
            _topLateralityOverlay = null;
            _botLateralityOverlay = null;
            _lhsLateralityOverlay = null;
            _rhsLateralityOverlay = null;
            _rightRuler = null;
            _bottomRuler = null;
            m_InteractionModeHandler = null;

            if (_dicomImageSeriesIterator != null)
            {
                _dicomImageSeriesIterator.Dispose();
                _dicomImageSeriesIterator = null;
            }
        }

        /// <summary>
        /// Writes "fcn[instance] message" to Trace, adding the view instance only when a view
        /// exists. fmt is passed to string.Format, so literal braces in it must be doubled.
        /// </summary>
        protected void TraceLine(string fcn, string fmt, params Object[] pms)
        {
            StringBuilder LogBuf = new StringBuilder();
            LogBuf.Append(fcn);
            if(_dicomView != null)
                LogBuf.Append(string.Format("[{0}]", _dicomView.Instance.ToString()));
            LogBuf.Append(" ");
            LogBuf.Append(string.Format(fmt, pms));
            Trace.WriteLine(LogBuf);
        }

        /// <summary>
        /// Unlike SetError, this does not invalidate, so the view repaints only when something else
        /// triggers it.
        /// </summary>
        public void ClearError()
        {
            _dicomView.ClearError();
        }

        public void SetError(string message)
        {
            _dicomView.SetError(message);
            _dicomView.Invalidate();
        }

        /// <summary>
        /// pt is wrapped as a screen point for the view. The return value reports whether the view
        /// could read a value there, and pixelValue holds the result.
        /// </summary>
        public bool GetPixelValueAt(Point pt, out int pixelValue)
        {
            return _dicomView.GetPixelValueAtScreenPosition(new ScreenPointF(pt), out pixelValue);
        }

        public Bitmap GetImageBitmap()
        {
           return _dicomView.GetImageBitmap();
        }
        
        /// <summary>
        /// Switches the view to cine mode, then forces rulers and scale to be applied again. Force
        /// is needed because the stored scale is unchanged and would otherwise be skipped.
        /// </summary>
        public void CineStart()
        {
           DicomView.CineMode = true;
           SetRulerDisplayMode();
           SetImageScale(SetFlags.Force, _imageScaleType, _imageScaleValue);
        }

        /// <summary>
        /// Moves the iterator and always reloads, passing false as the third Load argument where
        /// SetImageFrame passes true. Unlike SetImageFrame, there is no early return when the frame
        /// is already shown.
        /// </summary>
        public void SetCineFrame(SetFlags setFlags, int frameIndex)
        {
           DicomImage beforeImage = _dicomImageSeriesIterator.CurrentImage;
           DicomImageFrame beforeImageFrame = _dicomImageSeriesIterator.CurrentImageFrame;
           _dicomImageSeriesIterator.Set(frameIndex);
           DicomImage afterImage = _dicomImageSeriesIterator.CurrentImage;
           DicomImageFrame afterImageFrame = _dicomImageSeriesIterator.CurrentImageFrame;

           if (_dicomImageSeriesIterator != null && afterImageFrame != null)
           {
              ReviewerInstance reviewerInstance = (ReviewerInstance)afterImage.UserData;
           }

           _dicomView.Load(afterImage, afterImageFrame, false);

            // Overlay text is refreshed only while overlays are shown. Another frame of the same
            // image needs only the view-dependent text. A different image needs its pixel units, a
            // full overlay expansion and, when enabled, new laterality labels.
            if (OverlayDisplayMode == OverlayDisplayModes.On)
            {
                // Prevent the recomputation of the overlays
                // for the 'current' series we're looking at.
                if (afterImage == beforeImage)
                {
                    UpdateModalityOverlays();
                }
                else
                {
                    UpdateImagePixelUnits(afterImage.GetPixelUnits());
                    ExpandModalityOverlays();
                    if (LateralityDisplayMode == LateralityDisplayModes.On)
                        AddLateralities(Color.LightBlue, FontFamily.GenericSansSerif, 12.0f);
                }
            }

            // A stored preset is reapplied through SetWindowLevelPreset, which has no no-change
            // check. Otherwise the stored manual center and width are passed back.
            if (_windowLevelPresetIndex != -1)
            {
                SetWindowLevelPreset(SetFlags.None, _windowLevelPresetIndex);
            }
            else
            {
                SetWindowLevel(SetFlags.None, _windowLevelCenter, _windowLevelWidth);
            }
        }

        /// <summary>
        /// Frame 0 replaces all given flags with UpdateImmediately. The current ReviewerInstance
        /// follows the image's UserData, or becomes null when the iterator has no frame.
        /// </summary>
        public void SetImageFrame(SetFlags setFlags, int frameIndex)
        {
            if (frameIndex == 0)
                setFlags = SetFlags.UpdateImmediately;

            _dicomImageSeriesIterator.Set(frameIndex);

            ReviewerInstance reviewerInstance = null;
            if (_dicomImageSeriesIterator != null && _dicomImageSeriesIterator.CurrentImageFrame != null)
                reviewerInstance = (ReviewerInstance)_dicomImageSeriesIterator.CurrentImage.UserData;

            if (_currentReviewerInstance != reviewerInstance)
                _currentReviewerInstance = reviewerInstance;

            // Compares frame references. Reselecting the frame the view already shows stops here,
            // after the instance has been updated.
            if (_dicomImageSeriesIterator.CurrentImageFrame == _dicomView.ImageFrame)
                return;

            // After a real load, the following are reapplied in order: labels, pixel units, a
            // forced scale (so Fit is recomputed for the new size), rulers and expanded overlay
            // text. The window level comes last, because it refreshes the overlay text again.
            _dicomView.Load(_dicomImageSeriesIterator.CurrentImage, _dicomImageSeriesIterator.CurrentImageFrame, true);
            AddLateralities(Color.LightBlue, FontFamily.GenericSansSerif, 12.0f);
            UpdateImagePixelUnits(_dicomImageSeriesIterator.CurrentImage.GetPixelUnits());
            SetImageScale(SetFlags.Force, _imageScaleType, _imageScaleValue);
            SetRulerDisplayMode();
            ExpandModalityOverlays();

            if (_windowLevelPresetIndex != -1)
            {
                SetWindowLevelPreset(SetFlags.None, _windowLevelPresetIndex);
            }
            else
            {
                SetWindowLevel(SetFlags.None, _windowLevelCenter, _windowLevelWidth);
            }

            this.Invalidate();
            _dicomView.Invalidate();

            if ((setFlags & SetFlags.UpdateImmediately) == SetFlags.UpdateImmediately)
                this.Update();
        }

        /// <summary>
        /// Copies the model's display state into this viewer without immediate repaints. Rotation
        /// is added, so this viewer at 90 with a model at 180 ends at 270. Flips toggle only when
        /// the model is flipped. The manual window level is applied first; a model preset index of
        /// -1 is then ignored by SetWindowLevelPreset, while any other index overrides the manual
        /// values.
        /// </summary>
        public void SetPropertiesLike(ImageViewer model)
        {
            Reset(SetFlags.NoUpdate);

            SetImageCentered(SetFlags.NoUpdate, model.ImageCentered);
            SetImageRotation(SetFlags.NoUpdate, model.ImageRotation);
            if(model.ImageFlipY == true)
                SetImageFlipY(SetFlags.NoUpdate);
            if (model.ImageFlipX == true)
                SetImageFlipX(SetFlags.NoUpdate);

            ActiveBorderWidth = model.ActiveBorderWidth;
            InactiveBorderWidth = model.InactiveBorderWidth;
            ActiveBorderColor = model.ActiveBorderColor;
            InactiveBorderColor = model.InactiveBorderColor;
            SetModalityOverlays(SetFlags.NoUpdate, model.OverlayConfiguration);
            SetAnnotationSmoothingMode(model.AnnotationSmoothingMode);
            SetImageScale(SetFlags.NoUpdate, model.ImageScaleType, model.ImageScaleValue);
            SetInvertColors(SetFlags.NoUpdate, model.InvertColors);
            SetLateralityDisplayMode(SetFlags.NoUpdate, model.LateralityDisplayMode);
            SetMagnifyingGlassScale(SetFlags.NoUpdate, model.MagnifyingGlassScale);
            SetOverlayDisplayMode(SetFlags.NoUpdate, model.OverlayDisplayMode);
            SetRulerDisplayMode(SetFlags.NoUpdate, model.RulerDisplayMode);
            
            SetWindowLevel(SetFlags.NoUpdate, model.WindowLevelCenter, model.WindowLevelWidth);
            SetWindowLevelPreset(SetFlags.NoUpdate, model.WindowLevelPresetIndex);
        }

        /// <summary>
        /// Child components are disposed only when disposing is true. Cleanup runs after
        /// base.Dispose on every call, including when disposing is false.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            Cleanup();
        }

        // Designer Section.

        private void InitializeComponent()
        {
            this.splitterBottom = new System.Windows.Forms.Splitter();
            this.splitterRight = new System.Windows.Forms.Splitter();
            this.splitterTop = new System.Windows.Forms.Splitter();
            this.splitterLeft = new System.Windows.Forms.Splitter();
           this.SuspendLayout();
            // 
            // splitterBottom
            // 
            this.splitterBottom.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.splitterBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitterBottom.Location = new System.Drawing.Point(3, 147);
            this.splitterBottom.Name = "splitterBottom";
            this.splitterBottom.Size = new System.Drawing.Size(505, 3);
            this.splitterBottom.TabIndex = 8;
            this.splitterBottom.TabStop = false;
            // 
            // splitterRight
            // 
            this.splitterRight.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.splitterRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitterRight.Location = new System.Drawing.Point(508, 3);
            this.splitterRight.Name = "splitterRight";
            this.splitterRight.Size = new System.Drawing.Size(3, 147);
            this.splitterRight.TabIndex = 7;
            this.splitterRight.TabStop = false;
            // 
            // splitterTop
            // 
            this.splitterTop.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.splitterTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitterTop.Location = new System.Drawing.Point(3, 0);
            this.splitterTop.Name = "splitterTop";
            this.splitterTop.Size = new System.Drawing.Size(508, 3);
            this.splitterTop.TabIndex = 6;
            this.splitterTop.TabStop = false;
            // 
            // splitterLeft
            // 
            this.splitterLeft.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.splitterLeft.Location = new System.Drawing.Point(0, 0);
            this.splitterLeft.Name = "splitterLeft";
            this.splitterLeft.Size = new System.Drawing.Size(3, 150);
            this.splitterLeft.TabIndex = 5;
            this.splitterLeft.TabStop = false;
            // 
            // ImageViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitterBottom);
            this.Controls.Add(this.splitterRight);
            this.Controls.Add(this.splitterTop);
            this.Controls.Add(this.splitterLeft);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ImageViewer";
            this.Size = new System.Drawing.Size(511, 150);
         this.ResumeLayout(false);

        }

        /// <summary>
        /// The four splitters serve as border strips whose color and size SetBorderColor sets to
        /// show whether the viewer is active.
        /// </summary>
        private Splitter splitterBottom;
        private Splitter splitterRight;
        private Splitter splitterTop;
        private Splitter splitterLeft;

        /// <summary>
        /// Rendering view, created in the constructor rather than in InitializeComponent, because
        /// it needs the image series.
        /// </summary>
        private DicomViewGDI _dicomView;
    }

}
