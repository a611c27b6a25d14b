using System;

using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Logger;

namespace LorbeRio.Common.Media.DirectoryRecords.FiducialDirectoryRecord.FiducialSetSequence
{
	/// <summary>
	/// One fiducial set: an optional frame of reference UID plus the referenced images and the
	/// fiducials in that set.
	/// </summary>
	public class Item:ItemBase
	{
		//Data element
		private UI 	m_FrameOfReferenceUID;

		///<summary>Frame of Reference UID</summary>
		///<value>UID is the param</value>
		public UI FrameOfReferenceUID
		{
			get { return m_FrameOfReferenceUID; }
		}
		public void Set_FrameOfReferenceUID (string value)
		{
			// Any earlier values are dropped, so this always leaves exactly one value.
			m_FrameOfReferenceUID.Empty();
			m_FrameOfReferenceUID.Count = 1;
			m_FrameOfReferenceUID [0] = value;
		}
		public string GetFirst_FrameOfReferenceUID (string defaultValue)
		{
			if (m_FrameOfReferenceUID.Count == 0)
				return defaultValue;
			return m_FrameOfReferenceUID [0];
		}
		/// <summary>
		/// Throws ApplicationException when no value is set; use the overload with a default to
		/// avoid it.
		/// </summary>
		public string GetFirst_FrameOfReferenceUID ()
		{
			if (m_FrameOfReferenceUID.Count == 0)
				throw new System.ApplicationException ("FrameOfReferenceUID is empty");
			return m_FrameOfReferenceUID [0];
		}
		
		//Sequences

		private ReferencedImageSequence.Collection m_ReferencedImageSequence;		
		private FiducialSequence.Collection m_FiducialSequence;

		///<summary>Sequence of fiducials per equipment frame of reference(<see cref="FiducialSequence.Collection">FiducialSequence</see>).</summary>
		///<value>FiducialSequence is the param</value>
		public FiducialSequence.Collection FiducialSequence
		{
			get { return m_FiducialSequence; }
		}
		/// <summary>
		/// Get a sequence item (there may be multiple) from sequence FiducialSequence based upon index. If empty, append a new one.
		/// </summary>
		public FiducialSequence.Item GetAppend_FiducialSequence()
		{
			// This adds an item only when the sequence is empty, so repeated calls keep returning
			// the same first item.
			if (m_FiducialSequence.Count == 0)
				m_FiducialSequence.Append();
			return m_FiducialSequence [0];
		}
		/// <summary>
		/// Get the first sequence item (there may be multiple) from sequence FiducialSequence.
		/// </summary>
		/// <exception cref="ApplicationException">Thrown if there were no items in the sequence to retrieve.</exception>
		public FiducialSequence.Item GetFirst_FiducialSequence()
		{
			if (m_FiducialSequence.Count == 0)
				throw new System.ApplicationException ("FiducialSequence is empty");
			return m_FiducialSequence [0];
		}
		/// <summary>
		/// Get a sequence item (there may be multiple) from sequence FiducialSequence based upon index. If empty, return the default value.
		/// </summary>
		/// <returns>FiducialSequence.Item</returns>
		public FiducialSequence.Item GetFirst_FiducialSequence(FiducialSequence.Item defaultValue)
		{
			if (m_FiducialSequence.Count == 0)
				return defaultValue;
			return m_FiducialSequence [0];
		}
		
		///<summary>Sequence of zero or more Items that identify a collection of corresponding image fiducials through reference to the fiducials in the Referenced Images (<see cref="ReferencedImageSequence.Collection">ReferencedImageSequence</see>).</summary>
		///<value>ReferencedImageSequence is the param</value>
		public ReferencedImageSequence.Collection ReferencedImageSequence
		{
			get { return m_ReferencedImageSequence; }
		}
		/// <summary>
		/// Get a sequence item (there may be multiple) from sequence ReferencedImageSequence based upon index. If empty, append a new one.
		/// </summary>
		public ReferencedImageSequence.Item GetAppend_ReferencedImageSequence()
		{
			if (m_ReferencedImageSequence.Count == 0)
				m_ReferencedImageSequence.Append();
			return m_ReferencedImageSequence [0];
		}
		/// <summary>
		/// Get the first sequence item (there may be multiple) from sequence ReferencedImageSequence.
		/// </summary>
		/// <exception cref="ApplicationException">Thrown if there were no items in the sequence to retrieve.</exception>
		public ReferencedImageSequence.Item GetFirst_ReferencedImageSequence()
		{
			if (m_ReferencedImageSequence.Count == 0)
				throw new System.ApplicationException ("ReferencedImageSequence is empty");
			return m_ReferencedImageSequence [0];
		}
		/// <summary>
		/// Get a sequence item (there may be multiple) from sequence ReferencedImageSequence based upon index. If empty, return the default value.
		/// </summary>
		/// <returns>ReferencedImageSequence.Item</returns>
		public ReferencedImageSequence.Item GetFirst_ReferencedImageSequence(ReferencedImageSequence.Item defaultValue)
		{
			if (m_ReferencedImageSequence.Count == 0)
				return defaultValue;
			return m_ReferencedImageSequence [0];
		}
		

