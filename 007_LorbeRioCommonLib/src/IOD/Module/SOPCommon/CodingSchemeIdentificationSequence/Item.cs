/*
 * Holds the seven attributes of one coding scheme identification item, each as a typed data
 * element object. Create, run by the constructor, builds every element with its tag and
 * requirement level. Set_ methods replace an element's values with one string, and GetFirst_
 * methods read its first value, either with a fallback or by throwing. Read passes only group 0008
 * of an item's Sequence to ReadGroup0008, which picks the field to fill by element number. DoWrite
 * puts the elements into an output Sequence, and Write first adds a fresh nested item to an SQ for
 * it.
 */
namespace LorbeRio.Common.Lib.IOD.Module.SOPCommon.CodingSchemeIdentificationSequence
{
	using System;
	using System.Reflection;

	using LorbeRio.Logger;


	using LorbeRio.Common.Lib.DataElement;

	public class Item : ItemBase
	{
		//=========================================
		//=           Member Variables            =
		//=========================================
		#region Member Variables

		private SH m_CodingSchemeDesignator;
		/// <summary>
		/// All seven fields are assigned in Create, so none is null once an Item exists.
		/// ReadGroup0008 passes them by ref to SetDataElement, and CopyTo reassigns them, so the
		/// element object behind a field can change.
		/// </summary>
		private LO m_CodingSchemeRegistry;
		private UI m_CodingSchemeUID;
		private ST m_CodingSchemeExternalID;
		private ST m_CodingSchemeName;
		private SH m_CodingSchemeVersion;
		private ST m_ResponsibleOrganization;

		#endregion Member Variables


		//=========================================
		//=            Property Methods           =
		//=========================================
		#region Property Methods

		public SH CodingSchemeDesignator
		{
			// Returns the live element object, not a copy, so values changed through it are what
			// DoWrite later sends.
			get { return m_CodingSchemeDesignator; }
		}

		/// <summary>
		/// For example, called with "X" on an element that held several values, the element is left
		/// holding just "X".
		/// </summary>
		public void Set_CodingSchemeDesignator(System.String value)
		{
			// This replaces any existing value...
			m_CodingSchemeDesignator.Empty();

			// ... and then adds the one.
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}

		/// <summary>
		/// Only index 0 is read; any further values in a multi-valued element are ignored.
		/// </summary>
		public System.String GetFirst_CodingSchemeDesignator(System.String defaultValue)
		{
			// If there are no matching data elements, return the default value.
			if ( m_CodingSchemeDesignator.Count == 0 )
			{
				return defaultValue;
			}
			else
			{
				return m_CodingSchemeDesignator[0];
			}
		}

		/// <summary>
		/// Use this overload when the attribute must be present: on an empty element it throws
		/// ApplicationException instead of returning a fallback.
		/// </summary>
		public System.String GetFirst_CodingSchemeDesignator()
		{
			if ( m_CodingSchemeDesignator.Count == 0 )
			{
				throw new System.ApplicationException("CodingSchemeDesignator is empty");
			}
			else
			{
				return m_CodingSchemeDesignator[0];
			}
		}

		public LO CodingSchemeRegistry
		{
			get { return m_CodingSchemeRegistry; }
		}

		/// <summary>
		/// Uses the same replace-with-one-value steps as Set_CodingSchemeDesignator, as does every
		/// Set_ method below.
		/// </summary>
		public void Set_CodingSchemeRegistry(System.String value)
		{
			// This replaces any existing value...
			m_CodingSchemeRegistry.Empty();

			// ... and then adds the one.
			m_CodingSchemeRegistry.Count = 1;
			m_CodingSchemeRegistry[0] = value;
		}

		public System.String GetFirst_CodingSchemeRegistry(System.String defaultValue)
		{
			// If there are no matching data elements, return the default value.
			if ( m_CodingSchemeRegistry.Count == 0 )
			{
				return defaultValue;
			}
			else
			{
				return m_CodingSchemeRegistry[0];
			}
		}

		public System.String GetFirst_CodingSchemeRegistry()
		{
			if ( m_CodingSchemeRegistry.Count == 0 )
			{
				throw new System.ApplicationException("CodingSchemeRegistry is empty");
			}
			else
			{
				return m_CodingSchemeRegistry[0];
			}
		}

		public UI CodingSchemeUID
		{
			get { return m_CodingSchemeUID; }
		}

		public void Set_CodingSchemeUID(System.String value)
		{
			// This replaces any existing value...
			m_CodingSchemeUID.Empty();

			// ... and then adds the one.
			m_CodingSchemeUID.Count = 1;
			m_CodingSchemeUID[0] = value;
		}

