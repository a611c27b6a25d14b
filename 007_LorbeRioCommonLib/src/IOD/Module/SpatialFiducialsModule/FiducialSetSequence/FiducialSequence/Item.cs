/*
 * Holds one fiducial entry as seven single-valued data elements plus two nested sequence
 * collections. The constructor builds every field with its tag and Mandatory level, so no field is
 * null afterwards. Read sends groups 0x0070 and 0x3006 to per-group readers, which match element
 * numbers to fields. Write adds a new item to an SQ, and DoWrite fills that item with each field
 * according to its Mandatory level and value count. CopyTo deep-copies every field, and Validate
 * checks each element's value count and recurses into the nested collections.
 */
using System;

using LorbeRio.Logger;
using LorbeRio.Config.Lib;

using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.SpatialFiducialsModule.FiducialSetSequence.FiducialSequence
{
	/// <summary>
	/// Summary description for FiducialSequenceItem.
	/// </summary>
	public class Item : ItemBase
	{
		/// <summary>
		/// The getter returns the live element object, so edits made through it change this item
		/// directly.
		/// </summary>
		private SH m_FiducialIdentifier;
		public SH FiducialIdentifier {
			get { return m_FiducialIdentifier; }
		}
		/// <summary>
		/// Empty drops every existing value and Count = 1 sizes the element for one value, then
		/// index 0 is set. Example: an element read with two values is left with exactly the one
		/// new value.
		/// </summary>
		public void Set_FiducialIdentifier(string value) {
			m_FiducialIdentifier.Empty();
			m_FiducialIdentifier.Count = 1;
			m_FiducialIdentifier [ 0 ] = value;
		}
		/// <summary>
		/// Falls back to defaultValue only when the element holds no values. Otherwise it returns
		/// the first value and ignores any others.
		/// </summary>
		public string GetFirst_FiducialIdentifier(string defaultValue) {
			if (m_FiducialIdentifier.Count == 0) return defaultValue;
			return m_FiducialIdentifier [ 0 ];
		}
		/// <summary>
		/// This variant has no fallback: when the element is empty it throws ApplicationException
		/// instead.
		/// </summary>
		public string GetFirst_FiducialIdentifier() {
			if (m_FiducialIdentifier.Count == 0) throw new ApplicationException ("FiducialIdentifier is empty");
			return m_FiducialIdentifier [ 0 ];
		}
		
		private LorbeRio.Common.Lib.IOD.Module.SpatialFiducialsModule.FiducialSetSequence.FiducialSequence.FiducialIdentifierCodeSequence.Collection m_FiducialIdentifierCodeSequence;
		public LorbeRio.Common.Lib.IOD.Module.SpatialFiducialsModule.FiducialSetSequence.FiducialSequence.FiducialIdentifierCodeSequence.Collection FiducialIdentifierCodeSequence {
			get { return m_FiducialIdentifierCodeSequence; }
		}
		/// <summary>
		/// Creates the first nested item only when the list is empty, so repeated calls return the
		/// same item and never add a second one.
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.SpatialFiducialsModule.FiducialSetSequence.FiducialSequence.FiducialIdentifierCodeSequence.Item GetAppend_FiducialIdentifierCodeSequence() {
			if (m_FiducialIdentifierCodeSequence.Count == 0) m_FiducialIdentifierCodeSequence.Append();
			return m_FiducialIdentifierCodeSequence [ 0 ];
		}
		/// <summary>
		/// Throws ApplicationException on an empty list. The overload below returns the caller's
		/// default instead.
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.SpatialFiducialsModule.FiducialSetSequence.FiducialSequence.FiducialIdentifierCodeSequence.Item GetFirst_FiducialIdentifierCodeSequence() {
			if (m_FiducialIdentifierCodeSequence.Count == 0) throw new ApplicationException ("FiducialIdentifierCodeSequence is empty");
			return m_FiducialIdentifierCodeSequence [ 0 ];
		}
		public LorbeRio.Common.Lib.IOD.Module.SpatialFiducialsModule.FiducialSetSequence.FiducialSequence.FiducialIdentifierCodeSequence.Item GetFirst_FiducialIdentifierCodeSequence(LorbeRio.Common.Lib.IOD.Module.SpatialFiducialsModule.FiducialSetSequence.FiducialSequence.FiducialIdentifierCodeSequence.Item defaultValue) {
			if (m_FiducialIdentifierCodeSequence.Count == 0) return defaultValue;
			return m_FiducialIdentifierCodeSequence [ 0 ];
		}
		
		private UI m_FiducialUID;
		public UI FiducialUID {
			get { return m_FiducialUID; }
		}
		public void Set_FiducialUID(string value) {
			m_FiducialUID.Empty();
			m_FiducialUID.Count = 1;
			m_FiducialUID [ 0 ] = value;
		}
		public string GetFirst_FiducialUID(string defaultValue) {
			if (m_FiducialUID.Count == 0) return defaultValue;
			return m_FiducialUID [ 0 ];
		}
		public string GetFirst_FiducialUID() {
			if (m_FiducialUID.Count == 0) throw new ApplicationException ("FiducialUID is empty");
			return m_FiducialUID [ 0 ];
		}
		
		private ST m_FiducialDescription;
		public ST FiducialDescription {
			get { return m_FiducialDescription; }
		}
		public void Set_FiducialDescription(string value) {
			m_FiducialDescription.Empty();
			m_FiducialDescription.Count = 1;
			m_FiducialDescription [ 0 ] = value;
		}
		public string GetFirst_FiducialDescription(string defaultValue) {
			if (m_FiducialDescription.Count == 0) return defaultValue;
			return m_FiducialDescription [ 0 ];
		}
		public string GetFirst_FiducialDescription() {
			if (m_FiducialDescription.Count == 0) throw new ApplicationException ("FiducialDescription is empty");
			return m_FiducialDescription [ 0 ];
		}
		
		private CS m_ShapeType;
		public CS ShapeType {
			get { return m_ShapeType; }
		}
		public void Set_ShapeType(string value) {
			m_ShapeType.Empty();
			m_ShapeType.Count = 1;
			m_ShapeType [ 0 ] = value;
		}
		public string GetFirst_ShapeType(string defaultValue) {
			if (m_ShapeType.Count == 0) return defaultValue;
			return m_ShapeType [ 0 ];
		}
		public string GetFirst_ShapeType() {
			if (m_ShapeType.Count == 0) throw new ApplicationException ("ShapeType is empty");
			return m_ShapeType [ 0 ];
		}
		
		/// <summary>
		/// The count is set and read as text. This class does not parse it or compare it with
		/// ContourData.
		/// </summary>
		private IS m_NumberOfContourPoints;
		public IS NumberOfContourPoints {
			get { return m_NumberOfContourPoints; }
		}
		public void Set_NumberOfContourPoints(string value) {
			m_NumberOfContourPoints.Empty();
			m_NumberOfContourPoints.Count = 1;
			m_NumberOfContourPoints [ 0 ] = value;
		}
		public string GetFirst_NumberOfContourPoints(string defaultValue) {
			if (m_NumberOfContourPoints.Count == 0) return defaultValue;
			return m_NumberOfContourPoints [ 0 ];
		}
		public string GetFirst_NumberOfContourPoints() {
			if (m_NumberOfContourPoints.Count == 0) throw new ApplicationException ("NumberOfContourPoints is empty");
			return m_NumberOfContourPoints [ 0 ];
		}
		
		private DS m_ContourData;
		public DS ContourData {
			get { return m_ContourData; }
		}
		/// <summary>
		/// The whole argument becomes the single value at index 0. Like the other setters, this
		/// discards any values that were read earlier.
		/// </summary>
		public void Set_ContourData(string value) {
			m_ContourData.Empty();
			m_ContourData.Count = 1;
			m_ContourData [ 0 ] = value;
		}
		public string GetFirst_ContourData(string defaultValue) {
			if (m_ContourData.Count == 0) return defaultValue;
			return m_ContourData [ 0 ];
		}
		public string GetFirst_ContourData() {
			if (m_ContourData.Count == 0) throw new ApplicationException ("ContourData is empty");
			return m_ContourData [ 0 ];
		}
		
		private FD m_ContourUncertaintyRadius;
		public FD ContourUncertaintyRadius {
			get { return m_ContourUncertaintyRadius; }
		}
		/// <summary>
		/// Unlike the string-based setters, this takes and returns a double, matching the FD
		/// element type.
		/// </summary>
		public void Set_ContourUncertaintyRadius(double value) {
			m_ContourUncertaintyRadius.Empty();
			m_ContourUncertaintyRadius.Count = 1;
			m_ContourUncertaintyRadius [ 0 ] = value;
		}
		public double GetFirst_ContourUncertaintyRadius(double defaultValue) {
			if (m_ContourUncertaintyRadius.Count == 0) return defaultValue;
			return m_ContourUncertaintyRadius [ 0 ];
		}
		public double GetFirst_ContourUncertaintyRadius() {
			if (m_ContourUncertaintyRadius.Count == 0) throw new ApplicationException ("ContourUncertaintyRadius is empty");
			return m_ContourUncertaintyRadius [ 0 ];
		}
		
		private LorbeRio.Common.Lib.IOD.Module.SpatialFiducialsModule.FiducialSetSequence.FiducialSequence.GraphicCoordinatesDataSequence.Collection m_GraphicCoordinatesDataSequence;
		public LorbeRio.Common.Lib.IOD.Module.SpatialFiducialsModule.FiducialSetSequence.FiducialSequence.GraphicCoordinatesDataSequence.Collection GraphicCoordinatesDataSequence {
			get { return m_GraphicCoordinatesDataSequence; }
		}
		public LorbeRio.Common.Lib.IOD.Module.SpatialFiducialsModule.FiducialSetSequence.FiducialSequence.GraphicCoordinatesDataSequence.Item GetAppend_GraphicCoordinatesDataSequence() {
			if (m_GraphicCoordinatesDataSequence.Count == 0) m_GraphicCoordinatesDataSequence.Append();
			return m_GraphicCoordinatesDataSequence [ 0 ];
		}
		public LorbeRio.Common.Lib.IOD.Module.SpatialFiducialsModule.FiducialSetSequence.FiducialSequence.GraphicCoordinatesDataSequence.Item GetFirst_GraphicCoordinatesDataSequence() {
			if (m_GraphicCoordinatesDataSequence.Count == 0) throw new ApplicationException ("GraphicCoordinatesDataSequence is empty");
			return m_GraphicCoordinatesDataSequence [ 0 ];
		}
		public LorbeRio.Common.Lib.IOD.Module.SpatialFiducialsModule.FiducialSetSequence.FiducialSequence.GraphicCoordinatesDataSequence.Item GetFirst_GraphicCoordinatesDataSequence(LorbeRio.Common.Lib.IOD.Module.SpatialFiducialsModule.FiducialSetSequence.FiducialSequence.GraphicCoordinatesDataSequence.Item defaultValue) {
			if (m_GraphicCoordinatesDataSequence.Count == 0) return defaultValue;
			return m_GraphicCoordinatesDataSequence [ 0 ];
		}
		

		/// <summary>
		/// Calling Create here guarantees every field is allocated before any getter, Read or
		/// DoWrite touches it.
		/// </summary>
		public Item() {
			Create();
		}

		/// <summary>
		/// FiducialIdentifier and ShapeType are marked Req, and the other single elements Optional.
		/// The two nested collections keep whatever Mandatory level their own constructors give
		/// them.
		/// </summary>
		private void Create() {
			m_FiducialIdentifier = new SH(LorbeRio.Common.Lib.DataElement.DicomTag.FiducialIdentifier);
			m_FiducialIdentifier.Mandatory = Mandatories.Req;
			m_FiducialIdentifierCodeSequence = new LorbeRio.Common.Lib.IOD.Module.SpatialFiducialsModule.FiducialSetSequence.FiducialSequence.FiducialIdentifierCodeSequence.Collection();
			m_FiducialUID = new UI(LorbeRio.Common.Lib.DataElement.DicomTag.FiducialUID);
			m_FiducialUID.Mandatory = Mandatories.Optional;
			m_FiducialDescription = new ST(LorbeRio.Common.Lib.DataElement.DicomTag.FiducialDescription);
			m_FiducialDescription.Mandatory = Mandatories.Optional;
			m_ShapeType = new CS(LorbeRio.Common.Lib.DataElement.DicomTag.ShapeType);
			m_ShapeType.Mandatory = Mandatories.Req;
			m_NumberOfContourPoints = new IS(LorbeRio.Common.Lib.DataElement.DicomTag.NumberOfContourPoints);
			m_NumberOfContourPoints.Mandatory = Mandatories.Optional;
			m_ContourData = new DS(LorbeRio.Common.Lib.DataElement.DicomTag.ContourData);
			m_ContourData.Mandatory = Mandatories.Optional;
			m_ContourUncertaintyRadius = new FD(LorbeRio.Common.Lib.DataElement.DicomTag.ContourUncertaintyRadius);
			m_ContourUncertaintyRadius.Mandatory = Mandatories.Optional;
			m_GraphicCoordinatesDataSequence = new LorbeRio.Common.Lib.IOD.Module.SpatialFiducialsModule.FiducialSetSequence.FiducialSequence.GraphicCoordinatesDataSequence.Collection();
		}
		
		/// <summary>
		/// The empty item must be added to outputSq before DoWrite runs, because DoWrite writes
		/// into the Sequence that AddItem returns.
		/// </summary>
		public void Write ( SQ outputSq ) {
			Sequence outputMsg = outputSq.AddItem();
			DoWrite(outputMsg);
		}

	
		/// <summary>
		/// Dump the values of the item to a string.
		/// Return the string.
		/// </summary>
		public string Dump(string margin)
		{
		    return "Unimplemented";
		}
		
		/// <summary>
		/// Overwrites every field of to with a copy of this item's field, so nothing in to stays
		/// shared with the source. Each cast relies on Copy returning an object of the same element
		/// type.
		/// </summary>
		public Item CopyTo(Item to) {
			to.m_FiducialIdentifier = (SH)m_FiducialIdentifier.Copy();
			to.m_FiducialIdentifierCodeSequence = (LorbeRio.Common.Lib.IOD.Module.SpatialFiducialsModule.FiducialSetSequence.FiducialSequence.FiducialIdentifierCodeSequence.Collection)m_FiducialIdentifierCodeSequence.Copy();
			to.m_FiducialUID = (UI)m_FiducialUID.Copy();
			to.m_FiducialDescription = (ST)m_FiducialDescription.Copy();
			to.m_ShapeType = (CS)m_ShapeType.Copy();
			to.m_NumberOfContourPoints = (IS)m_NumberOfContourPoints.Copy();
			to.m_ContourData = (DS)m_ContourData.Copy();
			to.m_ContourUncertaintyRadius = (FD)m_ContourUncertaintyRadius.Copy();
			to.m_GraphicCoordinatesDataSequence = (LorbeRio.Common.Lib.IOD.Module.SpatialFiducialsModule.FiducialSetSequence.FiducialSequence.GraphicCoordinatesDataSequence.Collection)m_GraphicCoordinatesDataSequence.Copy();
			return to;
		}
		
		/// <summary>
		/// Returns object, so callers must cast. Collection.CopyTo stores the result in its
		/// ArrayList without a cast.
		/// </summary>
		public object Copy() {
			return CopyTo(new Item());
		}

		
		/// <summary>
		/// Each field is skipped if marked DontSend. Otherwise it is written only when it has
		/// values or is marked ReqEmpty. Example: a Req ShapeType with Count 0 is not written,
		/// while a ReqEmpty one with Count 0 is written empty. Replace overwrites an element with
		/// the same tag already in outputMsg. The nested collections add their own SQ through
		/// Write(Sequence).
		/// </summary>
		public void DoWrite(Sequence outputMsg ) {
			if (m_FiducialIdentifier.Mandatory != Mandatories.DontSend) {
				if ((m_FiducialIdentifier.Mandatory == Mandatories.ReqEmpty) || (m_FiducialIdentifier.Count > 0)) {
					outputMsg.Add ( m_FiducialIdentifier, Sequence.DupFlag.Replace );
				}
			}
			if (m_FiducialIdentifierCodeSequence.Mandatory != Mandatories.DontSend) {
				if ((m_FiducialIdentifierCodeSequence.Mandatory == Mandatories.ReqEmpty) || (m_FiducialIdentifierCodeSequence.Count > 0)) {
					m_FiducialIdentifierCodeSequence.Write(outputMsg);
				}
			}
			if (m_FiducialUID.Mandatory != Mandatories.DontSend) {
				if ((m_FiducialUID.Mandatory == Mandatories.ReqEmpty) || (m_FiducialUID.Count > 0)) {
					outputMsg.Add ( m_FiducialUID, Sequence.DupFlag.Replace );
				}
			}
			if (m_FiducialDescription.Mandatory != Mandatories.DontSend) {
				if ((m_FiducialDescription.Mandatory == Mandatories.ReqEmpty) || (m_FiducialDescription.Count > 0)) {
					outputMsg.Add ( m_FiducialDescription, Sequence.DupFlag.Replace );
				}
			}
			if (m_ShapeType.Mandatory != Mandatories.DontSend) {
				if ((m_ShapeType.Mandatory == Mandatories.ReqEmpty) || (m_ShapeType.Count > 0)) {
					outputMsg.Add ( m_ShapeType, Sequence.DupFlag.Replace );
				}
			}
			if (m_NumberOfContourPoints.Mandatory != Mandatories.DontSend) {
				if ((m_NumberOfContourPoints.Mandatory == Mandatories.ReqEmpty) || (m_NumberOfContourPoints.Count > 0)) {
					outputMsg.Add ( m_NumberOfContourPoints, Sequence.DupFlag.Replace );
				}
			}
			if (m_ContourData.Mandatory != Mandatories.DontSend) {
				if ((m_ContourData.Mandatory == Mandatories.ReqEmpty) || (m_ContourData.Count > 0)) {
					outputMsg.Add ( m_ContourData, Sequence.DupFlag.Replace );
				}
			}
			if (m_ContourUncertaintyRadius.Mandatory != Mandatories.DontSend) {
				if ((m_ContourUncertaintyRadius.Mandatory == Mandatories.ReqEmpty) || (m_ContourUncertaintyRadius.Count > 0)) {
					outputMsg.Add ( m_ContourUncertaintyRadius, Sequence.DupFlag.Replace );
				}
			}
			if (m_GraphicCoordinatesDataSequence.Mandatory != Mandatories.DontSend) {
				if ((m_GraphicCoordinatesDataSequence.Mandatory == Mandatories.ReqEmpty) || (m_GraphicCoordinatesDataSequence.Count > 0)) {
					m_GraphicCoordinatesDataSequence.Write(outputMsg);
				}
			}
		}

		/// <summary>
		/// Each matched element is handed to SetDataElement by reference, together with the single
		/// type accepted for that field. Whether the field is replaced by obj is decided there.
		/// </summary>
		private void ReadGroup0070(Group group) {
			foreach(DataElementBase obj in group) {
				ushort nElement = obj.Tag.Element;
				switch(nElement) {
					case 0x0310: {
						Type [] allowedTypes =
							{
								typeof ( SH )
							};
						SetDataElement(ref m_FiducialIdentifier, obj, allowedTypes);
						break;
					}
					case 0x0311: {
						// The nested collection is read only when obj really is an SQ, and reading
						// appends to any nested items already present.
						if (obj is SQ) m_FiducialIdentifierCodeSequence.Read((SQ)obj);
						break;
					}
					case 0x031A: {
						Type [] allowedTypes =
							{
								typeof ( UI )
							};
						SetDataElement(ref m_FiducialUID, obj, allowedTypes);
						break;
					}
					case 0x030F: {
						Type [] allowedTypes =
							{
								typeof ( ST )
							};
						SetDataElement(ref m_FiducialDescription, obj, allowedTypes);
						break;
					}
					case 0x0306: {
						Type [] allowedTypes =
							{
								typeof ( CS )
							};
						SetDataElement(ref m_ShapeType, obj, allowedTypes);
						break;
					}
					case 0x0312: {
						Type [] allowedTypes =
							{
								typeof ( FD )
							};
						SetDataElement(ref m_ContourUncertaintyRadius, obj, allowedTypes);
						break;
					}
					case 0x0318: {
						if (obj is SQ) m_GraphicCoordinatesDataSequence.Read((SQ)obj);
						break;
					}
					case 0x0319: {
						break;
					}
					// Elements with no case here, like 0x0319 above, are skipped without error.
					default: {
						break;
					}
				}
			}
		}

		/// <summary>
		/// Only the contour point count and contour data fields come from this group. Both go
		/// through the same type-checked SetDataElement path as group 0x0070.
		/// </summary>
		private void ReadGroup3006(Group group) {
			foreach(DataElementBase obj in group) {
				ushort nElement = obj.Tag.Element;
				switch(nElement) {
					case 0x0046: {
						Type [] allowedTypes =
							{
								typeof ( IS )
							};
						SetDataElement(ref m_NumberOfContourPoints, obj, allowedTypes);
						break;
					}
					case 0x0050: {
						Type [] allowedTypes =
							{
								typeof ( DS )
							};
						SetDataElement(ref m_ContourData, obj, allowedTypes);
						break;
					}
					default: {
						break;
					}
				}
			}
		}

		/// <summary>
		/// Groups other than 0x0070 and 0x3006 are ignored. Fields absent from inputMsg keep their
		/// current values, so reading into an item that already has data merges the two.
		/// </summary>
		public void Read(Sequence inputMsg) {
			foreach(Group group in inputMsg) {
				switch(group.GroupNumber) {
					case 0x0070: {
						ReadGroup0070(group);
						break;
					}
					case 0x3006: {
						ReadGroup3006(group);
						break;
					}
					default: {
						break;
					}
				}
			}
		}
		
		/// <summary>
		/// Validates that each data element has the correct number of items.
		/// </summary>
		public void Validate()
		{
            // Single elements check their own value counts. The nested collections run Validate on
            // each of their items in turn, so checks reach every level below this item.
            m_FiducialIdentifier.ValidateCount();
            m_FiducialIdentifierCodeSequence.Validate();
            m_FiducialUID.ValidateCount();
            m_FiducialDescription.ValidateCount();
            m_ShapeType.ValidateCount();
            m_NumberOfContourPoints.ValidateCount();
            m_ContourData.ValidateCount();
            m_ContourUncertaintyRadius.ValidateCount();
            m_GraphicCoordinatesDataSequence.Validate();
		}
	}
}
