/*
 * Keeps an ordered list of Item objects for the sequence written with tag (0008,1120). Read turns
 * each item of an incoming SQ into a new Item. Write(Sequence) builds a fresh SQ, lets every Item
 * add its own entry, and puts the SQ into the message. Validate, Dump and CopyTo walk the same
 * list. GetEnumerator returns the nested Enumerator, whose MoveNext and Current let foreach run
 * over the collection.
 */
using System;
using System.Collections;
using System.Text;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.Misc;

namespace LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ReferencedPatientSequence
{
   public class Collection
   {
      private ArrayList m_Items = new ArrayList();
      /// <summary>
      /// Stored for callers to set and read; nothing in this class consults it when writing.
      /// </summary>
      private Mandatories m_Mandatory = Mandatories.Unspecified;

      public Item this[int index]
      {
         get
         {
            // Valid indices run from 0 to Count - 1. Anything else throws
            // ArgumentOutOfRangeException naming the index, so the setter can only replace items
            // and cannot grow the list.
            if (index < 0 || index >= m_Items.Count)
            {
               string error = String.Format("Sequence ReferencedPatientSequence element #{0} does not exist", index.ToString());
               throw new ArgumentOutOfRangeException("index", index, error);
            }
            return (Item)m_Items[index];
         }
         set
         {
            if (index < 0 || index >= m_Items.Count)
            {
               string error = String.Format("Sequence ReferencedPatientSequence element #{0} does not exist", index.ToString());
               throw new ArgumentOutOfRangeException("index", index, error);
            }
            m_Items[index] = value;
         }
      }
      public Mandatories Mandatory
      {
         get { return m_Mandatory; }
         set { m_Mandatory = value; }
      }
      /// <summary>
      /// Adds a new empty Item and returns it for the caller to fill. The list holds that same
      /// object, so edits made afterwards are seen by Write.
      /// </summary>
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
         get { return m_Items.Count; }
      }
      public string Dump(string margin)
      {
         try
         {
            StringBuilder dumpStr = new StringBuilder();
            dumpStr.Append(margin + "ReferencedPatientSequence\r\n");
            int i = 0;
            foreach (Item item in m_Items)
            {
               // Items are numbered from 0 in the order they were appended or read.
               dumpStr.Append(margin + "  Item " + i.ToString() + "\r\n");
               ++i;
               dumpStr.Append(margin + "  " + item.Dump(margin + "    "));
            }
            return dumpStr.ToString();
         }
         catch (Exception ex)
         {
            if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
            {
               LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, ex);
            }
            return "*** Dump Error ***";
         }
      }
      public void Validate()
      {
         int nNbrItems = m_Items.Count;
         for (int i = 0; i < nNbrItems; i++)
         {
            // Items are validated in list order through the checked indexer, and the first
            // exception thrown stops the rest.
            this[i].Validate();
         }
      }
      public void Read(SQ inputSq)
      {
         // Items read are added after any already present; call Clear first to replace the
         // contents.
         foreach (Sequence item in inputSq)
         {
            Item newItem = new Item();
            newItem.Read(item);
            m_Items.Add(newItem);
         }
      }
      public void Write(SQ outputSq)
      {
         foreach (Item item in m_Items)
         {
            item.Write(outputSq);
         }
      }
      public void Write(Sequence outputMsg)
      {
         // The SQ is created and added even when the list is empty, so the message then gets a
         // sequence with no items.
         SQ outputSq = new SQ(0x00081120);
         Write(outputSq);
         outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
      }
      public Collection CopyTo(Collection to)
      {
         // Appends copies to to without clearing it, so copying into a non-empty collection keeps
         // that collection's old items first.
         foreach (Item item in m_Items)
         {
            to.m_Items.Add(item.Copy());
         }
         return to;
      }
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
         private int nIndex;
         private Collection m_Collection;
         public Enumerator(Collection collection)
         {
            m_Collection = collection;
            // Starts before the first item, so MoveNext must be called before Current. With two
            // items, MoveNext moves to 0 (true), then 1 (true), then 2 (false).
            nIndex = -1;
         }
         public bool MoveNext()
         {
            nIndex++;
            return (nIndex < m_Collection.Count);
         }
         public Item Current
         {
            get
            {
               // Uses the checked indexer, so reading Current before MoveNext or past the end
               // throws ArgumentOutOfRangeException.
               return m_Collection[nIndex];
            }
         }
      }
   }
}
