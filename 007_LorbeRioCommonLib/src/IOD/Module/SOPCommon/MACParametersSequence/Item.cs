using System;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.IOD.Module.SOPCommon;

namespace LorbeRio.Common.Lib
{
    namespace IOD.Module.SOPCommon.MACParametersSequence
    {

		/// <summary>
		/// Class representing a single item for the DICOM Sequence MACParametersSequence (4FFE,0001).
		/// </summary>
		public class Item : ItemBase
		{

			// Data elements

			/// <summary>
			/// US - MAC ID Number (0400,0005)
			/// </summary>
			private DataElement.US m_MACIDNumber;
			/// <summary>
			/// UI - MAC Calculation Transfer Syntax UID (0400,0010)
			/// </summary>
			private DataElement.UI m_MACCalculationTransferSyntaxUID;
			/// <summary>
			/// CS - MAC Algorithm (0400,0015)
			/// </summary>
			private DataElement.CS m_MACAlgorithm;
			/// <summary>
			/// AT - Data Elements Signed (0400,0020)
			/// </summary>
			private DataElement.AT m_DataElementsSigned;

			/// <summary>
			/// Returns the data element having the tag 0400,0005.
			/// </summary>
			public DataElement.US MACIDNumber	{ get { return m_MACIDNumber; } }					
			/// <summary>
			/// Set US element Value 1.
			/// </summary>
			/// <param name="value">
			/// Represents the value to be set.
			/// </param>
			public void Set_MACIDNumber(System.UInt16 value)
			{
				// Clearing first makes this a single-value set. Any extra values a reader stored
				// in this element are dropped, so Count ends up exactly 1.
				m_MACIDNumber.Empty();
				m_MACIDNumber.Count = 1;				
				m_MACIDNumber[0] = value;
			}
			/// <summary>
			/// Get US element Value 1.
			/// </summary>
			/// <param name="defaultValue">
			/// Represents the default value to be returned if the element is not present.
			/// </param>			
			public System.UInt16 GetFirst_MACIDNumber(System.UInt16 defaultValue)
			{
				// Count 0 covers two cases: the element was never set, and it was read from a
				// message as empty. Either way the caller's default comes back.
				if(m_MACIDNumber.Count==0)
					return defaultValue;
				return m_MACIDNumber[0];
			}
			/// <summary>
			/// Get US element Value 1.
			/// </summary>
			/// <returns>
			/// The first element value.
			/// </returns>
			public System.UInt16 GetFirst_MACIDNumber()
			{
				// This overload suits callers that treat a missing value as an error. It throws
				// instead of returning a sentinel, because no UInt16 value can mean "absent".
				if(m_MACIDNumber.Count==0)
					throw new ApplicationException("MACIDNumber is empty");
				return m_MACIDNumber[0];
			}			
			/// <summary>
			/// Returns the data element having the tag 0400,0010.
			/// </summary>			
			public DataElement.UI MACCalculationTransferSyntaxUID	{ get { return m_MACCalculationTransferSyntaxUID; } }					
			/// <summary>
			/// Set UI element Value 1.
			/// </summary>
			/// <param name="value">
			/// Represents the value to be set.
			/// </param>
			public void Set_MACCalculationTransferSyntaxUID(System.String value)
			{
				m_MACCalculationTransferSyntaxUID.Empty();
				m_MACCalculationTransferSyntaxUID.Count = 1;				
				m_MACCalculationTransferSyntaxUID[0] = value;
			}
			/// <summary>
			/// Get UI element Value 1.
			/// </summary>
			/// <param name="defaultValue">
			/// Represents the default value to be returned if the element is not present.
			/// </param>			
			public System.String GetFirst_MACCalculationTransferSyntaxUID(System.String defaultValue)
			{
				if(m_MACCalculationTransferSyntaxUID.Count==0)
					return defaultValue;
				return m_MACCalculationTransferSyntaxUID[0];
			}
			/// <summary>
			/// Get UI element Value 1.
			/// </summary>
			/// <returns>
			/// The first element value.
			/// </returns>
			public System.String GetFirst_MACCalculationTransferSyntaxUID()
			{
				if(m_MACCalculationTransferSyntaxUID.Count==0)
					throw new ApplicationException("MACCalculationTransferSyntaxUID is empty");
				return m_MACCalculationTransferSyntaxUID[0];
			}			
			/// <summary>
			/// Returns the data element having the tag 0400,0015.
			/// </summary>			
			public DataElement.CS MACAlgorithm	{ get { return m_MACAlgorithm; } }					
			/// <summary>
			/// Set CS element Value 1.
			/// </summary>
			/// <param name="value">
			/// Represents the value to be set.
			/// </param>
			public void Set_MACAlgorithm(System.String value)
			{
				m_MACAlgorithm.Empty();
				m_MACAlgorithm.Count = 1;				
				m_MACAlgorithm[0] = value;
			}
			/// <summary>
			/// Get CS element Value 1.
			/// </summary>
			/// <param name="defaultValue">
			/// Represents the default value to be returned if the element is not present.
			/// </param>			
			public System.String GetFirst_MACAlgorithm(System.String defaultValue)
			{
				if(m_MACAlgorithm.Count==0)
					return defaultValue;
				return m_MACAlgorithm[0];
			}
			/// <summary>
			/// Get CS element Value 1.
			/// </summary>
			/// <returns>
			/// The first element value.
			/// </returns>
			public System.String GetFirst_MACAlgorithm()
			{
				if(m_MACAlgorithm.Count==0)
					throw new ApplicationException("MACAlgorithm is empty");
				return m_MACAlgorithm[0];
			}			
			/// <summary>
			/// Returns the data element having the tag 0400,0020.
			/// </summary>			
			public DataElement.AT DataElementsSigned	{ get { return m_DataElementsSigned; } }					
			/// <summary>
			/// Set AT element Value 1.
			/// </summary>
			/// <param name="value">
			/// Represents the value to be set.
			/// </param>
			public void Set_DataElementsSigned(DataElement.AT.AttributeTag value)
			{
				// This keeps just one tag. An item read from a message can list several signed
				// tags, and calling this setter discards all of them except the new value.
				m_DataElementsSigned.Empty();
				m_DataElementsSigned.Count = 1;				
				m_DataElementsSigned[0] = value;
			}
			/// <summary>
			/// Get AT element Value 1.
			/// </summary>
			/// <param name="defaultValue">
			/// Represents the default value to be returned if the element is not present.
			/// </param>			
			public DataElement.AT.AttributeTag GetFirst_DataElementsSigned(DataElement.AT.AttributeTag defaultValue)
			{
				if(m_DataElementsSigned.Count==0)
					return defaultValue;
				return m_DataElementsSigned[0];
			}
			/// <summary>
			/// Get AT element Value 1.
			/// </summary>
			/// <returns>
			/// The first element value.
			/// </returns>
			public DataElement.AT.AttributeTag GetFirst_DataElementsSigned()
			{
				if(m_DataElementsSigned.Count==0)
					throw new ApplicationException("DataElementsSigned is empty");
				return m_DataElementsSigned[0];
			}			
			/// <summary>
			/// Create a new item
			/// </summary>			
			public Item()
			{
				Create();
			}
			/// <summary>
			/// Create all elements
			/// </summary>			
			private void Create()
			{
				// US - MAC ID Number (0400,0005)
				m_MACIDNumber = new US(new DicomTag(0x0400,0x0005));
				// All four elements start out as Req. DoWrite writes a Req element only once it
				// has a value, so a freshly created item writes nothing until its setters are
				// called.
				m_MACIDNumber.Mandatory = Mandatories.Req;
				// UI - MAC Calculation Transfer Syntax UID (0400,0010)
				m_MACCalculationTransferSyntaxUID = new UI(new DicomTag(0x0400,0x0010));
				m_MACCalculationTransferSyntaxUID.Mandatory = Mandatories.Req;
				// CS - MAC Algorithm (0400,0015)
				m_MACAlgorithm = new CS(new DicomTag(0x0400,0x0015));
				m_MACAlgorithm.Mandatory = Mandatories.Req;
				// AT - Data Elements Signed (0400,0020)
				m_DataElementsSigned = new AT(new DicomTag(0x0400,0x0020));
				m_DataElementsSigned.Mandatory = Mandatories.Req;
			}
			/// <summary>
			/// Write a single item
			/// </summary>
			/// <param name="outputSq">
			/// The sequence the item is part of.
			/// </param>			
			public void Write(SQ outputSq)
			{
				// Every call adds a new item to outputSq, so calling Write twice on the same item
				// yields two items in the sequence.
				Sequence output = outputSq.AddItem();
                DoWrite(output);
			}
			/// <summary>
			/// Dump item for debugging
			/// </summary>
			/// <param name="margin">
			/// The left margin to be used in the dump, to facilitate debugging.
			/// </param>			
			public string Dump(string margin)
			{
				return "Unimplemented";
			}

