/*
 * Represents one item of a nested sequence that holds a window center, a window width, their
 * explanation, a LUT function code and two nested collections. Create sets up the empty
 * collections and optional elements. Read walks the groups of an item's data set and routes
 * elements of groups 0x0008 and 0x0028 to their fields. Write adds a new item to an SQ element and
 * fills it through DoWrite. CopyTo and Copy duplicate every field, and Validate checks both nested
 * collections and then each element's count.
 */
using System;

using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.SoftcopyVOILUTModule.SoftcopyVOILUTSequence
{
    public class Item : ItemBase
    {
    #region Methods
		public IOD.Module.SoftcopyVOILUTModule.SoftcopyVOILUTSequence.ReferencedImageSequence.Collection ReferencedImageSequence {get{return m_ReferencedImageSequence;}}
		/// <summary>
		/// Appends one empty item only when the collection is empty, then returns item 0. If an
		/// item already exists, that first item is returned rather than a new one, so calling this
		/// twice yields the same item.
		/// </summary>
		public IOD.Module.SoftcopyVOILUTModule.SoftcopyVOILUTSequence.ReferencedImageSequence.Item GetAppend_ReferencedImageSequence()
		    { if (m_ReferencedImageSequence.Count == 0) m_ReferencedImageSequence.Append(); return m_ReferencedImageSequence[0]; }
		public IOD.Module.SoftcopyVOILUTModule.SoftcopyVOILUTSequence.ReferencedImageSequence.Item GetFirst_ReferencedImageSequence() { if (m_ReferencedImageSequence.Count == 0) throw new System.ApplicationException("ReferencedImageSequence is empty"); return m_ReferencedImageSequence[0]; }
        /// <summary>
        /// Returns defaultValue when the collection has no item, whereas the overload above throws
        /// ApplicationException.
        /// </summary>
        public IOD.Module.SoftcopyVOILUTModule.SoftcopyVOILUTSequence.ReferencedImageSequence.Item GetFirst_ReferencedImageSequence(IOD.Module.SoftcopyVOILUTModule.SoftcopyVOILUTSequence.ReferencedImageSequence.Item defaultValue)
            { if (m_ReferencedImageSequence.Count == 0) return defaultValue; return m_ReferencedImageSequence[0]; }
		public IOD.Module.SoftcopyVOILUTModule.SoftcopyVOILUTSequence.VOILUTSequence.Collection VOILUTSequence {get{return m_VOILUTSequence;}}
		/// <summary>
		/// Same rule as GetAppend_ReferencedImageSequence: an item is appended only to an empty
		/// collection, and item 0 is returned.
		/// </summary>
		public IOD.Module.SoftcopyVOILUTModule.SoftcopyVOILUTSequence.VOILUTSequence.Item GetAppend_VOILUTSequence()
		    { if (m_VOILUTSequence.Count == 0) m_VOILUTSequence.Append(); return m_VOILUTSequence[0]; }
		public IOD.Module.SoftcopyVOILUTModule.SoftcopyVOILUTSequence.VOILUTSequence.Item GetFirst_VOILUTSequence() { if (m_VOILUTSequence.Count == 0) throw new System.ApplicationException("VOILUTSequence is empty"); return m_VOILUTSequence[0]; }
        public IOD.Module.SoftcopyVOILUTModule.SoftcopyVOILUTSequence.VOILUTSequence.Item GetFirst_VOILUTSequence(IOD.Module.SoftcopyVOILUTModule.SoftcopyVOILUTSequence.VOILUTSequence.Item defaultValue)
            { if (m_VOILUTSequence.Count == 0) return defaultValue; return m_VOILUTSequence[0]; }
		public DataElement.DS WindowCenter {get{return m_WindowCenter;}}
		/// <summary>
		/// The value is stored as a string in a DS element, and any earlier values are cleared
		/// first. A window center read with several values is therefore reduced to just this one.
		/// </summary>
		public void Set_WindowCenter(string value)
				{ m_WindowCenter.Empty(); m_WindowCenter.Count = 1; m_WindowCenter[0] = value; }
		public string GetFirst_WindowCenter(string defaultValue)
				{ if (m_WindowCenter.Count == 0) return defaultValue; return m_WindowCenter[0]; }
		public string GetFirst_WindowCenter()
		    { if (m_WindowCenter.Count == 0) throw new System.ApplicationException("WindowCenter is empty"); return m_WindowCenter[0]; }
		public DataElement.DS WindowWidth {get{return m_WindowWidth;}}
		public void Set_WindowWidth(string value)
				{ m_WindowWidth.Empty(); m_WindowWidth.Count = 1; m_WindowWidth[0] = value; }
		public string GetFirst_WindowWidth(string defaultValue)
				{ if (m_WindowWidth.Count == 0) return defaultValue; return m_WindowWidth[0]; }
		public string GetFirst_WindowWidth()
		    { if (m_WindowWidth.Count == 0) throw new System.ApplicationException("WindowWidth is empty"); return m_WindowWidth[0]; }
		public DataElement.LO WindowCenterWidthExplanation {get{return m_WindowCenterWidthExplanation;}}
		public void Set_WindowCenterWidthExplanation(string value)
				{ m_WindowCenterWidthExplanation.Empty(); m_WindowCenterWidthExplanation.Count = 1; m_WindowCenterWidthExplanation[0] = value; }
		public string GetFirst_WindowCenterWidthExplanation(string defaultValue)
				{ if (m_WindowCenterWidthExplanation.Count == 0) return defaultValue; return m_WindowCenterWidthExplanation[0]; }
		public string GetFirst_WindowCenterWidthExplanation()
		    { if (m_WindowCenterWidthExplanation.Count == 0) throw new System.ApplicationException("WindowCenterWidthExplanation is empty"); return m_WindowCenterWidthExplanation[0]; }
		public DataElement.CS VOILUTFunction {get{return m_VOILUTFunction;}}
		/// <summary>
		/// Like the other setters, this one empties the element first and leaves it with exactly
		/// one value.
		/// </summary>
		public void Set_VOILUTFunction(string value)
				{ m_VOILUTFunction.Empty(); m_VOILUTFunction.Count = 1; m_VOILUTFunction[0] = value; }
		public string GetFirst_VOILUTFunction(string defaultValue)
				{ if (m_VOILUTFunction.Count == 0) return defaultValue; return m_VOILUTFunction[0]; }
		public string GetFirst_VOILUTFunction()
		    { if (m_VOILUTFunction.Count == 0) throw new System.ApplicationException("VOILUTFunction is empty"); return m_VOILUTFunction[0]; }
		/// <summary>
		/// Create must run before any accessor, because every field is null until it builds them.
		/// </summary>
		public Item() { Create(); }	
		private void Create()
    			{
			// The collections keep their own default Mandatory, which DoWrite checks in the same
			// way as for the element fields.
			m_ReferencedImageSequence = new IOD.Module.SoftcopyVOILUTModule.SoftcopyVOILUTSequence.ReferencedImageSequence.Collection();
			m_VOILUTSequence = new IOD.Module.SoftcopyVOILUTModule.SoftcopyVOILUTSequence.VOILUTSequence.Collection();
   			// 2625616 is 0x00281050, that is group 0x0028 and element 0x1050, the pair that
   			// ReadGroup0028 maps back to this field. 2625617, 2625621 and 2625622 likewise give
   			// elements 0x1051, 0x1055 and 0x1056.
   			m_WindowCenter = new DataElement.DS((DataElement.DicomTag)2625616);
			m_WindowCenter.Mandatory = Mandatories.Optional;
   			m_WindowWidth = new DataElement.DS((DataElement.DicomTag)2625617);
			m_WindowWidth.Mandatory = Mandatories.Optional;
   			m_WindowCenterWidthExplanation = new DataElement.LO((DataElement.DicomTag)2625621);
			m_WindowCenterWidthExplanation.Mandatory = Mandatories.Optional;
   			m_VOILUTFunction = new DataElement.CS((DataElement.DicomTag)2625622);
			m_VOILUTFunction.Mandatory = Mandatories.Optional;
   		}
		/// <summary>
		/// Each call asks the SQ for a new item and fills it through DoWrite, so writing the same
		/// Item twice adds two items.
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
		/// Replaces each field of to with a copy of this item's field, using the collections' own
		/// Copy for the nested sequences and element Copy plus a cast for the rest; it returns to.
		/// </summary>
		public Item CopyTo(Item to)
			{
			to.m_ReferencedImageSequence = m_ReferencedImageSequence.Copy();
			to.m_VOILUTSequence = m_VOILUTSequence.Copy();
			to.m_WindowCenter = (DataElement.DS)m_WindowCenter.Copy();
			to.m_WindowWidth = (DataElement.DS)m_WindowWidth.Copy();
			to.m_WindowCenterWidthExplanation = (DataElement.LO)m_WindowCenterWidthExplanation.Copy();
			to.m_VOILUTFunction = (DataElement.CS)m_VOILUTFunction.Copy();
			return to;
			}
		/// <summary>
		/// The new Item builds fresh fields in its constructor, and CopyTo then overwrites all six
		/// of them.
		/// </summary>
		public System.Object Copy()
			{
			return CopyTo(new Item());
			}
		/// <summary>
		/// The nested collections are written first through their own Write, then the four
		/// elements. Each follows the same rule: skip DontSend, otherwise send when ReqEmpty or
		/// when holding at least one value.
		/// </summary>
		public void DoWrite(DataElement.Sequence outputMsg)
    			{
			if (m_ReferencedImageSequence.Mandatory != Mandatories.DontSend)
				{
				if (m_ReferencedImageSequence.Mandatory == Mandatories.ReqEmpty || m_ReferencedImageSequence.Count > 0)
				    m_ReferencedImageSequence.Write(outputMsg);
				}
			if (m_VOILUTSequence.Mandatory != Mandatories.DontSend)
				{
				if (m_VOILUTSequence.Mandatory == Mandatories.ReqEmpty || m_VOILUTSequence.Count > 0)
				    m_VOILUTSequence.Write(outputMsg);
				}
			if (m_WindowCenter.Mandatory != Mandatories.DontSend)
				{
				if (m_WindowCenter.Mandatory == Mandatories.ReqEmpty || m_WindowCenter.Count > 0)
					outputMsg.Add(m_WindowCenter, Sequence.DupFlag.Replace);
				}
			if (m_WindowWidth.Mandatory != Mandatories.DontSend)
				{
				if (m_WindowWidth.Mandatory == Mandatories.ReqEmpty || m_WindowWidth.Count > 0)
					outputMsg.Add(m_WindowWidth, Sequence.DupFlag.Replace);
				}
			if (m_WindowCenterWidthExplanation.Mandatory != Mandatories.DontSend)
				{
				if (m_WindowCenterWidthExplanation.Mandatory == Mandatories.ReqEmpty || m_WindowCenterWidthExplanation.Count > 0)
					outputMsg.Add(m_WindowCenterWidthExplanation, Sequence.DupFlag.Replace);
				}
			if (m_VOILUTFunction.Mandatory != Mandatories.DontSend)
				{
				if (m_VOILUTFunction.Mandatory == Mandatories.ReqEmpty || m_VOILUTFunction.Count > 0)
					outputMsg.Add(m_VOILUTFunction, Sequence.DupFlag.Replace);
				}
			}
		/// <summary>
		/// Only element 0x1140 is used in group 0x0008, and every other element is ignored. If that
		/// element is not an SQ it is skipped without error; otherwise the nested collection reads
		/// it.
		/// </summary>
		private void ReadGroup0008(DataElement.Group group)
			{
			foreach(DataElement.DataElementBase dataElement in group)
				{
				ushort element = dataElement.Tag.Element;
				switch (element)
					{
					case 0x1140:
						{
						if ((dataElement is DataElement.SQ) == false) break;
						DataElement.SQ sq = (DataElement.SQ)dataElement;
						m_ReferencedImageSequence.Read(sq);													break; 
						}
					default: break;
					}
				}
  			}
		/// <summary>
		/// Group 0x0028 carries the four window elements and the nested sequence at 0x3010. The
		/// four elements go through SetDataElement, each with its single allowed type. Element
		/// 0x3010 is read only when it is an SQ.
		/// </summary>
		private void ReadGroup0028(DataElement.Group group)
			{
			foreach(DataElement.DataElementBase dataElement in group)
				{
				ushort element = dataElement.Tag.Element;
				switch (element)
					{
					case 0x1050:
						{
						Type[] allowedTypes = new Type[]{typeof(DataElement.DS)};
						SetDataElement(ref m_WindowCenter, dataElement, allowedTypes);													break; 
						}
					case 0x1051:
						{
						Type[] allowedTypes = new Type[]{typeof(DataElement.DS)};
						SetDataElement(ref m_WindowWidth, dataElement, allowedTypes);													break; 
						}
					case 0x1055:
						{
						Type[] allowedTypes = new Type[]{typeof(DataElement.LO)};
						SetDataElement(ref m_WindowCenterWidthExplanation, dataElement, allowedTypes);													break; 
						}
					case 0x1056:
						{
						Type[] allowedTypes = new Type[]{typeof(DataElement.CS)};
						SetDataElement(ref m_VOILUTFunction, dataElement, allowedTypes);													break; 
						}
					case 0x3010:
						{
						if ((dataElement is DataElement.SQ) == false) break;
						DataElement.SQ sq = (DataElement.SQ)dataElement;
						m_VOILUTSequence.Read(sq);													break; 
						}
					default: break;
					}
				}
  			}
		/// <summary>
		/// Routes each group of the item's data set by group number and ignores all others. Fields
		/// absent from inputMsg keep their current values.
		/// </summary>
		public void Read(DataElement.Sequence inputMsg)
			{
			foreach(DataElement.Group group in inputMsg)
				{
				switch (group.GroupNumber)
					{
					case 0x0008: ReadGroup0008(group); break; 
					case 0x0028: ReadGroup0028(group); break; 
					default: break;
					}
				}
			}
		/// <summary>
		/// Validates both nested collections first, then checks each element's count in declaration
		/// order.
		/// </summary>
		public void Validate()
			{
			m_ReferencedImageSequence.Validate();
			m_VOILUTSequence.Validate();
            m_WindowCenter.ValidateCount();m_WindowWidth.ValidateCount();m_WindowCenterWidthExplanation.ValidateCount();m_VOILUTFunction.ValidateCount();
			}
    #endregion Methods
    #region Members
		private IOD.Module.SoftcopyVOILUTModule.SoftcopyVOILUTSequence.ReferencedImageSequence.Collection				m_ReferencedImageSequence;
		private IOD.Module.SoftcopyVOILUTModule.SoftcopyVOILUTSequence.VOILUTSequence.Collection				m_VOILUTSequence;
		private DataElement.DS		m_WindowCenter;
		private DataElement.DS		m_WindowWidth;
		private DataElement.LO		m_WindowCenterWidthExplanation;
		private DataElement.CS		m_VOILUTFunction;
    #endregion Members
    }
}
