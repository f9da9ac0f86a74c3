/*
 * Runs a modal support-request wizard with five pages that share one button bar and one SystemInfo
 * object. Start refreshes the license and may offer registration, then builds SystemInfo from the
 * exception and license and hands it to every page before showing the dialog. Back and Next never
 * switch pages directly. They ask the current page to validate the move, and the switch happens
 * only in page_ValidateResult, which reacts to the page's ValidateResult event. Closing the window
 * cancels SystemInfo and notifies each page.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Janus.Windows.EditControls;
using Janus.Windows.UI;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.Features;
using static ZalmeLin.Framework.FeatureSet;

namespace ZalmeLin.LogicManagement.ExceptionHandling
{
	public class SupportRequestWizardForm : BaseForm, ISupportRequestWizard
	{
        static private NLog.Logger Logger = LogUtils.GetEnabledLoggerFor("SupportRequestWizardForm");
		private System.Windows.Forms.Panel pnlButtons;
		private Janus.Windows.EditControls.UIButton btnCancel;
		private Janus.Windows.EditControls.UIButton btnNext;
		private System.Windows.Forms.Panel pnlBack;
		private Janus.Windows.EditControls.UIButton btnBack;
		private Janus.Windows.EditControls.UIButton btnFinish;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Stays null until Start runs, so pages receive it only then.
		/// </summary>
		private SystemInfo systemInfo = null;
		private int currentStep = 0;
		/// <summary>
		/// Last validation result reported by a page. It decides whether Finish is enabled and is
		/// passed to the page being shown.
		/// </summary>
		private bool previosPageResult = true;
		private ZalmeLin.Registration.ILicense license = null;
        
#region Pages initialization
		private BaseSupportWizardPage[] pages;
#endregion Pages initialization

		public SupportRequestWizardForm()
		{
			InitializeComponent();
			// Scales the outer window size by the screen factor, so a width of 500 at a scale of
			// 1.25 becomes 625.
			SizeF scale = ZalmeLin.Framework.Navigation.Page.GetScale( this );
			this.Size = new Size((int)(this.Size.Width * scale.Width), (int)(this.Size.Height * scale.Height));
			this.pages = new BaseSupportWizardPage[] { 
													 new StartWizardPage(),
													 new ContactDetailsPage(),
													 new NotesPage(),
													 new ReviewInformationPage(),
													 new FinishPage()};
			foreach (BaseSupportWizardPage page in pages) 
			{
				this.pnlBack.Controls.Add(page);
				page.Visible = false;
				// systemInfo is still null at this point, so Start assigns it to the pages again.
				page.SystemInfo = systemInfo;
				page.BackButton = this.btnBack;
				page.NextButton = this.btnNext;
				page.ValidateResult+=new ValidateResultHandler(page_ValidateResult);
				page.CloseMainWindow+=new EventHandler(page_CloseMainWindow);
			}
			// Shows the first page by having page 0 validate a move to step 0.
			NextStep(currentStep, StepType.Next);

		}
		
		public bool Start(Exception ex)
		{
			using (IInternetConnector connector = InternetConnectionUtils.CreateInternetConnector())
			{
				// This may show registration dialogs before the wizard itself appears.
				RefreshLicense();
				if (license == null)
					return false; //this should not happen
				systemInfo = new SystemInfo(ex, license);
				foreach (BaseSupportWizardPage page in pages) 
				{
					page.SystemInfo = systemInfo;
				}

				// Blocks until the wizard closes, while the internet connector stays open and is
				// then disposed.
				base.ShowDialogUnderTopFrame();
			}
			return true;
		}

		private void RefreshLicense()
		{
			// If the user declines registration or registration fails, license stays as this
			// invalid value, and Start still goes on.
			license = LicenseUtils.GetLicense();
			if (!license.IsValid)
			{
				if (Features.SupportRequestType == SupportRequestType.REGISTRATION_OR_EMAIL)
				{
					if (DialogResult.Yes == 
						DialogUtils.ShowYesNoDialog( ResourceMgr.GetRS( this.GetType(), "#need_registration")))
					{
						try
						{
							license = LicenseUtils.RequireValidLicense();
						}
						catch (Exception e) 
						{
                            // A registration failure is logged and shown as a warning, never
                            // rethrown.
                            Logger.InfoException("License is not valid. ", e);
							
							DialogUtils.ShowModalDialogue(
								ResourceMgr.GetRS( this.GetType(), "#registration_error_support_by_email"),
								ResourceMgr.GetRS( this.GetType(), "#app_error"), MessageBoxButtons.OK,
								MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
						}
					}
				}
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SupportRequestWizardForm));
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.btnBack = new Janus.Windows.EditControls.UIButton();
			this.btnCancel = new Janus.Windows.EditControls.UIButton();
			this.btnNext = new Janus.Windows.EditControls.UIButton();
			this.btnFinish = new Janus.Windows.EditControls.UIButton();
			this.pnlBack = new System.Windows.Forms.Panel();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlButtons
			// 
			this.pnlButtons.BackColor = System.Drawing.Color.FromArgb(106, 134, 163);
			this.pnlButtons.Controls.Add(this.btnBack);
			this.pnlButtons.Controls.Add(this.btnCancel);
			this.pnlButtons.Controls.Add(this.btnNext);
			this.pnlButtons.Controls.Add(this.btnFinish);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.Location = new System.Drawing.Point(0, 344);
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(544, 40);
			this.pnlButtons.TabIndex = 14;
			// 
			// btnBack
			// 
			this.btnBack.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btnBack.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
			this.btnBack.Enabled = false;
			this.btnBack.FlatBorderColor = System.Drawing.Color.FromArgb(114, 152, 189);
			this.btnBack.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.btnBack.Location = new System.Drawing.Point(264, 10);
			this.btnBack.Name = "btnBack";
			this.btnBack.Size = new System.Drawing.Size(80, 20);
			this.btnBack.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(244, 244, 244);
			this.btnBack.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(223, 223, 223);
			this.btnBack.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Diagonal;
			this.btnBack.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(223, 223, 223);
			this.btnBack.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(244, 244, 244);
			this.btnBack.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Diagonal;
			this.btnBack.TabIndex = 2;
			this.btnBack.Text = "< Previous";
			this.btnBack.UseThemes = false;
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btnCancel.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
			this.btnCancel.FlatBorderColor = System.Drawing.Color.FromArgb(114, 152, 189);
			this.btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.btnCancel.Location = new System.Drawing.Point(456, 10);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 20);
			this.btnCancel.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(244, 244, 244);
			this.btnCancel.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(223, 223, 223);
			this.btnCancel.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Diagonal;
			this.btnCancel.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(223, 223, 223);
			this.btnCancel.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(244, 244, 244);
			this.btnCancel.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Diagonal;
			this.btnCancel.TabIndex = 0;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseThemes = false;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnNext
			// 
			this.btnNext.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btnNext.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
			this.btnNext.FlatBorderColor = System.Drawing.Color.FromArgb(114, 152, 189);
			this.btnNext.Location = new System.Drawing.Point(352, 10);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(80, 20);
			this.btnNext.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(244, 244, 244);
			this.btnNext.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(223, 223, 223);
			this.btnNext.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Diagonal;
			this.btnNext.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(223, 223, 223);
			this.btnNext.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(244, 244, 244);
			this.btnNext.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Diagonal;
			this.btnNext.TabIndex = 1;
			this.btnNext.Text = "Next >";
			this.btnNext.UseThemes = false;
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// btnFinish
			// 
			this.btnFinish.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btnFinish.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
			this.btnFinish.FlatBorderColor = System.Drawing.Color.FromArgb(114, 152, 189);
			this.btnFinish.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.btnFinish.Location = new System.Drawing.Point(352, 10);
			this.btnFinish.Name = "btnFinish";
			this.btnFinish.Size = new System.Drawing.Size(80, 20);
			this.btnFinish.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(244, 244, 244);
			this.btnFinish.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(223, 223, 223);
			this.btnFinish.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Diagonal;
			this.btnFinish.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(223, 223, 223);
			this.btnFinish.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(244, 244, 244);
			this.btnFinish.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Diagonal;
			this.btnFinish.TabIndex = 3;
			this.btnFinish.Text = "Finish";
			this.btnFinish.UseThemes = false;
			this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
			// 
			// pnlBack
			// 
			this.pnlBack.BackColor = System.Drawing.Color.White;
			this.pnlBack.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlBack.Location = new System.Drawing.Point(0, 0);
			this.pnlBack.Name = "pnlBack";
			this.pnlBack.Size = new System.Drawing.Size(544, 344);
			this.pnlBack.TabIndex = 15;
			// 
			// SupportRequestWizardForm
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(544, 384);
			this.Controls.Add(this.pnlBack);
			this.Controls.Add(this.pnlButtons);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(450, 382);
			this.Name = "SupportRequestWizardForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Support Request Wizard - Welcome";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.WizardWindow_Closing);
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void WizardWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Cancel is skipped when the form closes before Start has created SystemInfo.
			if (null != systemInfo)
				systemInfo.Cancel();
			foreach (BaseSupportWizardPage page in pages)
				page.WindowClosing();
		}
		
		#region Page Events handler
		/// <summary>
		/// Start fromASK page, end on FINISH page
		/// SupportRequestWizardForm share same SystemInfo with all pages
		/// 
		/// </summary>
		/// <param name="step">Next page index designation</param>
		private void NextStep(int step, StepType stepType)
		{
			// Only the current page judges the move, and the target step may lie on either side of
			// it.
			pages[currentStep].ValidatePage(step, stepType);
		}

		private void btnBack_Click(object sender, System.EventArgs e)
		{
			NextStep( currentStep-1, StepType.Back );
		}

		private void btnNext_Click(object sender, System.EventArgs e)
		{
			NextStep(currentStep+1, StepType.Next);
		}

		private void btnFinish_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void page_ValidateResult(object sender, ValidateResultEventArgs e)
		{
			string msg = e.Message;
			// Stored before the message check, so a rejected move still records the result.
			previosPageResult = e.Result;
			if (msg != string.Empty)
			{
				DialogUtils.ShowInformation(msg);
				// The current page stays visible, and no buttons are updated.
				return; //prevent from going to other pages
			}

			foreach (BaseSupportWizardPage page in pages)
			{
				page.Visible = false;//make all invisible
			}

			currentStep = e.Step;
			pages[currentStep].PreviosPageResult = previosPageResult; // Checking the previous page result to validate or not when pressed back button
			pages[currentStep].Visible = true;//show current step
			
			//fixing HTML Editor default size issue
			pages[currentStep].Size = new Size( pages[currentStep].Size.Width, this.ClientRectangle.Height - pnlButtons.Height);

			this.Text = pages[currentStep].Caption; //change window title for current step

			//view buttons options for current step
			btnBack.Enabled = (currentStep == 0)? false: true;
			// On the last page, index 4 of 5, Next is hidden and only Finish and Cancel remain.
			btnNext.Visible = (currentStep == pages.Length - 1)? false: true;
			btnFinish.Enabled = (previosPageResult)? true:false;

		}

		/// <summary>
		/// Lets a page close the whole wizard. The Closing handler still runs.
		/// </summary>
		private void page_CloseMainWindow(object sender, System.EventArgs e)
		{
			this.Close();
		}
        #endregion Page Events handler
   }
}
