using System;
using LorbeRio;
using LorbeRio.Common;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
#pragma warning disable 1591
#pragma warning disable 1587
#pragma warning disable 1571
#pragma warning disable 1572
namespace LorbeRio.Common.Lib
{
    namespace IOD.Module.BillingAndMaterialManagementCodesModule.FilmConsumptionSequence
    {
		/// <summary>
		/// This class encapsulates a 'Item'.
		/// </summary>
		public class Item : ItemBase
   		{
       		#region Encapsulated DataElements

                /// <summary>
                /// Create() assigns all five fields, so they are never null after construction.
                /// CopyTo replaces them on the target with fresh copies.
                /// </summary>
                private IS m_NumberOfFilms = null;
                private CS m_MediumType = null;
                private CS m_FilmSizeID = null;
                private LorbeRio.Common.Lib.IOD.Module.BillingAndMaterialManagementCodesModule.FilmConsumptionSequence.BillingItemSequence.Collection m_BillingItemSequence = null;
                private LorbeRio.Common.Lib.IOD.Module.BillingAndMaterialManagementCodesModule.FilmConsumptionSequence.QuantitySequence.Collection m_QuantitySequence = null;

       		#endregion



			#region Public Properties

			/// <summary>
			/// DataElement 'Number of Films' (2100,0170) accessor.
			/// </summary>
	        public IS NumberOfFilms
	        {
				get {return m_NumberOfFilms;}
	        }

			/// <summary>
			/// Set the '(2100,0170)/Number of Films/' DataElement.
			/// Any existing values will be discarded, the new value added.
			/// </summary>
			public void Set_NumberOfFilms(string value)
			{
				// Clearing first keeps this element single-valued. Whatever values it held before,
				// it holds exactly one afterwards.
				m_NumberOfFilms.Empty();
				m_NumberOfFilms.Count = 1;
				m_NumberOfFilms[0] = value;
			}


			/// <summary>
			/// Get the first value of the '(2100,0170)/Number of Films/' DataElement, or a defaultValue if undefined.
			/// </summary>
			public string GetFirst_NumberOfFilms(string defaultValue)
			{
				// An element with no values gives back the caller's default. The overload without
				// a default throws instead.
				if (m_NumberOfFilms.Count == 0)
					return defaultValue;
				return m_NumberOfFilms[0];
			}

			/// <summary>
			/// Get the '(2100,0170)/Number of Films/' DataElement.
			/// An exception is raised if the value doesn't exist.
			/// </summary>
			public string GetFirst_NumberOfFilms()
			{
				if (m_NumberOfFilms.Count == 0)
					throw new System.ApplicationException("NumberOfFilms is empty");
				return m_NumberOfFilms[0];
			}

	

			/// <summary>
			/// DataElement 'Medium Type' (2000,0030) accessor.
			/// </summary>
	        public CS MediumType
	        {
				get {return m_MediumType;}
	        }

			/// <summary>
			/// Set the '(2000,0030)/Medium Type/' DataElement.
			/// Any existing values will be discarded, the new value added.
			/// </summary>
			public void Set_MediumType(string value)
			{
				m_MediumType.Empty();
				m_MediumType.Count = 1;
				m_MediumType[0] = value;
			}


			/// <summary>
			/// Get the first value of the '(2000,0030)/Medium Type/' DataElement, or a defaultValue if undefined.
			/// </summary>
			public string GetFirst_MediumType(string defaultValue)
			{
				if (m_MediumType.Count == 0)
					return defaultValue;
				return m_MediumType[0];
			}

			/// <summary>
			/// Get the '(2000,0030)/Medium Type/' DataElement.
			/// An exception is raised if the value doesn't exist.
			/// </summary>
			public string GetFirst_MediumType()
			{
				if (m_MediumType.Count == 0)
					throw new System.ApplicationException("MediumType is empty");
				return m_MediumType[0];
			}

	

			/// <summary>
			/// DataElement 'Film Size ID' (2010,0050) accessor.
			/// </summary>
	        public CS FilmSizeID
	        {
				get {return m_FilmSizeID;}
	        }

			/// <summary>
			/// Set the '(2010,0050)/Film Size ID/' DataElement.
			/// Any existing values will be discarded, the new value added.
			/// </summary>
			public void Set_FilmSizeID(string value)
			{
				m_FilmSizeID.Empty();
				m_FilmSizeID.Count = 1;
				m_FilmSizeID[0] = value;
			}


