/*
 * Provides the editing page for an image-with-caption block: an "Image" tab is added to the
 * inherited main tab control, and a caption box and three alignment radio buttons are placed on
 * the common tab. BindControls gives each radio button an ImageWithCaptionAlign tag and binds the
 * group's chosen tag to ImageAlign, the caption box to Caption, and the page itself to HasImage.
 * The HasImage setter shows or hides the Image tab. RegistryTargetUis registers that tab as the
 * target for "MediaLibraryCenterPart".
 */
#region Using directives

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalmeLin.Framework.Components;
using ZalmeLin.Framework.CmsService;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.MediaLibraryService;
using ZalmeLin.WebsiteManagement.ContentBlockManagement.EditFlow;
using ZalmeLin.WebsiteManagement.ContentBlockManagement.ImageSection;

#endregion


namespace ZalmeLin.WebsiteManagement.ContentBlockManagement.ImageWithCaptionSection
{
	/// <summary>
	/// Builds a Windows Forms editor page: InitializeComponent creates the controls and adds the
	/// Image tab to the inherited tab control, then InitMainTab runs. The overrides BindControls
	/// and RegistryTargetUis each call the base version first and then add this page's own entries.
	/// Values move through member bindings rather than event handlers. Because HasImage is a
	/// property of the page itself, a bound value reaches its setter and shows or hides the Image
	/// tab.
	/// </summary>
	public class ImageWithCaptionEditorPage : ContentBlockEditorPage
	{
		private System.ComponentModel.IContainer components;

		private Janus.Windows.UI.Tab.UITabPage tpImage;
		private Janus.Windows.GridEX.EditControls.EditBox ebTitle;
		private System.Windows.Forms.Label lblTitle;
		private RadioButtonGroup rgbAlign;
		private Janus.Windows.EditControls.UIRadioButton rbLeft;
		private System.Windows.Forms.Label lblAlign;
		private Janus.Windows.EditControls.UIRadioButton rbCenter;
		private Janus.Windows.EditControls.UIRadioButton rbRight;

		public ImageWithCaptionEditorPage()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Runs after InitializeComponent, so the designer-created tabs exist before the main
			// tab is set up.
			InitMainTab();
		}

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

