/*
 * Root levels for DICOM query and retrieve: patient or study.
 */
namespace Reviewer.Common
{
	public enum QueryRetrieveLevel
	{
		PatientRoot,
		StudyRoot
	}
}
