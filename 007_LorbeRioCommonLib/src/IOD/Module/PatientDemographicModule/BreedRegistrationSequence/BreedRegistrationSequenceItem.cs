/*
 * Holds the items of one sequence, each item carrying one LO value and one nested code-sequence
 * collection. Item.Read takes elements from group 0x0010 of a Sequence, and DoWrite puts them back
 * according to each member's Mandatory setting. Collection keeps Items in an ArrayList and builds
 * one Item per entry of an incoming SQ. To write, it wraps every item in a new SQ that is added to
 * the output Sequence. Copy produces new Items with copied members at both levels.
 */
using System;
using System.Text;
using System.Collections;

using LorbeRio.Common.Lib.DataElement; 

using LorbeRio.Logger; 
 
namespace LorbeRio.Common.Lib.IOD.Module.PatientDemographicModule.BreedRegistrationSequence 
{ 

#region Item 
	
  public class Item : ItemBase 
	{ 
		private LO m_BreedRegistrationNumber; 
 
		private BreedRegistryCodeSequence.Collection m_BreedRegistryCodeSequence; 
 
		public LO BreedRegistrationNumber 
		{ 
			get{ return m_BreedRegistrationNumber; } 
		} 

		/// <summary>
		/// Empties the element first, so after the call Count is 1 and index 0 holds value, and any
		/// earlier values are dropped.
		/// </summary>
		public void Set_BreedRegistrationNumber(string value) 
		{ 
			m_BreedRegistrationNumber.Empty(); 
			m_BreedRegistrationNumber.Count = 1; 
			m_BreedRegistrationNumber[0] = value; 
		} 
	   
	   /// <summary>
	   /// Returns defaultValue instead of throwing when the element has no values.
	   /// </summary>
	   public string GetFirst_BreedRegistrationNumber(
			string defaultValue) 
		{ 
			if (m_BreedRegistrationNumber.Count == 0) 
			{ 
				return defaultValue; 
			} 
			else 
			{ 
				return m_BreedRegistrationNumber[0]; 
			} 
		} 

		public string GetFirst_BreedRegistrationNumber() 
		{ 
			if (m_BreedRegistrationNumber.Count == 0) 
			{ 
				string msg = "BreedRegistrationNumber is empty"; 
				throw new ApplicationException(msg); 
			} 
			else 
			{ 
				return m_BreedRegistrationNumber[0]; 
			} 
		} 
	 
		public BreedRegistryCodeSequence.Collection BreedRegistryCodeSequence
		{
			get{ return m_BreedRegistryCodeSequence; }
		}
 
		/// <summary>
		/// Appends an empty item only when the collection has none, so repeated calls return the
		/// same first item and never create a second.
		/// </summary>
		public BreedRegistryCodeSequence.Item 
			GetAppend_BreedRegistryCodeSequence() 
		{ 
			if (m_BreedRegistryCodeSequence.Count == 0) 
			{ 
				m_BreedRegistryCodeSequence.Append(); 
			} 
			return m_BreedRegistryCodeSequence[0]; 
		} 

		public BreedRegistryCodeSequence.Item 
			GetFirst_BreedRegistryCodeSequence() 
		{ 
			if (m_BreedRegistryCodeSequence.Count == 0) 
			{ 
			string msg = "BreedRegistryCodeSequence is empty"; 
			throw new ApplicationException(msg); 
			} 
			return m_BreedRegistryCodeSequence[0]; 
		} 
		 
		public BreedRegistryCodeSequence.Item 
			GetFirst_BreedRegistryCodeSequence(
			BreedRegistryCodeSequence.Item defaultValue) 
		{ 
			if (m_BreedRegistryCodeSequence.Count == 0) 
			{ 
				return defaultValue; 
			} 
			else 
			{ 
				return m_BreedRegistryCodeSequence[0]; 
			} 
		} 
 
		/// <summary>
		/// Create runs for every new Item, so both fields are non-null before Read, DoWrite,
		/// Validate or CopyTo touch them.
		/// </summary>
		public Item() 
		{ 
			Create(); 
		} 
 
