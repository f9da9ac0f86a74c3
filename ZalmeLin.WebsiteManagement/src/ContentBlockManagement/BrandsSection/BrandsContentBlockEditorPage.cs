/*
 * Editor page for a brands content block that puts a title edit box and two explanatory labels on
 * the inherited common tab page. The constructor builds the controls and then calls InitMainTab.
 * BindControls then links the edit box's Text to the block's Title member.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ZalmeLin.WebsiteManagement.ContentBlockManagement.EditFlow;

using Janus.Windows.GridEX.EditControls;

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement.BrandsSection
{
    public class BrandsContentBlockEditorPage : ContentBlockEditorPage
    {
        private EditBox ebTitle;
        protected System.Windows.Forms.Label lblIntro;
        private System.Windows.Forms.Label lblTitle;
        protected System.Windows.Forms.Label label1;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public BrandsContentBlockEditorPage()
        {
          // This call is required by the Windows.Forms Designer.
          InitializeComponent();

          // Must run after InitializeComponent. It counts the tab pages set up there, and with
          // only tpCommon present the tab strip is hidden.
          InitMainTab();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
          if (disposing)
          {
            if (components != null)
            {
              components.Dispose();
            }
          }
          base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
          System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BrandsContentBlockEditorPage));
          this.ebTitle = new Janus.Windows.GridEX.EditControls.EditBox();
          this.lblTitle = new System.Windows.Forms.Label();
          this.lblIntro = new System.Windows.Forms.Label();
          this.label1 = new System.Windows.Forms.Label();
          ((System.ComponentModel.ISupportInitialize)(this.tcMain)).BeginInit();
          this.tcMain.SuspendLayout();
          this.tpCommon.SuspendLayout();
          this.SuspendLayout();
          this.tcMain.Name = "tcMain";
          this.tcMain.TabsStateStyles.PressedFormatStyle.ForeColor = System.Drawing.Color.Transparent;
          this.tcMain.TabsStateStyles.SelectedFormatStyle.BackgroundImageDrawMode = Janus.Windows.UI.BackgroundImageDrawMode.Tile;
          this.tcMain.TabsStateStyles.SelectedFormatStyle.ForeColor = System.Drawing.Color.Transparent;
          this.tpCommon.Controls.Add(this.lblIntro);
          this.tpCommon.Controls.Add(this.ebTitle);
          this.tpCommon.Controls.Add(this.lblTitle);
          this.tpCommon.Controls.Add(this.label1);

          this.tpCommon.Location = new System.Drawing.Point(1, 22);
          this.tpCommon.Name = "tpCommon";
          this.tpCommon.Size = new System.Drawing.Size(508, 327);
          this.tpCommon.StateStyles.SelectedFormatStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tpCommon.StateStyles.SelectedFormatStyle.BackgroundImage")));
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
          this.ebTitle.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.EditControl;
          this.ebTitle.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
          this.ebTitle.Location = new System.Drawing.Point(8, 24);
          this.ebTitle.Name = "ebTitle";
          this.ebTitle.Size = new System.Drawing.Size(488, 21);
          this.ebTitle.TabIndex = 1;
          this.ebTitle.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
          // 
          // lblTitle
          // 
          this.lblTitle.AutoSize = true;
          this.lblTitle.BackColor = System.Drawing.Color.Transparent;
          this.lblTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
          this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(74)))), ((int)(((byte)(72)))));
          this.lblTitle.Location = new System.Drawing.Point(8, 8);
          this.lblTitle.Name = "lblTitle";
          this.lblTitle.Size = new System.Drawing.Size(29, 17);
          this.lblTitle.TabIndex = 0;
          this.lblTitle.Text = "Title";
          // 
          // lblIntro
          // 
          this.lblIntro.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                      | System.Windows.Forms.AnchorStyles.Right)));
          this.lblIntro.BackColor = System.Drawing.Color.Transparent;
          this.lblIntro.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
          this.lblIntro.Location = new System.Drawing.Point(8, 56);
          this.lblIntro.Name = "lblIntro";
          this.lblIntro.Size = new System.Drawing.Size(488, 32);
          this.lblIntro.TabIndex = 2;
          this.lblIntro.Text = "Please enter the heading Title for Brands page section.  A product can be associat" +
              "ed with a Brand in the Edit Product dialog.";
        this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.label1.BackColor = System.Drawing.Color.Transparent;
        this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
        this.label1.Location = new System.Drawing.Point(8, 96);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(488, 32);
        this.label1.TabIndex = 2;
        this.label1.Text = "To create a Brand, please go to Catalogue, then Settings and click on the option " +
          "Brands to add a Brand. ";

          // 
          // BrandsContentBlock
          // 
          this.Name = "BrandsContentBlockEditorPage";
          (this.tcMain).EndInit();
          this.tcMain.ResumeLayout(false);
          this.tpCommon.ResumeLayout(false);
          this.ResumeLayout(false);

        }
        #endregion

        protected override void BindControls()
        {
            base.BindControls();

            // The base binding runs first. This line then ties the edit box's Text property to the
            // Title member, so edits flow into the block.
            BindMember(ebTitle, "Text", "Title");
        }

    }
}
