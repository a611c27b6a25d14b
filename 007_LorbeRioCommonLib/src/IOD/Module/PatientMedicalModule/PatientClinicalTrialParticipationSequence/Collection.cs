/*
 * Holds an ordered list of Item objects for one sequence element and moves them to and from the
 * data-element layer. Read turns each Sequence in an SQ into a new Item and appends it.
 * Write(Sequence) builds a fresh SQ, lets each Item add itself as one entry, then places that SQ
 * into the target message. Validate, Dump and Copy each walk the same list in insertion order.
 */
using System;

namespace LorbeRio.Common.Lib.IOD.Module.PatientMedicalModule.PatientClinicalTrialParticipationSequence
{
	/// <summary>
		/// Summary description for PatientClinicalTrialParticipationSequence module Collection.
		/// </summary>
		public class Collection
		{
		#region Private_Members

		/// <summary>
		/// Untyped list whose entries are cast back to Item by the indexer and the loops below, so
		/// only Item objects should be stored in it.
		/// </summary>
		System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
		private LorbeRio.Common.Lib.DataElement.Mandatories m_Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Unspecified;
		#endregion
		
		#region Public_Properties
		public Item																this [int index]
		{
			get 
			{
				// Only indices 0 to Count-1 are valid; with 2 items, index 2 or -1 throws
				// ArgumentOutOfRangeException carrying the bad index.
				if ((index < 0) || (index >= m_Items.Count))
				{
					string		msg = string.Format ("Sequence PatientClinicalTrialParticipationSequence element #{0} does not exist", index.ToString ());
					throw new System.ArgumentOutOfRangeException ("index", index, msg);
				}
				return (Item) m_Items [index];
			}
			set
			{
				// The setter only replaces an existing slot and never grows the list; Append is
				// the way to add.
				if ((index < 0) || (index >= m_Items.Count))
				{
					string		msg = string.Format ("Sequence PatientClinicalTrialParticipationSequence element #{0} does not exist", index.ToString ());
					throw new System.ArgumentOutOfRangeException ("index", index, msg);
				}
				m_Items [index] = value;

			}
		}
	
		public LorbeRio.Common.Lib.DataElement.Mandatories	Mandatory
		{
			get { return m_Mandatory; }
			set { m_Mandatory = value; }
		}
		#endregion

		#region Public_Methods
		/// <summary>
		/// Creates an empty Item, appends it and returns it so the caller can fill it in place.
		/// </summary>
		public Item											Append ()
		{
			Item				value = new Item ();
			return Append (value);
		}
		public Item											Append (Item value)
		{
			m_Items.Add (value);
			return value;
		}
		public int											Count
		{
			get { return m_Items.Count; }
		}
		public string										Dump (string margin)
		{
			string						s;

			try
			{
				System.Text.StringBuilder		dumpRtn = new System.Text.StringBuilder ();
				dumpRtn.Append (margin + "PatientClinicalTrialParticipationSequence\r\n");

				// Entries are numbered from 0 in the output, so the first entry prints as Item 0.
				int			nItem = 0;
				foreach (Item element in m_Items)
				{
					dumpRtn.Append (margin + "  Item " + nItem.ToString () + "\r\n");
					nItem++;
					dumpRtn.Append (margin + "  " + element.Dump (margin + "    "));
				}
				s = dumpRtn.ToString ();
			}
			catch (System.Exception e)
			{
				// Any exception while building the text is logged when Error level is enabled and
				// replaced by a fixed marker string, so Dump itself does not throw.
				if (LogInfo.Subsystem.CheckLevel (LorbeRio.Logger.LogLevel.Error))
					LorbeRio.Logger.LogMsg.Error (LogInfo.Subsystem, e);
				s = "*** Dump Error ***";
			}
			return s;
		}
		public void											Validate ()
		{
			// The count is taken once before the loop, and each item is reached through the
			// bounds-checked indexer.
			for (int i=m_Items.Count, j=0; j < i; j++)
				this [j].Validate ();
		}
		public void											Read (LorbeRio.Common.Lib.DataElement.SQ inputSq)
		{
			// Items are appended after any already held; the list is not cleared first, so reading
			// twice keeps both sets.
			foreach (LorbeRio.Common.Lib.DataElement.Sequence inputMsg in inputSq)
			{
				Item			item = new Item ();
				item.Read (inputMsg);
				m_Items.Add (item);
			} // end foreach
		} //Read(Sequence)

		public void											Write (LorbeRio.Common.Lib.DataElement.SQ outputSq)
		{
			foreach (Item item in m_Items)
				item.Write (outputSq);
		} // end Write(SQ) 

		public void											Write (LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
		{
			// A new SQ is built on every call, filled by the items, then added to outputMsg with
			// DupFlag.Replace.
			LorbeRio.Common.Lib.DataElement.SQ			outputSq = new LorbeRio.Common.Lib.DataElement.SQ ((LorbeRio.Common.Lib.DataElement.DicomTag) 0x00380502u);
			Write (outputSq);
			outputMsg.Add (outputSq, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
		}
		public Collection										CopyTo (Collection to)
		{
			// Adds copies of this list's items after whatever the target already holds; the target
			// is not cleared.
			foreach (Item item in m_Items)
				to.m_Items.Add (item.Copy ());
			return to;
		}

		public Collection										Copy ()
		{
			return CopyTo (new Collection ());
		}

		public void											Clear ()
		{
			m_Items.Clear ();
		}

		public class Enumerator
		{
			private int				nIndex;
			private	Collection		m_Collection;
			public Enumerator (Collection collection)
			{
				m_Collection = collection;
				// Starts before the first item, so MoveNext must run before Current; reading
				// Current at -1 goes through the indexer and throws.
				nIndex = -1;
			}
			public bool MoveNext ()
			{
				nIndex++;
				// Count is read on each step, so items appended during a foreach are also visited.
				return (nIndex < m_Collection.Count);
			}
			public	Item Current
			{
				get	{ return (m_Collection [nIndex]); }
			}
		}

		public Enumerator											GetEnumerator ()
		{
			return new Enumerator (this);
		}
		#endregion
	}
}
