/*
 * Compares a template Sequence with a message Sequence by walking both element arrays together in
 * tag order. Each kind of mismatch sets a flag that is exposed as a read-only property, and
 * invokes an optional CompareError callback with a text report. Elements whose tags match are
 * compared by CompareElement. An SQ element recurses through CompareSequences item by item, so
 * flags from any depth land on the same instance. Nothing resets the flags, so they accumulate
 * over every comparison run on one instance.
 */
using LorbeRio.Common.Lib;
using LogInfo = LorbeRio.Common.Lib.LogInfo;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.Exceptions;
namespace LorbeRio.Common.Lib.DataElement
{
    public class SequenceComparer
    {
        /// <summary>
        /// Set when an element with this tag appears in only one side, whatever its content. The
        /// NonNull variants are set only when the unmatched element holds at least one value.
        /// </summary>
        private bool m_ElementsMissingFromTemplate;
        private bool m_ElementsMissingFromMessage;
        private bool m_NonNullElementsMissingFromMessage;
        private bool m_NonNullElementsMissingFromTemplate;
        /// <summary>
        /// Set for any matched pair that compares unequal. It is always raised together with
        /// exactly one of the three flags below, which classify the pair by whether the template
        /// side, the message side or neither is empty.
        /// </summary>
        private bool m_TemplateElementDiffersFromMessageElement;
        private bool m_NullTemplateElementDiffersFromMessageElement;
        private bool m_TemplateElementDiffersFromNullMessageElement;
        private bool m_NonEmptyTemplateElementDiffersFromNonEmptyMessageElement;
        /// <summary>
        /// Optional callbacks, one per flag. Each one that is set receives a descriptive message
        /// when its flag is raised, and a null callback only suppresses the message, not the flag.
        /// </summary>
        private DataElementBase.CompareError m_ElementsMissingFromTemplateError;
        private DataElementBase.CompareError m_ElementsMissingFromMessageError;
        private DataElementBase.CompareError m_NonNullElementsMissingFromTemplateError;
        private DataElementBase.CompareError m_NonNullElementsMissingFromMessageError;
        private DataElementBase.CompareError m_TemplateElementDiffersFromMessageElementError;
        private DataElementBase.CompareError m_NullTemplateElementDiffersFromMessageElementError;
        private DataElementBase.CompareError m_TemplateElementDiffersFromNullMessageElementError;
        private DataElementBase.CompareError m_NonEmptyTemplateElementDiffersFromNonEmptyMessageElementError;
        private Sequence m_Template;

        public bool ElementsMissingFromTemplate
        {
            get
            {
                return m_ElementsMissingFromTemplate;
            }
        }

        public bool ElementsMissingFromMessage
        {
            get
            {
                return m_ElementsMissingFromMessage;
            }
        }

        public bool NonNullElementsMissingFromMessage
        {
            get
            {
                return m_NonNullElementsMissingFromMessage;
            }
        }

        public bool NonNullElementsMissingFromTemplate
        {
            get
            {
                return m_NonNullElementsMissingFromTemplate;
            }
        }

        public bool TemplateElementDiffersFromMessageElement
        {
            get
            {
                return m_TemplateElementDiffersFromMessageElement;
            }
        }

        public bool NullTemplateElementDiffersFromMessageElement
        {
            get
            {
                return m_NullTemplateElementDiffersFromMessageElement;
            }
        }

        public bool TemplateElementDiffersFromNullMessageElement
        {
            get
            {
                return m_TemplateElementDiffersFromNullMessageElement;
            }
        }

        public bool NonEmptyTemplateElementDiffersFromNonEmptyMessageElement
        {
            get
            {
                return m_NonEmptyTemplateElementDiffersFromNonEmptyMessageElement;
            }
        }

        public DataElementBase.CompareError ElementsMissingFromTemplateError
        {
            get
            {
                return m_ElementsMissingFromTemplateError;
            }
            set
            {
                m_ElementsMissingFromTemplateError = value;
            }
        }

        public DataElementBase.CompareError ElementsMissingFromMessageError
        {
            get
            {
                return m_ElementsMissingFromMessageError;
            }
            set
            {
                m_ElementsMissingFromMessageError = value;
            }
        }

        public DataElementBase.CompareError NonNullElementsMissingFromMessageError
        {
            get
            {
                return m_NonNullElementsMissingFromMessageError;
            }
            set
            {
                m_NonNullElementsMissingFromMessageError = value;
            }
        }

