/*
 * Represents one item of the graphic coordinates sequence: a float-valued GraphicData element plus
 * a nested collection of referenced-image items. Read sends each group of an incoming sequence
 * item to a per-group reader that picks out the one element it knows. DoWrite adds each member to
 * an output item under the Mandatory rules, and Write(SQ) opens a new item in the SQ before
 * calling it. Validate checks both members.
 */
using System;

namespace LorbeRio.Common.Media.DirectoryRecords.FiducialDirectoryRecord.FiducialSetSequence.FiducialSequence.GraphicCoordinatesDataSequence
{
	using LorbeRio.Common.Lib.DataElement;
	public class Item : LorbeRio.Common.Lib.IOD.Module.ItemBase
	{
		private FL 		m_GraphicData;
		private LorbeRio.Common.Media.DirectoryRecords.FiducialDirectoryRecord.FiducialSetSequence.FiducialSequence.GraphicCoordinatesDataSequence.ReferencedImageSequence.Collection	m_ReferencedImageSequence;


		public FL GraphicData
		{
			get { return m_GraphicData; }
		}
		public void Set_GraphicData(float value)
		{
			// Clears any existing values and leaves exactly one, so calling it with 1.5 after a
			// read of several floats leaves only 1.5.
			m_GraphicData.Empty();
			m_GraphicData.Count = 1;
			m_GraphicData[0] = value;
		}
		public float GetFirst_GraphicData(float defaultValue)
		{
			if(m_GraphicData.Count == 0)
			{
				return defaultValue;
			}
			return m_GraphicData[0];
		}
		public float GetFirst_GraphicData()
		{
			if(m_GraphicData.Count == 0)
			{
				throw new System.ApplicationException("GraphicData is empty");
			}
			return m_GraphicData[0];
		}
		public LorbeRio.Common.Media.DirectoryRecords.FiducialDirectoryRecord.FiducialSetSequence.FiducialSequence.GraphicCoordinatesDataSequence.ReferencedImageSequence.Collection ReferencedImageSequence
		{
			get { return m_ReferencedImageSequence; }
		}

		public ReferencedImageSequence.Item GetAppend_ReferencedImageSequence()
		{
			// Adds a new referenced-image item only when the collection is empty, then returns
			// item 0, so repeated calls share one item.
			if(m_ReferencedImageSequence.Count == 0)
				m_ReferencedImageSequence.Append();
			return m_ReferencedImageSequence[0];
		}

		public ReferencedImageSequence.Item GetFirst_ReferencedImageSequence()
		{
			if(m_ReferencedImageSequence.Count == 0)
				throw new System.ApplicationException("ReferencedImageSequence is empty");
			return m_ReferencedImageSequence[0];
		}
		public ReferencedImageSequence.Item GetFirst_ReferencedImageSequence(ReferencedImageSequence.Item defaultValue)
		{
			if(m_ReferencedImageSequence.Count == 0)
				return defaultValue;
			return m_ReferencedImageSequence[0];
		}

		public Item() 
		{ 
			Create();
		}

		private void Create() 
		{
			m_GraphicData = new FL((DicomTag) 7340066);
			m_GraphicData.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Req;
			// The collection's Mandatory stays Unspecified here, so DoWrite writes it only when it
			// holds at least one item.
			m_ReferencedImageSequence = new LorbeRio.Common.Media.DirectoryRecords.FiducialDirectoryRecord.FiducialSetSequence.FiducialSequence.GraphicCoordinatesDataSequence.ReferencedImageSequence.Collection();
		}

		public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
		{
			Sequence outputMsg = outputSq.AddItem();
			DoWrite(outputMsg);
		}

		public string Dump(string margin)
		{
			return "Unimplemented";
		}

		public Item CopyTo(Item to)
		{
			to.m_GraphicData =  (FL) m_GraphicData.Copy();
			to.m_ReferencedImageSequence =  m_ReferencedImageSequence.Copy();
			return to;
		}

		public new object Copy()
		{
			return CopyTo(new Item());
		}

		#region Private Methods

		public void DoWrite(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
		{
			// An element is written when its level is not DontSend and it is either ReqEmpty or
			// has values; a Req element with no values is skipped, while a ReqEmpty one with none
			// is written empty.
			if(m_GraphicData.Mandatory != Mandatories.DontSend)
			{
				if(m_GraphicData.Mandatory == Mandatories.ReqEmpty || m_GraphicData.Count > 0)
					outputMsg.Add(m_GraphicData, Sequence.DupFlag.Replace);
			}
			if(m_ReferencedImageSequence.Mandatory != Mandatories.DontSend)
			{
				if(m_ReferencedImageSequence.Mandatory == Mandatories.ReqEmpty || m_ReferencedImageSequence.Count > 0)
					m_ReferencedImageSequence.Write(outputMsg);
			}
		}

		private void ReadGroup0070(Group group)
		{
			foreach(DataElementBase elem in group)
			{
				ushort element = elem.Tag.Element;
				// Only element 34 of this group is taken; it is handed by ref to the base
				// SetDataElement with FL as the only allowed type.
				if(element != 34)
					continue;
				{
					Type[] thisTypes = {typeof(LorbeRio.Common.Lib.DataElement.FL)};
					SetDataElement(ref m_GraphicData, elem, thisTypes);
				}
			}
		}
		private void ReadGroup0008(Group group)
		{
			foreach(DataElementBase elem in group)
			{
				ushort element = elem.Tag.Element;
				if(element != 4416)
					continue;
				// The nested collection is filled only if the element really is an SQ; anything
				// else with that number is ignored.
				if( elem is SQ)
					m_ReferencedImageSequence.Read(elem as SQ); 
			}
		}

		public void Read(LorbeRio.Common.Lib.DataElement.Sequence inputMsg)
		{
			foreach(Group group in inputMsg)
			{
				// Groups other than 0x0008 and 0x0070 are skipped without error, leaving their
				// fields as Create made them.
				switch(group.GroupNumber)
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

		/// <summary>
		/// Validate module against the standard.
		/// </summary>
		/// <remarks>
		/// This method is used for validation, it should check mandatory elements only.
		/// <para>An exception will be thrown if the module is in an inconsistent state.</para>
		/// </remarks>
		public void Validate()
		{
			// The checks run in order, so if GraphicData's check throws, the nested collection is
			// not validated.
			m_GraphicData.ValidateCount();
			m_ReferencedImageSequence.Validate();
		}

		#endregion
	}
}
