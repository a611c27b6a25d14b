/*
 * Builds exceptions that carry a DICOM response along with the message text. Each static factory
 * creates the exception through the private constructor. It then fills Response with a US status
 * under tag 0x0900 and an LO under 0x0902 that holds the same comment text. The attribute
 * factories also add an AT element under 0x1005 that lists the tags concerned. Callers throw the
 * returned object and can read Response to build a reply.
 */
using System;
using System.Collections;

using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.Exceptions
{
  public class DicomException : ApplicationException
  {
    /// <summary>
    /// Created with the object, so Response is never null when a factory starts adding to it.
    /// </summary>
    private DataElement.Sequence m_Response = new DataElement.Sequence();
    public DataElement.Sequence Response { get { return m_Response; } }

    // This is made 'private' so only the static Fail* routines below can create it.
    private DicomException(string debugMsg) : base(debugMsg)
    {
    }

    /// <summary>
    /// Create a DicomException of the 'processing error' type.
    /// </summary>
    static public DicomException FailProcessingError(string errorComment)
    {
      DicomException exc = new DicomException(errorComment);

      // Only the status value differs between factories: 0x0110 here, and 0x0106, 0x0120 and
      // 0x0122 in the others. The comment text lands in both the exception message and the
      // response.
      exc.Response.Add(new US((DicomTag)0x0900, 0x0110), Sequence.DupFlag.Replace);
      exc.Response.Add(new LO((DicomTag)0x0902, errorComment), Sequence.DupFlag.Replace);

      return exc;
    }

    static public DicomException FailInvalidAttributeValue(DicomTag attribute, string errorComment)
    {
        DicomException exc = new DicomException(errorComment);

        exc.Response.Add(new US((DicomTag)0x0900, 0x0106), Sequence.DupFlag.Replace);
        // Count has to be set before indexing, so that the element holds exactly one tag, which is
        // then filled at index 0.
        AT at = new AT((DicomTag)0x1005);
        at.Count = 1;
        AT.AttributeTag attTag = new AT.AttributeTag((uint)attribute);
        at[0] = attTag;
        exc.Response.Add(new LO((DicomTag)0x0902, errorComment), Sequence.DupFlag.Replace);
        exc.Response.Add(at, Sequence.DupFlag.Replace);

        return exc;
    }

    #region Public Methods and Operators

    /// <summary>
    /// The fail missing attribute.
    /// </summary>
    /// <param name="missingAttribute">
    /// The missing attribute.
    /// </param>
    /// <param name="errorComment">
    /// The error comment.
    /// </param>
    /// <returns>
    /// The LorbeRio.Common.Lib.Exceptions.DicomException.
    /// </returns>
    public static DicomException FailMissingAttribute(DicomTag missingAttribute, string errorComment)
    {
        DicomException exc = new DicomException(errorComment);

        exc.Response.Add(new US((DicomTag)0x0900, 0x0120), Sequence.DupFlag.Replace);
        AT at = new AT((DicomTag)0x1005);
        at.Count = 1;
        AT.AttributeTag attTag = new AT.AttributeTag((uint)missingAttribute);
        at[0] = attTag;
        exc.Response.Add(at, Sequence.DupFlag.Replace);
        exc.Response.Add(new LO((DicomTag)0x0902, errorComment), Sequence.DupFlag.Replace);

        return exc;
    }

    /// <summary>
    /// The fail missing attributes.
    /// </summary>
    /// <param name="missingAttributes">
    /// The missing attributes.
    /// </param>
    /// <param name="errorComment">
    /// The error comment.
    /// </param>
    /// <returns>
    /// The LorbeRio.Common.Lib.Exceptions.DicomException.
    /// </returns>
    public static DicomException FailMissingAttributes(ArrayList missingAttributes, string errorComment)
    {
        DicomException exc = new DicomException(errorComment);

        exc.Response.Add(new US((DicomTag)0x0900, 0x0120), Sequence.DupFlag.Replace);

        AT at = new AT((DicomTag)0x1005);

        // Sized from the list, so an empty list still yields an AT element, with no tags, that is
        // added to the response.
        at.Count = missingAttributes.Count;

        for (int ia = 0; ia < at.Count; ia++)
        {
            // A null element, or one that cannot be unboxed to uint, throws here, and no exception
            // object is returned.
            uint dicomTagRaw = (uint)missingAttributes[ia];

            AT.AttributeTag attTag = new AT.AttributeTag(dicomTagRaw);

            at[ia] = attTag;
        }

        exc.Response.Add(at, Sequence.DupFlag.Replace);
        exc.Response.Add(new LO((DicomTag)0x0902, errorComment), Sequence.DupFlag.Replace);

        return exc;
    }

    #endregion

    static public DicomException SOPClassNotSupported(string sopClass, string errorComment)
    {
        DicomException exc = new DicomException(errorComment);

        exc.Response.Add(new US((DicomTag)0x0900, 0x0122), Sequence.DupFlag.Replace);
        exc.Response.Add(new LO((DicomTag)0x0902, errorComment), Sequence.DupFlag.Replace);

        return exc;
    }
  }
}
