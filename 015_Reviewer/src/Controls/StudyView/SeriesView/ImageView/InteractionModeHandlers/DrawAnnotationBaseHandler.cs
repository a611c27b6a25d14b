/*
 * Base for handlers that draw one user annotation at a time. m_Annotation holds the shape being
 * drawn, and Cleanup, reached through Dispose, removes it from the view so an unfinished shape is
 * not left behind.
 */
using System.Windows.Forms;
using LorbeRio.Display;
using LorbeRio.Display.Annotations;
using LorbeRio.Display.GraphicTypes;

namespace Reviewer.Controls.StudyView.SeriesView.ImageView.InteractionModeHandlers
{
    public abstract class DrawAnnotationBaseHandler : InteractionModeBaseHandler
    {
        /// <summary>
        /// The annotation being drawn, or null when none is in progress.
        /// </summary>
        protected Annotation m_Annotation;

        protected abstract Annotation CreateAnnotation();

        public DrawAnnotationBaseHandler(ImageViewer imageViewer) : base(imageViewer) {}

        protected override void Cleanup()
        {
            RemoveAnnotation();
        }

        /// <summary>
        /// Does nothing when nothing is in progress; otherwise it removes the annotation from the
        /// view and clears the field.
        /// </summary>
        protected void RemoveAnnotation()
        {
            if (m_Annotation != null)
            {
                m_ImageViewer.DicomView.RemoveAnnotation(m_Annotation);
                m_Annotation = null;
            }
        }
    }
}
