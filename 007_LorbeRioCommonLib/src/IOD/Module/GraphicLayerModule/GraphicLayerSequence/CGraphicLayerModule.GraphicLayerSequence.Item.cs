/*
 * Represents one item of the graphic layer sequence: five attribute fields, each with a property,
 * a setter that stores a single value and two first-value getters. Create builds every field with
 * its tag and Mandatory level: the layer name and order are required, the other three optional.
 * Read takes a nested sequence, sends group 0x0070 to ReadGroup0070 and matches each element to a
 * field by element number. DoWrite puts the fields back in a fixed order under the same Mandatory
 * rules. Collection calls Read, Write, Validate and Copy on each item.
 */
namespace LorbeRio.Common.Lib.IOD.Module.GraphicLayerModule.GraphicLayerSequence;

using DataElement;
using LorbeRio.Logger;
using IOD;
using System;

/**
 * @ingroup LorbeRioLib_IOD_Module
 */
public class Item : ItemBase
{
    private CS m_GraphicLayer;
    private IS m_GraphicLayerOrder;
    private US m_GraphicLayerRecommendedDisplayGrayscaleValue;
    private US m_GraphicLayerRecommendedDisplayCIELabValue;
    private LO m_GraphicLayerDescription;

    public CS GraphicLayer
    {
        get { return m_GraphicLayer; }
    }

    /// <summary>
    /// Whatever the layer name held before, the call leaves Count at 1 with value at index 0.
    /// </summary>
    public void Set_GraphicLayer(string value)
    {
        m_GraphicLayer.Empty();
        m_GraphicLayer.Count = 1;
        m_GraphicLayer[0] = value;
    }

    public string GetFirst_GraphicLayer(string defaultValue)
    {
        if (m_GraphicLayer.Count == 0)
        {
            return defaultValue;
        }

        return m_GraphicLayer[0];
    }

    public string GetFirst_GraphicLayer()
    {
        if (m_GraphicLayer.Count == 0)
        {
            throw new ApplicationException("GraphicLayer is empty");
        }

        return m_GraphicLayer[0];
    }
    public IS GraphicLayerOrder
    {
        get { return m_GraphicLayerOrder; }
    }

    /// <summary>
    /// Order is passed as text because the field is an IS element; Set_GraphicLayerOrder("2")
    /// leaves exactly one value, "2".
    /// </summary>
    public void Set_GraphicLayerOrder(string value)
    {
        m_GraphicLayerOrder.Empty();
        m_GraphicLayerOrder.Count = 1;
        m_GraphicLayerOrder[0] = value;
    }

    public string GetFirst_GraphicLayerOrder(string defaultValue)
    {
        if (m_GraphicLayerOrder.Count == 0)
        {
            return defaultValue;
        }

        return m_GraphicLayerOrder[0];
    }

    public string GetFirst_GraphicLayerOrder()
    {
        if (m_GraphicLayerOrder.Count == 0)
        {
            throw new ApplicationException("GraphicLayerOrder is empty");
        }

        return m_GraphicLayerOrder[0];
    }
    public US GraphicLayerRecommendedDisplayGrayscaleValue
    {
        get { return m_GraphicLayerRecommendedDisplayGrayscaleValue; }
    }

    /// <summary>
    /// Takes a ushort, so only 0 to 65535 can be stored. Like the other setters, it replaces any
    /// earlier values with this one.
    /// </summary>
    public void Set_GraphicLayerRecommendedDisplayGrayscaleValue(ushort value)
    {
        m_GraphicLayerRecommendedDisplayGrayscaleValue.Empty();
        m_GraphicLayerRecommendedDisplayGrayscaleValue.Count = 1;
        m_GraphicLayerRecommendedDisplayGrayscaleValue[0] = value;
    }

    /// <summary>
    /// With no grayscale value set, calling this with 0 returns 0, which cannot be told apart from
    /// a stored 0.
    /// </summary>
    public ushort GetFirst_GraphicLayerRecommendedDisplayGrayscaleValue(ushort defaultValue)
    {
        if (m_GraphicLayerRecommendedDisplayGrayscaleValue.Count == 0)
        {
            return defaultValue;
        }

        return m_GraphicLayerRecommendedDisplayGrayscaleValue[0];
    }

    public ushort GetFirst_GraphicLayerRecommendedDisplayGrayscaleValue()
    {
        if (m_GraphicLayerRecommendedDisplayGrayscaleValue.Count == 0)
        {
            throw new ApplicationException("GraphicLayerRecommendedDisplayGrayscaleValue is empty");
        }

        return m_GraphicLayerRecommendedDisplayGrayscaleValue[0];
    }
    public US GraphicLayerRecommendedDisplayCIELabValue
    {
        get { return m_GraphicLayerRecommendedDisplayCIELabValue; }
    }

