/*
 * Base for SCU clients that negotiate an association through a PDUUser. The constructor validates
 * and stores the host, port, TLS settings and both AE titles; a subclass then calls Connect with
 * the abstract syntaxes and optional SCU/SCP roles to propose. Connect builds a fresh PDUUser,
 * registers those proposals and resolves the host, trying each address until one association is
 * accepted. Disconnect, Dispose and the finalizer release that PDUUser, while Abort cancels it
 * from outside and raises m_StopFlag for subclass loops to check.
 */
using System;
using System.Collections.Generic;
using System.Net;

using LorbeRio.Common.Lib.PDU;
using LorbeRio.Common.Lib.Sockets;

namespace LorbeRio.Common.SCU.Common
{
/// <summary>
/// Base class for SCU Example
/// </summary>
public abstract class SCUBase : IDisposable
{
    /// <summary>
    /// Null until Connect runs and again after Disconnect; subclasses use it to exchange data once
    /// the association is up.
    /// </summary>
    public PDUUser PDUUser
    {
        get;
        protected set;
    }

    /// <summary>
    /// Set only by Abort and never cleared here, so a subclass that reuses an instance must reset
    /// it itself.
    /// </summary>
    protected bool m_StopFlag;     // External flag indicates transfer process must stop

    protected class ASInfo
    {
        public ASInfo(string abstractSyntax, string transferSyntax)
        {
            AbstractSyntaxUID = abstractSyntax;
            TransferSyntax = transferSyntax;
        }
        public string AbstractSyntaxUID;
        public string TransferSyntax;
    };

    protected struct ScuScpRoleInfo
    {
        public string SopClass;
        public ScuScpRoleFlags RoleFlags;
    };

    /// <summary>
    /// Returns the list size as is; a null list throws.
    /// </summary>
    protected int AbstractSyntaxCount(List<ASInfo> infos)
    {
        return infos.Count;
    }

    #region Properties
    /// <summary>
    /// Read only inside Connect, where it is copied to the new PDUUser, so a change after
    /// connecting does not affect the open association.
    /// </summary>
    public uint MaxPduLength
    {
        get
        {
            return m_MaxPduLength;
        }
        set
        {
            m_MaxPduLength = value;
        }
    }

    public string CalledAPTitle
    {
        get
        {
            return m_CalledAPTitle;
        }
        set
        {
            m_CalledAPTitle = value;
        }
    }

    public string CallingAPTitle
    {
        get
        {
            return m_CallingAPTitle;
        }
        set
        {
            m_CallingAPTitle = value;
        }
    }

    public String Host
    {
        get;
        set;
    }

    public ushort Port
    {
        get;
        set;
    }

    public TlsConfiguration TlsConfig
    {
        get;
        set;
    }
    #endregion

    /// <summary>
    /// SCUBase constructor
    /// </summary>
    /// <param name="host"></param>
    /// <param name="port"></param>
    /// <param name="tlsConfig"></param>
    /// <param name="callingAeTitle"></param>
    /// <param name="calledAeTitle"></param>
    public SCUBase(string host, ushort port, TlsConfiguration tlsConfig, string callingAeTitle, string calledAeTitle)
    {
        // Empty host, empty AE titles and a null TLS configuration are refused at construction,
        // but an empty port of 0 is accepted.
        if (string.IsNullOrEmpty(host))
        {
            throw new ArgumentException("host");
        }
        if (tlsConfig == null)
        {
            throw new ArgumentNullException("socketConfig");
        }
        if (string.IsNullOrEmpty(callingAeTitle))
        {
            throw new ArgumentException("callingAeTitle");
        }
        if (string.IsNullOrEmpty(calledAeTitle))
        {
            throw new ArgumentException("calledAeTitle");
        }

        this.Host = host;
        this.Port = port;
        this.TlsConfig = tlsConfig;
        m_CallingAPTitle = callingAeTitle;
        m_CalledAPTitle = calledAeTitle;
    }

    /// <summary>
    /// Finalize the current instance of SCUBase
    /// </summary>
    ~SCUBase()
    {
        Dispose(false);
    }

    /// <summary>
    /// Dispose IDispose implementation, calls Disposer for garbage collection 
    /// </summary>
    public void Dispose()
    {
        Dispose(true);
    }

    /// <summary>
    /// Dispose method is virtual and is designated to be overwritten. 
    /// </summary>
    /// <param name="isManaged"></param>
    protected virtual void Dispose(bool isManaged)
    {
        // Only the explicit Dispose path suppresses finalization; the finalizer path passes false
        // and still calls Disconnect.
        if (isManaged)
        {
            GC.SuppressFinalize(this);
        }

        Disconnect();
    }

