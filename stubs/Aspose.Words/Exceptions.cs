// Stand-in for Aspose.Words' load exceptions, which the callers catch.
using System;

namespace Aspose.Words
{
    public class UnsupportedFileFormatException : Exception
    {
        public UnsupportedFileFormatException(string message) : base(message) { }
    }

    public class FileCorruptedException : Exception
    {
        public FileCorruptedException(string message) : base(message) { }
    }

    public class IncorrectPasswordException : Exception
    {
        public IncorrectPasswordException(string message) : base(message) { }
    }
}
