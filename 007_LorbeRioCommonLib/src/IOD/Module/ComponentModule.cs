/*
 * Holds twenty-two data elements describing a component and its material, and moves them between a
 * Sequence and typed fields. The constructor calls Create, which builds each element with its tag
 * and a Mandatory setting. Read fills the fields by walking groups 0x0010 and 0x0011 of an input
 * Sequence and dispatching on element number. DoWrite adds elements back to an output Sequence
 * according to Mandatory and Count. Each element has a property returning the element, a Set_
 * method that stores one value, and two GetFirst_ methods that read index 0; CopyTo and Copy
 * duplicate every element, and Dump renders them as indented text.
 */
using System;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module
{
	/// <summary>
	/// Component Module
	/// </summary>
	public class ComponentModule : IODModuleBase
	{
        /// <summary>
        /// Create gives this field Mandatory ReqEmpty, as it does m_ComponentID and
        /// m_ComponentManufacturingDate, so DoWrite adds it to the output even when it holds no
        /// value; the other nineteen fields are Optional.
        /// </summary>
        private PN m_ComponentName;
        private LO m_ComponentID;
        /// <summary>
        /// Holds LO strings; Set_OtherComponentIDs replaces the whole list with one string, so
        /// storing several values goes through the element returned by OtherComponentIDs.
        /// </summary>
        private LO m_OtherComponentIDs;
        private PN m_OtherComponentNames;
        private DA m_ComponentManufacturingDate;
        private LT m_ComponentNotes;
        /// <summary>
        /// Create binds this field to tag (0x0011, 0x0023), and ReadGroup0011 binds it to case
        /// 0x0023. The fields from here to m_InnerDiameter all belong to group 0x0011, and each
        /// pair of numbers must stay in step, or read values land in the wrong field or are
        /// dropped.
        /// </summary>
        private ST m_CadFileFormat;
        private ST m_ComponentRefSystem;
        private ST m_ComponentManufacturingProcedure;
        private ST m_ComponentManufacturer;
        private SH m_MaterialName;
        private ST m_MaterialGrade;
        private ST m_MaterialPropertiesFileId;
        private ST m_MaterialPropertiesFileFormat;
        private LT m_MaterialNotes;
        /// <summary>
        /// DS elements here carry their values as strings through Set_Thickness and
        /// GetFirst_Thickness; this class does no numeric parsing, so a caller that needs a number
        /// does the conversion.
        /// </summary>
        private DS m_Thickness;
        private DS m_MaterialPipeDiameter;
        private DS m_MaterialIsolationDiameter;
        private CS m_Shape;
        private CS m_CurvatureType;
        private DS m_OuterDiameter;
        private DS m_InnerDiameter;

        #region public methods

        /// <summary>
        /// Returns the element itself rather than a value, giving callers Count and indexing beyond
        /// index 0, which the Set_/GetFirst_ methods below do not reach.
        /// </summary>
        public PN ComponentName
        {
            get { return m_ComponentName; }
        }
        /// <summary>
        /// Clears the element, sets Count to 1 and writes index 0, so earlier values are dropped:
        /// an element that held three names holds only value afterwards, with Count 1.
        /// </summary>
        public void Set_ComponentName(PersonName value)
        {
            m_ComponentName.Empty(); m_ComponentName.Count = 1; m_ComponentName[0] = value;
        }
        /// <summary>
        /// Returns defaultValue instead of throwing when Count is 0, so callers need no Count check
        /// of their own.
        /// </summary>
        public PersonName GetFirst_ComponentName(PersonName defaultValue)
        {
            if (m_ComponentName.Count == 0)
                return defaultValue;
            return m_ComponentName[0];
        }
        /// <summary>
        /// Throws ApplicationException naming the element when Count is 0; use it only where a
        /// value is required.
        /// </summary>
        public PersonName GetFirst_ComponentName()
        {
            if (m_ComponentName.Count == 0)
                throw new ApplicationException("ComponentName is empty");
            return m_ComponentName[0];
        }

        /// <summary>
        /// LO element for the component ID; like ComponentName it is ReqEmpty, so DoWrite writes it
        /// even when Count is 0.
        /// </summary>
        public LO ComponentID
        {
            get { return m_ComponentID; }
        }
        /// <summary>
        /// Replaces all values with value; calling it twice leaves only the second string.
        /// </summary>
        public void Set_ComponentID(string value)
        {
            m_ComponentID.Empty(); m_ComponentID.Count = 1; m_ComponentID[0] = value;
        }
        /// <summary>
        /// Reads index 0 only; any further values stay reachable through ComponentID.
        /// </summary>
        public string GetFirst_ComponentID(string defaultValue)
        {
            if (m_ComponentID.Count == 0)
                return defaultValue;
            return m_ComponentID[0];
        }
        /// <summary>
        /// Throwing form of the getter, differing from the overload above only in the empty case.
        /// </summary>
        public string GetFirst_ComponentID()
        {
            if (m_ComponentID.Count == 0)
                throw new ApplicationException("ComponentID is empty");
            return m_ComponentID[0];
        }

        /// <summary>
        /// DA element whose values are DicomDateTime objects rather than strings, unlike most
        /// fields here.
        /// </summary>
        public DA ComponentManufacturingDate
        {
            get { return m_ComponentManufacturingDate; }
        }
        /// <summary>
        /// Same clear-and-store pattern as the other setters, taking a DicomDateTime.
        /// </summary>
        public void Set_ComponentManufacturingDate(DicomDateTime value)
        {
            m_ComponentManufacturingDate.Empty(); m_ComponentManufacturingDate.Count = 1; m_ComponentManufacturingDate[0] = value;
        }
        /// <summary>
        /// Returns index 0 when present; any later dates in the element are ignored.
        /// </summary>
        public DicomDateTime GetFirst_ComponentManufacturingDate(DicomDateTime defaultValue)
        {
            if (m_ComponentManufacturingDate.Count == 0)
                return defaultValue;
            return m_ComponentManufacturingDate[0];
        }
        /// <summary>
        /// Throws when Count is 0, so callers that need a fallback date use the overload taking
        /// defaultValue.
        /// </summary>
        public DicomDateTime GetFirst_ComponentManufacturingDate()
        {
            if (m_ComponentManufacturingDate.Count == 0)
                throw new ApplicationException("ComponentManufacturingDate is empty");
            return m_ComponentManufacturingDate[0];
        }
        
        /// <summary>
        /// Optional LO element; DoWrite omits it entirely while Count is 0.
        /// </summary>
        public LO OtherComponentIDs
        {
            get { return m_OtherComponentIDs; }
        }
        public void Set_OtherComponentIDs(string value)
        {
            m_OtherComponentIDs.Empty(); m_OtherComponentIDs.Count = 1; m_OtherComponentIDs[0] = value;
        }
        public string GetFirst_OtherComponentIDs(string defaultValue)
        {
            if (m_OtherComponentIDs.Count == 0)
                return defaultValue;
            return m_OtherComponentIDs[0];
        }
        public string GetFirst_OtherComponentIDs()
        {
            if (m_OtherComponentIDs.Count == 0)
                throw new ApplicationException("OtherComponentIDs is empty");
            return m_OtherComponentIDs[0];
        }

        /// <summary>
        /// PN element that, like ComponentName, stores PersonName values.
        /// </summary>
        public PN OtherComponentNames
        {
            get { return m_OtherComponentNames; }
        }
        public void Set_OtherComponentNames(PersonName value)
        {
            m_OtherComponentNames.Empty(); m_OtherComponentNames.Count = 1; m_OtherComponentNames[0] = value;
        }
        public PersonName GetFirst_OtherComponentNames(PersonName defaultValue)
        {
            if (m_OtherComponentNames.Count == 0)
                return defaultValue;
            return m_OtherComponentNames[0];
        }
        public PersonName GetFirst_OtherComponentNames()
        {
            if (m_OtherComponentNames.Count == 0)
                throw new ApplicationException("OtherComponentNames is empty");
            return m_OtherComponentNames[0];
        }

        /// <summary>
        /// SH element, read from element 0x2160 of group 0x0010.
        /// </summary>
        public SH MaterialName
        {
            get { return m_MaterialName; }
        }
        public void Set_MaterialName(string value)
        {
            m_MaterialName.Empty(); m_MaterialName.Count = 1; m_MaterialName[0] = value;
        }
        /// <summary>
        /// Returns defaultValue when MaterialName holds no values, so callers need no Count check.
        /// </summary>
        public string GetFirst_MaterialName(string defaultValue)
        {
            if (m_MaterialName.Count == 0)
                return defaultValue;
            return m_MaterialName[0];
        }
        public string GetFirst_MaterialName()
        {
            if (m_MaterialName.Count == 0)
                throw new ApplicationException("MaterialName is empty");
            return m_MaterialName[0];
        }

        /// <summary>
        /// LT element, read from element 0x4000 of group 0x0010.
        /// </summary>
        public LT ComponentNotes
        {
            get { return m_ComponentNotes; }
        }
        public void Set_ComponentNotes(string value)
        {
            m_ComponentNotes.Empty(); m_ComponentNotes.Count = 1; m_ComponentNotes[0] = value;
        }
        public string GetFirst_ComponentNotes(string defaultValue)
        {
            if (m_ComponentNotes.Count == 0)
                return defaultValue;
            return m_ComponentNotes[0];
        }
        public string GetFirst_ComponentNotes()
        {
            if (m_ComponentNotes.Count == 0)
                throw new ApplicationException("ComponentNotes is empty");
            return m_ComponentNotes[0];
        }

        /// <summary>
        /// ST element, read from element 0x0023 of group 0x0011.
        /// </summary>
        public ST CadFileFormat
        {
            get { return m_CadFileFormat; }
        }
        /// <summary>
        /// Sets m_CadFileFormat to a single value, discarding any earlier ones.
        /// </summary>
        public void Set_CadFileFormat(string value)
        {
            m_CadFileFormat.Empty(); m_CadFileFormat.Count = 1; m_CadFileFormat[0] = value;
        }
        /// <summary>
        /// GetFirst_ reads m_CadFileFormat: it returns its first value, or defaultValue when Count
        /// is 0.
        /// </summary>
        public string GetFirst_(string defaultValue)
        {
            if (m_CadFileFormat.Count == 0)
                return defaultValue;
            return m_CadFileFormat[0];
        }
        /// <summary>
        /// Parameterless GetFirst_ reads the same element and throws with the message CadFileFormat
        /// is empty when Count is 0.
        /// </summary>
        public string GetFirst_()
        {
            if (m_CadFileFormat.Count == 0)
                throw new ApplicationException("CadFileFormat is empty");
            return m_CadFileFormat[0];
        }

        /// <summary>
        /// ST element for tag (0x0011, 0x0024).
        /// </summary>
        public ST ComponentRefSystem
        {
            get { return m_ComponentRefSystem; }
        }
        /// <summary>
        /// Set_ stores value into m_ComponentRefSystem, replacing earlier values; it is the only
        /// setter for that element.
        /// </summary>
        public void Set_(string value)
        {
            m_ComponentRefSystem.Empty(); m_ComponentRefSystem.Count = 1; m_ComponentRefSystem[0] = value;
        }
        public string GetFirst_ComponentRefSystem(string defaultValue)
        {
            if (m_ComponentRefSystem.Count == 0)
                return defaultValue;
            return m_ComponentRefSystem[0];
        }
        public string GetFirst_ComponentRefSystem()
        {
            if (m_ComponentRefSystem.Count == 0)
                throw new ApplicationException("ComponentRefSystem is empty");
            return m_ComponentRefSystem[0];
        }

        /// <summary>
        /// The property, setter and getters spelled ComponentManufaturingProcedure all work on
        /// m_ComponentManufacturingProcedure, tag (0x0011, 0x0025).
        /// </summary>
        public ST ComponentManufaturingProcedure
        {
            get { return m_ComponentManufacturingProcedure; }
        }
        public void Set_ComponentManufaturingProcedure(string value)
        {
            m_ComponentManufacturingProcedure.Empty(); m_ComponentManufacturingProcedure.Count = 1; m_ComponentManufacturingProcedure[0] = value;
        }
        public string GetFirst_ComponentManufaturingProcedure(string defaultValue)
        {
            if (m_ComponentManufacturingProcedure.Count == 0)
                return defaultValue;
            return m_ComponentManufacturingProcedure[0];
        }
        public string GetFirst_ComponentManufaturingProcedure()
        {
            if (m_ComponentManufacturingProcedure.Count == 0)
                throw new ApplicationException("ComponentManufaturingProcedure is empty");
            return m_ComponentManufacturingProcedure[0];
        }

        /// <summary>
        /// ST element for tag (0x0011, 0x0028).
        /// </summary>
        public ST ComponentManufacturer
        {
            get { return m_ComponentManufacturer; }
        }
        /// <summary>
        /// Set_ComponentManufacture writes m_ComponentManufacturer, the same element that
        /// ComponentManufacturer and GetFirst_ComponentManufacturer read.
        /// </summary>
        public void Set_ComponentManufacture(string value)
        {
            m_ComponentManufacturer.Empty(); m_ComponentManufacturer.Count = 1; m_ComponentManufacturer[0] = value;
        }
        public string GetFirst_ComponentManufacturer(string defaultValue)
        {
            if (m_ComponentManufacturer.Count == 0)
                return defaultValue;
            return m_ComponentManufacturer[0];
        }
        public string GetFirst_ComponentManufacturer()
        {
            if (m_ComponentManufacturer.Count == 0)
                throw new ApplicationException("ComponentManufacturer is empty");
            return m_ComponentManufacturer[0];
        }

        /// <summary>
        /// ST element at (0x0011, 0x0042); the material fields use element numbers 0x0042, 0x0044,
        /// 0x0045 and 0x0046 in group 0x0011.
        /// </summary>
        public ST MaterialGrade
        {
            get { return m_MaterialGrade; }
        }
        public void Set_MaterialGrade(string value)
        {
            m_MaterialGrade.Empty(); m_MaterialGrade.Count = 1; m_MaterialGrade[0] = value;
        }
        public string GetFirst_MaterialGrade(string defaultValue)
        {
            if (m_MaterialGrade.Count == 0)
                return defaultValue;
            return m_MaterialGrade[0];
        }
        public string GetFirst_MaterialGrade()
        {
            if (m_MaterialGrade.Count == 0)
                throw new ApplicationException("MaterialGrade is empty");
            return m_MaterialGrade[0];
        }

        /// <summary>
        /// ST element at (0x0011, 0x0044).
        /// </summary>
        public ST MaterialPropertiesFileId
        {
            get { return m_MaterialPropertiesFileId; }
        }
        public void Set_MaterialPropertiesFileId(string value)
        {
            m_MaterialPropertiesFileId.Empty(); m_MaterialPropertiesFileId.Count = 1; m_MaterialPropertiesFileId[0] = value;
        }
        public string GetFirst_MaterialPropertiesFileId(string defaultValue)
        {
            if (m_MaterialPropertiesFileId.Count == 0)
                return defaultValue;
            return m_MaterialPropertiesFileId[0];
        }
        public string GetFirst_MaterialPropertiesFileId()
        {
            if (m_MaterialPropertiesFileId.Count == 0)
                throw new ApplicationException("MaterialPropertiesFileId is empty");
            return m_MaterialPropertiesFileId[0];
        }

        /// <summary>
        /// ST element at (0x0011, 0x0045).
        /// </summary>
        public ST MaterialPropertiesFileFormat
        {
            get { return m_MaterialPropertiesFileFormat; }
        }
        public void Set_MaterialPropertiesFileFormat(string value)
        {
            m_MaterialPropertiesFileFormat.Empty(); m_MaterialPropertiesFileFormat.Count = 1; m_MaterialPropertiesFileFormat[0] = value;
        }
        public string GetFirst_MaterialPropertiesFileFormat(string defaultValue)
        {
            if (m_MaterialPropertiesFileFormat.Count == 0)
                return defaultValue;
            return m_MaterialPropertiesFileFormat[0];
        }
        public string GetFirst_MaterialPropertiesFileFormat()
        {
            if (m_MaterialPropertiesFileFormat.Count == 0)
                throw new ApplicationException("MaterialPropertiesFileFormat is empty");
            return m_MaterialPropertiesFileFormat[0];
        }

        /// <summary>
        /// LT element at (0x0011, 0x0046); its getters return defaultValue or throw when Count is
        /// 0, as for the other elements.
        /// </summary>
        public LT MaterialNotes
        {
            get { return m_MaterialNotes; }
        }
        public void Set_MaterialNotes(string value)
        {
            m_MaterialNotes.Empty(); m_MaterialNotes.Count = 1; m_MaterialNotes[0] = value;
        }
        public string GetFirst_MaterialNotes(string defaultValue)
        {
            if (m_MaterialNotes.Count == 0)
                return defaultValue;
            return m_MaterialNotes[0];
        }
        public string GetFirst_MaterialNotes()
        {
            if (m_MaterialNotes.Count == 0)
                throw new ApplicationException("MaterialNotes is empty");
            return m_MaterialNotes[0];
        }


        /// <summary>
        /// DS element at (0x0011, 0x0030).
        /// </summary>
        public DS Thickness
        {
            get { return m_Thickness; }
        }
        /// <summary>
        /// Takes the thickness as a string, not a number, so the caller chooses its formatting.
        /// </summary>
        public void Set_Thickness(string value)
        {
            m_Thickness.Empty(); m_Thickness.Count = 1; m_Thickness[0] = value;
        }
        public string GetFirst_Thickness(string defaultValue)
        {
            if (m_Thickness.Count == 0)
                return defaultValue;
            return m_Thickness[0];
        }
        public string GetFirst_Thickness()
        {
            if (m_Thickness.Count == 0)
                throw new ApplicationException("Thickness is empty");
            return m_Thickness[0];
        }

        /// <summary>
        /// DS element at (0x0011, 0x0032).
        /// </summary>
        public DS MaterialPipeDiameter
        {
            get { return m_MaterialPipeDiameter; }
        }
        public void Set_MaterialPipeDiameter(string value)
        {
            m_MaterialPipeDiameter.Empty(); m_MaterialPipeDiameter.Count = 1; m_MaterialPipeDiameter[0] = value;
        }
        public string GetFirst_MaterialPipeDiameter(string defaultValue)
        {
            if (m_MaterialPipeDiameter.Count == 0)
                return defaultValue;
            return m_MaterialPipeDiameter[0];
        }
        public string GetFirst_MaterialPipeDiameter()
        {
            if (m_MaterialPipeDiameter.Count == 0)
                throw new ApplicationException("MaterialPipeDiameter is empty");
            return m_MaterialPipeDiameter[0];
        }

        /// <summary>
        /// DS element at (0x0011, 0x0034).
        /// </summary>
        public DS MaterialIsolationDiameter
        {
            get { return m_MaterialIsolationDiameter; }
        }
        public void Set_MaterialIsolationDiameter(string value)
        {
            m_MaterialIsolationDiameter.Empty(); m_MaterialIsolationDiameter.Count = 1; m_MaterialIsolationDiameter[0] = value;
        }
        public string GetFirst_MaterialIsolationDiameter(string defaultValue)
        {
            if (m_MaterialIsolationDiameter.Count == 0)
                return defaultValue;
            return m_MaterialIsolationDiameter[0];
        }
        public string GetFirst_MaterialIsolationDiameter()
        {
            if (m_MaterialIsolationDiameter.Count == 0)
                throw new ApplicationException("MaterialIsolationDiameter is empty");
            return m_MaterialIsolationDiameter[0];
        }

        /// <summary>
        /// CS element at (0x0011, 0x0050), taking string values.
        /// </summary>
        public CS Shape
        {
            get { return m_Shape; }
        }
        public void Set_Shape(string value)
        {
            m_Shape.Empty(); m_Shape.Count = 1; m_Shape[0] = value;
        }
        /// <summary>
        /// Returns the stored code string as it is; nothing here checks it against a set of allowed
        /// codes.
        /// </summary>
        public string GetFirst_Shape(string defaultValue)
        {
            if (m_Shape.Count == 0)
                return defaultValue;
            return m_Shape[0];
        }
        public string GetFirst_Shape()
        {
            if (m_Shape.Count == 0)
                throw new ApplicationException("Shape is empty");
            return m_Shape[0];
        }

        /// <summary>
        /// CS element at (0x0011, 0x0052).
        /// </summary>
        public CS CurvatureType
        {
            get { return m_CurvatureType; }
        }
        public void Set_CurvatureType(string value)
        {
            m_CurvatureType.Empty(); m_CurvatureType.Count = 1; m_CurvatureType[0] = value;
        }
        public string GetFirst_CurvatureType(string defaultValue)
        {
            if (m_CurvatureType.Count == 0)
                return defaultValue;
            return m_CurvatureType[0];
        }
        public string GetFirst_CurvatureType()
        {
            if (m_CurvatureType.Count == 0)
                throw new ApplicationException("CurvatureType is empty");
            return m_CurvatureType[0];
        }

        /// <summary>
        /// DS element at (0x0011, 0x0054).
        /// </summary>
        public DS OuterDiameter
        {
            get { return m_OuterDiameter; }
        }
        public void Set_OuterDiameter(string value)
        {
            m_OuterDiameter.Empty(); m_OuterDiameter.Count = 1; m_OuterDiameter[0] = value;
        }
        public string GetFirst_OuterDiameter(string defaultValue)
        {
            if (m_OuterDiameter.Count == 0)
                return defaultValue;
            return m_OuterDiameter[0];
        }
        public string GetFirst_OuterDiameter()
        {
            if (m_OuterDiameter.Count == 0)
                throw new ApplicationException("OuterDiameter is empty");
            return m_OuterDiameter[0];
        }

        /// <summary>
        /// DS element at (0x0011, 0x0056).
        /// </summary>
        public DS InnerDiameter
        {
            get { return m_InnerDiameter; }
        }
        /// <summary>
        /// Set_m_InnerDiameter is the setter for m_InnerDiameter and replaces its values with
        /// value.
        /// </summary>
        public void Set_m_InnerDiameter(string value)
        {
            m_InnerDiameter.Empty(); m_InnerDiameter.Count = 1; m_InnerDiameter[0] = value;
        }
        public string GetFirst_InnerDiameter(string defaultValue)
        {
            if (m_InnerDiameter.Count == 0)
                return defaultValue;
            return m_InnerDiameter[0];
        }
        public string GetFirst_InnerDiameter()
        {
            if (m_InnerDiameter.Count == 0)
                throw new ApplicationException("InnerDiameter is empty");
            return m_InnerDiameter[0];
        }
        #endregion

        #region constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public ComponentModule()
            : base()
        {
            // Create runs here so every element field is assigned before any property, setter or
            // Read touches it. Copy also relies on this, since it builds a new ComponentModule and
            // then overwrites its fields.
            Create();
        }

        /// <summary>
        /// create element
        /// </summary>
        private void Create()
        {
            // Builds each element with its tag and sets Mandatory. The tag given here is what the
            // element carries into DoWrite, while Read matches incoming elements by the numbers in
            // its switch statements, so the two must agree.
            m_ComponentName = new PN(DicomTag.ComponentName);
            // ReqEmpty makes DoWrite emit the element even when Count is 0; only the first three
            // elements get it.
            m_ComponentName.Mandatory = Mandatories.ReqEmpty;

            m_ComponentID = new LO(DicomTag.ComponentIDNumber);
            m_ComponentID.Mandatory = Mandatories.ReqEmpty;

            m_ComponentManufacturingDate = new DA(DicomTag.ComponentManufacturingDate);
            m_ComponentManufacturingDate.Mandatory = Mandatories.ReqEmpty;

            m_OtherComponentIDs = new LO(DicomTag.OtherComponentIDs);
            // Optional makes DoWrite skip the element while Count is 0.
            m_OtherComponentIDs.Mandatory = Mandatories.Optional;

            m_OtherComponentNames = new PN(DicomTag.OtherComponentNames);
            m_OtherComponentNames.Mandatory = Mandatories.Optional;

            m_MaterialName = new SH(DicomTag.MaterialName);
            m_MaterialName.Mandatory = Mandatories.Optional;

            m_ComponentNotes = new LT(DicomTag.ComponentNotes);
            m_ComponentNotes.Mandatory = Mandatories.Optional;

            // Group 0x0011 elements are built from explicit numbers, and the same numbers appear
            // as the case labels in ReadGroup0011.
            m_CadFileFormat = new ST(new DicomTag(0x0011, 0x0023));
            m_CadFileFormat.Mandatory = Mandatories.Optional;

            m_ComponentRefSystem = new ST(new DicomTag(0x0011, 0x0024));
            m_ComponentRefSystem.Mandatory = Mandatories.Optional;

            m_ComponentManufacturingProcedure = new ST(new DicomTag(0x0011, 0x0025));
            m_ComponentManufacturingProcedure.Mandatory = Mandatories.Optional;

            m_ComponentManufacturer = new ST(new DicomTag(0x0011, 0x0028));
            m_ComponentManufacturer.Mandatory = Mandatories.Optional;

            m_MaterialGrade = new ST(new DicomTag(0x0011, 0x0042));
            m_MaterialGrade.Mandatory = Mandatories.Optional;

            m_MaterialPropertiesFileId = new ST(new DicomTag(0x0011, 0x0044));
            m_MaterialPropertiesFileId.Mandatory = Mandatories.Optional;

            m_MaterialPropertiesFileFormat = new ST(new DicomTag(0x0011, 0x0045));
            m_MaterialPropertiesFileFormat.Mandatory = Mandatories.Optional;

            m_MaterialNotes = new LT(new DicomTag(0x0011, 0x0046));
            m_MaterialNotes.Mandatory = Mandatories.Optional;

            // Thickness through InnerDiameter use even element numbers from 0x0030 to 0x0056, with
            // gaps; each one has a case in ReadGroup0011.
            m_Thickness = new DS(new DicomTag(0x0011, 0x0030));
            m_Thickness.Mandatory = Mandatories.Optional;

            m_MaterialPipeDiameter = new DS(new DicomTag(0x0011, 0x0032));
            m_MaterialPipeDiameter.Mandatory = Mandatories.Optional;

            m_MaterialIsolationDiameter = new DS(new DicomTag(0x0011, 0x0034));
            m_MaterialIsolationDiameter.Mandatory = Mandatories.Optional;

            m_Shape = new CS(new DicomTag(0x0011, 0x0050));
            m_Shape.Mandatory = Mandatories.Optional;

            m_CurvatureType = new CS(new DicomTag(0x0011, 0x0052));
            m_CurvatureType.Mandatory = Mandatories.Optional;

            m_OuterDiameter = new DS(new DicomTag(0x0011, 0x0054));
            m_OuterDiameter.Mandatory = Mandatories.Optional;

            m_InnerDiameter = new DS(new DicomTag(0x0011, 0x0056));
            m_InnerDiameter.Mandatory = Mandatories.Optional;
        }

        /// <summary>
        /// Validate
        /// </summary>
        public void Validate()
        {
            // Calls ValidateCount on all twenty-two elements in the order Create builds them; it
            // inspects no values itself and makes no checks across elements.
            m_ComponentName.ValidateCount();
            m_ComponentID.ValidateCount();
            m_ComponentManufacturingDate.ValidateCount();
            m_OtherComponentIDs.ValidateCount();
            m_OtherComponentNames.ValidateCount();
            m_MaterialName.ValidateCount();
            m_ComponentNotes.ValidateCount();
            m_CadFileFormat.ValidateCount();
            m_ComponentRefSystem.ValidateCount();
            m_ComponentManufacturingProcedure.ValidateCount();
            m_ComponentManufacturer.ValidateCount();
            m_MaterialGrade.ValidateCount();
            m_MaterialPropertiesFileId.ValidateCount();
            m_MaterialPropertiesFileFormat.ValidateCount();
            m_MaterialNotes.ValidateCount();
            m_Thickness.ValidateCount();
            m_MaterialPipeDiameter.ValidateCount();
            m_MaterialIsolationDiameter.ValidateCount();
            m_Shape.ValidateCount();
            m_CurvatureType.ValidateCount();
            m_OuterDiameter.ValidateCount();
            m_InnerDiameter.ValidateCount();
        }
        #endregion

        #region read/write

        /// <summary>
        /// Read group 0010
        /// </summary>
        private void ReadGroup0010(Group group)
        {
            // Walks each element of group 0x0010 and keys only on the element number; elements not
            // listed fall through the switch and are ignored.
            foreach (DataElementBase dataElement in group)
            {
                switch (dataElement.Tag.Element)
                {
                    case 0x0010:
                        // Each case passes a one-entry type array naming the single element class
                        // accepted for that field. It passes the field by ref, so SetDataElement
                        // can assign a new element object to it.
                        System.Type[] types = new System.Type[1] { typeof(PN)};
                        SetDataElement(ref m_ComponentName, dataElement, types);
                        break;
                    case 0x0020:
                        System.Type[] types2 = new System.Type[1] { typeof(LO)};
                        SetDataElement(ref m_ComponentID, dataElement, types2);
                        break;
                    case 0x0030:
                        System.Type[] types3 = new System.Type[1] { typeof(DA) };
                        SetDataElement(ref m_ComponentManufacturingDate, dataElement, types3);
                        break;
                    // Elements 0x1000 and 0x1001 feed the Optional OtherComponentIDs and
                    // OtherComponentNames fields.
                    case 0x1000:
                        System.Type[] types7 = new System.Type[1] { typeof(LO) };
                        SetDataElement(ref m_OtherComponentIDs, dataElement, types7);
                        break;
                    case 0x1001:
                        System.Type[] types8 = new System.Type[1] { typeof(PN) };
                        SetDataElement(ref m_OtherComponentNames, dataElement, types8);
                        break;
                    case 0x2160:
                        System.Type[] types9 = new System.Type[1] { typeof(SH) };
                        SetDataElement(ref m_MaterialName, dataElement, types9);
                        break;
                    case 0x4000:
                        System.Type[] types11 = new System.Type[1] { typeof(LT) };
                        SetDataElement(ref m_ComponentNotes, dataElement, types11);
                        break;
                }
            }
        }

        /// <summary>
        /// Read group 0011
        /// </summary>
        private void ReadGroup0011(Group group)
        {
            // Same dispatch as ReadGroup0010, applied to group 0x0011; the case labels are out of
            // numeric order, which does not change matching.
            foreach (DataElementBase dataElement in group)
            {
                switch (dataElement.Tag.Element)
                {
                    // Only ST is accepted here, matching the ST element Create builds for (0x0011,
                    // 0x0023).
                    case 0x0023:
                        System.Type[] types = new System.Type[1] { typeof(ST) };
                        SetDataElement(ref m_CadFileFormat, dataElement, types);
                        break;
                    case 0x0024:
                        System.Type[] types2 = new System.Type[1] { typeof(ST) };
                        SetDataElement(ref m_ComponentRefSystem, dataElement, types2);
                        break;
                    case 0x0025:
                        System.Type[] types3 = new System.Type[1] { typeof(ST) };
                        SetDataElement(ref m_ComponentManufacturingProcedure, dataElement, types3);
                        break;
                    case 0x0028:
                        System.Type[] types7 = new System.Type[1] { typeof(ST) };
                        SetDataElement(ref m_ComponentManufacturer, dataElement, types7);
                        break;
                    case 0x0042:
                        System.Type[] types8 = new System.Type[1] { typeof(ST) };
                        SetDataElement(ref m_MaterialGrade, dataElement, types8);
                        break;
                    case 0x0044:
                        System.Type[] types9 = new System.Type[1] { typeof(ST) };
                        SetDataElement(ref m_MaterialPropertiesFileId, dataElement, types9);
                        break;
                    case 0x0045:
                        System.Type[] types10 = new System.Type[1] { typeof(ST) };
                        SetDataElement(ref m_MaterialPropertiesFileFormat, dataElement, types10);
                        break;
                    case 0x0046:
                        // 0x0046 is the one LT element in this group.
                        System.Type[] types18 = new System.Type[1] { typeof(LT) };
                        SetDataElement(ref m_MaterialNotes, dataElement, types18);
                        break;
                    // Cases 0x0030 to 0x0056 cover the DS and CS dimension and shape elements.
                    case 0x0030:
                        System.Type[] types11 = new System.Type[1] { typeof(DS) };
                        SetDataElement(ref m_Thickness, dataElement, types11);
                        break;
                    case 0x0032:
                        System.Type[] types12 = new System.Type[1] { typeof(DS) };
                        SetDataElement(ref m_MaterialPipeDiameter, dataElement, types12);
                        break;
                    case 0x0034:
                        System.Type[] types13 = new System.Type[1] { typeof(DS) };
                        SetDataElement(ref m_MaterialIsolationDiameter, dataElement, types13);
                        break;
                    case 0x0050:
                        System.Type[] types14 = new System.Type[1] { typeof(CS) };
                        SetDataElement(ref m_Shape, dataElement, types14);
                        break;
                    case 0x0052:
                        System.Type[] types15 = new System.Type[1] { typeof(CS) };
                        SetDataElement(ref m_CurvatureType, dataElement, types15);
                        break;
                    case 0x0054:
                        System.Type[] types16 = new System.Type[1] { typeof(DS) };
                        SetDataElement(ref m_OuterDiameter, dataElement, types16);
                        break;
                    case 0x0056:
                        System.Type[] types17 = new System.Type[1] { typeof(DS) };
                        SetDataElement(ref m_InnerDiameter, dataElement, types17);
                        break;
                }
            }
        }

        /// <summary>
        /// reads this module
        /// </summary>
        public override void Read(Sequence inputMsg)
        {
            // read common parts
            base.Read(inputMsg);

            // base.Read has already handled the common parts. This loop visits every group, hands
            // only 0x0010 and 0x0011 to the helpers and ignores the rest, so if a group is absent
            // its fields keep whatever they held before Read.
            foreach (Group group in inputMsg)
            {
                switch (group.GroupNumber)
                {
                    case 0x0010:
                        ReadGroup0010(group);
                        break;
                    case 0x0011:
                        ReadGroup0011(group);
                        break;
                }
            }
        }

        /// <summary>
        /// DoWrite this module methods
        /// </summary>
        public override void DoWrite(Sequence outputMsg)
        {
            // write common parts
            base.DoWrite(outputMsg);

            // write data elements
            if (m_ComponentName.Mandatory != Mandatories.DontSend)
            {
                // An element is added when it is ReqEmpty or has at least one value. For example,
                // m_ComponentName with Count 0 and ReqEmpty is added empty, m_MaterialName with
                // Count 0 and Optional is skipped, and an element set to DontSend is never added,
                // whatever its Count.
                if (m_ComponentName.Mandatory == Mandatories.ReqEmpty || m_ComponentName.Count > 0)
                    outputMsg.Add(m_ComponentName, Sequence.DupFlag.Replace);
            }

            // Create sets no element to DontSend, so the outer check matters only when Mandatory
            // is changed after construction.
            if (m_ComponentID.Mandatory != Mandatories.DontSend)
            {
                if (m_ComponentID.Mandatory == Mandatories.ReqEmpty || m_ComponentID.Count > 0)
                    outputMsg.Add(m_ComponentID, Sequence.DupFlag.Replace);
            }

            if (m_ComponentManufacturingDate.Mandatory != Mandatories.DontSend)
            {
                if (m_ComponentManufacturingDate.Mandatory == Mandatories.ReqEmpty || m_ComponentManufacturingDate.Count > 0)
                    outputMsg.Add(m_ComponentManufacturingDate, Sequence.DupFlag.Replace);
            }

            if (m_OtherComponentIDs.Mandatory != Mandatories.DontSend)
            {
                if (m_OtherComponentIDs.Mandatory == Mandatories.ReqEmpty || m_OtherComponentIDs.Count > 0)
                    outputMsg.Add(m_OtherComponentIDs, Sequence.DupFlag.Replace);
            }

            if (m_OtherComponentNames.Mandatory != Mandatories.DontSend)
            {
                if (m_OtherComponentNames.Mandatory == Mandatories.ReqEmpty || m_OtherComponentNames.Count > 0)
                    outputMsg.Add(m_OtherComponentNames, Sequence.DupFlag.Replace);
            }

            if (m_MaterialName.Mandatory != Mandatories.DontSend)
            {
                if (m_MaterialName.Mandatory == Mandatories.ReqEmpty || m_MaterialName.Count > 0)
                    outputMsg.Add(m_MaterialName, Sequence.DupFlag.Replace);
            }

            if (m_ComponentNotes.Mandatory != Mandatories.DontSend)
            {
                if (m_ComponentNotes.Mandatory == Mandatories.ReqEmpty || m_ComponentNotes.Count > 0)
                    outputMsg.Add(m_ComponentNotes, Sequence.DupFlag.Replace);
            }


            // Group 0x0011 elements follow the same rule; Create makes all of them Optional, so
            // each appears only when it holds a value.
            if (m_CadFileFormat.Mandatory != Mandatories.DontSend)
            {
                if (m_CadFileFormat.Mandatory == Mandatories.ReqEmpty || m_CadFileFormat.Count > 0)
                    outputMsg.Add(m_CadFileFormat, Sequence.DupFlag.Replace);
            }

            if (m_ComponentRefSystem.Mandatory != Mandatories.DontSend)
            {
                if (m_ComponentRefSystem.Mandatory == Mandatories.ReqEmpty || m_ComponentRefSystem.Count > 0)
                    outputMsg.Add(m_ComponentRefSystem, Sequence.DupFlag.Replace);
            }

            if (m_ComponentManufacturingProcedure.Mandatory != Mandatories.DontSend)
            {
                if (m_ComponentManufacturingProcedure.Mandatory == Mandatories.ReqEmpty || m_ComponentManufacturingProcedure.Count > 0)
                    outputMsg.Add(m_ComponentManufacturingProcedure, Sequence.DupFlag.Replace);
            }

            if (m_ComponentManufacturer.Mandatory != Mandatories.DontSend)
            {
                if (m_ComponentManufacturer.Mandatory == Mandatories.ReqEmpty || m_ComponentManufacturer.Count > 0)
                    outputMsg.Add(m_ComponentManufacturer, Sequence.DupFlag.Replace);
            }

            if (m_MaterialGrade.Mandatory != Mandatories.DontSend)
            {
                if (m_MaterialGrade.Mandatory == Mandatories.ReqEmpty || m_MaterialGrade.Count > 0)
                    outputMsg.Add(m_MaterialGrade, Sequence.DupFlag.Replace);
            }


            if (m_MaterialPropertiesFileId.Mandatory != Mandatories.DontSend)
            {
                if (m_MaterialPropertiesFileId.Mandatory == Mandatories.ReqEmpty || m_MaterialPropertiesFileId.Count > 0)
                    outputMsg.Add(m_MaterialPropertiesFileId, Sequence.DupFlag.Replace);
            }

            if (m_MaterialPropertiesFileFormat.Mandatory != Mandatories.DontSend)
            {
                if (m_MaterialPropertiesFileFormat.Mandatory == Mandatories.ReqEmpty || m_MaterialPropertiesFileFormat.Count > 0)
                    outputMsg.Add(m_MaterialPropertiesFileFormat, Sequence.DupFlag.Replace);
            }

            if (m_MaterialNotes.Mandatory != Mandatories.DontSend)
            {
                if (m_MaterialNotes.Mandatory == Mandatories.ReqEmpty || m_MaterialNotes.Count > 0)
                    outputMsg.Add(m_MaterialNotes, Sequence.DupFlag.Replace);
            }

            if (m_Thickness.Mandatory != Mandatories.DontSend)
            {
                if (m_Thickness.Mandatory == Mandatories.ReqEmpty || m_Thickness.Count > 0)
                    outputMsg.Add(m_Thickness, Sequence.DupFlag.Replace);
            }

            if (m_MaterialPipeDiameter.Mandatory != Mandatories.DontSend)
            {
                if (m_MaterialPipeDiameter.Mandatory == Mandatories.ReqEmpty || m_MaterialPipeDiameter.Count > 0)
                    outputMsg.Add(m_MaterialPipeDiameter, Sequence.DupFlag.Replace);
            }

            if (m_MaterialIsolationDiameter.Mandatory != Mandatories.DontSend)
            {
                if (m_MaterialIsolationDiameter.Mandatory == Mandatories.ReqEmpty || m_MaterialIsolationDiameter.Count > 0)
                    outputMsg.Add(m_MaterialIsolationDiameter, Sequence.DupFlag.Replace);
            }


            if (m_Shape.Mandatory != Mandatories.DontSend)
            {
                if (m_Shape.Mandatory == Mandatories.ReqEmpty || m_Shape.Count > 0)
                    outputMsg.Add(m_Shape, Sequence.DupFlag.Replace);
            }

            if (m_CurvatureType.Mandatory != Mandatories.DontSend)
            {
                if (m_CurvatureType.Mandatory == Mandatories.ReqEmpty || m_CurvatureType.Count > 0)
                    outputMsg.Add(m_CurvatureType, Sequence.DupFlag.Replace);
            }

            if (m_OuterDiameter.Mandatory != Mandatories.DontSend)
            {
                if (m_OuterDiameter.Mandatory == Mandatories.ReqEmpty || m_OuterDiameter.Count > 0)
                    outputMsg.Add(m_OuterDiameter, Sequence.DupFlag.Replace);
            }

            if (m_InnerDiameter.Mandatory != Mandatories.DontSend)
            {
                if (m_InnerDiameter.Mandatory == Mandatories.ReqEmpty || m_InnerDiameter.Count > 0)
                    outputMsg.Add(m_InnerDiameter, Sequence.DupFlag.Replace);
            }
        }
        #endregion

        #region Copy

        /// <summary>
        /// Copy to Object
        /// </summary>
        public ComponentModule CopyTo(ComponentModule to)
        {
            // copy common parts
            base.CopyTo(to);


            // Replaces each field of to with a copy made by that element's Copy, cast back to the
            // field's type; if Copy returned a different type, the cast would throw
            // InvalidCastException.
            to.m_ComponentName = (PN)this.m_ComponentName.Copy();
            to.m_ComponentID = (LO)this.m_ComponentID.Copy();
            to.m_ComponentManufacturingDate = (DA)this.m_ComponentManufacturingDate.Copy();
            to.m_OtherComponentIDs = (LO)this.m_OtherComponentIDs.Copy();
            to.m_OtherComponentNames = (PN)this.m_OtherComponentNames.Copy();
            to.m_MaterialName = (SH)this.m_MaterialName.Copy();
            to.m_ComponentNotes = (LT)this.m_ComponentNotes.Copy();

            // The group 0x0011 elements are copied the same way, in the order DoWrite writes them.
            to.m_CadFileFormat = (ST)this.m_CadFileFormat.Copy();
            to.m_ComponentRefSystem = (ST)this.m_ComponentRefSystem.Copy();
            to.m_ComponentManufacturingProcedure = (ST)this.m_ComponentManufacturingProcedure.Copy();
            to.m_ComponentManufacturer = (ST)this.m_ComponentManufacturer.Copy();
            to.m_MaterialGrade = (ST)this.m_MaterialGrade.Copy();
            to.m_MaterialPropertiesFileId = (ST)this.m_MaterialPropertiesFileId.Copy();
            to.m_MaterialPropertiesFileFormat = (ST)this.m_MaterialPropertiesFileFormat.Copy();
            to.m_MaterialNotes = (LT)this.m_MaterialNotes.Copy();
            to.m_Thickness = (DS)this.m_Thickness.Copy();
            to.m_MaterialPipeDiameter = (DS)this.m_MaterialPipeDiameter.Copy();
            to.m_MaterialIsolationDiameter = (DS)this.m_MaterialIsolationDiameter.Copy();
            to.m_Shape = (CS)this.m_Shape.Copy();
            to.m_CurvatureType = (CS)this.m_CurvatureType.Copy();
            to.m_OuterDiameter = (DS)this.m_OuterDiameter.Copy();
            to.m_InnerDiameter = (DS)this.m_InnerDiameter.Copy();

            // Returns to so that Copy can hand it back directly.
            return to;
        }

        /// <summary>
        /// Copy to Clone
        /// </summary>
        public override object Copy()
        {
            // Builds a fresh module, whose constructor runs Create, and lets CopyTo overwrite
            // every element with copies taken from this one.
            return CopyTo(new ComponentModule());
        }
        #endregion

        #region dump
        /// <summary>
        /// Dumps the contents of this object for debugging
        /// </summary>
        public string Dump(string margin)
        {
            // Any exception while building the text is caught, so a dump failure does not reach
            // the caller.
            try
            {
                StringBuilder builder = new StringBuilder();

                // Each element gets a label line indented by margin plus two spaces, followed by
                // the element's own dump at the same deeper margin; with margin "  ", the label
                // starts after four spaces.
                builder.Append(margin+"  ComponentName\r\n");
                builder.Append(m_ComponentName.Dump(margin + "  "));

                builder.Append(margin + "  ComponentID\r\n");
                builder.Append(m_ComponentID.Dump(margin + "  "));

                builder.Append(margin + "  ComponentManufacturingDate\r\n");
                builder.Append(m_ComponentManufacturingDate.Dump(margin + "  "));

                builder.Append(margin + "  OtherComponentIDs\r\n");
                builder.Append(m_OtherComponentIDs.Dump(margin + "  "));

                builder.Append(margin + "  OtherComponentNames\r\n");
                builder.Append(m_OtherComponentNames.Dump(margin + "  "));

                builder.Append(margin + "  MaterialName\r\n");
                builder.Append(m_MaterialName.Dump(margin + "  "));

                builder.Append(margin + "  ComponentNotes\r\n");
                builder.Append(m_ComponentNotes.Dump(margin + "  "));

                // Group 0x0011 elements follow, in the same order as DoWrite.
                builder.Append(margin + "  CadFileFormat\r\n");
                builder.Append(m_CadFileFormat.Dump(margin + "  "));

                builder.Append(margin + "  ComponentRefSystem\r\n");
                builder.Append(m_ComponentRefSystem.Dump(margin + "  "));

                builder.Append(margin + "  ComponentManufacturingProcedure\r\n");
                builder.Append(m_ComponentManufacturingProcedure.Dump(margin + "  "));

                builder.Append(margin + "  ComponentManufacturer\r\n");
                builder.Append(m_ComponentManufacturer.Dump(margin + "  "));


                builder.Append(margin + "  MaterialGrade\r\n");
                builder.Append(m_MaterialGrade.Dump(margin + "  "));

                builder.Append(margin + "  MaterialPropertiesFileId\r\n");
                builder.Append(m_MaterialPropertiesFileId.Dump(margin + "  "));

                builder.Append(margin + "  MaterialPropertiesFileFormat\r\n");
                builder.Append(m_MaterialPropertiesFileFormat.Dump(margin + "  "));

                builder.Append(margin + "  MaterialNotes\r\n");
                builder.Append(m_MaterialNotes.Dump(margin + "  "));

                builder.Append(margin + "  Thickness\r\n");
                builder.Append(m_Thickness.Dump(margin + "  "));

                builder.Append(margin + "  MaterialPipeDiameter\r\n");
                builder.Append(m_MaterialPipeDiameter.Dump(margin + "  "));

                builder.Append(margin + "  MaterialIsolationDiameter\r\n");
                builder.Append(m_MaterialIsolationDiameter.Dump(margin + "  "));

                builder.Append(margin + "  Shape\r\n");
                builder.Append(m_Shape.Dump(margin + "  "));

                builder.Append(margin + "  CurvatureType\r\n");
                builder.Append(m_CurvatureType.Dump(margin + "  "));

                builder.Append(margin + "  OuterDiameter\r\n");
                builder.Append(m_OuterDiameter.Dump(margin + "  "));

                builder.Append(margin + "  InnerDiameter\r\n");
                builder.Append(m_InnerDiameter.Dump(margin + "  "));

                // Reached only when all twenty-two elements dumped without error.
                return builder.ToString();
            }
            catch (System.Exception e)
            {
                // Logs the exception only when the subsystem's Error level is enabled, then
                // returns a fixed marker instead of partial text.
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                    LogMsg.Error(LogInfo.Subsystem, e);

                return "*** Dump Error ***";
            }
        }
        #endregion

    }

}
