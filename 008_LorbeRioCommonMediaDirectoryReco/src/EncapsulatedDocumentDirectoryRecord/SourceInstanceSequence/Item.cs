using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Logger;

namespace LorbeRio.Common.Media.DirectoryRecords.EncapsulatedDocumentDirectoryRecord.SourceInstanceSequence
{
	/// <summary>
	/// One SourceInstanceSequence entry holding the class and instance identifiers of a single
	/// source.
	/// </summary>
	public class Item : ItemBase
	{
		//-sqp-method--- Item Constructor -----sqp-method--- Published Item Constructor ---sqp-method-----
		// Creates the data elements in this particular item
		// They are initially optional
		// Each DataElement constructor gives the element a tag
		//sqp-method--------------------------------- Constructor -----------sqp-method-----
		public Item() 
		{
			this.Create();
		}

		private UI m_ReferencedSOPClassUID;

		public UI ReferencedSOPClassUID
		{
			get{return m_ReferencedSOPClassUID;}
		}
		/// <summary>
		/// Replaces any existing values so that exactly one value remains.
		/// </summary>
		public void Set_ReferencedSOPClassUID(string value)
		{
			m_ReferencedSOPClassUID.Empty();
			m_ReferencedSOPClassUID.Count = 1;
			m_ReferencedSOPClassUID[0] = value;
		}

		/// <summary>
		/// Returns defaultValue only when there are no values; an element holding several values
		/// returns the first.
		/// </summary>
		public string GetFirst_ReferencedSOPClassUID(string defaultValue)
		{
			if (m_ReferencedSOPClassUID.Count == 0)
				return defaultValue;
			return m_ReferencedSOPClassUID[0];
		}

		/// <summary>
		/// Throws ApplicationException instead of returning a default when the element is empty.
		/// </summary>
		public string GetFirst_ReferencedSOPClassUID()
		{
			if (m_ReferencedSOPClassUID.Count == 0)
				throw new System.ApplicationException("ReferencedSOPClassUID is empty");
			return m_ReferencedSOPClassUID[0];
		}
		private UI m_ReferencedSOPInstanceUID;

		public UI ReferencedSOPInstanceUID
		{
			get{return m_ReferencedSOPInstanceUID;}
		}
		public void Set_ReferencedSOPInstanceUID(string value)
		{
			m_ReferencedSOPInstanceUID.Empty();
			m_ReferencedSOPInstanceUID.Count = 1;
			m_ReferencedSOPInstanceUID[0] = value;
		}

		public string GetFirst_ReferencedSOPInstanceUID(string defaultValue)
		{
			if (m_ReferencedSOPInstanceUID.Count == 0)
				return defaultValue;
			return m_ReferencedSOPInstanceUID[0];
		}

		public string GetFirst_ReferencedSOPInstanceUID()
		{
			if (m_ReferencedSOPInstanceUID.Count == 0)
				throw new System.ApplicationException("ReferencedSOPInstanceUID is empty");
			return m_ReferencedSOPInstanceUID[0];
		}
		//*********************** Create ***********************
		// this version of create does not have to set any child
		//   Item objects because it has none
		//******************************************************
		private void Create()
		{
			// Both elements are optional, so DoWrite leaves them out of the output unless they
			// hold a value.
			m_ReferencedSOPClassUID = new UI(DicomTag.ReferencedSOPClassUID);
			m_ReferencedSOPClassUID.Mandatory = Mandatories.Optional;
			m_ReferencedSOPInstanceUID = new UI(DicomTag.ReferencedSOPInstanceUID);
			m_ReferencedSOPInstanceUID.Mandatory = Mandatories.Optional;
		}

		//******************************* Write
		// This function creates a new record in the outputSQ for this object
		//  note that we use the AddItem() function to create the new message
		//  to which we DoWrite() the attributes
		//**********************************************************************
		public void Write(SQ outputSq)
		{
			// Each item writes into a new item of the given SQ, so the output order follows the
			// call order.
			Sequence outputMsg = outputSq.AddItem();
			DoWrite(outputMsg);
		}
	
		//****************** Dump *******************
		// Writes the contents of this object and all it's children to a string
		//
		// Input:
		//  margin - A constant amount to indent each line
		//*******************************************
		public string Dump(string margin)
		{
			// Returns a fixed text instead of the element values.
			return "Unimplemented";
		}

		//****************************** CopyTo *************************************
		// Copies the contents of this item into the to variable
		//****************************************************************************
		public Item CopyTo(Item to)
		{
			// Fresh copies are assigned so later edits to either item do not affect the other.
			to.m_ReferencedSOPClassUID = (UI) m_ReferencedSOPClassUID.Copy();
			to.m_ReferencedSOPInstanceUID = (UI) m_ReferencedSOPInstanceUID.Copy();
			return to;
		}

		//****************************** Copy *************************************
		// Returns a copy of this object
		//****************************************************************************
		public object Copy()
		{
			return CopyTo(new Item());
		}

		//********** DoWrite **********
		// Called by the public write (which takes a SQ as a parm) after creating the
		//  Sequence object
		//**************************
		public void DoWrite(Sequence outputMsg)
		{
			// An element is written if it is Mandatory even when empty, or if it holds at least
			// one value; Prohibited elements are never written.
			if (m_ReferencedSOPClassUID.Mandatory != Mandatories.DontSend)						//note: Mandatory should not be Prohibited anyway
				if (m_ReferencedSOPClassUID.Mandatory == Mandatories.ReqEmpty ||
					m_ReferencedSOPClassUID.Count > 0)
					outputMsg.Add(m_ReferencedSOPClassUID, Sequence.DupFlag.Error);
			if (m_ReferencedSOPInstanceUID.Mandatory != Mandatories.DontSend)						//note: Mandatory should not be Prohibited anyway
				if (m_ReferencedSOPInstanceUID.Mandatory == Mandatories.ReqEmpty ||
					m_ReferencedSOPInstanceUID.Count > 0)
					outputMsg.Add(m_ReferencedSOPInstanceUID, Sequence.DupFlag.Error);
		}

		private void ReadGroup0008(Group group)
		{
			foreach (DataElementBase tag in group)
			{
				// Only element numbers 0x1150 (class) and 0x1155 (instance) of group 8 are taken;
				// any other element is skipped silently.
				switch (tag.Tag.Element)
				{
					case 0x1150:
						System.Type[] one = {typeof(UI)};			
						// The type array lists the value representations accepted for the element;
						// SetDataElement receives the field by ref so it can replace it.
						SetDataElement(ref m_ReferencedSOPClassUID, tag, one);
						break;
					case 0x1155:
						System.Type[] two = {typeof(UI)};			
						SetDataElement(ref m_ReferencedSOPInstanceUID, tag, two);
						break;
				}
			}
		}
		//********** Read **********
		// input is the byte array portion of the data element (which presumeably contains
		//  the subelements to this element) and subelements contained therein are
		//  set to the DataElement attributes in this object
		//**************************
		public void Read(Sequence inputMsg)
		{
			foreach (Group group in inputMsg)
			{
				// Groups other than 8 are ignored, so their elements are lost on a read and write
				// round trip.
				switch (group.GroupNumber)
				{
					case 8:
						ReadGroup0008(group);
						break;
				}
			}
		}

		//******************* Validate ***********************
		// Validates this object and all it's child objects;
		//  throws an exception if anything is found to be invalid
		//*****************************************************
		public void Validate()
		{
			// Validation only checks how many values each element has, not what the values
			// contain.
			m_ReferencedSOPClassUID.ValidateCount();
			m_ReferencedSOPInstanceUID.ValidateCount();
		}
	}
}
