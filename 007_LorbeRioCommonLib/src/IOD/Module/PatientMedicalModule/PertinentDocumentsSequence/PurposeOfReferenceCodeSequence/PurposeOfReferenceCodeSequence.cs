//
// This module generated from the template file IOD/Module/Module_SQ.cs
// QRUtil will parse the definitions of DICOM Dataset Modules (see Part 3, Table A.x)
// adding/updating data as directed by embedded comments.
//
// Variable substitutions:
//	modname		stylized module definition
//	module name	full module name
//	seqname		combined path to sequence (no spaces)
//  roottable	root of the sequence tree, Sequences added here
//
using System;
using System.Text;
using System.Collections;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;


namespace LorbeRio.Common.Lib.IOD.Module.PatientMedicalModule.PertinentDocumentsSequence.PurposeOfReferenceCodeSequence
{

	/// <summary>
	/// Holds one item of a coded-entry sequence as ten optional typed data elements (Item), and an
	/// ordered list of such items (Collection). Reading starts at Collection.Read, which turns each
	/// item Sequence of an SQ into a new Item; Item.Read sends group 0x0008 to ReadGroup0008, which
	/// routes each element by its element number into the matching field. Writing runs the other
	/// way: Collection.Write wraps the items in an SQ tagged 0x0040A170, each Item adds its own
	/// item via AddItem, and DoWrite decides per element whether it goes out. Item must be built
	/// through its constructor, because Create assigns every element field that the accessors,
	/// DoWrite, CopyTo and Validate rely on.
	/// </summary>
	public class Item : ItemBase
	{
		/// <summary>
		/// Gives direct access to the underlying element, unlike the string-based Set_/GetFirst_
		/// helpers, so callers can reach members such as Mandatory and Count.
		/// </summary>
		public SH			CodeValue
		{
			get { return m_CodeValue; }
		}

		// One value writer
		public void Set_CodeValue( string value )
		{
			// Emptying first and then sizing to one slot before assigning index 0 leaves the
			// element holding only this value; an element that held two values ends up with just
			// the new one.
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}

		// One value reader/ no default
		public string GetFirst_CodeValue( )
		{
			// Only the first value is returned. When the element has no value, for example after a
			// Read whose input lacked element 0x0100 of group 0x0008, this overload throws
			// ApplicationException instead of returning a default.
			if (m_CodeValue.Count == 0)
				throw new System.ApplicationException( "CodeValue is empty" );

			return m_CodeValue[0];
		}

		// One value reader/ default
		public string GetFirst_CodeValue( string defaultValue )
		{
			// Safe form of the reader for optional data: with Count 0 the caller's defaultValue
			// comes back unchanged, otherwise index 0 is returned and the default is ignored.
			if (m_CodeValue.Count == 0)
				return defaultValue;

			return m_CodeValue[0];
		}

		public SH			CodingSchemeDesignator
		{
			get { return m_CodingSchemeDesignator; }
		}

		// One value writer
		public void Set_CodingSchemeDesignator( string value )
		{
			// Same replace-with-one-value pattern as Set_CodeValue, so earlier values are
			// discarded.
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}

		// One value reader/ no default
		public string GetFirst_CodingSchemeDesignator( )
		{
			// Throws ApplicationException on an empty element; use the overload taking a default
			// when the value may be absent.
			if (m_CodingSchemeDesignator.Count == 0)
				throw new System.ApplicationException( "CodingSchemeDesignator is empty" );

			return m_CodingSchemeDesignator[0];
		}

		// One value reader/ default
		public string GetFirst_CodingSchemeDesignator( string defaultValue )
		{
			if (m_CodingSchemeDesignator.Count == 0)
				return defaultValue;

			return m_CodingSchemeDesignator[0];
		}

		public SH			CodingSchemeVersion
		{
			get { return m_CodingSchemeVersion; }
		}

		// One value writer
		public void Set_CodingSchemeVersion( string value )
		{
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}

		// One value reader/ no default
		public string GetFirst_CodingSchemeVersion( )
		{
			if (m_CodingSchemeVersion.Count == 0)
				throw new System.ApplicationException( "CodingSchemeVersion is empty" );

			return m_CodingSchemeVersion[0];
		}

		// One value reader/ default
		public string GetFirst_CodingSchemeVersion( string defaultValue )
		{
			if (m_CodingSchemeVersion.Count == 0)
				return defaultValue;

			return m_CodingSchemeVersion[0];
		}

