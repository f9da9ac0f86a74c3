/*
 * Builds the hyperlink-creation screen. A left button bar offers four link kinds, a Text box holds
 * the link text, a blank center panel sits beside it, and Done and Cancel buttons return OK and
 * Cancel dialog results. After InitializeComponent creates the controls, BindControls links the
 * text box and button bar to named members, and RegistryTargetUis registers the button bar and
 * center panel with the base class under names.
 */
namespace ZalmeLin.HtmlEditor.CustomHtmlEditor.CreateHyperlink
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Janus.Windows.ButtonBar;

	public class CreateHyperlinkPart : ZalmeLin.Framework.EditFlow.TaskUiContext
	{
        private System.Windows.Forms.Panel pnlButtons;
        protected Janus.Windows.EditControls.UIButton butOK;
        protected Janus.Windows.EditControls.UIButton butCancel;
        private Janus.Windows.ButtonBar.ButtonBar bbrLeftNavigation;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblText;
        protected Janus.Windows.GridEX.EditControls.EditBox ebText;
        private System.Windows.Forms.Panel pnlCenter;
		private System.ComponentModel.Container components = null;

		public CreateHyperlinkPart()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components is only ever null in this class, so this check keeps Dispose from
				// being called on null.
				if(components != null)
				{
					components.Dispose();
				}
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
			Janus.Windows.ButtonBar.ButtonBarGroup buttonBarGroup1 = new Janus.Windows.ButtonBar.ButtonBarGroup();
			Janus.Windows.ButtonBar.ButtonBarItem buttonBarItem1 = new Janus.Windows.ButtonBar.ButtonBarItem();
			Janus.Windows.ButtonBar.ButtonBarItem buttonBarItem2 = new Janus.Windows.ButtonBar.ButtonBarItem();
			Janus.Windows.ButtonBar.ButtonBarItem buttonBarItem3 = new Janus.Windows.ButtonBar.ButtonBarItem();
			Janus.Windows.ButtonBar.ButtonBarItem buttonBarItem4 = new Janus.Windows.ButtonBar.ButtonBarItem();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.butOK = new Janus.Windows.EditControls.UIButton();
			this.butCancel = new Janus.Windows.EditControls.UIButton();
			this.bbrLeftNavigation = new Janus.Windows.ButtonBar.ButtonBar();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblText = new System.Windows.Forms.Label();
			this.ebText = new Janus.Windows.GridEX.EditControls.EditBox();
			this.pnlCenter = new System.Windows.Forms.Panel();
			this.pnlButtons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bbrLeftNavigation)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlButtons
			// 
			this.pnlButtons.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(222)), ((System.Byte)(230)), ((System.Byte)(239)));
			this.pnlButtons.Controls.Add(this.butOK);
			this.pnlButtons.Controls.Add(this.butCancel);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.Location = new System.Drawing.Point(0, 492);
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(780, 48);
			this.pnlButtons.TabIndex = 20;
			// 
			// butOK
			// 
			this.butOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.butOK.Appearance = Janus.Windows.UI.Appearance.Flat;
			this.butOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.butOK.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.butOK.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.butOK.Location = new System.Drawing.Point(596, 12);
			this.butOK.Name = "butOK";
			this.butOK.ShowFocusRectangle = false;
			this.butOK.Size = new System.Drawing.Size(80, 24);
			this.butOK.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.butOK.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.butOK.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.butOK.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.butOK.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.butOK.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.butOK.TabIndex = 0;
			this.butOK.Text = "Done";
			this.butOK.UseThemes = false;
			// 
			// butCancel
			// 
			this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.butCancel.Appearance = Janus.Windows.UI.Appearance.Flat;
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.butCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.butCancel.Location = new System.Drawing.Point(690, 12);
			this.butCancel.Name = "butCancel";
			this.butCancel.ShowFocusRectangle = false;
			this.butCancel.Size = new System.Drawing.Size(80, 24);
			this.butCancel.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.butCancel.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.butCancel.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.butCancel.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.butCancel.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.butCancel.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.butCancel.TabIndex = 1;
			this.butCancel.Text = "Cancel";
			this.butCancel.UseThemes = false;
			// 
			// bbrLeftNavigation
			// 
			this.bbrLeftNavigation.Dock = System.Windows.Forms.DockStyle.Left;
			this.bbrLeftNavigation.DragStyle = Janus.Windows.ButtonBar.DragStyle.PreviewDragBND;
			this.bbrLeftNavigation.FlatBorderColor = System.Drawing.Color.Transparent;
			this.bbrLeftNavigation.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bbrLeftNavigation.GroupAppearance = Janus.Windows.ButtonBar.GroupAppearance.Tabs;
			buttonBarItem1.Key = "websitePageLink";
			buttonBarItem1.SmallImageDisabledIndex = 1;
			buttonBarItem1.SmallImageFocusIndex = 0;
			buttonBarItem1.SmallImageIndex = 1;
			buttonBarItem1.Text = "Website page link";
			buttonBarItem2.Key = "productCatalogueLink";
			buttonBarItem2.Text = "Product catalogue link";
			buttonBarItem3.Key = "linkToInternetPage";
			buttonBarItem3.LargeImageIndex = 1;
			buttonBarItem3.SmallImageIndex = 1;
			buttonBarItem3.Text = "Link to internet page";
			buttonBarItem4.Key = "emailLink";
			buttonBarItem4.LargeImageIndex = 2;
			buttonBarItem4.SmallImageIndex = 2;
			buttonBarItem4.Text = "Email link";
			buttonBarGroup1.Items.AddRange(new Janus.Windows.ButtonBar.ButtonBarItem[] {
																							buttonBarItem1,
																							buttonBarItem2,
																							buttonBarItem3,
																							buttonBarItem4});
			buttonBarGroup1.Key = "addLink";
			buttonBarGroup1.Text = "Add Link";
			buttonBarGroup1.TextAlignment = Janus.Windows.ButtonBar.Alignment.Near;
			buttonBarGroup1.View = Janus.Windows.ButtonBar.ButtonBarView.SmallIcon;
			this.bbrLeftNavigation.Groups.AddRange(new Janus.Windows.ButtonBar.ButtonBarGroup[] {
																									 buttonBarGroup1});
			this.bbrLeftNavigation.GroupsBackgroundFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(175)), ((System.Byte)(198)), ((System.Byte)(223)));
			this.bbrLeftNavigation.GroupsFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(38)), ((System.Byte)(84)), ((System.Byte)(128)));
			this.bbrLeftNavigation.GroupsFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(140)), ((System.Byte)(165)), ((System.Byte)(191)));
			this.bbrLeftNavigation.GroupsFormatStyle.BackgroundGradientMode = Janus.Windows.ButtonBar.BackgroundGradientMode.ForwardDiagonal;
			this.bbrLeftNavigation.GroupsFormatStyle.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
			this.bbrLeftNavigation.GroupsFormatStyle.ForeColor = System.Drawing.Color.White;
			this.bbrLeftNavigation.HoverGroupFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(140)), ((System.Byte)(165)), ((System.Byte)(191)));
			this.bbrLeftNavigation.HoverGroupFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(38)), ((System.Byte)(84)), ((System.Byte)(128)));
			this.bbrLeftNavigation.HoverGroupFormatStyle.BackgroundGradientMode = Janus.Windows.ButtonBar.BackgroundGradientMode.ForwardDiagonal;
			this.bbrLeftNavigation.HoverItemFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(215)), ((System.Byte)(227)), ((System.Byte)(239)));
			this.bbrLeftNavigation.HoverItemFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(137)), ((System.Byte)(160)), ((System.Byte)(184)));
			this.bbrLeftNavigation.HoverItemFormatStyle.BackgroundGradientMode = Janus.Windows.ButtonBar.BackgroundGradientMode.Vertical;
			this.bbrLeftNavigation.HoverItemFormatStyle.FontBold = Janus.Windows.ButtonBar.TriState.True;
			this.bbrLeftNavigation.HoverItemFormatStyle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(23)), ((System.Byte)(57)), ((System.Byte)(92)));
			this.bbrLeftNavigation.ItemsFormatStyle.FontBold = Janus.Windows.ButtonBar.TriState.True;
			this.bbrLeftNavigation.ItemsFormatStyle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(89)), ((System.Byte)(112)), ((System.Byte)(137)));
			this.bbrLeftNavigation.LargeImageSize = new System.Drawing.Size(24, 24);
			this.bbrLeftNavigation.Location = new System.Drawing.Point(0, 0);
			this.bbrLeftNavigation.Name = "bbrLeftNavigation";
			this.bbrLeftNavigation.SelectedItemFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(215)), ((System.Byte)(227)), ((System.Byte)(239)));
			this.bbrLeftNavigation.SelectedItemFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(137)), ((System.Byte)(160)), ((System.Byte)(184)));
			this.bbrLeftNavigation.SelectedItemFormatStyle.BackgroundGradientMode = Janus.Windows.ButtonBar.BackgroundGradientMode.Vertical;
			this.bbrLeftNavigation.SelectedItemFormatStyle.FontBold = Janus.Windows.ButtonBar.TriState.True;
			this.bbrLeftNavigation.SelectedItemFormatStyle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(23)), ((System.Byte)(57)), ((System.Byte)(92)));
			this.bbrLeftNavigation.SelectionArea = Janus.Windows.ButtonBar.SelectionArea.Group;
			this.bbrLeftNavigation.Size = new System.Drawing.Size(184, 492);
			this.bbrLeftNavigation.SmallImageSize = new System.Drawing.Size(24, 24);
			this.bbrLeftNavigation.TabIndex = 21;
			this.bbrLeftNavigation.Text = "Navigation";
			this.bbrLeftNavigation.ThemedAreas = Janus.Windows.ButtonBar.ThemedArea.None;
			this.bbrLeftNavigation.VisualStyle = Janus.Windows.ButtonBar.VisualStyle.Office2003;
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(184, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 492);
			this.splitter1.TabIndex = 25;
			this.splitter1.TabStop = false;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.pnlCenter);
			this.panel1.Controls.Add(this.ebText);
			this.panel1.Controls.Add(this.lblText);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(187, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(593, 492);
			this.panel1.TabIndex = 26;
			// 
			// lblText
			// 
			this.lblText.AutoSize = true;
			this.lblText.BackColor = System.Drawing.Color.White;
			this.lblText.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblText.Location = new System.Drawing.Point(24, 10);
			this.lblText.Name = "lblText";
			this.lblText.Size = new System.Drawing.Size(26, 17);
			this.lblText.TabIndex = 24;
			this.lblText.Text = "Text";
			// 
			// ebText
			// 
			this.ebText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.ebText.AutoScroll = false;
			this.ebText.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.ebText.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.ebText.AutoScrollPosition = new System.Drawing.Point(0, 0);
			this.ebText.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.ebText.ButtonFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.ebText.ControlThemedAreas = ((Janus.Windows.GridEX.ControlThemedAreas)(Janus.Windows.GridEX.ControlThemedAreas.Border));
			this.ebText.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.ebText.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.ebText.Location = new System.Drawing.Point(64, 7);
			this.ebText.Name = "ebText";
			this.ebText.Size = new System.Drawing.Size(520, 21);
			this.ebText.TabIndex = 25;
			this.ebText.TextAlignment = Janus.Windows.GridEX.TextAlignment.Left;
			// 
			// pnlCenter
			// 
			this.pnlCenter.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.pnlCenter.BackColor = System.Drawing.Color.White;
			this.pnlCenter.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.pnlCenter.Location = new System.Drawing.Point(8, 34);
			this.pnlCenter.Name = "pnlCenter";
			this.pnlCenter.Size = new System.Drawing.Size(576, 446);
			this.pnlCenter.TabIndex = 26;
			// 
			// CreateHyperlinkPart
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.bbrLeftNavigation);
			this.Controls.Add(this.pnlButtons);
			this.Name = "CreateHyperlinkPart";
			this.Size = new System.Drawing.Size(780, 540);
			this.pnlButtons.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.bbrLeftNavigation)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		protected override void BindControls()
		{
			// The base bindings are set up first, then this screen adds its own.
			base.BindControls ();

			this.BindMember(this.ebText, "Text", "Text");
			// Enabled is tied to IsTextHyperlink, so the text box can be edited only while that
			// member is true.
			this.BindMember(this.ebText, "Enabled", "IsTextHyperlink");
			// The button bar is shown only while HasManyEditors is true.
			this.BindMember(this.bbrLeftNavigation, "Visible", "HasManyEditors");
		}

		protected override void RegistryTargetUis()
		{
			base.RegistryTargetUis ();
			this.RegistryTargetUi("HyperlinkEditorsGroup", this.bbrLeftNavigation);
			// pnlCenter is registered under the framework's main-editor name.
			this.RegistryTargetUi(ZalmeLin.Framework.EditFlow.TaskUiPartName.MainEditorUi, this.pnlCenter);
		}
	} // end class
} // end namespace
