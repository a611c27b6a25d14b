using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Display;
using LorbeRio.Display.Annotations;
using LorbeRio.Display.GraphicTypes;
using LorbeRio.Display.Images;
using LorbeRio.Display.LUT;
using LorbeRio.Display.Overlays;
using LorbeRio.Display.ThumbnailControl;
using LorbeRio.Display.Utilities;
using Xunit;

namespace Reviewer.Tests
{
    [Collection("LogMsg")]
    public class Part012DisplayTests : IDisposable
    {
        private static readonly System.Collections.Generic.List<DicomImage> s_Images = new System.Collections.Generic.List<DicomImage>();

        public Part012DisplayTests()
        {
            Part007Global.Start();
        }

        /// <summary>
        /// Disposing an image deletes the temporary file its frames are mapped from.
        /// </summary>
        public void Dispose()
        {
            foreach (DicomImage image in s_Images)
                image.Dispose();
            s_Images.Clear();
        }

        /// <summary>
        /// The image loaded the way the frame cache loads it: appended to a series, then Load.
        /// </summary>
        private static DicomImage Loaded(Sequence ds, DicomImageSeries series = null)
        {
            DicomImage image = (series ?? new DicomImageSeries()).AppendImage(ds);
            s_Images.Add(image);
            Assert.True(image.Load(), image.ImageErrorReason);
            Assert.Null(image.Frames[0].FrameErrorReason);
            return image;
        }

        private static Color[,] Render(DicomImage image, params LUTModifier[] luts)
        {
            Bitmap bitmap = null;
            image.CreateWindowsBitmap(ref bitmap, 0, new Size(image.ImageCols, image.ImageRows),
                new Size(image.ImageCols, image.ImageRows), new Rectangle(0, 0, image.ImageCols, image.ImageRows),
                new LorbeRio.Display.CLib.ImageRotateFlipArray(), luts);
            using (bitmap)
                return PixelDataSets.Pixels(bitmap);
        }

        private static void AssertGrey(int expected, Color actual, int tolerance = 2)
        {
            Assert.True(Math.Abs(expected - actual.R) <= tolerance && actual.R == actual.G && actual.G == actual.B,
                string.Format("expected grey {0}, got {1}", expected, actual));
        }

        private static LUTModifierVOI Window(double center, double width)
        {
            return new LUTModifierVOI("", "LINEAR", center, width);
        }

        [Fact]
        public void Monochrome2SixteenBitRendersThroughTheWindow()
        {
            DicomImage image = Loaded(PixelDataSets.Image("MONOCHROME2", 1, 3, 16, 16, 1, PixelDataSets.Words(100, 500, 900)));
            Color[,] pixels = Render(image, Window(500, 400));

            AssertGrey(0, pixels[0, 0]);
            AssertGrey(128, pixels[0, 1]);
            AssertGrey(255, pixels[0, 2]);
        }

        [Fact]
        public void Monochrome1EightBitShowsLowValuesWhite()
        {
            DicomImage image = Loaded(PixelDataSets.Image("MONOCHROME1", 1, 2, 8, 8, 1, new byte[] { 0, 255 }));
            Color[,] pixels = Render(image, Window(128, 256));

            AssertGrey(255, pixels[0, 0]);
            AssertGrey(0, pixels[0, 1]);
        }

        [Fact]
        public void OneBitImageShowsSetBitsWhite()
        {
            // Eight pixels in one byte, the first pixel in the top bit.
            DicomImage image = Loaded(PixelDataSets.Image("MONOCHROME2", 1, 8, 1, 1, 1, new byte[] { 0x80, 0 }));
            Color[,] pixels = Render(image, image.VOILutDefault);

            AssertGrey(255, pixels[0, 0]);
            AssertGrey(0, pixels[0, 1]);
        }

        [Fact]
        public void OneBitImageReportsItsPixelValuesAndHistogram()
        {
            DicomImage image = Loaded(PixelDataSets.Image("MONOCHROME2", 1, 8, 1, 1, 1, new byte[] { 0x80, 0 }));

            Assert.Equal(1, image.GetPixelValue(new ImagePointF(0, 0))[0]);
            Assert.Equal(0, image.GetPixelValue(new ImagePointF(1, 0))[0]);
            Assert.Equal(new[] { 1, 0, 0 }, image.GetPixelValues(out int samples, new Rectangle(0, 0, 3, 1)));
            int[] histogram;
            int first;
            image.ComputeHistogram(0, out histogram, out first);
            Assert.Equal(new[] { 7, 1 }, histogram);
        }