		public LO			CodeMeaning
		{
			get { return m_CodeMeaning; }
		}

		// One value writer
		public void Set_CodeMeaning( string value )
		{
			// Same single-value replacement as the other writers; this field is an LO element
			// rather than SH.
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}

		// One value reader/ no default
		public string GetFirst_CodeMeaning( )
		{
			if (m_CodeMeaning.Count == 0)
				throw new System.ApplicationException( "CodeMeaning is empty" );

			return m_CodeMeaning[0];
		}

		// One value reader/ default
		public string GetFirst_CodeMeaning( string defaultValue )
		{
			if (m_CodeMeaning.Count == 0)
				return defaultValue;

			return m_CodeMeaning[0];
		}

		public CS			ContextIdentifier
		{
			get { return m_ContextIdentifier; }
		}

		// One value writer
		public void Set_ContextIdentifier( string value )
		{
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}

		// One value reader/ no default
		public string GetFirst_ContextIdentifier( )
		{
			if (m_ContextIdentifier.Count == 0)
				throw new System.ApplicationException( "ContextIdentifier is empty" );

			return m_ContextIdentifier[0];
		}

		// One value reader/ default
		public string GetFirst_ContextIdentifier( string defaultValue )
		{
			if (m_ContextIdentifier.Count == 0)
				return defaultValue;

			return m_ContextIdentifier[0];
		}

		public CS			MappingResource
		{
			get { return m_MappingResource; }
		}

		// One value writer
		public void Set_MappingResource( string value )
		{
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}

		// One value reader/ no default
		public string GetFirst_MappingResource( )
		{
			if (m_MappingResource.Count == 0)
				throw new System.ApplicationException( "MappingResource is empty" );

			return m_MappingResource[0];
		}

		// One value reader/ default
		public string GetFirst_MappingResource( string defaultValue )
		{
			if (m_MappingResource.Count == 0)
				return defaultValue;

			return m_MappingResource[0];
		}

		public DT			ContextGroupVersion
		{
			get { return m_ContextGroupVersion; }
		}

		// One value writer
		public void Set_ContextGroupVersion( DicomDateTime value )
		{
			// Takes a DicomDateTime rather than a string because this field is a DT element; the
			// clear-size-assign order matches the string writers.
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}

		// One value reader/ no default
		public DicomDateTime GetFirst_ContextGroupVersion( )
		{
			// Returns the stored DicomDateTime at index 0 and throws ApplicationException when
			// there is none.
			if (m_ContextGroupVersion.Count == 0)
				throw new System.ApplicationException( "ContextGroupVersion is empty" );

			return m_ContextGroupVersion[0];
		}

		// One value reader/ default
		public DicomDateTime GetFirst_ContextGroupVersion( DicomDateTime defaultValue )
		{
			if (m_ContextGroupVersion.Count == 0)
				return defaultValue;

			return m_ContextGroupVersion[0];
		}

		public CS			ContextGroupExtensionFlag
		{
			get { return m_ContextGroupExtensionFlag; }
		}

		// One value writer
		public void Set_ContextGroupExtensionFlag( string value )
		{
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}

		// One value reader/ no default
		public string GetFirst_ContextGroupExtensionFlag( )
		{
			if (m_ContextGroupExtensionFlag.Count == 0)
				throw new System.ApplicationException( "ContextGroupExtensionFlag is empty" );

			return m_ContextGroupExtensionFlag[0];
		}

		// One value reader/ default
		public string GetFirst_ContextGroupExtensionFlag( string defaultValue )
		{
			if (m_ContextGroupExtensionFlag.Count == 0)
				return defaultValue;

			return m_ContextGroupExtensionFlag[0];
		}

		public DT			ContextGroupLocalVersion
		{
			get { return m_ContextGroupLocalVersion; }
		}

		// One value writer
		public void Set_ContextGroupLocalVersion( DicomDateTime value )
		{
			// Same single-value DT replacement as Set_ContextGroupVersion.
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}

		// One value reader/ no default
		public DicomDateTime GetFirst_ContextGroupLocalVersion( )
		{
			if (m_ContextGroupLocalVersion.Count == 0)
				throw new System.ApplicationException( "ContextGroupLocalVersion is empty" );

			return m_ContextGroupLocalVersion[0];
		}

