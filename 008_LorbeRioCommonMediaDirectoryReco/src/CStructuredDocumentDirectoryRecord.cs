#region Using directives

using System;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;
using LorbeRio.Common.Media.DirectoryRecords.StructuredDocumentDirectoryRecord.HL7DocumentTypeCodeSequence;

#endregion

namespace LorbeRio.Common.Media.DirectoryRecords
{
	///	<summary>
	///		LorbeRio.Common.Media.DirectoryRecords.CStructuredDocumentDirectoryRecord class implementation
	///	</summary>
	///	<remarks>
	///	</remarks>

	public class CStructuredDocumentDirectoryRecord : DirectoryRecordBase
	{
		#region Data members

		// 0008 0005 CS 1 1.1.1 Specific Character Set (FILE BASED VALUE OR D) 
		private CS m_SpecificCharacterSet;
		// 0040 E001 ST 1 1.1.32 HL7 Instance Identifier (FILE BASED VALUE OR O) 
		private ST m_HL7InstanceIdentifier;
		// 0040 E004 DT 1 1.1.35 HL7 Document Effective Time (FILE BASED VALUE OR O) 
		private DT m_HL7DocumentEffectiveTime;
		// 0040 E006 > 2 1.1.36 > HL7 Document Type Code Sequence (FILE BASED VALUE OR O) 
		private LorbeRio.Common.Media.DirectoryRecords.StructuredDocumentDirectoryRecord.HL7DocumentTypeCodeSequence.Collection m_HL7DocumentTypeCodeSequence;
		// 0042 0010 ST 1 1.1.2 Document Title (FILE BASED VALUE OR C) Required if the UID is not available, not allowed otherwise.  Otherwise Not allowed.  
		private ST m_DocumentTitle;

		#endregion

		#region Properties

		/// <summary>
		///		m_SpecificCharacterSet property accessor
		/// </summary>
        /// <value>
        ///		Get CS element
        ///		Get restored data element of type CS.
        ///		Contains one or multiple codes identifying the different added character sets to be utilized to display the names.
        ///		0008 0005 CS 1 1.1.1 Specific Character Set (FILE BASED VALUE OR D) 
        /// 
        /// </value>
		/// <remarks>
		///		m_SpecificCharacterSet is dependent.
		///	</remarks>
        public CS SpecificCharacterSet
		{
			get { return m_SpecificCharacterSet; }
		}
		
		/// <value>
		///     Set the first CS value.
		///	</value>
		/// <remarks>
		///		m_SpecificCharacterSet is dependent.
		///	</remarks>
		public void Set_SpecificCharacterSet(string value)	
		{
			// Empty then Count = 1 leaves exactly one value; any extra values already held are
			// dropped.
			m_SpecificCharacterSet.Empty();
			m_SpecificCharacterSet.Count = 1;
			m_SpecificCharacterSet[0] = value;	
		}

		/// <value>
		///     Get the first CS value or the defaultValue if the element has a count of zero.
		///	</value>
		public string GetFirst_SpecificCharacterSet(string defaultValue)
		{
			if (m_SpecificCharacterSet.Count == 0)
				return defaultValue;

			return m_SpecificCharacterSet[0];
		}
		
		/// <value>
		///     Get the first CS value.
		///	</value>
		///	<exception cref="System.ApplicationException">
		///		If count = 0
		///	</exception>
		public string GetFirst_SpecificCharacterSet()
		{
			if (m_SpecificCharacterSet.Count == 0)
				throw new System.ApplicationException("SpecificCharacterSet is empty");

			return m_SpecificCharacterSet[0];
		}
		/// <summary>
		///		m_HL7InstanceIdentifier property accessor
		/// </summary>
        /// <value>
        ///		Get HL7 Instance Identifier (FILE BASED VALUE OR O) 
        ///		Get restored data element of type ST.
        ///		A retrievalprocessing service entity may include this record to facilitate identification and instance control of the HL7 CDAreferenced through a subordinate STRUC DOC record. 
        ///		The inline HL7nstance Identifier Attribute (0040,E001) of the CDA instance may be duplicated here, or some other uniqueidentifier supplied that allows
        ///		instance currency control by a retrieval processing service entity.
        ///		0040 E001 ST 1 1.1.32 HL7 Instance Identifier (FILE BASED VALUE OR O) 
        /// 
        /// </value>
		/// <remarks>
		///		m_HL7InstanceIdentifier is optional.
		///	</remarks>
        public ST HL7InstanceIdentifier
		{
			get { return m_HL7InstanceIdentifier; }
		}
		
