/*
 * Reads and writes socket options stored as child elements of one XML element. A receive timeout
 * and two buffer sizes default to -1, and the linger and keep-alive flags default to false. Load
 * accepts only those names and "info", and CheckForMissingNodes passes the same defaults as the
 * getters.
 */
using System;
using System.Collections.Generic;
using System.Xml;


namespace LorbeRio.Common.Lib.Configuration
{
	[Serializable]
	public class SocketSettingsItem : ConfigXml
	{
		public int ReceiveTimeout
		{
			get
			{
				// -1 comes back when the "receivetimeout" child is absent.
				return GetCustomInt32("receivetimeout", -1);
			}
			set
			{
				SetCustomInt32("receivetimeout", value);
			}
		}
		public bool Linger
		{
			get
			{
				return GetCustomBoolean("linger", false);
			}
			set
			{
				SetCustomBoolean("linger", value);
			}
		}
		public bool KeepAlive
		{
			get
			{
				return GetCustomBoolean("keepalive", false);
			}
			set
			{
				SetCustomBoolean("keepalive", value);
			}
		}
		public int ReceiveBuffer
		{
			get
			{
				// The buffer getters and setters pass 16 as a third argument, as MaxPduLength in
				// PDUItem does; the timeout and the flags do not.
				return GetCustomInt32("receivebuffer", -1, 16);
			}
			set
			{
				SetCustomInt32("receivebuffer", value, 16);
			}
		}
		public int SendBuffer
		{
			get
			{
				return GetCustomInt32("sendbuffer", -1, 16);
			}
			set
			{
				SetCustomInt32("sendbuffer", value, 16);
			}
		}
		public override void Load(XmlDocument doc, XmlNode baseNode)
		{
			base.Load(doc, baseNode);

			// need to create a temporary list of the nodes for modification
			// so we can modify while iterating.
			List<XmlNode> list = new List<XmlNode>();
			foreach (XmlNode node in Node)
			{
				list.Add(node);
			}
			foreach (XmlNode node in list)
			{
				// Known names are left for the getters to read on demand; anything else goes to
				// UnknownXmlField.
				switch (node.Name)
				{
					case "info":
					case "receivetimeout":
					case "linger":
					case "keepalive":
					case "receivebuffer":
					case "sendbuffer":
						break;
					default:
						UnknownXmlField(node);
						break;
				}
			}
		}

		public void CheckForMissingNodes()
		{
			CheckForMissingNode("receivetimeout", typeof(int), -1);
			CheckForMissingNode("linger", typeof(bool), false);
			CheckForMissingNode("keepalive", typeof(bool), false);
			CheckForMissingNode("receivebuffer", typeof(int), -1);
			CheckForMissingNode("sendbuffer", typeof(int), -1);
		}
	} // Eof: public class SocketSettingsItem
} // Eof: namespace LorbeRio.Common.Lib.Configuration
