using System;

using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Common.Lib.IOD.Module.SpatialFiducialsModule.FiducialSetSequence.FiducialSequence.GraphicCoordinatesDataSequence.ReferencedImageSequence;

namespace LorbeRio.Common.Lib.IOD.Module.SpatialFiducialsModule.FiducialSetSequence.FiducialSequence.GraphicCoordinatesDataSequence
{
	///<summary>
	///This defines a DICOM Item
	///</summary>
	public class Item : ItemBase
	{
		//Data
		private FL m_GraphicData;
		/// <summary>
		/// The tag is 0070,0022. It is replaced, not mutated, by CopyTo and by reading, so a
		/// reference taken earlier can go stale.
		/// </summary>
		public FL GraphicData { get { return m_GraphicData; } }
		/// <summary>
		/// This keeps exactly one value. Any earlier values are dropped, so a multi-point
		/// coordinate list cannot be built through this setter.
		/// </summary>
		public void Set_GraphicData(Single value)
		{
			m_GraphicData.Empty();
			m_GraphicData.Count = 1;
			m_GraphicData[0] = value;
		}
		/// <summary>
		/// An empty element returns the caller's default instead of throwing.
		/// </summary>
		public float GetFirst_GraphicData(float defaultValue)
		{
			if (m_GraphicData.Count == 0)
				return defaultValue;
			return m_GraphicData[0];
		}
		/// <summary>
		/// This throws ApplicationException when no value has been set or read.
		/// </summary>
		public float GetFirst_GraphicData()
		{
			if (m_GraphicData.Count == 0)
				throw (new System.ApplicationException("GraphicData is empty"));
			return m_GraphicData[0];
		}

		//Sequence
		private ReferencedImageSequence.Collection m_ReferencedImageSequence;
		public ReferencedImageSequence.Collection ReferencedImageSequence { get { return m_ReferencedImageSequence; } }
		/// <summary>
		/// This returns the first referenced image, appending a new empty one only when the
		/// sequence is empty. A second call returns the same item rather than adding another.
		/// </summary>
		public ReferencedImageSequence.Item GetAppend_ReferencedImageSequence()
		{
			if (m_ReferencedImageSequence.Count == 0)
				m_ReferencedImageSequence.Append();
			return m_ReferencedImageSequence[0];
		}
		/// <summary>
		/// This throws ApplicationException when the sequence holds no items.
		/// </summary>
		public ReferencedImageSequence.Item GetFirst_ReferencedImageSequence()
		{
			if (m_ReferencedImageSequence.Count == 0)
				throw (new System.ApplicationException("ReferencedImageSequence is empty"));
			return m_ReferencedImageSequence[0];
		}
		/// <summary>
		/// An empty sequence yields the given default, which may be null.
		/// </summary>
		public ReferencedImageSequence.Item GetFirst_ReferencedImageSequence(ReferencedImageSequence.Item defaultValue)
		{
			if (m_ReferencedImageSequence.Count == 0)
				return defaultValue;
			return m_ReferencedImageSequence[0];
		}		
		
		///<summary>
		///This is used to create an instance of the class
		///</summary>
		public Item() 
			: base()
		{
			Create();
		}

		/// <summary>
		/// Each element is created with its tag and send rule. Read, Write and Validate all assume
		/// these fields are non-null.
		/// </summary>
		private void Create()
		{
			//Individual instance data elements
			m_GraphicData = new FL(0x00700022);
			// Req does not force sending by itself. DoWrite still skips this element while it has
			// no values.
			m_GraphicData.Mandatory = Mandatories.Req;

			//Sequences
			m_ReferencedImageSequence = new ReferencedImageSequence.Collection();
		}

		///<summary>
		///This is used to write an item to the passed sequence
		///</summary>
		///<param name="outputSq">The sequence that the command is written to</param>
		public void Write(SQ outputSq)
		{
			// Each call adds a new item to the output sequence, so writing twice gives two items.
			Sequence outputMsg = outputSq.AddItem();
			DoWrite(outputMsg);
		}

