/*
 * Models one coded entry as ten data elements of group 0x0008, each created with its tag and
 * Optional status when the item is built. Read walks the groups of an incoming sequence item and
 * hands each recognised group 0x0008 element to SetDataElement from ItemBase. Write adds a new
 * nested item to an SQ, and DoWrite fills it with the elements that pass the send rules. Typed
 * accessors let callers set a single value or read the first value, either with a fallback or with
 * an exception. Copy builds a fresh item and replaces all ten elements with copies, and Validate
 * asks every element to check its value count.
 */
namespace LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.MeasurementUnitsCodeSequence 
{
	public class Item : ItemBase
	{
		#region alacia
		
		/// <summary>
		/// All ten elements sit in group 0x0008; the element number each gets in Create is the one
		/// ReadGroup0008 switches on, and the class it is created with is the one named in that
		/// case's type array, so these places must change together.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.SH  m_CodeValue;
		private LorbeRio.Common.Lib.DataElement.SH  m_CodingSchemeDesignator;
		private LorbeRio.Common.Lib.DataElement.SH  m_CodingSchemeVersion;
		private LorbeRio.Common.Lib.DataElement.LO  m_CodeMeaning; 
		private LorbeRio.Common.Lib.DataElement.CS  m_ContextIdentifier; 
		private LorbeRio.Common.Lib.DataElement.CS  m_MappingResource; 
		private LorbeRio.Common.Lib.DataElement.DT  m_ContextGroupVersion; 
		private LorbeRio.Common.Lib.DataElement.CS  m_ContextGroupExtensionFlag; 
		private LorbeRio.Common.Lib.DataElement.DT  m_ContextGroupLocalVersion; 
		private LorbeRio.Common.Lib.DataElement.UI  m_ContextGroupExtensionCreatorUID; 
		
		

		/// <summary>
		/// Exposes the SH element itself, with its value count, Mandatory status and values, rather
		/// than a string; Set_CodeValue and the GetFirst_ pair are the string shortcuts.
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.SH  CodeValue 
		{ 
			get
			{
				return m_CodeValue;
			}
		}

		/// <summary>
		/// Clears the element, sets its value count to one and stores the argument at index 0, so
		/// any earlier values are dropped; every Set_ method below repeats these three steps.
		/// </summary>
		public void Set_CodeValue(string  value)
		{
				m_CodeValue.Empty(); 
				m_CodeValue.Count = 1; 
				m_CodeValue[0] = value; 
		}
	
		/// <summary>
		/// Returns the fallback when the element holds no values, e.g. on a fresh item with nothing
		/// read GetFirst_CodeValue("none") returns "none"; only index 0 is ever read, and further
		/// values are ignored.
		/// </summary>
		public string GetFirst_CodeValue(string defaultValue)
		{
			if(m_CodeValue.Count == 0)
				return defaultValue; 
				return m_CodeValue[0]; 
		}

		/// <summary>
		/// Same lookup, but zero values raise ApplicationException naming the element, for callers
		/// that treat a missing value as an error.
		/// </summary>
		public string GetFirst_CodeValue()
		{
			if(m_CodeValue.Count == 0)
				throw new System.ApplicationException("CodeValue is empty");
				return m_CodeValue[0]; 
		}
		/// <summary>
		/// The remaining accessors follow the CodeValue pattern; only the element class differs,
		/// and for the two DT elements the value type differs as well.
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.SH  CodingSchemeDesignator 
		{ 
			get
			{
				return m_CodingSchemeDesignator;
			}
		}

		public void Set_CodingSchemeDesignator(string  value)
		{
				m_CodingSchemeDesignator.Empty(); 
				m_CodingSchemeDesignator.Count = 1; 
				m_CodingSchemeDesignator[0] = value; 
		}
	
		public string GetFirst_CodingSchemeDesignator(string defaultValue)
		{
			if(m_CodingSchemeDesignator.Count == 0)
				return defaultValue; 
				return m_CodingSchemeDesignator[0]; 
		}

		public string GetFirst_CodingSchemeDesignator()
		{
			if(m_CodingSchemeDesignator.Count == 0)
				throw new System.ApplicationException("CodingSchemeDesignator is empty");
				return m_CodingSchemeDesignator[0]; 
		}
		public LorbeRio.Common.Lib.DataElement.SH  CodingSchemeVersion 
		{ 
			get
			{
				return m_CodingSchemeVersion;
			}
		}

		public void Set_CodingSchemeVersion(string  value)
		{
				m_CodingSchemeVersion.Empty(); 
				m_CodingSchemeVersion.Count = 1; 
				m_CodingSchemeVersion[0] = value; 
		}
	
