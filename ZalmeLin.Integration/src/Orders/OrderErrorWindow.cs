/*
 * Dialog that lists order download warnings and errors in a grid whose two columns hold icon bytes
 * and message text, with a legend for two error kinds below it. Callers add rows through SetError,
 * which looks up a localized message for an OrderErrors value and fills its numbered placeholders.
 * It also encodes the matching imageList icon as bytes in the chosen ImageFormat. The legend
 * panels keep their icon in Tag, and a shared Paint handler draws it centered.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using ZalmeLin.Framework;
using Janus.Windows.GridEX;
using ZalmeLin.ProductManagement;
using ZalmeLin.OrderManagement;
using Janus.Windows.ExplorerBar;
using Janus.Windows.EditControls;
using System.Drawing.Imaging;
using ZalmeLin.OrderManagement.UserControls;

namespace ZalmeLin.Integration.Orders
{
	#region Class OrderErrorWindow
	public class OrderErrorWindow : ZalmeLin.Framework.BaseForm
	{
		#region Declarations
		private System.ComponentModel.IContainer components;
		#endregion
		private ImageList imageList;
		private TunedGridWithIcon grid;
		protected System.Windows.Forms.Panel pnlButtons;
		private System.Windows.Forms.Panel pnlButtonDelimiter1;
		protected Janus.Windows.EditControls.UIButton btnCancel;
		protected Janus.Windows.EditControls.UIButton btnOk;
		private System.Data.DataTable	errorTable;
		private System.Windows.Forms.Panel pnlLeg;
		private System.Windows.Forms.Label lblInfo2;
		private System.Windows.Forms.Panel pnlImage2;
		private Janus.Windows.ExplorerBar.ExplorerBarContainerControl explorerBarContainerControl2;
		private System.Windows.Forms.Panel pnlInfo1;
		private System.Windows.Forms.Panel pnlImage1;
		private Janus.Windows.ExplorerBar.ExplorerBar ebrActions;
		private Janus.Windows.ExplorerBar.ExplorerBarContainerControl bccSeeAlso;
		private System.Windows.Forms.Label lblInfo1;
		private System.Windows.Forms.Panel pnlImg1;
		private Janus.Windows.ExplorerBar.ExplorerBarContainerControl explorerBarContainerControl1;
		private System.Windows.Forms.Panel pnlImg3;
		private System.Windows.Forms.Label lblInfo3;
		private System.Windows.Forms.Splitter splContent;
		/// <summary>
		/// Set by SetError and never cleared here, so it shows whether at least one row was added.
		/// </summary>
		private bool hasError;
		/// <summary>
		/// Encoding for the icon bytes stored in each row. Changing it affects only rows added
		/// afterward.
		/// </summary>
		private ImageFormat imageFormat = ImageFormat.Png;

		#region OrderErrorWindow()
		public OrderErrorWindow()
		{
			InitializeComponent();

		
			// The table is built and bound before RetrieveStructure so that the grid creates its
			// columns from it. Column 0 holds image bytes and column 1 holds the message.
			errorTable = new DataTable("errors");
			errorTable.Columns.Add(" ", typeof(byte[]));
			errorTable.Columns.Add("Warning/Errors", typeof(string));
			grid.grdData.DataSource = errorTable;
			grid.grdData.RetrieveStructure();

			InitInfoControls();

			// Fixes the icon column at 24 pixels and stops the user from resizing, sorting or
			// dragging it.
			grid.grdData.RootTable.Columns[0].AllowSize = false;
			grid.grdData.RootTable.Columns[0].Caption = " ";
			grid.grdData.RootTable.Columns[0].AllowSize = false;
			grid.grdData.RootTable.Columns[0].AllowSort = false;
			grid.grdData.RootTable.Columns[0].AllowDrag = false;
			grid.grdData.RootTable.Columns[0].Width = 24;
		}
		#endregion

		#region InitInfoControls()
		private void InitInfoControls()
		{
			// Both arrays and the imageList are indexed by each OrderErrors member's integer
			// value, so the first two members need values 0 and 1.
			Control[] imagePanels =	new Control[]{pnlImg1,pnlImg3};
			Control[] infoLabels = new Control[]{lblInfo1,lblInfo3};
			int count = 0;
			foreach(OrderErrors oe in Enum.GetValues(typeof(OrderErrors)))
			{
				// Only the first two enum members get a legend entry; later members can still be
				// added through SetError.
				if(count == 2) return;
				imagePanels[(int)oe].Tag = imageList.Images[(int)oe];
				imagePanels[(int)oe].Paint += new PaintEventHandler(OrderErrorWindow_Paint);
				string name = Enum.GetName(typeof(OrderErrors),oe);
				// Replaces the designer text with a localized resource keyed "#" + member name +
				// "_info".
				infoLabels[(int)oe].Text = ResourceMgr.GetRS(this.GetType(),"#"+name+"_info");
				count++;
			}
			
		}
		#endregion

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		#region InitializeComponent()
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(OrderErrorWindow));
			Janus.Windows.ExplorerBar.ExplorerBarGroup explorerBarGroup1 = new Janus.Windows.ExplorerBar.ExplorerBarGroup();
			Janus.Windows.ExplorerBar.ExplorerBarGroup explorerBarGroup2 = new Janus.Windows.ExplorerBar.ExplorerBarGroup();
			this.explorerBarContainerControl1 = new Janus.Windows.ExplorerBar.ExplorerBarContainerControl();
			this.lblInfo3 = new System.Windows.Forms.Label();
			this.pnlImg3 = new System.Windows.Forms.Panel();
			this.bccSeeAlso = new Janus.Windows.ExplorerBar.ExplorerBarContainerControl();
			this.lblInfo1 = new System.Windows.Forms.Label();
			this.pnlImg1 = new System.Windows.Forms.Panel();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.grid = new ZalmeLin.OrderManagement.UserControls.TunedGridWithIcon();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.btnOk = new Janus.Windows.EditControls.UIButton();
			this.pnlButtonDelimiter1 = new System.Windows.Forms.Panel();
			this.btnCancel = new Janus.Windows.EditControls.UIButton();
			this.pnlLeg = new System.Windows.Forms.Panel();
			this.ebrActions = new Janus.Windows.ExplorerBar.ExplorerBar();
			this.lblInfo2 = new System.Windows.Forms.Label();
			this.pnlImage2 = new System.Windows.Forms.Panel();
			this.explorerBarContainerControl2 = new Janus.Windows.ExplorerBar.ExplorerBarContainerControl();
			this.pnlInfo1 = new System.Windows.Forms.Panel();
			this.pnlImage1 = new System.Windows.Forms.Panel();
			this.splContent = new System.Windows.Forms.Splitter();
			this.explorerBarContainerControl1.SuspendLayout();
			this.bccSeeAlso.SuspendLayout();
			this.pnlButtons.SuspendLayout();
			this.pnlLeg.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ebrActions)).BeginInit();
			this.ebrActions.SuspendLayout();
			this.SuspendLayout();
			// 
			// explorerBarContainerControl1
			// 
			this.explorerBarContainerControl1.Controls.Add(this.lblInfo3);
			this.explorerBarContainerControl1.Controls.Add(this.pnlImg3);
			this.explorerBarContainerControl1.Location = new System.Drawing.Point(7, 7);
			this.explorerBarContainerControl1.Name = "explorerBarContainerControl1";
			this.explorerBarContainerControl1.Size = new System.Drawing.Size(538, 41);
			this.explorerBarContainerControl1.TabIndex = 3;
			// 
			// lblInfo3
			// 
			this.lblInfo3.BackColor = System.Drawing.Color.FromArgb(((byte)(244)), ((byte)(246)), ((byte)(249)));
			this.lblInfo3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblInfo3.Location = new System.Drawing.Point(40, 0);
			this.lblInfo3.Name = "lblInfo3";
			this.lblInfo3.Size = new System.Drawing.Size(498, 41);
			this.lblInfo3.TabIndex = 4;
			this.lblInfo3.Text = "This means that product quantity in stock is dropped below" +
				" the level you specified for the product after new orders have been placed.";
			this.lblInfo3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pnlImg3
			// 
			this.pnlImg3.BackColor = System.Drawing.Color.FromArgb(((byte)(244)), ((byte)(246)), ((byte)(249)));
			this.pnlImg3.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlImg3.Location = new System.Drawing.Point(0, 0);
			this.pnlImg3.Name = "pnlImg3";
			this.pnlImg3.Size = new System.Drawing.Size(40, 41);
			this.pnlImg3.TabIndex = 3;
			// 
			// bccSeeAlso
			// 
			this.bccSeeAlso.BackColor = System.Drawing.Color.FromArgb(((byte)(244)), ((byte)(246)), ((byte)(249)));
			this.bccSeeAlso.Controls.Add(this.lblInfo1);
			this.bccSeeAlso.Controls.Add(this.pnlImg1);
			this.bccSeeAlso.Location = new System.Drawing.Point(7, 58);
			this.bccSeeAlso.Name = "bccSeeAlso";
			this.bccSeeAlso.Size = new System.Drawing.Size(538, 41);
			this.bccSeeAlso.TabIndex = 1;
			// 
			// lblInfo1
			// 
			this.lblInfo1.BackColor = System.Drawing.Color.FromArgb(((byte)(244)), ((byte)(246)), ((byte)(249)));
			this.lblInfo1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblInfo1.Location = new System.Drawing.Point(40, 0);
			this.lblInfo1.Name = "lblInfo1";
			this.lblInfo1.Size = new System.Drawing.Size(498, 41);
			this.lblInfo1.TabIndex = 1;
			this.lblInfo1.Text = "This error happens if you have deleted the product from the catalogue and user pu" +
				"rchased it online before you published your product catalogue changes online.";
			this.lblInfo1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pnlImg1
			// 
			this.pnlImg1.BackColor = System.Drawing.Color.FromArgb(((byte)(244)), ((byte)(246)), ((byte)(249)));
			this.pnlImg1.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlImg1.Location = new System.Drawing.Point(0, 0);
			this.pnlImg1.Name = "pnlImg1";
			this.pnlImg1.Size = new System.Drawing.Size(40, 41);
			this.pnlImg1.TabIndex = 2;
			// 
			// imageList
			// 
			this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageList.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// grid
			// 
			this.grid.BackColor = System.Drawing.Color.White;
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.grid.Location = new System.Drawing.Point(0, 0);
			this.grid.Name = "grid";
			this.grid.Size = new System.Drawing.Size(552, 246);
			this.grid.TabIndex = 0;
			// 
			// pnlButtons
			// 
			this.pnlButtons.BackColor = System.Drawing.Color.FromArgb(((byte)(222)), ((byte)(230)), ((byte)(239)));
			this.pnlButtons.Controls.Add(this.btnOk);
			this.pnlButtons.Controls.Add(this.pnlButtonDelimiter1);
			this.pnlButtons.Controls.Add(this.btnCancel);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.DockPadding.Bottom = 8;
			this.pnlButtons.DockPadding.Left = 10;
			this.pnlButtons.DockPadding.Right = 10;
			this.pnlButtons.DockPadding.Top = 8;
			this.pnlButtons.Location = new System.Drawing.Point(0, 350);
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(552, 40);
			this.pnlButtons.TabIndex = 1;
			// 
			// btnOk
			// 
			this.btnOk.Appearance = Janus.Windows.UI.Appearance.Flat;
			this.btnOk.BackColor = System.Drawing.Color.FromArgb(((byte)(222)), ((byte)(230)), ((byte)(239)));
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnOk.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnOk.FlatBorderColor = System.Drawing.Color.FromArgb(((byte)(114)), ((byte)(152)), ((byte)(189)));
			this.btnOk.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.btnOk.Location = new System.Drawing.Point(372, 8);
			this.btnOk.Name = "btnOk";
			this.btnOk.ShowFocusRectangle = false;
			this.btnOk.Size = new System.Drawing.Size(80, 24);
			this.btnOk.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((byte)(244)), ((byte)(244)), ((byte)(244)));
			this.btnOk.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((byte)(223)), ((byte)(223)), ((byte)(223)));
			this.btnOk.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.btnOk.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((byte)(223)), ((byte)(223)), ((byte)(223)));
			this.btnOk.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((byte)(244)), ((byte)(244)), ((byte)(244)));
			this.btnOk.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.btnOk.TabIndex = 0;
			this.btnOk.Text = "Done";
			this.btnOk.UseThemes = false;
			// 
			// pnlButtonDelimiter1
			// 
			this.pnlButtonDelimiter1.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlButtonDelimiter1.Location = new System.Drawing.Point(452, 8);
			this.pnlButtonDelimiter1.Name = "pnlButtonDelimiter1";
			this.pnlButtonDelimiter1.Size = new System.Drawing.Size(10, 24);
			this.pnlButtonDelimiter1.TabIndex = 1;
			// 
			// btnCancel
			// 
			this.btnCancel.Appearance = Janus.Windows.UI.Appearance.Flat;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnCancel.FlatBorderColor = System.Drawing.Color.FromArgb(((byte)(114)), ((byte)(152)), ((byte)(189)));
			this.btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.btnCancel.Location = new System.Drawing.Point(462, 8);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.ShowFocusRectangle = false;
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((byte)(244)), ((byte)(244)), ((byte)(244)));
			this.btnCancel.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((byte)(223)), ((byte)(223)), ((byte)(223)));
			this.btnCancel.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.btnCancel.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((byte)(223)), ((byte)(223)), ((byte)(223)));
			this.btnCancel.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((byte)(244)), ((byte)(244)), ((byte)(244)));
			this.btnCancel.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Horizontal;
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseThemes = false;
			// 
			// pnlLeg
			// 
			this.pnlLeg.BackColor = System.Drawing.Color.FromArgb(((byte)(222)), ((byte)(230)), ((byte)(239)));
			this.pnlLeg.Controls.Add(this.ebrActions);
			this.pnlLeg.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlLeg.Location = new System.Drawing.Point(0, 246);
			this.pnlLeg.Name = "pnlLeg";
			this.pnlLeg.Size = new System.Drawing.Size(552, 104);
			this.pnlLeg.TabIndex = 4;
			// 
			// ebrActions
			// 
			this.ebrActions.BackgroundFormatStyle.BackColor = System.Drawing.Color.FromArgb(((byte)(244)), ((byte)(246)), ((byte)(249)));
			this.ebrActions.BackgroundFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((byte)(244)), ((byte)(246)), ((byte)(249)));
			this.ebrActions.BorderStyle = Janus.Windows.ExplorerBar.BorderStyle.Flat;
			this.ebrActions.Controls.Add(this.bccSeeAlso);
			this.ebrActions.Controls.Add(this.explorerBarContainerControl1);
			this.ebrActions.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ebrActions.FlatBorderColor = System.Drawing.Color.FromArgb(((byte)(244)), ((byte)(246)), ((byte)(249)));
			explorerBarGroup1.Container = true;
			explorerBarGroup1.ContainerControl = this.explorerBarContainerControl1;
			explorerBarGroup1.ContainerHeight = 41;
			explorerBarGroup1.Key = "Group1";
			explorerBarGroup1.ShowGroupBorder = Janus.Windows.ExplorerBar.TriState.False;
			explorerBarGroup1.ShowGroupCaption = false;
			explorerBarGroup1.Text = "New Group";
			explorerBarGroup2.Container = true;
			explorerBarGroup2.ContainerControl = this.bccSeeAlso;
			explorerBarGroup2.ContainerHeight = 41;
			explorerBarGroup2.Key = "AddiditionalAbilities";
			explorerBarGroup2.ShowGroupBorder = Janus.Windows.ExplorerBar.TriState.False;
			explorerBarGroup2.ShowGroupCaption = false;
			explorerBarGroup2.Text = "See Also";
			this.ebrActions.Groups.AddRange(new Janus.Windows.ExplorerBar.ExplorerBarGroup[] {
																								  explorerBarGroup1,
																								  explorerBarGroup2});
			this.ebrActions.GroupsFormatStyle.BackColor = System.Drawing.Color.FromArgb(((byte)(244)), ((byte)(246)), ((byte)(249)));
			this.ebrActions.GroupsFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((byte)(244)), ((byte)(246)), ((byte)(249)));
			this.ebrActions.GroupsFormatStyle.ForeColor = System.Drawing.Color.FromArgb(((byte)(46)), ((byte)(71)), ((byte)(95)));
			this.ebrActions.HeaderRoundedCorners = Janus.Windows.ExplorerBar.HeaderRoundCorners.Flat;
			this.ebrActions.HoverItemFormatStyle.BackColor = System.Drawing.Color.FromArgb(((byte)(244)), ((byte)(246)), ((byte)(249)));
			this.ebrActions.Location = new System.Drawing.Point(0, 0);
			this.ebrActions.Name = "ebrActions";
			this.ebrActions.SelectedItemFormatStyle.BackColor = System.Drawing.Color.FromArgb(((byte)(244)), ((byte)(246)), ((byte)(249)));
			this.ebrActions.Size = new System.Drawing.Size(552, 104);
			this.ebrActions.TabIndex = 30;
			this.ebrActions.ThemedAreas = Janus.Windows.ExplorerBar.ThemedArea.None;
			this.ebrActions.VisualStyle = Janus.Windows.ExplorerBar.VisualStyle.Office2003;
			// 
			// lblInfo2
			// 
			this.lblInfo2.Location = new System.Drawing.Point(0, 0);
			this.lblInfo2.Name = "lblInfo2";
			this.lblInfo2.TabIndex = 0;
			// 
			// pnlImage2
			// 
			this.pnlImage2.Location = new System.Drawing.Point(0, 0);
			this.pnlImage2.Name = "pnlImage2";
			this.pnlImage2.TabIndex = 0;
			// 
			// explorerBarContainerControl2
			// 
			this.explorerBarContainerControl2.BackColor = System.Drawing.Color.FromArgb(((byte)(244)), ((byte)(246)), ((byte)(249)));
			this.explorerBarContainerControl2.Location = new System.Drawing.Point(7, 7);
			this.explorerBarContainerControl2.Name = "explorerBarContainerControl2";
			this.explorerBarContainerControl2.Size = new System.Drawing.Size(626, 62);
			this.explorerBarContainerControl2.TabIndex = 2;
			// 
			// pnlInfo1
			// 
			this.pnlInfo1.BackColor = System.Drawing.Color.FromArgb(((byte)(222)), ((byte)(230)), ((byte)(239)));
			this.pnlInfo1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlInfo1.Location = new System.Drawing.Point(0, 0);
			this.pnlInfo1.Name = "pnlInfo1";
			this.pnlInfo1.Size = new System.Drawing.Size(626, 62);
			this.pnlInfo1.TabIndex = 1;
			// 
			// pnlImage1
			// 
			this.pnlImage1.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlImage1.Location = new System.Drawing.Point(0, 0);
			this.pnlImage1.Name = "pnlImage1";
			this.pnlImage1.Size = new System.Drawing.Size(56, 62);
			this.pnlImage1.TabIndex = 0;
			// 
			// splContent
			// 
			this.splContent.BackColor = System.Drawing.Color.FromArgb(((byte)(97)), ((byte)(129)), ((byte)(161)));
			this.splContent.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splContent.Location = new System.Drawing.Point(0, 244);
			this.splContent.Name = "splContent";
			this.splContent.Size = new System.Drawing.Size(552, 2);
			this.splContent.TabIndex = 27;
			this.splContent.TabStop = false;
			// 
			// OrderErrorWindow
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(552, 390);
			this.Controls.Add(this.splContent);
			this.Controls.Add(this.grid);
			this.Controls.Add(this.pnlLeg);
			this.Controls.Add(this.pnlButtons);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "OrderErrorWindow";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Download Order Results ";
			this.explorerBarContainerControl1.ResumeLayout(false);
			this.bccSeeAlso.ResumeLayout(false);
			this.pnlButtons.ResumeLayout(false);
			this.pnlLeg.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ebrActions)).EndInit();
			this.ebrActions.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

		#region SetError(OrderErrors error) 
		/// <summary>
		/// Each call appends one row. Placeholders {0}, {1} and so on are replaced by replace[0],
		/// replace[1] and so on; for example, "Product {0} missing" with {"A12"} becomes "Product
		/// A12 missing". replace must not be null, so pass an empty array when there is nothing to
		/// substitute.
		/// </summary>
		public void SetError(OrderErrors error, string[] replace)
		{
			hasError = true;
			DataRow row = errorTable.NewRow();
			// The icon index equals the enum value, the same mapping InitInfoControls uses.
			row[0] = ImageToArray((int)error);

			string errorText = ResourceMgr.GetRS(this.GetType(),"#"+Enum.GetName(typeof(OrderErrors),error));
			int j = 0;
			foreach(string str in replace)
			{
				errorText = errorText.Replace("{" + j.ToString() +"}",str);
				j++;
			}
			row[1] = errorText;

			errorTable.Rows.Add(row);
		}
		
		private byte[] ImageToArray(int index)
		{
			// 500 is only the starting capacity. The stream grows as needed, and ToArray returns
			// just the bytes written.
			MemoryStream stream = new MemoryStream(500);
			imageList.Images[index].Save(stream,imageFormat);
			byte[] buffer = stream.ToArray();
			stream.Close();
			return buffer;
		}
		#endregion

		#region ImageFormat 
		public ImageFormat ImageFormat
		{
			get{ return imageFormat; }
			set{ imageFormat = value; }
		}
		#endregion

		#region OrderErrorWindow_Paint 
		/// <summary>
		/// Centers the Tag image using integer halves. For example, a 16x16 icon in a 40x41 panel
		/// is drawn at (12, 12). Controls whose Tag holds no Image draw nothing.
		/// </summary>
		private void OrderErrorWindow_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Control ctr = (Control)sender;
			if(ctr.Tag != null && ctr.Tag is Image)
			{
				Image img = (Image)ctr.Tag;
				e.Graphics.DrawImage(img,ctr.Width/2 - img.Width/2,ctr.Height/2 - img.Height/2,img.Width,img.Height);
			}
		}
		#endregion

		#region HasError
		public bool HasError
		{
			get{ return hasError; }
		}
		#endregion
	}
	#endregion
}
