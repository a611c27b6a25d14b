/*
 * Keeps an ordered list of ProcedureCodeSequence Item objects and moves them to and from SQ and
 * Sequence objects. Read appends one new Item for each Sequence in an SQ, and Write lets every
 * Item add its own entry to one SQ in list order. Validate, Dump, Copy and the nested Enumerator
 * all walk that same list.
 */
using System;
using System.Collections;
using System.Text;

using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepInformationModule.ProcedureCodeSequence
{
	public class Collection
	{
		/// <summary>
		/// Reads or replaces an existing entry only, so index must lie in 0..Count-1. With three
		/// items, index 3 throws ArgumentOutOfRangeException, and the setter never grows the list.
		/// </summary>
		public  Item this[int index]
		{
			get
			{
				if (index < 0  ||  index >= m_Items.Count)
				{
					string message = string.Format("Sequence ProcedureCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, message);
				}

				return(Item) m_Items[index];
			}
			set 
			{
				if (index < 0  ||  index >= m_Items.Count)
				{
					string message = string.Format("Sequence ProcedureCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, message);
				}

				m_Items[index] = value ;
			}
		}

		private ArrayList m_Items = new ArrayList();
		
		private Mandatories m_Mandatory = Mandatories.Unspecified;

		public Mandatories Mandatory
		{
			get
			{ return m_Mandatory; }

			set
			{
				m_Mandatory = value;
			}
		}

		/// <summary>
		/// Append
		/// </summary>
		/// <returns></returns>
		public Item Append()
		{
			Item value = new Item();
			Append(value);
			return value;
		}

		/// <summary>
		/// Append
		/// </summary>
		public Item Append(Item value)
		{
			m_Items.Add(value);
			return value;
		}

		/// <summary>
		/// Return a count of the number of items in the Dicom frame
		/// </summary>
		public int Count
		{
			get { return m_Items.Count; }
		}

		/// <summary>
		/// The Dump method creates a text string that represents the data
		/// </summary>
		/// <param name="margin">let's leave this here so that we can recursively call without losing
		///                      track</param>
		/// <returns></returns>
		public string Dump(string margin)
		{
			StringBuilder sb;
			string returnValue;

			try
			{
				sb = new StringBuilder();
				sb.Append(margin + "ProcedureCodeSequence\r\n");
				int itemNumber = 0;

				// Items are numbered from 0 in list order, and each item's own dump is indented
				// four spaces past margin so nested levels stay aligned.
				foreach(Item item in m_Items)
				{
					sb.Append(margin + "  Item " + itemNumber.ToString() + "\r\n");
					itemNumber++;
					sb.Append(margin + "  " + item.Dump(margin + "    "));
				}			

				returnValue = sb.ToString();
			}
			catch (Exception ex)
			{
				// Any failure while building the text is logged at Error level when that level is
				// on, and the caller gets a fixed marker string instead of an exception.
				if (LogInfo.Subsystem.CheckLevel( LogLevel.Error))
					LogMsg.Error(LogInfo.Subsystem, ex);

				returnValue = "*** Dump Error ***";
			}

			return returnValue;
		}

		public void Validate()
		{
			for (int index = 0, maximum = m_Items.Count;  index < maximum;  ++index)
			{
				this[index].Validate();
			}
		}



		public void Read(SQ inputSq)
		{
			// Appends to whatever is already held, so call Clear first if the list should reflect
			// only this input.
			foreach (Sequence sequence in inputSq)
			{
				Item item = new Item();

				item.Read(sequence);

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


		public void Write(Sequence outputMsg)
		{
			// Builds a fresh SQ, fills it through Write(SQ) and adds it to the message with the
			// Replace flag.
			SQ outputSq = new SQ(528434);
			Write(outputSq);
			outputMsg.Add(outputSq, Sequence.DupFlag.Replace); 
		}
	
		public Collection CopyTo(Collection to)
		{
			foreach (Item item in m_Items)
			{
				// Each Item is duplicated with Copy and appended, so the target keeps its existing
				// entries and the two lists hold different Item objects.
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

		#region Enumerator
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

		/// <summary>
		/// Lets foreach walk the collection through the GetEnumerator pattern. It starts before the
		/// first item, so reading Current before MoveNext throws from the indexer.
		/// </summary>
		public class   Enumerator
		{
			private int nIndex;
			private Collection collection;
			public Enumerator(Collection collection)
			{
				this.collection = collection;
				nIndex = -1;
			}
			public bool MoveNext()
			{
				nIndex++;
				return(nIndex < collection.Count);
			}
			public Item Current
			{
				get
				{
					return(collection[nIndex]);
				}
			}
		}
		#endregion

	}
}
