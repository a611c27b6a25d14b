/*
 * Maps a coded-entry sequence between DataElement message objects and typed objects: each Item
 * holds ten value elements from group 0x0008 and a nested ProtocolContextSequence collection, and
 * Collection holds the Items in order. Reading flows from Collection.Read, which builds one Item
 * per entry of an incoming SQ, into Item.Read, which routes each group by number and each element
 * by its element number. Writing runs the other way: Collection.Write(Sequence) creates an SQ
 * tagged 0x00400260, each Item adds its own entry to it, and DoWrite decides per element whether
 * to emit it from its Mandatory setting and value count. Item fields are created in the
 * constructor, so the accessors rely on them being non-null.
 */
using System;

using System.Collections;

namespace LorbeRio.Common.Lib.IOD.Module.ImageAcquisitionResultsModule.PerformedProtocolCodeSequence
{
	/// <summary>Class that represents an Item of a Sequence Of Items</summary>
	public class Item : ItemBase
	{
		/// <summary>
		/// Returns the live element object, not a copy, so callers can change its Count, values or
		/// Mandatory setting directly, and DoWrite sees those changes.
		/// </summary>
		public DataElement.SH CodeValue { 
		 get { return this.m_CodeValue; }
		}
		/// <summary>
		/// Empties the element and then gives it exactly one slot, so any earlier values are
		/// dropped; an element holding three values holds only this one afterwards.
		/// </summary>
		public void Set_CodeValue(string value) {
			this.m_CodeValue.Empty();
			this.m_CodeValue.Count = 1;
			this.m_CodeValue[0] = value;
		}
		/// <summary>
		/// Gives the caller's fallback instead of failing when the element has no values; with
		/// Count 0 and a fallback of "X", it returns "X".
		/// </summary>
		public string GetFirst_CodeValue(string defaultValue)
		{
			if (this.m_CodeValue.Count == 0)
				return defaultValue;
			return this.m_CodeValue[0];
		}
		/// <summary>
		/// The strict form of the getter: an empty element raises ApplicationException naming the
		/// field, so use the overload with a default when absence is normal.
		/// </summary>
		public string GetFirst_CodeValue()
		{
			if (this.m_CodeValue.Count == 0)
				throw new ApplicationException("CodeValue is empty");
			return this.m_CodeValue[0];
		}
		/// <summary>
		/// Created in Create and replaced only by CopyTo or by SetDataElement during Read; the
		/// other members assume it is never null.
		/// </summary>
		private DataElement.SH m_CodeValue;
		public DataElement.SH CodingSchemeDesignator { 
		 get { return this.m_CodingSchemeDesignator; }
		}
		/// <summary>
		/// Same one-value replacement as Set_CodeValue, applied to the coding scheme designator.
		/// </summary>
		public void Set_CodingSchemeDesignator(string value) {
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
		private DataElement.SH m_CodingSchemeDesignator;
		public DataElement.SH CodingSchemeVersion { 
		 get { return this.m_CodingSchemeVersion; }
		}
		/// <summary>
		/// Replaces any existing values with a single value, as the other setters do.
		/// </summary>
		public void Set_CodingSchemeVersion(string value) {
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
		private DataElement.SH m_CodingSchemeVersion;
		public DataElement.LO CodeMeaning { 
		 get { return this.m_CodeMeaning; }
		}
		/// <summary>
		/// The meaning element is the only field of its type here, but it is filled with the same
		/// empty-then-single-value pattern.
		/// </summary>
		public void Set_CodeMeaning(string value) {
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
		private DataElement.LO m_CodeMeaning;
		public DataElement.CS ContextIdentifier { 
		 get { return this.m_ContextIdentifier; }
		}
		/// <summary>
		/// Replaces the context identifier with a single value; an empty element is left out of the
		/// output by DoWrite because Create marks it Optional.
		/// </summary>
		public void Set_ContextIdentifier(string value) {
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
		private DataElement.CS m_ContextIdentifier;
		public DataElement.CS MappingResource { 
		 get { return this.m_MappingResource; }
		}
		public void Set_MappingResource(string value) {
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
		private DataElement.CS m_MappingResource;
		public DataElement.DT ContextGroupVersion { 
		 get { return this.m_ContextGroupVersion; }
		}
		/// <summary>
		/// Unlike the string setters, this one takes a DicomDateTime, matching the element type of
		/// the field.
		/// </summary>
		public void Set_ContextGroupVersion(DataElement.DicomDateTime value) {
			this.m_ContextGroupVersion.Empty();
			this.m_ContextGroupVersion.Count = 1;
			this.m_ContextGroupVersion[0] = value;
		}
		/// <summary>
		/// Returns the caller's DicomDateTime fallback when the element is empty, otherwise its
		/// first value.
		/// </summary>
		public DataElement.DicomDateTime GetFirst_ContextGroupVersion(DataElement.DicomDateTime defaultValue)
		{
			if (this.m_ContextGroupVersion.Count == 0)
				return defaultValue;
			return this.m_ContextGroupVersion[0];
		}
		public DataElement.DicomDateTime GetFirst_ContextGroupVersion()
		{
			if (this.m_ContextGroupVersion.Count == 0)
				throw new ApplicationException("ContextGroupVersion is empty");
			return this.m_ContextGroupVersion[0];
		}
		private DataElement.DT m_ContextGroupVersion;
		public DataElement.CS ContextGroupExtensionFlag { 
		 get { return this.m_ContextGroupExtensionFlag; }
		}
		public void Set_ContextGroupExtensionFlag(string value) {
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
		private DataElement.CS m_ContextGroupExtensionFlag;
		public DataElement.DT ContextGroupLocalVersion { 
		 get { return this.m_ContextGroupLocalVersion; }
		}
		/// <summary>
		/// Same single-value replacement as Set_ContextGroupVersion, for the local version
		/// date-time.
		/// </summary>
		public void Set_ContextGroupLocalVersion(DataElement.DicomDateTime value) {
			this.m_ContextGroupLocalVersion.Empty();
			this.m_ContextGroupLocalVersion.Count = 1;
			this.m_ContextGroupLocalVersion[0] = value;
		}
		public DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion(DataElement.DicomDateTime defaultValue)
		{
			if (this.m_ContextGroupLocalVersion.Count == 0)
				return defaultValue;
			return this.m_ContextGroupLocalVersion[0];
		}
		public DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if (this.m_ContextGroupLocalVersion.Count == 0)
				throw new ApplicationException("ContextGroupLocalVersion is empty");
			return this.m_ContextGroupLocalVersion[0];
		}
		private DataElement.DT m_ContextGroupLocalVersion;
		public DataElement.UI ContextGroupExtensionCreatorUID { 
		 get { return this.m_ContextGroupExtensionCreatorUID; }
		}
		/// <summary>
		/// Stores one string value in the creator UID element, replacing what was there.
		/// </summary>
		public void Set_ContextGroupExtensionCreatorUID(string value) {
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
		private DataElement.UI m_ContextGroupExtensionCreatorUID;
		/// <summary>
		/// Exposes the nested collection itself, so items appended through it are written by
		/// DoWrite and copied by CopyTo.
		/// </summary>
		public ProtocolContextSequence.Collection ProtocolContextSequence { 
		 get { return this.m_ProtocolContextSequence; }
		}
		/// <summary>
		/// Creates an entry only when the nested sequence is empty and otherwise returns the
		/// existing first entry; with two entries already present it returns entry 0 and the count
		/// stays at 2.
		/// </summary>
		public ProtocolContextSequence.Item GetAppend_ProtocolContextSequence()
		{
			if (this.m_ProtocolContextSequence.Count == 0)
				this.m_ProtocolContextSequence.Append();
			return this.m_ProtocolContextSequence[0];
		}
		/// <summary>
		/// Throws ApplicationException when the nested sequence has no entries, where GetAppend
		/// would create one.
		/// </summary>
		public ProtocolContextSequence.Item GetFirst_ProtocolContextSequence()
		{
			if (this.m_ProtocolContextSequence.Count == 0)
				throw new ApplicationException("ProtocolContextSequence is empty");
			return this.m_ProtocolContextSequence[0];
		}
		/// <summary>
		/// Returns the supplied fallback item for an empty nested sequence without adding it to the
		/// collection.
		/// </summary>
		public ProtocolContextSequence.Item GetFirst_ProtocolContextSequence(ProtocolContextSequence.Item defaultValue)
		{
			if (this.m_ProtocolContextSequence.Count == 0)
				return defaultValue;
			return this.m_ProtocolContextSequence[0];
		}
		private ProtocolContextSequence.Collection m_ProtocolContextSequence;
		/// <summary>
		/// Runs Create so that every element and the nested collection exist before any accessor,
		/// Read or DoWrite touches them.
		/// </summary>
		public  Item() { Create(); }
		/// <summary>
		/// Builds each element with its group and element tag, and those element numbers match the
		/// cases in ReadGroup0008. Every field starts Optional, so an empty one is skipped on write
		/// unless a caller changes its Mandatory setting.
		/// </summary>
		private void Create()
		{
			this.m_CodeValue = new DataElement.SH((DataElement.DicomTag)0x00080100);
			this.m_CodeValue.Mandatory = DataElement.Mandatories.Optional;
			this.m_CodingSchemeDesignator = new DataElement.SH((DataElement.DicomTag)0x00080102);
			this.m_CodingSchemeDesignator.Mandatory = DataElement.Mandatories.Optional;
			this.m_CodingSchemeVersion = new DataElement.SH((DataElement.DicomTag)0x00080103);
			this.m_CodingSchemeVersion.Mandatory = DataElement.Mandatories.Optional;
			this.m_CodeMeaning = new DataElement.LO((DataElement.DicomTag)0x00080104);
			this.m_CodeMeaning.Mandatory = DataElement.Mandatories.Optional;
			this.m_ContextIdentifier = new DataElement.CS((DataElement.DicomTag)0x0008010F);
			this.m_ContextIdentifier.Mandatory = DataElement.Mandatories.Optional;
			this.m_MappingResource = new DataElement.CS((DataElement.DicomTag)0x00080105);
			this.m_MappingResource.Mandatory = DataElement.Mandatories.Optional;
			this.m_ContextGroupVersion = new DataElement.DT((DataElement.DicomTag)0x00080106);
			this.m_ContextGroupVersion.Mandatory = DataElement.Mandatories.Optional;
			this.m_ContextGroupExtensionFlag = new DataElement.CS((DataElement.DicomTag)0x0008010B);
			this.m_ContextGroupExtensionFlag.Mandatory = DataElement.Mandatories.Optional;
			this.m_ContextGroupLocalVersion = new DataElement.DT((DataElement.DicomTag)0x00080107);
			this.m_ContextGroupLocalVersion.Mandatory = DataElement.Mandatories.Optional;
			this.m_ContextGroupExtensionCreatorUID = new DataElement.UI((DataElement.DicomTag)0x0008010D);
			this.m_ContextGroupExtensionCreatorUID.Mandatory = DataElement.Mandatories.Optional;
			// The nested collection gets no Mandatory assignment here, so it keeps whatever
			// default its own type gives it.
			m_ProtocolContextSequence = new ProtocolContextSequence.Collection();
		}
		/// <summary>
		/// Adds a fresh entry to the target SQ and fills it through DoWrite; calling this twice on
		/// one Item writes two entries.
		/// </summary>
		public void Write(DataElement.SQ outputSq)
		{
			DataElement.Sequence sqitem = outputSq.AddItem();
			DoWrite(sqitem);
		}
		public string Dump(string margin)
		{
            return "Unimplemented";
		}
		/// <summary>
		/// Overwrites each field of the target with the result of the source element's Copy, then
		/// returns the target so Copy can hand it back in one expression.
		/// </summary>
		public Item CopyTo(Item to)
		{
			to.m_CodeValue = (DataElement.SH)this.m_CodeValue.Copy();
			to.m_CodingSchemeDesignator = (DataElement.SH)this.m_CodingSchemeDesignator.Copy();
			to.m_CodingSchemeVersion = (DataElement.SH)this.m_CodingSchemeVersion.Copy();
			to.m_CodeMeaning = (DataElement.LO)this.m_CodeMeaning.Copy();
			to.m_ContextIdentifier = (DataElement.CS)this.m_ContextIdentifier.Copy();
			to.m_MappingResource = (DataElement.CS)this.m_MappingResource.Copy();
			to.m_ContextGroupVersion = (DataElement.DT)this.m_ContextGroupVersion.Copy();
			to.m_ContextGroupExtensionFlag = (DataElement.CS)this.m_ContextGroupExtensionFlag.Copy();
			to.m_ContextGroupLocalVersion = (DataElement.DT)this.m_ContextGroupLocalVersion.Copy();
			to.m_ContextGroupExtensionCreatorUID = (DataElement.UI)this.m_ContextGroupExtensionCreatorUID.Copy();
			to.m_ProtocolContextSequence = this.m_ProtocolContextSequence.Copy();
			return to;
		}
		/// <summary>
		/// Returns object rather than Item, which is why Collection.CopyTo adds the result to an
		/// untyped ArrayList without a cast.
		/// </summary>
		public object Copy() { return CopyTo(new Item()); }
		/// <summary>
		/// Each element follows the same two checks: DontSend suppresses it outright; otherwise it
		/// is written if it holds a value or is ReqEmpty. For example, Optional with Count 0 is
		/// skipped, ReqEmpty with Count 0 is written empty, and Optional with Count 1 is written.
		/// </summary>
		public void DoWrite(DataElement.Sequence outputMsg)
		{
			if (this.m_CodeValue.Mandatory != DataElement.Mandatories.DontSend)
			{
				if ((this.m_CodeValue.Mandatory == DataElement.Mandatories.ReqEmpty || this.m_CodeValue.Count > 0))
				{
					// Adds the element with the Replace duplicate flag, so repeated writes into
					// the same sequence entry use that flag rather than a plain add.
					outputMsg.Add(this.m_CodeValue, DataElement.Sequence.DupFlag.Replace);
				}
			}
			if (this.m_CodingSchemeDesignator.Mandatory != DataElement.Mandatories.DontSend)
			{
				if ((this.m_CodingSchemeDesignator.Mandatory == DataElement.Mandatories.ReqEmpty || this.m_CodingSchemeDesignator.Count > 0))
				{
					outputMsg.Add(this.m_CodingSchemeDesignator, DataElement.Sequence.DupFlag.Replace);
				}
			}
			if (this.m_CodingSchemeVersion.Mandatory != DataElement.Mandatories.DontSend)
			{
				if ((this.m_CodingSchemeVersion.Mandatory == DataElement.Mandatories.ReqEmpty || this.m_CodingSchemeVersion.Count > 0))
				{
					outputMsg.Add(this.m_CodingSchemeVersion, DataElement.Sequence.DupFlag.Replace);
				}
			}
			if (this.m_CodeMeaning.Mandatory != DataElement.Mandatories.DontSend)
			{
				if ((this.m_CodeMeaning.Mandatory == DataElement.Mandatories.ReqEmpty || this.m_CodeMeaning.Count > 0))
				{
					outputMsg.Add(this.m_CodeMeaning, DataElement.Sequence.DupFlag.Replace);
				}
			}
			if (this.m_ContextIdentifier.Mandatory != DataElement.Mandatories.DontSend)
			{
				if ((this.m_ContextIdentifier.Mandatory == DataElement.Mandatories.ReqEmpty || this.m_ContextIdentifier.Count > 0))
				{
					outputMsg.Add(this.m_ContextIdentifier, DataElement.Sequence.DupFlag.Replace);
				}
			}
			if (this.m_MappingResource.Mandatory != DataElement.Mandatories.DontSend)
			{
				if ((this.m_MappingResource.Mandatory == DataElement.Mandatories.ReqEmpty || this.m_MappingResource.Count > 0))
				{
					outputMsg.Add(this.m_MappingResource, DataElement.Sequence.DupFlag.Replace);
				}
			}
			if (this.m_ContextGroupVersion.Mandatory != DataElement.Mandatories.DontSend)
			{
				if ((this.m_ContextGroupVersion.Mandatory == DataElement.Mandatories.ReqEmpty || this.m_ContextGroupVersion.Count > 0))
				{
					outputMsg.Add(this.m_ContextGroupVersion, DataElement.Sequence.DupFlag.Replace);
				}
			}
			if (this.m_ContextGroupExtensionFlag.Mandatory != DataElement.Mandatories.DontSend)
			{
				if ((this.m_ContextGroupExtensionFlag.Mandatory == DataElement.Mandatories.ReqEmpty || this.m_ContextGroupExtensionFlag.Count > 0))
				{
					outputMsg.Add(this.m_ContextGroupExtensionFlag, DataElement.Sequence.DupFlag.Replace);
				}
			}
			if (this.m_ContextGroupLocalVersion.Mandatory != DataElement.Mandatories.DontSend)
			{
				if ((this.m_ContextGroupLocalVersion.Mandatory == DataElement.Mandatories.ReqEmpty || this.m_ContextGroupLocalVersion.Count > 0))
				{
					outputMsg.Add(this.m_ContextGroupLocalVersion, DataElement.Sequence.DupFlag.Replace);
				}
			}
			if (this.m_ContextGroupExtensionCreatorUID.Mandatory != DataElement.Mandatories.DontSend)
			{
				if ((this.m_ContextGroupExtensionCreatorUID.Mandatory == DataElement.Mandatories.ReqEmpty || this.m_ContextGroupExtensionCreatorUID.Count > 0))
				{
					outputMsg.Add(this.m_ContextGroupExtensionCreatorUID, DataElement.Sequence.DupFlag.Replace);
				}
			}
			// The nested sequence uses the same Mandatory and count test but writes through its
			// collection's Write, which builds its own SQ inside this entry.
			if (this.m_ProtocolContextSequence.Mandatory != DataElement.Mandatories.DontSend)
			{
				if (this.m_ProtocolContextSequence.Mandatory == DataElement.Mandatories.ReqEmpty || this.m_ProtocolContextSequence.Count > 0)
				{
					this.m_ProtocolContextSequence.Write(outputMsg);
				}
			}
		}
		/// <summary>
		/// Only group 0x0008 elements whose element numbers appear below are taken; any other
		/// element in the group is ignored.
		/// </summary>
		private void ReadGroup0008(DataElement.Group group)
		{
			foreach(DataElement.DataElementBase dataElement in group)
			{
				switch (dataElement.Tag.Element) 
				{
					case 0x0100: 
						// Passes the field by ref along with the list of accepted element types,
						// so SetDataElement can replace the field object with the one read.
						SetDataElement(ref this.m_CodeValue, dataElement, new Type[] {typeof(DataElement.SH) });
						break;
					case 0x0102: 
						SetDataElement(ref this.m_CodingSchemeDesignator, dataElement, new Type[] {typeof(DataElement.SH) });
						break;
					case 0x0103: 
						SetDataElement(ref this.m_CodingSchemeVersion, dataElement, new Type[] {typeof(DataElement.SH) });
						break;
					case 0x0104: 
						SetDataElement(ref this.m_CodeMeaning, dataElement, new Type[] {typeof(DataElement.LO) });
						break;
					case 0x010F: 
						SetDataElement(ref this.m_ContextIdentifier, dataElement, new Type[] {typeof(DataElement.CS) });
						break;
					case 0x0105: 
						SetDataElement(ref this.m_MappingResource, dataElement, new Type[] {typeof(DataElement.CS) });
						break;
					case 0x0106: 
						SetDataElement(ref this.m_ContextGroupVersion, dataElement, new Type[] {typeof(DataElement.DT) });
						break;
					case 0x010B: 
						SetDataElement(ref this.m_ContextGroupExtensionFlag, dataElement, new Type[] {typeof(DataElement.CS) });
						break;
					case 0x0107: 
						SetDataElement(ref this.m_ContextGroupLocalVersion, dataElement, new Type[] {typeof(DataElement.DT) });
						break;
					case 0x010D: 
						SetDataElement(ref this.m_ContextGroupExtensionCreatorUID, dataElement, new Type[] {typeof(DataElement.UI) });
						break;
				}
			}
		}
		/// <summary>
		/// Reads only element 0x0440 of group 0x0040, the nested protocol context sequence.
		/// </summary>
		private void ReadGroup0040(DataElement.Group group)
		{
			foreach(DataElement.DataElementBase dataElement in group)
			{
				switch (dataElement.Tag.Element) 
				{
					// An element with this number that is not an SQ is ignored rather than
					// rejected; a matching SQ is handed to the nested collection's Read.
					case 0x0440: if ((dataElement is DataElement.SQ)) { this.m_ProtocolContextSequence.Read((DataElement.SQ)dataElement); } break;
				}
			}
		}
		/// <summary>
		/// Routes each group by number; groups other than 0x0008 and 0x0040 are ignored, so unknown
		/// content never raises an error here.
		/// </summary>
		public void Read(DataElement.Sequence inputMsg)
		{
			foreach (DataElement.Group group in inputMsg)
			{
				switch (group.GroupNumber) 
				{
					case 0x0008: 
						ReadGroup0008(group);
						break;
					case 0x0040: 
						ReadGroup0040(group);
						break;
				}
			}
		}
		/// <summary>
		/// Runs ValidateCount on each of the ten elements in declaration order and then validates
		/// the nested collection, so an exception from an early element stops the later checks.
		/// </summary>
		public void Validate()
		{
			this.m_CodeValue.ValidateCount();
			this.m_CodingSchemeDesignator.ValidateCount();
			this.m_CodingSchemeVersion.ValidateCount();
			this.m_CodeMeaning.ValidateCount();
			this.m_ContextIdentifier.ValidateCount();
			this.m_MappingResource.ValidateCount();
			this.m_ContextGroupVersion.ValidateCount();
			this.m_ContextGroupExtensionFlag.ValidateCount();
			this.m_ContextGroupLocalVersion.ValidateCount();
			this.m_ContextGroupExtensionCreatorUID.ValidateCount();
			m_ProtocolContextSequence.Validate();
		}
	} // public class Item
	/// <summary>
	/// Keeps Items in insertion order in an untyped ArrayList; the typed indexer, Append and the
	/// enumerator are the intended ways in and out.
	/// </summary>
	public class Collection
	{
		private ArrayList m_Items = new ArrayList();
		/// <summary>
		/// Starts as Unspecified and is only stored and returned here; none of this collection's
		/// own methods read it.
		/// </summary>
		private DataElement.Mandatories m_Mandatory = DataElement.Mandatories.Unspecified;
		/// <summary>
		/// Both get and set check the index against the current count, so the setter can only
		/// replace items and never grow the list; with three items, index 3 throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public Item this[int index]
		{
			get {
				if (index < 0 || index >= this.m_Items.Count) {
					string msg = string.Format("Sequence PerformedProtocolCodeSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, msg);
				}
				// The cast back to Item works because items come only from Append, Read and
				// CopyTo, which add Item objects or the result of Item.Copy.
				return (Item)this.m_Items[index];
			}
			set {
				if (index < 0 || index >= this.m_Items.Count) {
					string msg = string.Format("Sequence PerformedProtocolCodeSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, msg);
				}
				this.m_Items[index] = value;
			}
		}
		public DataElement.Mandatories Mandatory { get { return this.m_Mandatory; } set { this.m_Mandatory = value; } }
		/// <summary>
		/// Creates an Item, whose constructor builds all its fields, and appends it so the caller
		/// can fill it in.
		/// </summary>
		public Item Append()
		{
			Item item = new Item();
			return Append(item);
		}
		/// <summary>
		/// Adds the given object itself, not a copy, and returns it, so later changes made through
		/// the caller's reference show up in the collection.
		/// </summary>
		public Item Append(Item value)
		{
			this.m_Items.Add(value);
			return value;
		}
		public int Count { get { return this.m_Items.Count; } }
		/// <summary>
		/// Numbers items from 0 and indents each item's text two spaces past its header line,
		/// passing a four-space margin down to Item.Dump.
		/// </summary>
		public string Dump(string margin)
		{
			try {
				System.Text.StringBuilder dump = new System.Text.StringBuilder();
				dump.Append(string.Concat(margin, "PerformedProtocolCodeSequence", "\r\n"));
				int i = 0;
				
				foreach(Item item in this.m_Items)
				{
					dump.Append(margin + "  Item " + i.ToString() + "\r\n");
					i++;
					dump.Append(string.Concat(margin, "  ", item.Dump(margin + "    ")));
				}
				return dump.ToString();
			}
			catch (Exception e) {
				// Any exception while dumping is logged at Error level only if that level is
				// enabled, and the method returns a marker string instead of rethrowing.
				if (LogInfo.Subsystem.CheckLevel(Logger.LogLevel.Error))
					Logger.LogMsg.Error(LogInfo.Subsystem, e);
				return "*** Dump Error ***";
			}
		}
		/// <summary>
		/// Goes through the bounds-checked indexer and stops at the first Item whose Validate
		/// throws.
		/// </summary>
		public void Validate()
		{
			int count = this.m_Items.Count;
            for (int i = 0; i < count; ++i)
			{
                this[i].Validate();
			}
		}
		/// <summary>
		/// Appends one new Item per SQ entry without clearing the list first, so reading twice into
		/// the same collection doubles its items.
		/// </summary>
		public void Read(DataElement.SQ inputSq)
		{
			foreach (DataElement.Sequence sqitem in inputSq)
			{
				Item item = new Item();
				item.Read(sqitem);
				this.m_Items.Add(item);
			}
		}
		/// <summary>
		/// Writes each Item as its own entry in the given SQ, in list order.
		/// </summary>
		public void Write(DataElement.SQ outputSq)
		{
			foreach (Item item in this.m_Items)
			{
				item.Write(outputSq);
			}
		}
		/// <summary>
		/// Always adds the SQ, even with no items, because no Mandatory or count check is made
		/// here; callers that need to skip an empty sequence must check before calling.
		/// </summary>
		public void Write(DataElement.Sequence outputMsg)
		{
			// Creates the SQ under tag 0x00400260, then fills it before adding it to the message
			// with the Replace flag.
			DataElement.SQ sq = new DataElement.SQ((DataElement.DicomTag)0x00400260);
			Write(sq);
			outputMsg.Add(sq, DataElement.Sequence.DupFlag.Replace);
		}
		/// <summary>
		/// Appends to whatever the target already holds instead of replacing it; copying two items
		/// into a collection of one leaves three.
		/// </summary>
		public Collection CopyTo(Collection to)
		{
			foreach (Item item in this.m_Items)
			{
				to.m_Items.Add(item.Copy());
			}
			return to;
		}
		/// <summary>
		/// Starts from an empty Collection, so the result holds only copies of this collection's
		/// items; m_Mandatory is not carried over and stays Unspecified.
		/// </summary>
		public Collection Copy() { return CopyTo(new Collection()); }
		public void Clear() { m_Items.Clear(); }
		/// <summary>
		/// Supplies the GetEnumerator pattern that lets foreach walk the collection with typed
		/// Items and without IEnumerable.
		/// </summary>
		public Enumerator GetEnumerator() { return new Enumerator(this); }
		public class Enumerator
		{
  			/// <summary>
  			/// Starts at -1 so the first MoveNext lands on index 0; reading Current before that
  			/// call goes through the indexer and throws.
  			/// </summary>
  			private int nIndex;
  			private Collection m_Collection;
  			public Enumerator(Collection collection) {
  				this.m_Collection = collection;
  				nIndex = -1;
  			}
  			/// <summary>
  			/// Reads Count on each call, so items appended during a loop are visited, and a count
  			/// that drops below the index ends the loop.
  			/// </summary>
  			public bool MoveNext() {
  				nIndex++;
  				return (nIndex < m_Collection.Count);
  			}
  			/// <summary>
  			/// Returns the item through the bounds-checked indexer, so a removed or cleared entry
  			/// throws rather than returning stale data.
  			/// </summary>
  			public Item Current { get { return m_Collection[nIndex]; } }
		} // public class Enumerator
	} // public class Collection
} // PerformedProtocolCodeSequence