		/// <value>
		///     Set the first ST value.
		///	</value>
		/// <remarks>
		///		m_HL7InstanceIdentifier is optional.
		///	</remarks>
		public void Set_HL7InstanceIdentifier(string value)	
		{
			m_HL7InstanceIdentifier.Empty();
			m_HL7InstanceIdentifier.Count = 1;
			m_HL7InstanceIdentifier[0] = value;	
		}

		/// <value>
		///     Get the first ST value or the defaultValue if the element has a count of zero.
		///	</value>
		public string GetFirst_HL7InstanceIdentifier(string defaultValue)
		{
			if (m_HL7InstanceIdentifier.Count == 0)
				return defaultValue;

			return m_HL7InstanceIdentifier[0];
		}
		
		/// <value>
		///     Get the first ST value.
		///	</value>
		///	<exception cref="System.ApplicationException">
		///		If count = 0
		///	</exception>
		public string GetFirst_HL7InstanceIdentifier()
		{
			if (m_HL7InstanceIdentifier.Count == 0)
				throw new System.ApplicationException("HL7InstanceIdentifier is empty");

			return m_HL7InstanceIdentifier[0];
		}
		/// <summary>
		///		m_HL7DocumentEffectiveTime property accessor
		/// </summary>
        /// <value>
        ///		Get HL7 Document Effective Time (FILE BASED VALUE OR O) 
        ///		Get restored data element of type DT.
        ///		Typically records the effective date and time of the clinicaldocument contained in the CDA.
        ///		0040 E004 DT 1 1.1.35 HL7 Document Effective Time (FILE BASED VALUE OR O) 
        /// 
        /// </value>
		/// <remarks>
		///		m_HL7DocumentEffectiveTime is optional.
		///	</remarks>
        public DT HL7DocumentEffectiveTime
		{
			get { return m_HL7DocumentEffectiveTime; }
		}
		
		/// <value>
		///     Set the first DT value.
		///	</value>
		/// <remarks>
		///		m_HL7DocumentEffectiveTime is optional.
		///	</remarks>
		public void Set_HL7DocumentEffectiveTime(DicomDateTime value)	
		{
			m_HL7DocumentEffectiveTime.Empty();
			m_HL7DocumentEffectiveTime.Count = 1;
			m_HL7DocumentEffectiveTime[0] = value;	
		}

		/// <value>
		///     Get the first DT value or the defaultValue if the element has a count of zero.
		///	</value>
		public DicomDateTime GetFirst_HL7DocumentEffectiveTime(DicomDateTime defaultValue)
		{
			if (m_HL7DocumentEffectiveTime.Count == 0)
				return defaultValue;

			return m_HL7DocumentEffectiveTime[0];
		}
		
