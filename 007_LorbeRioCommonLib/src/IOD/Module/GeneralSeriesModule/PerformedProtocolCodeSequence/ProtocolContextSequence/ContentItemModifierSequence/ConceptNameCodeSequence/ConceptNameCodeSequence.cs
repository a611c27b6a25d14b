/*
 * Models a DICOM sequence of coded entries: each Item holds ten group 0008 data elements (code
 * value, scheme, meaning, context-group fields), and Collection holds an ordered list of Items.
 * Reading starts at Collection.Read, which makes one Item per nested Sequence of an SQ; Item.Read
 * then sends only group 0x8 to a switch on element number. Writing goes the other way:
 * Collection.Write wraps the items in an SQ tagged ConceptNameCodeSequence, and each Item adds
 * itself with AddItem and fills the new entry in DoWrite. Copy and CopyTo clone both levels by
 * calling Copy on every element or item.
 */
using System;
using System.Text;
using System.Collections;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptNameCodeSequence
{
// class Item
	public class Item : ItemBase // class Item
    {
	
		/// <summary>
		/// Each backing field is created in Create with its DicomTag and Optional status; Read may
		/// swap in the element object handed over by the input, since SetDataElement takes the
		/// field by ref.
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

		public SH CodeValue { get { return m_CodeValue; } }

		/// <summary>
		/// Calls Empty, then sets Count to 1 and stores the value at index 0, so earlier values are
		/// not kept alongside the new one. The other Set_ methods follow the same three steps.
		/// </summary>
		public void Set_CodeValue(string value) { m_CodeValue.Empty(); m_CodeValue.Count = 1; m_CodeValue[0]=value; }

		/// <summary>
		/// Returns the given default when the element has no values, otherwise the value at index
		/// 0; later values, if any, are ignored.
		/// </summary>
		public string GetFirst_CodeValue(string defaultValue) { if (m_CodeValue.Count == 0) return defaultValue ; else return m_CodeValue[0]; }

		/// <summary>
		/// Unlike the defaulting overload, an element with no values throws ApplicationException
		/// naming the element, so callers must check Count or use the other overload when the value
		/// may be absent.
		/// </summary>
		public string GetFirst_CodeValue() { if (m_CodeValue.Count == 0) {throw new ApplicationException("CodeValue is empty");} else return m_CodeValue[0]; }

		public SH CodingSchemeDesignator { get { return m_CodingSchemeDesignator; } }

		public void Set_CodingSchemeDesignator(string value) { m_CodingSchemeDesignator.Empty(); m_CodingSchemeDesignator.Count = 1; m_CodingSchemeDesignator[0]=value; }

		public string GetFirst_CodingSchemeDesignator(string defaultValue) { if (m_CodingSchemeDesignator.Count == 0) return defaultValue ; else return m_CodingSchemeDesignator[0]; }

		public string GetFirst_CodingSchemeDesignator() { if (m_CodingSchemeDesignator.Count == 0) {throw new ApplicationException("CodingSchemeDesignator is empty");} else return m_CodingSchemeDesignator[0]; }

		public SH CodingSchemeVersion { get { return m_CodingSchemeVersion; } }

		public void Set_CodingSchemeVersion(string value) { m_CodingSchemeVersion.Empty(); m_CodingSchemeVersion.Count = 1; m_CodingSchemeVersion[0]=value; }

		public string GetFirst_CodingSchemeVersion(string defaultValue) { if (m_CodingSchemeVersion.Count == 0) return defaultValue ; else return m_CodingSchemeVersion[0]; }

		public string GetFirst_CodingSchemeVersion() { if (m_CodingSchemeVersion.Count == 0) {throw new ApplicationException("CodingSchemeVersion is empty");} else return m_CodingSchemeVersion[0]; }

		public LO CodeMeaning { get { return m_CodeMeaning; } }

		public void Set_CodeMeaning(string value) { m_CodeMeaning.Empty(); m_CodeMeaning.Count = 1; m_CodeMeaning[0]=value; }

		public string GetFirst_CodeMeaning(string defaultValue) { if (m_CodeMeaning.Count == 0) return defaultValue ; else return m_CodeMeaning[0]; }

		public string GetFirst_CodeMeaning() { if (m_CodeMeaning.Count == 0) {throw new ApplicationException("CodeMeaning is empty");} else return m_CodeMeaning[0]; }

		public CS ContextIdentifier { get { return m_ContextIdentifier; } }

		public void Set_ContextIdentifier(string value) { m_ContextIdentifier.Empty(); m_ContextIdentifier.Count = 1; m_ContextIdentifier[0]=value; }

		public string GetFirst_ContextIdentifier(string defaultValue) { if (m_ContextIdentifier.Count == 0) return defaultValue ; else return m_ContextIdentifier[0]; }

		public string GetFirst_ContextIdentifier() { if (m_ContextIdentifier.Count == 0) {throw new ApplicationException("ContextIdentifier is empty");} else return m_ContextIdentifier[0]; }

		public CS MappingResource { get { return m_MappingResource; } }

		public void Set_MappingResource(string value) { m_MappingResource.Empty(); m_MappingResource.Count = 1; m_MappingResource[0]=value; }

		public string GetFirst_MappingResource(string defaultValue) { if (m_MappingResource.Count == 0) return defaultValue ; else return m_MappingResource[0]; }

		public string GetFirst_MappingResource() { if (m_MappingResource.Count == 0) {throw new ApplicationException("MappingResource is empty");} else return m_MappingResource[0]; }

		public DT ContextGroupVersion { get { return m_ContextGroupVersion; } }

		/// <summary>
		/// The two DT elements take and return DicomDateTime rather than string; otherwise the set
		/// and get steps are the same as for the string elements.
		/// </summary>
		public void Set_ContextGroupVersion(DicomDateTime value) { m_ContextGroupVersion.Empty(); m_ContextGroupVersion.Count = 1; m_ContextGroupVersion[0]=value; }

		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue) { if (m_ContextGroupVersion.Count == 0) return defaultValue ; else return m_ContextGroupVersion[0]; }

		public DicomDateTime GetFirst_ContextGroupVersion() { if (m_ContextGroupVersion.Count == 0) {throw new ApplicationException("ContextGroupVersion is empty");} else return m_ContextGroupVersion[0]; }

		public CS ContextGroupExtensionFlag { get { return m_ContextGroupExtensionFlag; } }

		public void Set_ContextGroupExtensionFlag(string value) { m_ContextGroupExtensionFlag.Empty(); m_ContextGroupExtensionFlag.Count = 1; m_ContextGroupExtensionFlag[0]=value; }

		public string GetFirst_ContextGroupExtensionFlag(string defaultValue) { if (m_ContextGroupExtensionFlag.Count == 0) return defaultValue ; else return m_ContextGroupExtensionFlag[0]; }

		public string GetFirst_ContextGroupExtensionFlag() { if (m_ContextGroupExtensionFlag.Count == 0) {throw new ApplicationException("ContextGroupExtensionFlag is empty");} else return m_ContextGroupExtensionFlag[0]; }

		public DT ContextGroupLocalVersion { get { return m_ContextGroupLocalVersion; } }

		public void Set_ContextGroupLocalVersion(DicomDateTime value) { m_ContextGroupLocalVersion.Empty(); m_ContextGroupLocalVersion.Count = 1; m_ContextGroupLocalVersion[0]=value; }

		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue) { if (m_ContextGroupLocalVersion.Count == 0) return defaultValue ; else return m_ContextGroupLocalVersion[0]; }

		public DicomDateTime GetFirst_ContextGroupLocalVersion() { if (m_ContextGroupLocalVersion.Count == 0) {throw new ApplicationException("ContextGroupLocalVersion is empty");} else return m_ContextGroupLocalVersion[0]; }

		public UI ContextGroupExtensionCreatorUID { get { return m_ContextGroupExtensionCreatorUID; } }

		public void Set_ContextGroupExtensionCreatorUID(string value) { m_ContextGroupExtensionCreatorUID.Empty(); m_ContextGroupExtensionCreatorUID.Count = 1; m_ContextGroupExtensionCreatorUID[0]=value; }

		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue) { if (m_ContextGroupExtensionCreatorUID.Count == 0) return defaultValue ; else return m_ContextGroupExtensionCreatorUID[0]; }

		public string GetFirst_ContextGroupExtensionCreatorUID() { if (m_ContextGroupExtensionCreatorUID.Count == 0) {throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");} else return m_ContextGroupExtensionCreatorUID[0]; }
/// <summary>
/// Constructor
/// </summary>
		public Item()
		{
			// Create must run before any accessor is used, because every Set_, GetFirst_ and
			// DoWrite step dereferences the element fields it builds.
			Create();
		}

		private void Create()
		{
			m_CodeValue = new SH(DicomTag.CodeValue);
			// All ten elements start as Optional, so DoWrite writes them only once they hold at
			// least one value; a caller can change Mandatory on the exposed element to ReqEmpty or
			// DontSend to alter that.
			m_CodeValue.Mandatory = Mandatories.Optional ;
			m_CodingSchemeDesignator = new SH(DicomTag.CodingSchemeDesignator);
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional ;
			m_CodingSchemeVersion = new SH(DicomTag.CodingSchemeVersion);
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional ;
			m_CodeMeaning = new LO(DicomTag.CodeMeaning);
			m_CodeMeaning.Mandatory = Mandatories.Optional ;
			m_ContextIdentifier = new CS(DicomTag.ContextIdentifier);
			m_ContextIdentifier.Mandatory = Mandatories.Optional ;
			m_MappingResource = new CS(DicomTag.MappingResource);
			m_MappingResource.Mandatory = Mandatories.Optional ;
			m_ContextGroupVersion = new DT(DicomTag.ContextGroupVersion);
			m_ContextGroupVersion.Mandatory = Mandatories.Optional ;
			m_ContextGroupExtensionFlag = new CS(DicomTag.ContextGroupExtensionFlag);
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional ;
			m_ContextGroupLocalVersion = new DT(DicomTag.ContextGroupLocalVersion);
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional ;
			m_ContextGroupExtensionCreatorUID = new UI(DicomTag.ContextGroupExtensionCreatorUID);
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional ;
		}

/// <summary>
/// Write method
/// </summary>
		public void Write(SQ outputSq)
		{
			// AddItem gives a new item Sequence inside the SQ, and DoWrite fills it, so each call
			// adds exactly one more item to outputSq.
			Sequence l_Output = outputSq.AddItem();
			DoWrite(l_Output);
		}

/// <summary>
/// Dump method
/// </summary>
		public string Dump(string margin)
		{

			// The return is the fixed text "Unimplemented" whatever the margin; Collection.Dump
			// places this text after each item header.
			return "Unimplemented" ;
		}

		/// <summary>
	    /// CopyTo (Clone)
	    /// </summary>
	    public Item CopyTo(Item to)
	    {
			// Each field of the target is replaced by the result of Copy on the matching field of
			// this item, cast back to its element type. The target's earlier fields are dropped,
			// not merged.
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

			return to ;
	    }
		/// <summary>
	    /// Copy (Clone)
	    /// </summary>
	    public Object Copy()
		{
			// The new Item's constructor builds fresh elements, and CopyTo then overwrites all ten
			// of them. The return type is Object, so callers must cast it to Item.
			return CopyTo(new Item());
		}

		/// <summary>
		/// Method which writes the Item
		/// </summary>
		public void DoWrite(Sequence outputMsg)
		{	
			// Per element: DontSend never writes; ReqEmpty writes even with zero values; any other
			// status writes only when Count > 0. For example, an Optional CodeMeaning never set is
			// left out, while a ReqEmpty one with no values is still added.
			if (m_CodeValue.Mandatory != Mandatories.DontSend)
			{
			if ((m_CodeValue.Mandatory == Mandatories.ReqEmpty) || (m_CodeValue.Count > 0))
				{ outputMsg.Add(m_CodeValue,Sequence.DupFlag.Replace); }
			}
			if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
			{
			if ((m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeDesignator.Count > 0))
				{ outputMsg.Add(m_CodingSchemeDesignator,Sequence.DupFlag.Replace); }
			}
			if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
			{
			if ((m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeVersion.Count > 0))
				{ outputMsg.Add(m_CodingSchemeVersion,Sequence.DupFlag.Replace); }
			}
			if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
			{
			if ((m_CodeMeaning.Mandatory == Mandatories.ReqEmpty) || (m_CodeMeaning.Count > 0))
				{ outputMsg.Add(m_CodeMeaning,Sequence.DupFlag.Replace); }
			}
			if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
			{
			if ((m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty) || (m_ContextIdentifier.Count > 0))
				{ outputMsg.Add(m_ContextIdentifier,Sequence.DupFlag.Replace); }
			}
			if (m_MappingResource.Mandatory != Mandatories.DontSend)
			{
			if ((m_MappingResource.Mandatory == Mandatories.ReqEmpty) || (m_MappingResource.Count > 0))
				{ outputMsg.Add(m_MappingResource,Sequence.DupFlag.Replace); }
			}
			if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
			{
			if ((m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupVersion.Count > 0))
				{ outputMsg.Add(m_ContextGroupVersion,Sequence.DupFlag.Replace); }
			}
			if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
			{
			if ((m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupExtensionFlag.Count > 0))
				{ outputMsg.Add(m_ContextGroupExtensionFlag,Sequence.DupFlag.Replace); }
			}
			if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
			{
			if ((m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupLocalVersion.Count > 0))
				{ outputMsg.Add(m_ContextGroupLocalVersion,Sequence.DupFlag.Replace); }
			}
			if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
			{
			if ((m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupExtensionCreatorUID.Count > 0))
				{ outputMsg.Add(m_ContextGroupExtensionCreatorUID,Sequence.DupFlag.Replace); }
			}		}

		/// <summary>
		/// Group0008
		/// </summary>
		private void ReadGroup0008(Group l_group)
		{
			// Loops over every element in the group; elements whose number matches no case are
			// skipped without error, and an element that appears more than once is handled once
			// for each time it appears.
			foreach (DataElementBase l_DataElement in l_group)
			{
				ushort l_element = l_DataElement.Tag.Element;
				switch (l_element)
				{
					// Cases are keyed by the element half of the tag only, which is enough because
					// Read sends just group 0x8 here. The case order does not matter: 0x10F comes
					// before 0x105 without any effect.
					case 0x100 : {
								 //CodeValue
								Type[] allowedTypes = new Type[]{typeof(SH)};
	 							// allowedTypes lists the element classes SetDataElement may accept
	 							// for this tag; the ref lets that call replace m_CodeValue with
	 							// the element read from input.
	 							SetDataElement(ref m_CodeValue, l_DataElement, allowedTypes);
								break;
								}
					case 0x102 : {
								 //CodingSchemeDesignator
								Type[] allowedTypes = new Type[]{typeof(SH)};
	 							SetDataElement(ref m_CodingSchemeDesignator, l_DataElement, allowedTypes);
								break;
								}
					case 0x103 : {
								 //CodingSchemeVersion
								Type[] allowedTypes = new Type[]{typeof(SH)};
	 							SetDataElement(ref m_CodingSchemeVersion, l_DataElement, allowedTypes);
								break;
								}
					case 0x104 : {
								 //CodeMeaning
								Type[] allowedTypes = new Type[]{typeof(LO)};
	 							SetDataElement(ref m_CodeMeaning, l_DataElement, allowedTypes);
								break;
								}
					case 0x10F : {
								 //ContextIdentifier
								Type[] allowedTypes = new Type[]{typeof(CS)};
	 							SetDataElement(ref m_ContextIdentifier, l_DataElement, allowedTypes);
								break;
								}
					case 0x105 : {
								 //MappingResource
								Type[] allowedTypes = new Type[]{typeof(CS)};
	 							SetDataElement(ref m_MappingResource, l_DataElement, allowedTypes);
								break;
								}
					case 0x106 : {
								 //ContextGroupVersion
								Type[] allowedTypes = new Type[]{typeof(DT)};
	 							SetDataElement(ref m_ContextGroupVersion, l_DataElement, allowedTypes);
								break;
								}
					case 0x10B : {
								 //ContextGroupExtensionFlag
								Type[] allowedTypes = new Type[]{typeof(CS)};
	 							SetDataElement(ref m_ContextGroupExtensionFlag, l_DataElement, allowedTypes);
								break;
								}
					case 0x107 : {
								 //ContextGroupLocalVersion
								Type[] allowedTypes = new Type[]{typeof(DT)};
	 							SetDataElement(ref m_ContextGroupLocalVersion, l_DataElement, allowedTypes);
								break;
								}
					case 0x10D : {
								 //ContextGroupExtensionCreatorUID
								Type[] allowedTypes = new Type[]{typeof(UI)};
	 							SetDataElement(ref m_ContextGroupExtensionCreatorUID, l_DataElement, allowedTypes);
								break;
								}
				}
			}
		}

		/// <summary>
		/// Read and gather all the elements
		/// </summary>
		public void Read(Sequence inputMsg)
		{
			// Groups other than 0x8 are passed over, so their elements are not kept in the Item
			// and are not written back by DoWrite.
			foreach(Group l_Group in inputMsg)
			{
				ushort gn = l_Group.GroupNumber;
				if (gn == 0x8) {ReadGroup0008(l_Group);}
			}
		}

		public void Validate()
		{
			// Runs ValidateCount on each of the ten elements in declaration order; what counts as
			// valid, and what happens when a count fails, is decided inside ValidateCount.
			m_CodeValue.ValidateCount() ;
			m_CodingSchemeDesignator.ValidateCount() ;
			m_CodingSchemeVersion.ValidateCount() ;
			m_CodeMeaning.ValidateCount() ;
			m_ContextIdentifier.ValidateCount() ;
			m_MappingResource.ValidateCount() ;
			m_ContextGroupVersion.ValidateCount() ;
			m_ContextGroupExtensionFlag.ValidateCount() ;
			m_ContextGroupLocalVersion.ValidateCount() ;
			m_ContextGroupExtensionCreatorUID.ValidateCount() ;
		}
    }

// Sequence ConceptNameCodeSequence
	public class Collection
	{
	/// <summary>
	/// Holds Items in insertion order; the indexer, Count, Validate, Write, Dump and the enumerator
	/// all walk this list.
	/// </summary>
	ArrayList m_Items = new ArrayList() ;
	/// <summary>
	/// Starts as Unspecified; the Mandatory property only stores and returns it, and Read, Write
	/// and Dump do not read it.
	/// </summary>
	private Mandatories m_Mandatory = Mandatories.Unspecified ;

/// <summary>
/// Enumerator for ConceptNameCodeSequence
/// </summary>
	public class Enumerator 
	{
		int nIndex;
		Collection m_Collection;
		public Enumerator(Collection collection) 
		{
			m_Collection = collection;
			// Starting at -1 means the first MoveNext moves to index 0. Reading Current before
			// that, or after MoveNext has returned false, reaches the indexer with an out-of-range
			// index and throws.
			nIndex = -1;
		}

		public bool MoveNext()
		{
			// The index is checked against Count on each step. For a two-item collection, MoveNext
			// returns true, true, false as the index goes 0, 1, 2.
			nIndex++;
			return(nIndex < m_Collection.Count);
		}

		public Item Current 
		{
			get 
			{
				// The Item comes through the collection's indexer, so its range check applies here
				// too.
				return(m_Collection[nIndex]);
			}
		}
	}
/// <summary>
/// Indexer for ConceptNameCodeSequence
/// </summary>
		public Item this[int index] 
	    {
		get
		    {
				// Valid indexes run from 0 to Count-1. For a collection of 3, index 3 or -1 throws
				// ArgumentOutOfRangeException with the index in the message.
				if (index < 0 || index >= m_Items.Count)
				{
				    string l_msg = string.Format("Sequence ConceptNameCodeSequence element #{0} does not exist" , index.ToString());
					throw new ArgumentOutOfRangeException("index", index, l_msg);
				}
				return (Item)m_Items[index];
		    }
		set
	            {
				// The setter replaces an existing slot only; it cannot grow the list, so new items
				// must go through Append.
				if (index < 0 || index >= m_Items.Count)
 				{
				    string l_msg = string.Format("Sequence ConceptNameCodeSequence element #{0} does not exist" , index.ToString());
					throw new ArgumentOutOfRangeException("index", index, l_msg);
				}
	            m_Items[index] = value;
		    }
	    }
/// <summary>
/// Mandatory element ConceptNameCodeSequence
/// </summary>
	public Mandatories Mandatory
	    {
		get
		    {
			return m_Mandatory ;
		    }
		set
		    {
			m_Mandatory = value ;
		    }
	    }
/// <summary>
/// Append / Add a ConceptNameCodeSequence Item
/// </summary>
	public Item Append()
	{
		// Creates an empty Item and adds it through the other overload, returning it so the caller
		// can fill it in place.
		Item l_Item = new Item();
		return Append(l_Item);
	}

/// <summary>
/// Append / Add a ConceptNameCodeSequence Item
/// </summary>
	public Item Append(Item value)
	{
		// The given Item is stored directly, not copied, so later changes made through the
		// caller's reference show up in the collection.
		m_Items.Add(value);
		return value;
	}
/// <summary>
/// Count of ConceptNameCodeSequence Items
/// </summary>
	public int Count 
	    {
		    get { return(m_Items.Count); }
	    }


		/// <summary>
		/// Dump method
		/// </summary>
		public string Dump(string margin)
		{
			string l_Return;
			try
			{
			StringBuilder sb = new StringBuilder() ;
			// The header line is followed by an "Item n" line for each item, numbered from 0, with
			// each item's own text indented by two more spaces.
			sb.Append(margin + "ConceptNameCodeSequence" + "\r\n");
			int i = 0;
			foreach (Item l_Item in m_Items) 
			{
				sb.Append(margin + "  " + "Item "+ i + "\r\n");
				i++;
				sb.Append(margin + "  " + l_Item.Dump(margin + "    "));
			}
			l_Return = sb.ToString();
			}
			catch (Exception l_Exception)
			{
				// The exception is logged only if the subsystem allows the Error level; the caller
				// gets the marker text instead of an exception in either case.
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error)) {LogMsg.Error(LogInfo.Subsystem, l_Exception);}
				l_Return = "*** Dump Error ***";
			}
			return l_Return ;
		}

	public void Validate()
	{
		    // The count is read once into j before the loop, and each item is reached through the
		    // range-checked indexer.
		    for (int j=m_Items.Count, i=0; i<j; i++) { this[i].Validate() ; } 
	}
		/// <summary>
		/// Read and gather all the elements
		/// </summary>
		public void Read(SQ inputSq)
		{
			// Each nested Sequence of the SQ becomes a new Item appended after any items already
			// held; Read does not clear the collection first, so reading twice keeps both sets.
			foreach(Sequence l_Sequence in inputSq)
			{
				Item l_Item = new Item();
				l_Item.Read(l_Sequence);
				m_Items.Add(l_Item);
			}
		}

		/// <summary>
		/// Write method
		/// </summary>
		public void Write(SQ outputSq)
		{
			// Items are written in list order, each one adding its own item to the same SQ.
			foreach (Item l_Item in m_Items)
			{
				l_Item.Write(outputSq);
			}
		}
		public void Write(Sequence outputMsg)
		{
			// A new SQ is built on each call and added with Replace. An empty collection still
			// produces an SQ with no items.
			SQ outputSq = new SQ(DicomTag.ConceptNameCodeSequence);
			Write(outputSq);
			outputMsg.Add(outputSq,Sequence.DupFlag.Replace);
		}

		/// <summary>
	    /// CopyTo (Clone)
	    /// </summary>
	    public Collection CopyTo(Collection to)
	    {
			foreach (Item l_Item in this.m_Items)
			{
				// Each Item is cloned with its own Copy and added after any items the target
				// already holds; the target is not cleared first.
				to.m_Items.Add(l_Item.Copy());
			}
			return to;
		}

		/// <summary>
	    /// Copy (Clone)
	    /// </summary>
	    public Collection Copy()
	    {
	        return CopyTo(new Collection());
	    }

	/// <summary>
	/// Clear the Collection
	/// </summary>
	public void Clear()
	{
		    // Removes all items; Mandatory keeps its current value.
		    m_Items.Clear();
	}

/// <summary>
/// GetEnumerator for the collection
/// </summary>
    public Enumerator GetEnumerator()
	{
		// Returning this custom Enumerator lets foreach work over the collection by way of its
		// MoveNext and Current members.
		return new Enumerator(this);
	}
	}
}
