/*
 * Models one DICOM coded-entry sequence as objects: each Item holds ten optional group 0008 data
 * elements, and the Collection keeps an ordered list of Items. Reading goes from Collection.Read
 * over each nested item of an SQ, to Item.Read, which picks out group 0008, to ReadGroup0008,
 * which routes each element by its element number into the matching field. Writing runs the other
 * way: Collection.Write(Sequence) builds a new SQ tagged 0x00080082, each Item adds one nested
 * item through AddItem, and DoWrite puts in each element whose Mandatory flag and value count
 * allow it. Copy builds new Items and Collections from per-element copies, and every Item method
 * relies on the constructor having created all fields.
 */
using System;
using System.Collections;
using System.Text;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib;

namespace LorbeRio.Common.Lib.IOD.Module.ImagingServiceRequestModule.RequestingPhysicianIdentificationSequence.InstitutionCodeSequence
{
	//-------------------------------------------------------------------
	// Sequence Collection: InstitutionCodeSequence
	// Sequence SQ (00080082)
	//-------------------------------------------------------------------
	//<summary>A record of the InstitutionCodeSequence sequence.</summary>	
	public class Item : ItemBase
	{
		//<summary>CodeValue: A Key Value that is unique within the scheme as defined in the Coding S			
		//cheme</summary>
		private SH			m_CodeValue;			//(0008,0100)
		/// <summary>
		/// Gives read access to the stored element; the Set_ and GetFirst_ methods below handle the
		/// common single-value case for it.
		/// </summary>
		public SH CodeValue
		{
			get { return m_CodeValue; }
		}
		/// <summary>
		/// Calls Empty before setting Count to 1 and writing index 0, so the element ends with this
		/// one value whatever it held before; calling it again replaces the value rather than
		/// adding a second one.
		/// </summary>
		public void Set_CodeValue(string value )
		{
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] =  value; 
		}
		/// <summary>
		/// Returns defaultValue when the element holds no values, for example after a Read that met
		/// no (0008,0100) element; otherwise it returns only the first value and ignores any later
		/// ones.
		/// </summary>
		public string GetFirst_CodeValue(string defaultValue)
		{
			if (m_CodeValue.Count == 0) return defaultValue;
			return m_CodeValue[0];
		}
		/// <summary>
		/// Throwing variant: the caller must already know the element has a value, since an empty
		/// element raises ApplicationException naming it.
		/// </summary>
		public string GetFirst_CodeValue()
		{
			if (m_CodeValue.Count == 0) throw new System.ApplicationException("CodeValue is empty");
			return m_CodeValue[0];
		}