		/// <value>
		///     Get the first DT value.
		///	</value>
		///	<exception cref="System.ApplicationException">
		///		If count = 0
		///	</exception>
		public DicomDateTime GetFirst_HL7DocumentEffectiveTime()
		{
			if (m_HL7DocumentEffectiveTime.Count == 0)
				throw new System.ApplicationException("HL7DocumentEffectiveTime is empty");

			return m_HL7DocumentEffectiveTime[0];
		}
		/// <summary>
		///		m_HL7DocumentTypeCodeSequence property accessor
		/// </summary>
        /// <value>
        ///		Get HL7 Document Type Code Sequence (FILE BASED VALUE OR O) 
        ///		Sequence of Items containing all Required Attributes of the Code Sequence Macro, 
        ///		except that Context Identifier need not be present.
        ///		The Answer Sets section of the HL7 CDAR2 IG recommends some Code Sequence values to
        ///		be used for this sequence element and indicates that a
        ///		LOINC code describing what kind of document the CDA contains  must be used as the minimum coding.
        ///		0040 E006 > 2 1.1.36 > HL7 Document Type Code Sequence (FILE BASED VALUE OR O) 
        /// 
        /// </value>
		/// <remarks>
		///		It can be a:
		///			Collection of Type Item
		///	</remarks>
		public LorbeRio.Common.Media.DirectoryRecords.StructuredDocumentDirectoryRecord.HL7DocumentTypeCodeSequence.Collection HL7DocumentTypeCodeSequence
		{
			get { return m_HL7DocumentTypeCodeSequence; }
		}
		

		/// <value>
		///     Get the first Item.  
		///		If the count is zero then create an item.
		///	</value>
		public LorbeRio.Common.Media.DirectoryRecords.StructuredDocumentDirectoryRecord.HL7DocumentTypeCodeSequence.Item GetAppend_HL7DocumentTypeCodeSequence()
		{
			// Creates the first item only when the sequence is empty, so repeated calls return the
			// same item instead of adding more.
			if (m_HL7DocumentTypeCodeSequence.Count == 0)
				m_HL7DocumentTypeCodeSequence.Append();

			return m_HL7DocumentTypeCodeSequence[0];
		}

		
		/// <value>
		///     Get the first Item.  
		///	</value>
		///	<exception cref="System.ApplicationException">
		///		If count = 0
		///	</exception>
		public LorbeRio.Common.Media.DirectoryRecords.StructuredDocumentDirectoryRecord.HL7DocumentTypeCodeSequence.Item GetFirst_HL7DocumentTypeCodeSequence()
		{
			if (m_HL7DocumentTypeCodeSequence.Count == 0)
				throw new System.ApplicationException("HL7DocumentTypeCodeSequence is empty");

			return m_HL7DocumentTypeCodeSequence[0];
		}

		/// <value>
		///     Get the first Item.  
		///	</value>
		public LorbeRio.Common.Media.DirectoryRecords.StructuredDocumentDirectoryRecord.HL7DocumentTypeCodeSequence.Item GetFirst_HL7DocumentTypeCodeSequence(LorbeRio.Common.Media.DirectoryRecords.StructuredDocumentDirectoryRecord.HL7DocumentTypeCodeSequence.Item defaultValue)
		{
 			if (m_HL7DocumentTypeCodeSequence.Count == 0)
				return defaultValue;

			return m_HL7DocumentTypeCodeSequence[0];
		}
		/// <summary>
		///		m_DocumentTitle property accessor
		/// </summary>
        /// <value>
        ///		Get Document Title (FILE BASED VALUE OR C)
        ///		Required if the UID is not available, not allowed otherwise.  Otherwise Not allowed.  
        ///		Get restored data element of type ST.
        ///		0042 0010 ST 1 1.1.2 Document Title (FILE BASED VALUE OR C) Required if the UID is not available, not allowed otherwise.  Otherwise Not allowed.  
        /// 
        /// </value>
		/// <remarks>
		///		m_DocumentTitle is dependent.
		///	</remarks>
        public ST DocumentTitle
		{
			get { return m_DocumentTitle; }
		}
		
		/// <value>
		///     Set the first ST value.
		///	</value>
		/// <remarks>
		///		m_DocumentTitle is dependent.
		///	</remarks>
		public void Set_DocumentTitle(string value)	
		{
			m_DocumentTitle.Empty();
			m_DocumentTitle.Count = 1;
			m_DocumentTitle[0] = value;	
		}

