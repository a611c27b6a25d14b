using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LorbeRio.Display;
using LorbeRio.Display.Annotations;
using LorbeRio.Display.GraphicTypes;
using Reviewer.Configuration.User;
using Reviewer.Controls;
using Reviewer.Controls.StudyView;
using Reviewer.Controls.StudyView.SeriesView;
using Reviewer.Controls.StudyView.SeriesView.ImageView;
using Xunit;
using static Reviewer.Tests.Part015ViewTests;

namespace Reviewer.Tests
{
    /// <summary>
    /// Part 015, the viewer's tools through the main window's menu and toolbar handlers and the
    /// mouse on the image: windowing, scale, pan, flip and the magnifying glass; regions, Cobb's
    /// angle and the density probe; layouts, navigation, reference lines, overlays and rulers.
    /// The CT images are 64x64 ramps (HU = column * 40 - 1024) with 0.5 mm pixels.
    /// </summary>
    [Collection("LogMsg")]
    public class Part015ViewerToolsTests : IDisposable
    {
        private readonly Part015ViewTests m_View = new Part015ViewTests();

        public Part015ViewerToolsTests()
        {
            // The user's configuration is read again from this test's own folders.
            Configuration.ConfigurationManager.UserConfig = null;
        }

        public void Dispose()
        {
            m_View.Dispose();
            // The closed window's drawing objects are finalized now, not while the next test draws.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>What a private method of the object (or type) returns, or a private field's value.</summary>
        private static object call(object o, string name, params object[] args)
        {
            const BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
            Type type = o as Type ?? o.GetType();
            FieldInfo field = type.GetField(name, flags);
            return field != null ? field.GetValue(o) : type.GetMethod(name, flags).Invoke(o is Type ? null : o, args);
        }

        private static T field<T>(object o, string name) => (T)call(o, name);

        /// <summary>The main window with the files open and the first image shown.</summary>
        private void withImage(string[] files, Action<MainForm, StudyContainer, ImageViewer> job)
        {
            m_View.withMainForm(files, (form, container) =>
            {
                Part015ViewTests.waitFor(() => container.ActiveImageViewer != null && container.ActiveImageViewer.DicomView.Image != null);
                job(form, container, container.ActiveImageViewer);
            });
        }

        /// <summary>The user's own CT modality configuration, as the configuration form saves it.</summary>
        private static void ctConfiguration(string content)
        {
            Directory.CreateDirectory(UserConfiguration.ModalityConfigurationDirectory);
            File.WriteAllText(Path.Combine(UserConfiguration.ModalityConfigurationDirectory, "Reviewer.Modality.CT.config"),
                "<ModalityConfiguration><Modality>CT</Modality>" + content + "<LayoutPreset><Constrain>true</Constrain></LayoutPreset></ModalityConfiguration>");
        }

        /// <summary>A mouse event on the image, as the mouse gives it.</summary>
        private static void mouse(Control view, string what, Point at, MouseButtons button = MouseButtons.Left)
        {
            call(view, what, new MouseEventArgs(button, 1, at.X, at.Y, 0));
            Application.DoEvents();
        }

        /// <summary>A press, a drag in steps and a release of the left button.</summary>
        private static void drag(Control view, Point from, Point to, int steps = 4)
        {
            mouse(view, "OnMouseDown", from);
            for (int i = 1; i <= steps; i++)
                mouse(view, "OnMouseMove", new Point(from.X + (to.X - from.X) * i / steps, from.Y + (to.Y - from.Y) * i / steps));
            mouse(view, "OnMouseUp", to);
        }

        /// <summary>The screen point of an image point.</summary>
        private static Point at(DicomViewGDI view, float x, float y)
        {
            return Point.Round(view.ConvertToScreenCoordinates(new ImagePointF(x, y)).PointF);
        }

        private static Color pixel(DicomViewGDI view, Point p)
        {
            using (Bitmap b = view.GetImageBitmap())
                return b.GetPixel(p.X, p.Y);
        }

        private static List<Annotation> annotations(DicomViewGDI view)
        {
            return field<List<Annotation>>(view.Image, "m_Annotations");
        }

        [Fact]
        public void FirstImageOpensFittedToTheWindow()
        {
            withImage(new[] { (string)call(m_View, "makeCT", "ct") }, (form, container, viewer) =>
            {
                // The shipped Default modality configuration: the image fills the view's shorter side, centred.
                Size client = viewer.DicomView.ClientSize;
                RectangleF bounds = viewer.DicomView.GetImageBounds().Rectangle;
                Assert.Equal(ScaleTypes.Fit, viewer.ImageScaleType);
                Assert.Equal(Math.Min(client.Width, client.Height), Math.Min(bounds.Width, bounds.Height), 0);
                Assert.Equal(client.Width / 2f, bounds.Left + bounds.Width / 2, 0);
            });
        }

        [Fact]
        public void WindowsByModalityPresetAndDragFitsPansFlipsAndMagnifies()
        {
            ctConfiguration("<WindowingPresets><WindowingPreset><WindowCenter>300</WindowCenter><WindowWidth>1000</WindowWidth><BodyPart>Bone</BodyPart></WindowingPreset></WindowingPresets>");
            withImage(new[] { (string)call(m_View, "makeCT", "ct") }, (form, container, viewer) =>
            {
                DicomViewGDI view = viewer.DicomView;
                Point c = at(view, 32, 32);
                Func<int> column35 = () => pixel(view, at(view, 35.5f, 32)).R;   // 376 HU
                Assert.Equal(255, column35());

                // The presets menu lists the file's window, then the modality's presets.
                ToolStripDropDownItem presets = field<ToolStripDropDownItem>(form, "displayWindowingPresetReviewerToolStripDropDownButton");
                Part015ViewTests.waitFor(() => presets.DropDownItems.Cast<ToolStripItem>().Any(i => i.Text == "Bone"));
                Action<ToolStripItem> choose = item => call(form, "displayWindowingPresetReviewerToolStripDropDownButton_DropDownItemClicked", presets, new ToolStripItemClickedEventArgs(item));
                choose(presets.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "Bone"));
                Assert.Equal(300.0, viewer.WindowLevelCenter);
                Assert.Equal(1000.0, viewer.WindowLevelWidth);
                Assert.InRange(column35(), 130, 165);

                // Dragging right widens the window, dragging down raises the level (2 a pixel here).
                click(form, "functionsWindowingReviewerToolStripButton_Click");
                drag(view, c, new Point(c.X + 50, c.Y + 20), 5);
                Assert.Equal(340.0, viewer.WindowLevelCenter);
                Assert.Equal(1100.0, viewer.WindowLevelWidth);
                choose(presets.DropDownItems[0]);
                Assert.Equal(40.0, viewer.WindowLevelCenter);
                Assert.Equal(400.0, viewer.WindowLevelWidth);
                Assert.Equal(255, column35());

                click(form, "scaleOriginalSizeReviewerToolStripButton_Click");
                Assert.Equal(64f, view.GetImageBounds().Rectangle.Width);
                click(form, "scaleFitToWindowReviewerToolStripButton_Click");
                RectangleF fitted = view.GetImageBounds().Rectangle;
                Assert.Equal(view.ClientSize.Height, fitted.Height, 0);

                click(form, "funcitonsMoveReviewerToolStripButton_Click");
                drag(view, c, new Point(c.X + 30, c.Y + 20), 3);
                Assert.Equal(new PointF(fitted.X + 30, fitted.Y + 20), view.GetImageBounds().Rectangle.Location);

                // Flipped, the ramp's dark end is on the right.
                Point left = at(view, 8, 32), right = at(view, 56, 32);
                Assert.True(pixel(view, left).R < pixel(view, right).R);
                click(form, "displayFlipHorizontalReviewerToolStripButton_Click");
                Assert.True(viewer.ImageFlipX);
                Assert.True(pixel(view, left).R > pixel(view, right).R);

                // While pressed, the glass shows what lies d from its centre at d times its zoom.
                click(form, "functionsMagnifyReviewerToolStripButton_Click");
                double zoom = viewer.MagnifyingGlassScale;
                using (Bitmap before = view.GetImageBitmap())
                {
                    mouse(view, "OnMouseDown", c);
                    using (Bitmap glass = view.GetImageBitmap())
                    {
                        int[] offsets = { -90, -60, -30, 30, 60, 90 };
                        Assert.All(offsets, d => Assert.InRange(glass.GetPixel(c.X + d, c.Y).R - before.GetPixel(c.X + (int)Math.Round(d / zoom), c.Y).R, -4, 4));
                        Assert.Contains(offsets, d => Math.Abs(glass.GetPixel(c.X + d, c.Y).R - before.GetPixel(c.X + d, c.Y).R) > 50);
                    }
                    mouse(view, "OnMouseUp", c);
                    Assert.Equal(before.GetPixel(c.X + 60, c.Y), pixel(view, new Point(c.X + 60, c.Y)));
                }
            });
        }

