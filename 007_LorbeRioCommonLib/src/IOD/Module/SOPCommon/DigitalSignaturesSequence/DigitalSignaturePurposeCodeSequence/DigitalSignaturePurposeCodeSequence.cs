/*
 * Holds one sequence item made of ten typed data elements and moves it between its in-memory form
 * and Sequence and SQ objects. Create gives each element a fixed tag and Optional status. The Set_
 * and GetFirst_ helpers wrap the single-value case. Read fills fields from group 0x0008 of an
 * input Sequence, and DoWrite emits the fields that hold values or are marked ReqEmpty. The
 * Collection class keeps an ordered list of Items. It reads every item of an SQ into a new Item,
 * and writes the list back as items of one SQ that it adds to a message. Copy builds a fresh Item
 * and fills it through CopyTo.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.SOPCommon.DigitalSignaturesSequence.DigitalSignaturePurposeCodeSequence
{

	/// <summary>
	/// Each field is one data element created with its tag in Create, and the Set_/GetFirst_
	/// helpers for every field follow the same pattern shown for CodeValue.
	/// </summary>
	public class Item : ItemBase
	{

		/// <summary>
		/// These are element objects rather than raw values: each keeps its own value list, Count
		/// and Mandatory flag, which DoWrite, Read and Validate consult.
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


		/// <summary>
		/// CodeValue
		/// </summary>
		public SH CodeValue
		{
			get { return m_CodeValue; }
		}
		/// <summary>
		/// Empties the element and sets Count to 1 before assigning, so index 0 exists when it is
		/// written and the element ends with one value; for example, after Set_CodeValue("A") Count
		/// is 1 whatever it was before.
		/// </summary>
		public void Set_CodeValue(string value)
		{
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;

		}// end Set...
		/// <summary>
		/// Returns defaultValue instead of throwing when the element holds no values; only index 0
		/// is read, so any later values are ignored.
		/// </summary>
		public string GetFirst_CodeValue(string defaultValue)
		{
			if (m_CodeValue.Count == 0)
				return defaultValue;

			return m_CodeValue[0];

		}// end GetFirst...
		/// <summary>
		/// Strict variant: an empty element raises ApplicationException naming the element, so a
		/// caller that needs the value does not have to check Count itself.
		/// </summary>
		public string GetFirst_CodeValue()
		{
			if (m_CodeValue.Count == 0)
				throw new ApplicationException("CodeValue is empty");

			return m_CodeValue[0];
		}// end GetFirst...

		/// <summary>
		/// CodingSchemeDesignator
		/// </summary>
		public SH CodingSchemeDesignator
		{
			get { return m_CodingSchemeDesignator; }
		}
		public void Set_CodingSchemeDesignator(string value)
		{
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;

		}// end Set...
		public string GetFirst_CodingSchemeDesignator(string defaultValue)
		{
			if (m_CodingSchemeDesignator.Count == 0)
				return defaultValue;

			return m_CodingSchemeDesignator[0];

		}// end GetFirst...
		public string GetFirst_CodingSchemeDesignator()
		{
			if (m_CodingSchemeDesignator.Count == 0)
				throw new ApplicationException("CodingSchemeDesignator is empty");

			return m_CodingSchemeDesignator[0];
		}// end GetFirst...

		/// <summary>
		/// CodingSchemeVersion
		/// </summary>
		public SH CodingSchemeVersion
		{
			get { return m_CodingSchemeVersion; }
		}
		public void Set_CodingSchemeVersion(string value)
		{
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;

		}// end Set...
		public string GetFirst_CodingSchemeVersion(string defaultValue)
		{
			if (m_CodingSchemeVersion.Count == 0)
				return defaultValue;

			return m_CodingSchemeVersion[0];

		}// end GetFirst...
		public string GetFirst_CodingSchemeVersion()
		{
			if (m_CodingSchemeVersion.Count == 0)
				throw new ApplicationException("CodingSchemeVersion is empty");

			return m_CodingSchemeVersion[0];
		}// end GetFirst...

		/// <summary>
		/// CodeMeaning
		/// </summary>
		public LO CodeMeaning
		{
			get { return m_CodeMeaning; }
		}
		public void Set_CodeMeaning(string value)
		{
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;

		}// end Set...
		public string GetFirst_CodeMeaning(string defaultValue)
		{
			if (m_CodeMeaning.Count == 0)
				return defaultValue;

			return m_CodeMeaning[0];

		}// end GetFirst...
		public string GetFirst_CodeMeaning()
		{
			if (m_CodeMeaning.Count == 0)
				throw new ApplicationException("CodeMeaning is empty");

			return m_CodeMeaning[0];
		}// end GetFirst...

		/// <summary>
		/// ContextIdentifier
		/// </summary>
		public CS ContextIdentifier
		{
			get { return m_ContextIdentifier; }
		}
		public void Set_ContextIdentifier(string value)
		{
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;

		}// end Set...
		public string GetFirst_ContextIdentifier(string defaultValue)
		{
			if (m_ContextIdentifier.Count == 0)
				return defaultValue;

			return m_ContextIdentifier[0];

		}// end GetFirst...
		public string GetFirst_ContextIdentifier()
		{
			if (m_ContextIdentifier.Count == 0)
				throw new ApplicationException("ContextIdentifier is empty");

			return m_ContextIdentifier[0];
		}// end GetFirst...

		/// <summary>
		/// MappingResource
		/// </summary>
		public CS MappingResource
		{
			get { return m_MappingResource; }
		}
		public void Set_MappingResource(string value)
		{
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;

		}// end Set...
		public string GetFirst_MappingResource(string defaultValue)
		{
			if (m_MappingResource.Count == 0)
				return defaultValue;

			return m_MappingResource[0];

		}// end GetFirst...
		public string GetFirst_MappingResource()
		{
			if (m_MappingResource.Count == 0)
				throw new ApplicationException("MappingResource is empty");

			return m_MappingResource[0];
		}// end GetFirst...

		/// <summary>
		/// ContextGroupVersion
		/// </summary>
		public DT ContextGroupVersion
		{
			get { return m_ContextGroupVersion; }
		}
		/// <summary>
		/// Same replace-with-one-value pattern as Set_CodeValue, but the slot holds a DicomDateTime
		/// rather than a string because the element is a DT.
		/// </summary>
		public void Set_ContextGroupVersion(DicomDateTime value)
		{
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;

		}// end Set...
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
		{
			if (m_ContextGroupVersion.Count == 0)
				return defaultValue;

			return m_ContextGroupVersion[0];

		}// end GetFirst...
		public DicomDateTime GetFirst_ContextGroupVersion()
		{
			if (m_ContextGroupVersion.Count == 0)
				throw new ApplicationException("ContextGroupVersion is empty");

			return m_ContextGroupVersion[0];
		}// end GetFirst...

		/// <summary>
		/// ContextGroupExtensionFlag
		/// </summary>
		public CS ContextGroupExtensionFlag
		{
			get { return m_ContextGroupExtensionFlag; }
		}
		public void Set_ContextGroupExtensionFlag(string value)
		{
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;

		}// end Set...
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
		{
			if (m_ContextGroupExtensionFlag.Count == 0)
				return defaultValue;

			return m_ContextGroupExtensionFlag[0];

		}// end GetFirst...
		public string GetFirst_ContextGroupExtensionFlag()
		{
			if (m_ContextGroupExtensionFlag.Count == 0)
				throw new ApplicationException("ContextGroupExtensionFlag is empty");

			return m_ContextGroupExtensionFlag[0];
		}// end GetFirst...

		/// <summary>
		/// ContextGroupLocalVersion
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

		}// end Set...
		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
		{
			if (m_ContextGroupLocalVersion.Count == 0)
				return defaultValue;

			return m_ContextGroupLocalVersion[0];

		}// end GetFirst...
		public DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if (m_ContextGroupLocalVersion.Count == 0)
				throw new ApplicationException("ContextGroupLocalVersion is empty");

			return m_ContextGroupLocalVersion[0];
		}// end GetFirst...

		/// <summary>
		/// ContextGroupExtensionCreatorUID
		/// </summary>
		public UI ContextGroupExtensionCreatorUID
		{
			get { return m_ContextGroupExtensionCreatorUID; }
		}
		public void Set_ContextGroupExtensionCreatorUID(string value)
		{
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;

		}// end Set...
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
				return defaultValue;

			return m_ContextGroupExtensionCreatorUID[0];

		}// end GetFirst...
		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
				throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");

			return m_ContextGroupExtensionCreatorUID[0];
		}// end GetFirst...

		/// <summary>
		/// Creating the elements here ensures every field exists before any getter, Set_, Read or
		/// DoWrite touches it.
		/// </summary>
		public Item()
		{
			Create();
		}// end constructor
		/// <summary>
		/// Each element gets a fixed tag whose high half 0x0008 is the group that Read dispatches
		/// on and whose low half matches a case in ReadGroup0008; for example, 0x00080100 pairs
		/// with case 0x0100. All ten start as Optional, so by default DoWrite sends only those that
		/// hold values.
		/// </summary>
		private void Create()
		{
			m_CodeValue =
				new SH(0x00080100);
			m_CodeValue.Mandatory = Mandatories.Optional;
			m_CodingSchemeDesignator =
				new SH(0x00080102);
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
			m_CodingSchemeVersion =
				new SH(0x00080103);
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
			m_CodeMeaning =
				new LO(0x00080104);
			m_CodeMeaning.Mandatory = Mandatories.Optional;
			m_ContextIdentifier =
				new CS(0x0008010F);
			m_ContextIdentifier.Mandatory = Mandatories.Optional;
			m_MappingResource =
				new CS(0x00080105);
			m_MappingResource.Mandatory = Mandatories.Optional;
			m_ContextGroupVersion =
				new DT(0x00080106);
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionFlag =
				new CS(0x0008010B);
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
			m_ContextGroupLocalVersion =
				new DT(0x00080107);
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionCreatorUID =
				new UI(0x0008010D);
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
		}// end Create

		/// <summary>
		/// Appends a new empty item to outputSq and fills it through DoWrite, so each call adds one
		/// more item rather than overwriting an earlier one.
		/// </summary>
		public void Write(SQ outputSq)
		{
			Sequence seq = outputSq.AddItem();
			DoWrite(seq);
		}// end Write()

		public string Dump(string margin)
		{
			return "Unimplemented";
		}// end Dump

		/// <summary>
		/// Replaces every element of the target with the result of this item's element Copy() and
		/// drops the target's old elements. Returns the target so Copy can hand it straight back.
		/// </summary>
		public Item CopyTo(Item to)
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

			return to;
		}// end CopyTo
		/// <summary>
		/// The fresh Item's Create defaults are overwritten element by element by CopyTo; the
		/// result is typed object, so callers must cast it.
		/// </summary>
		public new object Copy()
		{
			return CopyTo(new Item());
		}// end Copy

		/// <summary>
		/// Each element passes two gates: DontSend suppresses it outright, and otherwise it is
		/// added only when it holds values or is marked ReqEmpty. For example, an Optional element
		/// with Count 0 is skipped, while a ReqEmpty element with Count 0 is still added, empty.
		/// Every Add uses DupFlag.Replace.
		/// </summary>
		public void DoWrite(Sequence outputMsg)
		{

			if (m_CodeValue.Mandatory != Mandatories.DontSend)
			{
				if (m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0)
				{
					outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
				}
			}

			if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
			{
				if (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0)
				{
					outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
				}
			}

			if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
			{
				if (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0)
				{
					outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
				}
			}

			if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
			{
				if (m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0)
				{
					outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
				}
			}

			if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0)
				{
					outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
				}
			}

			if (m_MappingResource.Mandatory != Mandatories.DontSend)
			{
				if (m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0)
				{
					outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
				}
			}

			if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0)
				{
					outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
				}
			}

			if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0)
				{
					outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
				}
			}

			if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0)
				{
					outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
				}
			}

			if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
			{
				if (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0)
				{
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
				}
			}

		}// end DoWrite()

		/// <summary>
		/// Dispatches on the element number of each data element in the group and ignores numbers
		/// with no case. Each case passes the field by ref, together with its single accepted type,
		/// to the inherited SetDataElement, which can therefore replace the field itself.
		/// </summary>
		private void ReadGroup0008(LorbeRio.Common.Lib.DataElement.Group group)
		{
			Type[] acceptedVrs;

			foreach (DataElementBase de in group)
			{
				ushort element = de.Tag.Element;
				switch (element)
				{
					case 0x0100:
						acceptedVrs = new Type[] { typeof(SH) };
						SetDataElement(ref m_CodeValue, de, acceptedVrs);
						break;
					case 0x0102:
						acceptedVrs = new Type[] { typeof(SH) };
						SetDataElement(ref m_CodingSchemeDesignator, de, acceptedVrs);
						break;
					case 0x0103:
						acceptedVrs = new Type[] { typeof(SH) };
						SetDataElement(ref m_CodingSchemeVersion, de, acceptedVrs);
						break;
					case 0x0104:
						acceptedVrs = new Type[] { typeof(LO) };
						SetDataElement(ref m_CodeMeaning, de, acceptedVrs);
						break;
					case 0x010F:
						acceptedVrs = new Type[] { typeof(CS) };
						SetDataElement(ref m_ContextIdentifier, de, acceptedVrs);
						break;
					case 0x0105:
						acceptedVrs = new Type[] { typeof(CS) };
						SetDataElement(ref m_MappingResource, de, acceptedVrs);
						break;
					case 0x0106:
						acceptedVrs = new Type[] { typeof(DT) };
						SetDataElement(ref m_ContextGroupVersion, de, acceptedVrs);
						break;
					case 0x010B:
						acceptedVrs = new Type[] { typeof(CS) };
						SetDataElement(ref m_ContextGroupExtensionFlag, de, acceptedVrs);
						break;
					case 0x0107:
						acceptedVrs = new Type[] { typeof(DT) };
						SetDataElement(ref m_ContextGroupLocalVersion, de, acceptedVrs);
						break;
					case 0x010D:
						acceptedVrs = new Type[] { typeof(UI) };
						SetDataElement(ref m_ContextGroupExtensionCreatorUID, de, acceptedVrs);
						break;
				}// end element switch
			}// end foreach DataElement in group
		}// end ReadGroup0008()
		/// <summary>
		/// Only group 0x0008 is read, and data elements in every other group are skipped without
		/// error. Fields with no matching element in the input keep their current values.
		/// </summary>
		public void Read(Sequence inputMsg)
		{

			ushort group;
			foreach (Group grp in inputMsg)
			{
				group = grp.GroupNumber;
				switch (group)
				{
					case 0x0008:
						ReadGroup0008(grp);
						break;
				}// end group switch
			}// end foreach group
		}// end Read()
		/// <summary>
		/// Runs ValidateCount on each of the ten elements in declaration order; what counts as
		/// valid, and how a failure is reported, is left to each element.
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
		}// end Validate()
	}// end Item class
}// end DigitalSignaturePurposeCodeSequence namespace

namespace LorbeRio.Common.Lib.IOD.Module.SOPCommon.DigitalSignaturesSequence.DigitalSignaturePurposeCodeSequence
{
	/// <summary>
	/// Ordered list of Items: Read and Append add to the end, Write emits items in list order, and
	/// the indexer and Enumerator give bounds-checked access.
	/// </summary>
	public class Collection
	{
		/// <summary>
		/// Both accessors reject indexes outside 0..Count-1 with ArgumentOutOfRangeException; for
		/// example, index 2 on a two-item list throws. The setter cannot grow the list, so use
		/// Append for that.
		/// </summary>
		public Item this[int index]
		{
			get
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string msg = string.Format(
						"Sequence DigitalSignaturePurposeCodeSequence element #{0} does not exist",
						index.ToString()
						);
					throw new ArgumentOutOfRangeException("index", index, msg);
				}// end if index is out of range
				return (Item)m_Items[index];
			}// end get
			set
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string msg = string.Format(
						"Sequence DigitalSignaturePurposeCodeSequence element #{0} does not exist",
						index.ToString()
						);
					throw new ArgumentOutOfRangeException("index", index, msg);
				}// end if index is out of range
				m_Items[index] = value;
			}// end set
		}// end indexer

		/// <summary>
		/// An untyped ArrayList, so the indexer casts each entry back to Item when reading.
		/// </summary>
		private System.Collections.ArrayList m_Items =
			new System.Collections.ArrayList();

		private Mandatories m_Mandatory = Mandatories.Unspecified;

		public Mandatories Mandatory
		{
			set { m_Mandatory = value; }
			get { return m_Mandatory; }
		}

		/// <summary>
		/// Creates a default Item, appends it and returns it, so the caller can fill it in place.
		/// </summary>
		public Item Append()
		{
			Item newItem = new Item();
			return Append(newItem);
		}
	
		/// <summary>
		/// Stores the given reference itself, not a copy, so later changes made through value show
		/// up in the list.
		/// </summary>
		public Item Append(Item value)
		{
			m_Items.Add(value);
			return value;
		}

		public int Count { get { return m_Items.Count; } }

		/// <summary>
		/// Writes a heading line, then for each item a numbered line starting at Item 0, followed
		/// by that item's own dump indented four more spaces. Any exception is logged when error
		/// logging is enabled and is replaced by a fixed marker string.
		/// </summary>
		public string Dump(string margin)
		{
			try
			{
				System.Text.StringBuilder buf = new System.Text.StringBuilder();
				buf.Append(margin + "DigitalSignaturePurposeCodeSequence\r\n");
				int itemNumber = 0;
				foreach (Item item in m_Items)
				{
					buf.Append(margin + "  Item " + itemNumber.ToString() + "\r\n");
					++itemNumber;
					buf.Append(margin + "  " + item.Dump(margin + "    "));
				}
				return buf.ToString();
			}// end try
			catch (Exception e)
			{
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
					LogMsg.Error(LogInfo.Subsystem, e);

				return "*** Dump Error ***";
			}// end catch
		}// end Dump

		/// <summary>
		/// Validates items in index order through the bounds-checked indexer; the count is taken
		/// once before the loop.
		/// </summary>
		public void Validate()
		{
			int count = m_Items.Count;
			for (int i = 0; i < count; ++i)
				this[i].Validate();
		}

		/// <summary>
		/// Turns each item of inputSq into a new Item and appends it. Existing items are kept, so
		/// reading into a non-empty collection adds to it; call Clear first for a fresh load.
		/// </summary>
		public void Read(SQ inputSq)
		{
			foreach (Sequence item in inputSq)
			{
				Item newItem = new Item();
				newItem.Read(item);
				m_Items.Add(newItem);
			}
		}

		/// <summary>
		/// Adds one SQ item for each stored Item, in list order.
		/// </summary>
		public void Write(SQ outputSq)
		{
			foreach (Item item in m_Items)
				item.Write(outputSq);
		}

		/// <summary>
		/// Wraps all items in a new SQ with a fixed tag and adds it to outputMsg with
		/// DupFlag.Replace.
		/// </summary>
		public void Write(Sequence outputMsg)
		{
			SQ outputSq = new SQ(0x04000401);
			Write(outputSq);
			outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
		}// end Write

		/// <summary>
		/// Appends a copy of each item to the target without clearing it, so a target that already
		/// holds two items ends with two plus this Count.
		/// </summary>
		public Collection CopyTo(Collection to)
		{
			foreach (Item item in m_Items)
				to.m_Items.Add(item.Copy());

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
		/// Returning this Enumerator lets foreach run over the collection through its MoveNext and
		/// Current members.
		/// </summary>
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}
		public class Enumerator
		{
			private int nIndex;
			private Collection m_Collection;
			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				nIndex = -1;
			}
			/// <summary>
			/// Starts from -1, so the first call moves to index 0. Returns false once the index
			/// reaches Count; on a two-item list, that happens on the third call.
			/// </summary>
			public bool MoveNext()
			{
				nIndex++;
				return (nIndex < m_Collection.Count);
			}
			/// <summary>
			/// Reads through the indexer, so using Current before the first MoveNext, or after
			/// MoveNext returns false, throws ArgumentOutOfRangeException.
			/// </summary>
			public Item Current { get { return m_Collection[nIndex]; } }

		}// end Enumerator class
	}// end Collection class

}// end DigitalSignaturePurposeCodeSequence namespace
