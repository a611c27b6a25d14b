/*
 * Wraps the attributes of one modified-attributes item in a single DataElement.Sequence created
 * with a fixed transfer syntax UID. Read copies every group of the incoming item into that
 * sequence, whatever its group number. DoWrite adds the whole sequence to the output item only
 * when it holds at least one group, so an empty item writes nothing inside.
 */
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.SOPCommon.OriginalAttributesSequence.ModifiedAttributesSequence
{
	public class Item : ItemBase
	{
		DataElement.Sequence m_ModifiedAttributes;

		public DataElement.Sequence ModifiedAttributes
		{
			get { return (m_ModifiedAttributes); }
		}


		public Item()
		{
			Create();
		}

		void Create()
		{
			m_ModifiedAttributes = new DataElement.Sequence((CTransferSyntax)"1.2.840.10008.1.2");
		}

		public void Write(DataElement.SQ outputSq)
		{
			DataElement.Sequence outputMsg = outputSq.AddItem();
			DoWrite(outputMsg);
		}

		public string Dump(string margin)
		{
			return "Unimplemented";
		}

		public Item CopyTo(Item to)
		{
			to.m_ModifiedAttributes = m_ModifiedAttributes.Copy();
			return (to);
		}

		public object Copy()
		{
			return CopyTo(new Item());
		}

		public void DoWrite(DataElement.Sequence outputMsg)
		{
			if(m_ModifiedAttributes.Count > 0)
			{
				outputMsg.Add(m_ModifiedAttributes);
			}
		}

		/// <summary>
		/// Groups are added to the existing content, so a second read keeps the groups from the
		/// first.
		/// </summary>
		public void Read(DataElement.Sequence inputMsg)
		{
			foreach(Group group in inputMsg)
			{
				ushort groupNumber = group.GroupNumber;
				ModifiedAttributes.Add(group);
			}

		}

		public void Validate()
		{
		}
	}
}
