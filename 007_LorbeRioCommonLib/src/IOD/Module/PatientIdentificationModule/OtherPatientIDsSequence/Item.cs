/*
 * Holds one item of the Other Patient IDs sequence as three optional data elements (patient name,
 * issuer of the ID, type of the ID) and maps them to and from a nested Sequence. Create builds
 * each element with its tag and the Optional level. Read walks the groups of an incoming item and,
 * for group 0x0010, routes each element by element number into the matching field through
 * SetDataElement. Write asks the target SQ for a new nested item, and DoWrite adds each element
 * unless its Mandatory level excludes it. Setters store a single value, GetFirst getters read
 * value 0, and Copy clones each element.
 */
using System;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.PatientIdentificationModule.OtherPatientIDsSequence
{
  // Patient Identification Module
  //   Other Patient IDs Sequence
  /// <summary>
  /// 
  /// Other Patient IDs Sequence (0010,1002)
  /// Attributes:
  ///		- PatientsName 			(0010,0010)
  ///		- IssuerOfPatientID 		(0010,0021)
  ///		- TypeOfPatientID 		(0010,0022)
  /// </summary>
  public class Item : ItemBase
  {
    #region Private Data Members
		
    /// <summary>
    /// Created by the constructor; afterwards Read may swap them through SetDataElement by
    /// reference, and CopyTo replaces them with copies.
    /// </summary>
    private PN m_PatientsName;
    private LO m_IssuerOfPatientID;
    private CS m_TypeOfPatientID;
    #endregion
		/// <summary>
		/// 
		/// Item - PatientsName (0010,0010)
		///
		///		Id/name of the patient with the other ID specified in Other Patient ID sequence.
		///
 		/// </summary>
		public LorbeRio.Common.Lib.DataElement.PN PatientsName
		{ get { return m_PatientsName; } }
		/// <summary>
		/// 
		/// Item - PatientsName (0010,0010)
		///
		///		Id/name of the patient with the other ID specified in Other Patient ID sequence.
		///
 		/// </summary>
		public void Set_PatientsName(LorbeRio.Common.Lib.DataElement.PersonName value)
		{
			// Empty followed by Count = 1 leaves exactly one slot, so any earlier values, however
			// many, are dropped before the new value goes into index 0.
			m_PatientsName.Empty();
			m_PatientsName.Count = 1;
			m_PatientsName[0] = value;
		}
		public LorbeRio.Common.Lib.DataElement.PersonName GetFirst_PatientsName(LorbeRio.Common.Lib.DataElement.PersonName defaultValue)
		{
			// An empty element yields the caller's default here, while the parameterless overload
			// throws ApplicationException; the same pair pattern repeats for the other two
			// elements.
			if (m_PatientsName.Count == 0) return defaultValue;
			return m_PatientsName[0];
		}
		public LorbeRio.Common.Lib.DataElement.PersonName GetFirst_PatientsName()
		{
			if (m_PatientsName.Count == 0) throw new System.ApplicationException("PatientsName is empty");
			return m_PatientsName[0];
		}
		/// <summary>
		/// 
		/// Item - IssuerOfPatientID (0010,0021)
		///
		///		Issuer of the Patient ID (0010,0020) identified in Patient ID sequence.
		///
 		/// </summary>
		public LorbeRio.Common.Lib.DataElement.LO IssuerOfPatientID
		{ get { return m_IssuerOfPatientID; } }
		/// <summary>
		/// 
		/// Item - IssuerOfPatientID (0010,0021)
		///
		///		Issuer of the Patient ID (0010,0020) identified in Patient ID sequence.
		///
 		/// </summary>
		public void Set_IssuerOfPatientID(string value)
		{
			m_IssuerOfPatientID.Empty();
			m_IssuerOfPatientID.Count = 1;
			m_IssuerOfPatientID[0] = value;
		}
		public string GetFirst_IssuerOfPatientID(string defaultValue)
		{
			if (m_IssuerOfPatientID.Count == 0) return defaultValue;
			return m_IssuerOfPatientID[0];
		}
		public string GetFirst_IssuerOfPatientID()
		{
			if (m_IssuerOfPatientID.Count == 0) throw new System.ApplicationException("IssuerOfPatientID is empty");
			return m_IssuerOfPatientID[0];
		}
		/// <summary>
		/// 
		/// Item - TypeOfPatientID (0010,0022)
		///
		///		Type of Patient ID.
		///
 		/// </summary>
		public LorbeRio.Common.Lib.DataElement.CS TypeOfPatientID
		{ get { return m_TypeOfPatientID; } }
		/// <summary>
		/// 
		/// Item - TypeOfPatientID (0010,0022)
		///
		///		Type of Patient ID.
		///
 		/// </summary>
		public void Set_TypeOfPatientID(string value)
		{
			m_TypeOfPatientID.Empty();
			m_TypeOfPatientID.Count = 1;
			m_TypeOfPatientID[0] = value;
		}
		public string GetFirst_TypeOfPatientID(string defaultValue)
		{
			if (m_TypeOfPatientID.Count == 0) return defaultValue;
			return m_TypeOfPatientID[0];
		}
		public string GetFirst_TypeOfPatientID()
		{
			if (m_TypeOfPatientID.Count == 0) throw new System.ApplicationException("TypeOfPatientID is empty");
			return m_TypeOfPatientID[0];
		}
    #region Constructors, Destructor, and Other Creation Oriented Methods
    /// <summary>
    /// Create must run first, because every setter, getter, Write and Validate dereferences the
    /// three fields.
    /// </summary>
    public Item()
    {
      Create();
    }

    private void Create()
    {
      m_PatientsName = new LorbeRio.Common.Lib.DataElement.PN((LorbeRio.Common.Lib.DataElement.DicomTag)0x00100010u);
      m_PatientsName.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
      m_IssuerOfPatientID = new LorbeRio.Common.Lib.DataElement.LO((LorbeRio.Common.Lib.DataElement.DicomTag)0x00100021u);
      m_IssuerOfPatientID.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
      m_TypeOfPatientID = new LorbeRio.Common.Lib.DataElement.CS((LorbeRio.Common.Lib.DataElement.DicomTag)0x00100022u);
      m_TypeOfPatientID.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
    }
    #endregion

    public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
    {
      // AddItem creates the nested item inside outputSq before it is filled, so DoWrite writes
      // straight into the SQ's new item.
      Sequence item = outputSq.AddItem();
      DoWrite(item);
    }

    public string Dump(string margin)
    {
      return "Unimplemented";
    }

    #region Copy Support
    public Item CopyTo(Item to)
    {
      // Replaces the target's elements with copies, so the two items share no element objects; the
      // casts rely on Copy returning the same element type.
      to.m_PatientsName = (LorbeRio.Common.Lib.DataElement.PN)m_PatientsName.Copy();
      to.m_IssuerOfPatientID = (LorbeRio.Common.Lib.DataElement.LO)m_IssuerOfPatientID.Copy();
      to.m_TypeOfPatientID = (LorbeRio.Common.Lib.DataElement.CS)m_TypeOfPatientID.Copy();

      return to;
    }
    /// <summary>
    /// Returns object, so callers must cast the result to Item.
    /// </summary>
    public object Copy()
    {
      return CopyTo(new Item());
    }
    #endregion Copy Support

    #region Message Construction
    public void DoWrite(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
    {
      // Each element follows the same rule: DontSend leaves it out, ReqEmpty adds it even with no
      // values, and any other level adds it only when it holds a value. For example, at the
      // default Optional level with Set_IssuerOfPatientID never called, the issuer's Count is 0,
      // so it is skipped. When added, Replace overwrites an element with the same tag.
      if (m_PatientsName.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
      {
        if ((m_PatientsName.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) && (m_PatientsName.Count == 0)) // if, for required, no value, then don't add
        {
        }
        else
        {
          outputMsg.Add(m_PatientsName, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
        }
      }


      if (m_IssuerOfPatientID.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
      {
        if ((m_IssuerOfPatientID.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) && (m_IssuerOfPatientID.Count == 0)) // if, for required, no value, then don't add
        {
        }
        else
        {
          outputMsg.Add(m_IssuerOfPatientID, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
        }
      }


      if (m_TypeOfPatientID.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
      {
        if ((m_TypeOfPatientID.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) && (m_TypeOfPatientID.Count == 0)) // if, for required, no value, then don't add
        {
        }
        else
        {
          outputMsg.Add(m_TypeOfPatientID, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
        }
      }


    }
    #endregion Message Construction

    #region Message Interpretation
    private void ReadGroup0010(LorbeRio.Common.Lib.DataElement.Group group)
    {
      // Dispatches on the element number alone, since the caller only passes group 0x0010;
      // elements with other numbers are ignored.
      foreach (LorbeRio.Common.Lib.DataElement.DataElementBase deTemp in group)
      {
        ushort uTemp = deTemp.Tag.Element;
        switch (uTemp)
        {
          case 0x0010: // PatientsName
          {
            Type[] types = {typeof(LorbeRio.Common.Lib.DataElement.PN)};
            // The array lists the element class accepted for this tag; the field is passed by
            // reference so that SetDataElement can replace the instance.
            SetDataElement(ref m_PatientsName, deTemp, types);
            break;
          }
          case 0x0021: // IssuerOfPatientID
          {
            Type[] types = {typeof(LorbeRio.Common.Lib.DataElement.LO)};
            SetDataElement(ref m_IssuerOfPatientID, deTemp, types);
            break;
          }
          case 0x0022: // TypeOfPatientID
          {
            Type[] types = {typeof(LorbeRio.Common.Lib.DataElement.CS)};
            SetDataElement(ref m_TypeOfPatientID, deTemp, types);
            break;
          }
        }
      }
    }

    public void Read(LorbeRio.Common.Lib.DataElement.Sequence inputMsg)
    {
      // Only group 0x0010 is read and the others are skipped; fields whose tags are absent keep
      // their current values, so reading into a reused Item merges the data.
      foreach (LorbeRio.Common.Lib.DataElement.Group group in inputMsg)
      {
        ushort uGroupNumber = group.GroupNumber;
        switch (uGroupNumber)
        {
          case 0x10:
          {
            ReadGroup0010(group);
            break;
          }
        }
      }
    }

    #endregion Message Interpretation
    #region Validation
    public void Validate()
    {
      // Checks the value count of each of the three elements in turn; the method returns nothing,
      // so any outcome comes only from ValidateCount itself.
      m_PatientsName.ValidateCount();
      m_IssuerOfPatientID.ValidateCount();
      m_TypeOfPatientID.ValidateCount();
    }
    #endregion Validation
  }
}