            /// <summary>
            /// Copies the values of all data elements from *this* to <paramref name="to"/>.
            /// </summary>
            /// <param name="to">
            /// The target of the copying
            /// </param>
            public Item CopyTo(Item to)
            {
                // Each element is replaced by its own copy rather than shared, so changing a value
                // in either item after copying leaves the other one as it was. The Mandatory flag
                // travels only as far as Copy() carries it on the element.
                to.m_MACIDNumber = (US)m_MACIDNumber.Copy();
                to.m_MACCalculationTransferSyntaxUID = (UI)m_MACCalculationTransferSyntaxUID.Copy();
                to.m_MACAlgorithm = (CS)m_MACAlgorithm.Copy();
                to.m_DataElementsSigned = (AT)m_DataElementsSigned.Copy();

                return to;
            }

            /// <summary>
            /// Creates a new item and copies all data elements from *this* to it.
            /// </summary>
            /// <returns>
            /// The duplicated item
            /// </returns>
            public object Copy()
            {
                return CopyTo(new Item());
            }

            /// <summary>
			/// Write an item into a message
			/// </summary>
			/// <param name="outputMsg">
			/// The Message into which write the item.
			/// </param>			
			public void DoWrite(Sequence outputMsg)
			{
				// Each element goes through the same two checks. DontSend suppresses it entirely.
				// Otherwise it is written when it holds at least one value, or when it is
				// ReqEmpty, which sends it even with zero values. A Req element that has no value
				// is left out here rather than rejected.
				if(m_MACIDNumber.Mandatory!=Mandatories.DontSend)
				{
					if(m_MACIDNumber.Mandatory == Mandatories.ReqEmpty || m_MACIDNumber.Count > 0)
						outputMsg.Add(m_MACIDNumber, Sequence.DupFlag.Replace);
				}
				if(m_MACCalculationTransferSyntaxUID.Mandatory!=Mandatories.DontSend)
				{
					if(m_MACCalculationTransferSyntaxUID.Mandatory == Mandatories.ReqEmpty || m_MACCalculationTransferSyntaxUID.Count > 0)
						outputMsg.Add(m_MACCalculationTransferSyntaxUID, Sequence.DupFlag.Replace);
				}
				if(m_MACAlgorithm.Mandatory!=Mandatories.DontSend)
				{
					if(m_MACAlgorithm.Mandatory == Mandatories.ReqEmpty || m_MACAlgorithm.Count > 0)
						outputMsg.Add(m_MACAlgorithm, Sequence.DupFlag.Replace);
				}
				if(m_DataElementsSigned.Mandatory!=Mandatories.DontSend)
				{
					if(m_DataElementsSigned.Mandatory == Mandatories.ReqEmpty || m_DataElementsSigned.Count > 0)
						outputMsg.Add(m_DataElementsSigned, Sequence.DupFlag.Replace);
				}
			}
			/// <summary>
			/// Read the group 0400
			/// </summary>
			/// <param name="group">
			/// The group to be read.
			/// </param>			
			private void ReadGroup0400(Group group)
			{
				System.Type[] types;
				// The switch ignores elements of group 0400 that have other element numbers. If a
				// tag appears twice, the element read later takes the place of the earlier one.
				foreach(DataElementBase element in group)
				{
					switch(element.Tag.Element)
					{
						case 0x0005:
							// Each case allows one value representation only. The list is passed
							// on to SetDataElement, which decides what to do with an element of
							// any other type.
							types = new System.Type[] { typeof(US) };
							SetDataElement(ref m_MACIDNumber, element, types);
							break;
						case 0x0010:
							types = new System.Type[] { typeof(UI) };
							SetDataElement(ref m_MACCalculationTransferSyntaxUID, element, types);
							break;
						case 0x0015:
							types = new System.Type[] { typeof(CS) };
							SetDataElement(ref m_MACAlgorithm, element, types);
							break;
						case 0x0020:
							types = new System.Type[] { typeof(AT) };
							SetDataElement(ref m_DataElementsSigned, element, types);
							break;
					}
				}
			}
			/// <summary>
			/// Read the group 0400
			/// </summary>
			/// <param name="inputMsg">
			/// The sequence to be read.
			/// </param>			
			public void Read(Sequence inputMsg)
			{
				// Read fills this item in place. Elements missing from the message keep whatever
				// value they already had, including values set before the call.
				foreach(Group group in inputMsg)
				{
					// Only group 0400 is read. Elements from every other group in the item are
					// skipped and are not kept.
					switch(group.GroupNumber)
					{
						case 0x0400:
							ReadGroup0400(group);
							break;
					}
				}
			}
			/// <summary>
			/// Following loading a message, validate the element count
			/// </summary>
			public void Validate()
			{
				// Validation goes element by element and checks only the count. It does not check
				// MAC Algorithm text or UID syntax.
				m_MACIDNumber.ValidateCount();
				m_MACCalculationTransferSyntaxUID.ValidateCount();
				m_MACAlgorithm.ValidateCount();
				m_DataElementsSigned.ValidateCount();
			}
		}
    }
}

	
namespace LorbeRio.Common.Lib
{
    namespace IOD.Module.SOPCommon.MACParametersSequence
    {

