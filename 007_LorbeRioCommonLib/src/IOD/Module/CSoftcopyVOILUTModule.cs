/*
 * Wraps a single sequence collection as a module. The constructor gives it an empty collection.
 * Read lets the base class read first, then loads the collection from group 0x0028, element
 * 0x3110. DoWrite lets the base class write first, then writes the collection out when its
 * Mandatory setting and item count allow. GetAppend_ and GetFirst_ reach the first item, Copy
 * builds a new module around a copy of the collection, and Dump renders it as indented text.
 */
using System;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD;
using SoftcopyVOILUTSequence = LorbeRio.Common.Lib.IOD.Module.SoftcopyVOILUTModule.SoftcopyVOILUTSequence;
namespace LorbeRio.Common.Lib.IOD.Module
{
	public class CSoftcopyVOILUTModule : IODModuleBase
	{
		/// <summary>
		/// Set by Create during construction, and replaced by CopyTo on the target module.
		/// </summary>
		private SoftcopyVOILUTSequence.Collection m_SoftcopyVOILUTSequence;
		#region Properties
		public SoftcopyVOILUTSequence.Collection SoftcopyVOILUTSequence
		{
			get { return m_SoftcopyVOILUTSequence;}
		}
		#endregion
		#region Methods
		#region GetAppend
		/// <summary>
		/// Appends only when the collection is empty. With three items present it returns item 0
		/// and adds nothing, so this method never creates a second item.
		/// </summary>
		public SoftcopyVOILUTSequence.Item GetAppend_SoftcopyVOILUTSequence()
		{
			if (m_SoftcopyVOILUTSequence.Count == 0)
			{
				m_SoftcopyVOILUTSequence.Append();
			}
			return m_SoftcopyVOILUTSequence[0];
		}
		#endregion
		#region GetFirst
		public SoftcopyVOILUTSequence.Item GetFirst_SoftcopyVOILUTSequence()
		{
			if (m_SoftcopyVOILUTSequence.Count == 0)
			{
				throw new ApplicationException("SoftcopyVOILUTSequence is empty");
			}
			return m_SoftcopyVOILUTSequence[0];
		}
		public SoftcopyVOILUTSequence.Item GetFirst_SoftcopyVOILUTSequence(SoftcopyVOILUTSequence.Item defaultValue)
		{
			if (m_SoftcopyVOILUTSequence.Count == 0)
			{
				return defaultValue;
			}
			return m_SoftcopyVOILUTSequence[0];
		}
		#endregion
		#region Constructor
		public CSoftcopyVOILUTModule()
			:base()
		{
			Create();
		}
		#endregion
		#region Create
		private void Create()
		{
			m_SoftcopyVOILUTSequence = new SoftcopyVOILUTSequence.Collection();
		}
		#endregion
		#region Validate
		public void Validate()
		{
			m_SoftcopyVOILUTSequence.Validate();
		}
		#endregion
		#region Read
		private void ReadGroup0028(DataElement.Group group)
		{			foreach(DataElement.DataElementBase dataElement in  group)
			{
				switch (dataElement.Tag.Element)
				{
					case 0x3110:
					#region SoftcopyVOILUTSequence
						if (dataElement is SQ)
							{
							m_SoftcopyVOILUTSequence.Read((SQ) dataElement);
						}
							break;
					#endregion
				}
			}
		}
		/// <summary>
		/// base.Read runs before group 0x0028 is scanned. Groups other than 0x0028 are skipped
		/// here, and an element at 0x3110 that isn't an SQ is passed over without error.
		/// </summary>
		public override void Read(DataElement.Sequence inputMsg)
		{
			base.Read(inputMsg);
			foreach(DataElement.Group group in inputMsg)
			{
				switch (group.GroupNumber)
				{
					case 0x0028:
						ReadGroup0028(group);
						break;
				}
			}
		}
		#endregion
		#region Write
		public override void DoWrite(DataElement.Sequence outputMsg)
		{
			base.DoWrite(outputMsg);
			#region SoftcopyVOILUTSequence
			// Unspecified or Optional with no items writes nothing, ReqEmpty writes the sequence
			// even when it is empty, and DontSend never writes it.
			if (m_SoftcopyVOILUTSequence.Mandatory != DataElement.Mandatories.DontSend)
			{
				if (m_SoftcopyVOILUTSequence.Mandatory == Mandatories.ReqEmpty || m_SoftcopyVOILUTSequence.Count > 0)
				{
					m_SoftcopyVOILUTSequence.Write(outputMsg);
				}
			}
			#endregion
		}
		#endregion
		#region CopyTo
		public CSoftcopyVOILUTModule CopyTo(CSoftcopyVOILUTModule to)
		{
			base.CopyTo(to);
			to.m_SoftcopyVOILUTSequence = m_SoftcopyVOILUTSequence.Copy();
			return to;
		}
		#endregion
		#region Copy
		public override object Copy()
		{
			return CopyTo(new CSoftcopyVOILUTModule());
		}
		#endregion
		#region Dump
		public string Dump(string margin)
		{
			try
			{
				StringBuilder sb = new StringBuilder();
				sb.Append(margin + "  SoftcopyVOILUTSequence\r\n");
				sb.Append(m_SoftcopyVOILUTSequence.Dump(margin + "  "));
				return sb.ToString();
			}
			catch (Exception e)
			{
				// The marker string is returned whether or not the error was logged.
				if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
				{
					LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, e);
				}
				return "*** Dump Error ***";
			}
		}
		#endregion
		#endregion
	}
}