		/// <value>
		///     Get the first ST value or the defaultValue if the element has a count of zero.
		///	</value>
		public string GetFirst_DocumentTitle(string defaultValue)
		{
			if (m_DocumentTitle.Count == 0)
				return defaultValue;

			return m_DocumentTitle[0];
		}
		
		/// <value>
		///     Get the first ST value.
		///	</value>
		///	<exception cref="System.ApplicationException">
		///		If count = 0
		///	</exception>
		public string GetFirst_DocumentTitle()
		{
			if (m_DocumentTitle.Count == 0)
				throw new System.ApplicationException("DocumentTitle is empty");

			return m_DocumentTitle[0];
		}

		#endregion

		///	<summary>
		///		Constructor 
		///	<summary>
		///	<remarks>
		///		Build an <see cref="CStructuredDocumentDirectoryRecord"/> object.
		///	</remarks>
		public CStructuredDocumentDirectoryRecord()
			: base("HL7 STRUC DOC")
		{
			// Create all registered elements and default groups.
			Create();
		}

		///	<summary>
		///		Create all registered elements and default groups.
		///	<summary>
		private void Create()
		{

			// Allocate mandatory common elements.
			m_SpecificCharacterSet = new CS(DicomTag.SpecificCharacterSet);
			// Dependent and Optional elements are written only when they hold values; DoWrite
			// forces an empty element out only for Required.
			m_SpecificCharacterSet.Mandatory = Mandatories.Optional;

			// Allocate non mandatory common elements.
			m_HL7InstanceIdentifier = new ST(DicomTag.HL7InstanceIdentifier);
			m_HL7InstanceIdentifier.Mandatory = Mandatories.Optional;
			m_HL7DocumentEffectiveTime = new DT(DicomTag.HL7DocumentEffectiveTime);
			m_HL7DocumentEffectiveTime.Mandatory = Mandatories.Optional;
			// The sequence keeps its default Mandatory of Undefined, so it is written only when it
			// has at least one item.
			m_HL7DocumentTypeCodeSequence = new LorbeRio.Common.Media.DirectoryRecords.StructuredDocumentDirectoryRecord.HL7DocumentTypeCodeSequence.Collection();
			m_DocumentTitle = new ST(DicomTag.DocumentTitle);
			m_DocumentTitle.Mandatory = Mandatories.Optional;
		}

		/// <summary>
		///		Append a private group
		///	</summary>
		/// <remarks>
		///		In PS3.5
		///			X.2 Odd Group Numbers
		///			Odd group numbers are reserved for private applications. 
		///			The parity of a group number describes nothing about how the elements are structured.
		///	</remarks>
		///	<returns>
		///		returns a CPrivateDirectoryRecord object that can be used to specify
		///		the group's private elements
		///	</returns>
		public CPrivateDirectoryRecord AppendPrivate()
		{
			CPrivateDirectoryRecord grp = new CPrivateDirectoryRecord();
			Children.Add(grp);
			return grp;
		}

		/// <summary>
		///		Validate this object.
		///	</summary>
		///	<remarks>
		///		Will call the same method for each element allowed:
		///		<seealso href="DataElement.Validate"/>
		/// </remarks>
		public override void Validate()
		{
			// Validate the base object
			base.Validate();
			// Only value counts are checked here; the sequence validates each of its items
			// instead.
			m_SpecificCharacterSet.ValidateCount();
			m_HL7InstanceIdentifier.ValidateCount();
			m_HL7DocumentEffectiveTime.ValidateCount();
			m_HL7DocumentTypeCodeSequence.Validate();
			m_DocumentTitle.ValidateCount();
		}
		
