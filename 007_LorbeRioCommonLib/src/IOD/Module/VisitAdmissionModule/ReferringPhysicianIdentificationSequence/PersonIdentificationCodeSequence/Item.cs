/*
 * Defines one item of a coded person-identification sequence and the collection that holds those
 * items. Each item owns ten data elements, created as optional in its constructor, with paired
 * setters and getters for every element. Writing passes each element through a send rule into a
 * new entry of an output sequence. Reading keeps only group 0x0008 elements and routes each to its
 * field by element number. The collection keeps items in order, builds its own SQ element when
 * written into a message, and reads one item per entry of an incoming SQ.
 */
using System;
using System.Collections;
using LorbeRio.Common.Lib.DataElement;
namespace LorbeRio.Common.Lib.IOD.Module.VisitAdmissionModule.ReferringPhysicianIdentificationSequence.PersonIdentificationCodeSequence
{
	/// <summary>
	/// Every element follows the same pattern: a private field, a read-only property exposing it, a
	/// Set_ method and two GetFirst_ readers, one with a default and one that throws when the
	/// element holds no values.
	/// </summary>
	public class Item : ItemBase
	{
		/// <summary>
		/// Assigned in Create during construction and replaced by CopyTo, so the accessors below
		/// can use it without a null check.
		/// </summary>
		private SH m_CodeValue;
		public SH    CodeValue{get{return m_CodeValue;}}
		/// <summary>
		/// The element is emptied before its count is set, so a set stores only the new value and
		/// drops any earlier ones. Index 0 can be written only after Count is 1. For example, after
		/// Set_CodeValue("A") the call GetFirst_CodeValue("d") returns "A", not "d".
		/// </summary>
		public void   Set_CodeValue(string value)
		{
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}
		/// <summary>
		/// Returns the caller's default when the element has no values and otherwise value 0. With
		/// Count 0, GetFirst_CodeValue("none") returns "none". Any values after the first are
		/// ignored.
		/// </summary>
		public string GetFirst_CodeValue(string defaultValue)
		{
			if (m_CodeValue.Count == 0) return defaultValue;
			return m_CodeValue[0];
		}
		/// <summary>
		/// Use this form only when the value must be present; on an empty element it throws
		/// ApplicationException instead of returning a fallback.
		/// </summary>
		public string GetFirst_CodeValue()
		{
			if (m_CodeValue.Count == 0) throw new ApplicationException("CodeValue is empty");
			return m_CodeValue[0];
		}
		private SH m_CodingSchemeDesignator;
		public SH    CodingSchemeDesignator{get{return m_CodingSchemeDesignator;}}
		public void   Set_CodingSchemeDesignator(string value)
		{
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}
		public string GetFirst_CodingSchemeDesignator(string defaultValue)
		{
			if (m_CodingSchemeDesignator.Count == 0) return defaultValue;
			return m_CodingSchemeDesignator[0];
		}
		public string GetFirst_CodingSchemeDesignator()
		{
			if (m_CodingSchemeDesignator.Count == 0) throw new ApplicationException("CodingSchemeDesignator is empty");
			return m_CodingSchemeDesignator[0];
		}
		private SH m_CodingSchemeVersion;
		public SH    CodingSchemeVersion{get{return m_CodingSchemeVersion;}}
		public void   Set_CodingSchemeVersion(string value)
		{
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}
		public string GetFirst_CodingSchemeVersion(string defaultValue)
		{
			if (m_CodingSchemeVersion.Count == 0) return defaultValue;
			return m_CodingSchemeVersion[0];
		}
		public string GetFirst_CodingSchemeVersion()
		{
			if (m_CodingSchemeVersion.Count == 0) throw new ApplicationException("CodingSchemeVersion is empty");
			return m_CodingSchemeVersion[0];
		}
		private LO m_CodeMeaning;
		public LO    CodeMeaning{get{return m_CodeMeaning;}}
		public void   Set_CodeMeaning(string value)
		{
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}
		public string GetFirst_CodeMeaning(string defaultValue)
		{
			if (m_CodeMeaning.Count == 0) return defaultValue;
			return m_CodeMeaning[0];
		}
		public string GetFirst_CodeMeaning()
		{
			if (m_CodeMeaning.Count == 0) throw new ApplicationException("CodeMeaning is empty");
			return m_CodeMeaning[0];
		}
		private CS m_ContextIdentifier;
		public CS    ContextIdentifier{get{return m_ContextIdentifier;}}
		public void   Set_ContextIdentifier(string value)
		{
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}
		public string GetFirst_ContextIdentifier(string defaultValue)
		{
			if (m_ContextIdentifier.Count == 0) return defaultValue;
			return m_ContextIdentifier[0];
		}
		public string GetFirst_ContextIdentifier()
		{
			if (m_ContextIdentifier.Count == 0) throw new ApplicationException("ContextIdentifier is empty");
			return m_ContextIdentifier[0];
		}
		private CS m_MappingResource;
		public CS    MappingResource{get{return m_MappingResource;}}
		public void   Set_MappingResource(string value)
		{
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}
		public string GetFirst_MappingResource(string defaultValue)
		{
			if (m_MappingResource.Count == 0) return defaultValue;
			return m_MappingResource[0];
		}
		public string GetFirst_MappingResource()
		{
			if (m_MappingResource.Count == 0) throw new ApplicationException("MappingResource is empty");
			return m_MappingResource[0];
		}
		/// <summary>
		/// The two DT elements take and return DicomDateTime rather than string, so their setters
		/// and getters differ in type from the SH, LO, CS and UI accessors.
		/// </summary>
		private DT m_ContextGroupVersion;
		public DT    ContextGroupVersion{get{return m_ContextGroupVersion;}}
		public void   Set_ContextGroupVersion(DicomDateTime value)
		{
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
		{
			if (m_ContextGroupVersion.Count == 0) return defaultValue;
			return m_ContextGroupVersion[0];
		}
		public DicomDateTime GetFirst_ContextGroupVersion()
		{
			if (m_ContextGroupVersion.Count == 0) throw new ApplicationException("ContextGroupVersion is empty");
			return m_ContextGroupVersion[0];
		}
		private CS m_ContextGroupExtensionFlag;
		public CS    ContextGroupExtensionFlag{get{return m_ContextGroupExtensionFlag;}}
		public void   Set_ContextGroupExtensionFlag(string value)
		{
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
		{
			if (m_ContextGroupExtensionFlag.Count == 0) return defaultValue;
			return m_ContextGroupExtensionFlag[0];
		}
		public string GetFirst_ContextGroupExtensionFlag()
		{
			if (m_ContextGroupExtensionFlag.Count == 0) throw new ApplicationException("ContextGroupExtensionFlag is empty");
			return m_ContextGroupExtensionFlag[0];
		}
		private DT m_ContextGroupLocalVersion;
		public DT    ContextGroupLocalVersion{get{return m_ContextGroupLocalVersion;}}
		public void   Set_ContextGroupLocalVersion(DicomDateTime value)
		{
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}
		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
		{
			if (m_ContextGroupLocalVersion.Count == 0) return defaultValue;
			return m_ContextGroupLocalVersion[0];
		}
		public DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if (m_ContextGroupLocalVersion.Count == 0) throw new ApplicationException("ContextGroupLocalVersion is empty");
			return m_ContextGroupLocalVersion[0];
		}
		private UI m_ContextGroupExtensionCreatorUID;
		public UI    ContextGroupExtensionCreatorUID{get{return m_ContextGroupExtensionCreatorUID;}}
		public void   Set_ContextGroupExtensionCreatorUID(string value)
		{
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0) return defaultValue;
			return m_ContextGroupExtensionCreatorUID[0];
		}
		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0) throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");
			return m_ContextGroupExtensionCreatorUID[0];
		}
		/// <summary>
		/// Create must run before any accessor is used, because every field starts out null until
		/// it is built there.
		/// </summary>
		public Item()
		{
			Create();
		}
		void Create()
		{
	
			// Each element is built with its fixed tag and marked Optional, so DoWrite sends it
			// only once it holds at least one value.
			m_CodeValue = new SH(new DicomTag(0x0008,0x0100));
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
		/// The new entry is added to the SQ first, and DoWrite then fills that entry with this
		/// item's elements.
		/// </summary>
		public void Write(SQ outputSq)
		{
			Sequence seq = outputSq.AddItem();
			DoWrite(seq);
		}
		public string Dump(string margin)
		{
			return "Unimplemented";
		}
	   	/// <summary>
	   	/// Each field of the target is replaced by a copy of this item's element, so later changes
	   	/// to either item do not reach the other through shared element objects. The casts match
	   	/// the declared field types. The target is returned so the call can be chained.
	   	/// </summary>
	   	public Item CopyTo(Item to)
		{
			to.m_CodeValue = (SH) this.m_CodeValue.Copy();
			to.m_CodingSchemeDesignator = (SH) this.m_CodingSchemeDesignator.Copy();
			to.m_CodingSchemeVersion = (SH) this.m_CodingSchemeVersion.Copy();
			to.m_CodeMeaning = (LO) this.m_CodeMeaning.Copy();
			to.m_ContextIdentifier = (CS) this.m_ContextIdentifier.Copy();
			to.m_MappingResource = (CS) this.m_MappingResource.Copy();
			to.m_ContextGroupVersion = (DT) this.m_ContextGroupVersion.Copy();
			to.m_ContextGroupExtensionFlag = (CS) this.m_ContextGroupExtensionFlag.Copy();
			to.m_ContextGroupLocalVersion = (DT) this.m_ContextGroupLocalVersion.Copy();
			to.m_ContextGroupExtensionCreatorUID = (UI) this.m_ContextGroupExtensionCreatorUID.Copy();
			return to;
		}
		/// <summary>
		/// Returns object rather than Item, which lets Collection.CopyTo add the result straight
		/// into its untyped list.
		/// </summary>
		public object Copy()
		{
			return CopyTo(new Item());
		}
		/// <summary>
		/// Each element passes the same two checks. DontSend skips it entirely. ReqEmpty writes it
		/// even with no values. Any other setting writes it only when Count is above 0. So an
		/// Optional CodeValue with Count 0 is left out, and the same element after
		/// Set_CodeValue("A") is written. Elements are added with the Replace duplicate flag.
		/// </summary>
		public void DoWrite(Sequence outputMsg)
		{
			if ( m_CodeValue.Mandatory != Mandatories.DontSend )
			{
				if ( m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0 )
				{
					outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
				}
			}
			if ( m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend )
			{
				if ( m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0 )
				{
					outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
				}
			}
			if ( m_CodingSchemeVersion.Mandatory != Mandatories.DontSend )
			{
				if ( m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0 )
				{
					outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
				}
			}
			if ( m_CodeMeaning.Mandatory != Mandatories.DontSend )
			{
				if ( m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0 )
				{
					outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
				}
			}
			if ( m_ContextIdentifier.Mandatory != Mandatories.DontSend )
			{
				if ( m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0 )
				{
					outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
				}
			}
			if ( m_MappingResource.Mandatory != Mandatories.DontSend )
			{
				if ( m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0 )
				{
					outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
				}
			}
			if ( m_ContextGroupVersion.Mandatory != Mandatories.DontSend )
			{
				if ( m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0 )
				{
					outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
				}
			}
			if ( m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend )
			{
				if ( m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0 )
				{
					outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
				}
			}
			if ( m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend )
			{
				if ( m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0 )
				{
					outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
				}
			}
			if ( m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend )
			{
				if ( m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0 )
				{
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
				}
			}
		}
		/// <summary>
		/// Elements are matched by element number only, because Read passes in just the 0x0008
		/// group. Element numbers with no case are skipped. Each case passes SetDataElement a
		/// one-entry array, so only one element class is accepted for each field.
		/// </summary>
		void ReadGroup0008(DataElement.Group group)
		{
			foreach ( DataElement.DataElementBase de in group)
			{
				switch ( de.Tag.Element )
				{
					case 0x100:
	                    var acceptableType100 = new [] { typeof(SH)  } ;
        				SetDataElement(ref m_CodeValue, de, acceptableType100);
						break;
					case 0x102:
	                    var acceptableType102 = new [] { typeof(SH)  } ;
        				SetDataElement(ref m_CodingSchemeDesignator, de, acceptableType102);
						break;
					case 0x103:
	                    var acceptableType103 = new [] { typeof(SH)  } ;
        				SetDataElement(ref m_CodingSchemeVersion, de, acceptableType103);
						break;
					case 0x104:
	                    var acceptableType104 = new [] { typeof(LO)  } ;
        				SetDataElement(ref m_CodeMeaning, de, acceptableType104);
						break;
					case 0x10F:
	                    var acceptableType10F = new [] { typeof(CS)  } ;
        				SetDataElement(ref m_ContextIdentifier, de, acceptableType10F);
						break;
					case 0x105:
	                    var acceptableType105 = new [] { typeof(CS)  } ;
        				SetDataElement(ref m_MappingResource, de, acceptableType105);
						break;
					case 0x106:
	                    var acceptableType106 = new [] { typeof(DT)  } ;
        				SetDataElement(ref m_ContextGroupVersion, de, acceptableType106);
						break;
					case 0x10B:
	                    var acceptableType10B = new [] { typeof(CS)  } ;
        				SetDataElement(ref m_ContextGroupExtensionFlag, de, acceptableType10B);
						break;
					case 0x107:
	                    var acceptableType107 = new [] { typeof(DT)  } ;
        				SetDataElement(ref m_ContextGroupLocalVersion, de, acceptableType107);
						break;
					case 0x10D:
	                    var acceptableType10D = new [] { typeof(UI)  } ;
        				SetDataElement(ref m_ContextGroupExtensionCreatorUID, de, acceptableType10D);
						break;
				}
			}
		}
		/// <summary>
		/// Groups other than 0x0008 are ignored, so data under any other group number in the item
		/// is not kept.
		/// </summary>
		public void Read(Sequence inputMsg)
		{
			foreach (Group group in inputMsg)
			{
				switch ( group.GroupNumber )
				{
					case 0x0008:
						ReadGroup0008(group);
						break;
				}
			}
		}
		/// <summary>
		/// ValidateCount is called on all ten elements in declaration order. Any exception it
		/// raises stops the checks that would follow.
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
	/// An ordered set of Person Identification Code Macro Attributes conveying the coded value(s) of the person identification information
	/// </summary>
	public class Collection
	{
		/// <summary>
		/// Holds Item objects in an untyped ArrayList. The indexer and the enumerator cast them
		/// back to Item.
		/// </summary>
		private ArrayList m_Items = new ArrayList();
		/// <summary>
		/// Starts as Unspecified and changes only through the Mandatory property.
		/// </summary>
		private Mandatories m_Mandatory = Mandatories.Unspecified;
		/// <summary>
		/// Both get and set check the index against the current count, so the setter can replace an
		/// existing item but cannot add one; use Append to grow the list. With two items, index 2
		/// throws ArgumentOutOfRangeException carrying the bad index.
		/// </summary>
		public Item this[int index]
		{
			get { 
				if (index < 0 || index >= m_Items.Count)
				{
					string msg = string.Format("Sequence PersonIdentificationCodeSequence element #{0} does not exist",index.ToString());
					throw new ArgumentOutOfRangeException("index",index,msg);
				}
				return (Item) m_Items[index]; 
			}
			set { 
				if (index < 0 || index >= m_Items.Count)
				{
					string msg = string.Format("Sequence PersonIdentificationCodeSequence element #{0} does not exist",index.ToString());
					throw new ArgumentOutOfRangeException("index",index,msg);
				}
				m_Items[index] = value; 
			}
		}
		/// <summary>
		/// Exists in sequence
		/// </summary>
		public Mandatories  Mandatory
		{
			get {
				return m_Mandatory;
			}
			set
			{
				m_Mandatory=value;
			}
		}
		/// <summary>
		/// The parameterless overload creates a fresh Item and returns it so the caller can fill it
		/// in place after it has been added.
		/// </summary>
		public Item Append() { Item item = new Item(); return Append(item); }
		public Item Append(Item value){ m_Items.Add(value); return value; }
		public int Count { get { return m_Items.Count; } }
		/// <summary>
		/// Writes a header line, then for each item an "Item n" line numbered from 0 and the item's
		/// own dump, indented two spaces further. Any exception is logged when error-level logging
		/// is enabled for the subsystem, and a fixed error marker is returned in place of a partial
		/// dump.
		/// </summary>
		public string Dump(string margin)
		{
			try
			{
				var tmp = new System.Text.StringBuilder();
				tmp.Append(margin + "PersonIdentificationCodeSequence\r\n");
				int nIndex = 0;
				foreach (Item item in m_Items)
				{
					tmp.Append(margin + "  Item " + nIndex.ToString() + "\r\n");
					nIndex++;
					tmp.Append(margin + "  " + item.Dump(margin + "    "));
				}
				return tmp.ToString();
			}
			catch (Exception e)
			{
				if ( LogInfo.Subsystem.CheckLevel(Logger.LogLevel.Error) ) Logger.LogMsg.Error(LogInfo.Subsystem,e);
				return "*** Dump Error ***";
			}
		}
		/// <summary>
		/// Uses the bounds-checked indexer, so each item is validated in list order.
		/// </summary>
		public void Validate()
		{
			int nCount = m_Items.Count;
			for ( int i = 0; i < nCount; i++ )
			{
				this[i].Validate();
			}
		}
		/// <summary>
		/// Items are appended to the existing list without clearing it first. Reading into a
		/// collection that already holds two items, from an SQ with three entries, leaves five
		/// items. Call Clear first to replace the contents.
		/// </summary>
		public void Read(SQ inputSq)
		{
			foreach (Sequence seq in inputSq)
			{
				Item item = new Item();
				item.Read(seq);
				m_Items.Add(item);
			}
		}
		/// <summary>
		/// Each item adds its own entry to the SQ, so the output keeps the collection's item order.
		/// </summary>
		public void Write(SQ outputSq)
		{
			foreach (Item item in m_Items)
			{
				item.Write(outputSq);
			}
		}
		/// <summary>
		/// Builds a new SQ element with its fixed tag, fills it with all items and then adds it to
		/// the message with the Replace flag. An empty collection still adds an SQ, just one with
		/// no items.
		/// </summary>
		public void Write(Sequence outputMsg)
		{
			SQ sq = new SQ(new DicomTag(0x0040,0x1101));
			Write(sq);
			outputMsg.Add(sq, Sequence.DupFlag.Replace);
		}
		/// <summary>
		/// Appends deep copies to the target's existing items without clearing them, so copying
		/// into a collection that is not empty merges the two lists.
		/// </summary>
		public Collection CopyTo(Collection to)
		{
			foreach (Item item in m_Items)
			{
				to.m_Items.Add(item.Copy());
			}
			return to;
		}
		public Collection Copy()
		{
			return CopyTo(new Collection());
		}
		public void Clear()
		{
			m_Items.Clear();
		}
	
		/// <summary>
		/// Provides GetEnumerator, MoveNext and Current, which is enough for foreach over a
		/// Collection to yield typed Item values without a cast.
		/// </summary>
		public class Enumerator
		{
			private int nIndex;
			private Collection m_Collection;
			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				// Starts before the first item, so the first MoveNext moves to index 0.
				nIndex = -1;
			}
			public bool MoveNext()
			{
				nIndex ++;
				// Count is read on each call, so items appended during enumeration are also
				// visited. With an empty collection the first call returns false.
				return nIndex < m_Collection.Count;
			}
			public Item Current
			{
				// Goes through the checked indexer, so reading Current before the first MoveNext,
				// or after MoveNext has returned false, throws ArgumentOutOfRangeException.
				get { return m_Collection[nIndex]; }
			}
		}
	
		public Collection.Enumerator GetEnumerator()
		{
			return new Collection.Enumerator(this);
		}
	}
}