		// One value reader/ default
		public DicomDateTime GetFirst_ContextGroupLocalVersion( DicomDateTime defaultValue )
		{
			if (m_ContextGroupLocalVersion.Count == 0)
				return defaultValue;

			return m_ContextGroupLocalVersion[0];
		}

		public UI			ContextGroupExtensionCreatorUID
		{
			get { return m_ContextGroupExtensionCreatorUID; }
		}

		// One value writer
		public void Set_ContextGroupExtensionCreatorUID( string value )
		{
			// Same single-value replacement pattern, applied to the UI element.
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}

		// One value reader/ no default
		public string GetFirst_ContextGroupExtensionCreatorUID( )
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
				throw new System.ApplicationException( "ContextGroupExtensionCreatorUID is empty" );

			return m_ContextGroupExtensionCreatorUID[0];
		}

		// One value reader/ default
		public string GetFirst_ContextGroupExtensionCreatorUID( string defaultValue )
		{
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
				return defaultValue;

			return m_ContextGroupExtensionCreatorUID[0];
		}


		// ==================== public methods ====================

		public
		Item ( )
		{
			// Create must run here: every accessor and DoWrite dereferences the element fields,
			// which would still be null without it.
			Create();
		} // constructor


		/// <summary>
		/// Builds each element with its full tag, with the group in the upper 16 bits and the
		/// element number in the lower 16. For example, 0x00080100 gives group 0x0008 and element
		/// 0x0100, which are the numbers Read and ReadGroup0008 match to route incoming data back
		/// into m_CodeValue. Every element starts as Optional.
		/// </summary>
		private	void	Create()
		{
			m_CodeValue = new SH( 0x00080100 );
			m_CodeValue.Mandatory = Mandatories.Optional;

			m_CodingSchemeDesignator = new SH( 0x00080102 );
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;

			m_CodingSchemeVersion = new SH( 0x00080103 );
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;

			m_CodeMeaning = new LO( 0x00080104 );
			m_CodeMeaning.Mandatory = Mandatories.Optional;

			m_ContextIdentifier = new CS( 0x0008010F );
			m_ContextIdentifier.Mandatory = Mandatories.Optional;

			m_MappingResource = new CS( 0x00080105 );
			m_MappingResource.Mandatory = Mandatories.Optional;

			m_ContextGroupVersion = new DT( 0x00080106 );
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;

			m_ContextGroupExtensionFlag = new CS( 0x0008010B );
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;

			m_ContextGroupLocalVersion = new DT( 0x00080107 );
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;

			m_ContextGroupExtensionCreatorUID = new UI( 0x0008010D );
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;

		}



		public void Write ( SQ outputSq )
		{
			// AddItem appends a fresh item to outputSq, and DoWrite fills it. Each call adds
			// another item, so writing the same Item twice yields two items.
			Sequence a = outputSq.AddItem();
			DoWrite( a );

		}


		public string Dump( string margin )
		{
			return "Unimplemented";
		}


