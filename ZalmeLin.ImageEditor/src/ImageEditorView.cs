/*
 * A dialog form that hosts an ImageEditorModel. On load it fills the left panel with the model's
 * main area, places the model's right task bar and wires the button bar. Apply and Cancel set the
 * DialogResult, and Reset reverts all model changes. The revert button starts disabled and then
 * follows the model's RevertAllChangesEnable through its change event.
 */
using System.Drawing;
using System.Windows.Forms;
using ZalmeLin.Framework;
using ZalmeLin.Framework.Binding;
using ZalmeLin.Framework.Components;
using ZalmeLin.Framework.CommonUtils.ImageManipulation;
using ZalmeLin.Framework.CommonUtils.Zip;
using System;

namespace ZalmeLin.ImageEditor
{
	public class ImageEditorView : BaseForm
	{
		private System.Windows.Forms.Panel pnlMainArea;
		private System.Windows.Forms.Panel pnlRightTaskBar;
        private ButtonBarEx abDefault;
        private ImageEditorModel model;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The model is created before InitializeComponent, so Model is non-null from construction
		/// onward.
		/// </summary>
		public ImageEditorView()
		{
			model = new ImageEditorModel();
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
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
		private void InitializeComponent()
		{
			this.pnlMainArea = new System.Windows.Forms.Panel();
			this.pnlRightTaskBar = new System.Windows.Forms.Panel();
			this.abDefault = new ZalmeLin.Framework.Components.ButtonBarEx();
			this.SuspendLayout();
			// 
			// pnlMainArea
			// 
			this.pnlMainArea.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMainArea.Location = new System.Drawing.Point(0, 0);
			this.pnlMainArea.Name = "pnlMainArea";
			this.pnlMainArea.Size = new System.Drawing.Size(560, 583);
			this.pnlMainArea.TabIndex = 0;
			// 
			// pnlRightTaskBar
			// 
			this.pnlRightTaskBar.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlRightTaskBar.Location = new System.Drawing.Point(560, 0);
			this.pnlRightTaskBar.Name = "pnlRightTaskBar";
			this.pnlRightTaskBar.Size = new System.Drawing.Size(232, 583);
			this.pnlRightTaskBar.TabIndex = 1;
			// 
			// abDefault
			// 
			this.abDefault.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.abDefault.Location = new System.Drawing.Point(0, 583);
			this.abDefault.Name = "abDefault";
			this.abDefault.ResetButton = true;
			this.abDefault.RevertAllChangesButtonEnabled = true;
			this.abDefault.Size = new System.Drawing.Size(792, 34);
			this.abDefault.TabIndex = 2;
			this.abDefault.Cancel += new System.EventHandler(this.abDefault_Cancel);
			this.abDefault.Reset += new System.EventHandler(this.abDefault_Reset);
			this.abDefault.Apply += new System.EventHandler(this.abDefault_Apply);
			// 
			// ImageEditorView
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(792, 617);
			this.Controls.Add(this.pnlMainArea);
			this.Controls.Add(this.pnlRightTaskBar);
			this.Controls.Add(this.abDefault);
			this.Name = "ImageEditorView";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Image Editor";
			this.ResumeLayout(false);
		}
		#endregion

		protected override void OnLoad(EventArgs e)
		{
			// The model's controls are attached here rather than in InitializeComponent. Align
			// operations are turned off before base.OnLoad raises the Load event.
			pnlMainArea.Controls.Add(Model.MainArea);
			Model.MainArea.Dock = DockStyle.Fill;
			Model.RightTaskBarAsUiControl.PlaceIn(pnlRightTaskBar);
			Model.RevertAllChangesEnableChanged += new EventHandler(Model_RevertAllChangesEnableChanged);
			Model.ImageAlignOperationsApplicable = false;
			this.abDefault.RevertAllChangesButtonEnabled = false;
			base.OnLoad(e);
		}

		public ImageEditorModel Model
		{
			get
			{
				return model;
			}
		}

		private void abDefault_Apply(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
		}

		private void abDefault_Cancel(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		private void abDefault_Reset(object sender, EventArgs e)
		{
			this.Model.RevertAllChanges();
			// The button is disabled directly after reverting instead of waiting for the model's
			// change event.
			this.abDefault.RevertAllChangesButtonEnabled = false;
		}

		private void Model_RevertAllChangesEnableChanged(object sender, EventArgs e)
		{
			this.abDefault.RevertAllChangesButtonEnabled = Model.RevertAllChangesEnable;
		}
	}
}
