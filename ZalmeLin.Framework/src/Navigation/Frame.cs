/*
 * A Windows Forms control that hosts one inner page at a time and sits inside an outer page, so
 * frames and pages nest into a tree. Assigning InnerPage moves the page's control into this frame,
 * takes it out of any frame that held it, and raises events before and after the swap. The upward
 * links go through OuterPage and its ParentFrame, and EnsureVisible, Path and Explorer follow them
 * to the top.
 */
using ZalmeLin.Framework.Binding;
using ZalmeLin.Framework.CommonUtils;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace ZalmeLin.Framework.Navigation
{
	public class Frame : AbstractBindableView, IFrame
	{

		private IPage innerPage = null;
		
		private IPage outerPage = null;
		[Category("Navigation")] 
		public event FrameEventHandler BeforeInnerPageChanged;

		[Category("Navigation")]
		public event FrameEventHandler AfterInnerPageChanged;

		[Category("Navigation")] 
		public event EventHandler VisibleEnsured;


		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		
		public Frame()
		{
			InitializeComponent();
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
			this.SuspendLayout();
			// 
			// Frame
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Name = "Frame";
			this.ResumeLayout(false);

		}
		#endregion


		[Category("Navigation")] 
		public virtual IPage InnerPage 
		{
			get { return innerPage; }
			set 
			{
				// Assigning the current page again does nothing and raises no events.
				if (innerPage == value) { return; }

				this.SuspendLayout();

				// The before event carries the page being replaced, and the after event carries
				// the new page.
				NotifyBeforeInnerPageChanged(innerPage);

				IPage oldPage = innerPage;

				innerPage = value;

				if (innerPage != null) 
				{
					// A page belongs to one frame at a time; clearing it from its previous frame
					// first removes its control there and raises that frame's events.
					if (innerPage.ParentFrame != null) 
					{
						innerPage.ParentFrame.InnerPage = null;
					}
					innerPage.ParentFrame = this;
					innerPage.Control.Dock = DockStyle.Fill;
					Controls.Add(innerPage.Control);
				}

				// The new page is added before the old one is removed; layout is suspended so that
				// both steps apply together.
				if (oldPage != null) 
				{
					Controls.Remove(oldPage.Control);
					oldPage.ParentFrame = null;
				}

				NotifyAfterInnerPageChanged(innerPage);

				this.ResumeLayout(true);
			}


		}

		[Category("Navigation"), Browsable(false)]
		public Control Control 
		{
			get { return this; }
		}


		[Category("Navigation")] 
		public virtual IPage OuterPage 
		{
			get { return outerPage; }
			set { outerPage = value; }
		}


		protected override void BindControls()
		{
		}


		[Category("Navigation")] 
		public virtual IExplorer Explorer 
		{
			// Null when this frame is not inside a page.
			get 
			{
				if (OuterPage == null) { return null; }
				return OuterPage.Explorer;
			}			
		}


		
		
		
		protected virtual void OnBeforeInnerPageChanged(FrameEventArgs e) 
		{
			if (BeforeInnerPageChanged != null) 
			{
				BeforeInnerPageChanged(this, e);
			}
		}


		protected virtual void NotifyBeforeInnerPageChanged(IPage page) 
		{
			OnBeforeInnerPageChanged(new FrameEventArgs(page));
		}

		
		protected virtual void OnAfterInnerPageChanged(FrameEventArgs e) 
		{
			if (AfterInnerPageChanged != null) 
			{
				AfterInnerPageChanged(this, e);
			}
		}
		protected virtual void NotifyAfterInnerPageChanged(IPage page) 
		{
			OnAfterInnerPageChanged(new FrameEventArgs(page));
		}



		/// <summary>
		/// Makes this frame visible and raises VisibleEnsured, then does the same for each
		/// enclosing frame up to the outermost one.
		/// </summary>
		public virtual void EnsureVisible(IPage sender)
		{
			Visible = true;
			NotifyVisibleEnsured();
			
			if (OuterFrame != null) 
			{
				OuterFrame.EnsureVisible(sender);
			}
		}


		protected IFrame OuterFrame
		{
			get 
			{
				if (OuterPage == null) 
				{ 
					return null;
				}
				return OuterPage.ParentFrame;
			}
		}


		public virtual string Path 
		{
			get 
			{
				// Each frame's path is its outer frame's path combined with its own Name; a frame
				// with no outer frame starts from the separator.
				string outerPath = OuterFrame != null ? OuterFrame.Path : SlashSeparatedPathUtils.Separator;
				return SlashSeparatedPathUtils.Combine(outerPath, Name); 
			}
		}

	
		protected virtual void OnVisibleEnsured(EventArgs e)
		{
			if (VisibleEnsured != null) 
			{
				VisibleEnsured(this, e);
			}
		}
		protected virtual void NotifyVisibleEnsured()
		{
			OnVisibleEnsured(EventArgs.Empty);
		}


		public virtual bool CanLeave()
		{
			// An empty frame never blocks leaving or entering; otherwise the inner page decides.
			return (innerPage == null) || innerPage.CanLeave();
		}


		public virtual bool CanEnter()
		{
			return (innerPage == null) || innerPage.CanEnter();
		}


		#region IFrame private members
		/// <summary>
		/// Explicit interface member that reads and writes the control's Name.
		/// </summary>
		string IFrame.Name
		{
			get { return this.Name; }
			set { this.Name = value; }
		}
		#endregion


	}
}
