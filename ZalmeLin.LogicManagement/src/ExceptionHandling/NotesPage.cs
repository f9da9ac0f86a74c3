/*
 * Provides a wizard page with one multiline notes box whose text, on validation, is stored in
 * SystemInfo.Notes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using Janus.Windows.EditControls;
using Janus.Windows.GridEX.EditControls;

namespace ZalmeLin.LogicManagement.ExceptionHandling
{
	public class NotesPage : BaseSupportWizardPage
	{
		private System.Windows.Forms.Panel pnlBack;
		/// <summary>
		/// Fills pnlBack inside its 11-pixel padding; its text is read only by ValidatePage.
		/// </summary>
		private Janus.Windows.GridEX.EditControls.EditBox txtNotes;

        private System.ComponentModel.Container components = null;

		public NotesPage()
		{
			// This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container is released only on explicit disposal; base.Dispose runs in
			// both cases.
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
            this.pnlBack = new System.Windows.Forms.Panel();
            this.txtNotes = new Janus.Windows.GridEX.EditControls.EditBox();
            this.pnlBack.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBack
            // 
            this.pnlBack.BackColor = System.Drawing.Color.White;
            this.pnlBack.Controls.Add(this.txtNotes);
            this.pnlBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBack.DockPadding.Bottom = 11;
            this.pnlBack.DockPadding.Left = 11;
            this.pnlBack.DockPadding.Right = 11;
            this.pnlBack.DockPadding.Top = 11;
            this.pnlBack.Location = new System.Drawing.Point(0, 56);
            this.pnlBack.Name = "pnlBack";
            this.pnlBack.Size = new System.Drawing.Size(544, 292);
            this.pnlBack.TabIndex = 5;
            // 
            // txtNotes
            // 
            this.txtNotes.AutoScroll = false;
            this.txtNotes.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.txtNotes.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.txtNotes.AutoScrollPosition = new System.Drawing.Point(0, 0);
            this.txtNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtNotes.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
            this.txtNotes.Location = new System.Drawing.Point(11, 11);
            this.txtNotes.Multiline = true;
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtNotes.Size = new System.Drawing.Size(522, 270);
            this.txtNotes.TabIndex = 35;
            this.txtNotes.Tag = "#full_name";
            this.txtNotes.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            // 
            // NotesPage
            // 
            this.Caption = "Support Request Wizard";
            this.Controls.Add(this.pnlBack);
            this.Description = "Please provide problem description in the field below.";
            this.Name = "NotesPage";
            this.Size = new System.Drawing.Size(544, 348);
            this.Controls.SetChildIndex(this.pnlBack, 0);
            this.pnlBack.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Always reports the step valid, even with empty notes; the text is stored first, so
        /// result handlers already see it in SystemInfo.Notes.
        /// </summary>
        public override void ValidatePage(int step, StepType stepType)
        {
            SystemInfo.Notes = txtNotes.Text;
            OnValidateResult(new ValidateResultEventArgs(step, true, stepType, string.Empty));
        }
    }
}
