/*
 * Wraps one aptitle element and exposes its name, calling name and called name as strings kept
 * under child nodes of the same lower-case names. It copies them to and from a row of the owning
 * collection's DSData table by column index.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.Data;

using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.Configuration
{
	/// <summary>
	/// Configuration for a single APTitle mapping
	/// </summary>
	
	[Serializable,]
		
	public class APTitlesItem : ConfigXml
	{
		private APTitlesCollection m_Owner;

		#region Accessor Methods

		public string Name
		{
			get
			{
				return GetCustomString("name", "");
			}

			set
			{
				SetCustomString("name", value);
			}
		}

		public string CallingName
		{
			get
			{
				return GetCustomString("callingname", "");
			}

			set
			{
				SetCustomString("callingname", value);
			}
		}

		public string CalledName
		{
			get
			{
				return GetCustomString("calledname", "");
			}

			set
			{
				SetCustomString("calledname", value);
			}
		}

		#endregion

		public override void Load(XmlDocument doc, XmlNode baseNode)
		{
			base.Load(doc, baseNode);

			// only load the data that we want
			List<XmlNode> lstNodes = new List<XmlNode>();
			// Children are copied into a list first so the switch runs over a fixed snapshot
			// rather than the live child list, in case handling a node changes Node's children.
			foreach (XmlNode nd in Node)
				lstNodes.Add(nd);
			foreach (XmlNode nd in lstNodes)
			{
				switch (nd.Name)
				{
					case "info":
					case "name":
					case "callingname":
					case "calledname":
						break;

					default:
						UnknownXmlField(nd);
						break;
				}
			}
		}

		public void CheckForMissingNodes()
		{
			// Uses the same node names and empty defaults as the Name, CallingName and CalledName
			// accessors.
			CheckForMissingNode("name", typeof(string), "");
			CheckForMissingNode("callingname", typeof(string), "");
			CheckForMissingNode("calledname", typeof(string), "");
		}

		public APTitlesItem(APTitlesCollection owner)
		{
			m_Owner = owner;
		}

		public void CopyToDataRow(DataRow dr)
		{
			// Indices must match the column order set in DSData.Init.
			dr[APTitlesCollection.DSData.inxName] = Name;
			dr[APTitlesCollection.DSData.inxCallingName] = CallingName;
			dr[APTitlesCollection.DSData.inxCalledName] = CalledName;
		}

		public void CopyFromDataRow(DataRow dr)
		{
			// A DBNull cell gives an empty string.
			Name = Convert.ToString(dr[APTitlesCollection.DSData.inxName]);
			CallingName = Convert.ToString(dr[APTitlesCollection.DSData.inxCallingName]);
			CalledName = Convert.ToString(dr[APTitlesCollection.DSData.inxCalledName]);
		}
	}
}
