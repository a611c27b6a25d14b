/*
 * Builds file names meant not to clash, from the local time, process id, managed thread id and a
 * random number, optionally checked against one directory.
 */
using System;
using System.IO;

namespace Reviewer.Common.Utility
{
    public class FileUtility
    {
        private static readonly Random random = new Random();
        private static readonly object randomLock = new object();

        public static string GenerateUniqueFileName()
        {
            int number;
            // System.Random is not thread-safe, so the shared generator is used only under the
            // lock.
            lock (randomLock)
            {
                number = random.Next();
            }
            // The hh format is a 12-hour clock with no AM/PM marker, so the time part repeats
            // twice a day; the other three parts keep names apart.
            return String.Format("{0}_{1}_{2}_{3}",
                DateTime.Now.ToString("MMddyyhhmmss"),
                System.Diagnostics.Process.GetCurrentProcess().Id,
                System.Threading.Thread.CurrentThread.ManagedThreadId,
                number);
        }

        /// <summary>
        /// Throws DirectoryNotFoundException for a missing directory and returns a bare name, not a
        /// path, generating again whenever that name already exists there.
        /// </summary>
        public static string GenerateUniqueFileName(string directory)
        {
            if (!Directory.Exists(directory))
            {
                throw new DirectoryNotFoundException(directory);
            }

            string uniqueFileName = GenerateUniqueFileName();
            if (File.Exists(Path.Combine(directory, uniqueFileName)))
            {
                uniqueFileName = GenerateUniqueFileName(directory);
            }
            return uniqueFileName;
        }
    }
}
