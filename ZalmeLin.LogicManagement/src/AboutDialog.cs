/*
 * A fixed-size dialog that hosts an AboutControl with its OK button shown. Clicking that button
 * sets DialogResult.OK, which closes the dialog when it is shown modally. The title starts as a
 * resource key and is replaced in OnLoad. Every size change resizes the window so its client area
 * matches the hosted control.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ZalmeLin.Framework;

namespace ZalmeLin.LogicManagement
{
	/// <summary>
    /// Summary description for AboutDialog.
	/// </summary>
    public class AboutDialog : BaseForm
    {
        private AboutControl ctrlAbout;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public AboutDialog()
        {
            InitializeComponent();

            // Subscribed after InitializeComponent because ctrlAbout only exists from there on.
            ctrlAbout.OkClicked += new EventHandler(ctrlAbout_OkClicked);
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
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
            this.ctrlAbout = new ZalmeLin.LogicManagement.AboutControl();
            this.SuspendLayout();
            // 
            // ctrlAbout
            // 
            this.ctrlAbout.BackColor = System.Drawing.Color.White;
            this.ctrlAbout.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ctrlAbout.HasOkButton = true;
            this.ctrlAbout.Location = new System.Drawing.Point(0, 0);
            this.ctrlAbout.Name = "ctrlAbout";
            this.ctrlAbout.Size = new System.Drawing.Size(542, 253);
            this.ctrlAbout.TabIndex = 0;
            // 
            // AboutDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(538, 248);
            this.Controls.Add(this.ctrlAbout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "#application_name";
            this.ResumeLayout(false);
        }
        #endregion

        #region load/unload
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Replaces the "#application_name" key set by the designer with the string found for
            // it by ResourceMgr for this type.
            this.Text = ResourceMgr.GetRS(this.GetType(), Text);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            // The base form can raise size changes before InitializeComponent has created
            // ctrlAbout, hence the null check.
            if (this.ctrlAbout != null)
            {
                // Size minus ClientSize is the border and caption. Adding the control size, less
                // 3, gives a client area 3 pixels smaller than the control. With borders of 8 by
                // 26 and a 542 by 253 control, the window becomes 547 by 276. The Size set below
                // raises this method again with the same result, so it settles.
                int width = this.Size.Width - this.ClientSize.Width + this.ctrlAbout.Size.Width - 3;
                int height = this.Size.Height - this.ClientSize.Height + this.ctrlAbout.Size.Height - 3;

                this.Size = new Size (width, height);
            }
        }

        private void ctrlAbout_OkClicked(object sender, EventArgs e)
        {
            // Setting DialogResult on a modally shown form closes it.
            this.DialogResult = DialogResult.OK;
        }
        #endregion

    }
}
