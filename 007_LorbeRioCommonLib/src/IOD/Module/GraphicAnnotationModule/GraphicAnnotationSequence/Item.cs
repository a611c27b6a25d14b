using System;
namespace LorbeRio.Common.Lib.IOD.Module.GraphicAnnotationModule.GraphicAnnotationSequence
{

	/// <summary>GraphicAnnotationSequence Module Item</summary>
	
	public class Item : ItemBase
	{
		/// <summary> Collection of Referenced Image in this item</summary>
		private ReferencedImageSequence.Collection m_ReferencedImageSequence;
		/// <summary> Get collection of Referenced Image in this item</summary>
        public ReferencedImageSequence.Collection ReferencedImageSequence
		{
			// Returns the live collection, so items appended or cleared through it change what
			// DoWrite later emits.
			get{return m_ReferencedImageSequence;}
		}

		/// <summary>Get first nested ReferencedImageSequence item.  Added it if collection is empty.</summary>
        public ReferencedImageSequence.Item GetAppend_ReferencedImageSequence()
		{
			// Only an empty collection grows; with one or more items this returns the existing
			// first item and never adds a second.
			if (m_ReferencedImageSequence.Count == 0)
			{
				m_ReferencedImageSequence.Append();
			}
			return m_ReferencedImageSequence[0];
		}

		/// <summary>Get first ReferencedImageSequence item</summary>
        public ReferencedImageSequence.Item GetFirst_ReferencedImageSequence()
		{
			// An empty sequence is an error here; use the overload taking a default to avoid the
			// exception.
			if (m_ReferencedImageSequence.Count == 0)
            {
                throw new System.ApplicationException ("ReferencedImageSequence is empty");
            }
			return m_ReferencedImageSequence[0];
		}

		/// <summary>Get first Referenced Image item</summary>
        public ReferencedImageSequence.Item GetFirst_ReferencedImageSequence(ReferencedImageSequence.Item defaultValue)
		{
			if (m_ReferencedImageSequence.Count == 0)
            {
                return defaultValue;
            }
			return m_ReferencedImageSequence[0];
		}

		// Element (0070,0002) GraphicLayer
		private DataElement.CS m_GraphicLayer;
		/// <summary> Get Element (0070,0002) GraphicLayer</summary>
        public DataElement.CS GraphicLayer
		{
			get{return m_GraphicLayer;}
		}
        /// <summary>  
        /// Set: (0070,0002) GraphicLayer as a string.  <see cref="m_GraphicLayer"/>
        /// </summary>
        public void Set_GraphicLayer(string value)
        {
            // Empty then Count = 1 leaves exactly one value, so any earlier values are dropped
            // rather than kept alongside the new one.
            m_GraphicLayer.Empty();
            m_GraphicLayer.Count = 1;
            m_GraphicLayer[0] = value;
        }
        
        /// <summary>
        /// Gets first value of (0070,0002) GraphicLayer.  <see cref="m_GraphicLayer"/>
        /// </summary>
        public string GetFirst_GraphicLayer(string defaultValue)
        {
            // Returns the caller's default when no value has been read or set, instead of
            // throwing.
            if (m_GraphicLayer.Count == 0)
            {
                return defaultValue;
            }
            return m_GraphicLayer[0];
        }

        /// <summary>
        /// Gets first value of (0070,0002) GraphicLayer.  <see cref="m_GraphicLayer"/>.
        /// Throws an exception if no value is set.
        /// </summary>
        public string GetFirst_GraphicLayer()
        {
            if (m_GraphicLayer.Count == 0)
            {
                throw new System.ApplicationException("GraphicLayer is empty");
            }
            return m_GraphicLayer[0];
        }


        
		/// <summary> Collection of Text Object Sequence in this item</summary>
		private TextObjectSequence.Collection m_TextObjectSequence;
		/// <summary> Get collection of Text Object Sequence in this item</summary>
        public TextObjectSequence.Collection TextObjectSequence
		{
			get{return m_TextObjectSequence;}
		}

		/// <summary>Get first nested TextObjectSequence item.  Added it if collection is empty.</summary>
        public TextObjectSequence.Item GetAppend_TextObjectSequence()
		{
			if (m_TextObjectSequence.Count == 0)
			{
				m_TextObjectSequence.Append();
			}
			return m_TextObjectSequence[0];
		}

