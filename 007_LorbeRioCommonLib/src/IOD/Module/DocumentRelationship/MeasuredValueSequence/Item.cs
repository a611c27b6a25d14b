/*
 * Represents one item of a MeasuredValueSequence: a DS numeric value plus a nested
 * MeasurementUnitsCodeSequence collection, both created by the constructor through Create. Read
 * looks at each group of an item Sequence and passes only group 0x0040 to ReadGroup0040, which
 * picks the two members by element number and ignores everything else. Write asks the SQ for a new
 * item Sequence and lets DoWrite add each member according to its Mandatory setting. Validate and
 * CopyTo cover the same two members. The owning Collection calls Read, Write, Validate and Copy
 * for every item it holds.
 */
using System;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.IOD;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.DocumentRelationship.MeasuredValueSequence
{
	public class Item : ItemBase
	{
		// Methods
        public LorbeRio.Common.Lib.DataElement.DS NumericValue
        {
            get
            {
                return m_NumericValue;
            }
        }
        /// <summary>
        /// Calls Empty, sets Count to 1 and stores the value in slot 0, so earlier values give way
        /// to this single one.
        /// </summary>
        public void Set_NumericValue( string value )
        {
            m_NumericValue.Empty();
            m_NumericValue.Count = 1;
            m_NumericValue[0] = value;
        }
        /// <summary>
        /// Returns defaultValue when nothing is stored; the overload without a default throws
        /// ApplicationException in that case.
        /// </summary>
        public string GetFirst_NumericValue( string defaultValue )
        {
            if( m_NumericValue.Count == 0 )
            {
                return defaultValue;
            }
            return m_NumericValue[0];
        }
        public string GetFirst_NumericValue()
        {
            if( m_NumericValue.Count == 0 )
            {
                throw new ApplicationException( "NumericValue is empty" );
            }
            return m_NumericValue[0];
        }
        public LorbeRio.Common.Lib.IOD.Module.DocumentRelationship.MeasuredValueSequence.MeasurementUnitsCodeSequence.Collection MeasurementUnitsCodeSequence
        {
            get
            {
                return m_MeasurementUnitsCodeSequence;
            }
        }
        /// <summary>
        /// Adds an empty first item only when none exists, so repeated calls return that same item
        /// instead of adding more.
        /// </summary>
        public LorbeRio.Common.Lib.IOD.Module.DocumentRelationship.MeasuredValueSequence.MeasurementUnitsCodeSequence.Item GetAppend_MeasurementUnitsCodeSequence()
        {
            if( m_MeasurementUnitsCodeSequence.Count == 0 )
            {
                m_MeasurementUnitsCodeSequence.Append();
            }
            return m_MeasurementUnitsCodeSequence[0];
        }
        public LorbeRio.Common.Lib.IOD.Module.DocumentRelationship.MeasuredValueSequence.MeasurementUnitsCodeSequence.Item GetFirst_MeasurementUnitsCodeSequence()
        {
            if( m_MeasurementUnitsCodeSequence.Count == 0 )
            {
                throw new ApplicationException( "MeasurementUnitsCodeSequence is empty" );
            }
            return m_MeasurementUnitsCodeSequence[0];
        }
        /// <summary>
        /// Returns the given default, which may be null, when the units collection has no items.
        /// </summary>
        public LorbeRio.Common.Lib.IOD.Module.DocumentRelationship.MeasuredValueSequence.MeasurementUnitsCodeSequence.Item GetFirst_MeasurementUnitsCodeSequence( LorbeRio.Common.Lib.IOD.Module.DocumentRelationship.MeasuredValueSequence.MeasurementUnitsCodeSequence.Item defaultValue )
        {
            if( m_MeasurementUnitsCodeSequence.Count == 0 )
            {
                return defaultValue;
            }
            return m_MeasurementUnitsCodeSequence[0];
        }
        /// <summary>
        /// Create has to run here because both member fields start out null.
        /// </summary>
        public Item()
            : base()
        {
            Create();
        }
        private void Create()
        {
            m_NumericValue = new DS( (DicomTag) 0x0040A30Au );
            // Req by default, yet DoWrite still skips the value while it is empty; only ReqEmpty
            // makes an empty value get written.
            m_NumericValue.Mandatory = Mandatories.Req;
        
            m_MeasurementUnitsCodeSequence = new LorbeRio.Common.Lib.IOD.Module.DocumentRelationship.MeasuredValueSequence.MeasurementUnitsCodeSequence.Collection();            
        }

        public void Write( SQ outputSq )
        {
        	// AddItem supplies a new item Sequence inside outputSq, and DoWrite fills that
        	// Sequence.
        	Sequence outputMsg = outputSq.AddItem();
            DoWrite( outputMsg );
        }

        public string Dump( string margin )
        {
			return "Unimplemented";
        }

        public Item CopyTo( Item to )
        {
            // The target's members are replaced rather than merged, so whatever the target held
            // before is dropped in favour of the objects returned by Copy.
            to.m_NumericValue = (DS) m_NumericValue.Copy();
            to.m_MeasurementUnitsCodeSequence = m_MeasurementUnitsCodeSequence.Copy();
            return to;
        }
        /// <summary>
        /// Returns object, so Collection.CopyTo can add the result straight to its ArrayList.
        /// </summary>
        public object Copy()
        {
            Item copy = new Item();
            return CopyTo( copy );             
        }
        public void DoWrite( Sequence outputMsg )
        {
            // DontSend always suppresses the value. Otherwise it is added when it has values or is
            // ReqEmpty: Req with Count 0 adds nothing, while ReqEmpty with Count 0 adds an empty
            // element.
            if( m_NumericValue.Mandatory != Mandatories.DontSend )
            {
                if( m_NumericValue.Mandatory == Mandatories.ReqEmpty || m_NumericValue.Count > 0 )
                {
                    outputMsg.Add( m_NumericValue, Sequence.DupFlag.Replace );
                }
            }
            if( m_MeasurementUnitsCodeSequence.Mandatory != Mandatories.DontSend )
            {
                // The units sequence follows the same rule, and its Write(Sequence) receives this
                // item's whole Sequence.
                if( m_MeasurementUnitsCodeSequence.Mandatory == Mandatories.ReqEmpty || m_MeasurementUnitsCodeSequence.Count > 0 )
                {
                    m_MeasurementUnitsCodeSequence.Write( outputMsg );
                }
            }
        }
        private void ReadGroup0040(Group group )
        {
            foreach( DataElementBase dataElement in group )
            {
            	ushort element = dataElement.Tag.Element;
            	switch( element )
				{
					case 0xA30A:
					{
						// SetDataElement comes from ItemBase and receives the accepted value
						// types; DS is the only one listed here.
						Type[] validValueTypes = { typeof( DS ) };
					
						SetDataElement( ref m_NumericValue, dataElement, validValueTypes );               
						break;
					}
					case 0x08EA:
					{
						// A units element that is not an SQ is skipped without error, leaving the
						// collection as it was.
						if( dataElement is SQ )
						{
							m_MeasurementUnitsCodeSequence.Read( (SQ) dataElement );
						}
						break;
					}
					default:
					break;
				}
            }            
        }
        public void Read( Sequence inputMsg )
        {
            foreach( Group group in inputMsg )
            {
            	ushort groupNumber = group.GroupNumber;
            	// Groups other than 0x0040 are passed over because neither member lives in them.
            	switch( groupNumber )
				{
					case 0x0040:
					{
						ReadGroup0040(group);
						break;
					}
					default:
					break;
				}
            }
        }

        public void Validate()
        {
            // ValidateCount checks how many values the numeric value holds, and then the units
            // collection validates its own contents.
            m_NumericValue.ValidateCount();
            m_MeasurementUnitsCodeSequence.Validate();
        }

        // members
        private LorbeRio.Common.Lib.DataElement.DS m_NumericValue = null;
        /// <summary>
        /// Null until Create runs, and then replaced only by CopyTo on a target item.
        /// </summary>
        private LorbeRio.Common.Lib.IOD.Module.DocumentRelationship.MeasuredValueSequence.MeasurementUnitsCodeSequence.Collection m_MeasurementUnitsCodeSequence = null;
	}
}
