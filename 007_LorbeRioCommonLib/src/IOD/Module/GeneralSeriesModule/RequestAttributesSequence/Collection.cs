using System;
using LorbeRio.Common.Lib.DataElement;
using System.Text;

namespace LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence
{
	//	<summary>
	//	This object represents a DICOM dataset Collection.
	//	</summary>
	//	<remarks>
	//   <para>
	//	It will very likely be replaced in future releases
	//	by an equivalent from <see cref="System.Collections"/>.
	//	</para>
	//	</remarks>
	public class Collection
	{
		#region Private Collection
		/// <summary>
		/// Items are held untyped, so every read casts back to Item; anything stored through the
		/// indexer setter must be an Item or later reads and the foreach loops throw
		/// InvalidCastException.
		/// </summary>
		private System.Collections.ArrayList m_Items=new System.Collections.ArrayList();
		#endregion

		#region Public Properties
		/// <summary>
		/// Sequence indexer property
		/// </summary>
        public Item this[int index]
		{
			get
			{
				// Only existing slots can be read or replaced; the list never grows through the
				// indexer, so Append is the only way to add an item.
				if ((index<0) || (index>=m_Items.Count))
				{
					string msg=String.Format("Sequence RequestAttributesSequence element #{0} does not exist",index.ToString());
					throw new System.ArgumentOutOfRangeException("index",index,msg);
				}
				return ((Item)m_Items[index]);
			}
			set
			{
				if ((index<0) || (index>=m_Items.Count))
				{
					string msg=String.Format("Sequence RequestAttributesSequence element #{0} does not exist",index.ToString());
					throw new System.ArgumentOutOfRangeException("index",index,msg);
				}
				m_Items[index]=value;
			}
		}
		/// <summary>
		/// Nothing in this class reads this setting: Write emits the sequence and its items
		/// whatever it holds, so honouring DontSend, Req or ReqEmpty is up to the caller.
		/// </summary>
		private DataElement.Mandatories m_Mandatory=DataElement.Mandatories.Unspecified;
		/// <summary>
		/// Sequence mandatory property
		/// </summary>
		///<remarks>Valid values :
		///<list type="bullet">
		/// <item><see cref="DataElement.Mandatories.Unspecified"/> (Default) ==> the programmer did not specify anything,
		/// 				whatever</item>
		/// <item><see cref="DataElement.Mandatories.DontSend"/> ==> This object is optional and the programmer
		/// 				does not want to send it,</item>
		/// <item><see cref="DataElement.Mandatories.Req"/> ==> The Sequence will go out if there is at least one item
		/// 				in it (or one of its sub-sequences),</item>
		/// <item><see cref="DataElement.Mandatories.ReqEmpty"/> ==> The Sequence, be it empty or not, will be embodied
		/// 				in the message (this is the way we send out an empty
		/// 				sequence).</item>
		///</list>
        ///NOTE: Possibilities exist for a user to set every element and sequence in every
        ///module to ReqEmpty thereby over-riding the IOD. This will cause invalid messages.
		///</remarks>
		public DataElement.Mandatories Mandatory
		{
			get
			{
				return m_Mandatory;
			}
			set
			{
				m_Mandatory=value;
			}
		}

		/// <summary>
		/// The Count property gets the Collection item count.
		/// </summary>
		public int Count
		{
			get
			{
				return m_Items.Count;
			}
		}

		#endregion

		#region Public Methods
		/// <summary>
		/// The Append method appends an empty item to the Collection
		/// </summary>
		public Item Append()
		{
			Item x = new Item();
			return Append(x);
		}

		/// <summary>
		/// The Append method appends a item to the Collection
		/// </summary>
		public Item Append(Item value)
		{
			m_Items.Add(value);
			return value;
		}

