// Stand-in for Aspose.Words' License: this stand-in has no licence of its own to load, so setting one does nothing.
namespace Aspose.Words
{
    public class License
    {
        public void SetLicense(string licenseName)
        {
        }
    }
}
