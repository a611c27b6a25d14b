/*
 * Holds one entry of the sequence: four text elements (two ST, two LO) and two nested code
 * sequences, each created with its own tag when the Item is built. Read walks the groups of an
 * incoming Sequence and sends elements of groups 0x0008 and 0x0040, by element number, into the
 * matching field. Write opens a new entry in an SQ, and DoWrite fills it according to each field's
 * Mandatory setting. Copy builds a new Item from copies of every field. The accessors read or
 * replace the first value of a field; when it is empty they throw, return a caller default, or
 * append a new entry.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using System.Reflection;

namespace LorbeRio.Common.Lib.IOD.Module.RequestedProcedureModule.IntendedRecipientsOfResultsIdentificationSequence
{
    /// <summary>
    /// Create, which the constructor runs, assigns every field, so none of them is null after
    /// construction; CopyTo later swaps them for copies.
    /// </summary>
    public class Item : ItemBase
    { 
        /// <summary>
        /// The nested collections are exposed as live objects, so callers can append to them or
        /// clear them directly through the properties.
        /// </summary>
        private IOD.Module.RequestedProcedureModule.IntendedRecipientsOfResultsIdentificationSequence.PersonIdentificationCodeSequence.Collection m_PersonIdentificationCodeSequence;
        private ST m_PersonsAddress;
        private LO m_PersonsTelephoneNumbers;
        private LO m_InstitutionName;
        private ST m_InstitutionAddress;
        private IOD.Module.RequestedProcedureModule.IntendedRecipientsOfResultsIdentificationSequence.InstitutionCodeSequence.Collection m_InstitutionCodeSequence;
        public IOD.Module.RequestedProcedureModule.IntendedRecipientsOfResultsIdentificationSequence.PersonIdentificationCodeSequence.Collection PersonIdentificationCodeSequence
        {
			get { return m_PersonIdentificationCodeSequence; }
        }
		
        /// <summary>
        /// Appends a new empty entry only when the sequence has none, then returns entry 0.
        /// Repeated calls return that same entry rather than adding more.
        /// </summary>
        public IOD.Module.RequestedProcedureModule.IntendedRecipientsOfResultsIdentificationSequence.PersonIdentificationCodeSequence.Item GetAppend_PersonIdentificationCodeSequence()
        {
            if (m_PersonIdentificationCodeSequence.Count == 0)
                m_PersonIdentificationCodeSequence.Append();
            return m_PersonIdentificationCodeSequence[ 0 ];
        }
		
        /// <summary>
        /// Throws an ApplicationException when the sequence is empty; the overload below returns
        /// the caller's default in that case.
        /// </summary>
        public IOD.Module.RequestedProcedureModule.IntendedRecipientsOfResultsIdentificationSequence.PersonIdentificationCodeSequence.Item GetFirst_PersonIdentificationCodeSequence()
        {
            if (m_PersonIdentificationCodeSequence.Count == 0)
                throw new ApplicationException("PersonIdentificationCodeSequence is empty");
            return m_PersonIdentificationCodeSequence[ 0 ];
        }
		
        public IOD.Module.RequestedProcedureModule.IntendedRecipientsOfResultsIdentificationSequence.PersonIdentificationCodeSequence.Item GetFirst_PersonIdentificationCodeSequence( IOD.Module.RequestedProcedureModule.IntendedRecipientsOfResultsIdentificationSequence.PersonIdentificationCodeSequence.Item defaultValue)
        {
            if (m_PersonIdentificationCodeSequence.Count == 0)
                return defaultValue;
            return m_PersonIdentificationCodeSequence[ 0 ];
        }

        public ST PersonsAddress
        {
			get { return m_PersonsAddress; }
        }
        /// <summary>
        /// Replaces whatever values the element held with this one string. It calls Empty, sets
        /// Count to 1 before index 0 is assigned, then stores the value there. The other Set_
        /// methods follow the same steps.
        /// </summary>
        public void Set_PersonsAddress(string value )
        {
			m_PersonsAddress.Empty();
			m_PersonsAddress.Count = 1;
			m_PersonsAddress[0] = value;
        }
		
        /// <summary>
        /// Reads only the first value, even when the element holds several; the caller's default is
        /// returned when it holds none.
        /// </summary>
        public string GetFirst_PersonsAddress( string defaultValue )
        {
            if (m_PersonsAddress.Count == 0)
                return defaultValue;
            return m_PersonsAddress[ 0 ];
        }
		
        public string GetFirst_PersonsAddress()
        {
            if (m_PersonsAddress.Count == 0)
                throw new ApplicationException("PersonsAddress is empty");
            return m_PersonsAddress[ 0 ];
        }

        public LO PersonsTelephoneNumbers
        {
			get { return m_PersonsTelephoneNumbers; }
        }
        public void Set_PersonsTelephoneNumbers(string value )
        {
			m_PersonsTelephoneNumbers.Empty();
			m_PersonsTelephoneNumbers.Count = 1;
			m_PersonsTelephoneNumbers[0] = value;
        }
		
        public string GetFirst_PersonsTelephoneNumbers( string defaultValue )
        {
            if (m_PersonsTelephoneNumbers.Count == 0)
                return defaultValue;
            return m_PersonsTelephoneNumbers[ 0 ];
        }
		
        public string GetFirst_PersonsTelephoneNumbers()
        {
            if (m_PersonsTelephoneNumbers.Count == 0)
                throw new ApplicationException("PersonsTelephoneNumbers is empty");
            return m_PersonsTelephoneNumbers[ 0 ];
        }

        public LO InstitutionName
        {
			get { return m_InstitutionName; }
        }
        public void Set_InstitutionName(string value )
        {
			m_InstitutionName.Empty();
			m_InstitutionName.Count = 1;
			m_InstitutionName[0] = value;
        }
		
        public string GetFirst_InstitutionName( string defaultValue )
        {
            if (m_InstitutionName.Count == 0)
                return defaultValue;
            return m_InstitutionName[ 0 ];
        }
		
        public string GetFirst_InstitutionName()
        {
            if (m_InstitutionName.Count == 0)
                throw new ApplicationException("InstitutionName is empty");
            return m_InstitutionName[ 0 ];
        }

        public ST InstitutionAddress
        {
			get { return m_InstitutionAddress; }
        }
        public void Set_InstitutionAddress(string value )
        {
			m_InstitutionAddress.Empty();
			m_InstitutionAddress.Count = 1;
			m_InstitutionAddress[0] = value;
        }
		
        public string GetFirst_InstitutionAddress( string defaultValue )
        {
            if (m_InstitutionAddress.Count == 0)
                return defaultValue;
            return m_InstitutionAddress[ 0 ];
        }
		
        public string GetFirst_InstitutionAddress()
        {
            if (m_InstitutionAddress.Count == 0)
                throw new ApplicationException("InstitutionAddress is empty");
            return m_InstitutionAddress[ 0 ];
        }

        public IOD.Module.RequestedProcedureModule.IntendedRecipientsOfResultsIdentificationSequence.InstitutionCodeSequence.Collection InstitutionCodeSequence
        {
			get { return m_InstitutionCodeSequence; }
        }
		
        /// <summary>
        /// Works like GetAppend_PersonIdentificationCodeSequence: it creates entry 0 only when the
        /// sequence is empty.
        /// </summary>
        public IOD.Module.RequestedProcedureModule.IntendedRecipientsOfResultsIdentificationSequence.InstitutionCodeSequence.Item GetAppend_InstitutionCodeSequence()
        {
            if (m_InstitutionCodeSequence.Count == 0)
                m_InstitutionCodeSequence.Append();
            return m_InstitutionCodeSequence[ 0 ];
        }
		
        public IOD.Module.RequestedProcedureModule.IntendedRecipientsOfResultsIdentificationSequence.InstitutionCodeSequence.Item GetFirst_InstitutionCodeSequence()
        {
            if (m_InstitutionCodeSequence.Count == 0)
                throw new ApplicationException("InstitutionCodeSequence is empty");
            return m_InstitutionCodeSequence[ 0 ];
        }
		
        public IOD.Module.RequestedProcedureModule.IntendedRecipientsOfResultsIdentificationSequence.InstitutionCodeSequence.Item GetFirst_InstitutionCodeSequence( IOD.Module.RequestedProcedureModule.IntendedRecipientsOfResultsIdentificationSequence.InstitutionCodeSequence.Item defaultValue)
        {
            if (m_InstitutionCodeSequence.Count == 0)
                return defaultValue;
            return m_InstitutionCodeSequence[ 0 ];
        }

		public Item() { Create(); }

		/// <summary>
		/// Each text element gets its tag and Mandatory set to Optional. A tag joins group and
		/// element: 0x00401102 is group 0x0040 and element 0x1102, the pair that ReadGroup0040
		/// matches for PersonsAddress. The nested collections keep their own default Mandatory.
		/// </summary>
		private void Create()
		{
			m_PersonIdentificationCodeSequence = new IOD.Module.RequestedProcedureModule.IntendedRecipientsOfResultsIdentificationSequence.PersonIdentificationCodeSequence.Collection();
			m_PersonsAddress = new ST( (DicomTag) 0x00401102 );
			m_PersonsAddress.Mandatory = Mandatories.Optional;
			m_PersonsTelephoneNumbers = new LO( (DicomTag) 0x00401103 );
			m_PersonsTelephoneNumbers.Mandatory = Mandatories.Optional;
			m_InstitutionName = new LO( (DicomTag) 0x00080080 );
			m_InstitutionName.Mandatory = Mandatories.Optional;
			m_InstitutionAddress = new ST( (DicomTag) 0x00080081 );
			m_InstitutionAddress.Mandatory = Mandatories.Optional;
			m_InstitutionCodeSequence = new IOD.Module.RequestedProcedureModule.IntendedRecipientsOfResultsIdentificationSequence.InstitutionCodeSequence.Collection();

		}



		/// <summary>
		/// AddItem opens a new entry in outputSq and DoWrite puts this item's elements into it, so
		/// each call adds one more entry.
		/// </summary>
		public void Write(DataElement.SQ outputSq)
		{
		    DataElement.Sequence outputMsg = outputSq.AddItem();
		    DoWrite(outputMsg);
		}

		public string Dump(string margin)
		{
		    return "Unimplemented";
		}


		/// <summary>
		/// Assigns each field of the target the result of copying this item's field. The target's
		/// previous fields are dropped, not merged.
		/// </summary>
		public Item CopyTo(Item to)
		{			
		    to.m_PersonIdentificationCodeSequence = m_PersonIdentificationCodeSequence.Copy();
		    to.m_PersonsAddress = (ST)m_PersonsAddress.Copy();
		    to.m_PersonsTelephoneNumbers = (LO)m_PersonsTelephoneNumbers.Copy();
		    to.m_InstitutionName = (LO)m_InstitutionName.Copy();
		    to.m_InstitutionAddress = (ST)m_InstitutionAddress.Copy();
		    to.m_InstitutionCodeSequence = m_InstitutionCodeSequence.Copy();
		    return to;
		}

		/// <summary>
		/// Returns Object, so a caller that needs an Item must cast. Collection.CopyTo stores the
		/// result in its untyped list as it is.
		/// </summary>
		public Object Copy()
		{
		    return CopyTo(new Item());
		}


		/// <summary>
		/// Every field follows one rule. DontSend skips it, ReqEmpty writes it even with no values,
		/// and any other setting writes it only when it holds at least one value. For example,
		/// InstitutionName left at Optional with nothing set is omitted, but once
		/// Set_InstitutionName has run it is added. Text elements are added with DupFlag.Replace,
		/// and the nested sequences add themselves through their own Write.
		/// </summary>
		public void DoWrite(DataElement.Sequence outputMsg)
		{
		    if (m_PersonIdentificationCodeSequence.Mandatory != Mandatories.DontSend)
		    {
		        if (m_PersonIdentificationCodeSequence.Mandatory == Mandatories.ReqEmpty || m_PersonIdentificationCodeSequence.Count > 0)
		            m_PersonIdentificationCodeSequence.Write(outputMsg);
		    }
		    
		    if (m_PersonsAddress.Mandatory != Mandatories.DontSend)
		    {
		        if (m_PersonsAddress.Mandatory == Mandatories.ReqEmpty || m_PersonsAddress.Count > 0)
		            outputMsg.Add(m_PersonsAddress, DataElement.Sequence.DupFlag.Replace);
		    }
		    
		    if (m_PersonsTelephoneNumbers.Mandatory != Mandatories.DontSend)
		    {
		        if (m_PersonsTelephoneNumbers.Mandatory == Mandatories.ReqEmpty || m_PersonsTelephoneNumbers.Count > 0)
		            outputMsg.Add(m_PersonsTelephoneNumbers, DataElement.Sequence.DupFlag.Replace);
		    }
		    
		    if (m_InstitutionName.Mandatory != Mandatories.DontSend)
		    {
		        if (m_InstitutionName.Mandatory == Mandatories.ReqEmpty || m_InstitutionName.Count > 0)
		            outputMsg.Add(m_InstitutionName, DataElement.Sequence.DupFlag.Replace);
		    }
		    
		    if (m_InstitutionAddress.Mandatory != Mandatories.DontSend)
		    {
		        if (m_InstitutionAddress.Mandatory == Mandatories.ReqEmpty || m_InstitutionAddress.Count > 0)
		            outputMsg.Add(m_InstitutionAddress, DataElement.Sequence.DupFlag.Replace);
		    }
		    
		    if (m_InstitutionCodeSequence.Mandatory != Mandatories.DontSend)
		    {
		        if (m_InstitutionCodeSequence.Mandatory == Mandatories.ReqEmpty || m_InstitutionCodeSequence.Count > 0)
		            m_InstitutionCodeSequence.Write(outputMsg);
		    }
		}
 

		/// <summary>
		/// Called only for group 0x0040, so the switch compares the element number alone. Elements
		/// of this group with any other number are ignored.
		/// </summary>
		private void ReadGroup0040(DataElement.Group group)
		{
		    System.Type[] tStr;
		    System.Type[] tSV16;

		    foreach (DataElement.DataElementBase dataElement in group)
		    {
		        // Conditional added for performance gain and to prevent invalid cast exception since only 
		        // GroupNumber and TagNumber info is available
		        ushort usTag = dataElement.Tag.Element;

		        switch (usTag)
		        {
		            // The type test skips an element that carries this tag but is not an SQ,
		            // instead of failing on the cast.
		            case (0x00001101): // PersonIdentificationCodeSequence - SQ
		                if (dataElement is DataElement.SQ)
		                    m_PersonIdentificationCodeSequence.Read((DataElement.SQ)dataElement);
		                break;
		            case (0x00001102): // PersonsAddress - ST VR
		                // SetDataElement receives the field by reference together with the single
		                // type accepted for it.
		                tStr = new System.Type[]{typeof(DataElement.ST)};
		                SetDataElement(ref m_PersonsAddress, dataElement, tStr);
		                break;
		            case (0x00001103): // PersonsTelephoneNumbers - LO VR
		                tSV16 = new System.Type[]{typeof(DataElement.LO)};
		                SetDataElement(ref m_PersonsTelephoneNumbers, dataElement, tSV16);
		                break;
		        }
		    }
		}

		/// <summary>
		/// Uses the same scheme for group 0x0008: elements 0x0080 and 0x0081 are text, 0x0082 is
		/// the nested sequence, and any other element is skipped.
		/// </summary>
		private void ReadGroup0008(DataElement.Group group)
		{
		    System.Type[] tSV160;
		    System.Type[] tStr0;

		    foreach (DataElement.DataElementBase dataElement in group)
		    {
		        // Conditional added for performance gain and to prevent invalid cast exception since only 
		        // GroupNumber and TagNumber info is available
		        ushort usTag = dataElement.Tag.Element;

		        switch (usTag)
		        {
		            case (0x00000080): // InstitutionName - LO VR
		                tSV160 = new System.Type[]{typeof(DataElement.LO)};
		                SetDataElement(ref m_InstitutionName, dataElement, tSV160);
		                break;
		            case (0x00000081): // InstitutionAddress - ST VR
		                tStr0 = new System.Type[]{typeof(DataElement.ST)};
		                SetDataElement(ref m_InstitutionAddress, dataElement, tStr0);
		                break;
		            case (0x00000082): // InstitutionCodeSequence - SQ
		                if (dataElement is DataElement.SQ)
		                    m_InstitutionCodeSequence.Read((DataElement.SQ)dataElement);
		                break;
		        }
		    }
		}
		/// <summary>
		/// Groups other than 0x0008 and 0x0040 are passed over, so elements from them never reach
		/// this item.
		/// </summary>
		public void Read(DataElement.Sequence inputMsg)
		{
		    foreach (DataElement.Group group in inputMsg)
		    {
		        switch (group.GroupNumber)
		        {
		            case 0x0008 : 
		                ReadGroup0008( group );
		                break;
		            case 0x0040 : 
		                ReadGroup0040( group );
		                break;
		        }
		    }
		}

		/// <summary>
		/// Validates the nested sequences entry by entry and checks the value count of each text
		/// element, in the same order as the fields are declared.
		/// </summary>
		public void Validate()
		{		
    		m_PersonIdentificationCodeSequence.Validate();
		    m_PersonsAddress.ValidateCount();
		    m_PersonsTelephoneNumbers.ValidateCount();
		    m_InstitutionName.ValidateCount();
		    m_InstitutionAddress.ValidateCount();
    		m_InstitutionCodeSequence.Validate();
		}
    }
}
