using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Reviewer;
using Reviewer.Common.Diagnostics;
using Reviewer.Common.IOD;
using Reviewer.Common.Utility;
using Reviewer.Formatting;
using Reviewer.Helpers;
using Reviewer.Localization;
using Pririren.Client.Util;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib.IOD.Module;
using DocumentRelationship = LorbeRio.Common.Lib.IOD.Module.DocumentRelationship;
using SRDocumentGeneralModule = LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule;
using LorbeRio.Common.Lib.DataElement;

namespace Reviewer
{
    /// <summary>
    /// This class encapsulates a WebBrowser control used to display DICOM
    /// structured reports.
    /// </summary>
    public class SRForm : ReviewerForm
    {
        /// <summary>
        /// Reports in the order set by the constructor's sort. A report's position in this list
        /// drives the counter label and the previous and next buttons.
        /// </summary>
        private List<ReviewerInstance> Reports { get; set; }
        /// <summary>
        /// The report being shown. It is null until SRForm_Load picks the first report, and stays
        /// null when the study has no reports.
        /// </summary>
        private ReviewerInstance currentReport;
        /// <summary>
        /// Form size captured by hideDocument just before collapsing, and restored by showDocument.
        /// </summary>
        private Size savedFormSize;
        /// <summary>
        /// True while the form is collapsed to its toolbar; showHideToolStripButton_Click toggles
        /// on it.
        /// </summary>
        private bool hidden;
        /// <summary>
        /// Width passed to ImageHelper.GetPreviewImage for each evidence thumbnail.
        /// </summary>
        private const int imagePreviewWidth = 200;
        /// <summary>
        /// Each rendered value is wrapped in this blockquote; the "content" class is styled in
        /// loadReport's stylesheet with a 12px font and left padding.
        /// </summary>
        private const string blockQuoteStart = @"<blockquote class=""content"">";
        private const string blockQuoteEnd = @"</blockquote>";
        /// <summary>
        /// Maps SOP instance UID to a study instance. SRForm_Load fills it; evidence rendering and
        /// link clicks both resolve UIDs through it, so both agree on which instance a UID means.
        /// </summary>
        private Dictionary<string, ReviewerInstance> m_Instances = new Dictionary<string, ReviewerInstance>();
        private ReviewerStudy study;
        /// <summary>
        /// Main form asked to show an instance when a thumbnail link is clicked.
        /// </summary>
        private MainForm parent;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.WebBrowser webBrowser;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton previousToolStripButton;
        private System.Windows.Forms.ToolStripButton nextReportToolStripButton;
        private System.Windows.Forms.ToolStripLabel reportNumberToolStripLabel;
        private System.Windows.Forms.ToolStripButton showHideToolStripButton;
        private System.Windows.Forms.ToolStripButton closeToolStripButton;
        private System.Windows.Forms.ToolStripButton printToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;

        /// <summary>
        /// Create a structured report display for the reports of the specified study.
        /// Throws an ArgumentNullException if pappy or reviewerStudy is null.
        /// </summary>
        /// <param name="pappy">Main form used to show referenced images.</param>
        /// <param name="reviewerStudy">Study containing the structured reports.</param>
        public SRForm(MainForm pappy, ReviewerStudy reviewerStudy)
        {
            // Both arguments are checked before InitializeComponent, so a null argument fails
            // before any control is created.
            if (pappy == null)
            {
                throw new ArgumentNullException("pappy");
            }

            if (reviewerStudy == null)
            {
                throw new ArgumentNullException("st");
            }

            InitializeComponent();

            parent = pappy;

            this.study = reviewerStudy;
            this.Reports = reviewerStudy.Reports;

            // Descending order puts the most recent instance creation date and time first, so
            // Reports[0], chosen in SRForm_Load, is the newest report.
            this.Reports.Sort(new InstanceByDateComparer(InstanceByDateComparer.Sort.Descending));

            // Stays zero until hideDocument first saves a real size.
            this.savedFormSize = new Size(0, 0);
        }

        /// <summary>
        /// Update the display.
        /// </summary>
        private void updateDisplay()
        {
            // Everything starts disabled and blank, so a null or unlisted current report leaves an
            // inert toolbar with no counter.
            this.previousToolStripButton.Enabled = false;
            this.nextReportToolStripButton.Enabled = false;
            this.reportNumberToolStripLabel.Enabled = false;
            this.reportNumberToolStripLabel.Text = string.Empty;

            if (currentReport == null)
            {
                return;
            }

                // IndexOf returns -1 when the current report is not in the list; the check below
                // then returns without loading anything.
                int currentIndex = this.Reports.IndexOf(this.currentReport);
                if (currentIndex < 0)
                {
                    return;
                }

                // One-based number for the label. For example, index 0 in a list of 3 passes 1 and
                // 3 to the localized "Report0Of1" string.
                int reportNumber = currentIndex + 1;

                this.reportNumberToolStripLabel.Enabled = true;
                this.reportNumberToolStripLabel.Text =
                    LocalizationHelper.GetString("Report0Of1",
                        reportNumber, this.Reports.Count);

                // Next is enabled only when a later report exists: with 3 reports, numbers 1 and 2
                // enable it and 3 does not.
                if (reportNumber < this.Reports.Count)
                {
                    this.nextReportToolStripButton.Enabled = true;
                }

                if (currentIndex > 0)
                {
                    this.previousToolStripButton.Enabled = true;
                }

                // The HTML is rebuilt on every call, including when a navigation click left the
                // same report selected.
                loadReport(this.currentReport);
        }

