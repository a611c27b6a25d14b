/*
 * Models the items of the (0008,1111) Referenced Performed Procedure Step Sequence. Item holds one
 * referenced SOP Class UID and SOP Instance UID, and Collection keeps an ordered list of Items.
 * For reading, Collection.Read builds one Item per nested Sequence of an SQ, and Item.Read picks
 * out the group 0x0008 elements. For writing, Collection.Write creates the SQ, each Item obtains a
 * new nested Sequence through AddItem and fills it in DoWrite. Collection also provides
 * bounds-checked indexing, copying, validation and a foreach-compatible enumerator.
 */
using System;
using System.Collections;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.DXSeriesModule.ReferencedPerformedProcedureStepSequence
{
    /// <summary>
    /// Both UI fields are Optional, so an Item with nothing set writes no elements, yet Item.Write
    /// still calls AddItem on the SQ for it.
    /// </summary>
    public class Item : ItemBase
    {
        private UI m_ReferencedSOPClassUID;
        private UI m_ReferencedSOPInstanceUID;

        public UI ReferencedSOPClassUID
        //  (0008,1150) ReferencedSOPClassUID UI 1 Optional
        {
            get
            {
                return m_ReferencedSOPClassUID;
            }
        }

        /// <summary>
        /// Replaces any existing UID values with this single string.
        /// </summary>
        public void Set_ReferencedSOPClassUID( string value)
        {
                m_ReferencedSOPClassUID.Empty();
                m_ReferencedSOPClassUID.Count = 1;
                m_ReferencedSOPClassUID[0] = value;
        }

        /// <summary>
        /// Returns defaultValue when no UID is held; otherwise it returns only the first one.
        /// </summary>
        public string GetFirst_ReferencedSOPClassUID( string defaultValue)
        {
            if(m_ReferencedSOPClassUID.Count == 0)
            {
                return defaultValue;
            }
            return m_ReferencedSOPClassUID[0];
        }

        public string GetFirst_ReferencedSOPClassUID()
        {
            if(m_ReferencedSOPClassUID.Count == 0)
            {
                throw(new System.ApplicationException("ReferencedSOPClassUID is empty"));
            }
            return m_ReferencedSOPClassUID[0];
        }


        public UI ReferencedSOPInstanceUID
        //  (0008,1155) ReferencedSOPInstanceUID UI 1 Optional
        {
            get
            {
                return m_ReferencedSOPInstanceUID;
            }
        }

        public void Set_ReferencedSOPInstanceUID( string value)
        {
                m_ReferencedSOPInstanceUID.Empty();
                m_ReferencedSOPInstanceUID.Count = 1;
                m_ReferencedSOPInstanceUID[0] = value;
        }

        public string GetFirst_ReferencedSOPInstanceUID( string defaultValue)
        {
            if(m_ReferencedSOPInstanceUID.Count == 0)
            {
                return defaultValue;
            }
            return m_ReferencedSOPInstanceUID[0];
        }

        public string GetFirst_ReferencedSOPInstanceUID()
        {
            if(m_ReferencedSOPInstanceUID.Count == 0)
            {
                throw(new System.ApplicationException("ReferencedSOPInstanceUID is empty"));
            }
            return m_ReferencedSOPInstanceUID[0];
        }

        //  End Module
        public Item() : base()
        {
            Create();
        }  //  end constructor

        /// <summary>
        /// 0x00081150 and 0x00081155 are (0008,1150) and (0008,1155). The Optional level set here
        /// is what DoWrite checks before emitting each field.
        /// </summary>
        private void Create()
        {
            //(0008,1150) ReferencedSOPClassUID
            m_ReferencedSOPClassUID = new UI(0x00081150);
            m_ReferencedSOPClassUID.Mandatory = Mandatories.Optional;
            //(0008,1155) ReferencedSOPInstanceUID
            m_ReferencedSOPInstanceUID = new UI(0x00081155);
            m_ReferencedSOPInstanceUID.Mandatory = Mandatories.Optional;
        }

       	/// <summary>
       	/// AddItem on the SQ supplies a new nested Sequence and DoWrite fills it, so each call adds
       	/// one item to outputSq.
       	/// </summary>
       	public void Write(SQ outputSq)
       	{
       		Sequence outputMsg = outputSq.AddItem();
			DoWrite(outputMsg);
       	}  //  end Write

        public string Dump(string margin)
        {
            return "Unimplemented";
        }

        /// <summary>
        /// Only the two UI fields are transferred, each taken from its own Copy result; the target
        /// is returned for chaining.
        /// </summary>
        public Item CopyTo(Item to)
        {
            to.m_ReferencedSOPClassUID = (UI)(m_ReferencedSOPClassUID.Copy());
            to.m_ReferencedSOPInstanceUID = (UI)(m_ReferencedSOPInstanceUID.Copy());
            return to;

        }

        /// <summary>
        /// Returns object, so callers need a cast to Item; Collection.CopyTo stores the result in
        /// its ArrayList without a cast.
        /// </summary>
        public object Copy ()
        {
            return CopyTo(new Item());
        }  //  end Copy

       	/// <summary>
       	/// Follows the same emit rule as the modules: skip DontSend, otherwise add the field when
       	/// it is ReqEmpty or Count &gt; 0. Since both fields are Optional, a UID is added only
       	/// after it has been set or read.
       	/// </summary>
       	public void DoWrite(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
       	{
       		//  (0008,1150) ReferencedSOPClassUID
			if(m_ReferencedSOPClassUID.Mandatory != Mandatories.DontSend)
			{
				if(m_ReferencedSOPClassUID.Mandatory == Mandatories.ReqEmpty || m_ReferencedSOPClassUID.Count > 0)
				{
					outputMsg.Add (m_ReferencedSOPClassUID, Sequence.DupFlag.Replace);
				}
			}
			//  (0008,1155) ReferencedSOPInstanceUID
			if(m_ReferencedSOPInstanceUID.Mandatory != Mandatories.DontSend)
			{
				if(m_ReferencedSOPInstanceUID.Mandatory == Mandatories.ReqEmpty || m_ReferencedSOPInstanceUID.Count > 0)
				{
					outputMsg.Add (m_ReferencedSOPInstanceUID, Sequence.DupFlag.Replace);
				}
			}
       	}  //  end DoWrite

        /// <summary>
        /// Elements 0x1150 and 0x1155 go to the two UI fields through SetDataElement, with UI as
        /// the only accepted type; other elements are ignored.
        /// </summary>
        private void ReadGroup0008(Group group)
        {
            foreach(DataElementBase item in group)
            {
                ushort element = item.Tag.Element;
                switch(element)
                {
                    case 0x1150:
                    {
                        Type[] dataElementTypes = { typeof(LorbeRio.Common.Lib.DataElement.UI)};
                        SetDataElement(ref m_ReferencedSOPClassUID, item, dataElementTypes);
                        break;
                    }
                    case 0x1155:
                    {
                        Type[] dataElementTypes = { typeof(LorbeRio.Common.Lib.DataElement.UI)};
                        SetDataElement(ref m_ReferencedSOPInstanceUID, item, dataElementTypes);
                        break;
                    }
                }  //  end switch
            }  //  end foreach
        }  //  end ReadGroup0008

        /// <summary>
        /// No base Read is called first. Only group 0x0008 is examined, and every other group is
        /// skipped.
        /// </summary>
        public void Read(Sequence inputMsg)
        {
            foreach(Group group in inputMsg)
            {
                ushort groupNumber = group.GroupNumber;
                switch(groupNumber)
                {
                    case 0x0008:
                        ReadGroup0008(group);
                        break;
                }  //  end switch on group number
            }  //  end foreach
        } //  end Read


       	public void Validate()
       	{

			m_ReferencedSOPClassUID.ValidateCount();
			m_ReferencedSOPInstanceUID.ValidateCount();
       	}

    }  //  end class
}  //  end namespace

namespace LorbeRio.Common.Lib.IOD.Module.DXSeriesModule.ReferencedPerformedProcedureStepSequence
{
    /// <summary>
    /// Ordered list of Items backed by an untyped ArrayList, with the indexer casting entries back
    /// to Item. Mandatory starts as Unspecified until a caller sets it.
    /// </summary>
    public class Collection
    {
        private System.Collections.ArrayList m_Items = new ArrayList();
        private LorbeRio.Common.Lib.DataElement.Mandatories m_Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Unspecified;

        /// <summary>
        /// Both get and set reject indexes outside 0..Count-1 with ArgumentOutOfRangeException;
        /// with 2 items, index 2 throws. The setter only replaces an existing slot, so new items
        /// must go through Append.
        /// </summary>
        public Item this[int index]
        {
            get
            {
                if( index < 0 || index >= m_Items.Count)
                {
            		string msg = System.String.Format("Sequence ReferencedPerformedProcedureStepSequence element #{0} does not exist", index.ToString());
            		throw(new System.ArgumentOutOfRangeException("index", (object)index, msg));
                }
                return (Item)(m_Items[index]);
            }
            set
            {
                if( index < 0 || index >= m_Items.Count)
                {
            		string msg = System.String.Format("Sequence ReferencedPerformedProcedureStepSequence element #{0} does not exist", index.ToString());
            		throw(new System.ArgumentOutOfRangeException("index", (object)index, msg));
                }
                m_Items[index] = value;
            }
        }

        /// <summary>
        /// The owning module's DoWrite reads this level. DontSend suppresses the sequence, ReqEmpty
        /// writes it even with no items, and any other level writes it only when it has items.
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.Mandatories Mandatory
        {
            get
            {
                return m_Mandatory;
            }
            set
            {
                m_Mandatory = value;
            }
        }

        /// <summary>
        /// Creates an Item, whose constructor runs its Create, and appends it at the end. The
        /// returned Item is the stored instance, so filling it in updates the collection.
        /// </summary>
        public Item Append()
        {
            Item file = new Item();
            return Append(file);
        }  //  end Append ()

        /// <summary>
        /// There is no null or duplicate check, so the same Item appended twice occupies two slots.
        /// </summary>
        public Item Append(Item value)
        {
            m_Items.Add(value);
            return value;
        }

        public int Count
        {
            get
            {
                return m_Items.Count;
            }  //  end get_Count
        }  //  end property Count

       	/// <summary>
       	/// Prints the sequence name, then for each item a zero-based "Item n" header followed by
       	/// that item's own dump, so the first header reads Item 0.
       	/// </summary>
       	public string Dump(string margin)
       	{
       		try
       		{
				StringBuilder buffer = new StringBuilder();
				buffer.Append(margin+"ReferencedPerformedProcedureStepSequence\r\n");
				int i = 0;
                foreach(Item a_item in m_Items)
                {
                   buffer.Append(margin+"  Item "+i.ToString()+"\r\n");
                   i++;
                   buffer.Append(margin+"  "+a_item.Dump(margin+"    "));
                }
                return buffer.ToString();
            }
            catch (Exception exc)
            {
                if(LogInfo.Subsystem.CheckLevel(LogLevel.Trace)) LogMsg.Error(LogInfo.Subsystem, exc);
                return "*** Dump Error ***";
            }
       	}  //  end Dump

       	/// <summary>
       	/// Validates each item in order through the bounds-checked indexer; an empty collection
       	/// validates nothing.
       	/// </summary>
       	public void Validate()
       	{
       		int count = m_Items.Count;
			for(int i = 0; i < count; ++i)
			{
				this[i].Validate();
			}
       	}  //  end Validate

       	/// <summary>
       	/// Appends one new Item per nested Sequence in inputSq, in order. Existing items are kept,
       	/// so call Clear first to replace rather than add.
       	/// </summary>
       	public void Read(SQ inputSq)
       	{
       		foreach(Sequence sq1 in inputSq)
       		{
       			Item SqItem = new Item();
       			SqItem.Read(sq1);
				m_Items.Add(SqItem);
       		}

       	}  //  end Read


       	/// <summary>
       	/// Adds one nested item to outputSq for each stored Item, keeping their order.
       	/// </summary>
       	public void Write(SQ outputSq)
       	{
			foreach(Item Item in m_Items)
			{
				Item.Write(outputSq);
			}
       	}  //  end Write

       	/// <summary>
       	/// Wraps all items in one new SQ tagged 0x00081111 and adds it to outputMsg with the
       	/// Replace flag; with no items the SQ is added empty.
       	/// </summary>
       	public void Write(Sequence outputMsg)
       	{
       		LorbeRio.Common.Lib.DataElement.SQ outputSq = new LorbeRio.Common.Lib.DataElement.SQ(0x00081111);
			Write(outputSq);
			outputMsg.Add (outputSq, Sequence.DupFlag.Replace);
       	}  //  end Write

        /// <summary>
        /// Appends copies of every item after whatever items the target already holds; the target's
        /// Mandatory is left unchanged.
        /// </summary>
        public Collection CopyTo(Collection to)
        {
			foreach(Item aItem in m_Items)
			{
				to.m_Items.Add(aItem.Copy());
			}
            return to;
        }

        /// <summary>
        /// A new Collection starts empty at Mandatory Unspecified, so the copy carries this
        /// instance's items at that default level.
        /// </summary>
        public Collection Copy ()
        {
            return CopyTo(new Collection());
        }  //  end Copy

        //  enumerator inner classes

        public class Enumerator
        {
            /// <summary>
            /// Starts at -1 so the first MoveNext lands on item 0.
            /// </summary>
            int nIndex;
            Collection m_Collection;
            public Enumerator(Collection collection)
            {
                m_Collection = collection;
                nIndex = -1;
            }

            /// <summary>
            /// Advances first, then reports whether the new index is still in range; with 3 items
            /// it returns true three times and false on the fourth call.
            /// </summary>
            public bool MoveNext()
            {
                nIndex ++;
                return (nIndex < m_Collection.Count);
            }

            /// <summary>
            /// Reads through the bounds-checked indexer, so reading Current before the first
            /// MoveNext, or after MoveNext has returned false, throws ArgumentOutOfRangeException.
            /// </summary>
            public Item Current
            {
                get
                {
                    return (m_Collection[nIndex]);
                }
            }

        }  //  end Enumerator class

		public void Clear()
		{
			m_Items.Clear();
		}

		/// <summary>
		/// C# foreach accepts any type whose public GetEnumerator returns an object with MoveNext
		/// and Current, so Items can be iterated without IEnumerable.
		/// </summary>
		public Collection.Enumerator GetEnumerator()
		{
			return new Collection.Enumerator(this);
		}

    }  //  end class
}  //  end namespace
