/*
 * Styles a Janus UITab and gives its selected tab a generated background image. Assigning
 * ServedTab unhooks any previous tab, clears the image cache, hooks SelectedTabChanged and calls
 * InitServedTab. InitServedTab pushes the stored colors, images and draw mode into the tab's
 * format styles, then runs the selection handler once. The handler asks ButtonImageGenerator for
 * an image carrying the page's text and font over SelectedBackgroundImage, caches it per page and
 * sets it as that page's selected background. The style properties are only read inside
 * InitServedTab, so changing them takes effect on the next ServedTab assignment.
 */
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Janus.Windows.UI;
using Janus.Windows.UI.Tab;

namespace ZalmeLin.Framework.Components.LookAndFeel
{
	internal class JanusCoolTabButtons : System.ComponentModel.Component
	{
		private System.ComponentModel.Container components = null;

		private ButtonImageGenerator buttonImageGenerator = new ButtonImageGenerator();
		/// <summary>
		/// Maps each UITabPage, by reference, to its generated selected-state image, so each page
		/// is rendered once per served tab.
		/// </summary>
		private Hashtable tabToImage = new Hashtable();

		private Color backColor = Color.Transparent;
		private Color foreColor = Color.White;
		private Image tabStripBackgroundImage;
		private BackgroundImageDrawMode backgroundImageDrawMode = Janus.Windows.UI.BackgroundImageDrawMode.Tile;
		private Image backgroundImage;

		public JanusCoolTabButtons(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			InitializeComponent();
		}

		public JanusCoolTabButtons()
		{
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
		}

		//--------------------------------------------------------------------------------------------------------------

		private Janus.Windows.UI.Tab.UITab servedTab = null;
		public UITab ServedTab
		{
			get { return servedTab; }
			set 
			{      
				if (servedTab != null)
				{
					servedTab.SelectedTabChanged -= new TabEventHandler(servedTab_SelectedTabChanged);
					// The cache is cleared only when a tab was already served, so any
					// reassignment, including to null or to the same tab, drops images built with
					// an old text, font or background.
					tabToImage.Clear();
				}
          
				servedTab = value;

				// In design mode the reference is stored, but no handler is hooked and no styling
				// is applied.
				if (ZalmeLin.Framework.CommonUtils.WinUtils.IsDesignMode(this)) return;

				if (servedTab != null)
				{
					servedTab.SelectedTabChanged += new TabEventHandler(servedTab_SelectedTabChanged);
				}

				InitServedTab();
			}
		}

		private void servedTab_SelectedTabChanged(object sender, TabEventArgs e)
		{
			// A null event argument comes from InitServedTab and means the current selection is
			// used.
			UITabPage selectedTab = (e != null ? e.Page : servedTab.SelectedTab );
			if (selectedTab == null) return;

			Image selectedTabImage = (Image)tabToImage[selectedTab];

			// An image is generated only for a page not yet cached, and only when a selected
			// background exists; otherwise selectedTabImage stays null, and the page's selected
			// background is cleared below.
			if (selectedTabImage == null && SelectedBackgroundImage != null)
			{
				using (Graphics g = servedTab.CreateGraphics())
				{
					// The generator is shared by all pages, so Text and Font are set right before
					// each Generate call.
					buttonImageGenerator.Text = selectedTab.Text;
					buttonImageGenerator.Font = selectedTab.Font;
					selectedTabImage = buttonImageGenerator.Generate(g);
					tabToImage[selectedTab] = selectedTabImage;
				}
			}

			// The reference comparison skips reassigning an image the page already has.
			if (selectedTab.StateStyles.SelectedFormatStyle.BackgroundImage != selectedTabImage)
			{
				selectedTab.StateStyles.SelectedFormatStyle.BackgroundImage = selectedTabImage;
			}
		}

