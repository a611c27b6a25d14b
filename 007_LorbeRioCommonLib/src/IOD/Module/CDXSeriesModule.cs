/*
 * Holds three series-level DICOM attributes, Modality (0008,0060), Presentation Intent Type
 * (0008,0068) and the Referenced Performed Procedure Step Sequence (0008,1111), and moves them
 * between a Sequence message and typed fields. The constructor runs Create to build each field
 * with its tag and Mandatory level, and every accessor depends on that having run. Read calls
 * base.Read and then routes group 0x0008 to ReadGroup0008, which matches on element number.
 * DoWrite does the reverse, adding a field only when its Mandatory level and value count allow it.
 */
using System;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module
{
    public class CDXSeriesModule : IODModuleBase
    {
        /// <summary>
        /// Built in Create with Mandatory Req. ReadGroup0008 passes it by ref to SetDataElement,
        /// and CopyTo assigns it on the target, so re-fetch it through the property instead of
        /// holding the old reference.
        /// </summary>
        private CS m_Modality;
        /// <summary>
        /// Its Mandatory is never set here, so it keeps the collection's Unspecified default, and
        /// DoWrite writes the sequence only when it has at least one item.
        /// </summary>
        private DXSeriesModule.ReferencedPerformedProcedureStepSequence.Collection m_ReferencedPerformedProcedureStepSequence;
        private CS m_PresentationIntentType;

        public CS Modality
        //  (0008,0060) Modality CS 1 Required
        {
            get
            {
                return m_Modality;
            }
        }

        /// <summary>
        /// Replaces whatever values Modality held with exactly one: Empty clears it, Count = 1
        /// creates slot 0, and the indexer stores the string. A field read with two values ends
        /// with Count 1.
        /// </summary>
        public void Set_Modality( string value)
        {
                m_Modality.Empty();
                m_Modality.Count = 1;
                m_Modality[0] = value;
        }

        /// <summary>
        /// Returns defaultValue only when Count is 0; otherwise it returns the first value and
        /// ignores any others.
        /// </summary>
        public string GetFirst_Modality( string defaultValue)
        {
            if(m_Modality.Count == 0)
            {
                return defaultValue;
            }
            return m_Modality[0];
        }

        public string GetFirst_Modality()
        {
            if(m_Modality.Count == 0)
            {
                throw(new System.ApplicationException("Modality is empty"));
            }
            return m_Modality[0];
        }


        public DXSeriesModule.ReferencedPerformedProcedureStepSequence.Collection ReferencedPerformedProcedureStepSequence
        //  (0008,1111) ReferencedPerformedProcedureStepSequence SQ
        {
            get
            {
                return m_ReferencedPerformedProcedureStepSequence;
            }
        }

        /// <summary>
        /// Returns item 0, appending a new empty Item first when the sequence is empty. Repeated
        /// calls keep returning that same item and never add a second one.
        /// </summary>
        public DXSeriesModule.ReferencedPerformedProcedureStepSequence.Item GetAppend_ReferencedPerformedProcedureStepSequence()
        {
            if(m_ReferencedPerformedProcedureStepSequence.Count == 0)
            {
                m_ReferencedPerformedProcedureStepSequence.Append();
            }
            return m_ReferencedPerformedProcedureStepSequence[0];
        }

        public DXSeriesModule.ReferencedPerformedProcedureStepSequence.Item GetFirst_ReferencedPerformedProcedureStepSequence()
        {
            if(m_ReferencedPerformedProcedureStepSequence.Count == 0)
            {
                throw(new System.ApplicationException("ReferencedPerformedProcedureStepSequence is empty"));
            }
            return m_ReferencedPerformedProcedureStepSequence[0];
        }

        /// <summary>
        /// Unlike GetAppend_, an empty sequence is left empty and defaultValue is returned.
        /// </summary>
        public DXSeriesModule.ReferencedPerformedProcedureStepSequence.Item GetFirst_ReferencedPerformedProcedureStepSequence(DXSeriesModule.ReferencedPerformedProcedureStepSequence.Item defaultValue)
        {
            if(m_ReferencedPerformedProcedureStepSequence.Count == 0)
            {
                return defaultValue;
            }
            return m_ReferencedPerformedProcedureStepSequence[0];
        }

        public CS PresentationIntentType
        //  (0008,0068) PresentationIntentType CS 1 Required
        {
            get
            {
                return m_PresentationIntentType;
            }
        }

        public void Set_PresentationIntentType( string value)
        {
                m_PresentationIntentType.Empty();
                m_PresentationIntentType.Count = 1;
                m_PresentationIntentType[0] = value;
        }

        public string GetFirst_PresentationIntentType( string defaultValue)
        {
            if(m_PresentationIntentType.Count == 0)
            {
                return defaultValue;
            }
            return m_PresentationIntentType[0];
        }

        public string GetFirst_PresentationIntentType()
        {
            if(m_PresentationIntentType.Count == 0)
            {
                throw(new System.ApplicationException("PresentationIntentType is empty"));
            }
            return m_PresentationIntentType[0];
        }

        //  End Module
        public CDXSeriesModule() : base()
        {
            Create();
        }  //  end constructor

        /// <summary>
        /// Each tag packs the group into the high 16 bits and the element into the low 16, so
        /// 0x00080060 is (0008,0060). The Req levels set here are read later by Validate and
        /// DoWrite.
        /// </summary>
        private void Create()
        {
            //(0008,0060) Modality
            m_Modality = new CS(0x00080060);
            m_Modality.Mandatory = Mandatories.Req;
            //(0008,1111) ReferencedPerformedProcedureStepSequence
            m_ReferencedPerformedProcedureStepSequence = new DXSeriesModule.ReferencedPerformedProcedureStepSequence.Collection();
            //(0008,0068) PresentationIntentType
            m_PresentationIntentType = new CS(0x00080068);
            m_PresentationIntentType.Mandatory = Mandatories.Req;
        }

        /// <summary>
        /// DoWrite does not call this, so a Req field that is still empty is simply omitted from
        /// the output unless Validate is run first.
        /// </summary>
        public void Validate()
        {
            m_Modality.ValidateCount();
            m_ReferencedPerformedProcedureStepSequence.Validate();
            m_PresentationIntentType.ValidateCount();
        }

        /// <summary>
        /// Any element number other than the three handled ones falls through the switch and is
        /// ignored.
        /// </summary>
        private void ReadGroup0008(Group group)
        {
            foreach(DataElementBase item in group)
            {
                ushort element = item.Tag.Element;
                switch(element)
                {
                    case 0x0060:
                    {
                        // The field goes by ref, which lets SetDataElement swap in a new object;
                        // CS is the only type listed as acceptable.
                        Type[] dataElementTypes = { typeof(LorbeRio.Common.Lib.DataElement.CS)};
                        SetDataElement(ref m_Modality, item, dataElementTypes);
                        break;
                    }
                    case 0x1111:
                    {
                        // Only an SQ element is read; a (0008,1111) element of any other type is
                        // skipped. Collection.Read appends, so reading a second message adds to
                        // the items already held.
                        if(item is LorbeRio.Common.Lib.DataElement.SQ)
                        {
                            m_ReferencedPerformedProcedureStepSequence.Read ((SQ)item);
                        }
                        break;
                    }
                    case 0x0068:
                    {
                        Type[] dataElementTypes = { typeof(LorbeRio.Common.Lib.DataElement.CS)};
                        SetDataElement(ref m_PresentationIntentType, item, dataElementTypes);
                        break;
                    }
                }  //  end switch
            }  //  end foreach
        }  //  end ReadGroup0008

        public override void Read(Sequence inputMsg)
        {
            base.Read (inputMsg);
            foreach(Group group in inputMsg)
            {
                ushort groupNumber = group.GroupNumber;
                switch(groupNumber)
                {
                    case 0x0008:
                        ReadGroup0008(group);
                        break;
                }  //  end switch on group number
            }  //  end foreach
        } //  end Read

        /// <summary>
        /// Rule for each field: skip it when it is DontSend, otherwise add it when it is ReqEmpty
        /// or Count &gt; 0. Example: Modality is Req, so with Count 0 it is left out, and with
        /// Count 1 it is added with the Replace flag.
        /// </summary>
        public override void DoWrite(Sequence outputMsg)
        {
            base.DoWrite (outputMsg);
            //  (0008,0060) Modality
            if(m_Modality.Mandatory != Mandatories.DontSend)
            {
                if(m_Modality.Mandatory == Mandatories.ReqEmpty || m_Modality.Count > 0)
                {
                    outputMsg.Add (m_Modality, Sequence.DupFlag.Replace);
                }
            }
            //  (0008,1111) ReferencedPerformedProcedureStepSequence
            if(m_ReferencedPerformedProcedureStepSequence.Mandatory != Mandatories.DontSend)
            {
                // At the default Unspecified level this passes only when Count > 0.
                // Collection.Write then wraps all items in one new SQ tagged (0008,1111).
                if(m_ReferencedPerformedProcedureStepSequence.Mandatory == Mandatories.ReqEmpty || m_ReferencedPerformedProcedureStepSequence.Count > 0)
                {
                    m_ReferencedPerformedProcedureStepSequence.Write (outputMsg);
                }
            }
            //  (0008,0068) PresentationIntentType
            if(m_PresentationIntentType.Mandatory != Mandatories.DontSend)
            {
                if(m_PresentationIntentType.Mandatory == Mandatories.ReqEmpty || m_PresentationIntentType.Count > 0)
                {
                    outputMsg.Add (m_PresentationIntentType, Sequence.DupFlag.Replace);
                }
            }
        } //  end DoWrite

        /// <summary>
        /// After base.CopyTo, the target's fields are replaced by the objects each field's Copy
        /// returns, discarding those the target's own Create built. The target is returned so Copy
        /// can return it directly.
        /// </summary>
        public CDXSeriesModule CopyTo(CDXSeriesModule to)
        {
            base.CopyTo(to);
            to.m_Modality = (CS)(m_Modality.Copy());
            to.m_ReferencedPerformedProcedureStepSequence = m_ReferencedPerformedProcedureStepSequence.Copy();
            to.m_PresentationIntentType = (CS)(m_PresentationIntentType.Copy());
            return to;
        }

        public override object Copy ()
        {
            return CopyTo(new CDXSeriesModule());
        }  //  end Copy

        /// <summary>
        /// Each field's name is indented two spaces past margin, followed by the field's own dump
        /// at that same margin. On any exception it logs only when Trace level is enabled and
        /// returns the fixed error text instead of partial output.
        /// </summary>
        public string Dump(string margin)
        {
            try
            {
                StringBuilder buffer = new StringBuilder();
                buffer.Append(margin+"  Modality\r\n");
                buffer.Append(m_Modality.Dump(margin+"  "));
                buffer.Append(margin+"  ReferencedPerformedProcedureStepSequence\r\n");
                buffer.Append(m_ReferencedPerformedProcedureStepSequence.Dump(margin+"  "));
                buffer.Append(margin+"  PresentationIntentType\r\n");
                buffer.Append(m_PresentationIntentType.Dump(margin+"  "));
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
