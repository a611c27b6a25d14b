/*
 * Holds one coded entry per Item as ten single-valued data elements, plus a Collection that keeps
 * an ordered list of Items and moves them to and from SQ sequence elements. Reading runs
 * Collection.Read, which creates one Item per Sequence in the SQ and calls Item.Read on it.
 * Item.Read looks only at group 0x0008 and routes element numbers to fields through the base-class
 * SetDataElement. Writing runs the other way: Collection.Write(Sequence) fills a new SQ, each Item
 * adds its own Sequence to it, and DoWrite adds every field whose Mandatory setting and value
 * count call for it. Every field starts Optional and empty, so an Item built in code writes only
 * the fields given a value through the Set_ methods.
 */
using System;
using System.Collections;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.PatientModule.DeIdentificationMethodCodeSequence
{
	/// <summary>
    /// A DeIdentificationMethodCodeSequence item.
	/// </summary>
	public class Item : ItemBase
	{
		/// <summary>
		/// Each field below has a read-only property exposing the element object itself, a setter
		/// taking one value and two GetFirst readers. The pattern repeats for all ten fields and
		/// differs only in the element type, and in the two DT fields using DicomDateTime instead
		/// of string.
		/// </summary>
		private SH m_CodeValue;
		/// <summary>
		/// The property returns the live element rather than a value, so callers can change it in
		/// place. CopyTo and ReadGroup0008 can put a different object in the field, and a reference
		/// taken earlier then keeps pointing at the old element.
		/// </summary>
		public SH CodeValue { get { return m_CodeValue; } }
		/// <summary>
		/// The element is emptied, given a count of one and has slot 0 filled. Any earlier values
		/// are discarded, and a later GetFirst_CodeValue returns this value.
		/// </summary>
		public void Set_CodeValue(string value) { m_CodeValue.Empty(); m_CodeValue.Count = 1; m_CodeValue[0] = value; }
		/// <summary>
		/// Only slot 0 is read, so further values in a multi-valued element are ignored. With no
		/// values the caller's default is returned instead of indexing the element.
		/// </summary>
		public string GetFirst_CodeValue(string defaultValue) { if (m_CodeValue.Count == 0) { return defaultValue; } return m_CodeValue[0]; }
		/// <summary>
		/// This form is for callers that require the value: an empty element raises
		/// ApplicationException naming the field rather than returning a placeholder.
		/// </summary>
		public string GetFirst_CodeValue() { if (m_CodeValue.Count == 0) { throw new ApplicationException("CodeValue is empty"); } return m_CodeValue[0]; }
		private SH m_CodingSchemeDesignator;
		public SH CodingSchemeDesignator { get { return m_CodingSchemeDesignator; } }
		public void Set_CodingSchemeDesignator(string value) { m_CodingSchemeDesignator.Empty(); m_CodingSchemeDesignator.Count = 1; m_CodingSchemeDesignator[0] = value; }
		public string GetFirst_CodingSchemeDesignator(string defaultValue) { if (m_CodingSchemeDesignator.Count == 0) { return defaultValue; } return m_CodingSchemeDesignator[0]; }
		public string GetFirst_CodingSchemeDesignator() { if (m_CodingSchemeDesignator.Count == 0) { throw new ApplicationException("CodingSchemeDesignator is empty"); } return m_CodingSchemeDesignator[0]; }
		private SH m_CodingSchemeVersion;
		public SH CodingSchemeVersion { get { return m_CodingSchemeVersion; } }
		public void Set_CodingSchemeVersion(string value) { m_CodingSchemeVersion.Empty(); m_CodingSchemeVersion.Count = 1; m_CodingSchemeVersion[0] = value; }
		public string GetFirst_CodingSchemeVersion(string defaultValue) { if (m_CodingSchemeVersion.Count == 0) { return defaultValue; } return m_CodingSchemeVersion[0]; }
		public string GetFirst_CodingSchemeVersion() { if (m_CodingSchemeVersion.Count == 0) { throw new ApplicationException("CodingSchemeVersion is empty"); } return m_CodingSchemeVersion[0]; }
		private LO m_CodeMeaning;
		public LO CodeMeaning { get { return m_CodeMeaning; } }
		public void Set_CodeMeaning(string value) { m_CodeMeaning.Empty(); m_CodeMeaning.Count = 1; m_CodeMeaning[0] = value; }
		public string GetFirst_CodeMeaning(string defaultValue) { if (m_CodeMeaning.Count == 0) { return defaultValue; } return m_CodeMeaning[0]; }
		public string GetFirst_CodeMeaning() { if (m_CodeMeaning.Count == 0) { throw new ApplicationException("CodeMeaning is empty"); } return m_CodeMeaning[0]; }
		private CS m_ContextIdentifier;
		public CS ContextIdentifier { get { return m_ContextIdentifier; } }
		public void Set_ContextIdentifier(string value) { m_ContextIdentifier.Empty(); m_ContextIdentifier.Count = 1; m_ContextIdentifier[0] = value; }
		public string GetFirst_ContextIdentifier(string defaultValue) { if (m_ContextIdentifier.Count == 0) { return defaultValue; } return m_ContextIdentifier[0]; }
		public string GetFirst_ContextIdentifier() { if (m_ContextIdentifier.Count == 0) { throw new ApplicationException("ContextIdentifier is empty"); } return m_ContextIdentifier[0]; }
		private CS m_MappingResource;
		public CS MappingResource { get { return m_MappingResource; } }
		public void Set_MappingResource(string value) { m_MappingResource.Empty(); m_MappingResource.Count = 1; m_MappingResource[0] = value; }
		public string GetFirst_MappingResource(string defaultValue) { if (m_MappingResource.Count == 0) { return defaultValue; } return m_MappingResource[0]; }
		public string GetFirst_MappingResource() { if (m_MappingResource.Count == 0) { throw new ApplicationException("MappingResource is empty"); } return m_MappingResource[0]; }
		private DT m_ContextGroupVersion;
		public DT ContextGroupVersion { get { return m_ContextGroupVersion; } }
		/// <summary>
		/// The DT fields take and return DicomDateTime values instead of strings. Their set and get
		/// rules otherwise match the string fields.
		/// </summary>
		public void Set_ContextGroupVersion(DicomDateTime value) { m_ContextGroupVersion.Empty(); m_ContextGroupVersion.Count = 1; m_ContextGroupVersion[0] = value; }
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue) { if (m_ContextGroupVersion.Count == 0) { return defaultValue; } return m_ContextGroupVersion[0]; }
		public DicomDateTime GetFirst_ContextGroupVersion() { if (m_ContextGroupVersion.Count == 0) { throw new ApplicationException("ContextGroupVersion is empty"); } return m_ContextGroupVersion[0]; }
		private CS m_ContextGroupExtensionFlag;
		public CS ContextGroupExtensionFlag { get { return m_ContextGroupExtensionFlag; } }
		public void Set_ContextGroupExtensionFlag(string value) { m_ContextGroupExtensionFlag.Empty(); m_ContextGroupExtensionFlag.Count = 1; m_ContextGroupExtensionFlag[0] = value; }
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue) { if (m_ContextGroupExtensionFlag.Count == 0) { return defaultValue; } return m_ContextGroupExtensionFlag[0]; }
		public string GetFirst_ContextGroupExtensionFlag() { if (m_ContextGroupExtensionFlag.Count == 0) { throw new ApplicationException("ContextGroupExtensionFlag is empty"); } return m_ContextGroupExtensionFlag[0]; }
		private DT m_ContextGroupLocalVersion;
		public DT ContextGroupLocalVersion { get { return m_ContextGroupLocalVersion; } }
		public void Set_ContextGroupLocalVersion(DicomDateTime value) { m_ContextGroupLocalVersion.Empty(); m_ContextGroupLocalVersion.Count = 1; m_ContextGroupLocalVersion[0] = value; }
		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue) { if (m_ContextGroupLocalVersion.Count == 0) { return defaultValue; } return m_ContextGroupLocalVersion[0]; }
		public DicomDateTime GetFirst_ContextGroupLocalVersion() { if (m_ContextGroupLocalVersion.Count == 0) { throw new ApplicationException("ContextGroupLocalVersion is empty"); } return m_ContextGroupLocalVersion[0]; }
		private UI m_ContextGroupExtensionCreatorUID;
		public UI ContextGroupExtensionCreatorUID { get { return m_ContextGroupExtensionCreatorUID; } }
		public void Set_ContextGroupExtensionCreatorUID(string value) { m_ContextGroupExtensionCreatorUID.Empty(); m_ContextGroupExtensionCreatorUID.Count = 1; m_ContextGroupExtensionCreatorUID[0] = value; }
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue) { if (m_ContextGroupExtensionCreatorUID.Count == 0) { return defaultValue; } return m_ContextGroupExtensionCreatorUID[0]; }
		public string GetFirst_ContextGroupExtensionCreatorUID() { if (m_ContextGroupExtensionCreatorUID.Count == 0) { throw new ApplicationException("ContextGroupExtensionCreatorUID is empty"); } return m_ContextGroupExtensionCreatorUID[0]; }

		/// <summary>
		/// Constructor
		/// </summary>
		public Item()
		{
			// All element objects are built here, so every field is non-null and empty before
			// Read, the setters or CopyTo touch it.
			Create();
		}

		/// <summary>
		/// Create the Data elements in the object
		/// </summary>
		private void Create(
			)
		{
			// Each element is bound to its tag and marked Optional. DoWrite checks this setting,
			// so an Optional element is written only once it holds at least one value.
			m_CodeValue = new SH(Tags.CodeValue);
			m_CodeValue.Mandatory = Mandatories.Optional;
			m_CodingSchemeDesignator = new SH(Tags.CodingSchemeDesignator);
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
			m_CodingSchemeVersion = new SH(Tags.CodingSchemeVersion);
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
			m_CodeMeaning = new LO(Tags.CodeMeaning);
			m_CodeMeaning.Mandatory = Mandatories.Optional;
			m_ContextIdentifier = new CS(Tags.ContextIdentifier);
			m_ContextIdentifier.Mandatory = Mandatories.Optional;
			m_MappingResource = new CS(Tags.MappingResource);
			m_MappingResource.Mandatory = Mandatories.Optional;
			m_ContextGroupVersion = new DT(Tags.ContextGroupVersion);
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionFlag = new CS(Tags.ContextGroupExtensionFlag);
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
			m_ContextGroupLocalVersion = new DT(Tags.ContextGroupLocalVersion);
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionCreatorUID = new UI(Tags.ContextGroupExtensionCreatorUID);
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
		}

		/// <summary>
		/// Write the object to a Sequence
		/// </summary>
		/// <param name="outputSq">Where to write the object</param>
		public void Write(
			SQ outputSq)
		{
			// AddItem supplies the item sequence inside the SQ and DoWrite fills it.
			// Collection.Write calls this once per list entry.
			Sequence sq = outputSq.AddItem();
			DoWrite(sq);
		}

        /// <summary>
        /// Dump
        /// </summary>
        /// <param name="margin">Left hand spacing</param>
        /// <returns>this object as a string</returns>
        public string Dump(string margin)
        {
            return "Unimplemented";
        }

		/// <summary>
		/// CopyTo implementation.
		/// </summary>
		/// <param name="to">to copy to</param>
		/// <returns>object copied to</returns>
		public Item CopyTo(Item to)
		{
			// Each field of the target is overwritten with the result of this item's element
			// Copy(), cast back to its element type. The target's former element objects are
			// dropped, not merged.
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

		/// <summary>
		/// Copy implementation.
		/// </summary>
		/// <returns>the copy of this object</returns>
		public object Copy()
		{
			// Copy starts from a freshly constructed Item whose elements CopyTo then replaces. The
			// result is returned as object, which Collection.CopyTo stores in its ArrayList
			// without a cast.
			return CopyTo(new Item());
		}

		/// <summary>
		/// Write elements to output message
		/// </summary>
		/// <param name="outputMsg">where to output the message</param>
		public void DoWrite(
			Sequence outputMsg)
		{
			// Every field passes the same two checks. DontSend skips it outright; otherwise it is
			// added when marked ReqEmpty, even with no values, or when it holds at least one
			// value. For example, a fresh Item with only Set_CodeMeaning called adds just
			// CodeMeaning, because the other nine fields are Optional and empty.
			if (m_CodeValue.Mandatory != Mandatories.DontSend) {
				if ((m_CodeValue.Mandatory == Mandatories.ReqEmpty)
				 ||  (m_CodeValue.Count > 0)) {
					outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
				}
			}
			if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend) {
				if ((m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty)
				 ||  (m_CodingSchemeDesignator.Count > 0)) {
					outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
				}
			}
			if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend) {
				if ((m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty)
				 ||  (m_CodingSchemeVersion.Count > 0)) {
					outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
				}
			}
			if (m_CodeMeaning.Mandatory != Mandatories.DontSend) {
				if ((m_CodeMeaning.Mandatory == Mandatories.ReqEmpty)
				 ||  (m_CodeMeaning.Count > 0)) {
					outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextIdentifier.Mandatory != Mandatories.DontSend) {
				if ((m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty)
				 ||  (m_ContextIdentifier.Count > 0)) {
					outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
				}
			}
			if (m_MappingResource.Mandatory != Mandatories.DontSend) {
				if ((m_MappingResource.Mandatory == Mandatories.ReqEmpty)
				 ||  (m_MappingResource.Count > 0)) {
					outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend) {
				if ((m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty)
				 ||  (m_ContextGroupVersion.Count > 0)) {
					outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend) {
				if ((m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty)
				 ||  (m_ContextGroupExtensionFlag.Count > 0)) {
					outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend) {
				if ((m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty)
				 ||  (m_ContextGroupLocalVersion.Count > 0)) {
					outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
				}
			}
 			if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend) {
				if ((m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty)
				 ||  (m_ContextGroupExtensionCreatorUID.Count > 0)) {
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
				}
			}
		}

		/// <summary>
		/// Read all the items relating to group 0008
		/// </summary>
		/// <param name="group">the group</param>
		private void ReadGroup0008(Group group)
		{
			// Every element of the group is visited. Element numbers not listed in the switch
			// match no case and are ignored, so they are not kept on the Item.
			foreach (DataElementBase element in group) {
				ushort elementNumber = element.Tag.Element;
				switch (elementNumber) {
				// Each case passes the field by ref, together with the element types it accepts,
				// to the base-class SetDataElement, which may store a different object in the
				// field. The cases are not in numeric order (0x010F sits before 0x0105), which has
				// no effect on matching.
				case 0x0100:
					Type[] codeValueTypes = new Type[] { typeof(SH) };
					SetDataElement(ref m_CodeValue, element, codeValueTypes);
					break;
				case 0x0102:
					Type[] codingSchemeDesignatorTypes = new Type[] { typeof(SH) };
					SetDataElement(ref m_CodingSchemeDesignator, element, codingSchemeDesignatorTypes);
					break;
				case 0x0103:
					Type[] codingSchemeVersionTypes = new Type[] { typeof(SH) };
					SetDataElement(ref m_CodingSchemeVersion, element, codingSchemeVersionTypes);
					break;
				case 0x0104:
					Type[] codeMeaningTypes = new Type[] { typeof(LO) };
					SetDataElement(ref m_CodeMeaning, element, codeMeaningTypes);
					break;
				case 0x010F:
					Type[] contextIdentifierTypes = new Type[] { typeof(CS) };
					SetDataElement(ref m_ContextIdentifier, element, contextIdentifierTypes);
					break;
				case 0x0105:
					Type[] mappingResourceTypes = new Type[] { typeof(CS) };
					SetDataElement(ref m_MappingResource, element, mappingResourceTypes);
					break;
				case 0x0106:
					Type[] contextGroupVersionTypes = new Type[] { typeof(DT) };
					SetDataElement(ref m_ContextGroupVersion, element, contextGroupVersionTypes);
					break;
				case 0x010B:
					Type[] contextGroupExtensionFlagTypes = new Type[] { typeof(CS) };
					SetDataElement(ref m_ContextGroupExtensionFlag, element, contextGroupExtensionFlagTypes);
					break;
				case 0x0107:
					Type[] contextGroupLocalVersionTypes = new Type[] { typeof(DT) };
					SetDataElement(ref m_ContextGroupLocalVersion, element, contextGroupLocalVersionTypes);
					break;
				case 0x010D:
					Type[] contextGroupExtensionCreatorUIDTypes = new Type[] { typeof(UI) };
					SetDataElement(ref m_ContextGroupExtensionCreatorUID, element, contextGroupExtensionCreatorUIDTypes);
					break;
				}
			}
		}

		/// <summary>
		/// Read From Sequence
		/// </summary>
		/// <param name="inputMsg">where to input the message</param>
		public void Read(
			Sequence inputMsg)
		{
			// Groups are matched by number, and only group 0x0008 is read. Fields absent from the
			// input keep what they held before: they stay empty on a fresh Item, and on an Item
			// that was already used their earlier values remain.
			foreach (Group group in inputMsg) {
				ushort groupNumber = group.GroupNumber;
				switch (groupNumber) {
				case 0x0008:
					ReadGroup0008(group);
					break;
				}
			}
		}

        /// <summary>
        /// Validate the reading of the SQ
        /// </summary>
        public void Validate()
        {
			// Each of the ten elements checks its own value count, in field order. What happens on
			// a bad count is decided by the element class.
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
    /// Implement the DeIdentificationMethodCodeSequence sequence for a module or an item.
	/// </summary>
	public class Collection
	{
		/// <summary>
		/// The list of items.
		/// </summary>
		private ArrayList m_Items = new ArrayList();
		
		/// <summary>
		/// Optional/Required for this sequence.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.Mandatories m_Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Unspecified;
		
		#region Public methods
        /// <summary>
        /// Get an individual item
        /// </summary>
        public Item this[int index]
        {
            get
            {
                // Both accessors check the index against the current list size. With two items,
                // index 2 or -1 raises ArgumentOutOfRangeException with the sequence name and
                // index in the message, and the indexer never grows the list.
                if (index < 0 || index >= m_Items.Count)
                {
					string msg = String.Format("Sequence DeIdentificationMethodCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, msg);
                }
                // The cast holds because Append, Read, CopyTo and the setter only ever place Item
                // objects in the list.
                return (Item)m_Items[index];
            }
            set
            {
                if (index < 0 || index >= m_Items.Count)
                {
					string msg = String.Format("Sequence DeIdentificationMethodCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, msg);
                }
                // Only an existing slot can be replaced here; Append is the way to add entries.
                m_Items[index] = value;
            }
        }
		
        /// <summary>
        /// Get and Set the Mandatory values for this sequence
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.Mandatories Mandatory
        {
            // m_Mandatory starts as Unspecified and is only stored and returned by this property.
            // CopyTo does not carry it over, so a copy reports Unspecified.
            get { return m_Mandatory;}
            set { m_Mandatory = value;}
        }

		/// <summary>
		/// Append a new Item
		/// </summary>
		public Item Append(
			)
		{
			// The new item starts with all ten fields Optional and empty. It is returned so the
			// caller can fill it with the Set_ methods, and because the list holds the same
			// object, those changes appear when the collection is written.
			Item item = new Item();
			return Append(item);
		}

		/// <summary>
		/// Append an existing item.
		/// </summary>
		public Item Append(
			Item value
			)
		{
			// The given item itself is stored, not a copy, so later changes through any reference
			// to it show up in the collection. The same item appended twice is written twice.
			m_Items.Add(value);
			return value;
		}

		/// <summary>
		/// Return the number of items
		/// </summary>
		public int Count { get {return m_Items.Count;} }
		
        /// <summary>
        /// Dump
        /// </summary>
        /// <param name="margin">Left hand spacing</param>
        /// <returns>this object as a string</returns>
        public string Dump(string margin)
        {
            string text;
            try
            {
                // The output is one header line, then, for each item, a numbered line followed by
                // that item's own text indented four spaces beyond margin. For example, with a
                // margin of two spaces and one item, the text is "
                // DeIdentificationMethodCodeSequence", then "    Item 0", then four spaces
                // followed by item.Dump called with six spaces.
                System.Text.StringBuilder sTxt = new System.Text.StringBuilder();
                sTxt.Append(margin);
                sTxt.Append("DeIdentificationMethodCodeSequence\r\n");
                int ii = 0;
                foreach (Item item in m_Items)
                {
                    sTxt.Append(margin);
                    sTxt.Append("  Item ");
                    sTxt.Append(ii.ToString());
                    sTxt.Append("\r\n");
                    ii ++;
                    sTxt.Append(margin);
                    sTxt.Append("  ");
                    sTxt.Append(item.Dump(margin + "    "));
                }
                text = sTxt.ToString();
            }
            catch (Exception ex)
            {
                // An exception while building the text is logged at Error level when that level is
                // enabled. It is then replaced by a fixed marker string, so Dump reports the
                // failure through its return value rather than by throwing.
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                {
                    LogMsg.Error(LogInfo.Subsystem, ex);
                }
                text = "*** Dump Error ***";
            }
            return text;
        }

        /// <summary>
        /// Validate the reading of the SQ
        /// </summary>
        public void Validate()
        {
            // Count is read once before the loop, and each item is reached through the indexer and
            // validated in list order.
            int count = m_Items.Count;
            for (int ii = 0; ii < count; ii++)
            {
                this[ii].Validate();
            }
        }

        /// <summary>
        /// Read the Sequence
        /// </summary>
        /// <param name="inputSq">where to read</param>
        public void Read(
            SQ inputSq
            )
        {
            // Each Sequence in inputSq becomes a new Item appended after any existing ones. The
            // list is not cleared first, so reading twice without Clear doubles the entries.
            foreach (Sequence sq in inputSq)
            {
                Item item = new Item();
                item.Read(sq);
                m_Items.Add(item);
            }
        }

        /// <summary>
        /// Write the collection to the output
        /// </summary>
        public void Write(
            SQ outputSq
            )
        {
            // Items are written in list order, each adding its own item to outputSq. An empty list
            // adds nothing to outputSq.
            foreach (Item item in m_Items)
            {
                item.Write(outputSq);
            }
        }
        /// <summary>
        /// Write the collection to the output.  The Sequence has not yet
        /// been added to the sequence.
        /// </summary>
        public void Write(
            Sequence outputMsg
            )
        {
            // A new SQ is built for the sequence tag, filled, and then added to outputMsg. The Add
            // runs even with no items, so an empty collection still adds an SQ holding zero items.
            SQ outputSq = new SQ(Tags.DeidentificationMethodCodeSequence);
            Write(outputSq);
            outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
        }

        #endregion // Public methods
        /// <summary>
        /// CopyTo implementation
        /// </summary>
        /// <param name="to">Where to copy to</param>
        public Collection CopyTo(Collection to)
        {
            // Copies are appended to whatever the target already holds, so CopyTo into a non-empty
            // collection merges rather than replaces. Copy avoids this by starting from a new
            // Collection.
            foreach (Item item in m_Items)
            {
                to.m_Items.Add(item.Copy());
            }
            return to;
        }

        /// <summary>
        /// Copy implementation
        /// </summary>
        public Collection Copy()
        {
            return CopyTo(new Collection());

        }

        /// <summary>
        /// Clear contents
        /// </summary>
        public void Clear()
        {
            // Only the items are removed; the Mandatory setting is kept.
            m_Items.Clear();
        }

		#region Enumerator

		/// <summary>
		/// Enumerator class, used by foreach.
		/// </summary>
		public class Enumerator
		{
			/// <param name="collection">The Collection</param>
			public Enumerator(
				Collection collection)
			{
				// The enumerator holds the live collection and starts before the first item, so
				// the first MoveNext moves to index 0.
				m_Collection = collection;
				nIndex = -1;
			}

			/// <summary>
			/// The index
			/// </summary>
			private int nIndex;

			/// <summary>
			/// The object being enumerated.
			/// </summary>
			private Collection m_Collection;

			/// <summary>
			/// True if there are more elements in the collection.	If there are, read Current to get the current element in the list.
			/// </summary>
			public bool MoveNext()
			{
				// Count is re-read on every call, so items appended during a foreach are also
				// visited. An empty collection returns false on the first call.
				nIndex ++;
				return nIndex < m_Collection.Count;
			}

			/// <summary>
			/// Get the current element in the enumeration.	Does not increment the enumerator.
			/// </summary>
			public Item Current
			{
				get
				{
					// Current goes through the collection indexer, so reading it before MoveNext
					// (index -1) or after MoveNext returned false throws
					// ArgumentOutOfRangeException.
					return m_Collection[nIndex];
				}
			}

		} // class Enumerator

		/// <summary>
		/// Return an enumerator for this collection
		/// </summary>
		public Enumerator GetEnumerator()
		{
			// C# foreach uses this public GetEnumerator and the Enumerator's MoveNext and Current
			// by pattern, without IEnumerable. Each call starts a new pass from the beginning,
			// since the Enumerator has no Reset.
			return new Enumerator(this);
		} // method GetEnumerator

		#endregion // Enumerator

	} // class Collection

} // namespace
