// Stand-in for Janus.Windows.GridEX.GridEXTable (commercial library, not available): the root table
// of a grid: its columns, sort keys, format conditions and the group condition.
using System;
using System.Collections;

namespace Janus.Windows.GridEX
{
	public class GridEXTable
	{
		private GridEX grid;
		private GridEXColumnCollection columns;
		private GridEXSortKeyCollection sortKeys;
		private GridEXFormatConditionCollection formatConditions;
		private GridEXFilterCondition groupCondition = new GridEXFilterCondition();
		private GridEXStoredFilterCollection storedFilters = new GridEXStoredFilterCollection();
		private string key = "";
		private string dataMember = "";

		internal GridEXTable(GridEX grid)
		{
			this.grid = grid;
			columns = new GridEXColumnCollection(this);
			sortKeys = new GridEXSortKeyCollection(this);
			formatConditions = new GridEXFormatConditionCollection(this);
		}

		#region Properties

		internal GridEX Grid
		{
			get { return grid; }
		}

		public GridEXColumnCollection Columns
		{
			get { return columns; }
		}

		public GridEXSortKeyCollection SortKeys
		{
			get { return sortKeys; }
		}

		public GridEXFormatConditionCollection FormatConditions
		{
			get { return formatConditions; }
		}

		public GridEXFilterCondition GroupCondition
		{
			get { return groupCondition; }
		}

		public GridEXStoredFilterCollection StoredFilters
		{
			get { return storedFilters; }
		}

		/// <summary>
		/// Only stored: in this stub the group condition is never applied to the rows whatever this
		/// is set to.
		/// </summary>
		private bool useGroupCondition;

		public bool UseGroupCondition
		{
			get { return useGroupCondition; }
			set { useGroupCondition = value; }
		}

		public string Key
		{
			get { return key; }
			set { key = value; }
		}

		public string DataMember
		{
			get { return dataMember; }
			set
			{
				dataMember = value;
				grid.Rebind();
			}
		}

		#endregion

		internal void StructureChanged()
		{
			grid.RefreshColumns();
		}

		internal void SortChanged()
		{
			grid.ApplySort();
		}

		internal void FormatChanged()
		{
			grid.Invalidate(true);
		}
	}
}
