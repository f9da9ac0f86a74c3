/*
 * Wizard page that collects contact details (name, company, phone, email and an optional premium
 * licence key) and remembers them between runs. On load, it fills the fields from values saved
 * under a per-user registry path built from the page's Name; each edit box's Tag string is the key
 * that links the field to its stored value. When the user moves Next, ValidatePage checks the
 * required fields in order and stops at the first one that fails, raising ValidateResult with a
 * localized message. Only when all checks pass does it save the fields, copy them into the shared
 * SystemInfo and report success.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using Janus.Windows.GridEX.EditControls;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.LogicManagement.ExceptionHandling
{
	/// <summary>
	/// Summary description for ContactDetailsPage.
	/// </summary>
	public class ContactDetailsPage : BaseSupportWizardPage
	{
		private System.Windows.Forms.Panel pnlFields;
		protected System.Windows.Forms.Label lblName;
		private Janus.Windows.GridEX.EditControls.EditBox txtName;
		private Janus.Windows.GridEX.EditControls.EditBox txtCompany;
		protected System.Windows.Forms.Label lblCompany;
		protected System.Windows.Forms.Label lblPhone;
		protected System.Windows.Forms.Label lblEmail;
		private Janus.Windows.GridEX.EditControls.EditBox txtEmail;
		protected System.Windows.Forms.Label lblLic;
		private Janus.Windows.GridEX.EditControls.EditBox txtPhone;
		private Janus.Windows.GridEX.EditControls.EditBox txtLic;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ContactDetailsPage()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlFields = new System.Windows.Forms.Panel();
			this.txtLic = new Janus.Windows.GridEX.EditControls.EditBox();
			this.lblLic = new System.Windows.Forms.Label();
			this.txtEmail = new Janus.Windows.GridEX.EditControls.EditBox();
			this.lblEmail = new System.Windows.Forms.Label();
			this.txtPhone = new Janus.Windows.GridEX.EditControls.EditBox();
			this.lblPhone = new System.Windows.Forms.Label();
			this.txtCompany = new Janus.Windows.GridEX.EditControls.EditBox();
			this.lblCompany = new System.Windows.Forms.Label();
			this.txtName = new Janus.Windows.GridEX.EditControls.EditBox();
			this.lblName = new System.Windows.Forms.Label();
			this.pnlFields.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlFields
			// 
			this.pnlFields.BackColor = System.Drawing.Color.White;
			this.pnlFields.Controls.Add(this.txtLic);
			this.pnlFields.Controls.Add(this.lblLic);
			this.pnlFields.Controls.Add(this.txtEmail);
			this.pnlFields.Controls.Add(this.lblEmail);
			this.pnlFields.Controls.Add(this.txtPhone);
			this.pnlFields.Controls.Add(this.lblPhone);
			this.pnlFields.Controls.Add(this.txtCompany);
			this.pnlFields.Controls.Add(this.lblCompany);
			this.pnlFields.Controls.Add(this.txtName);
			this.pnlFields.Controls.Add(this.lblName);
			this.pnlFields.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlFields.Location = new System.Drawing.Point(0, 56);
			this.pnlFields.Name = "pnlFields";
			this.pnlFields.Size = new System.Drawing.Size(544, 272);
			this.pnlFields.TabIndex = 5;
			// 
			// txtLic
			// 
			this.txtLic.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.txtLic.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.txtLic.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.txtLic.Location = new System.Drawing.Point(264, 200);
			this.txtLic.Name = "txtLic";
			this.txtLic.Size = new System.Drawing.Size(256, 24);
			this.txtLic.TabIndex = 42;
			this.txtLic.Tag = "Premium_License";
			this.txtLic.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			// 
			// lblLic
			// 
			this.lblLic.AutoSize = true;
			this.lblLic.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblLic.Location = new System.Drawing.Point(24, 202);
			this.lblLic.Name = "lblLic";
			this.lblLic.Size = new System.Drawing.Size(243, 20);
			this.lblLic.TabIndex = 41;
			this.lblLic.Text = "Premium Support Licence (optional) : ";
			// 
			// txtEmail
			// 
			this.txtEmail.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.txtEmail.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.txtEmail.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.txtEmail.Location = new System.Drawing.Point(200, 144);
			this.txtEmail.Name = "txtEmail";
			this.txtEmail.Size = new System.Drawing.Size(320, 24);
			this.txtEmail.TabIndex = 40;
			this.txtEmail.Tag = "#email";
			this.txtEmail.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			// 
			// lblEmail
			// 
			this.lblEmail.AutoSize = true;
			this.lblEmail.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblEmail.Location = new System.Drawing.Point(24, 146);
			this.lblEmail.Name = "lblEmail";
			this.lblEmail.Size = new System.Drawing.Size(174, 20);
			this.lblEmail.TabIndex = 39;
			this.lblEmail.Text = "Email Address (required) : ";
			// 
			// txtPhone
			// 
			this.txtPhone.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.txtPhone.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.txtPhone.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.txtPhone.Location = new System.Drawing.Point(200, 112);
			this.txtPhone.Name = "txtPhone";
			this.txtPhone.Size = new System.Drawing.Size(320, 24);
			this.txtPhone.TabIndex = 38;
			this.txtPhone.Tag = "#phone";
			this.txtPhone.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			// 
			// lblPhone
			// 
			this.lblPhone.AutoSize = true;
			this.lblPhone.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblPhone.Location = new System.Drawing.Point(24, 114);
			this.lblPhone.Name = "lblPhone";
			this.lblPhone.Size = new System.Drawing.Size(177, 20);
			this.lblPhone.TabIndex = 37;
			this.lblPhone.Text = "Contact Phone (required) : ";
			// 
			// txtCompany
			// 
			this.txtCompany.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.txtCompany.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.txtCompany.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.txtCompany.Location = new System.Drawing.Point(200, 80);
			this.txtCompany.Name = "txtCompany";
			this.txtCompany.Size = new System.Drawing.Size(320, 24);
			this.txtCompany.TabIndex = 36;
			this.txtCompany.Tag = "#company";
			this.txtCompany.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			// 
			// lblCompany
			// 
			this.lblCompany.AutoSize = true;
			this.lblCompany.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblCompany.Location = new System.Drawing.Point(24, 82);
			this.lblCompany.Name = "lblCompany";
			this.lblCompany.Size = new System.Drawing.Size(185, 20);
			this.lblCompany.TabIndex = 35;
			this.lblCompany.Text = "Company Name (required) : ";
			// 
			// txtName
			// 
			this.txtName.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.txtName.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.txtName.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.txtName.Location = new System.Drawing.Point(200, 48);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(320, 24);
			this.txtName.TabIndex = 34;
			this.txtName.Tag = "#full_name";
			this.txtName.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblName.Location = new System.Drawing.Point(24, 50);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(149, 20);
			this.lblName.TabIndex = 33;
			this.lblName.Text = "Full Name (required) : ";
			// 
			// ContactDetailsPage
			// 
			this.Caption = "Support Request Wizard";
			this.Controls.Add(this.pnlFields);
			this.Description = "Please ensure the information in the fields below is accurate so our Customer Sup" +
				"port Team can contact you back if more information is needed.";
			this.Name = "ContactDetailsPage";
			this.Size = new System.Drawing.Size(544, 328);
			this.Controls.SetChildIndex(this.pnlFields, 0);
			this.pnlFields.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Example: with current-user app path P and page Name "ContactDetailsPage", returns
		/// P\ContactDetailsPage\. Virtual so a subclass can store its details under another key.
		/// </summary>
		protected virtual string GetRegistryPath()
		{
			return ObjectUtils.GetCurrentUserAppRegistryPath() + "\\" + Name + "\\";
		}

		private void RestoreUserDetails()
		{
			Hashtable values = RegUtils.RestoreUserContactDetails(GetRegistryPath());

			// Only the direct children of pnlFields are visited; labels have no Tag and are
			// skipped, and a field whose key is not in the saved set keeps its current text.
			foreach(Control ctrl in pnlFields.Controls)
			{
				//if the c_value key exists in Hashtable-> asign value  
				if(ctrl.Tag is string && values.ContainsKey(ctrl.Tag))
					ctrl.Text = values[ctrl.Tag].ToString();
			}

		}

		private void SaveUserDetails()
		{
			Hashtable values = new Hashtable();

			// Keyed by Tag, so two controls sharing a Tag would make Hashtable.Add throw; the
			// current tags are all distinct.
			foreach(Control ctrl in pnlFields.Controls)
			{
				if(ctrl.Tag is string)
					values.Add(ctrl.Tag, ctrl.Text);
			}

			RegUtils.SaveUserContactDetails(GetRegistryPath(), values);
		}

		public override void ValidatePage(int step, StepType stepType)
		{
			if(stepType == StepType.Next)
			{
				string mustEnter = ResourceMgr.GetRS(GetType(), "#must_enter") ;

				// One args object, starting as a failure, is reused for every required-field
				// check, and only its Message changes.
				ValidateResultEventArgs resultArgs = new ValidateResultEventArgs(step, false, stepType, string.Empty);

				// Check Full Name
				if(FullName == string.Empty)
				{
					// Example: if "#must_enter" resolves to X and "#full_name" to Y, the message
					// is "X Y".
					resultArgs.Message = string.Format("{0} {1}", mustEnter,ResourceMgr.GetRS(GetType(), "#full_name") ) ;
					OnValidateResult(resultArgs);
					return;
				}

				// Check company 
				if(Company == string.Empty)
				{
					resultArgs.Message = string.Format("{0} {1}", mustEnter,ResourceMgr.GetRS(GetType(), "#company") );
					OnValidateResult(resultArgs);
					return;
				}

				// Check phone 
				if(Phone == string.Empty)
				{
					resultArgs.Message = string.Format("{0} {1}", mustEnter,ResourceMgr.GetRS(GetType(), "#phone") );
					OnValidateResult(resultArgs);
					return;
				}

				// Check email 
				if(Email == string.Empty)
				{
					resultArgs.Message = string.Format("{0} {1}", mustEnter,ResourceMgr.GetRS(GetType(), "#email") );
					OnValidateResult(resultArgs);
					return;
				}

				// Validate email 
				if(!ValidateUtils.ValidateEmail(Email))
				{
					// Reached only when all four required fields are non-empty; a format failure
					// gets its own message without the must-enter prefix.
					resultArgs.Message = ResourceMgr.GetRS(GetType(), "#incorrect_email") ;
					OnValidateResult(resultArgs);
					return;
				}

				// Saving happens only after every check passes, so rejected input is never written
				// to the registry.
				SaveUserDetails();

				// SystemInfo must already be assigned by the host before Next is validated. The
				// licence is copied even when empty because it is optional.
				SystemInfo.FullName = FullName;
				SystemInfo.CompanyName = Company;
				SystemInfo.ContactPhone = Phone;
				SystemInfo.Email = Email;
				SystemInfo.PremiumLicense = PremiumLicense;

				OnValidateResult(new ValidateResultEventArgs(step, true ,stepType, string.Empty));
				return;
			}

			// Any step type other than Next skips the checks and passes.
			OnValidateResult(new ValidateResultEventArgs(step, true ,stepType, string.Empty));
		}

		protected override void OnLoad(EventArgs e)
		{
			// Load handlers run before the saved values are restored into the fields.
			base.OnLoad (e);

			RestoreUserDetails();
		}

		/// <summary>
		/// Read-only views of the edit boxes. The text is not trimmed, so input made only of spaces
		/// counts as entered.
		/// </summary>
		public string FullName
		{
			get { return txtName.Text; }
		}

		public string Company
		{
			get { return txtCompany.Text; }
		}

		public string Phone
		{
			get { return txtPhone.Text; }
		}
		public string Email
		{
			get { return txtEmail.Text; }
		}

		public string PremiumLicense
		{
			get { return txtLic.Text; }
		}
	}
}
