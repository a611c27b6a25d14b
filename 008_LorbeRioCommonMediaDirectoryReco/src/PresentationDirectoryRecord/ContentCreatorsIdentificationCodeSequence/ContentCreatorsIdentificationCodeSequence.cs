/*
 * Holds one item of a content-creator identification sequence and the collection of such items,
 * and moves them between objects and the library's Sequence and SQ structures. Each Item owns two
 * nested code-sequence collections and four single-valued text elements. Item.Read routes each
 * Group by group number, then each element by element number, into the matching member, and
 * DoWrite emits members according to their Mandatory state. Collection.Read builds one new Item
 * per Sequence in an SQ, and Collection.Write(Sequence) wraps all items in one new SQ tagged
 * 0x00700086 and adds it to the message.
 */
using System;
using System.Collections;
using System.Text;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Media.DirectoryRecords.PresentationDirectoryRecord.ContentCreatorsIdentificationCodeSequence
{
   // ContentCreatorsIdentificationCodeSequence (70,86)
   public class Item : Lib.IOD.Module.ItemBase
   {
      /// <summary>
      /// Set in Create and replaced by CopyTo; never null once the constructor has run, so
      /// accessors may use these fields without null checks.
      /// </summary>
      private PersonIdentificationCodeSequence.Collection m_PersonIdentificationCodeSequence ;
      private ST m_PersonsAddress ;
      private LO m_PersonsTelephoneNumbers ;
      private LO m_InstitutionName ;
      private ST m_InstitutionAddress ;
      private InstitutionCodeSequence.Collection m_InstitutionCodeSequence ;

      /// <summary>
      /// Returns the live collection, so callers can append to it, clear it or change its Mandatory
      /// directly.
      /// </summary>
      public PersonIdentificationCodeSequence.Collection PersonIdentificationCodeSequence { get { return m_PersonIdentificationCodeSequence ; } }

      /// <summary>
      /// Appends an empty item only when the collection is empty, then returns item 0, so repeated
      /// calls return the same item and never add a second one.
      /// </summary>
      public PersonIdentificationCodeSequence.Item GetAppend_PersonIdentificationCodeSequence()
      {
         if (m_PersonIdentificationCodeSequence.Count == 0)
            m_PersonIdentificationCodeSequence.Append() ;
         
         return m_PersonIdentificationCodeSequence[0] ;
      }

      /// <summary>
      /// Throws ApplicationException when the sequence has no items; the overload below returns the
      /// caller's default instead.
      /// </summary>
      public PersonIdentificationCodeSequence.Item GetFirst_PersonIdentificationCodeSequence()
      {
         if (m_PersonIdentificationCodeSequence.Count == 0)
            throw new ApplicationException("PersonIdentificationCodeSequence is empty") ;
         
         return m_PersonIdentificationCodeSequence[0] ;
      }

      public PersonIdentificationCodeSequence.Item GetFirst_PersonIdentificationCodeSequence(PersonIdentificationCodeSequence.Item defaultValue)
      {
         if (m_PersonIdentificationCodeSequence.Count == 0)
            return defaultValue ;
         
         return m_PersonIdentificationCodeSequence[0] ;
      }
      
      
      
      
      public ST PersonsAddress { get { return m_PersonsAddress ; } }

      /// <summary>
      /// Empty clears any earlier values, and Count is then set to one so index 0 exists; an
      /// element holding two values ends up holding just this one.
      /// </summary>
      public void Set_PersonsAddress(string value)
      {
         m_PersonsAddress.Empty() ;
         m_PersonsAddress.Count = 1 ;
         m_PersonsAddress[0] = value ;
      }

      /// <summary>
      /// Only value 0 is read; any further values are ignored.
      /// </summary>
      public string GetFirst_PersonsAddress(string defaultValue)
      {
         if (m_PersonsAddress.Count == 0)
            return defaultValue ;

         return m_PersonsAddress[0] ;
      }

      /// <summary>
      /// Same lookup as above, but an empty element throws ApplicationException instead of
      /// returning a default.
      /// </summary>
      public string GetFirst_PersonsAddress()
      {
         if (m_PersonsAddress.Count == 0)
            throw new ApplicationException("PersonsAddress is empty") ;

         return m_PersonsAddress[0] ;
      }
      
      
      
      
      /// <summary>
      /// Same single-value pattern as PersonsAddress: Set replaces every value with one, and
      /// GetFirst returns value 0, a default, or throws.
      /// </summary>
      public LO PersonsTelephoneNumbers { get { return m_PersonsTelephoneNumbers ; } }

      public void Set_PersonsTelephoneNumbers(string value)
      {
         m_PersonsTelephoneNumbers.Empty() ;
         m_PersonsTelephoneNumbers.Count = 1 ;
         m_PersonsTelephoneNumbers[0] = value ;
      }

      public string GetFirst_PersonsTelephoneNumbers(string defaultValue)
      {
         if (m_PersonsTelephoneNumbers.Count == 0)
            return defaultValue ;

         return m_PersonsTelephoneNumbers[0] ;
      }

      public string GetFirst_PersonsTelephoneNumbers()
      {
         if (m_PersonsTelephoneNumbers.Count == 0)
            throw new ApplicationException("PersonsTelephoneNumbers is empty") ;

         return m_PersonsTelephoneNumbers[0] ;
      }
      
      
      
      
      /// <summary>
      /// Follows the same pattern, backed by the element created with tag 0x00080080 in Create.
      /// </summary>
      public LO InstitutionName { get { return m_InstitutionName ; } }

      public void Set_InstitutionName(string value)
      {
         m_InstitutionName.Empty() ;
         m_InstitutionName.Count = 1 ;
         m_InstitutionName[0] = value ;
      }

      public string GetFirst_InstitutionName(string defaultValue)
      {
         if (m_InstitutionName.Count == 0)
            return defaultValue ;

         return m_InstitutionName[0] ;
      }

      public string GetFirst_InstitutionName()
      {
         if (m_InstitutionName.Count == 0)
            throw new ApplicationException("InstitutionName is empty") ;

         return m_InstitutionName[0] ;
      }
      
      
      
      
      public ST InstitutionAddress { get { return m_InstitutionAddress ; } }

      public void Set_InstitutionAddress(string value)
      {
         m_InstitutionAddress.Empty() ;
         m_InstitutionAddress.Count = 1 ;
         m_InstitutionAddress[0] = value ;
      }

      public string GetFirst_InstitutionAddress(string defaultValue)
      {
         if (m_InstitutionAddress.Count == 0)
            return defaultValue ;

         return m_InstitutionAddress[0] ;
      }

      public string GetFirst_InstitutionAddress()
      {
         if (m_InstitutionAddress.Count == 0)
            throw new ApplicationException("InstitutionAddress is empty") ;

         return m_InstitutionAddress[0] ;
      }
      
      
      
      public InstitutionCodeSequence.Collection InstitutionCodeSequence { get { return m_InstitutionCodeSequence ; } }

      /// <summary>
      /// Same get-or-create behaviour as GetAppend_PersonIdentificationCodeSequence: at most one
      /// item is added, and only to an empty collection.
      /// </summary>
      public InstitutionCodeSequence.Item GetAppend_InstitutionCodeSequence()
      {
         if (m_InstitutionCodeSequence.Count == 0)
            m_InstitutionCodeSequence.Append() ;
         
         return m_InstitutionCodeSequence[0] ;
      }

      public InstitutionCodeSequence.Item GetFirst_InstitutionCodeSequence()
      {
         if (m_InstitutionCodeSequence.Count == 0)
            throw new ApplicationException("InstitutionCodeSequence is empty") ;
         
         return m_InstitutionCodeSequence[0] ;
      }

      public InstitutionCodeSequence.Item GetFirst_InstitutionCodeSequence(InstitutionCodeSequence.Item defaultValue)
      {
         if (m_InstitutionCodeSequence.Count == 0)
            return defaultValue ;
         
         return m_InstitutionCodeSequence[0] ;
      }
      
      
      
      /// <summary>
      /// Calling Create here is what makes every member non-null before any accessor, Read or
      /// DoWrite runs.
      /// </summary>
      public Item()
      {
         Create() ;
      }
      
      /// <summary>
      /// Builds every member fresh, so each Item owns its own elements and collections. All four
      /// single-value elements start as Mandatories.Optional, which DoWrite writes only when they hold a
      /// value.
      /// </summary>
      private void Create()
      {
         m_PersonIdentificationCodeSequence = new PersonIdentificationCodeSequence.Collection() ;
         m_PersonsAddress = new ST(new DicomTag(0x00401102)) ;
         m_PersonsAddress.Mandatory = Mandatories.Optional ;
         m_PersonsTelephoneNumbers = new LO(new DicomTag(0x00401103)) ;
         m_PersonsTelephoneNumbers.Mandatory = Mandatories.Optional ;
         m_InstitutionName = new LO(new DicomTag(0x00080080)) ;
         m_InstitutionName.Mandatory = Mandatories.Optional ;
         m_InstitutionAddress = new ST(new DicomTag(0x00080081)) ;
         m_InstitutionAddress.Mandatory = Mandatories.Optional ;
         m_InstitutionCodeSequence = new InstitutionCodeSequence.Collection() ;
      }
      
      /// <summary>
      /// AddItem creates the Sequence for this item inside the SQ, and DoWrite fills it; each call
      /// adds another item, so writing the same Item twice yields two items.
      /// </summary>
      public void Write(SQ outputSq)
      {
         Sequence outputMsg = outputSq.AddItem() ;
         DoWrite(outputMsg) ;
      }

      public string Dump(string margin)
      {
         return "Unimplemented" ;
      }
      
      /// <summary>
      /// Overwrites all six members of the target with the results of their own Copy calls and
      /// returns the target for chaining; the target's previous members are dropped.
      /// </summary>
      public Item CopyTo(Item to)
      { 
         to.m_PersonIdentificationCodeSequence = m_PersonIdentificationCodeSequence.Copy() ;
         // The element Copy result is cast back to the field's concrete type, ST or LO.
         to.m_PersonsAddress = (ST)m_PersonsAddress.Copy() ;
         to.m_PersonsTelephoneNumbers = (LO)m_PersonsTelephoneNumbers.Copy() ;
         to.m_InstitutionName = (LO)m_InstitutionName.Copy() ;
         to.m_InstitutionAddress = (ST)m_InstitutionAddress.Copy() ;
         to.m_InstitutionCodeSequence = m_InstitutionCodeSequence.Copy() ;
         return to ;
      }
      
      /// <summary>
      /// Returns object, so callers cast; Collection.CopyTo stores the result in its untyped
      /// ArrayList.
      /// </summary>
      public object Copy()
      {
         return CopyTo(new Item()) ;
      }

      /// <summary>
      /// Write rule for each member: Mandatories.DontSend is never written, Mandatories.ReqEmpty is always
      /// written even when empty, and any other state is written only when it holds at least one
      /// value or item. The two collections default to Mandatories.Unspecified, so an empty one adds no
      /// sequence element.
      /// </summary>
      public void DoWrite(Sequence outputMsg)
      {
         // For example, a collection left at Mandatories.Unspecified with zero items is skipped,
         // while the same collection with one item is written as its own SQ.
         if (PersonIdentificationCodeSequence.Mandatory != Mandatories.DontSend)
            if (PersonIdentificationCodeSequence.Mandatory == Mandatories.ReqEmpty || PersonIdentificationCodeSequence.Count > 0)
               PersonIdentificationCodeSequence.Write(outputMsg) ;

         if (m_PersonsAddress.Mandatory != Mandatories.DontSend)
            if (m_PersonsAddress.Mandatory == Mandatories.ReqEmpty || m_PersonsAddress.Count > 0)
               outputMsg.Add(m_PersonsAddress) ;

         if (m_PersonsTelephoneNumbers.Mandatory != Mandatories.DontSend)
            if (m_PersonsTelephoneNumbers.Mandatory == Mandatories.ReqEmpty || m_PersonsTelephoneNumbers.Count > 0)
               outputMsg.Add(m_PersonsTelephoneNumbers) ;

         if (m_InstitutionName.Mandatory != Mandatories.DontSend)
            if (m_InstitutionName.Mandatory == Mandatories.ReqEmpty || m_InstitutionName.Count > 0)
               outputMsg.Add(m_InstitutionName) ;

         if (m_InstitutionAddress.Mandatory != Mandatories.DontSend)
            if (m_InstitutionAddress.Mandatory == Mandatories.ReqEmpty || m_InstitutionAddress.Count > 0)
               outputMsg.Add(m_InstitutionAddress) ;

         if (InstitutionCodeSequence.Mandatory != Mandatories.DontSend)
            if (InstitutionCodeSequence.Mandatory == Mandatories.ReqEmpty || InstitutionCodeSequence.Count > 0)
               InstitutionCodeSequence.Write(outputMsg) ;
      }

      /// <summary>
      /// Handles elements 0x1101 to 0x1103 of group 0x0040; any other element in the group is
      /// ignored.
      /// </summary>
      private void ReadGroup0040(Group group)
      {
         foreach (DataElementBase de in group)
         {
            switch (de.Tag.Element)
            {
               case 0x1101 :   // PersonIdentificationCodeSequence
                  // A non-SQ element carrying this element number is skipped, leaving the
                  // collection unchanged; an SQ adds its items after any items already held.
                  if (de is SQ)
                     m_PersonIdentificationCodeSequence.Read((SQ)de) ;
                  break ;

               case 0x1102 :   // PersonsAddress
                  // The accepted-type list and the field passed by ref let SetDataElement replace
                  // the field itself with the element that was read.
                  Type[] personsAddress = {
                                             typeof(ST)
                                          } ;
                  SetDataElement(ref m_PersonsAddress, de, personsAddress) ;
                  break ;

               case 0x1103 :   // PersonsTelephoneNumbers
                  Type[] personsTelephoneNumbers = {
                                                      typeof(LO)
                                                   } ;
                  SetDataElement(ref m_PersonsTelephoneNumbers, de, personsTelephoneNumbers) ;
                  break ;
            }
         }
      }

      /// <summary>
      /// Handles elements 0x0080 to 0x0082 of group 0x0008; other elements are ignored.
      /// </summary>
      private void ReadGroup0008(Group group)
      {
         foreach (DataElementBase de in group)
         {
            switch (de.Tag.Element)
            {
               case 0x0080 :   // InstitutionName
                  Type[] institutionName = {
                                             typeof(LO)
                                          } ;
                  SetDataElement(ref m_InstitutionName, de, institutionName) ;
                  break ;

               case 0x0081 :   // InstitutionAddress
                  Type[] institutionAddress = {
                                             typeof(ST)
                                          } ;
                  SetDataElement(ref m_InstitutionAddress, de, institutionAddress) ;
                  break ;

               case 0x0082 :   // InstitutionCodeSequence
                  if (de is SQ)
                     m_InstitutionCodeSequence.Read((SQ)de) ;
                  break ;
            }
         }
      }
      
      /// <summary>
      /// Groups other than 0x0008 and 0x0040 are ignored, and members absent from the input keep
      /// their current values.
      /// </summary>
      public void Read(Sequence inputMsg)
      {
         foreach (Group group in inputMsg)
            switch (group.GroupNumber)
            {
               case 0x0008 :   // SequenceGroup = 0x0008
                  ReadGroup0008(group) ;
                  break ;

               case 0x0040 :   // SequenceGroup = 0x0040
                  ReadGroup0040(group) ;
                  break ;
            }
      }
      
      /// <summary>
      /// Recurses through both nested collections, which validate each of their items, and checks
      /// the value count of each single-valued element.
      /// </summary>
      public void Validate()
      {
         m_PersonIdentificationCodeSequence.Validate() ;
         m_PersonsAddress.ValidateCount() ;
         m_PersonsTelephoneNumbers.ValidateCount() ;
         m_InstitutionName.ValidateCount() ;
         m_InstitutionAddress.ValidateCount() ;
         m_InstitutionCodeSequence.Validate() ;
      }
   }

   /// <summary>
   /// An ordered list of Items that is written as one SQ element; Mandatory starts as
   /// Mandatories.Unspecified and is read by the owning item's DoWrite.
   /// </summary>
   public class Collection 
   {
      private ArrayList m_Items = new ArrayList() ;
      public Collection()
      {
      }
      
      /// <summary>
      /// Both get and set reject indexes outside 0 to Count - 1 with ArgumentOutOfRangeException,
      /// so the setter can only replace existing items; use Append to grow the list.
      /// </summary>
      public Item this [int index]
      {
         get
         {
            if (index < 0 || index >= m_Items.Count)
            {
               string msg = string.Format("Sequence ContentCreatorsIdentificationCodeSequence element #{0} does not exist", index.ToString()) ;
               throw new ArgumentOutOfRangeException("index", index, msg) ;
            }
            return (Item)m_Items[index] ;
         }
         set
         {
            if (index < 0 || index >= m_Items.Count)
            {
               string msg = string.Format("Sequence ContentCreatorsIdentificationCodeSequence element #{0} does not exist", index.ToString()) ;
               throw new ArgumentOutOfRangeException("index", index, msg) ;
            }
            m_Items[index] = value ;
         }
      }      
      public Mandatories Mandatory
      {
         get
         {
            return m_Mandatory ;
         }
         set
         {
            m_Mandatory = value ;
         }
      }
      private Mandatories m_Mandatory = Mandatories.Unspecified ;

      /// <summary>
      /// Creates a fresh, empty Item, appends it at the end, and returns it so the caller can fill
      /// it in.
      /// </summary>
      public Item Append()
      {
         Item item = new Item() ;
         return Append(item) ;
      }

      /// <summary>
      /// Stores the given instance itself, so later changes made through the caller's reference
      /// show up in this collection.
      /// </summary>
      public Item Append(Item value)
      {
         m_Items.Add(value) ;
         return value ;
      }

      public int Count
      {
         get
         {
            return m_Items.Count ;
         }
      }
      /// <summary>
      /// Writes a header line, then for each item an index line followed by that item's Dump at a
      /// deeper margin.
      /// </summary>
      public string Dump(string margin)
      {
         string outputString ;
         try
         {
            StringBuilder buffer = new StringBuilder() ;
            buffer.Append(margin + "ContentCreatorsIdentificationCodeSequence\r\n") ;
            int i = 0 ;
            foreach (Item item in m_Items)
            {
               buffer.Append(margin + "  Item " + i.ToString() + "\r\n") ;
               i ++ ;
               buffer.Append(margin + "  " + item.Dump(margin + "    ")) ;
            }
            outputString = buffer.ToString() ;
         }
         catch (Exception x)
         {
            if (LogInfo.Subsystem.CheckLevel(Logger.LogLevel.Error))
               Logger.LogMsg.Error(LogInfo.Subsystem, x) ;
            outputString = "*** Dump Error ***" ;
         }
         return outputString ;
      }
      public void Validate()
      {
         // The item count is read once, before the loop, and each item is fetched through the
         // range-checked indexer.
         for (int index = m_Items.Count, i = 0 ; i < index ; i ++)
            this[i].Validate() ;
      }

      /// <summary>
      /// Appends one new Item per Sequence in the SQ without clearing first, so reading twice into
      /// the same collection duplicates its items.
      /// </summary>
      public void Read(SQ inputSq)
      {
         foreach (Sequence sequence in inputSq)
         {
            Item item = new Item() ;
            item.Read(sequence) ;
            m_Items.Add(item) ;
         }
      }

      public void Write(SQ outputSq)
      {
         foreach (Item item in m_Items)
            item.Write(outputSq) ;        
      }

      /// <summary>
      /// Always adds an SQ, even with zero items; DoWrite in Item is what skips an empty collection
      /// that is not Mandatories.ReqEmpty.
      /// </summary>
      public void Write(Sequence outputMsg)
      {
         SQ outputSq = new SQ(new DicomTag(0x00700086)) ;
         Write(outputSq) ;
         outputMsg.Add(outputSq) ;
      }
      /// <summary>
      /// Appends each item's Copy result after any items the target already holds; Mandatory is
      /// left as it is on the target.
      /// </summary>
      public Collection CopyTo(Collection to)
      { 
         foreach (Item item in m_Items)
            to.m_Items.Add(item.Copy()) ;
         return to ;
      }
      
      /// <summary>
      /// Starts from a new Collection, so the returned copy has Mandatory set to
      /// Mandatories.Unspecified whatever this collection's setting.
      /// </summary>
      public Collection Copy()
      {
         return CopyTo(new Collection()) ;
      }

      public void Clear()
      {
         m_Items.Clear() ;
      }

      /// <summary>
      /// Together with MoveNext and Current this lets foreach walk the items by pattern, although
      /// Collection implements no enumerable interface.
      /// </summary>
      public Enumerator GetEnumerator()
      {
         return new Enumerator(this) ;
      }

      /// <summary>
      /// Reads items through the collection's indexer on each access rather than through a
      /// snapshot.
      /// </summary>
      public class Enumerator
      {
         public Enumerator(Collection collection)
         {
            m_Collection = collection ;
            // Starts before the first item, so MoveNext must be called before Current; reading
            // Current at index -1 throws through the indexer's range check.
            nIndex = -1 ;
         }
         public bool MoveNext()
         {
            // Increments first, then compares: with 2 items, calls return true, true, false for
            // indexes 0, 1, 2.
            nIndex ++ ;
            return nIndex < m_Collection.Count ;
         }
         public Item Current
         {
            get { return m_Collection[nIndex] ; }
         }

         private int nIndex ;

         private Collection m_Collection ;
      }
   }
}
