/*
 * Represents one RelatedSeriesSequence item holding a study UID, a series UID and a nested
 * PurposeOfReferenceCodeSequence collection. The constructor builds the empty elements and marks
 * both UIDs as required. Read sends each incoming group to a per-group reader that matches element
 * numbers and fills the fields. Write adds a new item to an output SQ, and DoWrite then emits each
 * field according to its Mandatory setting. The Set_ and GetFirst_ methods give single-value
 * access on top of the multi-value UI elements.
 */
namespace LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RelatedSeriesSequence
{
	using LorbeRio.Common.Lib.DataElement;
	using System;

	public class Item : ItemBase
	{
		private UI                                                                             m_StudyInstanceUID;
		private UI                                                                             m_SeriesInstanceUID;
		private LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RelatedSeriesSequence.PurposeOfReferenceCodeSequence.Collection m_PurposeOfReferenceCodeSequence;

		public UI StudyInstanceUID
		{
			get { return m_StudyInstanceUID; }
		}

		/// <summary>
		/// Clears any existing values and stores exactly one, so a UI that held two UIDs ends up
		/// holding only the new value.
		/// </summary>
		public void Set_StudyInstanceUID(string value)
		{
			m_StudyInstanceUID.Empty();
			m_StudyInstanceUID.Count = 1;
			m_StudyInstanceUID[0]    = value;
		}

		/// <summary>
		/// Returns the first value, or defaultValue when the element holds none.
		/// </summary>
		public string GetFirst_StudyInstanceUID(string defaultValue)
		{
			if( m_StudyInstanceUID.Count == 0 )
			{
				return defaultValue;
			}
			return m_StudyInstanceUID[0];
		}

		/// <summary>
		/// Same as the overload above, but throws ApplicationException when the element is empty.
		/// </summary>
		public string GetFirst_StudyInstanceUID()
		{
			if( m_StudyInstanceUID.Count == 0 )
			{
				throw new ApplicationException( "StudyInstanceUID is empty" );
			}
			return m_StudyInstanceUID[0];
		}

		public UI SeriesInstanceUID
		{
			get { return m_SeriesInstanceUID; }
		}

		public void Set_SeriesInstanceUID(string value)
		{
			m_SeriesInstanceUID.Empty();
			m_SeriesInstanceUID.Count = 1;
			m_SeriesInstanceUID[0]    = value;
		}

		public string GetFirst_SeriesInstanceUID(string defaultValue)
		{
			if( m_SeriesInstanceUID.Count == 0 )
			{
				return defaultValue;
			}
			return m_SeriesInstanceUID[0];
		}

		public string GetFirst_SeriesInstanceUID()
		{
			if( m_SeriesInstanceUID.Count == 0 )
			{
				throw new ApplicationException( "SeriesInstanceUID is empty" );
			}
			return m_SeriesInstanceUID[0];
		}

		public LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RelatedSeriesSequence.PurposeOfReferenceCodeSequence.Collection PurposeOfReferenceCodeSequence
		{
			get { return m_PurposeOfReferenceCodeSequence; }
		}

		/// <summary>
		/// Returns the first code item, appending an empty one first when the collection is empty,
		/// so repeated calls keep returning the same item.
		/// </summary>
		public LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RelatedSeriesSequence.PurposeOfReferenceCodeSequence.Item GetAppend_PurposeOfReferenceCodeSequence()
		{
		    if( m_PurposeOfReferenceCodeSequence.Count == 0 )
		    {
		        m_PurposeOfReferenceCodeSequence.Append();
		    }
			return m_PurposeOfReferenceCodeSequence[0];
		}

		public LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RelatedSeriesSequence.PurposeOfReferenceCodeSequence.Item GetFirst_PurposeOfReferenceCodeSequence()
		{
			if( m_PurposeOfReferenceCodeSequence.Count == 0 )
			{
				throw new ApplicationException( "PurposeOfReferenceCodeSequence is empty" );
			}

			return m_PurposeOfReferenceCodeSequence[0];
		}

		public LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RelatedSeriesSequence.PurposeOfReferenceCodeSequence.Item GetFirst_PurposeOfReferenceCodeSequence(LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RelatedSeriesSequence.PurposeOfReferenceCodeSequence.Item defaultValue)
		{
			if( m_PurposeOfReferenceCodeSequence.Count == 0 )
			{
				return defaultValue;
			}

			return m_PurposeOfReferenceCodeSequence[0];
		}

		/// <summary>
		/// All fields are created here, so the accessors never meet a null element on a new Item.
		/// </summary>
		public Item()
		{
			Create();
		}

