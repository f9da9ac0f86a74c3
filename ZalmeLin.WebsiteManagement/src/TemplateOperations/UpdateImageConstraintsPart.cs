/*
 * Dialog part where the user enters thumbnail and full-size image dimensions as integers.
 * BindControls ties each numeric box's Value to the ThumbnailDimension and FullSizeDimension
 * members of the bound object. The Done and Cancel buttons close with OK and Cancel dialog
 * results.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ZalmeLin.Framework;
using ZalmeLin.Framework.EditFlow;
using Janus.Windows.UI;
using Janus.Windows.EditControls;
using Janus.Windows.GridEX.EditControls;
using ZalmeLin.Framework.Components;

namespace ZalmeLin.WebsiteManagement.TemplateOperations
{
	/// <summary>
	/// Provides the UI for the UpdateImageConstraints Task
	/// </summary>
	public class UpdateImageConstraintsPart : UiPart
	{
		#region Private members
		private System.ComponentModel.Container components = null;
		private Panel pnlButtons;
		/// <summary>
		/// These controls are protected, so derived parts can reach them.
		/// </summary>
		protected UIButton butOK;
		protected UIButton butCancel;
		protected Label lblThumbnail;
		protected Label lblFullSize;
		protected Label lblIntro;
		/// <summary>
		/// Both boxes hold Int32 values, start at 0 and take up to 13 characters.
		/// </summary>
		protected NumericEditBox numFullSize;
		protected NumericEditBox numThumbnail;
		#endregion
		/// <summary>
		/// Consructor
		/// </summary>
		public UpdateImageConstraintsPart()
		{
			// Required for Windows.Forms Class Composition Designer support
			InitializeComponent();
		}

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows.Forms Class Composition Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.butOK = new Janus.Windows.EditControls.UIButton();
			this.butCancel = new Janus.Windows.EditControls.UIButton();
			this.lblThumbnail = new System.Windows.Forms.Label();
			this.lblFullSize = new System.Windows.Forms.Label();
			this.numFullSize = new Janus.Windows.GridEX.EditControls.NumericEditBox();
			this.numThumbnail = new Janus.Windows.GridEX.EditControls.NumericEditBox();
			this.lblIntro = new System.Windows.Forms.Label();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlButtons
			// 
			this.pnlButtons.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(222)), ((System.Byte)(230)), ((System.Byte)(239)));
			this.pnlButtons.Controls.Add(this.butOK);
			this.pnlButtons.Controls.Add(this.butCancel);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.Location = new System.Drawing.Point(0, 136);
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(264, 48);
			this.pnlButtons.TabIndex = 21;
			// 
			// butOK
			// 
			this.butOK.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.butOK.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
			this.butOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.butOK.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.butOK.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.butOK.Location = new System.Drawing.Point(80, 12);
			this.butOK.Name = "butOK";
			this.butOK.ShowFocusRectangle = false;
			this.butOK.Size = new System.Drawing.Size(80, 24);
			this.butOK.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.butOK.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.butOK.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.butOK.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.butOK.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.butOK.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.butOK.TabIndex = 0;
			this.butOK.Text = "Done";
			this.butOK.UseThemes = false;
			// 
			// butCancel
			// 
			this.butCancel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.butCancel.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.butCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.butCancel.Location = new System.Drawing.Point(174, 12);
			this.butCancel.Name = "butCancel";
			this.butCancel.ShowFocusRectangle = false;
			this.butCancel.Size = new System.Drawing.Size(80, 24);
			this.butCancel.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.butCancel.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.butCancel.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.butCancel.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.butCancel.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.butCancel.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.butCancel.TabIndex = 1;
			this.butCancel.Text = "Cancel";
			this.butCancel.UseThemes = false;
			// 
			// lblThumbnail
			// 
			this.lblThumbnail.AutoSize = true;
			this.lblThumbnail.BackColor = System.Drawing.Color.White;
			this.lblThumbnail.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblThumbnail.Location = new System.Drawing.Point(16, 56);
			this.lblThumbnail.Name = "lblThumbnail";
			this.lblThumbnail.Size = new System.Drawing.Size(80, 17);
			this.lblThumbnail.TabIndex = 22;
			this.lblThumbnail.Text = "Thumbnail Size";
			this.lblThumbnail.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblFullSize
			// 
			this.lblFullSize.AutoSize = true;
			this.lblFullSize.BackColor = System.Drawing.Color.White;
			this.lblFullSize.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblFullSize.Location = new System.Drawing.Point(16, 88);
			this.lblFullSize.Name = "lblFullSize";
			this.lblFullSize.Size = new System.Drawing.Size(45, 17);
			this.lblFullSize.TabIndex = 23;
			this.lblFullSize.Text = "Full Size";
			this.lblFullSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numFullSize
			// 
			this.numFullSize.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.numFullSize.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.numFullSize.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.numFullSize.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.numFullSize.Location = new System.Drawing.Point(104, 86);
			this.numFullSize.MaxLength = 13;
			this.numFullSize.Name = "numFullSize";
			this.numFullSize.Size = new System.Drawing.Size(104, 21);
			this.numFullSize.TabIndex = 25;
			this.numFullSize.Text = "0";
			this.numFullSize.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			this.numFullSize.Value = 0;
			this.numFullSize.ValueType = Janus.Windows.GridEX.NumericEditValueType.Int32;
			// 
			// numThumbnail
			// 
			this.numThumbnail.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.numThumbnail.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.numThumbnail.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.numThumbnail.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.numThumbnail.Location = new System.Drawing.Point(104, 54);
			this.numThumbnail.MaxLength = 13;
			this.numThumbnail.Name = "numThumbnail";
			this.numThumbnail.Size = new System.Drawing.Size(104, 21);
			this.numThumbnail.TabIndex = 24;
			this.numThumbnail.Text = "0";
			this.numThumbnail.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			this.numThumbnail.Value = 0;
			this.numThumbnail.ValueType = Janus.Windows.GridEX.NumericEditValueType.Int32;
			// 
			// lblIntro
			// 
			this.lblIntro.AutoSize = true;
			this.lblIntro.BackColor = System.Drawing.Color.Transparent;
			this.lblIntro.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblIntro.Location = new System.Drawing.Point(16, 16);
			this.lblIntro.Name = "lblIntro";
			this.lblIntro.Size = new System.Drawing.Size(187, 17);
			this.lblIntro.TabIndex = 26;
			this.lblIntro.Text = "Please enter image constraints here.";
			// 
			// UpdateImageConstraintsPart
			// 
			this.Controls.Add(this.lblIntro);
			this.Controls.Add(this.numFullSize);
			this.Controls.Add(this.numThumbnail);
			this.Controls.Add(this.lblThumbnail);
			this.Controls.Add(this.lblFullSize);
			this.Controls.Add(this.pnlButtons);
			this.Name = "UpdateImageConstraintsPart";
			this.Size = new System.Drawing.Size(264, 184);
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Override BindControls()
		/// <summary>
		/// Binding data
		/// </summary>
		protected override void BindControls()
		{
			base.BindControls ();
			// The members are named as strings, so renaming a bound property breaks this link
			// without any compile error.
			BindMember(numThumbnail, "Value", "ThumbnailDimension");
			BindMember(numFullSize, "Value", "FullSizeDimension");
		}
		#endregion
	}

}
