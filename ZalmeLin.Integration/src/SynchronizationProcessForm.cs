/*
 * Runs one website publish through an ISynchronizer and shows its progress in a fixed dialog. The
 * caller assigns Synchronizer, which subscribes the form to the synchronizer's progress, end and
 * exception events. The Start button then launches the run. Each event arrives on the
 * synchronizer's thread and is passed to the UI thread with Invoke before any label, progress bar
 * or button changes. When the run ends, a successful result offers to open the publish base, and
 * the result sets the form's DialogResult. While the synchronizer is alive, attempts to close the
 * dialog are refused, and the Cancel button asks it to abort.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Janus.Windows.EditControls;
using ZalmeLin.Framework;
using ZalmeLin.WebsiteManagement;


namespace ZalmeLin.Integration {
    /// <summary>
    /// Summary description for SynchronizationProcessForm.
    /// </summary>
    public class SynchronizationProcessForm : BaseForm {
        private System.Windows.Forms.Panel pnlBack;
        private Janus.Windows.EditControls.UIProgressBar uiProgressBar1;
        protected System.Windows.Forms.Panel pnlButtons;
        protected Janus.Windows.EditControls.UIButton btnOk;
        private System.Windows.Forms.Panel pnlButtonDelimiter1;
        protected Janus.Windows.EditControls.UIButton btnCancel;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer timer1;
        protected System.Windows.Forms.Label lblCrInfo;
        private System.Windows.Forms.Panel pnlInfo;
        private System.Windows.Forms.Label lblCaption;
        protected System.Windows.Forms.Label lblInfo1;
        protected System.Windows.Forms.Label lblInfo2;
        private System.Windows.Forms.PictureBox pBox;
        protected System.Windows.Forms.Label label1;
        private Janus.Windows.EditControls.UICheckBox cbForceFtpUpdate;
		/// <summary>
		/// Assigned only through the Synchronizer property so that event subscriptions stay paired
		/// with it. It must be set before Start is clicked, because btnOk_Click uses it directly.
		/// </summary>
		private ISynchronizer synchronizer;

        /// <summary>
        /// Holds the target shown in the caption and offered for browsing after success. A progress
        /// event that carries its own base can replace it during a run.
        /// </summary>
        private string publishBase;

        public SynchronizationProcessForm() {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Read once at construction, so the caption names the website that is active at that
            // moment until a progress event supplies another base.
            this.publishBase = WebsiteManager.Instance.ActiveWebsite.PublishPath.Base;
            this.SetCaption(this.publishBase);
        }

        /// <summary>
        /// Sets new string caption for the form
        /// </summary>
        /// <param name="captionName"></param>
        public void SetCaption(string captionName) {
            // The resource string is a format pattern, and captionName fills its {0} slot.
            this.Text = string.Format(ResourceMgr.GetRS(this.GetType(), "#publish_target_name"), captionName); ;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Only explicit disposal releases components, which owns timer1. A finalizer call
            // skips straight to the base class.
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SynchronizationProcessForm));
            this.pnlBack = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.pBox = new System.Windows.Forms.PictureBox();
            this.lblInfo2 = new System.Windows.Forms.Label();
            this.lblInfo1 = new System.Windows.Forms.Label();
            this.pnlInfo = new System.Windows.Forms.Panel();
            this.lblCaption = new System.Windows.Forms.Label();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnOk = new Janus.Windows.EditControls.UIButton();
            this.pnlButtonDelimiter1 = new System.Windows.Forms.Panel();
            this.btnCancel = new Janus.Windows.EditControls.UIButton();
            this.lblCrInfo = new System.Windows.Forms.Label();
            this.uiProgressBar1 = new Janus.Windows.EditControls.UIProgressBar();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.cbForceFtpUpdate = new Janus.Windows.EditControls.UICheckBox();
            this.pnlBack.SuspendLayout();
            this.pnlInfo.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBack
            // 
            this.pnlBack.Controls.Add(this.cbForceFtpUpdate);
            this.pnlBack.Controls.Add(this.label1);
            this.pnlBack.Controls.Add(this.pBox);
            this.pnlBack.Controls.Add(this.lblInfo2);
            this.pnlBack.Controls.Add(this.lblInfo1);
            this.pnlBack.Controls.Add(this.pnlInfo);
            this.pnlBack.Controls.Add(this.pnlButtons);
            this.pnlBack.Controls.Add(this.lblCrInfo);
            this.pnlBack.Controls.Add(this.uiProgressBar1);
            this.pnlBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBack.Location = new System.Drawing.Point(0, 0);
            this.pnlBack.Name = "pnlBack";
            this.pnlBack.Size = new System.Drawing.Size(612, 292);
            this.pnlBack.TabIndex = 33;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.Location = new System.Drawing.Point(16, 98);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(408, 17);
            this.label1.TabIndex = 53;
            this.label1.Text = "Currently publishing:";
            // 
            // pBox
            // 
            this.pBox.Image = ((System.Drawing.Image)(resources.GetObject("pBox.Image")));
            this.pBox.Location = new System.Drawing.Point(12, 210);
            this.pBox.Name = "pBox";
            this.pBox.Size = new System.Drawing.Size(20, 20);
            this.pBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pBox.TabIndex = 52;
            this.pBox.TabStop = false;
            // 
            // lblInfo2
            // 
            this.lblInfo2.BackColor = System.Drawing.Color.Transparent;
            this.lblInfo2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblInfo2.Location = new System.Drawing.Point(34, 210);
            this.lblInfo2.Name = "lblInfo2";
            this.lblInfo2.Size = new System.Drawing.Size(558, 28);
            this.lblInfo2.TabIndex = 51;
            this.lblInfo2.Text = String.Format("Please note that if you receive Windows Security Alert " + 
                "please click 'Unblock' button to allow {0} to publish the website.",
                FeatureSet.Features.DisplayProductName);
            // 
            // lblInfo1
            // 
            this.lblInfo1.BackColor = System.Drawing.Color.Transparent;
            this.lblInfo1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblInfo1.Location = new System.Drawing.Point(16, 57);
            this.lblInfo1.Name = "lblInfo1";
            this.lblInfo1.Size = new System.Drawing.Size(568, 24);
            this.lblInfo1.TabIndex = 50;
            this.lblInfo1.Text = "Click 'Start' button to begin publishing the website.";
            // 
            // pnlInfo
            // 
            this.pnlInfo.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(106)), ((System.Byte)(134)), ((System.Byte)(163)));
            this.pnlInfo.Controls.Add(this.lblCaption);
            this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlInfo.DockPadding.All = 5;
            this.pnlInfo.Location = new System.Drawing.Point(0, 0);
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.Size = new System.Drawing.Size(612, 34);
            this.pnlInfo.TabIndex = 49;
            // 
            // lblCaption
            // 
            this.lblCaption.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(106)), ((System.Byte)(134)), ((System.Byte)(163)));
            this.lblCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCaption.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblCaption.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(225)), ((System.Byte)(231)), ((System.Byte)(237)));
            this.lblCaption.Location = new System.Drawing.Point(5, 5);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(602, 24);
            this.lblCaption.TabIndex = 48;
            this.lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlButtons
            // 
            this.pnlButtons.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(222)), ((System.Byte)(230)), ((System.Byte)(239)));
            this.pnlButtons.Controls.Add(this.btnOk);
            this.pnlButtons.Controls.Add(this.pnlButtonDelimiter1);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.DockPadding.Bottom = 8;
            this.pnlButtons.DockPadding.Left = 10;
            this.pnlButtons.DockPadding.Right = 10;
            this.pnlButtons.DockPadding.Top = 8;
            this.pnlButtons.Location = new System.Drawing.Point(0, 251);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(612, 41);
            this.pnlButtons.TabIndex = 0;
            // 
            // btnOk
            // 
            this.btnOk.Appearance = Janus.Windows.UI.Appearance.Flat;
            this.btnOk.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnOk.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
            this.btnOk.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnOk.Location = new System.Drawing.Point(432, 8);
            this.btnOk.Name = "btnOk";
            this.btnOk.ShowFocusRectangle = false;
            this.btnOk.Size = new System.Drawing.Size(80, 25);
            this.btnOk.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
            this.btnOk.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
            this.btnOk.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
            this.btnOk.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
            this.btnOk.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
            this.btnOk.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "Start";
            this.btnOk.UseThemes = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // pnlButtonDelimiter1
            // 
            this.pnlButtonDelimiter1.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlButtonDelimiter1.Location = new System.Drawing.Point(512, 8);
            this.pnlButtonDelimiter1.Name = "pnlButtonDelimiter1";
            this.pnlButtonDelimiter1.Size = new System.Drawing.Size(10, 25);
            this.pnlButtonDelimiter1.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.Appearance = Janus.Windows.UI.Appearance.Flat;
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCancel.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnCancel.Location = new System.Drawing.Point(522, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.ShowFocusRectangle = false;
            this.btnCancel.Size = new System.Drawing.Size(80, 25);
            this.btnCancel.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
            this.btnCancel.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
            this.btnCancel.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
            this.btnCancel.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
            this.btnCancel.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
            this.btnCancel.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Horizontal;
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseThemes = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblCrInfo
            // 
            this.lblCrInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblCrInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblCrInfo.Location = new System.Drawing.Point(16, 150);
            this.lblCrInfo.Name = "lblCrInfo";
            this.lblCrInfo.Size = new System.Drawing.Size(816, 17);
            this.lblCrInfo.TabIndex = 41;
            // 
            // uiProgressBar1
            // 
            this.uiProgressBar1.BackgroundFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(241)), ((System.Byte)(241)), ((System.Byte)(241)));
            this.uiProgressBar1.BackgroundFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(241)), ((System.Byte)(241)), ((System.Byte)(241)));
            this.uiProgressBar1.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
            this.uiProgressBar1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.uiProgressBar1.Location = new System.Drawing.Point(16, 119);
            this.uiProgressBar1.Name = "uiProgressBar1";
            this.uiProgressBar1.ProgressFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(111)), ((System.Byte)(148)), ((System.Byte)(180)));
            this.uiProgressBar1.ProgressFormatStyle.ForeColor = System.Drawing.Color.Black;
            this.uiProgressBar1.ShowPercentage = true;
            this.uiProgressBar1.Size = new System.Drawing.Size(584, 26);
            this.uiProgressBar1.TabIndex = 34;
            this.uiProgressBar1.Text = "uiProgressBar1";
            this.uiProgressBar1.UseThemes = false;
            this.uiProgressBar1.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            // 
            // cbForceFtpUpdate
            // 
            this.cbForceFtpUpdate.Location = new System.Drawing.Point(16, 183);
            this.cbForceFtpUpdate.Name = "cbForceFtpUpdate";
            this.cbForceFtpUpdate.Size = new System.Drawing.Size(584, 16);
            this.cbForceFtpUpdate.TabIndex = 54;
            this.cbForceFtpUpdate.Text = "Disable quick website publishing (may take much longer to publish)";
            // 
            // SynchronizationProcessForm
            // 
            this.AutoScale = false;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(241)), ((System.Byte)(241)), ((System.Byte)(241)));
            this.ClientSize = new System.Drawing.Size(612, 292);
            this.ControlBox = false;
            this.Controls.Add(this.pnlBack);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SynchronizationProcessForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Publishing to";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.SynchronizationProcessForm_Closing);
            this.pnlBack.ResumeLayout(false);
            this.pnlInfo.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Detaches all three handlers from the previous synchronizer before attaching to the new
        /// one, so a replaced synchronizer can no longer update this form. Assigning null only
        /// detaches. Removing with a fresh delegate works because delegates compare equal by target
        /// and method.
        /// </summary>
        public ISynchronizer Synchronizer {
            set {
                if (this.synchronizer != null) {
                    this.synchronizer.SynchronizePerforming -= new SynchronizePerformingEventHandler(this.synchronizer_SynchronizePerforming);
                    this.synchronizer.SynchronizeEnded -= new 
                        SynchronizeEndedEventHandler(this.synchronizer_SynchronizeEnded);
                    this.synchronizer.SynchronizeException -= new 
                    	System.Threading.ThreadExceptionEventHandler(this.synchronizer_SynchronizeException);
                }

                this.synchronizer = value;
                if (value != null) {
                    this.synchronizer.SynchronizePerforming += new SynchronizePerformingEventHandler(this.synchronizer_SynchronizePerforming);
                    this.synchronizer.SynchronizeEnded += new 
                        SynchronizeEndedEventHandler(this.synchronizer_SynchronizeEnded);
                    this.synchronizer.SynchronizeException += new 
                    	System.Threading.ThreadExceptionEventHandler(this.synchronizer_SynchronizeException);
                }
            }
            get {
                return this.synchronizer;
            }
        }


        #region Pervorming

        /* Calculates the new value and assigns value to controls.
         * This code is thread-safe. */
        private void SetNewPerformingValue(double value) {
            // SynchronizePerforming already holds this same lock when it calls here. Monitor locks
            // are reentrant, so the nested lock does not block.
            lock (this) {
                // Only values above 1 are rejected. For example, 0.5 with Maximum 100 gives Value
                // 50, and 0.999 gives 99 because the cast truncates toward zero.
                if (value > 1) {
                    throw new System.ArgumentException("Value must be between 0 and 1.", "value");
                }
                int newValue = 0;
                newValue = (int)(value * this.uiProgressBar1.Maximum);
                this.uiProgressBar1.Value = newValue;
            }
        }

        #endregion


        #region Ended

        /* Performs the necessary operations to show the results of sysnhronozation.
         * This code is thread-safe. */
        private void SynchronizeEnded(string message, SynchronizeResults result) {
            // Runs on the UI thread through Invoke. On success it asks a yes/no question and may
            // navigate to publishBase, which may have been replaced by a progress event. After
            // that, every outcome resets the labels, the progress bar and the buttons so another
            // run can start.
            lock (this) {
                if (result == SynchronizeResults.Succeeded) {
                    string showPublishResults = string.Format(ResourceMgr.GetRS(this.GetType(),
                        "upload_do_you_like_to_go"), publishBase);
                    if (ZalmeLin.Framework.DialogUtils.ShowYesNoDialog(showPublishResults) ==
                        DialogResult.Yes) {
                        ZalmeLin.Framework.ExplorerUtils.NavigateToWithCheckConnection(publishBase);
                    }
                }
                this.lblCaption.Text = message;
                this.lblCrInfo.Text = string.Empty;
                this.uiProgressBar1.Value = 0;
                this.btnOk.Enabled = true;
                this.btnCancel.Enabled = true;
                this.cbForceFtpUpdate.Enabled = this.btnOk.Enabled = true;

                // An Undefined result leaves DialogResult untouched, so the dialog stays open. Any
                // other result sets OK or Abort, and on a modal form that closes it.
                if (result != SynchronizeResults.Undefined) {
                    this.DialogResult = result == SynchronizeResults.Succeeded ? DialogResult.OK : DialogResult.Abort;
                }
                this.Invalidate();
            }
        }

        /// <summary>
        /// Passes the error to the shared handler with this form as owner. Buttons are reset only
        /// if a SynchronizeEnded event also arrives.
        /// </summary>
        private void SynchronizeException(Exception ex) {
            ZalmeLin.Framework.CommonUtils.ExceptionHandler.HandleException(this, ex);
        }


        /* Called from thread, that synchronizes files.
         * This code is thread-safe. */
        private void SynchronizePerforming(SynchronizePerformingEventArgs e) {
            lock (this) {
                // assign new values to controls
                if (e.HasPublishBase) {
                    // Replacing publishBase here changes the address that a successful end later
                    // offers to open.
                    this.publishBase = e.PublishBase;
                    this.SetCaption(e.PublishBase);
                }
                this.lblCaption.Text = e.Title;
                this.lblCrInfo.Text = e.Message;
                // show new performing value
                this.SetNewPerformingValue(e.Completted);
            }
        }


        /// <summary>
        /// Raised on the synchronizer's thread. Invoke blocks that thread until the UI has applied
        /// the update, so progress events are shown in order. Events that arrive before the handle
        /// exists or after disposal are dropped.
        /// </summary>
        private void synchronizer_SynchronizePerforming(object sender, SynchronizePerformingEventArgs e) {
            SynchronizePerformingHandler synchronizing = new SynchronizePerformingHandler(this.SynchronizePerforming);

            if (this.IsHandleCreated && !this.IsDisposed) {
                this.Invoke(synchronizing, new object[] { e });
            }
        }

        /// <summary>
        /// Unpacks the event arguments into the two parameters that SynchronizeEndedHandler
        /// expects.
        /// </summary>
        private void synchronizer_SynchronizeEnded(object sender, SynchronizeEndedEventArgs e) {
            SynchronizeEndedHandler synchronizeEnded = new SynchronizeEndedHandler(this.SynchronizeEnded);

            if (this.IsHandleCreated && !this.IsDisposed) {
                this.Invoke(synchronizeEnded, new object[] { e.Message, e.Result });
            }
        }

        #endregion

        /// <summary>
        /// Copies the checkbox into the synchronizer before Start and then disables it, so the
        /// setting cannot change mid-run. Cancel stays enabled so the run can be aborted.
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e) {
            this.lblInfo1.Text = "Click 'Cancel' button to stop publishing the website.";
            this.btnOk.Enabled = false;
            synchronizer.ForceFtpUpdate = cbForceFtpUpdate.Checked;
            cbForceFtpUpdate.Enabled = false;
            this.synchronizer.Start();
        }

        /// <summary>
        /// Cancel() runs first to update the labels. An abort is requested only while the
        /// synchronizer is alive. When it is idle, Cancel() closes the form instead.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e) {
            this.Cancel();

            if (this.Process) {
                this.synchronizer.Abort();
            }
        }

        /// <summary>
        /// While a run is alive, this only shows "Cancelling..." and leaves the form open. The real
        /// end is reported later by SynchronizeEnded. When idle, it closes the form and re-shows
        /// the hint controls.
        /// </summary>
        private void Cancel() {
            this.lblInfo1.Text = "Click 'Start' button to begin publishing the website.";
            
            if (this.Process) {
                this.lblCaption.Text = "Cancelling...";
                this.lblCrInfo.Text = String.Empty;
            }
            else {
                this.Close();
                this.pBox.Visible = this.lblInfo1.Visible = this.lblInfo2.Visible = true;
            }
        }

        /// <summary>
        /// Every route that closes the dialog passes through here. While the synchronizer is alive
        /// the close is refused, so the form cannot disappear with a worker thread still reporting
        /// into it.
        /// </summary>
        private void SynchronizationProcessForm_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
            this.Cancel();
            if (this.Process) {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// True only while a synchronizer is assigned and reports itself alive. It is false before
        /// Start and after the run finishes.
        /// </summary>
        public bool Process {
            get {
                return this.synchronizer != null && this.synchronizer.IsAlive;
            }
        }

        /// <summary>
        /// Uses the same Invoke pattern as the other two handlers, passing only the exception
        /// across threads.
        /// </summary>
        private void synchronizer_SynchronizeException(object sender, System.Threading.ThreadExceptionEventArgs e) {
            SynchronizeExceptionHandler e_SynchronizeException = new SynchronizeExceptionHandler(this.SynchronizeException);

            if (this.IsHandleCreated && !this.IsDisposed) {
                this.Invoke(e_SynchronizeException, new object[] { e.Exception });
            }
        }
    }

    /// <summary>
    /// Immutable final report of a run. A result of Succeeded closes the dialog with OK, Undefined
    /// leaves it open, and any other value closes it with Abort.
    /// </summary>
    public class SynchronizeEndedEventArgs : EventArgs {
        private string message;
        private SynchronizeResults result;

        public SynchronizeEndedEventArgs(string message, SynchronizeResults result) {
            this.message = message;
            this.result = result;
        }

        public string Message {
            get { return this.message; }
        }

        public SynchronizeResults Result {
            get { return this.result; }
        }
    }

    /// <summary>
    /// Immutable progress snapshot. Completted is a fraction of the work, and SetNewPerformingValue
    /// throws an exception for values above 1.
    /// </summary>
    public class SynchronizePerformingEventArgs : EventArgs {
        private string publishBase;
        private string title;
        private string message;
        private double completted;

        /// <summary>
        /// Passes string.Empty as the publish base, which is the value HasPublishBase tests for, so
        /// the form keeps its current target.
        /// </summary>
        public SynchronizePerformingEventArgs(
            string title, string message, double completted) : this(title, message, completted, string.Empty) {
        }

        /// <summary>
        /// Creates a new instance of <see cref="SynchronizePerformingEventArgs"/> class.
        /// </summary>
        /// <param name="title"></param>
        /// <param name="message"></param>
        /// <param name="completted"></param>
        /// <param name="publishBase"></param>
        public SynchronizePerformingEventArgs(
            string title, string message, double completted, string publishBase) {
            this.title = title;
            this.message = message;
            this.completted = completted;
            this.publishBase = publishBase;
        }

        /// <summary>
        /// Gets if a publish base has been assigned
        /// </summary>
        public bool HasPublishBase {
            // SynchronizePerforming checks this to decide whether to retarget the caption and
            // publishBase.
            get { return !ZalmeLin.Framework.CommonUtils.StringUtils.IsEmpty(this.publishBase); }
        }

        public string PublishBase {
            get { return this.publishBase; }
        }

        public string Title {
            get { return this.title; }
        }

        public string Message {
            get { return this.message; }
        }

        public double Completted {
            get { return this.completted; }
        }
    }
}
