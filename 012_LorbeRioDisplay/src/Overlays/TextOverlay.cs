/*
 * Lays out a block of text lines over a view and draws them. SetText stores the lines and calls
 * Update. Update measures each line with a Graphics taken from the view, stacks the lines top to
 * bottom, and shifts the whole block to the position chosen by _alignment. It then records the
 * block's bounds in m_DrawnArea and calls Invalidate. DrawTo reads only the stored rectangles, so
 * a change to the lines, font or alignment shows correctly only after Update runs again.
 */
using System.Drawing;
using System.Drawing.Text;
using LorbeRio.Display.GraphicTypes;

namespace LorbeRio.Display.Overlays {
    public abstract class TextOverlay : BaseTextOverlay {
        #region Private Members
        /// <summary>
        /// Fixed pixel insets from the view's edges. Left and top apply in AlignHorizontalLeft and
        /// AlignVerticalTop, and bottom applies in AlignVerticalBottom; the centred alignments use
        /// no margin.
        /// </summary>
        const int leftHandMargin = 3;
        // The viewer's side border (4 pixels) lies over the view's right edge, and glyphs end right at their
        // measured width, so the right-hand margin clears the whole border.
        const int rightHandMargin = 4;
        const int topMargin = 3;
        const int bottomMargin = 3;
        #endregion

        #region Protected Members
        /// <summary>
        /// Lines currently shown; null means there is no text, and DrawTo then draws nothing.
        /// </summary>
        protected string[] m_TextLines;
        /// <summary>
        /// Holds one rectangle per entry of m_TextLines, at the same index, and Update keeps the
        /// two arrays the same length.
        /// </summary>
        protected RectangleF[] m_TextLocations;
        #endregion

        #region Constructors
        protected TextOverlay(DicomViewGDI view, string overlayName) : base(view, overlayName) { }
        #endregion

        #region Private Methods

        /// <summary>
        /// Shifts every line by the same amount, so the spacing between lines is kept.
        /// </summary>
        private void AdjustVertical(float offset) {
            for (int ii = 0; ii < m_TextLocations.Length; ii++) {
                m_TextLocations[ii].Offset(0, offset);
            }
        }

        /// <summary>
        /// The arguments are unused: Update starts the block at y = 0, so only the top margin is
        /// added.
        /// </summary>
        private void AlignVerticalTop(float height, float width) {
            for (int ii = 0; ii < m_TextLocations.Length; ii++) {
                m_TextLocations[ii].Offset(0, topMargin);
            }
        }

        /// <summary>
        /// Example: a view height of 100 and a block height of 32 give an offset of 34, so the
        /// block spans 34 to 66.
        /// </summary>
        private void AlignVerticalCenter(float height, float width) {
            AdjustVertical((m_ScreenBounds.Height - height) / 2);
        }

        /// <summary>
        /// Example: a view height of 100 and a block height of 32 give 100 - 32 - 3 = 65. The block
        /// height includes one trailing spacing pixel from Update.
        /// </summary>
        private void AlignVerticalBottom(float height, float width) {
            AdjustVertical(m_ScreenBounds.Height - height - bottomMargin);
        }

        private void AlignHorizontalLeft(float height, float width) {
            for (int ii = 0; ii < m_TextLocations.Length; ii++) {
                m_TextLocations[ii].Offset(leftHandMargin, 0);
            }
        }

        /// <summary>
        /// Every line moves by the same amount, based on the widest line, so the lines stay
        /// left-aligned to each other inside a centred block.
        /// </summary>
        private void AlignHorizontalCenter(float height, float width) {
            for (int ii = 0; ii < m_TextLocations.Length; ii++) {
                m_TextLocations[ii].Offset((m_ScreenBounds.Width - width) / 2, 0);
            }
        }

        /// <summary>
        /// Example: a view width of 200 and a widest line of 50 give an offset of 146, so the
        /// widest line ends 4 pixels from the edge and shorter lines end further left.
        /// </summary>
        private void AlignHorizontalRight(float height, float width) {
            for (int ii = 0; ii < m_TextLocations.Length; ii++) {
                m_TextLocations[ii].Offset(m_ScreenBounds.Width - width - rightHandMargin, 0);
            }
        }

