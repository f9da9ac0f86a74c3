using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.Framework.Components
{
	[DefaultEvent("LinkClicked")]
	public class LinkLabelEx : System.Windows.Forms.UserControl
	{
		#region Image/text alignment enums
		/// <summary>
		/// Specifies a image position in LinkLabelEx coordinates.
		/// </summary>
		public enum ImageAlignment
		{
			/// <summary>
			/// Places image to the left corner.
			/// </summary>
			Left = 0,
			/// <summary>
			/// Places image between the left corner and the link label.
			/// </summary>
			CenterLeft,
			/// <summary>
			/// Places image between the link label and the right corner.
			/// </summary>
			CenterRight,
			/// <summary>
			/// Places image to the right corner.
			/// </summary>
			Right,
			/// <summary>
			/// Same as Left: the image is centred vertically at the left.
			/// </summary>
			MiddleLeft = Left,
			/// <summary>
			/// Same as Left: the image stands just before the text.
			/// </summary>
			TextLeft = Left,
			/// <summary>
			/// There is no layout above or below the text: the image is placed as with Left.
			/// </summary>
			Top = Left,
			AboveTextStart = Left,
			South = Left
		}

		/// <summary>
		/// Specifies a link label position in LinkLabelEx coordinates.
		/// </summary>
		public enum TextAlignment
		{
			/// <summary>
			/// Places link to the left corner or image if exists.
			/// </summary>
			Left = 0,
			/// <summary>
			/// Centers link label horizontaly in parent's control.
			/// </summary>
			Center,
			/// <summary>
			/// Places link to the right corner or image if exists.
			/// </summary>
			Right,
			/// <summary>
			/// Same as Center.
			/// </summary>
			MiddleCenter = Center,
			/// <summary>
			/// Same as Left.
			/// </summary>
			MiddleLeft = Left,
			NorthWest = Left,
			BeforeImage = Left,
			AboveTextStart = Left
		}
		#endregion
		private LinkLabelLinkClickedEventHandler linkClicked;

		#region Private field
		private int imageIndex;
		private System.Windows.Forms.PictureBox pbImage;
		private FocusableLinkLable llMain;
		#endregion

		#region Public event
		/// <summary>
		/// Occurs when the link is clicked.
		/// </summary>
		[Category("Action"), Description("Occurs when the link is clicked.")]
		public event LinkLabelLinkClickedEventHandler LinkClicked 
		{
			add { linkClicked += value; }
			remove { linkClicked -= value; }
		}
		#endregion

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.pbImage = new System.Windows.Forms.PictureBox();
			this.llMain = new FocusableLinkLable();
			this.SuspendLayout();
			// 
			// pbImage
			// 
			this.pbImage.BackColor = System.Drawing.Color.Transparent;
			this.pbImage.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pbImage.Location = new System.Drawing.Point(4, 4);
			this.pbImage.Name = "pbImage";
			this.pbImage.Size = new System.Drawing.Size(16, 16);
			this.pbImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pbImage.TabIndex = 1;
			this.pbImage.TabStop = false;
			this.pbImage.Click += new System.EventHandler(this.pbImage_Click);
			this.pbImage.SizeChanged += new System.EventHandler(this.pbImage_SizeChanged);
			// 
			// llMain
			// 
			this.llMain.AutoSize = true;
			this.llMain.BackColor = System.Drawing.Color.Transparent;
			this.llMain.LinkArea = new System.Windows.Forms.LinkArea(0, 9);
			this.llMain.Location = new System.Drawing.Point(33, 4);
			this.llMain.Name = "llMain";
			this.llMain.Size = new System.Drawing.Size(62, 18);
			this.llMain.TabIndex = 2;
			this.llMain.TabStop = true;
			this.llMain.Text = "LinkLabel";
			this.llMain.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.llMain.TextChanged += new System.EventHandler(this.llMain_TextChanged);
			this.llMain.AutoSizeChanged += new System.EventHandler(this.llMain_AutoSizeChanged);
			// 
			// LinkLabelEx
			// 
			this.Controls.Add(this.llMain);
			this.Controls.Add(this.pbImage);
			this.Name = "LinkLabelEx";
			this.Size = new System.Drawing.Size(100, 23);
			this.Resize += new System.EventHandler(this.LinkLabelEx_Resize);
			this.SizeChanged += new System.EventHandler(this.LinkLabelEx_SizeChanged);
			this.ResumeLayout(false);

		}
		#endregion

		#region Shadow Properties
		private ImageAlignment imageAlign = ImageAlignment.Left;

		private TextAlignment textAlign = TextAlignment.Left;

		private bool autoSize = false;

		private int imageTextSpacing = 3;
		#endregion

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region Graphics
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		public LinkLabelEx()
		{
			InitializeComponent();

			// To support a transparent background.
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			AdjustInternalControlsPosition();

			llMain.LinkClicked += new LinkLabelLinkClickedEventHandler(OnLinkClicked);
		}

		#region Public Properties and Overriden
		/// <summary>
		/// Specifies the text of the link label.
		/// </summary>
		[Category("Link Label Properties"), Description("Link Text")]
		public string LinkText 
		{
			get 
			{ 
				return llMain.Text;
			}

			set
			{
				llMain.Text = value;
				llMain.LinkArea = new LinkArea(0, value.Length);
				this.Invalidate();
			}
		}

		/// <summary>
		/// Specifies the alignment of the link label.
		/// </summary>
		[Category("Link Label Properties"), Description("Link Text")]
		public TextAlignment TextAlign 
		{
			get 
			{ 
				return textAlign;
			}

			set
			{
				textAlign = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the image.
		/// </summary>
		[Category("Image Properties"), DefaultValue(null), Description("Image for Link")]
		public Image Image 
		{
			get 
			{ 
				return pbImage.Image;
			}

			set
			{
				if (pbImage.Image != value)
				{
					if (value != null)
					{
						ImageIndex = -1;
						ImageList = null;
					}
					pbImage.Image = value;
					this.Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets the image size.
		/// </summary>
		[Category("Image Properties"), Description("Image Size")]
		public Size ImageSize 
		{
			get 
			{ 
				return pbImage.Size;
			}

			set
			{
				pbImage.Size = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// IMageList for Link.
		/// </summary>
		[Category("Image Properties"), DefaultValue(null), Description("Image List for Link")]
		public System.Windows.Forms.ImageList ImageList
		{
			get
			{
				return llMain.ImageList;
			}

			set
			{
				if (llMain.ImageList != value)
				{
					llMain.ImageList = value;	
					this.Invalidate();
				}
			}
		}

		/// <summary>
		/// ImageIndex property.
		/// </summary>
		[
			Editor("System.Windows.Forms.Design.ImageIndexEditor, System.Design, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor)),
			Category("Image Properties"),
			Description("Image Index"),
			Localizable(true),
			DefaultValue(-1),
			TypeConverter(typeof(System.Windows.Forms.ImageIndexConverter))
		]
		public int ImageIndex
		{
			get
			{
				if (ImageList == null)
				{
					imageIndex = -1;
				}
				else if (imageIndex >= ImageList.Images.Count)
				{
					imageIndex = ImageList.Images.Count - 1;
				}
				return imageIndex;
			}
			set
			{
				if (value < -1)
				{
					imageIndex = -1;
					throw new ArgumentException("Invalid ImageIndex value.");
				}
				if (ImageIndex != value)
				{
					imageIndex = value;
					pbImage.Image = (imageIndex != -1 && ImageList != null) ? ImageList.Images[ImageIndex] : null;
					this.Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets the image position.
		/// </summary>
		[Category("Image Properties"), Description("Image Position")]
		public ImageAlignment ImageAlign
		{
			get
			{
				return imageAlign;	
			}
			set 
			{
				ImageAlignment temp = imageAlign;
				imageAlign = value;
								
				if ((imageAlign == ImageAlignment.CenterLeft) ||
					(imageAlign == ImageAlignment.CenterRight))
				{
					if (TextAlign != TextAlignment.Center)
					{
						if (!IsImageEmpty())
						{
							TextAlign = TextAlignment.Center;
						}
						else
						{
							imageAlign = temp;
						}
					}
				}

				this.Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets ImageTextSpacing value.
		/// </summary>
		[DescriptionAttribute("Spacing betwen link and text"), Category("Link Label Properties")]
		public int ImageTextSpacing
		{
			set
			{
				imageTextSpacing = value;
			}
			get
			{
				return imageTextSpacing;
			}
		}

		/// <summary>
		/// Gets or sets a value that enables/disables AutoSize mode.
		/// </summary>
		[
			Category("Link Properties"),
			Description("Link Auto Size"),
			Localizable(true),
			DefaultValue(false),
			RefreshProperties(RefreshProperties.All)
		]
		public bool AutoSize
		{
			set
			{
				autoSize = value;
				// If autoSize value is true - treat the SetAutoSize method.
				this.SetStyle(ControlStyles.FixedHeight, value);
				if (autoSize) 
					this.SetAutoSize();
				this.Invalidate();
			}
			get
			{
				return autoSize;
			}
		}

		/// <summary>
		/// Determines the color of the hyperlink when the user is clicked on the link.
		/// </summary>
		[Category("Appearance"), Description("Determines the color of the hyperlink when the user is clicked on the link.")]
		public Color ActiveLinkColor 
		{
			get 
			{ 
				return llMain.ActiveLinkColor;
			}

			set
			{
				llMain.ActiveLinkColor = value;
			}
		}

		/// <summary>
		/// Determines the color of the hyperlink when disabled.
		/// </summary>
		[Category("Appearance"), Description("Determines the color of the hyperlink when disabled.")]
		public Color DisabledLinkColor 
		{
			get 
			{ 
				return llMain.DisabledLinkColor;
			}

			set
			{
				llMain.DisabledLinkColor = value;
			}
		}

		/// <summary>
		/// Determines the color of the hyperlink in its default state.
		/// </summary>
		[Category("Appearance"), Description("Determines the color of the hyperlink in its default state.")]
		public Color LinkColor 
		{
			get 
			{ 
				return llMain.LinkColor;
			}

			set
			{
				llMain.LinkColor = value;
			}
		}

		/// <summary>
		/// Determines the color of the hyperlink when the LinkVisited property is set to true.
		/// </summary>
		[Category("Appearance"), Description("Determines the color of the hyperlink when the LinkVisited property is set to true.")]
		public Color VisitedLinkColor 
		{
			get 
			{ 
				return llMain.VisitedLinkColor;
			}

			set
			{
				llMain.VisitedLinkColor = value;
			}
		}

		/// <summary>
		/// Determines if the hyperlink should be rendered as visited.
		/// </summary>
		[Category("Appearance"), DefaultValue(false), Description("Determines if the hyperlink should be rendered as visited.")]
		public bool LinkVisited 
		{
			get 
			{ 
				return llMain.LinkVisited;
			}

			set
			{
				llMain.LinkVisited = value;
			}
		}

		/// <summary>
		/// Determines the portion of the text that is treated as a hyperlink.
		/// </summary>
		[
			Category("Behavior"),
			Description("Portion of the text in the label to render as a hyperlink."),
			Editor("System.Windows.Forms.Design.LinkAreaEditor, System.Design, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor)),
			Localizable(true)
		]
		public LinkArea LinkArea 
		{
			get 
			{ 
				return llMain.LinkArea;
			}

			set
			{
				llMain.LinkArea = value;
			}
		}

		/// <summary>
		/// Determines the underline behavior of the hyperlink.
		/// </summary>
		[Category("Behavior"), DefaultValue(LinkBehavior.SystemDefault), Description("Determines the underline behavior of the hyperlink.")]
		public LinkBehavior LinkBehavior 
		{
			get 
			{ 
				return llMain.LinkBehavior;
			}

			set
			{
				llMain.LinkBehavior = value;
			}
		}

		/// <summary>
		/// Marks if a control is focusable using keyboard (Get)
		/// or not and sets it (Set)
		/// </summary>
		[DefaultValue(true)]
		public bool Focusable
		{
			get
			{
				return this.GetStyle(ControlStyles.Selectable);
			}
			set
			{
				llMain.Focusable = value;
				this.SetStyle(ControlStyles.Selectable, value);
			}
		}

		/// <summary>
		/// Returns last active (i.e. with focus) control before focus went to this control.
		/// </summary>
		public Control LastActiveControl
		{
			get
			{
				return llMain.LastActiveControl;
			}
		}
		#endregion

		#region Property Visibility Block
		private bool IsImageFirst
		{
			get
			{
				return GetFirstControl() is PictureBox;
			}
		}
		#endregion

		#region Supported methods
		private void AdjustTextPosition(TextAlignment align)
		{
			int shift = 0;
			switch (align)
			{
				case TextAlignment.Left:
				{
					if (IsImageFirst)
					{
						shift = pbImage.Left + ImageTextSpacing + pbImage.ClientSize.Width;
					}
					llMain.Left = shift;
					break;
				}
				case TextAlignment.Right:
				{
					if (IsImageFirst || IsImageEmpty())
					{
						shift = this.ClientSize.Width - llMain.ClientSize.Width;
					}
					else
					{
						shift = this.ClientSize.Width - llMain.ClientSize.Width  - pbImage.ClientSize.Width;
					}
					llMain.Left = shift;
					break;
				}
				case TextAlignment.Center:
				default:
				{
					if (IsImageFirst)
					{
						if (ImageAlign == ImageAlignment.CenterLeft)
						{
							shift = (this.ClientSize.Width - this.CalculateExactInternalSize().Width) / 2 + pbImage.ClientSize.Width;
						}
						else
						{
							shift = (this.ClientSize.Width - llMain.ClientSize.Width) / 2;
						}
					}
					else
					{
						if (!IsImageEmpty() && ImageAlign == ImageAlignment.CenterRight)
						{
							shift = (this.ClientSize.Width - this.CalculateExactInternalSize().Width) / 2;
						}
						else
						{
							shift = (this.ClientSize.Width - llMain.ClientSize.Width) / 2;
						}
					}
					llMain.Left = shift;
					break;
				}
			}
		}
		
		private void AdjustInternalControlsPosition()
		{

			pbImage.Top = (this.ClientSize.Height - pbImage.ClientSize.Height)/2;
			llMain.Top = (this.ClientSize.Height - llMain.ClientSize.Height)/2;

			if (IsImageFirst)
			{
				AdjustImagePosition(ImageAlign);
				AdjustTextPosition(TextAlign);
				
			}
			else
			{
				AdjustTextPosition(TextAlign);
				AdjustImagePosition(ImageAlign);
			}
		}

		private Size CalculateExactInternalSize()
		{
			int height = 0;
			int width = 0;

			if(!IsImageEmpty())
			{
				height = pbImage.ClientSize.Height;
				width = pbImage.ClientSize.Width;
			}
			height = (height < llMain.ClientSize.Height)? llMain.ClientSize.Height:height;
			width += llMain.ClientSize.Width;

			return new Size(width + ImageTextSpacing, height); // spacing between image and text
		}

		private void SetAutoSize()
		{
			SetSize(CalculateExactInternalSize());
		}

		private void SetSize(Size size)
		{
			// A docked side keeps the size the parent's layout gives it; setting it back starts the layout again.
			if (Dock == DockStyle.Left || Dock == DockStyle.Right)
				size.Height = this.Height;
			else if (Dock == DockStyle.Top || Dock == DockStyle.Bottom)
				size.Width = this.Width;
			this.Size = size;
		}

		private void LinkLabelEx_SizeChanged(object sender, System.EventArgs e)
		{
			this.Invalidate();
		}

		private void pbImage_SizeChanged(object sender, System.EventArgs e)
		{
			this.Invalidate();
		}

		private void llMain_AutoSizeChanged(object sender, System.EventArgs e)
		{
			SetAutoSize();
		}

		private void LinkLabelEx_Resize(object sender, System.EventArgs e)
		{
			if (AutoSize)
			{
				SetAutoSize();
			}
		}

		private void llMain_TextChanged(object sender, System.EventArgs e)
		{
			if (AutoSize)
			{
				AutoSize = false;
				AutoSize = true;
			}

			this.Invalidate();
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			if (AutoSize)
				SetAutoSize();
			AdjustInternalControlsPosition();
			base.OnLayout (levent);
		}

		private void OnLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (linkClicked != null)
				linkClicked(this, e);
		}

		private void OnLinkClicked()
		{
			if (linkClicked != null && llMain.Links.Count > 0)
				linkClicked(this, new LinkLabelLinkClickedEventArgs(llMain.Links[0]));
		}

		private void pbImage_Click(object sender, System.EventArgs e)
		{
			OnLinkClicked();
		}

		private Control GetFirstControl()
		{
			return ((IsImageEmpty() || ((ImageAlign != ImageAlignment.Left) && (ImageAlign != ImageAlignment.CenterLeft))) 
																	   ? (Control)llMain : (Control)pbImage);
		}

		private bool IsImageEmpty()
		{
			return ((this.Image == null) && (this.ImageList == null) && (this.ImageIndex == -1));
		}

		private void AdjustImagePosition(ImageAlignment align)
		{
			if (!IsImageEmpty())
			{				
				switch (align)
				{
					case ImageAlignment.Right:
					{
						pbImage.Left =  this.ClientSize.Width - pbImage.ClientSize.Width;
						break;
					}
					case ImageAlignment.CenterLeft:
					{
						pbImage.Left =  (this.ClientSize.Width - this.CalculateExactInternalSize().Width) / 2;
						break;
					}
					case ImageAlignment.CenterRight:
					{
						pbImage.Left =  llMain.Left + llMain.ClientSize.Width;
						break;
					}
					case ImageAlignment.Left:
					default:
					{
						pbImage.Left =  0;
						break;
					}
				}
			}
		}

		protected override void OnInvalidated(InvalidateEventArgs e)
		{
			AdjustInternalControlsPosition();
			if (AutoSize)
			{
				SetAutoSize();
			}
			base.OnInvalidated (e);
		}
		#endregion

		/// <summary>
		/// Inherits <see cref="System.Windows.Forms.LinkLabel"/> class and adds a focusable property.
		/// Overrides OnMouseMove for setting last active control
		/// for precise focus setting when hide the application.
		/// </summary>
		private class FocusableLinkLable: LinkLabel
		{
			/// <summary>
			/// Marks if a control is focusable using keyboard (Get)
			/// or not and sets it (Set)
			/// </summary>
			[DefaultValue(true)]
			public bool Focusable
			{
				get
				{
					return this.GetStyle(ControlStyles.Selectable);
				}
				set
				{
					this.SetStyle(ControlStyles.Selectable, value);
				}
			}

			private Control lastActiveControl = null;
			protected override void OnMouseMove(MouseEventArgs e)
			{
				Control c = Win32Api.GetFrameworkControl(Win32Api.GetFocus());
				if (c != null && c.FindForm() == this.FindForm() && c != this)
					lastActiveControl = c;
				base.OnMouseMove (e);
			}

			public Control LastActiveControl
			{
				get
				{
					return lastActiveControl;
				}
			}

		}
	}
}
