// Stand-in for Janus.Windows.GridEX.GridEXColumn and its collection (commercial library, not
// available): a grid column bound to a data member, with caption, width, visibility and format;
// changes show at once on the grid's view.
using System;
using System.Collections;
using System.Windows.Forms;

namespace Janus.Windows.GridEX
{
	public class GridEXColumn
	{
		#region Fields

		private GridEXTable table;
		private string key = "";
		private string dataMember = "";
		private string caption = "";
		private bool visible = true;
		private int width;
		private string formatString = "";
		private bool allowSort = true;
		private bool allowSize = true;
		private bool allowDrag = true;
		private bool readOnly;
		private ColumnType columnType = ColumnType.Text;
		private Type dataType;
		internal DataGridViewColumn viewColumn;

		#endregion

		internal GridEXColumn(string key, ColumnType columnType)
		{
			this.key = key;
			this.dataMember = key;
			this.caption = key;
			this.columnType = columnType;
		}

		#region Properties

		internal GridEXTable Table
		{
			get { return table; }
			set { table = value; }
		}

		public string Key
		{
			get { return key; }
			set { key = value; }
		}

		internal string DataMember
		{
			get { return dataMember; }
			set { dataMember = value; }
		}

		internal ColumnType ColumnType
		{
			get { return columnType; }
			set { columnType = value; }
		}

		public int Index
		{
			get { return table == null ? -1 : table.Columns.IndexOf(this); }
		}

		public string Caption
		{
			get { return caption; }
			set
			{
				caption = value;
				if (viewColumn != null)
				{
					viewColumn.HeaderText = value;
				}
			}
		}

		public bool Visible
		{
			get { return visible; }
			set
			{
				visible = value;
				if (viewColumn != null)
				{
					viewColumn.Visible = value;
					if (viewColumn.DataGridView != null)
					{
						// Mono shares a filling grid's width out again among the shown columns at its next layout.
						viewColumn.DataGridView.PerformLayout();
					}
				}
			}
		}

		public int Width
		{
			get { return viewColumn != null ? viewColumn.Width : width; }
			set
			{
				width = value;
				if (viewColumn != null && value > 0)
				{
					viewColumn.Width = value;
				}
			}
		}

		public string FormatString
		{
			get { return formatString; }
			set
			{
				formatString = value;
				if (viewColumn != null)
				{
					viewColumn.DefaultCellStyle.Format = value;
				}
			}
		}

		public bool AllowSort
		{
			get { return allowSort; }
			set
			{
				allowSort = value;
				if (viewColumn != null)
				{
					viewColumn.SortMode = value ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
				}
			}
		}

		public bool AllowSize
		{
			get { return allowSize; }
			set
			{
				allowSize = value;
				if (viewColumn != null)
				{
					viewColumn.Resizable = value ? DataGridViewTriState.True : DataGridViewTriState.False;
				}
			}
		}

		/// <summary>
		/// Only stored: it never reaches the view column, so in this stub the setting does not
		/// decide whether the column can be dragged, unlike the library grid.
		/// </summary>
		public bool AllowDrag
		{
			get { return allowDrag; }
			set { allowDrag = value; }
		}

		internal bool ReadOnly
		{
			get { return readOnly; }
			set { readOnly = value; }
		}

		internal Type DataType
		{
			get { return dataType; }
			set { dataType = value; }
		}

		#endregion

		/// <summary>Builds the view column that shows this column.</summary>
		internal DataGridViewColumn CreateViewColumn()
		{
			DataGridViewColumn column;
			if (columnType == ColumnType.Image || dataType == typeof(byte[]))
			{
				DataGridViewImageColumn imageColumn = new DataGridViewImageColumn();
				imageColumn.DefaultCellStyle.NullValue = null;
				imageColumn.ImageLayout = DataGridViewImageCellLayout.Zoom;
				column = imageColumn;
			}
			else if (columnType == ColumnType.CheckBox || dataType == typeof(bool))
			{
				column = new DataGridViewCheckBoxColumn();
			}
			else
			{
				column = new DataGridViewTextBoxColumn();
			}
			column.Name = key;
			column.DataPropertyName = dataMember;
			column.HeaderText = caption;
			column.Visible = visible;
			if (width > 0)
			{
				column.Width = width;
			}
			column.DefaultCellStyle.Format = formatString;
			column.SortMode = allowSort ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
			column.Resizable = allowSize ? DataGridViewTriState.True : DataGridViewTriState.False;
			column.ReadOnly = readOnly;
			viewColumn = column;
			return column;
		}
	}

	public class GridEXColumnCollection : CollectionBase
	{
		private GridEXTable table;

		internal GridEXColumnCollection(GridEXTable table)
		{
			this.table = table;
		}

		public GridEXColumn this[int index]
		{
			get { return (GridEXColumn)List[index]; }
		}

		public GridEXColumn this[string key]
		{
			get
			{
				foreach (GridEXColumn column in List)
				{
					if (string.Compare(column.Key, key, true) == 0)
					{
						return column;
					}
				}
				return null;
			}
		}

		public GridEXColumn Add(string key, ColumnType columnType)
		{
			GridEXColumn column = new GridEXColumn(key, columnType);
			List.Add(column);
			return column;
		}

		internal int Add(GridEXColumn column)
		{
			return List.Add(column);
		}

		internal int IndexOf(GridEXColumn column)
		{
			return List.IndexOf(column);
		}

		protected override void OnInsertComplete(int index, object value)
		{
			((GridEXColumn)value).Table = table;
			table.StructureChanged();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			((GridEXColumn)value).Table = null;
			table.StructureChanged();
		}

		protected override void OnClearComplete()
		{
			table.StructureChanged();
		}
	}
}
