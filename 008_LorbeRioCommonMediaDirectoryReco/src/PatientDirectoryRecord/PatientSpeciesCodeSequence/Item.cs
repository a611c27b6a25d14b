/*
 * Models one item of the (0010,2203) species code sequence as ten group-0008 data elements, each
 * held in its own typed element object that Create builds with its tag and an Optional flag.
 * Callers fill the item either through the Set_ methods or by Read, which walks the groups of an
 * incoming sequence and routes each known group-0008 element into its field. Values come back out
 * through the GetFirst_ methods or the element properties. Write appends a fresh item to an SQ and
 * hands it to DoWrite, which emits each element according to its Mandatory flag and value count.
 * CopyTo and Copy carry all ten fields over into another Item.
 */
using LorbeRio.Common.Lib.DataElement;

using LorbeRio.Common.Lib.IOD;
using LorbeRio.Common.Lib.IOD.Module;
using System;

namespace LorbeRio.Common.Media.DirectoryRecords.PatientDirectoryRecord.PatientSpeciesCodeSequence
{
	/// <summary>
	/// <b>Item</b> - 
	/// an item of (0010,2203) PatientSpeciesCodeSequence
	/// </summary>
	public class Item : LorbeRio.Common.Lib.IOD.Module.ItemBase
	{
		#region Private veriables...
		/// <summary>
		/// Each field is set by Create in the constructor, and every accessor below dereferences it
		/// without a null check. Read (through SetDataElement, which receives the field by ref) and
		/// CopyTo can put a different element object into a field, so a reference taken earlier
		/// from a property may no longer be the one this item writes.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.SH m_CodeValue;
		private LorbeRio.Common.Lib.DataElement.SH m_CodingSchemeDesignator;
		private LorbeRio.Common.Lib.DataElement.SH m_CodingSchemeVersion;
		private LorbeRio.Common.Lib.DataElement.LO m_CodeMeaning;
		private LorbeRio.Common.Lib.DataElement.CS m_ContextIdentifier;
		private LorbeRio.Common.Lib.DataElement.CS m_MappingResource;
		private LorbeRio.Common.Lib.DataElement.DT m_ContextGroupVersion;
		private LorbeRio.Common.Lib.DataElement.CS m_ContextGroupExtensionFlag;
		private LorbeRio.Common.Lib.DataElement.DT m_ContextGroupLocalVersion;
		private LorbeRio.Common.Lib.DataElement.UI m_ContextGroupExtensionCreatorUID;
		#endregion


		#region Public property...
		/// <summary>
		/// <b>CodeValue</b> - This is VR=<b>SH</b>. VM=<b>1</b> presently.<br></br>
		/// Tag = (0008,0100).
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.SH CodeValue
		{
			// DoWrite and Validate reach the element through this property, while the setter and
			// getters below use the field directly; both paths lead to whatever is stored in
			// m_CodeValue at the time.
			get
			{
				return this.m_CodeValue;
			}
		}
		/// <summary>
		/// Sets <b>CodeValue</b>.<br></br>
		///  - constraints: not NULL
		/// </summary>
		public void Set_CodeValue(string value)
		{
			 // Empty discards any earlier values and Count = 1 then leaves exactly one slot, so
			 // index 0 below is written and the element ends with a single value; e.g. an element
			 // read in with two values holds only `value` after this call.
			 this.m_CodeValue.Empty();
			 this.m_CodeValue.Count = 1;
			 this.m_CodeValue[0] = value;
		}
		/// <summary>
		/// Returns the first value only: with Count 0 the caller's defaultValue comes back
		/// unchanged, and values past index 0 are ignored, e.g. an element holding "A" and "B"
		/// yields "A".
		/// </summary>
		public string GetFirst_CodeValue(string defaultValue)
		{
			if (this.m_CodeValue.Count == 0)
				return defaultValue;
			return this.m_CodeValue[0];
		}
		/// <summary>
		/// The strict variant: instead of falling back to a default it throws ApplicationException
		/// naming the element when no value is present, so use it only where the element must
		/// already have been set or read.
		/// </summary>
		public string GetFirst_CodeValue()
		{
			if (this.m_CodeValue.Count == 0)
				throw new ApplicationException("CodeValue is empty");
			return this.m_CodeValue[0];
		}
	
