/*
 * An ApplicationException carrying just a message, so callers can catch this case by its type.
 */
using System;

namespace LorbeRio.Common.Lib.Exceptions
{
   public class OutOfDataException : ApplicationException
   {
      public OutOfDataException(string msg) :
         base(msg)
      {
      }
   }
}
