using System;
using System.Text;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.Exceptions;
using LorbeRio.Common.Lib.Misc;
using LorbeRio.Logger;
using AcquisitionContextSequence = LorbeRio.Common.Lib.IOD.Module.AcquisitionContextModule.AcquisitionContextSequence;

namespace LorbeRio.Common.Lib.IOD.Module
{
	/// <summary>Acquisition Context Module Attributes</summary>
	///<para>
	///Defines Attributes and Sequences for documenting Acquisition Context.
	///</para>
	public class CAcquisitionContextModule : IODModuleBase
	{
		#region Class Elements

		private AcquisitionContextSequence.Collection m_AcquisitionContextSequence;
		private ST m_AcquisitionContextDescription;

		#endregion Class Elements


		/// <summary>Acquisition Context List</summary>
		public AcquisitionContextSequence.Collection AcquisitionContextSequence
		{
			get { return m_AcquisitionContextSequence; }
		}


		/// <summary>Append Acquisition Context Sequence</summary>
		public AcquisitionContextSequence.Item GetAppend_AcquisitionContextSequence()
		{
			// Appending only when empty means this always returns the first item, so repeated
			// calls reuse one item instead of growing the list.
			if (m_AcquisitionContextSequence.Count == 0)
			{
				m_AcquisitionContextSequence.Append();
			}
			return m_AcquisitionContextSequence[0];
		}


		/// <summary>Get First Acquisition Context Sequence</summary>
		public AcquisitionContextSequence.Item GetFirst_AcquisitionContextSequence()
		{
			// Throws rather than appending, so a read never changes the module; use the overload
			// with a default to avoid the exception.
			if (m_AcquisitionContextSequence.Count == 0)
			{
				throw new ApplicationException("AcquisitionContextSequence is empty");
			}
			return m_AcquisitionContextSequence[0];
		}


		/// <summary>Get First Acquisition Context Sequence</summary>
		/// <param name="defaultValue">Use if Sequence is empty</param>
		public AcquisitionContextSequence.Item GetFirst_AcquisitionContextSequence(AcquisitionContextSequence.Item defaultValue)
		{
			// The caller's default is returned as given; nothing is appended to the sequence.
			if (m_AcquisitionContextSequence.Count == 0)
			{
				return defaultValue;
			}
			return m_AcquisitionContextSequence[0];
		}


		/// <summary>Acquistion Context Description Text Description of the Acquisition Context</summary>
		public ST AcquisitionContextDescription
		{
			get { return m_AcquisitionContextDescription; }
		}
		/// <summary>Acquistion Context Description Text Description of the Acquisition Context - Set Attribute Value</summary>
		/// <param name="value">Value to Set</param>
		public void Set_AcquisitionContextDescription(string value)
		{
			// Clearing then forcing a count of one means any earlier values are dropped and
			// exactly one value remains.
			m_AcquisitionContextDescription.Empty();
			m_AcquisitionContextDescription.Count = 1;
			m_AcquisitionContextDescription[0] = value;
		}
		/// <summary>Acquistion Context Description Text Description of the Acquisition Context - Get First Attribute Value</summary>
		/// <param name="defaultValue">Value to return if Attribute is empty.</param>
		public string GetFirst_AcquisitionContextDescription(string defaultValue)
		{
			if (m_AcquisitionContextDescription.Count == 0)
			{
				return defaultValue;
			}
			return m_AcquisitionContextDescription[0];
		}

		/// <summary>Acquistion Context Description Text Description of the Acquisition Context - Get First Attribute Value</summary>
		public string GetFirst_AcquisitionContextDescription()
		{
			if (m_AcquisitionContextDescription.Count == 0)
			{
				throw new ApplicationException("AcquisitionContextDescription is empty");
			}
			return m_AcquisitionContextDescription[0];
		}

		/// <summary>Acquisition Context Module Constructor</summary>
		public CAcquisitionContextModule() :
			base()
		{
			Create();
		}

		#region Attribute Management Methods

		/// <summary>Create Attribute Objects</summary>
		private void Create()
		{
			// Both members are always replaced here, so a module never holds null attributes after
			// construction.
			m_AcquisitionContextSequence = new AcquisitionContextSequence.Collection();
			// The tag passed here must match the 0x0556 element handled in ReadGroup0040, or a
			// read value would never reach this attribute.
			m_AcquisitionContextDescription = new ST((DicomTag)0x00400556u);
			m_AcquisitionContextDescription.Mandatory = Mandatories.Optional;
		}