		private void Create() 
		{ 
			m_BreedRegistrationNumber = new  
				LO( DicomTag.BreedRegistrationNumber); 
			m_BreedRegistrationNumber.Mandatory = 
				DataElement.Mandatories.Optional; 
 
			m_BreedRegistryCodeSequence = 
				new Module.PatientDemographicModule.BreedRegistrationSequence.BreedRegistryCodeSequence.Collection(); 
		} 
		 
		public void Write(DataElement.SQ outputSq) 
		{ 
			Sequence outputItem = outputSq.AddItem(); 
			DoWrite(outputItem); 
		} 
		 
		public string Dump(string margin) 
		{ 
			return "Unimplemented"; 
		} 
 
		/// <summary>
		/// Overwrites the target's fields with copies rather than merging into them, and returns
		/// the same target for chaining.
		/// </summary>
		public Item CopyTo(Item to) 
		{ 
			to.m_BreedRegistrationNumber =  
				(LO)m_BreedRegistrationNumber.Copy();  
 
			to.m_BreedRegistryCodeSequence = m_BreedRegistryCodeSequence.Copy(); 
 
			return to; 
		} 
 
		public object Copy() 
		{ 
			Item copy = new Item();  
			CopyTo(copy); 
			return copy; 
		} 
 
		/// <summary>
		/// For each member, DontSend suppresses output; otherwise it is written when it is
		/// ReqEmpty, even with no values, or when it holds values. Example: an Optional number with
		/// Count 0 is skipped, and with Count 1 it is added with the Replace flag.
		/// </summary>
		public void DoWrite(Sequence outputMsg) 
		{ 
			if (m_BreedRegistrationNumber.Mandatory != Mandatories.DontSend) 
			{ 
				if ((m_BreedRegistrationNumber.Mandatory == Mandatories.ReqEmpty) 
					|| (m_BreedRegistrationNumber.Count > 0)) 
				{  
					outputMsg.Add(m_BreedRegistrationNumber,  
						Sequence.DupFlag.Replace); 
				} 
			} 
 
			if (m_BreedRegistryCodeSequence.Mandatory != Mandatories.DontSend) 
			{ 
				if ((m_BreedRegistryCodeSequence.Mandatory == 
					Mandatories.ReqEmpty) 
					|| (m_BreedRegistryCodeSequence.Count > 0)) 
				{ 
					m_BreedRegistryCodeSequence.Write(outputMsg); 
				} 
			} 
		} 
 
		private void  
		 ReadGroup0010(Group group) 
		{ 
			DataElementBase element; 
			Type[] vrType; 
			 
			foreach (DataElementBase dse in group) 
			{ 
				element = dse; 
				// Only the element part of the tag is switched on, because Read routes only group
				// 0x0010 here; other elements are ignored.
				switch (element.Tag.Element) 
				{ 
					case 0x2295: 
						// LO is the only value type passed as acceptable for this element.
						vrType = new Type[]{typeof(LO)}; 
						SetDataElement(ref m_BreedRegistrationNumber, 
							element, vrType); 
						break; 
 
					case 0x2296: 
						// A 0x2296 element that is not an SQ is skipped without error.
						if (element is SQ) 
						{ 
							m_BreedRegistryCodeSequence.Read((SQ)element); 
						} 
						break; 
				} 
			} 
		} 
 
		public void Read(Sequence inputMsg) 
		{ 
			Group group; 
			foreach(Group dg in inputMsg) 
			{ 
				group = dg; 
				// Groups other than 0x0010 are ignored.
				switch ((ushort)group.GroupNumber) 
				{ 
				  case 0x0010: 
						ReadGroup0010(group); 
						break; 
				} 
			} 
		} 
 
		public void Validate() 
		{ 
			m_BreedRegistrationNumber.ValidateCount(); 
			m_BreedRegistryCodeSequence.Validate(); 
		} 
	} // end of Item class 

#endregion  
#region Collection 
 
  public class Collection 
	{ 
		private ArrayList m_Items = new ArrayList(); 
		private Mandatories m_Mandatory = Mandatories.Unspecified; 
		 
