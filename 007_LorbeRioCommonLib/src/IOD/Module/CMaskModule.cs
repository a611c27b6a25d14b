/*
 * Reads, holds and writes a module with two elements: the mask subtraction sequence and the
 * recommended viewing mode. Read calls the base class first and then looks only at group 0x0028,
 * sending elements 0x6100 and 0x1090 into the two fields. DoWrite also calls the base first and
 * then writes each field according to its Mandatory setting. The constructor creates both fields,
 * so the accessors, Read, DoWrite, CopyTo and Dump can use them without a null check.
 */
using System;
using System.Text;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module.MaskModule.MaskSubtractionSequence ;

namespace LorbeRio.Common.Lib.IOD.Module
{
	public class CMaskModule : IODModuleBase
	{
		//Mask Subtraction Sequence
		private Collection m_MaskSubtractionSequence;
		//Recommended Viewing Mode
		private DataElement.CS m_RecommendedViewingMode;

		#region Get and set
		public Collection MaskSubtractionSequence
		{
			get { return m_MaskSubtractionSequence; }
		}
		/// <summary>
		/// Returns the first sequence item. If the collection is empty it appends one first, so the
		/// caller always gets an item to fill in. Later calls return that same first item and do
		/// not append another.
		/// </summary>
		public Item GetAppend_MaskSubtractionSequence  ()
		{
			if ( m_MaskSubtractionSequence.Count == 0 )
			{
				m_MaskSubtractionSequence.Append  ();
			}
			return m_MaskSubtractionSequence[0]; ;
		}
		/// <summary>
		/// Throws ApplicationException when the sequence has no items. The overload below returns
		/// the caller's default instead.
		/// </summary>
		public Item GetFirst_MaskSubtractionSequence  ()
		{
			if ( m_MaskSubtractionSequence.Count == 0 )
			{
				throw new System.ApplicationException ( "MaskSubtractionSequence is empty" );
			}
			return m_MaskSubtractionSequence[0]; ;
		}
		public Item GetFirst_MaskSubtractionSequence  ( Item defaultValue )
		{
			if ( m_MaskSubtractionSequence.Count == 0 )
			{
				return defaultValue;
			}
			return m_MaskSubtractionSequence[0]; ;
		}

		public DataElement.CS RecommendedViewingMode
		{
			get { return m_RecommendedViewingMode; }
		}
		/// <summary>
		/// Empties the element, sets its count to one and stores the value, so it ends with exactly
		/// one value. For example, ["A","B"] becomes ["X"].
		/// </summary>
		public void Set_RecommendedViewingMode( string value )
		{
			m_RecommendedViewingMode.Empty ();
			m_RecommendedViewingMode.Count = 1;
			m_RecommendedViewingMode[0] = value;

		}
		/// <summary>
		/// Returns defaultValue when the element holds no values; otherwise returns only the first
		/// value.
		/// </summary>
		public string GetFirst_RecommendedViewingMode ( string defaultValue )
		{
			if ( m_RecommendedViewingMode.Count == 0 )
			{
				return defaultValue ;
			}
			return m_RecommendedViewingMode[0];

		}
		public string GetFirst_RecommendedViewingMode ()
		{
			if ( m_RecommendedViewingMode.Count == 0 )
			{
				throw new System.ApplicationException ( "RecommendedViewingMode is empty" );
			}
			return m_RecommendedViewingMode[0];

		}
		#endregion
		#region  CMaskModule member functions

		public CMaskModule()
		{
			Create ();
		}

		private void Create()
		{
			m_MaskSubtractionSequence = new Collection ();
			m_RecommendedViewingMode = new DataElement.CS( DicomTag.RecommendedViewingMode );
			// ReqEmpty makes DoWrite emit this element even when Count is 0.
			m_RecommendedViewingMode.Mandatory = DataElement.Mandatories.ReqEmpty ;


		}
		public void Validate()
		{
			// Mask Subtraction Sequence
			//=====================================================
			m_MaskSubtractionSequence.Validate();
			// Recommended Viewing Mode
			//=====================================================
			m_RecommendedViewingMode.ValidateCount ();

		}

