/*
 * Holds one graphic object sequence item as six typed data elements, which the constructor creates
 * with their mandatory levels. Read sends each group 0x0070 element of a decoded item into the
 * matching field by its element number. DoWrite adds the fields that qualify to an output item in
 * a fixed order, and Write first appends a fresh item to an SQ. Accessors work on a field's first
 * value, CopyTo duplicates every field, and Validate asks each field to check its count.
 */
using System;

using LorbeRio.Common.Lib.DataElement;


namespace LorbeRio.Common.Lib.IOD.Module.GraphicAnnotationModule.GraphicAnnotationSequence.GraphicObjectSequence 
{
    public class Item : ItemBase
    {

        #region Member Data
        private CS m_GraphicAnnotationUnits;
        private US m_GraphicDimensions;
        private US m_NumberOfGraphicPoints;
        private FL m_GraphicData;
        private CS m_GraphicType;
        private CS m_GraphicFilled;
        #endregion

        #region Element accessor properties
		public CS GraphicAnnotationUnits { get { return m_GraphicAnnotationUnits; } }

		/// <summary>
		/// Empties the element, sets its count to one and stores value at index 0, so any earlier
		/// values are dropped and one value remains; the other setters follow the same steps.
		/// </summary>
		public void Set_GraphicAnnotationUnits(string value)
		{
			m_GraphicAnnotationUnits.Empty();
			m_GraphicAnnotationUnits.Count = 1;
			m_GraphicAnnotationUnits[0] = value;
		}

		/// <summary>
		/// On an empty element this returns defaultValue, so
		/// GetFirst_GraphicAnnotationUnits("PIXEL") on a new item yields "PIXEL"; otherwise only
		/// index 0 is read and any later values are ignored.
		/// </summary>
		public string GetFirst_GraphicAnnotationUnits(string defaultValue)
		{
			if( m_GraphicAnnotationUnits.Count == 0 ) return defaultValue;
			
			return m_GraphicAnnotationUnits[0];
		}
		
		/// <summary>
		/// This variant treats an empty element as an error: with Count 0 it throws
		/// ApplicationException instead of returning a default.
		/// </summary>
		public string GetFirst_GraphicAnnotationUnits()
		{
			if( m_GraphicAnnotationUnits.Count == 0 ) throw new ApplicationException( "GraphicAnnotationUnits is empty" );

			return m_GraphicAnnotationUnits[0];
		}
		public US GraphicDimensions { get { return m_GraphicDimensions; } }

		public void Set_GraphicDimensions(ushort value)
		{
			m_GraphicDimensions.Empty();
			m_GraphicDimensions.Count = 1;
			m_GraphicDimensions[0] = value;
		}

		public ushort GetFirst_GraphicDimensions(ushort defaultValue)
		{
			if( m_GraphicDimensions.Count == 0 ) return defaultValue;
			
			return m_GraphicDimensions[0];
		}
		
		public ushort GetFirst_GraphicDimensions()
		{
			if( m_GraphicDimensions.Count == 0 ) throw new ApplicationException( "GraphicDimensions is empty" );

			return m_GraphicDimensions[0];
		}
		public US NumberOfGraphicPoints { get { return m_NumberOfGraphicPoints; } }

		public void Set_NumberOfGraphicPoints(ushort value)
		{
			m_NumberOfGraphicPoints.Empty();
			m_NumberOfGraphicPoints.Count = 1;
			m_NumberOfGraphicPoints[0] = value;
		}

		public ushort GetFirst_NumberOfGraphicPoints(ushort defaultValue)
		{
			if( m_NumberOfGraphicPoints.Count == 0 ) return defaultValue;
			
			return m_NumberOfGraphicPoints[0];
		}
		
		public ushort GetFirst_NumberOfGraphicPoints()
		{
			if( m_NumberOfGraphicPoints.Count == 0 ) throw new ApplicationException( "NumberOfGraphicPoints is empty" );

			return m_NumberOfGraphicPoints[0];
		}
		public FL GraphicData { get { return m_GraphicData; } }

		public void Set_GraphicData(float value)
		{
			m_GraphicData.Empty();
			m_GraphicData.Count = 1;
			m_GraphicData[0] = value;
		}

