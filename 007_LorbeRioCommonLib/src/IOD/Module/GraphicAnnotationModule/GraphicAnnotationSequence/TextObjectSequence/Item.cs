/*
 * Holds one text object sequence item as six typed data elements. The collection beside it builds
 * one Item per entry when it reads an SQ and calls Item.Write for each Item when it writes. Read
 * sends the group 0x0070 elements of a decoded item into fields by element number, DoWrite chooses
 * which fields go into an output item from their mandatory level and value count, and Write
 * appends that item to an SQ. GetFirst accessors return a field's first value, either falling back
 * to a default or throwing, and CopyTo with Copy duplicates every field for the collection's Copy.
 */
using System;

using LorbeRio.Common.Lib.DataElement;


namespace LorbeRio.Common.Lib.IOD.Module.GraphicAnnotationModule.GraphicAnnotationSequence.TextObjectSequence 
{
    public class Item : ItemBase
    {

        #region Member Data
        /// <summary>
        /// All six fields stay null until Create runs from the constructor, and Read or CopyTo may
        /// replace a field with a new instance, so an element fetched earlier through a property
        /// may no longer belong to the item.
        /// </summary>
        private CS m_BoundingBoxAnnotationUnits;
        private CS m_AnchorPointAnnotationUnits;
        private ST m_UnformattedTextValue;
        private CS m_BoundingBoxTextHorizontalJustification;
        private FL m_AnchorPoint;
        private CS m_AnchorPointVisibility;
        #endregion

        #region Element accessor properties
		public CS BoundingBoxAnnotationUnits { get { return m_BoundingBoxAnnotationUnits; } }

		/// <summary>
		/// Empties the element, sets its count to one and stores value at index 0, leaving exactly
		/// this one value; the other setters work the same way.
		/// </summary>
		public void Set_BoundingBoxAnnotationUnits(string value)
		{
			m_BoundingBoxAnnotationUnits.Empty();
			m_BoundingBoxAnnotationUnits.Count = 1;
			m_BoundingBoxAnnotationUnits[0] = value;
		}

		/// <summary>
		/// With no values this returns defaultValue, so on a new item
		/// GetFirst_BoundingBoxAnnotationUnits("DISPLAY") yields "DISPLAY"; otherwise only the
		/// first value is returned.
		/// </summary>
		public string GetFirst_BoundingBoxAnnotationUnits(string defaultValue)
		{
			if( m_BoundingBoxAnnotationUnits.Count == 0 ) return defaultValue;
			
			return m_BoundingBoxAnnotationUnits[0];
		}
		
		/// <summary>
		/// Throws ApplicationException with Count 0 instead of returning a default; callers that
		/// accept an empty element use the overload with a default.
		/// </summary>
		public string GetFirst_BoundingBoxAnnotationUnits()
		{
			if( m_BoundingBoxAnnotationUnits.Count == 0 ) throw new ApplicationException( "BoundingBoxAnnotationUnits is empty" );

			return m_BoundingBoxAnnotationUnits[0];
		}
		public CS AnchorPointAnnotationUnits { get { return m_AnchorPointAnnotationUnits; } }

		public void Set_AnchorPointAnnotationUnits(string value)
		{
			m_AnchorPointAnnotationUnits.Empty();
			m_AnchorPointAnnotationUnits.Count = 1;
			m_AnchorPointAnnotationUnits[0] = value;
		}

		public string GetFirst_AnchorPointAnnotationUnits(string defaultValue)
		{
			if( m_AnchorPointAnnotationUnits.Count == 0 ) return defaultValue;
			
			return m_AnchorPointAnnotationUnits[0];
		}
		
		public string GetFirst_AnchorPointAnnotationUnits()
		{
			if( m_AnchorPointAnnotationUnits.Count == 0 ) throw new ApplicationException( "AnchorPointAnnotationUnits is empty" );

			return m_AnchorPointAnnotationUnits[0];
		}
		public ST UnformattedTextValue { get { return m_UnformattedTextValue; } }

		public void Set_UnformattedTextValue(string value)
		{
			m_UnformattedTextValue.Empty();
			m_UnformattedTextValue.Count = 1;
			m_UnformattedTextValue[0] = value;
		}

		public string GetFirst_UnformattedTextValue(string defaultValue)
		{
			if( m_UnformattedTextValue.Count == 0 ) return defaultValue;
			
			return m_UnformattedTextValue[0];
		}
		
		public string GetFirst_UnformattedTextValue()
		{
			if( m_UnformattedTextValue.Count == 0 ) throw new ApplicationException( "UnformattedTextValue is empty" );

			return m_UnformattedTextValue[0];
		}
		public CS BoundingBoxTextHorizontalJustification { get { return m_BoundingBoxTextHorizontalJustification; } }

		public void Set_BoundingBoxTextHorizontalJustification(string value)
		{
			m_BoundingBoxTextHorizontalJustification.Empty();
			m_BoundingBoxTextHorizontalJustification.Count = 1;
			m_BoundingBoxTextHorizontalJustification[0] = value;
		}

