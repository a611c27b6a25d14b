using System.Text;
using System.Collections;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;


namespace LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.ScheduledProtocolCodeSequence
{
	/// <summary>
	/// The ScheduledProtocolCodeSequence collection class.
	/// </summary>
	public class Collection 
	{
		#region Collection data
		/// <summary>
		/// The array list of ScheduledProtocolCodeSequence items
		/// </summary>
		private ArrayList m_Items = new ArrayList();

		/// <summary>
		/// The sequence's mandatory type (DontSend, ReqEmpty or Normal)
		/// </summary>
		private Mandatories m_Mandatory = Mandatories.Unspecified;
		#endregion

		#region ScheduledProtocolCodeSequence Properties
		/// <summary>
		/// Index operator.  Returns an ScheduledProtocolCodeSequence sequence item. (Read and write)
		/// </summary>

		public Item this[int index]
		{
			get
			{
				// Valid indexes are 0 to Count-1. Example: with 2 items, index 2 throws
				// ArgumentOutOfRangeException.
				if ((index < 0) || (index >= m_Items.Count))
				{
					string message = string.Format("Sequence ScheduledProtocolCodeSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, message);
				}
				return (Item)(m_Items[index]);
			}
			set
			{
				if ((index < 0) || (index >= m_Items.Count))
				{
					string message = string.Format("Sequence ScheduledProtocolCodeSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, message);
				}
				// The setter only replaces an existing slot and never grows the list; use Append
				// to add items.
				m_Items[index] = value;
			}
		}

		/// <summary>
		/// Mandatory Type (read and write) e.g. DontSend, ReqEmpty or Normal.
		/// </summary>
		public Mandatories Mandatory
		{
			get {return m_Mandatory;}
			set {m_Mandatory = value;}
		}
		#endregion

		#region ScheduledProtocolCodeSequence methods

		/// <summary>
		/// Append a new ScheduledProtocolCodeSequence sequence item.
		/// </summary>

		public Item Append()
		{
			Item item = new Item();
			return Append(item); 
		}

		/// <summary>
		/// Append an ScheduledProtocolCodeSequence sequence item.
		///</summary>

		public Item Append(Item value)
		{
			// No null or duplicate check is made, so the same Item can be stored twice and is then
			// written twice.
			m_Items.Add(value);
			return value;
		}

		/// <summary>
		/// Gets the number of ScheduledProtocolCodeSequence sequence items.
		///</summary>
		///
		public int Count { get {return m_Items.Count;} }


		#endregion

		#region Collection overrides
		/// <summary>
		/// Dump to a string
		///</summary>
		///
		public string Dump(string margin)
		{
			string result;
			try
			{
				StringBuilder sb = new StringBuilder();
				sb.Append(margin + "ScheduledProtocolCodeSequence" + "\r\n");
				int counter = 0;
				// Item numbers in the dump start at 0, matching the indexer.
				foreach (Item i in m_Items)
				{
					sb.Append(margin + "  Item " + counter.ToString() + "\r\n");
					counter++;
					sb.Append(margin + "  "+ i.Dump(margin + "    "));
				}
				result = sb.ToString();
			}
			catch (System.Exception x)
			{
				// Log the exception
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
					LogMsg.Error(LogInfo.Subsystem, x);
				// Any exception is logged at ERROR level and turned into this marker, so Dump
				// never throws to its caller.
				result = "*** Dump Error ***";
			}
			return result;
		}

		/// <summary>
		/// Validate the collection
		/// </summary> 
		public void Validate()
		{
			// Count is read once, so the loop covers only the items present when validation
			// starts.
			int count = m_Items.Count;
			for (int i = 0; i < count; i++)
			{
				// Validate the item
				this[i].Validate();
			}
		}
		#endregion

		#region Read and write methods

		/// <summary>
		/// This is the method that reads the sequence from a sequence.
		/// </summary>
		///
		public void Read(SQ inputSq)
		{
			// Each input item becomes a new Item appended after any existing ones; the list is not
			// cleared first.
			foreach(Sequence msg in inputSq) 
			{
				Item item = new Item();
				item.Read(msg);
				m_Items.Add(item);
			}
		}

		/// <summary>
		/// This is the method that writes the sequence to a sequnece item.
		/// </summary>
		///
		public void Write(SQ outputSq) 
		{
			foreach (Item item in m_Items) 
			{
				item.Write(outputSq);
			}
		}

		/// <summary>
		/// This is the method that writes the sequence for a non-sequence sequence
		/// </summary>
		///
		public void Write(Sequence outputMsg) 
		{
			//
			// Write the sequence and all the sequence items
			// 
			SQ sq = new SQ((DicomTag)0x00400008);
			// The SQ is filled before it is added, and it is added even when the collection is
			// empty.
			Write(sq);
			// Replace overwrites any element with the same tag already present in outputMsg.
			outputMsg.Add(sq, Sequence.DupFlag.Replace);
		}

		#endregion
		#region Collection copy and clear

		/// <summary>
		/// This method copies the contents of the sequence to another one.
		/// </summary>
		///
		public Collection CopyTo(Collection to)
		{
			foreach (Item item in m_Items)
			{
				// The copies are appended to whatever `to` already holds, so copying into a
				// non-empty collection keeps its old items.
				to.m_Items.Add(item.Copy());
			}
			return to;
		}

		/// <summary>
		/// This method copies the items of the sequence into a new collection.
		/// </summary>
		public Collection Copy()
		{
			return CopyTo(new Collection());
		}

		/// <summary>
		/// This method removes all the items from the collection.
		/// </summary>
		///
		public void Clear()
		{
			m_Items.Clear();
		}
		#endregion

		#region Collection Enumerator

		/// <summary>
		/// Gets an enumerator over the sequence items.
		/// </summary>
		/// <returns>Returns the enumerator for the sequence</returns>
		///
		public Enumerator GetEnumerator()
		{
			return new Collection.Enumerator(this);
		}
		#endregion
		#region Collection Constructor

		/// <summary>
		/// ScheduledProtocolCodeSequence Constructor
		///</summary>
		public Collection()
		{
		}
		#endregion
		#region Inner class Enumerator

		/// <summary>
		/// The sequence Enumerator class
		///</summary>
		///
		public class Enumerator
		{
			/// <summary>
			/// constructors
			/// </summary>
			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				// Starting at -1 makes the first MoveNext land on index 0. Reading Current before
				// MoveNext goes through the indexer and throws.
				nIndex = -1;
			}
			/// <summary>
			/// moves to the next item in the collection
			/// </summary>
			public bool MoveNext()
			{
				nIndex++;
				// Count is read on every step, so items appended during enumeration are also
				// visited.
				return (nIndex < m_Collection.Count);
			}
			/// <summary>
			/// returns the current item in the collection
			/// </summary>
			public Item Current { get { return m_Collection[nIndex]; } }
			
			int nIndex;
			Collection m_Collection;
		}
		#endregion
	}
}
