/*
 * Carries the two UID elements of one ReferencedVisitSequence item and converts them to and from a
 * Sequence. Create builds both UI elements with Optional status. Read walks the groups of an item
 * sequence and passes group 0x0008 to ReadGroup0008, which replaces a field when the element
 * number matches. Write requests a new item from an SQ and fills it via DoWrite, where each
 * element's Mandatory setting and value count decide whether it is emitted.
 */
namespace LorbeRio.Common.Lib.IOD.Module.PatientRelationshipModule.ReferencedVisitSequence
{
	using System;
	using LorbeRio.Logger;
	using LorbeRio.Common.Lib.DataElement;
	using LorbeRio.Common.Lib.IOD;
	using LorbeRio.Common.Lib;

	public class Item : ItemBase
		{
		#region Fields

		/// <summary>
		/// Set up in Create but reassigned by CopyTo, and possibly by reading, so a UI obtained
		/// from a property earlier may no longer be the item's current element.
		/// </summary>
		private UI m_ReferencedSOPClassUID;
		private UI m_ReferencedSOPInstanceUID;

		#endregion

		#region Properties

		public UI ReferencedSOPClassUID
			{
			get
				{
				return (m_ReferencedSOPClassUID);
				}

			}

		/// <summary>
		/// Empties the element, sets its count to one and stores the string at index 0, so only
		/// this value remains.
		/// </summary>
		public void Set_ReferencedSOPClassUID(string value)
			{
			m_ReferencedSOPClassUID.Empty();
			m_ReferencedSOPClassUID.Count = 1;
			m_ReferencedSOPClassUID[0] = value;
			}

		/// <summary>
		/// Gives back defaultValue when the element holds no values, such as on a new Item, rather
		/// than throwing.
		/// </summary>
		public string GetFirst_ReferencedSOPClassUID(string defaultValue)
			{
			if(m_ReferencedSOPClassUID.Count == 0)
				return defaultValue;

			return(m_ReferencedSOPClassUID[0]);
			}

		/// <summary>
		/// Raises ApplicationException when the element is empty; the overload with a default
		/// avoids that.
		/// </summary>
		public string GetFirst_ReferencedSOPClassUID()
			{
			if(m_ReferencedSOPClassUID.Count == 0)
				throw new ApplicationException("ReferencedSOPClassUID is empty");

			return(m_ReferencedSOPClassUID[0]);
			}

		public UI ReferencedSOPInstanceUID
			{
			get
				{
				return (m_ReferencedSOPInstanceUID);
				}

			}

		public void Set_ReferencedSOPInstanceUID(string value)
			{
			m_ReferencedSOPInstanceUID.Empty();
			m_ReferencedSOPInstanceUID.Count = 1;
			m_ReferencedSOPInstanceUID[0] = value;
			}

		public string GetFirst_ReferencedSOPInstanceUID(string defaultValue)
			{
			if(m_ReferencedSOPInstanceUID.Count == 0)
				return defaultValue;

			return(m_ReferencedSOPInstanceUID[0]);
			}

		public string GetFirst_ReferencedSOPInstanceUID()
			{
			if(m_ReferencedSOPInstanceUID.Count == 0)
				throw new ApplicationException("ReferencedSOPInstanceUID is empty");

			return(m_ReferencedSOPInstanceUID[0]);
			}

		#endregion

		#region Constructors

		public Item()
			{
			Create();
			}

		/// <summary>
		/// Both elements begin empty and Optional, which makes DoWrite leave them out until a value
		/// is set.
		/// </summary>
		private void Create()
			{
			m_ReferencedSOPClassUID = new UI(DicomTag.ReferencedSOPClassUID);
			m_ReferencedSOPClassUID.Mandatory = Mandatories.Optional;
			m_ReferencedSOPInstanceUID = new UI(DicomTag.ReferencedSOPInstanceUID);
			m_ReferencedSOPInstanceUID.Mandatory = Mandatories.Optional;
			}

		#endregion

		#region Methods

		#region Public

		/// <summary>
		/// Every call adds a new item to the SQ, so writing one Item twice produces two items.
		/// </summary>
		public void Write(SQ outputSq)
			{
			Sequence s = outputSq.AddItem();
			DoWrite(s);
			}

		public string Dump(string margin)
			{
			return("Unimplemented");
			}

		/// <summary>
		/// Replaces the target's two elements with copies of this item's elements and returns the
		/// target; the target's old UI objects are discarded.
		/// </summary>
		public Item CopyTo(Item to)
			{
			to.m_ReferencedSOPClassUID = (UI)m_ReferencedSOPClassUID.Copy();
			to.m_ReferencedSOPInstanceUID = (UI)m_ReferencedSOPInstanceUID.Copy();
			return (to);
			}

		/// <summary>
		/// Typed as object, so a caller needing an Item has to cast the result.
		/// </summary>
		public object Copy()
			{
			return(CopyTo(new Item()));
			}

		/// <summary>
		/// DontSend elements are never written, ReqEmpty elements are written even with zero
		/// values, and all others only when they hold at least one value. For example, a new Item
		/// writes nothing, and after Set_ReferencedSOPInstanceUID only that element is added.
		/// </summary>
		public void DoWrite(Sequence outputMsg)
			{
			if(m_ReferencedSOPClassUID.Mandatory != Mandatories.DontSend)
				{
				if(m_ReferencedSOPClassUID.Mandatory != Mandatories.ReqEmpty && m_ReferencedSOPClassUID.Count <= 0)
					{
					// Do not output elements with no values
					}
				else
					{
					outputMsg.Add(m_ReferencedSOPClassUID, Sequence.DupFlag.Replace);
					}
				}
			if(m_ReferencedSOPInstanceUID.Mandatory != Mandatories.DontSend)
				{
				if(m_ReferencedSOPInstanceUID.Mandatory != Mandatories.ReqEmpty && m_ReferencedSOPInstanceUID.Count <= 0)
					{
					// Do not output elements with no values
					}
				else
					{
					outputMsg.Add(m_ReferencedSOPInstanceUID, Sequence.DupFlag.Replace);
					}
				}
			}

		/// <summary>
		/// Element 0x1150 goes to the SOP class UID field and 0x1155 to the SOP instance UID field;
		/// other elements are ignored. SetDataElement gets the field by ref and the accepted
		/// element types.
		/// </summary>
		private void ReadGroup0008(Group group)
			{
			Type[] typeAccept;

			foreach(DataElementBase de in group)
				{
				ushort ne = de.Tag.Element;
				switch(ne)
					{
					case 0x1150:
						typeAccept = new Type[] {typeof(UI)};
						SetDataElement(ref m_ReferencedSOPClassUID, de, typeAccept);
						break;
					case 0x1155:
						typeAccept = new Type[] {typeof(UI)};
						SetDataElement(ref m_ReferencedSOPInstanceUID, de, typeAccept);
						break;
					}
				}
			}

		/// <summary>
		/// Nothing is cleared beforehand, so elements absent from the input keep their values;
		/// groups other than 0x0008 are skipped.
		/// </summary>
		public void Read(Sequence inputMsg)
			{
			foreach(Group group in inputMsg)
				{
				ushort ng = group.GroupNumber;
				switch(ng)
					{
					case 0x0008:
						ReadGroup0008(group);
						break;
					}
				}
			}

		/// <summary>
		/// Runs ValidateCount on each element separately, with no check between the two.
		/// </summary>
		public void Validate()
			{
			m_ReferencedSOPClassUID.ValidateCount();
			m_ReferencedSOPInstanceUID.ValidateCount();
			}

		#endregion

		#endregion
		}
	}
