/*
 * A panel that lets the user add a page in one of two ways: pick a new page from a list of
 * patterns, or pick an existing page to copy from a tree of the site. BindControls connects the
 * radio group, the list and the tree to properties named PageCreateType, WebpagePatterns,
 * SelectedWebpagePrototype, WebsitePagesToCopy and SelectedWebpageToCopy, which match the
 * properties of AddWebpageTask. The panel also binds its own PageCreateType to the same source, so
 * whenever the choice changes, its setter enables one control and disables the other.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using Janus.Windows.EditControls;

using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.Components;
using ZalmeLin.Framework.Binding;
using ZalmeLin.Framework.Binding.PropertyTypeBridge;
using ZalmeLin.Framework.Binding.ControlsRender;
using ZalmeLin.ProductManagement;
using ZalmeLin.WebsiteManagement.WebsitePagesEditor;

namespace ZalmeLin.WebsiteManagement.AddWebPage
{
	/// <summary>
	/// Summary description for AddWebpagePart.
	/// </summary>
	public class AddWebpagePart : UiPart
	{
		protected System.Windows.Forms.Label lblSelectHow;
		private System.Windows.Forms.Panel pnlButtons;
		protected Janus.Windows.EditControls.UIButton butOK;
		protected Janus.Windows.EditControls.UIButton butCancel;
		private ZalmeLin.Framework.Components.ListViewEx lvPagePatternList;
		private Janus.Windows.EditControls.UIRadioButton rbNewPage;
		private Janus.Windows.EditControls.UIRadioButton rbNewPageAsCopy;
		private TreeViewEx tvWebsiteMapForCopy;
		private ZalmeLin.Framework.Components.RadioButtonGroup rbgCreatePageType;

		private CreateType pageCreateType;

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Items and SelectedItem both use this one formatter, so the list's entries and its
		/// selected entry are mapped to page objects in the same way.
		/// </summary>
		private IItemsCollectionFormatter webpagesPatternFormatter = new ObjectToListViewItemFormatter(new AddWebpageRender(), true);
		/// <summary>
		/// Nodes and SelectedNode both use this one formatter, so the tree's nodes and its selected
		/// node are mapped to page objects in the same way.
		/// </summary>
		private IItemsCollectionFormatter websiteMapFormatter = new ObjectToTreeNodeItemFormatter(new WebpageToCopyRender(), true);

		public AddWebpagePart()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			// The list and the tree share one icon list, and the renderers return their image
			// indexes into it.
			lvPagePatternList.SmallImageList = WebsiteResources.Instance.WebsiteMapIcons;
			tvWebsiteMapForCopy.ImageList = WebsiteResources.Instance.WebsiteMapIcons;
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

		#region Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.rbNewPage = new Janus.Windows.EditControls.UIRadioButton();
			this.lblSelectHow = new System.Windows.Forms.Label();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.butOK = new Janus.Windows.EditControls.UIButton();
			this.butCancel = new Janus.Windows.EditControls.UIButton();
			this.lvPagePatternList = new ZalmeLin.Framework.Components.ListViewEx();
			this.rbNewPageAsCopy = new Janus.Windows.EditControls.UIRadioButton();
			this.tvWebsiteMapForCopy = new TreeViewEx();
			this.rbgCreatePageType = new ZalmeLin.Framework.Components.RadioButtonGroup(this.components);
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// rbNewPage
			// 
			this.rbNewPage.BackColor = System.Drawing.Color.Transparent;
			this.rbNewPage.Checked = true;
			this.rbNewPage.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(51)), ((System.Byte)(51)), ((System.Byte)(51)));
			this.rbNewPage.Location = new System.Drawing.Point(24, 34);
			this.rbNewPage.Name = "rbNewPage";
			this.rbNewPage.Size = new System.Drawing.Size(376, 24);
			this.rbNewPage.TabIndex = 1;
			this.rbNewPage.TabStop = true;
			this.rbNewPage.Text = "Create new page from the Page Library";
			this.rbNewPage.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			// 
			// lblSelectHow
			// 
			this.lblSelectHow.AutoSize = true;
			this.lblSelectHow.BackColor = System.Drawing.Color.White;
			this.lblSelectHow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblSelectHow.Location = new System.Drawing.Point(24, 8);
			this.lblSelectHow.Name = "lblSelectHow";
			this.lblSelectHow.Size = new System.Drawing.Size(232, 17);
			this.lblSelectHow.TabIndex = 0;
			this.lblSelectHow.Text = "Please select how you like to add a new page";
			this.lblSelectHow.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pnlButtons
			// 
			this.pnlButtons.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(222)), ((System.Byte)(230)), ((System.Byte)(239)));
			this.pnlButtons.Controls.Add(this.butOK);
			this.pnlButtons.Controls.Add(this.butCancel);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.Location = new System.Drawing.Point(0, 528);
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(424, 48);
			this.pnlButtons.TabIndex = 3;
			// 
			// butOK
			// 
			this.butOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.butOK.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
			this.butOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.butOK.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.butOK.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.butOK.Location = new System.Drawing.Point(240, 12);
			this.butOK.Name = "butOK";
			this.butOK.ShowFocusRectangle = false;
			this.butOK.Size = new System.Drawing.Size(80, 24);
			this.butOK.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.butOK.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.butOK.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.GlassTop;
			this.butOK.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.butOK.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.butOK.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.GlassTop;
			this.butOK.TabIndex = 0;
			this.butOK.Text = "Done";
			this.butOK.UseThemes = false;
			// 
			// butCancel
			// 
			this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.butCancel.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.butCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.butCancel.Location = new System.Drawing.Point(334, 12);
			this.butCancel.Name = "butCancel";
			this.butCancel.ShowFocusRectangle = false;
			this.butCancel.Size = new System.Drawing.Size(80, 24);
			this.butCancel.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.butCancel.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.butCancel.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.GlassTop;
			this.butCancel.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.butCancel.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.butCancel.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.GlassTop;
			this.butCancel.TabIndex = 1;
			this.butCancel.Text = "Cancel";
			this.butCancel.UseThemes = false;
			// 
			// lvPagePatternList
			// 
			this.lvPagePatternList.HideSelection = false;
			this.lvPagePatternList.Location = new System.Drawing.Point(24, 64);
			this.lvPagePatternList.Name = "lvPagePatternList";
			this.lvPagePatternList.SelectedItem = null;
			this.lvPagePatternList.Size = new System.Drawing.Size(384, 208);
			this.lvPagePatternList.TabIndex = 2;
			this.lvPagePatternList.View = System.Windows.Forms.View.List;
			// 
			// rbNewPageAsCopy
			// 
			this.rbNewPageAsCopy.BackColor = System.Drawing.Color.Transparent;
			this.rbNewPageAsCopy.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(51)), ((System.Byte)(51)), ((System.Byte)(51)));
			this.rbNewPageAsCopy.Location = new System.Drawing.Point(24, 280);
			this.rbNewPageAsCopy.Name = "rbNewPageAsCopy";
			this.rbNewPageAsCopy.Size = new System.Drawing.Size(376, 24);
			this.rbNewPageAsCopy.TabIndex = 4;
			this.rbNewPageAsCopy.Text = "Create new page as a copy of existing website page";
			this.rbNewPageAsCopy.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			// 
			// tvWebsiteMapForCopy
			// 
			this.tvWebsiteMapForCopy.AutoStartDrag = false;
			this.tvWebsiteMapForCopy.HideSelection = false;
			this.tvWebsiteMapForCopy.ImageIndex = -1;
			this.tvWebsiteMapForCopy.LazyReading = false;
			this.tvWebsiteMapForCopy.Location = new System.Drawing.Point(26, 312);
			this.tvWebsiteMapForCopy.Name = "tvWebsiteMapForCopy";
			this.tvWebsiteMapForCopy.Scrollable = false;
			this.tvWebsiteMapForCopy.SelectedImageIndex = -1;
			this.tvWebsiteMapForCopy.Size = new System.Drawing.Size(384, 208);
			this.tvWebsiteMapForCopy.TabIndex = 5;
			// 
			// rbgCreatePageType
			// 
			this.rbgCreatePageType.ChosenTag = null;
			// 
			// AddWebpagePart
			// 
			this.Controls.Add(this.tvWebsiteMapForCopy);
			this.Controls.Add(this.rbNewPageAsCopy);
			this.Controls.Add(this.lvPagePatternList);
			this.Controls.Add(this.rbNewPage);
			this.Controls.Add(this.lblSelectHow);
			this.Controls.Add(this.pnlButtons);
			this.Name = "AddWebpagePart";
			this.Size = new System.Drawing.Size(424, 576);
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		protected override void BindControls()
		{
			base.BindControls ();
			
			// The group is cleared first so that a second call to BindControls does not register
			// the same radio buttons twice.
			this.rbgCreatePageType.Clear();
			this.rbgCreatePageType.Add(this.rbNewPage, CreateType.New);
			this.rbgCreatePageType.Add(this.rbNewPageAsCopy, CreateType.Copy);
			// ChosenTag holds CreateType.New or CreateType.Copy, depending on which button is
			// checked.
			BindMember(this.rbgCreatePageType, "ChosenTag", "PageCreateType");
			
			BindListProperty(lvPagePatternList, "Items", "WebpagePatterns", this.webpagesPatternFormatter);
			BindProperty(lvPagePatternList, "SelectedItem", "SelectedWebpagePrototype", this.webpagesPatternFormatter);

			BindListProperty(tvWebsiteMapForCopy, "Nodes", "WebsitePagesToCopy", websiteMapFormatter);
			BindProperty(tvWebsiteMapForCopy, "SelectedNode", "SelectedWebpageToCopy",	this.websiteMapFormatter);
			// When the bound PageCreateType changes, this binding pushes the value into the setter
			// below, which enables the matching control.
			BindMember(this, "PageCreateType", "PageCreateType");
		}

		public CreateType PageCreateType
		{
			get
			{ return pageCreateType; }
			set
			{
				pageCreateType = value;
				// Only New enables the pattern list, and any other value enables the tree. Exactly
				// one of the two controls is enabled at a time.
				if (pageCreateType == CreateType.New)
				{
					lvPagePatternList.Enabled = true;
					tvWebsiteMapForCopy.Enabled = false;
				}
				else
				{
					lvPagePatternList.Enabled = false;
					tvWebsiteMapForCopy.Enabled = true;
				}
			}
		}

	}
}
