using System;
using System.Text;

using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Common.Lib.IOD;

namespace LorbeRio.Common.Lib.IOD.Module.PatientDemographicModule.PatientsInsurancePlanCodeSequence
{
	/// <summary>Collection for Sequence PatientsInsurancePlanCodeSequence of IOD</summary>
	public class Collection
	{
        /// <summary>
        /// Untyped list; every entry is cast to Item when read, so only Items may be stored in it.
        /// </summary>
        private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
		private Mandatories m_Mandatory = Mandatories.Unspecified;

		public Item this[int index]
		{
			get 
			{
				// The indexer can only replace an existing slot; use Append to grow the list.
				if ((index < 0) || (index >= m_Items.Count))
					throw(new System.ArgumentOutOfRangeException
						("index", index, String.Format("Sequence PatientsInsurancePlanCodeSequence element #{0} does not exist", index.ToString())));
                return (Item)m_Items[index];
			}
			set 
			{
				if ((index < 0) || (index >= m_Items.Count))
					throw(new System.ArgumentOutOfRangeException
						("index", index, String.Format("Sequence PatientsInsurancePlanCodeSequence element #{0} does not exist", index.ToString())));
				m_Items[index] = value;
			}
		}// item

		/// <summary>value specifying how the collection item should be sent</summary>
		public Mandatories Mandatory
		{
			get { return m_Mandatory; }
			set	{ m_Mandatory = value; }
		}

		/// <summary> Create item and append to the collection </summary>
		public Item Append()
		{
			Item a = new Item();
			return Append(a);
		}

		/// <summary>append existing item at the end</summary>
		public Item Append(Item value)
		{
			m_Items.Add(value);
			return value;
		}

		/// <summary>member for access </summary>
		public int Count
		{
			get { return m_Items.Count; }
		}

		/// <summary>This function lists up all the member variables and their
		/// data with indentation</summary>
		/// <param name="margin">indentation</param>
		public string Dump(string margin)
		{
			try
			{
			StringBuilder sb;
			sb = new StringBuilder();
			sb.Append(margin + "PatientsInsurancePlanCodeSequence\r\n");
			int i;
			i = 0;
			// The index is printed before the item's own Dump text so every entry in the output is
			// numbered from 0.
			foreach (Item item in m_Items)
			{
				sb.Append(margin + "  Item " + i.ToString() + "\r\n");
				i++;
				sb.Append(margin + "  " + item.Dump(margin + "    "));
			}
			return sb.ToString();
			}
			catch (Exception ex)
			{
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
					LogMsg.Error(LogInfo.Subsystem, ex);
				return "*** Dump Error ***";
			}
		}// dump()

		/// <summary>forwarding to IOD classes</summary>
		public void Validate()
		{
			int n = m_Items.Count;
			int i;
			for (i = 0; i < n; i++)
			{
				this[i].Validate();
			}
		}// validate

		/// <summary>Reads SQ from inputSq and interpret it</summary>
		public void Read(SQ inputSq)
		{
			// Items are appended after any that are already held; call Clear first to replace the
			// contents.
			foreach (Sequence s in inputSq)
			{
				Item item;
				item = new Item();
				item.Read(s);
				m_Items.Add(item);
			}
		}// read

		/// <summary>Creates a SQ and puts this information through that SQ</summary>
		public void Write(SQ outputSq)
		{
			foreach (Item item in m_Items)
			{
				item.Write(outputSq);
			}
		}

		/// <summary>helper function creates SQ tag for info in this </summary>
		public void Write(Sequence outputMsg)
		{
			// Tag (0010,0050) is the sequence tag; with Replace, writing again overwrites an
			// earlier copy of the sequence in outputMsg.
			SQ sq = new SQ(DicomTag.PatientInsurancePlanCodeSequence);
			Write(sq);
			outputMsg.Add(sq, Sequence.DupFlag.Replace);
		}

		/// <summary>copies all the info of this to the target</summary>
		///<param name="to">the target to which info is copied</param>
		///<returns>target object where info is copied</returns>
		public Collection CopyTo(Collection to)
		{
			foreach (Item item in m_Items)
			{
				// Items are deep-copied one by one, and they are added after whatever the target
				// already holds.
				to.m_Items.Add(item.Copy());
			}
			return to;
		}

		/// <summary>copy info to a new object of this type</summary>
		public Collection Copy()
		{
			return CopyTo(new Collection());
		}

		/// <summary>Clear collection </summary>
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
			private Collection m_Collection;

			private int nIndex;

			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				// Starts before the first item; MoveNext must be called before Current is read.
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
					// Reading Current after MoveNext has returned false goes through the indexer
					// and throws ArgumentOutOfRangeException.
					return m_Collection[nIndex];
				}
			}
		}
	}
}
