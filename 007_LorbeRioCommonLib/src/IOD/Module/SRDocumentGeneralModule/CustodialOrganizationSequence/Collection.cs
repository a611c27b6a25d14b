/*
 * Keeps an ordered list of Item objects for one sequence and moves them to and from SQ and
 * Sequence data elements. Read builds one Item from each Sequence in an SQ and appends it. Write
 * has each Item add its own entry to an SQ, and the Sequence overload wraps that in a new SQ with
 * tag 0x0040A07C. The indexer, Validate, Dump and the Enumerator all walk the same ArrayList by
 * position.
 */
namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.CustodialOrganizationSequence
{
    using System;
    using LorbeRio.Common.Lib.DataElement;
    using LorbeRio.Logger;
    using System.Collections;
    using System.Text;

	public class Collection
	{

		public Item this[int index]
		{
			get
			{ 
				// Valid indices run from 0 to Count-1. With 2 items, index 2 or -1 throws
				// ArgumentOutOfRangeException.
				if(index<0 || index>=m_Items.Count)
				{
					string msg; 
					msg = string.Format("Sequence CustodialOrganizationSequence element #{0} does not exist",index);	throw new System.ArgumentOutOfRangeException("index",index,msg);
				}
				return (Item) m_Items[index];
			}
			set
			{ 
				if(index<0 || index>=m_Items.Count)
				{
					string msg; 
					msg = string.Format("Sequence CustodialOrganizationSequence element #{0} does not exist",index);	throw new System.ArgumentOutOfRangeException("index",index,msg);
				}
				m_Items[index]=value;
			}
		} 
		public Mandatories Mandatory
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

		ArrayList m_Items = new ArrayList();
		Mandatories m_Mandatory = Mandatories.Unspecified;

		public Item Append()
		{
			Item value = new Item();
			return Append(value);
		}	

		public Item Append(Item value)
		{
			m_Items.Add(value);
			return value;
		}
		public int Count
		{
			get{return m_Items.Count;}
		}

		public string Dump(string margin)
		{
			try
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append(margin+"CustodialOrganizationSequence"+"\r\n");
				int i = 0;
				foreach(Item item in m_Items)
				{
					sb.Append(margin+"  "+"Item "+i.ToString()+"\r\n");
					i ++;
					sb.Append(margin+"  "+item.Dump(margin+"    "));
				}
				return sb.ToString();
			}
			catch(Exception ex)
			{
				if(LogInfo.Subsystem.CheckLevel(LogLevel.Error))
					LogMsg.Error(LogInfo.Subsystem,ex);
			}
			return "*** Dump Error ***";
		} 

		public void Validate()
		{
			int n = m_Items.Count;
			for(int i = 0;i<n;i++)
			{
				this[i].Validate();
			}
		}
		
		public void Read(SQ inputSq)
		{
			// Items are added after any already held, so reading a 2-item SQ into a collection of
			// 3 leaves 5.
			foreach(Sequence nextSequence in inputSq)
			{
				Item item = new Item();
				item.Read(nextSequence);
				m_Items.Add(item);
			}
		}

		public void Write(SQ outputSq)
		{
			foreach(Item val in m_Items)
			{
				val.Write(outputSq);
			}
		}

		public void Write(Sequence outputMsg)
		{
			SQ sq = new SQ((DicomTag)0x0040A07Cu);
			Write(sq);
			outputMsg.Add(sq,Sequence.DupFlag.Replace);
		} 

		/// <summary>
		/// Copies are appended to the target without clearing it first, and the target keeps its
		/// own Mandatory value.
		/// </summary>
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


		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

		public class Enumerator
		{
			private int nIndex;
			private Collection m_Collection;

			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				nIndex=-1;
			}
			/// <summary>
			/// Count is read on every step, so items appended during a loop are visited. Reading
			/// Current before the first MoveNext, or after MoveNext returns false, throws, because
			/// index -1 or Count fails the indexer's range check.
			/// </summary>
			public bool MoveNext()
			{
				nIndex ++ ;
				return nIndex<m_Collection.Count;
			}
			public Item Current
			{
				get
				{
					return m_Collection[nIndex];
				}
			}
		}
	}
}
