/*
 * A WinForms editor part for a delivery charge. BindControls sets the list captions and then,
 * through BindMember, ties the name, charge type, costs, free-delivery threshold, regions, taxes
 * and band grid to model members, including which controls are enabled. When the region or tax
 * selection lists change, the part raises SelectedRegionsChanged or SelectedTaxesChanged.
 * Double-clicking a band row raises EditCurrentRange, which is bound to the same EditRange member
 * as the Edit Band button. Resizing the common tab stretches the band grid to fill the space
 * between its label and the button panel.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.ProductManagement.ShippingEditors
{
	public partial class ShippingEditorPart : ZalmeLin.ProductManagement.BaseRowEditorWithTab
	{
		/// <summary>
		/// Vertical gap in pixels. tbpCommon_SizeChanged leaves twice this between the bottom of
		/// the band grid and the button panel.
		/// </summary>
		private readonly int ControlSpace = 15;
		public event EventHandler SelectedRegionsChanged;
		public event EventHandler SelectedTaxesChanged;
		public event EventHandler EditCurrentRange;

		public ShippingEditorPart()
		{
			InitializeComponent();
			// Row double-clicks go through OnEditCurrentRange, so they only reach the model once
			// BindControls has bound EditCurrentRange.
			tgRanges.grdData.RowDoubleClick += new Janus.Windows.GridEX.RowActionEventHandler(grdData_RowDoubleClick);
			InitTabs();
 	        tgRanges.grdData.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
            tgRanges.grdData.FlatBorderColor = Color.FromArgb(((System.Int32)(((System.Byte)(114)))), ((System.Int32)(((System.Byte)(152)))), ((System.Int32)(((System.Byte)(189))))); 
		}

		private void grdData_RowDoubleClick(object sender, Janus.Windows.GridEX.RowActionEventArgs e)
		{
			OnEditCurrentRange();
		}

		#region Control Bindings
		protected override void BindControls()
		{
			#region Captions settings
			// These captions replace the designer's generic "Available" and "Selected" captions.
			uctRegions.AvailableListCaption = "Available Regions";
			uctRegions.SelectedListCaption = "Regions where the delivery charge is applicable";

			uctTaxes.AvailableListCaption = "Available Taxes";
			uctTaxes.SelectedListCaption = "Taxes applicable to the delivery charge";
			#endregion

			base.BindControls();
			
			#region Main bindings
			base.BindMember(txtName, "Text", "Name");
			
			// Bound with no model member name. The AllShippingType setter fills the combo only
			// while it has no items.
			base.BindMember(this, "AllShippingType");
			base.BindMember(cmbShippingType, "SelectedValue", "ShippingType");	
		
			base.BindMember(cbxFreeOverPrice, "Checked", "FreeOverAmountPriceAvailable");
			base.BindMember(numFreeOverAmountPrice, "Value", "FreeOverAmountPrice");
			// Follows the same flag as the checkbox, so the threshold box is greyed out while free
			// delivery is unticked.
			base.BindMember(numFreeOverAmountPrice, "Enabled", "FreeOverAmountPriceAvailable");
			
			base.BindMember(numBaseCost, "Value", "BaseCost");
			base.BindMember(numPerItemCost, "Value", "PerItemCost");
			#endregion

			#region Regions
			base.BindMember(this, "AllRegions");
			base.BindMember(this, "SelectedRegions", "SelectedRegions");
			uctRegions.OnSelectedObjectListChanged += new System.EventHandler(OnSelectedObjectListChanged);
			#endregion

			#region Taxes
			base.BindMember(this, "AvaliableTaxes");
			base.BindMember(this, "SelectedTaxes", "SelectedTaxes");
			uctTaxes.OnSelectedObjectListChanged += new System.EventHandler(OnSelectedTaxesChanged);
			#endregion
			
			#region Ranges
			base.BindMember(btnAddRange, "Click", "AddRange");
			base.BindMember(btnEditRange, "Click", "EditRange");
			base.BindMember(this, "EditCurrentRange", "EditRange");
			base.BindMember(btnDeleteRange, "Click", "DeleteRange");
			base.BindMember(this, "RangesData", "DeliveryRanges");
			base.BindMember(tgRanges, "SelectedRow", "SelectedRange");

			// The grid, the button panel and the label are enabled together. The Edit Band and
			// Delete Band buttons also need RangeSelected.
			base.BindMember(tgRanges, "Enabled", "RangesAvaliable");
			base.BindMember(pnlRangesButtons, "Enabled", "RangesAvaliable");
			base.BindMember(btnEditRange, "Enabled", "RangeSelected");
			base.BindMember(btnDeleteRange, "Enabled", "RangeSelected");
			base.BindMember(lblValueRanges, "Enabled", "RangesAvaliable");

			base.BindMember(lblBaseCost, "Enabled", "BaseCostAvaliable");
			base.BindMember(numBaseCost, "Enabled", "BaseCostAvaliable");

			base.BindMember(lblPerItemCost, "Enabled", "BaseCostAvaliable");
			base.BindMember(numPerItemCost, "Enabled", "BaseCostAvaliable");
			#endregion
            
		}

		public DataTable RangesData
		{
			// The cast throws if the grid's source is anything other than a DataTable or null.
			get { return (DataTable) tgRanges.grdData.DataSource; }
			set
			{
				// The first assignment has no earlier layout to save.
				if (tgRanges.grdData.DataSource != null)
					ForceSaveLayout();
				tgRanges.grdData.DataSource = value;
				// Rebuilds the columns from the new table's schema before the stored settings and
				// layout are reapplied.
				tgRanges.grdData.RetrieveStructure();
				ReadInitialGridSettings(tgRanges.grdData, this, false, false);
				ForceRestoreLayout();
			}
		}

		#endregion
		#region .Net bugs fixes
		protected override void FixDotNetBugs()
		{
			base.FixDotNetBugs();
			// The designer leaves all four buttons on both lists hidden. They are shown here after
			// the base fix-ups.
			uctRegions.BtnAddVisible = true;
			uctRegions.BtnAddAllVisible = true;
			uctRegions.BtnRemoveVisible = true;
			uctRegions.BtnRemoveAllVisible = true;

			uctTaxes.BtnAddVisible = true;
			uctTaxes.BtnAddAllVisible = true;
			uctTaxes.BtnRemoveVisible = true;
			uctTaxes.BtnRemoveAllVisible = true;
		}

		#endregion

		public object[] AllShippingType
		{
			get { return WinUtils.GetObjectsFromCombobox(cmbShippingType); }
			// Once the combo holds items, later values are ignored, so the list of charge types is
			// loaded only once.
			set { if (cmbShippingType.Items == null || cmbShippingType.Items.Count == 0) 
					WinUtils.AddObjectsToCombobox(cmbShippingType, value);}
		}

		#region Regions
		public object[] AllRegions
		{
			get { return uctRegions.AvailableItems; }
			set { uctRegions.AvailableItems = value; }
		}

		public object[] SelectedRegions
		{
			get { return uctRegions.SelectedItems; }
			set { uctRegions.SelectedItems = value; }
		}


		public void OnSelectedObjectListChanged(object sender, System.EventArgs e)
		{
			OnSelectedRegionsChanged();
		}

		public void OnSelectedRegionsChanged()
		{
			if (SelectedRegionsChanged != null)
				SelectedRegionsChanged(this, EventArgs.Empty);
		}

		#endregion

		#region Taxes
		public object[] AvaliableTaxes
		{
			get { return uctTaxes.AvailableItems; }
			set { uctTaxes.AvailableItems = value; }
		}

		public object[] SelectedTaxes
		{
			get { return uctTaxes.SelectedItems; }
			set { uctTaxes.SelectedItems = value; }
		}

		public void OnSelectedTaxesChanged(object sender, System.EventArgs e)
		{
			OnSelectedTaxesChanged();
		}

		public void OnSelectedTaxesChanged()
		{
			if (SelectedTaxesChanged != null)
				SelectedTaxesChanged(this, EventArgs.Empty);
		}
	
		#endregion

		public void OnEditCurrentRange()
		{
			if (EditCurrentRange != null)
				EditCurrentRange(this, System.EventArgs.Empty);
		}

		private void tbpCommon_SizeChanged(object sender, System.EventArgs e)
		{
			// The grid starts directly under the "Bands" label. With the designer values (label Y
			// 110, height 17, panel Y 296), the grid goes to Y 127 and gets a height of 296 − 30 −
			// 127 = 139. Its width matches txtName, which is anchored to stretch with the tab.
			tgRanges.Location = new System.Drawing.Point(this.lblValueRanges.Location.X, 
				this.lblValueRanges.Location.Y+ this.lblValueRanges.Height);

			tgRanges.Size = new System.Drawing.Size(this.txtName.Width, 
				pnlRangesButtons.Location.Y - ControlSpace*2 - 	(this.lblValueRanges.Location.Y+ this.lblValueRanges.Height));
		}
	}
}