		/// <summary>
		/// rbLeft is created checked, so Left is the chosen alignment until a bound value replaces
		/// it.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.tpImage = new Janus.Windows.UI.Tab.UITabPage();
            this.ebTitle = new Janus.Windows.GridEX.EditControls.EditBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.rgbAlign = new RadioButtonGroup(this.components);
            this.rbLeft = new Janus.Windows.EditControls.UIRadioButton();
            this.lblAlign = new System.Windows.Forms.Label();
            this.rbCenter = new Janus.Windows.EditControls.UIRadioButton();
            this.rbRight = new Janus.Windows.EditControls.UIRadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.tcMain)).BeginInit();
            this.tcMain.SuspendLayout();
            this.tpCommon.SuspendLayout();
            this.SuspendLayout();
            // 
            // tcMain
            // 
            this.tcMain.Controls.Add(this.tpImage);
            this.tcMain.Name = "tcMain";
            this.tcMain.TabPages.AddRange(new Janus.Windows.UI.Tab.UITabPage[] {
            this.tpImage});
            this.tcMain.TabsStateStyles.PressedFormatStyle.ForeColor = System.Drawing.Color.Transparent;
            this.tcMain.TabsStateStyles.SelectedFormatStyle.BackgroundImageDrawMode = Janus.Windows.UI.BackgroundImageDrawMode.Center;
            this.tcMain.TabsStateStyles.SelectedFormatStyle.ForeColor = System.Drawing.Color.Transparent;
            this.tcMain.Controls.SetChildIndex(this.tpImage, 0);
            this.tcMain.Controls.SetChildIndex(this.tpCommon, 0);
            // 
            // tpCommon
            // 
            this.tpCommon.Controls.Add(this.rbCenter);
            this.tpCommon.Controls.Add(this.lblAlign);
            this.tpCommon.Controls.Add(this.rbLeft);
            this.tpCommon.Controls.Add(this.ebTitle);
            this.tpCommon.Controls.Add(this.lblTitle);
            this.tpCommon.Controls.Add(this.rbRight);
            this.tpCommon.Name = "tpCommon";
            // 
            // tpImage
            // 
            this.tpImage.Location = new System.Drawing.Point(1, 22);
            this.tpImage.Name = "tpImage";
            this.tpImage.Size = new System.Drawing.Size(496, 375);
            this.tpImage.TabIndex = 1;
            this.tpImage.Text = "Image";
            // 
            // ebTitle
            // 
            this.ebTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.ebTitle.AutoScroll = false;
            this.ebTitle.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.ebTitle.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.ebTitle.AutoScrollPosition = new System.Drawing.Point(0, 0);
            this.ebTitle.BorderStyle = Janus.Windows.GridEX.BorderStyle.FixedSingle;
            this.ebTitle.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.TextBox;
            this.ebTitle.FlatBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(114)))), ((int)(((byte)(152)))), ((int)(((byte)(189)))));
            this.ebTitle.Location = new System.Drawing.Point(8, 24);
            this.ebTitle.Name = "ebTitle";
            this.ebTitle.Size = new System.Drawing.Size(476, 21);
            this.ebTitle.TabIndex = 1;
            this.ebTitle.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(74)))), ((int)(((byte)(72)))));
            this.lblTitle.Location = new System.Drawing.Point(8, 8);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(48, 17);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Caption";
            // 
            // rbLeft
            // 
            this.rbLeft.BackColor = System.Drawing.Color.Transparent;
            this.rbLeft.Checked = true;
            this.rbLeft.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rbLeft.ForeColor = System.Drawing.Color.Black;
            this.rbLeft.Location = new System.Drawing.Point(8, 89);
            this.rbLeft.Name = "rbLeft";
            this.rbLeft.Size = new System.Drawing.Size(70, 24);
            this.rbLeft.TabIndex = 2;
            this.rbLeft.TabStop = true;
            this.rbLeft.Text = "Left";
            this.rbLeft.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            // 
            // lblAlign
            // 
            this.lblAlign.AutoSize = true;
            this.lblAlign.BackColor = System.Drawing.Color.Transparent;
            this.lblAlign.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblAlign.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(74)))), ((int)(((byte)(72)))));
            this.lblAlign.Location = new System.Drawing.Point(8, 72);
            this.lblAlign.Name = "lblAlign";
            this.lblAlign.Size = new System.Drawing.Size(73, 17);
            this.lblAlign.TabIndex = 3;
            this.lblAlign.Text = "Image Align";
            // 
            // rbCenter
            // 
            this.rbCenter.BackColor = System.Drawing.Color.Transparent;
            this.rbCenter.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rbCenter.ForeColor = System.Drawing.Color.Black;
            this.rbCenter.Location = new System.Drawing.Point(72, 88);
            this.rbCenter.Name = "rbCenter";
            this.rbCenter.Size = new System.Drawing.Size(72, 24);
            this.rbCenter.TabIndex = 4;
            this.rbCenter.Text = "Center";
            this.rbCenter.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            // 
            // rbRight
            // 
            this.rbRight.BackColor = System.Drawing.Color.Transparent;
            this.rbRight.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rbRight.ForeColor = System.Drawing.Color.Black;
            this.rbRight.Location = new System.Drawing.Point(144, 88);
            this.rbRight.Name = "rbRight";
            this.rbRight.Size = new System.Drawing.Size(72, 24);
            this.rbRight.TabIndex = 4;
            this.rbRight.Text = "Right";
            this.rbRight.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            // 
            // ImageWithCaptionEditorPage
            // 
            this.Name = "ImageWithCaptionEditorPage";
            ((System.ComponentModel.ISupportInitialize)(this.tcMain)).EndInit();
            this.tcMain.ResumeLayout(false);
            this.tpCommon.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		protected override void BindControls()
		{
			// Base bindings are set up before this page's controls are added.
			base.BindControls();

			// Clearing first keeps a repeated BindControls call from registering the same buttons
			// twice.
			rgbAlign.Clear();
			rgbAlign.Add(rbLeft, ImageWithCaptionAlign.Left);
			rgbAlign.Add(rbCenter, ImageWithCaptionAlign.Center);
			rgbAlign.Add(rbRight, ImageWithCaptionAlign.Right);

			// The tag of the checked button is the bound value, so checking rbCenter gives
			// ImageAlign the value ImageWithCaptionAlign.Center.
			BindMember(rgbAlign, "ChosenTag", "ImageAlign");
			BindMember(ebTitle, "Text", "Caption");

			// With no second member name, the page's own HasImage property is the bound target.
			BindMember(this, "HasImage");
		}

		private bool hasImage = false;
		public bool HasImage
		{
			get
			{
				return hasImage;
			}
			set
			{
				hasImage = value;
				// The Image tab is visible only while the bound data reports an image.
				tpImage.Visible = hasImage;
			}
		}

		protected override void RegistryTargetUis()
		{
			base.RegistryTargetUis();

			// Content placed in this target sits on the Image tab, so it is hidden whenever
			// HasImage is false.
			RegistryTargetUi("MediaLibraryCenterPart", tpImage);
		}
	}
}