        /// <summary>
        /// Returns the Code Meaning of the first Concept Name Code Sequence item of the report's
        /// root dataset, or an empty string when there is no item or no meaning. loadReport uses it
        /// for both the page title and the heading.
        /// </summary>
        private static string getTitle(Sequence reportSequence)
        {
            string titleString = string.Empty;
            SQ titleSequence = (SQ)reportSequence.FindElement(DicomTag.ConceptNameCodeSequence);
            if (titleSequence.Count > 0)
            {
                LO ceText = (LO)titleSequence[0].FindElement(DicomTag.CodeMeaning);
                if (ceText != null && ceText.Count > 0)
                {
                    titleString = DicomUtility.DataElementToStringRepresentation(ceText);
                }
            }
            return titleString;
        }

        /// <summary>
        /// Turns plain text into HTML by encoding each character and replacing each line break with
        /// &lt;br&gt;. A \n, \r, \r\n or \n\r each count as one break, and the output always starts
        /// with a &lt;br&gt;. For example, "a\r\nb" becomes "&lt;br&gt;a&lt;br&gt;b".
        /// </summary>
        private static string htmlTextFormat(string textValue)
        {
            var sb = new System.Text.StringBuilder();
            var i = 0;

            // change returns to <br>
            sb.Append("<br>");
            while (i < textValue.Length)
            {
                char ch = textValue[i++];
                switch (ch)
                {
                    // Only a directly following \r is absorbed, so "\n\n" still yields two <br>
                    // tags.
                    case '\n':
                        sb.Append("<br>");
                        // consume following \r
                        if ((i < textValue.Length) && (textValue[i] == '\r'))
                        {
                            i++;
                        }
                        break;

                    case '\r':
                        sb.Append("<br>");
                        // consume following \n
                        if ((i < textValue.Length) && (textValue[i] == '\n'))
                        {
                            i++;
                        }
                        break;

                    default:
                        // Characters are encoded one at a time, so markup inside report text shows
                        // literally instead of being interpreted.
                        sb.Append(System.Net.WebUtility.HtmlEncode(ch.ToString()));
                        break;
                }
            }
            return sb.ToString();
        }


        /// <summary>
        /// Renders a NUM item as "name: value units" using the first Measured Value Sequence item;
        /// value and units stay empty when that item is missing. Errors are traced, not rethrown.
        /// </summary>
        private void processContentNum(CDocumentRelationship documentRelation, System.Text.StringBuilder html, int headerLevel)
        {
            try
            {
                string conceptCodeValue = GetConceptNameCodeMeaning(documentRelation);
                string value = "";
                string units = "";
                var item = documentRelation.GetFirst_MeasuredValueSequence(null);
                if (item != null)
                {
                    value = item.GetFirst_NumericValue("");
                    var item2 = item.GetFirst_MeasurementUnitsCodeSequence(null);
                    units = item2.GetFirst_CodeMeaning("");
                }
                
                html.AppendLine(blockQuoteStart);
                html.AppendLine(string.Format (new HtmlFormatProvider (), "{0}: {1} {2}" , conceptCodeValue, value, units ));
                html.AppendLine(blockQuoteEnd);
                
            }
            catch (Exception ex)
            {
                ApplicationTracer.WriteFormatted(System.Diagnostics.TraceLevel.Error, ex);
            }
            // This call sits outside the try, so the item's children are rendered even if
            // rendering the item itself failed.
            processContentChildren(documentRelation, html, headerLevel);
        }

        /// <summary>
        /// Shared renderer for CODE, PNAME, DATETIME, DATE, TIME and UIDREF items. It writes one
        /// "name: value" blockquote, taking the value from the element's ToString, or an empty
        /// string when the element is null.
        /// </summary>
        private void writeNameValueTuple(CDocumentRelationship documentRelation, DataElementBase valueElement, 
            System.Text.StringBuilder html, int headerLevel)
        {
            try
            {
                string value = "";
                if (valueElement != null)
                {
                    value = valueElement.ToString();
                }
                
                string conceptCodeValue = GetConceptNameCodeMeaning(documentRelation);
                html.AppendLine(blockQuoteStart);
                html.AppendLine(string.Format(new HtmlFormatProvider(), "{0}: {1}",
                    conceptCodeValue, value));
                html.AppendLine(blockQuoteEnd);
            }
            catch (Exception ex)
            {
                ApplicationTracer.WriteFormatted(System.Diagnostics.TraceLevel.Error, ex);
            }
            // Children get headerLevel + 1, and processContentChildren adds one more, so headings
            // under these items sit two levels deeper than the item itself; Hdr still caps them at
            // 4.
            processContentChildren(documentRelation, html, headerLevel + 1);
        }

