/*
 * Keeps an ordered list of fiducial items and moves them between that list and an SQ data element.
 * Read turns each nested Sequence of an SQ into a new Item and appends it. Write does the reverse:
 * it wraps all items in a fresh FiducialSequence SQ and puts that SQ into a parent Sequence. Copy
 * makes a deep copy through each item's own Copy, Validate runs each item's checks, and Dump
 * renders the list as indented text.
 */
using System;
using System.Collections;
using System.Text;
using System.Diagnostics;

using LorbeRio.Logger;
using LorbeRio.Config.Lib;

using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.SpatialFiducialsModule.FiducialSetSequence.FiducialSequence
{
	/// <summary>
	/// Summary description for FiducialSequenceCollection.
	/// </summary>
	public class Collection
	{
		/// <summary>
		/// Holds only Item objects, because Append and Read are the only ways items get added. That
		/// is why the indexer and the foreach loops cast without checking.
		/// </summary>
		private ArrayList m_Items = new ArrayList();
		private Mandatories m_Mandatory = Mandatories.Unspecified;
		public Mandatories Mandatory { 
			get { return m_Mandatory; } 
			set { m_Mandatory = value; } 
		}

		/// <summary>
		/// Any index outside 0..Count-1 throws ArgumentOutOfRangeException with a sequence-specific
		/// message. The setter only replaces an existing slot, so the list can grow only through
		/// Append or Read.
		/// </summary>
		public Item this[int index] {
			get { 
				if ((index < 0) || (index >= m_Items.Count)) {
					string msg = string.Format("Sequence FiducialSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, msg);
				}
				return (Item)m_Items[index]; 
			}
			set { 
				if ((index < 0) || (index >= m_Items.Count)) {
					string msg = string.Format("Sequence FiducialSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, msg);
				}
				m_Items[index] = value; 
			}
		}

		/// <summary>
		/// Returns the newly stored item so the caller can fill its fields in place.
		/// </summary>
		public Item Append() {
			Item item = new Item();
			return Append(item);
		}

		/// <summary>
		/// Stores the given instance itself, so later changes made through value are visible in the
		/// collection. Null is not rejected.
		/// </summary>
		public Item Append(Item value) {
			m_Items.Add(value);
			return value;
		}

		public int Count {
			get { return m_Items.Count; }
		}

		/// <summary>
		/// Dump the contents of all the fields.
		/// Return the value as a string.
		/// </summary>
		public string Dump(string margin)
		{
		    // If any item's Dump throws, the partial text is discarded and a fixed error string is
		    // returned. The exception is logged only when the Trace level is enabled.
		    try
		    {
				StringBuilder buffer = new StringBuilder();
				buffer.Append(margin + "FiducialSequence\r\n");
				int nItem = 0;
				foreach(Item item in m_Items) {
					// Example with margin ">": the header line, then ">  Item 0", then ">  "
					// followed by that item's text dumped with margin ">    ".
					buffer.Append(margin + "  Item " + nItem + "\r\n");
					nItem++;
					buffer.Append(margin + "  " + item.Dump(margin + "    "));
				}
				return buffer.ToString();
		    }
		    catch(Exception ex)
		    {
		        if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
    		        LogMsg.Error(LogInfo.Subsystem, ex);
		        return "*** Dump Error ***";
		    }
		}

		/// <summary>
		/// Validates that each contained sequence item has no missing or too many data elements.
		/// </summary>
		public void Validate() {
				var nSize = m_Items.Count;
				for(var i=0; i< nSize; i++) {
					this[i].Validate();
			}
		}
		


		/// <summary>
		/// Appends to any items already present, so call Clear first to reload. Each Sequence
		/// inside inputSq becomes one item.
		/// </summary>
		public void Read(SQ inputSq) {
			foreach(Sequence sequence in inputSq) {
				var item = new Item();
				item.Read(sequence);
				m_Items.Add(item);
			}
		}

		public void Write(SQ outputSq) {
			foreach(Item item in m_Items) {
				item.Write(outputSq);
			} 
		}

		public void Write(Sequence outputMsg) {
			// Even an empty collection produces an SQ here. The Replace flag overwrites an
			// existing FiducialSequence element in outputMsg.
			var outputSq = new SQ(DicomTag.FiducialSequence);
			Write(outputSq);
			outputMsg.Add( outputSq, Sequence.DupFlag.Replace );
		}
		
		/// <summary>
		/// Appends copies to the end of to without clearing it first. Returns to so calls can be
		/// chained.
		/// </summary>
		public Collection CopyTo(Collection to) {
			foreach(Item item in m_Items) {
				to.m_Items.Add(item.Copy());
			}
			return to;
		}
		
		public Collection Copy() {
			return CopyTo(new Collection());
		}

		
		public void Clear() {
			m_Items.Clear();
		}

		/// <summary>
		/// A minimal enumerator that foreach can use by pattern. The index starts at -1, so the
		/// first MoveNext lands on 0. Current goes through the indexer, so reading it before
		/// MoveNext or after the end throws. Count is checked live, so changes made to the
		/// collection during a loop are not detected.
		/// </summary>
		public class Enumerator {
			private int nIndex;
			private Collection m_Collection;
		
			public Enumerator(Collection collection) {
				m_Collection = collection;
				nIndex = -1;
			}
		
			public bool MoveNext() {
				nIndex++; 
				return (nIndex < m_Collection.Count);
			}
		
			public Item Current {
				get { return m_Collection[nIndex]; }
			}
		}
		
		public Enumerator GetEnumerator() {
			return new Enumerator(this);
		}
	}
}
