/*
 * Models one item of a ConceptNameCodeSequence as ten coded-value data elements, and a collection
 * of such items that reads from and writes to a sequence attribute. Each Item builds its element
 * objects once in the constructor, then fills them from a parsed Sequence through Read or from
 * callers through the Set_ methods, and emits them through Write/DoWrite. Collection holds Items
 * in insertion order and passes Read, Write, Validate, Copy and Dump calls on to each Item. On
 * output, Collection.Write(Sequence) wraps the items in a new SQ tagged 0x0040A043 and adds it to
 * the enclosing message.
 */
using System;
using System.Text;
using System.Collections;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence
{
	/// <summary>
	/// One sequence item whose fields are all filled and emitted by tag in group 0x0008; an element
	/// counts as present when its value count is above zero.
	/// </summary>
	public class Item : ItemBase
	{
		/// <summary>
		/// Each field holds one element object created in Create with a fixed tag; Read and CopyTo
		/// may swap in a different object, so never cache a field reference across those calls.
		/// </summary>
		private SH		m_CodeValue;
		private SH		m_CodingSchemeDesignator;
		private SH		m_CodingSchemeVersion;
		private LO		m_CodeMeaning;
		private CS		m_ContextIdentifier;
		private CS		m_MappingResource;
		private DT		m_ContextGroupVersion;
		private CS		m_ContextGroupExtensionFlag;
		private DT		m_ContextGroupLocalVersion;
		private UI		m_ContextGroupExtensionCreatorUID;
		
		//
		// CodeValue
		//
		public SH CodeValue
		{
			// Returns the live element object, not a copy, so changes made through it (values,
			// Mandatory) affect what DoWrite emits.
			get { return m_CodeValue; }
		}
		//
		// Value setter
		//
		public void Set_CodeValue(string value)
		{
			// Calling Empty before Count = 1 drops any earlier values, so after the call the
			// element holds exactly one value, the given string.
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}
		//
		// get the first value of CodeValue
		//
		public string GetFirst_CodeValue(string defaultValue)
		{
			// The zero-count test comes before the indexer so a missing element gives the caller's
			// default instead of an index error; for example, with no values
			// GetFirst_CodeValue("") returns "".
			if (0 == m_CodeValue.Count) { return defaultValue; }
			return m_CodeValue[0];
		}
		//
		// get the first value of CodeValue, will throw an exception if zero-length
		//
		public string GetFirst_CodeValue()
		{
			// Use this overload when the element must exist; an empty element raises
			// ApplicationException rather than returning a placeholder.
			if (0 == m_CodeValue.Count) { throw new System.ApplicationException("CodeValue is empty"); }
			return m_CodeValue[0];
		}
		//
		// CodingSchemeDesignator
		//
		public SH CodingSchemeDesignator
		{
			get { return m_CodingSchemeDesignator; }
		}
		//
		// Value setter
		//
		public void Set_CodingSchemeDesignator(string value)
		{
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}
		//
		// get the first value of CodingSchemeDesignator
		//
		public string GetFirst_CodingSchemeDesignator(string defaultValue)
		{
			if (0 == m_CodingSchemeDesignator.Count) { return defaultValue; }
			return m_CodingSchemeDesignator[0];
		}
		//
		// get the first value of CodingSchemeDesignator, will throw an exception if zero-length
		//
		public string GetFirst_CodingSchemeDesignator()
		{
			if (0 == m_CodingSchemeDesignator.Count) { throw new System.ApplicationException("CodingSchemeDesignator is empty"); }
			return m_CodingSchemeDesignator[0];
		}
		//
		// CodingSchemeVersion
		//
		public SH CodingSchemeVersion
		{
			get { return m_CodingSchemeVersion; }
		}
		//
		// Value setter
		//
		public void Set_CodingSchemeVersion(string value)
		{
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}
		//
		// get the first value of CodingSchemeVersion
		//
		public string GetFirst_CodingSchemeVersion(string defaultValue)
		{
			if (0 == m_CodingSchemeVersion.Count) { return defaultValue; }
			return m_CodingSchemeVersion[0];
		}
		//
		// get the first value of CodingSchemeVersion, will throw an exception if zero-length
		//
		public string GetFirst_CodingSchemeVersion()
		{
			if (0 == m_CodingSchemeVersion.Count) { throw new System.ApplicationException("CodingSchemeVersion is empty"); }
			return m_CodingSchemeVersion[0];
		}
		//
		// CodeMeaning
		//
		public LO CodeMeaning
		{
			get { return m_CodeMeaning; }
		}
		//
		// Value setter
		//
		public void Set_CodeMeaning(string value)
		{
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}
		//
		// get the first value of CodeMeaning
		//
		public string GetFirst_CodeMeaning(string defaultValue)
		{
			if (0 == m_CodeMeaning.Count) { return defaultValue; }
			return m_CodeMeaning[0];
		}
		//
		// get the first value of CodeMeaning, will throw an exception if zero-length
		//
		public string GetFirst_CodeMeaning()
		{
			if (0 == m_CodeMeaning.Count) { throw new System.ApplicationException("CodeMeaning is empty"); }
			return m_CodeMeaning[0];
		}
		//
		// ContextIdentifier
		//
		public CS ContextIdentifier
		{
			get { return m_ContextIdentifier; }
		}
		//
		// Value setter
		//
		public void Set_ContextIdentifier(string value)
		{
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}
		//
		// get the first value of ContextIdentifier
		//
		public string GetFirst_ContextIdentifier(string defaultValue)
		{
			if (0 == m_ContextIdentifier.Count) { return defaultValue; }
			return m_ContextIdentifier[0];
		}
		//
		// get the first value of ContextIdentifier, will throw an exception if zero-length
		//
		public string GetFirst_ContextIdentifier()
		{
			if (0 == m_ContextIdentifier.Count) { throw new System.ApplicationException("ContextIdentifier is empty"); }
			return m_ContextIdentifier[0];
		}
		//
		// MappingResource
		//
		public CS MappingResource
		{
			get { return m_MappingResource; }
		}
		//
		// Value setter
		//
		public void Set_MappingResource(string value)
		{
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}
		//
		// get the first value of MappingResource
		//
		public string GetFirst_MappingResource(string defaultValue)
		{
			if (0 == m_MappingResource.Count) { return defaultValue; }
			return m_MappingResource[0];
		}
		//
		// get the first value of MappingResource, will throw an exception if zero-length
		//
		public string GetFirst_MappingResource()
		{
			if (0 == m_MappingResource.Count) { throw new System.ApplicationException("MappingResource is empty"); }
			return m_MappingResource[0];
		}
		//
		// ContextGroupVersion
		//
		public DT ContextGroupVersion
		{
			get { return m_ContextGroupVersion; }
		}
		//
		// Value setter
		//
		public void Set_ContextGroupVersion(DicomDateTime value)
		{
			// Same single-value replacement as the string setters, but the value is a
			// DicomDateTime to match the DT element type.
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}
		//
		// get the first value of ContextGroupVersion
		//
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
		{
			// Returns the caller's DicomDateTime unchanged when no value was read or set.
			if (0 == m_ContextGroupVersion.Count) { return defaultValue; }
			return m_ContextGroupVersion[0];
		}
		//
		// get the first value of ContextGroupVersion, will throw an exception if zero-length
		//
		public DicomDateTime GetFirst_ContextGroupVersion()
		{
			if (0 == m_ContextGroupVersion.Count) { throw new System.ApplicationException("ContextGroupVersion is empty"); }
			return m_ContextGroupVersion[0];
		}
		//
		// ContextGroupExtensionFlag
		//
		public CS ContextGroupExtensionFlag
		{
			get { return m_ContextGroupExtensionFlag; }
		}
		//
		// Value setter
		//
		public void Set_ContextGroupExtensionFlag(string value)
		{
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}
		//
		// get the first value of ContextGroupExtensionFlag
		//
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
		{
			if (0 == m_ContextGroupExtensionFlag.Count) { return defaultValue; }
			return m_ContextGroupExtensionFlag[0];
		}
		//
		// get the first value of ContextGroupExtensionFlag, will throw an exception if zero-length
		//
		public string GetFirst_ContextGroupExtensionFlag()
		{
			if (0 == m_ContextGroupExtensionFlag.Count) { throw new System.ApplicationException("ContextGroupExtensionFlag is empty"); }
			return m_ContextGroupExtensionFlag[0];
		}
		//
		// ContextGroupLocalVersion
		//
		public DT ContextGroupLocalVersion
		{
			get { return m_ContextGroupLocalVersion; }
		}
		//
		// Value setter
		//
		public void Set_ContextGroupLocalVersion(DicomDateTime value)
		{
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}
		//
		// get the first value of ContextGroupLocalVersion
		//
		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
		{
			if (0 == m_ContextGroupLocalVersion.Count) { return defaultValue; }
			return m_ContextGroupLocalVersion[0];
		}
		//
		// get the first value of ContextGroupLocalVersion, will throw an exception if zero-length
		//
		public DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if (0 == m_ContextGroupLocalVersion.Count) { throw new System.ApplicationException("ContextGroupLocalVersion is empty"); }
			return m_ContextGroupLocalVersion[0];
		}
		//
		// ContextGroupExtensionCreatorUID
		//
		public UI ContextGroupExtensionCreatorUID
		{
			get { return m_ContextGroupExtensionCreatorUID; }
		}
		//
		// Value setter
		//
		public void Set_ContextGroupExtensionCreatorUID(string value)
		{
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}
		//
		// get the first value of ContextGroupExtensionCreatorUID
		//
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
		{
			if (0 == m_ContextGroupExtensionCreatorUID.Count) { return defaultValue; }
			return m_ContextGroupExtensionCreatorUID[0];
		}
		//
		// get the first value of ContextGroupExtensionCreatorUID, will throw an exception if zero-length
		//
		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if (0 == m_ContextGroupExtensionCreatorUID.Count) { throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty"); }
			return m_ContextGroupExtensionCreatorUID[0];
		}
		
		//
		// Constructor.
		//
		public Item()
		{
			// Every element must exist before any getter, setter, Read or DoWrite runs, since all
			// of them dereference the fields without null checks.
			Create();
		}
		
		//
		// Create the data structures.
		//
		private void Create()
		{
			// Each tag below must match the element number handled in ReadGroup0008; if the two
			// disagree, a value that was read would be written under a different tag.
			m_CodeValue = new SH((DicomTag)0x00080100);
			// With Optional, DoWrite emits the element only when it has at least one value; change
			// Mandatory to ReqEmpty to emit it even when empty, or to DontSend to drop it.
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

		}
		
		//
		// Write this item to the argument.
		//
		public void Write(SQ outputSq)
		{
			// AddItem gives a new child Sequence on the SQ, so every Write call adds one more item
			// to outputSq, even for the same Item.
			Sequence outputMsg = outputSq.AddItem();
			DoWrite(outputMsg);
		}
		
		//
		// Dump of the macro item is not supported.
		//
		public string Dump(string margin)
		{
		    // Always returns this fixed text, so Collection.Dump shows item headers but no element
		    // values.
		    return "Unimplemented";
		}
		
		//
		// Copy to another set of values.
		//
		public Item CopyTo(Item to)
		{
			// Each element is copied through its own Copy and cast back to its concrete type, so
			// the target shares no element objects with this item.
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
		}
		public object Copy()
		{
			// Builds a fresh Item first so the target's fields exist, then overwrites each of them
			// with copies.
			return CopyTo(new Item());
		}
		//
		// Write this item to the argument.
		//
		public void DoWrite(Sequence outputMsg)
		{
			// Emission rule per element: skip if DontSend; otherwise emit when ReqEmpty or Count >
			// 0. For example, an Optional element with Count 0 is omitted, and one with Count 1 is
			// added.
			if (Mandatories.DontSend != m_CodeValue.Mandatory)
			{
				if (((Mandatories.ReqEmpty == m_CodeValue.Mandatory) || (0 < m_CodeValue.Count)))
				{
					// The Replace flag is passed so that adding an element whose tag already
					// exists in outputMsg does not add a second entry beside it.
					outputMsg.Add((DataElementBase)m_CodeValue, Sequence.DupFlag.Replace);
				}
			}
			if (Mandatories.DontSend != m_CodingSchemeDesignator.Mandatory)
			{
				if (((Mandatories.ReqEmpty == m_CodingSchemeDesignator.Mandatory) || (0 < m_CodingSchemeDesignator.Count)))
				{
					outputMsg.Add((DataElementBase)m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
				}
			}
			if (Mandatories.DontSend != m_CodingSchemeVersion.Mandatory)
			{
				if (((Mandatories.ReqEmpty == m_CodingSchemeVersion.Mandatory) || (0 < m_CodingSchemeVersion.Count)))
				{
					outputMsg.Add((DataElementBase)m_CodingSchemeVersion, Sequence.DupFlag.Replace);
				}
			}
			if (Mandatories.DontSend != m_CodeMeaning.Mandatory)
			{
				if (((Mandatories.ReqEmpty == m_CodeMeaning.Mandatory) || (0 < m_CodeMeaning.Count)))
				{
					outputMsg.Add((DataElementBase)m_CodeMeaning, Sequence.DupFlag.Replace);
				}
			}
			if (Mandatories.DontSend != m_ContextIdentifier.Mandatory)
			{
				if (((Mandatories.ReqEmpty == m_ContextIdentifier.Mandatory) || (0 < m_ContextIdentifier.Count)))
				{
					outputMsg.Add((DataElementBase)m_ContextIdentifier, Sequence.DupFlag.Replace);
				}
			}
			if (Mandatories.DontSend != m_MappingResource.Mandatory)
			{
				if (((Mandatories.ReqEmpty == m_MappingResource.Mandatory) || (0 < m_MappingResource.Count)))
				{
					outputMsg.Add((DataElementBase)m_MappingResource, Sequence.DupFlag.Replace);
				}
			}
			if (Mandatories.DontSend != m_ContextGroupVersion.Mandatory)
			{
				if (((Mandatories.ReqEmpty == m_ContextGroupVersion.Mandatory) || (0 < m_ContextGroupVersion.Count)))
				{
					outputMsg.Add((DataElementBase)m_ContextGroupVersion, Sequence.DupFlag.Replace);
				}
			}
			if (Mandatories.DontSend != m_ContextGroupExtensionFlag.Mandatory)
			{
				if (((Mandatories.ReqEmpty == m_ContextGroupExtensionFlag.Mandatory) || (0 < m_ContextGroupExtensionFlag.Count)))
				{
					outputMsg.Add((DataElementBase)m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
				}
			}
			if (Mandatories.DontSend != m_ContextGroupLocalVersion.Mandatory)
			{
				if (((Mandatories.ReqEmpty == m_ContextGroupLocalVersion.Mandatory) || (0 < m_ContextGroupLocalVersion.Count)))
				{
					outputMsg.Add((DataElementBase)m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
				}
			}
			if (Mandatories.DontSend != m_ContextGroupExtensionCreatorUID.Mandatory)
			{
				if (((Mandatories.ReqEmpty == m_ContextGroupExtensionCreatorUID.Mandatory) || (0 < m_ContextGroupExtensionCreatorUID.Count)))
				{
					outputMsg.Add((DataElementBase)m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
				}
			}
		}
		//
		// Read Group 0x0008
		//
		private void ReadGroup0008(Group group)
		{
		    // Dispatches on the element number only, because Read already limited the group to
		    // 0x0008; any element number not listed is skipped without error.
		    foreach (DataElementBase de in group)
			{
				ushort nElement = de.Tag.Element;
				switch(nElement) 
				{
				case 0x0100:
					{
						// The accepted element types go to SetDataElement together with the field
						// by ref, so the helper can swap the field object for the parsed one.
						System.Type[] typeCheck = { typeof(SH) };
						SetDataElement(ref m_CodeValue, de, typeCheck);
					}
					break;
				case 0x0102:
					{
						System.Type[] typeCheck = { typeof(SH) };
						SetDataElement(ref m_CodingSchemeDesignator, de, typeCheck);
					}
					break;
				case 0x0103:
					{
						System.Type[] typeCheck = { typeof(SH) };
						SetDataElement(ref m_CodingSchemeVersion, de, typeCheck);
					}
					break;
				case 0x0104:
					{
						System.Type[] typeCheck = { typeof(LO) };
						SetDataElement(ref m_CodeMeaning, de, typeCheck);
					}
					break;
				case 0x010F:
					{
						System.Type[] typeCheck = { typeof(CS) };
						SetDataElement(ref m_ContextIdentifier, de, typeCheck);
					}
					break;
				case 0x0105:
					{
						System.Type[] typeCheck = { typeof(CS) };
						SetDataElement(ref m_MappingResource, de, typeCheck);
					}
					break;
				case 0x0106:
					{
						// Both DT elements accept only DT, matching the types created in Create.
						System.Type[] typeCheck = { typeof(DT) };
						SetDataElement(ref m_ContextGroupVersion, de, typeCheck);
					}
					break;
				case 0x010B:
					{
						System.Type[] typeCheck = { typeof(CS) };
						SetDataElement(ref m_ContextGroupExtensionFlag, de, typeCheck);
					}
					break;
				case 0x0107:
					{
						System.Type[] typeCheck = { typeof(DT) };
						SetDataElement(ref m_ContextGroupLocalVersion, de, typeCheck);
					}
					break;
				case 0x010D:
					{
						System.Type[] typeCheck = { typeof(UI) };
						SetDataElement(ref m_ContextGroupExtensionCreatorUID, de, typeCheck);
					}
					break;

				}
		    }
		}
		
		//
		// Read this item from the argument.
		//
		public void Read(Sequence inputMsg)
		{
		    // Only group 0x0008 is processed and other groups are ignored; fields with no matching
		    // element in the input keep their current values, so Read merges into the item and
		    // does not reset it.
		    foreach (Group group in inputMsg)
		    {
		        ushort nGroup = group.GroupNumber;
				switch(nGroup) 
				{
				case 0x0008:
					ReadGroup0008(group);
					break;

				}
		    }
		}
		
		//
		// Validate the values conformance to the DICOM standard.
		//
		public void Validate()
		{
			// Checks only the value count of each element, in declaration order; what an
			// out-of-range count does depends on ValidateCount.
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

	/// <summary>
	/// An ordered list of Items for one ConceptNameCodeSequence; its items are written in insertion
	/// order.
	/// </summary>
	public class Collection
	{
	    /// <summary>
	    /// Holds Item references in insertion order; an ArrayList stores them as plain objects, so
	    /// each read casts back to Item.
	    /// </summary>
	    private ArrayList m_Items = new ArrayList();
	
	    public Item this[int index]
	    {
	        get
	        { 
				// Valid indexes run from 0 to Count - 1; for example, with 2 items, index 2 or -1
				// throws ArgumentOutOfRangeException.
				if (0 > index || m_Items.Count <= index)
				{
					string message = string.Format("Sequence ConceptNameCodeSequence element #{0} does not exist", index.ToString());
			        throw new ArgumentOutOfRangeException("index", index, message);
				}
				return (Item)m_Items[index]; 
	        }
	
	        set 
	        {
				// The setter only replaces an existing slot and cannot grow the list; use Append
				// to add items.
				if (0 > index || m_Items.Count <= index)
				{
					string message = string.Format("Sequence ConceptNameCodeSequence element #{0} does not exist", index.ToString());
			        throw new ArgumentOutOfRangeException("index", index, message);
				}
				m_Items[index] = value; 
			}
	    }

	    /// <summary>
	    /// Starts as Unspecified, and the shown read and write paths never consult it.
	    /// </summary>
	    private Mandatories			m_Mandatory = Mandatories.Unspecified;

		public Mandatories Mandatory
		{
			get { return m_Mandatory; }
			set { m_Mandatory = value; }
		}
		
		//
		//	Create a new item and append at the end of the collection.
		//
		public Item Append()
		{
			// Returns the new, empty Item so the caller can fill it with the Set_ methods after it
			// is already in the list.
			Item child = new Item();
			return Append(child);
		}
	
		//
		//	Append a new item at the end of the collection.
		//
		public Item Append(Item value)
		{
			// Stores the given reference without copying, so later changes to value show up in the
			// collection.
			m_Items.Add(value);
			return value;
		}
	
		//
		//	Returns the number of items in this sequence.
		//
		public int Count
		{
			get
			{
				return m_Items.Count;
			}
		}
		
		public string Dump(string margin)
		{
			StringBuilder sb;
			int		nItem;
			string	rslt;

			try
			{
				sb = new StringBuilder();
				sb.Append(margin + "ConceptNameCodeSequence\r\n");
				nItem = 0;
				// Each item gets a numbered header line starting at 0; the item's own Dump text
				// follows after the margin with no line break added.
				foreach(Item item in m_Items)
				{
					sb.Append(margin + "  Item " + nItem.ToString() + "\r\n");
					nItem++;
					sb.Append(margin + "  " + item.Dump(margin + "    "));
				}
				rslt = sb.ToString();
			}
			catch(Exception e)
			{
				// Any exception while building the text is logged only if Error level is enabled,
				// and the caller gets the marker string instead of a partial dump.
				if(LogInfo.Subsystem.CheckLevel(LogLevel.Error)) LogMsg.Error(LogInfo.Subsystem, e);
				rslt = "*** Dump Error ***";
			}
			return rslt;
		}

		//
		//	Validate the collection and all items against the required
		//	DICOM standard.
		//
		public void Validate()
		{
			int nCount;
			int nItem;

			nCount = m_Items.Count;
			// Goes through the bounds-checked indexer, which cannot fail here because nItem stays
			// below the count taken at the start.
			for (nItem = 0; nItem < nCount; nItem++)
			{
				this[nItem].Validate();
			}
		}
		
		//
		//	Read the contents of a sequence item attribute.
		//
		public void Read(SQ inputSq)
		{
			Item item;

		    // Each child Sequence of the SQ becomes a new Item appended after any existing items;
		    // existing items are not cleared first, so call Clear before re-reading.
		    foreach (Sequence child in inputSq)
		    {
				item = new Item();
				item.Read(child);
		        m_Items.Add(item);
			}
		}

		//
		//	Write this collection to the output message
		//
		public void Write(SQ outputSq)
		{
		    // Item.Write adds one child per item, so the SQ ends up with items in the same order
		    // as m_Items.
		    foreach (Item item in m_Items)
		    {
				item.Write(outputSq);
		    }
		}
		public void Write(Sequence outputMsg)
		{
			SQ	sqConceptNameCodeSequence;

			// A new SQ is built on every call and added even when the collection is empty, so the
			// output then holds the sequence tag with zero items.
			sqConceptNameCodeSequence = new SQ((DicomTag)0x0040A043);
			Write(sqConceptNameCodeSequence);
			// The SQ is added after being filled, passing the Replace duplicate flag, the same
			// flag Item.DoWrite uses for its elements.
			outputMsg.Add(sqConceptNameCodeSequence, Sequence.DupFlag.Replace);
		}

		public Collection CopyTo(Collection to)
		{
		    // Appends deep copies of the items after whatever the target already holds; the target
		    // is not cleared.
		    foreach (Item item in m_Items)
		    {
				to.m_Items.Add(item.Copy());
		    }
			return to;
		}
		public Collection Copy()
		{
			// Starting from a new Collection makes the result hold only copies of this
			// collection's items; the Mandatory value is not carried over.
			return CopyTo(new Collection());
		}
		
		public void Clear()
		{
			m_Items.Clear();
		}
	
		/// <summary>
		/// Supplies the GetEnumerator pattern that foreach needs, typed as Item so callers need no
		/// cast.
		/// </summary>
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}
	
		public class Enumerator
		{
			private int nIndex;
			private Collection m_Collection;
	
			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				// Starts before the first item; the first MoveNext moves it to index 0.
				nIndex = -1;
			}
	
			public bool MoveNext()
			{
				// Compares against the live Count on each call, so items appended while iterating
				// are visited too.
				nIndex++;
				return nIndex < m_Collection.Count;
			}
	
			public Item Current
			{
			    // Reads through the bounds-checked indexer, so reading Current before the first
			    // MoveNext or after MoveNext returned false throws ArgumentOutOfRangeException.
			    get{ return m_Collection[nIndex]; }
			}   
		}
    }
}