		public float GetFirst_GraphicData(float defaultValue)
		{
			if( m_GraphicData.Count == 0 ) return defaultValue;
			
			return m_GraphicData[0];
		}
		
		public float GetFirst_GraphicData()
		{
			if( m_GraphicData.Count == 0 ) throw new ApplicationException( "GraphicData is empty" );

			return m_GraphicData[0];
		}
		public CS GraphicType { get { return m_GraphicType; } }

		public void Set_GraphicType(string value)
		{
			m_GraphicType.Empty();
			m_GraphicType.Count = 1;
			m_GraphicType[0] = value;
		}

		public string GetFirst_GraphicType(string defaultValue)
		{
			if( m_GraphicType.Count == 0 ) return defaultValue;
			
			return m_GraphicType[0];
		}
		
		public string GetFirst_GraphicType()
		{
			if( m_GraphicType.Count == 0 ) throw new ApplicationException( "GraphicType is empty" );

			return m_GraphicType[0];
		}
		public CS GraphicFilled { get { return m_GraphicFilled; } }

		public void Set_GraphicFilled(string value)
		{
			m_GraphicFilled.Empty();
			m_GraphicFilled.Count = 1;
			m_GraphicFilled[0] = value;
		}

		public string GetFirst_GraphicFilled(string defaultValue)
		{
			if( m_GraphicFilled.Count == 0 ) return defaultValue;
			
			return m_GraphicFilled[0];
		}
		
		public string GetFirst_GraphicFilled()
		{
			if( m_GraphicFilled.Count == 0 ) throw new ApplicationException( "GraphicFilled is empty" );

			return m_GraphicFilled[0];
		}
        #endregion

        #region General code
		/// <summary>
		/// Create has to run here because the accessors, DoWrite, Read and Validate all use the
		/// fields without null checks.
		/// </summary>
		public Item()
        {
			Create();
        }

		private void Create()
		{
			// Five fields are Req and GraphicFilled is Optional; DoWrite treats these two levels
			// alike, and only DontSend and ReqEmpty change what it writes.
			m_GraphicAnnotationUnits = new CS(DicomTag.GraphicAnnotationUnits); m_GraphicAnnotationUnits.Mandatory = Mandatories.Req;
			m_GraphicDimensions = new US(DicomTag.GraphicDimensions); m_GraphicDimensions.Mandatory = Mandatories.Req;
			m_NumberOfGraphicPoints = new US(DicomTag.NumberOfGraphicPoints); m_NumberOfGraphicPoints.Mandatory = Mandatories.Req;
			m_GraphicData = new FL(DicomTag.GraphicData); m_GraphicData.Mandatory = Mandatories.Req;
			m_GraphicType = new CS(DicomTag.GraphicType); m_GraphicType.Mandatory = Mandatories.Req;
			m_GraphicFilled = new CS(DicomTag.GraphicFilled); m_GraphicFilled.Mandatory = Mandatories.Optional;
		}

        /// <summary>
        /// Each call appends a new item to outputSq and fills it, so two calls on the same SQ
        /// produce two items.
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
		/// Overwrites every field of the target with a copy of this item's field, cast back to its
		/// element type, and returns the target so Copy can pass it on; the fields built by the
		/// target's constructor are discarded.
		/// </summary>
		public Item CopyTo(Item to)
		{
			to.m_GraphicAnnotationUnits = m_GraphicAnnotationUnits.Copy() as CS;
			to.m_GraphicDimensions = m_GraphicDimensions.Copy() as US;
			to.m_NumberOfGraphicPoints = m_NumberOfGraphicPoints.Copy() as US;
			to.m_GraphicData = m_GraphicData.Copy() as FL;
			to.m_GraphicType = m_GraphicType.Copy() as CS;
			to.m_GraphicFilled = m_GraphicFilled.Copy() as CS;
			return to;
		}

		public object Copy() { return CopyTo(new Item()); }

