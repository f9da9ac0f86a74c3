using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZalmeLin.Framework.Components
{
	public class LinkTablePane : System.Windows.Forms.UserControl, ILinkTablePane
	{
		private System.Windows.Forms.Panel linkPanel;
		private System.Windows.Forms.Panel lnkPart1;
		private System.Windows.Forms.Panel vertSep;
		private System.Windows.Forms.Panel lnkPart2;
		private readonly int LinkSpace = 30;
		private readonly int PartSpace = 10;
		private readonly int Part1Width = 267;

		/// <summary>
		/// Backup of the all created and added previously controls to the control.
		/// </summary>
		private System.Windows.Forms.Control[] ctr = null;
		/// <summary>
		/// Backup of the image list used by created item descriptions.
		/// </summary>
		private System.Windows.Forms.ImageList imageList = null;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Initializes all components of the control in the designer
		/// </summary>
		public LinkTablePane()
		{
			InitializeComponent();

			this.vertSep.Size = new System.Drawing.Size(this.PartSpace, this.vertSep.Height);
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

		#region Designer code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LinkTablePane));
			this.linkPanel = new System.Windows.Forms.Panel();
			this.lnkPart1 = new System.Windows.Forms.Panel();
			this.vertSep = new System.Windows.Forms.Panel();
			this.lnkPart2 = new System.Windows.Forms.Panel();
			this.linkPanel.SuspendLayout();
			this.SuspendLayout();
			//
			// linkPanel
			//
			this.linkPanel.BackColor = Color.White;
			this.linkPanel.Controls.Add(this.lnkPart1);
			this.linkPanel.Controls.Add(this.vertSep);
			this.linkPanel.Controls.Add(this.lnkPart2);
			this.linkPanel.Location = new System.Drawing.Point(24, 16);
			this.linkPanel.Name = "linkPanel";
			this.linkPanel.Size = new System.Drawing.Size(320, 280);
			this.linkPanel.TabIndex = 0;
			//
			// lnkPart1
			//
			this.lnkPart1.BackColor = Color.White;
			this.lnkPart1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lnkPart1.Location = new System.Drawing.Point(0, 0);
			this.lnkPart1.Name = "lnkPart1";
			this.lnkPart1.Size = new System.Drawing.Size(267, 280);
			this.lnkPart1.TabIndex = 0;
			//
			// vertSep
			//
			this.vertSep.BackColor = Color.White;
			this.vertSep.Dock = System.Windows.Forms.DockStyle.Right;
			this.vertSep.Location = new System.Drawing.Point(267, 0);
			this.vertSep.Name = "vertSep";
			this.vertSep.Size = new System.Drawing.Size(48, 280);
			this.vertSep.TabIndex = 1;
			//
			// lnkPart2
			//
			this.lnkPart2.BackColor = Color.White;
			this.lnkPart2.Dock = System.Windows.Forms.DockStyle.Right;
			this.lnkPart2.Location = new System.Drawing.Point(315, 0);
			this.lnkPart2.Name = "lnkPart2";
			this.lnkPart2.Size = new System.Drawing.Size(5, 280);
			this.lnkPart2.TabIndex = 2;
			//
			// LinkTablePane
			//
			this.BackColor = Color.White;
			this.Controls.Add(this.linkPanel);
			this.Name = "LinkTablePane";
			this.Size = new System.Drawing.Size(376, 304);
			this.linkPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region Public Methods - Overriden
		/// <summary>
		/// Arranges links in panels in <see cref="lnkPart1"/> and <see cref="lnkPart2"/>
		/// and arranges panels in <see cref="linkPanel"/>.
		/// </summary>
		/// <param name="links">all links to display and arrange</param>
		public void Initialize(Control[] links)
		{
			ctr = links;
			if (ctr != null)
				ThrowControls(ctr);
		}
		#endregion		

		#region Local catalog methods
		private void ThrowControls(Control[] links)
		{
			// because we need to arrange "Administration"
			// part in the reverse order
			Array.Reverse(links);
			ctr = links;

			// get the middle with the "white hole" between as rounded integer
			int maxHalfIndex = links.Length / 2;

			int bottom = 0;
			// enjoy dynamical panels and work with inner links
			for (int i = maxHalfIndex; i < links.Length; i++)
			{
				Panel lnkSpace = new Panel();
				lnkSpace.Size = new System.Drawing.Size(10, this.LinkSpace);
				lnkSpace.Dock = DockStyle.Top;
				links[i].Dock = DockStyle.Top;

				this.lnkPart1.Controls.Add(lnkSpace);
				this.lnkPart1.Controls.Add(links[i]);

				bottom += lnkSpace.Height;
				bottom += links[i].Height;
			}

			bottom -= this.LinkSpace;

			int maxTextWidth = 0;

			for (int i = 0; i < maxHalfIndex; i++)
			{
				Panel lnkSpace = new Panel();
				lnkSpace.Size = new System.Drawing.Size(10, this.LinkSpace);
				lnkSpace.Dock = DockStyle.Top;
				links[i].Dock = DockStyle.Top;

				this.lnkPart2.Controls.Add(lnkSpace);
				this.lnkPart2.Controls.Add(links[i]);

				int textWidth = ((ItemDescription)links[i]).GetMaxTextWidth();
				if (maxTextWidth < textWidth)
					maxTextWidth = textWidth;
			}

			MeasureLinkArea(maxTextWidth, bottom);
			CenterLinkArea();
		}

		/// <summary>
		/// Measures the area for links.
		/// </summary>
		/// <param name="maxTextWidth">maximum text width.</param>
		/// <param name="maxBottom">maximum bottom position.</param>
		private void MeasureLinkArea(int maxTextWidth, int maxBottom)
		{
			if (maxTextWidth > 0)
				lnkPart2.Size = new Size(maxTextWidth, lnkPart2.Size.Height);

			linkPanel.Size = new Size(Part1Width + vertSep.Width + lnkPart2.Width, maxBottom);
		}

		protected override void OnSizeChanged(System.EventArgs e)
		{
			base.OnSizeChanged(e);
			CenterLinkArea();
		}

		private void CenterLinkArea()
		{
			linkPanel.Location = new Point(Width / 2 - linkPanel.Width / 2, Height / 2 - linkPanel.Height / 2);
		}
		#endregion

		#region ILinkTablePane Members

		public ItemDescription CreateItemDescription()
		{
			ItemDescription itd = new ItemDescription();

			itd.ImageList = imageList;

			// I would prefer to set it as default in the <see cref="ItemDescription"/> too.
			itd.HeaderLinkColor = System.Drawing.Color.FromArgb(136, 152, 184);
			itd.HeaderVisitedLinkColor = System.Drawing.Color.FromArgb(136, 152, 184);
			itd.HeaderActiveLinkColor = System.Drawing.Color.FromArgb(136, 152, 184);
			itd.HeaderFont = new Font("Tahoma", 10.25f, FontStyle.Bold);
            itd.HeaderLinkBehavior = LinkBehavior.NeverUnderline;

			return itd;
		}

		public ImageList ImageList
		{
			get { return imageList; }
			set { imageList = value; }
		}
		#endregion
	}
}
