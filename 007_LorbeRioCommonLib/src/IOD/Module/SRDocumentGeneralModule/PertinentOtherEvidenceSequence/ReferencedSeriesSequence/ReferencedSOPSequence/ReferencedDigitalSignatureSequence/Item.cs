/*
 * Typed view of one ReferencedDigitalSignatureSequence item holding DigitalSignatureUID (UI) and
 * Signature (OB). Read scans the groups of an input Sequence and passes group 0x0400 to
 * ReadGroup0400, which maps element numbers 0x0100 and 0x0120 onto the two fields through
 * SetDataElement; other groups and elements are ignored. Write adds a new item to an SQ, and
 * DoWrite fills it with each element that is not DontSend and either has values or is ReqEmpty.
 * Copy builds a fresh Item whose fields are replaced by Copy() results, and Validate checks both
 * value counts.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.PertinentOtherEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence.ReferencedDigitalSignatureSequence
{
public class Item : ItemBase
{
        // DicomDataElement DigitalSignatureUID-----------------------------------
        private UI m_DigitalSignatureUID;
        /// <summary>
        /// Returns the element object itself, so callers can change its values or Mandatory
        /// directly. CopyTo replaces the target's object, so a reference taken from the target
        /// beforehand no longer reflects it.
        /// </summary>
        public UI DigitalSignatureUID
        {
            get { return m_DigitalSignatureUID; }
        }
        /// <summary>
        /// Set only one value of Multi-valued Data Element DigitalSignatureUID.
        /// </summary>
        /// <param name="value">Value object to have been set.</param>
        public void Set_DigitalSignatureUID( string value )
        {
            // Clearing before setting Count to 1 drops all earlier values, so an element that held
            // two UIDs holds exactly the new one afterwards.
            m_DigitalSignatureUID.Empty();
            m_DigitalSignatureUID.Count = 1;
            m_DigitalSignatureUID[ 0 ] = value;
        }
        /// <summary>
        /// Gets the first value if Multi-valued Data Element DigitalSignatureUID.
        /// </summary>
        /// <param name="defaultValue">Initial value of value.</param>
        /// <returns>The first value.</returns>
        public string GetFirst_DigitalSignatureUID( 
            string defaultValue 
            )
        {
            // A Count of 0 means nothing was read or set. In that case the caller's default is
            // returned instead of the exception thrown by the overload below.
            if(m_DigitalSignatureUID.Count == 0)
            {
                return defaultValue;
            }

            else
            {
                return m_DigitalSignatureUID[ 0 ];
            }
        }
        /// <summary>
        /// Gets the first value if Multi-valued Data Element DigitalSignatureUID.
        /// </summary>
        /// <returns>The first value.</returns>
        public string GetFirst_DigitalSignatureUID()
        {
            if(m_DigitalSignatureUID.Count == 0)
            {
                throw new System.ApplicationException( "DigitalSignatureUID is empty" );
            }

            else
            {
                return m_DigitalSignatureUID[ 0 ];
            }
        }
        // DicomDataElement Signature-----------------------------------
        private OB m_Signature;
        /// <summary>
        /// Signature has no Set_ or GetFirst_ helpers; its bytes are reached only through this OB
        /// object.
        /// </summary>
        public OB Signature
        {
            get { return m_Signature; }
        }
        public Item()
        {
            Create();
        }
        
        private void Create()
        {
            m_DigitalSignatureUID = new UI( 
                DicomTag.DigitalSignatureUID );
            // Both elements are Req, yet DoWrite still leaves an empty Req element out, because
            // only ReqEmpty forces an element with no values into the output.
            m_DigitalSignatureUID.Mandatory = Mandatories.Req;
            m_Signature = new OB( 
                DicomTag.Signature );
            m_Signature.Mandatory = Mandatories.Req;
        }
        public void Write( 
            SQ outputSq
            )
        {
            // Each call adds one more item to the SQ, so writing the same Item twice yields two
            // items.
            Sequence outputMsg = outputSq.AddItem();
            DoWrite( outputMsg );
        }

        public string Dump( string margin )
        {
            return "Unimplemented";
        }

        public Item CopyTo( Item to )
        {
            to.m_DigitalSignatureUID = (UI)m_DigitalSignatureUID.Copy();
            to.m_Signature = (OB)m_Signature.Copy();
            return to;
        }

       
        /// <summary>
        /// Returns object, so callers must cast the result back to Item.
        /// </summary>
        public object Copy()
        {
            return CopyTo(new Item() );
        }

        public void DoWrite( Sequence outputMsg )
        {
            // Worked cases: Req with Count 0 is skipped, Req with Count 1 is added, ReqEmpty with
            // Count 0 is added without values, and DontSend is never added.
            if (m_DigitalSignatureUID.Mandatory != Mandatories.DontSend)
            {
                if (   m_DigitalSignatureUID.Mandatory == Mandatories.ReqEmpty
                    || m_DigitalSignatureUID.Count > 0 )
                {
                    outputMsg.Add( m_DigitalSignatureUID, Sequence.DupFlag.Replace );
                }
            }
            if (m_Signature.Mandatory != Mandatories.DontSend)
            {
                if (   m_Signature.Mandatory == Mandatories.ReqEmpty
                    || m_Signature.Count > 0 )
                {
                    outputMsg.Add( m_Signature, Sequence.DupFlag.Replace );
                }
            }
        }

        private void ReadGroup0400( Group group )
        {
            foreach (DataElementBase element in group)
            {
                ushort elemnum = (ushort)element.Tag.Element;
                switch( elemnum )
                {
                    case 0x0100: //'DigitalSignatureUID' ui
                        // The array lists the element types SetDataElement accepts for this tag,
                        // which here is only UI.
                        Type[] Arr0400xx0100 = new Type[] { typeof(UI) };
                        SetDataElement( ref m_DigitalSignatureUID, element, Arr0400xx0100  );
                        break;
                    case 0x0120: //'Signature' ob
                        Type[] Arr0400xx0120 = new Type[] { typeof(OB) };
                        SetDataElement( ref m_Signature, element, Arr0400xx0120  );
                        break;
               }
            }
        }

        public void Read( Sequence inputMsg )
        {
            foreach (Group group in inputMsg)
            {
              ushort groupnum = group.GroupNumber;
              switch( groupnum )
              {
                // Only group 0x0400 holds this item's two elements.
                case 0x0400:
                    ReadGroup0400( group );
                    break;
              }
            }
        }
        public void Validate()
        {
            // Checks the UID first, so a count error there stops before the Signature is checked.
            m_DigitalSignatureUID.ValidateCount();
            m_Signature.ValidateCount();
        }
    }
}