        /// <summary>The measurement text of the one region drawn since the annotations were cleared.</summary>
        private static string measurement(MainForm form, DicomViewGDI view)
        {
            string text = annotations(view).OfType<TextAnnotation>().Single().Text;
            click(form, "functionsAnnotationsClearAllReviewerToolStripMenuItem_Click");
            return text;
        }

        [Fact]
        public void MeasuresRegionsCobbsAngleAndDensity()
        {
            withImage(new[] { (string)call(m_View, "makeCT", "ct") }, (form, container, viewer) =>
            {
                DicomViewGDI view = viewer.DicomView;
                // Columns 22..41 by rows 27..36: 200 pixels of 0.25 mm², -144..616 HU.
                click(form, "functionsAnnotationsRectangleReviewerToolStripMenuItem_Click");
                drag(view, at(view, 22, 27), at(view, 42, 37));
                string[] rectangle = measurement(form, view).Split('\n');
                Assert.Equal(new[] { "Mean 236.0 HU", "StdDev 230.7 HU", "Max 616.0 HU" }, rectangle.Skip(1));
                Assert.Matches("^Area (4[5-9]|5[0-9]|6[0-5])\\.[0-9] mm²$", rectangle[0]);   // 50 mm², give or take an edge row

                // A circle of radius 10 about column 32, and an ellipse of half axes 10 and 5.
                click(form, "functionsAnnotationsCircleReviewerToolStripMenuItem_Click");
                drag(view, at(view, 32, 32), at(view, 42, 32));
                string[] circle = measurement(form, view).Split('\n');
                Assert.InRange(double.Parse(circle[0].Split(' ')[1]), 75, 90);   // 78.5 mm²
                Assert.InRange(double.Parse(circle[1].Split(' ')[1]), 236, 276);
                click(form, "functionsAnnotationElipseReviewerToolStripMenuItem_Click");
                drag(view, at(view, 22.25f, 27.25f), at(view, 41.75f, 36.75f));   // within the corner pixels: its bounds take whole pixels
                Assert.InRange(double.Parse(measurement(form, view).Split('\n')[0].Split(' ')[1]), 37, 45);   // 39.3 mm²

                // A free-form region through the corners of columns and rows 22..42, closed by a double click.
                click(form, "functionsAnnotationsRoiReviewerToolStripMenuItem_Click");
                Point last = at(view, 22, 22);
                foreach (Point corner in new[] { at(view, 22, 22), at(view, 42, 22), at(view, 42, 42), at(view, 22, 42) })
                {
                    for (int i = 0; i <= 4; i++)
                        mouse(view, "OnMouseMove", new Point(last.X + (corner.X - last.X) * i / 4, last.Y + (corner.Y - last.Y) * i / 4), MouseButtons.None);
                    mouse(view, "OnMouseDown", corner);
                    mouse(view, "OnMouseUp", corner);
                    last = corner;
                }
                mouse(view, "OnMouseDoubleClick", last);
                string[] region = measurement(form, view).Split('\n');
                Assert.InRange(double.Parse(region[0].Split(' ')[1]), 110, 135);   // the curve bulges past the 100 mm² square
                Assert.InRange(double.Parse(region[1].Split(' ')[1]), 236, 276);

                // Two lines 30 degrees apart.
                click(form, "functionsAnnotationsCobbsAngleReviewerToolStripMenuItem_Click");
                drag(view, at(view, 10, 20), at(view, 50, 20));
                drag(view, at(view, 10, 40), at(view, 10 + 40 * (float)Math.Cos(Math.PI / 6), 40 - 40 * (float)Math.Sin(Math.PI / 6)));
                Assert.InRange(double.Parse(measurement(form, view)), 29.5, 30.5);

                click(form, "functionsDensityReviewerToolStripButton_Click");
                mouse(view, "OnMouseMove", at(view, 10.5f, 32), MouseButtons.None);
                Assert.Equal("-624 HU", annotations(view).OfType<TextAnnotation>().Single().Text);
            });
        }

