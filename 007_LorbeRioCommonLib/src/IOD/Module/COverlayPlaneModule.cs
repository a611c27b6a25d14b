 /*
  * Holds the values of an overlay group as typed data elements, and moves them between the
  * module's fields and group- or sequence-based messages. A constructor builds an empty element
  * for each field through Create, tagged from the group number and marked required or optional.
  * ReadGroup6000 matches incoming elements by element number and swaps them into the fields.
  * DoWrite sends each field that its Mandatory setting and value count allow. Copy, CopyTo and
  * Dump walk the same thirteen fields in a fixed order, so a field added to the module must be
  * added to each of these methods, to Create and to Validate.
  */
 using System;
 using System.Text;
 using LorbeRio.Common.Lib.DataElement;

 namespace LorbeRio.Common.Lib.IOD.Module
 {

/// <summary>
/// Each field is a data element object rather than a bare value, so it carries its own tag, value
/// count and Mandatory setting; the public properties hand out the live objects, and changes made
/// through them change the module.
/// </summary>
public class COverlayPlaneModule :IODModuleBase 
{
	//overlay specific data
	private ushort				m_GroupNumber;
	
	/// <summary>
	/// The next accessor pairs (OverlayColumns through OverlayBitPosition, and the text fields
	/// further down) all follow this shape: a read-only property for the element, a setter that
	/// stores one value, and two GetFirst readers that differ only in how they treat an empty
	/// element.
	/// </summary>
	private US					m_OverlayRows;
	public US					OverlayRows			{ get {return m_OverlayRows;} }
	/// <summary>
	/// Empty followed by Count = 1 drops any values already held, so after this call the element
	/// holds exactly this one value at index 0, whatever it held before.
	/// </summary>
	public void Set_OverlayRows (ushort value)
	{
		m_OverlayRows.Empty();
		m_OverlayRows.Count = 1;
		m_OverlayRows[0] = value;
	}

	/// <summary>
	/// Reads only index 0; extra values are ignored, and an element with no values yields
	/// defaultValue, e.g. GetFirst_OverlayRows(512) returns 512 on a freshly created module.
	/// </summary>
	public ushort GetFirst_OverlayRows (ushort defaultValue)
	{
		if (m_OverlayRows.Count == 0) return defaultValue;
		return m_OverlayRows[0];
	}
	/// <summary>
	/// Use this form where the value must be present: an empty element throws ApplicationException
	/// instead of returning a fallback.
	/// </summary>
	public ushort GetFirst_OverlayRows ()
	{
		if (m_OverlayRows.Count == 0) throw new ApplicationException ("OverlayRows is empty");
		return m_OverlayRows[0];
	}
	
	private US					m_OverlayColumns;
	public US					OverlayColumns			{ get {return m_OverlayColumns;} }
	public void Set_OverlayColumns (ushort value)
	{
		m_OverlayColumns.Empty();
		m_OverlayColumns.Count = 1;
		m_OverlayColumns[0] = value;
	}

	public ushort GetFirst_OverlayColumns (ushort defaultValue)
	{
		if (m_OverlayColumns.Count == 0) return defaultValue;
		return m_OverlayColumns[0];
	}
	public ushort GetFirst_OverlayColumns ()
	{
		if (m_OverlayColumns.Count == 0) throw new ApplicationException ("OverlayColumns is empty");
		return m_OverlayColumns[0];
	}
	
	private CS					m_OverlayType;
	public CS					OverlayType			{ get {return m_OverlayType;} }
	public void Set_OverlayType (string value)
	{
		m_OverlayType.Empty();
		m_OverlayType.Count = 1;
		m_OverlayType[0] = value;
	}

	public string GetFirst_OverlayType (string defaultValue)
	{
		if (m_OverlayType.Count == 0) return defaultValue;
		return m_OverlayType[0];
	}
	public string GetFirst_OverlayType ()
	{
		if (m_OverlayType.Count == 0) throw new ApplicationException ("OverlayType is empty");
		return m_OverlayType[0];
	}
	
	private SS					m_OverlayOrigin;
	public SS					OverlayOrigin			{ get {return m_OverlayOrigin;} }
	public void Set_OverlayOrigin (short value)
	{
		m_OverlayOrigin.Empty();
		m_OverlayOrigin.Count = 1;
		m_OverlayOrigin[0] = value;
	}

	public short GetFirst_OverlayOrigin (short defaultValue)
	{
		if (m_OverlayOrigin.Count == 0) return defaultValue;
		return m_OverlayOrigin[0];
	}
	public short GetFirst_OverlayOrigin ()
	{
		if (m_OverlayOrigin.Count == 0) throw new ApplicationException ("OverlayOrigin is empty");
		return m_OverlayOrigin[0];
	}
	
	private US					m_OverlayBitsAllocated;
	public US					OverlayBitsAllocated			{ get {return m_OverlayBitsAllocated;} }
	public void Set_OverlayBitsAllocated (ushort value)
	{
		m_OverlayBitsAllocated.Empty();
		m_OverlayBitsAllocated.Count = 1;
		m_OverlayBitsAllocated[0] = value;
	}

	public ushort GetFirst_OverlayBitsAllocated (ushort defaultValue)
	{
		if (m_OverlayBitsAllocated.Count == 0) return defaultValue;
		return m_OverlayBitsAllocated[0];
	}
	public ushort GetFirst_OverlayBitsAllocated ()
	{
		if (m_OverlayBitsAllocated.Count == 0) throw new ApplicationException ("OverlayBitsAllocated is empty");
		return m_OverlayBitsAllocated[0];
	}
	
	private US					m_OverlayBitPosition;
	public US					OverlayBitPosition			{ get {return m_OverlayBitPosition;} }
	public void Set_OverlayBitPosition (ushort value)
	{
		m_OverlayBitPosition.Empty();
		m_OverlayBitPosition.Count = 1;
		m_OverlayBitPosition[0] = value;
	}

	public ushort GetFirst_OverlayBitPosition (ushort defaultValue)
	{
		if (m_OverlayBitPosition.Count == 0) return defaultValue;
		return m_OverlayBitPosition[0];
	}
	public ushort GetFirst_OverlayBitPosition ()
	{
		if (m_OverlayBitPosition.Count == 0) throw new ApplicationException ("OverlayBitPosition is empty");
		return m_OverlayBitPosition[0];
	}
	
	/// <summary>
	/// Typed as OData because the stored object can be either of two element classes, OB or OW,
	/// both accepted on read and by the setters below.
	/// </summary>
	private OData				m_OverlayData;
	public OData				OverlayData			{ get {return m_OverlayData;} }
	/// <summary>
	/// Stores the passed object itself in place of the element built by Create, so the field's tag
	/// and Mandatory setting become whatever this object carries, and later changes the caller
	/// makes to it show through here.
	/// </summary>
	public void Set_OverlayData (OB value)
	{
		m_OverlayData = value;
	}
	
	/// <summary>
	/// Same replacement as the OB overload; having both lets either element class be stored without
	/// a cast at the call site.
	/// </summary>
	public void Set_OverlayData (OW value)
	{
		m_OverlayData = value;
	}
	
	private LO					m_OverlayDescription;
	public LO					OverlayDescription			{ get {return m_OverlayDescription;} }
	public void Set_OverlayDescription (string value)
	{
		m_OverlayDescription.Empty();
		m_OverlayDescription.Count = 1;
		m_OverlayDescription[0] = value;
	}

	public string GetFirst_OverlayDescription (string defaultValue)
	{
		if (m_OverlayDescription.Count == 0) return defaultValue;
		return m_OverlayDescription[0];
	}
	public string GetFirst_OverlayDescription ()
	{
		if (m_OverlayDescription.Count == 0) throw new ApplicationException ("OverlayDescription is empty");
		return m_OverlayDescription[0];
	}
	
	private LO					m_OverlaySubtype;
	public LO					OverlaySubtype			{ get {return m_OverlaySubtype;} }
	public void Set_OverlaySubtype (string value)
	{
		m_OverlaySubtype.Empty();
		m_OverlaySubtype.Count = 1;
		m_OverlaySubtype[0] = value;
	}

	public string GetFirst_OverlaySubtype (string defaultValue)
	{
		if (m_OverlaySubtype.Count == 0) return defaultValue;
		return m_OverlaySubtype[0];
	}
	public string GetFirst_OverlaySubtype ()
	{
		if (m_OverlaySubtype.Count == 0) throw new ApplicationException ("OverlaySubtype is empty");
		return m_OverlaySubtype[0];
	}
	
	private LO					m_OverlayLabel;
	public LO					OverlayLabel			{ get {return m_OverlayLabel;} }
	public void Set_OverlayLabel (string value)
	{
		m_OverlayLabel.Empty();
		m_OverlayLabel.Count = 1;
		m_OverlayLabel[0] = value;
	}

	public string GetFirst_OverlayLabel (string defaultValue)
	{
		if (m_OverlayLabel.Count == 0) return defaultValue;
		return m_OverlayLabel[0];
	}
	public string GetFirst_OverlayLabel ()
	{
		if (m_OverlayLabel.Count == 0) throw new ApplicationException ("OverlayLabel is empty");
		return m_OverlayLabel[0];
	}
	
	/// <summary>
	/// ROIArea, ROIMean and ROIStandardDeviation take and return strings; no number parsing or
	/// formatting happens in this module, so the text is stored exactly as given.
	/// </summary>
	private IS					m_ROIArea;
	public IS					ROIArea			{ get {return m_ROIArea;} }
	public void Set_ROIArea (string value)
	{
		m_ROIArea.Empty();
		m_ROIArea.Count = 1;
		m_ROIArea[0] = value;
	}

	public string GetFirst_ROIArea (string defaultValue)
	{
		if (m_ROIArea.Count == 0) return defaultValue;
		return m_ROIArea[0];
	}
	public string GetFirst_ROIArea ()
	{
		if (m_ROIArea.Count == 0) throw new ApplicationException ("ROIArea is empty");
		return m_ROIArea[0];
	}
	
	private DS					m_ROIMean;
	public DS					ROIMean			{ get {return m_ROIMean;} }
	public void Set_ROIMean (string value)
	{
		m_ROIMean.Empty();
		m_ROIMean.Count = 1;
		m_ROIMean[0] = value;
	}

	public string GetFirst_ROIMean (string defaultValue)
	{
		if (m_ROIMean.Count == 0) return defaultValue;
		return m_ROIMean[0];
	}
	public string GetFirst_ROIMean ()
	{
		if (m_ROIMean.Count == 0) throw new ApplicationException ("ROIMean is empty");
		return m_ROIMean[0];
	}
	
	private DS					m_ROIStandardDeviation;
	public DS					ROIStandardDeviation			{ get {return m_ROIStandardDeviation;} }
	public void Set_ROIStandardDeviation (string value)
	{
		m_ROIStandardDeviation.Empty();
		m_ROIStandardDeviation.Count = 1;
		m_ROIStandardDeviation[0] = value;
	}

	public string GetFirst_ROIStandardDeviation (string defaultValue)
	{
		if (m_ROIStandardDeviation.Count == 0) return defaultValue;
		return m_ROIStandardDeviation[0];
	}
	public string GetFirst_ROIStandardDeviation ()
	{
		if (m_ROIStandardDeviation.Count == 0) throw new ApplicationException ("ROIStandardDeviation is empty");
		return m_ROIStandardDeviation[0];
	}
	
	
	/// <summary>
	/// Create must run before any accessor is used, since every field starts out null; groupNum is
	/// kept so Copy can rebuild a module with the same tags.
	/// </summary>
	public COverlayPlaneModule (ushort groupNum)
	{
		Create(groupNum);
		m_GroupNumber = groupNum;
	}
	/// <summary>
	/// Builds the elements with 1 as the group number passed to the Tags methods.
	/// </summary>
	public COverlayPlaneModule ()
	{
		Create(1);
		m_GroupNumber = 1;
	}
	/// <summary>
	/// The first seven elements are marked Req and the last six Optional; DoWrite uses these
	/// settings to decide what to send, so changing one here changes what goes into an outgoing
	/// message.
	/// </summary>
	private void Create (ushort groupNum)
	{
		m_OverlayRows = new US(Tags.OverlayRows(groupNum));
		m_OverlayRows.Mandatory = Mandatories.Req;
		
		m_OverlayColumns = new US(Tags.OverlayColumns(groupNum));
		m_OverlayColumns.Mandatory = Mandatories.Req;
		
		m_OverlayType = new CS(Tags.OverlayType(groupNum));
		m_OverlayType.Mandatory = Mandatories.Req;
		
		m_OverlayOrigin = new SS(Tags.OverlayOrigin(groupNum));
		m_OverlayOrigin.Mandatory = Mandatories.Req;
		
		m_OverlayBitsAllocated = new US(Tags.OverlayBitsAllocated(groupNum));
		m_OverlayBitsAllocated.Mandatory = Mandatories.Req;
		
		m_OverlayBitPosition = new US(Tags.OverlayBitPosition(groupNum));
		m_OverlayBitPosition.Mandatory = Mandatories.Req;
		
		// Starts as OB; a later read or Set_OverlayData call may replace it with an OW element.
		m_OverlayData = new OB(Tags.OverlayData(groupNum));
		m_OverlayData.Mandatory = Mandatories.Req;
		
		m_OverlayDescription = new LO(Tags.OverlayDescription(groupNum));
		m_OverlayDescription.Mandatory = Mandatories.Optional;
		
		m_OverlaySubtype = new LO(Tags.OverlaySubtype(groupNum));
		m_OverlaySubtype.Mandatory = Mandatories.Optional;
		
		m_OverlayLabel = new LO(Tags.OverlayLabel(groupNum));
		m_OverlayLabel.Mandatory = Mandatories.Optional;
		
		m_ROIArea = new IS(Tags.ROIArea(groupNum));
		m_ROIArea.Mandatory = Mandatories.Optional;
		
		m_ROIMean = new DS(Tags.ROIMean(groupNum));
		m_ROIMean.Mandatory = Mandatories.Optional;
		
		m_ROIStandardDeviation = new DS(Tags.ROIStandardDeviation(groupNum));
		m_ROIStandardDeviation.Mandatory = Mandatories.Optional;
		
		}
	
	
	/// <summary>
	/// Make sure the module contains a consistant set of data
	/// Call before writing
	/// </summary>
	public void Validate ()
	{
		// check length
		m_OverlayRows.ValidateCount ();
		m_OverlayColumns.ValidateCount ();
		m_OverlayType.ValidateCount ();
		m_OverlayOrigin.ValidateCount ();
		m_OverlayBitsAllocated.ValidateCount ();
		m_OverlayBitPosition.ValidateCount ();
		m_OverlayData.ValidateCount ();
		m_OverlayDescription.ValidateCount ();
		m_OverlaySubtype.ValidateCount ();
		m_OverlayLabel.ValidateCount ();
		m_ROIArea.ValidateCount ();
		m_ROIMean.ValidateCount ();
		m_ROIStandardDeviation.ValidateCount ();
	}
	
	/// <summary>
	/// Each element in the group is routed by its element number alone, and the group number is
	/// never checked here; element numbers not listed are silently skipped.
	/// </summary>
	private void ReadGroup6000 (Group group)
	{
		foreach (DataElementBase element in group)
		{
			// SetDataElement takes the field by ref so it can replace the whole element object,
			// and the permissibleTypes array limits which element classes it accepts for that
			// field.
			switch (element.Tag.Element)
			{
				case 0x0010:
				{
					Type[] permissibleTypes = new Type[] { typeof (US)};
					SetDataElement (ref m_OverlayRows, element, permissibleTypes);
					break;
				}
				case 0x0011:
				{
					Type[] permissibleTypes = new Type[] { typeof (US)};
					SetDataElement (ref m_OverlayColumns, element, permissibleTypes);
					break;
				}
				case 0x0040:
				{
					Type[] permissibleTypes = new Type[] { typeof (CS)};
					SetDataElement (ref m_OverlayType, element, permissibleTypes);
					break;
				}
				case 0x0050:
				{
					Type[] permissibleTypes = new Type[] { typeof (SS)};
					SetDataElement (ref m_OverlayOrigin, element, permissibleTypes);
					break;
				}
				case 0x0100:
				{
					Type[] permissibleTypes = new Type[] { typeof (US)};
					SetDataElement (ref m_OverlayBitsAllocated, element, permissibleTypes);
					break;
				}
				case 0x0102:
				{
					Type[] permissibleTypes = new Type[] { typeof (US)};
					SetDataElement (ref m_OverlayBitPosition, element, permissibleTypes);
					break;
				}
				// Only this case accepts two element classes, which is why m_OverlayData is
				// declared as their common OData type.
				case 0x3000:
				{
					Type[] permissibleTypes = new Type[] { typeof (OB), typeof (OW)};
					SetDataElement (ref m_OverlayData, element, permissibleTypes);
					break;
				}
				case 0x0022:
				{
					Type[] permissibleTypes = new Type[] { typeof (LO)};
					SetDataElement (ref m_OverlayDescription, element, permissibleTypes);
					break;
				}
				case 0x0045:
				{
					Type[] permissibleTypes = new Type[] { typeof (LO)};
					SetDataElement (ref m_OverlaySubtype, element, permissibleTypes);
					break;
				}
				case 0x1500:
				{
					Type[] permissibleTypes = new Type[] { typeof (LO)};
					SetDataElement (ref m_OverlayLabel, element, permissibleTypes);
					break;
				}
				case 0x1301:
				{
					Type[] permissibleTypes = new Type[] { typeof (IS)};
					SetDataElement (ref m_ROIArea, element, permissibleTypes);
					break;
				}
				case 0x1302:
				{
					Type[] permissibleTypes = new Type[] { typeof (DS)};
					SetDataElement (ref m_ROIMean, element, permissibleTypes);
					break;
				}
				case 0x1303:
				{
					Type[] permissibleTypes = new Type[] { typeof (DS)};
					SetDataElement (ref m_ROIStandardDeviation, element, permissibleTypes);
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// Overlay groups step by two from 0x6000: index 0 gives 0x6000, index 1 gives 0x6002 and index
	/// 15 gives 0x601E.
	/// </summary>
	public static ushort GroupNumber (ushort index)
	{
		return (ushort)(0x6000 + (2 * index));
	}
	
	
	public void Read (Group inputMsg)
	{
		// Any group from 0x6000 to 0x60FE inclusive is passed on, e.g. 0x6002 is read while 0x5FFE
		// and 0x6100 throw ApplicationException before any field is touched.
		if (inputMsg.GroupNumber < 0x6000)
			throw new ApplicationException ("Invalid group number.");
		if (inputMsg.GroupNumber > 0x60FE)
			throw new ApplicationException ("Invalid group number.");
		
		ReadGroup6000 (inputMsg);
	}

	/// <summary>
	/// The base class reads its share of the sequence first, then each group is examined by number.
	/// </summary>
	public override void Read (Sequence inputMsg)
	{
		base.Read (inputMsg);
		foreach (Group group in inputMsg)
		{
			ushort grpnum = group.GroupNumber;
			switch (grpnum)
			{
				// Only groups numbered exactly 0x6000 are read on this path; groups at other
				// numbers in the sequence are passed over, whatever group number this module was
				// constructed with.
				case 0x6000:
					ReadGroup6000 (group);
					continue;
			}
		}
	}
	
	/// <summary>
	/// The base class writes first, then each field is added in the same order as Create lays them
	/// out.
	/// </summary>
	public override void DoWrite (Sequence outputMsg)
	{
		base.DoWrite (outputMsg);

		if (m_OverlayRows.Mandatory != Mandatories.DontSend)
		{
			// The rule for every field: DontSend is never written, ReqEmpty is always written even
			// with no values, and any other setting is written only when the element holds at
			// least one value. With the Req and Optional settings from Create, an empty field is
			// therefore left out, e.g. OverlayRows is sent only after Set_OverlayRows or a read
			// has filled it.
			if (m_OverlayRows.Mandatory == Mandatories.ReqEmpty || m_OverlayRows.Count > 0)
				outputMsg.Add (m_OverlayRows, Sequence.DupFlag.Replace);
		}
		if (m_OverlayColumns.Mandatory != Mandatories.DontSend)
		{
			if (m_OverlayColumns.Mandatory == Mandatories.ReqEmpty || m_OverlayColumns.Count > 0)
				outputMsg.Add (m_OverlayColumns, Sequence.DupFlag.Replace);
		}
		if (m_OverlayType.Mandatory != Mandatories.DontSend)
		{
			if (m_OverlayType.Mandatory == Mandatories.ReqEmpty || m_OverlayType.Count > 0)
				outputMsg.Add (m_OverlayType, Sequence.DupFlag.Replace);
		}
		if (m_OverlayOrigin.Mandatory != Mandatories.DontSend)
		{
			if (m_OverlayOrigin.Mandatory == Mandatories.ReqEmpty || m_OverlayOrigin.Count > 0)
				outputMsg.Add (m_OverlayOrigin, Sequence.DupFlag.Replace);
		}
		if (m_OverlayBitsAllocated.Mandatory != Mandatories.DontSend)
		{
			if (m_OverlayBitsAllocated.Mandatory == Mandatories.ReqEmpty || m_OverlayBitsAllocated.Count > 0)
				outputMsg.Add (m_OverlayBitsAllocated, Sequence.DupFlag.Replace);
		}
		if (m_OverlayBitPosition.Mandatory != Mandatories.DontSend)
		{
			if (m_OverlayBitPosition.Mandatory == Mandatories.ReqEmpty || m_OverlayBitPosition.Count > 0)
				outputMsg.Add (m_OverlayBitPosition, Sequence.DupFlag.Replace);
		}
		// OverlayData is written as whichever element object the field holds at the time, OB or
		// OW, with the Replace flag like the other fields.
		if (m_OverlayData.Mandatory != Mandatories.DontSend)
		{
			if (m_OverlayData.Mandatory == Mandatories.ReqEmpty || m_OverlayData.Count > 0)
				outputMsg.Add (m_OverlayData, Sequence.DupFlag.Replace);
		}
		if (m_OverlayDescription.Mandatory != Mandatories.DontSend)
		{
			if (m_OverlayDescription.Mandatory == Mandatories.ReqEmpty || m_OverlayDescription.Count > 0)
				outputMsg.Add (m_OverlayDescription, Sequence.DupFlag.Replace);
		}
		if (m_OverlaySubtype.Mandatory != Mandatories.DontSend)
		{
			if (m_OverlaySubtype.Mandatory == Mandatories.ReqEmpty || m_OverlaySubtype.Count > 0)
				outputMsg.Add (m_OverlaySubtype, Sequence.DupFlag.Replace);
		}
		if (m_OverlayLabel.Mandatory != Mandatories.DontSend)
		{
			if (m_OverlayLabel.Mandatory == Mandatories.ReqEmpty || m_OverlayLabel.Count > 0)
				outputMsg.Add (m_OverlayLabel, Sequence.DupFlag.Replace);
		}
		if (m_ROIArea.Mandatory != Mandatories.DontSend)
		{
			if (m_ROIArea.Mandatory == Mandatories.ReqEmpty || m_ROIArea.Count > 0)
				outputMsg.Add (m_ROIArea, Sequence.DupFlag.Replace);
		}
		if (m_ROIMean.Mandatory != Mandatories.DontSend)
		{
			if (m_ROIMean.Mandatory == Mandatories.ReqEmpty || m_ROIMean.Count > 0)
				outputMsg.Add (m_ROIMean, Sequence.DupFlag.Replace);
		}
		if (m_ROIStandardDeviation.Mandatory != Mandatories.DontSend)
		{
			if (m_ROIStandardDeviation.Mandatory == Mandatories.ReqEmpty || m_ROIStandardDeviation.Count > 0)
				outputMsg.Add (m_ROIStandardDeviation, Sequence.DupFlag.Replace);
		}
		
	}
	
	/// <summary>
	/// Copies the base state, then gives the target its own copy of each element, so later changes
	/// to one module do not reach the other's fields; m_GroupNumber is not copied, so an existing
	/// target keeps the group number it was built with.
	/// </summary>
	public COverlayPlaneModule CopyTo (COverlayPlaneModule to)
	{
		base.CopyTo (to);
		to.m_OverlayRows = m_OverlayRows.Copy() as US;
		to.m_OverlayColumns = m_OverlayColumns.Copy() as US;
		to.m_OverlayType = m_OverlayType.Copy() as CS;
		to.m_OverlayOrigin = m_OverlayOrigin.Copy() as SS;
		to.m_OverlayBitsAllocated = m_OverlayBitsAllocated.Copy() as US;
		to.m_OverlayBitPosition = m_OverlayBitPosition.Copy() as US;
		// The `as` cast yields null if the copied element's class does not match the field type;
		// OData is used here so both OB and OW copies fit.
		to.m_OverlayData = m_OverlayData.Copy() as OData;
		to.m_OverlayDescription = m_OverlayDescription.Copy() as LO;
		to.m_OverlaySubtype = m_OverlaySubtype.Copy() as LO;
		to.m_OverlayLabel = m_OverlayLabel.Copy() as LO;
		to.m_ROIArea = m_ROIArea.Copy() as IS;
		to.m_ROIMean = m_ROIMean.Copy() as DS;
		to.m_ROIStandardDeviation = m_ROIStandardDeviation.Copy() as DS;
		return to;
	}
	/// <summary>
	/// The new module is built with this one's group number, so Create makes fresh elements that
	/// CopyTo then overwrites with copies of the current ones.
	/// </summary>
	public override object Copy ()
	{
		return CopyTo (new COverlayPlaneModule(m_GroupNumber));
	}
	/// <summary>
	/// Each field is printed as its name on its own line under margin plus two spaces, followed by
	/// the element's own dump indented the same way, in the field order used everywhere else in the
	/// class.
	/// </summary>
	public string Dump (string margin)
	{
		try
		{
			StringBuilder sb = new StringBuilder ();
			sb.Append (margin + "  OverlayRows\r\n");
			sb.Append (m_OverlayRows.Dump (margin + "  "));
			sb.Append (margin + "  OverlayColumns\r\n");
			sb.Append (m_OverlayColumns.Dump (margin + "  "));
			sb.Append (margin + "  OverlayType\r\n");
			sb.Append (m_OverlayType.Dump (margin + "  "));
			sb.Append (margin + "  OverlayOrigin\r\n");
			sb.Append (m_OverlayOrigin.Dump (margin + "  "));
			sb.Append (margin + "  OverlayBitsAllocated\r\n");
			sb.Append (m_OverlayBitsAllocated.Dump (margin + "  "));
			sb.Append (margin + "  OverlayBitPosition\r\n");
			sb.Append (m_OverlayBitPosition.Dump (margin + "  "));
			sb.Append (margin + "  OverlayData\r\n");
			sb.Append (m_OverlayData.Dump (margin + "  "));
			sb.Append (margin + "  OverlayDescription\r\n");
			sb.Append (m_OverlayDescription.Dump (margin + "  "));
			sb.Append (margin + "  OverlaySubtype\r\n");
			sb.Append (m_OverlaySubtype.Dump (margin + "  "));
			sb.Append (margin + "  OverlayLabel\r\n");
			sb.Append (m_OverlayLabel.Dump (margin + "  "));
			sb.Append (margin + "  ROIArea\r\n");
			sb.Append (m_ROIArea.Dump (margin + "  "));
			sb.Append (margin + "  ROIMean\r\n");
			sb.Append (m_ROIMean.Dump (margin + "  "));
			sb.Append (margin + "  ROIStandardDeviation\r\n");
			sb.Append (m_ROIStandardDeviation.Dump (margin + "  "));
			return sb.ToString ();
		}
		catch(Exception ex)
		{
			// Any exception while building the text is logged only if the logging subsystem's
			// Error level is enabled, and is not passed on to the caller.
			if(LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error)) 
				LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, ex);
			// Callers therefore always get a string back, and must treat this marker text as a
			// failed dump rather than as data.
			return "*** Dump Error ***";
		}
	}

	};
}
