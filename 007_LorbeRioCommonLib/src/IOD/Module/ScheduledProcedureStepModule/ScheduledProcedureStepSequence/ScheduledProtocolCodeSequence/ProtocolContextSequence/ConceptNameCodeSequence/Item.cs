/*
 * Holds one item of the concept name code sequence as ten separately typed data elements, all
 * built as optional by the constructor. Callers set and read values through the per-element Set_
 * and GetFirst_ methods, while the owning Collection drives Read, Write, Validate and Copy for
 * each item it holds. Read walks the groups of an incoming sequence item and hands only group 8 to
 * ReadGroup0008, which matches each element number to its field. Write adds a fresh item to an
 * output SQ and DoWrite fills it, deciding per element from its Mandatory setting and value count
 * whether it is sent.
 */
using System;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.ScheduledProcedureStepModule.ScheduledProcedureStepSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence
{
	/// <summary>
	/// ConceptNameCodeSequence
	/// 
	/// A message containing all of the items in the Root command message.
	/// For all intents and purposes we may treat this as a data set, but we
	/// will refrain from directly representing is as a dataset in this
	/// implementation as this does not give us the flexibility to support
	/// future network enhancements that the standard may require.
	/// 
	/// </summary>
	public class Item : ItemBase
	{
		//Element
		private SH m_CodeValue;


		//Element
		private SH m_CodingSchemeDesignator;


		//Element
		private SH m_CodingSchemeVersion;


		//Element
		private LO m_CodeMeaning;


		//Element
		private CS m_ContextIdentifier;


		//Element
		private CS m_MappingResource;


		//Element
		private DT m_ContextGroupVersion;


		//Element
		private CS m_ContextGroupExtensionFlag;


		//Element
		private DT m_ContextGroupLocalVersion;


		//Element
		private UI m_ContextGroupExtensionCreatorUID;




		//Public properties

		//Element
		public SH CodeValue
		{
			// Returns the field's own element object, so a caller can change its values or its
			// Mandatory setting directly and DoWrite will see that change on the next write.
			get	{	return m_CodeValue;	}
		}
		/// <summary>
		/// Discards whatever values the element held and leaves it holding exactly one: Empty
		/// clears it, Count = 1 leaves a single slot, and index 0 takes the value. For example, an
		/// element holding two values ends up holding only the new one.
		/// </summary>
		public void Set_CodeValue(string value)
		{	
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}
		/// <summary>
		/// Reads an optional element without a guard: when the element has no values the caller's
		/// default comes back, otherwise only the first of possibly several values is returned.
		/// </summary>
		public string GetFirst_CodeValue(string defaultValue)
		{	
			if ( m_CodeValue.Count == 0)
				return defaultValue;

			return m_CodeValue[0];
		}
		/// <summary>
		/// Use this form when the value must be present; an empty element raises
		/// ApplicationException naming the element instead of returning a default.
		/// </summary>
		public string GetFirst_CodeValue()
		{	
			if ( m_CodeValue.Count == 0)
				throw new ApplicationException("CodeValue is empty");

			return m_CodeValue[0];
		}


		//Element
		public SH CodingSchemeDesignator
		{
			// The same pattern repeats for every element below: the property exposes the element
			// itself, Set_ replaces all values with one, and the two GetFirst_ forms differ only
			// in returning a default or throwing when the element is empty.
			get	{	return m_CodingSchemeDesignator;	}
		}
		public void Set_CodingSchemeDesignator(string value)
		{	
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}
		public string GetFirst_CodingSchemeDesignator(string defaultValue)
		{	
			if ( m_CodingSchemeDesignator.Count == 0)
				return defaultValue;

			return m_CodingSchemeDesignator[0];
		}
		public string GetFirst_CodingSchemeDesignator()
		{	
			if ( m_CodingSchemeDesignator.Count == 0)
				throw new ApplicationException("CodingSchemeDesignator is empty");

			return m_CodingSchemeDesignator[0];
		}


		//Element
		public SH CodingSchemeVersion
		{
			get	{	return m_CodingSchemeVersion;	}
		}
		public void Set_CodingSchemeVersion(string value)
		{	
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}
		public string GetFirst_CodingSchemeVersion(string defaultValue)
		{	
			if ( m_CodingSchemeVersion.Count == 0)
				return defaultValue;

			return m_CodingSchemeVersion[0];
		}
		public string GetFirst_CodingSchemeVersion()
		{	
			if ( m_CodingSchemeVersion.Count == 0)
				throw new ApplicationException("CodingSchemeVersion is empty");

			return m_CodingSchemeVersion[0];
		}


		//Element
		public LO CodeMeaning
		{
			// Code meaning is held as LO rather than SH, but its accessors still take and return
			// plain strings.
			get	{	return m_CodeMeaning;	}
		}
		public void Set_CodeMeaning(string value)
		{	
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}
		public string GetFirst_CodeMeaning(string defaultValue)
		{	
			if ( m_CodeMeaning.Count == 0)
				return defaultValue;

			return m_CodeMeaning[0];
		}
		public string GetFirst_CodeMeaning()
		{	
			if ( m_CodeMeaning.Count == 0)
				throw new ApplicationException("CodeMeaning is empty");

			return m_CodeMeaning[0];
		}


		//Element
		public CS ContextIdentifier
		{
			get	{	return m_ContextIdentifier;	}
		}
		public void Set_ContextIdentifier(string value)
		{	
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}
		public string GetFirst_ContextIdentifier(string defaultValue)
		{	
			if ( m_ContextIdentifier.Count == 0)
				return defaultValue;

			return m_ContextIdentifier[0];
		}
		public string GetFirst_ContextIdentifier()
		{	
			if ( m_ContextIdentifier.Count == 0)
				throw new ApplicationException("ContextIdentifier is empty");

			return m_ContextIdentifier[0];
		}


		//Element
		public CS MappingResource
		{
			get	{	return m_MappingResource;	}
		}
		public void Set_MappingResource(string value)
		{	
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}
		public string GetFirst_MappingResource(string defaultValue)
		{	
			if ( m_MappingResource.Count == 0)
				return defaultValue;

			return m_MappingResource[0];
		}
		public string GetFirst_MappingResource()
		{	
			if ( m_MappingResource.Count == 0)
				throw new ApplicationException("MappingResource is empty");

			return m_MappingResource[0];
		}


		//Element
		public DT ContextGroupVersion
		{
			get	{	return m_ContextGroupVersion;	}
		}
		/// <summary>
		/// The two date-time elements follow the same pattern but take and return DicomDateTime
		/// values instead of strings.
		/// </summary>
		public void Set_ContextGroupVersion(DicomDateTime value)
		{	
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}
		/// <summary>
		/// With no values stored, the DicomDateTime the caller passed comes back unchanged.
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
		{	
			if ( m_ContextGroupVersion.Count == 0)
				return defaultValue;

			return m_ContextGroupVersion[0];
		}
		public DicomDateTime GetFirst_ContextGroupVersion()
		{	
			if ( m_ContextGroupVersion.Count == 0)
				throw new ApplicationException("ContextGroupVersion is empty");

			return m_ContextGroupVersion[0];
		}


		//Element
		public CS ContextGroupExtensionFlag
		{
			get	{	return m_ContextGroupExtensionFlag;	}
		}
		public void Set_ContextGroupExtensionFlag(string value)
		{	
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
		{	
			if ( m_ContextGroupExtensionFlag.Count == 0)
				return defaultValue;

			return m_ContextGroupExtensionFlag[0];
		}
		public string GetFirst_ContextGroupExtensionFlag()
		{	
			if ( m_ContextGroupExtensionFlag.Count == 0)
				throw new ApplicationException("ContextGroupExtensionFlag is empty");

			return m_ContextGroupExtensionFlag[0];
		}


		//Element
		public DT ContextGroupLocalVersion
		{
			get	{	return m_ContextGroupLocalVersion;	}
		}
		public void Set_ContextGroupLocalVersion(DicomDateTime value)
		{	
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}
		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
		{	
			if ( m_ContextGroupLocalVersion.Count == 0)
				return defaultValue;

			return m_ContextGroupLocalVersion[0];
		}
		public DicomDateTime GetFirst_ContextGroupLocalVersion()
		{	
			if ( m_ContextGroupLocalVersion.Count == 0)
				throw new ApplicationException("ContextGroupLocalVersion is empty");

			return m_ContextGroupLocalVersion[0];
		}


		//Element
		public UI ContextGroupExtensionCreatorUID
		{
			// Holds a UI element, yet it is set and read as a plain string like the text elements.
			get	{	return m_ContextGroupExtensionCreatorUID;	}
		}
		public void Set_ContextGroupExtensionCreatorUID(string value)
		{	
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
		{	
			if ( m_ContextGroupExtensionCreatorUID.Count == 0)
				return defaultValue;

			return m_ContextGroupExtensionCreatorUID[0];
		}
		public string GetFirst_ContextGroupExtensionCreatorUID()
		{	
			if ( m_ContextGroupExtensionCreatorUID.Count == 0)
				throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");

			return m_ContextGroupExtensionCreatorUID[0];
		}




		/// <summary>
		/// Public Item Constructor
		/// </summary>
		public Item ()
		{
			// Create must run here, because every accessor, Set_ method, DoWrite and Validate
			// dereferences the element fields and would fail on null without them.
			Create();
		}




		/// <summary>
		/// Create
		/// 
		/// Create all of the contained data elements
		/// </summary>
		private void Create()
		{

			//Create the data element

			//Element
			m_CodeValue = new SH(0x00080100);
			// Each element starts Optional, so DoWrite sends it only once it holds a value; an
			// element set to ReqEmpty is sent even when empty, and one set to DontSend is never
			// sent. For example, an Optional element with Count 0 is left out of the output item.
			m_CodeValue.Mandatory = DataElement.Mandatories.Optional;


			//Create the data element

			//Element
			m_CodingSchemeDesignator = new SH(0x00080102);
			// The constructor number 0x00080102 carries group 8 in its high half and element
			// 0x0102 in its low half, the same pair Read and ReadGroup0008 match when this field
			// is read back.
			m_CodingSchemeDesignator.Mandatory = DataElement.Mandatories.Optional;


			//Create the data element

			//Element
			m_CodingSchemeVersion = new SH(0x00080103);
			m_CodingSchemeVersion.Mandatory = DataElement.Mandatories.Optional;


			//Create the data element

			//Element
			m_CodeMeaning = new LO(0x00080104);
			m_CodeMeaning.Mandatory = DataElement.Mandatories.Optional;


			//Create the data element

			//Element
			m_ContextIdentifier = new CS(0x0008010f);
			m_ContextIdentifier.Mandatory = DataElement.Mandatories.Optional;


			//Create the data element

			//Element
			m_MappingResource = new CS(0x00080105);
			m_MappingResource.Mandatory = DataElement.Mandatories.Optional;


			//Create the data element

			//Element
			m_ContextGroupVersion = new DT(0x00080106);
			m_ContextGroupVersion.Mandatory = DataElement.Mandatories.Optional;


			//Create the data element

			//Element
			m_ContextGroupExtensionFlag = new CS(0x0008010b);
			m_ContextGroupExtensionFlag.Mandatory = DataElement.Mandatories.Optional;


			//Create the data element

			//Element
			m_ContextGroupLocalVersion = new DT(0x00080107);
			m_ContextGroupLocalVersion.Mandatory = DataElement.Mandatories.Optional;


			//Create the data element

			//Element
			m_ContextGroupExtensionCreatorUID = new UI(0x0008010d);
			m_ContextGroupExtensionCreatorUID.Mandatory = DataElement.Mandatories.Optional;

		}


		/// <summary>
		/// Write
		/// 
		/// Write the current object into the sq
		/// </summary>
		public void Write(SQ outputSq)
		{
			// AddItem appends a new item to the output SQ and DoWrite fills it, so each call adds
			// one more item; the owning Collection calls this once per Item, so three Items
			// produce three SQ items in list order.
			Sequence objItem = outputSq.AddItem();
			DoWrite(objItem);

		}



		/// <summary>
		/// Dump
		/// 
		/// Dump the contents of the item
		/// </summary>
		public string Dump(string margin)
		{

			return "Unimplemented";

		}




		/// <summary>
		/// CopyTo
		/// 
		/// Copy the contents of the current object to parameter object
		/// </summary>
		public Item CopyTo(Item to)
		{
			// Copy all of the data properties

			to.m_CodeValue = (SH)m_CodeValue.Copy();

			// Every target field is replaced by the result of this item's element Copy, so the
			// element objects built by the target's own constructor are dropped and the target no
			// longer holds those objects.
			to.m_CodingSchemeDesignator = (SH)m_CodingSchemeDesignator.Copy();

			to.m_CodingSchemeVersion = (SH)m_CodingSchemeVersion.Copy();

			to.m_CodeMeaning = (LO)m_CodeMeaning.Copy();

			to.m_ContextIdentifier = (CS)m_ContextIdentifier.Copy();

			to.m_MappingResource = (CS)m_MappingResource.Copy();

			to.m_ContextGroupVersion = (DT)m_ContextGroupVersion.Copy();

			to.m_ContextGroupExtensionFlag = (CS)m_ContextGroupExtensionFlag.Copy();

			to.m_ContextGroupLocalVersion = (DT)m_ContextGroupLocalVersion.Copy();

			to.m_ContextGroupExtensionCreatorUID = (UI)m_ContextGroupExtensionCreatorUID.Copy();

			// Returns the object it was given, which is what lets Copy hand back a freshly built
			// Item in a single expression.
			return to;
		}




		/// <summary>
		/// Copy
		/// 
		/// Create and copy the contents of an item
		/// </summary>
		public object Copy()
		{
			// Returns object rather than Item; Collection.CopyTo adds the result to its untyped
			// list, and the Collection indexer casts it back to Item when read.
			return CopyTo(new Item());
		}




		/// <summary>
		/// DoWrite
		/// 
		/// Write the contents of the message to the parent sequence
		/// </summary>
		/// 
		public void DoWrite(Sequence outputMsg)
		{

			//Element
			if ( m_CodeValue.Mandatory != DataElement.Mandatories.DontSend)
				if (( m_CodeValue.Mandatory == DataElement.Mandatories.ReqEmpty) 
				||  ( m_CodeValue.Count > 0))
					outputMsg.Add(m_CodeValue, DataElement.Sequence.DupFlag.Replace);


			//Element
			if ( m_CodingSchemeDesignator.Mandatory != DataElement.Mandatories.DontSend)
				if (( m_CodingSchemeDesignator.Mandatory == DataElement.Mandatories.ReqEmpty) 
				||  ( m_CodingSchemeDesignator.Count > 0))
					outputMsg.Add(m_CodingSchemeDesignator, DataElement.Sequence.DupFlag.Replace);


			//Element
			if ( m_CodingSchemeVersion.Mandatory != DataElement.Mandatories.DontSend)
				if (( m_CodingSchemeVersion.Mandatory == DataElement.Mandatories.ReqEmpty) 
				||  ( m_CodingSchemeVersion.Count > 0))
					outputMsg.Add(m_CodingSchemeVersion, DataElement.Sequence.DupFlag.Replace);


			//Element
			if ( m_CodeMeaning.Mandatory != DataElement.Mandatories.DontSend)
				if (( m_CodeMeaning.Mandatory == DataElement.Mandatories.ReqEmpty) 
				||  ( m_CodeMeaning.Count > 0))
					outputMsg.Add(m_CodeMeaning, DataElement.Sequence.DupFlag.Replace);


			//Element
			if ( m_ContextIdentifier.Mandatory != DataElement.Mandatories.DontSend)
				if (( m_ContextIdentifier.Mandatory == DataElement.Mandatories.ReqEmpty) 
				||  ( m_ContextIdentifier.Count > 0))
					outputMsg.Add(m_ContextIdentifier, DataElement.Sequence.DupFlag.Replace);


			//Element
			if ( m_MappingResource.Mandatory != DataElement.Mandatories.DontSend)
				if (( m_MappingResource.Mandatory == DataElement.Mandatories.ReqEmpty) 
				||  ( m_MappingResource.Count > 0))
					outputMsg.Add(m_MappingResource, DataElement.Sequence.DupFlag.Replace);


			//Element
			if ( m_ContextGroupVersion.Mandatory != DataElement.Mandatories.DontSend)
				if (( m_ContextGroupVersion.Mandatory == DataElement.Mandatories.ReqEmpty) 
				||  ( m_ContextGroupVersion.Count > 0))
					outputMsg.Add(m_ContextGroupVersion, DataElement.Sequence.DupFlag.Replace);


			//Element
			if ( m_ContextGroupExtensionFlag.Mandatory != DataElement.Mandatories.DontSend)
				if (( m_ContextGroupExtensionFlag.Mandatory == DataElement.Mandatories.ReqEmpty) 
				||  ( m_ContextGroupExtensionFlag.Count > 0))
					outputMsg.Add(m_ContextGroupExtensionFlag, DataElement.Sequence.DupFlag.Replace);


			//Element
			if ( m_ContextGroupLocalVersion.Mandatory != DataElement.Mandatories.DontSend)
				if (( m_ContextGroupLocalVersion.Mandatory == DataElement.Mandatories.ReqEmpty) 
				||  ( m_ContextGroupLocalVersion.Count > 0))
					outputMsg.Add(m_ContextGroupLocalVersion, DataElement.Sequence.DupFlag.Replace);


			//Element
			if ( m_ContextGroupExtensionCreatorUID.Mandatory != DataElement.Mandatories.DontSend)
				if (( m_ContextGroupExtensionCreatorUID.Mandatory == DataElement.Mandatories.ReqEmpty) 
				||  ( m_ContextGroupExtensionCreatorUID.Count > 0))
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, DataElement.Sequence.DupFlag.Replace);

		}






		/// <summary>
		/// ReadGroup0008
		/// 
		/// Copy the contents of a data element group into an item object
		/// </summary>
		private void ReadGroup0008(Group group)
		{
			// Element 0008,0100
			foreach (DataElementBase dataElement in group)
			{
				// Each of the ten loops makes a full pass over the group and acts only on its own
				// element number, so a group of n elements is scanned ten times and an element
				// number with no case is skipped.
				switch (dataElement.Tag.Element)
				{

					// The type array lists the element class the field accepts; the field is
					// passed by reference, which lets the base class's SetDataElement assign the
					// field itself.
					case 0x0100:
 					{
						// Create our map
						Type[] elementTypes = { typeof(SH) };
						SetDataElement(ref m_CodeValue, dataElement,elementTypes);
						break;
					}
				}
			}



			// Element 0008,0102
			foreach (DataElementBase dataElement in group)
			{
				// The remaining loops repeat this for one element each, in the field order used by
				// Create rather than ascending element number, so 0x010f is read before 0x0105.
				switch (dataElement.Tag.Element)
				{

					case 0x0102:
 					{
						// Create our map
						Type[] elementTypes = { typeof(SH) };
						SetDataElement(ref m_CodingSchemeDesignator, dataElement,elementTypes);
						break;
					}
				}
			}



			// Element 0008,0103
			foreach (DataElementBase dataElement in group)
			{
				switch (dataElement.Tag.Element)
				{

					case 0x0103:
 					{
						// Create our map
						Type[] elementTypes = { typeof(SH) };
						SetDataElement(ref m_CodingSchemeVersion, dataElement,elementTypes);
						break;
					}
				}
			}



			// Element 0008,0104
			foreach (DataElementBase dataElement in group)
			{
				switch (dataElement.Tag.Element)
				{

					// Code meaning is the only field read as LO; the others accept SH, CS, DT or
					// UI as each type array lists.
					case 0x0104:
 					{
						// Create our map
						Type[] elementTypes = { typeof(LO) };
						SetDataElement(ref m_CodeMeaning, dataElement,elementTypes);
						break;
					}
				}
			}



			// Element 0008,010F
			foreach (DataElementBase dataElement in group)
			{
				switch (dataElement.Tag.Element)
				{

					case 0x010f:
 					{
						// Create our map
						Type[] elementTypes = { typeof(CS) };
						SetDataElement(ref m_ContextIdentifier, dataElement,elementTypes);
						break;
					}
				}
			}



			// Element 0008,0105
			foreach (DataElementBase dataElement in group)
			{
				switch (dataElement.Tag.Element)
				{

					case 0x0105:
 					{
						// Create our map
						Type[] elementTypes = { typeof(CS) };
						SetDataElement(ref m_MappingResource, dataElement,elementTypes);
						break;
					}
				}
			}



			// Element 0008,0106
			foreach (DataElementBase dataElement in group)
			{
				switch (dataElement.Tag.Element)
				{

					// The two date-time fields accept only DT, matching the DicomDateTime values
					// their Set_ and GetFirst_ methods use.
					case 0x0106:
 					{
						// Create our map
						Type[] elementTypes = { typeof(DT) };
						SetDataElement(ref m_ContextGroupVersion, dataElement,elementTypes);
						break;
					}
				}
			}



			// Element 0008,010B
			foreach (DataElementBase dataElement in group)
			{
				switch (dataElement.Tag.Element)
				{

					case 0x010b:
 					{
						// Create our map
						Type[] elementTypes = { typeof(CS) };
						SetDataElement(ref m_ContextGroupExtensionFlag, dataElement,elementTypes);
						break;
					}
				}
			}



			// Element 0008,0107
			foreach (DataElementBase dataElement in group)
			{
				switch (dataElement.Tag.Element)
				{

					case 0x0107:
 					{
						// Create our map
						Type[] elementTypes = { typeof(DT) };
						SetDataElement(ref m_ContextGroupLocalVersion, dataElement,elementTypes);
						break;
					}
				}
			}



			// Element 0008,010D
			foreach (DataElementBase dataElement in group)
			{
				switch (dataElement.Tag.Element)
				{

					case 0x010d:
 					{
						// Create our map
						Type[] elementTypes = { typeof(UI) };
						SetDataElement(ref m_ContextGroupExtensionCreatorUID, dataElement,elementTypes);
						break;
					}
				}
			}

		}






		/// <summary>
		/// Read
		///
		/// Read the contents of the message from a serial stream.
		/// 
		/// </summary>
		public void Read(Sequence inputMsg)
		{

			// Read the data element groups
			foreach (Group group in inputMsg)
			{
				// Only group number 8 is handled; data elements in any other group are skipped
				// without error, and since DoWrite sends only the ten fields, they do not reappear
				// if the item is written back out.
				switch (group.GroupNumber)
				{

					case 8:
					{
						// Every field this item holds belongs to group 8, so this one call reads
						// them all.
						ReadGroup0008(group);
						break;
					}

				}
			}

		}





		/// <summary>
		/// Validate
		/// 
		/// Ensure the object is ready for writing
		/// </summary>
		public void Validate()
		{

			// Validate all the contained elements
			m_CodeValue.ValidateCount();

			// ValidateCount runs on each element in field order, and Collection.Validate calls
			// this method for each of its Items in index order; the rule each element checks lives
			// in the element classes.
			m_CodingSchemeDesignator.ValidateCount();

			m_CodingSchemeVersion.ValidateCount();

			m_CodeMeaning.ValidateCount();

			m_ContextIdentifier.ValidateCount();

			m_MappingResource.ValidateCount();

			m_ContextGroupVersion.ValidateCount();

			m_ContextGroupExtensionFlag.ValidateCount();

			m_ContextGroupLocalVersion.ValidateCount();

			// This is the last check; if any earlier ValidateCount throws, the exception leaves
			// the method there and the elements after it go unchecked.
			m_ContextGroupExtensionCreatorUID.ValidateCount();

		}


	}


}