        [Fact]
        public void SignedImageWindowsInTheUnitsOfItsRescale()
        {
            Sequence ds = PixelDataSets.Image("MONOCHROME2", 1, 3, 16, 16, 1, PixelDataSets.Words(0, 500, 1000), pixelRepresentation: 1);
            ds.Add(new DS((DicomTag)0x00281052u, "-1000"));
            ds.Add(new DS((DicomTag)0x00281053u, "2"));
            ds.Add(new LO((DicomTag)0x00281054u, "HU"));
            DicomImage image = Loaded(ds);

            Assert.Equal(PixelUnits.HU, image.GetPixelUnits());
            Assert.Equal(0, image.GetPixelValue(new ImagePointF(1, 0))[0]);
            // Raw 0, 500, 1000 are -1000, 0 and 1000 HU: a window of 0 +- 100 HU.
            Color[,] pixels = Render(image, Window(0, 200));
            AssertGrey(0, pixels[0, 0]);
            AssertGrey(128, pixels[0, 1]);
            AssertGrey(255, pixels[0, 2]);

            // Inverted, the window turns over.
            pixels = Render(image, Window(0, 200), new LUTModifierInvertPixels());
            AssertGrey(255, pixels[0, 0]);
            AssertGrey(0, pixels[0, 2]);
        }

        [Fact]
        public void ModalityLutSequenceMapsTheStoredValues()
        {
            Sequence ds = PixelDataSets.Image("MONOCHROME2", 1, 4, 16, 12, 1, PixelDataSets.Words(0, 1, 2, 3));
            SQ sequence = new SQ((DicomTag)0x00283000u);
            Sequence item = sequence.AddItem();
            US descriptor = new US((DicomTag)0x00283002u);
            descriptor.Count = 3;
            descriptor[0] = 4;
            descriptor[1] = 0;
            descriptor[2] = 16;
            item.Add(descriptor);
            item.Add(new LO((DicomTag)0x00283004u, "OD"));
            US data = new US((DicomTag)0x00283006u);
            data.Count = 4;
            for (int i = 0; i < 4; i++)
                data[i] = (ushort)(100 * (i + 1));
            item.Add(data);
            ds.Add(sequence);
            DicomImage image = Loaded(ds);

            Assert.Equal(PixelUnits.OD, image.GetPixelUnits());
            Assert.Equal(300, image.GetPixelValue(new ImagePointF(2, 0))[0]);
        }

