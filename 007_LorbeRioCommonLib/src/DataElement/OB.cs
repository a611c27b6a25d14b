using System;
using System.Collections.Generic;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.DataElement
{
    /// <summary>
    /// OB DICOM data value representation class
    /// </summary>
    public sealed class OB : OData
    {
        #region Properties

        /// <summary>
        /// Number of data values
        /// </summary>
        public override int Count {
            get 
            {
                // The count is the raw stream length in bytes, since each OB value is one byte; a
                // stream over int.MaxValue bytes would wrap negative in this cast.
                var dataStreamLength = DataStreamLength;
                var count = (int) dataStreamLength;
                return count;
            }
            // Assigning a count always throws, so callers that set Count generically must not be
            // handed an OB.
            set { throw new ApplicationException("Unsupported"); }
        }

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="tag">DicomTag</param>
        public OB(DicomTag tag)
            : base(tag, VR.OB, DataTypes.ByteData)
        {
        }

        /// <summary>
        /// Copies the contents of the current object to another. Copies the specified OB's data contents to the new OB. 
        /// </summary>
        /// <param name="to">OB object to copy to</param>
        public OB CopyTo( OB to )
        {
            // Defaults to LinkData read mode; the other overload lets the caller choose how the
            // data is carried over.
            return CopyTo( to, DicomReadMode.LinkData );
        }

        /// <summary>
        /// Copies the contents of the current object to another, overriding the data with the given data 
        /// </summary>
        /// <param name="to">OB object to copy to</param>
        /// <param name="readMode"></param>
        public OB CopyTo( OB to, DicomReadMode readMode )
        {
            // Header fields are copied first, then the byte data, so the target ends up as a full
            // copy of this element.
            base.CopyTo( to );
            CopyDataTo( to, readMode );

            return to;
        }

        /// <summary>
        /// Creates an OB object as a copy of this one
        /// </summary>
        /// <returns>The new OB object</returns>
        public override DataElementBase Copy()
        {
            return Copy( DicomReadMode.LinkData );
        }

        /// <summary>
        /// Creates an OB object as a copy of this one, overriding the data with the given data after read
        /// </summary>
        /// <param name="readMode"></param>
        /// <returns>The new OB object</returns>
        public DataElementBase Copy( DicomReadMode readMode )
        {
            // The new element keeps this element's tag.
            return CopyTo( new OB( Tag ), readMode );
        }

        /// <summary>
        /// Reads Information/"Byte data" bytes afer the XML Element
        /// </summary>
        /// <param name="e"></param>
        /// <param name="count"></param>
        public override void ReadDataXml( System.Xml.XmlNode e, int count )
        {
            ReadDataHeaderXml( e, count );
            if( e.ChildNodes == null )
            {
                return;
            }

            // The writer is set to implicit little endian before bytes are put, so the stored
            // order does not depend on the earlier syntax.
            m_TransferSyntax = TransferSyntaxInfo.LittleEndianImplicitVR;
            // Space is sized at the count of bytes the header gives; each child's hex string
            // supplies its own bytes.
            var array = DataWriter( DataTypes.ShortData, count );

            string value;
            int len, i;
            foreach( System.Xml.XmlElement child in  e.ChildNodes )
            {
                // Every child must carry a "value" attribute; a missing one aborts the whole read
                // with a FormatException.
                value = Misc.XmlSupport.AttributeStringValue( child, "value", null );
                if( value == null )
                {
                    throw new System.FormatException( "Bad XmlElement. values not found" );
                }

                // Two hex digits make one byte, so "0AFF" gives two bytes; an odd trailing digit
                // is dropped.
                len = value.Length/2;
                for( i = 0; i < len; i++ )
                {
                    // Convert.ToByte with base 16 throws a FormatException on any non-hex pair.
                    array.PutByte( Convert.ToByte( value.Substring( i*2, 2 ), 16 ) );
                }
            }
        }

        /// <summary>
        /// A function to write the values of the current Data value representation object
        /// </summary>
        /// <param name="doc">The XML document to which the elements belong.</param>
        /// <param name="parent">Other document structures for which the ParentNode can be Attribute, Document, DocumentFragment, Element, EntityReference. An exception is thrown if the parentNode is other than the above.</param>
        public override void WriteXml( System.Xml.XmlDocument doc, System.Xml.XmlElement parent )
        {
            var count = Count;

            var elem = WriteXmlHeader( doc, parent );

            var array = DataReader();
            while( count > 0 )
            {
                var child = doc.CreateElement( "bytes" );
                var attr = doc.CreateAttribute( "value" );

                var str = "";
                var len = count;

                // Output is split into "bytes" elements of at most 32 bytes each, so 70 bytes
                // become children of 32, 32 and 6 bytes.
                if( len > 32 )
                {
                    len = 32;
                }
                count -= len;

                var data = new byte[len];
                // Bytes are read in order from the same reader, so each child continues where the
                // previous one stopped.
                array.GetByteArray( data, 0, (uint)len );
                var in_ = 0;
                while( len-- > 0 )
                {
                    // Each byte is written as two uppercase hex digits, which matches the
                    // two-digit pairs ReadDataXml parses.
                    str += data[in_++].ToString( "X02" );
                }
                attr.Value = str;

                child.SetAttributeNode( attr );
                elem.AppendChild( child );
            }
        }

        /// <summary>
        /// CAlled to convert the OB to another data type. 
        /// </summary>
        /// <param name="dataElementType"></param>
        /// <returns></returns>
        public override DataElementBase ConvertTo( Type dataElementType )
        {
            // Conversion to OW copies the byte data into a new element with the same tag.
            if( dataElementType == typeof( OW ) )
            {
                var newOw = new OW( Tag );
                CopyDataTo( newOw );

                return newOw;
            }
            if( dataElementType == typeof( OB ) )
            {
                // Converting to OB hands back this same instance, not a copy.
                return this;
            }

            // Any other target type gives null, so callers must check the result.
            return null;
        }
    }

    /// <summary>
    /// Class for subsystem logging information
    /// </summary>
    class LogInfo
    {
        /// <summary>
        /// Created once per type load and shared by all logging in this namespace.
        /// </summary>
        private static LogSubsystem s_SubSystem = new LogSubsystem( "LorbeRio.Common.Lib.DataElement", "Logs DICOM data elements, including parsing of all input and output streams into DICOM data elements" );
        internal static LogSubsystem Subsystem { get { return s_SubSystem; } }
    }
}
