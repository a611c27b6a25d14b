// Stand-in for Crownwood DotNetMagic: the drawing styles its controls take (kept, not drawn differently).
namespace Crownwood.DotNetMagic.Common
{
    public enum VisualStyle
    {
        Plain,
        IDE,
        IDE2005,
        Office2003,
        Office2007Blue,
        Office2007Silver,
        Office2007Black
    }
}