        public DataElementBase.CompareError NonNullElementsMissingFromTemplateError
        {
            get
            {
                return m_NonNullElementsMissingFromTemplateError;
            }
            set
            {
                m_NonNullElementsMissingFromTemplateError = value;
            }
        }

        public DataElementBase.CompareError TemplateElementDiffersFromMessageElementError
        {
            get
            {
                return m_TemplateElementDiffersFromMessageElementError;
            }
            set
            {
                m_TemplateElementDiffersFromMessageElementError = value;
            }
        }

        public DataElementBase.CompareError NullTemplateElementDiffersFromMessageElementError
        {
            get
            {
                return m_NullTemplateElementDiffersFromMessageElementError;
            }
            set
            {
                m_NullTemplateElementDiffersFromMessageElementError = value;
            }
        }

        public DataElementBase.CompareError TemplateElementDiffersFromNullMessageElementError
        {
            get
            {
                return m_TemplateElementDiffersFromNullMessageElementError;
            }
            set
            {
                m_TemplateElementDiffersFromNullMessageElementError = value;
            }
        }

        public DataElementBase.CompareError NonEmptyTemplateElementDiffersFromNonEmptyMessageElementError
        {
            get
            {
                return m_NonEmptyTemplateElementDiffersFromNonEmptyMessageElementError;
            }
            set
            {
                m_NonEmptyTemplateElementDiffersFromNonEmptyMessageElementError = value;
            }
        }

        /// <summary>
        /// Holds the most recent message that an element's CompareTo passed to CompareErrorFcn.
        /// ErrMsg puts it first in its report.
        /// </summary>
        private string m_ErrorMsg = "";

        public SequenceComparer(Sequence template)
        {
            m_Template = template;
        }

        /// <summary>
        /// Builds "Name GGGG:EEEE" with group and element as four hex digits, or just the numbers
        /// when Name is null or empty. For example, Name "PatientID" with group 0x10 and element
        /// 0x20 gives "PatientID 0010:0020".
        /// </summary>
        private string TagName(DataElementBase element)
        {
            string temp = "";
            if (element.Name != null && element.Name.Length > 0)
            {
                temp += element.Name;
                temp += " ";
            }
            temp += string.Format("{0}:{1}", element.Tag.Group.ToString("X04"), element.Tag.Element.ToString("X04"));

            return temp;
        }

        /// <summary>
        /// Combines the last element-level message with the tag name and indented dumps of both
        /// elements, so a callback sees the detail and the full values.
        /// </summary>
        private string ErrMsg(DataElementBase templateElement, DataElementBase messageElement)
        {
            string temp = m_ErrorMsg;

            temp += string.Format("\r\nElement {0} differs.", TagName(templateElement));

            temp += string.Format("\r\nTemplate {0}", templateElement.Dump("  "));

            temp += string.Format("\r\nMessage {0}", messageElement.Dump("  "));
            return temp;
        }

        /// <summary>
        /// Passed as the CompareError for element comparisons; it stores the message and traces it.
        /// Returning false tells a CompareTo that checks the callback result, such as Unknown's, to
        /// stop at the first difference instead of reporting every byte.
        /// </summary>
        private bool CompareErrorFcn(string errorMsg)
        {
            m_ErrorMsg = errorMsg;
            if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
            {
                LogMsg.Trace(LogInfo.Subsystem, "SequenceComparer.CompareElement. {0}", errorMsg);
            }
            return false;
        }