		/// <summary>Get first TextObjectSequence item</summary>
        public TextObjectSequence.Item GetFirst_TextObjectSequence()
		{
			if (m_TextObjectSequence.Count == 0)
            {
                throw new System.ApplicationException ("TextObjectSequence is empty");
            }
			return m_TextObjectSequence[0];
		}

		/// <summary>Get first Text Object Sequence item</summary>
        public TextObjectSequence.Item GetFirst_TextObjectSequence(TextObjectSequence.Item defaultValue)
		{
			if (m_TextObjectSequence.Count == 0)
            {
                return defaultValue;
            }
			return m_TextObjectSequence[0];
		}

		/// <summary> Collection of Graphic Object Sequence in this item</summary>
		private GraphicObjectSequence.Collection m_GraphicObjectSequence;
		/// <summary> Get collection of Graphic Object Sequence in this item</summary>
        public GraphicObjectSequence.Collection GraphicObjectSequence
		{
			get{return m_GraphicObjectSequence;}
		}

		/// <summary>Get first nested GraphicObjectSequence item.  Added it if collection is empty.</summary>
        public GraphicObjectSequence.Item GetAppend_GraphicObjectSequence()
		{
			if (m_GraphicObjectSequence.Count == 0)
			{
				m_GraphicObjectSequence.Append();
			}
			return m_GraphicObjectSequence[0];
		}

		/// <summary>Get first GraphicObjectSequence item</summary>
        public GraphicObjectSequence.Item GetFirst_GraphicObjectSequence()
		{
			if (m_GraphicObjectSequence.Count == 0)
            {
                throw new System.ApplicationException ("GraphicObjectSequence is empty");
            }
			return m_GraphicObjectSequence[0];
		}

		/// <summary>Get first Graphic Object Sequence item</summary>
        public GraphicObjectSequence.Item GetFirst_GraphicObjectSequence(GraphicObjectSequence.Item defaultValue)
		{
			if (m_GraphicObjectSequence.Count == 0)
            {
                return defaultValue;
            }
			return m_GraphicObjectSequence[0];
		}

		/// <summary> Create an empty item</summary>
		public Item()
		{
			Create();
		}

		/// <summary>Intializes dataelements</summary>
		private void Create()
		{
			// Element (0008,1140) Sequence data element
			m_ReferencedImageSequence = new ReferencedImageSequence.Collection();

			// Element (0070,0002) GraphicLayer
			m_GraphicLayer = new DataElement.CS(DataElement.DicomTag.GraphicLayer);
			// GraphicLayer starts as Req, but DoWrite still skips it while it holds no value,
			// because Req is neither DontSend nor ReqEmpty.
			m_GraphicLayer.Mandatory = DataElement.Mandatories.Req;

			// Element (0070,0008) Sequence data element
			m_TextObjectSequence = new TextObjectSequence.Collection();

			// Element (0070,0009) Sequence data element
			m_GraphicObjectSequence = new GraphicObjectSequence.Collection();

		}

		/// <summary>
		/// Each call adds a new item to outputSq, so writing the same Item twice produces two
		/// sequence items.
		/// </summary>
		public void Write(DataElement.SQ outputSq)
		{
			DataElement.Sequence s = outputSq.AddItem();
			DoWrite(s);		
		}


		public string Dump(string margin)
		{
			return "Unimplemented";
		}

		/// <summary>
		/// Every field of 'to' is replaced by a fresh copy, so later edits to either item do not
		/// show in the other; the collections are copied item by item.
		/// </summary>
		public Item CopyTo(Item to)
		{
			to.m_ReferencedImageSequence = m_ReferencedImageSequence.Copy();
			to.m_GraphicLayer = (DataElement.CS)m_GraphicLayer.Copy();
			to.m_TextObjectSequence = m_TextObjectSequence.Copy();
			to.m_GraphicObjectSequence = m_GraphicObjectSequence.Copy();
			return to;
		}

		public object Copy()
		{
			return CopyTo(new Item());
		}

