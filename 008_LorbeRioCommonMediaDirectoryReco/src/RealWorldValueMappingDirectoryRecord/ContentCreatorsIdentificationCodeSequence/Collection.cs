/*
 * Holds the items of one sequence in insertion order and moves them between Item objects and the
 * library's SQ element. Read turns each incoming sequence item into an Item and appends it.
 * Write(Sequence) wraps all items in a fresh SQ and adds that SQ to a message. The Mandatory
 * setting is not used here; the owning Item's DoWrite reads it to decide whether this sequence is
 * written at all.
 */
using System;
using System.Collections;
using System.Text;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Media.DirectoryRecords.RealWorldValueMappingDirectoryRecord.ContentCreatorsIdentificationCodeSequence
{
	public class Collection
	{
		private ArrayList m_Items = new ArrayList();
		private Mandatories m_Mandatory = Mandatories.Unspecified;

		/// <summary>
		/// Valid indices run from 0 to Count-1 for both get and set. With three items, index 3 or
		/// -1 throws ArgumentOutOfRangeException, so set can replace an item but never grow the
		/// list.
		/// </summary>
		public Item this[int index]
		{
			get 
			{
				if (index < 0||index>=m_Items.Count)
				{
					string errMsg = string.Format ( "Sequence ContentCreatorsIdentificationCodeSequence element #{0} does not exist" ,
						index.ToString() );
					throw new ArgumentOutOfRangeException ( "index" , index, errMsg );
				}
				return (Item)(m_Items[index]);
			}
			set
			{
				if (index < 0||index>=m_Items.Count)
				{
					string errMsg = string.Format ( "Sequence ContentCreatorsIdentificationCodeSequence element #{0} does not exist" ,
						index.ToString() );
					throw new ArgumentOutOfRangeException ( "index" , index, errMsg );
				}
				m_Items[index] = value;
			}
		}

		public Mandatories Mandatory
		{
			get {return m_Mandatory;}
			set {m_Mandatory = value;}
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
			get 
			{
				return m_Items.Count;
			}
		}

		/// <summary>
		/// Writes a header line, then for each item an "Item n" line numbered from 0 followed by
		/// the item's own dump indented further. Any exception is logged at Error level when that
		/// level is enabled, and a marker string is returned instead of the exception propagating.
		/// </summary>
		public string Dump(string margin)
		{
			try 
			{ 
				StringBuilder sb = new StringBuilder();
				sb.Append(margin + "ContentCreatorsIdentificationCodeSequence\r\n");
				int item = 0;
				foreach (Item i in m_Items) 
				{
					sb.Append(margin + "  Item " + item.ToString() + "\r\n");
					item++;
					sb.Append(margin + "  " + i.Dump(margin + "    "));
				}
				return sb.ToString();
			} 
			catch (System.Exception ex) 
			{
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error)) 
				{ 
					LogMsg.Error(LogInfo.Subsystem, ex); 
				}
				return "*** Dump Error ***";
			}
		}

		public void Validate()
		{
			int count = m_Items.Count;
			for (int i = 0; i < count; i++)
				this[i].Validate();
		}

		/// <summary>
		/// Appends after the items already held without clearing them, so reading twice leaves both
		/// sets in the collection.
		/// </summary>
		public void Read(SQ inputSq)
		{
			foreach (Sequence item in inputSq)
			{
				Item newItem = new Item();
				newItem.Read(item);
				m_Items.Add(newItem);
			}
		}
		
		public void Write(SQ outputSq)
		{
			foreach (Item i in m_Items)
			{
				i.Write(outputSq);
			}			
		}
		
		public void Write(Sequence outputMsg)
		{
			SQ sq = new SQ(new DicomTag(0x70,0x86));
			Write( sq );	
			outputMsg.Add( sq, Sequence.DupFlag.Replace );
		}
		
		public Collection CopyTo(Collection to)
		{
			foreach(Item i in m_Items)
			{
				to.m_Items.Add(i.Copy());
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
		/// <summary>
		/// Lets foreach run over the collection typed as Item. The index starts at -1, so Current
		/// is valid only after MoveNext has returned true.
		/// </summary>
		public 			class Enumerator
		{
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
				return(nIndex < m_Collection.Count);
			}

			public Item Current { get { return(m_Collection[nIndex]); } }
		}

		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}
	}
}
