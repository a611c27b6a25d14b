using System;
using System.IO;

namespace Reviewer.Common.Devices
{
    /// <summary>
    /// A share of this machine that a disc publisher's service keeps (\\machine\share). Where no
    /// UNC paths exist (Mono on Linux), the environment variable REVIEWER_SHARES names the folder
    /// that holds this machine's shared folders, each under its share name.
    /// </summary>
    public static class LocalShare
    {
        public static string GetPath(string share)
        {
            string shares = Environment.GetEnvironmentVariable("REVIEWER_SHARES");
            return string.IsNullOrEmpty(shares) ? @"\\" + Environment.MachineName + @"\" + share : Path.Combine(shares, share);
        }
    }
}
