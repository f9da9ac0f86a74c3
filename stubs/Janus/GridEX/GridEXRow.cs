// Stand-in for Janus.Windows.GridEX.GridEXRow and the selected item collection (commercial library,
// not available): a grid row gives its bound item (a DataRowView for a DataTable source); the
// selected items are the selected rows in grid order.
using System;
using System.Collections;
using System.Windows.Forms;

namespace Janus.Windows.GridEX
{
	public class GridEXRow
	{
		private object dataRow;
		private int position;

		internal GridEXRow(object dataRow, int position)
		{
			this.dataRow = dataRow;
			this.position = position;
		}

		public object DataRow
		{
			get { return dataRow; }
		}

		public RowType RowType
		{
			get { return RowType.Record; }
		}
	}

	public class GridEXSelectedItem
	{
		private GridEX grid;
		private int position;

		internal GridEXSelectedItem(GridEX grid, int position)
		{
			this.grid = grid;
			this.position = position;
		}

		internal int Position
		{
			get { return position; }
		}

		public GridEXRow GetRow()
		{
			return grid.GetRow(position);
		}
	}

	public class GridEXSelectedItemCollection : IEnumerable
	{
		private GridEX grid;

		internal GridEXSelectedItemCollection(GridEX grid)
		{
			this.grid = grid;
		}

		public int Count
		{
			get { return grid.ViewControl.SelectedRows.Count; }
		}

		/// <summary>Selects the row at the position.</summary>
		public void Add(int position)
		{
			if (position >= 0 && position < grid.ViewControl.Rows.Count)
			{
				grid.ViewControl.Rows[position].Selected = true;
			}
		}

		public void Clear()
		{
			grid.ViewControl.ClearSelection();
		}

		private ArrayList Items()
		{
			ArrayList positions = new ArrayList();
			foreach (DataGridViewRow row in grid.ViewControl.SelectedRows)
			{
				positions.Add(row.Index);
			}
			positions.Sort();
			ArrayList items = new ArrayList();
			foreach (int position in positions)
			{
				items.Add(new GridEXSelectedItem(grid, position));
			}
			return items;
		}

		public IEnumerator GetEnumerator()
		{
			return Items().GetEnumerator();
		}
	}
}
