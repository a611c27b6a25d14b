/*
 * Holds an ordered list of MeasurementUnitsCodeSequence items and moves them between Item objects
 * and a sequence element with tag 0x004008EA. Read turns each nested item of an incoming SQ into a
 * new Item. Write(Sequence) builds the SQ, lets each Item add its own nested entry and then puts
 * the SQ into the message. Validate, Copy and Dump walk the items in list order.
 */
namespace LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.MeasurementUnitsCodeSequence 
{



	public class Collection
	{
		#region construction
		/// <summary>
		/// Untyped list of Item objects; every read casts back to Item, so only Item instances may
		/// be stored in it.
		/// </summary>
		private System.Collections.ArrayList m_Items = new System.Collections.ArrayList(); 
		#endregion
		#region alacia
		
		 
		/// <summary>
		/// Getter/Setter for Items
		/// </summary>
		public Item this[int index]
		{
			get
			{
				// Valid indexes run from 0 to Count - 1, e.g. with 3 items index 3 throws; the
				// setter only replaces an existing slot, so Append is the way to grow the list.
				if((index < 0)|| (index >= m_Items.Count))
				{
					string strMsg = string.Format("Sequence MeasurementUnitsCodeSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, strMsg); 
				}
           
				return (Item)m_Items[index];
			}
        
			set
			{  
				if((index < 0)|| (index >= m_Items.Count))
				{
					string strMsg = string.Format("Sequence MeasurementUnitsCodeSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, strMsg); 
				}
           
				m_Items[index] = value;
			}
		}


		LorbeRio.Common.Lib.DataElement.Mandatories m_Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Unspecified;
		public LorbeRio.Common.Lib.DataElement.Mandatories Mandatory
		{
			get { return m_Mandatory;}
			set { m_Mandatory = value; }
		}

		public Item Append()
		{
			Item item = new Item(); 
			return Append(item); 
		}
	
		public Item Append(Item value)
		{
			m_Items.Add(value);
			return value; 
		}
	
		public int Count
		{
			get { return m_Items.Count; }
		}

		/// <summary>
		/// Prints a header, then for each item a numbered line and that item's own Dump with deeper
		/// indentation; any exception is logged at Error level when that level is enabled, and a
		/// marker string is returned instead.
		/// </summary>
		public string Dump(string margin)
		{
			try
			{
				System.Text.StringBuilder strDump = new System.Text.StringBuilder(); 
				strDump.Append(margin + "MeasurementUnitsCodeSequence" + "\r\n"); 
				int index = 0; 
				foreach(Item item in m_Items)
				{
					strDump.Append(margin + "  Item " + index.ToString() + "\r\n"); 
					index++; 
					strDump.Append(margin + "  "  + item.Dump(margin + "    ")); 
				}

				return strDump.ToString(); 
			}

				catch(System.Exception exc)
				{
					if(LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
					{
						LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, exc); 
					}
              
					return "*** Dump Error ***"; 
				}
		}


		#endregion
		#region data manager
		/// <summary>
		/// Goes through the indexer by position; an exception from one item ends the loop before
		/// later items are checked.
		/// </summary>
		public void Validate()
		{
			int cItems = m_Items.Count;

			for(int i = 0; i < cItems; i++)
			{
				this[i].Validate(); 
			}
		}
		#endregion
		#region output
		/// <summary>
		/// Appends to the items already held rather than replacing them, so Clear must run first
		/// for a fresh read.
		/// </summary>
		public void Read(LorbeRio.Common.Lib.DataElement.SQ inputSq)
		{
			foreach(LorbeRio.Common.Lib.DataElement.Sequence seq in inputSq)
			{
				Item item = new Item(); 
				item.Read(seq); 
				m_Items.Add(item); 
			}
		}

		public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
		{
			foreach(Item item in m_Items)
			{
				item.Write(outputSq);
			}
		}

		public void Write(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
		{
			// Tag 0x004008EA is the sequence element these items are written under.
			LorbeRio.Common.Lib.DataElement.SQ outputSq = new LorbeRio.Common.Lib.DataElement.SQ((0x0040<<16)+0x08EA);
			Write(outputSq); 
			outputMsg.Add(outputSq, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace); 
		}
				
		#endregion
		#region data manager
		/// <summary>
		/// Appends copies made by Item.Copy to the target's existing items and returns the target.
		/// </summary>
		public Collection CopyTo(Collection to)
		{
			foreach(Item item in m_Items)
			{
				to.m_Items.Add(item.Copy());
			}

			return to;
		}


		public Collection Copy()
		{
			return CopyTo(new Collection());
		}

		public void Clear()
		{
			m_Items.Clear(); 
		}



		public class Enumerator
		{
			int nIndex;
			Collection m_Collection;
			/// <summary>
			/// Starts before the first item, so MoveNext must be called before Current; Current
			/// past the end throws through the indexer's range check. GetEnumerator lets foreach
			/// use this type.
			/// </summary>
			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				nIndex = -1;
			}
			public bool MoveNext()
			{
				nIndex++;
				return (nIndex < m_Collection.Count);
			}
			public Item Current
			{
				get
				{
					return (m_Collection[nIndex]);
				}
			}

		}

		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}
		#endregion
    }

}
