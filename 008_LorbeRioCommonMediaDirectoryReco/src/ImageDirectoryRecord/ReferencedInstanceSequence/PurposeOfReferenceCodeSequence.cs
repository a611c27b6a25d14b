/*
 * Models one item of the ReferencedInstanceSequence in an image directory record, holding two UID
 * elements and a nested PurposeOfReferenceCodeSequence collection, plus a Collection of such
 * items. On read, Collection.Read creates one Item per sequence item in an SQ, and Item.Read
 * routes groups 0x0008 and 0x0040 to per-group readers that pick elements by element number. On
 * write, Collection.Write wraps the items in a fresh SQ tagged ReferencedInstanceSequence, and
 * each Item adds one sequence item and emits only the elements that its Mandatory setting and
 * value count allow. The Item constructor runs Create, so every field exists before any accessor,
 * read or write touches it.
 */
using System;
using System.Text;
using System.Collections;

using LorbeRio.Common.Lib;
using LorbeRio.Logger;



using DicomTag = LorbeRio.Common.Lib.DataElement.DicomTag;
using DataElementBase = LorbeRio.Common.Lib.DataElement.DataElementBase;
using Group = LorbeRio.Common.Lib.DataElement.Group;
using Mandatories = LorbeRio.Common.Lib.DataElement.Mandatories;
using SQ = LorbeRio.Common.Lib.DataElement.SQ;
using Sequence = LorbeRio.Common.Lib.DataElement.Sequence;
using UI = LorbeRio.Common.Lib.DataElement.UI;

using LorbeRio.Common.Media.DirectoryRecords.ImageDirectoryRecord.ReferencedInstanceSequence.PurposeOfReferenceCodeSequence;

namespace LorbeRio.Common.Media.DirectoryRecords.ImageDirectoryRecord.ReferencedInstanceSequence {
//================================================================================================

	public class Item : LorbeRio.Common.Lib.IOD.Module.ItemBase {
	//===========================================================

		private UI m_ReferencedSOPClassUID;
		private UI m_ReferencedSOPInstanceUID;
		/// <summary>
		/// Nested code sequence; it is built in Create and replaced by a copy in CopyTo, so callers
		/// holding the old reference from the accessor keep the old object.
		/// </summary>
		private LorbeRio.Common.Media.DirectoryRecords.ImageDirectoryRecord.ReferencedInstanceSequence.PurposeOfReferenceCodeSequence.Collection m_PurposeOfReferenceCodeSequence;

		public UI ReferencedSOPClassUID {
			get { return m_ReferencedSOPClassUID; }
		}	// end of ReferencedSOPClassUID Accessor

		/// <summary>
		/// Leaves the element with exactly one value: Empty clears it, Count = 1 makes one slot,
		/// and the string fills slot 0.
		/// </summary>
		public void Set_ReferencedSOPClassUID (string value) {
			m_ReferencedSOPClassUID.Empty ();
			m_ReferencedSOPClassUID.Count = 1;
			m_ReferencedSOPClassUID[0] = value;
		}	// end of Set_ReferencedSOPClassUID 

		/// <summary>
		/// Returns the first value, or defaultValue when the element holds none, so an absent UID
		/// can be read without catching.
		/// </summary>
		public string GetFirst_ReferencedSOPClassUID (string defaultValue) {
			if (m_ReferencedSOPClassUID.Count == 0) {
				return defaultValue;
			}
			return m_ReferencedSOPClassUID[0];
		}	// end of GetFirst_ReferencedSOPClassUID 

		/// <summary>
		/// Strict variant: an empty element raises ApplicationException instead of returning a
		/// default.
		/// </summary>
		public string GetFirst_ReferencedSOPClassUID () {
			if (m_ReferencedSOPClassUID.Count == 0) {
				throw new ApplicationException ("ReferencedSOPClassUID is empty");
			}
			return m_ReferencedSOPClassUID[0];
		}	// end of GetFirst_ReferencedSOPClassUID 

