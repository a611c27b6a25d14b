/*
 * Defines constant overlay name strings for the bottom and right rulers.
 */
namespace Reviewer.Controls
{
  public class OverlayNames
  {
    public const string BottomRuler = "Ruler.Bottom";
    public const string RightRuler = "Ruler.Right";
  }
}