        [Fact]
        public void DeleteRemovesEverySelectedAnnotation()
        {
            withImage(new[] { (string)call(m_View, "makeCT", "ct") }, (form, container, viewer) =>
            {
                DicomViewGDI view = viewer.DicomView;
                click(form, "functionsAnnotationsLineReviewerToolStripMenuItem_Click");
                drag(view, at(view, 10, 20), at(view, 50, 20));
                click(form, "functionsSelectorReviewerToolStripButton_Click");
                mouse(view, "OnMouseDown", at(view, 30, 20));
                mouse(view, "OnMouseUp", at(view, 30, 20));
                // The line and its label are selected together; one Delete key removes both.
                Assert.Equal(2, annotations(view).Count(a => a.SelectedFlag > 0));
                call(form, "OnKeyDown", new KeyEventArgs(Keys.Delete));
                Assert.Empty(annotations(view).Where(a => a is MeasuredLineAnnotation || a is TextAnnotation));
            });
        }

        [Fact]
        public void OverlaysShowTheImagesOwnValuesByTheShippedConfiguration()
        {
            withImage(new[] { (string)call(m_View, "makeCT", "ct") }, (form, container, viewer) =>
            {
                Func<string, string[]> lines = corner => field<string>(call(viewer, corner), "_fullyExpandedText").Split('\n');
                Assert.Equal(new[] { "John Doe", "PID015" }, lines("_topLeftOverlay"));
                Assert.Equal(new[] { "20240301", "Head" }, lines("_topRightOverlay"));
                Assert.Equal("Im: 1", lines("_bottomLeftOverlay")[1]);
                Assert.Equal(new[] { "W: 400 L: 40" }, lines("_bottomRightOverlay"));
                // The right-hand text keeps clear of the viewer's right border, which lies over the view's edge.
                Splitter border = field<Splitter>(viewer, "splitterRight");
                Assert.False(field<LorbeRio.Display.Overlays.Overlay>(viewer, "_topRightOverlay").IntersectsWith(
                    new ScreenRectangleF(border.Left - viewer.DicomView.Left, 0, border.Width, viewer.DicomView.Height)));
            });
        }

