/*
 * Declares nested helper types and delegate signatures for MainForm, plus a comparer that sorts
 * toolstrip configurations into on-screen reading order.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Net.NetworkInformation;

using LorbeRio.Common.Lib;
using LorbeRio.Common.Media;
using LorbeRio.Display;
using LorbeRio.Common.SCU;
using LorbeRio.Display.LUT;

 
using Reviewer.Common;
using Reviewer.Common.Activation;
using Reviewer.Common.IOD;
using Reviewer.Common.Utility;
using Reviewer.Common.Diagnostics;

using Reviewer.Properties;
using Reviewer.Configuration;
using Reviewer.Configuration.Application;
using Reviewer.Configuration.User;
using Reviewer.Queue;

using Reviewer.Controls;
using Reviewer.Localization;




using System.ServiceProcess;
using System.Security.Principal;


using System.Drawing.Imaging;

namespace Reviewer
{
    public partial class MainForm : ReviewerForm
    {

        /// <summary>
        /// Wraps a single preset LUT index in an object whose index is set once in the constructor
        /// and read only through the property.
        /// </summary>
        private class PresetLutDescriptor
        {
            private int _Index;
            public int Index { get { return _Index; } }

            public PresetLutDescriptor(int index)
            {
                _Index = index;
            }
        }

        static MainForm()
        {
        }

        /// <summary>
        /// Signature for passing a study container and its VOI LUT presets.
        /// </summary>
        protected delegate void LutPresetsChangedDelegate(StudyContainer caller, LUTModifierVOI[] voiLutPresets);

        private delegate void SplashFormLoadDelegate();

        /// <summary>
        /// Takes a progress value and a text description for a splash form update.
        /// </summary>
        private delegate void SplashFormUpdateDelegate(int progress, string description);

        /// <summary>
        /// Takes the WADO retriever and the study it found.
        /// </summary>
        private delegate void WadoFindCompleteDelegate(Queue.WadoRetriever retriever, ReviewerStudy study);
    }

    /// <summary>
    /// Orders toolstrip configurations row by row: top to bottom first, then left to right within a
    /// row.
    /// </summary>
    public class ToolstripLocationComparer : IComparer<ReviewerToolstripConfiguration>
    {
        /// <summary>
        /// Compares Y first and looks at X only when Y is equal. For example, (10,5) against (3,5)
        /// ties on Y, and 10 &gt; 3 gives 1, so (3,5) sorts first. Identical locations give 0. Both
        /// arguments are dereferenced without a null check.
        /// </summary>
        public int Compare(ReviewerToolstripConfiguration x, ReviewerToolstripConfiguration y)
        {
            if (x.Location.Y < y.Location.Y)
            {
                return -1;
            }
            else if (x.Location.Y > y.Location.Y)
            {
                return 1;
            }
            else if (x.Location.Y == y.Location.Y)
            {
                    if (x.Location.X < y.Location.X)
                    {
                            return -1;
                    }
                    else if (x.Location.X > y.Location.X)
                    {
                            return 1;
                    }
                    else
                    {
                            return 0;
                    }
                
                
            }
            return 0;
        }
    }
}
