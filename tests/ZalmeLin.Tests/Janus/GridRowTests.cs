using System;
using System.Data;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using Xunit;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.Tests.Janus
{
	/// <summary>
	/// The framework's grid helpers (WinUtils) on the grid stand-in, as the catalogue and order
	/// editors use them: finding a record selects it and makes it the current row, in the grid's
	/// sort order, and the focused data row is read back from the current row.
	/// </summary>
	[Collection("WinForms")]
	public class GridRowTests : IDisposable
	{
		private readonly Form form = new Form();
		private readonly GridEX grid = new GridEX();

		public GridRowTests()
		{
			DataTable table = new DataTable("orders");
			table.Columns.Add("Id", typeof(int));
			table.Columns.Add("Name", typeof(string));
			table.Rows.Add(3, "c");
			table.Rows.Add(1, "a");
			table.Rows.Add(2, "b");
			grid.Dock = DockStyle.Fill;
			form.Controls.Add(grid);
			form.Show();
			grid.DataSource = table;
			grid.RetrieveStructure();
			grid.RootTable.SortKeys.Add(new GridEXSortKey(grid.RootTable.Columns["Id"], global::Janus.Windows.GridEX.SortOrder.Ascending));
		}

		public void Dispose()
		{
			form.Dispose();
		}

		[Fact]
		public void LocatingARecordSelectsItAndMakesItCurrent()
		{
			Assert.True(WinUtils.LocateGridRow(grid, "Id", 2));

			Assert.Equal(1, grid.Row);
			Assert.Equal(1, grid.SelectedItems.Count);
			Assert.Equal("b", WinUtils.GetFocusedRow(grid)["Name"]);
		}

		[Fact]
		public void LocatingAMissingRecordFallsBackToTheFirstRowInSortOrder()
		{
			Assert.False(WinUtils.LocateGridRow(grid, "Id", 9));

			Assert.Equal(0, grid.Row);
			Assert.Equal("a", WinUtils.GetFocusedRow(grid)["Name"]);
		}
	}
}