		private void Create()
		{
			m_StudyInstanceUID        = new UI( DicomTag.StudyInstanceUID );
			m_StudyInstanceUID.Mandatory        = Mandatories.Req;

			m_SeriesInstanceUID       = new UI( DicomTag.SeriesInstanceUID );
			m_SeriesInstanceUID.Mandatory       = Mandatories.Req;

			// The nested collection keeps its default Mandatory of Unspecified.
			m_PurposeOfReferenceCodeSequence = new LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RelatedSeriesSequence.PurposeOfReferenceCodeSequence.Collection ();
		}

		public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
		{
			// AddItem supplies the nested Sequence for this item, and DoWrite then writes every
			// field into it.
			Sequence sequence = outputSq.AddItem ();
			DoWrite(sequence);
		}

		public string Dump(string margin)
		{
			return "Unimplemented";
		}

		public Item CopyTo(Item to)
		{
			to.m_StudyInstanceUID = (UI)m_StudyInstanceUID.Copy();
			to.m_SeriesInstanceUID = (UI)m_SeriesInstanceUID.Copy();
			// The nested collection is rebuilt through Collection.Copy, so its Mandatory starts at
			// Unspecified whatever this item's setting is.
			to.m_PurposeOfReferenceCodeSequence =  m_PurposeOfReferenceCodeSequence.Copy();

			return to;
		}

		public object Copy()
		{
			return CopyTo( new Item() );
		}

		public void DoWrite( DataElement.Sequence outputMsg )
		{
			// A field is skipped when it is DontSend. Otherwise it is written if it holds values
			// or is ReqEmpty; ReqEmpty writes it even when empty. A Req UID with no values, for
			// example, is left out.
			if( m_StudyInstanceUID.Mandatory != Mandatories.DontSend )
			{
				if( m_StudyInstanceUID.Mandatory == Mandatories.ReqEmpty ||
					m_StudyInstanceUID.Count     > 0 )
				{
					outputMsg.Add( m_StudyInstanceUID, Sequence.DupFlag.Replace );
				}
			}

			if( m_SeriesInstanceUID.Mandatory != Mandatories.DontSend )
			{
				if( m_SeriesInstanceUID.Mandatory == Mandatories.ReqEmpty ||
					m_SeriesInstanceUID.Count     > 0 )
				{
					outputMsg.Add( m_SeriesInstanceUID, Sequence.DupFlag.Replace );
				}
			}

			if( m_PurposeOfReferenceCodeSequence.Mandatory != Mandatories.DontSend )
			{
				// Same rule for the nested sequence. Its Write always adds a tagged SQ, so an
				// empty sequence appears only under ReqEmpty.
				if( m_PurposeOfReferenceCodeSequence.Mandatory == Mandatories.ReqEmpty ||
					m_PurposeOfReferenceCodeSequence.Count     > 0 )
				{
					m_PurposeOfReferenceCodeSequence.Write( outputMsg );
				}
			}
		}

		private void ReadGroup0020( Group group )
		{
			foreach( DataElementBase di in group )
			{
				// Only elements 0x0d and 0x0e are picked up; other elements of group 0x0020 are
				// ignored.
				switch( di.Tag.Element )
				{
				case 0x0d:   // StudyInstanceUID
				    {
						// SetDataElement, inherited from ItemBase, receives the list of VR types
						// accepted for this tag.
						Type[] allowedVrs =
						{
						    typeof(UI)
						};
						SetDataElement( ref m_StudyInstanceUID,
						                di,
						                allowedVrs
						);
					}
					break;
				case 0x0e:   // SeriesInstanceUID
				    {
						Type[] allowedVrs =
						{
						    typeof(UI)
						};
					    SetDataElement( ref m_SeriesInstanceUID,
						                di,
						                allowedVrs
						);
					}
					break;
				}
			}
		}

		private void ReadGroup0040( Group group )
		{
			foreach( DataElementBase di in group )
			{
				switch( di.Tag.Element )
				{
				case 0xa170:   // PurposeOfReferenceCodeSequence
				    // The sequence is read only when the element really is an SQ; any other VR
				    // under this tag is skipped without error.
				    if( di is SQ )
				    {
				        // Code items read here are appended to any already in the nested
				        // collection.
				        m_PurposeOfReferenceCodeSequence.Read( (SQ)di );
				    }
					break;
				}
			}
		}

		public void Read(DataElement.Sequence inputMsg)
		{
		    foreach( Group group in inputMsg )
			{
				// Groups other than 0x0020 and 0x0040 are ignored.
				switch( group.GroupNumber )
				{
				case 0x20:
					ReadGroup0020( group );
					break;
				case 0x40:
					ReadGroup0040( group );
					break;
				}
			}
		}

		public void Validate()
		{
			// Checks each UID's value count, then validates every nested code item.
			m_StudyInstanceUID.ValidateCount();
			m_SeriesInstanceUID.ValidateCount();
			m_PurposeOfReferenceCodeSequence.Validate();
		}
    }
}