        /// <summary>A 64x64 CT slice of one study and frame of reference, with its place in it.</summary>
        private void slice(string folder, int series, int number, string orientation, string position)
        {
            string name = "s" + series + "i" + number;
            byte[] pixels = new byte[64 * 64 * 2];
            for (int i = 0; i < 64 * 64; i++)
                BitConverter.GetBytes((ushort)(i % 64 * 40)).CopyTo(pixels, i * 2);
            string raw = Path.Combine(Path.GetDirectoryName(folder), name + ".raw");
            File.WriteAllBytes(raw, pixels);
            string uid = "1.2.826.0.1.3680043.2.1143.17";
            string path = (string)call(m_View, "dump2dcm", name,
                "(0008,0016) UI =CTImageStorage\n(0008,0018) UI [" + uid + "." + series + "." + number + "]\n(0008,0060) CS [CT]\n" +
                "(0010,0020) LO [PID017]\n(0020,000d) UI [" + uid + "]\n(0020,000e) UI [" + uid + "." + series + "]\n(0020,0011) IS [" + series + "]\n" +
                "(0020,0013) IS [" + number + "]\n(0020,0032) DS [" + position + "]\n(0020,0037) DS [" + orientation + "]\n(0020,0052) UI [" + uid + ".9]\n" +
                "(0028,0002) US 1\n(0028,0004) CS [MONOCHROME2]\n(0028,0010) US 64\n(0028,0011) US 64\n(0028,0030) DS [0.5\\0.5]\n" +
                "(0028,0100) US 16\n(0028,0101) US 16\n(0028,0102) US 15\n(0028,0103) US 0\n(0028,1050) DS [40]\n(0028,1051) DS [400]\n" +
                "(0028,1052) DS [-1024]\n(0028,1053) DS [1]\n(7fe0,0010) OW =" + raw + "\n");
            File.Move(path, Path.Combine(folder, name + ".dcm"));
        }

