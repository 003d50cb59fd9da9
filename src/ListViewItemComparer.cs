using System;
using System.Collections;
using System.Windows.Forms;

namespace NijigenFiler
{
	/// <summary>
	/// Sorts list rows by the text of one column; order 1 is ascending and -1 descending.
	/// </summary>
	public class ListViewItemComparer : IComparer
	{
		private int column;
		private int order;

		public ListViewItemComparer(int column, int order)
		{
			this.column = column;
			this.order = order;
		}

		public int Compare(object x, object y)
		{
			string a = ((ListViewItem)x).SubItems[column].Text;
			string b = ((ListViewItem)y).SubItems[column].Text;
			return string.Compare(a, b) * order;
		}
	}
}
