using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.MeasurementUnitsCodeSequence
{
	/// <summary>
	/// Sequence DataElement MeasurementUnitsCodeSequence
	/// </summary>
	public class Item : ItemBase
	{
		/// <summary>
		/// Data Element CodeValue
		/// </summary>
		private SH m_CodeValue;

		/// <summary>
		/// Data Element CodingSchemeDesignator
		/// </summary>
		private SH m_CodingSchemeDesignator;

		/// <summary>
		/// Data Element CodingSchemeVersion
		/// </summary>
		private SH m_CodingSchemeVersion;

		/// <summary>
		/// Data Element CodeMeaning
		/// </summary>
		private LO m_CodeMeaning;

		/// <summary>
		/// Data Element ContextIdentifier
		/// </summary>
		private CS m_ContextIdentifier;

		/// <summary>
		/// Data Element MappingResource
		/// </summary>
		private CS m_MappingResource;

		/// <summary>
		/// Data Element ContextGroupVersion
		/// </summary>
		private DT m_ContextGroupVersion;

		/// <summary>
		/// Data Element ContextGroupExtensionFlag
		/// </summary>
		private CS m_ContextGroupExtensionFlag;

		/// <summary>
		/// Data Element ContextGroupLocalVersion
		/// </summary>
		private DT m_ContextGroupLocalVersion;

		/// <summary>
		/// Data Element ContextGroupExtensionCreatorUID
		/// </summary>
		private UI m_ContextGroupExtensionCreatorUID;

		/// <summary>
		/// Property for Data Element CodeValue
		/// </summary>
		public SH CodeValue
		{
			get
			{
				return m_CodeValue;
			}
		}
		
		/// <summary>
		/// Method to set the first element of data element CodeValue
		/// </summary>
		public void Set_CodeValue(string value)
		{
			// Any earlier values are discarded and the element is left with exactly one value, so
			// after a Set_ call Count is always 1.
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}

		/// <summary>
		/// Method to retrieve the first element of data element CodeValue
		/// If no element exists, return the default value
		/// </summary>
		public string GetFirst_CodeValue(string defaultValue)
		{
			// A default is returned only when the element has no values; when several values are
			// present, only the first is returned and the rest are ignored.
			if( 0 == m_CodeValue.Count )
			{
				return defaultValue;
			}
			return m_CodeValue[0];
		}

		/// <summary>
		/// Method to retrieve the first element of data element CodeValue
		/// If no element exists, an exception is thrown
		/// </summary>
		public string GetFirst_CodeValue()
		{
			// This overload throws ApplicationException on an empty element, so callers that
			// cannot be sure the field was read or set should use the overload with a default
			// value.
			if( 0 == m_CodeValue.Count )
			{
				throw new System.ApplicationException("CodeValue is empty");
			}
			return m_CodeValue[0];
		}
		
		/// <summary>
		/// Property for Data Element CodingSchemeDesignator
		/// </summary>
		public SH CodingSchemeDesignator
		{
			get
			{
				return m_CodingSchemeDesignator;
			}
		}
		
		/// <summary>
		/// Method to set the first element of data element CodingSchemeDesignator
		/// </summary>
		public void Set_CodingSchemeDesignator(string value)
		{
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}

		/// <summary>
		/// Method to retrieve the first element of data element CodingSchemeDesignator
		/// If no element exists, return the default value
		/// </summary>
		public string GetFirst_CodingSchemeDesignator(string defaultValue)
		{
			if( 0 == m_CodingSchemeDesignator.Count )
			{
				return defaultValue;
			}
			return m_CodingSchemeDesignator[0];
		}

		/// <summary>
		/// Method to retrieve the first element of data element CodingSchemeDesignator
		/// If no element exists, an exception is thrown
		/// </summary>
		public string GetFirst_CodingSchemeDesignator()
		{
			if( 0 == m_CodingSchemeDesignator.Count )
			{
				throw new System.ApplicationException("CodingSchemeDesignator is empty");
			}
			return m_CodingSchemeDesignator[0];
		}
		
		/// <summary>
		/// Property for Data Element CodingSchemeVersion
		/// </summary>
		public SH CodingSchemeVersion
		{
			get
			{
				return m_CodingSchemeVersion;
			}
		}
		
		/// <summary>
		/// Method to set the first element of data element CodingSchemeVersion
		/// </summary>
		public void Set_CodingSchemeVersion(string value)
		{
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}

		/// <summary>
		/// Method to retrieve the first element of data element CodingSchemeVersion
		/// If no element exists, return the default value
		/// </summary>
		public string GetFirst_CodingSchemeVersion(string defaultValue)
		{
			if( 0 == m_CodingSchemeVersion.Count )
			{
				return defaultValue;
			}
			return m_CodingSchemeVersion[0];
		}

		/// <summary>
		/// Method to retrieve the first element of data element CodingSchemeVersion
		/// If no element exists, an exception is thrown
		/// </summary>
		public string GetFirst_CodingSchemeVersion()
		{
			if( 0 == m_CodingSchemeVersion.Count )
			{
				throw new System.ApplicationException("CodingSchemeVersion is empty");
			}
			return m_CodingSchemeVersion[0];
		}
		
		/// <summary>
		/// Property for Data Element CodeMeaning
		/// </summary>
		public LO CodeMeaning
		{
			get
			{
				return m_CodeMeaning;
			}
		}
		
		/// <summary>
		/// Method to set the first element of data element CodeMeaning
		/// </summary>
		public void Set_CodeMeaning(string value)
		{
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}

		/// <summary>
		/// Method to retrieve the first element of data element CodeMeaning
		/// If no element exists, return the default value
		/// </summary>
		public string GetFirst_CodeMeaning(string defaultValue)
		{
			if( 0 == m_CodeMeaning.Count )
			{
				return defaultValue;
			}
			return m_CodeMeaning[0];
		}

		/// <summary>
		/// Method to retrieve the first element of data element CodeMeaning
		/// If no element exists, an exception is thrown
		/// </summary>
		public string GetFirst_CodeMeaning()
		{
			if( 0 == m_CodeMeaning.Count )
			{
				throw new System.ApplicationException("CodeMeaning is empty");
			}
			return m_CodeMeaning[0];
		}
		
		/// <summary>
		/// Property for Data Element ContextIdentifier
		/// </summary>
		public CS ContextIdentifier
		{
			get
			{
				return m_ContextIdentifier;
			}
		}
		
		/// <summary>
		/// Method to set the first element of data element ContextIdentifier
		/// </summary>
		public void Set_ContextIdentifier(string value)
		{
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}

		/// <summary>
		/// Method to retrieve the first element of data element ContextIdentifier
		/// If no element exists, return the default value
		/// </summary>
		public string GetFirst_ContextIdentifier(string defaultValue)
		{
			if( 0 == m_ContextIdentifier.Count )
			{
				return defaultValue;
			}
			return m_ContextIdentifier[0];
		}

		/// <summary>
		/// Method to retrieve the first element of data element ContextIdentifier
		/// If no element exists, an exception is thrown
		/// </summary>
		public string GetFirst_ContextIdentifier()
		{
			if( 0 == m_ContextIdentifier.Count )
			{
				throw new System.ApplicationException("ContextIdentifier is empty");
			}
			return m_ContextIdentifier[0];
		}
		
		/// <summary>
		/// Property for Data Element MappingResource
		/// </summary>
		public CS MappingResource
		{
			get
			{
				return m_MappingResource;
			}
		}
		
		/// <summary>
		/// Method to set the first element of data element MappingResource
		/// </summary>
		public void Set_MappingResource(string value)
		{
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}

		/// <summary>
		/// Method to retrieve the first element of data element MappingResource
		/// If no element exists, return the default value
		/// </summary>
		public string GetFirst_MappingResource(string defaultValue)
		{
			if( 0 == m_MappingResource.Count )
			{
				return defaultValue;
			}
			return m_MappingResource[0];
		}

		/// <summary>
		/// Method to retrieve the first element of data element MappingResource
		/// If no element exists, an exception is thrown
		/// </summary>
		public string GetFirst_MappingResource()
		{
			if( 0 == m_MappingResource.Count )
			{
				throw new System.ApplicationException("MappingResource is empty");
			}
			return m_MappingResource[0];
		}
		
		/// <summary>
		/// Property for Data Element ContextGroupVersion
		/// </summary>
		public DT ContextGroupVersion
		{
			get
			{
				return m_ContextGroupVersion;
			}
		}
		
		/// <summary>
		/// Method to set the first element of data element ContextGroupVersion
		/// </summary>
		public void Set_ContextGroupVersion(DicomDateTime value)
		{
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}

		/// <summary>
		/// Method to retrieve the first element of data element ContextGroupVersion
		/// If no element exists, return the default value
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
		{
			if( 0 == m_ContextGroupVersion.Count )
			{
				return defaultValue;
			}
			return m_ContextGroupVersion[0];
		}

		/// <summary>
		/// Method to retrieve the first element of data element ContextGroupVersion
		/// If no element exists, an exception is thrown
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupVersion()
		{
			if( 0 == m_ContextGroupVersion.Count )
			{
				throw new System.ApplicationException("ContextGroupVersion is empty");
			}
			return m_ContextGroupVersion[0];
		}
		
		/// <summary>
		/// Property for Data Element ContextGroupExtensionFlag
		/// </summary>
		public CS ContextGroupExtensionFlag
		{
			get
			{
				return m_ContextGroupExtensionFlag;
			}
		}
		
		/// <summary>
		/// Method to set the first element of data element ContextGroupExtensionFlag
		/// </summary>
		public void Set_ContextGroupExtensionFlag(string value)
		{
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}

		/// <summary>
		/// Method to retrieve the first element of data element ContextGroupExtensionFlag
		/// If no element exists, return the default value
		/// </summary>
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
		{
			if( 0 == m_ContextGroupExtensionFlag.Count )
			{
				return defaultValue;
			}
			return m_ContextGroupExtensionFlag[0];
		}

		/// <summary>
		/// Method to retrieve the first element of data element ContextGroupExtensionFlag
		/// If no element exists, an exception is thrown
		/// </summary>
		public string GetFirst_ContextGroupExtensionFlag()
		{
			if( 0 == m_ContextGroupExtensionFlag.Count )
			{
				throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
			}
			return m_ContextGroupExtensionFlag[0];
		}
		
		/// <summary>
		/// Property for Data Element ContextGroupLocalVersion
		/// </summary>
		public DT ContextGroupLocalVersion
		{
			get
			{
				return m_ContextGroupLocalVersion;
			}
		}
		
		/// <summary>
		/// Method to set the first element of data element ContextGroupLocalVersion
		/// </summary>
		public void Set_ContextGroupLocalVersion(DicomDateTime value)
		{
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}

		/// <summary>
		/// Method to retrieve the first element of data element ContextGroupLocalVersion
		/// If no element exists, return the default value
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
		{
			if( 0 == m_ContextGroupLocalVersion.Count )
			{
				return defaultValue;
			}
			return m_ContextGroupLocalVersion[0];
		}

		/// <summary>
		/// Method to retrieve the first element of data element ContextGroupLocalVersion
		/// If no element exists, an exception is thrown
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if( 0 == m_ContextGroupLocalVersion.Count )
			{
				throw new System.ApplicationException("ContextGroupLocalVersion is empty");
			}
			return m_ContextGroupLocalVersion[0];
		}
		
		/// <summary>
		/// Property for Data Element ContextGroupExtensionCreatorUID
		/// </summary>
		public UI ContextGroupExtensionCreatorUID
		{
			get
			{
				return m_ContextGroupExtensionCreatorUID;
			}
		}
		
		/// <summary>
		/// Method to set the first element of data element ContextGroupExtensionCreatorUID
		/// </summary>
		public void Set_ContextGroupExtensionCreatorUID(string value)
		{
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}

		/// <summary>
		/// Method to retrieve the first element of data element ContextGroupExtensionCreatorUID
		/// If no element exists, return the default value
		/// </summary>
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
		{
			if( 0 == m_ContextGroupExtensionCreatorUID.Count )
			{
				return defaultValue;
			}
			return m_ContextGroupExtensionCreatorUID[0];
		}

		/// <summary>
		/// Method to retrieve the first element of data element ContextGroupExtensionCreatorUID
		/// If no element exists, an exception is thrown
		/// </summary>
		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if( 0 == m_ContextGroupExtensionCreatorUID.Count )
			{
				throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
			}
			return m_ContextGroupExtensionCreatorUID[0];
		}
		
		/// <summary>
		/// All ten fields are created empty in the constructor, so the getters never return null
		/// unless a read or copy replaces a field.
		/// </summary>
		public Item()
			: base()
		{
			Create();
		}

		private void Create()
		{
			// Each field is bound to its fixed tag in group 0x0008 here; ReadGroup0008 matches the
			// same element numbers, so a tag changed in one place must be changed in the other.
			m_CodeValue = new SH(new DicomTag(0x0008,0x0100));
			// Optional means DoWrite sends the element only when it holds a value.
			m_CodeValue.Mandatory = Mandatories.Optional;
			
			m_CodingSchemeDesignator = new SH(new DicomTag(0x0008,0x0102));
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
			
			m_CodingSchemeVersion = new SH(new DicomTag(0x0008,0x0103));
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
			
			m_CodeMeaning = new LO(new DicomTag(0x0008,0x0104));
			m_CodeMeaning.Mandatory = Mandatories.Optional;
			
			m_ContextIdentifier = new CS(new DicomTag(0x0008,0x010F));
			m_ContextIdentifier.Mandatory = Mandatories.Optional;
			
			m_MappingResource = new CS(new DicomTag(0x0008,0x0105));
			m_MappingResource.Mandatory = Mandatories.Optional;
			
			m_ContextGroupVersion = new DT(new DicomTag(0x0008,0x0106));
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;
			
			m_ContextGroupExtensionFlag = new CS(new DicomTag(0x0008,0x010B));
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
			
			m_ContextGroupLocalVersion = new DT(new DicomTag(0x0008,0x0107));
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
			
			m_ContextGroupExtensionCreatorUID = new UI(new DicomTag(0x0008,0x010D));
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
		}
		
		/// <summary>
		/// Write the item into an output SQ
		/// </summary>
		/// <param name="outputSq">SQ to receive the item</param>
		public void Write(SQ outputSq)
		{
			// Each call appends a new item to the SQ, so writing the same Item twice produces two
			// items in the output rather than one.
			Sequence sqi = outputSq.AddItem();
			DoWrite(sqi);
		}

		public string Dump(string margin)
		{
			return "Unimplemented";
		}

		public Item CopyTo(Item to)
		{
			// Each field is replaced by a copy of the source element, so later Set_ calls on
			// either item do not change the other. The Mandatory flag travels with the copied
			// element, not with the target's own earlier settings.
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
			return CopyTo(new Item());
		}

		/// <summary>
		/// Write this MeasurementUnitsCodeSequence into an output sequence with mandatory checks
		/// </summary>
		/// <param name="outputMsg">Receiving Output Sequence</param>
		public void DoWrite(Sequence outputMsg)
		{
			// Mandatory check
			if (m_CodeValue.Mandatory != Mandatories.DontSend)
			{
				// An element is written when it holds at least one value, or when it is flagged
				// ReqEmpty, in which case it goes out even with zero values. All fields here start
				// as Optional, so unset fields are simply left out of the item.
				if (m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0)
				{
					// Replace keeps a single copy of the tag in the item if DoWrite runs twice
					// against the same sequence.
					outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
				}
			}

			// Mandatory check
			if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
			{
				if (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0)
				{
					outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
				}
			}

			// Mandatory check
			if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
			{
				if (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0)
				{
					outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
				}
			}

			// Mandatory check
			if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
			{
				if (m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0)
				{
					outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
				}
			}

			// Mandatory check
			if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0)
				{
					outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
				}
			}

			// Mandatory check
			if (m_MappingResource.Mandatory != Mandatories.DontSend)
			{
				if (m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0)
				{
					outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
				}
			}

			// Mandatory check
			if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0)
				{
					outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
				}
			}

			// Mandatory check
			if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0)
				{
					outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
				}
			}

			// Mandatory check
			if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0)
				{
					outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
				}
			}

			// Mandatory check
			if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0)
				{
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
				}
			}

		}

		/// <summary>
		/// Read the group 0x0008 data elements of the MeasurementUnitsCodeSequence
		/// </summary>
		/// <param name="group">Group containing the data</param>
		private void ReadGroup0008(Group group)
		{
			// Elements whose element number matches none of the cases below are ignored without
			// error, so unknown attributes in group 0x0008 are dropped on read.
			foreach (DataElementBase de in group)
			{
				ushort nEl = de.Tag.Element;

				switch (nEl)
				{
					case 0x0100 : 
					{
						Type[] expTypes = { typeof(SH) };
						// SetDataElement receives the field by reference and the list of accepted
						// element classes, so a matching element can replace the field object
						// itself.
						SetDataElement(ref m_CodeValue, de, expTypes);
						break;
					}
					case 0x0102 : 
					{
						Type[] expTypes = { typeof(SH) };
						SetDataElement(ref m_CodingSchemeDesignator, de, expTypes);
						break;
					}
					case 0x0103 : 
					{
						Type[] expTypes = { typeof(SH) };
						SetDataElement(ref m_CodingSchemeVersion, de, expTypes);
						break;
					}
					case 0x0104 : 
					{
						Type[] expTypes = { typeof(LO) };
						SetDataElement(ref m_CodeMeaning, de, expTypes);
						break;
					}
					case 0x010F : 
					{
						Type[] expTypes = { typeof(CS) };
						SetDataElement(ref m_ContextIdentifier, de, expTypes);
						break;
					}
					case 0x0105 : 
					{
						Type[] expTypes = { typeof(CS) };
						SetDataElement(ref m_MappingResource, de, expTypes);
						break;
					}
					case 0x0106 : 
					{
						Type[] expTypes = { typeof(DT) };
						SetDataElement(ref m_ContextGroupVersion, de, expTypes);
						break;
					}
					case 0x010B : 
					{
						Type[] expTypes = { typeof(CS) };
						SetDataElement(ref m_ContextGroupExtensionFlag, de, expTypes);
						break;
					}
					case 0x0107 : 
					{
						Type[] expTypes = { typeof(DT) };
						SetDataElement(ref m_ContextGroupLocalVersion, de, expTypes);
						break;
					}
					case 0x010D : 
					{
						Type[] expTypes = { typeof(UI) };
						SetDataElement(ref m_ContextGroupExtensionCreatorUID, de, expTypes);
						break;
					}
				}
			}
		}

		/// <summary>
		/// Read the MeasurementUnitsCodeSequence from the inputMsg sequence
		/// </summary>
		/// <param name="inputMsg">Sequence containing the data</param>
		public void Read(Sequence inputMsg)
		{
			// Only group 0x0008 is read; elements in any other group of the item are skipped.
			foreach (Group group in inputMsg)
			{
				ushort nGp = group.GroupNumber;
				switch (nGp)
				{
					case 0x0008:
					{
						ReadGroup0008(group);
						break;
					}
				}
			}
		}

		/// <summary>
		/// Each element checks its own value count; any failure comes from ValidateCount, and
		/// fields are checked in declaration order, so the first failing field stops the rest.
		/// </summary>
		public void Validate()
		{
			m_CodeValue.ValidateCount();
			m_CodingSchemeDesignator.ValidateCount();
			m_CodingSchemeVersion.ValidateCount();
			m_CodeMeaning.ValidateCount();
			m_ContextIdentifier.ValidateCount();
			m_MappingResource.ValidateCount();
			m_ContextGroupVersion.ValidateCount();
			m_ContextGroupExtensionFlag.ValidateCount();
			m_ContextGroupLocalVersion.ValidateCount();
			m_ContextGroupExtensionCreatorUID.ValidateCount();
		}
	}

	/// <summary>
	/// Collection class for Enumerator for the MeasurementUnitsCodeSequence
	/// </summary>
	public class Collection
	{
		/// <summary>
		/// Backing ArrayList holding the collection
		/// </summary>
		private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();

		/// <summary>
		/// Indexor for the collection
		/// </summary>
		public Item this[int index]
		{
			get
			{
				// Both the getter and the setter reject indexes outside 0..Count-1. For example,
				// with 2 items, index 2 throws ArgumentOutOfRangeException naming the index
				// instead of returning null.
				if (index < 0 || index >= m_Items.Count)
				{
					string errMsg = string.Format("Sequence MeasurementUnitsCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, errMsg); 
				}

				return (Item) m_Items[index];
			}
			set
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string errMsg = string.Format("Sequence MeasurementUnitsCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, errMsg); 
				}

				// The setter only replaces an existing slot; new items must be added with Append.
				m_Items[index] = value; 
			}
		}

		/// <summary>
		/// Mandatory flag for Embedded Sequence
		/// </summary>
		private Mandatories m_Mandatory = Mandatories.Unspecified;

		/// <summary>
		/// Property Mandatory Flag
		/// </summary>
		public Mandatories Mandatory
		{
			get
			{
				return m_Mandatory;
			}
			set
			{
				m_Mandatory = value;
			}
		}

		/// <summary>
		/// Default Constructor
		/// </summary>
		public Collection()
		{
		}

		/// <summary>
		/// Append an item and return it
		/// </summary>
		/// <returns>The appended Item</returns>
		public Item Append()
		{
			Item obj = new Item();
			return Append(obj);
		}

		/// <summary>
		/// Append an item and return it
		/// </summary>
		/// <param name="value">The Sequence Item to append</param>
		/// <returns>The appended item</returns>
		public Item Append(Item value)
		{
			// The same Item instance can be appended more than once; the list then holds
			// references to one object, and edits show up in every slot.
			m_Items.Add(value);
			return value;
		}

		/// <summary>
		/// Number of elements in the collection
		/// </summary>
		public int Count
		{
			get
			{
				return m_Items.Count;
			}
		}

		public string Dump(string margin)
		{
			// Debug information
			try
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append(margin + "MeasurementUnitsCodeSequence\r\n");
				int itemcount = 0;
	
				foreach( Item o in m_Items )
				{
					// The item number starts at 0 and matches the indexer position, so "Item 1" is
					// m_Items[1].
					sb.Append( margin + "  Item " + itemcount.ToString() + "\r\n");
					itemcount++;
					sb.Append( margin + "  " + o.Dump( margin + "    "));
				}

				return sb.ToString();
			}
			catch (Exception e)
			{
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				{
					LogMsg.Error(LogInfo.Subsystem, e);
				}
				return "*** Dump Error ***";
			}
		}

		public void Validate()
		{
			// The count is read once before the loop, so items appended during validation are not
			// checked.
			int numItems = m_Items.Count;
			for (int i = 0; i < numItems; i++)
			{
				this[i].Validate();
			}
		}

		/// <summary>
		/// Read the MeasurementUnitsCodeSequence from the inputSq sequence
		/// </summary>
		/// <param name="inputSq">Sequence containing the data</param>
		public void Read(SQ inputSq)
		{
			Item obj;
			// Every item in the incoming SQ becomes a new Item appended to this collection;
			// existing items are kept, so reading twice without Clear doubles the contents.
			foreach( Sequence sqi in inputSq )
			{
				obj = new Item();
				obj.Read(sqi);
				m_Items.Add(obj);
			}
		}

		/// <summary>
		/// Write the SQ
		/// </summary>
		/// <param name="outputSq">SQ to receive the Sequence data</param>
		public void Write(SQ outputSq)
		{
			foreach(Item obj in m_Items)
			{
				obj.Write(outputSq);
			}
		}

		/// <summary>
		/// Write the SQ into an output sequence with mandatory checks
		/// </summary>
		/// <param name="outputMsg">Receiving Sequence</param>
		public void Write(Sequence outputMsg)
		{
			// The outer sequence is always written under tag (0040,08EA), whatever items it holds,
			// so an empty collection still adds an empty sequence element to the message. The
			// Replace flag means an existing element with this tag in outputMsg is overwritten
			// rather than duplicated.
			SQ sq = new SQ(new DicomTag(0x0040, 0x08EA));
			Write(sq);
			outputMsg.Add(sq, Sequence.DupFlag.Replace);
		}

		/// <summary>
		/// Copy to another object
		/// </summary>
		/// <param name="to">The object to copy the data to</param>
		/// <returns>The copied</returns>
		public Collection CopyTo(Collection to)
		{
			foreach(Item obj in this.m_Items)
			{
				// Items are deep-copied one by one through Item.Copy, and appended after whatever
				// the target collection already holds; the target is not cleared first.
				to.m_Items.Add(obj.Copy());
			}
			return to;
		}

		/// <summary>
		/// Copy to another object
		/// </summary>
		/// <returns>The copied</returns>		
		public Collection Copy()
		{
			return CopyTo(new Collection());
		}

		/// <summary>
		/// Remove all the items in the collection
		/// </summary>
		public void Clear()
		{
			m_Items.Clear();
		}

		/// <summary>
		/// Enumeration class for the collection
		/// </summary>
		public class Enumerator
		{
			private int nIndex;
			private Collection m_Collection;
			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				// The enumerator starts before the first item, so Current is valid only after
				// MoveNext has returned true. For example, reading Current straight after
				// construction uses index -1, and the indexer throws.
				nIndex = -1;
			}
			public bool MoveNext()
			{
				nIndex++;
				// Count is read on every step, so items appended while enumerating are visited as
				// well; removing items with Clear ends the loop at the next MoveNext.
				return(nIndex < m_Collection.Count);
			}
			public Item Current
			{
				get
				{
					return(m_Collection[nIndex]);
				}
			}
		}

		/// <summary>
		/// Get the enumerator
		/// </summary>
		public Enumerator GetEnumerator()
		{
			// A new enumerator is created for each foreach, so several loops over the same
			// collection do not share a position.
			return new Enumerator(this);
		}
	}
}
