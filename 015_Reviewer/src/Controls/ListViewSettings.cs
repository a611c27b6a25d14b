/*
 * Orders column settings by DisplayIndex alone, ascending, and holds a serializable list of them
 * that starts empty rather than null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Reviewer.Controls
{
  public class ListViewColumnSettingsComparer : IComparer<ListViewColumnSetting>
  {
    public int Compare(ListViewColumnSetting lx, ListViewColumnSetting ly)
    {
      if (lx.DisplayIndex < ly.DisplayIndex)
        return -1;

      if (lx.DisplayIndex > ly.DisplayIndex)
        return 1;

      // Equal indexes give 0, so duplicate DisplayIndex values are not ordered among themselves.
      return 0;
    }
  }


  [Serializable]
  public class ListViewSettings
  {
    public List<ListViewColumnSetting> ColumnSettings { get; set; }

    public ListViewSettings()
    {
      ColumnSettings = new List<ListViewColumnSetting>();
    }
  }
}