		/// <summary>
		/// <b>CodingSchemeDesignator</b> - This is VR=<b>SH</b>. VM=<b>1</b> presently.<br></br>
		/// Tag = (0008,0102).
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.SH CodingSchemeDesignator
		{
			get
			{
				return this.m_CodingSchemeDesignator;
			}
		}
		/// <summary>
		/// Sets <b>CodingSchemeDesignator</b>.<br></br>
		///  - constraints: not NULL
		/// </summary>
		public void Set_CodingSchemeDesignator(string value)
		{
			 this.m_CodingSchemeDesignator.Empty();
			 this.m_CodingSchemeDesignator.Count = 1;
			 this.m_CodingSchemeDesignator[0] = value;
		}
		public string GetFirst_CodingSchemeDesignator(string defaultValue)
		{
			if (this.m_CodingSchemeDesignator.Count == 0)
				return defaultValue;
			return this.m_CodingSchemeDesignator[0];
		}
		public string GetFirst_CodingSchemeDesignator()
		{
			if (this.m_CodingSchemeDesignator.Count == 0)
				throw new ApplicationException("CodingSchemeDesignator is empty");
			return this.m_CodingSchemeDesignator[0];
		}
	
		/// <summary>
		/// <b>CodingSchemeVersion</b> - This is VR=<b>SH</b>. VM=<b>1</b> presently.<br></br>
		/// Tag = (0008,0103).
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.SH CodingSchemeVersion
		{
			get
			{
				return this.m_CodingSchemeVersion;
			}
		}
		/// <summary>
		/// Sets <b>CodingSchemeVersion</b>.<br></br>
		///  - constraints: not NULL
		/// </summary>
		public void Set_CodingSchemeVersion(string value)
		{
			 this.m_CodingSchemeVersion.Empty();
			 this.m_CodingSchemeVersion.Count = 1;
			 this.m_CodingSchemeVersion[0] = value;
		}
		public string GetFirst_CodingSchemeVersion(string defaultValue)
		{
			if (this.m_CodingSchemeVersion.Count == 0)
				return defaultValue;
			return this.m_CodingSchemeVersion[0];
		}
		public string GetFirst_CodingSchemeVersion()
		{
			if (this.m_CodingSchemeVersion.Count == 0)
				throw new ApplicationException("CodingSchemeVersion is empty");
			return this.m_CodingSchemeVersion[0];
		}
	
		/// <summary>
		/// <b>CodeMeaning</b> - This is VR=<b>LO</b>. VM=<b>1</b> presently.<br></br>
		/// Tag = (0008,0104).
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.LO CodeMeaning
		{
			get
			{
				return this.m_CodeMeaning;
			}
		}
		/// <summary>
		/// Sets <b>CodeMeaning</b>.<br></br>
		///  - constraints: not NULL
		/// </summary>
		public void Set_CodeMeaning(string value)
		{
			 this.m_CodeMeaning.Empty();
			 this.m_CodeMeaning.Count = 1;
			 this.m_CodeMeaning[0] = value;
		}
		public string GetFirst_CodeMeaning(string defaultValue)
		{
			if (this.m_CodeMeaning.Count == 0)
				return defaultValue;
			return this.m_CodeMeaning[0];
		}
		public string GetFirst_CodeMeaning()
		{
			if (this.m_CodeMeaning.Count == 0)
				throw new ApplicationException("CodeMeaning is empty");
			return this.m_CodeMeaning[0];
		}
	
		/// <summary>
		/// <b>ContextIdentifier</b> - This is VR=<b>CS</b>. VM=<b>1</b> presently.<br></br>
		/// Tag = (0008,010F).
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.CS ContextIdentifier
		{
			get
			{
				return this.m_ContextIdentifier;
			}
		}
		/// <summary>
		/// Sets <b>ContextIdentifier</b>.<br></br>
		///  - constraints: not NULL
		/// </summary>
		public void Set_ContextIdentifier(string value)
		{
			 this.m_ContextIdentifier.Empty();
			 this.m_ContextIdentifier.Count = 1;
			 this.m_ContextIdentifier[0] = value;
		}
		public string GetFirst_ContextIdentifier(string defaultValue)
		{
			if (this.m_ContextIdentifier.Count == 0)
				return defaultValue;
			return this.m_ContextIdentifier[0];
		}
		public string GetFirst_ContextIdentifier()
		{
			if (this.m_ContextIdentifier.Count == 0)
				throw new ApplicationException("ContextIdentifier is empty");
			return this.m_ContextIdentifier[0];
		}
	