			/// <summary>
			/// Get the first value of the '(2010,0050)/Film Size ID/' DataElement, or a defaultValue if undefined.
			/// </summary>
			public string GetFirst_FilmSizeID(string defaultValue)
			{
				if (m_FilmSizeID.Count == 0)
					return defaultValue;
				return m_FilmSizeID[0];
			}

			/// <summary>
			/// Get the '(2010,0050)/Film Size ID/' DataElement.
			/// An exception is raised if the value doesn't exist.
			/// </summary>
			public string GetFirst_FilmSizeID()
			{
				if (m_FilmSizeID.Count == 0)
					throw new System.ApplicationException("FilmSizeID is empty");
				return m_FilmSizeID[0];
			}

	

			/// <summary>
			/// DataElement 'Billing Item Sequence' (0040,0662) accessor.
			/// </summary>
	        public LorbeRio.Common.Lib.IOD.Module.BillingAndMaterialManagementCodesModule.FilmConsumptionSequence.BillingItemSequence.Collection BillingItemSequence
	        {
				get {return m_BillingItemSequence;}
	        }


			/// <summary>
			/// Get the first Item of the '(0040,0662)/Billing Item Sequence' Sequence.
			/// A new Item is created and appended to the Sequence if the Sequence is empty.
			/// </summary>
			public LorbeRio.Common.Lib.IOD.Module.BillingAndMaterialManagementCodesModule.FilmConsumptionSequence.BillingItemSequence.Item GetAppend_BillingItemSequence()
			{
				// Unlike the GetFirst overloads, this changes the item: on an empty sequence it
				// appends a new item, so a later write will emit that sequence.
				if (m_BillingItemSequence.Count == 0)
					m_BillingItemSequence.Append();
				return m_BillingItemSequence[0];
			}

			/// <summary>
			/// Get the first Item of '0040,0662/Billing Item Sequence' Sequence.
			/// An ApplicationException is thrown if the value is empty.
			/// </summary>
			public LorbeRio.Common.Lib.IOD.Module.BillingAndMaterialManagementCodesModule.FilmConsumptionSequence.BillingItemSequence.Item GetFirst_BillingItemSequence()
			{
				if (m_BillingItemSequence.Count == 0)
					throw new System.ApplicationException("BillingItemSequence is empty");

				return m_BillingItemSequence[0];
			}

			/// <summary>
			/// Get the first Item of the '(0040,0662)/Billing Item Sequence' Sequence.
			/// The defaultValue is returned if the Sequence is empty.
			/// </summary>
			public LorbeRio.Common.Lib.IOD.Module.BillingAndMaterialManagementCodesModule.FilmConsumptionSequence.BillingItemSequence.Item GetFirst_BillingItemSequence(LorbeRio.Common.Lib.IOD.Module.BillingAndMaterialManagementCodesModule.FilmConsumptionSequence.BillingItemSequence.Item defaultValue)
			{
				if (m_BillingItemSequence.Count == 0)
					return defaultValue;
				return m_BillingItemSequence[0];
			}

	

			/// <summary>
			/// DataElement 'Quantity Sequence' (0040,0659) accessor.
			/// </summary>
	        public LorbeRio.Common.Lib.IOD.Module.BillingAndMaterialManagementCodesModule.FilmConsumptionSequence.QuantitySequence.Collection QuantitySequence
	        {
				get {return m_QuantitySequence;}
	        }


			/// <summary>
			/// Get the first Item of the '(0040,0659)/Quantity Sequence' Sequence.
			/// A new Item is created and appended to the Sequence if the Sequence is empty.
			/// </summary>
			public LorbeRio.Common.Lib.IOD.Module.BillingAndMaterialManagementCodesModule.FilmConsumptionSequence.QuantitySequence.Item GetAppend_QuantitySequence()
			{
				if (m_QuantitySequence.Count == 0)
					m_QuantitySequence.Append();
				return m_QuantitySequence[0];
			}

			/// <summary>
			/// Get the first Item of '0040,0659/Quantity Sequence' Sequence.
			/// An ApplicationException is thrown if the value is empty.
			/// </summary>
			public LorbeRio.Common.Lib.IOD.Module.BillingAndMaterialManagementCodesModule.FilmConsumptionSequence.QuantitySequence.Item GetFirst_QuantitySequence()
			{
				if (m_QuantitySequence.Count == 0)
					throw new System.ApplicationException("QuantitySequence is empty");

				return m_QuantitySequence[0];
			}

