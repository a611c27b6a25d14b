// Stand-in for Aspose.Pdf.Kit's License: this stand-in has no licence of its own to load, so setting one does nothing.
namespace Aspose.Pdf.Kit
{
    public class License
    {
        public void SetLicense(string licenseName)
        {
        }
    }
}