		public UI ReferencedSOPInstanceUID {
			get { return m_ReferencedSOPInstanceUID; }
		}	// end of ReferencedSOPInstanceUID Accessor

		public void Set_ReferencedSOPInstanceUID (string value) {
			m_ReferencedSOPInstanceUID.Empty ();
			m_ReferencedSOPInstanceUID.Count = 1;
			m_ReferencedSOPInstanceUID[0] = value;
		}	// end of Set_ReferencedSOPInstanceUID 

		public string GetFirst_ReferencedSOPInstanceUID (string defaultValue) {
			if (m_ReferencedSOPInstanceUID.Count == 0) {
				return defaultValue;
			}
			return m_ReferencedSOPInstanceUID[0];
		}	// end of GetFirst_ReferencedSOPInstanceUID 

		public string GetFirst_ReferencedSOPInstanceUID () {
			if (m_ReferencedSOPInstanceUID.Count == 0) {
				throw new ApplicationException ("ReferencedSOPInstanceUID is empty");
			}
			return m_ReferencedSOPInstanceUID[0];
		}	// end of GetFirst_ReferencedSOPInstanceUID 

		public LorbeRio.Common.Media.DirectoryRecords.ImageDirectoryRecord.ReferencedInstanceSequence.PurposeOfReferenceCodeSequence.Collection PurposeOfReferenceCodeSequence {
			get { return m_PurposeOfReferenceCodeSequence; }
		}	// end of PurposeOfReferenceCodeSequence Accessor

		/// <summary>
		/// Get-or-create: it appends a new item only when the nested collection is empty, so
		/// repeated calls return the same first item rather than growing the list.
		/// </summary>
		public LorbeRio.Common.Media.DirectoryRecords.ImageDirectoryRecord.ReferencedInstanceSequence.PurposeOfReferenceCodeSequence.Item GetAppend_PurposeOfReferenceCodeSequence () {
			if (m_PurposeOfReferenceCodeSequence.Count == 0) {
				m_PurposeOfReferenceCodeSequence.Append ();
			}
			return m_PurposeOfReferenceCodeSequence[0];
		}	// end of GetAppend_PurposeOfReferenceCodeSequence 

		public LorbeRio.Common.Media.DirectoryRecords.ImageDirectoryRecord.ReferencedInstanceSequence.PurposeOfReferenceCodeSequence.Item GetFirst_PurposeOfReferenceCodeSequence () {
			if (m_PurposeOfReferenceCodeSequence.Count == 0) {
				throw new ApplicationException ("PurposeOfReferenceCodeSequence is empty");
			}
			return m_PurposeOfReferenceCodeSequence[0];
		}	// end of GetFirst_PurposeOfReferenceCodeSequence 

		public LorbeRio.Common.Media.DirectoryRecords.ImageDirectoryRecord.ReferencedInstanceSequence.PurposeOfReferenceCodeSequence.Item GetFirst_PurposeOfReferenceCodeSequence (LorbeRio.Common.Media.DirectoryRecords.ImageDirectoryRecord.ReferencedInstanceSequence.PurposeOfReferenceCodeSequence.Item defaultValue) {
			if (m_PurposeOfReferenceCodeSequence.Count == 0) {
				return defaultValue;
			}
			return m_PurposeOfReferenceCodeSequence[0];
		}	// end of GetFirst_PurposeOfReferenceCodeSequence 

		/// <summary>
		/// Constructor
		/// </summary>
		public Item () {
			Create ();
		}	// end of Item constructor 

