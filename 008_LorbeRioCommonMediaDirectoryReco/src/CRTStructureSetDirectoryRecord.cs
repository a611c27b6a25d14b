namespace LorbeRio . Common . Media . DirectoryRecords
{
   using LorbeRio . Common . Lib . DataElement;
   using System;
   using System . Collections;
   using System . IO;
   using System . Text;

   /// <summary>
   /// Directory record for an RT structure set
   /// </summary>
   public  class
      CRTStructureSetDirectoryRecord : 
         DirectoryRecordBase
   {
      #region DataElement items
 
     private CS m_SpecificCharacterSet;
      /// <summary>
      /// Gets the specific character set. Tag: 00080005
      /// </summary>
      /// <value>From DICOM.XML</value>
      public CS SpecificCharacterSet
      {
         get
         {
            return m_SpecificCharacterSet;
         }
      }
      /// <summary>
      /// Sets SpecificCharacterSet. Clears any previous values. Tag: 00080005
      /// </summary>
      /// <param name="value">The value to set.</param>
      public void Set_SpecificCharacterSet(string value)
      {
         // There must be zero or 1 values
         m_SpecificCharacterSet.Empty();
   
   // Count is set to 1 after Empty so slot 0 exists before it is assigned. Each setter leaves
   // exactly one value, replacing any earlier list.
   m_SpecificCharacterSet.Count = 1;
   // Add the value
   m_SpecificCharacterSet [ 0 ] = value;
      }

      /// <summary>
      /// Gets the first element of SpecificCharacterSet. Tag: 00080005
      /// </summary>
      /// <value>.</value>
      public string GetFirst_SpecificCharacterSet(string defaultValue)
      {
         // An empty element returns the caller's default instead of throwing. This lets optional
         // values be read without a try block.
         if (m_SpecificCharacterSet.Count == 0)
         {
            return defaultValue;
         }
         return m_SpecificCharacterSet [ 0 ];
      }

      /// <summary>
      /// Gets the first element of SpecificCharacterSet. Tag: 00080005
      /// </summary>
      /// <value>.</value>
      public string GetFirst_SpecificCharacterSet()
      {
         // This overload treats an empty element as an error. Use the defaulted overload when the
         // element may be missing.
         if (m_SpecificCharacterSet.Count == 0)
         {
            throw new System.ApplicationException("SpecificCharacterSet is empty");
         }
         return m_SpecificCharacterSet [ 0 ];
      }


        private     IS
      m_InstanceNumber;
        /// <summary>
      /// Gets the instance number. Tag: 00200013
      /// </summary>
      /// <value>From DICOM.XML</value>
      public IS InstanceNumber
      {
         get
         {
            return m_InstanceNumber;
         }
      }
      /// <summary>
      /// Sets InstanceNumber. Clears any previous values. Tag: 00200013
      /// </summary>
      /// <param name="value">The value to set.</param>
      public void Set_InstanceNumber(string value)
      {
         // There must be zero or 1 values
         m_InstanceNumber.Empty();
   
   m_InstanceNumber.Count = 1;
   // Add the value
   m_InstanceNumber [ 0 ] = value;
      }

      /// <summary>
      /// Gets the first element of InstanceNumber. Tag: 00200013
      /// </summary>
      /// <value>.</value>
      public string GetFirst_InstanceNumber(string defaultValue)
      {
         if (m_InstanceNumber.Count == 0)
         {
            return defaultValue;
         }
         return m_InstanceNumber [ 0 ];
      }

      /// <summary>
      /// Gets the first element of InstanceNumber. Tag: 00200013
      /// </summary>
      /// <value>.</value>
      public string GetFirst_InstanceNumber()
      {
         if (m_InstanceNumber.Count == 0)
         {
            throw new System.ApplicationException("InstanceNumber is empty");
         }
         return m_InstanceNumber [ 0 ];
      }

        private     SH
      m_StructureSetLabel;
      /// <summary>
      /// Gets the structure set label. Tag: 30060002
      /// </summary>
      /// <value>From DICOM.XML</value>
      public SH StructureSetLabel
      {
         get
         {
            return m_StructureSetLabel;
         }
      }
      /// <summary>
      /// Sets StructureSetLabel. Clears any previous values. Tag: 30060002
      /// </summary>
      /// <param name="value">The value to set.</param>
      public void Set_StructureSetLabel(string value)
      {
         // There must be zero or 1 values
         m_StructureSetLabel.Empty();
   
   m_StructureSetLabel.Count = 1;
   // Add the value
   m_StructureSetLabel [ 0 ] = value;
      }

      /// <summary>
      /// Gets the first element of StructureSetLabel. Tag: 30060002
      /// </summary>
      /// <value>.</value>
      public string GetFirst_StructureSetLabel(string defaultValue)
      {
         if (m_StructureSetLabel.Count == 0)
         {
            return defaultValue;
         }
         return m_StructureSetLabel [ 0 ];
      }

      /// <summary>
      /// Gets the first element of StructureSetLabel. Tag: 30060002
      /// </summary>
      /// <value>.</value>
      public string GetFirst_StructureSetLabel()
      {
         if (m_StructureSetLabel.Count == 0)
         {
            throw new System.ApplicationException("StructureSetLabel is empty");
         }
         return m_StructureSetLabel [ 0 ];
      }


        private     DA
      m_StructureSetDate;
      /// <summary>
      /// Gets the structure set date. Tag: 30060008
      /// </summary>
      /// <value>From DICOM.XML</value>
      public DA StructureSetDate
      {
         get
         {
            return m_StructureSetDate;
         }
      }
      /// <summary>
      /// Sets StructureSetDate. Clears any previous values. Tag: 30060008
      /// </summary>
      /// <param name="value">The value to set.</param>
      public void Set_StructureSetDate(DicomDateTime value)
      {
         // There must be zero or 1 values
         m_StructureSetDate.Empty();
   
   m_StructureSetDate.Count = 1;
   // Add the value
   m_StructureSetDate [ 0 ] = value;
      }

      /// <summary>
      /// Gets the first element of StructureSetDate. Tag: 30060008
      /// </summary>
      /// <value>.</value>
      public DicomDateTime GetFirst_StructureSetDate(DicomDateTime defaultValue)
      {
         if (m_StructureSetDate.Count == 0)
         {
            return defaultValue;
         }
         return m_StructureSetDate [ 0 ];
      }

      /// <summary>
      /// Gets the first element of StructureSetDate. Tag: 30060008
      /// </summary>
      /// <value>.</value>
      public DicomDateTime GetFirst_StructureSetDate()
      {
         // Throwing when the date is empty lets callers that need a value skip null checks; the
         // overload with a default is for values that may be absent.
         if (m_StructureSetDate.Count == 0)
         {
            throw new System.ApplicationException("StructureSetDate is empty");
         }
         return m_StructureSetDate [ 0 ];
      }


        private     TM
      m_StructureSetTime;
      /// <summary>
      /// Gets the structure set time. Tag: 30060009
      /// </summary>
      /// <value>From DICOM.XML</value>
      public TM StructureSetTime
      {
         get
         {
            return m_StructureSetTime;
         }
      }
      /// <summary>
      /// Sets StructureSetTime. Clears any previous values. Tag: 30060009
      /// </summary>
      /// <param name="value">The value to set.</param>
      public void Set_StructureSetTime(DicomDateTime value)
      {
         // There must be zero or 1 values
         m_StructureSetTime.Empty();
   
   m_StructureSetTime.Count = 1;
   // Add the value
   m_StructureSetTime [ 0 ] = value;
      }

      /// <summary>
      /// Gets the first element of StructureSetTime. Tag: 30060009
      /// </summary>
      /// <value>.</value>
      public DicomDateTime GetFirst_StructureSetTime(DicomDateTime defaultValue)
      {
         if (m_StructureSetTime.Count == 0)
         {
            return defaultValue;
         }
         return m_StructureSetTime [ 0 ];
      }

      /// <summary>
      /// Gets the first element of StructureSetTime. Tag: 30060009
      /// </summary>
      /// <value>.</value>
      public DicomDateTime GetFirst_StructureSetTime()
      {
         if (m_StructureSetTime.Count == 0)
         {
            throw new System.ApplicationException("StructureSetTime is empty");
         }
         return m_StructureSetTime [ 0 ];
      }


        #endregion


      #region Construction

      /// <summary>
      /// Constructor for a CRTStructureSetDirectoryRecord which sets the DirectoryRecordType = "RT STRUCTURE SET"
      /// </summary>
      public CRTStructureSetDirectoryRecord()
         : base("RT STRUCTURE SET")
      {
         // Use our utility function to create the object
         Create();
      }

      /// <summary>
      /// Setup this object. Called by constructor.
      /// </summary>
      private void Create()
      {
         // The mandatory level set here controls DoWrite. This element is T2, so it is written
         // only when it holds a value.
         m_SpecificCharacterSet = new CS ( (DicomTag)0x00080005 );
         m_SpecificCharacterSet.Mandatory = Mandatories.Optional;


            m_InstanceNumber = new IS ( (DicomTag)0x00200013 );
               // The Unknown level is neither T1 nor T3. DoWrite therefore writes this element
               // only when it has at least one value.
               m_InstanceNumber.Mandatory = Mandatories.Unspecified;



            m_StructureSetLabel = new SH ( (DicomTag)0x30060002 );
               m_StructureSetLabel.Mandatory = Mandatories.Unspecified;



            m_StructureSetDate = new DA ( (DicomTag)0x30060008 );
         // The date and time are T1, so DoWrite always emits them, even when they are empty.
         m_StructureSetDate.Mandatory = Mandatories.ReqEmpty;


            m_StructureSetTime = new TM ( (DicomTag)0x30060009 );
         m_StructureSetTime.Mandatory = Mandatories.ReqEmpty;

      }
      #endregion
      #region Children
      /// <summary>
      /// Append a private directory Record
      /// </summary>
      public CPrivateDirectoryRecord AppendPrivate()
      {
         CPrivateDirectoryRecord newOne = new CPrivateDirectoryRecord();
         // The new private record is added to Children before it is returned, so the caller fills
         // it in place.
         Children.Add(newOne);
         return newOne;
      }
      #endregion

      #region Validation
      /// <summary>
      /// Validates this object. If it's not valid it throws an exception
      /// </summary>
      public override void Validate()
      {
         // The base record is validated first. The count checks then cover only the five elements
         // this record adds.
         base.Validate();
         m_SpecificCharacterSet.ValidateCount();
         m_InstanceNumber.ValidateCount();
         m_StructureSetLabel.ValidateCount();
         m_StructureSetDate.ValidateCount();
         m_StructureSetTime.ValidateCount();
      }
      #endregion
      #region Parsing
      private void ReadGroup0008(Group group)
      {
         Type [] dataElementTypes;

         foreach(DataElementBase de in group)
         {
            ushort element = de.Tag.Element;
            // Only element 0x0005 is taken from group 0x0008. Any other element in the group is
            // ignored, not stored.
            switch(element)
            {
               case 5: // Specific Character Set
                dataElementTypes = new Type[] {typeof(CS)};
                // The type list restricts which data element class may be accepted into this
                // field.
                SetDataElement(ref m_SpecificCharacterSet, de, dataElementTypes); 
                   break;
            }
         }
      }

      private void ReadGroup0020(Group group)
      {
         Type [] dataElementTypes;

         foreach(DataElementBase de in group)
         {
            ushort element = de.Tag.Element;
            switch(element)
            {
               // Element 19 is 0x0013, the low word of tag 00200013.
               case 19: // Instance Number
                dataElementTypes = new Type[] {typeof(IS)};
                SetDataElement(ref m_InstanceNumber, de, dataElementTypes); 
                   break;
            }
         }
      }

      private void ReadGroup3006(Group group)
      {
         Type [] dataElementTypes;

         foreach(DataElementBase de in group)
         {
            ushort element = de.Tag.Element;
            switch(element)
            {
               // Elements 2, 8 and 9 are the low words of tags 30060002, 30060008 and 30060009.
               case 2: // Structure Set Label
                dataElementTypes = new Type[] {typeof(SH)};
                SetDataElement(ref m_StructureSetLabel, de, dataElementTypes); 
                   break;
               case 8: // Structure Set Date
                dataElementTypes = new Type[] {typeof(DA)};
                SetDataElement(ref m_StructureSetDate, de, dataElementTypes); 
                   break;
               case 9: // Structure Set Time
                dataElementTypes = new Type[] {typeof(TM)};
                SetDataElement(ref m_StructureSetTime, de, dataElementTypes); 
                   break;
            }
         }
      }

      /// <summary>
      /// Parse any extracted data
      /// </summary>
      /// <param name="inputMsg">The Sequence</param>
      public override void Read(Sequence inputMsg)
      {
         // Call the base class
         base.Read(inputMsg);
         
         // Group numbers are decimal here: 8 is 0x0008, 32 is 0x0020, and 12294 is 0x3006. Groups
         // not listed are left to base.Read.
         foreach(Group gr in inputMsg)
         {
            switch(gr.GroupNumber)
            {
               case 8:
                this.ReadGroup0008 ( gr );
                break;
               case 32:
                this.ReadGroup0020 ( gr );
                break;
               case 12294:
                this.ReadGroup3006 ( gr );
                break;
            }
         }
         
      }
      #endregion
      #region Writing
      /// <summary>
      /// Creates a Sequence object so this object will be written to dicomdir
      /// </summary>
      /// <param name="outputMsg">The Sequence to write to</param>
      public override void DoWrite(Sequence outputMsg)
      {      //// Call the base class
         // The base class writes its own elements first, so this record's elements follow them in
         // the output sequence.
         base.DoWrite(outputMsg);

         // Specific Character Set
   if(m_SpecificCharacterSet.Mandatory != Mandatories.DontSend)
         {
      // A T1 element is written even when it has no values, so a required element is still present
      // in the output with zero length. Other levels are written only when they hold at least one
      // value.
      if(m_SpecificCharacterSet.Mandatory == Mandatories.ReqEmpty || m_SpecificCharacterSet.Count > 0)
            {
      // ForceAdd is used so this record's element is added to the output sequence even if a
      // matching tag is already present.
      outputMsg.Add ( m_SpecificCharacterSet, Sequence.DupFlag.Replace );
         }
      }



         
         // Instance Number
   if(m_InstanceNumber.Mandatory != Mandatories.DontSend)
         {
      if(m_InstanceNumber.Mandatory == Mandatories.ReqEmpty || m_InstanceNumber.Count > 0)
            {
      outputMsg.Add ( m_InstanceNumber, Sequence.DupFlag.Replace );
         }
      }



         
         // Structure Set Label
   if(m_StructureSetLabel.Mandatory != Mandatories.DontSend)
         {
      if(m_StructureSetLabel.Mandatory == Mandatories.ReqEmpty || m_StructureSetLabel.Count > 0)
      {
         outputMsg.Add ( m_StructureSetLabel, Sequence.DupFlag.Replace );
      }
      }



         
         // Structure Set Date
   if(m_StructureSetDate.Mandatory != Mandatories.DontSend)
         {
      if(m_StructureSetDate.Mandatory == Mandatories.ReqEmpty || m_StructureSetDate.Count > 0)
      {
         outputMsg.Add ( m_StructureSetDate, Sequence.DupFlag.Replace );
      }
      }



         
         // Structure Set Time
   if(m_StructureSetTime.Mandatory != Mandatories.DontSend)
         {
      if(m_StructureSetTime.Mandatory == Mandatories.ReqEmpty || m_StructureSetTime.Count > 0)
      {
         outputMsg.Add ( m_StructureSetTime, Sequence.DupFlag.Replace );
      }
      }




      }
      #endregion
      #region Copying

      /// <summary>
      /// This method copies all data members to 'to'
      /// </summary>
      /// <param name="to">The object to copy to</param>
      public CRTStructureSetDirectoryRecord CopyTo(CRTStructureSetDirectoryRecord to)
      {
         // The base members are copied first. Each element is then copied through Copy, so later
         // setter calls on 'to' assign to its own element objects rather than the ones this record
         // holds.
         base.CopyTo(to);
   
   to . m_SpecificCharacterSet = ( CS ) m_SpecificCharacterSet . Copy ();
         to . m_InstanceNumber = ( IS ) m_InstanceNumber . Copy ();
         to . m_StructureSetLabel = ( SH ) m_StructureSetLabel . Copy ();
         to . m_StructureSetDate = ( DA ) m_StructureSetDate . Copy ();
         to . m_StructureSetTime = ( TM ) m_StructureSetTime . Copy ();

   return to;
      }

      /// <summary>
      /// Make a complete copy of this object
      /// </summary>
      public override object Copy ()
      {
         // Copy builds a new record through the constructor, which runs Create. CopyTo then
         // replaces each element with a copy of this record's element.
         return CopyTo(new CRTStructureSetDirectoryRecord());
      }
      #endregion

      #region Debugging
      /// <summary>
      /// Creates a string version useful for debugging. Call this from derived classes.
      /// </summary>
      /// <param name="margin">Left margin</param>
      /// <returns>The string</returns>
      public string Dump(string margin)
      {
         try
         {
            StringBuilder output = new StringBuilder();
      // Each element name is printed at the margin plus two spaces, and its contents are dumped at
      // the same indent.
      output . Append (  margin + "  SpecificCharacterSet" + "\r\n" );
            output . Append (m_SpecificCharacterSet.Dump( margin + "  " ));
      output . Append (  margin + "  InstanceNumber" + "\r\n" );
            output . Append (m_InstanceNumber.Dump( margin + "  " ));
      output . Append (  margin + "  StructureSetLabel" + "\r\n" );
            output . Append (m_StructureSetLabel.Dump( margin + "  " ));
      output . Append (  margin + "  StructureSetDate" + "\r\n" );
            output . Append (m_StructureSetDate.Dump( margin + "  " ));
      output . Append (  margin + "  StructureSetTime" + "\r\n" );
            output . Append (m_StructureSetTime.Dump( margin + "  " ));

            return output.ToString();
         }
         #region Handle exceptions
         catch(Exception Ex)
         {  
            // The dump never throws. A failure is logged when error logging is enabled, and a
            // fixed marker string is returned instead.
            if (LogInfo.Subsystem.CheckLevel(LorbeRio . Logger . LogLevel.Error))
            LorbeRio . Logger . LogMsg.Error(LogInfo.Subsystem, Ex);
            return "*** Dump Error ***";
         }
         #endregion
      }
      #endregion
   }
}
