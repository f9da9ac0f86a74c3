/*
 * Shows the last page of the support request wizard and adapts it to the outcome of the previous
 * page, read through PreviosPageResult. The constructor picks a success image and a failure image
 * once. It takes them from the resources when support requests go by e-mail, and otherwise from
 * two off-page picture boxes. Each time the page becomes visible, the handler shows one of the
 * images and either the thanks text or the e-mail button. The e-mail button makes sure a request
 * file exists and hands it to a MAPI client.
 */
using System;
using System.Drawing;
using System.Resources;
using System.ComponentModel;
using System.Windows.Forms;
using Janus.Windows.EditControls;
using NLog; 
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework;
using ZalmeLin.Framework.Mapi;
using ZalmeLin.Framework.Gui;


namespace ZalmeLin.LogicManagement.ExceptionHandling
{
	public class FinishPage : BaseSupportWizardPage
	{
		private System.Windows.Forms.Label lblInfo;
		private System.Windows.Forms.Label lblThank;
        private System.Windows.Forms.Panel pnlThanks; 
        private System.Windows.Forms.Panel pnlEmail;
        private System.Windows.Forms.Label lblEmail;
        private UIButton btnEmail;
		private System.Windows.Forms.PictureBox pbGoodRequest;

		public readonly string MailtoSupportUrl = "support-request@supportdesk.example";
        private Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(EntryPoint));
		private System.ComponentModel.Container components = null;
        private System.Windows.Forms.PictureBox pbWebsiteRed;
        /// <summary>
        /// One-pixel placeholders; both branches of the constructor replace them.
        /// </summary>
        private Bitmap imGoodRequest = new Bitmap(1, 1);
        private Bitmap imBadRequest = new Bitmap(1, 1);
        private System.Windows.Forms.PictureBox pbBadRequest;
        private System.Windows.Forms.PictureBox pbWebsiteBlue;

