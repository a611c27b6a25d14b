/*
 * Holds an ordered list of MeasurementUnitsCodeSequence items and moves them between that list and
 * SQ sequence elements. Read turns each nested Sequence of an input SQ into a new Item and appends
 * it. Write(Sequence) builds a fresh SQ, has each Item add its own nested item to it, and then
 * places the SQ in the outgoing message. Validate, Dump and Copy walk the list in order and hand
 * each item to the matching Item method.
 */
using System;
using System.Text;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.MeasurementUnitsCodeSequence
{
	public class Collection
	{
		//data
		private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();

		/// <summary>
		/// Both accessors accept only 0 to Count-1, so with three items an index of 3 or -1 throws
		/// ArgumentOutOfRangeException. The setter cannot grow the list, so new entries go through
		/// Append.
		/// </summary>
		public Item this[int index]	
		{	
			get 	
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string s = string.Format("Sequence MeasurementUnitsCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, s);
				}
				return (Item) m_Items[index];
			} 
			set 	
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string s = string.Format("Sequence MeasurementUnitsCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, s);
				}
				m_Items[index] = value;
			} 
		}   

		private Mandatories m_Mandatory = Mandatories.Unspecified;
		public Mandatories Mandatory
		{
			get { return m_Mandatory; }
			set { m_Mandatory = value; }
		}

		public Item Append()
		{
			Item newItem = new Item();
			return Append(newItem);
		}
		/// <summary>
		/// Stores the given instance itself, not a copy, and returns that same instance so the
		/// caller can go on setting its fields.
		/// </summary>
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
		/// If anything throws while the text is built, the exception is logged at error level when
		/// that level is enabled, and the fixed marker string is returned in place of the dump.
		/// </summary>
		public string Dump(string margin)
		{
			StringBuilder sb;
			string retval;

			try
			{
				sb = new StringBuilder();
				sb.Append(margin + "MeasurementUnitsCodeSequence\r\n");
				int objectNumber = 0;
				foreach (Item item in m_Items)
				{
					sb.Append(margin + "  Item " + objectNumber + "\r\n");
					objectNumber++;

					sb.Append(margin + "  " + item.Dump(margin + "    "));
				}
				retval = sb.ToString();
			}
			catch(Exception e)
			{
				if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
					LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, e);
				retval = "*** Dump Error ***";
			}
			return retval;
		}
		public void Validate()
		{
			int count = m_Items.Count;
			for (int i=0; i<count; i++)
				this[i].Validate();
		}

		/// <summary>
		/// Appends to the items already held, so reading the same SQ twice without Clear doubles
		/// the list.
		/// </summary>
		public void Read(SQ inputSq)
		{
			Item newItem;
			foreach (Sequence element in inputSq)
			{
				newItem = new Item();
				newItem.Read(element);
				m_Items.Add(newItem);
			}
		}
		public void Write(SQ outputSq)
		{
			foreach (Item item in m_Items)
			{
				item.Write(outputSq);
			}
		}
		public void Write(Sequence outputMsg)
		{
			// A fresh sequence element for tag 0040,08EA is built each call and replaces any
			// existing one in the message.
			SQ MeasurementUnitsCodeSequence = new SQ(0x004008EA);
			// An empty collection still puts an SQ with zero items into the message.
			Write(MeasurementUnitsCodeSequence);
			outputMsg.Add(MeasurementUnitsCodeSequence, Sequence.DupFlag.Replace);
		}
		/// <summary>
		/// Appends copies after the target's existing items rather than replacing them.
		/// </summary>
		public Collection CopyTo(Collection to)
		{
			foreach (Item item in m_Items)
				to.m_Items.Add(item.Copy());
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
		/// <summary>
		/// Makes foreach work through the language's GetEnumerator/MoveNext/Current pattern. The
		/// index starts at -1, so the first MoveNext lands on item 0.
		/// </summary>
		public class Enumerator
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
				nIndex ++;
				return (nIndex < m_Collection.Count);
			}
			/// <summary>
			/// Reads through the bounds-checked indexer, so reading Current before the first
			/// MoveNext, or after MoveNext has returned false, throws ArgumentOutOfRangeException.
			/// </summary>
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