		public System.String GetFirst_CodingSchemeUID(System.String defaultValue)
		{
			// If there are no matching data elements, return the default value.
			if ( m_CodingSchemeUID.Count == 0 )
			{
				return defaultValue;
			}
			else
			{
				return m_CodingSchemeUID[0];
			}
		}

		public System.String GetFirst_CodingSchemeUID()
		{
			if ( m_CodingSchemeUID.Count == 0 )
			{
				throw new System.ApplicationException("CodingSchemeUID is empty");
			}
			else
			{
				return m_CodingSchemeUID[0];
			}
		}

		public ST CodingSchemeExternalID
		{
			get { return m_CodingSchemeExternalID; }
		}

		public void Set_CodingSchemeExternalID(System.String value)
		{
			// This replaces any existing value...
			m_CodingSchemeExternalID.Empty();

			// ... and then adds the one.
			m_CodingSchemeExternalID.Count = 1;
			m_CodingSchemeExternalID[0] = value;
		}

		public System.String GetFirst_CodingSchemeExternalID(System.String defaultValue)
		{
			// If there are no matching data elements, return the default value.
			if ( m_CodingSchemeExternalID.Count == 0 )
			{
				return defaultValue;
			}
			else
			{
				return m_CodingSchemeExternalID[0];
			}
		}

		public System.String GetFirst_CodingSchemeExternalID()
		{
			if ( m_CodingSchemeExternalID.Count == 0 )
			{
				throw new System.ApplicationException("CodingSchemeExternalID is empty");
			}
			else
			{
				return m_CodingSchemeExternalID[0];
			}
		}

		public ST CodingSchemeName
		{
			get { return m_CodingSchemeName; }
		}

		public void Set_CodingSchemeName(System.String value)
		{
			// This replaces any existing value...
			m_CodingSchemeName.Empty();

			// ... and then adds the one.
			m_CodingSchemeName.Count = 1;
			m_CodingSchemeName[0] = value;
		}

		public System.String GetFirst_CodingSchemeName(System.String defaultValue)
		{
			// If there are no matching data elements, return the default value.
			if ( m_CodingSchemeName.Count == 0 )
			{
				return defaultValue;
			}
			else
			{
				return m_CodingSchemeName[0];
			}
		}

		public System.String GetFirst_CodingSchemeName()
		{
			if ( m_CodingSchemeName.Count == 0 )
			{
				throw new System.ApplicationException("CodingSchemeName is empty");
			}
			else
			{
				return m_CodingSchemeName[0];
			}
		}

		public SH CodingSchemeVersion
		{
			get { return m_CodingSchemeVersion; }
		}

		public void Set_CodingSchemeVersion(System.String value)
		{
			// This replaces any existing value...
			m_CodingSchemeVersion.Empty();

			// ... and then adds the one.
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}

		public System.String GetFirst_CodingSchemeVersion(System.String defaultValue)
		{
			// If there are no matching data elements, return the default value.
			if ( m_CodingSchemeVersion.Count == 0 )
			{
				return defaultValue;
			}
			else
			{
				return m_CodingSchemeVersion[0];
			}
		}

		public System.String GetFirst_CodingSchemeVersion()
		{
			if ( m_CodingSchemeVersion.Count == 0 )
			{
				throw new System.ApplicationException("CodingSchemeVersion is empty");
			}
			else
			{
				return m_CodingSchemeVersion[0];
			}
		}

		public ST ResponsibleOrganization
		{
			get { return m_ResponsibleOrganization; }
		}

		public void Set_ResponsibleOrganization(System.String value)
		{
			// This replaces any existing value...
			m_ResponsibleOrganization.Empty();

			// ... and then adds the one.
			m_ResponsibleOrganization.Count = 1;
			m_ResponsibleOrganization[0] = value;
		}

		public System.String GetFirst_ResponsibleOrganization(System.String defaultValue)
		{
			// If there are no matching data elements, return the default value.
			if ( m_ResponsibleOrganization.Count == 0 )
			{
				return defaultValue;
			}
			else
			{
				return m_ResponsibleOrganization[0];
			}
		}

		public System.String GetFirst_ResponsibleOrganization()
		{
			if ( m_ResponsibleOrganization.Count == 0 )
			{
				throw new System.ApplicationException("ResponsibleOrganization is empty");
			}
			else
			{
				return m_ResponsibleOrganization[0];
			}
		}


		#endregion Property Methods


		//=========================================
		//=               Constructors            =
		//=========================================
		#region Constructors

		public Item()
		{
			// Create runs first so that every element field exists before any getter, setter,
			// Read, DoWrite or Validate uses it.
			Create();
		}

		#endregion Constructors


		//=========================================
		//=               Private Methods         =
		//=========================================
		#region Private Methods