		public FinishPage()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            if (FeatureSet.Features.SupportRequestType == Framework.Features.SupportRequestType.Email)
            {
                ResourceManager resources = new ResourceManager(typeof(FinishPage));
                imGoodRequest = (Bitmap)resources.GetObject("pbGoodRequest.Image");
                imBadRequest = (Bitmap)resources.GetObject("pbBadRequest.Image");
            }
            else
            {
                // Both picture boxes sit at negative X positions, left of the page's visible area,
                // so their images are at hand here without being seen.
                imGoodRequest = (Bitmap)pbWebsiteBlue.Image;
                imBadRequest = (Bitmap)pbWebsiteRed.Image;
            }

		}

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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FinishPage));
            this.pbGoodRequest = new System.Windows.Forms.PictureBox();
            this.pnlThanks = new System.Windows.Forms.Panel();
            this.lblThank = new System.Windows.Forms.Label();
            this.lblInfo = new System.Windows.Forms.Label();
            this.pnlEmail = new System.Windows.Forms.Panel();
            this.lblEmail = new System.Windows.Forms.Label();
            this.btnEmail = new Janus.Windows.EditControls.UIButton();
            this.pbBadRequest = new System.Windows.Forms.PictureBox();
            this.pbWebsiteRed = new System.Windows.Forms.PictureBox();
            this.pbWebsiteBlue = new System.Windows.Forms.PictureBox();
            this.pbGoodRequest.SuspendLayout();
            this.pnlThanks.SuspendLayout();
            this.pnlEmail.SuspendLayout();
            this.SuspendLayout();
            // 
            // pbGoodRequest
            // 
            this.pbGoodRequest.BackColor = System.Drawing.Color.White;
            this.pbGoodRequest.Controls.Add(this.pnlThanks);
            this.pbGoodRequest.Controls.Add(this.pnlEmail);
            this.pbGoodRequest.Controls.Add(this.btnEmail);
            this.pbGoodRequest.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbGoodRequest.Image = ((System.Drawing.Image)(resources.GetObject("pbGoodRequest.Image")));
            this.pbGoodRequest.Location = new System.Drawing.Point(0, 0);
            this.pbGoodRequest.Name = "pbGoodRequest";
            this.pbGoodRequest.Size = new System.Drawing.Size(544, 328);
            this.pbGoodRequest.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbGoodRequest.TabIndex = 7;
            this.pbGoodRequest.TabStop = false;
            // 
            // pnlThanks
            // 
            this.pnlThanks.BackColor = System.Drawing.Color.Transparent;
            this.pnlThanks.Controls.Add(this.lblThank);
            this.pnlThanks.Controls.Add(this.lblInfo);
            this.pnlThanks.Location = new System.Drawing.Point(180, 0);
            this.pnlThanks.Name = "pnlThanks";
            this.pnlThanks.Size = new System.Drawing.Size(360, 104);
            this.pnlThanks.TabIndex = 3;
            // 
            // lblThank
            // 
            this.lblThank.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.lblThank.Location = new System.Drawing.Point(8, 16);
            this.lblThank.Name = "lblThank";
            this.lblThank.Size = new System.Drawing.Size(344, 40);
            this.lblThank.TabIndex = 0;
            this.lblThank.Text = "Thank you for contacting our Customer Services Support.";
            // 
            // lblInfo
            // 
            this.lblInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.lblInfo.Location = new System.Drawing.Point(8, 56);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(344, 48);
            this.lblInfo.TabIndex = 1;
            this.lblInfo.Text = "We have received your request and will keep you up to date on the progress while " +
                "resolving this matter.";
            // 
            // pnlEmail
            // 
            this.pnlEmail.BackColor = System.Drawing.Color.Transparent;
            this.pnlEmail.Controls.Add(this.lblEmail);
            this.pnlEmail.Location = new System.Drawing.Point(180, 0);
            this.pnlEmail.Name = "pnlEmail";
            this.pnlEmail.Size = new System.Drawing.Size(360, 104);
            this.pnlEmail.TabIndex = 4;
            // 
            // lblEmail
            // 
            this.lblEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.lblEmail.Location = new System.Drawing.Point(8, 16);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(344, 40);
            this.lblEmail.TabIndex = 1;
            this.lblEmail.Text = "We cannot process your support request at present. Please click the button below" +
                " to request support by email.";
            // 
            // btnEmail
            // 
            this.btnEmail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEmail.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
            this.btnEmail.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
            this.btnEmail.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.btnEmail.Location = new System.Drawing.Point(200, 280);
            this.btnEmail.Name = "btnEmail";
            this.btnEmail.Size = new System.Drawing.Size(175, 24);
            this.btnEmail.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
            this.btnEmail.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
            this.btnEmail.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Horizontal;
            this.btnEmail.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
            this.btnEmail.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
            this.btnEmail.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Horizontal;
            this.btnEmail.TabIndex = 2;
            this.btnEmail.Text = "Request Support By Email";
            this.btnEmail.UseThemes = false;
            this.btnEmail.Visible = false;
            this.btnEmail.Click += new System.EventHandler(this.btnEmail_Click);
            // 
            // pbBadRequest
            // 
            this.pbBadRequest.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbBadRequest.Image = ((System.Drawing.Image)(resources.GetObject("pbBadRequest.Image")));
            this.pbBadRequest.Location = new System.Drawing.Point(0, 0);
            this.pbBadRequest.Name = "pbBadRequest";
            this.pbBadRequest.Size = new System.Drawing.Size(544, 328);
            this.pbBadRequest.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbBadRequest.TabIndex = 8;
            this.pbBadRequest.TabStop = false;
            this.pbBadRequest.Visible = false;
            // 
            // pbWebsiteRed
            // 
            this.pbWebsiteRed.Image = ((System.Drawing.Image)(resources.GetObject("pbWebsiteRed.Image")));
            this.pbWebsiteRed.Location = new System.Drawing.Point(-344, 160);
            this.pbWebsiteRed.Name = "pbWebsiteRed";
            this.pbWebsiteRed.TabIndex = 9;
            this.pbWebsiteRed.TabStop = false;
            // 
            // pbWebsiteBlue
            // 
            this.pbWebsiteBlue.Image = ((System.Drawing.Image)(resources.GetObject("pbWebsiteBlue.Image")));
            this.pbWebsiteBlue.Location = new System.Drawing.Point(-222, 139);
            this.pbWebsiteBlue.Name = "pbWebsiteBlue";
            this.pbWebsiteBlue.TabIndex = 10;
            this.pbWebsiteBlue.TabStop = false;
            // 
            // FinishPage
            // 
            this.Caption = "Support Request Wizard";
            this.Controls.Add(this.pbWebsiteBlue);
            this.Controls.Add(this.pbWebsiteRed);
            this.Controls.Add(this.pbGoodRequest);
            this.Controls.Add(this.pbBadRequest);
            this.Description = "Support Request Wizard";
            this.Name = "FinishPage";
            this.Size = new System.Drawing.Size(544, 328);
            this.TitleVisible = false;
            this.VisibleChanged += new System.EventHandler(this.FinishPage_VisibleChanged);
            this.Controls.SetChildIndex(this.pbBadRequest, 0);
            this.Controls.SetChildIndex(this.pbGoodRequest, 0);
            this.Controls.SetChildIndex(this.pbWebsiteRed, 0);
            this.Controls.SetChildIndex(this.pbWebsiteBlue, 0);
            this.pbGoodRequest.ResumeLayout(false);
            this.pnlThanks.ResumeLayout(false);
            this.pnlEmail.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        private void FinishPage_VisibleChanged(object sender, System.EventArgs e)
        {
            if (Visible)
            {
                // pnlEmail is never toggled. pnlThanks was added before it and has the same
                // bounds, so it is in front of pnlEmail and covers it after a success.
                pnlThanks.Visible = PreviosPageResult;
                btnEmail.Visible = !PreviosPageResult;
                // Back is enabled only after a failure; after a success the wizard cannot step
                // back from this page.
                BackButton.Enabled = !PreviosPageResult;
                if (PreviosPageResult)
                {
                    this.pbGoodRequest.Image = imGoodRequest;
                }   
                else
                {
                    this.pbGoodRequest.Image = imBadRequest;
                }
            }
        }

        private void btnEmail_Click(object sender, System.EventArgs e)
        {
            MapiClient client = new MapiClient(BaseForm.DefaultDailogOwner);
            client.RecipientAddress = MailtoSupportUrl;
            client.RecipientName = "supportdesk";
            client.Subject = "End User Support Request";
            // When RequestFileName is empty, the request file is created here under a wait cursor.
            // Otherwise the existing file is used as is, so a second click does not rebuild it.
            if (SystemInfo.RequestFileName == string.Empty)
            {
                using (new WaitCursor())
                {
                    SystemInfo.CreateRequestFile();
                }
            }
            // ParamsFile and EmailAttachFileName are read only after the request file has been
            // ensured above.
            client.Message = SystemInfo.ParamsFile;
            client.AttachFile = SystemInfo.EmailAttachFileName;
            client.BeginSend();
        }
	}
}
