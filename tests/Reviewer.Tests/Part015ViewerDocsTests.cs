using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.VisualBasic.ApplicationServices;
using Reviewer.Controls;
using Xunit;

namespace Reviewer.Tests
{
    /// <summary>
    /// Part 015, the viewer's documents: files handed over by a later launch or dropped on the
    /// viewer, printing and the clipboard, the original file of a PDF, structured reports and the
    /// header dump, each through the main window's own handler, behind the licence check as
    /// Part015ViewTests starts it. Files are made with dcmtk's dump2dcm.
    /// </summary>
    [Collection("LogMsg")]
    public class Part015ViewerDocsTests : IDisposable
    {
        private readonly Part015ViewTests m_View = new Part015ViewTests();
        private readonly string m_Dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "Part015Docs-" + Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose()
        {
            m_View.Dispose();
            try { Directory.Delete(m_Dir, true); } catch { }
        }

        private int m_Uid;

        /// <summary>A file of dump2dcm's in study number <paramref name="study"/>, in a series of its own.</summary>
        private string dicom(string name, int study, string dump)
        {
            string text = Path.Combine(m_Dir, name + ".txt"), path = Path.Combine(m_Dir, name + ".dcm"), uid = "1.2.826.0.1.3680043.2.1143.17." + study;
            File.WriteAllText(text, "(0010,0020) LO [PID" + name + "]\n(0020,000d) UI [" + uid + "]\n(0020,000e) UI [" + uid + "." + ++m_Uid + "]\n" +
                "(0008,0018) UI [" + uid + "." + m_Uid + ".1]\n" + dump);
            Assert.Equal(0, NetworkFixture.Run("dump2dcm", "\"" + text + "\" \"" + path + "\""));
            return path;
        }

        /// <summary>An 8-bit 8x8 secondary capture, a ramp.</summary>
        private string image(string name, int study)
        {
            File.WriteAllBytes(Path.Combine(m_Dir, name + ".raw"), Enumerable.Range(0, 64).Select(i => (byte)(i * 4)).ToArray());
            return dicom(name, study, "(0008,0016) UI =SecondaryCaptureImageStorage\n(0008,0060) CS [OT]\n(0008,1030) LO [" + name + "]\n" +
                "(0028,0002) US 1\n(0028,0004) CS [MONOCHROME2]\n(0028,0010) US 8\n(0028,0011) US 8\n(0028,0100) US 8\n(0028,0101) US 8\n" +
                "(0028,0102) US 7\n(0028,0103) US 0\n(7fe0,0010) OB =" + Path.Combine(m_Dir, name + ".raw") + "\n");
        }

