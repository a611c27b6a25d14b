/*
 * Lets a form receive a study's attributes together with which of three sources supplied them.
 */
using Reviewer.Common.IOD;

namespace Reviewer.FormInterfaces
{
    public enum AttributeSource
    {
        WorkList,
        PACS,
        Acuo
    }

    public interface IAttributeForm
    {
        void SetStudyAttributes(ReviewerStudy newStudy, AttributeSource attrSource);
    }
}
