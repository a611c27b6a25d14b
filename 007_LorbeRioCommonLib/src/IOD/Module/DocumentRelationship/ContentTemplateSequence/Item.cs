/*
 * Represents one content template sequence item holding two CS elements, both created as required
 * and empty by the constructor. Read walks the groups of an incoming Sequence and fills a field
 * only when the group and element numbers match that field's tag. DoWrite emits each field into an
 * outgoing Sequence according to its Mandatory setting, and Write places that output in a new item
 * of an SQ. Copy builds a fresh Item and replaces both of its elements with copies of this one's,
 * while Validate checks only the value count of each element.
 */
using System;
using System.Reflection;

using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.DocumentRelationship.ContentTemplateSequence
{
	/// <summary>
	/// Summary description for Item.
	/// </summary>
	public class Item : ItemBase
	{
		LorbeRio.Common.Lib.DataElement.CS m_MappingResource;
		LorbeRio.Common.Lib.DataElement.CS m_TemplateIdentifier;

		public LorbeRio.Common.Lib.DataElement.CS MappingResource
		{
			get {return m_MappingResource;}
		}

		/// <summary>
		/// Earlier values are cleared first, so after the call the element holds exactly one value.
		/// </summary>
		public void Set_MappingResource(string value)
		{
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}

		/// <summary>
		/// Returns defaultValue when the element has no values, for example right after
		/// construction or when the input that was read lacked this element.
		/// </summary>
		public string GetFirst_MappingResource(string defaultValue)
		{
			if (m_MappingResource.Count == 0)
				return(defaultValue);

			return m_MappingResource[0];
		}
		/// <summary>
		/// Strict variant: throws ApplicationException instead of falling back to a default when
		/// the element is empty.
		/// </summary>
		public string GetFirst_MappingResource()
		{
			if (m_MappingResource.Count == 0)
				throw new System.ApplicationException("MappingResource is empty");

			return m_MappingResource[0];
		}

		public LorbeRio.Common.Lib.DataElement.CS TemplateIdentifier
		{
			get {return m_TemplateIdentifier;}
		}

		public void Set_TemplateIdentifier(string value)
		{
			m_TemplateIdentifier.Empty();
			m_TemplateIdentifier.Count = 1;
			m_TemplateIdentifier[0] = value;
		}

		public string GetFirst_TemplateIdentifier(string defaultValue)
		{
			if (m_TemplateIdentifier.Count == 0)
				return(defaultValue);

			return m_TemplateIdentifier[0];
		}
		public string GetFirst_TemplateIdentifier()
		{
			if (m_TemplateIdentifier.Count == 0)
				throw new System.ApplicationException("TemplateIdentifier is empty");

			return m_TemplateIdentifier[0];
		}

		public  Item()
		{
			Create();
		}

		private void Create()
		{
			// Tag (8, 261) is (0008,0105) in hex and (64, 56064) is (0040,db00), the same group
			// and element numbers that ReadGroup0008 and ReadGroup0040 match when reading.
			m_MappingResource = new LorbeRio.Common.Lib.DataElement.CS (new LorbeRio.Common.Lib.DataElement.DicomTag(8, 261));
			m_MappingResource.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Req;
			m_TemplateIdentifier = new LorbeRio.Common.Lib.DataElement.CS (new LorbeRio.Common.Lib.DataElement.DicomTag(64, 56064));
			m_TemplateIdentifier.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Req;
		}

		public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
		{
			// The sequence returned by AddItem is the one DoWrite fills, so each Write call adds
			// its output to a new item of outputSq.
			LorbeRio.Common.Lib.DataElement.Sequence theSeq = outputSq.AddItem();
			DoWrite(theSeq);
		}

		public string Dump(string margin)
		{
			return ("Unimplemented");
		}

		public Item CopyTo(Item to)
		{
			// Both fields of to are replaced outright by the results of Copy rather than merged
			// with what to already held.
			to.m_MappingResource = (LorbeRio.Common.Lib.DataElement.CS)m_MappingResource.Copy();
			to.m_TemplateIdentifier = (LorbeRio.Common.Lib.DataElement.CS)m_TemplateIdentifier.Copy();
			return to;
		}

		public object Copy()
		{
			return CopyTo(new Item());
		}

		public void DoWrite(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
		{
			// An element marked DontSend is always skipped. Otherwise it is written when it has at
			// least one value, or written empty when it is ReqEmpty, so a Req element with no
			// values, as after construction, is left out.
			if (m_MappingResource.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if (m_MappingResource.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty
					|| m_MappingResource.Count > 0)
				{
					outputMsg.Add(m_MappingResource, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if (m_TemplateIdentifier.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if (m_TemplateIdentifier.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty
					|| m_TemplateIdentifier.Count > 0)
				{
					outputMsg.Add(m_TemplateIdentifier, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
		}

		private void ReadGroup0008(LorbeRio.Common.Lib.DataElement.Group group)
		{
			foreach (LorbeRio.Common.Lib.DataElement.DataElementBase theDE in group)
			{
				// Only element 0x0105 is taken from group 0008; every other element in the group
				// falls through the switch unused.
				ushort wE = theDE.Tag.Element;
				switch (wE)
				{
					case 0x0105:	//  (0008,0105) CS, MappingResource, Mandatory
					{
						System.Type[] theTypes = {typeof(LorbeRio.Common.Lib.DataElement.CS)};
						// The field is passed by reference together with CS as the accepted type,
						// so the call may assign a new object to m_MappingResource.
						this.SetDataElement(ref this.m_MappingResource, theDE, theTypes);
						break;
					}
				}
			}

		}

		private void ReadGroup0040(LorbeRio.Common.Lib.DataElement.Group group)
		{
			foreach (LorbeRio.Common.Lib.DataElement.DataElementBase theDE in group)
			{
				ushort wE = theDE.Tag.Element;
				switch (wE)
				{
					case 0xdb00:	//  (0040,db00) CS, TemplateIdentifier, Mandatory
					{
						System.Type[] theTypes = {typeof(LorbeRio.Common.Lib.DataElement.CS)};
						this.SetDataElement(ref this.m_TemplateIdentifier, theDE, theTypes);
						break;
					}
				}
			}

		}

		public void Read(LorbeRio.Common.Lib.DataElement.Sequence inputMsg)
		{
			// Groups other than 0008 and 0040 are ignored; if a matching element is absent from
			// the input, the empty field built by Create stays in place.
			foreach (LorbeRio.Common.Lib.DataElement.Group theGroup in inputMsg)
			{
				switch (theGroup.GroupNumber)
				{
					case 0x0008:
					{
						ReadGroup0008(theGroup);
						break;
					}
					case 0x0040:
					{
						ReadGroup0040(theGroup);
						break;
					}
				}
			}
		}

		/// <summary>
		/// Only value counts are checked here; the values themselves are not inspected.
		/// </summary>
		public void Validate()
		{
			this.m_MappingResource.ValidateCount();
			this.m_TemplateIdentifier.ValidateCount();
		}
	}
}
