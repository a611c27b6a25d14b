namespace LorbeRio.Common.Media.DirectoryRecords.PatientDirectoryRecord.ReferencedPatientSequence
{
	using System;
	using LorbeRio.Common.Lib;
	using LorbeRio.Common.Lib.DataElement;
	using System.Collections;
	using System.Text;
	using LorbeRio.Logger;

	/// <summary>
	/// Description of Item ArrayList container for module Item in module Patient.
	/// 
	/// This class is used to hold DICOM items in the collection.
	/// There is a wrapper class generated in the bmd2cs tool varioud_item.h file that will
	/// use this class to create a functional sequence element.
	/// </summary>
	public class Collection
	{
		#region Private members

		/// <summary>
		/// Items are stored untyped; the indexer casts each one back to Item, so only Item
		/// instances may be placed here.
		/// </summary>
		ArrayList m_Items = new ArrayList();
		/// <summary>
		/// Undefined until the owner sets it; nothing in this class reads the value.
		/// </summary>
		Mandatories m_Mandatory = Mandatories.Unspecified;

		#endregion

		#region Indexor

		/// <summary>
		/// Get / set an item in the collection of this sequence item in the IOD.
		/// </summary>
		/// <remarks>
		/// Throws an ArgumentOutOfRangeException if the index is out of range.
		/// </remarks>
		public Item this[int index]
		{
			get
			{
				if ((index < 0) || (index >= m_Items.Count))
				{
					// The message names the sequence so an out-of-range index can be traced to
					// this list in logs.
					string str = String.Format("Sequence ReferencedPatientSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, str);
				}
				return (Item)m_Items[index];
			}

			set
			{
				// The setter only replaces an existing slot; it never grows the list, so use
				// Append to add items.
				if ((index < 0) || (index >= m_Items.Count))
				{
					string str = String.Format("Sequence ReferencedPatientSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, str);
				}
				m_Items[index] = value;
			}
		}

		#endregion

		#region Public properties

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
		/// Create an item instance and append to the collection.
		/// </summary>
		public Item Append()
		{
			Item item = new Item();
			return Append(item);
		}

		/// <summary>
		/// Add an item instance and append to the collection.
		/// </summary>
		public Item Append(Item value)
		{
			// No null or duplicate check is made; the same instance may be added twice and will
			// then be written twice.
			m_Items.Add( value );
			return value;
		}

		/// <summary>
		/// Get count of items in the collection.
		/// </summary>
		public int Count
		{
			get
			{
				return m_Items.Count;
			}
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Get the dump of the IOD item.
		/// </summary>
		/// <param name="margin">Current margin for formatting nested items.</param> 
		public string Dump(string margin)
		{
			string dump;

			try
			{
				StringBuilder sb = new StringBuilder();
				// Each line ends with CRLF, and nested items indent four spaces past the margin,
				// so depth shows in the output.
				sb.Append(margin + "ReferencedPatientSequence" + "\r\n");
				int i = 0;
				foreach (Item item in m_Items)
				{
					sb.Append(margin + "  Item " + i.ToString() + "\r\n");
					// Numbering starts at zero, matching the indexer, so "Item 2" is this[2].
					i ++;
					sb.Append(margin + "  " + item.Dump(margin + "    "));
				}

				dump = sb.ToString();
			}
			catch (Exception ex)
			{
				// Any failure while building the text is logged and replaced by a marker string,
				// so Dump never throws to the caller.
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				{
					LogMsg.Error(LogInfo.Subsystem, ex);
				}

				dump = "*** Dump Error ***";
			}

			return dump;
		}

		/// <summary>
		/// Validate the collection.
		/// </summary>
		public void Validate()
		{
			int n = m_Items.Count;
			for (int i = 0; i < n; i ++)
			{
				// Goes through the indexer, so a list changed during validation throws
				// ArgumentOutOfRangeException rather than reading past the end.
				this[i].Validate();
			}
		}

		/// <summary>
		/// Read the collection from an input sequence.
		/// </summary>
		public void Read(SQ inputSq)
		{
			Item item;

			// Appends to whatever is already held; call Clear first to replace the contents
			// instead of merging.
			foreach (Sequence seq in inputSq)
			{
				item = new Item();
				item.Read(seq);
				m_Items.Add(item);
			}
		}

		/// <summary>
		/// Write the collection to an output msg.
		/// </summary>
		public void Write(SQ outputSq)
		{
			foreach (Item item in m_Items)
			{
				// Each item adds its own entry to the target sequence, so item order in the output
				// follows list order.
				item.Write(outputSq);
			}
		}

		/// <summary>
		/// Write the DICOM item to an output message item.
		/// </summary>
		public void Write(Sequence outputMsg)
		{
			// An empty collection still adds the sequence element, with no items.
			SQ outputSq = new SQ((uint) Tags.ReferencedPatientSequence);
			this.Write(outputSq);
			outputMsg.Add(outputSq);
		}

		/// <summary>
		/// Copy this object to another one.
		/// Don't override an object System.Object.Copy method.
		/// </summary>
		/// <returns>A copy of the object.</returns>
		public Collection CopyTo(Collection to)
		{
			foreach (Item item in m_Items)
			{
				// Items are copied one by one, so later edits to the copy do not reach this
				// collection's items; items already in the target are kept.
				to.m_Items.Add(item.Copy());
			}

			return to;
		}

		/// <summary>
		/// Copy this object.
		/// Don't override an object System.Object.Copy method.
		/// </summary>
		/// <returns>A copy of the object.</returns>
		public Collection Copy()
		{
			return CopyTo(new Collection());
		}

		/// <summary>
		/// Clear the collection.
		/// </summary>
		/// <remarks>
		/// This function should only be used to free up memory, since the IOD 
		/// supports empty items in a sequence. After calling this function, the
		/// collection will not conform to the IOD requirements.
		/// </remarks>
		public void Clear()
		{
			m_Items.Clear();
		}		

		/// <summary>
		/// Get an instance of the iterator.
		/// </summary>
		public Enumerator GetEnumerator()
		{
			return new Enumerator( this );
		}

		#endregion

		#region IEnumerable collection
		/// <summary>
		/// Iterator object for this collection.
		/// Used by 'foreach' statement.
		/// </summary>
		public class Enumerator
		{
			int nIndex;
			Collection m_Collection;

			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				nIndex = -1;
			}

			public bool MoveNext()
			{
				nIndex ++;
				// Count is read on every step, so items appended during iteration are visited too.
				return ( nIndex < m_Collection.Count );
			}

			public Item Current 
			{
				get
				{
					// Reading Current before MoveNext, or after it returned false, throws through
					// the indexer's range check.
					return m_Collection[ nIndex ];
				}
			}
		}
		#endregion
	}
}