        [Fact]
        public void PlanarRgbImageRendersItsColours()
        {
            DicomImage image = Loaded(PixelDataSets.Image("RGB", 1, 2, 8, 8, 3, new byte[] { 255, 10, 0, 20, 0, 200 }, planar: 1));
            Color[,] pixels = Render(image, Window(128, 256));

            Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), pixels[0, 0].ToArgb());
            Assert.Equal(Color.FromArgb(10, 20, 200).ToArgb(), pixels[0, 1].ToArgb());
        }

        [Fact]
        public void PaletteImageRendersThroughItsPalette()
        {
            // Large enough to reach the frame in more than one write.
            byte[] indices = new byte[128 * 128];
            for (int i = 0; i < indices.Length; i++)
                indices[i] = (byte)(i / 128 % 4);
            DicomImage image = Loaded(Part013DisplayCLibTests.PaletteImage(128, indices));
            Color[,] pixels = Render(image, Window(128, 256));

            Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), pixels[0, 0].ToArgb());
            Assert.Equal(Color.FromArgb(0, 0, 255).ToArgb(), pixels[2, 5].ToArgb());
            Assert.Equal(Color.FromArgb(128, 128, 128).ToArgb(), pixels[127, 127].ToArgb());
        }

        [Fact]
        public void SixteenBitPaletteImageRendersWhole()
        {
            // 16-bit indices on 256 rows reach the frame in more than one write.
            int[] indices = new int[256 * 256];
            for (int i = 0; i < indices.Length; i++)
                indices[i] = i / 256 % 4;
            DicomImage image = Loaded(Part013DisplayCLibTests.PaletteImage(256, PixelDataSets.Words(indices), 16));
            Color[,] pixels = Render(image, Window(128, 256));

            Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), pixels[0, 0].ToArgb());
            Assert.Equal(Color.FromArgb(0, 0, 255).ToArgb(), pixels[130, 7].ToArgb());
            Assert.Equal(Color.FromArgb(128, 128, 128).ToArgb(), pixels[255, 255].ToArgb());
        }

        [Fact]
        public void YbrImagesRenderAsRgb()
        {
            Color[,] full = Render(Loaded(PixelDataSets.Image("YBR_FULL", 1, 2, 8, 8, 3, new byte[] { 90, 128, 128, 90, 128, 128 })), Window(128, 256));
            Color[,] full422 = Render(Loaded(PixelDataSets.Image("YBR_FULL_422", 1, 2, 8, 8, 3, new byte[] { 40, 200, 128, 128 })), Window(128, 256));
            Color[,] partial = Render(Loaded(PixelDataSets.Image("YBR_PARTIAL_422", 1, 2, 8, 8, 3, new byte[] { 16, 235, 128, 128 })), Window(128, 256));

            AssertGrey(90, full[0, 0]);
            AssertGrey(40, full422[0, 0]);
            AssertGrey(200, full422[0, 1]);
            AssertGrey(0, partial[0, 0]);
            AssertGrey(255, partial[0, 1]);
        }

        [Fact]
        public void BitmapBecomesThePixelDataOfADataSet()
        {
            using (Bitmap bitmap = new Bitmap(2, 1, PixelFormat.Format24bppRgb))
            {
                bitmap.SetPixel(0, 0, Color.FromArgb(250, 10, 20));
                bitmap.SetPixel(1, 0, Color.FromArgb(5, 6, 200));
                Sequence ds = new Sequence(new LorbeRio.Common.Lib.CTransferSyntax("1.2.840.10008.1.2.1"));
                BitmapUtilities.CopyBitmapToSequence(bitmap, 0, ref ds);

                Assert.Equal(new byte[] { 250, 10, 20, 5, 6, 200 }, PixelDataSets.PixelBytes(ds));
                Assert.Equal("RGB", PixelDataSets.Module(ds).GetFirst_PhotometricInterpretation());
                Color[,] pixels = Render(Loaded(ds), Window(128, 256));
                Color shown = pixels[0, 1];
                Assert.True(Math.Abs(shown.R - 5) <= 1 && Math.Abs(shown.G - 6) <= 1 && Math.Abs(shown.B - 200) <= 1, shown.ToString());
            }
        }

        [Fact]
        public void LinearWindowClampsOutsideAndRisesInside()
        {
            LUTValues lut = new LUTValues(0, 255);
            lut.Modify(new LUTModifierLinear(100, 51));

            Assert.Equal(0, lut.Lookup(50));
            Assert.Equal(255, lut.Lookup(200));
            Assert.InRange(lut.Lookup(100), 120, 135);
            Assert.True(lut.Lookup(90) < lut.Lookup(110));
        }

        [Fact]
        public void SigmoidWindowIsHalfwayAtItsCentre()
        {
            LUTModifierVOI voi = new LUTModifierVOI("", "SIGMOID", 100, 50);
            LUTValues lut = new LUTValues(0, 255);
            lut.Modify(voi);

            Assert.Equal(LUTModifierVOI.VoiTypes.Sigmoid, voi.VoiType);
            Assert.Equal(127, lut.Lookup(100));
            Assert.True(lut.Lookup(0) < 10 && lut.Lookup(255) > 245);
            Assert.IsType<LUTModifierVOI>(voi.Clone());
        }

        [Fact]
        public void ThumbnailIsTheImageFittedToTheRequestedSize()
        {
            Sequence ds = PixelDataSets.Image("MONOCHROME2", 2, 4, 8, 8, 1, new byte[] { 0, 0, 255, 255, 0, 0, 255, 255 });
            ds.Add(new DS((DicomTag)0x00281050u, "128"));
            ds.Add(new DS((DicomTag)0x00281051u, "256"));
            using (ThumbnailItemDicomImage thumbnail = new ThumbnailItemDicomImage(ds, new Size(8, 8)))
            {
                Assert.Equal(new Size(8, 4), thumbnail.Image.Size);
                AssertGrey(0, thumbnail.Image.GetPixel(0, 2));
                AssertGrey(255, thumbnail.Image.GetPixel(7, 2));
            }
        }

        /// <summary>
        /// A view in a shown form, 200 by 100, showing a 4 by 2 image: the left half black, the
        /// right half white but for its top right pixel (grey 100).
        /// </summary>
        private sealed class ShownView : IDisposable
        {
            public readonly Form Form = new Form { ClientSize = new Size(200, 100), FormBorderStyle = FormBorderStyle.None };
            public readonly DicomViewGDI View = new DicomViewGDI(new DicomImageSeries()) { Dock = DockStyle.Fill };
            public readonly DicomImage Image;

            public ShownView()
            {
                Image = Loaded(PixelDataSets.Image("MONOCHROME2", 2, 4, 8, 8, 1, new byte[] { 0, 0, 255, 100, 0, 0, 255, 255 }));
                Form.Controls.Add(View);
                Form.Show();
                Application.DoEvents();
                View.Load(Image, Image.Frames[0], true);
                View.SetPresetWindowing(Window(128, 256));
                View.SetImageScale(0.0);
            }

            /// <summary>
            /// What a paint of the view draws.
            /// </summary>
            public Bitmap Paint()
            {
                Bitmap bitmap = new Bitmap(View.Width, View.Height);
                View.DrawToBitmap(bitmap, new Rectangle(Point.Empty, View.Size));
                return bitmap;
            }

            public void Dispose()
            {
                Form.Dispose();
                Image.Dispose();
            }
        }

        [Fact]
        public void ViewShowsTheImageFittedAndCentred()
        {
            using (ShownView shown = new ShownView())
            using (Bitmap painted = shown.Paint())
            {
                Assert.True(shown.View.FitToWindow);
                Assert.Equal(50.0, shown.View.GetImageScale());
                Assert.Equal(new Rectangle(0, 0, 200, 100), shown.View.GetImageBounds().Rectangle);
                AssertGrey(0, painted.GetPixel(25, 50));
                AssertGrey(255, painted.GetPixel(125, 75));
                AssertGrey(100, painted.GetPixel(190, 10), 4);
            }
        }

        [Fact]
        public void ZoomPanAndCoordinatesAgree()
        {
            using (ShownView shown = new ShownView())
            {
                DicomViewGDI view = shown.View;
                Assert.Equal(20.0, view.SetImageScale(1000));
                Assert.Equal(10.0, view.SetImageScale(10));
                // Centred: 40 by 20 in the middle of 200 by 100.
                Assert.Equal(new Rectangle(80, 40, 40, 20), view.GetImageBounds().Rectangle);
                ImagePointF imagePoint = view.ConvertToImageCoordinates(new ScreenPointF(95, 45));
                Assert.Equal(1.5f, imagePoint.X, 3);
                Assert.Equal(0.5f, imagePoint.Y, 3);

                view.SetImageCentered(false);
                view.SetImageLocation(new ScreenPoint(0, 0));
                Assert.Equal(new Rectangle(0, 0, 40, 20), view.GetImageBounds().Rectangle);
                using (Bitmap painted = shown.Paint())
                {
                    AssertGrey(0, painted.GetPixel(5, 5));
                    AssertGrey(100, painted.GetPixel(35, 3), 4);
                    AssertGrey(0, painted.GetPixel(100, 50));
                }
                int value;
                Assert.True(view.GetPixelValueAtScreenPosition(new ScreenPointF(33, 3), out value));
                Assert.Equal(100, value);
            }
        }

        [Fact]
        public void RotationAndFlipMoveThePixels()
        {
            using (ShownView shown = new ShownView())
            {
                DicomViewGDI view = shown.View;
                // A quarter turn: 2 by 4 fitted to 100 high is 50 by 100, centred.
                view.SetImageRotation(90);
                Assert.Equal(new Rectangle(75, 0, 50, 100), view.GetImageBounds().Rectangle);
                using (Bitmap painted = shown.Paint())
                {
                    // The grey top right pixel is now at the bottom right.
                    AssertGrey(100, painted.GetPixel(115, 90), 4);
                    AssertGrey(0, painted.GetPixel(115, 10));
                }
                ScreenPointF screen = view.ConvertToScreenCoordinates(new ImagePointF(3.5, 0.5));
                Assert.Equal(112.5f, screen.X, 3);
                Assert.Equal(87.5f, screen.Y, 3);

                view.SetImageRotation(-90);
                view.SetImageFlipX();
                using (Bitmap painted = shown.Paint())
                {
                    AssertGrey(100, painted.GetPixel(10, 10), 4);
                    AssertGrey(0, painted.GetPixel(190, 90));
                }
            }
        }

        [Fact]
        public void WindowLevelAndInvertChangeTheShownPixels()
        {
            using (ShownView shown = new ShownView())
            {
                DicomViewGDI view = shown.View;
                view.StartWindowLevelMode();
                view.SetWindowLevel(50, 100);
                double center, width;
                view.GetWindowLevel(out center, out width);
                Assert.Equal(50, center);
                Assert.Equal(100, width);
                using (Bitmap painted = shown.Paint())
                    AssertGrey(255, painted.GetPixel(190, 10));
                view.EndWindowLevelMode();

                view.SetImageInvert(true);
                using (Bitmap painted = shown.Paint())
                {
                    AssertGrey(255, painted.GetPixel(25, 50));
                    AssertGrey(0, painted.GetPixel(125, 75));
                }
            }
        }

        [Fact]
        public void ExplicitVoiPresetsShowTheirOwnTables()
        {
            using (ShownView shown = new ShownView())
            {
                // Two 8 bit tables over the same range: identity, then inverted.
                foreach (int black in new[] { 0, 255 })
                {
                    US descriptor = new US((DicomTag)0x00283002u);
                    descriptor.Count = 3;
                    descriptor[0] = 256;
                    descriptor[2] = 8;
                    US data = new US((DicomTag)0x00283006u);
                    data.Count = 256;
                    for (int i = 0; i < 256; i++)
                        data[i] = (ushort)Math.Abs(black - i);
                    shown.View.SetPresetWindowing(new LUTModifierVOI("", descriptor, data));
                    using (Bitmap painted = shown.Paint())
                        AssertGrey(black, painted.GetPixel(25, 50));
                }
            }
        }

        [Fact]
        public void LineAnnotationIsDrawnHitAndDragged()
        {
            using (ShownView shown = new ShownView())
            {
                DicomViewGDI view = shown.View;
                LineAnnotation line = new LineAnnotation("line");
                line.SetForeColor(view, Color.Red);
                line.SetImagePosition(view, new ImagePointF(0.5, 1.0), new ImagePointF(1.5, 1.0));
                view.AddAnnotation(line);

                using (Bitmap painted = shown.Paint())
                    Assert.True(painted.GetPixel(50, 50).R > 200 && painted.GetPixel(50, 50).G < 100);

                ScreenPointF onLine = new ScreenPointF(50, 50);
                Assert.Same(line, view.FindSelectableObject(onLine));
                Assert.Null(view.FindSelectableObject(new ScreenPointF(150, 10)));

                Assert.Equal(MouseHit.HitInside, line.Select(view, onLine));
                line.StartDrag(view, onLine);
                line.Drag(view, new ScreenPointF(100, 50));
                line.DoneDrag(view, new ScreenPointF(100, 50));
                Assert.Equal(1.5f, line.ImagePoint1.X, 3);
                Assert.Equal(2.5f, line.ImagePoint2.X, 3);

                view.ClearAnnotations();
                Assert.Null(view.FindSelectableObject(new ScreenPointF(125, 50)));
            }
        }

        private static bool RedAt(Bitmap painted, int x, int y)
        {
            return CountColour(painted, new Rectangle(x - 2, y - 2, 5, 5), c => c.R > 150 && c.G < 80 && c.B < 80) > 0;
        }

        [Fact]
        public void ShapeAnnotationsAreMeasuredHitAndMoved()
        {
            using (ShownView shown = new ShownView())
            {
                DicomViewGDI view = shown.View;
                CircleAnnotation circle = new CircleAnnotation("circle");
                circle.SetForeColor(view, Color.Red);
                circle.SetCenter(view, new ScreenPointF(100, 50));
                circle.SetRadius(view, new ScreenPointF(140, 50));
                view.AddAnnotation(circle);
                Assert.True(circle.Complete(view));
                using (Bitmap painted = shown.Paint())
                    Assert.True(RedAt(painted, 140, 50) && RedAt(painted, 60, 50) && !RedAt(painted, 100, 50));

                // Grabbed on the outline, away from the handles, the circle moves with the mouse.
                ScreenPointF onCircle = new ScreenPointF(100 + 40 * Math.Cos(0.4), 50 - 40 * Math.Sin(0.4));
                Assert.Same(circle, view.FindSelectableObject(onCircle));
                circle.Select(view, onCircle);
                Assert.Equal(MouseHit.HitInside, circle.StartDrag(view, onCircle));
                circle.Drag(view, new ScreenPointF(onCircle.X - 30, onCircle.Y));
                circle.DoneDrag(view, new ScreenPointF(onCircle.X - 30, onCircle.Y));
                circle.Unselect(view);
                using (Bitmap painted = shown.Paint())
                    Assert.True(RedAt(painted, 110, 50) && RedAt(painted, 30, 50) && !RedAt(painted, 140, 50));
                view.RemoveAnnotation(circle);
                view.RemoveAnnotation("circle.Text");

                RectangleAnnotation rectangle = new RectangleAnnotation("rectangle");
                rectangle.SetForeColor(view, Color.Red);
                rectangle.SetScreenPositionPoint1(view, new ScreenPointF(50, 25));
                rectangle.SetScreenPositionPoint2(view, new ScreenPointF(150, 75));
                view.AddAnnotation(rectangle);
                Assert.True(rectangle.Complete(view));
                ScreenPointF onEdge = new ScreenPointF(75, 25);
                Assert.Same(rectangle, view.FindSelectableObject(onEdge));
                rectangle.Select(view, onEdge);
                // A side handle resizes: the right edge goes from 150 to 175.
                Assert.Equal(MouseHit.HitRight, rectangle.StartDrag(view, new ScreenPointF(150, 50)));
                rectangle.Drag(view, new ScreenPointF(175, 50));
                rectangle.DoneDrag(view, new ScreenPointF(175, 50));
                rectangle.Unselect(view);
                Assert.Equal(3.5f, rectangle.BoundingRect.Right, 3);
                Assert.Equal(1.0f, rectangle.BoundingRect.Left, 3);
                view.RemoveAnnotation(rectangle);
                view.RemoveAnnotation("rectangle.Text");

                CobbsAngleAnnotation cobb = new CobbsAngleAnnotation("cobb");
                cobb.CreateLine1();
                cobb.SetScreenPositionLine1Point1(view, new ScreenPointF(20, 20));
                cobb.SetScreenPositionLine1Point2(view, new ScreenPointF(80, 20));
                view.AddAnnotation(cobb);
                cobb.CreateLine2();
                cobb.SetScreenPositionLine2Point1(view, new ScreenPointF(120, 80));
                cobb.SetScreenPositionLine2Point2(view, new ScreenPointF(180, 20));
                cobb.InitialTextLabelPlacement(view);
                ScreenPointF onLine1 = new ScreenPointF(50, 20);
                Assert.Same(cobb, view.FindSelectableObject(onLine1));
                cobb.Select(view, onLine1);
                Assert.Equal((int)HandleHitTestResult.FillGroup, cobb.StartDrag(view, onLine1));
                Assert.Equal((int)HandleHitTestResult.Line1Point2, cobb.IsMouseOver(view, new ScreenPointF(80, 20)));
            }
        }

        [Fact]
        public void OverlaysDrawHideAndMagnify()
        {
            using (ShownView shown = new ShownView())
            {
                DicomViewGDI view = shown.View;
                StaticTextOverlay text = new StaticTextOverlay(view, "text", "XXXX");
                text.SetAlignment(ContentAlignment.TopLeft);
                text.SetTextColor(Color.Yellow);
                view.AddOverlay(text);
                using (Bitmap painted = shown.Paint())
                    Assert.True(CountColour(painted, new Rectangle(0, 0, 60, 20), c => c.R > 150 && c.G > 150 && c.B < 100) > 0);

                view.SetOverlayVisible("text", false);
                using (Bitmap painted = shown.Paint())
                    Assert.Equal(0, CountColour(painted, new Rectangle(0, 0, 60, 20), c => c.R > 150 && c.G > 150 && c.B < 100));
                view.RemoveOverlay("text");

                // Under a lens of zoom 2 at the grey pixel, grey fills the lens around its centre.
                view.SetMagnifyZoom(2);
                view.StartMagnifyingGlass();
                view.MagnifyAt(new ScreenPointF(187, 12));
                using (Bitmap painted = shown.Paint())
                    AssertGrey(100, painted.GetPixel(160, 12), 4);
                view.MagnifyHide();
                view.EndMagnifyingGlass();
            }
        }

        [Fact]
        public void OrientationLetterFollowsTheRotation()
        {
            using (ShownView shown = new ShownView())
            {
                DicomViewGDI view = shown.View;
                OrientationOverlay top = new OrientationOverlay(view, "Laterality.Top", "A", 0);
                view.AddOverlay(top);
                Assert.True(top.IntersectsWith(new ScreenRectangleF(90, 0, 20, 10)));

                view.SetImageRotation(90);
                Assert.False(top.IntersectsWith(new ScreenRectangleF(90, 0, 20, 10)));
                Assert.True(top.IntersectsWith(new ScreenRectangleF(190, 45, 10, 10)));
            }
        }

        [Fact]
        public void CineDrawsEachFrameThroughTheBuffer()
        {
            Sequence ds = PixelDataSets.Image("MONOCHROME2", 2, 4, 8, 8, 1, new byte[] { 10, 10, 10, 10, 10, 10, 10, 10, 240, 240, 240, 240, 240, 240, 240, 240 });
            ds.Add(new IS(DicomTag.NumberOfFrames, "2"));
            using (ShownView shown = new ShownView())
            using (DicomImage image = Loaded(ds))
            using (Bitmap screen = new Bitmap(200, 100))
            using (Graphics g = Graphics.FromImage(screen))
            {
                DicomViewGDI view = shown.View;
                Assert.Equal(2, image.Frames.Count);
                view.Load(image, image.Frames[0], true);
                view.SetPresetWindowing(Window(128, 256));
                view.CineMode = true;

                view.DrawToBuffer();
                view.RenderBuffer(g);
                AssertGrey(10, screen.GetPixel(100, 50));

                // The next frame, with the view as it was.
                view.Load(image, image.Frames[1], false);
                view.DrawToBuffer();
                view.RenderBuffer(g);
                AssertGrey(240, screen.GetPixel(100, 50));
                Assert.Same(image.Frames[1], view.ImageFrame);
                view.CineMode = false;
            }
        }

        [Fact]
        public void RulerShowsCentimetresOfThePixelSpacing()
        {
            using (ShownView shown = new ShownView())
            {
                DicomViewGDI view = shown.View;
                RulerOverlay ruler = new RulerOverlay(view, "Ruler.Bottom", RulerOverlay.Alignments.Bottom);
                ruler.SetLineColor(Color.Lime);
                view.AddOverlay(ruler);
                using (Bitmap painted = shown.Paint())
                    Assert.Equal(0, CountColour(painted, new Rectangle(0, 60, 200, 40), c => c.G > 200 && c.R < 50));

                // 5 mm pixels at 50 screen pixels each: 10 screen pixels a millimetre, 1 cm is 100.
                DS spacing = shown.Image.ImagePlane.PixelSpacing;
                spacing.Count = 2;
                spacing.SetDoubleValue(0, 5);
                spacing.SetDoubleValue(1, 5);
                using (Bitmap painted = shown.Paint())
                    Assert.InRange(CountColour(painted, new Rectangle(0, 80, 200, 1), c => c.G > 200 && c.R < 50), 95, 105);
            }
        }

        private static int CountColour(Bitmap bitmap, Rectangle area, Func<Color, bool> match)
        {
            int count = 0;
            for (int y = area.Top; y < area.Bottom; y++)
                for (int x = area.Left; x < area.Right; x++)
                    if (match(bitmap.GetPixel(x, y)))
                        count++;
            return count;
        }
    }
}