		/// <summary>
		/// Builds each element with its tag and marks both UIDs Optional; the nested collection
		/// keeps its own default Mandatory of Unspecified.
		/// </summary>
		private void Create () {
			m_ReferencedSOPClassUID = new UI (DicomTag.ReferencedSOPClassUID);
			m_ReferencedSOPClassUID.Mandatory = Mandatories.Optional;
			m_ReferencedSOPInstanceUID = new UI (DicomTag.ReferencedSOPInstanceUID);
			m_ReferencedSOPInstanceUID.Mandatory = Mandatories.Optional;
			m_PurposeOfReferenceCodeSequence = new LorbeRio.Common.Media.DirectoryRecords.ImageDirectoryRecord.ReferencedInstanceSequence.PurposeOfReferenceCodeSequence.Collection ();
		}	// end of Create 

		/// <summary>
		/// Adds one new item to the output SQ and fills it through DoWrite, so each call produces
		/// exactly one sequence item.
		/// </summary>
		public void Write (SQ outputSq) {
			Sequence outputMsg = outputSq.AddItem ();
			DoWrite (outputMsg);
		}	// end of Write method 

		public string Dump (string margin) {
			return "Unimplemented";
		}	// end of Dump 

		/// <summary>
		/// Copies all three fields into an existing Item by replacing its element objects rather
		/// than editing them in place, and returns that Item for chaining.
		/// </summary>
		public Item CopyTo (Item to) {
			to.m_ReferencedSOPClassUID = (UI)m_ReferencedSOPClassUID.Copy ();
			to.m_ReferencedSOPInstanceUID = (UI)m_ReferencedSOPInstanceUID.Copy ();
			to.m_PurposeOfReferenceCodeSequence = m_PurposeOfReferenceCodeSequence.Copy ();
			return to; 
		}	// end of Copy

		public object Copy () {
			return CopyTo (new Item ());
		}	// end of Copy 

		/// <summary>
		/// Each element passes two gates: it is skipped outright when DontSend, and otherwise it is
		/// written only when it holds values or is ReqEmpty. For example, an Optional UID with
		/// Count 0 is left out, while a ReqEmpty one with Count 0 is written empty.
		/// </summary>
		public void DoWrite (Sequence outputMsg) {
			if (m_ReferencedSOPClassUID.Mandatory != Mandatories.DontSend) {
				if (m_ReferencedSOPClassUID.Mandatory == Mandatories.ReqEmpty || m_ReferencedSOPClassUID.Count > 0) {
					outputMsg.Add (m_ReferencedSOPClassUID, Sequence.DupFlag.Replace);
				}
			}
			if (m_ReferencedSOPInstanceUID.Mandatory != Mandatories.DontSend) {
				if (m_ReferencedSOPInstanceUID.Mandatory == Mandatories.ReqEmpty || m_ReferencedSOPInstanceUID.Count > 0) {
					outputMsg.Add (m_ReferencedSOPInstanceUID, Sequence.DupFlag.Replace);
				}
			}
			// The nested collection starts Unspecified, so by default it is written only when it
			// holds at least one item.
			if (m_PurposeOfReferenceCodeSequence.Mandatory != Mandatories.DontSend) {
				if (m_PurposeOfReferenceCodeSequence.Mandatory == Mandatories.ReqEmpty || m_PurposeOfReferenceCodeSequence.Count > 0) {
					m_PurposeOfReferenceCodeSequence.Write (outputMsg);
				}
			}
		}	// end of DoWrite method

		private void ReadGroup0008 (Group group) {
			// Expected element types passed to SetDataElement, one array for each UID.
			Type[] type1 = {typeof (UI)}, type2 = {typeof (UI)};
			foreach (DataElementBase data in group) {
				// Elements are matched by element number alone, because Read has already picked
				// group 0x0008; other elements in the group are ignored.
				switch (data.Tag.Element) {
					case 0x1150: // ReferencedSOPClassUID
						SetDataElement (ref m_ReferencedSOPClassUID, data, type1);
						break;
					case 0x1155: // ReferencedSOPInstanceUID
						SetDataElement (ref m_ReferencedSOPInstanceUID, data, type2);
						break;
				}	// end of dataset switch
			}	// end of dataset foreach
		}	// end of ReadGroup0008 