		//<summary>CodingSchemeDesignator: Identifies the coding scheme in which the Code Value is defined.</summary>
		private SH			m_CodingSchemeDesignator;			//(0008,0102)
		public SH CodingSchemeDesignator
		{
			get { return m_CodingSchemeDesignator; }
		}
		/// <summary>
		/// Same replace-with-one-value rule as Set_CodeValue, applied to the coding scheme
		/// designator element.
		/// </summary>
		public void Set_CodingSchemeDesignator(string value )
		{
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] =  value; 
		}
		public string GetFirst_CodingSchemeDesignator(string defaultValue)
		{
			if (m_CodingSchemeDesignator.Count == 0) return defaultValue;
			return m_CodingSchemeDesignator[0];
		}
		public string GetFirst_CodingSchemeDesignator()
		{
			if (m_CodingSchemeDesignator.Count == 0) throw new System.ApplicationException("CodingSchemeDesignator is empty");
			return m_CodingSchemeDesignator[0];
		}

		//<summary>CodingSchemeVersion: Identifies the version of the coding scheme.</summary>
		private SH			m_CodingSchemeVersion;			//(0008,0103)
		public SH CodingSchemeVersion
		{
			get { return m_CodingSchemeVersion; }
		}
		public void Set_CodingSchemeVersion(string value )
		{
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] =  value; 
		}
		public string GetFirst_CodingSchemeVersion(string defaultValue)
		{
			if (m_CodingSchemeVersion.Count == 0) return defaultValue;
			return m_CodingSchemeVersion[0];
		}
		public string GetFirst_CodingSchemeVersion()
		{
			if (m_CodingSchemeVersion.Count == 0) throw new System.ApplicationException("CodingSchemeVersion is empty");
			return m_CodingSchemeVersion[0];
		}

		//<summary>CodeMeaning: Meaning of the code in question</summary>
		private LO			m_CodeMeaning;			//(0008,0104)
		public LO CodeMeaning
		{
			get { return m_CodeMeaning; }
		}
		public void Set_CodeMeaning(string value )
		{
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] =  value; 
		}
		public string GetFirst_CodeMeaning(string defaultValue)
		{
			if (m_CodeMeaning.Count == 0) return defaultValue;
			return m_CodeMeaning[0];
		}
		public string GetFirst_CodeMeaning()
		{
			if (m_CodeMeaning.Count == 0) throw new System.ApplicationException("CodeMeaning is empty");
			return m_CodeMeaning[0];
		}

		//<summary>ContextIdentifier: Identifier of the Context Group from which the code was selected.</summary>
		private CS			m_ContextIdentifier;			//(0008,010F)
		/// <summary>
		/// Element 010F is declared here between 0104 and 0105, and Create, DoWrite and
		/// ReadGroup0008 all keep this same field order rather than numeric tag order.
		/// </summary>
		public CS ContextIdentifier
		{
			get { return m_ContextIdentifier; }
		}
		public void Set_ContextIdentifier(string value )
		{
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] =  value; 
		}
		public string GetFirst_ContextIdentifier(string defaultValue)
		{
			if (m_ContextIdentifier.Count == 0) return defaultValue;
			return m_ContextIdentifier[0];
		}
		public string GetFirst_ContextIdentifier()
		{
			if (m_ContextIdentifier.Count == 0) throw new System.ApplicationException("ContextIdentifier is empty");
			return m_ContextIdentifier[0];
		}

		//<summary>MappingResource: Mapping resource that defines the Context Group.</summary>
		private CS			m_MappingResource;			//(0008,0105)
		public CS MappingResource
		{
			get { return m_MappingResource; }
		}
		public void Set_MappingResource(string value )
		{
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] =  value; 
		}
		public string GetFirst_MappingResource(string defaultValue)
		{
			if (m_MappingResource.Count == 0) return defaultValue;
			return m_MappingResource[0];
		}
		public string GetFirst_MappingResource()
		{
			if (m_MappingResource.Count == 0) throw new System.ApplicationException("MappingResource is empty");
			return m_MappingResource[0];
		}

		//<summary>ContextGroupVersion: Identifies the version of the Context Group.</summary>
		private DT			m_ContextGroupVersion;			//(0008,0106)
		/// <summary>
		/// Unlike the string-valued elements above, this DT element is set and read as
		/// DicomDateTime values, so its setter and getters take and return that type.
		/// </summary>
		public DT ContextGroupVersion
		{
			get { return m_ContextGroupVersion; }
		}
		public void Set_ContextGroupVersion(DicomDateTime value )
		{
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] =  value; 
		}
		/// <summary>
		/// Returns defaultValue when no version is stored; a caller that passes its own
		/// DicomDateTime as default can't tell it apart from a stored value afterwards.
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
		{
			if (m_ContextGroupVersion.Count == 0) return defaultValue;
			return m_ContextGroupVersion[0];
		}
		public DicomDateTime GetFirst_ContextGroupVersion()
		{
			if (m_ContextGroupVersion.Count == 0) throw new System.ApplicationException("ContextGroupVersion is empty");
			return m_ContextGroupVersion[0];
		}

		//<summary>ContextGroupExtensionFlag: Indicates whether the Context Group has been extended.</summary>
		private CS			m_ContextGroupExtensionFlag;			//(0008,010B)
		public CS ContextGroupExtensionFlag
		{
			get { return m_ContextGroupExtensionFlag; }
		}
		public void Set_ContextGroupExtensionFlag(string value )
		{
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] =  value; 
		}
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
		{
			if (m_ContextGroupExtensionFlag.Count == 0) return defaultValue;
			return m_ContextGroupExtensionFlag[0];
		}
		public string GetFirst_ContextGroupExtensionFlag()
		{
			if (m_ContextGroupExtensionFlag.Count == 0) throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
			return m_ContextGroupExtensionFlag[0];
		}

		//<summary>ContextGroupLocalVersion: Identifies the local version of an extended Context Group.</summary>
		private DT			m_ContextGroupLocalVersion;			//(0008,0107)
		public DT ContextGroupLocalVersion
		{
			get { return m_ContextGroupLocalVersion; }
		}
		/// <summary>
		/// Same replace-with-one-value rule as the other setters, taking a DicomDateTime like
		/// Set_ContextGroupVersion.
		/// </summary>
		public void Set_ContextGroupLocalVersion(DicomDateTime value )
		{
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] =  value; 
		}
		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
		{
			if (m_ContextGroupLocalVersion.Count == 0) return defaultValue;
			return m_ContextGroupLocalVersion[0];
		}
		public DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if (m_ContextGroupLocalVersion.Count == 0) throw new System.ApplicationException("ContextGroupLocalVersion is empty");
			return m_ContextGroupLocalVersion[0];
		}

		//<summary>ContextGroupExtensionCreatorUID: Uniquely identifies the creator of an extension to a			
		//Context Group.</summary>
		private UI			m_ContextGroupExtensionCreatorUID;			//(0008,010D)
		public UI ContextGroupExtensionCreatorUID
		{
			get { return m_ContextGroupExtensionCreatorUID; }
		}
		/// <summary>
		/// Stores the UID string exactly as given as the single value of the UI element.
		/// </summary>
		public void Set_ContextGroupExtensionCreatorUID(string value )
		{
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] =  value; 
		}
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0) return defaultValue;
			return m_ContextGroupExtensionCreatorUID[0];
		}
		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0) throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
			return m_ContextGroupExtensionCreatorUID[0];
		}


		//----------------------------------------
		// Item constructor:  
		//----------------------------------------
		public Item()
		{
			// Create must run here because every accessor, DoWrite, CopyTo and Validate use the
			// fields without null checks.
			Create();
		}


		//----------------------------------------
		// Create
		//----------------------------------------
		private void Create()
		{
			// Each element is built with its full group and element tag; 0x00080100 is group 0008,
			// element 0100, which ReadGroup0008 matches as case 0x0100.
			m_CodeValue					= new SH(0x00080100);
			// All ten elements start as Optional, so DoWrite sends them only once they hold a
			// value; a caller can set another Mandatory value on the element object, such as
			// ReqEmpty to force sending it empty or DontSend to keep it out.
			m_CodeValue.Mandatory = Mandatories.Optional;
			m_CodingSchemeDesignator					= new SH(0x00080102);
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
			m_CodingSchemeVersion					= new SH(0x00080103);
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
			m_CodeMeaning					= new LO(0x00080104);
			m_CodeMeaning.Mandatory = Mandatories.Optional;
			m_ContextIdentifier					= new CS(0x0008010F);
			m_ContextIdentifier.Mandatory = Mandatories.Optional;
			m_MappingResource					= new CS(0x00080105);
			m_MappingResource.Mandatory = Mandatories.Optional;
			m_ContextGroupVersion					= new DT(0x00080106);
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionFlag					= new CS(0x0008010B);
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
			m_ContextGroupLocalVersion					= new DT(0x00080107);
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionCreatorUID					= new UI(0x0008010D);
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
		}

		//----------------------------------------
		// Write
		//----------------------------------------
		public void Write(SQ outputSq)
		{
			// AddItem makes a new nested item inside outputSq for each call, so writing the same
			// Item twice gives two nested items.
			LorbeRio.Common.Lib.DataElement.Sequence outputMsg = outputSq.AddItem();
			DoWrite(outputMsg);
		}

		//----------------------------------------
		// Dump
		//----------------------------------------
		public string Dump(string margin)
		{
			return "Unimplemented";
		}

		//----------------------------------------
		// CopyTo
		//----------------------------------------
		public Item CopyTo(Item to)
		{
			// Each field of the target is replaced by a Copy of this item's element, cast back to
			// its concrete class; the target's earlier elements are dropped, and the target itself
			// is returned so calls can be chained.
			to.m_CodeValue					= (SH) m_CodeValue.Copy();
			to.m_CodingSchemeDesignator					= (SH) m_CodingSchemeDesignator.Copy();
			to.m_CodingSchemeVersion					= (SH) m_CodingSchemeVersion.Copy();
			to.m_CodeMeaning					= (LO) m_CodeMeaning.Copy();
			to.m_ContextIdentifier					= (CS) m_ContextIdentifier.Copy();
			to.m_MappingResource					= (CS) m_MappingResource.Copy();
			to.m_ContextGroupVersion					= (DT) m_ContextGroupVersion.Copy();
			to.m_ContextGroupExtensionFlag					= (CS) m_ContextGroupExtensionFlag.Copy();
			to.m_ContextGroupLocalVersion					= (DT) m_ContextGroupLocalVersion.Copy();
			to.m_ContextGroupExtensionCreatorUID					= (UI) m_ContextGroupExtensionCreatorUID.Copy();
			return to;
		}
		//----------------------------------------
		// Copy
		//----------------------------------------
		public object Copy()
		{
			// Returns object rather than Item; Collection.CopyTo stores the result in its
			// ArrayList without needing a cast.
			return CopyTo(new Item());
		}

		//----------------------------------------
		// DoWrite
		//----------------------------------------
		public void DoWrite(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
		{
			// Per element, DontSend keeps it out even when it has values, ReqEmpty sends it even
			// with zero values, and any other flag sends it only when Count > 0; for example an
			// Optional element with Count 0 is skipped. Each Add passes DupFlag.Replace as its
			// duplicate policy.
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
		} //End DoWrite


		//----------------------------------------
		// ReadGroup0008
		//----------------------------------------
		private void ReadGroup0008(Group group)
		{
			// Elements are matched on their element number alone because Read has already picked
			// out group 0008; numbers not listed in the switch fall through and are ignored.
			foreach(DataElementBase dataElement in group)
			{
				ushort dataElementNumber = dataElement.Tag.Element;
				switch (dataElementNumber)
				{
				case 0x0100: // Tag=(00080100) V=(SH) 
					{
						// allowedTypes lists the one element class accepted for this tag, and the
						// field is passed by ref, which lets SetDataElement reassign it.
						Type[] allowedTypes = {typeof(SH)};
						SetDataElement(ref m_CodeValue, dataElement, allowedTypes);
							break;
					}
				case 0x0102: // Tag=(00080102) V=(SH) 
					{
						Type[] allowedTypes = {typeof(SH)};
						SetDataElement(ref m_CodingSchemeDesignator, dataElement, allowedTypes);
							break;
					}
				case 0x0103: // Tag=(00080103) V=(SH) 
					{
						Type[] allowedTypes = {typeof(SH)};
						SetDataElement(ref m_CodingSchemeVersion, dataElement, allowedTypes);
							break;
					}
				case 0x0104: // Tag=(00080104) V=(LO) 
					{
						Type[] allowedTypes = {typeof(LO)};
						SetDataElement(ref m_CodeMeaning, dataElement, allowedTypes);
							break;
					}
				case 0x010F: // Tag=(0008010F) V=(CS) 
					{
						Type[] allowedTypes = {typeof(CS)};
						SetDataElement(ref m_ContextIdentifier, dataElement, allowedTypes);
							break;
					}
				case 0x0105: // Tag=(00080105) V=(CS) 
					{
						Type[] allowedTypes = {typeof(CS)};
						SetDataElement(ref m_MappingResource, dataElement, allowedTypes);
							break;
					}
				case 0x0106: // Tag=(00080106) V=(DT) 
					{
						// The DT elements accept only the DT class, just as the string elements
						// accept only their own single class.
						Type[] allowedTypes = {typeof(DT)};
						SetDataElement(ref m_ContextGroupVersion, dataElement, allowedTypes);
							break;
					}
				case 0x010B: // Tag=(0008010B) V=(CS) 
					{
						Type[] allowedTypes = {typeof(CS)};
						SetDataElement(ref m_ContextGroupExtensionFlag, dataElement, allowedTypes);
							break;
					}
				case 0x0107: // Tag=(00080107) V=(DT) 
					{
						Type[] allowedTypes = {typeof(DT)};
						SetDataElement(ref m_ContextGroupLocalVersion, dataElement, allowedTypes);
							break;
					}
				case 0x010D: // Tag=(0008010D) V=(UI) 
					{
						Type[] allowedTypes = {typeof(UI)};
						SetDataElement(ref m_ContextGroupExtensionCreatorUID, dataElement, allowedTypes);
							break;
					}
				}// Switch
			}
		}
		//-------------------------------------------
		// Read
		//-------------------------------------------
		public void Read(LorbeRio.Common.Lib.DataElement.Sequence inputMsg)
		{
			// Only group 0008 is read; other groups in the nested item are skipped without notice.
			// No field is reset first, so elements missing from inputMsg keep what they held, such
			// as the empty ones made by the constructor.
			foreach(LorbeRio.Common.Lib.DataElement.Group group in inputMsg)
			{
				ushort groupNumber = group.GroupNumber;
				switch (groupNumber)
				{
				case 0x0008: // GroupNumber=(0008)
					{
						ReadGroup0008(group);
							break;
					}
				}// Switch
			}
		}


		//----------------------------------------
		// Validate
		//----------------------------------------
		public void Validate()
		{
			// ValidateCount is called on the ten elements in field order, and nothing here catches
			// exceptions, so if one throws, the elements after it go unchecked.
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
	} //--- End class Item
	//--------------
	// Collection
	//--------------
	public class Collection
	{

		//*****************************
		// Attributes
		//*****************************
		private ArrayList m_Items=new ArrayList();
		/// <summary>
		/// Starts as Unspecified and changes only through the Mandatory property.
		/// </summary>
		private Mandatories m_Mandatory = Mandatories.Unspecified;

		//----------------------------------------
		// this[]
		//----------------------------------------
		public Item this[int index]
		{

			get
			{
				// Valid indexes run from 0 to Count - 1; with two items, both -1 and 2 raise
				// ArgumentOutOfRangeException, with the index in the message.
				if ((index < 0) || (index >= m_Items.Count))
				{
					string msg = string.Format("Sequence InstitutionCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, msg);
				}
				// The ArrayList is untyped, so the stored object is cast back to Item on the way
				// out.
				return (Item) m_Items[index];
			} //End index_get


			set
			{
				// The setter can only replace an existing slot; use Append to grow the list.
				if ((index < 0) || (index >= m_Items.Count))
				{
					string msg = string.Format("Sequence InstitutionCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, msg);
				}
				m_Items[index] = value;
			} //End index_set
		
		} //End this[]

		public Mandatories Mandatory
		{
			get
			{
				return m_Mandatory;
			}

			set
			{
				m_Mandatory = value;
			} //End Mandatory_set

		} //End Mandatory


		//----------------------------------------
		// Append
		//----------------------------------------
		public Item Append()
		{
			// Creates an Item whose elements are all empty and Optional and returns it, so the
			// caller can fill it after it is already in the list.
			Item newItem = new Item();
			return Append(newItem);
		}

		//----------------------------------------
		// Append
		//----------------------------------------
		public Item Append(Item value)
		{
			// There is no null or duplicate check, so the same Item appended twice sits in two
			// slots and Write writes it twice.
			m_Items.Add(value);
			return value;
		}

		//----------------------------------------
		// Count
		//----------------------------------------
		public int Count
		{
			get
			{
				return m_Items.Count;
			} //End Count_get
		} //End Count

		//----------------------------------------
		// Dump
		//----------------------------------------
		public string Dump(string margin)
		{
			try
			{
				// The output is a header line, then for each item a line reading "Item n" with a
				// zero-based n, indented two spaces past margin, followed by that item's own Dump
				// text, which is given the margin plus four spaces.
				StringBuilder sbMsg = new StringBuilder();
				sbMsg.Append(margin + "InstitutionCodeSequence\r\n");
				int itemCounter = 0;
				foreach (Item item in m_Items)
				{
					sbMsg.Append(margin + "  Item " + itemCounter.ToString()+ "\r\n");
					itemCounter++;
					sbMsg.Append(margin + "  " + item.Dump(margin + "    "));
				} //End loop
				return sbMsg.ToString();
			}
			catch (Exception ex)
			{
				// Any exception is logged only when the subsystem's Error level is enabled, and is
				// then replaced by a marker string, so Dump itself never throws to its caller.
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				{
					LogMsg.Error(LogInfo.Subsystem, ex);
				}
				return "*** Dump Error ***";
			} //End try
		} //End Dump


		//----------------------------------------
		// Validate
		//----------------------------------------
		public void Validate()
		{
			// The item count is read once into n before the loop, and each item goes through the
			// bounds-checked indexer.
			for (int i=0, n=m_Items.Count; i<n; i++)
			{
				this[i].Validate();
			}
		}


		//----------------------------------------
		// Read
		//----------------------------------------
		public void Read(SQ inputSq)
		{
			// Each nested item of inputSq becomes a new Item added after the existing ones; the
			// list is not cleared first, so reading the same SQ twice doubles its items.
			foreach(LorbeRio.Common.Lib.DataElement.Sequence sequence in inputSq)
			{
				Item item = new Item();
				item.Read(sequence);
				m_Items.Add(item);
			}
		}

		
		//----------------------------------------
		// Write
		//----------------------------------------
		public void Write(SQ outputSq)
		{
			// Items are written in list order, each as its own new nested item of outputSq.
			foreach (Item item in m_Items)
			{
				item.Write(outputSq);
			}
		}

		//----------------------------------------
		// Write
		//----------------------------------------
		public void Write(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
		{
			// A fresh SQ tagged 0x00080082 is built on each call and added with DupFlag.Replace;
			// an empty collection still adds an SQ, with no items in it.
			SQ outputSq = new SQ(0x00080082);
			Write(outputSq);
			outputMsg.Add(outputSq, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
		}

		//----------------------------------------
		// CopyTo
		//----------------------------------------
		public Collection CopyTo(Collection to)
		{
			foreach (Item item in m_Items)
			{
				// Copies are appended to the target's existing items, so copying into a non-empty
				// Collection merges the two lists.
				to.m_Items.Add(item.Copy());
			}
			return to;
		}

		//----------------------------------------
		// Copy
		//----------------------------------------
		public Collection Copy()
		{
			return CopyTo(new Collection());
		}

		//----------------------------------------
		// Clear
		//----------------------------------------
		public void Clear()
		{
			m_Items.Clear();
		}

		//----------------------------------------
		// GetEnumerator
		//----------------------------------------
		public Enumerator GetEnumerator()
		{
			// Returning a class with MoveNext and Current is enough for foreach over a Collection,
			// without implementing IEnumerable.
			return new Enumerator(this);
		}

		//****************************
		// Enumerator
		//****************************
		public class Enumerator
		{
			private int nIndex;
			private Collection m_Collection;
			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				// The index starts at -1 so that the first MoveNext moves to item 0.
				nIndex = -1;
			}

			public bool MoveNext()
			{
				nIndex++;
				// Count is read again on each step, so items appended during the loop are also
				// visited.
				return (nIndex < m_Collection.Count);
			}

			public Item Current
			{
				get
				{
					// Reading Current before the first MoveNext or after it returns false goes
					// through the indexer's bounds check and throws ArgumentOutOfRangeException.
					return m_Collection[nIndex];
				}
			}
		}//End Enumerator
	} //End class Collection
}