        /// <summary>
        /// Rebuilds m_TextLocations from m_TextLines; null text also clears the locations.
        /// </summary>
        protected override void Update() {
            if (m_TextLines == null) {
                m_TextLocations = null;
                return;
            }
            m_TextLocations = new RectangleF[m_TextLines.Length];
            // The temporary Graphics is needed only for MeasureString, and it is disposed together
            // with the font before returning.
            using (System.Drawing.Graphics tmpGraphics = m_View.CreateGraphics()) {
                using (Font f = new Font(m_TextFontFamily, m_TextFontSize)) {
                    const double lineSpacing = 1;
                    int ii;
                    double totalHeight = 0;
                    double maxLineWidth = 0;
                    for (ii = 0; ii < m_TextLines.Length; ii++) {
                        SizeF sizeOfText = tmpGraphics.MeasureString(m_TextLines[ii], f);
                        // Each rectangle starts at x = 0 and at the running height, and the
                        // alignment methods later offset them all.
                        m_TextLocations[ii] = new RectangleF(new PointF(0, (float)totalHeight), new SizeF(sizeOfText.Width, sizeOfText.Height));
                        totalHeight += sizeOfText.Height + lineSpacing;
                        if (maxLineWidth < sizeOfText.Width) {
                            maxLineWidth = sizeOfText.Width;
                        }
                    }
                    // Any alignment value not listed falls through the default label to top-left.
                    switch (_alignment) {
                        default:
                        case ContentAlignment.TopLeft:
                            AlignVerticalTop((float)totalHeight, (float)maxLineWidth);
                            AlignHorizontalLeft((float)totalHeight, (float)maxLineWidth);
                            break;
                        case ContentAlignment.TopCenter:
                            AlignVerticalTop((float)totalHeight, (float)maxLineWidth);
                            AlignHorizontalCenter((float)totalHeight, (float)maxLineWidth);
                            break;
                        case ContentAlignment.TopRight:
                            AlignVerticalTop((float)totalHeight, (float)maxLineWidth);
                            AlignHorizontalRight((float)totalHeight, (float)maxLineWidth);
                            break;
                        case ContentAlignment.MiddleLeft:
                            AlignVerticalCenter((float)totalHeight, (float)maxLineWidth);
                            AlignHorizontalLeft((float)totalHeight, (float)maxLineWidth);
                            break;
                        case ContentAlignment.MiddleCenter:
                            AlignVerticalCenter((float)totalHeight, (float)maxLineWidth);
                            AlignHorizontalCenter((float)totalHeight, (float)maxLineWidth);
                            break;
                        case ContentAlignment.MiddleRight:
                            AlignVerticalCenter((float)totalHeight, (float)maxLineWidth);
                            AlignHorizontalRight((float)totalHeight, (float)maxLineWidth);
                            break;
                        case ContentAlignment.BottomLeft:
                            AlignVerticalBottom((float)totalHeight, (float)maxLineWidth);
                            AlignHorizontalLeft((float)totalHeight, (float)maxLineWidth);
                            break;
                        case ContentAlignment.BottomCenter:
                            AlignVerticalBottom((float)totalHeight, (float)maxLineWidth);
                            AlignHorizontalCenter((float)totalHeight, (float)maxLineWidth);
                            break;
                        case ContentAlignment.BottomRight:
                            AlignVerticalBottom((float)totalHeight, (float)maxLineWidth);
                            AlignHorizontalRight((float)totalHeight, (float)maxLineWidth);
                            break;
                    }

                    // An empty array leaves m_DrawnArea at its previous value. Otherwise the area
                    // starts at the aligned first line and uses the widest line and the total
                    // height.
                    if (m_TextLocations.Length > 0) {
                        m_DrawnArea = new ScreenRectangleF(m_TextLocations[0].Left, m_TextLocations[0].Top, maxLineWidth,
                        totalHeight);
                    }
                    Invalidate();
                }
            }
        }
        #endregion

        #region Protected Methods

        protected void SetText(string[] textLines) {
            // Invalidate runs while the old lines are still set, before they are cleared.
            if (m_TextLines != null) {
                Invalidate();
                m_TextLines = null;
            }
            // Null clears the text without calling Update, so m_TextLocations keeps its old
            // rectangles, but DrawTo returns early.
            if (textLines == null) {
                return;
            }
            m_TextLines = textLines;
            Update();
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Draws each line into the rectangle Update computed for it, using the overlay's font and
        /// colour.
        /// </summary>
        public override void DrawTo(DicomViewGDI view, Graphics g) {
            base.DrawTo(view, g);
            if (m_TextLines == null || m_TextLines.Length <= 0) {
                return;
            }
            // The caller's hint is restored in finally, so ClearType grid fitting applies only to
            // these strings, even if drawing throws.
            TextRenderingHint previous = g.TextRenderingHint;
            try {
                g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;

                using (Font f = new Font(m_TextFontFamily, m_TextFontSize)) {
                    using (Brush b = new SolidBrush(m_TextColor)) {
                        for (int ii = 0; ii < m_TextLines.Length; ii++) {
                            // Relies on m_TextLocations matching m_TextLines index for index.
                            g.DrawString(m_TextLines[ii], f, b, m_TextLocations[ii]);
                        }
                    }
                }
            } finally {
                g.TextRenderingHint = previous;
            }
        }
        #endregion

    }
}
