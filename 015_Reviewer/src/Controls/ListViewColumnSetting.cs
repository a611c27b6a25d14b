using System;

namespace Reviewer.Controls
{
  /// <summary>
  /// One column's saved layout inside ListViewSettings: header text, width and display order.
  /// Sorts by DisplayIndex, as ListViewColumnSettingsComparer does.
  /// </summary>
  [Serializable]
  public class ListViewColumnSetting : IComparable<ListViewColumnSetting>
  {
    public string HeaderText { get; set; }
    public int Width { get; set; }
    public int DisplayIndex { get; set; }

    public ListViewColumnSetting()
    {
    }

    public ListViewColumnSetting(string headerText, int width, int displayIndex)
    {
      HeaderText = headerText;
      Width = width;
      DisplayIndex = displayIndex;
    }

    public int CompareTo(ListViewColumnSetting other)
    {
      return new ListViewColumnSettingsComparer().Compare(this, other);
    }
  }
}
