using System;
using System.Collections;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.Exceptions;

// Note editing agreement. If you want to provide customization for this C# source code,
// put hand-written code between those markers (GENERATED_CODE_BEGINS,GENERATED_CODE_ENDS,
// USER_CODE_BEGINS,USER_CODE_ENDS) manually.
// Do not make any manual change between generated markers.
// Before/after markers, add your additional code as you want.
namespace LorbeRio.Common.Lib.IOD.Module.SpatialFiducialsModule.FiducialSetSequence.FiducialSequence.FiducialIdentifierCodeSequence
{
	/// <summary>
	/// An ordered list of Item entries for one sequence. Its Mandatory value is stored here but is
	/// not used by any method shown.
	/// </summary>
	public class Collection
	{
// GENERATED_CODE_BELOW(Generate)
		// List to manage items
		private ArrayList m_Items = new ArrayList();

		// Mandatory attribute
		private Mandatories m_Mandatory = Mandatories.Unspecified;

		//----- indexer -----
		public Item this[int index]
		{
			get
			{
				//-- Check out of range
				if (index < 0 || index >= m_Items.Count)
				{
					// Get and set share the same range check, so the setter can only replace an
					// existing slot. To grow the list, use Append.
					string message = string.Format("Sequence FiducialIdentifierCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, message);
				}
				return (Item)m_Items[index];
			}
			set
			{
				//-- Check out of range
				if (index < 0 || index >= m_Items.Count)
				{
					string message = string.Format("Sequence FiducialIdentifierCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, message);
				}
				m_Items[index] = value;
			}
		}

		//----- Mandatory property -----
		// get/set Mandatory attribute
		public Mandatories Mandatory
		{
			set { m_Mandatory = value; }
			get { return m_Mandatory; }
		}

        // ----- Append() method -----
        // Add new Item instance to list (no arguments)
        public Item Append()
        {
            Item newItem = new Item();
            return Append(newItem);
        }

        // Add new Item instance to list 
		public Item Append(Item value)
		{
			// Append does not check for null or duplicates. The same Item instance can be added
			// twice, and a later change to it then shows in both slots.
			m_Items.Add(value);
			return value;
		}

		//----- Count property -----
		public int Count
		{
			get { return m_Items.Count; }
		}

		//
		// Return a formatted string (for debug purpose)
		//
		public string Dump(string margin)
		{
			// A failure anywhere in the dump is logged at Error level, when that level is enabled,
			// and a marker string is returned instead of an exception being thrown.
			try
			{
				StringBuilder dmp = new StringBuilder();
				dmp.Append(margin + "FiducialIdentifierCodeSequence\r\n");
				int i = 0;
				foreach (Item item in m_Items)
				{
					dmp.Append(margin + "  Item " + i.ToString() + "\r\n");
					i++;
					// Nested item output is indented four spaces deeper than the collection
					// margin.
					dmp.Append(margin + "  " + item.Dump(margin + "    "));
				}
				return dmp.ToString();

			}
			catch (Exception e)
			{
				if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
				{
					LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, e);
				}
				return "*** Dump Error ***";
			}
		}

		// 
		// Only carry out for Type 1 and Type 2 attributes
		// Note that we cannot valdate Type3 attributes as we cannot judge the conditions.
		public void Validate()
		{
			int Count = m_Items.Count;
			for (int i = 0; i < Count; i++)
			{
				this[i].Validate();
			}
		}

		// SetValue
		public void Read(SQ inputSq)
		{
			// Read appends to the items already held and never clears the list first. Call Clear
			// before it to replace the contents.
			foreach (Sequence seq in inputSq)
			{
				Item item = new Item();
				item.Read(seq);
				m_Items.Add(item);
			}
		}

		// Write all defined element into the sequence of the DICOM output message
		// Parameter :
        // outputSq	The DICOM output message is wrote. The instance of SQ to contain item.
		// Remarks : If there is no element in defined elements, SQ is not created and added
		public void Write(SQ outputSq)
		{
			// With no items this adds nothing, and outputSq is left unchanged.
			foreach (Item item in m_Items)
			{
				item.Write(outputSq);
			}
		}

		//----- Old interface -----
		public void Write(Sequence outputMsg)
		{
			// Create SQ element
			const uint TgSequence = 0x00700311u;

			// A new SQ is created on every call and added with Replace, so it overwrites any
			// existing element with the same tag. It is added even when the collection is empty,
			// giving an empty sequence.
			SQ sq = new SQ(TgSequence);		// Sequence
			Write(sq);

			// Add SQ to aCMsg. Old sequence is deleted if not then add.
			outputMsg.Add(sq, Sequence.DupFlag.Replace);

		}

		// CopyTo
		public Collection CopyTo(Collection to)
		{
			foreach (Item item in m_Items)
			{
				// Each item is copied on its own, so the two collections share no Item instances.
				// Items are appended after any the target already holds.
				to.m_Items.Add(item.Copy());
			}
			return to;
		}

		// Copy
		public Collection Copy()
		{
			return CopyTo(new Collection());
		}

        public void Clear()
        {
            m_Items.Clear();
        }

        //======================================================================
        //
        //                      Implementation method
        //
        //======================================================================

        public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

		// Enumerator to access items of this class
		public class Enumerator
		{
			private int nIndex;
			private Collection m_Collection;

			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				// The index starts before the first item, so MoveNext must be called before
				// Current is read. This matches the pattern foreach uses.
				nIndex = -1;
			}

			// Advance enumerator to next item. If successfull, true is returned.
			// When failure is occured (i.e. we reach end of collection, false
			// is returned)
			public bool MoveNext()
			{
				// The count is re-read on every call, so items appended while enumerating are also
				// visited.
				nIndex++;
				return (nIndex < m_Collection.Count);
			}

			// Access to the item currently pointed by instance of this class.
			// Note that it does not check whether instance points the valid item 
			// (i.e. when instance point out of collection, InvalidCastException 
			// is thrown).
			public Item Current
			{
				get { return m_Collection[nIndex]; }
			}
		}
// GENERATED_CODE_ABOVE(Generate)
// USER_CODE_BELOW(Generate)
// USER_CODE_ABOVE(Generate)
	}
}
