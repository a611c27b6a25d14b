/*
 * Holds one coded entry made of ten optional data elements, and a list of such entries that maps
 * to and from a VerifyingObserverIdentificationCodeSequence. Reading goes from Collection.Read,
 * which builds one Item per Sequence in the input SQ, to Item.Read, which dispatches group 0x0008
 * elements by element number into the matching fields. Writing goes the other way:
 * Collection.Write builds a new SQ and asks each Item to add its own item and fill it through
 * DoWrite. Each element's Mandatory value, set to Optional in Create, decides whether it is
 * written. Copying uses each element's Copy method.
 */
#region Using directives

using System;
using System.Collections;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;


#endregion

namespace
	LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.VerifyingObserverSequence.VerifyingObserverIdentificationCodeSequence {
	//==============================================================================

	public class Item : ItemBase 
  {
		/// <summary>
		/// One field per attribute of the item, all created in Create from the constructor. The
		/// typed properties return these objects directly, so a caller can change them in place,
		/// and Read can replace them.
		/// </summary>
		private SH m_CodeValue;
		private SH m_CodingSchemeDesignator;
		private SH m_CodingSchemeVersion;
		private LO m_CodeMeaning;
		private CS m_ContextIdentifier;
		private CS m_MappingResource;
		private DT m_ContextGroupVersion;
		private CS m_ContextGroupExtensionFlag;
		private DT m_ContextGroupLocalVersion;
		private UI m_ContextGroupExtensionCreatorUID;

		public SH CodeValue {
			get 
      {
				return m_CodeValue;
			}
		}
    /// <summary>
    /// Empties the element, sets it to one slot and stores the value there. The element then always
    /// holds exactly this single value, and GetFirst_CodeValue returns it.
    /// </summary>
    public void Set_CodeValue(string value) 
    {
      m_CodeValue.Empty();
      m_CodeValue.Count = 1;
      m_CodeValue[0] = value;
    }
    /// <summary>
    /// Returns the default instead of throwing when the element holds no values. For example, an
    /// item read from a message without this attribute gives back defaultValue.
    /// </summary>
    public string GetFirst_CodeValue(string defaultValue) 
    {
      if (m_CodeValue.Count == 0)
      {
        return defaultValue;
      }
      return m_CodeValue[0];
    }
		/// <summary>
		/// This is the strict form of the getter above. It throws ApplicationException when the
		/// element is empty, so callers that expect the value to be present fail at once instead of
		/// going on with a default.
		/// </summary>
		public string GetFirst_CodeValue() 
    {
      if (m_CodeValue.Count == 0)
      {
        throw new System.ApplicationException("CodeValue is empty");
      }
      return m_CodeValue[0];
		}

		public SH CodingSchemeDesignator {
			get 
      {
				return m_CodingSchemeDesignator;
			}
		}
    public void Set_CodingSchemeDesignator(string value) 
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
      return m_CodingSchemeDesignator[0];
    }
		public string GetFirst_CodingSchemeDesignator() 
    {
      if (m_CodingSchemeDesignator.Count == 0)
      {
        throw new System.ApplicationException("CodingSchemeDesignator is empty");
      }
      return m_CodingSchemeDesignator[0];
		}

		public SH CodingSchemeVersion {
			get 
      {
				return m_CodingSchemeVersion;
			}
		}
    public void Set_CodingSchemeVersion(string value) 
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
      return m_CodingSchemeVersion[0];
    }
		public string GetFirst_CodingSchemeVersion() 
    {
      if (m_CodingSchemeVersion.Count == 0)
      {
        throw new System.ApplicationException("CodingSchemeVersion is empty");
      }
      return m_CodingSchemeVersion[0];
		}

		public LO CodeMeaning {
			get 
      {
				return m_CodeMeaning;
			}
		}
    public void Set_CodeMeaning(string value) 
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
      return m_CodeMeaning[0];
    }
		public string GetFirst_CodeMeaning() 
    {
      if (m_CodeMeaning.Count == 0)
      {
        throw new System.ApplicationException("CodeMeaning is empty");
      }
      return m_CodeMeaning[0];
		}

		public CS ContextIdentifier {
			get 
      {
				return m_ContextIdentifier;
			}
		}
    public void Set_ContextIdentifier(string value) 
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
      return m_ContextIdentifier[0];
    }
		public string GetFirst_ContextIdentifier() 
    {
      if (m_ContextIdentifier.Count == 0)
      {
        throw new System.ApplicationException("ContextIdentifier is empty");
      }
      return m_ContextIdentifier[0];
		}

		public CS MappingResource {
			get 
      {
				return m_MappingResource;
			}
		}
    public void Set_MappingResource(string value) 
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
      return m_MappingResource[0];
    }
		public string GetFirst_MappingResource() 
    {
      if (m_MappingResource.Count == 0)
      {
        throw new System.ApplicationException("MappingResource is empty");
      }
      return m_MappingResource[0];
		}

		public DT ContextGroupVersion {
			get 
      {
				return m_ContextGroupVersion;
			}
		}
    /// <summary>
    /// Same one-value set pattern as the string setters, but DT elements hold DicomDateTime values
    /// instead of strings.
    /// </summary>
    public void Set_ContextGroupVersion(DicomDateTime value) 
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
      return m_ContextGroupVersion[0];
    }
		public DicomDateTime GetFirst_ContextGroupVersion() 
    {
      if (m_ContextGroupVersion.Count == 0)
      {
        throw new System.ApplicationException("ContextGroupVersion is empty");
      }
      return m_ContextGroupVersion[0];
		}

		public CS ContextGroupExtensionFlag {
			get 
      {
				return m_ContextGroupExtensionFlag;
			}
		}
    public void Set_ContextGroupExtensionFlag(string value) 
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
      return m_ContextGroupExtensionFlag[0];
    }
		public string GetFirst_ContextGroupExtensionFlag() 
    {
      if (m_ContextGroupExtensionFlag.Count == 0)
      {
        throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
      }
      return m_ContextGroupExtensionFlag[0];
		}

		public DT ContextGroupLocalVersion {
			get 
      {
				return m_ContextGroupLocalVersion;
			}
		}
    public void Set_ContextGroupLocalVersion(DicomDateTime value) 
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
      return m_ContextGroupLocalVersion[0];
    }
		public DicomDateTime GetFirst_ContextGroupLocalVersion() 
    {
      if (m_ContextGroupLocalVersion.Count == 0)
      {
        throw new System.ApplicationException("ContextGroupLocalVersion is empty");
      }
      return m_ContextGroupLocalVersion[0];
		}

		public UI ContextGroupExtensionCreatorUID {
			get 
      {
				return m_ContextGroupExtensionCreatorUID;
			}
		}
    public void Set_ContextGroupExtensionCreatorUID(string value) 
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
      return m_ContextGroupExtensionCreatorUID[0];
    }
		public string GetFirst_ContextGroupExtensionCreatorUID() 
    {
      if (m_ContextGroupExtensionCreatorUID.Count == 0)
      {
        throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
      }
      return m_ContextGroupExtensionCreatorUID[0];
		}
		/// <summary>
		/// Every field is created here, so the getters, DoWrite and Validate can use them on a new
		/// Item without null checks.
		/// </summary>
		public Item() 
    {
			Create();
		}
    /// <summary>
    /// Each element is built with its DicomTag and marked Optional. Under DoWrite's rules, that
    /// means an element is written only when it holds at least one value.
    /// </summary>
    private void Create()
    {
				m_CodeValue = new SH(DicomTag.CodeValue);
				m_CodeValue.Mandatory = Mandatories.Optional;
				m_CodingSchemeDesignator = new SH(DicomTag.CodingSchemeDesignator);
				m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
				m_CodingSchemeVersion = new SH(DicomTag.CodingSchemeVersion);
				m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
				m_CodeMeaning = new LO(DicomTag.CodeMeaning);
				m_CodeMeaning.Mandatory = Mandatories.Optional;
				m_ContextIdentifier = new CS(DicomTag.ContextIdentifier);
				m_ContextIdentifier.Mandatory = Mandatories.Optional;
				m_MappingResource = new CS(DicomTag.MappingResource);
				m_MappingResource.Mandatory = Mandatories.Optional;
				m_ContextGroupVersion = new DT(DicomTag.ContextGroupVersion);
				m_ContextGroupVersion.Mandatory = Mandatories.Optional;
				m_ContextGroupExtensionFlag = new CS(DicomTag.ContextGroupExtensionFlag);
				m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
				m_ContextGroupLocalVersion = new DT(DicomTag.ContextGroupLocalVersion);
				m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
				m_ContextGroupExtensionCreatorUID = new UI(DicomTag.ContextGroupExtensionCreatorUID);
				m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
		}
    /// <summary>
    /// Adds a new empty item to the output SQ and fills it. Each call adds another item, so writing
    /// the same Item twice gives two entries in the sequence.
    /// </summary>
    public void Write(SQ outputSq)
    {
      Sequence item = outputSq.AddItem();
      DoWrite(item);
    }
    public string Dump(string margin)
    {
      return "Unimplemented";
    }
    /// <summary>
    /// Replaces every field of the target with the result of this item's element Copy(), cast back
    /// to its own type. Returns the target so that Copy can chain the call.
    /// </summary>
    public Item CopyTo(Item to) 
    {
			to.m_CodeValue = (SH) m_CodeValue.Copy();
			to.m_CodingSchemeDesignator = (SH) m_CodingSchemeDesignator.Copy();
			to.m_CodingSchemeVersion = (SH) m_CodingSchemeVersion.Copy();
			to.m_CodeMeaning = (LO) m_CodeMeaning.Copy();
			to.m_ContextIdentifier = (CS) m_ContextIdentifier.Copy();
			to.m_MappingResource = (CS) m_MappingResource.Copy();
			to.m_ContextGroupVersion = (DT) m_ContextGroupVersion.Copy();
			to.m_ContextGroupExtensionFlag = (CS) m_ContextGroupExtensionFlag.Copy();
			to.m_ContextGroupLocalVersion = (DT) m_ContextGroupLocalVersion.Copy();
			to.m_ContextGroupExtensionCreatorUID = (UI) m_ContextGroupExtensionCreatorUID.Copy();
			return to;
		}
		/// <summary>
		/// Returned as object, so callers such as Collection.CopyTo must cast it back to Item if
		/// they need the type.
		/// </summary>
		public object Copy() 
    {
			return CopyTo(new Item());
		}
    /// <summary>
    /// Applies the same two-step rule to each of the ten elements in declaration order. An element
    /// marked DontSend is never added. Otherwise it is added when it is ReqEmpty, even with no
    /// values, or when it holds at least one value.
    /// </summary>
    public void DoWrite(Sequence outputMsg)
    {
      // Worked cases: Optional with Count 0 is skipped, Optional with Count 1 is added, ReqEmpty
      // with Count 0 is added empty, and DontSend with Count 3 is skipped.
      if (m_CodeValue.Mandatory != Mandatories.DontSend)
      {
			  if (m_CodeValue.Mandatory == Mandatories.ReqEmpty ||
				  m_CodeValue.Count > 0)
			  {
				  outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
			  }
      }
      if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
      {
			  if (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty ||
				  m_CodingSchemeDesignator.Count > 0)
			  {
				  outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
			  }
      }
      if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
      {
			  if (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty ||
				  m_CodingSchemeVersion.Count > 0)
			  {
				  outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
			  }
      }
      if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
      {
			  if (m_CodeMeaning.Mandatory == Mandatories.ReqEmpty ||
				  m_CodeMeaning.Count > 0)
			  {
				  outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
			  }
      }
      if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
      {
			  if (m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty ||
				  m_ContextIdentifier.Count > 0)
			  {
				  outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
			  }
      }
      if (m_MappingResource.Mandatory != Mandatories.DontSend)
      {
			  if (m_MappingResource.Mandatory == Mandatories.ReqEmpty ||
				  m_MappingResource.Count > 0)
			  {
				  outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
			  }
      }
      if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
      {
			  if (m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty ||
				  m_ContextGroupVersion.Count > 0)
			  {
				  outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
			  }
      }
      if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
      {
			  if (m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty ||
				  m_ContextGroupExtensionFlag.Count > 0)
			  {
				  outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
			  }
      }
      if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
      {
			  if (m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty ||
				  m_ContextGroupLocalVersion.Count > 0)
			  {
				  outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
			  }
      }
      if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
      {
			  if (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty ||
				  m_ContextGroupExtensionCreatorUID.Count > 0)
			  {
				  outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
			  }
      }
    
    }
		/// <summary>
		/// Walks every element of group 0x0008 and routes each one by its element number to the
		/// matching field. SetDataElement gets a one-entry list of the value representation type
		/// accepted for that field. Element numbers with no case are ignored.
		/// </summary>
		private void ReadGroup0008(Group group)
    {
			foreach (DataElementBase de in group)
			{
				// Only the element half of the tag is checked here, because Read calls this method
				// only for group 0x0008.
				ushort el = de.Tag.Element;
				switch (el)
				{
					case 0x0100:
			            System.Type[] listtypeCodeValue = new System.Type[] { typeof(SH) };
			            SetDataElement(ref m_CodeValue, de, listtypeCodeValue);
						break;
					case 0x0102:
			            System.Type[] listtypeCodingSchemeDesignator = new System.Type[] { typeof(SH) };
			            SetDataElement(ref m_CodingSchemeDesignator, de, listtypeCodingSchemeDesignator);
						break;
					case 0x0103:
			            System.Type[] listtypeCodingSchemeVersion = new System.Type[] { typeof(SH) };
			            SetDataElement(ref m_CodingSchemeVersion, de, listtypeCodingSchemeVersion);
						break;
					case 0x0104:
			            System.Type[] listtypeCodeMeaning = new System.Type[] { typeof(LO) };
			            SetDataElement(ref m_CodeMeaning, de, listtypeCodeMeaning);
						break;
					case 0x010F:
			            System.Type[] listtypeContextIdentifier = new System.Type[] { typeof(CS) };
			            SetDataElement(ref m_ContextIdentifier, de, listtypeContextIdentifier);
						break;
					case 0x0105:
			            System.Type[] listtypeMappingResource = new System.Type[] { typeof(CS) };
			            SetDataElement(ref m_MappingResource, de, listtypeMappingResource);
						break;
					case 0x0106:
			            System.Type[] listtypeContextGroupVersion = new System.Type[] { typeof(DT) };
			            SetDataElement(ref m_ContextGroupVersion, de, listtypeContextGroupVersion);
						break;
					case 0x010B:
			            System.Type[] listtypeContextGroupExtensionFlag = new System.Type[] { typeof(CS) };
			            SetDataElement(ref m_ContextGroupExtensionFlag, de, listtypeContextGroupExtensionFlag);
						break;
					case 0x0107:
			            System.Type[] listtypeContextGroupLocalVersion = new System.Type[] { typeof(DT) };
			            SetDataElement(ref m_ContextGroupLocalVersion, de, listtypeContextGroupLocalVersion);
						break;
					case 0x010D:
			            System.Type[] listtypeContextGroupExtensionCreatorUID = new System.Type[] { typeof(UI) };
			            SetDataElement(ref m_ContextGroupExtensionCreatorUID, de, listtypeContextGroupExtensionCreatorUID);
						break;
				}
			}
		}

    /// <summary>
    /// Only group 0x0008 is read. Groups with any other number are skipped. Fields whose elements
    /// are missing from the input keep the values they already had, so reading into a used Item
    /// mixes old and new data.
    /// </summary>
    public void Read(Sequence inputMsg)
    {
      foreach (Group group in inputMsg)
      {
        ushort gr = group.GroupNumber;
        switch (gr)
        {
          case 0x0008:
            ReadGroup0008(group);
            break;
        }
      }
    }

		/// <summary>
		/// Runs ValidateCount on each of the ten elements. Any failure comes from those calls, and
		/// this method adds no rules of its own.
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

	//========================================

	public class Collection 
	{
    /// <summary>
    /// Untyped list that stores the items in insertion order. Every accessor casts entries back to
    /// Item.
    /// </summary>
    private ArrayList m_Items = new ArrayList();

		/// <summary>
		/// Gets or replaces an existing entry only. Any index outside 0 to Count-1 throws
		/// ArgumentOutOfRangeException, including an index equal to Count, so new entries must be
		/// added through Append.
		/// </summary>
		public Item this[int index] 
    {
			get 
      {
        if (index < 0 ||
            index >= m_Items.Count)
        {
          string excMsg = string.Format("Sequence VerifyingObserverIdentificationCodeSequence element #{0} does not exist",
            index.ToString());
          throw new System.ArgumentOutOfRangeException("index", index, excMsg); 
        }
        return (Item) m_Items[index];
			}

			set 
      {
        if (index < 0 ||
          index >= m_Items.Count)
        {
          string excMsg = string.Format("Sequence VerifyingObserverIdentificationCodeSequence element #{0} does not exist",
            index.ToString());
          throw new System.ArgumentOutOfRangeException("index", index, excMsg); 
        }

        m_Items[index] = value;
			}
		}
    /// <summary>
    /// Starts as Unspecified and is changed only through the property below.
    /// </summary>
    private Mandatories m_Mandatory = Mandatories.Unspecified;
    public Mandatories Mandatory 
    {
      get 
      {
        return m_Mandatory;
      }

      set 
      {
        m_Mandatory = value;
      }
    }
		/// <summary>
		/// Creates a default Item, whose elements are all empty and Optional, adds it to the end of
		/// the list and returns it so the caller can fill it.
		/// </summary>
		public Item Append() 
    {
			Item item = new Item();
			return Append(item);
		}

		/// <summary>
		/// Adds the given instance without copying it, so later changes to that object show in the
		/// collection. A null value is also accepted into the list.
		/// </summary>
		public Item Append(Item value) 
    {
			m_Items.Add(value);
			return value;
		}

		public int Count 
    {
			get { return m_Items.Count; }
		}
    
    /// <summary>
    /// Builds a text listing with a heading line, then an "Item n" line for each entry, numbered
    /// from 0, followed by that item's own Dump output indented by four more spaces. Any exception
    /// is logged when error logging is on, and a fixed error string is returned instead.
    /// </summary>
    public string Dump(string margin)
    {
      try
      {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        sb.Append(margin + "VerifyingObserverIdentificationCodeSequence\r\n");
        int itemNum = 0;
        foreach (Item item in m_Items)
        {
          sb.Append(margin + "  Item " + itemNum.ToString() + "\r\n");
          itemNum++;
					    sb.Append(margin + "  " + item.Dump(margin + "    "));
        }
        return sb.ToString();
      }
      catch(Exception e)
      {
        // The level check keeps the logger from being called when error logging is turned off.
        if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
        {
          LogMsg.Error(LogInfo.Subsystem, e);
        }
        return "*** Dump Error ***";
      }  
    }
		/// <summary>
		/// Count is taken before the loop and each item is reached through the bounds-checked
		/// indexer. A failing item stops validation of the items after it.
		/// </summary>
		public void Validate() 
		{
			int count = m_Items.Count;

			for (int i = 0; i < count; i++)
			{
				this[i].Validate();
			}
		}
    /// <summary>
    /// Appends one new Item for each Sequence in the SQ, in the SQ's order. Items already in the
    /// list are kept, so call Clear first to replace them rather than add to them.
    /// </summary>
    public void Read(SQ inputSq)
    {
      foreach (Sequence inputMsg in inputSq)
      {
        Item item = new Item();
        item.Read(inputMsg);
        m_Items.Add(item);
      }
    }
    /// <summary>
    /// Writes the items in list order. Each Item.Write adds its own item to the SQ, and an empty
    /// collection adds nothing.
    /// </summary>
    public void Write(SQ outputSq)
    {
      foreach (Item item in m_Items)
      {
        item.Write(outputSq);
      }
    }
    /// <summary>
    /// Wraps the items in a new SQ tagged VerifyingObserverIdentificationCodeSequence. This builds
    /// an SQ element even when the collection holds no items.
    /// </summary>
    public void Write(Sequence outputMsg)
    {
      SQ outputSq = new SQ(DicomTag.VerifyingObserverIdentificationCodeSequence);
      
      Write(outputSq);
      // Adds the SQ only after it has been filled, passing DupFlag.Replace.
      outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
    }

		/// <summary>
		/// Adds a copy of each item to the end of the target's list without clearing it first.
		/// Copying into a collection that holds two items from a source of three leaves five.
		/// </summary>
		public Collection CopyTo(Collection to) 
    {
			foreach (Item item in m_Items)
			{
				// Item.Copy builds a new Item and copies each element into it, so the target gets
				// its own Item objects rather than shared references.
				to.m_Items.Add(item.Copy());
			}
			return to;
		}

		public Collection Copy() 
    {
			return CopyTo(new Collection());
		}

		/// <summary>
		/// Removes all entries. The Mandatory setting is left unchanged.
		/// </summary>
		public void Clear() 
    {
      m_Items.Clear();
    }

    /// <summary>
    /// Lets foreach run over the collection with Item as the element type. It reads Count and the
    /// indexer live, so items appended during the loop are also visited.
    /// </summary>
    public class Enumerator
    {
      private int nIndex;

      private Collection m_Collection;

      public Enumerator(Collection collection)
      {
        m_Collection = collection;
        // Starts before the first entry, so MoveNext must be called before Current. Reading
        // Current at -1 goes through the bounds-checked indexer and throws
        // ArgumentOutOfRangeException.
        nIndex = -1;
      }

      /// <summary>
      /// Moves forward one step and returns true while the new index is below the current Count.
      /// For an empty collection the first call gives index 0 and returns false.
      /// </summary>
      public bool MoveNext()
      {
        nIndex++;
        return (nIndex < m_Collection.Count);
      }

      /// <summary>
      /// Uses the bounds-checked indexer, so reading Current after MoveNext has returned false
      /// throws instead of returning stale data.
      /// </summary>
      public Item Current
      {
        get { return m_Collection[nIndex]; }
      }
    } 

    /// <summary>
    /// Returns a new enumerator on each call, so separate foreach loops each start from the
    /// beginning.
    /// </summary>
    public Enumerator GetEnumerator()
    {
      return new Enumerator(this);
    }
	}
}
