/*
 * Models one item of the Original Attributes Sequence: four single-valued elements plus a nested
 * ModifiedAttributesSequence collection, all created by the constructor with their tags and
 * Mandatory rules. Read walks the groups of an incoming item and passes only group 0x0400 to
 * ReadGroup0400. That method routes each element by its element number into the matching field or,
 * for the nested sequence, into its collection. Write adds a new item to an outgoing SQ, and
 * DoWrite fills it, with Mandatory deciding whether an empty element is still sent. Copy builds a
 * fresh Item whose fields are copies of these.
 */
using System;

using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.SOPCommon.OriginalAttributesSequence
{
	public class Item : ItemBase
	{
		DataElement.LO m_SourceOfPreviousValues;

		public DataElement.LO SourceOfPreviousValues
		{
			get { return (m_SourceOfPreviousValues); }
		}

		/// <summary>
		/// Each Set_ method in this class clears the element, sizes it to one value and stores the
		/// value at index 0, so any earlier values are dropped.
		/// </summary>
		public void Set_SourceOfPreviousValues(string value)
		{
			m_SourceOfPreviousValues.Empty();
			m_SourceOfPreviousValues.Count = 1;
			m_SourceOfPreviousValues[0] = value;
		}

		/// <summary>
		/// The two GetFirst_ overloads differ only on an empty element: this one returns the given
		/// default, while the one without arguments throws ApplicationException.
		/// </summary>
		public string GetFirst_SourceOfPreviousValues(string defaultValue)
		{
			if(m_SourceOfPreviousValues.Count == 0)
				return defaultValue;
			
			return (m_SourceOfPreviousValues[0]);
		}

		public string GetFirst_SourceOfPreviousValues()
		{
			if(m_SourceOfPreviousValues.Count == 0)
				throw new ApplicationException("SourceOfPreviousValues is empty");

			return (m_SourceOfPreviousValues[0]);
		}

		DataElement.DT m_AttributeModificationDatetime;

		public DataElement.DT AttributeModificationDatetime
		{
			get { return (m_AttributeModificationDatetime); }
		}

		public void Set_AttributeModificationDatetime(DataElement.DicomDateTime value)
		{
			m_AttributeModificationDatetime.Empty();
			m_AttributeModificationDatetime.Count = 1;
			m_AttributeModificationDatetime[0] = value;
		}

		public DataElement.DicomDateTime GetFirst_AttributeModificationDatetime(DataElement.DicomDateTime defaultValue)
		{
			if(m_AttributeModificationDatetime.Count == 0)
				return defaultValue;
			
			return (m_AttributeModificationDatetime[0]);
		}

		public DataElement.DicomDateTime GetFirst_AttributeModificationDatetime()
		{
			if(m_AttributeModificationDatetime.Count == 0)
				throw new ApplicationException("AttributeModificationDatetime is empty");

			return (m_AttributeModificationDatetime[0]);
		}

		DataElement.LO m_ModifyingSystem;

		public DataElement.LO ModifyingSystem
		{
			get { return (m_ModifyingSystem); }
		}

		public void Set_ModifyingSystem(string value)
		{
			m_ModifyingSystem.Empty();
			m_ModifyingSystem.Count = 1;
			m_ModifyingSystem[0] = value;
		}

		public string GetFirst_ModifyingSystem(string defaultValue)
		{
			if(m_ModifyingSystem.Count == 0)
				return defaultValue;
			
			return (m_ModifyingSystem[0]);
		}

		public string GetFirst_ModifyingSystem()
		{
			if(m_ModifyingSystem.Count == 0)
				throw new ApplicationException("ModifyingSystem is empty");

			return (m_ModifyingSystem[0]);
		}

		DataElement.CS m_ReasonForTheAttributeModification;

		public DataElement.CS ReasonForTheAttributeModification
		{
			get { return (m_ReasonForTheAttributeModification); }
		}

		public void Set_ReasonForTheAttributeModification(string value)
		{
			m_ReasonForTheAttributeModification.Empty();
			m_ReasonForTheAttributeModification.Count = 1;
			m_ReasonForTheAttributeModification[0] = value;
		}

		public string GetFirst_ReasonForTheAttributeModification(string defaultValue)
		{
			if(m_ReasonForTheAttributeModification.Count == 0)
				return defaultValue;
			
			return (m_ReasonForTheAttributeModification[0]);
		}

		public string GetFirst_ReasonForTheAttributeModification()
		{
			if(m_ReasonForTheAttributeModification.Count == 0)
				throw new ApplicationException("ReasonForTheAttributeModification is empty");

			return (m_ReasonForTheAttributeModification[0]);
		}

		ModifiedAttributesSequence.Collection m_ModifiedAttributesSequence;

		public ModifiedAttributesSequence.Collection ModifiedAttributesSequence
		{
			get { return (m_ModifiedAttributesSequence); }
		}

		/// <summary>
		/// Returns the first nested item, appending an empty one first when there is none, so
		/// repeated calls give back the same item.
		/// </summary>
		public ModifiedAttributesSequence.Item GetAppend_ModifiedAttributesSequence()
		{
			if(m_ModifiedAttributesSequence.Count == 0)
				m_ModifiedAttributesSequence.Append();

			return (m_ModifiedAttributesSequence[0]);
		}

		public ModifiedAttributesSequence.Item GetFirst_ModifiedAttributesSequence()
		{
			if(m_ModifiedAttributesSequence.Count == 0)
				throw new ApplicationException("ModifiedAttributesSequence is empty");

			return (m_ModifiedAttributesSequence[0]);
		}

		public ModifiedAttributesSequence.Item GetFirst_ModifiedAttributesSequence(ModifiedAttributesSequence.Item defaultValue)
		{
			if(m_ModifiedAttributesSequence.Count == 0)
				return (defaultValue);

			return (m_ModifiedAttributesSequence[0]);
		}


		public Item()
		{
			Create();
		}

		/// <summary>
		/// The inner braces only pair each Mandatory setting with its element.
		/// SourceOfPreviousValues is ReqEmpty, so DoWrite sends it even without a value. The three
		/// Req elements are sent only once they hold a value. The nested collection keeps its
		/// default, Unspecified.
		/// </summary>
		void Create()
		{
			m_SourceOfPreviousValues = new DataElement.LO(DicomTag.SourceOfPreviousValues);
			{
			m_SourceOfPreviousValues.Mandatory = Mandatories.ReqEmpty;
			}
		
			m_AttributeModificationDatetime = new DataElement.DT(DicomTag.AttributeModificationDateTime);
			{
			m_AttributeModificationDatetime.Mandatory = Mandatories.Req;
			}
		
			m_ModifyingSystem = new DataElement.LO(DicomTag.ModifyingSystem);
			{
			m_ModifyingSystem.Mandatory = Mandatories.Req;
			}
		
			m_ReasonForTheAttributeModification = new DataElement.CS(DicomTag.ReasonForTheAttributeModification);
			{
			m_ReasonForTheAttributeModification.Mandatory = Mandatories.Req;
			}
		
			m_ModifiedAttributesSequence = new OriginalAttributesSequence.ModifiedAttributesSequence.Collection();

		}

		/// <summary>
		/// Adds one new item to the SQ and then fills it, so each call adds another item.
		/// </summary>
		public void Write(DataElement.SQ outputSq)
		{
			DataElement.Sequence outputMsg = outputSq.AddItem();
			DoWrite(outputMsg);
		}

		public string Dump(string margin)
		{
			return "Unimplemented";
		}

		/// <summary>
		/// Each element is copied through its own Copy and cast back to its type. The nested
		/// collection is copied through Collection.Copy, which leaves that copy's Mandatory at
		/// Unspecified.
		/// </summary>
		public Item CopyTo(Item to)
		{
			to.m_SourceOfPreviousValues = (DataElement.LO)m_SourceOfPreviousValues.Copy();
			to.m_AttributeModificationDatetime = (DataElement.DT)m_AttributeModificationDatetime.Copy();
			to.m_ModifyingSystem = (DataElement.LO)m_ModifyingSystem.Copy();
			to.m_ReasonForTheAttributeModification = (DataElement.CS)m_ReasonForTheAttributeModification.Copy();
			to.m_ModifiedAttributesSequence = m_ModifiedAttributesSequence.Copy();
			return (to);
		}

		/// <summary>
		/// Returns object rather than Item, which is what the collection stores in its untyped
		/// list.
		/// </summary>
		public object Copy()
		{
			return CopyTo(new Item());
		}

		/// <summary>
		/// Every block applies one rule: skip the element when Mandatory is DontSend; otherwise
		/// send it when Mandatory is ReqEmpty or it holds at least one value. For example, an empty
		/// ModifyingSystem (Req) is left out, while an empty SourceOfPreviousValues (ReqEmpty) is
		/// added with no value.
		/// </summary>
		public void DoWrite(DataElement.Sequence outputMsg)
		{
			if((m_SourceOfPreviousValues.Mandatory != Mandatories.DontSend)
				&& ((m_SourceOfPreviousValues.Mandatory == Mandatories.ReqEmpty) || (m_SourceOfPreviousValues.Count > 0)))
			{
				outputMsg.Add(m_SourceOfPreviousValues, Sequence.DupFlag.Replace);
			}
			if((m_AttributeModificationDatetime.Mandatory != Mandatories.DontSend)
				&& ((m_AttributeModificationDatetime.Mandatory == Mandatories.ReqEmpty) || (m_AttributeModificationDatetime.Count > 0)))
			{
				outputMsg.Add(m_AttributeModificationDatetime, Sequence.DupFlag.Replace);
			}
			if((m_ModifyingSystem.Mandatory != Mandatories.DontSend)
				&& ((m_ModifyingSystem.Mandatory == Mandatories.ReqEmpty) || (m_ModifyingSystem.Count > 0)))
			{
				outputMsg.Add(m_ModifyingSystem, Sequence.DupFlag.Replace);
			}
			if((m_ReasonForTheAttributeModification.Mandatory != Mandatories.DontSend)
				&& ((m_ReasonForTheAttributeModification.Mandatory == Mandatories.ReqEmpty) || (m_ReasonForTheAttributeModification.Count > 0)))
			{
				outputMsg.Add(m_ReasonForTheAttributeModification, Sequence.DupFlag.Replace);
			}
			// Because the collection's Mandatory defaults to Unspecified, the nested sequence is
			// written only when it has at least one item. The collection wraps its items in a new
			// SQ of its own.
			if((m_ModifiedAttributesSequence.Mandatory != Mandatories.DontSend)
				&& ((m_ModifiedAttributesSequence.Mandatory == Mandatories.ReqEmpty) || (m_ModifiedAttributesSequence.Count > 0)))
			{
				m_ModifiedAttributesSequence.Write(outputMsg);
			}
		}

		/// <summary>
		/// Elements whose number matches no case are skipped without error. Each matching element
		/// is handed to SetDataElement together with the type expected for its field.
		/// </summary>
		void ReadGroup0400(Group group)
		{
			foreach(DataElementBase dataElement in group)
			{
				ushort element = dataElement.Tag.Element;
				switch(element)
				{
					case 0x0564:
						SetDataElement(ref m_SourceOfPreviousValues, dataElement, typeof(DataElement.LO));
						break;

					case 0x0562:
						SetDataElement(ref m_AttributeModificationDatetime, dataElement, typeof(DataElement.DT));
						break;

					case 0x0563:
						SetDataElement(ref m_ModifyingSystem, dataElement, typeof(DataElement.LO));
						break;

					case 0x0565:
						SetDataElement(ref m_ReasonForTheAttributeModification, dataElement, typeof(DataElement.CS));
						break;

					// The nested sequence is read only when the element really is an SQ; anything
					// else under this number is ignored. Reading appends, so items already in the
					// collection are kept.
					case 0x0550:
						if(dataElement is DataElement.SQ)
						{
							m_ModifiedAttributesSequence.Read((DataElement.SQ)dataElement);
						}
						break;

				}
			}

		}

		/// <summary>
		/// Only group 0x0400 is handled; elements in any other group of the input are ignored.
		/// </summary>
		public void Read(DataElement.Sequence inputMsg)
		{
			foreach(Group group in inputMsg)
			{
				ushort groupNumber = group.GroupNumber;
				switch(groupNumber)
				{
					case 0x0400:
						ReadGroup0400(group);
						break;

				}
			}

		}

		/// <summary>
		/// Checks the value counts of the four elements, then validates every nested item through
		/// the collection.
		/// </summary>
		public void Validate()
		{
			m_SourceOfPreviousValues.ValidateCount();
			m_AttributeModificationDatetime.ValidateCount();
			m_ModifyingSystem.ValidateCount();
			m_ReasonForTheAttributeModification.ValidateCount();
		m_ModifiedAttributesSequence.Validate();
		}
	}
}