		public Item this[int index] 
		{ 
			get 
			{ 
				// Valid indexes run from 0 to Count-1, so on an empty collection every index
				// throws.
				if (index < 0 || index > m_Items.Count - 1) 
				{ 
					string msg = 
						String.Format( 
						"Sequence BreedRegistrationSequence " + 
						"element #{0} does not exist", 
						((int)index).ToString()); 

					throw new ArgumentOutOfRangeException( 
						"index", index, msg); 
				} 
				return (Item)m_Items[index]; 
			} 
 
			set 
			{ 
				if (index < 0 || index > m_Items.Count - 1) 
				{ 
					string msg = 
						String.Format("Sequence BreedRegistrationSequence " 
						+ "element #{0} does not exist", 
						((int)index).ToString()); 

					throw new ArgumentOutOfRangeException("index", 
						index, msg); 
				} 
				// The setter only replaces an existing slot and cannot grow the list; Append is
				// used for that.
				m_Items[index] = value; 
			} 
		} 
 

		public Mandatories Mandatory 
		{ 
			get{ return m_Mandatory; } 
			set{ m_Mandatory = value; } 
		} 

		public Item Append() 
		{ 
			Item item = new Item(); 
			return Append(item); 
		} 
 

		public Item Append(Item value) 
		{ 
			m_Items.Add(value); 
			return value; 
		} 
 
		public int Count 
		{ 
			get{ return m_Items.Count; } 
		}  
 
		/// <summary>
		/// Writes a header line, then for each item an "Item k" line with k counting from 0,
		/// followed by the item's own dump. On any exception it logs at Error level if that level
		/// is enabled and returns a marker string instead.
		/// </summary>
		public string Dump(string margin) 
		{ 
			StringBuilder list; 
			string dump; 
			int k = 0; 
 
			try 
			{ 
				list = new StringBuilder(); 
				list.Append(margin + "BreedRegistrationSequence\r\n"); 
				k = 0; 
				foreach (Item item in m_Items) 
				{ 
					list.Append(margin + "  Item " + k.ToString() + "\r\n"); 
					k++; 
					list.Append(margin + "  " + item.Dump(margin + "    ")); 
				} 
		 
				dump = list.ToString(); 
			} 
			catch(Exception exception) 
			{ 
				if(LogInfo.Subsystem.CheckLevel(LogLevel.Error)) 
				{ 
					LogMsg.Error(LogInfo.Subsystem, exception); 
				} 
				dump = "*** Dump Error ***"; 
			} 
			return dump; 
		} 
 
		public void Validate() 
		{ 
			int count = m_Items.Count; 
			// Goes through the indexer, so each access is bounds-checked.
			for (int k = 0; k < count; k++) 
			{ 
				this[k].Validate(); 
			} 
		} 
		 
		public void Read(SQ inputSq) 
		{ 
			Item item; 
			// New items are appended to the existing ones without clearing, so reading twice
			// leaves both sets in the collection.
			foreach(Sequence outputMsg in inputSq) 
			{  
				item = new Item(); 
				item.Read(outputMsg); 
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
 
		/// <summary>
		/// A fresh SQ is built and added even when Count is 0, so an empty collection still writes
		/// an empty sequence element.
		/// </summary>
		public void Write(Sequence outputMsg) 
		{ 
			SQ seq = new SQ(DicomTag.BreedRegistrationSequence); 
			Write(seq); 
			outputMsg.Add(seq, Sequence.DupFlag.Replace); 
		} 
 
		/// <summary>
		/// Unlike Item.CopyTo, this appends copies after the target's existing items, and Mandatory
		/// is not copied.
		/// </summary>
		public Collection CopyTo(Collection to) 
		{ 
			foreach (Item item in m_Items) 
			{ 
				to.m_Items.Add(item.Copy()); 
			} 
			return to; 
		} 
 
		public Collection Copy() 
		{ 
			Collection collection = new Collection(); 
			return CopyTo(collection); 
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
		/// Gives foreach support through GetEnumerator, MoveNext and Current. It starts at -1, so
		/// the first MoveNext lands on index 0. Count is re-read on each step, so items appended
		/// during a loop are visited. Current before the first MoveNext or past the end throws
		/// through the indexer.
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
				nIndex++; 
				return (nIndex < m_Collection.Count); 
			} 
 
			public Item Current 
			{ 
				get{ return m_Collection[nIndex]; } 
			} 
		} 
	} // end of Collection class 

#endregion  
} 