        /// <summary>
        /// Writes the heading text encoded, inside an h tag whose level is capped at 4, because the
        /// stylesheet only defines h1 to h4. For example, level 6 is written as h4.
        /// </summary>
        private static void Hdr(System.Text.StringBuilder html,int level, string headerString)
        {
            if (level > 4) level = 4;

            html.AppendLine(string.Format(new HtmlFormatProvider(), 
                "<h{0}>", level));
            html.AppendLine(System.Net.WebUtility.HtmlEncode(headerString));
            html.AppendLine(string.Format(new HtmlFormatProvider(), 
                "</h{0}>", level));
        }

        /// <summary>
        /// The value is the Code Meaning of the first Concept Code Sequence item. It stays null
        /// when there is none, and writeNameValueTuple then prints an empty value.
        /// </summary>
        private void processContentCode(CDocumentRelationship documentRelation, System.Text.StringBuilder html, int headerLevel)
        {
            DataElementBase str = null;
            DocumentRelationship.ConceptCodeSequence.Item item = documentRelation.GetFirst_ConceptCodeSequence(null);
            if (item != null)
            {
                str = item.CodeMeaning;
            }
            writeNameValueTuple(documentRelation, str, html, headerLevel);

        }

        private void processContentPName(CDocumentRelationship documentRelation, System.Text.StringBuilder html, int headerLevel)
        {
            writeNameValueTuple(documentRelation, documentRelation.PersonName, html, headerLevel);
        }

        private void processContentDateTime(CDocumentRelationship documentRelation, System.Text.StringBuilder html, int headerLevel)
        {
            writeNameValueTuple(documentRelation, documentRelation.DateTime, html, headerLevel);
        }

        private void processContentDate(CDocumentRelationship documentRelation, System.Text.StringBuilder html, int headerLevel)
        {
            writeNameValueTuple(documentRelation, documentRelation.Date, html, headerLevel);

        }

        private void processContentTime(CDocumentRelationship documentRelation, System.Text.StringBuilder html, int headerLevel)
        {
            writeNameValueTuple(documentRelation, documentRelation.Time, html, headerLevel);

        }

        private void processUIDRef(CDocumentRelationship documentRelation, System.Text.StringBuilder html, int headerLevel)
        {

            writeNameValueTuple(documentRelation, documentRelation.UID, html, headerLevel);

        }

        /// <summary>
        /// A TEXT item becomes a heading from its concept name, written only if the name is
        /// non-empty, followed by the text block. Empty text is traced, and its heading and
        /// children are still emitted.
        /// </summary>
        private void processContentText(CDocumentRelationship documentRelation, System.Text.StringBuilder html, 
            int headerLevel)
        {
            try
            {
                string conceptCodeValue = GetConceptNameCodeMeaning(documentRelation);
                string textValue = documentRelation.GetFirst_TextValue("");
                if (conceptCodeValue.Length > 0)
                {
                    Hdr(html, headerLevel, conceptCodeValue);
                }
                if (textValue.Length > 0)
                {
                    html.AppendLine(blockQuoteStart);
                    html.AppendLine(htmlTextFormat(textValue));
                    html.AppendLine(blockQuoteEnd);
                }
                else
                {
                    ApplicationTracer.WriteFormatted(
                        System.Diagnostics.TraceLevel.Error, "Zero length text field in structured report");
                }
            }
            catch (Exception ex)
            {
                ApplicationTracer.WriteFormatted(System.Diagnostics.TraceLevel.Error, ex);
            }

            processContentChildren(documentRelation, html, headerLevel);
        }

        /// <summary>
        /// Returns an empty string when there is no concept name item or it has no meaning. Callers
        /// test for length zero to skip the heading.
        /// </summary>
        private static string GetConceptNameCodeMeaning(CDocumentRelationship documentRelation)
        {
            var item2 = documentRelation.GetFirst_ConceptNameCodeSequence(null);
            if (item2 == null) return "";
            return item2.GetFirst_CodeMeaning("");
        }


        /// <summary>
        /// A container writes only its heading; all of its visible content comes from its children.
        /// loadReport calls this with level 1 for the document root.
        /// </summary>
        private void processContentContainer(CDocumentRelationship documentRelation, System.Text.StringBuilder html, int headerLevel)
        {
            try
            {
                string conceptCodeValue = GetConceptNameCodeMeaning(documentRelation);
                if (conceptCodeValue.Length > 0)
                {
                    Hdr(html, headerLevel, conceptCodeValue);
                }
               
            }
            catch (Exception ex)
            {
                ApplicationTracer.WriteFormatted(System.Diagnostics.TraceLevel.Error, ex);
            }

            processContentChildren(documentRelation, html, headerLevel);
        }

