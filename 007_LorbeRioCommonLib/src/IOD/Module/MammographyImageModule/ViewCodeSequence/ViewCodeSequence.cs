/*
 * Holds the items of a coded-view sequence in a DICOM data set. Each Item keeps ten single-valued
 * data elements, built in its constructor, plus a nested modifier sequence, and Collection owns an
 * ordered list of such items. Reading starts at Collection.Read, which makes one Item per sequence
 * entry; Item.Read then routes groups 0x0008 and 0x0054 to per-element handlers. Writing runs the
 * other way: Collection.Write wraps all items in one SQ element, each Item adds a fresh entry to
 * it, and DoWrite adds only the elements whose Mandatory setting and value count allow it. Copy,
 * Validate and the enumerator all walk the same item list in order.
 */
using System;
using System.Collections;
using System.Text;
using LorbeRio.Config.Lib;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.MammographyImageModule.ViewCodeSequence
{
	/// <summary>
	/// One item within a sequence.
	/// </summary>
	public class Item : ItemBase
    {
		#region Public Properties

		/// <summary>
		/// Returns the live element rather than a snapshot, so values changed through it are what
		/// DoWrite later sends.
		/// </summary>
		public SH CodeValue
		{
			get {return m_CodeValue;}
		}

		/// <summary>
		/// Replaces whatever values the element held with exactly one: it empties the element,
		/// sizes it to one slot, then writes index 0. Every Set_ method in this class follows these
		/// same three steps.
		/// </summary>
		public void Set_CodeValue (string value)
		{
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}

		/// <summary>
		/// Returns the first value, or defaultValue when the element has none. Use this overload
		/// when the element may be absent, for example after reading a data set that lacked it.
		/// </summary>
		public string GetFirst_CodeValue (string defaultValue)
		{
			if (m_CodeValue.Count == 0)
			{
				return defaultValue;
			}
			return m_CodeValue[0];
		}


		/// <summary>
		/// Throws ApplicationException naming the element when Count is 0, instead of returning a
		/// fallback value.
		/// </summary>
		public string GetFirst_CodeValue ()
		{
			if (m_CodeValue.Count == 0)
			{
				throw new ApplicationException ("CodeValue is empty");
			}
			return m_CodeValue[0];
		}

        /// <summary>
        /// Live element; setting it through Set_CodingSchemeDesignator drops any values it held
        /// before.
        /// </summary>
        public SH CodingSchemeDesignator
		{
			get {return m_CodingSchemeDesignator;}
		}

		public void Set_CodingSchemeDesignator (string value)
		{
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}

		public string GetFirst_CodingSchemeDesignator (string defaultValue)
		{
			if (m_CodingSchemeDesignator.Count == 0)
			{
				return defaultValue;
			}
			return m_CodingSchemeDesignator[0];
		}


		public string GetFirst_CodingSchemeDesignator ()
		{
			if (m_CodingSchemeDesignator.Count == 0)
			{
				throw new ApplicationException ("CodingSchemeDesignator is empty");
			}
			return m_CodingSchemeDesignator[0];
		}

        public SH CodingSchemeVersion
		{
			get {return m_CodingSchemeVersion;}
		}

		public void Set_CodingSchemeVersion (string value)
		{
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}

		public string GetFirst_CodingSchemeVersion (string defaultValue)
		{
			if (m_CodingSchemeVersion.Count == 0)
			{
				return defaultValue;
			}
			return m_CodingSchemeVersion[0];
		}


		public string GetFirst_CodingSchemeVersion ()
		{
			if (m_CodingSchemeVersion.Count == 0)
			{
				throw new ApplicationException ("CodingSchemeVersion is empty");
			}
			return m_CodingSchemeVersion[0];
		}

        /// <summary>
        /// Typed LO rather than SH, matching the single type ReadGroup0008 accepts for element
        /// 0x0104.
        /// </summary>
        public LO CodeMeaning
		{
			get {return m_CodeMeaning;}
		}

		public void Set_CodeMeaning (string value)
		{
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}

		public string GetFirst_CodeMeaning (string defaultValue)
		{
			if (m_CodeMeaning.Count == 0)
			{
				return defaultValue;
			}
			return m_CodeMeaning[0];
		}


		public string GetFirst_CodeMeaning ()
		{
			if (m_CodeMeaning.Count == 0)
			{
				throw new ApplicationException ("CodeMeaning is empty");
			}
			return m_CodeMeaning[0];
		}

        public CS ContextIdentifier
		{
			get {return m_ContextIdentifier;}
		}

		public void Set_ContextIdentifier (string value)
		{
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}

		public string GetFirst_ContextIdentifier (string defaultValue)
		{
			if (m_ContextIdentifier.Count == 0)
			{
				return defaultValue;
			}
			return m_ContextIdentifier[0];
		}


		public string GetFirst_ContextIdentifier ()
		{
			if (m_ContextIdentifier.Count == 0)
			{
				throw new ApplicationException ("ContextIdentifier is empty");
			}
			return m_ContextIdentifier[0];
		}

        public CS MappingResource
		{
			get {return m_MappingResource;}
		}

		public void Set_MappingResource (string value)
		{
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}

		public string GetFirst_MappingResource (string defaultValue)
		{
			if (m_MappingResource.Count == 0)
			{
				return defaultValue;
			}
			return m_MappingResource[0];
		}


		public string GetFirst_MappingResource ()
		{
			if (m_MappingResource.Count == 0)
			{
				throw new ApplicationException ("MappingResource is empty");
			}
			return m_MappingResource[0];
		}

        public DT ContextGroupVersion
		{
			get {return m_ContextGroupVersion;}
		}

		/// <summary>
		/// Same replace-with-one-value steps as the string setters, but the element is a DT and
		/// takes a DicomDateTime.
		/// </summary>
		public void Set_ContextGroupVersion (DicomDateTime value)
		{
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}

		/// <summary>
		/// Returns defaultValue unchanged when the element is empty, so a caller can detect the
		/// absent case by passing a value it recognises.
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupVersion (DicomDateTime defaultValue)
		{
			if (m_ContextGroupVersion.Count == 0)
			{
				return defaultValue;
			}
			return m_ContextGroupVersion[0];
		}


		public DicomDateTime GetFirst_ContextGroupVersion ()
		{
			if (m_ContextGroupVersion.Count == 0)
			{
				throw new ApplicationException ("ContextGroupVersion is empty");
			}
			return m_ContextGroupVersion[0];
		}

        public CS ContextGroupExtensionFlag
		{
			get {return m_ContextGroupExtensionFlag;}
		}

		public void Set_ContextGroupExtensionFlag (string value)
		{
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}

		public string GetFirst_ContextGroupExtensionFlag (string defaultValue)
		{
			if (m_ContextGroupExtensionFlag.Count == 0)
			{
				return defaultValue;
			}
			return m_ContextGroupExtensionFlag[0];
		}


		public string GetFirst_ContextGroupExtensionFlag ()
		{
			if (m_ContextGroupExtensionFlag.Count == 0)
			{
				throw new ApplicationException ("ContextGroupExtensionFlag is empty");
			}
			return m_ContextGroupExtensionFlag[0];
		}

        public DT ContextGroupLocalVersion
		{
			get {return m_ContextGroupLocalVersion;}
		}

		public void Set_ContextGroupLocalVersion (DicomDateTime value)
		{
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}

		public DicomDateTime GetFirst_ContextGroupLocalVersion (DicomDateTime defaultValue)
		{
			if (m_ContextGroupLocalVersion.Count == 0)
			{
				return defaultValue;
			}
			return m_ContextGroupLocalVersion[0];
		}


		public DicomDateTime GetFirst_ContextGroupLocalVersion ()
		{
			if (m_ContextGroupLocalVersion.Count == 0)
			{
				throw new ApplicationException ("ContextGroupLocalVersion is empty");
			}
			return m_ContextGroupLocalVersion[0];
		}

        public UI ContextGroupExtensionCreatorUID
		{
			get {return m_ContextGroupExtensionCreatorUID;}
		}

		public void Set_ContextGroupExtensionCreatorUID (string value)
		{
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}

		public string GetFirst_ContextGroupExtensionCreatorUID (string defaultValue)
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
			{
				return defaultValue;
			}
			return m_ContextGroupExtensionCreatorUID[0];
		}


		public string GetFirst_ContextGroupExtensionCreatorUID ()
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
			{
				throw new ApplicationException ("ContextGroupExtensionCreatorUID is empty");
			}
			return m_ContextGroupExtensionCreatorUID[0];
		}

        /// <summary>
        /// Exposes the nested modifier collection itself; items appended through it are written by
        /// DoWrite.
        /// </summary>
        public ViewModifierCodeSequence.Collection ViewModifierCodeSequence
		{
			get {return m_ViewModifierCodeSequence;}
		}

		/// <summary>
		/// Returns the first nested modifier item, appending a new empty one only when the
		/// collection is empty, so repeated calls yield the same item. Example: with Count 0 it
		/// appends, Count becomes 1 and it returns [0]; with Count 2 it returns [0] and adds
		/// nothing.
		/// </summary>
		public ViewModifierCodeSequence.Item GetAppend_ViewModifierCodeSequence ()
		{
			if (m_ViewModifierCodeSequence.Count == 0)
			{
				m_ViewModifierCodeSequence.Append();
			}
			return m_ViewModifierCodeSequence[0];
		}


		public ViewModifierCodeSequence.Item GetFirst_ViewModifierCodeSequence ()
		{
			if (m_ViewModifierCodeSequence.Count == 0)
			{
				throw new ApplicationException ("ViewModifierCodeSequence is empty");
			}
			return m_ViewModifierCodeSequence[0];
		}

		/// <summary>
		/// Unlike GetAppend_ViewModifierCodeSequence, this never adds an item; it hands back
		/// defaultValue when the collection is empty.
		/// </summary>
		public ViewModifierCodeSequence.Item GetFirst_ViewModifierCodeSequence (ViewModifierCodeSequence.Item defaultValue)
		{
			if (m_ViewModifierCodeSequence.Count == 0)
			{
				return defaultValue;
			}
			return m_ViewModifierCodeSequence[0];
		}

		#endregion


		#region Public Methods

		/// <summary>
		/// Calls Create so that every field exists before any getter, setter, Read or DoWrite
		/// touches it.
		/// </summary>
		public Item ()
		{
			Create ();
		}

		/// <summary>
		/// Builds each element with its tag and marks it Optional. The element part of each tag is
		/// what ReadGroup0008 switches on; for example, 0x00080100 is group 0x0008, element 0x0100,
		/// for m_CodeValue.
		/// </summary>
		void	Create ()
		{
			m_CodeValue = new SH ((DicomTag)0x00080100);
			m_CodeValue.Mandatory = Mandatories.Optional;

			m_CodingSchemeDesignator = new SH ((DicomTag)0x00080102);
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;

			m_CodingSchemeVersion = new SH ((DicomTag)0x00080103);
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;

			m_CodeMeaning = new LO ((DicomTag)0x00080104);
			m_CodeMeaning.Mandatory = Mandatories.Optional;

			m_ContextIdentifier = new CS ((DicomTag)0x0008010F);
			m_ContextIdentifier.Mandatory = Mandatories.Optional;

			m_MappingResource = new CS ((DicomTag)0x00080105);
			m_MappingResource.Mandatory = Mandatories.Optional;

			m_ContextGroupVersion = new DT ((DicomTag)0x00080106);
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;

			m_ContextGroupExtensionFlag = new CS ((DicomTag)0x0008010B);
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;

			m_ContextGroupLocalVersion = new DT ((DicomTag)0x00080107);
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;

			m_ContextGroupExtensionCreatorUID = new UI ((DicomTag)0x0008010D);
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;

			// The nested collection gets no Mandatory here, so it keeps the default its own class
			// gives it.
			m_ViewModifierCodeSequence = new ViewModifierCodeSequence.Collection();
		}

		/// <summary>
		/// Adds one new entry to the given SQ and fills it through DoWrite, so each call produces
		/// one more entry; Collection.Write calls this once per item.
		/// </summary>
		public void Write (DataElement.SQ outputSq)
		{					
			Sequence outputMsg = outputSq.AddItem ();
			DoWrite (outputMsg);
		}

		public string Dump (string margin)
		{
			return "Unimplemented";
		}

		/// <summary>
		/// Overwrites each field of the target, including the nested collection, with the result of
		/// that field's Copy call, then returns the target. Values the target held before are
		/// dropped, not merged.
		/// </summary>
		public Item CopyTo (Item to)
		{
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
			to.m_ViewModifierCodeSequence = m_ViewModifierCodeSequence.Copy();

			return to;
		}

		/// <summary>
		/// Returns object, so callers must cast; Collection.CopyTo stores the result in its list as
		/// it is.
		/// </summary>
		public object Copy()
		{
			return CopyTo(new Item ());
		}

		/// <summary>
		/// For each element, skips it if marked DontSend; otherwise adds it when it holds values,
		/// or when it is marked ReqEmpty even with no values. Example: an Optional element with
		/// Count 0 is left out, while a ReqEmpty one with Count 0 is added empty. Because Create
		/// marks every element Optional, a fresh Item writes only the elements that have been set.
		/// </summary>
		public void DoWrite (Sequence outputMsg)
		{
			if (m_CodeValue.Mandatory != Mandatories.DontSend)
			{
				if ((m_CodeValue.Mandatory == Mandatories.ReqEmpty) || (m_CodeValue.Count > 0))
				{
					outputMsg.Add (m_CodeValue, Sequence.DupFlag.Replace);
				}
			}

			if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
			{
				if ((m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeDesignator.Count > 0))
				{
					outputMsg.Add (m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
				}
			}

			if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
			{
				if ((m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeVersion.Count > 0))
				{
					outputMsg.Add (m_CodingSchemeVersion, Sequence.DupFlag.Replace);
				}
			}

			if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
			{
				if ((m_CodeMeaning.Mandatory == Mandatories.ReqEmpty) || (m_CodeMeaning.Count > 0))
				{
					outputMsg.Add (m_CodeMeaning, Sequence.DupFlag.Replace);
				}
			}

			if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
			{
				if ((m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty) || (m_ContextIdentifier.Count > 0))
				{
					outputMsg.Add (m_ContextIdentifier, Sequence.DupFlag.Replace);
				}
			}

			if (m_MappingResource.Mandatory != Mandatories.DontSend)
			{
				if ((m_MappingResource.Mandatory == Mandatories.ReqEmpty) || (m_MappingResource.Count > 0))
				{
					outputMsg.Add (m_MappingResource, Sequence.DupFlag.Replace);
				}
			}

			if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
			{
				if ((m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupVersion.Count > 0))
				{
					outputMsg.Add (m_ContextGroupVersion, Sequence.DupFlag.Replace);
				}
			}

			if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
			{
				if ((m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupExtensionFlag.Count > 0))
				{
					outputMsg.Add (m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
				}
			}

			if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
			{
				if ((m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupLocalVersion.Count > 0))
				{
					outputMsg.Add (m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
				}
			}

			if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
			{
				if ((m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupExtensionCreatorUID.Count > 0))
				{
					outputMsg.Add (m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
				}
			}

			// The nested modifier collection follows the same rule but writes itself into
			// outputMsg through its own Write.
			if (m_ViewModifierCodeSequence.Mandatory != Mandatories.DontSend)
			{
				if ((m_ViewModifierCodeSequence.Mandatory == Mandatories.ReqEmpty) || (m_ViewModifierCodeSequence.Count > 0))
				{
					m_ViewModifierCodeSequence.Write (outputMsg);
				}
			}
		}

		/// <summary>
		/// Matches each element of group 0x0008 by its element number against the tags Create
		/// assigned, and hands it to SetDataElement with the one type allowed for that field.
		/// Elements with any other number are ignored, and the cases need not be in tag order
		/// because a switch only compares values.
		/// </summary>
		void	ReadGroup0008 (LorbeRio.Common.Lib.DataElement.Group group)
		{
			System.Type [] allowedTypes;
			foreach (DataElementBase dataElement in group)
			{
				switch (dataElement.Tag.Element)
				{
					case 0x0100:
						allowedTypes = new System.Type[]{typeof (SH)};			
						// The field is passed by ref, so SetDataElement may replace the element
						// object itself, not just its values.
						SetDataElement (ref m_CodeValue, dataElement, allowedTypes);
						break;

					case 0x0102:
						allowedTypes = new System.Type[]{typeof (SH)};			
						SetDataElement (ref m_CodingSchemeDesignator, dataElement, allowedTypes);
						break;

					case 0x0103:
						allowedTypes = new System.Type[]{typeof (SH)};			
						SetDataElement (ref m_CodingSchemeVersion, dataElement, allowedTypes);
						break;

					case 0x0104:
						allowedTypes = new System.Type[]{typeof (LO)};			
						SetDataElement (ref m_CodeMeaning, dataElement, allowedTypes);
						break;

					case 0x010F:
						allowedTypes = new System.Type[]{typeof (CS)};			
						SetDataElement (ref m_ContextIdentifier, dataElement, allowedTypes);
						break;

					case 0x0105:
						allowedTypes = new System.Type[]{typeof (CS)};			
						SetDataElement (ref m_MappingResource, dataElement, allowedTypes);
						break;

					case 0x0106:
						allowedTypes = new System.Type[]{typeof (DT)};			
						SetDataElement (ref m_ContextGroupVersion, dataElement, allowedTypes);
						break;

					case 0x010B:
						allowedTypes = new System.Type[]{typeof (CS)};			
						SetDataElement (ref m_ContextGroupExtensionFlag, dataElement, allowedTypes);
						break;

					case 0x0107:
						allowedTypes = new System.Type[]{typeof (DT)};			
						SetDataElement (ref m_ContextGroupLocalVersion, dataElement, allowedTypes);
						break;

					case 0x010D:
						allowedTypes = new System.Type[]{typeof (UI)};			
						SetDataElement (ref m_ContextGroupExtensionCreatorUID, dataElement, allowedTypes);
						break;

				}
			}
		}

		/// <summary>
		/// Uses only element 0x0222, and only when it is an SQ; its entries are read into the
		/// nested modifier collection. Any other element, or a 0x0222 that is not an SQ, is skipped
		/// without error.
		/// </summary>
		void ReadGroup0054 (LorbeRio.Common.Lib.DataElement.Group group)
		{
			foreach(DataElementBase dataElement in group )
			{
				switch(dataElement.Tag.Element )
				{
					case 0x0222:
						if(dataElement is DataElement.SQ )
							m_ViewModifierCodeSequence.Read((DataElement.SQ)dataElement);
						break;
					default:
						break;
				}
			}		
		}

		/// <summary>
		/// Routes each group of the entry by group number. Groups other than 0x0008 and 0x0054 are
		/// ignored, so unknown elements raise no error here.
		/// </summary>
		public void Read (Sequence inputMsg)
		{
			foreach (Group group in inputMsg)
			{
				switch (group.GroupNumber)
				{
					case 0x0008:
						ReadGroup0008 (group);
						break;

					case 0x0054:
						ReadGroup0054 (group);
						break;

					default:
						break;
				}	///---- switch (group.GroupNumber)
			}	///---- for each group
		}	///---- Read method

		/// <summary>
		/// Calls ValidateCount on each of the ten elements, then validates every nested modifier
		/// item; what counts as invalid is decided by those calls.
		/// </summary>
		public void Validate ()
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

			m_ViewModifierCodeSequence.Validate();

		}

		#endregion





		#region Private Fields

		/// <summary>
		/// Each element field is created in Create, and may be replaced by CopyTo or, through its
		/// ref parameter, by SetDataElement during Read.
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

		private ViewModifierCodeSequence.Collection m_ViewModifierCodeSequence;

		#endregion
	}	///---- Item class

	/// <summary>
	/// A collection of Item objects.
	/// </summary>
	public class Collection
	{
		#region Indexer(s)

		/// <summary>
		/// Both accessors check the index against the current count and throw
		/// ArgumentOutOfRangeException naming the index. With 3 items, index 3 or -1 throws. The
		/// setter only replaces an existing slot; Append is the way to grow the list.
		/// </summary>
		public Item this[int index]
		{
			get
			{
				if (index < 0 || (index >= m_Items.Count))
				{
					string errorMessage = string.Format ("Sequence ViewCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException ("index", index, errorMessage);
				}
				return (Item)m_Items[index];
			}
			set
			{
				if (index < 0 || (index >= m_Items.Count))
				{
					string errorMessage = string.Format ("Sequence ViewCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException ("index", index, errorMessage);
				}
				m_Items[index] = value;
			}
		}
		#endregion
		#region Public Properties

		/// <summary>
		/// Starts as Unspecified. Under the rule Item.DoWrite applies to its nested collection,
		/// that value means the sequence is written only when it has items. Nothing inside this
		/// class reads it.
		/// </summary>
		public Mandatories Mandatory
		{
			get {return m_Mandatory;}
			set {m_Mandatory = value;}
		}


		///<summary>Appends an item to the current list, and returns
		/// the newly appended item.</summary>
		public Item Append ()
		{
			// The new Item is fully built by its constructor, so all its elements exist and are
			// Optional.
			Item newItem = new Item ();
			return Append (newItem);
		}

		/// <summary>
		/// Adds the given item by reference and returns that same reference. No copy is made, and a
		/// null or repeated reference is accepted.
		/// </summary>
		public Item Append (Item value)
		{
			m_Items.Add (value);
			return value;
		}

		public int Count
		{
			get {return m_Items.Count;}
		}
		#endregion



		#region Public Methods


		/// <summary>
		/// Builds an indented listing: a header line, then for each item an index line and the text
		/// of that item's own Dump with a deeper margin. Any exception is logged at Error level
		/// when that level is enabled, and a marker string is returned instead of throwing.
		/// </summary>
		public string Dump (string margin)
		{
			try
			{
				StringBuilder sb = new StringBuilder();
				sb.Append (margin + "ViewCodeSequence\r\n");
				int itemCount = 0;
				foreach (Item item in m_Items)
				{
					sb.Append (margin + "  Item " + itemCount.ToString() + "\r\n");
					itemCount++;
					sb.Append (margin + "  " + item.Dump (margin + "    "));
				}
				return sb.ToString();
			}
			catch (System.Exception e)
			{
				if (LogInfo.Subsystem.CheckLevel (LorbeRio.Logger.LogLevel.Error))
				{
					LorbeRio.Logger.LogMsg.Error (LogInfo.Subsystem, e);
				}
				return "*** Dump Error ***";
			}
		}


		/// <summary>
		/// Validates the items in list order through the indexer; the first item that throws stops
		/// the pass.
		/// </summary>
		public void Validate ()
		{
			int itemCount = m_Items.Count;
			for (int i = 0; i < itemCount; i++)
			{
				this[i].Validate ();
			}
		}


		/// <summary>
		/// Creates one Item per entry of the SQ, reads it and appends it. Existing items stay, so
		/// reading into a non-empty collection adds to it; call Clear first to replace its
		/// contents.
		/// </summary>
		public void Read (SQ inputSq)
		{
			foreach (Sequence sq in inputSq)
			{
				Item item = new Item ();
				item.Read (sq);
				m_Items.Add (item);
			}
		}

		/// <summary>
		/// Each item adds one entry to the SQ, in list order.
		/// </summary>
		public void Write (SQ outputSq)
		{
			foreach (Item item in m_Items)
			{
				item.Write (outputSq);
			}
		}
		
		/// <summary>
		/// Wraps all items in a new SQ tagged ViewCodeSequence and adds it to outputMsg with the
		/// Replace duplicate flag, as every element added in this file is. An empty collection
		/// still produces an SQ with no entries.
		/// </summary>
		public void Write ( Sequence outputMsg)
		{
			SQ sq = new SQ(DicomTag.ViewCodeSequence);
			Write ( sq);
			
			outputMsg.Add (sq, Sequence.DupFlag.Replace);
		}

		/// <summary>
		/// Appends a copy of each item to the target and keeps the items it already held, so
		/// copying into a non-empty collection merges the two lists. Mandatory is not copied.
		/// </summary>
		public Collection CopyTo (Collection to)
		{
			foreach (Item item in m_Items)
			{
				to.m_Items.Add (item.Copy());
			}
			return to;
		}


		/// <summary>
		/// The new collection starts with Mandatory Unspecified, whatever this one's setting is.
		/// </summary>
		public Collection Copy ()
		{
			return (CopyTo (new Collection()));
		}

		#region Called to clear the sequence out - when the command message has been refreshed
		public void Clear ()
		{
			m_Items.Clear();
		}
		#endregion


		/// <summary>
		/// Lets foreach walk the items through Enumerator, using the GetEnumerator pattern C#
		/// accepts without IEnumerable.
		/// </summary>
		public Enumerator GetEnumerator ()
		{
			return new Enumerator (this);
		}
		#endregion

		#region Private Fields

        /// <summary>
        /// Holds Item objects untyped, which is why the indexer casts on every read.
        /// </summary>
        private System.Collections.ArrayList m_Items = new System.Collections.ArrayList ();
		private Mandatories m_Mandatory = Mandatories.Unspecified;

		#endregion

		#region Enumerator Class

		/// <summary>
		/// Starts before the first item. Current reads through the collection's indexer, so reading
		/// it before the first MoveNext, or after MoveNext returns false, throws
		/// ArgumentOutOfRangeException. Each step reads the live list, so items appended during a
		/// walk are visited too.
		/// </summary>
		public class Enumerator
		{
			#region Constructor

			public Enumerator (Collection collection)
			{
				m_Collection = collection;
				nIndex = -1;
			}

			#endregion

			#region Public Properties

			public Item Current
			{
				get {return m_Collection[nIndex];}
			}
			#endregion

			#region Public Methods

			/// <summary>
			/// Advances first, then tests the new index. With Count 2, the index goes from -1 to 0
			/// (true), to 1 (true), then to 2 (false).
			/// </summary>
			public bool MoveNext ()
			{
				nIndex ++;
				return (nIndex < m_Collection.Count);
			}
			#endregion

			#region Private Fields

			private int nIndex;
			private Collection m_Collection;
			#endregion

		}
		#endregion
	}
}
