// Stand-in for the conditions, sort keys and stored filters of Janus.Windows.GridEX (commercial
// library, not available): a format condition gives its style to the rows whose column value
// matches; sort keys order the rows.
using System;
using System.Collections;

namespace Janus.Windows.GridEX
{
	public class GridEXFilterCondition
	{
		private GridEXColumn column;

		public GridEXColumn Column
		{
			get { return column; }
			set { column = value; }
		}

		private ConditionOperator conditionOperator;

		public ConditionOperator ConditionOperator
		{
			get { return conditionOperator; }
			set { conditionOperator = value; }
		}

		private object value1;

		public object Value1
		{
			get { return value1; }
			set { value1 = value; }
		}

		private readonly GridEXFormatStyle formatStyle = new GridEXFormatStyle();

		public GridEXFormatStyle FormatStyle
		{
			get { return formatStyle; }
		}

		/// <summary>Whether the row item's value in the condition's column satisfies the condition.</summary>
		internal bool Matches(GridEX grid, object item)
		{
			if (Column == null)
			{
				return false;
			}
			object value = grid.GetValue(item, Column);
			bool equal = object.Equals(value, Value1)
				|| (value != null && Value1 != null && value.ToString() == Value1.ToString());
			// Every operator other than Equal counts here as "not equal", so the row matches
			// whenever the values differ. Janus evaluates each operator on its own terms, such as
			// greater than or contains.
			return ConditionOperator == ConditionOperator.Equal ? equal : !equal;
		}
	}

	public class GridEXFormatCondition : GridEXFilterCondition
	{
		public GridEXFormatCondition()
		{
		}

		public GridEXFormatCondition(GridEXColumn column, ConditionOperator conditionOperator, object value1)
		{
			Column = column;
			ConditionOperator = conditionOperator;
			Value1 = value1;
		}
	}

	public class GridEXFormatConditionCollection : CollectionBase
	{
		private GridEXTable table;

		internal GridEXFormatConditionCollection(GridEXTable table)
		{
			this.table = table;
		}

		public int Add(GridEXFormatCondition condition)
		{
			return List.Add(condition);
		}

		protected override void OnInsertComplete(int index, object value)
		{
			table.FormatChanged();
		}

		protected override void OnClearComplete()
		{
			table.FormatChanged();
		}
	}

	public class GridEXSortKey
	{
		private GridEXColumn column;
		private SortOrder sortOrder;

		public GridEXSortKey(GridEXColumn column, SortOrder sortOrder)
		{
			this.column = column;
			this.sortOrder = sortOrder;
		}

		internal GridEXColumn Column
		{
			get { return column; }
		}

		internal SortOrder SortOrder
		{
			get { return sortOrder; }
		}
	}

	public class GridEXSortKeyCollection : CollectionBase
	{
		private GridEXTable table;

		internal GridEXSortKeyCollection(GridEXTable table)
		{
			this.table = table;
		}

		public int Add(GridEXSortKey sortKey)
		{
			return List.Add(sortKey);
		}

		protected override void OnInsertComplete(int index, object value)
		{
			table.SortChanged();
		}

		protected override void OnClearComplete()
		{
			table.SortChanged();
		}
	}

	/// <summary>
	/// This collection is empty in this stub and adds no typed Add or indexer to CollectionBase,
	/// unlike the Janus collection of stored filters.
	/// </summary>
	public class GridEXStoredFilterCollection : CollectionBase
	{
	}
}
