/*
 * Base user control for frames that fill a host control and can later be detached from it.
 * AddToParent stores the host in m_Parent, docks the frame to fill it, sets a tab index one past
 * the host's and brings the frame to the front. RemoveFromParent calls SaveLayout before it
 * detaches. On Load outside the designer, FrameLoad runs before RestoreLayout. The load and layout
 * hooks are empty virtuals for subclasses, and AllControls flattens every control on the
 * containing form.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZalmeLin.ProductManagement
{
	public class BaseFrame : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Host set by AddToParent and cleared by RemoveFromParent; null means the frame is not
		/// attached, and then RemoveFromParent and SetTabIndex do nothing.
		/// </summary>
		protected System.Windows.Forms.Control m_Parent;
		private System.ComponentModel.Container components = null;

		public BaseFrame()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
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
			// 
			// BaseFrame
			// 
			this.Name = "BaseFrame";
			this.Load += new System.EventHandler(this.BaseFrame_Load);

		}
		#endregion

		public IList AllControls
		{
			get { return GetAllControls(); }
		}

		/// <summary>
		/// Returns an empty list when the frame is not yet on a form, because FindForm then yields
		/// null.
		/// </summary>
		protected virtual IList GetAllControls()
		{
			ArrayList list = new ArrayList();
			Form form = this.FindForm();
			if (form != null)
			{
				this.ListAllControls(form, list);
			}
			return list;
		}

		/// <summary>
		/// Walks depth-first and adds each control before its own children, so a panel comes before
		/// the buttons inside it.
		/// </summary>
		public virtual void ListAllControls(Control parent, IList list)
		{
			foreach(Control ctrl in parent.Controls)
			{
				list.Add(ctrl);
				this.ListAllControls(ctrl, list);
			}
		}

		protected virtual void FrameLoad()
		{
			
		}
		protected virtual void DoOnVisibleChanged()
		{
		}
		public virtual void AddToParent(Control parent)
		{
			m_Parent = parent;
			this.Dock = DockStyle.Fill;
			m_Parent.Controls.Add(this);
			this.SetTabIndex();
			this.BringToFront();
		}
		public virtual void RemoveFromParent()
		{
			if (m_Parent != null)
			{
				this.SaveLayout();
				m_Parent.Controls.Remove(this);
				m_Parent = null;
			}
		}
		public virtual void SaveLayout()
		{
		}
		public virtual void RestoreLayout()
		{
		}
		protected virtual void SaveLayout(NameValueCollection layout)
		{

		}
		protected virtual void RestoreLayout(NameValueCollection layout)
		{

		}
		protected virtual void SetTabIndex()
		{
			if (m_Parent == null)
				return;
			this.TabIndex = m_Parent.TabIndex + 1;
		}

		protected internal virtual void DoOnFocusedControlChanged(System.Windows.Forms.Control oldControl,System.Windows.Forms.Control newControl)
		{ 
		}

		private void BaseFrame_Load(object sender, System.EventArgs e)
		{
			// Skipped in the designer so subclass load logic and layout restore do not run at
			// design time; FrameLoad comes first so RestoreLayout runs after any setup the
			// subclass does there.
			if (this.DesignMode == false)
			{
				this.FrameLoad();
				this.RestoreLayout();
			}
		}
	}
}