        /// <summary>
        /// For each field in declaration order, DontSend skips it; otherwise the field is added
        /// when it holds at least one value, or even when empty if its level is ReqEmpty. Example:
        /// a Req GraphicType with Count 0 is left out entirely, while the same element marked
        /// ReqEmpty is written with no value.
        /// </summary>
        public void DoWrite(Sequence outputMsg)
        {
			if( m_GraphicAnnotationUnits.Mandatory != Mandatories.DontSend )
			{
				if( m_GraphicAnnotationUnits.Mandatory == Mandatories.ReqEmpty || m_GraphicAnnotationUnits.Count > 0 ) outputMsg.Add(m_GraphicAnnotationUnits, Sequence.DupFlag.Replace);
			}
			if( m_GraphicDimensions.Mandatory != Mandatories.DontSend )
			{
				if( m_GraphicDimensions.Mandatory == Mandatories.ReqEmpty || m_GraphicDimensions.Count > 0 ) outputMsg.Add(m_GraphicDimensions, Sequence.DupFlag.Replace);
			}
			if( m_NumberOfGraphicPoints.Mandatory != Mandatories.DontSend )
			{
				if( m_NumberOfGraphicPoints.Mandatory == Mandatories.ReqEmpty || m_NumberOfGraphicPoints.Count > 0 ) outputMsg.Add(m_NumberOfGraphicPoints, Sequence.DupFlag.Replace);
			}
			if( m_GraphicData.Mandatory != Mandatories.DontSend )
			{
				if( m_GraphicData.Mandatory == Mandatories.ReqEmpty || m_GraphicData.Count > 0 ) outputMsg.Add(m_GraphicData, Sequence.DupFlag.Replace);
			}
			if( m_GraphicType.Mandatory != Mandatories.DontSend )
			{
				if( m_GraphicType.Mandatory == Mandatories.ReqEmpty || m_GraphicType.Count > 0 ) outputMsg.Add(m_GraphicType, Sequence.DupFlag.Replace);
			}
			if( m_GraphicFilled.Mandatory != Mandatories.DontSend )
			{
				if( m_GraphicFilled.Mandatory == Mandatories.ReqEmpty || m_GraphicFilled.Count > 0 ) outputMsg.Add(m_GraphicFilled, Sequence.DupFlag.Replace);
			}
        }

		/// <summary>
		/// Dispatches on the element number within group 0x0070, and numbers not listed are
		/// ignored. Each case passes the element and its one accepted type to the inherited
		/// SetDataElement, which takes the field by reference and so can replace it.
		/// </summary>
		private void ReadGroup0070(Group group)
		{
			foreach (DataElementBase de in group)
			{
				switch (de.Tag.Element)
				{
					case 0x0005:
					{
						Type[] valueTypes = { typeof(CS) };
						SetDataElement(ref m_GraphicAnnotationUnits, de, valueTypes);
						break;
					}
					case 0x0020:
					{
						Type[] valueTypes = { typeof(US) };
						SetDataElement(ref m_GraphicDimensions, de, valueTypes);
						break;
					}
					case 0x0021:
					{
						Type[] valueTypes = { typeof(US) };
						SetDataElement(ref m_NumberOfGraphicPoints, de, valueTypes);
						break;
					}
					case 0x0022:
					{
						Type[] valueTypes = { typeof(FL) };
						SetDataElement(ref m_GraphicData, de, valueTypes);
						break;
					}
					case 0x0023:
					{
						Type[] valueTypes = { typeof(CS) };
						SetDataElement(ref m_GraphicType, de, valueTypes);
						break;
					}
					case 0x0024:
					{
						Type[] valueTypes = { typeof(CS) };
						SetDataElement(ref m_GraphicFilled, de, valueTypes);
						break;
					}
				}
			}
		}

        /// <summary>
        /// Only group 0x0070 is read; any other group in the input item is skipped without error.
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
		/// Runs the count check on every field in declaration order, including the Optional
		/// GraphicFilled.
		/// </summary>
		public void Validate()
		{
			m_GraphicAnnotationUnits.ValidateCount();
			m_GraphicDimensions.ValidateCount();
			m_NumberOfGraphicPoints.ValidateCount();
			m_GraphicData.ValidateCount();
			m_GraphicType.ValidateCount();
			m_GraphicFilled.ValidateCount();
		}
        #endregion
    }
}