    /// <summary>
    /// Safe to call repeatedly: after the first call PDUUser is null and later calls do nothing.
    /// </summary>
    protected void Disconnect()
    {
        if (PDUUser != null)
        {
            PDUUser.Release();
            PDUUser = null;
        }
    }

    private void ConnectSocket()
    {
        List<IPAddress> addresses = new List<IPAddress>();

        IPAddress parsedAddress = null;
        bool ipParsed = IPAddress.TryParse(this.Host, out parsedAddress);

        if (ipParsed)
        {
            addresses.Add(parsedAddress);
        }
        else
        {
            IPHostEntry hostEntry = null;
            try
            {
                hostEntry = Dns.GetHostEntry(this.Host);
            }
            catch (Exception hostFindException)
            {
                // DNS failures are rewrapped so callers see one exception type naming the host.
                throw new ApplicationException(string.Format("Host '{0}' can not be found", this.Host), hostFindException);
            }

            addresses.AddRange(hostEntry.AddressList);
        }

        // Rejection results throw at once without trying the next address; only a result not
        // matched by the switch moves on to the following address.
        foreach (IPAddress eachAddress in addresses)
        {
            SocketConfiguration config = new SocketConfiguration()
            {
                IPAddress = eachAddress,
                Port = this.Port,
                TlsConfig = this.TlsConfig
            };

            PDUUser.AssociationResults associationResult = PDUUser.ConnectViaSocket(config);

            switch (associationResult)
            {
                case PDUUser.AssociationResults.Rejected:
                    throw new ApplicationException(string.Format("Association rejected. {0}", PDUUser.LastError));
                case PDUUser.AssociationResults.ScuScpRoleRejected:
                    throw new ApplicationException(string.Format("Association ScuScpRole Rejected. {0}", PDUUser.LastError));
                case PDUUser.AssociationResults.NoAbstractSyntaxesAccepted:
                    throw new ApplicationException(string.Format("Association No Abstract Syntaxes Accepted. {0}", PDUUser.LastError));
                // At least one accepted syntax counts as success, so the subclass must cope with
                // syntaxes that were refused.
                case PDUUser.AssociationResults.SomeAbstractSyntaxesAccepted:
                case PDUUser.AssociationResults.AllAbstractSyntaxesAccepted:
                    return;
            }
        }

        // Reached when every address failed with an unmatched result, or when DNS returned no
        // addresses at all.
        throw new ApplicationException(string.Format("Association failed. {0}", PDUUser.LastError));
    }

    /// <summary>
    /// abstractSyntaxes must be non-null; scuScpRoles may be null to request no role selection.
    /// </summary>
    protected void Connect(List<ASInfo> abstractSyntaxes, List<ScuScpRoleInfo> scuScpRoles)
    {
        if (m_CallingAPTitle.Length <= 0)
        {
            throw new ApplicationException("Invalid CallingAPTitle");
        }
        if (m_CalledAPTitle.Length <= 0)
        {
            throw new ApplicationException("Invalid CalledAPTitle");
        }
        if (Host.Length <= 0)
        {
            throw new ApplicationException("Invalid Host");
        }

        // Each call creates a new PDUUser and overwrites the property, so proposals from an
        // earlier Connect are not carried over.
        PDUUser = new PDUUser(m_CallingAPTitle, m_CalledAPTitle);
        PDUUser.MaxWritePDVLength = m_MaxPduLength;

        // Syntaxes and roles must be registered before ConnectSocket, because they are sent in the
        // association request made there.
        for (int i = 0; i < abstractSyntaxes.Count; ++i)
        {
            PDUUser.RequestAbstractSyntax(abstractSyntaxes[i].AbstractSyntaxUID, abstractSyntaxes[i].TransferSyntax);
        }

        if (scuScpRoles != null)
        {
            for (int i = 0; i < scuScpRoles.Count; ++i)
            {
                PDUUser.RequestScuScpRole(scuScpRoles[i].SopClass, scuScpRoles[i].RoleFlags);
            }
        }

        ConnectSocket();
    }
    /// <summary>
    /// Any exception from the abort is swallowed so that m_StopFlag is always set, even when the
    /// association is already gone.
    /// </summary>
    public void Abort()
    {
        try
        {
            if (PDUUser != null)
            {
                PDUUser.Abort("User requested stop");
            }
        }
        catch
        {
        }

        m_StopFlag = true;
    }
    /// <summary>
    /// Default of 131072 bytes, which is 128 × 1024.
    /// </summary>
    private uint m_MaxPduLength = 131072;
    private string m_CalledAPTitle = "";
    private string m_CallingAPTitle = "";
}
}
