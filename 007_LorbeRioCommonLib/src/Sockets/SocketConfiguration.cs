/*
 * Holds the IP address, port and TLS settings used for a socket.
 */
using System.Net;

namespace LorbeRio.Common.Lib.Sockets
{
    public class SocketConfiguration
    {
        public IPAddress IPAddress { get; set; }
        public int Port { get; set; }
        public TlsConfiguration TlsConfig {get; set;}
    }
}