		private void InitServedTab()
		{
			if (servedTab == null) return;

			// Transparent selected fore and back colors let the stretched generated image, which
			// already holds the page text, show on its own.
			servedTab.TabsStateStyles.SelectedFormatStyle.ForeColor = Color.Transparent;
			servedTab.TabsStateStyles.SelectedFormatStyle.BackColor = Color.Transparent;
			servedTab.TabsStateStyles.SelectedFormatStyle.BackgroundImageDrawMode = Janus.Windows.UI.BackgroundImageDrawMode.Stretch;
			servedTab.TabsStateStyles.PressedFormatStyle.ForeColor = Color.Transparent;
          
			servedTab.TabsStateStyles.FormatStyle.BackColor = backColor;
			servedTab.TabsStateStyles.FormatStyle.ForeColor = foreColor;
			
			servedTab.TabsStateStyles.HotFormatStyle.ForeColor = Color.White;
			servedTab.TabsStateStyles.HotFormatStyle.FontUnderline = TriState.True;
			// A null image is skipped, so the tab keeps any image it already had; the draw mode,
			// however, is always applied.
			if (tabStripBackgroundImage != null)
				servedTab.TabStripFormatStyle.BackgroundImage = tabStripBackgroundImage;

			if ( backgroundImage != null )
				servedTab.TabsStateStyles.FormatStyle.BackgroundImage = backgroundImage;
			servedTab.TabStripFormatStyle.BackgroundImageDrawMode = backgroundImageDrawMode;

			servedTab.BackColor = Color.White;			
			servedTab.FlatBorderColor = Color.FromArgb(177, 205, 234);
			servedTab.PageBorder = PageBorder.Etched;
			servedTab.PanelFormatStyle.BackColor = Color.White;
			servedTab.ShowFocusRectangle = false;
			servedTab.UseThemes = false;
			servedTab.VisualStyle = TabVisualStyle.VS2005;          

			// Fixed-size tabs get a fixed generator size; for other size modes the generator keeps
			// whatever PrefferedSize it already had.
			if (servedTab.SizeMode == System.Windows.Forms.TabSizeMode.Fixed)
			{
				buttonImageGenerator.PrefferedSize = new System.Drawing.Size(104, 22);
			}

			// Builds and applies the image for the page selected at bind time, because binding
			// raises no SelectedTabChanged for it.
			servedTab_SelectedTabChanged(null, null);
		}

		/// <summary>
		/// Text colors are forwarded to the generator, so they affect only images generated after
		/// the change; cached images are not rebuilt.
		/// </summary>
		[System.ComponentModel.DefaultValue(typeof(Color), "White")]
		public Color PrimaryTextColor
		{
			get { return buttonImageGenerator.PrimaryTextColor; }
			set { buttonImageGenerator.PrimaryTextColor = value; }
		}

		[System.ComponentModel.DefaultValue(typeof(Color), "Black")]
		public Color SecondaryTextColor
		{
			get { return buttonImageGenerator.SecondaryTextColor; }
			set { buttonImageGenerator.SecondaryTextColor = value; }
		}


		[System.ComponentModel.DefaultValue((string)null)]
		public Image SelectedBackgroundImage
		{
			get { return buttonImageGenerator.Background; }
			set { buttonImageGenerator.Background = value; }
		}

		[System.ComponentModel.DefaultValue((string)null)]
		public Image TabStripBackgroundImage
		{
			get { return tabStripBackgroundImage; }
			set { tabStripBackgroundImage = value; }
		}

		[System.ComponentModel.DefaultValue(typeof(Color), "Transparent")]
		public Color BackColor
		{
			get { return backColor; }
			set { backColor = value; }
		}

        [System.ComponentModel.DefaultValue(typeof(Color), "White")]
		public Color ForeColor
		{
			get { return foreColor; }
			set { foreColor = value; }
		}

		[System.ComponentModel.DefaultValue(Janus.Windows.UI.BackgroundImageDrawMode.Tile)]
		public BackgroundImageDrawMode BackgroundImageDrawMode
		{
			get { return backgroundImageDrawMode; }
			set { backgroundImageDrawMode = value; }
		}

		[System.ComponentModel.DefaultValue((string)null)]
		public Image BackgroundImage
		{
			get { return backgroundImage; }
			set { backgroundImage = value; }
		}
	}
}
