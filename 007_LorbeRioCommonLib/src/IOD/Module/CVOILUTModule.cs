/*
 * Holds the VOI LUT attributes of a DICOM dataset: a sequence of VOI LUT items and four
 * single-valued elements (window center, window width, their explanation and the VOI LUT
 * function), all under group 0x0028. Read walks the incoming groups, hands group 0x0028 to
 * ReadGroup0028, and fills the fields by element number. DoWrite sends each field back to an
 * output sequence according to its Mandatory setting. The Set_ and GetFirst_ accessors treat each
 * element as holding one value, while the typed properties expose the whole element. Create must
 * run before any other member, since every field is built there.
 */
using System;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module
{
  /// <summary>
  /// Module object that owns one instance of each VOI LUT element; the constructor builds them, so
  /// none of the fields is null after construction.
  /// </summary>
  public class CVOILUTModule : LorbeRio.Common.Lib.IOD.Module.IODModuleBase
  {
    /// <summary>
    /// Items of the VOI LUT sequence, tag (0028,3010); read from and written to nested SQ data.
    /// </summary>
    private LorbeRio.Common.Lib.IOD.Module.VOILUTModule.VOILUTSequence.Collection m_VOILUTSequence;
    /// <summary>
    /// Window center as a decimal string element, tag (0028,1050), created as Optional.
    /// </summary>
    private LorbeRio.Common.Lib.DataElement.DS m_WindowCenter;
    /// <summary>
    /// Window width as a decimal string element, tag (0028,1051), created as Optional.
    /// </summary>
    private LorbeRio.Common.Lib.DataElement.DS m_WindowWidth;
    /// <summary>
    /// Free-text explanation of the window values, tag (0028,1055), created as Optional.
    /// </summary>
    private LorbeRio.Common.Lib.DataElement.LO m_WindowCenterWidthExplanation;
    /// <summary>
    /// VOI LUT function as a code string element, tag (0028,1056), created as Optional.
    /// </summary>
    private LorbeRio.Common.Lib.DataElement.CS m_VOILUTFunction;

    /// <summary>Required. Description or Identification of Simple VOI LUT
    ///   and VOI transformation. Set (0028,3010)</summary>
    /// <value>Read-only property VOILUTSequence</value>
    /// <remarks>VOI LUT Module Table C.11-3</remarks>
    public LorbeRio.Common.Lib.IOD.Module.VOILUTModule.VOILUTSequence.Collection VOILUTSequence
    {
      get
      {
        return this.m_VOILUTSequence;
      }
    }

    /// <summary>Required. Description or Identification of Simple VOI LUT
    ///   and VOI transformation. Set (0028,3010)</summary>
    /// <remarks>VOI LUT Module Table C.11-3</remarks>
    public LorbeRio.Common.Lib.IOD.Module.VOILUTModule.VOILUTSequence.Item GetAppend_VOILUTSequence()
    {
      // Creates the first item only when the sequence is empty, so repeated calls keep returning
      // the same item and never add a second one.
      if (this.m_VOILUTSequence.Count == 0)
        this.m_VOILUTSequence.Append();
      return this.m_VOILUTSequence[0];
    }

    /// <summary>Required. Description or Identification of Simple VOI LUT
    ///   and VOI transformation. Set (0028,3010)</summary>
    /// <remarks>VOI LUT Module Table C.11-3</remarks>
    public LorbeRio.Common.Lib.IOD.Module.VOILUTModule.VOILUTSequence.Item GetFirst_VOILUTSequence()
    {
      // Throwing overload: callers that cannot rule out an empty sequence should use the overload
      // with a default instead.
      if (this.m_VOILUTSequence.Count == 0)
        throw new ApplicationException("VOILUTSequence is empty");
      return this.m_VOILUTSequence[0];
    }

    /// <summary>Required. Description or Identification of Simple VOI LUT
    ///   and VOI transformation. Set (0028,3010)</summary>
    /// <remarks>VOI LUT Module Table C.11-3</remarks>
    public LorbeRio.Common.Lib.IOD.Module.VOILUTModule.VOILUTSequence.Item GetFirst_VOILUTSequence(LorbeRio.Common.Lib.IOD.Module.VOILUTModule.VOILUTSequence.Item defaultValue)
    {
      // An empty sequence yields the caller's default, which may be null, instead of an exception.
      if (this.m_VOILUTSequence.Count == 0)
        return defaultValue;
      return this.m_VOILUTSequence[0];
    }

    /// <summary>Read-only property WindowCenter</summary>
    /// <remarks>VOI LUT Module Table C.11-3</remarks>
    public LorbeRio.Common.Lib.DataElement.DS WindowCenter
    {
      get
      {
        return this.m_WindowCenter;
      }
    }

    /// <summary>Explicit accessor method Set_WindowCenter</summary>
    /// <param name = "value"/>
    /// <remarks>VOI LUT Module Table C.11-3</remarks>
    public void Set_WindowCenter(string value)
    {
      // The element is cleared, then sized to one slot before the value goes in. If it held "40"
      // and "400", after Set_WindowCenter("50") it holds only "50".
      this.m_WindowCenter.Empty();
      this.m_WindowCenter.Count = 1;
      this.m_WindowCenter[0] = value;
    }

    /// <summary>Explicit accessor method GetFirst_WindowCenter</summary>
    /// <param name = "defaultValue"/>
    /// <remarks>VOI LUT Module Table C.11-3</remarks>
    public string GetFirst_WindowCenter(string defaultValue)
    {
      // Only the first of possibly several values is returned; with no values the default comes
      // back unchanged.
      if (this.m_WindowCenter.Count == 0)
        return defaultValue;
      return this.m_WindowCenter[0];
    }

    /// <summary>Explicit accessor method GetFirst_WindowCenter</summary>
    /// <remarks>VOI LUT Module Table C.11-3</remarks>
    public string GetFirst_WindowCenter()
    {
      // Throws ApplicationException when no value was read or set.
      if (this.m_WindowCenter.Count == 0)
        throw new ApplicationException("WindowCenter is empty");
      return this.m_WindowCenter[0];
    }

    /// <summary>Read-only property WindowWidth</summary>
    /// <remarks>VOI LUT Module Table C.11-3</remarks>
    public LorbeRio.Common.Lib.DataElement.DS WindowWidth
    {
      get
      {
        return this.m_WindowWidth;
      }
    }

    /// <summary>Explicit accessor method Set_WindowWidth</summary>
    /// <param name = "value"/>
    /// <remarks>VOI LUT Module Table C.11-3</remarks>
    public void Set_WindowWidth(string value)
    {
      // Same single-value replacement as Set_WindowCenter: earlier values do not survive.
      this.m_WindowWidth.Empty();
      this.m_WindowWidth.Count = 1;
      this.m_WindowWidth[0] = value;
    }

    /// <summary>Explicit accessor method GetFirst_WindowWidth</summary>
    /// <param name = "defaultValue"/>
    /// <remarks>VOI LUT Module Table C.11-3</remarks>
    public string GetFirst_WindowWidth(string defaultValue)
    {
      // Returns the default when the element is empty, else its first value.
      if (this.m_WindowWidth.Count == 0)
        return defaultValue;
      return this.m_WindowWidth[0];
    }

    /// <summary>Explicit accessor method GetFirst_WindowWidth</summary>
    /// <remarks>VOI LUT Module Table C.11-3</remarks>
    public string GetFirst_WindowWidth()
    {
      // Throws ApplicationException on an empty element instead of returning a default.
      if (this.m_WindowWidth.Count == 0)
        throw new ApplicationException("WindowWidth is empty");
      return this.m_WindowWidth[0];
    }

    /// <summary>Read-only property WindowCenterWidthExplanation</summary>
    /// <remarks>VOI LUT Module Table C.11-3</remarks>
    public LorbeRio.Common.Lib.DataElement.LO WindowCenterWidthExplanation
    {
      get
      {
        return this.m_WindowCenterWidthExplanation;
      }
    }

    /// <summary>Explicit accessor method Set_WindowCenterWidthExplanation</summary>
    /// <param name = "value"/>
    /// <remarks>VOI LUT Module Table C.11-3</remarks>
    public void Set_WindowCenterWidthExplanation(string value)
    {
      // Replaces whatever the explanation held with exactly one value.
      this.m_WindowCenterWidthExplanation.Empty();
      this.m_WindowCenterWidthExplanation.Count = 1;
      this.m_WindowCenterWidthExplanation[0] = value;
    }

    /// <summary>Explicit accessor method GetFirst_WindowCenterWidthExplanation</summary>
    /// <param name = "defaultValue"/>
    /// <remarks>VOI LUT Module Table C.11-3</remarks>
    public string GetFirst_WindowCenterWidthExplanation(string defaultValue)
    {
      // Returns the first explanation value, or the default when there is none.
      if (this.m_WindowCenterWidthExplanation.Count == 0)
        return defaultValue;
      return this.m_WindowCenterWidthExplanation[0];
    }

    /// <summary>Explicit accessor method GetFirst_WindowCenterWidthExplanation</summary>
    /// <remarks>VOI LUT Module Table C.11-3</remarks>
    public string GetFirst_WindowCenterWidthExplanation()
    {
      // Throws ApplicationException when the explanation is empty.
      if (this.m_WindowCenterWidthExplanation.Count == 0)
        throw new ApplicationException("WindowCenterWidthExplanation is empty");
      return this.m_WindowCenterWidthExplanation[0];
    }

    /// <summary>Read-only property VOILUTFunction</summary>
    /// <remarks>VOI LUT Module Table C.11-3</remarks>
    public LorbeRio.Common.Lib.DataElement.CS VOILUTFunction
    {
      get
      {
        return this.m_VOILUTFunction;
      }
    }

    /// <summary>Explicit accessor method Set_VOILUTFunction</summary>
    /// <param name = "value"/>
    /// <remarks>VOI LUT Module Table C.11-3</remarks>
    public void Set_VOILUTFunction(string value)
    {
      // Replaces any earlier function values with exactly this one.
      this.m_VOILUTFunction.Empty();
      this.m_VOILUTFunction.Count = 1;
      this.m_VOILUTFunction[0] = value;
    }

    /// <summary>Explicit accessor method GetFirst_VOILUTFunction</summary>
    /// <param name = "defaultValue"/>
    /// <remarks>VOI LUT Module Table C.11-3</remarks>
    public string GetFirst_VOILUTFunction(string defaultValue)
    {
      // Returns the first function value, or the default when empty.
      if (this.m_VOILUTFunction.Count == 0)
        return defaultValue;
      return this.m_VOILUTFunction[0];
    }

    /// <summary>Explicit accessor method GetFirst_VOILUTFunction</summary>
    /// <remarks>VOI LUT Module Table C.11-3</remarks>
    public string GetFirst_VOILUTFunction()
    {
      // Throws ApplicationException when the function element is empty.
      if (this.m_VOILUTFunction.Count == 0)
        throw new ApplicationException("VOILUTFunction is empty");
      return this.m_VOILUTFunction[0];
    }


    /// <summary>
    /// Builds every field with its tag and requirement through Create.
    /// </summary>
    public CVOILUTModule()
    {
      this.Create();
    }

    private void Create()
    {
      // The group and element numbers given here must match the cases in ReadGroup0028, or read
      // data will not reach these fields.
      this.m_VOILUTSequence = new LorbeRio.Common.Lib.IOD.Module.VOILUTModule.VOILUTSequence.Collection();
      this.m_WindowCenter = new LorbeRio.Common.Lib.DataElement.DS(new LorbeRio.Common.Lib.DataElement.DicomTag(0x0028, 0x1050));
      this.m_WindowCenter.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
      this.m_WindowWidth = new LorbeRio.Common.Lib.DataElement.DS(new LorbeRio.Common.Lib.DataElement.DicomTag(0x0028, 0x1051));
      this.m_WindowWidth.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
      this.m_WindowCenterWidthExplanation = new LorbeRio.Common.Lib.DataElement.LO(new LorbeRio.Common.Lib.DataElement.DicomTag(0x0028, 0x1055));
      this.m_WindowCenterWidthExplanation.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
      this.m_VOILUTFunction = new LorbeRio.Common.Lib.DataElement.CS(new LorbeRio.Common.Lib.DataElement.DicomTag(0x0028, 0x1056));
      this.m_VOILUTFunction.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
    }

    /// <summary>
    /// The sequence validates its items first, then each single element checks its value count
    /// against its own Mandatory setting.
    /// </summary>
    public void Validate()
    {
      this.m_VOILUTSequence.Validate();
      this.m_WindowCenter.ValidateCount();
      this.m_WindowWidth.ValidateCount();
      this.m_WindowCenterWidthExplanation.ValidateCount();
      this.m_VOILUTFunction.ValidateCount();
    }

    private void ReadGroup0028(LorbeRio.Common.Lib.DataElement.Group group)
    {
      System.Type[] allowedTypes;

      // Elements are matched only by element number, because Read sends this method only group
      // 0x0028; unknown element numbers fall through and are ignored.
      foreach (LorbeRio.Common.Lib.DataElement.DataElementBase d in group)
      {
        switch (d.Tag.Element)
        {

          case (ushort) 0x3010:
            // A (0028,3010) entry that is not an SQ is skipped, leaving the collection unchanged.
            if (d is LorbeRio.Common.Lib.DataElement.SQ)
              this.m_VOILUTSequence.Read((LorbeRio.Common.Lib.DataElement.SQ)d);
            break;
          case (ushort) 0x1050:
            // Each case lists the one element type it accepts; SetDataElement receives this list
            // together with the field by ref, so it can replace the field itself.
            allowedTypes = new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.DS)};
            SetDataElement(ref this.m_WindowCenter, d, allowedTypes);
            break;
          case (ushort) 0x1051:
            allowedTypes = new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.DS)};
            SetDataElement(ref this.m_WindowWidth, d, allowedTypes);
            break;
          case (ushort) 0x1055:
            allowedTypes = new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.LO)};
            SetDataElement(ref this.m_WindowCenterWidthExplanation, d, allowedTypes);
            break;
          case (ushort) 0x1056:
            allowedTypes = new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.CS)};
            SetDataElement(ref this.m_VOILUTFunction, d, allowedTypes);
            break;
        }
      }
    }

    public override void Read(LorbeRio.Common.Lib.DataElement.Sequence inputMsg)
    {
      // The base class reads its own part first, then only group 0x0028 is handled here; other
      // groups are ignored.
      base.Read(inputMsg);

      foreach (LorbeRio.Common.Lib.DataElement.Group g in inputMsg)
      {
        switch (g.GroupNumber)
        {
          case (ushort) 0x0028:
            this.ReadGroup0028(g);
            break;
        }
      }
    }

    public override void DoWrite(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
    {
      base.DoWrite(outputMsg);

      // For each field: DontSend suppresses it; otherwise ReqEmpty forces it out even with no
      // values, and any other setting writes it only when it has values. So an Optional
      // WindowCenter with Count 0 is left out, but one holding "50" is written.
      if (m_VOILUTSequence.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
        if ((m_VOILUTSequence.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty)
          || (m_VOILUTSequence.Count > 0))
          m_VOILUTSequence.Write(outputMsg);
      if (m_WindowCenter.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
        if ((m_WindowCenter.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty)
          || (m_WindowCenter.Count > 0))
          outputMsg.Add(m_WindowCenter, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
      if (m_WindowWidth.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
        if ((m_WindowWidth.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty)
          || (m_WindowWidth.Count > 0))
          outputMsg.Add(m_WindowWidth, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
      if (m_WindowCenterWidthExplanation.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
        if ((m_WindowCenterWidthExplanation.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty)
          || (m_WindowCenterWidthExplanation.Count > 0))
          outputMsg.Add(m_WindowCenterWidthExplanation, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
      if (m_VOILUTFunction.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
        if ((m_VOILUTFunction.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty)
          || (m_VOILUTFunction.Count > 0))
          outputMsg.Add(m_VOILUTFunction, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
    }

    public CVOILUTModule CopyTo(CVOILUTModule to)
    {
      // Base state is copied first; each field of the target is then replaced by a copy of this
      // module's field, so the two modules no longer share element objects.
      base.CopyTo(to);

      to.m_VOILUTSequence = this.m_VOILUTSequence.Copy();
      to.m_WindowCenter = (LorbeRio.Common.Lib.DataElement.DS)this.m_WindowCenter.Copy();
      to.m_WindowWidth = (LorbeRio.Common.Lib.DataElement.DS)this.m_WindowWidth.Copy();
      to.m_WindowCenterWidthExplanation = (LorbeRio.Common.Lib.DataElement.LO)this.m_WindowCenterWidthExplanation.Copy();
      to.m_VOILUTFunction = (LorbeRio.Common.Lib.DataElement.CS)this.m_VOILUTFunction.Copy();
      return to;
    }

    public override object Copy()
    {
      // The fresh module's fields from Create are overwritten by CopyTo straight away.
      return this.CopyTo(new LorbeRio.Common.Lib.IOD.Module.CVOILUTModule());
    }

    public string Dump(string margin)
    {
      // Each field is printed as an indented label followed by the field's own dump, indented two
      // more spaces.
      try
      {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();

        sb.Append(margin + "  VOILUTSequence" + "\r\n");
        sb.Append(this.m_VOILUTSequence.Dump(margin + "  "));
        sb.Append(margin + "  WindowCenter" + "\r\n");
        sb.Append(this.m_WindowCenter.Dump(margin + "  "));
        sb.Append(margin + "  WindowWidth" + "\r\n");
        sb.Append(this.m_WindowWidth.Dump(margin + "  "));
        sb.Append(margin + "  WindowCenterWidthExplanation" + "\r\n");
        sb.Append(this.m_WindowCenterWidthExplanation.Dump(margin + "  "));
        sb.Append(margin + "  VOILUTFunction" + "\r\n");
        sb.Append(this.m_VOILUTFunction.Dump(margin + "  "));
        return sb.ToString();
      }
      catch (System.Exception e)
      {
        // On any exception the error is logged if the Error level is enabled, and a fixed error
        // text is returned instead of partial output.
        if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
          LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, e);
      }
      return "*** Dump Error ***";
    }
  }
}