		public Item ()
		{
			// Every element and sequence is created here, so no field is ever null after
			// construction.
			Create();	
		}

		private void Create()
		{
			//Data element
			m_FrameOfReferenceUID =	new UI (DicomTag.FrameOfReferenceUID);
			// Optional means the UID is written only when it has a value.
			m_FrameOfReferenceUID.Mandatory =	Mandatories.Optional;
			
			//Sequences
			m_ReferencedImageSequence =	new ReferencedImageSequence.Collection ();
			m_FiducialSequence =	new FiducialSequence.Collection ();
			
		}
		public void Write (SQ outputSq)
		{
			// Each call adds a new item to the target sequence, so writing the same item twice
			// produces two entries.
			Sequence outputMsg =	outputSq.AddItem();
			DoWrite (outputMsg);
		}
		public string Dump (string margin)
		{
			// Always returns this placeholder, so a collection's dump shows item headers but no
			// field contents.
			return "Unimplemented";
		}
		public Item CopyTo (Item to)
		{
			//Data element
			to.m_FrameOfReferenceUID = (UI) m_FrameOfReferenceUID.Copy ();
			
			//Sequences
			to.m_ReferencedImageSequence = m_ReferencedImageSequence.Copy ();
			to.m_FiducialSequence = m_FiducialSequence.Copy ();
			
			return to;
		}
		public object Copy ()
		{
			// The result is typed as object; callers must cast it back to Item.
			return CopyTo (new Item());
		}
		public void DoWrite (Sequence outputMsg)
		{
			//Data elements with SetValue and GetValue

			if (m_FrameOfReferenceUID.Mandatory != Mandatories.DontSend)
			{
				// A field is written when marked Required or when it holds values; Unused
				// suppresses it entirely.
				if (m_FrameOfReferenceUID.Mandatory == Mandatories.ReqEmpty || m_FrameOfReferenceUID.Count > 0)
					outputMsg.Add (m_FrameOfReferenceUID, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Error);
			}

			//Sequences
						
			if (m_ReferencedImageSequence.Mandatory != Mandatories.DontSend)
			{
				// An empty sequence is skipped unless Required, so a Notset sequence with no items
				// leaves no element.
				if (m_ReferencedImageSequence.Mandatory == Mandatories.ReqEmpty ||  m_ReferencedImageSequence.Count > 0)
					m_ReferencedImageSequence.Write (outputMsg);
			}
						
			if (m_FiducialSequence.Mandatory != Mandatories.DontSend)
			{
				if (m_FiducialSequence.Mandatory == Mandatories.ReqEmpty ||  m_FiducialSequence.Count > 0)
					m_FiducialSequence.Write (outputMsg);
			}
			
		}
		void ReadGroup0020 (Group group)
		{
			foreach (DataElementBase dataElement in group)
			{
				ushort element = dataElement.Tag.Element;
				switch (element)
				{
					// Only the frame of reference UID is taken from group 0020; other elements in
					// it are ignored.
					case 82: // 0020,0052
						{
							Type[] types = { typeof (UI) };
							SetDataElement (ref m_FrameOfReferenceUID, dataElement, types);
						}
						break;
				}
			}
		}
		void ReadGroup0008 (Group group)
		{
			foreach (DataElementBase dataElement in group)
			{
				ushort element = dataElement.Tag.Element;
				switch (element)
				{
					case 4416: // 0008,1140
						// An element with this tag that is not a sequence is ignored rather than
						// rejected.
						if (dataElement is SQ)
							m_ReferencedImageSequence.Read ((SQ) dataElement);
						break;
				}
			}
		}
		void ReadGroup0070 (Group group)
		{
			foreach (DataElementBase dataElement in group)
			{
				ushort element = dataElement.Tag.Element;
				switch (element)
				{
					case 798: // 0070,031e
						if (dataElement is SQ)
							m_FiducialSequence.Read ((SQ) dataElement);
						break;
				}
			}
		}
		public void Read (Sequence inputMsg)
		{
			//Groups
			foreach (Group group in inputMsg)
			{
				// Groups other than 0020, 0008 and 0070 are ignored, and group 0 is skipped
				// explicitly.
				switch ((ushort) group.GroupNumber) 
				{
					case 0:	// 0 No group
						break;
					case 32: //0020
						ReadGroup0020 (group);
						break;
					case 8: //0008
						ReadGroup0008 (group);
						break;
					case 112: //0070
						ReadGroup0070 (group);
						break;
				}
			}					
		}
		public void Validate ()
		{
			// Nested sequences are validated after the item's own field, and the first failure
			// stops the rest.
			m_FrameOfReferenceUID.ValidateCount ();
			m_ReferencedImageSequence.Validate ();
			m_FiducialSequence.Validate ();
		}
	}
}
