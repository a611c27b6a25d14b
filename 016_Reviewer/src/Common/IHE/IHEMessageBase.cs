/*
 * Base for IHE message classes: it keeps the host, port and calling and called AE titles given to
 * its constructor, an abort flag that Abort sets, and message ids drawn from one counter shared by
 * every instance. Subclasses call GetMessageId for a new id and may override Dispose(bool), which
 * Dispose calls.
 */
using System;
using System.Net.Sockets;

using LorbeRio.Common.Lib.DicomStreams;

namespace Reviewer.Common.IHE
{
    public class IHEMessageBase : IDisposable
    {
        #region private data members
        protected ushort m_MessageId;
        protected string m_Host;
        protected ushort m_Port;

        protected string m_CallingAeTitle;
        protected string m_CalledAeTitle;
        protected bool m_AbortFlag;
        private DateTime m_Year2000 = new DateTime(2000, 1, 1, 0, 0, 0);
        #endregion

        #region public methods
        protected IHEMessageBase(string host, ushort port, string callingAeTitle, string calledAeTitle)
        {
            this.m_Host = host;
            this.m_Port = port;
            this.m_CallingAeTitle = callingAeTitle;
            this.m_CalledAeTitle = calledAeTitle;
        }

        public void Dispose()
        {
            // Calls Dispose(true), so an override releases its managed resources.
            Dispose(true);
        }

        protected virtual void Dispose( bool disposing )
        {

        }

        public virtual void Abort()
        {
            this.m_AbortFlag = true;
        }
        #endregion

        /// <summary>
        /// Ids run from 1 to 4096 and then wrap: after 4096 is handed out the counter holds 4097,
        /// so the next call resets it and gets 1. The lock is on the type, so all instances draw
        /// from the same sequence.
        /// </summary>
        protected void GetMessageId()
        {
            // Guarantee thread safety
            lock(typeof(IHEMessageBase))
            {
                if (s_NextMessageId > 4096)
                    s_NextMessageId = 1;
                m_MessageId = s_NextMessageId;
                s_NextMessageId++;
            }
        }

        /// <summary>
        /// Whole seconds since local midnight at the start of 2000, measured with the local clock;
        /// the cast drops the fraction.
        /// </summary>
        protected uint SecondsSinceEndofMillenium()
        {
            return (uint)(DateTime.Now - this.m_Year2000).TotalSeconds;
        }

        #region private data members
        static private ushort s_NextMessageId = 1;
        #endregion
    }
}
