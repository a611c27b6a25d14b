/*
 * Exposes the DICOM device configuration that an attribute content page has selected.
 */
using System.Windows;
using System.Windows.Controls;
using Reviewer.Common.IOD;
using Reviewer.Configuration.Application;

namespace Reviewer.AttributeContentPages
{
    public interface IAttributeContentPage
    {
        DicomDeviceConfiguration SelectedDevice { get; }
    }
}