			/// <summary>
			/// Get the first Item of the '(0040,0659)/Quantity Sequence' Sequence.
			/// The defaultValue is returned if the Sequence is empty.
			/// </summary>
			public LorbeRio.Common.Lib.IOD.Module.BillingAndMaterialManagementCodesModule.FilmConsumptionSequence.QuantitySequence.Item GetFirst_QuantitySequence(LorbeRio.Common.Lib.IOD.Module.BillingAndMaterialManagementCodesModule.FilmConsumptionSequence.QuantitySequence.Item defaultValue)
			{
				if (m_QuantitySequence.Count == 0)
					return defaultValue;
				return m_QuantitySequence[0];
			}

	
			#endregion
			#region Constructors/Destructor

			/// <summary>
			/// Constructor
			/// </summary>
			public Item()
			{
				// All data elements start empty and Optional, and both sequence collections start
				// empty.
				Create();
			}
			private void Create()
			{
       			m_NumberOfFilms = new IS(DicomTag.NumberOfFilms);
       			// With Optional, DoWrite emits the element only once it holds at least one value,
       			// since only ReqEmpty forces an empty element out.
       			m_NumberOfFilms.Mandatory = Mandatories.Optional;               	
       			m_MediumType = new CS(DicomTag.MediumType);
       			m_MediumType.Mandatory = Mandatories.Optional;               	
       			m_FilmSizeID = new CS(DicomTag.FilmSizeID);
       			m_FilmSizeID.Mandatory = Mandatories.Optional;               	
       			m_BillingItemSequence = new LorbeRio.Common.Lib.IOD.Module.BillingAndMaterialManagementCodesModule.FilmConsumptionSequence.BillingItemSequence.Collection();
       			m_QuantitySequence = new LorbeRio.Common.Lib.IOD.Module.BillingAndMaterialManagementCodesModule.FilmConsumptionSequence.QuantitySequence.Collection();
			}

			#endregion

			#region Exposed Methods

			/// <summary>
			/// Write(this).
			/// </summary>
			public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
			{
				// Each call adds a new item to outputSq, so writing the same Item twice produces
				// two items.
				Sequence sq = outputSq.AddItem();
				DoWrite(sq);
			}

			/// <summary>
			/// Dump(this) for testing and diagnostic purposes.
			/// </summary>
			public string Dump(string margin)
			{
				return "Unimplemented";
			}

			/// <summary>
			/// Copy this Item.
			/// </summary>
			public Item CopyTo(Item to)
			{
				// The target's fields are replaced, not merged. Whatever the target held before is
				// dropped, and the copies share no element objects with this Item.
				to.m_NumberOfFilms = (IS)this.m_NumberOfFilms.Copy();
				to.m_MediumType = (CS)this.m_MediumType.Copy();
				to.m_FilmSizeID = (CS)this.m_FilmSizeID.Copy();
				to.m_BillingItemSequence = m_BillingItemSequence.Copy(); 
				to.m_QuantitySequence = m_QuantitySequence.Copy(); 
				return to;
			}

			/// <summary>
			/// Create a copy of this Item that can be attached to another Item.
			/// </summary>
			public object Copy()
			{
				// The result is typed as object, so callers must cast it back to Item, as
				// Collection.CopyTo relies on.
				return CopyTo(new Item());
			}


			#endregion
			#region Protected Methods

			/// <summary>
    		/// Internal method to write IOD to a message.
			/// </summary>
    		public void DoWrite(Sequence outputMsg)
    		{
				// write DataElements to the Item DataSet
				if (m_NumberOfFilms.Mandatory != Mandatories.DontSend)
				{
					// DontSend suppresses the element completely. Otherwise it is written if it
					// has values or is ReqEmpty, which emits it even when empty. Replace
					// overwrites any element with the same tag already in outputMsg.
					if (m_NumberOfFilms.Mandatory == Mandatories.ReqEmpty || m_NumberOfFilms.Count>0)
					{
						outputMsg.Add(m_NumberOfFilms, Sequence.DupFlag.Replace );
					}			
				}

				if (m_MediumType.Mandatory != Mandatories.DontSend)
				{
					if (m_MediumType.Mandatory == Mandatories.ReqEmpty || m_MediumType.Count>0)
					{
						outputMsg.Add(m_MediumType, Sequence.DupFlag.Replace );
					}			
				}

				if (m_FilmSizeID.Mandatory != Mandatories.DontSend)
				{
					if (m_FilmSizeID.Mandatory == Mandatories.ReqEmpty || m_FilmSizeID.Count>0)
					{
						outputMsg.Add(m_FilmSizeID, Sequence.DupFlag.Replace );
					}			
				}

				if (m_BillingItemSequence.Mandatory != Mandatories.DontSend)
				{
					if (m_BillingItemSequence.Mandatory == Mandatories.ReqEmpty || m_BillingItemSequence.Count>0)
					{
						// The sequence writes itself into outputMsg under its own sequence tag.
						m_BillingItemSequence.Write(outputMsg);
					}
				}

				if (m_QuantitySequence.Mandatory != Mandatories.DontSend)
				{
					if (m_QuantitySequence.Mandatory == Mandatories.ReqEmpty || m_QuantitySequence.Count>0)
					{
						m_QuantitySequence.Write(outputMsg);
					}
				}

	  		}