		///	<summary>
		///		Read group 0008
		/// </summary>
		private void ReadGroup0008(Group group)
		{
			System.Type[] aAllowedTypes;
			foreach(DataElementBase inputElem in group)
			{


				// Only the Specific Character Set is taken from group 0008; every other element in
				// the group is ignored.
				switch(inputElem.Tag.Element)
				{
					case 5:	// Specific Character Set
						aAllowedTypes = new System.Type[] { typeof(CS) };
						// SetDataElement receives the field by ref and may replace the instance,
						// so later reads see the element taken from the input.
						base.SetDataElement(ref m_SpecificCharacterSet, inputElem, aAllowedTypes);
						break;
				}
			}
		}


		///	<summary>
		///		Read group 0040
		/// </summary>
		private void ReadGroup0040(Group group)
		{
			System.Type[] aAllowedTypes;
			foreach(DataElementBase inputElem in group)
			{


				// Element numbers are decimal: 57345, 57348, 57349 and 57350 are 0xE001, 0xE004,
				// 0xE005 and 0xE006 in group 0040.
				switch(inputElem.Tag.Element)
				{
					case 57345:	// HL7 Instance Identifier
						aAllowedTypes = new System.Type[] { typeof(ST) };
						base.SetDataElement(ref m_HL7InstanceIdentifier, inputElem, aAllowedTypes);
						break;
					case 57348:	// HL7 Document Effective Time
						aAllowedTypes = new System.Type[] { typeof(DT) };
						base.SetDataElement(ref m_HL7DocumentEffectiveTime, inputElem, aAllowedTypes);
						break;
					case 57350:	// HL7 Document Type Code Sequence
						// A type code element that is not an SQ is skipped silently instead of
						// raising a type error.
						if (inputElem is SQ)
							m_HL7DocumentTypeCodeSequence.Read((SQ)inputElem);
						break;
					// Element 0xE005 is matched and deliberately ignored.
					case 57349:
						break;
				}
			}
		}


		///	<summary>
		///		Read group 0042
		/// </summary>
		private void ReadGroup0042(Group group)
		{
			System.Type[] aAllowedTypes;
			foreach(DataElementBase inputElem in group)
			{


				switch(inputElem.Tag.Element)
				{
					case 16:	// Document Title
						aAllowedTypes = new System.Type[] { typeof(ST) };
						base.SetDataElement(ref m_DocumentTitle, inputElem, aAllowedTypes);
						break;
				}
			}
		}


		///	<summary>
		///		Restore the object from a dataset Sequence.
		/// </summary>
		/// <param name="inputMsg">
		///		Message Sequence containing the object elements.
		///	</param>
		/// <remarks>
		///		<seealso href="DataElementBase.Read"/>
		///		<seealso href="ValidateElement"/>
		/// </remarks>
		public override void Read(Sequence inputMsg)
		{
			// The base class reads its own elements first; after that, the groups are scanned only
			// for this record's fields.
			base.Read(inputMsg);

			// Retrieve the known groups
			foreach(Group group in inputMsg)
			{
				// Group numbers are decimal: 8, 64 and 66 are groups 0x0008, 0x0040 and 0x0042.
				switch(group.GroupNumber)
				{
					case 8: ReadGroup0008(group); break;
					case 64: ReadGroup0040(group); break;
					case 66: ReadGroup0042(group); break;
				}
			}
		}

