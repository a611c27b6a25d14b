/*
 * Callback signatures: one receives a changed search-item string, the other takes no arguments.
 */
namespace Reviewer.Common.IO
{
    public delegate void DICOMDirectoryBrowseSearchItemChanged(string searchItem);
    public delegate void DICOMDirectoryBrowserChanged();
}