        /// <summary>
        /// Recursive walk of a content tree. The level goes up once here, so every child of an item
        /// rendered at level n gets level n+1. Each ContentSequence item is read into a new
        /// relationship object and dispatched on its Value Type, which is upper-cased and trimmed
        /// first. Recursion depth equals the tree depth.
        /// </summary>
        private void processContentChildren(CDocumentRelationship docRelation, 
            System.Text.StringBuilder html, int headerLevel)
        {
            headerLevel++;
          
            foreach (Sequence sq in docRelation.ContentSequence)
            {
                CDocumentRelationship child = new CDocumentRelationship();
                child.Read(sq);

                string valueType = child.GetFirst_ValueType("").ToUpperInvariant().Trim();

                switch (valueType)
                {
                    case "TEXT":
                        processContentText(child, html, headerLevel);
                        break;
                    case "NUM":
                        processContentNum(child, html, headerLevel);
                        break;
                    case "CODE":
                        processContentCode(child, html, headerLevel);
                        break;
                    case "CONTAINER":
                        processContentContainer(child, html, headerLevel);
                        break;
                    case "DATETIME":
                        processContentDateTime(child, html, headerLevel);
                        break;
                    case "DATE":
                        processContentDate(child, html, headerLevel);
                        break;
                    case "TIME":
                        processContentTime(child, html, headerLevel);
                        break;
                    case "UIDREF":
                        processUIDRef(child, html, headerLevel);
                        break;
                    case "PNAME":
                        processContentPName(child, html, headerLevel);
                        break;
                    default:
                        // Any other value type, including an empty one, is traced; it gets no
                        // output of its own, but its children are still rendered.
                        ApplicationTracer.WriteFormatted(
                            System.Diagnostics.TraceLevel.Error, "Unknown Structured Report Value Type '{0}'",
                           valueType);
                         processContentChildren(child, html, headerLevel);
                        break;
                }
            }
        }

        /// <summary>
        /// For each evidence item, writes a heading and one blockquote listing every referenced SOP
        /// instance across all referenced series.
        /// </summary>
        private void processCurrentRequestedProcedureEvidence(CSRDocumentGeneralModule document, System.Text.StringBuilder html)
        {
            foreach (SRDocumentGeneralModule.CurrentRequestedProcedureEvidenceSequence.Item item in document.CurrentRequestedProcedureEvidenceSequence)
            {
                Hdr(html, 2, LocalizationHelper.GetString("IllustrationOfFinding"));

                html.AppendLine(blockQuoteStart);
                foreach (
                    SRDocumentGeneralModule.CurrentRequestedProcedureEvidenceSequence.ReferencedSeriesSequence.Item rs in
                        item.ReferencedSeriesSequence)
                {
                    foreach (
                        SRDocumentGeneralModule.CurrentRequestedProcedureEvidenceSequence.ReferencedSeriesSequence.
                            ReferencedSOPSequence.Item ri in rs.ReferencedSOPSequence)
                    {
                        Bitmap display = null;
                        string seriesUid = rs.GetFirst_SeriesInstanceUID(string.Empty);
                        string instanceUid = ri.GetFirst_ReferencedSOPInstanceUID(string.Empty);
                        ReviewerInstance vi = null;

                        // UIDs not found in m_Instances are written as plain encoded text with no
                        // link.
                        if (m_Instances.ContainsKey(instanceUid))
                        {
                            vi = m_Instances[instanceUid];
                        }

                        if (vi == null)
                        {
                            html.AppendLine(System.Net.WebUtility.HtmlEncode(instanceUid));
                        }
                        else
                        {
                            display = ImageHelper.GetPreviewImage(vi, imagePreviewWidth, false);
                            // The link uses the found instance's own UID. This differs from the
                            // referenced UID when that UID was indexed only through a source image
                            // sequence, so the link opens the instance that cited it.
                            instanceUid = vi.GetFirst_SOPInstanceUID(string.Empty);

                            // webBrowser_Navigating takes the URL path after its leading slash as
                            // the UID, so the series UID in the host part is not used there.
                            html.AppendLine(string.Format(new HtmlFormatProvider(),
                                                          @"<a href=""http://{0}/{1}"">", seriesUid,
                                                          instanceUid));

                            if (display != null)
                            {
                                // Each preview is saved to a new temporary file, and its path is
                                // used as the image source because the page is supplied as a
                                // string.
                                string filePath = Path.GetTempFileName();
                                display.Save(filePath);

                                html.AppendLine(string.Format(new HtmlFormatProvider(),
                                                              @"<image src=""{0}"" height=""{1}"" width=""{2}"" border=""0"" hspace=""10"" vspace=""10"">",
                                                              filePath, display.Height, display.Width));
                            }
                            else
                            {
                                html.AppendLine(System.Net.WebUtility.HtmlEncode(instanceUid));
                            }
                            html.AppendLine(@"</a>");
                        }
                    }
                }
                html.AppendLine(blockQuoteEnd);
            }
        }