		public string GetFirst_BoundingBoxTextHorizontalJustification(string defaultValue)
		{
			if( m_BoundingBoxTextHorizontalJustification.Count == 0 ) return defaultValue;
			
			return m_BoundingBoxTextHorizontalJustification[0];
		}
		
		public string GetFirst_BoundingBoxTextHorizontalJustification()
		{
			if( m_BoundingBoxTextHorizontalJustification.Count == 0 ) throw new ApplicationException( "BoundingBoxTextHorizontalJustification is empty" );

			return m_BoundingBoxTextHorizontalJustification[0];
		}
		public FL AnchorPoint { get { return m_AnchorPoint; } }

		/// <summary>
		/// Leaves AnchorPoint holding a single float in index 0 and drops any values it held
		/// before.
		/// </summary>
		public void Set_AnchorPoint(float value)
		{
			m_AnchorPoint.Empty();
			m_AnchorPoint.Count = 1;
			m_AnchorPoint[0] = value;
		}

		public float GetFirst_AnchorPoint(float defaultValue)
		{
			if( m_AnchorPoint.Count == 0 ) return defaultValue;
			
			return m_AnchorPoint[0];
		}
		
		public float GetFirst_AnchorPoint()
		{
			if( m_AnchorPoint.Count == 0 ) throw new ApplicationException( "AnchorPoint is empty" );

			return m_AnchorPoint[0];
		}
		public CS AnchorPointVisibility { get { return m_AnchorPointVisibility; } }

		public void Set_AnchorPointVisibility(string value)
		{
			m_AnchorPointVisibility.Empty();
			m_AnchorPointVisibility.Count = 1;
			m_AnchorPointVisibility[0] = value;
		}

		public string GetFirst_AnchorPointVisibility(string defaultValue)
		{
			if( m_AnchorPointVisibility.Count == 0 ) return defaultValue;
			
			return m_AnchorPointVisibility[0];
		}
		
		public string GetFirst_AnchorPointVisibility()
		{
			if( m_AnchorPointVisibility.Count == 0 ) throw new ApplicationException( "AnchorPointVisibility is empty" );

			return m_AnchorPointVisibility[0];
		}
        #endregion

        #region General code
		/// <summary>
		/// Create must run here, since every accessor, DoWrite, Read and Validate use the fields
		/// without null checks.
		/// </summary>
		public Item()
        {
			Create();
        }

		private void Create()
		{
			// Only UnformattedTextValue is Req and the other five are Optional; DoWrite handles
			// both levels in the same way, so these levels do not change which fields it adds.
			m_BoundingBoxAnnotationUnits = new CS(DicomTag.BoundingBoxAnnotationUnits); m_BoundingBoxAnnotationUnits.Mandatory = Mandatories.Optional;
			m_AnchorPointAnnotationUnits = new CS(DicomTag.AnchorPointAnnotationUnits); m_AnchorPointAnnotationUnits.Mandatory = Mandatories.Optional;
			m_UnformattedTextValue = new ST(DicomTag.UnformattedTextValue); m_UnformattedTextValue.Mandatory = Mandatories.Req;
			m_BoundingBoxTextHorizontalJustification = new CS(DicomTag.BoundingBoxTextHorizontalJustification); m_BoundingBoxTextHorizontalJustification.Mandatory = Mandatories.Optional;
			m_AnchorPoint = new FL(DicomTag.AnchorPoint); m_AnchorPoint.Mandatory = Mandatories.Optional;
			m_AnchorPointVisibility = new CS(DicomTag.AnchorPointVisibility); m_AnchorPointVisibility.Mandatory = Mandatories.Optional;
		}

        /// <summary>
        /// Each call adds a new item to outputSq before filling it, which is how the collection's
        /// Write gives every Item its own entry.
        /// </summary>
        public void Write(SQ outputSq)
        {
			Sequence outputMsg = outputSq.AddItem();
            DoWrite(outputMsg);
        }

        /// <summary>
        /// dump the Item class return dump string
        /// </summary>
        /// <returns></returns>
		public string Dump(string margin)
        {
            return "Unimplemented";
        }
		
		/// <summary>
		/// Replaces each target field with a copy of this item's field, cast back to its element
		/// type, and returns the target; Copy passes a new Item here, so the fields its constructor
		/// built are discarded.
		/// </summary>
		public Item CopyTo(Item to)
		{
			to.m_BoundingBoxAnnotationUnits = m_BoundingBoxAnnotationUnits.Copy() as CS;
			to.m_AnchorPointAnnotationUnits = m_AnchorPointAnnotationUnits.Copy() as CS;
			to.m_UnformattedTextValue = m_UnformattedTextValue.Copy() as ST;
			to.m_BoundingBoxTextHorizontalJustification = m_BoundingBoxTextHorizontalJustification.Copy() as CS;
			to.m_AnchorPoint = m_AnchorPoint.Copy() as FL;
			to.m_AnchorPointVisibility = m_AnchorPointVisibility.Copy() as CS;
			return to;
		}

		public object Copy() { return CopyTo(new Item()); }

