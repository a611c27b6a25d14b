using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Lib.DIMSE;
using LorbeRio.Common.Lib.Exceptions;
using LorbeRio.Common.Lib.IOD;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Common.Media;
using Xunit;

namespace Reviewer.Tests
{
    /// <summary>
    /// Part 007 IOD modules, IODs and DIMSE messages: read from a data set, changed, written back.
    /// </summary>
    [Collection("LogMsg")]
    public class Part007IodTests
    {
        public Part007IodTests()
        {
            Part007Global.Start();
        }

        private static string Value(Sequence ds, DicomTag tag)
        {
            return ((BaseVarStr)ds.FindElement(tag))[0];
        }

        /// <summary>A data set saved to a file in 007's own XML form and loaded again.</summary>
        private static Sequence ThroughFile(Sequence ds)
        {
            string path = Path.Combine(Path.GetTempPath(), "Part007Iod-" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                XmlDocument doc = new XmlDocument();
                XmlElement root = doc.CreateElement("dataset");
                doc.AppendChild(root);
                ds.WriteXml(doc, root);
                doc.Save(path);
                XmlDocument loaded = new XmlDocument();
                loaded.Load(path);
                Sequence back = new Sequence();
                back.ReadDataXml(loaded.DocumentElement);
                return back;
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// A mammography image written by dcmtk's dump2dcm is read as the program reads files
        /// (008's DicomFile), its modules are read from the data set, changed, written back into
        /// it, and the file written again is checked with dcmdump.
        /// </summary>
        [Fact]
        public void ModulesReadFromAFileAreChangedAndWrittenBack()
        {
            string dir = Path.Combine(Path.GetTempPath(), "Part007Iod-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                File.WriteAllText(Path.Combine(dir, "mg.txt"),
                    "(0008,0016) UI =DigitalMammographyXRayImageStorageForPresentation\n(0008,0018) UI [1.2.826.0.1.3680043.2.1.1.1]\n" +
                    "(0008,0060) CS [MG]\n(0010,0010) PN [Doe^John]\n(0010,0020) LO [ID-42]\n(0010,0040) CS [M]\n" +
                    "(0020,000d) UI [1.2.826.0.1.3680043.2.1]\n(0020,000e) UI [1.2.826.0.1.3680043.2.1.1]\n(0020,0013) IS [7]\n" +
                    "(0028,0002) US 1\n(0028,0004) CS [MONOCHROME2]\n(0028,0010) US 2\n(0028,0011) US 2\n(0028,0100) US 16\n" +
                    "(0028,0101) US 12\n(0028,0102) US 11\n(0028,0103) US 0\n(0028,1050) DS [40]\n(0028,1051) DS [400]\n" +
                    "(7fe0,0010) OW 0001\\0002\\0003\\0004\n");
                Part008MediaTests.Run(dir, "dump2dcm", "mg.txt IM1");
                Sequence data = new DicomFile().ReadDicomFile(Path.Combine(dir, "IM1"), DicomReadMode.Normal);

                CPatientModule patient = new CPatientModule();
                CGeneralStudyModule study = new CGeneralStudyModule();
                CGeneralSeriesModule series = new CGeneralSeriesModule();
                CGeneralImageModule image = new CGeneralImageModule();
                CImagePixelModule pixel = new CImagePixelModule();
                CVOILUTModule voi = new CVOILUTModule();
                CSOPCommon sop = new CSOPCommon();
                IODModuleBase[] modules = { patient, study, series, image, pixel, voi, sop };
                foreach (IODModuleBase module in modules)
                    module.Read(data);

                Assert.Equal("Doe", patient.GetFirst_PatientsName().FamilyName.ToString());
                Assert.Equal("ID-42", patient.GetFirst_PatientID());
                Assert.Equal("1.2.826.0.1.3680043.2.1", study.GetFirst_StudyInstanceUID());
                Assert.Equal("MG", series.GetFirst_Modality());
                Assert.Equal("7", image.GetFirst_InstanceNumber());
                Assert.Equal((ushort)12, pixel.GetFirst_BitsStored());
                Assert.Equal("40", voi.GetFirst_WindowCenter());
                Assert.Equal("1.2.840.10008.5.1.4.1.1.1.2", sop.GetFirst_SOPClassUID());

                patient.Set_PatientID("ID-43");
                voi.Set_WindowCenter("50");
                image.Set_InstanceNumber("8");
                foreach (IODModuleBase module in modules)
                    module.Write(data);
                new DicomFile().WriteDicomFile(Path.Combine(dir, "IM2"), data);

                string dump = Part008MediaTests.Run(dir, "dcmdump", "+L IM2");
                foreach (string line in new[] { "(0010,0020) LO [ID-43]", "(0028,1050) DS [50]", "(0020,0013) IS [8]",
                    "(0010,0010) PN [Doe^John]", "(0020,000e) UI [1.2.826.0.1.3680043.2.1.1]", "(0028,0101) US 12",
                    "(0028,1051) DS [400]", "(0008,0018) UI [1.2.826.0.1.3680043.2.1.1.1]", "(7fe0,0010) OW 0001\\0002\\0003\\0004" })
                    Assert.Contains(line, dump);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void MammographyIodReadsAndWritesItsImageAndDoseModules()
        {
            Sequence ds = new Sequence();
            ds.Add(new CS(DicomTag.PositionerType, "MAMMOGRAPHIC"));
            ds.Add(new CS(DicomTag.ImageLaterality, "L"));
            ds.Add(new CS(DicomTag.OrganExposed, "BREAST"));
            ds.Add(new DS(DicomTag.KVP, "28"));
            ds.Add(new DS(DicomTag.OrganDose, "1.2"));
            SQ view = new SQ(DicomTag.ViewCodeSequence);
            view.AddItem().Add(new SH(DicomTag.CodeValue, "R-10242"));
            ds.Add(view);
            SQ region = new SQ(DicomTag.AnatomicRegionSequence);
            region.AddItem().Add(new SH(DicomTag.CodeValue, "T-04000"));
            ds.Add(region);
            SQ structure = new SQ(DicomTag.PrimaryAnatomicStructureSequence);
            structure.AddItem().Add(new SH(DicomTag.CodeValue, "T-04100"));
            ds.Add(structure);

            DigitalMammographyXRayImageIOD iod = new DigitalMammographyXRayImageIOD();
            iod.Read(ThroughFile(ds));
            Assert.Equal("L", iod.MammographyImageModule.ImageLaterality[0]);
            Assert.Equal("28", iod.XRayAcquisitionDoseModule.KVP[0]);
            Assert.Equal(1, iod.MammographyImageModule.ViewCodeSequence.Count);

            iod.XRayAcquisitionDoseModule.KVP[0] = "30";
            Sequence written = new Sequence();
            iod.Write(written);
            Assert.Equal("30", Value(written, DicomTag.KVP));
            Assert.Equal("1.2", Value(written, DicomTag.OrganDose));
            Assert.Equal("MAMMOGRAPHIC", Value(written, DicomTag.PositionerType));
            foreach (uint tag in new uint[] { DicomTag.ViewCodeSequence, DicomTag.AnatomicRegionSequence, DicomTag.PrimaryAnatomicStructureSequence })
            {
                SQ sq = (SQ)written.FindElement(tag);
                Assert.Equal(1, sq.Count);
                Assert.Equal(Value(((SQ)ds.FindElement(tag))[0], DicomTag.CodeValue), Value(sq[0], DicomTag.CodeValue));
            }
        }

        [Fact]
        public void RadiationDoseModuleTravelsWithThePerformedProcedureStep()
        {
            ModalityPerformedProcedureStepIOD mpps = new ModalityPerformedProcedureStepIOD();
            mpps.RadiationDoseModule.TotalNumberOfExposures.Count = 1;
            mpps.RadiationDoseModule.TotalNumberOfExposures[0] = 4;
            mpps.RadiationDoseModule.AnatomicStructureSpaceOrRegionSequence.Append();
            Sequence written = new Sequence();
            mpps.Write(written);

            ModalityPerformedProcedureStepIOD back = new ModalityPerformedProcedureStepIOD();
            back.Read(ThroughFile(written));
            Assert.Equal((ushort)4, back.RadiationDoseModule.TotalNumberOfExposures[0]);
            Assert.Equal(1, back.RadiationDoseModule.AnatomicStructureSpaceOrRegionSequence.Count);
        }

        [Fact]
        public void FindAndStoreRequestsRoundTripThroughTheirCommandSets()
        {
            CFindRq find = new CFindRq();
            find.Set_AffectedSOPClassUID("1.2.840.10008.5.1.4.1.2.2.1");
            find.Set_MessageID(7);
            find.Set_Priority(2);
            Sequence msg = new Sequence();
            find.Write(msg);
            Sequence identifier = new Sequence();
            identifier.Add(new CS(DicomTag.QueryRetrieveLevel, "STUDY"));
            msg.Add(identifier);

            Assert.Equal(Commands.CFindRQ, ((US)msg.FindElement(DicomTag.CommandField))[0]);
            Assert.Equal(DataSets.TypeData, ((US)msg.FindElement(DicomTag.CommandDataSetType))[0]);
            CFindRq findBack = new CFindRq();
            findBack.Read(ThroughFile(msg));
            Assert.Equal("1.2.840.10008.5.1.4.1.2.2.1", findBack.GetFirst_AffectedSOPClassUID());
            Assert.Equal((ushort)7, findBack.GetFirst_MessageID());
            Assert.Equal((ushort)2, findBack.GetFirst_Priority());
            Assert.Equal("STUDY", Value(findBack.InputMsg, DicomTag.QueryRetrieveLevel));

            CFindRsp rsp = new CFindRsp();
            rsp.Set_MessageIDBeingRespondedTo(7);
            rsp.Set_AffectedSOPClassUID("1.2.840.10008.5.1.4.1.2.2.1");
            rsp.Set_Status(CFindRsp.StatusPending);
            Sequence rspMsg = new Sequence();
            rsp.Write(rspMsg);
            CFindRsp rspBack = new CFindRsp();
            rspBack.Read(rspMsg);
            Assert.Equal(CFindRsp.StatusPending, rspBack.Status[0]);
            Assert.Equal((ushort)7, rspBack.GetFirst_MessageIDBeingRespondedTo());

            CStoreRq store = new CStoreRq();
            store.Set_AffectedSOPClassUID("1.2.840.10008.5.1.4.1.1.7");
            store.Set_AffectedSOPInstanceUID("1.2.826.0.1.3680043.2.1.1.1");
            store.Set_MessageID(9);
            store.Set_Priority(0);
            store.Set_MoveOriginatorApplicationEntity("MOVESCU");
            store.Set_MoveOriginatorMessageID(3);
            Sequence storeMsg = new Sequence();
            store.Write(storeMsg);
            CStoreRq storeBack = new CStoreRq();
            storeBack.Read(ThroughFile(storeMsg));
            Assert.Equal("1.2.826.0.1.3680043.2.1.1.1", storeBack.GetFirst_AffectedSOPInstanceUID());
            Assert.Equal("MOVESCU", storeBack.GetFirst_MoveOriginatorApplicationEntity());
            Assert.Equal((ushort)3, storeBack.GetFirst_MoveOriginatorMessageID());
            Assert.Equal(Commands.CStoreRSP, storeBack.RspTag);
        }

        /// <summary>
        /// Each DIMSE message class writes the command code of its name (Commands.CEchoRQ for
        /// CEchoRq ...) and reads back every command element it writes.
        /// </summary>
        [Fact]
        public void EveryDimseMessageCarriesItsCommandCodeAndReadsBackItsElements()
        {
            List<string> wrong = new List<string>();
            BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            foreach (Type type in typeof(DIMSEBase).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(DIMSEBase))))
            {
                DIMSEBase filled = (DIMSEBase)Activator.CreateInstance(type);
                FieldInfo expected = typeof(Commands).GetField(type.Name.EndsWith("Rq") ? type.Name.Replace("Rq", "RQ") : type.Name.Replace("Rsp", "RSP"));
                if ((ushort)expected.GetValue(null) != filled.CmdTag)
                    wrong.Add(type.Name + " command " + filled.CmdTag.ToString("X4"));
                FieldInfo[] elements = type.GetFields(all).Where(f => typeof(DataElementBase).IsAssignableFrom(f.FieldType)).ToArray();
                foreach (DataElementBase e in elements.Select(f => f.GetValue(filled)).Where(e => e is BaseVarStr || e is US || e is UL))
                {
                    e.Count = 1;
                    if (e is BaseVarStr)
                        ((BaseVarStr)e)[0] = "1";
                }
                Sequence written = new Sequence();
                filled.Write(written);
                DIMSEBase back = (DIMSEBase)Activator.CreateInstance(type);
                back.Read(written);
                foreach (FieldInfo f in elements)
                {
                    DataElementBase e = (DataElementBase)f.GetValue(filled), e2 = (DataElementBase)f.GetValue(back);
                    if (e2.Count != e.Count || e2.Tag != e.Tag)
                        wrong.Add(type.Name + "." + f.Name + " " + e.Tag);
                }
            }
            Assert.Empty(wrong);
        }

        [Fact]
        public void MessagesOfAnotherCommandOrWithoutCommandFieldAreRejected()
        {
            CFindRq find = new CFindRq();
            find.Set_AffectedSOPClassUID("1.2.840.10008.5.1.4.1.2.2.1");
            find.Set_MessageID(1);
            find.Set_Priority(0);
            Sequence msg = new Sequence();
            find.Write(msg);
            Assert.Throws<ApplicationException>(() => new CStoreRq().Read(msg));
            Assert.Throws<DicomException>(() => new CFindRq().Read(new Sequence()));
        }

        [Fact]
        public void TypeOneAttributesAreReportedMissingAndTypeTwoAreWrittenEmpty()
        {
            CGeneralStudyModule study = new CGeneralStudyModule();
            DicomException missing = Assert.Throws<DicomException>(() => study.Validate());
            AT offending = (AT)missing.Response.FindElement((DicomTag)0x1005u);
            Assert.Equal((uint)DicomTag.StudyInstanceUID, offending[0].Tag);

            study.Set_StudyInstanceUID("1.2.3");
            study.Validate();
            Sequence written = new Sequence();
            study.Write(written);
            // Type 2 (ReqEmpty) is written even when empty; an empty type 3 (Optional) is not.
            Assert.Equal(0, written.FindElement(DicomTag.StudyDate).Count);
            Assert.Null(written.FindElement(DicomTag.StudyDescription));

            CMammographyImageModule mammo = new CMammographyImageModule();
            Assert.Throws<DicomException>(() => mammo.Validate());
        }

        /// <summary>
        /// Every module and sequence item, filled with one value per attribute and one item per
        /// sequence, is written and read into a new instance: each attribute must come back under
        /// the tag it was written with.
        /// </summary>
        [Fact]
        public void EveryModuleAndItemReadsBackWhatItWrites()
        {
            List<string> lost = new List<string>();
            BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            foreach (Type type in typeof(ItemBase).Assembly.GetTypes())
            {
                MethodInfo read = type.GetMethod("Read", new[] { typeof(Sequence) });
                MethodInfo write = type.GetMethod("DoWrite", new[] { typeof(Sequence) });
                if (!typeof(ItemBase).IsAssignableFrom(type) || type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null || read == null || write == null)
                    continue;
                Func<object> create = () => type == typeof(COverlayPlaneModule) ? new COverlayPlaneModule(0x6000) : Activator.CreateInstance(type);
                object filled = create();
                FieldInfo[] elements = type.GetFields(all).Where(f => typeof(DataElementBase).IsAssignableFrom(f.FieldType)).ToArray();
                foreach (DataElementBase e in elements.Select(f => f.GetValue(filled)).OfType<DataElementBase>())
                {
                    if (e is BaseVarStr)
                    {
                        e.Count = 1;
                        ((BaseVarStr)e)[0] = "1";
                    }
                    else if (e is US || e is UL || e is SS || e is SL || e is FL || e is FD)
                        e.Count = 1;
                }
                // VOI LUT items are read by their LUT Data, which a filled item does not hold.
                FieldInfo[] sequences = type.GetFields(all).Where(f => f.FieldType.GetMethod("Append", Type.EmptyTypes) != null
                    && f.FieldType.GetProperty("Count") != null && f.FieldType.Namespace.EndsWith(".VOILUTSequence") == false).ToArray();
                foreach (FieldInfo f in sequences)
                    f.FieldType.GetMethod("Append", Type.EmptyTypes).Invoke(f.GetValue(filled), null);
                Sequence written = new Sequence();
                write.Invoke(filled, new object[] { written });
                object back = create();
                read.Invoke(back, new object[] { written });

                foreach (FieldInfo f in elements)
                {
                    DataElementBase e = (DataElementBase)f.GetValue(filled), e2 = (DataElementBase)f.GetValue(back);
                    if (e != null && e.Count > 0 && (e2.Count != e.Count || e2.Tag != e.Tag))
                        lost.Add(type.FullName + "." + f.Name + " " + e.Tag);
                }
                foreach (FieldInfo f in sequences)
                    if ((int)f.FieldType.GetProperty("Count").GetValue(f.GetValue(back), null) != 1)
                        lost.Add(type.FullName + "." + f.Name);
            }
            Assert.Empty(lost);
        }

        [Fact]
        public void SequencesWithSeveralItemsKeepTheirItemsInOrder()
        {
            CGeneralStudyModule study = new CGeneralStudyModule();
            study.Set_StudyInstanceUID("1.2.3");
            foreach (string code in new[] { "P1", "P2", "P3" })
                study.ProcedureCodeSequence.Append().Set_CodeValue(code);
            Sequence written = new Sequence();
            study.Write(written);
            Assert.Equal(3, ((SQ)written.FindElement(DicomTag.ProcedureCodeSequence)).Count);

            CGeneralStudyModule back = new CGeneralStudyModule();
            back.Read(ThroughFile(written));
            Assert.Equal(3, back.ProcedureCodeSequence.Count);
            Assert.Equal("P1", back.ProcedureCodeSequence[0].GetFirst_CodeValue());
            Assert.Equal("P3", back.ProcedureCodeSequence[2].GetFirst_CodeValue());
            CGeneralStudyModule copy = (CGeneralStudyModule)back.Copy();
            back.ProcedureCodeSequence[1].Set_CodeValue("changed");
            Assert.Equal("P2", copy.ProcedureCodeSequence[1].GetFirst_CodeValue());
        }

        [Fact]
        public void SequenceComparerReportsWhatAModuleChanged()
        {
            CPatientModule patient = new CPatientModule();
            patient.Set_PatientID("ID-42");
            patient.Set_PatientsSex("F");
            Sequence written = new Sequence();
            patient.Write(written);
            // Write hands on the module's own elements; the template keeps a copy of them.
            Sequence template = written.Copy();

            SequenceComparer same = new SequenceComparer(template);
            same.CompareSequences(written);
            Assert.False(same.TemplateElementDiffersFromMessageElement);
            Assert.False(same.ElementsMissingFromMessage);

            patient.Set_PatientID("ID-43");
            patient.Set_PatientComments("note");
            Sequence message = new Sequence();
            patient.Write(message);
            message.DeleteElement(DicomTag.PatientSex);
            SequenceComparer changed = new SequenceComparer(template);
            changed.CompareSequences(message);
            Assert.True(changed.NonEmptyTemplateElementDiffersFromNonEmptyMessageElement);
            Assert.True(changed.ElementsMissingFromMessage);
            Assert.True(changed.NonNullElementsMissingFromMessage);
            Assert.True(changed.ElementsMissingFromTemplate);
        }
    }
}