		public string GetFirst_CodingSchemeVersion(string defaultValue)
		{
			if(m_CodingSchemeVersion.Count == 0)
				return defaultValue; 
				return m_CodingSchemeVersion[0]; 
		}

		public string GetFirst_CodingSchemeVersion()
		{
			if(m_CodingSchemeVersion.Count == 0)
				throw new System.ApplicationException("CodingSchemeVersion is empty");
				return m_CodingSchemeVersion[0]; 
		}
		public LorbeRio.Common.Lib.DataElement.LO  CodeMeaning 
		{ 
			get
			{
				return m_CodeMeaning;
			}
		}

		public void Set_CodeMeaning(string  value)
		{
				m_CodeMeaning.Empty(); 
				m_CodeMeaning.Count = 1; 
				m_CodeMeaning[0] = value; 
		}
	
		public string GetFirst_CodeMeaning(string defaultValue)
		{
			if(m_CodeMeaning.Count == 0)
				return defaultValue; 
				return m_CodeMeaning[0]; 
		}

		public string GetFirst_CodeMeaning()
		{
			if(m_CodeMeaning.Count == 0)
				throw new System.ApplicationException("CodeMeaning is empty");
				return m_CodeMeaning[0]; 
		}
		public LorbeRio.Common.Lib.DataElement.CS  ContextIdentifier 
		{ 
			get
			{
				return m_ContextIdentifier;
			}
		}

		public void Set_ContextIdentifier(string  value)
		{
				m_ContextIdentifier.Empty(); 
				m_ContextIdentifier.Count = 1; 
				m_ContextIdentifier[0] = value; 
		}
	
		public string GetFirst_ContextIdentifier(string defaultValue)
		{
			if(m_ContextIdentifier.Count == 0)
				return defaultValue; 
				return m_ContextIdentifier[0]; 
		}

		public string GetFirst_ContextIdentifier()
		{
			if(m_ContextIdentifier.Count == 0)
				throw new System.ApplicationException("ContextIdentifier is empty");
				return m_ContextIdentifier[0]; 
		}
		public LorbeRio.Common.Lib.DataElement.CS  MappingResource 
		{ 
			get
			{
				return m_MappingResource;
			}
		}

		public void Set_MappingResource(string  value)
		{
				m_MappingResource.Empty(); 
				m_MappingResource.Count = 1; 
				m_MappingResource[0] = value; 
		}
	
		public string GetFirst_MappingResource(string defaultValue)
		{
			if(m_MappingResource.Count == 0)
				return defaultValue; 
				return m_MappingResource[0]; 
		}

		public string GetFirst_MappingResource()
		{
			if(m_MappingResource.Count == 0)
				throw new System.ApplicationException("MappingResource is empty");
				return m_MappingResource[0]; 
		}
		public LorbeRio.Common.Lib.DataElement.DT  ContextGroupVersion 
		{ 
			get
			{
				return m_ContextGroupVersion;
			}
		}

