/*
 * The dialog of FtpSessionEditorTask: the website's FTP connection (server, port, user, password,
 * folders, timeout, passive mode) bound to the task's properties, with OK and Cancel.
 */
using System.Windows.Forms;
using ZalmeLin.Framework.EditFlow;

namespace ZalmeLin.WebsiteManagement.FtpSettingsEditor
{
	public class FtpSessionEditorPart : UiPart
	{
		private System.Windows.Forms.Label lblServer;
		private System.Windows.Forms.TextBox txtServer;
		private System.Windows.Forms.Label lblPort;
		/// <summary>
		/// The port and timeout use numeric boxes of Int32 value type that start at 0.
		/// </summary>
		private Janus.Windows.GridEX.EditControls.NumericEditBox numPort;
		private System.Windows.Forms.Label lblUserName;
		private System.Windows.Forms.TextBox txtUserName;
		private System.Windows.Forms.Label lblPassword;
		/// <summary>
		/// The text is masked with '*' in InitializeComponent, yet it is bound through Text like
		/// the other boxes.
		/// </summary>
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.Label lblPublishDirectory;
		private System.Windows.Forms.TextBox txtPublishDirectory;
		private System.Windows.Forms.Label lblFTPRoot;
		private System.Windows.Forms.TextBox txtFTPRoot;
		private System.Windows.Forms.Label lblTimeout;
		private Janus.Windows.GridEX.EditControls.NumericEditBox numTimeout;
		private System.Windows.Forms.CheckBox cbxPassive;
		private System.Windows.Forms.Button butOK;
		private System.Windows.Forms.Button butCancel;
		private System.ComponentModel.Container components = null;

