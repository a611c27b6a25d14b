/*
 * Holds storage commitment result fields: a transaction UID and a retrieve AE title from group
 * 0x0008, a file-set ID and UID from group 0x0088, and two sequences of referenced and failed SOP
 * items (0x0008,0x1199 and 0x0008,0x1198). The constructor calls Create once, which builds all six
 * members and marks the four single elements optional. Read lets the base class read first, then
 * passes each group 0x0008 or 0x0088 of the incoming sequence to a per-group reader that fills the
 * matching fields. DoWrite writes the base part and then each member that has content or is
 * ReqEmpty.
 */
using System;
using System.Text;

using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module
{
	public class CStorageCommitmentResult : IODModuleBase
	{
		#region Fields
			private UI m_TransactionUID;
			private AE m_RetrieveAETitle;
			private SH m_StorageMediaFileSetID;
			private UI m_StorageMediaFileSetUID;
			private StorageCommitmentResult.ReferencedSOPSequence.Collection m_ReferencedSOPSequence;
			private StorageCommitmentResult.FailedSOPSequence.Collection m_FailedSOPSequence;
		#endregion

		#region Properties
			#region TransactionUID(0x0008,0x1195:UI:1:VM1)
				public UI TransactionUID { get { return m_TransactionUID; } }
				/// <summary>
				/// Clears earlier values and stores value as the only one, so Count ends at 1.
				/// </summary>
				public void Set_TransactionUID(string value)
				{
					m_TransactionUID.Empty();
					m_TransactionUID.Count = 1;
					m_TransactionUID[0] = value;
				}
				/// <summary>
				/// Gives defaultValue when the UID holds nothing, while the overload without an
				/// argument throws ApplicationException instead. The other single elements below
				/// follow the same pattern.
				/// </summary>
				public string GetFirst_TransactionUID(string defaultValue)
				{
					if(m_TransactionUID.Count == 0)
						return defaultValue;
					return m_TransactionUID[0];
				}
				public string GetFirst_TransactionUID()
				{
					if(m_TransactionUID.Count == 0)
						throw new ApplicationException("TransactionUID is empty");
					return m_TransactionUID[0];
				}
			#endregion
			#region RetrieveAETitle(0x0008,0x0054:AE:1:VM1)
				public AE RetrieveAETitle { get { return m_RetrieveAETitle; } }
				public void Set_RetrieveAETitle(string value)
				{
					m_RetrieveAETitle.Empty();
					m_RetrieveAETitle.Count = 1;
					m_RetrieveAETitle[0] = value;
				}
				public string GetFirst_RetrieveAETitle(string defaultValue)
				{
					if(m_RetrieveAETitle.Count == 0)
						return defaultValue;
					return m_RetrieveAETitle[0];
				}
				public string GetFirst_RetrieveAETitle()
				{
					if(m_RetrieveAETitle.Count == 0)
						throw new ApplicationException("RetrieveAETitle is empty");
					return m_RetrieveAETitle[0];
				}
			#endregion
			#region StorageMediaFileSetID(0x0088,0x0130:SH:1:VM1)
				public SH StorageMediaFileSetID { get { return m_StorageMediaFileSetID; } }
				public void Set_StorageMediaFileSetID(string value)
				{
					m_StorageMediaFileSetID.Empty();
					m_StorageMediaFileSetID.Count = 1;
					m_StorageMediaFileSetID[0] = value;
				}
				public string GetFirst_StorageMediaFileSetID(string defaultValue)
				{
					if(m_StorageMediaFileSetID.Count == 0)
						return defaultValue;
					return m_StorageMediaFileSetID[0];
				}
				public string GetFirst_StorageMediaFileSetID()
				{
					if(m_StorageMediaFileSetID.Count == 0)
						throw new ApplicationException("StorageMediaFileSetID is empty");
					return m_StorageMediaFileSetID[0];
				}
			#endregion
			#region StorageMediaFileSetUID(0x0088,0x0140:UI:1:VM1)
				public UI StorageMediaFileSetUID { get { return m_StorageMediaFileSetUID; } }
				public void Set_StorageMediaFileSetUID(string value)
				{
					m_StorageMediaFileSetUID.Empty();
					m_StorageMediaFileSetUID.Count = 1;
					m_StorageMediaFileSetUID[0] = value;
				}
				public string GetFirst_StorageMediaFileSetUID(string defaultValue)
				{
					if(m_StorageMediaFileSetUID.Count == 0)
						return defaultValue;
					return m_StorageMediaFileSetUID[0];
				}
				public string GetFirst_StorageMediaFileSetUID()
				{
					if(m_StorageMediaFileSetUID.Count == 0)
						throw new ApplicationException("StorageMediaFileSetUID is empty");
					return m_StorageMediaFileSetUID[0];
				}
			#endregion
			#region (0x0008,0x1199:SQ:1:1) Item
				public StorageCommitmentResult.ReferencedSOPSequence.Collection ReferencedSOPSequence { get { return m_ReferencedSOPSequence; } }
				/// <summary>
				/// Appends an item only when the sequence is empty and always returns item 0.
				/// Repeated calls therefore hand back the same first item and never grow the
				/// sequence past one; adding a second item needs Append on the collection itself.
				/// </summary>
				public StorageCommitmentResult.ReferencedSOPSequence.Item GetAppend_ReferencedSOPSequence()
				{
					if(m_ReferencedSOPSequence.Count == 0)
						m_ReferencedSOPSequence.Append();
					return m_ReferencedSOPSequence[0];
				}

				/// <summary>
				/// Throws ApplicationException on an empty sequence, unlike GetAppend_, which would
				/// create the item, and the overload with defaultValue, which returns that value.
				/// </summary>
				public StorageCommitmentResult.ReferencedSOPSequence.Item GetFirst_ReferencedSOPSequence()
				{ 
					if(m_ReferencedSOPSequence.Count == 0)
						throw new ApplicationException("ReferencedSOPSequence is empty");
					return m_ReferencedSOPSequence[0]; 
				}
				public StorageCommitmentResult.ReferencedSOPSequence.Item GetFirst_ReferencedSOPSequence(StorageCommitmentResult.ReferencedSOPSequence.Item defaultValue)
				{ 
					if(m_ReferencedSOPSequence.Count == 0)
						return defaultValue;
					return m_ReferencedSOPSequence[0]; 
				}
			#endregion
			#region (0x0008,0x1198:SQ:1:1) Item
				public StorageCommitmentResult.FailedSOPSequence.Collection FailedSOPSequence { get { return m_FailedSOPSequence; } }
				/// <summary>
				/// Uses the same get-or-create rule as the referenced sequence: one item is
				/// appended on first use, and item 0 is returned every time.
				/// </summary>
				public StorageCommitmentResult.FailedSOPSequence.Item GetAppend_FailedSOPSequence()
				{
					if(m_FailedSOPSequence.Count == 0)
						m_FailedSOPSequence.Append();
					return m_FailedSOPSequence[0];
				}

				public StorageCommitmentResult.FailedSOPSequence.Item GetFirst_FailedSOPSequence()
				{ 
					if(m_FailedSOPSequence.Count == 0)
						throw new ApplicationException("FailedSOPSequence is empty");
					return m_FailedSOPSequence[0]; 
				}
				public StorageCommitmentResult.FailedSOPSequence.Item GetFirst_FailedSOPSequence(StorageCommitmentResult.FailedSOPSequence.Item defaultValue)
				{ 
					if(m_FailedSOPSequence.Count == 0)
						return defaultValue;
					return m_FailedSOPSequence[0]; 
				}
			#endregion
		#endregion

		#region Constructors
			public CStorageCommitmentResult()
			{
				Create();
			}
		#endregion

		#region Methods
			private void Create()
			{
				// Tags pack the group in the high 16 bits and the element in the low 16 bits. So
				// 528789 is 0x00081195 and 524372 is 0x00080054, while 8913200 and 8913216 are
				// 0x00880130 and 0x00880140.
				m_TransactionUID = new UI(528789);
				m_TransactionUID.Mandatory = Mandatories.Optional;
				m_RetrieveAETitle = new AE(524372);
				m_RetrieveAETitle.Mandatory = Mandatories.Optional;
				m_StorageMediaFileSetID = new SH(8913200);
				m_StorageMediaFileSetID.Mandatory = Mandatories.Optional;
				m_StorageMediaFileSetUID = new UI(8913216);
				m_StorageMediaFileSetUID.Mandatory = Mandatories.Optional;
				// The two sequence collections get no Mandatory setting here, so DoWrite sees
				// whatever value the collection class starts with.
				m_ReferencedSOPSequence = new StorageCommitmentResult.ReferencedSOPSequence.Collection();

				m_FailedSOPSequence = new StorageCommitmentResult.FailedSOPSequence.Collection();
			}
			public void Validate()
			{
				m_TransactionUID.ValidateCount();
				m_RetrieveAETitle.ValidateCount();
				m_StorageMediaFileSetID.ValidateCount();
				m_StorageMediaFileSetUID.ValidateCount();
				m_ReferencedSOPSequence.Validate();
				m_FailedSOPSequence.Validate();
			}
			/// <summary>
			/// Group 0x0008 elements are matched by number: 4501 is 0x1195, 84 is 0x0054, 4505 is
			/// 0x1199 and 4504 is 0x1198. Any element not listed is passed over.
			/// </summary>
			private void ReadGroup0008(Group group)
			{
				foreach(DataElementBase de in group)
				{
					ushort e = de.Tag.Element;
					switch(e)
					{
						case 4501:
						{
							Type[] t = new Type[]{typeof(UI)};
							SetDataElement(ref m_TransactionUID,de,t);
							break;
						}
						case 84:
						{
							Type[] t = new Type[]{typeof(AE)};
							SetDataElement(ref m_RetrieveAETitle,de,t);
							break;
						}
						case 4505:
						{
							// An element at a sequence tag that is not an SQ is skipped rather
							// than cast, so the collection stays as it was.
							if(de is SQ)
								m_ReferencedSOPSequence.Read((SQ)de);
							break;
						}
						case 4504:
						{
							if(de is SQ)
								m_FailedSOPSequence.Read((SQ)de);
							break;
						}
						// Elements 4502 and 4503 (0x1196 and 0x1197) are matched but not stored,
						// so, like unlisted elements, they leave the module unchanged.
						case 4502:
						{
							break;
						}
						case 4503:
						{
							break;
						}
					}
				}
			}
			private void ReadGroup0088(Group group)
			{
				foreach(DataElementBase de in group)
				{
					ushort e = de.Tag.Element;
					switch(e)
					{
						// 304 and 320 are elements 0x0130 and 0x0140 of group 0x0088.
						case 304:
						{
							Type[] t = new Type[]{typeof(SH)};
							SetDataElement(ref m_StorageMediaFileSetID,de,t);
							break;
						}
						case 320:
						{
							Type[] t = new Type[]{typeof(UI)};
							SetDataElement(ref m_StorageMediaFileSetUID,de,t);
							break;
						}
					}
				}
			}
			/// <summary>
			/// base.Read runs first. Only groups 8 (0x0008) and 136 (0x0088) are handled here, and
			/// every other group in inputMsg is ignored by this module.
			/// </summary>
			public override void Read(Sequence inputMsg)
			{
				base.Read(inputMsg);
				foreach(Group group in inputMsg)
				{
					ushort g = group.GroupNumber;
					switch(g)
					{
						case 8:
						{
							ReadGroup0008(group);
							break;
						}
						case 136:
						{
							ReadGroup0088(group);
							break;
						}
					}
				}
			}
			/// <summary>
			/// Single elements are added to outputMsg with DupFlag.Replace, while the sequences
			/// write themselves through their own Write. Each member is skipped when it is
			/// DontSend, and otherwise written only if it has at least one value or item or is
			/// ReqEmpty. For example, an Optional TransactionUID with Count 0 is not written.
			/// </summary>
			public override void DoWrite(Sequence outputMsg)
			{
				base.DoWrite(outputMsg);
				if(m_TransactionUID.Mandatory != Mandatories.DontSend)
				{
					if((m_TransactionUID.Mandatory == Mandatories.ReqEmpty) || m_TransactionUID.Count > 0)
						outputMsg.Add(m_TransactionUID,Sequence.DupFlag.Replace);
				}
				if(m_RetrieveAETitle.Mandatory != Mandatories.DontSend)
				{
					if((m_RetrieveAETitle.Mandatory == Mandatories.ReqEmpty) || m_RetrieveAETitle.Count > 0)
						outputMsg.Add(m_RetrieveAETitle,Sequence.DupFlag.Replace);
				}
				if(m_StorageMediaFileSetID.Mandatory != Mandatories.DontSend)
				{
					if((m_StorageMediaFileSetID.Mandatory == Mandatories.ReqEmpty) || m_StorageMediaFileSetID.Count > 0)
						outputMsg.Add(m_StorageMediaFileSetID,Sequence.DupFlag.Replace);
				}
				if(m_StorageMediaFileSetUID.Mandatory != Mandatories.DontSend)
				{
					if((m_StorageMediaFileSetUID.Mandatory == Mandatories.ReqEmpty) || m_StorageMediaFileSetUID.Count > 0)
						outputMsg.Add(m_StorageMediaFileSetUID,Sequence.DupFlag.Replace);
				}
				if(m_ReferencedSOPSequence.Mandatory != Mandatories.DontSend)
				{
					if((m_ReferencedSOPSequence.Mandatory == Mandatories.ReqEmpty) || m_ReferencedSOPSequence.Count > 0)
						m_ReferencedSOPSequence.Write(outputMsg);
				}
				if(m_FailedSOPSequence.Mandatory != Mandatories.DontSend)
				{
					if((m_FailedSOPSequence.Mandatory == Mandatories.ReqEmpty) || m_FailedSOPSequence.Count > 0)
						m_FailedSOPSequence.Write(outputMsg);
				}
			}
			/// <summary>
			/// This method hides the base CopyTo. Base state is copied first, then all six members
			/// of to are replaced by the results of this module's Copy() calls. to is returned for
			/// Copy.
			/// </summary>
			public new CStorageCommitmentResult CopyTo(CStorageCommitmentResult to)
			{
				base.CopyTo(to);
				to.m_TransactionUID = (UI)this.m_TransactionUID.Copy();
				to.m_RetrieveAETitle = (AE)this.m_RetrieveAETitle.Copy();
				to.m_StorageMediaFileSetID = (SH)this.m_StorageMediaFileSetID.Copy();
				to.m_StorageMediaFileSetUID = (UI)this.m_StorageMediaFileSetUID.Copy();
				to.m_ReferencedSOPSequence = this.m_ReferencedSOPSequence.Copy();
				to.m_FailedSOPSequence = this.m_FailedSOPSequence.Copy();
				return to;
			}
			/// <summary>
			/// Builds the target through the constructor, so Create runs first and CopyTo then
			/// overwrites the members it made.
			/// </summary>
			public override object Copy()
			{
				return CopyTo(new CStorageCommitmentResult());
			}
			/// <summary>
			/// Writes each member's name at margin plus two spaces, followed by that member's own
			/// dump at the same deeper margin. On any exception it logs at Error when that level is
			/// on and returns a marker string instead of throwing.
			/// </summary>
			public string Dump(string margin)
			{
				try
				{
					StringBuilder sb = new StringBuilder();
					sb.Append(margin + "  TransactionUID\r\n");
					sb.Append(m_TransactionUID.Dump(margin + "  "));
					sb.Append(margin + "  RetrieveAETitle\r\n");
					sb.Append(m_RetrieveAETitle.Dump(margin + "  "));
					sb.Append(margin + "  StorageMediaFileSetID\r\n");
					sb.Append(m_StorageMediaFileSetID.Dump(margin + "  "));
					sb.Append(margin + "  StorageMediaFileSetUID\r\n");
					sb.Append(m_StorageMediaFileSetUID.Dump(margin + "  "));
					sb.Append(margin + "  ReferencedSOPSequence\r\n");
					sb.Append(m_ReferencedSOPSequence.Dump(margin + "  "));
					sb.Append(margin + "  FailedSOPSequence\r\n");
					sb.Append(m_FailedSOPSequence.Dump(margin + "  "));
					return sb.ToString();
				}
				catch(Exception ex)
				{
					if(LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
						LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem,ex);
					return "*** Dump Error ***";
				}
			}
		#endregion
	}
}
