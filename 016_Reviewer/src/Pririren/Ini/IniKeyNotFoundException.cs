using System;

namespace Pririren.Ini
{
    /// <summary>
    /// Thrown by IniFile.Read when a key is missing or its value is empty.
    /// </summary>
    public class IniKeyNotFoundException : Exception
    {
        public IniKeyNotFoundException()
        {
        }

        public IniKeyNotFoundException(string message)
            : base(message)
        {
        }
    }
}
