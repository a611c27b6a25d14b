/*
 * Builds one item of a coded-concept DICOM sequence from typed data elements in group 0008, and
 * turns it back into elements. It also keeps an ordered list of such items. Item creates its ten
 * elements once in the constructor. Callers fill them through the single-value setters and read
 * them back through the GetFirst accessors, with or without a fallback. Write and DoWrite emit
 * each element that its Mandatory setting and value count allow, and Read passes group 0008 of an
 * incoming Sequence to ReadGroup0008. Collection reads one Item per entry of an SQ and writes all
 * its Items into a fresh SQ that it adds to an output message.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptCodeSequence
{
    public class Item : ItemBase
    {
        #region member declarations
	    /// <summary>
	    /// Ten element fields, one per attribute. Create assigns them, and ReadGroup0008 (through
	    /// SetDataElement by ref) and CopyTo may later replace the objects, so callers holding an
	    /// element from a getter can end up with a stale object after a read or copy.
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
#endregion

		#region Access methods and properties
		/// <summary>
		/// Returns the live element object, so changes made through it show up in DoWrite output.
		/// </summary>
		public SH CodeValue
		{
			get { return m_CodeValue; }
		}
		/// <summary>
		/// Empties the element, sizes it to one value and stores value at index 0, so
		/// GetFirst_CodeValue returns it afterwards.
		/// </summary>
		public void Set_CodeValue(String value)
		{
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}
		/// <summary>
		/// Returns the first value, or defaultValue when the element holds none, so callers can
		/// avoid the exception thrown by the overload below.
		/// </summary>
		public String GetFirst_CodeValue(String defaultValue)
		{
			if (m_CodeValue.Count == 0) return defaultValue;
			return m_CodeValue[0];
		}
		/// <summary>
		/// Throws ApplicationException when the element has no values; for example, on a freshly
		/// constructed Item this throws, because Create adds no values.
		/// </summary>
		public String GetFirst_CodeValue()
		{
			if (m_CodeValue.Count == 0) throw new System.ApplicationException("CodeValue is empty");
			return m_CodeValue[0];
		}
		public SH CodingSchemeDesignator
		{
			get { return m_CodingSchemeDesignator; }
		}
		/// <summary>
		/// Same reset-then-store pattern as Set_CodeValue: the element ends up holding this one
		/// value at index 0.
		/// </summary>
		public void Set_CodingSchemeDesignator(String value)
		{
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}
		/// <summary>
		/// Falls back to defaultValue only when Count is 0; otherwise index 0 is returned, whatever
		/// its content.
		/// </summary>
		public String GetFirst_CodingSchemeDesignator(String defaultValue)
		{
			if (m_CodingSchemeDesignator.Count == 0) return defaultValue;
			return m_CodingSchemeDesignator[0];
		}
		public String GetFirst_CodingSchemeDesignator()
		{
			if (m_CodingSchemeDesignator.Count == 0) throw new System.ApplicationException("CodingSchemeDesignator is empty");
			return m_CodingSchemeDesignator[0];
		}
		public SH CodingSchemeVersion
		{
			get { return m_CodingSchemeVersion; }
		}
		/// <summary>
		/// Resets the element and stores a single value, as the other setters do.
		/// </summary>
		public void Set_CodingSchemeVersion(String value)
		{
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}
		public String GetFirst_CodingSchemeVersion(String defaultValue)
		{
			if (m_CodingSchemeVersion.Count == 0) return defaultValue;
			return m_CodingSchemeVersion[0];
		}
		public String GetFirst_CodingSchemeVersion()
		{
			if (m_CodingSchemeVersion.Count == 0) throw new System.ApplicationException("CodingSchemeVersion is empty");
			return m_CodingSchemeVersion[0];
		}
		public LO CodeMeaning
		{
			get { return m_CodeMeaning; }
		}
		/// <summary>
		/// Same single-value store as the other setters, but on an LO element rather than SH.
		/// </summary>
		public void Set_CodeMeaning(String value)
		{
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}
		public String GetFirst_CodeMeaning(String defaultValue)
		{
			if (m_CodeMeaning.Count == 0) return defaultValue;
			return m_CodeMeaning[0];
		}
		public String GetFirst_CodeMeaning()
		{
			if (m_CodeMeaning.Count == 0) throw new System.ApplicationException("CodeMeaning is empty");
			return m_CodeMeaning[0];
		}
		/// <summary>
		/// Context identifier element. Its getter, setter and GetFirst pair follow the same count
		/// rules as CodeValue.
		/// </summary>
		public CS ContextIdentifier
		{
			get { return m_ContextIdentifier; }
		}
		public void Set_ContextIdentifier(String value)
		{
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}
		public String GetFirst_ContextIdentifier(String defaultValue)
		{
			if (m_ContextIdentifier.Count == 0) return defaultValue;
			return m_ContextIdentifier[0];
		}
		public String GetFirst_ContextIdentifier()
		{
			if (m_ContextIdentifier.Count == 0) throw new System.ApplicationException("ContextIdentifier is empty");
			return m_ContextIdentifier[0];
		}
		public CS MappingResource
		{
			get { return m_MappingResource; }
		}
		/// <summary>
		/// Stores one MappingResource value after emptying the element.
		/// </summary>
		public void Set_MappingResource(String value)
		{
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}
		public String GetFirst_MappingResource(String defaultValue)
		{
			if (m_MappingResource.Count == 0) return defaultValue;
			return m_MappingResource[0];
		}
		public String GetFirst_MappingResource()
		{
			if (m_MappingResource.Count == 0) throw new System.ApplicationException("MappingResource is empty");
			return m_MappingResource[0];
		}
		public DT ContextGroupVersion
		{
			get { return m_ContextGroupVersion; }
		}
		/// <summary>
		/// Takes a DicomDateTime rather than a String, because this element is a DT; the stored
		/// value comes back through GetFirst_ContextGroupVersion as a DicomDateTime.
		/// </summary>
		public void Set_ContextGroupVersion(DicomDateTime value)
		{
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}
		/// <summary>
		/// With no stored value, the caller's DicomDateTime default is returned unchanged.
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
		public CS ContextGroupExtensionFlag
		{
			get { return m_ContextGroupExtensionFlag; }
		}
		/// <summary>
		/// Stores one ContextGroupExtensionFlag value after resetting the element.
		/// </summary>
		public void Set_ContextGroupExtensionFlag(String value)
		{
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}
		public String GetFirst_ContextGroupExtensionFlag(String defaultValue)
		{
			if (m_ContextGroupExtensionFlag.Count == 0) return defaultValue;
			return m_ContextGroupExtensionFlag[0];
		}
		public String GetFirst_ContextGroupExtensionFlag()
		{
			if (m_ContextGroupExtensionFlag.Count == 0) throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
			return m_ContextGroupExtensionFlag[0];
		}
		public DT ContextGroupLocalVersion
		{
			get { return m_ContextGroupLocalVersion; }
		}
		/// <summary>
		/// DT setter, like Set_ContextGroupVersion, holding one DicomDateTime at index 0.
		/// </summary>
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
		/// <summary>
		/// Throws ApplicationException when ContextGroupLocalVersion has no value.
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if (m_ContextGroupLocalVersion.Count == 0) throw new System.ApplicationException("ContextGroupLocalVersion is empty");
			return m_ContextGroupLocalVersion[0];
		}
		public UI ContextGroupExtensionCreatorUID
		{
			get { return m_ContextGroupExtensionCreatorUID; }
		}
		/// <summary>
		/// Stores one UID string in a UI element after emptying it.
		/// </summary>
		public void Set_ContextGroupExtensionCreatorUID(String value)
		{
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}
		public String GetFirst_ContextGroupExtensionCreatorUID(String defaultValue)
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0) return defaultValue;
			return m_ContextGroupExtensionCreatorUID[0];
		}
		/// <summary>
		/// Throws ApplicationException when no creator UID has been stored or read.
		/// </summary>
		public String GetFirst_ContextGroupExtensionCreatorUID()
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0) throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
			return m_ContextGroupExtensionCreatorUID[0];
		}
#endregion
		/// <summary>
		/// Constructor 
		/// </summary>
		public Item()
		{
			// Create must run before any accessor is used, because every field is null until it
			// does.
			Create();
		}

		/// <summary>
		/// Create the data elements
		/// </summary>
		private void Create()
		{
			// Each element gets its tag and Mandatory Optional. Under DoWrite's rules, Optional
			// means an element is written only when it holds at least one value.
			m_CodeValue = new SH(DicomTag.CodeValue); //  (0008,0100)
			m_CodeValue.Mandatory = Mandatories.Optional;
			m_CodingSchemeDesignator = new SH(DicomTag.CodingSchemeDesignator); //  (0008,0102)
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
			m_CodingSchemeVersion = new SH(DicomTag.CodingSchemeVersion); //  (0008,0103)
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
			m_CodeMeaning = new LO(DicomTag.CodeMeaning); //  (0008,0104)
			m_CodeMeaning.Mandatory = Mandatories.Optional;
			m_ContextIdentifier = new CS(DicomTag.ContextIdentifier); //  (0008,010F)
			m_ContextIdentifier.Mandatory = Mandatories.Optional;
			m_MappingResource = new CS(DicomTag.MappingResource); //  (0008,0105)
			m_MappingResource.Mandatory = Mandatories.Optional;
			m_ContextGroupVersion = new DT(DicomTag.ContextGroupVersion); //  (0008,0106)
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionFlag = new CS(DicomTag.ContextGroupExtensionFlag); //  (0008,010B)
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
			m_ContextGroupLocalVersion = new DT(DicomTag.ContextGroupLocalVersion); //  (0008,0107)
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionCreatorUID = new UI(DicomTag.ContextGroupExtensionCreatorUID); //  (0008,010D)
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;

		}

		/// <summary>
		/// Write the sequence to a sequence data element outside this item 
		/// </summary>
		/// <param name="outputSq">
		/// The sequence to add this sequence item to
		/// </param>
		public void Write(SQ outputSq)
		{
			// AddItem appends a new item to outputSq and DoWrite fills it, so calling Write twice
			// on the same SQ produces two items.
			Sequence o = outputSq.AddItem();
			DoWrite(o);
		}

		/// <summary>
		/// Dump the info about this sequence 
		/// </summary>
		/// <param name="margin">
		/// The text at the start of the display line to format the display
		/// </param>
		/// <returns>
		/// A string to be displayed
		/// </returns>
        public string Dump(string margin)
        {
            string outStr = "Unimplemented";
            return outStr;
        }

		/// <summary>
		/// Copy this into a target Sequence
		/// </summary>
		/// <param name="to">
		/// The target sequence
		/// </param>
		/// <returns>
		/// The target item
		/// </returns>
		public Item CopyTo(Item to)
		{
			// Assigns the results of each element's Copy into the target's fields, replacing the
			// target's existing element objects rather than filling them.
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

            // The target is returned so that Copy can chain construction and copying in one
            // expression.
            return to;
		}

		/// <summary>
		/// Make a copy of this Item
		/// </summary>
		/// <returns>
		/// The new Item
		/// </returns>
		public Object Copy()
		{
			// The new Item's constructor builds default elements, and CopyTo then replaces all ten
			// of them.
			return CopyTo(new Item());
		}

		/// <summary>
		/// Write the data elements of this item to a Sequence
		/// </summary>
		/// <param name="outputMsg">
		/// The message to write this sequence to
		/// </param>
		public void DoWrite(Sequence outputMsg)
		{
			// An element is added when its Mandatory is not DontSend and either it has values or
			// its Mandatory is ReqEmpty, which sends it even while empty. Example: with CodeValue
			// set and CodeMeaning never set, both Optional, only CodeValue is added.
			if (m_CodeValue.Mandatory != Mandatories.DontSend) 
			    if ((m_CodeValue.Mandatory == Mandatories.ReqEmpty) || (m_CodeValue.Count > 0))
					outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
			// Same two-step test for CodingSchemeDesignator: a DontSend setting blocks the
			// element, and otherwise it needs values or ReqEmpty.
			if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend) 
			    if ((m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeDesignator.Count > 0))
					outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
			if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend) 
			    if ((m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeVersion.Count > 0))
					outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
			if (m_CodeMeaning.Mandatory != Mandatories.DontSend) 
			    if ((m_CodeMeaning.Mandatory == Mandatories.ReqEmpty) || (m_CodeMeaning.Count > 0))
					outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
			if (m_ContextIdentifier.Mandatory != Mandatories.DontSend) 
			    if ((m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty) || (m_ContextIdentifier.Count > 0))
					outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
			if (m_MappingResource.Mandatory != Mandatories.DontSend) 
			    if ((m_MappingResource.Mandatory == Mandatories.ReqEmpty) || (m_MappingResource.Count > 0))
					outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
			// DT elements go through the same emit rule; the element object itself is passed to
			// Add with the Replace flag.
			if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend) 
			    if ((m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupVersion.Count > 0))
					outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
			if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend) 
			    if ((m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupExtensionFlag.Count > 0))
					outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
			if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend) 
			    if ((m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupLocalVersion.Count > 0))
					outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
			// Last of the ten checks. An element whose Mandatory a caller changed to DontSend is
			// skipped even when it holds values.
			if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend) 
			    if ((m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupExtensionCreatorUID.Count > 0))
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
		}
		/// <summary>
		/// Read from a BaseMessage data element group 8 (0008)
		/// </summary>
		/// <param name="group">
		/// The message to read the data element group from
		/// </param>
		private void ReadGroup0008(Group group) 
		{
			// Only the element number is switched on, because Read sends only group 0008 here.
			foreach (DataElementBase de in group) 
			{
				Type[] types;
				// Element numbers not listed fall through to default and are ignored, so unknown
				// attributes in the item are dropped silently.
				switch (de.Tag.Element) 
				{
			         case (UInt16)0x0100: // (0008,0100)
                         // Each case passes the single type the field expects, along with the
                         // field by ref, so SetDataElement can replace the field with the incoming
                         // element.
                         types = new Type[] { typeof(SH) };
						SetDataElement(ref m_CodeValue, de, types);
                         break;
			         case (UInt16)0x0102: // (0008,0102)
                         types = new Type[] { typeof(SH) };
						SetDataElement(ref m_CodingSchemeDesignator, de, types);
                         break;
			         case (UInt16)0x0103: // (0008,0103)
                         types = new Type[] { typeof(SH) };
						SetDataElement(ref m_CodingSchemeVersion, de, types);
                         break;
			         case (UInt16)0x0104: // (0008,0104)
                         types = new Type[] { typeof(LO) };
						SetDataElement(ref m_CodeMeaning, de, types);
                         break;
			         // Element 0x010F is listed out of numeric order; switch cases match by value,
			         // so order does not affect dispatch.
			         case (UInt16)0x010F: // (0008,010F)
                         types = new Type[] { typeof(CS) };
						SetDataElement(ref m_ContextIdentifier, de, types);
                         break;
			         case (UInt16)0x0105: // (0008,0105)
                         types = new Type[] { typeof(CS) };
						SetDataElement(ref m_MappingResource, de, types);
                         break;
			         case (UInt16)0x0106: // (0008,0106)
                         types = new Type[] { typeof(DT) };
						SetDataElement(ref m_ContextGroupVersion, de, types);
                         break;
			         case (UInt16)0x010B: // (0008,010B)
                         types = new Type[] { typeof(CS) };
						SetDataElement(ref m_ContextGroupExtensionFlag, de, types);
                         break;
			         case (UInt16)0x0107: // (0008,0107)
                         types = new Type[] { typeof(DT) };
						SetDataElement(ref m_ContextGroupLocalVersion, de, types);
                         break;
			         case (UInt16)0x010D: // (0008,010D)
                         types = new Type[] { typeof(UI) };
						SetDataElement(ref m_ContextGroupExtensionCreatorUID, de, types);
                         break;
    				// Unrecognised elements leave every field untouched.
    				default:
	    				break;
				}
			}
		}
		/// <summary>
		/// Read from a BaseMessage
		/// </summary>
		/// <param name="inputMsg">
		/// The message to read the data element group from
		/// </param>
		public void Read(Sequence inputMsg) 
		{
			// Fields are not reset before reading, so any attribute missing from inputMsg keeps
			// whatever value the Item already held.
			foreach (Group aGroup in inputMsg) 
			{
				switch (aGroup.GroupNumber) 
				{
					// Only group 0x0008 is understood; every other group is skipped by the default
					// branch.
					case (UInt16) 0x0008 :
						ReadGroup0008(aGroup);
						break;
					default:
						// Don't understand the message contents well enough to generate
						// an error code. I assume that if it has this SQ, there is stuff in it we didn't
						// ask for.  Ignore it!
						break;
	       		}
	   		}
		}

		/// <summary>
		/// Validate the message for DICOM compliance
		/// </summary>
		public void Validate()
			{
				// Runs ValidateCount on all ten elements in declaration order; whatever happens on
				// failure is up to ValidateCount.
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
    }//end class Item

    public class Collection
    {
        /// <summary>
        /// Holds Item objects in insertion order. Append, Read and CopyTo add to the end, and only
        /// Clear removes items.
        /// </summary>
        private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
		private Mandatories m_Mandatory = Mandatories.Unspecified;
        /// <summary>
        /// Both get and set check bounds first and throw ArgumentOutOfRangeException with the
        /// element number in the message. Example: with 3 items, index 3 or -1 throws, and index 2
        /// is the last valid one.
        /// </summary>
        public Item this[int index]
        {
            get 
            {
				if ((index < 0) || (index >= m_Items.Count)) {
					String message = String.Format("Sequence ConceptCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, message); 
				} 
				return (Item)m_Items[index];
			}
            set 
            {
				// The setter can only replace an existing slot; to grow the list, use Append.
				if ((index < 0) || (index >= m_Items.Count)) {
					String message = String.Format("Sequence ConceptCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, message); 
				} 
				m_Items[index] = value;
			}
        }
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
		/// Creates an empty Item, adds it and returns it, so the caller can fill it in place after
		/// it is already in the list.
		/// </summary>
		public Item Append()
		{
			Item item = new Item();     // Create a new sequence
			return Append(item); 
		}
		/// <summary>
		/// Stores the given reference itself, so later changes to value show up in the collection.
		/// </summary>
		public Item Append(Item value)
		{
			m_Items.Add(value);
			return value;
		}

 	    public int Count 
		{
			get 
			{
				return m_Items.Count;
			}
		}
		/// <summary>
		/// Produces a header line, then for each item an "Item i" line indented by two spaces,
		/// followed by that item's own Dump output, which is passed four spaces of extra margin.
		/// </summary>
		public string Dump(string margin) 
		{
			string outStr;
			try 
			{
				System.Text.StringBuilder outBuf = new System.Text.StringBuilder();
				outBuf.Append(margin + "ConceptCodeSequence\r\n");
				int i = 0;
				foreach(Item item in m_Items) 
				{
					outBuf.Append(margin + "  " + "Item " + i.ToString() + "\r\n");
					i++;
					outBuf.Append(margin + "  " + item.Dump(margin + "    "));
				}
				outStr = outBuf.ToString();
			}
			catch (Exception ex)
			{
				// Any exception is logged only when the subsystem's level allows Error, and the
				// method then returns a fixed marker string instead of partial output.
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				{
					LogMsg.Error(LogInfo.Subsystem, ex);
				}
			    outStr = "*** Dump Error ***";
			}
			return outStr;
		}
		public void Validate() {
			// Count is captured once before the loop, and each item is reached through the
			// bounds-checked indexer.
			for (int count = m_Items.Count, index = 0; index < count; index++)
			{
				this[index].Validate();
			}
		}
		/// <summary>
		/// Read a SQ of ConceptCodeSequence
		/// </summary>
		/// <param name="inputSq">
		/// The SQ data element to read the sequence items from
		/// </param>
		public void Read(SQ inputSq) 
		{
			// Appends one new Item per entry of inputSq without clearing first, so reading into a
			// non-empty collection keeps the old items; call Clear beforehand to replace them.
			foreach (Sequence sequenceItem in inputSq) 
			{
				Item item = new Item();
				item.Read(sequenceItem);
				m_Items.Add(item);
			}
        }
		/// <summary>
		/// Write the sequence to a DataElement.SQ 
		/// </summary>
		/// <param name="outputSq">
		/// The SQ DataElement to write this sequence to,
		/// </param>
		public void Write(SQ outputSq)
		{
			// Each Item adds its own new entry to outputSq, so the SQ's entry order matches the
			// collection's order.
			foreach (Item item in m_Items)
			{
				item.Write(outputSq);
			}
		}
		/// <summary>
		/// Write the sequence to an output messages
		/// </summary>
		/// <param name="outputMsg">
		/// The message to write this sequence to
		/// </param>
		public void Write (Sequence outputMsg)
		{
			// Create the entire SQ data element,
            SQ sq = new SQ(DicomTag.ConceptCodeSequence); // (0040, A168)
			// An empty collection still produces an SQ, with no items, and that SQ is added to
			// outputMsg.
			Write(sq);
			outputMsg.Add(sq, Sequence.DupFlag.Replace);
		}
		/// <summary>
		/// Copy the sequence
		/// </summary>
		/// <param name="to">
		/// The sequence to copy to
		/// </param>
		/// <returns>
		/// The new sequence
		/// </returns>
		public Collection CopyTo(Collection to)
		{
			foreach (Item item in m_Items)
			{
				// Item.Copy returns Object, and the copy is stored as-is. Items already in the
				// target stay, so the target grows by Count.
				to.m_Items.Add(item.Copy());
			}
			return to;
		}
		/// <summary>
		/// Make a copy of this sequence
		/// </summary>
		/// <returns>
		/// The new sequence
		/// </returns>
		public Collection Copy()
		{
			// Starts from a new empty Collection, so the copy holds exactly this collection's
			// items.
			return CopyTo(new Collection());
		}
		public void Clear()
		{
			m_Items.Clear();
		}
		/// <summary>
		/// Supports foreach through the pattern of MoveNext and Current rather than through
		/// IEnumerator.
		/// </summary>
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}
		public class Enumerator {
			private int nIndex;
			private Collection m_Collection;
			public Enumerator(Collection collection) 
			{
				m_Collection = collection;
				// Starts before the first item: MoveNext must run once before Current, or the
				// indexer throws for index -1.
				nIndex = -1;
			}
			public bool MoveNext() 
			{
				// Count is read on every call, so items appended during enumeration are visited
				// too. Example: with 2 items, MoveNext returns true for indexes 0 and 1 and false
				// at 2.
				nIndex++;
				return(nIndex < m_Collection.Count);
			}
			public Item Current 
			{
				get 
				{
					// Goes through the bounds-checked indexer, so Current after MoveNext has
					// returned false throws ArgumentOutOfRangeException.
					return m_Collection[nIndex];
				}
			}
		} // End embedded class Enumerator
    }
}
