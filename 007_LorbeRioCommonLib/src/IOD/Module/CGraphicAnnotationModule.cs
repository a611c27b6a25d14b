namespace LorbeRio.Common.Lib.IOD.Module
{
	using Lib.DataElement;
	using System;
	using System.Text;
	using LorbeRio.Logger;
	using GraphicObjectSequenceItem = LorbeRio.Common.Lib.IOD.Module.GraphicAnnotationModule.GraphicAnnotationSequence.GraphicObjectSequence.Item ;
	using GraphicObjectSequence =  LorbeRio.Common.Lib.IOD.Module.GraphicAnnotationModule.GraphicAnnotationSequence.GraphicObjectSequence.Collection;
	using GraphicLayerItem = LorbeRio.Common.Lib.IOD.Module.GraphicAnnotationModule.GraphicAnnotationSequence.Item;
	using GraphicLayerCollection =  LorbeRio.Common.Lib.IOD.Module.GraphicAnnotationModule.GraphicAnnotationSequence.Collection;

	/// <summary>
	///This module contains the graphic annotations associated with an image.
	/// </summary>
	public class CGraphicAnnotationModule : IODModuleBase
	{
		/// <summary>
		/// Created once in the constructor and only replaced by CopyTo, so callers can read it
		/// without a null check.
		/// </summary>
		LorbeRio.Common.Lib.IOD.Module.GraphicAnnotationModule.GraphicAnnotationSequence.Collection m_GraphicAnnotationSequence;

		/// <summary>
		/// Get the GraphicAnnotationSequence object.
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.GraphicAnnotationModule.GraphicAnnotationSequence.Collection GraphicAnnotationSequence
		{
			get
			{
				return m_GraphicAnnotationSequence;
			}
		}

        /// <summary>
        /// Returns the first layer item, appending an empty one when the sequence has none, so
        /// calling this on an empty module leaves Count at 1.
        /// </summary>
        public LorbeRio.Common.Lib.IOD.Module.GraphicAnnotationModule.GraphicAnnotationSequence.Item GetAppend_GraphicAnnotationSequence()
        {
            if (m_GraphicAnnotationSequence.Count == 0)
            {
                m_GraphicAnnotationSequence.Append();
            }
            GraphicLayerItem item = m_GraphicAnnotationSequence[0];

            //this module contains a sequence, so there may be multiple values,
            //but we are only supporting one.
            return item;
        }

        /// <summary>
        /// Unlike GetAppend, this never adds an item; it throws ApplicationException when the
        /// sequence is empty.
        /// </summary>
        public LorbeRio.Common.Lib.IOD.Module.GraphicAnnotationModule.GraphicAnnotationSequence.Item GetFirst_GraphicAnnotationSequence()
        {
            if (m_GraphicAnnotationSequence.Count == 0)
            {
                throw new ApplicationException("GraphicAnnotationSequence is empty");
            }
            GraphicLayerItem item = m_GraphicAnnotationSequence[0];

            //this module contains a sequence, so there may be multiple values,
            //but we are only supporting one.
            return item;
        }

        /// <summary>
        /// Returns defaultValue instead of throwing when the sequence is empty; only item 0 is ever
        /// returned, even when more were read.
        /// </summary>
        public LorbeRio.Common.Lib.IOD.Module.GraphicAnnotationModule.GraphicAnnotationSequence.Item GetFirst_GraphicAnnotationSequence(GraphicLayerItem defaultValue)
        {
            if (m_GraphicAnnotationSequence.Count == 0)
            {
                return defaultValue;
            }
            GraphicLayerItem item = m_GraphicAnnotationSequence[0];

            //this module contains a sequence, so there may be multiple values,
            //but we are only supporting one.
            return item;
        }
		
        public CGraphicAnnotationModule()
		{
			Create();
		}
		/// <summary>
		///  create an instance of the Module
		/// </summary>
		void Create()
		{
			m_GraphicAnnotationSequence = new LorbeRio.Common.Lib.IOD.Module.GraphicAnnotationModule.GraphicAnnotationSequence.Collection();
		}
		/// <summary>
		/// This method is called to validate 
		/// all of the elements within this module.  If all required
		/// elements are not present, an exception is thrown with a message
		/// describing the problem.  We do this to catch user problems
		/// at this level, instead of several iterations later when the
		/// network query or save fails.
		///
		/// This is typically called internally before sending data.
		/// </summary>
		public void Validate()
		{
			m_GraphicAnnotationSequence.Validate();
		}
	
		/// <summary>
		/// Only element 0x0001 is handled; any other element in group 0070 is skipped, and element
		/// 0x0001 is read only when it arrives as an SQ.
		/// </summary>
		void ReadGroup0070(Group group)
		{
			foreach(DataElementBase anElement in group)
			{
				ushort element = anElement.Tag.Element;
				switch(element)
				{
					case 0x0001: 	//(0070,0001) GraphicAnnotationSequence SQ - 1
						if(anElement is SQ)
						{
							m_GraphicAnnotationSequence.Read((SQ)anElement);	
						}
						break;
				}		
			} //foreach

		}	// ReadGroup0070
	
		/// <summary>
		/// Read the elements associated with this module from the passed
		/// command sequence.  
		/// </summary>
		/// <param name="inputMsg"></param>
		public override void Read(Sequence inputMsg)
		{
			// The base call runs first so a null message is dealt with before the group loop
			// touches it.
			base.Read(inputMsg); // this will check for NULL
			
			foreach(Group aGroup in inputMsg)
			{
				ushort num = aGroup.GroupNumber;
				switch(num)
				{
					// Only group 0070 belongs to this module; other groups are skipped and are
					// read by the modules that own them.
					case 0x0070: //Group(0070) "Graphic Annotation Module Elements" 
						ReadGroup0070(aGroup);
						break;
				} //switch(num)
			}  //foreach Group
		}

		
		/// <summary>
		/// Write the elements of this module to the
		/// passed command message.
		/// </summary>
		/// <param name="outputMsg"></param>
		public override void DoWrite(Sequence outputMsg)
		{
			base.DoWrite(outputMsg);
		
			//now write the graphic annotation sequence, if it is to be sent
			if(DataElement.Mandatories.DontSend != m_GraphicAnnotationSequence.Mandatory)
			{	
				if(DataElement.Mandatories.ReqEmpty == m_GraphicAnnotationSequence.Mandatory || m_GraphicAnnotationSequence.Count > 0)
				{
					m_GraphicAnnotationSequence.Write(outputMsg);
				}
			} 		
		}
	
		public CGraphicAnnotationModule CopyTo(CGraphicAnnotationModule to)
		{
			base.CopyTo(to);  //copy the base stuff
            // The sequence is copied item by item, so later edits to the copy's items do not reach
            // this module's items.
            to.m_GraphicAnnotationSequence = m_GraphicAnnotationSequence.Copy();
			return to;
		}

		public override object Copy()
		{
			return CopyTo(new CGraphicAnnotationModule());
		}

		public string Dump(string margin)
		{
			try
			{
				StringBuilder output = new StringBuilder();

				output.Append(margin + "  GraphicAnnotationSequence\r\n");

                output.Append(m_GraphicAnnotationSequence.Dump(margin + "  "));

				return output.ToString();
			}
			catch(Exception exp)
			{
				// Dump never throws; a failure is logged and the fixed marker text is returned in
				// place of the dump.
				if(LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				{
					LogMsg.Error(LogInfo.Subsystem, exp);
				}
				return ("*** Dump Error ***");
			}
		}

	}
}
