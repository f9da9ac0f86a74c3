/*
 * Lays out the tax editor's controls and binds them to the editing task's members. A name box and
 * a tax value editor sit on the common tab, and a dual list of available and selected regions sits
 * on a Regions tab. Any change to the selected list is re-raised as this part's
 * SelectedRegionsChanged event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.GridEX.EditControls;
using ZalmeLin.Framework;
using ZalmeLin.ProductManagement.Exceptions;

namespace ZalmeLin.ProductManagement.TaxEditors
{
	public class TaxEditorPart : BaseRowEditorWithTab
	{
		private EventHandler mSelectedRegionsChanged;
		/// <summary>
		/// Backed by an explicit delegate so OnSelectedRegionsChanged can test it for null before
		/// invoking.
		/// </summary>
		public event EventHandler SelectedRegionsChanged
		{
			add { mSelectedRegionsChanged += value; }
			remove  { mSelectedRegionsChanged -= value; }
		}

		#region Designer
		private System.ComponentModel.IContainer components = null;
		private Janus.Windows.GridEX.EditControls.EditBox txtName;
		private Janus.Windows.UI.Tab.UITabPage tbpRegions;
		private DualListFrame uctRegions;
		private TaxValueEditor ctrlTaxValueEditor;
		private System.Windows.Forms.Label lblName;

		public TaxEditorPart()
		{
			InitializeComponent();
			InitTabs();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				if (components != null) components.Dispose();

			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// The dual list starts with empty item arrays and all four move buttons hidden; binding
		/// and FixDotNetBugs fill and show them later.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TaxEditorPart));
			this.txtName = new Janus.Windows.GridEX.EditControls.EditBox();
			this.lblName = new System.Windows.Forms.Label();
			this.tbpRegions = new Janus.Windows.UI.Tab.UITabPage();
			this.uctRegions = new DualListFrame();
			this.ctrlTaxValueEditor = new TaxValueEditor();
			((System.ComponentModel.ISupportInitialize)(this.tbcControls)).BeginInit();
			this.tbcControls.SuspendLayout();
			this.tbpCommon.SuspendLayout();
			this.pnlControls.SuspendLayout();
			this.tbpRegions.SuspendLayout();
			this.SuspendLayout();
			// 
			// tbcControls
			// 
			this.tbcControls.Controls.Add(this.tbpRegions);
			this.tbcControls.Name = "tbcControls";
			this.tbcControls.PanelFormatStyle.BackColor = System.Drawing.Color.White;
			this.tbcControls.Size = new System.Drawing.Size(384, 336);
			this.tbcControls.TabIndex = 0;
			this.tbcControls.TabPages.AddRange(new Janus.Windows.UI.Tab.UITabPage[] {
																						this.tbpRegions});
			this.tbcControls.TabsStateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(195)), ((System.Byte)(207)), ((System.Byte)(218)));
			this.tbcControls.TabsStateStyles.FormatStyle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(23)), ((System.Byte)(57)), ((System.Byte)(92)));
			this.tbcControls.TabsStateStyles.HotFormatStyle.FontUnderline = Janus.Windows.UI.TriState.True;
			this.tbcControls.TabsStateStyles.HotFormatStyle.ForeColor = System.Drawing.Color.Black;
			this.tbcControls.TabsStateStyles.PressedFormatStyle.ForeColor = System.Drawing.Color.Transparent;
			this.tbcControls.TabsStateStyles.SelectedFormatStyle.BackColor = System.Drawing.Color.Transparent;
			this.tbcControls.TabsStateStyles.SelectedFormatStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbcControls.TabsStateStyles.SelectedFormatStyle.BackgroundImage")));
			this.tbcControls.TabsStateStyles.SelectedFormatStyle.BackgroundImageDrawMode = Janus.Windows.UI.BackgroundImageDrawMode.Stretch;
			this.tbcControls.TabsStateStyles.SelectedFormatStyle.ForeColor = System.Drawing.Color.Transparent;
			this.tbcControls.TabStripFormatStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbcControls.TabStripFormatStyle.BackgroundImage")));
			this.tbcControls.TabStripFormatStyle.BackgroundImageDrawMode = Janus.Windows.UI.BackgroundImageDrawMode.CenterBottom;
			this.tbcControls.Controls.SetChildIndex(this.tbpCommon, 0);
			this.tbcControls.Controls.SetChildIndex(this.tbpRegions, 0);
			// 
			// tbpCommon
			// 
			this.tbpCommon.Controls.Add(this.ctrlTaxValueEditor);
			this.tbpCommon.Controls.Add(this.txtName);
			this.tbpCommon.Controls.Add(this.lblName);
			this.tbpCommon.Name = "tbpCommon";
			this.tbpCommon.Size = new System.Drawing.Size(380, 311);
			this.tbpCommon.StateStyles.FormatStyle.BackColor = System.Drawing.Color.Transparent;
			this.tbpCommon.StateStyles.SelectedFormatStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbpCommon.StateStyles.SelectedFormatStyle.BackgroundImage")));
			this.tbpCommon.TabIndex = 0;
			// 
			// pnlControls
			// 
			this.pnlControls.Name = "pnlControls";
			this.ilMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilMain.ImageStream")));
			// 
			// txtName
			// 
			this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtName.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.txtName.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.txtName.BorderStyle = Janus.Windows.GridEX.BorderStyle.Solid;
			this.txtName.ControlThemedAreas = ((Janus.Windows.GridEX.ControlThemedAreas)(Janus.Windows.GridEX.ControlThemedAreas.ExplorerBar));
			this.txtName.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.txtName.Location = new System.Drawing.Point(88, 13);
			this.txtName.MaxLength = 64;
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(272, 21);
			this.txtName.TabIndex = 1;
			this.txtName.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Location = new System.Drawing.Point(15, 15);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(55, 17);
			this.lblName.TabIndex = 0;
			this.lblName.Text = "Tax Name";
			// 
			// tbpRegions
			// 
			this.tbpRegions.Controls.Add(this.uctRegions);
			this.tbpRegions.Location = new System.Drawing.Point(1, 22);
			this.tbpRegions.Name = "tbpRegions";
			this.tbpRegions.Size = new System.Drawing.Size(380, 311);
			this.tbpRegions.StateStyles.SelectedFormatStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbpRegions.StateStyles.SelectedFormatStyle.BackgroundImage")));
			this.tbpRegions.TabIndex = 0;
			this.tbpRegions.Text = "Regions";
			// 
			// uctRegions
			// 
			this.uctRegions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.uctRegions.AvailableImageIndex = -1;
			this.uctRegions.AvailableItems = new object[0];
			this.uctRegions.AvailableListCaption = "Available";
			this.uctRegions.AvailableListCaptionBackColor = System.Drawing.Color.White;
			this.uctRegions.AvailableListCaptionForeColor = System.Drawing.SystemColors.ControlText;
			this.uctRegions.AvailableSorting = System.Windows.Forms.SortOrder.Ascending;
			this.uctRegions.BtnAddAllVisible = false;
			this.uctRegions.BtnAddVisible = false;
			this.uctRegions.BtnRemoveAllVisible = false;
			this.uctRegions.BtnRemoveVisible = false;
			this.uctRegions.CaptionFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.uctRegions.CaptionHeight = 16;
			this.uctRegions.CaptionTextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.uctRegions.Images = null;
			this.uctRegions.Location = new System.Drawing.Point(14, 8);
			this.uctRegions.Name = "uctRegions";
			this.uctRegions.SelectedImageIndex = -1;
			this.uctRegions.SelectedItems = new object[0];
			this.uctRegions.SelectedListCaption = "Selected";
			this.uctRegions.SelectedListCaptionBackColor = System.Drawing.Color.White;
			this.uctRegions.SelectedListCaptionForeColor = System.Drawing.SystemColors.ControlText;
			this.uctRegions.SelectedSorting = System.Windows.Forms.SortOrder.Ascending;
			this.uctRegions.Size = new System.Drawing.Size(350, 228);
			this.uctRegions.TabIndex = 0;
			// 
			// ctrlTaxValueEditor
			// 
			this.ctrlTaxValueEditor.BackColor = System.Drawing.Color.White;
			this.ctrlTaxValueEditor.FlatValue = ((object)(0));
			this.ctrlTaxValueEditor.IsTaxValueFlat = false;
			this.ctrlTaxValueEditor.IsTaxValuePercentage = true;
			this.ctrlTaxValueEditor.Location = new System.Drawing.Point(88, 48);
			this.ctrlTaxValueEditor.Name = "ctrlTaxValueEditor";
			this.ctrlTaxValueEditor.Percentage = ((object)(0.04));
			this.ctrlTaxValueEditor.Size = new System.Drawing.Size(224, 80);
			this.ctrlTaxValueEditor.TabIndex = 2;
			this.ctrlTaxValueEditor.Title = "Tax Value";
			// 
			// TaxEditorPart
			// 
			this.AutoScroll = true;
			this.AutoScrollMinSize = new System.Drawing.Size(370, 320);
			this.Name = "TaxEditorPart";
			this.Size = new System.Drawing.Size(384, 376);
			((System.ComponentModel.ISupportInitialize)(this.tbcControls)).EndInit();
			this.tbcControls.ResumeLayout(false);
			this.tbpCommon.ResumeLayout(false);
			this.pnlControls.ResumeLayout(false);
			this.tbpRegions.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

		/// <summary>
		/// Captions are replaced before base binding runs. The value editor's members and this
		/// part's region properties are bound by property name alone. The subscription at the end
		/// links the dual list's change notice to SelectedRegionsChanged.
		/// </summary>
		protected override void BindControls()
		{
			uctRegions.AvailableListCaption = "Available Regions";
			uctRegions.SelectedListCaption = "Regions where tax is applicable";

			base.BindControls();

			BindMember(txtName, "Text", "Name");
			BindMember(ctrlTaxValueEditor, "IsTaxValuePercentage");
			BindMember(ctrlTaxValueEditor, "Percentage");
			BindMember(ctrlTaxValueEditor, "FlatValue");

			BindMember(this, "AllRegions");
			BindMember(this, "SelectedRegions");

			uctRegions.OnSelectedObjectListChanged += new EventHandler(OnSelectedObjectListChanged);
		}

		/// <summary>
		/// Shows the add and remove buttons that InitializeComponent leaves hidden, after the base
		/// fix-ups have run.
		/// </summary>
		protected override void FixDotNetBugs()
		{
			base.FixDotNetBugs();
			uctRegions.BtnAddAllVisible = true;
			uctRegions.BtnAddVisible = true;
			uctRegions.BtnRemoveAllVisible = true;
			uctRegions.BtnRemoveVisible = true;
		}

		#region Codeless
		/// <summary>
		/// Both region properties read and write the dual list's arrays directly, so bound values
		/// land in the list boxes.
		/// </summary>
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
		#endregion


		#region Notifications
		public void OnSelectedObjectListChanged(object sender, System.EventArgs e)
		{
			OnSelectedRegionsChanged();
		}

		public void OnSelectedRegionsChanged()
		{
			if (mSelectedRegionsChanged != null)
				mSelectedRegionsChanged(this, EventArgs.Empty);
		}
		#endregion
	}
}
