/*
 * Plain exception type that carries an optional message and adds nothing beyond its two
 * constructors.
 */
using System;

namespace Reviewer.Common.Conversion
{
    public class InvalidFileFormatException : Exception
    {
        public InvalidFileFormatException()
        {

        }

        public InvalidFileFormatException(string message)
            : base(message)
        {

        }
    }
}
