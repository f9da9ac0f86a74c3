// Stand-in for Janus.Windows.GridEX.GridEX (commercial library, not available): a grid on a
// DataGridView that shows the rows of its DataSource (DataTable, DataView, DataSet member or list)
// with the columns of its RootTable; it sorts, selects one or many rows, edits cells and raises
// SelectionChanged, RowDoubleClick and RowDrag. Row positions are positions in the bound list in
// its current (sorted) order.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Janus.Windows.GridEX
{
	public class GridEX : Control, ISupportInitialize
	{
		#region Fields

		private DataGridView view;
		private object dataSource;
		private string dataMember = "";
		private IList list;
		private GridEXTable rootTable;
		private GridEXSelectedItemCollection selectedItems;
		private GridEXLayout designTimeLayout;
		private InheritableBoolean allowEdit = InheritableBoolean.Default;
		private SelectionMode selectionMode = SelectionMode.SingleSelection;
		private bool columnAutoResize;
		private bool initializing;
		private bool rebuilding;
		private Font boldFont;
		private Rectangle dragBox = Rectangle.Empty;
		private MouseButtons dragButton = MouseButtons.None;
		private static readonly Image noImage = new Bitmap(1, 1);

		#endregion

		public event EventHandler SelectionChanged;
		public event RowActionEventHandler RowDoubleClick;
		public event RowDragEventHandler RowDrag;

		#region Constructors

		public GridEX()
		{
			rootTable = new GridEXTable(this);
			selectedItems = new GridEXSelectedItemCollection(this);
			view = new DataGridView();
			view.Dock = DockStyle.Fill;
			view.AutoGenerateColumns = false;
			view.AllowUserToAddRows = false;
			view.AllowUserToDeleteRows = false;
			view.AllowUserToResizeRows = false;
			view.RowHeadersVisible = false;
			view.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			view.MultiSelect = false;
			view.BackgroundColor = SystemColors.Window;
			view.BorderStyle = System.Windows.Forms.BorderStyle.None;
			view.EnableHeadersVisualStyles = false;
			// Its own binding context lets the view fill its rows before it sits on a form.
			view.BindingContext = new BindingContext();
			view.SelectionChanged += new EventHandler(view_SelectionChanged);
			view.CellDoubleClick += new DataGridViewCellEventHandler(view_CellDoubleClick);
			view.CellMouseDown += new DataGridViewCellMouseEventHandler(view_CellMouseDown);
			view.CellFormatting += new DataGridViewCellFormattingEventHandler(view_CellFormatting);
			view.DataError += new DataGridViewDataErrorEventHandler(view_DataError);
			view.MouseDown += new MouseEventHandler(view_MouseDown);
			view.MouseMove += new MouseEventHandler(view_MouseMove);
			view.MouseUp += new MouseEventHandler(view_MouseUp);
			view.Click += new EventHandler(view_Click);
			view.DoubleClick += new EventHandler(view_DoubleClick);
			view.KeyDown += new KeyEventHandler(view_KeyDown);
			view.KeyUp += new KeyEventHandler(view_KeyUp);
			view.KeyPress += new KeyPressEventHandler(view_KeyPress);
			Controls.Add(view);
		}

		#endregion

		#region Properties

		internal DataGridView ViewControl
		{
			get { return view; }
		}

		public object DataSource
		{
			get { return dataSource; }
			set
			{
				dataSource = value;
				Rebind();
			}
		}

		internal string DataMember
		{
			get { return dataMember; }
			set
			{
				dataMember = value;
				Rebind();
			}
		}

		public GridEXTable RootTable
		{
			get { return rootTable; }
		}

		public GridEXLayout DesignTimeLayout
		{
			get { return designTimeLayout; }
			set
			{
				designTimeLayout = value;
				if (value != null)
				{
					rebuilding = true;
					try
					{
						value.ApplyTo(rootTable);
					}
					finally
					{
						rebuilding = false;
					}
					RefreshColumns();
				}
			}
		}

		/// <summary>The number of rows the grid shows.</summary>
		public int RowCount
		{
			get { return list == null ? 0 : list.Count; }
		}

		/// <summary>The position of the current row, -1 when there is none.</summary>
		public int Row
		{
			get { return view.CurrentCell == null ? -1 : view.CurrentCell.RowIndex; }
			set
			{
				if (value < 0 || value >= view.Rows.Count)
				{
					view.CurrentCell = null;
					return;
				}
				foreach (DataGridViewCell cell in view.Rows[value].Cells)
				{
					if (cell.Visible)
					{
						view.CurrentCell = cell;
						break;
					}
				}
				view.Rows[value].Selected = true;
			}
		}

		public GridEXSelectedItemCollection SelectedItems
		{
			get { return selectedItems; }
		}

		public SelectionMode SelectionMode
		{
			get { return selectionMode; }
			set
			{
				selectionMode = value;
				view.MultiSelect = value == SelectionMode.MultipleSelection;
			}
		}

		public InheritableBoolean AllowEdit
		{
			get { return allowEdit; }
			set
			{
				allowEdit = value;
				view.ReadOnly = value == InheritableBoolean.False;
			}
		}

		public bool ColumnAutoResize
		{
			get { return columnAutoResize; }
			set
			{
				columnAutoResize = value;
				view.AutoSizeColumnsMode = value ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
			}
		}

		public InheritableBoolean ColumnHeaders
		{
			get { return view.ColumnHeadersVisible ? InheritableBoolean.True : InheritableBoolean.False; }
			set { view.ColumnHeadersVisible = value != InheritableBoolean.False; }
		}

		public GridLines GridLines
		{
			get { return view.CellBorderStyle == DataGridViewCellBorderStyle.SingleHorizontal ? GridLines.Horizontal : GridLines.Both; }
			set
			{
				switch (value)
				{
					case GridLines.None:
						view.CellBorderStyle = DataGridViewCellBorderStyle.None;
						break;
					case GridLines.Horizontal:
						view.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
						break;
					case GridLines.Vertical:
						view.CellBorderStyle = DataGridViewCellBorderStyle.SingleVertical;
						break;
					default:
						view.CellBorderStyle = DataGridViewCellBorderStyle.Single;
						break;
				}
			}
		}

		public Color GridLineColor
		{
			get { return view.GridColor; }
			set { view.GridColor = value; }
		}

		public BorderStyle BorderStyle
		{
			get { return view.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyle.None : BorderStyle.FixedSingle; }
			set { view.BorderStyle = value == BorderStyle.None ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
		}

		public ScrollBars ScrollBars
		{
			get { return view.ScrollBars == System.Windows.Forms.ScrollBars.None ? ScrollBars.None : ScrollBars.Automatic; }
			set { view.ScrollBars = value == ScrollBars.None ? System.Windows.Forms.ScrollBars.None : System.Windows.Forms.ScrollBars.Both; }
		}

		/// <summary>
		/// Only the table view exists in this stub. The getter always gives TableView and the
		/// setter ignores its value, unlike GridEX, which can also show its rows as cards.
		/// </summary>
		public View View
		{
			get { return View.TableView; }
			set { }
		}

		private InheritableBoolean columnSetHeaders;

		public InheritableBoolean ColumnSetHeaders
		{
			get { return columnSetHeaders; }
			set { columnSetHeaders = value; }
		}

		private Color flatBorderColor;

		public Color FlatBorderColor
		{
			get { return flatBorderColor; }
			set { flatBorderColor = value; }
		}

		private bool groupByBoxVisible;

		/// <summary>
		/// Only stored: this stub draws no group-by box and never groups rows. GridEX shows a
		/// group-by box where column headers can be dropped to group the rows by those columns.
		/// </summary>
		public bool GroupByBoxVisible
		{
			get { return groupByBoxVisible; }
			set { groupByBoxVisible = value; }
		}

		private int groupIndent;

		/// <summary>
		/// Like the other grouping settings below, this is only stored here, because the stub never
		/// groups rows.
		/// </summary>
		public int GroupIndent
		{
			get { return groupIndent; }
			set { groupIndent = value; }
		}

		private GroupMode groupMode;

		public GroupMode GroupMode
		{
			get { return groupMode; }
			set { groupMode = value; }
		}

		private GroupRowVisualStyle groupRowVisualStyle;

		public GroupRowVisualStyle GroupRowVisualStyle
		{
			get { return groupRowVisualStyle; }
			set { groupRowVisualStyle = value; }
		}

		private InheritableBoolean hideColumnsWhenGrouped;

		public InheritableBoolean HideColumnsWhenGrouped
		{
			get { return hideColumnsWhenGrouped; }
			set { hideColumnsWhenGrouped = value; }
		}

		private HideSelection hideSelection;

		public HideSelection HideSelection
		{
			get { return hideSelection; }
			set { hideSelection = value; }
		}

		private GridLineStyle gridLineStyle;

		public GridLineStyle GridLineStyle
		{
			get { return gridLineStyle; }
			set { gridLineStyle = value; }
		}

		private ThemedArea themedAreas;

		public ThemedArea ThemedAreas
		{
			get { return themedAreas; }
			set { themedAreas = value; }
		}

		private readonly GridEXControlStyle controlStyle = new GridEXControlStyle();

		public GridEXControlStyle ControlStyle
		{
			get { return controlStyle; }
		}

		private readonly GridEXControlStyle editorsControlStyle = new GridEXControlStyle();

		public GridEXControlStyle EditorsControlStyle
		{
			get { return editorsControlStyle; }
		}

		private readonly GridEXFormatStyle focusCellFormatStyle = new GridEXFormatStyle();

		public GridEXFormatStyle FocusCellFormatStyle
		{
			get { return focusCellFormatStyle; }
		}

		private readonly GridEXFormatStyle groupByBoxFormatStyle = new GridEXFormatStyle();

		public GridEXFormatStyle GroupByBoxFormatStyle
		{
			get { return groupByBoxFormatStyle; }
		}

		private readonly GridEXFormatStyle groupByBoxInfoFormatStyle = new GridEXFormatStyle();

		public GridEXFormatStyle GroupByBoxInfoFormatStyle
		{
			get { return groupByBoxInfoFormatStyle; }
		}

		private readonly GridEXFormatStyle groupRowFormatStyle = new GridEXFormatStyle();

		public GridEXFormatStyle GroupRowFormatStyle
		{
			get { return groupRowFormatStyle; }
		}

		private readonly GridEXFormatStyle headerFormatStyle = new GridEXFormatStyle();

		public GridEXFormatStyle HeaderFormatStyle
		{
			get { return headerFormatStyle; }
		}

		private readonly GridEXFormatStyle rowFormatStyle = new GridEXFormatStyle();

		public GridEXFormatStyle RowFormatStyle
		{
			get { return rowFormatStyle; }
		}

		private readonly GridEXFormatStyle selectedFormatStyle = new GridEXFormatStyle();

		public GridEXFormatStyle SelectedFormatStyle
		{
			get { return selectedFormatStyle; }
		}

		private readonly GridEXFormatStyle tableHeaderFormatStyle = new GridEXFormatStyle();

		public GridEXFormatStyle TableHeaderFormatStyle
		{
			get { return tableHeaderFormatStyle; }
		}

		#endregion

		#region Methods

		public void BeginInit()
		{
			initializing = true;
		}

		public void EndInit()
		{
			initializing = false;
			ApplyStyles();
			RefreshColumns();
		}

		/// <summary>Rebuilds the root table's columns from the fields of the data source.</summary>
		public void RetrieveStructure()
		{
			ResolveList();
			rebuilding = true;
			rootTable.FormatConditions.Clear();
			rootTable.Columns.Clear();
			DataView dataView = list as DataView;
			if (dataView != null && dataView.Table != null)
			{
				rootTable.Key = dataView.Table.TableName;
			}
			if (list != null)
			{
				foreach (PropertyDescriptor property in ListBindingHelper.GetListItemProperties(list))
				{
					GridEXColumn column = new GridEXColumn(property.Name, ColumnType.Text);
					column.DataType = property.PropertyType;
					if (dataView != null && dataView.Table.Columns.Contains(property.Name))
					{
						column.Caption = dataView.Table.Columns[property.Name].Caption;
					}
					rootTable.Columns.Add(column);
				}
			}
			rebuilding = false;
			RefreshColumns();
		}

		public void AutoSizeColumns()
		{
			view.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
		}

		/// <summary>The row at the position, or null when there is none.</summary>
		public GridEXRow GetRow(int position)
		{
			if (list == null || position < 0 || position >= list.Count)
			{
				return null;
			}
			return new GridEXRow(list[position], position);
		}

		internal object GetValue(object item, GridEXColumn column)
		{
			string member = column.DataMember;
			if (item == null || member == null || member.Length == 0)
			{
				return null;
			}
			DataRowView rowView = item as DataRowView;
			if (rowView != null)
			{
				return rowView.Row.Table.Columns.Contains(member) ? rowView[member] : null;
			}
			PropertyDescriptor property = TypeDescriptor.GetProperties(item).Find(member, true);
			return property == null ? null : property.GetValue(item);
		}

		/// <summary>Binds the view again after the data source or data member changed.</summary>
		internal void Rebind()
		{
			ResolveList();
			if (rootTable.Columns.Count == 0 && list != null)
			{
				RetrieveStructure();
			}
			else
			{
				RefreshColumns();
			}
		}

		private void ResolveList()
		{
			object source = dataSource;
			string member = dataMember.Length > 0 ? dataMember : rootTable.DataMember;
			DataSet dataSet = source as DataSet;
			if (dataSet != null)
			{
				source = member.Length > 0 && dataSet.Tables.Contains(member)
					? dataSet.Tables[member]
					: (dataSet.Tables.Count > 0 ? dataSet.Tables[0] : null);
			}
			if (source is DataTable)
			{
				list = ((DataTable)source).DefaultView;
			}
			else if (source is IListSource)
			{
				list = ((IListSource)source).GetList();
			}
			else if (source is IList)
			{
				list = (IList)source;
			}
			else if (source is IEnumerable)
			{
				list = new ArrayList();
				foreach (object item in (IEnumerable)source)
				{
					list.Add(item);
				}
			}
			else
			{
				list = null;
			}
		}

		/// <summary>Rebuilds the view's columns from the root table and binds the rows.</summary>
		internal void RefreshColumns()
		{
			if (initializing || rebuilding)
			{
				return;
			}
			view.DataSource = null;
			view.Columns.Clear();
			foreach (GridEXColumn column in rootTable.Columns)
			{
				view.Columns.Add(column.CreateViewColumn());
			}
			view.DataSource = list;
		}

		/// <summary>Orders the rows by the root table's sort keys.</summary>
		internal void ApplySort()
		{
			DataView dataView = list as DataView;
			if (dataView == null)
			{
				return;
			}
			string sort = "";
			foreach (GridEXSortKey sortKey in rootTable.SortKeys)
			{
				if (sortKey.Column == null || sortKey.Column.DataMember.Length == 0)
				{
					continue;
				}
				if (sort.Length > 0)
				{
					sort += ", ";
				}
				sort += "[" + sortKey.Column.DataMember + "]" + (sortKey.SortOrder == SortOrder.Descending ? " DESC" : " ASC");
			}
			dataView.Sort = sort;
		}

		private void ApplyStyles()
		{
			if (!RowFormatStyle.BackColor.IsEmpty)
			{
				view.DefaultCellStyle.BackColor = RowFormatStyle.BackColor;
				view.BackgroundColor = RowFormatStyle.BackColor;
			}
			if (!RowFormatStyle.ForeColor.IsEmpty)
			{
				view.DefaultCellStyle.ForeColor = RowFormatStyle.ForeColor;
			}
			if (!SelectedFormatStyle.BackColor.IsEmpty)
			{
				view.DefaultCellStyle.SelectionBackColor = SelectedFormatStyle.BackColor;
			}
			if (!SelectedFormatStyle.ForeColor.IsEmpty)
			{
				view.DefaultCellStyle.SelectionForeColor = SelectedFormatStyle.ForeColor;
			}
			if (!HeaderFormatStyle.BackColor.IsEmpty)
			{
				view.ColumnHeadersDefaultCellStyle.BackColor = HeaderFormatStyle.BackColor;
			}
			if (!HeaderFormatStyle.ForeColor.IsEmpty)
			{
				view.ColumnHeadersDefaultCellStyle.ForeColor = HeaderFormatStyle.ForeColor;
			}
		}

		#endregion

		#region View events

		private void view_SelectionChanged(object sender, EventArgs e)
		{
			if (SelectionChanged != null)
			{
				SelectionChanged(this, e);
			}
		}

		private void view_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex >= 0 && RowDoubleClick != null)
			{
				RowDoubleClick(this, new RowActionEventArgs(GetRow(e.RowIndex)));
			}
		}

		private void view_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
		{
			// A right click makes the row under the mouse current before the context menu opens.
			if (e.Button == MouseButtons.Right && e.RowIndex >= 0 && !view.Rows[e.RowIndex].Selected)
			{
				view.ClearSelection();
				Row = e.RowIndex;
			}
		}

		private void view_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			if (list == null || e.RowIndex < 0 || e.RowIndex >= list.Count)
			{
				return;
			}
			if ((e.Value == null || e.Value == DBNull.Value) && view.Columns[e.ColumnIndex] is DataGridViewImageColumn)
			{
				// An image cell without a value shows no image (Mono draws its error image for null).
				e.Value = noImage;
				e.FormattingApplied = true;
			}
			object item = list[e.RowIndex];
			foreach (GridEXFormatCondition condition in rootTable.FormatConditions)
			{
				if (condition.Matches(this, item))
				{
					GridEXFormatStyle style = condition.FormatStyle;
					if (style.FontBold == TriState.True)
					{
						if (boldFont == null)
						{
							boldFont = new Font(view.Font, FontStyle.Bold);
						}
						e.CellStyle.Font = boldFont;
					}
					if (!style.ForeColor.IsEmpty)
					{
						e.CellStyle.ForeColor = style.ForeColor;
					}
					if (!style.BackColor.IsEmpty)
					{
						e.CellStyle.BackColor = style.BackColor;
					}
				}
			}
		}

		private void view_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			// A value the cell cannot show or take is left as it is, as the grid does.
			e.ThrowException = false;
		}

		private void view_MouseDown(object sender, MouseEventArgs e)
		{
			DataGridView.HitTestInfo hit = view.HitTest(e.X, e.Y);
			if (hit.Type == DataGridViewHitTestType.Cell)
			{
				Size dragSize = SystemInformation.DragSize;
				dragBox = new Rectangle(e.X - dragSize.Width / 2, e.Y - dragSize.Height / 2, dragSize.Width, dragSize.Height);
				dragButton = e.Button;
			}
			else
			{
				dragBox = Rectangle.Empty;
			}
			OnMouseDown(e);
		}

		private void view_MouseMove(object sender, MouseEventArgs e)
		{
			if (dragBox != Rectangle.Empty && e.Button != MouseButtons.None && !dragBox.Contains(e.X, e.Y))
			{
				dragBox = Rectangle.Empty;
				if (RowDrag != null)
				{
					RowDrag(this, new RowDragEventArgs(dragButton));
				}
			}
			OnMouseMove(e);
		}

		private void view_MouseUp(object sender, MouseEventArgs e)
		{
			dragBox = Rectangle.Empty;
			OnMouseUp(e);
		}

		private void view_Click(object sender, EventArgs e)
		{
			OnClick(e);
		}

		private void view_DoubleClick(object sender, EventArgs e)
		{
			OnDoubleClick(e);
		}

		private void view_KeyDown(object sender, KeyEventArgs e)
		{
			OnKeyDown(e);
		}

		private void view_KeyUp(object sender, KeyEventArgs e)
		{
			OnKeyUp(e);
		}

		private void view_KeyPress(object sender, KeyPressEventArgs e)
		{
			OnKeyPress(e);
		}

		#endregion

		#region Control overrides

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			view.Focus();
		}

		protected override void OnContextMenuStripChanged(EventArgs e)
		{
			base.OnContextMenuStripChanged(e);
			view.ContextMenuStrip = ContextMenuStrip;
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			boldFont = null;
		}

		#endregion
	}
}