        /// <summary>
        /// Collection of Item for the DICOM Sequence MACParametersSequence (4FFE,0001).
        /// </summary>		
        public class Collection
        {
        	/// <summary>
			/// Holds all the items.
			/// </summary>			
			private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
			/// <summary>
			/// Holds the mandatory flag of the entire sequence.
			/// </summary>			
			private Mandatories m_Mandatory = Mandatories.Unspecified;

			/// <summary>
			/// Sets/Get the value at <paramref name="index"/>.
			/// </summary>
			/// <value>
			/// Item
			/// </value>
			/// <param name="index">
			/// Zero-based index.
			/// </param>			
            public Item this[int index]
            {
                get
                {
                    // The bounds are checked here so an out-of-range index raises
                    // ArgumentOutOfRangeException with the sequence name. The setter only replaces
                    // an existing slot, and Append is the way to add one.
                    if (index < 0 || index >= m_Items.Count)
                    {
                        string msg = string.Format("Sequence MACParametersSequence element #{0} does not exist", index.ToString());
                        throw new System.ArgumentOutOfRangeException("index", index, msg);
                    }
                    return (Item)m_Items[index];
                }
                set
                {
                    if (index < 0 || index >= m_Items.Count)
                    {
                        string msg = string.Format("Sequence MACParametersSequence element #{0} does not exist", index.ToString());
                        throw new System.ArgumentOutOfRangeException("index", index, msg);
                    }
                    // The item is stored by reference, so later changes made through the caller's
                    // Item show up in the collection.
                    m_Items[index] = value;
                }
            }
			/// <summary>
			/// Sets/get the mandatory flag.
			/// </summary>
			/// <value>
			/// LorbeRio.Common.Lib.DataElement.Mandatories
			/// </value>			
			public Mandatories Mandatory
			{
				get { return m_Mandatory; }
				set { m_Mandatory = value; }
			}
        	/// <summary>
			/// Append a new default item to the container
			/// </summary>
			/// <returns>
			/// The created item.
			/// </returns>			
			public Item Append()
			{
				Item newValue = new Item();
				// The same instance is stored and returned, so a caller can fill in the new item
				// after it is already in the list.
				return Append(newValue);
			}
			/// <summary>
			/// Append an item to the container
			/// </summary>
			/// <param name="value">
			/// The item to be added.
			/// </param>
			/// <returns>
			/// The added item.
			/// </returns>			
			public Item Append(Item value)
			{
				m_Items.Add(value);
				return value;
			}
			/// <summary>
			/// Count of items in the container.
			/// </summary>			
			public int Count
			{ get { return m_Items.Count; } }
			/// <summary>
			/// Dump item for debugging.
			/// </summary>
			/// <param name="margin">
			/// Left margins used for debugging, to facilitate reading.
			/// </param>
			/// <returns>
			/// The Sq converted in string.
			/// </returns>			
			public string Dump(string margin)
			{
				try
				{
					System.Text.StringBuilder msg = new System.Text.StringBuilder();
					msg.Append(margin + "MACParametersSequence\r\n");
					int i=0;
					foreach(Item item in m_Items)
					{
						msg.Append(margin + "  Item " + i.ToString() + "\r\n");
						i++;
						// Item.Dump does not return element values, so this output shows only the
						// sequence name and the item numbers.
						msg.Append(margin + "  " + item.Dump(margin + "    "));
					}
					return msg.ToString();
				}
				catch(Exception ex)
				{
					// Any failure while building the dump is logged, when the error level is
					// enabled, and turned into a marker string. Dump therefore never throws to its
					// caller.
					if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
						LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, ex);
					return "*** Dump Error ***";
				}
			}
			/// <summary>
			/// Following loading a message, validate all items of the container.
			/// </summary>
            public void Validate()
            {
                int i = 0;
                foreach (Item item in m_Items)
                {
                    // The index follows the foreach order, so this goes through the items in the
                    // same sequence as the enumeration.
                    this[i++].Validate();
                }
            }
			/// <summary>
			/// Read a message.
			/// </summary>
			/// <param name="inputSq">
			/// SQ element to be read.
			/// </param>			
			public void Read(SQ inputSq)
			{
				Item item;
				// Each entry in the SQ becomes a new Item appended after any items already
				// present. Reading twice doubles the list, so call Clear first to replace it.
				foreach(DataElement.Sequence input in inputSq)
				{
					item = new Item();
					item.Read(input);
					m_Items.Add(item);
				}
			}
			/// <summary>
			/// Write the whole container into a message.
			/// </summary>
			/// <param name="outputSq">
			/// DataElement SQ to which write the container.
			/// </param>			
			public void Write(SQ outputSq)
			{
				foreach(Item item in m_Items)
				{
					item.Write(outputSq);
				}
			}
			/// <summary>
			/// Write the whole container into a message.
			/// </summary>
			/// <param name="outputMsg">
			/// Message to which write the container.
			/// </param>			
			public void Write(Sequence outputMsg)
			{
				// A fresh SQ with tag 4FFE,0001 is built each time. Because it is added with
				// Replace, an existing MAC Parameters Sequence in outputMsg is overwritten. An
				// empty collection still writes the SQ, with no items.
				SQ temp = new SQ(new DicomTag(0x4FFE,0x0001));
				Write(temp);
				// This write ignores the collection's Mandatory flag, so the sequence is written
				// whatever that flag holds.
				outputMsg.Add(temp, Sequence.DupFlag.Replace);
			}
			/// <summary>
			/// Copies all values of all data elements of all items in *this* to <paramref name="to"/>.
			/// </summary>
			/// <param name="to">
			/// Where the copy is sent
			/// </param>			
			public Collection CopyTo(Collection to)
			{
				foreach(Item item in m_Items)
				{
					// Items are deep-copied and appended to any items already in the target. The
					// target's Mandatory flag is left unchanged.
					to.m_Items.Add(item.Copy());
				}
				return to;
			}
			/// <summary>
			/// Creates a new collection and copies all items of *this* to it.
			/// </summary>
			public Collection Copy()
			{
				// A new Collection always starts as Unspecified, so the copy does not carry over
				// this collection's Mandatory setting.
				return CopyTo(new Collection());
			}
			/// <summary>
			/// Clear the container.
			/// </summary>			
			public void Clear()
			{
				m_Items.Clear();
			}
			/// <summary>
			/// Should be called by foreach.
			/// </summary>
			/// <returns>
			/// Instance of the enumerator.
			/// </returns>			
			public Enumerator GetEnumerator()
			{
				return new Enumerator(this);
			}
			/// <summary>
			/// Implementation of the enumerator.
			/// </summary>
			public class Enumerator
			{
				/// <summary>
				/// The index.
				/// </summary>
				private int nIndex;
				/// <summary>
				/// The collection.
				/// </summary>
				private Collection m_Collection;
				/// <summary>
				/// Instanciate the enumerator.
				/// </summary>
				/// <param name="collection">
				/// Represents the Collection being enumerated.
				/// </param>
				public Enumerator(Collection collection)
				{
					m_Collection = collection;
					// Starting at -1 means the first MoveNext moves to index 0. For an empty
					// collection it returns false right away.
					nIndex = -1;
				}

				/// <summary>
				/// Go to next element.
				/// </summary>
				/// <returns>
				/// True while the end has not been reached.
				/// </returns>
				public bool MoveNext()
				{
					nIndex++;
					// Count is read again on each step. Items appended during a foreach are
					// visited, and no error is raised when the list changes.
					return (nIndex < m_Collection.Count);
				}
				/// <summary>
				/// Returns the current element.
				/// </summary>
				public Item Current
				{
					// This reads through the bounds-checked indexer, so Current throws if it is
					// read before MoveNext or after MoveNext has returned false.
					get { return m_Collection[nIndex]; }
				}
			}
        }
    }
} // LorbeRio.Common.Lib.IOD.Module.SOPCommon.MACParametersSequence namespace
