/*
 * Holds the Item objects of one nested sequence in an ArrayList and converts them to and from
 * DICOM SQ elements. Read creates and fills one Item per Sequence found in the input SQ. Write
 * lets each Item append itself to an SQ, and the Sequence overload builds that SQ with tag
 * 0x00080082 and adds it to the message. Copy, Validate, Dump and enumeration all go through the
 * same list in index order.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;
using System.Collections;
using System.Text;

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.CustodialOrganizationSequence.InstitutionCodeSequence
{
	public class Collection
	{

		public Item this[int index]
		{
			get
			{ 
				if(index<0 || index>=m_Items.Count)
				{
					string msg; 
					msg = string.Format("Sequence InstitutionCodeSequence element #{0} does not exist",index);	throw new System.ArgumentOutOfRangeException("index",index,msg);
				}
				return (Item) m_Items[index];
			}
			set
			{ 
				if(index<0 || index>=m_Items.Count)
				{
					string msg; 
					msg = string.Format("Sequence InstitutionCodeSequence element #{0} does not exist",index);	throw new System.ArgumentOutOfRangeException("index",index,msg);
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
				sb.Append(margin+"InstitutionCodeSequence"+"\r\n");
				int i = 0;
				foreach(Item item in m_Items)
				{
					sb.Append(margin+"  "+"Item "+i.ToString()+"\r\n");
					i ++;
					// Indentation grows by two spaces per level. With margin "" the output is
					// "InstitutionCodeSequence", then "  Item 0", then "  " followed by the item's
					// dump made with margin "    ".
					sb.Append(margin+"  "+item.Dump(margin+"    "));
				}
				return sb.ToString();
			}
			catch(Exception ex)
			{
				if(LogInfo.Subsystem.CheckLevel(LogLevel.ErrorLevel))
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
		
		/// <summary>
		/// Existing items are kept. Each call adds one Item per Sequence in inputSq after them.
		/// </summary>
		public void Read(SQ inputSq)
		{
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

		/// <summary>
		/// A new SQ is built on every call and filled before it is added with the Replace duplicate
		/// flag.
		/// </summary>
		public void Write(Sequence outputMsg)
		{
			SQ sq = new SQ((DicomTag)0x00080082u);
			Write(sq);
			outputMsg.Add(sq,Sequence.DupFlag.Replace);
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
			/// Count is checked on each call rather than cached. Current outside 0..Count-1 throws
			/// through the indexer.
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