		/// <summary>Write a Sequence</summary>
		public void DoWrite(DataElement.Sequence outputMsg)
		{
			// Element Sequence data element (0008,1140) ReferencedImageSequence
			if (m_ReferencedImageSequence.Mandatory != DataElement.Mandatories.DontSend)
			{
				// An empty collection is written only when marked ReqEmpty; otherwise, with no
				// items, the whole sequence element is left out.
				if  (m_ReferencedImageSequence.Mandatory == DataElement.Mandatories.ReqEmpty || m_ReferencedImageSequence.Count > 0) 
				{
					m_ReferencedImageSequence.Write(outputMsg);
				}
			}

			// Element (0070,0002) GraphicLayer
			if (m_GraphicLayer.Mandatory != DataElement.Mandatories.DontSend)
			{
				if  (m_GraphicLayer.Mandatory == DataElement.Mandatories.ReqEmpty || m_GraphicLayer.Count > 0) 
				{
					// Replace overwrites any GraphicLayer already in outputMsg, so repeated writes
					// into one message do not duplicate the tag.
					outputMsg.Add(m_GraphicLayer, DataElement.Sequence.DupFlag.Replace);
				}
			}

			// Element Sequence data element (0070,0008) TextObjectSequence
			if (m_TextObjectSequence.Mandatory != DataElement.Mandatories.DontSend)
			{
				if  (m_TextObjectSequence.Mandatory == DataElement.Mandatories.ReqEmpty || m_TextObjectSequence.Count > 0) 
				{
					m_TextObjectSequence.Write(outputMsg);
				}
			}

			// Element Sequence data element (0070,0009) GraphicObjectSequence
			if (m_GraphicObjectSequence.Mandatory != DataElement.Mandatories.DontSend)
			{
				if  (m_GraphicObjectSequence.Mandatory == DataElement.Mandatories.ReqEmpty || m_GraphicObjectSequence.Count > 0) 
				{
					m_GraphicObjectSequence.Write(outputMsg);
				}
			}

		}

	/// <summary>Sequence Group 0008</summary>
		private void ReadGroup0008(DataElement.Group group) 
		{
			foreach (DataElement.DataElementBase element in group)
			{
				ushort nElement = element.Tag.Element;
				switch(nElement)
				{
				// Only an SQ element is read for this tag; an element of another type is ignored
				// and the collection stays as it was.
				case 0x1140:	// ReferencedImageSequence
					if (element is DataElement.SQ)
					{
						// Read appends to the existing items, so reading twice into one Item
						// doubles the referenced images.
						m_ReferencedImageSequence.Read((DataElement.SQ)element);
					}
					break;
				}
			}
		}

	/// <summary>Sequence Group 0070</summary>
		private void ReadGroup0070(DataElement.Group group) 
		{
			foreach (DataElement.DataElementBase element in group)
			{
				ushort nElement = element.Tag.Element;
				switch(nElement)
				{
				case 0x0002:	// GraphicLayer
					// The allowed type list is passed to SetDataElement in ItemBase, which decides
					// what happens when the element is of another type.
					Type[] t0 = new Type[] { typeof (DataElement.CS) };
					SetDataElement(ref m_GraphicLayer, element, t0);
					break;
				case 0x0008:	// TextObjectSequence
					if (element is DataElement.SQ)
					{
						m_TextObjectSequence.Read((DataElement.SQ)element);
					}
					break;
				case 0x0009:	// GraphicObjectSequence
					if (element is DataElement.SQ)
					{
						m_GraphicObjectSequence.Read((DataElement.SQ)element);
					}
					break;
				}
			}
		}
		/// <summary> Build information from Load data in memory</summary>
		public void Read(DataElement.Sequence inputMsg)
		{
			foreach(DataElement.Group group in inputMsg)
			{
				// Groups other than 0008 and 0070 are skipped silently, so unknown elements are
				// lost on a read and write round trip.
				switch(group.GroupNumber)
				{
				case 0x0008:	// Sequence Group
					ReadGroup0008(group);
					break;

				case 0x0070:	// Sequence Group
					ReadGroup0070(group);
					break;
				}
			}
		} // of Read

		/// <summary>Validate this object to the standard in Part 3 of the DICOM standard.</summary>
		public void Validate()
		{
			m_ReferencedImageSequence.Validate();
			// Only the value count of GraphicLayer is checked; the nested sequences validate their
			// own items.
			m_GraphicLayer.ValidateCount();
			m_TextObjectSequence.Validate();
			m_GraphicObjectSequence.Validate();

		}


	}
}
