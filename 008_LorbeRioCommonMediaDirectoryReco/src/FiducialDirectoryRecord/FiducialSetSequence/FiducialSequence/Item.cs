/*
 * Holds one fiducial entry as typed data elements plus two nested sequence collections, all
 * created with their tags and send rules in the constructor. Callers fill values with the Set_
 * methods, or with GetAppend_ for nested sequences. They read values back with the paired
 * GetFirst_ methods, one returning a default and one throwing when empty. Read routes each known
 * tag of an incoming item into its field, while DoWrite sends the fields back out in declaration
 * order, filtered by each field's Mandatory setting. Copy and CopyTo duplicate every field, and
 * Validate runs the checks of all of them.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;

namespace LorbeRio.Common.Media.DirectoryRecords.FiducialDirectoryRecord.FiducialSetSequence.FiducialSequence {
	/// <summary>
	/// Each field is created once in Create, but CopyTo on a target and SetDataElement during Read
	/// may put new instances into the fields, so an element reference taken from a getter earlier
	/// can stop being the one this item uses.
	/// </summary>
	public class Item: ItemBase {
		/// <summary>
		/// Required identifier with tag 0x700310; its low part 0x310 is the case label
		/// ReadGroup0070 fills it from.
		/// </summary>
		private SH m_FiducialIdentifier;
		/// <summary>
		/// Nested sequence collection; it gets no tag here, is read from element 0x311 and writes
		/// itself through its own Write.
		/// </summary>
		private LorbeRio.Common.Media.DirectoryRecords.FiducialDirectoryRecord.FiducialSetSequence.FiducialSequence.FiducialIdentifierCodeSequence.Collection m_FiducialIdentifierCodeSequence;
		private UI m_FiducialUID;
		private ST m_FiducialDescription;
		private CS m_ShapeType;
		/// <summary>
		/// This field and ContourData sit in group 0x3006, unlike the others, so Read hands them to
		/// ReadGroup3006.
		/// </summary>
		private IS m_NumberOfContourPoints;
		private DS m_ContourData;
		/// <summary>
		/// FD carries doubles, so its setter and getters take and return double instead of string.
		/// </summary>
		private FD m_ContourUncertaintyRadius;
		private LorbeRio.Common.Media.DirectoryRecords.FiducialDirectoryRecord.FiducialSetSequence.FiducialSequence.GraphicCoordinatesDataSequence.Collection m_GraphicCoordinatesDataSequence;
		/// <summary>
		/// Gives access to the element itself, while the Set_ and GetFirst_ helpers below deal only
		/// with its first value.
		/// </summary>
		public SH FiducialIdentifier
		{
			get { return m_FiducialIdentifier; }
		}

                /// <summary>
                /// Set single value of type SH
                /// </summary>
                public void Set_FiducialIdentifier(
			string value
)
		{
			// Clearing first and then forcing a count of one leaves exactly this value, whatever
			// the element held before; an element holding two values ends up with one.
			m_FiducialIdentifier.Empty();
			m_FiducialIdentifier.Count = 1;
			m_FiducialIdentifier[0] = value;
		}

                /// <summary>
                /// Get first value of type SH
                /// </summary>
                public string GetFirst_FiducialIdentifier(string defaultValue)
                {
                        // This overload never throws on an empty element; the one below throws
                        // ApplicationException, so use it only where the value must be present.
                        if (m_FiducialIdentifier.Count == 0)
                                return defaultValue;

                        return m_FiducialIdentifier[0];
                }

                /// <summary>
                /// Get first value of type SH
                /// </summary>
                public string GetFirst_FiducialIdentifier()
                {
                        if (m_FiducialIdentifier.Count == 0)
                                throw new ApplicationException("FiducialIdentifier is empty");

                        return m_FiducialIdentifier[0];
                }

		/// <summary>
		/// The collection is exposed directly, so callers can append, index or clear items beyond
		/// the first one these helpers reach.
		/// </summary>
		public LorbeRio.Common.Media.DirectoryRecords.FiducialDirectoryRecord.FiducialSetSequence.FiducialSequence.FiducialIdentifierCodeSequence.Collection FiducialIdentifierCodeSequence
		{
			get { return m_FiducialIdentifierCodeSequence; }
		}

                /// <summary>
                /// Get the first sequence item or append a new one if the sequence is empty
                /// </summary>
                public LorbeRio.Common.Media.DirectoryRecords.FiducialDirectoryRecord.FiducialSetSequence.FiducialSequence.FiducialIdentifierCodeSequence.Item GetAppend_FiducialIdentifierCodeSequence()
                {
                        // Appends only when empty, so repeated calls return the same first item
                        // instead of adding more, and later items are never returned here.
                        if (m_FiducialIdentifierCodeSequence.Count == 0)
                                m_FiducialIdentifierCodeSequence.Append();

                        return m_FiducialIdentifierCodeSequence[0];
                }

                /// <summary>
                /// Get the first sequence item element
                /// </summary>
                public LorbeRio.Common.Media.DirectoryRecords.FiducialDirectoryRecord.FiducialSetSequence.FiducialSequence.FiducialIdentifierCodeSequence.Item GetFirst_FiducialIdentifierCodeSequence()
                {
                        // Unlike GetAppend_, this never creates an item; an empty sequence is an
                        // error here.
                        if (m_FiducialIdentifierCodeSequence.Count == 0)
                                throw new ApplicationException("FiducialIdentifierCodeSequence is empty");

                        return m_FiducialIdentifierCodeSequence[0];
                }

                /// <summary>
                /// Get the first sequence item element
                /// </summary>
                public LorbeRio.Common.Media.DirectoryRecords.FiducialDirectoryRecord.FiducialSetSequence.FiducialSequence.FiducialIdentifierCodeSequence.Item GetFirst_FiducialIdentifierCodeSequence(LorbeRio.Common.Media.DirectoryRecords.FiducialDirectoryRecord.FiducialSetSequence.FiducialSequence.FiducialIdentifierCodeSequence.Item defaultValue)
                {
                        // Returns the caller's default object as is when empty; it is not added to
                        // the sequence.
                        if (m_FiducialIdentifierCodeSequence.Count == 0)
                                return defaultValue;

                        return m_FiducialIdentifierCodeSequence[0];
                }

		public UI FiducialUID
		{
			get { return m_FiducialUID; }
		}

                /// <summary>
                /// Set single value of type UI
                /// </summary>
                public void Set_FiducialUID(
			string value
)
		{
			// Same replace-with-one pattern as Set_FiducialIdentifier; the UI value is stored as a
			// plain string with no check here.
			m_FiducialUID.Empty();
			m_FiducialUID.Count = 1;
			m_FiducialUID[0] = value;
		}

                /// <summary>
                /// Get first value of type UI
                /// </summary>
                public string GetFirst_FiducialUID(string defaultValue)
                {
                        if (m_FiducialUID.Count == 0)
                                return defaultValue;

                        return m_FiducialUID[0];
                }

                /// <summary>
                /// Get first value of type UI
                /// </summary>
                public string GetFirst_FiducialUID()
                {
                        // Throws rather than defaulting, for callers that treat a missing UID as
                        // an error.
                        if (m_FiducialUID.Count == 0)
                                throw new ApplicationException("FiducialUID is empty");

                        return m_FiducialUID[0];
                }

		public ST FiducialDescription
		{
			get { return m_FiducialDescription; }
		}

                /// <summary>
                /// Set single value of type ST
                /// </summary>
                public void Set_FiducialDescription(
			string value
)
		{
			// Any earlier description values are discarded, leaving this string as the only one.
			m_FiducialDescription.Empty();
			m_FiducialDescription.Count = 1;
			m_FiducialDescription[0] = value;
		}

                /// <summary>
                /// Get first value of type ST
                /// </summary>
                public string GetFirst_FiducialDescription(string defaultValue)
                {
                        if (m_FiducialDescription.Count == 0)
                                return defaultValue;

                        return m_FiducialDescription[0];
                }

                /// <summary>
                /// Get first value of type ST
                /// </summary>
                public string GetFirst_FiducialDescription()
                {
                        if (m_FiducialDescription.Count == 0)
                                throw new ApplicationException("FiducialDescription is empty");

                        return m_FiducialDescription[0];
                }

		public CS ShapeType
		{
			get { return m_ShapeType; }
		}

                /// <summary>
                /// Set single value of type CS
                /// </summary>
                public void Set_ShapeType(
			string value
)
		{
			// The shape code is stored as given; this method does not compare it against any list
			// of codes.
			m_ShapeType.Empty();
			m_ShapeType.Count = 1;
			m_ShapeType[0] = value;
		}

                /// <summary>
                /// Get first value of type CS
                /// </summary>
                public string GetFirst_ShapeType(string defaultValue)
                {
                        if (m_ShapeType.Count == 0)
                                return defaultValue;

                        return m_ShapeType[0];
                }

                /// <summary>
                /// Get first value of type CS
                /// </summary>
                public string GetFirst_ShapeType()
                {
                        // ShapeType is created as Req, but an empty one only fails here or in
                        // validation, because DoWrite just leaves it out.
                        if (m_ShapeType.Count == 0)
                                throw new ApplicationException("ShapeType is empty");

                        return m_ShapeType[0];
                }

		public IS NumberOfContourPoints
		{
			get { return m_NumberOfContourPoints; }
		}

                /// <summary>
                /// Set single value of type IS
                /// </summary>
                public void Set_NumberOfContourPoints(
			string value
)
		{
			// The count is taken as a string, so no numeric parsing or range check happens here,
			// and this code does not tie it to the values in ContourData.
			m_NumberOfContourPoints.Empty();
			m_NumberOfContourPoints.Count = 1;
			m_NumberOfContourPoints[0] = value;
		}

                /// <summary>
                /// Get first value of type IS
                /// </summary>
                public string GetFirst_NumberOfContourPoints(string defaultValue)
                {
                        if (m_NumberOfContourPoints.Count == 0)
                                return defaultValue;

                        return m_NumberOfContourPoints[0];
                }

                /// <summary>
                /// Get first value of type IS
                /// </summary>
                public string GetFirst_NumberOfContourPoints()
                {
                        if (m_NumberOfContourPoints.Count == 0)
                                throw new ApplicationException("NumberOfContourPoints is empty");

                        return m_NumberOfContourPoints[0];
                }

		public DS ContourData
		{
			get { return m_ContourData; }
		}

                /// <summary>
                /// Set single value of type DS
                /// </summary>
                public void Set_ContourData(
			string value
)
		{
			// Stores the given string as the single value at index 0, so earlier contour values
			// are dropped.
			m_ContourData.Empty();
			m_ContourData.Count = 1;
			m_ContourData[0] = value;
		}

                /// <summary>
                /// Get first value of type DS
                /// </summary>
                public string GetFirst_ContourData(string defaultValue)
                {
                        if (m_ContourData.Count == 0)
                                return defaultValue;

                        return m_ContourData[0];
                }

                /// <summary>
                /// Get first value of type DS
                /// </summary>
                public string GetFirst_ContourData()
                {
                        if (m_ContourData.Count == 0)
                                throw new ApplicationException("ContourData is empty");

                        return m_ContourData[0];
                }

		public FD ContourUncertaintyRadius
		{
			get { return m_ContourUncertaintyRadius; }
		}

                /// <summary>
                /// Set single value of type FD
                /// </summary>
                public void Set_ContourUncertaintyRadius(
			double value
)
		{
			// Same replace-with-one pattern, but with a double, matching the FD element type.
			m_ContourUncertaintyRadius.Empty();
			m_ContourUncertaintyRadius.Count = 1;
			m_ContourUncertaintyRadius[0] = value;
		}

                /// <summary>
                /// Get first value of type FD
                /// </summary>
                public double GetFirst_ContourUncertaintyRadius(double defaultValue)
                {
                        if (m_ContourUncertaintyRadius.Count == 0)
                                return defaultValue;

                        return m_ContourUncertaintyRadius[0];
                }

                /// <summary>
                /// Get first value of type FD
                /// </summary>
                public double GetFirst_ContourUncertaintyRadius()
                {
                        // The throwing overload suits callers that need the radius; the defaulting
                        // one above fits when a fallback value is acceptable.
                        if (m_ContourUncertaintyRadius.Count == 0)
                                throw new ApplicationException("ContourUncertaintyRadius is empty");

                        return m_ContourUncertaintyRadius[0];
                }

		public LorbeRio.Common.Media.DirectoryRecords.FiducialDirectoryRecord.FiducialSetSequence.FiducialSequence.GraphicCoordinatesDataSequence.Collection GraphicCoordinatesDataSequence
		{
			get { return m_GraphicCoordinatesDataSequence; }
		}

                /// <summary>
                /// Get the first sequence item or append a new one if the sequence is empty
                /// </summary>
                public LorbeRio.Common.Media.DirectoryRecords.FiducialDirectoryRecord.FiducialSetSequence.FiducialSequence.GraphicCoordinatesDataSequence.Item GetAppend_GraphicCoordinatesDataSequence()
                {
                        // Lazily creates the first graphic coordinates item, in the same way as
                        // GetAppend_FiducialIdentifierCodeSequence.
                        if (m_GraphicCoordinatesDataSequence.Count == 0)
                                m_GraphicCoordinatesDataSequence.Append();

                        return m_GraphicCoordinatesDataSequence[0];
                }

                /// <summary>
                /// Get the first sequence item element
                /// </summary>
                public LorbeRio.Common.Media.DirectoryRecords.FiducialDirectoryRecord.FiducialSetSequence.FiducialSequence.GraphicCoordinatesDataSequence.Item GetFirst_GraphicCoordinatesDataSequence()
                {
                        if (m_GraphicCoordinatesDataSequence.Count == 0)
                                throw new ApplicationException("GraphicCoordinatesDataSequence is empty");

                        return m_GraphicCoordinatesDataSequence[0];
                }

                /// <summary>
                /// Get the first sequence item element
                /// </summary>
                public LorbeRio.Common.Media.DirectoryRecords.FiducialDirectoryRecord.FiducialSetSequence.FiducialSequence.GraphicCoordinatesDataSequence.Item GetFirst_GraphicCoordinatesDataSequence(LorbeRio.Common.Media.DirectoryRecords.FiducialDirectoryRecord.FiducialSetSequence.FiducialSequence.GraphicCoordinatesDataSequence.Item defaultValue)
                {
                        if (m_GraphicCoordinatesDataSequence.Count == 0)
                                return defaultValue;

                        return m_GraphicCoordinatesDataSequence[0];
                }

		/// <summary>
		/// Create runs here so every field exists before any getter, setter or Read touches it.
		/// </summary>
		public Item()
		{
			Create();
		}
		private void Create()
		{
			// Each tag's high part picks the group and its low part the case label on read; for
			// example, 0x700310 is group 0x0070, handled in ReadGroup0070 under case 0x310.
			m_FiducialIdentifier = new SH(0x700310);
			// Req and Optional only matter to DoWrite through its DontSend and ReqEmpty checks;
			// with either flag an empty element is left out.
			m_FiducialIdentifier.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Req;
			// No Mandatory is assigned to the collections here, so they keep whatever their
			// constructor sets.
			m_FiducialIdentifierCodeSequence = new LorbeRio.Common.Media.DirectoryRecords.FiducialDirectoryRecord.FiducialSetSequence.FiducialSequence.FiducialIdentifierCodeSequence.Collection();
			m_FiducialUID = new UI(0x70031A);
			m_FiducialUID.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_FiducialDescription = new ST(0x70030F);
			m_FiducialDescription.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_ShapeType = new CS(0x700306);
			m_ShapeType.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Req;
			// These two tags fall in group 0x3006, which ReadGroup3006 handles under cases 0x46
			// and 0x50.
			m_NumberOfContourPoints = new IS(0x30060046);
			m_NumberOfContourPoints.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_ContourData = new DS(0x30060050);
			m_ContourData.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_ContourUncertaintyRadius = new FD(0x700312);
			m_ContourUncertaintyRadius.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_GraphicCoordinatesDataSequence = new LorbeRio.Common.Media.DirectoryRecords.FiducialDirectoryRecord.FiducialSetSequence.FiducialSequence.GraphicCoordinatesDataSequence.Collection();
		}
		/// <summary>
		/// Each call adds a fresh item to the outgoing sequence and fills it, so writing the same
		/// Item twice yields two items.
		/// </summary>
		public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
		{
			LorbeRio.Common.Lib.DataElement.Sequence outputMsg = outputSq.AddItem();
			DoWrite(outputMsg);
		}
		public  string Dump(string margin)
		{
			string s = "Unimplemented";
			return s;
		}
		/// <summary>
		/// Overwrites every field of the target with the result of that element's or collection's
		/// Copy, dropping whatever the target held, and returns the target.
		/// </summary>
		public Item CopyTo(Item to)
		{
			to.m_FiducialIdentifier = (SH)m_FiducialIdentifier.Copy();
			to.m_FiducialIdentifierCodeSequence = m_FiducialIdentifierCodeSequence.Copy();
			to.m_FiducialUID = (UI)m_FiducialUID.Copy();
			to.m_FiducialDescription = (ST)m_FiducialDescription.Copy();
			to.m_ShapeType = (CS)m_ShapeType.Copy();
			to.m_NumberOfContourPoints = (IS)m_NumberOfContourPoints.Copy();
			to.m_ContourData = (DS)m_ContourData.Copy();
			to.m_ContourUncertaintyRadius = (FD)m_ContourUncertaintyRadius.Copy();
			to.m_GraphicCoordinatesDataSequence = m_GraphicCoordinatesDataSequence.Copy();
			return to;
		}
		/// <summary>
		/// The fields Create makes for the new Item are overwritten at once by CopyTo; the result
		/// is typed object, so callers must cast it.
		/// </summary>
		public object Copy()
		{
			return CopyTo(new Item());
		}
		/// <summary>
		/// Each field is checked in declaration order: skipped when DontSend, written when ReqEmpty
		/// even with no values, and otherwise written only if it holds a value. Plain elements go
		/// in with the Replace duplicate flag, while collections add their own sequence element to
		/// the message.
		/// </summary>
		public void DoWrite(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
		{
			if (m_FiducialIdentifier.Mandatory != Mandatories.DontSend)
				if (m_FiducialIdentifier.Mandatory == Mandatories.ReqEmpty || m_FiducialIdentifier.Count > 0)
					outputMsg.Add(m_FiducialIdentifier, Sequence.DupFlag.Replace);
			if (m_FiducialIdentifierCodeSequence.Mandatory != Mandatories.DontSend)
				if (m_FiducialIdentifierCodeSequence.Mandatory == Mandatories.ReqEmpty || m_FiducialIdentifierCodeSequence.Count > 0)
					m_FiducialIdentifierCodeSequence.Write(outputMsg);
			if (m_FiducialUID.Mandatory != Mandatories.DontSend)
				if (m_FiducialUID.Mandatory == Mandatories.ReqEmpty || m_FiducialUID.Count > 0)
					outputMsg.Add(m_FiducialUID, Sequence.DupFlag.Replace);
			if (m_FiducialDescription.Mandatory != Mandatories.DontSend)
				if (m_FiducialDescription.Mandatory == Mandatories.ReqEmpty || m_FiducialDescription.Count > 0)
					outputMsg.Add(m_FiducialDescription, Sequence.DupFlag.Replace);
			if (m_ShapeType.Mandatory != Mandatories.DontSend)
				if (m_ShapeType.Mandatory == Mandatories.ReqEmpty || m_ShapeType.Count > 0)
					outputMsg.Add(m_ShapeType, Sequence.DupFlag.Replace);
			if (m_NumberOfContourPoints.Mandatory != Mandatories.DontSend)
				if (m_NumberOfContourPoints.Mandatory == Mandatories.ReqEmpty || m_NumberOfContourPoints.Count > 0)
					outputMsg.Add(m_NumberOfContourPoints, Sequence.DupFlag.Replace);
			if (m_ContourData.Mandatory != Mandatories.DontSend)
				if (m_ContourData.Mandatory == Mandatories.ReqEmpty || m_ContourData.Count > 0)
					outputMsg.Add(m_ContourData, Sequence.DupFlag.Replace);
			if (m_ContourUncertaintyRadius.Mandatory != Mandatories.DontSend)
				if (m_ContourUncertaintyRadius.Mandatory == Mandatories.ReqEmpty || m_ContourUncertaintyRadius.Count > 0)
					outputMsg.Add(m_ContourUncertaintyRadius, Sequence.DupFlag.Replace);
			if (m_GraphicCoordinatesDataSequence.Mandatory != Mandatories.DontSend)
				if (m_GraphicCoordinatesDataSequence.Mandatory == Mandatories.ReqEmpty || m_GraphicCoordinatesDataSequence.Count > 0)
					m_GraphicCoordinatesDataSequence.Write(outputMsg);
		}
		/// <summary>
		/// Switches on the element part of each tag in this group, so elements with unlisted
		/// numbers are ignored.
		/// </summary>
		private void ReadGroup0070(LorbeRio.Common.Lib.DataElement.Group group)
		{
			foreach(LorbeRio.Common.Lib.DataElement.DataElementBase element in group)
			{
				ushort groupNumber = element.Tag.Element;
				switch(groupNumber)
				{
				case (ushort)0x310:
		{
			// The one-entry list names the element class accepted for this tag; SetDataElement
			// takes the field by ref so it can replace the instance.
			Type [] dataTypes = new System.Type[] {
				typeof(SH)
			};
			SetDataElement(ref m_FiducialIdentifier, element, dataTypes);
		}
		break;
				case (ushort)0x311:
		// Only a sequence-typed element is read into the collection; any other element type under
		// this tag is skipped.
		if (element is SQ)
			m_FiducialIdentifierCodeSequence.Read((SQ)element);
		break;
				case (ushort)0x31A:
		{
			Type [] dataTypes = new System.Type[] {
				typeof(UI)
			};
			SetDataElement(ref m_FiducialUID, element, dataTypes);
		}
		break;
				case (ushort)0x30F:
		{
			Type [] dataTypes = new System.Type[] {
				typeof(ST)
			};
			SetDataElement(ref m_FiducialDescription, element, dataTypes);
		}
		break;
				case (ushort)0x306:
		{
			Type [] dataTypes = new System.Type[] {
				typeof(CS)
			};
			SetDataElement(ref m_ShapeType, element, dataTypes);
		}
		break;
				case (ushort)0x312:
		{
			Type [] dataTypes = new System.Type[] {
				typeof(FD)
			};
			SetDataElement(ref m_ContourUncertaintyRadius, element, dataTypes);
		}
		break;
				case (ushort)0x318:
		if (element is SQ)
			m_GraphicCoordinatesDataSequence.Read((SQ)element);
		break;
				// Element 0x319 is matched here, but nothing is stored for it.
				case (ushort)0x319:
		break;
				}
			}
		}
		/// <summary>
		/// Same dispatch as ReadGroup0070, for the contour count and contour data of group 0x3006.
		/// </summary>
		private void ReadGroup3006(LorbeRio.Common.Lib.DataElement.Group group)
		{
			foreach(LorbeRio.Common.Lib.DataElement.DataElementBase element in group)
			{
				ushort groupNumber = element.Tag.Element;
				switch(groupNumber)
				{
				case (ushort)0x46:
		{
			Type [] dataTypes = new System.Type[] {
				typeof(IS)
			};
			SetDataElement(ref m_NumberOfContourPoints, element, dataTypes);
		}
		break;
				case (ushort)0x50:
		{
			Type [] dataTypes = new System.Type[] {
				typeof(DS)
			};
			SetDataElement(ref m_ContourData, element, dataTypes);
		}
		break;
				}
			}
		}
		/// <summary>
		/// The group numbers here are decimal: 112 is 0x0070 and 12294 is 0x3006. Other groups are
		/// skipped, and fields whose tags never appear keep their current values, so reading into a
		/// used Item does not reset it.
		/// </summary>
		public void Read(LorbeRio.Common.Lib.DataElement.Sequence inputMsg)
		{
			foreach(LorbeRio.Common.Lib.DataElement.Group group in inputMsg)
			{
				switch(group.GroupNumber)
				{
				case (ushort)112:
		ReadGroup0070(group);
		break;
				case (ushort)12294:
		ReadGroup3006(group);
		break;
				}
			}
		}
		/// <summary>
		/// Runs each element's count check and each collection's own Validate in field order; how a
		/// failure shows up is up to those calls.
		/// </summary>
		public void Validate()
		{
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
