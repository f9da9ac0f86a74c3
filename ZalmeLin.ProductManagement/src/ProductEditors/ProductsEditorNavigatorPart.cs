/*
 * Shows a single drop-down of the products in the current category and keeps it in step with the
 * current row. ProductRowRender turns a data row into its Name text, and one shared formatter
 * built on that render feeds both bindings. BindControls binds the item list to ProductsInCategory
 * and the selected item to CurrentRow. The combo box is created in InitializeComponent, which the
 * constructor runs, so it exists before any later BindControls call clears it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using Janus.Windows.EditControls;
using ZalmeLin.Framework.Binding;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.Binding.ControlsRender;
using ZalmeLin.Framework.Binding.PropertyTypeBridge;

namespace ZalmeLin.ProductManagement.ProductEditors
{
	#region Product row render
	/// <summary>
	/// Render for combobox items
	/// </summary>
	public class ProductRowRender : ControlRender 
	{
		/// <summary>
		/// Method return display text
		/// </summary>
		public override string GetText(object obj)
		{
			string result = string.Empty;
			// Any other object, or a row whose table has no Name column, yields the empty string
			// instead of throwing; a row whose Name is Chair yields Chair.
			if( obj != null && obj is DataRow && ((DataRow)obj).Table != null && 
				((DataRow)obj).Table.Columns != null && ((DataRow)obj).Table.Columns.Contains("Name") )
			{
				result = ((DataRow)obj)["Name"].ToString();
			}
			return result;
		}
	}
	#endregion
	/// <summary>
	/// Navigator for switching between products of the current category.
	/// </summary>
	public class ProductsEditorNavigatorPart : ZalmeLin.Framework.EditFlow.UiPart
	{
		private Janus.Windows.EditControls.UIComboBox cmbProductsInCurrentCategory;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// One formatter serves both the item list and the selected item, so both are rendered by
		/// the same ProductRowRender; the second constructor argument is passed as true.
		/// </summary>
		private IItemsCollectionFormatter productsFormatter = new ObjectToUiComboBoxItemFormatter( new ProductRowRender(), true );

		#region Constructor, destructor

		public ProductsEditorNavigatorPart()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
    
		#endregion

		#region Bind controls overriden method

		/// <summary>
		/// Bind controls with helper methods
		/// </summary>
		protected override void BindControls()
		{
			// The items are cleared before binding so a repeated call does not keep entries from
			// an earlier list next to the new one.
			this.cmbProductsInCurrentCategory.Items.Clear();

			base.BindControls ();

			BindListProperty( cmbProductsInCurrentCategory, "Items", "ProductsInCategory", productsFormatter, PropertyBindingFlags.Bidirectional );
			// The same formatter object is cast to IViewFormatter here, so it must implement that
			// interface as well, or the cast throws InvalidCastException.
			BindProperty(cmbProductsInCurrentCategory, "SelectedItem", "CurrentRow", (IViewFormatter)productsFormatter);
		}

		#endregion
		#region Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.cmbProductsInCurrentCategory = new Janus.Windows.EditControls.UIComboBox();
			this.SuspendLayout();
			// 
			// cmbProductsInCurrentCategory
			// 
			this.cmbProductsInCurrentCategory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cmbProductsInCurrentCategory.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
			this.cmbProductsInCurrentCategory.Location = new System.Drawing.Point(8, 5);
			this.cmbProductsInCurrentCategory.Name = "cmbProductsInCurrentCategory";
			this.cmbProductsInCurrentCategory.SelectedValue = "";
			this.cmbProductsInCurrentCategory.Size = new System.Drawing.Size(448, 21);
			this.cmbProductsInCurrentCategory.TabIndex = 0;
			this.cmbProductsInCurrentCategory.Text = "";
			// 
			// ProductsEditorNavigatorPart
			// 
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.cmbProductsInCurrentCategory);
			this.Name = "ProductsEditorNavigatorPart";
			this.Size = new System.Drawing.Size(456, 32);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
