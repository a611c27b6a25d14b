/*
 * Represents one coded entry made of ten optional data elements, all in group 0x0008, each held as
 * a typed element object (SH, LO, CS, DT or UI). The constructor creates every element empty and
 * Optional. Set_ methods store a single value, and GetFirst_ methods read index 0 with either a
 * default or an exception. Read copies matching group 0x0008 elements from an incoming Sequence
 * into the fields, and Write/DoWrite add the fields to an outgoing item according to each
 * element's Mandatory setting.
 */
using System;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.MeasurementUnitsCodeSequence
{
  public class Item : ItemBase
  {
		/// <summary>
		/// Each field holds an element object created in Create; CopyTo replaces the target's
		/// fields, and the by-ref SetDataElement calls in Read may replace them too. A reference
		/// taken earlier from a property can therefore point to an element the Item no longer
		/// holds.
		/// </summary>
		private SH		 m_CodeValue;
		private SH		 m_CodingSchemeDesignator;
		private SH		 m_CodingSchemeVersion;
		private LO		 m_CodeMeaning;
		private CS		 m_ContextIdentifier;
		private CS		 m_MappingResource;
		private DT		 m_ContextGroupVersion;
		private CS		 m_ContextGroupExtensionFlag;
		private DT		 m_ContextGroupLocalVersion;
		private UI		 m_ContextGroupExtensionCreatorUID;

		/// <summary>
		/// The property hands out the element itself, so callers can change its values or its
		/// Mandatory flag, which DoWrite consults.
		/// </summary>
		public SH		 CodeValue { get { return m_CodeValue; } }
		/// <summary>
		/// Empties the element, sets its count to one and stores value at index 0, so any earlier
		/// values, however many, give way to this single one.
		/// </summary>
		public void  Set_CodeValue(string value)
		{
			m_CodeValue.Empty();

			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}

		/// <summary>
		/// Returns only index 0 and ignores any further values; an empty element yields
		/// defaultValue instead.
		/// </summary>
		public string GetFirst_CodeValue(string defaultValue)
		{
			if (m_CodeValue.Count == 0)
			{
				return defaultValue;
			}
			else
			{
				return m_CodeValue[0];
			}
		}
		/// <summary>
		/// Reads the same way as the overload above, but an empty element throws
		/// ApplicationException instead of falling back.
		/// </summary>
		public string GetFirst_CodeValue()
		{
			if (m_CodeValue.Count == 0)
			{
				throw (new ApplicationException("CodeValue is empty"));
			}
			else
			{
				return m_CodeValue[0];
			}
		}

		/// <summary>
		/// Uses the same single-value Set_ and index-0 GetFirst_ pattern as CodeValue, on an SH
		/// element.
		/// </summary>
		public SH		 CodingSchemeDesignator { get { return m_CodingSchemeDesignator; } }
		public void  Set_CodingSchemeDesignator(string value)
		{
			m_CodingSchemeDesignator.Empty();

			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}

		public string GetFirst_CodingSchemeDesignator(string defaultValue)
		{
			if (m_CodingSchemeDesignator.Count == 0)
			{
				return defaultValue;
			}
			else
			{
				return m_CodingSchemeDesignator[0];
			}
		}
		public string GetFirst_CodingSchemeDesignator()
		{
			if (m_CodingSchemeDesignator.Count == 0)
			{
				throw (new ApplicationException("CodingSchemeDesignator is empty"));
			}
			else
			{
				return m_CodingSchemeDesignator[0];
			}
		}

		/// <summary>
		/// Uses the same pattern again, on an SH element.
		/// </summary>
		public SH		 CodingSchemeVersion { get { return m_CodingSchemeVersion; } }
		public void  Set_CodingSchemeVersion(string value)
		{
			m_CodingSchemeVersion.Empty();

			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}

		public string GetFirst_CodingSchemeVersion(string defaultValue)
		{
			if (m_CodingSchemeVersion.Count == 0)
			{
				return defaultValue;
			}
			else
			{
				return m_CodingSchemeVersion[0];
			}
		}
		public string GetFirst_CodingSchemeVersion()
		{
			if (m_CodingSchemeVersion.Count == 0)
			{
				throw (new ApplicationException("CodingSchemeVersion is empty"));
			}
			else
			{
				return m_CodingSchemeVersion[0];
			}
		}

		/// <summary>
		/// Uses the same pattern on an LO element.
		/// </summary>
		public LO		 CodeMeaning { get { return m_CodeMeaning; } }
		public void  Set_CodeMeaning(string value)
		{
			m_CodeMeaning.Empty();

			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}

		public string GetFirst_CodeMeaning(string defaultValue)
		{
			if (m_CodeMeaning.Count == 0)
			{
				return defaultValue;
			}
			else
			{
				return m_CodeMeaning[0];
			}
		}
		public string GetFirst_CodeMeaning()
		{
			if (m_CodeMeaning.Count == 0)
			{
				throw (new ApplicationException("CodeMeaning is empty"));
			}
			else
			{
				return m_CodeMeaning[0];
			}
		}

		/// <summary>
		/// Uses the same pattern on a CS element.
		/// </summary>
		public CS		 ContextIdentifier { get { return m_ContextIdentifier; } }
		public void  Set_ContextIdentifier(string value)
		{
			m_ContextIdentifier.Empty();

			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}

		public string GetFirst_ContextIdentifier(string defaultValue)
		{
			if (m_ContextIdentifier.Count == 0)
			{
				return defaultValue;
			}
			else
			{
				return m_ContextIdentifier[0];
			}
		}
		public string GetFirst_ContextIdentifier()
		{
			if (m_ContextIdentifier.Count == 0)
			{
				throw (new ApplicationException("ContextIdentifier is empty"));
			}
			else
			{
				return m_ContextIdentifier[0];
			}
		}

		/// <summary>
		/// Uses the same pattern on a CS element.
		/// </summary>
		public CS		 MappingResource { get { return m_MappingResource; } }
		public void  Set_MappingResource(string value)
		{
			m_MappingResource.Empty();

			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}

		public string GetFirst_MappingResource(string defaultValue)
		{
			if (m_MappingResource.Count == 0)
			{
				return defaultValue;
			}
			else
			{
				return m_MappingResource[0];
			}
		}
		public string GetFirst_MappingResource()
		{
			if (m_MappingResource.Count == 0)
			{
				throw (new ApplicationException("MappingResource is empty"));
			}
			else
			{
				return m_MappingResource[0];
			}
		}

		/// <summary>
		/// Unlike the string-valued elements, both DT elements take and return DicomDateTime; the
		/// defaulting overload returns the caller's DicomDateTime when the element is empty.
		/// </summary>
		public DT		 ContextGroupVersion { get { return m_ContextGroupVersion; } }
		public void  Set_ContextGroupVersion(DicomDateTime value)
		{
			m_ContextGroupVersion.Empty();

			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}

		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
		{
			if (m_ContextGroupVersion.Count == 0)
			{
				return defaultValue;
			}
			else
			{
				return m_ContextGroupVersion[0];
			}
		}
		public DicomDateTime GetFirst_ContextGroupVersion()
		{
			if (m_ContextGroupVersion.Count == 0)
			{
				throw (new ApplicationException("ContextGroupVersion is empty"));
			}
			else
			{
				return m_ContextGroupVersion[0];
			}
		}

		/// <summary>
		/// Uses the same string pattern on a CS element.
		/// </summary>
		public CS		 ContextGroupExtensionFlag { get { return m_ContextGroupExtensionFlag; } }
		public void  Set_ContextGroupExtensionFlag(string value)
		{
			m_ContextGroupExtensionFlag.Empty();

			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}

		public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
		{
			if (m_ContextGroupExtensionFlag.Count == 0)
			{
				return defaultValue;
			}
			else
			{
				return m_ContextGroupExtensionFlag[0];
			}
		}
		public string GetFirst_ContextGroupExtensionFlag()
		{
			if (m_ContextGroupExtensionFlag.Count == 0)
			{
				throw (new ApplicationException("ContextGroupExtensionFlag is empty"));
			}
			else
			{
				return m_ContextGroupExtensionFlag[0];
			}
		}

		/// <summary>
		/// Handles DicomDateTime the same way as ContextGroupVersion.
		/// </summary>
		public DT		 ContextGroupLocalVersion { get { return m_ContextGroupLocalVersion; } }
		public void  Set_ContextGroupLocalVersion(DicomDateTime value)
		{
			m_ContextGroupLocalVersion.Empty();

			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}

		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
		{
			if (m_ContextGroupLocalVersion.Count == 0)
			{
				return defaultValue;
			}
			else
			{
				return m_ContextGroupLocalVersion[0];
			}
		}
		public DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if (m_ContextGroupLocalVersion.Count == 0)
			{
				throw (new ApplicationException("ContextGroupLocalVersion is empty"));
			}
			else
			{
				return m_ContextGroupLocalVersion[0];
			}
		}

		/// <summary>
		/// Uses the same string pattern on a UI element.
		/// </summary>
		public UI		 ContextGroupExtensionCreatorUID { get { return m_ContextGroupExtensionCreatorUID; } }
		public void  Set_ContextGroupExtensionCreatorUID(string value)
		{
			m_ContextGroupExtensionCreatorUID.Empty();

			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}

		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
			{
				return defaultValue;
			}
			else
			{
				return m_ContextGroupExtensionCreatorUID[0];
			}
		}
		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
			{
				throw (new ApplicationException("ContextGroupExtensionCreatorUID is empty"));
			}
			else
			{
				return m_ContextGroupExtensionCreatorUID[0];
			}
		}

		/// <summary>
		/// All ten elements exist once construction finishes, so on a freshly built Item the
		/// getters and Set_ methods find no null field.
		/// </summary>
		public Item()
		{
			Create();
		}

		/// <summary>
		/// Each element is tagged with group 0x0008 and its own element number. For example,
		/// 0x00080100 splits into group 0x0008 and element 0x0100, the pair that Read and
		/// ReadGroup0008 match on. All start Optional, so DoWrite leaves them out until they hold a
		/// value.
		/// </summary>
		private void Create() 
		{
			m_CodeValue		 = new SH((DicomTag)0x00080100u);
			m_CodeValue.Mandatory = Mandatories.Optional;
			m_CodingSchemeDesignator		 = new SH((DicomTag)0x00080102u);
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
			m_CodingSchemeVersion		 = new SH((DicomTag)0x00080103u);
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
			m_CodeMeaning		 = new LO((DicomTag)0x00080104u);
			m_CodeMeaning.Mandatory = Mandatories.Optional;
			m_ContextIdentifier		 = new CS((DicomTag)0x0008010Fu);
			m_ContextIdentifier.Mandatory = Mandatories.Optional;
			m_MappingResource		 = new CS((DicomTag)0x00080105u);
			m_MappingResource.Mandatory = Mandatories.Optional;
			m_ContextGroupVersion		 = new DT((DicomTag)0x00080106u);
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionFlag		 = new CS((DicomTag)0x0008010Bu);
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
			m_ContextGroupLocalVersion		 = new DT((DicomTag)0x00080107u);
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionCreatorUID		 = new UI((DicomTag)0x0008010Du);
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
		}


		/// <summary>
		/// Adds one new item to outputSq and fills it, so each Item becomes exactly one entry;
		/// Collection.Write(SQ) calls this once per Item in list order.
		/// </summary>
		public void Write(SQ outputSq)
		{
			Sequence outputMsg = outputSq.AddItem();

			DoWrite(outputMsg);
		}

		public string Dump(string margin)
		{
			return ("Unimplemented");
		}

		/// <summary>
		/// Overwrites all ten fields of to with the Copy() results of this item's elements and
		/// returns to; the elements to received from its own constructor are dropped.
		/// </summary>
		public Item CopyTo(Item to)
		{
			to.m_CodeValue		 = (SH)m_CodeValue.Copy();
			to.m_CodingSchemeDesignator		 = (SH)m_CodingSchemeDesignator.Copy();
			to.m_CodingSchemeVersion		 = (SH)m_CodingSchemeVersion.Copy();
			to.m_CodeMeaning		 = (LO)m_CodeMeaning.Copy();
			to.m_ContextIdentifier		 = (CS)m_ContextIdentifier.Copy();
			to.m_MappingResource		 = (CS)m_MappingResource.Copy();
			to.m_ContextGroupVersion		 = (DT)m_ContextGroupVersion.Copy();
			to.m_ContextGroupExtensionFlag		 = (CS)m_ContextGroupExtensionFlag.Copy();
			to.m_ContextGroupLocalVersion		 = (DT)m_ContextGroupLocalVersion.Copy();
			to.m_ContextGroupExtensionCreatorUID = (UI)m_ContextGroupExtensionCreatorUID.Copy();

			return to;
		}
		/// <summary>
		/// Returns object, so callers that need an Item must cast; Collection.CopyTo stores the
		/// result in its ArrayList without a cast.
		/// </summary>
		public object Copy()
		{
			Item item = new Item();

			return CopyTo(item);
		}

		/// <summary>
		/// For each element, DontSend always skips it; otherwise it is added when it is ReqEmpty or
		/// holds at least one value. With the defaults from Create, an empty CodeValue is skipped,
		/// and one filled through Set_CodeValue is added.
		/// </summary>
		public void DoWrite(Sequence outputMsg)
		{
			if (m_CodeValue.Mandatory != Mandatories.DontSend)
			{	  
				if ((m_CodeValue.Mandatory == Mandatories.ReqEmpty) || (m_CodeValue.Count > 0))
				{
					outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
				}
			}
			if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
			{	  
				if ((m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeDesignator.Count > 0))
				{
					outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
				}
			}
			if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
			{	  
				if ((m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeVersion.Count > 0))
				{
					outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
				}
			}
			if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
			{	  
				if ((m_CodeMeaning.Mandatory == Mandatories.ReqEmpty) || (m_CodeMeaning.Count > 0))
				{
					outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
			{	  
				if ((m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty) || (m_ContextIdentifier.Count > 0))
				{
					outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
				}
			}
			if (m_MappingResource.Mandatory != Mandatories.DontSend)
			{	  
				if ((m_MappingResource.Mandatory == Mandatories.ReqEmpty) || (m_MappingResource.Count > 0))
				{
					outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
			{	  
				if ((m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupVersion.Count > 0))
				{
					outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
			{	  
				if ((m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupExtensionFlag.Count > 0))
				{
					outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
			{	  
				if ((m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupLocalVersion.Count > 0))
				{
					outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
			{	  
				if ((m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupExtensionCreatorUID.Count > 0))
				{
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
				}
			}
		}

		/// <summary>
		/// Dispatches on the element number alone, which works because Read calls this only for
		/// group 0x0008. Other element numbers fall through the switch and are ignored. Each field
		/// goes by ref to SetDataElement together with the one type it accepts, so that call can
		/// replace the field's element.
		/// </summary>
		private void ReadGroup0008(Group group)
		{
			foreach(DataElementBase elem in group)
			{
				switch (elem.Tag.Element)
				{
					case 0x0100: SetDataElement(ref m_CodeValue, elem, new Type[] { typeof(SH) }); break;
					case 0x0102: SetDataElement(ref m_CodingSchemeDesignator, elem, new Type[] { typeof(SH) }); break;
					case 0x0103: SetDataElement(ref m_CodingSchemeVersion, elem, new Type[] { typeof(SH) }); break;
					case 0x0104: SetDataElement(ref m_CodeMeaning, elem, new Type[] { typeof(LO) }); break;
					case 0x010F: SetDataElement(ref m_ContextIdentifier, elem, new Type[] { typeof(CS) }); break;
					case 0x0105: SetDataElement(ref m_MappingResource, elem, new Type[] { typeof(CS) }); break;
					case 0x0106: SetDataElement(ref m_ContextGroupVersion, elem, new Type[] { typeof(DT) }); break;
					case 0x010B: SetDataElement(ref m_ContextGroupExtensionFlag, elem, new Type[] { typeof(CS) }); break;
					case 0x0107: SetDataElement(ref m_ContextGroupLocalVersion, elem, new Type[] { typeof(DT) }); break;
					case 0x010D: SetDataElement(ref m_ContextGroupExtensionCreatorUID, elem, new Type[] { typeof(UI) }); break;
				}
			}
	  }


	  /// <summary>
	  /// Groups other than 0x0008 are skipped. Fields are not reset first, so an element absent
	  /// from inputMsg keeps whatever the Item already held, such as a value set before Read.
	  /// </summary>
	  public void Read(Sequence inputMsg)
	  {
	    // Handle the direct elements.

			foreach (Group group in inputMsg)
			{
				switch (group.GroupNumber)
				{
					case 0x0008: ReadGroup0008(group); break;
				}
			}
		}

		/// <summary>
		/// Runs ValidateCount on all ten elements in declaration order; Collection.Validate calls
		/// this for each of its items.
		/// </summary>
		public void Validate()
		{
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
		}
	}
}