    /// <summary>
    /// Sets only one value. Any other values the element held, such as ones loaded by Read, are
    /// dropped, and GetFirst reads back index 0.
    /// </summary>
    public void Set_GraphicLayerRecommendedDisplayCIELabValue(ushort value)
    {
        m_GraphicLayerRecommendedDisplayCIELabValue.Empty();
        m_GraphicLayerRecommendedDisplayCIELabValue.Count = 1;
        m_GraphicLayerRecommendedDisplayCIELabValue[0] = value;
    }

    public ushort GetFirst_GraphicLayerRecommendedDisplayCIELabValue(ushort defaultValue)
    {
        if (m_GraphicLayerRecommendedDisplayCIELabValue.Count == 0)
        {
            return defaultValue;
        }

        return m_GraphicLayerRecommendedDisplayCIELabValue[0];
    }

    public ushort GetFirst_GraphicLayerRecommendedDisplayCIELabValue()
    {
        if (m_GraphicLayerRecommendedDisplayCIELabValue.Count == 0)
        {
            throw new ApplicationException("GraphicLayerRecommendedDisplayCIELabValue is empty");
        }

        return m_GraphicLayerRecommendedDisplayCIELabValue[0];
    }
    public LO GraphicLayerDescription
    {
        get { return m_GraphicLayerDescription; }
    }

    public void Set_GraphicLayerDescription(string value)
    {
        m_GraphicLayerDescription.Empty();
        m_GraphicLayerDescription.Count = 1;
        m_GraphicLayerDescription[0] = value;
    }

    public string GetFirst_GraphicLayerDescription(string defaultValue)
    {
        if (m_GraphicLayerDescription.Count == 0)
        {
            return defaultValue;
        }

        return m_GraphicLayerDescription[0];
    }

    public string GetFirst_GraphicLayerDescription()
    {
        if (m_GraphicLayerDescription.Count == 0)
        {
            throw new ApplicationException("GraphicLayerDescription is empty");
        }

        return m_GraphicLayerDescription[0];
    }

    /// <summary>
    /// Each new Item gets fresh elements, so items made by Collection.Append share no fields.
    /// </summary>
    public Item()
    {
        Create();
    }


    private void Create()
    {
        // The low 16 bits of each tag match the element numbers ReadGroup0070 switches on, for
        // example 0x00700062 and case 0x0062. A value read in is therefore written back under the
        // same tag.
        m_GraphicLayer = new CS(0x00700002);
        m_GraphicLayer.Mandatory = Mandatories.Req;
        m_GraphicLayerOrder = new IS(0x00700062);
        m_GraphicLayerOrder.Mandatory = Mandatories.Req;
        m_GraphicLayerRecommendedDisplayGrayscaleValue = new US(0x00700066);
        // In DoWrite, Optional behaves the same as Req above: both are written only when they hold
        // a value.
        m_GraphicLayerRecommendedDisplayGrayscaleValue.Mandatory = Mandatories.Optional;
        m_GraphicLayerRecommendedDisplayCIELabValue = new US(0x00700401);
        m_GraphicLayerRecommendedDisplayCIELabValue.Mandatory = Mandatories.Optional;
        m_GraphicLayerDescription = new LO(0x00700068);
        m_GraphicLayerDescription.Mandatory = Mandatories.Optional;
    }

    public void Write(SQ outputSq)
    {
        // AddItem gives a new nested sequence inside outputSq, and DoWrite fills it, so each Item
        // becomes one entry of the SQ.
        Sequence sequence = outputSq.AddItem();
        DoWrite(sequence);
    }

    public string
    Dump(string margin)
    {
        return "Unimplemented";
    }

    /// <summary>
    /// CopyTo replaces every field of `to`, discarding the ones its constructor made. The casts
    /// narrow each Copy result back to the field's type.
    /// </summary>
    public Item CopyTo(Item to)
    {
        to.m_GraphicLayer = ( CS ) m_GraphicLayer.Copy();
        to.m_GraphicLayerOrder = ( IS ) m_GraphicLayerOrder.Copy();
        to.m_GraphicLayerRecommendedDisplayGrayscaleValue = ( US ) m_GraphicLayerRecommendedDisplayGrayscaleValue.Copy();
        to.m_GraphicLayerRecommendedDisplayCIELabValue = ( US ) m_GraphicLayerRecommendedDisplayCIELabValue.Copy();
        to.m_GraphicLayerDescription = ( LO ) m_GraphicLayerDescription.Copy();
        return to;
    }