		/// <summary>
		/// Matches on the element number alone and ignores every number other than 0x6100 and
		/// 0x1090. A 0x6100 element that is not an SQ is skipped, and the current sequence is left
		/// as it is.
		/// </summary>
		private void ReadGroup0028( Group group )
		{
			foreach ( DataElement.DataElementBase dataElement in group )
			{
				switch ( dataElement.Tag.Element )
				{
					case 0x6100:
						if ( ( dataElement is SQ ) )
						{
							m_MaskSubtractionSequence.Read ( ( SQ )dataElement );

						}
						break;
					case 0x1090:
						// The field is passed by ref together with CS as the only type listed.
						SetDataElement (ref m_RecommendedViewingMode, dataElement, new Type[]{typeof(DataElement.CS)});
						break;
				}

			}
		}
		public override void Read(Sequence  inputMsg)
		{
			// Base elements are read first. After that, only group 0x0028 is examined and all
			// other groups are passed over.
			base.Read (inputMsg);
			foreach (Group group in inputMsg)
			{
				switch ( group.GroupNumber )
				{
					case 0x0028:
						ReadGroup0028 ( group );
						break;
				}
			}
		}
		public override void DoWrite(Sequence  outputMsg)
		{
			base.DoWrite (outputMsg);
			// Mask Subtraction Sequence
			//=================================
			if ( m_MaskSubtractionSequence.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend )
			{
					// Nothing is written when the setting is DontSend. Otherwise the sequence is
					// written when it is ReqEmpty or holds at least one item, so an empty sequence
					// that is not ReqEmpty is left out.
					if ( m_MaskSubtractionSequence.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty  || m_MaskSubtractionSequence.Count > 0 )
					{
						m_MaskSubtractionSequence.Write ( outputMsg );
					}
			}
			// Recommended Viewing Mode
			//=================================
			if ( m_RecommendedViewingMode.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend )
			{
					if ( m_RecommendedViewingMode.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty  || m_RecommendedViewingMode.Count > 0 )
					{
						outputMsg.Add(m_RecommendedViewingMode , Sequence.DupFlag.Replace);
					}
			}
		}

		/// <summary>
		/// Runs the base copy first, then gives the target copies of both fields in place of the
		/// ones its constructor created. Returns the target.
		/// </summary>
		public CMaskModule CopyTo( CMaskModule to )
		{
			base.CopyTo(to);
			to.m_MaskSubtractionSequence = m_MaskSubtractionSequence.Copy();
			to.m_RecommendedViewingMode = (DataElement.CS) m_RecommendedViewingMode.Copy();
            return to;
		}
		public override object Copy()
		{
			return CopyTo(new CMaskModule () );
		}

		public string Dump( string margin )
		{
			string dmp;
			// If building the text fails, the exception is logged when Error level is enabled, and
			// the fixed marker string is returned instead of throwing.
			try
			{
				StringBuilder dmp_bld = new StringBuilder();
				// Mask Subtraction Sequence
				dmp_bld.Append(margin + "  MaskSubtractionSequence\r\n");
				dmp_bld.Append(m_MaskSubtractionSequence.Dump(margin +"  " ) );
				// Recommended Viewing Mode
				dmp_bld.Append(margin + "  RecommendedViewingMode\r\n");
				dmp_bld.Append(m_RecommendedViewingMode.Dump(margin +"  " ) );
				dmp = dmp_bld ?.ToString ();
			}
			catch ( System.Exception ex)
			{
				if (LogInfo.Subsystem.CheckLevel(Logger.LogLevel.Error))
					Logger.LogMsg.Error(LogInfo.Subsystem, ex);
				dmp = "*** Dump Error ***";
			}
			return dmp;
		}
		#endregion  CMaskModule member functions
	}
}