		/// <summary>
		/// Takes a DicomDateTime rather than a string, because this element is a DT; its GetFirst_
		/// pair returns the same type.
		/// </summary>
		public void Set_ContextGroupVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime  value)
		{
				m_ContextGroupVersion.Empty(); 
				m_ContextGroupVersion.Count = 1; 
				m_ContextGroupVersion[0] = value; 
		}
	
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue)
		{
			if(m_ContextGroupVersion.Count == 0)
				return defaultValue; 
				return m_ContextGroupVersion[0]; 
		}

		/// <summary>
		/// Throws ApplicationException on zero values, just as the string getters do.
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupVersion()
		{
			if(m_ContextGroupVersion.Count == 0)
				throw new System.ApplicationException("ContextGroupVersion is empty");
				return m_ContextGroupVersion[0]; 
		}
		public LorbeRio.Common.Lib.DataElement.CS  ContextGroupExtensionFlag 
		{ 
			get
			{
				return m_ContextGroupExtensionFlag;
			}
		}

		public void Set_ContextGroupExtensionFlag(string  value)
		{
				m_ContextGroupExtensionFlag.Empty(); 
				m_ContextGroupExtensionFlag.Count = 1; 
				m_ContextGroupExtensionFlag[0] = value; 
		}
	
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
		{
			if(m_ContextGroupExtensionFlag.Count == 0)
				return defaultValue; 
				return m_ContextGroupExtensionFlag[0]; 
		}

		public string GetFirst_ContextGroupExtensionFlag()
		{
			if(m_ContextGroupExtensionFlag.Count == 0)
				throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
				return m_ContextGroupExtensionFlag[0]; 
		}
		public LorbeRio.Common.Lib.DataElement.DT  ContextGroupLocalVersion 
		{ 
			get
			{
				return m_ContextGroupLocalVersion;
			}
		}

		/// <summary>
		/// Second DT element; it uses the same DicomDateTime value type as ContextGroupVersion.
		/// </summary>
		public void Set_ContextGroupLocalVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime  value)
		{
				m_ContextGroupLocalVersion.Empty(); 
				m_ContextGroupLocalVersion.Count = 1; 
				m_ContextGroupLocalVersion[0] = value; 
		}
	
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue)
		{
			if(m_ContextGroupLocalVersion.Count == 0)
				return defaultValue; 
				return m_ContextGroupLocalVersion[0]; 
		}

		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if(m_ContextGroupLocalVersion.Count == 0)
				throw new System.ApplicationException("ContextGroupLocalVersion is empty");
				return m_ContextGroupLocalVersion[0]; 
		}
		public LorbeRio.Common.Lib.DataElement.UI  ContextGroupExtensionCreatorUID 
		{ 
			get
			{
				return m_ContextGroupExtensionCreatorUID;
			}
		}

		/// <summary>
		/// The UI element still takes and returns plain strings through these shortcuts.
		/// </summary>
		public void Set_ContextGroupExtensionCreatorUID(string  value)
		{
				m_ContextGroupExtensionCreatorUID.Empty(); 
				m_ContextGroupExtensionCreatorUID.Count = 1; 
				m_ContextGroupExtensionCreatorUID[0] = value; 
		}
	
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
		{
			if(m_ContextGroupExtensionCreatorUID.Count == 0)
				return defaultValue; 
				return m_ContextGroupExtensionCreatorUID[0]; 
		}

		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if(m_ContextGroupExtensionCreatorUID.Count == 0)
				throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
				return m_ContextGroupExtensionCreatorUID[0]; 
		}
		#endregion

		#region construction
		/// <summary>
		/// Runs Create so that every field is non-null before any accessor, Read, Write or Validate
		/// uses it.
		/// </summary>
		public Item()
		{
			Create();
		}

		
		/// <summary>
		/// Builds each tag as the group shifted left 16 bits plus the element, e.g.
		/// (0x0008&lt;&lt;16)+0x0100 = 0x00080100. It also marks every element Optional, which
		/// DoWrite treats as 'send only when it holds values'.
		/// </summary>
		private void Create()
		{
			#region construction data elements
            m_CodeValue = new LorbeRio.Common.Lib.DataElement.SH((0x0008<<16)+0x0100);
            m_CodeValue.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            m_CodingSchemeDesignator = new LorbeRio.Common.Lib.DataElement.SH((0x0008<<16)+0x0102);
            m_CodingSchemeDesignator.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            m_CodingSchemeVersion = new LorbeRio.Common.Lib.DataElement.SH((0x0008<<16)+0x0103);
            m_CodingSchemeVersion.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            m_CodeMeaning = new LorbeRio.Common.Lib.DataElement.LO((0x0008<<16)+0x0104);
            m_CodeMeaning.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            m_ContextIdentifier = new LorbeRio.Common.Lib.DataElement.CS((0x0008<<16)+0x010F);
            m_ContextIdentifier.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            m_MappingResource = new LorbeRio.Common.Lib.DataElement.CS((0x0008<<16)+0x0105);
            m_MappingResource.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            m_ContextGroupVersion = new LorbeRio.Common.Lib.DataElement.DT((0x0008<<16)+0x0106);
            m_ContextGroupVersion.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            m_ContextGroupExtensionFlag = new LorbeRio.Common.Lib.DataElement.CS((0x0008<<16)+0x010B);
            m_ContextGroupExtensionFlag.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            m_ContextGroupLocalVersion = new LorbeRio.Common.Lib.DataElement.DT((0x0008<<16)+0x0107);
            m_ContextGroupLocalVersion.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            m_ContextGroupExtensionCreatorUID = new LorbeRio.Common.Lib.DataElement.UI((0x0008<<16)+0x010D);
            m_ContextGroupExtensionCreatorUID.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			#endregion
		
		}
		#endregion
		#region output

		/// <summary>
		/// Asks the SQ for a new nested item via AddItem and fills it; Collection.Write calls this
		/// once per stored item, so the nested items follow the list order.
		/// </summary>
		public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
		{
			LorbeRio.Common.Lib.DataElement.Sequence outputMsg = outputSq.AddItem();
			DoWrite(outputMsg); 
		}
				
		#endregion
		#region dump
		public string Dump(string margin)
		{ 
			return "Unimplemented";
		}
		#endregion
		#region data manager
		/// <summary>
		/// Overwrites all ten elements of the target with copies of this item's elements and
		/// returns the target. Each copy is cast back to the field's class, so an element Copy
		/// returning another type would throw InvalidCastException. Elements taken earlier from the
		/// target's getters are no longer the ones the target holds.
		/// </summary>
		public Item CopyTo(Item to)
		{


			to.m_CodeValue = (LorbeRio.Common.Lib.DataElement.SH)m_CodeValue.Copy(); 


			to.m_CodingSchemeDesignator = (LorbeRio.Common.Lib.DataElement.SH)m_CodingSchemeDesignator.Copy(); 


			to.m_CodingSchemeVersion = (LorbeRio.Common.Lib.DataElement.SH)m_CodingSchemeVersion.Copy(); 


			to.m_CodeMeaning = (LorbeRio.Common.Lib.DataElement.LO)m_CodeMeaning.Copy(); 


			to.m_ContextIdentifier = (LorbeRio.Common.Lib.DataElement.CS)m_ContextIdentifier.Copy(); 


			to.m_MappingResource = (LorbeRio.Common.Lib.DataElement.CS)m_MappingResource.Copy(); 


			to.m_ContextGroupVersion = (LorbeRio.Common.Lib.DataElement.DT)m_ContextGroupVersion.Copy(); 


			to.m_ContextGroupExtensionFlag = (LorbeRio.Common.Lib.DataElement.CS)m_ContextGroupExtensionFlag.Copy(); 


			to.m_ContextGroupLocalVersion = (LorbeRio.Common.Lib.DataElement.DT)m_ContextGroupLocalVersion.Copy(); 


			to.m_ContextGroupExtensionCreatorUID = (LorbeRio.Common.Lib.DataElement.UI)m_ContextGroupExtensionCreatorUID.Copy(); 

			return to;
		}

		/// <summary>
		/// Returns object, not Item; Collection.CopyTo stores the result in its untyped list, and
		/// the Collection indexer casts it back. The elements that Create builds for the new item
		/// are replaced by CopyTo.
		/// </summary>
		public object Copy()
		{ 
			return CopyTo(new Item());
		}

		#endregion
		#region message summarization

		/// <summary>
		/// Adds elements in field order to a Sequence the caller already has; Write uses it after
		/// AddItem, but any Sequence can be filled this way. Each add passes DupFlag.Replace.
		/// </summary>
		public void DoWrite(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
		{
			// DontSend takes precedence: an element marked DontSend is never written, even when it
			// holds values.
			if(m_CodeValue.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				// ReqEmpty forces the element out with zero values; any other status needs Count >
				// 0. Example: an Optional CodeMeaning on a fresh item is left out, but after
				// Set_CodeMeaning it is written.
				if((m_CodeValue.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_CodeValue.Count > 0))
				{
					outputMsg.Add(m_CodeValue, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace); 
				}
			}


			// The same two checks repeat for each element below, so changing the send rule means
			// editing all ten blocks.
			if(m_CodingSchemeDesignator.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if((m_CodingSchemeDesignator.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_CodingSchemeDesignator.Count > 0))
				{
					outputMsg.Add(m_CodingSchemeDesignator, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace); 
				}
			}


			if(m_CodingSchemeVersion.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if((m_CodingSchemeVersion.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_CodingSchemeVersion.Count > 0))
				{
					outputMsg.Add(m_CodingSchemeVersion, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace); 
				}
			}


			if(m_CodeMeaning.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if((m_CodeMeaning.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_CodeMeaning.Count > 0))
				{
					outputMsg.Add(m_CodeMeaning, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace); 
				}
			}


			if(m_ContextIdentifier.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if((m_ContextIdentifier.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_ContextIdentifier.Count > 0))
				{
					outputMsg.Add(m_ContextIdentifier, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace); 
				}
			}


			if(m_MappingResource.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if((m_MappingResource.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_MappingResource.Count > 0))
				{
					outputMsg.Add(m_MappingResource, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace); 
				}
			}


			if(m_ContextGroupVersion.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if((m_ContextGroupVersion.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_ContextGroupVersion.Count > 0))
				{
					outputMsg.Add(m_ContextGroupVersion, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace); 
				}
			}


			if(m_ContextGroupExtensionFlag.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if((m_ContextGroupExtensionFlag.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_ContextGroupExtensionFlag.Count > 0))
				{
					outputMsg.Add(m_ContextGroupExtensionFlag, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace); 
				}
			}


			if(m_ContextGroupLocalVersion.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if((m_ContextGroupLocalVersion.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_ContextGroupLocalVersion.Count > 0))
				{
					outputMsg.Add(m_ContextGroupLocalVersion, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace); 
				}
			}


			if(m_ContextGroupExtensionCreatorUID.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if((m_ContextGroupExtensionCreatorUID.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_ContextGroupExtensionCreatorUID.Count > 0))
				{
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace); 
				}
			}
		}

		/// <summary>
		/// Dispatches on the element number alone, because Read routes only group 0x0008 here. Each
		/// case passes ItemBase.SetDataElement the field by ref together with the one element class
		/// accepted for it. Elements with other numbers match no case and are ignored.
		/// </summary>
		private void ReadGroup0008(LorbeRio.Common.Lib.DataElement.Group group)
		{
			foreach(LorbeRio.Common.Lib.DataElement.DataElementBase de in group)
			{
				ushort nElement = de.Tag.Element;
				switch(nElement)
				{
					case 0x0100:
					{
						// One-entry array naming the class that Create uses for this field; the
						// two must stay in step when an element's type changes.
						System.Type[] types = new System.Type[1] { typeof(LorbeRio.Common.Lib.DataElement.SH) };
						SetDataElement(ref m_CodeValue, de, types); 
						break;
					}

					case 0x0102:
					{
						System.Type[] types = new System.Type[1] { typeof(LorbeRio.Common.Lib.DataElement.SH) };
						SetDataElement(ref m_CodingSchemeDesignator, de, types); 
						break;
					}

					case 0x0103:
					{
						System.Type[] types = new System.Type[1] { typeof(LorbeRio.Common.Lib.DataElement.SH) };
						SetDataElement(ref m_CodingSchemeVersion, de, types); 
						break;
					}

					case 0x0104:
					{
						System.Type[] types = new System.Type[1] { typeof(LorbeRio.Common.Lib.DataElement.LO) };
						SetDataElement(ref m_CodeMeaning, de, types); 
						break;
					}

					case 0x010F:
					{
						System.Type[] types = new System.Type[1] { typeof(LorbeRio.Common.Lib.DataElement.CS) };
						SetDataElement(ref m_ContextIdentifier, de, types); 
						break;
					}

					case 0x0105:
					{
						System.Type[] types = new System.Type[1] { typeof(LorbeRio.Common.Lib.DataElement.CS) };
						SetDataElement(ref m_MappingResource, de, types); 
						break;
					}

					case 0x0106:
					{
						System.Type[] types = new System.Type[1] { typeof(LorbeRio.Common.Lib.DataElement.DT) };
						SetDataElement(ref m_ContextGroupVersion, de, types); 
						break;
					}

					case 0x010B:
					{
						System.Type[] types = new System.Type[1] { typeof(LorbeRio.Common.Lib.DataElement.CS) };
						SetDataElement(ref m_ContextGroupExtensionFlag, de, types); 
						break;
					}

					case 0x0107:
					{
						System.Type[] types = new System.Type[1] { typeof(LorbeRio.Common.Lib.DataElement.DT) };
						SetDataElement(ref m_ContextGroupLocalVersion, de, types); 
						break;
					}

					case 0x010D:
					{
						System.Type[] types = new System.Type[1] { typeof(LorbeRio.Common.Lib.DataElement.UI) };
						SetDataElement(ref m_ContextGroupExtensionCreatorUID, de, types); 
						break;
					}

				}
			}
			
		}
		/// <summary>
		/// Does not reset fields first: an element missing from inputMsg keeps whatever value it
		/// had, so reading into a used item mixes old and new data. Collection.Read avoids this by
		/// always reading into a new Item.
		/// </summary>
		public void Read(LorbeRio.Common.Lib.DataElement.Sequence inputMsg)
		{
			foreach(LorbeRio.Common.Lib.DataElement.Group group in inputMsg)
			{
				ushort groupNumber = group.GroupNumber;

				// Groups other than 0x0008 match no case and are passed over without error.
				switch(groupNumber)
				{
					case 0x0008:
						ReadGroup0008(group);
						break;
				}
			}
		}

		/// <summary>
		/// Calls ValidateCount on all ten elements in field order; an exception from one element
		/// stops the remaining checks and propagates to the caller, such as Collection.Validate.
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

		

		#endregion
		
		
	}

}
