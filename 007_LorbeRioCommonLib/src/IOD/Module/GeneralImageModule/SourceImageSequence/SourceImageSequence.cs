/*
 * Models one item of a DICOM image sequence and the collection that holds such items. Each Item
 * keeps seven attributes: six single data elements and one nested code sequence, each created with
 * its tag and requirement level in Create. Read walks an incoming Sequence group by group and
 * routes each known tag into the matching field. DoWrite emits the fields in a fixed order,
 * filtered by their requirement levels. Collection wraps a list of Items: it builds one Item per
 * sequence item on Read, and on Write it wraps every item in a single SQ element.
 */
using System;
using System.Text;
using System.Collections;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.GeneralImageModule.SourceImageSequence {
	/// <summary>
	/// Summary description for Item.
	/// Reference: PS 3.3-2004 - Table C.7.6.1-1a - GENERAL IMEAGE MODULE ATTRIBUTES
	/// </summary>
	public class Item : ItemBase 	{
		/// <summary>
		/// Every field is built by Create from the constructor, so each getter, setter and reader
		/// can assume it is already non-null.
		/// </summary>
		private UI		m_ReferencedSOPClassUID;
		private UI		m_ReferencedSOPInstanceUID;
		private IS		m_ReferencedFrameNumber;
		private US		m_ReferencedSegmentNumber;
		/// <summary>
		/// Unlike the other fields this is a nested list of items, not a single value. It is read
		/// from an SQ element and written back as one through its own Write.
		/// </summary>
		private IOD.Module.GeneralImageModule.SourceImageSequence.PurposeOfReferenceCodeSequence.Collection		m_PurposeOfReferenceCodeSequence;
		private CS		m_SpatialLocationsPreserved;
		private CS		m_PatientOrientation;

		public UI ReferencedSOPClassUID {
			get { return m_ReferencedSOPClassUID; }
		}

		/// <summary>
		/// Empty then Count = 1 leaves index 0 in place for the assignment, so after the call the
		/// element carries this one value whatever it held before.
		/// </summary>
		public void Set_ReferencedSOPClassUID (string value)	{
			m_ReferencedSOPClassUID.Empty ();
			m_ReferencedSOPClassUID.Count = 1;
			m_ReferencedSOPClassUID[0] = value;
		}

		/// <summary>
		/// Returns the caller's fallback when the element has no values. This lets optional
		/// attributes be read without a Count check.
		/// </summary>
		public string GetFirst_ReferencedSOPClassUID (string defaultValue)	{
			if (m_ReferencedSOPClassUID.Count == 0) return defaultValue;
			else return m_ReferencedSOPClassUID[0];
		}

		/// <summary>
		/// Throwing overload for callers that treat a missing value as an error; the message names
		/// the attribute.
		/// </summary>
		public string GetFirst_ReferencedSOPClassUID ()	{
			if (m_ReferencedSOPClassUID.Count == 0) throw (new System.ApplicationException ("ReferencedSOPClassUID is empty"));
			else return m_ReferencedSOPClassUID[0];
		}

		public UI ReferencedSOPInstanceUID {
			get { return m_ReferencedSOPInstanceUID; }
		}

		public void Set_ReferencedSOPInstanceUID (string value)	{
			m_ReferencedSOPInstanceUID.Empty ();
			m_ReferencedSOPInstanceUID.Count = 1;
			m_ReferencedSOPInstanceUID[0] = value;
		}

		public string GetFirst_ReferencedSOPInstanceUID (string defaultValue)	{
			if (m_ReferencedSOPInstanceUID.Count == 0) return defaultValue;
			else return m_ReferencedSOPInstanceUID[0];
		}

		public string GetFirst_ReferencedSOPInstanceUID ()	{
			if (m_ReferencedSOPInstanceUID.Count == 0) throw (new System.ApplicationException ("ReferencedSOPInstanceUID is empty"));
			else return m_ReferencedSOPInstanceUID[0];
		}

		public IS ReferencedFrameNumber {
			get { return m_ReferencedFrameNumber; }
		}

		public void Set_ReferencedFrameNumber (string value)	{
			m_ReferencedFrameNumber.Empty ();
			m_ReferencedFrameNumber.Count = 1;
			m_ReferencedFrameNumber[0] = value;
		}

		public string GetFirst_ReferencedFrameNumber (string defaultValue)	{
			if (m_ReferencedFrameNumber.Count == 0) return defaultValue;
			else return m_ReferencedFrameNumber[0];
		}

		public string GetFirst_ReferencedFrameNumber ()	{
			if (m_ReferencedFrameNumber.Count == 0) throw (new System.ApplicationException ("ReferencedFrameNumber is empty"));
			else return m_ReferencedFrameNumber[0];
		}

		public US ReferencedSegmentNumber {
			get { return m_ReferencedSegmentNumber; }
		}

		/// <summary>
		/// Same single-value replacement as the string setters, but typed as ushort to match the US
		/// element's indexer.
		/// </summary>
		public void Set_ReferencedSegmentNumber (ushort value)	{
			m_ReferencedSegmentNumber.Empty ();
			m_ReferencedSegmentNumber.Count = 1;
			m_ReferencedSegmentNumber[0] = value;
		}

		public ushort GetFirst_ReferencedSegmentNumber (ushort defaultValue)	{
			if (m_ReferencedSegmentNumber.Count == 0) return defaultValue;
			else return m_ReferencedSegmentNumber[0];
		}

		public ushort GetFirst_ReferencedSegmentNumber ()	{
			if (m_ReferencedSegmentNumber.Count == 0) throw (new System.ApplicationException ("ReferencedSegmentNumber is empty"));
			else return m_ReferencedSegmentNumber[0];
		}

		public IOD.Module.GeneralImageModule.SourceImageSequence.PurposeOfReferenceCodeSequence.Collection PurposeOfReferenceCodeSequence {
			get { return m_PurposeOfReferenceCodeSequence; }
		}

		/// <summary>
		/// Appends a new item only when the collection is empty, then returns item 0. Repeated
		/// calls therefore return the same item rather than growing the list.
		/// </summary>
		public IOD.Module.GeneralImageModule.SourceImageSequence.PurposeOfReferenceCodeSequence.Item GetAppend_PurposeOfReferenceCodeSequence ()	{
			if (m_PurposeOfReferenceCodeSequence.Count == 0) m_PurposeOfReferenceCodeSequence.Append ();
			return m_PurposeOfReferenceCodeSequence[0];
		}

		public IOD.Module.GeneralImageModule.SourceImageSequence.PurposeOfReferenceCodeSequence.Item GetFirst_PurposeOfReferenceCodeSequence ()	{
			if (m_PurposeOfReferenceCodeSequence.Count == 0) throw (new System.ApplicationException ("PurposeOfReferenceCodeSequence is empty"));
			return m_PurposeOfReferenceCodeSequence[0];
		}

		/// <summary>
		/// Hands back the caller's item unchanged when there is nothing to read. The collection is
		/// not modified.
		/// </summary>
		public IOD.Module.GeneralImageModule.SourceImageSequence.PurposeOfReferenceCodeSequence.Item GetFirst_PurposeOfReferenceCodeSequence (IOD.Module.GeneralImageModule.SourceImageSequence.PurposeOfReferenceCodeSequence.Item defaultValue)	{
			if (m_PurposeOfReferenceCodeSequence.Count == 0) return defaultValue;
			else return m_PurposeOfReferenceCodeSequence[0];
		}

		public CS SpatialLocationsPreserved {
			get { return m_SpatialLocationsPreserved; }
		}

		public void Set_SpatialLocationsPreserved (string value)	{
			m_SpatialLocationsPreserved.Empty ();
			m_SpatialLocationsPreserved.Count = 1;
			m_SpatialLocationsPreserved[0] = value;
		}

		public string GetFirst_SpatialLocationsPreserved (string defaultValue)	{
			if (m_SpatialLocationsPreserved.Count == 0) return defaultValue;
			else return m_SpatialLocationsPreserved[0];
		}

		public string GetFirst_SpatialLocationsPreserved ()	{
			if (m_SpatialLocationsPreserved.Count == 0) throw (new System.ApplicationException ("SpatialLocationsPreserved is empty"));
			else return m_SpatialLocationsPreserved[0];
		}

		public CS PatientOrientation {
			get { return m_PatientOrientation; }
		}

		public void Set_PatientOrientation (string value)	{
			m_PatientOrientation.Empty ();
			m_PatientOrientation.Count = 1;
			m_PatientOrientation[0] = value;
		}

		public string GetFirst_PatientOrientation (string defaultValue)	{
			if (m_PatientOrientation.Count == 0) return defaultValue;
			else return m_PatientOrientation[0];
		}

		public string GetFirst_PatientOrientation ()	{
			if (m_PatientOrientation.Count == 0) throw (new System.ApplicationException ("PatientOrientation is empty"));
			else return m_PatientOrientation[0];
		}

		/// <summary>
		/// Create must run here because every accessor and Read dereferences the fields without
		/// null checks.
		/// </summary>
		public Item () {
			Create ();
		}

		private void Create ()	{
			// The 32-bit tag splits into a group and an element. For example, 0x00081150 is group
			// 0x0008, element 0x1150, which is the pair ReadGroup0008 matches when reading.
			m_ReferencedSOPClassUID = new UI ((DicomTag) 0x00081150u);
			m_ReferencedSOPClassUID.Mandatory = Mandatories.Req;
			m_ReferencedSOPInstanceUID = new UI ((DicomTag) 0x00081155u);
			m_ReferencedSOPInstanceUID.Mandatory = Mandatories.Req;
			m_ReferencedFrameNumber = new IS ((DicomTag) 0x00081160u);
			m_ReferencedFrameNumber.Mandatory = Mandatories.Optional;
			m_ReferencedSegmentNumber = new US ((DicomTag) 0x0062000bu);
			m_ReferencedSegmentNumber.Mandatory = Mandatories.Optional;
			// No requirement level is assigned to the nested collection here, so it keeps whatever
			// its own constructor sets.
			m_PurposeOfReferenceCodeSequence = new LorbeRio.Common.Lib.IOD.Module.GeneralImageModule.SourceImageSequence.PurposeOfReferenceCodeSequence.Collection ();
			m_SpatialLocationsPreserved = new CS ((DicomTag) 0x0028135au);
			m_SpatialLocationsPreserved.Mandatory = Mandatories.Optional;
			m_PatientOrientation = new CS ((DicomTag) 0x00200020u);
			m_PatientOrientation.Mandatory = Mandatories.Optional;
		}

		/// <summary>
		/// Adds a fresh item to the given SQ and fills it through DoWrite. Each call adds one more
		/// item even if this Item was written before.
		/// </summary>
		public void Write (SQ outputSq) {
			Sequence outputMsg = outputSq.AddItem();
			DoWrite (outputMsg);
		}

		public string Dump (string margin) {
			return "Unimplemented";
		}

		/// <summary>
		/// Replaces each of the target's fields with a copy of this one's, including a copy of the
		/// nested collection. Later edits to either Item do not reach the other's element objects.
		/// </summary>
		public Item CopyTo (Item to) {
			to.m_ReferencedSOPClassUID = (UI) m_ReferencedSOPClassUID.Copy();
			to.m_ReferencedSOPInstanceUID = (UI) m_ReferencedSOPInstanceUID.Copy();
			to.m_ReferencedFrameNumber = (IS) m_ReferencedFrameNumber.Copy();
			to.m_ReferencedSegmentNumber = (US) m_ReferencedSegmentNumber.Copy();
			to.m_PurposeOfReferenceCodeSequence = m_PurposeOfReferenceCodeSequence.Copy();
			to.m_SpatialLocationsPreserved = (CS) m_SpatialLocationsPreserved.Copy();
			to.m_PatientOrientation = (CS) m_PatientOrientation.Copy();
			return to;
		}

		/// <summary>
		/// Returns object, so callers that need an Item must cast the result.
		/// </summary>
		public object Copy() {
			return CopyTo (new Item());
		}

		/// <summary>
		/// For each field, DontSend suppresses it entirely, and ReqEmpty writes it even with zero
		/// values. Any other level writes it only when it has values. For example, a Req element
		/// with Count 0 is skipped here, and an Optional one with Count 1 is added.
		/// </summary>
		public void DoWrite (Sequence outputMsg) {
			if (m_ReferencedSOPClassUID.Mandatory != Mandatories.DontSend) {
				if (m_ReferencedSOPClassUID.Mandatory == Mandatories.ReqEmpty || m_ReferencedSOPClassUID.Count > 0) {
					outputMsg.Add ((DataElementBase) m_ReferencedSOPClassUID, Sequence.DupFlag.Replace);
				}
			}
			if (m_ReferencedSOPInstanceUID.Mandatory != Mandatories.DontSend) {
				if (m_ReferencedSOPInstanceUID.Mandatory == Mandatories.ReqEmpty || m_ReferencedSOPInstanceUID.Count > 0) {
					outputMsg.Add ((DataElementBase) m_ReferencedSOPInstanceUID, Sequence.DupFlag.Replace);
				}
			}
			if (m_ReferencedFrameNumber.Mandatory != Mandatories.DontSend) {
				if (m_ReferencedFrameNumber.Mandatory == Mandatories.ReqEmpty || m_ReferencedFrameNumber.Count > 0) {
					outputMsg.Add ((DataElementBase) m_ReferencedFrameNumber, Sequence.DupFlag.Replace);
				}
			}
			if (m_ReferencedSegmentNumber.Mandatory != Mandatories.DontSend) {
				if (m_ReferencedSegmentNumber.Mandatory == Mandatories.ReqEmpty || m_ReferencedSegmentNumber.Count > 0) {
					outputMsg.Add ((DataElementBase) m_ReferencedSegmentNumber, Sequence.DupFlag.Replace);
				}
			}
			// The nested collection builds and adds its own SQ element to outputMsg instead of
			// being added directly like the data elements.
			if (m_PurposeOfReferenceCodeSequence.Mandatory != Mandatories.DontSend) {
				if (m_PurposeOfReferenceCodeSequence.Mandatory == Mandatories.ReqEmpty || m_PurposeOfReferenceCodeSequence.Count > 0) {
					m_PurposeOfReferenceCodeSequence.Write (outputMsg);
				}
			}
			if (m_SpatialLocationsPreserved.Mandatory != Mandatories.DontSend) {
				if (m_SpatialLocationsPreserved.Mandatory == Mandatories.ReqEmpty || m_SpatialLocationsPreserved.Count > 0) {
					outputMsg.Add ((DataElementBase) m_SpatialLocationsPreserved, Sequence.DupFlag.Replace);
				}
			}
			if (m_PatientOrientation.Mandatory != Mandatories.DontSend) {
				if (m_PatientOrientation.Mandatory == Mandatories.ReqEmpty || m_PatientOrientation.Count > 0) {
					outputMsg.Add ((DataElementBase) m_PatientOrientation, Sequence.DupFlag.Replace);
				}
			}
		}

		/// <summary>
		/// Elements of this group with other element numbers fall through the switch and are
		/// ignored.
		/// </summary>
		private void ReadGroup0008 (Group group)	{
			foreach (DataElementBase dataElement in group) {
				switch (dataElement.Tag.Element) {
					case (ushort) 0x1150:
						// The field is passed by ref with the accepted element types so the
						// ItemBase helper can replace the field with the incoming element.
						Type[] types1 = {typeof (UI)};
						SetDataElement (ref m_ReferencedSOPClassUID, dataElement, types1);
						break;
					case (ushort) 0x1155:
						Type[] types2 = {typeof (UI)};
						SetDataElement (ref m_ReferencedSOPInstanceUID, dataElement, types2);
						break;
					case (ushort) 0x1160:
						Type[] types3 = {typeof (IS)};
						SetDataElement (ref m_ReferencedFrameNumber, dataElement, types3);
						break;
				}
			}
		}

		private void ReadGroup0062 (Group group)	{
			foreach (DataElementBase dataElement in group) {
				switch (dataElement.Tag.Element) {
					case (ushort) 0x000b:
						Type[] types1 = {typeof (US)};
						SetDataElement (ref m_ReferencedSegmentNumber, dataElement, types1);
						break;
				}
			}
		}

		private void ReadGroup0040 (Group group)	{
			foreach (DataElementBase dataElement in group) {
				switch (dataElement.Tag.Element) {
					case (ushort) 0xa170:
						// An element with this number that is not an SQ is skipped. A matching one
						// appends its items to whatever the collection already holds.
						if (dataElement is SQ) m_PurposeOfReferenceCodeSequence.Read ((SQ) dataElement);
						break;
				}
			}
		}

		private void ReadGroup0028 (Group group)	{
			foreach (DataElementBase dataElement in group) {
				switch (dataElement.Tag.Element) {
					case (ushort) 0x135a:
						Type[] types1 = {typeof (CS)};
						SetDataElement (ref m_SpatialLocationsPreserved, dataElement, types1);
						break;
				}
			}
		}

		private void ReadGroup0020 (Group group)	{
			foreach (DataElementBase dataElement in group) {
				switch (dataElement.Tag.Element) {
					case (ushort) 0x0020:
						Type[] types1 = {typeof (CS)};
						SetDataElement (ref m_PatientOrientation, dataElement, types1);
						break;
				}
			}
		}

		/// <summary>
		/// Dispatches on the group number and then on the element number inside each group helper.
		/// Tags in any other group are dropped without error.
		/// </summary>
		public void Read (Sequence inputMsg) 	{
			foreach (Group group in inputMsg) {
				switch (group.GroupNumber) {
					case (ushort) 0x0008:
						ReadGroup0008 (group);
						break;
					case (ushort) 0x0062:
						ReadGroup0062 (group);
						break;
					case (ushort) 0x0040:
						ReadGroup0040 (group);
						break;
					case (ushort) 0x0028:
						ReadGroup0028 (group);
						break;
					case (ushort) 0x0020:
						ReadGroup0020 (group);
						break;
				}
			}
		}

		/// <summary>
		/// Checks each element's value count and then recurses into the nested collection's items.
		/// </summary>
		public void Validate () {
			m_ReferencedSOPClassUID.ValidateCount ();
			m_ReferencedSOPInstanceUID.ValidateCount ();
			m_ReferencedFrameNumber.ValidateCount ();
			m_ReferencedSegmentNumber.ValidateCount ();
			m_PurposeOfReferenceCodeSequence.Validate ();
			m_SpatialLocationsPreserved.ValidateCount ();
			m_PatientOrientation.ValidateCount ();
		}

	}	// End of Item class

	#region Underlying Collection Services
	/// <summary>
	/// Holds items in an untyped ArrayList. The indexer and Enumerator cast them back to Item.
	/// </summary>
	public class Collection	{
		private ArrayList m_Items = new ArrayList();
		private Mandatories m_Mandatory = Mandatories.Unspecified;
		public Item this [int index] {
			get {
				// Valid indexes are 0 to Count-1. With two items, index 2 or -1 throws
				// ArgumentOutOfRangeException with the index in the message.
				if (index < 0 || index >= m_Items.Count) {
					string messageText;
					messageText = string.Format ("Sequence SourceImageSequence element #{0} does not exist", index.ToString());
					throw (new ArgumentOutOfRangeException ("index", (object) index, messageText));
				}
				return (Item) m_Items[index];
			}
			set {
				// The setter can only replace an existing slot. Adding items goes through Append.
				if (index < 0 || index >= m_Items.Count) {
					string messageText;
					messageText = string.Format ("Sequence SourceImageSequence element #{0} does not exist", index.ToString());
					throw (new ArgumentOutOfRangeException ("index", (object) index, messageText));
				}
				m_Items[index] = value;
			}
		}

		public Mandatories Mandatory {
			get {	return m_Mandatory; }
			set	{	m_Mandatory = value; }
		}

		/// <summary>
		/// Creates an empty Item (all fields constructed, no values) and returns it so the caller
		/// can fill it in place.
		/// </summary>
		public Item Append () {
			Item value =  new Item ();
			return Append (value);
		}

		public Item Append (Item value) {
			m_Items.Add (value);
			return value;
		}

		public int Count {
			get { return m_Items.Count; }
		}

		/// <summary>
		/// Builds an indented listing with one header line per item followed by that item's own
		/// Dump text nested one level deeper.
		/// </summary>
		public string Dump (string margin) {
			string ss;
			try {
				StringBuilder sb = new StringBuilder();
				sb.Append(margin + "SourceImageSequence\r\n");
				int n = 0;
				foreach (Item item in m_Items) {
					sb.Append (margin + "  Item " + n.ToString() + "\r\n");
					++n;
					sb.Append (margin + "  " + item.Dump(margin + "    "));
				}
				ss = sb.ToString();
			} catch (Exception eee) {
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error)) LogMsg.Error(LogInfo.Subsystem, eee);
				ss = "*** Dump Error ***";
			}
			return ss;
		}

		/// <summary>
		/// Count is captured once before the loop, and each item is fetched through the
		/// bounds-checked indexer.
		/// </summary>
		public void Validate () {
			int count = m_Items.Count;
			for (int ii = 0;  ii < count;  ++ii) {
				this[ii].Validate();
			}
		}

		/// <summary>
		/// Creates one Item per sequence item in the SQ and appends it. Existing items are kept, so
		/// reading twice without Clear doubles the list.
		/// </summary>
		public void Read (SQ inputSq) {
			foreach (Sequence inputMsg in inputSq) {
				Item item = new Item ();
				item.Read (inputMsg);
				m_Items.Add (item);
			}
		}

		/// <summary>
		/// Each item adds its own entry to the SQ in list order, which keeps the item order on
		/// output.
		/// </summary>
		public void Write (SQ outputSq) {
			foreach (Item item in m_Items) {
				item.Write (outputSq);
			}
		}

		/// <summary>
		/// The SQ is built and added even when the collection is empty, producing an element with
		/// no items. Replace is passed as the duplicate flag when it is added to outputMsg.
		/// </summary>
		public void Write (Sequence outputMsg) {
			SQ element = new SQ ((DicomTag) 0x00082112u);
			Write (element);
			outputMsg.Add (element, Sequence.DupFlag.Replace);
		}

		/// <summary>
		/// Appends copies of this collection's items to the target without clearing it first, so
		/// the target's existing items stay ahead of the copies.
		/// </summary>
		public Collection CopyTo(Collection to) {
			foreach (Item item in m_Items) {
				to.m_Items.Add(item.Copy());
			}
			return to;
		}

		public Collection Copy() {
			return CopyTo (new Collection());
		}

		public void Clear() {
			m_Items.Clear();
		}

		public Enumerator GetEnumerator () {
			return new Enumerator (this);
		}
		/// <summary>
		/// Supplies the GetEnumerator/MoveNext/Current pattern that C# foreach accepts without
		/// IEnumerable. Starting at -1 makes the first MoveNext land on item 0.
		/// </summary>
		public class Enumerator	{
			private int nIndex;
			private Collection m_Collection;
			public Enumerator(Collection collection) {
				m_Collection = collection;
				nIndex	 = -1;
			}
			/// <summary>
			/// Count is reread on every step, so items appended during enumeration are also
			/// visited.
			/// </summary>
			public bool MoveNext() {
				nIndex++;
				return (nIndex < m_Collection.Count);
			}
			public Item Current {
				get {
					return m_Collection [nIndex];
				}
			}
		}
	}
	#endregion
}
