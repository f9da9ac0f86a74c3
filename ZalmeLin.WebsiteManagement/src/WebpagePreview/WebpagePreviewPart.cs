/*
 * Shows a generated web page in an HTML preview that fills the area under a header strip.
 * BindControls ties, by name, the preview's address and refresh, and the generation indicator's
 * start and stop, to members of the bound source.
 */
using System.Windows.Forms;
using ZalmeLin.Framework.EditFlow;
namespace ZalmeLin.WebsiteManagement.WebpagePreview {
	public class WebpagePreviewPart : UiPart {
		private System.Windows.Forms.Panel pnlHeader;
		private PageGenerationControl ctrlPageGeneration;
		private System.Windows.Forms.Label lblPreviewCaption;
		private ZalmeLin.Framework.Components.HtmlPreview htmlPreview;
		private System.ComponentModel.Container components = null;

		public WebpagePreviewPart() {
			InitializeComponent();
		}


		protected override void Dispose(bool disposing) {
			// This runs before the disposing check, so the preview is hidden whichever way Dispose
			// is reached.
			htmlPreview.Visible = false;
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		private void InitializeComponent() {
			this.pnlHeader = new System.Windows.Forms.Panel();
			this.ctrlPageGeneration = new PageGenerationControl();
			this.lblPreviewCaption = new System.Windows.Forms.Label();
			this.htmlPreview = new ZalmeLin.Framework.Components.HtmlPreview();
			this.pnlHeader.SuspendLayout();
			this.SuspendLayout();

			this.pnlHeader.BackColor = System.Drawing.Color.FromArgb(106, 134, 163);
			this.pnlHeader.Controls.Add(this.ctrlPageGeneration);
			this.pnlHeader.Controls.Add(this.lblPreviewCaption);
			this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlHeader.Location = new System.Drawing.Point(0, 0);
			this.pnlHeader.Name = "pnlHeader";
			this.pnlHeader.Size = new System.Drawing.Size(376, 29);
			this.pnlHeader.TabIndex = 2;

			this.ctrlPageGeneration.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.ctrlPageGeneration.AutoStop = true;
			this.ctrlPageGeneration.AutoStopTimeLength = System.TimeSpan.Parse("00:03:00");
			this.ctrlPageGeneration.LabelColor = System.Drawing.Color.White;
			this.ctrlPageGeneration.Location = new System.Drawing.Point(256, 6);
			this.ctrlPageGeneration.Name = "ctrlPageGeneration";
			this.ctrlPageGeneration.Size = new System.Drawing.Size(114, 17);
			this.ctrlPageGeneration.TabIndex = 2;

			this.lblPreviewCaption.AutoSize = true;
			this.lblPreviewCaption.BackColor = System.Drawing.Color.Transparent;
			this.lblPreviewCaption.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblPreviewCaption.ForeColor = System.Drawing.Color.White;
			this.lblPreviewCaption.Location = new System.Drawing.Point(8, 6);
			this.lblPreviewCaption.Name = "lblPreviewCaption";
			this.lblPreviewCaption.Size = new System.Drawing.Size(96, 19);
			this.lblPreviewCaption.TabIndex = 0;
			this.lblPreviewCaption.Text = "Page Preview";

			this.htmlPreview.CancelingNaivation = true;
			this.htmlPreview.Dock = System.Windows.Forms.DockStyle.Fill;
			this.htmlPreview.FitToScreen = true;
			this.htmlPreview.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.htmlPreview.Location = new System.Drawing.Point(0, 29);
			this.htmlPreview.Name = "htmlPreview";
			this.htmlPreview.Size = new System.Drawing.Size(376, 347);
			this.htmlPreview.TabIndex = 3;

			this.htmlPreview.Uri = null;
			this.Controls.Add(this.htmlPreview);
			this.Controls.Add(this.pnlHeader);
			this.Name = "WebpagePreviewPart";
			this.Size = new System.Drawing.Size(376, 376);
			this.pnlHeader.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		protected override void BindControls() {
			base.BindControls();

			base.BindMember(htmlPreview, "Uri", "PreviewUri");
			// GeneratePreviewEnded drives two members: the preview refreshes here and the
			// generation indicator stops below. GeneratePreviewStarted starts the indicator.
			base.BindMember(htmlPreview, "RefreshView", "GeneratePreviewEnded");
			
			base.BindMember(ctrlPageGeneration, "Stop", "GeneratePreviewEnded");
			base.BindMember(ctrlPageGeneration, "Start", "GeneratePreviewStarted");
		}
	}
}
