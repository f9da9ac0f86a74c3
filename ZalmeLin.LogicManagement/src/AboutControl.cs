using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Files;

namespace ZalmeLin.LogicManagement
{
	/// <summary>
    /// Summary description for AboutControl.
	/// </summary>
    public class AboutControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Its text is filled in OnLoad, and its position and height decide where
        /// LoadInformationControl places the information control.
        /// </summary>
        private Label lblVersion;
        /// <summary>
        /// Shown only while HasOkButton is false, in place of lblCopyright.
        /// </summary>
        private Label lblCopyrightWOButton;
        /// <summary>
        /// Visible only while HasOkButton is true; its Click handler leads to OkClicked.
        /// </summary>
        private Janus.Windows.EditControls.UIButton btnOk;
        private Label lblCopyright;
        /// <summary>
        /// Raised through NotifyOkClicked and OnOkClicked when btnOk is clicked; AboutDialog
        /// handles it by closing itself.
        /// </summary>
        public event System.EventHandler OkClicked;

        /// <summary>
        /// Horizontal screen resolution, read through GetDpi during OnLoad.
        /// </summary>
        private float dpi;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        private bool hasOkButton = false;
        /// <summary>
        /// A control removed by a later assignment is only taken out of Controls, not disposed
        /// here.
        /// </summary>
        private System.Windows.Forms.Control informationControl = null;

        public AboutControl()
        {
            InitializeComponent();

            // Runs after InitializeComponent because it reads the labels and button created there;
            // with the default false only lblCopyrightWOButton stays visible.
            this.HasOkButtonChanged();
        }
        
        protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs pevent)
        {
            // The image is null until OnLoad runs, so the base background (white) is painted until
            // then.
            if (customBackgroundImage != null)
            {
                pevent.Graphics.DrawImage(customBackgroundImage, 0, 0, this.Size.Width, this.Size.Height);
            }
            else
            {
                base.OnPaintBackground (pevent);
            }
        }

        #region DPI
        /// <summary>
        /// Creates a Graphics object for this control just to read DpiX; the using block disposes
        /// it straight away.
        /// </summary>
        private float GetDpi()
        {
            using (Graphics g = CreateGraphics())
            {
                return g.DpiX;
            }
        }
        #endregion /DPI

        /// <summary>
        /// The designer leaves the value out when it is false; AboutDialog sets it to true.
        /// </summary>
        [DefaultValue(false)]
        public bool HasOkButton
        {
            get {return hasOkButton;}
            set
            {
                hasOkButton = value;
                // Visibility is refreshed on every set, even when the value is unchanged.
                this.HasOkButtonChanged();
            }
        }

        [DefaultValue(null)]
        public System.Windows.Forms.Control InformationControl
        {
            get {return informationControl;}
            set
            {
                // Assigning the same instance again does nothing, so it is not removed and added
                // twice.
                if (informationControl != value)
                {
                    UnloadInformationControl();

                    informationControl = value;

                    LoadInformationControl();
                }
            }
        }

        /// <summary>
        /// Places the control 8 pixels below the version label at the same X. With the designer
        /// values the label is at (184, 8) and 17 high, so the control lands at (184, 33).
        /// </summary>
        private void LoadInformationControl()
        {
            if (informationControl == null)
            {
                return;
            }

            // Transparent so the custom background image shows through behind it.
            informationControl.BackColor = Color.Transparent;
            
            Point location =  new Point(this.lblVersion.Location.X, this.lblVersion.Location.Y);
            location.Y += this.lblVersion.Size.Height + 8;
            informationControl.Location = location;
            // The size is fixed whatever the control's content.
            informationControl.Size = new Size(300,
                100);
            this.Controls.Add(informationControl);
        }
        /// <summary>
        /// A null control is skipped; otherwise it is only removed from Controls.
        /// </summary>
        private void UnloadInformationControl()
        {
            if (informationControl == null)
            {
                return;
            }

            this.Controls.Remove(informationControl);
        }

        private void HasOkButtonChanged()
        {
            // lblCopyright (248 by 34, wrapping) leaves room for the button on its right;
            // lblCopyrightWOButton is the one-line version used without it.
            this.lblCopyright.Visible = this.HasOkButton;
            this.btnOk.Visible = this.HasOkButton;

            this.lblCopyrightWOButton.Visible = !this.HasOkButton;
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
                // The image is disposed before the stream it was created from, and both fields are
                // cleared so OnPaintBackground falls back to the base background.
                if (customBackgroundImage != null)
                {
                    customBackgroundImage.Dispose();
                    customBackgroundImage = null;
                }
                if (customBackgroundStream != null)
                {
                    customBackgroundStream.Dispose();
                    customBackgroundStream = null;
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
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblCopyrightWOButton = new System.Windows.Forms.Label();
            this.btnOk = new Janus.Windows.EditControls.UIButton();
            this.lblCopyright = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblVersion.Location = new System.Drawing.Point(184, 8);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(0, 17);
            this.lblVersion.TabIndex = 1;
            // 
            // lblCopyrightWOButton
            // 
            this.lblCopyrightWOButton.AutoSize = true;
            this.lblCopyrightWOButton.BackColor = System.Drawing.Color.Transparent;
            this.lblCopyrightWOButton.Location = new System.Drawing.Point(184, 224);
            this.lblCopyrightWOButton.Name = "lblCopyrightWOButton";
            this.lblCopyrightWOButton.Size = new System.Drawing.Size(320, 17);
            this.lblCopyrightWOButton.TabIndex = 13;
            this.lblCopyrightWOButton.Text = "Copyright © 2005-2006 ZaltaTia Ltd. All rights reserved.";
            // 
            // btnOk
            // 
            this.btnOk.Appearance = Janus.Windows.UI.Appearance.Flat;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.FlatBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(114)))), ((int)(((byte)(152)))), ((int)(((byte)(189)))));
            this.btnOk.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnOk.Location = new System.Drawing.Point(440, 211);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(67, 21);
            this.btnOk.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.btnOk.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(223)))), ((int)(((byte)(223)))));
            this.btnOk.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.ForwardDiagonal;
            this.btnOk.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(223)))), ((int)(((byte)(223)))));
            this.btnOk.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.btnOk.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.ForwardDiagonal;
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "Done";
            this.btnOk.UseThemes = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lblCopyright
            // 
            this.lblCopyright.BackColor = System.Drawing.Color.Transparent;
            this.lblCopyright.Location = new System.Drawing.Point(184, 200);
            this.lblCopyright.Name = "lblCopyright";
            this.lblCopyright.Size = new System.Drawing.Size(248, 34);
            this.lblCopyright.TabIndex = 15;
            this.lblCopyright.Text = "Copyright © 2005-2006 ZaltaTia Ltd. All rights reserved.";
            // 
            // AboutControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblCopyright);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lblCopyrightWOButton);
            this.Controls.Add(this.lblVersion);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Name = "AboutControl";
            this.Size = new System.Drawing.Size(542, 253);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Both are created in OnLoad. The stream is kept open as long as the image, because an
        /// image made by Image.FromStream needs its source stream for its whole lifetime.
        /// </summary>
        Image customBackgroundImage = null;
        System.IO.Stream customBackgroundStream = null;

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            this.lblVersion.Text = "Version " + VersionUtils.GetVersionAsString ();

            this.dpi = this.GetDpi();

            // Asks FileUtils for a stream to the named background file, looked up relative to this
            // control's type.
            this.customBackgroundStream = FileUtils.RequireAttachedFile (this.GetType (), "ZalmeLin.LogicManagement.AboutBackgound.png");
            this.customBackgroundImage = Image.FromStream
                (this.customBackgroundStream);
        }

        private void btnOk_Click(object sender, System.EventArgs e)
        {
            this.NotifyOkClicked();
        }

        #region events and offs
        /// <summary>
        /// Does nothing when no handler is subscribed; being virtual, derived classes can act
        /// before or instead of raising the event.
        /// </summary>
        protected virtual void OnOkClicked(System.EventArgs e)
        {
            if (OkClicked != null)
            {
                OkClicked(this, e);
            }
        }

        protected void NotifyOkClicked()
        {
            this.OnOkClicked(System.EventArgs.Empty);
        }


        #endregion
    }
}
