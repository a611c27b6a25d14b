/*
 * Holds an ordered list of Item objects for the ReasonForRequestedProcedureCodeSequence element
 * and moves them to and from DataElement sequences. Read builds one Item per Sequence found in an
 * SQ, and Write emits each Item into an SQ; the Sequence overload of Write first wraps the items
 * in a new SQ carrying this tag. Copy, Dump and Validate walk the items in order and delegate to
 * each Item. The Mandatory value is stored here, but no method in this class reads it.
 */
namespace LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ReasonForRequestedProcedureCodeSequence
{
   ///////////////////////////////////////////////////////////////////////////
   public class Collection
   {
      public Item this[int index]
      {
         get
         {
            // The getter and setter both reject positions outside 0..Count-1, so the setter can
            // only replace an existing element; only Append adds new ones.
            if ((index < 0) || (index >= m_Items.Count))
            {
               string str = System.String.Format
                  ("Sequence ReasonForRequestedProcedureCodeSequence element #{0} does not exist",
                  index.ToString());
               throw new System.ArgumentOutOfRangeException("index", index, str);
            }
            // ArrayList stores plain objects, so each element is cast back to Item.
            return (Item)m_Items[index];
         }
         set
         {
            if ((index < 0) || (index >= m_Items.Count))
            {
               string str = System.String.Format
                  ("Sequence ReasonForRequestedProcedureCodeSequence element #{0} does not exist",
                  index.ToString());
               throw new System.ArgumentOutOfRangeException("index", index, str);
            }
            m_Items[index] = value;
         }
      }

      // m_Mandatory
      public LorbeRio.Common.Lib.DataElement.Mandatories Mandatory
      {
         get { return m_Mandatory; }
         set { m_Mandatory = value; }
      }

      //////////////////////////////////////////////////////////////////////////
      public Item Append()
      {
         Item item = new Item();
         // Appends a new empty Item and returns it so the caller can fill it in place.
         return Append(item);
      }

      //////////////////////////////////////////////////////////////////////////
      public Item Append(Item value)
      {
         // The reference itself is stored rather than a copy, so later changes made through value
         // also show up in this collection.
         m_Items.Add(value);
         return value;
      }

      //////////////////////////////////////////////////////////////////////////
      public int Count
      {
         get { return m_Items.Count; }
      }

      //////////////////////////////////////////////////////////////////////////
      public string Dump(string margin)
      {
         // Any exception raised while dumping is logged and replaced by a marker string, so it
         // never reaches the caller.
         try
         {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append(margin + "ReasonForRequestedProcedureCodeSequence\r\n");
            int i = 0;
            foreach (Item item in m_Items)
            {
               // Items are numbered from 0: two items give the headers "Item 0" and "Item 1", each
               // followed by that item's dump indented four spaces past margin.
               sb.Append(margin + "  Item " + i.ToString() + "\r\n");
               i++;
               sb.Append(margin + "  " + item.Dump(margin + "    "));
            }
            return sb.ToString();
         }
         catch(System.Exception e)
         {
            if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
            {
               LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, e);
            }
            return "*** Dump Error ***";
         }
      }

      //////////////////////////////////////////////////////////////////////////
      public void Validate()
      {
         int n = m_Items.Count;
         for (int i = 0; i < n; i++)
         {
            // Exceptions thrown by an Item's Validate propagate and stop the loop at that item.
            this[i].Validate();
         }
      }

      //////////////////////////////////////////////////////////////////////////
      public void Read(LorbeRio.Common.Lib.DataElement.SQ inputSq)
      {
         // New items are added after any that are already present; call Clear first to replace the
         // contents instead of extending them.
         foreach (LorbeRio.Common.Lib.DataElement.Sequence msgIn in inputSq)
         {
            Item item = new Item();
            item.Read(msgIn);
            m_Items.Add(item);
         }
      }

      //////////////////////////////////////////////////////////////////////////
      public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
      {
         foreach (Item item in m_Items)
         {
            item.Write(outputSq);
         }
      }

      //////////////////////////////////////////////////////////////////////////
      public void Write(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
      {
         LorbeRio.Common.Lib.DataElement.SQ sq = new LorbeRio.Common.Lib.DataElement.SQ(LorbeRio.Common.Lib.DataElement.DicomTag.ReasonForRequestedProcedureCodeSequence);
         Write(sq);
         // DupFlag.Error is passed to Add as its policy for handling a duplicate of this tag.
         outputMsg.Add(sq, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Error);
      }

      private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
      private LorbeRio.Common.Lib.DataElement.Mandatories m_Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Unspecified;

      ///////////////////////////////////////////////////////////////////////////
      public Collection CopyTo(Collection to)
      {
         foreach (Item item in m_Items)
         {
            // Deep copies are appended to whatever the target already holds, and the target is
            // returned so that Copy can chain the call.
            to.m_Items.Add(item.Copy());
         }
         return to;
      }

      ///////////////////////////////////////////////////////////////////////////
      public Collection Copy()
      {
         return CopyTo(new Collection());
      }
      
      // Clear
      public void Clear()
      {
         m_Items.Clear();
      }

      //////////////////////////////////////////////////////////////////////////
      // Enumeration helper class
      public class Enumerator
      {
         private int nIndex;
         private Collection m_Collection;

         public Enumerator(Collection collection)
         {
            m_Collection = collection;
            // Starting at -1 lets the first MoveNext land on index 0.
            nIndex = -1;
         }
         public bool MoveNext()
         {
            nIndex++;
            return (nIndex < m_Collection.Count);
         }
         public Item Current
         {
            // Reading goes through the indexer, so Current throws ArgumentOutOfRangeException
            // before the first MoveNext or after the last one.
            get { return m_Collection[nIndex]; }
         }
      }

      //////////////////////////////////////////////////////////////////////////
      public Enumerator GetEnumerator()
      {
         return new Enumerator(this);
      }
   }
}
