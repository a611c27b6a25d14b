// Stand-in for the disc label designer program that renders label files (.std) to bitmaps: that
// program is Windows software that cannot be had here, so it is never found installed, and the
// Duet export fails with the "labeling software not installed" error before anything is rendered.
using System;

namespace Reviewer.Labeling
{
    public class Stcd
    {
        public Stcd(string varCode)
        {
            ApplicationEXE = string.Empty;
        }

        public string ApplicationEXE { get; private set; }

        public bool Installed { get { return false; } }

        /// <summary>1 when the installed program is a trial version.</summary>
        public int TrialVersion { get { return 0; } }

        /// <summary>1 when the trial has expired.</summary>
        public int TrialExpired { get { return 0; } }

        public void PrintFileToBMP(string labelFile, string mergeFile, string printerName, string bmpFile)
        {
            throw new InvalidOperationException("The disc label software is not installed");
        }
    }
}
