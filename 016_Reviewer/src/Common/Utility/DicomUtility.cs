/*
 * Helpers for reading and writing DICOM data. Static members look up and replace elements in a
 * Sequence, convert person names to and from caret-separated text, clean control characters, write
 * Part 10 files (encrypted when a password is given) and list procedure discontinuation reasons.
 * Instance members read Part 10 files and DICOMDIRs. When the licence has the encrypted-file
 * feature, a password dialog is attached as the reader's callback. That callback and the file
 * reader both write m_Completion, so Completion tells the caller how the last read on this
 * instance ended, including whether the user chose to skip the file or stop reading.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using System.Collections.Generic;
using LorbeRio.Common.Media;
using System.Windows.Forms;
using Reviewer.Common.Activation;
using LorbeRio.Common.Lib.DicomStreams;
using System.Xml.Schema;
using LorbeRio.Common.Media.DirectoryRecords;

namespace Reviewer.Common.Utility
{
    public class DicomUtility
    {
        public const string ProcedureDiscontinuationReasonsCodingSchemeDesignator = "DCM";

        /// <summary>
        /// Outcome of the last GetSequenceFromPart10File call on this instance. getPassword sets it
        /// while a read is under way, and the reader resets it to Failure at the start of each
        /// call, so its value describes only the most recent read.
        /// </summary>
        private ReadFileCompletions m_Completion;
        public ReadFileCompletions Completion { get { return m_Completion; } }

        /// <summary>
        /// Find tag in sequence
        /// </summary>
        public static DataElementBase FindElement(Sequence seq, uint tag)
        {
            DataElementBase element = seq.FindElement((DicomTag)tag);
            if (element == null)
            {
                // Unlike Sequence.FindElement, a missing tag is an error here, not null. The
                // message shows the tag in decimal: 0x00100010 reads as 1048592.
                throw new Exception("Failed finding tag " + tag);
            }

            return element;
        }

        /// <summary>
        /// The element's values as text (as its ToString writes them); an empty string for a
        /// missing element, never null.
        /// </summary>
        public static string DataElementToStringRepresentation(DataElementBase element)
        {
            return element == null ? string.Empty : element.ToString();
        }

        public static string PersonNameToRawString(PersonName personName)
        {
            StringBuilder builder = new StringBuilder();
            personName.Write(builder);
            return builder.ToString();
        }

        /// <summary>
        /// Splits on '^' into at most five components (family, given, middle, prefix, suffix), then
        /// splits each component on single spaces, adding one list item per piece. For "Van
        /// Dyke^Jo^^Dr", FamilyName gets "Van" and "Dyke", GivenName gets "Jo", MiddleName gets one
        /// empty item and Prefix gets "Dr". Because the split stops at five parts, any further '^'
        /// stays inside the suffix text. An empty input gives one empty family item, and null input
        /// throws.
        /// </summary>
        public static PersonName PersonNameFromRawString(string rawValue)
        {
            char[] componentFlags = new char[] { '^' };
            PersonName person = new PersonName();
            string[] splitBlocks = rawValue.Split(componentFlags, 5);
            
            // Last Name
            if (splitBlocks.Length > 0)
            {
                string[] splitWhitespace = splitBlocks[0].Split(new char[] { ' ' });
                foreach (string item in splitWhitespace)
                    person.FamilyName.Add(item);
            }

            // First Name
            if (splitBlocks.Length > 1)
            {
                string[] splitWhitespace = splitBlocks[1].Split(new char[] { ' ' });
                foreach (string item in splitWhitespace)
                    person.GivenName.Add(item);
            }

            // Middle Name
            if (splitBlocks.Length > 2)
            {
                string[] splitWhitespace = splitBlocks[2].Split(new char[] { ' ' });
                foreach (string item in splitWhitespace)
                    person.MiddleName.Add(item);
            }
            
            // Prefix
            if (splitBlocks.Length > 3)
            {
                string[] splitWhitespace = splitBlocks[3].Split(new char[] { ' ' });
                foreach (string item in splitWhitespace)
                    person.Prefix.Add(item);
            }

            // Suffix
            if (splitBlocks.Length > 4)
            {
                string[] splitWhitespace = splitBlocks[4].Split(new char[] { ' ' });
                foreach (string item in splitWhitespace)
                    person.Suffix.Add(item);
            }

            return person;
        }

        /// <summary>
        /// Every character below 32, such as tab, CR, LF or NUL, becomes a space, and Trim then
        /// strips whitespace from both ends, so A, tab, B, CR, LF becomes "A B". Control characters
        /// inside the text therefore remain as spaces, and null input throws.
        /// </summary>
        public static string RemoveControlChars(string str)
        {
            char[] chars = str.ToCharArray();
            for (int index = 0; index < chars.Length; index++)
            {
                if (chars[index] < 32)
                {
                    chars[index] = (char)32;
                }
            }
            str = new string(chars);
            return str.Trim();
        }

        /// <summary>
        /// Keeps the undecoded bytes as a Raw element under the given tag and VR. If even that
        /// construction throws, the error is traced and null is returned instead of an element.
        /// </summary>
        public static DataElementBase ParseErrorCallback(DicomTag tag, VR vr, byte[] rawData)
        {
            try
            {
                return new Raw(tag, vr, rawData);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("FIXME BIG PROBLEM :" + ex.Message);
                return null;
            }
        }

        public static void AddOrReplaceSequenceElement(Sequence seq, DataElementBase element)
        {
            try
            {
                // Any element with the same tag is deleted before the add, so the new element
                // takes the place of the old one; exceptions from the sequence are passed on to
                // the caller.
                if (seq.FindElement(element.Tag) != null)
                {
                    seq.DeleteElement(element.Tag);
                }
                seq.Add(element);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static void WriteSequenceToPart10File(string path, Sequence message)
        {
            // With no password, the file is written as a plain Part 10 file.
            WriteSequenceToPart10File(path, message, null);
        }

        public static void WriteSequenceToPart10File(string path, Sequence message, string password)
        {
            try
            {
                // FileMode.Create replaces any existing file, so a failure after this point can
                // leave it truncated or partly written. Errors are only traced, and the caller
                // gets no result or exception to tell success from failure.
                using (FileStream stream = File.Open(path, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    DicomFile file = new DicomFile();
                    if (password != null)
                    {
                        file.Password = password;
                        file.FileType = DicomFile.FileTypes.EncryptedPart10;
                    }

                    // The media storage UIDs in the file meta information take the first value of
                    // the message's SOP Class and SOP Instance UIDs. When either is absent or has
                    // no values, that meta value is left as the new DicomFile had it.
                    UI mediaUid = (UI)message.FindElement(DicomTag.SOPClassUID);
                    UI instanceUid = (UI)message.FindElement(DicomTag.SOPInstanceUID);
                    if (mediaUid != null && mediaUid.Count > 0)
                        file.MetaInformation.Set_MediaStorageSOPClassUID(mediaUid[0]);
                    if (instanceUid != null && instanceUid.Count > 0)
                        file.MetaInformation.Set_MediaStorageSOPInstanceUID(instanceUid[0]);

                    file.WriteDicomFile(stream, message);
                    stream.Close();
                }
            }
            catch (Exception ex)
            {
                Diagnostics.ApplicationTracer.WriteFormatted(System.Diagnostics.TraceLevel.Error, "Unable to write Part 10 file: {0}.  Reason: {1}", path, ex.Message);
                Diagnostics.ApplicationTracer.WriteFormatted(System.Diagnostics.TraceLevel.Verbose, ex);
            }
        }

        /// <summary>
        /// Reads the DICOMDIR under the given base path, with the password prompt attached when
        /// licensed. An empty collection comes back both when the reading implementation's class
        /// UID is not licensed and when anything throws, so callers cannot tell an empty directory
        /// from a refused or failed read.
        /// </summary>
        public DirectoryRecordCollection GetDirectoryRecords(string pathToDicomDir)
        {
            try
            {
                DicomDir dicomdir = createPasswordReadyDicomDir(pathToDicomDir);
                dicomdir.Read();

                if ( !AppInfo.IsLicensedUid(dicomdir.MetaInformation.ImplementationClassUID))
                {
                    return new DirectoryRecordCollection();
                }

                return dicomdir.DirectoryRecordCollection;
            }
            catch (Exception ex)
            {
                Diagnostics.ApplicationTracer.WriteFormatted(System.Diagnostics.TraceLevel.Verbose, ex);
                return new DirectoryRecordCollection();
            }
        }

        /// <summary>
        /// Returns only the message, dropping the header and the success flag. On the cached branch
        /// it is never null, but after a failed file read it may be.
        /// </summary>
        public Sequence GetSequenceFromPart10File(IOD.ReviewerInstance instance, DicomReadMode readMode)
        {
            Sequence message = null, header = null;
            GetSequenceFromPart10File(instance, out message, out header, readMode);
            return message;
        }

        /// <summary>
        /// Returns only the message, dropping the header and the result; it is null when the file
        /// does not exist.
        /// </summary>
        public Sequence GetSequenceFromPart10File(string path, DicomReadMode readMode)
        {
            Sequence message = null, header = null;
            GetSequenceFromPart10File(path, out message, out header, readMode);
            return message;
        }

        public bool GetSequenceFromPart10File(IOD.ReviewerInstance instance, out Sequence message, out Sequence header, DicomReadMode readMode)
        {
            bool ret = false;
            // The file is read only when a cached part is missing and there is a path. Nothing is
            // cached after a failed read, so a later call reads the file again.
            if ((instance.Sequence == null || instance.Header == null) && !string.IsNullOrWhiteSpace(instance.DataPath))
            {
                ret = GetSequenceFromPart10File(instance.DataPath, out message, out header, readMode);
                instance.Sequence = ret ? message : null;
                instance.Header = ret ? header : null;
            }
            else
            {
                // Otherwise the cached parts are returned, with an empty Sequence in place of any
                // that are null. The call reports true even when nothing was cached and DataPath
                // is blank.
                message = instance.Sequence ?? new Sequence();
                header = instance.Header ?? new Sequence();
                ret = true;
            }

            return ret;
        }

        public static bool IsAPart10File(string path)
        {
            // Stays false on any error, such as a missing or locked file, after tracing a warning,
            // so false means either not Part 10 or unreadable.
            bool ret = false;
            try
            {
                using (FileStream stream = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    ret = DicomFile.IsAPart10File(stream);
                }
            }
            catch (Exception ex)
            {
                Diagnostics.ApplicationTracer.WriteFormatted(System.Diagnostics.TraceLevel.Warning, "Unable to determine if Part 10 file: {0}.  Reason: {1}", path, ex.Message);
                Diagnostics.ApplicationTracer.WriteFormatted(System.Diagnostics.TraceLevel.Verbose, ex);
            }
            return ret;
        }

        /// <summary>
        /// Returns true only when both header and message were read and any demo pixel pairing
        /// finished. Completion then holds Success; otherwise it holds Failure or the choice made
        /// in the password dialog.
        /// </summary>
        public bool GetSequenceFromPart10File(string path, out Sequence message, out Sequence header, DicomReadMode readMode = DicomReadMode.Normal)
        {
            message = null;
            header = null;

            // Reset on every call so a result from an earlier read never carries over; getPassword
            // may change it during ReadDicomFile.
            m_Completion = ReadFileCompletions.Failure;

            if (File.Exists(path))
            {
                try
                {
                    DicomFile dicomFile = createPasswordReadyDicomFile();
                    // For a path the directory browser reports as encrypted, the password comes
                    // from the removable drive found for that path and is set before reading.
                    if (IO.DirectoryBrowser.DicomDirEncrypted(path))
                    {
                        dicomFile.Password = IO.DirectoryBrowser.GetRemovableDriveFromPath(path).Password;
                    }
                    using (FileStream stream = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        dicomFile.ReadDicomFile(stream, readMode, out header, out message);
                    }
                    // A read that yields no header or no message returns false at once, skipping
                    // the demo pairing.
                    if (header == null || message == null)
                    {
                        return false;
                    }

                    // Demo pairing runs only for a ".demo" extension (case-sensitive), only with
                    // the licence feature, and never for reads that skip the pixel data, which need
                    // no pixels.
                    if (Path.GetExtension(path) == ".demo" 
                        && ActivationManager.Activation.HasFeature(Feature.ReadAmicasDisc) 
                        && readMode != DicomReadMode.IgnorePixelData)
                    {
                        string rootName = Path.GetFileNameWithoutExtension(path);
                        // Pixels come from a sibling file with the same base name and any other
                        // extension, for example scan.demo pairs with scan.jpg. The pattern also
                        // matches the .demo file itself, which the filter removes. Two or more
                        // other matches make SingleOrDefault throw, and the read then fails
                        // through the catch below.
                        string pixelFilePath = Directory.GetFiles(Path.GetDirectoryName(path), String.Format("{0}.*", rootName)).SingleOrDefault(f => !f.EndsWith(".demo"));
                        if (pixelFilePath == null)
                        {
                            Diagnostics.ApplicationTracer.WriteFormatted(System.Diagnostics.TraceLevel.Warning, "No matching image data for: {0}", path);
                            return false;
                        }

                        Diagnostics.ApplicationTracer.WriteFormatted(System.Diagnostics.TraceLevel.Verbose, "Matching {0} with {1}", path, pixelFilePath);

                        // The converter is chosen by the pixel file's extension. The header is
                        // re-encoded to the converted data's transfer syntax before its Image
                        // Pixel module is swapped for the converted one, so header and pixels
                        // share one transfer syntax.
                        using (Conversion.FileConverter converter = Conversion.ConverterFactory.Create(Path.GetExtension(pixelFilePath)))
                        {
                            converter.EmbedOriginal = false;
                            Sequence converted = converter.Convert(pixelFilePath, -1);
                            message = Sequence.ConvertTransferSyntax(message, converted.TransferSyntax);
                            replaceImagePixelModule(message, converted);
                        }
                    }

                    // Success is set only after the read and any pairing finish; the early returns
                    // above leave Completion unchanged.
                    m_Completion = ReadFileCompletions.Success;
                }
                catch (Exception ex)
                {
                    // Only a Success, which getPassword sets when a password is entered, is turned
                    // back into Failure. AbortFurtherReads and SkipFile from the dialog are kept
                    // and reach the caller through Completion.
                    if (m_Completion == ReadFileCompletions.Success)
                    {
                        m_Completion = ReadFileCompletions.Failure;
                    }
                    Diagnostics.ApplicationTracer.WriteFormatted(System.Diagnostics.TraceLevel.Verbose, ex);
                }
            }
            return m_Completion == ReadFileCompletions.Success;
        }

        /// <summary>
        /// Every listed Image Pixel attribute, including the palette tables and the ICC profile, is
        /// removed first, so none of the old values remain even where the converted set has no such
        /// element. The converted elements are then added with DupFlag.Replace.
        /// </summary>
        private static void replaceImagePixelModule(Sequence message, Sequence pixels)
        {
            // Replace the old Image Pixel module with the newly converted one
            message.DeleteElement(DicomTag.SamplesPerPixel);
            message.DeleteElement(DicomTag.Rows);
            message.DeleteElement(DicomTag.Columns);
            message.DeleteElement(DicomTag.BitsAllocated);
            message.DeleteElement(DicomTag.BitsStored);
            message.DeleteElement(DicomTag.HighBit);
            message.DeleteElement(DicomTag.PixelRepresentation);
            message.DeleteElement(DicomTag.PixelData);
            message.DeleteElement(DicomTag.PlanarConfiguration);
            message.DeleteElement(DicomTag.SmallestImagePixelValue);
            message.DeleteElement(DicomTag.LargestImagePixelValue);
            message.DeleteElement(DicomTag.RedPaletteColorLookupTableDescriptor);
            message.DeleteElement(DicomTag.GreenPaletteColorLookupTableDescriptor);
            message.DeleteElement(DicomTag.BluePaletteColorLookupTableDescriptor);
            message.DeleteElement(DicomTag.RedPaletteColorLookupTableData);
            message.DeleteElement(DicomTag.GreenPaletteColorLookupTableData);
            message.DeleteElement(DicomTag.BluePaletteColorLookupTableData);
            message.DeleteElement(DicomTag.ICCProfile);
            message.Add(pixels, Sequence.DupFlag.Replace);
        }

        /// <summary>
        /// The password dialog is attached only when the licence has the encrypted Part 10 feature;
        /// otherwise no prompt is set on the reader.
        /// </summary>
        private DicomFile createPasswordReadyDicomFile()
        {
            DicomFile file = new DicomFile();
            if (ActivationManager.Activation.HasFeature(Feature.ReadEncryptedPart10File))
            {
                file.RequestPassword = new RequestPassword(getPassword);
            }
            return file;
        }

        /// <summary>
        /// Applies the same licence rule as createPasswordReadyDicomFile, for a DICOMDIR read from
        /// basePath.
        /// </summary>
        public DicomDir createPasswordReadyDicomDir( string basePath )
        {
            DicomDir dd = new DicomDir();
            dd.BasePath = basePath;
            if (ActivationManager.Activation.HasFeature(Feature.ReadEncryptedPart10File))
            {
                dd.RequestPassword = new RequestPassword(getPassword);
            }
            return dd;
        }

        /// <summary>
        /// Shows a topmost modal password dialog and maps its result. Retry sets the entered
        /// password, marks Completion Success and returns true. Abort sets an empty password with
        /// AbortFurtherReads, and Ignore does the same with SkipFile; both return false. Any other
        /// dialog result, such as OK or Cancel, throws an ApplicationException.
        /// </summary>
        private bool getPassword(IDecryptor decryptor)
        {
            using (EncryptionPasswordForm form = new EncryptionPasswordForm())
            {
                form.TopMost = true;
                switch (form.ShowDialog())
                {
                    case DialogResult.Abort:
                        decryptor.Password = "";
                        m_Completion = ReadFileCompletions.AbortFurtherReads;
                        return false;
                    case DialogResult.Retry:
                        decryptor.Password = form.Password;
                        m_Completion = ReadFileCompletions.Success;
                        return true;
                    case DialogResult.Ignore:
                        decryptor.Password = "";
                        m_Completion = ReadFileCompletions.SkipFile;
                        return false;
                    default:
                        throw new ApplicationException("Internal Error in getPassword(). Unknown DialogResult");
                }
            }
        }

        /// <summary>
        /// Builds a new list on each call, so callers may change it freely. It holds 21 reasons,
        /// with codes 110500 to 110516 and 110521 to 110524, all under the DCM scheme.
        /// </summary>
        public static List<DcmrContextGroup>  GetProcedureDiscontinuationReasons()
        {
            return new List<DcmrContextGroup>(){
                new DcmrContextGroup( ProcedureDiscontinuationReasonsCodingSchemeDesignator, "110500" ,"Doctor cancelled procedure"),
                new DcmrContextGroup( ProcedureDiscontinuationReasonsCodingSchemeDesignator, "110501" ,"Equipment failure"),
                new DcmrContextGroup( ProcedureDiscontinuationReasonsCodingSchemeDesignator, "110502" ,"Incorrect procedure ordered"),
                new DcmrContextGroup( ProcedureDiscontinuationReasonsCodingSchemeDesignator, "110503" ,"Patient allergic to media/contrast"),
                new DcmrContextGroup( ProcedureDiscontinuationReasonsCodingSchemeDesignator, "110504" ,"Patient died"),
                new DcmrContextGroup( ProcedureDiscontinuationReasonsCodingSchemeDesignator, "110505" ,"Patient refused to continue procedure"),
                new DcmrContextGroup( ProcedureDiscontinuationReasonsCodingSchemeDesignator, "110506" ,"Patient taken for treatment or surgery"),
                new DcmrContextGroup( ProcedureDiscontinuationReasonsCodingSchemeDesignator, "110507" ,"Patient did not arrive"),
                new DcmrContextGroup( ProcedureDiscontinuationReasonsCodingSchemeDesignator, "110508" ,"Patient pregnant"),
                new DcmrContextGroup( ProcedureDiscontinuationReasonsCodingSchemeDesignator, "110509" ,"Change of procedure for correct charging"),
                new DcmrContextGroup( ProcedureDiscontinuationReasonsCodingSchemeDesignator, "110510" ,"Duplicate order"),
                new DcmrContextGroup( ProcedureDiscontinuationReasonsCodingSchemeDesignator, "110511" ,"Nursing unit cancel"),
                new DcmrContextGroup( ProcedureDiscontinuationReasonsCodingSchemeDesignator, "110512" ,"Incorrect side ordered"),
                new DcmrContextGroup( ProcedureDiscontinuationReasonsCodingSchemeDesignator, "110513" ,"Discontinued for unspecified reason"),
                new DcmrContextGroup( ProcedureDiscontinuationReasonsCodingSchemeDesignator, "110514" ,"Incorrect worklist entry selected"),
                new DcmrContextGroup( ProcedureDiscontinuationReasonsCodingSchemeDesignator, "110515" ,"Patient condition prevented continuing"),
                new DcmrContextGroup( ProcedureDiscontinuationReasonsCodingSchemeDesignator, "110516" ,"Equipment change"),
                new DcmrContextGroup( ProcedureDiscontinuationReasonsCodingSchemeDesignator, "110521" ,"Objects incorrectly formatted"),
                new DcmrContextGroup( ProcedureDiscontinuationReasonsCodingSchemeDesignator, "110522" ,"Object Types not supported"),
                new DcmrContextGroup( ProcedureDiscontinuationReasonsCodingSchemeDesignator, "110523" ,"Object Set Incomplete"),
                new DcmrContextGroup( ProcedureDiscontinuationReasonsCodingSchemeDesignator, "110524" ,"Media Failure")
            };
        }


    }
}
