using System;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module
{
	/// <summary>
	///  Summary description for CFrameOfReferenceModule.
	/// </summary>

	public class CFrameOfReferenceModule : IODModuleBase
	{
		/// <summary>
		/// Frame of reference UID element, marked Req in Create so it is written whenever it holds
		/// a value.
		/// </summary>
		private UI m_FrameOfReferenceUID;

		/// <summary>
		/// Get DataElement ( which mandatory is Type1 ) directly.
		/// </summary>

		public UI FrameOfReferenceUID
		{
			get { return m_FrameOfReferenceUID; }
		}

		/// <summary>
		/// Set first value of multiplicity for FrameOfReferenceUID
		/// </summary>
		/// <param name="value"></param>

		public void Set_FrameOfReferenceUID(string value)
		{
			// Clearing before setting Count to 1 keeps only this value, so any earlier values read
			// from a dataset are dropped.
			m_FrameOfReferenceUID.Empty();
			m_FrameOfReferenceUID.Count = 1;
			m_FrameOfReferenceUID[0] = value;
		}


		/// <summary>
		/// Get first value of multiplicity for FrameOfReferenceUID. If Multiplicity is 0, return defaultValue.
		/// </summary>
		/// <returns>FrameOfReferenceUID element ("" return for is not Included)</returns>

		public string GetFirst_FrameOfReferenceUID(string defaultValue)
		{
			// An element read with no value has Count 0, so the caller's default comes back
			// instead of an indexing error.
			if (m_FrameOfReferenceUID.Count == 0)
				return defaultValue;
			return m_FrameOfReferenceUID[0];
		}


		/// <summary>
		/// Get first value of multiplicity for FrameOfReferenceUID. If Multiplicity is 0, raise exception.
		/// </summary>
		/// <returns>FrameOfReferenceUID element </returns>

		public string GetFirst_FrameOfReferenceUID()
		{
			// This overload is for callers that treat an empty element as an error rather than a
			// default.
			if (m_FrameOfReferenceUID.Count == 0)
				throw new System.ApplicationException("FrameOfReferenceUID is empty");

			return m_FrameOfReferenceUID[0];
		}


		private LO m_PositionReferenceIndicator;

		/// <summary>
		/// Get DataElement ( which mandatory is Type2 ) directly.
		/// </summary>

		public LO PositionReferenceIndicator
		{
			get { return m_PositionReferenceIndicator; }
		}

		/// <summary>
		/// Set first value of multiplicity for PositionReferenceIndicator
		/// </summary>
		/// <param name="value"></param>

		public void Set_PositionReferenceIndicator(string value)
		{
			m_PositionReferenceIndicator.Empty();
			m_PositionReferenceIndicator.Count = 1;
			m_PositionReferenceIndicator[0] = value;
		}


		/// <summary>
		/// Get first value of multiplicity for PositionReferenceIndicator. If Multiplicity is 0, return defaultValue.
		/// </summary>
		/// <returns>PositionReferenceIndicator element ("" return for is not Included)</returns>

		public string GetFirst_PositionReferenceIndicator(string defaultValue)
		{
			if (m_PositionReferenceIndicator.Count == 0)
				return defaultValue;
			return m_PositionReferenceIndicator[0];
		}


		/// <summary>
		/// Get first value of multiplicity for PositionReferenceIndicator. If Multiplicity is 0, raise exception.
		/// </summary>
		/// <returns>PositionReferenceIndicator element </returns>

		public string GetFirst_PositionReferenceIndicator()
		{
			if (m_PositionReferenceIndicator.Count == 0)
				throw new System.ApplicationException("PositionReferenceIndicator is empty");

			return m_PositionReferenceIndicator[0];
		}


		/// <summary>
		/// Constructor
		/// </summary>

		public CFrameOfReferenceModule()
			{
			Create();
			}

		/// <summary>
		/// Create DataObject, Mandatory attribute is set.
		/// Mandatory attribute is used when to Write data.
		/// </summary>

		private void Create()
			{
			// The Mandatory setting here decides the write rule in DoWrite; Req elements are
			// written only when they hold a value.
			m_FrameOfReferenceUID = new UI(DicomTag.FrameOfReferenceUID);
			m_FrameOfReferenceUID.Mandatory = Mandatories.Req;

			m_PositionReferenceIndicator = new LO(DicomTag.PositionReferenceIndicator);
			// ReqEmpty makes DoWrite emit this element even with zero values, so the tag is
			// present but empty.
			m_PositionReferenceIndicator.Mandatory = Mandatories.ReqEmpty;
			}


		/// <summary>
		/// Validate multiplicity each DataElement
		/// </summary>

			public void Validate()
			{
			
			m_FrameOfReferenceUID.ValidateCount();

			m_PositionReferenceIndicator.ValidateCount();
			}


		/// <summary>
		/// Read DataElement from Group 0020
		/// </summary>
		/// <param name="group">Group 0020</param>

		private void ReadGroup0020(Group group)
			{
			// Elements of other numbers in group 0020 are ignored, so unknown tags pass through
			// without error.
			foreach(DataElementBase de in group 
							)
				{
				ushort eNumber = de.Tag.Element;	// Element Number
				switch (eNumber)
					{
					case 0x0052:	// FrameOfReferenceUID
						// Only a UI element is accepted into this field; SetDataElement receives
						// the allowed types as a list.
						SetDataElement(ref m_FrameOfReferenceUID, de, 
							new System.Type[] {typeof(UI), }
							);
						break;

					case 0x1040:	// PositionReferenceIndicator
						SetDataElement(ref m_PositionReferenceIndicator, de, 
							new System.Type[] {typeof(LO), }
							);
						break;
					}
				}
			}
		

		/// <summary>
		/// Read DataElement from Sequence
		/// </summary>
		/// <param name="inputMsg">Sequence</param>

		public override void Read(Sequence inputMsg)
			{
			// The base class reads first, so its own elements are filled before this module's
			// group is scanned.
			base.Read(inputMsg);

			foreach(Group group in inputMsg)
				{
				ushort gNumber = group.GroupNumber;	// Group Number
				switch(gNumber)
					{
					// Only group 0020 holds this module's elements; every other group is skipped.
					case 0x0020:	// Relationship
						ReadGroup0020(group);
						break;
					}
				}
			}


		/// <summary>
		/// Write DataElement from atrributes
		/// </summary>
		/// <param name="outputMsg">Sequence</param>

		public override void DoWrite(Sequence outputMsg)
			{
			base.DoWrite(outputMsg);

			// DontSend suppresses the element entirely, even when it holds values.
			if (m_FrameOfReferenceUID.Mandatory != Mandatories.DontSend)
				{
				// Example: Req with Count 0 writes nothing, ReqEmpty with Count 0 writes an empty
				// element, any mode with Count 1 writes it.
				if (m_FrameOfReferenceUID.Mandatory == Mandatories.ReqEmpty || m_FrameOfReferenceUID.Count > 0)
				outputMsg.Add(m_FrameOfReferenceUID, Sequence.DupFlag.Replace);
				}

			if (m_PositionReferenceIndicator.Mandatory != Mandatories.DontSend)
				{
				if (m_PositionReferenceIndicator.Mandatory == Mandatories.ReqEmpty || m_PositionReferenceIndicator.Count > 0)
				outputMsg.Add(m_PositionReferenceIndicator, Sequence.DupFlag.Replace);
				}

			}	//  of DoWrite()


		/// <summary>
		/// Copy DataElement
		/// </summary>
		/// <param name="to">destination</param>

		public CFrameOfReferenceModule CopyTo(CFrameOfReferenceModule to)
			{
			base.CopyTo (to);

			// Each element is copied, so changes to the copy do not reach this module's elements.
			to.m_FrameOfReferenceUID = (UI)m_FrameOfReferenceUID.Copy();
			to.m_PositionReferenceIndicator = (LO)m_PositionReferenceIndicator.Copy();
			
			return to;
			}


		/// <summary>
		/// Copy DataElement
		/// </summary>

		public override object Copy()
			{
			return CopyTo(new CFrameOfReferenceModule());
			}


		/// <summary>
		/// Tentative
		/// </summary>
		/// <returns></returns>

		public string Dump(string margin)
			{
			System.Text.StringBuilder s;

			// Any exception while dumping is logged and turned into a marker string, so dumping
			// never throws to the caller.
			try
				{
				s = new System.Text.StringBuilder();

				// Dump whole DataElement

					s.Append(margin + "  FrameOfReferenceUID\r\n");
					s.Append(m_FrameOfReferenceUID.Dump(margin+ "  "));
					s.Append(margin + "  PositionReferenceIndicator\r\n");
					s.Append(m_PositionReferenceIndicator.Dump(margin+ "  "));
				}

			// Exception error ( may be program error ) 

			catch(System.Exception e)
				{
				if (LogInfo.Subsystem.CheckLevel(Logger.LogLevel.Error))
					Logger.LogMsg.Error(LogInfo.Subsystem, e);
				return "*** Dump Error ***";
				}

			return s.ToString();
			}
		}

}