		/// <summary>
		/// Replaces every element field of the target with the result of this item's Copy(), cast
		/// back to its element type. The target's previous element objects are dropped, and the
		/// target is returned for chaining.
		/// </summary>
		public Item CopyTo ( Item to )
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
		}


		/// <summary>
		/// Returns object rather than Item, so callers must cast; Collection.CopyTo stores the
		/// result directly in its ArrayList.
		/// </summary>
		public object Copy ()
		{
			return (object)CopyTo( new Item() );
		}






		// ==================== private data ====================

		private SH m_CodeValue;
		/// <summary>
		/// These fields are assigned in Create and replaced wholesale by CopyTo, and ReadGroup0008
		/// passes them by ref to SetDataElement.
		/// </summary>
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
		/// Each element follows the same rule. DontSend is never written. ReqEmpty is written even
		/// with zero values. Any other setting is written only when Count &gt; 0. With every field
		/// Optional from Create, an element with no value is simply left out, while one holding one
		/// value is added with the Replace duplicate flag.
		/// </summary>
		public void DoWrite( Sequence outputMsg )
		{
			if (m_CodeValue.Mandatory != Mandatories.DontSend)
				if(m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0)
					outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);

			if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
				if(m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0)
					outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);

			if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
				if(m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0)
					outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);

			if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
				if(m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0)
					outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);

			if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
				if(m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0)
					outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);

			if (m_MappingResource.Mandatory != Mandatories.DontSend)
				if(m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0)
					outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);

			if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
				if(m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0)
					outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);

			if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
				if(m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0)
					outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);

			if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
				if(m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0)
					outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);

			if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
				if(m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0)
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);

		}



		/// <summary>
		/// Switches on the element number, the low half of the tag, within group 0x0008. Elements
		/// with no matching case are silently ignored. Each case hands the incoming element and an
		/// array of accepted element types to SetDataElement, passing the field by ref so it can be
		/// replaced.
		/// </summary>
		private void ReadGroup0008( Group group )
		{
			foreach (DataElementBase e in group)
			{
				switch (e.Tag.Element)
				{
				case 0x00000100:
					{
						Type[] types = new Type[] {typeof(SH)};
						SetDataElement(ref m_CodeValue, e, types);
					}
					break;

				case 0x00000102:
					{
						Type[] types = new Type[] {typeof(SH)};
						SetDataElement(ref m_CodingSchemeDesignator, e, types);
					}
					break;

				case 0x00000103:
					{
						Type[] types = new Type[] {typeof(SH)};
						SetDataElement(ref m_CodingSchemeVersion, e, types);
					}
					break;

				case 0x00000104:
					{
						Type[] types = new Type[] {typeof(LO)};
						SetDataElement(ref m_CodeMeaning, e, types);
					}
					break;

				case 0x0000010F:
					{
						Type[] types = new Type[] {typeof(CS)};
						SetDataElement(ref m_ContextIdentifier, e, types);
					}
					break;

				case 0x00000105:
					{
						Type[] types = new Type[] {typeof(CS)};
						SetDataElement(ref m_MappingResource, e, types);
					}
					break;

				case 0x00000106:
					{
						Type[] types = new Type[] {typeof(DT)};
						SetDataElement(ref m_ContextGroupVersion, e, types);
					}
					break;

				case 0x0000010B:
					{
						Type[] types = new Type[] {typeof(CS)};
						SetDataElement(ref m_ContextGroupExtensionFlag, e, types);
					}
					break;

				case 0x00000107:
					{
						Type[] types = new Type[] {typeof(DT)};
						SetDataElement(ref m_ContextGroupLocalVersion, e, types);
					}
					break;

				case 0x0000010D:
					{
						Type[] types = new Type[] {typeof(UI)};
						SetDataElement(ref m_ContextGroupExtensionCreatorUID, e, types);
					}
					break;

				}
			}
		}



		/// <summary>
		/// Only group 0x0008 is processed, and other groups are skipped. Fields are not reset
		/// beforehand, so elements absent from inputMsg keep whatever they held before, whether
		/// from Create or an earlier Read.
		/// </summary>
		public void Read( Sequence inputMsg )
		{
			foreach (Group g in (Sequence)inputMsg)
			{
				switch (g.GroupNumber)
				{
				case 0x0008:
					ReadGroup0008( g );
					break;

				}
			}
		}





		/// <summary>
		/// Runs ValidateCount on each of the ten elements in turn. What happens on a bad count is
		/// decided by that method.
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
		} // Validate


	} // Item


	/// <summary>
	/// Ordered list of Item objects kept in an ArrayList, mirroring the items of one SQ element
	/// when it is read or written.
	/// </summary>
	public class Collection
	{
		public Item this [int index]
		{
			get
			{
				// Indexes outside 0..Count-1 throw ArgumentOutOfRangeException naming the sequence
				// and index; for a collection of 3 items, index 3 throws.
				if (index < 0 || index >= m_Items.Count)
				{
					string s = String.Format( "Sequence PurposeOfReferenceCodeSequence element #{0} does not exist", index.ToString() );
					throw new ArgumentOutOfRangeException( "index", (Object)index, s );
				}

				return (Item)(m_Items[index]);
			}

			set
			{
				// The setter can only replace an existing slot; Append is the way to grow the
				// list.
				if (index < 0 || index >= m_Items.Count)
				{
					string s = String.Format( "Sequence PurposeOfReferenceCodeSequence element #{0} does not exist", index.ToString() );
					throw new ArgumentOutOfRangeException( "index", (Object)index, s );
				}

				m_Items[index] = value;
			}
		}


		/// <summary>
		/// Stored here but not read by any method of this class. It starts as Unspecified and is
		/// not carried over by Copy.
		/// </summary>
		public Mandatories Mandatory
		{
			get { return m_Mandatory; }
			set { m_Mandatory = value; }
		}


		/// <summary>
		/// Creates a new Item, with all elements set up by its constructor, and returns it so the
		/// caller can fill it in place.
		/// </summary>
		public Item Append()
		{
			Item item = new Item();
			return Append( item );
		}


		/// <summary>
		/// Stores the given reference itself, so later changes to value show in the collection.
		/// </summary>
		public Item Append( Item value )
		{
			m_Items.Add( value );
			return value;
		}


		public int Count
		{
			get { return m_Items.Count; }
		}


		/// <summary>
		/// Writes a header line, then an "Item n" line for each item, numbered from 0, followed by
		/// that item's own dump indented further. Any exception is logged when the Error level is
		/// enabled, and the fixed error text is returned instead of a partial dump.
		/// </summary>
		public string Dump( string margin )
		{
			try
			{
				StringBuilder sb = new StringBuilder();
				sb.Append( margin + "PurposeOfReferenceCodeSequence\r\n" );
				int i = 0;
				foreach (Item seq in m_Items)
				{
					sb.Append( margin + "  Item " + i.ToString() + "\r\n" );
					i++;
					sb.Append( margin + "  " + seq.Dump(margin + "    ") );
				}
				return sb.ToString();
			}
			catch (System.Exception exc)
			{
				if (LogInfo.Subsystem.CheckLevel( LogLevel.Error ))
				{
					LogMsg.Error( LogInfo.Subsystem, exc );
				}
				return "*** Dump Error ***";
			}
		}


		/// <summary>
		/// Goes through the indexer so each entry is cast to Item before its Validate runs.
		/// </summary>
		public void Validate()
		{
			int cnt = m_Items.Count;
			for (int i=0; i < cnt; i++)
			{
				this[i].Validate();
			}
		} // Validate




		private ArrayList m_Items = new ArrayList();
		private Mandatories m_Mandatory = Mandatories.Unspecified;



		/// <summary>
		/// Appends to the existing items rather than replacing them; call Clear first to reload.
		/// Each item Sequence in inputSq becomes one new Item, in the same order.
		/// </summary>
		public void Read ( SQ inputSq )
		{
			foreach (Sequence g in inputSq)
			{
				Item seq = new Item();
				seq.Read( g );
				m_Items.Add( seq );
			}
		}



		/// <summary>
		/// Adds one SQ item per Item, in list order. An empty collection adds nothing to outputSq.
		/// </summary>
		public void Write ( SQ outputSq )
		{
			foreach (Item seq in m_Items)
			{
				seq.Write( outputSq );
			}

		}



		/// <summary>
		/// Always creates the SQ, tag 0x0040A170, and adds it to outputMsg with the Replace flag,
		/// even when there are no items. The result is then an SQ element with zero items.
		/// </summary>
		public void Write ( Sequence outputMsg )
		{
			SQ sq = new SQ( 0x0040A170 );
			Write( sq );
			outputMsg.Add( sq, Sequence.DupFlag.Replace );
		}


		/// <summary>
		/// Appends copies to whatever the target already holds; it does not clear the target first.
		/// </summary>
		public Collection CopyTo ( Collection to )
		{
			foreach (Item seq in m_Items)
			{
				to.m_Items.Add( seq.Copy() );
			}

			return to;
		}


		/// <summary>
		/// The new collection starts with Mandatory Unspecified, because CopyTo copies only the
		/// items.
		/// </summary>
		public Collection Copy ()
		{
			return (Collection)CopyTo( new Collection() );
		}


		public void Clear()
		{
			m_Items.Clear();
		}


		/// <summary>
		/// Lets foreach run over a Collection by pattern and yield Item values without casting,
		/// even though the class does not implement IEnumerable.
		/// </summary>
		public Enumerator GetEnumerator ()
		{
			return new Enumerator( this );
		}


		/// <summary>
		/// Starts before the first item at -1, and MoveNext advances before comparing with Count.
		/// Current goes through the indexer, so reading it before the first MoveNext or after the
		/// end throws ArgumentOutOfRangeException. Count is reread on every step, so items appended
		/// during a loop are visited too.
		/// </summary>
		public class Enumerator
		{
			private int nIndex;
			private Collection m_Collection;
			public Enumerator( Collection collection )
			{
				m_Collection = collection;
				nIndex = -1;
			}
			public bool MoveNext()
			{
				nIndex++;
				return (nIndex < m_Collection.Count);
			}
			public Item Current
			{
				get { return (Item)m_Collection[nIndex]; }
			}
		} // Enumerator



	} // Collection


} // namespace
