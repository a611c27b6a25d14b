/*
 * Holds an ordered list of PatientSpeciesCodeSequence items and moves them between Item objects
 * and a DICOM SQ element. Read turns each sequence item of an incoming SQ into a new Item and
 * appends it. Write does the reverse, and its Sequence overload wraps the result in a fresh SQ
 * tagged PatientSpeciesCodeSequence before adding it to a message. Items can also be reached by
 * index or through the nested Enumerator, and they can be validated, dumped or deep-copied.
 */
using System;
using System.Collections;
using System.Text;
using LorbeRio.Common.Lib.DataElement;


namespace LorbeRio.Common.Lib.IOD.Module.PatientModule.PatientSpeciesCodeSequence
{
	public class Collection
	{
		////////////////////////////////////////////////////////////// 
		// Members

		private ArrayList m_Items = new ArrayList();

		private Mandatories m_Mandatory = Mandatories.Unspecified;

		/// <summary>
		///   Get the object contained in the collection identified by index
		/// </summary>
		public Item this[int index]
		{
		    get
		    {
			    if (index < 0 || index >= m_Items.Count)
			    {
				    string sMessage = String.Format("Sequence PatientSpeciesCodeSequence element #{0} does not exist", index.ToString());
				    throw new ArgumentOutOfRangeException("index", index, sMessage);
			    }

			    return (Item) m_Items[index];
		    }
		    set
		    {
			    // The setter only replaces an existing slot; an index equal to Count throws, so
			    // new items have to go through Append.
			    if (index < 0 || index >= m_Items.Count)
			    {
				    string sMessage = String.Format("Sequence PatientSpeciesCodeSequence element #{0} does not exist", index.ToString());
				    throw new ArgumentOutOfRangeException("index", index, sMessage);
			    }
			    m_Items[index] = value;
		    }
		}

		// Collection methods

		/// <summary>
		///   This is the mandatory attribute of this container
		/// </summary>
		public Mandatories Mandatory
		{
			get { return m_Mandatory; }
			set { m_Mandatory = value; }
		}

		public Item Append()
		{
			Item value = new Item();
			return Append(value);
		}
		public Item Append(Item value)
		{
			// Stores the caller's own instance, so later changes made to that object also show up
			// in the collection.
			m_Items.Add(value);
			return value;
		}

		public int Count
		{
			get { return m_Items.Count; }
		}

		/// <summary>
		///   dump for debugging purposes
		/// </summary>
		public string Dump(string margin)
		{
			try
			{
				StringBuilder sb = new StringBuilder();
	
				sb.Append(margin + "PatientSpeciesCodeSequence\r\n");
				int nIndex = 0;
				foreach (Item i in m_Items)
				{
					sb.Append(margin + "  Item " + nIndex.ToString() + "\r\n");
					nIndex++;
					sb.Append(margin + "  " + i.Dump(margin + "    "));
				}
				return sb.ToString();
			}
			catch (Exception e)
			{
				if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
					LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, e);
				return "*** Dump Error ***";
			}
		}

		/// <summary>
		///   Validate the contained elements
		/// </summary>
		public void Validate()
		{
			int nCount = m_Items.Count;
			for (int nItem = 0; nItem < nCount; nItem++)
			{
				this[nItem].Validate();
			}
		}

		/// <summary>
		///   Decode DICOM message and extract to array of objects
		/// </summary>
		public void Read(SQ inputSq)
		{
			// Read appends to any items already held rather than replacing them.
			foreach (Sequence item in inputSq)
			{
				Item newItem = new Item();
				newItem.Read(item);
				m_Items.Add(newItem);

			}
		}

		/// <summary>
		///   Convert array of objects to DICOM message
		/// </summary>
		public void Write(SQ outputSq)
		{
			foreach (Item i in m_Items)
			{
				i.Write(outputSq);
			}
		}
		/// <summary>
		///   Convert array of objects to DICOM message
		/// </summary>
		public void Write(Sequence outputMsg)
		{
			// A new SQ is built on every call, so only this collection's current items reach the
			// message.
			SQ outputSq = new SQ(DicomTag.PatientSpeciesCodeSequence);
			Write(outputSq);
			outputMsg.Add(outputSq,Sequence.DupFlag.Replace);
		}

		public Collection CopyTo(Collection to)
		{
			foreach (Item i in m_Items)
			{
			    // The copies go after any items the target already holds, and the target keeps its
			    // own Mandatory setting.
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
				// Starts before the first item so that the first MoveNext lands on index 0. Count
				// is read again on each step, so items appended during a loop are also visited.
				nIndex = -1;
			}
			public bool MoveNext()
			{
				nIndex++;
				return nIndex < m_Collection.Count;
			}
			public Item Current
			{
				// Once MoveNext has returned false, reading this throws through the indexer's
				// range check.
				get { return m_Collection[nIndex]; }
			}

		}
	}
}
