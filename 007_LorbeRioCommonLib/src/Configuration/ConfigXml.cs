/*
 * Extends the shared configuration XML base so that missing and unknown nodes are reported as
 * warnings. A missing child node is logged and, when a default is supplied, added with that
 * default's text. An unknown node is logged and then detached from its parent.
 */
using LorbeRio.Config.Lib;
using System;
using System.Xml;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.Configuration
{
	public class ConfigXml : LorbeRio.Config.Lib.ConfigXml
	{
		public ConfigXml() {}
		public override void CheckForMissingNode(string nodeName, System.Type t, Object def) {
			if (this.Node[nodeName] == null) {
				LogMissingNode(nodeName);
				XmlNode newNode = this.m_Doc.CreateElement(nodeName);
				// With a null default the created element is never attached, so the document stays
				// unchanged and only the warning is produced.
				if (def != null) {
					newNode.InnerText = def.ToString();
					this.Node.AppendChild(newNode);
				}
			}
		}
		public override void LogMissingNode(string nodeName) {
            if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn)) { LogMsg.Warn(LogInfo.Subsystem, string.Format("Missing node {0} in configuration file", nodeName)); }
		}
		public override void UnknownXmlField(XmlNode node) {
            if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn)) { LogMsg.Warn(LogInfo.Subsystem, string.Format("Removing unknown node {0} from configuration file", node.Name)); }
			XmlNode parentNode = node.ParentNode;
			parentNode.RemoveChild(node);
		}
	}
}
