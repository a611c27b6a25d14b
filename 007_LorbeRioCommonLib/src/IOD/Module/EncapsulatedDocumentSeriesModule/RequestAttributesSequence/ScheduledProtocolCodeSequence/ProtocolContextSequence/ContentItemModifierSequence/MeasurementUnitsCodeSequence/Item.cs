/*
 * Holds one sequence item made of ten string- and date-time-valued DICOM data elements, and a
 * Collection that keeps a list of such items. Each element lives in a private field that the
 * constructor creates with its tag and an Optional flag. Typed accessors on each field either
 * replace all its values with one value or read back its first value. To read, Collection.Read
 * builds one Item per nested Sequence, and Item.Read fills fields from group 0x0008 by element
 * number. To write, Collection.Write builds an SQ, each Item adds a new nested item to it, and
 * DoWrite places every field whose Mandatory rule allows it.
 */
using System;
using System.Collections;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.MeasurementUnitsCodeSequence
{
	/// <summary>
	/// Every field is non-null once the constructor has run Create. CopyTo and SetDataElement may
	/// put a different instance in a field, but they never clear it.
	/// </summary>
	public class Item:ItemBase
	{
		public SH CodeValue
		{
			get
			{
				return m_CodeValue;
			}
		}

		/// <summary>
		/// Empties the element and then sets exactly one value, so after the call Count is 1 and
		/// index 0 holds value. Any earlier values are gone. Every Set_ method below follows the
		/// same three steps.
		/// </summary>
		public void Set_CodeValue(string value)
		{
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}
		/// <summary>
		/// Returns defaultValue when the element has no values, so callers can treat an absent
		/// element as a fallback without catching exceptions.
		/// </summary>
		public string GetFirst_CodeValue(string defaultValue)
		{
			if(m_CodeValue.Count == 0) return defaultValue;
			return (string) m_CodeValue[0];
		}
		/// <summary>
		/// Throws ApplicationException when the element is empty instead of returning a default.
		/// Use the overload that takes a default when the element may legitimately be absent, for
		/// example after reading input that did not carry it.
		/// </summary>
		public string GetFirst_CodeValue()
		{
			if(m_CodeValue.Count == 0) throw new ApplicationException("CodeValue is empty");
			return (string) m_CodeValue[0];
		}

		public SH CodingSchemeDesignator
		{
			get
			{
				return m_CodingSchemeDesignator;
			}
		}

		public void Set_CodingSchemeDesignator(string value)
		{
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}
		public string GetFirst_CodingSchemeDesignator(string defaultValue)
		{
			if(m_CodingSchemeDesignator.Count == 0) return defaultValue;
			return (string) m_CodingSchemeDesignator[0];
		}
		public string GetFirst_CodingSchemeDesignator()
		{
			if(m_CodingSchemeDesignator.Count == 0) throw new ApplicationException("CodingSchemeDesignator is empty");
			return (string) m_CodingSchemeDesignator[0];
		}

		public SH CodingSchemeVersion
		{
			get
			{
				return m_CodingSchemeVersion;
			}
		}

		public void Set_CodingSchemeVersion(string value)
		{
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}
		public string GetFirst_CodingSchemeVersion(string defaultValue)
		{
			if(m_CodingSchemeVersion.Count == 0) return defaultValue;
			return (string) m_CodingSchemeVersion[0];
		}
		public string GetFirst_CodingSchemeVersion()
		{
			if(m_CodingSchemeVersion.Count == 0) throw new ApplicationException("CodingSchemeVersion is empty");
			return (string) m_CodingSchemeVersion[0];
		}

		public LO CodeMeaning
		{
			get
			{
				return m_CodeMeaning;
			}
		}

		public void Set_CodeMeaning(string value)
		{
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}
		public string GetFirst_CodeMeaning(string defaultValue)
		{
			if(m_CodeMeaning.Count == 0) return defaultValue;
			return (string) m_CodeMeaning[0];
		}
		public string GetFirst_CodeMeaning()
		{
			if(m_CodeMeaning.Count == 0) throw new ApplicationException("CodeMeaning is empty");
			return (string) m_CodeMeaning[0];
		}

		public CS ContextIdentifier
		{
			get
			{
				return m_ContextIdentifier;
			}
		}

		public void Set_ContextIdentifier(string value)
		{
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}
		public string GetFirst_ContextIdentifier(string defaultValue)
		{
			if(m_ContextIdentifier.Count == 0) return defaultValue;
			return (string) m_ContextIdentifier[0];
		}
		public string GetFirst_ContextIdentifier()
		{
			if(m_ContextIdentifier.Count == 0) throw new ApplicationException("ContextIdentifier is empty");
			return (string) m_ContextIdentifier[0];
		}

		public CS MappingResource
		{
			get
			{
				return m_MappingResource;
			}
		}

		public void Set_MappingResource(string value)
		{
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}
		public string GetFirst_MappingResource(string defaultValue)
		{
			if(m_MappingResource.Count == 0) return defaultValue;
			return (string) m_MappingResource[0];
		}
		public string GetFirst_MappingResource()
		{
			if(m_MappingResource.Count == 0) throw new ApplicationException("MappingResource is empty");
			return (string) m_MappingResource[0];
		}

		public DT ContextGroupVersion
		{
			get
			{
				return m_ContextGroupVersion;
			}
		}

		/// <summary>
		/// Takes a DicomDateTime rather than a string, because this element is a DT. The getters
		/// below return index 0 with no string cast.
		/// </summary>
		public void Set_ContextGroupVersion(DicomDateTime value)
		{
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
		{
			if(m_ContextGroupVersion.Count == 0) return defaultValue;
			return m_ContextGroupVersion[0];
		}
		public DicomDateTime GetFirst_ContextGroupVersion()
		{
			if(m_ContextGroupVersion.Count == 0) throw new ApplicationException("ContextGroupVersion is empty");
			return m_ContextGroupVersion[0];
		}

		public CS ContextGroupExtensionFlag
		{
			get
			{
				return m_ContextGroupExtensionFlag;
			}
		}

		public void Set_ContextGroupExtensionFlag(string value)
		{
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
		{
			if(m_ContextGroupExtensionFlag.Count == 0) return defaultValue;
			return (string) m_ContextGroupExtensionFlag[0];
		}
		public string GetFirst_ContextGroupExtensionFlag()
		{
			if(m_ContextGroupExtensionFlag.Count == 0) throw new ApplicationException("ContextGroupExtensionFlag is empty");
			return (string) m_ContextGroupExtensionFlag[0];
		}

		public DT ContextGroupLocalVersion
		{
			get
			{
				return m_ContextGroupLocalVersion;
			}
		}

		public void Set_ContextGroupLocalVersion(DicomDateTime value)
		{
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}
		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
		{
			if(m_ContextGroupLocalVersion.Count == 0) return defaultValue;
			return m_ContextGroupLocalVersion[0];
		}
		public DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if(m_ContextGroupLocalVersion.Count == 0) throw new ApplicationException("ContextGroupLocalVersion is empty");
			return m_ContextGroupLocalVersion[0];
		}

		public UI ContextGroupExtensionCreatorUID
		{
			get
			{
				return m_ContextGroupExtensionCreatorUID;
			}
		}

		public void Set_ContextGroupExtensionCreatorUID(string value)
		{
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
		{
			if(m_ContextGroupExtensionCreatorUID.Count == 0) return defaultValue;
			return (string) m_ContextGroupExtensionCreatorUID[0];
		}
		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if(m_ContextGroupExtensionCreatorUID.Count == 0) throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");
			return (string) m_ContextGroupExtensionCreatorUID[0];
		}

		/// <summary>
		/// Create must run here: every accessor, DoWrite, Read and Validate dereference the fields
		/// without a null check.
		/// </summary>
		public Item()
		{
			Create();

		}

		/// <summary>
		/// The low 16 bits of each tag match the case that ReadGroup0008 uses for the same field.
		/// For example, 0x00080100 is group 0x0008, element 0x100, which maps to m_CodeValue. Every
		/// field starts as Optional, so DoWrite emits only the ones that hold values unless a
		/// caller changes Mandatory.
		/// </summary>
		private void Create()
		{
			m_CodeValue = new SH( (DicomTag) 0x00080100  );
			m_CodeValue.Mandatory =  Mandatories.Optional ;


			m_CodingSchemeDesignator = new SH( (DicomTag) 0x00080102  );
			m_CodingSchemeDesignator.Mandatory =  Mandatories.Optional ;


			m_CodingSchemeVersion = new SH( (DicomTag) 0x00080103  );
			m_CodingSchemeVersion.Mandatory =  Mandatories.Optional ;


			m_CodeMeaning = new LO( (DicomTag) 0x00080104  );
			m_CodeMeaning.Mandatory =  Mandatories.Optional ;


			m_ContextIdentifier = new CS( (DicomTag) 0x0008010F  );
			m_ContextIdentifier.Mandatory =  Mandatories.Optional ;


			m_MappingResource = new CS( (DicomTag) 0x00080105  );
			m_MappingResource.Mandatory =  Mandatories.Optional ;


			m_ContextGroupVersion = new DT( (DicomTag) 0x00080106  );
			m_ContextGroupVersion.Mandatory =  Mandatories.Optional ;


			m_ContextGroupExtensionFlag = new CS( (DicomTag) 0x0008010B  );
			m_ContextGroupExtensionFlag.Mandatory =  Mandatories.Optional ;


			m_ContextGroupLocalVersion = new DT( (DicomTag) 0x00080107  );
			m_ContextGroupLocalVersion.Mandatory =  Mandatories.Optional ;


			m_ContextGroupExtensionCreatorUID = new UI( (DicomTag) 0x0008010D  );
			m_ContextGroupExtensionCreatorUID.Mandatory =  Mandatories.Optional ;


		}
		/// <summary>
		/// Opens a new nested item in outputSq and fills it. Each call therefore adds one more
		/// item; it never overwrites an earlier one.
		/// </summary>
		public void Write(SQ outputSq)
		{ 
			Sequence item = outputSq.AddItem();
			DoWrite(item);
		}

		public string Dump(string margin)
		{
			return "Unimplemented";
		}

		/// <summary>
		/// Overwrites every field of to with a copy of this item's field, with each copy cast back
		/// to its VR class. Returns to, so a caller can chain the call or use it as Copy does.
		/// </summary>
		public Item CopyTo(Item to)
		{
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

		/// <summary>
		/// Returns object, not Item, so callers must cast. Collection.CopyTo stores the result as
		/// it is, and the Collection indexer casts it when it is read.
		/// </summary>
		public object Copy()
		{
			return CopyTo(new Item());
		}

		/// <summary>
		/// Applies the same two-step rule to each field. A field marked DontSend is never written.
		/// Otherwise, it is written when it holds at least one value, or when it is marked ReqEmpty
		/// even with no values. For example, an Optional field with Count 0 is skipped, while a
		/// ReqEmpty field with Count 0 is still added.
		/// </summary>
		public void DoWrite(Sequence outputMsg)
		{
			if(m_CodeValue.Mandatory != Mandatories.DontSend)
			{
				if(m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0)
				{
					outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
				}
			}

			if(m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
			{
				if(m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0)
				{
					outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
				}
			}

			if(m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
			{
				if(m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0)
				{
					outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
				}
			}

			if(m_CodeMeaning.Mandatory != Mandatories.DontSend)
			{
				if(m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0)
				{
					outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
				}
			}

			if(m_ContextIdentifier.Mandatory != Mandatories.DontSend)
			{
				if(m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0)
				{
					outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
				}
			}

			if(m_MappingResource.Mandatory != Mandatories.DontSend)
			{
				if(m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0)
				{
					outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
				}
			}

			if(m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
			{
				if(m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0)
				{
					outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
				}
			}

			if(m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
			{
				if(m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0)
				{
					outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
				}
			}

			if(m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
			{
				if(m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0)
				{
					outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
				}
			}

			if(m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
			{
				if(m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0)
				{
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
				}
			}

		}
		/// <summary>
		/// Handles only the ten element numbers that Create assigns. Any other element in the group
		/// falls through the switch and is ignored. Because each case replaces its field, a later
		/// element with the same number wins.
		/// </summary>
		private void ReadGroup0008(Group group)
		{
			foreach(DataElementBase dataElement in group)
			{
				switch(dataElement.Tag.Element)
				{
					case 0x100:
						{
							// Lists the single VR class that Create used for this field.
							// SetDataElement receives the field by ref, so it can swap in the
							// instance taken from the input rather than only copying values into
							// it.
							Type[] allowableTypes = {typeof (SH)};
							SetDataElement(ref m_CodeValue, dataElement, allowableTypes);
						}
						break;
					case 0x102:
						{
							Type[] allowableTypes = {typeof (SH)};
							SetDataElement(ref m_CodingSchemeDesignator, dataElement, allowableTypes);
						}
						break;
					case 0x103:
						{
							Type[] allowableTypes = {typeof (SH)};
							SetDataElement(ref m_CodingSchemeVersion, dataElement, allowableTypes);
						}
						break;
					case 0x104:
						{
							Type[] allowableTypes = {typeof (LO)};
							SetDataElement(ref m_CodeMeaning, dataElement, allowableTypes);
						}
						break;
					case 0x10F:
						{
							Type[] allowableTypes = {typeof (CS)};
							SetDataElement(ref m_ContextIdentifier, dataElement, allowableTypes);
						}
						break;
					case 0x105:
						{
							Type[] allowableTypes = {typeof (CS)};
							SetDataElement(ref m_MappingResource, dataElement, allowableTypes);
						}
						break;
					case 0x106:
						{
							Type[] allowableTypes = {typeof (DT)};
							SetDataElement(ref m_ContextGroupVersion, dataElement, allowableTypes);
						}
						break;
					case 0x10B:
						{
							Type[] allowableTypes = {typeof (CS)};
							SetDataElement(ref m_ContextGroupExtensionFlag, dataElement, allowableTypes);
						}
						break;
					case 0x107:
						{
							Type[] allowableTypes = {typeof (DT)};
							SetDataElement(ref m_ContextGroupLocalVersion, dataElement, allowableTypes);
						}
						break;
					case 0x10D:
						{
							Type[] allowableTypes = {typeof (UI)};
							SetDataElement(ref m_ContextGroupExtensionCreatorUID, dataElement, allowableTypes);
						}
						break;

				} // switch (dataElement.Tag.Element)

			} // for each dataElement in group

		} // ReadGroup0008()
		/// <summary>
		/// Ignores every group except 0x0008. Fields with no matching element keep whatever they
		/// held before, so reading into a used Item can mix old and new values.
		/// </summary>
		public void Read(Sequence inputMsg)
		{
			foreach(Group group in inputMsg)
			{
				switch(group.GroupNumber)
				{
					case 0x08:
						ReadGroup0008(group);
						break;

				} // switch (group.GroupNumber)

			} // for each group

		} // Read(Sequence inputMsg)
		/// <summary>
		/// Delegates the check to each element's own ValidateCount, in the same field order that
		/// DoWrite uses.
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

	} // Item

	/// <summary>
	/// Wraps an ArrayList of Item objects. The list starts empty and grows only through Append,
	/// Read and CopyTo.
	/// </summary>
	public class Collection
	{
		public Item this[int index]
		{
			get
			{
				// Bounds are checked here, so a bad index raises ArgumentOutOfRangeException with
				// the item number in the message rather than ArrayList's own error. With 2 items,
				// index 2 or -1 both fail.
				if(index < 0 || index >= m_Items.Count)
				{
					string msg = String.Format("Sequence MeasurementUnitsCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, msg);
				}
				return (Item)m_Items[index];
			}
			// The setter can only replace an existing slot. To grow the list, call Append.
			set
			{
				if(index < 0 || index >= m_Items.Count)
				{
					string msg = String.Format("Sequence MeasurementUnitsCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, msg);
				}
				m_Items[index] = value;
			}
		}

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
		/// Creates a fresh Item, with every field empty and Optional, and returns it so the caller
		/// can fill it in place.
		/// </summary>
		public Item Append()
		{
			Item value = new Item();
			return Append(value);
		}//Append()

		/// <summary>
		/// Adds the same instance without copying it, so later changes through the returned
		/// reference also show up in the collection.
		/// </summary>
		public Item Append(Item value)
		{
			m_Items.Add(value);
			return value;
		}//Append(item)

		public int Count
		{
			get
			{
				return (m_Items.Count);
			}
		}//Count

		/// <summary>
		/// Builds a header line, then for each item an "Item n" line followed by that item's own
		/// text, indented by two more spaces. With an empty margin and two items, the output is the
		/// header, "  Item 0", the item text, "  Item 1", then the item text.
		/// </summary>
		public string Dump(string margin)
		{
			string sdump = null;
			try
			{
				System.Text.StringBuilder builder = new System.Text.StringBuilder();

				builder.Append(margin + "MeasurementUnitsCodeSequence\r\n");

				int index = 0;
				foreach(Item item in m_Items)
				{
					builder.Append(margin + "  Item " + index.ToString() + "\r\n");
					index++;
					builder.Append(margin + "  " + item.Dump(margin + "    "));
				}

				sdump = builder.ToString();
			}
			catch(Exception ex)
			{
				// Any exception while building the text is logged, only if the Error level is
				// enabled, and the method then returns a fixed marker string instead of throwing.
				if(LogInfo.Subsystem.CheckLevel(Logger.LogLevel.Error)) Logger.LogMsg.Error(LogInfo.Subsystem, ex);
				sdump = "*** Dump Error ***";
			}
			return sdump;
		}
		/// <summary>
		/// Goes through the indexer, so each element is cast to Item before Validate is called on
		/// it.
		/// </summary>
		public void Validate()
		{
			int cnt = m_Items.Count;
			for(int i = 0; i<cnt; ++i) this[i].Validate();
		}
		/// <summary>
		/// Appends items to whatever the list already holds. Call Clear first if the input should
		/// replace the current contents.
		/// </summary>
		public void Read(SQ inputSq)
		{
			foreach(Sequence sq in inputSq)
			{
				Item item = new Item();
				item.Read(sq);
				m_Items.Add(item);
			}
		}
		public void Write(SQ outputSq)
		{
			foreach(Item item in m_Items)
			{
				item.Write(outputSq);
			}
		}
		/// <summary>
		/// Wraps all items in a new SQ that carries this fixed tag, then adds it to outputMsg. The
		/// SQ is added even when the collection is empty.
		/// </summary>
		public void Write(Sequence outputMsg)
		{
			SQ sq = new SQ((DicomTag) 0x004008EA  );
			Write(sq);
			outputMsg.Add(sq, Sequence.DupFlag.Replace);
		}

		/// <summary>
		/// Appends to the target list without clearing it. Each entry is a new Item produced by
		/// that item's Copy, so the source and target share no Item objects.
		/// </summary>
		public Collection CopyTo(Collection to)
		{
			foreach(Item item in m_Items)
			{
				to.m_Items.Add(item.Copy());
			}
			return to;
		}
		public Collection Copy()
		{
			return this.CopyTo(new Collection());
		}

		public void Clear()
		{
			m_Items.Clear();
		}

		/// <summary>
		/// Starts before the first item. MoveNext must be called once before Current is valid.
		/// </summary>
		public class Enumerator
		{
			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				nIndex = -1;
			}

			/// <summary>
			/// Checks against Count on each call, so items appended during enumeration are still
			/// visited.
			/// </summary>
			public bool MoveNext()
			{
				nIndex++;
				return nIndex < m_Collection.Count;
			}
			private int nIndex;
			private Collection m_Collection;
			/// <summary>
			/// Uses the bounds-checked indexer, so reading Current before the first MoveNext, at
			/// index -1, or after MoveNext has returned false throws ArgumentOutOfRangeException.
			/// </summary>
			public Item Current
			{
				get
				{
					return m_Collection[nIndex];
				}
			}
		}
		/// <summary>
		/// Supplies the GetEnumerator, MoveNext and Current pattern, which lets foreach walk a
		/// Collection and yields typed Item values without casts.
		/// </summary>
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

		private ArrayList m_Items = new ArrayList();
		private Mandatories m_Mandatory = Mandatories.Unspecified;
	}//class Collection
}