		private void ReadGroup0040 (Group group) {
			foreach (DataElementBase data in group) {
				switch (data.Tag.Element) {
					case 0xA170: // PurposeOfReferenceCodeSequence
						// A 0xA170 element that is not an SQ is ignored, and the items read are
						// appended after any the nested collection already holds.
						if (data is SQ) {
							m_PurposeOfReferenceCodeSequence.Read ((SQ)data);
						}
						break;
				}	// end of dataset switch
			}	// end of dataset foreach
		}	// end of ReadGroup0040 

		/// <summary>
		/// Dispatches each group by number: only 0x0008 and 0x0040 are read, and the other listed
		/// groups and any unlisted group are skipped.
		/// </summary>
		public void Read (Sequence inputMsg) {
			foreach (Group group in inputMsg) {
				switch (group.GroupNumber) {
					case 0x0000:  //0000
						break;
					case 0x0002:  //0002
						break;
					case 0x0008:  //0008
						ReadGroup0008 (group);
						break;
					case 0x0020:  //0020
						break;
					case 0x0028:  //0028
						break;
					case 0x0040:  //0040
						ReadGroup0040 (group);
						break;
					case 0x1040:  //1040
						break;
					case 0x4000:  //4000
						break;
				}	// end of Group switch
			}	// end of Group foreach
		}	// end of Read methoD

		/// <summary>
		/// Checks the value count of each UID, then every item of the nested collection.
		/// </summary>
		public void Validate () {
			m_ReferencedSOPClassUID.ValidateCount ();
			m_ReferencedSOPInstanceUID.ValidateCount ();
			m_PurposeOfReferenceCodeSequence.Validate ();
		}	// End of Validate

	}	// End of the Item class

	/// <summary>
	/// Ordered list of ReferencedInstanceSequence items kept in an untyped ArrayList; the indexer
	/// casts each entry back to Item.
	/// </summary>
	public class Collection {
	//======================

		private ArrayList m_Items = new ArrayList();
		/// <summary>
		/// Starts Unspecified and is not carried over by CopyTo, so a copy starts Unspecified
		/// again.
		/// </summary>
		private Mandatories m_Mandatory = Mandatories.Unspecified;

		/// <summary>
		/// Only existing positions can be read or replaced; any index outside 0..Count-1 throws
		/// ArgumentOutOfRangeException, so the list grows only through Append or Read.
		/// </summary>
		public LorbeRio.Common.Media.DirectoryRecords.ImageDirectoryRecord.ReferencedInstanceSequence.Item this[int index] {
			get {
				if (index < 0 || index >= m_Items.Count) {
					string str = string.Format ("Sequence ReferencedInstanceSequence element #{0} does not exist", index.ToString ());
					throw new ArgumentOutOfRangeException ("index", index, str);
				}
				return (LorbeRio.Common.Media.DirectoryRecords.ImageDirectoryRecord.ReferencedInstanceSequence.Item)m_Items[index];
			}
			set {
				if (index < 0 || index >= m_Items.Count) {
					string str = string.Format ("Sequence ReferencedInstanceSequence element #{0} does not exist", index.ToString ());
					throw new ArgumentOutOfRangeException ("index", index, str);
				}
				m_Items[index] = value;
			}
		}	// end of Indexer ReferencedInstanceSequence

		public Mandatories Mandatory {
			get { return m_Mandatory; }
			set { m_Mandatory = value; }
		}	// end of Mandatory

		/// <summary>
		/// Creates a fresh Item, whose constructor builds its fields, and adds it at the end.
		/// </summary>
		public Item Append () {
			Item item = new Item ();
			return Append (item);
		}

		public Item Append (Item value) {
			m_Items.Add (value);
			return value;
		}

		public int Count {
			get { return m_Items.Count; }
		}

