/*
 * Loads the debug settings section and its nested dump-message settings. Load finds the
 * "dumpmessages" child, creating and attaching an empty one if it is absent, and then hands that
 * node to DumpMessagesItem. DumpMessagesItem strips every child it does not recognise and exposes
 * typed getters and setters with fallback defaults. CheckForMissingNodes writes those same
 * defaults into the XML. It depends on Load having run first, because that is where m_DumpMessages
 * is created.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace LorbeRio.Common.Lib.Configuration
{
    [Serializable()]
    public class DebugInfoItem : ConfigXml
    {
		/// <summary>
		/// Null until Load runs, so calling DumpMessages or CheckForMissingNodes before Load
		/// dereferences null.
		/// </summary>
		DumpMessagesItem m_DumpMessages;
		public DumpMessagesItem DumpMessages { get { return m_DumpMessages; } }

		public override void Load(System.Xml.XmlDocument doc, XmlNode baseNode)
		{
			base.Load(doc, baseNode);
			XmlNode node = null;

			m_DumpMessages = new DumpMessagesItem();
			node = baseNode["dumpmessages"];
			// A fresh empty element is attached to the document, so the nested item always binds
			// to a real node and later writes land in the saved XML.
			if (node == null) {
				LogMissingNode("dumpmessages");
				node = doc.CreateElement("dumpmessages");
				baseNode.AppendChild(node);
			}
			m_DumpMessages.Load(doc, node);
		}
		public void CheckForMissingNodes() {
			m_DumpMessages.CheckForMissingNodes();
		}		
		[Serializable()]
		public class DumpMessagesItem : ConfigXml
		{
            public string DumpDirPath {
                get {
                    // This fallback must match the default passed in CheckForMissingNodes, or a
                    // file written by that method would disagree with an unloaded value.
                    return GetCustomString("dumpdirpath", @"{CommonApplicationData}\DumpDir"); }
                set { SetCustomString("dumpdirpath", value); }
            }

            public Int32 MaximumDumpCount {
                get { return GetCustomInt32("maximumdumpcount", 64); }
                set { SetCustomInt32("maximumdumpcount", value); }
            }

            public Boolean DumpIncomingMessages {
                get { return GetCustomBoolean("dumpincomingmessages", false); }
                set { SetCustomBoolean("dumpincomingmessages", value); }
            }

            public Boolean DumpOutgoingMessages {
                get { return GetCustomBoolean("dumpoutgoingmessages", false); }
                set { SetCustomBoolean("dumpoutgoingmessages", value); }
            }
            public override void Load(System.Xml.XmlDocument doc, XmlNode baseNode)
            {
                base.Load(doc, baseNode);
                // The children are snapshotted first because UnknownXmlField removes nodes, and
                // removing them while enumerating the live child list could skip siblings.
                List<XmlNode> nodesToRemove = new List<XmlNode>();
                foreach (XmlNode childNode in Node) {
					nodesToRemove.Add(childNode);
                }
                foreach (XmlNode node in nodesToRemove) {
                    switch (node.Name) {
					// "info" is kept even though no property here reads it.
					case "info" :
                    case "dumpdirpath" :
                    case "maximumdumpcount" :
                    case "dumpincomingmessages" :
                    case "dumpoutgoingmessages" :
                        continue;
					default: UnknownXmlField(node); break;
					}
                }
            }
			public void CheckForMissingNodes()
			{
				// Each default is stored through ToString, so false becomes the text "False" and
				// 64 becomes "64".
				CheckForMissingNode("dumpdirpath", typeof(string), @"{CommonApplicationData}\DumpDir");
				CheckForMissingNode("maximumdumpcount", typeof(Int32), 64);
				CheckForMissingNode("dumpincomingmessages", typeof(bool), false);
				CheckForMissingNode("dumpoutgoingmessages", typeof(bool), false);
			}
		}
	}
}