        /// <summary>
        /// For each performed procedure code, writes a heading from its Code Meaning and a block
        /// with its Code Value.
        /// </summary>
        private static void processPerformedProcedureCodeSequence(CSRDocumentGeneralModule document, System.Text.StringBuilder html)
        {

            foreach (SRDocumentGeneralModule.PerformedProcedureCodeSequence.Item item in document.PerformedProcedureCodeSequence)
            {
                Hdr(html, 2, item.GetFirst_CodeMeaning(string.Empty));
                html.AppendLine(blockQuoteStart);
                html.AppendLine(System.Net.WebUtility.HtmlEncode(item.GetFirst_CodeValue(string.Empty)));
                html.AppendLine(blockQuoteEnd);
            }
        }

        /// <summary>
        /// For each verifying observer, writes the name, organization and verification date (short
        /// date pattern), each followed by a break. A default PersonName, an empty string and a
        /// default DicomDateTime stand in for missing values.
        /// </summary>
        private static void processVerifyingObserver(CSRDocumentGeneralModule document, System.Text.StringBuilder html)
        {

            foreach (SRDocumentGeneralModule.VerifyingObserverSequence.Item item in document.VerifyingObserverSequence)
            {
                Hdr(html, 2, LocalizationHelper.GetString("VerifyingObserver"));
                html.AppendLine(blockQuoteStart);

                html.AppendLine(System.Net.WebUtility.HtmlEncode(item.GetFirst_VerifyingObserverName(new PersonName()).ToString()));
                html.AppendLine(@"<br>");
                html.AppendLine(System.Net.WebUtility.HtmlEncode(item.GetFirst_VerifyingOrganization(string.Empty)));
                html.AppendLine(@"<br>");
                html.AppendLine(System.Net.WebUtility.HtmlEncode(item.GetFirst_VerificationDateTime(new DicomDateTime()).Start.ToDateTime().ToString(
                    LocalizationHelper.dtfi.ShortDatePattern)));

                html.AppendLine(@"<br>");
                html.AppendLine(blockQuoteEnd);
            }
        }

