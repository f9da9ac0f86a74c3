/*
 * Applies one of two predefined looks to a Janus UITab by configuring an inner
 * JanusCoolTabButtons. ApplyStyle loads three embedded PNG images whose names are built from the
 * style and a base name. It then sets the colors and draw mode for the chosen ButtonStyle and
 * rebinds the served tab, so that the inner component restyles it. Nothing is applied until
 * ServedTab is set; after that, Style changes restyle the tab at once.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Windows.Forms;
using Janus.Windows.UI.Tab;

namespace ZalmeLin.Framework.Components.LookAndFeel
{
	public class JanusStyledTabButtons : System.ComponentModel.Component
	{       
        private System.ComponentModel.IContainer components;      
  
		/// <summary>
		/// Created in InitializeComponent inside components, so it is disposed along with this
		/// component.
		/// </summary>
		private JanusCoolTabButtons cmpJanusStyledTabButtons;

		public enum ButtonStyle { Main = 0, Editor = 1, Classic = 2 }

		private ButtonStyle style = ButtonStyle.Editor;

        //----------------------------------------------------------------------------------------------------------------------------

        Janus.Windows.UI.Tab.UITab servedTab = null;


        public JanusStyledTabButtons(System.ComponentModel.IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            InitializeComponent();
        }

        public JanusStyledTabButtons()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing && components != null)
                components.Dispose();
            base.Dispose (disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new ResourceManager(typeof(JanusStyledTabButtons));
            
			this.cmpJanusStyledTabButtons = new JanusCoolTabButtons(components);			           
        }

		#endregion

		#region Parepare Tab Buttons

		[System.ComponentModel.DefaultValue(ButtonStyle.Editor)]
		public ButtonStyle Style
		{
			get { return style; }
			set 
			{
				// Setting the current value again does nothing; assigning ServedTab is what forces
				// a reapply.
				if (style == value ) return;

				style = value;
				ApplyStyle();
			}
		}

		private void ApplyStyle()
		{
			// A Style set before any tab is served is kept and applied when ServedTab is assigned.
			if (servedTab == null) return;

			// Tab selected background Image
			cmpJanusStyledTabButtons.SelectedBackgroundImage = GetImage("SelectedBackgroundImage");

			// Tab strip background Image
			cmpJanusStyledTabButtons.TabStripBackgroundImage = GetImage("TabStripBackgroundImage");

			// Tab buttons background Image
			cmpJanusStyledTabButtons.BackgroundImage = GetImage("BackgroundImage");
			// Main uses transparent tabs with white text and flips the tiled strip image; Editor
			// uses fixed tab and text colors with plain tiling.
			switch (style)
			{
				case ButtonStyle.Main:
					cmpJanusStyledTabButtons.BackColor = Color.Transparent;
					cmpJanusStyledTabButtons.ForeColor = Color.White;
					cmpJanusStyledTabButtons.BackgroundImageDrawMode = Janus.Windows.UI.BackgroundImageDrawMode.TileFlipXY;
					break;
				case ButtonStyle.Editor:
					cmpJanusStyledTabButtons.BackColor = Color.FromArgb(195, 207, 218);
					cmpJanusStyledTabButtons.ForeColor = Color.FromArgb(23, 57, 92);
					cmpJanusStyledTabButtons.BackgroundImageDrawMode = Janus.Windows.UI.BackgroundImageDrawMode.Tile;
					break;
			}

			// rebind to cmpJanusStyledTabButtons
			cmpJanusStyledTabButtons.ServedTab = null;
			cmpJanusStyledTabButtons.ServedTab = servedTab;      

		}
		#endregion

		[System.ComponentModel.DefaultValue(null)]
        public Janus.Windows.UI.Tab.UITab ServedTab
        {
            get { return servedTab; }
            set 
            {                
                servedTab = value;
                if (value == null) cmpJanusStyledTabButtons.ServedTab = null;

                // apply style
                ApplyStyle();
            }
        }

		#region private Routines

		private Image GetImage(string baseName)
		{
			// For style Main and base name BackgroundImage, this yields
			// ZalmeLin.Framework.Components.LookAndFeel.Main.BackgroundImage.png; the enum is
			// formatted by name, not by number.
			string attachedFileName = string.Format("ZalmeLin.Framework.Components.LookAndFeel.{0}.{1}.png", style, baseName);
             
			System.IO.Stream s_in = CommonUtils.Files.FileUtils.GetAttachedFile(this.GetType(), attachedFileName);
			  
			// A missing resource yields null. JanusCoolTabButtons then leaves the tab's existing
			// strip or tab image in place, and it generates no selected images.
			if (s_in == null) return null;

			return Image.FromStream(s_in);
		}
		#endregion
	}
}