		private void Create()
		{
			// 524546 is 0x00080102: group 0008 in the high 16 bits and element 0102 in the low 16.
			// Only the designator is marked Req; the other six elements are Optional.
			m_CodingSchemeDesignator = new SH( (DicomTag)524546u )   ;  // 0008,0102
			m_CodingSchemeDesignator.Mandatory = Mandatories.Req;

			m_CodingSchemeRegistry = new LO( (DicomTag)524562u )   ;  // 0008,0112
			m_CodingSchemeRegistry.Mandatory = Mandatories.Optional;

			m_CodingSchemeUID = new UI( (DicomTag)524556u )   ;  // 0008,010C
			m_CodingSchemeUID.Mandatory = Mandatories.Optional;

			m_CodingSchemeExternalID = new ST( (DicomTag)524564u )   ;  // 0008,0114
			m_CodingSchemeExternalID.Mandatory = Mandatories.Optional;

			m_CodingSchemeName = new ST( (DicomTag)524565u )   ;  // 0008,0115
			m_CodingSchemeName.Mandatory = Mandatories.Optional;

			m_CodingSchemeVersion = new SH( (DicomTag)524547u )   ;  // 0008,0103
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;

			m_ResponsibleOrganization = new ST( (DicomTag)524566u )   ;  // 0008,0116
			m_ResponsibleOrganization.Mandatory = Mandatories.Optional;
		}

		#endregion  // Private Methods

		//=========================================
		//=              Public Methods           =
		//=========================================
		#region Public methods

		public void Write( SQ outputSq )
		{
			// AddItem gives a new nested item inside the SQ and DoWrite fills it, so each call to
			// Write adds one more item to the sequence.
			Sequence outputMsg = outputSq.AddItem();
			DoWrite( outputMsg );
		}

		public string Dump(System.String margin)
		{

			return "Unimplemented";
		}

		public Item CopyTo(Item to)
		{
			// Each element is copied, so the source and the target do not share element objects.
			// The target's earlier elements, including those its own constructor made, are simply
			// replaced.
			to.m_CodingSchemeDesignator = (SH)m_CodingSchemeDesignator.Copy();
			to.m_CodingSchemeRegistry = (LO)m_CodingSchemeRegistry.Copy();
			to.m_CodingSchemeUID = (UI)m_CodingSchemeUID.Copy();
			to.m_CodingSchemeExternalID = (ST)m_CodingSchemeExternalID.Copy();
			to.m_CodingSchemeName = (ST)m_CodingSchemeName.Copy();
			to.m_CodingSchemeVersion = (SH)m_CodingSchemeVersion.Copy();
			to.m_ResponsibleOrganization = (ST)m_ResponsibleOrganization.Copy();
			return to;
		}

		/// <summary>
		/// The copy is returned as object, which Collection.CopyTo adds straight to its ArrayList.
		/// Callers that need an Item must cast it.
		/// </summary>
		public object Copy()
		{
			Item copy = new Item();
			return CopyTo(copy);
		}

		#endregion  // Public methods

		//=========================================
		//=               Read/Write              =
		//=========================================
		#region Read/Write


		/**
		 * Only to be called by each module that wants to write itself.
		 * The module should insert itself in its own Sequence/Item.
		 **/
		public void DoWrite(Sequence outputMsg)
		{
			// DontSend suppresses an element entirely. Otherwise the element is written when it
			// holds values, or when it is ReqEmpty even with no values. For example, an Optional
			// element with Count 0 is skipped, a ReqEmpty element with Count 0 is written empty,
			// and a Req element with Count 0 is also skipped here. Replace is passed as the
			// duplicate flag for each element.
			if ( m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend )
			{
				if ( (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeDesignator.Count > 0) )
				{
					outputMsg.Add( (DataElementBase)(this.m_CodingSchemeDesignator), Sequence.DupFlag.Replace );
				}
			}

			if ( m_CodingSchemeRegistry.Mandatory != Mandatories.DontSend )
			{
				if ( (m_CodingSchemeRegistry.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeRegistry.Count > 0) )
				{
					outputMsg.Add( (DataElementBase)(this.m_CodingSchemeRegistry), Sequence.DupFlag.Replace );
				}
			}

			if ( m_CodingSchemeUID.Mandatory != Mandatories.DontSend )
			{
				if ( (m_CodingSchemeUID.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeUID.Count > 0) )
				{
					outputMsg.Add( (DataElementBase)(this.m_CodingSchemeUID), Sequence.DupFlag.Replace );
				}
			}

			if ( m_CodingSchemeExternalID.Mandatory != Mandatories.DontSend )
			{
				if ( (m_CodingSchemeExternalID.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeExternalID.Count > 0) )
				{
					outputMsg.Add( (DataElementBase)(this.m_CodingSchemeExternalID), Sequence.DupFlag.Replace );
				}
			}

			if ( m_CodingSchemeName.Mandatory != Mandatories.DontSend )
			{
				if ( (m_CodingSchemeName.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeName.Count > 0) )
				{
					outputMsg.Add( (DataElementBase)(this.m_CodingSchemeName), Sequence.DupFlag.Replace );
				}
			}

			if ( m_CodingSchemeVersion.Mandatory != Mandatories.DontSend )
			{
				if ( (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeVersion.Count > 0) )
				{
					outputMsg.Add( (DataElementBase)(this.m_CodingSchemeVersion), Sequence.DupFlag.Replace );
				}
			}

			if ( m_ResponsibleOrganization.Mandatory != Mandatories.DontSend )
			{
				if ( (m_ResponsibleOrganization.Mandatory == Mandatories.ReqEmpty) || (m_ResponsibleOrganization.Count > 0) )
				{
					outputMsg.Add( (DataElementBase)(this.m_ResponsibleOrganization), Sequence.DupFlag.Replace );
				}
			}
		}


