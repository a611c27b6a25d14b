/*
 * Models one author/observer entry: observer type, person name and identification codes, station
 * name, device UID, manufacturer, model name, institution name and institution codes. The
 * constructor builds every field as an empty data element carrying its DICOM tag, and most fields
 * also get a Mandatory rule, so the accessors and setters use the fields without null checks. Read
 * hands each group of an incoming Sequence to a per-group reader that switches on element numbers.
 * DoWrite emits each field according to its Mandatory setting and value count, and Write wraps
 * that output in a new SQ entry. CopyTo replaces every field of the target with a copy.
 */
using System;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.AuthorObserverSequence
{
	/// <summary>MA-IOD.PersonObserverIdentificationContext item.</summary>
	public class Item : ItemBase
	{
		/// <summary>
		/// Each field starts as null, but Create, which the constructor runs, assigns all of them
		/// before any member can use them.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.CS m_ObserverType=null;
		private LorbeRio.Common.Lib.DataElement.PN m_PersonName=null;
		private LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.AuthorObserverSequence.PersonIdentificationCodeSequence.Collection 
			m_PersonIdentificationCodeSequence=null;
		private LorbeRio.Common.Lib.DataElement.SH m_StationName=null;
		private LorbeRio.Common.Lib.DataElement.UI m_DeviceUID=null;
		private LorbeRio.Common.Lib.DataElement.LO m_Manufacturer=null;
		private LorbeRio.Common.Lib.DataElement.LO m_ManufacturersModelName=null;
		private LorbeRio.Common.Lib.DataElement.LO m_InstitutionName=null;
		private LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.AuthorObserverSequence.InstitutionCodeSequence.Collection 
			m_InstitutionCodeSequence=null;

		#region Public methods for accessing fields of this item
		/// <summary>Get the ObserverType field of this item</summary>
		public LorbeRio.Common.Lib.DataElement.CS ObserverType {get {return m_ObserverType;} } 

		/// <summary>Set the ObserverType field of this item</summary>
		public void Set_ObserverType(string value)
		{
			// After Empty, Count is set to 1 and slot 0 is written, so a Set_ call leaves the
			// single given value rather than adding to older ones.
			m_ObserverType.Empty();
			m_ObserverType.Count=1; m_ObserverType[0]=value;
		}

		public string GetFirst_ObserverType(string defaultValue) {
			// Only the first value is returned. When there are none, the caller's default comes
			// back, while the overload without a default throws.
			if (m_ObserverType.Count>0) return m_ObserverType[0]; else return defaultValue;
		}
		public string GetFirst_ObserverType() {
			// This overload throws ApplicationException on an empty element, so use the
			// default-taking overload when the field may be absent.
			if (m_ObserverType.Count>0) return m_ObserverType[0]; else
				throw new ApplicationException("ObserverType is empty");
		}

		/// <summary>Get the PersonName field of this item</summary>
		public LorbeRio.Common.Lib.DataElement.PN PersonName {get {return m_PersonName;} } 

		/// <summary>Set the PersonName field of this item</summary>
		public void Set_PersonName(LorbeRio.Common.Lib.DataElement.PersonName value)
		{
			m_PersonName.Empty();
			// PersonName values are PersonName objects rather than strings, but the same
			// replace-with-one rule applies.
			m_PersonName.Count=1; m_PersonName[0]=value;
		}

		public LorbeRio.Common.Lib.DataElement.PersonName GetFirst_PersonName(
			LorbeRio.Common.Lib.DataElement.PersonName defaultValue
			) {
			if (m_PersonName.Count>0) return m_PersonName[0]; else return defaultValue;
		}
		public LorbeRio.Common.Lib.DataElement.PersonName GetFirst_PersonName() {
			if (m_PersonName.Count>0) return m_PersonName[0]; else
				throw new ApplicationException("PersonName is empty");
		}

		/// <summary>Get the PersonIdentificationCodeSequence field collection of this item</summary>
		public LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.AuthorObserverSequence.PersonIdentificationCodeSequence.Collection 
			PersonIdentificationCodeSequence 
		{get {return m_PersonIdentificationCodeSequence;} } 

		/// <summary>Return the first item in the collection PersonIdentificationCodeSequence if the collection is empty, append a new item and return it.</summary>
		public LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.AuthorObserverSequence.PersonIdentificationCodeSequence.Item 
			GetAppend_PersonIdentificationCodeSequence()
		{
			// When the collection is empty, one blank item is created. Later calls return that
			// same first item instead of appending more.
			if (m_PersonIdentificationCodeSequence.Count==0) 
				m_PersonIdentificationCodeSequence.Append();
			return m_PersonIdentificationCodeSequence[0];
		}

		public LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.AuthorObserverSequence.PersonIdentificationCodeSequence.Item 
			GetFirst_PersonIdentificationCodeSequence()
		{
			// The nested collection's indexer would also throw on an empty list, but this gives a
			// clearer ApplicationException message.
			if (m_PersonIdentificationCodeSequence.Count>0) 
				return m_PersonIdentificationCodeSequence[0];
			else
				throw new ApplicationException("PersonIdentificationCodeSequence is empty");
		}

		public LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.AuthorObserverSequence.PersonIdentificationCodeSequence.Item 
			GetFirst_PersonIdentificationCodeSequence(
			LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.AuthorObserverSequence.PersonIdentificationCodeSequence.Item defaultValue
			)
		{
			if (m_PersonIdentificationCodeSequence.Count>0) 
				return m_PersonIdentificationCodeSequence[0];
			else
				return defaultValue;
		}

		/// <summary>Get the StationName field of this item</summary>
		public LorbeRio.Common.Lib.DataElement.SH StationName {get {return m_StationName;} } 

		/// <summary>Set the StationName field of this item</summary>
		public void Set_StationName(string value)
		{
			m_StationName.Empty();
			m_StationName.Count=1; m_StationName[0]=value;
		}

		public string GetFirst_StationName(string defaultValue) {
			if (m_StationName.Count>0) return m_StationName[0]; else return defaultValue;
		}
		public string GetFirst_StationName() {
			if (m_StationName.Count>0) return m_StationName[0]; else
				throw new ApplicationException("StationName is empty");
		}

		/// <summary>Get the DeviceUID field of this item</summary>
		public LorbeRio.Common.Lib.DataElement.UI DeviceUID {get {return m_DeviceUID;} } 

		/// <summary>Set the DeviceUID field of this item</summary>
		public void Set_DeviceUID(string value)
		{
			m_DeviceUID.Empty();
			m_DeviceUID.Count=1; m_DeviceUID[0]=value;
		}

		public string GetFirst_DeviceUID(string defaultValue) {
			if (m_DeviceUID.Count>0) return m_DeviceUID[0]; else return defaultValue;
		}
		public string GetFirst_DeviceUID() {
			if (m_DeviceUID.Count>0) return m_DeviceUID[0]; else
				throw new ApplicationException("DeviceUID is empty");
		}

		/// <summary>Get the Manufacturer field of this item</summary>
		public LorbeRio.Common.Lib.DataElement.LO Manufacturer {get {return m_Manufacturer;} } 

		/// <summary>Set the Manufacturer field of this item</summary>
		public void Set_Manufacturer(string value)
		{
			m_Manufacturer.Empty();
			m_Manufacturer.Count=1; m_Manufacturer[0]=value;
		}

		public string GetFirst_Manufacturer(string defaultValue) {
			if (m_Manufacturer.Count>0) return m_Manufacturer[0]; else return defaultValue;
		}
		public string GetFirst_Manufacturer() {
			if (m_Manufacturer.Count>0) return m_Manufacturer[0]; else
				throw new ApplicationException("Manufacturer is empty");
		}

		/// <summary>Get the ManufacturersModelName field of this item</summary>
		public LorbeRio.Common.Lib.DataElement.LO ManufacturersModelName {get {return m_ManufacturersModelName;} } 

		/// <summary>Set the ManufacturersModelName field of this item</summary>
		public void Set_ManufacturersModelName(string value)
		{
			m_ManufacturersModelName.Empty();
			m_ManufacturersModelName.Count=1; m_ManufacturersModelName[0]=value;
		}

		public string GetFirst_ManufacturersModelName(string defaultValue) {
			if (m_ManufacturersModelName.Count>0) return m_ManufacturersModelName[0]; else return defaultValue;
		}
		public string GetFirst_ManufacturersModelName() {
			if (m_ManufacturersModelName.Count>0) return m_ManufacturersModelName[0]; else
				throw new ApplicationException("ManufacturersModelName is empty");
		}

		/// <summary>Get the InstitutionName field of this item</summary>
		public LorbeRio.Common.Lib.DataElement.LO InstitutionName {get {return m_InstitutionName;} } 

		/// <summary>Set the InstitutionName field of this item</summary>
		public void Set_InstitutionName(string value)
		{
			m_InstitutionName.Empty();
			m_InstitutionName.Count=1; m_InstitutionName[0]=value;
		}

		public string GetFirst_InstitutionName(string defaultValue) {
			if (m_InstitutionName.Count>0) return m_InstitutionName[0]; else return defaultValue;
		}
		public string GetFirst_InstitutionName() {
			if (m_InstitutionName.Count>0) return m_InstitutionName[0]; else
				throw new ApplicationException("InstitutionName is empty");
		}

		/// <summary>Get the InstitutionCodeSequence field collection of this item</summary>
		public LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.AuthorObserverSequence.InstitutionCodeSequence.Collection 
			InstitutionCodeSequence 
		{get {return m_InstitutionCodeSequence;} } 

		/// <summary>Return the first item in the collection InstitutionCodeSequence if the collection is empty, append a new item and return it.</summary>
		public LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.AuthorObserverSequence.InstitutionCodeSequence.Item 
			GetAppend_InstitutionCodeSequence()
		{
			// Same lazy rule as the person code sequence: at most one item is created, and only
			// when none exist.
			if (m_InstitutionCodeSequence.Count==0) 
				m_InstitutionCodeSequence.Append();
			return m_InstitutionCodeSequence[0];
		}

		public LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.AuthorObserverSequence.InstitutionCodeSequence.Item 
			GetFirst_InstitutionCodeSequence()
		{
			if (m_InstitutionCodeSequence.Count>0) 
				return m_InstitutionCodeSequence[0];
			else
				throw new ApplicationException("InstitutionCodeSequence is empty");
		}

		public LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.AuthorObserverSequence.InstitutionCodeSequence.Item 
			GetFirst_InstitutionCodeSequence(
			LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.AuthorObserverSequence.InstitutionCodeSequence.Item defaultValue
			)
		{
			if (m_InstitutionCodeSequence.Count>0) 
				return m_InstitutionCodeSequence[0];
			else
				return defaultValue;
		}

		#endregion

		/// <summary>
		/// Create must run before anything else, because Read, DoWrite, Copy and every accessor
		/// dereference the fields it builds.
		/// </summary>
		public Item()
		{Create();}


		// Create DataElements and groups
		private void Create()
		{
			m_ObserverType=new 
				LorbeRio.Common.Lib.DataElement.CS(
				DataElement.DicomTag.ObserverType);
			// Req does not force output: DoWrite treats every setting other than DontSend and
			// ReqEmpty alike, writing the field only when it has values.
			m_ObserverType.Mandatory=Mandatories.Req;
		
			m_PersonName=new 
				LorbeRio.Common.Lib.DataElement.PN(
				DataElement.DicomTag.PersonName);
			m_PersonName.Mandatory=Mandatories.Optional;
		
			// The nested collections get no Mandatory here and keep their own default, which
			// DoWrite then tests like any other field.
			m_PersonIdentificationCodeSequence=new 
				LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.AuthorObserverSequence.PersonIdentificationCodeSequence.Collection
				();
		
			m_StationName=new 
				LorbeRio.Common.Lib.DataElement.SH(
				DataElement.DicomTag.StationName);
			m_StationName.Mandatory=Mandatories.Optional;
		
			m_DeviceUID=new 
				LorbeRio.Common.Lib.DataElement.UI(
				DataElement.DicomTag.DeviceUID);
			m_DeviceUID.Mandatory=Mandatories.Optional;
		
			m_Manufacturer=new 
				LorbeRio.Common.Lib.DataElement.LO(
				DataElement.DicomTag.Manufacturer);
			m_Manufacturer.Mandatory=Mandatories.Optional;
		
			m_ManufacturersModelName=new 
				LorbeRio.Common.Lib.DataElement.LO(
				DataElement.DicomTag.ManufacturerModelName);
			m_ManufacturersModelName.Mandatory=Mandatories.Optional;
		
			m_InstitutionName=new 
				LorbeRio.Common.Lib.DataElement.LO(
				DataElement.DicomTag.InstitutionName);
			// ReqEmpty makes DoWrite emit InstitutionName even with zero values. It is the only
			// field created with a setting that writes an empty element.
			m_InstitutionName.Mandatory=Mandatories.ReqEmpty;
		
			m_InstitutionCodeSequence=new 
				LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.AuthorObserverSequence.InstitutionCodeSequence.Collection
				();
		

		}

		/// <summary>Write this Item</summary>
		public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
		{
			// AddItem opens a fresh entry in the output SQ and DoWrite fills it, so each call adds
			// exactly one more entry.
			LorbeRio.Common.Lib.DataElement.Sequence outputMsg=outputSq.AddItem();

			DoWrite(outputMsg);
		}

		public string Dump(string margin)
		{
			return "Unimplemented";
		}
	
		/// <summary>Copy this item</summary>
		public Item CopyTo(Item to)
		{

			// Every field of 'to' is replaced rather than merged, so anything it held before is
			// dropped. The nested collections are copied through their own Copy.
			to.m_ObserverType=(LorbeRio.Common.Lib.DataElement.CS)m_ObserverType.Copy();
			to.m_PersonName=(LorbeRio.Common.Lib.DataElement.PN)m_PersonName.Copy();
			to.m_PersonIdentificationCodeSequence=m_PersonIdentificationCodeSequence.Copy();
			to.m_StationName=(LorbeRio.Common.Lib.DataElement.SH)m_StationName.Copy();
			to.m_DeviceUID=(LorbeRio.Common.Lib.DataElement.UI)m_DeviceUID.Copy();
			to.m_Manufacturer=(LorbeRio.Common.Lib.DataElement.LO)m_Manufacturer.Copy();
			to.m_ManufacturersModelName=(LorbeRio.Common.Lib.DataElement.LO)m_ManufacturersModelName.Copy();
			to.m_InstitutionName=(LorbeRio.Common.Lib.DataElement.LO)m_InstitutionName.Copy();
			to.m_InstitutionCodeSequence=m_InstitutionCodeSequence.Copy();

			return 	to;
		}

		/// <summary>Copy this item</summary>
		public object Copy()
		{
			// Copy returns object, so typed callers must cast to Item. Collection.CopyTo only
			// stores it in an ArrayList, so it needs no cast.
			return CopyTo(new Item());
		}

		/// <summary>Write all of this item contents</summary>
		public void DoWrite(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
		{

			// The same rule applies to every field: DontSend never writes, ReqEmpty always writes,
			// and any other setting writes only when Count > 0. For example, an Optional
			// PersonName with Count 0 is skipped, while a ReqEmpty InstitutionName with Count 0 is
			// sent. Replace keeps a tag from appearing twice in the entry.
			if (	m_ObserverType.Mandatory != DataElement.Mandatories.DontSend &&
				(m_ObserverType.Mandatory == DataElement.Mandatories.ReqEmpty || m_ObserverType.Count > 0)	)
				outputMsg.Add(m_ObserverType, DataElement.Sequence.DupFlag.Replace);
			if (	m_PersonName.Mandatory != DataElement.Mandatories.DontSend &&
				(m_PersonName.Mandatory == DataElement.Mandatories.ReqEmpty || m_PersonName.Count > 0)	)
				outputMsg.Add(m_PersonName, DataElement.Sequence.DupFlag.Replace);
			// Nested sequences are not added directly. Their Write(Sequence) builds and adds their
			// own SQ element.
			if (	m_PersonIdentificationCodeSequence.Mandatory != DataElement.Mandatories.DontSend &&
				(m_PersonIdentificationCodeSequence.Mandatory == DataElement.Mandatories.ReqEmpty || m_PersonIdentificationCodeSequence.Count > 0)	)
				m_PersonIdentificationCodeSequence.Write(outputMsg);
			if (	m_StationName.Mandatory != DataElement.Mandatories.DontSend &&
				(m_StationName.Mandatory == DataElement.Mandatories.ReqEmpty || m_StationName.Count > 0)	)
				outputMsg.Add(m_StationName, DataElement.Sequence.DupFlag.Replace);
			if (	m_DeviceUID.Mandatory != DataElement.Mandatories.DontSend &&
				(m_DeviceUID.Mandatory == DataElement.Mandatories.ReqEmpty || m_DeviceUID.Count > 0)	)
				outputMsg.Add(m_DeviceUID, DataElement.Sequence.DupFlag.Replace);
			if (	m_Manufacturer.Mandatory != DataElement.Mandatories.DontSend &&
				(m_Manufacturer.Mandatory == DataElement.Mandatories.ReqEmpty || m_Manufacturer.Count > 0)	)
				outputMsg.Add(m_Manufacturer, DataElement.Sequence.DupFlag.Replace);
			if (	m_ManufacturersModelName.Mandatory != DataElement.Mandatories.DontSend &&
				(m_ManufacturersModelName.Mandatory == DataElement.Mandatories.ReqEmpty || m_ManufacturersModelName.Count > 0)	)
				outputMsg.Add(m_ManufacturersModelName, DataElement.Sequence.DupFlag.Replace);
			if (	m_InstitutionName.Mandatory != DataElement.Mandatories.DontSend &&
				(m_InstitutionName.Mandatory == DataElement.Mandatories.ReqEmpty || m_InstitutionName.Count > 0)	)
				outputMsg.Add(m_InstitutionName, DataElement.Sequence.DupFlag.Replace);
			if (	m_InstitutionCodeSequence.Mandatory != DataElement.Mandatories.DontSend &&
				(m_InstitutionCodeSequence.Mandatory == DataElement.Mandatories.ReqEmpty || m_InstitutionCodeSequence.Count > 0)	)
				m_InstitutionCodeSequence.Write(outputMsg);
		}

		/// <summary>Read a group 0x40 materials</summary>
		private void ReadGroup0040(LorbeRio.Common.Lib.DataElement.Group group)
		{
			// Elements with no matching case fall to default and are ignored, so unknown group
			// 0x0040 elements are dropped on read.
			foreach (LorbeRio.Common.Lib.DataElement.DataElementBase de in group)
			{
				// Only the element half of the tag is compared here, because Read has already
				// routed by group number.
				ushort element=de.Tag.Element;

				switch (element)
				{
					case 0xA084: // ObserverType
						// The field is passed by ref so ItemBase.SetDataElement can put the
						// incoming element in its place; CS is the only type listed as accepted.
						SetDataElement(ref m_ObserverType,de, new Type[]{typeof(LorbeRio.Common.Lib.DataElement.CS)});
						break;
					case 0xA123: // PersonName
						SetDataElement(ref m_PersonName,de, new Type[]{typeof(LorbeRio.Common.Lib.DataElement.PN)});
						break;
					case 0x1101: // PersonIdentificationCodeSequence
						// Only an SQ element is read under this tag; anything else is skipped. The
						// nested Read appends to items the collection already holds.
						if (de is LorbeRio.Common.Lib.DataElement.SQ)
						{
							m_PersonIdentificationCodeSequence.Read(de as LorbeRio.Common.Lib.DataElement.SQ);
						}

						break;
					default:
						break;
				} // switch
			} // foreach
		} // ReadGroup0040

		/// <summary>Read a group 0x8 materials</summary>
		private void ReadGroup0008(LorbeRio.Common.Lib.DataElement.Group group)
		{
			foreach (LorbeRio.Common.Lib.DataElement.DataElementBase de in group)
			{
				ushort element=de.Tag.Element;

				switch (element)
				{
					case 0x1010: // StationName
						// Group 0x0008 carries four simple fields and the institution code
						// sequence, each matched by element number alone.
						SetDataElement(ref m_StationName,de, new Type[]{typeof(LorbeRio.Common.Lib.DataElement.SH)});
						break;
					case 0x0070: // Manufacturer
						SetDataElement(ref m_Manufacturer,de, new Type[]{typeof(LorbeRio.Common.Lib.DataElement.LO)});
						break;
					case 0x1090: // ManufacturersModelName
						SetDataElement(ref m_ManufacturersModelName,de, new Type[]{typeof(LorbeRio.Common.Lib.DataElement.LO)});
						break;
					case 0x0080: // InstitutionName
						SetDataElement(ref m_InstitutionName,de, new Type[]{typeof(LorbeRio.Common.Lib.DataElement.LO)});
						break;
					case 0x0082: // InstitutionCodeSequence
						// As with the person code sequence, a non-SQ element under this tag is
						// silently ignored.
						if (de is LorbeRio.Common.Lib.DataElement.SQ)
						{
							m_InstitutionCodeSequence.Read(de as LorbeRio.Common.Lib.DataElement.SQ);
						}

						break;
					default:
						break;
				} // switch
			} // foreach
		} // ReadGroup0008

		/// <summary>Read a group 0x18 materials</summary>
		private void ReadGroup0018(LorbeRio.Common.Lib.DataElement.Group group)
		{
			foreach (LorbeRio.Common.Lib.DataElement.DataElementBase de in group)
			{
				ushort element=de.Tag.Element;

				switch (element)
				{
					case 0x1002: // DeviceUID
						// DeviceUID is the only group 0x0018 element this item reads.
						SetDataElement(ref m_DeviceUID,de, new Type[]{typeof(LorbeRio.Common.Lib.DataElement.UI)});
						break;
					default:
						break;
				} // switch
			} // foreach
		} // ReadGroup0018

		public void Read(LorbeRio.Common.Lib.DataElement.Sequence inputMsg)
		{
			// Groups other than 0x0008, 0x0018 and 0x0040 are skipped. Fields missing from the
			// input keep their current values, so reading into a used item mixes old and new data.
			foreach (LorbeRio.Common.Lib.DataElement.Group group in inputMsg)
			{
				ushort groupNumber=group.GroupNumber;

				switch (groupNumber)
				{
					case 0x0008:
						ReadGroup0008(group);
						break;
					case 0x0018:
						ReadGroup0018(group);
						break;
					case 0x0040:
						ReadGroup0040(group);
						break;
					default:
						break;
				} // switch
			} // foreach
		}

		/// <summary>Validate this item</summary>
		public void Validate()
		{
			// Each simple element checks its own value count, and each nested collection validates
			// its items, covering all nine fields in declaration order.
			m_ObserverType.ValidateCount();
			m_PersonName.ValidateCount();
			m_PersonIdentificationCodeSequence.Validate();
			m_StationName.ValidateCount();
			m_DeviceUID.ValidateCount();
			m_Manufacturer.ValidateCount();
			m_ManufacturersModelName.ValidateCount();
			m_InstitutionName.ValidateCount();
			m_InstitutionCodeSequence.Validate();
		}
	}
}