        private void CompareElement(DataElementBase templateElement, DataElementBase messageElement)
        {
            // The choice between recursion and a value comparison is based on the template
            // element's type. The message element is then cast to SQ and throws if it is of
            // another type.
            if (templateElement is SQ)
            {
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
                {
                    LogMsg.Trace(LogInfo.Subsystem, "SequenceComparer.CompareElement. Comparing sequence");
                }
                var thisSq = (SQ)templateElement;
                var msgSq = (SQ)messageElement;
                // Items are paired by position, so differing item counts mark the whole sequence
                // as different and skip every item comparison.
                if (thisSq.Count != msgSq.Count)
                {
                    if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
                    {
                        LogMsg.Trace(LogInfo.Subsystem, "SequenceComparer.CompareElement. Sequence counts differ");
                    }
                    m_TemplateElementDiffersFromMessageElement = true;
                    if (m_TemplateElementDiffersFromMessageElementError != null)
                    {
                        string msg = string.Format("Sequence {0} differs.", TagName(templateElement));
                        msg += string.Format("\r\nTemplate Count {0}", thisSq.Count.ToString());
                        msg += string.Format("\r\nTemplate {0}", templateElement.Dump("  "));
                        msg += string.Format("\r\nMessage Count {0}", msgSq.Count.ToString());
                        msg += string.Format("Message {0}", messageElement.Dump("  "));

                        m_TemplateElementDiffersFromMessageElementError(msg);
                    }
                    return;
                }
                // Each item pair is compared as a nested Sequence, which can set any of the
                // missing or differing flags for elements inside the items.
                for (int i = 0; i < thisSq.Count; i++)
                {
                    Sequence templateItem = thisSq[i];
                    Sequence msgItem = msgSq[i];

                    CompareSequences(templateItem, msgItem);
                }
            }
            else
            {
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
                {
                    LogMsg.Trace(LogInfo.Subsystem, "SequenceComparer.CompareElement. Comparing Element");
                }
                // A false result marks the general differs flag first, then exactly one category.
                // An empty template wins over an empty message, so if both were empty the pair is
                // counted as a null template.
                if (!templateElement.CompareTo(messageElement, CompareErrorFcn))
                {
                    if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
                    {
                        LogMsg.Trace(LogInfo.Subsystem, "SequenceComparer.CompareElement. Comparison failed");
                    }
                    m_TemplateElementDiffersFromMessageElement = true;
                    if (m_TemplateElementDiffersFromMessageElementError != null)
                    {
                        string msg = ErrMsg(templateElement, messageElement);
                        m_TemplateElementDiffersFromMessageElementError(msg);
                    }

                    if (templateElement.Count == 0)
                    {
                        m_NullTemplateElementDiffersFromMessageElement = true;
                        if (m_NullTemplateElementDiffersFromMessageElementError != null)
                        {
                            string msg = ErrMsg(templateElement, messageElement);
                            m_NullTemplateElementDiffersFromMessageElementError(msg);
                        }
                    }
                    else if (messageElement.Count == 0)
                    {
                        m_TemplateElementDiffersFromNullMessageElement = true;
                        if (m_TemplateElementDiffersFromNullMessageElementError != null)
                        {
                            string msg = ErrMsg(templateElement, messageElement);
                            m_TemplateElementDiffersFromNullMessageElementError(msg);
                        }
                    }
                    else
                    {
                        m_NonEmptyTemplateElementDiffersFromNonEmptyMessageElement = true;
                        if (m_NonEmptyTemplateElementDiffersFromNonEmptyMessageElementError != null)
                        {
                            string msg = ErrMsg(templateElement, messageElement);
                            m_NonEmptyTemplateElementDiffersFromNonEmptyMessageElementError(msg);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Merges two tag-ordered arrays like a sorted-list merge: a smaller template tag means the
        /// template element is absent from the message, equal tags are compared, and otherwise the
        /// message element is absent from the template. For example, template tags 10, 20, 30
        /// against message tags 10, 30, 40 compare 10 and 30, report 20 missing from the message,
        /// and leave 40 for the trailing loop. The pairing is only meaningful when both sides are
        /// sorted by tag.
        /// </summary>
        private void CompareSequences(Sequence templateSequence, Sequence messageSequence)
        {
            int iMessage = 0;
            int iTemplate = 0;
            var template = templateSequence.ToArray();
            var message = messageSequence.ToArray();
            DataElementBase templateElement = null;
            DataElementBase messageElement = null;
            if (LogInfo.Subsystem.CheckLevel(LogLevel.Dump))
            {
                LogMsg.Dump(LogInfo.Subsystem, "SequenceComparer.CompareSequences.\r\nTemplate\r\n{0}\r\n\r\nMessage\r\n{1}",
                                                        templateSequence.Dump("    "), messageSequence.Dump("    "));
            }

            while ((iMessage < message.Length) && (iTemplate < template.Length))
            {
                messageElement = message[iMessage];
                templateElement = template[iTemplate];

                if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
                {
                    LogMsg.Trace(LogInfo.Subsystem,
                                    string.Format("SequenceComparer.CompareSequences. Template[{0}] {1} Message[{2}] {3}",
                                                        iTemplate.ToString("X"),
                                                        templateElement.Tag.Tag.ToString("X"),
                                                        iMessage.ToString("X"),
                                                        messageElement.Tag.Tag.ToString("X")));
                }

                // The message has already moved past this template tag, so only the template index
                // advances and the same message element is tested again.
                if (messageElement.Tag.Tag > templateElement.Tag.Tag)
                {
                    // There's an element missing from the message
                    m_ElementsMissingFromMessage = true;
                    if (m_ElementsMissingFromMessageError != null)
                    {
                        string msg = string.Format("Element {0} found in template is missing from message", TagName(templateElement));
                        m_ElementsMissingFromMessageError(msg);
                    }

                    if (templateElement.Count > 0)
                    {
                        if (m_NonNullElementsMissingFromMessageError != null)
                        {
                            string msg = string.Format("Element {0} found in template is missing from message", TagName(templateElement));
                            m_NonNullElementsMissingFromMessageError(msg);
                        }
                        m_NonNullElementsMissingFromMessage = true;
                    }
                    iTemplate++;
                }
                else if (messageElement.Tag == templateElement.Tag)
                {
                    CompareElement(templateElement, messageElement);
                    iTemplate++;
                    iMessage++;
                }
                else
                {
                    // There's an element missing from the template
                    m_ElementsMissingFromTemplate = true;
                    if (m_ElementsMissingFromTemplateError != null)
                    {
                        string msg = string.Format("Element {0} found in message is missing from template ", TagName(messageElement));
                        m_ElementsMissingFromTemplateError(msg);
                    }

                    if (messageElement.Count > 0)
                    {
                        if (m_NonNullElementsMissingFromTemplateError != null)
                        {
                            string msg = string.Format("Element {0} found in message is missing from template", TagName(messageElement));
                            m_NonNullElementsMissingFromTemplateError(msg);
                        }
                        m_NonNullElementsMissingFromTemplate = true;
                    }
                    iMessage++;
                }
            }
            if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
            {
                LogMsg.Trace(LogInfo.Subsystem, 
                                "SequenceComparer.CompareSequences.\r\n\tMessage Comparison complete.\r\n\tTemplate Index {0} Message Index {1}",
                                                    iTemplate.ToString("X"), iMessage.ToString("X"));
            }

            // Whatever remains in the template after the merge has no counterpart in the message.
            // Only one of these two trailing loops can have work, because the merge stops as soon
            // as either side runs out.
            while (iTemplate < template.Length)
            {
                templateElement = template[iTemplate++];

                m_ElementsMissingFromMessage = true;
                if (m_ElementsMissingFromMessageError != null)
                {
                    string msg = string.Format("Element {0} found in template is missing from message", TagName(templateElement));
                    m_ElementsMissingFromMessageError(msg);
                }

                if (templateElement.Count > 0)
                {
                    if (m_NonNullElementsMissingFromMessageError != null)
                    {
                        string msg = string.Format("Element {0} found in template is missing from message", TagName(templateElement));
                        m_NonNullElementsMissingFromMessageError(msg);
                    }
                    m_NonNullElementsMissingFromMessage = true;
                }
            }

            // Leftover message elements are reported as missing from the template, with the
            // NonNull flag added when they hold values.
            while (iMessage < message.Length)
            {
                messageElement = message[iMessage];

                m_ElementsMissingFromTemplate = true;
                if (m_ElementsMissingFromTemplateError != null)
                {
                    string msg = string.Format("Element {0} found in message is missing from template ", TagName(messageElement));
                    m_ElementsMissingFromTemplateError(msg);
                }

                if (messageElement.Count > 0)
                {
                    if (m_NonNullElementsMissingFromTemplateError != null)
                    {
                        string msg = string.Format("Element {0} found in message is missing from template", TagName(messageElement));
                        m_NonNullElementsMissingFromTemplateError(msg);
                    }
                    m_NonNullElementsMissingFromTemplate = true;
                }
                iMessage++;
            }
        }
        /// <summary>
        /// Compares the template supplied to the constructor with the given message; the caller
        /// then reads the result properties. Calling it again on the same instance adds to the
        /// earlier flags instead of clearing them.
        /// </summary>
        public void CompareSequences(Sequence message)
        {
            CompareSequences(m_Template, message);
        }
    }
}