		/// <summary>
		/// <b>MappingResource</b> - This is VR=<b>CS</b>. VM=<b>1</b> presently.<br></br>
		/// Tag = (0008,0105).
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.CS MappingResource
		{
			get
			{
				return this.m_MappingResource;
			}
		}
		/// <summary>
		/// Sets <b>MappingResource</b>.<br></br>
		///  - constraints: not NULL
		/// </summary>
		public void Set_MappingResource(string value)
		{
			 this.m_MappingResource.Empty();
			 this.m_MappingResource.Count = 1;
			 this.m_MappingResource[0] = value;
		}
		public string GetFirst_MappingResource(string defaultValue)
		{
			if (this.m_MappingResource.Count == 0)
				return defaultValue;
			return this.m_MappingResource[0];
		}
		public string GetFirst_MappingResource()
		{
			if (this.m_MappingResource.Count == 0)
				throw new ApplicationException("MappingResource is empty");
			return this.m_MappingResource[0];
		}
	
		/// <summary>
		/// <b>ContextGroupVersion</b> - This is VR=<b>DT</b>. VM=<b>1</b> presently.<br></br>
		/// Tag = (0008,0106).
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.DT ContextGroupVersion
		{
			get
			{
				return this.m_ContextGroupVersion;
			}
		}
		/// <summary>
		/// Sets <b>ContextGroupVersion</b>.<br></br>
		///  - constraints: not NULL
		/// </summary>
		public void Set_ContextGroupVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime value)
		{
			 // The DT elements take DicomDateTime values rather than strings; otherwise the
			 // replace-with-one-value steps are the same as in Set_CodeValue.
			 this.m_ContextGroupVersion.Empty();
			 this.m_ContextGroupVersion.Count = 1;
			 this.m_ContextGroupVersion[0] = value;
		}
		/// <summary>
		/// As with the string getters, Count 0 yields defaultValue and only index 0 is read; the
		/// DicomDateTime comes straight from the element's indexer.
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue)
		{
			if (this.m_ContextGroupVersion.Count == 0)
				return defaultValue;
			return this.m_ContextGroupVersion[0];
		}
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupVersion()
		{
			if (this.m_ContextGroupVersion.Count == 0)
				throw new ApplicationException("ContextGroupVersion is empty");
			return this.m_ContextGroupVersion[0];
		}
	
		/// <summary>
		/// <b>ContextGroupExtensionFlag</b> - This is VR=<b>CS</b>. VM=<b>1</b> presently.<br></br>
		/// Tag = (0008,010B).
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.CS ContextGroupExtensionFlag
		{
			get
			{
				return this.m_ContextGroupExtensionFlag;
			}
		}
		/// <summary>
		/// Sets <b>ContextGroupExtensionFlag</b>.<br></br>
		///  - constraints: not NULL
		/// </summary>
		public void Set_ContextGroupExtensionFlag(string value)
		{
			 this.m_ContextGroupExtensionFlag.Empty();
			 this.m_ContextGroupExtensionFlag.Count = 1;
			 this.m_ContextGroupExtensionFlag[0] = value;
		}
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
		{
			if (this.m_ContextGroupExtensionFlag.Count == 0)
				return defaultValue;
			return this.m_ContextGroupExtensionFlag[0];
		}
		public string GetFirst_ContextGroupExtensionFlag()
		{
			if (this.m_ContextGroupExtensionFlag.Count == 0)
				throw new ApplicationException("ContextGroupExtensionFlag is empty");
			return this.m_ContextGroupExtensionFlag[0];
		}
	
		/// <summary>
		/// <b>ContextGroupLocalVersion</b> - This is VR=<b>DT</b>. VM=<b>1</b> presently.<br></br>
		/// Tag = (0008,0107).
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.DT ContextGroupLocalVersion
		{
			get
			{
				return this.m_ContextGroupLocalVersion;
			}
		}
		/// <summary>
		/// Sets <b>ContextGroupLocalVersion</b>.<br></br>
		///  - constraints: not NULL
		/// </summary>
		public void Set_ContextGroupLocalVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime value)
		{
			 this.m_ContextGroupLocalVersion.Empty();
			 this.m_ContextGroupLocalVersion.Count = 1;
			 this.m_ContextGroupLocalVersion[0] = value;
		}
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue)
		{
			if (this.m_ContextGroupLocalVersion.Count == 0)
				return defaultValue;
			return this.m_ContextGroupLocalVersion[0];
		}
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if (this.m_ContextGroupLocalVersion.Count == 0)
				throw new ApplicationException("ContextGroupLocalVersion is empty");
			return this.m_ContextGroupLocalVersion[0];
		}
	
		/// <summary>
		/// <b>ContextGroupExtensionCreatorUID</b> - This is VR=<b>UI</b>. VM=<b>1</b> presently.<br></br>
		/// Tag = (0008,010D).
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.UI ContextGroupExtensionCreatorUID
		{
			get
			{
				return this.m_ContextGroupExtensionCreatorUID;
			}
		}
		/// <summary>
		/// Sets <b>ContextGroupExtensionCreatorUID</b>.<br></br>
		///  - constraints: not NULL
		/// </summary>
		public void Set_ContextGroupExtensionCreatorUID(string value)
		{
			 this.m_ContextGroupExtensionCreatorUID.Empty();
			 this.m_ContextGroupExtensionCreatorUID.Count = 1;
			 this.m_ContextGroupExtensionCreatorUID[0] = value;
		}
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
		{
			if (this.m_ContextGroupExtensionCreatorUID.Count == 0)
				return defaultValue;
			return this.m_ContextGroupExtensionCreatorUID[0];
		}
		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if (this.m_ContextGroupExtensionCreatorUID.Count == 0)
				throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");
			return this.m_ContextGroupExtensionCreatorUID[0];
		}
	
		#endregion



		#region Constructor
		/// <summary>
		/// Constructor.
		/// </summary>
		public Item()
		{
			// Create must run before anything else, because every property, setter, getter, Write,
			// CopyTo and Validate dereferences the element fields.
			Create();
		}
		#endregion

		#region Creation...
		private void Create()
		{
			 // Each tag number, written in hex, is the group followed by the element: 524544 =
			 // 0x00080100, i.e. group 0x0008 and element 0x0100, as the note at the line end says;
			 // ReadGroup0008 later matches on the element half alone.
			 this.m_CodeValue = new SH((DicomTag)524544u); // (0008,0100)CodeValue
			 // Every element starts as Optional, which is neither DontSend nor ReqEmpty, so
			 // DoWrite emits such an element only once it holds at least one value.
			 this.m_CodeValue.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			 this.m_CodingSchemeDesignator = new SH((DicomTag)524546u); // (0008,0102)CodingSchemeDesignator
			 this.m_CodingSchemeDesignator.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			 this.m_CodingSchemeVersion = new SH((DicomTag)524547u); // (0008,0103)CodingSchemeVersion
			 this.m_CodingSchemeVersion.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			 this.m_CodeMeaning = new LO((DicomTag)524548u); // (0008,0104)CodeMeaning
			 this.m_CodeMeaning.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			 this.m_ContextIdentifier = new CS((DicomTag)524559u); // (0008,010F)ContextIdentifier
			 this.m_ContextIdentifier.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			 this.m_MappingResource = new CS((DicomTag)524549u); // (0008,0105)MappingResource
			 this.m_MappingResource.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			 this.m_ContextGroupVersion = new DT((DicomTag)524550u); // (0008,0106)ContextGroupVersion
			 this.m_ContextGroupVersion.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			 this.m_ContextGroupExtensionFlag = new CS((DicomTag)524555u); // (0008,010B)ContextGroupExtensionFlag
			 this.m_ContextGroupExtensionFlag.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			 this.m_ContextGroupLocalVersion = new DT((DicomTag)524551u); // (0008,0107)ContextGroupLocalVersion
			 this.m_ContextGroupLocalVersion.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			 this.m_ContextGroupExtensionCreatorUID = new UI((DicomTag)524557u); // (0008,010D)ContextGroupExtensionCreatorUID
			 this.m_ContextGroupExtensionCreatorUID.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
		}
		#endregion
	
		#region Write
		/// <summary>
		/// Write this message into a output sequence.
		/// </summary>
		/// <param name="outputSq">output message</param>
		public void Write(SQ outputSq)
		{
			// Append an item into the sequence.
			Sequence item =  outputSq.AddItem();
			// DoWrite fills the Sequence returned by AddItem; the AddItem call happens whether or
			// not DoWrite then adds any element to it.
			DoWrite(item);
		}
		/// <summary>
		/// Dump this message.
		/// </summary>
		/// <param name="margin">describing margin string if needed</param>
		public string Dump(string margin)
		{
			// Returns the same fixed text for every item and does not use margin.
			return "Unimplemented";
		}
		public Item CopyTo(Item to)
		{
			// Replaces each field of `to` with the object returned by Copy on the matching field
			// here, cast back to its element type; the cast throws InvalidCastException if Copy
			// returns some other type. It is the fields of `to` that change, not the element
			// objects they held before. Returning `to` lets Copy hand back the filled instance in
			// one expression.
			to.m_CodeValue = (SH) m_CodeValue.Copy();
			to.m_CodingSchemeDesignator = (SH) m_CodingSchemeDesignator.Copy();
			to.m_CodingSchemeVersion = (SH) m_CodingSchemeVersion.Copy();
			to.m_CodeMeaning = (LO) m_CodeMeaning.Copy();
			to.m_ContextIdentifier = (CS) m_ContextIdentifier.Copy();
			to.m_MappingResource = (CS) m_MappingResource.Copy();
			to.m_ContextGroupVersion = (DT) m_ContextGroupVersion.Copy();
			to.m_ContextGroupExtensionFlag = (CS) m_ContextGroupExtensionFlag.Copy();
			to.m_ContextGroupLocalVersion = (DT) m_ContextGroupLocalVersion.Copy();
			to.m_ContextGroupExtensionCreatorUID = (UI) m_ContextGroupExtensionCreatorUID.Copy();
			return to;
		}
		public object Copy()
		{
			// The new Item first runs Create and builds its own ten elements, which CopyTo then
			// overwrites field by field, so those freshly built elements are discarded. The result
			// is typed as object, so callers cast it back to Item.
			return CopyTo(new Item());
		}
		/// <summary>
		/// Do write this message into a sequence.
		/// </summary>
		/// <param name="outputMsg">output message</param>
		public void DoWrite(Sequence outputMsg)
		{
			// Three cases per element: DontSend leaves it out whatever it holds; ReqEmpty writes
			// it even with no values; any other flag, such as the Optional set by Create, writes
			// it only when Count > 0. E.g. an Optional CodeValue never set is left out, while one
			// set to "X" is added. The same pair of tests repeats for each of the ten elements
			// below.
			if (this.CodeValue.Mandatory != Mandatories.DontSend)
				if (m_CodeValue.Mandatory == Mandatories.ReqEmpty ||  m_CodeValue.Count > 0)
					outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);

			if (this.CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
				if (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty ||  m_CodingSchemeDesignator.Count > 0)
					outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);

			if (this.CodingSchemeVersion.Mandatory != Mandatories.DontSend)
				if (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty ||  m_CodingSchemeVersion.Count > 0)
					outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);

			if (this.CodeMeaning.Mandatory != Mandatories.DontSend)
				if (m_CodeMeaning.Mandatory == Mandatories.ReqEmpty ||  m_CodeMeaning.Count > 0)
					outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);

			if (this.ContextIdentifier.Mandatory != Mandatories.DontSend)
				if (m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty ||  m_ContextIdentifier.Count > 0)
					outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);

			if (this.MappingResource.Mandatory != Mandatories.DontSend)
				if (m_MappingResource.Mandatory == Mandatories.ReqEmpty ||  m_MappingResource.Count > 0)
					outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);

			if (this.ContextGroupVersion.Mandatory != Mandatories.DontSend)
				if (m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty ||  m_ContextGroupVersion.Count > 0)
					outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);

			if (this.ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
				if (m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty ||  m_ContextGroupExtensionFlag.Count > 0)
					outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);

			if (this.ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
				if (m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty ||  m_ContextGroupLocalVersion.Count > 0)
					outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);

			if (this.ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
				if (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty ||  m_ContextGroupExtensionCreatorUID.Count > 0)
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);

		}
		#endregion

		#region Read
		/// <summary>
		/// Read the input group listl and set to this message.
		/// </summary>
		/// <param name="group">an input group</param>
		private void ReadGroup0008(Group group)
		{
			// Visits every element in the group; one whose element number matches none of the
			// cases falls through the switch and is dropped without error.
			foreach(DataElementBase dataElement in group)
			{
				// Only the element half of the tag is compared, which is enough because Read calls
				// this method only for group 0x0008. The cases are not in tag order (0x010F comes
				// before 0x0105), but each is independent, so the order has no effect.
				switch(dataElement.Tag.Element)
				{
					case 0x0100: //CodeValue
						// The field goes by ref, which lets SetDataElement in the base class store
						// a different object in it; the Type array holds the element type this
						// field is declared with.
						SetDataElement(ref m_CodeValue, dataElement, new Type[] {typeof(SH)} );
						break;
					case 0x0102: //CodingSchemeDesignator
						SetDataElement(ref m_CodingSchemeDesignator, dataElement, new Type[] {typeof(SH)} );
						break;
					case 0x0103: //CodingSchemeVersion
						SetDataElement(ref m_CodingSchemeVersion, dataElement, new Type[] {typeof(SH)} );
						break;
					case 0x0104: //CodeMeaning
						SetDataElement(ref m_CodeMeaning, dataElement, new Type[] {typeof(LO)} );
						break;
					case 0x010F: //ContextIdentifier
						SetDataElement(ref m_ContextIdentifier, dataElement, new Type[] {typeof(CS)} );
						break;
					case 0x0105: //MappingResource
						SetDataElement(ref m_MappingResource, dataElement, new Type[] {typeof(CS)} );
						break;
					case 0x0106: //ContextGroupVersion
						SetDataElement(ref m_ContextGroupVersion, dataElement, new Type[] {typeof(DT)} );
						break;
					case 0x010B: //ContextGroupExtensionFlag
						SetDataElement(ref m_ContextGroupExtensionFlag, dataElement, new Type[] {typeof(CS)} );
						break;
					case 0x0107: //ContextGroupLocalVersion
						SetDataElement(ref m_ContextGroupLocalVersion, dataElement, new Type[] {typeof(DT)} );
						break;
					case 0x010D: //ContextGroupExtensionCreatorUID
						SetDataElement(ref m_ContextGroupExtensionCreatorUID, dataElement, new Type[] {typeof(UI)} );
						break;
				}
			}
		}
		/// <summary>
		/// Read the input sequence and set to this message.
		/// </summary>
		/// <param name="inputMsg">an input sequence</param>
		public void Read(Sequence inputMsg)
		{
			// Each group of the input sequence is examined, and groups other than 0x0008 are
			// ignored. Fields whose elements are absent from the input keep their earlier values,
			// so reading into an already filled Item merges the input into it rather than
			// resetting it.
			foreach(Group group in inputMsg)
			{
				switch(group.GroupNumber)
				{
					 case 0x0008:
						ReadGroup0008(group);
						break;
				}
			}
		}
		/// <summary>
		/// Validate this message.
		/// </summary>
		public void Validate()
		{
			// Runs ValidateCount on each element in declaration order; if one call throws, the
			// checks after it do not run.
			this.CodeValue.ValidateCount();
			this.CodingSchemeDesignator.ValidateCount();
			this.CodingSchemeVersion.ValidateCount();
			this.CodeMeaning.ValidateCount();
			this.ContextIdentifier.ValidateCount();
			this.MappingResource.ValidateCount();
			this.ContextGroupVersion.ValidateCount();
			this.ContextGroupExtensionFlag.ValidateCount();
			this.ContextGroupLocalVersion.ValidateCount();
			this.ContextGroupExtensionCreatorUID.ValidateCount();
		}
		#endregion
	}
}