        private static object call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args);
        }

        private static void waitForImage(StudyContainer container)
        {
            Part015ViewTests.waitFor(() => container.ActiveImageViewer != null && container.ActiveImageViewer.DicomView.Image != null);
        }

        [Fact]
        public void OpensFilesHandedOverByALaterLaunchInTabsOfTheirOwn()
        {
            string first = image("first", 1), later = image("later", 2);
            m_View.withMainForm(new[] { first }, (form, container) =>
            {
                // As the single-instance runtime hands a later launch's command line to the first.
                Type type = typeof(Program).GetNestedType("ApplicationInstance", BindingFlags.NonPublic);
                object app = Activator.CreateInstance(type, true);
                type.GetProperty("MainForm", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).SetValue(app, form);
                int tabs = container.ActiveLeaf.TabPages.Count;
                call(app, "OnStartupNextInstance", new StartupNextInstanceEventArgs(new ReadOnlyCollection<string>(new[] { later }), true));

                Part015ViewTests.waitFor(() => container.Studies.Length == 2);
                Assert.Equal(new[] { "first", "later" }, container.Studies.Select(s => s.GetFirst_StudyDescription(string.Empty)).OrderBy(s => s));
                Assert.Equal(tabs + 1, container.ActiveLeaf.TabPages.Count);
            });
        }

        [Fact]
        public void OpensAFileDroppedOntoTheViewerInANewTab()
        {
            string first = image("first", 1), dropped = image("dropped", 2);
            m_View.withMainForm(new[] { first }, (form, container) =>
            {
                Control target = container.ActiveLeaf.TabControl;
                int tabs = container.ActiveLeaf.TabPages.Count;
                DataObject data = new DataObject(DataFormats.FileDrop, new[] { dropped });
                foreach (string step in new[] { "OnDragEnter", "OnDragDrop" })
                    typeof(Control).GetMethod(step, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target,
                        new object[] { new DragEventArgs(data, 0, 10, 10, DragDropEffects.Copy | DragDropEffects.Move, DragDropEffects.None) });

                Part015ViewTests.waitFor(() => container.Studies.Length == 2);
                Assert.Equal(tabs + 1, container.ActiveLeaf.TabPages.Count);
                var viewer = (Controls.StudyView.StudyViewer)container.ActiveLeaf.TabControl.SelectedTab.Control;
                Assert.Equal("dropped", viewer.ReviewerStudy.GetFirst_StudyDescription(string.Empty));
            });
        }

        [Fact]
        public void DumpsTheHeaderOfTheShownImageToATextFileForNotepad()
        {
            m_View.withMainForm(new[] { image("dumped", 1) }, (form, container) =>
            {
                waitForImage(container);
                call(form, "MainForm_KeyDown", form, new KeyEventArgs(Keys.D | Keys.Shift | Keys.Control));
                // Notepad is not on this machine: starting it fails as the code handles it, the dump written and kept for deletion at exit.
                string dump = filesToDeleteOnExit(form).Single();
                Assert.Contains("Tag PATIENTID (0x0010:0020) VR LO VM 1\r\n      \"PIDdumped\"", File.ReadAllText(dump));
            });
        }

        private static System.Collections.Generic.List<string> filesToDeleteOnExit(MainForm form)
        {
            return (System.Collections.Generic.List<string>)typeof(MainForm).GetField("filesToDeleteOnExit", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>Answers the modal windows of that kind that show (the next one only, or all until disposed), as their user would.</summary>
        private static Timer onDialog(Func<Form, bool> kind, Action<Form> answer, bool once = true)
        {
            var answered = new System.Collections.Generic.HashSet<Form>(Application.OpenForms.Cast<Form>());
            Timer timer = new Timer() { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible && !answered.Contains(f) && kind(f));
                if (dialog == null)
                    return;
                answered.Add(dialog);
                if (once)
                    timer.Dispose();
                answer(dialog);
            };
            timer.Start();
            return timer;
        }

        /// <summary>A window with a button of that text.</summary>
        private static Func<Form, bool> with(string button)
        {
            return form => find<ButtonBase>(form, b => b.Text.Replace("&", "") == button) != null;
        }

        private static T find<T>(Control parent, Func<T, bool> match) where T : Control
        {
            return parent.Controls.OfType<T>().FirstOrDefault(match) ?? parent.Controls.Cast<Control>().Select(c => find(c, match)).FirstOrDefault(c => c != null);
        }

        /// <summary>Points this thread's CUPS client at a server (null: the default); it keeps the one it first found.</summary>
        [System.Runtime.InteropServices.DllImport("libcups.so.2")]
        private static extern void cupsSetServer(string server);

        /// <summary>
        /// A CUPS scheduler of the test's own on 127.0.0.1 with one printer: Mono prints, to a file too, only where CUPS lists a printer.
        /// </summary>
        private IDisposable printer()
        {
            string root = Directory.CreateDirectory(Path.Combine(m_Dir, "cups")).FullName;
            int port = NetworkFixture.FreePort();
            File.WriteAllText(Path.Combine(root, "cupsd.conf"), "Listen 127.0.0.1:" + port + "\nWebInterface No\nBrowsing No\n" +
                "<Location />\nOrder allow,deny\nAllow all\n</Location>\n<Policy default>\n<Limit All>\nOrder deny,allow\n</Limit>\n</Policy>\n");
            File.WriteAllText(Path.Combine(root, "cups-files.conf"), "ServerRoot " + root + "\nErrorLog stderr\n" + string.Concat(new[] { "RequestRoot", "TempDir", "CacheDir", "StateDir" }
                .Select(key => key + " " + Directory.CreateDirectory(Path.Combine(root, key)).FullName + "\n")));
            IDisposable cupsd = NetworkFixture.Peer("cupsd", "-f -c " + root + "/cupsd.conf -s " + root + "/cups-files.conf", port);
            try
            {
                Assert.Equal(0, NetworkFixture.Run("lpadmin", "-h 127.0.0.1:" + port + " -p Reviewer -E -v file:///dev/null"));
            }
            catch
            {
                cupsd.Dispose();
                throw;
            }
            cupsSetServer("127.0.0.1:" + port);
            return cupsd;
        }

        [Fact]
        public void PrintsToAFilePrintsWithAnnotationsAndPreviewsTheImage()
        {
            using (printer())
            {
                try
                {
                    m_View.withMainForm(new[] { image("printed", 1) }, (form, container) =>
                    {
                        waitForImage(container);
                        var document = (System.Drawing.Printing.PrintDocument)form.GetType().GetField("imagePrintDocument", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                        int pages = 0;
                        document.PrintPage += (sender, e) => pages++;
                        // A preview first: the prints after it still reach the printer (its file here), not the preview.
                        onDialog(dialog => dialog is PrintPreviewDialog, dialog => dialog.Close());
                        call(form, "printPreviewReviewerToolStripMenuItem_Click", form, EventArgs.Empty);
                        foreach (string handler in new[] { "printReviewerToolStripMenuItem_Click", "printWithAnnotationsReviewerToolStripMenuItem_Click" })
                        {
                            string file = Path.Combine(m_Dir, handler + ".ps");
                            // The print dialog's "print to file" is ticked and its OK pressed; Mono then asks for the file's name.
                            onDialog(with("OK"), print =>
                            {
                                find<CheckBox>(print, c => c.Text.Replace("&", "") == "Print to file").Checked = true;
                                find<Button>(print, b => b.Text == "OK").PerformClick();
                            });
                            using (onDialog(with("Save"), save =>
                            {
                                find<ComboBox>(save, c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                                find<Button>(save, b => b.Text.Replace("&", "") == "Save").PerformClick();
                            }, false))
                                call(form, handler, form, EventArgs.Empty);
                            Assert.StartsWith("%!PS", File.ReadAllText(file));
                            // Mono's print dialog wraps the document's print controller in one that asks for the file at each OK: undone.
                            document.PrintController = new System.Drawing.Printing.StandardPrintController();
                        }
                        Assert.Equal(3, pages);
                    });

                }
                finally
                {
                    // Later tests find no printer again: this thread's CUPS client and Mono's list of printers (kept for the process) forget it.
                    cupsSetServer(null);
                    Type unix = typeof(System.Drawing.Printing.PrinterSettings).Assembly.GetType("System.Drawing.Printing.PrintingServicesUnix");
                    ((System.Collections.Hashtable)unix.GetField("installed_printers", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
                    unix.GetField("default_printer", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "");
                }
            }
        }

        [Fact]
        public void CopiesTheImageToTheClipboard()
        {
            m_View.withMainForm(new[] { image("copied", 1) }, (form, container) =>
            {
                waitForImage(container);
                // Mono's X11 clipboard tells that it holds an image, but hands none back to its own process.
                Clipboard.SetText("before");
                call(form, "copyReviewerToolStripMenuItem_Click", form, EventArgs.Empty);
                Assert.True(Clipboard.ContainsImage());
                Clipboard.Clear();   // an image left in Mono's X11 clipboard can bring the test process down later
            });
        }

        /// <summary>One page, 100 by 50 points, its left half black; 268 bytes.</summary>
        private string pdf(string name)
        {
            string path = Path.Combine(m_Dir, name);
            File.WriteAllText(path, "%PDF-1.4\n1 0 obj<</Type/Catalog/Pages 2 0 R>>endobj\n2 0 obj<</Type/Pages/Kids[3 0 R]/Count 1>>endobj\n" +
                "3 0 obj<</Type/Page/Parent 2 0 R/MediaBox[0 0 100 50]/Contents 4 0 R>>endobj\n4 0 obj<</Length 14>>stream\n0 0 50 50 re f\nendstream endobj\n" +
                "trailer<</Root 1 0 R>>\n%%EOF\n\n");   // of even length: DICOM pads OB values to one
            return path;
        }

        [Fact]
        public void ShowsAnEncapsulatedPdfAndViewsAndSavesTheOriginalOfADicomizedOne()
        {
            string report = pdf("report.pdf");
            string encapsulated = dicom("encapsulated", 1, "(0008,0016) UI =EncapsulatedPDFStorage\n(0008,0060) CS [DOC]\n(0008,1030) LO [pdf]\n" +
                "(0042,0012) LO [application/pdf]\n(0042,0011) OB =" + report + "\n");
            // Dicomized as the dicomize wizard's converter does it, with the original embedded.
            string dicomized = dicom("dicomized", 2, "(0008,0016) UI =SecondaryCaptureImageStorage\n(0008,0060) CS [OT]\n(0008,1030) LO [dicomized]\n");
            var header = new Common.Utility.DicomUtility().GetSequenceFromPart10File(dicomized, LorbeRio.Common.Lib.DicomStreams.DicomReadMode.Normal);
            using (var converter = new Common.Conversion.PdfConverter() { EmbedOriginal = true })
            {
                var pages = converter.Convert(report, -1);
                header.TransferSyntax = pages.TransferSyntax;
                header.Add(pages);
            }
            Common.Utility.DicomUtility.WriteSequenceToPart10File(dicomized, header);

            m_View.withMainForm(new[] { encapsulated }, (form, container) =>
            {
                // The encapsulated PDF's page is drawn through the PDF stand-in, centred: dark on the left, light on the right.
                waitForImage(container);
                using (System.Drawing.Bitmap page = container.GetCurrentImageBitmap())
                    Assert.True(page.GetPixel(page.Width / 2 - 10, page.Height / 2).GetBrightness() < 0.5 && page.GetPixel(page.Width / 2 + 10, page.Height / 2).GetBrightness() > 0.5);

                form.SetCurrentArguments(new[] { dicomized });
                Part015ViewTests.waitFor(() => ((Common.IOD.ReviewerInstance)form.GetType().GetField("_currentReviewerInstance", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form))
                    .GetFirst_SOPInstanceUID("").StartsWith("1.2.826.0.1.3680043.2.1143.17.2."));
                // No program opens PDFs here: the original is written, and starting its viewer fails as the code handles it.
                string shown = null;
                onDialog(with("OK"), dialog => { shown = dialog.Text; dialog.Close(); });
                call(form, "viewOriginalFileReviewerToolStripMenuItem_Click", form, EventArgs.Empty);
                Assert.Equal("Error", shown);
                Assert.Equal(File.ReadAllBytes(report), File.ReadAllBytes(filesToDeleteOnExit(form).Last()));

                string saved = Path.Combine(m_Dir, "saved.pdf");
                onDialog(with("Save"), dialog =>
                {
                    find<ComboBox>(dialog, c => c.Text == "report.pdf").Text = saved;
                    find<Button>(dialog, b => b.Text.Replace("&", "") == "Save").PerformClick();
                });
                call(form, "SaveOriginalFileAsReviewerToolStripMenuItem_Click", form, EventArgs.Empty);
                Assert.Equal(File.ReadAllBytes(report), File.ReadAllBytes(saved));
            });
        }

        [Fact]
        public void ShowsTheStructuredReportOfTheStudyOnView()
        {
            string folder = Directory.CreateDirectory(Path.Combine(m_Dir, "study")).FullName;
            File.Move(image("reported", 1), Path.Combine(folder, "image.dcm"));
            string code = "(fffe,e000) -\n(0008,0100) SH [{0}]\n(0008,0102) SH [LN]\n(0008,0104) LO [{1}]\n(fffe,e00d) -\n(fffe,e0dd) -\n";
            File.Move(dicom("report", 1, "(0008,0016) UI =BasicTextSRStorage\n(0008,0060) CS [SR]\n(0008,0023) DA [20240302]\n(0040,a040) CS [CONTAINER]\n" +
                "(0040,a043) SQ\n" + string.Format(code, "11528-7", "Radiology Report") + "(0040,a050) CS [SEPARATE]\n(0040,a491) CS [COMPLETE]\n(0040,a493) CS [UNVERIFIED]\n" +
                "(0040,a730) SQ\n(fffe,e000) -\n(0040,a010) CS [CONTAINS]\n(0040,a040) CS [TEXT]\n(0040,a043) SQ\n" + string.Format(code, "121071", "Finding") +
                "(0040,a160) UT [No fracture.]\n(fffe,e00d) -\n(fffe,e0dd) -\n"), Path.Combine(folder, "report.dcm"));
            m_View.withMainForm(new string[0], (form, container) =>
            {
                // The folder's study, as the study explorer's browse page lists it, selects it and views it.
                Func<object, string, object> field = (o, name) => o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
                var browse = (StudyExplorerContentPages.DirectoryExplorerContentPage)field(field(form, "studyExporerForm"), "browseTabContent");
                ((Crownwood.DotNetMagic.Controls.TabPage)browse.Parent).Selected = true;
                browse.SetDisplayTextPath(folder);
                browse.UpdatePage();
                var found = (DicomSearchResultPanel)field(browse, "mainDicomSearchResultPanel");
                Part015ViewTests.waitFor(() => found.GetStudies().Count == 1 && found.GetStudies()[0].Series.Count == 2);
                ((ReviewerStudyListView)field(found, "studyListView")).Items[0].Selected = true;
                call(browse, "viewReviewerToolStripButton_Click", browse, EventArgs.Empty);
                waitForImage(container);

                call(form, "studyReportsReviewerToolStripButton_Click", form, EventArgs.Empty);
                SRForm report = form.OwnedForms.OfType<SRForm>().Single();
                // The report is made into HTML for the web browser control, which has no engine under Mono here: the window tells which report it shows.
                Assert.Equal(Localization.LocalizationHelper.GetString("Report0Of1", 1, 1), ((ToolStripLabel)field(report, "reportNumberToolStripLabel")).Text);
                report.Close();
            });
        }
    }
}
