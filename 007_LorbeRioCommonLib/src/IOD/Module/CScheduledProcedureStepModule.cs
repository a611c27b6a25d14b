using System;
using System.Diagnostics;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module
{
    #region CScheduledProcedureStepModule
	/// <summary>
	/// Class representing the CScheduledProcedureStepModule IOD Module
	/// </summary>
	public class CScheduledProcedureStepModule : IODModuleBase
	{
        #region member variables
        /// <summary>
        /// Created once in the constructor and replaced only by CopyTo, so every accessor can
        /// dereference it without a null check.
        /// </summary>
        private IOD.Module.ScheduledProcedureStepModule.ScheduledProcedureStepSequence.Collection	m_ScheduledProcedureStepSequence;	
		#endregion
		
        #region public properties
        /// <summary>
		/// Gets the Dicom element ScheduledProcedureStepSequence.
		/// This is a sequence of zero or more Items.
        /// Type 1: Required - shall be sent with a value
        /// </summary>
        public IOD.Module.ScheduledProcedureStepModule.ScheduledProcedureStepSequence.Collection ScheduledProcedureStepSequence
		{
			get { return m_ScheduledProcedureStepSequence; }
		}

		/// <summary>Gets m_ScheduledProcedureStepSequence[0] if one exists.  Otherwise it creates a new one and returns the result.</summary>
		/// <returns>Returns GetAppend_ScheduledProcedureStepSequence().</returns>
		public IOD.Module.ScheduledProcedureStepModule.ScheduledProcedureStepSequence.Item GetAppend_ScheduledProcedureStepSequence()
		{
			// The lazy append means calling this on an empty sequence changes the module, so a
			// later DoWrite will emit the sequence even if the caller never sets anything on the
			// item.
			if (m_ScheduledProcedureStepSequence.Count == 0) 
				m_ScheduledProcedureStepSequence.Append();
			return m_ScheduledProcedureStepSequence[0];
		}

		/// <summary>Gets m_ScheduledProcedureStepSequence[0].  If the sequence or the element are empty it will throw an error.</summary>
		/// <returns>Returns GetFirst_ScheduledProcedureStepSequence().</returns>
		public IOD.Module.ScheduledProcedureStepModule.ScheduledProcedureStepSequence.Item GetFirst_ScheduledProcedureStepSequence()
		{
			// Unlike the indexer, which would throw ArgumentOutOfRangeException, this gives an
			// ApplicationException that names the sequence.
			if (m_ScheduledProcedureStepSequence.Count == 0) 
                throw new System.ApplicationException("ScheduledProcedureStepSequence is empty");
			return m_ScheduledProcedureStepSequence[0];
		}

		/// <summary>Gets m_ScheduledProcedureStepSequence[0].  If the element is empty it will return defaultValue.
		/// If the sequence and element are empty it will return defaultValue.</summary>
		/// <param name="defaultValue">The default value to return if the element is empty.</param>
		/// <returns>Returns GetFirst_ScheduledProcedureStepSequence(defaultValue).</returns>
		public IOD.Module.ScheduledProcedureStepModule.ScheduledProcedureStepSequence.Item GetFirst_ScheduledProcedureStepSequence(IOD.Module.ScheduledProcedureStepModule.ScheduledProcedureStepSequence.Item defaultValue)
		{
			// Only the item count is tested, so an item that exists but holds no values is still
			// returned in place of defaultValue.
			if (m_ScheduledProcedureStepSequence.Count == 0) 
				return defaultValue;
			return m_ScheduledProcedureStepSequence[0];
		}
		#endregion
		
        #region constructor
        /// <summary>
		/// CScheduledProcedureStepModule constructor
		/// </summary>
		public CScheduledProcedureStepModule() { Create(); }
        #endregion
		
        #region private methods
        private void Create()
		{
			m_ScheduledProcedureStepSequence = new IOD.Module.ScheduledProcedureStepModule.ScheduledProcedureStepSequence.Collection();
		}
		#endregion

		#region public methods
		/// <summary>
		/// Ensures that inherited and members of the module are valid. This function will throw an
		/// ArgumentOutOfRangeException if a member variable has not been set and is mandatory, or has been set
		/// but the value is outside the valid range.
		/// </summary>
		public void Validate()
		{
			// Only the nested sequence is validated here; nothing inherited from IODModuleBase is
			// checked despite the summary.
			m_ScheduledProcedureStepSequence.Validate();
		}
        #endregion

        #region Read
        private void ReadGroup0040(Group group)
		{
			foreach (LorbeRio.Common.Lib.DataElement.DataElementBase elem in group)
			{
				ushort element = elem.Tag.Element;
				switch (element)
				{
					// Only element 0x0100 of group 0x0040 is recognised; every other element in
					// the group is ignored without error.
					case 0x0100: // Scheduled Procedure Step Sequence
						// A tag match with a non-SQ value representation is skipped, so the
						// sequence keeps whatever items it already held.
						if (elem is SQ)
							m_ScheduledProcedureStepSequence.Read((SQ)elem);
						break;
				}
			}
		}

		/// <summary>
		/// Reads data out of a DataElement.Sequence into this CScheduledProcedureStepModule. 
		/// This stores pointers to the actual datum rather than makeing seperate copies.
		/// </summary>
		/// <param name="inputMsg">Contains the DataElement information for members of this class.</param>
		public override void Read(DataElement.Sequence inputMsg)
		{
			// The base class reads its own elements first, so any field it shares with this module
			// is then overwritten by the switch below.
			base.Read(inputMsg);
			foreach (LorbeRio.Common.Lib.DataElement.Group group in inputMsg)
			{
				ushort groupNum = group.GroupNumber;
				// Groups other than 0x0040 are left to the base class, which has already seen the
				// whole message.
				switch (groupNum)
				{
					case 0x0040:
						ReadGroup0040(group);
						break;
				}
			}
		}
        #endregion

        #region DoWrite
        /// <summary>Writes the data elements contained in this class into outputMsg.</summary>
		/// <param name="outputMsg">A sequence that will recieve this class's data elements.</param>
        public override void DoWrite(DataElement.Sequence outputMsg)
		{
			base.DoWrite(outputMsg);
			
			// DontSend suppresses the sequence entirely; ReqEmpty writes it even with zero items,
			// and any other setting writes it only when at least one item exists.
			if (m_ScheduledProcedureStepSequence.Mandatory != Mandatories.DontSend)
				if ((m_ScheduledProcedureStepSequence.Mandatory == Mandatories.ReqEmpty) || (m_ScheduledProcedureStepSequence.Count != 0))
					m_ScheduledProcedureStepSequence.Write(outputMsg);
		}
        #endregion

        #region Copy
        /// <summary>
		/// Copies the current instance of CScheduledProcedureStepModule into a new one. This is a deep copy
		/// of all elements.
		/// </summary>
		/// <param name="to"></param>
		/// <returns></returns>
		public CScheduledProcedureStepModule CopyTo(CScheduledProcedureStepModule to)
		{
			// The base part is copied before the sequence, so the nested collection in "to" is
			// always a fresh deep copy and never shares items with this instance.
			base.CopyTo(to);
			// The existing collection in "to" is discarded rather than merged, so items already in
			// the target are lost.
			to.m_ScheduledProcedureStepSequence = (IOD.Module.ScheduledProcedureStepModule.ScheduledProcedureStepSequence.Collection)m_ScheduledProcedureStepSequence.Copy();
			return to;
		}

		/// <summary>
		/// Copies the current instance of CScheduledProcedureStepModule into a new object. This is a deep copy
		/// of all elements.
		/// </summary>
		/// <returns>New instance of cloned CScheduledProcedureStepModule.</returns>
		public override object Copy()
		{
			return CopyTo(new CScheduledProcedureStepModule());
		}
		#endregion

		#region public Dump
		/// <summary>Debug function to return a string for dumping the class information.</summary>
		/// <returns>Returns a string buffer containing the dump of this class and all of its subobjects.</returns>
		public string Dump(string margin)
		{
			// Any exception while formatting is logged and swallowed so a debug dump can never
			// abort the caller.
			try
			{
				System.Text.StringBuilder s = new System.Text.StringBuilder();
				s.Append(margin + "  ScheduledProcedureStepSequence\r\n");
				s.Append(m_ScheduledProcedureStepSequence.Dump(margin + "  "));
				return s.ToString();
			}
			catch (Exception e)
			{
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				{
					LogMsg.Error(LogInfo.Subsystem, e);
				}
				return "*** Dump Error ***";
			}
		}
		#endregion

	}
	#endregion
}
