using System;
using System.Collections;
using System.Text;

using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.SpatialFiducialsModule.ContentCreatorsIdentificationCodeSequence
{
	/// <summary>
	/// Sequence ContentCreatorsIdentificationCodeSequence
	/// </summary>
	public class Collection
	{
		#region Implementation

		ArrayList									m_Items = new ArrayList ();
		/// <summary>
		/// Unspecified is neither DontSend nor ReqEmpty, so an owner's DoWrite writes this sequence
		/// only when it holds at least one item.
		/// </summary>
		DataElement.Mandatories						m_Mandatory = DataElement.Mandatories.Unspecified;

		/// <summary>
		/// Gets the Item at specified index
		/// </summary>
		/// <param name="index">A sequential index of items within the sequence</param>
		/// <returns>The requested Item value</returns>
		public Item this[int index]
		{
			get
			{
				// Both accessors reject out-of-range indexes with ArgumentOutOfRangeException
				// rather than letting ArrayList throw, so the message names this sequence.
				if (index < 0 || index >= m_Items.Count)
				{
					string message = string.Format ("Sequence ContentCreatorsIdentificationCodeSequence element #{0} does not exist", index.ToString ());
					throw new ArgumentOutOfRangeException ("index", index, message);
				}
				return (Item)m_Items[index];
			}
			set
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string message = string.Format ("Sequence ContentCreatorsIdentificationCodeSequence element #{0} does not exist", index.ToString ());
					throw new ArgumentOutOfRangeException ("index", index, message);
				}
				// The setter can only replace an existing slot; use Append to grow the sequence.
				m_Items[index] = value;
			}
		}

		/// <summary>
		/// Is the sequence mandatory ?
		/// </summary>
		public DataElement.Mandatories Mandatory
		{
			get { return m_Mandatory; }
			set { m_Mandatory = value;	}
		}

		/// <summary>
		/// Appends a new item to the end of the sequence
		/// </summary>
		public Item Append ()
		{
			Item	value = new Item ();
			return Append (value);
		}

		/// <summary>
		/// Appends a new item to the end of the sequence
		/// </summary>
		public Item Append (Item value)
		{
			m_Items.Add (value);
			return value;
		}

		/// <summary>
		/// Gets the number of items currently in this sequence
		/// </summary>
		public int Count
		{
			get	{ return m_Items.Count; }
		}

		/// <summary>
		/// Dump contents of collection
		/// </summary>
		/// <param name="margin">Left margin</param>
		/// <returns>Sequence dump</returns>
		public string Dump (string margin)
		{
			try
			{
				StringBuilder	dump = new StringBuilder ();
				dump.Append (margin + "ContentCreatorsIdentificationCodeSequence\r\n");
				int	index = 0;
				foreach (Item item in m_Items)
				{
					dump.Append (margin + "  Item " + index.ToString () + "\r\n");
					index++;
					dump.Append (margin + "  " + item.Dump (margin + "    "));
				}
				return dump.ToString ();
			}
			catch (Exception e)
			{
				// Errors are logged, not rethrown, so a dump never fails the caller; it returns a
				// marker string instead.
				if (LogInfo.Subsystem.CheckLevel (LogLevel.Error))
					LogMsg.Error (LogInfo.Subsystem, e);
				return "*** Dump Error ***";
			}
		}

		/// <summary>
		/// Check each seq element dataelements validity
		/// </summary>
		public void Validate ()
		{
			// The count is read once, so the loop assumes Validate does not add or remove items
			// while it runs.
			int	itemcount = m_Items.Count;
			for (int item = 0; item < itemcount; item++)
			{
				this[item].Validate ();
			}
		}

		/// <summary>
		/// Read SQ into the collection
		/// </summary>
		/// <param name="inputSq">Source SQ</param>
		public void Read (DataElement.SQ inputSq)
		{
			// Items are appended after any already present; call Clear first to replace the
			// contents.
			foreach (DataElement.Sequence seq in inputSq)
			{
				Item	item = new Item ();
				item.Read (seq);
				m_Items.Add (item);
			}
		}

		/// <summary>
		/// Write collection contents into SQ
		/// </summary>
		/// <param name="outputSq">Destination SQ</param>
		public void Write (DataElement.SQ outputSq)
		{
			foreach (Item item in m_Items)
			{
				item.Write (outputSq);
			}
		}

		/// <summary>
		/// Write collection contents into sequence
		/// </summary>
		/// <param name="outputMsg">Destination Dataset</param>
		public void Write (DataElement.Sequence outputMsg)
		{
			// A new SQ is built on every call, and Replace makes it take the place of any sequence
			// already stored under this tag in outputMsg.
			DataElement.SQ	sq = new LorbeRio.Common.Lib.DataElement.SQ((DataElement.DicomTag)0x00700086u);
			Write (sq);
			outputMsg.Add (sq, DataElement.Sequence.DupFlag.Replace);
		}

		/// <summary>
		/// Copy this collection
		/// </summary>
		public Collection CopyTo (Collection to)
		{
			foreach (Item item in m_Items)
			{
				// Items are deep-copied through Item.Copy, so the new collection shares no Item
				// with this one. Mandatory is not copied, so the copy starts as Unspecified.
				to.m_Items.Add (item.Copy ());
			}
			return to;
		}

		/// <summary>
		/// Copy this collection
		/// </summary>
		public Collection Copy ()
		{
			return CopyTo (new Collection ());
		}

		/// <summary>
		/// Clear collection
		/// </summary>
		public void Clear ()
		{
			m_Items.Clear ();
		}

		#region IEnumerable Member

		/// <summary>
		/// Returns an Enumerator for the collection
		/// </summary>
		public Enumerator GetEnumerator ()
		{
			return new Enumerator (this);
		}

		/// <summary>
		/// This type supplies the GetEnumerator, MoveNext and Current pattern that foreach needs,
		/// without IEnumerable. It indexes the live collection, so items appended during iteration
		/// are visited too.
		/// </summary>
		public class Enumerator
		{
			private int							nIndex;
			private Collection					m_Collection;

			public Enumerator (Collection	collection)
			{
				m_Collection = collection;
				// Starting at -1 means the first MoveNext moves to index 0; reading Current before
				// that goes through the indexer and throws ArgumentOutOfRangeException.
				nIndex = -1;
			}

			public bool MoveNext ()
			{
				nIndex ++;
				
				return (nIndex < m_Collection.Count);
			}

			public LorbeRio.Common.Lib.IOD.Module.SpatialFiducialsModule.ContentCreatorsIdentificationCodeSequence.Item Current
			{
				get	{ return m_Collection[nIndex]; }
			}
		}
		#endregion

		#endregion

	}
}
