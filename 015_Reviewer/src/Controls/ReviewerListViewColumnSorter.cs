using System;
using System.Collections;
using System.Windows.Forms;

namespace Reviewer.Controls
{
	/// <summary>
	/// Compares list view items on one sub-item column, using typed Tag values when both sides
	/// share a type.
	/// </summary>
	public class ReviewerListViewColumnSorter : IComparer
	{
		// Specifies the column to be sorted
		private int columnToSort;
		// Specifies the order in which to sort (i.e. 'Ascending').
		private SortOrder sortOrder;
		
    public int SortColumn
		{
      get { return columnToSort;  }
      set { columnToSort = value; }
		}


		public SortOrder Order
		{
      get { return sortOrder;  }
      set { sortOrder = value; }
		}

		public ReviewerListViewColumnSorter()
		{
      sortOrder = SortOrder.None;
		}

		
    /// <summary>
    /// SortColumn must be a valid sub-item index for both items, or the indexer throws.
    /// </summary>
    public int Compare(object x, object y) // IComparer Member
		{
			var listxItem = (ListViewItem)x;
      var listyItem = (ListViewItem)y;
      var xSubitem = listxItem.SubItems[columnToSort];
      var ySubitem = listyItem.SubItems[columnToSort];

			int compareResult;

      // DateTime, long and int tags compare by value; mixed or missing tags fall back to
      // case-insensitive text in the current culture, so "10" sorts before "9".
      if (xSubitem.Tag is DateTime && ySubitem.Tag is DateTime) // Datetime
        compareResult = DateTime.Compare((DateTime)xSubitem.Tag, (DateTime)ySubitem.Tag);
      else if (xSubitem.Tag is long && ySubitem.Tag is long)
      {
        if ((long)xSubitem.Tag < (long)ySubitem.Tag)
          compareResult = -1;
        else if ((long)xSubitem.Tag == (long)ySubitem.Tag)
          compareResult = 0;
        else
          compareResult = 1;
      }
      else if (xSubitem.Tag is int && ySubitem.Tag is int)
      {
        if ((int)xSubitem.Tag < (int)ySubitem.Tag)
          compareResult = -1;
        else if ((int)xSubitem.Tag == (int)ySubitem.Tag)
          compareResult = 0;
        else
          compareResult = 1;
      }
      else // default to text
        compareResult = System.String.Compare(xSubitem.Text, ySubitem.Text, StringComparison.CurrentCultureIgnoreCase);


			// Calculate correct return value based on object comparison
      if (sortOrder == SortOrder.Ascending)
				// Ascending sort is selected, return normal result of compare operation
				return compareResult;
      else if (sortOrder == SortOrder.Descending)
				// Descending sort is selected, return negative result of compare operation
				return (-compareResult);
			else
				// Return '0' to indicate they are equal
				return 0;
		}
	}
}
