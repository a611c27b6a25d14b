namespace LorbeRio.Common.Lib.IOD.Module.VisitRelationshipModule.ReferencedPatientSequence
{
	using System;

	using LorbeRio.Common.Lib.DataElement;
	using LorbeRio.Config.Lib;

	using Common;

	/// <summary>
	/// Sequence Item.
	/// </summary>
	/// <remarks>
	/// This <c>Item</c> contains accessors for each of the data elements.
	/// Getters/Setters will return/toss exceptions as appropriate, so callers
	/// don't need to be intimately aware of the mandatority of this <c>Item</c>.
	/// <par>
	/// The <c>Item</c> is not loaded with values when it
	/// is created.  The sending Subsystem must instantiate and set all required
	/// values.
	/// </par>
	/// </remarks>
	public class Item : ItemBase
	{
		private LorbeRio.Common.Lib.DataElement.UI m_ReferencedSOPClassUID;
		/// <summary>
		/// Accessor to the data element Referenced SOP Class UID (0008,1150).
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.UI ReferencedSOPClassUID
		{
			get { return m_ReferencedSOPClassUID; }
		}

		/// <summary>
		/// Setter for the data element Referenced SOP Class UID (0008,1150).
		/// </summary>
		public void Set_ReferencedSOPClassUID(string value)
		{
			// Any earlier values are dropped, so after this call the element holds exactly the one
			// value given.
			m_ReferencedSOPClassUID.Empty( );
			m_ReferencedSOPClassUID.Count = 1;
			m_ReferencedSOPClassUID[ 0 ] = value;
		}

		/// <summary> ///Get Referenced SOP Class UID (0008,1150) with default.
		/// </summary>
		public string GetFirst_ReferencedSOPClassUID(string defaultValue)
		{
				 // Only the first value is returned; any further values in a multi-valued element
				 // are ignored here.
				 if (m_ReferencedSOPClassUID.Count == 0)
				{
					return defaultValue;
				}
				return m_ReferencedSOPClassUID[ 0 ];
		}
		/// <summary>
		/// Getter for the data element Referenced SOP Class UID (0008,1150).
		/// Throws <see cref="ApplicationException"/>.
		/// </summary>
		/// <exception cref="ApplicationException">
		/// If the element doesn't exist.
		/// </exception>
		/// <returns>
		/// Desired element if it exists.
		/// </returns>
		public string GetFirst_ReferencedSOPClassUID()
		{
			
				if (m_ReferencedSOPClassUID.Count == 0)
				{
					throw new ApplicationException( "ReferencedSOPClassUID is empty" );
					
				}
				return m_ReferencedSOPClassUID[ 0 ];			
		}
		private LorbeRio.Common.Lib.DataElement.UI m_ReferencedSOPInstanceUID;
		/// <summary>
		/// Accessor to the data element Referenced SOP Instance UID (0008,1155).
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.UI ReferencedSOPInstanceUID
		{
			get { return m_ReferencedSOPInstanceUID; }
		}

		/// <summary>
		/// Setter for the data element Referenced SOP Instance UID (0008,1155).
		/// </summary>
		public void Set_ReferencedSOPInstanceUID(string value)
		{
			m_ReferencedSOPInstanceUID.Empty( );
			m_ReferencedSOPInstanceUID.Count = 1;
			m_ReferencedSOPInstanceUID[ 0 ] = value;
		}

		/// <summary> ///Get Referenced SOP Instance UID (0008,1155) with default.
		/// </summary>
		public string GetFirst_ReferencedSOPInstanceUID(string defaultValue)
		{
				 if (m_ReferencedSOPInstanceUID.Count == 0)
				{
					return defaultValue;
				}
				return m_ReferencedSOPInstanceUID[ 0 ];
		}
		/// <summary>
		/// Getter for the data element Referenced SOP Instance UID (0008,1155).
		/// Throws <see cref="ApplicationException"/>.
		/// </summary>
		/// <exception cref="ApplicationException">
		/// If the element doesn't exist.
		/// </exception>
		/// <returns>
		/// Desired element if it exists.
		/// </returns>
		public string GetFirst_ReferencedSOPInstanceUID()
		{
			
				if (m_ReferencedSOPInstanceUID.Count == 0)
				{
					throw new ApplicationException( "ReferencedSOPInstanceUID is empty" );
					
				}
				return m_ReferencedSOPInstanceUID[ 0 ];			
		}

		public Item()
		{
			Create();
		}
		private void Create()
		{
			m_ReferencedSOPClassUID = new LorbeRio.Common.Lib.DataElement.UI( DicomTag.ReferencedSOPClassUID );
			// Both UIDs start out Optional and empty; Item sets no other mandatority, so an Item
			// written straight after construction adds no elements.
			m_ReferencedSOPClassUID.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_ReferencedSOPInstanceUID = new LorbeRio.Common.Lib.DataElement.UI( DicomTag.ReferencedSOPInstanceUID );
			m_ReferencedSOPInstanceUID.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
		}

		public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
		{
			// A new item is added to the output sequence even when DoWrite adds no elements to it,
			// so every Item yields one entry, possibly empty.
			Sequence outputMsg = outputSq.AddItem();
			DoWrite(outputMsg);
		}

		/// <summary>
		/// Dump the <c>Item</c>.
		/// </summary>
		/// <returns></returns>
		public string Dump(string margin)
		{
			return "Unimplemented";
		}

		public Item CopyTo(Item to)
		{
			// Copy replaces the target's element objects rather than copying values into them, so
			// references to the target's old elements no longer match its contents.
			to.m_ReferencedSOPClassUID = (UI)m_ReferencedSOPClassUID.Copy();
			to.m_ReferencedSOPInstanceUID = (UI)m_ReferencedSOPInstanceUID.Copy();
			return to;
		}

		public object Copy()
		{
			return CopyTo(new Item());
		}

		
		public void DoWrite(Sequence outputMsg)
		{
			// DontSend suppresses the element entirely; otherwise an empty element is written only
			// under ReqEmpty, and a non-empty one always.
			if (m_ReferencedSOPClassUID.Mandatory != Mandatories.DontSend)
			{
				if ((m_ReferencedSOPClassUID.Mandatory == Mandatories.ReqEmpty) || (m_ReferencedSOPClassUID.Count > 0))
				{
					outputMsg.Add(m_ReferencedSOPClassUID, Sequence.DupFlag.Replace);
				}
			} // else do nothing
			if (m_ReferencedSOPInstanceUID.Mandatory != Mandatories.DontSend)
			{
				if ((m_ReferencedSOPInstanceUID.Mandatory == Mandatories.ReqEmpty) || (m_ReferencedSOPInstanceUID.Count > 0))
				{
					outputMsg.Add(m_ReferencedSOPInstanceUID, Sequence.DupFlag.Replace);
				}
			} // else do nothing
		}

		private void ReadGroup0008(Group group)
		{
			foreach (object de1 in group)
			{
	// Only the element number is checked, because Read passes only group 0x0008 here; elements
	// other than 0x1150 and 0x1155 are ignored.
	ushort element = ((DataElementBase)de1).Tag.Element;
	switch(element)
	{
	case 0x1150: // Referenced SOP Class UID
	{
		Type[] types = new Type[]
{typeof(LorbeRio.Common.Lib.DataElement.UI),
};
		// The allowed types list limits which element classes may replace the field, so a value
		// read with another type is not stored.
		SetDataElement(ref m_ReferencedSOPClassUID, (DataElementBase)de1, types);
		break;
	}
	case 0x1155: // Referenced SOP Instance UID
	{
		Type[] types = new Type[]
{typeof(LorbeRio.Common.Lib.DataElement.UI),
};
		SetDataElement(ref m_ReferencedSOPInstanceUID, (DataElementBase)de1, types);
		break;
	}	
	}
			}
		}

		public void Read(Sequence inputMsg)
		{
			foreach (Group group in inputMsg)
			{
				// Only group 0x0008 holds the two referenced UIDs, so every other group in the
				// item is skipped.
				switch (group.GroupNumber)
					{
					case 8:
						ReadGroup0008( group );
						break;
					}
			}
		}

		public void Validate()
		{
			// Both UIDs are Optional, so this only checks how many values each holds and does not
			// require either to be present.
			m_ReferencedSOPClassUID.ValidateCount();
			m_ReferencedSOPInstanceUID.ValidateCount();
		}

	}
}
