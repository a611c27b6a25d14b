/*
 * Holds the ordered Item entries of one author/observer sequence and moves them between this
 * in-memory form and the library's SQ and Sequence data elements. Read builds one Item per
 * incoming entry, Write asks each Item to add its own entry to an SQ, and the Sequence overload
 * wraps that SQ under the AuthorObserverSequence tag. The indexer, Validate and the Enumerator all
 * go through the same bounds check.
 */
using System;
using LorbeRio.Logger;
using System.Collections;
using System.Text;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.AuthorObserverSequence
{
	/// <summary>MA-IOD.PersonObserverIdentificationContext item collection.</summary>
	public class Collection
	{
		/// <summary>Get/set an item from/to this collection</summary>
		public Item this[int index]
		{
			get
			{
				// Valid indexes run from 0 to Count-1, so an empty collection rejects every index,
				// including 0.
				if (index<0 || index>=m_Items.Count)
				{
					string text=string.Format("Sequence AuthorObserverSequence element #{0} does not exist",
						index.ToString());

					throw new ArgumentOutOfRangeException("index", index, text);
				}

				return (Item)m_Items[index];
			}
			set
			{
				if (index<0 || index>=m_Items.Count)
				{
					string text=string.Format("Sequence AuthorObserverSequence element #{0} does not exist",
						index.ToString());

					throw new ArgumentOutOfRangeException("index", index, text);
				}

				// The setter only replaces an existing slot and never grows the list; new entries
				// must go through Append.
				m_Items[index]=value;
			}
		}

		// Collection level parameters
		private System.Collections.ArrayList m_Items=new System.Collections.ArrayList();
		private LorbeRio.Common.Lib.DataElement.Mandatories m_Mandatory=
			LorbeRio.Common.Lib.DataElement.Mandatories.Unspecified;

		/// <summary>Mandatory attribute for this element</summary>
		public LorbeRio.Common.Lib.DataElement.Mandatories Mandatory
		{
			get {return m_Mandatory;} set {m_Mandatory=value;}
		}

		/// <summary>Append an object and return it</summary>
		public Item Append()
		{
			Item value=new Item();

			return Append(value);
		}

		/// <summary>Append an object</summary>
		public Item Append(Item value)
		{
			// There is no null or duplicate check, so the same Item added twice is written twice.
			m_Items.Add(value);

			return value;
		}

		/// <summary>Return number of items in the collection</summary>
		public int Count
		{
			get {return m_Items.Count;}
		}

		public string Dump(string margin)
		{
			try
			{
				StringBuilder code=new StringBuilder();

				code.Append(margin+"AuthorObserverSequence\r\n");

				int i=0;
				foreach (Item item in m_Items)
				{
					code.Append(margin+"  Item "+i.ToString()+"\r\n");i++;

					code.Append(margin+"  "+item.Dump(margin+"    "));
				}

				return code.ToString();
			}
			catch (Exception x)
			{
				// Any exception is logged only when Error level is enabled and is then swallowed,
				// so the caller gets the fixed marker instead of a partial dump.
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				{
					LogMsg.Error(LogInfo.Subsystem,x);
				}
			}
			return "*** Dump Error ***";
		}

		/// <summary>Validate the collection</summary>
		public void Validate()
		{
			int cnt=m_Items.Count;
			for (int i=0; i<cnt; i++)
			{
				this[i].Validate();
			}
		}
		/// <summary>
		/// Read appends to the items already held rather than replacing them; call Clear first for
		/// a fresh load.
		/// </summary>
		public void Read(LorbeRio.Common.Lib.DataElement.SQ inputSq)
		{
			foreach (LorbeRio.Common.Lib.DataElement.Sequence sq in inputSq)
			{
				Item item=new Item();
				item.Read(sq);
				m_Items.Add(item);
			}
		}

		/// <summary>Write all Items</summary>
		public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
		{
			foreach (Item item in m_Items)
			{
				item.Write(outputSq);
			}
		}

		public void Write(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
		{
			LorbeRio.Common.Lib.DataElement.SQ outputSq=
				new LorbeRio.Common.Lib.DataElement.SQ(
				DataElement.DicomTag.AuthorObserverSequence);
			Write(outputSq);
			// Replace overwrites an AuthorObserverSequence already in the message, and an empty
			// collection still writes an empty SQ here.
			outputMsg.Add(outputSq, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
		}

		/// <summary>Copy this item collection</summary>
		public Collection CopyTo(Collection to)
		{
			foreach (Item item in m_Items)
			{
				// Copies are appended to whatever 'to' already holds, and each is a new Item from
				// Item.Copy, so later edits to the copy leave these items alone.
				to.m_Items.Add(item.Copy());
			}


			return 	to;
		}

		/// <summary>Copy this collection</summary>
		public Collection Copy()
		{
			return CopyTo(new Collection());
		}

		public void Clear()
		{
			m_Items.Clear();
		}
		public Enumerator GetEnumerator()
		{return new Enumerator(this);}

		public class Enumerator
		{
			private int nIndex;
			private Collection m_Collection;
			public Enumerator(Collection collection)
			{
				m_Collection=collection;
				nIndex=-1;
			}
			public bool MoveNext()
			{
				nIndex++;
				return (nIndex < m_Collection.Count);
			}

			public Item Current
			{ get{return m_Collection[nIndex]; } }
		}
	}
}
