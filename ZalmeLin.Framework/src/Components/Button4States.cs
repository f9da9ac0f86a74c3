/*
 * A clickable image control that shows one of four ImageList pictures according to its state:
 * active or inactive, each with a hover variant. Mouse enter, hover and leave switch between a
 * state and its hover variant, while a click, Enter or Space flips between active and inactive.
 * Every change goes through ButtonState, which swaps the background image. Painting draws that
 * image over the client area and adds a focus rectangle while the control has focus.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZalmeLin.Framework.Components
{
    /// <summary>
    /// Summary description for Button4States.
    /// </summary>
    public class Button4States : System.Windows.Forms.UserControl
    {
        #region Component Designer generated code

        private System.Windows.Forms.ImageList stateImages;
        private System.ComponentModel.IContainer components;

        #endregion

        public Button4States()
        {
            buttonState = ButtonStates.Active;
            buttonStateToImage = new Hashtable();

            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // User painting, together with transparent back color support, lets OnPaintBackground
            // draw the state image itself.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            // enum = Active, ActiveHover, Inactive, Inactive Hover

            buttonStateToImage.Add(ButtonStates.Active, stateImages.Images[0]);
            // stateImages is created in InitializeComponent, so the mapping must come after that
            // call, and the resource list needs at least four images or the indexing throws.
            buttonStateToImage.Add(ButtonStates.ActiveHover, stateImages.Images[1]);
            buttonStateToImage.Add(ButtonStates.Inactive, stateImages.Images[2]);
            buttonStateToImage.Add(ButtonStates.InactiveHover, stateImages.Images[3]);
            ButtonState = buttonState;

            // Focus changes trigger a repaint so the focus rectangle appears or disappears;
            // KeyDown provides keyboard activation.
            this.GotFocus += new EventHandler(Button4States_GotFocus);
            this.LostFocus += new EventHandler(Button4States_LostFocus);
            this.KeyDown += new KeyEventHandler(Button4States_KeyDown); 
        }

        #region States
        ButtonStates buttonState;
        /// <summary>
        /// Keyed by ButtonStates; a state with no entry yields a null image.
        /// </summary>
        Hashtable buttonStateToImage;	
        #endregion

        protected override void Dispose(bool disposing)
        {
            if(disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Button4States));
            this.stateImages = new System.Windows.Forms.ImageList(this.components);
            // 
            // stateImages
            // 
            this.stateImages.ImageSize = new System.Drawing.Size(25, 28);
            this.stateImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("stateImages.ImageStream")));
            this.stateImages.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // Button4States
            // 
            this.Name = "Button4States";
            this.Size = new System.Drawing.Size(25, 28);
            this.Click += new System.EventHandler(this.Button4States_Click);
            this.Load += new System.EventHandler(this.Button4States_Load);
            this.MouseEnter += new System.EventHandler(this.Button4States_MouseEnter);
            this.MouseHover += new System.EventHandler(this.Button4States_MouseHover);
            this.MouseLeave += new System.EventHandler(this.Button4States_MouseLeave);

        }
        #endregion


        public ButtonStates ButtonState
        {
            get{return buttonState;}
            set
            {
                buttonState = value;
                // Clearing first makes the following assignment always a change, so the image is
                // reapplied even when the new state maps to the same picture.
                BackgroundImage = null;
                BackgroundImage = GetImageFromListByButtonState(value);                
            }
        }

        private Image GetImageFromListByButtonState(ButtonStates state)
        {
            if (buttonStateToImage.Contains(state))
            {
                return (Image) (buttonStateToImage[state]);
            }
            return null;
        }



        private void Button4States_MouseHover(object sender, System.EventArgs e)
        {
            // Hover keeps the active or inactive side and selects its hover variant.
            ButtonState =
                (buttonState == ButtonStates.Active || buttonState == ButtonStates.ActiveHover)
                    ? ButtonStates.ActiveHover
                    : ButtonStates.InactiveHover;
        }

        private void Button4States_MouseLeave(object sender, System.EventArgs e)
        {
            // Active and ActiveHover return to Active; every other state becomes Inactive.
            ButtonState = (buttonState == ButtonStates.ActiveHover || buttonState == ButtonStates.Active ? ButtonStates.Active : ButtonStates.Inactive);
        }

        private void Button4States_MouseEnter(object sender, System.EventArgs e)
        {
            // Active and ActiveHover map to ActiveHover; every other state becomes
            // InactiveHover.
            ButtonState =
                (buttonState == ButtonStates.Active || buttonState == ButtonStates.ActiveHover)
                    ? ButtonStates.ActiveHover
                    : ButtonStates.InactiveHover;
        }

        private void Button4States_Click(object sender, System.EventArgs e)
        {
            // Flips sides and lands on a hover variant: Active or ActiveHover becomes
            // InactiveHover, and the rest become ActiveHover. For example, Active becomes
            // ActiveHover on enter, InactiveHover on click and Inactive on leave.
            ButtonState =
                (buttonState == ButtonStates.ActiveHover || buttonState == ButtonStates.Active)
                    ? ButtonStates.InactiveHover
                    : ButtonStates.ActiveHover;
        }

        private void Button4States_Load(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Workaround to CCR bug
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            // Clearing to white first makes transparent parts of the image show white; the image
            // is then stretched over the client area.
            Graphics g = pevent.Graphics;

            g.Clear(Color.White);
            g.DrawImage(BackgroundImage, this.ClientRectangle);
            if (Focused)
            {
                // The focus rectangle is drawn on a copy, so the stored state image is not
                // altered. ClientRectangle is used as image coordinates, which line up while the
                // image and the control are both 25 by 28.
                Bitmap image = new Bitmap(base.BackgroundImage);
                Rectangle r = ClientRectangle;
                Graphics bg = Graphics.FromImage(image);
                ControlPaint.DrawFocusRectangle(bg, r);
                bg.Dispose();
                g.DrawImage(image, ClientRectangle);
                image.Dispose();
                
                
            }
        }

        private void Button4States_GotFocus(object sender, EventArgs e)
        {
            Invalidate();
        }

        private void Button4States_LostFocus(object sender, EventArgs e)
        {
            Invalidate();
        }

        private void Button4States_KeyDown(object sender, KeyEventArgs e)
        {
            // OnClick raises Click, which runs Button4States_Click, so these keys flip the state
            // just as a mouse click does.
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Space)
            {
                OnClick(EventArgs.Empty);
            }
        }
    }
}
