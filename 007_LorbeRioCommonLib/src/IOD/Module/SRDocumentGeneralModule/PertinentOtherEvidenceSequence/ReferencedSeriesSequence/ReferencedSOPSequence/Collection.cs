/*
 * Holds the ordered items of the DICOM Referenced SOP Sequence (0008,1199) in an untyped ArrayList
 * that every member reads or changes. Read turns each item of an incoming SQ into a new Item and
 * appends it, Write emits one SQ item per Item in list order, and Copy builds a new collection
 * from per-item copies. Indexed access and the nested Enumerator share one bounds check, so
 * foreach yields items in insertion order.
 */
using System.Collections;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.PertinentOtherEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence
{
	/// <summary>
	/// Collection of ReferencedSOPSequence Items
	/// </summary>
	public class Collection
	{
		private ArrayList m_Items = new ArrayList();
		/// <summary>
		/// Starts as Unspecified and is only stored here; neither Write nor Dump consults it.
		/// </summary>
		private Mandatories m_Mandatory = Mandatories.Unspecified;
		/// <summary>
		/// Only indexes 0 to Count-1 are valid for get and set; set replaces an existing item and
		/// cannot grow the list, which is Append's job.
		/// </summary>
		public Item this[int index]
		{
			get 
			{ 
				if (index < 0 || index >= m_Items.Count)
				{
					string message = string.Format("Sequence ReferencedSOPSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, message);
				}
				return (Item)m_Items[index]; 
			}
			set
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string message = string.Format("Sequence ReferencedSOPSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, message);
				}
				m_Items[index] = value;
			}
		}
		
		/// <summary>
		/// Mandatory attribute for this collection
		/// </summary>
		public Mandatories Mandatory
		{
			get { return m_Mandatory; }
			set { m_Mandatory = value; }
		}

		/// <summary>
		/// Creates an empty Item, appends it at the end and returns it so the caller can fill it in
		/// place.
		/// </summary>
		public Item Append()
		{
			Item newItem = new Item();
			return  Append( newItem);
		}

		public Item Append(Item value)
		{
			m_Items.Add(value);
			return value;
		}

		public int Count => m_Items.Count;

        /// <summary>
		/// Write to string, for diagnostic purposes
		/// </summary>
		/// <param name="margin">Margin for indenting</param>
		/// <returns>Dump string</returns>
		public string Dump(string margin)
		{
			try
			{
				StringBuilder sb = new StringBuilder();
				
				// With margin "" the output starts "ReferencedSOPSequence", then per item "  Item
				// 0" and so on, followed by the item's own dump called with a four-space margin,
				// each header line ending in CRLF.
				sb.Append(margin + "ReferencedSOPSequence\r\n");
				
				int index = 0;
				string baseMargin = margin + "  ";
				string itemMargin = baseMargin + "  ";
				
				foreach (Item item in m_Items)
				{
					sb.Append(baseMargin + "Item " + index + "\r\n");
					index++;
					sb.Append(baseMargin + item.Dump(itemMargin));
				}
				
				return sb.ToString();
			}
			catch (System.Exception ex)
			{
				// Any exception while building the text is logged, when the Error level is
				// enabled, and replaced by a fixed marker string instead of propagating.
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				{
					LogMsg.Error(LogInfo.Subsystem, ex);
				}
				return "*** Dump Error ***";
			}
		}

		public void Validate()
		{		
			// Each item validates itself in list order through the bounds-checked indexer.
			int count = m_Items.Count;

			for (int i=0; i<count; i++)
			{
				this[i].Validate();
			}			
		}

		/// <summary>
		/// Items are appended after any already held; the list is not cleared first, so reading
		/// twice keeps the items of both inputs.
		/// </summary>
		public void Read(SQ inputSq)
		{
			foreach (Sequence input in inputSq)
			{
				Item item = new Item();
				
				item.Read(input);
				
				m_Items.Add(item);		
			}
		}
		
		/// <summary>
		/// Write to a Sequence
		/// </summary>
		/// <param name="outputSq">Sequence element to write to</param>
		public void Write(SQ outputSq)
		{
			foreach (Item item in m_Items)
			{
				item.Write(outputSq);
			}			
		}

		/// <summary>
		/// Write to a Sequence
		/// </summary>
		/// <param name="outputMsg">Sequence to write to</param>
		public void Write(Sequence outputMsg)
		{
			// Builds a fresh SQ for tag (0008,1199), fills it with one item per Item, then adds it
			// to the message with the Replace duplicate flag.
			SQ outputSq= new SQ((DicomTag)0x00081199);
			Write( outputSq);
			outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
		}

		/// <summary>
		/// Copy a collection
		/// </summary>
		/// <param name="to">Collection to copy to</param>
		/// <returns></returns>
		public Collection CopyTo(Collection to)
		{			
			// Each Item is copied with its own Copy, so the target gets new item objects; items
			// already in the target stay in front, and Mandatory is not carried over.
			foreach (Item item in m_Items)
			{
				to.m_Items.Add(item.Copy());
			}			
			return to;
		}

		/// <summary>
		/// Copy a Collection
		/// </summary>
		/// <returns></returns>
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
			int nIndex;			
			Collection m_Collection;			
			public Enumerator(Collection collection)			
			{				
				m_Collection = collection;				
				nIndex = -1;			
			}			
			public bool MoveNext()			
			{				
				// Starts at -1, so the first MoveNext moves to index 0; reading Current before
				// that goes through the indexer and throws ArgumentOutOfRangeException.
				nIndex++;				
				return (nIndex < m_Collection.Count);			
			}			
			public Item Current => m_Collection[nIndex];
        }
	}
}
