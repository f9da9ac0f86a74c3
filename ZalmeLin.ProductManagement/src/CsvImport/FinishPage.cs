/*
 * Last page of the product import: a Finish button and a label for the count of saved products,
 * both bound by member name to the object behind the page.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ZalmeLin.Framework;
using ZalmeLin.Framework.Binding;
using ZalmeLin.Framework.Binding.PropertyTypeBridge;
using ZalmeLin.Framework.EditFlow;

namespace ZalmeLin.ProductManagement.CsvImport
{
	/// <summary>
	/// Summary description for FinishPage.
	/// </summary>
	public class FinishPage : UiPart
	{
		private System.Windows.Forms.Label lblTitle;
		private ZalmeLin.Framework.Components.PanelEx pnlBack;
		private System.Windows.Forms.Panel pnlButtons;
		private Janus.Windows.EditControls.UIButton btnFinish;
		private System.Windows.Forms.Label lblInfo;

		/// <summary>
		/// Component designer.
		/// </summary>
		private Container components = null;
		public string cuctomDelimiter = string.Empty;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public FinishPage()
		{
			//
			// Required for Windows.Forms Form Designer
			//
			InitializeComponent();

			this.Text = "Import Products";
		}
		
		/// <summary>
		/// The button's Click is bound to the member named Finish and the label's Text to
		/// SavedProductCount; these names are matched as strings, so renaming either member must be
		/// done here too.
		/// </summary>
		protected override void BindControls()
		{
			base.BindMember(btnFinish, "Click", "Finish");
			base.BindMember(lblInfo, "Text", "SavedProductCount");
		}

		/// <summary>
		/// Releases resources before disposing.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The designer container is released only on an explicit dispose and when it exists;
			// the base then releases the page's controls.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>  
		/// Do not put any code inside this method.
		/// </summary>
		private void InitializeComponent()
		{
            this.pnlBack = new ZalmeLin.Framework.Components.PanelEx();
            this.lblInfo = new System.Windows.Forms.Label();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnFinish = new Janus.Windows.EditControls.UIButton();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pnlBack.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBack
            // 
            this.pnlBack.BackColor = System.Drawing.Color.White;
            this.pnlBack.BackgroundImageLayout = ZalmeLin.Framework.Components.BackgroundImageLayout.Stretch;
            this.pnlBack.Controls.Add(this.lblInfo);
            this.pnlBack.Controls.Add(this.pnlButtons);
            this.pnlBack.Controls.Add(this.lblTitle);
            this.pnlBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBack.ImageLocation = new System.Drawing.Point(0, 0);
            this.pnlBack.ImageTruncationSize = new System.Drawing.Size(0, 0);
            this.pnlBack.Location = new System.Drawing.Point(0, 0);
            this.pnlBack.Name = "pnlBack";
            this.pnlBack.Size = new System.Drawing.Size(650, 530);
            this.pnlBack.TabIndex = 1;
            // 
            // lblInfo
            // 
            this.lblInfo.BackColor = System.Drawing.Color.White;
            this.lblInfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblInfo.Location = new System.Drawing.Point(16, 48);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(624, 64);
            this.lblInfo.TabIndex = 9;
            this.lblInfo.Text = "{ number of products successfully imported } product(s) have been successfully i" +
                "mported to the Product Catalogue. Please go to the Product Catalogue to review y" +
                "our products.";
            // 
            // pnlButtons
            // 
            this.pnlButtons.BackColor = System.Drawing.Color.FromArgb(((byte)(106)), ((byte)(134)), ((byte)(163)));
            this.pnlButtons.Controls.Add(this.btnFinish);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 490);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(650, 40);
            this.pnlButtons.TabIndex = 7;
            // 
            // btnFinish
            // 
            this.btnFinish.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnFinish.Appearance = Janus.Windows.UI.Appearance.Flat;
            this.btnFinish.FlatBorderColor = System.Drawing.Color.FromArgb(((byte)(114)), ((byte)(152)), ((byte)(189)));
            this.btnFinish.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnFinish.Location = new System.Drawing.Point(552, 10);
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Size = new System.Drawing.Size(80, 20);
            this.btnFinish.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((byte)(244)), ((byte)(244)), ((byte)(244)));
            this.btnFinish.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((byte)(223)), ((byte)(223)), ((byte)(223)));
            this.btnFinish.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.ForwardDiagonal;
            this.btnFinish.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((byte)(223)), ((byte)(223)), ((byte)(223)));
            this.btnFinish.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((byte)(244)), ((byte)(244)), ((byte)(244)));
            this.btnFinish.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.ForwardDiagonal;
            this.btnFinish.TabIndex = 0;
            this.btnFinish.Text = "Finish";
            this.btnFinish.UseThemes = false;
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(((byte)(106)), ((byte)(134)), ((byte)(163)));
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((byte)(225)), ((byte)(231)), ((byte)(237)));
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(650, 38);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Import Complete";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FinishPage
            // 
            this.Controls.Add(this.pnlBack);
            this.Name = "FinishPage";
            this.Size = new System.Drawing.Size(650, 530);
            this.pnlBack.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

		}

        #endregion
	}
}
