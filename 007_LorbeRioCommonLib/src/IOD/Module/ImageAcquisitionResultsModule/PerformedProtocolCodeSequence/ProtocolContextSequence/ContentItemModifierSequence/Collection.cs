using System;
using System.Collections;
using System.Text;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.ImageAcquisitionResultsModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence
{
	public class Collection
	{
		#region Enumerator
		public class Enumerator
		{
			private int		nIndex;
			private Collection		m_Collection;
			public Enumerator(Collection collection)
			{
				this.m_Collection		= collection;
				// The index starts at -1, so the first MoveNext moves it to 0 before Current is
				// read. Reading Current before MoveNext throws ArgumentOutOfRangeException.
				nIndex		= (int)-1;
			}
			public bool MoveNext()
			{
				nIndex ++;
				return (this.nIndex < this.m_Collection.Count);
			}
			public Item Current
			{
				get
				{
					return this.m_Collection[this.nIndex];
				}
			}
		}
		#endregion // Enumerator

		#region List Interface
		public Item this[int index]
		{
			get
			{
				// Both accessors reject indexes outside 0..Count-1. The setter can only replace an
				// existing item, never grow the list.
				if ((index >= this.m_Items.Count) || (index < 0))
				{
					string excMsg = String.Format("Sequence ContentItemModifierSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, excMsg);
				}
				return (Item)this.m_Items[index];
			}
			set
			{
				if ((index >= this.m_Items.Count) || (index < 0))
				{
					string excMsg = String.Format("Sequence ContentItemModifierSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, excMsg);
				}
				this.m_Items[index] = value;
			}
		}
		#endregion

		#region Private Fields
		private ArrayList				m_Items					= new ArrayList();
		private DataElement.Mandatories	m_Mandatory		= DataElement.Mandatories.Unspecified;
		#endregion

		#region PublicInterface
		public Mandatories					Mandatory	{ get { return m_Mandatory; }	set { m_Mandatory = value; } }
		/// <summary>
		/// Append a new ContentItemModifierSequence (Empty) to the end of the Sequence
		/// </summary>
		public Item Append()
		{
			Item item = new Item();
			return Append(item);
		}
		/// <summary>
		/// Append preconfigured ContentItemModifierSequence to the end of the Sequence
		/// </summary>
		public Item Append(Item value)
		{
			// Null and duplicate references are accepted as they are; the same Item added twice is
			// written twice.
			this.m_Items.Add(value);
			return value;
		}
		public int				Count		{ get{return this.m_Items.Count;}}

		// clinical dump
		public string	Dump(string margin)
		{
			string retStr;
			try
			{
				StringBuilder builder				= new StringBuilder();
				builder.Append(margin + "ContentItemModifierSequence" + "\r\n");
				int index							= 0;
				foreach(Item item in this.m_Items)
				{
					builder.Append(margin + "  Item " + index.ToString() + "\r\n");
					index++;
					builder.Append(margin + "  " + item.Dump(margin + "    "));
				}				
				retStr							= builder.ToString();
			}
			catch(Exception exception)
			{
				// Any exception during the dump is logged and replaced by a marker string, so Dump
				// itself never throws.
				if(LogInfo.Subsystem.CheckLevel(LogLevel.Error))
					LogMsg.Error (LogInfo.Subsystem, exception);

				retStr							= "*** Dump Error ***";
			}
			return(retStr);
		}
		// After a Read or a Constructor, have to validate that there are no required but empty values
		public void Validate()
		{
			int nCount							= this.m_Items.Count;
			for (int i = 0; i<nCount; i++)
			{
				this[i].Validate();
			}
		}
		#endregion PublicInterface

		#region Input/Output
		// Read the message (Content Item group) from the datasource stream msg is the parent.
		public void Read(DataElement.SQ inputSq)
		{
			foreach(DataElement.Sequence inputMsg in inputSq)
			{
				Item item			= new Item();
				item.Read(inputMsg);
				this.m_Items.Add(item);
			}
		}
		// Write the message (Content Item group) to the DataSource stream
		public void Write(DataElement.SQ outputSq)
		{
			foreach(Item  item in this.m_Items)
			{
				item.Write(outputSq);
			}
		}
		// Write the message (Content Item group) to the DataSource stream
		public void Write(DataElement.Sequence outputMsg)
		{
            // The whole collection goes under a single Content Item Modifier Sequence tag. When
            // the collection is empty, an empty SQ is still added, which is what lets ReqEmpty
            // produce an empty sequence.
            DataElement.SQ outputSq = new SQ(DataElement.DicomTag.ContentItemModifierSequence);
            Write(outputSq);
			outputMsg.Add(outputSq, DataElement.Sequence.DupFlag.Replace);
		}
		/// <summary>
		/// Copy the items of this collection into the given collection
		/// </summary>
		public Collection CopyTo(Collection to)
		{
			foreach(Item item in this.m_Items)
			{
				// Items are deep-copied and appended, so any items already in the target are kept.
				to.m_Items.Add(item.Copy());
			}
			return to;
		}
		/// <summary>
		/// Return a copy of this collection
		/// </summary>
		public Collection Copy()
		{
			return (CopyTo(new Collection()));
		}
		#endregion		// input/output

		/// <summary>
		/// Clear the Collection (including clearing what it points to).
		/// </summary>
		public void Clear()
		{
			m_Items.Clear();
		}
		/// <summary>
		/// Enumerate the items of the collection
		/// </summary>
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

	}
}