        /// <summary>
        /// Builds the whole page in one StringBuilder and assigns it to the browser once. Any
        /// exception while reading or building replaces the page with a localized error message, so
        /// a half-built page is never shown.
        /// </summary>
        private void loadReport(ReviewerInstance instance)
        {
            var sHtml = new System.Text.StringBuilder();
            CPatientModule pm;
            CGeneralStudyModule gsm;
            CSRDocumentGeneralModule sdgm;

            DicomUtility du = new DicomUtility();

            try
            {
                // Pixel data is skipped, since the report is rendered from its text and code
                // elements only.
                Sequence seqReport = du.GetSequenceFromPart10File(instance, DicomReadMode.IgnorePixelData);
                sdgm = new CSRDocumentGeneralModule();
                // The same dataset is read by three module readers: SR document, patient and
                // general study.
                sdgm.Read(seqReport);

                pm = new CPatientModule();
                pm.Read(seqReport);

                gsm = new CGeneralStudyModule();
                gsm.Read(seqReport);

                string title = getTitle(seqReport);

                sHtml.AppendLine(@"<html>");
                sHtml.AppendLine(@"<head>");
                sHtml.AppendLine(string.Format(new HtmlFormatProvider(), @"<title>{0}</title>", title));
                sHtml.AppendLine(@"<style type=""text/css"">");
                sHtml.AppendLine(@"<!--");
                sHtml.AppendLine(@"body { background: white; font-family: Verdana, Arial, Helvetica, sans-serif; }");
                sHtml.AppendLine(@"h1 { font-size: 16px; text-decoration:underline; font-weight: bold; }");
                sHtml.AppendLine(@"h2 { font-size: 14px; text-decoration:underline; font-weight: bold; }");
                sHtml.AppendLine(@"h3 { font-size: 12px; text-decoration:underline; font-weight: bold; }");
                sHtml.AppendLine(@"h4 { font-size: 12px; text-decoration:underline; font-weight: normal; }");
                sHtml.AppendLine(@".content { font-size: 12px; padding-left: 10px}");
                sHtml.AppendLine(@".title { font-size: 18px; font-weight: bold; text-align: center; }");
                sHtml.AppendLine(@".label { font-size: 12px; font-weight: bold; }");
                sHtml.AppendLine(@".labelContent { font-size: 12px; }");
                sHtml.AppendLine(@"td { font-size: 12px; hspace: 10px; } ");
                sHtml.AppendLine(@"-->");
                sHtml.AppendLine(@"</style>");
                sHtml.AppendLine(@"</head>");
                sHtml.AppendLine(@"<body>");

                sHtml.AppendLine(string.Format(new HtmlFormatProvider(), @"<div class=""title"">{0}</div>", title));

                // Two-column header table: patient and flag fields on the left, study fields on
                // the right.
                sHtml.AppendLine(@"<table width=""95%"">");
                sHtml.AppendLine(@"<tr><td width=""50%"">");
                sHtml.AppendLine(@"<table cellpadding=""2"">");

                sHtml.AppendLine(string.Format(new HtmlFormatProvider(), @"<tr><td width=""50%"">{0}</td><td><b>{1}</b></td></tr>",
                    LocalizationHelper.GetString("Patient"), DicomFormatter.FormatPersonName (pm.GetFirst_PatientsName(new PersonName()))));
                sHtml.AppendLine(string.Format(new HtmlFormatProvider(), @"<tr><td width=""50%"">{0}</td><td><b>{1}</b></td></tr>",
                    LocalizationHelper.GetString("PatientID"), pm.GetFirst_PatientID(string.Empty)));
                sHtml.AppendLine(string.Format(new HtmlFormatProvider(), @"<tr><td width=""50%"">{0}</td><td>{1}</td></tr>",
                    LocalizationHelper.GetString("PatientDOB"), 
                    pm.GetFirst_PatientsBirthDate(new DicomDateTime()).Start.ToDateTime().ToString(LocalizationHelper.dtfi.ShortDatePattern)));
                sHtml.AppendLine(string.Format(new HtmlFormatProvider(), @"<tr><td width=""50%"">{0}</td><td>{1}</td></tr>",
                    LocalizationHelper.GetString("CompletionFlag"), 
                    sdgm.GetFirst_CompletionFlag(string.Empty)));
                sHtml.AppendLine(string.Format(new HtmlFormatProvider(), @"<tr><td width=""50%"">{0}</td><td>{1}</td></tr>",
                    LocalizationHelper.GetString("VerificationFlag"), sdgm.GetFirst_VerificationFlag(string.Empty)));

                sHtml.AppendLine(@"</table>");
                sHtml.AppendLine(@"</td><td width=""50%"">");
                sHtml.AppendLine(@"<table cellpadding=""2"">");

                sHtml.AppendLine(string.Format(new HtmlFormatProvider(), @"<tr><td width=""50%"">{0}</td><td>{1}</td></tr>",
                    LocalizationHelper.GetString("Exam"), gsm.GetFirst_StudyDescription(string.Empty)));
                sHtml.AppendLine(
                    string.Format(new HtmlFormatProvider(), @"<tr><td width=""50%"">{0}</td><td>{1}</td></tr>",
                                  LocalizationHelper.GetString("ExamDate"), gsm.GetFirst_StudyDate(new DicomDateTime()).Start.ToDateTime().ToString(LocalizationHelper.dtfi.ShortDatePattern)));
                sHtml.AppendLine(string.Format(new HtmlFormatProvider(), @"<tr><td width=""50%"">{0}</td><td>{1}</td></tr>",
                    LocalizationHelper.GetString("AccessionNumber"), gsm.GetFirst_AccessionNumber(string.Empty)));
                sHtml.AppendLine(string.Format(new HtmlFormatProvider(), @"<tr><td width=""50%"">{0}</td><td>{1}</td></tr>",
                    LocalizationHelper.GetString("StudyID"), gsm.GetFirst_StudyID(string.Empty)));
                
                sHtml.AppendLine(@"</table>");
                sHtml.AppendLine(@"</td></tr></table>");

                // The root dataset is itself read as a content item, so the top-level container's
                // concept name becomes the level 1 heading and its tree is walked from there.
                CDocumentRelationship documentContent = new CDocumentRelationship();
                documentContent.Read(seqReport);

                processContentContainer(documentContent, sHtml, 1);
                
                // Sections follow the content tree in this order: evidence, then procedure codes,
                // then verifying observers.
                processCurrentRequestedProcedureEvidence(sdgm, sHtml);
                processPerformedProcedureCodeSequence(sdgm, sHtml);
                processVerifyingObserver(sdgm, sHtml);

                sHtml.AppendLine(@"</body>");
                sHtml.AppendLine(@"</html>");

                webBrowser.DocumentText = sHtml.ToString();
                
            }
            catch (Exception)
            {
                webBrowser.DocumentText = LocalizationHelper.GetString("ErrorReadingReport");
            }
        }

        /// <summary>
        /// Collapses the form so only the title bar and toolbar remain. The border becomes fixed so
        /// the user cannot resize it while collapsed.
        /// </summary>
        private void hideDocument()
        {
            // Save the form dimensions so we can restore them later.
            this.savedFormSize = new Size();
            this.savedFormSize.Height = this.Size.Height;
            this.savedFormSize.Width = this.Size.Width;

            // Shrink the form down to its base dimensions, which are
            // small enough for a title bar and toolstrip bar.
            Size s = this.Size;
            // Removes exactly the browser's height. For example, a 600-pixel form with a 540-pixel
            // browser shrinks to 60.
            s.Height = s.Height - this.webBrowser.Size.Height;
            this.Size = s;

            // Remove the sizing border.
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.hidden = true;
        }

