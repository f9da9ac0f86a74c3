/*
 * Edits one region on two tabs: a name box on the common tab and a two-list picker of countries on
 * the Countries tab. BindControls binds the name box to Name and the two country lists to
 * AllCountries and SelectedCountries. These two properties read and write the picker's available
 * and selected items directly and keep no copy. When the picker reports a change to its selected
 * list, the part raises SelectedCountriesChanged with itself as sender. The constructor builds the
 * designer controls first, because the SizeChanged hookup needs tbpCountries to exist.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;

using Janus.Windows.GridEX;
using Janus.Windows.GridEX.EditControls;
using Janus.Windows.UI.Dock;
using Janus.Windows.UI.Tab;

using ZalmeLin.ProductManagement;
using ZalmeLin.Framework;
using ZalmeLin.Framework.Syncronization;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.ProductManagement.RegionEditors
{
	public class RegionEditorPart : BaseRowEditorWithTab
	{
		public event EventHandler SelectedCountriesChanged;

		private Janus.Windows.GridEX.EditControls.EditBox txtName;
		private System.Windows.Forms.Label lblName;
		private DualListFrame uctCountries;
		private Janus.Windows.UI.Tab.UITabPage tbpCountries;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public RegionEditorPart()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			InitTabs();
			this.tbpCountries.SizeChanged += new EventHandler(tbpCountries_SizeChanged);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RegionEditorPart));
			this.tbpCountries = new Janus.Windows.UI.Tab.UITabPage();
			this.uctCountries = new ZalmeLin.ProductManagement.DualListFrame();
			this.txtName = new Janus.Windows.GridEX.EditControls.EditBox();
			this.lblName = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.tbcControls)).BeginInit();
			this.tbcControls.SuspendLayout();
			this.tbpCommon.SuspendLayout();
			this.pnlControls.SuspendLayout();
			this.tbpCountries.SuspendLayout();
			this.SuspendLayout();
			// 
			// tbcControls
			// 
			this.tbcControls.Controls.Add(this.tbpCountries);
			this.tbcControls.Name = "tbcControls";
			this.tbcControls.PanelFormatStyle.BackColor = System.Drawing.Color.White;
			this.tbcControls.Size = new System.Drawing.Size(480, 442);
			this.tbcControls.TabIndex = 0;
			this.tbcControls.TabPages.AddRange(new Janus.Windows.UI.Tab.UITabPage[] {
																						this.tbpCountries});
			this.tbcControls.TabsStateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(195)), ((System.Byte)(207)), ((System.Byte)(218)));
			this.tbcControls.TabsStateStyles.FormatStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbcControls.TabsStateStyles.FormatStyle.BackgroundImage")));
			this.tbcControls.TabsStateStyles.FormatStyle.BackgroundImageDrawMode = Janus.Windows.UI.BackgroundImageDrawMode.Center;
			this.tbcControls.TabsStateStyles.FormatStyle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(23)), ((System.Byte)(57)), ((System.Byte)(92)));
			this.tbcControls.TabsStateStyles.HotFormatStyle.ForeColor = System.Drawing.Color.Black;
			this.tbcControls.TabsStateStyles.PressedFormatStyle.ForeColor = System.Drawing.Color.Transparent;
			this.tbcControls.TabsStateStyles.SelectedFormatStyle.BackColor = System.Drawing.Color.Transparent;
			this.tbcControls.TabsStateStyles.SelectedFormatStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbcControls.TabsStateStyles.SelectedFormatStyle.BackgroundImage")));
			this.tbcControls.TabsStateStyles.SelectedFormatStyle.BackgroundImageDrawMode = Janus.Windows.UI.BackgroundImageDrawMode.Stretch;
			this.tbcControls.TabsStateStyles.SelectedFormatStyle.ForeColor = System.Drawing.Color.Transparent;
			this.tbcControls.TabStripFormatStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbcControls.TabStripFormatStyle.BackgroundImage")));
			this.tbcControls.TabStripFormatStyle.BackgroundImageDrawMode = Janus.Windows.UI.BackgroundImageDrawMode.Center;
			this.tbcControls.Controls.SetChildIndex(this.tbpCommon, 0);
			this.tbcControls.Controls.SetChildIndex(this.tbpCountries, 0);
			// 
			// tbpCommon
			// 
			this.tbpCommon.Controls.Add(this.txtName);
			this.tbpCommon.Controls.Add(this.lblName);
			this.tbpCommon.Name = "tbpCommon";
			this.tbpCommon.Size = new System.Drawing.Size(412, 407);
			this.tbpCommon.StateStyles.SelectedFormatStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbpCommon.StateStyles.SelectedFormatStyle.BackgroundImage")));
			this.tbpCommon.TabIndex = 0;
			// 
			// pnlControls
			// 
			this.pnlControls.Name = "pnlControls";
			this.pnlControls.Size = new System.Drawing.Size(480, 442);
			// 
			// ilMain
			// 
			this.ilMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilMain.ImageStream")));
			// 
			// tbpCountries
			// 
			this.tbpCountries.Controls.Add(this.uctCountries);
			this.tbpCountries.Location = new System.Drawing.Point(1, 22);
			this.tbpCountries.Name = "tbpCountries";
			this.tbpCountries.Size = new System.Drawing.Size(476, 417);
			this.tbpCountries.StateStyles.SelectedFormatStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbpCountries.StateStyles.SelectedFormatStyle.BackgroundImage")));
			this.tbpCountries.TabIndex = 0;
			this.tbpCountries.Text = "Countries";
			// 
			// uctCountries
			// 
			this.uctCountries.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.uctCountries.AvailableImageIndex = -1;
			this.uctCountries.AvailableItems = new object[0];
			this.uctCountries.AvailableListCaption = "Available";
			this.uctCountries.AvailableListCaptionBackColor = System.Drawing.Color.White;
			this.uctCountries.AvailableListCaptionForeColor = System.Drawing.SystemColors.ControlText;
			this.uctCountries.AvailableSorting = System.Windows.Forms.SortOrder.Ascending;
			this.uctCountries.BtnAddAllVisible = false;
			this.uctCountries.BtnAddVisible = true;
			this.uctCountries.BtnRemoveAllVisible = true;
			this.uctCountries.BtnRemoveVisible = true;
			this.uctCountries.CaptionFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.uctCountries.CaptionHeight = 16;
			this.uctCountries.CaptionTextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.uctCountries.Images = null;
			this.uctCountries.Location = new System.Drawing.Point(14, 16);
			this.uctCountries.Name = "uctCountries";
			this.uctCountries.SelectedImageIndex = -1;
			this.uctCountries.SelectedItems = new object[0];
			this.uctCountries.SelectedListCaption = "Selected";
			this.uctCountries.SelectedListCaptionBackColor = System.Drawing.Color.White;
			this.uctCountries.SelectedListCaptionForeColor = System.Drawing.SystemColors.ControlText;
			this.uctCountries.SelectedSorting = System.Windows.Forms.SortOrder.Ascending;
			this.uctCountries.Size = new System.Drawing.Size(450, 344);
			this.uctCountries.TabIndex = 0;
			// 
			// txtName
			// 
			this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtName.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.txtName.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.txtName.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.txtName.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.NoneOfflice2003;
			this.txtName.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.txtName.Location = new System.Drawing.Point(64, 13);
			this.txtName.MaxLength = 64;
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(338, 21);
			this.txtName.TabIndex = 1;
			this.txtName.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Location = new System.Drawing.Point(15, 15);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(33, 17);
			this.lblName.TabIndex = 0;
			this.lblName.Text = "Name";
			// 
			// RegionEditorPart
			// 
			this.AutoScroll = true;
			this.AutoScrollMinSize = new System.Drawing.Size(410, 425);
			this.Name = "RegionEditorPart";
			this.SelectedTabIndex = 1;
			this.Size = new System.Drawing.Size(480, 520);
			((System.ComponentModel.ISupportInitialize)(this.tbcControls)).EndInit();
			this.tbcControls.ResumeLayout(false);
			this.tbpCommon.ResumeLayout(false);
			this.pnlControls.ResumeLayout(false);
			this.tbpCountries.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The captions set here replace the designer's "Available" and "Selected" captions at bind
		/// time.
		/// </summary>
		protected override void  BindControls()
		{
			base.BindControls();
			
			uctCountries.AvailableListCaption = "All Countries";
			uctCountries.SelectedListCaption = "Countries included in the region";

			BindMember(txtName, "Text", "Name");
			BindMember(this, "AllCountries");
			BindMember(this, "SelectedCountries", "SelectedCountries");

			// The picker's change event is routed through OnSelectedCountriesChanged, so listeners
			// see this part as the sender, not the picker.
			uctCountries.OnSelectedObjectListChanged += new EventHandler(OnSelectedCountriesChanged);
		}

		/// <summary>
		/// The value is stored by the picker, so reading it returns whatever the picker holds,
		/// including changes the user made.
		/// </summary>
		public object[] AllCountries
		{
			get { return uctCountries.AvailableItems; }
			set { uctCountries.AvailableItems = value; }
		}
		public object[] SelectedCountries
		{
			get { return uctCountries.SelectedItems; }
			set { uctCountries.SelectedItems = value; }
		}
		
		/// <summary>
		/// This overload matches the picker's event signature and forwards to the parameterless
		/// one.
		/// </summary>
		public void OnSelectedCountriesChanged(object sender, EventArgs e) { OnSelectedCountriesChanged(); }
		/// <summary>
		/// Nothing is raised when no handler is attached.
		/// </summary>
		public void OnSelectedCountriesChanged()
		{ if(SelectedCountriesChanged!=null) SelectedCountriesChanged(this, new EventArgs()); }
		
		private void tbpCountries_SizeChanged(object sender, EventArgs e)
		{

		}
	}
}
