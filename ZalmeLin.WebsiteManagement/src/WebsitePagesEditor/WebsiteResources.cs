/*
 * Component wrapping a designer-built list of 16x16, 32-bit icons loaded from the assembly's
 * resources, shared through a single static instance. Other image lists can be filled from it, and
 * page pattern names map to indexes within it.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;

namespace ZalmeLin.WebsiteManagement.WebsitePagesEditor {
	public class WebsiteResources : System.ComponentModel.Component {
		private ImageList ilWebsiteMap;
		private System.ComponentModel.IContainer components;

		public WebsiteResources(System.ComponentModel.IContainer container) {
			container.Add((System.ComponentModel.IComponent)this);

			InitializeComponent();
		}

		public WebsiteResources() {

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			ResourceManager resources = new ResourceManager(typeof(WebsiteResources));
			this.ilWebsiteMap = new System.Windows.Forms.ImageList(this.components);
			// 
			// ilWebsiteMap
			// 
			this.ilWebsiteMap.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.ilWebsiteMap.ImageSize = new System.Drawing.Size(16, 16);
			this.ilWebsiteMap.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilWebsiteMap.ImageStream")));
			this.ilWebsiteMap.TransparentColor = System.Drawing.Color.White;
		}
		
		#endregion
		/// <summary>
		/// Created once, when the type is first initialized.
		/// </summary>
		private static WebsiteResources singletonInstance = new WebsiteResources();

		public static WebsiteResources Instance {
			get { return singletonInstance; }
		}

		/// <summary>
		/// Clears the target first, so repeated calls do not duplicate images, and copies the
		/// images in order so that indexes from GetWebpageImageIndex stay valid in the target list.
		/// </summary>
		public void InitializeWebsiteMapImages(ImageList imageList) {
			imageList.Images.Clear();
			foreach(Image image in ilWebsiteMap.Images) {
				imageList.Images.Add(image);
			}
		}

		public ImageList WebsiteMapIcons { 
			get { return ilWebsiteMap; }
		}

		/// <summary>
		/// Any pattern name not listed, including null, yields 0; for example "page-news" yields 4.
		/// Index 1 is never returned by this method.
		/// </summary>
		public int GetWebpageImageIndex(Webpage page) {
            switch(page.PatternName) {
                case "page-root": return 2;
                case "page-about": return 3;
                case "page-news": return 4;
                case "page-contact-us": return 5;
                case "page-online-shop": return 6;
                case "page-category": return 7;
                case "page-product-details": return 8;
                case "page-search-results": return 9;
                case "page-shopping-cart": return 10;
                case "page-customer-details": return 11;
                case "page-delivery-address": return 12;
                case "page-payment-method": return 13;
                case "page-order-confirmation": return 14;
                case "page-terms-and-conditions": return 15;
            }
            return 0;
		}

	}
}
