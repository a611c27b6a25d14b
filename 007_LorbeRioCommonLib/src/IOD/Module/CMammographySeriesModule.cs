/*
 * Maps a mammography series module between a parsed message and two fields: the Modality code
 * string and a sequence of request attribute items. Read sends group 8 to ReadGroup0008 and group
 * 0x40 to ReadGroup0040; every other group is ignored. DoWrite adds each field back under the same
 * Mandatory rules. Modality is created as required, while the sequence keeps the collection's own
 * default. Copy builds a fresh module and fills it through CopyTo after the base state is copied.
 */
namespace LorbeRio.Common.Lib.IOD.Module;

using DataElement;
using LorbeRio.Logger;
using IOD;
using System;
using System.Text;
using LogInfo = LorbeRio.Common.Lib.IOD.LogInfo;

/**
 * @ingroup LorbeRioLib_IOD_Module
 */
public class CMammographySeriesModule : IODModuleBase
{
    private CS m_Modality;
    private Module.MammographySeriesModule.RequestAttributesSequence.Collection m_RequestAttributesSequence;

    public CS Modality
    {
        get { return m_Modality; }
    }

    /// <summary>
    /// Whatever Modality held before, after this call Count is 1 and index 0 holds value.
    /// </summary>
    public void Set_Modality(string value)
    {
        m_Modality.Empty();
        m_Modality.Count = 1;
        m_Modality[0] = value;
    }

    /// <summary>
    /// Returns defaultValue when Modality has no values; the overload below throws
    /// ApplicationException instead.
    /// </summary>
    public string GetFirst_Modality(string defaultValue)
    {
        if (m_Modality.Count == 0)
        {
            return defaultValue;
        }

        return m_Modality[0];
    }

    public string GetFirst_Modality()
    {
        if (m_Modality.Count == 0)
        {
            throw new ApplicationException("Modality is empty");
        }

        return m_Modality[0];
    }

    public Module.MammographySeriesModule.RequestAttributesSequence.Collection RequestAttributesSequence
    {
        get { return m_RequestAttributesSequence; }
    }

    /// <summary>
    /// Returns the first request attributes item, appending a blank one only if the sequence is
    /// empty. Later calls return that same item rather than adding more.
    /// </summary>
    public Module.MammographySeriesModule.RequestAttributesSequence.Item GetAppend_RequestAttributesSequence()
    {
        if (m_RequestAttributesSequence.Count == 0)
        {
            m_RequestAttributesSequence.Append();
        }

        return m_RequestAttributesSequence[0];
    }


    public Module.MammographySeriesModule.RequestAttributesSequence.Item GetFirst_RequestAttributesSequence()
    {
        if (m_RequestAttributesSequence.Count == 0)
        {
            throw new ApplicationException("RequestAttributesSequence is empty");
        }

        return m_RequestAttributesSequence[0];
    }

    public Module.MammographySeriesModule.RequestAttributesSequence.Item GetFirst_RequestAttributesSequence(Module.MammographySeriesModule.RequestAttributesSequence.Item defaultValue)
    {
        if (m_RequestAttributesSequence.Count == 0)
        {
            return defaultValue;
        }

        return m_RequestAttributesSequence[0];
    }


    public CMammographySeriesModule()
    {
        Create();
    }

    private void Create()
    {
        // The tag 0x00080060 pairs with group 8, case 0x0060 in ReadGroup0008, so reading and
        // writing use the same attribute.
        m_Modality = new CS(0x00080060);
        m_Modality.Mandatory = Mandatories.Req;
        m_RequestAttributesSequence = new Module.MammographySeriesModule.RequestAttributesSequence.Collection();
    }

    public void Validate()
    {
        m_Modality.ValidateCount();
        m_RequestAttributesSequence.Validate();
    }

    private void ReadGroup0008(Group group)
    {
        // type lists the element classes accepted for a tag. It is rebuilt for each match and
        // passed, with the field by reference, to the inherited SetDataElement.
        Type[] type;
        foreach (DataElementBase de in group)
        {
            ushort element = de.Tag.Element;
            switch ( element )
            {
                case 0x0060:
                    type = new Type[]
                    {
                        typeof(CS),
                    };
                    SetDataElement(ref m_Modality, de, type);
                    break;
            }
        }
    }

    private void ReadGroup0040(Group group)
    {
        foreach (DataElementBase de in group)
        {
            ushort element = de.Tag.Element;
            switch ( element )
            {
                case 0x0275:
                    // A non-sequence element under this tag is skipped.
                    if ( de is SQ )
                    {
                        m_RequestAttributesSequence.Read((SQ) de);
                    }
                    break;
            }
        }
    }

    public override void Read(Sequence inputMsg)
    {
        // The base module reads its own part of the message first; then each group is dispatched
        // by its number.
        base.Read(inputMsg);
        foreach (Group group in inputMsg)
        {
            switch ( group.GroupNumber )
            {
                case 8:
                    ReadGroup0008(group);
                    break;
                case 0x40:
                    ReadGroup0040(group);
                    break;
            }
        }
    }

    public override void DoWrite(Sequence outputMsg)
    {
        base.DoWrite(outputMsg);
        // Modality starts as Req, so it is written only when it has a value, unless its Mandatory
        // is changed to ReqEmpty. DontSend drops it in every case.
        if ( m_Modality.Mandatory != Mandatories.DontSend )
        {
            if ( m_Modality.Mandatory == Mandatories.ReqEmpty || m_Modality.Count > 0 )
            {
                outputMsg.Add(m_Modality, Sequence.DupFlag.Replace);
            }
        }

        if ( m_RequestAttributesSequence.Mandatory != Mandatories.DontSend )
        {
            if ( m_RequestAttributesSequence.Mandatory == Mandatories.ReqEmpty || m_RequestAttributesSequence.Count > 0 )
            {
                m_RequestAttributesSequence.Write(outputMsg);
            }
        }

    }

    public CMammographySeriesModule CopyTo(CMammographySeriesModule to)
    {
        base.CopyTo(to);
        // The copied fields replace the ones the fresh module made in its constructor.
        to.m_Modality = ( CS ) m_Modality.Copy();
        to.m_RequestAttributesSequence = m_RequestAttributesSequence.Copy();
        return to;
    }

    public override object Copy()
    {
        return CopyTo(new CMammographySeriesModule());
    }

    public string Dump(string margin)
    {
        try
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(margin +
                      "  Modality\r\n");
            sb.Append(m_Modality.Dump(margin +
                                      "  "));
            sb.Append(margin +
                      "  RequestAttributesSequence\r\n");
            sb.Append(m_RequestAttributesSequence.Dump(margin +
                                                       "  "));
            return sb.ToString();
        }
        catch (Exception e)
        {
            // An error during the dump is logged when the Error level is on, and the marker string
            // is returned in place of the text.
            if ( LogInfo.Subsystem.CheckLevel(LogLevel.Error) )
            {
                LogMsg.Error(LogInfo.Subsystem, e);
            }

            return "*** Dump Error ***";
        }
    }
}
