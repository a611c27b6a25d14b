/*
 * Holds one QuantitySequence entry: a Quantity value kept as a DS string, plus a nested
 * MeasuringUnitsSequence collection. Read passes group 0x0040 of an incoming Sequence to
 * ReadGroup0040, which stores Quantity and reads a nested SQ into the collection. DoWrite sends
 * each part into an output Sequence according to its Mandatory setting and count. Copy and
 * Validate cover both parts, and the nested collection handles its own copy and validation.
 */
using System;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.IOD.Module.BillingAndMaterialManagementCodesModule.FilmConsumptionSequence.QuantitySequence.MeasuringUnitsSequence;

namespace LorbeRio.Common.Lib.IOD.Module.BillingAndMaterialManagementCodesModule.FilmConsumptionSequence.QuantitySequence
{
    public class Item : ItemBase

    {

    private DS m_Quantity;

    public DS Quantity
    {
        get{ return m_Quantity;}
    }

    /// <summary>
    /// Quantity is passed as a string; like the other setters it leaves exactly one value.
    /// </summary>
    public void Set_Quantity(string value)
    {
        m_Quantity.Empty();
        m_Quantity.Count=1;
        m_Quantity[0]=value;
    }

    public string GetFirst_Quantity(string defaultValue)
    {
        if(m_Quantity.Count==0)
		{
			return defaultValue;
		}
		return m_Quantity[0];
    }

    public string GetFirst_Quantity()
    {
        if(m_Quantity.Count==0)
		{
			throw new System.ApplicationException("Quantity" + " is empty");
		}
		return m_Quantity[0];
    }

    private MeasuringUnitsSequence.Collection m_MeasuringUnitsSequence;

    public MeasuringUnitsSequence.Collection MeasuringUnitsSequence
    {
        get{ return m_MeasuringUnitsSequence;}
    }

    /// <summary>
    /// Creates the first measuring-units entry on demand: with Count 0 it appends one blank entry,
    /// otherwise it returns the existing entry 0, so repeated calls return the same object and
    /// never add a second.
    /// </summary>
    public MeasuringUnitsSequence.Item GetAppend_MeasuringUnitsSequence()
    {
        if(m_MeasuringUnitsSequence.Count==0)
        {
            m_MeasuringUnitsSequence.Append();
        }
        return m_MeasuringUnitsSequence[0];
    }

    public MeasuringUnitsSequence.Item GetFirst_MeasuringUnitsSequence()
    {
        if(m_MeasuringUnitsSequence.Count==0)
		{
			throw new System.ApplicationException("MeasuringUnitsSequence" + " is empty");
		}
		return m_MeasuringUnitsSequence[0];
    }

    public MeasuringUnitsSequence.Item GetFirst_MeasuringUnitsSequence(MeasuringUnitsSequence.Item defaultValue)
    {
        if(m_MeasuringUnitsSequence.Count==0)
		{
			return defaultValue;
		}
		return m_MeasuringUnitsSequence[0];
    }


        public Item ()
        {
            Create();
        }

        /// <summary>
        /// Tag 0x00400294 is group 0x0040, element 0x0294, the pair Read and ReadGroup0040 look
        /// for. The nested collection starts empty.
        /// </summary>
        private void Create()
        {

            m_Quantity=new DS((DicomTag)0x00400294u); // Quantity
            m_Quantity.Mandatory=Mandatories.Optional;
            m_MeasuringUnitsSequence=new MeasuringUnitsSequence.Collection();
        }

        public void Write(SQ outputSq)
        {
            Sequence outputMsg=outputSq.AddItem();
            DoWrite(outputMsg);
        }

        public string Dump(string margin)
        {
            return ("Unimplemented");
        }

        public Item CopyTo(Item to)
        {

            to.m_Quantity=(DS)m_Quantity.Copy();
            // The nested collection is replaced by what its own Copy returns.
            to.m_MeasuringUnitsSequence=m_MeasuringUnitsSequence.Copy();

            return to;
        }

        public object Copy()
        {
            return CopyTo(new Item());
        }

        public void DoWrite(Sequence outputMsg)
        {

            if(m_Quantity.Mandatory!=Mandatories.DontSend)
            {
                if(m_Quantity.Mandatory==Mandatories.ReqEmpty||m_Quantity.Count>0)
                {
                    outputMsg.Add(m_Quantity,Sequence.DupFlag.Replace);
                }
            }

            // The nested collection follows the same rule as plain elements: unless its Mandatory
            // is ReqEmpty, an empty collection is not written, and otherwise it writes itself into
            // outputMsg.
            if(m_MeasuringUnitsSequence.Mandatory!=Mandatories.DontSend)
            {
                if(m_MeasuringUnitsSequence.Mandatory==Mandatories.ReqEmpty||m_MeasuringUnitsSequence.Count>0)
                {
                    m_MeasuringUnitsSequence.Write(outputMsg);
                }
            }


        }

        private void ReadGroup0040(Group group)
        {

            foreach(DataElement.DataElementBase el in group)
            {


                switch (el.Tag.Element)
                {

                    case 0x0294: // Quantity, optional in IODRules

                        Type[] QuantityTypes = {typeof (DS)};
                        SetDataElement(ref m_Quantity, el, QuantityTypes);
                        break;

                    case 0x0295: // MeasuringUnitsSequence, optional in IODRules

                        // The type check keeps a non-SQ element with this tag from being cast, and
                        // such an element is ignored; a matching SQ is read into the collection
                        // after any entries it already has.
                        if (el is SQ)
                        {
                            m_MeasuringUnitsSequence.Read((SQ)el);
                        }
                        break;

                }// switch


            }// foreach element

        }


        public void Read(Sequence inputMsg)
        {
            // Only group 0x0040 is handled because both tags this Item reads lie in it; other
            // groups are skipped.
            foreach(Group grp in inputMsg)
            {
                switch (grp.GroupNumber)
                {
                    case 0x0040:
                        ReadGroup0040(grp);
                        break;
                }
            }
        }

        public void Validate()
        {
            m_Quantity.ValidateCount();
            m_MeasuringUnitsSequence.Validate();

        }
    }
}
