using System;
using System.Collections.Generic;
using System.Xml;


namespace LorbeRio.Common.Lib.Configuration
{
	/// <summary>
	/// One "maxpdulength" value, stored with the same 16 argument as the socket buffers.
	/// </summary>
	[Serializable]
	public class PDUItem : ConfigXml
	{
		public int MaxPduLength
		{
			get
			{
				// 0 is the default when the element is missing, and CheckForMissingNodes writes
				// that same value.
				return GetCustomInt32("maxpdulength", 0, 16);
			}
			set
			{
				SetCustomInt32("maxpdulength", value, 16);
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
				switch (node.Name)
				{
					case "info":
					case "maxpdulength":
						break;
					default:
						UnknownXmlField(node);
						break;
				}
			}
		}


		public void CheckForMissingNodes()
		{
			CheckForMissingNode("maxpdulength", typeof(int), 0);
		}
	} // Eof: public class PDUItem
} // Eof: namespace LorbeRio.Common.Lib.Configuration
