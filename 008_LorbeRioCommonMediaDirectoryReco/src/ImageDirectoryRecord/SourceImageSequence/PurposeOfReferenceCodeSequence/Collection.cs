/*
 * Holds an ordered list of PurposeOfReferenceCodeSequence items for the SourceImageSequence. Read
 * creates one item per sequence item of an SQ, and Write puts the items back inside a new SQ
 * tagged PurposeOfReferenceCodeSequence. Items live in an ArrayList, and the indexer casts them
 * back and rejects any index outside the current range. Read and CopyTo both append to what is
 * already held, so Clear is the way to reset, and the nested Enumerator walks the list by index
 * for foreach.
 */
using System;
using System.Text;
using System.Collections;

using LorbeRio.Common.Lib;
using LorbeRio.Logger;



using DicomTag = LorbeRio.Common.Lib.DataElement.DicomTag;
using Mandatories = LorbeRio.Common.Lib.DataElement.Mandatories;
using SQ = LorbeRio.Common.Lib.DataElement.SQ;
using Sequence = LorbeRio.Common.Lib.DataElement.Sequence;

using LorbeRio.Common.Media.DirectoryRecords.ImageDirectoryRecord.SourceImageSequence.PurposeOfReferenceCodeSequence;

namespace LorbeRio.Common.Media.DirectoryRecords.ImageDirectoryRecord.SourceImageSequence.PurposeOfReferenceCodeSequence {
//====================================================================================

	public class Collection {
	//======================

		private ArrayList m_Items = new ArrayList();
		/// <summary>
		/// Settable by whoever owns the collection; it starts Unspecified and is not carried over
		/// by CopyTo.
		/// </summary>
		private Mandatories m_Mandatory = Mandatories.Unspecified;

		/// <summary>
		/// Returns or replaces only existing entries; an index below 0, or at or past Count, throws
		/// ArgumentOutOfRangeException with the position in the message.
		/// </summary>
		public LorbeRio.Common.Media.DirectoryRecords.ImageDirectoryRecord.SourceImageSequence.PurposeOfReferenceCodeSequence.Item this[int index] {
			get {
				if (index < 0 || index >= m_Items.Count) {
					string str = string.Format ("Sequence PurposeOfReferenceCodeSequence element #{0} does not exist", index.ToString ());
					throw new ArgumentOutOfRangeException ("index", index, str);
				}
				return (LorbeRio.Common.Media.DirectoryRecords.ImageDirectoryRecord.SourceImageSequence.PurposeOfReferenceCodeSequence.Item)m_Items[index];
			}
			set {
				if (index < 0 || index >= m_Items.Count) {
					string str = string.Format ("Sequence PurposeOfReferenceCodeSequence element #{0} does not exist", index.ToString ());
					throw new ArgumentOutOfRangeException ("index", index, str);
				}
				m_Items[index] = value;
			}
		}	// end of Indexer PurposeOfReferenceCodeSequence

		public Mandatories Mandatory {
			get { return m_Mandatory; }
			set { m_Mandatory = value; }
		}	// end of Mandatory

		/// <summary>
		/// Creates a default Item and adds it at the end, returning it for the caller to fill.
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
		/// Writes a header line, then for each item an "Item n" line numbered from 0 followed by
		/// that item's dump with a deeper margin. On any exception it logs at Error level if that
		/// level is enabled and returns a fixed marker string.
		/// </summary>
		public string Dump (string margin) {
			try {
				StringBuilder sb = new StringBuilder ();
				sb.Append (margin + "PurposeOfReferenceCodeSequence\r\n");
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
		/// One Item per sequence item, appended after the existing entries.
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
		/// Even with no items this adds an empty SQ to the message, passing DupFlag.Replace.
		/// </summary>
		public void Write (Sequence outputMsg) {
			SQ outputSq = new SQ (DicomTag.PurposeOfReferenceCodeSequence);
			Write (outputSq);
			outputMsg.Add (outputSq, Sequence.DupFlag.Replace);
		}	// end of the Write method 
		

		/// <summary>
		/// Adds a copy of each item after the target's existing entries and returns the target; the
		/// target's Mandatory is left as it was.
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
			LorbeRio.Common.Media.DirectoryRecords.ImageDirectoryRecord.SourceImageSequence.PurposeOfReferenceCodeSequence.Collection m_Collection;

			public Enumerator (LorbeRio.Common.Media.DirectoryRecords.ImageDirectoryRecord.SourceImageSequence.PurposeOfReferenceCodeSequence.Collection collection) {
				m_Collection = collection;
				// Begins at -1 so that the first MoveNext yields index 0; with three items
				// MoveNext returns true three times and false at index 3.
				nIndex = -1;
			}
	
			public bool MoveNext () {
				nIndex++;
				return (nIndex < m_Collection.Count);
			}	// end of MoveNext 

			/// <summary>
			/// Goes through the indexer, so reading Current before the first MoveNext or past the
			/// end throws ArgumentOutOfRangeException.
			/// </summary>
			public LorbeRio.Common.Media.DirectoryRecords.ImageDirectoryRecord.SourceImageSequence.PurposeOfReferenceCodeSequence.Item Current {
				get { return m_Collection[nIndex]; }
			}

		}	// End of the Enumerator class

		public Collection.Enumerator GetEnumerator () {
			return new LorbeRio.Common.Media.DirectoryRecords.ImageDirectoryRecord.SourceImageSequence.PurposeOfReferenceCodeSequence.Collection.Enumerator (this);
		}

	}	// End of the Collection class

}	// End of LorbeRio.Common.Media namespace
