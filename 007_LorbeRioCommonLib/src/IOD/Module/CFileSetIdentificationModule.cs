/*
 * Carries the three file-set identification attributes of group 0x0004 as CS fields that are read
 * from and written to a Sequence message: File-set ID, File-set Descriptor File ID and that file's
 * Specific Character Set. Create, called by the constructor, gives File-set ID the ReqEmpty level
 * and the other two Optional, and DoWrite uses those levels to decide what it emits. Read hands
 * group 0x0004 to ReadGroup0004 after base.Read, while Validate, CopyTo and Dump treat the three
 * fields alike.
 */
using System;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module
{
    public class CFileSetIdentificationModule : IODModuleBase
    {
        /// <summary>
        /// Because it is ReqEmpty, DoWrite emits (0004,1130) even when no value has been set, which
        /// produces an empty element in the output.
        /// </summary>
        private CS m_FileSetID;
        /// <summary>
        /// The tag comment allows 1-8 values, but Set_FileSetDescriptorFileID stores only one.
        /// Further values have to be placed through the CS object itself, by setting Count and then
        /// the indexer.
        /// </summary>
        private CS m_FileSetDescriptorFileID;
        private CS m_SpecificCharacterSetOfFileSetDescriptorFile;

        public CS FileSetID
        //  (0004,1130) FileSetID CS 1 Required Empty
        {
            get
            {
                return m_FileSetID;
            }
        }

        /// <summary>
        /// Clears any earlier value and stores exactly one, so calling it twice still leaves Count
        /// at 1.
        /// </summary>
        public void Set_FileSetID( string value)
        {
                m_FileSetID.Empty();
                m_FileSetID.Count = 1;
                m_FileSetID[0] = value;
        }

        /// <summary>
        /// Yields defaultValue only when Count is 0; otherwise it returns the first value and
        /// ignores any after it.
        /// </summary>
        public string GetFirst_FileSetID( string defaultValue)
        {
            if(m_FileSetID.Count == 0)
            {
                return defaultValue;
            }
            return m_FileSetID[0];
        }

        /// <summary>
        /// Use this overload when a missing ID is an error: it raises ApplicationException on Count
        /// 0.
        /// </summary>
        public string GetFirst_FileSetID()
        {
            if(m_FileSetID.Count == 0)
            {
                throw(new System.ApplicationException("FileSetID is empty"));
            }
            return m_FileSetID[0];
        }


        public CS FileSetDescriptorFileID
        //  (0004,1141) FileSetDescriptorFileID CS 1-8 Optional
        {
            get
            {
                return m_FileSetDescriptorFileID;
            }
        }

        /// <summary>
        /// Keeps a single value, so a field read with three IDs drops to Count 1 after this call.
        /// </summary>
        public void Set_FileSetDescriptorFileID( string value)
        {
                m_FileSetDescriptorFileID.Empty();
                m_FileSetDescriptorFileID.Count = 1;
                m_FileSetDescriptorFileID[0] = value;
        }

        public string GetFirst_FileSetDescriptorFileID( string defaultValue)
        {
            if(m_FileSetDescriptorFileID.Count == 0)
            {
                return defaultValue;
            }
            return m_FileSetDescriptorFileID[0];
        }

        public string GetFirst_FileSetDescriptorFileID()
        {
            if(m_FileSetDescriptorFileID.Count == 0)
            {
                throw(new System.ApplicationException("FileSetDescriptorFileID is empty"));
            }
            return m_FileSetDescriptorFileID[0];
        }


        public CS SpecificCharacterSetOfFileSetDescriptorFile
        //  (0004,1142) SpecificCharacterSetOfFileSetDescriptorFile CS 1 Optional
        {
            get
            {
                return m_SpecificCharacterSetOfFileSetDescriptorFile;
            }
        }

        /// <summary>
        /// Same single-value replacement, applied to (0004,1142).
        /// </summary>
        public void Set_SpecificCharacterSetOfFileSetDescriptorFile( string value)
        {
                m_SpecificCharacterSetOfFileSetDescriptorFile.Empty();
                m_SpecificCharacterSetOfFileSetDescriptorFile.Count = 1;
                m_SpecificCharacterSetOfFileSetDescriptorFile[0] = value;
        }

        public string GetFirst_SpecificCharacterSetOfFileSetDescriptorFile( string defaultValue)
        {
            if(m_SpecificCharacterSetOfFileSetDescriptorFile.Count == 0)
            {
                return defaultValue;
            }
            return m_SpecificCharacterSetOfFileSetDescriptorFile[0];
        }

        public string GetFirst_SpecificCharacterSetOfFileSetDescriptorFile()
        {
            if(m_SpecificCharacterSetOfFileSetDescriptorFile.Count == 0)
            {
                throw(new System.ApplicationException("SpecificCharacterSetOfFileSetDescriptorFile is empty"));
            }
            return m_SpecificCharacterSetOfFileSetDescriptorFile[0];
        }

        //  End Module
        public CFileSetIdentificationModule() : base()
        {
            Create();
        }  //  end constructor

        /// <summary>
        /// Sets each tag and Mandatory level once per instance. The Optional fields are written
        /// only after they get values, while the ReqEmpty field is written every time.
        /// </summary>
        private void Create()
        {
            //(0004,1130) FileSetID
            m_FileSetID = new CS(0x00041130);
            m_FileSetID.Mandatory = Mandatories.ReqEmpty;
            //(0004,1141) FileSetDescriptorFileID
            m_FileSetDescriptorFileID = new CS(0x00041141);
            m_FileSetDescriptorFileID.Mandatory = Mandatories.Optional;
            //(0004,1142) SpecificCharacterSetOfFileSetDescriptorFile
            m_SpecificCharacterSetOfFileSetDescriptorFile = new CS(0x00041142);
            m_SpecificCharacterSetOfFileSetDescriptorFile.Mandatory = Mandatories.Optional;
        }

        /// <summary>
        /// The count checks run in field order, so if one of them throws, the later fields go
        /// unchecked.
        /// </summary>
        public void Validate()
        {
            m_FileSetID.ValidateCount();
            m_FileSetDescriptorFileID.ValidateCount();
            m_SpecificCharacterSetOfFileSetDescriptorFile.ValidateCount();
        }

        /// <summary>
        /// Maps element numbers 0x1130, 0x1141 and 0x1142 to the three fields; any other element of
        /// group 0x0004 is ignored here.
        /// </summary>
        private void ReadGroup0004(Group group)
        {
            foreach(DataElementBase item in group)
            {
                ushort element = item.Tag.Element;
                switch(element)
                {
                    case 0x1130:
                    {
                        // CS is the only accepted type. The field is passed by ref so
                        // SetDataElement can replace the instance that Create built.
                        Type[] dataElementTypes = { typeof(LorbeRio.Common.Lib.DataElement.CS)};
                        SetDataElement(ref m_FileSetID, item, dataElementTypes);
                        break;
                    }
                    case 0x1141:
                    {
                        Type[] dataElementTypes = { typeof(LorbeRio.Common.Lib.DataElement.CS)};
                        SetDataElement(ref m_FileSetDescriptorFileID, item, dataElementTypes);
                        break;
                    }
                    case 0x1142:
                    {
                        Type[] dataElementTypes = { typeof(LorbeRio.Common.Lib.DataElement.CS)};
                        SetDataElement(ref m_SpecificCharacterSetOfFileSetDescriptorFile, item, dataElementTypes);
                        break;
                    }
                }  //  end switch
            }  //  end foreach
        }  //  end ReadGroup0004

        /// <summary>
        /// After base.Read has seen the whole message, every group except 0x0004 is passed over.
        /// </summary>
        public override void Read(Sequence inputMsg)
        {
            base.Read (inputMsg);
            foreach(Group group in inputMsg)
            {
                ushort groupNumber = group.GroupNumber;
                switch(groupNumber)
                {
                    case 0x0004:
                        ReadGroup0004(group);
                        break;
                }  //  end switch on group number
            }  //  end foreach
        } //  end Read

        /// <summary>
        /// Worked case: with nothing set, FileSetID (ReqEmpty) is still added with no value, and
        /// the two Optional fields at Count 0 are left out. After Set_FileSetDescriptorFileID, that
        /// field is added as well, with the Replace flag.
        /// </summary>
        public override void DoWrite(Sequence outputMsg)
        {
            base.DoWrite (outputMsg);
            //  (0004,1130) FileSetID
            if(m_FileSetID.Mandatory != Mandatories.DontSend)
            {
                if(m_FileSetID.Mandatory == Mandatories.ReqEmpty || m_FileSetID.Count > 0)
                {
                    outputMsg.Add (m_FileSetID, Sequence.DupFlag.Replace);
                }
            }
            //  (0004,1141) FileSetDescriptorFileID
            if(m_FileSetDescriptorFileID.Mandatory != Mandatories.DontSend)
            {
                if(m_FileSetDescriptorFileID.Mandatory == Mandatories.ReqEmpty || m_FileSetDescriptorFileID.Count > 0)
                {
                    outputMsg.Add (m_FileSetDescriptorFileID, Sequence.DupFlag.Replace);
                }
            }
            //  (0004,1142) SpecificCharacterSetOfFileSetDescriptorFile
            if(m_SpecificCharacterSetOfFileSetDescriptorFile.Mandatory != Mandatories.DontSend)
            {
                if(m_SpecificCharacterSetOfFileSetDescriptorFile.Mandatory == Mandatories.ReqEmpty || m_SpecificCharacterSetOfFileSetDescriptorFile.Count > 0)
                {
                    outputMsg.Add (m_SpecificCharacterSetOfFileSetDescriptorFile, Sequence.DupFlag.Replace);
                }
            }
        } //  end DoWrite

        /// <summary>
        /// Runs base.CopyTo for the inherited state, then replaces the target's fields with the
        /// objects each CS's Copy returns. The target is returned so Copy can hand it back
        /// unchanged.
        /// </summary>
        public CFileSetIdentificationModule CopyTo(CFileSetIdentificationModule to)
        {
            base.CopyTo(to);
            to.m_FileSetID = (CS)(m_FileSetID.Copy());
            to.m_FileSetDescriptorFileID = (CS)(m_FileSetDescriptorFileID.Copy());
            to.m_SpecificCharacterSetOfFileSetDescriptorFile = (CS)(m_SpecificCharacterSetOfFileSetDescriptorFile.Copy());
            return to;
        }

        /// <summary>
        /// Builds a fresh module, whose constructor runs Create, and then overwrites its fields
        /// through CopyTo.
        /// </summary>
        public override object Copy ()
        {
            return CopyTo(new CFileSetIdentificationModule());
        }  //  end Copy

        /// <summary>
        /// Lists each field's name and then its own dump, both two spaces deeper than margin. Any
        /// exception yields the fixed error text and is logged only when Trace level is on.
        /// </summary>
        public string Dump(string margin)
        {
            try
            {
                StringBuilder buffer = new StringBuilder();
                buffer.Append(margin+"  FileSetID\r\n");
                buffer.Append(m_FileSetID.Dump(margin+"  "));
                buffer.Append(margin+"  FileSetDescriptorFileID\r\n");
                buffer.Append(m_FileSetDescriptorFileID.Dump(margin+"  "));
                buffer.Append(margin+"  SpecificCharacterSetOfFileSetDescriptorFile\r\n");
                buffer.Append(m_SpecificCharacterSetOfFileSetDescriptorFile.Dump(margin+"  "));
                return buffer.ToString();
            }
            catch (Exception exc)
            {
                if(LogInfo.Subsystem.CheckLevel(LogLevel.Trace)) LogMsg.Error(LogInfo.Subsystem, exc);
                return "*** Dump Error ***";
            }
        }  //  end Dump

    }  //  end class
}  //  end namespace
