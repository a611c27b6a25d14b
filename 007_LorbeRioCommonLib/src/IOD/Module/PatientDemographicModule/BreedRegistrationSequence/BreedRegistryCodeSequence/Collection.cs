/*
 * Holds the items of one BreedRegistryCodeSequence in an ArrayList and moves them between Item
 * objects and the SQ and Sequence types from DataElement. Read turns each nested Sequence of an
 * input SQ into a new Item and appends it. Write goes the other way, producing one output item per
 * stored Item, and its Sequence overload wraps the result in a new SQ that it adds to the message.
 * The indexer, the Enumerator and Validate all walk the same list, and Copy builds a new
 * collection of item copies.
 */
using System;
using System.Collections;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.PatientDemographicModule.BreedRegistrationSequence.BreedRegistryCodeSequence
{
	/// <summary>
	/// Has no collection base class; foreach works through the public GetEnumerator, which returns
	/// the nested Enumerator.
	/// </summary>
	public class Collection
	{
        /// <summary>
        /// Forward-only cursor for foreach. It reads through the collection's indexer and checks
        /// its bound against Count on every step, so items appended during the walk are also
        /// visited.
        /// </summary>
        public class Enumerator
        {
            private int      nIndex;
            private Collection m_Collection;

            public Enumerator(Collection collection)
            {
                m_Collection = collection;
                // Starts before the first item so that the first MoveNext lands on index 0;
                // reading Current before that asks the indexer for -1, which throws
                // ArgumentOutOfRangeException.
                nIndex = -1;
            } // Enumerator

            public bool MoveNext()
            {
                nIndex++;
                // With two items, successive calls return true, true, false as nIndex goes 0, 1,
                // 2.
                return (nIndex < m_Collection.Count);
            } // MoveNext

            public Item Current
            {
                get {
                    return m_Collection[nIndex];
                }
            } // Current
        } // Enumerator

		private ArrayList m_Items = new ArrayList();
        private Mandatories m_Mandatory = Mandatories.Unspecified;

        /// <summary>
        /// Both accessors accept only 0 to Count-1. The setter replaces an existing slot and cannot
        /// grow the list; new slots come only from Append or Read.
        /// </summary>
        public Item this[int index]
        {
            get {
                if (index < 0 || index >= m_Items.Count) {
        		    string error = String.Format(
					    "Sequence BreedRegistryCodeSequence element #{0} does not exist"
					    ,index.ToString()
					    );
				    throw new ArgumentOutOfRangeException("index", index, error);
                }
		        return (Item)m_Items[index];
            }
            set {
                if (index < 0 || index >= m_Items.Count) {
        		    string error = String.Format(
					    "Sequence BreedRegistryCodeSequence element #{0} does not exist"
					    ,index.ToString()
					    );
				    throw new ArgumentOutOfRangeException("index", index, error);
                }
		        m_Items[index] = value;
            }
        } // Item indexer

        public Mandatories Mandatory
        {
            get {
                return m_Mandatory;
            }
            set {
                m_Mandatory = value;
            }
        } // Mandatory

        public Item Append()
        {
            Item item = new Item();
            // The new Item has all its elements built by its constructor. The same reference is
            // returned so the caller can fill it in place.
            return Append(item);
        } // Append

        public Item Append(Item value)
        {
            // There is no null or duplicate check, so the same Item instance can be stored twice
            // and then shares its state between both slots.
            m_Items.Add(value);
            return value;
        } // Append

        public int Count
        {
            get {
			    return m_Items.Count;
            }
        } // Count

	    public string Dump(string margin)
	    {
            try {
                System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
                stringBuilder.Append(margin + "BreedRegistryCodeSequence\r\n");
                // Item headers are numbered from 0 in list order, for example Item 0, Item 1.
                int i = 0;
                foreach (Item item in m_Items)
                {
                    stringBuilder.Append(margin + "  Item " + i.ToString() + "\r\n");
                    i++;
                    stringBuilder.Append(margin + "  " + item.Dump(margin + "    "));
                }
                return stringBuilder.ToString();
            } catch (Exception e) {
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error)) {
					LogMsg.Error(LogInfo.Subsystem,e);
				}
			}
			return "*** Dump Error ***";
	    } // Dump

        public void Validate()
        {
            int count = m_Items.Count;
            for(int i = 0; i < count; i++) {
                // Goes through the bounds-checked indexer; count is read once before the loop.
                this[i].Validate();
            }
        } // Validate

        public void Read(SQ inputSq)
        {
            Item item;
            // Items are appended after any already held; call Clear first to replace the contents.
            foreach(Sequence inputMsg in inputSq)
            {
                item = new Item();
                item.Read(inputMsg);
                m_Items.Add(item);
            }
        } // Read

        public void Write(SQ outputSq)
        {
            foreach (Item item in m_Items) {
                item.Write(outputSq);
            }
        } // Write [SQ]

        public void Write(Sequence outputMsg)
        {
            // A fresh SQ is built on every call, so an empty collection still produces an empty
            // sequence element, which is added with the Replace duplicate flag.
            SQ outputSq = new SQ((DicomTag)0x00102296u);
            Write(outputSq);
            outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
        } // Write [Sequence]

        public Collection CopyTo(Collection to)
        {
            foreach (Item item in m_Items) {
                // Adds copies after any items already in the target rather than overwriting it.
                // Each copy gets its own element objects from Item.Copy.
                to.m_Items.Add(item.Copy());
            }
            return to;
        } // CopyTo

        public Collection Copy()
        {
            return CopyTo(new Collection());
        } // Copy

        public void Clear()
        {
            m_Items.Clear();
        }

        /// <summary>
        /// Each call gives a new cursor at -1, so nested or repeated foreach loops do not share a
        /// position.
        /// </summary>
        public Enumerator GetEnumerator()
        {
            return new Enumerator(this);
        } // GetEnumerator
    } // Collection
} // LorbeRio.Common.Lib.IOD.Module.PatientDemographicModule.BreedRegistrationSequence.BreedRegistryCodeSequence
