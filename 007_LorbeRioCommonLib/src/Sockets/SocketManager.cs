/*
 * Keeps socket listeners that share one implementation class and version string. Open stores the
 * strings, and each AddListeningPort call opens a new listener with them and keeps it. Close or
 * the finalizer then closes every kept listener.
 */
using System.Collections.Generic;
using System.Net.Sockets;

namespace LorbeRio.Common.Lib.Sockets
{
	public class SocketManager
	{
		#region	fields and properties

		IList<SocketListener>	m_SocketListeners;
		string								m_ImplementationClass;
		string								m_ImplementationVersion;

		#endregion

		public SocketManager() 
		{
			m_SocketListeners = new List<SocketListener>();
		}
		~SocketManager()
		{
			Close();
		}

		public void Open ( string implementationClass, string implementationVersion )
		{
			m_ImplementationClass = implementationClass;
			m_ImplementationVersion = implementationVersion;
		}

		/// <summary>
		/// Call this after Open, or the listener receives null class and version strings, since
		/// those fields start out null.
		/// </summary>
		public void AddListeningPort ( SocketConfiguration	socketConfig )
		{
			SocketListener listener = new SocketListener();
			listener.Open ( socketConfig, m_ImplementationClass, m_ImplementationVersion );
			m_SocketListeners.Add( listener );
		}

		public void Close()
		{
			if ( m_SocketListeners != null )
			{
				foreach ( SocketListener listener in m_SocketListeners )
				{
					listener.Close();
				}
				m_SocketListeners = null;
			}
		}
	}
}
