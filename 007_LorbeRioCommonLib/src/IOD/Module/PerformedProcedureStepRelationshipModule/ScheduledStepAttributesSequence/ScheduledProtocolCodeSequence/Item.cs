using System;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.ScheduledProtocolCodeSequence
{
	/// <summary>
	/// Module                         PPS Relationship
	/// Sequence Name                  Scheduled Protocol Code Sequence
	/// Type                           Conditional (2C)
	/// Document Section                C.4.10.1.3
	/// Macro Document Section
	/// </summary> 
	public class Item : ItemBase
	{
		#region DataElement classes

		private SH m_CodeValue;	// (0008,0100) Part 4, C.8.8.1
		private SH m_CodingSchemeDesignator;	// (0008,0102) Part 4, C.8.8.1
		private SH m_CodingSchemeVersion;	// (0008,0103) Part 4, C.8.8.1
		private LO m_CodeMeaning;	// (0008,0104) Part 4, C.8.8.1
		private CS m_ContextIdentifier;	// (0008,010F) Part 4, C.7.3.1.1.6
		private CS m_MappingResource;	// (0008,0105) Part 4, C.8.8.1
		private DT m_ContextGroupVersion;	// (0008,0106) Part 4, C.8.8.1
		private CS m_ContextGroupExtensionFlag;	// (0008,010B) Part 4, C.8.8.1
		private DT m_ContextGroupLocalVersion;	// (0008,0107) Part 4, C.8.8.1
		private UI m_ContextGroupExtensionCreatorUID;	// (0008,010D) Part 4, C.8.8.1
		private ProtocolContextSequence.Collection m_ProtocolContextSequence;	// (0040,0440) Part 3, C.10.7.1.4.1
		#endregion

		#region Accessor methods

		/// <summary>	
		/// This DE gets the CodeValue value.
		///</summary>
		///
		public SH CodeValue { get { return m_CodeValue;  } }

		/// <summary> 
		/// This DE sets the value of a the SH.
		/// </summary>
		///
		public void Set_CodeValue(string value)
		{
			// Emptying before setting Count means the element always ends up holding exactly one
			// value, the one given here, and any earlier values are dropped.
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;

				m_CodeValue[0] = value;

		}
		/// <summary> 
		/// This DE Get method gets a the first SH.  If the SH
		/// value is empty the supplied default value is returned.
		/// </summary> 
		///
		public string GetFirst_CodeValue(string defaultValue)
		{
			// An element with no values gives back the caller's default instead of throwing, so
			// use this overload where absence is normal.
			if (m_CodeValue.Count == 0)
				return defaultValue;

			return m_CodeValue[0];
		}
		/// <summary> 
		/// This DE Get method gets a the first SH.  An exception is thrown
		/// if the value is not present.
		/// </summary> 
		///
		public string GetFirst_CodeValue()
		{
			// Throws ApplicationException on zero values, so a missing value is never read
			// silently.
			if (m_CodeValue.Count == 0)
				throw new ApplicationException("CodeValue is empty");

			return m_CodeValue[0];
		}

		/// <summary>	
		/// This DE gets the CodingSchemeDesignator value.
		///</summary>
		///
		public SH CodingSchemeDesignator { get { return m_CodingSchemeDesignator;  } }

		/// <summary> 
		/// This DE sets the value of a the SH.
		/// </summary>
		///
		public void Set_CodingSchemeDesignator(string value)
		{
			// As with CodeValue, this replaces all existing values with the single value given.
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;

				m_CodingSchemeDesignator[0] = value;

		}
		/// <summary> 
		/// This DE Get method gets a the first SH.  If the SH
		/// value is empty the supplied default value is returned.
		/// </summary> 
		///
		public string GetFirst_CodingSchemeDesignator(string defaultValue)
		{
			if (m_CodingSchemeDesignator.Count == 0)
				return defaultValue;

			return m_CodingSchemeDesignator[0];
		}
		/// <summary> 
		/// This DE Get method gets a the first SH.  An exception is thrown
		/// if the value is not present.
		/// </summary> 
		///
		public string GetFirst_CodingSchemeDesignator()
		{
			if (m_CodingSchemeDesignator.Count == 0)
				throw new ApplicationException("CodingSchemeDesignator is empty");

			return m_CodingSchemeDesignator[0];
		}

		/// <summary>	
		/// This DE gets the CodingSchemeVersion value.
		///</summary>
		///
		public SH CodingSchemeVersion { get { return m_CodingSchemeVersion;  } }

		/// <summary> 
		/// This DE sets the value of a the SH.
		/// </summary>
		///
		public void Set_CodingSchemeVersion(string value)
		{
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;

				m_CodingSchemeVersion[0] = value;

		}
		/// <summary> 
		/// This DE Get method gets a the first SH.  If the SH
		/// value is empty the supplied default value is returned.
		/// </summary> 
		///
		public string GetFirst_CodingSchemeVersion(string defaultValue)
		{
			if (m_CodingSchemeVersion.Count == 0)
				return defaultValue;

			return m_CodingSchemeVersion[0];
		}
		/// <summary> 
		/// This DE Get method gets a the first SH.  An exception is thrown
		/// if the value is not present.
		/// </summary> 
		///
		public string GetFirst_CodingSchemeVersion()
		{
			if (m_CodingSchemeVersion.Count == 0)
				throw new ApplicationException("CodingSchemeVersion is empty");

			return m_CodingSchemeVersion[0];
		}

		/// <summary>	
		/// This DE gets the CodeMeaning value.
		///</summary>
		///
		public LO CodeMeaning { get { return m_CodeMeaning;  } }

		/// <summary> 
		/// This DE sets the value of a the LO.
		/// </summary>
		///
		public void Set_CodeMeaning(string value)
		{
			// As with CodeValue, this replaces all existing values with the single value given.
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;

				m_CodeMeaning[0] = value;

		}
		/// <summary> 
		/// This DE Get method gets a the first LO.  If the LO
		/// value is empty the supplied default value is returned.
		/// </summary> 
		///
		public string GetFirst_CodeMeaning(string defaultValue)
		{
			if (m_CodeMeaning.Count == 0)
				return defaultValue;

			return m_CodeMeaning[0];
		}
		/// <summary> 
		/// This DE Get method gets a the first LO.  An exception is thrown
		/// if the value is not present.
		/// </summary> 
		///
		public string GetFirst_CodeMeaning()
		{
			if (m_CodeMeaning.Count == 0)
				throw new ApplicationException("CodeMeaning is empty");

			return m_CodeMeaning[0];
		}

		/// <summary>	
		/// This DE gets the ContextIdentifier value.
		///</summary>
		///
		public CS ContextIdentifier { get { return m_ContextIdentifier;  } }

		/// <summary> 
		/// This DE sets the value of a the CS.
		/// </summary>
		///
		public void Set_ContextIdentifier(string value)
		{
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;

				m_ContextIdentifier[0] = value;

		}
		/// <summary> 
		/// This DE Get method gets a the first CS.  If the CS
		/// value is empty the supplied default value is returned.
		/// </summary> 
		///
		public string GetFirst_ContextIdentifier(string defaultValue)
		{
			if (m_ContextIdentifier.Count == 0)
				return defaultValue;

			return m_ContextIdentifier[0];
		}
		/// <summary> 
		/// This DE Get method gets a the first CS.  An exception is thrown
		/// if the value is not present.
		/// </summary> 
		///
		public string GetFirst_ContextIdentifier()
		{
			if (m_ContextIdentifier.Count == 0)
				throw new ApplicationException("ContextIdentifier is empty");

			return m_ContextIdentifier[0];
		}

		/// <summary>	
		/// This DE gets the MappingResource value.
		///</summary>
		///
		public CS MappingResource { get { return m_MappingResource;  } }

		/// <summary> 
		/// This DE sets the value of a the CS.
		/// </summary>
		///
		public void Set_MappingResource(string value)
		{
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;

				m_MappingResource[0] = value;

		}
		/// <summary> 
		/// This DE Get method gets a the first CS.  If the CS
		/// value is empty the supplied default value is returned.
		/// </summary> 
		///
		public string GetFirst_MappingResource(string defaultValue)
		{
			if (m_MappingResource.Count == 0)
				return defaultValue;

			return m_MappingResource[0];
		}
		/// <summary> 
		/// This DE Get method gets a the first CS.  An exception is thrown
		/// if the value is not present.
		/// </summary> 
		///
		public string GetFirst_MappingResource()
		{
			if (m_MappingResource.Count == 0)
				throw new ApplicationException("MappingResource is empty");

			return m_MappingResource[0];
		}

		/// <summary>	
		/// This DE gets the ContextGroupVersion value.
		///</summary>
		///
		public DT ContextGroupVersion { get { return m_ContextGroupVersion;  } }

		/// <summary> 
		/// This DE sets the value of a the DT.
		/// </summary>
		///
		public void Set_ContextGroupVersion(DicomDateTime value)
		{
			// As with CodeValue, this replaces all existing values with the single value given.
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;

				m_ContextGroupVersion[0] = value;

		}
		/// <summary> 
		/// This DE Get method gets a the first DT.  If the DT
		/// value is empty the supplied default value is returned.
		/// </summary> 
		///
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
		{
			if (m_ContextGroupVersion.Count == 0)
				return defaultValue;

			return m_ContextGroupVersion[0];
		}
		/// <summary> 
		/// This DE Get method gets a the first DT.  An exception is thrown
		/// if the value is not present.
		/// </summary> 
		///
		public DicomDateTime GetFirst_ContextGroupVersion()
		{
			if (m_ContextGroupVersion.Count == 0)
				throw new ApplicationException("ContextGroupVersion is empty");

			return m_ContextGroupVersion[0];
		}

		/// <summary>	
		/// This DE gets the ContextGroupExtensionFlag value.
		///</summary>
		///
		public CS ContextGroupExtensionFlag { get { return m_ContextGroupExtensionFlag;  } }

		/// <summary> 
		/// This DE sets the value of a the CS.
		/// </summary>
		///
		public void Set_ContextGroupExtensionFlag(string value)
		{
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;

				m_ContextGroupExtensionFlag[0] = value;

		}
		/// <summary> 
		/// This DE Get method gets a the first CS.  If the CS
		/// value is empty the supplied default value is returned.
		/// </summary> 
		///
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
		{
			if (m_ContextGroupExtensionFlag.Count == 0)
				return defaultValue;

			return m_ContextGroupExtensionFlag[0];
		}
		/// <summary> 
		/// This DE Get method gets a the first CS.  An exception is thrown
		/// if the value is not present.
		/// </summary> 
		///
		public string GetFirst_ContextGroupExtensionFlag()
		{
			if (m_ContextGroupExtensionFlag.Count == 0)
				throw new ApplicationException("ContextGroupExtensionFlag is empty");

			return m_ContextGroupExtensionFlag[0];
		}

		/// <summary>	
		/// This DE gets the ContextGroupLocalVersion value.
		///</summary>
		///
		public DT ContextGroupLocalVersion { get { return m_ContextGroupLocalVersion;  } }

		/// <summary> 
		/// This DE sets the value of a the DT.
		/// </summary>
		///
		public void Set_ContextGroupLocalVersion(DicomDateTime value)
		{
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;

				m_ContextGroupLocalVersion[0] = value;

		}
		/// <summary> 
		/// This DE Get method gets a the first DT.  If the DT
		/// value is empty the supplied default value is returned.
		/// </summary> 
		///
		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
		{
			if (m_ContextGroupLocalVersion.Count == 0)
				return defaultValue;

			return m_ContextGroupLocalVersion[0];
		}
		/// <summary> 
		/// This DE Get method gets a the first DT.  An exception is thrown
		/// if the value is not present.
		/// </summary> 
		///
		public DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if (m_ContextGroupLocalVersion.Count == 0)
				throw new ApplicationException("ContextGroupLocalVersion is empty");

			return m_ContextGroupLocalVersion[0];
		}

		/// <summary>	
		/// This DE gets the ContextGroupExtensionCreatorUID value.
		///</summary>
		///
		public UI ContextGroupExtensionCreatorUID { get { return m_ContextGroupExtensionCreatorUID;  } }

		/// <summary> 
		/// This DE sets the value of a the UI.
		/// </summary>
		///
		public void Set_ContextGroupExtensionCreatorUID(string value)
		{
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;

				m_ContextGroupExtensionCreatorUID[0] = value;

		}
		/// <summary> 
		/// This DE Get method gets a the first UI.  If the UI
		/// value is empty the supplied default value is returned.
		/// </summary> 
		///
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
				return defaultValue;

			return m_ContextGroupExtensionCreatorUID[0];
		}
		/// <summary> 
		/// This DE Get method gets a the first UI.  An exception is thrown
		/// if the value is not present.
		/// </summary> 
		///
		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
				throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");

			return m_ContextGroupExtensionCreatorUID[0];
		}

		/// <summary>	
		/// This sequence collection method returns the ProtocolContextSequence collection.
		///</summary>
		///
		public ProtocolContextSequence.Collection ProtocolContextSequence { get { return m_ProtocolContextSequence;  } }

		/// <summary> 
		/// This sequence Get method gets an existing or appends a new ProtocolContextSequence item.
		/// </summary> 
		///
		public ProtocolContextSequence.Item GetAppend_ProtocolContextSequence()
		{
			// Appends an empty item only when none exist. Repeated calls therefore return the same
			// first item, and items after the first are never touched.
			if (m_ProtocolContextSequence.Count == 0)
				m_ProtocolContextSequence.Append();
			return m_ProtocolContextSequence[0];
		}
		/// <summary> 
		/// This sequence Get method gets an existing ProtocolContextSequence item.  An exception is thrown
		/// if the value is not present.
		/// </summary> 
		///
		public ProtocolContextSequence.Item GetFirst_ProtocolContextSequence()
		{
			// Unlike GetAppend, this never changes the collection. It throws when there are no
			// items.
			if (m_ProtocolContextSequence.Count == 0)
				throw new ApplicationException("ProtocolContextSequence is empty");
			return m_ProtocolContextSequence[0];
		}
		/// <summary> 
		/// This sequence Get method gets an existing ProtocolContextSequence item.  A default value is returned
		/// if the value is not present.
		/// </summary> 
		///
		public ProtocolContextSequence.Item GetFirst_ProtocolContextSequence(ProtocolContextSequence.Item defaultValue)
		{
			// Returns the caller's default without appending when the collection is empty.
			if (m_ProtocolContextSequence.Count == 0)
				return defaultValue;
			return m_ProtocolContextSequence[0];
		}
		#endregion

		#region Construction and Destruction

		/// <summary>
		/// Creates the item with its data elements and sequences.
		/// </summary>
		public Item()
		{			
			// Every field is created here, so the accessors, DoWrite, Read and Validate can rely
			// on none of them being null.
			Create();
		}

		/// <summary>
		/// Create the data elements and sequences.
		///</summary>
		///
		private void Create()
		{
			//
			// Create the element object and set the mandatory type
			//
			m_CodeValue = new SH( (DicomTag)0x00080100 );
			// Every element starts as Optional. DoWrite therefore skips it while it has no values
			// and sends it once a Set_ call has given it one.
			m_CodeValue.Mandatory = Mandatories.Optional;
			//
			// Create the element object and set the mandatory type
			//
			m_CodingSchemeDesignator = new SH( (DicomTag)0x00080102 );
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
			//
			// Create the element object and set the mandatory type
			//
			m_CodingSchemeVersion = new SH( (DicomTag)0x00080103 );
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
			//
			// Create the element object and set the mandatory type
			//
			m_CodeMeaning = new LO( (DicomTag)0x00080104 );
			m_CodeMeaning.Mandatory = Mandatories.Optional;
			//
			// Create the element object and set the mandatory type
			//
			m_ContextIdentifier = new CS( (DicomTag)0x0008010F );
			m_ContextIdentifier.Mandatory = Mandatories.Optional;
			//
			// Create the element object and set the mandatory type
			//
			m_MappingResource = new CS( (DicomTag)0x00080105 );
			m_MappingResource.Mandatory = Mandatories.Optional;
			//
			// Create the element object and set the mandatory type
			//
			m_ContextGroupVersion = new DT( (DicomTag)0x00080106 );
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;
			//
			// Create the element object and set the mandatory type
			//
			m_ContextGroupExtensionFlag = new CS( (DicomTag)0x0008010B );
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
			//
			// Create the element object and set the mandatory type
			//
			m_ContextGroupLocalVersion = new DT( (DicomTag)0x00080107 );
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
			//
			// Create the element object and set the mandatory type
			//
			m_ContextGroupExtensionCreatorUID = new UI( (DicomTag)0x0008010D );
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
			//
			// Attribute is a sequence
			//
			m_ProtocolContextSequence = new ProtocolContextSequence.Collection();
		}

		#endregion

		#region Module Code
		/// <summary> 
		/// This is the Write method that writes the sequence data element to
		/// the output message.
		/// </summary>
		///
		public void Write(SQ outputSq)
		{
			// Each call adds a new item to outputSq, so writing the same Item twice gives two
			// items in the sequence.
			Sequence outputMsg = outputSq.AddItem();
			DoWrite(outputMsg);
		}

		/// <summary>
		/// This method dumps the contents of the sequence to a string.
		/// </summary>
		///
		public string Dump(string margin)
		{
			return "Unimplemented";
		}
		/// <summary>
		/// This method copies the contents of the sequence to another one.
		/// </summary>
		///
		public Item CopyTo(Item to)
		{
			// Fields are given the results of Copy() rather than the same element objects. A later
			// Set_ call, which empties the element, then acts on only one of the two items.
			to.m_CodeValue = (SH)m_CodeValue.Copy();
			to.m_CodingSchemeDesignator = (SH)m_CodingSchemeDesignator.Copy();
			to.m_CodingSchemeVersion = (SH)m_CodingSchemeVersion.Copy();
			to.m_CodeMeaning = (LO)m_CodeMeaning.Copy();
			to.m_ContextIdentifier = (CS)m_ContextIdentifier.Copy();
			to.m_MappingResource = (CS)m_MappingResource.Copy();
			to.m_ContextGroupVersion = (DT)m_ContextGroupVersion.Copy();
			to.m_ContextGroupExtensionFlag = (CS)m_ContextGroupExtensionFlag.Copy();
			to.m_ContextGroupLocalVersion = (DT)m_ContextGroupLocalVersion.Copy();
			to.m_ContextGroupExtensionCreatorUID = (UI)m_ContextGroupExtensionCreatorUID.Copy();
			// The nested collection is copied item by item through Collection.Copy, so the two
			// items do not share one list.
			to.m_ProtocolContextSequence = m_ProtocolContextSequence.Copy();
			return to;
		}

		/// <summary>
		/// This method copies the Item.
		/// </summary>
		public object Copy()
		{
			// A fresh Item is used as the target so that every field starts newly created before
			// it is overwritten.
			return CopyTo(new Item());
		}

		/// <summary>
		/// This is the method that writes the sequence data element to
		/// the output message.
		/// </summary>
		/// <param name="outputMsg">
		/// An output sequence data element
		/// </param>
		public void DoWrite(Sequence outputMsg)
		{
			// The rule for every element: DontSend is never written. ReqEmpty is written even with
			// zero values. Any other mode is written only when Count is greater than 0.
			if (m_CodeValue.Mandatory != Mandatories.DontSend)
			{
				// The "missing" branch is taken only when the mode is not ReqEmpty and there are
				// no values.
				if (m_CodeValue.Mandatory != Mandatories.ReqEmpty && m_CodeValue.Count <= 0)
				{
					// It's missing but don't send it anyway
				}
				else
				{
					// Send the element and replace other elements with the same tag
					outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
				}
			}
			if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
			{
				if (m_CodingSchemeDesignator.Mandatory != Mandatories.ReqEmpty && m_CodingSchemeDesignator.Count <= 0)
				{
					// It's missing but don't send it anyway
				}
				else
				{
					// Send the element and replace other elements with the same tag
					outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
				}
			}
			if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
			{
				if (m_CodingSchemeVersion.Mandatory != Mandatories.ReqEmpty && m_CodingSchemeVersion.Count <= 0)
				{
					// It's missing but don't send it anyway
				}
				else
				{
					// Send the element and replace other elements with the same tag
					outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
				}
			}
			if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
			{
				if (m_CodeMeaning.Mandatory != Mandatories.ReqEmpty && m_CodeMeaning.Count <= 0)
				{
					// It's missing but don't send it anyway
				}
				else
				{
					// Send the element and replace other elements with the same tag
					outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextIdentifier.Mandatory != Mandatories.ReqEmpty && m_ContextIdentifier.Count <= 0)
				{
					// It's missing but don't send it anyway
				}
				else
				{
					// Send the element and replace other elements with the same tag
					outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
				}
			}
			if (m_MappingResource.Mandatory != Mandatories.DontSend)
			{
				if (m_MappingResource.Mandatory != Mandatories.ReqEmpty && m_MappingResource.Count <= 0)
				{
					// It's missing but don't send it anyway
				}
				else
				{
					// Send the element and replace other elements with the same tag
					outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupVersion.Mandatory != Mandatories.ReqEmpty && m_ContextGroupVersion.Count <= 0)
				{
					// It's missing but don't send it anyway
				}
				else
				{
					// Send the element and replace other elements with the same tag
					outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.ReqEmpty && m_ContextGroupExtensionFlag.Count <= 0)
				{
					// It's missing but don't send it anyway
				}
				else
				{
					// Send the element and replace other elements with the same tag
					outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupLocalVersion.Mandatory != Mandatories.ReqEmpty && m_ContextGroupLocalVersion.Count <= 0)
				{
					// It's missing but don't send it anyway
				}
				else
				{
					// Send the element and replace other elements with the same tag
					outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.ReqEmpty && m_ContextGroupExtensionCreatorUID.Count <= 0)
				{
					// It's missing but don't send it anyway
				}
				else
				{
					// Send the element and replace other elements with the same tag
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
				}
			}
			// The nested sequence follows the same rule and is written through the collection's
			// Write(Sequence), which adds the whole SQ element.
			if (m_ProtocolContextSequence.Mandatory != Mandatories.DontSend)
			{
				if (m_ProtocolContextSequence.Mandatory != Mandatories.ReqEmpty && m_ProtocolContextSequence.Count <= 0)
				{
					// It's missing but don't send it anyway
				}
				else
				{
					// An existing element with the same tag in outputMsg is replaced, not added
					// twice.
					m_ProtocolContextSequence.Write(outputMsg);
				}
			}
		}

		/// <summary>
		/// This method calls the data element read methods for all group 0008 elements in the input message.
		/// </summary>
		/// <param name="group">
		/// A group containing 0008 data elements.
		/// </param>
		///
		private void ReadGroup0008(Group group)
		{
			foreach (DataElement.DataElementBase msgElem in group) 
			{
				// The switch is on the element number only, because Read has already routed the
				// group. Element numbers not listed are ignored.
				switch (msgElem.Tag.Element)
				{
					case 0x0100:
						var tCodeValue = new Type[] { typeof(SH) };
						// The type array lists the element classes accepted for this tag.
						SetDataElement(ref m_CodeValue, msgElem, tCodeValue);
						break;
					case 0x0102:
						var tCodingSchemeDesignator = new Type[] { typeof(SH) };
						SetDataElement(ref m_CodingSchemeDesignator, msgElem, tCodingSchemeDesignator);
						break;
					case 0x0103:
						var tCodingSchemeVersion = new Type[] { typeof(SH) };
						SetDataElement(ref m_CodingSchemeVersion, msgElem, tCodingSchemeVersion);
						break;
					case 0x0104:
						var tCodeMeaning = new Type[] { typeof(LO) };
						SetDataElement(ref m_CodeMeaning, msgElem, tCodeMeaning);
						break;
					case 0x010F:
						var tContextIdentifier = new Type[] { typeof(CS) };
						SetDataElement(ref m_ContextIdentifier, msgElem, tContextIdentifier);
						break;
					case 0x0105:
						var tMappingResource = new Type[] { typeof(CS) };
						SetDataElement(ref m_MappingResource, msgElem, tMappingResource);
						break;
					case 0x0106:
						var tContextGroupVersion = new Type[] { typeof(DT) };
						SetDataElement(ref m_ContextGroupVersion, msgElem, tContextGroupVersion);
						break;
					case 0x010B:
						var tContextGroupExtensionFlag = new Type[] { typeof(CS) };
						SetDataElement(ref m_ContextGroupExtensionFlag, msgElem, tContextGroupExtensionFlag);
						break;
					case 0x0107:
						var tContextGroupLocalVersion = new Type[] { typeof(DT) };
						SetDataElement(ref m_ContextGroupLocalVersion, msgElem, tContextGroupLocalVersion);
						break;
					case 0x010D:
						var tContextGroupExtensionCreatorUID = new Type[] { typeof(UI) };
						SetDataElement(ref m_ContextGroupExtensionCreatorUID, msgElem, tContextGroupExtensionCreatorUID);
						break;
					default:
						break;
				}
			}
		}
		/// <summary>
		/// This method calls the data element read methods for all group 0040 elements in the input message.
		/// </summary>
		/// <param name="group">
		/// A group containing 0040 data elements.
		/// </param>
		///
		private void ReadGroup0040(Group group)
		{
			foreach (DataElement.DataElementBase msgElem in group) 
			{
				switch (msgElem.Tag.Element)
				{
					case 0x0440:
						// Only SQ instances are read. An element 0440 of any other type is skipped
						// without error.
						if (msgElem is SQ sq)
							m_ProtocolContextSequence.Read(sq);
						break;
					default:
						break;
				}
			}
		}

		/// <summary>
		/// This method calls the group read methods sofar they are defined.
		/// </summary>
		/// <param name="inputMsg">
		/// The input sequence 
		/// </param>
		/// <returns>
		/// none
		/// </returns>
		public void Read(Sequence inputMsg)
		{
			// Nothing is cleared first. Fields absent from inputMsg keep their current values, and
			// groups other than 0008 and 0040 are ignored.
			foreach (Group group in inputMsg)
			{
				switch(group.GroupNumber)
				{
					case 0x0008:
					{
						ReadGroup0008(group);
						break;
					}
					case 0x0040:
					{
						ReadGroup0040(group);
						break;
					}
					default:
					{
						break;
					}
				}
			}
		}
		#endregion

		#region Validation 

		/// <summary>
		/// This method calls the validation function of all elemnts in this sequence
		/// </summary>
		public void Validate()
		{
			// Only counts are checked for the elements, then validation recurses into each nested
			// item.
			m_CodeValue.ValidateCount();
			m_CodingSchemeDesignator.ValidateCount();
			m_CodingSchemeVersion.ValidateCount();
			m_CodeMeaning.ValidateCount();
			m_ContextIdentifier.ValidateCount();
			m_MappingResource.ValidateCount();
			m_ContextGroupVersion.ValidateCount();
			m_ContextGroupExtensionFlag.ValidateCount();
			m_ContextGroupLocalVersion.ValidateCount();
			m_ContextGroupExtensionCreatorUID.ValidateCount();
			m_ProtocolContextSequence.Validate();
		}
		#endregion
	}
}