        /// <summary>The rows of the horizontal reference lines drawn on the viewer's image.</summary>
        private static int[] referenceRows(SeriesViewer series)
        {
            return annotations(series.GetAllChildImageViewers()[0].DicomView).OfType<LineAnnotation>().Where(l => l.Name == "ReferenceLines" && l.ImagePoint1.PointF != l.ImagePoint2.PointF)
                .Select(l => (int)l.ImagePoint1.PointF.Y).Distinct().OrderBy(y => y).ToArray();
        }

        [Fact]
        public void LaysOutNavigatesDrawsReferenceLinesAndShowsOverlaysAndRulers()
        {
            // Three axial slices 5 mm apart (series 1) and one coronal image (series 2) through them.
            string folder = Directory.CreateDirectory(Path.Combine(field<string>(m_View, "m_Dir"), "planes")).FullName;
            for (int i = 1; i <= 3; i++)
                slice(folder, 1, i, "1\\0\\0\\0\\1\\0", "-16\\-16\\" + (i * 5 - 10));
            slice(folder, 2, 1, "1\\0\\0\\0\\0\\-1", "-16\\0\\16");
            ctConfiguration("<OverlayConfig><TopLeftLines><string>{0x00100020}</string></TopLeftLines></OverlayConfig>");
            m_View.withMainForm(new string[0], (form, container) =>
            {
                // The study as the explorer's folder page reads it, opened as its open button does.
                StudyExplorerForm explorer = field<StudyExplorerForm>(form, "studyExporerForm");
                var browse = field<StudyExplorerContentPages.DirectoryExplorerContentPage>(explorer, "browseTabContent");
                browse.SetDisplayTextPath(folder);
                browse.UpdatePage();
                DicomSearchResultPanel found = field<DicomSearchResultPanel>(browse, "mainDicomSearchResultPanel");
                Part015ViewTests.waitFor(() => found.GetStudies().Count == 1);
                form.LoadSelectionResult(new UserSelectionResult { StudyCollection = found.GetStudies() });
                Part015ViewTests.waitFor(() => container.ActiveImageViewer != null && container.ActiveImageViewer.DicomView.Image != null);
                Func<int> image = () => container.ActiveSeriesViewer.GetAllChildImageViewers()[0].ImageNumber;

                click(form, "displayLayout1x2ReviewerToolStripMenuItem_Click");
                ImageViewer[] two = container.ActiveSeriesViewer.GetAllChildImageViewers();
                Assert.Equal(new[] { 0, 1 }, two.Select(v => v.ImageNumber));
                Assert.True(two[1].Left > two[0].Left && two[1].Top == two[0].Top);
                click(form, "displayLayout2x1ReviewerToolStripMenuItem_Click");
                two = container.ActiveSeriesViewer.GetAllChildImageViewers();
                Assert.True(two.Length == 2 && two[1].Top > two[0].Top && two[1].Left == two[0].Left);
                click(form, "displayLayout1x1ReviewerToolStripMenuItem_Click");

                click(form, "navigationLastImageReviewerToolStripButton_Click");
                Assert.Equal(2, image());
                click(form, "navigationPrevImageReviewerToolStripButton_Click");
                Assert.Equal(1, image());
                click(form, "navigationFirstImageReviewerToolStripButton_Click");
                Assert.Equal(0, image());
                click(form, "navigationNextImageReviewerToolStripButton_Click");
                click(form, "navigationPrevImageReviewerToolStripButton_Click");
                Assert.Equal(0, image());

                // Both series side by side, then one above the other; lines on the coronal image
                // where the axial slices (z -5, 0, 5) cross it (rows 42, 32, 22).
                click(form, "studyLayout2x1ReviewerToolStripMenuItem_Click");
                SeriesViewer[] series = container.ActiveStudyViewer.GetAllChildSeriesViewers();
                Assert.True(series.Length == 2 && series[1].Top > series[0].Top);
                click(form, "studyLayout1x2ReviewerToolStripenuItem_Click");
                series = container.ActiveStudyViewer.GetAllChildSeriesViewers();
                Assert.True(series.Length == 2 && series[1].Left > series[0].Left);
                Assert.Equal(new[] { "1", "2" }, series.Select(s => s.ReviewerSeries.SeriesInstanceUID.ToString().Split('.').Last()));
                Part015ViewTests.waitFor(() => series[1].GetAllChildImageViewers()[0].DicomView.Image != null);
                click(form, "studyRefLinesAllReviewerToolStripMenuItem_Click");
                Assert.Equal(new[] { 22, 32, 42 }, referenceRows(series[1]));
                click(form, "studyRefLinesSelectedReviewerToolStripMenuItem_Click");
                Assert.Equal(new[] { 42 }, referenceRows(series[1]));
                click(form, "studyRefLinesRangeReviewerToolStripMenuItem_Click");
                Assert.Equal(new[] { 22, 42 }, referenceRows(series[1]));
                click(form, "studyRefLinesNoneReviewerToolStripMenuItem_Click");
                Assert.Empty(referenceRows(series[1]));
                Assert.Empty(referenceRows(series[0]));

                click(form, "studyLayout1x1ReviewerToolStripMenuItem_Click");
                click(form, "navigationNextSeriesCycleReviewerToolStripButton_Click");
                Part015ViewTests.waitFor(() => container.ActiveSeriesViewer.ReviewerSeries.SeriesInstanceUID.ToString().EndsWith(".2"));
                click(form, "navigationPrevSeriesCycleReviewerToolStripButton_Click");
                Part015ViewTests.waitFor(() => container.ActiveSeriesViewer.ReviewerSeries.SeriesInstanceUID.ToString().EndsWith(".1"));

                // The modality's overlay text (the patient ID, top left) and the rulers go off and on again.
                DicomViewGDI view = container.ActiveImageViewer.DicomView;
                Part015ViewTests.waitFor(() => view.Image != null);
                Func<Rectangle, int> lit = area =>
                {
                    using (Bitmap b = view.GetImageBitmap())
                        return Enumerable.Range(area.Left, area.Width).Sum(x => Enumerable.Range(area.Top, area.Height).Count(y => b.GetPixel(x, y).GetBrightness() > 0.2));
                };
                Rectangle topLeft = new Rectangle(0, 0, 60, 20), rightStrip = new Rectangle(view.ClientSize.Width - 40, 0, 40, view.ClientSize.Height);
                Assert.True(lit(topLeft) > 20 && lit(rightStrip) > 50);
                // The orientation letter of the axial image's top (anterior) stands over the view's middle.
                var anterior = field<LorbeRio.Display.Overlays.Overlay>(container.ActiveImageViewer, "_topLateralityOverlay");
                RectangleF letter = field<ScreenRectangleF>(anterior, "m_DrawnArea").RectangleF;
                Assert.InRange(letter.Left + letter.Width / 2 - view.ClientSize.Width / 2f, -2, 2);
                click(form, "displayOverlaysReviewerToolStripButton_Click");
                click(form, "displayRulersReviewerToolStripButton_Click");
                Assert.Equal(OverlayDisplayModes.Off, container.ActiveImageViewer.OverlayDisplayMode);
                Assert.Equal(0, lit(topLeft) + lit(rightStrip));
                click(form, "displayOverlaysReviewerToolStripButton_Click");
                click(form, "displayRulersReviewerToolStripButton_Click");
                Assert.True(lit(topLeft) > 20 && lit(rightStrip) > 50);

                // The next series joins the view beside the active one.
                click(form, "navigationNextSeriesReviewerToolStripButton_Click");
                Assert.Equal(2, container.ActiveStudyViewer.GetAllChildSeriesViewers().Length);
            });
        }
    }
}
