  using System;
  using System.Collections;
  using LorbeRio.Common.Lib.DataElement;
  using LorbeRio.Common.Lib.IOD;
  using LorbeRio.Common.Lib.IOD.Module;
  using LorbeRio.Common.Lib.IOD.Module.ImageAcquisitionResultsModule;
  using LorbeRio.Common.Lib.IOD.Module.ImageAcquisitionResultsModule.PerformedProtocolCodeSequence;
  using LorbeRio.Common.Lib.IOD.Module.ImageAcquisitionResultsModule.PerformedProtocolCodeSequence.ProtocolContextSequence;
  using LorbeRio.Common.Lib.IOD.Module.ImageAcquisitionResultsModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence;
  using LorbeRio.Common.Lib.IOD.Module.ImageAcquisitionResultsModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptNameCodeSequence;

  namespace LorbeRio.Common.Lib.IOD.Module.ImageAcquisitionResultsModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptNameCodeSequence
  {      
      /// <summary>
      /// Collection Item (0040,A043) Concept Name Code Sequence Collection
      /// </summary>
      
      public class Collection
	  {
	    // use an array list to store items
		private ArrayList m_Items = new ArrayList();
        // mandatory status of a sequence may be specified on entry
	    private Mandatories m_Mandatory = Mandatories.Unspecified;

      /// <summary>
      /// Template collection enumerator
      /// </summary>
      public class Enumerator 
	  { 
		  //int to hold the current index
		  private int nIndex; 

		  //instance of the user defined collection 
		  private Collection m_Collection; 

          /// <summary>
          /// constructor
          /// </summary>
		  public Enumerator(Collection collection) 
		  { 
    			// The index starts one before the first item, so Current is valid only after
    			// MoveNext has returned true.
    			m_Collection = collection; 
		    	nIndex = -1; 
		  } 

          /// <summary>
          /// Move to the next item
          /// </summary>
          /// <returns>true if there was more info in collection</returns>
		  public bool MoveNext() 
		  { 
		    nIndex ++;
		    // Count is read again on each step, so items appended during a loop are reached by
		    // that loop.
		    return(nIndex < m_Collection.Count); 
		  } 
		    
		  /// <summary>
          /// Get the item
          /// </summary>
          /// <returns>an item</returns>
		  public Item Current 
		  { 
				get 
				{ 
					// Goes through the checked indexer; reading Current before MoveNext or after
					// it returns false throws ArgumentOutOfRangeException.
					return(m_Collection[nIndex]); 
				} 
		  } 
 	  }

      /// <summary>
      /// get or set
      /// </summary>
      public Item this[int index]
      {
        get
        {
			// Valid indexes run from 0 to Count - 1; an empty collection rejects every index.
			if(index < 0 || index >= m_Items.Count)
			{
				string exceptionMsg = string.Format("Sequence ConceptNameCodeSequence element #{0} does not exist", index.ToString());
				throw new System.ArgumentOutOfRangeException("index", index, exceptionMsg);
			}
          return((Item) m_Items[index]);
        }
        set
        {
			// The setter only replaces an existing slot; new items must be added with Append.
			if(index < 0 || index >= m_Items.Count)
			{
				string exceptionMsg = string.Format("Sequence ConceptNameCodeSequence element #{0} does not exist", index.ToString());
				throw new System.ArgumentOutOfRangeException("index", index, exceptionMsg);
			}
          m_Items[index] = value;
        }
      }
	  
		/// <summary>
		/// Accessor(get and set) for the Mandatory property
		/// </summary>
		public Mandatories Mandatory
		{
			get { return( m_Mandatory); }
			set { m_Mandatory = value;  }
		}
		
		/// <summary>
		/// Append a new empty item to the collection
		/// caller must fill in the fields
		/// </summary>
		/// <returns>The newly added Item</returns>
		public Item Append()
		{
			Item newItem = new Item();
			return( Append( newItem));
		}
			
		/// <summary>
		/// Append an already filled in item to the collection
		/// </summary>
		/// <param name="value">The new ConceptNameCodeSequence Item</param>
		/// <returns>The newly added Item</returns>
		public Item Append(Item value)
		{
			// The item itself is stored, not a copy, so later changes made through the returned
			// reference show up in the collection; appending the same item twice stores it twice.
			m_Items.Add(value);
			return(value);
		}
		
        /// <summary>
        /// method to get the number of items in the collection
        /// </summary>
        /// <returns> The number of items in the collection</returns>
        public int Count 
        {
            get { return(m_Items.Count); }
        }
          
		/// <summary>
		/// Helper function to assist in debugging
		/// caller passes margin on each call, margin is used to
		/// align the output when result is multi-line
		/// </summary>
		/// <param name="margin"></param>
		/// <returns>string containing the results indented as requested</returns>
		public string Dump(String margin)
		{
		    // this assumes that any internal margins are x2 the input margin
			try
			{
				System.Text.StringBuilder dumpBuilder = new System.Text.StringBuilder();
				dumpBuilder.Append(margin + "ConceptNameCodeSequence\r\n");
				int index = 0;
				
				foreach(Item item in m_Items)
				{
					// The label is taken before the increment, so items are numbered from 0.
					dumpBuilder.Append(margin + "  Item " + index.ToString() + "\r\n");
					index++;
					dumpBuilder.Append(margin + "  " + item.Dump(margin + "    "));
				}

				return(dumpBuilder.ToString());
			}
			catch(Exception ex)
			{
				// Any failure while building the text is logged at error level and a fixed marker
				// is returned, so Dump never throws.
				if(LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
				 LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, ex);
				return("*** Dump Error ***");
			}
		}
		
		/// <summary>
		/// Validator, makes sure all items within the collection are valid
		/// </summary>
		public void Validate()
		{
			// Validation stops at the first item that throws; later items are not checked.
			int count = m_Items.Count;
			
			for(int index = 0; index < count; index++)
			{
				this[index].Validate();
			}
		}

        /// <summary>
        /// read and decode one collection from an item message
        /// </summary>
        /// <param name="inputSq"></param>
		public void Read(SQ inputSq)
		{
			// Decoded items are added after any that are already present; call Clear first to
			// replace the contents.
			foreach(Sequence inputMsg in inputSq)
			{
				Item tempItem = new Item();
				tempItem.Read( inputMsg);
				m_Items.Add(tempItem);
			}
		}

		/// <summary>
		/// Write ( encode ) ConceptNameCodeSequence into a SQ dataelement
		/// </summary>
		/// <param name="outputSq"></param>
		public void Write(SQ outputSq)
		{
			foreach(Item item in m_Items)
			{
			item.Write(outputSq);
			}
		}

		/// <summary>
		/// Write ( encode ) ConceptNameCodeSequence into a colection
		/// </summary>
		/// <param name="outputMsg"></param>
		public void Write(Sequence outputMsg)
		{
			// A new SQ is always added, even with no items, and Replace overwrites any sequence
			// already in outputMsg under this tag; the Mandatory setting is not consulted here.
			SQ outputSq = new SQ(DataElement.DicomTag.ConceptNameCodeSequence);
			Write(outputSq);
			outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
		}

	
		/// <summary>
		/// Copy 'from' collection to 'to' collection
		/// Implicit copy constructor
		/// </summary>
		public Collection CopyTo(Collection to)
		{
			// iterate over items
			foreach(Item item in m_Items)
			{
				// Each item is copied, so the two collections share no items; 'to' keeps its own
				// existing items and Mandatory setting.
				to.m_Items.Add(item.Copy());
			}

			return(to);
		}

		/// <summary>
		/// Copy the collection
		/// but not the sequence item mandatory flag
		/// </summary>
		public Collection Copy()
		{
			return(CopyTo( new Collection()));
		}
		
		/// <summary>
		/// function used to clear the collection
		/// </summary>
		public void Clear()
		{
		   // Only the items are removed; the Mandatory setting stays as it was.
		   m_Items.Clear(); 
		}

      /// <summary>
      /// function to obtain the enumerator object from a collection and the MoveNext and Current funciton to iterate through.
      /// </summary>
      public Collection.Enumerator GetEnumerator() 
      { 
		  return( new Enumerator(this)); 
      } 
	} // Collection
} // namespace LorbeRio.Common.Lib.IOD.Module.ImageAcquisitionResultsModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptNameCodeSequence
