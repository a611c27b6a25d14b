/*
 * Models one coded entry of a DICOM sequence as Item, which holds ten group-0x0008 data elements,
 * and a list of such entries as Collection. Reading starts in Collection.Read, which turns each
 * item sequence of an SQ into an Item; Item.Read and ReadGroup0008 then route each element to its
 * field by element number. Writing goes the other way: Collection.Write(Sequence) builds an SQ
 * with tag 0x0040100A, each Item.Write adds one item sequence to it, and DoWrite fills that item
 * according to each element's Mandatory setting. Item's fields are created in its constructor, and
 * every other member depends on them existing.
 */
using System;
using System.Collections;
using System.Text;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.IOD;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ReasonForRequestedProcedureCodeSequence
{
	/// <summary>
	/// Item
	/// </summary>
	public class Item : ItemBase
	{
		/// <summary>
		/// Each field holds one data element object whose tag is fixed in Create. The public
		/// getters hand out this object itself, so edits made through a getter change what DoWrite
		/// later emits. CopyTo replaces the object a field points to.
		/// </summary>
		SH m_CodeValue;
		SH m_CodingSchemeDesignator;
		SH m_CodingSchemeVersion;
		LO m_CodeMeaning;
		CS m_ContextIdentifier;
		CS m_MappingResource;
		DT m_ContextGroupVersion;
		CS m_ContextGroupExtensionFlag;
		DT m_ContextGroupLocalVersion;
		UI m_ContextGroupExtensionCreatorUID;


		/// <summary>
		/// Returns the live SH element, not a copy, so a caller can read every value it holds and
		/// not only the first.
		/// </summary>
		public SH CodeValue
		{
			get 
			{
				return m_CodeValue;
			}
		}
		/// <summary>
		/// Leaves exactly one value whatever was there before: Empty clears it, Count is set to 1,
		/// and index 0 gets value. A field holding "A" and "B" ends up holding only value. Every
		/// Set_ method below follows this pattern.
		/// </summary>
		public void Set_CodeValue(String value)
		{
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}
		/// <summary>
		/// Returns only the first value. With Count 0 it returns defaultValue instead, so the
		/// caller cannot tell a missing element from one that was set to defaultValue.
		/// </summary>
		public String GetFirst_CodeValue(String defaultValue)
		{
			if(m_CodeValue.Count == 0)
			{
				return defaultValue; 
			}
			else
			{
				return m_CodeValue[0];
			}
		}
		/// <summary>
		/// For callers that require a value: an element with no values raises ApplicationException
		/// with the message "CodeValue is empty" instead of returning a fallback. Each GetFirst_
		/// pair below follows the same rule, using its own element name.
		/// </summary>
		public String GetFirst_CodeValue()
		{
			if(m_CodeValue.Count == 0)
			{
				throw new ApplicationException("CodeValue is empty");
			}
			return m_CodeValue[0];
		}

		public SH CodingSchemeDesignator
		{
			get 
			{
				return m_CodingSchemeDesignator;
			}
		}
		public void Set_CodingSchemeDesignator(String value)
		{
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}
		public String GetFirst_CodingSchemeDesignator(String defaultValue)
		{
			if(m_CodingSchemeDesignator.Count == 0)
			{
				return defaultValue; 
			}
			else
			{
				return m_CodingSchemeDesignator[0];
			}
		}
		public String GetFirst_CodingSchemeDesignator()
		{
			if(m_CodingSchemeDesignator.Count == 0)
			{
				throw new ApplicationException("CodingSchemeDesignator is empty");
			}
			return m_CodingSchemeDesignator[0];
		}

		public SH CodingSchemeVersion
		{
			get 
			{
				return m_CodingSchemeVersion;
			}
		}
		public void Set_CodingSchemeVersion(String value)
		{
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}
		public String GetFirst_CodingSchemeVersion(String defaultValue)
		{
			if(m_CodingSchemeVersion.Count == 0)
			{
				return defaultValue; 
			}
			else
			{
				return m_CodingSchemeVersion[0];
			}
		}
		public String GetFirst_CodingSchemeVersion()
		{
			if(m_CodingSchemeVersion.Count == 0)
			{
				throw new ApplicationException("CodingSchemeVersion is empty");
			}
			return m_CodingSchemeVersion[0];
		}

		public LO CodeMeaning
		{
			get 
			{
				return m_CodeMeaning;
			}
		}
		public void Set_CodeMeaning(String value)
		{
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}
		public String GetFirst_CodeMeaning(String defaultValue)
		{
			if(m_CodeMeaning.Count == 0)
			{
				return defaultValue; 
			}
			else
			{
				return m_CodeMeaning[0];
			}
		}
		public String GetFirst_CodeMeaning()
		{
			if(m_CodeMeaning.Count == 0)
			{
				throw new ApplicationException("CodeMeaning is empty");
			}
			return m_CodeMeaning[0];
		}

		public CS ContextIdentifier
		{
			get 
			{
				return m_ContextIdentifier;
			}
		}
		public void Set_ContextIdentifier(String value)
		{
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}
		public String GetFirst_ContextIdentifier(String defaultValue)
		{
			if(m_ContextIdentifier.Count == 0)
			{
				return defaultValue; 
			}
			else
			{
				return m_ContextIdentifier[0];
			}
		}
		public String GetFirst_ContextIdentifier()
		{
			if(m_ContextIdentifier.Count == 0)
			{
				throw new ApplicationException("ContextIdentifier is empty");
			}
			return m_ContextIdentifier[0];
		}

		public CS MappingResource
		{
			get 
			{
				return m_MappingResource;
			}
		}
		public void Set_MappingResource(String value)
		{
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}
		public String GetFirst_MappingResource(String defaultValue)
		{
			if(m_MappingResource.Count == 0)
			{
				return defaultValue; 
			}
			else
			{
				return m_MappingResource[0];
			}
		}
		public String GetFirst_MappingResource()
		{
			if(m_MappingResource.Count == 0)
			{
				throw new ApplicationException("MappingResource is empty");
			}
			return m_MappingResource[0];
		}

		public DT ContextGroupVersion
		{
			get 
			{
				return m_ContextGroupVersion;
			}
		}
		/// <summary>
		/// Uses the same single-value replacement as the string setters, but the value is a
		/// DicomDateTime because the element is DT.
		/// </summary>
		public void Set_ContextGroupVersion(DicomDateTime value)
		{
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}
		/// <summary>
		/// Returns a DicomDateTime, and passes defaultValue straight back when the DT element holds
		/// no values.
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
		{
			if(m_ContextGroupVersion.Count == 0)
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
			if(m_ContextGroupVersion.Count == 0)
			{
				throw new ApplicationException("ContextGroupVersion is empty");
			}
			return m_ContextGroupVersion[0];
		}

		public CS ContextGroupExtensionFlag
		{
			get 
			{
				return m_ContextGroupExtensionFlag;
			}
		}
		public void Set_ContextGroupExtensionFlag(String value)
		{
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}
		public String GetFirst_ContextGroupExtensionFlag(String defaultValue)
		{
			if(m_ContextGroupExtensionFlag.Count == 0)
			{
				return defaultValue; 
			}
			else
			{
				return m_ContextGroupExtensionFlag[0];
			}
		}
		public String GetFirst_ContextGroupExtensionFlag()
		{
			if(m_ContextGroupExtensionFlag.Count == 0)
			{
				throw new ApplicationException("ContextGroupExtensionFlag is empty");
			}
			return m_ContextGroupExtensionFlag[0];
		}

		public DT ContextGroupLocalVersion
		{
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
			if(m_ContextGroupLocalVersion.Count == 0)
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
			if(m_ContextGroupLocalVersion.Count == 0)
			{
				throw new ApplicationException("ContextGroupLocalVersion is empty");
			}
			return m_ContextGroupLocalVersion[0];
		}

		public UI ContextGroupExtensionCreatorUID
		{
			get 
			{
				return m_ContextGroupExtensionCreatorUID;
			}
		}
		public void Set_ContextGroupExtensionCreatorUID(String value)
		{
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}
		public String GetFirst_ContextGroupExtensionCreatorUID(String defaultValue)
		{
			if(m_ContextGroupExtensionCreatorUID.Count == 0)
			{
				return defaultValue; 
			}
			else
			{
				return m_ContextGroupExtensionCreatorUID[0];
			}
		}
		public String GetFirst_ContextGroupExtensionCreatorUID()
		{
			if(m_ContextGroupExtensionCreatorUID.Count == 0)
			{
				throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");
			}
			return m_ContextGroupExtensionCreatorUID[0];
		}


		/// <summary>
		/// Create must run here. Every other member dereferences the ten fields, which stay null
		/// until Create assigns them, so without it they would throw NullReferenceException.
		/// </summary>
		public Item()
		{
			Create();
		}

		/// <summary>
		/// Builds each element with its tag: group 0x0008 in the high 16 bits and the element
		/// number in the low 16, matching the cases in ReadGroup0008. Each element is marked
		/// Optional, and under Optional DoWrite sends an element only when it has at least one
		/// value.
		/// </summary>
		private void Create()
		{
			m_CodeValue = new SH((DicomTag)0x00080100);
			m_CodeValue.Mandatory = Mandatories.Optional;
	 
			m_CodingSchemeDesignator = new SH((DicomTag)0x00080102);
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
	 
			m_CodingSchemeVersion = new SH((DicomTag)0x00080103);
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
	 
			m_CodeMeaning = new LO((DicomTag)0x00080104);
			m_CodeMeaning.Mandatory = Mandatories.Optional;
	 
			m_ContextIdentifier = new CS((DicomTag)0x0008010F);
			m_ContextIdentifier.Mandatory = Mandatories.Optional;
	 
			m_MappingResource = new CS((DicomTag)0x00080105);
			m_MappingResource.Mandatory = Mandatories.Optional;
	 
			m_ContextGroupVersion = new DT((DicomTag)0x00080106);
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;
	 
			m_ContextGroupExtensionFlag = new CS((DicomTag)0x0008010B);
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
	 
			m_ContextGroupLocalVersion = new DT((DicomTag)0x00080107);
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
	 
			m_ContextGroupExtensionCreatorUID = new UI((DicomTag)0x0008010D);
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
	 
		} // Create()


		//----------------------------------
		public void Write(SQ outputSq)
		//----------------------------------
		{
			// AddItem gives a fresh item sequence inside outputSq, so each call appends one more
			// item. DoWrite then fills only that item.
			Sequence singleItemSequence = outputSq.AddItem();
			DoWrite(singleItemSequence);
		} // Write()

		public string Dump(string margin)
		{
			string result = "Unimplemented";
			return result;

		} // Dump()

		/// <summary>
		/// Replaces each field of to with the result of Copy() on this item's element, so to no
		/// longer refers to its former element objects. It returns to so that Copy can hand it
		/// straight back.
		/// </summary>
		public Item CopyTo(Item to) 
		{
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
			return to;
		} // CopyTo()

		/// <summary>
		/// Returns Object, so callers need a cast to Item. The freshly created fields of the new
		/// Item are overwritten by CopyTo.
		/// </summary>
		public Object Copy()
		{
			Item copyValue = new Item();
			return CopyTo(copyValue);
		}
		//---------------------------------------------------
		public void DoWrite(Sequence outputMsg)
		//---------------------------------------------------
		{
			// For each element: DontSend suppresses it entirely, ReqEmpty writes it even with zero
			// values, and any other setting writes it only when Count > 0. For example, CodeValue
			// left Optional with no values is skipped, but marked ReqEmpty it is added while still
			// empty.
			if(m_CodeValue.Mandatory != Mandatories.DontSend)
			{
				if((m_CodeValue.Mandatory == Mandatories.ReqEmpty) || (m_CodeValue.Count > 0))
				{
					outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
				}
			}
	 

			if(m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
			{
				if((m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeDesignator.Count > 0))
				{
					outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
				}
			}
	 

			if(m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
			{
				if((m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeVersion.Count > 0))
				{
					outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
				}
			}
	 

			if(m_CodeMeaning.Mandatory != Mandatories.DontSend)
			{
				if((m_CodeMeaning.Mandatory == Mandatories.ReqEmpty) || (m_CodeMeaning.Count > 0))
				{
					outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
				}
			}
	 

			if(m_ContextIdentifier.Mandatory != Mandatories.DontSend)
			{
				if((m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty) || (m_ContextIdentifier.Count > 0))
				{
					outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
				}
			}
	 

			if(m_MappingResource.Mandatory != Mandatories.DontSend)
			{
				if((m_MappingResource.Mandatory == Mandatories.ReqEmpty) || (m_MappingResource.Count > 0))
				{
					outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
				}
			}
	 

			if(m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
			{
				if((m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupVersion.Count > 0))
				{
					outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
				}
			}
	 

			if(m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
			{
				if((m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupExtensionFlag.Count > 0))
				{
					outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
				}
			}
	 

			if(m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
			{
				if((m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupLocalVersion.Count > 0))
				{
					outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
				}
			}
	 

			if(m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
			{
				if((m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupExtensionCreatorUID.Count > 0))
				{
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
				}
			}
	 

		} // DoWrite()
		/// <summary>
		/// Only groups numbered 0x0008 reach here from Read. Each element is matched on its element
		/// number alone, and numbers not listed in the switch are ignored. SetDataElement receives
		/// the field by ref together with the single type that field must have.
		/// </summary>
		private void ReadGroup0008(Group group)
		{
			// Loop through all the DataElements, mapping them to the appropriate fields
			foreach(DataElementBase de in group)
			{
				switch(de.Tag.Element)
				{
					case 0x0100 : SetDataElement(ref m_CodeValue, de, new System.Type[] { typeof(SH) }); break;
					case 0x0102 : SetDataElement(ref m_CodingSchemeDesignator, de, new System.Type[] { typeof(SH) }); break;
					case 0x0103 : SetDataElement(ref m_CodingSchemeVersion, de, new System.Type[] { typeof(SH) }); break;
					case 0x0104 : SetDataElement(ref m_CodeMeaning, de, new System.Type[] { typeof(LO) }); break;
					case 0x010F : SetDataElement(ref m_ContextIdentifier, de, new System.Type[] { typeof(CS) }); break;
					case 0x0105 : SetDataElement(ref m_MappingResource, de, new System.Type[] { typeof(CS) }); break;
					case 0x0106 : SetDataElement(ref m_ContextGroupVersion, de, new System.Type[] { typeof(DT) }); break;
					case 0x010B : SetDataElement(ref m_ContextGroupExtensionFlag, de, new System.Type[] { typeof(CS) }); break;
					case 0x0107 : SetDataElement(ref m_ContextGroupLocalVersion, de, new System.Type[] { typeof(DT) }); break;
					case 0x010D : SetDataElement(ref m_ContextGroupExtensionCreatorUID, de, new System.Type[] { typeof(UI) }); break;
				} // switch
			} // foreach
		} // ReadGroup0008()
		//---------------------------------------
		public void Read(DataElement.Sequence inputMsg)
		//---------------------------------------
		{
			// Groups other than 0x0008 are skipped, so their elements in the input are not kept
			// anywhere on this Item.
			foreach(Group group in inputMsg)
			{
				switch(group.GroupNumber)
				{
					case 0x0008 : ReadGroup0008(group); break;
				} // switch
			}
		} // Read()
		//---------------------------------------
		public void Validate()
		//---------------------------------------
		{
			// ValidateCount each DE
			m_CodeValue.ValidateCount();
			// If any ValidateCount call throws, none of the elements after it are checked. What
			// counts as a failure is decided by each element's own ValidateCount.
			m_CodingSchemeDesignator.ValidateCount();
			m_CodingSchemeVersion.ValidateCount();
			m_CodeMeaning.ValidateCount();
			m_ContextIdentifier.ValidateCount();
			m_MappingResource.ValidateCount();
			m_ContextGroupVersion.ValidateCount();
			m_ContextGroupExtensionFlag.ValidateCount();
			m_ContextGroupLocalVersion.ValidateCount();
			m_ContextGroupExtensionCreatorUID.ValidateCount();
		} // Validate()

	} // class Item

	/// <summary>
	/// Item collection
	/// </summary>
	public class Collection
	{
		/// <summary>
		/// Holds Item objects in insertion order. ArrayList is untyped, so the indexer casts
		/// entries back to Item.
		/// </summary>
		ArrayList m_Items = new ArrayList();

		/// <summary>
		/// Stored and returned only through the Mandatory property. Nothing else in Collection
		/// reads it, so Write adds the sequence whatever this is set to.
		/// </summary>
		Mandatories m_Mandatory = Mandatories.Unspecified;


		//---------------------------------------------------
		public Item this[int index]
		//---------------------------------------------------
		{
			get 
			{
				// Valid indices are 0 to Count - 1. Outside that range,
				// ArgumentOutOfRangeException carries the index and a message; for example, index
				// 3 with 3 items reports that element #3 does not exist.
				if((index < 0) || (index >= m_Items.Count))
				{
					String errorMessage = string.Format("Sequence ReasonForRequestedProcedureCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", (int)index, errorMessage);
				}
				return (Item)m_Items[index];
			}
			set 
			{
				// The setter only replaces an existing slot and cannot grow the list, so new items
				// must go through Append.
				if((index < 0) || (index >= m_Items.Count))
				{
					String errorMessage = string.Format("Sequence ReasonForRequestedProcedureCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", (int)index, errorMessage);
				}
				m_Items[index] = value;
			}
		} // this[]

		//---------------------------------------------------
		public Mandatories Mandatory
		//---------------------------------------------------
		{
			get
			{
				return(m_Mandatory);
			}
			set
			{
				m_Mandatory = value;
			}
		} // Mandatory

		//-----------------------------------
		public Item Append()
		//-----------------------------------
		{
			Item newSequenceItem = new Item();
			// Creates an Item whose elements are all Optional and empty, adds it, and returns it
			// so the caller can fill it in place.
			return Append(newSequenceItem);
		} // Append()

		//-----------------------------------
		public Item Append(Item value)
		//-----------------------------------
		{
			// Stores the given reference itself, so later changes to value show up in the
			// collection. The same Item can also be appended twice.
			m_Items.Add(value);
			return value;
		} // Append

		//--------------------------------
		public int Count	
		//--------------------------------
		{
			get
			{
				return(m_Items.Count);	
			}
		} // Count

		public string Dump(string margin)
		{
			try
			{
				StringBuilder dump = new StringBuilder();
				// With margin "", the output starts with this name line. Then, for the first item,
				// comes "  Item 0" on its own line, followed by "  " and that item's Dump called
				// with margin "    ".
				dump.Append(margin + "ReasonForRequestedProcedureCodeSequence\r\n");
				int itemNumber = 0;
				foreach(Item item in m_Items)
				{
					dump.Append(margin + "  Item " + itemNumber.ToString() + "\r\n");
					itemNumber++;
					dump.Append(margin + "  " + item.Dump(margin + "    "));
				} // foreach
				return(dump.ToString());
			}
			catch(Exception Error)
			{
				// Any exception while building the text is logged when the Error level is enabled,
				// and a fixed marker string is returned instead of rethrowing.
				if(LogInfo.Subsystem.CheckLevel(LogLevel.Error)) LogMsg.Error(LogInfo.Subsystem, Error);
				return "*** Dump Error ***";

			}
		} // Dump()

		//---------------------------------------
		public void Validate()
		//---------------------------------------
		{
			int nrItems = m_Items.Count;
			for(int ii = 0; ii < nrItems; ii++)
			{
				// Goes through the indexer, so each index is bounds-checked again. Items are
				// validated in list order, and the first exception stops the rest.
				this[ii].Validate();
			} // for(ii)
		} // Validate()

		//---------------------------------------------------
		public void Read(SQ inputSq)
		//---------------------------------------------------
		{
			Item newSeqItem;
			// Each entry of inputSq is one item sequence and becomes a new Item. Items are
			// appended after any already held, so call Clear first to replace the list rather than
			// add to it.
			foreach(Sequence singleItemSq in inputSq)
			{
				newSeqItem = new Item();
				newSeqItem.Read(singleItemSq);
				m_Items.Add(newSeqItem);
			}
		} // Read()
	
		//---------------------------------------------------
		public void Write(SQ outputSq)
		//---------------------------------------------------
		{
			foreach(Item item in m_Items)
			{
				// Writes items in list order, and each Item.Write adds its own item sequence to
				// outputSq.
				item.Write(outputSq);
			} // foreach
		} // Write()

		//---------------------------------------------------
		public void Write(Sequence outputMsg)
		//---------------------------------------------------
		{
			// Create a new ReasonForRequestedProcedureCodeSequence sequence data element
			SQ theSq = new SQ((DicomTag)0x0040100A);
			// The SQ is added to outputMsg even when the collection is empty, giving a sequence
			// element with no items.
			Write(theSq);
			outputMsg.Add(theSq, Sequence.DupFlag.Replace);
		} // Write()

		public Collection CopyTo(Collection to) 
		{
			foreach(Item item in m_Items)
			{
				// Adds copies after whatever to already holds rather than replacing its items.
				to.m_Items.Add(item.Copy());
			}
			return to;
		} // CopyTo()

		public Collection Copy()
		{
			return CopyTo(new Collection());
		}
		public void Clear()
		{
			m_Items.Clear();
		}

		//-----------------------------------------------------------
		public Enumerator GetEnumerator()
		//-----------------------------------------------------------
		{
			// Returning an Enumerator that has MoveNext and Current lets foreach iterate a
			// Collection by C#'s pattern rule, without IEnumerable.
			return new Enumerator(this);
		} // GetEnumerator

		//***************************************************************
		public class Enumerator
		//***************************************************************
		{
			int nIndex;
			Collection	m_Collection;
			//------------------------------------------------------------
			public Enumerator(Collection collection)
			//------------------------------------------------------------
			{
				m_Collection = collection; 
				// Starts before the first item so that the first MoveNext moves to index 0.
				// Reading Current before that reaches the indexer with -1, which throws.
				nIndex	 = -1;
			} // Constructor
			//------------------------------------------------------------
			public bool MoveNext()
			//------------------------------------------------------------
			{
				nIndex++;
				// Count is read on every call, so items appended during iteration are visited too.
				return(nIndex < m_Collection.Count);
			} // MoveNext

			//--------------------------------
			public Item Current	
			//--------------------------------
			{
				get
				{
					return(m_Collection[nIndex]);	
				}
			} // Current
		} // class Enumerator

	} // class Collection

} // namespace
