using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZalmeLin.Framework.Components
{
	public class ListViewEx : System.Windows.Forms.ListView
	{
		/// <summary>
		/// Notifies that selected item is changed.
		/// </summary>
		public event EventHandler SelectedItemChanged;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// The flag is used to report about selected item <see cref="SelectedItem"/> changes
		/// after all selection operations.
		/// </summary>
		private bool performSelectedItem = false;

		public ListViewEx()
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
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designer code
		private void InitializeComponent()
		{
		}
		#endregion		

#region Item Selection Operations
        private void SetSelectedItem(ListViewItem item)
		{
			if (SelectedItem == item || item == null)
				return;

			try
			{
				performSelectedItem = true;
				this.SelectedItems.Clear();
				item.Selected = true;
			} 
			finally 
			{
				performSelectedItem = false;
			}
		}

        public ListViewItem SelectedItem
		{
			get 
			{ 
				if (this.SelectedIndices.Count > 0)
					return this.Items[this.SelectedIndices[0]];
				else
					return null;
			}
			set
			{ 
				SetSelectedItem(value);
			}
		}
#endregion

		protected void NotifySelectedItemChanged()
		{
			if (SelectedItemChanged != null)
				SelectedItemChanged(this, EventArgs.Empty);
		}
		#region Overriden methods
		protected override void OnSelectedIndexChanged(System.EventArgs e)
		{
			base.OnSelectedIndexChanged (e);

			if (performSelectedItem)
				return;

			NotifySelectedItemChanged();
		}
		#endregion
	}
}
