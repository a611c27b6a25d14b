/*
 * Opens an outgoing TCP connection and passes the connected socket to the base class. Both the IP
 * address and host name entry points build a SocketConfiguration and go through Open, which
 * connects before calling base.Open.
 */
using System;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;

namespace LorbeRio.Common.Lib.Sockets
{
    public class SocketUser : SocketCommon
    {
        public void OpenByIPAddress(string ipAddress, UInt16 port)
        {
            SocketConfiguration sc = new SocketConfiguration();

            sc.IPAddress = IPAddress.Parse(ipAddress);
            sc.Port = port;

            this.Open(sc);
        }

        public void OpenByHostName(string hostName, UInt16 port)
        {
            System.Net.IPHostEntry ipe;
            ipe = Dns.GetHostEntry(hostName);

            // Guards against DNS returning no addresses.
            if (ipe.AddressList.Length <= 0)
            {
                throw (new System.ApplicationException(string.Format("DNS Lookup of host '{0}' failed", hostName)));
            }

            SocketConfiguration sc = new SocketConfiguration();
            // Only the first resolved address is tried; the others are ignored.
            sc.IPAddress = ipe.AddressList[0];
            sc.Port = port;

            this.Open(sc);
        }

        public void Open(SocketConfiguration socketConfig)
        {
            // The socket's address family comes from the target address, so IPv4 and IPv6 targets
            // both work.
            Socket l_socket = new Socket(socketConfig.IPAddress.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
            IPEndPoint here = new IPEndPoint(socketConfig.IPAddress, socketConfig.Port);

            // Connect blocks and throws on failure, so base.Open only ever receives a connected
            // socket.
            l_socket.Connect(here);
            base.Open(l_socket, socketConfig, false);
        }

    }
}
