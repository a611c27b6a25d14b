using System;
using System.Text;
using System.Collections;
using LogInfo = LorbeRio.Common.Lib.LogInfo;
using LorbeRio.Logger;
using LorbeRio.Config.Lib;
using LorbeRio.Common.Lib.DataElement;
// This file is generated 2010/10/11 08:53:34
// This comment must not be edited - it is used to regenerate the file if changes are made to the supporting templates
namespace
LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.OperatorIdentificationSequence.PersonIdentificationCodeSequence {
#region Collection
/// <summary>
/// Class to Read, Write, Copy, and Dump a collection of
/// PersonIdentificationCodeSequence items.
/// </summary>
public class Collection {
    /// <summary>
    /// The list is untyped. Elements are cast to Item on the way out in the indexer and in the
    /// foreach loops, so adding a non-Item through another path would throw there.
    /// </summary>
    private ArrayList m_Items = new ArrayList();
    private Mandatories m_Mandatory = Mandatories.Unspecified;
    #region Accessor Definitions
    /// <summary>
    /// Returns the nth element in the collection of Items that make up the
    /// PersonIdentificationCodeSequence.
    /// </summary>
    public Item this [int index] {
        get {
            // The bounds are checked up front so callers get an ArgumentOutOfRangeException naming
            // the sequence and the index. With Count 3, index 3 or -1 throws.
            if ((index < 0) || (index >= m_Items.Count)) {
                string msg = string.Format("Sequence PersonIdentificationCodeSequence element #{0} does not exist",
                                       index.ToString());
                throw new ArgumentOutOfRangeException("index", index, msg);
            }
            return (Item) m_Items[index];
        }
        set {
            if ((index < 0) || (index >= m_Items.Count)) {
                string msg = string.Format("Sequence PersonIdentificationCodeSequence element #{0} does not exist",
                                       index.ToString());
                throw new ArgumentOutOfRangeException("index", index, msg);
            }
            // Assigning only replaces an existing slot. The list never grows through the indexer;
            // use Append for that.
            m_Items[index] = value;
        }
    }
    /// <summary>
    /// Get or set the mandatory value for the collection of
    /// PersonIdentificationCodeSequence items. The default is 'unspecified'.
    /// </summary>
    public Mandatories Mandatory {
        get { return m_Mandatory; }
        // The value is only stored here. Write, Read and Validate in this class do not consult it.
        set { m_Mandatory = value; }
    }
    #endregion
    /// <summary>
    /// Appends an empty Item to the end of the list of
    /// PersonIdentificationCodeSequence items.
    /// </summary>
    /// <returns>A newly created PersonIdentificationCodeSequence Item.</returns>
    public Item Append() {
        Item newItem = new Item();
        return Append(newItem);
    }
    /// <summary>
    /// Appends the specified Item to the list of
    /// PersonIdentificationCodeSequence items.
    /// </summary>
    /// <param name="value">
    /// An existing instance of Item that is appended to the end of
    /// the collection.
    /// </param>
    /// <returns>A reference of the appended Item.</returns>
    public Item Append(Item value) {
        // The Item is stored by reference, not copied. Later changes through the caller's
        // reference show up in this collection.
        m_Items.Add(value);
        return value;
    }
    /// <summary>
    /// Returns the number of items that make up the
    /// PersonIdentificationCodeSequence.
    /// </summary>
    public int Count {
        get {
            return m_Items.Count;
        }
    }
    /// <summary>
    /// Dump the elements to a string. Useful for debugging or printing.
    /// Note that the format is subject to change without notice.
    /// </summary>
    /// <param name="margin">
    /// A string to prepend to the members to make a pretty display for nested things.
    /// </param> 
    public string Dump (string margin) {
        try {
            StringBuilder sb = new StringBuilder();
            // Lines end with CRLF, and each nested level adds to the margin. For example, a margin
            // of "" gives items at two spaces and their members at four.
            sb.Append(margin + "PersonIdentificationCodeSequence\r\n");

            int index = 0;
            foreach (Item item in m_Items) {
                sb.Append(margin + "  Item " + index.ToString() + "\r\n");
                ++index;
                sb.Append(margin + "  " + item.Dump(margin + "    "));
            }
            return sb.ToString();
        } catch (Exception e) {
            // Any exception while dumping is logged at Error level when enabled, and a marker
            // string is returned instead of rethrowing.
            if (LogInfo.Subsystem.CheckLevel(LogLevel.Error)) {
                LogMsg.Error(LogInfo.Subsystem, e);
            }
        }
        return "*** Dump Error ***";
    }
    /// <summary>
    /// Validate all items in the collection.
    /// </summary>
    public void Validate() {
                // Loop thru the Item list
                for (int i = m_Items.Count, idx = 0;
             idx < i;
             ++idx) {
            // The count is taken once before the loop. The first invalid Item stops validation by
            // throwing out of Item.Validate.
            this[idx].Validate();
        }
    }
    /// <summary>
    /// Read each of the items of this collection from a Sequence.
    /// </summary>
    /// <param name="inputSq">
    /// The Sequence element representing PersonIdentificationCodeSequence.
    /// </param>
    public void Read (SQ inputSq) {
        Item item;
        // Read appends to the existing items and does not clear them. Call Clear first to replace
        // the contents.
        foreach (Sequence inputMsg in inputSq) {
            item = new Item();
            item.Read(inputMsg);
            m_Items.Add(item);
        }
    }
    /// <summary>
    /// Write the sequence to the existing Sq.
    /// </summary>
    /// <param name="outputSq">
    /// The sequence to be written to.
    /// </param>
    public void Write (SQ outputSq) {
        // Writes items in list order. An empty collection adds nothing to outputSq.
        foreach (Item item in m_Items) {
            item.Write(outputSq);
        }
    }
    /// <summary>
    /// Write an item sequence from an external source.
    /// </summary>
    /// <param name="outputMsg">
    /// The Source of the external Sq.
    /// </param>
    public void Write (Sequence outputMsg) {
        // Use locals to create a new SQ element for writing.
        SQ outputSq = new SQ(0x00401101);

        // A new SQ is built and filled before it is added. An empty collection still adds an SQ
        // with no items.
        Write(outputSq);

        // Replace overwrites any sequence with the same tag already in outputMsg, so calling Write
        // again replaces the earlier output.
        outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
    }
    /// <summary>
    /// Create a  deep copy of the Collection
    /// </summary>
    /// <param name="to">
    /// The existing Collection to lay the data over.
    /// </param>
    /// <returns> Collection reference to the "to" parameter with the copy of the
    /// calling Collection
    /// </returns>
    public Collection CopyTo (Collection to) {
        // Loop thru the Item list
                foreach (Item item in m_Items) {
            // Items are appended to whatever the target already holds. Copying into a non-empty
            // Collection keeps its old items ahead of the copies. Each copy comes from Item.Copy,
            // so the two collections share no Item objects.
            to.m_Items.Add(item.Copy());
        }
        return to;
    }
    /// <summary>
    /// Create a  deep copy of the Collection
    /// </summary>
    /// <returns> The copy of the Collection</returns>
    public Collection Copy () {
        Collection to = new Collection();
        return this.CopyTo(to);
    }
    /// <summary>
    /// Removes all items from the list
    /// </summary>
    /// <returns> N/A
    /// </returns>
    public void Clear() {
        m_Items.Clear();
    }
    /// <summary>
    /// Define a method to get an enumerator for the Collection
    /// </summary>
    public Enumerator GetEnumerator()
    {
        // This is a plain enumerator, not IEnumerator, and foreach over the collection uses it
        // directly.
        return new Enumerator(this);
    }
    /// <summary>
    /// Nested class used to enumerate the
    /// Collection.
    /// </summary>
    public class Enumerator
    {
        private int nIndex;
        private Collection m_Collection;
        public Enumerator(Collection collection)
        {
            m_Collection = collection;
            // Starting at -1 means the first MoveNext lands on index 0. Reading Current before
            // that throws ArgumentOutOfRangeException through the indexer.
            nIndex = -1;
        }
        public bool MoveNext()
        {
            nIndex++;
            // Count is read again on every step, so items appended during enumeration are visited,
            // and clearing the list ends the loop.
            return (nIndex < m_Collection.Count);
        }
        public Item Current
        {
            get
            {
                return (m_Collection[(int) nIndex]);
            }
        }
    }
}
#endregion  // Collection
}