		/// <summary>
		/// Each element is written only when it is not NotUsed and is either Required or non-empty,
		/// so Optional and Dependent elements with no values are left out.
		/// </summary>
		public override void DoWrite(Sequence outputMsg)
		{
			base.DoWrite (outputMsg);
			// ReplaceOnDup lets repeated writes into the same message overwrite earlier values
			// instead of duplicating them.
			if (m_SpecificCharacterSet.Mandatory != Mandatories.DontSend)
				if (m_SpecificCharacterSet.Mandatory == Mandatories.ReqEmpty || m_SpecificCharacterSet.Count > 0)
					outputMsg.Add(m_SpecificCharacterSet, Sequence.DupFlag.Replace);
			if (m_HL7InstanceIdentifier.Mandatory != Mandatories.DontSend)
				if (m_HL7InstanceIdentifier.Mandatory == Mandatories.ReqEmpty || m_HL7InstanceIdentifier.Count > 0)
					outputMsg.Add(m_HL7InstanceIdentifier, Sequence.DupFlag.Replace);
			if (m_HL7DocumentEffectiveTime.Mandatory != Mandatories.DontSend)
				if (m_HL7DocumentEffectiveTime.Mandatory == Mandatories.ReqEmpty || m_HL7DocumentEffectiveTime.Count > 0)
					outputMsg.Add(m_HL7DocumentEffectiveTime, Sequence.DupFlag.Replace);
			if (m_HL7DocumentTypeCodeSequence.Mandatory != Mandatories.DontSend)
				if (m_HL7DocumentTypeCodeSequence.Mandatory == Mandatories.ReqEmpty || m_HL7DocumentTypeCodeSequence.Count > 0)
					m_HL7DocumentTypeCodeSequence.Write(outputMsg);
			if (m_DocumentTitle.Mandatory != Mandatories.DontSend)
				if (m_DocumentTitle.Mandatory == Mandatories.ReqEmpty || m_DocumentTitle.Count > 0)
					outputMsg.Add(m_DocumentTitle, Sequence.DupFlag.Replace);
		}

		/// <summary>
		///		Copy this object data to another object.
		///	</summary>
		///	<param name="to">
		///		target object.
		///	</param>
		///	<returns>
		///		target object.
		///	</returns>
		public CStructuredDocumentDirectoryRecord CopyTo(CStructuredDocumentDirectoryRecord to)
		{
			// Every element is replaced with its own copy, so the source and target share no
			// element or sequence instances.
			base.CopyTo(to);
			to.m_SpecificCharacterSet = (CS)m_SpecificCharacterSet.Copy();
			to.m_HL7InstanceIdentifier = (ST)m_HL7InstanceIdentifier.Copy();
			to.m_HL7DocumentEffectiveTime = (DT)m_HL7DocumentEffectiveTime.Copy();
			to.m_HL7DocumentTypeCodeSequence = m_HL7DocumentTypeCodeSequence.Copy();
			to.m_DocumentTitle = (ST)m_DocumentTitle.Copy();
			return to;
		}
		/// <summary>
		///		Copy this object data to another object.
		///	</summary>
		///	<returns>
		///		new copied object.
		///	</returns>
		public override object Copy()
		{
			// The new record's constructor builds default elements first; CopyTo then overwrites
			// each of them.
			return CopyTo(new CStructuredDocumentDirectoryRecord());
		}

		///	<summary>
		///		Dump the elements information
		///	</summary>
		///	<param name="margin">logging string left margin</param>
		///	<returns>
		///		logging string
		///	</returns>
		public string Dump(string margin)
		{
			// Any failure while dumping is logged and returned as a marker string, so logging
			// never throws.
			try
			{
				System.Text.StringBuilder buf = new System.Text.StringBuilder();
				buf.Append(margin + "  SpecificCharacterSet\r\n");
				buf.Append(m_SpecificCharacterSet.Dump(margin + "  "));
				buf.Append(margin + "  HL7InstanceIdentifier\r\n");
				buf.Append(m_HL7InstanceIdentifier.Dump(margin + "  "));
				buf.Append(margin + "  HL7DocumentEffectiveTime\r\n");
				buf.Append(m_HL7DocumentEffectiveTime.Dump(margin + "  "));
				buf.Append(margin + "  HL7DocumentTypeCodeSequence\r\n");
				buf.Append(m_HL7DocumentTypeCodeSequence.Dump(margin + "  "));
				buf.Append(margin + "  DocumentTitle\r\n");
				buf.Append(m_DocumentTitle.Dump(margin + "  "));
				return buf.ToString();
			}
			catch (System.Exception ex)
			{
				if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
					LogMsg.Error(LogInfo.Subsystem, ex);
				return "*** Dump Error ***";
			}
		}
	}
}
