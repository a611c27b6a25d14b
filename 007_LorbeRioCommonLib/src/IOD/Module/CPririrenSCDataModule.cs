/*
 * Holds a module of two private DICOM elements in group 0x4009: a text filename (element 0x4000,
 * LT) and binary data (element 0x4001, OB). Create makes both of them required. Read lets the base
 * class read first, then copies matching group 0x4009 elements from the incoming sequence into the
 * fields. DoWrite adds them back after the base class has written its part. Validate checks their
 * counts, and Copy, CopyTo and Dump give a copy and a text listing.
 */
using System;
using System.Text;

using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module
{
	public class CPririrenSCDataModule : IODModuleBase
	{
		#region Fields
			private LT m_PririrenSecondaryCaptureOriginalFilename;
			private OB m_PririrenSecondaryCaptureOriginalData;
		#endregion

		#region Properties
			#region PririrenSecondaryCaptureOriginalFilename(0x4009,0x4000:LT:1:VM1)
				public LT PririrenSecondaryCaptureOriginalFilename { get { return m_PririrenSecondaryCaptureOriginalFilename; } }
				/// <summary>
				/// Drops any values already held and stores exactly one, so Count is 1 after the
				/// call whatever it was before.
				/// </summary>
				public void Set_PririrenSecondaryCaptureOriginalFilename(string value)
				{
					m_PririrenSecondaryCaptureOriginalFilename.Empty();
					m_PririrenSecondaryCaptureOriginalFilename.Count = 1;
					m_PririrenSecondaryCaptureOriginalFilename[0] = value;
				}
				/// <summary>
				/// Returns defaultValue instead of failing when the element holds no value; the
				/// overload below throws ApplicationException in that case.
				/// </summary>
				public string GetFirst_PririrenSecondaryCaptureOriginalFilename(string defaultValue)
				{
					if(m_PririrenSecondaryCaptureOriginalFilename.Count == 0)
						return defaultValue;
					return m_PririrenSecondaryCaptureOriginalFilename[0];
				}
				public string GetFirst_PririrenSecondaryCaptureOriginalFilename()
				{
					if(m_PririrenSecondaryCaptureOriginalFilename.Count == 0)
						throw new ApplicationException("PririrenSecondaryCaptureOriginalFilename is empty");
					return m_PririrenSecondaryCaptureOriginalFilename[0];
				}
			#endregion
			#region PririrenSecondaryCaptureOriginalData(0x4009,0x4001:OB:1:VM1)
				public OB PririrenSecondaryCaptureOriginalData { get { return m_PririrenSecondaryCaptureOriginalData; } }
			#endregion
		#endregion

		#region Constructors
			public CPririrenSCDataModule()
			{
				Create();
			}
		#endregion

		#region Methods
			private void Create()
			{
				// 1074348032 is 0x40094000, with group 0x4009 in the high 16 bits and element
				// 0x4000 in the low 16, matching the region label. The data element is 0x40094001.
				m_PririrenSecondaryCaptureOriginalFilename = new LT(1074348032);
				m_PririrenSecondaryCaptureOriginalFilename.Mandatory = Mandatories.Req;
				m_PririrenSecondaryCaptureOriginalData = new OB(1074348033);
				m_PririrenSecondaryCaptureOriginalData.Mandatory = Mandatories.Req;
			}
			public void Validate()
			{
				m_PririrenSecondaryCaptureOriginalFilename.ValidateCount();
				m_PririrenSecondaryCaptureOriginalData.ValidateCount();
			}
			/// <summary>
			/// Read has already chosen group 0x4009, so elements are matched by element number
			/// only: 16384 is 0x4000 and 16385 is 0x4001. Any other element is skipped.
			/// </summary>
			private void ReadGroup4009(Group group)
			{
				foreach(DataElementBase de in group)
				{
					ushort e = de.Tag.Element;
					switch(e)
					{
						case 16384:
						{
							Type[] t = new Type[]{typeof(LT)};
							SetDataElement(ref m_PririrenSecondaryCaptureOriginalFilename,de,t);
							break;
						}
						case 16385:
						{
							Type[] t = new Type[]{typeof(OB)};
							SetDataElement(ref m_PririrenSecondaryCaptureOriginalData,de,t);
							break;
						}
					}
				}
			}
			/// <summary>
			/// base.Read runs before the group scan, so the base module's part is read first; only
			/// group 16393 (0x4009) is handled here.
			/// </summary>
			public override void Read(Sequence inputMsg)
			{
				base.Read(inputMsg);
				foreach(Group group in inputMsg)
				{
					ushort g = group.GroupNumber;
					switch(g)
					{
						case 16393:
						{
							ReadGroup4009(group);
							break;
						}
					}
				}
			}
			public override void DoWrite(Sequence outputMsg)
			{
				base.DoWrite(outputMsg);
				// Each element is written unless it is marked DontSend, and then only if it has
				// values or is ReqEmpty. For example, a Req element with Count 0 is left out, and
				// DoWrite raises nothing for it.
				if(m_PririrenSecondaryCaptureOriginalFilename.Mandatory != Mandatories.DontSend)
				{
					if((m_PririrenSecondaryCaptureOriginalFilename.Mandatory == Mandatories.ReqEmpty) || m_PririrenSecondaryCaptureOriginalFilename.Count > 0)
						outputMsg.Add(m_PririrenSecondaryCaptureOriginalFilename,Sequence.DupFlag.Replace);
				}
				if(m_PririrenSecondaryCaptureOriginalData.Mandatory != Mandatories.DontSend)
				{
					if((m_PririrenSecondaryCaptureOriginalData.Mandatory == Mandatories.ReqEmpty) || m_PririrenSecondaryCaptureOriginalData.Count > 0)
						outputMsg.Add(m_PririrenSecondaryCaptureOriginalData,Sequence.DupFlag.Replace);
				}
			}
			/// <summary>
			/// This method hides the base CopyTo. base.CopyTo runs first for the inherited state,
			/// then each field of to is replaced by the result of the matching field's Copy(). to
			/// is returned so Copy can pass it on.
			/// </summary>
			public new CPririrenSCDataModule CopyTo(CPririrenSCDataModule to)
			{
				base.CopyTo(to);
				to.m_PririrenSecondaryCaptureOriginalFilename = (LT)this.m_PririrenSecondaryCaptureOriginalFilename.Copy();
				to.m_PririrenSecondaryCaptureOriginalData = (OB)this.m_PririrenSecondaryCaptureOriginalData.Copy();
				return to;
			}
			public override object Copy()
			{
				return CopyTo(new CPririrenSCDataModule());
			}
			/// <summary>
			/// Each label is indented by margin plus two spaces, and each element dumps with that
			/// deeper margin. Any exception is logged at Error level when that level is enabled and
			/// turned into a marker string, so Dump does not throw.
			/// </summary>
			public string Dump(string margin)
			{
				try
				{
					StringBuilder sb = new StringBuilder();
					sb.Append(margin + "  PririrenSecondaryCaptureOriginalFilename\r\n");
					sb.Append(m_PririrenSecondaryCaptureOriginalFilename.Dump(margin + "  "));
					sb.Append(margin + "  PririrenSecondaryCaptureOriginalData\r\n");
					sb.Append(m_PririrenSecondaryCaptureOriginalData.Dump(margin + "  "));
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
