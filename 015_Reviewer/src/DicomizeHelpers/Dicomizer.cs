/*
 * Converts each DicomizeReviewerInstance in a series into a plain ReviewerInstance holding DICOM
 * data built from its source file. The originals are then replaced with the converted instances.
 * For each instance, a converter chosen by file extension produces a data-element sequence. The
 * image pixel module read from that sequence picks the SOP class UID through
 * DetermineSCSOPClassUID. A new instance UID, the creation date and time, and creator-identifying
 * elements are added before the sequence is attached to the new instance's message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Reviewer.Common.Conversion;
using LorbeRio.Display.Utilities;

namespace Reviewer.DicomizeHelpers
{
    public class Dicomizer
    {

     

        /// <summary>
        /// Throws ApplicationException at the first instance whose extension has no converter.
        /// Because the series is changed only after the loop, the series then keeps all of its
        /// original instances.
        /// </summary>
        public void DicomizeSeries(Reviewer.Common.IOD.ReviewerSeries series)
        {
            series.GeneralEquipmentModule.Set_Manufacturer("Pririren Corporation");

            string sourceSCSOPClassUID;
            IList<Common.IOD.ReviewerInstance> dicomized_instances = new List<Common.IOD.ReviewerInstance>();
            IList<Common.IOD.ReviewerInstance> old_instances = new List<Common.IOD.ReviewerInstance>();
            // Only DicomizeReviewerInstance items are converted, and all other instances stay as
            // they are. The manufacturer is set on the series even when there is nothing to
            // convert.
            foreach(DicomizeReviewerInstance instance in series.Instances.Where(inst => inst is  DicomizeReviewerInstance))
            {
                old_instances.Add(instance);
                //These attributes are specific to the DicomizeReviewerInstance type.
                Common.IOD.ReviewerInstance i = instance.CopyTo(new Common.IOD.ReviewerInstance());

                LorbeRio.Common.Lib.DataElement.Sequence seq = null;

                using (Common.Conversion.FileConverter cf = Common.Conversion.ConverterFactory.Create(System.IO.Path.GetExtension(instance.SourcePath)))
                {
                    if (cf == null)
                        throw new ApplicationException(string.Format("Cannot convert file {0}, unsupported type.", instance.SourcePath));

                    cf.EmbedOriginal = Reviewer.Configuration.ConfigurationManager.AppConfig.DicomizeConfig.EmbedOriginalObject;

                    seq = cf.Convert(instance.SourcePath, -1, instance.ImageModificationHistory, true);

                    LorbeRio.Common.Lib.IOD.Module.CImagePixelModule ipm = new LorbeRio.Common.Lib.IOD.Module.CImagePixelModule();
                    ipm.Read(seq);
                    // The UID chosen depends on the pixel module of this instance's own converted
                    // data, so instances in one series can end up with different classes.
                    sourceSCSOPClassUID = DetermineSCSOPClassUID(ipm);
                }



                i.Set_SOPClassUID(sourceSCSOPClassUID);
                // Each converted instance gets a freshly generated UID rather than keeping the one
                // it was copied with.
                i.Set_SOPInstanceUID(LorbeRio.Common.Lib.Misc.Unique.CreateUniqueUID());
                i.Set_InstanceCreationDate(new LorbeRio.Common.Lib.DataElement.DicomDateTime(DateTime.Now));
                i.Set_InstanceCreationTime(new LorbeRio.Common.Lib.DataElement.DicomDateTime(DateTime.Now));

                //Add some characteristics to specifically identify Image Reviewer as the creator
                string name = Reviewer.Common.Activation.ActivationManager.GetEditionName();
                

                
                // These elements are appended to the converted sequence itself, so they reach the
                // message together with the pixel data. Their values include the machine name, the
                // edition name and the library's implementation version name.
                seq.Add(new LorbeRio.Common.Lib.DataElement.CS(0x00080064, "YES"));
                seq.Add(new LorbeRio.Common.Lib.DataElement.CS(0x00080064, "WSD"));
                seq.Add(new LorbeRio.Common.Lib.DataElement.CS(0x00080008, "DERIVED\\SECONDARY"));
                seq.Add(new LorbeRio.Common.Lib.DataElement.LO(0x00080070, "Pririren Corporation"));
                seq.Add(new LorbeRio.Common.Lib.DataElement.LO(0x00181010, Environment.MachineName));
                seq.Add(new LorbeRio.Common.Lib.DataElement.LO(0x00181018, name));
                seq.Add(new LorbeRio.Common.Lib.DataElement.DA(0x00080022,DateTime.Now.Date));
                seq.Add(new LorbeRio.Common.Lib.DataElement.DA(0x00080023, DateTime.Now.Date));
                seq.Add(new LorbeRio.Common.Lib.DataElement.DA(0x00181012, DateTime.Now.Date));
                seq.Add(new LorbeRio.Common.Lib.DataElement.TM(0x00181014, DateTime.Now));
                seq.Add(new LorbeRio.Common.Lib.DataElement.LO(0x00181016, "Pririren Corporation"));

                seq.Add(new LorbeRio.Common.Lib.DataElement.LO(0x00181019, LorbeRio.Common.Lib.Global.ImplementationVersionName));



                // The message takes its transfer syntax from the converter's sequence before that
                // sequence is added.
                i.DicomMsg.TransferSyntax = seq.TransferSyntax;
                i.DicomMsg.Add(seq);

                dicomized_instances.Add(i);
            }

            // Removal and addition wait until every conversion has finished, because changing
            // series.Instances while the Where query is enumerating it would break the loop. The
            // converted instances are appended at the end of the collection.
            old_instances.ToList().ForEach(inst => series.Instances.Remove(inst));
            dicomized_instances.ToList().ForEach(inst => series.Instances.Add(inst));
        }


        /// <summary>
        /// With UserGenericSCIOD on, always returns the UID ending in .7. Otherwise it starts from
        /// .7.4, and for MONOCHROME1 or MONOCHROME2 it switches to .7.1, .7.2 or .7.3 when the
        /// first BitsAllocated value is 1, 8 or 16. Example: MONOCHROME2 with 12 bits allocated
        /// keeps .7.4.
        /// </summary>
        public static string DetermineSCSOPClassUID(LorbeRio.Common.Lib.IOD.Module.CImagePixelModule ipm)
        {
            string result = "1.2.840.10008.5.1.4.1.1.7";

            if (!Configuration.ConfigurationManager.AppConfig.DicomizeConfig.UserGenericSCIOD)
            {
                result = "1.2.840.10008.5.1.4.1.1.7.4";

                // The photometric interpretation is compared as an exact, case-sensitive string.
                if (ipm.PhotometricInterpretation.ToString() == "MONOCHROME1" || ipm.PhotometricInterpretation.ToString() == "MONOCHROME2")
                {
                    if (ipm.BitsAllocated[0] == 1)
                    {
                        result = "1.2.840.10008.5.1.4.1.1.7.1";
                    }
                    if (ipm.BitsAllocated[0] == 8)
                    {
                        result = "1.2.840.10008.5.1.4.1.1.7.2";
                    }
                    if (ipm.BitsAllocated[0] == 16)
                    {
                        result = "1.2.840.10008.5.1.4.1.1.7.3";
                    }
                }
            }

            return result;
        }
    }
}
