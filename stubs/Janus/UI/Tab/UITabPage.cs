// Stand-in for Janus.Windows.UI.Tab.UITabPage (commercial library, not available): a panel that a
// UITab shows while its tab is selected.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Janus.Windows.UI.Tab
{
	public class UITabPage : Panel
	{
		private UITab owner;
		private bool tabVisible = true;
		private Image image;

		private string key;

		public string Key
		{
			get { return key; }
			set { key = value; }
		}

		private readonly StateStyles stateStyles = new StateStyles();

		public StateStyles StateStyles
		{
			get { return stateStyles; }
		}

		public Image Image
		{
			get { return image; }
			set { image = value; RefreshOwner(); }
		}

		public bool TabVisible
		{
			get { return tabVisible; }
			set { tabVisible = value; RefreshOwner(); }
		}

		public int Index
		{
			get { return owner == null ? -1 : owner.TabPages.IndexOf(this); }
		}

		public bool Selected
		{
			get { return owner != null && owner.SelectedTab == this; }
			set
			{
				if (value && owner != null)
				{
					owner.SelectedTab = this;
				}
			}
		}

		internal UITab Owner
		{
			get { return owner; }
			set { owner = value; }
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			RefreshOwner();
		}

		private void RefreshOwner()
		{
			if (owner != null)
			{
				owner.RefreshTabs();
			}
		}
	}

	public class UITabPageCollection : System.Collections.CollectionBase
	{
		private UITab owner;

		internal UITabPageCollection(UITab owner)
		{
			this.owner = owner;
		}

		public UITabPage this[int index]
		{
			get { return (UITabPage)List[index]; }
		}

		internal void Add(UITabPage page)
		{
			if (!List.Contains(page))
			{
				List.Add(page);
			}
		}

		public void AddRange(UITabPage[] pages)
		{
			foreach (UITabPage page in pages)
			{
				Add(page);
			}
		}

		internal int IndexOf(UITabPage page)
		{
			return List.IndexOf(page);
		}

		internal bool Contains(UITabPage page)
		{
			return List.Contains(page);
		}

		protected override void OnInsertComplete(int index, object value)
		{
			owner.PageAdded((UITabPage)value);
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			owner.PageRemoved((UITabPage)value);
		}

		protected override void OnClearComplete()
		{
			owner.PageRemoved(null);
		}
	}
}
