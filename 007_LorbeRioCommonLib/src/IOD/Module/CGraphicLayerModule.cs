/*
 * Holds one graphic layer sequence and moves it between a parsed message and this object. Read
 * sends group 0x0070 to ReadGroup0070, which hands the SQ at element 0x0060 to the collection.
 * DoWrite goes the other way and lets the collection build and add its own SQ. All getters share
 * the one collection made in the constructor, so Read adds to any items it already holds.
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
public class CGraphicLayerModule : IODModuleBase
{
    private Module.GraphicLayerModule.GraphicLayerSequence.Collection m_GraphicLayerSequence;

    public Module.GraphicLayerModule.GraphicLayerSequence.Collection GraphicLayerSequence
    {
        get { return m_GraphicLayerSequence; }
    }

    /// <summary>
    /// Returns the first item, appending an empty one only when the sequence is empty. Calling it
    /// twice on an empty sequence leaves Count at 1 and returns the same item both times.
    /// </summary>
    public Module.GraphicLayerModule.GraphicLayerSequence.Item GetAppend_GraphicLayerSequence()
    {
        if (m_GraphicLayerSequence.Count == 0)
        {
            m_GraphicLayerSequence.Append();
        }

        return m_GraphicLayerSequence[0];
    }


    public Module.GraphicLayerModule.GraphicLayerSequence.Item GetFirst_GraphicLayerSequence()
    {
        if (m_GraphicLayerSequence.Count == 0)
        {
            throw new ApplicationException("GraphicLayerSequence is empty");
        }

        return m_GraphicLayerSequence[0];
    }

    /// <summary>
    /// An empty sequence yields defaultValue here instead of the ApplicationException thrown by the
    /// overload above.
    /// </summary>
    public Module.GraphicLayerModule.GraphicLayerSequence.Item GetFirst_GraphicLayerSequence(Module.GraphicLayerModule.GraphicLayerSequence.Item defaultValue)
    {
        if (m_GraphicLayerSequence.Count == 0)
        {
            return defaultValue;
        }

        return m_GraphicLayerSequence[0];
    }


    public CGraphicLayerModule()
    {
        Create();
    }

    private void Create()
    {
        m_GraphicLayerSequence = new Module.GraphicLayerModule.GraphicLayerSequence.Collection();
    }

    public void Validate()
    {
        m_GraphicLayerSequence.Validate();
    }

    private void ReadGroup0070(Group group)
    {
        foreach (DataElementBase de in group)
        {
            ushort element = de.Tag.Element;
            switch ( element )
            {
                case 0x0060:
                    // An element with this tag that is not a sequence is skipped without error.
                    if ( de is SQ )
                    {
                        m_GraphicLayerSequence.Read((SQ) de);
                    }
                    break;
            }
        }
    }

    public override void Read(Sequence inputMsg)
    {
        base.Read(inputMsg);
        foreach (Group group in inputMsg)
        {
            switch ( group.GroupNumber )
            {
                case 0x70:
                    ReadGroup0070(group);
                    break;
            }
        }
    }

    public override void DoWrite(Sequence outputMsg)
    {
        base.DoWrite(outputMsg);
        // DontSend never writes. ReqEmpty writes even with no items. Any other setting writes only
        // when Count > 0. Unless a caller sets the collection's Mandatory, it stays Unspecified,
        // so an empty sequence is left out.
        if ( m_GraphicLayerSequence.Mandatory != Mandatories.DontSend )
        {
            if ( m_GraphicLayerSequence.Mandatory == Mandatories.ReqEmpty || m_GraphicLayerSequence.Count > 0 )
            {
                m_GraphicLayerSequence.Write(outputMsg);
            }
        }

    }

    public CGraphicLayerModule CopyTo(CGraphicLayerModule to)
    {
        base.CopyTo(to);
        to.m_GraphicLayerSequence = m_GraphicLayerSequence.Copy();
        return to;
    }

    public override object Copy()
    {
        return CopyTo(new CGraphicLayerModule());
    }

    public string Dump(string margin)
    {
        try
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(margin +
                      "  GraphicLayerSequence\r\n");
            sb.Append(m_GraphicLayerSequence.Dump(margin +
                                                 "  "));
            return sb.ToString();
        }
        catch (Exception e)
        {
            // A failure while dumping is logged only when the Error level is on, and the marker
            // string is returned instead of throwing.
            if ( LogInfo.Subsystem.CheckLevel(LogLevel.Error) )
            {
                LogMsg.Error(LogInfo.Subsystem, e);
            }

            return "*** Dump Error ***";
        }
    }
}
