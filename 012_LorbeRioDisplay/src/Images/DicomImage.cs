/*
 * Decodes a DICOM image sequence into a displayable image object and serves pixel values, window
 * presets, annotations and bitmaps from it. The static Create checks that a stream reader exists
 * and can decode the sequence, then checks that the required pixel attributes are present, and
 * picks a concrete subclass by photometric interpretation, bits allocated and pixel
 * representation. The constructor copies the sequence, reads the pixel, plane, calibration,
 * overlay and modality data from it, and builds VOI window presets. Load runs the subclass's
 * DoLoad once under a lock, and AddFrame appends frames while reporting each one to the load
 * callback. Pixel queries pass raw samples through the modality LUT unless the units are plain
 * pixels, and the bitmap overloads all end in the abstract CreateImage at 8 bits per sample.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Drawing;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Display.Annotations;
using LorbeRio.Display.CLib;
using LorbeRio.Display.GraphicTypes;
using LorbeRio.Display.LUT;
using LorbeRio.Display.Images.Frames;
using LorbeRio.Common.Lib.Exceptions;
using LorbeRio.Display.Overlays;

namespace LorbeRio.Display.Images
{
    /// <summary>
    /// Nothing in this class assigns m_ImagePixels, so pixel queries return null (or zero samples)
    /// until a subclass sets it; subclasses also supply DoLoad and CreateImage.
    /// </summary>
    public abstract class DicomImage : IDisposable
    {
        /// <summary>
        /// The callback's return value becomes AddFrame's return value, and by then the frame is
        /// already in Frames.
        /// </summary>
        public delegate bool FrameLoadDelegate(DicomImageFrame newFrame, int imageNumber, int frameNumber, int totalFrames);

        #region Static Methods

        /// <summary>
        /// Never returns null: every failing check throws DicomImageException. The checks run in
        /// order: a reader exists for the transfer syntax, that reader can decode this sequence,
        /// and then each required pixel attribute is present.
        /// </summary>
        public static DicomImage Create(Sequence imageSequence)
        {
            if (DicomStreamManager.HasReader(imageSequence.TransferSyntax) == false)
            {
                string msg = string.Format("Cannot decode image from {0} ({1})", imageSequence.TransferSyntax.UID,
                    imageSequence.TransferSyntax.Description);
                throw new DicomImageException(DicomImageExceptionType.ErrorDecodingImage, msg);
            }

            // This reader is only used to ask CanDecode, and its Error text is copied into the
            // exception message.
            var reader = DicomStreamManager.CreateReader(imageSequence.TransferSyntax, null, null, DicomReadMode.Normal);
            if (!reader.CanDecode(imageSequence))
            {
                string msg = string.Format("Cannot decode image from {0} ({1}. Reason {2})",
                    imageSequence.TransferSyntax.UID, imageSequence.TransferSyntax.Description, reader.Error);
                throw new DicomImageException(DicomImageExceptionType.ErrorDecodingImage, msg);
            }

            // Pixel representation is not required. Only the value 1 selects signed types, and it
            // changes the choice only for 16-bit monochrome images.
            bool bPixelRepresentation = false;

            CImagePixelModule imagePixel = new CImagePixelModule();
            imagePixel.Read(imageSequence);

            // Each attribute must exist with at least one value, which ensures the GetFirst_ reads
            // below have something to return.
            if (imagePixel.PixelData == null || imagePixel.PixelData.Count < 1)
                throw new DicomImageException(DicomImageExceptionType.PixelDataMissing);
            if (imagePixel.SamplesPerPixel == null || imagePixel.SamplesPerPixel.Count < 1)
                throw new DicomImageException(DicomImageExceptionType.SamplesPerPixelMissing);
            if (imagePixel.Rows == null || imagePixel.Rows.Count < 1)
                throw new DicomImageException(DicomImageExceptionType.RowsMissing);
            if (imagePixel.Columns == null || imagePixel.Columns.Count < 1)
                throw new DicomImageException(DicomImageExceptionType.ColumnsMissing);
            if (imagePixel.GetFirst_PixelRepresentation(0) == 1)
                bPixelRepresentation = true; // 2's complement if true
            if (imagePixel.BitsAllocated == null || imagePixel.BitsAllocated.Count < 1)
                throw new DicomImageException(DicomImageExceptionType.BitsAllocatedMissing);
            if (imagePixel.BitsStored == null || imagePixel.BitsStored.Count < 1)
                throw new DicomImageException(DicomImageExceptionType.BitsStoredMissing);
            if (imagePixel.PhotometricInterpretation == null || imagePixel.PhotometricInterpretation.Count < 1)
                throw new DicomImageException(DicomImageExceptionType.PhotometricInterpretationMissing);

            ushort bitsAllocated = imagePixel.GetFirst_BitsAllocated();
            string photometricInterpretation = imagePixel.GetFirst_PhotometricInterpretation();

            // The string match is exact. For example, MONOCHROME2 with 16 bits allocated and pixel
            // representation 1 yields DicomImageMonochrome2Int16, while MONOCHROME1 with 12 bits
            // allocated throws BitsAllocatedUnsupported.
            switch (photometricInterpretation)
            {
                case "MONOCHROME1":
                    switch (bitsAllocated)
                    {
                        case 1:
                            return new DicomImageMonochrome1UInt1(imageSequence);
                        case 8:
                            return new DicomImageMonochrome1UInt8(imageSequence);
                        case 16:
                            if (bPixelRepresentation)
                                return new DicomImageMonochrome1Int16(imageSequence);
                            else
                                return new DicomImageMonochrome1UInt16(imageSequence);
                        default:
                            {
                                string msg = string.Format("Unsupported MONOCHROME1 image bits allocated value ({0})",
                                    bitsAllocated.ToString());
                                throw new DicomImageException(
                                    DicomImageExceptionType.BitsAllocatedUnsupported, msg);
                            }
                    }

                case "MONOCHROME2":
                    switch (bitsAllocated)
                    {
                        case 1:
                            return new DicomImageMonochrome2UInt1(imageSequence);
                        case 8:
                            return new DicomImageMonochrome2UInt8(imageSequence);
                        case 16:
                            if (bPixelRepresentation)
                                return new DicomImageMonochrome2Int16(imageSequence);
                            else
                                return new DicomImageMonochrome2UInt16(imageSequence);
                        default:
                            {
                                var msg = string.Format("Unsupported MONOCHROME2 image bits allocated value ({0})",
                                    bitsAllocated.ToString());
                                throw new DicomImageException(
                                    DicomImageExceptionType.BitsAllocatedUnsupported, msg);
                            }
                    }
                case "PALETTE COLOR":
                    // Palette colour accepts any bits-allocated value up to 16, and only values
                    // above 16 are rejected.
                    if (bitsAllocated > 16)
                    {
                        var msg = string.Format("Unsupported PALETTE_COLOR image bits allocated value ({0})",
                            bitsAllocated.ToString());
                        throw new DicomImageException(
                            DicomImageExceptionType.BitsAllocatedUnsupported, msg);
                    }
                    return new DicomImageColorPalette(imageSequence);
                case "YBR_RCT":
                    return new DicomImageColorYBRRCT(imageSequence);
                // These three interpretations fall through and are handled the same way as
                // YBR_FULL.
                case "YUV_RCT":
                case "YBR_ICT":
                case "YUV_ICT":
                case "YBR_FULL":
                    return (new DicomImageColorYBRFull(imageSequence));
                case "YBR_FULL_422":
                    return new DicomImageColorYBRFull422(imageSequence);
                case "YBR_PARTIAL_422":
                    return new DicomImageColorYBRPartial422(imageSequence);
                case "RGB":
                    return new DicomImageColor(imageSequence);
                default:
                    {
                        var msg = string.Format("Unsupported PhotometricInterpretations value ({0})",
                            photometricInterpretation);
                        throw new DicomImageException(DicomImageExceptionType.PhotometricInterpretationUnknown, msg);
                    }
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// Holds the Modality value in upper case, or null when the element is absent; the value CT
        /// forces Hounsfield units in GetPixelUnits.
        /// </summary>
        private string _modality;

        /// <summary>
        /// Stays -1 until Load stores the caller's image number, which is then passed to the frame
        /// callback.
        /// </summary>
        private int m_ImageNumber = -1;

        /// <summary>
        /// Nothing here reads this from the sequence; it keeps -1 until a caller sets
        /// InstanceNumber.
        /// </summary>
        private int m_InstanceNumber = -1;

        private object m_UserData;

        /// <summary>
        /// Non-null only while Load is running, because the finally block clears it; AddFrame
        /// invokes it only when it is set.
        /// </summary>
        private FrameLoadDelegate m_LoadCallback;

        /// <summary>
        /// Frames are kept in the order they were added, and each frame's index equals the list
        /// count at the moment it was added.
        /// </summary>
        private List<DicomImageFrame> m_Frames;

        /// <summary>
        /// Index 0 is what VOILutDefault returns, so the order in which presets are added decides
        /// the default window.
        /// </summary>
        private readonly List<LUTModifierVOI> m_VOILutPresets = new List<LUTModifierVOI>();

        /// <summary>
        /// Every annotation method locks on this list, and removal always disposes the annotation.
        /// </summary>
        protected List<Annotation> m_Annotations = new List<Annotation>();

        /// <summary>
        /// Set before DoLoad runs, so later Load calls return immediately.
        /// </summary>
        private bool m_Loaded;

        protected CImagePlaneModule m_ImagePlane;

        protected GraphicsOverlayData _graphicsOverlayData = null;

        protected LUTModifierModality m_ModalityLUT;

        protected ImagePixelsBase m_ImagePixels;

        /// <summary>
        /// Only Invalidate increments this, so a caller can compare two readings to tell whether
        /// the image changed in between.
        /// </summary>
        private int m_InvalidateCounter;

        public string m_ImageErrorReason = null;

        protected int m_ImageRows;

        protected int m_ImageCols;

        /// <summary>
        /// The constructor's private copy of the sequence, which Dispose releases.
        /// </summary>
        protected Sequence m_ImageSequence;

        protected CImagePixelModule m_ImagePixel;

        protected DS m_ImagerPixelSpacing;

        protected CUSRegionCalibrationModule m_USRegionCalibrationModule;

        /// <summary>
        /// Defaults to 1 when the Number of Frames element is absent.
        /// </summary>
        private int m_NumberOfFrames;

        /// <summary>
        /// Together with m_MaxPixelValue, this sets the input range of the table that
        /// GetModalityLUT builds.
        /// </summary>
        protected int m_MinPixelValue;

        protected int m_MaxPixelValue;

        #endregion

        #region Constructors

        /// <summary>
        /// The subclass supplies the pixel value range. All modules are read from the copy, except
        /// Imager Pixel Spacing and the modality LUT, which are read from the passed sequence.
        /// </summary>
        public DicomImage(Sequence imageSequence, int minPixelValue, int maxPixelValue)
        {
            m_Frames = new List<DicomImageFrame>();
            // Copying means the image owns its data independently of the caller's sequence, and
            // Dispose releases only this copy.
            m_ImageSequence = imageSequence.Copy();

            m_MaxPixelValue = maxPixelValue;
            m_MinPixelValue = minPixelValue;

            m_ImagePixel = new CImagePixelModule();
            m_ImagePixel.Read(m_ImageSequence);

            m_ImagePlane = new CImagePlaneModule();
            m_ImagePlane.Read(m_ImageSequence);

            m_ImagerPixelSpacing = (DS)imageSequence.FindElement(DicomTag.ImagerPixelSpacing);

            // Group 0x6000 is the first DICOM overlay group; overlay data is built only when that
            // group is present.
            if (m_ImageSequence.FindGroup(0x6000) != null)
            {
                _graphicsOverlayData = new GraphicsOverlayData(m_ImageSequence);
            }


            m_USRegionCalibrationModule = new CUSRegionCalibrationModule();
            m_USRegionCalibrationModule.Read(m_ImageSequence);

            CS cs = (CS)m_ImageSequence.FindElement(DicomTag.Modality);
            if (cs != null)
                _modality = cs.ToString().ToUpper();

            m_ModalityLUT = new LUTModifierModality(imageSequence);

            m_ImageRows = m_ImagePixel.GetFirst_Rows();
            m_ImageCols = m_ImagePixel.GetFirst_Columns();

            m_NumberOfFrames = 1;
            // When the element exists, int.TryParse decides the count: "3" gives 3, and text that
            // fails to parse leaves 0, because TryParse writes 0 on failure.
            var df = (IS)m_ImageSequence.FindElement(DicomTag.NumberOfFrames);
            if (df != null && df.Count > 0)
            {
                int.TryParse(df[0], out m_NumberOfFrames);
            }

            // Runs last, so the presets come from the copied sequence; the list may stay empty
            // when the data has no window or LUT values.
            CreatePresetVOILuts();
        }

        ~DicomImage()
        {
            this.Dispose();
        }

        #endregion
        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// The disposing flag is not consulted, so the same cleanup runs both times. A second call
        /// finds the sequence and pixels null and both lists empty, so it does nothing further
        /// beyond the finalizer suppression.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (m_ImageSequence != null)
            {

                m_ImageSequence.Dispose();
                m_ImageSequence = null;
            }

            foreach (Annotation a in m_Annotations)
                a.Dispose();
            m_Annotations.Clear();

            if (m_ImagePixels != null)
            {
                m_ImagePixels.Dispose();
                m_ImagePixels = null;
            }

            foreach (DicomImageFrame frm in m_Frames)
                frm.Dispose();
            m_Frames.Clear();
            // Prevents the finalizer from running again once the image has been disposed
            // explicitly.
            GC.SuppressFinalize(this);
        }

        #endregion

        #region Public Properties

        public object UserData
        {
            get { return m_UserData; }
            set { m_UserData = value; }
        }

        public int InstanceNumber
        {
            get
            {
                return m_InstanceNumber;
            }
            set
            {
                m_InstanceNumber = value;
            }
        }

        public List<DicomImageFrame> Frames
        {
            get
            {
                return m_Frames;
            }
        }

        public List<LUTModifierVOI> VOILutPresets
        {
            get { return m_VOILutPresets; }
        }

        /// <summary>
        /// With no presets, this builds one from the pixel range of frame 0 and adds it to the
        /// list, so the getter has a side effect. Before pixels exist it returns null instead.
        /// </summary>
        public LUTModifierVOI VOILutDefault
        {
            get
            {
                if (m_VOILutPresets.Count <= 0)
                {
                    if (this.ImagePixels == null)
                        return null;
                    CreateDefaultVOILut("Image");
                }
                return m_VOILutPresets[0];
            }
        }

        public CImagePlaneModule ImagePlane
        {
            get
            {
                return m_ImagePlane;
            }
        }

        public GraphicsOverlayData GraphicsOverlayData
        {
            get
            {
                return _graphicsOverlayData;
            }
        }

        public ImagePixelsBase ImagePixels
        {
            get { return m_ImagePixels; }
        }

        public int InvalidCounter
        {
            get { return m_InvalidateCounter; }
        }

        public string ImageErrorReason
        {
            get { return m_ImageErrorReason; }
            set { m_ImageErrorReason = value; }
        }

        public int ImageRows
        {
            get { return m_ImageRows; }
        }

        public int ImageCols
        {
            get { return m_ImageCols; }
        }

        public Sequence ImageSequence
        {
            get { return m_ImageSequence; }
        }

        public CImagePixelModule ImagePixel
        {
            get { return m_ImagePixel; }
        }

        public DS ImagerPixelSpacing
        {
            get { return m_ImagerPixelSpacing; }
        }

        public CUSRegionCalibrationModule USRegionCalibrationModule
        {
            get { return m_USRegionCalibrationModule; }
        }

        public int NumberOfFrames
        {
            get { return m_NumberOfFrames; }
        }

        public int MinPixelValue
        {
            get { return m_MinPixelValue; }
        }


        public int MaxPixelValue
        {
            get { return m_MaxPixelValue; }
        }


        #endregion

        #region Overlays

        /// <summary>
        /// Pairs window centres and widths by position, up to the shorter list: three centres and
        /// two widths give two presets. A missing explanation becomes an empty string, all pairs
        /// share the first VOI LUT function (LINEAR when none is given), and a pair that throws is
        /// skipped.
        /// </summary>
        private void LoadWindowCenterLuts(CVOILUTModule voiLut)
        {
            int wcCount = voiLut.WindowCenter.Count;
            if (wcCount > voiLut.WindowWidth.Count)
                wcCount = voiLut.WindowWidth.Count;

            for (int loop = 0; loop < wcCount; loop++)
            {
                try
                {
                    string explanation = "";
                    if (voiLut.WindowCenterWidthExplanation.Count > loop)
                        explanation = voiLut.WindowCenterWidthExplanation[loop];
                    LUTModifierVOI luts = new LUTModifierVOI(
                        explanation,
                        voiLut.GetFirst_VOILUTFunction("LINEAR"),
                        voiLut.WindowCenter.GetDoubleValue(loop),
                        voiLut.WindowWidth.GetDoubleValue(loop));
                    m_VOILutPresets.Add(luts);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Load test LUT's (helps find determine Pixel Representation and Value of X
        /// </summary>
        private void LoadTestLuts(List<LUTModifierVOI> luts)
        {
            // If Bits Allocated is missing, this stays -1 and m becomes (int)0.5, which is 0, so
            // every table below is empty.
            int bitsAllocated = -1;

            US _bitsAlloc_Memory =
                (US)m_ImageSequence.FindElement(
                    DicomTag.BitsAllocated); 
            if (_bitsAlloc_Memory != null && _bitsAlloc_Memory.Count > 0)
            {
                bitsAllocated = _bitsAlloc_Memory[0];
            }

            US _bitsStored_Memory = (US)m_ImageSequence.FindElement(DicomTag.BitsStored); 
            if (_bitsStored_Memory != null && _bitsStored_Memory.Count > 0)
            {
                var bitsStored = _bitsStored_Memory[0];
            }

            // Number of possible stored values: 256 for 8 bits and 65536 for 16 bits.
            int m = (int)Math.Pow(2, bitsAllocated);

            uint valueBits = (uint) bitsAllocated;

            // Unsigned Identity
            int lut1Min = 0;
            int lut1Max = m;
            int[] bitmap1 = new int[m];
            for (int x = 0; x < m; x++)
            {
                bitmap1[x] = x;
            }
            LUTModifierExplicit lut1 = new LUTModifierExplicit((uint) m, lut1Min, lut1Max, valueBits, bitmap1);
            LUTModifierVOI vLut1 = new LUTModifierVOI("Unsigned Identity", LUTModifierVOI.VoiTypes.Explicit, null, lut1);
            luts.Add(vLut1);

            // Signed Identity
            int lut2Min = -m/2 + 1;
            int lut2Max = m/2 - 1;
            int[] bitmap2 = new int[m];
            int y = m/2;
            for (var x = 0; x < (m/2) - 1; x++)
            {
                bitmap2[x + m/2] = x;
                bitmap2[x] = y++;
            }

            LUTModifierExplicit lut2 = new LUTModifierExplicit((uint) m, lut2Min, lut2Max, valueBits, bitmap2);
            LUTModifierVOI vLut2 = new LUTModifierVOI("Signed Identity", LUTModifierVOI.VoiTypes.Explicit, null, lut2);
            luts.Add(vLut2);

            // Swapped byte values
            int lut3Min = 0;
            int lut3Max = m;
            // The table always has 65536 entries whatever m is. Each x is stored at the index
            // formed by exchanging its two bytes, so x = 0x0102 is stored at index 0x0201.
            int[] bitmap3 = new int[65536];
            for (var x = 0; x < (m/2) - 1; x++)
            {
                int tmp = (x & 0xff) << 8;
                tmp |= (x & 0xff00) >> 8;
                bitmap3[tmp] = x;
            }
            LUTModifierExplicit lut3 = new LUTModifierExplicit((uint)m, lut3Min, lut3Max, valueBits, bitmap3);
            LUTModifierVOI vLut3 = new LUTModifierVOI("Swapped bytes", LUTModifierVOI.VoiTypes.Explicit, null, lut3);
            luts.Add(vLut3);
        }

        /// <summary>
        /// Each VOI LUT Sequence item becomes a preset built from its descriptor and data; the
        /// explanation defaults to an empty string, and an item that throws is skipped.
        /// </summary>
        private void LoadExplicitLuts(CVOILUTModule voiLut)
        {
            int lutCount = voiLut.VOILUTSequence.Count;
            for (int i = 0; i < lutCount; i++)
            {
                try
                {
                    LorbeRio.Common.Lib.IOD.Module.VOILUTModule.VOILUTSequence.Item tmp = voiLut.VOILUTSequence[i];
                    string explanation = tmp.GetFirst_LUTExplanation("");
                    LUTModifierVOI luts = new LUTModifierVOI(
                        explanation, tmp.LUTDescriptor, tmp.LUTData);
                    m_VOILutPresets.Add(luts);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Requires ImagePixels to be set. Frame 0 is measured after the modality LUT, then the
        /// centre is set to the midpoint and the width to the full range, using integer division.
        /// For example, min -1000 and max 3000 give width 4000 and centre 1000, and min 0 and max
        /// 255 give width 255 and centre 127. The preset is appended, so it becomes the default
        /// only when the list was empty.
        /// </summary>
        public LUTModifierVOI CreateDefaultVOILut(string explanation)
        {
            int min; 
            int max;
            LUTValues lut = GetModalityLUT();
            this.ImagePixels.GetMinMax(0, lut, out min, out max);

            LUTModifierVOI luts = new LUTModifierVOI(explanation, "LINEAR", (max - min) / 2 + min, max - min);
            m_VOILutPresets.Add(luts);
            return luts;
        }

        /// <summary>
        /// Window centre/width presets are added before explicit LUTs, so when both exist the first
        /// window pair becomes the default.
        /// </summary>
        private void CreatePresetVOILuts()
        {
            var voiLut = new CVOILUTModule();
            voiLut.Read(m_ImageSequence);

            LoadWindowCenterLuts(voiLut);

            LoadExplicitLuts(voiLut);

        }

        /// <summary>
        /// Returns the first selectable annotation, in list order, whose IsMouseOver result is
        /// non-zero, or null when none matches.
        /// </summary>
        public ISelectable FindSelectableObject(DicomViewGDI view, ImagePointF imagePoint)
        {
            lock (m_Annotations)
            {
                foreach (Annotation a in m_Annotations)
                {
                    if (a.IsSelectable)
                    {
                        int sel = a.IsMouseOver(view, imagePoint);
                        if (sel != 0)
                            return a;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Draws in list order, so later annotations are painted over earlier ones.
        /// </summary>
        public void DrawAnnotations(DicomViewGDI view, Graphics g)
        {
            lock (m_Annotations)
            {
                foreach (Annotation a in m_Annotations)
                {
                    if (a.Visible)
                        a.DrawTo(view, g);
                }
            }
        }

        public void InvalidateAnnotations(DicomViewGDI view)
        {
            lock (m_Annotations)
            {
                foreach (Annotation a in m_Annotations)
                {
                    if (a.Visible)
                        a.Invalidate(view);
                }
            }
        }

        public void SetAnnotationSmoothingMode(DicomViewGDI view, System.Drawing.Drawing2D.SmoothingMode smoothingMode)
        {
            lock (m_Annotations)
            {
                foreach (Annotation a in m_Annotations)
                {
                    a.SetSmoothingMode(view, smoothingMode);
                }
            }
        }

        /// <summary>
        /// RemoveAnnotation takes the same lock again on the same thread, which C# monitors allow,
        /// and it disposes each annotation as it removes it.
        /// </summary>
        public void ClearAnnotations()
        {
            lock (m_Annotations)
            {
                while (m_Annotations.Count > 0)
                    RemoveAnnotation(m_Annotations[0]);
            }
        }

        public void ClearSelectedAnnotations()
        {
            lock (m_Annotations)
            {
                // The query is lazy, so each Count and ElementAt re-evaluates it against the
                // shrinking list; the loop ends once no annotation with a SelectedFlag above 0
                // remains.
                var sel = m_Annotations.Where(a =>  a.SelectedFlag>0);
                while (sel.Count() > 0)
                {
                    var a = sel.ElementAt(0);
                    RemoveAnnotation(a);
                }
            }
        }

        public void AddAnnotation(Annotation annotation)
        {
            lock (m_Annotations)
            {
                m_Annotations.Add(annotation);
            }
        }

        /// <summary>
        /// Disposes the annotation even if it was not in the list.
        /// </summary>
        public void RemoveAnnotation(Annotation annotation)
        {
            lock (m_Annotations)
            {
                m_Annotations.Remove(annotation);
                annotation.Dispose();
            }
        }

        public void RemoveAnnotation(string name)
        {
            lock (m_Annotations)
            {
                // The index advances only when nothing is removed, because a removal shifts the
                // next annotation into position i; this removes every annotation with the name.
                for (int i = 0; i < m_Annotations.Count;)
                {
                    Annotation a = m_Annotations[i];
                    if (a.Name == name)
                        this.RemoveAnnotation(a);
                    else
                        i++;
                }
            }
        }
        #endregion

        #region Load Methods
        /// <summary>
        /// Loads with no progress callback and image number 0.
        /// </summary>
        public bool Load()
        {
            return Load(null, 0);
        }

        /// <summary>
        /// Locks on the image itself, so concurrent callers wait and only one runs DoLoad. Because
        /// the flag is set first, any later call returns true without loading again, whether or not
        /// the first attempt threw. A thrown exception's message goes into ImageErrorReason and the
        /// call returns false.
        /// </summary>
        public bool Load(FrameLoadDelegate loadCallback, int imageNumber)
        {
            lock (this)
            {
                if (m_Loaded)
                    return true;

                m_Loaded = true;

                try
                {
                    m_LoadCallback = loadCallback;
                    m_ImageNumber = imageNumber;

                    DoLoad();
                    return true;
                }
                catch (Exception ex)
                {
                    m_ImageErrorReason = ex.Message;
                    return false;
                }
                finally
                {
                    m_LoadCallback = null;
                }
            }
        }

        /// <summary>
        /// The new frame's index is the frame count before the add. Returns true when no callback
        /// is set; otherwise it returns the callback's answer, and the frame stays in the list
        /// either way.
        /// </summary>
        public bool AddFrame(int frameNumber, int totalFrames, out DicomImageFrame newFrame)
        {
            bool retVal = true;
            newFrame = new DicomImageFrame(this, m_Frames.Count);
            try
            {
                m_Frames.Add(newFrame);
            }
            catch (Exception ex)
            {
                newFrame.FrameErrorReason = ex.Message;
            }

            if (m_LoadCallback != null)
                retVal = m_LoadCallback(newFrame, m_ImageNumber, frameNumber, totalFrames);

            return retVal;
        }

        /// <summary>
        /// The base version loads nothing, so Load succeeds without adding frames unless a subclass
        /// overrides this.
        /// </summary>
        protected virtual void DoLoad()
        {
        }
        #endregion

        #region Pixel Methods

        /// <summary>
        /// Returns null until pixels are set; otherwise it returns one raw value per sample at the
        /// point.
        /// </summary>
        public virtual int[] GetRawPixelValue(int x, int y)
        {
            return (m_ImagePixels == null) ? null : m_ImagePixels.GetRawPixelValue(x, y);
        }

        public virtual int[] GetRawPixelValues(out int samplesPerPixel, Rectangle rect)
        {
            if (m_ImagePixels == null)
            {
                samplesPerPixel = 0;
                return null;
            }
            return m_ImagePixels.GetRawPixelValues(out samplesPerPixel, rect);
        }

        /// <summary>
        /// For SS and US, an index past the end throws unless truncFlag is set, in which case it is
        /// clamped to the last value. US values above 32767 wrap to negative when cast to short.
        /// For OW, the 16-bit value is read at byte offset index*2 and clamped to the last whole
        /// word whatever truncFlag says: with 10 bytes, index 7 becomes 4, and bytes 8 and 9 are
        /// read.
        /// </summary>
        private short GetLUTValue(string name, DataElementBase b, int index, bool truncFlag)
        {
            if (b is SS)
            {
                var ss = (SS)b;
                if (index >= ss.Count)
                {
                    if (!truncFlag)
                        throw new ApplicationException(string.Format("Invalid {0} Length", name));
                    index = ss.Count - 1;
                }
                return ss[index];
            }
            else if (b is US)
            {
                var us = (US)b;
                if (index >= us.Count)
                {
                    if (!truncFlag)
                        throw new ApplicationException(string.Format("Invalid {0} Length", name));
                    index = us.Count - 1;
                }
                return (short)us[index];
            }
            else if (b is OW)
            {
                var ow = (OW)b;
                using (IDicomStreamReader reader = ow.DataReader())
                {
                    if (ow.DataStreamLength <= (index * 2))
                        index = (int)ow.DataStreamLength / 2 - 1;
                    reader.SkipData(index * 2);
                    return reader.GetInt16();
                }
            }
            else
                throw new ApplicationException(string.Format("Invalid {0} DICOM Type. Expected SS, US, or OW", name));
        }

        /// <summary>
        /// Builds a fresh table over the subclass's pixel range on each call and applies the
        /// modality LUT to it; callers mapping many pixels reuse one table.
        /// </summary>
        public LUTValues GetModalityLUT()
        {
            var lut = new LUTValues(m_MinPixelValue, m_MaxPixelValue);
            lut.Modify(m_ModalityLUT);
            return lut;
        }

        /// <summary>
        /// Raw samples are returned unchanged when the units are PX; otherwise each sample goes
        /// through the modality LUT. Any exception is traced and gives null.
        /// </summary>
        public virtual int[] GetPixelValue(ImagePointF pt)
        {
            try
            {
                int[] pxls = GetRawPixelValue(pt.Point.X, pt.Point.Y);
                if (pxls == null)
                    return null;
                if (GetPixelUnits() == PixelUnits.PX)
                    return pxls;

                LUTValues lutVAl = GetModalityLUT();
                for (int loop = 0; loop < pxls.Length; loop++)
                    pxls[loop] = lutVAl.Lookup(pxls[loop]);

                return pxls;
            }
            catch (Exception ex)
            {
                Trace.WriteLine("GetPixelValue. Exception caught {0}", ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Same mapping as GetPixelValue, applied to every sample in the rectangle; samplesPerPixel
        /// is 0 when pixels are missing or an exception occurs before the read sets it.
        /// </summary>
        public virtual int[] GetPixelValues(out int samplesPerPixel, Rectangle rect)
        {
            samplesPerPixel = 0;
            try
            {
                int[] pxls = GetRawPixelValues(out samplesPerPixel, rect);
                if (pxls == null)
                    return pxls;
                if (GetPixelUnits() == PixelUnits.PX)
                    return pxls;

                LUTValues lutVAl = GetModalityLUT();
                for (int loop = 0; loop < pxls.Length; loop++)
                    pxls[loop] = lutVAl.Lookup(pxls[loop]);

                return pxls;
            }
            catch (Exception ex)
            {
                Trace.WriteLine("GetPixelValue. Exception caught {0}", ex.Message);
                return null;
            }
        }

        /// <summary>
        /// CT always reports Hounsfield units; other modalities take their units from the modality
        /// LUT.
        /// </summary>
        public virtual PixelUnits GetPixelUnits()
        {
            if (_modality == "CT")
                return PixelUnits.HU;
            else
                return m_ModalityLUT.GetPixelUnits();
        }

        /// <summary>
        /// Reads the first value of each spacing attribute, using only attributes that hold exactly
        /// two values. Imager Pixel Spacing wins when it is positive: imager "0.2\0.2" with plane
        /// "0.1\0.1" returns 0.2. Otherwise the Pixel Spacing value is returned, which is -1 when
        /// absent. A conversion failure in either attribute returns -1 even if the other attribute
        /// is valid.
        /// </summary>
        public virtual float GetPixelSpacingX()
        {
            float fValueYPart = -1;
            float fValueYImag = -1;

            // Check Imager Pixel Spacing
            if (m_ImagerPixelSpacing != null && m_ImagerPixelSpacing.Count == 2)
            {
                try
                {
                    fValueYImag = (float) Convert.ToSingle(m_ImagerPixelSpacing.GetDoubleValue(0));
                }
                catch (Exception)
                {
                    return -1;
                }
            }
            if (m_ImagePlane.PixelSpacing != null && m_ImagePlane.PixelSpacing.Count == 2)
            {
                try
                {
                    fValueYPart = (float) Convert.ToSingle(m_ImagePlane.PixelSpacing.GetDoubleValue(0));
                }
                catch (Exception)
                {
                    return -1;
                }
            }
            if (fValueYImag > 0)
                return fValueYImag;
            return fValueYPart;
        }

        /// <summary>
        /// Same rules as GetPixelSpacingX, but it reads the second value of each two-value
        /// attribute.
        /// </summary>
        public virtual float GetPixelSpacingY()
        {
            float fValueXPart = -1;
            float fValueYImag = -1;

            // Check Imager Pixel Spacing
            if (m_ImagerPixelSpacing != null && m_ImagerPixelSpacing.Count == 2)
            {
                try
                {
                    fValueYImag = (float) Convert.ToSingle(m_ImagerPixelSpacing.GetDoubleValue(1));
                }
                catch (Exception)
                {
                    return -1;
                }
            }
            if (m_ImagePlane.PixelSpacing != null && m_ImagePlane.PixelSpacing.Count == 2)
            {
                try
                {
                    fValueXPart = (float) Convert.ToSingle(m_ImagePlane.PixelSpacing.GetDoubleValue(1));
                }
                catch (Exception)
                {
                    return -1;
                }
            }
            if (fValueYImag > 0)
                return fValueYImag;
            return fValueXPart;
        }

        #endregion

        #region misc Methods
        /// <summary>
        /// Bumping the counter is the only change signal; InvalidCounter exposes it.
        /// </summary>
        protected void Invalidate()
        {
            m_InvalidateCounter++;
        }

        /// <summary>
        /// Renders the full image at its own size with the given window.
        /// </summary>
        public void CreateWindowsBitmap(ref Bitmap bitmap, int frameNumber, LUTModifierVOI voiLut)
        {
            CreateWindowsBitmap(ref bitmap, frameNumber, ImageCols, ImageRows, voiLut);
        }

        /// <summary>
        /// Uses VOILutDefault, which may create and store a default preset on first use.
        /// </summary>
        public void CreateWindowsBitmap(ref Bitmap bitmap, int frameNumber, int imageCols, int imageRows)
        {
            CreateWindowsBitmap(ref bitmap, frameNumber, imageCols, imageRows, this.VOILutDefault);
        }

        /// <summary>
        /// Replaces whatever bitmap was passed in with a new 24-bit RGB bitmap. Source and
        /// destination share one size, the view rectangle covers the whole image, and the VOI LUT
        /// is the only LUT passed on.
        /// </summary>
        public void CreateWindowsBitmap(ref Bitmap bitmap, int frameNumber, int imageCols, int imageRows,
            LUTModifierVOI voiLut)
        {
            Rectangle rect = new Rectangle(0, 0, imageCols, imageRows);

            bitmap = new Bitmap(imageCols, imageRows, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

            ImageRotateFlipArray orient = new ImageRotateFlipArray();
            var luts = new List<LUTModifier>();
            luts.Add(voiLut);
            CreateWindowsBitmap(ref bitmap,
                frameNumber,
                new Size(imageCols, imageRows),
                rect.Size,
                rect,
                orient,
                luts.ToArray());
        }

        /// <summary>
        /// Fixes the output at 8 bits per sample for Windows bitmaps before calling the subclass
        /// renderer.
        /// </summary>
        public void CreateWindowsBitmap(ref Bitmap bitmap, int frameNumber,
            Size sourceSize, Size destSize, Rectangle destViewRect,
            ImageRotateFlipArray imageRotateFlipArray, LUTModifier[] luts)
        {
            CreateImage(ref bitmap, frameNumber, sourceSize, destSize, destViewRect, imageRotateFlipArray, luts, 8);
        }

        public abstract void CreateImage(ref Bitmap bitmap, int frameNumber,
            Size sourceSize, Size destSize, Rectangle destViewRect,
            ImageRotateFlipArray imageRotateFlipArray, LUTModifier[] luts, int outputBitsPerSample);

        /// <summary>
        /// Delegates to ImagePixels, so calling this before pixels are set throws
        /// NullReferenceException.
        /// </summary>
        public void ComputeHistogram(int frameNumber, out int[] values, out int firstValue)
        {
            ImagePixels.ComputeHistogram(frameNumber, out values, out firstValue);
        }

        /// <summary>
        /// Delegates to ImagePixels for the given frame, and like ComputeHistogram it needs pixels
        /// to be set first.
        /// </summary>
        public bool ComputeAverageBorder(int frameNumber)
        {
            return ImagePixels.ComputeAverageBorder(frameNumber);
        }
        #endregion
    }
}
