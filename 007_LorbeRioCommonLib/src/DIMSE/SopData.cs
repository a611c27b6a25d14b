/*
 * Stores one object per SOP class string in a Hashtable. Reading a missing key gives null.
 * Assigning removes any old entry before adding, so writing an existing key replaces it instead of
 * making Hashtable.Add throw.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace LorbeRio.Common.Lib.DIMSE
{
   public class SopData
   {
      private Hashtable m_SopData = new Hashtable();

      public object this[string sopClass]
      {
         get
         {
            object val = null;
            if (m_SopData.Contains(sopClass))
            {
               val = m_SopData[sopClass];
            }
            return val;
         }
         set
         {
            m_SopData.Remove(sopClass);
            m_SopData.Add(sopClass, value);
         }
      }
   }
}
