/*
 * A WinForms user control that shows a picture on the left, a bold header link along the top and a
 * description label filling the rest. Its public properties pass straight through to these child
 * controls so the designer can style them. The picture comes either from a direct Image or from an
 * ImageList plus index kept in range by UpdateImageByImageIndex. Clicks on the picture, the header
 * link, the description or the control's own surface all go through OnClick, which raises
 * ItemClicked.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZalmeLin.Framework.Components
{
	/// <summary>
	/// Summary description for ItemDescription.
	/// </summary>
	public class ItemDescription : System.Windows.Forms.UserControl
	{
		#region ctor
		/// <summary>
		/// Child controls created and laid out by InitializeComponent; the public properties below
		/// read and write their state directly.
		/// </summary>
		private System.Windows.Forms.PictureBox pbImage;
		private System.Windows.Forms.LinkLabel llHeader;
		private System.Windows.Forms.LinkLabel llDescription;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ItemDescription()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			
			// Changer le curseur par défaut pour une main pointant
			pbImage.Cursor = Cursors.Hand;
			// llDescription gets an empty LinkArea in InitializeComponent, so it reacts through
			// its plain Click event; the hand cursor marks it and the picture as clickable.
			llDescription.Cursor = Cursors.Hand;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only when called through Dispose(), not from the
			// finalizer path.
			if( disposing )
			{
				// InitializeComponent here never assigns components, so it stays null unless
				// something else creates it.
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion
		#region WinForms Designer
		/// <summary>
		/// Docking is laid out from the last added control backwards: pbImage takes the left strip
		/// first, llHeader then docks to the top of what remains, and llDescription fills the rest.
		/// </summary>
		private void InitializeComponent()
		{
			this.pbImage = new System.Windows.Forms.PictureBox();
			this.llHeader = new System.Windows.Forms.LinkLabel();
			this.llDescription = new System.Windows.Forms.LinkLabel();
			this.SuspendLayout();
			// 
			// pbImage
			// 
			this.pbImage.Dock = System.Windows.Forms.DockStyle.Left;
			this.pbImage.Location = new System.Drawing.Point(0, 0);
			this.pbImage.Name = "pbImage";
			this.pbImage.Size = new System.Drawing.Size(32, 40);
			this.pbImage.TabIndex = 0;
			this.pbImage.TabStop = false;
			this.pbImage.Click += new System.EventHandler(this.pbImage_Click);
			// 
			// llHeader
			// 
			this.llHeader.AutoSize = true;
			this.llHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.llHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.llHeader.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.llHeader.Location = new System.Drawing.Point(32, 0);
			this.llHeader.Name = "llHeader";
			this.llHeader.Size = new System.Drawing.Size(53, 19);
			this.llHeader.TabIndex = 1;
			this.llHeader.TabStop = true;
			this.llHeader.Text = "Header";
			this.llHeader.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLinkClicked);
			// 
			// llDescription
			// 
			this.llDescription.AutoSize = true;
			this.llDescription.Dock = System.Windows.Forms.DockStyle.Fill;
			this.llDescription.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
			this.llDescription.Location = new System.Drawing.Point(32, 19);
			this.llDescription.Name = "llDescription";
			this.llDescription.Size = new System.Drawing.Size(72, 18);
			this.llDescription.TabIndex = 2;
			this.llDescription.Text = "Description";
			this.llDescription.Click += new System.EventHandler(this.llDescription_Click);
			// 
			// ItemDescription
			// 
			this.Controls.Add(this.llDescription);
			this.Controls.Add(this.llHeader);
			this.Controls.Add(this.pbImage);
			this.Name = "ItemDescription";
			this.Size = new System.Drawing.Size(216, 40);
			this.Click += new System.EventHandler(this.ItemDescription_Click);
			this.ResumeLayout(false);

		}
		#endregion
		#region Header - Properties
		/// <summary>
		/// Text of Header
		/// </summary>
		[
		Category("Header Properties"),
		Description("Header Text")
		]
		public string HeaderText
		{
			get{return llHeader.Text;}
			set
			{
				llHeader.Text = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Each Header property is a pass-through to llHeader, so the value lives only on the child
		/// label and nothing is cached in this control.
		/// </summary>
		[
		Category("Header Properties"),
		Description("Determines the font of the hyperlink.")
		]
		public Font HeaderFont
		{
			get{return llHeader.Font;}
			set{llHeader.Font = value;}
		}

		[
		Category("Header Properties"),
		Description("Determines the fore color of the hyperlink.")
		]
		public Color HeaderForeColor
		{
			get{return llHeader.ForeColor;}
			set{llHeader.ForeColor = value;}
		}

		[
		Category("Header Properties"),
		Description("Determines the color of the hyperlink when the user is clicked on the link.")
		]
		public Color HeaderActiveLinkColor
		{
			get{return llHeader.ActiveLinkColor;}
			set{llHeader.ActiveLinkColor = value;}
		}

		[
		Category("Header Properties"),
		Description("Determines the color of the hyperlink when disabled.")
		]
		public Color HeaderDisabledLinkColor
		{
			get{return llHeader.DisabledLinkColor;}
			set{llHeader.DisabledLinkColor = value;}
		}

		[
		Category("Header Properties"),
		Description("Determines the color of the hyperlink in its default state.")
		]
		public Color HeaderLinkColor
		{
			get{return llHeader.LinkColor;}
			set{llHeader.LinkColor = value;}
		}

		[
		Category("Header Properties"),
		Description("Determines the color of the hyperlink when the LinkVisited property is set to true.")
		]
		public Color HeaderVisitedLinkColor
		{
			get{return llHeader.VisitedLinkColor;}
			set{llHeader.VisitedLinkColor = value;}
		}

		[
		Category("Header Properties"),
		DefaultValue(false),
		Description("Determines if the hyperlink should be rendered as visited.")
		]
		public bool HeaderLinkVisited
		{
			get{return llHeader.LinkVisited;}
			set{llHeader.LinkVisited = value;}
		}

		/// <summary>
		/// The editor is named by an assembly-qualified string, so System.Design is loaded only
		/// when a designer asks for it.
		/// </summary>
		[
		Category("Header Properties"),
		Localizable(true),
		Description("Portion of the text in the label to render as a hyperlink."),
		Editor("System.Windows.Forms.Design.LinkAreaEditor, System.Design, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a",typeof(System.Drawing.Design.UITypeEditor))
		]
		public LinkArea HeaderLinkArea
		{
			get{return llHeader.LinkArea;}
			set{llHeader.LinkArea = value;}
		}

		[
		Category("Header Properties"),
		DefaultValue(LinkBehavior.SystemDefault),
		Description("Determines the underline behavior of the hyperlink.")
		]
		public LinkBehavior HeaderLinkBehavior
		{
			get{return llHeader.LinkBehavior;}
			set{llHeader.LinkBehavior = value;}
		}
		#endregion
		#region Description Properties
		/// <summary>
		/// Text of Description
		/// </summary>
		[
		Category("Description Properties"),
		Description("Description Text")
		]
		public string DescriptionText
		{
			get{return llDescription.Text;}
			set
			{
				llDescription.Text = value;
				Invalidate();
			}
		}

		[
		Category("Description Properties"),
		Description("Determines the color of the hyperlink when the user is clicked on the link.")
		]
		public Color DescriptionActiveLinkColor
		{
			get{return llDescription.ActiveLinkColor;}
			set{llDescription.ActiveLinkColor = value;}
		}

		[
		Category("Description Properties"),
		Description("Determines the color of the hyperlink when disabled.")
		]
		public Color DescriptionDisabledLinkColor
		{
			get{return llDescription.DisabledLinkColor;}
			set{llDescription.DisabledLinkColor = value;}
		}

		[
		Category("Description Properties"),
		Description("Determines the color of the hyperlink in its default state.")
		]
		public Color DescriptionLinkColor
		{
			get{return llDescription.LinkColor;}
			set{llDescription.LinkColor = value;}
		}

		[
		Category("Description Properties"),
		Description("Determines the color of the hyperlink when the LinkVisited property is set to true.")
		]
		public Color DescriptionVisitedLinkColor
		{
			get{return llDescription.VisitedLinkColor;}
			set{llDescription.VisitedLinkColor = value;}
		}

		[
		Category("Description Properties"),
		DefaultValue(false),
		Description("Determines if the hyperlink should be rendered as visited.")
		]
		public bool DescriptionLinkVisited
		{
			get{return llDescription.LinkVisited;}
			set{llDescription.LinkVisited = value;}
		}

		/// <summary>
		/// InitializeComponent sets this to LinkArea(0, 0), so no part of the description renders
		/// as a link until a caller widens it.
		/// </summary>
		[
		Category("Description Properties"),
		Localizable(true) ,
		Description("Portion of the text in the label to render as a hyperlink."),
		Editor("System.Windows.Forms.Design.LinkAreaEditor, System.Design, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a",typeof(System.Drawing.Design.UITypeEditor))
		]
		public LinkArea DescriptionLinkArea
		{
			get{return llDescription.LinkArea;}
			set{llDescription.LinkArea = value;}
		}

		[
		Category("Description Properties"),
		DefaultValue(LinkBehavior.SystemDefault),
		Description("Determines the underline behavior of the hyperlink.")
		]
		public LinkBehavior DescriptionLinkBehavior
		{
			get{return llDescription.LinkBehavior;}
			set{llDescription.LinkBehavior = value;}
		}
		#endregion
		#region Image Properties
		/// <summary>
		/// Image of Link
		/// <remarks><b>Note :</b> If image is not null it have priority on ImageList.</remarks>
		/// </summary>
		[
		Category("Image Properties"),
		DefaultValue(null),
		Description("Image for Link")
		]
		public Image Image
		{
			get{return pbImage.Image;}
			set
			{
				// Assigning the same image again does nothing, not even a repaint.
				if (pbImage.Image != value)
				{
					if (value != null)
					{
						// The order matters: both setters end in UpdateImageByImageIndex, which
						// sets pbImage.Image to null, so the list must be cleared before the new
						// image is stored or it would be wiped. Assigning null clears the picture
						// but leaves the list untouched.
						ImageIndex = -1;
						ImageList = null;
					}
					pbImage.Image = value;

					Invalidate();
				};
			}
		}

		[
		Category("Image Properties"),
		Description("Image Size")
		]
		public Size ImageSize
		{
			get{return pbImage.Size;}
			set
			{
				// pbImage is docked left, so its height follows the control and mainly the width
				// sticks; that width also sets how far the labels start from the left.
				pbImage.Size = value;
				Invalidate();
			}
		}

		[
		Category("Image Properties"),
		DefaultValue(null),
		Description("Image List for Link")
		]
		public ImageList ImageList
		{
			// The image list is kept on llHeader's ImageList property rather than in a field of
			// this control.
			get{return llHeader.ImageList;}
			set
			{
				if (llHeader.ImageList != value)
				{
					llHeader.ImageList = value;
					Invalidate();
				}

				// Runs even when the list is unchanged, so reassigning it re-clamps the index and
				// refreshes the picture.
				UpdateImageByImageIndex();
			}
		}

		[
		Category("Image Properties"),
		Localizable(true),
		DefaultValue(-1),
		Description("Image Index"),
		TypeConverter(typeof(ImageIndexConverter)),
		Editor("System.Windows.Forms.Design.ImageIndexEditor, System.Design, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor))
		]
		public int ImageIndex
		{
			get{return imageIndex;}
			set
			{
				// Setting the current index again returns early and does not refresh the picture.
				if (imageIndex == value)
				{
					return;
				}

				imageIndex = value;
				UpdateImageByImageIndex();
			}
		}

		/// <summary>
		/// Backing field for ImageIndex, where -1 means no list image; UpdateImageByImageIndex may
		/// overwrite it to keep it in range.
		/// </summary>
		int imageIndex;
		void UpdateImageByImageIndex()
		{
			// No icons no run
			if (ImageList == null)
			{
				imageIndex = -1;
			}
			else if (imageIndex >= ImageList.Images.Count)
			{
				// Example: with 3 images and index 7 the index becomes 2. With an empty list Count
				// - 1 gives -1, so the picture is cleared.
				imageIndex = ImageList.Images.Count - 1;
			}

			pbImage.Image = imageIndex != -1 ? ImageList.Images[ImageIndex] : null;
			Invalidate();
		}
		#endregion
		#region Event handling

		/// <summary>
		/// Private delegate behind ItemClicked; the explicit add and remove accessors below store
		/// subscribers here.
		/// </summary>
		EventHandler mouseClick;
		#region form ItemClicked event
		[Category("Action")]
		[Description("Occurs when the link is clicked.")]
		public event EventHandler ItemClicked
		{
			add { mouseClick += value; }
			remove { mouseClick -= value; }
		}
		#endregion
		/// <summary>
		/// LinkClicked fires only for clicks on the header's link portion, so HeaderLinkArea
		/// controls which part of the header raises ItemClicked.
		/// </summary>
		private void OnLinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			OnClick();
		}
		private void pbImage_Click(object sender, System.EventArgs e)
		{
			OnClick();
		}
		private void llDescription_Click(object sender, System.EventArgs e)
		{
			OnClick();
		}
		/// <summary>
		/// Covers clicks on the control's surface not hidden by a child, such as space beside the
		/// labels.
		/// </summary>
		private void ItemDescription_Click(object sender, System.EventArgs e)
		{
			OnClick();
		}
		/// <summary>
		/// The null check skips the call when there are no subscribers. The sender is always this
		/// control, so handlers cannot tell which part was clicked.
		/// </summary>
		protected void OnClick()
		{
			if(mouseClick != null)
				mouseClick(this, new EventArgs());
		}
		/// <summary>
		/// Return the max width of the UserCtrl
		/// </summary>
		/// <returns></returns>
		public int GetMaxTextWidth()
		{
			// Example with the designer sizes: header 53, description 72, picture 32. Since 53 >
			// 72 is false it returns 72 + 32 = 104. A tie also takes the description branch, which
			// gives the same sum.
			if(llHeader.Width > llDescription.Width)
				return llHeader.Width + pbImage.Width;
			
			return llDescription.Width + pbImage.Width;
		}
		#endregion
	}
}
