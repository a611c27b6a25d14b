using System;
using System.Collections;
using System.Text;
using LorbeRio.Common.Lib.Misc;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.PresentationStateMaskModule.MaskSubtractionSequence
{
    /// <summary>
    /// Mask subtraction sequence
    /// </summary>
    public class Collection
    {
        /// <summary>
        /// Array for mask substraction elements
        /// </summary>
        private ArrayList m_Items = new ArrayList();

        /// <summary>
        /// Collection[]
        /// </summary>
        public Item this[int index]
        {
            get 
            {
                // Indexes outside 0 to Count-1 throw an ArgumentOutOfRangeException in both get
                // and set.
                if (index < 0 || index >= m_Items.Count)
                {
			        string msg = string.Format("Sequence MaskSubtractionSequence element #{0} does not exist", index.ToString());
			        throw new ArgumentOutOfRangeException("index", index, msg);
                }
                return (Item)m_Items[index];
            }
            set 
            {
                if (index < 0 || index >= m_Items.Count)
                {
			        string msg = string.Format("Sequence MaskSubtractionSequence element #{0} does not exist", index.ToString());
			        throw new ArgumentOutOfRangeException("index", index, msg);
                }
                m_Items[index] = value;
            }
        }
        /// <summary>
        /// Level of compulsion for inclusion as DICOM output
        /// </summary>
        private Mandatories m_Mandatory = Mandatories.Unspecified;
        /// <summary>
        /// level of compulsion for inclusion as DICOM output
        /// </summary>
        public Mandatories Mandatory
        {
	        get {return m_Mandatory;}
	        set {m_Mandatory = value;}
        }

        /// <summary>
        /// Appends a new instance
        /// </summary>
        /// <returns>The new instance</returns>
        public Item Append()
        {
	        Item item = new Item();
	        return Append(item);
        }

        /// <summary>
        /// Appends a new instance
        /// </summary>
        /// <param name="value">An instance to append</param>
        /// <returns>The appended instance</returns>
        public Item Append(Item value)
        {
            // Null and duplicate items are added as given, with no check.
            m_Items.Add(value);
            return value;
        }

        /// <summary>
        /// Contains the number of instances
        /// </summary>
        public int Count
        { 
            get {return m_Items.Count;}
        }

        /// <summary>
        /// Diagnostic dump string
        /// </summary>
        /// <param name="margin">Margin</param>
        /// <returns>Diagnostic string</returns>
        public string Dump(string margin)
        {
	        try
	        {
		        StringBuilder sb = new StringBuilder();

                sb.Append(margin + "MaskSubtractionSequence\r\n");
		        int n = 0;
                foreach (Item item in m_Items)
		        {
			        sb.Append(margin + "  Item " + n.ToString() + "\r\n");
                    n++;
			        // Items return "Unimplemented" for their dump, so every item prints that text.
			        sb.Append(margin + "  " + item.Dump(margin + "    "));
		        }
		        return sb.ToString();
	        }
	        catch (Exception e)
	        {
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                    LogMsg.Error(LogInfo.Subsystem, e);
		        return "*** Dump Error ***";
	        }
        }
        /// <summary>
        /// Validate all items for this presentation state
        /// </summary>
        public void Validate()
        {
            int nc = m_Items.Count;
            for (int ic = 0; ic < nc; ic++)
            {
                this[ic].Validate();
            }
        }
        /// <summary>
        /// Read the all items for this presentation state from inputSq
        /// </summary>
        /// <param name="inputSq">input sequence</param>
        public void Read(SQ inputSq)
        {
            // Read appends to the existing items without clearing them first.
            foreach (Sequence sequence in inputSq)
            {
                Item item = new Item();
                item.Read(sequence);
                m_Items.Add(item);
            }
        }
        /// <summary>
        /// Write all items for this presentation state out to inputSq
        /// </summary>
        /// <param name="outputSq">Output sequence</param>
        public void Write(SQ outputSq)
        {
            foreach (Item item in m_Items)
            {
                item.Write(outputSq);
            }
        }
        /// <summary>
        /// Write items for this presentation state out to outputMsg
        /// </summary>
        /// <param name="outputMsg">Output message to write</param>
        public void Write(Sequence outputMsg)
        {
	        // The sequence is built under tag (0028,6100) and replaces any sequence with that tag
	        // already in the message.
	        SQ newSq = new SQ((DicomTag)2646272U /*[ (0028,6100) ]*/);
	        Write(newSq);
	        outputMsg.Add(newSq, Sequence.DupFlag.Replace);
        }

        /// <summary>
        /// Copies the specified object's contents to the new instance
        /// </summary>
        /// <param name="to">Instance to copy to</param>
        public Collection CopyTo(Collection to)
        {
            // Copy mask subtraction sequence
            foreach(Item item in m_Items)
            {
                // Items are appended after whatever the target already holds, and the Mandatory
                // setting is not copied.
                to.m_Items.Add(item.Copy());
            }

            return to;
        }
        /// <summary>
        /// Creates a new instance containing a copy of the current instance
        /// </summary>
        /// <returns>The new instance</returns>
        public Collection Copy()
        {
	        return CopyTo(new Collection());
        }
        /// <summary>
        /// Clears the collection
        /// </summary>
        public void Clear()
        {
	        // Clear collection
            m_Items.Clear();
        }
        /// <summary>
        /// Returns an enumerator over the instances
        /// </summary>
        /// <returns></returns>
        public Enumerator GetEnumerator()
        {
            return new Enumerator(this);
        }
        /// <summary>
        /// Enumerator class for summary collection
        /// </summary>
        public class Enumerator
        {
	        private int nIndex;
            private Collection m_Collection;

	        public Enumerator(Collection collection)
	        {
                m_Collection = collection;
		        // Starts before the first item, so MoveNext must be called before reading Current.
		        nIndex = -1;
	        }

	        public bool MoveNext()
	        {
		        nIndex++;
                return (nIndex < m_Collection.Count);
	        }

	        /// <summary>
	        /// Reading Current before MoveNext, or after it returns false, throws through the
	        /// indexer.
	        /// </summary>
	        public Item Current { get {return m_Collection[nIndex]; } }
        }
    }
}