		public FtpSessionEditorPart()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// The rows are laid out 28 pixels apart, with labels at x 12 and inputs at x 136; OK and
		/// Cancel sit below them.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblServer = new System.Windows.Forms.Label();
			this.txtServer = new System.Windows.Forms.TextBox();
			this.lblPort = new System.Windows.Forms.Label();
			this.numPort = new Janus.Windows.GridEX.EditControls.NumericEditBox();
			this.lblUserName = new System.Windows.Forms.Label();
			this.txtUserName = new System.Windows.Forms.TextBox();
			this.lblPassword = new System.Windows.Forms.Label();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.lblPublishDirectory = new System.Windows.Forms.Label();
			this.txtPublishDirectory = new System.Windows.Forms.TextBox();
			this.lblFTPRoot = new System.Windows.Forms.Label();
			this.txtFTPRoot = new System.Windows.Forms.TextBox();
			this.lblTimeout = new System.Windows.Forms.Label();
			this.numTimeout = new Janus.Windows.GridEX.EditControls.NumericEditBox();
			this.cbxPassive = new System.Windows.Forms.CheckBox();
			this.butOK = new System.Windows.Forms.Button();
			this.butCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblServer
			// 
			this.lblServer.Location = new System.Drawing.Point(12, 14);
			this.lblServer.Name = "lblServer";
			this.lblServer.Size = new System.Drawing.Size(120, 20);
			this.lblServer.TabIndex = 0;
			this.lblServer.Text = "Server:";
			// 
			// txtServer
			// 
			this.txtServer.Location = new System.Drawing.Point(136, 12);
			this.txtServer.Name = "txtServer";
			this.txtServer.Size = new System.Drawing.Size(212, 20);
			this.txtServer.TabIndex = 1;
			// 
			// lblPort
			// 
			this.lblPort.Location = new System.Drawing.Point(12, 42);
			this.lblPort.Name = "lblPort";
			this.lblPort.Size = new System.Drawing.Size(120, 20);
			this.lblPort.TabIndex = 2;
			this.lblPort.Text = "Port:";
			// 
			// numPort
			// 
			this.numPort.Location = new System.Drawing.Point(136, 40);
			this.numPort.Name = "numPort";
			this.numPort.Size = new System.Drawing.Size(212, 20);
			this.numPort.TabIndex = 3;
			this.numPort.Value = 0;
			this.numPort.ValueType = Janus.Windows.GridEX.NumericEditValueType.Int32;
			// 
			// lblUserName
			// 
			this.lblUserName.Location = new System.Drawing.Point(12, 70);
			this.lblUserName.Name = "lblUserName";
			this.lblUserName.Size = new System.Drawing.Size(120, 20);
			this.lblUserName.TabIndex = 4;
			this.lblUserName.Text = "User name:";
			// 
			// txtUserName
			// 
			this.txtUserName.Location = new System.Drawing.Point(136, 68);
			this.txtUserName.Name = "txtUserName";
			this.txtUserName.Size = new System.Drawing.Size(212, 20);
			this.txtUserName.TabIndex = 5;
			// 
			// lblPassword
			// 
			this.lblPassword.Location = new System.Drawing.Point(12, 98);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(120, 20);
			this.lblPassword.TabIndex = 6;
			this.lblPassword.Text = "Password:";
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(136, 96);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.Size = new System.Drawing.Size(212, 20);
			this.txtPassword.TabIndex = 7;
			this.txtPassword.PasswordChar = '*';
			// 
			// lblPublishDirectory
			// 
			this.lblPublishDirectory.Location = new System.Drawing.Point(12, 126);
			this.lblPublishDirectory.Name = "lblPublishDirectory";
			this.lblPublishDirectory.Size = new System.Drawing.Size(120, 20);
			this.lblPublishDirectory.TabIndex = 8;
			this.lblPublishDirectory.Text = "Website folder:";
			// 
			// txtPublishDirectory
			// 
			this.txtPublishDirectory.Location = new System.Drawing.Point(136, 124);
			this.txtPublishDirectory.Name = "txtPublishDirectory";
			this.txtPublishDirectory.Size = new System.Drawing.Size(212, 20);
			this.txtPublishDirectory.TabIndex = 9;
			// 
			// lblFTPRoot
			// 
			this.lblFTPRoot.Location = new System.Drawing.Point(12, 154);
			this.lblFTPRoot.Name = "lblFTPRoot";
			this.lblFTPRoot.Size = new System.Drawing.Size(120, 20);
			this.lblFTPRoot.TabIndex = 10;
			this.lblFTPRoot.Text = "FTP root folder:";
			// 
			// txtFTPRoot
			// 
			this.txtFTPRoot.Location = new System.Drawing.Point(136, 152);
			this.txtFTPRoot.Name = "txtFTPRoot";
			this.txtFTPRoot.Size = new System.Drawing.Size(212, 20);
			this.txtFTPRoot.TabIndex = 11;
			// 
			// lblTimeout
			// 
			this.lblTimeout.Location = new System.Drawing.Point(12, 182);
			this.lblTimeout.Name = "lblTimeout";
			this.lblTimeout.Size = new System.Drawing.Size(120, 20);
			this.lblTimeout.TabIndex = 12;
			this.lblTimeout.Text = "Timeout (seconds):";
			// 
			// numTimeout
			// 
			this.numTimeout.Location = new System.Drawing.Point(136, 180);
			this.numTimeout.Name = "numTimeout";
			this.numTimeout.Size = new System.Drawing.Size(212, 20);
			this.numTimeout.TabIndex = 13;
			this.numTimeout.Value = 0;
			this.numTimeout.ValueType = Janus.Windows.GridEX.NumericEditValueType.Int32;
			// 
			// cbxPassive
			// 
			this.cbxPassive.Location = new System.Drawing.Point(136, 208);
			this.cbxPassive.Name = "cbxPassive";
			this.cbxPassive.Size = new System.Drawing.Size(212, 20);
			this.cbxPassive.TabIndex = 14;
			this.cbxPassive.Text = "Passive mode";
			// 
			// butOK
			// 
			this.butOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.butOK.Location = new System.Drawing.Point(184, 240);
			this.butOK.Name = "butOK";
			this.butOK.Size = new System.Drawing.Size(80, 24);
			this.butOK.TabIndex = 15;
			this.butOK.Text = "OK";
			// 
			// butCancel
			// 
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.Location = new System.Drawing.Point(268, 240);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(80, 24);
			this.butCancel.TabIndex = 16;
			this.butCancel.Text = "Cancel";
			// 
			// FtpSessionEditorPart
			// 
			this.Controls.Add(this.lblServer);
			this.Controls.Add(this.txtServer);
			this.Controls.Add(this.lblPort);
			this.Controls.Add(this.numPort);
			this.Controls.Add(this.lblUserName);
			this.Controls.Add(this.txtUserName);
			this.Controls.Add(this.lblPassword);
			this.Controls.Add(this.txtPassword);
			this.Controls.Add(this.lblPublishDirectory);
			this.Controls.Add(this.txtPublishDirectory);
			this.Controls.Add(this.lblFTPRoot);
			this.Controls.Add(this.txtFTPRoot);
			this.Controls.Add(this.lblTimeout);
			this.Controls.Add(this.numTimeout);
			this.Controls.Add(this.cbxPassive);
			this.Controls.Add(this.butOK);
			this.Controls.Add(this.butCancel);
			this.Name = "FtpSessionEditorPart";
			this.Size = new System.Drawing.Size(360, 276);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		protected override void BindControls()
		{
			base.BindControls();
			// The third argument names the task's property; the text boxes bind Text.
			BindMember(txtServer, "Text", "Server");
			// The numeric boxes bind Value and the check box binds Checked.
			BindMember(numPort, "Value", "Port");
			BindMember(txtUserName, "Text", "UserName");
			BindMember(txtPassword, "Text", "Password");
			BindMember(txtPublishDirectory, "Text", "PublishDirectory");
			BindMember(txtFTPRoot, "Text", "FTPRoot");
			BindMember(numTimeout, "Value", "Timeout");
			BindMember(cbxPassive, "Checked", "Passive");
		}
	}
}
