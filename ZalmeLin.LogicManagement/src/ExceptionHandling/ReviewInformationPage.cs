/*
 * Displays the support request's contact details and notes in a read-only text box. On Next it
 * creates the request file before reporting the step's result.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ZalmeLin.Framework.Gui;

namespace ZalmeLin.LogicManagement.ExceptionHandling
{
	/// <summary>
	/// Shows the collected request details for review; moving on builds the request files.
	/// Nothing in the program sends the request, so the result is false and the finish page offers e-mail.
	/// </summary>
	public class ReviewInformationPage : BaseSupportWizardPage
	{
		private System.Windows.Forms.TextBox txtReview;

		public ReviewInformationPage()
		{
			InitializeComponent();
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.txtReview = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// txtReview
			// 
			this.txtReview.BackColor = System.Drawing.Color.White;
			this.txtReview.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtReview.Multiline = true;
			this.txtReview.Name = "txtReview";
			this.txtReview.ReadOnly = true;
			this.txtReview.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtReview.TabIndex = 5;
			// 
			// ReviewInformationPage
			// 
			this.Caption = "Support Request Wizard";
			this.Controls.Add(this.txtReview);
			this.Description = "Please review the information below. Click Next to prepare the request.";
			this.Name = "ReviewInformationPage";
			this.Size = new System.Drawing.Size(544, 348);
			this.VisibleChanged += new System.EventHandler(this.ReviewInformationPage_VisibleChanged);
			this.Controls.SetChildIndex(this.txtReview, 0);
			this.ResumeLayout(false);
		}
		#endregion

		private void ReviewInformationPage_VisibleChanged(object sender, System.EventArgs e)
		{
			// The text is rebuilt each time the page is shown, so changes made on earlier pages
			// appear on return. With no SystemInfo the box keeps its previous text.
			if (Visible && SystemInfo != null)
			{
				StringBuilder text = new StringBuilder();
				text.AppendFormat("Full name: {0}\r\n", SystemInfo.FullName);
				text.AppendFormat("Company: {0}\r\n", SystemInfo.CompanyName);
				text.AppendFormat("Phone: {0}\r\n", SystemInfo.ContactPhone);
				text.AppendFormat("E-mail: {0}\r\n", SystemInfo.Email);
				text.AppendFormat("Domain: {0}\r\n", SystemInfo.DomainName);
				// The extra line break leaves a blank line between the fields and the notes:
				// "Licence key: K", then an empty line, then the notes text.
				text.AppendFormat("Licence key: {0}\r\n\r\n", SystemInfo.LicenseKey);
				text.Append(SystemInfo.Notes);
				txtReview.Text = text.ToString();
			}
		}

		/// <summary>
		/// Next always reports false with an empty message after the file is built. Back and any
		/// other step type report true and do no work.
		/// </summary>
		public override void ValidatePage(int step, StepType stepType)
		{
			if (stepType == StepType.Next)
			{
				using (new WaitCursor())
				{
					SystemInfo.CreateRequestFile();
				}
				OnValidateResult(new ValidateResultEventArgs(step, false, stepType, string.Empty));
				return;
			}
			OnValidateResult(new ValidateResultEventArgs(step, true, stepType, string.Empty));
		}
	}
}
