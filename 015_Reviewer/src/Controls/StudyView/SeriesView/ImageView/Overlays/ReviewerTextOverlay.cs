/*
 * Text overlay filled from a template in two passes. Set expands the eight-hex-digit tag macros
 * against the image's DICOM data once per image and stores the viewer. UpdateViewerMacros then
 * fills in {Zoom}, {Window}, {Level}, {ImageNumber} and {ImageFrameNumber} from the viewer's
 * current state, and pushes new lines only when the result has changed. Before Set, the cached
 * text is empty, so the overlay shows nothing.
 */
using System;
using LorbeRio.Display;
using LorbeRio.Display.Images;
using LorbeRio.Display.Overlays;
using System.Text.RegularExpressions;
using Reviewer.Common.Utility;
using System.Globalization;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib;

namespace Reviewer.Controls.StudyView.SeriesView.ImageView.Overlays
{
    /// <summary>
    /// Text overlay with understanding of {0xFFFFFFFF} for dicom tags, as well as zoom
    /// </summary>
    public class ReviewerTextOverlay : TextOverlay
    {
        /// <summary>
        /// _templateText never changes. _sequenceExpandedText caches the tag-expanded result per
        /// image. _fullyExpandedText is the last text given to the overlay and is used to detect
        /// changes.
        /// </summary>
        private ImageViewer _viewer = null;
        private string _templateText = "";
        private string _sequenceExpandedText = "";
        private string _fullyExpandedText = "";

        public ReviewerTextOverlay(DicomViewGDI view, string overlayName, string txt)
            : base(view, overlayName)
        {
            _templateText = txt;
        }

        /// <summary>
        /// Tag values depend only on the image, so they are expanded here once instead of on every
        /// viewer update.
        /// </summary>
        public void Set(DicomImage image, ImageViewer viewer)
        {

            // Handles sequences and standard dicom tag lookups, but not tags like zoom level, etc.
            _sequenceExpandedText = ReviewerTextOverlay.formatSequenceMacros(_templateText, image.ImageSequence);
            _viewer = viewer;
        }

        public void UpdateViewerMacros(DicomViewGDI view)
        {
            string fullyExpandedText = this.formatViewerMacros(_sequenceExpandedText);
            // Unchanged text skips both invalidation and the text reset.
            if (fullyExpandedText != _fullyExpandedText)
            {
                base.Invalidate();
                _fullyExpandedText = fullyExpandedText;
                // Lines are split on '\n' only; any '\r' stays at the end of its line.
                string[] x = _fullyExpandedText.Split(new char[] { '\n' });
                base.SetText(x);
                base.Invalidate();
            }
        }

        // Handles sequences and standard dicom tag lookups (e.g. {0x00080020}, but not tags like zoom level, etc.
        static string formatSequenceMacros(string input, Sequence message)
        {
            string matchString;
            uint tag;
            string output;

            // Matches a brace, "0x", exactly eight hex digits in either case, and a closing brace.
            Regex regEx = new Regex(@"{0x([0-9A-F]{8})}", RegexOptions.Multiline | RegexOptions.IgnoreCase);
            
            MatchCollection matches = regEx.Matches(input);
            foreach (Match match in matches)
            {
                matchString = match.Groups[0].Value;
                // Eight hex digits always fit in a uint, so this parse cannot overflow.
                tag = UInt32.Parse(match.Groups[1].Value, NumberStyles.HexNumber);
                DataElementBase dataElement = message.FindElement((DicomTag)tag);
                // A tag that is missing from the data set, or has no values, is replaced with an
                // empty string.
                if (dataElement != null && dataElement.Count > 0)
                {

                    output = DicomUtility.DataElementToStringRepresentation(dataElement);
                }
                else
                {
                    output = String.Empty;
                }

                // Replace substitutes every occurrence at once, so a later match of the same macro
                // finds nothing left to replace.
                input = input.Replace(matchString, output);
            }

            return input;
        }

        string formatViewerMacros(string input)
        {
            // Before Set has supplied a viewer, the viewer macros are left as literal text.
            if (_viewer == null)
            {
                return input;
            }
            // The scale is shown as a percentage with two decimals in the current culture; for
            // example, 1.5 becomes "150.00".
            input = input.Replace("{Zoom}", string.Format("{0:F}", _viewer.ImageScaleValue * 100.0));
            input = input.Replace("{Window}", string.Format("{0}", _viewer.WindowLevelWidth));
            input = input.Replace("{Level}", string.Format("{0}", _viewer.WindowLevelCenter));
            input = input.Replace("{ImageNumber}", string.Format("{0}", _viewer.ImageNumber));
            input = input.Replace("{ImageFrameNumber}", string.Format("{0}", _viewer.ImageFrameNumber));

            return input;
        }
    }
}
