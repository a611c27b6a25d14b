/*
 * Holds the coded concept entries of a ConceptCodeSequence: each Item keeps ten group 0x0008 data
 * elements, and Collection keeps an ordered list of Items. An Item's elements are created in its
 * constructor and later replaced or filled by Read, the Set_ methods, or CopyTo. Collection.Read
 * adds one Item per sequence item of an SQ. Collection.Write(Sequence) wraps every Item into one
 * new SQ, and each Item writes only the elements its Mandatory setting and value count allow.
 * Validate runs the element-level count checks, and Copy makes element-by-element copies of the
 * elements.
 */
using System;
using System.Text;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptCodeSequence
{
    /// <summary>
    /// Item class corresponding to tag ConceptCodeSequence
    /// </summary>
    public class Item : ItemBase
    {

		#region PrivateData

		/// <summary>
		/// Each field is created in Create() before any other member can run. Read can swap a field
		/// for the element read from input, and CopyTo can replace it with a copy, so callers
		/// should not keep old references returned by the getters.
		/// </summary>
		private SH m_CodeValue;
		private SH m_CodingSchemeDesignator;
		private SH m_CodingSchemeVersion;
		private LO m_CodeMeaning;
		private CS m_ContextIdentifier;
		private CS m_MappingResource;
		private DT m_ContextGroupVersion;
		private CS m_ContextGroupExtensionFlag;
		private DT m_ContextGroupLocalVersion;
		private UI m_ContextGroupExtensionCreatorUID;

		#endregion /PrivateData


		#region Properties

		/// <summary>
		/// The CodeValue
		/// </summary>
		public SH CodeValue
		{
			get { return m_CodeValue; }
		}

		/// <summary>
		/// Empty() drops any values held before, and then Count is set to 1 so that index 0 exists
		/// for the assignment. After repeated calls the element keeps only the value from the last
		/// call. The same pattern is used by every Set_ method below, including the two that take a
		/// DicomDateTime.
		/// </summary>
		public void Set_CodeValue(System.String value)
			{
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}

		/// <summary>
		/// This is the tolerant reader: on an element with zero values it returns defaultValue
		/// instead of throwing. For example, GetFirst_CodeValue("none") on a freshly constructed
		/// Item returns "none". When there are several values, only the one at index 0 is returned.
		/// </summary>
		public System.String GetFirst_CodeValue(System.String defaultValue)
		{
			if (m_CodeValue.Count == 0)
			{
				return defaultValue;
			}
			return m_CodeValue[0];
		}

		/// <summary>
		/// This is the strict reader: it throws ApplicationException when no value is held. Use it
		/// only when an earlier Read or Set_CodeValue has guaranteed a value. The other throwing
		/// getters follow the same rule.
		/// </summary>
		public System.String GetFirst_CodeValue()
		{
			if (m_CodeValue.Count == 0)
			{
				throw new System.ApplicationException("CodeValue is empty");
			}
			return m_CodeValue[0];
		}
		/// <summary>
		/// The CodingSchemeDesignator
		/// </summary>
		public SH CodingSchemeDesignator
		{
			get { return m_CodingSchemeDesignator; }
		}

		public void Set_CodingSchemeDesignator(System.String value)
			{
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}

		public System.String GetFirst_CodingSchemeDesignator(System.String defaultValue)
		{
			if (m_CodingSchemeDesignator.Count == 0)
			{
				return defaultValue;
			}
			return m_CodingSchemeDesignator[0];
		}

		public System.String GetFirst_CodingSchemeDesignator()
		{
			if (m_CodingSchemeDesignator.Count == 0)
			{
				throw new System.ApplicationException("CodingSchemeDesignator is empty");
			}
			return m_CodingSchemeDesignator[0];
		}
		/// <summary>
		/// The CodingSchemeVersion
		/// </summary>
		public SH CodingSchemeVersion
		{
			get { return m_CodingSchemeVersion; }
		}

		public void Set_CodingSchemeVersion(System.String value)
			{
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}

		public System.String GetFirst_CodingSchemeVersion(System.String defaultValue)
		{
			if (m_CodingSchemeVersion.Count == 0)
			{
				return defaultValue;
			}
			return m_CodingSchemeVersion[0];
		}

		public System.String GetFirst_CodingSchemeVersion()
		{
			if (m_CodingSchemeVersion.Count == 0)
			{
				throw new System.ApplicationException("CodingSchemeVersion is empty");
			}
			return m_CodingSchemeVersion[0];
		}
		/// <summary>
		/// The CodeMeaning
		/// </summary>
		public LO CodeMeaning
		{
			get { return m_CodeMeaning; }
		}

		public void Set_CodeMeaning(System.String value)
			{
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}

		public System.String GetFirst_CodeMeaning(System.String defaultValue)
		{
			if (m_CodeMeaning.Count == 0)
			{
				return defaultValue;
			}
			return m_CodeMeaning[0];
		}

		public System.String GetFirst_CodeMeaning()
		{
			if (m_CodeMeaning.Count == 0)
			{
				throw new System.ApplicationException("CodeMeaning is empty");
			}
			return m_CodeMeaning[0];
		}
		/// <summary>
		/// The ContextIdentifier
		/// </summary>
		public CS ContextIdentifier
		{
			get { return m_ContextIdentifier; }
		}

		public void Set_ContextIdentifier(System.String value)
			{
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}

		public System.String GetFirst_ContextIdentifier(System.String defaultValue)
		{
			if (m_ContextIdentifier.Count == 0)
			{
				return defaultValue;
			}
			return m_ContextIdentifier[0];
		}

		public System.String GetFirst_ContextIdentifier()
		{
			if (m_ContextIdentifier.Count == 0)
			{
				throw new System.ApplicationException("ContextIdentifier is empty");
			}
			return m_ContextIdentifier[0];
		}
		/// <summary>
		/// The MappingResource
		/// </summary>
		public CS MappingResource
		{
			get { return m_MappingResource; }
		}

		public void Set_MappingResource(System.String value)
			{
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}

		public System.String GetFirst_MappingResource(System.String defaultValue)
		{
			if (m_MappingResource.Count == 0)
			{
				return defaultValue;
			}
			return m_MappingResource[0];
		}

		public System.String GetFirst_MappingResource()
		{
			if (m_MappingResource.Count == 0)
			{
				throw new System.ApplicationException("MappingResource is empty");
			}
			return m_MappingResource[0];
		}
		/// <summary>
		/// The ContextGroupVersion
		/// </summary>
		public DT ContextGroupVersion
		{
			get { return m_ContextGroupVersion; }
		}

		public void Set_ContextGroupVersion(DicomDateTime value)
			{
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}

		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
		{
			if (m_ContextGroupVersion.Count == 0)
			{
				return defaultValue;
			}
			return m_ContextGroupVersion[0];
		}

		public DicomDateTime GetFirst_ContextGroupVersion()
		{
			if (m_ContextGroupVersion.Count == 0)
			{
				throw new System.ApplicationException("ContextGroupVersion is empty");
			}
			return m_ContextGroupVersion[0];
		}
		/// <summary>
		/// The ContextGroupExtensionFlag
		/// </summary>
		public CS ContextGroupExtensionFlag
		{
			get { return m_ContextGroupExtensionFlag; }
		}

		public void Set_ContextGroupExtensionFlag(System.String value)
			{
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}

		public System.String GetFirst_ContextGroupExtensionFlag(System.String defaultValue)
		{
			if (m_ContextGroupExtensionFlag.Count == 0)
			{
				return defaultValue;
			}
			return m_ContextGroupExtensionFlag[0];
		}

		public System.String GetFirst_ContextGroupExtensionFlag()
		{
			if (m_ContextGroupExtensionFlag.Count == 0)
			{
				throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
			}
			return m_ContextGroupExtensionFlag[0];
		}
		/// <summary>
		/// The ContextGroupLocalVersion
		/// </summary>
		public DT ContextGroupLocalVersion
		{
			get { return m_ContextGroupLocalVersion; }
		}

		public void Set_ContextGroupLocalVersion(DicomDateTime value)
			{
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}

		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
		{
			if (m_ContextGroupLocalVersion.Count == 0)
			{
				return defaultValue;
			}
			return m_ContextGroupLocalVersion[0];
		}

		public DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if (m_ContextGroupLocalVersion.Count == 0)
			{
				throw new System.ApplicationException("ContextGroupLocalVersion is empty");
			}
			return m_ContextGroupLocalVersion[0];
		}
		/// <summary>
		/// The ContextGroupExtensionCreatorUID
		/// </summary>
		public UI ContextGroupExtensionCreatorUID
		{
			get { return m_ContextGroupExtensionCreatorUID; }
		}

		public void Set_ContextGroupExtensionCreatorUID(System.String value)
			{
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}

		public System.String GetFirst_ContextGroupExtensionCreatorUID(System.String defaultValue)
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
			{
				return defaultValue;
			}
			return m_ContextGroupExtensionCreatorUID[0];
		}

		public System.String GetFirst_ContextGroupExtensionCreatorUID()
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
			{
				throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
			}
			return m_ContextGroupExtensionCreatorUID[0];
		}

		#endregion /Properties


		/// <summary>
		/// Constructor
		/// </summary>
		public Item()
		{
			// Create() must run before any property or method is used, because every accessor
			// dereferences the element fields it allocates.
			Create();
		}

		#region DataElements

		/// <summary>
		/// Create -- Create elements and seqeunces
		/// </summary>
		private void Create()
		{
			// Each element is built with its full tag. The low 16 bits (here 0x0100) are the
			// element number that ReadGroup0008 switches on, so a tag changed here must also be
			// changed in the matching case below.
			m_CodeValue = new SH((DicomTag)0x00080100u);
			// Optional means DoWrite emits this element only when it holds at least one value.
			// Setting it to ReqEmpty would make DoWrite emit it even when empty, and DontSend
			// would suppress it entirely.
			m_CodeValue.Mandatory = Mandatories.Optional;

			m_CodingSchemeDesignator = new SH((DicomTag)0x00080102u);
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;

			m_CodingSchemeVersion = new SH((DicomTag)0x00080103u);
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;

			m_CodeMeaning = new LO((DicomTag)0x00080104u);
			m_CodeMeaning.Mandatory = Mandatories.Optional;

			m_ContextIdentifier = new CS((DicomTag)0x0008010Fu);
			m_ContextIdentifier.Mandatory = Mandatories.Optional;

			m_MappingResource = new CS((DicomTag)0x00080105u);
			m_MappingResource.Mandatory = Mandatories.Optional;

			m_ContextGroupVersion = new DT((DicomTag)0x00080106u);
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;

			m_ContextGroupExtensionFlag = new CS((DicomTag)0x0008010Bu);
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;

			m_ContextGroupLocalVersion = new DT((DicomTag)0x00080107u);
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;

			m_ContextGroupExtensionCreatorUID = new UI((DicomTag)0x0008010Du);
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;

		}

		#endregion /DataElements


		#region IODBase

		/// <summary>
		/// Write -- Write object containing module
		/// </summary>
		/// <param name="outputSq">Input SQ to write to</param>
		public void Write(SQ outputSq)
		{

			// AddItem supplies a fresh item inside outputSq, and DoWrite fills it. Calling Write
			// twice on the same SQ therefore produces two items.
			Sequence outputMsg = outputSq.AddItem();
			DoWrite(outputMsg);

			return;
		}

		/// <summary>
		/// Dump -- Write doesn't include a Dump routine, so I've
		///		 added one for testing.
		/// </summary>
		/// <param name="margin">Indent level</param>
		/// <returns></returns>
		public string Dump(string margin)
		{
			// This returns the same fixed string for every Item, whatever its contents.
			// Collection.Dump inserts this text once per item.
			return "Unimplemented";
		}
		/// <summary>
		/// CopyTo -- Copy to given item
		/// </summary>
		/// <param name="to">Item to be copied to</param>
		/// <returns>copy</returns>
		public Item CopyTo(Item to)
		{
			// Every element of the target is replaced by a copy of this Item's element, so later
			// changes to one Item do not reach the other through these fields. The target is
			// returned to allow chaining.
			to.m_CodeValue = (SH)m_CodeValue.Copy();
			to.m_CodingSchemeDesignator = (SH)m_CodingSchemeDesignator.Copy();
			to.m_CodingSchemeVersion = (SH)m_CodingSchemeVersion.Copy();
			to.m_CodeMeaning = (LO)m_CodeMeaning.Copy();
			to.m_ContextIdentifier = (CS)m_ContextIdentifier.Copy();
			to.m_MappingResource = (CS)m_MappingResource.Copy();
			to.m_ContextGroupVersion = (DT)m_ContextGroupVersion.Copy();
			to.m_ContextGroupExtensionFlag = (CS)m_ContextGroupExtensionFlag.Copy();
			to.m_ContextGroupLocalVersion = (DT)m_ContextGroupLocalVersion.Copy();
			to.m_ContextGroupExtensionCreatorUID = (UI)m_ContextGroupExtensionCreatorUID.Copy();
			return to;
		}
		/// <summary>
		/// Copy -- Make a copy of this object.
		/// </summary>
		/// <returns></returns>
		public object Copy()
		{
			// The new Item first gets its own elements from Create(), and CopyTo then overwrites
			// all ten of them.
			return CopyTo(new Item());
		}

		public void DoWrite(Sequence outputMsg)
		{
			// The same two-step test is applied to each of the ten elements in declaration order.
			// DontSend skips the element. Otherwise the element is added if it is ReqEmpty or has
			// at least one value. For example, an Optional CodeValue with Count 0 is skipped,
			// while one holding "A1" is written.
			if (m_CodeValue.Mandatory != Mandatories.DontSend)
			{
				// ReqEmpty is the one case where an element with zero values is still added to the
				// output message.
				if ((m_CodeValue.Mandatory == Mandatories.ReqEmpty) ||
					(m_CodeValue.Count > 0))
				{
					outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
				}
			}
			if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
			{
				if ((m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty) ||
					(m_CodingSchemeDesignator.Count > 0))
				{
					outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
				}
			}
			if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
			{
				if ((m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty) ||
					(m_CodingSchemeVersion.Count > 0))
				{
					outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
				}
			}
			if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
			{
				if ((m_CodeMeaning.Mandatory == Mandatories.ReqEmpty) ||
					(m_CodeMeaning.Count > 0))
				{
					outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
			{
				if ((m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty) ||
					(m_ContextIdentifier.Count > 0))
				{
					outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
				}
			}
			if (m_MappingResource.Mandatory != Mandatories.DontSend)
			{
				if ((m_MappingResource.Mandatory == Mandatories.ReqEmpty) ||
					(m_MappingResource.Count > 0))
				{
					outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
			{
				if ((m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty) ||
					(m_ContextGroupVersion.Count > 0))
				{
					outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
			{
				if ((m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty) ||
					(m_ContextGroupExtensionFlag.Count > 0))
				{
					outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
			{
				if ((m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty) ||
					(m_ContextGroupLocalVersion.Count > 0))
				{
					outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
			{
				if ((m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty) ||
					(m_ContextGroupExtensionCreatorUID.Count > 0))
				{
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
				}
			}
		}
		/// <summary>
		/// ReadGroup0008 -- Read group 0008
		/// </summary>
		/// <param name="group"></param>
		private void ReadGroup0008(Group group)
		{
			// Elements in the group whose number matches no case are passed over silently. A field
			// whose element is absent from the input keeps the value it held before Read.
			foreach (DataElementBase element in group)
			{
				// Only the element number is examined, because Read sends only group 0x0008 here.
				System.UInt16 elementNum = element.Tag.Element;
				switch (elementNum)
				{
					case 0x0100:
						{
							System.Type[] types = new System.Type[] { typeof(SH) };
							// The field is passed by ref so that SetDataElement can replace it
							// with the element read from input. The one-entry type array names the
							// single type expected for this element.
							SetDataElement(ref m_CodeValue, element, types);
						}
						break;
					case 0x0102:
						{
							System.Type[] types = new System.Type[] { typeof(SH) };
							SetDataElement(ref m_CodingSchemeDesignator, element, types);
						}
						break;
					case 0x0103:
						{
							System.Type[] types = new System.Type[] { typeof(SH) };
							SetDataElement(ref m_CodingSchemeVersion, element, types);
						}
						break;
					case 0x0104:
						{
							System.Type[] types = new System.Type[] { typeof(LO) };
							SetDataElement(ref m_CodeMeaning, element, types);
						}
						break;
					case 0x010f:
						{
							System.Type[] types = new System.Type[] { typeof(CS) };
							SetDataElement(ref m_ContextIdentifier, element, types);
						}
						break;
					case 0x0105:
						{
							System.Type[] types = new System.Type[] { typeof(CS) };
							SetDataElement(ref m_MappingResource, element, types);
						}
						break;
					case 0x0106:
						{
							System.Type[] types = new System.Type[] { typeof(DT) };
							SetDataElement(ref m_ContextGroupVersion, element, types);
						}
						break;
					case 0x010b:
						{
							System.Type[] types = new System.Type[] { typeof(CS) };
							SetDataElement(ref m_ContextGroupExtensionFlag, element, types);
						}
						break;
					case 0x0107:
						{
							System.Type[] types = new System.Type[] { typeof(DT) };
							SetDataElement(ref m_ContextGroupLocalVersion, element, types);
						}
						break;
					case 0x010d:
						{
							System.Type[] types = new System.Type[] { typeof(UI) };
							SetDataElement(ref m_ContextGroupExtensionCreatorUID, element, types);
						}
						break;
				}
			}
		}

		/// <summary>
		/// Read -- Read object module data from given input message
		/// </summary>
		/// <param name="inputMsg">Input Sequence to read from</param>
		public void Read(Sequence inputMsg)
		{
			// For each group in message
			foreach (Group group in inputMsg)
			{
				// Determine group number
				System.UInt16 groupNumber = group.GroupNumber;
				// Groups other than 0x0008 are ignored, so an Item read from a message only picks
				// up the ten elements handled in ReadGroup0008.
				switch (groupNumber)
				{
					case 0x0008:
						{
							ReadGroup0008(group);
						}
						break;
				}
			}
		}

		/// <summary>
		/// Validate -- Validate read message against constrained values
		/// </summary>
		public void Validate()
		{
			// The count rules are enforced by each element's own ValidateCount. This method
			// applies them to all ten fields in turn and adds no checks of its own.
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
		#endregion
	}


    /// <summary>
    /// Collection class corresponding to sequence ConceptCodeSequence
    /// </summary>
    public class Collection
    {

		/// <summary>
		/// Collection enumeration class
		/// </summary>
		public class Enumerator
		{
			/// <summary>
			/// nIndex starts before the first item, so Current is valid only after MoveNext has
			/// returned true.
			/// </summary>
			private int nIndex;
			private Collection m_Collection;
			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				// With -1, the first MoveNext moves to index 0. Reading Current before that calls
				// the indexer with -1, which throws ArgumentOutOfRangeException.
				nIndex = -1;
			}
			/// <summary>
			/// Advances enumerator to the next element of the collection.
			/// </summary>
			/// <returns>
			/// true if the enumerator was successfully advanced to the next element; 
			/// false if the enumerator has passed the end of the collection.
			/// </returns>
			public bool MoveNext()
			{
				// Count is read again on every call, so items appended during enumeration are also
				// visited. For example, with Count 2, the calls return true, true, false.
				nIndex++;
				return (nIndex < m_Collection.Count);
			}

			/// <summary>
			/// Current element
			/// </summary>
			public Item Current
			{
				// The collection's bounds-checked indexer is used, so reading Current after
				// MoveNext has returned false throws instead of returning a stale item.
				get { return (m_Collection[nIndex]); }
			}
		}

		#region PrivateData

        /// <summary>
        /// The list holds Item instances in insertion order. Append stores the reference it is
        /// given, so an appended Item stays shared with the caller.
        /// </summary>
        private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
        /// <summary>
        /// This defaults to Unspecified and is only changed through the Mandatory property.
        /// </summary>
        private Mandatories m_Mandatory = Mandatories.Unspecified;

		#endregion

		/// <summary>
		/// Index into collection
		/// </summary>
		public Item this[int index]
		{
			get
			{
				// Valid indexes run from 0 to Count-1. For example, with Count 2, index 2 or -1
				// throws ArgumentOutOfRangeException carrying the bad index.
				if ((index < 0) || (index >= m_Items.Count))
				{
                    string message = string.Format("Sequence ConceptCodeSequence element #{0} does not exist", index.ToString());
                    throw new System.ArgumentOutOfRangeException("index", index, message);
				}
				return (Item)m_Items[index];
			}
			set
			{
				if ((index < 0) || (index >= m_Items.Count))
				{
					string message = string.Format("Sequence ConceptCodeSequence element #{0} does not exist", index.ToString());
                    throw new System.ArgumentOutOfRangeException("index", index, message);
				}
				// The setter only replaces an existing slot. It cannot grow the list, so new items
				// must go through Append.
				m_Items[index] = value;
			}
		}

		/// <summary>
		/// Mandatory
		/// </summary>
		public Mandatories Mandatory
		{
			get { return (m_Mandatory); }
			set { m_Mandatory = value; }
		}

		/// <summary>
		/// Append -- adds an item to the end of the collection
		/// </summary>
		/// <returns>New item</returns>
		public Item Append()
		{
			// A new Item with all its elements allocated is created and appended, and it is
			// returned so the caller can fill it through its Set_ methods.
			Item newItem = new Item();
			return (Append(newItem));
		}
		/// <summary>
		/// Append -- adds an item to the end of the collection
		/// </summary>
		/// <param name="value">item to be appended</param>
		/// <returns>The appended item.</returns>
		public Item Append(Item value)
		{
			// The item is added to the end, so its index equals Count-1 right after the call.
			m_Items.Add(value);
			return (value);
		}
		/// <summary>
		/// Returns number of elements in collection
		/// </summary>
		public int Count
		{
			get
			{
				return (m_Items.Count);
			}
		}

		/// <summary>
		/// Dump -- For testing, dump contents of collection.
		/// </summary>
		/// <param name="margin">Indent level</param>
		/// <returns>Dump as string</returns>
		public string Dump(string margin)
		{
			string dump;
			try
			{
				System.Text.StringBuilder builder = new System.Text.StringBuilder();
				// Lines are separated by carriage return and line feed. Each item gets a numbered
				// header, and its own Dump text is indented one level deeper than the header.
				builder.Append(margin + "ConceptCodeSequence" + "\r\n");
				int i = 0;
				foreach (Item item in m_Items)
				{
					// The counter starts at 0, so the labels match the indexes used by the
					// indexer.
					builder.Append(margin + "  Item " + i.ToString() + "\r\n");
					++i;
					builder.Append(margin + "  " + item.Dump(margin + "    "));
				}

				dump = builder.ToString();
			}
			catch (System.Exception a)
			{
				// If logging at exception level, log exception had occured
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				{
					LogMsg.Error(LogInfo.Subsystem, a);
				}
				// When any exception occurs while building the text, it is logged only if the
				// subsystem's level includes Error, and this fixed text is then returned instead
				// of a partial dump.
				dump = "*** Dump Error ***";
			}
			return dump;
		}
		/// <summary>
		/// Validate -- Validate given elements of data against constraints
		/// </summary>
		public void Validate()
		{
			// The count is taken once before the loop, and each item is reached through the
			// bounds-checked indexer.
			int n = m_Items.Count;
			for (int i = 0; i < n; i++)
			{
				this[i].Validate();
			}
		}

		/// <summary>
		/// Read -- read collection
		/// </summary>
		/// <param name="inputSq">SQ to read from</param>
		public void Read(SQ inputSq)
		{
			Item newItem;
			foreach (Sequence inputMsg in inputSq)
			{
				// Each sequence item in the SQ becomes a new Item that reads only its own group
				// 0x0008 elements.
				newItem = new Item();
				newItem.Read(inputMsg);
				// Items are appended to whatever the collection already holds, so reading the same
				// SQ twice doubles the contents unless Clear is called first.
				m_Items.Add(newItem);
			}
		}

		/// <summary>
		/// Write -- Write ConceptCodeSequence
		/// </summary>
		/// <param name="outputSq">Input SQ to write to</param>
		public void Write(SQ outputSq)
		{
			// For each item in collection
			foreach (Item item in m_Items)
			{
				// Write the item
				item.Write(outputSq);
			}
		}
		/// <summary>
		/// Write -- Write Module Data
		/// </summary>
		/// <param name="outputMsg">Input message to write to.</param>
		public void Write(Sequence outputMsg)
		{
			// A new SQ is built under this collection's tag and filled with one sequence item per
			// Item. It is then added to the message even when the collection is empty, which
			// produces an SQ with no items.
			SQ sq = new SQ((DicomTag)0x0040A168u);
			Write(sq);
			outputMsg.Add(sq, Sequence.DupFlag.Replace);
		}

		/// <summary>
		/// Copies this object to target.
		/// </summary>
		/// <param name="to">To object.</param>
		/// <returns>Copy.</returns>
		public Collection CopyTo(Collection to)
		{
			foreach (Item from in m_Items)
			{
				// Each source Item is copied through Item.Copy, so the target gets independent
				// element copies. Items already in the target are kept, and the copies are added
				// after them.
				to.m_Items.Add(from.Copy());
			}

			return to;
		}

		/// <summary>
		/// Copy -- Copy contents of this collection
		/// </summary>
		/// <returns>the copy</returns>
		public Collection Copy()
		{
			// Because the target is a fresh Collection, the result contains only copies of this
			// collection's items, in the same order.
			return CopyTo(new Collection());
		}


		/// <summary>
		/// Clear -- Clear collection, removing all items
		/// </summary>
		public void Clear()
		{
			m_Items.Clear();
		}


		/// <summary>
		/// Return enumerator to iterate through collection
		/// </summary>
		/// <returns></returns>
		public Collection.Enumerator GetEnumerator()
		{
			// This method, together with the Enumerator's MoveNext and Current members, lets
			// foreach iterate a Collection and yield typed Item values.
			return new Collection.Enumerator(this);
		}
	}

}
