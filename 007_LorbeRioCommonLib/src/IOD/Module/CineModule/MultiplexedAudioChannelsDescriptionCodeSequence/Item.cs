using System;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.CineModule.MultiplexedAudioChannelsDescriptionCodeSequence
	{
	/// <summary>
	///  Summary description for MultiplexedAudioChannelsDescriptionCodeSequence.Item.
	/// </summary>

	public class Item : ItemBase
		{
		
		/// <summary>
		/// Channel identification code, Req, so written only when it has a value.
		/// </summary>
		private IS m_ChannelIdentificationCode;

		/// <summary>
		/// Get DataElement ( which mandatory is Type1 ) directly.
		/// </summary>

		public IS ChannelIdentificationCode
		{
			get { return m_ChannelIdentificationCode; }
		}

		/// <summary>
		/// Set first value of multiplicity for ChannelIdentificationCode
		/// </summary>
		/// <param name="value"></param>

		public void Set_ChannelIdentificationCode(string value)
		{
			// Resets to a single value; any values read earlier are lost.
			m_ChannelIdentificationCode.Empty();
			m_ChannelIdentificationCode.Count = 1;
			m_ChannelIdentificationCode[0] = value;
		}


		/// <summary>
		/// Get first value of multiplicity for ChannelIdentificationCode. If Multiplicity is 0, return defaultValue.
		/// </summary>
		/// <returns>ChannelIdentificationCode element ("" return for is not Included)</returns>

		public string GetFirst_ChannelIdentificationCode(string defaultValue)
		{
			// Returns the default when no value is held, avoiding an indexing error.
			if (m_ChannelIdentificationCode.Count == 0)
				return defaultValue;
			return m_ChannelIdentificationCode[0];
		}


		/// <summary>
		/// Get first value of multiplicity for ChannelIdentificationCode. If Multiplicity is 0, raise exception.
		/// </summary>
		/// <returns>ChannelIdentificationCode element </returns>

		public string GetFirst_ChannelIdentificationCode()
		{
			if (m_ChannelIdentificationCode.Count == 0)
				throw new System.ApplicationException("ChannelIdentificationCode is empty");

			return m_ChannelIdentificationCode[0];
		}


		private CS m_ChannelMode;

		/// <summary>
		/// Get DataElement ( which mandatory is Type1 ) directly.
		/// </summary>

		public CS ChannelMode
		{
			get { return m_ChannelMode; }
		}

		/// <summary>
		/// Set first value of multiplicity for ChannelMode
		/// </summary>
		/// <param name="value"></param>

		public void Set_ChannelMode(string value)
		{
			m_ChannelMode.Empty();
			m_ChannelMode.Count = 1;
			m_ChannelMode[0] = value;
		}


		/// <summary>
		/// Get first value of multiplicity for ChannelMode. If Multiplicity is 0, return defaultValue.
		/// </summary>
		/// <returns>ChannelMode element ("" return for is not Included)</returns>

		public string GetFirst_ChannelMode(string defaultValue)
		{
			if (m_ChannelMode.Count == 0)
				return defaultValue;
			return m_ChannelMode[0];
		}


		/// <summary>
		/// Get first value of multiplicity for ChannelMode. If Multiplicity is 0, raise exception.
		/// </summary>
		/// <returns>ChannelMode element </returns>

		public string GetFirst_ChannelMode()
		{
			if (m_ChannelMode.Count == 0)
				throw new System.ApplicationException("ChannelMode is empty");

			return m_ChannelMode[0];
		}

		/// <summary>
		/// Nested channel source items; the collection object is created in Create and never null
		/// afterwards.
		/// </summary>
		private ChannelSourceSequence.Collection m_ChannelSourceSequence;

			public ChannelSourceSequence.Collection ChannelSourceSequence
			{
				get { return m_ChannelSourceSequence; }
			}

			public ChannelSourceSequence.Item GetAppend_ChannelSourceSequence()
			{
				// Appends one item only when the sequence is empty, then always returns the first
				// item, so repeated calls reuse the same item.
				if (m_ChannelSourceSequence.Count == 0)
					m_ChannelSourceSequence.Append();
				return m_ChannelSourceSequence[0];
			}

			public ChannelSourceSequence.Item GetFirst_ChannelSourceSequence()
			{
				// Throws when there are no items instead of returning a default.
				if (m_ChannelSourceSequence.Count == 0)
					throw new System.ApplicationException("ChannelSourceSequence is empty");

				return m_ChannelSourceSequence[0];
			}

			public ChannelSourceSequence.Item GetFirst_ChannelSourceSequence(ChannelSourceSequence.Item defaultValue)
			{
				if (m_ChannelSourceSequence.Count == 0)
					return defaultValue;
				return m_ChannelSourceSequence[0];
			}


		/// <summary>
		/// Constructor
		/// </summary>

		public Item()
			{
			Create() ;
			}

		/// <summary>
		/// Create DataObject, Mandatory attribute is set.
		/// Mandatory attribute is used when to Write data.
		/// </summary>

		private void Create()
			{
			m_ChannelIdentificationCode = new IS(DicomTag.ChannelIdentificationCode);
			m_ChannelIdentificationCode.Mandatory = Mandatories.Req;

			m_ChannelMode = new CS(DicomTag.ChannelMode);
			m_ChannelMode.Mandatory = Mandatories.Req;

			// The nested collection starts empty with its Mandatory at its own default; DoWrite
			// then writes it only when it has items.
			m_ChannelSourceSequence = new ChannelSourceSequence.Collection();
			}


		/// <summary>
		/// Wtite All DataElement to Sequence of undelimitup-item
		/// </summary>
		/// <param name="outputSq">parent Sequence</param>

		public void Write(SQ outputSq)
			{
			Sequence itemSq;

			// Each call adds a new item to the parent sequence, so writing twice produces two
			// items.
			itemSq = outputSq.AddItem();
			DoWrite(itemSq);
			}




		/// <summary>
		/// Tentative
		/// </summary>
		/// <returns></returns>
		public string Dump(string margin)
			{
			return "Unimplemented";
			}

		/// <summary>
		/// Copy DataElement
		/// </summary>
		/// <param name="to">destination</param>

		public Item CopyTo(Item to)
			{
			to.m_ChannelIdentificationCode = (IS)m_ChannelIdentificationCode.Copy();
			to.m_ChannelMode = (CS)m_ChannelMode.Copy();

			// The nested collection is copied item by item, so the copy shares no items with this
			// one.
			to.m_ChannelSourceSequence = m_ChannelSourceSequence.Copy();
	
			return to;
			}



		/// <summary>
		/// Copy DataElement
		/// </summary>

		public object Copy()
			{
			return CopyTo(new Item());
			}


		/// <summary>
		/// Write DataElement from atrributes
		/// </summary>
		/// <param name="outputMsg">Sequence</param>

		public void DoWrite(Sequence outputMsg)
			{
			

			// No base DoWrite is called here; only this item's own elements are written.
			if (m_ChannelIdentificationCode.Mandatory != Mandatories.DontSend)
				{
				if (m_ChannelIdentificationCode.Mandatory == Mandatories.ReqEmpty || m_ChannelIdentificationCode.Count > 0)
				outputMsg.Add(m_ChannelIdentificationCode, Sequence.DupFlag.Replace);
				}

			if (m_ChannelMode.Mandatory != Mandatories.DontSend)
				{
				if (m_ChannelMode.Mandatory == Mandatories.ReqEmpty || m_ChannelMode.Count > 0)
				outputMsg.Add(m_ChannelMode, Sequence.DupFlag.Replace);
				}

			if (m_ChannelSourceSequence.Mandatory != Mandatories.DontSend)
				{
				// Writes the nested sequence only if it has items or is marked ReqEmpty.
				if (m_ChannelSourceSequence.Mandatory == Mandatories.ReqEmpty || m_ChannelSourceSequence.Count > 0)
					m_ChannelSourceSequence.Write(outputMsg);
				}

			}	//  of DoWrite()


		/// <summary>
		/// Read DataElement from Group 003A
		/// </summary>
		/// <param name="group">Group 003A</param>

		private void ReadGroup003A(Group group)
			{

			foreach(DataElementBase de in group 
							)
				{
				ushort eNumber = de.Tag.Element;	// Element Number
				switch (eNumber)
					{
					case 0x0301:	// ChannelIdentificationCode
						SetDataElement(ref m_ChannelIdentificationCode, de, 
							new System.Type[] {typeof(IS), }
							);
						break;

					case 0x0302:	// ChannelMode
						SetDataElement(ref m_ChannelMode, de, 
							new System.Type[] {typeof(CS), }
							);
						break;

					case 0x0208:	// ChannelSourceSequence
						// A non-SQ element under this tag is ignored, since only a sequence can be
						// read into the collection.
						if (de is SQ)
							m_ChannelSourceSequence.Read((SQ)de );
						break;
					}
				}
			}
		

		/// <summary>
		/// Read DataElement from Sequence
		/// </summary>
		/// <param name="inputMsg">Sequence</param>

		public void Read(Sequence inputMsg)
			{
			// Only group 003A is read; other groups in the item are skipped.
			foreach(Group group in inputMsg)
				{
				ushort gNumber = group.GroupNumber;	// Group Number
				switch(gNumber)
					{
					case 0x003A:	// Multiplexed Audio Channels - Waveform
						ReadGroup003A(group);
						break;

					}
				}
			}


		/// <summary>
		/// Validate multiplicity each DataElement
		/// </summary>

		public void Validate()
			{

			m_ChannelIdentificationCode.ValidateCount();
			
			m_ChannelMode.ValidateCount();
			
			// Validates each nested item in turn, so an error in any nested item surfaces here.
			m_ChannelSourceSequence.Validate();

			}
		}
	}
