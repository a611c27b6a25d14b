// Stand-in for Crownwood DotNetMagic: the enums its controls take.
namespace Crownwood.DotNetMagic.Controls
{
    /// <summary>Whether a wizard button is shown.</summary>
    public enum Status
    {
        Show,
        Hide
    }

    /// <summary>Office colour schemes of the tab controls (kept, not drawn differently).</summary>
    public enum OfficeStyle
    {
        Plain,
        Light,
        LightEnhanced,
        Dark,
        DarkEnhanced,
        Soft,
        SoftEnhanced,
        Flat
    }

    /// <summary>How a title bar fills its background.</summary>
    public enum GradientColoring
    {
        ActiveCaption,
        LightBackToDarkBackground
    }

    /// <summary>Tab strip appearance.</summary>
    public enum VisualAppearance
    {
        MultiDocument,
        MultiForm,
        MultiBox
    }
}
