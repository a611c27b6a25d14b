/*
 * Holds an ordered list of PurposeOfReferenceCodeSequence items for an image directory record and
 * converts them to and from DICOM sequence elements. Read builds one Item for each nested Sequence
 * in an SQ. Write(Sequence) puts every item into a new SQ with the PurposeOfReferenceCodeSequence
 * tag and adds it to the message. Copy makes a new collection and fills it through Item.Copy. The
 * indexer's bounds check guards Validate and the enumerator as well as direct access.
 */
using System;
using System.Text;
using System.Collections;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Media.DirectoryRecords.ImageDirectoryRecord.ReferencedImageSequence.PurposeOfReferenceCodeSequence
{
	public class Collection
	{
		public Item this[int index] 
		{
			get 
			{
				// Rejects negative and past-end indexes, so setting can only overwrite an existing
				// slot; new items must go through Append.
				if(index < 0 || index >= m_Items.Count)
				{
					string Message = string.Format("Sequence PurposeOfReferenceCodeSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", (object)index, Message);
				}

				return((Item)m_Items[index]);
			}
			set
			{
				if(index < 0 || index >= m_Items.Count)
				{
					string Message = string.Format("Sequence PurposeOfReferenceCodeSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", (object)index, Message);
				}
 
				m_Items[index] = value;				
			}
		}

		public Mandatories Mandatory 
		{
			get 
			{
				return(m_Mandatory);
			}
			set
			{
				m_Mandatory = value;				
			}
		}

		/// <summary>
		/// Returns the new empty item so the caller can fill it in place.
		/// </summary>
		public Item Append()
		{
			Item NewItem = new Item();

			return Append(NewItem);
		}

		public Item Append(Item value)
		{
			m_Items.Add(value);
			return(value);
		}

		public int Count 
		{
			get 
			{
				return(m_Items.Count);
			}
		}

		public string Dump(string margin)
		{
			try
			{
				StringBuilder SB = new StringBuilder();
				SB.Append(margin + "PurposeOfReferenceCodeSequence\r\n");

				// Labels count from zero, so the second item is dumped as "Item 1".
				int ItemIndex = 0;
				foreach(Item collectionItem in m_Items)
				{
					SB.Append(margin + "  Item " + ItemIndex.ToString() + "\r\n");
					++ItemIndex;
					SB.Append(margin + "  " + collectionItem.Dump(margin + "    "));
				}

				return(SB.ToString());
			}
			catch(Exception e)
			{
				// Any exception during the dump is logged at error level when that level is on,
				// and a marker string is returned instead of rethrowing.
				if(LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
					LogMsg.Error(LogInfo.Subsystem, e);
				return("*** Dump Error ***");
			}
		}

		public void Validate()
		{
			for(int i = 0; i < m_Items.Count; i++)
			{
				this[i].Validate();
			}
		}

		/// <summary>
		/// Appends to any items already held rather than replacing them; call Clear first to
		/// reload.
		/// </summary>
		public void Read(SQ inputSq)
		{		
			foreach(Sequence inputMsg in inputSq)
			{
				Item CollectionItem = new Item();
				CollectionItem.Read(inputMsg);
				m_Items.Add(CollectionItem);
			}
		}

		public void Write(SQ outputSq)
		{
			foreach(Item collectionItem in m_Items)
			{
				collectionItem.Write(outputSq);
			}
		}
 
		public void Write(Sequence outputMsg)
		{
			SQ OutputSq = new SQ(DicomTag.PurposeOfReferenceCodeSequence);
			Write(OutputSq);
			// The SQ is added with the Replace duplicate flag.
			outputMsg.Add(OutputSq, Sequence.DupFlag.Replace);
		}

		/// <summary>
		/// Items are added after whatever the target already holds, and the target is returned.
		/// </summary>
		public Collection CopyTo(Collection to)
		{
			foreach(Item collectionItem in m_Items)
			{
				to.m_Items.Add(collectionItem.Copy());
			}

			return(to);
		}

		public Collection Copy()
		{
			return(CopyTo(new Collection()));
		}

		public void Clear()
		{
			m_Items.Clear();
		}

		public Enumerator GetEnumerator()
		{
			return(new Enumerator(this));
		}

		public class Enumerator
		{
			private int nIndex;
			private Collection m_Collection;

			public Enumerator(Collection collection) 
			{
				m_Collection = collection;
				// Starting at -1 makes the first MoveNext move to item 0; reading Current before
				// that throws through the indexer's range check.
				nIndex       = -1;
			}

			public bool MoveNext() 
			{
				nIndex++;
				return(nIndex < m_Collection.Count);
			}

			public Item Current 
			{
				get 
				{
					return(m_Collection[nIndex]);
				}
			}
		}

	
		private ArrayList m_Items = new ArrayList();
		/// <summary>
		/// New collections start as Optional.
		/// </summary>
		private Mandatories m_Mandatory = Mandatories.Optional;
	}
}