    public object Copy()
    {
        return CopyTo(new Item());
    }

    /// <summary>
    /// Fields go out in this order: layer, order, grayscale, CIELab, description. Each is skipped
    /// if DontSend, written even when empty if ReqEmpty, and otherwise written only with at least
    /// one value. A new item with nothing set therefore writes nothing.
    /// </summary>
    public void DoWrite(Sequence outputMsg)
    {

        if ( m_GraphicLayer.Mandatory != Mandatories.DontSend )
        {
            if ( m_GraphicLayer.Mandatory == Mandatories.ReqEmpty || m_GraphicLayer.Count > 0 )
            {
                outputMsg.Add(m_GraphicLayer, Sequence.DupFlag.Replace);
            }
        }

        if ( m_GraphicLayerOrder.Mandatory != Mandatories.DontSend )
        {
            if ( m_GraphicLayerOrder.Mandatory == Mandatories.ReqEmpty || m_GraphicLayerOrder.Count > 0 )
            {
                outputMsg.Add(m_GraphicLayerOrder, Sequence.DupFlag.Replace);
            }
        }

        if ( m_GraphicLayerRecommendedDisplayGrayscaleValue.Mandatory != Mandatories.DontSend )
        {
            if ( m_GraphicLayerRecommendedDisplayGrayscaleValue.Mandatory == Mandatories.ReqEmpty || m_GraphicLayerRecommendedDisplayGrayscaleValue.Count > 0 )
            {
                outputMsg.Add(m_GraphicLayerRecommendedDisplayGrayscaleValue, Sequence.DupFlag.Replace);
            }
        }

        if ( m_GraphicLayerRecommendedDisplayCIELabValue.Mandatory != Mandatories.DontSend )
        {
            if ( m_GraphicLayerRecommendedDisplayCIELabValue.Mandatory == Mandatories.ReqEmpty || m_GraphicLayerRecommendedDisplayCIELabValue.Count > 0 )
            {
                outputMsg.Add(m_GraphicLayerRecommendedDisplayCIELabValue, Sequence.DupFlag.Replace);
            }
        }

        if ( m_GraphicLayerDescription.Mandatory != Mandatories.DontSend )
        {
            if ( m_GraphicLayerDescription.Mandatory == Mandatories.ReqEmpty || m_GraphicLayerDescription.Count > 0 )
            {
                outputMsg.Add(m_GraphicLayerDescription, Sequence.DupFlag.Replace);
            }
        }

    }

    private void ReadGroup0070(Group group)
    {
        Type[] type;
        foreach (DataElementBase de in group)
        {
            ushort element = de.Tag.Element;
            // Element numbers not listed here are ignored.
            switch ( element )
            {
                case 0x0002:
                    type = new Type[]
                    {
                        typeof(CS),
                    };
                    // The field is passed by reference with the accepted types, so the inherited
                    // SetDataElement can store the read element in it.
                    SetDataElement(ref m_GraphicLayer, de, type);
                    break;
                case 0x0062:
                    type = new Type[]
                    {
                        typeof(IS),
                    };
                    SetDataElement(ref m_GraphicLayerOrder, de, type);
                    break;
                case 0x0066:
                    type = new Type[]
                    {
                        typeof(US),
                    };
                    SetDataElement(ref m_GraphicLayerRecommendedDisplayGrayscaleValue, de, type);
                    break;
                case 0x0401:
                    type = new Type[]
                    {
                        typeof(US),
                    };
                    SetDataElement(ref m_GraphicLayerRecommendedDisplayCIELabValue, de, type);
                    break;
                case 0x0068:
                    type = new Type[]
                    {
                        typeof(LO),
                    };
                    SetDataElement(ref m_GraphicLayerDescription, de, type);
                    break;
            }
        }
    }

    /// <summary>
    /// Only group 0x0070 is looked at; elements of other groups in the item are dropped.
    /// </summary>
    public void Read(Sequence inputMsg)
    {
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

    public void Validate()
    {
        // Every field is checked, including optional ones that hold no value.
        m_GraphicLayer.ValidateCount();
        m_GraphicLayerOrder.ValidateCount();
        m_GraphicLayerRecommendedDisplayGrayscaleValue.ValidateCount();
        m_GraphicLayerRecommendedDisplayCIELabValue.ValidateCount();
        m_GraphicLayerDescription.ValidateCount();
    }
}