        /// <summary>
        /// A field marked DontSend is never written. Any other field is written when it holds a
        /// value, or when its level is ReqEmpty even if it is empty. Example: a new item with only
        /// Set_UnformattedTextValue("A") called writes just that one element, because the five
        /// empty Optional fields are left out.
        /// </summary>
        public void DoWrite(Sequence outputMsg)
        {
			if( m_BoundingBoxAnnotationUnits.Mandatory != Mandatories.DontSend )
			{
				if( m_BoundingBoxAnnotationUnits.Mandatory == Mandatories.ReqEmpty || m_BoundingBoxAnnotationUnits.Count > 0 ) outputMsg.Add(m_BoundingBoxAnnotationUnits, Sequence.DupFlag.Replace);
			}
			if( m_AnchorPointAnnotationUnits.Mandatory != Mandatories.DontSend )
			{
				if( m_AnchorPointAnnotationUnits.Mandatory == Mandatories.ReqEmpty || m_AnchorPointAnnotationUnits.Count > 0 ) outputMsg.Add(m_AnchorPointAnnotationUnits, Sequence.DupFlag.Replace);
			}
			if( m_UnformattedTextValue.Mandatory != Mandatories.DontSend )
			{
				if( m_UnformattedTextValue.Mandatory == Mandatories.ReqEmpty || m_UnformattedTextValue.Count > 0 ) outputMsg.Add(m_UnformattedTextValue, Sequence.DupFlag.Replace);
			}
			if( m_BoundingBoxTextHorizontalJustification.Mandatory != Mandatories.DontSend )
			{
				if( m_BoundingBoxTextHorizontalJustification.Mandatory == Mandatories.ReqEmpty || m_BoundingBoxTextHorizontalJustification.Count > 0 ) outputMsg.Add(m_BoundingBoxTextHorizontalJustification, Sequence.DupFlag.Replace);
			}
			if( m_AnchorPoint.Mandatory != Mandatories.DontSend )
			{
				if( m_AnchorPoint.Mandatory == Mandatories.ReqEmpty || m_AnchorPoint.Count > 0 ) outputMsg.Add(m_AnchorPoint, Sequence.DupFlag.Replace);
			}
			if( m_AnchorPointVisibility.Mandatory != Mandatories.DontSend )
			{
				if( m_AnchorPointVisibility.Mandatory == Mandatories.ReqEmpty || m_AnchorPointVisibility.Count > 0 ) outputMsg.Add(m_AnchorPointVisibility, Sequence.DupFlag.Replace);
			}
        }

		/// <summary>
		/// Chooses the target field by element number within group 0x0070 and passes the element
		/// and its one accepted type to the inherited SetDataElement, which receives the field by
		/// reference and can replace it.
		/// </summary>
		private void ReadGroup0070(Group group)
		{
			foreach (DataElementBase de in group)
			{
				switch (de.Tag.Element)
				{
					case 0x0003:
					{
						Type[] valueTypes = { typeof(CS) };
						SetDataElement(ref m_BoundingBoxAnnotationUnits, de, valueTypes);
						break;
					}
					case 0x0004:
					{
						Type[] valueTypes = { typeof(CS) };
						SetDataElement(ref m_AnchorPointAnnotationUnits, de, valueTypes);
						break;
					}
					case 0x0006:
					{
						Type[] valueTypes = { typeof(ST) };
						SetDataElement(ref m_UnformattedTextValue, de, valueTypes);
						break;
					}
					case 0x0012:
					{
						Type[] valueTypes = { typeof(CS) };
						SetDataElement(ref m_BoundingBoxTextHorizontalJustification, de, valueTypes);
						break;
					}
					case 0x0014:
					{
						Type[] valueTypes = { typeof(FL) };
						SetDataElement(ref m_AnchorPoint, de, valueTypes);
						break;
					}
					case 0x0015:
					{
						Type[] valueTypes = { typeof(CS) };
						SetDataElement(ref m_AnchorPointVisibility, de, valueTypes);
						break;
					}
					// Elements 0x0005 and 0x0013 are listed but do nothing, so they are dropped
					// the same way as any number without a case.
					case 0x0005:
					case 0x0013:
						break;
				}
			}
		}

        /// <summary>
        /// Groups other than 0x0070 in the input item are passed over without being read.
        /// </summary>
        public void Read( Sequence inputMsg )
        {
			foreach( Group dg in inputMsg )
			{
				switch(dg.GroupNumber)
				{
					case 0x0070:
						ReadGroup0070(dg);
						break;
				}
			}
        }
		
		/// <summary>
		/// Runs the count check on each of the six fields in declaration order, whether the field
		/// is Optional or Req.
		/// </summary>
		public void Validate()
		{
			m_BoundingBoxAnnotationUnits.ValidateCount();
			m_AnchorPointAnnotationUnits.ValidateCount();
			m_UnformattedTextValue.ValidateCount();
			m_BoundingBoxTextHorizontalJustification.ValidateCount();
			m_AnchorPoint.ValidateCount();
			m_AnchorPointVisibility.ValidateCount();
		}
        #endregion
    }
}
