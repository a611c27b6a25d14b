/*
 * Models one item of the referenced SOP sequence: two UID data elements and three nested sequence
 * collections, which Create builds with their tags and Mandatory flags on construction. Read walks
 * a DICOM Sequence group by group and element by element. It loads matching UID elements through
 * SetDataElement and nested SQ elements through each collection's Read. DoWrite goes the other
 * way, adding each member to an output Sequence according to its Mandatory flag and content, and
 * Write wraps that in a new item of a parent SQ. The accessors give set, first-value and
 * create-on-demand access, while Copy and Validate delegate to every member.
 */
using System;

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.IdenticalDocumentsSequence.ReferencedSeriesSequence.ReferencedSOPSequence
{
	public class Item : ItemBase
	{
		/// <summary>
		/// Created by Create in the constructor; CopyTo replaces them on the target with copies.
		/// </summary>
		private DataElement.UI m_ReferencedSOPClassUID ;
		private DataElement.UI m_ReferencedSOPInstanceUID ;
		private PurposeOfReferenceCodeSequence.Collection m_PurposeOfReferenceCodeSequence ;
		private ReferencedDigitalSignatureSequence.Collection m_ReferencedDigitalSignatureSequence ;
		private ReferencedSOPInstanceMACSequence.Collection m_ReferencedSOPInstanceMACSequence ;

		public DataElement.UI ReferencedSOPClassUID
		{
			get	{	return m_ReferencedSOPClassUID ;	}
		}

		/// <summary>
		/// Clears existing values, sizes the element to one value and stores value there, so
		/// afterwards the element holds exactly that single UID whatever it held before.
		/// </summary>
		public void Set_ReferencedSOPClassUID( string value )
		{
			m_ReferencedSOPClassUID.Empty() ;
			m_ReferencedSOPClassUID.Count = 1 ;
			m_ReferencedSOPClassUID[ 0 ] = value ;
		}

		/// <summary>
		/// Returns defaultValue instead of throwing when the element has no values; when there are
		/// several values, only index 0 is returned.
		/// </summary>
		public string GetFirst_ReferencedSOPClassUID( string defaultValue )
		{
			if ( m_ReferencedSOPClassUID.Count == 0 )
				return defaultValue ;
			return m_ReferencedSOPClassUID[ 0 ] ;
		}

		/// <summary>
		/// Throws ApplicationException on an empty element, for callers that treat a missing UID as
		/// an error.
		/// </summary>
		public string GetFirst_ReferencedSOPClassUID()
		{
			if ( m_ReferencedSOPClassUID.Count == 0 )
				throw new System.ApplicationException( "ReferencedSOPClassUID is empty" ) ;
			return m_ReferencedSOPClassUID[ 0 ] ;
		}

		public DataElement.UI ReferencedSOPInstanceUID
		{
			get	{	return m_ReferencedSOPInstanceUID ;	}
		}

		/// <summary>
		/// Same replace-with-one-value behaviour as Set_ReferencedSOPClassUID.
		/// </summary>
		public void Set_ReferencedSOPInstanceUID( string value )
		{
			m_ReferencedSOPInstanceUID.Empty() ;
			m_ReferencedSOPInstanceUID.Count = 1 ;
			m_ReferencedSOPInstanceUID[ 0 ] = value ;
		}

		public string GetFirst_ReferencedSOPInstanceUID( string defaultValue )
		{
			if ( m_ReferencedSOPInstanceUID.Count == 0 )
				return defaultValue ;
			return m_ReferencedSOPInstanceUID[ 0 ] ;
		}

		public string GetFirst_ReferencedSOPInstanceUID()
		{
			if ( m_ReferencedSOPInstanceUID.Count == 0 )
				throw new System.ApplicationException( "ReferencedSOPInstanceUID is empty" ) ;
			return m_ReferencedSOPInstanceUID[ 0 ] ;
		}

		public PurposeOfReferenceCodeSequence.Collection PurposeOfReferenceCodeSequence
		{
			get	{	return m_PurposeOfReferenceCodeSequence ;	}
		}

		/// <summary>
		/// Creates the first item only when the collection is empty; otherwise it returns the
		/// existing first item, so repeated calls add nothing. With 0 items, the first call appends
		/// one and returns it, and the second call returns that same item.
		/// </summary>
		public PurposeOfReferenceCodeSequence.Item GetAppend_PurposeOfReferenceCodeSequence()
		{
			if ( m_PurposeOfReferenceCodeSequence.Count == 0 )
				m_PurposeOfReferenceCodeSequence.Append();
			return m_PurposeOfReferenceCodeSequence[ 0 ];
		}

		/// <summary>
		/// Throws ApplicationException when the collection has no items.
		/// </summary>
		public PurposeOfReferenceCodeSequence.Item GetFirst_PurposeOfReferenceCodeSequence()
		{
			if ( m_PurposeOfReferenceCodeSequence.Count == 0 )
				throw new System.ApplicationException( "PurposeOfReferenceCodeSequence is empty" ) ;
			return m_PurposeOfReferenceCodeSequence[ 0 ];
		}

		/// <summary>
		/// Returns defaultValue, which may be null, when the collection has no items.
		/// </summary>
		public PurposeOfReferenceCodeSequence.Item GetFirst_PurposeOfReferenceCodeSequence( PurposeOfReferenceCodeSequence.Item defaultValue )
		{
			if ( m_PurposeOfReferenceCodeSequence.Count == 0 )
				return defaultValue ;
			return m_PurposeOfReferenceCodeSequence[ 0 ];
		}

		public ReferencedDigitalSignatureSequence.Collection ReferencedDigitalSignatureSequence
		{
			get	{	return m_ReferencedDigitalSignatureSequence ;	}
		}

		/// <summary>
		/// Same get-or-create-first behaviour as GetAppend_PurposeOfReferenceCodeSequence.
		/// </summary>
		public ReferencedDigitalSignatureSequence.Item GetAppend_ReferencedDigitalSignatureSequence()
		{
			if ( m_ReferencedDigitalSignatureSequence.Count == 0 )
				m_ReferencedDigitalSignatureSequence.Append();
			return m_ReferencedDigitalSignatureSequence[ 0 ];
		}

		public ReferencedDigitalSignatureSequence.Item GetFirst_ReferencedDigitalSignatureSequence()
		{
			if ( m_ReferencedDigitalSignatureSequence.Count == 0 )
				throw new System.ApplicationException( "ReferencedDigitalSignatureSequence is empty" ) ;
			return m_ReferencedDigitalSignatureSequence[ 0 ];
		}

		public ReferencedDigitalSignatureSequence.Item GetFirst_ReferencedDigitalSignatureSequence( ReferencedDigitalSignatureSequence.Item defaultValue )
		{
			if ( m_ReferencedDigitalSignatureSequence.Count == 0 )
				return defaultValue ;
			return m_ReferencedDigitalSignatureSequence[ 0 ];
		}

		public ReferencedSOPInstanceMACSequence.Collection ReferencedSOPInstanceMACSequence
		{
			get	{	return m_ReferencedSOPInstanceMACSequence ;	}
		}

		/// <summary>
		/// Same get-or-create-first behaviour as GetAppend_PurposeOfReferenceCodeSequence.
		/// </summary>
		public ReferencedSOPInstanceMACSequence.Item GetAppend_ReferencedSOPInstanceMACSequence()
		{
			if ( m_ReferencedSOPInstanceMACSequence.Count == 0 )
				m_ReferencedSOPInstanceMACSequence.Append();
			return m_ReferencedSOPInstanceMACSequence[ 0 ];
		}

		public ReferencedSOPInstanceMACSequence.Item GetFirst_ReferencedSOPInstanceMACSequence()
		{
			if ( m_ReferencedSOPInstanceMACSequence.Count == 0 )
				throw new System.ApplicationException( "ReferencedSOPInstanceMACSequence is empty" ) ;
			return m_ReferencedSOPInstanceMACSequence[ 0 ];
		}

		public ReferencedSOPInstanceMACSequence.Item GetFirst_ReferencedSOPInstanceMACSequence( ReferencedSOPInstanceMACSequence.Item defaultValue )
		{
			if ( m_ReferencedSOPInstanceMACSequence.Count == 0 )
				return defaultValue ;
			return m_ReferencedSOPInstanceMACSequence[ 0 ];
		}


		//	constructor

		public Item()
		{
			Create();
		}

		void	Create()
		{

			//	populate local members from data dictionary

			m_ReferencedSOPClassUID = new DataElement.UI( ( DataElement.DicomTag )0x00081150 ) ;
			// Both UIDs are marked Req. The three collections keep whatever Mandatory default
			// their own class gives.
			m_ReferencedSOPClassUID.Mandatory = DataElement.Mandatories.Req ;

			m_ReferencedSOPInstanceUID = new DataElement.UI( ( DataElement.DicomTag )0x00081155 ) ;
			m_ReferencedSOPInstanceUID.Mandatory = DataElement.Mandatories.Req ;

			//	referenced items do not appear to be required if the sequence exists.
			m_PurposeOfReferenceCodeSequence = new PurposeOfReferenceCodeSequence.Collection() ;

			m_ReferencedDigitalSignatureSequence = new ReferencedDigitalSignatureSequence.Collection() ;

			m_ReferencedSOPInstanceMACSequence = new ReferencedSOPInstanceMACSequence.Collection() ;

		}

		/// <summary>
		/// Adds a new item to outputSq and fills it through DoWrite, so each call produces one more
		/// item in that sequence.
		/// </summary>
		public void Write( DataElement.SQ outputSq )
		{
			DataElement.Sequence _outputSequence = outputSq.AddItem() ;
			DoWrite( _outputSequence ) ;
		}

		public string Dump( string margin )
		{
			return "Unimplemented" ;
		}

		/// <summary>
		/// Replaces the target's five members with the results of each member's Copy(); the
		/// target's previous member objects are discarded, not merged.
		/// </summary>
		public Item CopyTo( Item to )
		{

			//	copy attributes first

			to.m_ReferencedSOPClassUID = ( DataElement.UI )m_ReferencedSOPClassUID.Copy() ;
			to.m_ReferencedSOPInstanceUID = ( DataElement.UI )m_ReferencedSOPInstanceUID.Copy() ;

			//	then sub-modules

			to.m_PurposeOfReferenceCodeSequence = m_PurposeOfReferenceCodeSequence.Copy() ;
			to.m_ReferencedDigitalSignatureSequence = m_ReferencedDigitalSignatureSequence.Copy() ;
			to.m_ReferencedSOPInstanceMACSequence = m_ReferencedSOPInstanceMACSequence.Copy() ;

			return to ;
		}

		/// <summary>
		/// Returns object, so callers must cast to Item; Collection.CopyTo stores it untyped.
		/// </summary>
		public object Copy()
		{
			return CopyTo( new Item() ) ;
		}

		/// <summary>
		/// Applies one rule to each of the five members in turn. A member marked DontSend is
		/// skipped; otherwise it is written when it has values or items, or when it is ReqEmpty
		/// even if empty. For example, a Req UID with Count 0 is silently left out, while a
		/// ReqEmpty UID with Count 0 is written empty. UIDs are added with DupFlag.Replace, and
		/// each collection is handed outputMsg through its Write.
		/// </summary>
		public void DoWrite( DataElement.Sequence outputMsg )
		{

			if ( m_ReferencedSOPClassUID.Mandatory != DataElement.Mandatories.DontSend )
			{
				if ( ( m_ReferencedSOPClassUID.Mandatory == DataElement.Mandatories.ReqEmpty )
					|| ( m_ReferencedSOPClassUID.Count > 0 ) )
				{
					outputMsg.Add( ( DataElement.DataElementBase )m_ReferencedSOPClassUID, DataElement.Sequence.DupFlag.Replace ) ;			
				}
			}

			if ( m_ReferencedSOPInstanceUID.Mandatory != DataElement.Mandatories.DontSend )
			{
				if ( ( m_ReferencedSOPInstanceUID.Mandatory == DataElement.Mandatories.ReqEmpty )
					|| ( m_ReferencedSOPInstanceUID.Count > 0 ) )
				{
					outputMsg.Add( ( DataElement.DataElementBase )m_ReferencedSOPInstanceUID, DataElement.Sequence.DupFlag.Replace ) ;			
				}
			}

			if ( m_PurposeOfReferenceCodeSequence.Mandatory != DataElement.Mandatories.DontSend )
			{
				if ( ( m_PurposeOfReferenceCodeSequence.Mandatory == DataElement.Mandatories.ReqEmpty )
					|| ( m_PurposeOfReferenceCodeSequence.Count > 0 ) )
				{
					m_PurposeOfReferenceCodeSequence.Write( outputMsg ) ;
				}
			}

			if ( m_ReferencedDigitalSignatureSequence.Mandatory != DataElement.Mandatories.DontSend )
			{
				if ( ( m_ReferencedDigitalSignatureSequence.Mandatory == DataElement.Mandatories.ReqEmpty )
					|| ( m_ReferencedDigitalSignatureSequence.Count > 0 ) )
				{
					m_ReferencedDigitalSignatureSequence.Write( outputMsg ) ;
				}
			}

			if ( m_ReferencedSOPInstanceMACSequence.Mandatory != DataElement.Mandatories.DontSend )
			{
				if ( ( m_ReferencedSOPInstanceMACSequence.Mandatory == DataElement.Mandatories.ReqEmpty )
					|| ( m_ReferencedSOPInstanceMACSequence.Count > 0 ) )
				{
					m_ReferencedSOPInstanceMACSequence.Write( outputMsg ) ;
				}
			}

		}

		/// <summary>
		/// The element numbers matched here are the ones in the two UID tags set in Create. Each
		/// matching element goes to SetDataElement with UI as the only accepted type, and other
		/// elements of the group are ignored.
		/// </summary>
		void	ReadGroup0008( DataElement.Group group )
		{
			System.Type[] acceptedTypes;

			foreach ( DataElement.DataElementBase dataElem in group )
			{
				ushort elemID = dataElem.Tag.Element ;

				switch ( elemID )
				{

					case ( ushort )0x1150 :
						acceptedTypes = new System.Type[1];
						acceptedTypes[0]=typeof(LorbeRio.Common.Lib.DataElement.UI);
						this.SetDataElement(ref m_ReferencedSOPClassUID, dataElem,acceptedTypes);
						break ;

					case ( ushort )0x1155 :
						acceptedTypes = new System.Type[1];
						acceptedTypes[0]=typeof(LorbeRio.Common.Lib.DataElement.UI);
						this.SetDataElement(ref m_ReferencedSOPInstanceUID, dataElem,acceptedTypes);
						break ;

				}

			}
		}

		/// <summary>
		/// Only an SQ-typed element at this element number is read into the collection, which
		/// appends to any items it already holds; an element of another type at that number is
		/// skipped.
		/// </summary>
		void	ReadGroup0040( DataElement.Group group )
		{

			foreach ( DataElement.DataElementBase dataElem in group )
			{
				ushort elemID = dataElem.Tag.Element ;

				switch ( elemID )
				{

					case ( ushort )0xA170 :
						if ( dataElem is DataElement.SQ )
						{
							m_PurposeOfReferenceCodeSequence.Read( ( DataElement.SQ )dataElem ) ;
						}
						break ;
				}

			}
		}

		/// <summary>
		/// Same rule as ReadGroup0040 for the two signature-related collections: only SQ-typed
		/// elements are read, and they are appended to existing items.
		/// </summary>
		void	ReadGroup0400( DataElement.Group group )
		{

			foreach ( DataElement.DataElementBase dataElem in group )
			{
				ushort elemID = dataElem.Tag.Element ;

				switch ( elemID )
				{

					case ( ushort )0x0402 :
						if ( dataElem is DataElement.SQ )
						{
							m_ReferencedDigitalSignatureSequence.Read( ( DataElement.SQ )dataElem ) ;
						}
						break ;
					case ( ushort )0x0403 :
						if ( dataElem is DataElement.SQ )
						{
							m_ReferencedSOPInstanceMACSequence.Read( ( DataElement.SQ )dataElem ) ;
						}
						break ;
				}

			}
		}

		/// <summary>
		/// Dispatches each group of inputMsg by group number to the matching ReadGroup method and
		/// ignores other groups. Members are not cleared first, so reading into a used Item adds to
		/// its existing collection items.
		/// </summary>
		public void Read( DataElement.Sequence inputMsg )
		{

			foreach ( DataElement.Group group in inputMsg )
			{

				switch ( group.GroupNumber )
				{
					case ( ushort )0x0008 :
						ReadGroup0008( group ) ;
						break ;

					case ( ushort )0x0040 :
						ReadGroup0040( group ) ;
						break ;

					case ( ushort )0x0400 :
						ReadGroup0400( group ) ;
						break ;
				}

			}
		}

		/// <summary>
		/// Only delegates: it checks the value counts of both UIDs and validates each nested
		/// collection, so what it enforces lies in ValidateCount and the collections' Validate.
		/// </summary>
		public void Validate()
		{
			m_ReferencedSOPClassUID.ValidateCount() ;
			m_ReferencedSOPInstanceUID.ValidateCount() ;
			m_PurposeOfReferenceCodeSequence.Validate() ;
			m_ReferencedDigitalSignatureSequence.Validate() ;
			m_ReferencedSOPInstanceMACSequence.Validate() ;

		}


	}
}