			/// <summary>
			/// Only the element numbers listed in the switch are taken from the group. Any other
			/// element in it is ignored.
			/// </summary>
			private void ReadGroup2100(Group group)
			{
				Type[] dataElementOptions;

				// process each DataElement in the group
				foreach (DataElementBase de in group)
				{
					// Select this DataElement based on Element Number
					switch(de.Tag.Element)
					{
						case 0x0170: // (2100,0170) Number of Films, IS
							dataElementOptions = new Type[]{typeof(IS)};
							// The allowed types are passed along with the element, so only an
							// element of a listed type is meant to replace the field.
							SetDataElement(ref m_NumberOfFilms, de, dataElementOptions);
							break;
					}
				} // foreach
			} // ReadGroup


			private void ReadGroup2000(Group group)
			{
				Type[] dataElementOptions;

				// process each DataElement in the group
				foreach (DataElementBase de in group)
				{
					// Select this DataElement based on Element Number
					switch(de.Tag.Element)
					{
						case 0x0030: // (2000,0030) Medium Type, CS
							dataElementOptions = new Type[]{typeof(CS)};
							SetDataElement(ref m_MediumType, de, dataElementOptions);
							break;
					}
				} // foreach
			} // ReadGroup


			private void ReadGroup2010(Group group)
			{
				Type[] dataElementOptions;

				// process each DataElement in the group
				foreach (DataElementBase de in group)
				{
					// Select this DataElement based on Element Number
					switch(de.Tag.Element)
					{
						case 0x0050: // (2010,0050) Film Size ID, CS
							dataElementOptions = new Type[]{typeof(CS)};
							SetDataElement(ref m_FilmSizeID, de, dataElementOptions);
							break;
					}
				} // foreach
			} // ReadGroup


			private void ReadGroup0040(Group group)
			{

				// process each DataElement in the group
				foreach (DataElementBase de in group)
				{
					// Select this DataElement based on Element Number
					switch(de.Tag.Element)
					{
						case 0x0296: // (0040,0296) Billing Item Sequence
							// An element with this tag that is not a sequence is ignored, and the
							// collection keeps its current items.
							if (de is SQ)
							{
								m_BillingItemSequence.Read( (SQ) de);
							}
							break;
						case 0x0293: // (0040,0293) Quantity Sequence
							if (de is SQ)
							{
								m_QuantitySequence.Read( (SQ) de);
							}
							break;
					}
				} // foreach
			} // ReadGroup

			/// <summary>
    		/// Internal method to read IOD from a message.
			/// </summary>
			public void Read(Sequence inputMsg)
			{
				// Parse the DataElements in the Sequence scoped by the IOD Module
				foreach (Group g in inputMsg)
				{
					// Select each Group in the DataSet based on Group Number
					switch(g.GroupNumber)
					{
						case 0x2100: // Group2100
							ReadGroup2100(g);
							break;

						case 0x2000: // Group2000
							ReadGroup2000(g);
							break;

						case 0x2010: // Group2010
							ReadGroup2010(g);
							break;

						case 0x0040: // Group0040
							ReadGroup0040(g);
							break;
					} // End "Select each Group in the DataSet based on Group Number
				} // foreach
			} // Read()


			/// <summary>
			/// Validate the existence and values of required metadata.
			/// </summary>
			public void Validate()
			{
							// Each element checks only its own value count. The nested sequences
							// validate each of their items in turn.
							m_NumberOfFilms.ValidateCount();
				m_MediumType.ValidateCount();
				m_FilmSizeID.ValidateCount();
				m_BillingItemSequence.Validate();
				m_QuantitySequence.Validate();
			}

			#endregion
		} // class Item
	} // namespace FilmConsumptionSequence
} // namespace LorbeRio.Common.Lib
