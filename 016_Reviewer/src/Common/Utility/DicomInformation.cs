/*
 * Constant UID prefixes and version name; IsLicensedUid seeds its license list with the same two
 * prefixes.
 */
namespace Reviewer.Common.Utility
{
    public class DicomInformation
    {
        public const string OldApplicationImplementationUidPrefix = "1.2.840.114191";
        public const string ApplicationImplementationUidPrefix = "2.16.840.1.114444";
        public const string ApplicationImplementationVersionName = "RVWR";
    }
}
