/*
 * Holds the items of one ConceptNameCodeSequence in an untyped ArrayList, casting to Item on
 * access. Items come from Read, with one Item per SQ entry, or from Append, and Write sends them
 * back out, either into a given SQ or wrapped in a new SQ with tag 0x0040A043. Dump, Validate and
 * Copy each delegate to the matching Item method.
 */
using System;
using System.Collections;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence
{
	public class Collection 
	{
		private ArrayList m_Items = new ArrayList();
 
		public Item this[int index] 
		{
			get 
			{
				// Valid indexes run from 0 to Count-1, so the setter can only replace an item and
				// cannot grow the list; use Append to add one.
				if (index < 0 || index >= m_Items.Count) 
				{
					string message =
						String.Format("Sequence ConceptNameCodeSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, message);
				}
				return (Item)m_Items[index];
			}
			set 
			{
				if (index < 0 || index >= m_Items.Count) 
				{
					string message =
						String.Format("Sequence ConceptNameCodeSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, message);
				}
				else 
				{
					m_Items[index] = value;
				}
			}
		}

		private Mandatories m_Mandatory = Mandatories.Unspecified;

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
		public Item Append() 
		{
			Item item = new Item();
			// Returns the same new instance so the caller can fill in its fields after it has been
			// added.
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
		/// Any exception is logged at Error level, if that level is enabled, and the placeholder
		/// text is returned instead of rethrowing.
		/// </summary>
		public string Dump(string margin) 
		{
			try 
			{
        
				StringBuilder sb = new StringBuilder();
				sb.Append(margin + "ConceptNameCodeSequence\r\n");        
				int i = 0;
				foreach (Item item in m_Items) 
				{
					sb.Append(margin + "  Item " + i + "\r\n");
					i++;
					sb.Append(margin + "  " + item.Dump(margin + "    "));
				}
				return sb.ToString();
			} 
			catch (Exception e) 
			{
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
					LogMsg.Error(LogInfo.Subsystem, e);
				return "*** Dump Error ***";
			}
		}

		public void Validate() 
		{
			int cardinality = m_Items.Count;
			for(int i=0; i<cardinality; ++i) 
			{
				this[i].Validate();
			}
		}

		public void Read(SQ inputSq) 
		{
			// Adds to any items already held, so call Clear first to replace the contents.
			foreach (Sequence sqItem in inputSq)
			{
				Item item = new Item();
				item.Read(sqItem);
				m_Items.Add(item);
			}
		}

		public void Write(SQ outputSq) 
		{
			foreach (Item item in m_Items)
			{
				item.Write(outputSq);
			}
		}

		// for convenience--should not be in a collection
		public void Write(Sequence outputMsg) 
		{
			SQ outputSq = new SQ((DicomTag)0x0040A043);
			Write(outputSq);
			// Replace means an existing element with the same tag in outputMsg is overwritten.
			outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
		}

		public Collection CopyTo(Collection to) 
		{
			foreach (Item item in m_Items) 
			{
				// The copies are added after whatever `to` already contains.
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
				// Starting at -1 makes the first MoveNext land on index 0.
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
					return m_Collection[nIndex];
				}
			}
		}  // class Enumerator
	} // class Collection
} // namespace
