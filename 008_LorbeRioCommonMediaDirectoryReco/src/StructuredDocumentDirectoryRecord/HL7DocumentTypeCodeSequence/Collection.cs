namespace LorbeRio.Common.Media.DirectoryRecords.StructuredDocumentDirectoryRecord.HL7DocumentTypeCodeSequence
{
	///	<summary>
	///		Sequence Collection HL7DocumentTypeCodeSequence class
	///	</summary>
	public class Collection
	{
		#region Data Members

		/// <summary>
		///		Item list
		/// </summary>
		private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();

		/// <summary>
		/// Undefined by default, so DoWrite skips an empty sequence unless this is set to Required;
		/// NotUsed suppresses writing even when items exist.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.Mandatories m_Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Unspecified;


		#endregion

		#region Properties

		/// <summary>
		///		Array accessor
		/// </summary>
		/// <value>
		///		The item at the index
		/// </value>
		///	<exception cref="System.ArgumentOutOfRangeException">
		///		If the index is out of range.
		///	</exception>
		public Item this[int index]
		{
			get 
			{
				// Both accessors reject out-of-range indexes with ArgumentOutOfRangeException
				// rather than the ArrayList's own exception, so callers get the sequence name in
				// the message.
				if (index < 0 || index >= m_Items.Count)
				{
					string message = string.Format("Sequence HL7DocumentTypeCodeSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, message);
				}
				return (Item)m_Items[index]; 
			}
			set 
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string message = string.Format("Sequence HL7DocumentTypeCodeSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, message);
				}
				m_Items[index] = value; 
			}
		}


		/// <summary>
		///		Mandatory property
		/// </summary>
		/// <value>
		///		Indicates if the element is mandatory.
		/// </value>
		/// <remarks>
		///		Used to force the writing of an empty element.
		///		If so, use set to Required.
		/// </remarks>
		public LorbeRio.Common.Lib.DataElement.Mandatories Mandatory
		{	
			get { return m_Mandatory; }
			set { m_Mandatory = value; }
		}

		#endregion

		#region Methods

		public Item Append()
		{
			Item elem = new Item();
			return Append(elem);
		}

		
		/// <summary>
		/// The item is stored by reference, not copied; later changes to it show up in the
		/// collection. Null is not rejected here and would fail later in Dump, Validate or Write.
		/// </summary>
		public Item Append(Item value)
		{
			m_Items.Add(value);
			return value;
		}

		/// <summary>
		///		Returns the item count
		/// </summary>
		/// <value>
		///		retrieves the item count.
		/// </value>
		public int Count { get { return m_Items.Count; } }


		///	<summary>
		///		Dump the element attribute information
		///	</summary>
		///	<param name="margin">logging string left margin</param>
		///	<returns>
		///		logging string
		///	</returns>
		public string Dump(string margin)
		{
			try
			{
				System.Text.StringBuilder buf = new System.Text.StringBuilder();
				buf.Append(margin + "HL7DocumentTypeCodeSequence\r\n");
				int i = 0;
				// Item numbering starts at 0, matching the indexer.
				foreach(Item item in m_Items)
				{
					buf.Append(margin + "  Item " + i.ToString() + "\r\n");
					i++;
					buf.Append(margin + "  " + item.Dump(margin + "    "));
				}
				return buf.ToString();
			}
			catch (System.Exception ex)
			{
				// Dump is for logging only, so any failure is logged and turned into a marker
				// string instead of propagating.
				if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
					LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, ex);
				return "*** Dump Error ***";
			}
		}

		
		/// <summary>
		///		Validate the element.
		/// </summary>
		public void Validate()
		{
			int cnt = m_Items.Count;
			for(int i = 0;i < cnt;i++)
				this[i].Validate();
		}


		/// <summary>
		///		Read a data element from a SQ 
		/// </summary>
		/// <param name="inputSq">
		///		SQ that contain the sequence element to be processed
		///	</param>
		public void Read(LorbeRio.Common.Lib.DataElement.SQ inputSq)
		{
			// Items are appended, not replaced; reading twice without Clear doubles the list.
			foreach(LorbeRio.Common.Lib.DataElement.Sequence sqItem in inputSq)
			{
				Item item = new Item();
				item.Read(sqItem);
				m_Items.Add(item);
			}
		}


		/// <summary>
		///		Write the dataElement to the SQ.
		/// </summary>
		/// <param name="outputSq">
		///		SQ that contains the Sequence Item list.
		///	</param>
		public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
		{
			foreach(Item item in m_Items)
				item.Write(outputSq);
		}
		/// <summary>
		///		Write the dataElement to the Sequence.
		/// </summary>
		/// <param name="outputMsg">
		///		Sequence that contains the sequence list.
		///	</param>
		/// <remarks>
		///		An existing element is replaced.
		///	</remarks>
		public void Write(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
		{
			LorbeRio.Common.Lib.DataElement.SQ seq = new LorbeRio.Common.Lib.DataElement.SQ(LorbeRio.Common.Lib.DataElement.DicomTag.HL7DocumentTypeCodeSequence);
			Write(seq);
			// ReplaceOnDup makes a repeated write overwrite the earlier sequence element instead
			// of adding a second one.
			outputMsg.Add(seq, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
		}



		///	<summary>
		///		Copy this object data to another object.
		///	</summary>
		///	<param name="to">
		///		target object.
		///	</param>
		///	<returns>
		///		copied to object.
		///	</returns>
		public Collection CopyTo(Collection to)
		{
			// Items are deep-copied through Item.Copy, but Mandatory is not carried over, so a
			// copy starts as Undefined.
			foreach(Item item in m_Items)
				to.m_Items.Add(item.Copy());
			return to;
		}
		/// <summary>
		///		Copy this object
		/// </summary>
		///	<returns>
		///		Copy of the object.
		///	</returns>
		public Collection Copy()
		{
			return CopyTo(new Collection());
		}

		///	<summary>
		///		Clear all sequence data.
		///	</summary>
		public void Clear()
		{
			m_Items.Clear();
		}

		/// <summary>
		///		Get the class enumerator object.
		/// </summary>
		/// <returns>the class enumerator object.</returns>
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

		#endregion

		#region Class Enumerator

		/// <summary>
		///		Item presentation object collection enumerator
		///	</summary>
		public class Enumerator
		{
			/// <summary>
			/// Starts at -1 so the first MoveNext lands on index 0; reading Current before MoveNext
			/// or after it returns false throws ArgumentOutOfRangeException.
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
				// Count is read on every step, so items appended during enumeration are visited.
				return (nIndex < m_Collection.Count);
			}
			public Item Current
			{
				get { return (Item)m_Collection[nIndex]; }
			}
		}		
		#endregion
	}
}
