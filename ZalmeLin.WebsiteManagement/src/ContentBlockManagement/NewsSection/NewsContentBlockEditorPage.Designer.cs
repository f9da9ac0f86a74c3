namespace ZalmeLin.WebsiteManagement.ContentBlockManagement.NewsSection {
    public class NewsContentBlockEditorPage : EditFlow.ContentBlockEditorPage {
		private Janus.Windows.UI.Tab.UITabPage tpImage;
		private Janus.Windows.GridEX.EditControls.EditBox ebTitle;
		private System.Windows.Forms.Label lblTitle;
		private Janus.Windows.CalendarCombo.CalendarCombo clnDate;
		private System.Windows.Forms.Label lblDate;
		private ZalmeLin.HtmlEditor.HtmlEditorControl htmlEditorControl;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public NewsContentBlockEditorPage() {
            this.InitializeComponent();
            InitMainTab();
        }
        
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        #region Web Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(NewsContentBlockEditorPage));
			this.tpImage = new Janus.Windows.UI.Tab.UITabPage();
			this.ebTitle = new Janus.Windows.GridEX.EditControls.EditBox();
			this.lblTitle = new System.Windows.Forms.Label();
			this.clnDate = new Janus.Windows.CalendarCombo.CalendarCombo();
			this.lblDate = new System.Windows.Forms.Label();
			this.htmlEditorControl = new ZalmeLin.HtmlEditor.HtmlEditorControl();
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
			this.tcMain.Controls.SetChildIndex(this.tpImage, 0);
			this.tcMain.Controls.SetChildIndex(this.tpCommon, 0);
			// 
			// tpCommon
			// 
			this.tpCommon.Controls.Add(this.htmlEditorControl);
			this.tpCommon.Controls.Add(this.clnDate);
			this.tpCommon.Controls.Add(this.lblDate);
			this.tpCommon.Controls.Add(this.lblTitle);
			this.tpCommon.Controls.Add(this.ebTitle);
			this.tpCommon.Name = "tpCommon";
			// 
			// tpImage
			// 
			this.tpImage.Location = new System.Drawing.Point(1, 22);
			this.tpImage.Name = "tpImage";
			this.tpImage.Size = new System.Drawing.Size(496, 375);
			this.tpImage.StateStyles.SelectedFormatStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tpImage.StateStyles.SelectedFormatStyle.BackgroundImage")));
			this.tpImage.TabIndex = 1;
			this.tpImage.Text = "Image";
			// 
			// ebTitle
			// 
			this.ebTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.ebTitle.AutoScroll = false;
			this.ebTitle.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.ebTitle.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.ebTitle.AutoScrollPosition = new System.Drawing.Point(0, 0);
			this.ebTitle.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.ebTitle.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.ButtonFace;
			this.ebTitle.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.ebTitle.Location = new System.Drawing.Point(8, 25);
			this.ebTitle.Name = "ebTitle";
			this.ebTitle.Size = new System.Drawing.Size(476, 21);
			this.ebTitle.TabIndex = 1;
			this.ebTitle.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			// 
			// lblTitle
			// 
			this.lblTitle.AutoSize = true;
			this.lblTitle.BackColor = System.Drawing.Color.Transparent;
			this.lblTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(74)), ((System.Byte)(74)), ((System.Byte)(72)));
			this.lblTitle.Location = new System.Drawing.Point(8, 8);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(29, 17);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "Title";
			// 
			// clnDate
			// 
			this.clnDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.clnDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
			this.clnDate.DropDownCalendar.Name = "";
			this.clnDate.DropDownCalendar.Size = new System.Drawing.Size(164, 167);
			this.clnDate.DropDownCalendar.TabIndex = 0;
			this.clnDate.DropDownCalendar.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2003;
			this.clnDate.Location = new System.Drawing.Point(8, 72);
			this.clnDate.Name = "clnDate";
			this.clnDate.Size = new System.Drawing.Size(476, 21);
			this.clnDate.TabIndex = 1;
			// 
			// lblDate
			// 
			this.lblDate.AutoSize = true;
			this.lblDate.BackColor = System.Drawing.Color.Transparent;
			this.lblDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblDate.Location = new System.Drawing.Point(8, 56);
			this.lblDate.Name = "lblDate";
			this.lblDate.Size = new System.Drawing.Size(31, 17);
			this.lblDate.TabIndex = 0;
			this.lblDate.Text = "Date";
			// 
			// htmlEditorControl
			// 
			this.htmlEditorControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.htmlEditorControl.BackColor = System.Drawing.Color.White;
			this.htmlEditorControl.HtmlText = "";
			this.htmlEditorControl.Location = new System.Drawing.Point(8, 104);
			this.htmlEditorControl.Name = "htmlEditorControl";
			this.htmlEditorControl.Size = new System.Drawing.Size(476, 263);
			this.htmlEditorControl.TabIndex = 2;
			// 
			// NewsContentBlockEditorPage
			// 
			this.Name = "NewsContentBlockEditorPage";
			((System.ComponentModel.ISupportInitialize)(this.tcMain)).EndInit();
			this.tcMain.ResumeLayout(false);
			this.tpCommon.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		protected override void BindControls() {
			base.BindControls ();

			BindMember(htmlEditorControl, "HtmlEditorConfiguration");
			BindMember(htmlEditorControl, "HtmlText", "Text");
			BindMember(ebTitle, "Text", "Title");
			BindMember(clnDate, "Value", "Date");
		}

		protected override void RegistryTargetUis() {
			base.RegistryTargetUis ();

			RegistryTargetUi("MediaLibraryCenterPart", this.tpImage);
		}
    }
}