        /// <summary>
        /// Reached only when hidden is true, which hideDocument sets after saving the size, so a
        /// real size is always restored.
        /// </summary>
        private void showDocument()
        {
            this.Size = this.savedFormSize;
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.hidden = false;
        }

        /// <summary>
        /// Steps back one report; at the first report the selection is unchanged, but the display
        /// is still refreshed.
        /// </summary>
        private void previousToolStripButton_Click(object sender, EventArgs e)
        {
            if (currentReport == null)
            {
                return;
            }

            int index = Reports.IndexOf(currentReport);
            index--;

            if (index > -1)
            {
                currentReport = Reports[index];
            }
            
            this.updateDisplay();
        }

        /// <summary>
        /// Steps forward one report; at the last report the selection stays. If the current report
        /// is not in the list, IndexOf gives -1 and this moves to the first report.
        /// </summary>
        private void nextReportToolStripButton_Click(object sender, EventArgs e)
        {
            if (currentReport == null)
            {
                return;
            }

            int index = Reports.IndexOf(currentReport);
            index++;

            if (index < Reports.Count)
            {
                currentReport  = Reports[index];
            }

            this.updateDisplay();
        }

        /// <summary>
        /// Toggles between the collapsed and full form.
        /// </summary>
        private void showHideToolStripButton_Click(object sender, EventArgs e)
        {
            if (this.hidden)
            {
                this.showDocument();
            }
            else
            {
                this.hideDocument();
            }
        }

        private void closeToolStripButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Builds the UID index before showing anything, so evidence thumbnails and links in the
        /// first report can resolve.
        /// </summary>
        private void SRForm_Load(object sender, EventArgs e)
        {
            foreach (ReviewerSeries reviewerSeries in study.Series)
            {
                foreach (ReviewerInstance reviewerInstance in reviewerSeries.Instances)
                {
                    string uid = reviewerInstance.GetFirst_SOPInstanceUID(string.Empty);
                    // Empty UIDs are skipped; for duplicates, the first instance seen keeps the
                    // entry.
                    if (uid != string.Empty && !m_Instances.ContainsKey(uid))
                    {
                        m_Instances.Add(uid, reviewerInstance);
                    }

                    // UIDs in an instance's Source Image Sequence are mapped to that referencing
                    // instance, unless already present. An instance's own UID seen later therefore
                    // cannot replace a source-image entry added earlier for the same UID.
                    SQ sq = reviewerInstance.SourceImageSequence;
                    if (sq != null)
                    {
                        foreach (Sequence i in sq)
                        {
                            UI element = (UI)i.FindElement(DicomTag.SOPInstanceUID);
                            if (element != null && element.Count > 0)
                            {
                                uid = element[0];
                                if (!m_Instances .ContainsKey (uid))
                                {
                                    m_Instances.Add(uid, reviewerInstance);
                                }
                            }
                        }
                    }
                }
            }

            // Shows the newest report, because of the constructor's descending sort.
            if (Reports.Count > 0)
            {
                currentReport = Reports[0];
            }

            this.updateDisplay();
        }

        /// <summary>
        /// The user clicked the print button, so display the
        /// print dialog to print the HTML report.
        /// </summary>
        /// <param name="sender">Unused.</param>
        /// <param name="e">Unused.</param>
        private void printToolStripButton_Click(object sender, EventArgs e)
        {
            webBrowser.ShowPrintDialog();
        }

