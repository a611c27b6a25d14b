/*
 * Holds two tagged data elements of group 0x0070, an unsigned short under element 0x0042 and a
 * code string under element 0x0041, and moves them between Sequence messages and typed values. The
 * constructor builds both elements marked Req. Read runs the base read and then takes matching
 * elements from group 0x0070, and DoWrite runs the base write and then adds each element that
 * qualifies. Set_ and GetFirst_ methods give single-value access, and Copy and CopyTo duplicate
 * both elements through their own Copy.
 */
using System;
using System.Text;

using LorbeRio.Logger;
using LogMsg = LorbeRio.Logger.LogMsg;

using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module
{
	/// <summary>
	///  CSpatialTransformationModule Attributes
	/// </summary>
	public class CSpatialTransformationModule : IODModuleBase
	{
		/// <summary>
		/// Created in Create with tag 0x00700042; Read may swap in an incoming element, and CopyTo
		/// assigns a copy into the target.
		/// </summary>
		LorbeRio.Common.Lib.DataElement.US m_ImageRotation;
		public LorbeRio.Common.Lib.DataElement.US ImageRotation
		{
			get
			{
				return m_ImageRotation;
			}
		}
		/// <summary>
		/// Discards whatever values the element held and leaves it holding only this one, so
		/// calling Set_ImageRotation(90) and then Set_ImageRotation(180) leaves just 180.
		/// </summary>
		public void Set_ImageRotation(ushort value)
		{
			m_ImageRotation.Empty();
			m_ImageRotation.Count = 1;
			m_ImageRotation[0] = value;
		}
		/// <summary>
		/// Returns defaultValue instead of failing when nothing was set or read, while the overload
		/// without an argument throws ApplicationException in that case.
		/// </summary>
		public ushort GetFirst_ImageRotation(ushort defaultValue)
		{
			if (0 == m_ImageRotation.Count)
			{
				return defaultValue;
			}
			return m_ImageRotation[0];
		}
		public ushort GetFirst_ImageRotation()
		{
			if (0 == m_ImageRotation.Count)
			{
				throw new System.ApplicationException("ImageRotation is empty");
			}
			return m_ImageRotation[0];
		}
		LorbeRio.Common.Lib.DataElement.CS m_ImageHorizontalFlip;
		public LorbeRio.Common.Lib.DataElement.CS ImageHorizontalFlip
		{
			get
			{
				return m_ImageHorizontalFlip;
			}
		}
		public void Set_ImageHorizontalFlip(string value)
		{
			m_ImageHorizontalFlip.Empty();
			m_ImageHorizontalFlip.Count = 1;
			m_ImageHorizontalFlip[0] = value;
		}
		public string GetFirst_ImageHorizontalFlip(string defaultValue)
		{
			if (0 == m_ImageHorizontalFlip.Count)
			{
				return defaultValue;
			}
			return m_ImageHorizontalFlip[0];
		}
		public string GetFirst_ImageHorizontalFlip()
		{
			if (0 == m_ImageHorizontalFlip.Count)
			{
				throw new System.ApplicationException("ImageHorizontalFlip is empty");
			}
			return m_ImageHorizontalFlip[0];
		}
		public CSpatialTransformationModule()
		{
			Create();
		}
		private void Create()
		{
			m_ImageRotation = new LorbeRio.Common.Lib.DataElement.US(0x00700042);
			m_ImageRotation.Mandatory = Mandatories.Req;
			m_ImageHorizontalFlip = new LorbeRio.Common.Lib.DataElement.CS(0x00700041);
			m_ImageHorizontalFlip.Mandatory = Mandatories.Req;
		}
		/// <summary>
		///  Validate module
		/// </summary>
		public void Validate()
		{
			m_ImageRotation.ValidateCount();
			m_ImageHorizontalFlip.ValidateCount();
		}
		/// <summary>
		/// Read only passes group 0x0070 here, so the element number alone picks the field, and
		/// other numbers are skipped. The field goes to SetDataElement by ref, so that call can put
		/// a different element object into it.
		/// </summary>
		private void ReadGroup0070(LorbeRio.Common.Lib.DataElement.Group group)
		{
			System.Type[] imageRotationType = new System.Type[] {typeof(US)};
			System.Type[] imageHorizontalFlipType = new System.Type[] {typeof(CS)};
			foreach (LorbeRio.Common.Lib.DataElement.DataElementBase de in group)
			{
				ushort element = de.Tag.Element;
				switch (element)
				{
					case 0x0042:
						SetDataElement(ref m_ImageRotation, de, imageRotationType);
						break;
					case 0x0041:
						SetDataElement(ref m_ImageHorizontalFlip, de, imageHorizontalFlipType);
						break;
				}
			}
		}
		/// <summary>
		///  Read module
		/// </summary>
		public override void Read(LorbeRio.Common.Lib.DataElement.Sequence inputMsg)
		{
			base.Read(inputMsg);
			foreach (LorbeRio.Common.Lib.DataElement.Group group in inputMsg)
			{
				ushort groupNumber = group.GroupNumber;
				switch (groupNumber)
				{
					case 0x0070:
						ReadGroup0070(group);
						break;
				}
			}
		}
		public override void DoWrite(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
		{
			base.DoWrite(outputMsg);
			// A DontSend element is never written; otherwise it is added when it holds a value or
			// is marked ReqEmpty. Both start as Req, so an empty ImageRotation is left out, but
			// after Set_ImageRotation(90) it is added with Replace.
			if (Mandatories.DontSend != m_ImageRotation.Mandatory)
			{
				if (Mandatories.ReqEmpty == m_ImageRotation.Mandatory || 0 < m_ImageRotation.Count)
				{
					outputMsg.Add(m_ImageRotation, Sequence.DupFlag.Replace);
				}
			}
			if (Mandatories.DontSend != m_ImageHorizontalFlip.Mandatory)
			{
				if (Mandatories.ReqEmpty == m_ImageHorizontalFlip.Mandatory || 0 < m_ImageHorizontalFlip.Count)
				{
					outputMsg.Add(m_ImageHorizontalFlip, Sequence.DupFlag.Replace);
				}
			}
		}
		/// <summary>
		/// The base copy runs first, then the target gets its own copies of both elements rather
		/// than sharing these.
		/// </summary>
		public CSpatialTransformationModule CopyTo( CSpatialTransformationModule to)
		{
			base.CopyTo(to);
			to.m_ImageRotation = (US)m_ImageRotation.Copy();
			to.m_ImageHorizontalFlip = (CS)m_ImageHorizontalFlip.Copy();
			return to;
		}
		public override object Copy()
		{
			// The fresh instance's constructor builds new elements, which CopyTo then overwrites
			// with copies.
			return CopyTo(new CSpatialTransformationModule());
		}
		/// <summary>
		///  Dump contents of object to string
		/// </summary>
		public string Dump(string margin)
		{
			try
			{
				StringBuilder sb = new StringBuilder();
				sb.Append(margin + "  ImageRotation\r\n");
				sb.Append(m_ImageRotation.Dump(margin + "  "));
				sb.Append(margin + "  ImageHorizontalFlip\r\n");
				sb.Append(m_ImageHorizontalFlip.Dump(margin + "  "));
				return sb.ToString();
			}
			catch (Exception exception)
			{
				// A failure while building the text is logged at Error level when that level is
				// on, and a fixed marker string is returned in place of the dump.
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				{
					LogMsg.Error(LogInfo.Subsystem, exception);
				}
				return "*** Dump Error ***";
			}
		}
	}
}
