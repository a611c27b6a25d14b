using System;
using System.Threading;
using System.Net;
using LorbeRio.Logger;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.Configuration;
using LorbeRio.Common.Lib.SOP;
using LorbeRio.Common.Lib.Sockets;
namespace LorbeRio.Common.DCommon
{
    /// <summary>
    /// LorbeRio common functionality
    /// </summary>
    public class Local
    {
        /// <summary>
        /// Unique number assigned to LorbeRio
        /// </summary>
        private const string ImplementationClass = "2.4.6.8";
        private const string ImplementationVersion = "LorbeRio ver 1";
        /// <summary>
        /// Main SocketManager object
        /// </summary>
        private SocketManager m_SocketManager = new SocketManager();
        /// <summary>
        /// Object that holds supported SOP classes and Transfer Syntaxes
        /// </summary>
        private SOPLoader m_SOPLoader = new SOPLoader(); 
        /// <summary>
        /// Constructor
        /// </summary>
        public Local() 
        {
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~Local()
        {
            Close();
        }
        /// <summary>
        /// Opens the listening port.
        /// </summary>
        private void LoadPorts()
        {
            var ports = Global.ConfigurationManager.Ports;

            // With no ports configured, the socket manager is left unopened.
            if(ports.Count == 0)
            {
                if(LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
                    LogMsg.Warn(LogInfo.Subsystem, "No socket ports configured");
                return;
            }

            m_SocketManager.Open(ImplementationClass, ImplementationVersion);

            foreach(PortItem port in ports)
            {
                // Port numbers are logged in hex, e.g. port 104 appears as 0x68.
                if(LogInfo.Subsystem.CheckLevel(LogLevel.Info))
                    LogMsg.Info(LogInfo.Subsystem, "Opening socket listening port 0x{0}", port.PortNumber.ToString("X"));
				
                // Each port has its own try block, so a malformed address or failed listen is
                // logged and the remaining ports still open.
                try
                {
                    SocketConfiguration config = new SocketConfiguration { IPAddress = IPAddress.Parse(port.IPAddress.Trim()), Port = port.PortNumber, TlsConfig = new TlsConfiguration { UseTls = port.UseTls } };
                    m_SocketManager.AddListeningPort(config);
                }
                catch(Exception ex)
                {
                    if(LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                        LogMsg.Error(LogInfo.Subsystem, 
                            string.Format("Error opening socket listening port 0x{0}. Reason \"{1}\"", port.PortNumber.ToString("X"), ex.Message));
                }
            }
        }

        /// <summary>
        /// Load driver files, start worker thread and open ports
        /// </summary>
        /// <param name="appName">Name of application</param>
        /// <param name="configurationDir">Full path to configuration directory</param>
        /// <param name="readOnlyConfigurationFiles">True if configuration file are readonly. False if they are read-write</param>
        public bool Open(string appName, string configurationDir, bool readOnlyConfigurationFiles)
        {
            // Any exception from Global.Start makes Open return false, and the initialization
            // thread is not started.
            try
            {
                Global.Start(appName, configurationDir, readOnlyConfigurationFiles);
            }
            catch
            {
                return false;
            }

            // Open returns true before supported types load or ports open; failures in that thread
            // are only logged.
            Thread initThread = new Thread(InitializeFcn);
            initThread.Name = "Local.initThread";
            initThread.Start();

            return true;
        }

        /// <summary>
        /// Main funciton of initiazlie thread
        /// </summary>
        private void InitializeFcn()
        {
            try
            {
                // Supported SOP classes and transfer syntaxes load before any port opens; if
                // loading throws, no port is opened.
                m_SOPLoader.Open();
                LoadPorts();
            }
            catch(Exception ex)
            {
                if(LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                    LogMsg.Error(LogInfo.Subsystem, string.Format("Local initialization error. Reason \"{0}\"", ex.Message)); 
            }
        }
        /// <summary>
        /// Cleanup
        /// </summary>
        public void Close()
        {
            // Fields are nulled after closing, so a second Close, such as from the finalizer, does
            // nothing.
            if(m_SocketManager != null)
            {
                m_SocketManager.Close();
                m_SocketManager = null;
            } 

            if(m_SOPLoader != null)
            {
                m_SOPLoader.Close();
                m_SOPLoader = null;
            }
        }

    }
}