		/// <summary>Validate Data</summary>
		///<exception cref="DicomException">when data is invalid</exception>
		public void Validate()
		{
			m_AcquisitionContextSequence.Validate();
			m_AcquisitionContextDescription.ValidateCount();
		}


		/// <summary>Read Group0040</summary>
		private void ReadGroup0040(Group group)
		{
			foreach (DataElementBase dataElem in group)
			{
				ushort elemNumber = dataElem.Tag.Element;
				switch (elemNumber)
				{
					case 0x0555: // Acquisition Context Sequence
						// A non-sequence element under this tag is skipped silently, leaving the
						// current sequence contents unchanged.
						if (dataElem is SQ) m_AcquisitionContextSequence.Read((SQ) dataElem);
						break;
					case 0x0556: // Acquisition Context Description
						// The allowed-types list restricts what SetDataElement will store in this
						// attribute to ST.
						SetDataElement(ref m_AcquisitionContextDescription, dataElem, new Type[] { typeof(ST) });
						break;
				}
			}
		}


		/// <summary>Read Module Data from inputMsg</summary>
		public override void Read(Sequence inputMsg)
		{
			// The base reads its own attributes first; afterwards only group 0x0040 is scanned
			// here and other groups are ignored.
			base.Read(inputMsg);
			foreach (Group group in inputMsg)
			{
				ushort groupNum = group.GroupNumber;
				switch (groupNum)
				{
					case 0x0040: ReadGroup0040(group); break; // Procedure INFORMATION
				}
			}
		}
		/// <summary>Write Module Data to outputMsg</summary>
		public override void DoWrite(Sequence outputMsg)
		{
			base.DoWrite(outputMsg);
			// DontSend suppresses output completely; otherwise an empty attribute is written only
			// when it is marked ReqEmpty.
			if (m_AcquisitionContextSequence.Mandatory != Mandatories.DontSend)
			{
				if (m_AcquisitionContextSequence.Mandatory == Mandatories.ReqEmpty ||
					m_AcquisitionContextSequence.Count > 0)
				{
					m_AcquisitionContextSequence.Write(outputMsg);
				}
			}
			if (m_AcquisitionContextDescription.Mandatory != Mandatories.DontSend)
			{
				if (m_AcquisitionContextDescription.Mandatory == Mandatories.ReqEmpty ||
					m_AcquisitionContextDescription.Count > 0)
				{
					// Replace means a same-tag element already in outputMsg is overwritten rather
					// than duplicated.
					outputMsg.Add(m_AcquisitionContextDescription, Sequence.DupFlag.Replace);
				}
			}
		}
		#endregion Attribute Management Methods


		#region Copy and Dump Methods
		/// <summary>Copy contents of current object to 'to'</summary>
		/// <param name="to">Object to receive copy of data</param>
		public CAcquisitionContextModule CopyTo(CAcquisitionContextModule to)
		{
			base.CopyTo(to);
			// Both members get their own copies, so later edits to the copy do not change this
			// module.
			to.m_AcquisitionContextSequence = m_AcquisitionContextSequence.Copy();
			to.m_AcquisitionContextDescription = (ST)m_AcquisitionContextDescription.Copy();
			return to;
		}
		/// <summary>Copy contents of current object to new object</summary>
		public override object Copy()
		{
			return CopyTo(new CAcquisitionContextModule());
		}


		/// <summary>Dump INFORMATION about this</summary>
		public string Dump(string margin)
		{
			try
			{
				StringBuilder buffer = new StringBuilder();
				buffer.Append(margin + "  AcquisitionContextSequence\r\n");
				buffer.Append(m_AcquisitionContextSequence.Dump(margin + "  "));
				buffer.Append(margin + "  AcquisitionContextDescription\r\n");
				buffer.Append(m_AcquisitionContextDescription.Dump(margin + "  "));
				return buffer.ToString();
			}
			catch (Exception exp)
			{
				// Dump never throws; any failure is logged and a marker string is returned.
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				{
					LogMsg.Error(LogInfo.Subsystem, exp);
				}
				return "*** Dump Error ***";
			}
		}
		#endregion Copy and Dump Methods
	}
}