		///<summary>
		///Create a human readable string containing the structure of the class
		///</summary>
		///<param name="margin">String containing white space for readablity</param>
		///<returns>The human readable string</returns>
		public string Dump(string margin)
		{
			// Collection.Dump shows this text for every item.
			return "Unimplemented";
		}

		/// <summary>
		/// This is a deep copy built on the element and collection Copy methods. The target's
		/// previous fields are replaced, and the target is returned for chaining.
		/// </summary>
		public Item CopyTo(Item to)
		{
			//Copy newly added instance variables
			to.m_GraphicData = (FL)m_GraphicData.Copy();

			//Sequence
			to.m_ReferencedImageSequence = m_ReferencedImageSequence.Copy();
			
			return to;
		}

		///<summary>
		///Return a copy of the object.
		///If a new class is created do not forget to copy the new elements in
		///</summary>
		///<returns>The copy</returns>
		public virtual Object Copy()
		{
			// The new Item already has fresh elements from Create, and CopyTo then overwrites
			// them.
			return this.CopyTo(new Item());
		}

		///<summary>
		///This is used to write the group to the passed sequence
		///</summary>
		///<param name="outputMsg">The sequence that the command is written to</param>
		public void DoWrite(Sequence outputMsg)
		{
			//Data Element
			if (m_GraphicData.Mandatory != Mandatories.DontSend)
				if (m_GraphicData.Mandatory == Mandatories.ReqEmpty ||
					m_GraphicData.Count > 0)
						outputMsg.Add(m_GraphicData, Sequence.DupFlag.Replace);

			//Sequence
			if (m_ReferencedImageSequence.Mandatory != Mandatories.DontSend)
				if (m_ReferencedImageSequence.Mandatory == Mandatories.ReqEmpty ||
					m_ReferencedImageSequence.Count > 0)
						m_ReferencedImageSequence.Write(outputMsg);
		}

		///<summary>
		///Load a dicom group into the class
		///</summary>
		///<param name="group">The group to load</param>
		private void ReadGroup0070(Group group)
		{
			// The type list limits SetDataElement to FL for this tag.
			System.Type[] includeList900;
			foreach(DataElementBase dataElement in group)
			{
				// Only the element number is switched on, because the group was already matched in
				// Read. Unknown elements are ignored.
				ushort key = dataElement.Tag.Element;
				switch(key)
				{
					case 0x22:	//GraphicData
						includeList900 = new System.Type[1];
						includeList900[0] = typeof(FL);
						SetDataElement(ref m_GraphicData, dataElement, includeList900);
						break;
				}
			}
		}

		///<summary>
		///Load a dicom group into the class
		///</summary>
		///<param name="group">The group to load</param>
		private void ReadGroup0008(Group group)
		{
			foreach(DataElementBase dataElement in group)
			{
				ushort key = dataElement.Tag.Element;
				switch(key)
				{
					case 0x1140:	//ReferencedImageSequence
						// A non-SQ element carrying this tag is silently skipped.
						if (dataElement is SQ)
							m_ReferencedImageSequence.Read((SQ)dataElement);
						break;
				}
			}
		}

		///<summary>
		///Load the class from a sequence
		///</summary>
		///<param name="inputMsg">The sequence to load the class from</param>
		public void Read(Sequence inputMsg)
		{
			// Only groups 0008 and 0070 are consumed, and every other group is ignored.
			foreach(Group group in inputMsg)
			{
				ushort groupNo = group.GroupNumber;
				switch(groupNo)
				{
					case 0x0008:
						ReadGroup0008(group);
						break;
					case 0x0070:
						ReadGroup0070(group);
						break;
				}
			}
		}

        public void Validate()
        {
            // Only counts are checked here. Validation cascades into every referenced image item.
            m_GraphicData.ValidateCount();
            m_ReferencedImageSequence.Validate();
        }
    }
}
