/*
 * Keeps a working list of ProductTax copies for one product and shows it two ways: SelectedTaxes,
 * a DataTable rebuilt from the list after every change, and AvaliableTaxes, the catalogue's taxes
 * whose id is not in the list. Add, AddAll, Remove, RemoveAll and EditTax change the list, then
 * rebuild the table and raise SelectedTaxesChanged and AvaliableTaxesChanged. The grid's current
 * row is mapped back to a list entry by its TaxId. The override flag, unlike the rows, is written
 * straight to the product.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

using ZalmeLin.Framework;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.ProductManagement.TaxEditors;

namespace ZalmeLin.ProductManagement.ProductTaxesEditor
{
	/// <summary>
	/// Taxes tab of the product editor: whether the product uses its own tax values instead of the
	/// shop's taxes, and which taxes with which values. The product editor writes ProductTaxList
	/// to the product when it saves.
	/// </summary>
	public class ProductOverrideTaxListTask : Task
	{
		#region Events

		public event EventHandler SelectedTaxesChanged;
		public event EventHandler UseOverrideTaxValuesChanged;
		public event EventHandler AvaliableTaxesChanged;
		public event EventHandler CurrentAvaliableTaxChanged;

		#endregion

		#region Fields

		private Product product = null;
		/// <summary>
		/// Working copies, and the only source for both SelectedTaxes and AvaliableTaxes.
		/// </summary>
		private ArrayList productTaxList = new ArrayList();
		/// <summary>
		/// Replaced by a new table on each rebuild, so a view must read it again on
		/// SelectedTaxesChanged.
		/// </summary>
		private DataTable selectedTaxes = null;
		private DataRow currentSelectedTax = null;
		private Tax currentAvaliableTax = null;

		#endregion

		public ProductOverrideTaxListTask()
		{
		}

		/// <summary>
		/// The product's own taxes are copied, so that a cancelled product editor leaves them as
		/// they were.
		/// </summary>
		protected override void SetUp()
		{
			base.SetUp();
			product = (Product)ObjectEditor.Model;
			// Rows marked Deleted are left out, so their taxes show up again as available.
			foreach (ProductTax productTax in product.ProductTaxCollection.Rows)
			{
				if (productTax.Status != EntityStatus.Deleted)
				{
					ProductTax copy = new ProductTax();
					productTax.CopyTo(copy);
					productTaxList.Add(copy);
				}
			}
			UpdateSelectedTaxes();
		}

		#region Properties

		/// <summary>
		/// The product's taxes as edited here (ProductTax rows).
		/// </summary>
		public IList ProductTaxList
		{
			get { return productTaxList; }
		}

		/// <summary>
		/// The product's taxes as a table: tax, percentage and flat value.
		/// </summary>
		public DataTable SelectedTaxes
		{
			get { return selectedTaxes; }
		}

		public DataRow CurrentSelectedTax
		{
			get { return currentSelectedTax; }
			set { currentSelectedTax = value; }
		}

		public bool UseOverrideTaxValues
		{
			// Read from the product itself, not from a copy.
			get { return product.UseOverrideTaxValues; }
		}

		/// <summary>
		/// The shop's taxes not yet given to the product.
		/// </summary>
		public object[] AvaliableTaxes
		{
			get
			{
				ArrayList result = new ArrayList();
				// For each shop tax the list is searched linearly: with shop taxes 1, 2 and 3 and
				// a list holding tax 2, the result is taxes 1 and 3.
				foreach (Tax tax in Catalogue.ActiveInstance.AllTaxes)
				{
					if (FindProductTax(tax.Id) == null)
					{
						result.Add(tax);
					}
				}
				return result.ToArray();
			}
		}

		public Tax CurrentAvaliableTax
		{
			get { return currentAvaliableTax; }
			set
			{
				currentAvaliableTax = value;
				if (CurrentAvaliableTaxChanged != null)
				{
					CurrentAvaliableTaxChanged(this, EventArgs.Empty);
				}
			}
		}

		#endregion

		#region Operations

		public void ToggleUseOverrideValues()
		{
			product.UseOverrideTaxValues = !product.UseOverrideTaxValues;
			if (UseOverrideTaxValuesChanged != null)
			{
				UseOverrideTaxValuesChanged(this, EventArgs.Empty);
			}
		}

		public void Add()
		{
			if (currentAvaliableTax == null)
			{
				return;
			}
			AddTax(currentAvaliableTax);
			// The added tax leaves AvaliableTaxes, so the choice is cleared, which raises
			// CurrentAvaliableTaxChanged.
			CurrentAvaliableTax = null;
			NotifyTaxesChanged();
		}

		public void AddAll()
		{
			// AvaliableTaxes is computed once into an array before the loop, so adding does not
			// disturb the iteration.
			foreach (Tax tax in AvaliableTaxes)
			{
				AddTax(tax);
			}
			CurrentAvaliableTax = null;
			NotifyTaxesChanged();
		}

		public void Remove()
		{
			ProductTax productTax = GetCurrentProductTax();
			if (productTax == null)
			{
				return;
			}
			productTaxList.Remove(productTax);
			NotifyTaxesChanged();
		}

		public void RemoveAll()
		{
			productTaxList.Clear();
			NotifyTaxesChanged();
		}

		/// <summary>
		/// Edits the percentage or flat value of the selected tax for this product.
		/// </summary>
		public void EditTax()
		{
			ProductTax productTax = GetCurrentProductTax();
			if (productTax == null)
			{
				return;
			}
			using (Form form = new Form())
			{
				TaxValueEditor editor = new TaxValueEditor();
				editor.Dock = DockStyle.Fill;
				editor.Title = productTax.Tax.Name;
				editor.IsTaxValuePercentage = productTax.IsTaxPercentage;
				editor.Percentage = productTax.Percentage;
				editor.FlatValue = productTax.FlatValue;

				Button butOK = new Button();
				butOK.Text = "OK";
				butOK.DialogResult = DialogResult.OK;
				butOK.Dock = DockStyle.Bottom;

				form.Text = productTax.Tax.Name;
				form.FormBorderStyle = FormBorderStyle.FixedDialog;
				form.StartPosition = FormStartPosition.CenterParent;
				form.MinimizeBox = false;
				form.MaximizeBox = false;
				form.ClientSize = new System.Drawing.Size(editor.Width, editor.Height + butOK.Height);
				form.Controls.Add(editor);
				form.Controls.Add(butOK);
				form.AcceptButton = butOK;

				// Closing the dialog any other way keeps the old values.
				if (form.ShowDialog() == DialogResult.OK)
				{
					// Only the value of the chosen kind is written, with the percentage flag set
					// to match.
					if (editor.IsTaxValuePercentage)
					{
						productTax.SetTaxValue(Convert.ToDouble(editor.Percentage), true);
					}
					else
					{
						productTax.SetTaxValue(Convert.ToDouble(editor.FlatValue), false);
					}
					productTax.ValidateTaxValue();
					NotifyTaxesChanged();
				}
			}
		}

		#endregion

		#region Helpers

		private void AddTax(Tax tax)
		{
			ProductTax productTax = new ProductTax();
			productTax.ProductId = product.Id;
			productTax.TaxId = tax.Id;
			// A new entry starts from the shop tax's own values and is marked applied.
			productTax.Percentage = tax.Percentage;
			productTax.FlatValue = tax.FlatValue;
			productTax.IsApplied = true;
			productTaxList.Add(productTax);
		}

		private ProductTax FindProductTax(int taxId)
		{
			foreach (ProductTax productTax in productTaxList)
			{
				if (productTax.TaxId == taxId)
				{
					return productTax;
				}
			}
			return null;
		}

		private ProductTax GetCurrentProductTax()
		{
			// A detached row belongs to no table; without a current row nothing is found.
			if (currentSelectedTax == null || currentSelectedTax.RowState == DataRowState.Detached)
			{
				return null;
			}
			// The row's TaxId column leads back to the list entry; the first entry with that id
			// wins.
			return FindProductTax(Convert.ToInt32(currentSelectedTax["TaxId"]));
		}

		private void UpdateSelectedTaxes()
		{
			DataTable table = new DataTable("ProductTax");
			table.Columns.Add("TaxId", typeof(int));
			table.Columns.Add("Name", typeof(string));
			table.Columns.Add("Percentage", typeof(double));
			table.Columns.Add("FlatValue", typeof(double));
			foreach (ProductTax productTax in productTaxList)
			{
				Tax tax = productTax.Tax;
				// A tax that cannot be resolved shows with an empty name.
				table.Rows.Add(new object[] {productTax.TaxId, tax == null ? "" : tax.Name, productTax.Percentage, productTax.FlatValue});
			}
			selectedTaxes = table;
			// The old row belongs to the discarded table, so the selection is reset.
			currentSelectedTax = null;
		}

		private void NotifyTaxesChanged()
		{
			// The table is rebuilt before the events so handlers read the new data.
			UpdateSelectedTaxes();
			if (SelectedTaxesChanged != null)
			{
				SelectedTaxesChanged(this, EventArgs.Empty);
			}
			if (AvaliableTaxesChanged != null)
			{
				AvaliableTaxesChanged(this, EventArgs.Empty);
			}
		}

		#endregion
	}
}
