/*
 * The application's message box: an icon, the message, and the buttons of a MessageBoxButtons
 * value, shown modally under the top dialog through ShowDialogUnderTopFrame. The pressed button
 * gives the DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZalmeLin.Framework
{
	/// <summary>
	/// Message box of the application.
	/// </summary>
	public class CommonDialogFrame : BaseForm
	{
		#region Fields

		private System.Windows.Forms.PictureBox picIcon;
		private System.Windows.Forms.Label lblMessage;
		protected System.Windows.Forms.FlowLayoutPanel pnlButtons;
		protected System.Windows.Forms.Panel pnlExtra;

		#endregion

		#region Constructors

		/// <summary>
		/// InitializeComponent must run first because the steps after it set controls it creates.
		/// The message text is assigned before FitToMessage, which measures that text.
		/// </summary>
		public CommonDialogFrame(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon,
			MessageBoxDefaultButton defaultButton, MessageBoxOptions options)
		{
			InitializeComponent();
			this.Text = caption;
			this.lblMessage.Text = message;
			this.picIcon.Image = GetIcon(icon);
			this.picIcon.Visible = this.picIcon.Image != null;
			// RightAlign is the only MessageBoxOptions flag read here; any other flag has no
			// effect.
			if ((options & MessageBoxOptions.RightAlign) != 0)
				this.lblMessage.TextAlign = ContentAlignment.TopRight;
			AddButtons(buttons, defaultButton);
			FitToMessage();
		}

		#endregion

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.picIcon = new System.Windows.Forms.PictureBox();
			this.lblMessage = new System.Windows.Forms.Label();
			this.pnlExtra = new System.Windows.Forms.Panel();
			this.pnlButtons = new System.Windows.Forms.FlowLayoutPanel();
			this.SuspendLayout();
			//
			// picIcon
			//
			this.picIcon.Location = new System.Drawing.Point(12, 12);
			this.picIcon.Name = "picIcon";
			this.picIcon.Size = new System.Drawing.Size(32, 32);
			this.picIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			//
			// lblMessage
			//
			this.lblMessage.AutoSize = true;
			this.lblMessage.Location = new System.Drawing.Point(56, 14);
			this.lblMessage.MaximumSize = new System.Drawing.Size(420, 0);
			this.lblMessage.Name = "lblMessage";
			//
			// pnlExtra
			//
			this.pnlExtra.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlExtra.Height = 0;
			this.pnlExtra.Name = "pnlExtra";
			//
			// pnlButtons
			//
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
			this.pnlButtons.Height = 40;
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Padding = new System.Windows.Forms.Padding(6);
			//
			// CommonDialogFrame
			//
			this.Controls.Add(this.picIcon);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.pnlExtra);
			this.Controls.Add(this.pnlButtons);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CommonDialogFrame";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		#region Layout

		/// <summary>
		/// Sizes the window to the message, the extra panel and the buttons.
		/// </summary>
		protected void FitToMessage()
		{
			// Measured with word wrap: Mono's preferred size of a wrapping label is one unwrapped line.
			Size message = TextRenderer.MeasureText(this.lblMessage.Text, this.lblMessage.Font, new Size(this.lblMessage.MaximumSize.Width, 0), TextFormatFlags.WordBreak);
			// AutoSize is turned off so the wrapped size measured above is kept. With AutoSize on,
			// the label would resize itself.
			this.lblMessage.AutoSize = false;
			this.lblMessage.Size = message;
			// Width is at least 300. For example, a label at left 56 with a 420-wide message gives
			// 56 + 420 + 24 = 500.
			int width = Math.Max(300, this.lblMessage.Left + message.Width + 24);
			// With a 30-high message, the taller of the icon bottom (44) and 14 + 30 is 44, and 44
			// + 16 + 0 (extra panel) + 40 (buttons) gives 100. If a subclass changes pnlExtra's
			// height, it must call FitToMessage again.
			int height = Math.Max(this.picIcon.Bottom, this.lblMessage.Top + message.Height) + 16
				+ this.pnlExtra.Height + this.pnlButtons.Height;
			this.ClientSize = new Size(width, height);
		}

		#endregion

		#region Buttons

		private void AddButtons(MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton)
		{
			DialogResult[] results;
			switch (buttons)
			{
				case MessageBoxButtons.OKCancel:
					results = new DialogResult[] {DialogResult.OK, DialogResult.Cancel};
					break;
				case MessageBoxButtons.AbortRetryIgnore:
					results = new DialogResult[] {DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore};
					break;
				case MessageBoxButtons.YesNoCancel:
					results = new DialogResult[] {DialogResult.Yes, DialogResult.No, DialogResult.Cancel};
					break;
				case MessageBoxButtons.YesNo:
					results = new DialogResult[] {DialogResult.Yes, DialogResult.No};
					break;
				case MessageBoxButtons.RetryCancel:
					results = new DialogResult[] {DialogResult.Retry, DialogResult.Cancel};
					break;
				default:
					results = new DialogResult[] {DialogResult.OK};
					break;
			}
			// Button1, or any unlisted value, selects the first button. The index counts buttons
			// in results order, not in the order they are added.
			int defaultIndex = defaultButton == MessageBoxDefaultButton.Button3 ? 2 : (defaultButton == MessageBoxDefaultButton.Button2 ? 1 : 0);
			// A default that does not exist, such as Button3 with OKCancel, falls back to the
			// first button.
			if (defaultIndex >= results.Length)
				defaultIndex = 0;
			// The flow runs right to left: the last button is added first.
			for (int i = results.Length - 1; i >= 0; i--)
			{
				Button button = new Button();
				button.Name = "btn" + results[i];
				// The resource key is built from the lowercased result, for example "#button_ok".
				button.Text = ResourceMgr.GetRS(typeof(CommonDialogFrame), "#button_" + results[i].ToString().ToLower());
				button.DialogResult = results[i];
				this.pnlButtons.Controls.Add(button);
				if (i == defaultIndex)
				{
					this.AcceptButton = button;
					this.ActiveControl = button;
				}
				// The Cancel button, or the single OK button, closes the dialog on Escape.
				// AbortRetryIgnore and YesNo get no cancel button.
				if (results[i] == DialogResult.Cancel || results.Length == 1)
					this.CancelButton = button;
			}
		}

		/// <summary>
		/// Error, Warning, Question and Information also cover their enum aliases (Hand, Stop,
		/// Exclamation, Asterisk). Any other value returns null, which hides the picture box.
		/// </summary>
		private static Image GetIcon(MessageBoxIcon icon)
		{
			switch (icon)
			{
				case MessageBoxIcon.Error:
					return SystemIcons.Error.ToBitmap();
				case MessageBoxIcon.Warning:
					return SystemIcons.Warning.ToBitmap();
				case MessageBoxIcon.Question:
					return SystemIcons.Question.ToBitmap();
				case MessageBoxIcon.Information:
					return SystemIcons.Information.ToBitmap();
				default:
					return null;
			}
		}

		#endregion
	}
}