		/// <summary>
		/// The Dump method prepares a formatted dump of the Collection contents.
		/// </summary>
		public string Dump(string margin)
		{
			StringBuilder buff;
            string DumpString;
            int nItem;
			try
			{
				buff=new StringBuilder();
				buff.Append(margin + "RequestAttributesSequence\r\n");

				nItem=0;
				// The item number in the dump is zero-based, so three items print as Item 0, Item
				// 1 and Item 2.
				foreach(Item item in m_Items)
				{
					buff.Append(margin + "  Item " + nItem + "\r\n");
					nItem++;
					buff.Append(margin + "  " + item.Dump(margin + "    "));
				}

				DumpString=buff.ToString();
			}
			catch(Exception e)
			{
				// A failing item dump is logged and turned into a fixed error text, so Dump never
				// throws and one bad item hides the whole listing.
				if(LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
				{
					LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, e);
				}
				DumpString = "*** Dump Error ***";
			}
			return DumpString;
		}
		/// <summary>
		/// The Validate method checks all data element members for validity.
		/// </summary>
		/// <remarks>
		/// Check the data set to determine if whether or not the mandatory 
		/// elements are present.
		/// This method may be useful for derived classes in deciding what additional 
		/// elements to include if any.
		/// </remarks>
		public void Validate()
		{
			int nNumItems=m_Items.Count;

			// The count is taken once before the loop, so items must not be added or removed while
			// they are validated.
			for(int x = 0; x < nNumItems; x++)
			{
				this[x].Validate();
			}
		}

		/// <summary>
		/// Read a DICOM message and unload it into this Collection.
		/// </summary>
		public void Read(SQ inputSq)
		{
			// Read appends to what is already held and never clears first; reading twice into the
			// same collection doubles the items.
			foreach(Sequence inputMsg in inputSq)
			{
				Item thisItem = new Item();
				thisItem.Read(inputMsg);
				m_Items.Add(thisItem);
			}
		}
		/// <summary>
		/// Create a message (a Sq) from the contents of this Collection.
		/// </summary>
		public void Write(SQ outputSq)
		{
			// Items go out in list order, one sequence item per entry; an empty collection still
			// yields an empty SQ.
			foreach(Item thisItem in m_Items)
			{
				thisItem.Write(outputSq);
			}
		}
		/// <summary>
		/// Write the contents of this Collection (an SQ) into an existing Sequence
		/// (usually a sequence).
		/// </summary>
		public void Write(Sequence outputMsg)
		{
			SQ outputSq = new SQ(DicomTag.RequestAttributesSequence);
			Write(outputSq);
			// Replace overwrites any existing RequestAttributesSequence in the target, so calling
			// Write twice leaves one sequence, not two.
			outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
		}
		///<summary>Internal method used during copy: copies from to.</summary>
        public Collection CopyTo(Collection to)
        {
            // Each item is copied on its own, so later edits to the copy do not reach these items;
            // items already in the target stay and the new ones follow them.
            foreach(Item item in m_Items)
            {
                to.m_Items.Add(item.Copy());
            }
            return to;
        }
		/// <summary>
        /// Copies the contents of this instance to a new instance.
		/// </summary>
        /// <returns>An identical copy of this instance.</returns>
        public Collection Copy()
        {
            // The new collection keeps the default Mandatory value, because CopyTo copies only
            // items and not this setting.
            return CopyTo(new Collection());
        }
                 
		/// <summary>
		/// Clear the Collection.
		/// </summary>
		/// <remarks>
		/// This method will empty the Collection back to a like-new (but mandatory
		/// not reinitialized) condition.
		/// </remarks>
		public void Clear()
		{
			// Mandatory keeps its current value, so a collection set to DontSend stays that way
			// after Clear.
			m_Items.Clear();
		}
		#endregion

		#region Inner Class
		/// <summary>
		/// This class permits foreach processing over the Collection items list
		/// </summary>
		public class Enumerator
		{
            private int nIndex;
			private Collection m_Collection;
			
			public Enumerator (Collection collection)
			{
				m_Collection = collection;
				// Starting at -1 means the first MoveNext lands on index 0; Current before that
				// call throws through the indexer.
				nIndex=-1;
			}

			public bool MoveNext ()
			{
				nIndex ++;
				// Count is read on every step, so items appended during a foreach are visited too,
				// and there is no version check against changes.
				return nIndex < m_Collection.Count;
			}

			public Item Current
			{
				get
				{
					return m_Collection [nIndex];
				}
			}
		}
		#endregion

		#region IEnumerable Member
		/// <summary>
		/// This method is required to implement
		/// <see cref="System.Collections.IEnumerable">IEnumerable</see>
		/// </summary>
		public Enumerator GetEnumerator ()
		{
			return new Enumerator (this);
		}
		#endregion
	}
}
