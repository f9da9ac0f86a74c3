/*
 * Designer-built panel with key and domain edit boxes, a multiline debug box and an OK button
 * whose DialogResult is OK. BindControls ties the three boxes to the bound model's Key, Domain and
 * DebugInformation members.
 */
namespace ZalmeLin.Registration
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	
	using Janus.Windows.GridEX.EditControls;
	using System.Windows.Forms;
	using ZalmeLin.Framework.CommonUtils;
	using ZalmeLin.Framework.EditFlow;
	using ZalmeLin.Framework.EntityFlow;
	
	/// <summary>
	/// Summary description for LicenseInformationPage.
	/// </summary>
	public class LicenseInformationPage : UiPart
	{
		private EditBox ebKey;
		private Label lblKey;
		private EditBox ebDomain;
		private Label lblDomain;
		private Label lblDebugInformation;
		private TextBox txtDebugInformation;
		private Janus.Windows.EditControls.UIButton bntOk;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;


		public LicenseInformationPage()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

		}

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer container only on an explicit dispose, not when called from a
			// finalizer.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.ebKey = new Janus.Windows.GridEX.EditControls.EditBox();
			this.lblKey = new System.Windows.Forms.Label();
			this.lblDomain = new System.Windows.Forms.Label();
			this.ebDomain = new Janus.Windows.GridEX.EditControls.EditBox();
			this.lblDebugInformation = new System.Windows.Forms.Label();
			this.txtDebugInformation = new System.Windows.Forms.TextBox();
			this.bntOk = new Janus.Windows.EditControls.UIButton();
			this.SuspendLayout();
			// 
			// ebKey
			// 
			this.ebKey.AutoScroll = false;
			this.ebKey.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.ebKey.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.ebKey.AutoScrollPosition = new System.Drawing.Point(0, 0);
			this.ebKey.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.ebKey.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.ToolTip;
			this.ebKey.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.ebKey.Location = new System.Drawing.Point(120, 8);
			this.ebKey.Name = "ebKey";
			this.ebKey.Size = new System.Drawing.Size(384, 21);
			this.ebKey.TabIndex = 1;
			this.ebKey.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			// 
			// lblKey
			// 
			this.lblKey.AutoSize = true;
			this.lblKey.BackColor = System.Drawing.Color.Transparent;
			this.lblKey.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblKey.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(74)), ((System.Byte)(74)), ((System.Byte)(72)));
			this.lblKey.Location = new System.Drawing.Point(8, 8);
			this.lblKey.Name = "lblKey";
			this.lblKey.Size = new System.Drawing.Size(25, 17);
			this.lblKey.TabIndex = 0;
			this.lblKey.Text = "Key";
			// 
			// lblDomain
			// 
			this.lblDomain.AutoSize = true;
			this.lblDomain.BackColor = System.Drawing.Color.Transparent;
			this.lblDomain.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblDomain.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(74)), ((System.Byte)(74)), ((System.Byte)(72)));
			this.lblDomain.Location = new System.Drawing.Point(8, 40);
			this.lblDomain.Name = "lblDomain";
			this.lblDomain.Size = new System.Drawing.Size(48, 17);
			this.lblDomain.TabIndex = 2;
			this.lblDomain.Text = "Domain";
			// 
			// ebDomain
			// 
			this.ebDomain.AutoScroll = false;
			this.ebDomain.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.ebDomain.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.ebDomain.AutoScrollPosition = new System.Drawing.Point(0, 0);
			this.ebDomain.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.ebDomain.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.ToolTip;
			this.ebDomain.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.ebDomain.Location = new System.Drawing.Point(120, 40);
			this.ebDomain.Name = "ebDomain";
			this.ebDomain.Size = new System.Drawing.Size(384, 21);
			this.ebDomain.TabIndex = 3;
			this.ebDomain.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			// 
			// lblDebugInformation
			// 
			this.lblDebugInformation.AutoSize = true;
			this.lblDebugInformation.BackColor = System.Drawing.Color.Transparent;
			this.lblDebugInformation.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblDebugInformation.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(74)), ((System.Byte)(74)), ((System.Byte)(72)));
			this.lblDebugInformation.Location = new System.Drawing.Point(8, 72);
			this.lblDebugInformation.Name = "lblDebugInformation";
			this.lblDebugInformation.Size = new System.Drawing.Size(113, 17);
			this.lblDebugInformation.TabIndex = 4;
			this.lblDebugInformation.Text = "Debug Information";
			// 
			// txtDebugInformation
			// 
			this.txtDebugInformation.Location = new System.Drawing.Point(8, 96);
			this.txtDebugInformation.Multiline = true;
			this.txtDebugInformation.Name = "txtDebugInformation";
			this.txtDebugInformation.Size = new System.Drawing.Size(496, 336);
			this.txtDebugInformation.TabIndex = 5;
			this.txtDebugInformation.Text = "";
			// 
			// bntOk
			// 
			this.bntOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right; 
			this.bntOk.Appearance = Janus.Windows.UI.Appearance.FlatBorder  ;
			this.bntOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.bntOk.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.bntOk.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.bntOk.Location = new System.Drawing.Point(432, 448);
			this.bntOk.Name = "bntOk";
			this.bntOk.Size = new System.Drawing.Size(67, 21);
			this.bntOk.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.bntOk.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.bntOk.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.ForwardDiagonal;
			this.bntOk.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.bntOk.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.bntOk.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.ForwardDiagonal;
			this.bntOk.TabIndex = 6;
			this.bntOk.Text = "Ok";
			this.bntOk.UseThemes = false;
			// 
			// LicenseInformationPage
			// 
			this.Controls.Add(this.bntOk);
			this.Controls.Add(this.txtDebugInformation);
			this.Controls.Add(this.ebKey);
			this.Controls.Add(this.lblKey);
			this.Controls.Add(this.lblDomain);
			this.Controls.Add(this.ebDomain);
			this.Controls.Add(this.lblDebugInformation);
			this.Name = "LicenseInformationPage";
			this.Size = new System.Drawing.Size(520, 488);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Runs the base binding first, then links each box's Text to a model member by name. The
		/// names are strings, so renaming a model property breaks the link without a compile error.
		/// </summary>
		protected override void BindControls()
		{
			base.BindControls ();
			this.BindMember(this.ebKey, "Text", "Key");
			this.BindMember(this.ebDomain, "Text", "Domain");
			this.BindMember(this.txtDebugInformation, "Text", "DebugInformation");
		}
	}
}