		/// <summary>
		/// Builds an indented listing: a header line, then for each item an "Item n" line numbered
		/// from 0 and that item's own dump with a deeper margin. Any exception is logged at Error
		/// level when that level is enabled, and a fixed error string is returned instead.
		/// </summary>
		public string Dump (string margin) {
			try {
				StringBuilder sb = new StringBuilder ();
				sb.Append (margin + "ReferencedInstanceSequence\r\n");
				int nItems = 0;
				foreach (Item item in m_Items) {
					sb.Append (margin + "  Item " + nItems.ToString () + "\r\n");
					++nItems;
					sb.Append (margin + "  " + item.Dump (margin + "    "));
				}
				return sb.ToString ();
			} catch (Exception exc) {
				if (LogInfo.Subsystem.CheckLevel (LogLevel.Error)) {
					LogMsg.Error (LogInfo.Subsystem, exc);
				}
				return "*** Dump Error ***";
			}
		}	// end of Dump 

		public void Validate () {
			int length = m_Items.Count;
			for (int index = 0; index < length; index++) {
				this[index].Validate ();
			}
		}	// end of Validate

		/// <summary>
		/// Makes one Item per sequence item in the SQ and appends it; existing items are kept, so
		/// Clear must come first to replace the contents.
		/// </summary>
		public void Read (SQ inputSq) {
			foreach (Sequence seq in inputSq) {
				Item item = new Item ();
				item.Read (seq);
				m_Items.Add (item);
			}
		}	// end of the Read methoD

		public void Write (SQ outputSq) {
			foreach (Item item in m_Items) {
				item.Write (outputSq);
			}
		}	// end of the Write method 

		/// <summary>
		/// Wraps all items in a new SQ tagged ReferencedInstanceSequence and adds it with
		/// DupFlag.Replace; an empty collection still adds an empty SQ.
		/// </summary>
		public void Write (Sequence outputMsg) {
			SQ outputSq = new SQ (DicomTag.ReferencedInstanceSequence);
			Write (outputSq);
			outputMsg.Add (outputSq, Sequence.DupFlag.Replace);
		}	// end of the Write method 
		

		/// <summary>
		/// Appends a copy of each item after whatever the target already holds; Mandatory is not
		/// copied.
		/// </summary>
		public Collection CopyTo (Collection to) {
			foreach (Item item in m_Items) {
				to.m_Items.Add (item.Copy ());
			}
			return to;
		}	// end of Copy

		public Collection Copy () {
			return CopyTo (new Collection ());
		}	// end of Copy

		public void Clear () {
			m_Items.Clear ();
		}

		public class Enumerator {
		//=====================
			int nIndex;
			LorbeRio.Common.Media.DirectoryRecords.ImageDirectoryRecord.ReferencedInstanceSequence.Collection m_Collection;

			public Enumerator (LorbeRio.Common.Media.DirectoryRecords.ImageDirectoryRecord.ReferencedInstanceSequence.Collection collection) {
				m_Collection = collection;
				// Starts before the first item so that the first MoveNext lands on index 0.
				nIndex = -1;
			}
	
			public bool MoveNext () {
				nIndex++;
				return (nIndex < m_Collection.Count);
			}	// end of MoveNext 

			/// <summary>
			/// Reads through the indexer, so Current before the first MoveNext, or after MoveNext
			/// has returned false, throws ArgumentOutOfRangeException. With two items, MoveNext
			/// returns true, true, then false at index 2.
			/// </summary>
			public LorbeRio.Common.Media.DirectoryRecords.ImageDirectoryRecord.ReferencedInstanceSequence.Item Current {
				get { return m_Collection[nIndex]; }
			}

		}	// End of the Enumerator class

		/// <summary>
		/// Lets foreach work through the MoveNext and Current pattern without the collection
		/// implementing IEnumerable.
		/// </summary>
		public Collection.Enumerator GetEnumerator () {
			return new LorbeRio.Common.Media.DirectoryRecords.ImageDirectoryRecord.ReferencedInstanceSequence.Collection.Enumerator (this);
		}

	}	// End of the Collection class

}	// End of LorbeRio.Common.Media namespace