        /// <summary>
        /// When a hyperlink is clicked, we want to display the appropriate image.
        /// </summary>
        /// <param name="sender">Unused.</param>
        /// <param name="e">Navigating event args.</param>
        private void webBrowser_Navigating(object sender, System.Windows.Forms.WebBrowserNavigatingEventArgs e)
        {
            if (!e.Url.AbsoluteUri.StartsWith("http://", StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            // Drops the leading slash of the path: "/1.2.3" gives "1.2.3".
            string uid = e.Url.PathAndQuery.Substring(1, e.Url.PathAndQuery.Length - 1);

            if (m_Instances.ContainsKey(uid))
            {
                ReviewerInstance reviewerInstance = m_Instances[uid];
                
                parent.ShowImage(this.study, reviewerInstance);

                // The report collapses after the image is requested, so the image is not covered.
                hideDocument();
            }

            // Every http navigation is cancelled, including ones with unknown UIDs, so the report
            // page always stays loaded.
            e.Cancel = true;
        }

        private void webBrowser_Navigated(object sender, System.Windows.Forms.WebBrowserNavigatedEventArgs e)
        {
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Creates the browser and toolbar, wires the Navigating, toolbar Click and form Load
        /// handlers, and applies the layout and text from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SRForm));
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.reportNumberToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.previousToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.nextReportToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.printToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.showHideToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.closeToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // webBrowser
            // 
            this.webBrowser.AllowWebBrowserDrop = false;
            resources.ApplyResources(this.webBrowser, "webBrowser");
            this.webBrowser.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.ScriptErrorsSuppressed = true;
            this.webBrowser.WebBrowserShortcutsEnabled = false;
            this.webBrowser.Navigated += new System.Windows.Forms.WebBrowserNavigatedEventHandler(this.webBrowser_Navigated);
            this.webBrowser.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.webBrowser_Navigating);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.reportNumberToolStripLabel,
            this.toolStripSeparator3,
            this.previousToolStripButton,
            this.nextReportToolStripButton,
            this.toolStripSeparator1,
            this.printToolStripButton,
            this.toolStripSeparator2,
            this.showHideToolStripButton,
            this.closeToolStripButton});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // reportNumberToolStripLabel
            // 
            this.reportNumberToolStripLabel.Name = "reportNumberToolStripLabel";
            resources.ApplyResources(this.reportNumberToolStripLabel, "reportNumberToolStripLabel");
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // previousToolStripButton
            // 
            resources.ApplyResources(this.previousToolStripButton, "previousToolStripButton");
            this.previousToolStripButton.Name = "previousToolStripButton";
            this.previousToolStripButton.Click += new System.EventHandler(this.previousToolStripButton_Click);
            // 
            // nextReportToolStripButton
            // 
            resources.ApplyResources(this.nextReportToolStripButton, "nextReportToolStripButton");
            this.nextReportToolStripButton.Name = "nextReportToolStripButton";
            this.nextReportToolStripButton.Click += new System.EventHandler(this.nextReportToolStripButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // printToolStripButton
            // 
            resources.ApplyResources(this.printToolStripButton, "printToolStripButton");
            this.printToolStripButton.Name = "printToolStripButton";
            this.printToolStripButton.Click += new System.EventHandler(this.printToolStripButton_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // showHideToolStripButton
            // 
            resources.ApplyResources(this.showHideToolStripButton, "showHideToolStripButton");
            this.showHideToolStripButton.Name = "showHideToolStripButton";
            this.showHideToolStripButton.Click += new System.EventHandler(this.showHideToolStripButton_Click);
            // 
            // closeToolStripButton
            // 
            resources.ApplyResources(this.closeToolStripButton, "closeToolStripButton");
            this.closeToolStripButton.Name = "closeToolStripButton";
            this.closeToolStripButton.Click += new System.EventHandler(this.closeToolStripButton_Click);
            // 
            // SRForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.webBrowser);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SRForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.SRForm_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Orders instances by creation date, then creation time, in the chosen direction.
        /// </summary>
        private class InstanceByDateComparer : IComparer<ReviewerInstance>
        {
            public enum Sort
            {
                Ascending,
                Descending
            }

            /// <summary>
            /// Descending negates the ascending result in Compare.
            /// </summary>
            public Sort Direction { get; set; }

            #region IComparer<ReviewerInstance> Members

            /// <summary>
            /// Each date is formatted as "Y-M-D" and parsed with DateTime.TryParse. A failed parse
            /// leaves DateTime.MinValue, so instances with missing or unreadable dates sort as
            /// oldest and land last in descending order.
            /// </summary>
            public int Compare(ReviewerInstance x, ReviewerInstance y)
            {
                int result = 0;

                DA xDate = ((CSOPCommon)x).InstanceCreationDate;
                DA yDate = ((CSOPCommon)y).InstanceCreationDate;
                xDate.FmtString = "Y-M-D";
                yDate.FmtString = "Y-M-D";

                DateTime xResult;
                DateTime.TryParse(xDate.ToString(), out xResult);
                DateTime yResult;
                DateTime.TryParse(yDate.ToString(), out yResult);

                result = DateTime.Compare(xResult, yResult);

                // Times are compared only when the dates are equal, including when both dates
                // failed to parse.
                if (result == 0)
                {
                    TM xTime = ((CSOPCommon)x).InstanceCreationTime;
                    TM yTime = ((CSOPCommon)y).InstanceCreationTime;

                    DateTime xResult2;
                    DateTime.TryParse(xTime.ToString(), out xResult2);
                    DateTime yResult2;
                    DateTime.TryParse(yTime.ToString(), out yResult2);

                    result = DateTime.Compare(xResult2, yResult2);
                }

                // Negating reverses the order: a result of 1 (x is later) becomes -1, which puts x
                // first.
                if (Direction == Sort.Descending)
                {
                    return -result;
                }

                return result;
            }

            #endregion

            public InstanceByDateComparer(Sort direction)
            {
                this.Direction = direction;
            }

        }
    }
}
