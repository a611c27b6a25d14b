/*
 * Holds one coded concept name as DICOM group 0008 data elements, and moves it between those typed
 * fields and the library's Sequence and SQ message structures. Item owns ten element fields, each
 * created in Create with its tag and an Optional flag. Read sends group 0008 of an incoming
 * Sequence to ReadGroup0008, which matches element numbers to fields, while Write and DoWrite put
 * the non-empty fields back into a new sub-sequence. Collection keeps Items in an ArrayList in
 * order, reads one Item per sub-sequence of an SQ, and writes them all under tag (0040,A043). Copy
 * on either type rebuilds the target from the elements' own Copy results.
 */
using System;
using System.Reflection;
using System.Text;
using System.Collections;

using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence
{
	/// <summary>
	/// One entry of the sequence. Each element field has a read-only property returning the live
	/// element, a Set_ method that stores a single value, and two GetFirst_ readers that differ
	/// only in what they do when the element holds no values.
	/// </summary>
	public class Item : ItemBase
	{
		// ***** Members *******

		//(0008,0100) Code Value
		private SH m_CodeValue;						

		//(0008,0102) Coding Scheme Designator
		private SH m_CodingSchemeDesignator;						

		//(0008,0103) Coding Scheme Version
		private SH m_CodingSchemeVersion;						

		//(0008,0104) Code Meaning
		private LO m_CodeMeaning;						

		//(0008,010f) Context Identifier
		private CS m_ContextIdentifier;						

		//(0008,0105) Mapping Resource
		private CS m_MappingResource;						

		//(0008,0106) Context Group Version
		private DT m_ContextGroupVersion;						

		//(0008,010b) Context Group Extension Flag
		private CS m_ContextGroupExtensionFlag;						

		//(0008,0107) Context Group Local Version
		private DT m_ContextGroupLocalVersion;						

		//(0008,010d) Context Group Extension Creator UID
		private UI m_ContextGroupExtensionCreatorUID;						


		// ***** Access *******

		//(0008,0100) Code Value

		public SH CodeValue
		{
			// The getter returns the field itself, so anything a caller changes on the returned
			// SH, such as its Mandatory flag, acts on this item and on what DoWrite emits.
			get{ return m_CodeValue; }
		}
		public void Set_CodeValue(string value)
		{
			// The element is emptied, sized to one value and then slot 0 is written, so CodeValue
			// ends up holding just the given string whatever it held before. Every Set_ method
			// below uses the same three steps in this order.
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}
		public string GetFirst_CodeValue(string defaultValue)
		{
			// Returns the caller's fallback when no value is stored. For example,
			// GetFirst_CodeValue("x") on a fresh Item gives "x". Only the first value is ever
			// returned, even if a read filled in several.
			if (m_CodeValue.Count == 0) return defaultValue;
			return m_CodeValue[0];
		}
		public string GetFirst_CodeValue()
		{
			// Unlike the overload above, an empty element is treated as an error and raises
			// ApplicationException naming the element.
			if (m_CodeValue.Count == 0)
			{
				throw new System.ApplicationException("CodeValue is empty");
			}
			return m_CodeValue[0];
		}

		//(0008,0102) Coding Scheme Designator

		public SH CodingSchemeDesignator
		{
			get{ return m_CodingSchemeDesignator; }
		}
		public void Set_CodingSchemeDesignator(string value)
		{
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}
		public string GetFirst_CodingSchemeDesignator(string defaultValue)
		{
			if (m_CodingSchemeDesignator.Count == 0) return defaultValue;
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

		//(0008,0103) Coding Scheme Version

		public SH CodingSchemeVersion
		{
			get{ return m_CodingSchemeVersion; }
		}
		public void Set_CodingSchemeVersion(string value)
		{
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}
		public string GetFirst_CodingSchemeVersion(string defaultValue)
		{
			if (m_CodingSchemeVersion.Count == 0) return defaultValue;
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

		//(0008,0104) Code Meaning

		public LO CodeMeaning
		{
			get{ return m_CodeMeaning; }
		}
		public void Set_CodeMeaning(string value)
		{
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}
		public string GetFirst_CodeMeaning(string defaultValue)
		{
			if (m_CodeMeaning.Count == 0) return defaultValue;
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

		//(0008,010f) Context Identifier

		public CS ContextIdentifier
		{
			get{ return m_ContextIdentifier; }
		}
		public void Set_ContextIdentifier(string value)
		{
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}
		public string GetFirst_ContextIdentifier(string defaultValue)
		{
			if (m_ContextIdentifier.Count == 0) return defaultValue;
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

		//(0008,0105) Mapping Resource

		public CS MappingResource
		{
			get{ return m_MappingResource; }
		}
		public void Set_MappingResource(string value)
		{
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}
		public string GetFirst_MappingResource(string defaultValue)
		{
			if (m_MappingResource.Count == 0) return defaultValue;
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

		//(0008,0106) Context Group Version

		public DT ContextGroupVersion
		{
			get{ return m_ContextGroupVersion; }
		}
		/// <summary>
		/// The two DT elements take and return DicomDateTime values instead of strings, but they
		/// follow the same single-value replace pattern as the others.
		/// </summary>
		public void Set_ContextGroupVersion(DicomDateTime value)
		{
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
		{
			if (m_ContextGroupVersion.Count == 0) return defaultValue;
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

		//(0008,010b) Context Group Extension Flag

		public CS ContextGroupExtensionFlag
		{
			get{ return m_ContextGroupExtensionFlag; }
		}
		public void Set_ContextGroupExtensionFlag(string value)
		{
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
		{
			if (m_ContextGroupExtensionFlag.Count == 0) return defaultValue;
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

		//(0008,0107) Context Group Local Version

		public DT ContextGroupLocalVersion
		{
			get{ return m_ContextGroupLocalVersion; }
		}
		public void Set_ContextGroupLocalVersion(DicomDateTime value)
		{
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}
		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
		{
			if (m_ContextGroupLocalVersion.Count == 0) return defaultValue;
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

		//(0008,010d) Context Group Extension Creator UID

		public UI ContextGroupExtensionCreatorUID
		{
			get{ return m_ContextGroupExtensionCreatorUID; }
		}
		public void Set_ContextGroupExtensionCreatorUID(string value)
		{
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0) return defaultValue;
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


		// ***** Boilerplate *******

		//**************************************************************
		public Item()
		{
			// Every element is built here, so no field is null on a new Item and all accessors can
			// be used at once.
			Create();
		}


		//**************************************************************
		private void Create()
		{
			// Each element is constructed with its full 32-bit tag, with the group in the high 16
			// bits and the element number in the low 16. For example, 0x00080100 is (0008,0100).
			// ReadGroup0008 matches on the low part only.
			m_CodeValue = new SH(0x00080100);
			// Because every element starts as Optional, DoWrite emits it only once it holds at
			// least one value. Setting a different Mandatory through the element's property
			// changes that.
			m_CodeValue.Mandatory = Mandatories.Optional;
			m_CodingSchemeDesignator = new SH(0x00080102);
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
			m_CodingSchemeVersion = new SH(0x00080103);
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
			m_CodeMeaning = new LO(0x00080104);
			m_CodeMeaning.Mandatory = Mandatories.Optional;
			m_ContextIdentifier = new CS(0x0008010f);
			m_ContextIdentifier.Mandatory = Mandatories.Optional;
			m_MappingResource = new CS(0x00080105);
			m_MappingResource.Mandatory = Mandatories.Optional;
			m_ContextGroupVersion = new DT(0x00080106);
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionFlag = new CS(0x0008010b);
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
			m_ContextGroupLocalVersion = new DT(0x00080107);
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionCreatorUID = new UI(0x0008010d);
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
		}


		//**************************************************************
		public void DoWrite(Sequence outputMsg)
		{
			// Every element follows the same rule. DontSend suppresses it entirely, ReqEmpty
			// writes it even with zero values, and any other flag writes it only if Count > 0. For
			// example, a fresh Item on which only Set_CodeValue was called writes just
			// (0008,0100).
			if (m_CodeValue.Mandatory != Mandatories.DontSend)
			{
				if ((m_CodeValue.Mandatory == Mandatories.ReqEmpty) || (m_CodeValue.Count > 0))
					outputMsg.Add(m_CodeValue,Sequence.DupFlag.Replace);
			}
			if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
			{
				if ((m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeDesignator.Count > 0))
					outputMsg.Add(m_CodingSchemeDesignator,Sequence.DupFlag.Replace);
			}
			if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
			{
				if ((m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeVersion.Count > 0))
					outputMsg.Add(m_CodingSchemeVersion,Sequence.DupFlag.Replace);
			}
			if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
			{
				if ((m_CodeMeaning.Mandatory == Mandatories.ReqEmpty) || (m_CodeMeaning.Count > 0))
					outputMsg.Add(m_CodeMeaning,Sequence.DupFlag.Replace);
			}
			if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
			{
				if ((m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty) || (m_ContextIdentifier.Count > 0))
					outputMsg.Add(m_ContextIdentifier,Sequence.DupFlag.Replace);
			}
			if (m_MappingResource.Mandatory != Mandatories.DontSend)
			{
				if ((m_MappingResource.Mandatory == Mandatories.ReqEmpty) || (m_MappingResource.Count > 0))
					outputMsg.Add(m_MappingResource,Sequence.DupFlag.Replace);
			}
			if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
			{
				if ((m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupVersion.Count > 0))
					outputMsg.Add(m_ContextGroupVersion,Sequence.DupFlag.Replace);
			}
			if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
			{
				if ((m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupExtensionFlag.Count > 0))
					outputMsg.Add(m_ContextGroupExtensionFlag,Sequence.DupFlag.Replace);
			}
			if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
			{
				if ((m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupLocalVersion.Count > 0))
					outputMsg.Add(m_ContextGroupLocalVersion,Sequence.DupFlag.Replace);
			}
			if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
			{
				if ((m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupExtensionCreatorUID.Count > 0))
					outputMsg.Add(m_ContextGroupExtensionCreatorUID,Sequence.DupFlag.Replace);
			}
		}


		//**************************************************************
		private void ReadGroup0008(Group group)
		{
			//for each item in the group
			foreach (DataElementBase dataElement in group)
			{
				// Only the element half of the tag is examined. Read has already selected group
				// 0008, so 0x0100 here can only mean (0008,0100).
				ushort element = dataElement.Tag.Element;
				switch (element)
				{
					// Each case passes the matching field by reference together with the one
					// element type accepted for it. The ref lets SetDataElement assign a different
					// element object to the field itself.
					case 0x00000100:
						Type[] Types1 = new Type[1] {typeof(SH)};
						SetDataElement(ref m_CodeValue,dataElement,Types1);
						break;

					case 0x00000102:
						Type[] Types2 = new Type[1] {typeof(SH)};
						SetDataElement(ref m_CodingSchemeDesignator,dataElement,Types2);
						break;

					case 0x00000103:
						Type[] Types3 = new Type[1] {typeof(SH)};
						SetDataElement(ref m_CodingSchemeVersion,dataElement,Types3);
						break;

					case 0x00000104:
						Type[] Types4 = new Type[1] {typeof(LO)};
						SetDataElement(ref m_CodeMeaning,dataElement,Types4);
						break;

					case 0x0000010f:
						Type[] Types5 = new Type[1] {typeof(CS)};
						SetDataElement(ref m_ContextIdentifier,dataElement,Types5);
						break;

					case 0x00000105:
						Type[] Types6 = new Type[1] {typeof(CS)};
						SetDataElement(ref m_MappingResource,dataElement,Types6);
						break;

					case 0x00000106:
						Type[] Types7 = new Type[1] {typeof(DT)};
						SetDataElement(ref m_ContextGroupVersion,dataElement,Types7);
						break;

					case 0x0000010b:
						Type[] Types8 = new Type[1] {typeof(CS)};
						SetDataElement(ref m_ContextGroupExtensionFlag,dataElement,Types8);
						break;

					case 0x00000107:
						Type[] Types9 = new Type[1] {typeof(DT)};
						SetDataElement(ref m_ContextGroupLocalVersion,dataElement,Types9);
						break;

					case 0x0000010d:
						Type[] Types10 = new Type[1] {typeof(UI)};
						SetDataElement(ref m_ContextGroupExtensionCreatorUID,dataElement,Types10);
						break;

					// Group 0008 elements that this item does not model are skipped without error.
					default :
					break;
				}
			}
		}


		//**************************************************************
		public void Read(Sequence inputMsg)
		{
			// Groups are visited in the order the Sequence enumerates them. Any group other than
			// 0008 is ignored, so tags outside it never reach the fields.
			foreach (Group group in inputMsg)
			{
				switch(group.GroupNumber)
				{
					case 0x0008 : ReadGroup0008(group);break;

					default: break;


				}
			}
		}


		//**************************************************************
		public void Validate()
		{
			//Validate Group  (0008,####)
			m_CodeValue.ValidateCount();
			// Each element checks its own value count. The checks run in field order and the
			// method returns nothing, so it reports nothing of its own beyond what ValidateCount
			// does.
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


		//**************************************************************
		public void Write(SQ outputSq)
		{
			// Each call asks the SQ for a new sub-sequence and fills it through DoWrite. This is
			// how Collection.Write places every Item as its own entry; writing the same Item twice
			// gives two entries.
			Sequence subSequence = outputSq.AddItem();
			DoWrite(subSequence);
		}


		//**************************************************************
		public string Dump(string margin)
		{
			return "Unimplemented";
		}


		//**************************************************************
		public Item CopyTo(Item to)
		{
			// Each field of the target is replaced by the result of the matching element's Copy,
			// cast back to its concrete type. The target's previous element objects, together with
			// their Mandatory settings, are dropped.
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


		//**************************************************************
		public object Copy()
		{
			// The elements created for the new Item are all overwritten by CopyTo, so the result
			// carries this item's copied elements. The return type is object, so callers cast it
			// to Item.
			return CopyTo(new Item());
		}

	}

	/// <summary>
	/// An ordered list of Items backed by an ArrayList. The indexer, Append and Read add or reach
	/// items, and Write, Dump, Validate and Copy walk them in list order.
	/// </summary>
	public class Collection
	{

		//***************************************************************************
		public class Enumerator{
			/// <summary>
			/// The position starts before the first item because MoveNext advances first and then
			/// reports whether the new position is still inside the collection.
			/// </summary>
			private int nIndex;
			private Collection m_Collection;

			public Enumerator(Collection collection)
			{
				m_Collection  = collection;
				nIndex = -1;
			}
			public bool MoveNext()
			{
				
				nIndex++;
				// With two items, successive calls return true, true, false as nIndex goes 0, 1,
				// 2. Count is read on every call, so items appended during enumeration are also
				// visited.
				return (nIndex < m_Collection.Count);

			}
			public Item Current
			{
			
				// Reads through the collection's indexer, so its range check also applies here.
				get { return m_Collection[nIndex]; }
			}
		}

		//***************************************************************************
		public Item this[int index]
		{
			
			get
			{ 
				// Both accessors accept only 0 to Count-1. The setter cannot grow the list, so new
				// items must come in through Append or Read.
				if (index < 0 || index >= m_Items.Count)
				{
					string msg = string.Format("Sequence ConceptNameCodeSequence element #{0} does not exist",index.ToString());
					throw new System.ArgumentOutOfRangeException("index",index, msg);
				}

				// The cast is needed because ArrayList stores object. Every path in this class
				// that adds to the list stores an Item.
				return (Item) m_Items[index];
			}
		
			set 
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string msg = string.Format("Sequence ConceptNameCodeSequence element #{0} does not exist",index.ToString());
					throw new System.ArgumentOutOfRangeException("index",index, msg);
				}

				m_Items[index] = value;
			}
		}


		//***************************************************************************
		public Mandatories Mandatory
		{
			get{return m_Mandatory;}
			set {m_Mandatory = value;}
		}

  
		//***************************************************************************
		public Item Append()
		{
			// A default Item is created, added at the end and returned, so the caller can fill its
			// elements in place.
			Item item = new Item();
			return Append(item);
		}


		//***************************************************************************
		public Item Append(Item value)
		{
			// The given instance itself is stored, so later changes made through value show up in
			// the collection. The same value is returned to allow chaining.
			m_Items.Add(value);
			return value;
		}


		//***************************************************************************
		public int Count
		{
			get { return m_Items.Count; }
		}

		//***************************************************************************
		public string Dump(string margin)
		{
			try
			{
				StringBuilder message;
				message = new StringBuilder();

				// The sequence name comes first. Each item then gets a numbered header indented
				// two extra spaces and its own dump indented four, so a margin of "" gives "  Item
				// 0" and then that item's text.
				message.Append(margin+"ConceptNameCodeSequence"+"\r\n");
				int counter = 0;
				foreach (Item item in m_Items)
				{
					message.Append(margin+"  " + "Item " + counter.ToString()+"\r\n");
					counter++;
					message.Append(margin+"  " + item.Dump(margin+"    "));
				}


				return message.ToString();
			}
			catch(Exception except)
			{
				// Any exception raised while building the text is logged only when the subsystem's
				// Error level is enabled. The caller gets a fixed marker string in place of an
				// exception.
				if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
				{	
					LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, except);
				}
				return "*** Dump Error ***";
			}
		}

		//***************************************************************************
		public void Validate()
		{
			//Validate all sub-items
			for (int i = m_Items.Count, j = 0; j < i; j++)
			{
				// The count is taken once before the loop, and each item is reached through the
				// range-checked indexer before its elements validate their counts.
				this[j].Validate();
			}
		}


		//**************************************************************
		public void Read(SQ inputSq)
		{
			// Existing items are kept, and each sub-sequence of the SQ becomes a new Item appended
			// after them. Reading the same SQ twice therefore doubles the list; call Clear first
			// to replace the contents.
			foreach (Sequence sequence in inputSq)
			{
				Item item = new Item();
				item.Read(sequence);
				m_Items.Add(item);
			}
		
		}

		//**************************************************************
		public void Write(SQ outputSq)
		{
			// Items are written in list order, and each one adds its own sub-sequence to the SQ.
			foreach (Item item in m_Items)
			{
				item.Write(outputSq);
			}
		}
        
		
		//**************************************************************
		public void Write(Sequence outputMsg)
		{        
			// A new SQ is created on each call, filled with every item and added to the message as
			// one element. With no items, an SQ holding no items is still added.
			SQ outputSq = new SQ(0x0040a043);  // (0040,A043) Concept Name Code Sequence
			Write(outputSq);
			outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
		}


		//**************************************************************
		public Collection CopyTo(Collection to)
		{
			foreach (Item item in m_Items)
			{
				// Items are appended after whatever the target already holds. Each is a new Item
				// produced by Item.Copy, so the two collections do not share Item objects.
				to.m_Items.Add(item.Copy());
			}
			return to;
		}


		//**************************************************************
		public Collection Copy()
		{
			return CopyTo(new Collection());
		}


		//***************************************************************************
		public void Clear()
		{
			m_Items.Clear();
		}


		//***************************************************************************
		public Enumerator GetEnumerator()
		{
			// A public GetEnumerator returning a type with MoveNext and Current lets foreach run
			// over a Collection directly, with each element typed as Item.
			return new Enumerator(this);
		}



		//m_Items is the container for all Items in the collection.
		private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
		/// <summary>
		/// This starts as Unspecified. Only the Mandatory property reads or changes it in this
		/// code.
		/// </summary>
		private Mandatories m_Mandatory = Mandatories.Unspecified;
	}
}
