/*
 * A page that sits inside a frame and can itself hold frames. Setting ParentFrame raises
 * PageLoaded or PageUnloaded, and Explorer and EnsureVisible go through that frame. Each control
 * added to or removed from the page is handed to a PageControlsTraverser with an add or remove
 * visitor. The visitor hooks or unhooks the page's two handlers on the controls it visits and
 * registers or unregisters frames in InnerFrames, setting their OuterPage. On load the page is
 * resized by the screen DPI relative to 96.
 */
using System;
using System.Drawing;
using System.Runtime;
using System.ComponentModel;
using System.Windows.Forms;
using Janus.Windows.UI;
using Janus.Windows.GridEX;
using ZalmeLin.Framework.Binding;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.Framework.Navigation
{
	/// <summary>
	/// Summary description for Page.
	/// </summary>
	public class Page: AbstractBindableView, IPage
	{
		#region Events
		public event EventHandler PageLoaded;
		public event EventHandler PageUnloaded;
		#endregion

		#region Properties

		string IPage.Name
		{
			get{return this.Name;}
			set{this.Name = value;}
		}


		/// <summary>
		/// Frame on this page
		/// </summary>
		[Browsable(false)] 
		public IFrame ParentFrame
		{
			get{return this.parentFrame;}
			set
			{
				// Only a real change raises an event. Null raises PageUnloaded and any other frame
				// raises PageLoaded, so moving straight from one frame to another raises
				// PageLoaded with no unload.
				if( this.parentFrame != value)
				{
					this.parentFrame = value;
					if( this.parentFrame == null)
						this.NotifyPageUnloaded();
					else
						this.NotifyPageLoaded();
				}
			}
		}

		/// <summary>
		/// Inner Frames
		/// </summary>
		public IFrameCollection InnerFrames
		{
			get{return this.innerFrames;}
		}

		public System.Windows.Forms.Control Control
		{
			get{return this;}
		}

		public IExplorer Explorer
		{
			get
			{
				// A page not yet in a frame has no explorer, so callers get null.
				if(this.ParentFrame == null)
					return null;

				return this.ParentFrame.Explorer;
			}
		}
		#endregion

		#region Virtual
		protected virtual void OnPageLoaded(EventArgs e)
		{
			if (this.PageLoaded != null)
				this.PageLoaded(this, e);
		}

		/// <summary>
		/// Notify Page Loaded
		/// </summary>
		protected void NotifyPageLoaded()
		{
			this.OnPageLoaded(EventArgs.Empty);
		}

		

		protected virtual void OnPageUnloaded(EventArgs e)
		{
			if (this.PageUnloaded != null)
				this.PageUnloaded(this, e);
		}

		/// <summary>
		/// Notify Page Unloaded
		/// </summary>
		protected void NotifyPageUnloaded()
		{
			this.OnPageUnloaded(EventArgs.Empty);
		}
		#endregion

		#region Virtual public
		/// <summary>
		/// Return True if we can leave this page.
		/// </summary>
		public virtual bool CanLeave()
		{
			// Both checks return true unless a subclass overrides them.
			return true;
		}

		/// <summary>
		/// Return True if we can enter from another page to this page.
		/// </summary>
		public virtual bool CanEnter()
		{
			return true;
		}

		#endregion

		
		#region Initialization

	    private System.ComponentModel.Container components = null;

		private IFrame parentFrame = null;
		/// <summary>
		/// Frames found in this page's control tree, kept in step by the add and remove visitors.
		/// </summary>
		FrameCollection innerFrames = new FrameCollection();


		public Page()
		{
			addControlVisitor = new AddVisitor(this);
			removeControlVisitor = new RemoveVisitor(this);
		
			// The handlers are wired before InitializeComponent, so controls added by the designer
			// code are already traversed.
			this.controlAddedHandler = new ControlEventHandler(ProcessControlAdded);
			this.ControlAdded += controlAddedHandler;
		
			this.controlRemovedHandler = new ControlEventHandler(ProcessControlRemoved);
			this.ControlRemoved += controlRemovedHandler;

		    // This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing)
			{
				if(components != null)
					components.Dispose();

				// Clearing ParentFrame raises PageUnloaded before the bindings are broken.
				if(this.ParentFrame != null)
					this.ParentFrame = null;

				this.Break();
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.BackColor = System.Drawing.Color.White;
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.Name = "Page";
			this.Load += new System.EventHandler(this.Page_Load);
		}

		private void ProcessControlAdded(object sender, ControlEventArgs e)
		{
			traverser.Traverse(e.Control, addControlVisitor);
		}

		private void ProcessControlRemoved(object sender, ControlEventArgs e)
		{
			traverser.Traverse(e.Control, removeControlVisitor);
		}
      
		private PageControlsTraverser traverser = new PageControlsTraverser();
        ControlEventHandler controlAddedHandler;
        ControlEventHandler controlRemovedHandler;

		IPageControlsVisitor addControlVisitor;
		IPageControlsVisitor removeControlVisitor;


		class AddVisitor: IPageControlsVisitor
		{
			Page page;
			public AddVisitor(Page page)
			{
				this.page = page;
			}

			public void VisitControl(Control control)
			{
				// Hooking the page's own handlers on each visited control means controls added to
				// it later are traversed too, so frames nested at any depth get registered.
				control.ControlAdded += page.controlAddedHandler;
				control.ControlRemoved += page.controlRemovedHandler;
			}

			public void VisitFrame(IFrame frame)
			{
				// OuterPage is set before the frame joins InnerFrames; RemoveVisitor undoes the
				// two steps in reverse order.
				frame.OuterPage = page;
				page.innerFrames.Add(frame);
			}
		}

		class RemoveVisitor: IPageControlsVisitor
		{
			Page page;
			public RemoveVisitor(Page page)
			{
				this.page = page;
			}

			public void VisitControl(Control control)
			{
				control.ControlAdded -= page.controlAddedHandler;
				control.ControlRemoved -= page.controlRemovedHandler;
			}

			public void VisitFrame(IFrame frame)
			{
				page.innerFrames.Remove(frame);
				frame.OuterPage = null;
			}
		}

		#endregion

			/////// GetScale()
		////// The PC with small font size with 96 DPI the same controls 
		/////  will have different size a button looks huge, comparisons: on PC

		public static	readonly float StadardDpi=96;
		private SizeF GetScale()
		{
		return GetScale(this);
		}

		public static SizeF GetScale(Control control)
		{
			using( Graphics g= control.CreateGraphics())
			{
				// DpiX*100/StadardDpi/100 equals DpiX/96; at 120 DPI this gives 1.25, and at 96
				// DPI exactly 1.
				return new SizeF(g.DpiX*100/StadardDpi/100, g.DpiY*100/StadardDpi/100);
			}
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			SizeF sc=this.GetScale();
			// When the horizontal factor is not 1, the page is resized by both factors, truncated
			// to whole pixels. At 120 DPI a 401 x 300 page becomes 501 x 375, and the listed edit
			// controls are then nudged.
			if( sc.Width != 1 && sc.Width != 1)
			{
				Size s=new Size((int)(this.Size.Width*sc.Width), (int)(this.Size.Height*sc.Height));
				this.Size=s;
				SearchJanusEditControl(this.Controls);
			}
		}

		
		private void FixJanusControlsBug(Control ctr)
		{
			// Shrinking by one pixel and growing back leaves the size unchanged but puts the
			// control through two resizes.
			ctr.Size=new Size(ctr.Width, ctr.Height -1);
			ctr.Size=new Size(ctr.Width, ctr.Height +1);
		}

		private void SearchJanusEditControl(System.Windows.Forms.Control.ControlCollection ctrs)
		{
			foreach (Control ctr in ctrs)
			{
				// Children are searched before the control itself, so the whole tree is covered
				// depth first.
				if( ctr.Controls.Count > 0 ) SearchJanusEditControl(ctr.Controls);
				if (ctr is Janus.Windows.GridEX.EditControls.IntegerUpDown || ctr is Janus.Windows.GridEX.EditControls.MaskedEditBox
				    || ctr is Janus.Windows.GridEX.EditControls.NumericEditBox || ctr is Janus.Windows.GridEX.EditControls.EditBox)
				{  
					FixJanusControlsBug(ctr);
				}
			
			}
		}
		#region Ensure visible 

		// To ensure that Navigation pane sets Explorer pane that corresponds to this page XTask task
		public void EnsureVisible()
		{
			// Needs ParentFrame to be set; on a page outside any frame this throws
			// NullReferenceException.
			this.ParentFrame.EnsureVisible(this);
		}

		#endregion
	}
}