		/// <summary>
		/// Only the element number is examined, because Read already limits the call to group 0008.
		/// Each case lists the one element class it accepts and hands the incoming element to
		/// SetDataElement, with the matching field passed by ref.
		/// </summary>
		private void ReadGroup0008( Group group )
		{
			foreach (  DataElementBase de in group )
			{
				ushort elemNum = de.Tag.Element;
				switch ( elemNum )
				{
					// 258 decimal is 0x0102. The other cases likewise give the decimal form of the
					// element number in their comment.
					case  258 :   // 0x0102
					{
						System.Type[] okayTypes = { typeof(SH ) };
						this.SetDataElement( ref this.m_CodingSchemeDesignator, de, okayTypes );
						break;
					}

					case  274 :   // 0x0112
					{
						System.Type[] okayTypes = { typeof(LO ) };
						this.SetDataElement( ref this.m_CodingSchemeRegistry, de, okayTypes );
						break;
					}

					case  268 :   // 0x010C
					{
						System.Type[] okayTypes = { typeof(UI ) };
						this.SetDataElement( ref this.m_CodingSchemeUID, de, okayTypes );
						break;
					}

					case  276 :   // 0x0114
					{
						System.Type[] okayTypes = { typeof(ST ) };
						this.SetDataElement( ref this.m_CodingSchemeExternalID, de, okayTypes );
						break;
					}

					case  277 :   // 0x0115
					{
						System.Type[] okayTypes = { typeof(ST ) };
						this.SetDataElement( ref this.m_CodingSchemeName, de, okayTypes );
						break;
					}

					case  259 :   // 0x0103
					{
						System.Type[] okayTypes = { typeof(SH ) };
						this.SetDataElement( ref this.m_CodingSchemeVersion, de, okayTypes );
						break;
					}

					case  278 :   // 0x0116
					{
						System.Type[] okayTypes = { typeof(ST ) };
						this.SetDataElement( ref this.m_ResponsibleOrganization, de, okayTypes );
						break;
					}

					// Element 0x0113 is matched but nothing is stored, so it is dropped on read
					// and never written back.
					case  275 :   // 0x0113
					{
						break;
					}

					// Any other element number in group 0008 is ignored.
					default:
				  		break;
		   		} // end of "switch()"
			}  // end of "foreach()"
		}


		/// <summary>
		/// Fields whose elements are absent from the input keep their current values. The literal
		/// 0008 in the switch is plain decimal 8 in C#, not octal, and groups other than 8 are
		/// skipped.
		/// </summary>
		public void Read(Sequence inputMsg)
		{
			foreach ( Group group in inputMsg)
			{
				ushort group_num = group.GroupNumber;
				switch (group_num)
				{
					case 0008:
						ReadGroup0008(group);
					break;
				}
			}
		}


		#endregion // end of "Read/Write"


		//=========================================
		//=           Validation                  =
		//=========================================
		#region Validation

		/**
		 * Validate all of the Attributes.
		 **/
		public void Validate()
		{
			// Each element's count is checked in declaration order. Nothing is caught, so an
			// exception from one check stops the checks after it.
			m_CodingSchemeDesignator.ValidateCount();
			m_CodingSchemeRegistry.ValidateCount();
			m_CodingSchemeUID.ValidateCount();
			m_CodingSchemeExternalID.ValidateCount();
			m_CodingSchemeName.ValidateCount();
			m_CodingSchemeVersion.ValidateCount();
			m_ResponsibleOrganization.ValidateCount();
		}
		#endregion // Validation

	}
}
