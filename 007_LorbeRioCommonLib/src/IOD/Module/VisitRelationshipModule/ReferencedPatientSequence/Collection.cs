namespace LorbeRio.Common.Lib.IOD.Module.VisitRelationshipModule.ReferencedPatientSequence
{
	using System;
	using System.Collections;
	using System.Text;

	using LorbeRio.Config.Lib;
	using LorbeRio.Logger;
	using LorbeRio.Common.Lib.DataElement;

	/// <summary>
	/// Canonical list of the <see cref="Item"/>s in this sequence.
	/// </summary>
	/// <see cref="CVisitRelationshipModule"/>
	/// <see cref="LorbeRio.Common.Lib.IOD.Module.CIOD"/>
	public class Collection
	{
		/// <summary>
		/// Get the indexed element.
		/// </summary>
		/// <returns>
		/// Desired element if it exists.
		/// </returns>
		/// <exception name="ArgumentOutOfRangeException">
		/// Thrown if the desired element doesn't exist.
		/// </exception>
		public Item this[int index]
		{
			get
			{
				// Valid indexes run from 0 to Count - 1; any other index throws rather than
				// growing the list, so new items must go through Append.
				if (index < 0 || index >= m_Items.Count)
				{
					string em;
					em = String.Format( "Sequence ReferencedPatientSequence element #{0} does not exist", index.ToString() ); ;
					throw new ArgumentOutOfRangeException("index", index, em );
				}
				return (Item)(m_Items[ index ]);
			}
			set
			{
				// The setter only replaces an existing slot and never extends the list, so a set
				// on index Count throws just as a get does.
				if (index < 0 || index >= m_Items.Count)
				{
					string em;
					em = String.Format( "Sequence ReferencedPatientSequence element #{0} does not exist", index.ToString() ); ;
					throw new ArgumentOutOfRangeException("index", index, em );
				}
				m_Items[ index ] = value;
			}
		}

		/// <summary>
		/// Virtual mandatority of this sequence.
		/// </summary>
		/// <see cref="Mandatories"/>
		public Mandatories Mandatory
		{
			get { return m_Mandatory; }
			set { m_Mandatory = value; }
		}

		/// <summary>
		/// Append a blank item to the <see cref="Item"/>s.
		/// </summary>
		public Item Append()
		{
			Item item = new Item();
			return Append( item );
		}

		/// <summary>
		/// Append a new item to the <see cref="Item"/>s.
		/// </summary>
		/// <param name="value">
		/// An <see cref="Item"/> to add.
		/// </param>
		public Item Append(Item value)
		{
			m_Items.Add( value );
			return value;
		}

		/// <summary>
		/// Number of <see cref="Item"/>s present.
		/// </summary>
		public int Count
		{
			get { return m_Items.Count; }
		}

		/// <summary>
		/// Dump the <see cref="Item"/>s to a string.
		/// </summary>
		/// <returns>
		/// A <see cref="String"/> of the dump.
		/// </returns>
		public string Dump(string margin)
		{
			try
			{
				StringBuilder dumpString = new StringBuilder();
				// The collection prints its own heading, so a caller that also writes the sequence
				// name before calling this will show the name twice.
				dumpString.Append( margin + "ReferencedPatientSequence\r\n" );
				int i = 0;
				foreach (Item item in m_Items)
				{
					// Items are numbered from 0 in list order, matching the indexer.
					dumpString.Append( margin + "  Item " + i.ToString() + "\r\n" );
					i++;
					// The item's text is indented by the margin plus four spaces, one level deeper
					// than the "Item n" line above it.
					dumpString.Append( margin + "  " + item.Dump(margin + "    ") );
				}
				return dumpString.ToString();
			}
			catch (Exception ex)
			{
				// Any failure while building the text is logged and turned into a marker string,
				// so a diagnostic dump never throws to its caller.
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				{
					LogMsg.Error(LogInfo.Subsystem, ex);
				}
				return "*** Dump Error ***";
			}
		}

		public void Validate()
		{
			int i, c;
			// Count is read once before the loop; each item checks its own element counts, and the
			// first failure stops the remaining items.
			for (c = m_Items.Count, i = 0; i < c; i++)
			{
				this[i].Validate();
			}
		}

		public void Read(DataElement.SQ inputSq)
		{
			// Items read from the input are appended after any already present, so reading twice
			// without Clear doubles the list.
			foreach (Sequence item in inputSq)
			{
				Item newItem = new Item();
				newItem.Read(item);
				m_Items.Add( newItem );
			}
		}

		public void Write(DataElement.SQ outputSq)
		{
			foreach (Item item in m_Items)
			{
				item.Write(outputSq);
			}
		}

		public void Write(DataElement.Sequence outputMsg)
		{
			// A fresh sequence element is built and swapped in with Replace, so an earlier
			// Referenced Patient Sequence in the message is dropped instead of merged.
			SQ outputSq = new SQ( DicomTag.ReferencedPatientSequence );
			Write( outputSq );
			outputMsg.Add( outputSq, Sequence.DupFlag.Replace );
		}

		/// <summary>
		/// Items are copied one by one and appended to the target's existing items; the target is
		/// not cleared first.
		/// </summary>
		public Collection CopyTo(Collection to)
		{
			// copy each item in the sequence
			foreach (Item fromItem in m_Items)
			{
				// add to new sequence
				to.m_Items.Add( fromItem.Copy() );
			}
			return to;
		}

		public Collection Copy()
		{
			return CopyTo(new Collection());
		}

		/// <summary>
		/// Clear the entire sequence.
		/// </summary>
		public void Clear()
		{
			m_Items.Clear();
		}

		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

		private ArrayList m_Items = new ArrayList();
		private Mandatories m_Mandatory = Mandatories.Unspecified;

		public Collection()
		{
		}

		/// <summary>
		/// Enumerator over the <see cref="Item"/>s of a <see cref="Collection"/>.
		/// </summary>
		public class Enumerator
		{
			/// <summary>
			/// Starts at -1 so the first MoveNext lands on index 0; reading Current before that, or
			/// after MoveNext returns false, throws from the indexer.
			/// </summary>
			private int nIndex;
			private Collection m_Collection;

			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				nIndex = -1;
			}

			public bool MoveNext()
			{
				nIndex++;
				// Count is read on every step, so items appended during enumeration are also
				// visited.
				return nIndex < m_Collection.Count;
			}

			public Item Current
			{
				get { return m_Collection[ nIndex ]; }
			}
		}
	}

}
